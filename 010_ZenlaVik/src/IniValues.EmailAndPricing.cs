/*
 * Exposes application settings as typed properties, each backed by one key in the INI store held
 * in mclsIniFileHandler. Category, Description, DisplayName and Browsable attributes arrange them
 * for a property grid. Every getter reads its key with a fallback literal and converts the stored
 * object to the property type, and every setter converts back and writes the same key; nothing is
 * cached, so each read goes back to the store. Enum settings are stored as small integers and
 * mapped back through switch statements, so an unknown number lands on a fixed member. Password
 * settings show a mask in the grid, while hidden companion properties read the stored key and pass
 * it through DataHandler or clsCrypto.
 */
using System;
using ZallaFen;
using ZallaFen.Encryption;
using ZallaFen.WindowsTools.Calc;
using static CalreZa.SMTP;
using System.ComponentModel;
using static ZallaFen.SmtpMailMessage;

namespace ZenlaVik
{
    public partial class IniValues
    {
        #region "1) eMail-Einstellungen"

        /// <summary>
        /// Stored under a key equal to the property name; a missing key reads as false.
        /// Convert.ToBoolean accepts only stored text that parses as True or False (any case) and
        /// throws FormatException on other text rather than falling back.
        /// </summary>
        [Category("eMail"),
        Description("bei Verwendung von Consolidate nur das Verfassen Fenster öffnen"),
        DisplayName("Consolidate Direkt"),
        DefaultValue(false)]
        public bool Email_ConsolidateDirectSend
        {
            get { return Convert.ToBoolean(mclsIniFileHandler.GetValue("Email_ConsolidateDirectSend", false)); }
            set { mclsIniFileHandler.SetValue("Email_ConsolidateDirectSend", Convert.ToBoolean(value)); }
        }

        [Category("eMail"),
        Description("Webmail für Emails verwenden"),
        DefaultValue(false),
        DisplayName("Webmail als Emailclient")]
        public bool Email_UseWebmailClient
        {
            get { return Convert.ToBoolean(mclsIniFileHandler.GetValue("Email_UseWebmailClient", false)); }
            set { mclsIniFileHandler.SetValue("Email_UseWebmailClient", Convert.ToBoolean(value)); }
        }

        /// <summary>
        /// Kept in the store as a number, not as the member name, so the getter's switch decides
        /// which provider a stored value stands for.
        /// </summary>
        [Category("eMail"),
        Description("Provider für das Webmail"),
        DefaultValue(MailProvider.GMAIL),
        DisplayName("Webmail Provider")]
        public MailProvider Email_WebmailProvider
        {
            get
            {
                // A missing key falls back to 1, which maps to GMAIL, matching the DefaultValue
                // attribute. Any number other than 1 or 2, including 0 or 3, maps to YAHOO.
                switch (Convert.ToInt16(mclsIniFileHandler.GetValue("Email_WebmailProvider", 1)))
                {
                    case 1:
                        return MailProvider.GMAIL;
                    case 2:
                        return MailProvider.HOTMAIL;
                    default:
                        return MailProvider.YAHOO;
                }
            }
            // Writes the enum's underlying number. Reading it back gives the same member only when
            // that number matches a case in the getter. A value outside the Int16 range would
            // throw OverflowException here.
            set { mclsIniFileHandler.SetValue("Email_WebmailProvider", Convert.ToInt16(value)); }
        }

        [Category("eMail"),
        Description("Standardclient für Emails verwenden (Versand über Simple MAPI)"),
        DefaultValue(false),
        DisplayName("Simple Mapi verwenden")]
        public bool Email_UseSimpleMapi
        {
            get { return Convert.ToBoolean(mclsIniFileHandler.GetValue("Email_UseSimpleMapi", false)); }
            set { mclsIniFileHandler.SetValue("Email_UseSimpleMapi", Convert.ToBoolean(value)); }
        }

        [Category("eMail"),
        Description("bei Verwendung von Simple Mapi nur das Verfassen Fenster öffnen"),
        DisplayName("Simple Mapi Direkt"),
        DefaultValue(false)]
        public bool Email_MapiDirectSend
        {
            get { return Convert.ToBoolean(mclsIniFileHandler.GetValue("Email_MapiDirectSend", false)); }
            set { mclsIniFileHandler.SetValue("Email_MapiDirectSend", Convert.ToBoolean(value)); }
        }

