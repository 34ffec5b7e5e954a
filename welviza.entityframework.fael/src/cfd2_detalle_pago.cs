using System;
using System.Collections.Generic;
using Welviza.Driver.Core;

namespace welviza.entityframework.fael {
	/// <summary>
	/// One detail line of a payment receipt; it keeps its column values in a field map that the
	/// base Entity persists.
	/// </summary>
	public class cfd2_detalle_pago : Entity {
		#region Constants
		//Constantes propias de la entidad
		public const string tableName = "cfd2_detalle_pago";
		public const int versionEntidad = 2;
		#endregion
		#region Fields
		private Dictionary<string, Field> fields;
		#endregion
		#region Properties
		/// <summary>
		/// Convert.ToDateTime turns a null value into DateTime.MinValue, so an unset date reads as
		/// that value, not as null.
		/// </summary>
		public System.DateTime fechadr {
			get { return Convert.ToDateTime(fields["fechadr"].Value); }
			set { fields["fechadr"].Value = value; }
		 }
		/*Numero de documento del Pago*/
		public string folio {
			get { return  fields["folio"].Value != null ? (fields["folio"].Value).ToString() : null; }
			set { fields["folio"].Value = value; }
		 }
		/// <summary>
		/// A direct cast; the constructor seeds this field with an empty cfd2_pago, so it never
		/// reads null unless null is assigned.
		/// </summary>
		public cfd2_pago icfdi_pago {
			get { return (cfd2_pago)fields["icfdi_pago"].Value; }
			set { fields["icfdi_pago"].Value = value; }
		 }
		/*UUID del DR*/
		public string id_documento {
			get { return  fields["id_documento"].Value != null ? (fields["id_documento"].Value).ToString() : null; }
			set { fields["id_documento"].Value = value; }
		 }
		/*Importe que se paga del DR en la Parcialidad*/
		public decimal importepagado {
			// Null converts to 0, so an unset amount cannot be told apart from a zero payment.
			get { return Convert.ToDecimal(fields["importepagado"].Value); }
			set { fields["importepagado"].Value = value; }
		 }
		/*Moneda del importe pagado*/
		public string moneda {
			get { return  fields["moneda"].Value != null ? (fields["moneda"].Value).ToString() : null; }
			set { fields["moneda"].Value = value; }
		 }
		/*Número de parcialidad del comprobante de pago*/
		public int parcialidad {
			// Same rule as the amounts: an unset installment number reads as 0.
			get { return Convert.ToInt32(fields["parcialidad"].Value); }
			set { fields["parcialidad"].Value = value; }
		 }
		/*Saldo Anterior al pago del DR, en la parcialidad*/
		public decimal saldoanterior {
			get { return Convert.ToDecimal(fields["saldoanterior"].Value); }
			set { fields["saldoanterior"].Value = value; }
		 }
		/*Saldo Actual al pago del DR, en la parcialidad*/
		public decimal saldoinsoluto {
			get { return Convert.ToDecimal(fields["saldoinsoluto"].Value); }
			set { fields["saldoinsoluto"].Value = value; }
		 }
		public string serie {
			get { return  fields["serie"].Value != null ? (fields["serie"].Value).ToString() : null; }
			set { fields["serie"].Value = value; }
		 }
		/*Tipo de Cambio del importe pagado*/
		public decimal tipocambio {
			get { return Convert.ToDecimal(fields["tipocambio"].Value); }
			set { fields["tipocambio"].Value = value; }
		 }
		/*Objeto de impuesto puede ser no objeto si el documento relacionado es NO interviene en la facturación al publico en general
1.- No objeto de Impuesto
2.- Objeto de Impuesto
3.- No Objeto por exportación*/
		public string c_ObjetoImpDR {
			get { return  fields["c_ObjetoImpDR"].Value != null ? (fields["c_ObjetoImpDR"].Value).ToString() : null; }
			set { fields["c_ObjetoImpDR"].Value = value; }
		 }
		/// <summary>
		/// Child tax lines; the cast fails if anything other than a List&lt;Entity&gt; is stored.
		/// </summary>
		public List<Entity> detalle_impuestodr {
			get { return (List<Entity>)fields["detalle_impuestodr"].Value;  }
			set { fields["detalle_impuestodr"].Value = value; }
		 }


		/*No Objeto de PAgo, requerido para el ajuste */
		public string c_ObjetoImpDRDesc {get; set;}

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
		public cfd2_detalle_pago Copy()
		{
			try
			{
				cfd2_detalle_pago returnEntity = new cfd2_detalle_pago();
				var properties = GetType().GetProperties();
				foreach (var property in properties)
				{
					if (property.CanWrite)
					{
						var valorOriginal = GetType();
						foreach (var item in valorOriginal.GetProperties())
						{
							if (item.Name == property.Name && item.Name != "field")
							{
								// This copies detalle_impuestodr and icfdi_pago too, and neither
								// holds an IConvertible value, so expect ChangeType to throw for
								// them.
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
		#endregion

		public cfd2_detalle_pago()
			{
				fields = new Dictionary<string, Field>();
				// Field arguments follow one pattern: name, type, length or precision, required,
				// unique, default value, child-collection flag, foreign-key name.
				fields.Add("fechadr", new Field("fechadr", "datetime",	"", true, false, null, false, ""));
				fields.Add("folio", new Field("folio", "string",	"20", true, false, null, false, ""));
				// The type slot holds a cfd2_pago instance instead of a type name, marking a
				// reference to the parent payment.
				fields.Add("icfdi_pago", new Field("icfdi_pago", new cfd2_pago(),	"", false, false, null, false, ""));
				fields.Add("id_documento", new Field("id_documento", "string",	"36", true, false, null, false, ""));
				// Precision "19,8" gives 19 digits with 8 after the point, leaving 11 for the
				// integer part, e.g. 12345678901.12345678.
				fields.Add("importepagado", new Field("importepagado", "decimal",	"19,8", true, false, 0, false, ""));
				fields.Add("moneda", new Field("moneda", "string",	"5", true, false, null, false, ""));
				fields.Add("parcialidad", new Field("parcialidad", "int",	"", true, false, 0, false, ""));
				fields.Add("saldoanterior", new Field("saldoanterior", "decimal",	"19,8", true, false, 0, false, ""));
				fields.Add("saldoinsoluto", new Field("saldoinsoluto", "decimal",	"19,8", true, false, 0, false, ""));
				// Serie is the only optional column here.
				fields.Add("serie", new Field("serie", "string",	"25", false, false, null, false, ""));
				fields.Add("tipocambio", new Field("tipocambio", "decimal",	"19,8", true, false, 0, false, ""));
				fields.Add("c_ObjetoImpDR", new Field("c_ObjetoImpDR", "string",	"10", true, false, null, false, ""));
				// Marked as a child collection joined by FK_DetallePago; the instance is built
				// with the bool constructor, so it carries no field map of its own.
				fields.Add("detalle_impuestodr", new Field("detalle_impuestodr", new detalle_pago_impuestodr(false),	"", true, false, null, true, "FK_DetallePago"));
				
				this.field = fields;
				base.TableName = tableName;
				this.VersionEntidad = versionEntidad;
			}
			/// <summary>
			/// Crea una instancia de la entidad fatherentity con los campos vacios, para controlar el insert de la padre-hija
			/// </summary>
			public cfd2_detalle_pago(bool b){
			}
		}
}
