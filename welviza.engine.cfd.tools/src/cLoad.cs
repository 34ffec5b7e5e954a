/*
 * Reads a CFDI XML document, given either as a file path or as the raw text, into a shared
 * xmlValues structure. cLoad.readXML first detects the version with a plain substring search. It
 * then picks a matching reader (cLoad32, cLoad33 or cLoad40) through the ILoad interface and
 * returns that reader's values. cLoad40 handles the 4.0 layout: it fills header, issuer, receiver
 * and stamp fields from the root and its direct children, merges transferred and withheld taxes by
 * tax and rate, totals them, then builds one detail per concept and finishes with
 * values.Validar(). All of its helpers write into the same values instance, so the order in which
 * nodes and attributes are visited decides which values survive.
 */
using welviza.engine.cfd.tools.Entities;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace welviza.engine.cfd.tools
{
    /// <summary>
    /// Clase generalizada que funciona como un puente entre la clase de operaciones y las clases que especifican la lectura de las versiones con las que se cuenta.
    /// </summary>
    public class cLoad
    {
        /// <summary>
        /// Holds the reader chosen on the most recent readXML call; it is replaced on each call
        /// that detects a known version, and values are read back from it right after parsing.
        /// </summary>
        private ILoad iload; //Interfaz a utilizar

        /// <summary>Simulador de uso de interfaz de lectura de XML</summary>
        /// <param name="Source">Ruta del archivo xml o su contenido</param>
        /// <param name="isSourcePath">Especifica si <code>Source</code> es la ruta de un archivo o todo el contenido del mismo.</param>
        /// <param name="ValidarTimbreFiscal">Especifica si validar o no el nodo de tipo timbre fiscal.</param>
        /// <returns>Estructura generalizada de lectura del xml</returns>
        public xmlValues readXML(string Source, bool isSourcePath, bool ValidarTimbreFiscal)
        {
            try
            {
                // GetVersion both detects the version and returns the text to parse, so a path is
                // read from disk only once and the reader always receives content, never a path.
                Version xmlVersion;
                string xmlContent = string.Empty;
                xmlVersion = GetVersion(Source, isSourcePath, out xmlContent);
                // Maps the detected version to a reader; Version99 stops here with an
                // ArgumentException before any parsing is attempted.
                switch (xmlVersion)
                {
                    case Version.Version32:
                        iload = new cLoad32();
                        break;
                    case Version.Version33:
                        iload = new cLoad33();
                        break;
                    case Version.Version40:
                        iload = new cLoad40();
                        break;
                    case Version.Version99:
                        throw new ArgumentException("El documento no corresponde a un CFDI. Por favor verifique el archivo.");
                }
                // The reader's bool result is not checked here; the caller receives the values
                // either way. cLoad40 records a failure message in stLastError on those values.
                iload.readXML(xmlContent, ValidarTimbreFiscal);
                return iload.values;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the version found in the text and passes that text out through xmlContent. When
        /// isSourcePath is true the file is read first; a missing file raises an ArgumentException.
        /// </summary>
        private Version GetVersion(string source, bool isSourcePath, out string xmlContent)
        {
            // Assigned before anything can throw, so the out parameter is always set, and when
            // Source is already the XML text it is passed through unchanged.
            xmlContent = source;
            try
            {
                if (isSourcePath)
                {
                    if (!File.Exists(source))
                    {
                        throw new ArgumentException("El archivo no existe.");
                    }
                    xmlContent = File.ReadAllText(source);
                }
                // Checks run in this order and are case-sensitive ordinal Contains calls. Only
                // lowercase version="3.2" selects 3.2, while 3.3 and 4.0 need a capital V.
                // Example: a root carrying Version="4.0" fails the first two tests and returns
                // Version40. An XML declaration such as version="1.0" matches none of them.
                if (xmlContent.Contains(@"version=""3.2"""))
                {
                    return Version.Version32;
                }
                else if (xmlContent.Contains(@"Version=""3.3"""))
                {
                    return Version.Version33;
                }
                else if (xmlContent.Contains(@"Version=""4.0"""))
                {
                    return Version.Version40;
                }
                // Any text without one of the three markers, including text that is not XML at
                // all, ends up here.
                return Version.Version99;
            }
            catch (Exception)
            {
                // A missing or unreadable file reaches the caller with its own message.
                throw;
            }
        }
    }

    /// <summary>
    /// Reader for version 4.0 documents. readXML must run first, because every helper writes into
    /// the values instance it creates, and that instance is what cLoad hands back.
    /// </summary>
    internal class cLoad40 : ILoad
    {
        /// <summary>Valores generalizados del cfd•i</summary>
        public xmlValues values { get; set; }

        /// <summary>
        /// Returns the result of values.Validar() after a full read. Any exception raised along the
        /// way, such as malformed XML, a wrong root or a missing Conceptos node, is caught at the
        /// end: its message goes to values.stLastError and the method returns false.
        /// </summary>
        public bool readXML(string Source, bool ValidarTimbreFiscal)
        {
            try
            {
                // A new values object per call, cleared in all three groups, so nothing carries
                // over from a previous document read by this instance.
                values = new xmlValues(ValidarTimbreFiscal);
                values.VersionCFD = "4.0";
                values.LimpiarPropiedades();
                values.LimpiarPropiedades_Detalle();
                values.LimpiarPropiedades_Impuesto();
                XmlDocument doc = new XmlDocument();
                // With no resolver, LoadXml does not fetch DTDs or other external resources named
                // in the document.
                doc.XmlResolver = null;
                doc.LoadXml(Source);
                XmlNode root = doc.DocumentElement;

                // LocalName ignores the namespace prefix, so cfdi:Comprobante and an unprefixed
                // Comprobante both pass.
                if (root.LocalName != "Comprobante")
                {
                    throw new ArgumentException("Nodo comprobante no reconocido.");
                }

                // Root attributes are read before the children. This order matters:
                // LugarExpedicion on the root creates DomicilioEmisor before Emisor is visited, so
                // the issuer's address lookup is then skipped.
                LeerAtributos(root);
                foreach (XmlNode node in root)
                {
                    LeerAtributos(node);
                }

                XmlNode nodeConceptos = null;
                // Only the first direct child named Conceptos is used; concepts are read last,
                // after taxes.
                foreach (XmlNode node in root.ChildNodes)
                {
                    if (node.LocalName == "Conceptos")
                    {
                        nodeConceptos = node;
                        break;
                    }
                }
                if (nodeConceptos == null)
                {
                    throw new ArgumentException("Error al leer XML." + Environment.NewLine + "Nodo conceptos no encontrado");
                }

                // Every direct child named Impuestos is read twice, once for Traslados and once
                // for Retenciones. Taxes inside individual concepts are not visited here.
                foreach (XmlNode node in root.ChildNodes)
                {
                    if (node.LocalName == "Impuestos")
                    {
                        LeerAtributos_Impuesto(node, true);
                        LeerAtributos_Impuesto(node, false);
                    }
                }
                // Adds the merged amounts onto the current impuestosTrasladados. Example: merged
                // entries IVA 24 and IEPS 5 add 29. The list is non-null once an Impuestos node
                // has been read, even when no Traslados child exists; an empty list sets the total
                // to 0.
                if (values.Trasladados != null)
                {
                    if (values.Trasladados.Count > 0)
                    {
                        foreach (var item in values.Trasladados)
                        {
                            values.impuestosTrasladados += item.Importe;
                        }
                    }
                    else
                    {
                        values.impuestosTrasladados = 0;
                    }
                }
                // Same totalling for withheld taxes, using the list built from Retenciones.
                if (values.Retenidos != null)
                {
                    if (values.Retenidos.Count > 0)
                    {
                        foreach (var item in values.Retenidos)
                        {
                            values.impuestosRetenidos += item.Importe;
                        }
                    }
                    else
                    {
                        values.impuestosRetenidos = 0;
                    }
                }

                // Rebuilds Detalle from scratch, one entry per concept child.
                LeerAtributos_Concepto(nodeConceptos);
                // The final success flag comes from the values' own validation, not from the parse
                // steps, which return true or throw.
                return values.Validar();
            }
            catch (Exception ex)
            {
                // Stores the exception message instead of rethrowing, so cLoad.readXML's callers
                // see failures only through stLastError and the false result.
                values.stLastError = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Copies recognized attributes of one node into values and returns true or throws.
        /// Attributes are matched by name against Atributo40, so a name shared by several nodes
        /// writes the same field; the node visited last wins, except where the node name is
        /// checked.
        /// </summary>
        private bool LeerAtributos(XmlNode node)
        {
            try
            {
                if (node == null)
                {
                    throw new ArgumentException("Error al recibir nodo a analizar.");
                }
                try
                {
                    // Comment nodes carry no attributes and are skipped with success.
                    if (node.NodeType == XmlNodeType.Comment)
                    {
                        return true;
                    }
                }
                catch (Exception) { }
                // For Complemento, the attributes read are those of its TimbreFiscalDigital child
                // (the last one if several). Without such a child, Complemento's own attributes
                // are read.
                if (node.LocalName == "Complemento")
                {
                    foreach (XmlNode child in node.ChildNodes)
                    {
                        if (child.LocalName == "TimbreFiscalDigital")
                        {
                            node = child;
                        }
                    }
                }
                foreach (XmlAttribute attribute in node.Attributes)
                {
                    try
                    {
                        // Enum.Parse is case-sensitive here. Names outside Atributo40, including
                        // prefixed ones such as xmlns:cfdi, throw and are swallowed by the
                        // per-attribute catch, so unknown attributes are skipped. The same catch
                        // drops values that fail conversion, leaving the previous field value in
                        // place.
                        switch ((Atributo40)Enum.Parse(typeof(Atributo40), attribute.Name, false))
                        {
                            case Atributo40.NoCertificado:
                                values.noCertificado = attribute.Value;
                                break;
                            case Atributo40.Sello:
                                values.sello = attribute.Value;
                                break;
                            case Atributo40.Certificado:
                                values.certificado = attribute.Value;
                                break;
                            case Atributo40.Fecha:
                                // sfecha is set only after the date converts, so an unparseable
                                // Fecha leaves both fields as they were.
                                values.fecha = Convert.ToDateTime(attribute.Value);
                                values.sfecha = attribute.Value;
                                break;
                            case Atributo40.TipoDeComprobante:
                                // TipoDeComprobante is parsed ignoring case into
                                // EfectoComprobante; an unknown code is dropped by the catch.
                                values.efectoDeComprobante = (xmlValues.EfectoComprobante)Enum.Parse(typeof(xmlValues.EfectoComprobante), attribute.Value, true);
                                break;
                            case Atributo40.SubTotal:
                                // Convert.ToDecimal and Convert.ToDateTime follow the current
                                // thread culture when parsing these strings.
                                values.subTotal = Convert.ToDecimal(attribute.Value);
                                break;
                            case Atributo40.Total:
                                values.total = Convert.ToDecimal(attribute.Value);
                                break;
                            case Atributo40.Rfc:
                                // Rfc goes to the issuer only on a node named Emisor; on any other
                                // node it is taken as the receiver's.
                                if (node.LocalName == "Emisor")
                                {
                                    values.emisor_rfc = attribute.Value;
                                    if (values.DomicilioEmisor == null)
                                    {
                                        LeerDomicilio_Emisor(node);
                                    }
                                    // Reads address and regimen once per document, triggered by
                                    // whichever of Rfc or Nombre comes first. If Rfc precedes the
                                    // RegimenFiscal attribute, LeerRegimen leaves an empty list
                                    // and the attribute case below then replaces it.
                                    if (values.Regimen == null)
                                    {
                                        LeerRegimen(node);
                                    }
                                }
                                else
                                {
                                    values.receptor_rfc = attribute.Value;
                                    if (values.DomicilioReceptor == null)
                                    {
                                        LeerDomicilio_Receptor(node);
                                    }
                                }
                                break;
                            case Atributo40.Nombre:
                                if (node.LocalName == "Emisor")
                                {
                                    values.emisor_nombre = attribute.Value;
                                    if (values.DomicilioEmisor == null)
                                    {
                                        LeerDomicilio_Emisor(node);
                                    }
                                    if (values.Regimen == null)
                                    {
                                        LeerRegimen(node);
                                    }
                                }
                                else
                                {
                                    values.receptor_nombre = attribute.Value;
                                    if (values.DomicilioReceptor == null)
                                    {
                                        LeerDomicilio_Receptor(node);
                                    }
                                }
                                break;
                            case Atributo40.UUID:
                                values.UUID = attribute.Value;
                                break;
                            case Atributo40.FechaTimbrado:
                                values.FechaTimbrado = Convert.ToDateTime(attribute.Value);
                                break;
                            case Atributo40.SelloCFD:
                                values.selloCFD = attribute.Value;
                                break;
                            case Atributo40.NoCertificadoSAT:
                                values.noCertificadoSAT = attribute.Value;
                                break;
                            case Atributo40.SelloSAT:
                                values.SelloSAT = attribute.Value;
                                break;
                            case Atributo40.Descuento:
                                values.descuento = Convert.ToDecimal(attribute.Value);
                                break;
                            case Atributo40.FormaPago:
                                values.FormaPago = attribute.Value;
                                break;
                            case Atributo40.MetodoPago:
                                values.MetodoPago = attribute.Value;
                                break;
                            case Atributo40.LugarExpedicion:
                                values.LugarExpedicion = attribute.Value;
                                // Replaces any existing issuer address with one holding only the
                                // postal code. Because the root is read first, Emisor later finds
                                // DomicilioEmisor set and never reads a DomicilioFiscal child.
                                values.DomicilioEmisor = new Entities.Domicilio();
                                values.DomicilioEmisor.codigopostal =attribute.Value;
                                break;
                            case Atributo40.Serie:
                                values.Serie = attribute.Value;
                                break;
                            case Atributo40.Folio:
                                values.Folio = attribute.Value;
                                break;
                            case Atributo40.Version:
                                // The stamp carries its own Version; only the root's counts.
                                if (node.LocalName == "Comprobante")
                                    values.Version = attribute.Value;
                                break;
                            case Atributo40.TipoCambio:
                                values.TipoCambio = attribute.Value;
                                break;
                            case Atributo40.Moneda:
                                values.Moneda = attribute.Value;
                                break;
                            // Any node with a RegimenFiscal attribute replaces the whole list with
                            // that single value.
                            case Atributo40.RegimenFiscal:
                                values.Regimen = new List<string>();
                                values.Regimen.Add(attribute.Value);
                                break;
                        }
                    }
                    catch (Exception) { }
                }
                return true;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Fills DomicilioEmisor from a child of the issuer node, or sets every field to "-" when
        /// no suitable child exists. On an unexpected error it resets the address to null and
        /// rethrows.
        /// </summary>
        private bool LeerDomicilio_Emisor(XmlNode node)
        {
            try
            {
                if (values.DomicilioEmisor == null)
                {
                    values.DomicilioEmisor = new Entities.Domicilio();
                }

                XmlNode nodeDomicilio = null;
                foreach (XmlNode node1 in node.ChildNodes)
                {
                    // DomicilioFiscal always wins, and the last one seen counts; ExpedidoEn is
                    // kept only while nothing else was found. Example: children ExpedidoEn then
                    // DomicilioFiscal select DomicilioFiscal, and so do DomicilioFiscal then
                    // ExpedidoEn.
                    if (node1.LocalName == "DomicilioFiscal" || (node1.LocalName == "ExpedidoEn" && nodeDomicilio == null))
                    {
                        nodeDomicilio = node1;
                    }
                }
                // No address child: every field gets "-" rather than staying empty.
                if (nodeDomicilio == null)
                {
                    values.DomicilioEmisor.calle = "-";
                    values.DomicilioEmisor.codigopostal = "-";
                    values.DomicilioEmisor.colonia = "-";
                    values.DomicilioEmisor.estado = "-";
                    values.DomicilioEmisor.localidad = "-";
                    values.DomicilioEmisor.municipio = "-";
                    values.DomicilioEmisor.noExterior = "-";
                    values.DomicilioEmisor.noInterior = "-";
                    values.DomicilioEmisor.pais = "-";
                    values.DomicilioEmisor.referencia = "-";
                    return true;
                }
                foreach (XmlAttribute attribute in nodeDomicilio.Attributes)
                {
                    try
                    {
                        // Attribute names map case-sensitively onto the Domicilio attribute enum;
                        // codigoPostal lands in the lowercase codigopostal field. Unknown names
                        // are skipped.
                        switch ((Entities.Atributos.Domicilio)Enum.Parse(typeof(Entities.Atributos.Domicilio), attribute.Name, false))
                        {
                            case Entities.Atributos.Domicilio.calle:
                                values.DomicilioEmisor.calle = attribute.Value;
                                break;
                            case Entities.Atributos.Domicilio.noExterior:
                                values.DomicilioEmisor.noExterior = attribute.Value;
                                break;
                            case Entities.Atributos.Domicilio.noInterior:
                                values.DomicilioEmisor.noInterior = attribute.Value;
                                break;
                            case Entities.Atributos.Domicilio.colonia:
                                values.DomicilioEmisor.colonia = attribute.Value;
                                break;
                            case Entities.Atributos.Domicilio.localidad:
                                values.DomicilioEmisor.localidad = attribute.Value;
                                break;
                            case Entities.Atributos.Domicilio.referencia:
                                values.DomicilioEmisor.referencia = attribute.Value;
                                break;
                            case Entities.Atributos.Domicilio.estado:
                                values.DomicilioEmisor.estado = attribute.Value;
                                break;
                            case Entities.Atributos.Domicilio.pais:
                                values.DomicilioEmisor.pais = attribute.Value;
                                break;
                            case Entities.Atributos.Domicilio.codigoPostal:
                                values.DomicilioEmisor.codigopostal = attribute.Value;
                                break;
                            case Entities.Atributos.Domicilio.municipio:
                                values.DomicilioEmisor.municipio = attribute.Value;
                                break;
                        }
                    }
                    catch (Exception) { }
                }
                return true;
            }
            catch (Exception)
            {
                // Leaves the address null so a later call will try again, then rethrows to
                // readXML.
                values.DomicilioEmisor = null;
                throw;
            }
        }

        /// <summary>
        /// Builds Regimen from the first RegimenFiscal child of the issuer node, taking the value
        /// of each of its attributes whatever its name.
        /// </summary>
        private bool LeerRegimen(XmlNode node)
        {
            try
            {
                XmlNode nodeRegimen = null;
                values.Regimen = new List<string>();

                foreach (XmlNode node1 in node.ChildNodes)
                {
                    if (node1.LocalName == "RegimenFiscal")
                    {
                        nodeRegimen = node1;
                        break;
                    }
                }
                if (nodeRegimen == null)
                {
                    // The early return keeps the empty list just created, not null, so a second
                    // Rfc or Nombre pass will not call this again.
                    return true;
                }
                foreach (XmlAttribute attribute in nodeRegimen.Attributes)
                {
                    values.Regimen.Add(attribute.Value);
                }
                // A RegimenFiscal child with no attributes sets Regimen back to null.
                if (values.Regimen.Count < 1)
                {
                    values.Regimen = null;
                }
                return true;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Fills DomicilioReceptor from the first Domicilio child of the given node, or with "-" in
        /// every field when there is none. Unlike the issuer, it always starts from a new address.
        /// </summary>
        private bool LeerDomicilio_Receptor(XmlNode node)
        {
            try
            {
                // Always a new address, so a second call for another node overwrites the earlier
                // one; callers only call this while the address is null.
                values.DomicilioReceptor = new Entities.Domicilio();

                XmlNode nodeDomicilio = null;
                foreach (XmlNode node1 in node.ChildNodes)
                {
                    if (node1.LocalName == "Domicilio")
                    {
                        nodeDomicilio = node1;
                        break;
                    }
                }
                if (nodeDomicilio == null)
                {
                    values.DomicilioReceptor.calle = "-";
                    values.DomicilioReceptor.codigopostal = "-";
                    values.DomicilioReceptor.colonia = "-";
                    values.DomicilioReceptor.estado = "-";
                    values.DomicilioReceptor.localidad = "-";
                    values.DomicilioReceptor.municipio = "-";
                    values.DomicilioReceptor.noExterior = "-";
                    values.DomicilioReceptor.noInterior = "-";
                    values.DomicilioReceptor.pais = "-";
                    values.DomicilioReceptor.referencia = "-";
                    return true;
                }
                foreach (XmlAttribute attribute in nodeDomicilio.Attributes)
                {
                    try
                    {
                        switch ((Entities.Atributos.Domicilio)Enum.Parse(typeof(Entities.Atributos.Domicilio), attribute.Name, false))
                        {
                            case Entities.Atributos.Domicilio.calle:
                                values.DomicilioReceptor.calle = attribute.Value;
                                break;
                            case Entities.Atributos.Domicilio.noExterior:
                                values.DomicilioReceptor.noExterior = attribute.Value;
                                break;
                            case Entities.Atributos.Domicilio.noInterior:
                                values.DomicilioReceptor.noInterior = attribute.Value;
                                break;
                            case Entities.Atributos.Domicilio.colonia:
                                values.DomicilioReceptor.colonia = attribute.Value;
                                break;
                            case Entities.Atributos.Domicilio.localidad:
                                values.DomicilioReceptor.localidad = attribute.Value;
                                break;
                            case Entities.Atributos.Domicilio.referencia:
                                values.DomicilioReceptor.referencia = attribute.Value;
                                break;
                            case Entities.Atributos.Domicilio.estado:
                                values.DomicilioReceptor.estado = attribute.Value;
                                break;
                            case Entities.Atributos.Domicilio.pais:
                                values.DomicilioReceptor.pais = attribute.Value;
                                break;
                            case Entities.Atributos.Domicilio.codigoPostal:
                                values.DomicilioReceptor.codigopostal = attribute.Value;
                                break;
                            case Entities.Atributos.Domicilio.municipio:
                                values.DomicilioReceptor.municipio = attribute.Value;
                                break;
                        }
                    }
                    catch (Exception) { }
                }
                return true;
            }
            catch (Exception)
            {
                values.DomicilioReceptor = null;
                throw;
            }
        }

        /// <summary>
        /// Turns each child of Conceptos into a cDetalle with quantity, unit, description, unit
        /// value and amount. Nested nodes inside a concept, such as its taxes, are not read.
        /// </summary>
        private bool LeerAtributos_Concepto(XmlNode node)
        {
            try
            {
                if (node == null)
                {
                    throw new ArgumentException("Error al recibir nodo a analizar.");
                }
                // Clears earlier detail data and starts an empty list, so concepts are never
                // appended to a previous read.
                values.LimpiarPropiedades_Detalle();
                values.Detalle = new List<cDetalle>();
                foreach (XmlNode child in node.ChildNodes)
                {
                    // Each child of Conceptos but a comment becomes one detail. Values that are
                    // missing or fail to parse keep the cDetalle defaults.
                    if (child.NodeType == XmlNodeType.Comment)
                        continue;
                    cDetalle detalle = new cDetalle();
                    foreach (XmlAttribute attribute in child.Attributes)
                    {
                        try
                        {
                            // Only the five AtributoDetalle40 names are taken; other attribute
                            // names fail the case-sensitive parse and are skipped.
                            switch ((AtributoDetalle40)Enum.Parse(typeof(AtributoDetalle40), attribute.Name, false))
                            {
                                case AtributoDetalle40.Cantidad:
                                    detalle.Cantidad = Convert.ToDecimal(attribute.Value);
                                    break;
                                case AtributoDetalle40.Unidad:
                                    detalle.Unidad = attribute.Value;
                                    break;
                                case AtributoDetalle40.Descripcion:
                                    detalle.Descripcion = attribute.Value;
                                    break;
                                case AtributoDetalle40.ValorUnitario:
                                    detalle.ValorUnitario = Convert.ToDecimal(attribute.Value);
                                    break;
                                case AtributoDetalle40.Importe:
                                    detalle.Importe = Convert.ToDecimal(attribute.Value);
                                    break;
                            }
                        }
                        catch (Exception) { }
                    }
                    values.Detalle.Add(detalle);
                }
                return true;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads the Traslados (traslado true) or Retenciones (false) group under one Impuestos
        /// node into the matching list. Entries with the same tax and rate are merged.
        /// </summary>
        private bool LeerAtributos_Impuesto(XmlNode node, bool traslado)
        {
            try
            {
                if (node == null)
                {
                    throw new ArgumentException("Error al recibir nodo a analizar.");
                }
                XmlNode nodeImpuesto = null;
                if (traslado)
                {
                    // The list is created even when the group turns out to be missing, which is
                    // why readXML can then set the total to 0.
                    if (values.Trasladados == null)
                    {
                        values.Trasladados = new List<Entities.Impuestos>();
                    }
                    foreach (XmlNode node1 in node.ChildNodes)
                    {
                        if (node1.LocalName == "Traslados")
                        {
                            nodeImpuesto = node1;
                            break;
                        }
                    }
                }
                else
                {
                    if (values.Retenidos == null)
                    {
                        values.Retenidos = new List<Entities.Impuestos>();
                    }
                    foreach (XmlNode node1 in node.ChildNodes)
                    {
                        if (node1.LocalName == "Retenciones")
                        {
                            nodeImpuesto = node1;
                            break;
                        }
                    }
                }
                // A missing group returns false and leaves the list unchanged; readXML ignores
                // this result.
                if (nodeImpuesto == null)
                {
                    return false;
                }
                foreach (XmlNode child in nodeImpuesto.ChildNodes)
                {
                    if (child.NodeType == XmlNodeType.Comment)
                        continue;
                    // A new Impuestos entity per non-comment child; attributes that are missing or
                    // fail to convert keep the entity's defaults.
                    Entities.Impuestos impuesto = new Entities.Impuestos();
                    foreach (XmlAttribute attribute in child.Attributes)
                    {
                        try
                        {
                            switch ((AtributoImpuesto40)Enum.Parse(typeof(AtributoImpuesto40), attribute.Name, false))
                            {
                                case AtributoImpuesto40.Impuesto:
                                    impuesto.Impuesto = attribute.Value;
                                    break;
                                case AtributoImpuesto40.TasaOCuota:
                                    // TasaOCuota is stored as Tasa, which together with the tax
                                    // code forms the merge key.
                                    impuesto.Tasa = Convert.ToDecimal(attribute.Value);
                                    break;
                                case AtributoImpuesto40.Importe:
                                    impuesto.Importe = Convert.ToDecimal(attribute.Value);
                                    break;
                                case AtributoImpuesto40.Base:
                                    impuesto.Base = Convert.ToDecimal(attribute.Value);
                                    break;
                                case AtributoImpuesto40.TipoFactor:
                                    impuesto.TipoFactor = attribute.Value;
                                    break;
                            }
                        }
                        catch (Exception) { }
                    }
                    // Merges by tax code compared case-insensitively and by rate compared as
                    // decimals, adding only Importe while the first entry keeps its Base. Example:
                    // 002 at 0.160000 with Importe 16, then 002 at 0.16 with Importe 8, give one
                    // entry with Importe 24, since 0.160000 equals 0.16.
                    if (traslado)
                    {
                        bool encontroImpuesto = false;
                        foreach (var item in values.Trasladados)
                        {
                            if (item.Impuesto.ToLower() == impuesto.Impuesto.ToLower() && item.Tasa == impuesto.Tasa)
                            {
                                item.Importe += impuesto.Importe;
                                encontroImpuesto = true;
                            }
                        }
                        if (!encontroImpuesto)
                        {
                            values.Trasladados.Add(impuesto);
                        }
                    }
                    else
                    {
                        // Withheld taxes use the same merge rule against Retenidos; across several
                        // Impuestos nodes, entries keep accumulating into the same list.
                        bool encontroImpuesto = false;
                        foreach (var item in values.Retenidos)
                        {
                            if (item.Impuesto.ToLower() == impuesto.Impuesto.ToLower() && item.Tasa == impuesto.Tasa)
                            {
                                item.Importe += impuesto.Importe;
                                encontroImpuesto = true;
                            }
                        }
                        if (!encontroImpuesto)
                        {
                            values.Retenidos.Add(impuesto);
                        }
                    }
                }
                return true;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
