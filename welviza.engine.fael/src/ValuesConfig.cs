using System;

namespace welviza.engine.fael
{
    /// <summary>
    /// cfgMain key codes. They must match the codes GlobalConfig reads; GlobalConfig also keeps
    /// duplicate Code_ constants.
    /// </summary>
    public class ValuesConfig
    {
        /// <summary>
        /// La version de la base de datos (id = 0x0000)
        /// </summary>
        public const string VersionDB = "0x0000";
        /// <summary>
        /// La precision de los decimales (id = 0x0001)
        /// </summary>
        public const string PrecisionDecimales = "0x0001";

        /// <summary>
        /// Id del emisor (id = 0x0003)
        /// </summary>
        public const string Emisor = "0x0003";
        /// <summary>
        /// Version del CFD (id = 0x0004)
        /// </summary>
        public const string VersionCFD = "0x0004";
        /// <summary>
        /// ISH (id = 0x0005)
        /// </summary>
        public const string ISH = "0x0005";

        /// <summary>
        /// Host (id = 0x0006)
        /// </summary>
        public const string Host = "0x0006";
        /// <summary>
        /// Port (id = 0x0007)
        /// </summary>
        public const string Port = "0x0007";
        /// <summary>
        /// User (id = 0x0008)
        /// </summary>
        public const string User = "0x0008";
        /// <summary>
        /// PWD (id = 0x0009)
        /// </summary>
        public const string PWD = "0x0009";
        /// <summary>
        /// EnableSSL (id = 0x0010)
        /// </summary>
        public const string EnableSSL = "0x0010";
        /// <summary>
        /// Asunto (id = 0x0011)
        /// </summary>
        public const string Asunto = "0x0011";
        /// <summary>
        /// Mensaje (id = 0x0012)
        /// </summary>
        public const string Mensaje = "0x0012";

        public const string TimbreUsuario = "0x0013";
        public const string TimbrePWD = "0x0014";
        public const string TimbreSucursal = "0x0015";
        public const string NoCertificado = "0x0016";
        public const string RutaCertificado = "0x0017";
        public const string RutaKey = "0x0018";
        public const string RutaFacturas = "0x0019";
        public const string RutaPFX = "0x0020";
        public const string ContraseñaPrivateKey = "0x0021";
        public const string Version33Analizada = "0x0022";

        public const string Conceptos_33_ok = "0x0023";
        public const string Emisor_33_ok = "0x0024";
        public const string Clientes_33_ok = "0x0025";
        public const string CondicionesPago = "0x0026";
        public const string ServidorTimbrado = "0x0027";

        public const string ColorRepresentacionImpresa = "0x0030";
        public const string ImprimeDomicilio = "0x0031";
        public const string OcultarDesgloseImpuestos = "0x0032";
        public const string PlantillaCFDIPago = "0x0033";
        public const string Certificado_FechaExpiracion = "0x0034";
        public const string SeriePredeterminadaIngreso = "0x0035";
        public const string SeriePredeterminadaEgreso = "0x0036";
        public const string SeriePredeterminadaPago = "0x0037";
    }
}
