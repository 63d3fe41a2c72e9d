/*
 * Builds German-language context text for the AI assistant of the ERP client. GetBasePrompts
 * yields one base instruction string, and GetPromptsFromObject describes the record shown in the
 * active form. Both methods take the active form as an untyped context and only act when its
 * runtime type name begins with "ZenlaVik.frm"; they then branch on the form's Name.
 * GetBasePrompts calls GetCompanyDatas, which reads the current company's name from the database
 * and adds the user's name, but only for four named forms. Neither method keeps state; each call
 * builds fresh strings from AppSettings and the form's loaded records.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using ZenlaVik;
using ZenlaVik.Tables;
using ZallaFen.DBConnection;

namespace ZenlaVik
{
    /// <summary>
    /// Static helpers with no fields, so every call rebuilds its strings from the arguments it
    /// receives and calls can run in any order.
    /// </summary>
    public class ZenlaVikOpenAIHelper
    {
        /// <summary>
        /// Returns a list holding exactly one string, because the only Add happens once at the end.
        /// bUseHTML appends an instruction to answer in HTML with highlighted code. context decides
        /// whether company and user details are appended. mclsAppSettings is read only on that
        /// system-data path.
        /// </summary>
        public static List<string> GetBasePrompts(AppSettings mclsAppSettings, object context, Boolean bUseHTML = false, Boolean useOnlineHelp = false)
        {
            List<String> lstBasePrompts = new List<String>();
            
            
            // Base Prompt, General Behaviour
            String basePrompt = "Du bist der KI Assistent des ERP Systems ZenlaVik. Du versuchst alle Fragen zu beantworten, selbst wenn diese nicht zu deiner eigentlichen Rolle passen. ";
            basePrompt += "Schreibe deine Antworten in einer der Frage entsprechenden Art und Weise. ";

            if (useOnlineHelp)
            {
                basePrompt = "Dein Handbuch findest du unter diesem Link: https://www.erp-vendor.example/media/files/manual/Handbuch.pdf. ";
                basePrompt += "Deine Online Wissensdatenbank ist unter diesem Link: https://www.erp-vendor.example/osticket/index.php. ";
                basePrompt += "Wenn du Fragen nicht eindeutig beantworten kannst verweise auf das Handbuch, die Wissensdatenbank und die integrierte Hilfe, die mittels F1 verfügbar ist.";
            }

            // Appended rather than assigned, so it extends whatever basePrompt holds at this
            // point.
            if (bUseHTML)
            {
                basePrompt += "Liefere deine Antworten ausschließlich im HTML Format mit der entsprechenden HTML Syntax. " + 
                    "Auch die Code Ausschnitte formatiere im HTML mit den entsprechenden Farbcodierungen und Syntaxhighlight für die Keywords und verwende Hyperlinks für weitere Informationen. ";
            }

            // Stays false unless the active form is one of the four listed below. Every other
            // form, and any context outside the type-name check, gets a prompt without company or
            // user data.
            bool bUseSystemData = false;
            // Any type whose full name starts with "ZenlaVik.frm" is cast to XtraForm. A class in
            // that namespace with such a name that is not an XtraForm throws InvalidCastException
            // here. A null context skips the block, so no system data is added.
            if (context != null && context.GetType().FullName.StartsWith("ZenlaVik.frm"))
            {
                string name = ((DevExpress.XtraEditors.XtraForm)context).Name;
                // The match is on the form's Name property, not on its class. A form whose Name
                // was changed at runtime drops out of this list even though its type still passes
                // the check above.
                if ((name == "frmAdressHistory") || (name == "frmLetters") || (name == "frmEMails") || (name == "frmDocsMerchandise"))
                {
                    bUseSystemData = true;
                }
            }

            if (bUseSystemData)
            {
                // GetCompanyDatas runs a database query on each call, so only these four forms
                // cause a database round trip while the base prompt is built.
                String companyDatas = GetCompanyDatas(mclsAppSettings);
                if (!String.IsNullOrEmpty(companyDatas))
                {
                    basePrompt += companyDatas;
                }
            }
            lstBasePrompts.Add(basePrompt);
            
            return lstBasePrompts;
        }

        /// <summary>
        /// Builds up to two German sentences. The first gives the current company name from the
        /// database. The second gives the user's full name from AppSettings and, if set, the user's
        /// email. The company sentence is left out when the query yields no table or no row, but
        /// the user sentence is appended in every case, so the returned string is never empty.
        /// </summary>
        public static String GetCompanyDatas(AppSettings mclsAppSettings)
        {
            String result = "";
            System.Data.DataTable dt;
            // Joins the company row to its address row through IdAdress and filters by the company
            // key from AppSettings. Of the selected columns, only CompanyName1 and CompanyName2
            // are read below.
            string strSQL = "SELECT " +
                    "A.CompanyName1, " +
                    "A.CompanyName2, " +
                    "A.Street, " +
                    "A.Zip, " +
                    "City, " +
                    "A.Phone, " +
                    "A.Email, " +
                    "A.Homepage " +
                    "FROM tblCompanies AS C " +
                    "INNER JOIN tblAdress AS A ON C.IdAdress = A.ID " +
                    "WHERE C.Nr = " + mclsAppSettings.IdCompany.ToString();

            // The adapter comes from the project's connection helper. Fill places the result set
            // into ds, so its first table holds the rows read below.
            IDataAdapter da = SDDBConnection.GetAdapter(mclsAppSettings.Connection, strSQL);
            DataSet ds = new DataSet();
            da.Fill(ds);
            if (ds.Tables.Count == 0) { da.Fill(ds); }
            dt = null;
            // dt stays null when Fill produced no table, and the row check below depends on that.
            if (ds.Tables.Count > 0) { dt = ds.Tables[0]; };

            // Only the first row is used. Example: CompanyName1 "Alpha" with an empty CompanyName2
            // gives "Der aktuelle Mandant ist Alpha . ", with a space before the period.
            if (dt != null && dt.Rows.Count > 0)
            {
                result += "Der aktuelle Mandant ist " + ZallaFen.DataHandler.CString(dt.Rows[0]["CompanyName1"]) + " ";
                if (!String.IsNullOrEmpty(ZallaFen.DataHandler.CString(dt.Rows[0]["CompanyName2"])))
                {
                    result += ZallaFen.DataHandler.CString(dt.Rows[0]["CompanyName2"]) + " ";
                }
                result += ". ";
            }
            // Appended with no leading space. It follows the ". " that ends the company sentence,
            // or starts the string when that sentence was skipped.
            result += "Der aktuelle Benutzer ist " + mclsAppSettings.UserFullName;
            if (!String.IsNullOrEmpty(mclsAppSettings.UserEmail))
            {
                result += " mit dieser Emailadresse " + mclsAppSettings.UserEmail;
            }
            return result;
        }

        /// <summary>
        /// Returns at most one sentence describing what the user currently has open. A null
        /// context, or a type outside "ZenlaVik.frm", returns an empty list. Each case falls back to
        /// a short "you are in module X" sentence when its record handler reports IsNothing, so
        /// record fields are read only after that check.
        /// </summary>
        public static List<string> GetPromptsFromObject(object context, AppSettings mclsAppSettings)
        {
            List<String> lstPrompts = new List<String>();

            // strBase opens the fallback sentences and several record sentences, and strBase2
            // opens most record-level descriptions. Each case picks one of them and adds German
            // wording plus field values.
            string strBase = "Aktuell befindest du dich ";
            string strBase2 = "Du befindest dich ";

            string prompt = "";
            // The switch below keys on frm.Name. A form that passes this check but whose Name is
            // not listed falls to the default case and is described only by its caption.
            if (context != null && context.GetType().FullName.StartsWith("ZenlaVik.frm"))
            {
                DevExpress.XtraEditors.XtraForm frm = (DevExpress.XtraEditors.XtraForm)context;
                // Shared by the cases that read columns by name through FieldValGet. Cases with
                // typed record classes use their own locals instead.
                ZallaFen.TableHandlerDb tblHandler = null;

                switch (frm.Name)
                {
                    case "frmArticles":
                        tblHandler = ((ZenlaVik.frmArticles)frm).Articles;
                        if (tblHandler.IsNothing)
                        {
                            lstPrompts.Add(strBase + "im Artikelstamm");
                            break;
                        }

                        // Values come from the form's loaded article record. The ?. operator stops
                        // a null field value from throwing, and string concatenation treats the
                        // resulting null as empty text.
                        prompt = strBase2 + "auf Artikel " + tblHandler.FieldValGet("ID")?.ToString() +
                                " mit der Bezeichnung: " + tblHandler.FieldValGet("DescriptionLine1")?.ToString();

                        // Optional fields are appended only when their string form is non-empty,
                        // so a missing second line or EAN adds no stray separator or label.
                        if (!string.IsNullOrEmpty(ZallaFen.DataHandler.CString(tblHandler.FieldValGet("DescriptionLine2"))))
                        {
                            prompt += ", " + tblHandler.FieldValGet("DescriptionLine2")?.ToString() + ".";
                        }
                        if (!string.IsNullOrEmpty(ZallaFen.DataHandler.CString(tblHandler.FieldValGet("EAN"))))
                        {
                            prompt += " Die EAN Nummer des Artikels lautet: " + tblHandler.FieldValGet("EAN")?.ToString() + ".";
                        }

                        lstPrompts.Add(prompt);
                        break;

                    case "frmAdress":
                        tblHandler = ((ZenlaVik.frmAdress)frm).Adress;
                        if (tblHandler.IsNothing)
                        {
                            lstPrompts.Add(strBase + "im Adressenstamm");
                            break;
                        }

                        prompt = strBase2 + "auf ";
                        // IsClient is tested first, so an address flagged as both client and
                        // supplier is described as Kunde. When neither flag is set, the neutral
                        // Adresse is used.
                        if (ZallaFen.DataHandler.CBoolean(tblHandler.FieldValGet("IsClient")))
                        {
                            prompt += "Kunde ";
                        }
                        else if (ZallaFen.DataHandler.CBoolean(tblHandler.FieldValGet("IsSupplier")))
                        {
                            prompt += "Lieferant ";
                        }
                        else
                        {
                            prompt += "Adresse ";
                        }
                        prompt += tblHandler.FieldValGet("ID")?.ToString() + " mit dem Namen: " + tblHandler.FieldValGet("CompanyName1")?.ToString();
                        if (!string.IsNullOrEmpty(ZallaFen.DataHandler.CString(tblHandler.FieldValGet("CompanyName2"))))
                        {
                            prompt += ", " + tblHandler.FieldValGet("CompanyName2")?.ToString() + ".";
                        }

                        prompt += " Die Adresse lautet: " + tblHandler.FieldValGet("Street")?.ToString() + ", " + tblHandler.FieldValGet("Zip")?.ToString() + " - " + tblHandler.FieldValGet("City")?.ToString();

                        lstPrompts.Add(prompt);
                        break;

                    case "frmAdressDetails":
                        frmAdressDetails frmActive = (frmAdressDetails)frm;
                        tblHandler = frmActive.Adress;
                        // Looks up the Description of the entry in the address detail tree table
                        // whose ID equals the form's selected combo value. This names the detail
                        // section on screen. Unlike most cases, this one has no IsNothing
                        // fallback, so address fields are read at once.
                        string strTable = ZallaFen.DataHandler.CString(ZallaFen.SDTableHelper.GetSingleValueFromTable(AppRoutines.AdressDetailTreeTable(mclsAppSettings, true), "Description", "ID=" + frmActive.SelectedComboValue.ToString()));

                        prompt = strBase2 + "in den Details von ";
                        // Uses the same client-before-supplier order as frmAdress. This sentence
                        // names the company but not the address ID.
                        if (ZallaFen.DataHandler.CBoolean(tblHandler.FieldValGet("IsClient")))
                        {
                            prompt += "Kunde ";
                        }
                        else if (ZallaFen.DataHandler.CBoolean(tblHandler.FieldValGet("IsSupplier")))
                        {
                            prompt += "Lieferant ";
                        }
                        else
                        {
                            prompt += "Adresse ";
                        }
                        prompt += tblHandler.FieldValGet("CompanyName1")?.ToString();

                        if (!string.IsNullOrEmpty(ZallaFen.DataHandler.CString(tblHandler.FieldValGet("CompanyName2"))))
                        {
                            prompt += ", " + tblHandler.FieldValGet("CompanyName2")?.ToString() + ".";
                        }

                        // strBase is reused mid-sentence here, so the detail section name from the
                        // lookup above ends the prompt.
                        prompt += " " + strBase + "in: " + strTable;
                        lstPrompts.Add(prompt);
                        break;

                    case "frmAdressHistory":
                        Tables.Adress_History activity = ((ZenlaVik.frmAdressHistory)frm).Activity;
                        if (activity.IsNothing)
                        {
                            lstPrompts.Add(strBase + "in einer Aktivität");
                            break;
                        }

                        // Start and end pass through CDate and are formatted with a fixed
                        // day.month.year hour:minute pattern on a 24-hour clock. The
                        // ToShortDateString calls elsewhere follow the current culture's short
                        // date pattern instead.
                        prompt = strBase + " auf Aktivität " +
                            activity.Subject?.ToString() + " von " +
                            ZallaFen.DataHandler.CDate(activity.DateOfReport).ToString("dd.MM.yyyy HH:mm") + " bis " +
                            ZallaFen.DataHandler.CDate(activity.DateOfReportEnd).ToString("dd.MM.yyyy HH:mm");

                        lstPrompts.Add(prompt);
                        break;

                    case "frmObjects":
                        tblHandler = ((ZenlaVik.frmObjects)frm).Objects;
                        if (tblHandler.IsNothing)
                        {
                            lstPrompts.Add(strBase + "im Objektstamm");
                            break;
                        }
                        // The shared handler is cast back to Tables.Objects for each access to
                        // reach its typed properties.
                        prompt = strBase + "Objekt " + ((Tables.Objects)tblHandler).ObjectNumber?.ToString() + " - " + ((Tables.Objects)tblHandler).ObjectName?.ToString();

                        if (!string.IsNullOrEmpty(ZallaFen.DataHandler.CString(((Tables.Objects)tblHandler).IdAdress)))
                        {
                            // The owner clause needs both a non-empty IdAdress and a Read that
                            // returns true. Otherwise the sentence goes on without naming an
                            // owner.
                            if (((Tables.Objects)tblHandler).Adress.Read(ZallaFen.DataHandler.CString(((Tables.Objects)tblHandler).IdAdress)))
                            {
                                prompt += ", Eigentümer ist " + ((Tables.Objects)tblHandler).Adress.CompanyName1?.ToString();
                            }
                        }
                        if (!string.IsNullOrEmpty(ZallaFen.DataHandler.CString(((Tables.Objects)tblHandler).Remark)))
                        {
                            prompt += ", Zusatzdetails: " + ((Tables.Objects)tblHandler).Remark?.ToString();
                        }

                        lstPrompts.Add(prompt);
                        break;

                    case "frmObjectsDetails":
                        Tables.Objects_Details objectDetail = ((ZenlaVik.frmObjectsDetails)frm).Details;
                        if (objectDetail.IsNothing)
                        {
                            lstPrompts.Add(strBase + "in den Objekt Details");
                            break;
                        }
                        // Producer, supplier, serial number and commissioning date each add a
                        // clause only when present, so the sentence length varies with the record.
                        prompt = strBase + "Detailobjekt " + objectDetail.Description?.ToString();

                        if (!string.IsNullOrEmpty(ZallaFen.DataHandler.CString(objectDetail.Producer)))
                        {
                            prompt += " vom Hersteller " + objectDetail.Producer?.ToString();
                        }
                        if (!string.IsNullOrEmpty(ZallaFen.DataHandler.CString(objectDetail.Supplier)))
                        {
                            prompt += " von Lieferant " + objectDetail.Supplier?.ToString();
                        }
                        if (!string.IsNullOrEmpty(ZallaFen.DataHandler.CString(objectDetail.SerialNumber)))
                        {
                            prompt += " mit der Seriennummer " + objectDetail.SerialNumber?.ToString();
                        }
                        if (!string.IsNullOrEmpty(ZallaFen.DataHandler.CString(objectDetail.DateOfPuttingIntoOperation)))
                        {
                            prompt += ", gekauft am " + ZallaFen.DataHandler.CDate(objectDetail.DateOfPuttingIntoOperation).ToShortDateString();
                        }

                        lstPrompts.Add(prompt);
                        break;

                    case "frmComplaint":
                        Tables.Complaint complaint = ((ZenlaVik.frmComplaint)frm).Complaint;
                        if (complaint.IsNothing)
                        {
                            lstPrompts.Add(strBase + "in den Reklamationen");
                            break;
                        }
                        // New article and address handlers on the configured connection turn the
                        // complaint's IdAdress and IdArticle into readable names.
                        Tables.Articles art = new Tables.Articles(mclsAppSettings.Connection);
                        Tables.Adress adress = new Tables.Adress(mclsAppSettings.Connection);

                        prompt = strBase + "Beschwerde " + complaint.ComplaintNumber?.ToString();
                        // When the address Read fails, the "für" clause is dropped entirely. The
                        // article lookup below behaves the same way for the "zu Artikel" clause.
                        if (adress.Read(complaint.IdAdress.ToString()))
                        {
                            prompt += " für " +
                                adress.CompanyName1?.ToString();
                            if (!string.IsNullOrEmpty(ZallaFen.DataHandler.CString(adress.CompanyName2)))
                            {
                                prompt += " " + adress.CompanyName2.ToString();
                            }
                        }
                        if (art.Read(complaint.IdArticle.ToString()))
                        {
                            prompt += " zu Artikel " +
                                art.DescriptionLine1?.ToString();
                            if (!string.IsNullOrEmpty(ZallaFen.DataHandler.CString(art.DescriptionLine2)))
                            {
                                prompt += " " + art.DescriptionLine2.ToString();
                            }
                        }
                        lstPrompts.Add(prompt);
                        break;

                    case "frmAppointment":
                        Tables.Appointments appointment = ((ZenlaVik.frmAppointment)frm).Appointment;
                        // Begin and end use the same fixed date-time pattern as activities. The
                        // remark is appended only when it is non-empty.
                        prompt = strBase + "auf dem Termin " +
                            appointment.Subject?.ToString() + " von " +
                            ZallaFen.DataHandler.CDate(appointment.Begins).ToString("dd.MM.yyyy HH:mm") + " bis " +
                            ZallaFen.DataHandler.CDate(appointment.Ends).ToString("dd.MM.yyyy HH:mm");

                        if (!string.IsNullOrEmpty(ZallaFen.DataHandler.CString(appointment.Remark)))
                        {
                            prompt += " mit dem Inhalt: " + appointment.Remark?.ToString();
                        }
                        lstPrompts.Add(prompt);
                        break;
                    case "frmEMails":
                        ZenlaVik.frmEMails frmActive4 = (ZenlaVik.frmEMails)frm;
                        // The email form's Doc is a DocsMerchandise record, the same type the
                        // letter and document cases use.
                        DocsMerchandise docEmail = frmActive4.Doc;

                        if (docEmail.IsNothing)
                        {
                            lstPrompts.Add(strBase + "in den Emails");
                            break;
                        }

                        prompt = strBase2 + "auf " + docEmail.DocText() + " ";
                        // IdDocType goes through CInt before the comparison. Type 95 is worded as
                        // sent to the recipient's email address ("an"), and every other type as
                        // coming from it ("von").
                        if (ZallaFen.DataHandler.CInt(docEmail.IdDocType) == 95)
                        {
                            prompt += docEmail.IdDoc?.ToString() + " an " + docEmail.Recipient.Email?.ToString();
                        }
                        else
                        {
                            prompt += docEmail.IdDoc?.ToString() + " von " + docEmail.Recipient.Email?.ToString();
                        }

                        prompt += " mit Betreff: " + docEmail.Subject?.ToString() +
                            " vom " +
                            ZallaFen.DataHandler.CDate(docEmail.DocDate).ToShortDateString();

                        // The body is taken from the form's text control, not from the stored
                        // record. RemoveNewLines flattens it, and a single Replace pass turns each
                        // pair of spaces into one. Example: four spaces in a row shrink to two.
                        prompt += " und dem Inhalt: " + ZallaFen.StringUtilities.RemoveNewLines(frmActive4.SDTextControl.TextControl.Text, true).Replace("  ", " ");
                        lstPrompts.Add(prompt);
                        break;

                    case "frmLetters":
                        frmLetters frmActive5 = (frmLetters)frm;
                        DocsMerchandise doc = frmActive5.Doc;

                        if (doc.IsNothing)
                        {
                            lstPrompts.Add(strBase + "in den Briefen");
                            break;
                        }

                        // Letters name the recipient by CompanyName1 instead of an email address.
                        // The subject clause is optional, but the date and the body text from the
                        // form always follow.
                        prompt = strBase2 + "auf " + doc.DocText() + " " + doc.IdDoc?.ToString() +
                            " an " + doc.Recipient.CompanyName1?.ToString();

                        if (!string.IsNullOrEmpty(ZallaFen.DataHandler.CString(doc.Subject)))
                        {
                            prompt += " mit Betreff: " + doc.Subject?.ToString();
                        }
                        prompt += " vom " +
                            ZallaFen.DataHandler.CDate(doc.DocDate).ToShortDateString();
                        prompt += " und dem Inhalt: " + ZallaFen.StringUtilities.RemoveNewLines(frmActive5.SDTextControl.TextControl.Text, true).Replace("  ", " ");
                        lstPrompts.Add(prompt);
                        break;

                    case "frmCars":
                        tblHandler = ((ZenlaVik.frmCars)frm).Car;
                        if (tblHandler.IsNothing)
                        {
                            lstPrompts.Add(strBase + "im Fahrzeugstamm");
                            break;
                        }

                        prompt = strBase2 + "auf Fahrzeug ";

                        // Vehicle columns are read by name. Each optional value after the name
                        // adds a comma clause. Example: Model "X1" and HP "150", with the other
                        // optional fields empty, add ", X1, 150 PS" after the name.
                        prompt += tblHandler.FieldValGet("ID")?.ToString() +
                                " mit der Bezeichnung: " + tblHandler.FieldValGet("CarName1")?.ToString();

                        if (!string.IsNullOrEmpty(ZallaFen.DataHandler.CString(tblHandler.FieldValGet("CarName2"))))
                        {
                            prompt += ", " + tblHandler.FieldValGet("CarName2")?.ToString();
                        }
                        if (!string.IsNullOrEmpty(ZallaFen.DataHandler.CString(tblHandler.FieldValGet("Model"))))
                        {
                            prompt += ", " + tblHandler.FieldValGet("Model")?.ToString();
                        }
                        if (!string.IsNullOrEmpty(ZallaFen.DataHandler.CString(tblHandler.FieldValGet("YearOfManufactury"))))
                        {
                            prompt += ", Baujahr " + tblHandler.FieldValGet("YearOfManufactury")?.ToString();
                        }
                        if (!string.IsNullOrEmpty(ZallaFen.DataHandler.CString(tblHandler.FieldValGet("HP"))))
                        {
                            prompt += ", " + tblHandler.FieldValGet("HP")?.ToString() + " PS";
                        }

                        lstPrompts.Add(prompt);
                        break;

                    case "frmRooms":
                        tblHandler = ((ZenlaVik.frmRooms)frm).Room;
                        if (tblHandler.IsNothing)
                        {
                            lstPrompts.Add(strBase + "im Raumstamm");
                            break;
                        }

                        // Rooms follow the same pattern. SquareMeters is appended as stored text,
                        // followed by the area wording.
                        prompt = strBase2 + "auf Raum ";

                        prompt += tblHandler.FieldValGet("ID")?.ToString() +
                                " mit der Bezeichnung: " + tblHandler.FieldValGet("DescriptionLine1")?.ToString();

                        if (!string.IsNullOrEmpty(ZallaFen.DataHandler.CString(tblHandler.FieldValGet("DescriptionLine2"))))
                        {
                            prompt += ", " + tblHandler.FieldValGet("DescriptionLine2")?.ToString();
                        }
                        if (!string.IsNullOrEmpty(ZallaFen.DataHandler.CString(tblHandler.FieldValGet("SquareMeters"))))
                        {
                            prompt += ", " + tblHandler.FieldValGet("SquareMeters")?.ToString() + " Quadratmeter Fläche";
                        }

                        lstPrompts.Add(prompt);
                        break;

                    case "frmInstruments":
                        tblHandler = ((ZenlaVik.frmInstruments)frm).Instrument;
                        if (tblHandler.IsNothing)
                        {
                            lstPrompts.Add(strBase + "im Gerätestamm");
                            break;
                        }

                        // Device clauses are added in a fixed order: second line, serial number,
                        // type, producer. Each is added only when non-empty.
                        prompt = strBase2 + "auf Gerät ";

                        prompt += tblHandler.FieldValGet("ID")?.ToString() +
                                " mit der Bezeichnung: " + tblHandler.FieldValGet("DescriptionLine1")?.ToString();

                        if (!string.IsNullOrEmpty(ZallaFen.DataHandler.CString(tblHandler.FieldValGet("DescriptionLine2"))))
                        {
                            prompt += ", " + tblHandler.FieldValGet("DescriptionLine2")?.ToString();
                        }
                        if (!string.IsNullOrEmpty(ZallaFen.DataHandler.CString(tblHandler.FieldValGet("SerialNumber"))))
                        {
                            prompt += ", mit der Seriennummer " + tblHandler.FieldValGet("SerialNumber")?.ToString();
                        }
                        if (!string.IsNullOrEmpty(ZallaFen.DataHandler.CString(tblHandler.FieldValGet("Type"))))
                        {
                            prompt += ", vom Typ " + tblHandler.FieldValGet("Type")?.ToString();
                        }
                        if (!string.IsNullOrEmpty(ZallaFen.DataHandler.CString(tblHandler.FieldValGet("Producer"))))
                        {
                            prompt += ", Produzent: " + tblHandler.FieldValGet("Producer")?.ToString();
                        }

                        lstPrompts.Add(prompt);
                        break;
                    case "frmDocsMerchandise":
                        DocsMerchandise docMerchandise = ((ZenlaVik.frmDocsMerchandise)frm).DocsMerchandise;
                        if (docMerchandise.IsNothing)
                        {
                            lstPrompts.Add(strBase + "in der Belegerfassung");
                            break;
                        }

                        // A StringBuilder collects this case's text because one entry is appended
                        // per document position.
                        StringBuilder sb = new StringBuilder(strBase2 + "auf " + docMerchandise.DocText() + " ");
                        // The recipient's first company name follows the document ID. The optional
                        // second name, the date and the optional subject follow in that order.
                        sb.Append(docMerchandise.IdDoc?.ToString() + " für " + docMerchandise.Recipient.CompanyName1?.ToString());

                        if (!string.IsNullOrEmpty(ZallaFen.DataHandler.CString(docMerchandise.Recipient.CompanyName2)))
                        {
                            sb.Append(", " + docMerchandise.Recipient.CompanyName2?.ToString());
                        }

                        sb.Append(" vom " + ZallaFen.DataHandler.CDate(docMerchandise.DocDate).ToShortDateString());

                        if (!string.IsNullOrEmpty(ZallaFen.DataHandler.CString(docMerchandise.Subject)))
                        {
                            sb.Append(" mit Betreff: " + docMerchandise.Subject?.ToString());
                        }

                        // The positions are queried fresh from the document's detail table and
                        // processed in the order the table returns them.
                        System.Data.DataTable dtDocumentPositions = docMerchandise.Details.Query();
                        int posCount = dtDocumentPositions.Rows.Count;
                        // Counts entries already written, not rows read. This puts the " || "
                        // separator only between written entries. A row whose PosType matches no
                        // case is skipped without output and without moving this counter.
                        int firstRow = 0;
                        string sPosType = "";
                        // dColSalesPriceMisc and dColBuyValue hold the values of the current A, M
                        // or G row. dColPurchasePriceMisc and dColSalesValue add those two up over
                        // the whole document.
                        Double dColSalesPriceMisc = 0;
                        Double dColPurchasePriceMisc = 0;
                        Double dColBuyValue = 0;
                        Double dColSalesValue = 0;
                        // Read once from the document and passed unchanged to CalcPosPrice for
                        // every position.
                        bool bShowRebatInPiecePrice = ZallaFen.DataHandler.CBoolean(docMerchandise.DocsShowRebatInPiecePrice);

                        if (posCount > 0)
                        {
                            // The header names six pipe-separated fields. Each entry written below
                            // is padded to those six fields so the columns line up for the
                            // assistant.
                            sb.Append(". Anbei die Positionen in der Form: Nummer|Bezeichnung|Menge|Einkaufspreis|Positionspreis|Deckungsbeitrag. -- POS Start -- ");
                            int i;
                            for (i = 0; i < posCount; i++)
                            {
                                // PosType chooses how the row is rendered. Only A, M and G rows
                                // feed the running totals.
                                sPosType = ZallaFen.DataHandler.CString(dtDocumentPositions.Rows[i]["PosType"]);
                                switch (sPosType)
                                {
                                    case "A": //Article
                                    case "M": //Textposition
                                    case "G": //Creditposition
                                        // CalcPosPrice from the shared routines computes the
                                        // position price. Zero is passed for three of its
                                        // arguments. The row's quantity, purchase and sales price,
                                        // price unit, surcharge, additional costs, two percentages
                                        // and a calculation flag fill the rest.
                                        dColSalesPriceMisc = ZallaFen.Routines.CalcPosPrice(
                                            ZallaFen.DataHandler.CFloat(dtDocumentPositions.Rows[i]["Quantity"]),
                                            ZallaFen.DataHandler.CDouble(dtDocumentPositions.Rows[i]["PurchasePriceMisc"]),
                                            0,
                                            ZallaFen.DataHandler.CDouble(dtDocumentPositions.Rows[i]["SalesPriceMisc"]),
                                            ZallaFen.DataHandler.CUInt(dtDocumentPositions.Rows[i]["PriceUnit"]),
                                            ZallaFen.DataHandler.CDouble(dtDocumentPositions.Rows[i]["Surcharge"]),
                                            0,
                                            0,
                                            ZallaFen.DataHandler.CDouble(dtDocumentPositions.Rows[i]["AdditionalCosts"]),
                                            ZallaFen.DataHandler.CFloat(dtDocumentPositions.Rows[i]["PlusMinusPercent"]),
                                            ZallaFen.DataHandler.CFloat(dtDocumentPositions.Rows[i]["PlusMinusPercent2"]),
                                            ZallaFen.DataHandler.CInt(dtDocumentPositions.Rows[i]["CalcNetPlusSurcharge"]),
                                            bShowRebatInPiecePrice
                                            );
                                        // The purchase value is quantity times purchase price,
                                        // ignoring price unit and surcharge. Example: Quantity 3
                                        // and PurchasePriceMisc 12.5 give 37.5.
                                        dColBuyValue = ZallaFen.DataHandler.CDouble(dtDocumentPositions.Rows[i]["Quantity"]) *
                                             ZallaFen.DataHandler.CFloat(dtDocumentPositions.Rows[i]["PurchasePriceMisc"]);
                                        // G rows negate both values so they reduce the totals.
                                        // Example: a price of 50 and a buy value of 20 enter as
                                        // -50 and -20, a margin of -30.
                                        if (sPosType == "G")
                                        {
                                            dColSalesPriceMisc *= -1;
                                            dColBuyValue *= -1;
                                        }
                                        // The totals add the signed values. Example: an A row with
                                        // price 50 and buy 20, then a G row with price 10 and buy
                                        // 4, give sums of 40 and 16.
                                        dColPurchasePriceMisc += dColSalesPriceMisc;
                                        dColSalesValue += dColBuyValue;
                                        if (firstRow > 0) { sb.Append(" || "); }
                                        // Writes PosNr, description, quantity, buy value, price
                                        // and margin, with the money values formatted to two
                                        // decimals. Pipes are stripped from the description so it
                                        // cannot create extra fields.
                                        sb.Append(dtDocumentPositions.Rows[i]["PosNr"]?.ToString() + "|" 
                                            + ZallaFen.DataHandler.CString(dtDocumentPositions.Rows[i]["DescriptionLine1"]).Replace("|", "") + "|"
                                            + ZallaFen.DataHandler.CString(dtDocumentPositions.Rows[i]["Quantity"]) + "|" 
                                            + ZallaFen.DataHandler.FormatPrice(dColBuyValue,2) + "|"
                                            + ZallaFen.DataHandler.FormatPrice(dColSalesPriceMisc,2) + "|" 
                                            + ZallaFen.DataHandler.FormatPrice(dColSalesPriceMisc-dColBuyValue,2));
                                        firstRow++;
                                        break;
                                    case "T": //Grouping
                                    case "H": //Grouping Summary
                                        if (firstRow > 0) { sb.Append(" || "); }
                                        // The word Gruppe is removed from the description before
                                        // the prefix is added, so it is not doubled. The four
                                        // trailing pipes leave the last four of the six fields
                                        // empty.
                                        sb.Append(dtDocumentPositions.Rows[i]["PosNr"]?.ToString() + "|"
                                            + "Gruppe " + ZallaFen.DataHandler.CString(dtDocumentPositions.Rows[i]["DescriptionLine1"]).Replace("|", "").Replace("Gruppe", "") 
                                            + "||||");
                                        firstRow++;
                                        break;
                                    case "S": //Summary
                                        if (firstRow > 0) { sb.Append(" || "); }
                                        // The word Summe is stripped from the label before the
                                        // Zwischensumme prefix is added. Three empty fields, the
                                        // price and a trailing empty field pad the entry to six
                                        // fields.
                                        sb.Append(dtDocumentPositions.Rows[i]["PosNr"]?.ToString() + "|"
                                            + "Zwischensumme " + ZallaFen.DataHandler.CString(dtDocumentPositions.Rows[i]["DescriptionLine1"]).Replace("|", "").Replace("Summe", "")
                                            + "|||"
                                            + ZallaFen.DataHandler.FormatPrice(dColSalesPriceMisc, 2) + "|");
                                        firstRow++;
                                        break;
                                }
                            } //end of for loop
                            sb.Append("-- POS Ende -- Diese dienen nur zum Verständnis des Kontext und sollen nicht wieder ausgegeben werden. Summenpositionen werden nicht mitgezählt.");
                            sb.Append("Analysiere den Inhalt und die Positionswerte, erneute Auflistungen der Positionen sind nicht notwendig, da die Belegsummen bekannt sind: ");
                            // Einkaufwert is the sum of buy values, Nettopreis the sum of position
                            // prices, and Deckungsbeitrag their difference. With the A and G
                            // example above, these come to 16, 40 and 24.
                            sb.Append("Einkaufwert (" + ZallaFen.DataHandler.FormatPrice(dColSalesValue,2) + "),"); //Einkaufwert
                            sb.Append("Nettopreis (" + ZallaFen.DataHandler.FormatPrice(dColPurchasePriceMisc,2) + "), "); //Nettopreis
                            sb.Append("Deckungsbeitrag (" + ZallaFen.DataHandler.FormatPrice(dColPurchasePriceMisc - dColSalesValue,2) + "), "); //Deckungsbeitrag
                        }
                        // Added even when the document has no positions. In that case the entry
                        // ends after the date or subject, with no position block or totals.
                        lstPrompts.Add(sb.ToString());
                        break;

                    case "frmAccounts":
                        tblHandler = ((ZenlaVik.frmAccounts)frm).Accounts;
                        if (tblHandler.IsNothing)
                        {
                            lstPrompts.Add(strBase + "im Kontenstamm");
                            break;
                        }

                        // Accounts are described by ID and Lettering only, read through the typed
                        // Tables.Accounts view of the shared handler.
                        lstPrompts.Add(strBase2 + "auf Konto " + ((Tables.Accounts)tblHandler).ID?.ToString() + " - " + ((Tables.Accounts)tblHandler).Lettering?.ToString());
                        break;

                    case "frmAdministrationPurchase":
                        ZenlaVik.frmAdministrationPurchase frmActive2 = (ZenlaVik.frmAdministrationPurchase)frm;
                        // The purchase and sales administration forms show no single record, so
                        // they report only the form's current document type text.
                        lstPrompts.Add(strBase2 + "in der Einkaufsverwaltung bei den " + frmActive2.CurrentDocTypeText);
                        break;

                    case "frmAdministrationSales":
                        ZenlaVik.frmAdministrationSales frmActive3 = (ZenlaVik.frmAdministrationSales)frm;
                        lstPrompts.Add(strBase2 + "in der Verkaufsverwaltung bei den " + frmActive3.CurrentDocTypeText);
                        break;

                    case "frmEmployees":
                        ZenlaVik.Tables.Employees employee = ((ZenlaVik.frmEmployees)frm).Employee;
                        if (employee.IsNothing)
                        {
                            lstPrompts.Add(strBase + "im Mitarbeiterstamm");
                            break;
                        }

                        // Employees are read through typed properties. Location is labelled as the
                        // function and is added only when present.
                        prompt = strBase2 + "auf Mitarbeiter " + employee.ID?.ToString() + ", " + employee.ForenameSurname;

                        if (!string.IsNullOrEmpty(ZallaFen.DataHandler.CString(employee.Location)))
                        {
                            prompt += ", Funktion " + employee.Location?.ToString();
                        }

                        lstPrompts.Add(prompt);
                        break;

                    case "frmAdressSalesInfo":
                        ZenlaVik.frmAdressSalesInfo frmActive6 = (ZenlaVik.frmAdressSalesInfo)frm;
                        // These three forms build their own description text, and it is added to
                        // the list unchanged.
                        lstPrompts.Add(frmActive6.OpenAIString);
                        break;

                    case "frmSalesInfo":
                        ZenlaVik.frmSalesInfo frmActive7 = (ZenlaVik.frmSalesInfo)frm;
                        lstPrompts.Add(frmActive7.OpenAIString);
                        break;

                    case "frmKeyNumbers":
                        ZenlaVik.frmKeyNumbers frmActive8 = (ZenlaVik.frmKeyNumbers)frm;
                        lstPrompts.Add(frmActive8.OpenAIString);
                        break;

                    // No record details are read here. frm.Text is used as given, so an empty
                    // caption leaves only the lead-in words.
                    default:
                        // string containing the current window name
                        lstPrompts.Add("Aktuell befindest du dich: " + frm.Text);
                        break;
                }
            }
            // Empty when the context failed the type-name check at the top.
            return lstPrompts;
        }
    }
}
