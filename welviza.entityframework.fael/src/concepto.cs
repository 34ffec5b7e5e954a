/*
 * Describes a product or service line as an Entity whose column values live in a dictionary of
 * Field objects keyed by name. The constructor builds that dictionary, hands it to the base class
 * through field, and sets the table name and entity version from the constants. Each typed
 * property then reads or writes one entry by its key, converting the stored object on the way out.
 * Four auto-properties sit outside the dictionary and hold their values only on the object. Copy
 * uses reflection to build a fresh concepto and move every writable property across.
 */
using System;
using System.Collections.Generic;
using Welviza.Driver.Core;

namespace welviza.entityframework.fael {
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// MetadataType links concepto_validations, so the attributes on its same-named properties,
    /// such as the Required checks on codigo and descripcion, apply to this class's properties when
    /// they are validated through DataAnnotations metadata.
    /// </summary>
    [MetadataType(typeof(concepto_validations))]
	public class concepto : Entity {
		#region Constants
		//Constantes propias de la entidad
		public const string tableName = "concepto";
		public const int versionEntidad = 2;
		#endregion
		#region Fields
		/// <summary>
		/// Filled in the constructor and also assigned to this.field; every typed property below
		/// indexes it by key, so a key missing here makes that property throw KeyNotFoundException
		/// on first access.
		/// </summary>
		private Dictionary<string, Field> fields;
		#endregion
		#region Properties
        /// <summary>
        /// stasaiva, stasaieps, new_sys_pk and activo are plain auto-properties with no entry in
        /// fields, so they are not part of the column set handed to the base; Copy still carries
        /// them over because they are writable.
        /// </summary>
        public string stasaiva { get; set; }
        
        public string stasaieps { get; set; }
        
        public int new_sys_pk { get; set; }

        public bool activo { get; set; }
		#endregion