        /// <summary>
        /// Plain text; an empty string means no BCC address is set. Multiple addresses are kept
        /// exactly as typed, with no splitting or checking here.
        /// </summary>
        [Category("eMail"),
        Description("Standardempfänger BCC - wird bei Emails angefügt, die aus Rechnung oder Gutschrift gesendet werden"),
        DefaultValue(""),
        DisplayName("Default BCC")]
        public string Email_DefaultBCC
        {
            get { return mclsIniFileHandler.GetValue("Email_DefaultBCC", "").ToString(); }
            set { mclsIniFileHandler.SetValue("Email_DefaultBCC", value); }
        }

        [Category("eMail"),
        Description("Posteingang Server-Name"),
        DefaultValue(""),
        DisplayName("Posteingang Server-Name")]
        public string POP3_ServerName
        {
            get { return mclsIniFileHandler.GetValue("POP3_ServerName", "").ToString(); }
            set { mclsIniFileHandler.SetValue("POP3_ServerName", value); }
        }

        [Category("eMail"),
        Description("Posteingang Server-Port"),
        DefaultValue(110),
        DisplayName("Posteingang Server-Port")]
        public uint POP3_ServerPort
        {
            // The fallback is 110. The value is stored and read as UInt16 even though the property
            // is uint. A port such as 995 round-trips, but setting 70000 throws OverflowException
            // in Convert.ToUInt16 instead of being written.
            get { return Convert.ToUInt16(mclsIniFileHandler.GetValue("POP3_ServerPort", 110)); }
            set { mclsIniFileHandler.SetValue("POP3_ServerPort", Convert.ToUInt16(value)); }
        }

        [Category("eMail"),
        Description("Posteingang Server-Anmeldename"),
        DefaultValue(""),
        DisplayName("Posteingang Server-Anmeldename")]
        public string POP3_ServerLogin
        {
            get { return mclsIniFileHandler.GetValue("POP3_ServerLogin", "").ToString(); }
            set { mclsIniFileHandler.SetValue("POP3_ServerLogin", value); }
        }

        /// <summary>
        /// The getter always returns the mask, so the grid never shows stored text; code that needs
        /// the stored password reads POP3_PasswordDecrypted.
        /// </summary>
        [Category("eMail"),
        Description("Posteingang Server-Kennwort"),
        DefaultValue(""),
        DisplayName("Posteingang Server-Kennwort")]
        public string POP3_Password
        {
            get { return "***"; }
            set { mclsIniFileHandler.SetValue("POP3_Password", DataHandler.DecryptString(value)); }
        }

        /// <summary>
        /// Hidden from the grid with Browsable(false), so it is reachable only from code. It reads
        /// the same POP3_Password key the visible property writes.
        /// </summary>
        [Browsable(false), Category("eMail")]
        public string POP3_PasswordDecrypted
        {
            get
            {
                string ret = mclsIniFileHandler.GetValue("POP3_Password", "").ToString();
                // A missing key yields an empty string, which is still passed through
                // DataHandler.DecryptString.
                return DataHandler.DecryptString(ret);
            }
        }

        [Category("eMail"),
        Description("Alle x Minuten nach neuer Eingangspost abfragen"),
        DefaultValue(30),
        DisplayName("Mail Intervall")]
        public int POP3_LookUp_Interval
        {
            // The value is read as UInt16 and widened to int, with 30 minutes as the fallback.
            // Setting a negative number, such as -5, throws OverflowException in Convert.ToUInt16
            // before anything is written.
            get { return Convert.ToUInt16(mclsIniFileHandler.GetValue("POP3_LookUp_Interval", 30)); }
            set { mclsIniFileHandler.SetValue("POP3_LookUp_Interval", Convert.ToUInt16(value)); }
        }


        [Category("eMail"),
        Description("Postausgang Server-Name"),
        DefaultValue(""),
        DisplayName("Postausgang Server-Name")]
        public string SMTP_ServerName
        {
            get { return mclsIniFileHandler.GetValue("SMTP_ServerName", "").ToString(); }
            set { mclsIniFileHandler.SetValue("SMTP_ServerName", value); }
        }

