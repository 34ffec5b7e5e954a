/*
 * Tests cMain's connection and login flows by scripting the dialogs they open. Each test builds a
 * cMain over a new temporary repository folder and registers answers for the expected dialogs with
 * Ui.Cuando. It then calls the cMain method inside Ui.Ejecutar, so every modal dialog runs on Ui's
 * interface thread and is answered there. Afterwards the assertions read what was left behind:
 * cMain.Database and PKUser, the .sqlite files under Application.StartupPath, the saved
 * connections and Ui.Mensajes. The second class covers adding, editing, deleting and choosing
 * saved connections.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using eConnections;
using welviza.engine;
using welviza.engine.fael;
using welviza.entityframework.fael;
using welviza.ui.fael.session;
using Welviza.Driver;
using Xunit;

namespace fael.Tests
{
    public class SesionTests
    {
        /// <summary>
        /// Returns a new empty folder under the temp path, with a GUID in its name so that saved
        /// connections from one test never show up in another; the folder is not removed
        /// afterwards.
        /// </summary>
        static string Repositorio()
        {
            string carpeta = Path.Combine(Path.GetTempPath(), "fael_repo_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(carpeta);
            return carpeta;
        }

        /// <summary>
        /// Selects each list item whose text starts with the prefix and deselects the others, so
        /// callers can pass only the RFC of entries named like "RFC - name"; a prefix shared by
        /// several entries selects them all.
        /// </summary>
        static void Elegir(dlgConectarXP d, string inicio)
        {
            ListView lv = Ui.Control<ListView>(d, "lvConecciones");
            foreach (ListViewItem i in lv.Items)
                i.Selected = i.Text.StartsWith(inicio);
        }

        [Fact]
        public void ConectarXP_EmisorDePruebasLlenaCMain()
        {
            cMain main = new cMain("FaEl", Repositorio(), new password());
            bool ok = false;
            Ui.Ejecutar(() =>
            {
                // The answer must be registered before conectarXP runs, because conectarXP blocks
                // while the dialog is modal and the answer only runs when Ui's timer finds that
                // dialog open.
                Ui.Cuando<dlgConectarXP>(d => { Elegir(d, "EWE1709045U0"); Ui.Clic(d, "btnConectar"); });
                ok = main.conectarXP(Datos.Consultas, Datos.Comandos);
            });
            Assert.True(ok);
            // After connecting, Database holds the RFC of the issuer chosen in the list.
            Assert.Equal("EWE1709045U0", main.Database);
        }

        [Fact]
        public void NuevoEmisor_ExportarImportarYEliminar()
        {
            string repo = Repositorio();
            // Gives a new RFC per run, for example "PRU123456AB1", because the issuer's database
            // file is written to the shared startup folder and would otherwise be found from an
            // earlier run.
            string rfc = "PRU" + new Random().Next(100000, 999999) + "AB1";
            // The new issuer's database is expected under the RFC's name in the startup folder;
            // the export goes elsewhere.
            string archivo = Path.Combine(Application.StartupPath, rfc + ".sqlite");
            string destino = Repositorio();
            cMain main = new cMain("FaEl", repo, new password());
            Ui.Ejecutar(() =>
            {
                Ui.Cuando<dlgConectarXP>(d =>
                {
                    // Nested inside the dlgConectarXP answer and registered before btnCrear, so
                    // the dlgEmisor that btnCrear opens already has an answer waiting.
                    Ui.Cuando<dlgEmisor>(e =>
                    {
                        Ui.Control<TextBox>(e, "txtRFC").Text = rfc;
                        Ui.Control<TextBox>(e, "txtNombre").Text = "Tienda Nueva";
                        Ui.Control<TextBox>(e, "txtCP").Text = "06000";
                        Ui.Clic(e, "btnAceptar");
                    });
                    Ui.Clic(d, "btnCrear");
                    Elegir(d, rfc);
                    // Each answer is used only once, so the path answer must be queued before
                    // btnExport opens its modal file dialog; btnSalir then closes the dialog so
                    // conectarXP can return.
                    UiDialogos.ElegirRuta(destino);
                    Ui.Clic(d, "btnExport");
                    Ui.Clic(d, "btnSalir");
                });
                main.conectarXP(Datos.Consultas, Datos.Comandos);
            });
            Assert.True(File.Exists(archivo));
            Driver driver = Datos.Base(archivo);
            GlobalConfig global = new GlobalConfig(driver, new password(), "");
            emisor em = new emisor();
            Assert.True(driver.Load(em, global.Emisor), driver.LastError);
            Assert.Equal(rfc, em.rfc);
            // The postal code is read only when the issuer has an expedition address key;
            // otherwise the comparison is against "" and fails, so the address must also have been
            // saved.
            Assert.Equal("06000", em.idomicilioexpedicion.sys_pk > 0 ? LeerCP(driver, em) : "");
            driver.Disconnect();

            // The export file is named "RFC - name.sqlite" in the chosen folder.
            string exportado = Path.Combine(destino, rfc + " - Tienda Nueva.sqlite");
            Assert.True(File.Exists(exportado));
            string minusculas = Path.Combine(destino, rfc.ToLower() + " - Tienda Nueva.sqlite");
            // Renaming the export to a lowercase RFC tests import from such a name; the selection,
            // file and connection checks further down use the lowercase form.
            File.Move(exportado, minusculas);
            // Deleting the database and its saved connection means the import has to recreate both
            // rather than find them already present.
            File.Delete(archivo);
            cConections cnn = new cConections("FaEl", cConections.TypeDB.SQLite, repo);
            cnn.deleteNode(rfc + " - Tienda Nueva");

            Ui.Ejecutar(() =>
            {
                Ui.Cuando<dlgConectarXP>(d =>
                {
                    // Un respaldo que otro programa tiene abierto no se copia, y se avisa.
                    UiDialogos.ElegirRuta(minusculas);
                    // FileShare.None holds an exclusive handle while the first import runs, which
                    // produces the "Error al importar" message checked below; the handle is
                    // released before the second attempt.
                    using (new FileStream(minusculas, FileMode.Open, FileAccess.Read, FileShare.None))
                        Ui.Clic(d, "btnImport");
                    // A second path answer is needed because the first was consumed by the failed
                    // import.
                    UiDialogos.ElegirRuta(minusculas);
                    Ui.Clic(d, "btnImport");
                    Elegir(d, rfc.ToLower());
                    Ui.Clic(d, "btnDelete");
                    Ui.Clic(d, "btnSalir");
                });
                main.conectarXP(Datos.Consultas, Datos.Comandos);
            });
            // The joined messages are the failure text, so a failing run shows what actually
            // appeared.
            Assert.True(Ui.Mensajes.Contains("Emisor importado correctamente."), string.Join(" | ", Ui.Mensajes));
            Assert.Contains(Ui.Mensajes, m => m.StartsWith("Error al importar el Emisor."));
            Assert.False(File.Exists(Path.Combine(Application.StartupPath, rfc.ToLower() + ".sqlite")));
            Assert.False(File.Exists(archivo));
            // The comparison ignores case, so neither the uppercase nor the lowercase connection
            // may remain.
            Assert.DoesNotContain(cnn.getNamesConection(), n => n.StartsWith(rfc, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Loads the address by the issuer's expedition address key and returns its postal code.
        /// </summary>
        static string LeerCP(Driver driver, emisor em)
        {
            domicilio d = new domicilio();
            driver.Load(d, em.idomicilioexpedicion.sys_pk);
            return d.codigopostal;
        }

        [Fact]
        public void Sesion_AceptaAlUsuarioYRechazaContraseniaIncorrecta()
        {
            Driver driver = Datos.Base();
            cMain main = new cMain("FaEl", Repositorio(), new password());
            bool ok = true;
            Ui.Ejecutar(() =>
            {
                Ui.Cuando<dlgSession>(d =>
                {
                    Ui.Control<TextBox>(d, "txtUsuario").Text = "admin";
                    // Aceptar and Cancelar are clicked in the same answer: after the wrong
                    // password is rejected, Cancelar is what ends the dialog, so sessionuser
                    // returns false.
                    Ui.Control<TextBox>(d, "txtContrasenia").Text = "otra";
                    Ui.Clic(d, "btnAceptar");
                    Ui.Clic(d, "btnCancelar");
                });
                ok = main.sessionuser(driver);
            });
            Assert.False(ok);
            // A rejected login leaves PKUser at 0.
            Assert.Equal(0, main.PKUser);
            Assert.Contains("La contraseña es incorrecta.", Ui.Mensajes);

            // Reuses the same driver and cMain; Ejecutar cleared the earlier answers, so the
            // dialog is answered again.
            Ui.Ejecutar(() =>
            {
                Ui.Cuando<dlgSession>(d =>
                {
                    Ui.Control<TextBox>(d, "txtUsuario").Text = "admin";
                    Ui.Control<TextBox>(d, "txtContrasenia").Text = "admin";
                    Ui.Clic(d, "btnAceptar");
                });
                ok = main.sessionuser(driver);
            });
            Assert.True(ok);
            // The admin user has key 1 in the test database.
            Assert.Equal(1, main.PKUser);
        }
    }
}

namespace fael.Tests
{
    public class ConexionesGuardadasTests
    {
        /// <summary>
        /// Answers the next form whose type name is exactly "Form", filling its fields txt0, txt1
        /// and txt4 by control name; it must be registered before the button that opens that form.
        /// </summary>
        static void Capturar(string nombre, string servidor)
        {
            Ui.Cuando("Form", f =>
            {
                Ui.Control<TextBox>(f, "txt0").Text = nombre;
                Ui.Control<TextBox>(f, "txt1").Text = servidor;
                Ui.Control<TextBox>(f, "txt4").Text = "/datos/" + nombre + ".fdb";
                Ui.Clic(f, "btnAceptar");
            });
        }

        /// <summary>
        /// Unlike the prefix selection above, this one needs an exact match, so "Oficina" does not
        /// also select another entry.
        /// </summary>
        static void Elegir(Form d, string nombre)
        {
            foreach (ListViewItem i in Ui.Control<ListView>(d, "lvConecciones").Items)
                i.Selected = i.Text == nombre;
        }

        [Fact]
        public void Conectar_CreaUnEmisorAgregaEditaEliminaYElige()
        {
            string repo = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "fael_repo_" + Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(repo);
            cMain main = new cMain("FaEl", repo, new password());
            string rfc = "TCR010101AB1";
            // The RFC is fixed here, so any database left from an earlier run is deleted first and
            // the assistant creates a fresh one.
            System.IO.File.Delete(System.IO.Path.Combine(Application.StartupPath, rfc + ".sqlite"));
            bool ok = false;
            Ui.Ejecutar(() =>
            {
                // Sin conexiones guardadas, el asistente abre dlgEmisor, que crea la base del emisor.
                Ui.Cuando<dlgEmisor>(e =>
                {
                    Ui.Control<TextBox>(e, "txtRFC").Text = rfc;
                    Ui.Control<TextBox>(e, "txtNombre").Text = "Tienda Creada";
                    Ui.Control<TextBox>(e, "txtCP").Text = "06000";
                    Ui.Clic(e, "btnAceptar");
                    // dlgConectar is matched by type name and registered inside the dlgEmisor
                    // answer, so it is waiting when the connection dialog opens after Aceptar.
                    Ui.Cuando("dlgConectar", d =>
                    {
                        Capturar("Oficina", "servidor-viejo");
                        Ui.Clic(d, "btnSetCnn");
                        Capturar("Bodega", "servidor-bodega");
                        Ui.Clic(d, "btnSetCnn");
                        Elegir(d, "Oficina");
                        // Capturing under the same name with a new server, followed by btnEdit on
                        // the selected entry, replaces the saved server of Oficina.
                        Capturar("Oficina", "servidor-oficina");
                        Ui.Clic(d, "btnEdit");
                        Elegir(d, "Bodega");
                        Ui.Clic(d, "btnDelete");
                        // Two entries remain: Oficina and the issuer created by the assistant,
                        // with Bodega deleted.
                        Assert.Equal(2, Ui.Control<ListView>(d, "lvConecciones").Items.Count);
                        Elegir(d, rfc + " - Tienda Creada");
                        Ui.Clic(d, "btnConectar");
                    });
                });
                ok = main.conectar(Datos.Consultas, Datos.Comandos);
            });
            Assert.True(ok);
            Assert.Equal(rfc, main.Database);
            // Reads the saved connections back from the same repository, this time as Firebird
            // connections.
            cConections guardadas = new cConections("FaEl", cConections.TypeDB.Firebird, repo);
            // getValueStringConection loads the named connection into the object's fields, which
            // is why sServer can be checked next.
            Assert.True(guardadas.getValueStringConection("Oficina"));
            Assert.Equal("servidor-oficina", guardadas.sServer);
            // La base que creó el asistente es la que abre la sesión: su configuración apunta al emisor nuevo.
            Driver driver = Datos.Base(System.IO.Path.Combine(Application.StartupPath, main.Database + ".sqlite"));
            welviza.entityframework.fael.emisor em = new welviza.entityframework.fael.emisor();
            Assert.True(driver.Load(em, new GlobalConfig(driver, new password(), "").Emisor), driver.LastError);
            Assert.Equal(rfc, em.rfc);
        }
    }
}
