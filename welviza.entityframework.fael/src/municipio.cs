/*
 * Maps the municipio table as an Entity with codigo and descripcion strings and an iestado
 * integer. All three are kept as Field entries in a private dictionary that the constructor also
 * passes to the base class with the table name and version. Each property reads its Field.Value by
 * key and converts it: strings through ToString, the integer through Convert.ToInt32. Copy clones
 * the row by reflection over public properties.
 */
using System;
using System.Collections.Generic;
using Welviza.Driver.Core;
using System.Reflection;

namespace welviza.entityframework.fael
{
    public class municipio : Entity
    {
        public const string tableName = "municipio";
        public const int versionEntidad = 2;
        private Dictionary<string, Field> fields;

        public municipio()
            : base()
        {
             
            // The dictionary and its Field objects are created anew in every constructor call, so
            // no two municipio instances hold the same Field objects.
            fields = new Dictionary<string, Field>() 
            {
                
                {"codigo",new Field("codigo","string","50",true,false ,default(System.String),false,"")},
                {"descripcion",new Field("descripcion","string","512",true,false ,default(System.String),false,"")},
                {"iestado",new Field("iestado","int","",true,false ,0,false,"")},
            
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
        ///Campo:iestado, Tipo:System.Int32
        ///</summary> 
        public System.Int32 iestado
        {
            // iestado reads 0 when its Value is null. A boxed long above Int32.MaxValue, such as
            // 3000000000, throws OverflowException.
            get { return Convert.ToInt32(fields["iestado"].Value); }
            set { fields["iestado"].Value = value; }
        }

        public int sys_pk { get { return IdField; } }
        public DateTime sys_timestamp { get { return UpdateDateField; } }
        public DateTime sys_dtcreated { get { return CreatedDateField; } }
        public String sys_guid { get { return GUIDField; } }
        public bool sys_deleted { get { return LogicalDeleteField; } }
        public string TableName { get { return base.TableName; } }

        public municipio Copy()
        {
            try
            {
                // The clone comes from the parameterless constructor, so it starts with its own
                // Field dictionary before any value is transferred.
                var clon = new municipio();
                Type tClon = this.GetType();
                PropertyInfo[] piClon = tClon.GetProperties();
                foreach (var p1 in piClon)
                {
                    if (p1.CanWrite)
                    {
                        Type t = this.GetType();
                        foreach (var p in t.GetProperties())
                        {
                            // Property names are compared case-sensitively, and a property called
                            // field is always skipped.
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
