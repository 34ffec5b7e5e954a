/*
 * Maps the grupousuario_usuario table as an Entity with two int columns, each stored as a Field in
 * a private name-keyed dictionary. The constructor builds that dictionary and hands it to the
 * Entity base through field, together with the table name and entity version. Each typed property
 * converts the stored Value when read and stores the raw value when written. Copy builds a new
 * instance and moves each writable public property across by reflection.
 */
using System;
using System.Collections.Generic;
using Welviza.Driver.Core;
using System.Reflection;

namespace welviza.entityframework.fael
{
    public class grupousuario_usuario : Entity
    {
        public const string tableName = "grupousuario_usuario";
        public const int versionEntidad = 2;
        private Dictionary<string, Field> fields;

        public grupousuario_usuario()
            : base()
        {
             
            // Each key must match the literal the accessors below index; a missing key makes the
            // indexer throw KeyNotFoundException.
            fields = new Dictionary<string, Field>() 
            {
                
                {"igrupo",new Field("igrupo","int","",false,false ,0,false,"")},
                {"iusuario",new Field("iusuario","int","",false,false ,0,false,"")},
            
            };
            this.field = fields;
            base.TableName = tableName;
            this.VersionEntidad = versionEntidad;
        }

        ///<summary>
        ///Campo:igrupo, Tipo:System.Int32
        ///</summary> 
        public System.Int32 igrupo
        {
            // Convert.ToInt32 turns a null Value into 0 and parses a numeric string such as "7"
            // into 7, while a non-numeric string throws FormatException.
            get { return Convert.ToInt32(fields["igrupo"].Value); }
            set { fields["igrupo"].Value = value; }
        }
        ///<summary>
        ///Campo:iusuario, Tipo:System.Int32
        ///</summary> 
        public System.Int32 iusuario
        {
            get { return Convert.ToInt32(fields["iusuario"].Value); }
            set { fields["iusuario"].Value = value; }
        }

        public int sys_pk { get { return IdField; } }
        public DateTime sys_timestamp { get { return UpdateDateField; } }
        public DateTime sys_dtcreated { get { return CreatedDateField; } }
        public String sys_guid { get { return GUIDField; } }
        public bool sys_deleted { get { return LogicalDeleteField; } }
        public string TableName { get { return base.TableName; } }

        public grupousuario_usuario Copy()
        {
            try
            {
                var clon = new grupousuario_usuario();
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
                                // Convert.ChangeType returns the value as is when it already has
                                // the target type. The int getters turn null into 0 before this
                                // point, so value-type properties never reach it as null.
                                p.SetValue(clon, Convert.ChangeType(p1.GetValue(this, null), p.PropertyType), null);
                            }
                        }
                    }
                }

                return clon;
            }
            catch (Exception)
            {
                // throw; rethrows the original exception with its stack trace intact.
                throw;
            }
        }
    }	
}
