/*
 * Converts between the application's table records (company addresses, address contacts and
 * employees) and VCard objects in both directions, and refreshes two barcode images inside a
 * text-control document. GetVCardFromTableObject reads record fields by column name, choosing the
 * column set from the record's runtime class name; GetValueFromTableObject guards the phone reads
 * against columns a table lacks. ImportFromVCard puts the record into add or edit mode, lets the
 * user pick a .vcf file, parses it into a VCard and writes names, phones, mail and addresses back,
 * resolving country text to ids through the record's country table. RefreshRKSVImage and
 * RefreshPaymentImage find a fixed image in whichever text-control variant they get, point it at a
 * barcode file on disk and scale it, building the file first where it is missing and can be
 * produced. The conversions pass errors to the caller, while the image refreshes show them in a
 * message box.
 */
using System;
using System.Data;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using OpenFileDialog = System.Windows.Forms.OpenFileDialog;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.ComponentModel.DataAnnotations;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using DevExpress.UserSkins;
using DevExpress.XtraBars.Helpers;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraWizard;
using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Designer;
using TXTextControl;

namespace ZenlaVik
{
    public partial class AppRoutines
    {
        /// <summary>
        /// Bildet aus einem TableHandlerDb-Objekt ein Visitenkarten-Objekt
        /// </summary>
        /// <param name="mclsTableObject">Tabellen-Objekt</param>
        /// <returns>VCard-Objekt mit den Datenfeldern aus dem Tabellen-Objekt</returns>
        public static ZallaFen.VCard GetVCardFromTableObject(ZallaFen.TableHandlerDb mclsTableObject)
        {
            // The card stays null only if building it fails, and any failure is rethrown, so
            // callers get either a filled card or an exception, never null.
            ZallaFen.VCard clsVCard = null;
            try
            {
                //- Table-Object-Typ
                string sType = mclsTableObject.GetType().Name;
                //- Zielobjekt
                clsVCard = new ZallaFen.VCard();
                //- Namensdaten
                switch (sType)
                {
                    // The runtime class name selects the column set. A record of any other class
                    // still yields a card, but with no name fields and with empty mail, address
                    // and phone lists.
                    case "Adress":
                        // Company records carry their two company name lines in FirstName and
                        // LastName; ImportFromVCard maps them back the same way, so a round trip
                        // keeps each line in its column.
                        clsVCard.FirstName = mclsTableObject.FieldValGet("CompanyName1").ToString();
                        clsVCard.LastName = mclsTableObject.FieldValGet("CompanyName2").ToString();
                        clsVCard.Title = mclsTableObject.FieldValGet("Title").ToString();
                        clsVCard.Url = mclsTableObject.FieldValGet("Homepage").ToString();
                        clsVCard.Note = mclsTableObject.FieldValGet("Notice").ToString();
                        break;

                    // Contacts add Role and Birthday on top of the name fields; employees below
                    // carry neither title, role nor homepage into the card.
                    case "Adress_Contacts":
                        clsVCard.FirstName = mclsTableObject.FieldValGet("Forename").ToString();
                        clsVCard.LastName = mclsTableObject.FieldValGet("Surname").ToString();
                        clsVCard.Title = mclsTableObject.FieldValGet("Title").ToString();
                        clsVCard.Note = mclsTableObject.FieldValGet("Notice").ToString();
                        clsVCard.Role = mclsTableObject.FieldValGet("Role").ToString();
                        // Birthday is copied only when its string form is non-empty, so a blank
                        // date leaves BirthDate unset instead of converting an empty value with
                        // CDate.
                        if (!String.IsNullOrEmpty(ZallaFen.DataHandler.CString(mclsTableObject.FieldValGet("Birthday"))))
                        {
                            clsVCard.BirthDate = ZallaFen.DataHandler.CDate(mclsTableObject.FieldValGet("Birthday"));
                        }
                        break;

                    // Same name columns as contacts, but only name, note and birthday are taken.
                    case "Employees":
                        clsVCard.FirstName = mclsTableObject.FieldValGet("Forename").ToString();
                        clsVCard.LastName = mclsTableObject.FieldValGet("Surname").ToString();
                        clsVCard.Note = mclsTableObject.FieldValGet("Notice").ToString();
                        if (!String.IsNullOrEmpty(ZallaFen.DataHandler.CString(mclsTableObject.FieldValGet("Birthday"))))
                        {
                            clsVCard.BirthDate = ZallaFen.DataHandler.CDate(mclsTableObject.FieldValGet("Birthday"));
                        }
                        break;
                }

                //- Emailadressen
                List<String> lAddresses = new List<string>();
                // The order of the list matters: business comes before private, and
                // ImportFromVCard reads back only the first entry.
                switch (sType)
                {
                    case "Adress":
                        // Company records add Email unconditionally, so for this type the list
                        // always holds exactly one entry, possibly an empty one.
                        lAddresses.Add(mclsTableObject.FieldValGet("Email").ToString());
                        break;

                    case "Adress_Contacts":
                    case "Employees":
                        // The contacts' mail columns are EmailBusiness/EmailPrivat, the employees'
                        // eMailBusiness/eMailPrivat.
                        string sMail = sType == "Employees" ? "eMail" : "Email";
                        // Each address is added only when non-empty, so a person with only a
                        // private mail yields a one-element list holding that private address.
                        if (!String.IsNullOrEmpty(ZallaFen.DataHandler.CString(mclsTableObject.FieldValGet(sMail + "Business"))))
                        {
                            lAddresses.Add(mclsTableObject.FieldValGet(sMail + "Business").ToString());
                        }
                        if (!String.IsNullOrEmpty(ZallaFen.DataHandler.CString(mclsTableObject.FieldValGet(sMail + "Privat"))))
                        {
                            lAddresses.Add(mclsTableObject.FieldValGet(sMail + "Privat").ToString());
                        }
                        break;
                }
                // Every known type gets a list, never null, even when it is empty.
                clsVCard.EmailAddresses = lAddresses;

                //- Adressen
                List<ZallaFen.VCard.DeliveryAddress> lDAdresses = new List<ZallaFen.VCard.DeliveryAddress>();
                // Declared outside the switch so both the Employees and Adress_Contacts branches
                // can fill and reuse it; only one branch runs per call.
                System.Data.DataTable mdtCountries = null;
                switch (sType)
                {
                    // The company address is added as a Work address even when Street is empty;
                    // its country comes from the typed Country property of the Adress table
                    // instead of a lookup in the country table.
                    case "Adress":
                        lDAdresses.Add(new ZallaFen.VCard.DeliveryAddress() {
                            Street = mclsTableObject.FieldValGet("Street").ToString(),
                            PostalCode = mclsTableObject.FieldValGet("Zip").ToString(),
                            Locality = mclsTableObject.FieldValGet("City").ToString(),
                            Country = ((ZenlaVik.Tables.Adress)mclsTableObject).Country.ToString(),
                            DeliveryAddressType = ZallaFen.VCard.AddressType.Work
                        });
                        break;

                    case "Employees":
                        // The country table is loaded once per call. The country name is found by
                        // matching the stored IdCountry against the column "Nr"; an empty or unknown
                        // country gives an empty country name.
                        if (mdtCountries == null) { mdtCountries = ((ZenlaVik.Tables.Employees)mclsTableObject).Countries.DataTable(); }
                        // Employees always get exactly one Work address. For example an IdCountry
                        // of 12 builds the filter Nr=12, and the Country value of the first
                        // matching row becomes the country text; with no row, FirstOrDefault
                        // yields null, which CString turns into the country text.
                        lDAdresses.Add(new ZallaFen.VCard.DeliveryAddress()
                        {
                            Street = mclsTableObject.FieldValGet("Street").ToString(),
                            PostalCode = mclsTableObject.FieldValGet("Zip").ToString(),
                            Locality = mclsTableObject.FieldValGet("City").ToString(),
                            Country = ZallaFen.DataHandler.CString(mdtCountries.Select("Nr=" + ZallaFen.DataHandler.CInt(mclsTableObject.FieldValGet("IdCountry"))).Select(r => r["Country"]).FirstOrDefault()),
                            DeliveryAddressType = ZallaFen.VCard.AddressType.Work
                        });
                        break;

                    case "Adress_Contacts":
                        // Contacts can produce zero, one or two addresses: the business one only
                        // when Street is filled, the private one only when StreetPrivat is filled,
                        // each resolved through its own country id column.
                        if (mdtCountries == null) { mdtCountries = ((ZenlaVik.Tables.Adress_Contacts)mclsTableObject).Countries.DataTable(); }
                        if (!String.IsNullOrEmpty(ZallaFen.DataHandler.CString(mclsTableObject.FieldValGet("Street"))))
                        {
                            lDAdresses.Add(new ZallaFen.VCard.DeliveryAddress()
                            {
                                Street = mclsTableObject.FieldValGet("Street").ToString(),
                                PostalCode = mclsTableObject.FieldValGet("Zip").ToString(),
                                Locality = mclsTableObject.FieldValGet("City").ToString(),
                                Country = ZallaFen.DataHandler.CString(mdtCountries.Select("Nr=" + ZallaFen.DataHandler.CInt(mclsTableObject.FieldValGet("IdCountry"))).Select(r => r["Country"]).FirstOrDefault()),
                                DeliveryAddressType = ZallaFen.VCard.AddressType.Work
                            });
                        }
                        // The private address is typed Home, which ImportFromVCard uses to route
                        // it back into the Privat columns.
                        if (!String.IsNullOrEmpty(ZallaFen.DataHandler.CString(mclsTableObject.FieldValGet("StreetPrivat"))))
                        {
                            lDAdresses.Add(new ZallaFen.VCard.DeliveryAddress()
                            {
                                Street = mclsTableObject.FieldValGet("StreetPrivat").ToString(),
                                PostalCode = mclsTableObject.FieldValGet("ZipPrivat").ToString(),
                                Locality = mclsTableObject.FieldValGet("CityPrivat").ToString(),
                                Country = ZallaFen.DataHandler.CString(mdtCountries.Select("Nr=" + ZallaFen.DataHandler.CInt(mclsTableObject.FieldValGet("IdCountryPrivat"))).Select(r => r["Country"]).FirstOrDefault()),
                                DeliveryAddressType = ZallaFen.VCard.AddressType.Home
                            });
                        }
                        break;
                }
                clsVCard.Addresses = lDAdresses;

                //- PhoneNumbers
                List<ZallaFen.VCard.TelephoneNumber> lPhoneNumbers = new List<ZallaFen.VCard.TelephoneNumber>();
                // One variable is reused for every phone column; each value is read through
                // GetValueFromTableObject, which yields an empty string for an absent column, so
                // missing columns simply add no entry.
                string s = "";
                switch (sType)
                {
                    // Company mapping: Phone is exported as CellularPhone, Phone2 as HomePhone,
                    // Fax as PersonalFax and CellPhone as WorkMobile. On import CellularPhone
                    // falls into the default branch, which writes Phone, so each value returns to
                    // its own column.
                    case "Adress":
                        s = GetValueFromTableObject(mclsTableObject, "Phone");
                        if (!String.IsNullOrEmpty(s)) { lPhoneNumbers.Add(new ZallaFen.VCard.TelephoneNumber() { PhoneNumber = s, PhoneNumberType = ZallaFen.VCard.TelephoneNumberType.CellularPhone }); }
                        s = GetValueFromTableObject(mclsTableObject, "Phone2");
                        if (!String.IsNullOrEmpty(s)) { lPhoneNumbers.Add(new ZallaFen.VCard.TelephoneNumber() { PhoneNumber = s, PhoneNumberType = ZallaFen.VCard.TelephoneNumberType.HomePhone }); }
                        s = GetValueFromTableObject(mclsTableObject, "Fax");
                        if (!String.IsNullOrEmpty(s)) { lPhoneNumbers.Add(new ZallaFen.VCard.TelephoneNumber() { PhoneNumber = s, PhoneNumberType = ZallaFen.VCard.TelephoneNumberType.PersonalFax }); }
                        s = GetValueFromTableObject(mclsTableObject, "CellPhone");
                        if (!String.IsNullOrEmpty(s)) { lPhoneNumbers.Add(new ZallaFen.VCard.TelephoneNumber() { PhoneNumber = s, PhoneNumberType = ZallaFen.VCard.TelephoneNumberType.WorkMobile }); }
                        break;

                    // Employees and contacts share the phone columns except the private landline,
                    // whose column name is chosen by the ternary below.
                    case "Employees":
                    case "Adress_Contacts":
                        // The business mobile is listed before the private one; on import the
                        // first mobile fills CellPhoneBusiness when that column is empty, so this
                        // order returns each number to its column.
                        s = GetValueFromTableObject(mclsTableObject, "CellPhoneBusiness");
                        if (!String.IsNullOrEmpty(s)) { lPhoneNumbers.Add(new ZallaFen.VCard.TelephoneNumber() { PhoneNumber = s, PhoneNumberType = ZallaFen.VCard.TelephoneNumberType.WorkMobile }); }
                        s = GetValueFromTableObject(mclsTableObject, "CellPhonePrivat");
                        if (!String.IsNullOrEmpty(s)) { lPhoneNumbers.Add(new ZallaFen.VCard.TelephoneNumber() { PhoneNumber = s, PhoneNumberType = ZallaFen.VCard.TelephoneNumberType.PersonalMobile }); }
                        s = GetValueFromTableObject(mclsTableObject, "PhoneBusiness");
                        // The business landline is exported as CellularPhone; on import that type
                        // reaches the default branch and lands in PhoneBusiness while that column
                        // is still empty.
                        if (!String.IsNullOrEmpty(s)) { lPhoneNumbers.Add(new ZallaFen.VCard.TelephoneNumber() { PhoneNumber = s, PhoneNumberType = ZallaFen.VCard.TelephoneNumberType.CellularPhone }); }
                        // Exported as HomePhone, which ImportFromVCard writes back into this same
                        // per-type column.
                        s = GetValueFromTableObject(mclsTableObject, sType == "Employees" ? "PhonePrivate" : "PhonePrivat");
                        if (!String.IsNullOrEmpty(s)) { lPhoneNumbers.Add(new ZallaFen.VCard.TelephoneNumber() { PhoneNumber = s, PhoneNumberType = ZallaFen.VCard.TelephoneNumberType.HomePhone }); }
                        s = GetValueFromTableObject(mclsTableObject, "FaxBusiness");
                        // On import a PersonalFax is written only for company and contact records;
                        // for employees the number is not stored.
                        if (!String.IsNullOrEmpty(s)) { lPhoneNumbers.Add(new ZallaFen.VCard.TelephoneNumber() { PhoneNumber = s, PhoneNumberType = ZallaFen.VCard.TelephoneNumberType.PersonalFax }); }
                        break;
                }
                // The list is assigned even when empty, matching the mail and address lists above.
                clsVCard.PhoneNumber = lPhoneNumbers;
            }
            catch (Exception ex)
            {
                // Any failure, for example a field read on a column the table lacks, reaches the
                // caller; no partly filled card is returned.
                throw ex;
            }
            return clsVCard;
        }