        /// <summary>
        /// This is the only constructor, so every concepto has its dictionary ready before any
        /// property is touched; the keys added here must match the keys the properties index.
        /// </summary>
        public concepto()
        {
            fields = new Dictionary<string, Field>();
            // Arguments follow one fixed order per column: key, type name, size text, two flags,
            // default value, a third flag and a trailing string; codigo is the only column here
            // with the second flag set.
            fields.Add("codigo", new Field("codigo", "string", "32", true, true, null, false, ""));
            fields.Add("descripcion", new Field("descripcion", "string", "1024", true, false, null, false, ""));
            // Decimal columns default to 0 and string columns to null, matching what the getters
            // return for an unset value: Convert.ToDecimal turns null into 0 and the string
            // getters pass null through.
            fields.Add("precio", new Field("precio", "decimal", "19,6", true, false, 0, false, ""));
            fields.Add("tasaiva", new Field("tasaiva", "decimal", "19,6", false, false, 0, false, ""));
            fields.Add("precioiva", new Field("precioiva", "decimal", "19,8", false, false, 0, false, ""));
            fields.Add("unidad1", new Field("unidad1", "string", "255", true, false, null, false, ""));
            fields.Add("vunidad1", new Field("vunidad1", "decimal", "19,8", true, false, 0, false, ""));
            fields.Add("clvunidad1", new Field("clvunidad1", "string", "25", false, false, null, false, ""));
            fields.Add("factor1", new Field("factor1", "decimal", "19,8", false, false, 0, false, ""));
            fields.Add("unidad2", new Field("unidad2", "string", "255", false, false, null, false, ""));
            fields.Add("vunidad2", new Field("vunidad2", "decimal", "19,8", false, false, 0, false, ""));
            fields.Add("clvunidad2", new Field("clvunidad2", "string", "25", false, false, null, false, ""));
            fields.Add("factor2", new Field("factor2", "decimal", "19,8", false, false, 0, false, ""));
            fields.Add("unidad3", new Field("unidad3", "string", "255", false, false, null, false, ""));
            fields.Add("vunidad3", new Field("vunidad3", "decimal", "19,8", false, false, 0, false, ""));
            fields.Add("clvunidad3", new Field("clvunidad3", "string", "25", false, false, null, false, ""));
            fields.Add("factor3", new Field("factor3", "decimal", "19,8", false, false, 0, false, ""));
            fields.Add("unidad4", new Field("unidad4", "string", "255", false, false, null, false, ""));
            fields.Add("vunidad4", new Field("vunidad4", "decimal", "19,8", false, false, 0, false, ""));
            fields.Add("clvunidad4", new Field("clvunidad4", "string", "25", false, false, null, false, ""));
            fields.Add("factor4", new Field("factor4", "decimal", "19,8", false, false, 0, false, ""));
            fields.Add("unidad5", new Field("unidad5", "string", "255", false, false, null, false, ""));
            fields.Add("vunidad5", new Field("vunidad5", "decimal", "19,8", false, false, 0, false, ""));
            fields.Add("clvunidad5", new Field("clvunidad5", "string", "25", false, false, null, false, ""));
            fields.Add("factor5", new Field("factor5", "decimal", "19,8", false, false, 0, false, ""));
            /******* DATOS DEL IMPUESTO ESPECIAL SOBRE PRODUCTOS Y SERVICIOS ***************/
            fields.Add("item_cvl_prod", new Field("item_cvl_prod", "string", "25", false, false, null, false, ""));
            fields.Add("item_desc_cvl_prod", new Field("item_desc_cvl_prod", "string", "1024", false, false, null, false, ""));
            fields.Add("tasaieps", new Field("tasaieps", "decimal", "19,6", false, false, 0, false, ""));
            fields.Add("ieps", new Field("ieps", "decimal", "19,8", false, false, 0, false, ""));
            
            fields.Add("tasa_isr", new Field("tasa_isr", "decimal", "19,8", false, false, 0, false, ""));
            fields.Add("ret_isr", new Field("ret_isr", "decimal", "19,8", false, false, 0, false, ""));
            // c_ObjetoImp and c_ObjetoImpDesc have the first flag set while the other tax columns
            // do not; concepto_validations also marks c_ObjetoImp as required.
            fields.Add("c_ObjetoImp", new Field("c_ObjetoImp", "string", "10", true, false, null, false, ""));
            fields.Add("c_ObjetoImpDesc", new Field("c_ObjetoImpDesc", "string", "255", true, false, null, false, ""));
            // The only boolean column; it defaults to false, and the aplicaISH getter reads it
            // with Convert.ToBoolean, which also gives false for a null value.
            fields.Add("aplicaISH", new Field("aplicaISH", "bool", "", false, false, false, false, ""));
            // Passes the finished dictionary to the base, then sets the table name and version
            // from the constants above.
            this.field = fields;
            base.TableName = tableName;
            this.VersionEntidad = versionEntidad;
        }

        public string codigo {
            // String getters return null when the stored value is null and otherwise call
            // ToString, so a non-string object placed in the Field still comes back as text.
            get { return fields["codigo"].Value != null ? (fields["codigo"].Value).ToString() : null; }
            set { fields["codigo"].Value = value; }
        }


        public string descripcion
        {
            get { return fields["descripcion"].Value != null ? (fields["descripcion"].Value).ToString() : null; }
            set { fields["descripcion"].Value = value; }
        }


        public decimal precio {
            // Decimal getters go through Convert.ToDecimal, which yields 0 for a null value and
            // throws for a stored object that has no decimal conversion.
            get { return Convert.ToDecimal(fields["precio"].Value); }
            set { fields["precio"].Value = value; }
        }


        public decimal tasaiva {
            get { return Convert.ToDecimal(fields["tasaiva"].Value); }
            set { fields["tasaiva"].Value = value; }
        }


        public decimal precioiva
        {
            get { return Convert.ToDecimal(fields["precioiva"].Value); }
            set { fields["precioiva"].Value = value; }
        }


