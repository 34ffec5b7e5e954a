namespace welviza.engine.sat.v33.catalogos {
	using System.ComponentModel;
    using welviza.engine.sat.v33.common;
    public enum e_regimenFiscal {

        /// <summary>
        /// General de Ley Personas Morales
        /// </summary>
        [EmisorType(EmisorType.Moral, "General de Ley Personas Morales")]
        [Description("General de Ley Personas Morales")]
        [System.Xml.Serialization.XmlEnumAttribute("601")]
        Item601,

        /// <summary>
        /// Personas Morales con Fines no Lucrativos
        /// </summary>
        [EmisorType(EmisorType.Moral, "Personas Morales con Fines no Lucrativos")]
        [Description("Personas Morales con Fines no Lucrativos")]
        [System.Xml.Serialization.XmlEnumAttribute("603")]
        Item603,

        /// <summary>
        /// Sueldos y Salarios e Ingresos Asimilados a Salarios
        /// </summary>
        [EmisorType(EmisorType.Fisica, "Sueldos y Salarios e Ingresos Asimilados a Salarios")]
        [Description("Sueldos y Salarios e Ingresos Asimilados a Salarios")]
        [System.Xml.Serialization.XmlEnumAttribute("605")]
        Item605,

        /// <summary>
        /// Arrendamiento
        /// </summary>
        [EmisorType(EmisorType.Fisica, "Arrendamiento")]
        [Description("Arrendamiento")]
        [System.Xml.Serialization.XmlEnumAttribute("606")]
        Item606,

        /// <summary>
        /// Demás ingresos
        /// </summary>
        [EmisorType(EmisorType.Fisica, "Demás ingresos")]
        [Description("Demás ingresos")]
        [System.Xml.Serialization.XmlEnumAttribute("608")]
        Item608,

        /// <summary>
        /// Consolidación
        /// </summary>
        [EmisorType(EmisorType.Moral, "Consolidación")]
        [Description("Consolidación")]
        [System.Xml.Serialization.XmlEnumAttribute("609")]
        Item609,

        /// <summary>
        /// Residentes en el
        ///Extranjero sin
        ///Establecimiento
        ///Permanente en México
        /// </summary>
        [EmisorType(EmisorType.Ambos, "Residentes en el Extranjero sin Establecimiento Permanente en México")]
        [Description("Residentes en el Extranjero sin Establecimiento Permanente en México")]
        [System.Xml.Serialization.XmlEnumAttribute("610")]
        Item610,

        /// <summary>
        /// Ingresos por Dividendos
        ///(socios y
        ///accionistas)
        /// </summary>
        [EmisorType(EmisorType.Fisica, "Ingresos por Dividendos (socios y accionistas)")]
        [Description("Ingresos por Dividendos (socios y accionistas)")]
        [System.Xml.Serialization.XmlEnumAttribute("611")]
        Item611,

        /// <summary>
        /// Personas Físicas con
        ///Actividades
        ///Empresariales y
        ///Profesionales
        /// </summary>
        [EmisorType(EmisorType.Fisica, "Personas Físicas con Actividades Empresariales y Profesionales")]
        [Description("Personas Físicas con Actividades Empresariales y Profesionales")]
        [System.Xml.Serialization.XmlEnumAttribute("612")]
        Item612,

        /// <summary>
        /// Ingresos por intereses
        /// </summary>
        [EmisorType(EmisorType.Fisica, "Ingresos por intereses")]
        [Description("Ingresos por intereses")]
        [System.Xml.Serialization.XmlEnumAttribute("614")]
        Item614,

        /// <summary>
        /// Sin obligaciones fiscales
        /// </summary>
        [EmisorType(EmisorType.Fisica, "Sin obligaciones fiscales")]
        [Description("Sin obligaciones fiscales")]
        [System.Xml.Serialization.XmlEnumAttribute("616")]
        Item616,

        /// <summary>
        /// Sociedades Cooperativas de
        ///Producción que optan por
        ///diferir sus ingresos
        /// </summary>
        [EmisorType(EmisorType.Moral, "Sociedades Cooperativas de Producción que optan por diferir sus ingresos")]
        [Description("Sociedades Cooperativas de Producción que optan por diferir sus ingresos")]
        [System.Xml.Serialization.XmlEnumAttribute("620")]
        Item620,

        /// <summary>
        /// Incorporación Fiscal
        /// </summary>
        [EmisorType(EmisorType.Fisica, "Incorporación Fiscal")]
        [Description("Incorporación Fiscal")]
        [System.Xml.Serialization.XmlEnumAttribute("621")]
        Item621,

        /// <summary>
        /// Actividades Agrícolas,
        ///Ganaderas, Silvícolas y
        ///Pesqueras
        /// </summary>
        [EmisorType(EmisorType.Ambos, "Actividades Agrícolas, Ganaderas, Silvícolas y Pesqueras")]
        [Description("Actividades Agrícolas, Ganaderas, Silvícolas y Pesqueras")]
        [System.Xml.Serialization.XmlEnumAttribute("622")]
        Item622,

        /// <summary>
        /// Opcional para Grupos de
        ///Sociedades
        /// </summary>
        [EmisorType(EmisorType.Moral, "Opcional para Grupos de Sociedades")]
        [Description("Opcional para Grupos de Sociedades")]
        [System.Xml.Serialization.XmlEnumAttribute("623")]
        Item623,

        /// <summary>
        /// Coordinados
        /// </summary>
        [EmisorType(EmisorType.Moral, "Coordinados")]
        [Description("Coordinados")]
        [System.Xml.Serialization.XmlEnumAttribute("624")]
        Item624,

        /// <summary>
        /// Hidrocarburos
        /// </summary>
        [EmisorType(EmisorType.Moral, "Hidrocarburos")]
        [Description("Hidrocarburos")]
        [System.Xml.Serialization.XmlEnumAttribute("628")]
        Item628,

        /// <summary>
        /// Régimen de Enajenación
        ///o Adquisición de
        ///Bienes
        /// </summary>
        [EmisorType(EmisorType.Moral, "Régimen de Enajenación o Adquisición de Bienes")]
        [Description("Régimen de Enajenación o Adquisición de Bienes")]
        [System.Xml.Serialization.XmlEnumAttribute("607")]
        Item607,

        /// <summary>
        /// De los Regímenes
        ///Fiscales Preferentes y de
        ///las Empresas
        ///Multinacionales
        /// </summary>
        [EmisorType(EmisorType.Fisica, "De los Regímenes Fiscales Preferentes y de las Empresas Multinacionales")]
        [Description("De los Regímenes Fiscales Preferentes y de las Empresas Multinacionales")]
        [System.Xml.Serialization.XmlEnumAttribute("629")]
        Item629,

        /// <summary>
        /// Enajenación de acciones
        ///en bolsa de valores
        /// </summary>
        [EmisorType(EmisorType.Fisica, "Enajenación de acciones en bolsa de valores")]
        [Description("Enajenación de acciones en bolsa de valores")]
        [System.Xml.Serialization.XmlEnumAttribute("630")]
        Item630,

        /// <summary>
        /// Régimen de los ingresos por obtención de premios
        /// </summary>
        [EmisorType(EmisorType.Fisica, "Régimen de los ingresos por obtención de premios")]
        [Description("Régimen de los ingresos por obtención de premios")]
        [System.Xml.Serialization.XmlEnumAttribute("615")]
        Item615,


        /// <summary>
        /// Régimen Simplificado de Confianza
        /// </summary>
        [EmisorType(EmisorType.Ambos, "Régimen Simplificado de Confianza")]
        [Description("Régimen Simplificado de Confianza")]
        [System.Xml.Serialization.XmlEnumAttribute("626")]
        Item626,
    }
}
