/*
 * Contract for the add and edit dialogs that cDialogs forwards to.
 */
using Welviza.Driver;
using Welviza.Driver.Core;

namespace welviza.engine.fael
{
    public interface iDialogs
    {
        bool controlAdd(cConfig.TipoCFDI tipo);
        bool controlEdit(Entity entidad);
    }
}
