/*
 * Sends one e-mail through SMTP, using the server, account, sender and default recipient fixed in
 * the constructor. Send builds the message from the subject, the body (HTML or plain text, chosen
 * by isHTML), BCC addresses and an optional attachment, then sends it with a client from Klient.
 * Any exception is turned into a false result with its text in ErrMsg. SendTest fills in the
 * fields and sends to the default recipient, and IsValid checks an address on its own.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Mail;

namespace emoToolKit.ERP
{
    /// <summary>
    /// Wiadomość e-mail wysyłana przez serwer SMTP z ustawień SMTP programu
    /// (host, port, użytkownik, hasło, nadawca, SSL/TLS).
    /// </summary>
    public class email
    {
        /// <summary>Załącznik: nazwa pliku i treść.</summary>
        public class AttachFile
        {
            public string FileName { get; set; }
            public byte[] Content { get; set; }
        }

        /// <summary>
        /// These settings are read-only after construction. To is used whenever Send gets a blank
        /// recipient.
        /// </summary>
        private readonly string Pwd;
        private readonly string User;
        private readonly string Mail;
        private readonly string Host;
        private readonly string To;
        private readonly bool SSL;
        private readonly bool TLS;
        private readonly int Port;

        public string Subject { get; set; } = string.Empty;
        public string Body { get; set; } = string.Empty;
        public string HTML { get; set; } = string.Empty;
        /// <summary>Treść w HTML (pole HTML) zamiast tekstu (pole Body).</summary>
        public bool isHTML { get; set; }
        /// <summary>Ukryte kopie: adresy oddzielone przecinkami lub średnikami.</summary>
        public string BCC { get; set; } = string.Empty;
        /// <summary>Opis błędu ostatniej wysyłki; pusty po udanej.</summary>
        public string ErrMsg { get; private set; } = string.Empty;

        public email(string pwd, string user, string mail, string host, string to, bool ssl, bool tls, int port)
        {
            Pwd = pwd;
            User = user;
            Mail = mail;
            Host = host;
            To = to;
            SSL = ssl;
            TLS = tls;
            Port = port;
        }

        /// <summary>Sprawdza składnię adresu e-mail.</summary>
        public static bool IsValid(string adres)
        {
            if (string.IsNullOrWhiteSpace(adres))
                return false;
            try
            {
                var a = new MailAddress(adres.Trim());
                return a.Address == adres.Trim() && a.Host.Contains(".");
            }
            catch (FormatException)
            {
                return false;
            }
        }

        /// <summary>
        /// Wysyła wiadomość do adresów do (oddzielonych przecinkami lub średnikami; gdy puste,
        /// do adresu z ustawień). Zwraca false i opis w ErrMsg, gdy się nie udało.
        /// </summary>
        public bool Send(string to, AttachFile attach = null)
        {
            // Cleared first so that ErrMsg always describes the latest call only.
            ErrMsg = string.Empty;
            try
            {
                using (var message = new MailMessage())
                {
                    // The sender is Mail, or User when Mail is blank. If both are blank,
                    // MailAddress throws and Send returns false.
                    message.From = new MailAddress(string.IsNullOrWhiteSpace(Mail) ? User : Mail);
                    foreach (string a in Adresy(string.IsNullOrWhiteSpace(to) ? To : to))
                        message.To.Add(a);
                    foreach (string a in Adresy(BCC))
                        message.Bcc.Add(a);
                    // BCC addresses alone are not enough. The exception is caught below and ends
                    // as false with this message in ErrMsg.
                    if (message.To.Count == 0)
                        throw new InvalidOperationException("Brak adresu odbiorcy.");
                    message.Subject = Subject ?? string.Empty;
                    message.IsBodyHtml = isHTML;
                    message.Body = isHTML ? (HTML ?? string.Empty) : (Body ?? string.Empty);
                    message.BodyEncoding = System.Text.Encoding.UTF8;
                    message.SubjectEncoding = System.Text.Encoding.UTF8;
                    // Skipped when Content is null. The stream goes to the Attachment and is
                    // disposed together with the message.
                    if (attach != null && attach.Content != null)
                        message.Attachments.Add(new Attachment(new MemoryStream(attach.Content), attach.FileName ?? "zalacznik"));

                    using (SmtpClient client = Klient())
                        client.Send(message);
                }
                return true;
            }
            catch (Exception ex)
            {
                // The inner exception text is appended, because SmtpException often carries the
                // underlying connection or login cause there.
                ErrMsg = ex.InnerException != null ? ex.Message + " " + ex.InnerException.Message : ex.Message;
                return false;
            }
        }

        /// <summary>Wysyła wiadomość testową o treści tresc na adres z ustawień; wynik w ErrMsg.</summary>
        public void SendTest(string tresc)
        {
            Subject = "Test";
            Body = tresc;
            isHTML = false;
            // The result of Send is discarded; callers check ErrMsg. A blank To gives the "missing
            // recipient" error.
            Send(To);
        }

        private SmtpClient Klient()
        {
            // A port of zero or less falls back to 465 when SSL is set, otherwise 25. For example,
            // TLS on, SSL off and port 0 gives port 25 with EnableSsl true.
            var client = new SmtpClient(Host, Port > 0 ? Port : (SSL ? 465 : 25))
            {
                EnableSsl = SSL || TLS,
                DeliveryMethod = SmtpDeliveryMethod.Network
            };
            // Explicit credentials are set only when User is non-empty; otherwise the client keeps
            // its default credential settings.
            if (!string.IsNullOrEmpty(User))
            {
                client.UseDefaultCredentials = false;
                client.Credentials = new NetworkCredential(User, Pwd);
            }
            return client;
        }

        private static string[] Adresy(string lista)
        {
            if (string.IsNullOrWhiteSpace(lista))
                return new string[0];
            return lista.Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
