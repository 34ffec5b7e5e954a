// Sustituto (stand-in) de los servidores externos, en 127.0.0.1 (puerto en la línea de órdenes):
// - el PAC (proveedor de timbrado), bajo /pac/: timbra CFDI 4.0 sellados (revisa la cuenta, el sello
//   y el certificado; agrega un TimbreFiscalDigital 1.1 firmado con su propio certificado) y atiende
//   las solicitudes de cancelación con el estado de cada UUID que timbró;
// - la API web de Suite, bajo /api/: guardarconcepto y guardarcliente (guarda por SysGuid).
// Uso: mono servers.exe [-e] [puerto] [usuario] [contraseña] [sucursal]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using welviza.engine.cfdv40;

namespace servers
{
    public class Servidor
    {
        private const string RfcPAC = "SPR190613I52";

        private class Timbrado
        {
            public string Uuid;
            public string RfcEmisor;
            public string RfcReceptor;
            public string Estatus = "Vigente";
            public bool Solicitada;
            public XmlDocument Xml;
        }

        private readonly string usuario, password, sucursal;
        private readonly X509Certificate certificado;
        private readonly AsymmetricKeyParameter llave;
        private readonly Dictionary<string, Timbrado> timbrados = new Dictionary<string, Timbrado>(StringComparer.OrdinalIgnoreCase);
        private readonly HashSet<string> sellos = new HashSet<string>();
        private readonly Dictionary<string, Dictionary<string, JObject>> suite = new Dictionary<string, Dictionary<string, JObject>>
        {
            { "conceptos", new Dictionary<string, JObject>() }, { "clientes", new Dictionary<string, JObject>() }
        };

        public Servidor(string usuario, string password, string sucursal, string carpeta)
        {
            this.usuario = usuario;
            this.password = password;
            this.sucursal = sucursal;
            certificado = docfd.Certificado(Path.Combine(carpeta, "pac.cer"));
            llave = PrivateKeyFactory.CreateKey(File.ReadAllBytes(Path.Combine(carpeta, "pac.key")));
        }

        public static void Main(string[] opciones)
        {
            // Con -e termina cuando se cierra su entrada estándar (cuando termina quien lo arrancó).
            if (opciones.Contains("-e"))
                new System.Threading.Thread(() => { Console.In.ReadToEnd(); Environment.Exit(0); }) { IsBackground = true }.Start();
            string[] args = opciones.Where(a => a != "-e").ToArray();
            int puerto = args.Length > 0 ? int.Parse(args[0]) : 8090;
            Servidor s = new Servidor(args.Length > 1 ? args[1] : "pruebas", args.Length > 2 ? args[2] : "pruebas123", args.Length > 3 ? args[3] : "matriz", AppDomain.CurrentDomain.BaseDirectory);
            HttpListener http = new HttpListener();
            http.Prefixes.Add("http://127.0.0.1:" + puerto + "/");
            http.Start();
            Console.WriteLine("Servidor de pruebas (PAC y Suite) en http://127.0.0.1:" + puerto + "/");
            while (true)
            {
                HttpListenerContext ctx = http.GetContext();
                try { s.Atender(ctx); }
                catch (Exception ex) { Responder(ctx, 500, new { ok = false, mensaje = ex.Message }); }
            }
        }

        private void Atender(HttpListenerContext ctx)
        {
            string ruta = ctx.Request.Url.AbsolutePath.TrimEnd('/');
            string cuerpo;
            using (StreamReader r = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                cuerpo = r.ReadToEnd();
            Console.WriteLine(ctx.Request.HttpMethod + " " + ruta);
            lock (this)
            {
                switch (ruta)
                {
                    case "/pac/timbrar": Responder(ctx, 200, Timbrar(JObject.Parse(cuerpo))); return;
                    case "/pac/cancelar": Responder(ctx, 200, Cancelar(JObject.Parse(cuerpo))); return;
                    case "/pac/certificado": Responder(ctx, 200, new { certificado = Convert.ToBase64String(certificado.GetEncoded()) }); return;
                    case "/api/guardarconcepto": Suite(ctx, cuerpo, "conceptos"); return;
                    case "/api/guardarcliente": Suite(ctx, cuerpo, "clientes"); return;
                    case "/api/conceptos":
                    case "/api/clientes": Responder(ctx, 200, suite[ruta.Substring(5)].Values); return;
                    default: Responder(ctx, 404, new { ok = false, mensaje = "Ruta desconocida." }); return;
                }
            }
        }

        private static void Responder(HttpListenerContext ctx, int estado, object cuerpo)
        {
            byte[] datos = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(cuerpo));
            ctx.Response.StatusCode = estado;
            ctx.Response.ContentType = "application/json; charset=utf-8";
            ctx.Response.ContentLength64 = datos.Length;
            ctx.Response.OutputStream.Write(datos, 0, datos.Length);
            ctx.Response.Close();
        }

