namespace ZallaFen
{
    // The web mail providers the settings choose from (the ini stores GMAIL 1, HOTMAIL 2, YAHOO 3).
    public class SmtpMailMessage
    {
        public enum MailProvider
        {
            Gmx = 0,
            GMAIL = 1,
            HOTMAIL = 2,
            YAHOO = 3,
            Gmail = GMAIL,
            Outlook = HOTMAIL
        }
    }
}
