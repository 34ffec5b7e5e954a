/*
 * Tests the concept dialog end to end against a fresh SQLite base: Capturar opens a new dlgConcept
 * with a handler (Llenar) that fills the form and picks catalog entries through nested
 * dlgCat_Value handlers. Editar reopens a saved concept with a caller-supplied change set and
 * returns a copy reloaded from the database. The single test stores a concept, checks the catalog
 * keys and units that were saved, and confirms a repeated code is refused. It then edits the
 * concept twice, first to add IEPS, fix the price and change unit 3, then to clear unit 3.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using welviza.engine;
using welviza.engine.cfdv40.ui;
using welviza.engine.fael;
using welviza.engine.sat.ui;
using welviza.entityframework.fael;
using Welviza.Driver;
using Welviza.Driver.Core;
using Xunit;

namespace fael.Tests
{
    public class ConceptoTests
    {
        static void Elegir(dlgCat_Value d, string buscar)
        {
            // Selecting a catalog entry means typing the search text and accepting; the catalog
            // dialog does the lookup itself.
            Ui.Control<TextBox>(d, "txtBuscar").Text = buscar;
            Ui.Clic(d, "btnAceptar");
        }

        /// <summary>Captura el concepto en el diálogo (IVA en su valor inicial) y lo guarda.</summary>
        internal static void Llenar(dlgConcepto d, string codigo, string precio)
        {
            Ui.Control<TextBox>(d, "txtCodigo").Text = codigo;
            Ui.Control<TextBox>(d, "txtDescripcion").Text = "Tornillo de prueba";
            Ui.Control<TextBox>(d, "txtPrecio").Text = precio;
            Ui.Control<ComboBox>(d, "cmbObjetoImpuesto").SelectedValue = "02";
            // The catalog handler is registered before the click that opens the catalog, so it is
            // ready when the product-key search appears.
            Ui.Cuando<dlgCat_Value>(c => Elegir(c, "Tornillos"));
            Ui.Clic(d, "btnBuscar");
            Ui.Cuando<dlgCat_Value>(c => Elegir(c, "H87"));
            Ui.Clic(d, "btncvl1");
            Ui.Clic(d, "btnok");
            // If btnok left the dialog open (for example a rejected code), Cancel closes it so the
            // modal ShowDialog in Capturar can return.
            if (d.DialogResult == DialogResult.None) Ui.Clic(d, "btnCancel");
        }

        /// <summary>
        /// Returns the dialog result, so a caller can tell a saved concept (OK) from a refused one.
        /// </summary>
        static DialogResult Capturar(Driver driver, GlobalConfig global, string codigo)
        {
            DialogResult r = DialogResult.None;
            Ui.Ejecutar(() =>
            {
                Ui.Cuando<dlgConcepto>(d => Llenar(d, codigo, "12.50"));
                // A null concept opens the dialog in new-concept mode; the handler registered
                // above fills it in once it is shown.
                using (dlgConcepto dlg = new dlgConcepto(driver, null, global))
                    r = dlg.ShowDialog();
            });
            return r;
        }

        [Fact]
        public void Concepto_SeGuardaConClaveDelCatalogoYRechazaCodigoRepetido()
        {
            Driver driver = Datos.Base();
            GlobalConfig global = new GlobalConfig(driver, new password(), "");
            // The collected UI messages become the failure text, so a rejected save shows why.
            Assert.True(Capturar(driver, global, "TOR-01") == DialogResult.OK, string.Join(" | ", Ui.Mensajes));
            concepto c = new concepto();
            // Reloads by code rather than trusting the dialog, which checks what was really
            // written to the base.
            Assert.True(driver.Load(c, "codigo = 'TOR-01'"), driver.LastError);
            Assert.Equal("Item31161500", c.item_cvl_prod);
            Assert.Equal("31161500 - Tornillos", c.item_desc_cvl_prod);
            Assert.Equal("H87", c.clvunidad1);
            Assert.Equal("Pieza", c.unidad1);
            Assert.Equal(12.5m, c.precio);

            // Capturing the same code again must not return OK, because the code is already
            // registered.
            Assert.NotEqual(DialogResult.OK, Capturar(driver, global, "TOR-01"));
            Assert.Contains("El código 'TOR-01' ya se encuentra registrado.", Ui.Mensajes);
            Parameters p = new Parameters();
            p.Add("pCodigo", "TOR-01");
            // The check query must still give 1 for TOR-01, which shows the refused second capture
            // added no row.
            Assert.Equal(1L, Convert.ToInt64(driver.Scalar("qryVerificaCodigoConcepto", p)));

            // Al editarlo: IEPS y luego otro precio (antes un texto a medias), y la unidad 3 pasa de cajas a piezas.
            c.unidad2 = "Caja"; c.vunidad2 = 12; c.factor2 = 12; c.clvunidad2 = "XBX";
            // Before the edit, unit 3 is stored with factor 24, so the later factor check can see
            // it being recalculated.
            c.unidad3 = "Paquete"; c.vunidad3 = 2; c.factor3 = 24; c.clvunidad3 = "XPK";
            Assert.True(driver.Save(c), driver.LastError);
            c = Editar(driver, global, c, d =>
            {
                Ui.Control<CheckBox>(d, "chkNAIeps").Checked = false;
                Ui.Control<NumericUpDown>(d, "nIeps").Value = 0.08m;
                foreach (string precio in new[] { ".", "20" })
                {
                    Ui.Control<TextBox>(d, "txtPrecio").Text = precio;
                    // Setting Text does not raise Leave, so the handler is called directly to run
                    // the price validation for each value typed.
                    Ui.Llamar(d, "txtPrecio_Leave", d, EventArgs.Empty);
                }
                ComboBox unidad3 = Ui.Control<ComboBox>(d, "cmbunidad3");
                // The dropdown, selection and close are driven through the form's own handlers, in
                // the same order a user would trigger them.
                Ui.Llamar(d, "cmbunidad_DropDown", unidad3, EventArgs.Empty);
                unidad3.SelectedIndex = 0;
                Ui.Llamar(d, "CloseDropDown", unidad3, EventArgs.Empty);
            });
            // The expected 1.6 is the final price 20 times the 0.08 rate, so it only holds if the
            // half-typed "." was replaced.
            Assert.Equal(1.6m, c.ieps);
            // Factor 3 goes from the saved 24 to 2, the same as vunidad3, once the first unit
            // entry is chosen.
            Assert.Equal(2m, c.factor3);
            // Borrar los datos de la unidad 3 la quita.
            c = Editar(driver, global, c, d =>
            {
                Ui.Control<TextBox>(d, "txtclv3").Text = Ui.Control<TextBox>(d, "txtunidad3").Text = "";
                Ui.Control<NumericUpDown>(d, "vunidad3").Value = 0;
            });
            Assert.True(string.IsNullOrEmpty(c.unidad3));
            Assert.Equal(0m, c.factor3);
            // Factor 2 stays at 12, which shows clearing unit 3 does not affect unit 2.
            Assert.Equal(12m, c.factor2);
        }

        /// <summary>
        /// Any exception thrown by the changes is kept and asserted after the dialog closes, so a
        /// failure cannot leave a modal dialog waiting for input. Cancel still closes the dialog in
        /// that case, and the OK assertion then fails. The concept is reloaded by sys_pk to return
        /// what was stored rather than the edited object.
        /// </summary>
        static concepto Editar(Driver driver, GlobalConfig global, concepto c, Action<dlgConcepto> cambios)
        {
            Ui.Ejecutar(() =>
            {
                Exception error = null;
                Ui.Cuando<dlgConcepto>(d =>
                {
                    try { cambios(d); Ui.Clic(d, "btnok"); }
                    catch (Exception e) { error = e; }
                    if (d.DialogResult == DialogResult.None) Ui.Clic(d, "btnCancel");
                });
                using (dlgConcepto dlg = new dlgConcepto(driver, c, global))
                    Assert.Equal(DialogResult.OK, dlg.ShowDialog());
                Assert.Null(error);
            });
            concepto leido = new concepto();
            Assert.True(driver.Load(leido, c.sys_pk), driver.LastError);
            return leido;
        }
    }
}
