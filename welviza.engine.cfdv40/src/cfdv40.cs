/*
 * Defines the object model that XmlSerializer writes as a CFDI 4.0 document and as the Pagos 2.0
 * complement, plus the catalog enums those objects use. docfd.GenerarXML serializes a filled
 * Comprobante. docfd.ComplementoPagos serializes a Pagos object on its own. Optional attributes
 * follow the serializer's pairing rule: a bool field with the member's name plus Specified decides
 * whether that value is written, and members without such a flag are always written. Dates go
 * through text properties, so their format comes from docfd.Fecha and not from the serializer's
 * default.
 */
using System;
using System.Globalization;
using System.Xml;
using System.Xml.Serialization;

namespace welviza.engine.cfdv40
{
    /// <summary>
    /// Clases del CFDI 4.0 (Anexo 20) que llena cComprobante, con los miembros que se usan y los que
    /// escribe docfd. Los atributos se declaran en el orden del esquema.
    /// </summary>
    [XmlRoot("Comprobante", Namespace = docfd.NsCfdi)]
    public class Comprobante
    {
        /// <summary>
        /// This starts with the cfdi schema only. docfd.Serializar replaces it with a longer value
        /// that adds the Pagos 2.0 schema when the complement holds a pago20 element, and that
        /// change stays on this object.
        /// </summary>
        [XmlAttribute("schemaLocation", Namespace = "http://www.w3.org/2001/XMLSchema-instance")]
        public string schemaLocation = docfd.NsCfdi + " http://www.sat.gob.mx/sitio_internet/cfd/4/cfdv40.xsd";

        /// <summary>
        /// This is always written because it has no Specified flag, and it is the first value of
        /// the cadena original.
        /// </summary>
        [XmlAttribute] public string Version = "4.0";
        /// <summary>
        /// Null string attributes such as Serie, Folio or Confirmacion are left out of the XML and
        /// so add nothing to the cadena original.
        /// </summary>
        [XmlAttribute] public string Serie;
        [XmlAttribute] public string Folio;
        /// <summary>
        /// This is kept out of the XML; FechaTexto carries it as the Fecha attribute.
        /// </summary>
        [XmlIgnore] public DateTime Fecha;
        /// <summary>
        /// Writing goes through docfd.Fecha: date, T, then 24-hour time to the second, with no
        /// fraction and no zone. Reading uses ParseExact with "s", which expects that same shape,
        /// so a value with fractions or a zone throws on deserialization.
        /// </summary>
        [XmlAttribute("Fecha")] public string FechaTexto { get { return docfd.Fecha(Fecha); } set { Fecha = DateTime.ParseExact(value, "s", CultureInfo.InvariantCulture); } }
        /// <summary>
        /// This stays null while the cadena original is built, so the serializer omits it.
        /// GenerarXML then sets it on the document and moves it after Fecha.
        /// </summary>
        [XmlAttribute] public string Sello;
        /// <summary>
        /// This is written only when FormaPagoSpecified is true. Without the flag, the enum's
        /// default member would never appear.
        /// </summary>
        [XmlAttribute] public c_FormaPago FormaPago;
        [XmlIgnore] public bool FormaPagoSpecified;
        /// <summary>
        /// GenerarXML fills this from the certificate's serial number, and fills Certificado with
        /// the whole certificate in Base64.
        /// </summary>
        [XmlAttribute] public string NoCertificado;
        [XmlAttribute] public string Certificado;
        [XmlAttribute] public string CondicionesDePago;
        /// <summary>
        /// SubTotal and Total have no flag, so they are always written, as 0 when never set.
        /// </summary>
        [XmlAttribute] public decimal SubTotal;
        /// <summary>
        /// Descuento is written only together with DescuentoSpecified.
        /// </summary>
        [XmlAttribute] public decimal Descuento;
        [XmlIgnore] public bool DescuentoSpecified;
        /// <summary>
        /// This has no flag, so an unset field writes the enum's first member, MXN.
        /// </summary>
        [XmlAttribute] public c_Moneda Moneda;
        /// <summary>
        /// This appears only when TipoCambioSpecified is true.
        /// </summary>
        [XmlAttribute] public decimal TipoCambio;
        [XmlIgnore] public bool TipoCambioSpecified;
        [XmlAttribute] public decimal Total;
        /// <summary>
        /// TipoDeComprobante and Exportacion are always written. An unset Exportacion becomes "01",
        /// the mapped text of its first member.
        /// </summary>
        [XmlAttribute] public c_TipoDeComprobante TipoDeComprobante;
        [XmlAttribute] public c_Exportacion Exportacion;
        /// <summary>
        /// This is written only with MetodoPagoSpecified.
        /// </summary>
        [XmlAttribute] public c_MetodoPago MetodoPago;
        [XmlIgnore] public bool MetodoPagoSpecified;
        [XmlAttribute] public string LugarExpedicion;
        [XmlAttribute] public string Confirmacion;

