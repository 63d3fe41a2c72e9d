/*
 * Reads and writes UGL text files, in which each line is a fixed-width record named by a
 * three-letter prefix: KOP, ADR, POA, POZ, POT, END or RGD. Reader loads the whole file and splits
 * it into lines. It requires the first entry to be an RGD or KOP record, then passes the array to
 * UGLDocument. UGLDocument parses each line into a record class by fixed character offsets and
 * attaches POZ and POT records to the position that has the same GH position number. Each record
 * class pairs a Substring-based parse method with a GetString method that rebuilds the line with
 * StringUtilities.Fill or PadRight at matching widths. Writer serializes a document through
 * UGLDocument.GetString. The collection, property descriptor and converter classes let a property
 * grid list the positions as numbered entries.
 */
using System;
using System.IO;
using System.Data;
using System.ComponentModel;

namespace ZallaFen
{
	/// <summary>
	/// Klasse zum Lesen und Schreiben von UGL-Dateien nach UGL-Version 4.0
	/// http://www.uglgruppe.de/
	/// </summary>
	 public class UGLFileHandler
	{
		#region Konstanten	
		/// <summary>
		/// Record types keyed by the three-letter prefix that GetSatzartFromLine reads. Unbekannt
		/// covers any other prefix and lines of three characters or fewer, and FillProperties skips
		/// such lines.
		/// </summary>
		private enum UGLSatzart : int
		{
			Kopfsatz = 1,
			Adressangaben = 2,
			Positionsangaben = 3,
			Zuschlagsangaben = 4,
			Textzeilen = 5,
			Endesatz = 6,
			Rechnungsdaten = 7,
			Unbekannt = 8,
		}
		/// <summary>
		/// Each numeric value is the single digit stored at offset 140 of a POA line.
		/// GetUGLPreiseinheit maps a quantity per price unit of 1, 10, 100 or 1000 to it when
		/// writing.
		/// </summary>
		private enum UGLPreiseinheiten : int
		{
			Unbekannt = -1,
			Per1 = 0,
			Per10 = 1,
			Per100 = 2,
			Per1000 = 3
		}
		/// <summary>
		/// The value is cast directly from the digit at offset 186 of a POA line.
		/// UGLPosition.GetString writes it back as that number, or as a space for Unbekannt.
		/// </summary>
		public enum UGLPreisKennzeichen : int
		{
			Unbekannt = 0,
			ListenpreisAbzRabatte = 1,
			KeineRabatte = 2,
			NurPositionswert = 3
		}
		/// <summary>
		/// Read from and written to offset 181 of a POA line as the letters H, J and U, in this
		/// order.
		/// </summary>
		public enum UGLPositionstyp : int
		{
			Normalposition = 1,
			StuecklistenKopfPosition = 2,
			StuecklistenPosition = 3
		}
		#endregion
		#region Enums

		// convert numeric value to enum
		private static UGLPreiseinheiten GetUGLPreiseinheit(int iEinheit)
		{
			// Any quantity other than the four listed, for example 50, falls through to Unbekannt.
			UGLPreiseinheiten enumResult = UGLPreiseinheiten.Unbekannt;
			switch (iEinheit)
			{
				case 1:
					enumResult = UGLPreiseinheiten.Per1;
					break;
				case 10:
					enumResult = UGLPreiseinheiten.Per10;
					break;
				case 100:
					enumResult = UGLPreiseinheiten.Per100;
					break;
				case 1000:
					enumResult = UGLPreiseinheiten.Per1000;
					break;
			}
			return enumResult;
		}
		#endregion

		/// <summary>
		/// UGL Anfragearten sind auf Kopfebene anzugeben und kennzeichnen den Verwendungszweck.
		/// </summary>
		public static DataTable UGLAnfragearten
		{
			get
			{
				// A new table is built on each access, so rows added to a returned table are not
				// seen by later reads or by GetAnfrageartDescription.
				DataTable tbl = new DataTable("Anfragearten");
				tbl.Columns.Add("ID", Type.GetType("System.String"));
				tbl.Columns.Add("Description", Type.GetType("System.String"));
				tbl.Rows.Add(new object[] { "TB", "Abrufauftrag des HW beim GH" });
				tbl.Rows.Add(new object[] { "AN", "Anfrage des HW beim GH" });
				tbl.Rows.Add(new object[] { "BE", "Lieferauftrag des HW beim GH" });
				tbl.Rows.Add(new object[] { "A0", "Abruf des HW beim GH zur Lieferung aus einem Abrufauftrag" });
				tbl.Rows.Add(new object[] { "A1", "Abruf des HW beim GH zur Lieferung aus einem Angebot" });
				tbl.Rows.Add(new object[] { "A2", "Erstellen eines Abrufauftrags aus einem Angebot (HW beim GH)" });
				tbl.Rows.Add(new object[] { "PA", "Preisangebot des GH zum HW" });
				tbl.Rows.Add(new object[] { "AB", "Auftragsbestätigung des GH zum HW" });
				return tbl;
			}
		}
		#region get Description from List
		private static string GetAnfrageartDescription(string id)
		{
			string s = "";
			// Single quotes are doubled to escape them inside the DataTable filter expression, and
			// a null id becomes an empty one. An id that matches no row leaves the result empty:
			// "PA" finds the price-offer row, while "XX" returns "".
			DataRow[] rows = UGLAnfragearten.Select("ID='" + (id ?? "").Replace("'", "''") + "'");
			if (rows.Length > 0)
			{
				s = rows[0]["Description"].ToString();
			}
			return s;
		}
		#endregion

		#region get UGL Row Type
		private static UGLSatzart GetSatzartFromLine(string sLine)
		{
			UGLSatzart enumResult = UGLSatzart.Unbekannt;

			// Only lines longer than three characters are classified, so empty split entries and a
			// bare three-character prefix both give Unbekannt. The switch compares the prefix
			// case-sensitively.
			if (sLine.Length > 3)
			{
				string s = sLine.Substring(0, 3);
				switch (s)
				{
					case "KOP":
						enumResult = UGLSatzart.Kopfsatz;
						break;
					case "ADR":
						enumResult = UGLSatzart.Adressangaben;
						break;
					case "POA":
						enumResult = UGLSatzart.Positionsangaben;
						break;
					case "POZ":
						enumResult = UGLSatzart.Zuschlagsangaben;
						break;
					case "POT":
						enumResult = UGLSatzart.Textzeilen;
						break;
					case "END":
						enumResult = UGLSatzart.Endesatz;
						break;
					case "RGD":
						enumResult = UGLSatzart.Rechnungsdaten;
						break;
				}
			}
			return enumResult;
		}
		#endregion

