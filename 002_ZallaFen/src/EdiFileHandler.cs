/*
 * Reads, models and writes EDIFACT-style order messages. Reader loads a file, splits it into
 * segments at apostrophes and, when InitializeProperties is called, walks them in order to fill an
 * EdiDocument with header data, parties, contacts and EdiLineItem positions. What a segment means
 * depends on state carried through that walk, such as the current position and the last header
 * address. Writer writes the text built by EdiDocument.GetString, which calls GetString on the set
 * addresses, their contacts and every line item. The static helpers look up document type codes
 * and convert dates and decimal numbers between file text and .NET values in both directions.
 */
using System;
using System.Data;
using System.Collections;
using System.IO;
using System.ComponentModel;
using System.Text;

namespace ZallaFen {

	/// <summary>
	/// Edifact - Verarbeitung Klasse 
	/// </summary>
	public class EdiFileHandler {

		/// <summary>
		/// Builds a new four-column table on every access and fills it with the fixed document type
		/// codes, so each lookup below works on its own copy, and rows added to a returned table
		/// never reach later lookups. ID is the code that Reader takes from BGM field 1, and
		/// Filetype is the message type name that GetDocumentIDFromFileType maps back to an ID.
		/// </summary>
		public static DataTable EdiDocumentTypes {
			get {
				DataTable dtDocumentTypes = new DataTable( "DocumentTypes" );
				dtDocumentTypes.Columns.Add( "ID", System.Type.GetType("System.String") );
				dtDocumentTypes.Columns.Add( "Description", System.Type.GetType("System.String") );
				dtDocumentTypes.Columns.Add( "Translation", System.Type.GetType("System.String") );
				dtDocumentTypes.Columns.Add( "Filetype", System.Type.GetType("System.String") );
				dtDocumentTypes.Rows.Add( new object[] { "220", "order", "Bestellung", "orders" } );
				dtDocumentTypes.Rows.Add( new object[] { "224", "urgent order", "Eilauftrag", "orders" } );
				dtDocumentTypes.Rows.Add( new object[] { "230", "purchase order change request", "Anfrage Bestelländerung", "ordchg" } );
				dtDocumentTypes.Rows.Add( new object[] { "231", "purchase order response", "Bestellantwort", "ordersp" } );
				return dtDocumentTypes;
			}
		}

		/// <summary>
		/// Returns the Description of the first row whose ID matches, or an empty string when none
		/// does. Single quotes in the id are doubled so the DataTable.Select filter keeps it as one
		/// string literal. A null id is searched as empty and so finds nothing. For example, "231"
		/// yields "purchase order response".
		/// </summary>
		public static string GetDocumentDescription( string id ) {
			string outdescription = "";
			DataRow[] searchrows =  EdiDocumentTypes.Select( "ID='" + ( id == null ? "" : id.Replace( "'", "''" ) ) + "'" );
			if ( searchrows.Length > 0 )
			{
				outdescription = searchrows[0]["Description"].ToString();
			}
			return outdescription;
		}
		/// <summary>
		/// Same lookup as GetDocumentDescription, but it returns the Translation column, and an
		/// empty string when the id is unknown.
		/// </summary>
		public static string GetDocumentTranslation( string id ) {
			string outtranslation = "";
			DataRow[] searchrows =  EdiDocumentTypes.Select( "ID='" + ( id == null ? "" : id.Replace( "'", "''" ) ) + "'" );
			if ( searchrows.Length > 0 )
			{
				outtranslation = searchrows[0]["Translation"].ToString();
			}
			return outtranslation;
		}
		/// <summary>
		/// Returns the message type name for a document type code; for example, "230" gives
		/// "ordchg". EdiDocument.DocumentType uses this to fill an empty MessageType.
		/// </summary>
		public static string GetDocumentFileType( string id ) {
			string outformat = "";
			DataRow[] searchrows =  EdiDocumentTypes.Select( "ID='" + ( id == null ? "" : id.Replace( "'", "''" ) ) + "'" );
			if ( searchrows.Length > 0 )
			{
				outformat = searchrows[0]["Filetype"].ToString();
			}
			return outformat;
		}
		/// <summary>
		/// Reverse lookup used by EdiDocument.MessageType, in which the first row with a matching
		/// Filetype wins. Both "220" and "224" carry "orders", so "orders" maps to "220" because
		/// that row is added first. An unknown or empty file type gives an empty string.
		/// </summary>
		public static string GetDocumentIDFromFileType( string filetype ) {
			string outid = "";
			DataRow[] searchrows =  EdiDocumentTypes.Select( "Filetype='" + ( filetype == null ? "" : filetype.Replace( "'", "''" ) ) + "'" );
			if ( searchrows.Length > 0 )
			{
				outid = searchrows[0]["ID"].ToString();
			}
			return outid;
		}


		/// <summary>
		/// Parses EDI date text by its format qualifier. "203" takes the fixed positions
		/// yyyyMMddHHmm and sets seconds to 0, and "102" takes yyyyMMdd. Any other qualifier leaves
		/// DateTime.MinValue. Text shorter than the layout makes Substring throw, and out-of-range
		/// parts make the DateTime constructor throw; inside Reader.InitializeProperties such
		/// exceptions are rewrapped with the segment index.
		/// </summary>
		public static DateTime GetDateFromString( string sDateString, string sFormat ) {
			DateTime outdate = DateTime.MinValue;
			// Line breaks are stripped so that a qualifier with an embedded Environment.NewLine
			// still matches one of the cases. A null sFormat throws here.
			sFormat = sFormat.Replace(Environment.NewLine,"");
			switch ( sFormat ) {
				case "203":
					outdate = new DateTime(
						DataHandler.CInt(sDateString.Substring(0,4)), 
						DataHandler.CInt(sDateString.Substring(4,2)), 
						DataHandler.CInt(sDateString.Substring(6,2)), 
						DataHandler.CInt(sDateString.Substring(8,2)), 
						DataHandler.CInt(sDateString.Substring(10,2)), 
						0 
						);
					break;
				case "102":
					outdate = new DateTime(
						DataHandler.CInt(sDateString.Substring(0,4)), 
						DataHandler.CInt(sDateString.Substring(4,2)), 
						DataHandler.CInt(sDateString.Substring(6,2)) 
						);
					break;
			}
			return outdate;
		}

		/// <summary>
		/// Reverse of GetDateFromString, used for writing. "203" renders yyyyMMddHHmm, "102"
		/// renders yyyyMMdd, and "Export" renders yyMMdd:HHmm for the UNB header. Month, day, hour
		/// and minute are zero-padded to two digits. Any other format gives an empty string.
		/// </summary>
		public static string SetDateTextFromDateTime( DateTime dDate, string sFormat ) {
			string outtext = "";
			switch ( sFormat ) {
				case "203":
					outtext = dDate.Year.ToString() + dDate.Month.ToString("00") + dDate.Day.ToString("00") + dDate.Hour.ToString("00") + dDate.Minute.ToString("00");
					break;
				case "102":
					outtext = dDate.Year.ToString() + dDate.Month.ToString("00") + dDate.Day.ToString("00");
					break;
				case "Export":
					// The two-digit year is cut from the year text at offset 2, which needs a
					// four-digit year; a year below 1000 gives a shorter string and Substring
					// throws.
					outtext = dDate.Year.ToString().Substring(2,2) + dDate.Month.ToString("00") + dDate.Day.ToString("00") + ":" + dDate.Hour.ToString("00") + dDate.Minute.ToString("00");
					break;
			}
			return outtext;
		}

		/// <summary>
		/// Parses a number written with a dot as decimal mark by first swapping the dot for the
		/// current culture's separator, so DataHandler.CDouble sees local notation. Under a culture
		/// that uses a comma, "12.5" becomes "12,5". sValue must not be null.
		/// </summary>
		public static double Convert2Double(string sValue) {
			return DataHandler.CDouble( sValue.Replace( ".", System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator ) );
		}
		/// <summary>
		/// Inverse of Convert2Double. It formats with the current culture and turns that culture's
		/// decimal separator back into a dot, so 12.5 under a comma culture is written as "12.5"
		/// whatever the machine's locale.
		/// </summary>
		public static string ConvertFromDouble(double dValue) {
			return dValue.ToString().Replace( System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator , ".");
		}


		#region - Lese - Klasse -
		/// <summary>
		/// Reads one file and maps its segments onto a new EdiDocument. The constructor reads the
		/// text but parses nothing, so callers must call InitializeProperties before Document holds
		/// data. IsInitialized becomes true only after a full pass with no exception.
		/// </summary>
		public class Reader {

			/// <summary>
			/// Segments of the file, split at every apostrophe. Each element keeps any line-break
			/// characters that lay between two apostrophes.
			/// </summary>
			private string[] sArray;
			private bool bIsInitialized = false;
			private EdiDocument clsEdiDocument;
			private string mPath = "";
			private string sContent = "";


			#region - Konstruktor -
			/// <summary>
			/// Konstruktor
			/// </summary>
			public Reader (string path) {
				// A missing file fails here, before any reading, with a plain Exception rather
				// than a FileNotFoundException.
				if ( File.Exists( path ) ){
					this.mPath = path;
					clsEdiDocument = new EdiDocument();
				} else {
					throw new Exception( "Datei existiert nicht !" );
				}
				// The whole file is read at construction, so Lines and Content are ready at once,
				// while Document stays empty until InitializeProperties runs.
				this.ReadFile();
			}
			#endregion

			#region - Fields -
			/// <summary>
			/// Returns the Initialized Values
			/// </summary>
			public bool IsInitialized {
				get {
					return this.bIsInitialized;
				}
			}

			/// <summary>
			/// Returns the Filecontent as seperate lines
			/// </summary>
			public string[] Lines {
				get {
					return this.sArray;
				}
			}

			/// <summary>
			/// Returns the Filecontent as a text string
			/// </summary>
			public string Content {
				get {
					return this.sContent;
				}
			} 

			/// <summary>
			/// Returns the original Filepath
			/// </summary>
			public string FilePath {
				get {
					return this.mPath;
				}
			} 

			/// <summary>
			/// Returns the EDI - document which this Reader created
			/// </summary>
			public EdiDocument Document {
				get {
					return this.clsEdiDocument;
				}
			} 
			#endregion

			#region - Methods -
			/// <summary>
			/// Liest das Textfile der Datei in einen Textstring
			/// </summary>
			private void ReadFile() {
				// Encoding.Default is the system ANSI code page on .NET Framework and UTF-8 on
				// .NET Core and later, so non-ASCII text only round-trips when the file uses that
				// encoding. Writer.WriteFile writes with the same encoding.
				using(StreamReader sr = new StreamReader(mPath,Encoding.Default))
				{
					sContent = sr.ReadToEnd();
				}
				// Splitting on the apostrophe separates segments. A file ending with a terminator
				// yields a trailing empty element, which the length check in InitializeProperties
				// skips. The separators inside a segment are not split here; each case splits on
				// '+' or ':' itself.
				sArray = sContent.Split('\'');
			}

