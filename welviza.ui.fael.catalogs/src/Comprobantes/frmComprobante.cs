/*
 * Lists the stored electronic invoices (cfd2 records) for the year and month chosen on the tab
 * control in a Telerik grid, and runs the per-invoice actions: edit, logical delete, stamping,
 * cancellation with SAT or only locally, e-mail, export, preview and colour tagging. Every action
 * reads the grid's CurrentRow cells, so the selected row is the state they all share. Most actions
 * open with the same checks on row count, selection, xml64 presence and the timbrado flag.
 * Rendering goes through cReport.EjecutarReporte with a Parameters set built from the row,
 * SetParameter and the client's address, and its output goes to the right split panel, a viewer or
 * a file. The loading flag holds back grid reloads and group saving while the constructor draws
 * the month and year tabs. After deleting, stamping or cancelling, CargarCFDI reloads the whole
 * grid.
 */
using System;
using eReporting.Viewer.Reporting;
using welviza.engine.fael;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using Welviza.Driver.Core;
using welviza.entityframework.fael;
using welviza.engine.sat;
using System.Xml;
using welviza.ui.controls;
using Telerik.WinControls.UI;
using System.Data;
using eConnections;
using Telerik.WinControls.Data;
using System.Drawing;
using welviza.servicios.timbrado;
using System.Net.Mail;
using Telerik.WinControls;
using System.Linq;
using Telerik.WinControls.UI.Export;

namespace welviza.ui.fael.catalogs.Comprobantes
{
    public partial class frmComprobante : Form,iDialogs, iMethods
    {
        /// <summary>
        /// Data access for every query, command, Load and Save in this form. When a call returns
        /// false or null, its LastError text is what the error messages show.
        /// </summary>
        private Welviza.Driver.Driver driver;
        /// <summary>
        /// True only while the constructor runs. CargarCFDI, SeleccionarFila and saveConfig return
        /// at once while it is set, so events raised during setup neither query the database nor
        /// overwrite the saved grouping.
        /// </summary>
        private bool loading;
        /// <summary>
        /// Shared settings read throughout the form: date and currency formats, the CFDI version,
        /// file and certificate paths, stamping credentials, the SMTP account and the mail texts.
        /// </summary>
        private GlobalConfig GlobalConfig;
        /// <summary>
        /// The main form cast to iDialogs. The cast in the constructor throws InvalidCastException
        /// if main does not implement that interface.
        /// </summary>
        private iDialogs dialogs;
        /// <summary>
        /// Wraps dialogs. controlAdd and controlEdit forward to it to open the editor for a new or
        /// a loaded comprobante.
        /// </summary>
        private cDialogs cdialog;
        /// <summary>
        /// Report engine passed in by the caller. EjecutarReporte returns false on failure and
        /// leaves the reason in stLastError, which the callers show.
        /// </summary>
        private cReport Report;
        /// <summary>
        /// Per-machine settings. ViewReport 0 turns off the preview panel, and ShowEmail asks for
        /// recipients before each e-mail is sent.
        /// </summary>
        private LocalConfig local;
        /// <summary>
        /// Issuer record. Its rfc prefixes XML file names and is sent to stamping and cancellation,
        /// and its rutaformato picks the Ingreso template. It may be null, which
        /// TransmitterConfigured records.
        /// </summary>
        private emisor emisor;
        private engine.password pwd;
        /// <summary>
        /// Progress window created on the ViewMessage thread. SetMessage and ViewFinish reach it
        /// through Invoke, and their empty catch blocks drop any failure, for example when View is
        /// null.
        /// </summary>
        private dlgView View;
        /// <summary>
        /// Delegate types used with Control.Invoke, so that Finish and SetMessaje run on the
        /// progress window's own thread and not on the grid's.
        /// </summary>
        private delegate void dFinish();
        private delegate void dSetMessage(string message);
        /// <summary>
        /// Starts true. The constructor clears it when there is no emisor or the issuer's postal
        /// code is empty. While it is false, controlAdd and btnTimbrar_Click stop with a warning.
        /// </summary>
        private bool TransmitterConfigured = true;

        /// <summary>
        /// The order of steps matters. loading is set before InitializeComponent and the tab
        /// drawing, so any CargarCFDI triggered by tab value events returns early. It is then
        /// cleared so that the explicit CargarCFDI call below does the single real load. The year
        /// tab spans from CargarAnioInicial to the current year.
        /// </summary>
        public frmComprobante(Welviza.Driver.Driver _driver, GlobalConfig _GlobalConfig, Form main, cReport rpt,LocalConfig local,emisor emisor,engine.password pwd )
        {
            this.loading = true;
            this.InitializeComponent();
            this.driver = _driver;
            this.GlobalConfig = _GlobalConfig;
            this.emisor = emisor;
            this.pwd = pwd;
            this.Tab.DrawMonths(true);
            // CargarAnioInicial queries through the driver, so driver has to be assigned before
            // this line runs.
            this.Tab.DrawYears(this.CargarAnioInicial(), DateTime.Now.Year);
            // The main form is kept only as iDialogs; cDialogs wraps it for the add and edit
            // calls.
            this.dialogs = (iDialogs)main;
            this.cdialog = new cDialogs(this.dialogs);
            this.Report = rpt;
            this.loading = false;
            this.local = local;
            // First real load. It uses whatever year and month the Tab holds after DrawMonths and
            // DrawYears.
            this.CargarCFDI();
            // With ViewReport 0 the right panel is collapsed and hidden. SeleccionarFila then
            // stops after the status bar and never renders a preview.
            if (local.ViewReport == 0)
            {
                this.Contenedor.Panel2Collapsed = true;
                this.Contenedor.Panel2.Hide();
            }
            // The issuer checks come last and return early. A return here skips only the remaining
            // checks, because the grid has already been loaded above.
            if (emisor == null)
            {
                this.TransmitterConfigured = false;
                return;
            }
            // An issuer with an empty postal code counts as not configured, the same as a null
            // issuer.
            if (emisor.idomicilio.codigopostal == "")
            {
                this.TransmitterConfigured = false;
                return;
            }
        }

