using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace fael.Tests
{
    /// <summary>
    /// El programa como lo arranca Main: sus archivos de datos en la carpeta del programa
    /// (Application.StartupPath, que bajo el corredor de pruebas es la de testhost) y un perfil de
    /// usuario nuevo (periodo de prueba desde cero).
    /// </summary>
    public static class Programa
    {
        public static string Carpeta => Application.StartupPath;

        public static void Preparar()
        {
            foreach (string sub in new[] { "Sys_Data", "SAT", "Sys_Reports" })
                Copiar(Path.Combine(Datos.Carpeta, sub), Path.Combine(Carpeta, sub));
            File.Delete(Path.Combine(Carpeta, "EWE1709045U0.sqlite"));
            File.Delete(Path.Combine(Carpeta, "FaEl_conexiones.xml"));
            string perfil = Path.Combine(Path.GetTempPath(), "fael_perfil_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(perfil);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", perfil);
        }

        /// <summary>La carpeta del perfil donde cActive guarda el archivo de la licencia.</summary>
        public static string Licencia => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Windows", "F61517b58-Ad17-E1e6-L907-f01fafce5da9", "System32", "System.lic");

        private static void Copiar(string origen, string destino)
        {
            foreach (string archivo in Directory.GetFiles(origen, "*", SearchOption.AllDirectories))
            {
                string d = Path.Combine(destino, archivo.Substring(origen.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(d));
                File.Copy(archivo, d, true);
            }
        }

        public static void Main()
        {
            typeof(fael.Sesion).Assembly.GetType("fael.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
        }
    }

    /// <summary>El sustituto del PAC y de Suite (stubs/servers) en el puerto de la configuración de la base y de App.config.</summary>
    public static class Servidores
    {
        private static Process proceso;
        public static int Puerto { get; private set; }
        public static string Pac => "http://127.0.0.1:" + Puerto + "/pac/";
        public static string Api => "http://127.0.0.1:" + Puerto + "/api/";

        public static void Iniciar()
        {
            if (proceso != null && !proceso.HasExited)
                return;
            Puerto = 8090;
            proceso = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(Datos.Carpeta, "servers.exe") + "\" -e " + Puerto) { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true });
            proceso.OutputDataReceived += (s, e) => { };
            proceso.BeginOutputReadLine();
            AppDomain.CurrentDomain.ProcessExit += (s, e) => { try { proceso.Kill(); } catch (Exception) { } };
            for (int i = 0; i < 100; i++)
            {
                try { using (new TcpClient("127.0.0.1", Puerto)) break; }
                catch (SocketException) { Thread.Sleep(100); }
            }
        }
    }
}
