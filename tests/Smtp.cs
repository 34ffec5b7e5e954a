using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace fael.Tests
{
    /// <summary>
    /// El servidor SMTP de pruebas: el módulo smtpd de Python (DebuggingServer), que imprime cada
    /// mensaje recibido; las pruebas leen esa salida.
    /// </summary>
    public sealed class Smtp : IDisposable
    {
        private readonly Process proceso;
        private readonly StringBuilder salida = new StringBuilder();
        public int Puerto { get; }

        /// <param name="puerto">0 para uno libre; 2525 es el de la configuración de la base.</param>
        public Smtp(int puerto = 0)
        {
            Puerto = puerto == 0 ? PuertoLibre() : puerto;
            proceso = Process.Start(new ProcessStartInfo("python3", "-u -m smtpd -n -c DebuggingServer 127.0.0.1:" + Puerto)
            {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true
            });
            proceso.OutputDataReceived += (s, e) => { lock (salida) salida.AppendLine(e.Data); };
            proceso.ErrorDataReceived += (s, e) => { };
            proceso.BeginOutputReadLine();
            proceso.BeginErrorReadLine();
            for (int i = 0; i < 100; i++)
            {
                try { using (new TcpClient("127.0.0.1", Puerto)) return; }
                catch (SocketException) { Thread.Sleep(100); }
            }
        }

        /// <summary>
        /// Lo recibido hasta ahora (espera a que llegue el texto indicado, buscado con las líneas
        /// b'…' del servidor unidas).
        /// </summary>
        public string Recibido(string esperado)
        {
            for (int i = 0; i < 50; i++)
            {
                lock (salida)
                    if (Regex.Replace(salida.ToString(), "'\\s*b'", "").Contains(esperado))
                        break;
                Thread.Sleep(100);
            }
            lock (salida) return salida.ToString();
        }

        public static int PuertoLibre()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int p = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return p;
        }

        public void Dispose()
        {
            try { proceso.Kill(); } catch (Exception) { }
        }
    }
}