		#region UGL Value Converters
		private static DateTime GetUGLDatum(string sValue)
		{
			// Expects four digits of year, two of month and two of day. Anything that is not
			// exactly eight digits, or that forms no valid calendar date such as month 13, returns
			// DateTime.MinValue. The constructor's exception is swallowed to give that result.
			DateTime dtResult = DateTime.MinValue;
			try
			{
				if (sValue.Length == 8 && DataHandler.IsNumeric(sValue))
				{
					dtResult = new DateTime(
						DataHandler.CInt(sValue.Substring(0, 4)),
						DataHandler.CInt(sValue.Substring(4, 2)),
						DataHandler.CInt(sValue.Substring(6, 2))
						);
				}
			}
			catch(System.Exception)
			{
			}
			return dtResult;
		}
		private static string GetUGLDatum(DateTime dtValue)
		{
			string sResult = "";
			// MinValue is the "no date" marker used by every record class. It is written as Fill
			// of an empty string to width 8, so the following fields keep their offsets.
			if (dtValue == DateTime.MinValue)
			{
				sResult = StringUtilities.Fill("", 8, ' ');
			}
			else
			{
				sResult = dtValue.Year.ToString() 
					+ dtValue.Month.ToString("00") 
					+ dtValue.Day.ToString("00");
			}
			return sResult;
		}
		private static double GetUGLWert(string sValue, int iAnzahlKomma)
		{
			double dblResult = 0;
			// Amounts are stored without a decimal separator, and the last iAnzahlKomma digits are
			// the fraction. Example: "12345" with 2 places gives 123.45, and "1500" with 3 places
			// gives 1.5. Text rejected by DataHandler.IsNumeric gives 0.
			if (DataHandler.IsNumeric(sValue))
			{
				dblResult = DataHandler.CDouble(sValue)
					/ (Math.Pow(10, iAnzahlKomma));
			}
			return dblResult;
		}
		private static string GetUGLWert(double dblValue, int iAnzahlKomma)
		{
			string sResult = "";
			// This is the inverse of the string overload: it scales by 10, 100 or 1000 and
			// converts through DataHandler.CInt. Example: 123.45 with 2 places gives "12345". A
			// place count outside 1 to 3 returns an empty string.
			switch (iAnzahlKomma)
			{
				case 1:
					sResult = DataHandler.CInt(dblValue * 10).ToString();
					break;
				case 2:
					sResult = DataHandler.CInt(dblValue * 100).ToString();
					break;
				case 3:
					sResult = DataHandler.CInt(dblValue * 1000).ToString();
					break;
			}
			return sResult;
		}
		private static string ReplaceSpecialChars(string sValue)
		{
			if (!string.IsNullOrEmpty(sValue))
			{
				// Only the complete Environment.NewLine sequence is replaced by a space, which
				// keeps text on one record line. Null and empty input are returned unchanged.
				// Setters across the record classes route free text through here.
				return sValue.Replace(Environment.NewLine, " ");
			}
			return sValue;
		}
		public static string GetUGLPositionsnummer(string sValue, int iAnzahlStellen, int iLine)
		{
			// Builds a position number for a field of iAnzahlStellen characters. Empty input gives
			// Fill of an empty string with '0'.
			if (string.IsNullOrEmpty(sValue))
			{
				return StringUtilities.Fill("", iAnzahlStellen, '0');
			}
			// Dots are stripped first, so "1.2" becomes "12" and then 12000. The literal "Alt"
			// becomes "00999" plus iLine, and any other non-numeric text becomes "999" plus iLine.
			// The result goes through StringUtilities.PadRight with "0" and the width.
			string s = sValue.Replace(".", "");
			if (s == "Alt")
			{
				s = "00999" + iLine.ToString();
			}
			else if (DataHandler.IsNumeric(s))
			{
				s = (DataHandler.CInt(s) * 1000).ToString();
			}
			else
			{
				s = "999" + iLine.ToString();
			}
			return StringUtilities.PadRight(s, "0", iAnzahlStellen);
		}
		#endregion
		#region Reader
		/// <summary>
		/// Reader parses the file inside its constructors. A missing file, a wrong first record or
		/// a parse error surfaces as an exception from construction, so a constructed Reader holds
		/// a parsed Document.
		/// </summary>
		public class Reader
		{
			protected const string cMsgWrongFileFormat = "Diese Datei entspricht nicht den UGL Spezifikationen !";
			private string sFilePath = "";
			private string sContent = "";
			/// <summary>
			/// Holds the raw split result, including the empty entries that the split in ReadFile
			/// produces.
			/// </summary>
			private string[] sArray;
			private UGLDocument clsDocument;
			public string[] Lines
			{
				get { return sArray; }
			}
			public string Content
			{
				get { return sContent; }
			}
			public string FilePath
			{
				get { return sFilePath; }
			}
			public UGLDocument Document
			{
				get { return clsDocument; }
			}
			/// <summary>
			/// Konstruktor für den Reader.
			/// </summary>
			/// <param name="sFile">kompletter Dateiname mit Pfad.</param>
			public Reader(string sFile)
			{
				// The existence check runs before reading, so a missing file produces this message
				// rather than a StreamReader exception.
				if (System.IO.File.Exists(sFile))
				{
					this.sFilePath = sFile;
				}
				else
				{
					throw new Exception(sFile + Environment.NewLine + "Datei existiert nicht !");
				}
				// Uses Encoding.Default. The two-argument constructor runs the same steps with the
				// caller's encoding.
				this.ReadFile(System.Text.Encoding.Default);
				// Only the first array entry is checked: invoice files start with RGD and other
				// files with KOP. A file starting with an empty line or any other record is
				// rejected. An empty file splits into one empty string, which classifies as
				// Unbekannt and is rejected too.
				if(GetSatzartFromLine(sArray[0]) == UGLSatzart.Rechnungsdaten
					|| GetSatzartFromLine(sArray[0]) == UGLSatzart.Kopfsatz)
				{	
					clsDocument = new UGLDocument(sArray);
				}
				else
				{
					throw new Exception(sFile + Environment.NewLine + cMsgWrongFileFormat);
				}
			}

			/// <summary>
			/// Konstruktor für den Reader.
			/// </summary>
			/// <param name="sFile">kompletter Dateiname mit Pfad.</param>
			public Reader(string sFile, System.Text.Encoding encoding)
			{
				if (System.IO.File.Exists(sFile))
				{
					this.sFilePath = sFile;
				}
				else
				{
					throw new Exception(sFile + Environment.NewLine + "Datei existiert nicht !");
				}
				// Same sequence as the one-argument constructor, but the caller chooses the
				// encoding.
				this.ReadFile(encoding);
				if(GetSatzartFromLine(sArray[0]) == UGLSatzart.Rechnungsdaten
					|| GetSatzartFromLine(sArray[0]) == UGLSatzart.Kopfsatz)
				{	
					clsDocument = new UGLDocument(sArray);
				}
				else
				{
					throw new Exception(sFile + Environment.NewLine + cMsgWrongFileFormat);
				}
			}

			/// <summary>
			/// interne Funktion zum Einlesen der Datei.
			/// </summary>
			private void ReadFile(System.Text.Encoding enc)
			{
				using (System.IO.StreamReader objSR = new System.IO.StreamReader(sFilePath, enc))
				{
					sContent = objSR.ReadToEnd();
				}
				// Each character of Environment.NewLine acts as a separate separator, so a
				// two-character newline adds an empty entry at every line break. FillProperties
				// ignores these entries as Unbekannt, but they still count in its error line
				// numbers.
				sArray = sContent.Split(Environment.NewLine.ToCharArray());
			}
			
			/// <summary>
			/// interne Funktion zum Überprüfen, ob es sich um eine UGL-Datei handelt.
			/// </summary>
			private bool CheckCorrectFile(string sFile)
			{
				// Returns true only when the extension from Routines.FileExtension passes
				// DataHandler.IsNumeric. Any exception yields false.
				bool bResult = false;
				try
				{
					if (DataHandler.IsNumeric(Routines.FileExtension(sFile)))
					{
						bResult = true;
					}
				}
				catch (Exception)
				{
				}
				return bResult;
			}
		}
		#endregion
		#region Writer
		/// <summary>
		/// Writer holds a target path, an encoding and a document, and touches the disk only when
		/// WriteFile is called.
		/// </summary>
		public class Writer
		{
			private UGLFileHandler.UGLDocument clsUGLDocument;
			private string mPath = "";
			private System.Text.Encoding mEncoding = System.Text.Encoding.Default;

			/// <summary>
			/// erzeugt ein leeres UGL-Dokument zum beschreiben
			/// </summary>
			public Writer(string path)
			{
				this.mPath = path;
				// The parameterless UGLDocument leaves Kopfdaten and Endsatz null.
				// UGLDocument.GetString dereferences both, so they must be set through Document
				// before WriteFile.
				clsUGLDocument = new UGLDocument();
			}

			/// <summary>
			/// erzeugt ein UGL-Dokument zum beschreiben
			/// </summary>
			/// <param name="path">vollständiger UGL-Dateiname</param>
			/// <param name="document">UGL-Document Klasse</param>
			public Writer(string path, UGLDocument document)
			{
				this.mPath = path;
				clsUGLDocument = document;
			}

			/// <summary>
			/// Konstruktor der UGL-Schreib-Klasse
			/// </summary>
			/// <param name="path">vollständiger Pfad und Dateiname</param>
			/// <param name="document">UGL-Document Klasse</param>
			/// <param name="encoding">Encoding-Format</param>
			public Writer(string path, UGLDocument document, System.Text.Encoding encoding)
			{
				this.mPath = path;
				clsUGLDocument = document;
				this.mEncoding = encoding;
			}

			/// <summary>
			/// eigentliches UGL-Dokument
			/// </summary>
			public UGLDocument Document
			{
				get { return clsUGLDocument; }
				set { clsUGLDocument = value; }
			}

			/// <summary>
			/// schreibt die eigentliche Datei zu bei Aufruf.
			/// </summary>
			public bool WriteFile()
			{
				// Returns false without touching the disk when no document is set, and true after
				// the write completes. Exceptions from deleting or writing propagate to the
				// caller.
				bool bResult = false;
				try
				{
					if (clsUGLDocument != null)
					{
						// delete old file
						if (System.IO.File.Exists(mPath))
						{
							// An existing file at mPath is removed before a new one is created
							// with the configured encoding.
							System.IO.File.Delete(mPath);
						}
						using (System.IO.StreamWriter objSW = new StreamWriter(mPath, false, this.mEncoding))
						{
							objSW.AutoFlush = true;
							// The whole document is serialized by UGLDocument.GetString into one
							// string and written in a single call.
							objSW.Write(clsUGLDocument.GetString());
							objSW.Close();
						}
						bResult = true;
					}
				}
				catch(System.Exception ex)
				{
					throw ex;
				}
				return bResult;
			}
		}
		#endregion

