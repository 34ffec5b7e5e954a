/*
 * Declares the validation rules for cliente records as DataAnnotations attributes on a separate
 * class. The partial cliente here adds no members or attributes. The rules take effect only where
 * code validates a cliente_validation instance.
 */
using System.ComponentModel.DataAnnotations;

namespace welviza.entityframework.fael
{
    public partial class cliente
    {

    }

    public class cliente_validation
    {
        /// <summary>
        /// An RFC has 3 or 4 letters, which may include &amp; or ñ, then a two-digit year, a month
        /// from 01 to 12, a day from 01 to 31, two alphanumerics, and a digit or A. That gives 12
        /// characters with 3 letters, or 13 with 4.
        /// </summary>
        [StringLength(13, ErrorMessage = "El campo debe tener 12 0 13 caracteres", MinimumLength = 12)]
        [Required(ErrorMessage = "Por favor indique el RFC")]
        [RegularExpression("^[a-zA-Z&ñÑ]{3,4}[0-9]{2}(0[1-9]|1[012])(0[1-9]|[12][0-9]|3[01])[a-zA-Z0-9]{2}[0-9Aa]", ErrorMessage = "Por favor ingrese un RFC válido.")]
        public string rfc { get; set; }
        [Required(ErrorMessage = "Por favor indique el nombre")]
        public string nombre { get; set; }
        [DataType(DataType.EmailAddress, ErrorMessage="Por favor ingrese un correo válido")]
        [Required(ErrorMessage = "Por favor indique el correo electrónico")]
        public string email { get; set; }
        [Required(ErrorMessage = "Por favor seleccione el uso de CFDI")]
        public string clv_usocfdi { get; set; }
        [Required(ErrorMessage = "Por favor seleccione el país")]
        public string pais { get; set; }
        [Required(ErrorMessage="Seleccione el régimen fiscal")]
        public string clvRegimenFiscal { get; set; }
    }
}
