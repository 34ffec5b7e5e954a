/*
 * Builds a modal Windows Forms dialog from an XML description and shows it, with optional
 * JavaScript handlers run through an MSScriptControl engine. The constructor decides whether
 * scripts run and loads their code. BuildDialog reads the XML, adds accept and cancel buttons,
 * applies form properties from the Dialogo1 node and creates controls from the Controls node.
 * Handler scripts read from the XML are kept in fields and evaluated when the form loads, accepts,
 * cancels or closes; a script returning false stops that action. After OK, parameters gathered by
 * the runtime are copied into the Parameters passed to the constructor, and errors end up in
 * stLastError.
 */
using System;
using System.IO;
using System.Xml;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using MSScriptControl;

using eRuntime;

namespace eReporting.Viewer.Dialog
{
    /// <summary>
    /// After a dialog closes, the three-argument BuildDialog sets Runtime and Script to null, so
    /// one instance can run scripts for one dialog only; a later scripted dialog needs a new
    /// instance.
    /// </summary>
    public class EngineViewer
    {
        /// <summary>
        /// Set only when the constructor receives non-blank script code outside design mode.
        /// FillCombo passes it to driver.DataTable as query parameters, and it collects the
        /// runtime's parameters after OK.
        /// </summary>
        private Welviza.Driver.Core.Parameters par;
        /// <summary>
        /// Set by every BuildDialog overload before any control is drawn, because FillCombo runs
        /// its SQL through it.
        /// </summary>
        private Welviza.Driver.Driver driver;
        /// <summary>
        /// Cleared at the start of each BuildDialog and of DrawControl, FillCombo and
        /// DrawPropertiesControl, so a message from one control can be wiped while a later control
        /// is drawn.
        /// </summary>
        private string stLastError_ = "";
        private cRuntime Runtime = null;
        /// <summary>
        /// True only when the constructor got non-blank code outside design mode; every event
        /// handler checks it before calling Script.Eval.
        /// </summary>
        private bool EjecutarScript = false;
        /// <summary>
        /// The form on which On_Ok and On_Cancel set DialogResult, which is what ends ShowDialog.
        /// </summary>
        private Form frmActive = null;
        /// <summary>
        /// In design mode no script is loaded, the default buttons are disabled, form events are
        /// not wired and each control's Tag comes from its Tag node.
        /// </summary>
        private bool inDesing = false;
        private ScriptControl Script = null;
        public string stLastError { get { return stLastError_; } }
        /// <summary>
        /// Every top-level control of the form, default buttons included, is appended here after
        /// the build. The list is never cleared, so repeated builds on the same instance accumulate
        /// controls.
        /// </summary>
        public List<Control> Formulario { get; set; }

        #region "Eventos Controles Formulario"

        /// <summary>
        /// Script source evaluated by the matching handler; an empty string means no script.
        /// DrawPropertiesControl fills these from any node it reads, so an onok element inside a
        /// control node also sets the form's handler.
        /// </summary>
        private string OnLoad_ = "";
        private string OnCancel_ = "";
        private string OnOK_ = "";
        private string OnClosing_ = "";

        #endregion "Eventos Controles Formulario"

        /// <summary>
        /// The order matters: design mode returns before Parameters is stored, and whitespace-only
        /// code disables scripting. Otherwise a JavaScript engine is created, the code is added and
        /// only then is the runtime exposed to scripts under the name eRuntime.
        /// </summary>
        public EngineViewer(Welviza.Driver.Core.Parameters Parameters, bool inDesing_, string code = "")
        { 
            inDesing = inDesing_;
            if (inDesing)
                return;

            // code must not be null, because Trim is called on it directly; the default is an
            // empty string.
            if (code.Trim() == "")
            {
                EjecutarScript = false;
                return;
            }

            par = Parameters;
            EjecutarScript = true;

            Script = new ScriptControl();
            Script.Language = "JavaScript";
            Runtime = new cRuntime("WelviZaing");           
            try
            {
                // If AddCode throws, AddObject is skipped, so eRuntime is not registered and the
                // exception message goes to Runtime.Message instead.
                Script.AddCode(code);
                Script.AddObject("eRuntime", Runtime, false);    
            }
            catch (Exception exception)
            {
                Runtime.Message(exception.Message, 1);
            }           
        }
        ~EngineViewer()
        {
            Script = null;
        }

