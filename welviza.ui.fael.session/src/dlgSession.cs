/*
 * Login dialog. Aceptar runs Validar, which looks the trimmed user name up in t_user, compares the
 * MD5 hex of the typed password with pwdmd5, and rejects locked or retired users. On success it
 * stores the user's Sys_PK in pkUser and closes with OK; otherwise it shows the reason and the
 * dialog stays open.
 */
using System;
using System.Data;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Welviza.Driver;
using Welviza.Driver.Core;

namespace welviza.ui.fael.session
{
    /// <summary>
    /// Inicio de sesión contra t_user: el usuario, su contraseña (MD5 en pwdmd5) y que no esté
    /// bloqueado ni dado de baja. Con Aceptar deja en pkUser el sys_pk del usuario.
    /// </summary>
    public class dlgSession : Form
    {
        #region "Diseño"
        private Label lblUsuario;
        private Label lblContrasenia;
        private TextBox txtUsuario;
        private TextBox txtContrasenia;
        private Button btnAceptar;
        private Button btnCancelar;

        private void InitializeComponent()
        {
            lblUsuario = new Label();
            lblContrasenia = new Label();
            txtUsuario = new TextBox();
            txtContrasenia = new TextBox();
            btnAceptar = new Button();
            btnCancelar = new Button();
            SuspendLayout();
            lblUsuario.Location = new System.Drawing.Point(12, 18);
            lblUsuario.AutoSize = true;
            lblUsuario.Text = "&Usuario:";
            txtUsuario.Location = new System.Drawing.Point(100, 15);
            txtUsuario.Name = "txtUsuario";
            txtUsuario.Size = new System.Drawing.Size(180, 20);
            txtUsuario.TabIndex = 0;
            lblContrasenia.Location = new System.Drawing.Point(12, 48);
            lblContrasenia.AutoSize = true;
            lblContrasenia.Text = "&Contraseña:";
            txtContrasenia.Location = new System.Drawing.Point(100, 45);
            txtContrasenia.Name = "txtContrasenia";
            txtContrasenia.Size = new System.Drawing.Size(180, 20);
            txtContrasenia.TabIndex = 1;
            txtContrasenia.UseSystemPasswordChar = true;
            btnAceptar.Location = new System.Drawing.Point(120, 80);
            btnAceptar.Name = "btnAceptar";
            btnAceptar.Size = new System.Drawing.Size(77, 28);
            btnAceptar.TabIndex = 2;
            btnAceptar.Text = "&Aceptar";
            btnAceptar.Click += new EventHandler(btnAceptar_Click);
            btnCancelar.DialogResult = DialogResult.Cancel;
            btnCancelar.Location = new System.Drawing.Point(203, 80);
            btnCancelar.Name = "btnCancelar";
            btnCancelar.Size = new System.Drawing.Size(77, 28);
            btnCancelar.TabIndex = 3;
            btnCancelar.Text = "&Cancelar";
            AcceptButton = btnAceptar;
            CancelButton = btnCancelar;
            ClientSize = new System.Drawing.Size(294, 120);
            Controls.AddRange(new Control[] { lblUsuario, txtUsuario, lblContrasenia, txtContrasenia, btnAceptar, btnCancelar });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "dlgSession";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Iniciar sesión";
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

        private Driver driver;
        /// <summary>
        /// Stays 0 unless Validar accepts a user, so callers should check DialogResult before using
        /// it.
        /// </summary>
        public int pkUser = 0;

        public dlgSession(Driver driver)
        {
            InitializeComponent();
            this.driver = driver;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            string motivo = Validar();
            if (motivo != null)
            {
                MessageBox.Show(motivo, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Regresa por qué no se puede iniciar sesión, o null cuando el usuario es válido.
        /// </summary>
        private string Validar()
        {
            if (txtUsuario.Text.Trim() == "")
                return "Indique el usuario.";
            Parameters pars = new Parameters();
            pars.Add("pUsuario", txtUsuario.Text.Trim());
            // Rows marked sys_deleted are excluded, and the user name is passed as a parameter. A
            // null table signals a query error reported through LastError.
            DataTable dt = driver.DataTable("SELECT Sys_PK, pwdmd5, locked, baja FROM t_user WHERE username = @pUsuario AND sys_deleted = 0", pars, Features.CommandType.CommandText);
            if (dt == null)
                return "Error al validar el usuario." + Environment.NewLine + driver.LastError;
            if (dt.Rows.Count == 0)
                return "El usuario '" + txtUsuario.Text.Trim() + "' no existe.";
            // Only the first matching row is checked if the name repeats.
            DataRow row = dt.Rows[0];
            // The password is hashed without trimming and compared ignoring case, so uppercase or
            // lowercase hex in pwdmd5 both match.
            if (!string.Equals(Convert.ToString(row["pwdmd5"]), MD5Hex(txtContrasenia.Text), StringComparison.OrdinalIgnoreCase))
                return "La contraseña es incorrecta.";
            // A null locked or baja column counts as not set.
            if (!(row["locked"] is DBNull) && Convert.ToBoolean(row["locked"]))
                return "El usuario está bloqueado.";
            if (!(row["baja"] is DBNull) && Convert.ToBoolean(row["baja"]))
                return "El usuario está dado de baja.";
            pkUser = Convert.ToInt32(row["Sys_PK"]);
            return null;
        }

        private static string MD5Hex(string texto)
        {
            using (MD5 md5 = MD5.Create())
            {
                StringBuilder sb = new StringBuilder();
                // The UTF-8 bytes are hashed and each byte is written as two lowercase hex digits,
                // giving 32 characters.
                foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(texto)))
                    sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }
    }
}
