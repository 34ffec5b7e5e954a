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
            Ui.Cuando<dlgCat_Value>(c => Elegir(c, "Tornillos"));
            Ui.Clic(d, "btnBuscar");
            Ui.Cuando<dlgCat_Value>(c => Elegir(c, "H87"));
            Ui.Clic(d, "btncvl1");
            Ui.Clic(d, "btnok");
            if (d.DialogResult == DialogResult.None) Ui.Clic(d, "btnCancel");
        }

        static DialogResult Capturar(Driver driver, GlobalConfig global, string codigo)
        {
            DialogResult r = DialogResult.None;
            Ui.Ejecutar(() =>
            {
                Ui.Cuando<dlgConcepto>(d => Llenar(d, codigo, "12.50"));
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
            Assert.True(Capturar(driver, global, "TOR-01") == DialogResult.OK, string.Join(" | ", Ui.Mensajes));
            concepto c = new concepto();
            Assert.True(driver.Load(c, "codigo = 'TOR-01'"), driver.LastError);
            Assert.Equal("Item31161500", c.item_cvl_prod);
            Assert.Equal("31161500 - Tornillos", c.item_desc_cvl_prod);
            Assert.Equal("H87", c.clvunidad1);
            Assert.Equal("Pieza", c.unidad1);
            Assert.Equal(12.5m, c.precio);

            Assert.NotEqual(DialogResult.OK, Capturar(driver, global, "TOR-01"));
            Assert.Contains("El código 'TOR-01' ya se encuentra registrado.", Ui.Mensajes);
            Parameters p = new Parameters();
            p.Add("pCodigo", "TOR-01");
            Assert.Equal(1L, Convert.ToInt64(driver.Scalar("qryVerificaCodigoConcepto", p)));
        }
    }
}