        [Category("eMail"),
        Description("Postausgang Server-Port"),
        DefaultValue(25),
        DisplayName("Postausgang Server-Port")]
        public uint SMTP_ServerPort
        {
            // Same storage rules as the POP3 port: UInt16 range, with 25 as the fallback when the
            // key is missing.
            get { return Convert.ToUInt16(mclsIniFileHandler.GetValue("SMTP_ServerPort", 25)); }
            set { mclsIniFileHandler.SetValue("SMTP_ServerPort", Convert.ToUInt16(value)); }
        }

        /// <summary>
        /// The login method is stored as a number. The getter maps it back through a switch, so an
        /// unrecognised number reads as SMTPLoginNone.
        /// </summary>
        [Category("eMail"),
        Description("Postausgang Server-Anmeldeverfahren"),
        DefaultValue(enuSMTPLogin.SMTPLoginNone),
        DisplayName("Postausgang Server-Anmeldeverfahren")]
        public enuSMTPLogin SMTP_LoginType
        {
            get
            {
                // The fallback 0 and every number other than 1 or 2 map to SMTPLoginNone. For
                // example, a stored 2 reads as SMTPLoginEHLO and a stored 5 reads as
                // SMTPLoginNone.
                switch (Convert.ToInt16(mclsIniFileHandler.GetValue("SMTP_LoginType", 0)))
                {
                    case 1:
                        return enuSMTPLogin.SMTPLoginAfterPOP;
                    case 2:
                        return enuSMTPLogin.SMTPLoginEHLO;
                    default:
                        return enuSMTPLogin.SMTPLoginNone;
                }
            }
            // Stores the enum's underlying Int16 value. It round-trips only while those numbers
            // match the getter's cases.
            set { mclsIniFileHandler.SetValue("SMTP_LoginType", Convert.ToInt16(value)); }
        }

        [Category("eMail"),
        Description("bei Emailversand immer den aktuellen Benutzer verwenden (sonst Benutzer des verwendeten Dokumentes)"),
        DisplayName("aktueller Benutzer"),
        DefaultValue(false)]
        public bool Email_UseLoginClerk
        {
            get { return Convert.ToBoolean(mclsIniFileHandler.GetValue("Email_UseLoginClerk", false)); }
            set { mclsIniFileHandler.SetValue("Email_UseLoginClerk", Convert.ToBoolean(value)); }
        }

        /// <summary>
        /// Unlike the other email flags, this one falls back to true when the key is missing. Its
        /// DefaultValue attribute agrees with that.
        /// </summary>
        [Category("eMail"),
        Description("Postausgang Anmeldename + Kennwort wie Posteingang"),
        DisplayName("Postausgang Login"),
        DefaultValue(true)]
        public bool SMTP_UsePOP3Logindatas
        {
            get { return Convert.ToBoolean(mclsIniFileHandler.GetValue("SMTP_UsePOP3Logindatas", true)); }
            set { mclsIniFileHandler.SetValue("SMTP_UsePOP3Logindatas", Convert.ToBoolean(value)); }
        }

        [Category("eMail"),
        Description("Postausgang Server-Anmeldename"),
        DefaultValue(""),
        DisplayName("Postausgang Server-Anmeldename")]
        public string SMTP_ServerLogin
        {
            get { return mclsIniFileHandler.GetValue("SMTP_ServerLogin", "").ToString(); }
            set { mclsIniFileHandler.SetValue("SMTP_ServerLogin", value); }
        }

        [Category("eMail"),
        Description("Postausgang Server-Kennwort"),
        DefaultValue(""),
        DisplayName("Postausgang Server-Kennwort")]
        public string SMTP_Password
        {
            // Masked like the POP3 password; the stored value is read through
            // SMTP_PasswordDecrypted.
            get { return "***"; }
            set { mclsIniFileHandler.SetValue("SMTP_Password", DataHandler.DecryptString(value)); }
        }

        /// <summary>
        /// Hidden companion that reads the SMTP_Password key and passes it through
        /// DataHandler.DecryptString. An empty store value goes through the same call.
        /// </summary>
        [Browsable(false), Category("eMail")]
        public string SMTP_PasswordDecrypted
        {
            get
            {
                string ret = mclsIniFileHandler.GetValue("SMTP_Password", "").ToString();
                return DataHandler.DecryptString(ret);
            }
        }
        #endregion


        #region "2) Datenbank Einstellungen"