		#region UGLDocument
		/// <summary>
		/// UGL-Klasse zum Lesen und Schreiben von UGL-Dokumenten.
		/// Die Klasse enthält alle Inhalte der eingelesenen Datei.
		/// </summary>
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public class UGLDocument
		{
			/// <summary>
			/// The raw lines that the document was parsed from. This stays null for documents built
			/// for writing.
			/// </summary>
			private string[] sLines;
			private UGLKopfdaten clsKopfdaten;
			private UGLAdressdaten clsAdresse;
			private UGLPositionenCollection lstPositionen;
			/// <summary>
			/// clsZuschlag and clsTexte keep the last POZ and POT parsed, while the data in use
			/// lives on the matching position. GetString does not read these two fields.
			/// </summary>
			private UGLZuschlagsdaten clsZuschlag;
			private UGLEndsatz clsEndsatz;
			private UGLTextPosition clsTexte;
			private UGLRechnungsdaten clsRechnung;

			/// <summary>
			/// UGL-Kopfdaten.
			/// </summary>
			[DisplayName("Kopfdaten")]
			public UGLKopfdaten Kopfdaten
			{
				get { return clsKopfdaten; }
				set { clsKopfdaten = value; }
			}

			/// <summary>
			/// zusätzliche UGL-Adressdaten.
			/// </summary>
			[DisplayName("zusätzliche Adressdaten")]
			public UGLAdressdaten Adressdaten
			{
				get { return clsAdresse; }
				set { clsAdresse = value; }
			}

			/// <summary>
			/// UGL-Endsatz.
			/// </summary>
			[DisplayName("Endsatz")]
			public UGLEndsatz Endsatz
			{
				get { return clsEndsatz; }
				set { clsEndsatz = value; }
			}

			/// <summary>
			/// UGL-Positionen.
			/// </summary>
			[DisplayName("Positionen")]
			[TypeConverter(typeof(UGLPositionenCollectionConverter))]
			public UGLPositionenCollection Positionen
			{
				get { return lstPositionen; }
				set { lstPositionen = value; }
			}

			/// <summary>
			/// zusätzliche UGL-Rechnungsdaten.
			/// </summary>
			[DisplayName("zusätzliche Rechnungsdaten")]
			public UGLRechnungsdaten Rechnungsdaten
			{
				get { return clsRechnung; }
				set { clsRechnung = value; }
			}
			/// <summary>
			/// Basiskonstruktor.
			/// </summary>
			public UGLDocument(string[] sArray)
			{
				this.sLines = sArray;
				this.lstPositionen = new UGLPositionenCollection();	
				// Parsing runs in the constructor, so format errors surface as an exception from
				// new UGLDocument.
				this.FillProperties();
			}
			/// <summary>
			/// Basiskonstruktor für den Writer
			/// </summary>
			public UGLDocument()
			{
				// Every record except the position list stays null until a caller sets it.
				this.lstPositionen = new UGLPositionenCollection();
			}

			/// <summary>
			/// Daten aus dem Array in die Klasse laden.
			/// </summary>
			private void FillProperties()
			{
				// A 1-based entry number, used only in the error message so that an exception
				// names the failing entry.
				int iLine = 0;
				try
				{
					for(int i=0;i<sLines.Length; i++)
					{
						iLine = i + 1;
						// Records are processed in file order. A later KOP, ADR, END or RGD
						// replaces an earlier one, and each POA line is appended.
						switch (GetSatzartFromLine(sLines[i]))
						{
							case UGLSatzart.Kopfsatz:
								clsKopfdaten = new UGLKopfdaten(sLines[i]);
								break;
							case UGLSatzart.Adressangaben:
								clsAdresse = new UGLAdressdaten(sLines[i]);
								break;
							case UGLSatzart.Positionsangaben:
								UGLPosition pos = new UGLPosition(sLines[i]);
								lstPositionen.Add(pos);
								break;
							case UGLSatzart.Zuschlagsangaben:
								clsZuschlag = new UGLZuschlagsdaten(sLines[i]);
								// POZ and POT records are matched by GH number against positions
								// already read, so they must follow their POA line. A record with
								// no matching position is dropped.
								UGLPosition posZuschlag = this.FindPosition(clsZuschlag.PositionsnummerGH);
								if (posZuschlag != null)
								{
									posZuschlag.Zuschlag = clsZuschlag;
								}
								break;
							case UGLSatzart.Textzeilen:
								clsTexte = new UGLTextPosition(sLines[i]);
								UGLPosition posText = this.FindPosition(clsTexte.PositionsnummerGH);
								if (posText != null)
								{
									// AddText merges all text records of one position into a
									// single UGLTextPosition.
									posText.AddText(this.clsTexte);
								}
								break;
							case UGLSatzart.Endesatz:
								clsEndsatz = new UGLEndsatz(sLines[i]);
								break;
							case UGLSatzart.Rechnungsdaten:
								clsRechnung = new UGLRechnungsdaten(sLines[i]);
								break;
						}
					}
					// Korrektur für Rabatte in Rechnung
					if (clsRechnung != null)
					{
						// This step applies to invoice files only. When the RGD net total and the
						// sum of position net values differ after rounding to two places, and the
						// last position's first description contains "rabatt" in any case, that
						// position's net value is negated. Example: positions 100.00 and "Rabatt"
						// 10.00 against an RGD net of 90.00 sum to 110.00. The discount becomes
						// -10.00, and the totals then match. The comparison is not repeated after
						// the change.
						double iNetto = clsRechnung.RechnungsbetragNetto;
						double iPos = 0;
						for (int i = 0; i < lstPositionen.Count; i++)
						{
							iPos += lstPositionen[i].PositionswertNetto;
						}
						if (Math.Round(iNetto, 2) != Math.Round(iPos, 2) 
							&& lstPositionen[lstPositionen.Count - 1].Artikelbezeichnung1.ToLower().Contains("rabatt")
							)
						{
							lstPositionen[lstPositionen.Count - 1].PositionswertNetto *= -1;
						}
					}
				}
				catch (System.Exception ex)
				{
					// Every error, including one from the discount step, is rewrapped with the
					// current iLine, and the original is kept as the inner exception. After the
					// loop, iLine still names the last entry.
					throw new Exception("Fehler beim UGL Import in Zeile " + iLine.ToString() + Environment.NewLine + ex.Message, ex);
				}				
			}
			/// <summary>
			/// suche die UGL-Position aus der Sammlung.
			/// </summary>
			private UGLPosition FindPosition(string sPosNrGH)
			{
				// A linear search by exact string equality on the trimmed GH number. It returns
				// the first match when several positions share a number, and null when none does.
				UGLPosition clsResult = null;
				for (int i = 0; i < lstPositionen.Count; i++)
				{
					if (lstPositionen[i].PositionsnummerGH == sPosNrGH)
					{
						clsResult = lstPositionen[i];
						break;
					}
				}
				return clsResult;
			}

			/// <summary>
			/// Rückgabe des kompletten UGL-Dokuments basierend auf den Klassen
			/// als UGL-String.
			/// </summary>
			public string GetString()
			{
				// Output order is RGD if present, KOP, ADR if present, then each position whose
				// Auswahl is true, and finally END. Records are joined with Environment.NewLine,
				// and no newline follows END.
				string sResult = "";
				if (clsRechnung != null)
				{
					sResult += this.clsRechnung.GetString() + Environment.NewLine;
				}
				sResult += this.clsKopfdaten.GetString() + Environment.NewLine;
				if (clsAdresse != null)
				{
					sResult += this.clsAdresse.GetString() + Environment.NewLine;
				}
				for (int i = 0; i < this.Positionen.Count; i++)
				{
					// A deselected position is left out together with the POZ and POT lines
					// attached to it.
					if (this.Positionen[i].Auswahl)
					{
						sResult += this.Positionen[i].GetString() + Environment.NewLine;
					}
				}
				sResult += this.clsEndsatz.GetString();
				return sResult;
			}
		}
		#endregion

