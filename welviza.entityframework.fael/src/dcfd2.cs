/*
 * Maps one row of the dcfd2 table onto typed properties: text codes and descriptions, decimal
 * quantities, amounts and rates, an int iconcepto, and a cfd2 reference in icfd. The default
 * constructor registers a Field per column in a private dictionary, gives it to the Entity base,
 * and sets the table name and version. Every typed accessor then goes through that dictionary by
 * column name. A bool constructor leaves the dictionary unset, and Copy rebuilds an instance by
 * reflecting over writable public properties.
 */
using System;
using System.Collections.Generic;
using Welviza.Driver.Core;

namespace welviza.entityframework.fael
{
	public class dcfd2 : Entity
	{
        #region Variables

        public const string tableName = "dcfd2";
        public const int versionEntidad = 2;

        /// <summary>
        /// Each accessor looks up its literal column name here, so a rename must change the Add
        /// call and the property together, or the lookup throws KeyNotFoundException.
        /// </summary>
        private Dictionary<string, Welviza.Driver.Core.Base.Field> fields;
        #endregion

        public dcfd2()
        {
            fields = new Dictionary<string, Welviza.Driver.Core.Base.Field>();
            // Dictionary.Add throws ArgumentException on a repeated key, so each column name may
            // appear only once in this list.
            this.fields.Add("clvprodserv", new Welviza.Driver.Core.Base.Field("clvprodserv", "string", "25", false, false, null, false, ""));
            this.fields.Add("codigo", new Welviza.Driver.Core.Base.Field("codigo", "string", "2048", true, false, null, false, ""));
            this.fields.Add("descripcion", new Welviza.Driver.Core.Base.Field("descripcion", "string", "2048", true, false, null, false, ""));
            this.fields.Add("iconcepto", new Welviza.Driver.Core.Base.Field("iconcepto", "int", "", true, false, 0, false, ""));
            // The money and rate columns all use the 19,8 tag with 0 as the sixth argument, and
            // their accessors return decimal.
            this.fields.Add("valorunitario", new Welviza.Driver.Core.Base.Field("valorunitario", "decimal", "19,8", true, false, 0, false, ""));
            this.fields.Add("subtotal", new Welviza.Driver.Core.Base.Field("subtotal", "decimal", "19,8", true, false, 0, false, ""));
            this.fields.Add("descuento", new Welviza.Driver.Core.Base.Field("descuento", "decimal", "19,8", false, false, 0, false, ""));
            this.fields.Add("cantidad", new Welviza.Driver.Core.Base.Field("cantidad", "decimal", "19,8", true, false, 0, false, ""));
            this.fields.Add("unidad", new Welviza.Driver.Core.Base.Field("unidad", "string", "25", true, false, null, false, ""));
            this.fields.Add("clvunidad", new Welviza.Driver.Core.Base.Field("clvunidad", "string", "25", true, false, null, false, ""));
            this.fields.Add("vunidad", new Welviza.Driver.Core.Base.Field("vunidad", "decimal", "19,8", true, false, 0, false, ""));
            this.fields.Add("iva", new Welviza.Driver.Core.Base.Field("iva", "decimal", "19,8", false, false, 0, false, ""));
            this.fields.Add("tasa", new Welviza.Driver.Core.Base.Field("tasa", "decimal", "19,8", false, false, 0, false, ""));
            this.fields.Add("ieps", new Welviza.Driver.Core.Base.Field("ieps", "decimal", "19,8", false, false, 0, false, ""));
            this.fields.Add("tasa_ieps", new Welviza.Driver.Core.Base.Field("tasa_ieps", "decimal", "19,8", false, false, 0, false, ""));
            this.fields.Add("notas", new Welviza.Driver.Core.Base.Field("notas", "string", "2048", false, false, null, false, ""));
            // Every construction also builds a cfd2 for this entry; the icfd property casts Value
            // back to cfd2.
            this.fields.Add("icfd", new Welviza.Driver.Core.Base.Field("icfd", new cfd2(), "", true, false, null, false, ""));
            this.fields.Add("ret_iva", new Welviza.Driver.Core.Base.Field("ret_iva", "decimal", "19,8", false, false, 0, false, ""));
            this.fields.Add("ret_ieps", new Welviza.Driver.Core.Base.Field("ret_ieps", "decimal", "19,8", false, false, 0, false, ""));
            this.fields.Add("tasa_isr", new Welviza.Driver.Core.Base.Field("tasa_isr", "decimal", "19,8", false, false, 0, false, ""));
            this.fields.Add("ret_isr", new Welviza.Driver.Core.Base.Field("ret_isr", "decimal", "19,8", false, false, 0, false, ""));
            this.fields.Add("cta_predial", new Welviza.Driver.Core.Base.Field("cta_predial", "string", "150", false, false, null, false, ""));
            this.fields.Add("c_ObjetoImp", new Welviza.Driver.Core.Base.Field("c_ObjetoImp", "string", "10", false, false, null, false, ""));

            // Hands the finished dictionary to the inherited field member.
            this.field = fields;

            base.TableName = tableName;

            this.VersionEntidad = versionEntidad;


        }

