/*
 * Maps one row of the cartaporte table onto typed properties, using the same Field-dictionary
 * pattern as the other entity classes here. The constructor registers a Field per column, gives
 * the dictionary to the Entity base, and sets the table name and version. The typed properties
 * convert each Field's Value on read and store the raw value on write. icfdi holds a nested cfd2
 * object rather than a scalar. Copy creates a second instance and moves the writable property
 * values across by reflection.
 */
using System;
using System.Collections.Generic;
using Welviza.Driver.Core;

namespace welviza.entityframework.fael
{
	public class cartaporte : Entity
	{
        #region Variables

        public const string tableName = "cartaporte";
        public const int versionEntidad = 2;

        /// <summary>
        /// Every accessor looks up a literal column name here, so each key must be spelled the same
        /// way in its Add call and in its property.
        /// </summary>
        private Dictionary<string, Welviza.Driver.Core.Base.Field> fields;
        #endregion

        public cartaporte()
        {
            fields = new Dictionary<string, Welviza.Driver.Core.Base.Field>();
            // Each Field gets its column name, a type tag such as int, string, datetime, bool or
            // decimal, and a third text that is either empty or a number such as 8192 or 19,8. The
            // arguments that follow are passed as they stand.
            this.fields.Add("tipo", new Welviza.Driver.Core.Base.Field("tipo", "int", "", true, false, 0, false, ""));
            this.fields.Add("lugar_recepcion", new Welviza.Driver.Core.Base.Field("lugar_recepcion", "string", "8192", true, false, null, false, ""));
            this.fields.Add("lugar_entrega", new Welviza.Driver.Core.Base.Field("lugar_entrega", "string", "8192", true, false, null, false, ""));
            this.fields.Add("entregar_a", new Welviza.Driver.Core.Base.Field("entregar_a", "string", "1024", false, false, null, false, ""));
            this.fields.Add("fechaentrega", new Welviza.Driver.Core.Base.Field("fechaentrega", "datetime", "", true, false, null, false, ""));
            this.fields.Add("descripcion", new Welviza.Driver.Core.Base.Field("descripcion", "string", "2048", true, false, null, false, ""));
            this.fields.Add("materialpeligroso", new Welviza.Driver.Core.Base.Field("materialpeligroso", "bool", "", false, false, false, false, ""));
            this.fields.Add("peso", new Welviza.Driver.Core.Base.Field("peso", "string", "128", true, false, null, false, ""));
            this.fields.Add("valordeclarado", new Welviza.Driver.Core.Base.Field("valordeclarado", "decimal", "19,8", false, false, 0, false, ""));
            this.fields.Add("indemnizacion", new Welviza.Driver.Core.Base.Field("indemnizacion", "decimal", "19,8", false, false, 0, false, ""));
            this.fields.Add("notas", new Welviza.Driver.Core.Base.Field("notas", "string", "2048", false, false, null, false, ""));
            // Unlike the scalar columns, this entry passes a new cfd2 instance instead of a type
            // tag, so constructing a cartaporte also constructs a cfd2. The icfdi property casts
            // the stored Value back to cfd2.
            this.fields.Add("icfdi", new Welviza.Driver.Core.Base.Field("icfdi", new cfd2(), "", true, false, null, false, ""));
            this.fields.Add("conductor", new Welviza.Driver.Core.Base.Field("conductor", "string", "255", false, false, null, false, ""));
            this.fields.Add("vehiculo", new Welviza.Driver.Core.Base.Field("vehiculo", "string", "128", false, false, null, false, ""));
            this.fields.Add("placas", new Welviza.Driver.Core.Base.Field("placas", "string", "25", false, false, null, false, ""));

            // Hands the finished dictionary to the Entity base; the table name and version are set
            // on the base right after.
            this.field = fields;

            base.TableName = tableName;

            this.VersionEntidad = versionEntidad;


        }

        public int tipo
        {
            get
            {
                // Convert.ToInt32 turns a null Value into 0 and parses numeric text such as "3"
                // into 3; non-numeric text throws FormatException.
                return Convert.ToInt32(this.fields["tipo"].Value);
            }
            set
            {
                this.fields["tipo"].Value = value;
            }
        }

        public string lugar_recepcion
        {
            get
            {
                // Null stays null here instead of becoming an empty string; other values pass
                // through ToString.
                if (this.fields["lugar_recepcion"].Value != null)
                    return this.fields["lugar_recepcion"].Value.ToString();
                else
                    return null;
            }
            set
            {
                this.fields["lugar_recepcion"].Value = value;
            }
        }

