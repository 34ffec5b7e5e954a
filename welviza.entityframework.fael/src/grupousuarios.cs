/*
 * Represents a row of the grupousuarios table with two string columns, codigo and nombre, each
 * stored as a Field in a dictionary. The constructor passes that dictionary to the Entity base
 * through field and sets the table name and version. Setters write straight into Field.Value and
 * getters read it back as text. Copy produces a separate instance by walking the public properties
 * with reflection.
 */
using System;
using System.Collections.Generic;
using Welviza.Driver.Core;
using System.Reflection;

namespace welviza.entityframework.fael
{
    public class grupousuarios : Entity
    {
        public const string tableName = "grupousuarios";
        public const int versionEntidad = 2;
        private Dictionary<string, Field> fields;

        public grupousuarios()
            : base()
        {
             
            fields = new Dictionary<string, Field>() 
            {
                
                {"codigo",new Field("codigo","string","25",true,true ,default(System.String),false,"")},
                {"nombre",new Field("nombre","string","100",true,true ,default(System.String),false,"")},
            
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
                // Any non-null Value is returned through ToString, so a non-string value still
                // comes back as text; null stays null rather than becoming an empty string.
                return fields["codigo"].Value != null ? fields["codigo"].Value.ToString() : null;
            }
            set { fields["codigo"].Value = value; }
        }
        ///<summary>
        ///Campo:nombre, Tipo:System.String
        ///</summary> 
        public System.String nombre
        {
            get
            {
                return fields["nombre"].Value != null ? fields["nombre"].Value.ToString() : null;
            }
            set { fields["nombre"].Value = value; }
        }

        /// <summary>
        /// These wrappers are get-only, so they fail the CanWrite test in Copy and are never set on
        /// the clone under these names.
        /// </summary>
        public int sys_pk { get { return IdField; } }
        public DateTime sys_timestamp { get { return UpdateDateField; } }
        public DateTime sys_dtcreated { get { return CreatedDateField; } }
        public String sys_guid { get { return GUIDField; } }
        public bool sys_deleted { get { return LogicalDeleteField; } }
        public string TableName { get { return base.TableName; } }

        public grupousuarios Copy()
        {
            try
            {
                var clon = new grupousuarios();
                Type tClon = this.GetType();
                PropertyInfo[] piClon = tClon.GetProperties();
                // The outer loop picks each writable property and the inner loop looks the same
                // name up again on the same type, so p and p1 normally name one property, read
                // from this and written to clon.
                foreach (var p1 in piClon)
                {
                    if (p1.CanWrite)
                    {
                        Type t = this.GetType();
                        foreach (var p in t.GetProperties())
                        {
                            if (p.Name == p1.Name && p.Name != "field")
                            {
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
    }	
}
