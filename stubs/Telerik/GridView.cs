// Sustituto (stand-in) de Telerik UI for WinForms, que ningún registro sirve aquí: solo los tipos y
// miembros que usa el programa, hechos sobre controles de WinForms (DataGridView sin enlazar). La
// cuadrícula enlaza sus columnas por FieldName a un DataTable, filtra con la fila de filtro, ordena,
// agrupa, da formato a las filas y exporta a ExcelML.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Telerik.WinControls
{
    /// <summary>
    /// Imitates the parts of Telerik's RadGridView that the program uses, on top of a plain,
    /// unbound DataGridView. RadGridView.Reconstruir clears the DataGridView and copies the bound
    /// DataTable into it after every change of columns, data, filter, sort or grouping, adding a
    /// filter row on top and bold header rows for groups. Each DataRow keeps one GridViewRowInfo in
    /// infos until DataSource is set again, and porFila maps displayed rows back to them.
    /// ExportToExcelML writes the filtered, sorted rows of Filas to XML Spreadsheet 2003.
    /// </summary>
    public class RadProperty
    {
        internal RadProperty(string name) { Name = name; }
        public string Name { get; private set; }
    }

    public enum ValueResetFlags { None, Local }

    public enum GradientStyles { Solid, Linear, Radial, Glass, OfficeGlass, Gel, Vista }

    public class VisualElement
    {
        public static readonly RadProperty BackColorProperty = new RadProperty("BackColor");
        public static readonly RadProperty ForeColorProperty = new RadProperty("ForeColor");
    }

    /// <summary>Elemento raíz del control: solo color de texto y márgenes.</summary>
    public class RadElement
    {
        public Color ForeColor { get; set; }
        public Padding Padding { get; set; }
    }
}

namespace Telerik.WinControls.Data
{
    /// <summary>Un filtro de la fila de filtro: las filas cuyo valor contiene el texto.</summary>
    public class FilterDescriptor
    {
        public string FieldName { get; set; }
        public string Value { get; set; }
    }
}

namespace Telerik.WinControls.UI
{
    using Telerik.WinControls.Data;

    public enum RadSortOrder { None, Ascending, Descending }

    public enum GridViewAutoSizeColumnsMode { None, Fill }

    public class LightVisualElement : VisualElement
    {
        public static readonly RadProperty GradientStyleProperty = new RadProperty("GradientStyle");
        public static readonly RadProperty DrawFillProperty = new RadProperty("DrawFill");
    }

    #region Columnas
    public abstract class GridViewDataColumn
    {
        private bool isVisible = true;
        private string formatString = "";
        private ContentAlignment textAlignment = ContentAlignment.MiddleLeft;
        internal GridViewTemplate Owner;

        public string FieldAlias { get; set; }
        public string FieldName { get; set; }
        public string HeaderText { get; set; }
        public string UniqueName { get; set; }
        public int Width { get; set; } = 100;
        public bool AllowFiltering { get; set; } = true;
        public RadSortOrder SortOrder { get; set; }
        public Type DataType { get; set; }
        public bool IsVisible { get { return isVisible; } set { isVisible = value; Cambio(); } }
        /// <summary>Formato compuesto, como "{0:#,###0.00}".</summary>
        public string FormatString { get { return formatString; } set { formatString = value ?? ""; Cambio(); } }
        public ContentAlignment TextAlignment { get { return textAlignment; } set { textAlignment = value; Cambio(); } }

        internal string Nombre { get { return string.IsNullOrEmpty(UniqueName) ? FieldName : UniqueName; } }
        internal string Campo { get { return string.IsNullOrEmpty(FieldName) ? UniqueName : FieldName; } }

        private void Cambio()
        {
            if (Owner != null && Owner.Grid != null)
                Owner.Grid.Reconstruir();
        }

        internal string Texto(object valor)
        {
            if (valor == null || valor is DBNull)
                return "";
            if (string.IsNullOrEmpty(FormatString))
                return Convert.ToString(valor, CultureInfo.CurrentCulture);
            try { return string.Format(CultureInfo.CurrentCulture, FormatString, valor); }
            catch (FormatException) { return Convert.ToString(valor, CultureInfo.CurrentCulture); }
        }
    }

    public class GridViewTextBoxColumn : GridViewDataColumn { }

    public class GridViewCheckBoxColumn : GridViewDataColumn { }

    public class GridViewColumnCollection : Collection<GridViewDataColumn>
    {
        private readonly GridViewTemplate template;
        internal GridViewColumnCollection(GridViewTemplate template) { this.template = template; }

        public GridViewDataColumn this[string name]
        {
            get { return this.FirstOrDefault(c => string.Equals(c.Nombre, name, StringComparison.OrdinalIgnoreCase)); }
        }

