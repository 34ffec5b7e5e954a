/*
 * Tests the CFDI reading and validation tools. cLoad.readXML is given a stamped CFDI 4.0, a CFDI
 * 3.2, and damaged copies of the 4.0 sample, and each test checks the values it extracts or its
 * stLastError. cValidate is run against a one-element XSD to show that each check reads the XML
 * again and releases both files. The Cfdi constant is the shared sample; two tests derive faulty
 * documents from it by replacing text.
 */
using System.IO;
using welviza.engine.cfd.tools;
using Xunit;

namespace fael.Tests
{
    public class CfdToolsTests
    {
        /// <summary>
        /// The amounts are consistent: the concepts are 2 × 100 = 200 and 1 × 100 = 100, which
        /// gives a subtotal of 300. 16% IVA on a base of 300 is 48, and the total is 348. The
        /// timbre's UUID and NoCertificadoSAT are the values the first test reads back.
        /// </summary>
        const string Cfdi = @"<?xml version=""1.0"" encoding=""utf-8""?>
<cfdi:Comprobante xmlns:cfdi=""http://www.sat.gob.mx/cfd/4"" xmlns:tfd=""http://www.sat.gob.mx/TimbreFiscalDigital"" Version=""4.0"" Serie=""A"" Folio=""7"" Fecha=""2026-01-15T10:20:30"" Sello=""c2VsbG8="" FormaPago=""01"" NoCertificado=""30001000000500003416"" Certificado=""Y2Vy"" SubTotal=""300.00"" Moneda=""MXN"" Total=""348.00"" TipoDeComprobante=""I"" Exportacion=""01"" MetodoPago=""PUE"" LugarExpedicion=""45079"">
  <cfdi:Emisor Rfc=""EWE1709045U0"" Nombre=""EMISOR DE PRUEBAS"" RegimenFiscal=""601""/>
  <cfdi:Receptor Rfc=""XAXX010101000"" Nombre=""PUBLICO EN GENERAL"" DomicilioFiscalReceptor=""45079"" RegimenFiscalReceptor=""616"" UsoCFDI=""S01""/>
  <cfdi:Conceptos>
    <cfdi:Concepto ClaveProdServ=""01010101"" Cantidad=""2"" ClaveUnidad=""H87"" Unidad=""Pieza"" Descripcion=""Tornillo"" ValorUnitario=""100.00"" Importe=""200.00"" ObjetoImp=""02""/>
    <cfdi:Concepto ClaveProdServ=""01010101"" Cantidad=""1"" ClaveUnidad=""E48"" Unidad=""Servicio"" Descripcion=""Instalación"" ValorUnitario=""100.00"" Importe=""100.00"" ObjetoImp=""02""/>
  </cfdi:Conceptos>
  <cfdi:Impuestos TotalImpuestosTrasladados=""48.00"">
    <cfdi:Traslados>
      <cfdi:Traslado Base=""300.00"" Impuesto=""002"" TipoFactor=""Tasa"" TasaOCuota=""0.160000"" Importe=""48.00""/>
    </cfdi:Traslados>
  </cfdi:Impuestos>
  <cfdi:Complemento>
    <tfd:TimbreFiscalDigital Version=""1.1"" UUID=""5FB2822E-396D-4725-8521-CDC4BDD20CCF"" FechaTimbrado=""2026-01-15T10:21:00"" RfcProvCertif=""SPR190613I52"" SelloCFD=""c2VsbG8="" NoCertificadoSAT=""30001000000500003456"" SelloSAT=""c2F0""/>
  </cfdi:Complemento>
</cfdi:Comprobante>";

        [Fact]
        public void ReadXml_LeeUnCfdi40Timbrado()
        {
            // A unique name in the temp folder keeps parallel runs from colliding. Here readXML
            // gets the file path with its first flag true; the tests below pass the XML text with
            // false.
            string path = Path.Combine(Path.GetTempPath(), "cfdi40_" + System.Guid.NewGuid() + ".xml");
            File.WriteAllText(path, Cfdi);
            xmlValues v = new cLoad().readXML(path, true, true);
            Assert.True(string.IsNullOrEmpty(v.stLastError), v.stLastError);
            Assert.Equal("4.0", v.VersionCFD);
            Assert.Equal("EWE1709045U0", v.emisor_rfc);
            Assert.Equal("XAXX010101000", v.receptor_rfc);
            Assert.Equal(2, v.Detalle.Count);
            Assert.Equal("Instalación", v.Detalle[1].Descripcion);
            Assert.Equal(348m, v.total);
            Assert.Equal(48m, v.impuestosTrasladados);
            Assert.Equal("5FB2822E-396D-4725-8521-CDC4BDD20CCF", v.UUID);
            Assert.Equal("30001000000500003456", v.noCertificadoSAT);
            File.Delete(path);
        }