        /// <summary>
        /// The visible getter only shows the mask. The setter runs the input through
        /// clsCrypto.Encrypt and stores the result under the key DbPwd, not under the property
        /// name.
        /// </summary>
        [Category("Datenbank"),
        Description("Datenbank-Kennwort (nur bei MS Access Datenbank)"),
        DefaultValue(""),
        DisplayName("Datenbank-Kennwort")]
        public string Database_Password
        {
            get { return "***"; }
            set { mclsIniFileHandler.SetValue("DbPwd", clsCrypto.Encrypt(value)); }
        }

        /// <summary>
        /// StringLength(150) is only a data-annotation attribute; the setter writes the value as
        /// given and does not check its length.
        /// </summary>
        [Category("Datenbank"),
        Description("Pfad für das Backup der Datenbank (über DBTools)"),
        DefaultValue(""),
        DisplayName("Datenbank Backup")]
        [System.ComponentModel.DataAnnotations.StringLength(150)]
        public string Database_BackupPath
        {
            // DataHandler.CString turns whatever the store returns into a string, with an empty
            // fallback.
            get { return DataHandler.CString(mclsIniFileHandler.GetValue("Database_BackupPath", "")); }
            set { mclsIniFileHandler.SetValue("Database_BackupPath", value); }
        }

        /// <summary>
        /// Reads the DbPwd key written by Database_Password and passes it through
        /// clsCrypto.Decrypt. Both properties must use the same key name, or this one reads the
        /// empty fallback.
        /// </summary>
        [Category("Datenbank"), Browsable(false), DisplayName("Datenbank Kennwort Klartext")]
        public string Database_PasswordDecrypted
        {
            get
            {
                string ret = mclsIniFileHandler.GetValue("DbPwd", "").ToString();
                return clsCrypto.Decrypt(ret);
            }
        }

        #endregion


        #region "3) Verkaufspreisermittlung"

        /// <summary>
        /// Maps the stored integer 0–9 to a price formula and is used by both SalesPriceFormula
        /// getters. Any other number, such as -1 or 12, falls to Einkaufspreis_x_StandardMulti1,
        /// the same result as 0. Because it is static and pure, it can be called without an
        /// instance.
        /// </summary>
        [Category("Verkaufspreisermittlung"),
        Description("Preisformel für die Berechnung des Positionspreises"),
        Browsable(false)]
        public static AppSettings.enuPriceFormulas CInt2enuPriceFormula(int PriceFormula)
        {
            switch (PriceFormula)
            {
                case 9:
                    return AppSettings.enuPriceFormulas.Listenpreis_x_StandardMulti2;
                case 8:
                    return AppSettings.enuPriceFormulas.Einkaufspreis_x_StandardMulti2;
                case 7:
                    return AppSettings.enuPriceFormulas.Verkaufspreis;
                case 6:
                    return AppSettings.enuPriceFormulas.Listenpreis_x_ArtikelMulti2;
                case 5:
                    return AppSettings.enuPriceFormulas.Listenpreis_x_ArtikelMulti1;
                case 4:
                    return AppSettings.enuPriceFormulas.Listenpreis_x_StandardMulti1;
                case 3:
                    return AppSettings.enuPriceFormulas.Listenpreis;
                case 2:
                    return AppSettings.enuPriceFormulas.Einkaufspreis_x_ArtikelMulti2;
                case 1:
                    return AppSettings.enuPriceFormulas.Einkaufspreis_x_ArtikelMulti1;
                case 0:
                    return AppSettings.enuPriceFormulas.Einkaufspreis_x_StandardMulti1;
                default:
                    return AppSettings.enuPriceFormulas.Einkaufspreis_x_StandardMulti1;
            }
        }


        /// <summary>
        /// Stored under the key DefaultMulti, without the 1, so renaming the key would stop
        /// existing stored values from being found. A missing key reads as 0.
        /// </summary>
        [Category("Verkaufspreisermittlung"),
        Description("Standard-Multiplikator 1"),
        DefaultValue(0),
        DisplayName("Standard-Multi1")]
        public float DefaultMulti1
        {
            // DataHandler.CFloat turns the stored object into a float; the fallback is the integer
            // 0.
            get { return DataHandler.CFloat(mclsIniFileHandler.GetValue("DefaultMulti", 0)); }
            set { mclsIniFileHandler.SetValue("DefaultMulti", Convert.ToSingle(value)); }
        }