			/// <summary>
			/// Initializes Propertys from the File Content - Lines
			/// </summary>
			public void InitializeProperties() {
				// i mirrors the loop index outside the try so the catch can report which segment
				// failed. It is the index into Lines, not a physical file line.
				int i = 0;
				try {
					// State shared across segments. position is the last LIN item, and once it is
					// set, DTM, ALC, PCD, NAD and FTX AAA apply to it instead of the header.
					// sAdressPart is the qualifier of the last recognised header NAD, so the RFF
					// and CTA segments that follow attach to that address. sContactPart is the
					// last CTA function code, so the COM segments that follow fill that contact.
					// bisTotal is set by UNS and moves later MOA+124 amounts to the document
					// total.
					string[] sArgsPart = null;
					string sPart = "";
					string sContactPart = "";
					string sAdressPart = "";
					bool bisTotal = false;
					EdiAdress adress = null;
					EdiContact contact = null;
					EdiLineItem position = null;

					for ( int iLine=0; iLine<sArray.Length; iLine++ ) {
						i = iLine;
						// Only segments longer than three characters after trimming are parsed,
						// which skips the empty tail after the last apostrophe and whitespace-only
						// pieces. The tag is the first three characters of the text returned by
						// StringUtilities.RemoveNewLines. Tags not listed below, such as UNA, UNT
						// or UNZ, match no case and are ignored.
						if ( sArray[iLine].Trim().Length > 3 ) {
							string codepart = StringUtilities.RemoveNewLines( sArray[iLine] ).Substring(0, 3 );
							switch ( codepart )
							{
								// BGM - Message type and function
								case "BGM":
									// BGM+type+number+function: fields 1 and 2 must exist or
									// indexing throws, while field 3 is optional. Because the
									// MessageType setter overwrites DocumentType from the file
									// type, a BGM that follows UNH keeps its own code, while one
									// that precedes UNH is replaced by the table's first ID for
									// that message type.
									sArgsPart = sArray[iLine].Split('+');
									clsEdiDocument.DocumentType = sArgsPart[1];
									clsEdiDocument.DocNumber = sArgsPart[2];
									clsEdiDocument.MessageFunctionCode = StringUtilities.RemoveNewLines( AssignArrayValue( sArgsPart, 3 ) );
									break;
								
								// DTM - Message Date TIme
								case "DTM":
									// Splitting on ':' gives the qualifier, the date text and the
									// format. For example, DTM+137:text:203 yields "137", the text
									// and "203". A segment without both components throws on
									// indexing.
									sArgsPart = sArray[iLine].Split(':');
									sPart = StringUtilities.RemoveNewLines(sArgsPart[0]).Replace("DTM+","");

									if ( position == null ) {
										switch ( sPart ) {
											case "137":
												clsEdiDocument.OrderDateText = sArgsPart[1];
												// Assigning OrderDate re-renders OrderDateText in
												// the 203 layout, so the text just stored is
												// replaced; for a 102 source the text ends with 0000
												// for hour and minute. The same holds for
												// ReferenceDate and PlacementDate.
												clsEdiDocument.OrderDate = EdiFileHandler.GetDateFromString( clsEdiDocument.OrderDateText, sArgsPart[2] );
												break;
											case "171":
												clsEdiDocument.ReferenceDateText = sArgsPart[1];
												clsEdiDocument.ReferenceDate = EdiFileHandler.GetDateFromString( clsEdiDocument.ReferenceDateText, sArgsPart[2] );
												break;
											case "727":
												clsEdiDocument.PlacementDateText = sArgsPart[1];
												clsEdiDocument.PlacementDate = EdiFileHandler.GetDateFromString( clsEdiDocument.PlacementDateText, sArgsPart[2] );
												break;
										}
									} else {
										// Inside a position, qualifiers 2 and 69 both set
										// DeliveryTime, so the later of the two in the file wins.
										// Other qualifiers are ignored here, and header qualifiers
										// are ignored once a LIN has been read.
										switch ( sPart ) {
											case "2":
												position.DeliveryTime = EdiFileHandler.GetDateFromString( sArgsPart[1], sArgsPart[2] );
												break;
											case "69":
												position.DeliveryTime = EdiFileHandler.GetDateFromString( sArgsPart[1], sArgsPart[2] );
												break;
										}
									}
									break;

								// ALC - Allowance or Charge
								case "ALC":
									// Field 1 is the allowance or charge indicator and field 2 is
									// its text. When the segment has only two fields,
									// AssignArrayValue returns an empty text. Before the first LIN
									// the values go to the document; after it they go to the
									// current position.
									sArgsPart = sArray[iLine].Split('+');
									if ( position == null ) {
										clsEdiDocument.AllowanceCharge = AssignArrayValue( sArgsPart, 1 );
										clsEdiDocument.AllowanceChargeText = AssignArrayValue( sArgsPart, 2 );
									} else {
										position.AllowanceCharge = AssignArrayValue( sArgsPart, 1 );
										position.AllowanceChargeText = AssignArrayValue( sArgsPart, 2 );
									}
									break;

								// UNS - Section Control
								case "UNS":
									// Marks the start of the summary section, from which point
									// MOA+124 is stored as TotalVatAmount. It does not clear
									// position, so the MOA totals that follow still pass the
									// position check.
									bisTotal = true;
									break;

								// TOD - Terms of delivery
								case "TOD":
									// Only qualifier 6 is handled. Field 3 is used as it is when
									// it has no ':'. Otherwise its non-empty components are joined
									// with single spaces; for example, "FCA::Site" becomes "FCA
									// Site".
									sArgsPart = sArray[iLine].Split('+');
									sPart = AssignArrayValue( sArgsPart, 1 );
									switch ( sPart ) {
										case "6":
											sPart = AssignArrayValue( sArgsPart, 3 );
											if ( sPart.Contains(":") == false ) {
												clsEdiDocument.TermsOfDelivery = sPart;
											} else {
												sArgsPart = sPart.Split(':');
												sPart = "";
												for ( int i2=0; i2<sArgsPart.Length; i2++ ) {
													if ( string.IsNullOrEmpty( sArgsPart[i2] ) == false ) {
														if ( string.IsNullOrEmpty( sPart ) == false ) {
															sPart += " ";
														}
														sPart += sArgsPart[i2];
													}
												}
												clsEdiDocument.TermsOfDelivery = sPart;
											}
											break;
									}
									break;

								// TAX - Duty/Tax/Fees Details
								case "TAX":
									sArgsPart = sArray[iLine].Split('+');
									// Only qualifier 7 sets Tax, and other TAX segments are
									// ignored. The writer emits TAX+7+VAT+++:::rate, which puts
									// the rate where this case reads it.
									sPart = AssignArrayValue( sArgsPart, 1 );
									switch ( sPart ) {
										// Means VAT here !
										case "7":
											// The value is taken from the last ':' component of
											// the last '+' field of the segment.
											sArgsPart = sArray[iLine].Split('+');
											sArgsPart = sArgsPart[sArgsPart.Length-1].Split(':');
											clsEdiDocument.Tax = EdiFileHandler.Convert2Double( sArgsPart[sArgsPart.Length-1] );
											break;
									}
									break;

								// CUX - Currencies
								case "CUX":
									// The segment is split on ':' rather than '+'. CUX+2:EUR:9:1.5
									// gives "CUX+2", "EUR", "9" and "1.5", so component 0 without
									// its prefix is the usage qualifier, component 1 is the
									// currency and component 2 is the currency type. Only
									// qualifier 2 is read.
									sArgsPart = sArray[iLine].Split(':');
									sPart = StringUtilities.RemoveNewLines(sArgsPart[0]).Replace("CUX+","");
									switch ( sPart ) {
										// Currencies Ref Order
										case "2":
											// Type 3 stores the reference currency, and type 9
											// stores the order currency with the rate taken from
											// the last component, 1.5 in the example above. Other
											// types are ignored.
											sPart = AssignArrayValue( sArgsPart, 2 );
											switch ( sPart ) {
												// Reference currency
												case "3":
													clsEdiDocument.CurrencyReference = AssignArrayValue( sArgsPart, 1 );
													break;

												// Order currency
												case "9":
													clsEdiDocument.CurrencyOrder = AssignArrayValue( sArgsPart, 1 );
													clsEdiDocument.CurrencyRateBase = EdiFileHandler.Convert2Double( sArgsPart[sArgsPart.Length-1] );
													break;
											}
											break;
									}
									break;

								// PCD - Percentage details
								case "PCD":
									// Field 1 is split on ':', so PCD+1:5:1 gives qualifier "1"
									// and percent 5. Qualifier 1 sets the indicator to "A" and 2
									// sets it to "C"; any other code leaves it unchanged, while
									// the percent is stored in every case. A PCD with no '+' field
									// throws on sArgsPart[1].
									sArgsPart = sArray[iLine].Split('+');
									sArgsPart = sArgsPart[1].Split(':');

									if ( position == null ) {
										switch ( sArgsPart[0] ) {
											case "1":
												clsEdiDocument.AllowanceCharge = "A";
												break;
											case "2":
												clsEdiDocument.AllowanceCharge = "C";
												break;
										}
										clsEdiDocument.AllowanceChargePercent = EdiFileHandler.Convert2Double( AssignArrayValue( sArgsPart, 1 ) );
									} else {
										switch ( sArgsPart[0] ) {
											case "1":
												position.AllowanceCharge = "A";
												break;
											case "2":
												position.AllowanceCharge = "C";
												break;
										}
										position.AllowanceChargePercent = EdiFileHandler.Convert2Double( AssignArrayValue( sArgsPart, 1 ) );
									}
									break;

								// FTX - Freetext fields
								case "FTX":
									// Field 1 is the text qualifier, and the text is the last '+'
									// field with every ':' removed. For the writer's
									// FTX+AFM+++text the fields are FTX, AFM, two empty ones and
									// the text. Components are joined with nothing between them,
									// so text:more becomes textmore.
									sArgsPart = sArray[iLine].Split('+');
									switch ( sArgsPart[1] )
									{
										// AFM - Title
										case "AFM":
											clsEdiDocument.Title = sArgsPart[sArgsPart.Length-1].Replace( ":", "" );
											break;
										
										// ADU - Note
										case "ADU":
											// Repeated ADU segments build a multi-line note. Empty
											// texts are skipped so they add no blank lines.
											sPart = sArgsPart[sArgsPart.Length-1].Replace( ":", "" ); 
											if ( string.IsNullOrEmpty( sPart ) == false ) {
												if ( string.IsNullOrEmpty( clsEdiDocument.Note ) ) {
													//  begin of note
													clsEdiDocument.Note = sPart;
												} else {
													// append note
													clsEdiDocument.Note += Environment.NewLine + sPart;
												}
											}
											break;

										// ZZZ - Packing Details
										case "ZZZ":
											clsEdiDocument.PackingTerms = sArgsPart[sArgsPart.Length-1].Replace( ":", "" );
											break;

										// SUR - Supplier remarks
										case "SUR":
											clsEdiDocument.SupplierRemarks = sArgsPart[sArgsPart.Length-1].Replace( ":", "" );
											break;

										// TRA - Transport Details
										case "TRA":
											clsEdiDocument.TransportInformation = sArgsPart[sArgsPart.Length-1].Replace( ":", "" );
											break;

										// AAH - Customs information
										case "AAH":
											clsEdiDocument.CustomsInformation = sArgsPart[sArgsPart.Length-1].Replace( ":", "" );
											break;

										// HAN - Instructions for handling
										case "HAN":
											clsEdiDocument.HandlingInstructions = sArgsPart[sArgsPart.Length-1].Replace( ":", "" );
											break;

										// QQD - Quality demand
										case "QQD":
											clsEdiDocument.QualityDemands = sArgsPart[sArgsPart.Length-1].Replace( ":", "" );
											break;

										// ABC - Conditions of sale/purchase
										case "ABC":
											clsEdiDocument.ConditionSalePurchase = sArgsPart[sArgsPart.Length-1].Replace( ":", "" );
											break;

										// AAA - Article description
										case "AAA":
											// Before any LIN, AAA replaces Note outright and
											// discards earlier ADU text. Inside a position the
											// first AAA fills DescriptionLine1 and the second
											// fills FreeText; any further ones are dropped.
											if ( position == null ) {
												clsEdiDocument.Note = sArgsPart[sArgsPart.Length-1].Replace( ":", "" );
											} else {
												// The check goes through the DescriptionLine1
												// getter, which falls back to FreeText and LongText.
												// If either of those is already set, this AAA goes
												// to FreeText, or is dropped, rather than filling
												// the description.
												if ( string.IsNullOrEmpty( position.DescriptionLine1 ) ) {
													position.DescriptionLine1 = sArgsPart[sArgsPart.Length-1].Replace( ":", "" );
												} else {
													if ( string.IsNullOrEmpty( position.FreeText ) ) {
														position.FreeText = sArgsPart[sArgsPart.Length-1].Replace( ":", "" );
													}
												}
											}
											break;
									}
									break;

								// UNB - Interchange header
								case "UNB":
									// Fields are 1 syntax, 2 sender, 3 recipient, 4 date and time,
									// and 5 reference. Sender and recipient keep only their part
									// before ':'. At least six fields are required or indexing
									// throws.
									sArgsPart = sArray[iLine].Split('+');
									clsEdiDocument.SenderNumber = sArgsPart[2].Split(':')[0];
									clsEdiDocument.RecipientNumber = sArgsPart[3].Split(':')[0];
									clsEdiDocument.ReferenceNumber = sArgsPart[5];
									// Field 7 exists only in longer headers. The writer's header
									// has it empty, so this sets MessageType to "" and, through
									// its setter, clears DocumentType until UNH or BGM set them
									// again.
									if ( sArgsPart.Length > 7 ) {
										clsEdiDocument.MessageType = sArgsPart[7];
									}
									break;

								// UNH - Message header
								case "UNH":
									// Field 1 is the message reference, and field 2 starts with
									// the message type; ORDERS:D:99B:UN gives "ORDERS". Setting
									// MessageType also sets DocumentType by reverse lookup.
									// DataTable string comparisons are case-insensitive by
									// default, so ORDERS still matches the lower-case "orders" row
									// and gives 220.
									sArgsPart = sArray[iLine].Split('+');
									clsEdiDocument.MessageReferenceNumber = sArgsPart[1];
									clsEdiDocument.MessageType = sArgsPart[2].Split(':')[0];
									break;

								// PAT - Payment Terms
								case "PAT":
									// Only type 1 with a field 2 starting with AGREE is read. The
									// last field has ':' turned into spaces, AGREE removed and its
									// ends trimmed, so the writer's PAT+1+AGREE:::30 days: yields
									// "30 days". Several such segments are joined with ", ".
									sArgsPart = sArray[iLine].Split('+');
									if ( sArgsPart[1] == "1" ) {
										if ( sArgsPart[2].StartsWith("AGREE") == true ) {
											if ( string.IsNullOrEmpty(clsEdiDocument.TermsOfPayment) == false ) {
												clsEdiDocument.TermsOfPayment += ", ";
											}
											clsEdiDocument.TermsOfPayment += sArgsPart[sArgsPart.Length-1].Replace( ":", " " ).Replace( "AGREE" , "" ).Trim();
										}
									}
									break;

								// References
								case "RFF":

									// Referenzen
									sArgsPart = sArray[iLine].Split(':');
									// Splitting on ':' makes RFF+ON:value yield qualifier "ON" and
									// the value as the last component. No ':' can remain in that
									// component, so the Replace calls below leave it unchanged.
									sPart = StringUtilities.RemoveNewLines(sArgsPart[0]).Replace("RFF+","");
									switch ( sPart ) {
										// AST - Mandant im Lieferantenordersystem
										case "AST":
											clsEdiDocument.CompanyId = sArgsPart[sArgsPart.Length-1].Replace( ":", "" );
											break;
										
										// ZZZ - DFÜ- Übertragungsnummer oder Identifizierung im Lieferantenordersystem
										case "ZZZ":
											// ZZZ goes to the document only while no header
											// address is current. After a recognised header NAD it
											// belongs to that address, which matches the order in
											// which EdiAdress.GetString writes it.
											if ( string.IsNullOrEmpty( sAdressPart ) ) {
												clsEdiDocument.MutualReferenceNumber = sArgsPart[sArgsPart.Length-1].Replace( ":", "" );
											} else {
												// Adress Referenz
												adress = clsEdiDocument.GetEdiAdress( sAdressPart );
												adress.MutualReferenceNumber = sArgsPart[sArgsPart.Length-1].Replace( ":", "" );
											}
											break;
										
										//AOE - PRI - Referenzcode des Lieferanten, 
										//AOF - PB - Referenzcode des Kunden.
										case "AOE":
											clsEdiDocument.SenderReferenceNumber = sArgsPart[sArgsPart.Length-1].Replace( ":", "" );
											break;
										case "AOF":
											clsEdiDocument.RecieverReferenceNumber = sArgsPart[sArgsPart.Length-1].Replace( ":", "" );
											break;

										// ON - Order Number
										case "ON":
											clsEdiDocument.OrderNumber = sArgsPart[sArgsPart.Length-1].Replace( ":", "" );
											break;

										// VA – VAT number, valid from XXXX
										case "VA":
											// VA, ARB and FC are stored only while a header
											// address is current; without one they are dropped.
											if ( string.IsNullOrEmpty( sAdressPart ) == false ) {
												adress = clsEdiDocument.GetEdiAdress( sAdressPart );
												adress.VATNumber = sArgsPart[sArgsPart.Length-1].Replace( ":", "" );
											}
											break;

										// ARB – DUNS number (9 digits)
										case "ARB":
											if ( string.IsNullOrEmpty( sAdressPart ) == false ) {
												adress = clsEdiDocument.GetEdiAdress( sAdressPart );
												adress.DUNSNumber = sArgsPart[sArgsPart.Length-1].Replace( ":", "" );
											}
											break;

										// FC – national tax number, valid from XXXX
										case "FC":
											if ( string.IsNullOrEmpty( sAdressPart ) == false ) {
												adress = clsEdiDocument.GetEdiAdress( sAdressPart );
												adress.FiscalNumber = sArgsPart[sArgsPart.Length-1].Replace( ":", "" );
											}
											break;
									}
									break;
								
								// NAD - Adress
								case "NAD":
									// Fields by index are 1 party qualifier, 2 number (its part
									// before ':'), 3 organisation code:text, 4 name, 5 street, 6
									// city, 8 ZIP and 9 country. Index 7 is skipped to match the
									// empty field that EdiAdress.GetString writes. Missing
									// trailing fields become empty strings through
									// AssignArrayValue.
									sArgsPart = sArray[iLine].Split('+');
									adress = new EdiAdress();
									adress.Number = AssignArrayValue( sArgsPart, 2, true );
									adress.Name = AssignArrayValue( sArgsPart, 4 );
									adress.Street = AssignArrayValue( sArgsPart, 5 );
									adress.City = AssignArrayValue( sArgsPart, 6 );
									adress.ZIP = AssignArrayValue( sArgsPart, 8 );
									adress.CountryCode = AssignArrayValue( sArgsPart, 9 );
									sPart = AssignArrayValue( sArgsPart, 3 );
									if ( string.IsNullOrEmpty( sPart ) == false ) {
										if ( sPart.Contains(":") ) {
											adress.OrganisationCode = sPart.Split(':')[0];
											adress.OrganisationText = sPart.Split(':')[1];
										} else {
											adress.OrganisationCode = sPart;
										}
									}

									// In the header the qualifier picks the document property, and
									// a repeated qualifier replaces the earlier address. An
									// unknown qualifier discards the address and clears
									// sAdressPart, so the RFF and CTA segments after it are not
									// attached to an earlier party.
									if ( position == null ) {
										switch ( sArgsPart[1] ) {
											case "SU":
												clsEdiDocument.Supplier = adress;
												break;
											case "BY":
												clsEdiDocument.Buyer = adress;
												break;										
											case "II":
												clsEdiDocument.Invoicer = adress;
												break;
											case "IV":
												clsEdiDocument.InvoiceRecipient = adress;
												break;
											case "CA":
												clsEdiDocument.Carrier = adress;
												break;
											case "SF":
												clsEdiDocument.Shipper = adress;
												break;
											case "PR":
												clsEdiDocument.Payer = adress;
												break;
											case "PE":
												clsEdiDocument.PaymentRecipient = adress;
												break;
											case "CN":
												clsEdiDocument.Consignee = adress;
												break;
											default:
												adress = null;
												break;
										}
										// sAdressPart takes the qualifier only for recognised
										// parties, which are exactly the ones GetEdiAdress can
										// resolve later.
										if ( adress != null ) {
											sAdressPart = sArgsPart[1];
										} else {
											sAdressPart = "";
										}
									} else {
										// Inside a position, a NAD with a name becomes the item's
										// StockLocation whatever its qualifier. sAdressPart is not
										// changed here, so the RFF and CTA segments that follow
										// still refer to the last header address.
										if ( string.IsNullOrEmpty( adress.Name ) == false ) {
											position.StockLocation = adress;
										}
									}
									break;

								// CTA - Funktion des Ansprechpartners 
								case "CTA":
									// Contacts attach only to the current header address. Field 2
									// must contain a ':' between department and name or indexing
									// throws, and the writer always emits one. GetEdiAdress
									// returns the object the document holds, so setting the
									// contact updates the document directly. An unknown function
									// code leaves sContactPart empty, so the COM segments that
									// follow are ignored.
									if ( string.IsNullOrEmpty( sAdressPart ) == false ) {
										sArgsPart = sArray[iLine].Split('+');
										sPart = sArgsPart[1];
										adress = clsEdiDocument.GetEdiAdress( sAdressPart );
										contact = null;
										if ( adress != null ) {
											switch ( sPart ) {
												case "PD":	// Abteilung Einkauf
													sArgsPart = sArgsPart[2].Split(':');
													contact = new EdiContact( sArgsPart[0], sArgsPart[1] );
													adress.PurchaseContact = contact;
													break;
												case "IC":	// Informational Contact
													sArgsPart = sArgsPart[2].Split(':');
													contact = new EdiContact( sArgsPart[0], sArgsPart[1] );
													adress.InformationContact = contact;
													break;
												case "NT":	// EDI Contact
													sArgsPart = sArgsPart[2].Split(':');
													contact = new EdiContact( sArgsPart[0], sArgsPart[1] );
													adress.EDIContact = contact;
													break;
												case "SU":	// Supplier Contact
													sArgsPart = sArgsPart[2].Split(':');
													contact = new EdiContact( sArgsPart[0], sArgsPart[1] );
													adress.SupplierContact = contact;
													break;
												case "AD": // Accountant
													sArgsPart = sArgsPart[2].Split(':');
													contact = new EdiContact( sArgsPart[0], sArgsPart[1] );
													adress.AccountingContact = contact;
													break;
											}
											if ( contact != null ) {
												sContactPart = sPart;
											} else {
												sContactPart = "";
											}
										}
									}
									break;

								// COM - Kommunikationskanäle
								case "COM":
									// COM needs both a current contact and a current address.
									// Splitting on ':' gives the number with its COM+ prefix, plus
									// the channel code; COM+12?+34:TE yields "COM+12?+34" and
									// "TE", and removing the prefix and every '?' leaves "12+34".
									if ( string.IsNullOrEmpty( sContactPart ) == false && string.IsNullOrEmpty( sAdressPart ) == false ) {
										sArgsPart = sArray[iLine].Split(':');
										contact = clsEdiDocument.GetEdiContact( sAdressPart, sContactPart );
										if ( contact != null ) {
											switch ( sArgsPart[1] ) {
												case "EM":
													contact.Email = StringUtilities.RemoveNewLines(sArgsPart[0]).Replace("COM+","").Replace("?","" );
													break;
													case "TE":
													contact.Telephone = StringUtilities.RemoveNewLines(sArgsPart[0]).Replace("COM+","").Replace("?","" );
													break;
													case "FX":
													contact.Fax = StringUtilities.RemoveNewLines(sArgsPart[0]).Replace("COM+","").Replace("?","" );
													break;
											}
										}
									}
									break;

								// LIN - Position
								case "LIN":
									sArgsPart = sArray[iLine].Split('+');
									position = new EdiLineItem();
									position.Line = DataHandler.CInt( sArgsPart[1] );
									if ( sArgsPart.Length > 2 ) {
										position.ActionRequest = DataHandler.CInt( sArgsPart[2] );
										position.ArticleNumber = AssignArrayValue( sArgsPart, 3, true );
										// Field 3 must contain ':' or indexing the split throws,
										// which InitializeProperties then reports with the segment
										// index.
										position.ItemType = StringUtilities.RemoveNewLines( sArgsPart[3].Split(':')[1] );
										position.ConfigurationLevel = DataHandler.CInt( AssignArrayValue( sArgsPart, 5 ) );
									}

									clsEdiDocument.Positions.Add( position );
									break;

								// PIA - Produktidentifikation
								case "PIA":
									if ( position != null ) {
										sArgsPart = sArray[iLine].Split('+');
										// Qualifier 1 scans fields 2 to 4 for value:code pairs and
										// routes DW, EC and DR to the drawing, revision and
										// drawing revision numbers. Empty values, which the writer
										// emits for unset numbers, simply store empty strings.
										if ( DataHandler.CInt( sArgsPart[1] ) == 1 ) {
											for ( int i2=2; i2<5; i2++ ) {
												sPart = AssignArrayValue( sArgsPart, i2 );
												if ( string.IsNullOrEmpty( sPart ) == false && sPart.Contains(":") ) {
													switch ( sPart.Split(':')[1] ) {
														case "DW":
															position.DrawingNumber = sPart.Split(':')[0];
															break;
														case "EC":
															position.RevisionNumber = sPart.Split(':')[0];
															break;
														case "DR":
															position.DrawingRevisionNumber = sPart.Split(':')[0];
															break;
													}
												}
											}
										} else if ( DataHandler.CInt( sArgsPart[1] ) == 5 ) {
											// Qualifier 5 looks only at field 2; for example,
											// PIA+5+X1:SA sets SupplierArticleNumber to X1.
											sPart = StringUtilities.RemoveNewLines( AssignArrayValue( sArgsPart, 2 ) );
											if ( string.IsNullOrEmpty( sPart ) == false && sPart.Contains(":") && sPart.Split(':')[1] == "SA" ) {
												position.SupplierArticleNumber = sPart.Split(':')[0];
											}
										}
									}
									break;

								// IMD - Artikeltext
								case "IMD":
									if ( position != null ) {
										sArgsPart = sArray[iLine].Split('+');
										// Field 3 must exist or indexing throws. When it starts
										// with SA, the segment carries a supplier article number,
										// taken as colon component 3: the writer's IMD+B++SA:::X1:
										// splits into IMD+B++SA, two empty parts, X1 and an empty
										// tail.
										if ( sArgsPart[3].StartsWith("SA") ) {
											sArgsPart = sArray[iLine].Split(':');
											position.SupplierArticleNumber = sArgsPart[3];
										} else {
											// Otherwise field 1 is the description type (A, B or
											// C), and part2 is the first component of the last '+'
											// field. part3 joins every non-empty colon component
											// after the first with line breaks. For
											// IMD+B++MF:::note: this gives type B, part2 MF and
											// part3 note, so FreeText becomes "note".
											sPart = sArgsPart[1];
											string part2 = sArgsPart[sArgsPart.Length-1].Split(':')[0];
											string part3 = "";
											sArgsPart = sArray[iLine].Split(':');
											for ( int i2=1; i2<sArgsPart.Length; i2++ ) {
												if ( string.IsNullOrEmpty( sArgsPart[i2] ) == false ) {
													if ( string.IsNullOrEmpty( part3 ) == false ) {
														part3 += Environment.NewLine;
													}
													part3 += sArgsPart[i2];
												}
											}
											switch ( sPart ) {
												case "A":
													// Type A with code BP is the writer's own layout
													// IMD+A++BP:::text:details, so colon component 3 is
													// the description and component 4, when present, is
													// the long text. Any other A segment stores the
													// joined part3 as LongText.
													if ( part2 == "BP" ) {
														position.DescriptionLine1 = sArgsPart[3];
														if ( sArgsPart.Length > 4 ) {
															position.LongText = sArgsPart[4];
														}
													} else {
														position.LongText = part3;
													}
													break;
												case "B":
													position.FreeText = part3;
													break;
												// For type C, colon component 2 is read as the code
												// and component 3 as the value. Code 8 fills
												// ArticleNumber only when LIN left it empty.
												// sArgsPart[3] holds no ':' after the colon split,
												// so the inner Split returns it whole.
												case "C":
													sPart = sArgsPart[2];
													sArgsPart = sArgsPart[3].Split(':');
													switch ( sPart ) {
														case "8":
															if ( string.IsNullOrEmpty( position.ArticleNumber ) ) {
																position.ArticleNumber = sArgsPart[0];
															}
															break;
													}
													break;
											}
										}
									}
									break;

								// QTY - Menge
								case "QTY":
									// QTY, MOA and PRI are read only after the first LIN; any
									// earlier ones are ignored.
									if ( position != null ) {
										sArgsPart = sArray[iLine].Split('+');
										sPart = sArgsPart[1];
										sArgsPart = sPart.Split(':');
										// Field 1 is qualifier:quantity:unit, so QTY+21:10:PCE
										// gives 21, 10 and PCE. A missing unit gives an empty
										// Measure.
										int iQtyIdentifier = ( DataHandler.CInt( sArgsPart[0] ));
										switch ( iQtyIdentifier ) {
											case 21:
												// Qualifier 21 and qualifier 1 also set the unit, if
												// the segment has one.
												// Qualifier 47 only fills the ordered quantity if it
												// is still 0, so a later 21 still overrides it.
												position.QuantityOrdered = EdiFileHandler.Convert2Double( sArgsPart[1] );
												position.Measure = StringUtilities.RemoveNewLines(AssignArrayValue( sArgsPart, 2 ));
												break;
											case 113:
												position.QuantityForDelivery = EdiFileHandler.Convert2Double( sArgsPart[1] );
												break;
											case 73:
												position.QuantityOutstanding = EdiFileHandler.Convert2Double( sArgsPart[1] );
												break;
											case 1:
												position.QuantityDiscrete = EdiFileHandler.Convert2Double( sArgsPart[1] );
												position.Measure = StringUtilities.RemoveNewLines(AssignArrayValue( sArgsPart, 2 ));
												break;
											case 47:
												if ( position.QuantityOrdered == 0 ) {
													position.QuantityOrdered = EdiFileHandler.Convert2Double( sArgsPart[1] );
													position.Measure = StringUtilities.RemoveNewLines(AssignArrayValue( sArgsPart, 2 ));
												}
												break;
										}
									}
									break;

								// MOA - Geldbetrag, Betrag
								case "MOA":
									if ( position != null ) {
										sArgsPart = sArray[iLine].Split('+');
										sPart = sArgsPart[1];
										sArgsPart = sPart.Split(':');
										// Field 1 is qualifier:amount. Code 203, and 124 before
										// UNS, go to the current position; 125, 128, and 124 after
										// UNS, go to the document totals. Because the whole block
										// needs a position, summary amounts in a message without
										// any LIN are not read.
										int iMoaIdentifier = ( DataHandler.CInt( sArgsPart[0] ));
										switch ( iMoaIdentifier ) {
											case 203:
												position.PositionNetValue = EdiFileHandler.Convert2Double( sArgsPart[1] );
												break;
											case 124:
												if ( bisTotal == false ) {
													position.PositionVatValue = EdiFileHandler.Convert2Double( sArgsPart[1] );
												} else {
													clsEdiDocument.TotalVatAmount = EdiFileHandler.Convert2Double( sArgsPart[1] );
												}
												break;
											case 125:
												clsEdiDocument.TotalNetAmount = EdiFileHandler.Convert2Double( sArgsPart[1] );
												break;
											case 128:
												clsEdiDocument.TotalAmount = EdiFileHandler.Convert2Double( sArgsPart[1] );
												break;
										}
									}
									break;

								// PRI - Preis
								case "PRI":
									if ( position != null ) {
										sArgsPart = sArray[iLine].Split('+');
										sPart = sArgsPart[1];
										sArgsPart = sPart.Split(':');
										// Field 1 is qualifier:price. AAA, AAB and ABL fill the
										// net, gross and base piece prices, matching the writer's
										// PRI segments, and other qualifiers are ignored.
										switch ( sArgsPart[0] ) {
											case "AAA":
												position.PiecePriceNet = EdiFileHandler.Convert2Double( sArgsPart[1] );
												break;
											case "AAB":
												position.PiecePriceGross = EdiFileHandler.Convert2Double( sArgsPart[1] );
												break;
											case "ABL":
												position.PiecePriceBase = EdiFileHandler.Convert2Double( sArgsPart[1] );
												break;
										}
									}
									break;
							}
						}
					}
					// Reached only when every segment was processed without an exception. A failed
					// run leaves IsInitialized false but keeps whatever was stored in Document up
					// to the failing segment.
					this.bIsInitialized = true;
				} catch ( Exception ex ) {
					// Any exception is wrapped with the segment index and the original message,
					// and the original is kept as InnerException.
					throw new Exception( "Fehler beim EDI Import in Zeile " + i.ToString() + Environment.NewLine + ex.Message, ex );
				}
			}

