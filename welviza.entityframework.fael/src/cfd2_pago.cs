/*
 * Maps one row of the cfd2_pago table onto typed properties, including a cfd2 held in icfdi and a
 * List of Entity held in detalle_pago. The default constructor registers a Field per column in a
 * private dictionary, hands it to the Entity base, and sets the table name and version. The typed
 * accessors read and write each Field's Value by column name. A second constructor taking a bool
 * skips all of that setup. Copy duplicates an instance by copying its writable public properties
 * through reflection.
 */
using System;
using System.Collections.Generic;
using Welviza.Driver.Core;
using System.ComponentModel.DataAnnotations;

namespace welviza.entityframework.fael
{

	/// <summary>
	/// MetadataType points DataAnnotations at cfd2_pago_validations for attribute metadata.
	/// </summary>
	[MetadataType(typeof(cfd2_pago_validations))]
	public class cfd2_pago : Entity
	{
        #region Variables

        public const string tableName = "cfd2_pago";
        public const int versionEntidad = 2;

        private Dictionary<string, Welviza.Driver.Core.Base.Field> fields;
        #endregion

        public cfd2_pago()
        {
            fields = new Dictionary<string, Welviza.Driver.Core.Base.Field>();
            // The text columns here range in size from 5 to 65535. Decimal columns carry the 19,8
            // tag, and two nested-object columns pass an instance instead of a type tag.
            this.fields.Add("cadena", new Welviza.Driver.Core.Base.Field("cadena", "string", "65535", false, false, null, false, ""));
            this.fields.Add("certificado", new Welviza.Driver.Core.Base.Field("certificado", "string", "65535", false, false, null, false, ""));
            this.fields.Add("clv_tcp", new Welviza.Driver.Core.Base.Field("clv_tcp", "string", "255", false, false, null, false, ""));
            this.fields.Add("ctaBeneficiario", new Welviza.Driver.Core.Base.Field("ctaBeneficiario", "string", "50", false, false, null, false, ""));
            this.fields.Add("ctaOrdenante", new Welviza.Driver.Core.Base.Field("ctaOrdenante", "string", "50", false, false, null, false, ""));
            // This is the only entry whose seventh argument is true and whose last argument is not
            // empty (icfdi_pago). Its second argument is a cfd2_detalle_pago built through that
            // class's bool constructor.
            this.fields.Add("detalle_pago", new Welviza.Driver.Core.Base.Field("detalle_pago", new cfd2_detalle_pago(false), "", true, false, null, true, "icfdi_pago"));
            this.fields.Add("fecha", new Welviza.Driver.Core.Base.Field("fecha", "datetime", "", true, false, null, false, ""));
            this.fields.Add("formapago", new Welviza.Driver.Core.Base.Field("formapago", "string", "5", true, false, null, false, ""));
            this.fields.Add("icfdi", new Welviza.Driver.Core.Base.Field("icfdi", new cfd2(), "", false, false, null, false, ""));
            this.fields.Add("moneda", new Welviza.Driver.Core.Base.Field("moneda", "string", "5", true, false, null, false, ""));
            this.fields.Add("monto", new Welviza.Driver.Core.Base.Field("monto", "decimal", "19,8", true, false, 0, false, ""));
            this.fields.Add("nomBancoOrd", new Welviza.Driver.Core.Base.Field("nomBancoOrd", "string", "300", false, false, null, false, ""));
            this.fields.Add("numOperacion", new Welviza.Driver.Core.Base.Field("numOperacion", "string", "100", false, false, null, false, ""));
            this.fields.Add("rfcEmisorCtaBen", new Welviza.Driver.Core.Base.Field("rfcEmisorCtaBen", "string", "13", false, false, null, false, ""));
            this.fields.Add("rfcEmisorCtaOrd", new Welviza.Driver.Core.Base.Field("rfcEmisorCtaOrd", "string", "13", false, false, null, false, ""));
            this.fields.Add("sello", new Welviza.Driver.Core.Base.Field("sello", "string", "65535", false, false, null, false, ""));
            this.fields.Add("tcp", new Welviza.Driver.Core.Base.Field("tcp", "string", "1024", false, false, null, false, ""));
            this.fields.Add("tipocambio", new Welviza.Driver.Core.Base.Field("tipocambio", "decimal", "19,8", false, false, 0, false, ""));

            // Hands the finished dictionary to the inherited field member.
            this.field = fields;

            base.TableName = tableName;

            this.VersionEntidad = versionEntidad;


        }

