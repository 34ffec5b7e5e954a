/*
 * Declares DataAnnotations rules for eight invoice inputs. Each input is marked Required with its
 * own Spanish message. The class holds no logic; its rules take effect only when a validator reads
 * these attributes.
 */
using System.ComponentModel.DataAnnotations;

namespace welviza.entityframework.fael
{
    public class cfd2_validations
    {
        /// <summary>
        /// Required with default settings rejects null, empty and whitespace-only strings, so a
        /// serie of "  " fails with this message.
        /// </summary>
        [Required(ErrorMessage = "Por favor seleccione la serie")]
        public string serie { get; set; }

        [Required(ErrorMessage = "*")]
        public string folio { get; set; }

        /// <summary>
        /// tipocambio and icliente are value types that can never be null, so Required accepts
        /// every value here, 0 included; only the string properties can fail it.
        /// </summary>
        [Required(ErrorMessage = "Indique el tipo de cambio")]
        public decimal tipocambio { get; set; }

        [Required(ErrorMessage = "Seleccione el régimen fiscal")]
        public string clv_regimen { get; set; }

        [Required(ErrorMessage = "Seleccione el cliente")]
        public int icliente { get; set; }

        [Required(ErrorMessage = "Seleccione el uso de CFDI")]
        public string clv_usocfdi { get; set; }

        [Required(ErrorMessage = "Seleccione la forma de pago")]
        public string formapago { get; set; }

        [Required(ErrorMessage = "Seleccione el método de pago")]
        public string metodopago { get; set; }
    }
}
