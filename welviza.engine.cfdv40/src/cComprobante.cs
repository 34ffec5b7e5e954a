/*
 * Builds CFDI 4.0 Comprobante objects from the application's invoice entities (cfd2 with its
 * detail rows, emisor, cliente) for the SAT catalog types in use. CreateComprobante turns each
 * dcfd2 row into a concept with its transferred and withheld taxes, and groups IVA and IEPS by
 * rate into iva and ieps buckets that later become the receipt-level Impuestos node. Header
 * totals, retentions and Total come from the cfd header fields, not from the buckets, so the two
 * must agree upstream. CreateComprobantePago fills a type P receipt with zero totals and one fixed
 * concept, builds the Pagos complement from a list of payments, and attaches it as the XmlElement
 * produced by docfd.ComplementoPagos. Every enum key is read with Enum.Parse, so an unknown key
 * throws ArgumentException and both methods rethrow it unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Welviza.Driver;
using Welviza.Driver.Core;
using welviza.engine.fael;
using welviza.entityframework.fael;
using System.Xml;
using welviza.engine.sat;
using welviza.engine.sat.v33.catalogos;

namespace welviza.engine.cfdv40
{
    /// <summary>
    /// Stateless static builder; its only shared state is the two static fields below, which the
    /// methods read but never change.
    /// </summary>
    public static class cComprobante
    {
        /// <summary>
        /// Convenience overload that takes the certificate number from GlobalConfig.NoCertificado
        /// and passes every other argument unchanged to the main overload.
        /// </summary>
        public static void CreateComprobante(Comprobante comprobante,
                                               cfd2 cfd,
                                               emisor emisor,
                                               cliente cliente,
                                               string moneda,
                                               decimal valorcambio,
                                               GlobalConfig global,
                                               int Decimales,
                                               Driver driver)
        {

            CreateComprobante(comprobante, cfd,
                                   emisor,
                                   cliente,
               moneda, valorcambio, global.NoCertificado, Decimales, driver);

        }

        /// <summary>
        /// Number of decimals used for amounts in pesos: header amounts when the currency is MXN,
        /// retention bases in MXN, and every payment amount and total in the Pagos complement.
        /// </summary>
        private static int decimalmxn = 2;
        /// <summary>
        /// Six-decimal format for every rate written to the XML, so 0.16m becomes "0.160000"; the
        /// payment code later matches rates by comparing these exact strings.
        /// </summary>
        private static string formatoTasa = "0.000000";

        /// <summary>
        /// Fills the passed Comprobante in place for an income-style receipt; Decimales controls
        /// rounding of line values, while MXN receipts get header amounts re-rounded to two
        /// decimals at the end.
        /// </summary>
        public static void CreateComprobante(
                                               Comprobante comprobante,
                                               cfd2 cfd,
                                               emisor emisor,
                                               cliente cliente,
                                               string moneda,
                                               decimal valorcambio,
                                               string noCertificado,
            int Decimales,
            Driver driver)
        {
            try
            {
                // The test ignores case, so "MXN" and "mxn" both count as pesos; a null moneda
                // throws here before anything is set.
                bool esMXN = moneda.ToLower() == "mxn";
                comprobante.Version = cfd.version;
                // Rebuilding the DateTime keeps only year through second, dropping fractions of a
                // second, and gives a value with Unspecified kind.
                comprobante.Fecha = new DateTime(cfd.fecha.Year, cfd.fecha.Month, cfd.fecha.Day, cfd.fecha.Hour, cfd.fecha.Minute, cfd.fecha.Second);
                // Blank or whitespace conditions become null so no empty CondicionesDePago value
                // is set.
                comprobante.CondicionesDePago = string.IsNullOrWhiteSpace(cfd.condicionespago) ? null : cfd.condicionespago;
                #region Conceptos
                // ivas and lieps collect one entry per distinct rate across all rows; they feed
                // the receipt-level traslados after the loop.
                List<ComprobanteConcepto> conceptos = new List<ComprobanteConcepto>();
                List<iva> ivas = new List<iva>();
                List<ieps> lieps = new List<ieps>();

                foreach (Entity row in cfd.detalle)
                {
                    ComprobanteConcepto concepto = new ComprobanteConcepto();
                    // Each detail entity is cast to dcfd2; a row of another type throws
                    // InvalidCastException.
                    dcfd2 dcfd = (dcfd2)row;

                    // importe is the gross line amount before discount; importexfila is the net
                    // amount that becomes the tax base. Example with Decimales 2: 3 × 10.555 =
                    // 31.665 gross, minus 1.00 discount = 30.665, which Math.Round rounds to even
                    // as 30.66.
                    decimal importe = dcfd.cantidad * dcfd.valorunitario;
                    decimal descuento = dcfd.descuento;
                    decimal importexfila = Math.Round(importe - descuento, Decimales);

                    // The stored code is prefixed with "Item" to match the enum member name, so
                    // "02" parses to Item02; only Item02 lines add into the rate buckets and keep
                    // their Impuestos node.
                    concepto.ObjetoImp = (c_ObjetoImp)Enum.Parse(typeof(c_ObjetoImp), "Item" + dcfd.c_ObjetoImp);

                    concepto.Cantidad = Math.Round(dcfd.cantidad, Decimales);
                    concepto.ValorUnitario = Math.Round(dcfd.valorunitario, Decimales);
                    e_ClavesProducto linea;
                    // When the key parses as an e_ClavesProducto member the value comes from
                    // engine.GetEnumValue for that member; otherwise the raw key is used as given.
                    if (Enum.TryParse(dcfd.clvprodserv, out linea))
                        concepto.ClaveProdServ = welviza.engine.sat.engine.GetEnumValue(typeof(welviza.engine.sat.v33.catalogos.e_ClavesProducto), (Enum)linea);
                    else
                        concepto.ClaveProdServ = dcfd.clvprodserv;
                    // The unit key is upper-cased before assignment; a null clvunidad throws here.
                    concepto.ClaveUnidad = dcfd.clvunidad.ToUpper();
                    concepto.Descripcion = dcfd.descripcion;
                    concepto.Importe = Math.Round(importe, Decimales);
                    concepto.NoIdentificacion = dcfd.codigo;
                    concepto.Unidad = dcfd.unidad;
                    concepto.Descuento = Math.Round(dcfd.descuento, Decimales);
                    // Descuento is only emitted when the rounded discount is above zero.
                    concepto.DescuentoSpecified = concepto.Descuento > decimal.Zero;

                    // A property account number gives a single CuentaPredial entry; blank values
                    // add none.
                    if (!string.IsNullOrWhiteSpace(dcfd.cta_predial))
                    {
                        List<ComprobanteConceptoCuentaPredial> procuentapredial = new List<ComprobanteConceptoCuentaPredial>();
                        procuentapredial.Add(new ComprobanteConceptoCuentaPredial() { Numero = dcfd.cta_predial });
                        concepto.CuentaPredial = procuentapredial.ToArray();
                    }
                    // Every concept gets an Impuestos object here; lines that are not Item02 lose
                    // it in the final loop of this method.
                    concepto.Impuestos = new ComprobanteConceptoImpuestos();

                    List<ComprobanteConceptoImpuestosTraslado> conceptoTraslados = new List<ComprobanteConceptoImpuestosTraslado>();

                    ComprobanteConceptoImpuestosTraslado concepctoTraslado = null;

                    bool found = false;
                    // IEPS is only added for a positive rate; its traslado uses the net line
                    // amount as base and the row's ieps as amount, not a value derived from the
                    // rate.
                    if (dcfd.tasa_ieps > decimal.Zero)
                    {
                        concepctoTraslado = new ComprobanteConceptoImpuestosTraslado();
                        concepctoTraslado.Impuesto = c_Impuesto.Item003;
                        concepctoTraslado.TipoFactor = c_TipoFactor.Tasa;
                        concepctoTraslado.Base = Math.Round(importexfila, Decimales);
                        if (concepctoTraslado.TipoFactor == c_TipoFactor.Tasa && esMXN)
                            concepctoTraslado.Base = Math.Round(importexfila, Decimales);
                        // The rate is written with six decimals, so 0.08 becomes "0.080000".
                        concepctoTraslado.TasaOCuota = dcfd.tasa_ieps.ToString(formatoTasa);
                        concepctoTraslado.Importe = Math.Round(dcfd.ieps, Decimales);
                        concepctoTraslado.ImporteSpecified = concepctoTraslado.TasaOCuotaSpecified = true;

                        conceptoTraslados.Add(concepctoTraslado);

                        // Looks for an existing IEPS bucket with the same rate; the first match
                        // takes this line's base and amount, and found stops a second bucket being
                        // opened.
                        found = false;
                        foreach (var _ieps in lieps)
                            if (dcfd.tasa_ieps == _ieps.Tasa && concepto.ObjetoImp == c_ObjetoImp.Item02)
                            {
                                _ieps.Base += importexfila;
                                _ieps.Importe += dcfd.ieps;
                                found = true;
                                break;
                            }

                        // The flag is true when a matching rate was found. Only lines whose
                        // ObjetoImp is 02 open or add into a rate bucket.
                        if (!found)
                            if (concepto.ObjetoImp == c_ObjetoImp.Item02)
                                lieps.Add(new ieps(dcfd.tasa_ieps, dcfd.ieps, importexfila));

                        // The rounded IEPS amount is added into importexfila so the IVA traslado
                        // and retentions that follow use base plus IEPS. Example: base 100.00 with
                        // IEPS 8.00 gives an IVA base of 108.00.
                        importexfila += concepctoTraslado.Importe;
                    }
                    // A rate of zero or above gives a rated IVA traslado, so a 0% rate still
                    // produces a node; a rate of -1 fails this test and is handled by the exempt
                    // block below.
                    if (dcfd.tasa >= decimal.Zero)
                    {
                        concepctoTraslado = new ComprobanteConceptoImpuestosTraslado();
                        concepctoTraslado.Base = importexfila;
                        concepctoTraslado.Impuesto = c_Impuesto.Item002;
                        // Within this block tasa is never -1, so TipoFactor comes out as Tasa and
                        // the Importe and TasaOCuota flags are set true.
                        concepctoTraslado.TipoFactor = dcfd.tasa == -1 ? c_TipoFactor.Exento : c_TipoFactor.Tasa;
                        if (concepctoTraslado.TipoFactor == c_TipoFactor.Tasa && esMXN)
                            concepctoTraslado.Base = Math.Round(importexfila, Decimales);
                        // Rate and amount come straight from the row: tasa is formatted and iva is
                        // rounded, not recomputed as base × rate.
                        concepctoTraslado.TasaOCuota = dcfd.tasa.ToString(formatoTasa);
                        concepctoTraslado.Importe = Math.Round(dcfd.iva, Decimales);
                        concepctoTraslado.ImporteSpecified = concepctoTraslado.TasaOCuotaSpecified = concepctoTraslado.TipoFactor != c_TipoFactor.Exento;

                        conceptoTraslados.Add(concepctoTraslado);
                        // Same bucket lookup as for IEPS, keyed by the IVA rate; the bucket base
                        // already includes any IEPS added above.
                        found = false;
                        foreach (var _iva in ivas)
                            if (dcfd.tasa == _iva.Tasa && concepto.ObjetoImp == c_ObjetoImp.Item02)
                            {
                                _iva.Base += importexfila;
                                _iva.Importe += dcfd.iva;
                                found = true;
                                break;
                            }

                        if (!found)
                            if (concepto.ObjetoImp == c_ObjetoImp.Item02)
                                ivas.Add(new iva(dcfd.tasa, dcfd.iva, importexfila));
                    }

                    // -1 marks an exempt line: the traslado carries only a base, with no rate or
                    // amount, and it opens or adds into an iva bucket whose Tasa is -1.
                    if (dcfd.tasa == -1)
                    {
                        concepctoTraslado = new ComprobanteConceptoImpuestosTraslado();
                        concepctoTraslado.Base = Math.Round(importexfila, Decimales);
                        concepctoTraslado.Impuesto = c_Impuesto.Item002;
                        concepctoTraslado.TipoFactor = c_TipoFactor.Exento;
                        // Both flags are false, so the exempt traslado leaves out TasaOCuota and
                        // Importe.
                        concepctoTraslado.ImporteSpecified = concepctoTraslado.TasaOCuotaSpecified = false;

                        conceptoTraslados.Add(concepctoTraslado);

                        found = false;
                        foreach (var _iva in ivas)
                            if (dcfd.tasa == _iva.Tasa && concepto.ObjetoImp == c_ObjetoImp.Item02)
                            {
                                _iva.Base += importexfila;
                                _iva.Importe += dcfd.iva;
                                found = true;
                                break;
                            }

                        if (!found)
                            if (concepto.ObjetoImp == c_ObjetoImp.Item02)
                                ivas.Add(new iva(dcfd.tasa, dcfd.iva, importexfila));
                    }

                    // Traslados is only set when at least one IEPS or IVA entry was built for this
                    // line.
                    if (conceptoTraslados != null)
                        if (conceptoTraslados.Count > 0)
                            concepto.Impuestos.Traslados = conceptoTraslados.ToArray();

                    // A retention node is built only when at least one of the withheld IVA, IEPS
                    // or ISR amounts is positive; ret_ieps alone opens the list but adds no entry
                    // to it.
                    if (dcfd.ret_iva > decimal.Zero || dcfd.ret_ieps > decimal.Zero || dcfd.ret_isr > decimal.Zero)
                    {
                        List<ComprobanteConceptoImpuestosRetencion> conceptoRetenciones = new List<ComprobanteConceptoImpuestosRetencion>();
                        ComprobanteConceptoImpuestosRetencion conceptoRetencion = null;
                        if (dcfd.ret_iva > decimal.Zero)
                        {
                            conceptoRetencion = new ComprobanteConceptoImpuestosRetencion();
                            // Retention base is the same importexfila, so it includes IEPS when
                            // the line has it.
                            conceptoRetencion.Base = importexfila;
                            conceptoRetencion.Impuesto = c_Impuesto.Item002;
                            conceptoRetencion.TipoFactor = dcfd.tasa == -1 ? c_TipoFactor.Exento : c_TipoFactor.Tasa;
                            if (conceptoRetencion.TipoFactor == c_TipoFactor.Tasa && esMXN)
                                conceptoRetencion.Base = Math.Round(importexfila, decimalmxn);
                            // The withheld IVA rate is derived from amount over base. Example:
                            // 10.67 withheld on a 100.00 base gives 0.1067, written as "0.106700";
                            // a zero base would make this division throw.
                            conceptoRetencion.TasaOCuota = (dcfd.ret_iva / importexfila).ToString(formatoTasa);
                            conceptoRetencion.Importe = Math.Round(dcfd.ret_iva, Decimales);
                            conceptoRetenciones.Add(conceptoRetencion);
                        }
                        if (dcfd.ret_isr > decimal.Zero)
                        {
                            conceptoRetencion = new ComprobanteConceptoImpuestosRetencion();
                            conceptoRetencion.Base = importexfila;
                            // ISR uses tasa_isr as stored for its rate and ret_isr for its amount,
                            // unlike IVA whose rate is computed.
                            conceptoRetencion.Impuesto = c_Impuesto.Item001;
                            conceptoRetencion.TipoFactor = c_TipoFactor.Tasa;
                            if (conceptoRetencion.TipoFactor == c_TipoFactor.Tasa && esMXN)
                                conceptoRetencion.Base = Math.Round(importexfila, decimalmxn);
                            conceptoRetencion.TasaOCuota = dcfd.tasa_isr.ToString(formatoTasa);
                            conceptoRetencion.Importe = Math.Round(dcfd.ret_isr, Decimales);
                            conceptoRetenciones.Add(conceptoRetencion);
                        }
                        // Retenciones holds the IVA entry first, then ISR, in the order they were
                        // tested.
                        concepto.Impuestos.Retenciones = conceptoRetenciones.ToArray();
                    }

                    conceptos.Add(concepto);
                }

                // Descuento is set here with two decimals and set again further down with
                // Decimales, so the later value is the one kept.
                comprobante.Conceptos = conceptos.ToArray();
                comprobante.Descuento = Math.Round(cfd.descuento, decimalmxn);

                #endregion

                #region Emisor y Forma_pago
                comprobante.Emisor = new ComprobanteEmisor();
                // LugarExpedicion is the postal code of the issuer's expedition address.
                comprobante.LugarExpedicion = emisor.idomicilioexpedicion.codigopostal.ToString();
                comprobante.Emisor.Nombre = emisor.nombre_fiscal;
                comprobante.Emisor.Rfc = emisor.rfc;
                // clv_regimen must already be an exact c_RegimenFiscal member name; unlike the
                // receiver's key, no "Item" prefix is added here.
                comprobante.Emisor.RegimenFiscal = (c_RegimenFiscal)Enum.Parse(typeof(c_RegimenFiscal), cfd.clv_regimen);

                // Folio is the text form of cfd.folio.
                comprobante.Folio = cfd.folio.ToString();
                #endregion

                #region Impuestos
                // impuestos is only attached to the comprobante if it ends up with traslados or
                // retentions; otherwise Impuestos stays as the caller left it.
                ComprobanteImpuestos impuestos = new ComprobanteImpuestos();
                List<ComprobanteImpuestosTraslado> imptraslado = new List<ComprobanteImpuestosTraslado>();
                // Each iva bucket becomes one receipt-level traslado: rates of zero or above give
                // a rated entry, and the -1 bucket gives an exempt one.
                foreach (var _iva in ivas)
                {
                    if (_iva.Tasa >= decimal.Zero)
                    {
                        ComprobanteImpuestosTraslado traslado = new ComprobanteImpuestosTraslado();
                        // Base starts at zero, so += simply sets the rounded bucket base.
                        traslado.Base += Math.Round(_iva.Base, Decimales);
                        traslado.Impuesto = c_Impuesto.Item002;
                        traslado.TipoFactor = c_TipoFactor.Tasa;
                        traslado.TasaOCuota = _iva.Tasa.ToString(formatoTasa);
                        traslado.TasaOCuotaSpecified = true;
                        traslado.Importe = Math.Round(_iva.Importe, Decimales);
                        traslado.ImporteSpecified = true;
                        // For MXN the amount is rounded again to two decimals, replacing the
                        // Decimales rounding above.
                        if (esMXN)
                            traslado.Importe = Math.Round(_iva.Importe, decimalmxn);
                        imptraslado.Add(traslado);
                    }
                    else if (_iva.Tasa == decimal.MinusOne)
                    {
                        ComprobanteImpuestosTraslado traslado = new ComprobanteImpuestosTraslado();
                        traslado.Base += Math.Round(_iva.Base, Decimales);
                        traslado.Impuesto = c_Impuesto.Item002;
                        traslado.TipoFactor = c_TipoFactor.Exento;
                        decimal valor = 0;
                        traslado.TasaOCuota = decimal.Zero.ToString(formatoTasa);
                        traslado.Importe = Math.Round(valor, Decimales);
                        if (esMXN)
                            traslado.Importe = Math.Round(valor, decimalmxn);
                        imptraslado.Add(traslado);
                    }
                }

                // IEPS buckets only exist for positive rates, so the filter keeps every bucket.
                foreach (var _ieps in lieps.Where(x => x.Tasa >= decimal.Zero))
                {
                    ComprobanteImpuestosTraslado traslado = new ComprobanteImpuestosTraslado();
                    traslado.Base += Math.Round(_ieps.Base, Decimales);
                    traslado.Impuesto = c_Impuesto.Item003;
                    traslado.TipoFactor = c_TipoFactor.Tasa;
                    traslado.TasaOCuota = _ieps.Tasa.ToString(formatoTasa);
                    traslado.TasaOCuotaSpecified = true;
                    traslado.Importe = Math.Round(_ieps.Importe, Decimales);
                    traslado.ImporteSpecified = true;
                    if (esMXN)
                        traslado.Importe = Math.Round(_ieps.Importe, decimalmxn);
                    imptraslado.Add(traslado);
                }
                if (imptraslado.Count > 0)
                {
                    impuestos.Traslados = imptraslado.ToArray();
                    // The total is taken from the cfd header IVA and IEPS fields, not summed from
                    // the buckets, so it only matches the traslados when those header values agree
                    // with the rows.
                    impuestos.TotalImpuestosTrasladados = Math.Round(cfd.iva + cfd.ieps_importe, Decimales);
                    if (esMXN)
                        impuestos.TotalImpuestosTrasladados = Math.Round(cfd.iva + cfd.ieps_importe, decimalmxn);
                    impuestos.TotalImpuestosTrasladadosSpecified = true;
                    comprobante.Impuestos = impuestos;
                }
                else
                    impuestos.TotalImpuestosTrasladadosSpecified = false;

                // Receipt-level retentions come from cfd header totals: one ISR entry and one IVA
                // entry, each added only when positive.
                List<ComprobanteImpuestosRetencion> impretenciones = new List<ComprobanteImpuestosRetencion>();
                if (cfd.retisr > decimal.Zero)
                {
                    ComprobanteImpuestosRetencion retencion = new ComprobanteImpuestosRetencion();
                    retencion.Impuesto = c_Impuesto.Item001;
                    retencion.Importe = Math.Round(cfd.retisr, Decimales);
                    if (esMXN)
                        retencion.Importe = Math.Round(cfd.retisr, decimalmxn);
                    impretenciones.Add(retencion);
                }

                if (cfd.retiva > decimal.Zero)
                {
                    ComprobanteImpuestosRetencion retencion = new ComprobanteImpuestosRetencion();
                    retencion.Impuesto = c_Impuesto.Item002;
                    retencion.Importe = Math.Round(cfd.retiva, Decimales);
                    if (esMXN)
                        retencion.Importe = Math.Round(cfd.retiva, decimalmxn);
                    impretenciones.Add(retencion);
                }

                if (impretenciones.Count > 0)
                {
                    impuestos.Retenciones = impretenciones.ToArray();
                    // The total adds retisr, retiva and ret_ieps, while the list above holds only
                    // ISR and IVA entries.
                    impuestos.TotalImpuestosRetenidos = Math.Round(cfd.retisr + cfd.retiva + cfd.ret_ieps, Decimales);
                    if (esMXN)
                        impuestos.TotalImpuestosRetenidos = Math.Round(cfd.retisr + cfd.retiva + cfd.ret_ieps, decimalmxn);
                    impuestos.TotalImpuestosRetenidosSpecified = true;
                    comprobante.Impuestos = impuestos;
                }
                else
                    impuestos.TotalImpuestosRetenidosSpecified = false;
                #endregion

                // Parsed with the caller's original casing; Enum.Parse is case-sensitive here, so
                // moneda must match a c_Moneda member name exactly.
                comprobante.Moneda = (c_Moneda)Enum.Parse(typeof(c_Moneda), moneda);
                comprobante.NoCertificado = noCertificado;

                comprobante.Receptor = new ComprobanteReceptor();
                comprobante.Receptor.Nombre = cliente.nombre;
                comprobante.Receptor.Rfc = cliente.rfc;
                comprobante.Receptor.UsoCFDI = (c_UsoCFDI)Enum.Parse(typeof(c_UsoCFDI), cfd.clv_usocfdi);
                // The client's country key is turned into a country code by cFunctions and then
                // parsed; the attribute is only emitted for receivers outside Mexico.
                comprobante.Receptor.ResidenciaFiscal = (c_Pais)Enum.Parse(typeof(c_Pais), cFunctions.GetCodePaiseBySys_PK(driver, cliente.idomicilio.pais));
                comprobante.Receptor.ResidenciaFiscalSpecified = comprobante.Receptor.ResidenciaFiscal != c_Pais.MEX;
                comprobante.Receptor.DomicilioFiscalReceptor = cliente.idomicilio.codigopostal;
                // Adds the "Item" prefix when missing, so "601" becomes "Item601"; this also
                // changes the caller's cliente object, so later calls see the prefixed value.
                if (!cliente.clvRegimenFiscal.Contains("Item"))
                    cliente.clvRegimenFiscal = "Item" + cliente.clvRegimenFiscal;
                comprobante.Receptor.RegimenFiscalReceptor = (c_RegimenFiscal)Enum.Parse(typeof(c_RegimenFiscal), cliente.clvRegimenFiscal);

                #region Tipo_Relación

                // Related UUIDs are grouped by relationship type, giving one CfdiRelacionados node
                // per type in order of first appearance. Example: entries of types A, B, A give
                // two nodes, A with two UUIDs and B with one.
                if (cfd.cfdi_relacionado.Count > 0)
                {
                    List<cfd2_rel> lrelacionados = new List<cfd2_rel>();
                    // Copies the non-generic collection into a typed list so it can be grouped and
                    // queried with LINQ.
                    foreach (cfd2_rel crel in cfd.cfdi_relacionado)
                    {
                        lrelacionados.Add(crel);
                    }

                    List<string> itemTipos = lrelacionados.GroupBy(x => x.clv_item_tipo).Select(x => x.Key).ToList();

                    List<ComprobanteCfdiRelacionados> lcomprelacionados = new List<ComprobanteCfdiRelacionados>();
                    foreach (string item in itemTipos)
                    {
                        ComprobanteCfdiRelacionados comprelacionado = new ComprobanteCfdiRelacionados();
                        // Each group key must be an exact c_TipoRelacion member name.
                        comprelacionado.TipoRelacion = (c_TipoRelacion)Enum.Parse(typeof(c_TipoRelacion), item);
                        comprelacionado.CfdiRelacionado = (from x in lrelacionados where x.clv_item_tipo == item select new ComprobanteCfdiRelacionadosCfdiRelacionado() { UUID = x.uuid }).ToArray();

                        lcomprelacionados.Add(comprelacionado);
                    }
                    comprobante.CfdiRelacionados = lcomprelacionados.ToArray();
                }

                #endregion

                comprobante.Serie = cfd.serie;
                comprobante.SubTotal = Math.Round(cfd.subtotal, Decimales);
                // Descuento is re-set with Decimales, and the flag is only raised for a positive
                // discount.
                comprobante.Descuento = Math.Round(cfd.descuento, Decimales);
                if (comprobante.Descuento > decimal.Zero)
                    comprobante.DescuentoSpecified = true;
                comprobante.TipoCambio = Math.Round(valorcambio, Decimales);
                comprobante.TipoCambioSpecified = !esMXN;
                // Total = subtotal − discount + IVA + IEPS − (ISR + IVA + IEPS withheld), all from
                // the header. Example: 1000 − 100 + 144 + 0 − 0 = 1044.00.
                comprobante.Total = Math.Round((cfd.subtotal - cfd.descuento) + cfd.iva + cfd.ieps_importe - (cfd.retisr + cfd.retiva + cfd.ret_ieps), Decimales);

                // Peso receipts get SubTotal, Total and a specified Descuento rounded again to two
                // decimals, even when Decimales is larger.
                if (esMXN)
                {
                    comprobante.SubTotal = Math.Round(comprobante.SubTotal, decimalmxn);
                    comprobante.Total = Math.Round(comprobante.Total, decimalmxn);
                    if (comprobante.DescuentoSpecified)
                        comprobante.Descuento = Math.Round(comprobante.Descuento, decimalmxn);
                }

                // This sets the flag to true for every currency, so the !esMXN value assigned
                // above does not remain.
                comprobante.TipoCambioSpecified = true;

                // Concepts whose ObjetoImp is not Item02 have their Impuestos node removed after
                // everything else is built.
                foreach (var con in comprobante.Conceptos)
                    if (con.ObjetoImp != c_ObjetoImp.Item02)
                        con.Impuestos = null;

            }
            catch (Exception e)
            {
                // Rethrows unchanged, keeping the original stack trace.
                throw;
            }
        }
        /// <summary>
        /// Mutable accumulator for one IVA rate; Base and Importe grow as lines with the same Tasa
        /// are added. Constructor order is rate, amount, base.
        /// </summary>
        public class iva
        {
            public iva(decimal tasa, decimal importe, decimal _base) { _tasa = tasa; _importe = importe; this.Base = _base; }
            private decimal _tasa;
            public decimal Tasa { get { return _tasa; } set { _tasa = value; } }
            private decimal _importe;
            public decimal Importe { get { return _importe; } set { _importe = value; } }
            public decimal Base { get; set; }
        }
        /// <summary>
        /// Same accumulator shape as iva, used for IEPS rates.
        /// </summary>
        public class ieps
        {
            public ieps(decimal tasa, decimal importe, decimal _base) { this._tasa = tasa; this._importe = importe; this.Base = _base; }
            private decimal _tasa;
            public decimal Tasa { get { return _tasa; } set { _tasa = value; } }
            private decimal _importe;
            public decimal Importe { get { return _importe; } set { _importe = value; } }
            public decimal Base { get; set; }
        }

        /// <summary>
        /// Fills the passed Comprobante as a payment receipt (type P) from the cfd header and the
        /// payments in lista_pagos; Decimales is only used for TipoCambioP, while payment amounts
        /// use two decimals.
        /// </summary>
        public static void CreateComprobantePago(Comprobante comprobante,
                                                    cfd2 cfd,
                                                    emisor emisor,
                                                    cliente cliente,
                                                    int Decimales,
                                                    Driver driver, List<cfd2_pago> lista_pagos)
        {
            try
            {
                comprobante.Version = cfd.version;

                comprobante.Folio = cfd.folio.ToString();
                comprobante.Serie = cfd.serie;

                comprobante.Fecha = new DateTime(cfd.fecha.Year, cfd.fecha.Month, cfd.fecha.Day, cfd.fecha.Hour, cfd.fecha.Minute, cfd.fecha.Second);
                // A payment receipt carries no payment form or method, zero SubTotal and Total,
                // and currency XXX; these values are fixed here.
                comprobante.FormaPagoSpecified = false;
                comprobante.MetodoPagoSpecified = false;
                comprobante.SubTotal = decimal.Zero;
                comprobante.DescuentoSpecified = false;
                comprobante.Moneda = c_Moneda.XXX;
                comprobante.TipoCambioSpecified = false;
                comprobante.Total = decimal.Zero;
                comprobante.TipoDeComprobante = c_TipoDeComprobante.P ;

                comprobante.LugarExpedicion = emisor.idomicilioexpedicion.codigopostal.ToString();
                comprobante.Exportacion = c_Exportacion.Item01;
                // Confirmacion is only set when a non-blank code is present.
                if (!string.IsNullOrWhiteSpace(cfd.confirmacion))
                    comprobante.Confirmacion = cfd.confirmacion;

                // The certificate number comes from cfd here, not from a parameter as in
                // CreateComprobante.
                comprobante.NoCertificado = cfd.nocertificado;

                comprobante.Emisor = new ComprobanteEmisor();
                comprobante.Emisor.Nombre = emisor.nombre_fiscal;
                comprobante.Emisor.Rfc = emisor.rfc;
                comprobante.Emisor.RegimenFiscal = (c_RegimenFiscal)Enum.Parse(typeof(c_RegimenFiscal), cfd.clv_regimen);


                comprobante.Receptor = new ComprobanteReceptor();
                comprobante.Receptor.Nombre = cliente.nombre;
                comprobante.Receptor.Rfc = cliente.rfc;
                // Receiver use is fixed to CP01 for every payment receipt.
                comprobante.Receptor.UsoCFDI = c_UsoCFDI.CP01;
                comprobante.Receptor.ResidenciaFiscal = (c_Pais)Enum.Parse(typeof(c_Pais), cFunctions.GetCodePaiseBySys_PK(driver, cliente.idomicilio.pais));
                comprobante.Receptor.ResidenciaFiscalSpecified = comprobante.Receptor.ResidenciaFiscal != c_Pais.MEX;
                comprobante.Receptor.DomicilioFiscalReceptor = cliente.idomicilio.codigopostal;
                // Same "Item" prefixing as in CreateComprobante, and it also changes the caller's
                // cliente.
                if (!cliente.clvRegimenFiscal.Contains("Item"))
                    cliente.clvRegimenFiscal = "Item" + cliente.clvRegimenFiscal;
                comprobante.Receptor.RegimenFiscalReceptor = (c_RegimenFiscal)Enum.Parse(typeof(c_RegimenFiscal), cliente.clvRegimenFiscal);

                // A single concept with fixed key, quantity 1, unit "ACT", description "Pago",
                // zero amounts and ObjetoImp Item01.
                List<ComprobanteConcepto> conceptos1 = new List<ComprobanteConcepto>();
                ComprobanteConcepto cp = new ComprobanteConcepto();
                cp.ClaveProdServ = "84111506";
                cp.Cantidad = 1;
                cp.ClaveUnidad = "ACT";

                cp.Descripcion = "Pago";

                cp.ValorUnitario = decimal.Zero;
                cp.Importe = decimal.Zero;
                cp.DescuentoSpecified = false;
                cp.ObjetoImp = c_ObjetoImp.Item01;
                conceptos1.Add(cp);
                comprobante.Conceptos = conceptos1.ToArray();

                // All related UUIDs go under one CfdiRelacionados node, whose TipoRelacion is
                // taken from the first related entry only.
                if (cfd.cfdi_relacionado.Count > 0)
                {

                    List<ComprobanteCfdiRelacionadosCfdiRelacionado> rels = new List<ComprobanteCfdiRelacionadosCfdiRelacionado>();
                    List<ComprobanteCfdiRelacionados> comrel = new List<ComprobanteCfdiRelacionados>();
                    foreach (cfd2_rel crel in cfd.cfdi_relacionado)
                    {
                        ComprobanteCfdiRelacionadosCfdiRelacionado comrelrow = new ComprobanteCfdiRelacionadosCfdiRelacionado();
                        comrelrow.UUID = crel.uuid;
                        rels.Add(comrelrow);
                    }
                    if (rels.Count > 0)
                    {
                        ComprobanteCfdiRelacionados comrelrow = new ComprobanteCfdiRelacionados();
                        comrelrow.CfdiRelacionado = rels.ToArray();
                        comrelrow.TipoRelacion = (c_TipoRelacion)Enum.Parse(typeof(c_TipoRelacion), ((cfd2_rel)cfd.cfdi_relacionado[0]).clv_item_tipo);
                        comrel.Add(comrelrow);
                        comprobante.CfdiRelacionados = comrel.ToArray();
                    }

                }

                // These accumulators hold receipt-wide totals in pesos, each payment's share
                // converted with its TipoCambioP and rounded to two decimals before being added.
                Pagos pagos = new Pagos();
                decimal totalRetIva = default(decimal);
                decimal totalRetIsr = default(decimal);
                decimal totalRetIeps = default(decimal);
                decimal baseIva16 = default(decimal);
                decimal impIva16 = default(decimal);
                decimal baseIva8 = default(decimal);
                decimal impIva8 = default(decimal);
                decimal baseIva0 = default(decimal);
                decimal impIva0 = default(decimal);
                decimal exento = default(decimal);
                decimal TotalPagos = 0;
                List<PagosPago> lstpagos = new List<PagosPago>();
                foreach (cfd2_pago pago in lista_pagos)
                {
                    PagosPago ppago = new PagosPago();
                    // Payment date is rebuilt without fractions of a second, like the receipt
                    // date.
                    ppago.FechaPago = new DateTime(pago.fecha.Year, pago.fecha.Month, pago.fecha.Day, pago.fecha.Hour, pago.fecha.Minute, pago.fecha.Second);
                    // The payment form code gets an "Item" prefix before parsing, so "03" must
                    // match Item03.
                    ppago.FormaDePagoP = (c_FormaPago)Enum.Parse(typeof(c_FormaPago), "Item" + (pago.formapago));
                    ppago.MonedaP = (c_Moneda)Enum.Parse(typeof(c_Moneda), pago.moneda);
                    ppago.TipoCambioP = Math.Round(pago.tipocambio, Decimales);
                    // Exchange rate is emitted for currencies other than MXN and XXX here; the
                    // flag is forced true later if the payment has any taxes.
                    ppago.TipoCambioPSpecified = ppago.MonedaP != c_Moneda.MXN && ppago.MonedaP != c_Moneda.XXX;
                    // Monto is rounded to two decimals and summed into MontoTotalPagos in pesos,
                    // converted with TipoCambioP like the tax totals.
                    ppago.Monto = Math.Round(pago.monto, decimalmxn);
                    // Example: a payment of 100.00 at TipoCambioP 17.25 adds 1725.00 to
                    // MontoTotalPagos.
                    TotalPagos += Math.Round(ppago.Monto * ppago.TipoCambioP, decimalmxn);

                    if (!string.IsNullOrWhiteSpace(pago.numOperacion))
                        ppago.NumOperacion = pago.numOperacion;

                    if (!string.IsNullOrWhiteSpace(pago.rfcEmisorCtaOrd))
                        ppago.RfcEmisorCtaOrd = pago.rfcEmisorCtaOrd;

                    if (!string.IsNullOrWhiteSpace(pago.nomBancoOrd))
                        ppago.NomBancoOrdExt = pago.nomBancoOrd;

                    if (!string.IsNullOrWhiteSpace(pago.ctaOrdenante))
                        ppago.CtaOrdenante = pago.ctaOrdenante;

                    if (!string.IsNullOrWhiteSpace(pago.rfcEmisorCtaBen))
                        ppago.RfcEmisorCtaBen = pago.rfcEmisorCtaBen;

                    if (!string.IsNullOrWhiteSpace(pago.ctaBeneficiario))
                        ppago.CtaBeneficiario = pago.ctaBeneficiario;

                    // Only the presence of tcp matters: any non-blank value sets TipoCadPago to
                    // Item01.
                    if (!string.IsNullOrWhiteSpace(pago.tcp))
                    {
                        ppago.TipoCadPago = c_TipoCadenaPago.Item01;
                        ppago.TipoCadPagoSpecified = true;
                    }
                    if (!string.IsNullOrWhiteSpace(pago.cadena))
                        ppago.CadPago = pago.cadena;

                    // Certificate and seal arrive as Base64 text and are decoded to bytes;
                    // malformed input becomes an ArgumentException with a fixed message, and the
                    // original exception is not kept.
                    if (!string.IsNullOrWhiteSpace(pago.certificado))
                    {
                        try
                        {
                            ppago.CertPago = Convert.FromBase64String(pago.certificado);
                        }
                        catch (Exception ex)
                        {
                            throw new ArgumentException("El campo certificado de pago no tiene un dato correcto, por favor indique un valor correcto.");
                        }
                    }
                    if (!string.IsNullOrWhiteSpace(pago.sello))
                    {
                        try
                        {
                            ppago.SelloPago = Convert.FromBase64String(pago.sello);
                        }
                        catch (Exception ex)
                        {
                            throw new ArgumentException("El campo Sello de pago no tiene un dato correcto, por favor indique un valor correcto.");
                        }
                    }


                    // ltraslado and lretencion collect taxes across every document of this
                    // payment; they are created anew for each payment.
                    List<PagosPagoDoctoRelacionado> ldocrelacionado = new List<PagosPagoDoctoRelacionado>();
                    List<PagosPagoImpuestosPTrasladoP> ltraslado = new List<PagosPagoImpuestosPTrasladoP>();
                    List<PagosPagoImpuestosPRetencionP> lretencion = new List<PagosPagoImpuestosPRetencionP>();

                    foreach (cfd2_detalle_pago detpago in pago.detalle_pago)
                    {
                        PagosPagoDoctoRelacionado docrelacionado = new PagosPagoDoctoRelacionado();
                        docrelacionado.IdDocumento = detpago.id_documento;
                        if (!string.IsNullOrWhiteSpace(detpago.serie))
                            docrelacionado.Serie = detpago.serie;

                        if (!string.IsNullOrWhiteSpace(detpago.folio))
                            docrelacionado.Folio = detpago.folio;

                        // A blank document currency defaults to MXN; EquivalenciaDR is emitted
                        // when it differs from the payment currency.
                        docrelacionado.MonedaDR = string.IsNullOrWhiteSpace(detpago.moneda) ? c_Moneda.MXN : (c_Moneda)Enum.Parse(typeof(c_Moneda), detpago.moneda);
                        docrelacionado.EquivalenciaDRSpecified = docrelacionado.MonedaDR != ppago.MonedaP;
                        docrelacionado.EquivalenciaDR = detpago.tipocambio;

                        docrelacionado.NumParcialidad = detpago.parcialidad.ToString();

                        // Paid amount and balances are rounded to two decimals whatever Decimales
                        // is.
                        docrelacionado.ImpPagado = Math.Round(detpago.importepagado, decimalmxn);
                        docrelacionado.ImpSaldoAnt = Math.Round(detpago.saldoanterior, decimalmxn);
                        docrelacionado.ImpSaldoInsoluto = Math.Round(detpago.saldoinsoluto, decimalmxn);
                        docrelacionado.ObjetoImpDR = (c_ObjetoImp)Enum.Parse(typeof(c_ObjetoImp), "Item" + detpago.c_ObjetoImpDR);
                        // Document taxes are only written when ObjetoImpDR is Item02 and there is
                        // at least one tax entry.
                        if (docrelacionado.ObjetoImpDR == c_ObjetoImp.Item02 && detpago.detalle_impuestodr.Count > 0)
                        {
                            docrelacionado.ImpuestosDR = new PagosPagoDoctoRelacionadoImpuestosDR();
                            // The detail collection is cast through non-generic IEnumerable, so an
                            // entry of another type throws InvalidCastException.
                            List<detalle_pago_impuestodr> ldrImp = ((System.Collections.IEnumerable)detpago.detalle_impuestodr).Cast<detalle_pago_impuestodr>().ToList();

                            if (ldrImp.Where(x => x.EsTraslado).Count() > 0)
                            {
                                List<PagosPagoDoctoRelacionadoImpuestosDRTrasladoDR> ltrasladodr = new List<PagosPagoDoctoRelacionadoImpuestosDRTrasladoDR>();
                                foreach (detalle_pago_impuestodr dpimpu in ldrImp.Where(x => x.EsTraslado).ToList<detalle_pago_impuestodr>())
                                {
                                    PagosPagoDoctoRelacionadoImpuestosDRTrasladoDR trasladodr = new PagosPagoDoctoRelacionadoImpuestosDRTrasladoDR();
                                    trasladodr.BaseDR = dpimpu.Base;
                                    // Tax and factor keys are parsed from the stored codes: the
                                    // tax code gets an "Item" prefix, while the factor must
                                    // already be a member name such as Tasa.
                                    trasladodr.ImpuestoDR = (c_Impuesto)Enum.Parse(typeof(c_Impuesto), "Item" + dpimpu.Impuesto);
                                    trasladodr.TipoFactorDR = (c_TipoFactor)Enum.Parse(typeof(c_TipoFactor), dpimpu.TipoFactor);
                                    trasladodr.TasaOCuotaDR = dpimpu.TasaCuota.ToString(formatoTasa);
                                    trasladodr.TasaOCuotaDRSpecified = true;
                                    trasladodr.ImporteDR = dpimpu.Importe;
                                    trasladodr.ImporteDRSpecified = true;
                                    ltrasladodr.Add(trasladodr);


                                    // Payment-level traslados are merged by rate string, tax and
                                    // factor. Example: two documents at "0.160000" IVA Tasa with
                                    // bases 100 and 200 give one TrasladoP with base 300 and the
                                    // summed amounts.
                                    var psdpExistente = ltraslado
                                        .Where(x => x.TasaOCuotaP == trasladodr.TasaOCuotaDR && x.ImpuestoP == trasladodr.ImpuestoDR && x.TipoFactorP == trasladodr.TipoFactorDR)
                                        .FirstOrDefault();


                                    if (psdpExistente == null)
                                    {
                                        PagosPagoImpuestosPTrasladoP psdp = new PagosPagoImpuestosPTrasladoP();
                                        psdp.BaseP = trasladodr.BaseDR;
                                        psdp.ImpuestoP = trasladodr.ImpuestoDR;
                                        psdp.TipoFactorP = trasladodr.TipoFactorDR;
                                        psdp.TasaOCuotaP = trasladodr.TasaOCuotaDR;
                                        psdp.TasaOCuotaPSpecified = true;
                                        psdp.ImporteP = trasladodr.ImporteDR;
                                        psdp.ImportePSpecified = true;
                                        ltraslado.Add(psdp);
                                    }
                                    else
                                    {
                                        psdpExistente.BaseP += trasladodr.BaseDR;
                                        psdpExistente.ImporteP += trasladodr.ImporteDR;
                                    }

                                }
                                docrelacionado.ImpuestosDR.TrasladosDR = ltrasladodr.ToArray();
                            }
                            // Entries not marked EsTraslado are treated as retentions.
                            if (ldrImp.Where(x => !x.EsTraslado).Count() > 0)
                            {
                                List<PagosPagoDoctoRelacionadoImpuestosDRRetencionDR> lretenciondrr = new List<PagosPagoDoctoRelacionadoImpuestosDRRetencionDR>();
                                foreach (detalle_pago_impuestodr dpimpu in ldrImp.Where(x => !x.EsTraslado).ToList<detalle_pago_impuestodr>())
                                {
                                    PagosPagoDoctoRelacionadoImpuestosDRRetencionDR retenciondr = new PagosPagoDoctoRelacionadoImpuestosDRRetencionDR();
                                    retenciondr.BaseDR = dpimpu.Base;
                                    retenciondr.ImpuestoDR = (c_Impuesto)Enum.Parse(typeof(c_Impuesto), "Item" + dpimpu.Impuesto);
                                    retenciondr.TipoFactorDR = (c_TipoFactor)Enum.Parse(typeof(c_TipoFactor), dpimpu.TipoFactor);
                                    retenciondr.TasaOCuotaDR = dpimpu.TasaCuota.ToString(formatoTasa);
                                    retenciondr.ImporteDR = dpimpu.Importe;
                                    lretenciondrr.Add(retenciondr);

                                    // Payment-level retentions are merged by tax only, so
                                    // different rates of the same tax end up in one entry.
                                    var rdp = lretencion
                                        .Where(x => x.ImpuestoP == retenciondr.ImpuestoDR)
                                        .FirstOrDefault();

                                    if (rdp == null)
                                    {
                                        PagosPagoImpuestosPRetencionP psdp = new PagosPagoImpuestosPRetencionP();
                                        psdp.ImpuestoP = retenciondr.ImpuestoDR;
                                        psdp.ImporteP = retenciondr.ImporteDR;
                                        lretencion.Add(psdp);
                                    }
                                    else
                                    {
                                        rdp.ImporteP += retenciondr.ImporteDR;
                                    }
                                }
                                docrelacionado.ImpuestosDR.RetencionesDR = lretenciondrr.ToArray();
                            }
                        }

                        // This looks at the payment-wide lists, not this document's own taxes, so
                        // once any earlier document of the same payment has a tax, every later
                        // document also gets EquivalenciaDR specified; when currencies match, the
                        // value becomes 1.
                        if (lretencion.Count > 0 || ltraslado.Count > 0)
                        {
                            docrelacionado.EquivalenciaDRSpecified = true;
                            if (docrelacionado.MonedaDR == ppago.MonedaP)
                                docrelacionado.EquivalenciaDR = 1;
                        }



                        ldocrelacionado.Add(docrelacionado);
                    }

                    // The payment carries every related document in the order of detalle_pago.
                    ppago.DoctoRelacionado = ldocrelacionado.ToArray();

                    // ImpuestosP is only built when the payment has traslados or retentions, and
                    // then TipoCambioP is always emitted.
                    if (lretencion.Count > 0 || ltraslado.Count > 0)
                    {
                        ppago.ImpuestosP = new PagosPagoImpuestosP();
                        if (ltraslado.Count > 0)
                        {
                            ppago.ImpuestosP.TrasladosP = ltraslado.ToArray();
                            // Rates are compared as strings in formatoTasa form, so only IVA
                            // entries whose rate text is exactly one of these three values count
                            // toward the matching totals.
                            string tasa16 = "0.160000";
                            string tasa8 = "0.080000";
                            string tasa0 = "0.000000";

                            // Each Sum is converted with TipoCambioP, like the retention totals
                            // below, rounded to two decimals and added to the receipt-wide totals.
                            baseIva16 += Math.Round(ltraslado.Where(
                                x => x.ImpuestoP == c_Impuesto.Item002
                                && x.TipoFactorP == c_TipoFactor.Tasa
                                && x.TasaOCuotaP == tasa16).Sum(x => x.BaseP) * ppago.TipoCambioP, decimalmxn);

                            impIva16 += Math.Round(ltraslado.Where(
                                x => x.ImpuestoP == c_Impuesto.Item002
                                 && x.TipoFactorP == c_TipoFactor.Tasa
                                 && x.TasaOCuotaP == tasa16).Sum(x => x.ImporteP) * ppago.TipoCambioP, decimalmxn);


                            baseIva8 += Math.Round(ltraslado.Where(
                                x => x.ImpuestoP == c_Impuesto.Item002
                                && x.TipoFactorP == c_TipoFactor.Tasa
                                && x.TasaOCuotaP == tasa8).Sum(x => x.BaseP) * ppago.TipoCambioP, decimalmxn);

                            impIva8 += Math.Round(ltraslado.Where(
                                x => x.ImpuestoP == c_Impuesto.Item002
                                && x.TipoFactorP == c_TipoFactor.Tasa
                                && x.TasaOCuotaP == tasa8).Sum(x => x.ImporteP) * ppago.TipoCambioP, decimalmxn);


                            baseIva0 += Math.Round(ltraslado.Where(
                                x => x.ImpuestoP == c_Impuesto.Item002
                                && x.TipoFactorP == c_TipoFactor.Tasa
                                && x.TasaOCuotaP == tasa0).Sum(x => x.BaseP) * ppago.TipoCambioP, decimalmxn);

                            impIva0 += Math.Round(ltraslado.Where(
                                x => x.ImpuestoP == c_Impuesto.Item002
                                 && x.TipoFactorP == c_TipoFactor.Tasa
                                 && x.TasaOCuotaP == tasa0).Sum(x => x.ImporteP) * ppago.TipoCambioP, decimalmxn);

                            // Exempt IVA totals use only the base, since exempt entries carry no
                            // amount.
                            exento += Math.Round(ltraslado.Where(
                                x => x.ImpuestoP == c_Impuesto.Item002
                                && x.TipoFactorP == c_TipoFactor.Exento).Sum(x => x.BaseP) * ppago.TipoCambioP, decimalmxn);

                        }
                        if (lretencion.Count > 0)
                        {
                            ppago.ImpuestosP.RetencionesP = lretencion.ToArray();
                            // Withheld amounts are summed per tax (Item002 IVA, Item001 ISR,
                            // Item003 IEPS), converted and rounded to two decimals before being
                            // added.
                            totalRetIva += Math.Round(lretencion.Where(x => x.ImpuestoP == c_Impuesto.Item002).Sum(x => x.ImporteP) * ppago.TipoCambioP, decimalmxn);
                            totalRetIsr += Math.Round(lretencion.Where(x => x.ImpuestoP == c_Impuesto.Item001).Sum(x => x.ImporteP) * ppago.TipoCambioP, decimalmxn);
                            totalRetIeps += Math.Round(lretencion.Where(x => x.ImpuestoP == c_Impuesto.Item003).Sum(x => x.ImporteP) * ppago.TipoCambioP, decimalmxn);
                        }

                        ppago.TipoCambioPSpecified = true;
                    }


                    lstpagos.Add(ppago);

                }
                // Each total is emitted only when positive; MontoTotalPagos is always set.
                pagos.Pago = lstpagos.ToArray();
                pagos.Totales = new PagosTotales();
                pagos.Totales.TotalRetencionesIVA = totalRetIva;
                pagos.Totales.TotalRetencionesIVASpecified = totalRetIva > decimal.Zero;

                pagos.Totales.TotalRetencionesISR = totalRetIsr;
                pagos.Totales.TotalRetencionesISRSpecified = totalRetIsr > decimal.Zero;

                pagos.Totales.TotalRetencionesIEPS = totalRetIeps;
                pagos.Totales.TotalRetencionesIEPSSpecified = totalRetIeps > decimal.Zero;

                pagos.Totales.TotalTrasladosBaseIVA0 = baseIva0;
                pagos.Totales.TotalTrasladosBaseIVA0Specified = baseIva0 > decimal.Zero;

                pagos.Totales.TotalTrasladosImpuestoIVA0 = impIva0;
                pagos.Totales.TotalTrasladosImpuestoIVA0Specified = impIva0 > decimal.Zero;

                pagos.Totales.TotalTrasladosBaseIVA16 = baseIva16;
                pagos.Totales.TotalTrasladosBaseIVA16Specified = baseIva16 > decimal.Zero;

                pagos.Totales.TotalTrasladosImpuestoIVA16 = impIva16;
                pagos.Totales.TotalTrasladosImpuestoIVA16Specified = impIva16 > decimal.Zero;

                pagos.Totales.TotalTrasladosBaseIVA8 = baseIva8;
                pagos.Totales.TotalTrasladosBaseIVA8Specified = baseIva8 > decimal.Zero;

                pagos.Totales.TotalTrasladosImpuestoIVA8 = impIva8;
                pagos.Totales.TotalTrasladosImpuestoIVA8Specified = impIva8 > decimal.Zero;

                pagos.Totales.TotalTrasladosBaseIVAExento = exento;
                pagos.Totales.TotalTrasladosBaseIVAExentoSpecified = exento > decimal.Zero;
                pagos.Totales.MontoTotalPagos = TotalPagos;

                // Información del complemento Pagos
                docfd dfiscales = new docfd();
                string xmlPagos = string.Empty;
                // ComplementoPagos returns the Pagos node text and the full XML through the out
                // parameter; a blank result in either stops the build with an ArgumentException.
                string nodePago = dfiscales.ComplementoPagos(pagos, out xmlPagos);
                if (string.IsNullOrWhiteSpace(nodePago) || string.IsNullOrWhiteSpace(xmlPagos))
                {
                    throw new System.ArgumentException("No se ha creado el nodo de Pagos.");
                }
                comprobante.Complemento = new ComprobanteComplemento();

                // The node text is parsed and its root element attached as the only Complemento
                // element; a malformed string throws XmlException from LoadXml.
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(nodePago);
                comprobante.Complemento.Any = new System.Xml.XmlElement[1];
                comprobante.Complemento.Any[0] = doc.DocumentElement;
                // The schemaLocation and pago20 namespace attributes are removed from the root and
                // its prefix is set to pago20.
                comprobante.Complemento.Any[0].RemoveAttribute("xmlns:schemaLocation");
                comprobante.Complemento.Any[0].RemoveAttribute("xmlns:pago20");
                comprobante.Complemento.Any[0].Prefix = "pago20";
                doc = null;

            }
            catch (Exception ex)
            {
                // Rethrows unchanged, keeping the original stack trace.
                throw;
            }
        }

    }

}
