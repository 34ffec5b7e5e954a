/*
 * Checks an XML file on disk: its validity against a list of XSD files, whether it is read as
 * UTF-8, whether its root is Comprobante, and whether a TimbreFiscalDigital node appears anywhere
 * in it. The constructor loads the file once into an XmlDocument that the root and stamp checks
 * use, while the schema and encoding checks reopen the file through the shared Reader on every
 * call. Each check returns false on failure, and every public check clears stLastError first,
 * leaving in it the reason for the most recent failure.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.IO;

namespace welviza.engine.cfd.tools
{
    public class cValidate
    {
        XmlDocument xml;
        string xmlpath = "";
        /// <summary>
        /// The reader is opened by ValidateStruct and isUTF8 and closed before each returns, so
        /// every call reads the file from its start.
        /// </summary>
        private XmlTextReader Reader;
        /// <summary>
        /// Cleared by the validation handler and read only by ValidateStruct.
        /// </summary>
        bool _isValid;
        /// <summary>
        /// Shared by every check; ValidateStruct accumulates the handler's messages here, one per
        /// line.
        /// </summary>
        string _ResultMessage = "";
        /// <summary>
        /// A missing file or text that is not well-formed XML makes the constructor throw, unlike
        /// the checks, which return false.
        /// </summary>
        public cValidate(string XMLPath)
        {
            try
            {
                xmlpath = XMLPath;
                if (!File.Exists(xmlpath)) { throw new ArgumentException("El archivo XML no existe."); }

                //Se crea el objeto para interpretar el archivo XML
                xml = new XmlDocument();
                xml.XmlResolver = null;

                //Se carga el XML
                xml.Load(XMLPath);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public string stLastError
        {
            get { return _ResultMessage; }
        }
        #region Validate structure
        /// <summary>
        /// Every schema file must exist before any is read. Errors do not stop validation: the
        /// handler appends each one and clears _isValid, so a failing result lists every error
        /// found.
        /// </summary>
        public bool ValidateStruct(List<string> XDSPath)
        {
            _isValid = true;
            _ResultMessage = "";
            try
            {
                foreach (string path in XDSPath)
                {
                    if (!File.Exists(path)) { throw new ArgumentException("El archivo con ruta " + path + " no existe."); }
                }
                if (!File.Exists(xmlpath)) { throw new ArgumentException("El archivo XML no existe."); }
                
                // Both users of Reader close it and set it to null in finally, so a new reader is
                // opened here on every call.
                if (Reader == null)
                {
                    Reader = new XmlTextReader(xmlpath);
                    Reader.XmlResolver = null;
                }

                XmlReaderSettings rs = new XmlReaderSettings();
                // Without a schema validation type the reader checks nothing against the schemas.
                rs.ValidationType = ValidationType.Schema;
                foreach (string path in XDSPath)
                {
                    using (var sr = new StreamReader(path))
                    {
                        XmlSchema schema = XmlSchema.Read(sr, new ValidationEventHandler(ReaderSettings_ValidationEventHandler));
                        rs.Schemas.Add(schema);
                    }
                }
                rs.ValidationEventHandler += new ValidationEventHandler(ReaderSettings_ValidationEventHandler);


                // Wraps the shared Reader, which lets the handler take the line and position from
                // it; reading to the end is what triggers validation of every node.
                XmlReader _reader = XmlReader.Create(Reader, rs);
                while (_reader.Read()) ;
                _reader.Close();

                if (_isValid)
                {
                    _ResultMessage = "La estructura del archivo XML es válida.";
                }
                return _isValid;
            }
            catch (Exception ex)
            {
                _ResultMessage = ex.Message;
                return false;
            }
            finally
            {
                // The file is closed so that the next check reads it from its start.
                if (Reader != null)
                    Reader.Close();
                Reader = null;
            }
        }

        /// <summary>
        /// Positions come from the inner XmlTextReader, which the validating reader advances, so
        /// they point near the offending node; e.g. two errors give two lines, each like "Linea: 3
        /// - Posición: 5 - " followed by the message.
        /// </summary>
        private void ReaderSettings_ValidationEventHandler(object Sender, ValidationEventArgs args)
        {
            string error = "Linea: " + Reader.LineNumber.ToString() + " - Posición: " + Reader.LinePosition.ToString() + " - " + args.Message;
            if (_ResultMessage.Trim() != "")
            {
                _ResultMessage += Environment.NewLine;
            }
            _ResultMessage += error;
            _isValid = false;
        }
        #endregion

        #region Valida UTF8
        /// <summary>
        /// MoveToContent reads past the declaration so Encoding reflects what was declared or
        /// detected; comparing BodyName lets any UTF-8 Encoding instance match. A file in another
        /// encoding returns false with an empty stLastError, so only exceptions leave a message.
        /// </summary>
        public bool isUTF8()
        {
            _ResultMessage = "";
            try
            {
                if (Reader == null)
                {
                    Reader = new XmlTextReader(xmlpath);
                    Reader.XmlResolver = null;
                }

                Reader.MoveToContent();

                if (Reader.Encoding.BodyName == Encoding.UTF8.BodyName)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                _ResultMessage = ex.Message;
                return false;
            }
            finally
            {
                // The file is closed so that the next check reads it from its start.
                if (Reader != null)
                    Reader.Close();
                Reader = null;
            }
        }
        #endregion

        #region Valida Comprobante
        /// <summary>
        /// Only the local name is compared, so a prefixed or namespaced Comprobante root passes.
        /// </summary>
        public bool isComprobante()
        {
            _ResultMessage = "";
            try
            {
                if (xml == null) { throw new ArgumentException("Error al obtener documento XML."); }
                if (xml.DocumentElement.LocalName == "Comprobante")
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                _ResultMessage = ex.Message;
                return false;
            }
        }
        #endregion

        #region Valida Timbrado
        /// <summary>
        /// Searches the whole tree, wherever the stamp sits; when none is found it returns false
        /// with an empty stLastError.
        /// </summary>
        public bool Timbrado()
        {
            _ResultMessage = "";
            try
            {
                if (xml == null) { throw new ArgumentException("Error al obtener documento XML."); }
                XmlNode node = GetNode(xml.DocumentElement, "TimbreFiscalDigital");
                if (node == null)
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                _ResultMessage = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Depth-first search in document order: a child's own name is checked before its
        /// descendants, and the loop stops at the first hit. Returns null when no node at any depth
        /// below Parent has that local name.
        /// </summary>
        private XmlNode GetNode(XmlNode Parent, string snodo)
        {
            XmlNode node = null;
            foreach (XmlNode xnode in Parent.ChildNodes)
            {
                if (xnode.LocalName == snodo)
                {
                    node = xnode;
                    break;
                }
                if (xnode.ChildNodes.Count > 0)
                {
                    node = GetNode(xnode, snodo);
                }
                if (node != null)
                {
                    break;
                }
            }
            return node;
        }

        #endregion

    }
}
