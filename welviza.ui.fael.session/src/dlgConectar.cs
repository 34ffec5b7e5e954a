/*
 * Connection-picker dialog over a Firebird-typed connection registry. On load it fills a
 * one-column list from cCnn's connection names, preselects a default, and opens the creation
 * assistant when the list is empty and the assistant flag is set. Create, add, edit and delete go
 * through cCnn or dlgEmisor and then reload the list from cCnn. Accepting a selection has cCnn
 * load that entry, copies server, database, user and password into main, and closes with OK. main
 * is public and not assigned here, so it must be set before the dialog is shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace welviza.ui.fael.session
{
    public class dlgConectar : Form
    {
        /// <summary>
        /// Registry of named connections. It supplies the listed names and loads a chosen entry
        /// into sServer, sDataBase, sUser and sPWD. It is handed to dlgEmisor, and Ok sets it to
        /// null.
        /// </summary>
        private eConnections.cConections cCnn;
        public cMain main;
        private string AppName;
        /// <summary>
        /// When true, an empty list on load opens the creation dialog automatically; the flag is
        /// also passed to dlgEmisor.
        /// </summary>
        private bool showAssistant;        
        private string SQLCommands = "";
        private string SQLQueries;
        private string PathRepositorio;
        #region Designer

        private IContainer components;
        private System.Windows.Forms.Label lblInfo;        
        private System.Windows.Forms.ListView lvConecciones;
        private System.Windows.Forms.Button btnConectar;
        private System.Windows.Forms.Button btnSalir;
        private System.Windows.Forms.ColumnHeader conexion;
        private System.Windows.Forms.Button btnCrear;
        private System.Windows.Forms.Button btnSetCnn;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnDelete;        

        private void InitializeComponent()
        {
            this.lblInfo = new System.Windows.Forms.Label();
            this.lvConecciones = new System.Windows.Forms.ListView();
            this.conexion = new System.Windows.Forms.ColumnHeader();
            this.btnConectar = new System.Windows.Forms.Button();
            this.btnSalir = new System.Windows.Forms.Button();
            this.btnCrear = new System.Windows.Forms.Button();
            this.btnSetCnn = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblInfo.Location = new System.Drawing.Point(9, 9);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(273, 13);
            this.lblInfo.TabIndex = 0;
            this.lblInfo.Text = "Bienvenido, indique la conexión a la que desee ingresar.";            
            // 
            // lvConecciones
            // 
            this.lvConecciones.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.conexion});
            this.lvConecciones.FullRowSelect = true;
            this.lvConecciones.GridLines = true;
            this.lvConecciones.Location = new System.Drawing.Point(12, 25);
            this.lvConecciones.MultiSelect = false;
            this.lvConecciones.Name = "lvConecciones";
            this.lvConecciones.Size = new System.Drawing.Size(465, 270);
            this.lvConecciones.TabIndex = 1;
            this.lvConecciones.UseCompatibleStateImageBehavior = false;
            this.lvConecciones.View = System.Windows.Forms.View.Details;
            this.lvConecciones.DoubleClick += new System.EventHandler(this.lvConecciones_DoubleClick);
            // 
            // conexion
            // 
            this.conexion.Text = "Conexión";
            this.conexion.Width = 461;
            // 
            // btnConectar
            // 
            this.btnConectar.BackColor = System.Drawing.Color.White;
            this.btnConectar.Location = new System.Drawing.Point(313, 301);
            this.btnConectar.Name = "btnConectar";
            this.btnConectar.Size = new System.Drawing.Size(79, 34);
            this.btnConectar.TabIndex = 2;
            this.btnConectar.Text = "&Conectar";
            this.btnConectar.UseVisualStyleBackColor = true;
            this.btnConectar.Click += new System.EventHandler(this.btnConectar_Click);
            // 
            // btnSalir
            // 
            this.btnSalir.BackColor = System.Drawing.Color.White;
            this.btnSalir.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnSalir.Location = new System.Drawing.Point(398, 301);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new System.Drawing.Size(79, 34);
            this.btnSalir.TabIndex = 4;
            this.btnSalir.Text = "&Salir";
            this.btnSalir.UseVisualStyleBackColor = true;
            this.btnSalir.Click += new System.EventHandler(this.btnSalir_Click);
            // 
            // btnCrear
            // 
            this.btnCrear.BackColor = System.Drawing.Color.White;
            this.btnCrear.Location = new System.Drawing.Point(483, 25);
            this.btnCrear.Name = "btnCrear";
            this.btnCrear.Size = new System.Drawing.Size(91, 50);
            this.btnCrear.TabIndex = 7;
            this.btnCrear.Text = "&Crear base de datos";
            this.btnCrear.UseVisualStyleBackColor = true;
            this.btnCrear.Click += new System.EventHandler(this.btnCrear_Click);

            // btnSetCnn
            // 
            this.btnSetCnn.BackColor = System.Drawing.Color.White;
            this.btnSetCnn.Location = new System.Drawing.Point(483, 81);
            this.btnSetCnn.Name = "btnSetCnn";
            this.btnSetCnn.Size = new System.Drawing.Size(91, 50);
            this.btnSetCnn.TabIndex = 8;
            this.btnSetCnn.Text = "&Establecer conexión";
            this.btnSetCnn.UseVisualStyleBackColor = true;
            this.btnSetCnn.Click += new System.EventHandler(this.btnSetCnn_Click);

            // btnEdit
            // 
            this.btnEdit.BackColor = System.Drawing.Color.White;
            this.btnEdit.Location = new System.Drawing.Point(483, 137);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(91, 50);
            this.btnEdit.TabIndex = 9;
            this.btnEdit.Text = "E&ditar conexión";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);

            // btnDelete
            // 
            this.btnDelete.BackColor = System.Drawing.Color.White;
            this.btnDelete.Location = new System.Drawing.Point(483, 193);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(91, 50);
            this.btnDelete.TabIndex = 10;
            this.btnDelete.Text = "E&liminar  conexión";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);            
            // 
            // dlgConectar
            // 
            this.AcceptButton = this.btnConectar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = Color.Gainsboro;
            this.CancelButton = this.btnSalir;
            this.ClientSize = new System.Drawing.Size(585, 342);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnSetCnn);            
            this.Controls.Add(this.btnCrear);
            this.Controls.Add(this.btnSalir);
            this.Controls.Add(this.btnConectar);
            this.Controls.Add(this.lvConecciones);
            this.Controls.Add(this.lblInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;            
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;            
            this.Name = "dlgConectar";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Conectar con servidor";
            this.Load += new System.EventHandler(this.dlgConectar_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        } 
        #endregion

        #region Funciones y Procedimientos
        /// <summary>
        /// The controls are built first, then the registry from the application name and repository
        /// path. The commands string arrives before the queries string, but crear passes them on to
        /// dlgEmisor as queries, then commands.
        /// </summary>
        public dlgConectar(string AppName_, bool _Assistent, string PathRepositorio, string _SQLCommands, string _SQLQueries)
        {
            InitializeComponent();
            this.AppName = AppName_;
            this.showAssistant = _Assistent;
            this.cCnn = new eConnections.cConections(AppName, eConnections.cConections.TypeDB.Firebird, PathRepositorio);
            SQLCommands = _SQLCommands;
            SQLQueries = _SQLQueries;
            this.PathRepositorio = PathRepositorio;
        }

        private void btnConectar_Click(object sender, EventArgs e)
        {            
            Ok();
        }

        /// <summary>
        /// Shared by the accept button, which Enter triggers as AcceptButton, and by double-click.
        /// With no selection it warns. If cCnn cannot load the selected name it returns silently
        /// and the dialog stays open. Otherwise it copies the values into main, drops cCnn and sets
        /// DialogResult, which closes a modal dialog with OK.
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
            this.cCnn = null;
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The caller of ShowDialog receives Cancel.
        /// </summary>
        private void btnSalir_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Hide();
        }

        /// <summary>
        /// The list is cleared before cCnn is read. If reading the names throws, the count is zero
        /// and the assistant opens just as it does for an empty registry.
        /// </summary>
        private void dlgConectar_Load(object sender, EventArgs e)
        {
            getConection();
            if ((this.lvConecciones.Items.Count < 1) && (this.showAssistant))
            {
                crear();
            }           
        }

        /// <summary>
        /// Rebuilds the list and returns true, or false after showing the error. A single entry is
        /// selected; then each entry containing "[Predeterminada]" is selected, and with
        /// MultiSelect off the last such one wins. For example, ["Local", "Central
        /// [Predeterminada]"] ends with the second row selected.
        /// </summary>
        private bool getConection()
        {
            try
            {
                this.lvConecciones.Items.Clear();                
                List<string> list = this.cCnn.getNamesConection();

                foreach (string str in list)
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
        /// Needs a selection and a Yes answer, then removes the entry through cCnn by its displayed
        /// name and reloads the list, which recomputes the default selection. It returns false on
        /// no selection, on No, on a false deleteNode result (with a message) or on an exception.
        /// </summary>
        private bool deleteCnn()
        {
            if (this.lvConecciones.SelectedItems.Count < 1)
            {
                msg("Es necesario que seleccione una conexión.", MessageBoxIcon.Asterisk);
                return false;
            }
            if (MessageBox.Show("¿Seguro que desea eliminar la conexión seleccionada?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
            {
                return false;
            }
            try
            {
                string s = this.lvConecciones.SelectedItems[0].Text;
                if (!this.cCnn.deleteNode(s))
                {
                    msg("Error al eliminar conexión " + s, MessageBoxIcon.Hand);
                    return false;
                }
                this.lvConecciones.Items.Clear();
                return this.getConection();
            }
            catch (Exception exception)
            {
                msg("Error al eliminar conexión.\n" + exception.Message, MessageBoxIcon.Hand);
                return false;
            }
        }

        private void tsEliminar_Click(object sender, EventArgs e)
        {

        }

        private void tsNueva_Click(object sender, EventArgs e)
        {

        }

        private void tsEditar_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// cCnn edits the entry named by the selected row. The list is reloaded only when that
        /// returns true; a false result returns with no message.
        /// </summary>
        private bool editCnn()
        {
            if (this.lvConecciones.SelectedItems.Count < 1)
            {
                msg("Es necesario que seleccione una conexión.", MessageBoxIcon.Asterisk);
                return false;
            }
            try
            {
                string s = this.lvConecciones.SelectedItems[0].Text;
                if (this.cCnn.EditConection(s))
                {
                    this.lvConecciones.Items.Clear();
                    return this.getConection();
                }
                return false;
            }
            catch (Exception exception)
            {
                msg("Error al eliminar conexión.\n" + exception.Message, MessageBoxIcon.Hand);
                return false;
            }
        }
                
        private void tsCrear_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Como dlgConectarXP: dlgEmisor crea la base del emisor y registra su conexión en cCnn; la
        /// lista se vuelve a leer cuando regresa OK.
        /// </summary>
        private void crear()
        {
            // main.pwd is read here, so main must already be set even when crear runs from Load.
            dlgEmisor dlg = new dlgEmisor(AppName, showAssistant, PathRepositorio, main, SQLQueries, SQLCommands, cCnn, main.pwd);
            if (dlg.ShowDialog() == DialogResult.OK)
                getConection();
            dlg.Dispose();
        }

        private void lvConecciones_DoubleClick(object sender, EventArgs e)
        {
            if (this.lvConecciones.SelectedItems.Count < 1)
            {
                return;
            }
            Ok();
        }

        private void btnCrear_Click(object sender, EventArgs e)
        {
            crear();
        }

        /// <summary>
        /// The list is reloaded only when AddConnection returns true.
        /// </summary>
        private void btnSetCnn_Click(object sender, EventArgs e)
        {
            if (this.cCnn.AddConnection())
            {
                this.lvConecciones.Items.Clear();
                this.getConection();
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            editCnn();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            deleteCnn();
        }      
              
        #endregion        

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
