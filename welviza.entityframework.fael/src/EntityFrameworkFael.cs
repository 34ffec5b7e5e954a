/*
 * Maps database rows onto typed C# entities built on the Entity base class: cliente,
 * detalle_pago_impuestodr, domicilio, emisor, estado and folio. Each parameterless constructor
 * fills a dictionary of Field descriptors keyed by column name, hands it to the inherited field
 * member, and sets the table name and entity version. Dictionary-backed properties then read and
 * write the Value of their Field, converting on the way out. Related rows are Fields seeded with
 * other entity instances, such as a domicilio inside cliente and emisor. Each class has a
 * reflection-based Copy that fills a fresh instance from its writable properties, and cliente and
 * emisor add plain auto-properties that carry data-annotation validation.
 */
using System;
using System.Collections.Generic;
using Welviza.Driver.Core;
using System.ComponentModel.DataAnnotations;

namespace welviza.entityframework.fael
{
    [MetadataType(typeof(cliente_validation))]
    public partial class cliente : Entity
    {
        #region constantes de clase
        /// <summary>
        /// Passed to base.TableName in the constructor; the read-only TableName property further
        /// down reads it back from the base, not from this constant.
        /// </summary>
        public const string tableName = "cliente";
        /// <summary>
        /// Stored through the inherited VersionEntidad member; every class in this file sets it to
        /// 2.
        /// </summary>
        public const int versionEntidad = 2;
        #endregion

        #region miembros privados
        /// <summary>
        /// Keys are column names, and they must match the string literals in the property accessors
        /// exactly; a key that is missing or misspelled throws KeyNotFoundException on first
        /// access, not at construction.
        /// </summary>
        private Dictionary<string, Field> fields;
        #endregion

        #region constructor
        /// <summary>
        /// Each instance builds its own Field set, so two cliente objects never share Field objects
        /// created here.
        /// </summary>
        public cliente()
        {
            // Columns are registered with Dictionary.Add, so registering the same name twice would
            // throw ArgumentException while constructing.
            this.fields = new Dictionary<string, Field>();
            this.fields.Add("codigo", new Field("codigo", "string", "20", true, true, null, false, ""));
            this.fields.Add("nombre", new Field("nombre", "string", "255", true, true, null, false, ""));
            // A new domicilio instance goes where scalar columns pass a type name such as
            // "string", so building a cliente also builds a nested domicilio with its own ten
            // fields.
            this.fields.Add("idomicilio", new Field("idomicilio", new domicilio(), "", false, false, null, false, ""));
            this.fields.Add("telefono1", new Field("telefono1", "string", "25", false, false, null, false, ""));
            this.fields.Add("telefono2", new Field("telefono2", "string", "25", false, false, null, false, ""));
            this.fields.Add("telefono3", new Field("telefono3", "string", "25", false, false, null, false, ""));
            this.fields.Add("email", new Field("email", "string", "100", false, false, null, false, ""));
            this.fields.Add("rfc", new Field("rfc", "string", "13", false, false, null, false, ""));
            this.fields.Add("notas", new Field("notas", "string", "2048", false, false, null, false, ""));
            // Like the three fields after it, this passes true in the fourth position but false in
            // the fifth, whereas codigo and nombre pass true in both.
            this.fields.Add("clv_usocfdi", new Field("clv_usocfdi", "string", "10", true, false, null, false, ""));
            this.fields.Add("desc_usocfdi", new Field("desc_usocfdi", "string", "255", true, false, null, false, ""));
            this.fields.Add("clvRegimenFiscal", new Field("clvRegimenFiscal", "string", "10", true, false, null, false, ""));
            this.fields.Add("RegimenFiscal", new Field("RegimenFiscal", "string", "255", true, false, null, false, ""));
            // Hands the finished dictionary to the inherited field member, which is how the Entity
            // base gets this class's column set; it runs after all Add calls.
            this.field = this.fields;
            // Table name and version are set on every construction, so each instance carries them
            // without further setup.
            base.TableName = tableName;
            this.VersionEntidad = versionEntidad;
        }
        #endregion

        #region propiedades
        public string codigo
        {
            get
            {
                // Null Value reads back as null; any other value is turned into text with
                // ToString, so something non-string stored in the Field still comes back as a
                // string.
                if (this.fields["codigo"].Value != null)
                    return this.fields["codigo"].Value.ToString();
                else
                    return null;
            }
            set
            {
            // Stores the value as given, with no trimming and no check against the length passed
            // to the Field constructor.
            this.fields["codigo"].Value = value;
            }
        }

        public string nombre
        {
            get
            {
                if (this.fields["nombre"].Value != null)
                    return this.fields["nombre"].Value.ToString();
                else
                    return null;
            }
            set
            {
            this.fields["nombre"].Value = value;
            }
        }

