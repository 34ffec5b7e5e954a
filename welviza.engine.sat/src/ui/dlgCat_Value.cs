/*
 * Modal picker for a SAT key. The constructor fills one in-memory list, either from the
 * e_ClavesProducto enum through engine.GetCatalogo or from the fixed unit table. Llenar then shows
 * the entries that match the search box and runs again on every text change. Aceptar is reached by
 * the button, by Enter or by a double-click on a row; it copies the selected row into Clave,
 * Descripcion and ItemValue and closes with OK. Cancelar or Escape closes with Cancel and leaves
 * those properties null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace welviza.engine.sat.ui
{
    /// <summary>
    /// Buscador de claves del SAT: productos y servicios (e_ClavesProducto) o unidades de medida.
    /// Con Aceptar deja la clave, su descripción e ItemValue ("Item" + clave para productos, la
    /// clave sola para unidades).
    /// </summary>
    public class dlgCat_Value : Form
    {
        /// <summary>
        /// Unit keys with their display names, loaded row by row when isConceptKey is false. Column
        /// 0 holds the key and column 1 the name.
        /// </summary>
        private static readonly string[,] Unidades =
        {
            { "H87", "Pieza" }, { "E48", "Unidad de servicio" }, { "ACT", "Actividad" }, { "KGM", "Kilogramo" },
            { "GRM", "Gramo" }, { "LTR", "Litro" }, { "MTR", "Metro" }, { "MTK", "Metro cuadrado" },
            { "MTQ", "Metro cúbico" }, { "XBX", "Caja" }, { "XPK", "Paquete" }, { "SET", "Conjunto" },
            { "PR", "Par" }, { "HUR", "Hora" }, { "DAY", "Día" }, { "MON", "Mes" }, { "ANN", "Año" },
            { "KT", "Kit" }, { "EA", "Elemento" }, { "TNE", "Tonelada" }, { "XUN", "Unidad" }
        };

        #region "Diseño"
        private Label lblBuscar;
        private TextBox txtBuscar;
        private ListView lvClaves;
        private Button btnAceptar;
        private Button btnCancelar;

        private void InitializeComponent()
        {
            lblBuscar = new Label();
            txtBuscar = new TextBox();
            lvClaves = new ListView();
            btnAceptar = new Button();
            btnCancelar = new Button();
            SuspendLayout();
            lblBuscar.Location = new System.Drawing.Point(12, 15);
            lblBuscar.Size = new System.Drawing.Size(50, 13);
            lblBuscar.Text = "&Buscar:";
            txtBuscar.Location = new System.Drawing.Point(65, 12);
            txtBuscar.Name = "txtBuscar";
            txtBuscar.Size = new System.Drawing.Size(407, 20);
            txtBuscar.TabIndex = 0;
            txtBuscar.TextChanged += (s, e) => Llenar();
            lvClaves.Columns.Add("Clave", 90);
            lvClaves.Columns.Add("Descripción", 360);
            lvClaves.FullRowSelect = true;
            lvClaves.HideSelection = false;
            lvClaves.Location = new System.Drawing.Point(12, 40);
            lvClaves.MultiSelect = false;
            lvClaves.Name = "lvClaves";
            lvClaves.Size = new System.Drawing.Size(460, 300);
            lvClaves.TabIndex = 1;
            lvClaves.View = View.Details;
            lvClaves.DoubleClick += (s, e) => Aceptar();
            btnAceptar.Location = new System.Drawing.Point(314, 350);
            btnAceptar.Name = "btnAceptar";
            btnAceptar.Size = new System.Drawing.Size(77, 28);
            btnAceptar.TabIndex = 2;
            btnAceptar.Text = "&Aceptar";
            btnAceptar.Click += (s, e) => Aceptar();
            btnCancelar.DialogResult = DialogResult.Cancel;
            btnCancelar.Location = new System.Drawing.Point(395, 350);
            btnCancelar.Name = "btnCancelar";
            btnCancelar.Size = new System.Drawing.Size(77, 28);
            btnCancelar.TabIndex = 3;
            btnCancelar.Text = "&Cancelar";
            AcceptButton = btnAceptar;
            CancelButton = btnCancelar;
            ClientSize = new System.Drawing.Size(484, 390);
            Controls.AddRange(new Control[] { lblBuscar, txtBuscar, lvClaves, btnAceptar, btnCancelar });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "dlgCat_Value";
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

        /// <summary>
        /// Set once in the constructor. It decides both where the list comes from and how ItemValue
        /// is formed.
        /// </summary>
        private readonly bool isConceptKey;
        private readonly List<KeyValuePair<string, string>> catalogo = new List<KeyValuePair<string, string>>();

        public string Clave { get; private set; }
        public string Descripcion { get; private set; }
        public string ItemValue { get; private set; }

        public dlgCat_Value(bool isConceptKey)
        {
            // Must run first, because Llenar below reads txtBuscar and writes to lvClaves.
            InitializeComponent();
            this.isConceptKey = isConceptKey;
            this.Text = isConceptKey ? "Claves de productos y servicios del SAT" : "Claves de unidad del SAT";
            if (isConceptKey)
            {
                // With conClave false the second column holds only the description, not the key
                // repeated.
                catalogo.AddRange(engine.GetCatalogo(typeof(v33.catalogos.e_ClavesProducto), false));
            }
            else
            {
                for (int i = 0; i < Unidades.GetLength(0); i++)
                    catalogo.Add(new KeyValuePair<string, string>(Unidades[i, 0], Unidades[i, 1]));
            }
            Llenar();
        }

        /// <summary>Muestra las claves cuya clave o descripción contienen el texto buscado.</summary>
        private void Llenar()
        {
            // A blank or spaces-only search shows every entry. Keys are matched by ordinal
            // comparison ignoring case, and descriptions by current-culture comparison ignoring
            // case.
            string buscado = txtBuscar.Text.Trim();
            lvClaves.BeginUpdate();
            lvClaves.Items.Clear();
            foreach (KeyValuePair<string, string> c in catalogo.Where(c => buscado == "" || c.Key.IndexOf(buscado, StringComparison.OrdinalIgnoreCase) >= 0 || c.Value.IndexOf(buscado, StringComparison.CurrentCultureIgnoreCase) >= 0))
                lvClaves.Items.Add(new ListViewItem(new[] { c.Key, c.Value }));
            // Selecting the first match lets Enter in the search box accept it at once through
            // AcceptButton.
            if (lvClaves.Items.Count > 0)
                lvClaves.Items[0].Selected = true;
            lvClaves.EndUpdate();
        }

        private void Aceptar()
        {
            // When the filter matches nothing, no row is selected, so a warning is shown and the
            // dialog stays open.
            if (lvClaves.SelectedItems.Count < 1)
            {
                MessageBox.Show("Seleccione una clave.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            Clave = lvClaves.SelectedItems[0].SubItems[0].Text;
            Descripcion = lvClaves.SelectedItems[0].SubItems[1].Text;
            // Only product keys get the prefix. Product key "123" gives "Item123", while unit key
            // "H87" gives "H87".
            ItemValue = isConceptKey ? "Item" + Clave : Clave;
            // Setting DialogResult on the modal form closes it.
            DialogResult = DialogResult.OK;
        }
    }
}
