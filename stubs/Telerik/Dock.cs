// Sustituto (stand-in) de Telerik UI for WinForms: el contenedor de documentos en pestañas (RadDock)
// sobre un TabControl, y su proveedor de textos. El menú de cada pestaña toma sus textos del
// proveedor registrado en RadDockLocalizationProvider.CurrentProvider.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Telerik.WinControls.UI.Localization
{
    /// <summary>Identificadores de los textos del contenedor de documentos.</summary>
    public static class RadDockStringId
    {
        public const string ContextMenuClose = "ContextMenuClose";
        public const string ContextMenuCloseAll = "ContextMenuCloseAll";
        public const string ContextMenuCloseAllButThis = "ContextMenuCloseAllButThis";
        public const string ContextMenuNewHorizontalTabGroup = "ContextMenuNewHorizontalTabGroup";
        public const string ContextMenuNewVerticalTabGroup = "ContextMenuNewVerticalTabGroup";
        public const string ContextMenuAutoHide = "ContextMenuAutoHide";
        public const string ContextMenuCancel = "ContextMenuCancel";
        public const string ContextMenuDockable = "ContextMenuDockable";
        public const string ContextMenuFloating = "ContextMenuFloating";
        public const string ContextMenuHide = "ContextMenuHide";
        public const string ContextMenuMoveToNextTabGroup = "ContextMenuMoveToNextTabGroup";
        public const string ContextMenuMoveToPreviousTabGroup = "ContextMenuMoveToPreviousTabGroup";
    }

    /// <summary>Textos del contenedor de documentos; el proveedor vigente es CurrentProvider.</summary>
    public class RadDockLocalizationProvider
    {
        private static RadDockLocalizationProvider current = new RadDockLocalizationProvider();

        public static RadDockLocalizationProvider CurrentProvider
        {
            get { return current; }
            set { current = value ?? new RadDockLocalizationProvider(); }
        }

        public virtual string GetLocalizedString(string id)
        {
            switch (id)
            {
                case RadDockStringId.ContextMenuClose: return "Close";
                case RadDockStringId.ContextMenuCloseAll: return "Close All";
                case RadDockStringId.ContextMenuCloseAllButThis: return "Close All But This";
                default: return id;
            }
        }
    }
}

namespace Telerik.WinControls.UI.Docking
{
    using Telerik.WinControls.UI.Localization;

    /// <summary>Una ventana (pestaña) del contenedor, con el control que muestra.</summary>
    public class DockWindow : Panel
    {
        public DockWindow() { Dock = DockStyle.Fill; }
    }

    /// <summary>Ventana que aloja un control o un formulario dentro de una pestaña.</summary>
    public class HostWindow : DockWindow
    {
        public HostWindow(Control content)
        {
            Content = content;
            Form f = content as Form;
            if (f != null)
            {
                f.TopLevel = false;
                f.FormBorderStyle = FormBorderStyle.None;
                Text = f.Text;
            }
            content.Dock = DockStyle.Fill;
            Controls.Add(content);
        }

        public Control Content { get; private set; }
    }

    /// <summary>
    /// Documentos en pestañas: AddDocument, la ventana activa y el menú de cada pestaña (Cerrar,
    /// Cerrar todo, Cerrar todo excepto esta ventana).
    /// </summary>
    public class RadDock : UserControl
    {
        private readonly TabControl tabs = new TabControl();

        public RadDock()
        {
            tabs.Dock = DockStyle.Fill;
            tabs.SelectedIndexChanged += (s, e) => { if (ActiveWindowChanged != null) ActiveWindowChanged(this, EventArgs.Empty); };
            tabs.MouseUp += Tabs_MouseUp;
            Controls.Add(tabs);
        }

        public event EventHandler ActiveWindowChanged;

        public IList<DockWindow> DocumentWindows
        {
            get { return tabs.TabPages.Cast<TabPage>().Select(p => (DockWindow)p.Controls[0]).ToList(); }
        }

        public DockWindow ActiveWindow
        {
            get { return tabs.SelectedTab == null ? null : (DockWindow)tabs.SelectedTab.Controls[0]; }
            set { TabPage p = Pagina(value); if (p != null) tabs.SelectedTab = p; }
        }

        public void AddDocument(DockWindow window)
        {
            TabPage p = new TabPage(window.Text);
            p.Controls.Add(window);
            tabs.TabPages.Add(p);
            tabs.SelectedTab = p;
            // Se muestra ya en su pestaña: mostrado antes, sin tamaño, Mono deja sin mapear sus hijos.
            HostWindow h = window as HostWindow;
            if (h != null)
                h.Content.Visible = true;
        }

        public void CloseWindow(DockWindow window)
        {
            TabPage p = Pagina(window);
            if (p == null)
                return;
            // Primero la ventana: al quitar la pestaña con su contenido Mono la pinta con el índice viejo.
            window.Dispose();
            tabs.TabPages.Remove(p);
            p.Dispose();
        }

        private TabPage Pagina(DockWindow w)
        {
            return tabs.TabPages.Cast<TabPage>().FirstOrDefault(p => p.Controls.Count > 0 && p.Controls[0] == w);
        }

        /// <summary>El menú de la pestaña, con los textos del proveedor vigente.</summary>
        public ContextMenuStrip MenuDe(DockWindow window)
        {
            RadDockLocalizationProvider textos = RadDockLocalizationProvider.CurrentProvider;
            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Items.Add(textos.GetLocalizedString(RadDockStringId.ContextMenuClose), null, (s, e) => CloseWindow(window));
            menu.Items.Add(textos.GetLocalizedString(RadDockStringId.ContextMenuCloseAll), null, (s, e) => { foreach (DockWindow w in DocumentWindows) CloseWindow(w); });
            menu.Items.Add(textos.GetLocalizedString(RadDockStringId.ContextMenuCloseAllButThis), null, (s, e) => { foreach (DockWindow w in DocumentWindows.Where(x => x != window)) CloseWindow(w); });
            return menu;
        }

        private void Tabs_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return;
            for (int i = 0; i < tabs.TabCount; i++)
                if (tabs.GetTabRect(i).Contains(e.Location))
                    MenuDe((DockWindow)tabs.TabPages[i].Controls[0]).Show(tabs, e.Location);
        }
    }
}
