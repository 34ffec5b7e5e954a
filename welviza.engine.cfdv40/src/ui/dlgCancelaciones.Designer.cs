namespace welviza.engine.cfdv40.ui {
    partial class dlgCancelaciones {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private Telerik.WinControls.UI.RadGridView dtgSolicitudes;
        private System.Windows.Forms.ToolStripButton btnUpdate;

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(dlgCancelaciones));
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
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnUpdate = new System.Windows.Forms.ToolStripButton();
            this.dtgSolicitudes = new Telerik.WinControls.UI.RadGridView();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtgSolicitudes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtgSolicitudes.MasterGridViewTemplate)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnUpdate});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1029, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnUpdate
            // 
            this.btnUpdate.Image = ((System.Drawing.Image)(resources.GetObject("btnUpdate.Image")));
            this.btnUpdate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(79, 22);
            this.btnUpdate.Text = "Actualizar";
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // dtgSolicitudes
            // 
            this.dtgSolicitudes.BackColor = System.Drawing.Color.White;
            this.dtgSolicitudes.Cursor = System.Windows.Forms.Cursors.Default;
            this.dtgSolicitudes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtgSolicitudes.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.dtgSolicitudes.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dtgSolicitudes.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.dtgSolicitudes.Location = new System.Drawing.Point(0, 25);
            // 
            // 
            // 
            this.dtgSolicitudes.MasterGridViewTemplate.AllowAddNewRow = false;
            this.dtgSolicitudes.MasterGridViewTemplate.AllowColumnReorder = false;
            this.dtgSolicitudes.MasterGridViewTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            gridViewTextBoxColumn1.FieldAlias = "fecha";
            gridViewTextBoxColumn1.FieldName = "fecha";
            gridViewTextBoxColumn1.HeaderText = "Fecha";
            gridViewTextBoxColumn1.UniqueName = "fecha";
            gridViewTextBoxColumn1.Width = 96;
            gridViewTextBoxColumn2.FieldAlias = "rfc";
            gridViewTextBoxColumn2.FieldName = "rfc";
            gridViewTextBoxColumn2.HeaderText = "RFC Receptor";
            gridViewTextBoxColumn2.UniqueName = "rfc";
            gridViewTextBoxColumn2.Width = 84;
            gridViewTextBoxColumn3.FieldAlias = "receptor";
            gridViewTextBoxColumn3.FieldName = "receptor";
            gridViewTextBoxColumn3.HeaderText = "Receptor";
            gridViewTextBoxColumn3.UniqueName = "receptor";
            gridViewTextBoxColumn3.Width = 90;
            gridViewTextBoxColumn4.FieldAlias = "foliosat";
            gridViewTextBoxColumn4.FieldName = "foliosat";
            gridViewTextBoxColumn4.HeaderText = "Folio fiscal";
            gridViewTextBoxColumn4.UniqueName = "foliosat";
            gridViewTextBoxColumn4.Width = 100;
            gridViewTextBoxColumn5.FieldAlias = "estatus";
            gridViewTextBoxColumn5.FieldName = "estatus";
            gridViewTextBoxColumn5.HeaderText = "Estatus";
            gridViewTextBoxColumn5.UniqueName = "estatus";
            gridViewTextBoxColumn5.Width = 85;
            gridViewTextBoxColumn6.FieldAlias = "mensaje";
            gridViewTextBoxColumn6.FieldName = "mensaje";
            gridViewTextBoxColumn6.HeaderText = "Mensaje";
            gridViewTextBoxColumn6.UniqueName = "mensaje";
            gridViewTextBoxColumn6.Width = 83;
            gridViewTextBoxColumn7.FieldAlias = "xmlcfdi64";
            gridViewTextBoxColumn7.FieldName = "xmlcfdi64";
            gridViewTextBoxColumn7.HeaderText = "xmlcfdi64";
            gridViewTextBoxColumn7.IsVisible = false;
            gridViewTextBoxColumn7.UniqueName = "xmlcfdi64";
            gridViewTextBoxColumn8.FieldAlias = "pk_cfdi";
            gridViewTextBoxColumn8.FieldName = "pk_cfdi";
            gridViewTextBoxColumn8.HeaderText = "pk_cfdi";
            gridViewTextBoxColumn8.IsVisible = false;
            gridViewTextBoxColumn8.UniqueName = "pk_cfdi";
            gridViewTextBoxColumn9.FieldAlias = "motivoCancelacion";
            gridViewTextBoxColumn9.FieldName = "motivoCancelacion";
            gridViewTextBoxColumn9.HeaderText = "Motivo cancelación";
            gridViewTextBoxColumn9.UniqueName = "motivoCancelacion";
            gridViewTextBoxColumn9.Width = 88;
            gridViewTextBoxColumn10.FieldAlias = "folioSustitucion";
            gridViewTextBoxColumn10.FieldName = "folioSustitucion";
            gridViewTextBoxColumn10.HeaderText = "Folio sustitución";
            gridViewTextBoxColumn10.UniqueName = "folioSustitucion";
            gridViewTextBoxColumn10.Width = 88;
            this.dtgSolicitudes.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn1);
            this.dtgSolicitudes.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn2);
            this.dtgSolicitudes.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn3);
            this.dtgSolicitudes.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn4);
            this.dtgSolicitudes.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn5);
            this.dtgSolicitudes.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn6);
            this.dtgSolicitudes.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn7);
            this.dtgSolicitudes.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn8);
            this.dtgSolicitudes.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn9);
            this.dtgSolicitudes.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn10);
            this.dtgSolicitudes.MasterGridViewTemplate.EnableGrouping = false;
            this.dtgSolicitudes.Name = "dtgSolicitudes";
            this.dtgSolicitudes.Padding = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.dtgSolicitudes.ReadOnly = true;
            this.dtgSolicitudes.RightToLeft = System.Windows.Forms.RightToLeft.No;
            // 
            // 
            // 
            this.dtgSolicitudes.RootElement.Padding = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.dtgSolicitudes.ShowGroupPanel = false;
            this.dtgSolicitudes.Size = new System.Drawing.Size(1029, 444);
            this.dtgSolicitudes.TabIndex = 1;
            this.dtgSolicitudes.ThemeName = "Windows7";
            // 
            // dlgCancelaciones
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1029, 469);
            this.Controls.Add(this.dtgSolicitudes);
            this.Controls.Add(this.toolStrip1);
            this.Name = "dlgCancelaciones";
            this.ShowIcon = false;
            this.Text = "Cancelaciones pendientes";
            this.Load += new System.EventHandler(this.dlgCancelaciones_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtgSolicitudes.MasterGridViewTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtgSolicitudes)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
