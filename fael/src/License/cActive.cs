/*
 * Keeps a per-machine device ID and a license/trial file under the roaming application-data
 * folder, and encrypts and decrypts each stored value through the supplied password object. The
 * constructor makes sure the device-ID file exists and loads or creates the ID. ActiveSoft then
 * opens the license file, whose first line is the encrypted device ID. With three lines, it
 * decrypts and validates the serial and key. With fewer lines, it counts down a 31-day trial from
 * the file's creation date and shows the activation form, whose serial and key WriteKey appends. A
 * trailing "|1" on the device-ID file marks the license as locked.
 */
using welviza.engine;
using System;
using System.Linq;

namespace fael.License
{
    public class cActive
    {
        /// <summary>
        /// Set by ActiveSoft after a three-line license file passes validation.
        /// </summary>
        public string Key { get; set; }
        /// <summary>
        /// Holds the decrypted device ID from the constructor. ActiveSoft may later reformat it
        /// with dashes or replace it with the license file's first line.
        /// </summary>
        public string ID { get; set; }
        public string Serial { get; set; }
        /// <summary>
        /// Cleared at the start of ActiveSoft and filled by WriteKey on failure; ActiveSoft then
        /// throws it as the message.
        /// </summary>
        public string stLastError { get; set; }
        /// <summary>
        /// Name of the license file inside GetPath. Its lines are, in order, the encrypted device
        /// ID, serial and key.
        /// </summary>
        private string Keys = "System.lic";
        /// <summary>
        /// Folder under AppData\Windows that holds both the device-ID file and the license
        /// subfolder.
        /// </summary>
        private string KeysFolder = "F61517b58-Ad17-E1e6-L907-f01fafce5da9";
        /// <summary>
        /// AppPath, KeysFolder and AppFolder are joined by GetPath.
        /// </summary>
        private string AppPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Windows";
        private string AppFolder = @"System32";

        private string App_;
        /// <summary>
        /// Assigned only by the constructor that takes a password; every encryption and decryption
        /// in this class goes through it.
        /// </summary>
        private password pwd;

        public string MyIDDevice { get { return MyIDDevice_; } }
        /// <summary>
        /// Plain device ID before it is encrypted to disk. It stays empty when the constructor
        /// found an existing ID.
        /// </summary>
        private string MyIDDevice_ = "";

        public cActive()
        {

        }
        /// <summary>
        /// Creates the folder if needed and, when the device-ID file exists, decrypts its content
        /// with any lock suffix removed. If no file exists, or decryption yields an empty ID, a new
        /// random ID from cSerial is encrypted and written.
        /// </summary>
        public cActive(password pass)
        {
            pwd = pass;
            string path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Windows\\" + KeysFolder;
            string file = path + "\\winzys.sys";
            if (!System.IO.Directory.Exists(path))
            {
                System.IO.Directory.CreateDirectory(path);
            }
            // Normally true after the creation above; the else branch covers a directory that
            // still does not exist.
            if (System.IO.Directory.Exists(path))
            {
                if (System.IO.File.Exists(file))
                {
                    try
                    {
                        // Any decryption failure is replaced by a generic invalid-device-key
                        // error.
                        ID = pass.DecryptKey(GetUnlockedDeviceID());
                    }
                    catch (Exception)
                    {
                        throw new ArgumentException("Clave de dispositivo inválida.");
                    }
                }
            }
            else
            {
                throw new ArgumentException("Error al obtener archivo de licencia.");
            }
            if (string.IsNullOrEmpty(ID))
            {
                MyIDDevice_ = cSerial.GetDeviceID();
                System.IO.File.WriteAllText(file, pwd.EncryptKey(MyIDDevice_));
            }
        }

