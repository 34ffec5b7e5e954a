/*
 * Defines two entity classes, cfd2 and cfd2_rel, built on the Entity base class. Each stores its
 * column values in a dictionary of Field descriptors keyed by column name, and hands that
 * dictionary, a table name and an entity version to the base. Typed properties read and write
 * Field values by literal key, converting with System.Convert on the way out. cfd2 declares child
 * collections using marker instances of other entity types, and cfd2_rel refers back to a full
 * cfd2, so the two constructors call each other through the one-argument cfd2_rel overload, which
 * skips field setup. Each class has a reflection-based Copy, and cfd2 adds plain form-binding
 * properties with DataAnnotations rules that sit outside the dictionary.
 */
using System;
using System.Collections.Generic;

namespace welviza.entityframework.fael
{
    using Welviza.Driver.Core;

    using System.ComponentModel.DataAnnotations;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// MetadataType points DataAnnotations at cfd2_validations, whose members may carry rules for
    /// properties of the same name here; the attributes written directly on sfecha, divisa and the
    /// emisor strings below apply as well.
    /// </summary>
    [MetadataType(typeof(cfd2_validations))]
    public class cfd2 : Entity
    {
        /// <summary>
        /// The constructor copies this into base.TableName, which the read-only TableName property
        /// further down returns.
        /// </summary>
        public const string tableName = "cfd2";
        /// <summary>
        /// The constructor copies this into base.VersionEntidad; cfd2_rel has its own constant with
        /// the same value 2, and each class sets its own.
        /// </summary>
        public const int versionEntidad = 2;

        /// <summary>
        /// Dictionary containing the campos for this cfd2
        /// </summary>
        private Dictionary<string, Field> fields;