        /// <summary>
        /// Formats are applied here and not in the designer because they come from GlobalConfig.
        /// Date columns get formatoFecha, and amount columns get formatoMonedaEspecial with right
        /// alignment.
        /// </summary>
        private void frmFacturas_Load(object sender, EventArgs e)
        {
            this.dtgFacturas.Columns["fecha"].FormatString = this.GlobalConfig.formatoFecha;
            this.dtgFacturas.Columns["fechacersat"].FormatString = this.GlobalConfig.formatoFecha;
            this.dtgFacturas.Columns["fechacancelacionsat"].FormatString = this.GlobalConfig.formatoFecha;
            this.dtgFacturas.Columns["subtotal"].FormatString = this.GlobalConfig.formatoMonedaEspecial;
            this.dtgFacturas.Columns["subtotal"].TextAlignment = ContentAlignment.MiddleRight;
            this.dtgFacturas.Columns["total"].FormatString = this.GlobalConfig.formatoMonedaEspecial;
            this.dtgFacturas.Columns["total"].TextAlignment = ContentAlignment.MiddleRight;
            this.dtgFacturas.Columns["retiva"].FormatString = this.GlobalConfig.formatoMonedaEspecial;
            this.dtgFacturas.Columns["retiva"].TextAlignment = ContentAlignment.MiddleRight;
            this.dtgFacturas.Columns["retisr"].FormatString = this.GlobalConfig.formatoMonedaEspecial;
            this.dtgFacturas.Columns["retisr"].TextAlignment = ContentAlignment.MiddleRight;
            this.dtgFacturas.Columns["descuento"].FormatString = this.GlobalConfig.formatoMonedaEspecial;
            this.dtgFacturas.Columns["descuento"].TextAlignment = ContentAlignment.MiddleRight;
            this.dtgFacturas.Columns["iva"].FormatString = this.GlobalConfig.formatoMonedaEspecial;
            this.dtgFacturas.Columns["iva"].TextAlignment = ContentAlignment.MiddleRight;
            // A chained assignment that turns off both the cell and the column-header context
            // menus.
            this.dtgFacturas.MasterGridViewTemplate.AllowCellContextMenu = this.dtgFacturas.MasterGridViewTemplate.AllowColumnHeaderContextMenu = false;
            this.dtgFacturas.MasterGridViewTemplate.AutoExpandGroups = true;
            // When the version matches Version32's description, the payment-complement button is
            // hidden. For any other version, the payment-account column is hidden instead. Exactly
            // one of the two is hidden.
            if (this.GlobalConfig.Version == cFunctions.GetDescription(welviza.engine.fael.cConfig.VersionCFD.Version32))
                this.btnComprobantePago.Visible = false;
            else
                this.dtgFacturas.Columns["numerocuentapago"].IsVisible = false;
            // The pending-cancellations button is shown only when cancellations go through the
            // confirmation flow.
            btnCancelaciones.Visible = this.GlobalConfig.CancelacionConfirmacion;
            // Restores the grouping saved by saveConfig. It runs after the columns are formatted
            // so the group headers use the final layout.
            Agrupar();
        }
        /// <summary>
        /// Rebuilds the group-by expressions from the 'groups' setting, a '|'-separated list of
        /// field@header pairs. Example: '|rfc@RFC Receptor' splits into '' and 'rfc@RFC Receptor'.
        /// The empty piece has no '@' and is skipped; the other becomes rfc as rfc format "RFC
        /// Receptor: {1}" Group By rfc. Any exception, including a missing setting, is swallowed,
        /// and the grouping stays as it was at that point.
        /// </summary>
        private void Agrupar()
        {
            try
            {
                // Lectura de agrupamientos
                string filtro = Config.Default["groups"].ToString();
                // An empty setting returns before anything is cleared, so the grid keeps no
                // grouping.
                if (filtro.Trim() == "")
                    return;
                string[] groups = filtro.Split('|');
                if (groups.Count() < 1)
                    return;
                // Existing expressions are cleared before the saved ones are added, so running
                // this again does not stack duplicates.
                this.ClearGrouping();
                foreach (string grupo in groups)
                {
                    if (grupo.Contains("@"))
                    {
                        string[] valores = grupo.Split('@');
                        GridGroupByExpression expression = new GridGroupByExpression
                        {
                            Expression = valores[0] + " as " + valores[0] + " format \"" + valores[1] + ": {1}\" Group By " + valores[0]
                        };
                        this.dtgFacturas.MasterGridViewTemplate.GroupByExpressions.Add(expression);
                    }
                }
                // Groups are expanded so the rows stay visible once grouping is applied.
                this.dtgFacturas.MasterGridViewTemplate.ExpandAllGroups();
            }catch(Exception)
            { }
        }
        private void ClearGrouping()
        {
            this.dtgFacturas.MasterGridViewTemplate.GroupByExpressions.Clear();
        }
        /// <summary>
        /// Reloads the grid from the named qryCFD query. The pWhere text filters cfd2.fecha by the
        /// Tab's year and, when Mes is above 0, also by its month. cResolveFunction builds the year
        /// and month expressions for the configured database type. The fragment begins with ' AND
        /// '. Errors are shown in a message and leave the previously bound data in place.
        /// </summary>
        private void CargarCFDI()
        {
            if (this.loading)
                return;
            try
            {
               string where = "";
               Parameters pars = new Parameters();
               where = " AND " + cResolveFunction.Year("cfd2.fecha", welviza.engine.fael.cConfig.TipoBD) + " = " + this.Tab.Year.ToString();
               // Mes 0 lists the whole year. Example: Mes 3 adds ' AND <month of cfd2.fecha> = 3'
               // after the year test.
               if (this.Tab.Mes > 0)
                    where += " AND " + cResolveFunction.Month("cfd2.fecha",welviza.engine.fael.cConfig.TipoBD) + " = " + this.Tab.Mes.ToString();
                pars.Add("pWhere", where);
               // pWhere carries SQL text built only from the two integers of the Tab.
               DataTable dtb = this.driver.DataTable("qryCFD", pars);
                // A null table means the query failed. LastError becomes the message, and the old
                // DataSource stays bound.
                if (dtb == null)
                     throw new ArgumentException(this.driver.LastError);
                pars = null;
                this.dtgFacturas.DataSource = dtb;
                dtb = null;
            }
            catch (System.Exception exc)
            {
                cFunctions.msg("Error al cargar facturas." + Environment.NewLine + exc.Message, MessageBoxIcon.Hand);
            }
        }
        /// <summary>
        /// iMethods entry point for outside callers. It reruns CargarCFDI with the current tab
        /// filter.
        /// </summary>
        public void update()
        {
            this.CargarCFDI();
        }
        /// <summary>
        /// Writes the grid with ExportToExcelML to a file the user picks, keeping the visual
        /// settings. Closing the dialog without saving still returns true. Only an exception
        /// returns false, after an error message.
        /// </summary>
        public bool Exportar()
        {
            try
            {
                Telerik.WinControls.UI.Export.ExportToExcelML excelExporter = new ExportToExcelML(this.dtgFacturas);
                // Hidden columns such as xml64, xmlCFDI64 and color are left out of the file.
                excelExporter.HiddenColumnOption = Telerik.WinControls.UI.Export.HiddenOption.DoNotExport;
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.FileName = "Comprobantes";
                // The filter offers only the .xls extension for the ExcelML output.
                sfd.Filter = "Documento de Excel *.xls|*.xls";
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    excelExporter.ExportVisualSettings = true;
                    excelExporter.RunExport(sfd.FileName);
                    cFunctions.msg("Archivo exportado correctamente.", MessageBoxIcon.Information);
                }
                sfd.Dispose();
                sfd = null;
                return true;
            }catch(Exception exc)
            {
                cFunctions.msg("Error al exportar archivo." + Environment.NewLine + exc.Message, MessageBoxIcon.Hand);
                return false;
            }
        }
        /// <summary>
        /// Always reports true. The setter ignores any value it is given.
        /// </summary>
        public bool AllowExport
        {
            get
            {
                return true;
            }
            set { }
        }
        // iMethods
        public bool controlAdd(welviza.engine.fael.cConfig.TipoCFDI tipo)
        {
            //Control de emisor configurado
            if (!this.TransmitterConfigured)
            {
                // Returns false without opening anything. The new-document buttons ignore the
                // returned value, so this warning is the only feedback the user gets.
                welviza.engine.fael.cFunctions.msg("Es necesario configurar el Emisor antes de continuar.", MessageBoxIcon.Warning);
                return false;
            }
            // cdialog opens the editor for the given CFDI type, and its result is returned
            // unchanged.
            return this.cdialog.controlAdd(tipo);
        }
        private void btnEditar_Click(object sender, EventArgs e)
        {
            this.editar();
        }
        /// <summary>
        /// Opens the selected comprobante for editing after a chain of refusals: no rows, no
        /// selection, generated XML under version '3.3', a set timbrado flag, or a row version that
        /// differs from the configured one. The record is reloaded by sys_pk from cfd2 rather than
        /// built from grid cells, so the editor gets every stored field. Example: with config
        /// '3.3', a '4.0' row without xml64 passes the first two tests and then stops at the
        /// version test.
        /// </summary>
        private void editar()
        {
            try
            {
                if (this.dtgFacturas.Rows.Count < 1)
                {
                     cFunctions.msg("No se encontrarón comprobantes que editar.", MessageBoxIcon.Information);
                     return;
                }
                if (this.dtgFacturas.SelectedRows.Count < 1)
                {
                     cFunctions.msg("Seleccione el comprobante que desee editar.", MessageBoxIcon.Information);
                     return;
                }
                // Under version '3.3', a row with generated XML cannot be edited. Under other
                // versions, only the stamping flag below blocks editing.
                if (this.TieneCFD(this.dtgFacturas.CurrentRow) && this.GlobalConfig.Version == "3.3")
                {
                     cFunctions.msg("No es posible editar el comprobante, ya se ha creado el CFD", MessageBoxIcon.Information);
                     return;
                }
                if (this.Timbrado(this.dtgFacturas.CurrentRow))
                {
                     cFunctions.msg("No es posible editar el comprobante, ya tiene TFD.", MessageBoxIcon.Information);
                     return;
                }
                // The comparison is exact text, so '4.0' and '4' count as different versions.
                if (this.dtgFacturas.CurrentRow.Cells["version"].Value.ToString() != this.GlobalConfig.Version)
                {
                     cFunctions.msg("No es posible editar el comprobante, únicamente se pueden editar comprobantes de la versión actual.", MessageBoxIcon.Information);
                     return;
                }
                // sys_pk comes from the hidden first column of the grid.
                int sys_pk = Convert.ToInt32(this.dtgFacturas.CurrentRow.Cells["sys_pk"].Value);
                cfd2 entidad = new cfd2();
                // driver.Load reports failure by returning false. The throw sends that case to the
                // shared error message together with LastError.
                if (!this.driver.Load(entidad, sys_pk))
                    throw new ArgumentException("Error al cargar comprobante." + Environment.NewLine + this.driver.LastError);
                this.controlEdit(entidad);
            }catch(Exception exc)
            {
                cFunctions.msg("Error al editar comprobante." + Environment.NewLine + exc.Message, MessageBoxIcon.Hand);
            }
        }
        /// <summary>
        /// Logically deletes the selected comprobante through driver.LogicalDelete on table cfd2.
        /// Before that it checks for rows, a selection, an unstamped row and the user's
        /// confirmation. A row with generated XML but no stamp can still be deleted. On success the
        /// grid is reloaded from qryCFD.
        /// </summary>
        private void eliminar()
        {
            try
            {
                if (this.dtgFacturas.Rows.Count < 1)
                {
                     cFunctions.msg("No se encontrarón comprobantes que eliminar.", MessageBoxIcon.Information);
                     return;
                }
                if (this.dtgFacturas.SelectedRows.Count < 1)
                {
                     cFunctions.msg("Seleccione el comprobante que desee eliminar.", MessageBoxIcon.Information);
                     return;
                }
                if (this.Timbrado(this.dtgFacturas.CurrentRow))
                {
                     cFunctions.msg("No es posible eliminar el comprobante, ya ha sido timbrado.", MessageBoxIcon.Information);
                     return;
                }
                if (!cFunctions.Confirm("¿Seguro que desea eliminar el comprobante seleccionado?" + Environment.NewLine + "Este proceso es irreversible."))
                    return;
                int sys_pk = Convert.ToInt32(this.dtgFacturas.CurrentRow.Cells["sys_pk"].Value);
                // A false result becomes an exception carrying LastError, which the catch shows as
                // a deletion error.
                if (!this.driver.LogicalDelete("cfd2", sys_pk,2))
                    throw new ArgumentException(this.driver.LastError);
                cFunctions.msg("Comprobante eliminado correctamente.",MessageBoxIcon.Information);
                this.CargarCFDI();
            }
            catch (System.Exception exc)
            {
               cFunctions.msg("Error al eliminar comprobante." + Environment.NewLine + exc.Message, MessageBoxIcon.Hand);
            }
        }
        /// <summary>
        /// A row counts as having a CFD when xml64 holds any value other than null or DBNull. The
        /// content is neither decoded nor checked. Any exception, such as a missing column, shows a
        /// message and answers false.
        /// </summary>
        private bool TieneCFD(GridViewRowInfo row)
        {
            try
            {
                if (row.Cells["xml64"].Value == null || row.Cells["xml64"].Value == DBNull.Value)
                    return false;
                return true;
            }
            catch (Exception exc)
            {
                 cFunctions.msg("Error al obtener analizar comprobante." + Environment.NewLine + exc.Message, MessageBoxIcon.Hand);
                 return false;
            }
        }
        /// <summary>
        /// Reads the timbrado cell with Convert.ToBoolean. A null value gives false. DBNull or
        /// non-boolean text throws, which is reported with a message before answering false.
        /// Callers treat false as not stamped, so an unreadable flag lets stamping, editing and
        /// deleting continue but blocks e-mail and SAT cancellation.
        /// </summary>
        private bool Timbrado(GridViewRowInfo row)
        {
            try
            {
                 return Convert.ToBoolean(row.Cells["timbrado"].Value);
            }
            catch (Exception exc)
            {
                cFunctions.msg("Error al obtener analizar comprobante." + Environment.NewLine + exc.Message, MessageBoxIcon.Hand);
                 return false;
            }
        }
        /// <summary>
        /// Same conversion applied to canceladosat. An unreadable value counts as not cancelled, so
        /// the cancellation paths continue past this check.
        /// </summary>
        private bool CanceladoSAT(GridViewRowInfo row)
        {
            try
            {
                return Convert.ToBoolean(row.Cells["canceladosat"].Value);
            }
            catch (Exception exc)
            {
                cFunctions.msg("Error al obtener analizar comprobante." + Environment.NewLine + exc.Message, MessageBoxIcon.Hand);
                return false;
            }
        }
        /// <summary>
        /// iMethods member. It forwards the entity to cdialog and is used both for a record loaded
        /// by editar and for the unsaved copy built by NuevoIgual.
        /// </summary>
        public bool controlEdit(Entity entidad)
        {
            return this.cdialog.controlEdit(entidad);
        }
        /// <summary>
        /// Double-clicking any cell runs the same checks as the Editar button.
        /// </summary>
        private void dtgFacturas_CellDoubleClick(object sender, GridViewCellEventArgs e)
        {
            this.editar();
        }
        private void btnEliminar_Click(object sender, EventArgs e)
        {
            this.eliminar();
        }
        /// <summary>
        /// A month change reloads the grid for the new filter. While loading is set, CargarCFDI
        /// returns at once.
        /// </summary>
        private void Tab_Month_ValueChange(object sender, EventArgs e)
        {
            this.CargarCFDI();
        }
        /// <summary>
        /// A year change reloads the grid in the same way as a month change.
        /// </summary>
        private void Tab_Year_ValueChange(object sender, EventArgs e)
        {
            this.CargarCFDI();
        }
        /// <summary>
        /// Shows the selected comprobante in the report viewer. The XML from xmlcfdi64 is
        /// preferred, xml64 is used when that cell is empty, and the text is decoded from Base64.
        /// Ingreso rows use RutaFormatoXML with the issuer's template. Every other type uses the
        /// Carta Porte template. No Parameters set is passed, so the note, colours and address
        /// fields are absent from this rendering.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            if (this.dtgFacturas.CurrentRow == null)
                return;
            if (this.loading)
                return;
            string xml = string.Empty;
            // Same XML choice used by every rendering path: xmlcfdi64 when it has a value,
            // otherwise xml64.
            if (this.dtgFacturas.CurrentRow.Cells["xmlcfdi64"].Value == null || this.dtgFacturas.CurrentRow.Cells["xmlcfdi64"].Value == DBNull.Value)
                xml = this.dtgFacturas.CurrentRow.Cells["xml64"].Value.ToString();
            else
                xml = this.dtgFacturas.CurrentRow.Cells["xmlcfdi64"].Value.ToString();
            string xmlc = cFunctions.FromBase64(xml);
            if (Convert.ToInt32(this.dtgFacturas.CurrentRow.Cells["itipocfdi"].Value) == (int)cConfig.TipoCFDI.Ingreso)
            {
                // Uses the configured version, not the row's own version, to pick the Ingreso
                // template.
                if(!this.Report.EjecutarReporte(cConfig.RutaFormatoXML(this.GlobalConfig.Version,emisor.rutaformato,GlobalConfig.ImprimeDomicilio),cReport.Action.ShowReport,Convert.ToInt32(this.dtgFacturas.CurrentRow.Cells["sys_pk"].Value),null,"","", null,"",xmlc))
                {
                    cFunctions.msg(Report.stLastError, MessageBoxIcon.Hand);
                }
            }
            else
            {
                // In this path, every type other than Ingreso, including credit notes and
                // payments, is rendered with the Carta Porte template.
                if (!this.Report.EjecutarReporte(cConfig.RutaFormatoCartaPorte(this.GlobalConfig.Version, ""), cReport.Action.ShowReport, Convert.ToInt32(this.dtgFacturas.CurrentRow.Cells["sys_pk"].Value), null, "", "", null, "",xmlc))
                {
                    cFunctions.msg(Report.stLastError, MessageBoxIcon.Hand);
                }
            }
            Application.DoEvents();
        }
        /// <summary>
        /// Each change of the current row refreshes the totals in the status bar and, when enabled,
        /// the preview panel.
        /// </summary>
        private void dtgFacturas_CurrentRowChanged(object sender, CurrentRowChangedEventArgs e)
        {
            this.SeleccionarFila();
        }
        /// <summary>
        /// Updates the status-bar totals and, when ViewReport is on, renders the selected
        /// comprobante into the right panel. Amounts come straight from the row cells.
        /// Convert.ToDecimal on a DBNull cell throws, and the empty catch at the end then leaves
        /// the status bar as it was. Without a CFD the panel shows pNoFound. Otherwise itipocfdi
        /// picks the template: Ingreso and NotaCredito use RutaFormatoXML, CartaPorte uses its own,
        /// Pago uses RutaFormatoPago, and any other type leaves the panel empty.
        /// </summary>
        private void SeleccionarFila()
        {
            try
            {
                if (this.loading)
                    return;
                if (this.dtgFacturas.CurrentRow == null)
                    return;
                // Hidden columns such as retiva, retisr, descuento, ish and ieps still hold values
                // and are read the same way as visible ones.
                decimal subtotal = Convert.ToDecimal(this.dtgFacturas.CurrentRow.Cells["subtotal"].Value);
                decimal iva = Convert.ToDecimal(this.dtgFacturas.CurrentRow.Cells["iva"].Value);
                decimal retiva = Convert.ToDecimal(this.dtgFacturas.CurrentRow.Cells["retiva"].Value);
                decimal retisr = Convert.ToDecimal(this.dtgFacturas.CurrentRow.Cells["retisr"].Value);
                decimal total = Convert.ToDecimal(this.dtgFacturas.CurrentRow.Cells["total"].Value);
                decimal descuento = Convert.ToDecimal(this.dtgFacturas.CurrentRow.Cells["descuento"].Value);
                decimal ish = Convert.ToDecimal(this.dtgFacturas.CurrentRow.Cells["ish"].Value);
                decimal ieps = Convert.ToDecimal(this.dtgFacturas.CurrentRow.Cells["ieps"].Value);
                // Read as Int16 and widened to int. WriteTotalDetails uses it only to tell Pago
                // from the other types.
                int iTipoCfdi = Convert.ToInt16(this.dtgFacturas.CurrentRow.Cells["itipocfdi"].Value);
                WriteTotalDetails(Convert.ToInt32(this.dtgFacturas.CurrentRow.Cells["sys_pk"].Value), subtotal, iva,ish,ieps, retiva, retisr, total, descuento, iTipoCfdi);
                // DoEvents paints the status text before the slower report rendering below.
                Application.DoEvents();
                if (this.local.ViewReport == 0)
                    return;
                // Clear removes the previous preview or pNoFound. pNoFound is added back below
                // when it is needed.
                this.Contenedor.Panel2.Controls.Clear();
                // Checked again after DoEvents, because processing pending events can change the
                // current row.
                if (this.dtgFacturas.CurrentRow == null)
                    return;
                if (!this.TieneCFD(this.dtgFacturas.CurrentRow))
                {
                    this.Contenedor.Panel2.Controls.Add(this.pNoFound);
                    return;
                }
                string xml = string.Empty;
                if (this.dtgFacturas.CurrentRow.Cells["xmlcfdi64"].Value == null || this.dtgFacturas.CurrentRow.Cells["xmlcfdi64"].Value == DBNull.Value)
                    xml = this.dtgFacturas.CurrentRow.Cells["xml64"].Value.ToString();
                else
                    xml = this.dtgFacturas.CurrentRow.Cells["xmlcfdi64"].Value.ToString();
                string xmlc = cFunctions.FromBase64(xml);
                int iTipoCfdpi = Convert.ToInt32(this.dtgFacturas.CurrentRow.Cells["itipocfdi"].Value);
                // Enum.Parse on the numeric text gives the matching TipoCFDI value. A number
                // without a named member still parses and then falls to the default case.
                cConfig.TipoCFDI tipoCFDI = (cConfig.TipoCFDI)Enum.Parse(typeof(cConfig.TipoCFDI), iTipoCfdpi.ToString());
                string version = this.dtgFacturas.CurrentRow.Cells["version"].Value.ToString();
                // A missing note or account becomes a single space, while a missing symbol becomes
                // empty text. The report receives them as pNota, pCtaPago and pSimbolo.
                string nota = this.dtgFacturas.CurrentRow.Cells["nota"].Value == null || this.dtgFacturas.CurrentRow.Cells["nota"].Value == DBNull.Value ? " " : this.dtgFacturas.CurrentRow.Cells["nota"].Value.ToString();
                string numerocuentapago = this.dtgFacturas.CurrentRow.Cells["numerocuentapago"].Value == null || this.dtgFacturas.CurrentRow.Cells["numerocuentapago"].Value == DBNull.Value ? " " : this.dtgFacturas.CurrentRow.Cells["numerocuentapago"].Value.ToString();
                string simbolo = this.dtgFacturas.CurrentRow.Cells["simbolo"].Value == null || this.dtgFacturas.CurrentRow.Cells["simbolo"].Value == DBNull.Value ? "" : this.dtgFacturas.CurrentRow.Cells["simbolo"].Value.ToString();
                Parameters param = new Parameters();
                param.Add("pNota", nota);
                param.Add("pCtaPago", numerocuentapago);
                SetParameter(param, simbolo);
                // Address parameters are added only when both the client and its domicile load.
                // Otherwise the report gets none of the address entries. Here the client is found
                // by pk_cliente, while the e-mail, export and preview paths look it up by RFC.
                cliente cte = new cliente();
                int pk_cliente = Convert.ToInt32(this.dtgFacturas.CurrentRow.Cells["pk_cliente"].Value);
                if (this.driver.Load(cte, pk_cliente))
                    if (this.driver.Load(cte.idomicilio, cte.idomicilio.sys_pk))
                    {
                        param.Add("pcalle", cte.idomicilio.calle);
                        param.Add("pnoext", cte.idomicilio.nExterior);
                        param.Add("pnoint", cte.idomicilio.nInterior);
                        // Municipality and state are looked up by key only when the key is above
                        // 0, and give empty text otherwise. The country lookup has no such guard.
                        if (cte.idomicilio != null && cte.idomicilio.municipio > 0)
                            param.Add("pmunicipio", cFunctions.GetMunicipioBySys_PK(driver, cte.idomicilio.municipio));
                        else
                            param.Add("pmunicipio", "");
                        param.Add("plocalidad", cte.idomicilio.localidad);
                        param.Add("pcolonia", cte.idomicilio.colonia);
                        if (cte.idomicilio != null && cte.idomicilio.estado > 0)
                            param.Add("pestado", cFunctions.GetEstadoBySys_PK(driver, cte.idomicilio.estado));
                        else
                            param.Add("pestado", "");
                        param.Add("ppais", cFunctions.GetPaiseBySys_PK(driver, cte.idomicilio.pais));
                        param.Add("pcp", cte.idomicilio.codigopostal);
                    }
                switch (tipoCFDI)
                {
                    case cConfig.TipoCFDI.Ingreso:
                    case cConfig.TipoCFDI.NotaCredito:
                        // ShowInContainer renders into Contenedor.Panel2 instead of opening a
                        // separate viewer.
                        if (!this.Report.EjecutarReporte(cConfig.RutaFormatoXML(version,emisor.rutaformato, this.GlobalConfig.ImprimeDomicilio),cReport.Action.ShowInContainer,Convert.ToInt32(this.dtgFacturas.CurrentRow.Cells["sys_pk"].Value),param,"","",this.Contenedor.Panel2,"",xmlc))
                        {
                            cFunctions.msg(this.Report.stLastError, MessageBoxIcon.Hand);
                        }
                        break;
                    case cConfig.TipoCFDI.CartaPorte:
                        if (!this.Report.EjecutarReporte(cConfig.RutaFormatoCartaPorte(version, ""), cReport.Action.ShowInContainer, Convert.ToInt32(this.dtgFacturas.CurrentRow.Cells["sys_pk"].Value), param, "", "", this.Contenedor.Panel2, "", xmlc))
                        {
                            cFunctions.msg(this.Report.stLastError, MessageBoxIcon.Hand);
                        }
                        break;
                    case cConfig.TipoCFDI.Pago:
                        // Pago uses PlantillaCFDIPago through RutaFormatoPago with the row's
                        // version and the domicile-printing flag.
                        if (!this.Report.EjecutarReporte(cConfig.RutaFormatoPago(version,GlobalConfig.PlantillaCFDIPago, this.GlobalConfig.ImprimeDomicilio), cReport.Action.ShowInContainer, Convert.ToInt32(this.dtgFacturas.CurrentRow.Cells["sys_pk"].Value), param, "", "", this.Contenedor.Panel2, "", xmlc))
                        {
                            cFunctions.msg(this.Report.stLastError, MessageBoxIcon.Hand);
                        }
                        break;
                    default:
                        break;
                }
                Application.DoEvents();
            }
            catch (System.Exception) { }
        }
        /// <summary>
        /// Writes a one-line breakdown of the selected comprobante's amounts to lblStatus using
        /// formatoMoneda. Other than Pago, it lists subtotal and IVA, then IEPS, ISH, withholdings
        /// and discount when above zero, then local taxes from qryImpuestosLocales, then the total.
        /// Example: subtotal 100, IVA 16, ISR withheld 10 and total 106 give 'Totales:  [Subtotal:
        /// 100] + [IVA: 16] - [Retención ISR: 10] = Total: 106', with each amount in the configured
        /// format.
        /// </summary>
        private void WriteTotalDetails(int sys_pk,decimal subtotal,decimal iva,decimal ish,decimal ieps,decimal retiva,decimal retisr,decimal total,decimal descuento,int iTipoCfdi)
        {
            try
            {
                // Cleared first, so a failure leaves an empty bar rather than the totals of the
                // previous row.
                this.lblStatus.Text = "";
                Parameters pars = new Parameters();
                pars.Add("pk", sys_pk);
                DataTable dtb = this.driver.DataTable("qryImpuestosLocales", pars);
                pars = null;
                // A null table is turned into an exception so that the catch clears the label.
                if (dtb == null)
                    throw new ArgumentException();
                string texto = "";
                string retenidos = "";
                string trasladados = "";
                // For Pago only the total is written, for example 'Total de pago: 500' in the
                // configured currency format.
                if (iTipoCfdi == (int)cConfig.TipoCFDI.Pago)
                    texto = "Total de pago: " + total.ToString(this.GlobalConfig.formatoMoneda);
                else
                {
                    texto = texto + "Totales: ";
                    texto = texto + " [Subtotal: " + subtotal.ToString(this.GlobalConfig.formatoMoneda) + "]";
                    texto = texto + " + [IVA: " + iva.ToString(this.GlobalConfig.formatoMoneda) + "]";
                    if (ieps > 0)
                        texto = texto + " + [IEPS: " + ieps.ToString(this.GlobalConfig.formatoMoneda) + "]";
                    if (ish > 0)
                        texto = texto + " + [ISH: " + ish.ToString(this.GlobalConfig.formatoMoneda) + "]";
                    if (retiva > 0)
                        texto = texto + " - [Retención IVA: " + retiva.ToString(this.GlobalConfig.formatoMoneda) + "]";
                    if (retisr > 0)
                        texto = texto + " - [Retención ISR: " + retisr.ToString(this.GlobalConfig.formatoMoneda) + "]";
                    if (descuento > 0)
                        texto = texto + " - [Descuento: " + descuento.ToString(this.GlobalConfig.formatoMoneda) + "]";
                    // A row with traslado true adds '+ [name: amount]' to trasladados; any other
                    // row adds '- [name: amount]' to retenidos. Each group is appended only when
                    // it has entries.
                    foreach (DataRow row in dtb.Rows)
                    {
                        if (Convert.ToBoolean(row["traslado"]))
                            trasladados = trasladados + " + [" + row["impuesto"].ToString() + ": " + Convert.ToDecimal(row["importe"]).ToString(this.GlobalConfig.formatoMoneda) + "]";
                        else
                            retenidos = retenidos + " - [" + row["impuesto"].ToString() + ": " + Convert.ToDecimal(row["importe"]).ToString(this.GlobalConfig.formatoMoneda) + "]";
                    }
                    if (trasladados.Trim() != "")
                        texto = texto + " [[Impuestos locales trasladados " + trasladados + "]]";
                    if (retenidos.Trim() != "")
                        texto = texto + " [[Impuestos locales retenidos " + retenidos + "]]";
                    // The total is appended as stored in the row. The pieces above are not summed
                    // to check it.
                    texto = texto + " = Total: " + total.ToString(this.GlobalConfig.formatoMoneda);
                }
                dtb = null;
                this.lblStatus.Text = texto;
            }
                
            catch (Exception) { this.lblStatus.Text = ""; }
        }
        /// <summary>
        /// E-mails a stamped comprobante to the row's email address over the SMTP account in
        /// GlobalConfig, with two attachments: a PDF rendering in the temp folder and the XML from
        /// FileXML. The PDF is named from foliosat, or from serie plus folio, or as 'Representación
        /// impresa'. An existing temp file with that name is reused without rendering. When
        /// ShowEmail is set, the user can change the recipient and add copies, and cancelling that
        /// dialog stops the send. After a successful send the PDF is deleted, and so is the XML if
        /// FileXML created it.
        /// </summary>
        private void EnviarCorreo()
        {
            // Slot [0] holds the PDF and slot [1] the XML. Slot [1] stays null when FileXML
            // returns empty text.
            string[] adjuntos = new string[2];
            bool isTemporal = false;
            try
            {
                if (this.dtgFacturas.Rows.Count < 1)
                {
                    cFunctions.msg("No se encontrarón comprobantes disponibles.", MessageBoxIcon.Information);
                    return;
                }
                if (this.dtgFacturas.SelectedRows.Count < 1)
                {
                    cFunctions.msg("Seleccione un comprobante.", MessageBoxIcon.Information);
                    return;
                }
                string email = this.dtgFacturas.CurrentRow.Cells["email"].Value.ToString();
                //  Verificar Timbrado
                if (!this.Timbrado(this.dtgFacturas.CurrentRow))
                {
                    cFunctions.msg("No es posible enviar el correo ya que el comprobante no ha sido timbrado.", MessageBoxIcon.Information);
                    return;
                }
                string tempPath = Path.GetTempPath();
                //  Obtener el el xml y reporte
                string archivo = "";
                // Serie and folio are concatenated, and a non-null foliosat replaces both.
                // Example: serie 'A', folio '15' and no foliosat give 'A15.pdf' in the temp
                // folder. There is no issuer RFC prefix here.
                if (this.dtgFacturas.CurrentRow.Cells["serie"].Value != null && this.dtgFacturas.CurrentRow.Cells["serie"].Value != DBNull.Value)
                    archivo += this.dtgFacturas.CurrentRow.Cells["serie"].Value.ToString();
                if (this.dtgFacturas.CurrentRow.Cells["folio"].Value != null && this.dtgFacturas.CurrentRow.Cells["folio"].Value != DBNull.Value)
                    archivo += this.dtgFacturas.CurrentRow.Cells["folio"].Value.ToString();
                if (this.dtgFacturas.CurrentRow.Cells["foliosat"].Value != null && this.dtgFacturas.CurrentRow.Cells["foliosat"].Value != DBNull.Value)
                    archivo = this.dtgFacturas.CurrentRow.Cells["foliosat"].Value.ToString();
                // A foliosat that is present but empty, or empty serie and folio, falls back to
                // 'Representación impresa'.
                if (archivo.Trim() == "")
                    archivo = "Representación impresa";
                // Path.GetTempPath ends with a separator, so the file name is appended directly.
                string reporte = tempPath + archivo + ".pdf";
                int iTipoCfdi = Convert.ToInt32(this.dtgFacturas.CurrentRow.Cells["itipocfdi"].Value);
                welviza.engine.fael.cConfig.TipoCFDI tipoCFDI = (welviza.engine.fael.cConfig.TipoCFDI)Enum.Parse(typeof(cConfig.TipoCFDI), iTipoCfdi.ToString());
                // SaveAS writes the file named archivo into tempPath. The existence check after
                // this block confirms the result.
                if (!File.Exists(reporte))
                {
                    string xml = string.Empty;
                    if (this.dtgFacturas.CurrentRow.Cells["xmlcfdi64"].Value == null || this.dtgFacturas.CurrentRow.Cells["xmlcfdi64"].Value == DBNull.Value)
                        xml = this.dtgFacturas.CurrentRow.Cells["xml64"].Value.ToString();
                    else
                        xml = this.dtgFacturas.CurrentRow.Cells["xmlcfdi64"].Value.ToString();
                    string xmlc = cFunctions.FromBase64(xml);
                    string version = this.dtgFacturas.CurrentRow.Cells["version"].Value.ToString();
                    string nota = this.dtgFacturas.CurrentRow.Cells["nota"].Value == null || this.dtgFacturas.CurrentRow.Cells["nota"].Value == DBNull.Value ? " " : this.dtgFacturas.CurrentRow.Cells["nota"].Value.ToString();
                    string numerocuentapago = this.dtgFacturas.CurrentRow.Cells["numerocuentapago"].Value == null || this.dtgFacturas.CurrentRow.Cells["numerocuentapago"].Value == DBNull.Value ? " " : this.dtgFacturas.CurrentRow.Cells["numerocuentapago"].Value.ToString();
                    string simbolo = this.dtgFacturas.CurrentRow.Cells["simbolo"].Value == null || this.dtgFacturas.CurrentRow.Cells["simbolo"].Value == DBNull.Value ? "" : this.dtgFacturas.CurrentRow.Cells["simbolo"].Value.ToString();
                    Parameters param = new Parameters();
                    param.Add("pNota", nota);
                    param.Add("pCtaPago", numerocuentapago);
                    SetParameter(param, simbolo);
                    cliente cte = new cliente();
                    string rfc = this.dtgFacturas.CurrentRow.Cells["rfc"].Value.ToString();
                    // The client is found by RFC text with single quotes doubled. Export and
                    // preview use the same lookup.
                    if (this.driver.Load(cte, "rfc = '" + rfc.Replace("'", "''") + "'"))
                        if (this.driver.Load(cte.idomicilio, cte.idomicilio.sys_pk))
                        {
                            param.Add("pcalle", cte.idomicilio.calle);
                            param.Add("pnoext", cte.idomicilio.nExterior);
                            param.Add("pnoint", cte.idomicilio.nInterior);
                            if (cte.idomicilio != null && cte.idomicilio.municipio > 0)
                                param.Add("pmunicipio", cFunctions.GetMunicipioBySys_PK(driver, cte.idomicilio.municipio));
                            else
                                param.Add("pmunicipio", "");
                            param.Add("plocalidad", cte.idomicilio.localidad);
                            param.Add("pcolonia", cte.idomicilio.colonia);
                            if (cte.idomicilio != null && cte.idomicilio.estado > 0)
                                param.Add("pestado", cFunctions.GetEstadoBySys_PK(driver, cte.idomicilio.estado));
                            else
                                param.Add("pestado", "");
                            param.Add("ppais", cFunctions.GetPaiseBySys_PK(driver, cte.idomicilio.pais));
                            param.Add("pcp", cte.idomicilio.codigopostal);
                        }
                    switch (tipoCFDI)
                    {
                        case cConfig.TipoCFDI.Ingreso:
                        case cConfig.TipoCFDI.NotaCredito:
                            if (!this.Report.EjecutarReporte(cConfig.RutaFormatoXML(version,emisor.rutaformato, this.GlobalConfig.ImprimeDomicilio), cReport.Action.SaveAS, Convert.ToInt32(this.dtgFacturas.CurrentRow.Cells["sys_pk"].Value), param, archivo, tempPath, null, "", xmlc))
                            {
                                cFunctions.msg("Error al generar representación impresa." + Environment.NewLine + this.Report.stLastError, MessageBoxIcon.Hand);
                                return;
                            }
                            break;
                        case cConfig.TipoCFDI.CartaPorte:
                            // The Carta Porte rendering gets no parameters and uses the configured
                            // version instead of the row's version.
                            if (!this.Report.EjecutarReporte(cConfig.RutaFormatoCartaPorte(GlobalConfig.Version, ""), cReport.Action.SaveAS, Convert.ToInt32(this.dtgFacturas.CurrentRow.Cells["sys_pk"].Value), null, archivo, tempPath, null, "", xmlc))
                            {
                                cFunctions.msg("Error al generar representación impresa." + Environment.NewLine + this.Report.stLastError, MessageBoxIcon.Hand);
                                return;
                            }
                            break;
                        case cConfig.TipoCFDI.Pago:
                            if (!this.Report.EjecutarReporte(cConfig.RutaFormatoPago(version,GlobalConfig.PlantillaCFDIPago, this.GlobalConfig.ImprimeDomicilio), cReport.Action.SaveAS, Convert.ToInt32(this.dtgFacturas.CurrentRow.Cells["sys_pk"].Value), param, archivo, tempPath, null, "", xmlc))
                            {
                                cFunctions.msg("Error al generar representación impresa." + Environment.NewLine + this.Report.stLastError, MessageBoxIcon.Hand);
                                return;
                            }
                            break;
                    }
                    param = null;
                }
                // Confirms that a PDF exists, whether it was reused or just rendered.
                if (!File.Exists(reporte))
                {
                    cFunctions.msg("Error al generar representación impresa." + Environment.NewLine + "El archivo generado no existe.", MessageBoxIcon.Hand);
                    return;
                }
                adjuntos[0] = reporte;
                //  CFD'i
                string xmlPath = FileXML(out isTemporal);
                // Empty text from FileXML leaves the XML slot null.
                if (xmlPath.Trim() != "")
                    adjuntos[1] = xmlPath;
                // Enviar correo
                string cc = "";
                // The recipients dialog starts with the row's address. Its From and CC values then
                // replace the recipient and the copy list.
                if (Convert.ToBoolean(this.local.ShowEmail))
                {
                    dlgDestinatarios d = new dlgDestinatarios();
                    d.From = email;
                    if (d.ShowDialog() == DialogResult.Cancel)
                        return;
                    email = d.From;
                    cc = d.CC;
                    d.Dispose();
                    d = null;
                }
                // Checked after the dialog, so an address cleared there also stops the send.
                if (email.Trim() == "")
                {
                    cFunctions.msg("No se ha indicado el destinatario del correo.", MessageBoxIcon.Information);
                    return;
                }
                engine.Mail mi = new engine.Mail();
                // A failed SMTP setup is raised with the mail object's stLastError and shown as a
                // send error.
                if (!mi.ConfigurarSMTP(this.GlobalConfig.User, this.GlobalConfig.PWD, this.GlobalConfig.Host, this.GlobalConfig.Port, this.GlobalConfig.EnableSSL, false))
                {
                    throw new System.ArgumentException(mi.stLastError);
                }
                // Wait shows the sending dialog modally on its own thread while send blocks this
                // one. Abort is called on both the success and the failure path to end that
                // thread.
                Thread t = new Thread(new ThreadStart(Wait));
                t.Start();
                Application.DoEvents();
                if (!mi.send(email, this.GlobalConfig.User, "", GlobalConfig.Asunto, GlobalConfig.Mensaje, false, cc, MailPriority.Normal, adjuntos))
                {
                    // On failure the waiting thread is ended before the error is raised to the
                    // outer catch.
                    t.Abort();
                    Application.DoEvents();
                    throw new System.ArgumentException(mi.stLastError);
                }
                t.Abort();
                Application.DoEvents();
                cFunctions.msg("Correo enviado correctamente.", MessageBoxIcon.Information);
                // Cleanup errors are ignored, since the mail has already gone out.
                try
                {
                    //  Borrar el reporte
                    File.Delete(reporte);
                }
                catch (Exception) { }
                // The XML is deleted only when FileXML wrote it for this send. A file already
                // present in the invoice folder stays.
                try
                {
                    // Borrar el cfd temporal
                    if (isTemporal)
                        File.Delete(xmlPath);
                }
                catch (Exception) { }
                mi = null;
            }
            catch (System.Exception exc)
            {
                cFunctions.msg("Error al enviar correo." + Environment.NewLine + exc.Message, MessageBoxIcon.Hand);
            }
        }
        /// <summary>
        /// Thread body for the 'sending' dialog. ShowDialog keeps the thread busy until the dialog
        /// closes or the thread is aborted.
        /// </summary>
        private void Wait()
        {
            try
            {
                dlgEnviando dlg = new dlgEnviando();
                dlg.ShowDialog();
                dlg.Dispose();
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Tags the selected row with a colour, stored through cmdUpdateColor as the colour's
        /// ToArgb integer written as text. White clears the tag and stores null. Example: pure red
        /// has ARGB 0xFFFF0000, which is stored as '-65536'. The cell is then set in place and
        /// Refresh repaints it through RowFormatting, so no reload is needed.
        /// </summary>
        private void btnPaint_Click(object sender, EventArgs e)
        {
            if (this.dtgFacturas.Rows.Count < 1)
            {
                cFunctions.msg("No se encontrarón comprobantes disponibles.", MessageBoxIcon.Information);
                return;
            }
            if (this.dtgFacturas.SelectedRows.Count < 1)
            {
                cFunctions.msg("Seleccione un comprobante.", MessageBoxIcon.Information);
                return;
            }
            int sys_pk = Convert.ToInt32(this.dtgFacturas.CurrentRow.Cells["sys_pk"].Value);
            //  Accion
            string color = "";
            // Only the basic palette is offered: no custom colours and no full dialog.
            ColorDialog dlg = new ColorDialog();
            dlg.SolidColorOnly = true;
            dlg.AnyColor = false;
            dlg.AllowFullOpen = false;
            dlg.FullOpen = false;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // White is treated as no colour and clears the tag.
                if (dlg.Color != Color.White)
                    color = dlg.Color.ToArgb().ToString();
                else
                    color = "";
                Parameters pars = new Parameters();
                pars.Add("pk", sys_pk);
                // Empty text is passed as a null parameter so the color column holds no value.
                pars.Add("pColor",color == ""?null:color);
                this.driver.Execute("cmdUpdateColor",pars);
                // The cell is set to match what was written, and Refresh reformats the rows.
                this.dtgFacturas.CurrentRow.Cells["color"].Value = color == "" ? null : color;
                this.dtgFacturas.Refresh();
            }
        }
        /// <summary>
        /// Paints rows whose color cell holds a number with that solid background and a contrasting
        /// text colour from MyForeColor. Rows without a colour reset the four local values.
        /// RadGridView reuses row elements while scrolling, so without the reset a reused element
        /// would keep another row's colour.
        /// </summary>
        private void dtgFacturas_RowFormatting(object sender, RowFormattingEventArgs e)
        {
            object color = e.RowElement.RowInfo.Cells["color"].Value;
            if (color != null && color != DBNull.Value)
            {
                // FromArgb turns the stored integer back into the colour, alpha included.
                Color mycolor = Color.FromArgb(Convert.ToInt32(color));
                e.RowElement.BackColor = mycolor;
                e.RowElement.ForeColor = this.MyForeColor(mycolor);
                e.RowElement.GradientStyle = GradientStyles.Solid;
                e.RowElement.DrawFill = true;
            }
            else
            {
                e.RowElement.ResetValue(VisualElement.BackColorProperty, ValueResetFlags.Local);
                e.RowElement.ResetValue(LightVisualElement.GradientStyleProperty, ValueResetFlags.Local);
                e.RowElement.ResetValue(LightVisualElement.DrawFillProperty, ValueResetFlags.Local);
                e.RowElement.ResetValue(VisualElement.ForeColorProperty, ValueResetFlags.Local);
            }
        }
        /// <summary>
        /// Returns black text when R+G+B exceeds 400 and white otherwise; both upper branches
        /// answer black. Example: yellow (255,255,0) sums to 510 and gets black, while navy
        /// (0,0,128) sums to 128 and gets white.
        /// </summary>
        private Color MyForeColor(Color color)
        {
            if (color.R + color.G + color.B > 550)
                return Color.Black;
            else if (color.R + color.G + color.B > 400)
                return Color.Black;
            else
                return Color.White;
        }
        /// <summary>
        /// Thread body for the stamping progress window. It assigns View, shows the window modally,
        /// and once ShowDialog returns disposes it and sets View back to null. Timbrar40 waits for
        /// View to become non-null before it sends messages.
        /// </summary>
        private void ViewMessage()
        {
            try
            {
                View = new dlgView();
                View.ShowDialog();
                View.Dispose();
                View = null;
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Called from the UI thread while the progress window lives on its own thread. Invoke runs
        /// SetMessage2 on the window's thread and waits for it to finish. Any failure, such as a
        /// null or disposed View, is dropped, so a message can be lost without stopping the work.
        /// </summary>
        private void SetMessage(string mensaje)
        {
            try
            {
                dSetMessage delSetMessage = new dSetMessage(SetMessage2);
                this.View.Invoke(delSetMessage, mensaje);
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Runs on the progress window's thread. DoEvents lets that window paint the new text at
        /// once.
        /// </summary>
        private void SetMessage2(string mensaje)
        {
            this.View.SetMessaje(mensaje);
            System.Windows.Forms.Application.DoEvents();
        }
        /// <summary>
        /// Reached only through ViewFinish, on the progress window's thread.
        /// </summary>
        private void _ViewFinish()
        {
            this.View.Finish();
        }
        /// <summary>
        /// Finish must run on the thread that owns the window, hence the Invoke. Like SetMessage,
        /// a window that is already closed is skipped.
        /// </summary>
        private void ViewFinish()
        {
            try
            {
                dFinish delFinish = new dFinish(_ViewFinish);
                this.View.Invoke(delFinish);
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Stamps the selected comprobante. It requires rows, a selection, a configured issuer,
        /// generated XML and a clear timbrado flag, and then hands over to Timbrar40. Timbrar40
        /// catches its own errors and calls ViewFinish itself. The catch and finally here cover
        /// anything outside that call, and the finally calls ViewFinish a second time, with any
        /// failure swallowed.
        /// </summary>
        private void btnTimbrar_Click(object sender, EventArgs e)
        {
            if (this.dtgFacturas.Rows.Count < 1)
            {
                cFunctions.msg("No se encontrarón comprobantes disponibles.", MessageBoxIcon.Information);
                return;
            }
            if (this.dtgFacturas.SelectedRows.Count < 1)
            {
                cFunctions.msg("Seleccione un comprobante.", MessageBoxIcon.Information);
                return;
            }
            //Control de emisor configurado
            if (!this.TransmitterConfigured)
            {
                welviza.engine.fael.cFunctions.msg("Es necesario configurar el Emisor antes de continuar.", MessageBoxIcon.Warning);
                return;
            }
            if (!this.TieneCFD(this.dtgFacturas.CurrentRow))
            {
                 cFunctions.msg("No es posible timbrar el comprobante, no se ha crear el CFD.", MessageBoxIcon.Information);
                 return;
            }
            if (this.Timbrado(this.dtgFacturas.CurrentRow))
            {
                 cFunctions.msg("No es posible timbrar el comprobante, ya ha sido timbrado", MessageBoxIcon.Information);
                 return;
            }
            try
            {
                string version = this.dtgFacturas.CurrentRow.Cells["version"].Value.ToString();
                this.Timbrar40();
                return;
            }
            catch (Exception exc)
            {
                this.SetMessage("Error al crear Timbre Fiscal Digital." + exc.Message);
            }
            finally
            {
                this.ViewFinish();
            }
        }
        // Timbrado 4.0
        private void Timbrar40()
        {
            // Stamps through the CFDI 4.0 StampingService. The XML file from FileXML is sent with
            // the fecha cell, the issuer and receiver RFCs and the stamping account, and the
            // returned XML overwrites that file. xmlCFDI64 is set from cFunctions.ToBase64 of the
            // file. GetXMLCFDIInfo then reads the stamp date, SAT certificate, seal, UUID, TFD
            // version and original chain into the cfd2 record, which is saved with timbrado set.
            // If that reading fails, the record is not saved.
            try
            {
                // The progress window runs on its own thread and is started, and waited for,
                // before any work. SetMessage and ViewFinish have no other window to post to.
                System.Threading.Thread t;
                t = new System.Threading.Thread(new System.Threading.ThreadStart(ViewMessage));
                // Polls every 20 ms until ViewMessage has assigned View or its thread has ended.
                t.Start();
                while (t.IsAlive && this.View == null) System.Threading.Thread.Sleep(20);
                cfd2 cfd = new cfd2();
                // The record is loaded fresh by sys_pk, so Save writes back every stored field and
                // not only those in the grid.
                if (!this.driver.Load(cfd, Convert.ToInt32(this.dtgFacturas.CurrentRow.Cells["sys_pk"].Value)))
                    throw new ArgumentException("Error al cargar CFD." + Environment.NewLine + this.driver.LastError);
                bool isTemporal = false;
                //  Obtener el path que del xml 
                string file = this.FileXML(out isTemporal);
                // Built with the repository's SAT folder, the invoice folder, certificate, key and
                // key password, the repository path, the stamping server and the application
                // identifier.
                servicios.timbrado.Cfdi40.StampingService timbrado = new servicios.timbrado.Cfdi40.StampingService(welviza.engine.fael.cConfig.pathrepository+"\\SAT", GlobalConfig.RutaFacturas, GlobalConfig.RutaCertificado, GlobalConfig.RutaKey, GlobalConfig.ContraseniaPrivateKey, welviza.engine.fael.cConfig.pathrepository, GlobalConfig.ServidorTimbrado, welviza.engine.fael.cConfig.FromApp);
                this.SetMessage("Iniciando conexión con servidor remoto.");
                this.SetMessage("Generando Timbre Fiscal Digital");
                string xmlTimbrado = timbrado.Timbrar(Convert.ToDateTime(this.dtgFacturas.CurrentRow.Cells["fecha"].Value),file,this.emisor.rfc, this.dtgFacturas.CurrentRow.Cells["rfc"].Value.ToString(), this.GlobalConfig.TimbreUsuario, this.GlobalConfig.TimbreSucursal, this.GlobalConfig.TimbrePWD,"");
                // Empty text from Timbrar is treated as failure, and stLastError carries the
                // reason into the catch.
                if (xmlTimbrado.Trim() == "")
                {
                    throw new ArgumentException(timbrado.stLastError);
                }
                // The stamped XML replaces the file that FileXML returned, and that same path is
                // read back below.
                File.WriteAllText(file, xmlTimbrado);
                cfd.xmlCFDI64 = cFunctions.ToBase64(file);
                // Parses the file just written to expose FechaTimbrado, UUID and the other stamp
                // fields.
                if (!timbrado.GetXMLCFDIInfo(file))
                {
                    this.SetMessage("El XML ha sido timbrado pero ha fallado en la lectura de datos. " + timbrado.stLastError);
                }
                else
                {
                    //  Actualizar datos de CFD
                    cfd.fechacerSAT = timbrado.FechaTimbrado;
                    cfd.nocertificadoSAT = timbrado.noCertificadoSAT;
                    cfd.sellodigitalSAT = timbrado.selloSAT;
                    cfd.folioSAT = timbrado.UUID;
                    cfd.versionTFD = timbrado.Version;
                    cfd.cadenaoriginalSAT = timbrado.CadenaOriginalTFD;
                    cfd.timbrado = true;
                    // If Save fails after a successful stamp, this is reported, and the stamped
                    // XML remains in the file.
                    if (!this.driver.Save(cfd))
                    {
                        this.SetMessage("El comprobante ha sido timbrado pero falló la actualización de datos." + this.driver.LastError);
                    }
                }
                timbrado.Dispose();
                this.SetMessage("Comprobante timbrado correctamente.");
                // The reload shows the timbrado flag and the SAT folio that were just saved.
                this.CargarCFDI();
            }
            catch (Exception exc)
            {
                this.SetMessage("Error al crear Timbre Fiscal Digital." + exc.Message);
            }
            finally
            {
                this.ViewFinish();
            }
        }
        /// <summary>
        /// Returns the path of the selected comprobante's XML in RutaFacturas, or in the
        /// repository's xml folder when that setting is blank. The name is the issuer RFC, '-',
        /// then serie and folio, unless foliosat is set, in which case the UUID alone is used.
        /// Example: issuer X, serie 'A', folio '15' and no foliosat give 'X-A15.xml'. An existing
        /// file is returned with delete false. Otherwise the decoded xmlcfdi64, or xml64 when that
        /// is empty, is written there and delete is set to true so callers remove it.
        /// </summary>
        private string FileXML(out bool delete)
        {
            string dir = "";
            if (this.GlobalConfig.RutaFacturas.Trim() == "")
                dir = welviza.engine.fael.cConfig.pathrepository + "\\xml";
            else
                dir = GlobalConfig.RutaFacturas;
            delete = false;
            string file = "";
            string archivo = "";
            if (this.dtgFacturas.CurrentRow.Cells["serie"].Value != null && this.dtgFacturas.CurrentRow.Cells["serie"].Value != DBNull.Value)
                archivo += this.dtgFacturas.CurrentRow.Cells["serie"].Value.ToString();
            if (this.dtgFacturas.CurrentRow.Cells["folio"].Value != null && this.dtgFacturas.CurrentRow.Cells["folio"].Value != DBNull.Value)
                archivo += this.dtgFacturas.CurrentRow.Cells["folio"].Value.ToString();
            // The RFC prefix makes archivo non-empty, so the existence check below always runs.
            archivo = this.emisor.rfc + "-" + archivo;
            if (this.dtgFacturas.CurrentRow.Cells["foliosat"].Value != null && this.dtgFacturas.CurrentRow.Cells["foliosat"].Value != DBNull.Value)
                archivo = this.dtgFacturas.CurrentRow.Cells["foliosat"].Value.ToString();
            if(archivo != "")
            {
                file = dir + Path.DirectorySeparatorChar + archivo + ".xml";
                // A name whose file is absent is reset to empty so the block below writes it.
                if (!File.Exists(file))
                    file = "";
            }
            if (file == "")
            {
                file = dir + Path.DirectorySeparatorChar + archivo + ".xml";
                // Escribirlo
                if (this.dtgFacturas.CurrentRow.Cells["xmlcfdi64"].Value != null && this.dtgFacturas.CurrentRow.Cells["xmlcfdi64"].Value != DBNull.Value)
                {
                    // Loading through XmlDocument parses the text, so malformed XML throws here
                    // and reaches the caller's catch.
                    string xml = cFunctions.FromBase64(this.dtgFacturas.CurrentRow.Cells["xmlcfdi64"].Value.ToString());
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(xml);
                    doc.Save(file);
                    delete = true;
                }
                else
                {
                    string xml = cFunctions.FromBase64(this.dtgFacturas.CurrentRow.Cells["xml64"].Value.ToString());
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(xml);
                    doc.Save(file);
                    delete = true;
                }
            }
            // Final check, whether the file was found or written. Callers receive empty text on
            // failure.
            if (!System.IO.File.Exists(file))
            {
                cFunctions.msg("Error al obtener xml." + Environment.NewLine + "El archivo generado no existe.", MessageBoxIcon.Hand);
                return "";
            }
            return file;
        }
        /// <summary>
        /// The Cancelar button goes through CancelarTimbre, which chooses the cancellation flow.
        /// </summary>
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            this.CancelarTimbre();
        }
        /// <summary>
        /// CancelacionConfirmacion picks the flow. When set, cancellation uses the 4.0
        /// StampingService with a reason and a replacement folio, and may stay pending. Otherwise
        /// the engine.cfd.docfd call is used.
        /// </summary>
        private void CancelarTimbre()
        {
            if (this.GlobalConfig.CancelacionConfirmacion)
            {
                this.CancelarTimbreConfirmacion();
                return;
            }
            this.CancelarTimbreNormal();
        }
        /// <summary>
        /// Cancels the stamp through docfd.CancelarTimbreSAT, then marks the row cancelled locally
        /// with cmdUpdateCancel. If the remote call fails, nothing changes locally. If it succeeds
        /// but the local update affects no rows, the user is told the two records disagree, and the
        /// grid is still reloaded.
        /// </summary>
        private void CancelarTimbreNormal()
        {
            try
            {
                if (this.dtgFacturas.Rows.Count < 1)
                {
                     cFunctions.msg("No se encontrarón comprobantes disponibles.", MessageBoxIcon.Information);
                     return;
                }
                if (this.dtgFacturas.SelectedRows.Count < 1)
                {
                     cFunctions.msg("Seleccione un comprobante.", MessageBoxIcon.Information);
                     return;
                }
                if (!this.Timbrado(this.dtgFacturas.CurrentRow))
                {
                     cFunctions.msg("No es posible cancelar el comprobante seleccionado, no ha sido timbrado.", MessageBoxIcon.Information);
                     return;
                }
                if (this.CanceladoSAT(this.dtgFacturas.CurrentRow))
                {
                     cFunctions.msg("El comprobante seleccionado ya ha sido cancelado.", MessageBoxIcon.Information);
                     return;
                }
                if (!cFunctions.Confirm("¿Seguro que desea cancelar el timbre seleccionado?"))
                    return;
                cfd2 entidad = new cfd2();
                int sys_pk = Convert.ToInt32(this.dtgFacturas.CurrentRow.Cells["sys_pk"].Value);
                engine.cfd.docfd doCFD = new engine.cfd.docfd(welviza.engine.fael.cConfig.pathrepository + "\\SAT", GlobalConfig.RutaFacturas, GlobalConfig.RutaCertificado, GlobalConfig.RutaKey, GlobalConfig.ContraseniaPrivateKey, welviza.engine.fael.cConfig.pathrepository, GlobalConfig.ServidorTimbrado);
                string xmlCFDI = this.dtgFacturas.CurrentRow.Cells["xmlcfdi64"].Value.ToString();
                Cursor.Current = Cursors.WaitCursor;
                Parameters pars = new Parameters();
                pars.Add("pk", sys_pk);
                // Sends the fecha cell, the issuer RFC, foliosat as the UUID, the stamping
                // account, and the certificate, key and password from GlobalConfig.
                if(!doCFD.CancelarTimbreSAT(Convert.ToDateTime(this.dtgFacturas.CurrentRow.Cells["fecha"].Value),this.emisor.rfc, this.dtgFacturas.CurrentRow.Cells["foliosat"].Value.ToString(), this.GlobalConfig.TimbreUsuario, this.GlobalConfig.TimbreSucursal, this.GlobalConfig.TimbrePWD, GlobalConfig.ContraseniaPrivateKey,GlobalConfig.RutaCertificado,GlobalConfig.RutaKey))
                {
                    cFunctions.msg("No fue posible cancelar el timbre fiscal digital: " + Environment.NewLine + doCFD.stLastError, MessageBoxIcon.Hand);
                    return;
                }
                Cursor.Current = Cursors.Default;
                pars = new Parameters();
                pars.Add("pk", sys_pk);
                // A result below 1 is taken as the local update having failed.
                if (this.driver.Execute("cmdUpdateCancel",pars) < 1)
                {
                    cFunctions.msg("El comprobante ha sido cancelado exitosamente, pero no ha sido posible realizar la cancelación local." + Environment.NewLine + "Mensaje del servidor: " + Environment.NewLine + this.driver.LastError, MessageBoxIcon.Hand);
                }
                else
                    cFunctions.msg("Comprobante cancelado correctamente." + Environment.NewLine, MessageBoxIcon.Information);
                this.CargarCFDI();
            }catch(Exception exc)
            {
                Cursor.Current = Cursors.Default;
                cFunctions.msg("Error al Cancelar Timbre Fiscal Digital." + Environment.NewLine + exc.Message, MessageBoxIcon.Hand);
            }
        }
        /// <summary>
        /// Cancellation flow in which dlgSolicitarCancelacion asks for the reason and an optional
        /// replacement folio. The certificate and key files must exist, and the key password must
        /// be set, before the service is built. A false answer that comes with a resultCancelation
        /// counts as not completed: one cancelaciones row is saved per comprobante, the message is
        /// shown, and a pending request may be mailed to the client. A true answer runs
        /// cmdCancelations, saves a cancelaciones row and marks the comprobante cancelled with
        /// cmdUpdateCancel.
        /// </summary>
        private void CancelarTimbreConfirmacion()
        {
            try
            {
                if (this.dtgFacturas.Rows.Count < 1)
                {
                    cFunctions.msg("No se encontrarón comprobantes disponibles.", MessageBoxIcon.Information);
                    return;
                }
                if (this.dtgFacturas.SelectedRows.Count < 1)
                {
                    cFunctions.msg("Seleccione un comprobante.", MessageBoxIcon.Information);
                    return;
                }
                if (!this.Timbrado(this.dtgFacturas.CurrentRow))
                {
                    cFunctions.msg("No es posible cancelar el comprobante seleccionado, no ha sido timbrado.", MessageBoxIcon.Information);
                    return;
                }
                if (this.CanceladoSAT(this.dtgFacturas.CurrentRow))
                {
                    cFunctions.msg("El comprobante seleccionado ya ha sido cancelado.", MessageBoxIcon.Information);
                    return;
                }
                // The dialog supplies MotivoCancelacion and FolioSustitucion. Cancelling it stops
                // the flow with a message.
                dlgSolicitarCancelacion dialogo = new dlgSolicitarCancelacion();
                if (dialogo.ShowDialog() == DialogResult.Cancel)
                {
                    cFunctions.msg("Proceso cancelado.", MessageBoxIcon.Information);
                    return;
                }
                string motivo = dialogo.MotivoCancelacion;
                string folio = dialogo.FolioSustitucion;
                cfd2 entidad = new cfd2();
                int sys_pk = Convert.ToInt32(this.dtgFacturas.CurrentRow.Cells["sys_pk"].Value);
                // These file and password checks run before the service is built, so a missing
                // certificate gives a plain message instead of a service error.
                if (!File.Exists(GlobalConfig.RutaCertificado))
                {
                    cFunctions.msg("No se encontró el certificado en la ruta indicada.", MessageBoxIcon.Information);
                    return;
                }
                if (!File.Exists(GlobalConfig.RutaKey))
                {
                    cFunctions.msg("No se encontró la llave privada en la ruta indicada.", MessageBoxIcon.Information);
                    return;
                }
                if (String.IsNullOrWhiteSpace(GlobalConfig.ContraseniaPrivateKey))
                {
                    cFunctions.msg("No se ha indicado la contraseña del certificado.", MessageBoxIcon.Information);
                    return;
                }
                servicios.timbrado.Cfdi40.StampingService doCFD= new servicios.timbrado.Cfdi40.StampingService(welviza.engine.fael.cConfig.pathrepository + "\\SAT", GlobalConfig.RutaFacturas, GlobalConfig.RutaCertificado, GlobalConfig.RutaKey, GlobalConfig.ContraseniaPrivateKey, welviza.engine.fael.cConfig.pathrepository, GlobalConfig.ServidorTimbrado,welviza.engine.fael.cConfig.FromApp);
                // The stamped XML is passed still Base64-encoded, as it is in the grid cell.
                string xmlCFDI = this.dtgFacturas.CurrentRow.Cells["xmlcfdi64"].Value.ToString();
                Cursor.Current = Cursors.WaitCursor;
                Parameters pars = new Parameters();
                // pars holds pk and is reused for the existence query and for cmdCancelations.
                pars.Add("pk", sys_pk);
                if (!doCFD.CancelarTimbreSATConfirmacion(Convert.ToDateTime(this.dtgFacturas.CurrentRow.Cells["fecha"].Value), this.emisor.rfc, this.dtgFacturas.CurrentRow.Cells["foliosat"].Value.ToString(), xmlCFDI, this.GlobalConfig.TimbreUsuario, this.GlobalConfig.TimbreSucursal, this.GlobalConfig.TimbrePWD, GlobalConfig.ContraseniaPrivateKey, GlobalConfig.RutaCertificado, GlobalConfig.RutaKey, motivo, folio))
                {
                    // With no resultCancelation, the method returns below without any message.
                    if(doCFD.resultCancelation != null)
                    {
                        // Only a numeric count of 0 or less saves a new record. A null or DBNull
                        // answer saves nothing, so repeated attempts do not add duplicate rows.
                        object oexist = this.driver.Scalar("qryExistCancelations", pars); 
                        //  Verificar si ya existe el registro de la cancelacion
                        if (oexist != null && oexist != DBNull.Value && Convert.ToInt16(oexist)<=0)
                        {
                            // The history row stores the status as the enum's text, together with
                            // the reason, the replacement folio and the comprobante key.
                            cancelaciones canceldb = new cancelaciones();
                            canceldb.estatus = doCFD.resultCancelation.estatus.ToString();
                            canceldb.mensaje = doCFD.resultCancelation.message;
                            canceldb.motivoCancelacion = motivo;
                            canceldb.folioSustitucion = folio;
                            canceldb.fk_cfdi = sys_pk;
                            this.driver.Save(canceldb);
                        }
                        
                        Cursor.Current = Cursors.Default;
                        // The service message is shown with an error icon, even for a pending
                        // request.
                        cFunctions.msg("Mensaje al cancelar timbre fiscal digital: " + Environment.NewLine + doCFD.resultCancelation.message, MessageBoxIcon.Hand);
                        // The mail offer below appears only for a Pendiente status whose message
                        // contains 'en espera', compared in lower case, and only when isRFCGeneric
                        // rejects the receiver RFC.
                        string rfc = this.dtgFacturas.CurrentRow.Cells["rfc"].Value.ToString();
                        //  Si es solicitud pendiente enviar correo al cliente y no es de tipo generico
                        if (doCFD.resultCancelation.estatus == servicios.timbrado.Estatus.Pendiente && doCFD.resultCancelation.message.ToLower().Contains("en espera") && cFunctions.isRFCGeneric(rfc) == false)
                        {
                            //  Preguntar si desean enviar correo al cliente notificando la solicitud
                            if (cFunctions.Confirm(doCFD.resultCancelation.message + ", ¿desea notificar al cliente sobre la solicitud de cancelación?"))
                            {
                                //  Verificar si la config esta para mandar solicitudes de cancelacion
                                string email = this.dtgFacturas.CurrentRow.Cells["email"].Value.ToString();
                                string folios = this.dtgFacturas.CurrentRow.Cells["foliosat"].Value.ToString();
                                // Each '@uuid' in the configured cancellation message is replaced
                                // with this comprobante's UUID.
                                string mensajeC = GlobalConfig.MensajeC.Replace("@uuid", folios);
                                if (String.IsNullOrWhiteSpace(email))
                                {
                                    cFunctions.msg("No se encontró el correo del cliente.", MessageBoxIcon.Information);
                                    return;
                                }
                                // Each mail prerequisite is checked before connecting, and each
                                // missing one stops with its own message.
                                if (String.IsNullOrWhiteSpace(this.GlobalConfig.User) || String.IsNullOrWhiteSpace(GlobalConfig.PWD) || String.IsNullOrWhiteSpace(GlobalConfig.Host))
                                {
                                    cFunctions.msg("Por favor configure el servidor de correos en el apartado de configuración.", MessageBoxIcon.Information);
                                    return;
                                }
                                if (String.IsNullOrWhiteSpace(this.GlobalConfig.AsuntoC))
                                {
                                    cFunctions.msg("No se ha configurado el asunto del correo de cancelación.", MessageBoxIcon.Information);
                                    return;
                                }
                                // An empty paragraph "<P>&nbsp;</P>" is stripped before the check.
                                // A message holding only that markup counts as not configured.
                                if (String.IsNullOrWhiteSpace(GlobalConfig.MensajeC.Replace("<P>&nbsp;</P>", "")))
                                {
                                    // The MensajeC check strips the empty-paragraph markup first,
                                    // as noted above.
                                    cFunctions.msg("No se ha configurado el mensaje del correo de cancelación.", MessageBoxIcon.Information);
                                    return;
                                }

                                engine.Mail mi = new engine.Mail();
                                if(!mi.ConfigurarSMTP(this.GlobalConfig.User, this.GlobalConfig.PWD, this.GlobalConfig.Host, this.GlobalConfig.Port, this.GlobalConfig.EnableSSL, false))
                                {
                                    cFunctions.msg(mi.stLastError, MessageBoxIcon.Information);
                                    return;
                                }
                                Thread t = new Thread(new ThreadStart(Wait));
                                t.Start();
                                Application.DoEvents();
                                // Unlike EnviarCorreo, the sixth argument is true and no
                                // attachments are passed.
                                if (!mi.send(email, this.GlobalConfig.User, "", this.GlobalConfig.AsuntoC, mensajeC, true, "", MailPriority.Normal, null))
                                {
                                    t.Abort();
                                    Application.DoEvents();
                                    throw new System.ArgumentException(mi.stLastError);
                                }
                                t.Abort();
                                Application.DoEvents();
                                cFunctions.msg("Correo enviado correctamente.", MessageBoxIcon.Information);
                                mi = null;
                            }
                        }
                    }
                    return;
                }
                // Success path: cmdCancelations runs with pk first, then the history row is saved
                // with the final status and message.
                this.driver.Execute("cmdCancelations",pars);
                //  Cuando se cancela el CFD se crea el registro de cancelacion
                cancelaciones cancel = new cancelaciones();
                // resultCancelation is read here on the success path and supplies the status and
                // message of the record.
                cancel.estatus = doCFD.resultCancelation.estatus.ToString();
                cancel.mensaje = doCFD.resultCancelation.message;
                cancel.motivoCancelacion = motivo;
                cancel.folioSustitucion = folio;
                cancel.fk_cfdi = sys_pk;
                this.driver.Save(cancel);
                Cursor.Current = Cursors.Default;
                //  Actualiza el registro para cancelarlo locakmente
                pars = new Parameters();
                pars.Add("pk", sys_pk);
                // The remote cancellation is already done at this point, so a failed local update
                // only produces a warning.
                if (this.driver.Execute("cmdUpdateCancel",pars) < 1)
                {
                    cFunctions.msg("El comprobante ha sido cancelado exitosamente, pero no ha sido posible realizar la cancelación local." + Environment.NewLine + "Mensaje del servidor: " + Environment.NewLine + this.driver.LastError, MessageBoxIcon.Hand);
                }
                else
                    cFunctions.msg("Comprobante cancelado correctamente." + Environment.NewLine + doCFD.resultCancelation.message, MessageBoxIcon.Information);
                this.CargarCFDI();
            }
            catch (Exception exc)
            {
                Cursor.Current = Cursors.Default;
                cFunctions.msg("Error al Cancelar Timbre Fiscal Digital." + Environment.NewLine + exc.Message, MessageBoxIcon.Hand);
            }
        }
        /// <summary>
        /// Marks the selected comprobante cancelled only in the local database through
        /// cmdUpdateCancel, after a warning that SAT is not involved. It does not require a stamp,
        /// only that the row is not already cancelled. A result below 1 becomes an exception
        /// carrying LastError.
        /// </summary>
        private void CancelarManual()
        {
            try
            {
                if (this.dtgFacturas.Rows.Count < 1)
                {
                    cFunctions.msg("No se encontrarón comprobantes disponibles.", MessageBoxIcon.Information);
                    return;
                }
                if (this.dtgFacturas.SelectedRows.Count < 1)
                {
                    cFunctions.msg("Seleccione un comprobante.", MessageBoxIcon.Information);
                    return;
                }
                if (this.CanceladoSAT(this.dtgFacturas.CurrentRow))
                {
                    cFunctions.msg("El comprobante seleccionado ya ha sido cancelado.", MessageBoxIcon.Information);
                    return;
                }
                if (!cFunctions.Confirm("¿Seguro que desea cancelar el comprobante seleccionado?\r\nAdvertencia: este proceso marca el comprobante como 'Cancelado' pero no cancela ante el SAT, para ello use la opción 'Cancelar' de la ventana principal."))
                    return;
                int sys_pk = Convert.ToInt32(this.dtgFacturas.CurrentRow.Cells["sys_pk"].Value);
                Parameters pars = new Parameters();
                pars.Add("pk", sys_pk);
                //  Actualiza el registro para cancelarlo locakmente
                if (this.driver.Execute("cmdUpdateCancel",pars) < 1)
                {
                    throw new ArgumentException(this.driver.LastError);
                }
                cFunctions.msg("Comprobante cancelado correctamente.", MessageBoxIcon.Information);
                this.CargarCFDI();
            }
            catch (Exception exc)
            {
                cFunctions.msg("Error al Cancelar Comprobante." + Environment.NewLine + exc.Message, MessageBoxIcon.Hand);
            }
        }
        private void tsMail_Click(object sender, EventArgs e)
        {
            this.EnviarCorreo();
        }
        /// <summary>
        /// Copies the selected comprobante's PDF and XML into a folder the user picks. The PDF is
        /// rendered straight into that folder, and an existing PDF with the same name is kept
        /// instead of being rendered again. The XML from FileXML is then copied there and removed
        /// from its source afterwards if FileXML created it.
        /// </summary>
        private void ExportarCFDi()
        {
            try
            {
                if (this.dtgFacturas.Rows.Count < 1)
                {
                    cFunctions.msg("No se encontrarón comprobantes disponibles.", MessageBoxIcon.Information);
                    return;
                }
                if (this.dtgFacturas.SelectedRows.Count < 1)
                {
                    cFunctions.msg("Seleccione un comprobante.", MessageBoxIcon.Information);
                    return;
                }
                if (!this.TieneCFD(this.dtgFacturas.CurrentRow))
                {
                    cFunctions.msg("No es posible enviar el correo ya que el comprobante no tienen creado CFD.", MessageBoxIcon.Information);
                    return;
                }
                FolderBrowserDialog dlg = new FolderBrowserDialog();
                if (dlg.ShowDialog() == DialogResult.Cancel)
                    return;
                string path = dlg.SelectedPath;
                // The trailing separator lets file names be appended directly to the folder path.
                path += Path.DirectorySeparatorChar;
                dlg.Dispose();
                dlg = null;
                string dir = path;
                string tempPath = dir;
                //  Obtener el el xml y reporte
                string archivo = "";
                if (this.dtgFacturas.CurrentRow.Cells["serie"].Value != null && this.dtgFacturas.CurrentRow.Cells["serie"].Value != DBNull.Value)
                    archivo += this.dtgFacturas.CurrentRow.Cells["serie"].Value.ToString();
                if (this.dtgFacturas.CurrentRow.Cells["folio"].Value != null && this.dtgFacturas.CurrentRow.Cells["folio"].Value != DBNull.Value)
                    archivo += this.dtgFacturas.CurrentRow.Cells["folio"].Value.ToString();
                // Unlike EnviarCorreo and Preview, this path adds the issuer RFC prefix, so the
                // PDF name matches FileXML's naming.
                archivo = this.emisor.rfc + "-" + archivo;
                if (this.dtgFacturas.CurrentRow.Cells["foliosat"].Value != null && this.dtgFacturas.CurrentRow.Cells["foliosat"].Value != DBNull.Value)
                    archivo = this.dtgFacturas.CurrentRow.Cells["foliosat"].Value.ToString();
                if (archivo.Trim() == "")
                    archivo = "Representación impresa";
                string reporte = tempPath + archivo + ".pdf";
                int iTipoCfdi = Convert.ToInt32(this.dtgFacturas.CurrentRow.Cells["itipocfdi"].Value);
                welviza.engine.fael.cConfig.TipoCFDI tipoCFDI = (welviza.engine.fael.cConfig.TipoCFDI)Enum.Parse(typeof(cConfig.TipoCFDI), iTipoCfdi.ToString());
                // An existing PDF in the chosen folder is reused as it is.
                if (!File.Exists(reporte))
                {
                    string xml = string.Empty;
                    if (this.dtgFacturas.CurrentRow.Cells["xmlcfdi64"].Value == null || this.dtgFacturas.CurrentRow.Cells["xmlcfdi64"].Value == DBNull.Value)
                        xml = this.dtgFacturas.CurrentRow.Cells["xml64"].Value.ToString();
                    else
                        xml = this.dtgFacturas.CurrentRow.Cells["xmlcfdi64"].Value.ToString();
                    string xmlc = cFunctions.FromBase64(xml);
                    string version = this.dtgFacturas.CurrentRow.Cells["version"].Value.ToString();
                    string nota = this.dtgFacturas.CurrentRow.Cells["nota"].Value == null || this.dtgFacturas.CurrentRow.Cells["nota"].Value == DBNull.Value ? " " : this.dtgFacturas.CurrentRow.Cells["nota"].Value.ToString();
                    string numerocuentapago = this.dtgFacturas.CurrentRow.Cells["numerocuentapago"].Value == null || this.dtgFacturas.CurrentRow.Cells["numerocuentapago"].Value == DBNull.Value ? " " : this.dtgFacturas.CurrentRow.Cells["numerocuentapago"].Value.ToString();
                    string simbolo = this.dtgFacturas.CurrentRow.Cells["simbolo"].Value == null || this.dtgFacturas.CurrentRow.Cells["simbolo"].Value == DBNull.Value ? "" : this.dtgFacturas.CurrentRow.Cells["simbolo"].Value.ToString();
                    Parameters param = new Parameters();
                    param.Add("pNota", nota);
                    param.Add("pCtaPago", numerocuentapago);
                    SetParameter(param,simbolo);
                    cliente cte = new cliente();
                    string rfc = this.dtgFacturas.CurrentRow.Cells["rfc"].Value.ToString();
                    if (this.driver.Load(cte, "rfc = '" + rfc.Replace("'", "''") + "'"))
                        if (this.driver.Load(cte.idomicilio, cte.idomicilio.sys_pk))
                        {
                            param.Add("pcalle", cte.idomicilio.calle);
                            param.Add("pnoext", cte.idomicilio.nExterior);
                            param.Add("pnoint", cte.idomicilio.nInterior);
                            if (cte.idomicilio != null && cte.idomicilio.municipio > 0)
                                param.Add("pmunicipio", cFunctions.GetMunicipioBySys_PK(driver, cte.idomicilio.municipio));
                            else
                                param.Add("pmunicipio", "");

                            param.Add("plocalidad", cte.idomicilio.localidad);
                            param.Add("pcolonia", cte.idomicilio.colonia);
                            if (cte.idomicilio != null && cte.idomicilio.estado > 0)
                                param.Add("pestado", cFunctions.GetEstadoBySys_PK(driver, cte.idomicilio.estado));
                            else
                                param.Add("pestado", "");

                            param.Add("ppais", cFunctions.GetPaiseBySys_PK(driver, cte.idomicilio.pais));
                            param.Add("pcp", cte.idomicilio.codigopostal);
                        }
                    switch (tipoCFDI)
                    {
                        case cConfig.TipoCFDI.Ingreso:
                        case cConfig.TipoCFDI.NotaCredito:
                            if (!this.Report.EjecutarReporte(cConfig.RutaFormatoXML(version,emisor.rutaformato, this.GlobalConfig.ImprimeDomicilio), cReport.Action.SaveAS, Convert.ToInt32(this.dtgFacturas.CurrentRow.Cells["sys_pk"].Value), param, archivo, tempPath, null, "",xmlc))
                            {
                                cFunctions.msg("Error al generar representación impresa." + Environment.NewLine + this.Report.stLastError, MessageBoxIcon.Hand);
                                return;
                            }
                            break;
                        case cConfig.TipoCFDI.CartaPorte:
                            if (!this.Report.EjecutarReporte(cConfig.RutaFormatoCartaPorte(GlobalConfig.Version, ""), cReport.Action.SaveAS, Convert.ToInt32(this.dtgFacturas.CurrentRow.Cells["sys_pk"].Value), null, archivo, tempPath, null, "", xmlc))
                            {
                                cFunctions.msg("Error al generar representación impresa." + Environment.NewLine + this.Report.stLastError, MessageBoxIcon.Hand);
                                return;
                            }
                            break;
                        case cConfig.TipoCFDI.Pago:
                            if (!this.Report.EjecutarReporte(cConfig.RutaFormatoPago(version, GlobalConfig.PlantillaCFDIPago, this.GlobalConfig.ImprimeDomicilio), cReport.Action.SaveAS, Convert.ToInt32(this.dtgFacturas.CurrentRow.Cells["sys_pk"].Value), param, archivo, tempPath, null, "",xmlc))
                            {
                                cFunctions.msg("Error al generar representación impresa." + Environment.NewLine + this.Report.stLastError, MessageBoxIcon.Hand);
                                return;
                            }
                            break;
                    }
                    param = null;
                }
                // Guards both a reused PDF and a newly rendered one.
                if (!File.Exists(reporte))
                {
                    cFunctions.msg("Error al generar representación impresa." + Environment.NewLine + "El archivo generado no existe.", MessageBoxIcon.Hand);
                    return;
                }
                //  Copiar el xml del cfd
                bool isTemporal = false;
                string xmlPath = FileXML(out isTemporal);
                string fileXML = Path.GetFileName(xmlPath);
                // File.Copy without overwrite throws when a file of that name is already in the
                // folder, which ends in the export error message.
                File.Copy(xmlPath, path + fileXML);
                cFunctions.msg("Comprobante exportado correctamente.", MessageBoxIcon.Information);
                //  Borrar xml temporal
                try
                {
                    // Borrar el cfd temporal
                    if (isTemporal)
                        File.Delete(xmlPath);
                }
                catch (Exception) { }
            }
            catch (Exception exc)
            {
                cFunctions.msg("Error al exportar archivo." + Environment.NewLine + exc.Message, MessageBoxIcon.Hand);
            }
        }
        private void tsExport_Click(object sender, EventArgs e)
        {
            this.ExportarCFDi();
        }
        private void tsCancel_Click(object sender, EventArgs e)
        {
            this.CancelarManual();
        }
        /// <summary>
        /// The new-document buttons differ only in the TipoCFDI passed to controlAdd, so each one
        /// goes through the issuer check.
        /// </summary>
        private void btnNewComprobante_Click(object sender, EventArgs e)
        {
            this.controlAdd(welviza.engine.fael.cConfig.TipoCFDI.Ingreso);
        }

        /// <summary>
        /// This button is hidden in the designer, but its handler still goes through the same
        /// issuer check.
        /// </summary>
        private void btnNewCartaPorte_Click(object sender, EventArgs e)
        {
            this.controlAdd(cConfig.TipoCFDI.CartaPorte);
        }

        private void tsPreview_Click(object sender, EventArgs e)
        {
            this.Preview();
        }
        /// <summary>
        /// Opens the selected comprobante in the report viewer with ShowReport, using the same
        /// parameters as the preview panel: note, payment account, colours, currency symbol, and
        /// the client address found by RFC. The template is chosen by itipocfdi as in
        /// SeleccionarFila. A type outside those cases shows nothing. Any failure ends in the
        /// shared message box.
        /// </summary>
        private void Preview()
        {
            try
            {
                if (this.dtgFacturas.Rows.Count < 1)
                {
                    welviza.engine.fael.cFunctions.msg("No se encontrarón comprobantes disponibles.", MessageBoxIcon.Information);
                    return;
                }
                if (this.dtgFacturas.SelectedRows.Count < 1)
                {
                    welviza.engine.fael.cFunctions.msg("Seleccione un comprobante.", MessageBoxIcon.Information);
                    return;
                }
                // Preview needs generated XML; a stamp is not required.
                if (!this.TieneCFD(this.dtgFacturas.CurrentRow))
                {
                    welviza.engine.fael.cFunctions.msg("No es posible previsualizar el comprobante ya que no se ha creado el CFD.", MessageBoxIcon.Information);
                    return;
                }
                //  Obtener el el xml y reporte
                string archivo = "";
                if (this.dtgFacturas.CurrentRow.Cells["serie"].Value != null && this.dtgFacturas.CurrentRow.Cells["serie"].Value != DBNull.Value)
                    archivo += this.dtgFacturas.CurrentRow.Cells["serie"].Value.ToString();
                if (this.dtgFacturas.CurrentRow.Cells["folio"].Value != null && this.dtgFacturas.CurrentRow.Cells["folio"].Value != DBNull.Value)
                    archivo += this.dtgFacturas.CurrentRow.Cells["folio"].Value.ToString();
                if (this.dtgFacturas.CurrentRow.Cells["foliosat"].Value != null && this.dtgFacturas.CurrentRow.Cells["foliosat"].Value != DBNull.Value)
                    archivo = this.dtgFacturas.CurrentRow.Cells["foliosat"].Value.ToString();
                if (archivo.Trim() == "")
                    archivo = "Representación impresa";
                string xml = string.Empty;
                if (this.dtgFacturas.CurrentRow.Cells["xmlcfdi64"].Value == null || this.dtgFacturas.CurrentRow.Cells["xmlcfdi64"].Value == DBNull.Value)
                    xml = this.dtgFacturas.CurrentRow.Cells["xml64"].Value.ToString();
                else
                    xml = this.dtgFacturas.CurrentRow.Cells["xmlcfdi64"].Value.ToString();
                string xmlc = cFunctions.FromBase64(xml);
                int iTipoCfdi = Convert.ToInt32(this.dtgFacturas.CurrentRow.Cells["itipocfdi"].Value);
                welviza.engine.fael.cConfig.TipoCFDI tipoCFDI = (welviza.engine.fael.cConfig.TipoCFDI)Enum.Parse(typeof(cConfig.TipoCFDI), iTipoCfdi.ToString());
                string version = this.dtgFacturas.CurrentRow.Cells["version"].Value.ToString();
                string nota = this.dtgFacturas.CurrentRow.Cells["nota"].Value == null || this.dtgFacturas.CurrentRow.Cells["nota"].Value == DBNull.Value ? " " : this.dtgFacturas.CurrentRow.Cells["nota"].Value.ToString();
                string numerocuentapago = this.dtgFacturas.CurrentRow.Cells["numerocuentapago"].Value == null || this.dtgFacturas.CurrentRow.Cells["numerocuentapago"].Value == DBNull.Value ? " " : this.dtgFacturas.CurrentRow.Cells["numerocuentapago"].Value.ToString();
                string simbolo = this.dtgFacturas.CurrentRow.Cells["simbolo"].Value == null || this.dtgFacturas.CurrentRow.Cells["simbolo"].Value == DBNull.Value ? "" : this.dtgFacturas.CurrentRow.Cells["simbolo"].Value.ToString();
                Parameters param = new Parameters();
                param.Add("pNota", nota);
                param.Add("pCtaPago", numerocuentapago);
                SetParameter(param, simbolo);
                cliente cte = new cliente();
                string rfc = this.dtgFacturas.CurrentRow.Cells["rfc"].Value.ToString();
                if (this.driver.Load(cte, "rfc = '" + rfc.Replace("'", "''") + "'"))
                    if (this.driver.Load(cte.idomicilio, cte.idomicilio.sys_pk))
                    {
                        param.Add("pcalle", cte.idomicilio.calle);
                        param.Add("pnoext", cte.idomicilio.nExterior);
                        param.Add("pnoint", cte.idomicilio.nInterior);
                        if (cte.idomicilio != null && cte.idomicilio.municipio > 0)
                            param.Add("pmunicipio", cFunctions.GetMunicipioBySys_PK(driver, cte.idomicilio.municipio));
                        else
                            param.Add("pmunicipio", "");

                        param.Add("plocalidad", cte.idomicilio.localidad);
                        param.Add("pcolonia", cte.idomicilio.colonia);
                        if (cte.idomicilio != null && cte.idomicilio.estado > 0)
                            param.Add("pestado", cFunctions.GetEstadoBySys_PK(driver, cte.idomicilio.estado));
                        else
                            param.Add("pestado", "");

                        param.Add("ppais", cFunctions.GetPaiseBySys_PK(driver, cte.idomicilio.pais));
                        param.Add("pcp", cte.idomicilio.codigopostal);
                    }
                // Same template choice as the preview panel. Carta Porte again uses the configured
                // version and gets no parameters.
                switch (tipoCFDI)
                {
                    case cConfig.TipoCFDI.Ingreso:
                    case cConfig.TipoCFDI.NotaCredito:
                        if (!this.Report.EjecutarReporte(cConfig.RutaFormatoXML(version,emisor.rutaformato, this.GlobalConfig.ImprimeDomicilio), cReport.Action.ShowReport, Convert.ToInt32(this.dtgFacturas.CurrentRow.Cells["sys_pk"].Value), param, archivo, "", null, "", xmlc))
                        {
                            cFunctions.msg("Error al generar representación impresa." + Environment.NewLine + this.Report.stLastError, MessageBoxIcon.Hand);
                            return;
                        }
                        break;
                    case cConfig.TipoCFDI.CartaPorte:
                        if (!this.Report.EjecutarReporte(cConfig.RutaFormatoCartaPorte(GlobalConfig.Version, ""), cReport.Action.ShowReport, Convert.ToInt32(this.dtgFacturas.CurrentRow.Cells["sys_pk"].Value), null, archivo, "", null, "", xmlc))
                        {
                            cFunctions.msg("Error al generar representación impresa." + Environment.NewLine + this.Report.stLastError, MessageBoxIcon.Hand);
                            return;
                        }
                        break;
                    case cConfig.TipoCFDI.Pago:
                        if (!this.Report.EjecutarReporte(cConfig.RutaFormatoPago(version,GlobalConfig.PlantillaCFDIPago, this.GlobalConfig.ImprimeDomicilio), cReport.Action.ShowReport, Convert.ToInt32(this.dtgFacturas.CurrentRow.Cells["sys_pk"].Value), param, archivo, "", null, "", xmlc))
                        {
                            cFunctions.msg("Error al generar representación impresa." + Environment.NewLine + this.Report.stLastError, MessageBoxIcon.Hand);
                            return;
                        }
                        break;
                }
                param = null;
            }
            catch (Exception exc)
            {
                cFunctions.msg("Error al enviar correo." + Environment.NewLine + exc.Message, MessageBoxIcon.Hand);
            }
        }
        /// <summary>
        /// Adds the template colours and the tax-detail flag shared by every rendering.
        /// ColorRepresentacionImpresa is split on '|': the first piece becomes pBG and the second
        /// pFC. A setting without '|' gives one piece, so colores[1] throws
        /// IndexOutOfRangeException and the calling rendering fails. pSimbolo gets the row's
        /// currency symbol, and pHidden gets OcultarDesgloseImpuestos.
        /// </summary>
        private void SetParameter(Parameters param, string moneda)
        {
            string[] colores = GlobalConfig.ColorRepresentacionImpresa.Split('|');
            param.Add("pBG", colores[0]);
            param.Add("pFC", colores[1]);
            param.Add("pSimbolo", moneda);
            param.Add("pHidden", GlobalConfig.OcultarDesgloseImpuestos);
        }

        private void btnNotaCredito_Click(object sender, EventArgs e)
        {
            this.controlAdd(welviza.engine.fael.cConfig.TipoCFDI.NotaCredito);
        }

        private void btnComprobantePago_Click(object sender, EventArgs e)
        {
            this.controlAdd(welviza.engine.fael.cConfig.TipoCFDI.Pago);
        }

        /// <summary>
        /// Cancelaciones is passed to controlAdd like any document type, and cdialog decides what
        /// to open.
        /// </summary>
        private void btnCancelaciones_Click(object sender, EventArgs e)
        {
            this.controlAdd(welviza.engine.fael.cConfig.TipoCFDI.Cancelaciones);
        }
        /// <summary>
        /// Builds a new comprobante from the selected one. The record is loaded by sys_pk and
        /// copied. Every stamp, seal, cancellation, relation and payment field is then cleared, the
        /// date is set to now, the folio to '&lt;A&gt;' and ifolio to 0, and the copy is handed to
        /// controlEdit. Payment complements are refused. Nothing is saved here; whether the copy is
        /// stored depends on the editor.
        /// </summary>
        private void NuevoIgual()
        {
            try
            {
                if (this.dtgFacturas.Rows.Count < 1)
                {
                     welviza.engine.fael.cFunctions.msg("No se encontrarón comprobantes.", MessageBoxIcon.Information);
                     return;
                }
                if (this.dtgFacturas.SelectedRows.Count < 1)
                {
                     cFunctions.msg("Seleccione el comprobante que desee copiar.", MessageBoxIcon.Information);
                     return;
                }
                //  Si es complemento de pago no se permite
                if (Convert.ToInt16(this.dtgFacturas.CurrentRow.Cells["itipocfdi"].Value) == (int)cConfig.TipoCFDI.Pago)
                {
                    welviza.engine.fael.cFunctions.msg("Por favor seleccione un comprobante diferente a Pago.", MessageBoxIcon.Information);
                    return;
                }

                // The source is reloaded from the database, so the copy carries every stored field
                // and not only the grid columns.
                int sys_pk = Convert.ToInt32(this.dtgFacturas.CurrentRow.Cells["sys_pk"].Value);
                cfd2 entidad = new cfd2();
                if (!this.driver.Load(entidad, sys_pk))
                    throw new ArgumentException("Error al cargar comprobante." + Environment.NewLine + this.driver.LastError);
                cfd2 nuevo = entidad.Copy();
                nuevo.cadenaoriginal = string.Empty;
                nuevo.cadenaoriginalSAT = string.Empty;
                nuevo.canceladoSAT = false;
                nuevo.cfdi_pago = null;
                nuevo.cfdi_relacionado = null;
                nuevo.color = string.Empty;
                // new DateTime() is DateTime.MinValue.
                nuevo.fechacancelacionSAT = new DateTime();
                nuevo.fechacerSAT = new DateTime();
                nuevo.fecha = DateTime.Now;
                nuevo.folio = "<A>";
                nuevo.folioRelacionado = null;
                nuevo.folioSAT = string.Empty;
                nuevo.ifolio = 0;
                nuevo.nocertificadoSAT = string.Empty;
                nuevo.pago = null;
                nuevo.sellodigital = string.Empty;
                nuevo.sellodigitalSAT = string.Empty;
                nuevo.sfechacancelacionsat = string.Empty;
                nuevo.sfechacersat = string.Empty;
                nuevo.timbrado = false;
                nuevo.tipoRelacion = string.Empty;
                nuevo.xml64 = string.Empty;
                nuevo.xmlCFDI64 = string.Empty;
                // controlEdit receives an unsaved copy, and its result is ignored.
                this.controlEdit(nuevo);
            }
            catch (Exception exc)
            {
                cFunctions.msg("Error al generar nuevo comprobante." + Environment.NewLine + exc.Message,MessageBoxIcon.Hand);
            }
        }

        private void tsCopy_Click(object sender, EventArgs e)
        {
            this.NuevoIgual();
        }
        /// <summary>
        /// Each change to the grouping is passed on to be persisted.
        /// </summary>
        private void dtgFacturas_GroupByChanged(object sender, GridViewCollectionChangedEventArgs e)
        {
            saveConfig(e);
        }
        /// <summary>
        /// Writes the template's group-by expressions into the 'groups' setting as one
        /// '|field@header' entry per group, the format Agrupar reads back. Example: grouping by RFC
        /// Receptor and then Moneda gives '|rfc@RFC Receptor|moneda@Moneda'. The setting is blanked
        /// before e is checked, so a null event or template leaves it empty in memory without
        /// saving.
        /// </summary>
        private void saveConfig(GridViewCollectionChangedEventArgs e)
        {
            try
            {

                // Grouping changes during construction are not saved.
                if (this.loading)
                    return;
                Config.Default["groups"] = "";
                string grupos = "";
                if (e == null)
                    return;
                if (e.GridViewTemplate == null)
                    return;
                foreach (GridGroupByExpression expression in e.GridViewTemplate.GroupByExpressions)
                {
                    // Only the first select field of each expression is kept; Agrupar's format has
                    // room for one field per group.
                    grupos = grupos + "|" + expression.SelectFields[0].FieldName + "@" + expression.SelectFields[0].HeaderText;
                }
                Config.Default["groups"] = grupos;
                // Save persists the setting so the grouping is restored the next time the form
                // loads.
                Config.Default.Save();
            }
            catch (Exception)
            {
                
            }
        }
        // Esta funcion permite obtener el año inicial
        private int CargarAnioInicial()
        {
            // The fallback is ten years before the current year. It is used when
            // qryObtenerAnioInicial returns null or DBNull or the query throws. The result becomes
            // the first year drawn on the tab.
            int iYear = DateTime.Now.Year - 10;
            try
            {
                // qryObtenerAnioInicial is a named driver query that returns a single value,
                // converted with Convert.ToInt32.
                object o = driver.Scalar("qryObtenerAnioInicial");
                if (o != null && o != DBNull.Value)
                    return Convert.ToInt32(o);
                else
                    return iYear;
            }
            catch(Exception)
            {
                return iYear;
            }
        }
    }
}
