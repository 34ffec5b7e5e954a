/*
 * Lists pending CFDI cancellation requests and submits them to the stamping service. The
 * constructor loads the grid from the "qryCancelations" data table through the driver. The
 * Actualizar button runs UpdateAll, which sends each row to docfd.CancelarTimbreSAT2022, writes
 * the result back through driver commands and a saved cancelaciones record, then reloads the grid.
 * The iMethods members turn export off and route update to the same reload.
 */
using System;
using System.Windows.Forms;
using welviza.engine.fael;

namespace welviza.engine.cfdv40.ui {
    public partial class dlgCancelaciones : Form, welviza.engine.fael.iMethods {
        private Welviza.Driver.Driver driver;
        private welviza.engine.fael.GlobalConfig GlobalConfig;
        private welviza.entityframework.fael.emisor emisor;

        public dlgCancelaciones(Welviza.Driver.Driver _driver, welviza.engine.fael.GlobalConfig GlobalConfig, welviza.entityframework.fael.emisor emisor) {
            this.InitializeComponent();
            driver = _driver;
            this.GlobalConfig = GlobalConfig;
            this.emisor = emisor;
            // The grid is filled here, before the form is shown; the Load handler does nothing.
            this.CargarCancelaciones();
        }

        private void dlgCancelaciones_Load(object sender, EventArgs e) {
        }

        private void CargarCancelaciones() {
            try {
                var dt = driver.DataTable("qryCancelations");
                // A null table becomes an exception carrying the driver's LastError, so the catch
                // below shows that text and the grid keeps its previous contents.
                if (dt == null) {
                    throw new ArgumentException(this.driver.LastError);
                }

                this.dtgSolicitudes.DataSource = dt;
                // Relies on the query returning a "fecha" column; the configured date format is
                // applied only to the displayed value.
                this.dtgSolicitudes.Columns["fecha"].FormatString = this.GlobalConfig.formatoFecha;
                dt = null;
            } catch (Exception ex) {
                cFunctions.msg("Error al cargar lista de cancelaciones." + Environment.NewLine + ex.Message, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Export is always reported as off, and assigned values are ignored.
        /// </summary>
        public Boolean AllowExport {
            get { return false; }
            set { }
        }

        public Boolean Exportar() {
            return true;
        }

        public void update() {
            this.CargarCancelaciones();
        }

        private void btnUpdate_Click(object sender, EventArgs e) {
            this.UpdateAll();
        }

        private void UpdateAll() {
            try {
                // Returns before docfd is built, so an empty list never reaches the stamping
                // service.
                if (dtgSolicitudes.Rows.Count < 1) {
                    cFunctions.msg("No se encontrarón solicitudes pendientes.", MessageBoxIcon.Information);
                    return;
                }

                docfd doc = new docfd(cConfig.pathrepository + "\\SAT", GlobalConfig.RutaFacturas, GlobalConfig.RutaCertificado, GlobalConfig.RutaKey, GlobalConfig.ContraseniaPrivateKey, cConfig.pathrepository, this.GlobalConfig.ServidorTimbrado, cConfig.FromApp);

                Cursor.Current = Cursors.WaitCursor;
                int i = 0;
                Welviza.Driver.Core.Parameters param = null;

                foreach (Telerik.WinControls.UI.GridViewRowInfo row in this.dtgSolicitudes.Rows) {
                    int fk = Convert.ToInt32(row.Cells["pk_cfdi"].Value);
                    String xml = row.Cells["xmlcfdi64"].Value.ToString();
                    String uuid = row.Cells["foliosat"].Value.ToString();
                    String motivo = row.Cells["motivoCancelacion"].Value.ToString();
                    // A null or DBNull substitution folio is sent as an empty string.
                    String folioSustitucion = row.Cells["folioSustitucion"].Value == null || row.Cells["folioSustitucion"].Value == DBNull.Value ? "" : row.Cells["folioSustitucion"].Value.ToString();

                    doc.CancelarTimbreSAT2022(Convert.ToDateTime(row.Cells["fecha"].Value), this.emisor.rfc, uuid, xml, GlobalConfig.TimbreUsuario, GlobalConfig.TimbreSucursal, GlobalConfig.TimbrePWD, GlobalConfig.ContraseniaPrivateKey, GlobalConfig.RutaCertificado, GlobalConfig.RutaKey, motivo, folioSustitucion);

                    // When there is no result, the row is skipped and nothing is written for it.
                    if (doc.resultCancel != null) {
                        // Every status except NoCancelado marks the request with cmdCancelations,
                        // saves a cancelaciones record and shows the status in the row. Only
                        // Cancelado also runs cmdUpdateCancel and adds to the count. For example,
                        // with one Cancelado row, one row with another status and one NoCancelado
                        // row, i ends at 1.
                        if (doc.resultCancel.estatus != Estatus.NoCancelado) {
                            param = new Welviza.Driver.Core.Parameters();
                            param.Add("pk", fk);

                            this.driver.Execute("cmdCancelations", param);
                            var o = new entityframework.fael.cancelaciones();
                            o.estatus = doc.resultCancel.estatus.ToString();
                            o.mensaje = doc.resultCancel.message;
                            o.fk_cfdi = fk;
                            this.driver.Save(o);

                            row.Cells["mensaje"].Value = doc.resultCancel.message;
                            row.Cells["estatus"].Value = doc.resultCancel.estatus.ToString();

                            if (doc.resultCancel.estatus == Estatus.Cancelado) {
                                this.driver.Execute("cmdUpdateCancel", param);
                                i++;
                            }
                        } else {
                            // A refused cancellation only stores the service message against the
                            // CFDI key.
                            param = new Welviza.Driver.Core.Parameters();
                            param.Add("pk", fk);
                            param.Add("msg", doc.resultCancel.message);

                            this.driver.Execute("cmdMsgCancelations", param);
                        }
                    }
                }

                doc = null;
                cFunctions.msg("Actualización finalizada correctamente. " + i.ToString() + " comprobante(s) cancelado(s).", MessageBoxIcon.Information);
                // Reloading replaces the cell values set above with whatever the query now
                // returns.
                this.update();
            } catch (Exception ex) {
                Cursor.Current = Cursors.Default;
                cFunctions.msg("Error al consultar solicitudes pendientes." + Environment.NewLine + ex.Message, MessageBoxIcon.Error);
            }
        }
    }
}
