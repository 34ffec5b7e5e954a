/*
 * Forwards update and Exportar to a wrapped iMethods. AllowExport is its own property and never
 * reaches the wrapped instance.
 */
namespace welviza.engine.fael
{
    public class cMethods : iMethods
    {
        private iMethods m = null;
        public cMethods(iMethods me)
        {
            this.m = me;
        }

        public void update()
        {
            m.update();
        }

        public bool Exportar()
        {
            return m.Exportar();
        }

        public bool AllowExport { get; set; }
    }
}