        protected override void InsertItem(int index, GridViewDataColumn item)
        {
            item.Owner = template;
            base.InsertItem(index, item);
            if (template.Grid != null) template.Grid.Reconstruir();
        }
    }
    #endregion

    #region Orden y agrupación
    public class GridSortField
    {
        public string FieldAlias { get; set; }
        public string FieldName { get; set; }
        public RadSortOrder SortOrder { get; set; }
    }

    public class GridGroupByField
    {
        public string FieldName { get; set; }
        public string HeaderText { get; set; }
    }

    /// <summary>
    /// Agrupación escrita como "campo as alias format \"Encabezado: {1}\" Group By campo".
    /// </summary>
    public class GridGroupByExpression
    {
        private string expression;
        public List<GridGroupByField> SelectFields { get; private set; } = new List<GridGroupByField>();
        internal string Formato = "{0}: {1}";

        public GridGroupByExpression() { }

        public GridGroupByExpression(string expression) { Expression = expression; }

        public string Expression
        {
            get { return expression; }
            set
            {
                expression = value;
                Match m = Regex.Match(value ?? "", "^\\s*(\\w+)\\s+as\\s+(\\w+)\\s+format\\s+\"(.*)\"\\s+group\\s+by\\s+(\\w+)\\s*$", RegexOptions.IgnoreCase);
                if (!m.Success)
                    throw new ArgumentException("Expresión de agrupación no válida: " + value);
                Formato = m.Groups[3].Value;
                int fin = Formato.IndexOf(": {1}", StringComparison.Ordinal);
                SelectFields = new List<GridGroupByField> { new GridGroupByField { FieldName = m.Groups[1].Value, HeaderText = fin >= 0 ? Formato.Substring(0, fin) : m.Groups[1].Value } };
            }
        }

        internal static GridGroupByExpression Por(string campo, string encabezado)
        {
            return new GridGroupByExpression(campo + " as " + campo + " format \"" + encabezado + ": {1}\" Group By " + campo);
        }
    }

    public class GridGroupByExpressionCollection : Collection<GridGroupByExpression>
    {
        private readonly GridViewTemplate template;
        internal GridGroupByExpressionCollection(GridViewTemplate template) { this.template = template; }

        protected override void InsertItem(int index, GridGroupByExpression item) { base.InsertItem(index, item); template.Agrupado(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); template.Agrupado(); }
        protected override void ClearItems() { base.ClearItems(); template.Agrupado(); }
    }
    #endregion

    #region Plantilla
    public class GridViewTemplate : ISupportInitialize
    {
        internal RadGridView Grid;
        public GridViewTemplate()
        {
            Columns = new GridViewColumnCollection(this);
            GroupByExpressions = new GridGroupByExpressionCollection(this);
        }

        /// <summary>
        /// AllowAddNewRow, AllowColumnReorder, AllowCellContextMenu and AutoExpandGroups are only
        /// stored in this stub. Unlike Telerik, no new-row line appears, columns cannot be dragged,
        /// no cell context menu opens, and groups always start expanded.
        /// </summary>
        public bool AllowAddNewRow { get; set; }
        public bool AllowColumnReorder { get; set; }
        public bool AllowCellContextMenu { get; set; }
        /// <summary>
        /// Never read here: the header right-click menu depends only on EnableGrouping and
        /// ShowGroupPanel, unlike Telerik, where false turns the column header menu off.
        /// </summary>
        public bool AllowColumnHeaderContextMenu { get; set; } = true;
        public bool AutoExpandGroups { get; set; }
        public bool EnableGrouping { get; set; } = true;
        public bool EnableFiltering { get { return enableFiltering; } set { enableFiltering = value; if (Grid != null) Grid.Reconstruir(); } }
        private bool enableFiltering;
        public GridViewAutoSizeColumnsMode AutoSizeColumnsMode { get; set; }
        public GridViewColumnCollection Columns { get; private set; }
        public List<GridSortField> SortExpressions { get; } = new List<GridSortField>();
        public GridGroupByExpressionCollection GroupByExpressions { get; private set; }

        /// <summary>Muestra abiertos todos los grupos.</summary>
        public void ExpandAllGroups()
        {
            if (Grid != null) Grid.Expandir();
        }

        internal void Agrupado()
        {
            if (Grid != null) Grid.Agrupado();
        }

        public void BeginInit() { if (Grid != null) Grid.BeginInit(); }
        public void EndInit() { if (Grid != null) Grid.EndInit(); }
    }

    public class MasterGridViewTemplate : GridViewTemplate { }
    #endregion

    #region Filas y celdas
    public class GridViewCellInfo
    {
        private readonly GridViewRowInfo row;
        private readonly string name;
        internal GridViewCellInfo(GridViewRowInfo row, string name) { this.row = row; this.name = name; }

