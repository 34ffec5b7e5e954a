/*
 * Builds, seals, reads and sends CFDI 4.0 documents. GenerarXML puts the certificate data on the
 * Comprobante, serializes it, builds the cadena original with CadenaOriginalCFDI, signs it with
 * Firmar and writes the file. GetXMLCFDIInfo runs the same cadena over an existing XML and fills
 * the timbre properties. TimbrarCFDI and CancelarTimbreSAT2022 post JSON through Enviar to the
 * configured server. Instance methods report failure by returning "" or false and putting the
 * reason, unwrapped by Mensaje, in stLastError; nothing here clears stLastError on success.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Serialization;
using Newtonsoft.Json;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;

namespace welviza.engine.cfdv40
{
    /// <summary>Estado de una solicitud de cancelación.</summary>
    public enum Estatus
    {
        /// <summary>
        /// CancelarTimbreSAT2022 turns the server's estatus text into these names with a
        /// case-sensitive Enum.Parse, so the text must match a name exactly. Any other text ends as
        /// NoCancelado.
        /// </summary>
        Pendiente, Cancelado, Rechazado, NoCancelado
    }

    /// <summary>
    /// CancelarTimbreSAT2022 replaces this on every call, whether it succeeds or fails.
    /// </summary>
    public class resultCancel
    {
        public Estatus estatus { get; set; }
        public string message { get; set; }
    }

    public class resultTimbre
    {
        /// <summary>
        /// This is copied from the server reply; it is not computed here.
        /// </summary>
        public string cadenaoriginalTFD { get; set; }
    }

    /// <summary>
    /// Motor del CFDI 4.0: escribe y sella el comprobante con el CSD (cadena original del Anexo 20,
    /// SHA256withRSA), arma el complemento de pagos, lee los datos del timbre y habla con el PAC
    /// (JSON sobre HTTP a GlobalConfig.ServidorTimbrado).
    /// </summary>
    public class docfd
    {
        /// <summary>
        /// The Comprobante XmlRoot uses this namespace, and Recorrer uses it to tell cfdi elements
        /// from complement elements.
        /// </summary>
        public const string NsCfdi = "http://www.sat.gob.mx/cfd/4";
        public const string NsPago20 = "http://www.sat.gob.mx/Pagos20";
        public const string NsTfd = "http://www.sat.gob.mx/TimbreFiscalDigital";
        /// <summary>
        /// Attributes in this namespace, such as schemaLocation, are left out of the cadena for
        /// complement elements.
        /// </summary>
        private const string NsXsi = "http://www.w3.org/2001/XMLSchema-instance";

        /// <summary>
        /// Only the eight-argument constructor sets these. With the empty constructor they stay
        /// null, and GenerarXML and Enviar fail.
        /// </summary>
        private string rutaCer;
        private string rutaKey;
        private string pwdKey;
        private string urlWS;
        private string fromApp;

        public string stLastError { get; private set; }
        /// <summary>
        /// Only a successful TimbrarCFDI replaces this.
        /// </summary>
        public resultTimbre result { get; private set; }
        public resultCancel resultCancel { get; private set; }

        #region Datos del XML leído
        /// <summary>
        /// GetXMLCFDIInfo fills these. The timbre values keep their earlier contents when a later
        /// XML has no TimbreFiscalDigital, and GenerarXML also sets Sello and CadenaOriginal.
        /// </summary>
        public DateTime FechaTimbrado { get; private set; }
        public string noCertificadoSAT { get; private set; }
        public string selloCFD { get; private set; }
        public string selloSAT { get; private set; }
        public string UUID { get; private set; }
        public string Version { get; private set; }
        public string Sello { get; private set; }
        public string CadenaOriginal { get; private set; }
        #endregion

        /// <summary>
        /// This is enough for the static helpers and for GetXMLCFDIInfo, which need no paths or
        /// server.
        /// </summary>
        public docfd() { }

        /// <summary>
        /// Keeps the CSD paths, the key password, the server base address, and the application name
        /// sent as aplicacion.
        /// </summary>
        public docfd(string rutaSAT, string rutaFacturas, string rutaCer, string rutaKey, string pwdKey, string pathRepository, string urlWS, string fromApp)
        {
            this.rutaCer = rutaCer;
            this.rutaKey = rutaKey;
            this.pwdKey = pwdKey;
            this.urlWS = urlWS;
            this.fromApp = fromApp;
        }

        /// <summary>
        /// Uses the invariant culture and no zone or fractions, so the text does not depend on the
        /// machine's culture; a time of 9:05:07 is written as T09:05:07.
        /// </summary>
        internal static string Fecha(DateTime fecha)
        {
            return fecha.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
        }

        #region Comprobante
        /// <summary>
        /// Sella el comprobante (NoCertificado y Certificado del .cer, Sello sobre la cadena original)
        /// y lo escribe en el archivo. Regresa el XML escrito, o "" con stLastError.
        /// </summary>
        public string GenerarXML(Comprobante comprobante, string archivo)
        {
            // Order matters. The certificate data goes on the object before serializing because
            // NoCertificado is part of the cadena original, and Sello is cleared so the serialized
            // document has none.
            try
            {
                X509Certificate cer = Certificado(rutaCer);
                comprobante.NoCertificado = NoCertificado(cer);
                comprobante.Certificado = Convert.ToBase64String(cer.GetEncoded());
                comprobante.Sello = null;
                XmlDocument doc = Serializar(comprobante);
                // The cadena is taken from the same document that is saved, so the sealed
                // attribute values are the ones in the file.
                CadenaOriginal = CadenaOriginalCFDI(doc);
                comprobante.Sello = Firmar(CadenaOriginal, rutaKey, pwdKey);
                // SetAttribute appends Sello last; Reordenar moves it after Fecha, where
                // Comprobante declares it.
                doc.DocumentElement.SetAttribute("Sello", comprobante.Sello);
                Reordenar(doc.DocumentElement, "Sello", "Fecha");
                // The folder is created only when the path names one; a bare file name is written
                // in the current directory.
                if (!string.IsNullOrEmpty(Path.GetDirectoryName(archivo)))
                    Directory.CreateDirectory(Path.GetDirectoryName(archivo));
                // The file is UTF-8 without a byte order mark and indented. Indenting adds
                // whitespace only between elements, which the cadena does not read.
                using (XmlWriter w = XmlWriter.Create(archivo, new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = true }))
                    doc.Save(w);
                Sello = comprobante.Sello;
                // Returns the text read back from disk, not the in-memory document.
                return File.ReadAllText(archivo, Encoding.UTF8);
            }
            catch (Exception ex)
            {
                stLastError = "Error al generar el CFDI. " + Mensaje(ex);
                return "";
            }
        }

        /// <summary>
        /// Precondition: both attributes exist on e. Removing and reinserting the attribute keeps
        /// its value and changes only its position.
        /// </summary>
        private static void Reordenar(XmlElement e, string nombre, string despuesDe)
        {
            XmlAttribute a = e.Attributes[nombre];
            e.Attributes.Remove(a);
            e.Attributes.InsertAfter(a, e.Attributes[despuesDe]);
        }

        /// <summary>
        /// Declaring the cfdi and xsi prefixes makes the output use cfdi: instead of a default
        /// namespace. The pago20 prefix and the longer schemaLocation are added only when
        /// Complemento.Any holds an element in the Pagos 2.0 namespace.
        /// </summary>
        private static XmlDocument Serializar(Comprobante comprobante)
        {
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("cfdi", NsCfdi);
            ns.Add("xsi", NsXsi);
            bool pagos = comprobante.Complemento != null && comprobante.Complemento.Any != null && comprobante.Complemento.Any.Any(e => e != null && e.NamespaceURI == NsPago20);
            if (pagos)
            {
                ns.Add("pago20", NsPago20);
                // This overwrites the field on the caller's object, so the object keeps the longer
                // value after the call.
                comprobante.schemaLocation = NsCfdi + " http://www.sat.gob.mx/sitio_internet/cfd/4/cfdv40.xsd " + NsPago20 + " http://www.sat.gob.mx/sitio_internet/cfd/Pagos/Pagos20.xsd";
            }
            // Serializing to a string and loading it with LoadXml gives an XmlDocument whose
            // attributes can be edited before saving.
            StringBuilder sb = new StringBuilder();
            using (StringWriter sw = new StringWriter(sb))
                new XmlSerializer(typeof(Comprobante)).Serialize(sw, comprobante, ns);
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(sb.ToString());
            return doc;
        }

        /// <summary>
        /// El nodo pago20:Pagos (regresado) y el documento completo (xml).
        /// </summary>
        public string ComplementoPagos(Pagos pagos, out string xml)
        {
            // xml is set first so the out value is defined even when serializing fails. On success
            // xml holds the serializer's full text, while the return value is the element's
            // OuterXml only.
            xml = "";
            try
            {
                XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
                ns.Add("pago20", NsPago20);
                StringBuilder sb = new StringBuilder();
                using (StringWriter sw = new StringWriter(sb))
                    new XmlSerializer(typeof(Pagos)).Serialize(sw, pagos, ns);
                xml = sb.ToString();
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xml);
                return doc.DocumentElement.OuterXml;
            }
            catch (Exception ex)
            {
                stLastError = "Error al crear el complemento de pagos. " + Mensaje(ex);
                return "";
            }
        }

        /// <summary>
        /// Lee sello, cadena original y, si lo tiene, el timbre fiscal digital del XML (una ruta, o
        /// el texto cuando esContenido).
        /// </summary>
        public bool GetXMLCFDIInfo(string xml, bool esContenido)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                // A null XmlResolver means no external DTD or entity is fetched while loading.
                doc.XmlResolver = null;
                if (esContenido) doc.LoadXml(xml); else doc.Load(xml);
                // Only a root Comprobante in the cfdi 4.0 namespace is accepted; any other root
                // fails with this message in stLastError.
                if (doc.DocumentElement.LocalName != "Comprobante" || doc.DocumentElement.NamespaceURI != NsCfdi)
                    throw new ArgumentException("El documento no es un CFDI 4.0.");
                Sello = doc.DocumentElement.GetAttribute("Sello");
                // Rebuilding the cadena from the document, without the timbre and addenda, lets it
                // be checked against Sello with Verificar.
                CadenaOriginal = CadenaOriginalCFDI(doc);
                // Takes the first TimbreFiscalDigital anywhere in the document, matched by
                // namespace and not by position.
                XmlElement tfd = doc.GetElementsByTagName("TimbreFiscalDigital", NsTfd).Cast<XmlElement>().FirstOrDefault();
                if (tfd != null)
                {
                    UUID = tfd.GetAttribute("UUID");
                    // This throws when FechaTimbrado is not in the exact sortable form. Sello and
                    // CadenaOriginal are already set by then, even though the method returns
                    // false.
                    FechaTimbrado = DateTime.ParseExact(tfd.GetAttribute("FechaTimbrado"), "s", CultureInfo.InvariantCulture);
                    noCertificadoSAT = tfd.GetAttribute("NoCertificadoSAT");
                    selloCFD = tfd.GetAttribute("SelloCFD");
                    selloSAT = tfd.GetAttribute("SelloSAT");
                    Version = tfd.GetAttribute("Version");
                }
                return true;
            }
            catch (Exception ex)
            {
                stLastError = "Error al leer el XML. " + Mensaje(ex);
                return false;
            }
        }
        #endregion

        #region Cadena original y sello
        /// <summary>
        /// Gives the attribute order for the cadena, per element local name in any namespace.
        /// Emisor and Receptor also list attributes the classes here lack, so XML read from a file
        /// that carries them still adds them in place.
        /// </summary>
        private static readonly Dictionary<string, string[]> Orden = new Dictionary<string, string[]>
        {
            { "Comprobante", new[] { "Version", "Serie", "Folio", "Fecha", "FormaPago", "NoCertificado", "CondicionesDePago", "SubTotal", "Descuento", "Moneda", "TipoCambio", "Total", "TipoDeComprobante", "Exportacion", "MetodoPago", "LugarExpedicion", "Confirmacion" } },
            { "CfdiRelacionados", new[] { "TipoRelacion" } },
            { "CfdiRelacionado", new[] { "UUID" } },
            { "Emisor", new[] { "Rfc", "Nombre", "RegimenFiscal", "FacAtrAdquirente" } },
            { "Receptor", new[] { "Rfc", "Nombre", "DomicilioFiscalReceptor", "ResidenciaFiscal", "NumRegIdTrib", "RegimenFiscalReceptor", "UsoCFDI" } },
            { "Concepto", new[] { "ClaveProdServ", "NoIdentificacion", "Cantidad", "ClaveUnidad", "Unidad", "Descripcion", "ValorUnitario", "Importe", "Descuento", "ObjetoImp" } },
            { "Traslado", new[] { "Base", "Impuesto", "TipoFactor", "TasaOCuota", "Importe" } },
            { "Retencion", new[] { "Base", "Impuesto", "TipoFactor", "TasaOCuota", "Importe" } },
            { "CuentaPredial", new[] { "Numero" } },
            { "Pagos", new[] { "Version" } },
            { "Totales", new[] { "TotalRetencionesIVA", "TotalRetencionesISR", "TotalRetencionesIEPS", "TotalTrasladosBaseIVA16", "TotalTrasladosImpuestoIVA16", "TotalTrasladosBaseIVA8", "TotalTrasladosImpuestoIVA8", "TotalTrasladosBaseIVA0", "TotalTrasladosImpuestoIVA0", "TotalTrasladosBaseIVAExento", "MontoTotalPagos" } },
            { "Pago", new[] { "FechaPago", "FormaDePagoP", "MonedaP", "TipoCambioP", "Monto", "NumOperacion", "RfcEmisorCtaOrd", "NomBancoOrdExt", "CtaOrdenante", "RfcEmisorCtaBen", "CtaBeneficiario", "TipoCadPago", "CertPago", "CadPago", "SelloPago" } },
            { "DoctoRelacionado", new[] { "IdDocumento", "Serie", "Folio", "MonedaDR", "EquivalenciaDR", "NumParcialidad", "ImpSaldoAnt", "ImpPagado", "ImpSaldoInsoluto", "ObjetoImpDR" } },
            { "RetencionDR", new[] { "BaseDR", "ImpuestoDR", "TipoFactorDR", "TasaOCuotaDR", "ImporteDR" } },
            { "TrasladoDR", new[] { "BaseDR", "ImpuestoDR", "TipoFactorDR", "TasaOCuotaDR", "ImporteDR" } },
            { "RetencionP", new[] { "ImpuestoP", "ImporteP" } },
            { "TrasladoP", new[] { "BaseP", "ImpuestoP", "TipoFactorP", "TasaOCuotaP", "ImporteP" } }
        };

        /// <summary>
        /// Cadena original del comprobante según el Anexo 20: los valores de los atributos, en el
        /// orden del esquema y sin el timbre, separados por | y entre ||.
        /// </summary>
        public static string CadenaOriginalCFDI(XmlDocument doc)
        {
            // Example: a Comprobante with only Version 4.0, Serie A and Folio 7 gives ||4.0|A|7||.
            // Absent attributes add no empty field.
            List<string> valores = new List<string>();
            Recorrer(doc.DocumentElement, valores);
            return "||" + string.Join("|", valores) + "||";
        }

        /// <summary>
        /// Depth-first in document order: an element's values come before those of its children.
        /// </summary>
        private static void Recorrer(XmlElement e, List<string> valores)
        {
            // The timbre and addenda add nothing, and their children are not visited.
            if (e.LocalName == "TimbreFiscalDigital" || e.LocalName == "Addenda")
                return;
            // The document-level Impuestos uses a fixed layout: each Retencion's Impuesto and
            // Importe, TotalImpuestosRetenidos, each Traslado, then TotalImpuestosTrasladados.
            // Returning here skips the generic walk below, so nothing is added twice.
            if (e.LocalName == "Impuestos" && e.ParentNode is XmlElement && ((XmlElement)e.ParentNode).LocalName == "Comprobante")
            {
                foreach (XmlElement r in Hijos(e, "Retenciones").SelectMany(x => Hijos(x, "Retencion")))
                    Atributos(r, new[] { "Impuesto", "Importe" }, valores);
                Atributos(e, new[] { "TotalImpuestosRetenidos" }, valores);
                foreach (XmlElement t in Hijos(e, "Traslados").SelectMany(x => Hijos(x, "Traslado")))
                    Atributos(t, Orden["Traslado"], valores);
                Atributos(e, new[] { "TotalImpuestosTrasladados" }, valores);
                return;
            }
            string[] orden;
            // A listed element uses its order. A cfdi element without one, such as Conceptos or
            // Complemento, adds nothing itself. An unlisted element in another namespace adds all
            // its attributes in document order, minus namespace declarations and xsi attributes.
            if (Orden.TryGetValue(e.LocalName, out orden))
                Atributos(e, orden, valores);
            else if (e.NamespaceURI != NsCfdi)
                Atributos(e, e.Attributes.Cast<XmlAttribute>().Where(a => a.Prefix != "xmlns" && a.Name != "xmlns" && a.NamespaceURI != NsXsi).Select(a => a.Name).ToArray(), valores);
            foreach (XmlElement h in e.ChildNodes.OfType<XmlElement>())
                Recorrer(h, valores);
        }

        private static IEnumerable<XmlElement> Hijos(XmlElement e, string nombre)
        {
            return e.ChildNodes.OfType<XmlElement>().Where(x => x.LocalName == nombre);
        }

        private static void Atributos(XmlElement e, string[] orden, List<string> valores)
        {
            // Missing attributes are skipped. Each value has runs of whitespace collapsed to one
            // space and is then trimmed, so "  caja   grande " becomes "caja grande".
            foreach (string a in orden)
                if (e.HasAttribute(a))
                    valores.Add(Regex.Replace(e.GetAttribute(a), "\\s+", " ").Trim());
        }

        /// <summary>Cadena original del timbre fiscal digital 1.1.</summary>
        public static string CadenaOriginalTFD(XmlElement tfd)
        {
            List<string> valores = new List<string>();
            // Same joining and whitespace rule as the comprobante, with the fixed timbre order;
            // Leyenda appears only when present.
            Atributos(tfd, new[] { "Version", "UUID", "FechaTimbrado", "RfcProvCertif", "Leyenda", "SelloCFD", "NoCertificadoSAT" }, valores);
            return "||" + string.Join("|", valores) + "||";
        }

        public static X509Certificate Certificado(string rutaCer)
        {
            // The whole .cer file is read and parsed with the BouncyCastle parser.
            return new X509CertificateParser().ReadCertificate(File.ReadAllBytes(rutaCer));
        }

        /// <summary>El número de certificado: el número de serie leído como texto.</summary>
        public static string NoCertificado(X509Certificate cer)
        {
            // The unsigned serial bytes are read as ASCII characters; for example, bytes 0x33 0x30
            // give "30". The unsigned form drops a leading sign byte that would otherwise become a
            // character.
            byte[] serie = cer.SerialNumber.ToByteArrayUnsigned();
            return Encoding.ASCII.GetString(serie);
        }

        /// <summary>SHA256withRSA del texto con la llave privada (.key PKCS#8 cifrada), en Base64.</summary>
        public static string Firmar(string texto, string rutaKey, string pwdKey)
        {
            AsymmetricKeyParameter llave;
            try
            {
                // A null password is treated as empty. Any failure except IOException becomes the
                // password message below, so a missing file still reports its own IOException.
                llave = PrivateKeyFactory.DecryptKey((pwdKey ?? "").ToCharArray(), File.ReadAllBytes(rutaKey));
            }
            catch (Exception ex) when (!(ex is IOException))
            {
                throw new ArgumentException("La contraseña de la llave privada no es correcta o la llave no es válida.");
            }
            return Firmar(texto, llave);
        }

        public static string Firmar(string texto, AsymmetricKeyParameter llave)
        {
            ISigner firma = SignerUtilities.GetSigner("SHA256withRSA");
            firma.Init(true, llave);
            // The UTF-8 bytes are signed, so characters beyond ASCII in the cadena count as
            // multi-byte sequences.
            byte[] datos = Encoding.UTF8.GetBytes(texto);
            firma.BlockUpdate(datos, 0, datos.Length);
            return Convert.ToBase64String(firma.GenerateSignature());
        }

        /// <summary>Verifica un sello (Base64) sobre el texto con el certificado.</summary>
        public static bool Verificar(string texto, string sello, X509Certificate cer)
        {
            // Mirror of Firmar: returns true only when the sello matches the UTF-8 bytes of texto
            // under the certificate's public key. A malformed Base64 sello throws FormatException.
            ISigner firma = SignerUtilities.GetSigner("SHA256withRSA");
            firma.Init(false, cer.GetPublicKey());
            byte[] datos = Encoding.UTF8.GetBytes(texto);
            firma.BlockUpdate(datos, 0, datos.Length);
            return firma.VerifySignature(Convert.FromBase64String(sello));
        }
        #endregion

        #region PAC
        /// <summary>
        /// Posts solicitud as JSON to the base address plus ruta, adding a slash only when missing:
        /// both srv and srv/ give srv/timbrar. .Result blocks, so failures arrive wrapped in
        /// AggregateException, which Mensaje unwraps. The body is parsed as T whatever the status
        /// code, and an empty body gives null.
        /// </summary>
        private T Enviar<T>(string ruta, object solicitud)
        {
            if (string.IsNullOrWhiteSpace(urlWS))
                throw new ArgumentException("No se ha configurado el servidor de timbrado.");
            using (HttpClient cliente = new HttpClient())
            {
                // After 60 seconds the request is cancelled and the wait ends in an exception.
                cliente.Timeout = TimeSpan.FromSeconds(60);
                string url = urlWS.EndsWith("/") ? urlWS + ruta : urlWS + "/" + ruta;
                HttpResponseMessage r = cliente.PostAsync(url, new StringContent(JsonConvert.SerializeObject(solicitud), Encoding.UTF8, "application/json")).Result;
                return JsonConvert.DeserializeObject<T>(r.Content.ReadAsStringAsync().Result);
            }
        }

        private class RespuestaTimbre
        {
            public bool ok { get; set; }
            public string mensaje { get; set; }
            /// <summary>
            /// The stamped XML arrives in Base64 and is decoded as UTF-8 by TimbrarCFDI.
            /// </summary>
            public string xml { get; set; }
            public string cadenaOriginalTFD { get; set; }
        }

        private class RespuestaCancelacion
        {
            /// <summary>
            /// This is text, parsed into Estatus by name.
            /// </summary>
            public string estatus { get; set; }
            public string mensaje { get; set; }
        }

        /// <summary>
        /// Envía el CFDI sellado (ruta, o el texto cuando esContenido) al PAC con la cuenta de
        /// timbrado. Regresa el XML timbrado, o "" con stLastError.
        /// </summary>
        public string TimbrarCFDI(DateTime fecha, string rutaXML, string rfcEmisor, string rfcReceptor, string usuario, string sucursal, string pwd, string fileTmpSave, bool esContenido)
        {
            try
            {
                // rutaXML is the XML text itself when esContenido is true; otherwise it is read as
                // UTF-8 from that path.
                string xml = esContenido ? rutaXML : File.ReadAllText(rutaXML, Encoding.UTF8);
                RespuestaTimbre r = Enviar<RespuestaTimbre>("timbrar", new
                {
                    usuario, sucursal, password = pwd, aplicacion = fromApp, rfcEmisor, rfcReceptor,
                    xml = Convert.ToBase64String(Encoding.UTF8.GetBytes(xml))
                });
                // A null reply or ok false stops here, and the server's mensaje becomes
                // stLastError.
                if (r == null || !r.ok)
                    throw new ArgumentException(r == null ? "El servidor de timbrado no respondió." : r.mensaje);
                string timbrado = Encoding.UTF8.GetString(Convert.FromBase64String(r.xml));
                // result is replaced only after a successful reply.
                result = new resultTimbre { cadenaoriginalTFD = r.cadenaOriginalTFD };
                // The stamped copy is saved without a byte order mark, and only when a path is
                // given.
                if (!string.IsNullOrWhiteSpace(fileTmpSave))
                    File.WriteAllText(fileTmpSave, timbrado, new UTF8Encoding(false));
                return timbrado;
            }
            catch (Exception ex)
            {
                stLastError = Mensaje(ex);
                return "";
            }
        }

        /// <summary>
        /// Solicita la cancelación del UUID, firmada con el CSD. resultCancel queda con la respuesta
        /// (o NoCancelado y el error); true solo cuando quedó cancelado.
        /// </summary>
        public bool CancelarTimbreSAT2022(DateTime fecha, string rfcEmisor, string uuid, string xml, string usuario, string sucursal, string pwd, string pwdKey, string rutaCer, string rutaKey, string motivo, string folioSustitucion)
        {
            try
            {
                // The signed text joins rfcEmisor, uuid, motivo and folio with |. With motivo 02
                // and no folio it ends in "|02|", because a null folio becomes empty.
                string solicitud = string.Join("|", rfcEmisor, uuid, motivo, folioSustitucion ?? "");
                RespuestaCancelacion r = Enviar<RespuestaCancelacion>("cancelar", new
                {
                    usuario, sucursal, password = pwd, aplicacion = fromApp, rfcEmisor, uuid, motivo,
                    folioSustitucion = folioSustitucion ?? "",
                    certificado = Convert.ToBase64String(File.ReadAllBytes(rutaCer)),
                    firma = Firmar(solicitud, rutaKey, pwdKey)
                });
                if (r == null)
                    throw new ArgumentException("El servidor de timbrado no respondió.");
                // Enum.Parse throws on a null or unknown estatus, and the catch then records
                // NoCancelado. Pendiente and Rechazado return false with the server's mensaje in
                // stLastError.
                resultCancel = new resultCancel { estatus = (Estatus)Enum.Parse(typeof(Estatus), r.estatus), message = r.mensaje };
                if (resultCancel.estatus != Estatus.Cancelado)
                    stLastError = r.mensaje;
                return resultCancel.estatus == Estatus.Cancelado;
            }
            catch (Exception ex)
            {
                stLastError = Mensaje(ex);
                // Every failing path replaces resultCancel, so it never keeps an earlier answer.
                resultCancel = new resultCancel { estatus = Estatus.NoCancelado, message = stLastError };
                return false;
            }
        }
        #endregion

        private static string Mensaje(Exception ex)
        {
            // Steps through inner exceptions while the current one is an AggregateException (from
            // .Result) or an InvalidOperationException (XmlSerializer wraps its errors this way),
            // so the message shows the underlying cause.
            while (ex.InnerException != null && (ex is AggregateException || ex is InvalidOperationException))
                ex = ex.InnerException;
            return ex.Message;
        }
    }
}
