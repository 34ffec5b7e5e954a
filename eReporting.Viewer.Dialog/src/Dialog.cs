using System.Windows.Forms;

namespace eReporting.Viewer.Dialog
{
    /// <summary>Formulario de parámetros que arma EngineViewer desde dialog.xml.</summary>
    public class Dialog : Form
    {
        public Dialog()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            Size = new System.Drawing.Size(300, 300);
        }
    }

    /// <summary>Elemento de una lista (ComboBox) del diálogo: su ID y el texto que muestra.</summary>
    public class cItems
    {
        public cItems(int ID, string Value)
        {
            this.ID = ID;
            this.Value = Value;
        }

        public int ID { get; private set; }
        public string Value { get; private set; }

        public override string ToString()
        {
            return Value;
        }
    }
}