			/// <summary>
			/// Reads a field whole, without cutting it at ':'.
			/// </summary>
			private string AssignArrayValue( string[] sArray, int iField ) {
				return AssignArrayValue( sArray, iField, false );
			}
			/// <summary>
			/// Returns field iField, or only its part before the first ':' when bdoSplit is set, so
			/// "A100:IN" gives "A100". Any index beyond the array, or a null array, yields an empty
			/// string, because the length check and the empty catch together stop out-of-range
			/// access.
			/// </summary>
			private string AssignArrayValue( string[] sArray, int iField, bool bdoSplit ) {
				string outvalue = "";
				try {
					if ( sArray.Length >= iField ) {
						if ( bdoSplit ) {
							outvalue = sArray[iField].Split(':')[0];
						} else {
							outvalue = sArray[iField];
						}
					}
				} catch ( Exception ) {
				}
				return outvalue;
			}
			#endregion
		}
		#endregion

		#region - Schreib - Klasse -
		/// <summary>
		/// Writes one EdiDocument to a fixed path. The single-argument constructor starts from an
		/// empty EdiDocument, which callers fill through Document before calling WriteFile.
		/// </summary>
		public class Writer {

			private EdiDocument clsEdiDocument;
			private string mPath = "";


			#region - Konstruktor -
			/// <summary>
			/// Konstruktor
			/// </summary>
			public Writer ( string path )
			{
				this.mPath = path;
				clsEdiDocument = new EdiDocument();
			}
			/// <summary>
			/// Konstruktor mit EDI - Dokument
			/// </summary>
			public Writer ( string path, EdiDocument document )
			{
				// The given document is kept by reference, so changes made to it before WriteFile
				// are written.
				this.mPath = path;
				this.clsEdiDocument = document;
			}
			#endregion