        public string lugar_entrega
        {
            get
            {
                if (this.fields["lugar_entrega"].Value != null)
                    return this.fields["lugar_entrega"].Value.ToString();
                else
                    return null;
            }
            set
            {
                this.fields["lugar_entrega"].Value = value;
            }
        }

        public string entregar_a
        {
            get
            {
                if (this.fields["entregar_a"].Value != null)
                    return this.fields["entregar_a"].Value.ToString();
                else
                    return null;
            }
            set
            {
                this.fields["entregar_a"].Value = value;
            }
        }

        public DateTime fechaentrega
        {
            get
            {
                // A null Value reads as DateTime.MinValue, so this getter alone cannot tell an
                // unset fechaentrega from that date. A string Value is parsed with the current
                // culture.
                return Convert.ToDateTime(this.fields["fechaentrega"].Value);
            }
            set
            {
                this.fields["fechaentrega"].Value = value;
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

        public bool materialpeligroso
        {
            get
            {
                // Null reads as false. A numeric 1 reads as true, but the text "1" throws
                // FormatException, because Convert.ToBoolean only accepts "true" or "false" for
                // strings.
                return Convert.ToBoolean(this.fields["materialpeligroso"].Value);
            }
            set
            {
                this.fields["materialpeligroso"].Value = value;
            }
        }

        public string peso
        {
            get
            {
                // peso is kept as text, so no numeric conversion happens and the stored string is
                // returned as it is.
                if (this.fields["peso"].Value != null)
                    return this.fields["peso"].Value.ToString();
                else
                    return null;
            }
            set
            {
                this.fields["peso"].Value = value;
            }
        }

        public decimal valordeclarado
        {
            get
            {
                // A null Value reads as 0m. A double Value goes through Convert.ToDecimal, which
                // keeps at most 15 significant digits.
                return Convert.ToDecimal(this.fields["valordeclarado"].Value);
            }
            set
            {
                this.fields["valordeclarado"].Value = value;
            }
        }

        public decimal indemnizacion
        {
            get
            {
                return Convert.ToDecimal(this.fields["indemnizacion"].Value);
            }
            set
            {
                this.fields["indemnizacion"].Value = value;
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

        public cfd2 icfdi
        {
            get
            {
                // A plain cast: a null Value returns null, and any object that is not a cfd2
                // throws InvalidCastException.
                return (cfd2)(this.fields["icfdi"].Value);
            }
            set
            {
                this.fields["icfdi"].Value = value;
            }
        }

        public string conductor
        {
            get
            {
                if (this.fields["conductor"].Value != null)
                    return this.fields["conductor"].Value.ToString();
                else
                    return null;
            }
            set
            {
                this.fields["conductor"].Value = value;
            }
        }

        public string vehiculo
        {
            get
            {
                if (this.fields["vehiculo"].Value != null)
                    return this.fields["vehiculo"].Value.ToString();
                else
                    return null;
            }
            set
            {
                this.fields["vehiculo"].Value = value;
            }
        }

        public string placas
        {
            get
            {
                if (this.fields["placas"].Value != null)
                    return this.fields["placas"].Value.ToString();
                else
                    return null;
            }
            set
            {
                this.fields["placas"].Value = value;
            }
        }

        #region Metodos

        /// <summary>
        /// Getter-only, so the CanWrite check in Copy leaves it out.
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

        /// <summary>
        /// Returns the table name the constructor assigned to base.TableName; this property has no
        /// setter of its own.
        /// </summary>
        public string TableName
        {
            get
            {
                return base.TableName;
            }
        }

        /// <summary>
        /// Builds a new cartaporte, lists the public properties, and for each writable one finds
        /// the property of the same name and sets it on the copy through Convert.ChangeType. When a
        /// value does not implement IConvertible, ChangeType returns the same reference if the
        /// runtime type equals the property type, so that object is shared with the copy rather
        /// than cloned. Otherwise it throws InvalidCastException.
        /// </summary>
        public cartaporte Copy()
        {
            try
            {
                var c = new cartaporte();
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
                            // Both loops walk the properties of the same type, so this match pairs
                            // each property with itself. The test against field keeps that member
                            // out of the copy.
                            if (itemCopy.Name == item.Name && itemCopy.Name != "field")
                            {
                                // The int, decimal, bool and DateTime getters already turn a null
                                // Value into 0, false or DateTime.MinValue, so ChangeType never
                                // receives null for those types.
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
