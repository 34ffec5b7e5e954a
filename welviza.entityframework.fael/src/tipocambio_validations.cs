/*
 * Declares the DataAnnotations validation rules for tipocambio currency records on a separate
 * class. The partial tipocambio here adds no members.
 */
using System.ComponentModel.DataAnnotations;

namespace welviza.entityframework.fael
{
    public partial class tipocambio
    {

    }

    public class tipocambio_validations
    {
        /// <summary>
        /// StringLength sets only a maximum here, so any code of 1 to 5 characters passes. Required
        /// rejects null or empty strings.
        /// </summary>
        [StringLength(5, ErrorMessage = "El campo ha sobrepasado los caracteres permitidos (5)")]
        [Required(ErrorMessage = "Por favor ingrese el código")]
        public string codigo { get; set; }
        [Required(ErrorMessage = "Por favor ingrese la descripción")]
        [StringLength(15, ErrorMessage = "El campo ha sobrepasado los caracteres permitidos (15)")]
        public string descripcion { get; set; }
        [StringLength(3, ErrorMessage = "El campo ha sobrepasado los caracteres permitidos (3)")]
        [Required(ErrorMessage = "Por favor ingrese el simbolo de la moneda")]
        public string simbolo { get; set; }
        [Required(ErrorMessage = "Por favor ingrese el tipo de cambio")]
        public decimal tcambio { get; set; }
    }
}