        [Category("Verkaufspreisermittlung"),
        Description("Standard-Multiplikator 2"),
        DefaultValue(0),
        DisplayName("Standard-Multi2")]
        public float DefaultMulti2
        {
            get { return DataHandler.CFloat(mclsIniFileHandler.GetValue("DefaultMulti2", 0)); }
            set { mclsIniFileHandler.SetValue("DefaultMulti2", Convert.ToSingle(value)); }
        }

        [Category("Verkaufspreisermittlung"),
        Description("Preisformel"),
        DefaultValue(AppSettings.enuPriceFormulas.Listenpreis),
        DisplayName("Preisformel")]
        public AppSettings.enuPriceFormulas SalesPriceFormula
        {
            // The fallback is the enum member itself. Convert.ToInt32 turns it into its underlying
            // number, and CInt2enuPriceFormula maps that number back. For example, a stored "7"
            // reads as Verkaufspreis, while a stored "11" reads as Einkaufspreis_x_StandardMulti1.
            get { return CInt2enuPriceFormula(Convert.ToInt32(mclsIniFileHandler.GetValue("SalesPriceFormula", AppSettings.enuPriceFormulas.Listenpreis))); }
            // Stores the enum's underlying number. It comes back as the same member only if that
            // number matches its case in CInt2enuPriceFormula.
            set { mclsIniFileHandler.SetValue("SalesPriceFormula", Convert.ToInt32(value)); }
        }

        /// <summary>
        /// Invoices use a separate key, so they can have a formula that differs from the general
        /// one. Both properties share the same fallback and the same mapping.
        /// </summary>
        [Category("Verkaufspreisermittlung"),
        Description("Preisformel für die Rechnung"),
        DefaultValue(AppSettings.enuPriceFormulas.Listenpreis),
        DisplayName("Preisformel Rechnung")]
        public AppSettings.enuPriceFormulas SalesPriceFormulaInvoice
        {
            get { return CInt2enuPriceFormula(Convert.ToInt32(mclsIniFileHandler.GetValue("SalesPriceFormulaInvoice", AppSettings.enuPriceFormulas.Listenpreis))); }
            set { mclsIniFileHandler.SetValue("SalesPriceFormulaInvoice", Convert.ToInt32(value)); }
        }

        [Category("Verkaufspreisermittlung"),
        Description("Wenn Verkaufspreis > 0 dann diesen verwenden / gilt auch für Gutschriftenartikel mit Preis < 0 (Verkaufsbelege)"),
        DefaultValue(0),
        DisplayName("VK Preis fix")]
        public bool PreferSalesPriceFixed
        {
            // The key is read through DataHandler.CBoolean with the integer 0 as the fallback. The
            // setter writes the bool as it is.
            get { return DataHandler.CBoolean(mclsIniFileHandler.GetValue("PreferSalesPriceFixed", 0)); }
            set { mclsIniFileHandler.SetValue("PreferSalesPriceFixed", value); }
        }

        [Category("Verkaufspreisermittlung"),
        Description("Bruttopreis runden (Anzahl Dezimalstellen)"),
        DefaultValue(2),
        DisplayName("Bruttopreis runden Dez.")]
        public ushort RoundGrossAmountDecimals
        {
            // DataHandler.CInt reads the number and the cast narrows it to ushort. The fallback is
            // 2 decimal places.
            get { return (ushort)DataHandler.CInt(mclsIniFileHandler.GetValue("RoundGrossAmountDecimals", 2)); }
            // Convert.ToUInt16 on a ushort does not change the value; it keeps the stored type the
            // same as the getter reads.
            set { mclsIniFileHandler.SetValue("RoundGrossAmountDecimals", Convert.ToUInt16(value)); }
        }

        [Category("Verkaufspreisermittlung"),
        Description("Bruttopreis auf Volle/Halbe runden"),
        DefaultValue(false),
        DisplayName("Bruttopreis runden Voll/Halb")]
        public bool RoundGrossAmountFullHalf
        {
            // Both directions pass through DataHandler.CBoolean. A missing key reads as false.
            get { return DataHandler.CBoolean(mclsIniFileHandler.GetValue("RoundGrossAmountFullHalf", false)); }
            set { mclsIniFileHandler.SetValue("RoundGrossAmountFullHalf", DataHandler.CBoolean(value)); }
        }

        #endregion


        #region "4) Kalkulation"

