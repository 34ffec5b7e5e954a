/*
 * Holds one line item of the voucher: quantity, unit, description, unit value and amount. The
 * loader builds each item with the empty constructor and sets properties only as matching
 * attributes appear, so an attribute that is missing or fails to convert leaves its decimal at
 * zero or its string empty.
 */
namespace welviza.engine.cfd.tools.Entities
{
    public class cDetalle
    {
        private decimal _cantidad;
        public decimal Cantidad
        {
            get { return _cantidad; }
            set { _cantidad = value; }
        }
        private string _unidad = "";
        public string Unidad
        {
            get { return _unidad; }
            set { _unidad = value; }
        }

        private string _descripcion = "";
        public string Descripcion
        {
            get { return _descripcion; }
            set { _descripcion = value; }
        }

        private decimal _valorunitario;
        public decimal ValorUnitario
        {
            get { return _valorunitario; }
            set { _valorunitario = value; }
        }

        private decimal _importe;
        public decimal Importe
        {
            get { return _importe; }
            set { _importe = value; }
        }

        /// <summary>
        /// Takes the three decimals first and then unit and description, an order that differs from
        /// the property declarations, so positional calls must follow this signature.
        /// </summary>
        public cDetalle(decimal cantidad, decimal valorunitario, decimal importe, string unidad, string descripcion)
        {
            _cantidad = cantidad;
            _valorunitario = valorunitario;
            _importe = importe;
            _unidad = unidad;
            _descripcion = descripcion;
        }

        public cDetalle() { }
    }
}
