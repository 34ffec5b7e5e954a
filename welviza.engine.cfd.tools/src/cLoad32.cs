/*
 * Reads a stamped CFD invoice, treated as version 3.2, from an XML string into one xmlValues
 * object, then lets that object judge the result through Validar. readXML is the only public
 * method. It rebuilds values and requires a Comprobante root. It then passes the root and each
 * direct child through loadAttributes, which maps attribute names through the Atributo enum and
 * loads the issuer address, tax regime and receiver address on first need. After that it groups
 * the tax lines, sums them and loads the line items. Every helper writes into the shared values
 * property, so readXML must create it before any of them runs. Elements are matched by LocalName,
 * so a namespace prefix on an element is ignored, while attributes are matched by their full Name.
 */
using System.Collections.Generic;
using System.Xml;
using System;
using System.Linq;
using welviza.engine.cfd.tools.Entities;

namespace welviza.engine.cfd.tools
{
    /// <summary>
    /// Representa una interfaz para commponentes de lectura del XML.
    /// Permite consultar desde un xml ya timbrado sus propiedades principales.
    /// Version 3.2
    /// </summary>
    internal class cLoad32 : ILoad
    {
          #region Métodos Públicos

        /// <summary>
        /// Valores leídos del XML
        /// </summary>
        public xmlValues values { get; set; }
            
        /// <summary>
        /// Limpia las variables de salida y lee el XML
        /// </summary>
        /// <param name="Source">XML a consultar</param>
        /// <param name="ValidarTimbreFiscal">Indica la validez de XMl en base al CBB y Sello Digital</param>
        public bool readXML(string Source, bool ValidarTimbreFiscal)
        {
            // Any failure below, from XML parsing, a missing node or a helper that rethrows, ends
            // in the catch, which stores the message in stLastError and returns false rather than
            // throwing to the caller.
            try
            {
                // values is replaced on every call, so nothing from an earlier XML carries over;
                // every helper below writes into this object and needs it to exist.
                values = new xmlValues(ValidarTimbreFiscal);
                values.VersionCFD = "3.2";
                values.LimpiarPropiedades();
                values.LimpiarPropiedades_Detalle();
                // The clearing calls run before anything is loaded, because later steps only set
                // the fields they find and add onto the tax totals with +=.
                values.LimpiarPropiedades_Impuesto();
                XmlDocument doc = new XmlDocument();
                // LoadXml throws on malformed text, and that exception's message becomes
                // stLastError.
                doc.LoadXml(Source);
                XmlNode node = doc.DocumentElement;
                // LocalName drops the prefix, so a root written as cfdi:Comprobante is accepted as
                // well.
                if (node.LocalName != "Comprobante")
                {
                    throw new ArgumentException("Nodo comprobante no reconocido.");
                }
                //Leer el comprobante
                loadAttributes(node);
                // Enumerating an XmlNode walks its direct children, so nodes such as Emisor,
                // Receptor and Complemento each pass through loadAttributes; a child whose
                // attribute names match nothing in Atributo leaves values as it was.
                foreach(XmlNode n in node)
                {
                    loadAttributes(n);
                }
                XmlNode detalle = null;
                // Only the first Conceptos child is kept. Header and party fields are already
                // loaded at this point, yet a missing Conceptos still makes readXML return false.
                foreach (XmlNode n in node.ChildNodes)
                {
                    if (n.LocalName == "Conceptos")
                    {
                        detalle = n;
                        break;
                    }
                }
                if (detalle == null)
                {
                    throw new ArgumentException("Error al leer XML." + System.Environment.NewLine + "Nodo conceptos no encontrado");
                }

                // Every Impuestos child is read, not only the first, and because the tax lists are
                // created once, lines from a second Impuestos node merge into those of the first
                // by name and rate.
                foreach (XmlNode n in node.ChildNodes)
                {
                    if (n.LocalName == "Impuestos")
                    {
                        //Traslados
                        loadAttributesImpuesto(n, true);
                        //Retenidos
                        loadAttributesImpuesto(n, false);
                    }
                }

                // The totals come from the grouped lists, not from any total attribute in the XML.
                // For example, Trasladados holding IVA at 16 with Importe 160 and IEPS at 8 with
                // Importe 8 adds 168 to impuestosTrasladados.
                if (values.Trasladados != null)
                {
                    // An empty list sets the total to zero outright; a list that is still null
                    // leaves the total as the clearing calls left it.
                    if (values.Trasladados.Count > 0)
                    {
                        foreach (Impuestos impuestos in values.Trasladados)
                        {
                            values.impuestosTrasladados += impuestos.Importe;
                        }
                    }
                    else
                    {
                        values.impuestosTrasladados = 0;
                    }
                }
                // Withheld taxes follow the same rule, summed from Retenidos into
                // impuestosRetenidos.
                if (values.Retenidos != null)
                {
                    if (values.Retenidos.Count > 0)
                    {
                        foreach (Impuestos impuestos in values.Retenidos)
                        {
                            values.impuestosRetenidos += impuestos.Importe;
                        }
                    }
                    else
                    {
                        values.impuestosRetenidos = 0;
                    }
                }

                // Line items are loaded last; loadAttributesDetail clears the detail fields once
                // more and builds a new Detalle list.
                loadAttributesDetail(detalle);

                // The result is whatever Validar decides, using the ValidarTimbreFiscal flag given
                // to the constructor, so a clean parse alone does not make this true.
                return values.Validar();
            }
            catch (Exception ex)
            {
                // Only the message is kept; values still holds whatever was loaded before the
                // failure.
                values.stLastError = ex.Message;
                return false;
            }
        }

