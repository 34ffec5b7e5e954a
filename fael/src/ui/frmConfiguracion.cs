/*
 * Builds the settings dialog at run time. Each configuration key is described by a Clave, and
 * Pagina lays out one tab of labelled boxes or check boxes, filling each with its current value
 * from Valor and keeping the Clave in claves. A fixed Preferencias tab holds two check boxes bound
 * to LocalConfig. Guardar first checks the SMTP port, then writes every key in the order the pages
 * were built, encrypting non-empty passwords. Only after all of them succeed does it save the
 * local preferences and close with OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using welviza.engine;
using welviza.engine.fael;

namespace fael.ui
{
    /// <summary>
    /// Configuración del emisor (claves de cfgMain que lee GlobalConfig, guardadas con
    /// GlobalConfig.save; las contraseñas cifradas como GlobalConfig las descifra) y las
    /// preferencias del usuario (LocalConfig).
    /// </summary>
    public class frmConfiguracion : Form
    {
        /// <summary>
        /// Secreto and SecretoPAC are both masked but are read and encrypted by different routines.
        /// SiNo becomes a check box saved as "1" or "0", Archivo and Carpeta get a browse button,
        /// and Multilinea gets a taller box.
        /// </summary>
        private enum Tipo { Texto, Archivo, Carpeta, Secreto, SecretoPAC, SiNo, Multilinea }

        /// <summary>
        /// Binds one configuration key to the control that edits it. Id is the key passed to
        /// GlobalConfig.GetValue and save, and Control is set by Pagina.
        /// </summary>
        private class Clave
        {
            public string Id;
            public string Etiqueta;
            public Tipo Tipo;
            public Control Control;
        }

        private readonly GlobalConfig global;
        private readonly LocalConfig local;
        private readonly password pwd;
        /// <summary>
        /// Holds every Clave of every page in creation order; Guardar saves in this order and finds
        /// the port key here.
        /// </summary>
        private readonly List<Clave> claves = new List<Clave>();
        private readonly TabControl paginas = new TabControl { Dock = DockStyle.Fill };
        private readonly CheckBox chkVistaPrevia = new CheckBox { Name = "chkVistaPrevia", Text = "Mostrar la vista previa junto a la lista de comprobantes", AutoSize = true };
        private readonly CheckBox chkDestinatarios = new CheckBox { Name = "chkDestinatarios", Text = "Confirmar destinatarios antes de enviar correos", AutoSize = true };

        public frmConfiguracion(GlobalConfig global, LocalConfig local, password pwd)
        {
            this.global = global;
            this.local = local;
            this.pwd = pwd;
            Text = "Configuración";
            ClientSize = new Size(620, 470);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Pagina("Certificado",
                new Clave { Id = ValuesConfig.RutaCertificado, Etiqueta = "Certificado (.cer):", Tipo = Tipo.Archivo },
                new Clave { Id = ValuesConfig.RutaKey, Etiqueta = "Llave privada (.key):", Tipo = Tipo.Archivo },
                new Clave { Id = ValuesConfig.ContraseñaPrivateKey, Etiqueta = "Contraseña de la llave:", Tipo = Tipo.Secreto },
                new Clave { Id = ValuesConfig.NoCertificado, Etiqueta = "Número de certificado:", Tipo = Tipo.Texto },
                new Clave { Id = ValuesConfig.RutaFacturas, Etiqueta = "Carpeta de facturas:", Tipo = Tipo.Carpeta });
            Pagina("Timbrado",
                new Clave { Id = ValuesConfig.ServidorTimbrado, Etiqueta = "Servidor de timbrado:", Tipo = Tipo.Texto },
                new Clave { Id = ValuesConfig.TimbreUsuario, Etiqueta = "Usuario:", Tipo = Tipo.Texto },
                new Clave { Id = ValuesConfig.TimbrePWD, Etiqueta = "Contraseña:", Tipo = Tipo.SecretoPAC },
                new Clave { Id = ValuesConfig.TimbreSucursal, Etiqueta = "Sucursal:", Tipo = Tipo.Texto });
            Pagina("Correo",
                new Clave { Id = ValuesConfig.Host, Etiqueta = "Servidor SMTP:", Tipo = Tipo.Texto },
                new Clave { Id = ValuesConfig.Port, Etiqueta = "Puerto:", Tipo = Tipo.Texto },
                new Clave { Id = ValuesConfig.User, Etiqueta = "Usuario (remitente):", Tipo = Tipo.Texto },
                new Clave { Id = ValuesConfig.PWD, Etiqueta = "Contraseña:", Tipo = Tipo.Secreto },
                new Clave { Id = ValuesConfig.EnableSSL, Etiqueta = "Usar SSL", Tipo = Tipo.SiNo },
                new Clave { Id = ValuesConfig.Asunto, Etiqueta = "Asunto de facturas:", Tipo = Tipo.Texto },
                new Clave { Id = ValuesConfig.Mensaje, Etiqueta = "Mensaje de facturas:", Tipo = Tipo.Multilinea },
                new Clave { Id = GlobalConfig.Code_AsuntoC, Etiqueta = "Asunto de cancelaciones:", Tipo = Tipo.Texto },
                new Clave { Id = GlobalConfig.Code_MensajeC, Etiqueta = "Mensaje de cancelaciones (@uuid):", Tipo = Tipo.Multilinea });
            Pagina("Representación impresa",
                new Clave { Id = ValuesConfig.ColorRepresentacionImpresa, Etiqueta = "Colores (fondo|texto, ARGB):", Tipo = Tipo.Texto },
                new Clave { Id = ValuesConfig.ImprimeDomicilio, Etiqueta = "Imprimir el domicilio del cliente", Tipo = Tipo.SiNo },
                new Clave { Id = ValuesConfig.OcultarDesgloseImpuestos, Etiqueta = "Ocultar el desglose de impuestos", Tipo = Tipo.SiNo },
                new Clave { Id = ValuesConfig.PlantillaCFDIPago, Etiqueta = "Plantilla de pagos (.erpt):", Tipo = Tipo.Archivo },
                new Clave { Id = ValuesConfig.SeriePredeterminadaIngreso, Etiqueta = "Serie de ingresos:", Tipo = Tipo.Texto },
                new Clave { Id = ValuesConfig.SeriePredeterminadaEgreso, Etiqueta = "Serie de notas de crédito:", Tipo = Tipo.Texto },
                new Clave { Id = ValuesConfig.SeriePredeterminadaPago, Etiqueta = "Serie de pagos:", Tipo = Tipo.Texto });
            TabPage preferencias = new TabPage("Preferencias");
            chkVistaPrevia.Location = new Point(12, 15);
            chkDestinatarios.Location = new Point(12, 45);
            // Any nonzero stored preference counts as checked, and Guardar writes back 1 or 0.
            chkVistaPrevia.Checked = local.ViewReport != 0;
            chkDestinatarios.Checked = local.ShowEmail != 0;
            preferencias.Controls.Add(chkVistaPrevia);
            preferencias.Controls.Add(chkDestinatarios);
            paginas.TabPages.Add(preferencias);
            Panel botones = new Panel { Dock = DockStyle.Bottom, Height = 40 };
            Button aceptar = new Button { Name = "btnAceptar", Text = "&Guardar", Location = new Point(452, 7), Size = new Size(75, 26) };
            // Only Cancelar carries a DialogResult. Guardar sets OK itself once everything is
            // saved, so a validation or save error keeps the dialog open.
            Button cancelar = new Button { Name = "btnCancelar", Text = "&Cancelar", Location = new Point(533, 7), Size = new Size(75, 26), DialogResult = DialogResult.Cancel };
            aceptar.Click += (s, e) => Guardar();
            botones.Controls.Add(aceptar);
            botones.Controls.Add(cancelar);
            CancelButton = cancelar;
            Controls.Add(paginas);
            Controls.Add(botones);
        }

        /// <summary>
        /// Lays keys top to bottom: y starts at 12 and grows 28 per key, plus 30 more for a
        /// multiline box. For example, a Multilinea key at y 124 gets its label at 127 and a
        /// 50-high box at 124, and the next key starts at 182, leaving an 8-pixel gap.
        /// </summary>
        private void Pagina(string titulo, params Clave[] lista)
        {
            TabPage p = new TabPage(titulo) { AutoScroll = true };
            int y = 12;
            foreach (Clave c in lista)
            {
                string valor = Valor(c);
                if (c.Tipo == Tipo.SiNo)
                    c.Control = new CheckBox { Text = c.Etiqueta, Checked = valor == "1", Location = new Point(190, y), AutoSize = true };
                else
                {
                    p.Controls.Add(new Label { Text = c.Etiqueta, Location = new Point(12, y + 3), Size = new Size(175, 18) });
                    // File and folder boxes are 30 narrower (190 to 560) so the 26-wide browse
                    // button at x 564 ends at 590.
                    TextBox t = new TextBox { Text = valor, Location = new Point(190, y), Size = new Size(c.Tipo == Tipo.Archivo || c.Tipo == Tipo.Carpeta ? 370 : 400, 20) };
                    t.UseSystemPasswordChar = c.Tipo == Tipo.Secreto || c.Tipo == Tipo.SecretoPAC;
                    if (c.Tipo == Tipo.Multilinea)
                    {
                        t.Multiline = true;
                        t.Height = 50;
                        y += 30;
                    }
                    c.Control = t;
                    if (c.Tipo == Tipo.Archivo || c.Tipo == Tipo.Carpeta)
                    {
                        Button b = new Button { Text = "…", Location = new Point(564, y - 1), Size = new Size(26, 22) };
                        // c is the foreach variable, which C# 5 and later creates anew for each
                        // iteration, so each button browses for its own key.
                        b.Click += (s, e) => Buscar(c);
                        p.Controls.Add(b);
                    }
                }
                c.Control.Name = "txt" + c.Id;
                p.Controls.Add(c.Control);
                claves.Add(c);
                y += 28;
            }
            paginas.TabPages.Add(p);
        }

        /// <summary>El valor guardado; las contraseñas, ya descifradas.</summary>
        private string Valor(Clave c)
        {
            switch (c.Tipo)
            {
                case Tipo.Secreto:
                    // ContraseñaPrivateKey and PWD are the only Secreto keys, so anything other
                    // than PWD is read as the private-key password. Both come from GlobalConfig
                    // properties rather than the raw stored text.
                    return c.Id == ValuesConfig.PWD ? global.PWD : global.ContraseniaPrivateKey;
                case Tipo.SecretoPAC:
                    return global.TimbrePWD;
                default:
                    // A key that GetValue cannot return shows as an empty box, and Guardar will
                    // then save it as empty.
                    try { return global.GetValue(c.Id); }
                    catch (Exception) { return ""; }
            }
        }

        private void Buscar(Clave c)
        {
            if (c.Tipo == Tipo.Carpeta)
            {
                using (FolderBrowserDialog dlg = new FolderBrowserDialog { SelectedPath = c.Control.Text })
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                        c.Control.Text = dlg.SelectedPath;
                return;
            }
            using (OpenFileDialog dlg = new OpenFileDialog())
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    c.Control.Text = dlg.FileName;
        }

        private void Guardar()
        {
            int puerto;
            // The port is checked before anything is written: it must parse as an integer from 1
            // to 32767. For example, "587" passes, while "0", "70000" or "abc" show the message
            // and save nothing. Find relies on the Correo page defining the Port key.
            if (!int.TryParse(claves.Find(c => c.Id == ValuesConfig.Port).Control.Text, out puerto) || puerto <= 0 || puerto > short.MaxValue)
            {
                cFunctions.msg("El puerto del servidor de correo no es válido.", MessageBoxIcon.Asterisk);
                return;
            }
            foreach (Clave c in claves)
            {
                // Text is trimmed before saving, and check boxes store "1" or "0".
                string valor = c.Control is CheckBox ? (((CheckBox)c.Control).Checked ? "1" : "0") : c.Control.Text.Trim();
                // Empty passwords are stored as empty text, not encrypted. Secreto values go
                // through pwd.EncryptKey and SecretoPAC values through AppSecurity.Encriptar.
                if (c.Tipo == Tipo.Secreto && valor != "")
                    valor = pwd.EncryptKey(valor);
                else if (c.Tipo == Tipo.SecretoPAC && valor != "")
                    valor = AppSecurity.Encriptar(valor);
                // The first failed save stops the loop and shows GlobalConfig's last error. Keys
                // written before it stay saved; the rest, and the local preferences, are not
                // written.
                if (!global.save(c.Id, valor))
                {
                    cFunctions.msg("Error al guardar la configuración." + Environment.NewLine + global.stLastError, MessageBoxIcon.Hand);
                    return;
                }
            }
            // Local preferences are written only after every global key has saved.
            local.ViewReport = chkVistaPrevia.Checked ? 1 : 0;
            local.ShowEmail = chkDestinatarios.Checked ? 1 : 0;
            local.Save();
            cFunctions.msg("Configuración guardada correctamente.", MessageBoxIcon.Information);
            // Setting DialogResult closes the modal dialog with OK, which makes frmPrincipal
            // reopen its documents.
            DialogResult = DialogResult.OK;
        }
    }
}