        [Fact]
        public void ReadXml_Cfd32TomaElDomicilioFiscalYLaVersionDelComprobante()
        {
            // A 3.2 document uses lowercase attributes and has two issuer addresses. The test
            // expects the fiscal address (Av. Fiscal), not ExpedidoEn. It also expects Version
            // from the comprobante's 3.2, not from the timbre's 1.0.
            string xml = @"<cfdi:Comprobante xmlns:cfdi=""http://www.sat.gob.mx/cfd/3"" xmlns:tfd=""http://www.sat.gob.mx/TimbreFiscalDigital"" version=""3.2"" serie=""A"" folio=""3"" fecha=""2016-05-10T09:00:00"" sello=""c2VsbG8="" formaDePago=""Pago en una sola exhibición"" noCertificado=""30001000000300023708"" certificado=""Y2Vy"" subTotal=""100.00"" total=""116.00"" tipoDeComprobante=""ingreso"" metodoDePago=""01"" LugarExpedicion=""Zapopan"">
  <cfdi:Emisor rfc=""EWE1709045U0"" nombre=""EMISOR DE PRUEBAS"">
    <cfdi:DomicilioFiscal calle=""Av. Fiscal"" municipio=""Guadalajara"" estado=""Jalisco"" pais=""México"" codigoPostal=""44100""/>
    <cfdi:ExpedidoEn calle=""Calle Sucursal"" municipio=""Zapopan"" estado=""Jalisco"" pais=""México"" codigoPostal=""45079""/>
    <cfdi:RegimenFiscal Regimen=""General de Ley""/>
  </cfdi:Emisor>
  <cfdi:Receptor rfc=""XAXX010101000"" nombre=""PUBLICO EN GENERAL""/>
  <cfdi:Conceptos>
    <cfdi:Concepto cantidad=""1"" unidad=""Pieza"" descripcion=""Tornillo"" valorUnitario=""100.00"" importe=""100.00""/>
  </cfdi:Conceptos>
  <cfdi:Impuestos totalImpuestosTrasladados=""16.00""><cfdi:Traslados><cfdi:Traslado impuesto=""IVA"" tasa=""16.00"" importe=""16.00""/></cfdi:Traslados></cfdi:Impuestos>
  <cfdi:Complemento><tfd:TimbreFiscalDigital version=""1.0"" UUID=""6F1A2B3C-0000-4000-8000-000000000032"" FechaTimbrado=""2016-05-10T09:01:00"" selloCFD=""c2VsbG8="" noCertificadoSAT=""00001000000300000000"" selloSAT=""c2F0""/></cfdi:Complemento>
</cfdi:Comprobante>";
            xmlValues v = new cLoad().readXML(xml, false, true);
            Assert.True(string.IsNullOrEmpty(v.stLastError), v.stLastError);
            Assert.Equal("3.2", v.Version);
            Assert.Equal("Av. Fiscal", v.DomicilioEmisor.calle);
            Assert.Equal("6F1A2B3C-0000-4000-8000-000000000032", v.UUID);
        }

        [Fact]
        public void Validate_CadaRevisionLeeElArchivoYLoLibera()
        {
            // The schema declares element a with an int attribute n, and the XML sets n="x", so
            // every ValidateStruct call must return false.
            string xsd = Path.GetTempFileName(), xml = Path.GetTempFileName();
            File.WriteAllText(xsd, @"<xs:schema xmlns:xs=""http://www.w3.org/2001/XMLSchema""><xs:element name=""a""><xs:complexType><xs:attribute name=""n"" type=""xs:int""/></xs:complexType></xs:element></xs:schema>");
            File.WriteAllText(xml, @"<?xml version=""1.0"" encoding=""utf-8""?><a n=""x""/>");
            cValidate val = new cValidate(xml);
            Assert.True(val.isUTF8());
            // Opening with FileShare.None succeeds only if cValidate left no handle open on the
            // XML after its constructor and isUTF8.
            using (new FileStream(xml, FileMode.Open, FileAccess.ReadWrite, FileShare.None)) { }
            Assert.False(val.ValidateStruct(new System.Collections.Generic.List<string> { xsd }));
            // The second call must fail the same way, which shows that the file is read again on
            // each check and not taken from the first result.
            Assert.False(val.ValidateStruct(new System.Collections.Generic.List<string> { xsd }), val.stLastError);
            // The exclusive open of the XSD checks that validation also released the schema file.
            using (new FileStream(xsd, FileMode.Open, FileAccess.ReadWrite, FileShare.None)) { }
        }

        [Fact]
        public void ReadXml_RechazaUnXmlMalFormado()
        {
            // Removing the closing Conceptos tag makes the document malformed. The only
            // requirement is that stLastError is set.
            xmlValues v = new cLoad().readXML(Cfdi.Replace("</cfdi:Conceptos>", ""), false, false);
            Assert.False(string.IsNullOrEmpty(v.stLastError));
        }

        [Fact]
        public void ReadXml_SinSelloFallaConSuMotivo()
        {
            // The pattern matches only the root's Sello attribute. The timbre's SelloCFD has "CFD"
            // before the equals sign, so it is left in place.
            xmlValues v = new cLoad().readXML(Cfdi.Replace(@"Sello=""c2VsbG8="" ", ""), false, false);
            Assert.Equal("Error al obtener atributo Sello", v.stLastError);
        }
    }
}
