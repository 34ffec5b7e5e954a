/*
 * Holds one exchange-rate record, made of a key, a rate, a code and a symbol, all set once through
 * the constructor and exposed read-only.
 */
using System;

namespace welviza.engine.cfdv40
{
    /// <summary>
    /// Contiene el SYS_PK, ValorCambio, Simbolo y Codigo de los tipos de cambios definidos
    /// </summary>
    public class cTiposCambio
    {
        private int _Sys_PK = 0;
        /// <summary>
        /// The default of 1 is always overwritten by the constructor, so the stored rate is exactly
        /// what the caller passes.
        /// </summary>
        private decimal _ValorCambio = 1;
        private String _Codigo = "";
        private String _Simbolo = "";
        public decimal ValorCambio { get { return _ValorCambio; } }
        public int Sys_PK { get { return _Sys_PK; } }
        public String Codigo { get { return _Codigo; } }
        public String Simbolo { get { return _Simbolo; } }
        public cTiposCambio(int sys_pk, decimal valorcambio, String codigo, String simbolo)
        {
            _Sys_PK = sys_pk;
            _ValorCambio = valorcambio;
            _Codigo = codigo;
            _Simbolo = simbolo;
        }
    }
}
