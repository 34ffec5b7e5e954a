/*
 * Tests stamping and cancelling invoices through the main window, against the servers started by
 * Servidores.Iniciar and, for cancellation, a local SMTP server on port 2525. Sellada builds a
 * sealed invoice and saves it with its XML. Timbrar and Cancelar reload the frmComprobante list,
 * select the row and trigger the toolbar item, answering any dialog that opens. Leer reloads the
 * row from the database, so assertions see what was persisted and not the in-memory object. The
 * stamping test also calls the engine directly to check that a repeated stamp and a bad account
 * are rejected.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using welviza.engine;
using welviza.engine.cfdv40;
using welviza.engine.cfdv40.ui;
using welviza.engine.fael;
using welviza.entityframework.fael;
using welviza.ui.fael.catalogs;
using welviza.ui.fael.catalogs.Comprobantes;
using Welviza.Driver;
using Xunit;

namespace fael.Tests
{
    public class TimbradoTests
    {
        /// <summary>Una factura guardada con su XML sellado (xml64), como la deja el editor.</summary>
        internal static cfd2 Sellada(Driver driver, int cliente, out string xml)
        {
            GlobalConfig global = new GlobalConfig(driver, new password(), "");
            cfd2 cfd = CfdiTests.Factura(driver, cliente);
            cfd.fecha = DateTime.Now.AddMinutes(-5);
            // The folio comes from the row key, so each invoice gets its own folio and XML file
            // name.
            cfd.folio = cfd.sys_pk.ToString();
            Comprobante c = new Comprobante();
            cComprobante.CreateComprobante(c, cfd, CfdiTests.Emisor(driver), CfdiTests.Cliente(driver, cliente), "MXN", 1, global, 2, driver);
            c.TipoDeComprobante = c_TipoDeComprobante.I; c.FormaPago = c_FormaPago.Item01; c.FormaPagoSpecified = true;
            c.MetodoPago = c_MetodoPago.PUE; c.MetodoPagoSpecified = true;
            // The file name joins the fixed issuer RFC, the series and the folio; for example
            // series "A" and folio "17" give "EWE1709045U0-A17.xml".
            string archivo = Path.Combine(cConfig.pathrepository, "xml", "EWE1709045U0-" + cfd.serie + cfd.folio + ".xml");
            xml = CfdiTests.Motor(global).GenerarXML(c, archivo);
            Assert.NotEqual("", xml);
            // Stores the written file as base64 in xml64 and saves the row, which is the state the
            // stamping command reads.
            cfd.xml64 = cFunctions.ToBase64(archivo);
            Assert.True(driver.Save(cfd), driver.LastError);
            return cfd;
        }

        /// <summary>Timbra la fila desde la lista y cierra la ventana de avance; regresa sus mensajes.</summary>
        internal static string Timbrar(frmComprobante fc, int pk)
        {
            // update reloads the list so the newly saved row can be selected.
            fc.update();
            Principal.Elegir(Principal.Lista(fc), pk);
            Ui.Menu(fc, "btnTimbrar");
            // The stamping progress window; Invoke needs its handle, so the loop waits until the
            // handle exists.
            dlgView v = Application.OpenForms.OfType<dlgView>().First();
            while (!v.IsHandleCreated) System.Threading.Thread.Sleep(20);
            // The messages are read through Invoke on the window's thread and joined with "|".
            string mensajes = (string)v.Invoke((Func<string>)(() => string.Join("|", Ui.Control<ListBox>(v, "lstMensajes").Items.Cast<object>())));
            // Closing the window lets the next call find a new one with First().
            v.Invoke((Action)v.Close);
            return mensajes;
        }

        internal static cfd2 Leer(int pk)
        {
            cfd2 cfd = new cfd2();
            Principal.Base().Load(cfd, pk);
            return cfd;
        }

        [Fact]
        public void Timbrar_GuardaElTimbreDelPACYRechazaRepetirloOUnaCuentaMala()
        {
            Servidores.Iniciar();
            Principal.Abrir(f =>
            {
                Driver driver = Principal.Base();
                string xml;
                cfd2 cfd = Sellada(driver, 2, out xml);
                frmComprobante fc = Principal.Documento<frmComprobante>(f);
                Assert.Contains("Comprobante timbrado correctamente.", Timbrar(fc, cfd.sys_pk));
                cfd2 leido = Leer(cfd.sys_pk);
                Assert.True(leido.timbrado);
                // A UUID with hyphens has 36 characters, in groups of 8-4-4-4-12.
                Assert.Equal(36, leido.folioSAT.Length);
                XmlDocument timbrado = new XmlDocument();
                timbrado.LoadXml(Encoding.UTF8.GetString(Convert.FromBase64String(leido.xmlCFDI64)));
                XmlElement tfd = (XmlElement)timbrado.GetElementsByTagName("TimbreFiscalDigital", docfd.NsTfd)[0];
                Assert.Equal(leido.folioSAT, tfd.GetAttribute("UUID"));
                // Checks that the stored original chain matches the one rebuilt from the stamp
                // node, then checks SelloSAT against that chain with the certificate in pac.cer.
                Assert.Equal(leido.cadenaoriginalSAT, docfd.CadenaOriginalTFD(tfd));
                Assert.True(docfd.Verificar(docfd.CadenaOriginalTFD(tfd), tfd.GetAttribute("SelloSAT"), docfd.Certificado(Path.Combine(Datos.Carpeta, "pac.cer"))));

                GlobalConfig global = Ui.Campo<GlobalConfig>(fc, "GlobalConfig");
                docfd d = CfdiTests.Motor(global);
                // Stamping the same XML again returns "" and leaves the reason in stLastError.
                Assert.Equal("", d.TimbrarCFDI(DateTime.Now, xml, "EWE1709045U0", "FUNK671228PH6", global.TimbreUsuario, global.TimbreSucursal, global.TimbrePWD, "", true));
                Assert.Equal("CFDI previamente timbrado.", d.stLastError);

                cfd2 otra = Sellada(driver, 2, out xml);
                // Changes the password on the form's own GlobalConfig instance, so the next stamp
                // sent from the form uses the bad account.
                global.TimbrePWD = "mala";
                Assert.Contains("Usuario, contraseña o sucursal de timbrado inválidos.", Timbrar(fc, otra.sys_pk));
                Assert.False(Leer(otra.sys_pk).timbrado);
            });
        }

        /// <summary>
        /// Queues the answer for the cancellation dialog before the menu item opens it. A motive of
        /// "02" becomes SelectedIndex 1, and folio is typed as the replacement fiscal folio.
        /// </summary>
        static void Cancelar(frmComprobante fc, int pk, string motivo, string folio)
        {
            fc.update();
            Principal.Elegir(Principal.Lista(fc), pk);
            Ui.Cuando<dlgSolicitarCancelacion>(d =>
            {
                Ui.Control<ComboBox>(d, "cmbMotivo").SelectedIndex = Convert.ToInt32(motivo) - 1;
                Ui.Control<TextBox>(d, "txtFolio").Text = folio;
                Ui.Clic(d, "btnAceptar");
            });
            Ui.Menu(fc, "btnCancelar");
        }

        [Fact]
        public void Cancelar_GenericoAlMomentoNominativoPendienteYMotivo01SinSustituto()
        {
            Servidores.Iniciar();
            using (Smtp smtp = new Smtp(2525))
                Principal.Abrir(f =>
                {
                    Driver driver = Principal.Base();
                    frmComprobante fc = Principal.Documento<frmComprobante>(f);
                    string xml;
                    // Invoice of client 1 for the immediate cancellation; the two of client 2 are
                    // used for the pending one.
                    cfd2 generico = Sellada(driver, 1, out xml);
                    cfd2 nominativo = Sellada(driver, 2, out xml);
                    cfd2 otro = Sellada(driver, 2, out xml);
                    foreach (cfd2 c in new[] { generico, nominativo, otro })
                        Timbrar(fc, c.sys_pk);

                    Cancelar(fc, generico.sys_pk, "02", "");
                    Assert.True(Leer(generico.sys_pk).canceladoSAT);

                    // Motive 01 with this folio is rejected with the message checked below, and
                    // the invoice stays uncancelled.
                    Cancelar(fc, otro.sys_pk, "01", "00000000-0000-0000-0000-000000000000");
                    Assert.Contains(Ui.Mensajes, m => m.Contains("El motivo 01 requiere el folio fiscal timbrado"));
                    Assert.False(Leer(otro.sys_pk).canceladoSAT);

                    // This one is not cancelled at once: it is left "en espera" and an e-mail is
                    // sent to the client through the SMTP server.
                    Cancelar(fc, nominativo.sys_pk, "02", "");
                    Assert.False(Leer(nominativo.sys_pk).canceladoSAT);
                    Assert.Contains(Ui.Mensajes, m => m.Contains("en espera"));
                    Assert.Contains("Correo enviado correctamente.", Ui.Mensajes);
                    Assert.Contains("To: cliente@example.com", smtp.Recibido("cliente@example.com"));
                    // Un segundo aviso en la misma sesión lleva el folio fiscal de su comprobante.
                    Cancelar(fc, otro.sys_pk, "02", "");
                    // The expected body is MensajeC with @uuid replaced by this invoice's fiscal
                    // folio, encoded as UTF-8 and then base64, the form in which it appears in the
                    // server's output. The regex joins the server's b'…' lines before searching.
                    string cuerpo = Convert.ToBase64String(Encoding.UTF8.GetBytes(new GlobalConfig(driver, new password(), "").MensajeC.Replace("@uuid", Leer(otro.sys_pk).folioSAT)));
                    Assert.Contains(cuerpo, System.Text.RegularExpressions.Regex.Replace(smtp.Recibido(cuerpo), "'\\s*b'", ""));

                    Ui.Menu(f, "btnCancelaciones");
                    dlgCancelaciones pendientes = Principal.Documento<dlgCancelaciones>(f);
                    // The cancellations window lists one pending request; btnUpdate completes it,
                    // after which the invoice is cancelled and the grid is empty.
                    Assert.Single(Ui.Campo<Telerik.WinControls.UI.RadGridView>(pendientes, "dtgSolicitudes").Rows);
                    Ui.Menu(pendientes, "btnUpdate");
                    Assert.True(Leer(nominativo.sys_pk).canceladoSAT);
                    Assert.Empty(Ui.Campo<Telerik.WinControls.UI.RadGridView>(pendientes, "dtgSolicitudes").Rows);
                });
        }
    }
}