        public string cadena
        {
            get
            {
                if (this.fields["cadena"].Value != null)
                    return this.fields["cadena"].Value.ToString();
                else
                    return null;
            }
            set
            {
                this.fields["cadena"].Value = value;
            }
        }

        public string certificado
        {
            get
            {
                if (this.fields["certificado"].Value != null)
                    return this.fields["certificado"].Value.ToString();
                else
                    return null;
            }
            set
            {
                this.fields["certificado"].Value = value;
            }
        }

        public string clv_tcp
        {
            get
            {
                if (this.fields["clv_tcp"].Value != null)
                    return this.fields["clv_tcp"].Value.ToString();
                else
                    return null;
            }
            set
            {
                this.fields["clv_tcp"].Value = value;
            }
        }

        public string ctaBeneficiario
        {
            get
            {
                if (this.fields["ctaBeneficiario"].Value != null)
                    return this.fields["ctaBeneficiario"].Value.ToString();
                else
                    return null;
            }
            set
            {
                this.fields["ctaBeneficiario"].Value = value;
            }
        }

        public string ctaOrdenante
        {
            get
            {
                if (this.fields["ctaOrdenante"].Value != null)
                    return this.fields["ctaOrdenante"].Value.ToString();
                else
                    return null;
            }
            set
            {
                this.fields["ctaOrdenante"].Value = value;
            }
        }

        public List<Entity> detalle_pago
        {
            get
            {
                // Casts the stored Value to List<Entity>. A null Value returns null; any other
                // type throws InvalidCastException, and that includes a list of a narrower entity
                // type, since List is not covariant.
                return (List<Entity>)(this.fields["detalle_pago"].Value);
            }
            set
            {
                this.fields["detalle_pago"].Value = value;
            }
        }

        public DateTime fecha
        {
            get
            {
                // A null Value reads as DateTime.MinValue instead of throwing; string Values are
                // parsed with the current culture.
                return Convert.ToDateTime(this.fields["fecha"].Value);
            }
            set
            {
                this.fields["fecha"].Value = value;
            }
        }

        public string formapago
        {
            get
            {
                if (this.fields["formapago"].Value != null)
                    return this.fields["formapago"].Value.ToString();
                else
                    return null;
            }
            set
            {
                this.fields["formapago"].Value = value;
            }
        }

        public cfd2 icfdi
        {
            get
            {
                // A plain cast: null gives null, and any object that is not a cfd2 throws
                // InvalidCastException.
                return (cfd2)(this.fields["icfdi"].Value);
            }
            set
            {
                this.fields["icfdi"].Value = value;
            }
        }

        public string moneda
        {
            get
            {
                if (this.fields["moneda"].Value != null)
                    return this.fields["moneda"].Value.ToString();
                else
                    return null;
            }
            set
            {
                this.fields["moneda"].Value = value;
            }
        }

        public decimal monto
        {
            get
            {
                // A null Value reads as 0m; an int or double Value is converted by
                // Convert.ToDecimal.
                return Convert.ToDecimal(this.fields["monto"].Value);
            }
            set
            {
                this.fields["monto"].Value = value;
            }
        }

        public string nomBancoOrd
        {
            get
            {
                if (this.fields["nomBancoOrd"].Value != null)
                    return this.fields["nomBancoOrd"].Value.ToString();
                else
                    return null;
            }
            set
            {
                this.fields["nomBancoOrd"].Value = value;
            }
        }

        public string numOperacion
        {
            get
            {
                if (this.fields["numOperacion"].Value != null)
                    return this.fields["numOperacion"].Value.ToString();
                else
                    return null;
            }
            set
            {
                this.fields["numOperacion"].Value = value;
            }
        }

        public string rfcEmisorCtaBen
        {
            get
            {
                if (this.fields["rfcEmisorCtaBen"].Value != null)
                    return this.fields["rfcEmisorCtaBen"].Value.ToString();
                else
                    return null;
            }
            set
            {
                this.fields["rfcEmisorCtaBen"].Value = value;
            }
        }

