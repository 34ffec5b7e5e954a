/*
 * Wraps Windows Forms helpers behind simple calls: it shows message boxes titled with the
 * constructor's title and turns the clicked button into an integer code, keeps a list of named
 * values, and reads values from a control list handed in through SetObject. The three control
 * readers each search that list by Name, take the first match, and branch on the control's exact
 * runtime type. SetObject has to be called before any reader, because the list starts null and the
 * search loops would then throw. Parameters is a read-only name/value pair.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System;


namespace eRuntime
{
    public class cRuntime
    {
        private string Title = "cRuntime";  
        /// <summary>
        /// Filled by the constructor and by AddParameter, and exposed as-is through the Parametros
        /// property, so callers can change the list directly.
        /// </summary>
        private List<Parameters> Parametros_= null;
        /// <summary>
        /// Stays null until SetObject assigns it; the list is stored by reference, so later changes
        /// made by the caller are seen by every reader.
        /// </summary>
        private List<Control> Controls      = null;

        public void SetObject(List<Control> Controls_)
        {
            Controls = Controls_;
        }

        public List<Parameters> Parametros
        {
            get {
                return Parametros_;                    
            }                
        }
        public cRuntime(string Title_)
        {
            Title = Title_;
            Parametros_ = new List<Parameters>();
        }

        ~cRuntime()
        {
            Parametros_ = null;
        }

        /// <summary>
        /// Button_ picks the button set: 1 OK, 2 OK/Cancel, 3 Retry/Cancel, 4 Yes/No, 5
        /// Yes/No/Cancel, 6 Abort/Retry/Ignore. Any other value falls through the switch and keeps
        /// OK with the Asterisk icon.
        /// </summary>
        public int Message(string mensaje, int Button_ = 1)
        {
            MessageBoxButtons Buttons   = MessageBoxButtons.OK;
            MessageBoxIcon TypeIcon     = MessageBoxIcon.Asterisk;
            System.Windows.Forms.DialogResult r;
            int RetornValue = 0;

            switch (Button_)
            {
                case 1:
                    Buttons = MessageBoxButtons.OK;
                    break;
                case 2:
                    Buttons = MessageBoxButtons.OKCancel;
                    TypeIcon = MessageBoxIcon.Exclamation;
                    break;
                case 3:
                    Buttons = MessageBoxButtons.RetryCancel;
                    TypeIcon = MessageBoxIcon.Exclamation;
                    break;
                case 4:
                    Buttons = MessageBoxButtons.YesNo;
                    TypeIcon = MessageBoxIcon.Question;
                    break;
                case 5:
                    Buttons =MessageBoxButtons.YesNoCancel;
                    TypeIcon = MessageBoxIcon.Question;
                    break;                        
                case 6:
                    Buttons = MessageBoxButtons.AbortRetryIgnore;
                    TypeIcon = MessageBoxIcon.Exclamation;
                    break;
            }
            r = MessageBox.Show(mensaje, Title, Buttons, TypeIcon);
            // The result maps to OK 1, Cancel 2, Retry 3, Yes 4, No 5, Abort 6, Ignore 7, None 0.
            // For example, Button_ 4 shows Yes/No, and clicking No returns 5.
            switch (r)
            {
                case DialogResult.Abort:
                    RetornValue = 6;
                    break;
                case DialogResult.Cancel:
                    RetornValue = 2;
                    break;
                case DialogResult.Ignore:
                    RetornValue = 7;
                    break;
                case DialogResult.No:
                    RetornValue = 5;
                    break;
                case DialogResult.None:
                    RetornValue = 0;
                    break;
                case DialogResult.OK:
                    RetornValue = 1;
                    break;
                case DialogResult.Retry:
                    RetornValue = 3;
                    break;
                case DialogResult.Yes:
                    RetornValue = 4;
                    break;
            }            
            return RetornValue;
        }

        /// <summary>
        /// Add a simple parametters
        /// </summary>
        /// <param name="name">name to Parametter</param>
        public bool AddParameter(string name, Object o)
        {
            try
            {
                // Creates the list again if it is null, so adding still works even if the list was
                // cleared.
                if(Parametros_== null) Parametros_ = new List<Parameters>();
                Parametros_.Add(new Parameters(name, o));
                return true;                
            }
            catch (System.Exception e)
            {
                // Failures are reported in a dialog rather than thrown, and the false return tells
                // the caller the add failed.
                Message(e.Message);
                return false;
            }
        }

        public bool DoEvents()
        {
            try
            {
                Application.DoEvents();
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns null when no control has the name, and an empty string when the control's type
        /// is not one of the four handled here.
        /// </summary>
        public object GetValueControl(string name)
        {
            Control c = null;
            foreach(Control c1 in Controls)
                if (c1.Name == name)
                {
                    c = c1;
                    break;
                }
            if (c == null) return null;            
            Object o = "";

            // The checks compare exact types, so a class derived from ComboBox or Label does not
            // match and gets the empty-string default.
            if (c.GetType() == typeof(ComboBox)) o = ((ComboBox)c).SelectedValue;
            else
                if (c.GetType() == typeof(Label)) o = ((Label)c).Text;
            else
               if (c.GetType() == typeof(DateTimePicker)) o = ((DateTimePicker)c).Value;
            else
               if (c.GetType() == typeof(CheckBox)) o = ((CheckBox)c).Checked;


            return o;
        }

        /// <summary>
        /// Returns -1 both when the name is not found and when the control type is not handled, so
        /// the caller cannot tell these cases apart.
        /// </summary>
        public object GetNumberValueControl(string name)
        {
            Control c = null;
            foreach (Control c1 in Controls)
                if (c1.Name == name)
                {
                    c = c1;
                    break;
                }
            // Year*10000 + Month*100 + Day below packs a date picker's value into YYYYMMDD digits,
            // so month 3, day 7 gives ...0307. A CheckBox gives 1 or 0.
            if (c == null) return -1;
            Object o = -1;
            // Convert.ToInt32 on SelectedValue can throw if the value is not numeric; nothing here
            // catches that.
            if (c.GetType() == typeof(ComboBox)) o = (System.Convert.ToInt32(((ComboBox)c).SelectedValue));
            else
                if (c.GetType() == typeof(DateTimePicker)) o = ((DateTimePicker)c).Value.Year  * 10000 +
                                                               ((DateTimePicker)c).Value.Month * 100 +
                                                               ((DateTimePicker)c).Value.Day;
            else
              if (c.GetType() == typeof(CheckBox)) o = ((CheckBox)c).Checked ? 1: 0;


            return o;
        }

        /// <summary>
        /// Unlike GetValueControl, this reads a ComboBox's display Text rather than SelectedValue,
        /// and a CheckBox's caption rather than its checked state.
        /// </summary>
        public string GetStringValueControl(string name)
        {
            Control c = null;
            foreach (Control c1 in Controls)
                if (c1.Name == name)
                {
                    c = c1;
                    break;
                }
            if (c == null) return null;
            string o = "";

            if (c.GetType() == typeof(ComboBox)) o = ((ComboBox)c).Text;
            else
                if (c.GetType() == typeof(Label)) o = ((Label)c).Text;
            else
               if (c.GetType() == typeof(DateTimePicker)) o = ((DateTimePicker)c).Value.ToShortDateString();
            else
               if (c.GetType() == typeof(CheckBox)) o = ((CheckBox)c).Text;


            return o;
        }


        /// <summary>
        /// Overloads object.ToString with one parameter and calls ToString on the argument, so a
        /// null value throws.
        /// </summary>
        public string ToString(object value)
        {
            return value.ToString();
        }

        public int ParseInt(object value)
        {
            return Convert.ToInt32(value);
        }

        public Boolean ToBoolean(object value)
        {
            return Convert.ToBoolean(value);
        }


    }

    /// <summary>
    /// Immutable after construction: both fields are set only in the constructor, and the
    /// properties have no setters.
    /// </summary>
    public class Parameters
    {
        public Parameters(string _Name, object _Value)
        {
            Name_ = _Name;
            Value_ = _Value;
        }
        public string Name
        {
            get {
                return Name_;
            }
        }
        public object Value
        {
            get {
                return Value_;
            }
        }
        private object Value_;
        private string Name_ = "";
    }
}
