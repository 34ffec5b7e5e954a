using System;

namespace welviza.engine.cfd
{
    /// <summary>
    /// Cancelación de comprobantes 3.x (sin confirmación): se pide al mismo PAC que los 4.0, con el
    /// motivo 02 (comprobante emitido con errores sin relación).
    /// </summary>
    public class docfd
    {
        private readonly cfdv40.docfd motor;

        public string stLastError { get; private set; }

        public docfd(string rutaSAT, string rutaFacturas, string rutaCer, string rutaKey, string pwdKey, string pathRepository, string urlWS)
        {
            motor = new cfdv40.docfd(rutaSAT, rutaFacturas, rutaCer, rutaKey, pwdKey, pathRepository, urlWS, fael.cConfig.FromApp);
        }

        /// <summary>true cuando el PAC lo dio por cancelado.</summary>
        public bool CancelarTimbreSAT(DateTime fecha, string rfcEmisor, string uuid, string usuario, string sucursal, string pwd, string pwdKey, string rutaCer, string rutaKey)
        {
            bool ok = motor.CancelarTimbreSAT2022(fecha, rfcEmisor, uuid, "", usuario, sucursal, pwd, pwdKey, rutaCer, rutaKey, "02", "");
            stLastError = ok ? "" : motor.stLastError;
            return ok;
        }
    }
}
