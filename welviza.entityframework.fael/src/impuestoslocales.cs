/*
 * Holds one row of the impuestoslocales table: an impuesto string, importe and tasa decimals, a
 * traslado flag and a reference to a cfd2 entity. The parameterless constructor builds the Field
 * dictionary, passes it to the Entity base through field, and sets the table name and version.
 * Typed properties read and write Field.Value, each applying a conversion suited to its type. Copy
 * builds a second instance with that constructor and transfers writable public properties by
 * reflection. A second constructor taking a bool skips all of this setup.
 */
using System;
using System.Collections.Generic;
using Welviza.Driver.Core;
using System.Reflection;

namespace welviza.entityframework.fael
{
    public class impuestoslocales : Entity
    {
        public const string tableName = "impuestoslocales";
        public const int versionEntidad = 2;
        private Dictionary<string, Field> fields;

        public impuestoslocales()
            : base()
        {
             
            fields = new Dictionary<string, Field>() 
            {
                
                {"impuesto",new Field("impuesto","string","255",true,false ,default(System.String),false,"")},
                {"importe",new Field("importe","decimal","19,8",true,false ,(decimal)0,false,"")},
                {"tasa",new Field("tasa","decimal","19,8",true,false ,(decimal)0,false,"")},
                {"traslado",new Field("traslado","bool","",true,false ,false,false,"")},
                {"icfd",new Field("icfd",new cfd2(),"",true,false ,default(cfd2),false,"")},
            
            };
            this.field = fields;
            base.TableName = tableName;
            this.VersionEntidad = versionEntidad;
        }

        ///<summary>
        ///Campo:impuesto, Tipo:System.String
        ///</summary> 
        public System.String impuesto
        {
            get
            {
                return fields["impuesto"].Value != null ? fields["impuesto"].Value.ToString() : null;
            }
            set { fields["impuesto"].Value = value; }
        }
        ///<summary>
        ///Campo:importe, Tipo:System.Decimal
        ///</summary> 
        public System.Decimal importe
        {
            // Convert.ToDecimal yields 0 for a null Value and returns a stored decimal such as
            // 0.16 unchanged.
            get { return Convert.ToDecimal(fields["importe"].Value); }
            set { fields["importe"].Value = value; }
        }
        ///<summary>
        ///Campo:tasa, Tipo:System.Decimal
        ///</summary> 
        public System.Decimal tasa
        {
            get { return Convert.ToDecimal(fields["tasa"].Value); }
            set { fields["tasa"].Value = value; }
        }
        ///<summary>
        ///Campo:traslado, Tipo:System.Boolean
        ///</summary> 
        public System.Boolean traslado
        {
            // Convert.ToBoolean returns false for null and parses "True" or "false" text, but a
            // string like "1" throws FormatException.
            get { return Convert.ToBoolean(fields["traslado"].Value); }
            set { fields["traslado"].Value = value; }
        }
        ///<summary>
        ///Campo:icfd, Tipo:welviza.entityframework.fael.cfd2
        ///</summary> 
        public welviza.entityframework.fael.cfd2 icfd
        {
            // This is a direct cast: null comes back as null, and a Value of any other type throws
            // InvalidCastException.
            get { return (welviza.entityframework.fael.cfd2)fields["icfd"].Value; }
            set { fields["icfd"].Value = value; }
        }
        /// <summary>
        /// Runs none of the parameterless constructor's setup, so this class's fields dictionary
        /// stays null. The typed properties index that dictionary, so they can only be used on
        /// instances built with the parameterless constructor.
        /// </summary>
        public impuestoslocales(bool b)
        {

        }

        public int sys_pk { get { return IdField; } }
        public DateTime sys_timestamp { get { return UpdateDateField; } }
        public DateTime sys_dtcreated { get { return CreatedDateField; } }
        public String sys_guid { get { return GUIDField; } }
        public bool sys_deleted { get { return LogicalDeleteField; } }
        public string TableName { get { return base.TableName; } }

        public impuestoslocales Copy()
        {
            try
            {
                var clon = new impuestoslocales();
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
                                // The cfd2 held by icfd is not IConvertible and already has the
                                // target type. Convert.ChangeType therefore returns the same
                                // reference, and the clone points at the same cfd2 object as the
                                // source.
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
