/*
 * Stores named connection settings for one application in one XML file, as "conexion" elements
 * under a "conexiones" root. Each element has attributes for name, numeric type, server, user,
 * password, database and a default flag. Each instance sees only the entries of its own TypeDB, so
 * other types sharing the file are ignored. Every method rereads the file, and every change saves
 * the whole document back, so nothing is cached between calls. getValueStringConection fills the
 * public s* fields, and Editar uses them to prefill its dialog before saving through
 * createConnection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace eConnections
{
    /// <summary>
    /// Conexiones guardadas de una aplicación, por tipo de base de datos, en el archivo XML
    /// &lt;repositorio&gt;/&lt;aplicación&gt;_conexiones.xml.
    /// </summary>
    public class cConections
    {
        /// <summary>
        /// These numbers are what is written in the "tipo" attribute. Changing one would hide the
        /// entries already saved under it.
        /// </summary>
        public enum TypeDB
        {
            MySQL = 1,
            SQLServer = 2,
            SQLite = 3,
            Firebird = 4
        }

        /// <summary>
        /// Example: repository "C:\repo" and application "Ventas" give
        /// "C:\repo\Ventas_conexiones.xml".
        /// </summary>
        private string archivo;
        private TypeDB tipo;

        /// <summary>
        /// These fields are only written by getValueStringConection and keep the last successfully
        /// loaded connection.
        /// </summary>
        public string sServer = "";
        public string sDataBase = "";
        public string sPWD = "";
        public string sUser = "";

        public cConections(string appName, TypeDB type, string pathRepositorio)
        {
            this.tipo = type;
            this.archivo = Path.Combine(pathRepositorio, appName + "_conexiones.xml");
        }

        #region Archivo
        private XmlDocument Leer()
        {
            XmlDocument doc = new XmlDocument();
            // A missing file yields an in-memory document with an empty root; nothing is written
            // until a save.
            if (File.Exists(archivo))
                doc.Load(archivo);
            else
                doc.AppendChild(doc.CreateElement("conexiones"));
            return doc;
        }

        private XmlElement Nodo(XmlDocument doc, string name)
        {
            foreach (XmlElement nodo in doc.DocumentElement.ChildNodes)
                if (nodo.GetAttribute("nombre") == name && nodo.GetAttribute("tipo") == ((int)tipo).ToString())
                    return nodo;
            return null;
        }
        #endregion

        public List<string> getNamesConection()
        {
            List<string> nombres = new List<string>();
            foreach (XmlElement nodo in Leer().DocumentElement.ChildNodes)
                if (nodo.GetAttribute("tipo") == ((int)tipo).ToString())
                    nombres.Add(nodo.GetAttribute("nombre"));
            return nombres;
        }

        public bool connectionExist(string name)
        {
            return Nodo(Leer(), name) != null;
        }

        /// <summary>
        /// Carga en sServer, sDataBase, sPWD y sUser los valores de la conexión.
        /// </summary>
        public bool getValueStringConection(string name)
        {
            XmlElement nodo = Nodo(Leer(), name);
            if (nodo == null)
                return false;
            sServer = nodo.GetAttribute("servidor");
            sDataBase = nodo.GetAttribute("basedatos");
            sPWD = nodo.GetAttribute("pwd");
            sUser = nodo.GetAttribute("usuario");
            return true;
        }

        /// <summary>
        /// Agrega la conexión, o la reemplaza si ya existe una con ese nombre.
        /// </summary>
        public bool createConnection(string name, string server, string user, string pwd, string database, bool predeterminada)
        {
            // Blank names are rejected before the file is read or written.
            if (string.IsNullOrWhiteSpace(name))
                return false;
            XmlDocument doc = Leer();
            XmlElement nodo = Nodo(doc, name);
            // An existing entry with this name and type is reused and its attributes overwritten,
            // so there is never a second element for the same name.
            if (nodo == null)
                nodo = (XmlElement)doc.DocumentElement.AppendChild(doc.CreateElement("conexion"));
            nodo.SetAttribute("nombre", name);
            nodo.SetAttribute("tipo", ((int)tipo).ToString());
            nodo.SetAttribute("servidor", server ?? "");
            nodo.SetAttribute("usuario", user ?? "");
            nodo.SetAttribute("pwd", pwd ?? "");
            nodo.SetAttribute("basedatos", database ?? "");
            nodo.SetAttribute("predeterminada", predeterminada ? "1" : "0");
            doc.Save(archivo);
            return true;
        }

        public bool deleteNode(string name)
        {
            XmlDocument doc = Leer();
            XmlElement nodo = Nodo(doc, name);
            // Returns false without writing the file when no such entry exists.
            if (nodo == null)
                return false;
            doc.DocumentElement.RemoveChild(nodo);
            doc.Save(archivo);
            return true;
        }

        public bool AddConnection()
        {
            return Editar(null);
        }

        public bool EditConection(string name)
        {
            // Loading first fills the s* fields for the prefill; an unknown name returns false
            // without showing the dialog.
            return getValueStringConection(name) && Editar(name);
        }

        /// <summary>
        /// Pide los datos de la conexión en un diálogo; true cuando se guardaron.
        /// </summary>
        private bool Editar(string name)
        {
            using (Form dlg = new Form())
            {
                dlg.Text = name == null ? "Nueva conexión" : "Editar conexión";
                dlg.FormBorderStyle = FormBorderStyle.FixedDialog;
                dlg.StartPosition = FormStartPosition.CenterParent;
                dlg.MinimizeBox = dlg.MaximizeBox = false;
                dlg.ClientSize = new System.Drawing.Size(340, 200);
                string[] etiquetas = { "Nombre:", "Servidor:", "Usuario:", "Contraseña:", "Base de datos:" };
                // A null name means a new entry, so every box starts empty. Indexes 0 to 4 are
                // name, server, user, password and database, and the createConnection call below
                // relies on that order.
                string[] valores = { name ?? "", name == null ? "" : sServer, name == null ? "" : sUser, name == null ? "" : sPWD, name == null ? "" : sDataBase };
                TextBox[] cajas = new TextBox[etiquetas.Length];
                for (int i = 0; i < etiquetas.Length; i++)
                {
                    dlg.Controls.Add(new Label { Text = etiquetas[i], Left = 10, Top = 14 + i * 30, Width = 100 });
                    cajas[i] = new TextBox { Name = "txt" + i, Text = valores[i], Left = 115, Top = 10 + i * 30, Width = 210 };
                    dlg.Controls.Add(cajas[i]);
                }
                cajas[3].UseSystemPasswordChar = true;
                Button aceptar = new Button { Name = "btnAceptar", Text = "Aceptar", Left = 170, Top = 163, DialogResult = DialogResult.OK };
                Button cancelar = new Button { Name = "btnCancelar", Text = "Cancelar", Left = 250, Top = 163, DialogResult = DialogResult.Cancel };
                dlg.Controls.Add(aceptar);
                dlg.Controls.Add(cancelar);
                dlg.AcceptButton = aceptar;
                dlg.CancelButton = cancelar;
                // After a validation message the dialog is shown again with the typed text kept;
                // Cancel or closing the dialog returns false.
                while (dlg.ShowDialog() == DialogResult.OK)
                {
                    string nuevo = cajas[0].Text.Trim();
                    // Keeping the same name passes; renaming to a name already used by this type
                    // is rejected.
                    if (nuevo == "" || (nuevo != name && connectionExist(nuevo)))
                    {
                        MessageBox.Show(nuevo == "" ? "Indique el nombre de la conexión." : "Ya existe una conexión con ese nombre.", "Conexiones", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        continue;
                    }
                    // A rename deletes the old entry and then creates the new one, each with its
                    // own file write. The password is saved untrimmed and the entry is never
                    // marked as default.
                    if (name != null && nuevo != name)
                        deleteNode(name);
                    return createConnection(nuevo, cajas[1].Text.Trim(), cajas[2].Text.Trim(), cajas[3].Text, cajas[4].Text.Trim(), false);
                }
                return false;
            }
        }
    }
}
