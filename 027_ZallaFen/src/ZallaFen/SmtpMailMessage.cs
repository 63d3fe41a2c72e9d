/*
 * Sends one mail through the chosen provider's SMTP server on port 587 with SSL, logging on with
 * the stored login and password; the login is also the sender address. Host maps the provider to a
 * server name. SendMail builds a fresh message and client for each call and disposes both after
 * the single send, and AddAll splits the recipient lists.
 */
using System.Net;
using System.Net.Mail;

namespace ZallaFen
{
    // A mail sent over the SMTP server of a web mail provider (the ini stores GMAIL 1, HOTMAIL 2, YAHOO 3), logged on with the user's account.
    public class SmtpMailMessage
    {
        public enum MailProvider
        {
            Gmx = 0,
            GMAIL = 1,
            HOTMAIL = 2,
            YAHOO = 3,
            /// <summary>
            /// Gmail and Outlook share the numbers of GMAIL and HOTMAIL, so they give the same
            /// host.
            /// </summary>
            Gmail = GMAIL,
            Outlook = HOTMAIL
        }

        private readonly string msLogin;
        private readonly string msPassword;
        private readonly MailProvider mProvider;

        public SmtpMailMessage(string login, string password, MailProvider provider)
        {
            msLogin = login ?? "";
            msPassword = password ?? "";
            mProvider = provider;
        }

        public string Host
        {
            get
            {
                switch (mProvider)
                {
                    case MailProvider.GMAIL: return "smtp.gmail.com";
                    case MailProvider.HOTMAIL: return "smtp-mail.outlook.com";
                    case MailProvider.YAHOO: return "smtp.mail.yahoo.com";
                    // Gmx (0) and any number not named in the enum reach this branch.
                    default: return "mail.gmx.net";
                }
            }
        }

        // Recipients separated by ";" or ","; empty attachment entries are skipped. A body with HTML tags goes as HTML.
        public void SendMail(string to, string cc, string bcc, string subject, string body, string[] attachments)
        {
            using (MailMessage msg = new MailMessage())
            using (SmtpClient smtp = new SmtpClient(Host, 587) { EnableSsl = true, Credentials = new NetworkCredential(msLogin, msPassword) })
            {
                // An empty login makes MailAddress throw here, before any connection is made.
                msg.From = new MailAddress(msLogin);
                AddAll(msg.To, to);
                AddAll(msg.CC, cc);
                AddAll(msg.Bcc, bcc);
                msg.Subject = subject ?? "";
                msg.Body = body ?? "";
                // Only the markers <html or <body, in any case, switch the body to HTML; a body
                // with just <b>bold</b> goes as plain text.
                msg.IsBodyHtml = msg.Body.IndexOf("<html", System.StringComparison.OrdinalIgnoreCase) >= 0 || msg.Body.IndexOf("<body", System.StringComparison.OrdinalIgnoreCase) >= 0;
                if (attachments != null)
                    foreach (string a in attachments)
                        if (!string.IsNullOrEmpty(a))
                            msg.Attachments.Add(new Attachment(a));
                smtp.Send(msg);
            }
        }

        private static void AddAll(MailAddressCollection list, string addresses)
        {
            foreach (string a in (addresses ?? "").Split(';', ','))
                if (a.Trim() != "")
                    list.Add(a.Trim());
        }
    }
}
