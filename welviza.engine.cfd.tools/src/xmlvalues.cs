/*
 * Holds the values the loader takes from one voucher and checks that the required ones are
 * present. The loader clears the properties first, so strings start as "" rather than null, then
 * fills them, and finally calls Validar, which throws an ArgumentException naming the first
 * missing field. The stamp fields are required only when the constructor's flag is set.
 */
using System;
using System.Collections.Generic;

namespace welviza.engine.cfd.tools
{
    public class xmlValues
    {
        /// <summary>
        /// ValidaTFD is set only here; it decides whether Validar also demands the
        /// TimbreFiscalDigital fields.
        /// </summary>
        public xmlValues(bool ValidaTFD)
        {
            this.ValidaTFD = ValidaTFD;
        }

        /// <summary>
        /// Holds the word values 1 to 3 and the one-letter 3.3 codes 11 to 15; the loader parses
        /// TipoDeComprobante ignoring case. Zero is not a member; it is the default, which Validar
        /// treats as missing.
        /// </summary>
        public enum EfectoComprobante : int
        {
            /// <summary>
            /// Ingreso
            /// </summary>
            Ingreso = 1,
            /// <summary>
            /// Egreso
            /// </summary>
            Egreso = 2,
            /// <summary>
            /// Traslado
            /// </summary>
            Traslado = 3,
            /// <summary>
            /// Ingreso 3.3
            /// </summary>
            I = 11,
            /// <summary>
            /// Egreso 3.3
            /// </summary>
            E = 12,
            /// <summary>
            /// Traslado 3.3
            /// </summary>
            T = 13,
            /// <summary>
            /// Pago 3.3
            /// </summary>
            P = 14,
            /// <summary>
            /// Nomina 3.3
            /// </summary>
            N = 15,
            /// <summary>
            /// Validar does not reject Indeterminado, because it checks only for zero.
            /// </summary>
            Indeterminado = 99
        };

        public enum TipoComprobante : int
        {
            Emitidos = 1,
            Recibidos = 2,
            Indeterminado = 99
        }
        /// <summary>
        /// When true, Validar also requires UUID, selloCFD, FechaTimbrado, noCertificadoSAT and
        /// SelloSAT.
        /// </summary>
        private bool ValidaTFD;
        public string stLastError { get; set; }
        public string noCertificado { get; set; }
        public string sello { get; set; }
        public string certificado { get; set; }
        /// <summary>
        /// fecha and FechaTimbrado are not reset by LimpiarPropiedades; a new instance starts them
        /// at DateTime.MinValue, year 1, which Validar's year check treats as not read.
        /// </summary>
        public DateTime fecha { get; set; }
        /// <summary>
        /// The Fecha attribute's text exactly as written, kept beside the parsed fecha.
        /// </summary>
        public string sfecha { get; set; }
        public EfectoComprobante efectoDeComprobante { get; set; }
        public decimal subTotal { get; set; }
        public decimal total { get; set; }
        /// <summary>
        /// Sums of Importe over the merged Trasladados and Retenidos entries, which the loader
        /// computes after reading the taxes.
        /// </summary>
        public decimal impuestosTrasladados { get; set; }
        public decimal impuestosRetenidos { get; set; }
        public string emisor_rfc { get; set; }
        public string emisor_nombre { get; set; }
        public string receptor_rfc { get; set; }
        public string receptor_nombre { get; set; }
        public string UUID { get; set; }
        public DateTime FechaTimbrado { get; set; }
        public string selloCFD { get; set; }
        public string noCertificadoSAT { get; set; }
        public string SelloSAT { get; set; }

        public decimal descuento { get; set; }
        public string FormaPago { get; set; }
        public string MetodoPago { get; set; }
        public string LugarExpedicion { get; set; }
        public welviza.engine.cfd.tools.Entities.Domicilio DomicilioEmisor { get; set; }
        public welviza.engine.cfd.tools.Entities.Domicilio DomicilioReceptor { get; set; }
        /// <summary>
        /// Null means no regime was found, which Validar rejects; an empty list passes.
        /// </summary>
        public List<string> Regimen { get; set; }
        public List<welviza.engine.cfd.tools.Entities.cDetalle> Detalle { get; set; }
        
        /// <summary>
        /// One entry per distinct tax code and rate, with amounts merged; null when the voucher has
        /// no Impuestos node under its root.
        /// </summary>
        public List<welviza.engine.cfd.tools.Entities.Impuestos> Trasladados { get; set; }
        public List<welviza.engine.cfd.tools.Entities.Impuestos> Retenidos { get; set; }

        public string Serie { get; set; }
        public string Folio { get; set; }
        /// <summary>
        /// Taken only from the root's Version attribute, while VersionCFD is the version the loader
        /// parses, whatever the file says.
        /// </summary>
        public string Version { get; set; }

        public string TipoCambio { get; set; }
        public string Moneda { get; set; }

        public string VersionCFD { get; set; }
        
        #region UI Functions
        