        public object Value
        {
            get { return row.Leer(name); }
            set { row.Escribir(name, value); }
        }
    }

    public class GridViewCellCollection
    {
        private readonly GridViewRowInfo row;
        internal GridViewCellCollection(GridViewRowInfo row) { this.row = row; }
        public GridViewCellInfo this[string name] { get { return new GridViewCellInfo(row, name); } }
    }

    public class GridViewRowInfo
    {
        internal readonly DataRow Row;
        internal readonly RadGridView Grid;
        private readonly Dictionary<string, object> propios = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        internal GridViewRowInfo(RadGridView grid, DataRow row)
        {
            Grid = grid;
            Row = row;
            Cells = new GridViewCellCollection(this);
        }

        public GridViewCellCollection Cells { get; private set; }

        internal object Leer(string name)
        {
            string campo = Grid.Campo(name);
            if (Row.Table.Columns.Contains(campo))
                return Row[campo];
            object v;
            return propios.TryGetValue(name, out v) ? v : null;
        }

        internal void Escribir(string name, object value)
        {
            string campo = Grid.Campo(name);
            if (Row.Table.Columns.Contains(campo))
            {
                DataColumn c = Row.Table.Columns[campo];
                bool soloLectura = c.ReadOnly;
                c.ReadOnly = false;
                Row[campo] = value ?? DBNull.Value;
                c.ReadOnly = soloLectura;
            }
            else
                propios[name] = value;
        }
    }

