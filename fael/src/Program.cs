using System;
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using eReporting.Viewer.Reporting;
using Telerik.WinControls.UI.Localization;
using welviza.engine;
using welviza.engine.fael;
using welviza.entityframework.fael;
using welviza.ui.controls.Telerik.Interface.LocationProvider;
using welviza.ui.fael.session;
using Welviza.Driver;
using Welviza.Driver.Core;

namespace fael
{
    static class Program
    {
        /// <summary>
        /// Arranque: rutas y motor de datos, licencia, elección del emisor, inicio de sesión y la
        /// ventana principal. Cualquier falla muestra su mensaje y termina el programa.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            try
            {
                cConfig.pathrepository = Application.StartupPath;
                cConfig.TipoBD = eConnections.cConections.TypeDB.SQLite;
                // Las rutas relativas de la configuración (SAT/…) son relativas a la carpeta del programa.
                Environment.CurrentDirectory = Application.StartupPath;
                password pwd = new password();
                new License.cActive(pwd).ActiveSoft(cConfig.TitleApplication, "Facturación electrónica CFDI 4.0");
                RadDockLocalizationProvider.CurrentProvider = new DockLocationProvider();
                Sesion sesion = new Sesion(pwd);
                if (!sesion.Conectar())
                    return;
                Application.Run(new frmPrincipal(sesion));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, cConfig.TitleApplication, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
    }

    /// <summary>
    /// Lo que el programa abre para un emisor: su base de datos, la configuración, el emisor y los
    /// reportes. Conectar lo vuelve a armar (al inicio y al cambiar de emisor).
    /// </summary>
    public class Sesion
    {
        public static string Consultas { get { return Path.Combine(Application.StartupPath, "Sys_Data", "queries.xml"); } }
        public static string Comandos { get { return Path.Combine(Application.StartupPath, "Sys_Data", "commands.sql"); } }

        public password Pwd { get; private set; }
        public cMain Main { get; private set; }
        public Driver Driver { get; private set; }
        public GlobalConfig Global { get; private set; }
        public LocalConfig Local { get; private set; }
        public emisor Emisor { get; private set; }
        public cReport Reportes { get; private set; }
        public t_user Usuario { get; private set; }

        public Sesion(password pwd)
        {
            Pwd = pwd;
        }

        /// <summary>Elige el emisor e inicia sesión; false si el usuario lo cancela.</summary>
        public bool Conectar()
        {
            cMain main = new cMain(cConfig.ApplicationName, Application.StartupPath, Pwd);
            if (!main.conectarXP(Consultas, Comandos))
                return false;
            welviza.entityframework.fael.cAccess.cAccess acceso = new welviza.entityframework.fael.cAccess.cAccess();
            acceso.Server = main.Server;
            acceso.User = main.User;
            acceso.Password = main.PWD;
            acceso.Query = new Query(Consultas);
            string archivo = Path.Combine(Application.StartupPath, main.Database + ".sqlite");
            Driver driver = new Driver(new Welviza.Driver.Core.Connection.SQLite(acceso, archivo, Comandos), Features.CommandType.QueryID);
            if (!driver.Connect())
                throw new ArgumentException("Error al conectar con la base de datos del emisor." + Environment.NewLine + driver.LastError);
            if (!main.sessionuser(driver))
            {
                if (main.stLastError != "")
                    throw new ArgumentException(main.stLastError);
                return false;
            }
            if (Driver != null)
                Driver.Disconnect();
            Main = main;
            Driver = driver;
            Usuario = new t_user();
            Driver.Load(Usuario, Main.PKUser);
            return Recargar();
        }

        /// <summary>Vuelve a leer la configuración y el emisor (después de cambiar la configuración).</summary>
        public bool Recargar()
        {
            Global = new GlobalConfig(Driver, Pwd, ConfigurationManager.AppSettings["ServidorTimbrado"]);
            Local = new LocalConfig(Pwd);
            emisor em = new emisor();
            if (!Driver.Load(em, Global.Emisor))
                throw new ArgumentException("No se encontró el emisor configurado." + Environment.NewLine + Driver.LastError);
            Driver.Load(em.idomicilio, em.idomicilio.sys_pk);
            Driver.Load(em.idomicilioexpedicion, em.idomicilioexpedicion.sys_pk);
            Emisor = em;
            Reportes = new cReport(Driver, Usuario.username, Usuario.userid, em.nombre_fiscal, em.rfc, "", "", cConfig.TitleApplication);
            return true;
        }
    }
}