        /// <summary>
        /// Builds the 52-entry Field dictionary and then wires it, the table name and the version
        /// into the base. Every typed property below indexes this dictionary by a literal key, so a
        /// key missing here makes that property throw KeyNotFoundException, and a repeated key
        /// makes Add throw ArgumentException during construction.
        /// </summary>
        public cfd2()
        {
            // Each instance gets its own dictionary and Field objects, so two cfd2 objects never
            // share Field objects created here.
            this.fields = new Dictionary<string, Field>();
            // Scalar columns share one shape: name, type text ("string", "datetime", "bool",
            // "decimal" or "int"), size text, two flags, a sixth value, a flag and an empty
            // trailing string. The sixth value is null for strings and dates, 0 for numbers and
            // false for bools. Each key must match the literal used in its property accessor.
            this.fields.Add("serie", new Field("serie", "string", "15", false, false, null, false, ""));
            this.fields.Add("folio", new Field("folio", "string", "25", false, false, null, false, ""));
            this.fields.Add("version", new Field("version", "string", "5", true, false, null, false, ""));
            // Date fields pass an empty size; the fecha getter turns a null Value into
            // DateTime.MinValue through Convert.ToDateTime instead of returning null.
            this.fields.Add("fecha", new Field("fecha", "datetime", "", true, false, null, false, ""));
            this.fields.Add("nocertificado", new Field("nocertificado", "string", "1024", true, false, null, false, ""));
            this.fields.Add("nocertificadoSAT", new Field("nocertificadoSAT", "string", "1024", false, false, null, false, ""));
            this.fields.Add("lugarexpedicion", new Field("lugarexpedicion", "string", "1024", false, false, null, false, ""));
            this.fields.Add("xml64", new Field("xml64", "string", "65535", false, false, null, false, ""));
            this.fields.Add("sellodigital", new Field("sellodigital", "string", "65535", false, false, null, false, ""));
            this.fields.Add("sellodigitalSAT", new Field("sellodigitalSAT", "string", "65535", false, false, null, false, ""));
            this.fields.Add("cadenaoriginal", new Field("cadenaoriginal", "string", "65535", false, false, null, false, ""));
            this.fields.Add("cadenaoriginalSAT", new Field("cadenaoriginalSAT", "string", "65535", false, false, null, false, ""));
            this.fields.Add("folioSAT", new Field("folioSAT", "string", "50", false, false, null, false, ""));
            this.fields.Add("fechacerSAT", new Field("fechacerSAT", "datetime", "", false, false, null, false, ""));
            this.fields.Add("xmlCFDI64", new Field("xmlCFDI64", "string", "65535", false, false, null, false, ""));
            // Bool fields pass false as the sixth value; Convert.ToBoolean reads a null Value as
            // false and parses a string Value, so text other than true or false in any letter case
            // throws FormatException.
            this.fields.Add("canceladoSAT", new Field("canceladoSAT", "bool", "", false, false, false, false, ""));
            this.fields.Add("fechacancelacionSAT", new Field("fechacancelacionSAT", "datetime", "", false, false, null, false, ""));
            this.fields.Add("timbrado", new Field("timbrado", "bool", "", false, false, false, false, ""));
            this.fields.Add("formapago", new Field("formapago", "string", "512", true, false, null, false, ""));
            this.fields.Add("condicionespago", new Field("condicionespago", "string", "512", false, false, null, false, ""));
            this.fields.Add("metodopago", new Field("metodopago", "string", "512", true, false, null, false, ""));
            this.fields.Add("numerocuentapago", new Field("numerocuentapago", "string", "512", false, false, null, false, ""));
            // Decimal sizes are written as "19,8"; the getter uses Convert.ToDecimal, which
            // returns 0 for a null Value and parses a string Value with the current culture.
            this.fields.Add("descuento", new Field("descuento", "decimal", "19,8", false, false, 0, false, ""));
            this.fields.Add("motivodescuento", new Field("motivodescuento", "string", "2048", false, false, null, false, ""));
            this.fields.Add("subtotal", new Field("subtotal", "decimal", "19,8", true, false, 0, false, ""));
            this.fields.Add("iva", new Field("iva", "decimal", "19,8", false, false, 0, false, ""));
            this.fields.Add("ieps_tasa", new Field("ieps_tasa", "decimal", "19,8", false, false, 0, false, ""));
            this.fields.Add("ieps_importe", new Field("ieps_importe", "decimal", "19,8", false, false, 0, false, ""));
            this.fields.Add("ish_tasa", new Field("ish_tasa", "decimal", "19,8", false, false, 0, false, ""));
            this.fields.Add("ish_importe", new Field("ish_importe", "decimal", "19,8", false, false, 0, false, ""));
            this.fields.Add("retiva", new Field("retiva", "decimal", "19,8", false, false, 0, false, ""));
            this.fields.Add("retisr", new Field("retisr", "decimal", "19,8", false, false, 0, false, ""));
            this.fields.Add("ret_ieps", new Field("ret_ieps", "decimal", "19,8", false, false, 0, false, ""));
            this.fields.Add("total", new Field("total", "decimal", "19,8", true, false, 0, false, ""));
            // Int fields are read through Convert.ToInt32, so a null Value reads as 0 and a
            // decimal Value is rounded to the nearest even integer: 2.5 gives 2 and 3.5 gives 4.
            this.fields.Add("icliente", new Field("icliente", "int", "", false, false, 0, false, ""));
            this.fields.Add("emisor", new Field("emisor", "int", "", false, false, 0, false, ""));
            this.fields.Add("tipocambio", new Field("tipocambio", "int", "", false, false, 0, false, ""));
            this.fields.Add("ifolio", new Field("ifolio", "int", "", false, false, 0, false, ""));
            // Child collections differ from scalars: the type slot holds an entity built with its
            // one-argument constructor, the seventh flag is true, and the last string names a
            // column. detalle and impuestoslocales use "icfd", while cfdi_relacionado and
            // cfdi_pago use "icfdi", the name of cfd2_rel's back-reference field.
            this.fields.Add("detalle", new Field("detalle", new dcfd2(false), "", true, false, null, true, "icfd"));
            this.fields.Add("impuestoslocales", new Field("impuestoslocales", new impuestoslocales(false), "", false, false, null, true, "icfd"));
            this.fields.Add("color", new Field("color", "string", "124", false, false, null, false, ""));
            this.fields.Add("versionTFD", new Field("versionTFD", "string", "10", false, false, null, false, ""));
            this.fields.Add("tipodocumento", new Field("tipodocumento", "int", "", false, false, 0, false, ""));
            this.fields.Add("tipocfdi", new Field("tipocfdi", "int", "", false, false, 0, false, ""));
            this.fields.Add("confirmacion", new Field("confirmacion", "string", "2048", false, false, null, false, ""));
            this.fields.Add("clv_usocfdi", new Field("clv_usocfdi", "string", "10", true, false, null, false, ""));
            this.fields.Add("desc_usocfdi", new Field("desc_usocfdi", "string", "255", true, false, null, false, ""));
            // The code must use new cfd2_rel(false) here rather than new cfd2_rel(). The
            // parameterless cfd2_rel constructor builds a new cfd2 for its icfdi field, and that
            // cfd2 would build another cfd2_rel, recursing until the stack overflows.
            this.fields.Add("cfdi_relacionado", new Field("cfdi_relacionado", new cfd2_rel(false), "", false, false, null, true, "icfdi"));
            this.fields.Add("clv_regimen", new Field("clv_regimen", "string", "10", false, false, null, false, ""));
            this.fields.Add("desc_regimen", new Field("desc_regimen", "string", "1024", false, false, null, false, ""));
            this.fields.Add("nota", new Field("nota", "string", "8000", false, false, null, false, ""));
            this.fields.Add("cfdi_pago", new Field("cfdi_pago", new cfd2_pago(false), "", false, false, null, true, "icfdi"));

            // The base receives this same dictionary reference, so every setter below changes a
            // Field the base also sees; assigning a new dictionary to this.fields later would
            // break that link.
            base.field = fields;
            base.TableName = cfd2.tableName;
            base.VersionEntidad = cfd2.versionEntidad;
        }

