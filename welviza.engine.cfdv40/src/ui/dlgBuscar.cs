/*
 * Loads invoices through the driver's qryCFD2 query, filtered by a WHERE fragment built in
 * BuscarCFDI, and binds them to the grid. The query runs in the constructor, before the dialog is
 * shown. The OK button, the Enter key and a cell double-click all go through onOk. onOk copies the
 * current row's cells into the read-only properties and sets DialogResult to OK, so callers should
 * read the properties only after ShowDialog returns OK.
 */
#region directives
using Welviza.Driver;
using Welviza.Driver.Core;
using welviza.engine.fael;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
#endregion
namespace welviza.engine.cfdv40.ui
{    
    public partial class dlgBuscar : Form
    {
        #region value decalarations
        /// <summary>
        /// Data access object supplied by the caller, used only for the one query run at
        /// construction.
        /// </summary>
        Driver driver;
        int _pkcliente;
        /// <summary>
        /// Format string applied to the total column in the Load handler, not at bind time.
        /// </summary>
        string formatoMonedaTelerikGrid = string.Empty;
        public string UUID { get { return _uuid; } }
        string _uuid = string.Empty;
        public string RFCReceptor { get { return _rfcreceptor; } }
        string _rfcreceptor = string.Empty;
        public string NombreReceptor { get { return _nombrereceptor; } }
        string _nombrereceptor = string.Empty;
        public string total { get { return _total; } }
        string _total = string.Empty;
        public string Serie { get { return _serie; } }
        string _serie = string.Empty;
        public string Folio { get { return _folio; } }
        string _folio = string.Empty;
        public string TipoCambio { get { return _tipocambio; } }
        string _tipocambio = string.Empty;
        public decimal dTipoCambio { get; private set; }
        public int PkCliente { get { return _pkcliente; } }
        public string MetodoPago { get { return _metodopago; } }
        string _metodopago = string.Empty;
        public string Fecha { get; private set; }
        public string XmlCFDI { get; private set; }
        #endregion
        /// <summary>
        /// The search runs here, so the grid is already bound, or an error has been shown, by the
        /// time the form loads.
        /// </summary>
        public dlgBuscar(Driver dvr, string formatoMonedaTelerikGrid, bool validarPUE, string rfcClient)
        {
            InitializeComponent();
            driver = dvr;
            this.formatoMonedaTelerikGrid = formatoMonedaTelerikGrid;
            this.BuscarCFDI(validarPUE, rfcClient);
        }
        /// <summary>
        /// Builds the pWhere fragment for qryCFD2. On any failure, including a null table, it shows
        /// one message and leaves the grid unbound.
        /// </summary>
        void BuscarCFDI(bool validarPUE, string rfcClient)
        {
            try
            {
                Parameters param = new Parameters();

                string filter = string.Empty;
                // The year condition is always present: when the current year is N, only rows
                // whose fecha year is N-1 or later pass. With validarPUE it is also limited to
                // non-PUE payment methods and versions 3.3 or 4.0; IFNULL turns a null version
                // into an empty string, which fails both tests.
                filter = (validarPUE ? "cfd2.metodopago <> 'PUE' and (ifnull(cfd2.version, '') = '3.3' OR ifnull(cfd2.version, '') = '4.0') and " : "") + eConnections.cResolveFunction.Year("cfd2.fecha", cConfig.TipoBD) + " >= " + (DateTime.Now.Year - 1).ToString();

                if (!String.IsNullOrWhiteSpace(rfcClient))
                {
                    // Doubling single quotes keeps an RFC such as O'X from ending the SQL literal
                    // early.
                    filter = filter + " AND cliente.rfc = '" + rfcClient.Replace("'", "''") + "'";
                }

                if (validarPUE)
                {
                    // Keeps only invoices whose total exceeds the sum already paid through payment
                    // complements that are not cancelled with the SAT. IFNULL makes an invoice
                    // with no payments compare against 0.
                    filter = filter + " AND total > (SELECT IFNULL(SUM(detalle.importepagado), 0) FROM cfd2_detalle_pago detalle inner join cfd2_pago pago on detalle.icfdi_pago = pago.sys_pk inner join cfd2 cfd on pago.icfdi = cfd.sys_pk WHERE detalle.id_documento = cfd2.folioSAT AND cfd.canceladoSAT = 0)";
                }

                param.Add("pWhere", filter);
                DataTable dt = driver.DataTable("qryCFD2", param);
                // A null table signals a driver failure; the exception carries LastError into the
                // catch below.
                if (dt == null) throw new ArgumentException(driver.LastError);
                param = null;
                dtgFacturas.DataSource = dt;
                dt = null;
            }
            catch (Exception ex)
            {
                cFunctions.msg("Error al cargar facturas."
                    + Environment.NewLine + ex.Message, MessageBoxIcon.Error);
            }
        }
        #region events
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
        private void btnOk_Click(object sender, EventArgs e)
        {
            onOk();
        }
        void onOk()
        {
            try
            {
                // Returning without setting DialogResult keeps the dialog open.
                if (this.dtgFacturas.CurrentRow == null)
                {
                    cFunctions.msg("Seleccione un comprobante.",
                        MessageBoxIcon.Information);
                    return;
                }
                // A null cell value throws here, and the catch reports it. Fields assigned before
                // the failing cell keep their new values.
                this._uuid = this.dtgFacturas.CurrentRow.Cells["foliosat"].Value.ToString();
                this._rfcreceptor = this.dtgFacturas.CurrentRow.Cells["rfc"].Value.ToString();
                this._nombrereceptor = this.dtgFacturas.CurrentRow.Cells["receptor"].Value.ToString();
                this._total = this.dtgFacturas.CurrentRow.Cells["total"].Value.ToString();
                this._serie = this.dtgFacturas.CurrentRow.Cells["serie"].Value.ToString();
                this._folio = this.dtgFacturas.CurrentRow.Cells["folio"].Value.ToString();
                this._tipocambio = this.dtgFacturas.CurrentRow.Cells["tipocambio"].Value.ToString();
                // The decimal rate comes from the hidden tcambio column, while TipoCambio holds
                // the text of tipocambio.
                this.dTipoCambio = Convert.ToDecimal(this.dtgFacturas.CurrentRow.Cells["tcambio"].Value);
                this._pkcliente = Convert.ToInt32(this.dtgFacturas.CurrentRow.Cells["pkcliente"].Value);
                this._metodopago = this.dtgFacturas.CurrentRow.Cells["metodopago"].Value.ToString();
                this.Fecha = this.dtgFacturas.CurrentRow.Cells["fecha"].Value.ToString();
                this.XmlCFDI = this.dtgFacturas.CurrentRow.Cells["xmlCFDI64"].Value.ToString();
                // Setting DialogResult closes the modal dialog, and only after every cell has been
                // read.
                DialogResult = DialogResult.OK;
            }
            catch (Exception)
            {
                cFunctions.msg("Ocurrió un error al seleccionar comprobante.",
                        MessageBoxIcon.Information);
            }
        }
        private void dlgBuscar_Load(object sender, EventArgs e)
        {
            // Columns exist from InitializeComponent, so the format can be set here even though
            // the data was bound earlier.
            dtgFacturas.Columns["total"].FormatString = formatoMonedaTelerikGrid;
            dtgFacturas.Columns["total"].TextAlignment = ContentAlignment.MiddleRight;
        }

        private void dtgFacturas_CellDoubleClick(object sender, Telerik.WinControls.UI.GridViewCellEventArgs e)
        {
            onOk();
        }
        #endregion
    }
}
