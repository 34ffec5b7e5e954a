/*
 * Lists report template paths relative to the repository folder, which cConfig's RutaFormato
 * methods append to pathrepository. Each entry starts with a backslash and is a mutable static
 * field, so reassigning one changes every later lookup.
 */
namespace welviza.engine.fael
{
    public class clsReports
    {
        public clsReports()
        {
        }

        /// <summary>
        /// xml and cartaporte have no version folder; they are the templates cConfig chooses for
        /// version 3.2.
        /// </summary>
        public static string xml = "\\Sys_Reports\\xml.erpt";
        public static string xmlv33 = "\\Sys_Reports\\v33\\xml.erpt";
        public static string xmlv33Domicilio = "\\Sys_Reports\\v33\\xml_domicilio.erpt";
        public static string cartaporte = "\\Sys_Reports\\cartaporte.erpt";
        public static string cartaportev33 = "\\Sys_Reports\\v33\\cartaporte.erpt";
        public static string pago = "\\Sys_Reports\\v33\\pago.erpt";
        public static string pagoDomicilio = "\\Sys_Reports\\v33\\pago_domicilio.erpt";
        public static string xmlv40 = "\\Sys_Reports\\v40\\xml.erpt";
        public static string xmlv40Domicilio = "\\Sys_Reports\\v40\\xml_domicilio.erpt";
        public static string pago40 = "\\Sys_Reports\\v40\\pago.erpt";
        public static string pago40Domicilio = "\\Sys_Reports\\v40\\pago_domicilio.erpt";
    }
}
