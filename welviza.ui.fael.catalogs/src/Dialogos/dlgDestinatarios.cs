/*
 * A dialog for the recipient and the copy addresses of a mail. From can be preset by the caller
 * and read back, while CC can only be read. Pressing Enviar checks every address before closing
 * with OK.
 */
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace welviza.ui.fael.catalogs
{
    /// <summary>Destinatario (From) y copias (CC) del correo de una factura.</summary>
    public class dlgDestinatarios : Form
    {
        private readonly TextBox txtPara = new TextBox { Name = "txtPara" };
        private readonly TextBox txtCC = new TextBox { Name = "txtCC" };

        /// <summary>
        /// Enviar has no fixed DialogResult, so the form only closes when Aceptar_Click sets OK
        /// after its checks.
        /// </summary>
        public dlgDestinatarios()
        {
            Text = "Destinatarios";
            ClientSize = new Size(420, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(new Label { Text = "Para:", Location = new Point(12, 15), AutoSize = true });
            Controls.Add(new Label { Text = "CC:", Location = new Point(12, 45), AutoSize = true });
            txtPara.SetBounds(70, 12, 338, 20);
            txtCC.SetBounds(70, 42, 338, 20);
            Controls.Add(txtPara);
            Controls.Add(txtCC);
            Button aceptar = new Button { Name = "btnAceptar", Text = "&Enviar", Location = new Point(252, 74), Size = new Size(75, 26) };
            Button cancelar = new Button { Name = "btnCancelar", Text = "&Cancelar", Location = new Point(333, 74), Size = new Size(75, 26), DialogResult = DialogResult.Cancel };
            aceptar.Click += Aceptar_Click;
            Controls.Add(aceptar);
            Controls.Add(cancelar);
            AcceptButton = aceptar;
            CancelButton = cancelar;
        }

        /// <summary>Correo del destinatario.</summary>
        public string From { get { return txtPara.Text.Trim(); } set { txtPara.Text = value; } }

        /// <summary>Correos con copia, separados por coma.</summary>
        public string CC { get { return txtCC.Text.Trim(); } }

        private void Aceptar_Click(object sender, EventArgs e)
        {
            foreach (string correo in (From + "," + CC).Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
                if (!Regex.IsMatch(correo.Trim(), "^[^@\\s]+@[^@\\s]+\\.[^@\\s]+$"))
                {
                    MessageBox.Show("El correo '" + correo.Trim() + "' no es válido.", Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            // This runs after the format check, so a bad CC address is reported before a missing
            // recipient.
            if (From == "")
            {
                MessageBox.Show("Indique el destinatario.", Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
