/*
 * Holds the shared enums and static application settings, and picks the report template for an
 * invoice, a carta porte or a payment. Each RutaFormato method returns a non-blank reportPath
 * unchanged. Otherwise it joins pathrepository, a directory separator and a clsReports path chosen
 * by the version text. It returns "" for any version it has no branch for.
 */
using System;

namespace welviza.engine.fael
{
    public class cConfig
    {
        public enum ExecutionMode
        {
            Complete = 1,
            Express = 2
        }

        public enum TipoCFDI
        {
            Ingreso = 1,
            CartaPorte = 2,
            NotaCredito = 3,
            Pago = 4,
            Cancelaciones = 98,
        }

        public enum TipoCartaPorte
        {
            Factura = 1,
            Traslado = 2
        }

        public enum TipoComprobante
        {
            Ingreso = 1,
            Egreso = 2,
            Traslado = 3
        }

        /// <summary>
        /// cFunctions.GetDescription reads these Description texts. For example, Version33 gives
        /// "3.3", the same text the RutaFormato methods compare against.
        /// </summary>
        public enum VersionCFD
        {
            [System.ComponentModel.Description("3.2")]
            Version32 = 0,
            [System.ComponentModel.Description("3.3")]
            Version33 = 1,
            [System.ComponentModel.Description("4.0")]
            Version40 = 2
        }

        /// <summary>
        /// incluirDomicilio picks the address variant only for 3.3 and 4.0, since 3.2 has a single
        /// template. Any other version, null included, returns "", so callers must check.
        /// </summary>
        public static string RutaFormatoXML(string version, string reportPath, bool incluirDomicilio)
        {
            if (!string.IsNullOrWhiteSpace(reportPath))
            {
                return reportPath;
            }

            if (version == "3.2")
            {
                return pathrepository + System.IO.Path.DirectorySeparatorChar + clsReports.xml;
            }
            else if (version == "3.3")
            {
                return pathrepository + System.IO.Path.DirectorySeparatorChar + (incluirDomicilio ? clsReports.xmlv33Domicilio : clsReports.xmlv33);
            }
            else if (version == "4.0")
            {
                return pathrepository + System.IO.Path.DirectorySeparatorChar + (incluirDomicilio ? clsReports.xmlv40Domicilio : clsReports.xmlv40);
            }

            return "";
        }

        /// <summary>
        /// Has branches only for 3.2 and 3.3, so 4.0 returns "" unless a reportPath is given.
        /// </summary>
        public static string RutaFormatoCartaPorte(string version, string reportPath)
        {
            if (!string.IsNullOrWhiteSpace(reportPath))
            {
                return reportPath;
            }

            if (version == "3.2")
            {
                return pathrepository + System.IO.Path.DirectorySeparatorChar + clsReports.cartaporte;
            }
            else if (version == "3.3")
            {
                return pathrepository + System.IO.Path.DirectorySeparatorChar + clsReports.cartaportev33;
            }

            return "";
        }

        /// <summary>
        /// Has no 3.2 branch, so 3.2 returns "" unless a reportPath is given.
        /// </summary>
        public static string RutaFormatoPago(string version, string reportPath, bool incluirDomicilio)
        {
            if (!string.IsNullOrWhiteSpace(reportPath))
            {
                return reportPath;
            }

            if (version == "3.3")
            {
                return pathrepository + System.IO.Path.DirectorySeparatorChar + (incluirDomicilio ? clsReports.pagoDomicilio : clsReports.pago);
            }
            else if (version == "4.0")
            {
                return pathrepository + System.IO.Path.DirectorySeparatorChar + (incluirDomicilio ? clsReports.pago40Domicilio : clsReports.pago40);
            }

            return "";
        }

        public static eConnections.cConections.TypeDB TipoBD = eConnections.cConections.TypeDB.SQLServer;
        /// <summary>
        /// Starts empty; while it stays empty, the built paths begin with the separator character.
        /// </summary>
        public static string pathrepository = String.Empty;
        public static double NewDBVersion
        {
            get
            {
                return 16;
            }
        }
        

        public static string ApplicationName = "FaEl";
        public static string AppCode = "FaEl";
        /// <summary>
        /// Static initializers run in declaration order, so ApplicationName is already set here.
        /// NewDBVersion 16 then makes FromApp "FaElv16".
        /// </summary>
        public static string FromApp = ApplicationName + "v" + NewDBVersion.ToString();

        public static string TitleApplication = "WelviZa [Facturación Electrónica]";
        public static string Node_LocalConfig = "Config";
        public static string bk_updates = "\\bk";

        public static bool AllowMultiEmisor = true;
        public static string ThemeGrid = "Windows7";
    }
}