        public string unidad1
        {
            get { return fields["unidad1"].Value != null ? (fields["unidad1"].Value).ToString() : null; }
            set { fields["unidad1"].Value = value; }
        }


        /// <summary>
        /// The unit block repeats five times with the same shape, unidadN, vunidadN, clvunidadN and
        /// factorN; only unidad1 and vunidad1 are declared with the first flag set.
        /// </summary>
        public decimal vunidad1
        {
            get { return Convert.ToDecimal(fields["vunidad1"].Value); }
            set { fields["vunidad1"].Value = value; }
        }


        public string clvunidad1
        {
            get { return fields["clvunidad1"].Value != null ? (fields["clvunidad1"].Value).ToString() : null; }
            set { fields["clvunidad1"].Value = value; }
        }


        public decimal factor1
        {
            get { return Convert.ToDecimal(fields["factor1"].Value); }
            set { fields["factor1"].Value = value; }
        }


        public string unidad2
        {
            get { return fields["unidad2"].Value != null ? (fields["unidad2"].Value).ToString() : null; }
            set { fields["unidad2"].Value = value; }
        }


        public decimal vunidad2
        {
            get { return Convert.ToDecimal(fields["vunidad2"].Value); }
            set { fields["vunidad2"].Value = value; }
        }


        public string clvunidad2
        {
            get { return fields["clvunidad2"].Value != null ? (fields["clvunidad2"].Value).ToString() : null; }
            set { fields["clvunidad2"].Value = value; }
        }


        public decimal factor2
        {
            get { return Convert.ToDecimal(fields["factor2"].Value); }
            set { fields["factor2"].Value = value; }
        }


        public string unidad3
        {
            get { return fields["unidad3"].Value != null ? (fields["unidad3"].Value).ToString() : null; }
            set { fields["unidad3"].Value = value; }
        }


        public decimal vunidad3
        {
            get { return Convert.ToDecimal(fields["vunidad3"].Value); }
            set { fields["vunidad3"].Value = value; }
        }


        public string clvunidad3
        {
            get { return fields["clvunidad3"].Value != null ? (fields["clvunidad3"].Value).ToString() : null; }
            set { fields["clvunidad3"].Value = value; }
        }


        public decimal factor3
        {
            get { return Convert.ToDecimal(fields["factor3"].Value); }
            set { fields["factor3"].Value = value; }
        }


        public string unidad4
        {
            get { return fields["unidad4"].Value != null ? (fields["unidad4"].Value).ToString() : null; }
            set { fields["unidad4"].Value = value; }
        }


        public decimal vunidad4
        {
            get { return Convert.ToDecimal(fields["vunidad4"].Value); }
            set { fields["vunidad4"].Value = value; }
        }


        public string clvunidad4
        {
            get { return fields["clvunidad4"].Value != null ? (fields["clvunidad4"].Value).ToString() : null; }
            set { fields["clvunidad4"].Value = value; }
        }


        public decimal factor4
        {
            get { return Convert.ToDecimal(fields["factor4"].Value); }
            set { fields["factor4"].Value = value; }
        }


        public string unidad5
        {
            get { return fields["unidad5"].Value != null ? (fields["unidad5"].Value).ToString() : null; }
            set { fields["unidad5"].Value = value; }
        }


        public decimal vunidad5
        {
            get { return Convert.ToDecimal(fields["vunidad5"].Value); }
            set { fields["vunidad5"].Value = value; }
        }


        public string clvunidad5
        {
            get { return fields["clvunidad5"].Value != null ? (fields["clvunidad5"].Value).ToString() : null; }
            set { fields["clvunidad5"].Value = value; }
        }


        public decimal factor5
        {
            get { return Convert.ToDecimal(fields["factor5"].Value); }
            set { fields["factor5"].Value = value; }
        }

