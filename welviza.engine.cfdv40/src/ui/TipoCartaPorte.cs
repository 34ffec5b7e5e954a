/*
 * Pairs a display text with an integer code so one combo-box item carries both; neither changes
 * after construction.
 */
namespace welviza.engine.cfdv40.ui
{
    internal class TipoCartaPorte
    {
        private string descripcion = string.Empty;

        private int id;

        public string Descripcion => descripcion;
        public int ID => this.id;

        public TipoCartaPorte(string descripcion, int id)
        {
            this.descripcion = descripcion;
            this.id = id;
        }
    }
}
