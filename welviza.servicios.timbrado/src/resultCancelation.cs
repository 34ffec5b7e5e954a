/*
 * Holds the status and message copied from the engine after a cancellation.
 */
namespace welviza.servicios.timbrado
{
    public class resultCancelation
    {
        public string message { set; get; }
        public Estatus estatus { set; get; }
    }
}
