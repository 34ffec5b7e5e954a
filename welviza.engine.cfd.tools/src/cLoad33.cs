/*
 * Parses the XML text of a version 3.3 voucher into an xmlValues object and reports whether that
 * object passes its checks. readXML resets the values, reads the root and each of its direct
 * children through LeerAtributos, reads the root-level taxes through LeerAtributos_Impuesto and
 * the line items through LeerAtributos_Detalle, then calls Validar. LeerAtributos pulls in the
 * emitter address and regime, and the receiver address, the first time it meets an Rfc or Nombre
 * attribute. Every reader writes into the shared values property, and any exception that reaches
 * readXML ends it with false and the message in values.stLastError.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using welviza.engine.cfd.tools.Entities;

namespace welviza.engine.cfd.tools
{
    /// <summary>
    /// Keeps its result in values between calls; each readXML replaces the object, so a caller
    /// still holding the previous one keeps the old result.
    /// </summary>
    class cLoad33 :ILoad
    {
        /// <summary>
        /// Replaced at the start of every readXML; after a failure it still holds whatever was read
        /// so far, with stLastError set.
        /// </summary>
        public xmlValues values { get; set; }

        /// <summary>
        /// Returns true only when parsing completes and Validar passes; ValidarTimbreFiscal goes to
        /// xmlValues so that Validar also demands the stamp fields. Malformed XML, a root other
        /// than Comprobante, a missing Conceptos node or a failed check all return false instead of
        /// throwing.
        /// </summary>
        public bool readXML(string Source, bool ValidarTimbreFiscal)
        {
            try
            {
                // Created before the XML is touched so the catch block has an object to record the
                // error message in.
                values = new xmlValues(ValidarTimbreFiscal);
                values.VersionCFD = "3.3";
                // Clearing sets the strings to "" instead of null, which Validar's Trim calls rely
                // on, and returns the address, regime and tax lists to null, which the lazy
                // readers below treat as not yet read.
                values.LimpiarPropiedades();
                values.LimpiarPropiedades_Detalle();
                values.LimpiarPropiedades_Impuesto();

                XmlDocument doc = new XmlDocument();
                // With no resolver, external DTDs and entities referenced by the text are not
                // fetched while loading.
                doc.XmlResolver = null;
                doc.LoadXml(Source);
                XmlNode root = doc.DocumentElement;

                // Only the local name is compared, so a root with any prefix or namespace, such as
                // cfdi:Comprobante, is accepted.
                if (root.LocalName != "Comprobante")
                {
                    throw new ArgumentException("Nodo comprobante no reconocido.");
                }

                // The root carries the voucher-level attributes; each direct child is then passed
                // to the same method, which chooses fields by attribute name and, for Rfc and
                // Nombre, by the node's name.
                LeerAtributos(root);
                foreach (XmlNode node in root)
                {
                    LeerAtributos(node);
                }

                // Only the first Conceptos child of the root is used; without one the load fails,
                // because line items are required.
                XmlNode detalle = null;
                foreach (XmlNode node in root.ChildNodes)
                {
                    if (node.LocalName == "Conceptos")
                    {
                        detalle = node;
                        break;
                    }
                }

                if (detalle == null)
                {
                    throw new ArgumentException("Error al leer XML." + Environment.NewLine + "Nodo conceptos no encontrado");
                }

                //Leer impuestos
                foreach (XmlNode node in root.ChildNodes)
                {
                    // Only Impuestos nodes directly under the root count, so per-item tax nodes
                    // nested inside Conceptos are never read; a second root-level Impuestos node
                    // would add into the same lists.
                    if (node.LocalName == "Impuestos")
                    {
                        // Both calls create their list even when the matching Traslados or
                        // Retenciones node is absent, so an Impuestos node with transfers only
                        // still leaves Retenidos as an empty list rather than null.
                        LeerAtributos_Impuesto(node, true);
                        LeerAtributos_Impuesto(node, false);
                    }
                }
                // Trasladados is null only when the root has no Impuestos node, and then
                // impuestosTrasladados keeps the zero from LimpiarPropiedades. Otherwise the
                // merged amounts are added, e.g. entries of 150.00 and 3.00 give 153.00.
                if (values.Trasladados != null)
                {
                    if (values.Trasladados.Count > 0)
                    {
                        foreach (Impuestos imp in values.Trasladados)
                        {
                            values.impuestosTrasladados += imp.Importe;
                        }
                    }
                    else
                    {
                        // An empty list means an Impuestos node that had no Traslados child.
                        values.impuestosTrasladados = decimal.Zero;
                    }
                }

                // Same totalling for withholdings, again starting from the zero set by
                // LimpiarPropiedades.
                if (values.Retenidos != null)
                {
                    if (values.Retenidos.Count > 0)
                    {
                        foreach (Impuestos imp in values.Retenidos)
                        {
                            values.impuestosRetenidos += imp.Importe;
                        }
                    }
                    else
                    {
                        values.impuestosRetenidos = decimal.Zero;
                    }
                }
                
                //fin de impuestos
                
                //Leer el detalle
                LeerAtributos_Detalle(detalle);

                // Validar throws at the first missing field, and the catch below turns that into
                // false, so only one problem is reported per call.
                return values.Validar();
            }
            catch (Exception ex)
            {
                // Errors rethrown by the readers and by Validar all end here; the partly filled
                // values stay readable.
                values.stLastError = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Copies the recognised attributes of one node into values by mapping each attribute name
        /// to Atributo33. A name not in the enum, or a value that fails to convert, is skipped by
        /// the per-attribute catch, so a bad Fecha or Total just leaves its default. Returns true
        /// or throws; it never returns false.
        /// </summary>
        private bool LeerAtributos(XmlNode node)
        {
            try
            {
                // readXML never passes null, since it only iterates over existing nodes.
                if (node == null) { throw new ArgumentException("Error al recibir nodo a analizar."); }
                try
                {
                    // Comments carry no attributes, so they are accepted without reading; any
                    // error from this check is ignored and the attribute loop runs.
                    if (node.NodeType == XmlNodeType.Comment)
                    {
                        return true;
                    }
                }
                catch (Exception) { }


                // For Complemento the node is swapped for its TimbreFiscalDigital child, so the
                // stamp's UUID, FechaTimbrado, seals and certificate number are read instead; if
                // several children match the last one wins, and if none does, Complemento's own
                // attributes are read.
                if (node.LocalName == "Complemento")
                {
                    foreach (XmlNode _node in node.ChildNodes)
                    {
                        if (_node.LocalName == "TimbreFiscalDigital")
                        {
                            node = _node;
                        }
                    }
                }
                // Attributes are handled in document order, which matters because LugarExpedicion,
                // Rfc, Nombre and RegimenFiscal interact through the null checks on
                // DomicilioEmisor and Regimen.
                foreach (XmlAttribute att in node.Attributes)
                {
                    try
                    {
                        // Matching is case-sensitive; a name that is not an Atributo33 member,
                        // such as xsi:schemaLocation, makes Enum.Parse throw, and the empty catch
                        // below skips it.
                        switch ((Atributo33)Enum.Parse(typeof(Atributo33), att.Name, false))
                        {
                            case Atributo33.NoCertificado:
                                values.noCertificado = att.Value;
                                break;
                            case Atributo33.Sello:
                                {
                                    values.sello = att.Value;
                                    break;
                                }
                            case Atributo33.Certificado:
                                {
                                    values.certificado = att.Value;
                                    break;
                                }
                            case Atributo33.Fecha:
                                {
                                    // Convert.ToDateTime uses the current culture; if the value
                                    // does not parse, sfecha is not set either and fecha stays at
                                    // DateTime.MinValue, which Validar rejects through its year
                                    // check. sfecha keeps the text exactly as written.
                                    values.fecha = Convert.ToDateTime(att.Value);
                                    values.sfecha = att.Value;
                                    break;
                                }
                            case Atributo33.TipoDeComprobante:
                                {
                                    // Parsed ignoring case, so the 3.3 codes I, E, T, P and N land
                                    // on members 11 to 15; an unknown code throws and is skipped,
                                    // leaving the default zero that Validar rejects.
                                    values.efectoDeComprobante = (xmlValues.EfectoComprobante)Enum.Parse(typeof(xmlValues.EfectoComprobante), att.Value, true);
                                    break;
                                }
                            case Atributo33.SubTotal:
                                {
                                    // Convert.ToDecimal reads the text with the current culture's
                                    // separators; a value that fails to convert is skipped and the
                                    // amount stays at zero.
                                    values.subTotal = Convert.ToDecimal(att.Value);
                                    break;
                                }
                            case Atributo33.Total:
                                {
                                    values.total = Convert.ToDecimal(att.Value);
                                    break;
                                }
                            // On Emisor the first Rfc or Nombre attribute triggers a single read
                            // of the address and regime, with the null checks stopping a repeat.
                            // Any other node with an Rfc attribute, not only Receptor, is taken as
                            // the receiver.
                            case Atributo33.Rfc:
                                {
                                    if (node.LocalName == "Emisor")
                                    {
                                        values.emisor_rfc = att.Value;
                                        if (values.DomicilioEmisor == null)
                                        {
                                            LeerDomicilioEmisor(node);
                                        }
                                        // LeerRegimen leaves an empty list when Emisor has no
                                        // RegimenFiscal child, so it runs at most once per load; a
                                        // later RegimenFiscal attribute replaces that list anyway.
                                        if (values.Regimen == null)
                                        {
                                            LeerRegimen(node);
                                        }

                                    }
                                    else
                                    {
                                        values.receptor_rfc = att.Value;
                                        if (values.DomicilioReceptor == null)
                                        {
                                            LeerDomicilioReceptor(node);
                                        }
                                    }
                                    break;
                                }
                            case Atributo33.Nombre:
                                {
                                    // Same lazy reads as for Rfc, so whichever of Rfc or Nombre
                                    // comes first on the node triggers them.
                                    if (node.LocalName == "Emisor")
                                    {
                                        values.emisor_nombre = att.Value;
                                        if (values.DomicilioEmisor == null)
                                        {
                                            LeerDomicilioEmisor(node);
                                        }
                                        if (values.Regimen == null)
                                        {
                                            LeerRegimen(node);
                                        }
                                    }
                                    else
                                    {
                                        values.receptor_nombre = att.Value;
                                        if (values.DomicilioReceptor == null)
                                        {
                                            LeerDomicilioReceptor(node);
                                        }
                                    }
                                    break;
                                }
                            case Atributo33.UUID:
                                {
                                    values.UUID = att.Value;
                                    break;
                                }
                            case Atributo33.FechaTimbrado:
                                {
                                    // A value that does not parse leaves DateTime.MinValue, which
                                    // Validar rejects only when stamp validation is on.
                                    values.FechaTimbrado = Convert.ToDateTime(att.Value);
                                    break;
                                }
                            case Atributo33.SelloCFD:
                                {
                                    values.selloCFD = att.Value;
                                    break;
                                }
                            case Atributo33.NoCertificadoSAT:
                                {
                                    values.noCertificadoSAT = att.Value;
                                    break;
                                }
                            case Atributo33.SelloSAT:
                                {
                                    values.SelloSAT = att.Value;
                                    break;
                                }
                            case Atributo33.Descuento:
                                {
                                    values.descuento = Convert.ToDecimal(att.Value);
                                    break;
                                }
                            case Atributo33.FormaPago:
                                {
                                    values.FormaPago = att.Value;
                                    break;
                                }
                            case Atributo33.MetodoPago:
                                {
                                    values.MetodoPago = att.Value;
                                    break;
                                }
                            case Atributo33.LugarExpedicion:
                                {
                                    values.LugarExpedicion = att.Value;
                                    // Replaces any emitter address with a new one holding only
                                    // this postal code. Because the root is read before Emisor,
                                    // DomicilioEmisor is then no longer null, so
                                    // LeerDomicilioEmisor never runs and no address child of
                                    // Emisor is read.
                                    values.DomicilioEmisor = new Entities.Domicilio();
                                    values.DomicilioEmisor.codigopostal = att.Value;
                                    break;
                                }
                            case Atributo33.Serie:
                                {
                                    values.Serie = att.Value;
                                    break;
                                }
                            case Atributo33.Folio:
                                {
                                    values.Folio = att.Value;
                                    break;
                                }
                            case Atributo33.Version:
                                {
                                    // The stamp carries its own Version; only the root's counts.
                                    if (node.LocalName == "Comprobante")
                                        values.Version = att.Value;
                                    break;
                                }
                            case Atributo33.TipoCambio:
                                {
                                    values.TipoCambio = att.Value;
                                    break;
                                }
                            case Atributo33.Moneda:
                                {
                                    values.Moneda = att.Value;
                                    break;
                                }
                            case Atributo33.RegimenFiscal:
                                {
                                    // Each RegimenFiscal attribute replaces the list with a single
                                    // entry, discarding anything LeerRegimen gathered from child
                                    // nodes.
                                    values.Regimen = new List<string>();
                                    values.Regimen.Add(att.Value);
                                    break;
                                }

                        }
                    }
                    catch (Exception) { }
                }
                // Reached even when every attribute was skipped; nothing about missing fields is
                // decided here, only in Validar.
                return true;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Fills DomicilioEmisor from a DomicilioFiscal child, falling back to ExpedidoEn; when
        /// neither exists every field becomes "-", so Validar's null check still passes. An
        /// existing address object is reused rather than replaced.
        /// </summary>
        private bool LeerDomicilioEmisor(XmlNode node)
        {
            try
            {
                if (values.DomicilioEmisor == null)
                {
                    values.DomicilioEmisor = new Entities.Domicilio();
                }

                XmlNode dom_fis = null;
                foreach (XmlNode _node in node.ChildNodes)
                {
                    // DomicilioFiscal is taken whenever it is seen, while ExpedidoEn is taken only
                    // if nothing was chosen yet: children ExpedidoEn then DomicilioFiscal pick
                    // DomicilioFiscal, ExpedidoEn alone is used as found, and two DomicilioFiscal
                    // nodes keep the last.
                    if (_node.LocalName == "DomicilioFiscal" || (_node.LocalName == "ExpedidoEn" && dom_fis == null))
                    {
                        dom_fis = _node;
                    }
                }

                // The dash marks an address absent from the XML while keeping every field
                // non-empty.
                if (dom_fis == null)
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

                foreach (XmlAttribute att in dom_fis.Attributes)
                {
                    try
                    {
                        // Case-sensitive, so codigoPostal maps to the postal code while
                        // codigopostal would throw and be skipped by the empty catch.
                        switch ((Entities.Atributos.Domicilio)Enum.Parse(typeof(Entities.Atributos.Domicilio), att.Name, false))
                        {
                            case welviza.engine.cfd.tools.Entities.Atributos.Domicilio.calle:
                                values.DomicilioEmisor.calle = att.Value;
                                break;
                            case welviza.engine.cfd.tools.Entities.Atributos.Domicilio.noExterior:
                                values.DomicilioEmisor.noExterior = att.Value;
                                break;
                            case welviza.engine.cfd.tools.Entities.Atributos.Domicilio.noInterior:
                                values.DomicilioEmisor.noInterior = att.Value;
                                break;
                            case welviza.engine.cfd.tools.Entities.Atributos.Domicilio.colonia:
                                values.DomicilioEmisor.colonia = att.Value;
                                break;
                            case welviza.engine.cfd.tools.Entities.Atributos.Domicilio.localidad:
                                values.DomicilioEmisor.localidad = att.Value;
                                break;
                            case welviza.engine.cfd.tools.Entities.Atributos.Domicilio.referencia:
                                values.DomicilioEmisor.referencia = att.Value;
                                break;
                            case welviza.engine.cfd.tools.Entities.Atributos.Domicilio.estado:
                                values.DomicilioEmisor.estado = att.Value;
                                break;
                            case welviza.engine.cfd.tools.Entities.Atributos.Domicilio.pais:
                                values.DomicilioEmisor.pais = att.Value;
                                break;
                            case welviza.engine.cfd.tools.Entities.Atributos.Domicilio.codigoPostal:
                                values.DomicilioEmisor.codigopostal = att.Value;
                                break;
                            case welviza.engine.cfd.tools.Entities.Atributos.Domicilio.municipio:
                                values.DomicilioEmisor.municipio = att.Value;
                                break;
                        }
                    }
                    catch (Exception) { }
                }
                return true;
            }
            catch (Exception)
            {
                // The rethrow is swallowed by the per-attribute catch in LeerAtributos, so this
                // null lets a later Rfc or Nombre attribute retry, and Validar reports the address
                // as missing if no attempt succeeds.
                values.DomicilioEmisor = null;
                throw;
            }
        }

        /// <summary>
        /// Collects every attribute value of the first RegimenFiscal child, whatever the attribute
        /// names are. The list is created before the search, so with no such child Regimen is left
        /// empty rather than null, which passes Validar; a child with no attributes turns it to
        /// null, which fails.
        /// </summary>
        private bool LeerRegimen(XmlNode node)
        {
            try
            {
                XmlNode reg = null;
                values.Regimen = new List<string>();
                
                foreach (XmlNode _node in node.ChildNodes)
                {
                    if (_node.LocalName == "RegimenFiscal")
                    {
                        reg = _node;
                        break;
                    }
                }

                if (reg == null)
                {
                    return true;
                }
                foreach (XmlAttribute att in reg.Attributes)
                {
                    values.Regimen.Add(att.Value);
                }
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
        /// Always starts a new DomicilioReceptor and fills it from the first Domicilio child, or
        /// sets every field to "-" when there is none; the caller's null check keeps it from
        /// running twice for the same load.
        /// </summary>
        private bool LeerDomicilioReceptor(XmlNode node)
        {
            try
            {
                values.DomicilioReceptor = new welviza.engine.cfd.tools.Entities.Domicilio();
                XmlNode _node = null;
                foreach (XmlNode child in node.ChildNodes)
                {
                    if (child.LocalName == "Domicilio")
                    {
                        _node = child;
                        break;
                    }
                }

                if (_node == null)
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
                foreach (XmlAttribute att in _node.Attributes)
                {
                    try
                    {
                        switch ((Entities.Atributos.Domicilio)Enum.Parse(typeof(Entities.Atributos.Domicilio), att.Name, false))
                        {
                            case welviza.engine.cfd.tools.Entities.Atributos.Domicilio.calle:
                                values.DomicilioReceptor.calle = att.Value;
                                break;
                            case welviza.engine.cfd.tools.Entities.Atributos.Domicilio.noExterior:
                                values.DomicilioReceptor.noExterior = att.Value;
                                break;
                            case welviza.engine.cfd.tools.Entities.Atributos.Domicilio.noInterior:
                                values.DomicilioReceptor.noInterior = att.Value;
                                break;
                            case welviza.engine.cfd.tools.Entities.Atributos.Domicilio.colonia:
                                values.DomicilioReceptor.colonia = att.Value;
                                break;
                            case welviza.engine.cfd.tools.Entities.Atributos.Domicilio.localidad:
                                values.DomicilioReceptor.localidad = att.Value;
                                break;
                            case welviza.engine.cfd.tools.Entities.Atributos.Domicilio.referencia:
                                values.DomicilioReceptor.referencia = att.Value;
                                break;
                            case welviza.engine.cfd.tools.Entities.Atributos.Domicilio.estado:
                                values.DomicilioReceptor.estado = att.Value;
                                break;
                            case welviza.engine.cfd.tools.Entities.Atributos.Domicilio.pais:
                                values.DomicilioReceptor.pais = att.Value;
                                break;
                            case welviza.engine.cfd.tools.Entities.Atributos.Domicilio.codigoPostal:
                                values.DomicilioReceptor.codigopostal = att.Value;
                                break;
                            case welviza.engine.cfd.tools.Entities.Atributos.Domicilio.municipio:
                                values.DomicilioReceptor.municipio = att.Value;
                                break;
                        }
                    }
                    catch (Exception) { }
                }

                return true;
            }
            catch (Exception)
            {
                // As with the emitter, the per-attribute catch in LeerAtributos swallows the
                // rethrow, and the null lets a later Rfc or Nombre attribute retry.
                values.DomicilioReceptor = null;
                throw;
            }
        }

        /// <summary>
        /// Builds a fresh Detalle list with one cDetalle per child of Conceptos, whatever the
        /// child's name. Only Cantidad, Unidad, Descripcion, ValorUnitario and Importe are copied,
        /// and the children of each concept, such as its own taxes, are not visited.
        /// </summary>
        private bool LeerAtributos_Detalle(XmlNode node)
        {
            try
            {
                if (node == null) { throw new ArgumentException("Error al recibir nodo a analizar."); }
                values.LimpiarPropiedades_Detalle();
                values.Detalle = new List<Entities.cDetalle>();
                foreach (XmlNode conc in node.ChildNodes)
                {
                    // Comments are skipped because they have no attributes; every other child
                    // becomes a line item.
                    if (conc.NodeType == XmlNodeType.Comment)
                        continue;
                    Entities.cDetalle det = new cDetalle();
                    foreach (XmlAttribute att in conc.Attributes)
                    {
                        try
                        {
                            switch ((AtributoDetalle33)Enum.Parse(typeof(AtributoDetalle33), att.Name, false))
                            {
                                case AtributoDetalle33.Cantidad:
                                    {
                                        // A quantity that fails to convert is skipped and stays at
                                        // zero; the load does not fail.
                                        det.Cantidad = Convert.ToDecimal(att.Value);
                                        break;
                                    }
                                case AtributoDetalle33.Unidad:
                                    {
                                        det.Unidad = att.Value;
                                        break;
                                    }
                                case AtributoDetalle33.Descripcion:
                                    {
                                        det.Descripcion = att.Value;
                                        break;
                                    }
                                case AtributoDetalle33.ValorUnitario:
                                    {
                                        det.ValorUnitario = Convert.ToDecimal(att.Value);
                                        break;
                                    }
                                case AtributoDetalle33.Importe:
                                    {
                                        det.Importe = Convert.ToDecimal(att.Value);
                                        break;
                                    }
                            }
                        }
                        catch (Exception) { }
                    }
                    // Added even when no attribute matched, so an empty concept gives a line item
                    // holding only defaults.
                    values.Detalle.Add(det);
                }
                return true;

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads the Traslados child of an Impuestos node when traslado is true, or the Retenciones
        /// child otherwise, and merges its entries into the matching list. The list is created
        /// before the search, and the method returns false when that child is absent, a result
        /// readXML ignores.
        /// </summary>
        private bool LeerAtributos_Impuesto(XmlNode node, bool traslado)
        {
            try
            {
                if (node == null) { throw new ArgumentException("Error al recibir nodo a analizar."); }
                
                XmlNode impto = null;
                if (traslado)
                {
                    if (values.Trasladados == null) { values.Trasladados = new List<Impuestos>(); }
                    
                    foreach (XmlNode _node in node.ChildNodes)
                    {
                        if (_node.LocalName == "Traslados")
                        {
                            impto = _node;
                            break;
                        }
                    }
                }
                else
                {
                    if (values.Retenidos == null) { values.Retenidos = new List<Impuestos>(); }
                    foreach (XmlNode _node in node.ChildNodes)
                    {
                        if (_node.LocalName == "Retenciones")
                        {
                            impto = _node;
                            break;
                        }
                    }

                }
                if (impto == null)
                {
                    return false;
                }

                foreach (XmlNode _node in impto.ChildNodes)
                {
                    if (_node.NodeType == XmlNodeType.Comment)
                        continue;
                    Impuestos imp = new Impuestos();
                    foreach (XmlAttribute att in _node.Attributes)
                    {
                        try
                        {
                            switch ((AtributoImpuesto33)Enum.Parse(typeof(AtributoImpuesto33), att.Name, false))
                            {
                                case AtributoImpuesto33.Impuesto:
                                    {
                                        imp.Impuesto = att.Value;
                                        break;
                                    }
                                case AtributoImpuesto33.TasaOCuota:
                                    {
                                        // Rates are compared as decimals, so 0.160000 and 0.16
                                        // count as the same rate when merging.
                                        imp.Tasa = Convert.ToDecimal(att.Value);
                                        break;
                                    }
                                case AtributoImpuesto33.Importe:
                                    {
                                        imp.Importe = Convert.ToDecimal(att.Value);
                                        break;
                                    }
                                case AtributoImpuesto33.Base:
                                    {
                                        imp.Base = Convert.ToDecimal(att.Value);
                                        break;
                                    }
                                case AtributoImpuesto33.TipoFactor:
                                    {
                                        imp.TipoFactor = att.Value;
                                        break;
                                    }
                            }
                        }
                        catch (Exception) { }
                    }

                    // Entries merge when the tax code matches ignoring case and the rate is equal:
                    // 002 at 0.16 for 100.00 and 002 at 0.16 for 50.00 become one entry of 150.00.
                    // Only Importe is added up; Base and TipoFactor keep the first entry's values.
                    // Since merged entries never repeat, at most one existing entry can match.
                    if (traslado)
                    {
                        bool sumado = false;
                        foreach (Impuestos _imp in values.Trasladados)
                        {
                            if (_imp.Impuesto.ToLower() == imp.Impuesto.ToLower() && _imp.Tasa == imp.Tasa)
                            {
                                _imp.Importe += imp.Importe;
                                sumado = true;
                            }
                        }
                        if (!sumado)
                        {
                            values.Trasladados.Add(imp);
                        }
                    }
                    else
                    {
                        // Same merge for withholdings; an entry without TasaOCuota keeps the
                        // default rate, so two such entries with the same tax code merge.
                        bool sumado = false;
                        foreach (Impuestos _imp in values.Retenidos)
                        {
                            if (_imp.Impuesto.ToLower() == imp.Impuesto.ToLower() && _imp.Tasa == imp.Tasa)
                            {
                                _imp.Importe += imp.Importe;
                                sumado = true;
                            }
                        }
                        if (!sumado)
                        {
                            values.Retenidos.Add(imp);
                        }
                    }

                }
                // True means the section was found and read, not that any entry was added.
                return true;

            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
