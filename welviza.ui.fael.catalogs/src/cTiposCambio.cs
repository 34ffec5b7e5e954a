using System;

namespace welviza.ui.fael.catalogs
{
    /// <summary>Clase para manejo de Tipos de Cambio.</summary>
    internal class cTiposCambio
    {
        /// <summary>
        /// All three fields are set only in the constructor and have no setters, so an instance
        /// never changes after creation.
        /// </summary>
        private Int32 _Sys_PK;
        /// <summary>Obtiene el indice de la clave del tipo de cambio.</summary>
        public Int32 Sys_PK { get { return _Sys_PK; } }
        private Decimal _ValorCambio;
        /// <summary>Obtiene el valor del cambio de la moneda.</summary>
        public Decimal ValorCambio { get { return _ValorCambio; } }
        /// <summary>
        /// The code is stored as given, with no null or format check.
        /// </summary>
        private String _Codigo;
        /// <summary>Obtiene la clave de la moneda.</summary>
        public String Codigo { get { return _Codigo; } }
        /// <summary>Constructor de la clase.</summary>
        /// <param name="sys_pk">Indice del tipo de cambio.</param>
        /// <param name="valorcambio">Valor del cambio.</param>
        /// <param name="codigo">Clave de moneda.</param>
        public cTiposCambio(Int32 sys_pk, Decimal valorcambio, String codigo)
        { _Sys_PK = sys_pk; _ValorCambio = valorcambio; _Codigo = codigo; }
    }
}
