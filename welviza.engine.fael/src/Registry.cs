/*
 * Reads and writes string preferences under HKEY_CURRENT_USER\Software\app\node through
 * Microsoft.Win32.Registry. Reading never creates the key, while writing creates it when it is
 * missing.
 */
namespace welviza.engine.fael
{
    /// <summary>
    /// Preferencias del usuario en el registro (HKCU\Software\&lt;app&gt;\&lt;nodo&gt;); Mono lo guarda
    /// en la carpeta del usuario.
    /// </summary>
    public static class Registry
    {
        public static string getValue(string app, string node, string key, string defaultValue)
        {
            using (Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\" + app + "\\" + node))
            {
                // A missing key or value returns defaultValue. Any stored value comes back through
                // ToString, so a DWORD 5 reads as "5".
                object valor = rk == null ? null : rk.GetValue(key);
                return valor == null ? defaultValue : valor.ToString();
            }
        }

        public static void setValue(string app, string node, string key, string value)
        {
            // A null value is stored as an empty string.
            using (Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\" + app + "\\" + node))
                rk.SetValue(key, value ?? "");
        }
    }
}