        public domicilio idomicilio
        {
            get
            {
                // A plain cast: a null Value comes back as null, while a Value of any other type
                // than domicilio throws InvalidCastException.
                return (domicilio)this.fields["idomicilio"].Value;
            }
            set
            {
            // Replaces the domicilio built in the constructor with the given object; passing null
            // leaves the Field empty.
            this.fields["idomicilio"].Value = value;
            }
        }
        public string telefono1
        {
            get
            {
                // Same null-or-ToString pattern as codigo; telefono2 and telefono3 follow it as
                // well.
                if (this.fields["telefono1"].Value != null)
                    return this.fields["telefono1"].Value.ToString();
                else
                    return null;
            }
            set
            {
            this.fields["telefono1"].Value = value;
            }
        }

        public string telefono2
        {
            get
            {
                if (this.fields["telefono2"].Value != null)
                    return this.fields["telefono2"].Value.ToString();
                else
                    return null;
            }
            set
            {
            this.fields["telefono2"].Value = value;
            }
        }

        public string telefono3
        {
            get
            {
                if (this.fields["telefono3"].Value != null)
                    return this.fields["telefono3"].Value.ToString();
                else
                    return null;
            }
            set
            {
            this.fields["telefono3"].Value = value;
            }
        }

        public string email
        {
            get
            {
                // Returns the text as stored; nothing in this getter checks that it is an address
                // format.
                if (this.fields["email"].Value != null)
                    return this.fields["email"].Value.ToString();
                else
                    return null;
            }
            set
            {
            this.fields["email"].Value = value;
            }
        }

        public string rfc
        {
            get
            {
                if (this.fields["rfc"].Value != null)
                    return this.fields["rfc"].Value.ToString();
                else
                    return null;
            }
            set
            {
            this.fields["rfc"].Value = value;
            }
        }

        public string notas
        {
            get
            {
                if (this.fields["notas"].Value != null)
                    return this.fields["notas"].Value.ToString();
                else
                    return null;
            }
            set
            {
            this.fields["notas"].Value = value;
            }
        }

        public string clv_usocfdi
        {
            get
            {
                // Used together with desc_usocfdi; the two are stored independently and nothing
                // here keeps them consistent.
                if (this.fields["clv_usocfdi"].Value != null)
                    return this.fields["clv_usocfdi"].Value.ToString();
                else
                    return null;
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
                if (this.fields["desc_usocfdi"].Value != null)
                    return this.fields["desc_usocfdi"].Value.ToString();
                else
                    return null;
            }
            set
            {
            this.fields["desc_usocfdi"].Value = value;
            }
        }

        public string clvRegimenFiscal
        {
            get
            {
                if (this.fields["clvRegimenFiscal"].Value != null)
                    return this.fields["clvRegimenFiscal"].Value.ToString();
                else
                    return null;
            }
            set
            {
            this.fields["clvRegimenFiscal"].Value = value;
            }
        }

        public string RegimenFiscal
        {
            get
            {
                if (this.fields["RegimenFiscal"].Value != null)
                    return this.fields["RegimenFiscal"].Value.ToString();
                else
                    return null;
            }
            set
            {
            this.fields["RegimenFiscal"].Value = value;
            }
        }

        // campos del sistema definidos en la clase Entity.
        public int sys_pk
        {
            // Read-only view over the inherited IdField; having no setter, Copy never writes it,
            // so a clone keeps whatever its own constructor left there.
            get
            {
                return this.IdField;
            }
        }
        public DateTime sys_timestamp
        {
            get
            {
                // Comes from the base's UpdateDateField; this class never sets it.
                return this.UpdateDateField;
            }
        }
        public DateTime sys_dtcreated
        {
            get
            {
                return this.CreatedDateField;
            }
        }
        public string sys_guid
        {
            get
            {
                // Read-only like the other sys_ members, so it is not carried over by Copy.
                return this.GUIDField;
            }
        }
        public bool sys_deleted
        {
            get
            {
                return this.LogicalDeleteField;
            }
        }

        /// <summary>
        /// Exposes base.TableName as read-only on this type; since it has no setter, Copy skips it
        /// and the clone's name comes from its own constructor.
        /// </summary>
        public string TableName
        {
            get
            {
                return base.TableName;
            }
        }
		#endregion