        [Category("Kalkulation"),
        Description("Lohnkosten/h VK"),
        DefaultValue(25),
        DisplayName("Lohnkosten")]
        public float SalaryCostingPerHour
        {
            // Labour cost per hour on the sales side. The fallback is 25, and the setter writes
            // the float without converting it.
            get { return DataHandler.CFloat(mclsIniFileHandler.GetValue("SalaryCostingPerHour", 25)); }
            set { mclsIniFileHandler.SetValue("SalaryCostingPerHour", value); }
        }

        [Category("Kalkulation"),
        Description("Lohnkosten/h EK"),
        DefaultValue(25),
        DisplayName("Lohnkosten EK")]
        public float SalaryCostingPerHourPurchase
        {
            // Purchase-side counterpart with its own key and the same fallback of 25, so the two
            // rates can differ.
            get { return DataHandler.CFloat(mclsIniFileHandler.GetValue("SalaryCostingPerHourPurchase", 25)); }
            set { mclsIniFileHandler.SetValue("SalaryCostingPerHourPurchase", value); }
        }

        /// <summary>
        /// Hidden from the grid, so it can only be changed in code or by editing the store. A
        /// missing key reads as true.
        /// </summary>
        [Category("Kalkulation"),
        Description("Verteilung des Differenzbetrag: bei ja als Einzelpreis, bei nein als Aufschlag berechnen"),
        Browsable(false),
        DefaultValue(true),
        DisplayName("Differenzbetrag")]
        public bool DocsCalculationDifferenceDistribution
        {
            get { return DataHandler.CBoolean(mclsIniFileHandler.GetValue("DocsCalculationDifferenceDistribution", true)); }
            set { mclsIniFileHandler.SetValue("DocsCalculationDifferenceDistribution", value); }
        }

        [Category("Kalkulation"),
        Description("Zusätzlicher Dokumenttyp in der Kalkulation (Register)"),
        DefaultValue(0),
        DisplayName("zusätzlicher Dokumenttyp")]
        public int DocsCalculationAdditionalDocType
        {
            // Any integer is accepted and stored as it is; 0 is the fallback.
            get { return DataHandler.CInt(mclsIniFileHandler.GetValue("DocsCalculationAdditionalDocType", 0)); }
            set { mclsIniFileHandler.SetValue("DocsCalculationAdditionalDocType", value); }
        }

        [Category("Kalkulation"),
        Description("Kalkulation: Verwenden der Gesamtmenge in der Anzeige des gelieferten Materials;wenn nein, dann wird die bereits erledigte Menge verwendet"),
        DefaultValue(true),
        DisplayName("Gesamtmenge verwenden")]
        public bool DocsCalculationUseTotalQuantity
        {
            // A missing key reads as true, matching the DefaultValue attribute.
            get { return DataHandler.CBoolean(mclsIniFileHandler.GetValue("DocsCalculationUseTotalQuantity", true)); }
            set { mclsIniFileHandler.SetValue("DocsCalculationUseTotalQuantity", value); }
        }

        [Category("Kalkulation"),
        Description("Lohnkosten Multiplikator"),
        DefaultValue(1.5),
        DisplayName("Multi-Lohnkosten")]
        public float MultiSalary
        {
            // The fallback is the double literal 1.5, which DataHandler.CFloat converts to a
            // float.
            get { return DataHandler.CFloat(mclsIniFileHandler.GetValue("MultiSalary", 1.5)); }
            set { mclsIniFileHandler.SetValue("MultiSalary", value); }
        }
        #endregion


        #region "5) Admin Einstellungen"

        /// <summary>
        /// The DefaultValue of "***" equals the masked getter, so the grid always sees the property
        /// at its default value. The setter encrypts the input with clsCrypto and stores it under
        /// Admin_Password.
        /// </summary>
        [Category("Admin"),
        Description("Kennwort Administrator"),
        DefaultValue("***"),
        DisplayName("Admin-Kennwort")]
        public string AdminPassword
        {
            get { return "***"; }
            set { mclsIniFileHandler.SetValue("Admin_Password", clsCrypto.Encrypt(value)); }
        }

        /// <summary>
        /// Hidden companion that reads Admin_Password and passes it through clsCrypto.Decrypt. A
        /// missing key gives the empty fallback to Decrypt.
        /// </summary>
        [Browsable(false), Category("Admin")]
        public string AdminPasswordDecrypted
        {
            get
            {
                string ret = mclsIniFileHandler.GetValue("Admin_Password", "").ToString();
                return clsCrypto.Decrypt(ret);
            }
        }

