/*
 * Groups XML element names as compile-time string constants, so code can name each node with one
 * shared spelling.
 */
namespace welviza.engine.cfd.tools.Const
{
    class Nodes
    {
        public const string cComprobante = "Comprobante";
        public const string cEmisor = "Emisor";
        public const string cReceptor = "Receptor";
        public const string cComplemento = "Complemento";
        public const string cTimbreFiscal = "TimbreFiscalDigital";
        /// <summary>
        /// Despite the field name, this holds the plural container name, not the name of a single
        /// item element.
        /// </summary>
        public const string cNodeConcepto = "Conceptos";
        public const string cDomicilioFiscal = "DomicilioFiscal";
        public const string cDomicilio = "Domicilio";
        public const string cExpedidoEn = "ExpedidoEn";
        public const string cRegimen = "RegimenFiscal";
        public const string cTraslados = "Traslados";
        public const string cRetenciones = "Retenciones";
        public const string cImpuestos = "Impuestos";
    }
}