        /// <summary>
        /// String getters return null when Value is null and Value.ToString() otherwise, so a
        /// non-string Value placed by another path comes back as text; the setter stores the value
        /// as given, null included.
        /// </summary>
        public string serie
        {
            get
            {
                return this.fields["serie"].Value != null ? this.fields["serie"].Value.ToString() : null;
            }
            set
            {
                this.fields["serie"].Value = value;
            }
        }
        public string folio
        {
            get
            {
                return this.fields["folio"].Value != null ? this.fields["folio"].Value.ToString() : null;
            }
            set
            {
                this.fields["folio"].Value = value;
            }
        }
        public string version
        {
            get
            {
                return this.fields["version"].Value != null ? this.fields["version"].Value.ToString() : null;
            }
            set
            {
                this.fields["version"].Value = value;
            }
        }
        /// <summary>
        /// Unlike the string getters, this one cannot report a missing date: a null Value comes
        /// back as DateTime.MinValue, and a string Value is parsed with the current culture.
        /// </summary>
        public DateTime fecha
        {
            get
            {
                return Convert.ToDateTime(this.fields["fecha"].Value);
            }
            set
            {
                this.fields["fecha"].Value = value;
            }
        }
        public string nocertificado
        {
            get
            {
                return this.fields["nocertificado"].Value != null ? this.fields["nocertificado"].Value.ToString() : null;
            }
            set
            {
                this.fields["nocertificado"].Value = value;
            }
        }
        public string nocertificadoSAT
        {
            get
            {
                return this.fields["nocertificadoSAT"].Value != null ? this.fields["nocertificadoSAT"].Value.ToString() : null;
            }
            set
            {
                this.fields["nocertificadoSAT"].Value = value;
            }
        }
        public string lugarexpedicion
        {
            get
            {
                return this.fields["lugarexpedicion"].Value != null ? this.fields["lugarexpedicion"].Value.ToString() : null;
            }
            set
            {
                this.fields["lugarexpedicion"].Value = value;
            }
        }
        public string xml64
        {
            get
            {
                return this.fields["xml64"].Value != null ? this.fields["xml64"].Value.ToString() : null;
            }
            set
            {
                this.fields["xml64"].Value = value;
            }
        }
        public string sellodigital
        {
            get
            {
                return this.fields["sellodigital"].Value != null ? this.fields["sellodigital"].Value.ToString() : null;
            }
            set
            {
                this.fields["sellodigital"].Value = value;
            }
        }
        public string sellodigitalSAT
        {
            get
            {
                return this.fields["sellodigitalSAT"].Value != null ? this.fields["sellodigitalSAT"].Value.ToString() : null;
            }
            set
            {
                this.fields["sellodigitalSAT"].Value = value;
            }
        }
        public string cadenaoriginal
        {
            get
            {
                return this.fields["cadenaoriginal"].Value != null ? this.fields["cadenaoriginal"].Value.ToString() : null;
            }
            set
            {
                this.fields["cadenaoriginal"].Value = value;
            }
        }
        public string cadenaoriginalSAT
        {
            get
            {
                return this.fields["cadenaoriginalSAT"].Value != null ? this.fields["cadenaoriginalSAT"].Value.ToString() : null;
            }
            set
            {
                this.fields["cadenaoriginalSAT"].Value = value;
            }
        }
        public string folioSAT
        {
            get
            {
                return this.fields["folioSAT"].Value != null ? this.fields["folioSAT"].Value.ToString() : null;
            }
            set
            {
                this.fields["folioSAT"].Value = value;
            }
        }
        /// <summary>
        /// Same conversion as fecha, so through this property an unset certification date cannot be
        /// told apart from DateTime.MinValue.
        /// </summary>
        public DateTime fechacerSAT
        {
            get
            {
                return Convert.ToDateTime(this.fields["fechacerSAT"].Value);
            }
            set
            {
                this.fields["fechacerSAT"].Value = value;
            }
        }
        public string xmlCFDI64
        {
            get
            {
                return this.fields["xmlCFDI64"].Value != null ? this.fields["xmlCFDI64"].Value.ToString() : null;
            }
            set
            {
                this.fields["xmlCFDI64"].Value = value;
            }
        }
        /// <summary>
        /// canceladoSAT and timbrado both read through Convert.ToBoolean, so an unset flag and an
        /// explicit false look the same.
        /// </summary>
        public bool canceladoSAT
        {
            get
            {
                return Convert.ToBoolean(this.fields["canceladoSAT"].Value);
            }
            set
            {
                this.fields["canceladoSAT"].Value = value;
            }
        }
        public DateTime fechacancelacionSAT
        {
            get
            {
                return Convert.ToDateTime(this.fields["fechacancelacionSAT"].Value);
            }
            set
            {
                this.fields["fechacancelacionSAT"].Value = value;
            }
        }
        public bool timbrado
        {
            get
            {
                return Convert.ToBoolean(this.fields["timbrado"].Value);
            }
            set
            {
                this.fields["timbrado"].Value = value;
            }
        }
        public string formapago
        {
            get
            {
                return this.fields["formapago"].Value != null ? this.fields["formapago"].Value.ToString() : null;
            }
            set
            {
                this.fields["formapago"].Value = value;
            }
        }
        public string condicionespago
        {
            get
            {
                return this.fields["condicionespago"].Value != null ? this.fields["condicionespago"].Value.ToString() : null;
            }
            set
            {
                this.fields["condicionespago"].Value = value;
            }
        }
        public string metodopago
        {
            get
            {
                return this.fields["metodopago"].Value != null ? this.fields["metodopago"].Value.ToString() : null;
            }
            set
            {
                this.fields["metodopago"].Value = value;
            }
        }
        public string numerocuentapago
        {
            get
            {
                return this.fields["numerocuentapago"].Value != null ? this.fields["numerocuentapago"].Value.ToString() : null;
            }
            set
            {
                this.fields["numerocuentapago"].Value = value;
            }
        }
        /// <summary>
        /// Decimal setters box the value into Field.Value, and the getter converts it back; a null
        /// Value reads as 0, so an unset amount and zero look the same.
        /// </summary>
        public decimal descuento
        {
            get
            {
                return Convert.ToDecimal(this.fields["descuento"].Value);
            }
            set
            {
                this.fields["descuento"].Value = value;
            }
        }
        public string motivodescuento
        {
            get
            {
                return this.fields["motivodescuento"].Value != null ? this.fields["motivodescuento"].Value.ToString() : null;
            }
            set
            {
                this.fields["motivodescuento"].Value = value;
            }
        }
        public decimal subtotal
        {
            get
            {
                return Convert.ToDecimal(this.fields["subtotal"].Value);
            }
            set
            {
                this.fields["subtotal"].Value = value;
            }
        }
        public decimal iva
        {
            get
            {
                return Convert.ToDecimal(this.fields["iva"].Value);
            }
            set
            {
                this.fields["iva"].Value = value;
            }
        }
        public decimal ieps_tasa
        {
            get
            {
                return Convert.ToDecimal(this.fields["ieps_tasa"].Value);
            }
            set
            {
                this.fields["ieps_tasa"].Value = value;
            }
        }
        public decimal ieps_importe
        {
            get
            {
                return Convert.ToDecimal(this.fields["ieps_importe"].Value);
            }
            set
            {
                this.fields["ieps_importe"].Value = value;
            }
        }
        public decimal ish_tasa
        {
            get
            {
                return Convert.ToDecimal(this.fields["ish_tasa"].Value);
            }
            set
            {
                this.fields["ish_tasa"].Value = value;
            }
        }
        public decimal ish_importe
        {
            get
            {
                return Convert.ToDecimal(this.fields["ish_importe"].Value);
            }
            set
            {
                this.fields["ish_importe"].Value = value;
            }
        }
        public decimal retiva
        {
            get
            {
                return Convert.ToDecimal(this.fields["retiva"].Value);
            }
            set
            {
                this.fields["retiva"].Value = value;
            }
        }
        public decimal retisr
        {
            get
            {
                return Convert.ToDecimal(this.fields["retisr"].Value);
            }
            set
            {
                this.fields["retisr"].Value = value;
            }
        }
        public decimal ret_ieps
        {
            get
            {
                return Convert.ToDecimal(this.fields["ret_ieps"].Value);
            }
            set
            {
                this.fields["ret_ieps"].Value = value;
            }
        }
        public decimal total
        {
            get
            {
                return Convert.ToDecimal(this.fields["total"].Value);
            }
            set
            {
                this.fields["total"].Value = value;
            }
        }
        /// <summary>
        /// icliente, emisor, tipocambio and ifolio hold ints in the same way; 0 is also what an
        /// unset Value returns.
        /// </summary>
        public int icliente
        {
            get
            {
                return Convert.ToInt32(this.fields["icliente"].Value);
            }
            set
            {
                this.fields["icliente"].Value = value;
            }
        }
        public int emisor
        {
            get
            {
                return Convert.ToInt32(this.fields["emisor"].Value);
            }
            set
            {
                this.fields["emisor"].Value = value;
            }
        }
        public int tipocambio
        {
            get
            {
                return Convert.ToInt32(this.fields["tipocambio"].Value);
            }
            set
            {
                this.fields["tipocambio"].Value = value;
            }
        }
        public int ifolio
        {
            get
            {
                return Convert.ToInt32(this.fields["ifolio"].Value);
            }
            set
            {
                this.fields["ifolio"].Value = value;
            }
        }
        /// <summary>
        /// List getters cast Value directly to List&lt;Entity&gt;. A null Value returns null, any
        /// other stored type throws InvalidCastException, and the returned list is the stored
        /// object, so adding items to it changes the entity's data.
        /// </summary>
        public List<Entity> detalle
        {
            get
            {
                return (List<Entity>)this.fields["detalle"].Value;
            }
            set
            {
                this.fields["detalle"].Value = value;
            }
        }
        public List<Entity> impuestoslocales
        {
            get
            {
                return (List<Entity>)this.fields["impuestoslocales"].Value;
            }
            set
            {
                this.fields["impuestoslocales"].Value = value;
            }
        }
        public string color
        {
            get
            {
                return this.fields["color"].Value != null ? this.fields["color"].Value.ToString() : null;
            }
            set
            {
                this.fields["color"].Value = value;
            }
        }
        public string versionTFD
        {
            get
            {
                return this.fields["versionTFD"].Value != null ? this.fields["versionTFD"].Value.ToString() : null;
            }
            set
            {
                this.fields["versionTFD"].Value = value;
            }
        }
        public int tipodocumento
        {
            get
            {
                return Convert.ToInt32(this.fields["tipodocumento"].Value);
            }
            set
            {
                this.fields["tipodocumento"].Value = value;
            }
        }
        public int tipocfdi
        {
            get
            {
                return Convert.ToInt32(this.fields["tipocfdi"].Value);
            }
            set
            {
                this.fields["tipocfdi"].Value = value;
            }
        }
        public string confirmacion
        {
            get
            {
                return this.fields["confirmacion"].Value != null ? this.fields["confirmacion"].Value.ToString() : null;
            }
            set
            {
                this.fields["confirmacion"].Value = value;
            }
        }
        public string clv_usocfdi
        {
            get
            {
                return this.fields["clv_usocfdi"].Value != null ? this.fields["clv_usocfdi"].Value.ToString() : null;
            }
            set
            {
                this.fields["clv_usocfdi"].Value = value;
            }
        }
        public string desc_usocfdi
        {
            get
            {
                return this.fields["desc_usocfdi"].Value != null ? this.fields["desc_usocfdi"].Value.ToString() : null;
            }
            set
            {
                this.fields["desc_usocfdi"].Value = value;
            }
        }
        /// <summary>
        /// This Field was declared with a cfd2_rel marker, but the accessor does not check element
        /// types, so any Entity can be added to the list.
        /// </summary>
        public List<Entity> cfdi_relacionado
        {
            get
            {
                return (List<Entity>)this.fields["cfdi_relacionado"].Value;
            }
            set
            {
                this.fields["cfdi_relacionado"].Value = value;
            }
        }
        public string clv_regimen
        {
            get
            {
                return this.fields["clv_regimen"].Value != null ? this.fields["clv_regimen"].Value.ToString() : null;
            }
            set
            {
                this.fields["clv_regimen"].Value = value;
            }
        }
        public string desc_regimen
        {
            get
            {
                return this.fields["desc_regimen"].Value != null ? this.fields["desc_regimen"].Value.ToString() : null;
            }
            set
            {
                this.fields["desc_regimen"].Value = value;
            }
        }
        public string nota
        {
            get
            {
                return this.fields["nota"].Value != null ? this.fields["nota"].Value.ToString() : null;
            }
            set
            {
                this.fields["nota"].Value = value;
            }
        }
        /// <summary>
        /// This list lives in the dictionary and is separate from the single pago property further
        /// down, which the object holds directly.
        /// </summary>
        public List<Entity> cfdi_pago
        {
            get
            {
                return (List<Entity>)this.fields["cfdi_pago"].Value;
            }
            set
            {
                this.fields["cfdi_pago"].Value = value;
            }
        }
        /// <summary>
        /// The sys_ properties only read base members and have no setter, so CanWrite is false and
        /// Copy skips them; a copy does not get the id, timestamps, GUID or deleted flag through
        /// these properties.
        /// </summary>
        public int sys_pk
        {
            get
            {
                return base.IdField;
            }
        }
        public DateTime sys_timestamp
        {
            get
            {
                return base.UpdateDateField;
            }
        }
        public DateTime sys_dtcreated
        {
            get
            {
                return base.CreatedDateField;
            }
        }
        public string sys_guid
        {
            get
            {
                return base.GUIDField;
            }
        }
        public bool sys_deleted
        {
            get
            {
                return base.LogicalDeleteField;
            }
        }

