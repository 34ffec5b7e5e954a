/*
 * A plain, mutable holder for one tax entry's code, amount, rate, factor type and base, with no
 * checks.
 */
namespace welviza.engine.cfd.tools.Entities
{
    public class Impuestos
    {
        public string Impuesto { get; set; }
        public decimal Importe { get; set; }
        public decimal Tasa { get; set; }
        public string TipoFactor { get; set; }
        public decimal Base { get; set; }
    }
}
