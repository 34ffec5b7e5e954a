using System;
using System.Drawing;
using System.Windows.Forms;

namespace welviza.ui.fael.catalogs
{
    /// <summary>
    /// Ventana de avance de un proceso (timbrado): cada mensaje se agrega a la lista; al terminar
    /// se habilita Cerrar para que el usuario lea el resultado.
    /// </summary>
    public class dlgView : Form
    {
        private readonly ListBox lstMensajes = new ListBox();
        private readonly Button btnCerrar = new Button();
        private bool terminado;
        private readonly System.Collections.Generic.List<Action> pendientes = new System.Collections.Generic.List<Action>();

        public dlgView()
        {
            Text = "Procesando…";
            ClientSize = new Size(480, 240);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            lstMensajes.Name = "lstMensajes";
            lstMensajes.Location = new Point(12, 12);
            lstMensajes.Size = new Size(456, 180);
            lstMensajes.HorizontalScrollbar = true;
            btnCerrar.Name = "btnCerrar";
            btnCerrar.Text = "&Cerrar";
            btnCerrar.Location = new Point(393, 202);
            btnCerrar.Size = new Size(75, 26);
            btnCerrar.Enabled = false;
            btnCerrar.Click += (s, e) => Close();
            Controls.Add(lstMensajes);
            Controls.Add(btnCerrar);
            FormClosing += (s, e) => e.Cancel = !terminado && e.CloseReason == CloseReason.UserClosing;
        }

        /// <summary>
        /// Como Control.Invoke, pero lo que llega antes de que exista la ventana (se muestra en otro
        /// hilo) se guarda y se corre en cuanto se crea.
        /// </summary>
        public new object Invoke(Delegate method, params object[] args)
        {
            lock (pendientes)
            {
                if (!IsHandleCreated)
                {
                    pendientes.Add(() => method.DynamicInvoke(args));
                    return null;
                }
            }
            return base.Invoke(method, args);
        }

        public new object Invoke(Delegate method)
        {
            return Invoke(method, new object[0]);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            lock (pendientes)
            {
                foreach (Action a in pendientes)
                    BeginInvoke(a);
                pendientes.Clear();
            }
        }

        /// <summary>Agrega un mensaje al avance.</summary>
        public void SetMessaje(string mensaje)
        {
            lstMensajes.Items.Add(mensaje);
            lstMensajes.TopIndex = lstMensajes.Items.Count - 1;
        }

        /// <summary>Termina el proceso: deja cerrar la ventana. Se puede llamar más de una vez.</summary>
        public void Finish()
        {
            terminado = true;
            Text = "Proceso terminado";
            btnCerrar.Enabled = true;
            AcceptButton = CancelButton = btnCerrar;
        }
    }
}