        /// <summary>
        /// Exposes base.TableName as read-only on cfd2; having no setter, it is skipped by Copy,
        /// and the new instance gets its table name from its own constructor.
        /// </summary>
        public string TableName
        {
            get
            {
                return base.TableName;
            }
        }

        /// <summary>
        /// Creates a new cfd2 through the full constructor. For each public property that has a
        /// setter, it scans the property list again for the same name and assigns the value read
        /// from this object, passed through Convert.ChangeType to the property type. A property
        /// named "field" is never assigned.
        /// </summary>
        public cfd2 Copy()
        {
            try
            {
                // The new instance has its own Field dictionary, so scalar values are written into
                // new Field objects through the setters rather than sharing the source's Field
                // instances.
                cfd2 entidad = new cfd2();
                Type entidad_type = this.GetType();
                // GetProperties returns the public properties of the runtime type, including the
                // auto-properties from new_sys_pk to isCopy, so those are copied as well.
                System.Reflection.PropertyInfo[] properties = entidad_type.GetProperties();
                foreach (System.Reflection.PropertyInfo propertyInfo_from in properties)
                {
                // Check whether property can be written to
                if (propertyInfo_from.CanWrite)
                    {
                        // type is the same as entidad_type, so the inner loop rescans the same
                        // properties; with n properties this makes n×n name comparisons to find
                        // each match.
                        Type type = this.GetType();
                        foreach (System.Reflection.PropertyInfo propertyInfo in type.GetProperties())
                        {
                            // Convert.ChangeType returns a reference value already of the target
                            // type unchanged, so the lists and pago end up shared between the
                            // original and the copy. A null string converts to null, and
                            // value-type getters never return null because they convert first.
                            if (propertyInfo.Name == propertyInfo_from.Name && propertyInfo.Name != "field")
                                propertyInfo.SetValue(entidad, Convert.ChangeType(propertyInfo_from.GetValue(this, null), propertyInfo.PropertyType), null);
                        }
                }
                }
                return entidad;
            }
            catch (Exception)
            {
                // A bare throw rethrows with the original stack trace, so a setter failure arrives
                // as TargetInvocationException and a failed conversion as InvalidCastException.
                throw;
            }
        }

