/*
 * Cancellation states whose names are parsed from the engine's status text.
 */
namespace welviza.servicios.timbrado
{
    public enum Estatus
    {
        Pendiente, Cancelado, Rechazado, NoCancelado
    } 
}