        /// <summary>
        /// Rewrites the file as its content without any existing suffix plus "|1", so repeated
        /// calls do not stack suffixes. All errors are ignored.
        /// </summary>
        public void LockedLicense()
        {
            try
            {
                string path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Windows\\" + KeysFolder;
                string file = path + "\\winzys.sys";
                System.IO.File.WriteAllText(file, GetUnlockedDeviceID() + "|1");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Rewrites the file without the lock suffix; errors are ignored.
        /// </summary>
        public void UnLockedLicense()
        {
            try
            {
                string path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Windows\\" + KeysFolder;
                string file = path + "\\winzys.sys";
                System.IO.File.WriteAllText(file, GetUnlockedDeviceID());
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// For example, content ending in "|1" gives true. A missing file, or one shorter than two
        /// characters, makes the read or Substring throw, which yields false.
        /// </summary>
        public bool IsLockedLicense()
        {
            try
            {
                string path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Windows\\" + KeysFolder;
                string file = path + "\\winzys.sys";
                string xid = System.IO.File.ReadAllText(file);
                return xid.Substring(xid.Length - 2, 2) == "|1";
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the stored encrypted text with a trailing "|1" removed; empty or whitespace
        /// content is returned unchanged. ReadAllText throws if the file is missing.
        /// </summary>
        private string GetUnlockedDeviceID()
        {
            string path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Windows\\" + KeysFolder;
            string file = path + "\\winzys.sys";
            string xid = System.IO.File.ReadAllText(file);
            if (string.IsNullOrWhiteSpace(xid))
            {
                return xid;
            }
            if (xid.Substring(xid.Length - 2, 2) == "|1")
                xid = xid.Substring(0, xid.Length - 2);
            return xid;
        }
        public static string userID = "USER_ID_PLACEHOLDER";
        public static string Token = "TOKEN_PLACEHOLDER";
        /// <summary>
        /// Returns 4 when a full license validates, 1 when the form was accepted and the key
        /// written, and 2 when the form was cancelled during the trial. Every other outcome throws
        /// ArgumentException.
        /// </summary>
        public int ActiveSoft(string title, string header)
        {
            stLastError = "";
            bool isEnd = false;
            string Path = "";
            Path = GetPath();
            string fl = Path + "\\" + Keys;
            // FileExist either returns true or throws; it first creates the license file
            // containing the encrypted device ID.
            if (FileExist(Path, fl))
            {
                System.IO.FileInfo fl1 = new System.IO.FileInfo(fl);
                DateTime cr = fl1.CreationTime.Date;
                // The trial ends 31 days after the file's creation date, so a file created on day
                // 0 expires on day 31.
                DateTime f2 = cr.AddDays(31);
                string[] l1 = System.IO.File.ReadAllLines(fl);
                // Three lines means WriteKey has already appended a serial and a key.
                if (l1.Length == 3)
                {
                    string ID_1 = "";
                    string Serie1 = "";
                    string Key1 = "";
                    try
                    {
                        ID_1 = pwd.DecryptKey(l1[0]);
                        // The license must belong to the ID loaded by the constructor. The throw
                        // here is caught below, which keeps its message.
                        if (ID_1 != ID)
                        {
                            throw new ArgumentException("La licencia no corresponde al dispositivo instalado.");
                        }
                        Serie1 = pwd.DecryptKey(l1[1]);
                        Key1 = pwd.DecryptKey(l1[2]);
                        pwd = null;
                    }
                    catch (Exception ex1)
                    {
                        string msg = ex1.Message;
                        // Only the device-mismatch message survives, with "Licencia corrupta."
                        // appended; any other decryption failure becomes just "Licencia
                        // corrupta.".
                        if (!msg.Contains("dispositivo instalado"))
                        {
                            msg = "";
                        }
                        if (msg == string.Empty)
                        {
                            msg = "Licencia corrupta.";
                        }
                        else
                        {
                            msg += "\r\nLicencia corrupta.";
                        }
                        throw new ArgumentException(msg);
                    }
                    // Recomputes the key from serial and ID and compares it with the stored key.
                    if (!cSerial.ValidateKey(Serie1, ID_1, Key1))
                    {
                        throw new ArgumentException("Licencia inválida.");
                    }
                    Key = Key1;
                    Serial = Serie1;
                    ID = ID_1;
                    return 4;
                }

                // One or two lines: still in trial, so only the device ID on the first line is
                // used.
                string str1 = l1[0];
                str1 = pwd.DecryptKey(str1);
                if (ID == "")
                {
                    MyIDDevice_ = str1;
                }
                try
                {
                    if (str1 != "")
                    {
                        // Splits a 16-character ID into dashed groups for the form, e.g.
                        // "0123456789ABCDEF" becomes "0123-4567-89AB-CDEF". A shorter ID throws
                        // ArgumentOutOfRangeException, which is rethrown.
                        string p1 = str1.Substring(0, 4);
                        string p2 = str1.Substring(4, 4);
                        string p3 = str1.Substring(8, 4);
                        string p4 = str1.Substring(12, 4);
                        ID = p1 + "-" + p2 + "-" + p3 + "-" + p4;
                    }
                    int dialogSt = 0;
                    TimeSpan f21 = f2 - DateTime.Now;
                    decimal dt = Convert.ToDecimal(f21.TotalDays);
                    // Past the end date, the negative span is clamped to zero days.
                    if (dt <= 0) { dt = 0; }

                    // Math.Round on a decimal rounds halves to even: 12.6 days gives 13 and 12.5
                    // gives 12.
                    dt = Math.Round(dt, 0);
                    string titl1 = "";
                    if (dt > decimal.Zero)
                    {
                        titl1 = "¡Quedan " + dt.ToString() + " días de prueba!";
                    }
                    else
                    {
                        titl1 = "Versión de prueba vencida.";
                        // isEnd makes a cancelled form fatal below.
                        isEnd = true;
                    }
                    frmActive frm1 = new frmActive(title, header, titl1, isEnd, f2, ID);

                    // An accepted form writes the entered serial and key. A write failure throws
                    // with stLastError.
                    if (frm1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        dialogSt = 1;
                        if (!WriteKey(frm1.Key, frm1.Serial))
                        {
                            throw new ArgumentException(stLastError);
                        }
                    }
                    else
                    {
                        dialogSt = 2;
                    }
                    // After expiry the caller cannot continue without activating; during the
                    // trial, cancel returns 2.
                    if (isEnd && dialogSt == 2)
                    {
                        throw new ArgumentException("No se ha activado el producto");
                    }
                    frm1.Dispose();
                    frm1 = null;
                    return dialogSt;
                }
                catch (Exception)
                {
                    throw;
                }
            }
            else
            {
                throw new ArgumentException("Error desconocido.");
            }
        }

        /// <summary>
        /// Resolves to AppData\Windows\&lt;KeysFolder&gt;\System32.
        /// </summary>
        private string GetPath()
        {
            return AppPath + "\\" + KeysFolder + "\\" + AppFolder;
        }

        /// <summary>
        /// If the license file is missing, creates its directory and writes the encrypted
        /// MyIDDevice_, generating a fresh ID first when that field is empty.
        /// </summary>
        private bool FileExist(string Directory, string PathFile)
        {
            try
            {
                if (!System.IO.File.Exists(PathFile))
                {
                    DirectoryDataExist(Directory);
                    if (string.IsNullOrEmpty(MyIDDevice_.Trim()))
                    {
                        MyIDDevice_ = cSerial.GetDeviceID();
                    }
                    System.IO.File.WriteAllText(PathFile, pwd.EncryptKey(MyIDDevice_));
                }
                return true;
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void DirectoryDataExist(string Directory)
        {
            if (!System.IO.Directory.Exists(Directory))
            {
                System.IO.Directory.CreateDirectory(Directory);
            }
        }

        /// <summary>
        /// Appends the encrypted serial and then the key, so a one-line file becomes the three-line
        /// form ActiveSoft validates. Any error returns false and sets stLastError.
        /// </summary>
        public bool WriteKey(string Key, string Serie)
        {
            try
            {
                string fl = GetPath() + "\\" + Keys;
                string l1 = System.IO.File.ReadAllText(fl);
                string l2 = l1 + Environment.NewLine + pwd.EncryptKey(Serie) + Environment.NewLine + pwd.EncryptKey(Key);
                System.IO.File.WriteAllText(fl, l2);
                return true;
            }
            catch (Exception e)
            {
                stLastError = "Error al crear carpeta de aplicación. " + e.Message;
                return false;
            }
        }

        public string GetKey(Clave clv)
        {
            try
            {
                string fl = GetPath() + "\\" + Keys;
                if (!System.IO.File.Exists(fl))
                {
                    throw new ArgumentException("Archivo de clave no encontrado.");
                }
                string l1 = System.IO.File.ReadAllText(fl);
                if (l1 == "")
                {
                    throw new ArgumentException("Llave solicitada no encontrada.");
                }
                string[] ln = l1.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None);
                string f1 = "";
                switch (clv)
                {
                    case Clave.Key:
                        if (ln.Length < 3)
                        {
                            throw new ArgumentException("Llave no encontrada.");
                        }
                        f1 = ln[2];
                        break;
                    case Clave.Serie:
                        if (ln.Length < 2)
                        {
                            throw new ArgumentException("Llave no encontrada.");
                        }
                        f1 = ln[1];
                        break;
                    case Clave.ID:
                        if (ln.Length < 1)
                        {
                            throw new ArgumentException("Llave no encontrada.");
                        }
                        f1 = ln[0];
                        break;
                    default:
                        break;
                }
                f1 = pwd.DecryptKey(f1);
                return f1;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns a new random ID from cSerial on each call, not the stored one.
        /// </summary>
        public string GetDevice()
        {

            return cSerial.GetDeviceID();
        }

        public enum Clave
        {
            Key,
            Serie,
            ID
        }
    }
}