        /// <summary>
        /// new_sys_pk and the properties below are ordinary auto-properties stored on the object
        /// itself, outside the fields dictionary given to the base.
        /// </summary>
        public int new_sys_pk { get; set; }

        /// <summary>
        /// Required rejects null, empty and whitespace-only text, which RegularExpression treats as
        /// valid. The pattern must match the whole string: exactly two digits, a slash, two digits,
        /// a slash, four digits. It checks shape only, so out-of-range digits still pass.
        /// </summary>
        [Required(ErrorMessage = "Por favor indique la fecha.")]
        [RegularExpression("\\d{2,2}/\\d{2,2}/\\d{4,4}", ErrorMessage = "Por favor indique una fecha.")]
        public string sfecha { get; set; }

        /// <summary>
        /// divisa has only a Required rule, so any non-blank text passes.
        /// </summary>
        [Required(ErrorMessage = "Seleccione la divisa.")]
        public string divisa { get; set; }

        /// <summary>
        /// emisor_rfc and emisor_razon_social share one message; they are separate from the int
        /// emisor field in the dictionary, and nothing here fills them from it.
        /// </summary>
        [Required(ErrorMessage = "Configure el emisor en Configuración > Emisor")]
        public string emisor_rfc { get; set; }

        [Required(ErrorMessage = "Configure el emisor en Configuración > Emisor")]
        public string emisor_razon_social { get; set; }

