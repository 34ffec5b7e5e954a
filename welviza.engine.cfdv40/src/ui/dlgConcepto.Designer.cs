using System.Windows.Forms;

namespace welviza.engine.cfdv40.ui
{
    partial class dlgConcepto
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(dlgConcepto));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkaplicaISH = new System.Windows.Forms.CheckBox();
            this.nISR = new System.Windows.Forms.NumericUpDown();
            this.label24 = new System.Windows.Forms.Label();
            this.cmbObjetoImpuesto = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.nIva = new System.Windows.Forms.NumericUpDown();
            this.nIeps = new System.Windows.Forms.NumericUpDown();
            this.chkIsr = new System.Windows.Forms.CheckBox();
            this.chkNAIeps = new System.Windows.Forms.CheckBox();
            this.lblIEPS = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.btnBuscar = new System.Windows.Forms.Button();
            this.txtClaveSAT = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.chkExcento = new System.Windows.Forms.CheckBox();
            this.lblPrecio = new System.Windows.Forms.Label();
            this.txtPrecio = new System.Windows.Forms.TextBox();
            this.gbUnidades = new System.Windows.Forms.GroupBox();
            this.btncvl5 = new System.Windows.Forms.Button();
            this.btncvl4 = new System.Windows.Forms.Button();
            this.btncvl3 = new System.Windows.Forms.Button();
            this.btncvl2 = new System.Windows.Forms.Button();
            this.btncvl1 = new System.Windows.Forms.Button();
            this.txtclv5 = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtclv4 = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtclv3 = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtclv2 = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtclv1 = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.cmbunidad5 = new System.Windows.Forms.ComboBox();
            this.cmbunidad4 = new System.Windows.Forms.ComboBox();
            this.cmbunidad3 = new System.Windows.Forms.ComboBox();
            this.cmbunidad2 = new System.Windows.Forms.ComboBox();
            this.vunidad5 = new System.Windows.Forms.NumericUpDown();
            this.txtunidad1 = new System.Windows.Forms.TextBox();
            this.vunidad4 = new System.Windows.Forms.NumericUpDown();
            this.label23 = new System.Windows.Forms.Label();
            this.vunidad3 = new System.Windows.Forms.NumericUpDown();
            this.label22 = new System.Windows.Forms.Label();
            this.vunidad2 = new System.Windows.Forms.NumericUpDown();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.txtunidad5 = new System.Windows.Forms.TextBox();
            this.txtunidad4 = new System.Windows.Forms.TextBox();
            this.txtunidad3 = new System.Windows.Forms.TextBox();
            this.txtunidad2 = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtDescripcion = new System.Windows.Forms.TextBox();
            this.txtCodigo = new System.Windows.Forms.TextBox();
            this.btnok = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nISR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nIva)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nIeps)).BeginInit();
            this.gbUnidades.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vunidad5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vunidad4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vunidad3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vunidad2)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(454, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(43, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Código:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 56);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(66, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Descripción:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 107);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(49, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Precio: $";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkaplicaISH);
            this.groupBox1.Controls.Add(this.nISR);
            this.groupBox1.Controls.Add(this.label24);
            this.groupBox1.Controls.Add(this.cmbObjetoImpuesto);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.nIva);
            this.groupBox1.Controls.Add(this.nIeps);
            this.groupBox1.Controls.Add(this.chkIsr);
            this.groupBox1.Controls.Add(this.chkNAIeps);
            this.groupBox1.Controls.Add(this.lblIEPS);
            this.groupBox1.Controls.Add(this.label18);
            this.groupBox1.Controls.Add(this.btnBuscar);
            this.groupBox1.Controls.Add(this.txtClaveSAT);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.chkExcento);
            this.groupBox1.Controls.Add(this.lblPrecio);
            this.groupBox1.Controls.Add(this.txtPrecio);
            this.groupBox1.Controls.Add(this.gbUnidades);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.txtDescripcion);
            this.groupBox1.Controls.Add(this.txtCodigo);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(663, 328);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            // 
            // chkaplicaISH
            // 
            this.chkaplicaISH.AutoSize = true;
            this.chkaplicaISH.Location = new System.Drawing.Point(539, 181);
            this.chkaplicaISH.Name = "chkaplicaISH";
            this.chkaplicaISH.Size = new System.Drawing.Size(76, 17);
            this.chkaplicaISH.TabIndex = 25;
            this.chkaplicaISH.Text = "Aplica ISH";
            this.chkaplicaISH.UseVisualStyleBackColor = true;
            // 
            // nISR
            // 
            this.nISR.DecimalPlaces = 6;
            this.nISR.Location = new System.Drawing.Point(288, 156);
            this.nISR.Name = "nISR";
            this.nISR.Size = new System.Drawing.Size(82, 20);
            this.nISR.TabIndex = 24;
            this.nISR.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(221, 158);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(55, 13);
            this.label24.TabIndex = 23;
            this.label24.Text = "Tasa ISR:";
            // 
            // cmbObjetoImpuesto
            // 
            this.cmbObjetoImpuesto.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbObjetoImpuesto.FormattingEnabled = true;
            this.cmbObjetoImpuesto.Location = new System.Drawing.Point(115, 295);
            this.cmbObjetoImpuesto.Name = "cmbObjetoImpuesto";
            this.cmbObjetoImpuesto.Size = new System.Drawing.Size(296, 21);
            this.cmbObjetoImpuesto.TabIndex = 22;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(9, 298);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(101, 13);
            this.label11.TabIndex = 21;
            this.label11.Text = "Objeto de impuesto:";
            // 
            // nIva
            // 
            this.nIva.DecimalPlaces = 6;
            this.nIva.Location = new System.Drawing.Point(288, 105);
            this.nIva.Name = "nIva";
            this.nIva.Size = new System.Drawing.Size(82, 20);
            this.nIva.TabIndex = 20;
            this.nIva.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nIva.Value = new decimal(new int[] {
            16,
            0,
            0,
            131072});
            this.nIva.ValueChanged += new System.EventHandler(this.nIva_ValueChanged);
            // 
            // nIeps
            // 
            this.nIeps.DecimalPlaces = 6;
            this.nIeps.Location = new System.Drawing.Point(288, 130);
            this.nIeps.Name = "nIeps";
            this.nIeps.Size = new System.Drawing.Size(82, 20);
            this.nIeps.TabIndex = 19;
            this.nIeps.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nIeps.ValueChanged += new System.EventHandler(this.nIeps_ValueChanged);
            // 
            // chkIsr
            // 
            this.chkIsr.AutoSize = true;
            this.chkIsr.Location = new System.Drawing.Point(539, 156);
            this.chkIsr.Name = "chkIsr";
            this.chkIsr.Size = new System.Drawing.Size(76, 17);
            this.chkIsr.TabIndex = 18;
            this.chkIsr.Text = "Aplica ISR";
            this.chkIsr.UseVisualStyleBackColor = true;
            this.chkIsr.CheckedChanged += new System.EventHandler(this.chkIsr_CheckedChanged);
            // 
            // chkNAIeps
            // 
            this.chkNAIeps.AutoSize = true;
            this.chkNAIeps.Location = new System.Drawing.Point(539, 131);
            this.chkNAIeps.Name = "chkNAIeps";
            this.chkNAIeps.Size = new System.Drawing.Size(73, 17);
            this.chkNAIeps.TabIndex = 17;
            this.chkNAIeps.Text = "N/A IEPS";
            this.chkNAIeps.UseVisualStyleBackColor = true;
            this.chkNAIeps.CheckedChanged += new System.EventHandler(this.chkNAIeps_CheckedChanged);
            // 
            // lblIEPS
            // 
            this.lblIEPS.AutoSize = true;
            this.lblIEPS.Location = new System.Drawing.Point(382, 132);
            this.lblIEPS.Name = "lblIEPS";
            this.lblIEPS.Size = new System.Drawing.Size(94, 13);
            this.lblIEPS.TabIndex = 13;
            this.lblIEPS.Text = "Total IEPS: $ 0.00";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(221, 132);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(61, 13);
            this.label18.TabIndex = 11;
            this.label18.Text = "Tasa IEPS:";
            // 
            // btnBuscar
            // 
            this.btnBuscar.Image = ((System.Drawing.Image)(resources.GetObject("btnBuscar.Image")));
            this.btnBuscar.Location = new System.Drawing.Point(417, 17);
            this.btnBuscar.Name = "btnBuscar";
            this.btnBuscar.Size = new System.Drawing.Size(24, 23);
            this.btnBuscar.TabIndex = 2;
            this.btnBuscar.UseVisualStyleBackColor = true;
            // 
            // txtClaveSAT
            // 
            this.txtClaveSAT.Location = new System.Drawing.Point(84, 19);
            this.txtClaveSAT.Name = "txtClaveSAT";
            this.txtClaveSAT.Size = new System.Drawing.Size(327, 20);
            this.txtClaveSAT.TabIndex = 1;
            this.txtClaveSAT.TextChanged += new System.EventHandler(this.txtClaveSAT_TextChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(12, 22);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(61, 13);
            this.label10.TabIndex = 10;
            this.label10.Text = "Clave SAT:";
            // 
            // chkExcento
            // 
            this.chkExcento.AutoSize = true;
            this.chkExcento.Location = new System.Drawing.Point(539, 106);
            this.chkExcento.Name = "chkExcento";
            this.chkExcento.Size = new System.Drawing.Size(79, 17);
            this.chkExcento.TabIndex = 7;
            this.chkExcento.Text = "IVA Exento";
            this.chkExcento.UseVisualStyleBackColor = true;
            this.chkExcento.CheckedChanged += new System.EventHandler(this.chkExcento_CheckedChanged);
            // 
            // lblPrecio
            // 
            this.lblPrecio.AutoSize = true;
            this.lblPrecio.Location = new System.Drawing.Point(382, 107);
            this.lblPrecio.Name = "lblPrecio";
            this.lblPrecio.Size = new System.Drawing.Size(87, 13);
            this.lblPrecio.TabIndex = 9;
            this.lblPrecio.Text = "Total IVA: $ 0.00";
            // 
            // txtPrecio
            // 
            this.txtPrecio.Location = new System.Drawing.Point(84, 104);
            this.txtPrecio.Name = "txtPrecio";
            this.txtPrecio.Size = new System.Drawing.Size(125, 20);
            this.txtPrecio.TabIndex = 5;
            this.txtPrecio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPrecio.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPrecio_KeyPress);
            this.txtPrecio.Leave += new System.EventHandler(this.txtPrecio_Leave);
            // 
            // gbUnidades
            // 
            this.gbUnidades.Controls.Add(this.btncvl5);
            this.gbUnidades.Controls.Add(this.btncvl4);
            this.gbUnidades.Controls.Add(this.btncvl3);
            this.gbUnidades.Controls.Add(this.btncvl2);
            this.gbUnidades.Controls.Add(this.btncvl1);
            this.gbUnidades.Controls.Add(this.txtclv5);
            this.gbUnidades.Controls.Add(this.label9);
            this.gbUnidades.Controls.Add(this.txtclv4);
            this.gbUnidades.Controls.Add(this.label8);
            this.gbUnidades.Controls.Add(this.txtclv3);
            this.gbUnidades.Controls.Add(this.label7);
            this.gbUnidades.Controls.Add(this.txtclv2);
            this.gbUnidades.Controls.Add(this.label6);
            this.gbUnidades.Controls.Add(this.txtclv1);
            this.gbUnidades.Controls.Add(this.label5);
            this.gbUnidades.Controls.Add(this.label17);
            this.gbUnidades.Controls.Add(this.cmbunidad5);
            this.gbUnidades.Controls.Add(this.cmbunidad4);
            this.gbUnidades.Controls.Add(this.cmbunidad3);
            this.gbUnidades.Controls.Add(this.cmbunidad2);
            this.gbUnidades.Controls.Add(this.vunidad5);
            this.gbUnidades.Controls.Add(this.txtunidad1);
            this.gbUnidades.Controls.Add(this.vunidad4);
            this.gbUnidades.Controls.Add(this.label23);
            this.gbUnidades.Controls.Add(this.vunidad3);
            this.gbUnidades.Controls.Add(this.label22);
            this.gbUnidades.Controls.Add(this.vunidad2);
            this.gbUnidades.Controls.Add(this.label21);
            this.gbUnidades.Controls.Add(this.label20);
            this.gbUnidades.Controls.Add(this.label19);
            this.gbUnidades.Controls.Add(this.txtunidad5);
            this.gbUnidades.Controls.Add(this.txtunidad4);
            this.gbUnidades.Controls.Add(this.txtunidad3);
            this.gbUnidades.Controls.Add(this.txtunidad2);
            this.gbUnidades.Controls.Add(this.label16);
            this.gbUnidades.Controls.Add(this.label15);
            this.gbUnidades.Controls.Add(this.label14);
            this.gbUnidades.Controls.Add(this.label13);
            this.gbUnidades.Controls.Add(this.label12);
            this.gbUnidades.Location = new System.Drawing.Point(6, 204);
            this.gbUnidades.Name = "gbUnidades";
            this.gbUnidades.Size = new System.Drawing.Size(653, 75);
            this.gbUnidades.TabIndex = 7;
            this.gbUnidades.TabStop = false;
            // 
            // btncvl5
            // 
            this.btncvl5.Location = new System.Drawing.Point(6, 135);
            this.btncvl5.Name = "btncvl5";
            this.btncvl5.Size = new System.Drawing.Size(24, 23);
            this.btncvl5.TabIndex = 30;
            this.btncvl5.UseVisualStyleBackColor = true;
            this.btncvl5.Visible = false;
            // 
            // btncvl4
            // 
            this.btncvl4.Location = new System.Drawing.Point(6, 108);
            this.btncvl4.Name = "btncvl4";
            this.btncvl4.Size = new System.Drawing.Size(24, 23);
            this.btncvl4.TabIndex = 25;
            this.btncvl4.UseVisualStyleBackColor = true;
            this.btncvl4.Visible = false;
            // 
            // btncvl3
            // 
            this.btncvl3.Image = ((System.Drawing.Image)(resources.GetObject("btncvl3.Image")));
            this.btncvl3.Location = new System.Drawing.Point(6, 66);
            this.btncvl3.Name = "btncvl3";
            this.btncvl3.Size = new System.Drawing.Size(24, 23);
            this.btncvl3.TabIndex = 20;
            this.btncvl3.UseVisualStyleBackColor = true;
            this.btncvl3.Visible = false;
            // 
            // btncvl2
            // 
            this.btncvl2.Image = ((System.Drawing.Image)(resources.GetObject("btncvl2.Image")));
            this.btncvl2.Location = new System.Drawing.Point(6, 39);
            this.btncvl2.Name = "btncvl2";
            this.btncvl2.Size = new System.Drawing.Size(24, 23);
            this.btncvl2.TabIndex = 15;
            this.btncvl2.UseVisualStyleBackColor = true;
            // 
            // btncvl1
            // 
            this.btncvl1.Image = ((System.Drawing.Image)(resources.GetObject("btncvl1.Image")));
            this.btncvl1.Location = new System.Drawing.Point(6, 12);
            this.btncvl1.Name = "btncvl1";
            this.btncvl1.Size = new System.Drawing.Size(24, 23);
            this.btncvl1.TabIndex = 12;
            this.btncvl1.UseVisualStyleBackColor = true;
            // 
            // txtclv5
            // 
            this.txtclv5.Location = new System.Drawing.Point(134, 136);
            this.txtclv5.Name = "txtclv5";
            this.txtclv5.Size = new System.Drawing.Size(106, 20);
            this.txtclv5.TabIndex = 31;
            this.txtclv5.Visible = false;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(33, 140);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(96, 13);
            this.label9.TabIndex = 39;
            this.label9.Text = "Clave de unidad 5:";
            this.label9.Visible = false;
            // 
            // txtclv4
            // 
            this.txtclv4.Location = new System.Drawing.Point(134, 109);
            this.txtclv4.Name = "txtclv4";
            this.txtclv4.Size = new System.Drawing.Size(106, 20);
            this.txtclv4.TabIndex = 26;
            this.txtclv4.Visible = false;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(33, 113);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(96, 13);
            this.label8.TabIndex = 37;
            this.label8.Text = "Clave de unidad 4:";
            this.label8.Visible = false;
            // 
            // txtclv3
            // 
            this.txtclv3.Location = new System.Drawing.Point(134, 67);
            this.txtclv3.Name = "txtclv3";
            this.txtclv3.Size = new System.Drawing.Size(106, 20);
            this.txtclv3.TabIndex = 21;
            this.txtclv3.Visible = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(33, 71);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(96, 13);
            this.label7.TabIndex = 35;
            this.label7.Text = "Clave de unidad 3:";
            this.label7.Visible = false;
            // 
            // txtclv2
            // 
            this.txtclv2.Location = new System.Drawing.Point(134, 40);
            this.txtclv2.Name = "txtclv2";
            this.txtclv2.Size = new System.Drawing.Size(106, 20);
            this.txtclv2.TabIndex = 16;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(33, 44);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(96, 13);
            this.label6.TabIndex = 33;
            this.label6.Text = "Clave de unidad 2:";
            // 
            // txtclv1
            // 
            this.txtclv1.Location = new System.Drawing.Point(134, 13);
            this.txtclv1.Name = "txtclv1";
            this.txtclv1.Size = new System.Drawing.Size(106, 20);
            this.txtclv1.TabIndex = 13;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(33, 17);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(103, 13);
            this.label5.TabIndex = 31;
            this.label5.Text = "Clave de unidad 1:";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.Location = new System.Drawing.Point(448, 17);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(101, 13);
            this.label17.TabIndex = 30;
            this.label17.Text = "* Unidad estandar";
            // 
            // cmbunidad5
            // 
            this.cmbunidad5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbunidad5.FormattingEnabled = true;
            this.cmbunidad5.Location = new System.Drawing.Point(525, 136);
            this.cmbunidad5.Name = "cmbunidad5";
            this.cmbunidad5.Size = new System.Drawing.Size(121, 21);
            this.cmbunidad5.TabIndex = 34;
            this.cmbunidad5.Visible = false;
            this.cmbunidad5.DropDown += new System.EventHandler(this.cmbunidad_DropDown);
            // 
            // cmbunidad4
            // 
            this.cmbunidad4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbunidad4.FormattingEnabled = true;
            this.cmbunidad4.Location = new System.Drawing.Point(525, 109);
            this.cmbunidad4.Name = "cmbunidad4";
            this.cmbunidad4.Size = new System.Drawing.Size(121, 21);
            this.cmbunidad4.TabIndex = 29;
            this.cmbunidad4.Visible = false;
            this.cmbunidad4.DropDown += new System.EventHandler(this.cmbunidad_DropDown);
            // 
            // cmbunidad3
            // 
            this.cmbunidad3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbunidad3.FormattingEnabled = true;
            this.cmbunidad3.Location = new System.Drawing.Point(524, 67);
            this.cmbunidad3.Name = "cmbunidad3";
            this.cmbunidad3.Size = new System.Drawing.Size(121, 21);
            this.cmbunidad3.TabIndex = 24;
            this.cmbunidad3.Visible = false;
            this.cmbunidad3.DropDown += new System.EventHandler(this.cmbunidad_DropDown);
            // 
            // cmbunidad2
            // 
            this.cmbunidad2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbunidad2.FormattingEnabled = true;
            this.cmbunidad2.Location = new System.Drawing.Point(524, 40);
            this.cmbunidad2.Name = "cmbunidad2";
            this.cmbunidad2.Size = new System.Drawing.Size(121, 21);
            this.cmbunidad2.TabIndex = 19;
            this.cmbunidad2.DropDown += new System.EventHandler(this.cmbunidad_DropDown);
            // 
            // vunidad5
            // 
            this.vunidad5.DecimalPlaces = 2;
            this.vunidad5.Location = new System.Drawing.Point(445, 136);
            this.vunidad5.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.vunidad5.Name = "vunidad5";
            this.vunidad5.Size = new System.Drawing.Size(74, 20);
            this.vunidad5.TabIndex = 33;
            this.vunidad5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.vunidad5.Visible = false;
            // 
            // txtunidad1
            // 
            this.txtunidad1.Location = new System.Drawing.Point(308, 13);
            this.txtunidad1.MaxLength = 19;
            this.txtunidad1.Name = "txtunidad1";
            this.txtunidad1.Size = new System.Drawing.Size(106, 20);
            this.txtunidad1.TabIndex = 14;
            // 
            // vunidad4
            // 
            this.vunidad4.DecimalPlaces = 2;
            this.vunidad4.Location = new System.Drawing.Point(445, 109);
            this.vunidad4.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.vunidad4.Name = "vunidad4";
            this.vunidad4.Size = new System.Drawing.Size(74, 20);
            this.vunidad4.TabIndex = 28;
            this.vunidad4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.vunidad4.Visible = false;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(420, 140);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(13, 13);
            this.label23.TabIndex = 21;
            this.label23.Text = "=";
            this.label23.Visible = false;
            // 
            // vunidad3
            // 
            this.vunidad3.DecimalPlaces = 2;
            this.vunidad3.Location = new System.Drawing.Point(445, 67);
            this.vunidad3.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.vunidad3.Name = "vunidad3";
            this.vunidad3.Size = new System.Drawing.Size(74, 20);
            this.vunidad3.TabIndex = 23;
            this.vunidad3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.vunidad3.Visible = false;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(420, 113);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(13, 13);
            this.label22.TabIndex = 20;
            this.label22.Text = "=";
            this.label22.Visible = false;
            // 
            // vunidad2
            // 
            this.vunidad2.DecimalPlaces = 2;
            this.vunidad2.Location = new System.Drawing.Point(445, 40);
            this.vunidad2.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.vunidad2.Name = "vunidad2";
            this.vunidad2.Size = new System.Drawing.Size(74, 20);
            this.vunidad2.TabIndex = 18;
            this.vunidad2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(420, 71);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(13, 13);
            this.label21.TabIndex = 19;
            this.label21.Text = "=";
            this.label21.Visible = false;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(420, 44);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(13, 13);
            this.label20.TabIndex = 18;
            this.label20.Text = "=";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(420, 17);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(22, 13);
            this.label19.TabIndex = 17;
            this.label19.Text = "= 1";
            // 
            // txtunidad5
            // 
            this.txtunidad5.Location = new System.Drawing.Point(308, 136);
            this.txtunidad5.MaxLength = 19;
            this.txtunidad5.Name = "txtunidad5";
            this.txtunidad5.Size = new System.Drawing.Size(106, 20);
            this.txtunidad5.TabIndex = 32;
            this.txtunidad5.Visible = false;
            // 
            // txtunidad4
            // 
            this.txtunidad4.Location = new System.Drawing.Point(309, 109);
            this.txtunidad4.MaxLength = 19;
            this.txtunidad4.Name = "txtunidad4";
            this.txtunidad4.Size = new System.Drawing.Size(106, 20);
            this.txtunidad4.TabIndex = 27;
            this.txtunidad4.Visible = false;
            // 
            // txtunidad3
            // 
            this.txtunidad3.Location = new System.Drawing.Point(309, 67);
            this.txtunidad3.MaxLength = 19;
            this.txtunidad3.Name = "txtunidad3";
            this.txtunidad3.Size = new System.Drawing.Size(106, 20);
            this.txtunidad3.TabIndex = 22;
            this.txtunidad3.Visible = false;
            // 
            // txtunidad2
            // 
            this.txtunidad2.Location = new System.Drawing.Point(309, 40);
            this.txtunidad2.MaxLength = 19;
            this.txtunidad2.Name = "txtunidad2";
            this.txtunidad2.Size = new System.Drawing.Size(106, 20);
            this.txtunidad2.TabIndex = 17;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(244, 140);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(53, 13);
            this.label16.TabIndex = 4;
            this.label16.Text = "Unidad 5:";
            this.label16.Visible = false;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(244, 113);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(53, 13);
            this.label15.TabIndex = 3;
            this.label15.Text = "Unidad 4:";
            this.label15.Visible = false;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(244, 71);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(53, 13);
            this.label14.TabIndex = 2;
            this.label14.Text = "Unidad 3:";
            this.label14.Visible = false;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(244, 44);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(53, 13);
            this.label13.TabIndex = 1;
            this.label13.Text = "Unidad 2:";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(244, 17);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(57, 13);
            this.label12.TabIndex = 0;
            this.label12.Text = "Unidad 1:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(221, 107);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(54, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Tasa IVA:";
            // 
            // txtDescripcion
            // 
            this.txtDescripcion.Location = new System.Drawing.Point(84, 53);
            this.txtDescripcion.MaxLength = 2014;
            this.txtDescripcion.Multiline = true;
            this.txtDescripcion.Name = "txtDescripcion";
            this.txtDescripcion.Size = new System.Drawing.Size(546, 43);
            this.txtDescripcion.TabIndex = 4;
            // 
            // txtCodigo
            // 
            this.txtCodigo.Location = new System.Drawing.Point(526, 19);
            this.txtCodigo.MaxLength = 25;
            this.txtCodigo.Name = "txtCodigo";
            this.txtCodigo.Size = new System.Drawing.Size(104, 20);
            this.txtCodigo.TabIndex = 3;
            // 
            // btnok
            // 
            this.btnok.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnok.Location = new System.Drawing.Point(253, 339);
            this.btnok.Name = "btnok";
            this.btnok.Size = new System.Drawing.Size(75, 23);
            this.btnok.TabIndex = 6;
            this.btnok.Text = "&Guardar";
            this.btnok.UseVisualStyleBackColor = true;
            this.btnok.Click += new System.EventHandler(this.btnok_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(334, 339);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "&Cancelar";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // dlgConcepto
            // 
            this.AcceptButton = this.btnok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(663, 369);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnok);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgConcepto";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Concepto";
            this.Load += new System.EventHandler(this.dlgConcepto_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nISR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nIva)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nIeps)).EndInit();
            this.gbUnidades.ResumeLayout(false);
            this.gbUnidades.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vunidad5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vunidad4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vunidad3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vunidad2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Label label1;
        private Label label2;
        private Label label3;
        private GroupBox groupBox1;
        private TextBox txtDescripcion;
        private TextBox txtCodigo;
        private Button btnok;
        private Button btnCancel;
        private Label label4;
        private GroupBox gbUnidades;
        private Label label17;
        private ComboBox cmbunidad5;
        private ComboBox cmbunidad4;
        private ComboBox cmbunidad3;
        /// <summary>
        /// Opening the list rebuilds its items without this combo's own unit. Tag keeps the unit
        /// chosen on load so CloseDropDown can add it back.
        /// </summary>
        private ComboBox cmbunidad2;
        /// <summary>
        /// The stored factor is this value times the chosen unit's factor. For example, 12 of unit
        /// 1 (factor 1) gives 12. Validar rejects a product of 1 or one equal to another unit's
        /// product.
        /// </summary>
        private NumericUpDown vunidad5;
        private TextBox txtunidad1;
        private NumericUpDown vunidad4;
        private Label label23;
        private NumericUpDown vunidad3;
        private Label label22;
        private NumericUpDown vunidad2;
        private Label label21;
        private Label label20;
        private Label label19;
        private TextBox txtunidad5;
        private TextBox txtunidad4;
        private TextBox txtunidad3;
        private TextBox txtunidad2;
        private Label label16;
        private Label label15;
        private Label label14;
        private Label label13;
        private Label label12;
        private TextBox txtPrecio;
        /// <summary>
        /// Guardar parses the stored amount back from this label's text, so the text must stay
        /// readable by getMoney.
        /// </summary>
        private Label lblPrecio;
        private CheckBox chkExcento;
        private TextBox txtclv5;
        private Label label9;
        private TextBox txtclv4;
        private Label label8;
        private TextBox txtclv3;
        private Label label7;
        private TextBox txtclv2;
        private Label label6;
        private TextBox txtclv1;
        private Label label5;
        /// <summary>
        /// Guardar saves Tag, not Text. Validar rebuilds Tag from the first word of Text and adds
        /// "Item" when that prefix is missing.
        /// </summary>
        private TextBox txtClaveSAT;
        private Label label10;
        private Button btnBuscar;
        private Button btncvl5;
        private Button btncvl4;
        private Button btncvl3;
        private Button btncvl2;
        private Button btncvl1;
        private Label lblIEPS;
        private Label label18;
        private CheckBox chkNAIeps;
        private CheckBox chkIsr;
        private NumericUpDown nIeps;
        /// <summary>
        /// The rate is stored as -1 when exempt is checked.
        /// </summary>
        private NumericUpDown nIva;
        private Label label11;
        private ComboBox cmbObjetoImpuesto;
        /// <summary>
        /// The withholding is this rate times the price. For example, price 100 at 0.1 stores 10.
        /// </summary>
        private NumericUpDown nISR;
        private Label label24;
        private CheckBox chkaplicaISH;
    }
}
