/*
 * Runs a report package and returns true or false instead of throwing. The public EjecutarReporte
 * overloads fill in defaults and chain down to the nine-argument method. That method unzips the
 * package into a private temp folder, reads the report XML, the optional dialog XML and the
 * optional script into memory, deletes the folder and calls the private worker. The worker checks
 * each action's requirements and can build a parameter dialog whose controls go to the reader. It
 * then shows, prints, saves or embeds a reader control. Each run clears stLastError first and
 * fills it only on failure.
 */
using System;
using System.Collections.Generic;
using Welviza.Driver.Core;
using System.IO;
using Welviza.Driver;

using System.Windows.Forms;
using System.Xml;
using ICSharpCode.SharpZipLib;
using ICSharpCode.SharpZipLib.Zip;

namespace eReporting.Viewer.Reporting
{
    public class cReport
    {
        #region "Constructors"
        /// <summary>
        /// Leaves the user, Titulo, Subtitulo and Pie strings at their empty defaults.
        /// </summary>
        public cReport(Welviza.Driver.Driver dvr)
        {
            this.driver = dvr;
        }

        /// <summary>
        /// A call with only the driver binds to the one-argument constructor, because C# prefers
        /// the overload that needs no defaulted arguments; both leave the same state.
        /// </summary>
        public cReport(Welviza.Driver.Driver dvr, String UserName_ = "", String UserID_ = "", String _Titulo = "", String _Titulo2 = "", String _Subtitulo = "", String _Subtitulo2 = "", String _Pie = "")
        {
            this.driver = dvr;
            _UserID = UserID_;
            _UserName = UserName_;
            this._Titulo = _Titulo;
            this._Titulo2 = _Titulo2;
            this._Subtitulo = _Subtitulo;
            this._Subtitulo2 = _Subtitulo2;
            this._Pie = _Pie;
        }

        /// <summary>
        /// Leaves driver null, and no member sets it later, so runs from this instance pass null to
        /// the dialog engine and reader.
        /// </summary>
        public cReport()
        {
        }
        #endregion
        #region "Class:Attributes"

        private Welviza.Driver.Driver driver;

        private String _UserName = "";
        /// <summary>
        /// Write-only, like the Titulo, Subtitulo and Pie properties; the value is read only when
        /// the worker passes it to the reader's Initialize.
        /// </summary>
        public String UserName
        {
            set { _UserName = value; }
        }

        private String _UserID = "";
        public String UserID
        {
            set { this._UserID = value; }
        }

        /// <summary>
        /// Empty after a successful run; after a false return it holds the validation text or the
        /// caught exception's message.
        /// </summary>
        public String stLastError { get; set; }

        private String _Titulo = "";
        public String Titulo
        {
            set { _Titulo = value; }
        }

        private String _Titulo2 = "";
        public String Titulo2
        {
            set { _Titulo2 = value; }
        }

        private String _Subtitulo = "";
        public String Subtitulo
        {
            set { _Subtitulo = value; }
        }

        private String _Subtitulo2 = "";
        public String Subtitulo2
        {
            set { _Subtitulo2 = value; }
        }

        private String _Pie = "";
        public String Pie
        {
            set { this._Pie = value; }
        }
        #endregion
        #region "Class:Variables and properties"

        /// <summary>
        /// Entry names looked up at the root of the extracted package; the report XML must exist or
        /// ReadAllText throws and the run fails, while the other two are optional.
        /// </summary>
        private String XMLRptName = "reporte.xml";
        private String XMLRptDialog = "dialog.xml";
        private String ScriptFunctions = "functions.js";
        #endregion
        #region "Class:Methods"
        public enum Action
        {
            ShowReport, //0
            Print, //1
            SaveAS, //2
            ShowInContainer //3
        };

        /// <summary>
        /// Each shorter overload supplies one more default (key 0, null parameters, empty strings,
        /// null container) and calls the next, ending in the overload that reads the package file.
        /// </summary>
        public bool EjecutarReporte(String file, Action action)
        {
            return EjecutarReporte(file, action, 0);
        }
        public bool EjecutarReporte(String file, Action action, Int64 pPrimaryKey)
        {
            return EjecutarReporte(file, action, pPrimaryKey, null);
        }
        public bool EjecutarReporte(String file, Action action, Int64 pPrimaryKey, Parameters parameters)
        {
            return EjecutarReporte(file, action, pPrimaryKey, parameters, "");
        }
        public bool EjecutarReporte(String file, Action action, Int64 pPrimaryKey, Parameters parameters, String ReportName)
        {
            return EjecutarReporte(file, action, pPrimaryKey, parameters, ReportName, "");
        }
        public bool EjecutarReporte(String file, Action action, Int64 pPrimaryKey, Parameters parameters, String ReportName, String FolderPath)
        {
            return EjecutarReporte(file, action, pPrimaryKey, parameters, ReportName, FolderPath, null);
        }

