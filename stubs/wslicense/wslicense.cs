// Sustituto (stand-in) del proxy del servicio web de licencias, que no se puede tener aquí: siempre
// rechaza la solicitud y dice por qué; no entrega series ni claves.
using System;

namespace fael.com.welviza.servicios
{
    public enum Applications
    {
        Facturacion
    }

    public class wslicense : IDisposable
    {
        private string error = "";

        public void Credenciales(string usuario, string token)
        {
        }

        /// <summary>Siempre regresa "" (sin licencia); LastError dice el motivo.</summary>
        public string ObtenerLicencia(string id, string correo, Applications aplicacion)
        {
            error = "El servicio de licencias no está disponible; el producto no puede activarse desde este equipo.";
            return "";
        }

        public string LastError()
        {
            return error;
        }

        public void Dispose()
        {
        }
    }
}
