namespace welviza.ui.fael.catalogs {
    /// <summary>Clase para manejo de Unidades de Medida.</summary>
    internal class cUnidades {
         /// <summary>
         /// The empty default is overwritten by whatever the constructor receives, so a null
         /// argument leaves unidad null.
         /// </summary>
         private string unidad_ = "";
         private decimal vunidad_;
         private decimal factor_;
        /// <summary>Constructor de la clase</summary>
        /// <param name="unidad">Unidad de medida.</param>
        /// <param name="vunidad">Valor de la unidad de medida.</param>
        public cUnidades(string unidad, decimal vunidad, decimal factor) {
            unidad_ = unidad;
            vunidad_ = vunidad;
            factor_ = factor;
        }
        /// <summary>Obtiene o establece la unidad de medida.</summary>
        public string unidad { get { return unidad_; } set { unidad_ = value; } }
        /// <summary>Obtiene o establece el valor de la unidad de medida.</summary>
        public decimal vunidad { get { return vunidad_; } set { vunidad_ = value; } }

        /// <summary>
        /// The factor is stored as given; no range is checked here, so zero or negative values pass
        /// through unchanged.
        /// </summary>
        public decimal factor
        {
            get { return factor_; }
            set { factor_ = value; }
        }
    }
}
