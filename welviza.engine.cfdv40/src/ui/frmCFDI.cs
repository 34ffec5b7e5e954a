/*
 * Edits and saves one tax receipt of a single kind (invoice, credit note, transport or payment
 * receipt), fixed when the form is built. The catalog and edit regions fill the controls, and for
 * an existing record copy its lines, related UUIDs, local taxes, payment rows and transport data
 * into in-memory lists. Each button changes those lists and then calls Refrescar, which rebuilds
 * every grid, list and total from them, so the lists are the only source of truth and the controls
 * just mirror them. Guardar checks the input, writes the record, its transport data and the series
 * folio in one transaction, then Sellar builds, seals and stores the XML.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using welviza.engine.fael;
using welviza.entityframework.fael;
using Welviza.Driver;
using Welviza.Driver.Core;

namespace welviza.engine.cfdv40.ui
{
    /// <summary>
    /// Editor de comprobantes: ingreso, nota de crédito, carta porte (traslado) y recepción de
    /// pagos. Guarda el cfd2 con sus partidas, relacionados, impuestos locales y pagos, arma el
    /// Comprobante con cComprobante y lo escribe sellado con docfd (xml64).
    /// </summary>
    public class frmCFDI : Form
    {
        #region "Diseño"
        /// <summary>
        /// Holds the tabs; InitializeComponent adds either the concepts or the payment tab
        /// depending on the receipt type.
        /// </summary>
        private readonly TabControl paginas = new TabControl { Dock = DockStyle.Fill };
        private readonly ComboBox cmbSerie = new ComboBox { Name = "cmbSerie", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly TextBox txtFolio = new TextBox { Name = "txtFolio", ReadOnly = true };
        /// <summary>
        /// Shows seconds because Guardar keeps the time down to the second when it copies this
        /// value into the record.
        /// </summary>
        private readonly DateTimePicker dtpFecha = new DateTimePicker { Name = "dtpFecha", Format = DateTimePickerFormat.Custom, CustomFormat = "dd/MM/yyyy HH:mm:ss" };
        private readonly TextBox txtCliente = new TextBox { Name = "txtCliente", ReadOnly = true };
        private readonly ComboBox cmbFormaPago = new ComboBox { Name = "cmbFormaPago", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox cmbMetodoPago = new ComboBox { Name = "cmbMetodoPago", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox cmbMoneda = new ComboBox { Name = "cmbMoneda", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly TextBox txtTipoCambio = new TextBox { Name = "txtTipoCambio" };
        private readonly TextBox txtCondiciones = new TextBox { Name = "txtCondiciones" };
        private readonly TextBox txtNota = new TextBox { Name = "txtNota" };
        private readonly ComboBox cmbConcepto = new ComboBox { Name = "cmbConcepto", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly NumericUpDown nudCantidad = new NumericUpDown { Name = "nudCantidad", DecimalPlaces = 2, Maximum = 1000000, Value = 1 };
        private readonly ComboBox cmbUnidad = new ComboBox { Name = "cmbUnidad", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly TextBox txtPrecio = new TextBox { Name = "txtPrecio" };
        private readonly TextBox txtDescuento = new TextBox { Name = "txtDescuento", Text = "0" };
        /// <summary>
        /// Read-only display of the lines list; Refrescar clears and refills it, so a row index
        /// equals the index of its item in the lines list.
        /// </summary>
        private readonly DataGridView dgvLineas = new DataGridView { Name = "dgvLineas", ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        private readonly TextBox txtImpLocal = new TextBox { Name = "txtImpLocal" };
        private readonly TextBox txtTasaLocal = new TextBox { Name = "txtTasaLocal" };
        private readonly CheckBox chkTrasladoLocal = new CheckBox { Name = "chkTrasladoLocal", Text = "Trasladado", Checked = true, AutoSize = true };
        private readonly ListBox lstLocales = new ListBox { Name = "lstLocales" };
        private readonly ComboBox cmbTipoRelacion = new ComboBox { Name = "cmbTipoRelacion", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ListBox lstRelacionados = new ListBox { Name = "lstRelacionados" };
        private readonly DateTimePicker dtpFechaPago = new DateTimePicker { Name = "dtpFechaPago" };
        private readonly ComboBox cmbFormaPagoP = new ComboBox { Name = "cmbFormaPagoP", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly TextBox txtNumOperacion = new TextBox { Name = "txtNumOperacion" };
        /// <summary>
        /// Only the amount-paid column is editable; each row's Tag holds the document total (or
        /// stored amount paid) and its grouped taxes, which Pago needs later.
        /// </summary>
        private readonly DataGridView dgvPagos = new DataGridView { Name = "dgvPagos", AllowUserToAddRows = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
        /// <summary>
        /// Shows the totals line for lines or the payment amount, set on every refresh.
        /// </summary>
        private readonly Label lblTotales = new Label { Name = "lblTotales", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft };

        /// <summary>
        /// Reads the tipo field to decide the transport button's visibility and which tabs to add,
        /// so the constructor must assign tipo before calling this.
        /// </summary>
        private void InitializeComponent()
        {
            Text = "Comprobante";
            ClientSize = new Size(900, 560);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;

            TabPage general = new TabPage("Comprobante") { Name = "tabGeneral" };
            int y = 12;
            Campo(general, "Serie y folio:", cmbSerie, ref y, 120);
            txtFolio.SetBounds(300, y - 28, 100, 20);
            general.Controls.Add(txtFolio);
            Campo(general, "Fecha:", dtpFecha, ref y, 180);
            Campo(general, "Cliente:", txtCliente, ref y, 420);
            Button btnCliente = new Button { Name = "btnCliente", Text = "Buscar…", Location = new Point(600, y - 29), Size = new Size(80, 23) };
            btnCliente.Click += (s, e) => BuscarCliente();
            general.Controls.Add(btnCliente);
            Campo(general, "Forma de pago:", cmbFormaPago, ref y, 420);
            Campo(general, "Método de pago:", cmbMetodoPago, ref y, 420);
            Campo(general, "Moneda:", cmbMoneda, ref y, 200);
            Campo(general, "Tipo de cambio:", txtTipoCambio, ref y, 120);
            Campo(general, "Condiciones de pago:", txtCondiciones, ref y, 420);
            Campo(general, "Nota:", txtNota, ref y, 600);
            Button btnCartaPorte = new Button { Name = "btnCartaPorte", Text = "Datos de carta porte…", Location = new Point(170, y), Size = new Size(160, 26) };
            btnCartaPorte.Click += (s, e) => CartaPorte();
            general.Controls.Add(btnCartaPorte);
            btnCartaPorte.Visible = tipo == cConfig.TipoCFDI.CartaPorte;

            TabPage conceptos = new TabPage("Conceptos") { Name = "tabConceptos" };
            FlowLayoutPanel captura = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 62, WrapContents = true };
            captura.Controls.Add(new Label { Text = "Concepto:", AutoSize = true, Margin = new Padding(3, 7, 0, 0) });
            cmbConcepto.Width = 260;
            captura.Controls.Add(cmbConcepto);
            captura.Controls.Add(Accion("btnNuevoConcepto", "Nuevo", (s, e) => NuevoConcepto(null)));
            captura.Controls.Add(Accion("btnEditarConcepto", "Editar", (s, e) => EditarConcepto()));
            captura.Controls.Add(new Label { Text = "Cantidad:", AutoSize = true, Margin = new Padding(3, 7, 0, 0) });
            nudCantidad.Width = 80;
            captura.Controls.Add(nudCantidad);
            captura.Controls.Add(new Label { Text = "Unidad:", AutoSize = true, Margin = new Padding(3, 7, 0, 0) });
            cmbUnidad.Width = 110;
            captura.Controls.Add(cmbUnidad);
            captura.Controls.Add(new Label { Text = "Precio:", AutoSize = true, Margin = new Padding(3, 7, 0, 0) });
            txtPrecio.Width = 80;
            captura.Controls.Add(txtPrecio);
            captura.Controls.Add(new Label { Text = "Descuento:", AutoSize = true, Margin = new Padding(3, 7, 0, 0) });
            txtDescuento.Width = 70;
            captura.Controls.Add(txtDescuento);
            captura.Controls.Add(Accion("btnAgregar", "Agregar", (s, e) => AgregarLinea()));
            captura.Controls.Add(Accion("btnQuitar", "Quitar", (s, e) => QuitarLinea()));
            FlowLayoutPanel locales = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 90, WrapContents = true };
            locales.Controls.Add(new Label { Text = "Impuesto local:", AutoSize = true, Margin = new Padding(3, 7, 0, 0) });
            locales.Controls.Add(txtImpLocal);
            locales.Controls.Add(new Label { Text = "Tasa %:", AutoSize = true, Margin = new Padding(3, 7, 0, 0) });
            txtTasaLocal.Width = 50;
            locales.Controls.Add(txtTasaLocal);
            locales.Controls.Add(chkTrasladoLocal);
            locales.Controls.Add(Accion("btnAgregarLocal", "Agregar", (s, e) => AgregarLocal()));
            locales.Controls.Add(Accion("btnQuitarLocal", "Quitar", (s, e) => { if (lstLocales.SelectedIndex >= 0) { impLocales.RemoveAt(lstLocales.SelectedIndex); Refrescar(); } }));
            lstLocales.Size = new Size(600, 45);
            locales.Controls.Add(lstLocales);
            dgvLineas.Dock = DockStyle.Fill;
            conceptos.Controls.Add(dgvLineas);
            conceptos.Controls.Add(captura);
            conceptos.Controls.Add(locales);
            cmbConcepto.SelectedIndexChanged += (s, e) => ElegirConcepto();
            cmbUnidad.SelectedIndexChanged += (s, e) => { if (cmbUnidad.SelectedItem is cUnidades) txtPrecio.Text = Precio().ToString("0.00####"); };

            TabPage relacionados = new TabPage("Relacionados") { Name = "tabRelacionados" };
            cmbTipoRelacion.SetBounds(12, 12, 420, 21);
            relacionados.Controls.Add(cmbTipoRelacion);
            Button btnRel = Accion("btnRelacionado", "Agregar…", (s, e) => AgregarRelacionado());
            btnRel.Location = new Point(440, 11);
            relacionados.Controls.Add(btnRel);
            Button btnQuitarRel = Accion("btnQuitarRelacionado", "Quitar", (s, e) => { if (lstRelacionados.SelectedIndex >= 0) { rels.RemoveAt(lstRelacionados.SelectedIndex); Refrescar(); } });
            btnQuitarRel.Location = new Point(520, 11);
            relacionados.Controls.Add(btnQuitarRel);
            lstRelacionados.SetBounds(12, 42, 600, 200);
            relacionados.Controls.Add(lstRelacionados);

            TabPage pago = new TabPage("Pago") { Name = "tabPago" };
            int yp = 12;
            Campo(pago, "Fecha de pago:", dtpFechaPago, ref yp, 180);
            Campo(pago, "Forma de pago:", cmbFormaPagoP, ref yp, 420);
            Campo(pago, "Número de operación:", txtNumOperacion, ref yp, 200);
            Button btnDoc = Accion("btnDocumento", "Agregar documento…", (s, e) => AgregarDocumento());
            btnDoc.Location = new Point(170, yp);
            btnDoc.Width = 150;
            pago.Controls.Add(btnDoc);
            dgvPagos.SetBounds(12, yp + 32, 860, 250);
            dgvPagos.Columns.Add("uuid", "Documento");
            dgvPagos.Columns.Add("folio", "Folio");
            dgvPagos.Columns.Add("parcialidad", "Parcialidad");
            dgvPagos.Columns.Add("saldoanterior", "Saldo anterior");
            dgvPagos.Columns.Add("importepagado", "Importe pagado");
            dgvPagos.Columns.Add("saldoinsoluto", "Saldo insoluto");
            foreach (DataGridViewColumn c in dgvPagos.Columns)
                c.ReadOnly = c.Name != "importepagado";
            dgvPagos.CellEndEdit += (s, e) => Refrescar();
            pago.Controls.Add(dgvPagos);

            if (tipo == cConfig.TipoCFDI.Pago)
                paginas.TabPages.AddRange(new[] { general, pago, relacionados });
            else
                paginas.TabPages.AddRange(new[] { general, conceptos, relacionados });
            Panel pie = new Panel { Dock = DockStyle.Bottom, Height = 40 };
            Button btnGuardar = new Button { Name = "btnGuardar", Text = "&Guardar", Size = new Size(80, 28) };
            Button btnCancelar = new Button { Name = "btnCancelar", Text = "&Cancelar", Size = new Size(80, 28), DialogResult = DialogResult.Cancel };
            btnGuardar.Location = new Point(ClientSize.Width - 176, 6);
            btnCancelar.Location = new Point(ClientSize.Width - 90, 6);
            btnGuardar.Click += (s, e) => Guardar();
            pie.Controls.Add(lblTotales);
            pie.Controls.Add(btnGuardar);
            pie.Controls.Add(btnCancelar);
            lblTotales.Width = ClientSize.Width - 200;
            lblTotales.Dock = DockStyle.None;
            lblTotales.SetBounds(8, 4, ClientSize.Width - 200, 32);
            CancelButton = btnCancelar;
            Controls.Add(paginas);
            Controls.Add(pie);
        }

        /// <summary>
        /// Lays out one labelled row: label at x = 12, control at x = 170 with the given width,
        /// then advances y by 28 for the next row.
        /// </summary>
        private static void Campo(Control padre, string etiqueta, Control c, ref int y, int ancho)
        {
            padre.Controls.Add(new Label { Text = etiqueta, Location = new Point(12, y + 3), AutoSize = true });
            c.SetBounds(170, y, ancho, 20);
            padre.Controls.Add(c);
            y += 28;
        }

        /// <summary>
        /// Builds an auto-sized button with the given name and click handler, used by the flow
        /// panels where position comes from the layout.
        /// </summary>
        private static Button Accion(string nombre, string texto, EventHandler clic)
        {
            Button b = new Button { Name = nombre, Text = texto, AutoSize = true };
            b.Click += clic;
            return b;
        }
        #endregion

        /// <summary>
        /// Data access used for every query, load, save and transaction in the form.
        /// </summary>
        private readonly Driver driver;
        private readonly GlobalConfig global;
        private readonly emisor emisor;
        private readonly cConfig.TipoCFDI tipo;
        /// <summary>
        /// The record being edited; never null, since the constructor substitutes a new one, and
        /// Guardar writes the form values back into this same object.
        /// </summary>
        private readonly cfd2 cfd;
        /// <summary>
        /// Chosen client; stays null until one is picked, and then AgregarRelacionado and
        /// AgregarDocumento also fill it from the found document.
        /// </summary>
        private cliente cliente;
        /// <summary>
        /// Transport data; only loaded for an existing transport receipt and replaced when its
        /// dialog returns OK.
        /// </summary>
        private cartaporte carta;
        private readonly List<dcfd2> lineas = new List<dcfd2>();
        private readonly List<OtrosImpuestosLocales> impLocales = new List<OtrosImpuestosLocales>();
        private readonly List<cfd2_rel> rels = new List<cfd2_rel>();
        private DataTable conceptosTabla;
        /// <summary>
        /// Rounding digits: the length of the precision string with a floor of 2, so a
        /// four-character string gives 4 and anything shorter than two characters gives 2.
        /// </summary>
        private int Decimales { get { return Math.Max(2, (global.PresicionDecimales ?? "").Length); } }

        /// <param name="cfd">El comprobante a editar (o la copia de "Nuevo igual a"); null para uno nuevo.</param>
        public frmCFDI(Driver driver, GlobalConfig global, emisor emisor, cConfig.TipoCFDI tipo, cfd2 cfd)
        {
            // Fields are set before InitializeComponent because the layout reads tipo.
            this.driver = driver;
            this.global = global;
            this.emisor = emisor;
            this.tipo = tipo;
            this.cfd = cfd ?? new cfd2();
            InitializeComponent();
            // A null argument means new; a record with a key is an edit; a record without a key is
            // a copy, which gets a fresh folio in Cargar.
            Text = Titulo() + (cfd == null ? " nuevo" : cfd.sys_pk > 0 ? " (edición)" : " (copia)");
            // Catalog queries throw ArgumentException with the driver error when they return null,
            // which escapes the constructor.
            Catalogos();
            if (cfd != null)
                Cargar();
            // Runs even for a new receipt so the totals label shows zeros from the start.
            Refrescar();
        }

        /// <summary>
        /// Window title for the receipt kind; any type not listed falls to the invoice title.
        /// </summary>
        private string Titulo()
        {
            switch (tipo)
            {
                case cConfig.TipoCFDI.NotaCredito: return "Nota de crédito";
                case cConfig.TipoCFDI.CartaPorte: return "Carta porte";
                case cConfig.TipoCFDI.Pago: return "Comprobante de pago";
                default: return "Factura";
            }
        }

        /// <summary>Letra del tipo de comprobante del SAT para la serie y el XML.</summary>
        private string Documento()
        {
            switch (tipo)
            {
                case cConfig.TipoCFDI.NotaCredito: return "E";
                case cConfig.TipoCFDI.CartaPorte: return "T";
                case cConfig.TipoCFDI.Pago: return "P";
                default: return "I";
            }
        }

        #region Catálogos
        /// <summary>
        /// Binds a combo to a list whose items expose Key and Value properties, with Key as the
        /// selected value.
        /// </summary>
        private static void Llenar(ComboBox c, object datos)
        {
            c.DisplayMember = "Value";
            c.ValueMember = "Key";
            c.DataSource = datos;
        }

        /// <summary>
        /// Loads the series for this document letter, the payment, method, relation and currency
        /// catalogs, and the concepts, then sets defaults from the global settings.
        /// </summary>
        private void Catalogos()
        {
            Parameters p = new Parameters();
            p.Add("pDocumento", Documento());
            DataTable series = driver.DataTable("qrySeriesDocumento", p);
            if (series == null)
                throw new ArgumentException(driver.LastError);
            cmbSerie.DisplayMember = "id";
            cmbSerie.ValueMember = "sys_pk";
            cmbSerie.DataSource = series;
            // Credit notes and payments have their own default series; transport receipts and
            // invoices both use the income default.
            string predeterminada = tipo == cConfig.TipoCFDI.NotaCredito ? global.SeriePredeterminadaEgreso : tipo == cConfig.TipoCFDI.Pago ? global.SeriePredeterminadaPago : global.SeriePredeterminadaIngreso;
            int i = cmbSerie.FindStringExact(predeterminada ?? "");
            if (i >= 0) cmbSerie.SelectedIndex = i;
            // Attached after the default is selected, so Folio runs once explicitly below instead
            // of from the event.
            cmbSerie.SelectedIndexChanged += (s, e) => Folio();
            Folio();

            Llenar(cmbFormaPago, welviza.engine.sat.engine.GetCatalogo(typeof(welviza.engine.sat.v33.catalogos.e_FormaPago), true));
            Llenar(cmbFormaPagoP, welviza.engine.sat.engine.GetCatalogo(typeof(welviza.engine.sat.v33.catalogos.e_FormaPago), true));
            Llenar(cmbMetodoPago, new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>("PUE", "PUE - Pago en una sola exhibición"), new KeyValuePair<string, string>("PPD", "PPD - Pago en parcialidades o diferido") });
            Llenar(cmbTipoRelacion, welviza.engine.sat.engine.GetCatalogo(typeof(welviza.engine.sat.v40.TipoRelacion), true));
            if (tipo == cConfig.TipoCFDI.NotaCredito)
                cmbTipoRelacion.SelectedValue = "01";

            DataTable monedas = driver.DataTable("qryTiposCambio");
            if (monedas == null)
                throw new ArgumentException(driver.LastError);
            cmbMoneda.DisplayMember = "Codigo";
            // Each query row becomes a currency object with its key, exchange rate, code and
            // symbol; the combo shows the code.
            cmbMoneda.DataSource = monedas.Rows.Cast<DataRow>().Select(r => new cTiposCambio(Convert.ToInt32(r["sys_pk"]), Convert.ToDecimal(r["tcambio"]), r["codigo"].ToString(), r["simbolo"].ToString())).ToList();
            cmbMoneda.SelectedIndexChanged += (s, e) => { if (cmbMoneda.SelectedItem != null) txtTipoCambio.Text = ((cTiposCambio)cmbMoneda.SelectedItem).ValorCambio.ToString("0.####"); };
            // Starts with the rate of the first selected currency, or 1 when the table is empty.
            txtTipoCambio.Text = cmbMoneda.SelectedItem == null ? "1" : ((cTiposCambio)cmbMoneda.SelectedItem).ValorCambio.ToString("0.####");
            txtCondiciones.Text = global.CondicionesPago;
            CargarConceptos();
            Columnas();
        }

        /// <summary>
        /// Proposes the next folio only for an unsaved record or one without folio: a series with
        /// last folio 41 shows 42.
        /// </summary>
        private void Folio()
        {
            DataRowView r = cmbSerie.SelectedItem as DataRowView;
            if (cfd.sys_pk == 0 || string.IsNullOrEmpty(cfd.folio))
                txtFolio.Text = r == null ? "" : (Convert.ToInt64(r["ultimofolio"]) + 1).ToString();
        }

        /// <summary>
        /// Reloads the concept table and rebinds the combo, then refreshes the units of whatever
        /// concept is now selected.
        /// </summary>
        private void CargarConceptos()
        {
            conceptosTabla = driver.DataTable("qryConceptos2");
            if (conceptosTabla == null)
                throw new ArgumentException(driver.LastError);
            cmbConcepto.DisplayMember = "descripcion";
            cmbConcepto.ValueMember = "sys_pk";
            cmbConcepto.DataSource = conceptosTabla;
            ElegirConcepto();
        }

        /// <summary>
        /// Defines the eight display columns that Refrescar fills positionally from each line.
        /// </summary>
        private void Columnas()
        {
            dgvLineas.Columns.Clear();
            foreach (string[] c in new[] { new[] { "codigo", "Código" }, new[] { "descripcion", "Descripción" }, new[] { "cantidad", "Cantidad" }, new[] { "unidad", "Unidad" }, new[] { "precio", "Precio" }, new[] { "descuento", "Descuento" }, new[] { "importe", "Importe" }, new[] { "iva", "IVA" } })
                dgvLineas.Columns.Add(c[0], c[1]);
        }
        #endregion

        #region Edición
        /// <summary>Llena la forma con el comprobante que se edita.</summary>
        private void Cargar()
        {
            // An existing saved record keeps its own folio; Folio will not overwrite it because of
            // the same check.
            if (cfd.sys_pk > 0 && !string.IsNullOrEmpty(cfd.folio))
                txtFolio.Text = cfd.folio;
            int i = cmbSerie.FindStringExact(cfd.serie ?? "");
            if (i >= 0) cmbSerie.SelectedIndex = i;
            // Copies have no key, so they get the next folio of the selected series.
            if (cfd.sys_pk == 0) Folio();
            // Dates not later than the picker minimum (such as an unset date) are replaced with
            // the current time.
            dtpFecha.Value = cfd.fecha > dtpFecha.MinDate ? cfd.fecha : DateTime.Now;
            if (cfd.icliente > 0)
                Cliente(cfd.icliente);
            if (!string.IsNullOrEmpty(cfd.formapago)) cmbFormaPago.SelectedValue = cfd.formapago;
            if (!string.IsNullOrEmpty(cfd.metodopago)) cmbMetodoPago.SelectedValue = cfd.metodopago;
            // The record stores the currency key in tipocambio, as Guardar writes it, so the
            // currency is matched by key.
            foreach (cTiposCambio t in cmbMoneda.Items)
                if (t.Sys_PK == cfd.tipocambio) cmbMoneda.SelectedItem = t;
            txtCondiciones.Text = cfd.condicionespago;
            txtNota.Text = cfd.nota;
            // The same line objects are reused, so edits to them also change the collections of
            // the loaded record.
            if (cfd.detalle != null)
                lineas.AddRange(cfd.detalle.Cast<dcfd2>());
            if (cfd.impuestoslocales != null)
                impLocales.AddRange(cfd.impuestoslocales.Cast<impuestoslocales>().Select(l => new OtrosImpuestosLocales(l.impuesto, l.importe, l.traslado, l.tasa)));
            if (cfd.cfdi_relacionado != null)
                rels.AddRange(cfd.cfdi_relacionado.Cast<cfd2_rel>());
            if (cfd.cfdi_pago != null)
                foreach (cfd2_pago p in cfd.cfdi_pago.Cast<cfd2_pago>())
                {
                    dtpFechaPago.Value = p.fecha > dtpFechaPago.MinDate ? p.fecha : DateTime.Now;
                    cmbFormaPagoP.SelectedValue = p.formapago;
                    txtNumOperacion.Text = p.numOperacion;
                    // For a loaded row the Tag key is the stored amount paid, so Pago scales the
                    // stored taxes by new amount paid over that amount, a ratio of 1 when
                    // unchanged.
                    foreach (cfd2_detalle_pago d in p.detalle_pago.Cast<cfd2_detalle_pago>())
                        dgvPagos.Rows[dgvPagos.Rows.Add(d.id_documento, d.serie + d.folio, d.parcialidad, d.saldoanterior, d.importepagado, d.saldoinsoluto)].Tag
                            = new KeyValuePair<decimal, List<detalle_pago_impuestodr>>(d.importepagado, d.detalle_impuestodr.Cast<detalle_pago_impuestodr>().ToList());
                }
            // Transport data is looked up by receipt key only for saved transport receipts; a copy
            // starts without it.
            if (cfd.sys_pk > 0 && tipo == cConfig.TipoCFDI.CartaPorte)
            {
                cartaporte c = new cartaporte();
                if (driver.Load(c, "icfdi = " + cfd.sys_pk))
                    carta = c;
            }
        }

        private void BuscarCliente()
        {
            using (dlgBuscaCliente dlg = new dlgBuscaCliente(driver))
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    Cliente(dlg.pkSeleccionado);
        }

        /// <summary>
        /// Loads the client and its address; on failure it shows the error and keeps the previously
        /// chosen client unchanged.
        /// </summary>
        private void Cliente(int pk)
        {
            cliente c = new cliente();
            if (!driver.Load(c, pk))
            {
                cFunctions.msg("Error al cargar el cliente." + Environment.NewLine + driver.LastError, MessageBoxIcon.Hand);
                return;
            }
            // The address result is not checked; the client is accepted once the client itself
            // loaded.
            driver.Load(c.idomicilio, c.idomicilio.sys_pk);
            cliente = c;
            txtCliente.Text = c.nombre + " (" + c.rfc + ") - Uso " + c.clv_usocfdi;
        }

        /// <summary>
        /// Lists each named unit of the concept; the first unit always gets value and factor 1, the
        /// others their stored values, and the first entry is selected.
        /// </summary>
        private void ElegirConcepto()
        {
            cmbUnidad.Items.Clear();
            DataRowView r = cmbConcepto.SelectedItem as DataRowView;
            if (r == null)
                return;
            concepto c = Concepto();
            if (c == null)
                return;
            decimal[] valores = { c.vunidad1, c.vunidad2, c.vunidad3, c.vunidad4, c.vunidad5 };
            decimal[] factores = { c.factor1, c.factor2, c.factor3, c.factor4, c.factor5 };
            string[] unidades = { c.unidad1, c.unidad2, c.unidad3, c.unidad4, c.unidad5 };
            // Blank unit names are skipped, so the combo can hold fewer than five entries.
            for (int i = 0; i < 5; i++)
                if (!string.IsNullOrWhiteSpace(unidades[i]))
                    cmbUnidad.Items.Add(new cUnidades(unidades[i], i == 0 ? 1 : valores[i], i == 0 ? 1 : factores[i]));
            cmbUnidad.DisplayMember = "unidad";
            if (cmbUnidad.Items.Count > 0)
                cmbUnidad.SelectedIndex = 0;
        }

        /// <summary>
        /// Loads the selected concept from the database on each call; returns null when nothing is
        /// selected or the combo still reports a DataRowView during binding.
        /// </summary>
        private concepto Concepto()
        {
            if (cmbConcepto.SelectedValue == null || cmbConcepto.SelectedValue is DataRowView)
                return null;
            concepto c = new concepto();
            return driver.Load(c, Convert.ToInt32(cmbConcepto.SelectedValue)) ? c : null;
        }

        /// <summary>Precio de la unidad elegida: el precio del concepto por el factor de la unidad.</summary>
        private decimal Precio()
        {
            concepto c = Concepto();
            cUnidades u = cmbUnidad.SelectedItem as cUnidades;
            // No concept gives 0; no unit or a zero factor gives the base price; otherwise price
            // 25 with factor 12 gives 300.
            return c == null ? 0 : u == null || u.factor == 0 ? c.precio : c.precio * u.factor;
        }

        /// <summary>
        /// Opens the concept dialog to create (null) or edit; on OK it reloads the concepts and
        /// selects the created or edited one.
        /// </summary>
        private void NuevoConcepto(concepto c)
        {
            using (dlgConcepto dlg = new dlgConcepto(driver, c, global))
            {
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                int pk = c == null ? dlg.PKConcepto : c.sys_pk;
                CargarConceptos();
                cmbConcepto.SelectedValue = (long)pk;
            }
        }

        /// <summary>
        /// Requires a selected concept and reuses the dialog path of NuevoConcepto in edit mode.
        /// </summary>
        private void EditarConcepto()
        {
            concepto c = Concepto();
            if (c == null)
                cFunctions.msg("Seleccione el concepto que desea editar.", MessageBoxIcon.Information);
            else
                NuevoConcepto(c);
        }

        /// <summary>
        /// Trims, removes dollar signs and parses with the current culture allowing separators and
        /// sign; bad text raises ArgumentException with the text in the message.
        /// </summary>
        private static decimal Numero(string texto)
        {
            decimal v;
            if (!decimal.TryParse((texto ?? "").Trim().Replace("$", ""), NumberStyles.Number, CultureInfo.CurrentCulture, out v))
                throw new ArgumentException("'" + texto + "' no es un número válido.");
            return v;
        }

        /// <summary>Una partida del concepto elegido, con sus impuestos calculados.</summary>
        private void AgregarLinea()
        {
            try
            {
                // Validation failures are thrown as ArgumentException and shown by the catch
                // below, so nothing is added.
                concepto c = Concepto();
                if (c == null)
                    throw new ArgumentException("Seleccione un concepto.");
                if (nudCantidad.Value <= 0)
                    throw new ArgumentException("La cantidad debe ser mayor que cero.");
                cUnidades u = cmbUnidad.SelectedItem as cUnidades;
                int iu = Math.Max(0, cmbUnidad.SelectedIndex);
                // The unit key is taken by the combo's selected index; when no unit is selected
                // the index is clamped to 0.
                string[] claves = { c.clvunidad1, c.clvunidad2, c.clvunidad3, c.clvunidad4, c.clvunidad5 };
                decimal precio = Numero(txtPrecio.Text);
                decimal descuento = Numero(txtDescuento.Text);
                dcfd2 d = new dcfd2();
                d.iconcepto = c.sys_pk;
                d.codigo = c.codigo;
                d.descripcion = c.descripcion;
                d.clvprodserv = c.item_cvl_prod;
                d.cantidad = nudCantidad.Value;
                d.unidad = u == null ? c.unidad1 : u.unidad;
                d.clvunidad = claves[iu] ?? c.clvunidad1;
                d.vunidad = u == null ? 1 : u.vunidad;
                d.valorunitario = precio;
                d.descuento = descuento;
                // An empty tax object code counts as 02, and only 02 gets IEPS, IVA and ISR; other
                // codes leave all three at zero.
                d.c_ObjetoImp = string.IsNullOrEmpty(c.c_ObjetoImp) ? "02" : c.c_ObjetoImp;
                bool objeto = d.c_ObjetoImp == "02";
                // Example with 2 decimals: quantity 3, price 10.50 gives 31.50; discount 1.50
                // leaves a base of 30.00.
                decimal importe = Math.Round(d.cantidad * precio, Decimales);
                decimal baseLinea = importe - descuento;
                d.subtotal = importe;
                d.tasa_ieps = objeto && c.tasaieps > 0 ? c.tasaieps : 0;
                // At 8% IEPS the example base gives 2.40.
                d.ieps = Math.Round(baseLinea * d.tasa_ieps, Decimales);
                // A negative concept rate is kept as -1 and, like 0, yields no IVA amount.
                d.tasa = !objeto ? 0 : c.tasaiva < 0 ? -1 : c.tasaiva;
                // IVA applies to base plus IEPS: 16% of 32.40 is 5.184, stored as 5.18.
                d.iva = d.tasa > 0 ? Math.Round((baseLinea + d.ieps) * d.tasa, Decimales) : 0;
                d.tasa_isr = objeto && c.tasa_isr > 0 ? c.tasa_isr : 0;
                // At 10% the retained ISR is 3.00, so with ret_iva not assigned here the line adds
                // 31.50 - 1.50 + 5.18 + 2.40 - 3.00 = 34.58 to Total.
                d.ret_isr = Math.Round(baseLinea * d.tasa_isr, Decimales);
                lineas.Add(d);
                Refrescar();
            }
            catch (Exception ex)
            {
                cFunctions.msg(ex.Message, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Removes the line under the grid's current row, whose index matches the lines list.
        /// </summary>
        private void QuitarLinea()
        {
            if (dgvLineas.CurrentRow == null)
                return;
            lineas.RemoveAt(dgvLineas.CurrentRow.Index);
            Refrescar();
        }

        /// <summary>
        /// Adds a local tax by name and percent rate with a zero amount; Refrescar computes the
        /// amount from the current base.
        /// </summary>
        private void AgregarLocal()
        {
            try
            {
                if (txtImpLocal.Text.Trim() == "")
                    throw new ArgumentException("Indique el nombre del impuesto local.");
                impLocales.Add(new OtrosImpuestosLocales(txtImpLocal.Text.Trim(), 0, chkTrasladoLocal.Checked, Numero(txtTasaLocal.Text)));
                txtImpLocal.Text = txtTasaLocal.Text = "";
                Refrescar();
            }
            catch (Exception ex)
            {
                cFunctions.msg(ex.Message, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Searches receipts (filtered by the client's RFC when one is chosen), ignores a UUID
        /// already related, and stores it with the selected relation type.
        /// </summary>
        private void AgregarRelacionado()
        {
            using (dlgBuscar dlg = new dlgBuscar(driver, global.formatoMonedaEspecial, false, cliente == null ? "" : cliente.rfc))
            {
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                if (rels.Any(r => r.uuid == dlg.UUID))
                    return;
                cfd2_rel rel = new cfd2_rel();
                string clave = cmbTipoRelacion.SelectedValue.ToString();
                // Key 01 is stored as 1 and as Item01; Refrescar shows it again by stripping Item.
                rel.clv_tipo = Convert.ToInt32(clave);
                rel.clv_item_tipo = "Item" + clave;
                rel.desc_tipo = cmbTipoRelacion.Text;
                rel.uuid = dlg.UUID;
                rels.Add(rel);
                // The first related document also supplies the client when none was chosen.
                if (cliente == null)
                    Cliente(dlg.PkCliente);
                Refrescar();
            }
        }

        /// <summary>Un documento pagado (PPD con saldo), con su parcialidad y su saldo.</summary>
        private void AgregarDocumento()
        {
            // Searches documents in payment mode, filtered by the client's RFC when known; a UUID
            // already in the grid is ignored.
            using (dlgBuscar dlg = new dlgBuscar(driver, global.formatoMonedaEspecial, true, cliente == null ? "" : cliente.rfc))
            {
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                if (dgvPagos.Rows.Cast<DataGridViewRow>().Any(r => Convert.ToString(r.Cells["uuid"].Value) == dlg.UUID))
                    return;
                Parameters p = new Parameters();
                p.Add("pUUID", dlg.UUID);
                // The current key is passed with the UUID so the query can account for earlier
                // payments of this document.
                p.Add("pk", cfd.sys_pk);
                DataTable previos = driver.DataTable("qryPagosDocumento", p);
                if (previos == null)
                {
                    cFunctions.msg(driver.LastError, MessageBoxIcon.Hand);
                    return;
                }
                decimal total = Convert.ToDecimal(dlg.total, CultureInfo.CurrentCulture);
                // Example: total 1,160 with 400 already paid and 1 earlier installment gives
                // balance 760 and installment 2.
                decimal saldo = total - Convert.ToDecimal(previos.Rows[0]["pagado"]);
                // The amount paid starts at the whole balance; Refrescar then recomputes the
                // remaining balance, 0 here.
                dgvPagos.Rows[dgvPagos.Rows.Add(dlg.UUID, dlg.Serie + dlg.Folio, Convert.ToInt32(previos.Rows[0]["parcialidades"]) + 1, saldo, saldo, 0m)].Tag
                    = Impuestos(dlg.XmlCFDI, total);
                if (cliente == null)
                    Cliente(dlg.PkCliente);
                Refrescar();
            }
        }

        /// <summary>
        /// Los impuestos de los conceptos del documento pagado, sumados por impuesto, factor y tasa,
        /// con el total al que corresponden; el pago lleva su parte en proporción a lo pagado.
        /// </summary>
        private static KeyValuePair<decimal, List<detalle_pago_impuestodr>> Impuestos(string xml64, decimal total)
        {
            // The stored XML is Base64, so it is decoded before parsing.
            XmlDocument x = new XmlDocument();
            x.LoadXml(cFunctions.FromBase64(xml64));
            // Attributes parse with the invariant culture because XML uses a dot decimal; a
            // missing attribute counts as 0.
            Func<XmlElement, string, decimal> valor = (e, a) => e.HasAttribute(a) ? decimal.Parse(e.GetAttribute(a), CultureInfo.InvariantCulture) : 0;
            List<detalle_pago_impuestodr> lista = new List<detalle_pago_impuestodr>();
            // local-name() ignores the namespace; the path reaches each Traslado or Retencion
            // under the Traslados and Retenciones of every concept.
            foreach (XmlElement e in x.SelectNodes("//*[local-name()='Concepto']/*[local-name()='Impuestos']/*/*"))
            {
                bool traslado = e.LocalName == "Traslado";
                decimal tasa = valor(e, "TasaOCuota");
                // Groups by transfer or retention, tax, factor type and rate, so two lines with
                // IVA 0.16 merge into one entry.
                detalle_pago_impuestodr i = lista.FirstOrDefault(l => l.EsTraslado == traslado && l.Impuesto == e.GetAttribute("Impuesto")
                    && l.TipoFactor == e.GetAttribute("TipoFactor") && l.TasaCuota == tasa);
                if (i == null)
                {
                    i = new detalle_pago_impuestodr { EsTraslado = traslado, Impuesto = e.GetAttribute("Impuesto"), TipoFactor = e.GetAttribute("TipoFactor"), TasaCuota = tasa };
                    lista.Add(i);
                }
                // Adds this concept's base and amount to its group; Pago later takes the share
                // paid.
                i.Base += valor(e, "Base");
                i.Importe += valor(e, "Importe");
            }
            return new KeyValuePair<decimal, List<detalle_pago_impuestodr>>(total, lista);
        }

        /// <summary>Actualiza las listas y los totales.</summary>
        private void Refrescar()
        {
            // Rebuilds the lines grid from the list, so every change path only edits the list and
            // calls this.
            dgvLineas.Rows.Clear();
            foreach (dcfd2 d in lineas)
                dgvLineas.Rows.Add(d.codigo, d.descripcion, d.cantidad.ToString("0.##"), d.unidad, d.valorunitario.ToString("0.00"), d.descuento.ToString("0.00"), d.subtotal.ToString("0.00"), d.iva.ToString("0.00"));
            decimal subtotal = lineas.Sum(l => l.subtotal);
            // Local taxes use subtotal minus discount: a 3% rate on a base of 1,000 gives 30.00.
            decimal baseLocal = subtotal - lineas.Sum(l => l.descuento);
            foreach (OtrosImpuestosLocales l in impLocales)
                l.Importe = Math.Round(baseLocal * l.Tasa / 100, Decimales);
            lstLocales.Items.Clear();
            foreach (OtrosImpuestosLocales l in impLocales)
                lstLocales.Items.Add((l.Trasladar ? "Trasladado " : "Retenido ") + l.Impuesto + " " + l.Tasa.ToString("0.##") + "%: " + l.Importe.ToString("0.00"));
            lstRelacionados.Items.Clear();
            foreach (cfd2_rel r in rels)
                lstRelacionados.Items.Add(r.clv_item_tipo.Replace("Item", "") + "  " + r.uuid);
            foreach (DataGridViewRow r in dgvPagos.Rows)
            {
                // A non-numeric amount paid counts as 0 here, leaving remaining balance equal to
                // the previous balance.
                decimal pagado, anterior = Convert.ToDecimal(r.Cells["saldoanterior"].Value);
                if (!decimal.TryParse(Convert.ToString(r.Cells["importepagado"].Value), out pagado))
                    pagado = 0;
                r.Cells["saldoinsoluto"].Value = anterior - pagado;
            }
            // Payment receipts show only the sum paid; other types show the tax breakdown and the
            // Total of the lines.
            if (tipo == cConfig.TipoCFDI.Pago)
                lblTotales.Text = "Monto del pago: " + Pagado().ToString("#,0.00");
            else
                lblTotales.Text = "Subtotal: " + subtotal.ToString("#,0.00") + "   Descuento: " + lineas.Sum(l => l.descuento).ToString("#,0.00")
                    + "   IVA: " + lineas.Sum(l => l.iva).ToString("#,0.00") + "   IEPS: " + lineas.Sum(l => l.ieps).ToString("#,0.00")
                    + "   Ret. ISR: " + lineas.Sum(l => l.ret_isr).ToString("#,0.00") + "   Total: " + Total().ToString("#,0.00");
        }

        /// <summary>
        /// Sum of the amount-paid cells of all payment rows, used as the payment amount and the
        /// receipt total.
        /// </summary>
        private decimal Pagado()
        {
            return dgvPagos.Rows.Cast<DataGridViewRow>().Sum(r => Convert.ToDecimal(r.Cells["importepagado"].Value));
        }

        /// <summary>
        /// Line totals only: subtotal minus discount plus IVA and IEPS minus retained ISR and IVA;
        /// local taxes are not part of it.
        /// </summary>
        private decimal Total()
        {
            return lineas.Sum(l => l.subtotal - l.descuento + l.iva + l.ieps - l.ret_isr - l.ret_iva);
        }

        /// <summary>
        /// Defaults an unset delivery date to now before opening the dialog; the data is replaced
        /// only when the dialog returns OK.
        /// </summary>
        private void CartaPorte()
        {
            if (carta != null && carta.fechaentrega == DateTime.MinValue)
                carta.fechaentrega = DateTime.Now;
            using (dlgCartaPorte dlg = new dlgCartaPorte(driver, carta))
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    carta = dlg.CartaPorte;
        }
        #endregion

        #region Guardar
        /// <summary>
        /// Validates, copies form values into the record, saves it in a transaction with the
        /// transport data and series folio, then seals outside the transaction.
        /// </summary>
        private void Guardar()
        {
            try
            {
                if (cliente == null)
                    throw new ArgumentException("Seleccione el cliente.");
                if (cmbSerie.SelectedItem == null)
                    throw new ArgumentException("No hay una serie activa para este tipo de comprobante.");
                // Payment receipts need at least one document, each with an amount above zero and
                // a non-negative remaining balance.
                if (tipo == cConfig.TipoCFDI.Pago && dgvPagos.Rows.Count == 0)
                    throw new ArgumentException("Agregue los documentos que se pagan.");
                if (tipo == cConfig.TipoCFDI.Pago && dgvPagos.Rows.Cast<DataGridViewRow>().Any(r => Convert.ToDecimal(r.Cells["importepagado"].Value) <= 0 || Convert.ToDecimal(r.Cells["saldoinsoluto"].Value) < 0))
                    throw new ArgumentException("El importe pagado de cada documento debe ser mayor que cero y no mayor que su saldo.");
                if (tipo != cConfig.TipoCFDI.Pago && lineas.Count == 0)
                    throw new ArgumentException("Agregue al menos un concepto.");
                if (tipo == cConfig.TipoCFDI.NotaCredito && rels.Count == 0)
                    throw new ArgumentException("Relacione el comprobante al que aplica la nota de crédito.");
                if (tipo == cConfig.TipoCFDI.CartaPorte && carta == null)
                    throw new ArgumentException("Capture los datos de la carta porte.");
                // The first tax regime of the issuer is the one written to the receipt.
                if (emisor.regimen == null || emisor.regimen.Count == 0)
                    throw new ArgumentException("El emisor no tiene régimen fiscal.");
                cTiposCambio moneda = (cTiposCambio)cmbMoneda.SelectedItem;
                // Parsed before anything is written so a bad rate stops the save early.
                decimal tipoCambio = Numero(txtTipoCambio.Text);

                DataRowView serie = (DataRowView)cmbSerie.SelectedItem;
                bool nuevo = cfd.sys_pk == 0;
                regimen reg = (regimen)emisor.regimen[0];
                cfd.version = "4.0";
                cfd.serie = serie["id"].ToString();
                cfd.folio = txtFolio.Text;
                // Rebuilt from its parts to drop fractions of a second.
                cfd.fecha = new DateTime(dtpFecha.Value.Year, dtpFecha.Value.Month, dtpFecha.Value.Day, dtpFecha.Value.Hour, dtpFecha.Value.Minute, dtpFecha.Value.Second);
                cfd.tipocfdi = (int)tipo;
                cfd.icliente = cliente.sys_pk;
                cfd.emisor = emisor.sys_pk;
                cfd.tipocambio = moneda.Sys_PK;
                cfd.nocertificado = global.NoCertificado;
                cfd.lugarexpedicion = emisor.idomicilioexpedicion.codigopostal;
                // Strips any existing Item prefix and adds one, so 601 and Item601 both become
                // Item601.
                cfd.clv_regimen = "Item" + reg.clavesat.Replace("Item", "");
                cfd.desc_regimen = reg.descripcion;
                // Payment receipts use fixed use code CP01 and an empty payment method instead of
                // the client's values.
                cfd.clv_usocfdi = tipo == cConfig.TipoCFDI.Pago ? "CP01" : cliente.clv_usocfdi;
                cfd.desc_usocfdi = tipo == cConfig.TipoCFDI.Pago ? "Pagos" : cliente.desc_usocfdi;
                cfd.formapago = tipo == cConfig.TipoCFDI.Pago ? cmbFormaPagoP.SelectedValue.ToString() : cmbFormaPago.SelectedValue.ToString();
                cfd.metodopago = tipo == cConfig.TipoCFDI.Pago ? "" : cmbMetodoPago.SelectedValue.ToString();
                cfd.condicionespago = txtCondiciones.Text.Trim();
                cfd.nota = txtNota.Text.Trim();
                cfd.detalle = lineas.Cast<Entity>().ToList();
                cfd.subtotal = lineas.Sum(l => l.subtotal);
                cfd.descuento = lineas.Sum(l => l.descuento);
                cfd.iva = lineas.Sum(l => l.iva);
                cfd.ieps_importe = lineas.Sum(l => l.ieps);
                cfd.retisr = lineas.Sum(l => l.ret_isr);
                cfd.retiva = lineas.Sum(l => l.ret_iva);
                // Payment receipts total the amount paid; others total the lines.
                cfd.total = tipo == cConfig.TipoCFDI.Pago ? Pagado() : Total();
                cfd.impuestoslocales = impLocales.Select(l =>
                {
                    impuestoslocales i = new impuestoslocales();
                    i.impuesto = l.Impuesto; i.importe = l.Importe; i.tasa = l.Tasa; i.traslado = l.Trasladar;
                    return (Entity)i;
                }).ToList();
                cfd.cfdi_relacionado = rels.Cast<Entity>().ToList();
                cfd.cfdi_pago = tipo == cConfig.TipoCFDI.Pago ? new List<Entity> { Pago(moneda) } : new List<Entity>();
                // Cleared so the stored record carries no XML until Sellar writes the new one.
                cfd.xml64 = null;

                if (!driver.BeginTransaction())
                    throw new ArgumentException(driver.LastError);
                try
                {
                    if (!driver.Save(cfd))
                        throw new ArgumentException(driver.LastError);
                    if (carta != null)
                    {
                        carta.icfdi = cfd;
                        if (!driver.Save(carta))
                            throw new ArgumentException(driver.LastError);
                    }
                    // Only a new record advances the series; Max keeps a higher last folio already
                    // stored by another save.
                    if (nuevo)
                    {
                        serie s = new serie();
                        if (!driver.Load(s, Convert.ToInt32(serie["sys_pk"])))
                            throw new ArgumentException(driver.LastError);
                        s.ultimofolio = Math.Max(s.ultimofolio, Convert.ToInt64(cfd.folio));
                        if (!driver.Save(s))
                            throw new ArgumentException(driver.LastError);
                    }
                    // Commits the record, transport data and folio together; any failure above
                    // rolls all of them back.
                    driver.CommitTransaction();
                }
                catch (Exception)
                {
                    driver.RollBackTransaction();
                    throw;
                }
                // Runs after commit, so a sealing failure leaves the record saved without XML and
                // keeps the form open with the error.
                Sellar(moneda.Codigo, tipoCambio);
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                cFunctions.msg("Error al guardar el comprobante." + Environment.NewLine + ex.Message, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Builds the single payment from the payment tab and one detail per grid row, in the
        /// currency of the form.
        /// </summary>
        private cfd2_pago Pago(cTiposCambio moneda)
        {
            cfd2_pago p = new cfd2_pago();
            p.fecha = dtpFechaPago.Value;
            p.formapago = cmbFormaPagoP.SelectedValue.ToString();
            p.moneda = moneda.Codigo;
            p.tipocambio = moneda.ValorCambio;
            p.monto = Pagado();
            p.numOperacion = txtNumOperacion.Text.Trim();
            p.detalle_pago = new List<Entity>();
            foreach (DataGridViewRow r in dgvPagos.Rows)
            {
                cfd2_detalle_pago d = new cfd2_detalle_pago();
                d.id_documento = r.Cells["uuid"].Value.ToString();
                d.folio = r.Cells["folio"].Value.ToString();
                // Each document gets the current time as its date and an exchange rate of 1.
                d.fechadr = DateTime.Now;
                d.moneda = moneda.Codigo;
                d.tipocambio = 1;
                d.parcialidad = Convert.ToInt32(r.Cells["parcialidad"].Value);
                d.saldoanterior = Convert.ToDecimal(r.Cells["saldoanterior"].Value);
                d.importepagado = Convert.ToDecimal(r.Cells["importepagado"].Value);
                d.saldoinsoluto = d.saldoanterior - d.importepagado;
                KeyValuePair<decimal, List<detalle_pago_impuestodr>> impuestos = (KeyValuePair<decimal, List<detalle_pago_impuestodr>>)r.Tag;
                // Taxes are scaled by amount paid over the Tag total: with total 1,160 and IVA
                // base 1,000, amount 160, paying 580 gives base 500 and amount 80.
                d.detalle_impuestodr = impuestos.Value.Select(i => (Entity)new detalle_pago_impuestodr { EsTraslado = i.EsTraslado, Impuesto = i.Impuesto, TipoFactor = i.TipoFactor, TasaCuota = i.TasaCuota,
                    Base = Math.Round(i.Base * d.importepagado / impuestos.Key, Decimales), Importe = Math.Round(i.Importe * d.importepagado / impuestos.Key, Decimales) }).ToList();
                // Documents without grouped taxes are marked 01, otherwise 02.
                d.c_ObjetoImpDR = d.detalle_impuestodr.Count > 0 ? "02" : "01";
                p.detalle_pago.Add(d);
            }
            return p;
        }

        /// <summary>
        /// Arma el Comprobante, lo escribe sellado en la carpeta de facturas y guarda su XML (xml64).
        /// </summary>
        private void Sellar(string moneda, decimal tipoCambio)
        {
            // Payment receipts are built by a separate routine from the saved payments; the others
            // get type, export code and payment fields set here.
            Comprobante c = new Comprobante();
            if (tipo == cConfig.TipoCFDI.Pago)
                cComprobante.CreateComprobantePago(c, cfd, emisor, cliente, Decimales, driver, cfd.cfdi_pago.Cast<cfd2_pago>().ToList());
            else
            {
                // Pesos always use an exchange rate of 1 whatever the rate field holds.
                cComprobante.CreateComprobante(c, cfd, emisor, cliente, moneda, moneda.ToUpper() == "MXN" ? 1 : tipoCambio, global, Decimales, driver);
                // The document letter (I, E or T) is also the enum member name of the receipt
                // type.
                c.TipoDeComprobante = (c_TipoDeComprobante)Enum.Parse(typeof(c_TipoDeComprobante), Documento());
                c.Exportacion = c_Exportacion.Item01;
                // Transport receipts carry no payment form or method.
                if (tipo != cConfig.TipoCFDI.CartaPorte)
                {
                    c.FormaPago = (c_FormaPago)Enum.Parse(typeof(c_FormaPago), "Item" + cfd.formapago);
                    c.FormaPagoSpecified = true;
                    c.MetodoPago = (c_MetodoPago)Enum.Parse(typeof(c_MetodoPago), cfd.metodopago);
                    c.MetodoPagoSpecified = true;
                }
            }
            // Falls back to an xml folder under the repository when no invoice path is set; the
            // file name is issuer RFC, dash, series and folio.
            string carpeta = string.IsNullOrWhiteSpace(global.RutaFacturas) ? Path.Combine(cConfig.pathrepository, "xml") : global.RutaFacturas;
            string archivo = Path.Combine(carpeta, emisor.rfc + "-" + cfd.serie + cfd.folio + ".xml");
            docfd d = new docfd(cConfig.pathrepository + "\\SAT", global.RutaFacturas, global.RutaCertificado, global.RutaKey, global.ContraseniaPrivateKey, cConfig.pathrepository, global.ServidorTimbrado, cConfig.FromApp);
            // An empty result means generation failed; the message tells the user the record is
            // already saved unsealed.
            if (d.GenerarXML(c, archivo) == "")
                throw new ArgumentException("El comprobante se guardó sin sellar. " + d.stLastError);
            // Stores the written file as Base64 with its seal and original chain, then saves the
            // record a second time.
            cfd.xml64 = cFunctions.ToBase64(archivo);
            cfd.sellodigital = c.Sello;
            cfd.cadenaoriginal = d.CadenaOriginal;
            if (!driver.Save(cfd))
                throw new ArgumentException(driver.LastError);
        }
        #endregion
    }
}
