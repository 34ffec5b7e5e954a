using System.Drawing;
using System.Windows.Forms;

namespace welviza.ui.fael.catalogs
{
    /// <summary>
    /// Aviso "Enviando correo…" mientras se envía un mensaje; su hilo lo termina quien lo abrió
    /// (Thread.Abort). La ventana se crea, se muestra y se destruye dentro de bloques finally, donde
    /// la interrupción del hilo espera, y el reloj despierta su ciclo de mensajes para recibirla.
    /// </summary>
    public class dlgEnviando : Form
    {
        public dlgEnviando()
        {
            try { }
            finally
            {
                Text = "Correo electrónico";
                ClientSize = new Size(300, 70);
                FormBorderStyle = FormBorderStyle.FixedDialog;
                ControlBox = false;
                StartPosition = FormStartPosition.CenterScreen;
                Controls.Add(new Label { Text = "Enviando correo, por favor espere…", AutoSize = false, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
                new Timer { Interval = 100, Enabled = true };
                CreateControl();
            }
        }

        /// <summary>
        /// Muestra el aviso en el ciclo de mensajes de su hilo (no modal: el envío ya detiene la
        /// ventana que lo pidió); al terminar el hilo, aunque sea interrumpido, la ventana se destruye.
        /// </summary>
        public new DialogResult ShowDialog()
        {
            try
            {
                Application.Run(this);
                return DialogResult;
            }
            finally
            {
                Dispose();
            }
        }

        protected override void SetVisibleCore(bool value)
        {
            try { }
            finally { base.SetVisibleCore(value); }
        }
    }
}
