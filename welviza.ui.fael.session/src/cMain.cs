/*
 * Holds the state of a UI session and drives its modal dialogs. The constructor stores the app
 * name, repository path and password object, which are passed on to the connection dialogs.
 * Server, user, password and database settings are plain read/write properties. sessionuser
 * records the chosen user key and any error message for the caller. Two helpers delete or copy a
 * database file.
 */
using System;
using System.IO;
using welviza.engine;
using welviza.engine.fael;
using eConnections;
using Welviza.Driver;
using System.Windows.Forms;

namespace welviza.ui.fael.session
{
    public class cMain
    {
        int PKUser_ = 0;
        int PKCaja_ = 0;
        string AppName = null;
        string PathRepositorio = null;
        internal password pwd = null;
        string sServer = "";
        string sUser = "";
        string sPWD = "";
        string sDatabase = "";
        /// <summary>
        /// Cleared at the start of sessionuser and set to the exception message when it fails.
        /// </summary>
        string stLastError_ = "";

        public cMain(string AppName_, string PathRepositorio, password pwd)
        {
            this.AppName = AppName_;
            this.PathRepositorio = PathRepositorio;
            this.pwd = pwd;
        }

        public int PKCaja
        { get { return PKCaja_; } }

        public int PKUser
        { get { return PKUser_; } }

        public string stLastError 
        {
            get { return stLastError_; }
        }

        public string Server
        {
            get { return sServer; }
            set { sServer = value; }
        } 

        public string PWD
        {
            get { return sPWD; }
            set { sPWD = value; }
        } 
         
        public string User
        {
            get { return sUser; }
            set { sUser = value; }
        } 
        
        public string Database
        {
            get { return sDatabase; }
            set { sDatabase = value; }
        } 

        /// <summary>
        /// Shows dlgConectar modally, attaching this instance through d.main before ShowDialog. The
        /// result is true only when the dialog closes with OK; Cancel or any other result gives
        /// false. Note that this dialog takes CommandsName before QueriesName, the reverse of
        /// dlgConectarXP.
        /// </summary>
        public bool conectar(string QueriesName, string CommandsName) 
        {
            dlgConectar d = new dlgConectar(AppName, true, PathRepositorio, CommandsName, QueriesName);
            d.main = this;
            DialogResult resultado = d.ShowDialog();
            d.Dispose();
            if (resultado == DialogResult.OK) {
                return true;
            }
            return false;
        } 
        
        /// <summary>
        /// Unlike conectar, this passes this instance and pwd through the constructor.
        /// </summary>
        public bool conectarXP(string QueriesName, string CommandsName)  {
            dlgConectarXP d = new dlgConectarXP(AppName, true, PathRepositorio, this, QueriesName, CommandsName, pwd);
            DialogResult resultado = d.ShowDialog();
            d.Dispose();
            if (resultado == DialogResult.OK)
            {
                return true;
            }
            return false;
        } 
        
        /// <summary>
        /// bError ends up true only when the dialog returns OK, after PKUser_ has been taken from
        /// ds.pkUser. An exception gives false with its message in stLastError_.
        /// </summary>
        public bool sessionuser(Driver d) { 
            Boolean bError = false; 
            stLastError_ = "";
            try { 
                dlgSession ds = new dlgSession(d);
                if (ds.ShowDialog() == DialogResult.OK) { 
                    this.PKUser_ = ds.pkUser;
                    bError = true;
                }
                ds.Dispose();
                d = null;
                return bError; 
            } catch (Exception e) {
                stLastError_  = e.Message;
                return false; 
            }
        }

        /// <summary>
        /// The file is deleted before the node, so if deleteNode returns false the
        /// ArgumentException is thrown after the file is already gone. Any exception is rethrown
        /// unchanged.
        /// </summary>
        public void DeleteFileDB(string name, string filepath, cConections cCnn)
        {
            //Eliminar el archivo
            try
            {
                System.IO.File.Delete(filepath);
                //Eliminar nodo
                if (!cCnn.deleteNode(name))
                    throw new ArgumentException("Error al eliminar emisor " + name);
            }catch(Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Passing true overwrites filepathNew if it already exists.
        /// </summary>
        public void CopyFileDB(string filepath, string filepathNew)
        {
            try
            {
                File.Copy(filepath, filepathNew, true);
                
            }catch(Exception)
            {
                throw;
            }
            
        }
    }
}
