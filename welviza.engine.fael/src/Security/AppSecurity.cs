/*
 * Encrypts and decrypts a string with AES in CBC mode with PKCS7 padding. Both methods build the
 * cipher through Crear, so they derive the same 256-bit key, the SHA-256 hash of a constant
 * phrase. Encriptar puts a fresh random IV in front of the ciphertext and Base64-encodes the
 * result, and Decriptar expects exactly that layout.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace welviza.engine.fael
{
    /// <summary>
    /// Cifrado de la contraseña del PAC (cfgMain 0x0014): AES con vector aleatorio al inicio, en Base64.
    /// </summary>
    public static class AppSecurity
    {
        private const string Frase = "welviza.engine.fael.AppSecurity";

        public static string Encriptar(string texto)
        {
            using (Aes aes = Crear())
            {
                // A new IV on every call makes two encryptions of the same text produce different
                // output.
                aes.GenerateIV();
                byte[] entrada = Encoding.UTF8.GetBytes(texto);
                byte[] cifrado = aes.CreateEncryptor().TransformFinalBlock(entrada, 0, entrada.Length);
                // Layout is 16 IV bytes followed by the ciphertext. For example, a 5-byte text
                // pads to one 16-byte block, giving 32 bytes before Base64.
                byte[] salida = new byte[aes.IV.Length + cifrado.Length];
                aes.IV.CopyTo(salida, 0);
                cifrado.CopyTo(salida, aes.IV.Length);
                return Convert.ToBase64String(salida);
            }
        }

        public static string Decriptar(string texto)
        {
            byte[] entrada = Convert.FromBase64String(texto);
            using (Aes aes = Crear())
            {
                // 16 is the AES block and IV size, matching what Encriptar wrote first. Input
                // shorter than 16 bytes makes Array.Copy throw, and the exception is not caught
                // here.
                byte[] iv = new byte[16];
                Array.Copy(entrada, iv, iv.Length);
                aes.IV = iv;
                return Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(entrada, iv.Length, entrada.Length - iv.Length));
            }
        }

        private static Aes Crear()
        {
            Aes aes = Aes.Create();
            using (SHA256 sha = SHA256.Create())
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(Frase));
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            return aes;
        }
    }
}
