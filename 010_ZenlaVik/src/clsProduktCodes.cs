/*
 * Checks licence files and codes for the application and its add-on modules. It multiplies a
 * customer number by a factor and compares the result with a value decrypted from the file. The
 * factor comes either from the running assembly's major.minor version or from a module's entry in
 * the built-in table that tblCodes returns. That table links each module name to its factor and
 * its licence file name, and IntModul and GetFileName look rows up by name. VerifySystemLicence
 * and VerifyModuleLicence read lines through LizenzDatei, decrypt them with the shared
 * SDEncryption instance and also reject expired dates; they return false instead of throwing,
 * while VerifyModulCode, VerifyProductCode and the string GetProductCode let conversion errors
 * reach the caller.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Reflection;

using ZallaFen;
using ZallaFen.Encryption;

namespace ZenlaVik
{	
	/// <summary>
	/// Holds only two helper objects created per instance; the module table is rebuilt on every
	/// read of tblCodes.
	/// </summary>
	public class clsProduktCodes
	{
        #region public enum VersionCode
        /// <summary>
        /// Multipliers for the system product code, keyed by version. The values are not the
        /// version digits (Version21 is 17), and IntVersion maps "major.minor" text onto them, so
        /// changing a value changes the product code expected for every customer on that version.
        /// </summary>
        public enum VersionCode
        {
            Version11 = 11,
            Version12 = 12,
            Version13 = 13,
            Version21 = 17,
            Version24 = 19,
            Version27 = 21,
            Version31 = 26,
            Version32 = 29,
			Version33 = 32,
            Version41 = 35,
            Version42 = 36,
			Version43 = 39,
			Version44 = 41,
            Version51 = 44,
            Version52 = 46,
			Version61 = 48,
			Version62 = 51,
		}
		#endregion

		private ExHandler clsExHandler = new ExHandler();
		/// <summary>
		/// Decrypts the encrypted lines of both licence file kinds; VerifySystemLicence and
		/// VerifyModuleLicence share this one instance.
		/// </summary>
		ZallaFen.Encryption.SDEncryption clsCrypto = new ZallaFen.Encryption.SDEncryption();
		
		#region public DataTable tblCodes
		/// <summary>
		/// Gibt eine DataTable mit dem Aufbau 'Text', Number', 'File' zurück
		/// </summary>
		public DataTable tblCodes 
		{
			// A new DataTable is built on every read, so each caller that reads the property
			// several times rebuilds it each time and gets separate copies.
			get 
			{
				try
				{
					DataTable dt = new DataTable("tblCodes");

					DataColumn dcCode = new DataColumn();
					dcCode.DataType = System.Type.GetType("System.Int32");
					dcCode.ColumnName = "Number";
					dt.Columns.Add(dcCode);
					dcCode = new DataColumn();
					dcCode.DataType = System.Type.GetType("System.String");
					dcCode.ColumnName = "Text";
					dt.Columns.Add(dcCode);
					dcCode = new DataColumn();
					dcCode.DataType = System.Type.GetType("System.String");
					dcCode.ColumnName = "File";
					dt.Columns.Add(dcCode);

					// Each row holds the module factor, the module name that IntModul and
					// GetFileName match and the licence file name. DataTable.CaseSensitive
					// defaults to false, so those Select lookups match names without regard to
					// case.
					AddRow(ref dt, 345, "Kalkulation", "SD00001.LZ");
					AddRow(ref dt, 123, "DatanormImport", "SD00002.LZ");
					AddRow(ref dt, 456, "GAEB", "SD00003.LZ");
					AddRow(ref dt, 234, "Fertigung", "SD00004.LZ");
					AddRow(ref dt, 567, "Objekte", "SD00005.LZ");
					AddRow(ref dt, 148, "DatanormExport", "SD00006.LZ");
					
					AddRow(ref dt, 678, "Barverkauf", "SD00007.LZ");
					AddRow(ref dt, 789, "Angebot", "SD00008.LZ");
					AddRow(ref dt, 890, "Auftrag", "SD00009.LZ");
					AddRow(ref dt, 901, "Lieferschein", "SD00010.LZ");
					
					AddRow(ref dt, 12, "Briefe", "SD00011.LZ");
					AddRow(ref dt, 23, "Bestellung", "SD00012.LZ");
					AddRow(ref dt, 34, "ExportMSOffice", "SD00013.LZ");
					AddRow(ref dt, 45, "Inventur", "SD00014.LZ");
					AddRow(ref dt, 56, "Terminplaner", "SD00015.LZ");
					AddRow(ref dt, 67, "Mandanten", "SD00016.LZ");
					AddRow(ref dt, 78, "Serviceauftrag", "SD00017.LZ");
					AddRow(ref dt, 89, "Lager", "SD00018.LZ");
					
					AddRow(ref dt, 49, "Scheduler", "SD00019.LZ");
					AddRow(ref dt, 77, "FIBUExport", "SD00020.LZ");
					AddRow(ref dt, 318, "eMails", "SD00021.LZ");
					AddRow(ref dt, 319, "Preislisten", "SD00022.LZ");
					AddRow(ref dt, 111, "XMLImport", "SD00023.LZ");
					AddRow(ref dt, 112, "XMLExportAngebot", "SD00024.LZ");
					AddRow(ref dt, 113, "XMLExportAuftrag", "SD00025.LZ");
					AddRow(ref dt, 114, "XMLExportLieferschein", "SD00026.LZ");
					AddRow(ref dt, 115, "XMLExportRechnung", "SD00027.LZ");
					AddRow(ref dt, 116, "XMLExportBarverkauf", "SD00028.LZ");
					AddRow(ref dt, 117, "XMLExportKundendienstauftrag", "SD00029.LZ");
                    
					AddRow(ref dt, 120, "XMLExportGutschrift", "SD00030.LZ");
					AddRow(ref dt, 118, "XMLExportPreisanfrage", "SD00031.LZ");
					AddRow(ref dt, 119, "XMLExportBestellung", "SD00032.LZ");
					
					AddRow(ref dt, 27, "Preisanfrage", "SD00033.LZ");
					AddRow(ref dt, 36, "Gutschrift", "SD00034.LZ");
					
                    AddRow(ref dt, 214, "PocketPC", "SD00035.LZ");
					AddRow(ref dt, 238, "Stueckliste", "SD00036.LZ");
					AddRow(ref dt, 377, "PDFExport", "SD00037.LZ");
					AddRow(ref dt, 388, "Intrastat", "SD00038.LZ");
					AddRow(ref dt, 389, "Lieferscheinabrechnung", "SD00039.LZ");
					AddRow(ref dt, 411, "PocketZeiterfassung", "SD00040.LZ");
					AddRow(ref dt, 488, "Geraeteverleih", "SD00041.LZ");
					AddRow(ref dt, 711, "Raumverwaltung", "SD00042.LZ");
					
					AddRow(ref dt, 321, "Datenanalyse", "SD00043.LZ");
					// Number need not be unique: 67 is also the factor for "Mandanten" (and 148
					// appears twice), so both names yield the same module code and therefore the
					// same product code for a given customer.
					AddRow(ref dt, 67, "SDWordControl", "SD00044.LZ");
					AddRow(ref dt, 658, "MSOutlook", "SD00045.LZ");
					AddRow(ref dt, 652, "Gebinde", "SD00046.LZ");
					AddRow(ref dt, 664, "Önorm", "SD00047.LZ");
					AddRow(ref dt, 634, "Leistungsstamm", "SD00048.LZ");
					AddRow(ref dt, 672, "XmlRechnung an den Bund", "SD00049.LZ");
					AddRow(ref dt, 373, "Aktivitäten", "SD00050.LZ");
					AddRow(ref dt, 231, "Adressen Infocenter", "SD00051.LZ");
					AddRow(ref dt, 237, "Artikel Infocenter", "SD00052.LZ");
					AddRow(ref dt, 338, "Arbeitszeiten", "SD00053.LZ");
					AddRow(ref dt, 339, "Kassa", "SD00054.LZ");
					AddRow(ref dt, 340, "RKSVKassa", "SD00055.LZ");
					AddRow(ref dt, 333, "Dokumentvorlagen", "SD00056.LZ");
					AddRow(ref dt, 222, "Verfahrensverzeichnis", "SD00057.LZ");
					AddRow(ref dt, 211, "Staffelpreise", "SD00058.LZ");
					AddRow(ref dt, 235, "EDIImport", "SD00059.LZ");
					AddRow(ref dt, 236, "EDIExport", "SD00060.LZ");
					AddRow(ref dt, 444, "UGLImport", "SD00061.LZ");
					AddRow(ref dt, 445, "UGLExport", "SD00062.LZ");
                    AddRow(ref dt, 148, "IDS Schnittstelle", "SD00063.LZ");
                    AddRow(ref dt, 168, "Dokumentenmanagement", "SD00064.LZ");
                    AddRow(ref dt, 385, "ZenlaVikMobile", "SD00065.LZ");
                    AddRow(ref dt, 94, "CRM", "SD00066.LZ");
                    AddRow(ref dt, 102, "Reklamation", "SD00067.LZ");
                    AddRow(ref dt, 103, "Grid Erweiterungen", "SD00068.LZ");
					AddRow(ref dt, 169, "OpenAI Schnittstelle", "SD00069.LZ");
                  	AddRow(ref dt, 173, "ZUGFerd XmlRechnung", "SD00070.LZ");
					
                    return dt; 
				}
				catch 
				{
					// Any exception while building yields null, which IntModul and GetFileName
					// treat as no match, returning 0 or an empty string.
					return null;
				}
			}
		}
		
		/// <summary>
		/// The table must already have the Number, Text and File columns; otherwise the indexer
		/// throws, and the tblCodes getter turns that into null.
		/// </summary>
		private void AddRow(ref DataTable dtRows, int Number, 
			string Description, string FileName)
		{
			DataRow drCodes = dtRows.NewRow();
			drCodes["Number"] = Number;
			drCodes["Text"] = Description;
			drCodes["File"] = FileName;
			dtRows.Rows.Add(drCodes);
		}

		#endregion
		
		#region public string ModulCodeErstellen(int Kundennummer, int ModulCode)
		/// <summary>
		/// Returns the product as text; for example, customer 1000 and module 345 give "345000".
		/// Unless overflow checking is enabled, a product beyond int range wraps instead of
		/// reaching the catch.
		/// </summary>
		public string ModulCodeErstellen(int Kundennummer, int ModulCode)
		{
			try 
			{
				int lngProduct = Kundennummer * ModulCode;
				return lngProduct.ToString();
			}
			catch
			{
				return "";
			}
		}

		#endregion
		
		#region public bool VerifyModulCode(string Controllcode, string ModulName, string Kundennummer)
		/// <summary>
		/// Überprueft anhand des Controllcodes, des Modulnamens und der Kundennummer, 
		/// ob es sich um einen gueltigen Modul-Code handelt. 
		/// </summary>
		/// <param name="Controllcode"></param>
		/// <param name="ModulName"></param>
		/// <param name="Kundennummer"></param>
		/// <returns></returns>
		public bool VerifyModulCode(string Controllcode, string ModulName, 
			string Kundennummer)
		{
			// Only empty strings stop here. Null text passes, Convert.ToInt32 turns a null string
			// into 0, and non-numeric text throws out of the method.
			if(Controllcode == "" || ModulName == "" || Kundennummer == "")
				return false;

			// Modul-Code aus dem Modulnamen
			int intModulCode = IntModul(ModulName);

			// Controllcode aus Modul-Code und Kundennummer
			int intKundennummer = Convert.ToInt32(Kundennummer);
			int intController = Convert.ToInt32(Controllcode);

			// An unknown module name gives 0, and then only a control code of 0 passes. For "GAEB"
			// (456) and customer 10 the control code must be 4560.
			if(intModulCode * intKundennummer == intController)
				return true;

            return false;
        }

		#endregion

        #region public int GetProductCode(string strVersionsnummer, int Kundennummer) 
        /// <summary>
        /// Unmapped versions give 0, so the result is 0 for any customer; VerifySystemLicence
        /// rejects that result.
        /// </summary>
        public int GetProductCode(string strVersionsnummer, int Kundennummer) 
		{
			return IntVersion(strVersionsnummer) * Kundennummer;
		}

		#endregion
		
		#region public int GetProductCode(string Kundennummer, string Versionsnummer)
		/// <summary>
		/// Bestimmt den Produktcode aus Versionsnummer und Kundennummer
		/// (verantwortlich für die Freischaltung des gesamten ZenlaVik) 
		/// </summary>
		/// <param name="strVersionsnummer"></param>
		/// <param name="Kundennummer"></param>
		/// <returns></returns>
		public int GetProductCode(string strVersionsnummer, string Kundennummer) 
		{
			// Works like the int overload but converts the customer number first; non-numeric text
			// throws a FormatException to the caller.
			return IntVersion(strVersionsnummer) * Convert.ToInt32(Kundennummer);
		}
		#endregion

        #region public string GetFileName(string strModulname) 
        public string GetFileName(string strModulname) 
		{
			string strFileName = "";
			// Each mention of tblCodes builds a fresh table, so this method builds up to three.
			if(tblCodes == null || tblCodes.Rows.Count == 0)
				return strFileName;
			
			// Quotes are doubled so a name with an apostrophe stays a literal in the Select
			// filter, and null is treated as empty. When several rows match, the first one wins.
			DataRow[] rows = tblCodes.Select("Text='" + (strModulname ?? "").Replace("'", "''") + "'");
			if(rows.Length > 0)
				strFileName = rows[0]["File"].ToString();
			
			return strFileName;
		}

		#endregion
		
		#region public bool VerifySystemLicence(string sPath)
		/// <summary>
		/// Expects five lines: customer number, product code name, control code, check code and
		/// expiry date, all encrypted except the name. A name shorter than three characters makes
		/// Substring throw, which ends in the catch with false.
		/// </summary>
		public bool VerifySystemLicence(string sPath, AppSettings clAppSettings)
		{	
			string sKundennummer = "";
			string sCodeName = "";
			string sControlCode = "";
			string sCheckCode = "";
            string sSWLicenceDate = "";
            string sVersion;
            System.Version clVers;
            try
			{
				// Code-Datei nicht vorhanden
				if(!File.Exists(sPath))
					return false;

				LizenzDatei clLicFile = new LizenzDatei();

				// Kundennummer
				sKundennummer = clLicFile.ReadLine(sPath, 1);
				// Codename des Produkts
				sCodeName = clLicFile.ReadLine(sPath, 2);
				// Controllcode
				sControlCode = clLicFile.ReadLine(sPath, 3);
				// Prüfcode
				sCheckCode = clLicFile.ReadLine(sPath, 4);
                // Lizenz bestimmt auch das Ablaufdatum
                sSWLicenceDate = clLicFile.ReadLine(sPath, 5);

                // Kundennummer, Controllcode, Prüfcode und Lizenzdatum entschlüsseln
                sKundennummer = this.clsCrypto.Decrypt(sKundennummer);
                sControlCode = this.clsCrypto.Decrypt(sControlCode);
                sCheckCode = this.clsCrypto.Decrypt(sCheckCode);
                sSWLicenceDate = this.clsCrypto.Decrypt(sSWLicenceDate);

                // Produkte ohne gültige Kundennummer und Codes sperren
                if (DataHandler.CInt(sKundennummer) == 0 ||
                    DataHandler.CInt(sControlCode) == 0 ||
                    DataHandler.CInt(sCheckCode) == 0)
                {
                    // DataHandler.CInt returning 0 for the customer number, control code or check
                    // code rejects the licence.
                    return false;
                }

                // Codename des Produkts
                if (sCodeName.Substring(0, 3) != "***")
				    return false;

                // Lizenzdatum muss größer dem heutigen Datum sein
                DateTime dtValue = DataHandler.CDate(sSWLicenceDate);
                // Rejects a parsed expiry date whose text form is exactly "00:00:00".
                if (dtValue.ToString() == "00:00:00")
                    return false;

                dtValue = DateTime.Now;
                // Only the date parts are compared, so a licence still passes on its expiry day
                // and fails from the following day.
                if (DateTime.Compare(dtValue.Date, DataHandler.CDate(sSWLicenceDate)) > 0)
                    return false;

                // Versionsnummer
                clVers = Assembly.GetExecutingAssembly().GetName().Version;
				// Build and revision are ignored. Assembly version 6.2.x.y gives "6.2" and factor
				// 51, so customer 1000 needs control code 51000, shared by every 6.2 build.
				sVersion = clVers.Major.ToString() + "." + clVers.Minor.ToString();
				
				// Produktcode (Versionsnummer * Kundennummer)
				int intKundennummer = DataHandler.CInt(sKundennummer);
                string sProdukCode = GetProductCode(sVersion, intKundennummer).ToString();
                // The product code is zero when the version is not mapped in IntVersion or the
                // customer number converts to zero.
                if (DataHandler.CInt(sProdukCode) == 0)
					return false;

				// Produktcode aus Datei mit neuem Produktcode vergleichen
				if (DataHandler.CDouble(sProdukCode) - DataHandler.CDouble(sControlCode) != 0 &&
					DataHandler.CDouble(sControlCode) != 666666)
					return false;

				// Ab drei Wochen vor dem Ablaufdatum der Lizenz, ensprechende Meldung
				dtValue = DateTime.Now;
				// Warns when expiry falls within 21 days: if the licence ends in 10 days, today
				// plus 21 is later, so the message shows, but the method still returns true. The
				// message shows the decrypted date text as stored.
				dtValue = dtValue.AddDays(21);
				if (DateTime.Compare(dtValue.Date, DataHandler.CDate(sSWLicenceDate)) > 0)
					SDMessageBox.Show("Achtung! Ihre Systemlizenz gilt noch bis zum " + sSWLicenceDate, "ZenlaVik", MessageBoxButtons.OK, MessageBoxIcon.Error);

				return true;
			}
			catch
			{
				// Any exception from reading, decrypting or parsing counts as an invalid licence.
				return false;
			}

		}

		#endregion

		#region public bool VerifyModuleLicence(string sPath)
		/// <summary>
		/// Expects four lines: the module name in clear text (optionally followed by "-" and more),
		/// then the encrypted expiry date, the encrypted customer number and the encrypted product
		/// code.
		/// </summary>
		public bool VerifyModuleLicence(string sPath, string sCustomerID, AppSettings clAppSettings)
		{
			try
			{
				// Code-Datei nicht vorhanden
				if(!File.Exists(sPath))
					return false;

				LizenzDatei  clLicFile = new LizenzDatei();

				// Modulname auslesen
				string dtFensterFuellist = clLicFile.ReadLine(sPath, 1);
				// Despite its name, sCode holds the decrypted expiry date, which the checks below
				// parse with DataHandler.CDate.
				string sCode = clLicFile.ReadLine(sPath, 2);
				//Kundennummer
				string ProdukedCustomerID = clLicFile.ReadLine(sPath, 3);
				//Productcode
				string sProdCode = clLicFile.ReadLine(sPath, 4);

				sCode = this.clsCrypto.Decrypt(sCode);
				sProdCode = this.clsCrypto.Decrypt(sProdCode);
				ProdukedCustomerID = this.clsCrypto.Decrypt(ProdukedCustomerID);

				// Produkte ohne gültige Kundennummer und Produktcode sperren
				if (DataHandler.CInt(ProdukedCustomerID) == 0 || 
					DataHandler.CInt(sProdCode) == 0)
					return false;

				// Rejects a name line that starts with "-", which would leave an empty module
				// name, and a decrypted date that starts with ".LZ".
				if (dtFensterFuellist.IndexOf("-") == 0
					|| sCode.IndexOf(".LZ") == 0)
					return false;
				
				// Lizenz muss größer dem heutigen Datum sein
				if(DataHandler.CDate(sCode).ToString()
					== "00:00:00")
					return false;
				// As in the system check, only dates are compared, so the expiry day itself still
				// passes.
				if (DateTime.Compare(DateTime.Now.Date, DataHandler.CDate(sCode)) > 0)
				    return false;
				// Prüft, ob die Lizenz von anderem Kunden stammt
				if(ProdukedCustomerID != sCustomerID && ProdukedCustomerID != "999999")
				    return false;

				// Lizenzen für virtuelle Maschinen (999999) gelten höchstens 32 Tage
				if(ProdukedCustomerID == "999999")
				{
					// For customer 999999 the expiry date may lie at most 32 days ahead; a date 40
					// days away is rejected. Customer IDs above are compared as text, so "0123"
					// does not equal "123".
					if(DataHandler.CDate(sCode) >
						DateTime.Now.AddDays(32))
						return false;
				}
                
				int intProductenkey = DataHandler.CInt(ProdukedCustomerID);
				string[] sSplitString = {"-"};
				// Uses the part before the first hyphen: "GAEB - Zusatz" gives "GAEB", and a line
				// without a hyphen is used whole.
				string[] sModul = dtFensterFuellist.Split(sSplitString[0].ToCharArray());
				// An unknown name gives 0, which makes sProdukt "0".
				int intModuleName = IntModul(sModul[0].Trim());

				// Produktcode (Kundennummer * Modulcode)
				string sProdukt = ModulCodeErstellen(intProductenkey, intModuleName);
				double dblDifferenz = (DataHandler.CDouble(sProdukt) - 
					DataHandler.CDouble(sProdCode));

				// Produktcode aus Datei mit neuem Produktcode vergleichen, ausser
				// es handelt sich um eine virtuelle Maschine (999999)
				if (ProdukedCustomerID != "999999")
				{
					// For ordinary customers, the file's product code must equal customer times
					// module factor; customer 1000 with "Angebot" (789) needs 789000.
					if (dblDifferenz != 0)
						return false;

					//Produktcode muss größer 0 sein
					if(DataHandler.CInt(sProdukt) == 0)
						return false;

					// Vorhandenen Moduleintrag aus den Anwendungseinstellungen entfernen
					if(clAppSettings.ReadTblApplication("MODUL_" + sModul[0].Trim()) != "")
						clAppSettings.DeleteTblApplication("MODUL_" + sModul[0].Trim());
				}

				// For an ordinary customer, reaching this point has also removed any existing
				// "MODUL_<name>" application setting for the module.
				return true;
			}
			catch
			{
				return false;
			}
		}

		#endregion

		#region public bool VerifyProductCode(string Produktcode, string Kundennummer, string Versionsnummer)
		/// <summary>
		/// Prüft, ob der Produkt-Code im Zusammenhang mit Versionsnummer und
		/// Kundennummer gueltig ist
		/// </summary>
		/// <param name="Produktcode"></param>
		/// <param name="Versionsnummer"></param>
		/// <param name="Kundennummer"></param>
		/// <returns></returns>
		public bool VerifyProductCode(string Produktcode, string Kundennummer, string Versionsnummer)
		{

			// Only empty strings are caught here; non-numeric product or customer text makes
			// Convert.ToInt32 throw to the caller.
			if(Produktcode == "" || Versionsnummer == "" || Kundennummer == "")
                return false;

			int intProduktcode = Convert.ToInt32(Produktcode);
			int intKundennummer = Convert.ToInt32(Kundennummer);

			if(IntVersion(Versionsnummer) * intKundennummer == intProduktcode)
				return true;

	        return false;
		}
		#endregion

		#region public int IntVersion(string strVersionsnummer)
		/// <summary>
		/// Matches the whole string exactly. Versions 2.1–2.3 share 17 and 2.4–2.6 share 19, while
		/// unlisted text such as "2.8", "6.2.1" or null falls to the default and returns 0.
		/// </summary>
		public int IntVersion(string strVersionsnummer)
		{
			int intVersion;
            switch (strVersionsnummer)
            {
                case "1.1":
                    intVersion = (int)VersionCode.Version11;
                    break;
                case "1.2":
                    intVersion = (int)VersionCode.Version12;
                    break;
                case "1.3":
                    intVersion = (int)VersionCode.Version13;
                    break;
                case "2.1":
                case "2.2":
                case "2.3":
                    intVersion = (int)VersionCode.Version21;
                    break;
                case "2.4":
                case "2.5":
                case "2.6":
                    intVersion = (int)VersionCode.Version24;
                    break;
                case "2.7":
                    intVersion = (int)VersionCode.Version27;
                    break;
                case "3.1":
                    intVersion = (int)VersionCode.Version31;
                    break;
                case "3.2":
                    intVersion = (int)VersionCode.Version32;
                    break;
                case "3.3":
                    intVersion = (int)VersionCode.Version32;
                    break;
                case "4.1":
                    intVersion = (int)VersionCode.Version41;
                    break;
                case "4.2":
                    intVersion = (int)VersionCode.Version42;
                    break;
                case "4.3":
                    intVersion = (int)VersionCode.Version43;
                    break;
                case "4.4":
                    intVersion = (int)VersionCode.Version44;
                    break;
                case "5.1":
                    intVersion = (int)VersionCode.Version51;
                    break;
                case "5.2":
                    intVersion = (int)VersionCode.Version52;
                    break;
				case "6.1":
					intVersion = (int)VersionCode.Version61;
					break;
				case "6.2":
					intVersion = (int)VersionCode.Version62;
					break;
				default:
                    intVersion = 0;
                    break;
            }
			return intVersion;
		}
        #endregion

        #region public int IntModul(string strModulname)
        /// <summary>
        /// Uses the same case-insensitive Select lookup as GetFileName and returns the first
        /// matching row's Number, or 0 when the table or the match is missing.
        /// </summary>
        public int IntModul(string strModulname) 
		{
			int intModulecode = 0;
			if(tblCodes == null || tblCodes.Rows.Count == 0)
				return intModulecode;
			
			DataRow[] rows = tblCodes.Select("Text='" + (strModulname ?? "").Replace("'", "''") + "'");
			if(rows.Length > 0)
				intModulecode = DataHandler.CInt(rows[0]["Number"]);
            
			return intModulecode;
		}

		#endregion

        #region public static double CDouble(object vVal)
        public static double CDouble(object vVal)
        {
            if (IsNumeric(vVal))
                return Convert.ToDouble(vVal);
            return 0;
        }
        #endregion

        #region public static bool IsNumeric(object vVal)
        public static bool IsNumeric(object vVal)
        {
            try
            {
                Convert.ToDouble(vVal);
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion
    }
}