    public class GridViewRowCollection : IEnumerable<GridViewRowInfo>
    {
        private readonly RadGridView grid;
        internal GridViewRowCollection(RadGridView grid) { this.grid = grid; }
        public int Count { get { return grid.Filas.Count; } }
        public GridViewRowInfo this[int index] { get { return grid.Filas[index]; } }
        public void Clear() { grid.DataSource = null; }
        public IEnumerator<GridViewRowInfo> GetEnumerator() { return grid.Filas.ToList().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>Apariencia de una fila que el manejador de RowFormatting puede cambiar.</summary>
    public class GridRowElement
    {
        internal GridRowElement(GridViewRowInfo row) { RowInfo = row; }
        public GridViewRowInfo RowInfo { get; private set; }
        public Color BackColor { get; set; } = Color.Empty;
        public Color ForeColor { get; set; } = Color.Empty;
        public GradientStyles GradientStyle { get; set; } = GradientStyles.Linear;
        public bool DrawFill { get; set; }

        public void ResetValue(RadProperty property, ValueResetFlags flags)
        {
            if (property == VisualElement.BackColorProperty) BackColor = Color.Empty;
            else if (property == VisualElement.ForeColorProperty) ForeColor = Color.Empty;
            else if (property == LightVisualElement.GradientStyleProperty) GradientStyle = GradientStyles.Linear;
            else if (property == LightVisualElement.DrawFillProperty) DrawFill = false;
        }
    }
    #endregion

    #region Eventos
    public class GridViewCellEventArgs : EventArgs
    {
        internal GridViewCellEventArgs(GridViewRowInfo row, GridViewDataColumn column) { Row = row; Column = column; }
        public GridViewRowInfo Row { get; private set; }
        public GridViewDataColumn Column { get; private set; }
    }
    public delegate void GridViewCellEventHandler(object sender, GridViewCellEventArgs e);

    public class CurrentRowChangedEventArgs : EventArgs
    {
        internal CurrentRowChangedEventArgs(GridViewRowInfo oldRow, GridViewRowInfo currentRow) { OldRow = oldRow; CurrentRow = currentRow; }
        public GridViewRowInfo OldRow { get; private set; }
        public GridViewRowInfo CurrentRow { get; private set; }
    }
    public delegate void CurrentRowChangedEventHandler(object sender, CurrentRowChangedEventArgs e);

    public class RowFormattingEventArgs : EventArgs
    {
        internal RowFormattingEventArgs(GridRowElement element) { RowElement = element; }
        public GridRowElement RowElement { get; private set; }
    }
    public delegate void RowFormattingEventHandler(object sender, RowFormattingEventArgs e);

    public class GridViewCollectionChangedEventArgs : EventArgs
    {
        internal GridViewCollectionChangedEventArgs(GridViewTemplate template) { GridViewTemplate = template; }
        public GridViewTemplate GridViewTemplate { get; private set; }
    }
    public delegate void GridViewCollectionChangedEventHandler(object sender, GridViewCollectionChangedEventArgs e);
    #endregion

    /// <summary>
    /// Cuadrícula de datos: columnas declaradas y enlazadas por FieldName, fila de filtro, orden por
    /// encabezado, agrupación (panel de grupos y menú del encabezado) y formato por fila.
    /// </summary>
    public class RadGridView : UserControl, ISupportInitialize
    {
        private readonly DataGridView grid = new DataGridView();
        private readonly FlowLayoutPanel panelGrupos = new FlowLayoutPanel();
        private readonly Dictionary<DataGridViewRow, GridViewRowInfo> porFila = new Dictionary<DataGridViewRow, GridViewRowInfo>();
        private readonly List<FilterDescriptor> filtros = new List<FilterDescriptor>();
        private readonly HashSet<string> colapsados = new HashSet<string>();
        private readonly Dictionary<DataRow, GridViewRowInfo> infos = new Dictionary<DataRow, GridViewRowInfo>();
        private object dataSource;
        private DataTable tabla;
        private GridSortField ordenUsuario;
        private GridViewRowInfo actual;
        private int iniciando;
        private bool construyendo;
        private bool cambiando;
        private bool diferida;
        private DataGridViewRow pendiente;
        private bool readOnly;
        private bool showGroupPanel = true;
        internal List<GridViewRowInfo> Filas = new List<GridViewRowInfo>();

        public RadGridView()
        {
            MasterGridViewTemplate = new MasterGridViewTemplate();
            MasterGridViewTemplate.Grid = this;
            RootElement = new RadElement();
            Rows = new GridViewRowCollection(this);
            grid.Dock = DockStyle.Fill;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AllowUserToResizeRows = false;
            grid.RowHeadersVisible = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.MultiSelect = false;
            grid.BackgroundColor = SystemColors.Window;
            grid.CurrentCellChanged += (s, e) => CambioFila();
            grid.SizeChanged += (s, e) => { if (pendiente != null && porFila.ContainsKey(pendiente)) Seleccionar(pendiente); };
            grid.CellDoubleClick += Grid_CellDoubleClick;
            grid.CellEndEdit += Grid_CellEndEdit;
            grid.ColumnHeaderMouseClick += Grid_ColumnHeaderMouseClick;
            grid.CellBeginEdit += (s, e) => e.Cancel = !EsFiltro(grid.Rows[e.RowIndex]);
            panelGrupos.Dock = DockStyle.Top;
            panelGrupos.Height = 26;
            panelGrupos.BackColor = SystemColors.ControlLight;
            Controls.Add(grid);
            Controls.Add(panelGrupos);
            PintarGrupos();
        }

        #region Propiedades
        public MasterGridViewTemplate MasterGridViewTemplate { get; private set; }
        public RadElement RootElement { get; private set; }
        /// <summary>
        /// Stored but never applied in this stub, unlike Telerik, which styles the grid with the
        /// named theme.
        /// </summary>
        public string ThemeName { get; set; }
        public GridViewRowCollection Rows { get; private set; }
        /// <summary>
        /// Only stored, never read: data cells here are always read-only and the filter row always
        /// editable. In Telerik, ReadOnly decides whether the user may edit cells.
        /// </summary>
        public bool ReadOnly { get { return readOnly; } set { readOnly = value; } }

        public bool ShowGroupPanel
        {
            get { return showGroupPanel; }
            set { showGroupPanel = value; panelGrupos.Visible = value; }
        }

        public GridViewColumnCollection Columns { get { return MasterGridViewTemplate.Columns; } }

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                tabla = value as DataTable ?? (value is DataView ? ((DataView)value).Table : null);
                infos.Clear();
                Reconstruir();
            }
        }

        public GridViewRowInfo CurrentRow
        {
            get { return grid.CurrentRow != null && porFila.ContainsKey(grid.CurrentRow) ? porFila[grid.CurrentRow] : null; }
        }

        public List<GridViewRowInfo> SelectedRows
        {
            get { return grid.SelectedRows.Cast<DataGridViewRow>().Where(r => porFila.ContainsKey(r)).Select(r => porFila[r]).ToList(); }
        }
        #endregion

        #region Eventos
        public event GridViewCellEventHandler CellDoubleClick;
        public event CurrentRowChangedEventHandler CurrentRowChanged;
        public event RowFormattingEventHandler RowFormatting;
        public event GridViewCollectionChangedEventHandler GroupByChanged;
        #endregion

        public void BeginInit() { iniciando++; }

        public void EndInit()
        {
            if (iniciando > 0) iniciando--;
            Reconstruir();
        }

        public override void Refresh()
        {
            // Mono la llama desde el hilo que habilita el formulario, como la ventana de avance al
            // cerrarse en el suyo: la cuadrícula se rehace en su propio hilo.
            if (InvokeRequired)
            {
                BeginInvoke((Action)Refresh);
                return;
            }
            Reconstruir();
            base.Refresh();
        }

