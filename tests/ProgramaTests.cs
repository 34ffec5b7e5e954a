/*
 * Covers program startup, licensing, the settings dialog and data sync end to end. Conectar and
 * Entrar are shared handlers for the connection picker and login, and other tests reuse them when
 * those dialogs reappear. Startup and license tests run Main under Ui.Ejecutar and record what
 * each window showed into locals, which are asserted after Main returns. The settings and sync
 * tests show their dialogs directly over a database from Datos.Base. They then check the result
 * through newly built config objects or the stub HTTP server.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using fael.ui;
using Telerik.WinControls.UI.Docking;
using welviza.engine;
using welviza.engine.fael;
using welviza.ui.fael.catalogs.Comprobantes;
using welviza.ui.fael.session;
using Welviza.Driver;
using Xunit;

namespace fael.Tests
{
    public class ProgramaTests
    {
        /// <summary>
        /// Selects only the list entry for the test issuer before clicking Conectar.
        /// </summary>
        internal static void Conectar(dlgConectarXP d)
        {
            foreach (ListViewItem i in Ui.Control<ListView>(d, "lvConecciones").Items)
                i.Selected = i.Text.StartsWith("EWE1709045U0");
            Ui.Clic(d, "btnConectar");
        }

        internal static void Entrar(dlgSession d)
        {
            Ui.Control<TextBox>(d, "txtUsuario").Text = "admin";
            Ui.Control<TextBox>(d, "txtContrasenia").Text = "admin";
            Ui.Clic(d, "btnAceptar");
        }

        [Fact]
        public void Inicio_LlegaALaVentanaPrincipalConLaListaDeComprobantes()
        {
            Programa.Preparar();
            string prueba = null, titulo = null, menu = null;
            bool lista = false, cambio = false;
            Ui.Ejecutar(() =>
            {
                // Reads the trial notice before continuing. A freshly prepared profile must start
                // with the "¡Quedan 3" text.
                Ui.Cuando("frmActive", f => { prueba = Ui.Control<Label>(f, "lblPrueba").Text; Ui.Clic(f, "btnContinuar"); });
                Ui.Cuando<dlgConectarXP>(Conectar);
                Ui.Cuando<dlgSession>(Entrar);
                Ui.Cuando<frmPrincipal>(f =>
                {
                    titulo = f.Text;
                    lista = f.Documentos.DocumentWindows.OfType<HostWindow>().Any(w => w.Content is frmComprobante);
                    // Joins the texts of the active document window's menu, which must be exactly
                    // the three close commands.
                    menu = string.Join("|", f.Documentos.MenuDe(f.Documentos.ActiveWindow).Items.Cast<ToolStripItem>().Select(i => i.Text));
                    Ui.Menu(f, "btnClientes");
                    Ui.Menu(f, "btnActualizar");
                    // Switching issuer brings up the connection and login dialogs again, so both
                    // need fresh handlers.
                    Ui.Cuando<dlgConectarXP>(Conectar);
                    Ui.Cuando<dlgSession>(Entrar);
                    Ui.Menu(f, "btnCambiarEmisor");
                    // After the switch, exactly one document window must remain, and it must hold
                    // the invoice list.
                    cambio = f.Documentos.DocumentWindows.Count == 1 && f.Documentos.DocumentWindows.OfType<HostWindow>().Single().Content is frmComprobante;
                    f.Close();
                });
                Programa.Main();
            });
            Assert.StartsWith("¡Quedan 3", prueba);
            Assert.Contains("Emisor de pruebas", titulo);
            Assert.True(lista);
            Assert.Equal("Cerrar|Cerrar todo|Cerrar todo excepto esta ventana", menu);
            Assert.True(cambio);
        }

        [Fact]
        public void Licencia_RechazaLaActivacionYTerminaAlVencerLaPrueba()
        {
            Programa.Preparar();
            bool elegido = false;
            Ui.Ejecutar(() =>
            {
                Ui.Cuando("frmActive", f =>
                {
                    // Registered inside the activation handler, so it is active only while that
                    // window is open. Sending the request fails with a licensing-service message,
                    // and the dialog is then cancelled.
                    Ui.Cuando("dlgGetLic", g =>
                    {
                        Ui.Control<TextBox>(g, "txtMail").Text = "cliente@example.com";
                        Ui.Clic(g, "btnOk");
                        Ui.Clic(g, "btnCancel");
                    });
                    Ui.Clic(f, "btnObtener");
                    // A made-up series and key must be rejected as not valid for this machine.
                    Ui.Control<TextBox>(f, "txtSerie").Text = "AAAABBBBCCCCDDDD";
                    Ui.Control<TextBox>(f, "txtClave").Text = "0000111122223333";
                    Ui.Clic(f, "btnActivar");
                    Ui.Clic(f, "btnContinuar");
                });
                // Leaving at the connection picker makes Main return without a session.
                Ui.Cuando<dlgConectarXP>(d => Ui.Clic(d, "btnSalir"));
                Programa.Main();
            });
            Assert.Contains(Ui.Mensajes, m => m.StartsWith("No fue posible obtener la licencia. El servicio de licencias no está disponible"));
            Assert.Contains("La serie o la clave no son válidas para este equipo.", Ui.Mensajes);

            // Setting the license file's write time 40 days back makes the next start read the
            // trial as expired.
            File.SetLastWriteTime(Programa.Licencia, DateTime.Now.AddDays(-40));
            string prueba = null;
            Ui.Ejecutar(() =>
            {
                Ui.Cuando("frmActive", f => { prueba = Ui.Control<Label>(f, "lblPrueba").Text; Ui.Clic(f, "btnContinuar"); });
                // Stays false only if the expired trial ends the program before the connection
                // picker appears.
                Ui.Cuando<dlgConectarXP>(d => { elegido = true; Ui.Clic(d, "btnSalir"); });
                Programa.Main();
            });
            Assert.Equal("Versión de prueba vencida.", prueba);
            Assert.Contains("No se ha activado el producto", Ui.Mensajes);
            Assert.False(elegido);
        }

        [Fact]
        public void Configuracion_SeGuardaYLaLeeUnaNuevaGlobalConfig()
        {
            Driver driver = Datos.Base();
            password pwd = new password();
            GlobalConfig global = new GlobalConfig(driver, pwd, "");
            LocalConfig local = new LocalConfig(pwd);
            DialogResult r = DialogResult.None;
            Ui.Ejecutar(() =>
            {
                Ui.Cuando<frmConfiguracion>(f =>
                {
                    // Text box names are built as "txt" plus the setting's key. The print-address
                    // check box uses the same prefix.
                    Ui.Control<TextBox>(f, "txt" + ValuesConfig.Host).Text = "correo.example.com";
                    Ui.Control<TextBox>(f, "txt" + ValuesConfig.Port).Text = "587";
                    Ui.Control<TextBox>(f, "txt" + ValuesConfig.TimbrePWD).Text = "clave PAC";
                    Ui.Control<TextBox>(f, "txt" + ValuesConfig.PWD).Text = "clave SMTP";
                    Ui.Control<CheckBox>(f, "txt" + ValuesConfig.ImprimeDomicilio).Checked = true;
                    Ui.Control<CheckBox>(f, "chkVistaPrevia").Checked = true;
                    Ui.Clic(f, "btnAceptar");
                });
                // The handler above fills and accepts the dialog once it appears, so ShowDialog
                // returns OK.
                using (frmConfiguracion f = new frmConfiguracion(global, local, pwd))
                    r = f.ShowDialog();
            });
            Assert.Equal(DialogResult.OK, r);
            // A new GlobalConfig reads from the database, which shows the values were saved and
            // not only held in memory.
            GlobalConfig leida = new GlobalConfig(driver, pwd, "");
            Assert.Equal("correo.example.com", leida.Host);
            Assert.Equal(587, leida.Port);
            Assert.Equal("clave PAC", leida.TimbrePWD);
            Assert.Equal("clave SMTP", leida.PWD);
            Assert.Equal("12345678a", leida.ContraseniaPrivateKey);
            Assert.True(leida.ImprimeDomicilio);
            // The preview check box is stored locally as ViewReport set to 1.
            Assert.Equal(1, new LocalConfig(pwd).ViewReport);
        }

        [Fact]
        public void Sincronizacion_EnviaConceptosYClientesYRechazaOtraCuenta()
        {
            Servidores.Iniciar();
            Driver driver = Datos.Base();
            GlobalConfig global = new GlobalConfig(driver, new password(), "");
            // Un concepto sin identificador: el servidor lo rechaza y el aviso lo dice.
            Welviza.Driver.Core.Parameters p = new Welviza.Driver.Core.Parameters();
            p.Add("pCodigo", "S001");
            // Execute must report one changed row, which confirms that exactly one concept has the
            // code S001.
            Assert.Equal(1, driver.Execute("UPDATE concepto SET sys_guid = '' WHERE codigo = @pCodigo", p, Welviza.Driver.Core.Features.CommandType.CommandText));
            string etiqueta = null;
            // Reused for both runs. Each call builds a new dialog, clicks Process, keeps the info
            // label and closes the dialog.
            Action sincronizar = () => Ui.Ejecutar(() =>
            {
                Ui.Cuando<dlgSincro>(f => { Ui.Clic(f, "btnProcess"); etiqueta = Ui.Control<Label>(f, "lblinfo").Text; f.Close(); });
                using (dlgSincro f = new dlgSincro(global, driver))
                    f.ShowDialog();
            });
            sincronizar();
            Assert.Contains("Proceso finalizado.", Ui.Mensajes);
            Assert.Contains(Ui.Mensajes, m => m.Contains("Falta el identificador (SysGuid)."));
            using (WebClient w = new WebClient { Encoding = System.Text.Encoding.UTF8 })
            {
                // The stub server's API has to list the other concept and the client, so the rest
                // of the sync went through despite the rejected concept.
                Assert.Contains("\"Codigo\":\"P001\"", w.DownloadString(Servidores.Api + "conceptos"));
                Assert.Contains("\"RFC\":\"FUNK671228PH6\"", w.DownloadString(Servidores.Api + "clientes"));
            }
            // A different password in the in-memory config makes the server refuse the next sync,
            // and the label says so.
            global.TimbrePWD = "otra";
            sincronizar();
            Assert.Equal("No tiene permisos para sincronizar datos a Suite.", etiqueta);
        }
    }
}