        public string rfcEmisorCtaOrd
        {
            get
            {
                if (this.fields["rfcEmisorCtaOrd"].Value != null)
                    return this.fields["rfcEmisorCtaOrd"].Value.ToString();
                else
                    return null;
            }
            set
            {
                this.fields["rfcEmisorCtaOrd"].Value = value;
            }
        }

        public string sello
        {
            get
            {
                if (this.fields["sello"].Value != null)
                    return this.fields["sello"].Value.ToString();
                else
                    return null;
            }
            set
            {
                this.fields["sello"].Value = value;
            }
        }

        public string tcp
        {
            get
            {
                if (this.fields["tcp"].Value != null)
                    return this.fields["tcp"].Value.ToString();
                else
                    return null;
            }
            set
            {
                this.fields["tcp"].Value = value;
            }
        }

        public decimal tipocambio
        {
            get
            {
                // An unset tipocambio reads as 0, not 1, so any product with it is 0 unless a rate
                // was stored.
                return Convert.ToDecimal(this.fields["tipocambio"].Value);
            }
            set
            {
                this.fields["tipocambio"].Value = value;
            }
        }

        /// <summary>
        /// Auto-properties outside the fields dictionary. They hold text only on the object, and
        /// Copy carries them across because they are writable.
        /// </summary>
        public string key { get; set; } 
		public string sfecha_pago { get; set; } 
		public string moneda_pago { get; set; } 
		public string tipo_cambio_pago { get; set; } 
/// <summary>
/// Builds an instance without registering any Field: fields stays null, and the table name and
/// version are not set. Only the auto-properties such as key and sfecha_pago work on such an
/// instance; any dictionary-backed accessor throws NullReferenceException. Copy fails on it as
/// well, because reflection invokes those getters and wraps the NullReferenceException in a
/// TargetInvocationException.
/// </summary>
public cfd2_pago(bool b)
        {

        }

        #region Metodos

        /// <summary>
        /// Read-only view of the base IdField; Copy skips it because it has no setter.
        /// </summary>
        public int sys_pk
        {
            get
            {
                return IdField;
            }
        }

        public DateTime sys_timestamp
        {
            get
            {
                return UpdateDateField;
            }
        }

        public DateTime sys_dtcreated
        {
            get
            {
                return CreatedDateField;
            }
        }

        public String sys_guid
        {
            get
            {
                return GUIDField;
            }
        }

        public bool sys_deleted
        {
            get
            {
                return LogicalDeleteField;
            }
        }

        public string TableName
        {
            get
            {
                return base.TableName;
            }
        }

        /// <summary>
        /// Starts from a fresh default-constructed cfd2_pago, whose constructor also builds its own
        /// cfd2 and cfd2_detalle_pago. The copied values then overwrite those. List&lt;Entity&gt;
        /// is not IConvertible, so ChangeType returns the list reference itself, and detalle_pago
        /// on the copy is handed the original list rather than a new one.
        /// </summary>
        public cfd2_pago Copy()
        {
            try
            {
                var c = new cfd2_pago();
                var tipo = this.GetType();
                System.Reflection.PropertyInfo[] propiedades = tipo.GetProperties();
                foreach (var item in propiedades)
                {
                    if (item.CanWrite)
                    {
                        var tipoCopy = this.GetType();
                        System.Reflection.PropertyInfo[] propiedadesCopy = tipoCopy.GetProperties();
                        foreach (var itemCopy in propiedadesCopy)
                        {
                            // Matching by name inside a scan of the same type only finds the
                            // property itself; excluding field keeps that member out of the copy.
                            if (itemCopy.Name == item.Name && itemCopy.Name != "field")
                            {
                                // GetValue runs the getter, so a null decimal or DateTime column
                                // reaches ChangeType as 0m or MinValue. Null text stays null and
                                // converts to null.
                                itemCopy.SetValue(c, Convert.ChangeType(item.GetValue(this, null), itemCopy.PropertyType), null);
                            }
                        }
                    }
                }
                return c;
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
    }

    /// <summary>
    /// Referenced by the MetadataType attribute on cfd2_pago; it declares no members.
    /// </summary>
    public class cfd2_pago_validations
    {
    }
}
