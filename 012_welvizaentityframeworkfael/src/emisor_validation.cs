using System.ComponentModel.DataAnnotations;

namespace welviza.entityframework.fael
{
    [MetadataType(typeof(welviza.entityframework.fael.emisor_validation))]
    public partial class emisor
    {

    }

    /// <summary>
    /// Holds the rules for the issuer; only the certificate number is checked.
    /// </summary>
    public class emisor_validation
    {
        [Required(ErrorMessage="Por favor indique el número de certificado.")]
        public string NoCertificado { get; set; }
    }
}
