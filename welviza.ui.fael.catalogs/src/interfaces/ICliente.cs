namespace welviza.ui.fael.catalogs.interfaces
{
    /// <summary>Editor de clientes que el programa entrega a frmClientes.</summary>
    public interface ICliente
    {
        /// <summary>Captura un cliente nuevo; true cuando se guardó.</summary>
        bool Agregar(Welviza.Driver.Driver driver);

        /// <summary>Modifica el cliente (con su domicilio cargado); true cuando se guardó.</summary>
        bool Editar(Welviza.Driver.Driver driver, welviza.entityframework.fael.cliente c);
    }
}