        /// <summary>
        /// Each array item becomes its own CfdiRelacionados element, with no wrapper element; a
        /// null array writes nothing.
        /// </summary>
        [XmlElement("CfdiRelacionados")] public ComprobanteCfdiRelacionados[] CfdiRelacionados;
        public ComprobanteEmisor Emisor;
        public ComprobanteReceptor Receptor;
        /// <summary>
        /// This is written inside a Conceptos wrapper, with one Concepto element per array item.
        /// </summary>
        [XmlArrayItem("Concepto", IsNullable = false)] public ComprobanteConcepto[] Conceptos;
        /// <summary>
        /// These are the document-level taxes. docfd.Recorrer reads them for the cadena original in
        /// a fixed layout of its own and not in plain element order.
        /// </summary>
        public ComprobanteImpuestos Impuestos;
        /// <summary>
        /// This holds complement elements. A Pagos element in the pago20 namespace here makes
        /// Serializar add that prefix and schema. Recorrer walks into these elements but skips
        /// TimbreFiscalDigital.
        /// </summary>
        public ComprobanteComplemento Complemento;
    }

    /// <summary>
    /// This is one group of related CFDI that share a TipoRelacion; the cadena original lists
    /// TipoRelacion before the group's UUIDs.
    /// </summary>
    public class ComprobanteCfdiRelacionados
    {
        /// <summary>
        /// Each UUID is its own CfdiRelacionado child, with no wrapper.
        /// </summary>
        [XmlElement("CfdiRelacionado")] public ComprobanteCfdiRelacionadosCfdiRelacionado[] CfdiRelacionado;
        [XmlAttribute] public c_TipoRelacion TipoRelacion;
    }

    public class ComprobanteCfdiRelacionadosCfdiRelacionado
    {
        [XmlAttribute] public string UUID;
    }

    /// <summary>
    /// All three attributes are always written, except a null Rfc or Nombre. An unset RegimenFiscal
    /// writes "601", the mapped text of its first member.
    /// </summary>
    public class ComprobanteEmisor
    {
        [XmlAttribute] public string Rfc;
        [XmlAttribute] public string Nombre;
        [XmlAttribute] public c_RegimenFiscal RegimenFiscal;
    }

    /// <summary>
    /// ResidenciaFiscal is written only with its flag. RegimenFiscalReceptor and UsoCFDI have no
    /// flag, and an unset UsoCFDI writes G01.
    /// </summary>
    public class ComprobanteReceptor
    {
        [XmlAttribute] public string Rfc;
        [XmlAttribute] public string Nombre;
        [XmlAttribute] public string DomicilioFiscalReceptor;
        [XmlAttribute] public c_Pais ResidenciaFiscal;
        [XmlIgnore] public bool ResidenciaFiscalSpecified;
        [XmlAttribute] public c_RegimenFiscal RegimenFiscalReceptor;
        [XmlAttribute] public c_UsoCFDI UsoCFDI;
    }

    /// <summary>
    /// The Impuestos and CuentaPredial child elements come before this element's attributes.
    /// ObjetoImp has no flag and defaults to "01".
    /// </summary>
    public class ComprobanteConcepto
    {
        /// <summary>
        /// No cadena order is listed for this element, so only its Traslado and Retencion children
        /// add values to the cadena original.
        /// </summary>
        public ComprobanteConceptoImpuestos Impuestos;
        [XmlElement("CuentaPredial")] public ComprobanteConceptoCuentaPredial[] CuentaPredial;
        [XmlAttribute] public string ClaveProdServ;
        [XmlAttribute] public string NoIdentificacion;
        [XmlAttribute] public decimal Cantidad;
        [XmlAttribute] public string ClaveUnidad;
        [XmlAttribute] public string Unidad;
        [XmlAttribute] public string Descripcion;
        [XmlAttribute] public decimal ValorUnitario;
        [XmlAttribute] public decimal Importe;
        [XmlAttribute] public decimal Descuento;
        [XmlIgnore] public bool DescuentoSpecified;
        [XmlAttribute] public c_ObjetoImp ObjetoImp;
    }