        public bool EjecutarReporte(String file, Action action, Int64 pPrimaryKey, Parameters parameters, String ReportName, String FolderPath, Control Container)
        {
            return EjecutarReporte(file, action, pPrimaryKey, parameters, ReportName, FolderPath, Container, "");   
        }

        public bool EjecutarReporte(String file, Action action, Int64 pPrimaryKey, Parameters parameters, String ReportName, String FolderPath, Control Container, String PrintName)
        {
            return EjecutarReporte(file, action, pPrimaryKey, parameters, ReportName, FolderPath, Container, PrintName, "");
        }
        /// <summary>
        /// File is the path of a zip package; the GUID without dashes gives a 32-character folder
        /// name under the temp path, so two runs never extract into the same folder.
        /// </summary>
        public bool EjecutarReporte(String File, Action action, Int64 pPrimaryKey, Parameters parameters, String ReportName, String FolderPath, Control Container, string Impresora, string xmlContent)
        {
            stLastError = "";
            string tPath = "";
            try
            {
                Guid myGuid = Guid.NewGuid();
                tPath = System.IO.Path.GetTempPath() + myGuid.ToString().Replace("-", "");

                FastZip LectorZipFile = new FastZip();
                LectorZipFile.ExtractZip(File, tPath, "");
                LectorZipFile = null;
                // Paths are joined with a backslash, so the layout assumes Windows separators.
                String XMLCodigo = System.IO.File.ReadAllText(tPath + "\\" + this.XMLRptName);
                
                String ScriptFunctionsCode = "";
                XmlDocument xDoc = null;
                
                // Only the presence of this entry decides whether the worker builds a parameter
                // dialog; otherwise xDoc stays null.
                if(System.IO.File.Exists(tPath + "\\" + this.XMLRptDialog))
                {
                    String XMLDialogCode = System.IO.File.ReadAllText(tPath + "\\" + this.XMLRptDialog);
                    xDoc = new XmlDocument();
                    // With no resolver, external DTDs and entities in the dialog XML are not
                    // fetched while InnerXml parses it.
                    xDoc.XmlResolver = null;
                    xDoc.InnerXml = XMLDialogCode;
                }
                if (System.IO.File.Exists(tPath + "\\" + this.ScriptFunctions))
                {
                    ScriptFunctionsCode = System.IO.File.ReadAllText(tPath + "\\" + this.ScriptFunctions);
                }
                
                // The folder is deleted with its subfolders, so a package that holds folders
                // still runs.
                foreach(var file in System.IO.Directory.GetFiles(tPath))
                {
                    System.IO.File.Delete(file);
                }
                System.IO.Directory.Delete(tPath, true);

                // Every package entry is already held as a string or XmlDocument, so the worker
                // never needs the deleted temp folder.
                return EjecutarReporte(XMLCodigo, ScriptFunctionsCode, xDoc, pPrimaryKey, parameters, action, ReportName, FolderPath, Container, Impresora, xmlContent);
            }
            catch (Exception ex)
            {
                // tPath is still empty if the failure came before it was built, and
                // Directory.Exists returns false for the empty string, so cleanup is skipped.
                stLastError = ex.Message;
                // A failed read leaves no extracted files behind.
                if (System.IO.Directory.Exists(tPath))
                    System.IO.Directory.Delete(tPath, true);
                return false;
            }
        }
        /// <summary>
        /// Entry point for report source already in memory: shows it in a dialog with no key, no
        /// parameters, no container and no printer.
        /// </summary>
        public bool EjecutarReporte(String Source, String JSFunctions, XmlDocument xDoc)
        {
            return EjecutarReporte(Source, JSFunctions, xDoc, 0, null, Action.ShowReport, "", "", null, "", "");
        }
        /// <summary>
        /// Same contract as the public overloads: every failure path returns false with stLastError
        /// set, and only the catch covers errors thrown by the dialog engine or the reader.
        /// </summary>
        private bool EjecutarReporte(String Source, String JSFunctions, XmlDocument xDoc, Int64 pPrimaryKey, Parameters parameters, Action action, String ReportName, String FolderPath, Control Container, String Impresora, string xmlContent)
        {
            stLastError = "";
            List<Control> oControls = null;
            try
            {
                switch (action)
                {
                    case Action.SaveAS:
                        // A null FolderPath makes Trim throw, and the catch turns that into a
                        // false return with the exception message.
                        if (FolderPath.Trim() == "")
                        {
                            this.stLastError = "No se ha establecido la ruta para guardar el reporte.";
                            return false;
                        }
                        // After its own check, each special action jumps into the shared setup, so
                        // only ShowReport and Print skip validation.
                        goto case Action.ShowReport;

                    case Action.ShowInContainer:
                        if (Container == null)
                        {
                            this.stLastError = "Error al determinar Formulario contenedor.";
                            return false;
                        }
                        goto case Action.ShowReport;

                    case Action.ShowReport:
                    case Action.Print:

                        if (parameters == null)
                        {
                            parameters = new Parameters();
                        }
                        // Only positive keys are added, so the default key of 0 from the overloads
                        // adds no pPrimaryKey entry.
                        if (pPrimaryKey > 0)
                            parameters.Add("pPrimaryKey", pPrimaryKey);
                        if (xDoc != null)
                        {
                            
                            eReporting.Viewer.Dialog.EngineViewer viewEngine = new eReporting.Viewer.Dialog.EngineViewer(parameters, false, JSFunctions);
                            // The return value chooses the outcome: 2 ends the run as a success
                            // without building the reader, -1 copies the engine's error, and any
                            // other value continues with the dialog's controls.
                            int BuildedDialog = viewEngine.BuildDialog(xDoc, driver);
                            switch (BuildedDialog)
                            {
                                case 2: // Omitido por parámetro
                                    viewEngine = null;
                                    Application.DoEvents();
                                    return true;
                                case -1: // error
                                    this.stLastError = viewEngine.stLastError;
                                    viewEngine = null;
                                    Application.DoEvents();
                                    return false;
                                // oControls stays null when the package has no dialog XML, so the
                                // reader is initialized with or without dialog controls.
                                case 1:
                                default:
                                //Boton para ver el reporte
                                    oControls = viewEngine.Formulario;
                                    viewEngine = null;
                                    
                                    break;
                            }
                        }
                        // The same reader is built for all four actions, from the report source,
                        // the parameters and the strings set on this instance.
                        eReporting.Viewer.Reporting.Reader.ctrlReader ctrlViewer = new eReporting.Viewer.Reporting.Reader.ctrlReader();
                        ctrlViewer.Initialize(Source, driver, parameters, this._UserID, this._UserName, oControls, this._Titulo, this._Titulo2, this._Subtitulo, this._Subtitulo2, this._Pie, ReportName, xmlContent);
                        ctrlViewer.Dock = DockStyle.Fill;
                        // Created for every action but shown only for ShowReport; it is disposed
                        // after the switch for the other actions.
                        eReporting.Viewer.Reporting.Reader.dlgReader dlgViewer = new eReporting.Viewer.Reporting.Reader.dlgReader();

                        switch (action)
                        {
                            // ShowDialog blocks until the user closes the window, and only then
                            // are the control and the dialog disposed.
                            case Action.ShowReport:
                                dlgViewer.Controls.Add(ctrlViewer);
                                dlgViewer.WindowState = FormWindowState.Maximized;
                                dlgViewer.Text = ReportName;
                                dlgViewer.ShowDialog();
                                ctrlViewer.Dispose();
                                ctrlViewer = null;
                                dlgViewer.Dispose();
                                dlgViewer = null;
                                break;
                            case Action.Print:
                                // Impresora is the printer name passed down from the public
                                // overloads; an empty string reaches the reader unchanged.
                                ctrlViewer.Print(Impresora);
                                ctrlViewer.Dispose();
                                ctrlViewer = null;
                                break;
                            case Action.SaveAS:
                                // FolderPath was checked as non-blank before this point;
                                // ReportName is passed along with it and may be empty.
                                ctrlViewer.SaveToPdf(FolderPath, ReportName);
                                ctrlViewer.Dispose();
                                ctrlViewer = null;
                                break;
                            case Action.ShowInContainer:
                                // The control is not disposed here: it stays alive inside
                                // Container, which becomes responsible for it.
                                Container.Controls.Add(ctrlViewer);
                                break;
                            default:
                                break;
                        }
                        // dlgViewer is null here only after ShowReport, so for every other action
                        // the unused dialog is disposed.
                        if (dlgViewer != null)
                            dlgViewer.Dispose();
                        return true;
                    default:
                        // The defined Action values never get here; only an out-of-range value
                        // cast to Action does.
                        this.stLastError = "Acción no reconocida. Imposible continuar.";
                        return false;
                }
            }
            catch (Exception ex)
            {
                this.stLastError = ex.Message;
                return false;
            }
        }
        #endregion

    }
}
