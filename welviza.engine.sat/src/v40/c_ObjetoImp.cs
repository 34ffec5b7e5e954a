/*
 * The four c_ObjetoImp entries are returned as ID and description pairs. Each ID is a
 * two-character string, so the leading zero of "01" is kept.
 */
using System.Collections.Generic;

namespace welviza.engine.sat.v40
{
    /// <summary>Catálogo c_ObjetoImp del CFDI 4.0.</summary>
    public class c_ObjetoImp
    {
        public class Item
        {
            public string ID { get; set; }
            public string Descripcion { get; set; }
        }

        /// <summary>
        /// Every call builds a new list, so a caller can sort or change its copy without affecting
        /// other callers.
        /// </summary>
        public List<Item> ObtenerCatalogo()
        {
            return new List<Item>
            {
                new Item { ID = "01", Descripcion = "No objeto de impuesto." },
                new Item { ID = "02", Descripcion = "Sí objeto de impuesto." },
                new Item { ID = "03", Descripcion = "Sí objeto del impuesto y no obligado al desglose." },
                new Item { ID = "04", Descripcion = "Sí objeto del impuesto y no causa impuesto." }
            };
        }
    }
}