        public string clvprodserv
        {
            get
            {
                if (this.fields["clvprodserv"].Value != null)
                    return this.fields["clvprodserv"].Value.ToString();
                else
                    return null;
            }
            set
            {
                this.fields["clvprodserv"].Value = value;
            }
        }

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

        public int iconcepto
        {
            get
            {
                // Convert.ToInt32 reads a null Value as 0 and throws OverflowException for a long
                // outside the int range.
                return Convert.ToInt32(this.fields["iconcepto"].Value);
            }
            set
            {
                this.fields["iconcepto"].Value = value;
            }
        }

        public decimal valorunitario
        {
            get
            {
                // Null reads as 0m. A double such as 0.1 becomes 0.1m, because Convert.ToDecimal
                // rounds doubles to 15 significant digits.
                return Convert.ToDecimal(this.fields["valorunitario"].Value);
            }
            set
            {
                this.fields["valorunitario"].Value = value;
            }
        }

        public decimal subtotal
        {
            get
            {
                // subtotal is stored, not derived: the getter only converts the Value and never
                // multiplies cantidad by valorunitario.
                return Convert.ToDecimal(this.fields["subtotal"].Value);
            }
            set
            {
                this.fields["subtotal"].Value = value;
            }
        }

        public decimal descuento
        {
            get
            {
                // Reads 0 when nothing was stored, so an absent descuento and an explicit zero
                // look the same.
                return Convert.ToDecimal(this.fields["descuento"].Value);
            }
            set
            {
                this.fields["descuento"].Value = value;
            }
        }

        public decimal cantidad
        {
            get
            {
                // A string Value is parsed with the current culture; in a culture that uses the
                // comma for thousands, the text "1,5" reads as 15.
                return Convert.ToDecimal(this.fields["cantidad"].Value);
            }
            set
            {
                this.fields["cantidad"].Value = value;
            }
        }

        public string unidad
        {
            get
            {
                if (this.fields["unidad"].Value != null)
                    return this.fields["unidad"].Value.ToString();
                else
                    return null;
            }
            set
            {
                this.fields["unidad"].Value = value;
            }
        }

        public string clvunidad
        {
            get
            {
                if (this.fields["clvunidad"].Value != null)
                    return this.fields["clvunidad"].Value.ToString();
                else
                    return null;
            }
            set
            {
                this.fields["clvunidad"].Value = value;
            }
        }

        public decimal vunidad
        {
            get
            {
                return Convert.ToDecimal(this.fields["vunidad"].Value);
            }
            set
            {
                this.fields["vunidad"].Value = value;
            }
        }

