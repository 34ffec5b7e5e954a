/*
 * Tests configuration, cipher, connection list and mail pieces on their own, without the main
 * window. GlobalConfig is checked against a fresh base: first its stored keys are read, then
 * values are saved and updated, and a second instance must read them back decrypted. The password
 * cipher must round-trip its own text and throw on anything else. Connection definitions written
 * to a temporary folder must be visible to new cConections instances of the same database type and
 * disappear after deletion. Mail must deliver an attachment to the local Smtp helper and fail with
 * an error text when nothing is listening.
 */
using System;
using System.IO;
using System.Net.Mail;
using eConnections;
using welviza.engine;
using welviza.engine.fael;
using Welviza.Driver;
using Xunit;

namespace fael.Tests
{
    public class ConfiguracionTests
    {
        [Fact]
        public void GlobalConfig_GuardaYLeeClaves()
        {
            Driver driver = Datos.Base();
            password pwd = new password();
            GlobalConfig global = new GlobalConfig(driver, pwd, "http://127.0.0.1:1/");
            // These are the values a freshly created base already holds, read back and decrypted
            // by the constructor.
            Assert.Equal("4.0", global.Version);
            Assert.Equal(1, global.Emisor);
            Assert.Equal("pruebas123", global.TimbrePWD);
            Assert.Equal("correo", global.PWD);

            // Saving the same key twice checks both cases: the first save creates the value and
            // the second replaces it.
            Assert.True(global.save("0x0099", "nuevo"), global.stLastError);
            Assert.Equal("nuevo", global.GetValue("0x0099"));
            Assert.True(global.save("0x0099", "cambiado"), global.stLastError);
            Assert.Equal("cambiado", global.GetValue("0x0099"));

            // The mail password and the stamping password use two different ciphers, so each is
            // encrypted with its own scheme before saving.
            Assert.True(global.save(GlobalConfig.Code_PWD, pwd.EncryptKey("secreto")), global.stLastError);
            Assert.True(global.save(GlobalConfig.Code_TimbrePWD, AppSecurity.Encriptar("pac123")), global.stLastError);
            // A new instance reads the keys from the base again, so this checks the stored
            // encrypted values rather than anything cached.
            GlobalConfig otra = new GlobalConfig(driver, pwd, "");
            Assert.Equal("secreto", otra.PWD);
            Assert.Equal("pac123", otra.TimbrePWD);
        }

        [Fact]
        public void Password_RechazaTextoAjeno()
        {
            password pwd = new password();
            // The "ñ" round trip checks that non-ASCII text survives encryption and decryption.
            Assert.Equal("clave ñ", pwd.DecryptKey(pwd.EncryptKey("clave ñ")));
            // Text made by the other cipher, and text that is not Base64, must both throw instead
            // of decrypting to garbage.
            Assert.ThrowsAny<Exception>(() => pwd.DecryptKey(AppSecurity.Encriptar("clave")));
            Assert.ThrowsAny<Exception>(() => pwd.DecryptKey("no es base64"));
        }

        [Fact]
        public void Conexiones_SeConservanYSeEliminan()
        {
            // A unique temporary folder keeps each run's connection file apart from other runs.
            string carpeta = Path.Combine(Path.GetTempPath(), "fael_cnn_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(carpeta);
            cConections c = new cConections("FaEl", cConections.TypeDB.SQLite, carpeta);
            Assert.True(c.createConnection("AAA010101AAA - Uno", "", "", "", "AAA010101AAA", false));

            // A second instance on the same folder sees the connection, so the definition was
            // persisted and not only held in memory.
            cConections otra = new cConections("FaEl", cConections.TypeDB.SQLite, carpeta);
            Assert.Equal(new[] { "AAA010101AAA - Uno" }, otra.getNamesConection());
            // The Firebird list is empty because connections are listed per database type.
            Assert.Empty(new cConections("FaEl", cConections.TypeDB.Firebird, carpeta).getNamesConection());
            // Loading the connection fills its properties, and sDataBase is the database argument
            // given at creation.
            Assert.True(otra.getValueStringConection("AAA010101AAA - Uno"));
            Assert.Equal("AAA010101AAA", otra.sDataBase);

            Assert.True(otra.deleteNode("AAA010101AAA - Uno"));
            // A fresh instance is used to confirm the deletion was written, not just dropped from
            // memory.
            Assert.False(new cConections("FaEl", cConections.TypeDB.SQLite, carpeta).connectionExist("AAA010101AAA - Uno"));
        }

        [Fact]
        public void Mail_EntregaConAdjuntoYFallaSinServidor()
        {
            string adjunto = Path.Combine(Path.GetTempPath(), "factura_" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(adjunto, "<cfdi/>");
            // The local Smtp helper listens on its own port and records what it receives;
            // disposing it at the end of the block stops it.
            using (Smtp smtp = new Smtp())
            {
                Mail mi = new Mail();
                Assert.True(mi.ConfigurarSMTP("facturas@example.com", "correo", "127.0.0.1", smtp.Puerto, false, false), mi.stLastError);
                Assert.True(mi.send("cliente@example.com", "facturas@example.com", "", "Factura A1", "Su factura", false, "", MailPriority.Normal, new[] { adjunto }), mi.stLastError);
                // The received text is looked up by the attachment file name, and it must contain
                // both the subject header and that name.
                string recibido = smtp.Recibido(Path.GetFileName(adjunto));
                Assert.Contains("Subject: Factura A1", recibido);
                Assert.Contains(Path.GetFileName(adjunto), recibido);
            }
            Mail sin = new Mail();
            // Configuring succeeds even with no server; the failure only shows up at send time.
            Assert.True(sin.ConfigurarSMTP("facturas@example.com", "", "127.0.0.1", Smtp.PuertoLibre(), false, false));
            // The port from PuertoLibre has no listener, so send must return false and leave an
            // error text.
            Assert.False(sin.send("cliente@example.com", "facturas@example.com", "", "x", "x", false, "", MailPriority.Normal, null));
            Assert.False(string.IsNullOrEmpty(sin.stLastError));
        }
    }
}
