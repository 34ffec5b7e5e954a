using System;
using System.IO;
using Welviza.Driver;
using Welviza.Driver.Core;
using Welviza.Driver.Core.Connection;
using welviza.entityframework.fael.cAccess;

namespace fael.Tests
{
    /// <summary>
    /// Bases de emisor temporales, hechas como las hace el programa: catálogo de consultas,
    /// modelo SQLite y script de comandos de Sys_Data.
    /// </summary>
    public static class Datos
    {
        public static string Carpeta => AppDomain.CurrentDomain.BaseDirectory;

        static Datos()
        {
            // Las rutas relativas de la configuración (SAT/…) son relativas a la carpeta del programa.
            Environment.CurrentDirectory = Carpeta;
            welviza.engine.fael.cConfig.pathrepository = Carpeta;
            welviza.engine.fael.cConfig.TipoBD = eConnections.cConections.TypeDB.SQLite;
        }
        public static string Consultas => Path.Combine(Carpeta, "Sys_Data", "queries.xml");
        public static string Comandos => Path.Combine(Carpeta, "Sys_Data", "commands.sql");

        public static string ArchivoNuevo()
        {
            return Path.Combine(Path.GetTempPath(), "fael_" + Guid.NewGuid().ToString("N") + ".sqlite");
        }

        public static Driver Base(string archivo = null)
        {
            cAccess acceso = new cAccess();
            acceso.Query = new Query(Consultas);
            Driver driver = new Driver(new SQLite(acceso, archivo ?? ArchivoNuevo(), Comandos), Features.CommandType.QueryID);
            if (!driver.Connect())
                throw new InvalidOperationException(driver.LastError);
            return driver;
        }
    }
}
