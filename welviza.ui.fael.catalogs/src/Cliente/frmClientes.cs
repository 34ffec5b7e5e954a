/*
 * A customer catalog form that loads rows from the "qryClientes" query through the Driver into a
 * read-only grid, and lets the user add, edit, delete and export them. Adding and editing hand the
 * dialog work to the injected ICliente implementation, and the grid is reloaded only when that
 * call returns true. Editing and deleting identify the record by the hidden sys_pk column of the
 * grid's current row. Driver failures come back as false or null, are turned into exceptions
 * carrying driver.LastError, and each method's catch shows them in a message box. update and
 * Exportar are iMethods members, so a host can refresh or export this grid.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Welviza.Driver;
using Welviza.Driver.Core;
using welviza.engine.fael;
using welviza.entityframework.fael;

namespace welviza.ui.fael.catalogs.Cliente
{
    public partial class frmClientes : Form, iMethods
    {
        #region Variables Globales //------------------------------------------------
        /// <summary>
        /// Shared by grid loading, record loading and deletion, and passed on to every ICliente
        /// call.
        /// </summary>
        private Driver driver;
        private GlobalConfig global;
        /// <summary>
        /// Supplies the add and edit dialogs; its boolean result decides whether the grid is
        /// reloaded.
        /// </summary>
        private interfaces.ICliente iCliente;
        #region  ***  Boleans  ***//
        #endregion
        #region  ***  enteros  ***//
        #endregion
        #region  ***  Cadenas  ***//
        #endregion
        #region bd
        #endregion
        #endregion

        #region Constructores //-----------------------------------------------------
        public frmClientes(Driver dvr, GlobalConfig global, interfaces.ICliente iCliente)
        {
            InitializeComponent();
            // Assigned in the constructor, before the Load event can run CargarClientes, which
            // needs driver.
            driver = dvr;
            this.global = global;
            this.iCliente = iCliente;
        }
        #endregion

        #region Eventos //-----------------------------------------------------------

        #region  ***  Interfaces  ***//
        /// <summary>Metodo de la interfaz que actualiza datos del formulario</summary>
        /// <returns>void</returns>
        public void update()
        {
            // Refreshing means rebuilding the whole grid from the query.
            this.CargarClientes();
        }
        /// <summary>Metodo de la interfaz que exporta los datos de la grilla a Excel</summary>
        /// <returns>Boolean</returns>
        public Boolean Exportar()
        {
            try
            {
                Telerik.WinControls.UI.Export.ExportToExcelML excelExporter = new Telerik.WinControls.UI.Export.ExportToExcelML(dtgClientes);
                // Hidden columns such as sys_pk are left out of the exported file.
                excelExporter.HiddenColumnOption = Telerik.WinControls.UI.Export.HiddenOption.DoNotExport;
                SaveFileDialog dlgSave = new SaveFileDialog() { FileName = "Clientes", Filter = "Documento de Excel *.xls|*.xls" };
                // If the user cancels the dialog, nothing is written but the method still returns
                // true; false comes only from an exception.
                if (dlgSave.ShowDialog() == DialogResult.OK)
                {
                    // Grid formatting is written into the file along with the values.
                    excelExporter.ExportVisualSettings = true;
                    excelExporter.RunExport(dlgSave.FileName);
                    cFunctions.msg("Archivo exportado correctamente.", MessageBoxIcon.Asterisk);
                }
                dlgSave.Dispose();
                dlgSave = null;
                return true;
            }
            catch (Exception ex) { cFunctions.msg("Error al exportar archivo." + Environment.NewLine + ex.Message, MessageBoxIcon.Error); return false; }
        }
        /// <summary>
        /// Export is always reported as available, and the setter discards any value given to it.
        /// </summary>
        public Boolean AllowExport { get { return true; } set { } }
        #endregion

        /// <summary>Al cargar formulario carga los datos de los clientes</summary>
        /// <returns>void</returns>
        private void frmClientes_Load(object sender, EventArgs e)
        {
            this.CargarClientes();
            // Turns off the right-click menus on cells and column headers once the data is bound.
            dtgClientes.MasterGridViewTemplate.AllowCellContextMenu = dtgClientes.MasterGridViewTemplate.AllowColumnHeaderContextMenu = false;
        }
        /// <summary>Metodo para la carga de los datos de los clientes en la grilla</summary>
        /// <returns>void</returns>
        private void CargarClientes()
        {
            try
            {
                // The grid is emptied before the query runs, so a failed load leaves it blank
                // rather than showing old rows.
                this.dtgClientes.DataSource = null;
                this.dtgClientes.Rows.Clear();
                Parameters parametros = new Parameters();
                DataTable dt = driver.DataTable("qryClientes", parametros);
                // The driver signals failure with a null table, and LastError is rethrown so the
                // catch below reports it.
                if (dt == null) { throw new ArgumentException(driver.LastError); }
                dtgClientes.DataSource = dt;
                parametros = null;
            }
            catch (Exception ex) { cFunctions.msg("Error al cargar clientes.\r\n" + ex.Message, MessageBoxIcon.Error); }
        }
        /// <summary>Evento al dar clic en el botón nuevo</summary>
        /// <returns>void</returns>
        private void btnNuevo_Click(object sender, EventArgs e)
        {
            this.agregar();
        }
        /// <summary>Metodo para abrir el formulario para agregar nuevo cliente</summary>
        /// <returns>Boolean</returns>
        private Boolean agregar()
        {
            try
            {
                // The grid is reloaded only when Agregar reports true; this method returns true
                // either way unless an exception occurs.
                if (iCliente.Agregar(driver)) 
                { 
                    this.CargarClientes();
                }
                return true;
            }
            catch (Exception ex) { cFunctions.msg("Error al agregar cliente.\r\n" + ex.Message, MessageBoxIcon.Error); return false; }
        }
        /// <summary>Evento al dar clic en el botón editar</summary>
        /// <returns>void</returns>
        private void btnEditar_Click(object sender, EventArgs e)
        {
            this.editar();
        }
        /// <summary>Metodo para abrir el formulario para editar cliente</summary>
        /// <returns>Boolean</returns>
        private Boolean editar()
        {
            //* Validaciones
            try
            {
                // Without a selected row there is no record to edit, so the user is told and
                // nothing opens.
                if (dtgClientes.SelectedRows.Count < 1)
                {
                    cFunctions.msg("Es necesario que seleccione un cliente.", MessageBoxIcon.Information);
                    return false;
                }
                // The key comes from CurrentRow; the sys_pk column is hidden but still holds the
                // value.
                int sys_pk = Convert.ToInt32(dtgClientes.CurrentRow.Cells["sys_pk"].Value);
                cliente dataCliente = new cliente();
                // Load fills the entity by primary key and returns false on failure.
                if (!driver.Load(dataCliente, sys_pk)) { dataCliente = null; throw new ArgumentException(driver.LastError); }
                // The address is loaded only when the customer points to one with a positive key;
                // with a key of 0 Editar gets the customer with its address object not loaded from
                // the database.
                if (dataCliente.idomicilio.sys_pk > 0 && !driver.Load(dataCliente.idomicilio, dataCliente.idomicilio.sys_pk)) { dataCliente = null; throw new ArgumentException(driver.LastError); }
                if (iCliente.Editar(driver, dataCliente))
                {
                    this.CargarClientes();
                }
                return true;
            }
            catch (Exception ex) { cFunctions.msg("Error al editar cliente.\r\n" + ex.Message, MessageBoxIcon.Error); return false; }
        }
        /// <summary>Evento al dar doble clic en la grilla sobre un registro</summary>
        /// <returns>void</returns>
        private void dtgClientes_CellDoubleClick(object sender, Telerik.WinControls.UI.GridViewCellEventArgs e)
        {
            // A double click takes the same path as the Edit button, including the selection
            // check.
            this.editar();
        }
        /// <summary>Evento al dar clic en el botón eliminar</summary>
        /// <returns>void</returns>
        private void btnEliminar_Click(object sender, EventArgs e)
        {
            this.eliminar();
        }
        /// <summary>Metodo para eliminar cliente</summary>
        /// <returns>Boolean</returns>
        private Boolean eliminar()
        {
            try
            {
                if (dtgClientes.SelectedRows.Count < 1)
                {
                    cFunctions.msg("Es necesario que seleccione un cliente.", MessageBoxIcon.Information);
                    return false;
                }
                // Answering No cancels with no change and returns false.
                if (MessageBox.Show("¿Desea eliminar el registro seleccionado?\r\nEste proceso es irreversible.", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) { return false; }
                int sys_pk = Convert.ToInt32(dtgClientes.CurrentRow.Cells["sys_pk"].Value);
                // Deletion goes through the driver's LogicalDelete on table "cliente" for this
                // key; a false result carries LastError into the catch.
                if (!driver.LogicalDelete("cliente", sys_pk, 2)) { throw new ArgumentException(driver.LastError); }
                cFunctions.msg("Cliente eliminado correctamente.", MessageBoxIcon.Information);
                // The grid is reloaded after the confirmation message so the deleted customer no
                // longer appears.
                this.CargarClientes();
                return true;
            }
            catch (Exception ex) { cFunctions.msg("Error al eliminar cliente.\r\n" + ex.Message, MessageBoxIcon.Error); return false; }
        }

        #endregion

        #region Componentes //-------------------------------------------------------

        #endregion
    }
}