			#region - Fields -
			/// <summary>
			/// Das EDI - Dokument, welches verarbeitet wird
			/// </summary>
			public EdiDocument Document {
				get {
					return this.clsEdiDocument;
				}
				set {
					this.clsEdiDocument = value;
				}
			} 
			#endregion

			#region - Methods -

			/// <summary>
			/// Basiert auf den gewählten Informationen schreiben Sie das File durch.
			/// </summary>
			public bool WriteFile() {
				bool bResultOK = false;
				try {
					// A null Document writes nothing and makes WriteFile return false; true means
					// the text was fully written.
					if ( clsEdiDocument != null ) {
						// - Alte Datei löschen
						if ( System.IO.File.Exists( this.mPath ) == true ) {
							// The target is deleted before GetString builds any text, so a file
							// that cannot be deleted fails here first.
							System.IO.File.Delete( this.mPath );
						}
						
						// - EDI - Text in Datei schreiben
						using( StreamWriter sr = new StreamWriter(mPath,false,Encoding.Default) ) {
							// The whole message is written as one string from
							// EdiDocument.GetString, in the same Encoding.Default that Reader
							// uses, so Reader can read back a file written here.
							sr.AutoFlush = true;
							sr.Write( clsEdiDocument.GetString() );
							sr.Close();
						}

						bResultOK = true;

					}
				} catch ( Exception ex ) {
					// Exceptions from deleting or writing reach the caller, so false is returned
					// only for a null Document.
					throw ex;
				}

				return bResultOK;
			}
			#endregion
		}
		#endregion

		#region - Message Function Codes
		/// <summary>
		/// Names for MessageFunctionCode values. EdiDocument.MessageFunction converts the code text
		/// to an int and returns the matching member name, and Enum.GetName gives null when no
		/// member has that value. Every member has an explicit value, so reordering the members
		/// changes nothing.
		/// </summary>
		public enum EdiMessageFunction {
			Cancellation = 1,
			Change = 4,
			Original = 9,
			Cancel = 17,
			TransactionOnHold = 23,
			NotAccepted = 27,
			Duplicate = 7,
			AcceptedWithoutAmendment = 29,
			Copy = 31,
			ConfirmationViaSpecificMeans = 42,
			Unknown = 0
		}
		#endregion

		#region - Classes

		/// <summary>
		/// EDI File Document => Represents the whole EDI File as one object
		/// </summary>
		[TypeConverter( typeof( ExpandableObjectConverter ) )]
		public class EdiDocument {
			#region - Deklarationen
			/// <summary>
			/// Line items of the message. Positions exposes this same collection and can replace
			/// it, and the calculated totals and GetString loop over whatever it currently holds.
			/// </summary>
			private EdiLineItemCollection colRecords;
			#endregion

			#region - Konstruktor
			public EdiDocument() {
				colRecords = new EdiLineItemCollection();
			}
			#endregion

			#region - Fields -
			/// <summary>
			/// Text fields start as empty strings so GetString's IsNullOrEmpty checks skip unset
			/// values. Dates start at MinValue with empty text, and since GetString checks the
			/// text, unset dates write no DTM segment.
			/// </summary>
			private string		sDocumentType = "";
			private string		sDocNumber = "";
			private string		sMessageFunctionCode = "";
			private string		sMessagetype = "";
			private string		sMessageReferenceNumber = "";
			private string		sOrderDate = "";
			private string		sOrderNumber = "";
			private DateTime	dOrderDate = DateTime.MinValue;
			private string		sReferenceDate = "";
			private DateTime	dReferenceDate = DateTime.MinValue;
			private string		sPlacementDate = "";
			private DateTime	dPlacementDate = DateTime.MinValue;
			private string		sTitle = "";
			private string		sNote = "";
			private string		sMutualReferenceNumber = "";
			private string		sPackingTerms = "";
			private string		sPaymentTerms = "";
			private string		sSupplierRemarks = "";
			private string		sTransportInformation = "";
			private string		sTermsOfDelivery = "";
			private string		sCustomsInformation = "";
			private string		sHandlingInstructions = "";
			private string		sConditionSalePurchase = "";
			private string		sQualityDemands = "";
			private string		sSenderNumber = "";
			private string		sRecipientNumber = "";
			private string		sReferenceNumber = "";
			private string		sCompanyID = "";
			private string		sSenderReferenceNumber = "";
			private string		sRecieverReferenceNumber = "";
			
			/// <summary>
			/// Parties start as null. GetString writes a NAD block only for those that are set, and
			/// Reader assigns them by NAD qualifier.
			/// </summary>
			private EdiAdress	eSupplier;
			private EdiAdress	eBuyer;
			private EdiAdress	eInvoicer;
			private EdiAdress	eInvoiceRecipient;
			private EdiAdress	eCarrier;
			private EdiAdress	eShipper;
			private EdiAdress	ePayer;
			private EdiAdress	ePayerRecipient;
			private EdiAdress	eConsignee;

			/// <summary>
			/// Currencies default to EUR with rate 1. GetString writes both CUX segments in every
			/// case, so a document read without CUX is written with these values.
			/// </summary>
			private string		sReferenceCurrency = "EUR";
			private string		sOrderCurrency = "EUR";
			private double		dCurrencyBase = 1;
			private string		sAllowanceCharge = "";
			private string		sAllowanceChargeText = "";
			private double		dAllowanceChargePercent = 0;
			private double		dTotalAmount = 0;
			private double		dTotalVatAmount = 0;
			private double		dTotalNetAmount = 0;
			private double		dTax = 0;

			[DisplayName("Lieferant")]
			public EdiAdress Supplier {
				get {
					return this.eSupplier;
				}
				set {
					this.eSupplier = value;
				}
			}
			[DisplayName("Käufer")]
			public EdiAdress Buyer {
				get {
					return this.eBuyer;
				}
				set {
					this.eBuyer = value;
				}
			}
			[DisplayName("Rechnungssteller")]
			public EdiAdress Invoicer {
				get {
					return this.eInvoicer;
				}
				set {
					this.eInvoicer = value;
				}
			}
			[DisplayName("Rechnungsempfänger")]
			public EdiAdress InvoiceRecipient {
				get {
					return this.eInvoiceRecipient;
				}
				set {
					this.eInvoiceRecipient = value;
				}
			}
			[DisplayName("Spediteur")]
			public EdiAdress Carrier {
				get {
					return this.eCarrier;
				}
				set {
					this.eCarrier = value;
				}
			}
			[DisplayName("Warenversender")]
			public EdiAdress Shipper {
				get {
					return this.eShipper;
				}
				set {
					this.eShipper = value;
				}
			}
			[DisplayName("Payer/Regulierer")]
			public EdiAdress Payer {
				get {
					return this.ePayer;
				}
				set {
					this.ePayer = value;
				}
			}
			[DisplayName("Zahlungsempfänger")]
			public EdiAdress PaymentRecipient {
				get {
					return this.ePayerRecipient;
				}
				set {
					this.ePayerRecipient = value;
				}
			}
			[DisplayName("Warenempfänger")]
			public EdiAdress Consignee {
				get {
					return this.eConsignee;
				}
				set {
					this.eConsignee = value;
				}
			}

			[DisplayName("Währung (Referenz)")]
			public string CurrencyReference {
				get {
					return this.sReferenceCurrency;
				}
				set {
					this.sReferenceCurrency = value;
				}
			}
			[DisplayName("Währung (Bestellung)")]
			public string CurrencyOrder {
				get {
					return this.sOrderCurrency;
				}
				set {
					this.sOrderCurrency = value;
				}
			}
			[DisplayName("Währungskurs")]
			public double CurrencyRateBase {
				get {
					return this.dCurrencyBase;
				}
				set {
					this.dCurrencyBase = value;
				}
			}
			[DisplayName("Gesamtbetrag")]
			public double TotalAmount {
				get {
					return this.dTotalAmount;
				}
				set {
					this.dTotalAmount = value;
				}
			}
			[DisplayName("Gesamtbetrag Mehrwertsteuer")]
			public double TotalVatAmount {
				get {
					return this.dTotalVatAmount;
				}
				set {
					this.dTotalVatAmount = value;
				}
			}
			[DisplayName("Gesamtbetrag Netto")]
			public double TotalNetAmount {
				get {
					return this.dTotalNetAmount;
				}
				set {
					this.dTotalNetAmount = value;
				}
			}
			[DisplayName("Gesamtbetrag (berechnet)")]
			public double TotalAmountCalculated {
				get {
					// Adds the two rounded sums below; nets 10 and 5.5 with VAT 1.9 and 1.05 give
					// 15.5 + 2.95 = 18.45. GetString writes this only when TotalAmount is 0.
					double dSum = this.TotalVatAmountCalculated + this.TotalNetAmountCalculated;
					return dSum;
				}
			}