        [Category("Admin"),
        Description("eMailadresse Administrator"),
        DefaultValue(""),
        DisplayName("Admin-eMailadresse")]
        public string Admin_Email
        {
            get { return mclsIniFileHandler.GetValue("Admin_Email", "").ToString(); }
            set { mclsIniFileHandler.SetValue("Admin_Email", value); }
        }

        [Category("Admin"),
        Description("Kurzzeichen Administrator"),
        DefaultValue("ADMIN"),
        DisplayName("Admin-Kurzzeichen")]
        public string Admin_Shortcut
        {
            // This is the only admin text setting with a non-empty fallback: "ADMIN" is returned
            // whenever the key is missing.
            get { return mclsIniFileHandler.GetValue("Admin_Shortcut", "ADMIN").ToString(); }
            set { mclsIniFileHandler.SetValue("Admin_Shortcut", value); }
        }

        [Category("Admin"),
        Description("Absender Administrator (z.B. i.A. Max Muster)"),
        DefaultValue(""),
        DisplayName("Admin-Absender")]
        public string Admin_Sender
        {
            get { return mclsIniFileHandler.GetValue("Admin_Sender", "").ToString(); }
            set { mclsIniFileHandler.SetValue("Admin_Sender", value); }
        }

        [Category("Admin"),
        Description("Telefon Administrator"),
        DefaultValue(""),
        DisplayName("Admin-Telefon")]
        public string Admin_PhoneBusiness
        {
            get { return mclsIniFileHandler.GetValue("Admin_PhoneBusiness", "").ToString(); }
            set { mclsIniFileHandler.SetValue("Admin_PhoneBusiness", value); }
        }

        /// <summary>
        /// Hidden from the grid. A missing key reads as false.
        /// </summary>
        [Category("Admin"), Browsable(false),
        Description("Heutefenster bei ADMIN Anmeldung anzeigen"),
        DefaultValue(false)]
        public bool Admin_ShowTodayWindow
        {
            get { return DataHandler.CBoolean(mclsIniFileHandler.GetValue("Admin_ShowTodayWindow", false)); }
            set { mclsIniFileHandler.SetValue("Admin_ShowTodayWindow", value); }
        }

        /// <summary>
        /// The key name ProgrammDPIAwarenessDPI differs from the property name. Any integer is
        /// stored as it is, so values other than the 0, 1 and 2 in the description are not rejected
        /// here.
        /// </summary>
        [Category("Admin"), Browsable(false),
        Description("Bei 0 keine Skalierung, bei 1 Anwendung aufgrund Schriftgröße, bei 2 aufgrund DPI Einstellung"),
        DefaultValue(0),
        DisplayName("Skalierungseinstellung")]
        public int AdminAutoScaleMode
        {
            get { return DataHandler.CInt(mclsIniFileHandler.GetValue("ProgrammDPIAwarenessDPI", 0)); }
            set { mclsIniFileHandler.SetValue("ProgrammDPIAwarenessDPI", value); }
        }
        #endregion

        #region "6) Inventur Einstellungen"

        /// <summary>
        /// Has no DefaultValue attribute, so the fallback is computed at read time instead of being
        /// fixed.
        /// </summary>
        [Category("Inventur"),
        Description("Aktuelles Geschäftsjahr - Beginn"),
        DisplayName("Beginn Geschäftsjahr")]
        public DateTime Inventory_BusinessYearStarts
        {
            // Without a stored value, the fallback is the first day of the year on the clock at
            // read time. An unset start therefore moves forward when the year changes.
            get { return DataHandler.CDate(mclsIniFileHandler.GetValue("Inventory_BusinessYearStarts", new DateTime(DateTime.Now.Year, 1, 1))); }
            set { mclsIniFileHandler.SetValue("Inventory_BusinessYearStarts", value); }
        }

        [Category("Inventur"),
        Description("Aktuelles Geschäftsjahr - Ende"),
        DisplayName("Ende Geschäftsjahr")]
        public DateTime Inventory_BusinessYearEnds
        {
            // The fallback is the last day of the current year. Like the start date, it follows
            // the clock until a value is stored.
            get { return DataHandler.CDate(mclsIniFileHandler.GetValue("Inventory_BusinessYearEnds", new DateTime(DateTime.Now.Year, 12, 31))); }
            set { mclsIniFileHandler.SetValue("Inventory_BusinessYearEnds", value); }
        }