        //DATOS DEL IMPUESTO ESPEFICO ****************************/
        public string item_cvl_prod
        {
            get { return fields["item_cvl_prod"].Value != null ? (fields["item_cvl_prod"].Value).ToString() : null; }
            set { fields["item_cvl_prod"].Value = value; }
        }
        public string item_desc_cvl_prod
        {
            get { return fields["item_desc_cvl_prod"].Value != null ? (fields["item_desc_cvl_prod"].Value).ToString() : null; }
            set { fields["item_desc_cvl_prod"].Value = value; }
        }
        public decimal tasaieps
        {
            get { return Convert.ToDecimal(fields["tasaieps"].Value); }
            set { fields["tasaieps"].Value = value; }
        }
        public decimal ieps
        {
            get { return Convert.ToDecimal(fields["ieps"].Value); }
            set { fields["ieps"].Value = value; }
        }

        public decimal tasa_isr
        {
            get { return Convert.ToDecimal(fields["tasa_isr"].Value); }
            set { fields["tasa_isr"].Value = value; }
        }
        public decimal ret_isr
        {
            get { return Convert.ToDecimal(fields["ret_isr"].Value); }
            set { fields["ret_isr"].Value = value; }
        }

		public string c_ObjetoImp {
			get { return  fields["c_ObjetoImp"].Value != null ? (fields["c_ObjetoImp"].Value).ToString() : null; }
			set { fields["c_ObjetoImp"].Value = value; }
		 }
		/// <summary>
		/// 01 = no objeto de impuesto
		/// </summary>
		public string c_ObjetoImpDesc {
			get { return  fields["c_ObjetoImpDesc"].Value != null ? (fields["c_ObjetoImpDesc"].Value).ToString() : null; }
			set { fields["c_ObjetoImpDesc"].Value = value; }
		 }
		public bool aplicaISH {
			get { return Convert.ToBoolean(fields["aplicaISH"].Value); }
			set { fields["aplicaISH"].Value = value; }
		 }
		/// <summary>
		/// Read-only views of the base's identity, timestamps, GUID and logical-delete values;
		/// having no setter, Copy leaves them at whatever a new concepto starts with.
		/// </summary>
		public int sys_pk {
			get { return IdField; }
		 }
		public DateTime sys_timestamp {
			get { return UpdateDateField; }
		 }
		public DateTime sys_dtcreated {
			get { return CreatedDateField; }
		 }
		public string sys_guid {
			get { return GUIDField; }
		 }
		public bool sys_deleted {
			get { return LogicalDeleteField; }
		 }
		/// <summary>
		/// Exposes base.TableName read-only; the constructor has already set it to the tableName
		/// constant.
		/// </summary>
		public string TableName {get{return base.TableName;}}
		/// <summary>
		/// Hace una copia de la entidad como si fuera nueva
		/// </summary>
		/// <returns></returns>
		public concepto Copy()
		{
			try
			{
				concepto returnEntity = new concepto();
				// Gets all public properties of the runtime type, inherited ones included.
				var properties = GetType().GetProperties();
				foreach (var property in properties)
				{
					// Properties without a setter, such as sys_pk, are skipped, which is how the
					// copy ends up looking like a new entity.
					if (property.CanWrite)
					{
						var valorOriginal = GetType();
						foreach (var item in valorOriginal.GetProperties())
						{
							// Scans the list again for the property with the same name, leaving
							// out one named field; for each match the value is read from this
							// instance and written to the new one.
							if (item.Name == property.Name && item.Name != "field")
							{
								// Convert.ChangeType gets the target property's type; null is
								// accepted for the string properties, and the typed getters never
								// hand it null for decimal, int or bool because they convert null
								// to 0 or false first. Example: precio 10.5 is read as decimal and
								// written through the copy's precio setter into the copy's own
								// Field.
								item.SetValue(returnEntity, Convert.ChangeType(property.GetValue(this, null), item.PropertyType), null);
							}
						}
					}
				}
				return returnEntity;
			}
			catch (Exception)
			{

				// Any reflection or conversion exception reaches the caller unchanged.
				throw;
			}
		}


	}
}