		#region metodos
        /// <summary>
        /// Builds a new cliente and, for each writable public property, reads the value from this
        /// instance and writes it into the clone by reflection; for example, codigo "C01" and
        /// nombre "ACME" reach the clone through their setters, landing in the clone's own Field
        /// objects.
        /// </summary>
        public cliente Copy()
        {
            try
            {
                // The constructor runs first, so the clone already has its own Field dictionary
                // and a nested domicilio before values are overwritten.
                cliente t = new cliente();
                System.Type t1 = this.GetType();
                // GetProperties returns the public properties, inherited ones included, so base
                // members with public setters are visited as well.
                System.Reflection.PropertyInfo[] info = t1.GetProperties();
                foreach (System.Reflection.PropertyInfo pi in info)
                {
                    // Read-only members such as sys_pk, sys_guid and TableName fail this test and
                    // are never copied.
                    if (pi.CanWrite)
                    {
                        System.Type t2 = this.GetType();
                        // Scans the same type again; the name test below matches the outer
                        // property itself, so each writable property is written once per match.
                        foreach (System.Reflection.PropertyInfo pis in t2.GetProperties())
                        {
                            // Leaves any property named field alone, so the clone keeps the
                            // dictionary its constructor assigned.
                            if (pis.Name == pi.Name && pis.Name != "field")
                            {
                                // For strings ChangeType returns the same string; for a domicilio,
                                // whose type already matches, it returns the same object, so
                                // original and clone share that address; null on a reference-typed
                                // property passes through as null.
                                pis.SetValue(t, Convert.ChangeType(pi.GetValue(this, null), pis.PropertyType), null);
                            }
                        }
                    }
                }
                return t;
            }
            catch (Exception e)
            {
                // Rethrows with the original stack trace, so callers see the failure from
                // GetValue, ChangeType or a setter unchanged.
                throw;
            }
        }
		#endregion
        /// <summary>
        /// Plain auto-properties outside the fields dictionary, but writable, so Copy carries them
        /// over. Example: "12345" passes; "1234" fails the five-character length; "12a45" fails the
        /// pattern, which must match the whole value. Validators also read cliente_validation
        /// through MetadataType.
        /// </summary>
        [Required(ErrorMessage = "Indique el código postal")]
        [RegularExpression(@"([0-9][0-9]*)", ErrorMessage = "Solo se permite números")]
        [StringLength(5, MinimumLength = 5, ErrorMessage = "Indique un código postal válido.")]
        public string CodigoPostal { get; set; }
        /// <summary>
        /// Not tied to sys_pk or IdField; it is an ordinary settable int that starts at 0.
        /// </summary>
        public int new_sys_pk { get; set; }
        /// <summary>
        /// A string here, unlike the int pais column of domicilio; the two are separate members and
        /// nothing in this class links them.
        /// </summary>
        public string pais { get; set; }
        public string descripcion_pais { get; set; }
        public bool activo { get; set; }
    }

    /// <summary>
    /// Tax detail row linked to a cfd2_detalle_pago through FK_DetallePago, with bool, decimal and
    /// string columns.
    /// </summary>
    public class detalle_pago_impuestodr : Entity
    {
        #region constantes de clase
        public const string tableName = "detalle_pago_impuestodr";
        public const int versionEntidad = 2;
        #endregion

        #region miembros privados
        private Dictionary<string, Field> fields;
        #endregion

        #region constructor
        public detalle_pago_impuestodr()
        {
            this.fields = new Dictionary<string, Field>();
            // Bool and decimal columns pass false or 0 in the position where string columns pass
            // null.
            this.fields.Add("EsTraslado", new Field("EsTraslado", "bool", "", true, false, false, false, ""));
            this.fields.Add("Base", new Field("Base", "decimal", "19,8", true, false, 0, false, ""));
            this.fields.Add("Impuesto", new Field("Impuesto", "string", "5", true, false, null, false, ""));
            this.fields.Add("TipoFactor", new Field("TipoFactor", "string", "10", true, false, null, false, ""));
            this.fields.Add("TasaCuota", new Field("TasaCuota", "decimal", "19,8", true, false, 0, false, ""));
            this.fields.Add("Importe", new Field("Importe", "decimal", "19,8", true, false, 0, false, ""));
            // Seeded with a new cfd2_detalle_pago, so building this entity also builds that one.
            this.fields.Add("FK_DetallePago", new Field("FK_DetallePago", new cfd2_detalle_pago(), "", false, false, null, false, ""));
            this.field = this.fields;
            base.TableName = tableName;
            this.VersionEntidad = versionEntidad;
        }
        #endregion

        #region propiedades
        public bool EsTraslado
        {
            get
            {
                // Convert.ToBoolean turns a null Value into false; a stored string such as "True"
                // parses, while other text throws FormatException.
                return Convert.ToBoolean(this.fields["EsTraslado"].Value);
            }
            set
            {
            this.fields["EsTraslado"].Value = value;
            }
        }

        public decimal Base
        {
            get
            {
                // Convert.ToDecimal turns a null Value into 0; a boxed double 1.5 reads back as
                // 1.5m, and a stored string is parsed with the current culture.
                return Convert.ToDecimal(this.fields["Base"].Value);
            }
            set
            {
            this.fields["Base"].Value = value;
            }
        }