        /// <summary>
        /// Only two ratings exist, and the getter distinguishes them by checking for one stored
        /// number.
        /// </summary>
        [Category("Inventur"),
        Description("Vorschlag Bewertungspreis; 1) Einkaufspreis oder 2) Bewertung aus dem Vorjahr plus Einkaufsumsatz des laufenden Jahres geteilt durch den Inventurbestand des Vorjahres plus der Einkaufsmenge des laufenden Jahres"),
        DefaultValue(AppSettings.enuInventoryRating.Einkaufspreis),
        DisplayName("Bewertungspreis")]
        public AppSettings.enuInventoryRating Inventory_Rating
        {
            get
            {
                // Only a stored 1 selects the averaged rating. The fallback 0, and also 2 or any
                // other number, reads as Einkaufspreis.
                if (Convert.ToInt16(mclsIniFileHandler.GetValue("Inventory_Rating", 0)) == 1)
                    return AppSettings.enuInventoryRating.BewertungVJ_PLUS_EinkaufsumsatzLJ_GETEILT_InventurbestandVJ_PLUS_EinkaufsmengeLJ;
                return AppSettings.enuInventoryRating.Einkaufspreis;
            }
            // Stores the enum's underlying Int16 value. It reads back as the averaged rating only
            // if that value is 1.
            set { mclsIniFileHandler.SetValue("Inventory_Rating", Convert.ToInt16(value)); }
        }

        [Category("Inventur"),
        Description("Einkaufspreis als Bewertungspreis vorziehen (wenn niedriger)"),
        DefaultValue(false),
        DisplayName("Bewertungspreis EK")]
        public bool Inventory_PreferPurchasePrice
        {
            get { return DataHandler.CBoolean(mclsIniFileHandler.GetValue("Inventory_PreferPurchasePrice", false)); }
            set { mclsIniFileHandler.SetValue("Inventory_PreferPurchasePrice", value); }
        }

        [Category("Inventur"),
        Description("Buchungen in den Warenbewegungen eintragen"),
        DefaultValue(false),
        DisplayName("Buchungen eintragen")]
        public bool Inventory_StoreMovements
        {
            // A missing key reads as false, so movements are not recorded unless this is switched
            // on.
            get { return DataHandler.CBoolean(mclsIniFileHandler.GetValue("Inventory_StoreMovements", false)); }
            set { mclsIniFileHandler.SetValue("Inventory_StoreMovements", value); }
        }
        #endregion

        #region "7) Workingtime Einstellungen"

        [Category("Arbeitszeiten"),
        Description("zusätzliche Anzeige der Nachtdienstspalten (22 bis 6 Uhr)"),
        DefaultValue(false),
        DisplayName("Nachtdienstspalten anzeigen")]
        public bool WorkingTimes_GridAdditionalColumns
        {
            // A missing key reads as false, so the extra columns stay hidden by default.
            get { return DataHandler.CBoolean(mclsIniFileHandler.GetValue("WorkingTimes_GridAdditionalColumns", false)); }
            set { mclsIniFileHandler.SetValue("WorkingTimes_GridAdditionalColumns", value); }
        }

        [Category("Arbeitszeiten"),
        Description("freie zusätzliche Nachtdienstzeit (Von Zeit) - Format HH:MM"),
        DefaultValue("21:00"),
        DisplayName("Nachtdienstspalte Von")]
        public string WorkingTimes_FreeFromTime
        {
            // Kept as free text with the fallback "21:00". No HH:MM format check or time parsing
            // happens here.
            get { return DataHandler.CString(mclsIniFileHandler.GetValue("WorkingTimes_FreeFromTime", "21:00")); }
            set { mclsIniFileHandler.SetValue("WorkingTimes_FreeFromTime", value); }
        }

        [Category("Arbeitszeiten"),
        Description("freie zusätzliche Nachtdienstzeit (Bis Zeit) - Format HH:MM"),
        DefaultValue("06:00"),
        DisplayName("Nachtdienstspalte Bis")]
        public string WorkingTimes_FreeToTime
        {
            // Free text with the fallback "06:00"; it is not checked against the start time.
            get { return DataHandler.CString(mclsIniFileHandler.GetValue("WorkingTimes_FreeToTime", "06:00")); }
            set { mclsIniFileHandler.SetValue("WorkingTimes_FreeToTime", value); }
        }

        #endregion

    }
}
