/*
 * Shows the trial-period notice: its wording, the expiry date and the machine ID. The user can
 * enter a serial and key, or fetch them through dlgGetLic. The form closes with OK only when
 * cSerial.ValidateKey accepts the pair for this ID, and Serial and Key then hold the trimmed
 * values. The other button closes with Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace fael.License
{
    /// <summary>
    /// Aviso del periodo de prueba y activación: muestra los días que quedan, la fecha de
    /// vencimiento y el ID del equipo; acepta solo una serie y clave válidas para ese ID.
    /// </summary>
    internal class frmActive : Form
    {
        #region "Diseño"
        private Label lblTitulo;
        private Label lblEncabezado;
        private Label lblPrueba;
        private Label lblVence;
        private Label lblID;
        private TextBox txtID;
        private Label lblSerie;
        private TextBox txtSerie;
        private Label lblClave;
        private TextBox txtClave;
        private Button btnObtener;
        private Button btnActivar;
        private Button btnContinuar;

        /// <summary>
        /// Serial and key are upper-cased as typed. Enter presses Activar and Escape presses the
        /// continue/exit button.
        /// </summary>
        private void InitializeComponent()
        {
            lblTitulo = new Label { Location = new Point(12, 12), Size = new Size(416, 22), Font = new Font(Font.FontFamily, 12f, FontStyle.Bold) };
            lblEncabezado = new Label { Location = new Point(12, 36), Size = new Size(416, 18) };
            lblPrueba = new Label { Name = "lblPrueba", Location = new Point(12, 62), Size = new Size(416, 20), Font = new Font(Font.FontFamily, 10f, FontStyle.Bold), ForeColor = Color.DarkRed };
            lblVence = new Label { Name = "lblVence", Location = new Point(12, 84), Size = new Size(416, 18) };
            lblID = new Label { Text = "ID del equipo:", Location = new Point(12, 115), AutoSize = true };
            txtID = new TextBox { Name = "txtID", Location = new Point(120, 112), Size = new Size(308, 20), ReadOnly = true };
            lblSerie = new Label { Text = "&Serie:", Location = new Point(12, 145), AutoSize = true };
            txtSerie = new TextBox { Name = "txtSerie", Location = new Point(120, 142), Size = new Size(308, 20), CharacterCasing = CharacterCasing.Upper };
            lblClave = new Label { Text = "&Clave:", Location = new Point(12, 175), AutoSize = true };
            txtClave = new TextBox { Name = "txtClave", Location = new Point(120, 172), Size = new Size(308, 20), CharacterCasing = CharacterCasing.Upper };
            btnObtener = new Button { Name = "btnObtener", Text = "&Obtener licencia", Location = new Point(12, 210), Size = new Size(120, 28) };
            btnActivar = new Button { Name = "btnActivar", Text = "&Activar", Location = new Point(262, 210), Size = new Size(80, 28) };
            btnContinuar = new Button { Name = "btnContinuar", Text = "C&ontinuar", Location = new Point(348, 210), Size = new Size(80, 28), DialogResult = DialogResult.Cancel };
            btnObtener.Click += new EventHandler(btnObtener_Click);
            btnActivar.Click += new EventHandler(btnActivar_Click);
            SuspendLayout();
            Controls.AddRange(new Control[] { lblTitulo, lblEncabezado, lblPrueba, lblVence, lblID, txtID, lblSerie, txtSerie, lblClave, txtClave, btnObtener, btnActivar, btnContinuar });
            AcceptButton = btnActivar;
            CancelButton = btnContinuar;
            ClientSize = new Size(440, 250);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmActive";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Activación del producto";
            ResumeLayout(false);
        }
        #endregion

        private readonly string id;

        public string Key { get; private set; }
        public string Serial { get; private set; }

        /// <summary>
        /// isEnd switches the expiry wording and renames the cancel button to Salir. The date is
        /// shown as dd/MM/yyyy.
        /// </summary>
        public frmActive(string title, string header, string trialText, bool isEnd, DateTime expiry, string id)
        {
            InitializeComponent();
            this.id = id;
            lblTitulo.Text = title;
            lblEncabezado.Text = header;
            lblPrueba.Text = trialText;
            lblVence.Text = (isEnd ? "El periodo de prueba venció el " : "El periodo de prueba vence el ") + expiry.ToString("dd/MM/yyyy") + ".";
            txtID.Text = id;
            btnContinuar.Text = isEnd ? "&Salir" : "C&ontinuar";
        }

        private void btnObtener_Click(object sender, EventArgs e)
        {
            using (dlgGetLic dlg = new dlgGetLic(id))
            {
                // Only copies the fetched values into the boxes; Activar must still be pressed to
                // validate them.
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                txtSerie.Text = dlg.serie;
                txtClave.Text = dlg.clave;
            }
        }

        private void btnActivar_Click(object sender, EventArgs e)
        {
            bool valida = false;
            try
            {
                // Empty fields, or any exception thrown by validation, count as an invalid pair.
                valida = txtSerie.Text.Trim() != "" && txtClave.Text.Trim() != "" && cSerial.ValidateKey(txtSerie.Text.Trim(), id, txtClave.Text.Trim());
            }
            catch (Exception)
            {
                valida = false;
            }
            if (!valida)
            {
                // The form stays open and focus returns to the serial so the user can correct it.
                MessageBox.Show("La serie o la clave no son válidas para este equipo.", Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                txtSerie.Focus();
                return;
            }
            Serial = txtSerie.Text.Trim();
            Key = txtClave.Text.Trim();
            // Setting DialogResult closes the modal form with OK.
            DialogResult = DialogResult.OK;
        }
    }
}
