/*
 * Maps the t_user table with six columns: username, userid, pwdmd5 and notas strings, plus locked
 * and baja flags. They are held as Field objects in a dictionary that the constructor hands to the
 * Entity base with the table name and version. Each property reads or writes Field.Value under a
 * fixed key. String getters return null for an unset Value and boolean getters return false. Copy
 * builds a new t_user and copies writable public properties across by reflection.
 */
using System;
using System.Collections.Generic;
using Welviza.Driver.Core;
using System.Reflection;

namespace welviza.entityframework.fael
{
    public class t_user : Entity
    {
        public const string tableName = "t_user";
        public const int versionEntidad = 2;
        private Dictionary<string, Field> fields;

        public t_user()
            : base()
        {
             
            // Keys here and in the accessors must stay identical, because every getter and setter
            // indexes the dictionary by a literal name.
            fields = new Dictionary<string, Field>() 
            {
                
                {"username",new Field("username","string","255",true,true ,default(System.String),false,"")},
                {"userid",new Field("userid","string","255",true,true ,default(System.String),false,"")},
                {"pwdmd5",new Field("pwdmd5","string","32",true,false ,default(System.String),false,"")},
                {"locked",new Field("locked","bool","",false,false ,false,false,"")},
                {"baja",new Field("baja","bool","",false,false ,false,false,"")},
                {"notas",new Field("notas","string","2048",false,false ,default(System.String),false,"")},
            
            };
            this.field = fields;
            base.TableName = tableName;
            this.VersionEntidad = versionEntidad;
        }

        ///<summary>
        ///Campo:username, Tipo:System.String
        ///</summary> 
        public System.String username
        {
            get
            {
                return fields["username"].Value != null ? fields["username"].Value.ToString() : null;
            }
            set { fields["username"].Value = value; }
        }
        ///<summary>
        ///Campo:userid, Tipo:System.String
        ///</summary> 
        public System.String userid
        {
            get
            {
                return fields["userid"].Value != null ? fields["userid"].Value.ToString() : null;
            }
            set { fields["userid"].Value = value; }
        }
        ///<summary>
        ///Campo:pwdmd5, Tipo:System.String
        ///</summary> 
        public System.String pwdmd5
        {
            get
            {
                // No transformation is applied on read or write; the setter stores whatever string
                // it receives, null included, and the getter returns it as text.
                return fields["pwdmd5"].Value != null ? fields["pwdmd5"].Value.ToString() : null;
            }
            set { fields["pwdmd5"].Value = value; }
        }
        ///<summary>
        ///Campo:locked, Tipo:System.Boolean
        ///</summary> 
        public System.Boolean locked
        {
            // Convert.ToBoolean turns null into false, so an unset locked reads as false. A stored
            // string "True" parses to true, while "1" throws FormatException.
            get { return Convert.ToBoolean(fields["locked"].Value); }
            set { fields["locked"].Value = value; }
        }
        ///<summary>
        ///Campo:baja, Tipo:System.Boolean
        ///</summary> 
        public System.Boolean baja
        {
            get { return Convert.ToBoolean(fields["baja"].Value); }
            set { fields["baja"].Value = value; }
        }
        ///<summary>
        ///Campo:notas, Tipo:System.String
        ///</summary> 
        public System.String notas
        {
            get
            {
                return fields["notas"].Value != null ? fields["notas"].Value.ToString() : null;
            }
            set { fields["notas"].Value = value; }
        }

        /// <summary>
        /// Being get-only, these wrappers fail Copy's CanWrite test and are not written to the
        /// clone.
        /// </summary>
        public int sys_pk { get { return IdField; } }
        public DateTime sys_timestamp { get { return UpdateDateField; } }
        public DateTime sys_dtcreated { get { return CreatedDateField; } }
        public String sys_guid { get { return GUIDField; } }
        public bool sys_deleted { get { return LogicalDeleteField; } }
        public string TableName { get { return base.TableName; } }

        public t_user Copy()
        {
            try
            {
                var clon = new t_user();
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
                                // The bool getters never return null, so locked and baja reach
                                // Convert.ChangeType as bool and pass through unchanged. A null
                                // string property becomes null on the clone.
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
