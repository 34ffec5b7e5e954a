/*
 * Contract for the update and export actions that cMethods forwards to.
 */
namespace welviza.engine.fael
{
    public interface iMethods
    {
        void update();
        bool Exportar();
        bool AllowExport { get;set; }
    }
}
