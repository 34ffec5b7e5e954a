/*
 * Runs the main window: toolbar buttons open or reuse tabbed document forms inside a RadDock, act
 * on the active tab, or open modal dialogs for settings, synchronization and CFDI editing. Each
 * document form is wrapped in a HostWindow. Documento<T> finds an open one by form type, so each
 * list kind is open at most once. The list forms call back through iDialogs to open the modal
 * editor, and Reabrir refreshes the Sesion, closes every tab and runs Iniciar again.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI.Docking;
using welviza.engine.cfdv40.ui;
using welviza.engine.fael;
using welviza.entityframework.fael;
using welviza.ui.fael.catalogs.Cliente;
using welviza.ui.fael.catalogs.Comprobantes;
using Welviza.Driver.Core;

namespace fael
{
    /// <summary>
    /// Ventana principal: los documentos (comprobantes, clientes, cancelaciones pendientes) en
    /// pestañas, Actualizar y Exportar del documento activo, configuración, sincronización con
    /// Suite y cambio de emisor. Abre el editor de CFDI cuando la lista lo pide (iDialogs).
    /// </summary>
    public class frmPrincipal : Form, iDialogs
    {
        #region "Diseño"
        private ToolStrip barra;
        private RadDock documentos;

        /// <summary>
        /// The RadDock is added before the toolbar because WinForms docks the last added control
        /// first. That gives the toolbar the top edge and lets the documents fill the rest; in the
        /// other order the documents would cover the toolbar.
        /// </summary>
        private void InitializeComponent()
        {
            barra = new ToolStrip { Name = "barra" };
            documentos = new RadDock { Name = "documentos", Dock = DockStyle.Fill };
            Boton("btnComprobantes", "Comprobantes", (s, e) => AbrirComprobantes());
            Boton("btnClientes", "Clientes", (s, e) => AbrirClientes());
            Boton("btnCancelaciones", "Cancelaciones pendientes", (s, e) => controlAdd(cConfig.TipoCFDI.Cancelaciones));
            barra.Items.Add(new ToolStripSeparator());
            Boton("btnActualizar", "Actualizar", (s, e) => Actualizar());
            Boton("btnExportar", "Exportar", (s, e) => Exportar());
            barra.Items.Add(new ToolStripSeparator());
            Boton("btnConfiguracion", "Configuración", (s, e) => Configurar());
            Boton("btnSincronizar", "Sincronizar con Suite", (s, e) => { using (ui.dlgSincro dlg = new ui.dlgSincro(sesion.Global, sesion.Driver)) dlg.ShowDialog(this); });
            Boton("btnCambiarEmisor", "Cambiar emisor", (s, e) => CambiarEmisor());
            Controls.Add(documentos);
            Controls.Add(barra);
            ClientSize = new Size(1100, 700);
            Name = "frmPrincipal";
            StartPosition = FormStartPosition.CenterScreen;
            WindowState = FormWindowState.Maximized;
        }

        private void Boton(string nombre, string texto, EventHandler clic)
        {
            barra.Items.Add(new ToolStripButton(texto, null, clic) { Name = nombre });
        }
        #endregion

        private readonly Sesion sesion;

        public frmPrincipal(Sesion sesion)
        {
            // InitializeComponent must run before Iniciar, which adds a tab to documentos. sesion
            // must also be set first, because Iniciar reads its Emisor.
            InitializeComponent();
            this.sesion = sesion;
            Iniciar();
        }

        /// <summary>El título y el primer documento para el emisor de la sesión.</summary>
        private void Iniciar()
        {
            Text = cConfig.TitleApplication + " - " + sesion.Emisor.nombre;
            AbrirComprobantes();
        }

        #region Documentos
        public RadDock Documentos { get { return documentos; } }

        /// <summary>
        /// Gives the content of the first tab whose form is a T, or null. The Abrir methods use it
        /// to bring an open list forward instead of opening a second one.
        /// </summary>
        private T Documento<T>() where T : Form
        {
            return documentos.DocumentWindows.OfType<HostWindow>().Select(w => w.Content).OfType<T>().FirstOrDefault();
        }

        private void Abrir(Form f)
        {
            documentos.AddDocument(new HostWindow(f));
        }

        public void AbrirComprobantes()
        {
            frmComprobante f = Documento<frmComprobante>();
            if (f != null)
            {
                Activar(f);
                return;
            }
            Abrir(new frmComprobante(sesion.Driver, sesion.Global, this, sesion.Reportes, sesion.Local, sesion.Emisor, sesion.Pwd) { Text = "Comprobantes" });
        }

        public void AbrirClientes()
        {
            frmClientes f = Documento<frmClientes>();
            if (f != null)
                Activar(f);
            else
                Abrir(new frmClientes(sesion.Driver, sesion.Global, new dlgCliente()) { Text = "Clientes" });
        }

        private void Activar(Form f)
        {
            // First throws when no tab holds f, so callers pass only a form just returned by
            // Documento.
            documentos.ActiveWindow = documentos.DocumentWindows.OfType<HostWindow>().First(w => w.Content == f);
        }

        private iMethods Activo()
        {
            // Null when no tab is active or its content does not implement iMethods; Actualizar
            // then does nothing and Exportar reports the tab as not exportable.
            HostWindow w = documentos.ActiveWindow as HostWindow;
            return w == null ? null : w.Content as iMethods;
        }

        private void Actualizar()
        {
            iMethods m = Activo();
            if (m != null)
                new cMethods(m).update();
        }

        private void Exportar()
        {
            iMethods m = Activo();
            if (m == null || !m.AllowExport)
            {
                cFunctions.msg("El documento activo no se puede exportar.", MessageBoxIcon.Information);
                return;
            }
            new cMethods(m).Exportar();
        }
        #endregion

        #region iDialogs
        /// <summary>Nuevo comprobante del tipo pedido, o la ventana de cancelaciones pendientes.</summary>
        public bool controlAdd(cConfig.TipoCFDI tipo)
        {
            if (tipo == cConfig.TipoCFDI.Cancelaciones)
            {
                dlgCancelaciones f = Documento<dlgCancelaciones>();
                if (f != null)
                    Activar(f);
                else
                    Abrir(new dlgCancelaciones(sesion.Driver, sesion.Global, sesion.Emisor) { Text = "Cancelaciones pendientes" });
                return true;
            }
            return Editor(tipo, null);
        }

        /// <summary>Edita el comprobante (o la copia de "Nuevo igual a").</summary>
        public bool controlEdit(Entity entidad)
        {
            cfd2 cfd = (cfd2)entidad;
            // A stored tipocfdi of 0 opens the editor as Ingreso; any other number is cast
            // straight to TipoCFDI.
            return Editor((cConfig.TipoCFDI)(cfd.tipocfdi == 0 ? (int)cConfig.TipoCFDI.Ingreso : cfd.tipocfdi), cfd);
        }

        private bool Editor(cConfig.TipoCFDI tipo, cfd2 cfd)
        {
            using (frmCFDI editor = new frmCFDI(sesion.Driver, sesion.Global, sesion.Emisor, tipo, cfd))
            {
                // The editor is disposed before the list is touched. Only an OK result refreshes
                // the comprobantes list, and only if that tab is open.
                if (editor.ShowDialog(this) != DialogResult.OK)
                    return false;
            }
            frmComprobante lista = Documento<frmComprobante>();
            if (lista != null)
                lista.update();
            return true;
        }
        #endregion

        private void Configurar()
        {
            using (ui.frmConfiguracion dlg = new ui.frmConfiguracion(sesion.Global, sesion.Local, sesion.Pwd))
            {
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
            }
            Reabrir(false);
        }

        private void CambiarEmisor()
        {
            Reabrir(true);
        }

        /// <summary>Cierra los documentos y los vuelve a abrir con la configuración (o el emisor) nueva.</summary>
        private void Reabrir(bool emisor)
        {
            try
            {
                // Changing the emisor calls Sesion.Conectar, and new settings call
                // Sesion.Recargar. A false result returns before any tab is closed.
                if (emisor ? !sesion.Conectar() : !sesion.Recargar())
                    return;
                // Every tab closes before Iniciar, so AbrirComprobantes finds no list and builds a
                // new one from the updated session, and the title shows the new emisor.
                foreach (DockWindow w in documentos.DocumentWindows)
                    documentos.CloseWindow(w);
                Iniciar();
            }
            catch (Exception ex)
            {
                // An exception from the session or from closing a tab is shown as a message
                // instead of escaping the click handler.
                cFunctions.msg(ex.Message, MessageBoxIcon.Hand);
            }
        }
    }
}
