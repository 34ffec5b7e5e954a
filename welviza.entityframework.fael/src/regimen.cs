/*
 * Models the regimen table: descripcion and clavesat strings plus an iemisor reference to an
 * emisor entity. Each is kept as a Field in a keyed dictionary that the constructor passes to the
 * Entity base with the table name and version. Typed properties read and write Field.Value by key.
 * Copy makes a new regimen and transfers writable public properties by reflection. A bool-taking
 * constructor performs none of the field setup.
 */
using System;
using System.Collections.Generic;
using Welviza.Driver.Core;
using System.Reflection;

namespace welviza.entityframework.fael
{
    public class regimen : Entity
    {
        public const string tableName = "regimen";
        public const int versionEntidad = 2;
        private Dictionary<string, Field> fields;

        public regimen()
            : base()
        {
             
            fields = new Dictionary<string, Field>() 
            {
                
                {"descripcion",new Field("descripcion","string","512",true,false ,default(System.String),false,"")},
                {"iemisor",new Field("iemisor",new emisor(),"",false,false ,default(emisor),false,"")},
                {"clavesat",new Field("clavesat","string","128",false,false ,default(System.String),false,"")},
            
            };
            this.field = fields;
            base.TableName = tableName;
            this.VersionEntidad = versionEntidad;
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
        ///Campo:iemisor, Tipo:welviza.entityframework.fael.emisor
        ///</summary> 
        public welviza.entityframework.fael.emisor iemisor
        {
            // A cast rather than a conversion: a null Value yields null, and any non-emisor Value
            // throws InvalidCastException.
            get { return (welviza.entityframework.fael.emisor)fields["iemisor"].Value; }
            set { fields["iemisor"].Value = value; }
        }
        ///<summary>
        ///Campo:clavesat, Tipo:System.String
        ///</summary> 
        public System.String clavesat
        {
            get
            {
                return fields["clavesat"].Value != null ? fields["clavesat"].Value.ToString() : null;
            }
            set { fields["clavesat"].Value = value; }
        }
        /// <summary>
        /// Leaves this class's fields dictionary null and sets neither TableName nor
        /// VersionEntidad, so the typed properties need an instance built by the parameterless
        /// constructor.
        /// </summary>
        public regimen(bool b)
        {

        }

        public int sys_pk { get { return IdField; } }
        public DateTime sys_timestamp { get { return UpdateDateField; } }
        public DateTime sys_dtcreated { get { return CreatedDateField; } }
        public String sys_guid { get { return GUIDField; } }
        public bool sys_deleted { get { return LogicalDeleteField; } }
        public string TableName { get { return base.TableName; } }

        public regimen Copy()
        {
            try
            {
                var clon = new regimen();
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
                                // Because emisor is not IConvertible, Convert.ChangeType hands
                                // back the same emisor reference, so the source and the clone
                                // share one emisor object.
                                p.SetValue(clon, Convert.ChangeType(p1.GetValue(this, null), p.PropertyType), null);
                            }
                        }
                    }
                }

                return clon;
            }
            catch (Exception)
            {
                // Rethrows with the original stack trace, so callers see the reflection or
                // conversion exception itself.
                throw;
            }
        }
    }	
}