			[DisplayName("Gesamtbetrag Mehrwertsteuer (berechnet)")]
			public double TotalVatAmountCalculated {
				get {
					double dSum = 0;
					// Sums the per-position getters, which derive values from prices when no
					// amount was stored, then rounds to two decimals with Math.Round's default
					// rounding of midpoints to even.
					for ( int i=0; i<colRecords.Count; i ++ ) {
						dSum += colRecords[i].PositionVatValue;
					}
					return Math.Round( dSum, 2 );
				}
			}
			[DisplayName("Gesamtbetrag Netto (berechnet)")]
			public double TotalNetAmountCalculated {
				get {
					double dSum = 0;
					for ( int i=0; i<colRecords.Count; i ++ ) {
						dSum += colRecords[i].PositionNetValue;
					}
					return Math.Round( dSum, 2 );
				}
			}

			[DisplayName("Kennzeichen Zu- oder Abschlag")]
			public string AllowanceCharge {
				get {
					return this.sAllowanceCharge;
				}
				set {
					this.sAllowanceCharge = value;
				}
			}
			[DisplayName("Zu- oder Abschlag in %")]
			public double AllowanceChargePercent {
				get {
					return this.dAllowanceChargePercent;
				}
				set {
					this.dAllowanceChargePercent = value;
				}
			}
			[DisplayName("Zu- oder Abschlag Beschreibung")]
			public string AllowanceChargeText {
				get {
					return this.sAllowanceChargeText;
				}
				set {
					this.sAllowanceChargeText = value;
				}
			}
			[DisplayName("Mehrwertsteuer in %")]
			public double Tax {
				get {
					return this.dTax;
				}
				set {
					this.dTax = value;
				}
			}

			[DisplayName("Dokument Typ")]
			public string DocumentType {
				get {
					return this.sDocumentType;
				}
				set {
					this.sDocumentType = value;
					// MessageType is filled only while it is empty, which keeps a type read from
					// UNH. The MessageType setter in turn rewrites DocumentType.
					if ( string.IsNullOrEmpty( sMessagetype ) ) {
						this.sMessagetype = EdiFileHandler.GetDocumentFileType( sDocumentType );
					}
				}
			}
			[DisplayName("Nachrichten Referenz Nummer")]
			public string MessageReferenceNumber {
				get {
					return this.sMessageReferenceNumber;
				}
				set {
					this.sMessageReferenceNumber = value;
				}
			}
			[DisplayName("Zahlungsbedingungen")]
			public string TermsOfPayment {
				get {
					return this.sPaymentTerms;
				}
				set {
					this.sPaymentTerms = value;
				}
			}
			[DisplayName("Lieferbedingungen")]
			public string TermsOfDelivery {
				get {
					return this.sTermsOfDelivery;
				}
				set {
					this.sTermsOfDelivery = value;
				}
			}

			[DisplayName("Dokument Typ Text")]
			public string DocumentTypeText {
				get {
					// Falls back to "unknown document" for codes that are not in the type table.
					string doctype = EdiFileHandler.GetDocumentDescription( sDocumentType );
					if ( string.IsNullOrEmpty( doctype ) ) {
						doctype = "unknown document";
					}
					return doctype;
				}
			}
			[DisplayName("Dokumentnummer")]
			public string DocNumber {
				get {
					return this.sDocNumber;
				}
				set {
					this.sDocNumber = value;
				}
			}
			[DisplayName("Sender Nummer")]
			public string SenderNumber {
				get {
					return this.sSenderNumber;
				}
				set {
					this.sSenderNumber = value;
				}
			}
			[DisplayName("Empfänger Nummer")]
			public string RecipientNumber {
				get {
					return this.sRecipientNumber;
				}
				set {
					this.sRecipientNumber = value;
				}
			}
			[DisplayName("Referenz Nummer")]
			public string ReferenceNumber {
				get {
					return this.sReferenceNumber;
				}
				set {
					this.sReferenceNumber = value;
				}
			}
			[DisplayName("Referenz Nummer Kunde")]
			public string SenderReferenceNumber {
				get {
					return this.sSenderReferenceNumber;
				}
				set {
					this.sSenderReferenceNumber = value;
				}
			}
			[DisplayName("Referenz Nummer Lieferant")]
			public string RecieverReferenceNumber {
				get {
					return this.sRecieverReferenceNumber;
				}
				set {
					this.sRecieverReferenceNumber = value;
				}
			}
			[DisplayName("Nachrichten Typ")]
			public string MessageType {
				get {
					return this.sMessagetype;
				}
				set {
					this.sMessagetype = value;
					// Setting the message type always recomputes DocumentType from the table, and
					// an unknown type clears it. When both are given, set MessageType first:
					// "orders" then "224" keeps 224, while the reverse order ends with 220.
					this.sDocumentType = EdiFileHandler.GetDocumentIDFromFileType( sMessagetype );
				}
			}
			[DisplayName("Nachrichten Funktionscode")]
			public string MessageFunctionCode {
				get {
					return this.sMessageFunctionCode;
				}
				set {
					this.sMessageFunctionCode = value;
				}
			}

			[DisplayName("Positionen")]
			[TypeConverter( typeof(EdiLineItemCollectionConverter) )]
			public EdiLineItemCollection Positions {
				get {
					return this.colRecords;
				}
				set {
					this.colRecords = value;
				}
			}

			[DisplayName("Nachrichten Funktionscode Beschreibung")]
			public string MessageFunction {
				get {
					// Converts the code text with DataHandler.CInt and returns the
					// EdiMessageFunction name, or null for a code with no member.
					return Enum.GetName( typeof( EdiMessageFunction ), DataHandler.CInt( sMessageFunctionCode ) );
				}
			}

			[DisplayName("Belegnummer")]
			public string OrderNumber {
				get {
					return this.sOrderNumber;
				}
				set {
					this.sOrderNumber = value;
				}
			}
			[DisplayName("Belegdatum Originaltext")]
			[Browsable(false)]
			public string OrderDateText {
				get {
					return this.sOrderDate;
				}
				set {
					this.sOrderDate = value;
				}
			}
			[DisplayName("Belegdatum")]
			public DateTime OrderDate {
				get {
					return this.dOrderDate;
				}
				set {
					this.dOrderDate = value;
					// Setting the date also rewrites OrderDateText, which is the text GetString
					// writes, in the 203 layout. Setting only OrderDateText leaves OrderDate
					// unchanged.
					this.sOrderDate = EdiFileHandler.SetDateTextFromDateTime( this.dOrderDate, "203" );
				}
			}
			[DisplayName("Titel")]
			public string Title {
				get {
					return this.sTitle;
				}
				set {
					this.sTitle = value;
				}
			}
			[DisplayName("Notiz")]
			public string Note {
				get {
					return this.sNote;
				}
				set {
					this.sNote = value;
				}
			}
			[DisplayName("Lieferinformationen")]
			public string PackingTerms {
				get {
					return this.sPackingTerms;
				}
				set {
					this.sPackingTerms = value;
				}
			}
			[DisplayName("Lieferantenvermerk")]
			public string SupplierRemarks {
				get {
					return this.sSupplierRemarks;
				}
				set {
					this.sSupplierRemarks = value;
				}
			}
			[DisplayName("Einkaufsbedingungen")]
			public string ConditionSalePurchase {
				get {
					return this.sConditionSalePurchase;
				}
				set {
					this.sConditionSalePurchase = value;
				}
			}
			[DisplayName("Qualitätsansprüche")]
			public string QualityDemands {
				get {
					return this.sQualityDemands;
				}
				set {
					this.sQualityDemands = value;
				}
			}
			[DisplayName("Transportinformationen")]
			public string TransportInformation {
				get {
					return this.sTransportInformation;
				}
				set {
					this.sTransportInformation = value;
				}
			}
			[DisplayName("Zollinformationen")]
			public string CustomsInformation {
				get {
					return this.sCustomsInformation;
				}
				set {
					this.sCustomsInformation = value;
				}
			}
			[DisplayName("Mandant")]
			public string CompanyId {
				get {
					return this.sCompanyID;
				}
				set {
					this.sCompanyID = value;
				}
			}
			[DisplayName("Arbeitsanweisung")]
			public string HandlingInstructions {
				get {
					return this.sHandlingInstructions;
				}
				set {
					this.sHandlingInstructions = value;
				}
			}
			[DisplayName("DFÜ - Übertragungsnummer")]
			public string MutualReferenceNumber {
				get {
					return this.sMutualReferenceNumber;
				}
				set {
					this.sMutualReferenceNumber = value;
				}
			}

			[DisplayName("Referenzdatum Originaltext")]
			[Browsable(false)]
			public string ReferenceDateText {
				get {
					return this.sReferenceDate;
				}
				set {
					this.sReferenceDate = value;
				}
			}
			[DisplayName("Referenzdatum")]
			public DateTime ReferenceDate {
				get {
					return this.dReferenceDate;
				}
				set {
					this.dReferenceDate = value;
					// As with OrderDate, the text written as DTM+171 is regenerated from the date
					// in the 203 layout.
					this.sReferenceDate = EdiFileHandler.SetDateTextFromDateTime( this.dReferenceDate, "203" );
				}
			}

			[DisplayName("Erstelldatum Originaltext")]
			[Browsable(false)]
			public string PlacementDateText {
				get {
					return this.sPlacementDate;
				}
				set {
					this.sPlacementDate = value;
				}
			}
			[DisplayName("Erstelldatum")]
			public DateTime PlacementDate {
				get {
					return this.dPlacementDate;
				}
				set {
					this.dPlacementDate = value;
					// Keeps PlacementDateText, which is written as DTM+727, in step with the date.
					this.sPlacementDate = EdiFileHandler.SetDateTextFromDateTime( this.dPlacementDate, "203" );
				}
			}

			#endregion

			#region - Methods -
			/// <summary>
			/// Maps an indicator to its English name. It translates only the argument and ignores
			/// this document's own AllowanceCharge.
			/// </summary>
			public string GetAllowanceChargeType( string sType ) {
				string stype = "";
				switch ( sType ) {
					case "A":
						stype = "Allowance";
						break;
					case "C":
						stype = "Charge";
						break;
					default:
						stype = "unknown Charge";
						break;
				}
				return stype;
			}

			/// <summary>
			/// Returns the party held under a NAD qualifier. It is the same reference the document
			/// stores, so callers such as Reader can change it in place. Unknown qualifiers and
			/// unset parties give null.
			/// </summary>
			public EdiAdress GetEdiAdress( string sAdressType ) {
				EdiAdress outadress = null;
				switch ( sAdressType ) {
					case "SU":
						outadress = this.eSupplier;
						break;
					case "BY":
						outadress = this.eBuyer;
						break;										
					case "II":
						outadress = this.eInvoicer;
						break;
					case "IV":
						outadress = this.eInvoiceRecipient;
						break;
					case "CA":
						outadress = this.eCarrier;
						break;
					case "SF":
						outadress = this.eShipper;
						break;
					case "PR":
						outadress = this.ePayer;
						break;
					case "PE":
						outadress = this.ePayerRecipient;
						break;
					case "CN":
						outadress = this.eConsignee;
						break;
				}
				return outadress;
			}

			/// <summary>
			/// Resolves the party first and then the contact by CTA function code, returning null
			/// if either is missing. Reader uses this so that COM segments update the contact
			/// created by the preceding CTA.
			/// </summary>
			public EdiContact GetEdiContact( string sAdressType, string sContactType ) {
				EdiContact outcontact = null;
				EdiAdress adress = GetEdiAdress( sAdressType );
				if ( adress != null ) {
					switch ( sContactType ) {
						case "PD":	// Abteilung Einkauf
							outcontact = adress.PurchaseContact;
							break;
						case "IC":	// Informational Contact
							outcontact = adress.InformationContact;
							break;
						case "NT":	// EDI Contact
							outcontact = adress.EDIContact;
							break;
						case "SU":	// Supplier Contact
							outcontact = adress.SupplierContact;
							break;
						case "AD": // Accountant
							outcontact = adress.AccountingContact;
							break;
					}
				}
				return outcontact;
			}