    /// <summary>
    /// A null array leaves out its whole Traslados or Retenciones wrapper.
    /// </summary>
    public class ComprobanteConceptoImpuestos
    {
        [XmlArrayItem("Traslado", IsNullable = false)] public ComprobanteConceptoImpuestosTraslado[] Traslados;
        [XmlArrayItem("Retencion", IsNullable = false)] public ComprobanteConceptoImpuestosRetencion[] Retenciones;
    }

    /// <summary>
    /// TasaOCuota is text, so the rate keeps exactly the digits given. Both TasaOCuota and Importe
    /// can be left out through their flags.
    /// </summary>
    public class ComprobanteConceptoImpuestosTraslado
    {
        [XmlAttribute] public decimal Base;
        [XmlAttribute] public c_Impuesto Impuesto;
        [XmlAttribute] public c_TipoFactor TipoFactor;
        [XmlAttribute] public string TasaOCuota;
        [XmlIgnore] public bool TasaOCuotaSpecified;
        [XmlAttribute] public decimal Importe;
        [XmlIgnore] public bool ImporteSpecified;
    }

    /// <summary>
    /// Retention attributes have no flags. The decimals are always written, and TasaOCuota is
    /// dropped only when it is null.
    /// </summary>
    public class ComprobanteConceptoImpuestosRetencion
    {
        [XmlAttribute] public decimal Base;
        [XmlAttribute] public c_Impuesto Impuesto;
        [XmlAttribute] public c_TipoFactor TipoFactor;
        [XmlAttribute] public string TasaOCuota;
        [XmlAttribute] public decimal Importe;
    }

    /// <summary>
    /// Each item writes one CuentaPredial element; Numero is its only cadena value.
    /// </summary>
    public class ComprobanteConceptoCuentaPredial
    {
        [XmlAttribute] public string Numero;
    }

    /// <summary>
    /// The totals are written only with their flags. Recorrer reads this element in a fixed layout:
    /// each Retencion's Impuesto and Importe, then TotalImpuestosRetenidos, then each Traslado,
    /// then TotalImpuestosTrasladados.
    /// </summary>
    public class ComprobanteImpuestos
    {
        [XmlArrayItem("Retencion", IsNullable = false)] public ComprobanteImpuestosRetencion[] Retenciones;
        [XmlArrayItem("Traslado", IsNullable = false)] public ComprobanteImpuestosTraslado[] Traslados;
        [XmlAttribute] public decimal TotalImpuestosRetenidos;
        [XmlIgnore] public bool TotalImpuestosRetenidosSpecified;
        [XmlAttribute] public decimal TotalImpuestosTrasladados;
        [XmlIgnore] public bool TotalImpuestosTrasladadosSpecified;
    }

    /// <summary>
    /// This carries only Impuesto and Importe, the two values Recorrer reads from a document-level
    /// Retencion.
    /// </summary>
    public class ComprobanteImpuestosRetencion
    {
        [XmlAttribute] public c_Impuesto Impuesto;
        [XmlAttribute] public decimal Importe;
    }

    /// <summary>
    /// These are the same members as a concept transfer, and Recorrer reads them in the same order.
    /// </summary>
    public class ComprobanteImpuestosTraslado
    {
        [XmlAttribute] public decimal Base;
        [XmlAttribute] public c_Impuesto Impuesto;
        [XmlAttribute] public c_TipoFactor TipoFactor;
        [XmlAttribute] public string TasaOCuota;
        [XmlIgnore] public bool TasaOCuotaSpecified;
        [XmlAttribute] public decimal Importe;
        [XmlIgnore] public bool ImporteSpecified;
    }

    public class ComprobanteComplemento
    {
        /// <summary>
        /// The elements are written as they are, in array order, under the cfdi:Complemento
        /// element.
        /// </summary>
        [XmlAnyElement] public XmlElement[] Any;
    }