        #region "Funciones Smart Controller"

        /// <summary>
        /// Returns the same codes as the three-argument overload: 1 after OK, 2 for any other
        /// result, -1 on error with the message in stLastError. Setting XmlResolver to null before
        /// loading stops external resources referenced by the file from being resolved.
        /// </summary>
        public int BuildDialog(string PathXml, Welviza.Driver.Driver dvr)
        {
            stLastError_ = "";

            try
            {
                driver = dvr;

                XmlDocument xDocument = new XmlDocument();
                xDocument.XmlResolver = null;
                xDocument.InnerXml = File.ReadAllText(PathXml);

                return BuildDialog(xDocument, dvr);
            }
            catch (Exception e)
            {
                stLastError_ = e.Message;
                return -1;
            }
        }

        /// <summary>
        /// Creates a new Dialog as the host form and hands it to the three-argument overload, which
        /// shows and disposes it.
        /// </summary>
        public int BuildDialog(XmlDocument xDocument, Welviza.Driver.Driver dvr)
        {
            stLastError_ = "";

            try
            {
                driver = dvr;
                frmActive = new Dialog();
                return BuildDialog(xDocument, driver, frmActive);
            }
            catch (Exception exception)
            {
                stLastError_ = exception.Message;
                return -1;
            }
        }

        /// <summary>
        /// Steps: default buttons, then form properties and controls from the XML, then form
        /// events, then the control list handed to the runtime, and finally the modal display. It
        /// returns 1 when the form closes with OK, 2 for any other result, and -1 if any step
        /// throws.
        /// </summary>
        public int BuildDialog(XmlDocument xDocument, Welviza.Driver.Driver dvr, Form form)
        {
            stLastError_ = "";
            int form_return = 1;

            try
            {
                frmActive = form;
                driver = dvr;

                // The buttons are placed from the form's size at this point, before Dialogo1 can
                // resize it. Their bottom anchor lets them follow the later resize.
                ApplyControlsDefault(form);

                foreach (XmlNode hijo1 in xDocument.ChildNodes)
                {
                    // Only a root element named Dialogos is read. Inside it, Dialogo1 styles the
                    // form itself and each child of Controls becomes one control; any other
                    // element name is ignored.
                    if (hijo1.Name == "Dialogos")
                    {
                        foreach (XmlNode hijo2 in hijo1.ChildNodes)
                        {
                            if (hijo2.Name == "Dialogo1")
                            {
                                DrawPropertiesControl(hijo2, form);
                            }
                            if (hijo2.Name == "Controls")
                            {
                                foreach (XmlNode control in hijo2.ChildNodes)
                                {
                                    DrawControl(form, control);
                                }
                            }
                        }
                    }
                }

                // Load and FormClosing scripts are wired only at run time, so a dialog opened in
                // design mode runs no script.
                if(!inDesing)
                    SetEvent(form);
                
                form.StartPosition = FormStartPosition.CenterScreen;
                
                Application.DoEvents();

                if (Formulario == null)
                    Formulario = new List<Control>();

                foreach (Control control in form.Controls)
                    Formulario.Add(control);

                // The script runtime receives the controls before the form is shown, so OnLoad
                // scripts can already reach them. With no script there is no runtime.
                if (Runtime != null)
                    Runtime.SetObject(Formulario);

                // ShowDialog blocks until On_Ok or On_Cancel sets DialogResult, or until the user
                // closes the window, which yields Cancel and so returns 2.
                if (form.ShowDialog() == DialogResult.OK)
                {
                    // The runtime's parameters are copied only on OK. On_Ok clears them before its
                    // script runs, so only the values set during the accepting click arrive in
                    // par.
                    if (Runtime != null)
                        foreach (Parameters Para in Runtime.Parametros)
                            par.Add(Para.Name, Para.Value);

                    form_return = 1;
                }
                else 
                { 
                    form_return = 2;
                }
                    
                // After disposing the form, Runtime and Script are released, so later builds on
                // this instance have no engine to evaluate scripts.
                form.Dispose();
                Runtime = null;
                Script = null;
              
                Application.DoEvents();
              
                return form_return;
            }
            catch (Exception exception)
            {
                stLastError_ = exception.Message;
                return -1;
            }
        }