		#region Kopfsatz
		/// <summary>
		/// UGL-Kopfdaten Klasse mit allen Properties des UGL-Kopfsatzes.
		/// </summary>
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public class UGLKopfdaten
		{
			private string sKundennr = "";
			private string sLieferantennr = "";
			private string sAnfrageart = "";
			private string sAnfragenummer = "";
			private string sAuftragstext = "";
			private string sVorgangsnummer = "";
			/// <summary>
			/// MinValue means "no date" and is written as blanks by GetUGLDatum.
			/// </summary>
			private DateTime dLieferdatum = DateTime.MinValue;
			private string sWaehrung = "EUR";
			private string sVersion = "04.00";
			private string sSachbearbeiter = "";
			private DateTime dDokumentendatum = DateTime.MinValue;

			public UGLKopfdaten(string sLine)
			{
				ReadKopfsatz(sLine);
			}
			public UGLKopfdaten()
			{
			}

			/// <summary>
			/// Kundennummer lt. UGL
			/// </summary>
			public string Kundennummer
			{
				get { return sKundennr; }
				set { sKundennr = value; }
			}
			/// <summary>
			/// Lieferantennummer lt. UGL
			/// </summary>
			public string Lieferantennummer
			{
				get { return sLieferantennr; }
				set { sLieferantennr = value; }
			}
			/// <summary>
			/// Anfrageart lt. UGL. Vergleiche auch UGLAnfragearten.
			/// </summary>
			public string Anfrageart
			{
				get { return sAnfrageart; }
				set { sAnfrageart = value; }
			}
			/// <summary>
			/// bestimmt die im Feld Anfrageart gestellte Beschreibung
			/// </summary>
			public string AnfrageartBezeichnung
			{
				// Looked up anew on each read from the UGLAnfragearten table. An unknown code
				// gives an empty string.
				get { return GetAnfrageartDescription(sAnfrageart); }
			}
			/// <summary>
			/// UGL - Anfragenummer
			/// </summary>
			public string Anfragenummer
			{
				get { return sAnfragenummer; }
				set { sAnfragenummer = value; }
			}
			/// <summary>
			/// Text vom Kunden/Auftraggeber
			/// </summary>
			public string Auftragstext
			{
				get { return sAuftragstext; }
				// Newlines become spaces so the text fits its single record line. ReadKopfsatz
				// assigns the field directly and does not pass through this setter.
				set { sAuftragstext = UGLFileHandler.ReplaceSpecialChars(value); }
			}
			/// <summary>
			/// Sachbearbeiter Name lt. UGL
			/// </summary>
			public string Sachbearbeiter
			{
				get { return sSachbearbeiter; }
				set { sSachbearbeiter = value; }
			}
			/// <summary>
			/// UGL - Vorgangsnummer
			/// </summary>
			public string Vorgangsnummer
			{
				get { return sVorgangsnummer; }
				set { sVorgangsnummer = value; }
			}
			/// <summary>
			/// UGL - Währung; ISO 4217
			/// </summary>
			public string Waehrung
			{
				get { return sWaehrung; }
				set { sWaehrung = value; }
			}
			/// <summary>
			/// UGL - Versionsnummer lt. UGL
			/// </summary>
			public string Version
			{
				get { return sVersion; }
				set { sVersion = value; }
			}
			/// <summary>
			/// UGL - Lieferdatum beim Kunden
			/// </summary>
			public DateTime Lieferdatum
			{
				get { return dLieferdatum; }
				set { dLieferdatum = value; }
			}
			/// <summary>
			/// Dokumentendatum - Erstellung
			/// </summary>
			public DateTime Dokumentdatum
			{
				get { return dDokumentendatum; }
				set { dDokumentendatum = value; }
			}
			/// <summary>
			/// interne Funktion zum einlesen der Kopfdaten
			/// </summary>
			private void ReadKopfsatz(string sLine)
			{
				try
				{
					// Layout: customer number 3-12, supplier 13-22, request type 23-24, request
					// number 25-39, order text 40-89, process number 90-104, delivery date
					// 105-112, currency 113-115, version 116-120, clerk 121-160, document date
					// 161-168. A line under 169 characters makes Substring throw, and that
					// exception is rewrapped below.
					this.sKundennr = sLine.Substring(3, 10).Trim();
					this.sLieferantennr = sLine.Substring(13, 10).Trim();
					this.sAnfrageart = sLine.Substring(23, 2).Trim();
					this.sAnfragenummer = sLine.Substring(25, 15).Trim();
					this.sAuftragstext = sLine.Substring(40, 50).Trim();
					this.sVorgangsnummer = sLine.Substring(90, 15).Trim();
					// Date fields are not trimmed, because GetUGLDatum needs exactly eight
					// characters. Blanks give MinValue.
					this.dLieferdatum = GetUGLDatum(sLine.Substring(105, 8));
					this.sWaehrung = sLine.Substring(113, 3).Trim();
					this.sVersion = sLine.Substring(116, 5).Trim();
					this.sSachbearbeiter = sLine.Substring(121, 40).Trim();
					this.dDokumentendatum = GetUGLDatum(sLine.Substring(161, 8));
				}
				catch (System.Exception ex)
				{
					throw new Exception("Fehler beim Lesen der Kopfzeile " + Environment.NewLine + ex.Message, ex);
				}
			}
			public override string ToString()
			{
				return "Dokument " + this.Anfragenummer;
			}
			/// <summary>
			/// Rückgabe der aktuellen UGL-Kopfdaten als String.
			/// </summary>
			public string GetString()
			{
				// Each field goes to Fill with the same width its Substring reads, so a written
				// header parses back at the same offsets. The assembled line then goes through
				// Fill with width 200.
				return StringUtilities.Fill(
					  "KOP"
					+ StringUtilities.Fill(this.sKundennr, 10, ' ')
					+ StringUtilities.Fill(this.sLieferantennr, 10, ' ')
					+ StringUtilities.Fill(this.sAnfrageart, 2, ' ')
					+ StringUtilities.Fill(this.sAnfragenummer, 15, ' ')
					+ StringUtilities.Fill(this.sAuftragstext, 50, ' ')
					+ StringUtilities.Fill(this.sVorgangsnummer, 15, ' ')
					+ GetUGLDatum(this.dLieferdatum)
					+ StringUtilities.Fill(this.sWaehrung, 3, ' ')
					+ StringUtilities.Fill(this.sVersion, 5, ' ')
					+ StringUtilities.Fill(this.sSachbearbeiter, 40, ' ')
					+ GetUGLDatum(this.dDokumentendatum)
					, 200, ' ');
			}
		}
		#endregion

