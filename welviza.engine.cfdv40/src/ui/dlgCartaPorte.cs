/*
 * Shows a modal Windows Forms dialog that edits the shipping data of one cartaporte record. The
 * constructor fills the type list from the cConfig.TipoCartaPorte enum, then copies an existing
 * record into the controls. On Aceptar, validar checks the required fields in order, and ok copies
 * the controls back, creating the record if none was passed. The caller reads CartaPorte once
 * DialogResult is OK. For valor declarado and indemnización, -1 stands for a checked "No aplica"
 * box, both when loading and when saving.
 */
using Welviza.Driver;
using welviza.entityframework.fael;
using welviza.engine.fael;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace welviza.engine.cfdv40.ui
{
    public class dlgCartaPorte : Form
    {
        private Driver driver;

        /// <summary>
        /// Record being edited. It is null when the dialog starts empty, and ok() creates it, so
        /// CartaPorte can still be null after Cancel.
        /// </summary>
        private cartaporte carta;

        public cartaporte CartaPorte => carta;

        private IContainer components;

        private GroupBox Grupo;

        private Button btnOk;

        private Button btnCancel;

        private Label label1;

        private Label label6;

        private Label label4;

        private Label label2;

        private ComboBox cmbTipo;

        private Label label11;

        private Label label10;

        private Label label9;

        private Label label8;

        private Label label7;

        private GroupBox groupBox1;

        private TextBox txtRecepcion;

        private TextBox txtIndemnizacion;

        private TextBox txtValorDeclarado;

        private TextBox txtPeso;

        private TextBox txtNotas;

        private TextBox txtDescripcion;

        private DateTimePicker dtpFechaEntrega;

        private TextBox txtEntregaA;

        private TextBox txtLugarentrega;

        private GroupBox groupBox3;

        private CheckBox chkWarning;

        private CheckBox chkINoAplica;

        private CheckBox chkVDNoAplica;

        private Label label3;

        private Label label15;

        private TextBox txtPlacas;

        private TextBox txtVehiculo;

        private TextBox txtConductor;

        private Label label14;

        private Label label13;

        private Label label12;

        /// <summary>
        /// InitializeComponent must run first because it builds the controls and wires the
        /// CheckedChanged handlers, so checking a No aplica box below also clears and locks its
        /// text box. FillTipoCarta must run before the selection lookup.
        /// </summary>
        public dlgCartaPorte(Driver dvr, cartaporte c)
        {
            InitializeComponent();
            driver = dvr;
            carta = c;
            FillTipoCarta();

            if (carta != null)
            {
                // The stored type goes through its string form into the enum and is matched
                // against the combo text by name. If no item matches, SelectedIndex becomes -1,
                // and validar later rejects the empty selection.
                cConfig.TipoCartaPorte t = (cConfig.TipoCartaPorte)Enum.Parse(typeof(cConfig.TipoCartaPorte), carta.tipo.ToString());
                cmbTipo.SelectedIndex = cmbTipo.FindStringExact(t.ToString());
                txtPeso.Text = carta.peso;
                chkWarning.Checked = carta.materialpeligroso;
                // -1 is the stored marker for not applicable; any other value is shown as its
                // decimal text.
                if (carta.valordeclarado == -1)
                {
                    chkVDNoAplica.Checked = true;
                    txtValorDeclarado.ReadOnly = true;
                }
                else
                {
                    txtValorDeclarado.Text = carta.valordeclarado.ToString();
                }

                if (carta.indemnizacion == -1)
                {
                    chkINoAplica.Checked = true;
                    txtIndemnizacion.ReadOnly = true;
                }
                else
                {
                    txtIndemnizacion.Text = carta.indemnizacion.ToString();
                }

                txtRecepcion.Text = carta.lugar_recepcion;
                txtLugarentrega.Text = carta.lugar_entrega;
                txtEntregaA.Text = carta.entregar_a;
                dtpFechaEntrega.Value = carta.fechaentrega;
                txtDescripcion.Text = carta.descripcion;
                txtNotas.Text = carta.notas;
                txtConductor.Text = carta.conductor;
                txtVehiculo.Text = carta.vehiculo;
                txtPlacas.Text = carta.placas;
            }
        }

        /// <summary>
        /// Adds one TipoCartaPorte item per enum member, carrying the member name and its integer
        /// value, so ok() can read the code back from SelectedItem without parsing. A failure is
        /// reported and can leave the list incomplete.
        /// </summary>
        private void FillTipoCarta()
        {
            try
            {
                foreach (cConfig.TipoCartaPorte value in Enum.GetValues(typeof(cConfig.TipoCartaPorte)))
                    cmbTipo.Items.Add(new TipoCartaPorte(value.ToString(), Convert.ToInt32(value)));
                cmbTipo.DisplayMember = "descripcion";
                cmbTipo.ValueMember = "id";
            }

            catch (Exception ex)
            {
                cFunctions.msg("Error al cargar datos de Tipo de carta porte." + Environment.NewLine + ex.Message, MessageBoxIcon.Hand);
            }
        }

        private void dlgCartaPorte_Load(object sender, EventArgs e)
        { }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (!ok())
                return;
            // Only a successful ok() sets OK, which closes the modal dialog; any failure keeps it
            // open for correction.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Validates, then copies every trimmed control value into carta, creating it when null.
        /// Convert.ToDecimal parses with the current culture, so text such as a lone "." throws
        /// here. The catch shows the message and returns false, so the dialog stays open.
        /// </summary>
        private bool ok()
        {
            try
            {
                if (!validar())
                    return false;
                if (carta == null)
                    carta = new cartaporte();

                // The selection is non-null here because validar checked it, and the cast holds
                // because FillTipoCarta added every item.
                carta.tipo = ((TipoCartaPorte)cmbTipo.SelectedItem).ID;

                carta.descripcion = txtDescripcion.Text.Trim();
                carta.entregar_a = txtEntregaA.Text.Trim();
                carta.fechaentrega = dtpFechaEntrega.Value;
                // A checked No aplica box stores -1 whatever the text; unchecked with "150.5", it
                // stores 150.5.
                carta.indemnizacion = chkINoAplica.Checked ? -1 : Convert.ToDecimal(txtIndemnizacion.Text.Trim());
                carta.lugar_entrega = txtLugarentrega.Text.Trim();
                carta.lugar_recepcion = txtRecepcion.Text.Trim();
                carta.materialpeligroso = Convert.ToBoolean(chkWarning.Checked);
                carta.notas = txtNotas.Text.Trim();
                carta.peso = txtPeso.Text.Trim();
                carta.valordeclarado = chkVDNoAplica.Checked ? -1 : Convert.ToDecimal(txtValorDeclarado.Text.Trim());
                carta.conductor = txtConductor.Text.Trim();
                carta.vehiculo = txtVehiculo.Text.Trim();
                carta.placas = txtPlacas.Text.Trim();

                return true;
            }

            catch (Exception ex)
            {
                cFunctions.msg(ex.Message, MessageBoxIcon.Hand);
                return false;
            }
        }

        /// <summary>
        /// Checks fields in a fixed order and stops at the first gap, showing one message and
        /// focusing that control. Only emptiness after trimming is tested: peso is kept as free
        /// text, and the two amounts are parsed later in ok(). Notes, driver, vehicle, plates,
        /// recipient and date are not checked.
        /// </summary>
        private bool validar()
        {
            if (cmbTipo.SelectedItem == null)
            {
                cFunctions.msg("Es necesario seleccionar el tipo de comprobante.", MessageBoxIcon.Asterisk);
                cmbTipo.Focus();
                return false;
            }

            if (txtPeso.Text.Trim() == "")
            {
                cFunctions.msg("Especifique el peso de la mercancia.", MessageBoxIcon.Asterisk);
                txtPeso.Focus();
                return false;
            }

            // An amount is required only while its No aplica box is unchecked.
            if (!chkVDNoAplica.Checked && txtValorDeclarado.Text.Trim() == "")
            {
                cFunctions.msg("Especifique el valor declarado de la mercancia.", MessageBoxIcon.Asterisk);
                txtValorDeclarado.Focus();
                return false;
            }

            if (!chkINoAplica.Checked && txtIndemnizacion.Text.Trim() == "")
            {
                cFunctions.msg("Especifique la indemnización por retardo de entrega de la mercancia.", MessageBoxIcon.Asterisk);
                txtIndemnizacion.Focus();
                return false;
            }

            if (txtRecepcion.Text.Trim() == "")
            {
                cFunctions.msg("Indique el lugar de recepción de la mercancia.", MessageBoxIcon.Asterisk);
                txtRecepcion.Focus();
                return false;
            }

            if (txtLugarentrega.Text.Trim() == "")
            {
                cFunctions.msg("Indique el lugar de entrega de la mercancia.", MessageBoxIcon.Asterisk);
                txtLugarentrega.Focus();
                return false;
            }

            if (txtDescripcion.Text.Trim() == "")
            {
                cFunctions.msg("indique la descripción de la mercancia.", MessageBoxIcon.Asterisk);
                txtDescripcion.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checking clears the amount and makes it read-only, so ok() stores -1. Unchecking only
        /// unlocks the box and leaves it empty for the user.
        /// </summary>
        private void chkVDNoAplica_CheckedChanged(object sender, EventArgs e)
        {
            if (chkVDNoAplica.Checked)
                txtValorDeclarado.Text = "";
            txtValorDeclarado.ReadOnly = chkVDNoAplica.Checked;
        }

        private void chkINoAplica_CheckedChanged(object sender, EventArgs e)
        {
            if (chkINoAplica.Checked)
                txtIndemnizacion.Text = "";
            txtIndemnizacion.ReadOnly = chkINoAplica.Checked;
        }

        /// <summary>
        /// Each typed character is passed, with the current trimmed text, to
        /// cFunctions.isNumberOrValid. A rejected character is replaced by '\n' instead of being
        /// passed on as typed.
        /// </summary>
        private void txtValorDeclarado_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!cFunctions.isNumberOrValid(e.KeyChar, true, txtValorDeclarado.Text.Trim()))
                e.KeyChar = '\n';
        }

        private void txtIndemnizacion_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!cFunctions.isNumberOrValid(e.KeyChar, true, txtIndemnizacion.Text.Trim()))
                e.KeyChar = '\n';
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls and wires the checkbox, KeyPress and button handlers.
        /// AcceptButton and CancelButton map Enter and Escape to Aceptar and Cancelar.
        /// </summary>
        private void InitializeComponent()
        {
            Grupo = new System.Windows.Forms.GroupBox();
            groupBox3 = new System.Windows.Forms.GroupBox();
            chkWarning = new System.Windows.Forms.CheckBox();
            chkINoAplica = new System.Windows.Forms.CheckBox();
            chkVDNoAplica = new System.Windows.Forms.CheckBox();
            txtNotas = new System.Windows.Forms.TextBox();
            txtDescripcion = new System.Windows.Forms.TextBox();
            groupBox1 = new System.Windows.Forms.GroupBox();
            dtpFechaEntrega = new System.Windows.Forms.DateTimePicker();
            label15 = new System.Windows.Forms.Label();
            txtEntregaA = new System.Windows.Forms.TextBox();
            label6 = new System.Windows.Forms.Label();
            txtPlacas = new System.Windows.Forms.TextBox();
            txtVehiculo = new System.Windows.Forms.TextBox();
            txtConductor = new System.Windows.Forms.TextBox();
            label14 = new System.Windows.Forms.Label();
            label13 = new System.Windows.Forms.Label();
            label12 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            txtRecepcion = new System.Windows.Forms.TextBox();
            txtLugarentrega = new System.Windows.Forms.TextBox();
            label4 = new System.Windows.Forms.Label();
            txtIndemnizacion = new System.Windows.Forms.TextBox();
            txtValorDeclarado = new System.Windows.Forms.TextBox();
            txtPeso = new System.Windows.Forms.TextBox();
            cmbTipo = new System.Windows.Forms.ComboBox();
            label11 = new System.Windows.Forms.Label();
            label10 = new System.Windows.Forms.Label();
            label9 = new System.Windows.Forms.Label();
            label8 = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            btnOk = new System.Windows.Forms.Button();
            btnCancel = new System.Windows.Forms.Button();
            Grupo.SuspendLayout();
            groupBox3.SuspendLayout();
            groupBox1.SuspendLayout();
            SuspendLayout();
            //
            // Grupo
            //
            Grupo.Controls.Add(groupBox3);
            Grupo.Controls.Add(chkINoAplica);
            Grupo.Controls.Add(chkVDNoAplica);
            Grupo.Controls.Add(txtNotas);
            Grupo.Controls.Add(txtDescripcion);
            Grupo.Controls.Add(groupBox1);
            Grupo.Controls.Add(txtIndemnizacion);
            Grupo.Controls.Add(txtValorDeclarado);
            Grupo.Controls.Add(txtPeso);
            Grupo.Controls.Add(cmbTipo);
            Grupo.Controls.Add(label11);
            Grupo.Controls.Add(label10);
            Grupo.Controls.Add(label9);
            Grupo.Controls.Add(label8);
            Grupo.Controls.Add(label7);
            Grupo.Controls.Add(label2);
            Grupo.Controls.Add(label1);
            Grupo.Dock = System.Windows.Forms.DockStyle.Top;
            Grupo.Location = new System.Drawing.Point(0, 0);
            Grupo.Name = "Grupo";
            Grupo.Size = new System.Drawing.Size(770, 371);
            Grupo.TabIndex = 0;
            Grupo.TabStop = false;
            //
            // groupBox3
            //
            groupBox3.Controls.Add(chkWarning);
            groupBox3.Location = new System.Drawing.Point(604, 12);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new System.Drawing.Size(160, 52);
            groupBox3.TabIndex = 13;
            groupBox3.TabStop = false;
            //
            // chkWarning
            //
            chkWarning.AutoSize = true;
            chkWarning.Location = new System.Drawing.Point(26, 21);
            chkWarning.Name = "chkWarning";
            chkWarning.Size = new System.Drawing.Size(108, 17);
            chkWarning.TabIndex = 14;
            chkWarning.Text = "Material peligroso";
            chkWarning.UseVisualStyleBackColor = true;
            //
            // chkINoAplica
            //
            chkINoAplica.AutoSize = true;
            chkINoAplica.Location = new System.Drawing.Point(535, 77);
            chkINoAplica.Name = "chkINoAplica";
            chkINoAplica.Size = new System.Drawing.Size(71, 17);
            chkINoAplica.TabIndex = 18;
            chkINoAplica.Text = "No aplica";
            chkINoAplica.UseVisualStyleBackColor = true;
            chkINoAplica.CheckedChanged += new System.EventHandler(chkINoAplica_CheckedChanged);
            //
            // chkVDNoAplica
            //
            chkVDNoAplica.AutoSize = true;
            chkVDNoAplica.Location = new System.Drawing.Point(233, 77);
            chkVDNoAplica.Name = "chkVDNoAplica";
            chkVDNoAplica.Size = new System.Drawing.Size(71, 17);
            chkVDNoAplica.TabIndex = 16;
            chkVDNoAplica.Text = "No aplica";
            chkVDNoAplica.UseVisualStyleBackColor = true;
            chkVDNoAplica.CheckedChanged += new System.EventHandler(chkVDNoAplica_CheckedChanged);
            //
            // txtNotas
            //
            txtNotas.Location = new System.Drawing.Point(159, 322);
            txtNotas.MaxLength = 2048;
            txtNotas.Multiline = true;
            txtNotas.Name = "txtNotas";
            txtNotas.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            txtNotas.Size = new System.Drawing.Size(601, 37);
            txtNotas.TabIndex = 29;
            //
            // txtDescripcion
            //
            txtDescripcion.Location = new System.Drawing.Point(159, 279);
            txtDescripcion.MaxLength = 2048;
            txtDescripcion.Multiline = true;
            txtDescripcion.Name = "txtDescripcion";
            txtDescripcion.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            txtDescripcion.Size = new System.Drawing.Size(601, 37);
            txtDescripcion.TabIndex = 28;
            //
            // groupBox1
            //
            groupBox1.Controls.Add(dtpFechaEntrega);
            groupBox1.Controls.Add(label15);
            groupBox1.Controls.Add(txtEntregaA);
            groupBox1.Controls.Add(label6);
            groupBox1.Controls.Add(txtPlacas);
            groupBox1.Controls.Add(txtVehiculo);
            groupBox1.Controls.Add(txtConductor);
            groupBox1.Controls.Add(label14);
            groupBox1.Controls.Add(label13);
            groupBox1.Controls.Add(label12);
            groupBox1.Controls.Add(label3);
            groupBox1.Controls.Add(txtRecepcion);
            groupBox1.Controls.Add(txtLugarentrega);
            groupBox1.Controls.Add(label4);
            groupBox1.Location = new System.Drawing.Point(13, 106);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(744, 164);
            groupBox1.TabIndex = 19;
            groupBox1.TabStop = false;
            groupBox1.Text = "Origen/Destino de mercancia";
            //
            // dtpFechaEntrega
            //
            dtpFechaEntrega.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            dtpFechaEntrega.Location = new System.Drawing.Point(453, 131);
            dtpFechaEntrega.Name = "dtpFechaEntrega";
            dtpFechaEntrega.Size = new System.Drawing.Size(140, 20);
            dtpFechaEntrega.TabIndex = 27;
            //
            // label15
            //
            label15.AutoSize = true;
            label15.Location = new System.Drawing.Point(15, 134);
            label15.Name = "label15";
            label15.Size = new System.Drawing.Size(59, 13);
            label15.TabIndex = 29;
            label15.Text = "Entregar a:";
            //
            // txtEntregaA
            //
            txtEntregaA.Location = new System.Drawing.Point(89, 131);
            txtEntregaA.Name = "txtEntregaA";
            txtEntregaA.Size = new System.Drawing.Size(252, 20);
            txtEntregaA.TabIndex = 26;
            //
            // label6
            //
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(348, 134);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(94, 13);
            label6.TabIndex = 5;
            label6.Text = "Fecha de entrega:";
            //
            // txtPlacas
            //
            txtPlacas.Location = new System.Drawing.Point(600, 102);
            txtPlacas.MaxLength = 25;
            txtPlacas.Name = "txtPlacas";
            txtPlacas.Size = new System.Drawing.Size(125, 20);
            txtPlacas.TabIndex = 25;
            //
            // txtVehiculo
            //
            txtVehiculo.Location = new System.Drawing.Point(405, 102);
            txtVehiculo.MaxLength = 128;
            txtVehiculo.Name = "txtVehiculo";
            txtVehiculo.Size = new System.Drawing.Size(125, 20);
            txtVehiculo.TabIndex = 24;
            //
            // txtConductor
            //
            txtConductor.Location = new System.Drawing.Point(89, 102);
            txtConductor.MaxLength = 255;
            txtConductor.Name = "txtConductor";
            txtConductor.Size = new System.Drawing.Size(252, 20);
            txtConductor.TabIndex = 23;
            //
            // label14
            //
            label14.AutoSize = true;
            label14.Location = new System.Drawing.Point(541, 105);
            label14.Name = "label14";
            label14.Size = new System.Drawing.Size(42, 13);
            label14.TabIndex = 25;
            label14.Text = "Placas:";
            //
            // label13
            //
            label13.AutoSize = true;
            label13.Location = new System.Drawing.Point(348, 102);
            label13.Name = "label13";
            label13.Size = new System.Drawing.Size(51, 13);
            label13.TabIndex = 24;
            label13.Text = "Vehiculo:";
            //
            // label12
            //
            label12.AutoSize = true;
            label12.Location = new System.Drawing.Point(15, 105);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(59, 13);
            label12.TabIndex = 23;
            label12.Text = "Conductor:";
            //
            // label3
            //
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(15, 22);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(41, 13);
            label3.TabIndex = 21;
            label3.Text = "Origen:";
            //
            // txtRecepcion
            //
            txtRecepcion.Location = new System.Drawing.Point(89, 19);
            txtRecepcion.MaxLength = 8192;
            txtRecepcion.Multiline = true;
            txtRecepcion.Name = "txtRecepcion";
            txtRecepcion.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            txtRecepcion.Size = new System.Drawing.Size(636, 28);
            txtRecepcion.TabIndex = 20;
            //
            // txtLugarentrega
            //
            txtLugarentrega.Location = new System.Drawing.Point(89, 53);
            txtLugarentrega.MaxLength = 8192;
            txtLugarentrega.Multiline = true;
            txtLugarentrega.Name = "txtLugarentrega";
            txtLugarentrega.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            txtLugarentrega.Size = new System.Drawing.Size(636, 28);
            txtLugarentrega.TabIndex = 22;
            //
            // label4
            //
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(15, 60);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(46, 13);
            label4.TabIndex = 3;
            label4.Text = "Destino:";
            //
            // txtIndemnizacion
            //
            txtIndemnizacion.Location = new System.Drawing.Point(404, 75);
            txtIndemnizacion.MaxLength = 128;
            txtIndemnizacion.Name = "txtIndemnizacion";
            txtIndemnizacion.Size = new System.Drawing.Size(125, 20);
            txtIndemnizacion.TabIndex = 17;
            txtIndemnizacion.KeyPress += new System.Windows.Forms.KeyPressEventHandler(txtIndemnizacion_KeyPress);
            //
            // txtValorDeclarado
            //
            txtValorDeclarado.Location = new System.Drawing.Point(102, 75);
            txtValorDeclarado.MaxLength = 128;
            txtValorDeclarado.Name = "txtValorDeclarado";
            txtValorDeclarado.Size = new System.Drawing.Size(125, 20);
            txtValorDeclarado.TabIndex = 15;
            txtValorDeclarado.KeyPress += new System.Windows.Forms.KeyPressEventHandler(txtValorDeclarado_KeyPress);
            //
            // txtPeso
            //
            txtPeso.Location = new System.Drawing.Point(404, 36);
            txtPeso.MaxLength = 128;
            txtPeso.Name = "txtPeso";
            txtPeso.Size = new System.Drawing.Size(125, 20);
            txtPeso.TabIndex = 12;
            //
            // cmbTipo
            //
            cmbTipo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbTipo.FormattingEnabled = true;
            cmbTipo.Location = new System.Drawing.Point(102, 40);
            cmbTipo.Name = "cmbTipo";
            cmbTipo.Size = new System.Drawing.Size(127, 21);
            cmbTipo.TabIndex = 11;
            //
            // label11
            //
            label11.AutoSize = true;
            label11.Location = new System.Drawing.Point(28, 325);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(81, 13);
            label11.TabIndex = 10;
            label11.Text = "Observaciones:";
            //
            // label10
            //
            label10.AutoSize = true;
            label10.Location = new System.Drawing.Point(320, 78);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(78, 13);
            label10.TabIndex = 9;
            label10.Text = "Indemnización:";
            //
            // label9
            //
            label9.AutoSize = true;
            label9.Location = new System.Drawing.Point(12, 78);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(84, 13);
            label9.TabIndex = 8;
            label9.Text = "Valor declarado:";
            //
            // label8
            //
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(320, 43);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(34, 13);
            label8.TabIndex = 7;
            label8.Text = "Peso:";
            //
            // label7
            //
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(15, 282);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(138, 13);
            label7.TabIndex = 6;
            label7.Text = "Descripción de mercancias:";
            //
            // label2
            //
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(12, 43);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(31, 13);
            label2.TabIndex = 1;
            label2.Text = "Tipo:";
            //
            // label1
            //
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(6, 16);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(218, 13);
            label1.TabIndex = 0;
            label1.Text = "Datos requeridos para generar la carta porte:";
            //
            // btnOk
            //
            btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            btnOk.Location = new System.Drawing.Point(602, 378);
            btnOk.Name = "btnOk";
            btnOk.Size = new System.Drawing.Size(75, 23);
            btnOk.TabIndex = 50;
            btnOk.Text = "&Aceptar";
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += new System.EventHandler(btnOk_Click);
            //
            // btnCancel
            //
            btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(683, 378);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 51;
            btnCancel.Text = "&Cancelar";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new System.EventHandler(btnCancel_Click);
            //
            // dlgCartaPorte
            //
            AcceptButton = btnOk;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(770, 412);
            Controls.Add(btnCancel);
            Controls.Add(btnOk);
            Controls.Add(Grupo);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "dlgCartaPorte";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Carta Porte";
            Load += new System.EventHandler(dlgCartaPorte_Load);
            Grupo.ResumeLayout(false);
            Grupo.PerformLayout();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
