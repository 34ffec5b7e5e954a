/*
 * Represents a row of the serie table with an id string, an activo flag and an ultimofolio
 * counter, held in a Field dictionary given to the Entity base. It also has four plain
 * auto-properties that are kept outside that dictionary. MetadataType links serie_validations,
 * whose DataAnnotations rules apply to id when a validator reads them. Copy clones by reflection
 * and picks up writable properties of both kinds.
 */
using System;
using System.Collections.Generic;
using Welviza.Driver.Core;
using System.Reflection;
using System.ComponentModel.DataAnnotations;

namespace welviza.entityframework.fael
{
	/// <summary>
	/// Validators that honour MetadataTypeAttribute apply the attributes on serie_validations.id to
	/// serie.id.
	/// </summary>
	[MetadataType(typeof(serie_validations))]
    public class serie : Entity
    {
        public const string tableName = "serie";
        public const int versionEntidad = 2;
        private Dictionary<string, Field> fields;

        public serie()
            : base()
        {
             
            fields = new Dictionary<string, Field>() 
            {
                
                {"id",new Field("id","string","5",true,true ,default(System.String),false,"")},
                {"activo",new Field("activo","bool","",false,false ,false,false,"")},
                {"ultimofolio",new Field("ultimofolio","long","",true,false ,(long)0,false,"")},
            
            };
            this.field = fields;
            base.TableName = tableName;
            this.VersionEntidad = versionEntidad;
        }

        ///<summary>
        ///Campo:id, Tipo:System.String
        ///</summary> 
        public System.String id
        {
            get
            {
                return fields["id"].Value != null ? fields["id"].Value.ToString() : null;
            }
            set { fields["id"].Value = value; }
        }
        ///<summary>
        ///Campo:activo, Tipo:System.Boolean
        ///</summary> 
        public System.Boolean activo
        {
            get { return Convert.ToBoolean(fields["activo"].Value); }
            set { fields["activo"].Value = value; }
        }
        ///<summary>
        ///Campo:ultimofolio, Tipo:System.Int64
        ///</summary> 
        public System.Int64 ultimofolio
        {
            // Convert.ToInt64 widens a stored int such as 41 to 41L and gives 0 for null.
            get { return Convert.ToInt64(fields["ultimofolio"].Value); }
            set { fields["ultimofolio"].Value = value; }
        }

        public int sys_pk { get { return IdField; } }
        public DateTime sys_timestamp { get { return UpdateDateField; } }
        public DateTime sys_dtcreated { get { return CreatedDateField; } }
        public String sys_guid { get { return GUIDField; } }
        public bool sys_deleted { get { return LogicalDeleteField; } }
        public string TableName { get { return base.TableName; } }

        public serie Copy()
        {
            try
            {
                var clon = new serie();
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
                                // new_sys_pk and the three Documento flags are writable
                                // auto-properties, so they are copied here as well, even though
                                // their values are not part of fields.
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
		 /// This is a plain auto-property with no Field entry, so its value is not in the
		 /// dictionary handed to the base class.
		 /// </summary>
		 public int new_sys_pk { get; set; }

        ///<summary>
        ///Campo:DocumentoIngreso, Tipo:System.Boolean
        ///</summary> 
        public System.Boolean DocumentoIngreso
        {
            get;
            set;
        }
        ///<summary>
        ///Campo:DocumentoNC, Tipo:System.Boolean
        ///</summary> 
        public System.Boolean DocumentoNC
        {
            get;
            set;
        }
        ///<summary>
        ///Campo:DocumentoPago, Tipo:System.Boolean
        ///</summary> 
        public System.Boolean DocumentoPago
        {
            get;
            set;
        }

    }

	public class serie_validations
	{
		/// <summary>
		/// Required rejects null, empty or whitespace text, and StringLength allows at most 5
		/// characters, so "A" passes and "ABCDEF" fails.
		/// </summary>
		[StringLength(5, ErrorMessage = "El campo ha sobrepasado los caracteres permitidos (5)")]
		[Required(ErrorMessage="Por favor indique la serie")]
		public string id { get; set; }
	}
}