        /// <summary>Nombre de columna (UniqueName o FieldName, sin distinguir mayúsculas) al campo de la tabla.</summary>
        internal string Campo(string name)
        {
            GridViewDataColumn c = Columns[name] ?? Columns.FirstOrDefault(x => string.Equals(x.FieldName, name, StringComparison.OrdinalIgnoreCase));
            return c != null ? c.Campo : name;
        }

        private List<GridViewDataColumn> Visibles()
        {
            if (Columns.Count > 0)
                return Columns.Where(c => c.IsVisible).ToList();
            List<GridViewDataColumn> auto = new List<GridViewDataColumn>();
            if (tabla != null)
                foreach (DataColumn dc in tabla.Columns)
                    auto.Add(new GridViewTextBoxColumn { FieldName = dc.ColumnName, UniqueName = dc.ColumnName, HeaderText = dc.ColumnName });
            return auto;
        }

        private bool EsFiltro(DataGridViewRow r)
        {
            return MasterGridViewTemplate.EnableFiltering && r.Index == 0;
        }

        private GridViewRowInfo Info(DataRow row)
        {
            GridViewRowInfo info;
            if (!infos.TryGetValue(row, out info))
                infos[row] = info = new GridViewRowInfo(this, row);
            return info;
        }

        /// <summary>Vuelve a llenar la cuadrícula con el filtro, el orden y los grupos vigentes.</summary>
        internal void Reconstruir()
        {
            if (iniciando > 0 || construyendo)
                return;
            // Dentro de un cambio de fila (su manejador puede llamar a DoEvents) la DataGridView de
            // Mono aún usa el índice de la fila nueva: se vuelve a llenar cuando termine.
            if (cambiando)
            {
                diferida = true;
                return;
            }
            construyendo = true;
            try
            {
                DataRow anterior = actual == null ? null : actual.Row;
                List<GridViewDataColumn> columnas = Visibles();
                grid.Rows.Clear();
                grid.Columns.Clear();
                porFila.Clear();
                foreach (GridViewDataColumn c in columnas)
                {
                    DataGridViewColumn dc = c is GridViewCheckBoxColumn ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                    dc.Name = c.Nombre;
                    dc.HeaderText = c.HeaderText ?? c.Nombre;
                    dc.Width = c.Width;
                    dc.FillWeight = Math.Max(1, c.Width);
                    dc.SortMode = DataGridViewColumnSortMode.Programmatic;
                    dc.DefaultCellStyle.Alignment = Alinear(c.TextAlignment);
                    dc.Tag = c;
                    grid.Columns.Add(dc);
                }
                grid.AutoSizeColumnsMode = MasterGridViewTemplate.AutoSizeColumnsMode == GridViewAutoSizeColumnsMode.Fill ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
                if (grid.Columns.Count == 0)
                {
                    Filas = new List<GridViewRowInfo>();
                    return;
                }
                if (MasterGridViewTemplate.EnableFiltering)
                {
                    DataGridViewRow filtro = new DataGridViewRow();
                    filtro.CreateCells(grid);
                    for (int i = 0; i < columnas.Count; i++)
                    {
                        bool texto = !(columnas[i] is GridViewCheckBoxColumn);
                        FilterDescriptor f = filtros.FirstOrDefault(x => x.FieldName == columnas[i].Campo);
                        filtro.Cells[i].Value = !texto ? (object)false : f == null ? "" : f.Value;
                        filtro.Cells[i].ReadOnly = !texto || !columnas[i].AllowFiltering;
                    }
                    filtro.DefaultCellStyle.BackColor = Color.LightYellow;
                    filtro.Frozen = true;
                    grid.Rows.Add(filtro);
                }
                Filas = Ordenadas(columnas);
                List<string> grupos = MasterGridViewTemplate.GroupByExpressions.Select(g => g.SelectFields[0].FieldName).ToList();
                string[] claveAnterior = null;
                bool oculto = false;
                foreach (GridViewRowInfo info in Filas)
                {
                    string[] clave = grupos.Select(g => Convert.ToString(info.Leer(g))).ToArray();
                    for (int nivel = 0; nivel < grupos.Count; nivel++)
                    {
                        if (claveAnterior != null && clave.Take(nivel + 1).SequenceEqual(claveAnterior.Take(nivel + 1)))
                            continue;
                        GridGroupByExpression g = MasterGridViewTemplate.GroupByExpressions[nivel];
                        string llave = string.Join("\u0001", clave.Take(nivel + 1));
                        DataGridViewRow encabezado = new DataGridViewRow();
                        encabezado.CreateCells(grid);
                        int celda = Math.Max(0, columnas.FindIndex(c => !(c is GridViewCheckBoxColumn)));
                        encabezado.Cells[celda].Value = new string(' ', nivel * 3) + (colapsados.Contains(llave) ? "+ " : "- ") + string.Format(g.Formato, g.SelectFields[0].FieldName, Columns[g.SelectFields[0].FieldName] == null ? clave[nivel] : Columns[g.SelectFields[0].FieldName].Texto(info.Leer(g.SelectFields[0].FieldName)));
                        encabezado.Tag = llave;
                        encabezado.DefaultCellStyle.BackColor = SystemColors.ControlLight;
                        encabezado.DefaultCellStyle.Font = new Font(Font, FontStyle.Bold);
                        grid.Rows.Add(encabezado);
                    }
                    claveAnterior = clave;
                    oculto = Enumerable.Range(1, grupos.Count).Any(n => colapsados.Contains(string.Join("\u0001", clave.Take(n))));
                    if (oculto)
                        continue;
                    DataGridViewRow fila = new DataGridViewRow();
                    fila.CreateCells(grid);
                    for (int i = 0; i < columnas.Count; i++)
                    {
                        object valor = info.Leer(columnas[i].Nombre);
                        fila.Cells[i].Value = columnas[i] is GridViewCheckBoxColumn ? (object)(valor is bool && (bool)valor || (valor != null && !(valor is DBNull) && !(valor is bool) && Convert.ToInt64(valor) != 0)) : columnas[i].Texto(valor);
                    }
                    fila.ReadOnly = true;
                    Formatear(info, fila);
                    grid.Rows.Add(fila);
                    porFila[fila] = info;
                }
                DataGridViewRow seleccion = porFila.FirstOrDefault(p => p.Value.Row == anterior).Key ?? porFila.Keys.FirstOrDefault();
                if (seleccion != null)
                    Seleccionar(seleccion);
                else
                    grid.ClearSelection();
            }
            finally
            {
                construyendo = false;
                PintarGrupos();
            }
            CambioFila();
        }

