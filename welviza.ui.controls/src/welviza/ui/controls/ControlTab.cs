/*
 * A filter bar of month tabs, made as button-style radio buttons, and a year combo box. Mes and
 * Year hold the selection and raise MonthValueChange or YearValueChange only when the stored value
 * really changes. The owner calls DrawMonths to create the tabs and DrawYears to fill the years,
 * and DrawYears also selects the last year and the current month. Tab clicks and the arrow buttons
 * go through the Mes setter. The combo writes year itself and raises the same event as the Year
 * setter.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace welviza.ui.controls
{
    /// <summary>
    /// Pestañas de mes (con "Todos" = año completo, Mes 0) y selector de año, para filtrar listas.
    /// </summary>
    public class ControlTab : UserControl
    {
        private static readonly string[] Meses = { "Todos", "Enero", "Febrero", "Marzo", "Abril", "Mayo", "Junio", "Julio", "Agosto", "Septiembre", "Octubre", "Noviembre", "Diciembre" };
        private readonly FlowLayoutPanel panel = new FlowLayoutPanel();
        private readonly Button btnAnterior = new Button();
        private readonly Button btnSiguiente = new Button();
        private readonly FlowLayoutPanel pestanias = new FlowLayoutPanel();
        private readonly Label lblAnio = new Label();
        private readonly ComboBox cmbAnio = new ComboBox();
        private int mes;
        private int year;
        /// <summary>
        /// This starts true, so the arrows can reach month 0 until DrawMonths(false) says
        /// otherwise.
        /// </summary>
        private bool todos = true;

        public event EventHandler MonthValueChange;
        public event EventHandler YearValueChange;

        public ControlTab()
        {
            panel.Dock = DockStyle.Fill;
            panel.WrapContents = false;
            panel.Margin = Padding.Empty;
            btnAnterior.Text = "<";
            btnAnterior.Name = "btnAnterior";
            btnAnterior.Size = new Size(24, 22);
            btnAnterior.Click += (s, e) => Mover(-1);
            btnSiguiente.Text = ">";
            btnSiguiente.Name = "btnSiguiente";
            btnSiguiente.Size = new Size(24, 22);
            btnSiguiente.Click += (s, e) => Mover(1);
            pestanias.AutoSize = true;
            pestanias.WrapContents = false;
            pestanias.Margin = Padding.Empty;
            lblAnio.AutoSize = true;
            lblAnio.Margin = new Padding(8, 5, 0, 0);
            lblAnio.Text = "Año:";
            cmbAnio.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbAnio.Name = "cmbAnio";
            cmbAnio.Width = 70;
            cmbAnio.SelectedIndexChanged += (s, e) =>
            {
                // SelectedItem is null after the list is cleared. The equality check stops a
                // second YearValueChange when the Year setter has just selected this item itself.
                if (cmbAnio.SelectedItem == null || (int)cmbAnio.SelectedItem == year)
                    return;
                year = (int)cmbAnio.SelectedItem;
                if (YearValueChange != null) YearValueChange(this, EventArgs.Empty);
            };
            panel.Controls.AddRange(new Control[] { btnAnterior, pestanias, btnSiguiente, lblAnio, cmbAnio });
            Controls.Add(panel);
        }

        #region Propiedades
        public bool ButtonNextVisible { get { return btnSiguiente.Visible; } set { btnSiguiente.Visible = value; } }
        public bool ButtonPreviousVisible { get { return btnAnterior.Visible; } set { btnAnterior.Visible = value; } }
        public bool MonthVisible { get { return pestanias.Visible; } set { pestanias.Visible = value; } }
        public bool YearVisible { get { return cmbAnio.Visible; } set { cmbAnio.Visible = value; } }
        public bool YearTitleVisible { get { return lblAnio.Visible; } set { lblAnio.Visible = value; } }
        public string YearTitle { get { return lblAnio.Text; } set { lblAnio.Text = value; } }

        /// <summary>Mes elegido, 1 a 12; 0 es el año completo.</summary>
        public int Mes
        {
            get { return mes; }
            set
            {
                // Values outside 0 to 12 and the current value are ignored and raise no event. For
                // example, Mes = 13 leaves mes unchanged.
                if (value < 0 || value > 12 || value == mes)
                    return;
                mes = value;
                // The tabs are marked before the event, so handlers already see the new month
                // checked.
                Marcar();
                if (MonthValueChange != null) MonthValueChange(this, EventArgs.Empty);
            }
        }

        public int Year
        {
            get { return year; }
            set
            {
                if (value == year)
                    return;
                year = value;
                // If the value is not in the list, year still changes and the event still fires,
                // but the combo keeps showing its previous item.
                if (cmbAnio.Items.Contains(value)) cmbAnio.SelectedItem = value;
                if (YearValueChange != null) YearValueChange(this, EventArgs.Empty);
            }
        }
        #endregion

        /// <summary>Dibuja las pestañas de los meses; con todos, también la del año completo.</summary>
        public void DrawMonths(bool todos)
        {
            this.todos = todos;
            // The old tabs are cleared first, so calling this again does not duplicate them.
            pestanias.Controls.Clear();
            for (int i = todos ? 0 : 1; i < Meses.Length; i++)
            {
                RadioButton r = new RadioButton { Appearance = Appearance.Button, AutoSize = true, Text = Meses[i], Tag = i, Name = "mes" + i, Margin = new Padding(1, 0, 1, 0) };
                // Each tab's Tag holds its month index, so a click goes through the Mes setter
                // with all of its checks.
                r.Click += (s, e) => Mes = (int)((Control)s).Tag;
                pestanias.Controls.Add(r);
            }
            Marcar();
        }

        /// <summary>Llena los años de first a last y elige el último y el mes en curso.</summary>
        public void DrawYears(int first, int last)
        {
            cmbAnio.Items.Clear();
            // When first is greater than last, the loop starts at last and adds only that one
            // year.
            for (int a = Math.Min(first, last); a <= last; a++)
                cmbAnio.Items.Add(a);
            // The setter raises YearValueChange at most once. The combo handler that follows finds
            // the year equal and returns.
            Year = last;
            cmbAnio.SelectedItem = last;
            // MonthValueChange fires only if mes differed from the current month.
            Mes = DateTime.Now.Month;
        }

        private void Mover(int paso)
        {
            int nuevo = mes + paso;
            if (nuevo >= (todos ? 0 : 1) && nuevo <= 12)
                Mes = nuevo;
        }

        private void Marcar()
        {
            // The cast holds because DrawMonths adds only RadioButtons with an int Tag to this
            // panel.
            foreach (Control c in pestanias.Controls)
                ((RadioButton)c).Checked = (int)c.Tag == mes;
        }
    }
}
