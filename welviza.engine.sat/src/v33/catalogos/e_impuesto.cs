/*
 * Defines three tax kinds, each tagged with a display name and a DefaultValue code string.
 */
namespace welviza.engine.sat.v33.catalogos {
	using System.ComponentModel;
    /// <summary>
    /// Members' integer values are 0 to 2, so the code string is readable only through attributes.
    /// </summary>
    public enum e_impuesto {

        [Description("ISR"), DefaultValue("001")]
        Item001,

        [Description("IVA"), DefaultValue("002")]
        Item002,

        [Description("IEPS"), DefaultValue("003")]
        Item003,
    }
}