        public string Impuesto
        {
            get
            {
                if (this.fields["Impuesto"].Value != null)
                    return this.fields["Impuesto"].Value.ToString();
                else
                    return null;
            }
            set
            {
            this.fields["Impuesto"].Value = value;
            }
        }

        public string TipoFactor
        {
            get
            {
                if (this.fields["TipoFactor"].Value != null)
                    return this.fields["TipoFactor"].Value.ToString();
                else
                    return null;
            }
            set
            {
            this.fields["TipoFactor"].Value = value;
            }
        }

        public decimal TasaCuota
        {
            get
            {
                // Same conversion as Base; a stored 0.16 reads back as 0.16m.
                return Convert.ToDecimal(this.fields["TasaCuota"].Value);
            }
            set
            {
            this.fields["TasaCuota"].Value = value;
            }
        }

        public decimal Importe
        {
            get
            {
                // Follows the same rule: a null Value reads as 0.
                return Convert.ToDecimal(this.fields["Importe"].Value);
            }
            set
            {
            this.fields["Importe"].Value = value;
            }
        }

        public cfd2_detalle_pago FK_DetallePago
        {
            get
            {
                // A cast like idomicilio: null passes through, any other type throws
                // InvalidCastException.
                return (cfd2_detalle_pago)this.fields["FK_DetallePago"].Value;
            }
            set
            {
            this.fields["FK_DetallePago"].Value = value;
            }
        }

        // campos del sistema definidos en la clase Entity.
        public int sys_pk
        {
            get
            {
                return this.IdField;
            }
        }
        public DateTime sys_timestamp
        {
            get
            {
                return this.UpdateDateField;
            }
        }
        public DateTime sys_dtcreated
        {
            get
            {
                return this.CreatedDateField;
            }
        }
        public string sys_guid
        {
            get
            {
                return this.GUIDField;
            }
        }
        public bool sys_deleted
        {
            get
            {
                return this.LogicalDeleteField;
            }
        }

        public string TableName
        {
            get
            {
                return base.TableName;
            }
        }
		#endregion

		#region metodos
        /// <summary>
        /// Same reflection copy as cliente.Copy; the related cfd2_detalle_pago is passed by
        /// reference, so original and clone point at the same object.
        /// </summary>
        public detalle_pago_impuestodr Copy()
        {
            try
            {
                detalle_pago_impuestodr t = new detalle_pago_impuestodr();
                System.Type t1 = this.GetType();
                System.Reflection.PropertyInfo[] info = t1.GetProperties();
                foreach (System.Reflection.PropertyInfo pi in info)
                {
                    if (pi.CanWrite)
                    {
                        System.Type t2 = this.GetType();
                        foreach (System.Reflection.PropertyInfo pis in t2.GetProperties())
                        {
                            if (pis.Name == pi.Name && pis.Name != "field")
                            {
                                pis.SetValue(t, Convert.ChangeType(pi.GetValue(this, null), pis.PropertyType), null);
                            }
                        }
                    }
                }
                return t;
            }
            catch (Exception e)
            {
                throw;
            }
        }
		#endregion
        /// <summary>
        /// Runs only the Entity base constructor: fields stays null and no table name or version is
        /// set here, so any Field-backed property on such an instance throws
        /// NullReferenceException. The argument is not read.
        /// </summary>
        public detalle_pago_impuestodr(bool b) { }

    }

    /// <summary>
    /// Address row with text parts and three int columns; cliente uses one and emisor uses two
    /// instances of it.
    /// </summary>
    public class domicilio : Entity
    {
        #region constantes de clase
        public const string tableName = "domicilio";
        public const int versionEntidad = 2;
        #endregion

        #region miembros privados
        private Dictionary<string, Field> fields;
        #endregion

        #region constructor
        public domicilio()
        {
            this.fields = new Dictionary<string, Field>();
            this.fields.Add("calle", new Field("calle", "string", "1024", false, false, null, false, ""));
            // The int columns start at 0, which is also what their getters return when the Value
            // is null.
            this.fields.Add("pais", new Field("pais", "int", "", true, false, 0, false, ""));
            this.fields.Add("estado", new Field("estado", "int", "", false, false, 0, false, ""));
            this.fields.Add("municipio", new Field("municipio", "int", "", false, false, 0, false, ""));
            this.fields.Add("localidad", new Field("localidad", "string", "512", false, false, null, false, ""));
            this.fields.Add("colonia", new Field("colonia", "string", "124", false, false, null, false, ""));
            // Passes "10" as the length, while cliente.CodigoPostal validates exactly five digits;
            // they are separate members and nothing in this file copies one into the other.
            this.fields.Add("codigopostal", new Field("codigopostal", "string", "10", false, false, null, false, ""));
            this.fields.Add("nInterior", new Field("nInterior", "string", "10", false, false, null, false, ""));
            this.fields.Add("nExterior", new Field("nExterior", "string", "10", false, false, null, false, ""));
            this.fields.Add("referencia", new Field("referencia", "string", "512", false, false, null, false, ""));
            this.field = this.fields;
            base.TableName = tableName;
            this.VersionEntidad = versionEntidad;
        }
        #endregion

