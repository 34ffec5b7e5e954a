/*
 * Maps one row of the cancelaciones table onto typed properties. The constructor registers one
 * Field per column in a private dictionary keyed by column name, hands that dictionary to the
 * inherited field member, and sets the table name and entity version on the Entity base. Each
 * typed property reads and writes the Value of its Field through that key. The sys_ properties
 * expose base-class values read-only, and Copy builds a second instance by reflecting over the
 * writable public properties.
 */
using System;
using System.Collections.Generic;
using Welviza.Driver.Core;

namespace welviza.entityframework.fael
{
	public class cancelaciones : Entity
	{
        #region Variables

        public const string tableName = "cancelaciones";
        public const int versionEntidad = 2;

        /// <summary>
        /// Keys must match the names given to the Add calls in the constructor and the literal keys
        /// used in the accessors below; a key that is missing from the dictionary makes its
        /// accessor throw KeyNotFoundException.
        /// </summary>
        private Dictionary<string, Welviza.Driver.Core.Base.Field> fields;
        #endregion

        public cancelaciones()
        {
            fields = new Dictionary<string, Welviza.Driver.Core.Base.Field>();
            this.fields.Add("estatus", new Welviza.Driver.Core.Base.Field("estatus", "string", "512", true, false, null, false, ""));
            this.fields.Add("mensaje", new Welviza.Driver.Core.Base.Field("mensaje", "string", "512", true, false, null, false, ""));
            this.fields.Add("motivoCancelacion", new Welviza.Driver.Core.Base.Field("motivoCancelacion", "string", "5", true, false, null, false, ""));
            this.fields.Add("folioSustitucion", new Welviza.Driver.Core.Base.Field("folioSustitucion", "string", "36", false, false, null, false, ""));
            this.fields.Add("fk_cfdi", new Welviza.Driver.Core.Base.Field("fk_cfdi", "int", "", false, false, 0, false, ""));

            // Hands the registered columns to the Entity base through its inherited field member.
            this.field = fields;

            base.TableName = tableName;

            this.VersionEntidad = versionEntidad;


        }

        public string estatus
        {
            get
            {
                // A null Value comes back as null, not as an empty string; any other stored object
                // is turned into text with ToString.
                if (this.fields["estatus"].Value != null)
                    return this.fields["estatus"].Value.ToString();
                else
                    return null;
            }
            set
            {
                this.fields["estatus"].Value = value;
            }
        }

        public string mensaje
        {
            get
            {
                if (this.fields["mensaje"].Value != null)
                    return this.fields["mensaje"].Value.ToString();
                else
                    return null;
            }
            set
            {
                this.fields["mensaje"].Value = value;
            }
        }

        public string motivoCancelacion
        {
            get
            {
                if (this.fields["motivoCancelacion"].Value != null)
                    return this.fields["motivoCancelacion"].Value.ToString();
                else
                    return null;
            }
            set
            {
                this.fields["motivoCancelacion"].Value = value;
            }
        }

        public string folioSustitucion
        {
            get
            {
                if (this.fields["folioSustitucion"].Value != null)
                    return this.fields["folioSustitucion"].Value.ToString();
                else
                    return null;
            }
            set
            {
                this.fields["folioSustitucion"].Value = value;
            }
        }

        public int fk_cfdi
        {
            get
            {
                // Convert.ToInt32 returns 0 when Value is null, so an unset fk_cfdi reads as 0. A
                // Value holding the double 7.5 would read as 8, because Convert rounds halves to
                // even.
                return Convert.ToInt32(this.fields["fk_cfdi"].Value);
            }
            set
            {
                this.fields["fk_cfdi"].Value = value;
            }
        }

        #region Metodos

        /// <summary>
        /// Has no setter, so Copy skips it.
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
        /// Creates a new instance through the default constructor. Then, for each writable public
        /// property, it finds the property of the same name and copies the value across with
        /// Convert.ChangeType. Any property named field is skipped, so the copy keeps the
        /// dictionary its own constructor built.
        /// </summary>
        public cancelaciones Copy()
        {
            try
            {
                var c = new cancelaciones();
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
                            if (itemCopy.Name == item.Name && itemCopy.Name != "field")
                            {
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

        /// <summary>
        /// Plain auto-properties that are not registered in the fields dictionary; Copy still
        /// carries them over because they are writable.
        /// </summary>
        public string rfc { get; set; } 
		public string receptor { get; set; } 
		public string foliosat { get; set; } 
		public string fecha { get; set; } 
	}
}