        public string scliente { get; set; }

        public string correoCliente { get; set; }

        /// <summary>
        /// These two strings carry no validation, and no code here links them to the DateTime
        /// properties fechacerSAT or fechacancelacionSAT.
        /// </summary>
        public string sfechacersat { get; set; }

        public string sfechacancelacionsat { get; set; }

        public string stipocfdi { get; set; }

        /// <summary>
        /// A single cfd2_pago held directly on the object, separate from the cfdi_pago list in the
        /// dictionary; Copy gives the copy the same reference.
        /// </summary>
        public cfd2_pago pago { get; set; }

        public string tipoRelacion { get; set; }

        public string folioRelacionado { get; set; }

        /// <summary>
        /// Copy does not set this flag; it only carries over whatever value the source holds.
        /// </summary>
        public bool isCopy { get; set; }
    }

    /// <summary>
    /// Entity with five fields. Its icfdi field is typed by a full cfd2 instance, and cfd2 declares
    /// its cfdi_relacionado list with a marker of this type and names "icfdi" as that list's
    /// column.
    /// </summary>
    public class cfd2_rel : Entity
    {
        public const string tableName = "cfd2_rel";
        public const int versionEntidad = 2;

        /// <summary>
        /// Dictionary containing the campos for this cfd2_rel
        /// </summary>
        private Dictionary<string, Field> fields;