        private bool Cuenta(JObject s)
        {
            return (string)s["usuario"] == usuario && (string)s["password"] == password && (string)s["sucursal"] == sucursal;
        }

        #region Timbrado
        private object Timbrar(JObject s)
        {
            if (!Cuenta(s))
                return new { ok = false, mensaje = "Usuario, contraseña o sucursal de timbrado inválidos." };
            XmlDocument doc = new XmlDocument { XmlResolver = null, PreserveWhitespace = false };
            doc.LoadXml(Encoding.UTF8.GetString(Convert.FromBase64String((string)s["xml"])));
            XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("cfdi", docfd.NsCfdi);
            ns.AddNamespace("tfd", docfd.NsTfd);
            XmlElement raiz = doc.DocumentElement;
            if (raiz.LocalName != "Comprobante" || raiz.NamespaceURI != docfd.NsCfdi || raiz.GetAttribute("Version") != "4.0")
                return new { ok = false, mensaje = "El documento no es un CFDI 4.0." };
            if (raiz.SelectSingleNode("cfdi:Complemento/tfd:TimbreFiscalDigital", ns) != null || sellos.Contains(raiz.GetAttribute("Sello")))
                return new { ok = false, mensaje = "CFDI previamente timbrado." };
            string rfcEmisor = ((XmlElement)raiz.SelectSingleNode("cfdi:Emisor", ns))?.GetAttribute("Rfc");
            string rfcReceptor = ((XmlElement)raiz.SelectSingleNode("cfdi:Receptor", ns))?.GetAttribute("Rfc");
            if (rfcEmisor != (string)s["rfcEmisor"] || rfcReceptor != (string)s["rfcReceptor"])
                return new { ok = false, mensaje = "Los RFC del emisor o del receptor no corresponden al comprobante." };
            X509Certificate cer;
            try { cer = new X509CertificateParser().ReadCertificate(Convert.FromBase64String(raiz.GetAttribute("Certificado"))); }
            catch (Exception) { return new { ok = false, mensaje = "El certificado del comprobante no es válido." }; }
            if (cer == null || docfd.NoCertificado(cer) != raiz.GetAttribute("NoCertificado"))
                return new { ok = false, mensaje = "El número de certificado no corresponde al certificado." };
            if (string.IsNullOrEmpty(raiz.GetAttribute("Sello")) || !docfd.Verificar(docfd.CadenaOriginalCFDI(doc), raiz.GetAttribute("Sello"), cer))
                return new { ok = false, mensaje = "El sello del comprobante no es válido." };

            XmlElement comp = (XmlElement)raiz.SelectSingleNode("cfdi:Complemento", ns);
            if (comp == null)
                comp = (XmlElement)raiz.AppendChild(doc.CreateElement("cfdi", "Complemento", docfd.NsCfdi));
            XmlElement tfd = doc.CreateElement("tfd", "TimbreFiscalDigital", docfd.NsTfd);
            tfd.SetAttribute("schemaLocation", "http://www.w3.org/2001/XMLSchema-instance", docfd.NsTfd + " http://www.sat.gob.mx/sitio_internet/cfd/TimbreFiscalDigital/TimbreFiscalDigitalv11.xsd");
            string uuid = Guid.NewGuid().ToString().ToUpper();
            tfd.SetAttribute("Version", "1.1");
            tfd.SetAttribute("UUID", uuid);
            tfd.SetAttribute("FechaTimbrado", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss"));
            tfd.SetAttribute("RfcProvCertif", RfcPAC);
            tfd.SetAttribute("SelloCFD", raiz.GetAttribute("Sello"));
            tfd.SetAttribute("NoCertificadoSAT", docfd.NoCertificado(certificado));
            string cadena = docfd.CadenaOriginalTFD(tfd);
            tfd.SetAttribute("SelloSAT", docfd.Firmar(cadena, llave));
            comp.AppendChild(tfd);
            sellos.Add(raiz.GetAttribute("Sello"));
            timbrados[uuid] = new Timbrado { Uuid = uuid, RfcEmisor = rfcEmisor, RfcReceptor = rfcReceptor, Xml = doc };
            return new { ok = true, mensaje = "Comprobante timbrado.", uuid, cadenaOriginalTFD = cadena, xml = Convert.ToBase64String(Encoding.UTF8.GetBytes(doc.OuterXml)) };
        }
        #endregion

