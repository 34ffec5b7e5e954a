/*
 * A client picker dialog: the constructor fills the grid from the driver's "qryClientes" table,
 * and OK or a double-clicked cell copies the current row's sys_pk, rfc and nombre into the public
 * properties and closes with DialogResult.OK.
 */
using System;
using System.Windows.Forms;
using System.Data;

using welviza.engine.fael;
using welviza.engine.cfd.tools;

namespace welviza.engine.cfdv40.ui {
  public partial class dlgBuscaCliente : Form {
    Welviza.Driver.Driver driver;

    public int pkSeleccionado { get; private set; }
    public string RFC { get; private set; }
    public string Nombre { get; private set; }
    public dlgBuscaCliente(Welviza.Driver.Driver dvr) {
      InitializeComponent();

      driver = dvr;

      // The query runs in the constructor, before the dialog is shown; a failure shows a message
      // and leaves the grid empty.
      loadClients();
    }

    private void dlgBuscaCliente_Load(object sender, EventArgs e) { }

    private void loadClients() {
      try {
        dtgClientes.DataSource = null;
        dtgClientes.Rows.Clear();

        var xp = new Welviza.Driver.Core.Parameters();
        DataTable dt = driver.DataTable("qryClientes", xp);
        // A null table becomes an exception carrying driver.LastError, so the catch reports the
        // driver's message.
        if (dt == null) {
          throw new ArgumentException(driver.LastError);
        }
        dtgClientes.DataSource = dt;
        xp = null;
      } catch (Exception xe) {
        cFunctions.msg("Error al cargar clientes.\r\n" + xe.Message, icon: MessageBoxIcon.Error);
      }
    }

    private void btnCancel_Click(object sender, EventArgs e) {
      this.DialogResult = DialogResult.Cancel;
    }

    private void btnOk_Click(object sender, EventArgs e) {
      onOk();
    }
    private void onOk() {
      // With no selected row the dialog stays open and the properties are not set.
      if (dtgClientes.SelectedRows.Count == 0) {
        cFunctions.msg("Seleccione el cliente.", MessageBoxIcon.Information);
        this.dtgClientes.Focus();
        return;
      }

      // The hidden sys_pk column is still bound, so its value can be read by name.
      pkSeleccionado = Convert.ToInt32( dtgClientes.CurrentRow.Cells["sys_pk"].Value );
      RFC = dtgClientes.CurrentRow.Cells["rfc"].Value.ToString();
      Nombre = dtgClientes.CurrentRow.Cells["nombre"].Value.ToString();
      this.DialogResult = DialogResult.OK;
    }

    private void dtgClientes_CellDoubleClick(object sender, Telerik.WinControls.UI.GridViewCellEventArgs e) {
      onOk();
    }
  }
}