		#region Adressdaten
		/// <summary>
		/// UGL-Adresse Klasse mit allen Properties des UGL-Adressdatensatzes.
		/// </summary>
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public class UGLAdressdaten
		{
			private string sName1 = "";
			private string sName2 = "";
			private string sName3 = "";
			private string sStrasse = "";
			private string sLand = "";
			private string sPostleitzahl = "";
			private string sOrt = "";

			public UGLAdressdaten(string sLine)
			{
				ReadAdressdaten(sLine);
			}
			public UGLAdressdaten()
			{
			}

			public string Name1
			{
				get { return sName1; }
				set { sName1 = UGLFileHandler.ReplaceSpecialChars(value); }
			}
			public string Name2
			{
				get { return sName2; }
				set { sName2 = UGLFileHandler.ReplaceSpecialChars(value); }
			}
			public string Name3
			{
				get { return sName3; }
				set { sName3 = UGLFileHandler.ReplaceSpecialChars(value); }
			}
			public string Strasse
			{
				get { return sStrasse; }
				set { sStrasse = UGLFileHandler.ReplaceSpecialChars(value); }
			}
			public string Land
			{
				get { return sLand; }
				set { sLand = value; }
			}
			public string Postleitzahl
			{
				get { return sPostleitzahl; }
				set { sPostleitzahl = value; }
			}
			public string Ort
			{
				get { return sOrt; }
				set { sOrt = UGLFileHandler.ReplaceSpecialChars(value); }
			}
			/// <summary>
			/// interne Funktion zum einlesen der Adressdaten
			/// </summary>
			private void ReadAdressdaten(string sLine)
			{
				try
				{
					// Layout: three 30-character name fields from offset 3, street 93-122, country
					// 123-125, postcode 126-131, city 132-161. A line under 162 characters throws.
					this.sName1 = sLine.Substring(3, 30).Trim();
					this.sName2 = sLine.Substring(33, 30).Trim();
					this.sName3 = sLine.Substring(63, 30).Trim();
					this.sStrasse = sLine.Substring(93, 30).Trim();
					this.sLand = sLine.Substring(123, 3).Trim();
					this.sPostleitzahl = sLine.Substring(126, 6).Trim();
					this.sOrt = sLine.Substring(132, 30).Trim();
				}
				catch (System.Exception ex)
				{
					throw new Exception("Fehler beim Lesen der Adressdaten " + Environment.NewLine + ex.Message, ex);
				}
			}
			public override string ToString()
			{
				return this.Name1;
			}
			/// <summary>
			/// Rückgabe der eingelesenen UGL-Adressdaten als String.
			/// </summary>
			public string GetString()
			{
				// Field widths match ReadAdressdaten, and the assembled line goes through Fill
				// with width 200.
				return StringUtilities.Fill(
					  "ADR"
					+ StringUtilities.Fill(this.sName1, 30, ' ')
					+ StringUtilities.Fill(this.sName2, 30, ' ')
					+ StringUtilities.Fill(this.sName3, 30, ' ')
					+ StringUtilities.Fill(this.sStrasse, 30, ' ')
					+ StringUtilities.Fill(this.sLand, 3, ' ')
					+ StringUtilities.Fill(this.sPostleitzahl, 6, ' ')
					+ StringUtilities.Fill(this.sOrt, 30, ' ')
					, 200, ' ');
			}
		}
		#endregion
		#region Positionen
		/// <summary>
		/// UGL-Position (Artikel) Klasse mit allen Properties des UGL-Artikels.
		/// </summary>
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public class UGLPosition
		{
			private double dblMenge = 0;
			private double dblEinzelpreisBrutto = 0;
			/// <summary>
			/// Quantity per price unit: 1, 10, 100 or 1000, taken from the unit digit when read.
			/// </summary>
			private int iPreiseinheit = 1;
			private double dblPositionswertNetto = 0;
			private double dblRabatt1 = 0;
			private double dblRabatt2 = 0;
			/// <summary>
			/// Stays Unbekannt (0) until read or set, and is then written as a space.
			/// </summary>
			private UGLPreisKennzeichen ePreiskennzeichen = 0;
			private UGLZuschlagsdaten clsZuschlag;
			private UGLTextPosition clsTexte;
			private string sPositionsnummerHW = "";
			private string sPositionsnummerGH = "";
			private string sPositionsnummerLV = "";
			private string sArtikelnummer = "";
			private string sArtikelbezeichnung1 = "";
			private string sArtikelbezeichnung2 = "";
			private string sMengeneinheit = "";
			private string sAlternativ = "";
			/// <summary>
			/// Positions are selected by default. UGLDocument.GetString writes only the selected
			/// ones.
			/// </summary>
			private bool bAuswahl = true;
			private UGLPositionstyp ePositionstyp = UGLPositionstyp.Normalposition;
			private string sTechnischeKlaerung = "";
			private string sLagerkennzeichen = "";

			public UGLPosition(string sLine)
			{
				ReadPosition(sLine);
			}
			public UGLPosition()
			{
			}
			/// <summary>
			/// bestimmt, ob der Artikel ausgewählt werden soll oder nicht
			/// </summary>
			public bool Auswahl
			{
				get { return bAuswahl; }
				set { bAuswahl = value; }
			}
			/// <summary>
			/// UGL-Positionsnummer auf HW-Seite
			/// </summary>
			public string PositionsnummerHW
			{
				get { return sPositionsnummerHW; }
				set { sPositionsnummerHW = value; }
			}
			/// <summary>
			/// UGL-Positionsnummer auf GH-Seite
			/// </summary>
			public string PositionsnummerGH
			{
				get { return sPositionsnummerGH; }
				set { sPositionsnummerGH = value; }
			}
			/// <summary>
			/// Konstruktionsstand bzw. Zeichnungsnummerobjekt des Auftraggebers
			/// </summary>
			public string PositionsnummerLV
			{
				get { return sPositionsnummerLV; }
				set { sPositionsnummerLV = value; }
			}
			/// <summary>
			/// UGL - Artikelnummer
			/// </summary>
			public string Artikelnummer
			{
				get { return sArtikelnummer; }
				set { sArtikelnummer = value; }
			}
			/// <summary>
			/// Einheit - Stk. etc.
			/// </summary>
			public string Mengeneinheit
			{
				get { return sMengeneinheit; }
				set { sMengeneinheit = value; }
			}
			/// <summary>
			/// UGL - Zuschlagsdaten
			/// </summary>
			public UGLZuschlagsdaten Zuschlag
			{
				get { return clsZuschlag; }
				set { clsZuschlag = value; }
			}
			/// <summary>
			/// UGL - Zusätzlichen Texte zur Position
			/// </summary>
			public UGLTextPosition Texte
			{
				get { return clsTexte; }
				set { clsTexte = value; }
			}
			/// <summary>
			/// UGL - kennzeichnet die Position als Alternativposition
			/// </summary>
			public bool IstAlternativ
			{
				get
				{
					// Only the letter "A" from offset 180 marks an alternative. Setting false
					// clears the stored flag.
					if (this.sAlternativ == "A") return true;
					return false;
				}
				set
				{
					if (value)
					{
						this.sAlternativ = "A";
					}
					else
					{
						this.sAlternativ = "";
					}
				}
			}
			/// <summary>
			/// UGL - kennzeichnet, ob der Artikel ein Klärungsfall (Zeichnung etc.)
			/// </summary>
			public bool TechnischeKlaerung
			{
				get
				{
					// Only "J" counts as true. Setting false stores a blank, which reads as false.
					if (this.sTechnischeKlaerung == "J") return true;
					return false;
				}
				set
				{
					if (value)
					{
						this.sTechnischeKlaerung = "J";
					}
					else
					{
						this.sTechnischeKlaerung = "";
					}
				}
			}
			/// <summary>
			/// UGL - Positionstyp
			/// </summary>
			public UGLPositionstyp Positionstyp
			{
				get { return ePositionstyp; }
				set { ePositionstyp = value; }
			}
			/// <summary>
			/// UGL - Preiskennzeichen
			/// </summary>
			public UGLPreisKennzeichen PreisKennzeichen
			{
				get { return ePreiskennzeichen; }
				set { ePreiskennzeichen = value; }
			}
			/// <summary>
			/// UGL - Menge
			/// </summary>
			public double Menge
			{
				get { return dblMenge; }
				set { dblMenge = value; }
			}
			/// <summary>
			/// UGL - Einzelpreis
			/// </summary>
			public double EinzelpreisBrutto
			{
				get { return dblEinzelpreisBrutto; }
				set { dblEinzelpreisBrutto = value; }
			}
			/// <summary>
			/// UGL - Artikelbezeichnung 1
			/// </summary>
			public string Artikelbezeichnung1
			{
				get { return sArtikelbezeichnung1; }
				set { sArtikelbezeichnung1 = UGLFileHandler.ReplaceSpecialChars(value); }
			}
			/// <summary>
			/// UGL - Artikelbezeichnung 2
			/// </summary>
			public string Artikelbezeichnung2
			{
				get { return sArtikelbezeichnung2; }
				set { sArtikelbezeichnung2 = UGLFileHandler.ReplaceSpecialChars(value); }
			}
			/// <summary>
			/// UGL - Lagerkennzeichen - freistellen
			/// </summary>
			public string Lagerkennzeichen
			{
				get { return sLagerkennzeichen; }
				set { sLagerkennzeichen = value; }
			}
			/// <summary>
			/// UGL - bestimmt die Menge, die innerhalb der Preiseinheit enthalten sind. Vergleiche Enum UGLPreiseinheiten
			/// </summary>
			public int Preiseinheit
			{
				// A value other than 1, 10, 100 or 1000 has no matching digit in
				// GetUGLPreiseinheit.
				get { return iPreiseinheit; }
				set { iPreiseinheit = value; }
			}
			/// <summary>
			/// UGL - Positionswert Netto - Summe bzw. Total der Position
			/// </summary>
			public double PositionswertNetto
			{
				get { return dblPositionswertNetto; }
				set { dblPositionswertNetto = value; }
			}
			/// <summary>
			/// UGL - Rabatt 1
			/// </summary>
			public double Rabatt1
			{
				get { return dblRabatt1; }
				set { dblRabatt1 = value; }
			}
			/// <summary>
			/// UGL - Rabatt 2
			/// </summary>
			public double Rabatt2
			{
				get { return dblRabatt2; }
				set { dblRabatt2 = value; }
			}
			/// <summary>
			/// interne Funktion zum einlesen der Positionen
			/// </summary>
			private void ReadPosition(string sLine)
			{
				try
				{
					// Layout: HW number 3-12, GH number 13-22, article 23-37, quantity 38-48,
					// descriptions 49-88 and 89-128, unit price 129-139, unit digit 140, net value
					// 141-151, discounts 152-156 and 157-161, LV number 162-179, flags 180-182,
					// unit 183-185, price flag 186, stock flag 187. A line under 188 characters
					// throws.
					this.sPositionsnummerHW = sLine.Substring(3, 10).Trim();
					this.sPositionsnummerGH = sLine.Substring(13, 10).Trim();
					this.sArtikelnummer = sLine.Substring(23, 15).Trim();
					// The quantity carries three implied decimals, so "1500" reads as 1.5.
					this.dblMenge = GetUGLWert(sLine.Substring(38, 11).Trim(), 3);
					this.sArtikelbezeichnung1 = sLine.Substring(49, 40).Trim();
					this.sArtikelbezeichnung2 = sLine.Substring(89, 40).Trim();
					this.dblEinzelpreisBrutto = GetUGLWert(sLine.Substring(129, 11).Trim(), 2);
					string s = sLine.Substring(140, 1);
					// Digits 0 to 3 become 1, 10, 100 and 1000. Any other value leaves the initial
					// 1.
					switch (DataHandler.CInt(s))
					{
						case 0:
							this.iPreiseinheit = 1;
							break;
						case 1:
							this.iPreiseinheit = 10;
							break;
						case 2:
							this.iPreiseinheit = 100;
							break;
						case 3:
							this.iPreiseinheit = 1000;
							break;
					}
					this.dblPositionswertNetto = GetUGLWert(sLine.Substring(141, 11).Trim(), 2);
					// Discounts are five characters with two decimals, so "01500" reads as 15.00.
					this.dblRabatt1 = GetUGLWert(sLine.Substring(152, 5).Trim(), 2);
					this.dblRabatt2 = GetUGLWert(sLine.Substring(157, 5).Trim(), 2);
					this.sPositionsnummerLV = sLine.Substring(162, 18).Trim();
					this.sAlternativ = sLine.Substring(180, 1).Trim();
					s = sLine.Substring(181, 1);
					// H, J and U choose the type. Any other character keeps Normalposition.
					switch (s)
					{
						case "H":
							this.ePositionstyp = UGLPositionstyp.Normalposition;
							break;
						case "J":
							this.ePositionstyp = UGLPositionstyp.StuecklistenKopfPosition;
							break;
						case "U":
							this.ePositionstyp = UGLPositionstyp.StuecklistenPosition;
							break;
					}
					// Kept as the raw character without trimming, and written back as it was read.
					this.sTechnischeKlaerung = sLine.Substring(182, 1);
					this.sMengeneinheit = sLine.Substring(183, 3).Trim();
					s = sLine.Substring(186, 1);
					// The digit is cast directly to the enum. GetString writes any non-zero value
					// back as its number.
					this.ePreiskennzeichen = (UGLPreisKennzeichen)DataHandler.CInt(s);
					this.sLagerkennzeichen = sLine.Substring(187, 1);
				}
				catch (System.Exception ex)
				{
					throw new Exception("Fehler beim Lesen der Positionsdaten " + Environment.NewLine + ex.Message, ex);
				}
			}
			/// <summary>
			/// fügt der Position Texte hinzu
			/// </summary>
			/// <param name="textPos"></param>
			public void AddText(UGLTextPosition textPos)
			{
				if (Texte == null)
				{
					Texte = textPos;
					if (!string.IsNullOrEmpty(Texte.Infotext2))
					{
						Texte.Infotext1 += " " + Texte.Infotext2;
					}
					if (!string.IsNullOrEmpty(Texte.Infotext3))
					{
						Texte.Infotext1 += " " + Texte.Infotext3;
					}
					Texte.Infotext2 = "";
					Texte.Infotext3 = "";
					return;
				}
				if (!string.IsNullOrEmpty(DataHandler.CString(textPos.Infotext1)))
				{
					Texte.Infotext1 += " " + DataHandler.CString(textPos.Infotext1);
				}
				if (!string.IsNullOrEmpty(DataHandler.CString(textPos.Infotext2)))
				{
					Texte.Infotext1 += " " + DataHandler.CString(textPos.Infotext2);
				}
				if (!string.IsNullOrEmpty(DataHandler.CString(textPos.Infotext3)))
				{
					Texte.Infotext1 += " " + DataHandler.CString(textPos.Infotext3);
				}
			}
			public override string ToString()
			{
				string sArtNo = "";
				// Shows the GH number when DataHandler.CInt reads it as positive, and the HW
				// number otherwise, followed by the first description. Example: GH "20" with
				// "Kabel" gives "20 Kabel".
				if (DataHandler.CInt(this.sPositionsnummerGH) > 0)
				{
					sArtNo += this.sPositionsnummerGH.TrimEnd() + " ";
				}
				else
				{
					sArtNo += this.sPositionsnummerHW.TrimEnd() + " ";
				}
				if (!string.IsNullOrEmpty(this.sArtikelbezeichnung1))
				{
					sArtNo += this.sArtikelbezeichnung1.TrimEnd();
				}
				return sArtNo;
			}
			/// <summary>
			/// Rückgabe der Position als String auf Basis der Klassen.
			/// </summary>
			public string GetString()
			{
				// Fields are written in the order and widths that ReadPosition reads. Numeric
				// fields go through GetUGLWert and then StringUtilities.PadRight with "0".
				string sResult = "POA";
				sResult += StringUtilities.Fill(this.sPositionsnummerHW, 10, ' ');
				sResult += StringUtilities.Fill(this.sPositionsnummerGH, 10, ' ');
				sResult += StringUtilities.Fill(this.sArtikelnummer, 15, ' ');
				sResult += StringUtilities.PadRight(GetUGLWert(this.dblMenge, 3), "0", 11);
				sResult += StringUtilities.Fill(this.sArtikelbezeichnung1, 40, ' ');
				sResult += StringUtilities.Fill(this.sArtikelbezeichnung2, 40, ' ');
				sResult += StringUtilities.PadRight(GetUGLWert(this.dblEinzelpreisBrutto, 2), "0", 11);
				// Writes 0, 1, 2 or 3 for a price unit of 1, 10, 100 or 1000.
				sResult += ((int)GetUGLPreiseinheit(this.iPreiseinheit)).ToString();
				sResult += StringUtilities.PadRight(GetUGLWert(this.dblPositionswertNetto, 2), "0", 11);
				sResult += StringUtilities.PadRight(GetUGLWert(this.dblRabatt1, 2), "0", 5);
				sResult += StringUtilities.PadRight(GetUGLWert(this.dblRabatt2, 2), "0", 5);
				sResult += StringUtilities.Fill(this.sPositionsnummerLV, 18, ' ');
				sResult += StringUtilities.Fill(this.sAlternativ, 1, ' ');
				switch (this.ePositionstyp)
				{
					case UGLPositionstyp.Normalposition:
						sResult += "H";
						break;
					case UGLPositionstyp.StuecklistenKopfPosition:
						sResult += "J";
						break;
					case UGLPositionstyp.StuecklistenPosition:
						sResult += "U";
						break;
				}
				sResult += StringUtilities.Fill(this.sTechnischeKlaerung, 1, ' ');
				sResult += StringUtilities.Fill(this.sMengeneinheit, 3, ' ');
				if (this.ePreiskennzeichen != UGLPreisKennzeichen.Unbekannt)
				{
					sResult += ((int)this.ePreiskennzeichen).ToString();
				}
				else
				{
					sResult += " ";
				}
				sResult += StringUtilities.Fill(this.sLagerkennzeichen, 1, ' ');
				// Only the POA part goes through Fill with width 200. The attached POZ and POT
				// lines follow on their own lines, which is how UGLDocument.GetString puts them
				// into the file.
				sResult = StringUtilities.Fill(sResult, 200, ' ');
				if (clsZuschlag != null)
				{
					sResult += Environment.NewLine + clsZuschlag.GetString();
				}
				if (clsTexte != null)
				{
					sResult += Environment.NewLine + clsTexte.GetString();
				}
				return sResult;
			}
		}
		#endregion