        /// <summary>
        /// Limpia los valores de la factura
        /// </summary>
        internal void LimpiarPropiedades()
        {
            // Strings become "" because Validar calls Trim on them. fecha, FechaTimbrado,
            // efectoDeComprobante and VersionCFD are left unchanged, which lets the loader set
            // VersionCFD before calling this.
            this.noCertificado = "";
            this.sello = "";
            this.certificado = "";
            this.subTotal = decimal.Zero;
            this.total = decimal.Zero;
            this.impuestosTrasladados = decimal.Zero;
            this.impuestosRetenidos = decimal.Zero;
            this.emisor_rfc = "";
            this.emisor_nombre = "";
            this.receptor_rfc = "";
            this.receptor_nombre = "";
            this.UUID = "";
            this.selloCFD = "";
            this.noCertificadoSAT = "";
            this.SelloSAT = "";
            this.descuento = decimal.Zero;
            this.FormaPago = "";
            this.MetodoPago = "";
            this.LugarExpedicion = "";
            // The loader's lazy readers treat a null address or regime as not yet read, and
            // Validar treats it as missing.
            this.DomicilioEmisor = null;
            this.DomicilioReceptor = null;
            this.Regimen = null;
            this.Folio = "";
            this.Serie = "";
            this.Version = "";
            this.sfecha = "";
            this.Trasladados = null;
            this.Retenidos = null;
            this.TipoCambio = "";
            this.Moneda = "";
        }

        internal void LimpiarPropiedades_Detalle()
        {
            this.Detalle = null;
        }
        

        /// <summary>
        /// Limpia los impuestos de la factura
        /// </summary>
        internal void LimpiarPropiedades_Impuesto()
        {
            this.Trasladados = null;
            this.Retenidos = null;
        }

        /// <summary>
        /// Returns true or throws; it never returns false itself, and readXML turns the exception
        /// message into stLastError. Checks run in a fixed order, so only the first missing field
        /// is named.
        /// </summary>
        internal bool Validar()
        {
            try
            {
                //VALIDACION PARA VERSION 2.x-3.x
                //Compara la validez de el documento cargado.
                if (this.noCertificado.Trim() == "") { throw new ArgumentException("Error al obtener atributo Número de certificado"); }
                if (this.sello.Trim() == "") { throw new ArgumentException("Error al obtener atributo Sello"); }
                if (this.certificado.Trim() == "") { throw new ArgumentException("Error al obtener atributo Certificado"); }
                // A year below 10 marks a date that was never parsed, since the default DateTime
                // has year 1.
                if (this.fecha.Year < 10) { throw new ArgumentException("Error al obtener atributo Fecha"); }
                // Zero means TipoDeComprobante was missing or did not parse.
                if (Convert.ToInt16(this.efectoDeComprobante) == 0) { throw new ArgumentException("Error al obtener atributo Tipo de comprobante"); }
                if (this.emisor_rfc.Trim() == "") { throw new ArgumentException("Error al obtener atributo RFC de emisor"); }
                if (this.receptor_rfc.Trim() == "") { throw new ArgumentException("Error al obtener atributo RFC Receptor"); }

                // FormaPago may be empty for P and N vouchers, but MetodoPago only for P; e.g. an
                // N voucher without MetodoPago still fails.
                if (this.FormaPago.Trim() == "" && this.efectoDeComprobante != EfectoComprobante.P && this.efectoDeComprobante != EfectoComprobante.N)
                { throw new ArgumentException("Error al obtener atributo Forma de pago"); }
                
                if (this.MetodoPago.Trim() == "" && this.efectoDeComprobante != EfectoComprobante.P)
                { throw new ArgumentException("Error al obtener atributo Método de pago"); }
                
                // The "-" placeholders pass these checks, so they fail only when no Rfc or Nombre
                // attribute triggered the address reads and, for the emitter, no LugarExpedicion
                // was seen.
                if (this.DomicilioEmisor == null) { throw new ArgumentException("No se encontró el nodo DomicilioFiscal/ExpedidoEn del Emisor"); }
                if (this.DomicilioReceptor == null) { throw new ArgumentException("No se encontró el nodo DomicilioFiscal del Receptor"); }
                if (this.Regimen == null)  { throw new ArgumentException("No se encontró ningun regimen.");  }
                if (this.ValidaTFD)
                {
                    if (this.UUID.Trim() == "") { throw new ArgumentException("Error al obtener atributo Folio Fiscal"); }
                    if (this.selloCFD.Trim() == "") { throw new ArgumentException("Error al obtener atributo Sello del CFD"); }
                    if (this.FechaTimbrado.Year < 10) { throw new ArgumentException("Error al obtener atributo Fecha de timbrado"); }
                    if (this.noCertificadoSAT.Trim() == "") { throw new ArgumentException("Error al obtener atributo Número de certificado del SAT"); }
                    if (this.SelloSAT.Trim() == "") { throw new ArgumentException("Error al obtener atributo Sello del SAT"); }
                }

                return this.ValidarDetalle();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Compara la validez del detalle
        /// </summary>
        private bool ValidarDetalle()
        {
            try
            {
                
                return true;
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
    }
}
