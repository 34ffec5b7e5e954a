/*
 * Supplies Spanish display text for the RadDock context menu by overriding the localization
 * provider's lookup, which maps each menu string identifier to a fixed literal.
 */
using System;
using Telerik.WinControls.UI.Localization;


namespace welviza.ui.controls.Telerik.Interface.LocationProvider
{
    /// <summary>
    /// Instances hold no state, so each call's result depends only on the id passed in.
    /// </summary>
    public class DockLocationProvider : RadDockLocalizationProvider
    {
        /// <summary>
        /// The id is a RadDockStringId constant, and the switch matches it by string value.
        /// </summary>
        public override string GetLocalizedString(string id)
        {
            switch (id)
            {
                case RadDockStringId.ContextMenuClose:
                    return "Cerrar";

                case RadDockStringId.ContextMenuCloseAll:
                    return "Cerrar todo";

                case RadDockStringId.ContextMenuCloseAllButThis:
                    return "Cerrar todo excepto esta ventana";

                case RadDockStringId.ContextMenuNewHorizontalTabGroup:
                    return "Nuevo grupo de pestañas horizontal";

                case RadDockStringId.ContextMenuNewVerticalTabGroup:
                    return "Nuevo grupo de pestañas vertical";

                case RadDockStringId.ContextMenuAutoHide:
                    return "Auto-ocultar";

                case RadDockStringId.ContextMenuCancel:
                    return "Cancelar";

                case RadDockStringId.ContextMenuDockable:
                    return "Acoplar";

                case RadDockStringId.ContextMenuFloating:
                    return "Hacer flotante";

                case RadDockStringId.ContextMenuHide:
                    return "Ocultar";

                case RadDockStringId.ContextMenuMoveToNextTabGroup:
                    return "Mover al grupo de fichas siguiente";

                case RadDockStringId.ContextMenuMoveToPreviousTabGroup:
                    return "Mover al grupo de fichas anterior";
                // Any id not listed here, including null, yields an empty string instead of the
                // base provider's text, so those labels show blank.
                default:
                    return String.Empty;
            }
        }
    }
}