        #endregion "Funciones Smart Controller"

        #region "Funciones Privadas"

        /// <summary>
        /// Worked example with the default button width of 75: on a form 300 wide and 200 high,
        /// Aceptar is placed at x = 150 - 75 - 5 = 70, y = 130, and Cancelar at x = 70 + 75 + 5 =
        /// 150. Any exception here is swallowed, so the dialog is still built.
        /// </summary>
        private void ApplyControlsDefault(Form form)
        {
            try
            {
                Button btnAceptar = new Button();
                Button btnCancelar = new Button();
                btnAceptar.Location = new Point(form.Width / 2 - btnAceptar.Width - 5, form.Height - 70);
                btnAceptar.Text = "&Aceptar";
                btnAceptar.Click += new System.EventHandler(On_Ok);

                btnCancelar.Location = new Point(btnAceptar.Left+btnAceptar.Width +5, btnAceptar.Location.Y);
                btnCancelar.Text = "&Cancelar";
                btnCancelar.Click += new System.EventHandler(On_Cancel);

                btnAceptar.Anchor = btnCancelar.Anchor = AnchorStyles.Bottom;

                form.Controls.Add(btnAceptar);
                form.Controls.Add(btnCancelar);

                // In design mode both buttons are disabled, so On_Ok and On_Cancel never fire
                // there.
                btnCancelar.Enabled = btnAceptar.Enabled = !inDesing;
            }
            catch (System.Exception)
            {
            }
        }
        /// <summary>
        /// The Type node is read outside the try, so a control node without Type makes the whole
        /// BuildDialog return -1. A failure inside the switch drops only that control and clears
        /// the children and attributes of its XML node. The type is matched case-insensitively, and
        /// an unknown type creates nothing.
        /// </summary>
        private void DrawControl(Control Parent, XmlNode control)
        {
            stLastError_ = "";

            string Type = control.SelectSingleNode("Type").InnerXml;
            try
            {
                switch (Type.ToLower())
                {
                    case "label":
                        Label lblType = new Label();
                        DrawPropertiesControl(control, lblType);
                        // In design mode the Tag node overwrites any Tag already set from a
                        // parametro element.
                        if (inDesing)
                            lblType.Tag = control.SelectSingleNode("Tag").InnerXml;
                        
                        Parent.Controls.Add(lblType);
                        break;
                    case "combobox":
                        ComboBox cmbType = new ComboBox();
                        DrawPropertiesControl(control, cmbType);

                        FillCombo(cmbType, control);

                        // At run time the combo is a drop-down list, so the user can only pick one
                        // of the loaded items.
                        if (inDesing)
                            cmbType.Tag = control.SelectSingleNode("Tag").InnerXml;
                        else
                            cmbType.DropDownStyle = ComboBoxStyle.DropDownList; 

                        Parent.Controls.Add(cmbType);
                        break;
                    case "datetimepicker":

                        DateTimePicker dtmType = new DateTimePicker();
                        DrawPropertiesControl(control, dtmType);

                        // The date is set to the current time after the XML properties are
                        // applied, so every picker opens on today's date.
                        dtmType.Value = DateTime.Now;
                        if (inDesing)
                            dtmType.Tag = control.SelectSingleNode("Tag").InnerXml;

                        Parent.Controls.Add(dtmType);
                        break;
                    case "checkbox":

                        CheckBox chkType = new CheckBox();
                        DrawPropertiesControl(control, chkType);

                        if (inDesing)
                            chkType.Tag = control.SelectSingleNode("Tag").InnerXml;

                        Parent.Controls.Add(chkType);
                        break;
                }
            }
            catch (Exception)
            {
                control.RemoveAll();
            }
        }

