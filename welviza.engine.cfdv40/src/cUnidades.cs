/*
 * Holds a unit name together with two decimal amounts, a unit value and a factor, all of which
 * stay changeable through their properties.
 */
using System;

namespace welviza.engine.cfdv40
{
    /// <summary>
    /// Internal, so only code in this assembly can create or use these unit records.
    /// </summary>
    internal class cUnidades
    {
        private decimal vunidad_ = 0;
        private decimal factor_ = 0;
        private String unidad_ = "";

        public cUnidades(String unidad, decimal vunidad, decimal factor)
        {
            unidad_ = unidad;
            vunidad_ = vunidad;
            factor_ = factor;
        }

        public String unidad
        {
            get { return unidad_; }
            set { unidad_ = value; }
        }
        public decimal vunidad
        {
            get { return vunidad_; }
            set { vunidad_ = value; }
        }
        public decimal factor
        {
            get { return factor_; }
            set { factor_ = value; }
        }
    }
}
