/*
 * Tests of the data driver against the database that Datos.Base() gives, one driver per test. They
 * save, load, update and logically delete a cfd2 invoice with its lines and relations, and filter
 * the qryCFD query by year and month through a pWhere fragment. They also check how unknown
 * queries and commands fail, and that a new database has its configuration keys and issuer.
 * Factura builds an unsaved invoice that differs only by date, and Renglones counts the rows that
 * qryCFD returns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Welviza.Driver;
using Welviza.Driver.Core;
using welviza.entityframework.fael;
using Xunit;

namespace fael.Tests
{
    public class BaseDatosTests
    {
        /// <summary>
        /// The amounts agree with each other: lines of 100 and 200 give a subtotal of 300, 16% of
        /// that is 48, and the total is 348. The invoice has one related CFDI with a fresh uuid and
        /// empty lists for local taxes and payments, so loading it back can count each collection.
        /// </summary>
        static cfd2 Factura(DateTime fecha)
        {
            cfd2 cfd = new cfd2();
            cfd.serie = "A"; cfd.folio = "1"; cfd.version = "4.0"; cfd.fecha = fecha;
            cfd.icliente = 2; cfd.emisor = 1; cfd.tipocambio = 1; cfd.tipocfdi = 1;
            cfd.formapago = "01"; cfd.metodopago = "PUE"; cfd.clv_usocfdi = "G03"; cfd.desc_usocfdi = "Gastos en general.";
            cfd.subtotal = 300; cfd.iva = 48; cfd.total = 348;
            cfd.detalle = new List<Entity>();
            foreach (decimal precio in new[] { 100m, 200m })
            {
                dcfd2 d = new dcfd2();
                d.codigo = "P" + precio; d.descripcion = "Línea " + precio; d.iconcepto = 1; d.cantidad = 1;
                d.valorunitario = precio; d.subtotal = precio; d.unidad = "Pieza"; d.clvunidad = "H87"; d.tasa = 16;
                cfd.detalle.Add(d);
            }
            cfd2_rel rel = new cfd2_rel();
            rel.clv_tipo = 1; rel.clv_item_tipo = "Item01"; rel.desc_tipo = "Nota de crédito"; rel.uuid = Guid.NewGuid().ToString();
            cfd.cfdi_relacionado = new List<Entity> { rel };
            cfd.impuestoslocales = new List<Entity>();
            cfd.cfdi_pago = new List<Entity>();
            return cfd;
        }

        /// <summary>
        /// Builds a text that starts with " AND ", using the SQLite year and month expressions from
        /// cResolveFunction, and passes it as pWhere. A mes of 0 or less filters on the year only;
        /// for example, (2026, 3) adds both the year and the month conditions. A null table fails
        /// the test and shows LastError.
        /// </summary>
        static int Renglones(Driver driver, int anio, int mes)
        {
            string where = " AND " + eConnections.cResolveFunction.Year("cfd2.fecha", eConnections.cConections.TypeDB.SQLite) + " = " + anio;
            if (mes > 0)
                where += " AND " + eConnections.cResolveFunction.Month("cfd2.fecha", eConnections.cConections.TypeDB.SQLite) + " = " + mes;
            Parameters pars = new Parameters();
            pars.Add("pWhere", where);
            DataTable dt = driver.DataTable("qryCFD", pars);
            Assert.True(dt != null, driver.LastError);
            return dt.Rows.Count;
        }

        [Fact]
        public void Cfd2_SeGuardaCargaActualizaYDaDeBaja()
        {
            Driver driver = Datos.Base();
            cfd2 cfd = Factura(new DateTime(2026, 3, 10, 9, 0, 0));
            Assert.True(driver.Save(cfd), driver.LastError);
            // Save must assign the new key to the entity itself, because the load below uses
            // cfd.sys_pk.
            Assert.True(cfd.sys_pk > 0);

            cfd2 leido = new cfd2();
            Assert.True(driver.Load(leido, cfd.sys_pk), driver.LastError);
            Assert.Equal(2, leido.detalle.Count);
            Assert.Equal(new[] { 100m, 200m }, leido.detalle.Cast<dcfd2>().Select(d => d.valorunitario).ToArray());
            // Each loaded detail line refers back to its parent invoice through icfd.
            Assert.Equal(cfd.sys_pk, ((dcfd2)leido.detalle[0]).icfd.sys_pk);
            Assert.Single(leido.cfdi_relacionado);
            Assert.Empty(leido.cfdi_pago);
            Assert.Equal(2, leido.icliente);
            Assert.Equal(348m, leido.total);
            Assert.False(string.IsNullOrEmpty(leido.sys_guid));

            // The update changes a header field and drops the second line. The reload by sys_guid
            // then expects total 400 and one line, so Save has to delete the removed detail row as
            // well as update the header.
            leido.total = 400;
            leido.detalle.RemoveAt(1);
            Assert.True(driver.Save(leido), driver.LastError);
            cfd2 otra = new cfd2();
            Assert.True(driver.Load(otra, leido.sys_guid), driver.LastError);
            Assert.Equal(400m, otra.total);
            Assert.Single(otra.detalle);

            // After LogicalDelete, qryCFD must no longer return the invoice, so the query is
            // expected to leave out logically deleted rows.
            Assert.Equal(1, Renglones(driver, 2026, 3));
            Assert.True(driver.LogicalDelete("cfd2", cfd.sys_pk, 2), driver.LastError);
            Assert.Equal(0, Renglones(driver, 2026, 3));
        }

        [Fact]
        public void QryCFD_FiltraPorAnioYMes()
        {
            Driver driver = Datos.Base();
            // The first date, 2025-12-31 23:00, tests the year boundary. Expected counts: all of
            // 2026 has Jan 5 and Feb 1, which gives 2; January gives 1; December 2025 gives 1;
            // March 2026 gives 0. The counts assume no other invoices in these months.
            Assert.True(driver.Save(Factura(new DateTime(2025, 12, 31, 23, 0, 0))), driver.LastError);
            Assert.True(driver.Save(Factura(new DateTime(2026, 1, 5))), driver.LastError);
            Assert.True(driver.Save(Factura(new DateTime(2026, 2, 1))), driver.LastError);
            Assert.Equal(2, Renglones(driver, 2026, 0));
            Assert.Equal(1, Renglones(driver, 2026, 1));
            Assert.Equal(1, Renglones(driver, 2025, 12));
            Assert.Equal(0, Renglones(driver, 2026, 3));
        }

        [Fact]
        public void ConsultaDesconocida_FallaConLastError()
        {
            Driver driver = Datos.Base();
            // An unknown query name gives a null table and LastError names the query. An unknown
            // command makes Execute return -1.
            Assert.Null(driver.DataTable("qryNoExiste"));
            Assert.Contains("qryNoExiste", driver.LastError);
            Assert.Equal(-1, driver.Execute("cmdNoExiste", new Parameters()));
        }

        [Fact]
        public void BaseNueva_TieneTodasLasClavesDeConfiguracion()
        {
            Driver driver = Datos.Base();
            // Every listed key must give a non-null value from qrygetValueConfig; the message
            // names the first key that is absent.
            foreach (string clave in new[] { "0x0000", "0x0001", "0x0003", "0x0004", "0x0005", "0x0006", "0x0007", "0x0008", "0x0009",
                "0x0010", "0x0011", "0x0012", "0x0013", "0x0014", "0x0015", "0x0016", "0x0017", "0x0018", "0x0019", "0x0020", "0x0021",
                "0x0022", "0x0023", "0x0024", "0x0025", "0x0026", "0x0027", "0x0028", "0x0029", "0x0030", "0x0031", "0x0032", "0x0033",
                "0x0034", "0x0035", "0x0036", "0x0037" })
            {
                Parameters pars = new Parameters();
                pars.Add("pID", clave);
                Assert.True(driver.Scalar("qrygetValueConfig", pars) != null, "Falta la clave " + clave);
            }
            emisor em = new emisor();
            // Load also accepts a where-condition as text. The issuer found by rfc must come with
            // an address reference that has a positive key.
            Assert.True(driver.Load(em, "rfc = 'EWE1709045U0'"), driver.LastError);
            Assert.True(em.idomicilio.sys_pk > 0);
        }
    }
}