        /// <summary>
        /// Builds five fields. Unlike cfd2's child collections, every trailing string here is
        /// empty, and icfdi's seventh flag is false even though its type slot holds an entity.
        /// </summary>
        public cfd2_rel()
        {
            this.fields = new Dictionary<string, Field>();
            this.fields.Add("clv_tipo", new Field("clv_tipo", "int", "", true, false, 0, false, ""));
            this.fields.Add("clv_item_tipo", new Field("clv_item_tipo", "string", "8192", true, false, null, false, ""));
            this.fields.Add("desc_tipo", new Field("desc_tipo", "string", "8192", true, false, null, false, ""));
            this.fields.Add("uuid", new Field("uuid", "string", "36", true, false, null, false, ""));
            // new cfd2() runs the full cfd2 constructor, so every parameterless cfd2_rel allocates
            // a complete 52-field cfd2 with its own marker children. The recursion stops because
            // cfd2 uses cfd2_rel(false).
            this.fields.Add("icfdi", new Field("icfdi", new cfd2(), "", true, false, null, false, ""));

            // field resolves to the base member, since this class names its own dictionary fields;
            // as in cfd2, the base keeps the same reference.
            this.field = fields;
            base.TableName = cfd2_rel.tableName;
            this.VersionEntidad = cfd2_rel.versionEntidad;
        }
        public int clv_tipo
        {
            get
            {
                // A null Value reads as 0, so an unset clv_tipo and zero look the same.
                return Convert.ToInt32(this.fields["clv_tipo"].Value);
            }
            set
            {
                this.fields["clv_tipo"].Value = value;
            }
        }
        public string clv_item_tipo
        {
            get
            {
                return this.fields["clv_item_tipo"].Value != null ? this.fields["clv_item_tipo"].Value.ToString() : null;
            }
            set
            {
                this.fields["clv_item_tipo"].Value = value;
            }
        }
        public string desc_tipo
        {
            get
            {
                return this.fields["desc_tipo"].Value != null ? this.fields["desc_tipo"].Value.ToString() : null;
            }
            set
            {
                this.fields["desc_tipo"].Value = value;
            }
        }
        public string uuid
        {
            get
            {
                return this.fields["uuid"].Value != null ? this.fields["uuid"].Value.ToString() : null;
            }
            set
            {
                this.fields["uuid"].Value = value;
            }
        }
        /// <summary>
        /// The cast returns null for a null Value and throws InvalidCastException for any other
        /// stored type; the setter stores the given cfd2 reference itself.
        /// </summary>
        public cfd2 icfdi
        {
            get
            {
                return (cfd2)this.fields["icfdi"].Value;
            }
            set
            {
                this.fields["icfdi"].Value = value;
            }
        }

