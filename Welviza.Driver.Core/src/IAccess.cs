using System.Collections.Generic;

namespace Welviza.Driver.Core
{
    /// <summary>
    /// Settings and query catalog a driver needs to reach one database for a business model.
    /// </summary>
    public interface IAccess
    {
        /// <summary>
        /// Entidades validas a guardar en la Bd
        /// </summary>
        List<Entity> Entities { get; set; }

        /// <summary>
        /// Contraseña del usuario de conexión a la Bd
        /// </summary>
        string Password { get; }

        /// <summary>
        /// Nombre del servidor de Bd
        /// </summary>
        string Server { get; }

        /// <summary>
        /// Usuario de la conexión a la Bd
        /// </summary>
        string User { get; }

        /// <summary>
        /// Listado de querys de la entidad o modelo del negocio
        /// </summary>
        Query Query { get; }

    }
}
