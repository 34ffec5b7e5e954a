namespace welviza.engine.sat.v40 {
    using System.ComponentModel;
    /// <summary>
    /// The codes keep their leading zero ("01" to "07") only because they are strings in XmlEnum.
    /// Integer values start at 0, so Item01 is 0; a cast from a parsed number would be off by one.
    /// XmlSerializer rejects any relation code not listed here.
    /// </summary>
    public enum TipoRelacion {

        /// <summary>
        /// Nota de crédito de los documentos relacionados
        /// </summary>
        [Description("Nota de crédito de los documentos relacionados")]
        [System.Xml.Serialization.XmlEnum("01")]
        Item01,

        /// <summary>
        /// Nota de débito de los documentos relacionados
        /// </summary>
        [Description("Nota de débito de los documentos relacionados")]
        [System.Xml.Serialization.XmlEnum("02")]
        Item02,

        /// <summary>
        /// Devolución de mercancía sobre facturas o traslados previos
        /// </summary>
        [Description("Devolución de mercancía sobre facturas o traslados previos")]
        [System.Xml.Serialization.XmlEnum("03")]
        Item03,

        /// <summary>
        /// Sustitución de los CFDI previos
        /// </summary>
        [Description("Sustitución de los CFDI previos")]
        [System.Xml.Serialization.XmlEnum("04")]
        Item04,

        /// <summary>
        /// Traslados de mercancias facturados previamente
        /// </summary>
        [Description("Traslados de mercancias facturados previamente")]
        [System.Xml.Serialization.XmlEnum("05")]
        Item05,

        /// <summary>
        /// Factura generada por los traslados previos
        /// </summary>
        [Description("Factura generada por los traslados previos")]
        [System.Xml.Serialization.XmlEnum("06")]
        Item06,

        /// <summary>
        /// CFDI por aplicación de anticipo
        /// </summary>
        [Description("CFDI por aplicación de anticipo")]
        [System.Xml.Serialization.XmlEnum("07")]
        Item07,
    }
}
