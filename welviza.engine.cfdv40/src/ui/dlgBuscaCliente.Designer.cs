namespace welviza.engine.cfdv40.ui {
  partial class dlgBuscaCliente {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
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
      Telerik.WinControls.UI.GridSortField gridSortField1 = new Telerik.WinControls.UI.GridSortField();
      this.dtgClientes = new Telerik.WinControls.UI.RadGridView();
      this.btnOk = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      ((System.ComponentModel.ISupportInitialize)(this.dtgClientes)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dtgClientes.MasterGridViewTemplate)).BeginInit();
      this.SuspendLayout();
      // 
      // dtgClientes
      // 
      this.dtgClientes.BackColor = System.Drawing.SystemColors.Control;
      this.dtgClientes.Cursor = System.Windows.Forms.Cursors.Default;
      this.dtgClientes.Dock = System.Windows.Forms.DockStyle.Top;
      this.dtgClientes.Font = new System.Drawing.Font("Segoe UI", 8.25F);
      this.dtgClientes.ForeColor = System.Drawing.Color.Black;
      this.dtgClientes.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.dtgClientes.Location = new System.Drawing.Point(0, 0);
      this.dtgClientes.MasterGridViewTemplate.AllowAddNewRow = false;
      this.dtgClientes.MasterGridViewTemplate.AllowColumnReorder = false;
      this.dtgClientes.MasterGridViewTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
      gridViewTextBoxColumn1.FieldAlias = "sys_pk";
      gridViewTextBoxColumn1.FieldName = "sys_pk";
      gridViewTextBoxColumn1.HeaderText = "sys_pk";
      gridViewTextBoxColumn1.IsVisible = false;
      gridViewTextBoxColumn1.UniqueName = "sys_pk";
      gridViewTextBoxColumn2.FieldAlias = "codigo";
      gridViewTextBoxColumn2.FieldName = "codigo";
      gridViewTextBoxColumn2.HeaderText = "Código";
      gridViewTextBoxColumn2.IsVisible = false;
      gridViewTextBoxColumn2.UniqueName = "codigo";
      gridViewTextBoxColumn2.Width = 100;
      gridViewTextBoxColumn3.FieldAlias = "rfc";
      gridViewTextBoxColumn3.FieldName = "rfc";
      gridViewTextBoxColumn3.HeaderText = "RFC";
      gridViewTextBoxColumn3.UniqueName = "rfc";
      gridViewTextBoxColumn3.Width = 197;
      gridViewTextBoxColumn4.FieldAlias = "nombre";
      gridViewTextBoxColumn4.FieldName = "nombre";
      gridViewTextBoxColumn4.HeaderText = "Nombre";
      gridViewTextBoxColumn4.UniqueName = "nombre";
      gridViewTextBoxColumn4.Width = 515;
      gridViewTextBoxColumn5.FieldAlias = "calle";
      gridViewTextBoxColumn5.FieldName = "calle";
      gridViewTextBoxColumn5.HeaderText = "Calle";
      gridViewTextBoxColumn5.IsVisible = false;
      gridViewTextBoxColumn5.UniqueName = "calle";
      gridViewTextBoxColumn5.Width = 222;
      gridViewTextBoxColumn6.FieldAlias = "codigopostal";
      gridViewTextBoxColumn6.FieldName = "codigopostal";
      gridViewTextBoxColumn6.HeaderText = "Código Postal";
      gridViewTextBoxColumn6.IsVisible = false;
      gridViewTextBoxColumn6.UniqueName = "codigopostal";
      gridViewTextBoxColumn6.Width = 81;
      gridViewTextBoxColumn7.FieldAlias = "pais";
      gridViewTextBoxColumn7.FieldName = "pais";
      gridViewTextBoxColumn7.HeaderText = "País";
      gridViewTextBoxColumn7.IsVisible = false;
      gridViewTextBoxColumn7.UniqueName = "pais";
      gridViewTextBoxColumn7.Width = 101;
      gridViewTextBoxColumn8.FieldAlias = "estado";
      gridViewTextBoxColumn8.FieldName = "estado";
      gridViewTextBoxColumn8.HeaderText = "Estado";
      gridViewTextBoxColumn8.IsVisible = false;
      gridViewTextBoxColumn8.UniqueName = "estado";
      gridViewTextBoxColumn8.Width = 130;
      gridViewTextBoxColumn9.FieldAlias = "municipio";
      gridViewTextBoxColumn9.FieldName = "municipio";
      gridViewTextBoxColumn9.HeaderText = "Municipio";
      gridViewTextBoxColumn9.IsVisible = false;
      gridViewTextBoxColumn9.SortOrder = Telerik.WinControls.UI.RadSortOrder.Ascending;
      gridViewTextBoxColumn9.UniqueName = "municipio";
      gridViewTextBoxColumn9.Width = 146;
      gridViewTextBoxColumn10.FieldAlias = "ninterior";
      gridViewTextBoxColumn10.FieldName = "ninterior";
      gridViewTextBoxColumn10.HeaderText = "#";
      gridViewTextBoxColumn10.IsVisible = false;
      gridViewTextBoxColumn10.UniqueName = "ninterior";
      gridViewTextBoxColumn11.FieldAlias = "telefono1";
      gridViewTextBoxColumn11.FieldName = "telefono1";
      gridViewTextBoxColumn11.HeaderText = "Teléfono 1";
      gridViewTextBoxColumn11.IsVisible = false;
      gridViewTextBoxColumn11.UniqueName = "telefono1";
      gridViewTextBoxColumn11.Width = 100;
      gridViewTextBoxColumn12.FieldAlias = "email";
      gridViewTextBoxColumn12.FieldName = "email";
      gridViewTextBoxColumn12.HeaderText = "Email";
      gridViewTextBoxColumn12.IsVisible = false;
      gridViewTextBoxColumn12.UniqueName = "email";
      gridViewTextBoxColumn12.Width = 100;
      gridViewTextBoxColumn13.FieldAlias = "notas";
      gridViewTextBoxColumn13.FieldName = "notas";
      gridViewTextBoxColumn13.HeaderText = "Notas";
      gridViewTextBoxColumn13.IsVisible = false;
      gridViewTextBoxColumn13.UniqueName = "notas";
      gridViewTextBoxColumn13.Width = 300;
      this.dtgClientes.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn1);
      this.dtgClientes.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn2);
      this.dtgClientes.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn3);
      this.dtgClientes.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn4);
      this.dtgClientes.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn5);
      this.dtgClientes.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn6);
      this.dtgClientes.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn7);
      this.dtgClientes.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn8);
      this.dtgClientes.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn9);
      this.dtgClientes.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn10);
      this.dtgClientes.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn11);
      this.dtgClientes.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn12);
      this.dtgClientes.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn13);
      this.dtgClientes.MasterGridViewTemplate.EnableFiltering = true;
      gridSortField1.FieldAlias = "municipio";
      gridSortField1.FieldName = "municipio";
      gridSortField1.SortOrder = Telerik.WinControls.UI.RadSortOrder.Ascending;
      this.dtgClientes.MasterGridViewTemplate.SortExpressions.Add(gridSortField1);
      this.dtgClientes.Name = "dtgClientes";
      this.dtgClientes.Padding = new System.Windows.Forms.Padding(0, 0, 0, 1);
      this.dtgClientes.ReadOnly = true;
      this.dtgClientes.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.dtgClientes.RootElement.ForeColor = System.Drawing.Color.Black;
      this.dtgClientes.RootElement.Padding = new System.Windows.Forms.Padding(0, 0, 0, 1);
      this.dtgClientes.ShowGroupPanel = false;
      this.dtgClientes.Size = new System.Drawing.Size(473, 207);
      this.dtgClientes.TabIndex = 2;
      this.dtgClientes.ThemeName = "Windows7";
      this.dtgClientes.CellDoubleClick += new Telerik.WinControls.UI.GridViewCellEventHandler(this.dtgClientes_CellDoubleClick);
      // 
      // btnOk
      // 
      this.btnOk.Location = new System.Drawing.Point(158, 213);
      this.btnOk.Name = "btnOk";
      this.btnOk.Size = new System.Drawing.Size(75, 23);
      this.btnOk.TabIndex = 3;
      this.btnOk.Text = "&Aceptar";
      this.btnOk.UseVisualStyleBackColor = true;
      this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
      // 
      // btnCancel
      // 
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(239, 213);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 4;
      this.btnCancel.Text = "&Cancelar";
      this.btnCancel.UseVisualStyleBackColor = true;
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // dlgBuscaCliente
      // 
      this.AcceptButton = this.btnOk;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.White;
      this.CancelButton = this.btnCancel;
      this.ClientSize = new System.Drawing.Size(473, 243);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOk);
      this.Controls.Add(this.dtgClientes);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Name = "dlgBuscaCliente";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Buscar cliente";
      this.Load += new System.EventHandler(this.dlgBuscaCliente_Load);
      ((System.ComponentModel.ISupportInitialize)(this.dtgClientes.MasterGridViewTemplate)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dtgClientes)).EndInit();
      this.ResumeLayout(false);
    }

    private Telerik.WinControls.UI.RadGridView dtgClientes;
    private System.Windows.Forms.Button btnOk;
    private System.Windows.Forms.Button btnCancel;
  }
}
