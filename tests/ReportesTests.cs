using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using eReporting.Viewer.Reporting;
using welviza.engine;
using welviza.engine.cfdv40;
using welviza.engine.fael;
using welviza.entityframework.fael;
using Welviza.Driver;
using Welviza.Driver.Core;
using Xunit;

namespace fael.Tests
{
    /// <summary>
    /// Renders reports and checks their PDF text. TextoPdf runs pdftotext on the file and returns
    /// what it prints. Carpeta gives each test a fresh output folder. One test prints a sealed
    /// invoice with a stamp added by hand, and another builds small .erpt packages in memory to
    /// exercise the parameter dialog. A third checks the error text for a missing template.
    /// ImpresionTests drives the list's preview, export and mail commands with stub servers and a
    /// local SMTP listener. It checks text both in the reader's page model and as pixels drawn on a
    /// bitmap.
    /// </summary>
    public class ReportesTests
    {
        internal static string TextoPdf(string pdf)
        {
            // Passing "-" as the output sends the text to standard output. The whole output is
            // read before WaitForExit, so a full pipe cannot block the child process.
            Process p = Process.Start(new ProcessStartInfo("pdftotext", "\"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true });
            string texto = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return texto;
        }

        internal static string Carpeta()
        {
            // Ends with a directory separator, so callers build file paths by plain concatenation.
            string c = Path.Combine(Path.GetTempPath(), "fael_rep_" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(c);
            return c;
        }

        /// <summary>Un CFDI sellado con un timbre agregado a mano.</summary>
        static string XmlTimbrado(Driver driver, out int pk)
        {
            string sellado;
            pk = TimbradoTests.Sellada(driver, 2, out sellado).sys_pk;
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(sellado);
            // Appends a stamp complement under the root. Its SelloCFD repeats the document's own
            // Sello, and the UUID is the one the PDF test looks for.
            XmlElement comp = doc.CreateElement("cfdi", "Complemento", docfd.NsCfdi);
            XmlElement tfd = doc.CreateElement("tfd", "TimbreFiscalDigital", docfd.NsTfd);
            tfd.SetAttribute("Version", "1.1"); tfd.SetAttribute("UUID", "ABCDEF12-3456-7890-ABCD-EF1234567890");
            tfd.SetAttribute("FechaTimbrado", "2026-03-02T10:16:00"); tfd.SetAttribute("SelloCFD", doc.DocumentElement.GetAttribute("Sello"));
            tfd.SetAttribute("NoCertificadoSAT", "30001000000500009999"); tfd.SetAttribute("SelloSAT", "c2F0");
            comp.AppendChild(tfd);
            doc.DocumentElement.AppendChild(comp);
            return doc.OuterXml;
        }

        [Fact]
        public void Factura_SeExportaAPdfConUUIDYTotal()
        {
            Driver driver = Datos.Base();
            int pk;
            string xml = XmlTimbrado(driver, out pk);
            Parameters pars = new Parameters();
            pars.Add("pNota", "Entrega en almacén");
            pars.Add("pBG", "-12156236"); pars.Add("pFC", "-1"); pars.Add("pSimbolo", "$"); pars.Add("pHidden", false);
            string carpeta = Carpeta();
            cReport rpt = new cReport(driver);
            // Renders the version 4.0 XML template for the invoice key with the stamped XML and
            // saves it as a PDF named after the file name given. On failure, the report's last
            // error becomes the assertion message.
            Assert.True(rpt.EjecutarReporte(cConfig.RutaFormatoXML("4.0", "", false), cReport.Action.SaveAS, pk, pars, "EWE1709045U0-A7", carpeta, null, "", xml), rpt.stLastError);
            string texto = TextoPdf(carpeta + "EWE1709045U0-A7.pdf");
            Assert.Contains("ABCDEF12-3456-7890-ABCD-EF1234567890", texto);
            // The PDF must show the UUID, the total, the note passed as pNota and an item line.
            Assert.Contains("$436.00", texto);
            Assert.Contains("Entrega en almacén", texto);
            Assert.Contains("Artículo E001", texto);
        }

        [Fact]
        public void Reporte_ConDialogoPasaElParametroDelScript()
        {
            const string etiqueta = "<Controls><Control><Type>Label</Type><Name>lblValor</Name><Text>Sucursal Norte</Text><Location>10,10</Location><Size>200,20</Size><FontName>DejaVu Sans</FontName>";
            const string parametro = "eRuntime.AddParameter('pElegido', eRuntime.GetValueControl('lblValor'));";
            // The dialog's OK script reads the label control and adds its text as pElegido, which
            // the report prints.
            Assert.Contains("Valor elegido: Sucursal Norte", Dialogo("<FontSize>8</FontSize><OnOK>aceptar()</OnOK></Dialogo1>" + etiqueta + "<FontSize>8</FontSize></Control></Controls>",
                "function aceptar() { " + parametro + " return true; }", false));
            // Un script que no devuelve nada deja aceptar; sin tamaño de letra el control se ve con el de omisión.
            Assert.Contains("Valor elegido: Sucursal Norte", Dialogo("<OnOK>aceptar()</OnOK></Dialogo1>" + etiqueta + "</Control></Controls>", "function aceptar() { " + parametro + " }", false));
            // Sin script el diálogo también se acepta; el paquete trae una subcarpeta.
            Assert.Contains("Valor elegido:", Dialogo("</Dialogo1>" + etiqueta + "</Control></Controls>", null, true));
        }

        /// <summary>Corre un reporte con el diálogo dado, lo acepta y devuelve el texto del PDF.</summary>
        static string Dialogo(string dialogo, string script, bool subcarpeta)
        {
            // Builds an .erpt package as a zip with the report layout, the dialog definition and,
            // when given, a script and a file in a subfolder. The dialogo fragment has to close
            // Dialogo1 itself and supply the Controls element.
            string paquete = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".erpt");
            using (ZipArchive zip = ZipFile.Open(paquete, ZipArchiveMode.Create))
            {
                Agregar(zip, "reporte.xml", "<Reporte><Bloque Alto=\"10\"><Texto X=\"0\" Y=\"0\" W=\"150\" H=\"5\" Valor=\"Valor elegido: {pElegido}\"/></Bloque></Reporte>");
                Agregar(zip, "dialog.xml", "<Dialogos><Dialogo1><Text>Parámetros</Text><FontName>DejaVu Sans</FontName>" + dialogo + "</Dialogos>");
                if (script != null)
                    Agregar(zip, "functions.js", script);
                if (subcarpeta)
                    Agregar(zip, "imagenes/nota.txt", "x");
            }
            string carpeta = Carpeta();
            bool ok = false;
            cReport rpt = new cReport(Datos.Base());
            Ui.Ejecutar(() =>
            {
                // Clicks Aceptar. If the dialog did not accept, it is closed anyway so the report
                // call returns, and the PDF check then fails.
                Ui.Cuando("Dialog", d => { Ui.Controles<Button>(d).First(b => b.Text == "&Aceptar").PerformClick(); if (d.DialogResult != DialogResult.OK) d.Close(); });
                ok = rpt.EjecutarReporte(paquete, cReport.Action.SaveAS, 0, new Parameters(), "dialogo", carpeta);
            });
            Assert.True(ok, rpt.stLastError);
            Assert.True(File.Exists(carpeta + "dialogo.pdf"), "El diálogo no se aceptó.");
            return TextoPdf(carpeta + "dialogo.pdf");
        }

        static void Agregar(ZipArchive zip, string nombre, string texto)
        {
            // Writes UTF-8 without a byte order mark.
            using (StreamWriter w = new StreamWriter(zip.CreateEntry(nombre).Open(), new UTF8Encoding(false)))
                w.Write(texto);
        }

        [Fact]
        public void PlantillaFaltante_SeReportaEnStLastError()
        {
            cReport rpt = new cReport(Datos.Base());
            // A package path that does not exist must make the run return false and leave a
            // non-empty error.
            Assert.False(rpt.EjecutarReporte(Path.Combine(Path.GetTempPath(), "no_existe.erpt"), cReport.Action.SaveAS, 1, null, "x", Carpeta()));
            Assert.False(string.IsNullOrEmpty(rpt.stLastError));
        }
    }
}

namespace fael.Tests
{
    using welviza.ui.fael.catalogs.Comprobantes;
    using eReporting.Viewer.Reporting.Reader;