			/// <summary>
			/// Builds the whole interchange as one string in a fixed order: UNA and UNB, UNH, BGM,
			/// header dates, texts and references, parties, tax and currency, payment terms, line
			/// items, summary amounts, then UNT and UNZ. Every segment ends with an apostrophe and
			/// no line breaks are inserted. Empty optional values are left out, while TAX, both CUX
			/// segments and the three summary MOA segments are written in every case.
			/// </summary>
			public string GetString() {
				DateTime now = DateTime.Now;

				string sReturnString = "UNA:+.? '" + "UNB+UNOC:3+";
				sReturnString += sSenderNumber + "+" + sRecipientNumber + "+";
				// The interchange timestamp is the current local time in the Export layout, so two
				// calls can produce different text. The reference number appears again in UNZ.
				sReturnString += EdiFileHandler.SetDateTextFromDateTime( now, "Export" ) + "+" + sReferenceNumber + "++++++0'";

				// The message type is followed by the fixed suffix D:99B:UN, and Reader keeps only
				// the part before the first ':'.
				sReturnString += "UNH+" + sMessageReferenceNumber + "+" + sMessagetype + ":D:99B:UN'";

				// The function code is appended only when it is set, so Reader's optional field 3
				// reads back empty when it is omitted.
				sReturnString += "BGM+" + sDocumentType + "+" + sDocNumber;
				if ( string.IsNullOrEmpty( sMessageFunctionCode ) == false ) {
					sReturnString += "+" + sMessageFunctionCode;
				}
				sReturnString += "'";

				// Dates are written from the text fields with the fixed qualifier 203, whatever
				// layout the text has; the date setters keep the text in that layout.
				if ( string.IsNullOrEmpty( sOrderDate ) == false ) {
					sReturnString += "DTM+137:" + sOrderDate + ":203'";
				}
				if ( string.IsNullOrEmpty( sPlacementDate ) == false ) {
					sReturnString += "DTM+727:" + sPlacementDate + ":203'";
				}

				if ( string.IsNullOrEmpty( sTitle ) == false ) {
					sReturnString += "FTX+AFM+++" + sTitle + "'";
				}
				if ( string.IsNullOrEmpty( sNote ) == false ) {
					sReturnString += "FTX+ADU+++" + sNote + "'";
				}
				if ( string.IsNullOrEmpty( sPackingTerms ) == false ) {
					sReturnString += "FTX+ZZZ+++" + sPackingTerms + "'";
				}
				if ( string.IsNullOrEmpty( sSupplierRemarks ) == false ) {
					sReturnString += "FTX+SUR+++" + sSupplierRemarks + "'";
				}
				if ( string.IsNullOrEmpty( sTransportInformation ) == false ) {
					sReturnString += "FTX+TRA+++" + sTransportInformation + "'";
				}

				if ( string.IsNullOrEmpty( sCustomsInformation ) == false ) {
					sReturnString += "FTX+AAH+++" + sCustomsInformation + "'";
				}
				if ( string.IsNullOrEmpty( sConditionSalePurchase ) == false ) {
					sReturnString += "FTX+ABC+++" + sConditionSalePurchase + "'";
				}

				if ( string.IsNullOrEmpty( sCompanyID ) == false ) {
					sReturnString += "RFF+AST:" + sCompanyID + "'";
				}
				if ( string.IsNullOrEmpty( sMutualReferenceNumber ) == false ) {
					sReturnString += "RFF+ZZZ:" + sMutualReferenceNumber + "'";
				}

				if ( string.IsNullOrEmpty( sSenderReferenceNumber ) == false ) {
					sReturnString += "RFF+AOE:" + sSenderReferenceNumber + "'";
				}
				if ( string.IsNullOrEmpty( sRecieverReferenceNumber ) == false ) {
					sReturnString += "RFF+AOF:" + sRecieverReferenceNumber + "'";
				}

				if ( string.IsNullOrEmpty( sOrderNumber ) == false ) {
					sReturnString += "RFF+ON:" + sOrderNumber + "'";
				}

				// DTM+171 comes after the references here. Reader accepts a header DTM anywhere
				// before the first LIN, so its place does not matter when reading.
				if ( string.IsNullOrEmpty( sReferenceDate ) == false ) {
					sReturnString += "DTM+171:" + sReferenceDate + ":203'";
				}

				// Parties are written in a fixed order with their NAD qualifiers, and each is
				// followed by its own RFF and CTA/COM segments. Reader relies on that grouping
				// through sAdressPart.
				if ( eSupplier != null ) {
					sReturnString += eSupplier.GetString("SU");
				}
				if ( eBuyer != null ) {
					sReturnString += eBuyer.GetString("BY");
				}
				if ( eInvoicer != null ) {
					sReturnString += eInvoicer.GetString("II");
				}
				if ( eInvoiceRecipient != null ) {
					sReturnString += eInvoiceRecipient.GetString("IV");
				}
				if ( eCarrier != null ) {
					sReturnString += eCarrier.GetString("CA");
				}
				if ( eShipper != null ) {
					sReturnString += eShipper.GetString("SF");
				}
				if ( ePayer != null ) {
					sReturnString += ePayer.GetString("PR");
				}
				if ( ePayerRecipient != null ) {
					sReturnString += ePayerRecipient.GetString("PE");
				}
				if ( eConsignee != null ) {
					sReturnString += eConsignee.GetString("CN");
				}

				// The rate goes into the last ':' component of the last field, which is where
				// Reader's TAX case takes it from.
				sReturnString += "TAX+7+VAT+++:::" + EdiFileHandler.ConvertFromDouble( dTax ) + "'";
				sReturnString += "CUX+2:" + sReferenceCurrency + ":3'";
				sReturnString += "CUX+2:" + sOrderCurrency + ":9:" + EdiFileHandler.ConvertFromDouble( dCurrencyBase ) + "'";
				
				// The terms are wrapped so that Reader's PAT parsing, which turns ':' into spaces,
				// removes AGREE and trims, gives the same text back, provided the text contains
				// neither ':' nor AGREE.
				if ( string.IsNullOrEmpty( sPaymentTerms ) == false ) {
					sReturnString += "PAT+1+AGREE:::" + sPaymentTerms + ":'";
				}

				// Each item writes its own LIN block, and the order of the collection is the order
				// in the file.
				for ( int i=0; i<colRecords.Count; i++ ) {
					sReturnString += colRecords[i].GetString();
				}

				sReturnString += "UNS+S'";
				// A stored total of 0 counts as unset, and the value calculated from the positions
				// is written instead. The same rule applies to the net total and the overall total
				// below.
				if ( this.dTotalVatAmount == 0 ) {
					sReturnString += "MOA+124:" + EdiFileHandler.ConvertFromDouble( this.TotalVatAmountCalculated ) + "'";
				} else {
					sReturnString += "MOA+124:" + EdiFileHandler.ConvertFromDouble( this.dTotalVatAmount ) + "'";
				}

				if ( this.dTotalNetAmount == 0 ) {
					sReturnString += "MOA+125:" + EdiFileHandler.ConvertFromDouble( this.TotalNetAmountCalculated ) + "'";
				} else {
					sReturnString += "MOA+125:" + EdiFileHandler.ConvertFromDouble( this.dTotalNetAmount ) + "'";
				}

				if ( this.dTotalAmount == 0 ) {
					sReturnString += "MOA+128:" + EdiFileHandler.ConvertFromDouble( this.TotalAmountCalculated ) + "'";
				} else {
					sReturnString += "MOA+128:" + EdiFileHandler.ConvertFromDouble( this.dTotalAmount ) + "'";
				}

				// Splitting n terminated segments yields n+1 parts. UNT counts the message from UNH to
				// UNT itself, so UNA and UNB are left out and UNT is added.
				int i2 = sReturnString.Split('\'').Length - 2;
				sReturnString += "UNT+" + i2.ToString() + "+" + this.sMessageReferenceNumber + "'";
				// One message per interchange, so UNZ carries a count of 1 and the UNB reference.
				sReturnString += "UNZ+1+" + sReferenceNumber + "'";

				return sReturnString;
			}
			#endregion


		}

		/// <summary>
		/// EDI - Adress
		/// </summary>
		[TypeConverter( typeof( ExpandableObjectConverter ) )]
		public class EdiAdress {

			#region - Konstruktor
			/// <summary>
			/// Holds one party with its identifiers and up to five contacts, one per CTA function
			/// code. Reader fills it from NAD, RFF, CTA and COM, and GetString writes it back in
			/// that grouping.
			/// </summary>
			public EdiAdress() {}
			public EdiAdress( string name, string street, string zip, string city ) {
				this.sAdressName = name;
				this.sStreet = street;
				this.sZIP = zip;
				this.sCity = city;
			}
			public EdiAdress( string number, string name, string street, string zip, string city ) {
				this.sAdressNumber = number;
				this.sAdressName = name;
				this.sStreet = street;
				this.sZIP = zip;
				this.sCity = city;
			}
			#endregion

			#region - Fields -
			private EdiContact	ePurchaseContact;
			private EdiContact	eInformationContact;
			private EdiContact	eEdiContact;
			private EdiContact	eSupplierContact;
			private EdiContact	eAccountingContact;

			private string sAdressNumber = "";
			private string sOrganisationCode = "";
			private string sOrganisationText = "";
			private string sAdressName = "";
			private string sStreet = "";
			private string sZIP = "";
			private string sCity = "";
			private string sCountryCode = "";
			private string sVATNumber = "";
			private string sFiscalNumber = "";
			private string sDUNSNumber = "";
			private string sMutualReferenceNumber = "";

			[DisplayName("Nummer")]
			public string Number {
				get {
					return this.sAdressNumber;
				}
				set {
					this.sAdressNumber = value;
				}
			}
			[DisplayName("Abteilungscode")]
			public string OrganisationCode {
				get {
					return this.sOrganisationCode;
				}
				set {
					this.sOrganisationCode = value;
				}
			}
			[DisplayName("Abteilung")]
			public string OrganisationText {
				get {
					return this.sOrganisationText;
				}
				set {
					this.sOrganisationText = value;
				}
			}
			public string Name {
				get {
					return this.sAdressName;
				}
				set {
					this.sAdressName = value;
				}
			}
			[DisplayName("Strasse")]
			public string Street {
				get {
					return this.sStreet;
				}
				set {
					this.sStreet = value;
				}
			}
			[DisplayName("UID Nummer")]
			public string VATNumber {
				get {
					return this.sVATNumber;
				}
				set {
					this.sVATNumber = value;
				}
			}
			[DisplayName("DUNS Nummer")]
			public string DUNSNumber {
				get {
					return this.sDUNSNumber;
				}
				set {
					this.sDUNSNumber = value;
				}
			}
			[DisplayName("Steuernummer")]
			public string FiscalNumber {
				get {
					return this.sFiscalNumber;
				}
				set {
					this.sFiscalNumber = value;
				}
			}
			[DisplayName("DFÜ - Übertragungsnummer")]
			public string MutualReferenceNumber {
				get {
					return this.sMutualReferenceNumber;
				}
				set {
					this.sMutualReferenceNumber = value;
				}
			}
			[DisplayName("Postleitzahl")]
			public string ZIP {
				get {
					return this.sZIP;
				}
				set {
					this.sZIP = value;
				}
			}
			[DisplayName("Ort")]
			public string City {
				get {
					return this.sCity;
				}
				set {
					this.sCity = value;
				}
			}
			[DisplayName("Ländercode")]
			public string CountryCode {
				get {
					return this.sCountryCode;
				}
				set {
					this.sCountryCode = value;
				}
			}
			[DisplayName("Kontakt Einkauf")]
			public EdiContact PurchaseContact {
				get {
					return this.ePurchaseContact;
				}
				set {
					this.ePurchaseContact = value;
				}
			}
			[DisplayName("Kontakt Informationen")]
			public EdiContact InformationContact {
				get {
					return this.eInformationContact;
				}
				set {
					this.eInformationContact = value;
				}
			}
			[DisplayName("Kontakt Buchhaltung")]
			public EdiContact AccountingContact {
				get {
					return this.eAccountingContact;
				}
				set {
					this.eAccountingContact = value;
				}
			}
			[DisplayName("Kontakt EDI")]
			public EdiContact EDIContact {
				get {
					return this.eEdiContact;
				}
				set {
					this.eEdiContact = value;
				}
			}
			[DisplayName("Kontakt Lieferant")]
			public EdiContact SupplierContact {
				get {
					return this.eSupplierContact;
				}
				set {
					this.eSupplierContact = value;
				}
			}
			#endregion

			#region - Methods -
			public string GetString( string sAdressType ) {
				// Writes NAD+qualifier+number+code:text+name+street+city++ZIP+country. The ':'
				// between code and text is always written, so Reader splits it back into both
				// parts, giving an empty OrganisationText when only a code was set. Field 7 stays
				// empty so ZIP and country stay at indexes 8 and 9.
				string sReturnString = "NAD+" + sAdressType + "+" + sAdressNumber + "+" + sOrganisationCode + ":" + sOrganisationText;
				sReturnString += "+" + sAdressName + "+" + sStreet + "+" + sCity + "++" + sZIP + "+" + sCountryCode + "'";

				// The RFF segments follow the NAD directly, because Reader attaches RFF VA, ARB,
				// FC and ZZZ to the most recent header NAD.
				if ( string.IsNullOrEmpty( sVATNumber ) == false ) {
					sReturnString += "RFF+VA:" + sVATNumber + "'";
				}

				if ( string.IsNullOrEmpty( sDUNSNumber ) == false ) {
					sReturnString += "RFF+ARB:" + sDUNSNumber + "'";
				}


				if ( string.IsNullOrEmpty( sFiscalNumber ) == false ) {
					sReturnString += "RFF+FC:" + sFiscalNumber + "'";
				}
				if ( string.IsNullOrEmpty( sMutualReferenceNumber ) == false ) {
					sReturnString += "RFF+ZZZ:" + sMutualReferenceNumber + "'";
				}

				// Contacts are written in the order PD, NT, AD, IC, SU. Each CTA is followed by
				// its COM segments, and Reader sends COM to the most recent CTA.
				if ( ePurchaseContact != null ) {
					sReturnString += ePurchaseContact.GetString("PD");
				}
				if ( eEdiContact != null ) {
					sReturnString += eEdiContact.GetString("NT");
				}
				if ( eAccountingContact != null ) {
					sReturnString += eAccountingContact.GetString("AD");
				}
				if ( eInformationContact != null ) {
					sReturnString += eInformationContact.GetString("IC");
				}
				if ( eSupplierContact != null ) {
					sReturnString += eSupplierContact.GetString("SU");
				}


				return sReturnString;
			}

			/// <summary>
			/// Gives "Name (Number)", only the name, only the number, or an empty string when both
			/// are empty.
			/// </summary>
			public override string ToString() {
				string name = "";
				if ( string.IsNullOrEmpty( this.sAdressName ) == false ) {
					name = sAdressName;
				}
				if ( string.IsNullOrEmpty( sAdressNumber ) == false ) {
					if ( string.IsNullOrEmpty( name ) == false ) {
						name = name + " (" + this.sAdressNumber + ")";
					} else {
						name = sAdressNumber;
					}
				}
				return name;
			}

