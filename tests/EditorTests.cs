/*
 * Drives the CFDI editor (frmCFDI) from the comprobante list of the main window, opened through
 * Principal.Abrir. Capturar registers the capture for the editor, opens it from a list button or
 * menu entry, saves and returns the newest stored cfd2. The helpers Cliente, Linea and Documento
 * fill the editor through its own buttons and search dialogs. The tests cover copying a stamped
 * invoice and creating a concept from inside the editor. They also cover an invoice, the credit
 * note and payment tied to its UUID, a carta porte transfer, and editing a comprobante that has
 * not been stamped, checking the saved rows and the decoded XML.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Telerik.WinControls.UI;
using welviza.engine.cfdv40;
using welviza.engine.cfdv40.ui;
using welviza.entityframework.fael;
using welviza.ui.fael.catalogs.Comprobantes;
using Welviza.Driver;
using Xunit;

namespace fael.Tests
{
    public class EditorTests
    {
        static void Cliente(frmCFDI e, int pk)
        {
            // The client search handler is set up before btnCliente opens the dialog, and it picks
            // the client row by primary key.
            Ui.Cuando<dlgBuscaCliente>(d => { Principal.Elegir(Ui.Campo<RadGridView>(d, "dtgClientes"), pk); Ui.Clic(d, "btnOk"); });
            Ui.Clic(e, "btnCliente");
        }

        static void Linea(frmCFDI e, long concepto, decimal cantidad)
        {
            // A line is added by choosing the concept by key and a quantity, then pressing Add, as
            // a user would.
            Ui.Control<ComboBox>(e, "cmbConcepto").SelectedValue = concepto;
            Ui.Control<NumericUpDown>(e, "nudCantidad").Value = cantidad;
            Ui.Clic(e, "btnAgregar");
        }

        static void Documento(frmCFDI e, string boton, string uuid)
        {
            // The document search picks the row whose foliosat equals the UUID, which ties the new
            // comprobante to that stamped document.
            Ui.Cuando<dlgBuscar>(d => { Principal.Elegir(Ui.Campo<RadGridView>(d, "dtgFacturas"), "foliosat", uuid); Ui.Clic(d, "btnOk"); });
            Ui.Clic(e, boton);
        }

        /// <summary>Abre el editor con el botón de la lista, corre la captura y regresa el comprobante guardado.</summary>
        static cfd2 Capturar(frmComprobante fc, string boton, Action<frmCFDI> captura)
        {
            DialogResult r = DialogResult.None;
            Ui.Cuando<frmCFDI>(e =>
            {
                captura(e);
                Ui.Clic(e, "btnGuardar");
                // A form still open after Guardar (DialogResult None) means the save was refused,
                // so Cancel closes it and the test fails below with the collected messages.
                r = e.DialogResult;
                if (r == DialogResult.None) Ui.Clic(e, "btnCancelar");
            });
            Ui.Menu(fc, boton);
            Assert.True(r == DialogResult.OK, string.Join(" | ", Ui.Mensajes));
            // The comprobante just saved is taken to be the row with the highest Sys_PK.
            return Ultimo();
        }

        [Fact]
        public void NuevoIgualA_GuardaLaCopiaComoUnaNuevaYSeTimbra()
        {
            Servidores.Iniciar();
            int filas = -1;
            Principal.Abrir(f =>
            {
                Driver driver = Principal.Base();
                string xml;
                cfd2 original = TimbradoTests.Sellada(driver, 2, out xml);
                frmComprobante fc = Principal.Documento<frmComprobante>(f);
                // The original is stamped first, so the copy starts from a stamped comprobante.
                TimbradoTests.Timbrar(fc, original.sys_pk);
                Principal.Elegir(Principal.Lista(fc), original.sys_pk);
                // An empty capture saves the copy exactly as the editor pre-fills it.
                cfd2 copia = Capturar(fc, "tsCopy", e => { });
                Assert.DoesNotContain(Ui.Mensajes, m => m.Contains("Error al generar nuevo comprobante"));
                // The copy must not carry the original's stamp data (color, UUID, SAT certificate)
                // or it could not be stamped as a new comprobante.
                Assert.True(copia.color == null && copia.folioSAT == null && copia.nocertificadoSAT == null, copia.color + "|" + copia.folioSAT);
                Assert.Contains("Comprobante timbrado correctamente.", TimbradoTests.Timbrar(fc, copia.sys_pk));
            });
            // Reopening the window and counting the list rows gives 2: the original and its copy.
            Principal.Abrir(f => filas = Principal.Lista(Principal.Documento<frmComprobante>(f)).Rows.Count, false);
            Assert.Equal(2, filas);
        }

        [Fact]
        public void Concepto_NuevoDesdeElEditorSeFacturaConSuTasaDeIVA()
        {
            decimal[] iva = null;
            Principal.Abrir(f =>
            {
                frmComprobante fc = Principal.Documento<frmComprobante>(f);
                Ui.Cuando<frmCFDI>(e =>
                {
                    // The concept dialog handler is nested inside the editor handler because the
                    // dialog only opens from the editor's btnNuevoConcepto.
                    Ui.Cuando<welviza.engine.cfdv40.ui.dlgConcepto>(d => ConceptoTests.Llenar(d, "LAP01", "15000"));
                    Ui.Clic(e, "btnNuevoConcepto");
                    // No concept is chosen here, so the line uses whatever the combo holds once
                    // the new-concept dialog has closed.
                    Ui.Control<NumericUpDown>(e, "nudCantidad").Value = 1;
                    Ui.Clic(e, "btnAgregar");
                    Linea(e, 1, 1);
                    // The editor's private list of lines is read directly to get the IVA computed
                    // for each line.
                    iva = Ui.Campo<System.Collections.Generic.List<dcfd2>>(e, "lineas").Select(l => l.iva).ToArray();
                    // The editor is closed without saving; the test only checks the computed
                    // lines.
                    e.Close();
                });
                Ui.Menu(fc, "btnNewComprobante");
            });
            // The first line's 2400 is the new concept's price 15000 times the 0.16 rate, for
            // quantity 1.
            Assert.Equal(new[] { 2400m, 16m }, iva);
        }

        static cfd2 Ultimo()
        {
            Driver d = Principal.Base();
            cfd2 cfd = new cfd2();
            // A plain SQL text is run here instead of a query ID from the catalog.
            d.Load(cfd, Convert.ToInt32(d.Scalar("SELECT MAX(Sys_PK) FROM cfd2", Welviza.Driver.Core.Features.CommandType.CommandText)));
            return cfd;
        }

        static XmlDocument Xml(string base64)
        {
            XmlDocument x = new XmlDocument();
            // xml64 holds Base64-encoded UTF-8 XML text.
            x.LoadXml(Encoding.UTF8.GetString(Convert.FromBase64String(base64)));
            return x;
        }

        [Fact]
        public void Editor_FacturaNotaDeCreditoPagoYCartaPorte()
        {
            Servidores.Iniciar();
            Principal.Abrir(f =>
            {
                frmComprobante fc = Principal.Documento<frmComprobante>(f);
                cfd2 factura = Capturar(fc, "btnNewComprobante", e =>
                {
                    // Saving before choosing a client must be refused with a message, and the
                    // editor stays open for the rest of the capture.
                    Ui.Clic(e, "btnGuardar");
                    Assert.Contains(Ui.Mensajes, m => m.Contains("Seleccione el cliente."));
                    Cliente(e, 2);
                    Ui.Control<ComboBox>(e, "cmbMetodoPago").SelectedValue = "PPD";
                    Ui.Control<ComboBox>(e, "cmbFormaPago").SelectedValue = "99";
                    Linea(e, 1, 2);
                    Linea(e, 2, 1);
                });
                Assert.Equal("A", factura.serie);
                Assert.Equal(812m, factura.total);
                XmlDocument x = Xml(factura.xml64);
                Assert.Equal(2, x.GetElementsByTagName("Concepto", docfd.NsCfdi).Count);
                // The Total attribute is parsed with the invariant culture because XML numbers use
                // a dot decimal separator.
                Assert.Equal(812m, decimal.Parse(x.DocumentElement.GetAttribute("Total"), System.Globalization.CultureInfo.InvariantCulture));
                Assert.Equal("PPD", x.DocumentElement.GetAttribute("MetodoPago"));
                // The seal is checked by rebuilding the original string from the XML and verifying
                // it with the certificate on disk.
                Assert.True(docfd.Verificar(docfd.CadenaOriginalCFDI(x), x.DocumentElement.GetAttribute("Sello"), docfd.Certificado("SAT/EWE1709045U0.cer")));
                TimbradoTests.Timbrar(fc, factura.sys_pk);
                // The invoice is stamped first because the credit note and the payment both refer
                // to its UUID.
                string uuid = TimbradoTests.Leer(factura.sys_pk).folioSAT;

                cfd2 nota = Capturar(fc, "btnNotaCredito", e =>
                {
                    Cliente(e, 2);
                    Linea(e, 2, 1);
                    Documento(e, "btnRelacionado", uuid);
                });
                XmlDocument xn = Xml(nota.xml64);
                Assert.Equal("E", xn.DocumentElement.GetAttribute("TipoDeComprobante"));
                Assert.Equal("NC", nota.serie);
                XmlElement rel = (XmlElement)xn.GetElementsByTagName("CfdiRelacionados", docfd.NsCfdi)[0];
                // The relation type and the related UUID must be taken from the document chosen in
                // the search dialog.
                Assert.Equal("01", rel.GetAttribute("TipoRelacion"));
                Assert.Equal(uuid, ((XmlElement)rel.FirstChild).GetAttribute("UUID"));

                cfd2 pago = Capturar(fc, "btnComprobantePago", e =>
                {
                    Cliente(e, 2);
                    Documento(e, "btnDocumento", uuid);
                    DataGridView pagos = Ui.Control<DataGridView>(e, "dgvPagos");
                    // Half of the 812 total is entered as paid, and Refrescar recalculates the
                    // payment after the cell change.
                    pagos.Rows[0].Cells["importepagado"].Value = 406m;
                    Ui.Llamar(e, "Refrescar");
                });
                // After a refresh the payment is selected again, reopened with btnEditar and saved
                // unchanged before its stored XML is read.
                fc.update();
                Principal.Elegir(Principal.Lista(fc), pago.sys_pk);
                Ui.Cuando<frmCFDI>(e => Ui.Clic(e, "btnGuardar"));
                Ui.Menu(fc, "btnEditar");
                XmlDocument xp = Xml(TimbradoTests.Leer(pago.sys_pk).xml64);
                Assert.Equal("P", xp.DocumentElement.GetAttribute("TipoDeComprobante"));
                XmlElement docto = (XmlElement)xp.GetElementsByTagName("DoctoRelacionado", docfd.NsPago20)[0];
                Assert.Equal(uuid, docto.GetAttribute("IdDocumento"));
                // With 812 owed and 406 paid, the remaining balance is 812 − 406 = 406, and this
                // is the first installment.
                Assert.Equal(812m, decimal.Parse(docto.GetAttribute("ImpSaldoAnt"), System.Globalization.CultureInfo.InvariantCulture));
                Assert.Equal(406m, decimal.Parse(docto.GetAttribute("ImpSaldoInsoluto"), System.Globalization.CultureInfo.InvariantCulture));
                Assert.Equal("1", docto.GetAttribute("NumParcialidad"));
                Assert.Equal("02", docto.GetAttribute("ObjetoImpDR"));
                foreach (string n in new[] { "DR", "P" })
                {
                    XmlElement t = (XmlElement)xp.GetElementsByTagName("Traslado" + n, docfd.NsPago20)[0];
                    Assert.Equal("002|0.160000", t.GetAttribute("Impuesto" + n) + "|" + t.GetAttribute("TasaOCuota" + n));
                    // The paid 406 splits into a 350 base and a 56 tax, since 350 × 0.16 = 56 and
                    // 350 + 56 = 406. The check is repeated for the document level (DR) and the
                    // payment level (P).
                    Assert.Equal(new[] { 350m, 56m }, new[] { "Base" + n, "Importe" + n }.Select(a => decimal.Parse(t.GetAttribute(a), System.Globalization.CultureInfo.InvariantCulture)));
                }

                cfd2 traslado = Capturar(fc, "btnNewCartaPorte", e =>
                {
                    Cliente(e, 2);
                    Linea(e, 1, 10);
                    // The carta porte dialog handler is registered before btnCartaPorte opens it,
                    // and it fills in the transfer data before OK.
                    Ui.Cuando<dlgCartaPorte>(d =>
                    {
                        Ui.Control<ComboBox>(d, "cmbTipo").SelectedIndex = 1;
                        Ui.Control<TextBox>(d, "txtPeso").Text = "120 kg";
                        Ui.Control<CheckBox>(d, "chkVDNoAplica").Checked = true;
                        Ui.Control<CheckBox>(d, "chkINoAplica").Checked = true;
                        Ui.Control<TextBox>(d, "txtRecepcion").Text = "Guadalajara";
                        Ui.Control<TextBox>(d, "txtLugarentrega").Text = "Monterrey";
                        Ui.Control<TextBox>(d, "txtDescripcion").Text = "Tornillería";
                        Ui.Clic(d, "btnOk");
                    });
                    Ui.Clic(e, "btnCartaPorte");
                });
                Assert.Equal("T", Xml(traslado.xml64).DocumentElement.GetAttribute("TipoDeComprobante"));
                cartaporte carta = new cartaporte();
                // The carta porte is stored in its own row linked to the comprobante through
                // icfdi.
                Assert.True(Principal.Base().Load(carta, "icfdi = " + traslado.sys_pk));
                Assert.Equal("Monterrey", carta.lugar_entrega);
            });
        }

        [Fact]
        public void Editor_EditaUnComprobanteSinTimbrar()
        {
            Principal.Abrir(f =>
            {
                frmComprobante fc = Principal.Documento<frmComprobante>(f);
                cfd2 cfd = Capturar(fc, "btnNewComprobante", e => { Cliente(e, 1); Linea(e, 1, 1); });
                fc.update();
                // The saved comprobante is reselected in the refreshed list so btnEditar opens
                // that record.
                Principal.Elegir(Principal.Lista(fc), cfd.sys_pk);
                Ui.Cuando<frmCFDI>(e =>
                {
                    Linea(e, 2, 3);
                    Ui.Clic(e, "btnGuardar");
                });
                Ui.Menu(fc, "btnEditar");
                cfd2 editado = TimbradoTests.Leer(cfd.sys_pk);
                // Editing keeps the folio but adds a second line, so the detail has two rows and
                // the XML is regenerated with two concepts.
                Assert.Equal(cfd.folio, editado.folio);
                Assert.Equal(2, editado.detalle.Count);
                Assert.Equal(2, Xml(editado.xml64).GetElementsByTagName("Concepto", docfd.NsCfdi).Count);
                Assert.NotEqual(cfd.xml64, editado.xml64);
            });
        }
    }
}