        #region propiedades
        public string calle
        {
            get
            {
                // Same null-or-ToString pattern as the string properties of cliente.
                if (this.fields["calle"].Value != null)
                    return this.fields["calle"].Value.ToString();
                else
                    return null;
            }
            set
            {
            this.fields["calle"].Value = value;
            }
        }

        public int pais
        {
            get
            {
                // Convert.ToInt32 maps null to 0; a boxed long in range converts, one out of range
                // throws OverflowException.
                return Convert.ToInt32(this.fields["pais"].Value);
            }
            set
            {
            this.fields["pais"].Value = value;
            }
        }

        public int estado
        {
            get
            {
                // Same conversion as pais.
                return Convert.ToInt32(this.fields["estado"].Value);
            }
            set
            {
            this.fields["estado"].Value = value;
            }
        }

        public int municipio
        {
            get
            {
                return Convert.ToInt32(this.fields["municipio"].Value);
            }
            set
            {
            this.fields["municipio"].Value = value;
            }
        }

        public string localidad
        {
            get
            {
                if (this.fields["localidad"].Value != null)
                    return this.fields["localidad"].Value.ToString();
                else
                    return null;
            }
            set
            {
            this.fields["localidad"].Value = value;
            }
        }

        public string colonia
        {
            get
            {
                if (this.fields["colonia"].Value != null)
                    return this.fields["colonia"].Value.ToString();
                else
                    return null;
            }
            set
            {
            this.fields["colonia"].Value = value;
            }
        }

        public string codigopostal
        {
            get
            {
                // Stored as text, so leading zeros such as "01234" survive.
                if (this.fields["codigopostal"].Value != null)
                    return this.fields["codigopostal"].Value.ToString();
                else
                    return null;
            }
            set
            {
            this.fields["codigopostal"].Value = value;
            }
        }

        public string nInterior
        {
            get
            {
                if (this.fields["nInterior"].Value != null)
                    return this.fields["nInterior"].Value.ToString();
                else
                    return null;
            }
            set
            {
            this.fields["nInterior"].Value = value;
            }
        }

        public string nExterior
        {
            get
            {
                if (this.fields["nExterior"].Value != null)
                    return this.fields["nExterior"].Value.ToString();
                else
                    return null;
            }
            set
            {
            this.fields["nExterior"].Value = value;
            }
        }

        public string referencia
        {
            get
            {
                if (this.fields["referencia"].Value != null)
                    return this.fields["referencia"].Value.ToString();
                else
                    return null;
            }
            set
            {
            this.fields["referencia"].Value = value;
            }
        }

        // campos del sistema definidos en la clase Entity.
        public int sys_pk
        {
            get
            {
                return this.IdField;
            }
        }
        public DateTime sys_timestamp
        {
            get
            {
                return this.UpdateDateField;
            }
        }
        public DateTime sys_dtcreated
        {
            get
            {
                return this.CreatedDateField;
            }
        }
        public string sys_guid
        {
            get
            {
                return this.GUIDField;
            }
        }
        public bool sys_deleted
        {
            get
            {
                return this.LogicalDeleteField;
            }
        }

        public string TableName
        {
            get
            {
                return base.TableName;
            }
        }
		#endregion

		#region metodos
        /// <summary>
        /// Same reflection copy; every writable property here is a string or an int, so the clone
        /// shares no mutable object with the original.
        /// </summary>
        public domicilio Copy()
        {
            try
            {
                domicilio t = new domicilio();
                System.Type t1 = this.GetType();
                System.Reflection.PropertyInfo[] info = t1.GetProperties();
                foreach (System.Reflection.PropertyInfo pi in info)
                {
                    if (pi.CanWrite)
                    {
                        System.Type t2 = this.GetType();
                        foreach (System.Reflection.PropertyInfo pis in t2.GetProperties())
                        {
                            if (pis.Name == pi.Name && pis.Name != "field")
                            {
                                pis.SetValue(t, Convert.ChangeType(pi.GetValue(this, null), pis.PropertyType), null);
                            }
                        }
                    }
                }
                return t;
            }
            catch (Exception e)
            {
                throw;
            }
        }
		#endregion
    }

    [MetadataType(typeof(emisor_validation))]
    public partial class emisor : Entity
    {
        #region constantes de clase
        public const string tableName = "emisor";
        public const int versionEntidad = 2;
        #endregion

        #region miembros privados
        private Dictionary<string, Field> fields;
        #endregion

