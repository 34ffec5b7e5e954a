/*
 * Maps the tipocambio table: codigo, descripcion and simbolo strings plus a tcambio decimal. Each
 * is a Field in a per-instance dictionary passed to the Entity base together with the table name
 * and version. MetadataType attaches tipocambio_validations, so DataAnnotations validators apply
 * its rules to these properties. Properties read and write Field.Value by key. Copy creates a new
 * tipocambio and transfers writable public properties, including new_sys_pk, by reflection.
 */
using System;
using System.Collections.Generic;
using Welviza.Driver.Core;
using System.Reflection;
using System.ComponentModel.DataAnnotations;

namespace welviza.entityframework.fael
{
	[MetadataType(typeof(tipocambio_validations))]
    public partial class tipocambio : Entity
    {
        public const string tableName = "tipocambio";
        public const int versionEntidad = 2;
        private Dictionary<string, Field> fields;

        public tipocambio()
            : base()
        {
             
            // Keys are the same literals the accessors index; renaming one without the other
            // throws KeyNotFoundException on first access.
            fields = new Dictionary<string, Field>() 
            {
                
                {"codigo",new Field("codigo","string","10",true,true ,default(System.String),false,"")},
                {"descripcion",new Field("descripcion","string","15",true,true ,default(System.String),false,"")},
                {"tcambio",new Field("tcambio","decimal","19,8",true,false ,(decimal)0,false,"")},
                {"simbolo",new Field("simbolo","string","5",true,false ,default(System.String),false,"")},
            
            };
            this.field = fields;
            base.TableName = tableName;
            this.VersionEntidad = versionEntidad;
        }

        ///<summary>
        ///Campo:codigo, Tipo:System.String
        ///</summary> 
        public System.String codigo
        {
            get
            {
                return fields["codigo"].Value != null ? fields["codigo"].Value.ToString() : null;
            }
            set { fields["codigo"].Value = value; }
        }
        ///<summary>
        ///Campo:descripcion, Tipo:System.String
        ///</summary> 
        public System.String descripcion
        {
            get
            {
                return fields["descripcion"].Value != null ? fields["descripcion"].Value.ToString() : null;
            }
            set { fields["descripcion"].Value = value; }
        }
        ///<summary>
        ///Campo:tcambio, Tipo:System.Decimal
        ///</summary> 
        public System.Decimal tcambio
        {
            // Convert.ToDecimal returns a stored decimal such as 17.25 unchanged, converts a boxed
            // int like 18 to 18m, and returns 0 for null.
            get { return Convert.ToDecimal(fields["tcambio"].Value); }
            set { fields["tcambio"].Value = value; }
        }
        ///<summary>
        ///Campo:simbolo, Tipo:System.String
        ///</summary> 
        public System.String simbolo
        {
            get
            {
                return fields["simbolo"].Value != null ? fields["simbolo"].Value.ToString() : null;
            }
            set { fields["simbolo"].Value = value; }
        }

        public int sys_pk { get { return IdField; } }
        public DateTime sys_timestamp { get { return UpdateDateField; } }
        public DateTime sys_dtcreated { get { return CreatedDateField; } }
        public String sys_guid { get { return GUIDField; } }
        public bool sys_deleted { get { return LogicalDeleteField; } }
        public string TableName { get { return base.TableName; } }

        public tipocambio Copy()
        {
            try
            {
                // Starts from a freshly constructed instance, so its Field dictionary is separate
                // from this one's before any values are written.
                var clon = new tipocambio();
                Type tClon = this.GetType();
                PropertyInfo[] piClon = tClon.GetProperties();
                foreach (var p1 in piClon)
                {
                    if (p1.CanWrite)
                    {
                        Type t = this.GetType();
                        foreach (var p in t.GetProperties())
                        {
                            if (p.Name == p1.Name && p.Name != "field")
                            {
                                // The tcambio getter already turns null into 0, so decimals always
                                // arrive here as decimal and pass through unchanged, while strings
                                // come back as the same string.
                                p.SetValue(clon, Convert.ChangeType(p1.GetValue(this, null), p.PropertyType), null);
                            }
                        }
                    }
                }

                return clon;
            }
            catch (Exception)
            {
                throw;
            }
        }
		
		 /// <summary>
		 /// An auto-property outside the Field dictionary; Copy carries it over because it is
		 /// writable.
		 /// </summary>
		 public int new_sys_pk { get; set; }
    }	
}
