namespace welviza.ui.fael.catalogs
{
    /// <summary>Clase para manejo de PairValue.</summary>
    public class cFieldValue
    {
        private int key_;
        private string value_ = "";
        private string sKey_ = string.Empty;
        /// <summary>Constructor de la clase.</summary>
        /// <param name="key">Clave numérica.</param>
        /// <param name="value">Valor cadena.</param>
        public cFieldValue(int key, string value)
        {
            // Built with a numeric key, sKey stays empty; callers must know which constructor was
            // used to pick key or sKey.
            key_ = key;
            value_ = value;
        }
        /// <summary>Constructor de la clase.</summary>
        /// <param name="key">Clave cadena</param>
        /// <param name="value">Valor cadena.</param>
        public cFieldValue(string key, string value)
        {
            // Built with a text key, the numeric key stays 0, which cannot be told apart from a
            // real key of 0.
            sKey_ = key;
            value_ = value;
        }
        /// <summary>Obtiene o establece la clave numérica.</summary>
        public int key { get { return key_; } set { key_ = value; } }
        /// <summary>Obtiene el valor cadena.</summary>
        public string value { get { return value_; } }
        /// <summary>Obtiene la cadena que sirve como clave.</summary>
        public string sKey { get { return sKey_; } }
    }
}