    #region Pagos 2.0
    /// <summary>Complemento de pagos 2.0 (pago20).</summary>
    [XmlRoot("Pagos", Namespace = docfd.NsPago20)]
    public class Pagos
    {
        /// <summary>
        /// Totales is serialized before the Pago list, which follows the member order.
        /// </summary>
        public PagosTotales Totales;
        [XmlElement("Pago")] public PagosPago[] Pago;
        /// <summary>
        /// This is always "2.0" unless the caller changes it.
        /// </summary>
        [XmlAttribute] public string Version = "2.0";
    }

    /// <summary>
    /// Every total except MontoTotalPagos is written only when its flag is set. The cadena original
    /// reads them in the order listed in docfd.Orden.
    /// </summary>
    public class PagosTotales
    {
        [XmlAttribute] public decimal TotalRetencionesIVA;
        [XmlIgnore] public bool TotalRetencionesIVASpecified;
        [XmlAttribute] public decimal TotalRetencionesISR;
        [XmlIgnore] public bool TotalRetencionesISRSpecified;
        [XmlAttribute] public decimal TotalRetencionesIEPS;
        [XmlIgnore] public bool TotalRetencionesIEPSSpecified;
        [XmlAttribute] public decimal TotalTrasladosBaseIVA16;
        [XmlIgnore] public bool TotalTrasladosBaseIVA16Specified;
        [XmlAttribute] public decimal TotalTrasladosImpuestoIVA16;
        [XmlIgnore] public bool TotalTrasladosImpuestoIVA16Specified;
        [XmlAttribute] public decimal TotalTrasladosBaseIVA8;
        [XmlIgnore] public bool TotalTrasladosBaseIVA8Specified;
        [XmlAttribute] public decimal TotalTrasladosImpuestoIVA8;
        [XmlIgnore] public bool TotalTrasladosImpuestoIVA8Specified;
        [XmlAttribute] public decimal TotalTrasladosBaseIVA0;
        [XmlIgnore] public bool TotalTrasladosBaseIVA0Specified;
        [XmlAttribute] public decimal TotalTrasladosImpuestoIVA0;
        [XmlIgnore] public bool TotalTrasladosImpuestoIVA0Specified;
        [XmlAttribute] public decimal TotalTrasladosBaseIVAExento;
        [XmlIgnore] public bool TotalTrasladosBaseIVAExentoSpecified;
        /// <summary>
        /// This has no flag, so it is always written, as 0 when unset.
        /// </summary>
        [XmlAttribute] public decimal MontoTotalPagos;
    }

    public class PagosPago
    {
        [XmlElement("DoctoRelacionado")] public PagosPagoDoctoRelacionado[] DoctoRelacionado;
        public PagosPagoImpuestosP ImpuestosP;
        /// <summary>
        /// This goes through FechaPagoTexto with the same format and parsing rule as
        /// Comprobante.Fecha.
        /// </summary>
        [XmlIgnore] public DateTime FechaPago;
        [XmlAttribute("FechaPago")] public string FechaPagoTexto { get { return docfd.Fecha(FechaPago); } set { FechaPago = DateTime.ParseExact(value, "s", CultureInfo.InvariantCulture); } }
        [XmlAttribute] public c_FormaPago FormaDePagoP;
        [XmlAttribute] public c_Moneda MonedaP;
        /// <summary>
        /// This is written only with TipoCambioPSpecified.
        /// </summary>
        [XmlAttribute] public decimal TipoCambioP;
        [XmlIgnore] public bool TipoCambioPSpecified;
        [XmlAttribute] public decimal Monto;
        [XmlAttribute] public string NumOperacion;
        [XmlAttribute] public string RfcEmisorCtaOrd;
        [XmlAttribute] public string NomBancoOrdExt;
        [XmlAttribute] public string CtaOrdenante;
        [XmlAttribute] public string RfcEmisorCtaBen;
        [XmlAttribute] public string CtaBeneficiario;
        /// <summary>
        /// This is written only with TipoCadPagoSpecified, and the enum has a single member.
        /// </summary>
        [XmlAttribute] public c_TipoCadenaPago TipoCadPago;
        [XmlIgnore] public bool TipoCadPagoSpecified;
        /// <summary>
        /// CertPago and SelloPago hold raw bytes, which the serializer writes as Base64 text. A
        /// null array leaves the attribute out.
        /// </summary>
        [XmlAttribute(DataType = "base64Binary")] public byte[] CertPago;
        [XmlAttribute] public string CadPago;
        [XmlAttribute(DataType = "base64Binary")] public byte[] SelloPago;
    }

