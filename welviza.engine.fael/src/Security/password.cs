/*
 * Reversibly encrypts strings with TripleDES in ECB mode with PKCS7 padding, using the MD5 hash of
 * a constant as the 16-byte key and Base64 for the output. EncryptKey prepends a marker to the
 * plain text before encrypting. DecryptKey strips that marker and throws a CryptographicException
 * when the decrypted text does not start with it.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace welviza.engine
{
    /// <summary>
    /// Cifrado reversible de los secretos guardados (contraseñas de cfgMain, archivos de licencia):
    /// TripleDES con llave MD5, en Base64. DecryptKey rechaza el texto que no cifró esta clase.
    /// </summary>
    public class password
    {
        private const string Llave = "welviza.engine.password";
        /// <summary>
        /// Prefix that lets DecryptKey tell this class's output apart from other Base64 input.
        /// </summary>
        private const string Marca = "@";

        public string EncryptKey(string cadena)
        {
            // For example, "abc" becomes the 4 bytes of "@abc", which pad to one 8-byte block, so
            // the result is 12 Base64 characters.
            byte[] entrada = Encoding.UTF8.GetBytes(Marca + cadena);
            using (TripleDES des = Crear())
            {
                byte[] resultado = des.CreateEncryptor().TransformFinalBlock(entrada, 0, entrada.Length);
                return Convert.ToBase64String(resultado);
            }
        }

        public string DecryptKey(string cadena)
        {
            // Invalid Base64 throws FormatException here, and a byte length that is not a multiple
            // of 8 fails in TransformFinalBlock. Neither exception is caught, so callers receive
            // them.
            byte[] entrada = Convert.FromBase64String(cadena);
            using (TripleDES des = Crear())
            {
                string texto = Encoding.UTF8.GetString(des.CreateDecryptor().TransformFinalBlock(entrada, 0, entrada.Length));
                if (!texto.StartsWith(Marca, StringComparison.Ordinal))
                    throw new CryptographicException("El texto no fue cifrado por esta aplicación.");
                return texto.Substring(Marca.Length);
            }
        }

        private static TripleDES Crear()
        {
            TripleDES des = TripleDES.Create();
            using (MD5 md5 = MD5.Create())
                des.Key = md5.ComputeHash(Encoding.UTF8.GetBytes(Llave));
            // ECB encrypts each 8-byte block on its own, so equal texts always give equal output.
            des.Mode = CipherMode.ECB;
            des.Padding = PaddingMode.PKCS7;
            return des;
        }
    }
}