        #endregion

        #region Métodos privados
        /// <summary>
        /// Carga los atributos generales del CFD
        /// </summary>
        /// <param name="node">Nodo del XML </param>
        private bool loadAttributes(XmlNode node)
        {
            // The outer catch only rethrows, so errors outside the per-attribute try reach the
            // catch in readXML.
            try
            {
                #region Validaciones
                // readXML never passes null here, since it hands over the root and its enumerated
                // children.
                if (node == null)
                {
                    throw new ArgumentException("Error al recibir nodo a analizar.");
                }
                try {
                    // A comment node has no attributes to read and counts as handled.
                    if (node.NodeType == XmlNodeType.Comment) {
                        return true;
                    }
                }
                catch (Exception) { }
                #endregion
                // A Complemento node is swapped for its TimbreFiscalDigital child, so UUID,
                // FechaTimbrado and the stamp seals are read from that child. If several match,
                // the last one wins; if none does, the Complemento's own attributes are read.
                if (node.LocalName == "Complemento")
                {
                    foreach (XmlNode n in node.ChildNodes)
                    {
                        if (n.LocalName == "TimbreFiscalDigital")
                        {
                            //nodo complemento
                            node = n;
                        }
                    }
                }

                // Each attribute has its own try, so one bad name or value does not stop the rest
                // of the node.
                foreach (XmlAttribute objAtt in node.Attributes)
                {
                    try
                    {
                        // Enum.Parse with ignoreCase false needs the attribute Name to match an
                        // Atributo member exactly, prefix included, so names such as xmlns:cfdi or
                        // xsi:schemaLocation throw here and are dropped by the empty catch.
                        switch ((Atributo)Enum.Parse(typeof(Atributo), objAtt.Name, false))
                        {
                            case Atributo.noCertificado:
                                {
                                    values.noCertificado = objAtt.Value;
                                    break;
                                }
                            case Atributo.sello:
                                {
                                    values.sello = objAtt.Value;
                                    break;
                                }
                            case Atributo.certificado:
                                {
                                    values.certificado = objAtt.Value;
                                    break;
                                }
                            case Atributo.fecha:
                                {
                                    // Convert.ToDateTime uses the current culture. If it throws,
                                    // sfecha is not set either, because the raw text is stored
                                    // only after the parse succeeds.
                                    values.fecha = Convert.ToDateTime(objAtt.Value);
                                    values.sfecha = objAtt.Value;
                                    break;
                                }
                            case Atributo.tipoDeComprobante:
                                {
                                    // The value is parsed ignoring case, so it may differ in case
                                    // from the EfectoComprobante member name; a value matching no
                                    // member is skipped.
                                    values.efectoDeComprobante = (xmlValues.EfectoComprobante)Enum.Parse(typeof(xmlValues.EfectoComprobante), objAtt.Value, true);
                                    break;
                                }
                            case Atributo.subTotal:
                                {
                                    // Decimal fields are converted with the current culture; a
                                    // value that fails to convert is skipped and the field keeps
                                    // its cleared value.
                                    values.subTotal = Convert.ToDecimal(objAtt.Value);
                                    break;
                                }
                            case Atributo.total:
                                {
                                    values.total = Convert.ToDecimal(objAtt.Value);
                                    break;
                                }
                            case Atributo.rfc:
                                {
                                    // Only a node named Emisor is taken as the issuer; an rfc on
                                    // any other visited node is written to the receptor fields.
                                    if (node.LocalName == "Emisor")
                                    {
                                        values.emisor_rfc = objAtt.Value;
                                        // Whichever of rfc or nombre is seen first loads the
                                        // issuer address; the second finds DomicilioEmisor
                                        // non-null and does not load it again.
                                        if (values.DomicilioEmisor == null)
                                        {
                                            loadDomicilioEmisor(node);
                                        }
                                        // loadRegimen can set Regimen back to null when
                                        // RegimenFiscal has no attributes, so the second of rfc
                                        // and nombre then runs it again with the same result.
                                        if (values.Regimen == null)
                                        {
                                            loadRegimen(node);
                                        }
                                    }
                                    else
                                    {
                                        // The receiver address is loaded once in the same way,
                                        // from whichever of rfc or nombre comes first.
                                        values.receptor_rfc = objAtt.Value;
                                        if (values.DomicilioReceptor == null)
                                        {
                                            loadDomicilioReceptor(node);
                                        }
                                    }
                                    break;
                                }
                            case Atributo.nombre:
                                {
                                    // nombre follows the same issuer and receiver split as rfc, so
                                    // either attribute can be the one that loads the address and
                                    // the regime.
                                    if (node.LocalName == "Emisor")
                                    {
                                        values.emisor_nombre = objAtt.Value;
                                        if (values.DomicilioEmisor == null)
                                        {
                                            loadDomicilioEmisor(node);
                                        }
                                        if (values.Regimen == null)
                                        {
                                            loadRegimen(node);
                                        }
                                    }
                                    else
                                    {
                                        values.receptor_nombre = objAtt.Value;
                                        if (values.DomicilioReceptor == null)
                                        {
                                            loadDomicilioReceptor(node);
                                        }
                                    }
                                    break;
                                }
                            case Atributo.UUID:
                                {
                                    // This and the stamp attributes below are found on the
                                    // TimbreFiscalDigital node swapped in above.
                                    values.UUID = objAtt.Value;
                                    break;
                                }
                            case Atributo.FechaTimbrado:
                                {
                                    // Parsed with the current culture like fecha; a failed parse
                                    // is skipped, but no raw copy of this date is kept.
                                    values.FechaTimbrado = Convert.ToDateTime(objAtt.Value);
                                    break;
                                }
                            case Atributo.selloCFD:
                                {
                                    values.selloCFD = objAtt.Value;
                                    break;
                                }
                            case Atributo.noCertificadoSAT:
                                {
                                    values.noCertificadoSAT = objAtt.Value;
                                    break;
                                }
                            case Atributo.selloSAT:
                                {
                                    values.SelloSAT = objAtt.Value;
                                    break;
                                }
                            case Atributo.descuento:
                                {
                                    // Converted like subTotal, so a bad value leaves descuento
                                    // unchanged.
                                    values.descuento = Convert.ToDecimal(objAtt.Value);
                                    break;
                                }
                            case Atributo.formaDePago:
                                {
                                    // Payment form and method are stored as raw text and are not
                                    // checked against any list.
                                    values.FormaPago = objAtt.Value;
                                    break;
                                }
                            case Atributo.metodoDePago:
                                {
                                    values.MetodoPago = objAtt.Value;
                                    break;
                                }
                            case Atributo.LugarExpedicion:
                                {
                                    values.LugarExpedicion = objAtt.Value;
                                    break;
                                }
                            case Atributo.serie:
                                {
                                    values.Serie = objAtt.Value;
                                    break;
                                }
                            case Atributo.folio:
                                {
                                    values.Folio = objAtt.Value;
                                    break;
                                }
                            case Atributo.version:
                                {
                                    // The stamp carries its own version; only the root's counts.
                                    if (node.LocalName == "Comprobante")
                                        values.Version = objAtt.Value;
                                    break;
                                }
                            case Atributo.TipoCambio:
                                {
                                    // TipoCambio stays as text and is not converted to a number,
                                    // unlike subTotal and total.
                                    values.TipoCambio = objAtt.Value;
                                    break;
                                }
                            case Atributo.Moneda:
                                {
                                    values.Moneda = objAtt.Value;
                                    break;
                                }
                        }
                    }
                    catch (Exception) { }
                }
                // readXML ignores this return value; errors show up only as exceptions.
                return true;
            }
            catch (Exception)
            {
                // Rethrowing keeps the original exception, and readXML turns its message into
                // stLastError.
                throw;
            }
        }