    /// <summary>
    /// EquivalenciaDR needs its flag. The three balance amounts and ObjetoImpDR are always written,
    /// and NumParcialidad is text.
    /// </summary>
    public class PagosPagoDoctoRelacionado
    {
        public PagosPagoDoctoRelacionadoImpuestosDR ImpuestosDR;
        [XmlAttribute] public string IdDocumento;
        [XmlAttribute] public string Serie;
        [XmlAttribute] public string Folio;
        [XmlAttribute] public c_Moneda MonedaDR;
        [XmlAttribute] public decimal EquivalenciaDR;
        [XmlIgnore] public bool EquivalenciaDRSpecified;
        [XmlAttribute] public string NumParcialidad;
        [XmlAttribute] public decimal ImpSaldoAnt;
        [XmlAttribute] public decimal ImpPagado;
        [XmlAttribute] public decimal ImpSaldoInsoluto;
        [XmlAttribute] public c_ObjetoImp ObjetoImpDR;
    }

    public class PagosPagoDoctoRelacionadoImpuestosDR
    {
        /// <summary>
        /// A null array leaves out its RetencionesDR or TrasladosDR wrapper.
        /// </summary>
        [XmlArrayItem("RetencionDR", IsNullable = false)] public PagosPagoDoctoRelacionadoImpuestosDRRetencionDR[] RetencionesDR;
        [XmlArrayItem("TrasladoDR", IsNullable = false)] public PagosPagoDoctoRelacionadoImpuestosDRTrasladoDR[] TrasladosDR;
    }

    public class PagosPagoDoctoRelacionadoImpuestosDRRetencionDR
    {
        [XmlAttribute] public decimal BaseDR;
        [XmlAttribute] public c_Impuesto ImpuestoDR;
        [XmlAttribute] public c_TipoFactor TipoFactorDR;
        [XmlAttribute] public string TasaOCuotaDR;
        [XmlAttribute] public decimal ImporteDR;
    }

    /// <summary>
    /// TasaOCuotaDR and ImporteDR can be omitted through their flags; the retention counterpart has
    /// none.
    /// </summary>
    public class PagosPagoDoctoRelacionadoImpuestosDRTrasladoDR
    {
        [XmlAttribute] public decimal BaseDR;
        [XmlAttribute] public c_Impuesto ImpuestoDR;
        [XmlAttribute] public c_TipoFactor TipoFactorDR;
        [XmlAttribute] public string TasaOCuotaDR;
        [XmlIgnore] public bool TasaOCuotaDRSpecified;
        [XmlAttribute] public decimal ImporteDR;
        [XmlIgnore] public bool ImporteDRSpecified;
    }

    public class PagosPagoImpuestosP
    {
        /// <summary>
        /// Same wrapper rule as ImpuestosDR: a null array writes nothing.
        /// </summary>
        [XmlArrayItem("RetencionP", IsNullable = false)] public PagosPagoImpuestosPRetencionP[] RetencionesP;
        [XmlArrayItem("TrasladoP", IsNullable = false)] public PagosPagoImpuestosPTrasladoP[] TrasladosP;
    }

    public class PagosPagoImpuestosPRetencionP
    {
        [XmlAttribute] public c_Impuesto ImpuestoP;
        [XmlAttribute] public decimal ImporteP;
    }

    /// <summary>
    /// BaseP, ImpuestoP and TipoFactorP are always written; the rate and amount depend on their
    /// flags.
    /// </summary>
    public class PagosPagoImpuestosPTrasladoP
    {
        [XmlAttribute] public decimal BaseP;
        [XmlAttribute] public c_Impuesto ImpuestoP;
        [XmlAttribute] public c_TipoFactor TipoFactorP;
        [XmlAttribute] public string TasaOCuotaP;
        [XmlIgnore] public bool TasaOCuotaPSpecified;
        [XmlAttribute] public decimal ImporteP;
        [XmlIgnore] public bool ImportePSpecified;
    }
    #endregion

    #region Catálogos
    /// <summary>
    /// This enum has no XmlEnum, so each member is written by its name. An unset field writes I.
    /// </summary>
    public enum c_TipoDeComprobante { I, E, T, N, P }