        #region Cancelación
        private object Cancelar(JObject s)
        {
            if (!Cuenta(s))
                return new { estatus = "NoCancelado", mensaje = "Usuario, contraseña o sucursal de timbrado inválidos." };
            string rfc = (string)s["rfcEmisor"], uuid = (string)s["uuid"], motivo = (string)s["motivo"], folio = (string)s["folioSustitucion"] ?? "";
            X509Certificate cer = new X509CertificateParser().ReadCertificate(Convert.FromBase64String((string)s["certificado"]));
            if (cer == null || !docfd.Verificar(string.Join("|", rfc, uuid, motivo, folio), (string)s["firma"], cer))
                return new { estatus = "NoCancelado", mensaje = "La firma de la solicitud no es válida." };
            Timbrado t;
            if (!timbrados.TryGetValue(uuid ?? "", out t) || t.RfcEmisor != rfc)
                return new { estatus = "NoCancelado", mensaje = "El UUID " + uuid + " no existe o no pertenece al emisor." };
            if (new[] { "01", "02", "03", "04" }.All(m => m != motivo))
                return new { estatus = "NoCancelado", mensaje = "Motivo de cancelación inválido." };
            if (motivo == "01" && !timbrados.ContainsKey(folio))
                return new { estatus = "NoCancelado", mensaje = "El motivo 01 requiere el folio fiscal timbrado del comprobante que lo sustituye." };
            if (t.Estatus == "Cancelado" || t.Estatus == "Rechazado")
                return new { estatus = t.Estatus, mensaje = "Solicitud ya resuelta: " + t.Estatus + "." };
            if (t.RfcReceptor == "XAXX010101000")
            {
                t.Estatus = "Cancelado";
                return new { estatus = t.Estatus, mensaje = "Comprobante cancelado." };
            }
            // In this stub the receiver's answer comes on the next query for the same UUID, and it
            // is derived from whether payments reference the CFDI. In the SAT cancellation process
            // the receiver decides for itself and has 72 hours to answer, and a request left
            // unanswered counts as accepted.
            if (!t.Solicitada)
            {
                t.Solicitada = true;
                t.Estatus = "Pendiente";
                return new { estatus = t.Estatus, mensaje = "Solicitud de cancelación en espera de la aceptación del receptor." };
            }
            // El receptor contesta en la siguiente consulta: rechaza si el CFDI ya tiene pagos
            // aplicados (un complemento de pago vigente lo relaciona); si no, acepta.
            bool conPagos = timbrados.Values.Any(x => x.Estatus != "Cancelado" && x.Xml.GetElementsByTagName("DoctoRelacionado", docfd.NsPago20).Cast<XmlElement>().Any(d => string.Equals(d.GetAttribute("IdDocumento"), uuid, StringComparison.OrdinalIgnoreCase)));
            t.Estatus = conPagos ? "Rechazado" : "Cancelado";
            return new { estatus = t.Estatus, mensaje = conPagos ? "El receptor rechazó la cancelación: el comprobante tiene pagos aplicados." : "El receptor aceptó la cancelación." };
        }
        #endregion

        #region Suite
        private void Suite(HttpListenerContext ctx, string cuerpo, string tabla)
        {
            string esperado = "BasicAuthenticacion " + Convert.ToBase64String(Encoding.UTF8.GetBytes(usuario + ":" + password));
            if (ctx.Request.Headers["Authorization"] != esperado)
            {
                Responder(ctx, 401, new { HasError = true, MessageErrorFriendly = "No autorizado." });
                return;
            }
            if (string.IsNullOrWhiteSpace(cuerpo))
            {
                Responder(ctx, 404, new { HasError = true, MessageErrorFriendly = "No se recibieron datos." });
                return;
            }
            JObject dato = JObject.Parse(cuerpo);
            string guid = (string)dato["SysGuid"];
            if (string.IsNullOrWhiteSpace(guid))
            {
                Responder(ctx, 200, new { HasError = true, MessageErrorFriendly = "Falta el identificador (SysGuid)." });
                return;
            }
            suite[tabla][guid] = dato;
            Responder(ctx, 200, new { HasError = false, MessageErrorFriendly = "" });
        }
        #endregion
    }
}
