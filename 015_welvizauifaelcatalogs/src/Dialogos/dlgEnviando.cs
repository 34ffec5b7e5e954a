using System.Drawing;
using System.Windows.Forms;

namespace welviza.ui.fael.catalogs
{
    /// <summary>Aviso "Enviando correo…" mientras se envía un mensaje.</summary>
    public class dlgEnviando : Form
    {
        public dlgEnviando()
        {
            Text = "Correo electrónico";
            ClientSize = new Size(300, 70);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(new Label { Text = "Enviando correo, por favor espere…", AutoSize = false, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
        }
    }
}
