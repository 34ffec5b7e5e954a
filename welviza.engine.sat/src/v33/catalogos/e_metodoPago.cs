namespace welviza.engine.sat.v33.catalogos {
    using System.ComponentModel;
    /// <summary>
    /// No XmlEnum attribute here, so XmlSerializer writes the member names themselves ("PUE",
    /// "PPD") as the XML values; renaming a member changes the serialized text.
    /// </summary>
    public enum e_metodoPago {

        /// <summary>
        /// Pago en una sola exhibición
        /// </summary>
        [Description("Pago en una sola exhibición")]
        PUE,

        /// <summary>
        /// Pago en parcialidades o diferido
        /// </summary>
        [Description("Pago en parcialidades o diferido")]
        PPD,
    }
}
