namespace welviza.ui.fael.catalogs.Cliente
{
    partial class frmClientes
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmClientes));
            Telerik.WinControls.UI.GridViewTextBoxColumn colSysPk = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn colCodigo = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn colNombre = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn colRfc = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn colCalle = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn colCodigoPostal = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn colPais = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn colEstado = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn colMunicipio = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn colNInterior = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn colTelefono1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn colEmail = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn colUsoCfdi = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn colRegimenFiscal = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn colNotas = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridSortField sortNombre = new Telerik.WinControls.UI.GridSortField();
            this.tsMain = new System.Windows.Forms.ToolStrip();
            this.btnNuevo = new System.Windows.Forms.ToolStripButton();
            this.btnEditar = new System.Windows.Forms.ToolStripButton();
            this.btnEliminar = new System.Windows.Forms.ToolStripButton();
            this.dtgClientes = new Telerik.WinControls.UI.RadGridView();
            this.tsMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtgClientes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtgClientes.MasterGridViewTemplate)).BeginInit();
            this.SuspendLayout();
            // 
            // tsMain
            // 
            this.tsMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnNuevo,
            this.btnEditar,
            this.btnEliminar});
            this.tsMain.Location = new System.Drawing.Point(0, 0);
            this.tsMain.Name = "tsMain";
            this.tsMain.Size = new System.Drawing.Size(917, 38);
            this.tsMain.TabIndex = 0;
            this.tsMain.Text = "toolStrip1";
            // 
            // btnNuevo
            // 
            this.btnNuevo.Image = ((System.Drawing.Image)(resources.GetObject("btnNuevo.Image")));
            this.btnNuevo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNuevo.Name = "btnNuevo";
            this.btnNuevo.Size = new System.Drawing.Size(46, 35);
            this.btnNuevo.Text = "&Nuevo";
            this.btnNuevo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnNuevo.Click += new System.EventHandler(this.btnNuevo_Click);
            // 
            // btnEditar
            // 
            this.btnEditar.Image = ((System.Drawing.Image)(resources.GetObject("btnEditar.Image")));
            this.btnEditar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnEditar.Name = "btnEditar";
            this.btnEditar.Size = new System.Drawing.Size(41, 35);
            this.btnEditar.Text = "&Editar";
            this.btnEditar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnEditar.Click += new System.EventHandler(this.btnEditar_Click);
            // 
            // btnEliminar
            // 
            this.btnEliminar.Image = ((System.Drawing.Image)(resources.GetObject("btnEliminar.Image")));
            this.btnEliminar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnEliminar.Name = "btnEliminar";
            this.btnEliminar.Size = new System.Drawing.Size(54, 35);
            this.btnEliminar.Text = "E&liminar";
            this.btnEliminar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnEliminar.Click += new System.EventHandler(this.btnEliminar_Click);
            // 
            // dtgClientes
            // 
            this.dtgClientes.BackColor = System.Drawing.SystemColors.Control;
            this.dtgClientes.Cursor = System.Windows.Forms.Cursors.Default;
            this.dtgClientes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtgClientes.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.dtgClientes.ForeColor = System.Drawing.Color.Black;
            this.dtgClientes.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.dtgClientes.Location = new System.Drawing.Point(0, 38);
            this.dtgClientes.MasterGridViewTemplate.AllowAddNewRow = false;
            this.dtgClientes.MasterGridViewTemplate.AllowColumnReorder = false;
            colSysPk.FieldAlias = "sys_pk";
            colSysPk.FieldName = "sys_pk";
            colSysPk.HeaderText = "sys_pk";
            colSysPk.IsVisible = false;
            colSysPk.UniqueName = "sys_pk";
            colCodigo.FieldAlias = "codigo";
            colCodigo.FieldName = "codigo";
            colCodigo.HeaderText = "Código";
            colCodigo.UniqueName = "codigo";
            colCodigo.Width = 100;
            colNombre.FieldAlias = "nombre";
            colNombre.FieldName = "nombre";
            colNombre.HeaderText = "Nombre";
            colNombre.SortOrder = Telerik.WinControls.UI.RadSortOrder.Ascending;
            colNombre.UniqueName = "nombre";
            colNombre.Width = 200;
            colRfc.FieldAlias = "rfc";
            colRfc.FieldName = "rfc";
            colRfc.HeaderText = "RFC";
            colRfc.UniqueName = "rfc";
            colRfc.Width = 100;
            colCalle.FieldAlias = "calle";
            colCalle.FieldName = "calle";
            colCalle.HeaderText = "Calle";
            colCalle.UniqueName = "calle";
            colCalle.Width = 222;
            colCodigoPostal.FieldAlias = "codigopostal";
            colCodigoPostal.FieldName = "codigopostal";
            colCodigoPostal.HeaderText = "Código Postal";
            colCodigoPostal.UniqueName = "codigopostal";
            colCodigoPostal.Width = 81;
            colPais.FieldAlias = "pais";
            colPais.FieldName = "pais";
            colPais.HeaderText = "País";
            colPais.UniqueName = "pais";
            colPais.Width = 101;
            colEstado.FieldAlias = "estado";
            colEstado.FieldName = "estado";
            colEstado.HeaderText = "Estado";
            colEstado.UniqueName = "estado";
            colEstado.Width = 130;
            colMunicipio.FieldAlias = "municipio";
            colMunicipio.FieldName = "municipio";
            colMunicipio.HeaderText = "Municipio";
            colMunicipio.UniqueName = "municipio";
            colMunicipio.Width = 146;
            colNInterior.FieldAlias = "ninterior";
            colNInterior.FieldName = "ninterior";
            colNInterior.HeaderText = "#";
            colNInterior.UniqueName = "ninterior";
            colTelefono1.FieldAlias = "telefono1";
            colTelefono1.FieldName = "telefono1";
            colTelefono1.HeaderText = "Teléfono 1";
            colTelefono1.UniqueName = "telefono1";
            colTelefono1.Width = 100;
            colEmail.FieldAlias = "email";
            colEmail.FieldName = "email";
            colEmail.HeaderText = "Email";
            colEmail.UniqueName = "email";
            colEmail.Width = 100;
            colUsoCfdi.FieldAlias = "desc_usocfdi";
            colUsoCfdi.FieldName = "desc_usocfdi";
            colUsoCfdi.HeaderText = "Uso de CFDI";
            colUsoCfdi.UniqueName = "desc_usocfdi";
            colUsoCfdi.Width = 243;
            colRegimenFiscal.FieldAlias = "regimenFiscal";
            colRegimenFiscal.FieldName = "regimenFiscal";
            colRegimenFiscal.HeaderText = "Régimen fiscal";
            colRegimenFiscal.UniqueName = "regimenFiscal";
            colRegimenFiscal.Width = 287;
            colNotas.FieldAlias = "notas";
            colNotas.FieldName = "notas";
            colNotas.HeaderText = "Notas";
            colNotas.UniqueName = "notas";
            colNotas.Width = 300;
            this.dtgClientes.MasterGridViewTemplate.Columns.Add(colSysPk);
            this.dtgClientes.MasterGridViewTemplate.Columns.Add(colCodigo);
            this.dtgClientes.MasterGridViewTemplate.Columns.Add(colNombre);
            this.dtgClientes.MasterGridViewTemplate.Columns.Add(colRfc);
            this.dtgClientes.MasterGridViewTemplate.Columns.Add(colCalle);
            this.dtgClientes.MasterGridViewTemplate.Columns.Add(colCodigoPostal);
            this.dtgClientes.MasterGridViewTemplate.Columns.Add(colPais);
            this.dtgClientes.MasterGridViewTemplate.Columns.Add(colEstado);
            this.dtgClientes.MasterGridViewTemplate.Columns.Add(colMunicipio);
            this.dtgClientes.MasterGridViewTemplate.Columns.Add(colNInterior);
            this.dtgClientes.MasterGridViewTemplate.Columns.Add(colTelefono1);
            this.dtgClientes.MasterGridViewTemplate.Columns.Add(colEmail);
            this.dtgClientes.MasterGridViewTemplate.Columns.Add(colUsoCfdi);
            this.dtgClientes.MasterGridViewTemplate.Columns.Add(colRegimenFiscal);
            this.dtgClientes.MasterGridViewTemplate.Columns.Add(colNotas);
            this.dtgClientes.MasterGridViewTemplate.EnableFiltering = true;
            sortNombre.FieldAlias = "nombre";
            sortNombre.FieldName = "nombre";
            sortNombre.SortOrder = Telerik.WinControls.UI.RadSortOrder.Ascending;
            this.dtgClientes.MasterGridViewTemplate.SortExpressions.Add(sortNombre);
            this.dtgClientes.Name = "dtgClientes";
            this.dtgClientes.Padding = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.dtgClientes.ReadOnly = true;
            this.dtgClientes.RightToLeft = System.Windows.Forms.RightToLeft.No;
            // 
            // 
            // 
            this.dtgClientes.RootElement.ForeColor = System.Drawing.Color.Black;
            this.dtgClientes.RootElement.Padding = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.dtgClientes.ShowGroupPanel = false;
            this.dtgClientes.Size = new System.Drawing.Size(917, 460);
            this.dtgClientes.TabIndex = 1;
            this.dtgClientes.ThemeName = "Windows7";
            this.dtgClientes.CellDoubleClick += new Telerik.WinControls.UI.GridViewCellEventHandler(this.dtgClientes_CellDoubleClick);
            // 
            // frmClientes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(917, 498);
            this.Controls.Add(this.dtgClientes);
            this.Controls.Add(this.tsMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmClientes";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Clientes";
            this.Load += new System.EventHandler(this.frmClientes_Load);
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtgClientes.MasterGridViewTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtgClientes)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip tsMain;
        private System.Windows.Forms.ToolStripButton btnNuevo;
        private System.Windows.Forms.ToolStripButton btnEditar;
        private System.Windows.Forms.ToolStripButton btnEliminar;
        private Telerik.WinControls.UI.RadGridView dtgClientes;
    }
}