        /// <summary>
        /// Loads items from one of two sources: a non-empty SQL node is run through the driver with
        /// par and bound as DataSource, or else each child of Items becomes a cItems entry. A
        /// missing node or a failed conversion is caught and its message stored, leaving the combo
        /// with whatever was loaded before the failure.
        /// </summary>
        private void FillCombo(ComboBox combo, XmlNode Node)
        {
            stLastError_ = "";

            try
            {
                string SQL = Node.SelectSingleNode("SQL").InnerXml;
                combo.ValueMember = Node.SelectSingleNode("ValueMember").InnerXml;
                combo.DisplayMember = Node.SelectSingleNode("DisplayMember").InnerXml;

                if (SQL != "")
                {
                    DataTable data = driver.DataTable(SQL, par, Welviza.Driver.Core.Features.CommandType.CommandText);
                    // A null table counts as a failed query, and the driver's LastError becomes
                    // the stored message.
                    if (data == null)
                        throw new ArgumentException(driver.LastError);

                    combo.DataSource = data;
                    data = null;
                }
                else 
                {
                    XmlNode items = Node.SelectSingleNode("Items");

                    foreach (XmlNode item in items.ChildNodes)
                    {
                        // Each item needs an ID that parses as an Int32, for example ID 3 with
                        // Value Sur. A non-numeric ID throws and stops the loop, keeping only the
                        // items added before it.
                        combo.Items.Add(new cItems(Convert.ToInt32(item.SelectSingleNode("ID").InnerXml), item.SelectSingleNode("Value").InnerXml));
                    }

                    // Only the list built from Items gets a first selection; a bound DataSource is
                    // left to the combo's own binding.
                    if (combo.Items.Count > 0)
                        combo.SelectedIndex = 0;
                }

            }
            catch(Exception e)
            {
                stLastError_ = e.Message;
            }
        }

