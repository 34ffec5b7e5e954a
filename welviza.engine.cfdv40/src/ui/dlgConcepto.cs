/*
 * Edits an existing concepto entity or creates a new one. The constructor copies the entity's
 * fields into the controls, and Guardar copies them back and saves through the Driver. Price and
 * rates drive two labels, Total IVA and Total IEPS, which are recalculated as values change and
 * are later parsed back to get the stored tax amounts. Units 2 to 5 are each defined as a count of
 * another unit, picked from a combo whose list is rebuilt each time it opens, so every stored
 * factor is relative to unit 1, which is always 1. SAT catalog keys come from a lookup dialog
 * shared by six buttons.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Welviza.Driver;
using welviza.engine.fael;
using welviza.engine.sat;

namespace welviza.engine.cfdv40.ui
{
    public partial class dlgConcepto : Form
    {
        /// <summary>
        /// Used to check whether a code is already taken and to save the entity.
        /// </summary>
        private Driver driver;
        /// <summary>
        /// Null for a new concept until Guardar creates it. An existing concept is the caller's own
        /// instance, edited in place.
        /// </summary>
        private entityframework.fael.concepto concepto;
        /// <summary>
        /// Supplies formatoDecimales for the price text and formatoMoneda for the tax labels.
        /// </summary>
        private GlobalConfig global;
        /// <summary>
        /// Set from sys_pk only after a successful save, so it stays 0 if nothing was saved.
        /// </summary>
        private int _PKConcepto;
        /// <summary>
        /// True while the constructor fills the controls. Only chkExcento_CheckedChanged checks it,
        /// so the other handlers still fire during loading.
        /// </summary>
        private bool loading;
        
        /// <summary>
        /// The steps run in this order: wire the catalog buttons, set the defaults, load the objeto
        /// impuesto catalog, and then, if a concept was given, copy its fields into the controls.
        /// The price is copied before any rate so that the rate handlers have something to
        /// calculate with.
        /// </summary>
        public dlgConcepto(Welviza.Driver.Driver dvr, entityframework.fael.concepto concepto, GlobalConfig configuracionGlobal)
        {
            InitializeComponent();
            this.loading = true;
            this.driver = dvr;
            this.global = configuracionGlobal;

            // All six buttons share one handler, which tells them apart by the sender.
            this.btnBuscar.Click += new EventHandler(ButtonSearchCatalog);
            this.btncvl1.Click   += new EventHandler(ButtonSearchCatalog);
            this.btncvl2.Click   += new EventHandler(ButtonSearchCatalog);
            this.btncvl3.Click   += new EventHandler(ButtonSearchCatalog);
            this.btncvl4.Click   += new EventHandler(ButtonSearchCatalog);
            this.btncvl5.Click   += new EventHandler(ButtonSearchCatalog);

            // Checking N/A IEPS here fires chkNAIeps_CheckedChanged at once, which zeroes and
            // disables nIeps, so a new concept starts with no IEPS. nISR stays disabled until
            // chkIsr is checked.
            this.chkNAIeps.Checked = true;
            this.nISR.Enabled = false;

            // If the catalog fails to load, the constructor stops here: no concept values are
            // copied, this.concepto stays null and loading stays true.
            if (!this.CargarObjetoImpuesto()) { return; }

            if (concepto != null)
            {
                // Restoring a selection on close only matters when stored units exist, so a new
                // concept never gets this handler.
                this.cmbunidad2.DropDownClosed += new EventHandler(CloseDropDown);
                this.cmbunidad3.DropDownClosed += new EventHandler(CloseDropDown);
                this.cmbunidad4.DropDownClosed += new EventHandler(CloseDropDown);
                this.cmbunidad5.DropDownClosed += new EventHandler(CloseDropDown);

                this.txtClaveSAT.Text = concepto.item_desc_cvl_prod;
                // Text holds the readable form and Tag holds the catalog key. Validar later
                // rebuilds Tag from the text before saving.
                this.txtClaveSAT.Tag = concepto.item_cvl_prod;
                this.txtCodigo.Text = concepto.codigo;
                this.txtDescripcion.Text = concepto.descripcion;
                
                // Must come before the rates: assigning nIva and nIeps below fires their
                // ValueChanged handlers, which read this text.
                this.txtPrecio.Text = concepto.precio.ToString(global.formatoDecimales);
                // A rate of -1 marks IVA as exempt. Setting nIva to 0 recalculates the label to
                // zero. The exempt checkbox handler returns early because loading is true, so the
                // disabled state is set directly here.
                if (concepto.tasaiva == -1)
                {
                    this.nIva.Enabled = false;
                    this.nIva.Value = 0;
                    this.chkExcento.Checked = true;
                }
                else { this.nIva.Value = concepto.tasaiva; }

                this.txtunidad1.Text = concepto.unidad1;
                this.txtclv1.Text = concepto.clvunidad1;
                // Overwrites whatever nIva_ValueChanged just calculated, so the label shows the
                // saved amount.
                this.lblPrecio.Text = "Total IVA: " + concepto.precioiva.ToString(global.formatoMoneda);

                // Both -1 and 0 mean no IEPS. In the other branch, assigning nIeps fires
                // CalcularPrecioIEPS, which fills lblIEPS and already unchecks chkNAIeps; the
                // explicit assignment keeps that state.
                if (concepto.tasaieps == -1 || concepto.tasaieps == 0)
                {
                    this.chkNAIeps.Checked = true;
                    this.nIeps.Value = 0;
                }
                else
                {
                    this.nIeps.Value = concepto.tasaieps;
                    this.chkNAIeps.Checked = false;
                }
                
                // Assigned only after the controls are filled. Guardar treats a null value here as
                // a new concept.
                this.concepto = concepto;

                // Seeds the unit combos with the stored units so their saved selections can be
                // shown. Unit 1 is the base, with value and factor 1. A stored unit is included
                // only when its name is non-empty and both its value and its factor are positive.
                List<cUnidades> unidades = new List<cUnidades>();
                unidades.Add(new cUnidades(this.concepto.unidad1, 1, 1));
                
                if (this.concepto.unidad2 != "" && this.concepto.vunidad2 > 0 && this.concepto.factor2 > 0)
                {
                    cUnidades unidad = new cUnidades(this.concepto.unidad2, this.concepto.vunidad2, this.concepto.factor2);
                    unidades.Add(unidad);
                }

                if (this.concepto.unidad3 != "" && this.concepto.vunidad3 > 0 && this.concepto.factor3 > 0)
                {
                    cUnidades unidad = new cUnidades(this.concepto.unidad3, this.concepto.vunidad3, this.concepto.factor3);
                    unidades.Add(unidad);
                }

                if (this.concepto.unidad4 != "" && this.concepto.vunidad4 > 0 && this.concepto.factor4 > 0)
                {
                    cUnidades unidad = new cUnidades(this.concepto.unidad4, this.concepto.vunidad4, this.concepto.factor4);
                    unidades.Add(unidad);
                }

                if (this.concepto.unidad5 != "" && this.concepto.vunidad5 > 0 && this.concepto.factor5 > 0)
                {
                    cUnidades unidad = new cUnidades(this.concepto.unidad5, this.concepto.vunidad5, this.concepto.factor5);
                    unidades.Add(unidad);
                }

                // The same cUnidades instances go into all four combos, and each combo's own unit
                // is listed too, unlike the lists that agregarunidad builds later.
                foreach (cUnidades u in unidades)
                {
                    this.cmbunidad2.Items.Add(u);
                    this.cmbunidad3.Items.Add(u);
                    this.cmbunidad4.Items.Add(u);
                    this.cmbunidad5.Items.Add(u);
                }

                // Selects the unit that unit 2 was counted in. The stored factor is the value
                // times the referenced unit's factor, so dividing gives that factor back: with
                // factor2 = 24 and vunidad2 = 2, the item with factor 12 is chosen. First throws
                // when no item matches.
                if (this.concepto.unidad2 != "" && this.concepto.vunidad2 > 0 && this.concepto.factor2 > 0)
                {
                    this.txtunidad2.Text = this.concepto.unidad2;
                    this.vunidad2.Value = this.concepto.vunidad2;
                    this.txtclv2.Text = this.concepto.clvunidad2;
                    this.cmbunidad2.SelectedItem = this.cmbunidad2.Items.Cast<cUnidades>().First(item => item.factor == (this.concepto.factor2 / this.concepto.vunidad2));

                    // DisplayMember shows the unit name. Tag keeps the loaded selection so that
                    // CloseDropDown can put it back after agregarunidad has cleared the list.
                    this.cmbunidad2.ValueMember = "vunidad";
                    this.cmbunidad2.DisplayMember = "unidad";
                    this.cmbunidad2.Tag = this.cmbunidad2.SelectedItem;
                }

                if (this.concepto.unidad3 != "" && this.concepto.vunidad3 > 0 && this.concepto.factor3 > 0)
                {
                    // Any failure in this block, such as no item matching the stored factor, is
                    // ignored. The controls keep whatever was set before the failure, and Tag
                    // stays null, so CloseDropDown has nothing to restore for this unit.
                    try
                    {
                        this.txtunidad3.Text = this.concepto.unidad3;
                        this.vunidad3.Value = this.concepto.vunidad3;
                        this.txtclv3.Text = this.concepto.clvunidad3;
                        this.cmbunidad3.SelectedItem = this.cmbunidad3.Items.Cast<cUnidades>().First(item => item.factor == (this.concepto.factor3 / this.concepto.vunidad3));

                        this.cmbunidad3.ValueMember = "vunidad";
                        this.cmbunidad3.DisplayMember = "unidad";
                        this.cmbunidad3.Tag = this.cmbunidad3.SelectedItem;
                    }
                    catch (Exception) { }
                }
                
                // Same restore as unit 3. A failure is ignored in the same way.
                if (this.concepto.unidad4 != "" && this.concepto.vunidad4 > 0 && this.concepto.factor4 > 0)
                {
                    try
                    {
                        this.txtunidad4.Text = this.concepto.unidad4;
                        this.vunidad4.Value = this.concepto.vunidad4;
                        this.txtclv4.Text = this.concepto.clvunidad4;
                        this.cmbunidad4.SelectedItem = this.cmbunidad4.Items.Cast<cUnidades>().First(item => item.factor == (this.concepto.factor4 / this.concepto.vunidad4));

                        this.cmbunidad4.ValueMember = "vunidad";
                        this.cmbunidad4.DisplayMember = "unidad";
                        this.cmbunidad4.Tag = this.cmbunidad4.SelectedItem;
                    }
                    catch (Exception) { }
                }
                
                // Same restore as unit 3, for the last unit.
                if (this.concepto.unidad5 != "" && this.concepto.vunidad5 > 0 && this.concepto.factor5 > 0)
                {
                    try
                    {
                        this.txtunidad5.Text = this.concepto.unidad5;
                        this.vunidad5.Value = this.concepto.vunidad5;
                        this.txtclv5.Text = this.concepto.clvunidad5;
                        this.cmbunidad5.SelectedItem = this.cmbunidad5.Items.Cast<cUnidades>().First(item => item.factor == (this.concepto.factor5 / this.concepto.vunidad5));

                        this.cmbunidad5.ValueMember = "vunidad";
                        this.cmbunidad5.DisplayMember = "unidad";
                        this.cmbunidad5.Tag = this.cmbunidad5.SelectedItem;
                    }
                    catch (Exception) { }
                }

                // ISR is restored only when a positive retention amount was stored; a rate alone
                // does not turn it on. Checking chkIsr fires its handler, which also enables nISR.
                if (this.concepto.ret_isr > 0)
                {
                    this.nISR.Value = this.concepto.tasa_isr;
                    this.chkIsr.Checked = true;
                    this.nISR.Enabled = true;
                }

                // SelectedValue is matched against the ID column that CargarObjetoImpuesto set as
                // ValueMember. An empty stored value leaves the combo unselected, which Validar
                // rejects.
                if (!string.IsNullOrWhiteSpace(this.concepto.c_ObjetoImp))
                {
                    this.cmbObjetoImpuesto.SelectedValue = this.concepto.c_ObjetoImp;
                }

                chkaplicaISH.Checked = concepto.aplicaISH;
            }

            // From here on, chkExcento_CheckedChanged reacts to the user again.
            this.loading = false;
        }

        /// <summary>
        /// Fires when a unit combo closes, only on the combos wired in the constructor for an
        /// existing concept. Because cmbunidad_DropDown rebuilds the list when it opens, the
        /// selection made at load time is gone by this point.
        /// </summary>
        private void CloseDropDown(object sender, EventArgs e)
        {
            ComboBox cmb = (ComboBox)sender;

            // The stored unit comes back only when the user closed the list without choosing.
            if (cmb.Tag != null && cmb.SelectedItem == null)
            {
                // A copy of the Tag unit is appended. The lookup by name takes the first match,
                // which can be an item agregarunidad already added with the same name rather than
                // the copy.
                cUnidades u = (cUnidades)cmb.Tag;
                cmb.Items.Add(new cUnidades(u.unidad, u.vunidad, u.factor));
                cmb.SelectedItem = cmb.Items.Cast<cUnidades>().First(item => item.unidad == ((cUnidades)cmb.Tag).unidad);
            }
        }
        
        /// <summary>
        /// Maps the clicked button to the boxes that receive the result. btnBuscar fills only
        /// txtClaveSAT and flags a concept key; btncvl1 to btncvl5 fill a unit name box and its key
        /// box.
        /// </summary>
        private void ButtonSearchCatalog(object sender, EventArgs e)
        {
            Button button = (Button)sender;
            TextBox control1 = null;
            TextBox control2 = null;
            bool isConceptKey = false;

            if (button == this.btnBuscar) { control1 = this.txtClaveSAT; isConceptKey = true; }
            else if (button == this.btncvl1) { control1 = this.txtunidad1; control2 = this.txtclv1; }
            else if (button == this.btncvl2) { control1 = this.txtunidad2; control2 = this.txtclv2; }
            else if (button == this.btncvl3) { control1 = this.txtunidad3; control2 = this.txtclv3; }
            else if (button == this.btncvl4) { control1 = this.txtunidad4; control2 = this.txtclv4; }
            else if (button == this.btncvl5) { control1 = this.txtunidad5; control2 = this.txtclv5; }

            this.BuscarCatalogoSAT(isConceptKey, control1, control2);
        }

        /// <summary>
        /// Meaningful only after the dialog closed with OK.
        /// </summary>
        public int PKConcepto { get { return this._PKConcepto; } }
        
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// The dialog closes with OK only if Guardar validated and saved. Otherwise it stays open
        /// with focus on the field that failed.
        /// </summary>
        private void btnok_Click(object sender, EventArgs e)
        {
            if (!this.Guardar()) { return; }
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Runs Validar first, which also rebuilds txtClaveSAT.Tag for use below. It then checks
        /// the code is unique, copies every control into the entity and saves it. Any exception,
        /// including the one raised for a failed save, is shown in a message and makes the method
        /// return false.
        /// </summary>
        private bool Guardar()
        {
            try
            {
                if (!this.Validar()) { return false; }

                // The code is checked for a new concept and for one whose code changed.
                if (this.concepto == null || this.concepto.codigo != this.txtCodigo.Text.Trim())
                {
                    Welviza.Driver.Core.Parameters parametros = new Welviza.Driver.Core.Parameters();
                    parametros.Add("pCodigo", this.txtCodigo.Text.Trim());

                    // The scalar is read as a count of concepts with this code, and null or DBNull
                    // counts as none. An existing concept whose code is unchanged never reaches
                    // this query.
                    object qry = this.driver.Scalar("qryVerificaCodigoConcepto", parametros);
                    if (qry != null && qry != System.DBNull.Value && Convert.ToInt16(qry) > 0)
                    {
                        welviza.engine.fael.cFunctions.msg("El código '" + this.txtCodigo.Text.Trim() + "' ya se encuentra registrado.", MessageBoxIcon.Asterisk);
                        this.txtCodigo.Focus();
                        return false;
                    }
                }
                // Created only after validation and the code check pass, so a rejected new concept
                // leaves this.concepto null, and the next attempt checks the code again.
                if (this.concepto == null)
                {
                    this.concepto = new entityframework.fael.concepto();
                }
                
                // Validar has just rebuilt this Tag from the text, so it holds the key form and
                // not the value the catalog dialog stored.
                this.concepto.item_cvl_prod = this.txtClaveSAT.Tag.ToString();
                this.concepto.item_desc_cvl_prod = this.txtClaveSAT.Text;
                this.concepto.codigo = this.txtCodigo.Text.Trim();
                this.concepto.descripcion = this.txtDescripcion.Text.Trim();
                
                // Validar only checks that the price is not blank. Text that still does not
                // convert throws into the catch below.
                this.concepto.precio = Convert.ToDecimal(this.txtPrecio.Text);

                //La unidad uno siempre es la estandar
                this.concepto.unidad1 = this.txtunidad1.Text.Trim();
                this.concepto.vunidad1 = 1;
                this.concepto.factor1 = 1;
                this.concepto.clvunidad1 = this.txtclv1.Text.Trim();

                //Tasa de IVA
                this.concepto.tasaiva = chkExcento.Checked ? -1 : this.nIva.Value;
                // The stored amounts are parsed from the label texts rather than recalculated, so
                // they are whatever CalcularPrecioIVA and CalcularPrecioIEPS last wrote. A rate of
                // -1 marks exempt IVA or no IEPS, as the constructor expects.
                this.concepto.precioiva = cFunctions.getMoney(this.lblPrecio.Text);

                //Datos del IEPS
                this.concepto.tasaieps = this.chkNAIeps.Checked ? -1 : this.nIeps.Value;
                this.concepto.ieps = cFunctions.getMoney(this.lblIEPS.Text.Trim());
                
                // The stored factor is relative to unit 1: the selected item's factor times this
                // unit's value. A unit of 12 counted in unit 1 (factor 1) stores 12; a unit of 2
                // counted in that unit stores 24. An incomplete unit is cleared to empty strings
                // and zeros, which the constructor treats as absent.
                if (this.txtunidad2.Text.Trim() != "" && this.vunidad2.Value > 0 && this.cmbunidad2.SelectedItem != null)
                {
                    this.concepto.unidad2 = this.txtunidad2.Text.Trim();
                    this.concepto.vunidad2 = this.vunidad2.Value;
                    this.concepto.factor2 = ((cUnidades)this.cmbunidad2.SelectedItem).factor * this.concepto.vunidad2;
                    this.concepto.clvunidad2 = this.txtclv2.Text.Trim();
                }
                else
                {
                    this.concepto.unidad2 = this.concepto.clvunidad2 = "";
                    this.concepto.vunidad2 = this.concepto.factor2 = 0;
                }

                if (this.txtunidad3.Text.Trim() != "" && this.vunidad3.Value > 0 && this.cmbunidad3.SelectedItem != null)
                {
                    this.concepto.unidad3 = this.txtunidad3.Text.Trim();
                    this.concepto.vunidad3 = this.vunidad3.Value;
                    this.concepto.factor3 = ((cUnidades)this.cmbunidad3.SelectedItem).factor * this.concepto.vunidad3;
                    this.concepto.clvunidad3 = this.txtclv3.Text.Trim();
                }
                else
                {
                    this.concepto.unidad3 = this.concepto.clvunidad3 = "";
                    this.concepto.vunidad3 = this.concepto.factor3 = 0;
                }

                if (this.txtunidad4.Text.Trim() != "" && this.vunidad4.Value > 0 && this.cmbunidad4.SelectedItem != null)
                {
                    this.concepto.unidad4 = this.txtunidad4.Text.Trim();
                    this.concepto.vunidad4 = this.vunidad4.Value;
                    this.concepto.factor4 = ((cUnidades)this.cmbunidad4.SelectedItem).factor * this.concepto.vunidad4;
                    this.concepto.clvunidad4 = this.txtclv4.Text.Trim();
                }
                else
                {
                    this.concepto.unidad4 = this.concepto.clvunidad4 = "";
                    this.concepto.vunidad4 = this.concepto.factor4 = 0;
                }

                if (this.txtunidad5.Text.Trim() != "" && this.vunidad5.Value > 0 && this.cmbunidad5.SelectedItem != null)
                {
                    this.concepto.unidad5 = this.txtunidad5.Text.Trim();
                    this.concepto.vunidad5 = this.vunidad5.Value;
                    this.concepto.factor5 = ((cUnidades)this.cmbunidad5.SelectedItem).factor * this.concepto.vunidad5;
                    this.concepto.clvunidad5 = this.txtclv5.Text.Trim();
                }
                else
                {
                    this.concepto.unidad5 = this.concepto.clvunidad5 = "";
                    this.concepto.vunidad5 = this.concepto.factor5 = 0;
                }

                // Validar already rejects a rate of zero or less while chkIsr is checked, so the
                // rate is positive here. The retention is price times rate: 1000 with 0.1 gives
                // 100. When unchecked, both are stored as 0, which the constructor reads as no
                // ISR.
                if (this.chkIsr.Checked)
                {
                    this.concepto.tasa_isr = this.nISR.Value <= 0 ? -1 : this.nISR.Value;
                    this.concepto.ret_isr = this.concepto.precio * this.concepto.tasa_isr;
                }
                else
                {
                    this.concepto.tasa_isr = 0;
                    this.concepto.ret_isr = 0;
                }

                //Objeto del Impuesto
                this.concepto.c_ObjetoImp = this.cmbObjetoImpuesto.SelectedValue.ToString();
                // Validar has ensured a selection, so SelectedValue is not null above. Text gives
                // the displayed Descripcion.
                this.concepto.c_ObjetoImpDesc = this.cmbObjetoImpuesto.Text;

                //Aplica ISH
                this.concepto.aplicaISH = chkaplicaISH.Checked;

                // Save reports failure by returning false. Throwing here sends it to the same
                // message as other errors, with LastError as the text.
                if (!this.driver.Save(this.concepto))
                {
                    throw new ArgumentException(this.driver.LastError);
                }

                // Read from the entity after Save; PKConcepto returns this value.
                this._PKConcepto = this.concepto.sys_pk;
                welviza.engine.fael.cFunctions.msg("Concepto registrado correctamente.", MessageBoxIcon.Asterisk);

                return true;
            }
            catch (Exception ex)
            {
                welviza.engine.fael.cFunctions.msg("Error al guardar concepto." + Environment.NewLine + ex.Message, MessageBoxIcon.Exclamation);
                return false;
            }
        }
        
        /// <summary>
        /// Checks the fields roughly in screen order, stops at the first failure and focuses that
        /// field. Besides checking, it rewrites txtClaveSAT.Tag, which Guardar relies on. Any
        /// unexpected exception becomes a generic validation message.
        /// </summary>
        private bool Validar()
        {
            try
            {
                #region Validaciones de clave SAT y datos generales de concepto

                if (string.IsNullOrWhiteSpace(this.txtClaveSAT.Text))
                {
                    welviza.engine.fael.cFunctions.msg("Indique la clave de SAT del producto.", MessageBoxIcon.Asterisk);
                    this.txtClaveSAT.Focus();
                    return false;
                }

                // Tag is rebuilt from the first space-separated word of the text and prefixed with
                // "Item" unless that word already contains "item" in any case. For example, "12345
                // - Something" gives "Item12345", and "item12345" is kept as it is.
                try
                {
                    this.txtClaveSAT.Tag = null;

                    string key = string.Empty;
                    string[] partes = this.txtClaveSAT.Text.Trim().Split(' ');
                    if (!partes[0].Trim().ToLower().Contains("item")) { key = "Item" + partes[0]; }
                    else { key = partes[0].Trim(); }

                    this.txtClaveSAT.Tag = key;
                }
                catch (Exception)
                {
                    welviza.engine.fael.cFunctions.msg("La clave indicada del producto no corresponde al catálogo del SAT.", MessageBoxIcon.Asterisk);
                    this.txtClaveSAT.Focus();
                    return false;
                }

                //Valida el código
                if (this.txtCodigo.Text.Trim() == "")
                {
                    welviza.engine.fael.cFunctions.msg("El campo Código debe tener un valor.", MessageBoxIcon.Asterisk);
                    this.txtCodigo.Focus();
                    return false;
                }

                //Valida la descripción
                if (this.txtDescripcion.Text.Trim() == "")
                {
                    welviza.engine.fael.cFunctions.msg("El campo Descripción debe tener un valor.", MessageBoxIcon.Asterisk);
                    this.txtDescripcion.Focus();
                    return false;
                }

                //Valida el precio
                if (this.txtPrecio.Text.Trim() == "")
                {
                    welviza.engine.fael.cFunctions.msg("El campo Precio debe tener un valor.", MessageBoxIcon.Asterisk);
                    this.txtPrecio.Focus();
                    return false;
                }

                //Valida el iva, siempre y cuando no sea excento
                if (!this.chkExcento.Checked && this.nIva.Value < 0)
                {
                    welviza.engine.fael.cFunctions.msg("El campo Tasa IVA debe tener un valor.", MessageBoxIcon.Asterisk);
                    this.nIva.Focus();
                    return false;
                }

                #endregion

                #region Validación de taza isr

                // The rate only matters while chkIsr is checked, and it must then be above zero.
                if (this.chkIsr.Checked && this.nISR.Value <= 0)
                {
                    welviza.engine.fael.cFunctions.msg("El campo Tasa ISR debe tener un valor.", MessageBoxIcon.Asterisk);
                    this.nISR.Focus();
                    return false;
                }

                #endregion

                #region Valida la unidad 1

                // Unit 1 is required, both its key and its name. Units 2 to 5 are checked only
                // when their key box has text.
                if (this.txtclv1.Text.Trim() == "")
                {
                    welviza.engine.fael.cFunctions.msg("Indique la clave de unidad 1.", MessageBoxIcon.Asterisk);
                    this.txtclv1.Focus();
                    return false;
                }

                if (this.txtunidad1.Text.Trim() == "")
                {
                    welviza.engine.fael.cFunctions.msg("Indique la descripción de la unidad 1.", MessageBoxIcon.Asterisk);
                    this.txtunidad1.Focus();
                    return false;
                }

                #endregion

                //Cuando se pida ingresar las unidades diferentes a la 1
                #region Valida la unidad 2

                if (!string.IsNullOrWhiteSpace(this.txtclv2.Text))
                {
                    // A unit's size in terms of unit 1 is its value times the factor of the unit
                    // it is counted in, e.g. 12 × 1 = 12. A size of exactly 1 would repeat unit 1.
                    // Equal sizes repeat another unit; any other unit whose combo has a selection
                    // is compared, whether or not its key is filled. Any exception here, such as a
                    // failed cast, is reported as a catalog mismatch.
                    try
                    {
                        if (string.IsNullOrWhiteSpace(this.txtunidad2.Text))
                        {
                            welviza.engine.fael.cFunctions.msg("Indique la descripción de la unidad 2.", MessageBoxIcon.Asterisk);
                            this.txtunidad2.Focus();
                            return false;
                        }

                        // Zero is the control's starting value, so it means no value was entered.
                        if (this.vunidad2.Value == 0)
                        {
                            welviza.engine.fael.cFunctions.msg("Indique el valor de la unidad 2.", MessageBoxIcon.Asterisk);
                            this.vunidad2.Focus();
                            return false;
                        }

                        if (this.cmbunidad2.SelectedItem == null)
                        {
                            welviza.engine.fael.cFunctions.msg("Indique el factor de la unidad 2.", MessageBoxIcon.Asterisk);
                            this.cmbunidad2.Focus();
                            return false;
                        }

                        if ((this.vunidad2.Value * ((cUnidades)this.cmbunidad2.SelectedItem).factor) == 1)
                        {
                            welviza.engine.fael.cFunctions.msg("Valores de la unidad 2 son iguales a los de la unidad estandar.", MessageBoxIcon.Asterisk);
                            this.vunidad2.Focus();
                            return false;
                        }
                        
                        if (this.cmbunidad3.SelectedItem != null && (this.vunidad2.Value * ((cUnidades)this.cmbunidad2.SelectedItem).factor) == (this.vunidad3.Value * ((cUnidades)this.cmbunidad3.SelectedItem).factor))
                        {
                            welviza.engine.fael.cFunctions.msg("Valores de la unidad 2 son iguales a los de la unidad 3.", MessageBoxIcon.Asterisk);
                            this.vunidad2.Focus();
                            return false;
                        }
                        
                        if (this.cmbunidad4.SelectedItem != null && (this.vunidad2.Value * ((cUnidades)this.cmbunidad2.SelectedItem).factor) == (this.vunidad4.Value * ((cUnidades)this.cmbunidad4.SelectedItem).factor))
                        {
                            welviza.engine.fael.cFunctions.msg("Valores de la unidad 2 son iguales a los de la unidad 4.", MessageBoxIcon.Asterisk);
                            this.vunidad2.Focus();
                            return false;
                        }

                        if (this.cmbunidad5.SelectedItem != null && (this.vunidad2.Value * ((cUnidades)this.cmbunidad2.SelectedItem).factor) == (this.vunidad5.Value * ((cUnidades)this.cmbunidad5.SelectedItem).factor))
                        {
                            welviza.engine.fael.cFunctions.msg("Valores de la unidad 2 son iguales a los de la unidad 5.", MessageBoxIcon.Asterisk);
                            this.vunidad2.Focus();
                            return false;
                        }
                    }
                    catch (Exception)
                    {
                        welviza.engine.fael.cFunctions.msg("La clave de unidad 2 no corresponde al catálogo del SAT.", MessageBoxIcon.Asterisk);
                        this.txtclv2.Focus();
                        return false;
                    }
                }

                #endregion

                #region Valida la unidad 3

                // Same checks as unit 2. Each pair is compared from both sides, so a clash between
                // two units with keys is reported under the lower-numbered one first.
                if (!string.IsNullOrWhiteSpace(this.txtclv3.Text))
                {
                    try
                    {
                        if (string.IsNullOrWhiteSpace(this.txtunidad3.Text))
                        {
                            welviza.engine.fael.cFunctions.msg("Indique la descripción de la unidad 3.", MessageBoxIcon.Asterisk);
                            this.txtunidad3.Focus();
                            return false;
                        }

                        if (this.vunidad3.Value == 0)
                        {
                            welviza.engine.fael.cFunctions.msg("Indique el valor de la unidad 3.", MessageBoxIcon.Asterisk);
                            this.vunidad3.Focus();
                            return false;
                        }

                        if (this.cmbunidad3.SelectedItem == null)
                        {
                            welviza.engine.fael.cFunctions.msg("Indique el factor de la unidad 3.", MessageBoxIcon.Asterisk);
                            this.cmbunidad3.Focus();
                            return false;
                        }

                        if ((this.vunidad3.Value * ((cUnidades)this.cmbunidad3.SelectedItem).factor) == 1)
                        {
                            welviza.engine.fael.cFunctions.msg("Valores de la unidad 3 son iguales a los de la unidad estandar.", MessageBoxIcon.Asterisk);
                            this.vunidad3.Focus();
                            return false;
                        }

                        if (this.cmbunidad2.SelectedItem != null && (this.vunidad3.Value * ((cUnidades)this.cmbunidad3.SelectedItem).factor) == (this.vunidad2.Value * ((cUnidades)this.cmbunidad2.SelectedItem).factor))
                        {
                            welviza.engine.fael.cFunctions.msg("Valores de la unidad 3 son iguales a los de la unidad 2.", MessageBoxIcon.Asterisk);
                            this.vunidad3.Focus();
                            return false;
                        }

                        if (this.cmbunidad4.SelectedItem != null && (this.vunidad3.Value * ((cUnidades)this.cmbunidad3.SelectedItem).factor) == (this.vunidad4.Value * ((cUnidades)this.cmbunidad4.SelectedItem).factor))
                        {
                            welviza.engine.fael.cFunctions.msg("Valores de la unidad 3 son iguales a los de la unidad 4.", MessageBoxIcon.Asterisk);
                            this.vunidad3.Focus();
                            return false;
                        }

                        if (this.cmbunidad5.SelectedItem != null && (this.vunidad3.Value * ((cUnidades)this.cmbunidad3.SelectedItem).factor) == (this.vunidad5.Value * ((cUnidades)this.cmbunidad5.SelectedItem).factor))
                        {
                            welviza.engine.fael.cFunctions.msg("Valores de la unidad 3 son iguales a los de la unidad 5.", MessageBoxIcon.Asterisk);
                            this.vunidad3.Focus();
                            return false;
                        }
                    }
                    catch (Exception)
                    {
                        welviza.engine.fael.cFunctions.msg("La clave de unidad 3 no corresponde al catálogo del SAT.", MessageBoxIcon.Asterisk);
                        this.txtclv3.Focus();
                        return false;
                    }
                }

                #endregion

                #region Valida la unidad 4

                // Same checks as unit 2, with unit 4 compared against the others.
                if (!string.IsNullOrWhiteSpace(this.txtclv4.Text))
                {
                    try
                    {
                        if (string.IsNullOrWhiteSpace(this.txtunidad4.Text))
                        {
                            welviza.engine.fael.cFunctions.msg("Indique la descripción de la unidad 4.", MessageBoxIcon.Asterisk);
                            this.txtunidad4.Focus();
                            return false;
                        }

                        if (this.vunidad4.Value == 0)
                        {
                            welviza.engine.fael.cFunctions.msg("Indique el valor de la unidad 4.", MessageBoxIcon.Asterisk);
                            this.vunidad4.Focus();
                            return false;
                        }

                        if (this.cmbunidad4.SelectedItem == null)
                        {
                            welviza.engine.fael.cFunctions.msg("Indique el factor de la unidad 4.", MessageBoxIcon.Asterisk);
                            this.cmbunidad4.Focus();
                            return false;
                        }

                        if ((this.vunidad4.Value * ((cUnidades)this.cmbunidad4.SelectedItem).factor) == 1)
                        {
                            welviza.engine.fael.cFunctions.msg("Valores de la unidad 4 son iguales a los de la unidad estandar.", MessageBoxIcon.Asterisk);
                            this.vunidad4.Focus();
                            return false;
                        }

                        if (this.cmbunidad2.SelectedItem != null && (this.vunidad4.Value * ((cUnidades)this.cmbunidad4.SelectedItem).factor) == (this.vunidad2.Value * ((cUnidades)this.cmbunidad2.SelectedItem).factor))
                        {
                            welviza.engine.fael.cFunctions.msg("Valores de la unidad 4 son iguales a los de la unidad 2.", MessageBoxIcon.Asterisk);
                            this.vunidad4.Focus();
                            return false;
                        }

                        if (this.cmbunidad3.SelectedItem != null && (this.vunidad4.Value * ((cUnidades)this.cmbunidad4.SelectedItem).factor) == (this.vunidad3.Value * ((cUnidades)this.cmbunidad3.SelectedItem).factor))
                        {
                            welviza.engine.fael.cFunctions.msg("Valores de la unidad 4 son iguales a los de la unidad 3.", MessageBoxIcon.Asterisk);
                            this.vunidad4.Focus();
                            return false;
                        }

                        if (this.cmbunidad5.SelectedItem != null && (this.vunidad4.Value * ((cUnidades)this.cmbunidad4.SelectedItem).factor) == (this.vunidad5.Value * ((cUnidades)this.cmbunidad5.SelectedItem).factor))
                        {
                            welviza.engine.fael.cFunctions.msg("Valores de la unidad 4 son iguales a los de la unidad 5.", MessageBoxIcon.Asterisk);
                            this.vunidad4.Focus();
                            return false;
                        }
                    }
                    catch (Exception)
                    {
                        welviza.engine.fael.cFunctions.msg("La clave de unidad 4 no corresponde al catálogo del SAT.", MessageBoxIcon.Asterisk);
                        this.txtclv4.Focus();
                        return false;
                    }
                }

                #endregion

                #region Valida la unidad 5

                // Same checks as unit 2, with unit 5 compared against the others.
                if (!string.IsNullOrWhiteSpace(this.txtclv5.Text))
                {
                    try
                    {
                        if (string.IsNullOrWhiteSpace(this.txtunidad5.Text))
                        {
                            welviza.engine.fael.cFunctions.msg("Indique la descripción de la unidad 5.", MessageBoxIcon.Asterisk);
                            this.txtunidad5.Focus();
                            return false;
                        }

                        if (this.vunidad5.Value == 0)
                        {
                            welviza.engine.fael.cFunctions.msg("Indique el valor de la unidad 5.", MessageBoxIcon.Asterisk);
                            this.vunidad5.Focus();
                            return false;
                        }

                        if (this.cmbunidad5.SelectedItem == null)
                        {
                            welviza.engine.fael.cFunctions.msg("Indique el factor de la unidad 5.", MessageBoxIcon.Asterisk);
                            this.cmbunidad5.Focus();
                            return false;
                        }

                        if ((this.vunidad5.Value * ((cUnidades)this.cmbunidad5.SelectedItem).factor) == 1)
                        {
                            welviza.engine.fael.cFunctions.msg("Valores de la unidad 5 son iguales a los de la unidad estandar.", MessageBoxIcon.Asterisk);
                            this.vunidad5.Focus();
                            return false;
                        }

                        if (this.cmbunidad2.SelectedItem != null && (this.vunidad5.Value * ((cUnidades)this.cmbunidad5.SelectedItem).factor) == (this.vunidad2.Value * ((cUnidades)this.cmbunidad2.SelectedItem).factor))
                        {
                            welviza.engine.fael.cFunctions.msg("Valores de la unidad 5 son iguales a los de la unidad 2.", MessageBoxIcon.Asterisk);
                            this.vunidad5.Focus();
                            return false;
                        }

                        if (this.cmbunidad3.SelectedItem != null && (this.vunidad5.Value * ((cUnidades)this.cmbunidad5.SelectedItem).factor) == (this.vunidad3.Value * ((cUnidades)this.cmbunidad3.SelectedItem).factor))
                        {
                            welviza.engine.fael.cFunctions.msg("Valores de la unidad 5 son iguales a los de la unidad 3.", MessageBoxIcon.Asterisk);
                            this.vunidad5.Focus();
                            return false;
                        }

                        if (this.cmbunidad4.SelectedItem != null && (this.vunidad5.Value * ((cUnidades)this.cmbunidad5.SelectedItem).factor) == (this.vunidad4.Value * ((cUnidades)this.cmbunidad4.SelectedItem).factor))
                        {
                            welviza.engine.fael.cFunctions.msg("Valores de la unidad 5 son iguales a los de la unidad 4.", MessageBoxIcon.Asterisk);
                            this.vunidad5.Focus();
                            return false;
                        }
                    }
                    catch (Exception)
                    {
                        welviza.engine.fael.cFunctions.msg("La clave de unidad 5 no corresponde al catálogo del SAT.", MessageBoxIcon.Asterisk);
                        this.txtclv5.Focus();
                        return false;
                    }
                }

                #endregion

                // Checked last. Guardar calls ToString on SelectedValue without testing it for
                // null.
                if (this.cmbObjetoImpuesto.SelectedValue == null)
                {
                    welviza.engine.fael.cFunctions.msg("Seleccione el objeto de impuesto.", MessageBoxIcon.Asterisk);
                    this.cmbObjetoImpuesto.Focus();
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                welviza.engine.fael.cFunctions.msg("Error al validar campos del concepto." + Environment.NewLine + ex.Message, MessageBoxIcon.Exclamation);
                return false;
            }
        }

        /// <summary>
        /// Each keystroke is passed to cFunctions.isNumberOrValid together with the current text. A
        /// rejected key is replaced with character 10 instead of the one typed.
        /// </summary>
        private void txtPrecio_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!welviza.engine.fael.cFunctions.isNumberOrValid(e.KeyChar, true, this.txtPrecio.Text))
            {
                e.KeyChar = (char)10;
            }
        }

        private void txtTasa_KeyUp(object sender, KeyEventArgs e)
        {
            this.CalcularPrecioIVA();
        }

        /// <summary>
        /// Total IVA is the price times the rate, so 100 at 0.16 gives 16. If the price text is not
        /// a decimal, the label is left as it was. A rate of 0 writes the fixed zero text. Guardar
        /// later parses this label to get precioiva.
        /// </summary>
        private void CalcularPrecioIVA()
        {
            decimal prc;
            if (!decimal.TryParse(this.txtPrecio.Text.Trim(), out prc)) { return; }

            if (this.nIva.Value > 0)
            {
                decimal iva = this.nIva.Value;
                prc = Convert.ToDecimal(this.txtPrecio.Text.Trim()) * iva;
                this.lblPrecio.Text = "Total IVA: " + prc.ToString(this.global.formatoMoneda);
            }
            else
            {
                this.lblPrecio.Text = "Total IVA: $ 0.00";
            }
        }

        /// <summary>
        /// Same as the IVA calculation, for lblIEPS. A positive rate also unchecks chkNAIeps, whose
        /// handler then enables nIeps, so a rate set in code keeps the checkbox consistent.
        /// </summary>
        private void CalcularPrecioIEPS()
        {
            decimal prc;
            if (!decimal.TryParse(this.txtPrecio.Text.Trim(), out prc)) { return; }

            if (this.nIeps.Value > 0)
            {
                decimal ieps = this.nIeps.Value;
                prc = Convert.ToDecimal(this.txtPrecio.Text.Trim()) * ieps;
                this.lblIEPS.Text = "Total IEPS: " + prc.ToString(this.global.formatoMoneda);
                this.chkNAIeps.Checked = false;
            }
            else
            {
                this.lblIEPS.Text = "Total IEPS: $ 0.00";
            }
        }

        private void dlgConcepto_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Wired to all four unit combos, so each one's list is rebuilt every time it opens.
        /// </summary>
        private void cmbunidad_DropDown(object sender, EventArgs e)
        {
            this.agregarunidad((ComboBox)sender);
        }

        /// <summary>
        /// Clearing first also drops the combo's current selection, so the user must pick again
        /// unless CloseDropDown restores the loaded one. Unit 1 is listed when it has a name. Every
        /// other unit is listed when it has a name, a positive value and a selection in its own
        /// combo; the combo's own unit is skipped by comparing Names, so a unit cannot be counted
        /// in itself.
        /// </summary>
        private void agregarunidad(ComboBox cmb)
        {
            cmb.Items.Clear();

            if (this.txtunidad1.Text.Trim() != "")
                cmb.Items.Add(new cUnidades(this.txtunidad1.Text.Trim(), 1, 1));

            // The item's factor is the unit's value times the factor of the unit it is counted in,
            // so a unit 2 of 12 counted in unit 1 appears with factor 12.
            if (this.txtunidad2.Text.Trim() != "" && this.vunidad2.Value > 0 && cmb.Name != this.cmbunidad2.Name && this.cmbunidad2.SelectedItem != null)
                cmb.Items.Add(new cUnidades(this.txtunidad2.Text.Trim(), this.vunidad2.Value, ((cUnidades)this.cmbunidad2.SelectedItem).factor * this.vunidad2.Value));
            if (this.txtunidad3.Text.Trim() != "" && this.vunidad3.Value > 0 && cmb.Name != this.cmbunidad3.Name && this.cmbunidad3.SelectedItem != null)
                cmb.Items.Add(new cUnidades(this.txtunidad3.Text.Trim(), this.vunidad3.Value, ((cUnidades)this.cmbunidad3.SelectedItem).factor * this.vunidad3.Value));
            if (this.txtunidad4.Text.Trim() != "" && this.vunidad4.Value > 0 && cmb.Name != this.cmbunidad4.Name && this.cmbunidad4.SelectedItem != null)
                cmb.Items.Add(new cUnidades(this.txtunidad4.Text.Trim(), this.vunidad4.Value, ((cUnidades)this.cmbunidad4.SelectedItem).factor * this.vunidad4.Value));
            if (this.txtunidad5.Text.Trim() != "" && this.vunidad5.Value > 0 && cmb.Name != this.cmbunidad5.Name && this.cmbunidad5.SelectedItem != null)
                cmb.Items.Add(new cUnidades(this.txtunidad5.Text.Trim(), this.vunidad5.Value, ((cUnidades)this.cmbunidad5.SelectedItem).factor * this.vunidad5.Value));

            // Set after the items are added so the list shows each cUnidades by its unidad
            // property.
            cmb.ValueMember = "vunidad";
            cmb.DisplayMember = "unidad";
        }

        /// <summary>
        /// Leaving the price box is when both labels catch up with a new price; typing alone does
        /// not update them.
        /// </summary>
        private void txtPrecio_Leave(object sender, EventArgs e)
        {
            this.CalcularPrecioIVA();
            this.CalcularPrecioIEPS();
        }

        /// <summary>
        /// Ignored while loading, because the constructor sets the exempt state itself. Checking
        /// zeroes nIva, which already recalculates through ValueChanged; the explicit call below
        /// covers a value that was already 0 and the unchecked case.
        /// </summary>
        private void chkExcento_CheckedChanged(object sender, EventArgs e)
        {
            if (this.loading) { return; }

            if (this.chkExcento.Checked)
            {
                this.nIva.Value = 0;
                this.nIva.Enabled = false;
            }
            else
            {
                this.nIva.Enabled = true;
            }

            this.CalcularPrecioIVA();
        }

        /// <summary>
        /// Opens dlgCat_Value modally with isConceptKey. On OK, a null control2 means concept mode:
        /// the text becomes "Clave - Descripcion" and Tag gets ItemValue. Otherwise the description
        /// goes to the unit name box and ItemValue goes to the key box. Cancelling changes nothing,
        /// and any exception shows a generic message.
        /// </summary>
        private void BuscarCatalogoSAT(bool isConceptKey, TextBox controlMain, TextBox control2)
        {
            try
            {
                welviza.engine.sat.ui.dlgCat_Value dlg = new sat.ui.dlgCat_Value(isConceptKey);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    if (control2 == null)
                    {
                        // The key comes first so that Validar can take it back as the first
                        // space-separated word.
                        controlMain.Text = dlg.Clave + " - " + dlg.Descripcion;
                        controlMain.Tag = dlg.ItemValue;
                    }
                    else
                    {
                        controlMain.Text = dlg.Descripcion;
                        control2.Text = dlg.ItemValue;
                    }
                }

                dlg.Dispose();
                dlg = null;
            }
            catch (Exception)
            {
                welviza.engine.fael.cFunctions.msg("Ocurrió un error al mostrar catálogos del SAT", MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Clearing the text also drops the catalog value held in Tag. Validar rebuilds Tag from
        /// the text in any case.
        /// </summary>
        private void txtClaveSAT_TextChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(this.txtClaveSAT.Text))
            {
                this.txtClaveSAT.Tag = null;
            }
        }

        private void cmbIVA_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.CalcularPrecioIVA();
        }

        private void cmbIEPS_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.CalcularPrecioIEPS();
        }

        /// <summary>
        /// Not guarded by loading, so the constructor's assignments run it. Zeroing nIeps fires
        /// nIeps_ValueChanged, which resets lblIEPS to the zero text.
        /// </summary>
        private void chkNAIeps_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkNAIeps.Checked)
            {
                this.nIeps.Value = 0;
                this.nIeps.Enabled = false;
            }
            else
            {
                this.nIeps.Enabled = true;
            }
        }

        private void nIva_ValueChanged(object sender, EventArgs e)
        {
            this.CalcularPrecioIVA();
        }

        private void nIeps_ValueChanged(object sender, EventArgs e)
        {
            this.CalcularPrecioIEPS();
        }

        /// <summary>
        /// Binds the objeto impuesto catalog, showing Descripcion and using ID as the value, then
        /// clears the selection so the user must pick one. On any error it shows the message and
        /// returns false, and the constructor stops.
        /// </summary>
        private bool CargarObjetoImpuesto()
        {
            try
            {
                sat.v40.c_ObjetoImp oi = new sat.v40.c_ObjetoImp();
                this.cmbObjetoImpuesto.DataSource = oi.ObtenerCatalogo();
                this.cmbObjetoImpuesto.DisplayMember = "Descripcion";
                this.cmbObjetoImpuesto.ValueMember = "ID";
                this.cmbObjetoImpuesto.SelectedItem = null;
                oi = null;

                return true;
            }
            catch (Exception ex)
            {
                welviza.engine.fael.cFunctions.msg(ex.Message, MessageBoxIcon.Error);
                return false;
            }
        }

        private void CalcularPrecioFinal()
        {
            if (string.IsNullOrWhiteSpace(this.txtPrecio.Text)) { return; }

            decimal iva = cFunctions.getMoney(this.lblPrecio.Text);
            decimal ieps = cFunctions.getMoney(this.lblIEPS.Text);
        }

        private void chkAplicaISH_CheckedChanged(object sender, EventArgs e)
        {
            this.CambiarAplicaISH();
        }

        private void CambiarAplicaISH()
        {
            
        }

        /// <summary>
        /// Unchecking zeroes the rate, so a later check starts from 0 and Validar then asks for a
        /// value.
        /// </summary>
        private void chkIsr_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkIsr.Checked)
            {
                this.nISR.Enabled = true;
            }
            else
            {
                this.nISR.Enabled = false;
                this.nISR.Value = 0;
            }
        }
    }
}