		#region Positionszuschläge
		/// <summary>
		/// UGL-Zuschlagsdaten Klasse mit allen Properties des Zuschlagssatzes auf Positionsebene.
		/// </summary>
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public class UGLZuschlagsdaten
		{
			private double dblTagespreis;
			private double dblPositionswertNetto;
			/// <summary>
			/// Keeps the parsed line so that Copy can build an independent object from it. It stays
			/// empty for objects made with the parameterless constructor.
			/// </summary>
			private string sTmpCopyLine = "";
			private string sPositionsnummerHW = "";
			private string sPositionsnummerGH = "";
			private string sZuschlagstyp = "";
			private string sBezeichnung = "";

			public UGLZuschlagsdaten(string sLine)
			{
				this.sTmpCopyLine = sLine;
				ReadZuschlagsdaten(sLine);
			}
			public UGLZuschlagsdaten()
			{
			}
			public string PositionsnummerHW
			{
				get { return sPositionsnummerHW; }
				set { sPositionsnummerHW = value; }
			}
			public string PositionsnummerGH
			{
				get { return sPositionsnummerGH; }
				set { sPositionsnummerGH = value; }
			}
			public string ZuschlagTyp
			{
				get { return sZuschlagstyp; }
				set { sZuschlagstyp = value; }
			}
			public string Bezeichnung
			{
				get { return sBezeichnung; }
				set { sBezeichnung = value; }
			}
			public double Tagespreis
			{
				get { return dblTagespreis; }
				set { dblTagespreis = value; }
			}
			public double PositionswertNetto
			{
				get { return dblPositionswertNetto; }
				set { dblPositionswertNetto = value; }
			}
			/// <summary>
			/// interne Funktion zum einlesen der Zuschläge
			/// </summary>
			private void ReadZuschlagsdaten(string sLine)
			{
				try
				{
					// Layout: HW number 3-12, GH number 13-22, type 23-24, description 25-104,
					// daily price 105-115, net value 116-126. Both amounts carry two decimals.
					this.sPositionsnummerHW = sLine.Substring(3, 10).Trim();
					this.sPositionsnummerGH = sLine.Substring(13, 10).Trim();
					this.sZuschlagstyp = sLine.Substring(23, 2).Trim();
					this.sBezeichnung = sLine.Substring(25, 80).Trim();
					this.dblTagespreis = GetUGLWert(sLine.Substring(105, 11).Trim(), 2);
					this.dblPositionswertNetto = GetUGLWert(sLine.Substring(116, 11).Trim(), 2);
				}
				catch (System.Exception ex)
				{
					throw new Exception("Fehler beim Lesen der Zuschläge " + Environment.NewLine + ex.Message, ex);
				}
			}
			public UGLZuschlagsdaten Copy()
			{
				// Copy parses the stored line again, so values changed through setters after
				// parsing are not carried over to the copy.
				return new UGLZuschlagsdaten(this.sTmpCopyLine);
			}
			public override string ToString()
			{
				// Example: GH number "20" gives "Zuschlag für 20".
				string s = "Zuschlag";
				if (!string.IsNullOrEmpty(this.PositionsnummerGH))
				{
					s += " für " + this.PositionsnummerGH + "";
				}
				return s;
			}
			/// <summary>
			/// Rückgabe des aktuellen Objekts als UGL-String.
			/// </summary>
			public string GetString()
			{
				// Field widths match ReadZuschlagsdaten, and the assembled line goes through Fill
				// with width 200.
				return StringUtilities.Fill(
					  "POZ"
					+ StringUtilities.Fill(this.sPositionsnummerHW, 10, ' ')
					+ StringUtilities.Fill(this.sPositionsnummerGH, 10, ' ')
					+ StringUtilities.Fill(this.sZuschlagstyp, 2, ' ')
					+ StringUtilities.Fill(this.sBezeichnung, 80, ' ')
					+ StringUtilities.PadRight(GetUGLWert(this.dblTagespreis, 2), "0", 11)
					+ StringUtilities.PadRight(GetUGLWert(this.dblPositionswertNetto, 2), "0", 11)
					, 200, ' ');
			}
		}
		#endregion
		#region Endsatz
		/// <summary>
		/// UGL-Endsatz Klasse.
		/// </summary>
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public class UGLEndsatz
		{
			private string sEndtext = "";

			public UGLEndsatz(string sLine)
			{
				this.ReadEndtext(sLine);
			}
			public UGLEndsatz()
			{
			}

			public string Endtext
			{
				get { return sEndtext; }
				set { sEndtext = UGLFileHandler.ReplaceSpecialChars(value); }
			}
			/// <summary>
			/// interne Funktion zum einlesen des Endtextes.
			/// </summary>
			private void ReadEndtext(string sLine)
			{
				try
				{
					// The text is 160 characters from offset 3, so the line needs at least 163
					// characters.
					this.sEndtext = sLine.Substring(3, 160).Trim();
				}
				catch (System.Exception ex)
				{
					throw new Exception("Fehler beim Lesen des Endsatzes " + Environment.NewLine + ex.Message, ex);
				}

			}
			public override string ToString()
			{
				return "Endsatz";
			}
			/// <summary>
			/// Rückgabe des finalen UGL-Endsatzes als String.
			/// </summary>
			public string GetString()
			{
				// The END line goes through Fill with width 200, like the other records.
				return StringUtilities.Fill(
					"END"
					+ StringUtilities.Fill(this.sEndtext, 160, ' ')
					, 200, ' ');
			}
		}
		#endregion
		#region Textzeilen
		/// <summary>
		/// UGL-Zusatztext Klasse mit allen Properties des UGL-Zusatztextes.
		/// </summary>
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public class UGLTextPosition
		{
			private string sTmpCopyLine = "";
			private string sPositionsnummerHW = "";
			private string sPositionsnummerGH = "";
			private string sPositionsnummerLV = "";
			private string sInfoText1 = "";
			private string sInfoText2 = "";
			private string sInfoText3 = "";

			public UGLTextPosition(string sLine)
			{
				this.sTmpCopyLine = sLine;
				ReadPosition(sLine);
			}
			public UGLTextPosition()
			{
			}
			/// <summary>
			/// UGL-Positionsnummer HW-Seite
			/// </summary>
			public string PositionsnummerHW
			{
				get { return sPositionsnummerHW; }
				set { sPositionsnummerHW = value; }
			}
			/// <summary>
			/// UGL-Positionsnummer GH-Seite
			/// </summary>
			public string PositionsnummerGH
			{
				get { return sPositionsnummerGH; }
				set { sPositionsnummerGH = value; }
			}
			/// <summary>
			/// UGL-Positionsnummer LV-Seite
			/// </summary>
			public string PositionsnummerLV
			{
				get { return sPositionsnummerLV; }
				set { sPositionsnummerLV = value; }
			}
			/// <summary>
			/// UGL-Infotext Zeile 1
			/// </summary>
			public string Infotext1
			{
				get { return sInfoText1; }
				set { sInfoText1 = UGLFileHandler.ReplaceSpecialChars(value); }
			}
			/// <summary>
			/// UGL-Infotext Zeile 2
			/// </summary>
			public string Infotext2
			{
				get { return sInfoText2; }
				set { sInfoText2 = UGLFileHandler.ReplaceSpecialChars(value); }
			}
			/// <summary>
			/// UGL-Infotext Zeile 3
			/// </summary>
			public string Infotext3
			{
				get { return sInfoText3; }
				set { sInfoText3 = UGLFileHandler.ReplaceSpecialChars(value); }
			}
			/// <summary>
			/// UGL-Infotext komplett aus allen 3 Zeilen
			/// </summary>
			public string InfotextComplete
			{
				// The lines are joined without separators, which mirrors the way the setter cuts
				// text at 40 characters.
				get { return sInfoText1 + sInfoText2 + sInfoText3; }
				set
				{
					string s = UGLFileHandler.ReplaceSpecialChars(value);
					int i = s.Length;
					// Text is split into 40-character lines. Example: 95 characters become 40, 40
					// and 15. At 40 characters or fewer, lines 2 and 3 are emptied; at 80 or
					// fewer, line 3 is emptied. Text past 120 characters has no room in the record.
					if (i <= 40)
					{
						sInfoText1 = s;
						sInfoText2 = "";
						sInfoText3 = "";
					}
					else
					{
						sInfoText1 = s.Substring(0, 40);
						if (i <= 80)
						{
							sInfoText2 = s.Substring(40, i - 40);
							sInfoText3 = "";
						}
						else
						{
							sInfoText2 = s.Substring(40, 40);
							sInfoText3 = s.Substring(80, Math.Min(i - 80, 40));
						}
					}
				}
			}
			/// <summary>
			/// interne Funktion zum einlesen eines Zusatztextsatzes
			/// </summary>
			private void ReadPosition(string sLine)
			{
				try
				{
					this.sPositionsnummerHW = sLine.Substring(3, 10).Trim();
					this.sPositionsnummerGH = sLine.Substring(13, 10).Trim();
					this.sInfoText1 = sLine.Substring(23, 40).Trim();
					this.sInfoText2 = sLine.Substring(63, 40).Trim();
					this.sInfoText3 = sLine.Substring(103, 40).Trim();
					this.sPositionsnummerLV = sLine.Substring(143, 18).Trim();
				}
				catch (System.Exception ex)
				{
					throw new Exception("Fehler beim Lesen des Zusatztexte " + Environment.NewLine + ex.Message, ex);
				}
			}
			public UGLTextPosition Copy()
			{
				// Parses the stored line again, so values changed through setters after parsing
				// are not carried over.
				return new UGLTextPosition(this.sTmpCopyLine);
			}
			public override string ToString()
			{
				string s = "Textposition";
				if (!string.IsNullOrEmpty(this.PositionsnummerGH))
				{
					s += " für " + this.PositionsnummerGH + "";
				}
				return s;
			}
			/// <summary>
			/// Rückgabe des aktuellen Textsatzes als String.
			/// </summary>
			public string GetString()
			{
				// Field widths match ReadPosition in this class, and the assembled line goes
				// through Fill with width 200.
				return StringUtilities.Fill(
					  "POT"
					+ StringUtilities.Fill(this.sPositionsnummerHW, 10, ' ')
					+ StringUtilities.Fill(this.sPositionsnummerGH, 10, ' ')
					+ StringUtilities.Fill(this.sInfoText1, 40, ' ')
					+ StringUtilities.Fill(this.sInfoText2, 40, ' ')
					+ StringUtilities.Fill(this.sInfoText3, 40, ' ')
					+ StringUtilities.Fill(this.sPositionsnummerLV, 18, ' ')
					, 200, ' ');
			}
		}
		#endregion
		#region Rechnungsdaten
		/// <summary>
		/// UGL-Rechnungsdaten Klasse mit allen Properties des UGL-Rechnungsdatensatzes.
		/// </summary>
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public class UGLRechnungsdaten
		{
			private string sRechnungsnummerGH = "";
			private string sBelegart = "";
			private DateTime dBelegdatum = DateTime.MinValue;
			private string sWaehrung = "";
			private double dblRechnungsbetragBrutto = 0;
			private double dblMehrwertsteuerBetrag = 0;
			private double dblMehrwertsteuerProzent = 0;
			private double dblRechnungsbetragNetto = 0;
			private double dblSkontobetrag1 = 0;
			private double dblSkontoprozent1 = 0;
			private double dblSkontobetrag2 = 0;
			private double dblSkontoprozent2 = 0;
			private DateTime dSkontoDatum1 = DateTime.MinValue;
			private DateTime dSkontoDatum2 = DateTime.MinValue;
			private DateTime dNettoDatum = DateTime.MinValue;
			private double dblSkontoGesamtBetrag = 0;

			public UGLRechnungsdaten(string sLine)
			{
				ReadRechnungsdaten(sLine);
			}
			public UGLRechnungsdaten()
			{
			}
			/// <summary>
			/// UGL-Rechnungsnummer (GH-Seite)
			/// </summary>
			public string RechnungsnummerGH
			{
				get { return sRechnungsnummerGH; }
				set { sRechnungsnummerGH = value; }
			}
			/// <summary>
			/// UGL-Belegart (RG oder GS)
			/// </summary>
			public string Belegart
			{
				get { return sBelegart; }
				set { sBelegart = value; }
			}
			public string BelegartBezeichnung
			{
				get
				{
					string s = "Rechnung";
					// Only "GS" yields Gutschrift. Any other value, including empty, reads as
					// Rechnung.
					if (sBelegart == "GS") s = "Gutschrift";
					return s;
				}
			}
			/// <summary>
			/// UGL - Rechnungs-/Belegdatum
			/// </summary>
			public DateTime Belegdatum
			{
				get { return dBelegdatum; }
				set { dBelegdatum = value; }
			}
			/// <summary>
			/// UGL - Währung
			/// </summary>
			public string Waehrung
			{
				get { return sWaehrung; }
				set { sWaehrung = value; }
			}
			/// <summary>
			/// UGL - Betrag - Brutto
			/// </summary>
			public double RechnungsbetragBrutto
			{
				get { return dblRechnungsbetragBrutto; }
				set { dblRechnungsbetragBrutto = value; }
			}
			/// <summary>
			/// UGL - Mehrwertsteuer - Betrag
			/// </summary>
			public double MehrwertsteuerBetrag
			{
				get { return dblMehrwertsteuerBetrag; }
				set { dblMehrwertsteuerBetrag = value; }
			}
			/// <summary>
			/// UGL - Mehrwertsteuer - Prozent
			/// </summary>
			public double MehrwertsteuerProzent
			{
				get { return dblMehrwertsteuerProzent; }
				set { dblMehrwertsteuerProzent = value; }
			}
			/// <summary>
			/// UGL - Betrag - Netto
			/// </summary>
			public double RechnungsbetragNetto
			{
				get { return dblRechnungsbetragNetto; }
				set { dblRechnungsbetragNetto = value; }
			}
			/// <summary>
			/// UGL - Skontobetrag 1
			/// </summary>
			public double SkontoBetrag1
			{
				get { return dblSkontobetrag1; }
				set { dblSkontobetrag1 = value; }
			}
			/// <summary>
			/// UGL - Skontobetrag 2
			/// </summary>
			public double SkontoBetrag2
			{
				get { return dblSkontobetrag2; }
				set { dblSkontobetrag2 = value; }
			}
			/// <summary>
			/// UGL - Skontoprozent 1
			/// </summary>
			public double SkontoProzent1
			{
				get { return dblSkontoprozent1; }
				set { dblSkontoprozent1 = value; }
			}
			/// <summary>
			/// UGL - Skontoprozent 2
			/// </summary>
			public double SkontoProzent2
			{
				get { return dblSkontoprozent2; }
				set { dblSkontoprozent2 = value; }
			}
			/// <summary>
			/// UGL - Skontodatum 1
			/// </summary>
			public DateTime SkontoDatum1
			{
				get { return dSkontoDatum1; }
				set { dSkontoDatum1 = value; }
			}
			/// <summary>
			/// UGL - Skontodatum 2
			/// </summary>
			public DateTime SkontoDatum2
			{
				get { return dSkontoDatum2; }
				set { dSkontoDatum2 = value; }
			}
			/// <summary>
			/// UGL - Skontogesamtbetrag
			/// </summary>
			public double SkontoGesamtbetrag
			{
				get { return dblSkontoGesamtBetrag; }
				set { dblSkontoGesamtBetrag = value; }
			}
			/// <summary>
			/// UGL - Nettodatum
			/// </summary>
			public DateTime NettoDatum
			{
				get { return dNettoDatum; }
				set { dNettoDatum = value; }
			}
			/// <summary>
			/// intern. Funktion zum einlesen der Rechnungsdaten
			/// </summary>
			private void ReadRechnungsdaten(string sLine)
			{
				try
				{
					// Layout: invoice number 3-12, type 13-14, date 15-22, currency 23-25, gross
					// 26-36, VAT amount 37-47, VAT percent 48-52, net 53-63, discount 1 amount,
					// percent and date 64-87, discount 2 amount, percent and date 88-111, net due
					// date 112-119, total discount 120-130. Amounts and percents carry two
					// decimals, and a line under 131 characters throws.
					this.sRechnungsnummerGH = sLine.Substring(3, 10).Trim();
					this.sBelegart = sLine.Substring(13, 2).Trim();
					this.dBelegdatum = GetUGLDatum(sLine.Substring(15, 8));
					this.sWaehrung = sLine.Substring(23, 3).Trim();
					this.dblRechnungsbetragBrutto = GetUGLWert(sLine.Substring(26, 11).Trim(), 2);
					this.dblMehrwertsteuerBetrag = GetUGLWert(sLine.Substring(37, 11).Trim(), 2);
					this.dblMehrwertsteuerProzent = GetUGLWert(sLine.Substring(48, 5).Trim(), 2);
					// This net amount is compared with the sum of position values in
					// UGLDocument.FillProperties.
					this.dblRechnungsbetragNetto = GetUGLWert(sLine.Substring(53, 11).Trim(), 2);
					this.dblSkontobetrag1 = GetUGLWert(sLine.Substring(64, 11).Trim(), 2);
					this.dblSkontoprozent1 = GetUGLWert(sLine.Substring(75, 5).Trim(), 2);
					this.dSkontoDatum1 = GetUGLDatum(sLine.Substring(80, 8));
					this.dblSkontobetrag2 = GetUGLWert(sLine.Substring(88, 11).Trim(), 2);
					this.dblSkontoprozent2 = GetUGLWert(sLine.Substring(99, 5).Trim(), 2);
					this.dSkontoDatum2 = GetUGLDatum(sLine.Substring(104, 8));
					this.dNettoDatum = GetUGLDatum(sLine.Substring(112, 8));
					this.dblSkontoGesamtBetrag = GetUGLWert(sLine.Substring(120, 11).Trim(), 2);
				}
				catch (System.Exception ex)
				{
					throw new Exception("Fehler beim Lesen der Rechnungsdaten " + Environment.NewLine + ex.Message, ex);
				}
			}
			public override string ToString()
			{
				return "Rechnungsdaten " + RechnungsnummerGH;
			}
			/// <summary>
			/// Rückgabe der UGL-Rechnungsdaten als String
			/// </summary>
			public string GetString()
			{
				// Field widths match ReadRechnungsdaten, and the assembled line goes through Fill
				// with width 200.
				return StringUtilities.Fill(
					  "RGD"
					+ StringUtilities.Fill(this.sRechnungsnummerGH, 10, ' ')
					+ StringUtilities.Fill(this.sBelegart, 2, ' ')
					+ GetUGLDatum(this.dBelegdatum)
					+ StringUtilities.Fill(this.sWaehrung, 3, ' ')
					+ StringUtilities.PadRight(GetUGLWert(this.dblRechnungsbetragBrutto, 2), "0", 11)
					+ StringUtilities.PadRight(GetUGLWert(this.dblMehrwertsteuerBetrag, 2), "0", 11)
					+ StringUtilities.PadRight(GetUGLWert(this.dblMehrwertsteuerProzent, 2), "0", 5)
					+ StringUtilities.PadRight(GetUGLWert(this.dblRechnungsbetragNetto, 2), "0", 11)
					+ StringUtilities.PadRight(GetUGLWert(this.dblSkontobetrag1, 2), "0", 11)
					+ StringUtilities.PadRight(GetUGLWert(this.dblSkontoprozent1, 2), "0", 5)
					+ GetUGLDatum(this.dSkontoDatum1)
					+ StringUtilities.PadRight(GetUGLWert(this.dblSkontobetrag2, 2), "0", 11)
					+ StringUtilities.PadRight(GetUGLWert(this.dblSkontoprozent2, 2), "0", 5)
					+ GetUGLDatum(this.dSkontoDatum2)
					+ GetUGLDatum(this.dNettoDatum)
					+ StringUtilities.PadRight(GetUGLWert(this.dblSkontoGesamtBetrag, 2), "0", 11)
					, 200, ' ');
			}
		}
		#endregion