        /// <summary>
        /// Walks the child elements by lower-cased name. Most settings are applied at once, while
        /// font parts are collected and turned into a single Font after the loop, so their order in
        /// the XML does not matter. Unknown names are ignored, and parse errors propagate to the
        /// caller.
        /// </summary>
        private void DrawPropertiesControl(XmlNode child, Control control)
        {
            stLastError_ = "";

            #region "Variables Normales"

            string fontname = "";
            // Without a fontsize element the control keeps the size of its current font.
            float fontsize = control.Font.Size;
            GraphicsUnit unit = GraphicsUnit.Point;
            bool italic = false;
            bool bold = false;
            bool underline = false;
            bool strikeout = false;

            #endregion "Variables Normales"

            #region "Variables eventCalendar"

            // A second set of font values, used only for a DateTimePicker's drop-down calendar.
            string Cal_fontname = "";
            float Cal_fontsize = control.Font.Size;
            GraphicsUnit Cal_unit = GraphicsUnit.Point;
            bool Cal_italic = false;
            bool Cal_bold = false;
            bool Cal_underline = false;
            bool Cal_strikeout = false;

            #endregion "Variables eventCalendar"

            foreach (XmlNode item in child.ChildNodes)
            {
                switch (item.Name.ToLower())
                {
                    case "backcolor":
                        DrawBackColor(control, item.InnerXml);
                        break;
                    case "forecolor":
                        DrawForeColor(control, item.InnerXml);
                        break;
                    case "text":
                        control.Text = item.InnerXml;
                        break;
                    case "padding":
                        DrawPadding(control, item.InnerXml);
                        break;

                    #region "Font"

                    case "fontname":
                        fontname = item.InnerXml;
                        break;
                    case "fontsize":
                        // Convert.ToDecimal parses with the current culture, so the decimal
                        // separator in the XML must match it; for example, 9.75 becomes 9.75f
                        // under a culture that uses a period.
                        fontsize = (float)Convert.ToDecimal(item.InnerXml);
                        break;
                    case "unit":
                        // Enum names match case-insensitively, so pixel gives GraphicsUnit.Pixel;
                        // an unknown name throws.
                        unit = (GraphicsUnit)Enum.Parse(typeof(GraphicsUnit), item.InnerXml, true);
                        break;
                    case "italic":
                        italic = Convert.ToBoolean(item.InnerXml);
                        break;
                    case "bold":
                        bold = Convert.ToBoolean(item.InnerXml);
                        break;
                    case "strikeout":
                        strikeout = Convert.ToBoolean(item.InnerXml);
                        break;
                    case "underline":
                        underline = Convert.ToBoolean(item.InnerXml);
                        break;

                    #endregion "Font"

                    #region "Events"

                    // These strings are only stored here; they run when the form's load, OK,
                    // cancel or closing handlers fire.
                    case "onload":
                        OnLoad_ = item.InnerXml;
                        break;
                    case "oncancel":
                        OnCancel_ = item.InnerXml;
                        break;
                    case "onok":
                        OnOK_ = item.InnerXml;
                        break;
                    case "onclosing":
                        OnClosing_ = item.InnerXml;
                        break;

                    #endregion "Events"

                    #region "Class Security"

                    case "name":
                        control.Name = item.InnerXml;
                        break;
                    // A parametro element ends up as the control's Tag.
                    case "parametro":
                        control.Tag = item.InnerXml;
                        break;

                    #endregion "Class Security"

                    #region "Class Label"

                    case "borderstyle":
                        // The exact type check leaves any control other than a Label, subclasses
                        // included, unchanged.
                        if(control.GetType() == typeof(Label))
                            ((Label)control).BorderStyle = (BorderStyle)Enum.Parse(typeof(BorderStyle), item.InnerXml, true);
                        break;
                    case "textalign":
                        if (control.GetType() == typeof(Label))
                            ((Label)control).TextAlign = (ContentAlignment)Enum.Parse(typeof(ContentAlignment), item.InnerXml, true);
                        break;
                    case "autosize":
                        if (control.GetType() == typeof(Label))
                            ((Label)control).AutoSize = Convert.ToBoolean(item.InnerXml);
                        break;
                    // Size, location and margin apply to every control type, including the form.
                    case "size":
                        DrawSize(control, item.InnerXml);
                        break;
                    case "location":
                        DrawLocation(control, item.InnerXml);
                        break;
                    case "margin":
                        DrawMargin(control, item.InnerXml);
                        break;

                    #endregion "Class Label"

                    #region "Class DateTimePicker"

                    case "calfontname":
                        Cal_fontname = item.InnerXml;
                        break;
                    case "calfontsize":
                        Cal_fontsize = (float)Convert.ToDecimal(item.InnerXml);
                        break;
                    case "calunit":
                        Cal_unit = (GraphicsUnit)Enum.Parse(typeof(GraphicsUnit), item.InnerXml, true);
                        break;
                    case "calitalic":
                        Cal_italic = Convert.ToBoolean(item.InnerXml);
                        break;
                    case "calbold":
                        Cal_bold = Convert.ToBoolean(item.InnerXml);
                        break;
                    case "calstrikeout":
                        Cal_strikeout = Convert.ToBoolean(item.InnerXml);
                        break;
                    case "calunderline":
                        Cal_underline = Convert.ToBoolean(item.InnerXml);
                        break;
                    case "calendarforecolor":
                        ((DateTimePicker)control).CalendarForeColor = Color.FromName(item.InnerXml);
                        break;
                    case "format":
                        // Only an exact DateTimePicker takes the format; for other controls the
                        // element has no effect.
                        if(control.GetType() == typeof(DateTimePicker))
                            ((DateTimePicker)control).Format = (DateTimePickerFormat)Enum.Parse(typeof(DateTimePickerFormat), item.InnerXml, true);
                        break;
                    case "customformat":
                        ((DateTimePicker)control).CustomFormat = item.InnerXml;
                        break;

                    #endregion "Class DateTimePicker"

                    #region "Class CheckBox"

                    case "checked":
                        ((CheckBox)control).Checked = Convert.ToBoolean(item.InnerXml);
                        break;

                        #endregion "Class CheckBox"
                }
            }

            // The font is always replaced, using the collected name, size, unit and style flags.
            control.Font = CreateFont(fontname, fontsize, unit, italic, bold, underline, strikeout);
            // Only an exact DateTimePicker receives the calendar font built from the cal-prefixed
            // values.
            if (control.GetType() == typeof(DateTimePicker))
                ((DateTimePicker)control).CalendarFont = CreateFont(Cal_fontname, Cal_fontsize, Cal_unit, Cal_italic, Cal_bold, Cal_underline, Cal_strikeout);
        }

        /// <summary>
        /// Wires closing and load scripts to the form. A failure is stored with a prefix rather
        /// than thrown, so the dialog is still shown.
        /// </summary>
        private void SetEvent(Form form)
        {
            try
            {
                form.FormClosing += new System.Windows.Forms.FormClosingEventHandler(On_FormClosing);
                form.Load += new System.EventHandler(On_Load);
            }
            catch (Exception exception)
            {
                stLastError_ = "Error al aplicar evento.\r\n" + exception.Message;
            }
        }

        #region "Eventos del Formulario"