        /// <summary>
        /// Gibt einen Wert aus dem Tabellenobjekt anhand der Spaltenbezeichnung zurück
        /// </summary>
        /// <param name="mclsTableObject">Tabellenobjekt</param>
        /// <param name="sDataField">Spaltenbezeichnung</param>
        /// <returns>Datenwert</returns>
        private static string GetValueFromTableObject(ZallaFen.TableHandlerDb mclsTableObject, string sDataField)
        {
            // Default result, returned unchanged when the column does not exist.
            string sret = "";
            // Checking FieldExists first lets one phone mapping run over table types whose column
            // sets differ, without a failing read on an absent column.
            if (mclsTableObject.FieldExists(sDataField))
            {
                sret = ZallaFen.DataHandler.CString(mclsTableObject.FieldValGet(sDataField));
            }
            return sret;
        }

        /// <summary>
        /// Importiert aus einer vcf-Datei (Visitenkarte)
        /// </summary>
        /// <param name="mclsTableObject">TableHandler-Objekt</param>
        /// <returns>True bei OK, sonst False</returns>
        public static bool ImportFromVCard(ZallaFen.TableHandlerDb mclsTableObject)
        {
            // Stays false when the user cancels the dialog, so false means "nothing imported", not
            // an error; errors are rethrown instead.
            bool bret = false;
            try
            {
                //- Insert NewItem
                if (mclsTableObject.IsNothing) { mclsTableObject.Add(); }
                //- Edit-Modus einschalten
                if (mclsTableObject.EditMode == ZallaFen.TableHandler.enuEditModes.edNone) { mclsTableObject.Edit(); }
                // By this point an empty record has been given a new item and the record is in
                // edit mode; that happens even when the user then cancels the dialog.
                using (OpenFileDialog ofd = new OpenFileDialog())
                {
                    ofd.Title = "vcf Datei importieren";
                    ofd.Filter = "Adressdatei (*.vcf)|*.vcf";
                    ofd.AddExtension = true;
                    // Only OK continues; any other dialog result skips the import and returns
                    // false.
                    if (ofd.ShowDialog() == DialogResult.OK)
                    {
                        //- vCard-Objekt mit Daten füllen
                        ZallaFen.VCard clsVCard = new ZallaFen.VCard();
                        // The chosen file is parsed into the card's properties; everything below
                        // reads only from the card.
                        clsVCard.ImportVCard(ofd.FileName, FileMode.Open);
                        //- SWITCH TABLE-TYPE
                        string sType = mclsTableObject.GetType().Name;
                        // Name fields mirror the mapping in GetVCardFromTableObject, so exported
                        // cards import back into the same columns.
                        switch (sType)
                        {
                            case "Adress":
                                mclsTableObject.FieldValSet("CompanyName1", clsVCard.FirstName);
                                mclsTableObject.FieldValSet("CompanyName2", clsVCard.LastName);
                                mclsTableObject.FieldValSet("Title", clsVCard.Title);
                                mclsTableObject.FieldValSet("Homepage", clsVCard.Url);
                                mclsTableObject.FieldValSet("Notice", clsVCard.Note);
                                break;

                            case "Adress_Contacts":
                                mclsTableObject.FieldValSet("Forename", clsVCard.FirstName);
                                mclsTableObject.FieldValSet("Surname", clsVCard.LastName);
                                mclsTableObject.FieldValSet("Title", clsVCard.Title);
                                mclsTableObject.FieldValSet("Role", clsVCard.Role);
                                // DateTime.MinValue is treated as "no birthday", so a card without
                                // a date leaves an existing Birthday in the record.
                                if (clsVCard.BirthDate != DateTime.MinValue)
                                {
                                    mclsTableObject.FieldValSet("Birthday", clsVCard.BirthDate);
                                }
                                mclsTableObject.FieldValSet("Notice", clsVCard.Note);
                                break;

                            // Employees also get a Shortcut built from the names below.
                            case "Employees":
                                mclsTableObject.FieldValSet("Forename", clsVCard.FirstName);
                                mclsTableObject.FieldValSet("Surname", clsVCard.LastName);
                                if (clsVCard.BirthDate != DateTime.MinValue)
                                {
                                    mclsTableObject.FieldValSet("Birthday", clsVCard.BirthDate);
                                }
                                mclsTableObject.FieldValSet("Notice", clsVCard.Note);
                                //- Kurzbezeichnung automatisch setzen
                                if (clsVCard.Note == null)
                                {
                                    mclsTableObject.FieldValSet("Title", clsVCard.Title);
                                }
                                // The shortcut joins the first two letters of each name: FirstName
                                // Anna and LastName Berger give AnBe. A first name of one or two
                                // characters is kept whole; a last name shorter than two
                                // characters adds nothing, so J and X give J.
                                string sKurzbez = ZallaFen.DataHandler.CString(clsVCard.FirstName);
                                if (sKurzbez.Length > 2) { sKurzbez = sKurzbez.Substring(0, 2); }
                                if (ZallaFen.DataHandler.CString(clsVCard.LastName).Length >= 2)
                                {
                                    sKurzbez += clsVCard.LastName.Substring(0, 2);
                                }
                                // Both names empty or too short for any letters leaves an empty
                                // string, which is replaced by the fixed text TEST so Shortcut is
                                // never set empty.
                                if (String.IsNullOrEmpty(sKurzbez)) { sKurzbez = "TEST"; }
                                mclsTableObject.FieldValSet("Shortcut", sKurzbez);
                                break;
                        }

                        //- PhoneNumbers
                        if (clsVCard.PhoneNumber != null)
                        {
                            // Numbers are applied in card order. For company records a later
                            // number of the same kind overwrites the earlier one; for contacts and
                            // employees the first fills the business column if it is empty, and
                            // any further ones overwrite the private column, so the last of them
                            // wins.
                            for (int i = 0; i < clsVCard.PhoneNumber.Count; i++)
                            {
                                switch (clsVCard.PhoneNumber[i].PhoneNumberType)
                                {
                                    // HomePhone goes to Phone2 for company records, or to the
                                    // per-type private landline column for people.
                                    case ZallaFen.VCard.TelephoneNumberType.HomePhone:
                                        switch (sType)
                                        {
                                            case "Adress":
                                                mclsTableObject.FieldValSet("Phone2", clsVCard.PhoneNumber[i].PhoneNumber);
                                                break;
                                            case "Adress_Contacts":
                                            case "Employees":
                                                // The employees' column is PhonePrivate, the contacts' PhonePrivat.
                                                mclsTableObject.FieldValSet(sType == "Employees" ? "PhonePrivate" : "PhonePrivat", clsVCard.PhoneNumber[i].PhoneNumber);
                                                break;
                                        }
                                        break;

                                    // Faxes go to Fax or FaxBusiness; Employees has no case here,
                                    // so the number is dropped for that type.
                                    case ZallaFen.VCard.TelephoneNumberType.PersonalFax:
                                        switch (sType)
                                        {
                                            case "Adress":
                                                mclsTableObject.FieldValSet("Fax", clsVCard.PhoneNumber[i].PhoneNumber);
                                                break;
                                            case "Adress_Contacts":
                                                mclsTableObject.FieldValSet("FaxBusiness", clsVCard.PhoneNumber[i].PhoneNumber);
                                                break;
                                        }
                                        break;

                                    // Work and personal mobiles are handled alike. The target
                                    // depends only on whether CellPhoneBusiness is already filled,
                                    // including a value the record had before the import: a card
                                    // listing PersonalMobile first puts it into CellPhoneBusiness.
                                    case ZallaFen.VCard.TelephoneNumberType.WorkMobile:
                                    case ZallaFen.VCard.TelephoneNumberType.PersonalMobile:
                                        switch (sType)
                                        {
                                            case "Adress":
                                                mclsTableObject.FieldValSet("CellPhone", clsVCard.PhoneNumber[i].PhoneNumber);
                                                break;
                                            case "Adress_Contacts":
                                            case "Employees":
                                                if (String.IsNullOrEmpty(ZallaFen.DataHandler.CString(mclsTableObject.FieldValGet("CellPhoneBusiness"))))
                                                    {
                                                        mclsTableObject.FieldValSet("CellPhoneBusiness", clsVCard.PhoneNumber[i].PhoneNumber);
                                                    }
                                                else
                                                {
                                                    mclsTableObject.FieldValSet("CellPhonePrivat", clsVCard.PhoneNumber[i].PhoneNumber);
                                                }
                                                break;
                                        }
                                        break;

                                    // CompanyMain and Pager share the default branch; every other
                                    // type, including CellularPhone from exported cards, lands
                                    // here.
                                    case ZallaFen.VCard.TelephoneNumberType.CompanyMain:
                                    case ZallaFen.VCard.TelephoneNumberType.Pager:
                                    default:
                                        switch (sType)
                                        {
                                            case "Adress":
                                                mclsTableObject.FieldValSet("Phone", clsVCard.PhoneNumber[i].PhoneNumber);
                                                break;
                                            case "Adress_Contacts":
                                            case "Employees":
                                                // PhoneBusiness is filled first; once it holds a
                                                // value, from this card or from before, further
                                                // numbers go to the private landline column.
                                                if (String.IsNullOrEmpty(ZallaFen.DataHandler.CString(mclsTableObject.FieldValGet("PhoneBusiness"))))
                                                {
                                                    mclsTableObject.FieldValSet("PhoneBusiness", clsVCard.PhoneNumber[i].PhoneNumber);
                                                }
                                                else
                                                {
                                                    mclsTableObject.FieldValSet(sType == "Employees" ? "PhonePrivate" : "PhonePrivat", clsVCard.PhoneNumber[i].PhoneNumber);
                                                }
                                                break;
                                        }
                                        break;
                                }
                            }
                        }

                        //- Mail
                        if (clsVCard.EmailAddresses != null)
                        {
                            // Only the first mail address of the card is read; for people it goes
                            // to the business column unless that column already holds a value,
                            // otherwise to the private one.
                            switch (sType)
                            {
                                case "Adress":
                                    mclsTableObject.FieldValSet("Email", clsVCard.EmailAddresses[0]);
                                    break;
                                case "Adress_Contacts":
                                case "Employees":
                                    string sMail = sType == "Employees" ? "eMail" : "Email";
                                    if (String.IsNullOrEmpty(ZallaFen.DataHandler.CString(mclsTableObject.FieldValGet(sMail + "Business"))))
                                    {
                                        mclsTableObject.FieldValSet(sMail + "Business", clsVCard.EmailAddresses[0]);
                                    }
                                    else
                                    {
                                        mclsTableObject.FieldValSet(sMail + "Privat", clsVCard.EmailAddresses[0]);
                                    }
                                    break;
                            }
                        }

                        //- Adressen
                        if (clsVCard.Addresses != null)
                        {
                            // Work addresses are always written. Other addresses are written for
                            // company and employee records only while Street is still empty, which
                            // includes a street written earlier in this loop: Home then Work
                            // writes both, with Work last; Work then Home skips the Home address.
                            for (int i = 0; i < clsVCard.Addresses.Count; i++)
                            {
                                bool bWriteAdress = false;
                                if (clsVCard.Addresses[i].DeliveryAddressType == ZallaFen.VCard.AddressType.Work)
                                {
                                    bWriteAdress = true;
                                }
                                else
                                {
                                    switch (sType)
                                    {
                                        case "Adress":
                                        case "Employees":
                                            if (String.IsNullOrEmpty(mclsTableObject.FieldValGet("Street").ToString())) { bWriteAdress = true; }
                                            break;

                                        case "Adress_Contacts":
                                            // Contacts accept every address type; a Home address
                                            // also switches UseCompanyAdress off before the
                                            // private columns are filled.
                                            if (clsVCard.Addresses[i].DeliveryAddressType == ZallaFen.VCard.AddressType.Home)
                                            {
                                                mclsTableObject.FieldValSet("UseCompanyAdress", false);
                                            }
                                            bWriteAdress = true;
                                            break;
                                    }
                                }
                                if (bWriteAdress)
                                {
                                    switch (sType)
                                    {
                                        case "Adress":
                                        case "Employees":
                                            // Company and employee records have a single set of
                                            // address columns, so whichever address passed the
                                            // check above overwrites Street, Zip and City.
                                            mclsTableObject.FieldValSet("Street", clsVCard.Addresses[i].Street);
                                            // Address records name the column "Zip", and
                                            // employee records too.
                                            if (sType == "Adress") { mclsTableObject.FieldValSet("Zip", clsVCard.Addresses[i].PostalCode); }
                                            else { mclsTableObject.FieldValSet("Zip", clsVCard.Addresses[i].PostalCode); } 
                                            mclsTableObject.FieldValSet("City", clsVCard.Addresses[i].Locality);
                                            // The country text is matched against the Country
                                            // column first and the Shortcut column second; when
                                            // neither matches, IdCountry keeps its previous value.
                                            // Single quotes are doubled because they delimit
                                            // literals in the Select filter expression, so
                                            // d'Ivoire becomes d''Ivoire.
                                            if (!String.IsNullOrEmpty(clsVCard.Addresses[i].Country))
                                            {
                                                string sCountry = clsVCard.Addresses[i].Country.Replace("'", "''");
                                                System.Data.DataTable dtCountries = null;
                                                if (sType == "Adress")
                                                {
                                                    dtCountries = ((ZenlaVik.Tables.Adress)mclsTableObject).Countries.DataTable();
                                                }
                                                else
                                                {
                                                    dtCountries = ((ZenlaVik.Tables.Employees)mclsTableObject).Countries.DataTable();
                                                }
                                                // Select runs once to test for a match and again to
                                                // fetch it; the Nr of the first matching row is
                                                // stored.
                                                if (dtCountries.Select("Country='" + sCountry + "'").Length > 0)
                                                {
                                                    mclsTableObject.FieldValSet("IdCountry", dtCountries.Select("Country='" + sCountry + "'")[0]["Nr"]);
                                                }
                                                else if (dtCountries.Select("Shortcut='" + sCountry + "'").Length > 0)
                                                {
                                                    mclsTableObject.FieldValSet("IdCountry", dtCountries.Select("Shortcut='" + sCountry + "'")[0]["Nr"]);
                                                }
                                            }
                                            break;

                                        case "Adress_Contacts":
                                            // Only Home goes to the Privat columns; Work and any
                                            // other type go to the business columns.
                                            if (clsVCard.Addresses[i].DeliveryAddressType == ZallaFen.VCard.AddressType.Home)
                                            {
                                                mclsTableObject.FieldValSet("StreetPrivat", clsVCard.Addresses[i].Street);
                                                mclsTableObject.FieldValSet("ZipPrivat", clsVCard.Addresses[i].PostalCode);
                                                mclsTableObject.FieldValSet("CityPrivat", clsVCard.Addresses[i].Locality);
                                            }
                                            else
                                            {
                                                mclsTableObject.FieldValSet("Street", clsVCard.Addresses[i].Street);
                                                mclsTableObject.FieldValSet("Zip", clsVCard.Addresses[i].PostalCode);
                                                mclsTableObject.FieldValSet("City", clsVCard.Addresses[i].Locality);
                                            }
                                            // Same two-step lookup as above, but the result goes
                                            // to IdCountryPrivat for Home addresses and to
                                            // IdCountry otherwise.
                                            if (!String.IsNullOrEmpty(clsVCard.Addresses[i].Country))
                                            {
                                                string sCountry = clsVCard.Addresses[i].Country.Replace("'", "''");
                                                System.Data.DataTable dtCountries = ((ZenlaVik.Tables.Adress_Contacts)mclsTableObject).Countries.DataTable();
                                                if (dtCountries.Select("Country='" + sCountry + "'").Length > 0)
                                                {
                                                    if (clsVCard.Addresses[i].DeliveryAddressType == ZallaFen.VCard.AddressType.Home)
                                                    {
                                                        mclsTableObject.FieldValSet("IdCountryPrivat", dtCountries.Select("Country='" + sCountry + "'")[0]["Nr"]);
                                                    }
                                                    else
                                                    {
                                                        mclsTableObject.FieldValSet("IdCountry", dtCountries.Select("Country='" + sCountry + "'")[0]["Nr"]);
                                                    }
                                                }
                                                else if (dtCountries.Select("Shortcut='" + sCountry + "'").Length > 0)
                                                {
                                                    if (clsVCard.Addresses[i].DeliveryAddressType == ZallaFen.VCard.AddressType.Home)
                                                    {
                                                        mclsTableObject.FieldValSet("IdCountryPrivat", dtCountries.Select("Shortcut='" + sCountry + "'")[0]["Nr"]);
                                                    }
                                                    else
                                                    {
                                                        mclsTableObject.FieldValSet("IdCountry", dtCountries.Select("Shortcut='" + sCountry + "'")[0]["Nr"]);
                                                    }
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        // Reached only after every section ran without an exception; the record is
                        // left in edit mode for the caller to save or discard.
                        bret = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors go to the caller unchanged in type; the record may already hold some of
                // the imported values.
                throw ex;
            }
            return bret;
        }

        /// <summary>
        /// Zeigt eine Message mit OK an
        /// </summary>
        /// <param name="msg">Message</param>
        /// <param name="caption">Fenstertitel</param>
        public static void DisplayMessage(string msg, string caption)
        {
            // Shows the text with an OK button and the asterisk icon; both image refresh methods
            // below report their errors through it.
            ZallaFen.SDMessageBox.Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Aktualisiert, falls vorhanden, die RKSV-Image wenn sie im TextControl integriert ist
        /// </summary>
        /// <param name="textControl"></param>
        /// <param name="clsDocs"></param>
        /// <param name="fScaleFactor"></param>
        public static void RefreshRKSVImage(object textControl, ZenlaVik.Tables.DocsMerchandise clsDocs, float fScaleFactor)
        {
            // Failures are shown in a message box instead of rethrown, so a document refresh
            // continues even when the barcode cannot be updated.
            try
            {
                TXTextControl.Image txImage = null;
                // CheckType tells which of the three control kinds the object is, and the image
                // with id 9999 is taken from its Images collection, or from the wrapped
                // TextControl for SDTextControl. Any other kind leaves txImage null, and the
                // method does nothing.
                switch (ZallaFen.Controls.IO.SDTextControlFunctions.CheckType(textControl))
                {
                    case ZallaFen.Controls.IO.SDTextControlFunctions.ControlType.TXTextControl:
                        txImage = ((TXTextControl.TextControl)textControl).Images.GetItem(9999); 
                        break;
                    case ZallaFen.Controls.IO.SDTextControlFunctions.ControlType.TXServerTextControl:
                        txImage = ((TXTextControl.ServerTextControl)textControl).Images.GetItem(9999);
                        break;
                    case ZallaFen.Controls.IO.SDTextControlFunctions.ControlType.SDTextControl:
                        txImage = ((ZallaFen.Controls.IO.SDTextControl)textControl).TextControl.Images.GetItem(9999);
                        break;
                }
                // Without such an image the document is left unchanged.
                if (txImage != null)
                {
                    // An existing barcode file is linked directly; only when it is missing is a
                    // new one generated from the JWSResult data below.
                    if (System.IO.File.Exists(ZallaFen.DataHandler.CString(clsDocs.RKSVBarcodePath)))
                    {
                        // Only an image whose name, as returned by Routines.FileName with false,
                        // equals RKSVBarcode is relinked; images with that id but another name
                        // stay untouched.
                        if (ZallaFen.Routines.FileName(txImage.Name, false) == "RKSVBarcode")
                        {
                            txImage.FileName = ZallaFen.DataHandler.CString(clsDocs.RKSVBarcodePath);
                            // The new Name is the text before the first dot of Routines.FileName's
                            // result for the path: a result of RKSVBarcode.jpg gives RKSVBarcode,
                            // which keeps the name check passing on later refreshes.
                            txImage.Name = ZallaFen.Routines.FileName(ZallaFen.DataHandler.CString(clsDocs.RKSVBarcodePath), false).Split(".".ToCharArray())[0];
                            // The scale factor becomes a percentage rounded to an integer: 0.75
                            // gives 75, 1.2 gives 120; both axes use the same value, so the aspect
                            // ratio is kept.
                            txImage.VerticalScaling = Convert.ToInt32(fScaleFactor * 100);
                            txImage.HorizontalScaling = Convert.ToInt32(fScaleFactor * 100);
                        }
                    }
                    else if(ZallaFen.DataHandler.CString(clsDocs.JWSResult) != "")
                    {
                        //- JWSResult, siehe DocsMerchandiseOpenNew
                        ZenlaVik.Tables.VouchersCB_Protocoll cbp = new Tables.VouchersCB_Protocoll(clsDocs.Connection,clsDocs.Transaction);
                        // The protocol record is read by company, document and document type on
                        // the document's own connection and transaction. The test above uses the
                        // document's JWSResult, but the image is built from the protocol record's
                        // JWSResult.
                        if(cbp.Read(ZallaFen.DataHandler.CInt(clsDocs.IdCompany),ZallaFen.DataHandler.CInt(clsDocs.IdDoc),ZallaFen.DataHandler.CInt(clsDocs.IdDocType)))
                        {
                            // RKSVJwsToImage turns the JWSResult into an image reference,
                            // SaveImageToFile writes it as JPEG to RKSVBarcodePath, and only when
                            // both succeed is the image relinked, with the same name check as the
                            // branch above.
                            NORNENIX.NORNENIXCom cls = new NORNENIX.NORNENIXCom();
                            string sImgRel = "";
                            if (cls.RKSVJwsToImage(ZallaFen.DataHandler.CString(cbp.JWSResult), ref sImgRel))
                            {
                                if (cls.SaveImageToFile(sImgRel, ZallaFen.DataHandler.CString(clsDocs.RKSVBarcodePath), System.Drawing.Imaging.ImageFormat.Jpeg))
                                {
                                    // The file now exists, so later calls take the first branch
                                    // and reuse it without regenerating.
                                    if (ZallaFen.Routines.FileName(txImage.Name, false) == "RKSVBarcode")
                                    {
                                        txImage.FileName = ZallaFen.DataHandler.CString(clsDocs.RKSVBarcodePath);
                                        txImage.Name = ZallaFen.Routines.FileName(ZallaFen.DataHandler.CString(clsDocs.RKSVBarcodePath), false).Split(".".ToCharArray())[0];
                                        txImage.VerticalScaling = Convert.ToInt32(fScaleFactor * 100);
                                        txImage.HorizontalScaling = Convert.ToInt32(fScaleFactor * 100);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from lookup, file access or generation is only displayed; the
                // caller gets no error.
                AppRoutines.DisplayMessage(ex.Message, "ZenlaVik");
            }
        }

        /// <summary>
        /// Laedt den Zahlschein aus der Datei. Macht diese nicht vorhanden wird er je nach Bezahlart erstellt.
        /// </summary>
        public static void RefreshPaymentImage(object textControl, ZenlaVik.Tables.DocsMerchandise clsDocs, double dblAmount, float fScaleFactor, bool bRebuildImage)
        {
            // Works like RefreshRKSVImage but for the image with id 9998, and it can force the
            // barcode file to be rebuilt.
            try
            {
                TXTextControl.Image txImage = null;
                // Same control dispatch as in RefreshRKSVImage; an unknown control kind leaves
                // txImage null and skips the whole refresh.
                switch (ZallaFen.Controls.IO.SDTextControlFunctions.CheckType(textControl))
                {
                    case ZallaFen.Controls.IO.SDTextControlFunctions.ControlType.TXTextControl:
                        txImage = ((TXTextControl.TextControl)textControl).Images.GetItem(9998); 
                        break;
                    case ZallaFen.Controls.IO.SDTextControlFunctions.ControlType.TXServerTextControl:
                        txImage = ((TXTextControl.ServerTextControl)textControl).Images.GetItem(9998);
                        break;
                    case ZallaFen.Controls.IO.SDTextControlFunctions.ControlType.SDTextControl:
                        txImage = ((ZallaFen.Controls.IO.SDTextControl)textControl).TextControl.Images.GetItem(9998);
                        break;
                }
                if (txImage != null)
                {
                    //- Image loeschen, im Falle ein neuer Empfaenger gewaehlt wurde oder der Betrag sich aendert
                    if (bRebuildImage)
                    {
                        // Deleting the file sends control to the else branch below, so the barcode
                        // is rebuilt from the current document and amount instead of reusing the
                        // old file.
                        if(System.IO.File.Exists(ZallaFen.DataHandler.CString(clsDocs.PaymentBarcodePath))) { System.IO.File.Delete(ZallaFen.DataHandler.CString(clsDocs.PaymentBarcodePath)); }
                    }
                    // Unlike the RKSV image there is no name check; whatever image has this id is
                    // pointed at the payment barcode file.
                    if (System.IO.File.Exists(ZallaFen.DataHandler.CString(clsDocs.PaymentBarcodePath)))
                    {
                        txImage.FileName = ZallaFen.DataHandler.CString(clsDocs.PaymentBarcodePath);
                        txImage.Name = ZallaFen.Routines.FileName(ZallaFen.DataHandler.CString(clsDocs.PaymentBarcodePath), false).Split(".".ToCharArray())[0];
                        txImage.VerticalScaling = Convert.ToInt32(fScaleFactor * 100);
                        txImage.HorizontalScaling = Convert.ToInt32(fScaleFactor * 100);
                    }
                    else
                    {
                        //- Barcode erzeugen
                        Bitmap clsPaymentBarcode = null;
                        // GetPaymentBarcode fills the bitmap through the ref argument and reports
                        // success; on false nothing is saved and the image keeps its previous
                        // file.
                        if (GetPaymentBarcode(clsDocs, dblAmount, ref clsPaymentBarcode))
                        {
                            // The bitmap is saved as JPEG to PaymentBarcodePath, so later calls
                            // without bRebuildImage find the file and reuse it.
                            clsPaymentBarcode.Save(ZallaFen.DataHandler.CString(clsDocs.PaymentBarcodePath), System.Drawing.Imaging.ImageFormat.Jpeg);
                            txImage.FileName = ZallaFen.DataHandler.CString(clsDocs.PaymentBarcodePath);
                            txImage.Name = ZallaFen.Routines.FileName(ZallaFen.DataHandler.CString(clsDocs.PaymentBarcodePath), false).Split(".".ToCharArray())[0];
                            txImage.VerticalScaling = Convert.ToInt32(fScaleFactor * 100);
                            txImage.HorizontalScaling = Convert.ToInt32(fScaleFactor * 100);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are displayed rather than thrown, so a document refresh continues without
                // the payment barcode.
                AppRoutines.DisplayMessage(ex.Message, "ZenlaVik");
            }
        }
    }
}
