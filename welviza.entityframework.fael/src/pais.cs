/*
 * Describes a country as an Entity with two string columns, codigo and descripcion, stored as
 * Field objects in a dictionary keyed by name. The constructor builds the dictionary, hands it to
 * the base through field and sets the table name and version; the two properties read and write
 * their entries, returning null when nothing is stored. Copy builds a new pais and moves each
 * writable property across by reflection, so a pais with codigo "MEX" yields a new pais with the
 * same codigo, descripcion and new_sys_pk, held in its own Field objects.
 */
using System;
using System.Collections.Generic;
using Welviza.Driver.Core;

namespace welviza.entityframework.fael {
    using System.ComponentModel.DataAnnotations;

    [MetadataType(typeof(pais_validations))]
	public class pais : Entity {
		#region Constants
		//Constantes propias de la entidad
		public const string tableName = "pais";
		public const int versionEntidad = 2;
		#endregion
		#region Fields
		private Dictionary<string, Field> fields;
		#endregion
		#region Properties
		public int new_sys_pk { get; set; }
		#endregion

		public pais()
			{
				fields = new Dictionary<string, Field>();
				// Both columns here have the second flag set, unlike concepto where only codigo
				// has it.
				fields.Add("codigo", new Field("codigo", "string",	"50", true, true, null, false, ""));
				fields.Add("descripcion", new Field("descripcion", "string",	"128", true, true, null, false, ""));
				
				this.field = fields;
				base.TableName = tableName;
				this.VersionEntidad = versionEntidad;
			}

			public string codigo {
				get { return  fields["codigo"].Value != null ? (fields["codigo"].Value).ToString() : null; }
				set { fields["codigo"].Value = value; }
			 }
			public string descripcion {
				get { return  fields["descripcion"].Value != null ? (fields["descripcion"].Value).ToString() : null; }
				set { fields["descripcion"].Value = value; }
			 }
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
			public string TableName {get{return base.TableName;}}
			/// <summary>
			/// Hace una copia de la entidad como si fuera nueva
			/// </summary>
			/// <returns></returns>
			public pais Copy()
			{
				try
				{
					pais returnEntity = new pais();
					var properties = GetType().GetProperties();
					foreach (var property in properties)
					{
						// sys_pk and the other read-only identity properties are skipped, so the
						// copy keeps the values of a freshly constructed pais.
						if (property.CanWrite)
						{
							var valorOriginal = GetType();
							foreach (var item in valorOriginal.GetProperties())
							{
								if (item.Name == property.Name && item.Name != "field")
								{
									item.SetValue(returnEntity, Convert.ChangeType(property.GetValue(this, null), item.PropertyType), null);
								}
							}
						}
					}
					return returnEntity;
				}
				catch (Exception)
				{

					throw;
				}
			}


	}
}