        /// <summary>
        /// The OnLoad script runs only for its side effects: whatever it returns, the form still
        /// loads. An error is stored, and the form opens anyway.
        /// </summary>
        private void On_Load(object sender, EventArgs e)
        {
            try
            {
                if (!EjecutarScript)
                    return;

                if (OnLoad_ == "")
                    return;

                if (!ScriptValue(Script.Eval(OnLoad_)))
                    return;
            }
            catch (Exception exception)
            {
                stLastError_ = "Error al iniciar formulario.\r\n" + exception.Message;
            }

            return;
        }
        /// <summary>
        /// Runs whenever the form closes, including right after On_Ok or On_Cancel set
        /// DialogResult, so this script can still keep the dialog open. A false result or any
        /// exception cancels the close.
        /// </summary>
        private void On_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (!EjecutarScript)
                    return;

                if (OnClosing_ == "")
                    return;

                e.Cancel = !ScriptValue(Script.Eval(OnClosing_));
            }
            catch (Exception exception)
            {
                stLastError_ = "Error al cerrar formulario.\r\n" + exception.Message;
                e.Cancel = true;
            }
        }
        /// <summary>
        /// Maps a script result to continue or stop: null gives true, a convertible value gives its
        /// Boolean (0 or false gives false), and a value that cannot be converted gives true. Only
        /// an explicit false-like result therefore stops an action.
        /// </summary>
        private bool ScriptValue(object o)
        {
            try
            {
                return o == null || Convert.ToBoolean(o);
            }
            catch (Exception)
            {
                return true;
            }
        }
        /// <summary>
        /// Parameters are cleared before the OK script runs, so the script starts from an empty
        /// set. A false result keeps the dialog open; otherwise setting DialogResult to OK closes
        /// the form, which then passes through On_FormClosing.
        /// </summary>
        private void On_Ok(object sender, EventArgs e)
        {
            try
            {
                if (Runtime != null)
                    Runtime.Parametros.Clear();

                if (EjecutarScript && OnOK_ != "")
                {
                    if (!ScriptValue(Script.Eval(OnOK_)))
                        return;
                }

                if(frmActive != null)
                    frmActive.DialogResult = DialogResult.OK;
            }
            catch (Exception exception)
            {
                stLastError_ = "Error al iniciar formulario.\r\n" + exception.Message;
            }
        }
        /// <summary>
        /// A false result from the cancel script keeps the dialog open; otherwise the form closes
        /// with Cancel and BuildDialog returns 2.
        /// </summary>
        private void On_Cancel(object sender, EventArgs e)
        {
            try
            {
                if (EjecutarScript && OnCancel_ != "")
                {
                    if (!ScriptValue(Script.Eval(OnCancel_)))
                        return;
                }

                if (frmActive != null)
                    frmActive.DialogResult = DialogResult.Cancel;
            }
            catch (Exception exception)
            {
                stLastError_ = "Error al iniciar formulario.\r\n" + exception.Message;
            }
        }

        #endregion "Eventos del Formulario"

        #region "Propiedades de los Controles del Formulario"

        /// <summary>
        /// Colors are looked up by name, such as Red or Control, and not parsed from numeric
        /// values.
        /// </summary>
        private void DrawBackColor(Control Control, string Color)
        {
            Control.BackColor = System.Drawing.Color.FromName(Color);
        }

        private void DrawForeColor(Control Control, string Color)
        {
            Control.ForeColor = System.Drawing.Color.FromName(Color);
        }
        /// <summary>
        /// Expects four comma-separated Int16 values in the order left, top, right, bottom, for
        /// example 5,2,5,2. Fewer than four parts throw IndexOutOfRangeException, and a value above
        /// 32767 throws OverflowException.
        /// </summary>
        private void DrawPadding(Control Control, string Padding)
        {
            string[] Pad = Padding.Split(',');
            Control.Padding = new System.Windows.Forms.Padding(Convert.ToInt16(Pad[0]),
                                                                  Convert.ToInt16(Pad[1]), Convert.ToInt16(Pad[2]), Convert.ToInt16(Pad[3]));
        }

        /// <summary>
        /// Same layout and limits as DrawPadding: left, top, right, bottom.
        /// </summary>
        private void DrawMargin(Control Control, string Margin)
        {
            string[] Mar = Margin.Split(',');
            Control.Margin = new System.Windows.Forms.Padding(Convert.ToInt16(Mar[0]),
                                                                 Convert.ToInt16(Mar[1]), Convert.ToInt16(Mar[2]), Convert.ToInt16(Mar[3]));
        }

        /// <summary>
        /// Expects width,height, for example 200,24 gives a Size of 200 by 24.
        /// </summary>
        private void DrawSize(Control Control, string Size)
        {
            string[] Siz = Size.Split(',');
            Control.Size = new System.Drawing.Size(Convert.ToInt16(Siz[0]), Convert.ToInt16(Siz[1]));
        }

        /// <summary>
        /// Expects x,y in pixels relative to the parent, for example 12,40.
        /// </summary>
        private void DrawLocation(Control Control, string Location)
        {
            string[] Loc = Location.Split(',');
            Control.Location = new System.Drawing.Point(Convert.ToInt16(Loc[0]), Convert.ToInt16(Loc[1]));
        }

        /// <summary>
        /// The branches cover all 16 combinations of the four flags, and each one yields the OR of
        /// the styles whose flag is set. For example, Bold and Underline without Italic skip the
        /// Italic branches and Bold with strikeout, then match Bold and Underline to give
        /// FontStyle.Bold | FontStyle.Underline.
        /// </summary>
        private System.Drawing.Font CreateFont(string FontName, float FontSize, System.Drawing.GraphicsUnit unit, bool Italic, bool Bold, bool Underline, bool strikeout)
        {
            // With no style flag set, this regular font in the requested unit is returned.
            Font _nfont = new Font(FontName, FontSize, FontStyle.Regular, unit);

            if (Italic && Bold && Underline && strikeout)
            {
                _nfont = new Font(FontName, FontSize, FontStyle.Bold | FontStyle.Italic | FontStyle.Underline | FontStyle.Strikeout, unit);
            }
            else if (Italic && Bold && strikeout)
            {
                _nfont = new Font(FontName, FontSize, FontStyle.Bold | FontStyle.Italic | FontStyle.Strikeout, unit);
            }
            else if (Italic && Bold && Underline)
            {
                _nfont = new Font(FontName, FontSize, FontStyle.Bold | FontStyle.Italic | FontStyle.Underline, unit);
            }
            else if (Italic && Bold)
            {
                _nfont = new Font(FontName, FontSize, FontStyle.Bold | FontStyle.Italic, unit);
            }
            else if (Italic && strikeout && Underline)
            {
                _nfont = new Font(FontName, FontSize, FontStyle.Italic | FontStyle.Underline | FontStyle.Strikeout, unit);
            }
            else if (Italic && strikeout)
            {
                _nfont = new Font(FontName, FontSize, FontStyle.Italic | FontStyle.Strikeout, unit);
            }
            else if (Italic && Underline)
            {
                _nfont = new Font(FontName, FontSize, FontStyle.Italic | FontStyle.Underline, unit);
            }
            else if (Italic)
            {
                _nfont = new Font(FontName, FontSize, FontStyle.Italic, unit);
            }
            else if (Bold && strikeout && Underline)
            {
                _nfont = new Font(FontName, FontSize, FontStyle.Bold | FontStyle.Underline | FontStyle.Strikeout, unit);
            }
            else if (Bold && strikeout)
            {
                _nfont = new Font(FontName, FontSize, FontStyle.Bold | FontStyle.Strikeout, unit);
            }
            else if (Bold && Underline)
            {
                _nfont = new Font(FontName, FontSize, FontStyle.Bold | FontStyle.Underline, unit);
            }
            else if (Bold)
            {
                _nfont = new Font(FontName, FontSize, FontStyle.Bold, unit);
            }
            else if (strikeout && Underline)
            {
                _nfont = new Font(FontName, FontSize, FontStyle.Underline | FontStyle.Strikeout, unit);
            }
            else if (strikeout)
            {
                _nfont = new Font(FontName, FontSize, FontStyle.Strikeout, unit);
            }
            else if (Underline)
            {
                _nfont = new Font(FontName, FontSize, FontStyle.Underline, unit);
            }
            return _nfont;
        }

        private void AplFont(Control Control, System.Drawing.Font Font)
        {
            Control.Font = Font;
        }
        
        #endregion "Propiedades de los Controles del Formulario"

        #endregion "Funciones Privadas"
    }
}
