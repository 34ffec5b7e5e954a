/*
 * Names the address attributes; the loader matches XML attribute names against them
 * case-sensitively via Enum.Parse.
 */
namespace welviza.engine.cfd.tools.Entities
{
    public class Atributos
    {

        public enum Domicilio : int
        {
            calle,
            noExterior,
            noInterior,
            colonia,
            localidad,
            referencia,
            estado,
            pais,
            codigoPostal,
            municipio
        }
    }
}
