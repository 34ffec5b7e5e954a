/*
 * Derives license keys from a serial and a device ID, and builds random serials and device IDs
 * from GUIDs. GetSerialKey encrypts four 4-character groups taken from the serial and ID with
 * TripleDES. From each Base64 result it keeps four letters or digits, giving a 16-character
 * uppercase key. The static ValidateKey makes an instance with the verification constant and
 * compares the given key with the derived one, ignoring case.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace fael.License
{
    public class cSerial
    {
        /// <summary>
        /// Instances can only be built by passing exactly this value to the constructor.
        /// </summary>
        private const string MyKey = "-VERIFICATION_CODE_PLACEHOLDER";
        /// <summary>
        /// Hashed with MD5 in EncryptKey to form the TripleDES key.
        /// </summary>
        private const string CodifyKey = "CODIFY_KEY_PLACEHOLDER";
        public string stLastError { get; set; }

        /// <summary>
        /// Clave para crear número de serie
        /// </summary>
        /// <param name="_Key">Clave al constructor</param>
        public cSerial(string _Key)
        {
            try
            {
                // A mismatch records the message in stLastError and rethrows it.
                if (MyKey != _Key)
                {
                    throw new ArgumentException("Código de verificación incorrecto.");
                }
            }
            catch (Exception ex)
            {
                stLastError = ex.Message;
                throw;
            }
        }

        /// <summary>
        /// Recibe el prefijo y obtiene el número de serie del dispositivo.
        /// </summary>
        /// <param name="prefix">Prefijo de número de serie</param>
        public string GetSerialDevice(string prefix)
        {
            try
            {
                // Result is the prefix plus the first 12 hex digits of a new GUID, uppercased. A
                // 4-character prefix therefore yields the 16 characters GetSerialKey splits.
                Guid guid = System.Guid.NewGuid();
                string Id = guid.ToString().Replace("-", "");
                Id = Id.Substring(0, 12);
                return (prefix + Id).ToUpper();
            }
            catch (Exception)
            {
                throw;
            }
        }

        public static string GetDeviceID()
        {
            try
            {
                Guid guid = System.Guid.NewGuid();
                // A GUID without dashes has 32 hex digits; the first 16, uppercased, match the
                // four-group format that ActiveSoft and GetSerialKey split.
                return guid.ToString().Replace("-", "").Substring(0, 16).ToUpper();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Valida la llave con el número de serie y el ID del dispositivo
        /// </summary>
        /// <param name="Serie">Número de serie</param>
        /// <param name="ID">ID de dispositivo</param>
        /// <param name="Key">Llave</param>
        /// <returns>True si la llave corresponde con los datos proporcionados</returns>
        public static bool ValidateKey(string Serie, string ID, string Key)
        {
            try
            {
                bool RV = false;
                cSerial cS = new cSerial(MyKey);
                // GetSerialKey throws for a serial or ID shorter than 16 characters, and that
                // exception reaches the caller.
                if (Key.ToLower() == cS.GetSerialKey(Serie, ID).ToLower())
                {
                    RV = true;
                }
                else
                {
                    RV = false;
                }
                cS = null;
                return RV;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public string GetSerialKey(string Serial, string ID)
        {
            try
            {
                string s1 = Serial.Substring(0, 4);
                string s2 = Serial.Substring(4, 4);
                string s3 = Serial.Substring(8, 4);
                string s4 = Serial.Substring(12, 4);
                string id1 = ID.Substring(0, 4);
                string id2 = ID.Substring(4, 4);
                string id3 = ID.Substring(8, 4);
                string id4 = ID.Substring(12, 4);

                // Only serial groups 1 and 2 and ID groups 2 and 4 feed the key, in this
                // interleaved order.
                string rr1 = EncryptKey(s1);
                string rr2 = EncryptKey(id2);
                string rr3 = EncryptKey(s2);
                string rr4 = EncryptKey(id4);
                string RV1 = this.ValidateKey(rr1) + this.ValidateKey(rr2) + this.ValidateKey(rr3) + this.ValidateKey(rr4);
                RV1 = RV1.ToUpper();
                return RV1;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Collects letters and digits until it has four. With fewer, it doubles the string until
        /// it reaches four and takes the first four, e.g. "abc" becomes "abcabc" and then "abca". A
        /// 4-byte input encrypts to one 8-byte block, which is 12 Base64 characters.
        /// </summary>
        private string ValidateKey(string Key)
        {
            try
            {
                string cadena = "";
                string sValidos = Key;

                for (int pos = 0; pos < sValidos.Length; pos++)
                {
                    char letra = sValidos[pos];
                    if (char.IsLetter(letra) ||
                        char.IsNumber(letra)) { cadena += letra; }

                    if (cadena.Length == 4) { break; }
                }
                if (cadena.Length < 4)
                {
                    while (cadena.Length < 4)
                    {
                        cadena += cadena;
                    }
                }
                sValidos = cadena.Substring(0, 4);
                return sValidos;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// The same input always produces the same output: the key is fixed, ECB uses no IV, and
        /// PKCS7 padding is deterministic. This is what lets ValidateKey recompute and compare a
        /// key. MD5 yields 16 bytes, which TripleDES uses as a two-part key.
        /// </summary>
        private string EncryptKey(string cadena)
        {
            byte[] Key;
            byte[] inputBytes = Encoding.UTF8.GetBytes(cadena);
            MD5CryptoServiceProvider hash = new MD5CryptoServiceProvider();
            Key = hash.ComputeHash(Encoding.UTF8.GetBytes(CodifyKey));
            hash.Clear();
            TripleDESCryptoServiceProvider tripleDes = new TripleDESCryptoServiceProvider();
            tripleDes.Key = Key;
            tripleDes.Mode = CipherMode.ECB;
            tripleDes.Padding = PaddingMode.PKCS7;
            byte[] resultado = tripleDes.CreateEncryptor().TransformFinalBlock(inputBytes, 0, inputBytes.Length);
            tripleDes.Clear();
            return Convert.ToBase64String(resultado, 0, resultado.Length);
        }
    }
}
