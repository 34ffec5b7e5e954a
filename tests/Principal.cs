/*
 * Starts the real program through its Main with canned answers for each startup window, then runs
 * a test's action on the main window. It also offers ways to reach that window's documents, the
 * test issuer's database and the current row of a grid. Handlers are registered before Main
 * because each fires when its window appears. The main window is closed in every case so Main
 * returns.
 */
using System;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;
using welviza.ui.fael.catalogs.Comprobantes;
using welviza.ui.fael.session;
using Welviza.Driver;

namespace fael.Tests
{
    /// <summary>
    /// Arranca el programa por Main (prueba, emisor de pruebas, admin) y corre la acción sobre la
    /// ventana principal; luego la cierra.
    /// </summary>
    public static class Principal
    {
        /// <summary>
        /// preparar set to false keeps the data files and profile from the previous run, which lets
        /// tests check what survives a restart.
        /// </summary>
        public static void Abrir(Action<frmPrincipal> accion, bool preparar = true)
        {
            if (preparar)
                Programa.Preparar();
            Exception error = null;
            Ui.Ejecutar(() =>
            {
                // Answers the activation window, the connection picker, which selects only the
                // test issuer's entry, and the login in the order the program shows them.
                Ui.Cuando("frmActive", f => Ui.Clic(f, "btnContinuar"));
                Ui.Cuando<dlgConectarXP>(d =>
                {
                    foreach (ListViewItem i in Ui.Control<ListView>(d, "lvConecciones").Items)
                        i.Selected = i.Text.StartsWith("EWE1709045U0");
                    Ui.Clic(d, "btnConectar");
                });
                Ui.Cuando<dlgSession>(d =>
                {
                    Ui.Control<TextBox>(d, "txtUsuario").Text = "admin";
                    Ui.Control<TextBox>(d, "txtContrasenia").Text = "admin";
                    Ui.Clic(d, "btnAceptar");
                });
                Ui.Cuando<frmPrincipal>(f =>
                {
                    // Any failure is stored and not thrown inside the UI run. The finally block
                    // closes the window so Main returns, and the failure is then rethrown with its
                    // original stack.
                    try { accion(f); }
                    catch (Exception ex) { error = ex; }
                    finally { f.Close(); }
                });
                Programa.Main();
            });
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>Un documento abierto en la ventana principal.</summary>
        public static T Documento<T>(frmPrincipal f) where T : Form
        {
            // Returns null when no open document window holds a form of type T.
            return f.Documentos.DocumentWindows.OfType<HostWindow>().Select(w => w.Content).OfType<T>().FirstOrDefault();
        }

        /// <summary>Otra conexión a la base del emisor de pruebas que abrió el programa.</summary>
        public static Driver Base()
        {
            // Opens a second connection to the same SQLite file the program uses in its own
            // folder.
            return Datos.Base(System.IO.Path.Combine(Programa.Carpeta, "EWE1709045U0.sqlite"));
        }

        public static RadGridView Lista(frmComprobante fc)
        {
            return Ui.Campo<RadGridView>(fc, "dtgFacturas");
        }

        /// <summary>Hace actual la fila del comprobante en la cuadrícula.</summary>
        public static void Elegir(RadGridView g, int sysPk)
        {
            Elegir(g, "sys_pk", sysPk.ToString());
        }

        public static void Elegir(RadGridView g, string columna, string valor)
        {
            DataGridView dg = Ui.Controles<DataGridView>(g).First();
            // Reads the grid's private map from inner rows to row infos. First throws if no row
            // holds the value.
            var filas = Ui.Campo<System.Collections.Generic.Dictionary<DataGridViewRow, GridViewRowInfo>>(g, "porFila");
            DataGridViewRow fila = filas.First(p => Convert.ToString(p.Value.Cells[columna].Value) == valor).Key;
            // Current cell can only be set to a visible cell, so the first visible cell of the row
            // is used.
            dg.CurrentCell = fila.Cells.Cast<DataGridViewCell>().First(c => c.Visible);
            fila.Selected = true;
        }
    }
}