    /// <summary>
    /// XmlEnum maps each member to the code written in the XML. Reading a code that is not listed
    /// throws during deserialization.
    /// </summary>
    public enum c_Exportacion
    {
        [XmlEnum("01")] Item01,
        [XmlEnum("02")] Item02,
        [XmlEnum("03")] Item03,
        [XmlEnum("04")] Item04
    }

    public enum c_MetodoPago { PUE, PPD }

    /// <summary>
    /// The member names only mirror the codes; the text written is the XmlEnum value.
    /// </summary>
    public enum c_Impuesto
    {
        [XmlEnum("001")] Item001,
        [XmlEnum("002")] Item002,
        [XmlEnum("003")] Item003
    }

    /// <summary>
    /// These are written by member name, with Tasa as the default.
    /// </summary>
    public enum c_TipoFactor { Tasa, Cuota, Exento }

    public enum c_ObjetoImp
    {
        [XmlEnum("01")] Item01,
        [XmlEnum("02")] Item02,
        [XmlEnum("03")] Item03,
        [XmlEnum("04")] Item04
    }

    /// <summary>
    /// This has a single member, so TipoCadPago can only write "01".
    /// </summary>
    public enum c_TipoCadenaPago
    {
        [XmlEnum("01")] Item01
    }

    public enum c_TipoRelacion
    {
        [XmlEnum("01")] Item01,
        [XmlEnum("02")] Item02,
        [XmlEnum("03")] Item03,
        [XmlEnum("04")] Item04,
        [XmlEnum("05")] Item05,
        [XmlEnum("06")] Item06,
        [XmlEnum("07")] Item07
    }

    /// <summary>
    /// Only the listed codes can be written or read; for example, 07 and 09 to 11 have no member.
    /// </summary>
    public enum c_FormaPago
    {
        [XmlEnum("01")] Item01,
        [XmlEnum("02")] Item02,
        [XmlEnum("03")] Item03,
        [XmlEnum("04")] Item04,
        [XmlEnum("05")] Item05,
        [XmlEnum("06")] Item06,
        [XmlEnum("08")] Item08,
        [XmlEnum("12")] Item12,
        [XmlEnum("13")] Item13,
        [XmlEnum("14")] Item14,
        [XmlEnum("15")] Item15,
        [XmlEnum("17")] Item17,
        [XmlEnum("23")] Item23,
        [XmlEnum("24")] Item24,
        [XmlEnum("25")] Item25,
        [XmlEnum("26")] Item26,
        [XmlEnum("27")] Item27,
        [XmlEnum("28")] Item28,
        [XmlEnum("29")] Item29,
        [XmlEnum("30")] Item30,
        [XmlEnum("31")] Item31,
        [XmlEnum("99")] Item99
    }

    /// <summary>
    /// These are written by name. MXN comes first, so it is the value of an unset field.
    /// </summary>
    public enum c_Moneda { MXN, USD, EUR, CAD, GBP, JPY, XXX }

    public enum c_Pais { MEX, USA, CAN }

    /// <summary>
    /// Unset fields of this type write "601".
    /// </summary>
    public enum c_RegimenFiscal
    {
        [XmlEnum("601")] Item601,
        [XmlEnum("603")] Item603,
        [XmlEnum("605")] Item605,
        [XmlEnum("606")] Item606,
        [XmlEnum("607")] Item607,
        [XmlEnum("608")] Item608,
        [XmlEnum("610")] Item610,
        [XmlEnum("611")] Item611,
        [XmlEnum("612")] Item612,
        [XmlEnum("614")] Item614,
        [XmlEnum("615")] Item615,
        [XmlEnum("616")] Item616,
        [XmlEnum("620")] Item620,
        [XmlEnum("621")] Item621,
        [XmlEnum("622")] Item622,
        [XmlEnum("623")] Item623,
        [XmlEnum("624")] Item624,
        [XmlEnum("625")] Item625,
        [XmlEnum("626")] Item626
    }

    /// <summary>
    /// These are written by name; G01 is the default.
    /// </summary>
    public enum c_UsoCFDI { G01, G02, G03, I01, I02, I03, I04, I05, I06, I07, I08, D01, D02, D03, D04, D05, D06, D07, D08, D09, D10, S01, CP01, CN01 }
    #endregion
}
