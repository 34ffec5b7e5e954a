/*
 * A dialog that picks a cancellation reason from 01 to 04. Only reason 01 needs the folio of the
 * replacing CFDI, written in UUID form. The reason key is read from the first two characters of
 * the combo text. The folio box is enabled only for 01, and the folio is returned only for 01.
 */
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace welviza.ui.fael.catalogs
{
    /// <summary>
    /// Motivo de la cancelación (01 a 04) y, para el 01, el folio fiscal del CFDI que sustituye.
    /// </summary>
    public class dlgSolicitarCancelacion : Form
    {
        private readonly ComboBox cmbMotivo = new ComboBox { Name = "cmbMotivo", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly TextBox txtFolio = new TextBox { Name = "txtFolio" };

        public dlgSolicitarCancelacion()
        {
            Text = "Solicitar cancelación";
            ClientSize = new Size(470, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(new Label { Text = "Motivo:", Location = new Point(12, 15), AutoSize = true });
            Controls.Add(new Label { Text = "Folio sustitución:", Location = new Point(12, 45), AutoSize = true });
            cmbMotivo.SetBounds(120, 12, 338, 21);
            cmbMotivo.Items.AddRange(new object[] { "01 - Comprobante emitido con errores con relación", "02 - Comprobante emitido con errores sin relación", "03 - No se llevó a cabo la operación", "04 - Operación nominativa relacionada en una factura global" });
            // This is set before the change handler is attached, so the dialog opens on "02" with
            // the folio box disabled, as set below.
            cmbMotivo.SelectedIndex = 1;
            // Each change of reason turns the folio box on for 01 and off for any other reason.
            cmbMotivo.SelectedIndexChanged += (s, e) => txtFolio.Enabled = MotivoCancelacion == "01";
            txtFolio.SetBounds(120, 42, 338, 20);
            // Upper case typing makes lowercase hex pass the uppercase-only UUID check.
            txtFolio.CharacterCasing = CharacterCasing.Upper;
            txtFolio.Enabled = false;
            Controls.Add(cmbMotivo);
            Controls.Add(txtFolio);
            Button aceptar = new Button { Name = "btnAceptar", Text = "&Aceptar", Location = new Point(302, 74), Size = new Size(75, 26) };
            Button cancelar = new Button { Name = "btnCancelar", Text = "&Cancelar", Location = new Point(383, 74), Size = new Size(75, 26), DialogResult = DialogResult.Cancel };
            aceptar.Click += Aceptar_Click;
            Controls.Add(aceptar);
            Controls.Add(cancelar);
            AcceptButton = aceptar;
            CancelButton = cancelar;
        }

        /// <summary>Clave del motivo: "01", "02", "03" o "04".</summary>
        public string MotivoCancelacion { get { return cmbMotivo.Text.Substring(0, 2); } }

        /// <summary>Folio fiscal que sustituye al cancelado (solo con el motivo 01).</summary>
        public string FolioSustitucion { get { return MotivoCancelacion == "01" ? txtFolio.Text.Trim() : ""; } }

        private void Aceptar_Click(object sender, EventArgs e)
        {
            // The folio must be 8-4-4-4-12 uppercase hex digits separated by hyphens, 36
            // characters in all. On failure the focus returns to the folio box and the dialog
            // stays open.
            if (MotivoCancelacion == "01" && !Regex.IsMatch(FolioSustitucion, "^[0-9A-F]{8}-[0-9A-F]{4}-[0-9A-F]{4}-[0-9A-F]{4}-[0-9A-F]{12}$"))
            {
                MessageBox.Show("Con el motivo 01 indique el folio fiscal (UUID) del comprobante que sustituye al cancelado.", Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                txtFolio.Focus();
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
