/*
 * Tests building, sealing and reading CFDI 4.0. Factura saves and reloads an invoice, Emisor and
 * Cliente load the parties with their addresses, and Motor builds a docfd engine from the
 * GlobalConfig paths. The tests turn entities into a Comprobante with cComprobante, write and seal
 * it with GenerarXML, and then check the file by XPath through Ns: amounts, catalog keys, the
 * cadena original and the seal. The last test reads a timbre back with
 * StampingService.GetXMLCFDIInfo.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using welviza.engine;
using welviza.engine.cfdv40;
using welviza.engine.cfdv40.ui;
using welviza.engine.fael;
using welviza.entityframework.fael;
using Welviza.Driver;
using Welviza.Driver.Core;
using Xunit;

namespace fael.Tests
{
    public class CfdiTests
    {
        /// <summary>
        /// A namespace manager shared by the tests. It maps the cfdi, pago20 and tfd prefixes to
        /// docfd's namespace URIs for every XPath query.
        /// </summary>
        internal static readonly XmlNamespaceManager Ns = Espacios();

        static XmlNamespaceManager Espacios()
        {
            XmlNamespaceManager ns = new XmlNamespaceManager(new NameTable());
            ns.AddNamespace("cfdi", docfd.NsCfdi);
            ns.AddNamespace("pago20", docfd.NsPago20);
            ns.AddNamespace("tfd", docfd.NsTfd);
            return ns;
        }

        /// <summary>
        /// The rate is a fraction, and IVA is computed only when it is positive, so a negative rate
        /// gives 0. For example, Linea("P001", 2, 100, 0.16m, 0.10m) gives subtotal 200, IVA 32 and
        /// ISR retention 20.
        /// </summary>
        internal static dcfd2 Linea(string codigo, decimal cantidad, decimal precio, decimal tasa, decimal tasaIsr)
        {
            dcfd2 d = new dcfd2();
            d.codigo = codigo; d.descripcion = "Artículo " + codigo; d.iconcepto = 1; d.clvprodserv = "Item31161500";
            d.cantidad = cantidad; d.valorunitario = precio; d.subtotal = cantidad * precio; d.unidad = "Pieza"; d.clvunidad = "H87";
            d.tasa = tasa; d.iva = tasa > 0 ? cantidad * precio * tasa : 0; d.c_ObjetoImp = "02";
            d.tasa_isr = tasaIsr; d.ret_isr = cantidad * precio * tasaIsr;
            return d;
        }

        /// <summary>Una factura guardada: dos líneas con IVA 16% (una con retención de ISR) y una exenta.</summary>
        internal static cfd2 Factura(Driver driver, int cliente)
        {
            // Totals of the three lines: subtotal 200 + 150 + 50 = 400; IVA 32 + 24 = 56, since
            // the exempt line adds none; retained ISR 20; total 400 + 56 − 20 = 436. The invoice
            // is reloaded after saving so the caller gets it as stored.
            cfd2 cfd = new cfd2();
            cfd.version = "4.0"; cfd.serie = "A"; cfd.folio = "7"; cfd.fecha = new DateTime(2026, 3, 2, 10, 15, 0);
            cfd.icliente = cliente; cfd.emisor = 1; cfd.tipocambio = 1; cfd.tipocfdi = 1;
            cfd.formapago = "01"; cfd.metodopago = "PUE"; cfd.clv_usocfdi = "G03"; cfd.desc_usocfdi = "Gastos en general."; cfd.clv_regimen = "Item601";
            cfd.detalle = new List<Entity> { Linea("P001", 2, 100, 0.16m, 0.10m), Linea("P002", 1, 150, 0.16m, 0), Linea("E001", 1, 50, -1, 0) };
            cfd.subtotal = 400; cfd.iva = 56; cfd.retisr = 20; cfd.total = 436;
            cfd.cfdi_relacionado = new List<Entity>(); cfd.impuestoslocales = new List<Entity>(); cfd.cfdi_pago = new List<Entity>();
            Assert.True(driver.Save(cfd), driver.LastError);
            cfd2 leido = new cfd2();
            Assert.True(driver.Load(leido, cfd.sys_pk), driver.LastError);
            return leido;
        }

        internal static emisor Emisor(Driver driver)
        {
            emisor em = new emisor();
            Assert.True(driver.Load(em, 1), driver.LastError);
            // Loading the issuer fills only the key of its expedition address, so the address is
            // loaded separately. That load's result is not asserted.
            driver.Load(em.idomicilioexpedicion, em.idomicilioexpedicion.sys_pk);
            return em;
        }

        internal static cliente Cliente(Driver driver, int pk)
        {
            cliente c = new cliente();
            Assert.True(driver.Load(c, pk), driver.LastError);
            // As for the issuer, the client's address is loaded in a second step.
            driver.Load(c.idomicilio, c.idomicilio.sys_pk);
            return c;
        }

        internal static docfd Motor(GlobalConfig global, string pwdKey = null)
        {
            // pwdKey replaces the stored private-key password, which lets a test try a wrong one.
            return new docfd(cConfig.pathrepository + "\\SAT", global.RutaFacturas, global.RutaCertificado, global.RutaKey, pwdKey ?? global.ContraseniaPrivateKey, cConfig.pathrepository, global.ServidorTimbrado, cConfig.FromApp);
        }

        [Fact]
        public void Comprobante_SeEscribeYSellaConElCSD()
        {
            Driver driver = Datos.Base();
            GlobalConfig global = new GlobalConfig(driver, new password(), "");
            // Sealing below depends on GlobalConfig giving this password for the test database.
            Assert.Equal("12345678a", global.ContraseniaPrivateKey);
            cfd2 cfd = Factura(driver, 2);
            // Una línea que no es objeto de impuesto no suma su IVA al resumen.
            dcfd2 sinObjeto = Linea("S001", 1, 100, 0.16m, 0);
            // S001 keeps the 16 of IVA from Linea, but ObjetoImp 01 must keep it out of the
            // summary. The Traslado base stays 350 (200 + 150) and the total transferred stays 56.
            sinObjeto.c_ObjetoImp = "01";
            cfd.detalle.Add(sinObjeto);
            Comprobante c = new Comprobante();
            cComprobante.CreateComprobante(c, cfd, Emisor(driver), Cliente(driver, 2), "MXN", 1, global, 2, driver);
            // XmlSerializer writes an optional value only when its matching Specified flag is
            // true. Without these flags FormaPago and MetodoPago would be left out of the XML.
            c.TipoDeComprobante = c_TipoDeComprobante.I; c.FormaPago = c_FormaPago.Item01; c.FormaPagoSpecified = true;
            c.MetodoPago = c_MetodoPago.PUE; c.MetodoPagoSpecified = true;

            string archivo = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            docfd d = Motor(global);
            string xml = d.GenerarXML(c, archivo);
            Assert.True(xml != "", d.stLastError);
            XmlDocument doc = new XmlDocument();
            doc.Load(archivo);
            XmlElement raiz = doc.DocumentElement;
            Assert.Equal(docfd.NsCfdi, raiz.NamespaceURI);
            Assert.Equal("30001000000500000001", raiz.GetAttribute("NoCertificado"));
            Assert.Equal("2026-03-02T10:15:00", raiz.GetAttribute("Fecha"));
            Assert.Equal("I", raiz.GetAttribute("TipoDeComprobante"));
            Assert.Equal(436m, decimal.Parse(raiz.GetAttribute("Total"), System.Globalization.CultureInfo.InvariantCulture));
            Assert.Equal(4, raiz.SelectNodes("cfdi:Conceptos/cfdi:Concepto", Ns).Count);
            // The catalog value Item31161500 is written without its Item prefix; the same happens
            // with Item601 for RegimenFiscal below.
            Assert.Equal("31161500", ((XmlElement)raiz.SelectSingleNode("cfdi:Conceptos/cfdi:Concepto", Ns)).GetAttribute("ClaveProdServ"));
            // The line with a negative rate, E001, comes out as an exempt Traslado.
            Assert.Equal("Exento", ((XmlElement)raiz.SelectSingleNode("cfdi:Conceptos/cfdi:Concepto[@NoIdentificacion='E001']/cfdi:Impuestos/cfdi:Traslados/cfdi:Traslado", Ns)).GetAttribute("TipoFactor"));
            // ISR (001) retention 20 is 10% of P001's 200.
            Assert.Equal(20m, decimal.Parse(((XmlElement)raiz.SelectSingleNode("cfdi:Impuestos/cfdi:Retenciones/cfdi:Retencion[@Impuesto='001']", Ns)).GetAttribute("Importe"), System.Globalization.CultureInfo.InvariantCulture));
            Assert.Equal(56m, decimal.Parse(((XmlElement)raiz.SelectSingleNode("cfdi:Impuestos", Ns)).GetAttribute("TotalImpuestosTrasladados"), System.Globalization.CultureInfo.InvariantCulture));
            Assert.Equal(350m, decimal.Parse(((XmlElement)raiz.SelectSingleNode("cfdi:Impuestos/cfdi:Traslados/cfdi:Traslado[@TasaOCuota='0.160000']", Ns)).GetAttribute("Base"), System.Globalization.CultureInfo.InvariantCulture));
            Assert.Equal("601", ((XmlElement)raiz.SelectSingleNode("cfdi:Emisor", Ns)).GetAttribute("RegimenFiscal"));

            string cadena = docfd.CadenaOriginalCFDI(doc);
            // The cadena original starts with "||" and then Version, Serie, Folio, Fecha,
            // FormaPago and NoCertificado, in that order.
            Assert.StartsWith("||4.0|A|7|2026-03-02T10:15:00|01|30001000000500000001|", cadena);
            Assert.True(docfd.Verificar(cadena, raiz.GetAttribute("Sello"), docfd.Certificado(global.RutaCertificado)));
            // After sealing, changing Total must make verification fail, because the seal covers
            // the cadena original.
            raiz.SetAttribute("Total", "999.00");
            Assert.False(docfd.Verificar(docfd.CadenaOriginalCFDI(doc), raiz.GetAttribute("Sello"), docfd.Certificado(global.RutaCertificado)));

            docfd mala = Motor(global, "otra");
            // A wrong password makes GenerarXML return "" and put a message about the password in
            // stLastError.
            Assert.Equal("", mala.GenerarXML(c, archivo + ".2"));
            Assert.Contains("contraseña", mala.stLastError);
        }

        [Fact]
        public void ComprobantePago_LlevaElComplementoConSaldos()
        {
            Driver driver = Datos.Base();
            GlobalConfig global = new GlobalConfig(driver, new password(), "");
            cfd2 cfd = new cfd2();
            cfd.version = "4.0"; cfd.serie = "P"; cfd.folio = "1"; cfd.fecha = new DateTime(2026, 4, 1, 9, 0, 0);
            cfd.clv_regimen = "Item601"; cfd.nocertificado = global.NoCertificado; cfd.cfdi_relacionado = new List<Entity>();
            cfd2_pago pago = new cfd2_pago();
            pago.fecha = new DateTime(2026, 3, 31, 12, 0, 0); pago.formapago = "03"; pago.moneda = "MXN"; pago.tipocambio = 1; pago.monto = 700;
            pago.detalle_pago = new List<Entity>();
            // The first document is paid in full, 500 of 500, leaving a balance of 0. The second
            // is paid 200 of 1000, leaving 800. 500 + 200 matches the payment's amount of 700.
            // ObjetoImpDR 01 keeps these documents out of the tax totals.
            foreach (var doc in new[] { new { uuid = Guid.NewGuid().ToString().ToUpper(), ant = 500m, pagado = 500m }, new { uuid = Guid.NewGuid().ToString().ToUpper(), ant = 1000m, pagado = 200m } })
            {
                cfd2_detalle_pago det = new cfd2_detalle_pago();
                det.id_documento = doc.uuid; det.folio = "1"; det.serie = "A"; det.moneda = "MXN"; det.tipocambio = 1; det.parcialidad = 1;
                det.saldoanterior = doc.ant; det.importepagado = doc.pagado; det.saldoinsoluto = doc.ant - doc.pagado; det.c_ObjetoImpDR = "01";
                det.detalle_impuestodr = new List<Entity>();
                pago.detalle_pago.Add(det);
            }
            // Un pago en dólares con IVA: los totales del recibo van en pesos.
            cfd2_pago usd = new cfd2_pago();
            // A payment of 116 USD at exchange rate 20. Its document is also in USD, so the
            // document's rate is 1, and the IVA is base 100, tax 16.
            usd.fecha = pago.fecha; usd.formapago = "03"; usd.moneda = "USD"; usd.tipocambio = 20; usd.monto = 116;
            cfd2_detalle_pago detUsd = new cfd2_detalle_pago();
            detUsd.id_documento = Guid.NewGuid().ToString().ToUpper(); detUsd.folio = "2"; detUsd.serie = "A"; detUsd.moneda = "USD"; detUsd.tipocambio = 1; detUsd.parcialidad = 1;
            detUsd.saldoanterior = 116; detUsd.importepagado = 116; detUsd.c_ObjetoImpDR = "02";
            detUsd.detalle_impuestodr = new List<Entity> { new detalle_pago_impuestodr { EsTraslado = true, Impuesto = "002", TipoFactor = "Tasa", TasaCuota = 0.16m, Base = 100, Importe = 16 } };
            usd.detalle_pago = new List<Entity> { detUsd };
            Comprobante c = new Comprobante();
            cComprobante.CreateComprobantePago(c, cfd, Emisor(driver), Cliente(driver, 2), 2, driver, new List<cfd2_pago> { pago, usd });
            string archivo = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            docfd d = Motor(global);
            Assert.True(d.GenerarXML(c, archivo) != "", d.stLastError);
            XmlDocument x = new XmlDocument();
            x.Load(archivo);
            XmlElement pagos = (XmlElement)x.SelectSingleNode("/cfdi:Comprobante/cfdi:Complemento/pago20:Pagos", Ns);
            Assert.NotNull(pagos);
            Assert.Equal("P", x.DocumentElement.GetAttribute("TipoDeComprobante"));
            XmlElement totales = (XmlElement)pagos.SelectSingleNode("pago20:Totales", Ns);
            // The totals are in pesos. MontoTotalPagos = 700 + 116 × 20 = 3020. The IVA base is
            // 100 × 20 = 2000 and the IVA is 16 × 20 = 320.
            Assert.Equal(3020m, decimal.Parse(totales.GetAttribute("MontoTotalPagos"), System.Globalization.CultureInfo.InvariantCulture));
            Assert.Equal(2000m, decimal.Parse(totales.GetAttribute("TotalTrasladosBaseIVA16"), System.Globalization.CultureInfo.InvariantCulture));
            Assert.Equal(320m, decimal.Parse(totales.GetAttribute("TotalTrasladosImpuestoIVA16"), System.Globalization.CultureInfo.InvariantCulture));
            // XPath positions start at 1, so Pago[1] is the MXN payment with the two documents.
            XmlNodeList docs = pagos.SelectNodes("pago20:Pago[1]/pago20:DoctoRelacionado", Ns);
            Assert.Equal(2, docs.Count);
            Assert.Equal(0m, decimal.Parse(((XmlElement)docs[0]).GetAttribute("ImpSaldoInsoluto"), System.Globalization.CultureInfo.InvariantCulture));
            Assert.Equal(800m, decimal.Parse(((XmlElement)docs[1]).GetAttribute("ImpSaldoInsoluto"), System.Globalization.CultureInfo.InvariantCulture));
            // The complement's totals must appear in the cadena original, and the seal must verify
            // over it.
            Assert.Contains("|" + ((XmlElement)pagos.SelectSingleNode("pago20:Totales", Ns)).GetAttribute("MontoTotalPagos") + "|", docfd.CadenaOriginalCFDI(x));
            Assert.True(docfd.Verificar(docfd.CadenaOriginalCFDI(x), x.DocumentElement.GetAttribute("Sello"), docfd.Certificado(global.RutaCertificado)));
        }

        [Fact]
        public void GetXMLCFDIInfo_LeeElTimbre()
        {
            // A minimal comprobante that has only Version, Sello, Total and a timbre is enough for
            // GetXMLCFDIInfo.
            string xml = "<cfdi:Comprobante xmlns:cfdi=\"http://www.sat.gob.mx/cfd/4\" xmlns:tfd=\"http://www.sat.gob.mx/TimbreFiscalDigital\" Version=\"4.0\" Sello=\"abc\" Total=\"10\">"
                + "<cfdi:Complemento><tfd:TimbreFiscalDigital Version=\"1.1\" UUID=\"11111111-2222-3333-4444-555555555555\" FechaTimbrado=\"2026-03-02T10:16:00\" RfcProvCertif=\"SPR190613I52\" SelloCFD=\"abc\" NoCertificadoSAT=\"30001000000500009999\" SelloSAT=\"xyz\"/></cfdi:Complemento></cfdi:Comprobante>";
            string archivo = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            File.WriteAllText(archivo, xml);
            welviza.servicios.timbrado.Cfdi40.StampingService s = new welviza.servicios.timbrado.Cfdi40.StampingService("", "", "", "", "", "", "", "");
            Assert.True(s.GetXMLCFDIInfo(archivo), s.stLastError);
            Assert.Equal("11111111-2222-3333-4444-555555555555", s.UUID);
            Assert.Equal(new DateTime(2026, 3, 2, 10, 16, 0), s.FechaTimbrado);
            Assert.Equal("30001000000500009999", s.noCertificadoSAT);
            Assert.Equal("xyz", s.selloSAT);
            Assert.Equal("1.1", s.Version);
            // The comprobante's cadena original is built from Version and Total only; Sello and
            // the timbre do not enter it.
            Assert.Equal("||4.0|10||", s.CadenaOriginal);
            File.WriteAllText(archivo, "<otro/>");
            // A document without a Comprobante and timbre makes the method return false.
            Assert.False(s.GetXMLCFDIInfo(archivo));
        }
    }
}
