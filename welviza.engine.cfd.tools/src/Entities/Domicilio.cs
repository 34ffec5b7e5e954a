/*
 * Holds one postal address as ten string properties, each a plain wrapper over a field that starts
 * as an empty string rather than null. The loader fills them from the attributes of an address
 * node, or sets every one to "-" when that node is missing.
 */
namespace welviza.engine.cfd.tools.Entities
{
    public class Domicilio
    {
        string _calle = ""; public string calle { get { return _calle; } set { _calle = value; } }

        string _noExterior = ""; public string noExterior { get { return _noExterior; } set { _noExterior = value; } }

        string _noInterior = ""; public string noInterior { get { return _noInterior; } set { _noInterior = value; } }

        string _colonia = ""; public string colonia { get { return _colonia; } set { _colonia = value; } }

        string _localidad = ""; public string localidad { get { return _localidad; } set { _localidad = value; } }

        string _municipio = ""; public string municipio { get { return _municipio; } set { _municipio = value; } }

        string _estado = ""; public string estado { get { return _estado; } set { _estado = value; } }

        string _pais = ""; public string pais { get { return _pais; } set { _pais = value; } }

        /// <summary>
        /// Spelled codigopostal, unlike the codigoPostal enum member, so the loader maps the two
        /// explicitly; the root's LugarExpedicion attribute also writes here.
        /// </summary>
        string _codigopostal = ""; public string codigopostal { get { return _codigopostal; } set { _codigopostal = value; } }

        string _referencia = ""; public string referencia { get { return _referencia; } set { _referencia = value; } }
    }
}
