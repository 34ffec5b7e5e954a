namespace welviza.engine.cfdv40.ui
{
    partial class dlgBuscar
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn3 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn4 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn5 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn6 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn7 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn8 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn9 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn10 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn11 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn12 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn13 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn14 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridSortField gridSortField1 = new Telerik.WinControls.UI.GridSortField();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancelar = new System.Windows.Forms.Button();
            this.dtgFacturas = new Telerik.WinControls.UI.RadGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dtgFacturas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtgFacturas.MasterGridViewTemplate)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnOk.Location = new System.Drawing.Point(259, 286);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "&Aceptar";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.Location = new System.Drawing.Point(340, 286);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(75, 23);
            this.btnCancelar.TabIndex = 5;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // dtgFacturas
            // 
            this.dtgFacturas.BackColor = System.Drawing.SystemColors.Control;
            this.dtgFacturas.Cursor = System.Windows.Forms.Cursors.Default;
            this.dtgFacturas.Dock = System.Windows.Forms.DockStyle.Top;
            this.dtgFacturas.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.dtgFacturas.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dtgFacturas.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.dtgFacturas.Location = new System.Drawing.Point(0, 0);
            // 
            // 
            // 
            this.dtgFacturas.MasterGridViewTemplate.AllowAddNewRow = false;
            this.dtgFacturas.MasterGridViewTemplate.AllowColumnReorder = false;
            this.dtgFacturas.MasterGridViewTemplate.AutoExpandGroups = true;
            this.dtgFacturas.MasterGridViewTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            gridViewTextBoxColumn1.FieldAlias = "foliosat";
            gridViewTextBoxColumn1.FieldName = "foliosat";
            gridViewTextBoxColumn1.HeaderText = "Folio SAT";
            gridViewTextBoxColumn1.UniqueName = "foliosat";
            gridViewTextBoxColumn1.Width = 199;
            gridViewTextBoxColumn2.FieldAlias = "rfc";
            gridViewTextBoxColumn2.FieldName = "rfc";
            gridViewTextBoxColumn2.HeaderText = "RFC Receptor";
            gridViewTextBoxColumn2.UniqueName = "rfc";
            gridViewTextBoxColumn2.Width = 138;
            gridViewTextBoxColumn3.FieldAlias = "receptor";
            gridViewTextBoxColumn3.FieldName = "receptor";
            gridViewTextBoxColumn3.HeaderText = "Receptor";
            gridViewTextBoxColumn3.UniqueName = "receptor";
            gridViewTextBoxColumn3.Width = 169;
            gridViewTextBoxColumn4.FieldAlias = "total";
            gridViewTextBoxColumn4.FieldName = "total";
            gridViewTextBoxColumn4.HeaderText = "Total";
            gridViewTextBoxColumn4.UniqueName = "total";
            gridViewTextBoxColumn4.Width = 105;
            gridViewTextBoxColumn5.FieldAlias = "serie";
            gridViewTextBoxColumn5.FieldName = "serie";
            gridViewTextBoxColumn5.HeaderText = "serie";
            gridViewTextBoxColumn5.IsVisible = false;
            gridViewTextBoxColumn5.UniqueName = "serie";
            gridViewTextBoxColumn6.FieldAlias = "folio";
            gridViewTextBoxColumn6.FieldName = "folio";
            gridViewTextBoxColumn6.HeaderText = "folio";
            gridViewTextBoxColumn6.IsVisible = false;
            gridViewTextBoxColumn6.UniqueName = "folio";
            gridViewTextBoxColumn7.FieldAlias = "tipocambio";
            gridViewTextBoxColumn7.FieldName = "tipocambio";
            gridViewTextBoxColumn7.HeaderText = "tipocambio";
            gridViewTextBoxColumn7.IsVisible = false;
            gridViewTextBoxColumn7.UniqueName = "tipocambio";
            gridViewTextBoxColumn8.FieldAlias = "pkcliente";
            gridViewTextBoxColumn8.FieldName = "pkcliente";
            gridViewTextBoxColumn8.HeaderText = "pkcliente";
            gridViewTextBoxColumn8.IsVisible = false;
            gridViewTextBoxColumn8.UniqueName = "pkcliente";
            gridViewTextBoxColumn9.FieldAlias = "metodopago";
            gridViewTextBoxColumn9.FieldName = "metodopago";
            gridViewTextBoxColumn9.HeaderText = "Método de pago";
            gridViewTextBoxColumn9.UniqueName = "metodopago";
            gridViewTextBoxColumn9.Width = 102;
            gridViewTextBoxColumn10.FieldName = "saldoinsoluto";
            gridViewTextBoxColumn10.HeaderText = "saldoinsoluto";
            gridViewTextBoxColumn10.IsVisible = false;
            gridViewTextBoxColumn10.UniqueName = "saldoinsoluto";
            gridViewTextBoxColumn11.FieldName = "dtipocambio";
            gridViewTextBoxColumn11.HeaderText = "dtipocambio";
            gridViewTextBoxColumn11.IsVisible = false;
            gridViewTextBoxColumn11.UniqueName = "dtipocambio";
            gridViewTextBoxColumn12.FieldName = "fecha";
            gridViewTextBoxColumn12.HeaderText = "fecha";
            gridViewTextBoxColumn12.IsVisible = false;
            gridViewTextBoxColumn12.UniqueName = "fecha";
            gridViewTextBoxColumn13.FieldName = "tcambio";
            gridViewTextBoxColumn13.HeaderText = "tcambio";
            gridViewTextBoxColumn13.IsVisible = false;
            gridViewTextBoxColumn13.UniqueName = "tcambio";
            gridViewTextBoxColumn14.FieldName = "xmlCFDI64";
            gridViewTextBoxColumn14.HeaderText = "xmlCFDI64";
            gridViewTextBoxColumn14.IsVisible = false;
            gridViewTextBoxColumn14.UniqueName = "xmlCFDI64";
            this.dtgFacturas.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn1);
            this.dtgFacturas.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn2);
            this.dtgFacturas.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn3);
            this.dtgFacturas.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn4);
            this.dtgFacturas.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn5);
            this.dtgFacturas.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn6);
            this.dtgFacturas.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn7);
            this.dtgFacturas.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn8);
            this.dtgFacturas.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn9);
            this.dtgFacturas.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn10);
            this.dtgFacturas.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn11);
            this.dtgFacturas.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn12);
            this.dtgFacturas.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn13);
            this.dtgFacturas.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn14);
            this.dtgFacturas.MasterGridViewTemplate.EnableFiltering = true;
            gridSortField1.FieldAlias = "foliosat";
            gridSortField1.FieldName = "foliosat";
            this.dtgFacturas.MasterGridViewTemplate.SortExpressions.Add(gridSortField1);
            this.dtgFacturas.Name = "dtgFacturas";
            this.dtgFacturas.Padding = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.dtgFacturas.ReadOnly = true;
            this.dtgFacturas.RightToLeft = System.Windows.Forms.RightToLeft.No;
            // 
            // 
            // 
            this.dtgFacturas.RootElement.Padding = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.dtgFacturas.ShowGroupPanel = false;
            this.dtgFacturas.Size = new System.Drawing.Size(674, 278);
            this.dtgFacturas.TabIndex = 6;
            this.dtgFacturas.ThemeName = "Windows7";
            this.dtgFacturas.CellDoubleClick += new Telerik.WinControls.UI.GridViewCellEventHandler(this.dtgFacturas_CellDoubleClick);
            // 
            // dlgBuscar
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(674, 316);
            this.Controls.Add(this.dtgFacturas);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "dlgBuscar";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Seleccionar folio";
            this.Load += new System.EventHandler(this.dlgBuscar_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dtgFacturas.MasterGridViewTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtgFacturas)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancelar;
        private Telerik.WinControls.UI.RadGridView dtgFacturas;
    }
}
