/*
 * Asks for the email address the user registered, sends it with the id given to the constructor to
 * the license web service, and keeps the returned serie and clave for the caller. The OK button
 * runs the request. Only a successful call sets DialogResult to OK and closes the dialog. On an
 * error a message box is shown and the dialog stays open for another try, so callers should read
 * serie and clave only after an OK result.
 */
using fael.com.welviza.servicios;
using welviza.engine.fael;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace fael.License
{
    internal partial class dlgGetLic : Form
    {
        /// <summary>
        /// Read-only; these stay empty strings if the dialog is cancelled before any successful
        /// request.
        /// </summary>
        public string serie { get { return _serie; } }
        public string clave { get { return _clave; } }

        private string id = string.Empty;
        private string _serie = string.Empty;
        private string _clave = string.Empty;

        /// <summary>
        /// id is kept only to be sent with the email in ObtenerLicencia.
        /// </summary>
        public dlgGetLic(string id)
        {
            InitializeComponent();
            this.id = id;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            wslicense license = null;
            bool com = false;
            try
            {
                // A blank email shows a notice and returns before any service object is created,
                // so the finally block has nothing to dispose.
                if (string.IsNullOrWhiteSpace(txtMail.Text))
                {
                    msg("Indique el correo electrónico del cliente.", MessageBoxIcon.Information);
                    txtMail.Focus();
                    return;
                }

                Cursor.Current = Cursors.WaitCursor;
                license = new wslicense();
                // Credentials from cActive are set on the service before the request is made.
                license.Credenciales(cActive.userID, cActive.Token);
                string result = license.ObtenerLicencia(id, txtMail.Text.Trim(), fael.com.welviza.servicios.Applications.Facturacion);
                // An empty or whitespace reply counts as a failure. The service's LastError text
                // becomes the message shown by the catch block.
                if (string.IsNullOrWhiteSpace(result))
                {
                    throw new ArgumentException(license.LastError());
                }

                // The reply is read as "serie|clave", for example "A1|XYZ" gives serie "A1" and
                // clave "XYZ". A reply with no '|' makes info[1] throw, which the catch block
                // reports like any other failure.
                string[] info = result.Split('|');
                _serie = info[0];
                _clave = info[1];
                com = true;
                Cursor.Current = Cursors.Default;
            }
            catch(Exception ex)
            {
                com = false;
                Cursor.Current = Cursors.Default;
                msg("No fue posible obtener la licencia. " + ex.Message, MessageBoxIcon.Error);
            }
            finally
            {
                // Runs on success, on error and on the early return alike.
                if (license!=null) { license.Dispose(); }
                license = null;
            }
            // Setting DialogResult on a modal form closes it, so this is placed after the finally
            // block to let the service be disposed first.
            if (com)
            {
                DialogResult = DialogResult.OK;
            }
        }

        private void msg(string mensaje, MessageBoxIcon icon)
        {
            MessageBox.Show(mensaje, this.Text, MessageBoxButtons.OK, icon);
        }
    }
}
