/*
 * Maps the updates table with a backup_name string and old_version_db and new_version_db integers.
 * They are kept as Field entries in a dictionary that the constructor passes to the Entity base
 * with the table name and version. Getters convert the stored Value according to each type, and
 * setters store the raw value. Copy makes a new instance and copies writable public properties by
 * reflection.
 */
using System;
using System.Collections.Generic;
using Welviza.Driver.Core;
using System.Reflection;

namespace welviza.entityframework.fael
{
    public class updates : Entity
    {
        public const string tableName = "updates";
        public const int versionEntidad = 2;
        private Dictionary<string, Field> fields;

        public updates()
            : base()
        {
             
            // A new dictionary with new Field objects is built for every instance, so setting a
            // value on one updates row never touches another.
            fields = new Dictionary<string, Field>() 
            {
                
                {"backup_name",new Field("backup_name","string","128",true,false ,default(System.String),false,"")},
                {"old_version_db",new Field("old_version_db","int","",true,false ,0,false,"")},
                {"new_version_db",new Field("new_version_db","int","",true,false ,0,false,"")},
            
            };
            this.field = fields;
            base.TableName = tableName;
            this.VersionEntidad = versionEntidad;
        }

        ///<summary>
        ///Campo:backup_name, Tipo:System.String
        ///</summary> 
        public System.String backup_name
        {
            get
            {
                return fields["backup_name"].Value != null ? fields["backup_name"].Value.ToString() : null;
            }
            set { fields["backup_name"].Value = value; }
        }
        ///<summary>
        ///Campo:old_version_db, Tipo:System.Int32
        ///</summary> 
        public System.Int32 old_version_db
        {
            // A null Value reads as 0, so an unset old_version_db and one stored as 0 look the
            // same to callers.
            get { return Convert.ToInt32(fields["old_version_db"].Value); }
            set { fields["old_version_db"].Value = value; }
        }
        ///<summary>
        ///Campo:new_version_db, Tipo:System.Int32
        ///</summary> 
        public System.Int32 new_version_db
        {
            get { return Convert.ToInt32(fields["new_version_db"].Value); }
            set { fields["new_version_db"].Value = value; }
        }

        public int sys_pk { get { return IdField; } }
        public DateTime sys_timestamp { get { return UpdateDateField; } }
        public DateTime sys_dtcreated { get { return CreatedDateField; } }
        public String sys_guid { get { return GUIDField; } }
        public bool sys_deleted { get { return LogicalDeleteField; } }
        public string TableName { get { return base.TableName; } }

        public updates Copy()
        {
            try
            {
                var clon = new updates();
                Type tClon = this.GetType();
                // GetProperties also returns public properties inherited from Entity, so any
                // writable ones there pass through the same name match and conversion as the
                // columns declared here.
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
                                p.SetValue(clon, Convert.ChangeType(p1.GetValue(this, null), p.PropertyType), null);
                            }
                        }
                    }
                }

                return clon;
            }
            catch (Exception)
            {
                // Rethrows the exception unchanged with its original stack trace.
                throw;
            }
        }
    }	
}
