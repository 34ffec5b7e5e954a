/*
 * Collects static helpers for the forms. They cover message boxes titled with the application
 * name, key-press and money-text checks, and driver-backed combo binding and lookups for
 * countries, states and municipalities. There are also UTF-8 Base64 conversion, enum Description
 * lookup and a generic RFC check. The driver-backed methods turn a null result, and for lookups
 * also DBNull, into an ArgumentException with the driver's LastError. They rethrow every
 * exception, so none of them returns false.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Welviza.Driver;
using System.Data;
using Welviza.Driver.Core;
using System.Reflection;
using System.ComponentModel;

namespace welviza.engine.fael
{
    public class cFunctions
    {
        public static void msg(string mensaje, MessageBoxIcon icon)
        {
            MessageBox.Show(mensaje, cConfig.ApplicationName, MessageBoxButtons.OK, icon);
        }

        public static bool Confirm(string mensaje)
        {
            // Returns true only when the user picks Yes; closing the box counts as No.
            if (MessageBox.Show(mensaje, cConfig.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) { return true; }
            return false;
        }

        /// <summary>
        /// Extension de validacion para campos de texto tipo numeros
        /// </summary>
        /// <param name="e">Caracter a validar</param>
        /// <param name="validardecimal">Validar si es un valor decimal</param>
        /// <param name="value">Texto actual del campo</param>
        public static bool isNumberOrValid(char e, bool validardecimal, string value)
        {
            // char.IsNumber accepts any Unicode numeric character, not only 0-9. Backspace (char
            // 8) passes so deleting still works. A dot passes only when validardecimal is set and
            // value has none yet, so value "12.5" with '.' gives false; value must not be null on
            // that path.
            if (char.IsNumber(e)) return true;
            if (e == (char)8) return true; //BackSpace allow it
            if (validardecimal && e == '.') { if (value.Contains(".")) return false; return true; }
            return false;

        }

        public static decimal getMoney(string cadena)
        {
            try
            {
                // foreach walks the original string while each Replace builds a new one, so every
                // character that is not numeric, '.' or '-' is removed. For example, "$ 1,234.50"
                // becomes "1234.50" and then 1234.50.
                foreach (char c in cadena)
                {
                    if (!char.IsNumber(c))
                    {
                        if (c != '.' && c != '-') { cadena = cadena.Replace(c.ToString(), ""); }
                    }
                }
                // Parsing uses the current culture, and an empty result or a misplaced '-' throws
                // FormatException.
                return Convert.ToDecimal(cadena);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static bool GetPaises(Welviza.Driver.Driver driver, ComboBox cmb)
        {
            try
            {
                DataTable dt = driver.DataTable("qryGetPaises");
                if (dt == null) { throw new ArgumentException(driver.LastError); }
                // Here the DataSource is bound before the display and value columns are named.
                cmb.DataSource = dt;
                cmb.DisplayMember = "descripcion";
                cmb.ValueMember = "sys_pk";

                dt = null;
                return true;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static bool GetEstados(Welviza.Driver.Driver driver, ComboBox cmb, int pkpais)
        {
            try
            {
                Parameters ps = new Parameters();
                ps.Add("pkpais", pkpais);
                DataTable dt = driver.DataTable("qryCmbGetEstados", ps);
                ps = null;
                if (dt == null) { throw new ArgumentException(driver.LastError); }
                // The columns are named before DataSource is set, so they are already in place
                // when the filtered list binds.
                cmb.DisplayMember = "descripcion";
                cmb.ValueMember = "sys_pk";
                cmb.DataSource = dt;
                dt = null;
                return true;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static bool GetMunicipios(Welviza.Driver.Driver driver, ComboBox cmb, int pkestado)
        {
            try
            {
                Parameters ps = new Parameters();
                ps.Add("pkestado", pkestado);
                // Same binding as GetEstados, filtered by the state key.
                DataTable dt = driver.DataTable("qryCmbGetMunicipios", ps);
                ps = null;
                if (dt == null) { throw new ArgumentException(driver.LastError); }
                cmb.DisplayMember = "descripcion";
                cmb.ValueMember = "sys_pk";
                cmb.DataSource = dt;
                dt = null;
                return true;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static string GetPaiseBySys_PK(Welviza.Driver.Driver driver, int sys_pk)
        {
            try
            {
                Parameters ps = new Parameters();
                ps.Add("pk", sys_pk);
                object obj = driver.Scalar("qryDescPais", ps);
                ps = null;
                if (obj == null || obj == DBNull.Value) { throw new ArgumentException(driver.LastError); }
                return obj.ToString();
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static string GetCodePaiseBySys_PK(Welviza.Driver.Driver driver, int sys_pk)
        {
            try
            {
                Parameters ps = new Parameters();
                ps.Add("pk", sys_pk);
                object obj = driver.Scalar("qryCodigoPais", ps);
                ps = null;
                if (obj == null || obj == DBNull.Value) { throw new ArgumentException(driver.LastError); }
                return obj.ToString();
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static int GetPkPaiseByDescrOrClv(Welviza.Driver.Driver driver, string param)
        {
            try
            {
                Parameters ps = new Parameters();
                ps.Add("pParam", param);
                // Resolves a country key from text matched by qryPaisDescrClv; a non-numeric
                // scalar makes Convert.ToInt32 throw.
                object obj = driver.Scalar("qryPaisDescrClv", ps);
                ps = null;
                if (obj == null || obj == DBNull.Value) { throw new ArgumentException(driver.LastError); }
                return Convert.ToInt32(obj);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static string GetEstadoBySys_PK(Welviza.Driver.Driver driver, int sys_pk)
        {
            try
            {
                Parameters ps = new Parameters();
                ps.Add("pk", sys_pk);
                object obj = driver.Scalar("qryDescEstado", ps);
                ps = null;
                if (obj == null || obj == DBNull.Value) { throw new ArgumentException(driver.LastError); }
                return obj.ToString();
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static string GetMunicipioBySys_PK(Welviza.Driver.Driver driver, int sys_pk)
        {
            try
            {
                Parameters ps = new Parameters();
                ps.Add("pk", sys_pk);
                object obj = driver.Scalar("qryDescMunicipio", ps);
                ps = null;
                if (obj == null || obj == DBNull.Value) { throw new ArgumentException(driver.LastError); }
                return obj.ToString();
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static string ToBase64(string xmlpath)
        {
            // ReadAllText detects a byte-order mark and otherwise assumes UTF-8. The text is
            // re-encoded as UTF-8 without a mark before conversion.
            return Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(System.IO.File.ReadAllText(xmlpath)));
        }

        public static string ToBase64String(string value)
        {
            return Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(value));
        }

        public static string FromBase64(string base64)
        {
            // Invalid Base64 text throws FormatException; the bytes are always decoded as UTF-8.
            byte[] data = Convert.FromBase64String(base64);
            return System.Text.Encoding.UTF8.GetString(data);
        }

        public static string GetDescription(object enumValue)
        {
             // Finds the enum field named by ToString, so VersionCFD.Version40 gives "4.0". An
             // undefined value has no such field, and a member without the attribute returns "".
             FieldInfo fi = enumValue.GetType().GetField(enumValue.ToString());

             if (null != fi)
             {
                 object[] attrs = fi.GetCustomAttributes(typeof(DescriptionAttribute), true);
                 if (attrs != null && attrs.Length > 0)
                 return ((DescriptionAttribute)attrs[0]).Description;
             }
             return "";
        }

        public static bool isRFCGeneric(string rfc)
        {
            // Both sides are upper-cased, so case does not matter; a null rfc throws.
            return (rfc.ToUpper() == "XAXX010101000" || rfc.ToUpper() == "XEXX010101000");
        }
    }
}