		#region CollectionBase
		/// <summary>
		/// A typed list of positions. It implements ICustomTypeDescriptor so that a property grid
		/// shows each position as its own property instead of the collection's members.
		/// </summary>
		public class UGLPositionenCollection : System.Collections.CollectionBase, ICustomTypeDescriptor
		{
			public void Add(UGLPosition item)
			{
				this.List.Add(item);
			}
			public void Remove(UGLPosition item)
			{
				this.List.Remove(item);
			}
			public UGLPosition this[int index]
			{
				get
				{
					// The cast expects every item to be a UGLPosition, which the typed Add keeps.
					return (UGLPosition)this.List[index];
				}
			}

			#region ICustomTypeDescriptor
			/// <summary>
			/// These metadata methods delegate to TypeDescriptor with noCustomTypeDesc set to true.
			/// This bypasses this class's own descriptor and avoids calling back into it.
			/// </summary>
			public string GetClassName()
			{
				return TypeDescriptor.GetClassName(this, true);
			}

			public AttributeCollection GetAttributes()
			{
				return TypeDescriptor.GetAttributes(this, true);
			}

			public string GetComponentName()
			{
				return TypeDescriptor.GetComponentName(this, true);
			}

			public TypeConverter GetConverter()
			{
				return TypeDescriptor.GetConverter(this, true);
			}