        /// <summary>
        /// Hace actual la fila. Mientras la cuadrícula no alcanza a mostrar ninguna fila (al cargar el
        /// formulario) la DataGridView de Mono falla al desplazarse hacia ella: se elige al crecer.
        /// </summary>
        private void Seleccionar(DataGridViewRow fila)
        {
            pendiente = null;
            if (grid.ClientSize.Height < grid.ColumnHeadersHeight + fila.Height)
            {
                pendiente = fila;
                return;
            }
            int col = Enumerable.Range(0, grid.Columns.Count).FirstOrDefault(i => grid.Columns[i].Visible);
            grid.CurrentCell = fila.Cells[col];
            fila.Selected = true;
        }

        private List<GridViewRowInfo> Ordenadas(List<GridViewDataColumn> columnas)
        {
            if (tabla == null)
                return new List<GridViewRowInfo>();
            IEnumerable<DataRow> filas = tabla.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted);
            foreach (FilterDescriptor f in filtros.Where(x => !string.IsNullOrEmpty(x.Value)))
            {
                GridViewDataColumn c = Columns.FirstOrDefault(x => x.Campo == f.FieldName) ?? columnas.First(x => x.Campo == f.FieldName);
                string buscado = f.Value;
                filas = filas.Where(r => c.Texto(tabla.Columns.Contains(f.FieldName) ? r[f.FieldName] : null).IndexOf(buscado, StringComparison.CurrentCultureIgnoreCase) >= 0);
            }
            List<GridSortField> orden = MasterGridViewTemplate.GroupByExpressions.Select(g => new GridSortField { FieldName = g.SelectFields[0].FieldName, SortOrder = RadSortOrder.Ascending }).ToList();
            if (ordenUsuario != null)
                orden.Add(ordenUsuario);
            else
                orden.AddRange(MasterGridViewTemplate.SortExpressions);
            IOrderedEnumerable<DataRow> ordenadas = null;
            foreach (GridSortField s in orden.Where(s => tabla.Columns.Contains(Campo(s.FieldName))))
            {
                string campo = Campo(s.FieldName);
                Func<DataRow, object> llave = r => r[campo] is DBNull ? null : r[campo];
                bool desc = s.SortOrder == RadSortOrder.Descending;
                ordenadas = ordenadas == null ? (desc ? filas.OrderByDescending(llave, Comparer.Instance) : filas.OrderBy(llave, Comparer.Instance))
                    : (desc ? ordenadas.ThenByDescending(llave, Comparer.Instance) : ordenadas.ThenBy(llave, Comparer.Instance));
            }
            return (ordenadas ?? filas).Select(Info).ToList();
        }

        private sealed class Comparer : IComparer<object>
        {
            public static readonly Comparer Instance = new Comparer();
            public int Compare(object x, object y)
            {
                if (x == null) return y == null ? 0 : -1;
                if (y == null) return 1;
                return x is IComparable && x.GetType() == y.GetType() ? ((IComparable)x).CompareTo(y) : string.Compare(x.ToString(), y.ToString(), StringComparison.CurrentCulture);
            }
        }