        #region constructor
        /// <summary>
        /// Builds the issuer's column set, including two independent domicilio instances and the
        /// regimen field.
        /// </summary>
        public emisor()
        {
            this.fields = new Dictionary<string, Field>();
            // As with cliente codigo and nombre, rfc and nombre pass true in both the fourth and
            // fifth positions.
            this.fields.Add("rfc", new Field("rfc", "string", "13", true, true, null, false, ""));
            this.fields.Add("nombre", new Field("nombre", "string", "254", true, true, null, false, ""));
            this.fields.Add("password", new Field("password", "string", "255", false, false, null, false, ""));
            this.fields.Add("nombre_fiscal", new Field("nombre_fiscal", "string", "1024", true, false, null, false, ""));
            this.fields.Add("idomicilio", new Field("idomicilio", new domicilio(), "", false, false, null, false, ""));
            // A second, separate domicilio; it is not the same object as idomicilio after
            // construction.
            this.fields.Add("idomicilioexpedicion", new Field("idomicilioexpedicion", new domicilio(), "", false, false, null, false, ""));
            this.fields.Add("domicilioi", new Field("domicilioi", "bool", "", false, false, false, false, ""));
            // The only Field in this file that passes true and a non-empty string in its last two
            // positions; it is seeded with a regimen built through a bool constructor.
            this.fields.Add("regimen", new Field("regimen", new regimen(false), "", false, false, null, true, "iemisor"));
            // "mediumblob" is the only non-scalar type string here; the logo getter exposes it as
            // byte[].
            this.fields.Add("logo", new Field("logo", "mediumblob", "", false, false, null, false, ""));
            this.fields.Add("rutaformato", new Field("rutaformato", "string", "2048", false, false, null, false, ""));
            this.field = this.fields;
            base.TableName = tableName;
            this.VersionEntidad = versionEntidad;
        }
        #endregion

        #region propiedades
        public string rfc
        {
            get
            {
                if (this.fields["rfc"].Value != null)
                    return this.fields["rfc"].Value.ToString();
                else
                    return null;
            }
            set
            {
            this.fields["rfc"].Value = value;
            }
        }

        public string nombre
        {
            get
            {
                if (this.fields["nombre"].Value != null)
                    return this.fields["nombre"].Value.ToString();
                else
                    return null;
            }
            set
            {
            this.fields["nombre"].Value = value;
            }
        }

        public string password
        {
            get
            {
                if (this.fields["password"].Value != null)
                    return this.fields["password"].Value.ToString();
                else
                    return null;
            }
            set
            {
            this.fields["password"].Value = value;
            }
        }

        public string nombre_fiscal
        {
            get
            {
                if (this.fields["nombre_fiscal"].Value != null)
                    return this.fields["nombre_fiscal"].Value.ToString();
                else
                    return null;
            }
            set
            {
            this.fields["nombre_fiscal"].Value = value;
            }
        }

        public domicilio idomicilio
        {
            get
            {
                return (domicilio)this.fields["idomicilio"].Value;
            }
            set
            {
            this.fields["idomicilio"].Value = value;
            }
        }

        public domicilio idomicilioexpedicion
        {
            get
            {
                return (domicilio)this.fields["idomicilioexpedicion"].Value;
            }
            set
            {
            this.fields["idomicilioexpedicion"].Value = value;
            }
        }

        public bool domicilioi
        {
            get
            {
                // Convert.ToBoolean maps null to false, matching the false default given in the
                // constructor.
                return Convert.ToBoolean(this.fields["domicilioi"].Value);
            }
            set
            {
            this.fields["domicilioi"].Value = value;
            }
        }

        public List<Entity> regimen
        {
            get
            {
                // The Field is seeded with a regimen, but the getter casts Value to List<Entity>;
                // whatever is stored must be that list type or null, otherwise
                // InvalidCastException.
                return (List<Entity>)this.fields["regimen"].Value;
            }
            set
            {
            this.fields["regimen"].Value = value;
            }
        }

        public byte[] logo
        {
            get
            {
                // Casts the stored Value to byte[]; null stays null, any other type throws
                // InvalidCastException.
                return (byte[])this.fields["logo"].Value;
            }
            set
            {
            this.fields["logo"].Value = value;
            }
        }

        public string rutaformato
        {
            get
            {
                // Same null-or-ToString pattern as the other string properties.
                if (this.fields["rutaformato"].Value != null)
                    return this.fields["rutaformato"].Value.ToString();
                else
                    return null;
            }
            set
            {
            this.fields["rutaformato"].Value = value;
            }
        }

        // campos del sistema definidos en la clase Entity.
        public int sys_pk
        {
            get
            {
                return this.IdField;
            }
        }
        public DateTime sys_timestamp
        {
            get
            {
                return this.UpdateDateField;
            }
        }
        public DateTime sys_dtcreated
        {
            get
            {
                return this.CreatedDateField;
            }
        }
        public string sys_guid
        {
            get
            {
                return this.GUIDField;
            }
        }
        public bool sys_deleted
        {
            get
            {
                return this.LogicalDeleteField;
            }
        }

