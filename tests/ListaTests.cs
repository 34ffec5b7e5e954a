/*
 * Runs UI tests of the invoice list window, plus one test of the clients catalog. Each test starts
 * the whole program through Principal.Abrir and seeds invoices through a second database
 * connection with Factura. It then drives the frmComprobante list: month and year tabs, row
 * painting, saved grouping, export, delete, manual cancel, the editor menu items, the inline
 * filter, switching issuer and the rebuild after stamping. Invoices saved from the test reach the
 * list only when the list reloads, so most tests call fc.update() before they select or count
 * rows. Tests that reopen the program pass false the second time so Preparar keeps the database
 * and profile, which checks what survives a restart.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using welviza.engine.cfdv40.ui;
using welviza.engine.fael;
using welviza.entityframework.fael;
using welviza.ui.controls;
using welviza.ui.fael.catalogs;
using welviza.ui.fael.catalogs.Cliente;
using welviza.ui.fael.catalogs.Comprobantes;
using Welviza.Driver;
using Welviza.Driver.Core;
using Xunit;

namespace fael.Tests
{
    public class ListaTests
    {
        /// <summary>
        /// Builds an invoice with CfdiTests.Factura and overrides its date and folio. It then saves
        /// it and fails the test with the driver's last error if the save fails. The date decides
        /// which month and year tab will show the invoice.
        /// </summary>
        static cfd2 Factura(Driver driver, DateTime fecha, string folio)
        {
            cfd2 cfd = CfdiTests.Factura(driver, 2);
            cfd.fecha = fecha;
            cfd.folio = folio;
            Assert.True(driver.Save(cfd), driver.LastError);
            return cfd;
        }

        [Fact]
        public void Lista_FiltraPorMesYAnioYMuestraTotalesEImpuestosLocales()
        {
            Principal.Abrir(f =>
            {
                Driver driver = Principal.Base();
                // Three invoices are set so each filter drops one. The first is in month 3 of the
                // newer year, the second in month 4 of the same year, and the third in month 3 of
                // the year before.
                cfd2 marzo = Factura(driver, new DateTime(2026, 3, 10, 9, 0, 0), "1");
                Factura(driver, new DateTime(2026, 4, 1, 9, 0, 0), "2");
                Factura(driver, new DateTime(2025, 3, 10, 9, 0, 0), "3");
                // A local tax is attached to the month 3 invoice after its first save and saved
                // again. The status line later has to show it as a bracketed entry with its name.
                impuestoslocales local = new impuestoslocales();
                local.impuesto = "ISH"; local.importe = 12; local.tasa = 3; local.traslado = true;
                marzo.impuestoslocales = new List<Entity> { local };
                Assert.True(driver.Save(marzo), driver.LastError);

                frmComprobante fc = Principal.Documento<frmComprobante>(f);
                ControlTab tab = Ui.Campo<ControlTab>(fc, "Tab");
                RadGridView lista = Principal.Lista(fc);
                // Month 3 leaves only the first invoice (1 row). Month 0 shows the whole year, so
                // the month 4 invoice joins (2 rows). Switching to the earlier year with month
                // still 0 leaves only the third invoice (1 row).
                tab.DrawYears(2025, 2026);
                tab.Mes = 3;
                Assert.Equal(1, lista.Rows.Count);
                tab.Mes = 0;
                Assert.Equal(2, lista.Rows.Count);
                tab.Year = 2025;
                Assert.Equal(1, lista.Rows.Count);
                // Year and month are set back so the month 3 invoice is in the list again before
                // Elegir looks for its row.
                tab.Year = 2026;
                tab.Mes = 3;
                Principal.Elegir(lista, marzo.sys_pk);
                // The status label is filled from the current row, so it has to be read after the
                // row is selected.
                string estado = Ui.Item(fc, "lblStatus").Text;
                Assert.Contains("Subtotal", estado);
                Assert.Contains("Total", estado);
                Assert.Contains("[ISH:", estado);
            });
        }

        [Fact]
        public void Lista_PintaLaFilaYElColorSeConserva()
        {
            Principal.Abrir(f =>
            {
                Driver driver = Principal.Base();
                cfd2 cfd = Factura(driver, DateTime.Now, "5");
                frmComprobante fc = Principal.Documento<frmComprobante>(f);
                // Reloads the list so the invoice saved through the other connection has a row to
                // select.
                fc.update();
                Principal.Elegir(Principal.Lista(fc), cfd.sys_pk);
                // Queues red's ARGB value, as text, as the answer to the next dialog the paint
                // command opens. The same text is expected later in the color column.
                UiDialogos.ElegirRuta(System.Drawing.Color.Red.ToArgb().ToString());
                Ui.Menu(fc, "btnPaint");
                // A second reload shows that the color was stored and read back, not only set on
                // the row in memory.
                fc.update();
                RadGridView lista = Principal.Lista(fc);
                Assert.Equal(System.Drawing.Color.Red.ToArgb().ToString(), Convert.ToString(lista.Rows[0].Cells["color"].Value));
                // Takes the first read-only row of the inner grid, which here is the only invoice
                // row, and checks that its background really is red.
                DataGridViewRow fila = Ui.Controles<DataGridView>(lista).First().Rows.Cast<DataGridViewRow>().First(r => r.ReadOnly);
                Assert.Equal(System.Drawing.Color.Red.ToArgb(), fila.DefaultCellStyle.BackColor.ToArgb());
            });
        }

        [Fact]
        public void Lista_ConservaLaAgrupacionAlReiniciar()
        {
            Principal.Abrir(f =>
            {
                Factura(Principal.Base(), DateTime.Now, "6");
                frmComprobante fc = Principal.Documento<frmComprobante>(f);
                fc.update();
                // The grouping is set on the master template in the first run. The program keeps
                // it when it closes, and the second run reads it back.
                GridViewTemplate t = Principal.Lista(fc).MasterGridViewTemplate;
                t.GroupByExpressions.Clear();
                t.GroupByExpressions.Add(new GridGroupByExpression("serie as serie format \"Serie: {1}\" Group By serie"));
            });
            // Declared outside the lambdas so the value gathered during the second run can be
            // asserted after that run returns.
            string grupos = null;
            // false skips Preparar, so the profile and data from the first run are still there.
            Principal.Abrir(f =>
            {
                frmComprobante fc = Principal.Documento<frmComprobante>(f);
                // La lista pone la agrupación guardada al cargarse, que puede llegar después que la ventana principal.
                for (int i = 0; i < 30 && Principal.Lista(fc).MasterGridViewTemplate.GroupByExpressions.Count == 0; i++)
                {
                    // Pumps messages so the list's pending load can run. The loop gives up after
                    // 30 passes of 100 ms, about 3 seconds.
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                }
                // Each grouping becomes "field:header". A single grouping on serie with header
                // Serie therefore gives "serie:Serie".
                grupos = string.Join(",", Principal.Lista(fc).MasterGridViewTemplate.GroupByExpressions.Select(g => g.SelectFields[0].FieldName + ":" + g.SelectFields[0].HeaderText));
                // Clears the grouping before this run closes, so the grouping the program keeps
                // afterwards is empty.
                Principal.Lista(fc).MasterGridViewTemplate.GroupByExpressions.Clear();
            }, false);
            Assert.Equal("serie:Serie", grupos);
        }

        [Fact]
        public void Lista_ExportaEliminaYCancelaManualmente()
        {
            Principal.Abrir(f =>
            {
                Driver driver = Principal.Base();
                cfd2 borrar = Factura(driver, DateTime.Now, "7");
                cfd2 cancelar = Factura(driver, DateTime.Now, "8");
                frmComprobante fc = Principal.Documento<frmComprobante>(f);
                fc.update();

                // A unique temporary path, so earlier runs cannot leave a file that the assertions
                // would read.
                string archivo = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xls");
                UiDialogos.ElegirRuta(archivo);
                // The export command lives on the main window's menu, not on the list document.
                Ui.Menu(f, "btnExportar");
                string excel = File.ReadAllText(archivo);
                // The output must be a spreadsheet XML file that holds the list's data but not the
                // xml64 column.
                Assert.Contains("urn:schemas-microsoft-com:office:spreadsheet", excel);
                Assert.Contains("KARLA FUENTE NOLASCO", excel);
                Assert.DoesNotContain("xml64", excel);

                Principal.Elegir(Principal.Lista(fc), borrar.sys_pk);
                Ui.Menu(fc, "btnEliminar");
                // After deleting, no row of the list may still carry the deleted invoice's key.
                Assert.DoesNotContain(Principal.Lista(fc).Rows, r => Convert.ToInt32(r.Cells["sys_pk"].Value) == borrar.sys_pk);

                Principal.Elegir(Principal.Lista(fc), cancelar.sys_pk);
                Ui.Menu(fc, "tsCancel");
                // Reloads the invoice into a new entity so the cancel flag is checked as stored,
                // not as held by the form.
                cfd2 leido = new cfd2();
                driver.Load(leido, cancelar.sys_pk);
                Assert.True(leido.canceladoSAT);
            });
        }

        [Fact]
        public void Lista_AbreElEditorParaNuevoYParaNuevoIgualA()
        {
            List<string> editores = new List<string>();
            Principal.Abrir(f =>
            {
                cfd2 cfd = Factura(Principal.Base(), DateTime.Now, "9");
                frmComprobante fc = Principal.Documento<frmComprobante>(f);
                fc.update();
                // Records each editor that opens as "title|folio|line count" and then closes it,
                // so the menu call returns.
                Action<frmCFDI> anotar = e => { editores.Add(e.Text + "|" + Ui.Control<TextBox>(e, "txtFolio").Text + "|" + Ui.Control<DataGridView>(e, "dgvLineas").Rows.Count); e.Close(); };
                // A handler is registered before each menu call because each call opens a new
                // editor.
                Ui.Cuando<frmCFDI>(anotar);
                Ui.Menu(fc, "btnNewComprobante");
                Ui.Cuando<frmCFDI>(anotar);
                Ui.Menu(fc, "btnNotaCredito");
                // Copying needs a current row. The copy then carries that invoice's lines, which
                // gives 3 lines in the third record, while the new documents start with 0.
                Principal.Elegir(Principal.Lista(fc), cfd.sys_pk);
                Ui.Cuando<frmCFDI>(anotar);
                Ui.Menu(fc, "tsCopy");
                // Cancellations open as a document in the main window rather than a modal editor,
                // so no handler is needed.
                Ui.Menu(fc, "btnCancelaciones");
                Assert.NotNull(Principal.Documento<dlgCancelaciones>(f));
            });
            Assert.Equal(new[] { "Factura nuevo|1|0", "Nota de crédito nuevo|1|0", "Factura (copia)|1|3" }, editores);
        }

        /// <summary>Las filas que muestra la cuadrícula (la fila de filtro es la primera).</summary>
        static int Visibles(frmComprobante fc)
        {
            // Subtracts the filter row from the grid's row count. For example, 3 grid rows mean 2
            // invoices are shown.
            return Ui.Controles<DataGridView>(Principal.Lista(fc)).First().Rows.Count - 1;
        }

        [Fact]
        public void Lista_AbreConVariasFacturasDelMesYSigueConUnFiltroSinCoincidencias()
        {
            int filtrada = -1, sinFiltro = -1, alAbrir = -1;
            Principal.Abrir(f =>
            {
                Driver driver = Principal.Base();
                Factura(driver, DateTime.Now, "11");
                Factura(driver, DateTime.Now, "12");
                frmComprobante fc = Principal.Documento<frmComprobante>(f);
                fc.update();
                DataGridView dg = Ui.Controles<DataGridView>(Principal.Lista(fc)).First();
                foreach (string texto in new[] { "ZZZ", "" })
                {
                    // Puts the cursor on the receptor cell of the filter row, row 0, and types the
                    // filter text into its editor.
                    dg.CurrentCell = dg.Rows[0].Cells["receptor"];
                    dg.BeginEdit(true);
                    dg.EditingControl.Text = texto;
                    // ProcessDataGridViewKey is called through Ui.Llamar with Enter, which applies
                    // the filter the same way a key press would.
                    Ui.Llamar(dg, "ProcessDataGridViewKey", new KeyEventArgs(Keys.Enter));
                    // Lets the filter finish before counting. "ZZZ" matches nothing (0 rows), and
                    // the empty text restores both invoices (2 rows).
                    Application.DoEvents();
                    if (texto == "ZZZ") filtrada = Visibles(fc); else sinFiltro = Visibles(fc);
                }
            });
            // Reopens without Preparar. Both invoices must show again, so the cleared filter is
            // what was kept.
            Principal.Abrir(f => alAbrir = Visibles(Principal.Documento<frmComprobante>(f)), false);
            Assert.Equal(new[] { 0, 2, 2 }, new[] { filtrada, sinFiltro, alAbrir });
        }

        [Fact]
        public void Lista_CambiarEmisorConVariasFacturasMuestraLaLista()
        {
            int filas = -1;
            Principal.Abrir(f =>
            {
                Driver driver = Principal.Base();
                Factura(driver, DateTime.Now, "13");
                Factura(driver, DateTime.Now, "14");
                // Switching issuer shows the connection and login dialogs again, so they need
                // handlers of their own.
                Ui.Cuando<welviza.ui.fael.session.dlgConectarXP>(ProgramaTests.Conectar);
                Ui.Cuando<welviza.ui.fael.session.dlgSession>(ProgramaTests.Entrar);
                Ui.Menu(f, "btnCambiarEmisor");
                // Refresh forces a layout, so DisplayedRowCount counts the rows actually drawn.
                // One is subtracted for the filter row.
                f.Refresh();
                filas = Ui.Controles<DataGridView>(Principal.Lista(Principal.Documento<frmComprobante>(f))).First().DisplayedRowCount(false) - 1;
            });
            Assert.Equal(2, filas);
        }

        [Fact]
        public void Lista_SeRehaceEnSuHiloAlCerrarLaVentanaDeTimbrado()
        {
            Servidores.Iniciar();
            int ajenas = 0;
            Principal.Abrir(f =>
            {
                frmComprobante fc = Principal.Documento<frmComprobante>(f);
                RadGridView lista = Principal.Lista(fc);
                // InvokeRequired is true only when the event is raised from a thread other than
                // the grid's. Each such formatting pass is counted, and the test expects none.
                lista.RowFormatting += (s, e) => { if (lista.InvokeRequired) ajenas++; };
                string xml;
                TimbradoTests.Timbrar(fc, TimbradoTests.Sellada(Principal.Base(), 2, out xml).sys_pk);
                // Waits until every stamping viewer has closed, so the list rebuild that closing
                // triggers happens inside the test.
                while (Application.OpenForms.OfType<dlgView>().Any())
                    Application.DoEvents();
            });
            Assert.Equal(0, ajenas);
        }

        [Fact]
        public void Clientes_AgregaEditaEliminaYExporta()
        {
            Principal.Abrir(f =>
            {
                Ui.Menu(f, "btnClientes");
                frmClientes fcl = Principal.Documento<frmClientes>(f);
                RadGridView lista = Ui.Campo<RadGridView>(fcl, "dtgClientes");
                // The catalog starts with two clients, so adding one has to give 3 rows and
                // deleting it has to give 2 again.
                Assert.Equal(2, lista.Rows.Count);
                Ui.Cuando<dlgCliente>(d =>
                {
                    Ui.Control<TextBox>(d, "txtCodigo").Text = "C100";
                    Ui.Control<TextBox>(d, "txtNombre").Text = "FERRETERIA DEL CENTRO";
                    Ui.Control<TextBox>(d, "txtRFC").Text = "FCE010101AB1";
                    Ui.Control<TextBox>(d, "txtCP").Text = "44100";
                    Ui.Control<ComboBox>(d, "cmbUso").SelectedValue = "G01";
                    Ui.Control<ComboBox>(d, "cmbRegimen").SelectedValue = "601";
                    Ui.Clic(d, "btnAceptar");
                    // If the dialog is still open after Aceptar, for example because validation
                    // rejected a field, Cancelar closes it so the test cannot hang. The recorded
                    // messages then explain the failed count.
                    if (d.DialogResult == DialogResult.None) Ui.Clic(d, "btnCancelar");
                });
                Ui.Menu(fcl, "btnNuevo");
                Assert.True(3 == lista.Rows.Count, string.Join(" | ", Ui.Mensajes));
                // Finds the new row by its code rather than its position, because the grid can
                // sort the rows.
                GridViewRowInfo nuevo = lista.Rows.First(r => r.Cells["codigo"].Value.ToString() == "C100");
                Assert.False(string.IsNullOrEmpty(nuevo.Cells["estado"].Value.ToString()));

                Principal.Elegir(lista, Convert.ToInt32(nuevo.Cells["sys_pk"].Value));
                Ui.Cuando<dlgCliente>(d =>
                {
                    Assert.Equal("FCE010101AB1", Ui.Control<TextBox>(d, "txtRFC").Text);
                    Ui.Control<TextBox>(d, "txtNombre").Text = "FERRETERIA DEL NORTE";
                    Ui.Clic(d, "btnAceptar");
                    if (d.DialogResult == DialogResult.None) Ui.Clic(d, "btnCancelar");
                });
                Ui.Menu(fcl, "btnEditar");
                Assert.Contains(lista.Rows, r => r.Cells["nombre"].Value.ToString() == "FERRETERIA DEL NORTE");

                string archivo = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xls");
                UiDialogos.ElegirRuta(archivo);
                Ui.Menu(f, "btnExportar");
                Assert.Contains("FERRETERIA DEL NORTE", File.ReadAllText(archivo));

                // Looks the row up again after the edit, because the rows are rebuilt from the
                // data.
                Principal.Elegir(lista, Convert.ToInt32(lista.Rows.First(r => r.Cells["codigo"].Value.ToString() == "C100").Cells["sys_pk"].Value));
                Ui.Menu(fcl, "btnEliminar");
                Assert.Equal(2, lista.Rows.Count);
            });
        }
    }
}