        /// <summary>
        /// Leaves fields unassigned and sets no table name or version, so an instance built this
        /// way serves only as the type marker passed to Field in cfd2. Any property accessor on
        /// such an instance dereferences a null dictionary and throws NullReferenceException.
        /// </summary>
        public cfd2_rel(bool b) { }

        /// <summary>
        /// Read-only base values, as in cfd2; Copy skips them because they have no setter.
        /// </summary>
        public int sys_pk
        {
            get
            {
                return base.IdField;
            }
        }
        public DateTime sys_timestamp
        {
            get
            {
                return base.UpdateDateField;
            }
        }
        public DateTime sys_dtcreated
        {
            get
            {
                return base.CreatedDateField;
            }
        }
        public string sys_guid
        {
            get
            {
                return base.GUIDField;
            }
        }
        public bool sys_deleted
        {
            get
            {
                return base.LogicalDeleteField;
            }
        }

        /// <summary>
        /// Read-only view of base.TableName; Copy skips it, and the new instance sets the table
        /// name in its own constructor.
        /// </summary>
        public string TableName
        {
            get
            {
                return base.TableName;
            }
        }

        /// <summary>
        /// Same reflection copy as cfd2.Copy. It creates a fresh instance through the parameterless
        /// constructor, which also builds a full cfd2, then copies clv_tipo, clv_item_tipo,
        /// desc_tipo, uuid and icfdi by name. icfdi is assigned as is, so the original and the copy
        /// refer to the same cfd2.
        /// </summary>
        public cfd2_rel Copy()
        {
            try
            {
                cfd2_rel entidad = new cfd2_rel();
                Type entidad_type = this.GetType();
                System.Reflection.PropertyInfo[] properties = entidad_type.GetProperties();
                foreach (System.Reflection.PropertyInfo propertyInfo_from in properties)
                {
                    // Check whether property can be written to
                    if (propertyInfo_from.CanWrite)
                    {
                        Type type = this.GetType();
                        foreach (System.Reflection.PropertyInfo propertyInfo in type.GetProperties())
                        {
                            if (propertyInfo.Name == propertyInfo_from.Name && propertyInfo.Name != "field")
                                propertyInfo.SetValue(entidad, Convert.ChangeType(propertyInfo_from.GetValue(this, null), propertyInfo.PropertyType), null);
                        }
                    }
                }
                return entidad;
            }
            catch (Exception)
            {
                // Rethrows with the original stack trace, as in cfd2.Copy.
                throw;
            }
        }
    }
}
