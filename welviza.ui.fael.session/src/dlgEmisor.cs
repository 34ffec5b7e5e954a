/*
 * Creates a new emisor from four fields. The Crear button validates the RFC, name and postal code,
 * and refuses an RFC whose SQLite file or connection entry already exists. It then opens a Driver
 * over a new file named after the RFC next to the executable, and Guardar writes the emisor and
 * its configuration through it. Only after a successful save is the "RFC - Nombre" connection
 * registered and the dialog closed with OK, exposing RFC and NombreEmisor. Any failure is shown in
 * a message box and leaves the dialog open for correction.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using welviza.engine.fael;
using Welviza.Driver;
using Welviza.Driver.Core;

namespace welviza.ui.fael.session
{
    /// <summary>
    /// Alta de un emisor: crea &lt;programa&gt;/&lt;RFC&gt;.sqlite con la estructura y el script de
    /// comandos, guarda el emisor con su domicilio y régimen (cfgMain 0x0003) y registra la conexión
    /// "RFC - Nombre".
    /// </summary>
    public class dlgEmisor : Form
    {
        #region "Diseño"
        private Label lblInfo;
        private Label lblRFC;
        private Label lblNombre;
        private Label lblRegimen;
        private Label lblCP;
        private TextBox txtRFC;
        private TextBox txtNombre;
        private ComboBox cmbRegimen;
        private TextBox txtCP;
        private Button btnAceptar;
        private Button btnCancelar;

        private void InitializeComponent()
        {
            lblInfo = new Label();
            lblRFC = new Label();
            lblNombre = new Label();
            lblRegimen = new Label();
            lblCP = new Label();
            txtRFC = new TextBox();
            txtNombre = new TextBox();
            cmbRegimen = new ComboBox();
            txtCP = new TextBox();
            btnAceptar = new Button();
            btnCancelar = new Button();
            SuspendLayout();
            lblInfo.Location = new System.Drawing.Point(12, 9);
            lblInfo.Size = new System.Drawing.Size(420, 30);
            lblInfo.Text = "Indique los datos fiscales del nuevo emisor; se creará su base de datos.";
            lblRFC.Location = new System.Drawing.Point(12, 48);
            lblRFC.AutoSize = true;
            lblRFC.Text = "&RFC:";
            txtRFC.CharacterCasing = CharacterCasing.Upper;
            txtRFC.Location = new System.Drawing.Point(130, 45);
            txtRFC.MaxLength = 13;
            txtRFC.Name = "txtRFC";
            txtRFC.Size = new System.Drawing.Size(150, 20);
            txtRFC.TabIndex = 0;
            lblNombre.Location = new System.Drawing.Point(12, 78);
            lblNombre.AutoSize = true;
            lblNombre.Text = "&Nombre o razón social:";
            txtNombre.Location = new System.Drawing.Point(130, 75);
            txtNombre.MaxLength = 254;
            txtNombre.Name = "txtNombre";
            txtNombre.Size = new System.Drawing.Size(300, 20);
            txtNombre.TabIndex = 1;
            lblRegimen.Location = new System.Drawing.Point(12, 108);
            lblRegimen.AutoSize = true;
            lblRegimen.Text = "Régimen &fiscal:";
            cmbRegimen.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbRegimen.Location = new System.Drawing.Point(130, 105);
            cmbRegimen.Name = "cmbRegimen";
            cmbRegimen.Size = new System.Drawing.Size(300, 21);
            cmbRegimen.TabIndex = 2;
            lblCP.Location = new System.Drawing.Point(12, 138);
            lblCP.AutoSize = true;
            lblCP.Text = "Código &postal:";
            txtCP.Location = new System.Drawing.Point(130, 135);
            txtCP.MaxLength = 5;
            txtCP.Name = "txtCP";
            txtCP.Size = new System.Drawing.Size(80, 20);
            txtCP.TabIndex = 3;
            btnAceptar.Location = new System.Drawing.Point(272, 170);
            btnAceptar.Name = "btnAceptar";
            btnAceptar.Size = new System.Drawing.Size(77, 28);
            btnAceptar.TabIndex = 4;
            btnAceptar.Text = "&Crear";
            btnAceptar.Click += new EventHandler(btnAceptar_Click);
            btnCancelar.DialogResult = DialogResult.Cancel;
            btnCancelar.Location = new System.Drawing.Point(355, 170);
            btnCancelar.Name = "btnCancelar";
            btnCancelar.Size = new System.Drawing.Size(77, 28);
            btnCancelar.TabIndex = 5;
            btnCancelar.Text = "C&ancelar";
            AcceptButton = btnAceptar;
            CancelButton = btnCancelar;
            ClientSize = new System.Drawing.Size(444, 210);
            Controls.AddRange(new Control[] { lblInfo, lblRFC, txtRFC, lblNombre, txtNombre, lblRegimen, cmbRegimen, lblCP, txtCP, btnAceptar, btnCancelar });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "dlgEmisor";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Nuevo emisor";
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

        private string PathQueries;
        private string PathCommands;
        private eConnections.cConections cCnn;
        private welviza.engine.password pwd;

        public string RFC { get; private set; }
        public string NombreEmisor { get; private set; }

        public dlgEmisor(string appName, bool assistant, string pathRepositorio, cMain main, string pathQueries, string pathCommands, eConnections.cConections cCnn, welviza.engine.password pwd)
        {
            InitializeComponent();
            this.PathQueries = pathQueries;
            this.PathCommands = pathCommands;
            this.cCnn = cCnn;
            this.pwd = pwd;
            // The explanatory label shows only when the dialog runs in assistant mode.
            this.lblInfo.Visible = assistant;
            // Catálogo de regímenes 4.0: clave SAT y descripción.
            this.cmbRegimen.DisplayMember = "Value";
            // DisplayMember and ValueMember are set before DataSource, so the list binds to the
            // Key/Value pairs from the start, and SelectedValue is the SAT key that Guardar
            // stores.
            this.cmbRegimen.ValueMember = "Key";
            this.cmbRegimen.DataSource = welviza.engine.sat.engine.GetCatalogo(typeof(welviza.engine.sat.v40.RegimenFiscal), true);
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            try
            {
                string rfc = txtRFC.Text.Trim().ToUpper();
                string nombre = txtNombre.Text.Trim();
                // Accepts 3 or 4 letters (Ñ and & included), then 6 digits, then 3 letters or
                // digits, so 12 or 13 characters, which fits the 13-character limit of the box.
                if (!Regex.IsMatch(rfc, "^[A-ZÑ&]{3,4}[0-9]{6}[A-Z0-9]{3}$"))
                    throw new ArgumentException("El RFC no es válido.");
                if (nombre == "")
                    throw new ArgumentException("Indique el nombre o razón social del emisor.");
                if (!Regex.IsMatch(txtCP.Text.Trim(), "^[0-9]{5}$"))
                    throw new ArgumentException("El código postal debe tener 5 dígitos.");
                string archivo = Application.StartupPath + Path.DirectorySeparatorChar + rfc + ".sqlite";
                // The same "RFC - name" label is passed to createConnection later, so the
                // duplicate check and the registration must build it identically.
                if (File.Exists(archivo) || cCnn.connectionExist(rfc + " - " + nombre))
                    throw new ArgumentException("El emisor " + rfc + " ya existe.");

                Cursor.Current = Cursors.WaitCursor;
                welviza.entityframework.fael.cAccess.cAccess acceso = new welviza.entityframework.fael.cAccess.cAccess();
                acceso.Query = new Query(PathQueries);
                Driver driver = new Driver(new Welviza.Driver.Core.Connection.SQLite(acceso, archivo, PathCommands), Features.CommandType.QueryID);
                if (!driver.Connect())
                    throw new ArgumentException(driver.LastError);
                try
                {
                    Guardar(driver, rfc, nombre);
                }
                finally
                {
                    // Disconnect runs even when Guardar throws, and the exception still reaches
                    // the catch below.
                    driver.Disconnect();
                }
                // The connection is registered only after the save succeeded, so a failed save
                // leaves no connection entry.
                cCnn.createConnection(rfc + " - " + nombre, "", "", "", rfc, false);
                Cursor.Current = Cursors.Default;
                this.RFC = rfc;
                this.NombreEmisor = nombre;
                // Setting DialogResult closes the modal dialog with OK; on any error it is not
                // set, so the dialog stays open.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// El emisor con su domicilio (fiscal y de expedición) y su régimen; la configuración
        /// apunta a él y deja vacíos los datos del CSD, que son del emisor de pruebas del script.
        /// </summary>
        private void Guardar(Driver driver, string rfc, string nombre)
        {
            welviza.entityframework.fael.domicilio dom = new welviza.entityframework.fael.domicilio();
            dom.pais = 1;
            dom.codigopostal = txtCP.Text.Trim();
            welviza.entityframework.fael.regimen reg = new welviza.entityframework.fael.regimen();
            reg.clavesat = cmbRegimen.SelectedValue.ToString();
            // Drops the key and the three characters after it from the displayed text, so with a
            // 3-character key the description starts at index 6.
            reg.descripcion = cmbRegimen.Text.Substring(reg.clavesat.Length + 3);
            welviza.entityframework.fael.emisor em = new welviza.entityframework.fael.emisor();
            em.rfc = rfc;
            em.nombre = nombre;
            em.nombre_fiscal = nombre;
            em.idomicilio = dom;
            // One domicilio object serves as both the fiscal and the expedition address.
            em.idomicilioexpedicion = dom;
            em.regimen = new List<Entity> { reg };
            if (!driver.Save(em))
                throw new ArgumentException(driver.LastError);
            GlobalConfig global = new GlobalConfig(driver, pwd, "");
            // The four certificate settings are saved empty before 0x0003 points at the new
            // emisor; the first failing save aborts with the config's error.
            foreach (string clave in new[] { GlobalConfig.Code_NoCertificado, GlobalConfig.Code_RutaCertificado, GlobalConfig.Code_RutaKEY, GlobalConfig.Code_ContraseniaPrivateKey })
                if (!global.save(clave, ""))
                    throw new ArgumentException(global.stLastError);
            // sys_pk is read after driver.Save, which must have filled it for this setting to
            // reference the saved emisor.
            if (!global.save("0x0003", em.sys_pk.ToString()))
                throw new ArgumentException(global.stLastError);
        }
    }
}
