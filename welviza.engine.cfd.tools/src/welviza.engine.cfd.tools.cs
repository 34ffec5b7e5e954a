/*
 * Declares enums that number the attribute names for a document header, its line items and its
 * taxes, each in three naming sets, plus a version enum and the ILoad contract. Members carry
 * explicit numbers that match across the sets, so one integer points to the same field whichever
 * set is used. ILoad pairs a read call that reports success as a bool with a property that gets or
 * sets an xmlValues object.
 */
using System;

namespace welviza.engine.cfd.tools
{
    /// <summary>
    /// Member names here start in lowercase, and the values run from 0 to 24 with no gaps.
    /// </summary>
    enum Atributo
    {
        noCertificado = 0,
        sello = 1,
        certificado = 2,
        fecha = 3,
        tipoDeComprobante = 4,
        subTotal = 5,
        total = 6,
        rfc = 7,
        nombre = 8,
        totalImpuestosTrasladados = 9,
        totalImpuestosRetenidos = 10,
        UUID = 11,
        FechaTimbrado = 12,
        selloCFD = 13,
        noCertificadoSAT = 14,
        selloSAT = 15,
        descuento = 16,
        metodoDePago = 17,
        formaDePago = 18,
        LugarExpedicion = 19,
        serie = 20,
        folio = 21,
        version = 22,
        TipoCambio = 23,
        Moneda = 24,
    }
    /// <summary>
    /// Uses the same numbers 0 to 24 as Atributo but with capitalised names, renames the payment
    /// members to MetodoPago and FormaPago, and adds RegimenFiscal at 25.
    /// </summary>
    enum Atributo33
    {
        NoCertificado = 0,
        Sello = 1,
        Certificado = 2,
        Fecha = 3,
        TipoDeComprobante = 4,
        SubTotal = 5,
        Total = 6,
        Rfc = 7,
        Nombre = 8,
        TotalImpuestosTrasladados = 9,
        TotalImpuestosRetenidos = 10,
        UUID = 11,
        FechaTimbrado = 12,
        SelloCFD = 13,
        NoCertificadoSAT = 14,
        SelloSAT = 15,
        Descuento = 16,
        MetodoPago = 17,
        FormaPago = 18,
        LugarExpedicion = 19,
        Serie = 20,
        Folio = 21,
        Version = 22,
        TipoCambio = 23,
        Moneda = 24,
        RegimenFiscal = 25
    }
    /// <summary>
    /// Matches Atributo33 member for member and value for value.
    /// </summary>
    enum Atributo40
    {
        NoCertificado = 0,
        Sello = 1,
        Certificado = 2,
        Fecha = 3,
        TipoDeComprobante = 4,
        SubTotal = 5,
        Total = 6,
        Rfc = 7,
        Nombre = 8,
        TotalImpuestosTrasladados = 9,
        TotalImpuestosRetenidos = 10,
        UUID = 11,
        FechaTimbrado = 12,
        SelloCFD = 13,
        NoCertificadoSAT = 14,
        SelloSAT = 15,
        Descuento = 16,
        MetodoPago = 17,
        FormaPago = 18,
        LugarExpedicion = 19,
        Serie = 20,
        Folio = 21,
        Version = 22,
        TipoCambio = 23,
        Moneda = 24,
        RegimenFiscal = 25
    }
    /// <summary>
    /// All three line-item enums share the values 0 to 4 and differ only in the casing of their
    /// names.
    /// </summary>
    enum AtributoDetalle
    {
        cantidad = 0,
        unidad = 1,
        descripcion = 2,
        valorUnitario = 3,
        importe = 4,
    }
    enum AtributoDetalle33
    {
        Cantidad = 0,
        Unidad = 1,
        Descripcion = 2,
        ValorUnitario = 3,
        Importe = 4
    }
    enum AtributoDetalle40
    {
        Cantidad = 0,
        Unidad = 1,
        Descripcion = 2,
        ValorUnitario = 3,
        Importe = 4
    }
    /// <summary>
    /// Has only three members, while the 33 and 40 tax enums rename tasa to TasaOCuota and add Base
    /// and TipoFactor at 3 and 4.
    /// </summary>
    enum AtributoImpuesto
    {
        impuesto=0,
        tasa=1,
        importe=2,
    }
    enum AtributoImpuesto33
    {
        Impuesto = 0,
        TasaOCuota = 1,
        Importe = 2,
        Base = 3,
        TipoFactor = 4
    }
    enum AtributoImpuesto40
    {
        Impuesto = 0,
        TasaOCuota = 1,
        Importe = 2,
        Base = 3,
        TipoFactor = 4
    }
    public interface ILoad
    {
        bool readXML(string Source,bool ValidarTimbreFiscal);
        xmlValues values { get; set; }
    }
    /// <summary>
    /// No values are given, so the members count from Version32 at 0 to Version99 at 3, and
    /// reordering them changes any stored or compared number.
    /// </summary>
    enum Version
    {
        Version32,
        Version33,
        Version40,
        Version99
    }
}
