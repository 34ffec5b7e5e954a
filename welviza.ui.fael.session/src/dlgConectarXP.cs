/*
 * Issuer-picker dialog where each issuer is a SQLite file in the application's startup folder,
 * registered by name in a SQLite-typed connection registry (cCnn). The listed text is the key
 * every action shares: its part before the first '-', trimmed, names the file, so "ABC1 - Store"
 * maps to StartupPath/ABC1.sqlite. Loading fills the list and seeds a fixed test issuer when the
 * registry is empty; accepting copies the selected entry's connection values into main. dlgEmisor
 * creates issuers, main.DeleteFileDB deletes them, and main.CopyFileDB copies files for export and
 * import, after which the list is reloaded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using welviza.engine.fael;

namespace welviza.ui.fael.session
{
    public class dlgConectarXP : Form
    {
        #region "Diseño que no se permite modificar"

        private IContainer components;
        private Button btnDelete;
        private Button btnCrear;
        private Button btnSalir;
        private Button btnConectar;
        private ListView lvConecciones;
        private ColumnHeader conexion;
        private Label lblInfo;
        private Button btnExport;
        private Button btnImport;

        private void InitializeComponent()
        {
            btnDelete = new System.Windows.Forms.Button();
            btnCrear = new System.Windows.Forms.Button();
            btnSalir = new System.Windows.Forms.Button();
            btnConectar = new System.Windows.Forms.Button();
            lvConecciones = new System.Windows.Forms.ListView();
            conexion = new System.Windows.Forms.ColumnHeader();
            lblInfo = new System.Windows.Forms.Label();
            btnExport = new System.Windows.Forms.Button();
            btnImport = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // btnDelete
            // 
            btnDelete.BackColor = System.Drawing.Color.White;
            btnDelete.Location = new System.Drawing.Point(486, 81);
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new System.Drawing.Size(91, 50);
            btnDelete.TabIndex = 18;
            btnDelete.Text = "&Eliminar Emisor";
            btnDelete.UseVisualStyleBackColor = true;
            btnDelete.Click += new System.EventHandler(btnDelete_Click);
            // 
            // btnCrear
            // 
            btnCrear.BackColor = System.Drawing.Color.White;
            btnCrear.Location = new System.Drawing.Point(486, 25);
            btnCrear.Name = "btnCrear";
            btnCrear.Size = new System.Drawing.Size(91, 50);
            btnCrear.TabIndex = 15;
            btnCrear.Text = "&Nuevo Emisor";
            btnCrear.UseVisualStyleBackColor = true;
            btnCrear.Click += new System.EventHandler(btnCrear_Click);
            // 
            // btnSalir
            // 
            btnSalir.BackColor = System.Drawing.Color.White;
            btnSalir.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnSalir.Location = new System.Drawing.Point(401, 301);
            btnSalir.Name = "btnSalir";
            btnSalir.Size = new System.Drawing.Size(79, 34);
            btnSalir.TabIndex = 14;
            btnSalir.Text = "&Salir";
            btnSalir.UseVisualStyleBackColor = true;
            btnSalir.Click += new System.EventHandler(btnSalir_Click);
            // 
            // btnConectar
            // 
            btnConectar.BackColor = System.Drawing.Color.White;
            btnConectar.Location = new System.Drawing.Point(316, 301);
            btnConectar.Name = "btnConectar";
            btnConectar.Size = new System.Drawing.Size(79, 34);
            btnConectar.TabIndex = 13;
            btnConectar.Text = "&Conectar";
            btnConectar.UseVisualStyleBackColor = true;
            btnConectar.Click += new System.EventHandler(btnConectar_Click);
            // 
            // lvConecciones
            // 
            lvConecciones.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            conexion});
            lvConecciones.FullRowSelect = true;
            lvConecciones.GridLines = true;
            lvConecciones.Location = new System.Drawing.Point(15, 25);
            lvConecciones.MultiSelect = false;
            lvConecciones.Name = "lvConecciones";
            lvConecciones.Size = new System.Drawing.Size(465, 270);
            lvConecciones.TabIndex = 12;
            lvConecciones.UseCompatibleStateImageBehavior = false;
            lvConecciones.View = System.Windows.Forms.View.Details;
            lvConecciones.DoubleClick += new System.EventHandler(lvConecciones_DoubleClick);
            // 
            // conexion
            // 
            conexion.Text = "Conexión";
            conexion.Width = 461;
            // 
            // lblInfo
            // 
            lblInfo.AutoSize = true;
            lblInfo.BackColor = System.Drawing.Color.Transparent;
            lblInfo.Location = new System.Drawing.Point(12, 9);
            lblInfo.Name = "lblInfo";
            lblInfo.Size = new System.Drawing.Size(164, 13);
            lblInfo.TabIndex = 11;
            lblInfo.Text = "Bienvenido, seleccione el emisor.";
            // 
            // btnExport
            // 
            btnExport.BackColor = System.Drawing.Color.White;
            btnExport.Location = new System.Drawing.Point(486, 137);
            btnExport.Name = "btnExport";
            btnExport.Size = new System.Drawing.Size(91, 50);
            btnExport.TabIndex = 19;
            btnExport.Text = "E&xportar base de datos";
            btnExport.UseVisualStyleBackColor = true;
            btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnImport
            // 
            btnImport.BackColor = System.Drawing.Color.White;
            btnImport.Location = new System.Drawing.Point(486, 193);
            btnImport.Name = "btnImport";
            btnImport.Size = new System.Drawing.Size(91, 50);
            btnImport.TabIndex = 20;
            btnImport.Text = "&Importar base de datos";
            btnImport.UseVisualStyleBackColor = true;
            btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // dlgConectarXP
            // 
            AcceptButton = this.btnConectar;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = this.btnSalir;
            ClientSize = new System.Drawing.Size(585, 342);
            Controls.Add(btnImport);
            Controls.Add(btnExport);
            Controls.Add(btnDelete);
            Controls.Add(this.btnCrear);
            Controls.Add(this.btnSalir);
            Controls.Add(this.btnConectar);
            Controls.Add(lvConecciones);
            Controls.Add(lblInfo);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            Name = "dlgConectarXP";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Conectar";
            Load += new System.EventHandler(this.dlgConectarXP_Load);
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion

        #region Variables
        /// <summary>
        /// Receives the chosen connection values in Ok and does the file deletion and copying for
        /// delete, export and import.
        /// </summary>
        private cMain main;
        private string AppName;
        private bool showAssistant;
        private string PathRepositorio;
        /// <summary>
        /// Forwarded to dlgEmisor, with PathCommands and pwd, when a new issuer is created.
        /// </summary>
        private string PathQueries = "";
        private string PathCommands = "";

        /// <summary>
        /// Registry that lists issuer names, loads an entry's values and creates and checks
        /// entries. It is also handed to dlgEmisor and main.DeleteFileDB.
        /// </summary>
        private eConnections.cConections cCnn;
        welviza.engine.password pwd;
        #endregion

        #region Funciones y Procedimientos
        /// <summary>
        /// Unlike dlgConectar, main arrives through the constructor. The registry is opened with
        /// the SQLite type over the repository path.
        /// </summary>
        public dlgConectarXP(string AppName_, bool _Assistent, string PathRepositorio, cMain main, string PathQueries, string PathCommands, welviza.engine.password pwd)
        {
            InitializeComponent();                   
            this.AppName = AppName_;
            this.showAssistant = _Assistent;
            this.PathRepositorio = PathRepositorio;
            this.main = main;

            this.PathQueries = PathQueries;
            this.PathCommands = PathCommands;

            cCnn = new eConnections.cConections(AppName_, eConnections.cConections.TypeDB.SQLite, PathRepositorio);

            this.pwd = pwd;            
        }        
    
        private void btnSalir_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Hide();
        }

        private void btnCrear_Click(object sender, EventArgs e)
        {            
            RegistrarYCrear();
        }

        /// <summary>
        /// dlgEmisor receives the shared cCnn, and on OK the list is reloaded from it. Any
        /// exception, including one from the dialog's constructor, restores the default cursor and
        /// is reported.
        /// </summary>
        private void RegistrarYCrear()
        {
            try
            {                
                dlgEmisor dlg = new dlgEmisor(AppName, showAssistant, PathRepositorio, main, PathQueries, PathCommands, cCnn, pwd);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    string RFC = dlg.RFC;
                    string Nombre = dlg.NombreEmisor;
                    getConection();
                }
                dlg.Dispose();
                dlg = null;
            }
            catch (Exception e)
            {
                Cursor.Current = System.Windows.Forms.Cursors.Default;
                msg("Error al crear emisor." + Environment.NewLine + e.Message, MessageBoxIcon.Hand);
            }
        }        
        private void btnConectar_Click(object sender, EventArgs e)
        {            
            Ok();
        }

        /// <summary>
        /// Same flow as dlgConectar.Ok, except that cCnn is kept rather than cleared. No selection
        /// gives a warning; a false from getValueStringConection returns silently with the dialog
        /// still open.
        /// </summary>
        private void Ok()
        {
            if (this.lvConecciones.SelectedItems.Count < 1)
            {
                msg("Es necesario que seleccione una conexión.", MessageBoxIcon.Asterisk);
                return;
            }
            string s = this.lvConecciones.SelectedItems[0].Text;
            if (!this.cCnn.getValueStringConection(s))
            {
                return;
            }
            this.main.Server = this.cCnn.sServer;
            this.main.Database = this.cCnn.sDataBase;
            this.main.PWD = this.cCnn.sPWD;
            this.main.User = this.cCnn.sUser;
            this.DialogResult = DialogResult.OK;
        }

        private void dlgConectarXP_Load(object sender, EventArgs e)
        {
            getConection();
        }

        /// <summary>
        /// Rebuilds the list and picks a default selection: a sole entry, then any entry containing
        /// "[Predeterminada]", the last one winning because MultiSelect is off. It returns false
        /// only after showing an error from reading names or filling the list.
        /// </summary>
        private bool getConection()
        {
            try
            {
                this.lvConecciones.Items.Clear();
                List<string> _list = this.cCnn.getNamesConection();
                try
                {
                    // An empty registry gets a fixed test issuer whose fifth argument matches the
                    // text before '-' in its name, so the file-name rule holds for it too.
                    // Failures here are swallowed and the empty list is shown. Because deleteCnn
                    // reloads through this method, deleting the last issuer brings this entry
                    // back.
                    if (_list.Count == 0)
                    {
                        if (this.cCnn.createConnection("EWE1709045U0 - Emisor de pruebas", "", "", "", "EWE1709045U0", false))
                        {
                            _list = this.cCnn.getNamesConection();
                        }                        
                    }
                }
                catch (Exception)
                {}

                foreach (string str in _list)
                {
                    ListViewItem itm = null;
                    itm = this.lvConecciones.Items.Add(str);
                }
                if (this.lvConecciones.Items.Count == 1)
                {
                    this.lvConecciones.Items[0].Selected = true;
                }
                foreach (ListViewItem itm in this.lvConecciones.Items)
                {
                    if (itm.Text.Contains("[Predeterminada]"))
                    {
                        itm.Selected = true;
                    }
                }
                this.lvConecciones.Focus();
                return true;
            }
            catch (Exception exception)
            {
                msg("Error al obtener lista de conexiones." + exception.Message, MessageBoxIcon.Hand);
                return false;
            }
        }

        private void msg(string mensaje, MessageBoxIcon icon)
        {
            MessageBox.Show(mensaje, this.Text, MessageBoxButtons.OK, icon);
        }

        /// <summary>
        /// Checks that issuers exist, that one is selected and that the irreversible-delete prompt
        /// gets Yes. The path comes from the first '-' segment: "ABC1 - Store" splits to "ABC1 "
        /// and trims to "ABC1", giving StartupPath/ABC1.sqlite. A name without '-' uses the whole
        /// text. Any exception is reported only as a request to restart the application, without
        /// its message.
        /// </summary>
        private bool deleteCnn()
        {
            if (lvConecciones.Items.Count == 0)
            {
                msg("No se encontraron emisores que eliminar.", MessageBoxIcon.Asterisk);
                return false;
            }
            if (this.lvConecciones.SelectedItems.Count < 1)
            {
                msg("Es necesario que seleccione el emisor que desea eliminar.", MessageBoxIcon.Asterisk);
                return false;
            }            
            if (MessageBox.Show("¿Seguro que desea eliminar el emisor seleccionado?" + Environment.NewLine  
                + "Este proceso es irreversible.", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
            {
                return false;
            }
            try
            {
                string cnnName = this.lvConecciones.SelectedItems[0].Text;

                string[] splString = cnnName.Split('-');                                

                main.DeleteFileDB(cnnName, 
                    Application.StartupPath + Path.DirectorySeparatorChar.ToString() + splString[0].Trim() + ".sqlite", 
                    this.cCnn);

                this.lvConecciones.Items.Clear();

                return this.getConection();
            }
            catch (Exception)
            {
                msg("Por favor reinicie la aplicación antes de eliminar a cualquier Emisor.", MessageBoxIcon.Asterisk);
                return false;
            }
        }        

        private void lvConecciones_DoubleClick(object sender, EventArgs e)
        {
            if (this.lvConecciones.SelectedItems.Count < 1)
            {
                return;
            }
            Ok();
        }
        #endregion

        private void btnDelete_Click(object sender, EventArgs e)
        {
            deleteCnn();
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            Export();
        }

        /// <summary>
        /// Copies the selected issuer's file to a chosen folder under the full displayed name. For
        /// example, "ABC1 - Store" is read from StartupPath/ABC1.sqlite and written as "ABC1 -
        /// Store.sqlite". Import reads that file name back into the same id and entry name.
        /// Cancelling the folder dialog does nothing.
        /// </summary>
        private void Export()
        {
            try
            {
                if (lvConecciones.SelectedItems.Count < 1)
                {
                    msg("Selecione el emisor a exportar.", MessageBoxIcon.Warning);
                    return;
                }

                FolderBrowserDialog fbd = new FolderBrowserDialog()
                {
                    Description = "Seleccione la carpeta donde se guardará el Emisor."
                };
                if (fbd.ShowDialog() == DialogResult.OK)
                {
                    string emisor = lvConecciones.SelectedItems[0].Text;

                    string[] nombreBD = emisor.Split('-');
                    string PathOrigen = Application.StartupPath + Path.DirectorySeparatorChar.ToString() + nombreBD[0].Trim() + ".sqlite";
                    string NewDB = fbd.SelectedPath + Path.DirectorySeparatorChar.ToString() + emisor + ".sqlite";

                    main.CopyFileDB(PathOrigen, NewDB);

                    msg("Emisor exportado correctamente.", MessageBoxIcon.Information);
                }
                fbd.Dispose();
                fbd = null;
            }
            catch (Exception ex)
            {
                msg("Error al exportar el Emisor." + Environment.NewLine + ex.Message, MessageBoxIcon.Hand);
            }
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            Import();
        }

        private void Import()
        {
            try
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Multiselect = false;
                ofd.Filter = "Base de datos (*.sqlite)|*.sqlite";
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    // Strips the extension to get the entry name, so "ABC1 - Store.sqlite" becomes
                    // "ABC1 - Store".
                    string NewFile = Path.GetFileName(ofd.FileName).Replace(".sqlite", "").Trim();
                    // EmisorId keeps the casing of the name, as delete and export use it, so
                    // "x1 - tienda.sqlite" restores into "x1.sqlite".
                    string EmisorId = NewFile.Split('-')[0].Trim();

                    // A name with no '-' is put into the "id - name" form, so "ABC1" becomes "ABC1
                    // - ABC1" and follows the same split rule as other entries.
                    if (!NewFile.Contains("-"))
                        NewFile = NewFile + " - " + NewFile;

                    /*Por default la BD de todos los Emisores será guardado en el directorio del programa.*/
                    string ToFile = Application.StartupPath + Path.DirectorySeparatorChar.ToString() + EmisorId + ".sqlite";
                    // Only overwriting an existing issuer file asks for confirmation. Declining
                    // disposes the dialog and returns before any copy.
                    if (File.Exists(ToFile))
                    {
                        if (!cFunctions.Confirm("¿Seguro que desea restaurar la base de datos del Emisor seleccionado?\r\nEste proceso es irreversible y eliminará la información actual."))
                        {
                            ofd.Dispose();
                            return;
                        }
                    }

                    main.CopyFileDB(ofd.FileName, ToFile);

                    // An entry is created only when none has this exact name, so restoring over an
                    // existing issuer keeps its entry. EmisorId is the fifth argument, as for the
                    // seeded test issuer.
                    if (!cCnn.connectionExist(NewFile))
                    {
                        cCnn.createConnection(NewFile, "", "", "", EmisorId, false);
                    }
                    getConection();

                    msg("Emisor importado correctamente.", MessageBoxIcon.Information);
                }
                ofd.Dispose();
                ofd = null;
            }
            catch (Exception ex)
            {
                msg("Error al importar el Emisor." + Environment.NewLine + ex.Message, MessageBoxIcon.Hand);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
