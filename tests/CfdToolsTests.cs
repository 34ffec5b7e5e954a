using System.IO;
using welviza.engine.cfd.tools;
using Xunit;

namespace fael.Tests
{
    public class CfdToolsTests
    {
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
        public void ReadXml_RechazaUnXmlMalFormado()
        {
            xmlValues v = new cLoad().readXML(Cfdi.Replace("</cfdi:Conceptos>", ""), false, false);
            Assert.False(string.IsNullOrEmpty(v.stLastError));
        }

        [Fact]
        public void ReadXml_SinSelloFallaConSuMotivo()
        {
            xmlValues v = new cLoad().readXML(Cfdi.Replace(@"Sello=""c2VsbG8="" ", ""), false, false);
            Assert.Equal("Error al obtener atributo Sello", v.stLastError);
        }
    }
}
