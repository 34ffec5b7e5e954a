namespace welviza.engine.sat.v40 {
    using welviza.engine.sat.v33.common;
    using System.ComponentModel;
    /// <summary>
    /// This catalogue for version 4.0 is declared in order of code, so the integer values differ
    /// from the 3.3 enum for the same code. For example, Item607 is the fifth member here but sits
    /// much later in e_regimenFiscal. Converting between the two versions must therefore go through
    /// the XmlEnum code or the member name, never through a cast. Codes 609, 628, 629 and 630 have
    /// no member here, and 625 has none in 3.3, so a 3.3 value with no counterpart has to be
    /// handled when mapping. Issuer types are given with TipoEmisor, and its text mirrors the
    /// Description; the two should be edited together. The TipoEmisor attribute is named after the
    /// enum declared below, but that attribute type is not defined in this file. Any filtering of
    /// regimes by issuer type depends on the tag being correct for each member, so a new regime
    /// must carry the tag as well as the code.
    /// </summary>
    public enum RegimenFiscal {

        /// <summary>
        /// General de Ley Personas Morales
        /// </summary>
        [TipoEmisor(TipoEmisor.Moral, "General de Ley Personas Morales")]
        [Description("General de Ley Personas Morales")]
        [System.Xml.Serialization.XmlEnum("601")]
        Item601,

        /// <summary>
        /// Personas Morales con Fines no Lucrativos
        /// </summary>
        [TipoEmisor(TipoEmisor.Moral, "Personas Morales con Fines no Lucrativos")]
        [Description("Personas Morales con Fines no Lucrativos")]
        [System.Xml.Serialization.XmlEnum("603")]
        Item603,

        /// <summary>
        /// Sueldos y Salarios e Ingresos Asimilados a Salarios
        /// </summary>
        [TipoEmisor(TipoEmisor.Fisica, "Sueldos y Salarios e Ingresos Asimilados a Salarios")]
        [Description("Sueldos y Salarios e Ingresos Asimilados a Salarios")]
        [System.Xml.Serialization.XmlEnum("605")]
        Item605,

        /// <summary>
        /// Arrendamiento
        /// </summary>
        [TipoEmisor(TipoEmisor.Fisica, "Arrendamiento")]
        [Description("Arrendamiento")]
        [System.Xml.Serialization.XmlEnum("606")]
        Item606,

        /// <summary>
        /// Régimen de Enajenación o Adquisición de Bienes
        /// </summary>
        [TipoEmisor(TipoEmisor.Fisica, "Régimen de Enajenación o Adquisición de Bienes")]
        [Description("Régimen de Enajenación o Adquisición de Bienes")]
        [System.Xml.Serialization.XmlEnum("607")]
        Item607,

        /// <summary>
        /// Demás ingresos
        /// </summary>
        [TipoEmisor(TipoEmisor.Fisica, "Demás ingresos")]
        [Description("Demás ingresos")]
        [System.Xml.Serialization.XmlEnum("608")]
        Item608,

        /// <summary>
        /// Residentes en el
        ///Extranjero sin
        ///Establecimiento
        ///Permanente en México
        /// </summary>
        [TipoEmisor(TipoEmisor.Ambos, "Residentes en el Extranjero sin Establecimiento Permanente en México")]
        [Description("Residentes en el Extranjero sin Establecimiento Permanente en México")]
        [System.Xml.Serialization.XmlEnum("610")]
        Item610,

        /// <summary>
        /// Ingresos por Dividendos
        ///(socios y
        ///accionistas)
        /// </summary>
        [TipoEmisor(TipoEmisor.Fisica, "Ingresos por Dividendos (socios y accionistas)")]
        [Description("Ingresos por Dividendos (socios y accionistas)")]
        [System.Xml.Serialization.XmlEnum("611")]
        Item611,

        /// <summary>
        /// Personas Físicas con
        ///Actividades
        ///Empresariales y
        ///Profesionales
        /// </summary>
        [TipoEmisor(TipoEmisor.Fisica, "Personas Físicas con Actividades Empresariales y Profesionales")]
        [Description("Personas Físicas con Actividades Empresariales y Profesionales")]
        [System.Xml.Serialization.XmlEnum("612")]
        Item612,

        /// <summary>
        /// Ingresos por intereses
        /// </summary>
        [TipoEmisor(TipoEmisor.Fisica, "Ingresos por intereses")]
        [Description("Ingresos por intereses")]
        [System.Xml.Serialization.XmlEnum("614")]
        Item614,

        /// <summary>
        /// Régimen de los ingresos por obtención de premios
        /// </summary>
        [TipoEmisor(TipoEmisor.Fisica, "Régimen de los ingresos por obtención de premios")]
        [Description("Régimen de los ingresos por obtención de premios")]
        [System.Xml.Serialization.XmlEnum("615")]
        Item615,

        /// <summary>
        /// Sin obligaciones fiscales
        /// </summary>
        [TipoEmisor(TipoEmisor.Fisica, "Sin obligaciones fiscales")]
        [Description("Sin obligaciones fiscales")]
        [System.Xml.Serialization.XmlEnum("616")]
        Item616,

        /// <summary>
        /// Sociedades Cooperativas de
        ///Producción que optan por
        ///diferir sus ingresos
        /// </summary>
        [TipoEmisor(TipoEmisor.Moral, "Sociedades Cooperativas de Producción que optan por diferir sus ingresos")]
        [Description("Sociedades Cooperativas de Producción que optan por diferir sus ingresos")]
        [System.Xml.Serialization.XmlEnum("620")]
        Item620,

        /// <summary>
        /// Incorporación Fiscal
        /// </summary>
        [TipoEmisor(TipoEmisor.Fisica, "Incorporación Fiscal")]
        [Description("Incorporación Fiscal")]
        [System.Xml.Serialization.XmlEnum("621")]
        Item621,

        /// <summary>
        /// Actividades Agrícolas,
        ///Ganaderas, Silvícolas y
        ///Pesqueras
        /// </summary>
        [TipoEmisor(TipoEmisor.Moral, "Actividades Agrícolas, Ganaderas, Silvícolas y Pesqueras")]
        [Description("Actividades Agrícolas, Ganaderas, Silvícolas y Pesqueras")]
        [System.Xml.Serialization.XmlEnum("622")]
        Item622,

        /// <summary>
        /// Opcional para Grupos de
        ///Sociedades
        /// </summary>
        [TipoEmisor(TipoEmisor.Moral, "Opcional para Grupos de Sociedades")]
        [Description("Opcional para Grupos de Sociedades")]
        [System.Xml.Serialization.XmlEnum("623")]
        Item623,

        /// <summary>
        /// Coordinados
        /// </summary>
        [TipoEmisor(TipoEmisor.Moral, "Coordinados")]
        [Description("Coordinados")]
        [System.Xml.Serialization.XmlEnum("624")]
        Item624,

        /// <summary>
        /// Régimen de las Actividades Empresariales con ingresos a través de Plataformas Tecnológicas
        /// </summary>
        [TipoEmisor(TipoEmisor.Fisica, "Régimen de las Actividades Empresariales con ingresos a través de Plataformas Tecnológicas")]
        [Description("Régimen de las Actividades Empresariales con ingresos a través de Plataformas Tecnológicas")]
        [System.Xml.Serialization.XmlEnum("625")]
        Item625,

        /// <summary>
        /// Régimen Simplificado de Confianza
        /// </summary>
        [TipoEmisor(TipoEmisor.Ambos, "Régimen Simplificado de Confianza")]
        [Description("Régimen Simplificado de Confianza")]
        [System.Xml.Serialization.XmlEnum("626")]
        Item626,
    }

    /// <summary>
    /// Tags each regime with the kind of issuer allowed to use it. Ambos means the regime applies
    /// to both legal entities and individuals, so a filter for Moral or Fisica should also accept
    /// Ambos.
    /// </summary>
    public enum TipoEmisor
    {
        Moral,

        Fisica,

        Ambos,
    }
}
