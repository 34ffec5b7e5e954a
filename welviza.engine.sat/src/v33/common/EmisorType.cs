/*
 * Three kinds of emisor are defined here, along with two attributes that tag a field with a kind
 * and a description. One attribute uses this namespace's EmisorType, and the other uses TipoEmisor
 * from the v40 namespace.
 */
namespace welviza.engine.sat.v33
{
    /// <summary>
    /// Tipo de persona (emisor) al que aplica un elemento del catálogo.
    /// </summary>
    public enum EmisorType
    {
        Moral, Fisica, Ambos
    }

    /// <summary>
    /// Only fields, such as enum members, can carry this attribute. The private setters fix both
    /// values when it is built.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Field)]
    public sealed class EmisorTypeAttribute : System.Attribute
    {
        public EmisorTypeAttribute(EmisorType tipo, string descripcion)
        {
            this.Tipo = tipo;
            this.Descripcion = descripcion;
        }

        public EmisorType Tipo { get; private set; }
        public string Descripcion { get; private set; }
    }
}

namespace welviza.engine.sat.v33.common
{
    [System.AttributeUsage(System.AttributeTargets.Field)]
    public sealed class TipoEmisorAttribute : System.Attribute
    {
        /// <summary>
        /// This has the same shape as EmisorTypeAttribute, but the kind comes from the v40
        /// TipoEmisor enum.
        /// </summary>
        public TipoEmisorAttribute(welviza.engine.sat.v40.TipoEmisor tipo, string descripcion)
        {
            this.Tipo = tipo;
            this.Descripcion = descripcion;
        }

        public welviza.engine.sat.v40.TipoEmisor Tipo { get; private set; }
        public string Descripcion { get; private set; }
    }
}