        /// <summary>La apariencia de la fila según el manejador de RowFormatting.</summary>
        internal GridRowElement Elemento(GridViewRowInfo info)
        {
            GridRowElement e = new GridRowElement(info);
            if (RowFormatting != null)
                RowFormatting(this, new RowFormattingEventArgs(e));
            return e;
        }

        private void Formatear(GridViewRowInfo info, DataGridViewRow fila)
        {
            GridRowElement e = Elemento(info);
            // Only DrawFill and BackColor are read, and GradientStyle is ignored, so a set color
            // always fills flat. Telerik draws it as a gradient unless GradientStyle is Solid.
            if (e.DrawFill && e.BackColor != Color.Empty)
                fila.DefaultCellStyle.BackColor = e.BackColor;
            if (e.ForeColor != Color.Empty)
                fila.DefaultCellStyle.ForeColor = e.ForeColor;
        }

        private static DataGridViewContentAlignment Alinear(ContentAlignment a)
        {
            return (DataGridViewContentAlignment)(int)a;
        }

        private void CambioFila()
        {
            if (construyendo)
                return;
            GridViewRowInfo nueva = CurrentRow;
            if (nueva == actual)
                return;
            GridViewRowInfo vieja = actual;
            actual = nueva;
            cambiando = true;
            try
            {
                if (CurrentRowChanged != null)
                    CurrentRowChanged(this, new CurrentRowChangedEventArgs(vieja, nueva));
            }
            finally
            {
                cambiando = false;
                if (diferida)
                {
                    diferida = false;
                    if (IsHandleCreated) BeginInvoke((Action)Reconstruir); else Reconstruir();
                }
            }
        }

        private void Grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            DataGridViewRow r = grid.Rows[e.RowIndex];
            if (r.Tag is string)
            {
                string llave = (string)r.Tag;
                if (!colapsados.Remove(llave)) colapsados.Add(llave);
                Reconstruir();
                return;
            }
            if (porFila.ContainsKey(r) && CellDoubleClick != null)
                CellDoubleClick(this, new GridViewCellEventArgs(porFila[r], e.ColumnIndex >= 0 ? grid.Columns[e.ColumnIndex].Tag as GridViewDataColumn : null));
        }

        private void Grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (!EsFiltro(grid.Rows[e.RowIndex]))
                return;
            string campo = ((GridViewDataColumn)grid.Columns[e.ColumnIndex].Tag).Campo;
            filtros.RemoveAll(f => f.FieldName == campo);
            filtros.Add(new FilterDescriptor { FieldName = campo, Value = Convert.ToString(grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value) });
            BeginInvoke((Action)Reconstruir);
        }

        /// <summary>Clic: ordena por la columna; clic derecho: menú para agrupar por ella.</summary>
        private void Grid_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            GridViewDataColumn c = (GridViewDataColumn)grid.Columns[e.ColumnIndex].Tag;
            if (e.Button == MouseButtons.Right)
            {
                if (!MasterGridViewTemplate.EnableGrouping || !ShowGroupPanel)
                    return;
                ContextMenuStrip menu = new ContextMenuStrip();
                menu.Items.Add("Agrupar por esta columna", null, (s, a) => AgruparPor(c));
                menu.Show(grid, grid.PointToClient(Cursor.Position));
                return;
            }
            ordenUsuario = new GridSortField
            {
                FieldName = c.Campo,
                SortOrder = ordenUsuario != null && ordenUsuario.FieldName == c.Campo && ordenUsuario.SortOrder == RadSortOrder.Ascending ? RadSortOrder.Descending : RadSortOrder.Ascending
            };
            Reconstruir();
        }

        internal void AgruparPor(GridViewDataColumn c)
        {
            if (MasterGridViewTemplate.GroupByExpressions.Any(g => g.SelectFields[0].FieldName == c.Campo))
                return;
            MasterGridViewTemplate.GroupByExpressions.Add(GridGroupByExpression.Por(c.Campo, c.HeaderText ?? c.Campo));
        }

        internal void Agrupado()
        {
            Reconstruir();
            if (GroupByChanged != null)
                GroupByChanged(this, new GridViewCollectionChangedEventArgs(MasterGridViewTemplate));
        }

        internal void Expandir()
        {
            colapsados.Clear();
            Reconstruir();
        }

        private void PintarGrupos()
        {
            foreach (Control c in panelGrupos.Controls.Cast<Control>().ToList())
                c.Dispose();
            if (MasterGridViewTemplate.GroupByExpressions.Count == 0)
                panelGrupos.Controls.Add(new Label { AutoSize = true, Text = "Clic derecho en el encabezado de una columna para agrupar por ella.", ForeColor = SystemColors.GrayText, Margin = new Padding(3, 6, 3, 0) });
            foreach (GridGroupByExpression g in MasterGridViewTemplate.GroupByExpressions.ToList())
            {
                Button b = new Button { AutoSize = true, Text = g.SelectFields[0].HeaderText + "  ✕", FlatStyle = FlatStyle.Flat, Height = 22 };
                b.Click += (s, e) => MasterGridViewTemplate.GroupByExpressions.Remove(g);
                panelGrupos.Controls.Add(b);
            }
        }
    }
}