			public EdiFileHandler.EdiAdress Copy() {
				return Copy(true);
			}
			/// <summary>
			/// Copies every field into a new address. With bIncludeContacts, each set contact is
			/// duplicated through EdiContact.Copy; otherwise the copy has no contacts. Either way
			/// the original and the copy share no contact objects.
			/// </summary>
			public EdiFileHandler.EdiAdress Copy(bool bIncludeContacts)
			{
				EdiAdress outadress = new EdiAdress();
				outadress.City = this.City;
				outadress.CountryCode = this.CountryCode;
				outadress.DUNSNumber = this.DUNSNumber;
				outadress.FiscalNumber = this.FiscalNumber;
				outadress.MutualReferenceNumber = this.MutualReferenceNumber;
				outadress.Name = this.Name;
				outadress.Number = this.Number;
				outadress.OrganisationCode = this.OrganisationCode;
				outadress.OrganisationText = this.OrganisationText;
				outadress.Street = this.Street;
				outadress.VATNumber = this.VATNumber;
				outadress.ZIP = this.ZIP;
				if(bIncludeContacts) {
					if ( this.AccountingContact != null ) {
						outadress.AccountingContact = this.AccountingContact.Copy();
					}
					if ( this.EDIContact != null ) {
						outadress.EDIContact = this.EDIContact.Copy();
					}
					if ( this.InformationContact !=null ) {
						outadress.InformationContact = this.InformationContact.Copy();
					}
					if ( this.PurchaseContact != null ) {
						outadress.PurchaseContact = this.PurchaseContact.Copy();
					}
					if ( this.SupplierContact != null ) {
						outadress.SupplierContact = this.SupplierContact.Copy();
					}
				}
				return outadress;
			}
			#endregion
		}
		/// <summary>
		/// EDI - Kontakt
		/// </summary>
		[TypeConverter( typeof( ExpandableObjectConverter ) )]
		public class EdiContact {

			#region - Konstruktor
			/// <summary>
			/// One CTA contact with its COM channels. Reader creates it from the CTA
			/// department:name pair and fills the channels from later COM segments.
			/// </summary>
			public EdiContact() {}
			public EdiContact( string department, string name ) {
				this.sDepartment = department;
				this.sName = name;
			}
			#endregion

			#region - Fields -
			private string sDepartment = "";
			private string sName = "";
			private string sTelephone = "";
			private string sFax = "";
			private string sEmail = "";

			[DisplayName("Abteilung")]
			public string Department {
				get {
					return this.sDepartment;
				}
				set {
					this.sDepartment = value;
				}
			}
			public string Name {
				get {
					return this.sName;
				}
				set {
					this.sName = value;
				}
			}
			[DisplayName("Telefon")]
			public string Telephone {
				get {
					return this.sTelephone;
				}
				set {
					this.sTelephone = value;
				}
			}
			public string Fax {
				get {
					return this.sFax;
				}
				set {
					this.sFax = value;
				}
			}
			public string Email {
				get {
					return this.sEmail;
				}
				set {
					this.sEmail = value;
				}
			}

			#endregion

			#region - Methods -
			
			public string GetString( string sContactType ) {
				string sReturnString = "";
				// Writes CTA+function+department:name, followed by one COM per non-empty channel
				// in the order TE, FX, EM. Values are written as they are, so they must not
				// contain '+', ':' or an apostrophe if Reader is to read them back.
				sReturnString = "CTA+" + sContactType + "+" + sDepartment + ":" + sName + "'";
				if ( string.IsNullOrEmpty( sTelephone ) == false ) {
					sReturnString += "COM+" + sTelephone + ":TE'";
				}
				if ( string.IsNullOrEmpty( sFax ) == false ) {
					sReturnString += "COM+" + sFax + ":FX'";
				}
				if ( string.IsNullOrEmpty( sEmail ) == false ) {
					sReturnString += "COM+" + sEmail + ":EM'";
				}

				return sReturnString;
			}

			/// <summary>
			/// Prefers "Name (Email)". It falls back to the telephone when no email is set, and to
			/// either value alone when the name is empty.
			/// </summary>
			public override string ToString() {
				string name = "";
				if ( string.IsNullOrEmpty( this.sName ) == false ) {
					name = sName;
				}
				if ( string.IsNullOrEmpty( sEmail ) == false ) {
					if ( string.IsNullOrEmpty( name ) == false ) {
						name = name + " (" + this.sEmail + ")";
					} else {
						name = sEmail;
					}
				} else if ( string.IsNullOrEmpty( sTelephone ) == false ) {
					if ( string.IsNullOrEmpty( name ) == false ) {
						name = name + " (" + this.sTelephone + ")";
					} else {
						name = sTelephone;
					}
				}
				return name;
			}

			/// <summary>
			/// Erzeugt eine Kopie des derzeitigen Kontakts
			/// </summary>
			/// <returns>Neues Kontakt Objekt</returns>
			public EdiContact Copy() {
				// Copies all five text fields into a new contact.
				EdiContact outcontact = new EdiContact();
				outcontact.Department = this.Department;
				outcontact.Email = this.Email;
				outcontact.Fax = this.Fax;
				outcontact.Name = this.Name;
				outcontact.Telephone = this.Telephone;
				return outcontact;
			}
			#endregion
		}
		/// <summary>
		/// EDI - Position
		/// </summary>
		[TypeConverter( typeof( ExpandableObjectConverter ) )]
		public class EdiLineItem {

			/// <summary>
			/// One order position. Amounts and prices come from QTY, MOA and PRI. PositionNetValue
			/// and PositionVatValue derive values from prices and quantities when no amount was
			/// stored, and GetString writes the item back as a LIN block.
			/// </summary>
			private int			iLine;
			private int			iActionRequest;
			private int			iConfigurationLevel;
			
			/// <summary>
			/// Quantities default to 0. GetString treats 0 as unset, and the value getters skip it
			/// when choosing a quantity.
			/// </summary>
			private double		dQuantityOrdered;
			private double		dQuantityDiscrete;
			private double		dQuantityOutstanding;
			private double		dQuantity2Delivery;

			private double		dAllowanceChargePercent = 0;

			private double		dPositionNetValue = 0;
			private double		dPositionVatValue = 0;
			private double		dPicePrice = 0;
			private double		dPicePriceGross = 0;
			private double		dPicePriceBase = 0;

			private EdiAdress	eStockLocation;

			private string		sArticleNumber = "";
			private string		sSupplierArticleNumber = "";
			private string		sDescriptionLine1 = "";
			private string		sDescriptionDetails = "";
			private string		sFreeDetails = "";
			private string		sItemType = "";
			private string		sAllowanceCharge = "";
			private string		sAllowanceChargeText = "";
			private string		sDrawingNumber = "";
			private string		sRevisionNumber = "";
			private string		sDrawingRevisionNumber = "";

			/// <summary>
			/// MinValue marks an unset delivery date; GetString writes DTM+69 only for other
			/// values.
			/// </summary>
			private DateTime	dDeliveryTime = DateTime.MinValue;
			private string		sMeasure = "";

			#region - Konstruktor -
			public EdiLineItem() {}
			#endregion

			#region - Fields -
			[DisplayName("Zeile")]
			public int Line {
				get {
					return this.iLine;
				}
				set {
					this.iLine = value;
				}
			}
			[DisplayName("Lagerort")]
			public EdiAdress StockLocation {
				get {
					return this.eStockLocation;
				}
				set {
					this.eStockLocation = value;
				}
			}

			[DisplayName("Buchungscode")]
			public int ActionRequest {
				get {
					return this.iActionRequest;
				}
				set {
					this.iActionRequest = value;
				}
			}
			/// <summary>
			/// Text for the LIN action code; codes other than 1, 2 and 3 give a fixed fallback
			/// text.
			/// </summary>
			[DisplayName("Buchungstext")]
			public string ActionRequestText {
				get {
					string returntext = "";
					switch ( iActionRequest ) {
						case 1:
							returntext = "Added";
							break;
						case 2:
							returntext = "Deleted";
							break;
						case 3:
							returntext = "Changed";
							break;
						default:
							returntext = "uknown Request";
							break;
					}
					return returntext;
				}
			}
			[DisplayName("Artikelnummer")]
			public string ArticleNumber {
				get {
					return this.sArticleNumber;
				}
				set {
					this.sArticleNumber = value;
				}
			}
			[DisplayName("Artikelnummer Lieferant")]
			public string SupplierArticleNumber {
				get {
					return this.sSupplierArticleNumber;
				}
				set {
					this.sSupplierArticleNumber = value;
				}
			}
			[DisplayName("Einheit")]
			public string Measure {
				get {
					return this.sMeasure;
				}
				set {
					this.sMeasure = value;
				}
			}
			[DisplayName("Konfigurationscode")]
			public int ConfigurationLevel {
				get {
					return this.iConfigurationLevel;
				}
				set {
					this.iConfigurationLevel = value;
				}
			}
			/// <summary>
			/// Text for ConfigurationLevel, which is read from LIN field 5; codes outside 1 to 6
			/// give the fallback text.
			/// </summary>
			[DisplayName("Konfigurationstext")]
			public string ConfigurationLevelText {
				get {
					string letter = "";
					switch ( iConfigurationLevel ) {
						case 1:
							letter = "purchased item";
							break;
						case 2:
							letter = "production item";
							break;
						case 3:
							letter = "generic item";
							break;
						case 4:
							letter = "cost item";
							break;
						case 5:
							letter = "Service";
							break;
						case 6:
							letter = "external processing";
							break;
						default:
							letter = "uknown Code";
							break;
					}
					return letter;
				}
			}

			[DisplayName("Zu- oder Abschlag")]
			public string AllowanceCharge {
				get {
					return this.sAllowanceCharge;
				}
				set {
					this.sAllowanceCharge = value;
				}
			}
			[DisplayName("Zu- oder Abschlag %")]
			public double AllowanceChargePercent {
				get {
					return this.dAllowanceChargePercent;
				}
				set {
					this.dAllowanceChargePercent = value;
				}
			}
			[DisplayName("Zu- oder Abschlag Beschreibung")]
			public string AllowanceChargeText {
				get {
					return this.sAllowanceChargeText;
				}
				set {
					this.sAllowanceChargeText = value;
				}
			}

			[DisplayName("Lieferdatum")]
			public DateTime DeliveryTime {
				get {
					return this.dDeliveryTime;
				}
				set {
					this.dDeliveryTime = value;
				}
			}

			[DisplayName("Artikeltext")]
			public string DescriptionLine1 {
				get {
					// Without its own description, the getter returns FreeText and then LongText.
					// GetString and ToString read the field directly, so the fallback text is
					// never written as the IMD A description.
					string description = this.sDescriptionLine1;
					if ( string.IsNullOrEmpty( description ) ) {
						if ( string.IsNullOrEmpty( sFreeDetails ) == false ) {
							description = sFreeDetails;
						} else if ( string.IsNullOrEmpty( sDescriptionDetails ) == false ) {
							description = sDescriptionDetails;
						}
					}
					return description;
				}
				set {
					this.sDescriptionLine1 = value;
				}
			}
			[DisplayName("Menge bestellt")]
			public double QuantityOrdered {
				get {
					return this.dQuantityOrdered;
				}
				set {
					this.dQuantityOrdered = value;
				}
			}
			[DisplayName("Menge effektiv")]
			public double QuantityDiscrete {
				get {
					return this.dQuantityDiscrete;
				}
				set {
					this.dQuantityDiscrete = value;
				}
			}
			[DisplayName("Menge offen")]
			public double QuantityOutstanding {
				get {
					return this.dQuantityOutstanding;
				}
				set {
					this.dQuantityOutstanding = value;
				}
			}
			[DisplayName("Menge geliefert")]
			public double QuantityForDelivery {
				get {
					return this.dQuantity2Delivery;
				}
				set {
					this.dQuantity2Delivery = value;
				}
			}

