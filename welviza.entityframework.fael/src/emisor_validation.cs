/*
 * Holds the single validation rule for emisor: a certificate number must be given.
 */
using System.ComponentModel.DataAnnotations;

namespace welviza.entityframework.fael
{
    public partial class emisor
    {

    }

    public class emisor_validation
    {
        [Required(ErrorMessage="Por favor indique el número de certificado.")]
        public string NoCertificado { get; set; }
    }
}
