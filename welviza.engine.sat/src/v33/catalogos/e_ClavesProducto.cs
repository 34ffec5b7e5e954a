/*
 * Product and service keys, each as an enum member whose numeric value is the key itself, so
 * casting an int key such as 43211503 gives Item43211503. XmlSerializer writes the XmlEnum text,
 * and DescriptionAttribute holds the label shown to people. Because the value is an integer, a
 * key's leading zeros are lost, so the XmlEnum string is the exact eight-character form. The
 * members are not in ascending order, and no two share a value.
 */
namespace welviza.engine.sat.v33.catalogos
{
    using System.ComponentModel;
    using System.Xml.Serialization;

    /// <summary>
    /// Claves de productos y servicios (c_ClaveProdServ) que ofrece el buscador. El valor de cada
    /// miembro es la clave misma, así que la clave en texto ("01010101") también se lee.
    /// </summary>
    public enum e_ClavesProducto
    {
        /// <summary>
        /// The integer value 1010101 has seven digits because the leading zero is dropped, but
        /// XmlEnum still serializes "01010101". A caller that rebuilds the key text from the value
        /// must pad it to eight digits, or it will not match.
        /// </summary>
        [Description("No existe en el catálogo")]
        [XmlEnum("01010101")]
        Item01010101 = 1010101,
        [Description("Animales vivos de granja")]
        [XmlEnum("10101500")]
        Item10101500 = 10101500,
        [Description("Papel de imprenta y papel de escribir")]
        [XmlEnum("14111500")]
        Item14111500 = 14111500,
        /// <summary>
        /// 14111507 shares its first six digits with 14111500 above. Each is a separate member with
        /// its own value, so picking one never implies the other.
        /// </summary>
        [Description("Papel para impresora o fotocopiadora")]
        [XmlEnum("14111507")]
        Item14111507 = 14111507,
        [Description("Estibas")]
        [XmlEnum("24112700")]
        Item24112700 = 24112700,
        [Description("Vehículos de pasajeros")]
        [XmlEnum("25101500")]
        Item25101500 = 25101500,
        [Description("Neumáticos y cámaras de neumáticos")]
        [XmlEnum("25172500")]
        Item25172500 = 25172500,
        [Description("Baterías y generadores")]
        [XmlEnum("26111700")]
        Item26111700 = 26111700,
        [Description("Llaves inglesas y guías")]
        [XmlEnum("27111700")]
        Item27111700 = 27111700,
        [Description("Tornillos")]
        [XmlEnum("31161500")]
        Item31161500 = 31161500,
        [Description("Ferretería en general")]
        [XmlEnum("31162800")]
        Item31162800 = 31162800,
        [Description("Iluminación de interiores y artefactos")]
        [XmlEnum("39111500")]
        Item39111500 = 39111500,
        [Description("Herrajes y accesorios")]
        [XmlEnum("40141700")]
        Item40141700 = 40141700,
        [Description("Computadores")]
        [XmlEnum("43211500")]
        Item43211500 = 43211500,
        [Description("Computadores portátiles")]
        [XmlEnum("43211503")]
        Item43211503 = 43211503,
        [Description("Computadores de escritorio")]
        [XmlEnum("43211507")]
        Item43211507 = 43211507,
        [Description("Mouse o bola de seguimiento")]
        [XmlEnum("43211708")]
        Item43211708 = 43211708,
        [Description("Impresoras de computador")]
        [XmlEnum("43212100")]
        Item43212100 = 43212100,
        [Description("Software de consultas y gestión de datos")]
        [XmlEnum("43232300")]
        Item43232300 = 43232300,
        [Description("Suministros de escritorio")]
        [XmlEnum("44121600")]
        Item44121600 = 44121600,
        [Description("Carpetas de archivo")]
        [XmlEnum("44122000")]
        Item44122000 = 44122000,
        [Description("Ropa de seguridad")]
        [XmlEnum("46181500")]
        Item46181500 = 46181500,
        [Description("Bebidas no alcohólicas")]
        [XmlEnum("50202300")]
        Item50202300 = 50202300,
        /// <summary>
        /// 50181900 is declared after 50202300, so code that lists members in declaration order
        /// does not get them sorted by key.
        /// </summary>
        [Description("Pan y galletas")]
        [XmlEnum("50181900")]
        Item50181900 = 50181900,
        [Description("Pantalones")]
        [XmlEnum("53101500")]
        Item53101500 = 53101500,
        [Description("Servicios de sistemas eléctricos")]
        [XmlEnum("72151500")]
        Item72151500 = 72151500,
        /// <summary>
        /// Like the bread entry, 72101500 comes after a larger key. Sort by value if the order
        /// matters.
        /// </summary>
        [Description("Servicios de apoyo para la construcción")]
        [XmlEnum("72101500")]
        Item72101500 = 72101500,
        [Description("Transporte de carga por carretera")]
        [XmlEnum("78101800")]
        Item78101800 = 78101800,
        [Description("Servicios postales de paqueteo y courrier")]
        [XmlEnum("78102200")]
        Item78102200 = 78102200,
        [Description("Servicios de consultoría de negocios y administración corporativa")]
        [XmlEnum("80101500")]
        Item80101500 = 80101500,
        [Description("Servicios de personal temporal")]
        [XmlEnum("80111600")]
        Item80111600 = 80111600,
        [Description("Ingeniería de software o hardware")]
        [XmlEnum("81111500")]
        Item81111500 = 81111500,
        [Description("Servicios de internet")]
        [XmlEnum("81112100")]
        Item81112100 = 81112100,
        [Description("Mantenimiento y soporte de software")]
        [XmlEnum("81112200")]
        Item81112200 = 81112200,
        [Description("Servicios contables")]
        [XmlEnum("84111500")]
        Item84111500 = 84111500,
        [Description("Servicios de facturación")]
        [XmlEnum("84111506")]
        Item84111506 = 84111506,
        [Description("Servicios médicos de doctores especialistas")]
        [XmlEnum("85121600")]
        Item85121600 = 85121600,
        [Description("Servicios de capacitación vocacional no científica")]
        [XmlEnum("86101700")]
        Item86101700 = 86101700,
        [Description("Establecimientos para comer y beber")]
        [XmlEnum("90101500")]
        Item90101500 = 90101500,
        [Description("Administración tributaria")]
        [XmlEnum("93161600")]
        Item93161600 = 93161600
    }
}