        public decimal iva
        {
            get
            {
                // Amounts and their rates are separate stored Values; nothing in this class keeps
                // iva consistent with tasa or ieps with tasa_ieps.
                return Convert.ToDecimal(this.fields["iva"].Value);
            }
            set
            {
                this.fields["iva"].Value = value;
            }
        }

        public decimal tasa
        {
            get
            {
                return Convert.ToDecimal(this.fields["tasa"].Value);
            }
            set
            {
                this.fields["tasa"].Value = value;
            }
        }

        public decimal ieps
        {
            get
            {
                return Convert.ToDecimal(this.fields["ieps"].Value);
            }
            set
            {
                this.fields["ieps"].Value = value;
            }
        }

        public decimal tasa_ieps
        {
            get
            {
                return Convert.ToDecimal(this.fields["tasa_ieps"].Value);
            }
            set
            {
                this.fields["tasa_ieps"].Value = value;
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

        public cfd2 icfd
        {
            get
            {
                // A plain cast: null gives null, and any object that is not a cfd2 throws
                // InvalidCastException.
                return (cfd2)(this.fields["icfd"].Value);
            }
            set
            {
                this.fields["icfd"].Value = value;
            }
        }

        public decimal ret_iva
        {
            get
            {
                return Convert.ToDecimal(this.fields["ret_iva"].Value);
            }
            set
            {
                this.fields["ret_iva"].Value = value;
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

        public decimal tasa_isr
        {
            get
            {
                return Convert.ToDecimal(this.fields["tasa_isr"].Value);
            }
            set
            {
                this.fields["tasa_isr"].Value = value;
            }
        }

        public decimal ret_isr
        {
            get
            {
                return Convert.ToDecimal(this.fields["ret_isr"].Value);
            }
            set
            {
                this.fields["ret_isr"].Value = value;
            }
        }

        public string cta_predial
        {
            get
            {
                if (this.fields["cta_predial"].Value != null)
                    return this.fields["cta_predial"].Value.ToString();
                else
                    return null;
            }
            set
            {
                this.fields["cta_predial"].Value = value;
            }
        }

        public string c_ObjetoImp
        {
            get
            {
                // Null stays null; other values pass through ToString, so a number stored here
                // comes back as its text.
                if (this.fields["c_ObjetoImp"].Value != null)
                    return this.fields["c_ObjetoImp"].Value.ToString();
                else
                    return null;
            }
            set
            {
                this.fields["c_ObjetoImp"].Value = value;
            }
        }

        /// <summary>
        /// Text properties kept outside the fields dictionary; nothing in this class fills them
        /// from tasa_ieps or tasa.
        /// </summary>
        public string stasaieps { get; set; } 
		public string stasaiva { get; set; } 
/// <summary>
/// Registers no Field, so fields stays null and the table name and version are never set. Only
/// stasaieps and stasaiva work on such an instance; the dictionary-backed accessors throw
/// NullReferenceException, and so does Copy through reflection, wrapped in a
/// TargetInvocationException.
/// </summary>
public dcfd2(bool b)
        {

        }

        #region Metodos

        /// <summary>
        /// Read-only view of the base IdField; without a setter, Copy leaves it to whatever the
        /// copy's own base holds.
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
        /// Creates a default dcfd2, then for every writable public property reads the value from
        /// this instance and writes it to the copy through Convert.ChangeType. The icfd value is
        /// not IConvertible, so when its runtime type is cfd2, ChangeType returns the same
        /// reference and both instances end up pointing at one cfd2.
        /// </summary>
        public dcfd2 Copy()
        {
            try
            {
                var c = new dcfd2();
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
                            // Both loops scan the same type, so the name match pairs each property
                            // with itself; any property named field is excluded.
                            if (itemCopy.Name == item.Name && itemCopy.Name != "field")
                            {
                                // The decimal and int getters hand ChangeType 0 rather than null
                                // for unset columns, so those conversions never meet a null.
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
}