        public string TableName
        {
            get
            {
                return base.TableName;
            }
        }
		#endregion

		#region metodos
        /// <summary>
        /// Same reflection copy; regimen, logo and both domicilio values reach the clone as the
        /// same objects, and the annotated auto-properties below are copied too, password fields
        /// included.
        /// </summary>
        public emisor Copy()
        {
            try
            {
                emisor t = new emisor();
                System.Type t1 = this.GetType();
                System.Reflection.PropertyInfo[] info = t1.GetProperties();
                foreach (System.Reflection.PropertyInfo pi in info)
                {
                    if (pi.CanWrite)
                    {
                        System.Type t2 = this.GetType();
                        foreach (System.Reflection.PropertyInfo pis in t2.GetProperties())
                        {
                            if (pis.Name == pi.Name && pis.Name != "field")
                            {
                                pis.SetValue(t, Convert.ChangeType(pi.GetValue(this, null), pis.PropertyType), null);
                            }
                        }
                    }
                }
                return t;
            }
            catch (Exception e)
            {
                throw;
            }
        }
		#endregion
        /// <summary>
        /// Plain auto-properties outside the Field dictionary; they hold form input and flags and
        /// are not part of the emisor column set.
        /// </summary>
        public int new_sys_pk { get; set; }
        /// <summary>
        /// Required fails on null, an empty string or whitespace alone; these messages surface when
        /// the model is validated.
        /// </summary>
        [Required(ErrorMessage = "Seleccione el certificado CSD.")]
        public string ruta_certificado { get; set; }
        public string ruta_FIEL { get; set; }
        [Required(ErrorMessage = "Seleccione la llave privada.")]
        public string ruta_key { get; set; }
        public bool configurado { get; set; }
        public bool configurar { get; set; }
        public string slogo { get; set; }
        public string logo64 { get; set; }
        /// <summary>
        /// Same rules as cliente.CodigoPostal: "12345" passes, "1234" fails the length, and "1234A"
        /// fails the pattern.
        /// </summary>
        [RegularExpression(@"([0-9][0-9]*)", ErrorMessage = "Solo se permite números")]
        [StringLength(5, ErrorMessage = "El campo debe tener 5 caracteres númericos", MinimumLength = 5)]
        [Required(ErrorMessage = "Por favor ingrese el lugar de expedición.")]
        public string lugar_expedicion { get; set; }
        [Required(ErrorMessage = "Seleccione el régimen fiscal.")]
        public string regimen_fiscal { get; set; }
        /// <summary>
        /// Each of pwdcer and pwdcer2 is checked only for presence; the attributes shown do not
        /// compare them.
        /// </summary>
        [Required(ErrorMessage = "Por favor indique la contraseña.")]
        public string pwdcer { get; set; }
        [Required(ErrorMessage = "Por favor confirme la contraseña.")]
        public string pwdcer2 { get; set; }
        public bool configurarPlantilla { get; set; }
        public bool imprimeDomicilio { get; set; }
        public bool ocultaDesgloseImpuesto { get; set; }
        /// <summary>
        /// Both ColorPlantilla and strColorPlantilla are plain strings with no validation.
        /// </summary>
        public string ColorPlantilla { get; set; }
        public string strColorPlantilla { get; set; }
        [Required(ErrorMessage = "Indique la versión de CFDI.")]
        public string VersionCFD { get; set; }
    }

    /// <summary>
    /// Row with a code, a description and an int ipais column.
    /// </summary>
    public class estado : Entity
    {
        #region constantes de clase
        public const string tableName = "estado";
        public const int versionEntidad = 2;
        #endregion

        #region miembros privados
        private Dictionary<string, Field> fields;
        #endregion

        #region constructor
        public estado()
        {
            this.fields = new Dictionary<string, Field>();
            this.fields.Add("codigo", new Field("codigo", "string", "50", true, true, null, false, ""));
            this.fields.Add("descripcion", new Field("descripcion", "string", "254", true, true, null, false, ""));
            // Starts at 0 and reads back as 0 if the Value is null.
            this.fields.Add("ipais", new Field("ipais", "int", "", true, false, 0, false, ""));
            this.field = this.fields;
            base.TableName = tableName;
            this.VersionEntidad = versionEntidad;
        }
        #endregion

        #region propiedades
        public string codigo
        {
            get
            {
                if (this.fields["codigo"].Value != null)
                    return this.fields["codigo"].Value.ToString();
                else
                    return null;
            }
            set
            {
            this.fields["codigo"].Value = value;
            }
        }

        public string descripcion
        {
            get
            {
                if (this.fields["descripcion"].Value != null)
                    return this.fields["descripcion"].Value.ToString();
                else
                    return null;
            }
            set
            {
            this.fields["descripcion"].Value = value;
            }
        }

