/*
 * Sends mail over SMTP with System.Net.Mail. ConfigurarSMTP builds one SmtpClient and keeps it in
 * a field, and send reuses it for each message, so ConfigurarSMTP must succeed before send is
 * called. Neither method throws to its caller: each catches any exception, stores its message in
 * stLastError and returns false. A later success does not clear stLastError.
 */
using System;
using System.Net;
using System.Net.Mail;

namespace welviza.engine
{
    /// <summary>
    /// Envío de correo por SMTP (System.Net.Mail) con la cuenta de la configuración general.
    /// </summary>
    public class Mail
    {
        /// <summary>
        /// Null until ConfigurarSMTP succeeds. A later failed call throws before this field is
        /// assigned, so the previous client stays in place.
        /// </summary>
        private SmtpClient smtp;

        public string stLastError { get; private set; }

        public bool ConfigurarSMTP(string user, string pwd, string host, int port, bool enableSsl, bool useDefaultCredentials)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(host))
                    throw new ArgumentException("No se ha configurado el servidor de correo saliente (SMTP).");
                if (port <= 0)
                    throw new ArgumentException("El puerto del servidor de correo no es válido.");
                smtp = new SmtpClient(host, port);
                smtp.EnableSsl = enableSsl;
                smtp.UseDefaultCredentials = useDefaultCredentials;
                // Credentials are set only when default credentials are off and a password is
                // given. With an empty password the client keeps no explicit credentials.
                if (!useDefaultCredentials && !string.IsNullOrEmpty(pwd))
                    smtp.Credentials = new NetworkCredential(user, pwd);
                // Timeout is in milliseconds, so a Send that waits longer than 30 seconds fails
                // and is reported through stLastError.
                smtp.Timeout = 30000;
                return true;
            }
            catch (Exception ex)
            {
                stLastError = ex.Message;
                return false;
            }
        }

        /// <param name="to">Destinatarios separados por coma o punto y coma.</param>
        /// <param name="cc">Copias, separadas por coma o punto y coma.</param>
        public bool send(string to, string from, string fromName, string subject, string body, bool isHtml, string cc, MailPriority priority, string[] attachments)
        {
            try
            {
                if (smtp == null)
                    throw new InvalidOperationException("No se ha configurado el servidor de correo saliente (SMTP).");
                using (MailMessage msg = new MailMessage())
                {
                    // A null or blank display name falls back to the from address itself.
                    msg.From = new MailAddress(from, string.IsNullOrWhiteSpace(fromName) ? from : fromName);
                    // A null list adds nobody, and consecutive separators produce no entry. An
                    // entry made only of spaces reaches Add as an empty string, which throws and
                    // makes the whole send return false.
                    foreach (string d in (to ?? "").Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
                        msg.To.Add(d.Trim());
                    foreach (string d in (cc ?? "").Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
                        msg.CC.Add(d.Trim());
                    msg.Subject = subject;
                    msg.Body = body;
                    msg.IsBodyHtml = isHtml;
                    msg.Priority = priority;
                    if (attachments != null)
                        foreach (string archivo in attachments)
                            msg.Attachments.Add(new Attachment(archivo));
                    smtp.Send(msg);
                }
                return true;
            }
            catch (Exception ex)
            {
                // Both the outer exception message and, when present, the inner one are kept, so a
                // cause wrapped inside SmtpException is reported too.
                stLastError = "Error al enviar el correo. " + ex.Message + (ex.InnerException == null ? "" : " " + ex.InnerException.Message);
                return false;
            }
        }
    }
}