			[DisplayName("Positionswert Netto")]
			public double PositionNetValue {
				get {
					double value = this.dPositionNetValue;
					// A stored net value other than 0 is returned as it is. Otherwise the net
					// piece price, or failing that the gross one, is multiplied by the first
					// non-zero of QuantityOrdered, QuantityDiscrete and QuantityForDelivery;
					// QuantityOutstanding is not used. For example, net price 2.5 with ordered 0
					// and discrete 4 gives 10.
					if ( value == 0 ) {
						if ( dPicePrice > 0 ) {
							double amount = dQuantityOrdered;
							if ( amount == 0 ) {
								amount = dQuantityDiscrete;
							}
							if ( amount == 0 ) {
								amount = dQuantity2Delivery;
							}
							value = dPicePrice * amount;
						} else if ( dPicePriceGross > 0 ) {
							double amount = dQuantityOrdered;
							if ( amount == 0 ) {
								amount = dQuantityDiscrete;
							}
							if ( amount == 0 ) {
								amount = dQuantity2Delivery;
							}
							value = dPicePriceGross * amount;

						}
					}
					return value;
				}
				set {
					this.dPositionNetValue = value;
				}
			}
			[DisplayName("Positionswert Mehrwertsteuer")]
			public double PositionVatValue {
				get {
					double value = this.dPositionVatValue;
					// Without a stored VAT amount: the gross amount less the net value. For example,
					// gross 3 and net 2.5 with quantity 4 give 12 - 10 = 2.
					if ( value == 0 && dPicePriceGross > 0 ) {
						double amount = dQuantityOrdered;
						if ( amount == 0 ) {
							amount = dQuantityDiscrete;
						}
						if ( amount == 0 ) {
							amount = dQuantity2Delivery;
						}
						value = dPicePriceGross * amount; 

					}
					// The subtraction runs only when no VAT amount was stored. With a stored
					// value, or without a positive gross price, the result is the stored value or
					// 0.
					if ( this.dPositionVatValue == 0 && value > 0 ) {
						value = value - PositionNetValue;
					}
					return value;
				}
				set {
					this.dPositionVatValue = value;
				}
			}
			[DisplayName("Einzelpreis Netto")]
			public double PiecePriceNet {
				get {
					return this.dPicePrice;
				}
				set {
					this.dPicePrice = value;
				}
			}
			[DisplayName("Einzelpreis Mehrwertsteuer")]
			public double PiecePriceGross {
				get {
					return this.dPicePriceGross;
				}
				set {
					this.dPicePriceGross = value;
				}
			}
			[DisplayName("Einzelpreis Basis")]
			public double PiecePriceBase {
				get {
					return this.dPicePriceBase;
				}
				set {
					this.dPicePriceBase = value;
				}
			}
			[DisplayName("Artikelart Kürzel")]
			public string ItemType {
				get {
					return this.sItemType;
				}
				set {
					this.sItemType = value;
				}
			}
			/// <summary>
			/// Text for ItemType, the code after ':' in LIN field 3; other codes give the fallback
			/// text.
			/// </summary>
			[DisplayName("Artikelart")]
			public string ItemTypeText {
				get {
					string letter = "";
					switch ( sItemType ) {
						case "IN":
							letter = "Buyer’s item number";
							break;
						case "SRV":
							letter = "EAN.UCC Global Trade Item Number";
							break;
						default:
							letter = "uknown item type";
							break;
					}
					return letter;
				}
			}
			[DisplayName("Zeichnungsnummer")]
			public string DrawingNumber {
				get {
					return this.sDrawingNumber;
				}
				set {
					this.sDrawingNumber = value;
				}
			}
			[DisplayName("Zeichnungsrevisionsnummer")]
			public string DrawingRevisionNumber {
				get {
					return this.sDrawingRevisionNumber;
				}
				set {
					this.sDrawingRevisionNumber = value;
				}
			}
			[DisplayName("Revisionsnummer")]
			public string RevisionNumber {
				get {
					return this.sRevisionNumber;
				}
				set {
					this.sRevisionNumber = value;
				}
			}
			[DisplayName("Langtext")]
			public string LongText {
				get {
					return this.sDescriptionDetails;
				}
				set {
					this.sDescriptionDetails = value;
				}
			}
			[DisplayName("Freitext")]
			public string FreeText {
				get {
					return this.sFreeDetails;
				}
				set {
					this.sFreeDetails = value;
				}
			}

			#endregion

			#region - Methods -
			/// <summary>
			/// Writes the position in the order LIN, PIA, IMD, QTY, DTM, ALC/PCD, MOA, PRI. Reader
			/// does not depend on the order inside a position, only on all these segments following
			/// their LIN.
			/// </summary>
			public string GetString() {
				string sReturnString = "";
				// LIN+line+action+article:type++level leaves field 4 empty so that
				// ConfigurationLevel lands at index 5, where Reader reads it.
				sReturnString = "LIN+" + iLine.ToString() + "+" + iActionRequest.ToString() + "+" + sArticleNumber + ":" + sItemType + "++" + ConfigurationLevel.ToString() + "'";
				// PIA is written even with empty numbers, and Reader reads those back as empty
				// strings.
				sReturnString += "PIA+1+" + this.sDrawingNumber + ":DW+" + this.sRevisionNumber + ":EC+" + this.sDrawingRevisionNumber + ":DR'";
				// Long text is written only together with a description, as component 4 of the BP
				// segment; a LongText without DescriptionLine1 is not written.
				if ( string.IsNullOrEmpty( sDescriptionLine1 ) == false ) {
					sReturnString += "IMD+A++BP:::" + sDescriptionLine1 + ":";
					if ( string.IsNullOrEmpty( sDescriptionDetails ) == false ) {
						sReturnString += sDescriptionDetails;
					}
					sReturnString += "'";
				}

				if ( string.IsNullOrEmpty( sSupplierArticleNumber ) == false ) {
					sReturnString += "IMD+B++SA:::" + sSupplierArticleNumber + ":'";
				}
				if ( string.IsNullOrEmpty( sFreeDetails ) == false ) {
					sReturnString += "IMD+B++MF:::" + sFreeDetails + ":'";
				}

				// All quantities share one Measure, and each non-zero quantity gets its own QTY
				// segment.
				if ( dQuantityOrdered != 0 ) {
					sReturnString += "QTY+21:" + EdiFileHandler.ConvertFromDouble( dQuantityOrdered ) + ":" + sMeasure + "'";
				}
				if ( dQuantityOutstanding != 0 ) {
					sReturnString += "QTY+73:" + EdiFileHandler.ConvertFromDouble( dQuantityOutstanding ) + ":" + sMeasure + "'";
				}
				if ( dQuantity2Delivery != 0 ) {
					sReturnString += "QTY+113:" + EdiFileHandler.ConvertFromDouble( dQuantity2Delivery ) + ":" + sMeasure + "'";
				}
				if ( dQuantityDiscrete != 0 ) {
					sReturnString += "QTY+1:" + EdiFileHandler.ConvertFromDouble( dQuantityDiscrete ) + ":" + sMeasure + "'";
				}

				if ( dDeliveryTime != DateTime.MinValue ) {
					sReturnString += "DTM+69:" + EdiFileHandler.SetDateTextFromDateTime(  dDeliveryTime, "102" ) + ":102'";
				}

				// PCD follows only when a percent above 0 is set. Any indicator other than "A" is
				// written as qualifier 2, which Reader turns back into "C".
				if ( string.IsNullOrEmpty( sAllowanceCharge ) == false ) {
					sReturnString += "ALC+" + sAllowanceCharge + "'";
					if ( dAllowanceChargePercent > 0 ) {
						sReturnString += "PCD+";
						if ( sAllowanceCharge == "A" ) {
							sReturnString += "1:";
						} else {
							sReturnString += "2:";
						}
						sReturnString += EdiFileHandler.ConvertFromDouble( dAllowanceChargePercent ) + ":1'";
					}
				}

				// Net and VAT amounts are always written through the getters, so a derived value
				// is written like a stored one and becomes a stored value when read back.
				sReturnString += "MOA+203:" + EdiFileHandler.ConvertFromDouble( this.PositionNetValue ) + "'";
				sReturnString += "MOA+124:" + EdiFileHandler.ConvertFromDouble( this.PositionVatValue ) + "'";

				if ( dPicePrice != 0 ) {
					sReturnString += "PRI+AAA:" + EdiFileHandler.ConvertFromDouble( dPicePrice ) + "'";
				}
				if ( dPicePriceGross != 0 ) {
					sReturnString += "PRI+AAB:" + EdiFileHandler.ConvertFromDouble( dPicePriceGross ) + "'";
				}
				if ( dPicePriceBase != 0 ) {
					sReturnString += "PRI+ABL:" + EdiFileHandler.ConvertFromDouble( dPicePriceBase ) + "'";
				}
				return sReturnString;
			}

			/// <summary>
			/// Shows the line number and the trimmed own description, such as "3. Bolt"; without a
			/// description it shows only "3. ".
			/// </summary>
			public override string ToString() {
				string desc = iLine.ToString() + ". ";
				if ( string.IsNullOrEmpty( this.sDescriptionLine1 ) == false ) {
					desc += sDescriptionLine1.TrimEnd();
				}
				return desc;
			}
			#endregion
		}
		/// <summary>
		/// EDI - Position Collection
		/// </summary>
		public class EdiLineItemCollection: CollectionBase, ICustomTypeDescriptor {

			#region Custom Type Descriptor implementierung 

			/// <summary>
			/// Stores line items in CollectionBase.List and describes itself through
			/// ICustomTypeDescriptor, so a property grid lists each item as an expandable property
			/// named #index. The type-level members forward to TypeDescriptor with noCustomTypeDesc
			/// set to true, which keeps those calls from coming back into this descriptor.
			/// </summary>
			public void Add( EdiLineItem item ) {
				List.Add( item );
			}

			public void Remove( EdiLineItem item ) {
				List.Remove( item );
			}

			public EdiLineItem this[int index] {
				get {
					return (EdiLineItem) List[index];
				}
			}

			public string GetClassName() {
				return TypeDescriptor.GetClassName(this, true );
			}
			public AttributeCollection GetAttributes() {
				return TypeDescriptor.GetAttributes(this, true );
			}
			public string GetComponentName() {
				return TypeDescriptor.GetComponentName(this, true );
			}
			public TypeConverter GetConverter() {
				return TypeDescriptor.GetConverter(this, true );
			}
			public EventDescriptor GetDefaultEvent() {
				return TypeDescriptor.GetDefaultEvent(this, true );
			}
			public PropertyDescriptor GetDefaultProperty() {
				return TypeDescriptor.GetDefaultProperty(this, true );
			}
			public object GetEditor(Type editorBaseType) {
				return TypeDescriptor.GetEditor(this, editorBaseType, true );
			}
			public EventDescriptorCollection GetEvents(Attribute[] attributes) {
				return TypeDescriptor.GetEvents(this, attributes, true );
			}
			public EventDescriptorCollection GetEvents() {
				return TypeDescriptor.GetEvents(this, true );
			}
			/// <summary>
			/// Property values belong to this collection itself, so it is what the descriptors
			/// receive as their component.
			/// </summary>
			public object GetPropertyOwner(PropertyDescriptor pd) {
				return this;
			}
			/// <summary>
			/// Attribute filters are ignored, so every item is listed whatever filter is passed.
			/// </summary>
			public PropertyDescriptorCollection GetProperties(Attribute[] attributes) {
				return this.GetProperties();
			}
			/// <summary>
			/// A fresh descriptor is built for each current index on every call, so the list
			/// follows adds and removes as long as callers ask again after changing the collection.
			/// </summary>
			public PropertyDescriptorCollection GetProperties() {
				// Create a collection object to hold property descriptors
				PropertyDescriptorCollection pds = new PropertyDescriptorCollection(null);

				// Iterate the list of line items
				for (int i = 0; i < List.Count; i++) {
					// Create a property descriptor for the line item and add to the property descriptor collection
					EdiLineItemCollectionCollectionPropertyDescriptor pd = new EdiLineItemCollectionCollectionPropertyDescriptor(this, i);
					pds.Add(pd);
				}
				// return the property descriptor collection
				return pds;
			}

			#endregion
		}
		/// <summary>
		/// Property - Description - Element für die EdiFileHandler.EdiLineItemCollection Klasse
		/// Implementierung des Custom Type Descriptorts.
		/// </summary>
		public class EdiLineItemCollectionCollectionPropertyDescriptor: PropertyDescriptor {

			#region - Deklarationen -
			/// <summary>
			/// Describes one item of an EdiLineItemCollection by index. It reads the collection at
			/// that index each time, so it reflects whatever item is there now, and indexing throws
			/// if the collection has shrunk below it.
			/// </summary>
			private EdiLineItemCollection collection = null;
			private int index = -1;
			#endregion

			/// <summary>
			/// Konstruktor
			/// </summary>
			public EdiLineItemCollectionCollectionPropertyDescriptor(EdiLineItemCollection coll, int idx)
				: base("#" + idx.ToString(), null) {
				this.collection = coll;
				this.index = idx;
			}

			#region - Implement abstract properties and methodes (override)
			public override AttributeCollection Attributes {
				get {
					return new AttributeCollection(null);
				}
			}

			public override bool CanResetValue(object component) {
				return true;
			}

			public override Type ComponentType {
				get {
					return this.collection.GetType();
				}
			}

			public override string DisplayName {
				get {
					EdiLineItem emp = this.collection[index];
					return "Position " + emp.Line.ToString();
				}
			}

			public override string Description {
				get {
					return this.DisplayName;
				}
			}

			/// <summary>
			/// The component argument is ignored, and the value comes from the captured collection.
			/// </summary>
			public override object GetValue(object component) {
				return this.collection[index];
			}

			public override bool IsReadOnly {
				get { return false; }
			}

			public override string Name {
				get { return "#" + index.ToString(); }
			}

			/// <summary>
			/// The type is that of the current item, which lets a property grid expand it through
			/// EdiLineItem's ExpandableObjectConverter.
			/// </summary>
			public override Type PropertyType {
				get { return this.collection[index].GetType(); }
			}

			public override void ResetValue(object component) {
			}

			public override bool ShouldSerializeValue(object component) {
				return true;
			}

			/// <summary>
			/// SetValue and ResetValue do nothing, so replacing or resetting an item through this
			/// descriptor leaves the collection unchanged. Editing the item's own properties still
			/// reaches it, because GetValue returns the item object itself.
			/// </summary>
			public override void SetValue(object component, object value) {
			}
			#endregion

		}
		/// <summary>
		/// Konvertiert die Datenstruktur einer EdiLineItemCollection
		/// </summary>
		class EdiLineItemCollectionConverter : ExpandableObjectConverter {
			/// <summary>
			/// Shows a collection as "count Position(en)" while ExpandableObjectConverter still
			/// provides expansion. Other values and target types go to the base converter. It is
			/// attached to EdiDocument.Positions through TypeConverterAttribute.
			/// </summary>
			public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType) {
				if (destType == typeof(string) && value is EdiLineItemCollection) {
					return DataHandler.CString( ((EdiLineItemCollection) value).Count ) + " Position(en)";

				}
				return base.ConvertTo(context, culture, value, destType);
			}
		}

		#endregion
	}
}