			public EventDescriptor GetDefaultEvent()
			{
				return TypeDescriptor.GetDefaultEvent(this, true);
			}

			public PropertyDescriptor GetDefaultProperty()
			{
				return TypeDescriptor.GetDefaultProperty(this, true);
			}

			public object GetEditor(Type editorBaseType)
			{
				return TypeDescriptor.GetEditor(this, editorBaseType, true);
			}

			public EventDescriptorCollection GetEvents(Attribute[] attributes)
			{
				return TypeDescriptor.GetEvents(this, attributes, true);
			}

			public EventDescriptorCollection GetEvents()
			{
				return TypeDescriptor.GetEvents(this, true);
			}

			public object GetPropertyOwner(PropertyDescriptor pd)
			{
				// The owner is the collection itself, which matches the descriptors reading their
				// values from the collection.
				return this;
			}
			public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
			{
				// The attribute filter is ignored, and the same per-item list is returned.
				return GetProperties();
			}
			/// <summary>
			/// Descriptors are created on each call from the current count, so the grid sees added
			/// or removed positions the next time it asks.
			/// </summary>
			public PropertyDescriptorCollection GetProperties()
			{
				// Create a collection object to hold property descriptors
				PropertyDescriptorCollection pds = new PropertyDescriptorCollection(null);

				// Iterate the list of positions
				for (int i = 0; i < List.Count; i++)
				{
					// Create a property descriptor for the position item and add to the property descriptor collection
					UGLPositionenCollectionPropertyDescriptor pd = new UGLPositionenCollectionPropertyDescriptor(this, i);
					pds.Add(pd);
				}
				// return the property descriptor collection
				return pds;
			}
			#endregion
		}
		#endregion
		#region Property Descriptor for the CollectionBase, needed for Property Browser
		/// <summary>
		/// Exposes one item by its index, named "#" plus the index and displayed 1-based. For
		/// example, index 0 shows as "Position 1".
		/// </summary>
		public class UGLPositionenCollectionPropertyDescriptor : PropertyDescriptor
		{
			private UGLPositionenCollection collection;
			/// <summary>
			/// The index is fixed at construction. Each call reads whatever item sits at that index
			/// at the time.
			/// </summary>
			private int index = -1;

			public UGLPositionenCollectionPropertyDescriptor(UGLPositionenCollection coll, int idx) :
				base("#" + idx.ToString(), null)
			{
				this.collection = coll;
				this.index = idx;
			}

			public override AttributeCollection Attributes
			{
				get
				{
					return new AttributeCollection(null);
				}
			}

			public override bool CanResetValue(object component)
			{
				return true;
			}

			public override Type ComponentType
			{
				get
				{
					return this.collection.GetType();
				}
			}

			public override string DisplayName
			{
				get
				{
					UGLFileHandler.UGLPosition emp = this.collection[index];
					// Adds one to the 0-based index for display.
					return "Position " + (this.index + 1).ToString() + "";
				}
			}

			public override string Description
			{
				get
				{
					return DisplayName;
				}
			}

			public override object GetValue(object component)
			{
				// The component argument is ignored, and the value is read from the collection
				// passed at construction.
				return this.collection[index];
			}

			public override bool IsReadOnly
			{
				get { return false; }
			}

			public override string Name
			{
				get { return "#" + index.ToString(); }
			}

			public override Type PropertyType
			{
				// Reports the runtime type of the item currently at the index.
				get { return this.collection[index].GetType(); }
			}

			public override void ResetValue(object component)
			{
			}

			public override bool ShouldSerializeValue(object component)
			{
				return true;
			}

			/// <summary>
			/// SetValue and ResetValue do nothing, so the grid cannot replace a position. Edits to
			/// a position's own properties still change the shared object.
			/// </summary>
			public override void SetValue(object component, object value)
			{
			}
		}
		#endregion
		#region TypeConverter for Collections
		/// <summary>
		/// Shows the collection as its count in the grid, for example "3 Position(en)". Other
		/// conversions go to the base converter, which keeps the entry expandable.
		/// </summary>
		internal class UGLPositionenCollectionConverter : ExpandableObjectConverter
		{
			public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType)
			{
				if (destType == typeof(string) && value is UGLFileHandler.UGLPositionenCollection)
				{
					return DataHandler.CString(((UGLPositionenCollection)value).Count) + " Position(en)";
				}
				return base.ConvertTo(context, culture, value, destType);
			}
		}
		#endregion
	}
}