        /// <summary>
        /// Carga el domicilio del emisor del documento
        /// </summary>
        /// <param name="node">Recibe el nodo a analizar</param>
        private bool loadDomicilioEmisor(XmlNode node)
        {
            try
            {
                // The address object is created before the search, so DomicilioEmisor is non-null
                // from here on and loadAttributes will not call this method again in the same
                // read.
                values.DomicilioEmisor = new Domicilio();
                #region Validaciones
                XmlNode domicilioNode = null;
                // The loop has no break, so it sees every child before the choice below is final.
                foreach (XmlNode n in node.ChildNodes)
                {
                    // DomicilioFiscal gives the issuer address; ExpedidoEn is used only when there
                    // is no fiscal address.
                    if (n.LocalName == "DomicilioFiscal" || (n.LocalName == "ExpedidoEn" && domicilioNode == null))
                    {
                        domicilioNode = n;
                    }
                }
                // With neither child present, every field gets "-" instead of staying empty.
                if (domicilioNode == null)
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

                #endregion

                // Once a node is found, fields whose attribute is absent keep the Domicilio
                // defaults, not "-".
                foreach (XmlAttribute objAtt in domicilioNode.Attributes)
                {
                    try
                    {
                        // Attribute names must match Atributos.Domicilio members exactly; any
                        // other name throws, is caught below and is ignored.
                        switch ((welviza.engine.cfd.tools.Entities.Atributos.Domicilio)Enum.Parse(typeof(welviza.engine.cfd.tools.Entities.Atributos.Domicilio), objAtt.Name, false))
                        {
                            case welviza.engine.cfd.tools.Entities.Atributos.Domicilio.calle:
                                {
                                    values.DomicilioEmisor.calle = objAtt.Value;
                                    break;
                                }
                            case welviza.engine.cfd.tools.Entities.Atributos.Domicilio.noExterior:
                                {
                                    values.DomicilioEmisor.noExterior = objAtt.Value;
                                    break;
                                }
                            case welviza.engine.cfd.tools.Entities.Atributos.Domicilio.noInterior:
                                {
                                    values.DomicilioEmisor.noInterior = objAtt.Value;
                                    break;
                                }
                            case welviza.engine.cfd.tools.Entities.Atributos.Domicilio.colonia:
                                {
                                    values.DomicilioEmisor.colonia = objAtt.Value;
                                    break;
                                }
                            case welviza.engine.cfd.tools.Entities.Atributos.Domicilio.localidad:
                                {
                                    values.DomicilioEmisor.localidad = objAtt.Value;
                                    break;
                                }
                            case welviza.engine.cfd.tools.Entities.Atributos.Domicilio.referencia:
                                {
                                    values.DomicilioEmisor.referencia = objAtt.Value;
                                    break;
                                }
                            case welviza.engine.cfd.tools.Entities.Atributos.Domicilio.estado:
                                {
                                    values.DomicilioEmisor.estado = objAtt.Value;
                                    break;
                                }
                            case welviza.engine.cfd.tools.Entities.Atributos.Domicilio.pais:
                                {
                                    values.DomicilioEmisor.pais = objAtt.Value;
                                    break;
                                }
                            // The XML name codigoPostal is stored in the field spelled
                            // codigopostal.
                            case welviza.engine.cfd.tools.Entities.Atributos.Domicilio.codigoPostal:
                                {
                                    values.DomicilioEmisor.codigopostal = objAtt.Value;
                                    break;
                                }
                            case welviza.engine.cfd.tools.Entities.Atributos.Domicilio.municipio:
                                {
                                    values.DomicilioEmisor.municipio = objAtt.Value;
                                    break;
                                }
                        }
                    }
                    catch (Exception) { }
                }
                return true;
            }
            catch (Exception)
            {
                // On failure the half-built address is dropped, so values never holds a partly
                // filled issuer address.
                values.DomicilioEmisor = null;
                throw;
            }
        }
        /// <summary>
        /// Carga el Regimen fiscal del emisor de uno o más XML
        /// </summary>
        /// <param name="node">Recibe el nodo a analizar</param>
        private bool loadRegimen(XmlNode node)
        {
            try
            {
                // Despite its name, this variable holds the RegimenFiscal node.
                XmlNode domicilioNode = null;
                // A fresh list replaces any earlier one, so repeat calls do not pile up entries.
                values.Regimen = new List<string>();
                foreach (XmlNode n in node.ChildNodes)
                {
                    // Only the first RegimenFiscal child is read; later ones are ignored.
                    if (n.LocalName == "RegimenFiscal")
                    {
                        domicilioNode = n;
                        break;
                    }
                }
                if (domicilioNode == null)
                {
                    // With no RegimenFiscal child the result is an empty list, not null.
                    return true;
                }

                // Every attribute value is added whatever its name; for example, a RegimenFiscal
                // with one attribute Regimen="X" gives a one-item list holding X.
                foreach (XmlAttribute objAtt in domicilioNode.Attributes)
                {
                    values.Regimen.Add(objAtt.Value);
                }

                // A RegimenFiscal with no attributes leaves Regimen null, unlike the empty list
                // given when the element is missing.
                if (values.Regimen.Count < 1) { 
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
        /// Carga el domicilio de receptor del documento
        /// </summary>
        /// <param name="node">Recibe el nodo a analizar</param>
        private bool loadDomicilioReceptor(XmlNode node)
        {
            try
            {
                // As for the issuer, the object is created first, so later rfc or nombre
                // attributes see it non-null and skip this method.
                values.DomicilioReceptor = new Domicilio();
                #region Validaciones
                XmlNode domicilioNode = null;
                foreach (XmlNode n in node.ChildNodes)
                {
                    // The receiver address is the first child named Domicilio; unlike the issuer,
                    // there is no second element to fall back on.
                    if (n.LocalName == "Domicilio")
                    {
                        domicilioNode = n;
                        break;
                    }
                }
                // With no Domicilio child, every field gets "-".
                if (domicilioNode == null)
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
                #endregion
                // When the node exists, fields whose attribute is missing keep the Domicilio
                // defaults, not "-".
                foreach (XmlAttribute objAtt in domicilioNode.Attributes)
                {
                    try
                    {
                        switch ((welviza.engine.cfd.tools.Entities.Atributos.Domicilio)Enum.Parse(typeof(welviza.engine.cfd.tools.Entities.Atributos.Domicilio), objAtt.Name, false))
                        {
                            case welviza.engine.cfd.tools.Entities.Atributos.Domicilio.calle:
                                {
                                    values.DomicilioReceptor.calle = objAtt.Value;
                                    break;
                                }
                            case welviza.engine.cfd.tools.Entities.Atributos.Domicilio.noExterior:
                                {
                                    values.DomicilioReceptor.noExterior = objAtt.Value;
                                    break;
                                }
                            case welviza.engine.cfd.tools.Entities.Atributos.Domicilio.noInterior:
                                {
                                    values.DomicilioReceptor.noInterior = objAtt.Value;
                                    break;
                                }
                            case welviza.engine.cfd.tools.Entities.Atributos.Domicilio.colonia:
                                {
                                    values.DomicilioReceptor.colonia = objAtt.Value;
                                    break;
                                }
                            case welviza.engine.cfd.tools.Entities.Atributos.Domicilio.localidad:
                                {
                                    values.DomicilioReceptor.localidad = objAtt.Value;
                                    break;
                                }
                            case welviza.engine.cfd.tools.Entities.Atributos.Domicilio.referencia:
                                {
                                    values.DomicilioReceptor.referencia = objAtt.Value;
                                    break;
                                }
                            case welviza.engine.cfd.tools.Entities.Atributos.Domicilio.estado:
                                {
                                    values.DomicilioReceptor.estado = objAtt.Value;
                                    break;
                                }
                            case welviza.engine.cfd.tools.Entities.Atributos.Domicilio.pais:
                                {
                                    values.DomicilioReceptor.pais = objAtt.Value;
                                    break;
                                }
                            case welviza.engine.cfd.tools.Entities.Atributos.Domicilio.codigoPostal:
                                {
                                    values.DomicilioReceptor.codigopostal = objAtt.Value;
                                    break;
                                }
                            case welviza.engine.cfd.tools.Entities.Atributos.Domicilio.municipio:
                                {
                                    values.DomicilioReceptor.municipio = objAtt.Value;
                                    break;
                                }
                        }
                    }
                    catch (Exception) { }
                }
                return true;
            }
            catch (Exception)
            {
                // On failure the partial receiver address is dropped before rethrowing.
                values.DomicilioReceptor = null;
                throw;
            }
        }
        /// <summary>
        /// Carga los conceptos del documento
        /// </summary>
        /// <param name="node">Recibe el nodo a analizar</param>
        private bool loadAttributesDetail(XmlNode node)
        {
            try
            {
                #region Validaciones
                // readXML calls this only after finding Conceptos, so this guard matters only for
                // other callers.
                if (node == null)
                {
                    throw new ArgumentException("Error al recibir nodo a analizar.");
                }
                #endregion

                // Detail fields are cleared and Detalle replaced here, so items never build up
                // across reads.
                values.LimpiarPropiedades_Detalle();
                values.Detalle = new List<cDetalle>();

                // Each child of Conceptos but a comment becomes one line item, even a child with
                // none of the known attributes. The fields it lacks keep the cDetalle defaults.
                foreach (XmlNode n in node.ChildNodes)
                {
                    // A comment child has no attributes and is not a line item.
                    if (n.NodeType == XmlNodeType.Comment)
                        continue;
                    // A fresh cDetalle for each item; fields whose attributes are missing or fail
                    // to convert keep its defaults.
                    cDetalle detalle = new cDetalle();
                    foreach (XmlAttribute objAtt in n.Attributes)
                    {
                        try
                        {
                            // Attribute names must match AtributoDetalle members exactly; any
                            // other name is skipped by the catch.
                            switch ((AtributoDetalle)Enum.Parse(typeof(AtributoDetalle), objAtt.Name, false))
                            {
                                case AtributoDetalle.cantidad:
                                    {
                                        // Quantity, unit value and amount are each taken as
                                        // written with the current culture; none is worked out
                                        // from the others, so importe is not compared with
                                        // cantidad times valorUnitario.
                                        detalle.Cantidad = Convert.ToDecimal(objAtt.Value);
                                        break;
                                    }
                                case AtributoDetalle.unidad:
                                    {
                                        detalle.Unidad = objAtt.Value;
                                        break;
                                    }
                                case AtributoDetalle.descripcion:
                                    {
                                        detalle.Descripcion = objAtt.Value;
                                        break;
                                    }
                                case AtributoDetalle.valorUnitario:
                                    {
                                        detalle.ValorUnitario = Convert.ToDecimal(objAtt.Value);
                                        break;
                                    }
                                case AtributoDetalle.importe:
                                    {
                                        detalle.Importe = Convert.ToDecimal(objAtt.Value);
                                        break;
                                    }
                            }
                        }
                        catch (Exception) { }
                    }
                    // The item is added even when none of its attributes matched.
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
        /// Carga los impuestos trasladados o retenidos del documento
        /// </summary>
        /// <param name="node">Recibe el nodo a analizar</param>
        /// <param name="traslado">Indica si se cargan traslados o retenciones</param>
        private bool loadAttributesImpuesto(XmlNode node, bool traslado)
        {
            try
            {
                #region Validaciones
                // readXML passes only Impuestos nodes it found, so this guard matters only for
                // other callers.
                if (node == null)
                {
                    throw new ArgumentException("Error al recibir nodo a analizar.");
                }
                #endregion

                XmlNode trasladosNode = null;
                // One method serves both kinds; readXML calls it once with true and once with
                // false for each Impuestos node.
                if (traslado)
                {
                    // The list is created only when null, so calls for several Impuestos nodes add
                    // to the same list.
                    if (values.Trasladados == null)
                    {
                        values.Trasladados = new List<Impuestos>();
                    }
                    foreach (XmlNode n in node.ChildNodes)
                    {
                        // Only the first Traslados child is read.
                        if (n.LocalName == "Traslados")
                        {
                            trasladosNode = n;
                            break;
                        }
                    }
                }
                else
                {
                    if (values.Retenidos == null)
                    {
                        values.Retenidos = new List<Impuestos>();
                    }
                    foreach (XmlNode n in node.ChildNodes)
                    {
                        // Only the first Retenciones child is read.
                        if (n.LocalName == "Retenciones")
                        {
                            trasladosNode = n;
                            break;
                        }
                    }
                }

                // readXML ignores this false. The list created above stays, so an Impuestos node
                // without this group still leaves a non-null empty list, which readXML turns into
                // a zero total.
                if (trasladosNode == null)
                {
                    return false;
                }
                // Comment children have no attributes and are skipped.
                foreach (XmlNode n in trasladosNode.ChildNodes)
                {
                    if (n.NodeType == XmlNodeType.Comment)
                        continue;
                    // A fresh Impuestos for each line; fields whose attributes are missing or fail
                    // to convert keep its defaults.
                    Impuestos impuesto = new Impuestos();
                    foreach (XmlAttribute objAtt in n.Attributes)
                    {
                        try
                        {
                            // Attribute names must match AtributoImpuesto members exactly; any
                            // other name is skipped by the catch.
                            switch ((AtributoImpuesto)Enum.Parse(typeof(AtributoImpuesto), objAtt.Name, false))
                            {
                                case AtributoImpuesto.impuesto:
                                    {
                                        impuesto.Impuesto = objAtt.Value;
                                        break;
                                    }
                                case AtributoImpuesto.tasa:
                                    {
                                        // Tasa is a decimal, so "16" and "16.00" convert to equal
                                        // values and group together below.
                                        impuesto.Tasa = Convert.ToDecimal(objAtt.Value);
                                        break;
                                    }
                                case AtributoImpuesto.importe:
                                    {
                                        impuesto.Importe = Convert.ToDecimal(objAtt.Value);
                                        break;
                                    }
                            }
                        }
                        catch (Exception) { }
                    }

                    // Lines are grouped by tax name, ignoring case, and by rate; a match adds its
                    // Importe to the existing entry instead of adding a new one. For example, two
                    // IVA traslados at 16 with importes 100 and 60 end as one entry with Importe
                    // 160, while IVA at a rate of 0 stays separate.
                    if (traslado)
                    {
                        bool agregado = false;
                        foreach (Impuestos i in values.Trasladados)
                        {
                            if (i.Impuesto.ToLower() == impuesto.Impuesto.ToLower() && i.Tasa == impuesto.Tasa)
                            {
                                // Changing a property through the foreach variable compiles only
                                // for a reference type, so this updates the entry held in the
                                // list.
                                i.Importe += impuesto.Importe;
                                agregado = true;
                            }
                        }
                        if (!agregado)
                        {
                            values.Trasladados.Add(impuesto);
                        }
                    }
                    else
                    {
                        bool agregado = false;
                        // Withheld taxes are grouped against Retenidos by the same name and rate
                        // rule.
                        foreach (Impuestos i in values.Retenidos)
                        {
                            if (i.Impuesto.ToLower() == impuesto.Impuesto.ToLower() && i.Tasa == impuesto.Tasa)
                            {
                                i.Importe += impuesto.Importe;
                                agregado = true;
                            }
                        }
                        if (!agregado)
                        {
                            values.Retenidos.Add(impuesto);
                        }
                    }
                }
                // Reached after every line of the group has been merged or added.
                return true;
            }
            catch (Exception)
            {
                // Rethrowing passes any error to readXML, which records its message and returns
                // false.
                throw;
            }
        }

        #endregion

    }
}