namespace Telerik.WinControls.UI.Export
{
    using System.IO;
    using System.Xml;

    public enum HiddenOption { DoNotExport, ExportAlways }

    /// <summary>
    /// Exporta las filas de la cuadrícula, en su orden y con su filtro, a ExcelML (XML Spreadsheet 2003).
    /// </summary>
    public class ExportToExcelML
    {
        private readonly RadGridView grid;
        public ExportToExcelML(RadGridView grid) { this.grid = grid; }

        public HiddenOption HiddenColumnOption { get; set; }
        /// <summary>Con true, cada fila lleva el color de fondo que le da RowFormatting.</summary>
        public bool ExportVisualSettings { get; set; }

        public void RunExport(string fileName)
        {
            List<GridViewDataColumn> columnas = grid.Columns.Where(c => c.IsVisible || HiddenColumnOption == HiddenOption.ExportAlways).ToList();
            const string ss = "urn:schemas-microsoft-com:office:spreadsheet";
            XmlWriterSettings ajustes = new XmlWriterSettings { Indent = true };
            using (XmlWriter w = XmlWriter.Create(fileName, ajustes))
            {
                w.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
                w.WriteStartElement("Workbook", ss);
                w.WriteAttributeString("xmlns", "ss", null, ss);
                List<string> estilos = new List<string>();
                List<string> estiloFila = new List<string>();
                foreach (GridViewRowInfo r in grid.Filas)
                {
                    string color = "";
                    if (ExportVisualSettings)
                    {
                        GridRowElement e = grid.Elemento(r);
                        if (e.DrawFill && e.BackColor != Color.Empty)
                            color = "#" + (e.BackColor.ToArgb() & 0xFFFFFF).ToString("X6");
                    }
                    if (color != "" && !estilos.Contains(color)) estilos.Add(color);
                    estiloFila.Add(color);
                }
                w.WriteStartElement("Styles", ss);
                w.WriteStartElement("Style", ss); w.WriteAttributeString("ss", "ID", ss, "encabezado");
                w.WriteStartElement("Font", ss); w.WriteAttributeString("ss", "Bold", ss, "1"); w.WriteEndElement();
                w.WriteEndElement();
                for (int i = 0; i < estilos.Count; i++)
                {
                    w.WriteStartElement("Style", ss); w.WriteAttributeString("ss", "ID", ss, "c" + i);
                    w.WriteStartElement("Interior", ss); w.WriteAttributeString("ss", "Color", ss, estilos[i]); w.WriteAttributeString("ss", "Pattern", ss, "Solid"); w.WriteEndElement();
                    w.WriteEndElement();
                }
                w.WriteEndElement();
                w.WriteStartElement("Worksheet", ss);
                w.WriteAttributeString("ss", "Name", ss, "Hoja1");
                w.WriteStartElement("Table", ss);
                w.WriteStartElement("Row", ss);
                foreach (GridViewDataColumn c in columnas)
                    Celda(w, ss, "String", c.HeaderText ?? c.Nombre, "encabezado");
                w.WriteEndElement();
                for (int i = 0; i < grid.Filas.Count; i++)
                {
                    w.WriteStartElement("Row", ss);
                    string estilo = estiloFila[i] == "" ? null : "c" + estilos.IndexOf(estiloFila[i]);
                    foreach (GridViewDataColumn c in columnas)
                    {
                        object v = grid.Filas[i].Cells[c.Nombre].Value;
                        bool numero = v is decimal || v is double || v is float || v is int || v is long || v is short;
                        Celda(w, ss, numero ? "Number" : "String", numero ? Convert.ToString(v, CultureInfo.InvariantCulture) : c.Texto(v), estilo);
                    }
                    w.WriteEndElement();
                }
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteEndElement();
            }
        }

        private static void Celda(XmlWriter w, string ss, string tipo, string texto, string estilo)
        {
            w.WriteStartElement("Cell", ss);
            if (estilo != null) w.WriteAttributeString("ss", "StyleID", ss, estilo);
            w.WriteStartElement("Data", ss);
            w.WriteAttributeString("ss", "Type", ss, tipo);
            w.WriteString(texto ?? "");
            w.WriteEndElement();
            w.WriteEndElement();
        }
    }
}
