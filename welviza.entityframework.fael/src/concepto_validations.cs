/*
 * Holds the DataAnnotations rules that concepto picks up through its MetadataType attribute; each
 * property here carries only attributes, matched to concepto's properties by name. Required fails
 * on null, empty or whitespace-only strings, which covers the code, descriptions, SAT key, unit
 * and tax-object fields.
 */
using System.ComponentModel.DataAnnotations;

namespace welviza.entityframework.fael
{
    public class concepto_validations
    {
        [Required(ErrorMessage="Indique el código")]
        public string codigo { get; set; }
        [Required(ErrorMessage="Indique la descripción")]
        public string descripcion { get; set; }
        
        //// ************************************** DATOS DE VALIDACION DEL PRODUCTO/SERVICIO PARA EL SAT  *************
        [Required(ErrorMessage="Indique la clave de SAT")]
        public string item_cvl_prod { get; set; }
        [Required(ErrorMessage="Indique la descripción de clave SAT")]
        public string item_desc_cvl_prod { get; set; }
        [Required(ErrorMessage="Indique la unidad")]
        public string unidad1 { get; set; }
        [Required(ErrorMessage="Indique la clave de unidad")]
        public string clvunidad1 { get; set; }

        /// <summary>
        /// precio, tasaiva and tasaieps are non-nullable decimals, so they are never null and a
        /// value of 0 still passes Required.
        /// </summary>
        [Required(ErrorMessage = "Indique el precio")]
        public decimal precio { get; set; }
        [Required(ErrorMessage = "Indique la tasa de IVA")]
        public decimal tasaiva { get; set; }
        [Required(ErrorMessage = "Indique la tasa de IEPS")]
        public decimal tasaieps { get; set; }
        [Required(ErrorMessage = "Indique si el concepto es Objeto de Impuesto.")]
        public string c_ObjetoImp { get; set; }
        public int sys_deleted { get; set; }
    }
}
