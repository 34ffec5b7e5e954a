/*
 * Wraps another iDialogs and forwards controlAdd and controlEdit to it, returning its results. A
 * null wrapped instance fails on the first call.
 */
using Welviza.Driver.Core;

namespace welviza.engine.fael
{
    public class cDialogs : iDialogs
    {
        private iDialogs dialog = null;
        public cDialogs(iDialogs d)
        {
            this.dialog = d;
        }

        public bool controlAdd(cConfig.TipoCFDI tipo)
        {
            return this.dialog.controlAdd(tipo);
        }

        public bool controlEdit(Entity entidad)
        {
            return this.dialog.controlEdit(entidad);
        }
    }
}