    public class ImpresionTests
    {
        /// <summary>Los textos de las páginas que armó el lector.</summary>
        static string Textos(ctrlReader lector)
        {
            StringBuilder sb = new StringBuilder();
            // Reads the reader's private page list, each page's elements and each element's text
            // through reflection, one line per element.
            foreach (object pagina in Ui.Campo<System.Collections.IList>(lector, "Paginas"))
                foreach (object el in Ui.Campo<System.Collections.IList>(pagina, "Elementos"))
                    sb.AppendLine(Ui.Campo<string>(el, "Texto"));
            return sb.ToString();
        }

        [Fact]
        public void Lista_VistaPreviaExportaYEnviaPorCorreo()
        {
            Servidores.Iniciar();
            LocalConfig local = new LocalConfig(new password());
            // Turns on report preview and the mail option in the local settings for this test.
            // They are set back to 0 at the end.
            local.ViewReport = 1;
            local.ShowEmail = 1;
            local.Save();
            // A local SMTP listener on port 2525 captures the mail that the test later inspects.
            using (Smtp smtp = new Smtp(2525))
                Principal.Abrir(f =>
                {
                    Driver driver = Principal.Base();
                    frmComprobante fc = Principal.Documento<frmComprobante>(f);
                    string xml;
                    cfd2 cfd = TimbradoTests.Sellada(driver, 2, out xml);
                    TimbradoTests.Timbrar(fc, cfd.sys_pk);
                    string uuid = TimbradoTests.Leer(cfd.sys_pk).folioSAT;
                    fc.update();
                    Principal.Elegir(Principal.Lista(fc), cfd.sys_pk);
                    SplitContainer contenedor = Ui.Campo<SplitContainer>(fc, "Contenedor");
                    // Selecting a row puts a reader in the right-hand panel, and the last one is
                    // the current one.
                    ctrlReader panel = contenedor.Panel2.Controls.OfType<ctrlReader>().Last();
                    Assert.Contains(uuid, Textos(panel));
                    // El texto se dibuja: en el área del elemento del UUID, pintada la página en un mapa de bits, hay tinta.
                    object uuidEl = Ui.Campo<System.Collections.IList>(Ui.Campo<System.Collections.IList>(panel, "Paginas")[0], "Elementos").Cast<object>().First(el => (Ui.Campo<string>(el, "Texto") ?? "").Contains(uuid));
                    System.Drawing.RectangleF r = Ui.Campo<System.Drawing.RectangleF>(uuidEl, "Rect");
                    using (System.Drawing.Bitmap b = new System.Drawing.Bitmap(900, 1200))
                    {
                        float px;
                        using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(b))
                        {
                            g.Clear(System.Drawing.Color.White);
                            // Converts millimetres to pixels at the bitmap's DPI, since the
                            // conversion treats Rect as millimetres. At 96 dpi one millimetre is
                            // about 3.78 px, so an element 10 mm wide spans about 37 px.
                            px = g.DpiX / 25.4f;
                            Ui.Llamar(panel, "Pintar", g, 0);
                        }
                        int tinta = 0;
                        // Counts dark pixels, those with brightness below 0.5, inside the UUID
                        // element's area. More than 20 shows text was actually drawn there.
                        for (int x = (int)(r.Left * px); x < (int)(r.Right * px); x++)
                            for (int y = (int)(r.Top * px); y < (int)(r.Bottom * px); y++)
                                if (b.GetPixel(x, y).GetBrightness() < 0.5f) tinta++;
                        Assert.True(tinta > 20, "Sin texto en el área del UUID: " + tinta);
                    }

                    int paginas = 0;
                    // The preview dialog's reader must hold exactly one page before the dialog is
                    // closed.
                    Ui.Cuando<dlgReader>(d => { paginas = Ui.Campo<System.Collections.IList>(d.Controls.OfType<ctrlReader>().Single(), "Paginas").Count; d.Close(); });
                    Ui.Menu(fc, "tsPreview");
                    Assert.Equal(1, paginas);

                    string carpeta = ReportesTests.Carpeta();
                    // The export asks for a folder, so the path is given without its trailing
                    // separator. It must produce one PDF and one XML.
                    UiDialogos.ElegirRuta(carpeta.TrimEnd(Path.DirectorySeparatorChar));
                    Ui.Menu(fc, "tsExport");
                    Assert.Contains("Comprobante exportado correctamente.", Ui.Mensajes);
                    string pdf = Directory.GetFiles(carpeta, "*.pdf").Single();
                    Assert.Contains(uuid, ReportesTests.TextoPdf(pdf));
                    Assert.Single(Directory.GetFiles(carpeta, "*.xml"));

                    // Adds a CC address in the recipients dialog. The captured mail must list the
                    // client in To and this address in Cc, with both attachments.
                    Ui.Cuando<welviza.ui.fael.catalogs.dlgDestinatarios>(d => { Ui.Control<TextBox>(d, "txtCC").Text = "contador@example.com"; Ui.Clic(d, "btnAceptar"); });
                    Ui.Menu(fc, "tsMail");
                    Assert.Contains("Correo enviado correctamente.", Ui.Mensajes);
                    string recibido = smtp.Recibido("contador@example.com");
                    Assert.Contains("To: cliente@example.com", recibido);
                    Assert.Contains("Cc: contador@example.com", recibido);
                    Assert.Contains(".pdf", recibido);
                    Assert.Contains(".xml", recibido);
                });
            // Sets both settings back so later tests start without preview or mail.
            local.ViewReport = 0;
            local.ShowEmail = 0;
            local.Save();
        }
    }
}