        public int ipais
        {
            get
            {
                // Convert.ToInt32 maps null to 0 and throws OverflowException for a stored number
                // outside int range.
                return Convert.ToInt32(this.fields["ipais"].Value);
            }
            set
            {
            this.fields["ipais"].Value = value;
            }
        }

        // campos del sistema definidos en la clase Entity.
        public int sys_pk
        {
            get
            {
                return this.IdField;
            }
        }
        public DateTime sys_timestamp
        {
            get
            {
                return this.UpdateDateField;
            }
        }
        public DateTime sys_dtcreated
        {
            get
            {
                return this.CreatedDateField;
            }
        }
        public string sys_guid
        {
            get
            {
                return this.GUIDField;
            }
        }
        public bool sys_deleted
        {
            get
            {
                return this.LogicalDeleteField;
            }
        }

        public string TableName
        {
            get
            {
                return base.TableName;
            }
        }
		#endregion

		#region metodos
        /// <summary>
        /// Same reflection copy; only codigo, descripcion and ipais are writable, so those three
        /// are all it carries over.
        /// </summary>
        public estado Copy()
        {
            try
            {
                estado t = new estado();
                System.Type t1 = this.GetType();
                System.Reflection.PropertyInfo[] info = t1.GetProperties();
                foreach (System.Reflection.PropertyInfo pi in info)
                {
                    if (pi.CanWrite)
                    {
                        System.Type t2 = this.GetType();
                        foreach (System.Reflection.PropertyInfo pis in t2.GetProperties())
                        {
                            if (pis.Name == pi.Name && pis.Name != "field")
                            {
                                pis.SetValue(t, Convert.ChangeType(pi.GetValue(this, null), pis.PropertyType), null);
                            }
                        }
                    }
                }
                return t;
            }
            catch (Exception e)
            {
                throw;
            }
        }
		#endregion
    }

    /// <summary>
    /// Row holding a long foliado and an int iserie.
    /// </summary>
    public class folio : Entity
    {
        #region constantes de clase
        public const string tableName = "folio";
        public const int versionEntidad = 2;
        #endregion

        #region miembros privados
        private Dictionary<string, Field> fields;
        #endregion

        #region constructor
        public folio()
        {
            this.fields = new Dictionary<string, Field>();
            // The only long column in this file; its getter uses Convert.ToInt64.
            this.fields.Add("foliado", new Field("foliado", "long", "", true, false, 0, false, ""));
            this.fields.Add("iserie", new Field("iserie", "int", "", false, false, 0, false, ""));
            this.field = this.fields;
            base.TableName = tableName;
            this.VersionEntidad = versionEntidad;
        }
        #endregion

        #region propiedades
        public long foliado
        {
            get
            {
                // Convert.ToInt64 maps null to 0 and widens a boxed int, e.g. 42 reads as 42L.
                return Convert.ToInt64(this.fields["foliado"].Value);
            }
            set
            {
            this.fields["foliado"].Value = value;
            }
        }

        public int iserie
        {
            get
            {
                // A stored long above int.MaxValue throws OverflowException here.
                return Convert.ToInt32(this.fields["iserie"].Value);
            }
            set
            {
            this.fields["iserie"].Value = value;
            }
        }

        // campos del sistema definidos en la clase Entity.
        public int sys_pk
        {
            get
            {
                return this.IdField;
            }
        }
        public DateTime sys_timestamp
        {
            get
            {
                return this.UpdateDateField;
            }
        }
        public DateTime sys_dtcreated
        {
            get
            {
                return this.CreatedDateField;
            }
        }
        public string sys_guid
        {
            get
            {
                return this.GUIDField;
            }
        }
        public bool sys_deleted
        {
            get
            {
                return this.LogicalDeleteField;
            }
        }

        public string TableName
        {
            get
            {
                return base.TableName;
            }
        }
		#endregion

		#region metodos
        /// <summary>
        /// Same reflection copy; foliado and iserie are the only writable properties, so the clone
        /// gets those two values.
        /// </summary>
        public folio Copy()
        {
            try
            {
                folio t = new folio();
                System.Type t1 = this.GetType();
                System.Reflection.PropertyInfo[] info = t1.GetProperties();
                foreach (System.Reflection.PropertyInfo pi in info)
                {
                    if (pi.CanWrite)
                    {
                        System.Type t2 = this.GetType();
                        foreach (System.Reflection.PropertyInfo pis in t2.GetProperties())
                        {
                            if (pis.Name == pi.Name && pis.Name != "field")
                            {
                                pis.SetValue(t, Convert.ChangeType(pi.GetValue(this, null), pis.PropertyType), null);
                            }
                        }
                    }
                }
                return t;
            }
            catch (Exception e)
            {
                throw;
            }
        }
		#endregion
    }
}
