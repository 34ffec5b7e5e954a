/*
 * Holds one record of an Impuesto name, an Importe amount, a Tasa rate and a Trasladar flag,
 * exposed through plain get/set properties with no validation.
 */
using System.Windows.Forms;

namespace welviza.engine.cfdv40.ui
{
    public class OtrosImpuestosLocales
    {

        private bool _Trasladar;
        private decimal _Importe;
        private decimal _Tasa;
        /// <summary>
        /// Starts empty so Impuesto is not null after the parameterless constructor; the other
        /// constructor stores whatever it is passed, null included.
        /// </summary>
        private string _Impuesto = "";


        public OtrosImpuestosLocales(string impuesto, decimal importe, bool trasladar, decimal tasa)
        {
            _Impuesto = impuesto;
            _Importe = importe;
            _Trasladar = trasladar;
            _Tasa = tasa;
        }
        /// <summary>
        /// Leaves Trasladar false and Importe and Tasa zero.
        /// </summary>
        public OtrosImpuestosLocales()
        {

        }
        public string Impuesto
        {
            get { return _Impuesto; }
            set { _Impuesto = value; }
        }
        public decimal Importe
        {
            get { return _Importe; }
            set { _Importe = value; }
        }
        public bool Trasladar
        {
            get { return _Trasladar; }
            set { _Trasladar = value; }
        }
        public decimal Tasa
        {
            get { return _Tasa; }
            set { _Tasa = value; }
        }

    }
}
