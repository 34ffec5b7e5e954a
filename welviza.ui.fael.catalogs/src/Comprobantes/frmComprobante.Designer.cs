namespace welviza.ui.fael.catalogs.Comprobantes
{
    partial class frmComprobante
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmComprobante));
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn1 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn2 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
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
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn15 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn16 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn17 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn18 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn19 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn20 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn21 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn22 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn23 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn24 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn25 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn26 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn27 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn28 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn29 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn30 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn31 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn32 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn33 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridSortField gridSortField1 = new Telerik.WinControls.UI.GridSortField();
            this.tsMain = new System.Windows.Forms.ToolStrip();
            this.btnNewComprobante = new System.Windows.Forms.ToolStripButton();
            this.btnNewCartaPorte = new System.Windows.Forms.ToolStripButton();
            this.btnNotaCredito = new System.Windows.Forms.ToolStripButton();
            this.btnComprobantePago = new System.Windows.Forms.ToolStripButton();
            this.btnCancelaciones = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnEditar = new System.Windows.Forms.ToolStripButton();
            this.btnEliminar = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnTimbrar = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnCancelar = new System.Windows.Forms.ToolStripButton();
            this.tdAcciones = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsMail = new System.Windows.Forms.ToolStripMenuItem();
            this.tsPreview = new System.Windows.Forms.ToolStripMenuItem();
            this.tsExport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.sp2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsCancel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.btnPaint = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.dtgFacturas = new Telerik.WinControls.UI.RadGridView();
            this.Tab = new welviza.ui.controls.ControlTab();
            this.Contenedor = new System.Windows.Forms.SplitContainer();
            this.pNoFound = new System.Windows.Forms.Panel();
            this.lblNoFound = new System.Windows.Forms.Label();
            this.pMissing = new System.Windows.Forms.PictureBox();
            this.StatusStrip = new System.Windows.Forms.StatusStrip();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtgFacturas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtgFacturas.MasterGridViewTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Contenedor)).BeginInit();
            this.Contenedor.Panel1.SuspendLayout();
            this.Contenedor.Panel2.SuspendLayout();
            this.Contenedor.SuspendLayout();
            this.pNoFound.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pMissing)).BeginInit();
            this.StatusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsMain
            // 
            this.tsMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnNewComprobante,
            this.btnNewCartaPorte,
            this.btnNotaCredito,
            this.btnComprobantePago,
            this.btnCancelaciones,
            this.toolStripSeparator3,
            this.btnEditar,
            this.btnEliminar,
            this.toolStripSeparator1,
            this.btnTimbrar,
            this.toolStripSeparator2,
            this.btnCancelar,
            this.tdAcciones,
            this.toolStripSeparator4,
            this.btnPaint,
            this.toolStripSeparator6});
            this.tsMain.Location = new System.Drawing.Point(0, 0);
            this.tsMain.Name = "tsMain";
            this.tsMain.Size = new System.Drawing.Size(796, 38);
            this.tsMain.TabIndex = 0;
            this.tsMain.Text = "toolStrip1";
            // 
            // btnNewComprobante
            // 
            this.btnNewComprobante.Image = ((System.Drawing.Image)(resources.GetObject("btnNewComprobante.Image")));
            this.btnNewComprobante.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNewComprobante.Name = "btnNewComprobante";
            this.btnNewComprobante.Size = new System.Drawing.Size(85, 35);
            this.btnNewComprobante.Text = "Comprobante";
            this.btnNewComprobante.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnNewComprobante.Click += new System.EventHandler(this.btnNewComprobante_Click);
            // 
            // btnNewCartaPorte
            // 
            this.btnNewCartaPorte.Image = ((System.Drawing.Image)(resources.GetObject("btnNewCartaPorte.Image")));
            this.btnNewCartaPorte.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNewCartaPorte.Name = "btnNewCartaPorte";
            this.btnNewCartaPorte.Size = new System.Drawing.Size(70, 35);
            this.btnNewCartaPorte.Text = "Carta Porte";
            this.btnNewCartaPorte.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnNewCartaPorte.Visible = false;
            this.btnNewCartaPorte.Click += new System.EventHandler(this.btnNewCartaPorte_Click);
            // 
            // btnNotaCredito
            // 
            this.btnNotaCredito.Image = ((System.Drawing.Image)(resources.GetObject("btnNotaCredito.Image")));
            this.btnNotaCredito.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNotaCredito.Name = "btnNotaCredito";
            this.btnNotaCredito.Size = new System.Drawing.Size(95, 35);
            this.btnNotaCredito.Text = "Nota de Crédito";
            this.btnNotaCredito.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnNotaCredito.Click += new System.EventHandler(this.btnNotaCredito_Click);
            // 
            // btnComprobantePago
            // 
            this.btnComprobantePago.Image = ((System.Drawing.Image)(resources.GetObject("btnComprobantePago.Image")));
            this.btnComprobantePago.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnComprobantePago.Name = "btnComprobantePago";
            this.btnComprobantePago.Size = new System.Drawing.Size(136, 35);
            this.btnComprobantePago.Text = "Comprobante de Pagos";
            this.btnComprobantePago.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnComprobantePago.Click += new System.EventHandler(this.btnComprobantePago_Click);
            // 
            // btnCancelaciones
            // 
            this.btnCancelaciones.Image = ((System.Drawing.Image)(resources.GetObject("btnCancelaciones.Image")));
            this.btnCancelaciones.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCancelaciones.Name = "btnCancelaciones";
            this.btnCancelaciones.Size = new System.Drawing.Size(148, 35);
            this.btnCancelaciones.Text = "Cancelaciones pendientes";
            this.btnCancelaciones.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.btnCancelaciones.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnCancelaciones.Click += new System.EventHandler(this.btnCancelaciones_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 38);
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
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 38);
            // 
            // btnTimbrar
            // 
            this.btnTimbrar.Image = ((System.Drawing.Image)(resources.GetObject("btnTimbrar.Image")));
            this.btnTimbrar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnTimbrar.Name = "btnTimbrar";
            this.btnTimbrar.Size = new System.Drawing.Size(53, 35);
            this.btnTimbrar.Text = "Timbrar";
            this.btnTimbrar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnTimbrar.Click += new System.EventHandler(this.btnTimbrar_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 38);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Image = ((System.Drawing.Image)(resources.GetObject("btnCancelar.Image")));
            this.btnCancelar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(57, 35);
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // tdAcciones
            // 
            this.tdAcciones.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsMail,
            this.tsPreview,
            this.tsExport,
            this.toolStripSeparator5,
            this.tsCopy,
            this.sp2,
            this.tsCancel});
            this.tdAcciones.Image = ((System.Drawing.Image)(resources.GetObject("tdAcciones.Image")));
            this.tdAcciones.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tdAcciones.Name = "tdAcciones";
            this.tdAcciones.Size = new System.Drawing.Size(84, 35);
            this.tdAcciones.Text = "Acciones";
            // 
            // tsMail
            // 
            this.tsMail.Image = ((System.Drawing.Image)(resources.GetObject("tsMail.Image")));
            this.tsMail.Name = "tsMail";
            this.tsMail.Size = new System.Drawing.Size(226, 22);
            this.tsMail.Text = "Enviar por correo electrónico";
            this.tsMail.Click += new System.EventHandler(this.tsMail_Click);
            // 
            // tsPreview
            // 
            this.tsPreview.Image = ((System.Drawing.Image)(resources.GetObject("tsPreview.Image")));
            this.tsPreview.Name = "tsPreview";
            this.tsPreview.Size = new System.Drawing.Size(226, 22);
            this.tsPreview.Text = "Previsualizar";
            this.tsPreview.Click += new System.EventHandler(this.tsPreview_Click);
            // 
            // tsExport
            // 
            this.tsExport.Image = ((System.Drawing.Image)(resources.GetObject("tsExport.Image")));
            this.tsExport.Name = "tsExport";
            this.tsExport.Size = new System.Drawing.Size(226, 22);
            this.tsExport.Text = "Exportar";
            this.tsExport.Click += new System.EventHandler(this.tsExport_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(223, 6);
            // 
            // tsCopy
            // 
            this.tsCopy.Image = ((System.Drawing.Image)(resources.GetObject("tsCopy.Image")));
            this.tsCopy.Name = "tsCopy";
            this.tsCopy.Size = new System.Drawing.Size(226, 22);
            this.tsCopy.Text = "Nuevo igual a...";
            this.tsCopy.Click += new System.EventHandler(this.tsCopy_Click);
            // 
            // sp2
            // 
            this.sp2.Name = "sp2";
            this.sp2.Size = new System.Drawing.Size(223, 6);
            // 
            // tsCancel
            // 
            this.tsCancel.Image = ((System.Drawing.Image)(resources.GetObject("tsCancel.Image")));
            this.tsCancel.Name = "tsCancel";
            this.tsCancel.Size = new System.Drawing.Size(226, 22);
            this.tsCancel.Text = "Cancelación manual";
            this.tsCancel.Click += new System.EventHandler(this.tsCancel_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 38);
            // 
            // btnPaint
            // 
            this.btnPaint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPaint.Image = ((System.Drawing.Image)(resources.GetObject("btnPaint.Image")));
            this.btnPaint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPaint.Name = "btnPaint";
            this.btnPaint.Size = new System.Drawing.Size(23, 20);
            this.btnPaint.Text = "Pintar";
            this.btnPaint.Click += new System.EventHandler(this.btnPaint_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 38);
            // 
            // dtgFacturas
            // 
            this.dtgFacturas.BackColor = System.Drawing.SystemColors.Control;
            this.dtgFacturas.Cursor = System.Windows.Forms.Cursors.Default;
            this.dtgFacturas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtgFacturas.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.dtgFacturas.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dtgFacturas.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.dtgFacturas.Location = new System.Drawing.Point(0, 38);
            // 
            // 
            // 
            this.dtgFacturas.MasterGridViewTemplate.AllowAddNewRow = false;
            this.dtgFacturas.MasterGridViewTemplate.AllowColumnReorder = false;
            this.dtgFacturas.MasterGridViewTemplate.AutoExpandGroups = true;
            gridViewTextBoxColumn1.AllowFiltering = false;
            gridViewTextBoxColumn1.FieldAlias = "sys_pk";
            gridViewTextBoxColumn1.FieldName = "sys_pk";
            gridViewTextBoxColumn1.HeaderText = "sys_pk";
            gridViewTextBoxColumn1.IsVisible = false;
            gridViewTextBoxColumn1.UniqueName = "sys_pk";
            gridViewCheckBoxColumn1.AllowFiltering = false;
            gridViewCheckBoxColumn1.DataType = typeof(bool);
            gridViewCheckBoxColumn1.FieldAlias = "timbrado";
            gridViewCheckBoxColumn1.FieldName = "timbrado";
            gridViewCheckBoxColumn1.HeaderText = "Timbrado";
            gridViewCheckBoxColumn1.UniqueName = "timbrado";
            gridViewCheckBoxColumn1.Width = 72;
            gridViewCheckBoxColumn2.AllowFiltering = false;
            gridViewCheckBoxColumn2.DataType = typeof(bool);
            gridViewCheckBoxColumn2.FieldAlias = "canceladosat";
            gridViewCheckBoxColumn2.FieldName = "canceladosat";
            gridViewCheckBoxColumn2.HeaderText = "Cancelado SAT";
            gridViewCheckBoxColumn2.UniqueName = "canceladosat";
            gridViewCheckBoxColumn2.Width = 106;
            gridViewTextBoxColumn2.AllowFiltering = false;
            gridViewTextBoxColumn2.FieldAlias = "version";
            gridViewTextBoxColumn2.FieldName = "version";
            gridViewTextBoxColumn2.HeaderText = "Versión";
            gridViewTextBoxColumn2.UniqueName = "version";
            gridViewTextBoxColumn2.Width = 92;
            gridViewTextBoxColumn3.AllowFiltering = false;
            gridViewTextBoxColumn3.FieldAlias = "tipocfdi";
            gridViewTextBoxColumn3.FieldName = "tipocfdi";
            gridViewTextBoxColumn3.HeaderText = "Tipo CFDI";
            gridViewTextBoxColumn3.UniqueName = "tipocfdi";
            gridViewTextBoxColumn3.Width = 117;
            gridViewTextBoxColumn4.AllowFiltering = false;
            gridViewTextBoxColumn4.FieldAlias = "fecha";
            gridViewTextBoxColumn4.FieldName = "fecha";
            gridViewTextBoxColumn4.HeaderText = "Fecha";
            gridViewTextBoxColumn4.UniqueName = "fecha";
            gridViewTextBoxColumn4.Width = 106;
            gridViewTextBoxColumn5.FieldAlias = "rfc";
            gridViewTextBoxColumn5.FieldName = "rfc";
            gridViewTextBoxColumn5.HeaderText = "RFC Receptor";
            gridViewTextBoxColumn5.UniqueName = "rfc";
            gridViewTextBoxColumn5.Width = 108;
            gridViewTextBoxColumn6.FieldAlias = "receptor";
            gridViewTextBoxColumn6.FieldName = "receptor";
            gridViewTextBoxColumn6.HeaderText = "Receptor";
            gridViewTextBoxColumn6.UniqueName = "receptor";
            gridViewTextBoxColumn6.Width = 188;
            gridViewTextBoxColumn7.FieldAlias = "email";
            gridViewTextBoxColumn7.FieldName = "email";
            gridViewTextBoxColumn7.HeaderText = "email";
            gridViewTextBoxColumn7.IsVisible = false;
            gridViewTextBoxColumn7.UniqueName = "email";
            gridViewTextBoxColumn8.AllowFiltering = false;
            gridViewTextBoxColumn8.FieldAlias = "serie";
            gridViewTextBoxColumn8.FieldName = "serie";
            gridViewTextBoxColumn8.HeaderText = "Serie";
            gridViewTextBoxColumn8.UniqueName = "serie";
            gridViewTextBoxColumn8.Width = 66;
            gridViewTextBoxColumn9.AllowFiltering = false;
            gridViewTextBoxColumn9.FieldAlias = "folio";
            gridViewTextBoxColumn9.FieldName = "folio";
            gridViewTextBoxColumn9.HeaderText = "Folio";
            gridViewTextBoxColumn9.UniqueName = "folio";
            gridViewTextBoxColumn9.Width = 66;
            gridViewTextBoxColumn10.AllowFiltering = false;
            gridViewTextBoxColumn10.FieldAlias = "moneda";
            gridViewTextBoxColumn10.FieldName = "moneda";
            gridViewTextBoxColumn10.HeaderText = "Moneda";
            gridViewTextBoxColumn10.UniqueName = "moneda";
            gridViewTextBoxColumn10.Width = 112;
            gridViewTextBoxColumn11.AllowFiltering = false;
            gridViewTextBoxColumn11.FieldAlias = "subtotal";
            gridViewTextBoxColumn11.FieldName = "subtotal";
            gridViewTextBoxColumn11.HeaderText = "Subtotal";
            gridViewTextBoxColumn11.UniqueName = "subtotal";
            gridViewTextBoxColumn11.Width = 97;
            gridViewTextBoxColumn12.AllowFiltering = false;
            gridViewTextBoxColumn12.FieldAlias = "iva";
            gridViewTextBoxColumn12.FieldName = "iva";
            gridViewTextBoxColumn12.HeaderText = "IVA";
            gridViewTextBoxColumn12.UniqueName = "iva";
            gridViewTextBoxColumn12.Width = 105;
            gridViewTextBoxColumn13.AllowFiltering = false;
            gridViewTextBoxColumn13.FieldAlias = "retiva";
            gridViewTextBoxColumn13.FieldName = "retiva";
            gridViewTextBoxColumn13.HeaderText = "Retención IVA";
            gridViewTextBoxColumn13.IsVisible = false;
            gridViewTextBoxColumn13.UniqueName = "retiva";
            gridViewTextBoxColumn13.Width = 90;
            gridViewTextBoxColumn14.AllowFiltering = false;
            gridViewTextBoxColumn14.FieldAlias = "retisr";
            gridViewTextBoxColumn14.FieldName = "retisr";
            gridViewTextBoxColumn14.HeaderText = "Retención ISR";
            gridViewTextBoxColumn14.IsVisible = false;
            gridViewTextBoxColumn14.UniqueName = "retisr";
            gridViewTextBoxColumn14.Width = 89;
            gridViewTextBoxColumn15.AllowFiltering = false;
            gridViewTextBoxColumn15.FieldAlias = "descuento";
            gridViewTextBoxColumn15.FieldName = "descuento";
            gridViewTextBoxColumn15.HeaderText = "Descuento";
            gridViewTextBoxColumn15.IsVisible = false;
            gridViewTextBoxColumn15.UniqueName = "descuento";
            gridViewTextBoxColumn15.Width = 94;
            gridViewTextBoxColumn16.AllowFiltering = false;
            gridViewTextBoxColumn16.FieldAlias = "total";
            gridViewTextBoxColumn16.FieldName = "total";
            gridViewTextBoxColumn16.HeaderText = "Total";
            gridViewTextBoxColumn16.UniqueName = "total";
            gridViewTextBoxColumn16.Width = 94;
            gridViewTextBoxColumn17.FieldAlias = "foliosat";
            gridViewTextBoxColumn17.FieldName = "foliosat";
            gridViewTextBoxColumn17.HeaderText = "Folio SAT";
            gridViewTextBoxColumn17.UniqueName = "foliosat";
            gridViewTextBoxColumn17.Width = 314;
            gridViewTextBoxColumn18.AllowFiltering = false;
            gridViewTextBoxColumn18.FieldAlias = "fechacersat";
            gridViewTextBoxColumn18.FieldName = "fechacersat";
            gridViewTextBoxColumn18.HeaderText = "Fecha de certificación ";
            gridViewTextBoxColumn18.UniqueName = "fechacersat";
            gridViewTextBoxColumn18.Width = 125;
            gridViewTextBoxColumn19.FieldAlias = "formapago";
            gridViewTextBoxColumn19.FieldName = "formapago";
            gridViewTextBoxColumn19.HeaderText = "Forma de pago";
            gridViewTextBoxColumn19.UniqueName = "formapago";
            gridViewTextBoxColumn19.Width = 239;
            gridViewTextBoxColumn20.AllowFiltering = false;
            gridViewTextBoxColumn20.FieldAlias = "condicionespago";
            gridViewTextBoxColumn20.FieldName = "condicionespago";
            gridViewTextBoxColumn20.HeaderText = "Condiciones de pago";
            gridViewTextBoxColumn20.IsVisible = false;
            gridViewTextBoxColumn20.UniqueName = "condicionespago";
            gridViewTextBoxColumn20.Width = 272;
            gridViewTextBoxColumn21.FieldAlias = "metodopago";
            gridViewTextBoxColumn21.FieldName = "metodopago";
            gridViewTextBoxColumn21.HeaderText = "Método de pago";
            gridViewTextBoxColumn21.UniqueName = "metodopago";
            gridViewTextBoxColumn21.Width = 146;
            gridViewTextBoxColumn22.AllowFiltering = false;
            gridViewTextBoxColumn22.FieldAlias = "numerocuentapago";
            gridViewTextBoxColumn22.FieldName = "numerocuentapago";
            gridViewTextBoxColumn22.HeaderText = "Cuenta de pago";
            gridViewTextBoxColumn22.UniqueName = "numerocuentapago";
            gridViewTextBoxColumn22.Width = 136;
            gridViewTextBoxColumn23.AllowFiltering = false;
            gridViewTextBoxColumn23.FieldAlias = "fechacancelacionsat";
            gridViewTextBoxColumn23.FieldName = "fechacancelacionsat";
            gridViewTextBoxColumn23.HeaderText = "Fecha de cancelación";
            gridViewTextBoxColumn23.UniqueName = "fechacancelacionsat";
            gridViewTextBoxColumn23.Width = 168;
            gridViewTextBoxColumn24.FieldAlias = "xml64";
            gridViewTextBoxColumn24.FieldName = "xml64";
            gridViewTextBoxColumn24.HeaderText = "xml";
            gridViewTextBoxColumn24.IsVisible = false;
            gridViewTextBoxColumn24.UniqueName = "xml64";
            gridViewTextBoxColumn25.FieldAlias = "ish";
            gridViewTextBoxColumn25.FieldName = "ish";
            gridViewTextBoxColumn25.HeaderText = "ish";
            gridViewTextBoxColumn25.IsVisible = false;
            gridViewTextBoxColumn25.UniqueName = "ish";
            gridViewTextBoxColumn26.FieldAlias = "ieps";
            gridViewTextBoxColumn26.FieldName = "ieps";
            gridViewTextBoxColumn26.HeaderText = "ieps";
            gridViewTextBoxColumn26.IsVisible = false;
            gridViewTextBoxColumn26.UniqueName = "ieps";
            gridViewTextBoxColumn27.FieldAlias = "xmlCFDI64";
            gridViewTextBoxColumn27.FieldName = "xmlCFDI64";
            gridViewTextBoxColumn27.HeaderText = "xmlCFDI";
            gridViewTextBoxColumn27.IsVisible = false;
            gridViewTextBoxColumn27.UniqueName = "xmlCFDI64";
            gridViewTextBoxColumn28.FieldAlias = "color";
            gridViewTextBoxColumn28.FieldName = "color";
            gridViewTextBoxColumn28.HeaderText = "color";
            gridViewTextBoxColumn28.IsVisible = false;
            gridViewTextBoxColumn28.UniqueName = "color";
            gridViewTextBoxColumn29.FieldAlias = "itipocfdi";
            gridViewTextBoxColumn29.FieldName = "itipocfdi";
            gridViewTextBoxColumn29.HeaderText = "itipocfdi";
            gridViewTextBoxColumn29.IsVisible = false;
            gridViewTextBoxColumn29.UniqueName = "itipocfdi";
            gridViewTextBoxColumn30.FieldAlias = "usocfdi";
            gridViewTextBoxColumn30.FieldName = "usocfdi";
            gridViewTextBoxColumn30.HeaderText = "usocfdi";
            gridViewTextBoxColumn30.IsVisible = false;
            gridViewTextBoxColumn30.UniqueName = "usocfdi";
            gridViewTextBoxColumn31.FieldAlias = "nota";
            gridViewTextBoxColumn31.FieldName = "nota";
            gridViewTextBoxColumn31.HeaderText = "Nota";
            gridViewTextBoxColumn31.UniqueName = "nota";
            gridViewTextBoxColumn31.Width = 378;
            gridViewTextBoxColumn32.FieldAlias = "pk_cliente";
            gridViewTextBoxColumn32.FieldName = "pk_cliente";
            gridViewTextBoxColumn32.HeaderText = "pk_cliente";
            gridViewTextBoxColumn32.IsVisible = false;
            gridViewTextBoxColumn32.UniqueName = "pk_cliente";
            gridViewTextBoxColumn33.FieldAlias = "simbolo";
            gridViewTextBoxColumn33.FieldName = "simbolo";
            gridViewTextBoxColumn33.HeaderText = "simbolo";
            gridViewTextBoxColumn33.IsVisible = false;
            gridViewTextBoxColumn33.UniqueName = "simbolo";
            this.dtgFacturas.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn1);
            this.dtgFacturas.MasterGridViewTemplate.Columns.Add(gridViewCheckBoxColumn1);
            this.dtgFacturas.MasterGridViewTemplate.Columns.Add(gridViewCheckBoxColumn2);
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
            this.dtgFacturas.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn15);
            this.dtgFacturas.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn16);
            this.dtgFacturas.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn17);
            this.dtgFacturas.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn18);
            this.dtgFacturas.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn19);
            this.dtgFacturas.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn20);
            this.dtgFacturas.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn21);
            this.dtgFacturas.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn22);
            this.dtgFacturas.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn23);
            this.dtgFacturas.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn24);
            this.dtgFacturas.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn25);
            this.dtgFacturas.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn26);
            this.dtgFacturas.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn27);
            this.dtgFacturas.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn28);
            this.dtgFacturas.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn29);
            this.dtgFacturas.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn30);
            this.dtgFacturas.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn31);
            this.dtgFacturas.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn32);
            this.dtgFacturas.MasterGridViewTemplate.Columns.Add(gridViewTextBoxColumn33);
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
            this.dtgFacturas.Size = new System.Drawing.Size(796, 448);
            this.dtgFacturas.TabIndex = 2;
            this.dtgFacturas.ThemeName = "Windows7";
            this.dtgFacturas.CellDoubleClick += new Telerik.WinControls.UI.GridViewCellEventHandler(this.dtgFacturas_CellDoubleClick);
            this.dtgFacturas.CurrentRowChanged += new Telerik.WinControls.UI.CurrentRowChangedEventHandler(this.dtgFacturas_CurrentRowChanged);
            this.dtgFacturas.RowFormatting += new Telerik.WinControls.UI.RowFormattingEventHandler(this.dtgFacturas_RowFormatting);
            this.dtgFacturas.GroupByChanged += new Telerik.WinControls.UI.GridViewCollectionChangedEventHandler(this.dtgFacturas_GroupByChanged);
            // 
            // Tab
            // 
            this.Tab.ButtonNextVisible = true;
            this.Tab.ButtonPreviousVisible = true;
            this.Tab.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.Tab.Location = new System.Drawing.Point(0, 486);
            this.Tab.Mes = 0;
            this.Tab.MonthVisible = true;
            this.Tab.Name = "Tab";
            this.Tab.Size = new System.Drawing.Size(796, 25);
            this.Tab.TabIndex = 3;
            this.Tab.Year = 0;
            this.Tab.YearTitle = "Año:";
            this.Tab.YearTitleVisible = true;
            this.Tab.YearVisible = true;
            this.Tab.MonthValueChange += new System.EventHandler(this.Tab_Month_ValueChange);
            this.Tab.YearValueChange += new System.EventHandler(this.Tab_Year_ValueChange);
            // 
            // Contenedor
            // 
            this.Contenedor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Contenedor.Location = new System.Drawing.Point(0, 0);
            this.Contenedor.Name = "Contenedor";
            // 
            // Contenedor.Panel1
            // 
            this.Contenedor.Panel1.Controls.Add(this.dtgFacturas);
            this.Contenedor.Panel1.Controls.Add(this.tsMain);
            this.Contenedor.Panel1.Controls.Add(this.Tab);
            // 
            // Contenedor.Panel2
            // 
            this.Contenedor.Panel2.Controls.Add(this.pNoFound);
            this.Contenedor.Size = new System.Drawing.Size(1234, 511);
            this.Contenedor.SplitterDistance = 796;
            this.Contenedor.TabIndex = 4;
            // 
            // pNoFound
            // 
            this.pNoFound.BackColor = System.Drawing.Color.White;
            this.pNoFound.Controls.Add(this.lblNoFound);
            this.pNoFound.Controls.Add(this.pMissing);
            this.pNoFound.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pNoFound.Location = new System.Drawing.Point(0, 0);
            this.pNoFound.Name = "pNoFound";
            this.pNoFound.Size = new System.Drawing.Size(434, 511);
            this.pNoFound.TabIndex = 0;
            // 
            // lblNoFound
            // 
            this.lblNoFound.AutoSize = true;
            this.lblNoFound.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNoFound.ForeColor = System.Drawing.Color.Navy;
            this.lblNoFound.Location = new System.Drawing.Point(11, 281);
            this.lblNoFound.Name = "lblNoFound";
            this.lblNoFound.Size = new System.Drawing.Size(397, 17);
            this.lblNoFound.TabIndex = 1;
            this.lblNoFound.Text = "No se ha generado el CFD del comprobante indicado.";
            // 
            // pMissing
            // 
            this.pMissing.Image = ((System.Drawing.Image)(resources.GetObject("pMissing.Image")));
            this.pMissing.Location = new System.Drawing.Point(14, 12);
            this.pMissing.Name = "pMissing";
            this.pMissing.Size = new System.Drawing.Size(255, 255);
            this.pMissing.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pMissing.TabIndex = 0;
            this.pMissing.TabStop = false;
            // 
            // StatusStrip
            // 
            this.StatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatus});
            this.StatusStrip.Location = new System.Drawing.Point(0, 511);
            this.StatusStrip.Name = "StatusStrip";
            this.StatusStrip.Size = new System.Drawing.Size(1234, 22);
            this.StatusStrip.TabIndex = 5;
            // 
            // lblStatus
            // 
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(0, 17);
            // 
            // frmComprobante
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1234, 533);
            this.Controls.Add(this.Contenedor);
            this.Controls.Add(this.StatusStrip);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmComprobante";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Comprobantes";
            this.Load += new System.EventHandler(this.frmFacturas_Load);
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtgFacturas.MasterGridViewTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtgFacturas)).EndInit();
            this.Contenedor.Panel1.ResumeLayout(false);
            this.Contenedor.Panel1.PerformLayout();
            this.Contenedor.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Contenedor)).EndInit();
            this.Contenedor.ResumeLayout(false);
            this.pNoFound.ResumeLayout(false);
            this.pNoFound.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pMissing)).EndInit();
            this.StatusStrip.ResumeLayout(false);
            this.StatusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip tsMain;
        private Telerik.WinControls.UI.RadGridView dtgFacturas;
        private System.Windows.Forms.ToolStripButton btnEditar;
        private System.Windows.Forms.ToolStripButton btnEliminar;
        private System.Windows.Forms.ToolStripButton btnCancelar;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton btnTimbrar;
        private welviza.ui.controls.ControlTab Tab;
        private System.Windows.Forms.SplitContainer Contenedor;
        private System.Windows.Forms.StatusStrip StatusStrip;
        private System.Windows.Forms.ToolStripStatusLabel lblStatus;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton btnPaint;
        private System.Windows.Forms.Panel pNoFound;
        private System.Windows.Forms.Label lblNoFound;
        private System.Windows.Forms.PictureBox pMissing;
        private System.Windows.Forms.ToolStripDropDownButton tdAcciones;
        private System.Windows.Forms.ToolStripMenuItem tsMail;
        private System.Windows.Forms.ToolStripMenuItem tsExport;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem tsCancel;
        private System.Windows.Forms.ToolStripButton btnNewCartaPorte;
        private System.Windows.Forms.ToolStripButton btnNewComprobante;
        private System.Windows.Forms.ToolStripMenuItem tsPreview;
        private System.Windows.Forms.ToolStripButton btnNotaCredito;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton btnComprobantePago;
        private System.Windows.Forms.ToolStripButton btnCancelaciones;
        private System.Windows.Forms.ToolStripMenuItem tsCopy;
        private System.Windows.Forms.ToolStripSeparator sp2;
    }
}
