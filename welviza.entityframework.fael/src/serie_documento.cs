/*
 * Maps the serie_documento table, which links a serie entity through FK_Serie to a Documento
 * string. Both values are Field entries in a dictionary that the constructor passes to the Entity
 * base together with the table name and version. Copy creates a new serie_documento and transfers
 * writable properties by reflection.
 */
using System;
using System.Collections.Generic;
using Welviza.Driver.Core;
using System.Reflection;

namespace welviza.entityframework.fael
{
    public class serie_documento : Entity
    {
        public const string tableName = "serie_documento";
        public const int versionEntidad = 2;
        private Dictionary<string, Field> fields;

        public serie_documento()
            : base()
        {
             
            fields = new Dictionary<string, Field>() 
            {
                
                {"FK_Serie",new Field("FK_Serie",new serie(),"",true,false ,default(serie),false,"")},
                {"Documento",new Field("Documento","string","5",true,false ,default(System.String),false,"")},
            
            };
            this.field = fields;
            base.TableName = tableName;
            this.VersionEntidad = versionEntidad;
        }

        ///<summary>
        ///Campo:FK_Serie, Tipo:welviza.entityframework.fael.serie
        ///</summary> 
        public welviza.entityframework.fael.serie FK_Serie
        {
            // A plain cast: null stays null, and a Value of another type throws
            // InvalidCastException.
            get { return (welviza.entityframework.fael.serie)fields["FK_Serie"].Value; }
            set { fields["FK_Serie"].Value = value; }
        }
        ///<summary>
        ///Campo:Documento, Tipo:System.String
        ///</summary> 
        public System.String Documento
        {
            get
            {
                // Null stays null; any other Value is turned into text with ToString.
                return fields["Documento"].Value != null ? fields["Documento"].Value.ToString() : null;
            }
            set { fields["Documento"].Value = value; }
        }

        public int sys_pk { get { return IdField; } }
        public DateTime sys_timestamp { get { return UpdateDateField; } }
        public DateTime sys_dtcreated { get { return CreatedDateField; } }
        public String sys_guid { get { return GUIDField; } }
        public bool sys_deleted { get { return LogicalDeleteField; } }
        public string TableName { get { return base.TableName; } }

        public serie_documento Copy()
        {
            try
            {
                var clon = new serie_documento();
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
                                // Convert.ChangeType returns FK_Serie as the same serie reference,
                                // so the clone and the source share one serie object. Documento, a
                                // string, is also returned unchanged.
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
