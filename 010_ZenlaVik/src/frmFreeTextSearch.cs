/*
 * Runs one search text against file-attachment contents and a long list of business tables, shows
 * all hits in one grid and opens the matching editor for the row the user double-clicks. Each
 * private string property builds a SELECT that returns the same eight columns in the same order:
 * IdAuto, SourceTable, SourceField, SourceId, FilePath, FileName, SourceTable2 and Type. FillGrid
 * joins these SELECTs with UNION ALL and binds the result table to grdRecords. DisplayEntry reads
 * Type and SourceTable from the focused row to choose the editor, and reads IdAuto, SourceId and
 * SourceField to load the record. Every builder reads txtSuchfeld, radioGroupSearchKind and
 * radioGroupProcessed at the moment it is called, and writes SQL Server or MySQL syntax depending
 * on mclsAppSettings.mDatabaseType.
 */
using System;
using System.Data;
using System.ServiceProcess;
using System.Windows.Forms;

namespace ZenlaVik
{
	/// <summary>
	/// A DevExpress XtraForm with no public API other than the constructor. Everything runs from
	/// control events: search button, Enter key, grid double-click, context menu, Ctrl+F, Load and
	/// FormClosing.
	/// </summary>
	public class frmFreeTextSearch : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// The settings object passed to the constructor. It supplies the connection, both
		/// database-type members, the user id, the exception handler, the context menus and the
		/// image list. It is assigned once and then used everywhere, including in Dispose, so it
		/// has to be non-null from construction onward.
		/// </summary>
		private AppSettings mclsAppSettings;
		/// <summary>
		/// CheckService sets this to true when it finds the filter service in the Running state.
		/// Nothing in this form ever sets it back to false.
		/// </summary>
		private bool boIsServiceRunning = false;

		/// <summary>
		/// The open start of a SQL Server CONVERT call. Callers add the column name and the closing
		/// parenthesis, so sIdAutoMsSql + " ID)" gives "CONVERT(varchar(50),  ID)". The MySQL
		/// branches replace the whole expression with CAST(... AS char), so this text only reaches
		/// the query for the other database types.
		/// </summary>
		private string sIdAutoMsSql = "CONVERT(varchar(50), ";

		#region "Construktor"

		/// <summary>
		/// The settings object must be usable before anything else happens, because it is applied
		/// to the form before InitializeComponent creates the controls and again after it.
		/// </summary>
		public frmFreeTextSearch(AppSettings clsX)
		{
			mclsAppSettings = clsX;
			// SetFormValues runs on the form before its controls exist. SetupForm runs only after
			// InitializeComponent, so it sees the complete control tree. Moving SetupForm above
			// InitializeComponent would hand it an empty form.
			mclsAppSettings.SetFormValues(this);
			InitializeComponent();
			mclsAppSettings.SetupForm(this);

			// The window icon is made from one entry of mclsAppSettings.ImageList16, selected by a
			// fixed index and converted to an icon by the graphics helper.
			this.Icon = AlneZo.GraphicsHelper.GetIconFromImage(SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 51));
		}

		#endregion


		#region "Properties"

		/// <summary>
		/// SQL für die Volltextsuch Tabelle
		/// </summary>
		private string SQLSelectFulltext
		{
			// Attachment branch of the union. It returns only the SELECT and FROM part; FillGrid
			// appends SQLWhereFulltext directly after it, so the trailing space of the FROM clause
			// is needed.
			get
			{
				// IdAuto is converted to text so that this branch matches the other union
				// branches, which also produce text IDs. On SQL Server this yields "SELECT
				// CONVERT(varchar(50),  IdAuto) AS IdAuto".
				string strSql = "SELECT " + sIdAutoMsSql + " IdAuto) AS IdAuto";
				if (mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.MySql)
				{
					// MySQL overwrites the whole prefix with a CAST to char, so the CONVERT text
					// from sIdAutoMsSql never reaches a MySQL query.
					strSql = "SELECT CAST(IdAuto AS char) AS IdAuto";
				}
				// The CASE turns the stored SourceTable name into a German label for the Tabelle
				// column, and any name not listed becomes 'Unbekannt'. The constant Type 'Externes
				// Dokument' is the value DisplayEntry tests to open the row as a file attachment
				// instead of a table record.
				return strSql + ", SourceTable, SourceField, SourceId, FilePath, FileName, CASE SourceTable WHEN 'tblAdress' THEN 'Adressen' WHEN 'tblObject_Details' THEN 'Objekte/Anlagen' WHEN 'tblDocs' THEN 'Dokumente' WHEN 'tblArticles' THEN 'Artikel' WHEN 'tblInstruments' THEN 'Geräte' WHEN 'tblAdress_History' THEN 'Aktivitäten' WHEN 'tblVouchers' THEN 'Buchungen' WHEN 'tblEmployees' THEN 'Mitarbeiter' WHEN 'tblEmployees_WorkingTimes' THEN 'Arbeitszeiten' WHEN 'tblLogBook_Driver' THEN 'Fahrtenbuch' WHEN 'tblPrivacy_Request' THEN 'Auskunftsanfrage' WHEN 'tblInstruments_Movements' THEN 'Geräteverleih' WHEN 'tblComplaint' THEN 'Reklamationen' ELSE 'Unbekannt' END AS SourceTable2, 'Externes Dokument' as Type FROM tblFileAttachments ";
			}
		}

		/// <summary>
		/// WHERE-Bedingung für die Volltextsuch Tabelle
		/// </summary>
		private string SQLWhereFulltext
		{
			// Builds the WHERE clause for the attachment branch. Only MsSql and MySql produce
			// text; for any other database type the result is an empty string, and the attachment
			// SELECT then has no condition.
			get
			{
				// nResult collects the full-text condition. nWhereFilesname collects a parallel
				// chain of FileName LIKE tests, which is ORed onto the full-text condition at the
				// end.
				string nResult = "";
				string nWhereFilesname = "";

				if (mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.MsSql)
				{
					nResult = "WHERE CONTAINS(Details,'";
					// The trimmed text goes through EscapeLikeValue and is split on single spaces.
					// Two spaces in a row leave an empty element in the array; the IsNullOrEmpty
					// check below skips it without writing anything.
					string[] sSuchbegriffe = ZallaFen.TableHandler.EscapeLikeValue(this.txtSuchfeld.Text.Trim()).Split(' ');
					for (int i = 0; i < sSuchbegriffe.Length; i++)
					{
						if (!String.IsNullOrEmpty(sSuchbegriffe[i]))
						{
							// Each term becomes a quoted wildcard phrase inside CONTAINS and a
							// '%term%' LIKE test on FileName. Because the same escaped term is
							// used for both, the file name can match even when the indexed content
							// does not.
							nResult += "\"*" + sSuchbegriffe[i] + "*\" ";
							nWhereFilesname += " FileName LIKE '%" + sSuchbegriffe[i] + "%' ";
							// The connector comes from the Value of the selected radio item,
							// either the string "AND" or the string "OR". It is added after every
							// written term except the last array element. For "foo bar" in AND
							// mode this produces: WHERE CONTAINS(Details,'"*foo*" AND "*bar*" ')
							// OR ( FileName LIKE '%foo%' AND  FileName LIKE '%bar%' ).
							if (i < sSuchbegriffe.Length - 1)
							{
								nResult += ((string)this.radioGroupSearchKind.Properties.Items[this.radioGroupSearchKind.SelectedIndex].Value) + " ";
								nWhereFilesname += ((string)this.radioGroupSearchKind.Properties.Items[this.radioGroupSearchKind.SelectedIndex].Value) + " ";
							}
						}
					}

					// Closes the quoted CONTAINS argument and the call. If every element was
					// empty, for example a text of spaces only, the argument stays empty and no
					// file-name clause follows.
					nResult += "')";
					if (!String.IsNullOrEmpty(nWhereFilesname))
					{
						// The parentheses group the LIKE chain, so its internal AND/OR binds
						// before the outer OR. A row matches either by content or by file name.
						nResult += " OR (" + nWhereFilesname + ")";
					}
				}
				else if (mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.MySql)
				{
					// The MySQL branch uses MATCH ... AGAINST in boolean mode over the same
					// Details column, and builds the same FileName LIKE chain alongside it.
					nResult = "WHERE MATCH(Details) AGAINST ('";
					string[] nSuchbegriffe = ZallaFen.TableHandler.EscapeLikeValue(this.txtSuchfeld.Text.Trim()).Split(' ');

					for (int i = 0; i < nSuchbegriffe.Length; i++)
					{
						if (!String.IsNullOrEmpty(nSuchbegriffe[i]))
						{
							// In AND mode every term is written as "+term", which boolean mode
							// treats as required. In OR mode each "+term" is wrapped in its own
							// parentheses; a bare group has no leading operator, so a row only
							// needs to satisfy one of the groups. For "foo bar" this gives '+foo
							// +bar' in AND mode and '(+foo) (+bar)' in OR mode.
							if (((string)this.radioGroupSearchKind.Properties.Items[this.radioGroupSearchKind.SelectedIndex].Value).ToString() == "OR")
							{
								nResult += "(+" + nSuchbegriffe[i] + ")";
							}
							else
							{
								nResult += "+" + nSuchbegriffe[i];
							}
							
							// Unlike the SQL Server branch, here the connector goes in front of
							// each term from index 1 onward. The check is on the array position,
							// not on whether an earlier term was actually written.
							if (i > 0)
							{
								nWhereFilesname += ((string)this.radioGroupSearchKind.Properties.Items[this.radioGroupSearchKind.SelectedIndex].Value).ToString() + " ";
							}
							nWhereFilesname += " FileName LIKE '%" + nSuchbegriffe[i] + "%' ";
							// Spaces separate the terms inside AGAINST. The space is skipped after
							// the last array element, so the closing quote follows the final term
							// directly.
							if (i < nSuchbegriffe.Length - 1)
							{
								nResult += " ";
							}
						}
					}

					// Closes the AGAINST string and sets boolean mode. The LIKE chain is then ORed
					// on in the same way as for SQL Server.
					nResult += "' in boolean mode)";
					if (!String.IsNullOrEmpty(nWhereFilesname))
					{
						nResult += " OR (" + nWhereFilesname + ")";
					}
				}

				return nResult;
			}
		}

		/// <summary>
		/// SQL für die Adressen Tabelle
		/// </summary>
		private string SQLSelectAdress
		{
			// Address branch. It is the template that all record branches below follow: an ID
			// expression per dialect, a list of searchable columns joined into one text
			// expression, then an AND or OR condition from SQLSearchHelper, and optionally a
			// filter chosen by radioGroupProcessed.
			get
			{
				// SQL Server defaults. IDs are converted with CONVERT, and columns are joined with
				// " + " string concatenation. MySQL swaps both: CAST for IDs and ", " as the
				// separator, because the column list is later wrapped in CONCAT.
				string nIdField = this.sIdAutoMsSql + " ID)";
				string nSeperator = " + ";
				string nSql = "WHERE ";

				if (mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.MySql)
				{
					nIdField = "CAST(ID AS char)";
					nSeperator = ", ";
				}

				// SourceField and FilePath are empty here. IdAuto and SourceId both carry the
				// address ID, and DisplayEntry passes IdAuto to the address form. FileName shows
				// CompanyName1, and Type 'Datensatz' sends the row into DisplayEntry's switch on
				// 'tblAdress'.
				string strSql = "SELECT " + nIdField + " AS IdAuto, 'tblAdress' AS SourceTable, '' AS SourceField," + nIdField + " AS SourceId, '' AS FilePath, CompanyName1 AS FileName, 'Adressen' AS SourceTable2, 'Datensatz' as Type FROM tblAdress ";
				// The raw box text is escaped but not trimmed here, unlike in SQLWhereFulltext.
				// SQLSearchHelper receives it exactly as typed, leading and trailing spaces
				// included.
				string strCombine = ZallaFen.TableHandler.EscapeLikeValue(this.txtSuchfeld.Text);

				// Every searched column goes through ISNULLCondition with the database type. Some
				// calls pass an extra number as a fourth argument, which is forwarded unchanged.
				// The pieces are chained with nSeperator into one text expression that is searched
				// as a whole.
				string strIsNULL = ZallaFen.SQLSearchHelper.ISNULLCondition("CompanyName1", mclsAppSettings.mDatabaseType, true);

				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("CompanyName2", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("Matchcode", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("Street", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("Zip", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("City", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("Homepage", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("Notice", mclsAppSettings.mDatabaseType, true, 250);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("DisplayMessage", mclsAppSettings.mDatabaseType, true, 200);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("Phone", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("Phone2", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("CellPhone", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("Email", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("FreeTextField1", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("FreeTextField2", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("FreeTextField3", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("FreeTextField4", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("FreeTextField5", mclsAppSettings.mDatabaseType, true);

				if (mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.MySql)
				{
					// On MySQL the comma-separated list only becomes a single expression once it
					// is wrapped in CONCAT. For two columns the SQL Server form is a + b, and the
					// MySQL form is CONCAT(a, b).
					strIsNULL = "CONCAT(" + strIsNULL + ")";
				}

				// The selected radio item value is the literal string "AND" or "OR". Any value
				// other than "AND" takes the OR path.
				if (((string)this.radioGroupSearchKind.Properties.Items[this.radioGroupSearchKind.SelectedIndex].Value).ToString() == "AND")
				{
					nSql += ZallaFen.SQLSearchHelper.ANDCondition(strCombine, strIsNULL);
				}
				else
				{
					nSql += ZallaFen.SQLSearchHelper.ORCondition(strCombine, strIsNULL);
				}

				// EditValue holds a double, 0.0, 1.0 or 2.0, from the radio items; CInt turns it
				// into the switch key. Value 1 restricts to IsObstructed true, value 2 to false,
				// and 0 or any other value adds no filter.
				switch (ZallaFen.DataHandler.CInt(this.radioGroupProcessed.EditValue))
				{
					case 1:
						// CSqlBool writes the boolean literal for the database type. It reads the
						// DatabaseType member, while the dialect checks above read mDatabaseType.
						nSql += " AND IsObstructed=" + ZallaFen.DataHandler.CSqlBool(true, mclsAppSettings.DatabaseType);
						break;
					case 2:
						nSql += " AND IsObstructed=" + ZallaFen.DataHandler.CSqlBool(false, mclsAppSettings.DatabaseType);
						break;
				}

				// strSql ends in a space after the table name, so the result reads "... FROM
				// tblAdress WHERE <condition>[ AND IsObstructed=...]".
				return (strSql + nSql);
			}
		}

		/// <summary>
		/// SQL für die Adressen Ansprechpartner Tabelle
		/// </summary>
		private string SQLSelectAdressContacts
		{
			// Contact-person branch. It has no radioGroupProcessed switch, so the processed filter
			// never narrows contact hits.
			get
			{
				string nIdField = this.sIdAutoMsSql + " IdAuto)";
				// The display name is "Surname Forename". SQL Server joins the parts with +, and
				// MySQL needs CONCAT for the same result.
				string nContactName = "(Surname + ' ' + Forename)";
				string nSql = "WHERE ";
				string nSeperator = " + ";

				if (mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.MySql)
				{
					nIdField = "CAST(IdAuto AS char)";
					nContactName = "CONCAT(Surname,' ',Forename)";
					nSeperator = ", ";
				}

				// SourceField carries the parent IdAdress. DisplayEntry uses it to load the
				// address, and uses IdAuto to select the contact node inside the address details
				// form.
				string strSql = "SELECT " + nIdField + " AS IdAuto, 'tblAdress_Contacts' AS SourceTable, IdAdress AS SourceField," + nIdField + " AS SourceId, '' AS FilePath, " + nContactName + " AS FileName, 'Ansprechpartner' AS SourceTable2, 'Datensatz' as Type FROM tblAdress_Contacts ";
				string strCombine = ZallaFen.TableHandler.EscapeLikeValue(this.txtSuchfeld.Text);

				string strIsNULL = ZallaFen.SQLSearchHelper.ISNULLCondition("CompanyName1", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("CompanyName2", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("Surname", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("Forename", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("Street", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("Zip", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("ZipPrivat", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("City", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("CityPrivat", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("Role", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("eMailBusiness", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("eMailPrivat", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("FaxBusiness", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("PhoneBusiness", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("PhonePrivat", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("CellPhoneBusiness", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("CellPhonePrivat", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("Title", mclsAppSettings.mDatabaseType, true);

				if (mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.MySql)
				{
					strIsNULL = "CONCAT(" + strIsNULL + ")";
				}

				if (((string)this.radioGroupSearchKind.Properties.Items[this.radioGroupSearchKind.SelectedIndex].Value).ToString() == "AND")
				{
					nSql += ZallaFen.SQLSearchHelper.ANDCondition(strCombine, strIsNULL);
				}
				else
				{
					nSql += ZallaFen.SQLSearchHelper.ORCondition(strCombine, strIsNULL);
				}

				return (strSql + nSql);
			}
		}

		/// <summary>
		/// SQL für die Artikel Tabelle
		/// </summary>
		private string SQLSelectArticles
		{
			// Article branch. Besides the text columns it searches the ID column itself, so typing
			// an article number finds the article. It uses the same IsObstructed filter as
			// addresses.
			get
			{
				string nIdField = this.sIdAutoMsSql + " ID)";
				string nSql = "WHERE ";
				string nSeperator = " + ";

				if (mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.MySql)
				{
					nIdField = "CAST(ID AS char)";
					nSeperator = ", ";
				}

				// Both IdAuto and SourceId are the article ID as text, and DisplayEntry hands
				// IdAuto to frmArticles.
				string strSql = "SELECT " + nIdField + " AS IdAuto, 'tblArticles' AS SourceTable, '' AS SourceField," + nIdField + " AS SourceId, '' AS FilePath, DescriptionLine1 AS FileName, 'Artikel' AS SourceTable2, 'Datensatz' as Type FROM tblArticles ";
				string strCombine = ZallaFen.TableHandler.EscapeLikeValue(this.txtSuchfeld.Text);

				string strIsNULL = ZallaFen.SQLSearchHelper.ISNULLCondition("DescriptionLine1", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("DescriptionLine2", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("ID", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("Matchcode", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("EAN", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("EAN2", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("DescriptionDetails", mclsAppSettings.mDatabaseType, true, 250);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("FreeTextField1", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("FreeTextField2", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("FreeTextField3", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("FreeTextField4", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("FreeTextField5", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("RemarkSale", mclsAppSettings.mDatabaseType, true, 250);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("RemarkPurchase", mclsAppSettings.mDatabaseType, true, 250);
				
				if (mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.MySql)
				{
					strIsNULL = "CONCAT(" + strIsNULL + ")";
				}

				if (((string)this.radioGroupSearchKind.Properties.Items[this.radioGroupSearchKind.SelectedIndex].Value).ToString() == "AND")
				{
					nSql += ZallaFen.SQLSearchHelper.ANDCondition(strCombine, strIsNULL);
				}
				else
				{
					nSql += ZallaFen.SQLSearchHelper.ORCondition(strCombine, strIsNULL);
				}

				switch (ZallaFen.DataHandler.CInt(this.radioGroupProcessed.EditValue))
				{
					case 1:
						nSql += " AND IsObstructed=" + ZallaFen.DataHandler.CSqlBool(true, mclsAppSettings.DatabaseType);
						break;
					case 2:
						nSql += " AND IsObstructed=" + ZallaFen.DataHandler.CSqlBool(false, mclsAppSettings.DatabaseType);
						break;
				}

				return (strSql + nSql);
			}
		}

		/// <summary>
		/// SQL für die Räume Tabelle
		/// </summary>
		private string SQLSelectRooms
		{
			// Room branch. It searches description and free-text columns and ignores
			// radioGroupProcessed.
			get
			{
				string nIdField = this.sIdAutoMsSql + " ID)";
				string nSql = "WHERE ";
				string nSeperator = " + ";

				if (mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.MySql)
				{
					nIdField = "CAST(ID AS char)";
					nSeperator = ", ";
				}

				string strSql = "SELECT " + nIdField + " AS IdAuto, 'tblRooms' AS SourceTable, '' AS SourceField," + nIdField + " AS SourceId, '' AS FilePath, DescriptionLine1 AS FileName, 'Räume' AS SourceTable2, 'Datensatz' as Type FROM tblRooms ";
				string strCombine = ZallaFen.TableHandler.EscapeLikeValue(this.txtSuchfeld.Text);

				string strIsNULL = ZallaFen.SQLSearchHelper.ISNULLCondition("DescriptionLine1", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("DescriptionLine2", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("DescriptionDetails", mclsAppSettings.mDatabaseType, true, 250);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("FreeTextField1", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("FreeTextField2", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("FreeTextField3", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("FreeTextField4", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("FreeTextField5", mclsAppSettings.mDatabaseType, true);

				if (mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.MySql)
				{
					strIsNULL = "CONCAT(" + strIsNULL + ")";
				}

				if (((string)this.radioGroupSearchKind.Properties.Items[this.radioGroupSearchKind.SelectedIndex].Value).ToString() == "AND")
				{
					nSql += ZallaFen.SQLSearchHelper.ANDCondition(strCombine, strIsNULL);
				}
				else
				{
					nSql += ZallaFen.SQLSearchHelper.ORCondition(strCombine, strIsNULL);
				}

				return (strSql + nSql);
			}
		}

		/// <summary>
		/// SQL für die Fahrzeug Tabelle
		/// </summary>
		private string SQLSelectCars
		{
			// Car branch. It searches the names, Remark and Model, and ignores
			// radioGroupProcessed.
			get
			{
				string nIdField = this.sIdAutoMsSql + " ID)";
				string nSql = "WHERE ";
				string nSeperator = " + ";

				if (mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.MySql)
				{
					nIdField = "CAST(ID AS char)";
					nSeperator = ", ";
				}

				string strSql = "SELECT " + nIdField + " AS IdAuto, 'tblCars' AS SourceTable, '' AS SourceField," + nIdField + " AS SourceId, '' AS FilePath, CarName1 AS FileName, 'Fahrzeuge' AS SourceTable2, 'Datensatz' as Type FROM tblCars ";
				string strCombine = ZallaFen.TableHandler.EscapeLikeValue(this.txtSuchfeld.Text);

				string strIsNULL = ZallaFen.SQLSearchHelper.ISNULLCondition("CarName1", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("CarName2", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("Remark", mclsAppSettings.mDatabaseType, true, 250);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("Model", mclsAppSettings.mDatabaseType, true);

				if (mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.MySql)
				{
					strIsNULL = "CONCAT(" + strIsNULL + ")";
				}

				if (((string)this.radioGroupSearchKind.Properties.Items[this.radioGroupSearchKind.SelectedIndex].Value).ToString() == "AND")
				{
					nSql += ZallaFen.SQLSearchHelper.ANDCondition(strCombine, strIsNULL);
				}
				else
				{
					nSql += ZallaFen.SQLSearchHelper.ORCondition(strCombine, strIsNULL);
				}

				return (strSql + nSql);
			}
		}

		/// <summary>
		/// SQL für die Seriennummern Tabelle
		/// </summary>
		private string SQLSelectSerialnumbers
		{
			// Serial-number branch. It needs no ID conversion variable, because IdArticle is
			// selected as it is for both IdAuto and SourceId.
			get
			{
				string nSql = "WHERE ";
				string nSeperator = " + ";

				if (mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.MySql)
				{
					nSeperator = ", ";
				}

				// Each hit points to its article: DisplayEntry reads SourceId, loads the article
				// and opens the article details. FileName shows the serial number itself.
				string strSql = "SELECT IdArticle AS IdAuto, 'tblArticles_Serialnumbers' AS SourceTable, '' AS SourceField,IdArticle AS SourceId, '' AS FilePath, Serialnumber AS FileName, 'Seriennummer' AS SourceTable2, 'Datensatz' as Type FROM tblArticles_Serialnumbers ";
				string strCombine = ZallaFen.TableHandler.EscapeLikeValue(this.txtSuchfeld.Text);

				string strIsNULL = ZallaFen.SQLSearchHelper.ISNULLCondition("Serialnumber", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("DescriptionPurchase", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("DescriptionSale", mclsAppSettings.mDatabaseType, true);

				if (mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.MySql)
				{
					strIsNULL = "CONCAT(" + strIsNULL + ")";
				}

				if (((string)this.radioGroupSearchKind.Properties.Items[this.radioGroupSearchKind.SelectedIndex].Value).ToString() == "AND")
				{
					nSql += ZallaFen.SQLSearchHelper.ANDCondition(strCombine, strIsNULL);
				}
				else
				{
					nSql += ZallaFen.SQLSearchHelper.ORCondition(strCombine, strIsNULL);
				}

				return (strSql + nSql);
			}
		}

		/// <summary>
		/// SQL für die Mitarbeiter Tabelle
		/// </summary>
		private string SQLSelectEmployees
		{
			// Employee branch. The processed filter maps value 1 to InActive true and value 2 to
			// InActive false.
			get
			{
				string nIdField = this.sIdAutoMsSql + " ID)";
				string nEmployeeName = "(Surname + ' ' + Forename)";
				string nSql = "WHERE ";
				string nSeperator = " + ";

				if (mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.MySql)
				{
					nIdField = "CAST(ID AS char)";
					nEmployeeName = "CONCAT(Surname,' ',Forename)";
					nSeperator = ", ";
				}

				// FileName shows "Surname Forename", built in the same dialect-dependent way as
				// the contact name.
				string strSql = "SELECT " + nIdField + " AS IdAuto, 'tblEmployees' AS SourceTable, '' AS SourceField," + nIdField + " AS SourceId, '' AS FilePath, " + nEmployeeName + " AS FileName, 'Mitarbeiter' AS SourceTable2, 'Datensatz' as Type FROM tblEmployees ";
				string strCombine = ZallaFen.TableHandler.EscapeLikeValue(this.txtSuchfeld.Text);

				string strIsNULL = ZallaFen.SQLSearchHelper.ISNULLCondition("Surname", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("Forename", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("Street", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("Zip", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("City", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("Notice", mclsAppSettings.mDatabaseType, true, 250);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("PhoneBusiness", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("PhonePrivate", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("CellPhoneBusiness", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("CellPhonePrivat", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("eMailBusiness", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("eMailPrivat", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("Sender", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("Location", mclsAppSettings.mDatabaseType, true);

				if (mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.MySql)
				{
					strIsNULL = "CONCAT(" + strIsNULL + ")";
				}

				if (((string)this.radioGroupSearchKind.Properties.Items[this.radioGroupSearchKind.SelectedIndex].Value).ToString() == "AND")
				{
					nSql += ZallaFen.SQLSearchHelper.ANDCondition(strCombine, strIsNULL);
				}
				else
				{
					nSql += ZallaFen.SQLSearchHelper.ORCondition(strCombine, strIsNULL);
				}

				switch (ZallaFen.DataHandler.CInt(this.radioGroupProcessed.EditValue))
				{
					case 1:
						nSql += " AND InActive=" + ZallaFen.DataHandler.CSqlBool(true, mclsAppSettings.DatabaseType);
						break;
					case 2:
						nSql += " AND InActive=" + ZallaFen.DataHandler.CSqlBool(false, mclsAppSettings.DatabaseType);
						break;
				}

				return (strSql + nSql);
			}
		}

		/// <summary>
		/// SQL für die Termine Tabelle
		/// </summary>
		private string SQLSelectAppointments
		{
			// Appointment branch. It searches subject, location, remark and ReferToIdDoc, and the
			// processed filter maps to IsProcessed.
			get
			{
				string nIdField = this.sIdAutoMsSql + " ID)";
				string nSql = "WHERE ";
				string nSeperator = " + ";

				if (mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.MySql)
				{
					nIdField = "CAST(ID AS char)";
					nSeperator = ", ";
				}

				string strSql = "SELECT " + nIdField + " AS IdAuto, 'tblAppointments' AS SourceTable, '' AS SourceField," + nIdField + " AS SourceId, '' AS FilePath, Subject AS FileName, 'Termine' AS SourceTable2, 'Datensatz' as Type FROM tblAppointments ";
				string strCombine = ZallaFen.TableHandler.EscapeLikeValue(this.txtSuchfeld.Text);

				string strIsNULL = ZallaFen.SQLSearchHelper.ISNULLCondition("Subject", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("Location", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("Remark", mclsAppSettings.mDatabaseType, true, 250);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("ReferToIdDoc", mclsAppSettings.mDatabaseType, true);

				if (mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.MySql)
				{
					strIsNULL = "CONCAT(" + strIsNULL + ")";
				}

				if (((string)this.radioGroupSearchKind.Properties.Items[this.radioGroupSearchKind.SelectedIndex].Value).ToString() == "AND")
				{
					nSql += ZallaFen.SQLSearchHelper.ANDCondition(strCombine, strIsNULL);
				}
				else
				{
					nSql += ZallaFen.SQLSearchHelper.ORCondition(strCombine, strIsNULL);
				}

				switch (ZallaFen.DataHandler.CInt(this.radioGroupProcessed.EditValue))
				{
					case 1:
						nSql += " AND IsProcessed=" + ZallaFen.DataHandler.CSqlBool(true, mclsAppSettings.DatabaseType);
						break;
					case 2:
						nSql += " AND IsProcessed=" + ZallaFen.DataHandler.CSqlBool(false, mclsAppSettings.DatabaseType);
						break;
				}

				return (strSql + nSql);
			}
		}

		/// <summary>
		/// SQL für die Reklamationen Table
		/// </summary>
		private string SQLSelectComplaints
		{
			// Complaint branch. The LEFT JOIN brings in the action rows, so one complaint is hit
			// once per matching action row; SELECT DISTINCT collapses those to one result per
			// complaint.
			get
			{
				string nIdField = this.sIdAutoMsSql + " C.IdComplaint)";
				string nSql = "WHERE ";
				string nSeperator = " + ";

				if (mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.MySql)
				{
					nIdField = "CAST(C.IdComplaint AS char)";
					nSeperator = ", ";
				}

				string strSql = "SELECT DISTINCT " + nIdField + " AS IdAuto, 'tblComplaint' AS SourceTable, '' AS SourceField," + nIdField + " AS SourceId, '' AS FilePath, ComplaintNumber AS FileName, 'Reklamationen' AS SourceTable2, 'Datensatz' as Type FROM tblComplaint AS C LEFT JOIN tblComplaint_Action AS A ON C.IdComplaint = A.IdComplaint ";
				string strCombine = ZallaFen.TableHandler.EscapeLikeValue(this.txtSuchfeld.Text);

				string strIsNULL = ZallaFen.SQLSearchHelper.ISNULLCondition("ComplaintNumber", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("InspectionNumber", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("CauseOfFailure", mclsAppSettings.mDatabaseType, true, 250);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("ErrorDescription", mclsAppSettings.mDatabaseType, true, 250);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("TeamSuccess", mclsAppSettings.mDatabaseType, true, 250);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("ReferToIdDoc", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("Description", mclsAppSettings.mDatabaseType, true, 250);

				if (mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.MySql)
				{
					strIsNULL = "CONCAT(" + strIsNULL + ")";
				}

				if (((string)this.radioGroupSearchKind.Properties.Items[this.radioGroupSearchKind.SelectedIndex].Value).ToString() == "AND")
				{
					nSql += ZallaFen.SQLSearchHelper.ANDCondition(strCombine, strIsNULL);
				}
				else
				{
					nSql += ZallaFen.SQLSearchHelper.ORCondition(strCombine, strIsNULL);
				}

				// Here the processed filter tests the end date instead of a flag. Value 1 keeps
				// complaints with C.EndDate set, and value 2 keeps open ones where it is NULL.
				switch (ZallaFen.DataHandler.CInt(this.radioGroupProcessed.EditValue))
				{
					case 1:
						nSql += " AND C.EndDate IS NOT NULL";
						break;
					case 2:
						nSql += " AND C.EndDate IS NULL";
						break;
				}

				return (strSql + nSql);
			}
		}

		/// <summary>
		/// SQL für die Aktivtäten Tabelle
		/// </summary>
		private string SQLSelectActivities
		{
			// Activity branch. Its SQL Server ID expression is written out in full, with the same
			// text that sIdAutoMsSql would produce, because it needs the H alias.
			get
			{
				string nIdField = "CONVERT(varchar(50), H.ID)";
				string nSql = "WHERE ";
				string nSeperator = " + ";

				if (mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.MySql)
				{
					nIdField = "CAST(H.ID AS char)";
					nSeperator = ", ";
				}

				// The LEFT JOIN to tblAdress keeps activities that have no matching address, and
				// still lets the company names of the linked address count as a match.
				string strSql = "SELECT " + nIdField + " AS IdAuto, 'tblAdress_History' AS SourceTable, '' AS SourceField," + nIdField + " AS SourceId, '' AS FilePath, H.Subject AS FileName, 'Aktivitäten' AS SourceTable2, 'Datensatz' as Type FROM tblAdress_History AS H LEFT JOIN tblAdress AS A ON H.IdAdress = A.ID ";
				string strCombine = ZallaFen.TableHandler.EscapeLikeValue(this.txtSuchfeld.Text);

				string strIsNULL = ZallaFen.SQLSearchHelper.ISNULLCondition("H.Subject", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("H.Report", mclsAppSettings.mDatabaseType, true, 250);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("H.ReferToIdDoc", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("A.CompanyName1", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("A.CompanyName2", mclsAppSettings.mDatabaseType, true);

				if (mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.MySql)
				{
					strIsNULL = "CONCAT(" + strIsNULL + ")";
				}

				if (((string)this.radioGroupSearchKind.Properties.Items[this.radioGroupSearchKind.SelectedIndex].Value).ToString() == "AND")
				{
					nSql += ZallaFen.SQLSearchHelper.ANDCondition(strCombine, strIsNULL);
				}
				else
				{
					nSql += ZallaFen.SQLSearchHelper.ORCondition(strCombine, strIsNULL);
				}

				switch (ZallaFen.DataHandler.CInt(this.radioGroupProcessed.EditValue))
				{
					case 1:
						nSql += " AND IsCompletelyProcessed=" + ZallaFen.DataHandler.CSqlBool(true, mclsAppSettings.DatabaseType);
						break;
					case 2:
						nSql += " AND IsCompletelyProcessed=" + ZallaFen.DataHandler.CSqlBool(false, mclsAppSettings.DatabaseType);
						break;
				}

				return (strSql + nSql);
			}
		}

		/// <summary>
		/// SQL für die Zeiterfassung Tabelle
		/// </summary>
		private string SQLSelectWorkingTimes
		{
			get
			{
				// Working-time branch. The INNER JOIN drops working times whose IdEmployee has no
				// employee row.
				string nIdField = this.sIdAutoMsSql + " IdAuto)";
				string nArbeitsbeschreibung = "(E.Surname + ' ' + E.Forename)";
				string nSql = "WHERE ";
				string nSeperator = " + ";

				if (mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.MySql)
				{
					nIdField = "CAST(IdAuto AS char)";
					nArbeitsbeschreibung = "CONCAT(E.Surname,' ',E.Forename)";
					nSeperator = ", ";
				}

				string strSql = "SELECT " + nIdField + " AS IdAuto, 'tblEmployees_WorkingTimes' AS SourceTable, '' AS SourceField," + nIdField + " AS SourceId, '' AS FilePath, " + nArbeitsbeschreibung + " AS FileName, 'Arbeitszeiten' AS SourceTable2, 'Datensatz' as Type FROM tblEmployees_WorkingTimes AS W INNER JOIN tblEmployees AS E ON E.ID = W.IdEmployee ";
				string strCombine = ZallaFen.TableHandler.EscapeLikeValue(this.txtSuchfeld.Text);

				// Apart from WorkingDescription, all searched columns belong to the employee. A
				// name or address match therefore returns every working time of that employee.
				string strIsNULL = ZallaFen.SQLSearchHelper.ISNULLCondition("W.WorkingDescription", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("E.Surname", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("E.Forename", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("E.Street", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("E.Zip", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("E.City", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("E.Notice", mclsAppSettings.mDatabaseType, true, 250);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("E.PhoneBusiness", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("E.PhonePrivate", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("E.CellPhoneBusiness", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("E.CellPhonePrivat", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("E.eMailBusiness", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("E.eMailPrivat", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("E.Sender", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("E.Location", mclsAppSettings.mDatabaseType, true);

				if (mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.MySql)
				{
					strIsNULL = "CONCAT(" + strIsNULL + ")";
				}

				if (((string)this.radioGroupSearchKind.Properties.Items[this.radioGroupSearchKind.SelectedIndex].Value).ToString() == "AND")
				{
					nSql += ZallaFen.SQLSearchHelper.ANDCondition(strCombine, strIsNULL);
				}
				else
				{
					nSql += ZallaFen.SQLSearchHelper.ORCondition(strCombine, strIsNULL);
				}

				switch (ZallaFen.DataHandler.CInt(this.radioGroupProcessed.EditValue))
				{
					case 1:
						nSql += " AND IsCompletelyProcessed=" + ZallaFen.DataHandler.CSqlBool(true, mclsAppSettings.DatabaseType);
						break;
					case 2:
						nSql += " AND IsCompletelyProcessed=" + ZallaFen.DataHandler.CSqlBool(false, mclsAppSettings.DatabaseType);
						break;
				}

				return (strSql + nSql);
			}
		}

		/// <summary>
		/// SQL für die Objekte Tabelle
		/// </summary>
		private string SQLSelectObjects
		{
			get
			{
				// Object branch. CONVERT(varchar, ...) is used here without a length. IdAuto
				// carries the detail line D.Line and SourceId carries the object O.IdDoc, which is
				// the pair DisplayEntry needs to load the object and then its line.
				string nIdField = "CONVERT(varchar, O.IdDoc)";
				string nIdField2 = "CONVERT(varchar, D.Line)";
				string nSql = "WHERE ";
				string nSeperator = " + ";

				if (mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.MySql)
				{
					nIdField = "CAST(O.IdDoc AS char)";
					nIdField2 = "CAST(D.Line AS char)";
					nSeperator = ", ";
				}

				// The join uses all three keys, IdDoc, IdDocType and IdCompany, so detail lines of
				// another document type or company cannot attach to an object. The SourceTable
				// literal 'tblObjects_Details' is the exact case label in DisplayEntry.
				string strSql = "SELECT " + nIdField2 + " AS IdAuto, 'tblObjects_Details' AS SourceTable, '' AS SourceField," + nIdField + " AS SourceId, '' AS FilePath, Description AS FileName, 'Objekte/Anlagen' AS SourceTable2, 'Datensatz' as Type FROM tblObjects O INNER JOIN tblObjects_Details D ON (O.IdDoc = D.IdDoc) AND (O.IdDocType = D.IdDocType) AND (O.IdCompany = D.IdCompany) ";
				string strCombine = ZallaFen.TableHandler.EscapeLikeValue(this.txtSuchfeld.Text);

				// Unqualified names such as ObjectNumber or Producer are resolved by the database
				// against the joined tables. Remark, FreeTextField and TextField are qualified,
				// because they are written with the O or D prefix in both tables.
				string strIsNULL = ZallaFen.SQLSearchHelper.ISNULLCondition("ObjectNumber", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("ObjectName", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("Description", mclsAppSettings.mDatabaseType, true, 250);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("SerialNumber", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("Producer", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("Supplier", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("Type", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("O.Remark", mclsAppSettings.mDatabaseType, true, 250);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("D.Remark", mclsAppSettings.mDatabaseType, true, 250);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("ContactName", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("ContactPhone", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("ContactCellPhone", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("LocationAdress1", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("LocationAdress2", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("LocationStreet", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("LocationZip", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("LocationCity", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("O.FreeTextField1", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("O.FreeTextField2", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("O.FreeTextField3", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("O.FreeTextField4", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("O.FreeTextField5", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("D.TextField1", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("D.TextField2", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("D.TextField3", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("D.TextField4", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("D.TextField5", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("MaintenanceRemark", mclsAppSettings.mDatabaseType, true, 250);

				if (mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.MySql)
				{
					strIsNULL = "CONCAT(" + strIsNULL + ")";
				}

				if (((string)this.radioGroupSearchKind.Properties.Items[this.radioGroupSearchKind.SelectedIndex].Value).ToString() == "AND")
				{
					nSql += ZallaFen.SQLSearchHelper.ANDCondition(strCombine, strIsNULL);
				}
				else
				{
					nSql += ZallaFen.SQLSearchHelper.ORCondition(strCombine, strIsNULL);
				}

				return (strSql + nSql);
			}
		}

		/// <summary>
		/// SQL für die Dokumente Tabelle
		/// </summary>
		private string SQLSelectDocs
		{
			get
			{
				// Document branch. A document is identified by three values, and they are spread
				// over three output columns: IdAuto carries IdDocType, SourceField carries
				// IdCompany and SourceId carries IdDoc. DisplayEntry reads them back in that
				// mapping.
				string nIdField = "CONVERT(varchar, D.IdDoc)";
				string nIdField2 = "CONVERT(varchar, D.IdDocType)";
				string nIdField3 = "CONVERT(varchar, D.IdCompany)";
				string nSql = "WHERE ";
				string nSeperator = " + ";

				if (mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.MySql)
				{
					nIdField = "CAST(D.IdDoc AS char)";
					nIdField2 = "CAST(D.IdDocType AS char)";
					nIdField3 = "CAST(D.IdCompany AS char)";
					nSeperator = ", ";
				}

				// The joins to detail lines and to service rows return one row per combination.
				// DISTINCT reduces this to one hit per document. SourceTable2 comes from
				// T.DocText, so the Tabelle column shows the document type's own text. The INNER
				// JOIN to recipients leaves out documents without a recipient row.
				string strSql = "SELECT DISTINCT " + nIdField2 + " AS IdAuto, 'tblDocs' AS SourceTable, " + nIdField3 + " AS SourceField," + nIdField + " AS SourceId, '' AS FilePath, R.CompanyName1 AS FileName, T.DocText AS SourceTable2, 'Datensatz' as Type FROM tblDocs AS D INNER JOIN tblDocs_Details AS P ON D.IdCompany = P.IdCompany AND D.IdDocType = P.IdDocType AND D.IdDoc = P.IdDoc INNER JOIN tblDocs_Types AS T ON D.IdDocType = T.ID INNER JOIN tblDocs_Recipients AS R ON D.IdCompany = R.IdCompany AND D.IdDocType = R.IdDocType AND D.IdDoc = R.IdDoc LEFT OUTER JOIN tblDocs_Service AS S ON D.IdCompany = S.IdCompany AND D.IdDocType = S.IdDocType AND D.IdDoc = S.IdDoc ";
				string strCombine = ZallaFen.TableHandler.EscapeLikeValue(this.txtSuchfeld.Text);

				string strIsNULL = ZallaFen.SQLSearchHelper.ISNULLCondition("D.Subject", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("D.Ordertext", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("T.DocText", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("D.DeliveryAdress1", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("D.DeliveryAdress2", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("D.DeliveryStreet", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("D.DeliveryZip", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("D.DeliveryCity", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("D.EndText", mclsAppSettings.mDatabaseType, true, 250);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("D.StartText", mclsAppSettings.mDatabaseType, true, 250);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("R.CompanyName1", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("R.CompanyName2", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("R.Street", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("R.Zip", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("R.City", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("R.AttentionTo", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("R.Salutation", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("R.Email", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("R.EmailFrom", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("R.FreeTextField1", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("R.FreeTextField2", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("R.FreeTextField3", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("R.FreeTextField4", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("R.FreeTextField5", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("S.Description", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("S.Notice", mclsAppSettings.mDatabaseType, true, 250);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("P.IdArticle", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("P.DescriptionLine1", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("P.DescriptionLine2", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("P.DescriptionDetails", mclsAppSettings.mDatabaseType, true, 250);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("P.FreeTextField1", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("P.FreeTextField2", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("P.FreeTextField3", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("P.FreeTextField4", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("P.FreeTextField5", mclsAppSettings.mDatabaseType, true);

				if (mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.MySql)
				{
					strIsNULL = "CONCAT(" + strIsNULL + ")";
				}

				if (((string)this.radioGroupSearchKind.Properties.Items[this.radioGroupSearchKind.SelectedIndex].Value).ToString() == "AND")
				{
					nSql += ZallaFen.SQLSearchHelper.ANDCondition(strCombine, strIsNULL);
				}
				else
				{
					nSql += ZallaFen.SQLSearchHelper.ORCondition(strCombine, strIsNULL);
				}

				// The processed filter maps to D.CompletelyProcessed, which is qualified because
				// several tables are joined.
				switch (ZallaFen.DataHandler.CInt(this.radioGroupProcessed.EditValue))
				{
					case 1:
						nSql += " AND D.CompletelyProcessed=" + ZallaFen.DataHandler.CSqlBool(true, mclsAppSettings.DatabaseType);
						break;
					case 2:
						nSql += " AND D.CompletelyProcessed=" + ZallaFen.DataHandler.CSqlBool(false, mclsAppSettings.DatabaseType);
						break;
				}

				return (strSql + nSql);
			}

		}

		/// <summary>
		/// SQL für das Verfahrensverzeichnis/Überblick Tabelle
		/// </summary>
		private string SQLSelectPrivacyRelations
		{
			// Record-of-processing branch. It starts from tblPrivacy_DataTypes and inner-joins the
			// relation, so a relation without any data-type row never appears. DISTINCT collapses
			// the one row per data type into one hit per relation.
			get
			{
				string nIdField = this.sIdAutoMsSql + " R.IdAuto)";
				string nSql = "WHERE ";
				string nSeperator = " + ";

				if (mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.MySql)
				{
					nIdField = "CAST(R.IdAuto AS char)";
					nSeperator = ", ";
				}

				string strSql = "SELECT DISTINCT " + nIdField + " AS IdAuto, 'tblPrivacy_Relations' AS SourceTable, '' AS SourceField," + nIdField + " AS SourceId, '' AS FilePath, R.DescriptionLine1 AS FileName, 'Verfahrensverzeichnis' AS SourceTable2, 'Datensatz' as Type FROM tblPrivacy_DataTypes AS D INNER JOIN tblPrivacy_Relations AS R ON D.IdAutoPrivacy = R.IdAuto ";
				string strCombine = ZallaFen.TableHandler.EscapeLikeValue(this.txtSuchfeld.Text);

				string strIsNULL = ZallaFen.SQLSearchHelper.ISNULLCondition("R.DescriptionLine1", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("R.DescriptionLine2", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("R.InvolvedPersonsDescription", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("R.ReasonText", mclsAppSettings.mDatabaseType, true, 250);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("R.ContactDescription", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("R.Contact2Description", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("R.Version", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("R.DeleteNotice", mclsAppSettings.mDatabaseType, true, 250);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("R.Notice", mclsAppSettings.mDatabaseType, true, 250);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("D.Fieldname", mclsAppSettings.mDatabaseType, true);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("D.Description", mclsAppSettings.mDatabaseType, true, 250);
				strIsNULL += nSeperator + ZallaFen.SQLSearchHelper.ISNULLCondition("D.LegalBase", mclsAppSettings.mDatabaseType, true, 250);

				if (mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.MySql)
				{
					strIsNULL = "CONCAT(" + strIsNULL + ")";
				}

				if (((string)this.radioGroupSearchKind.Properties.Items[this.radioGroupSearchKind.SelectedIndex].Value).ToString() == "AND")
				{
					nSql += ZallaFen.SQLSearchHelper.ANDCondition(strCombine, strIsNULL);
				}
				else
				{
					nSql += ZallaFen.SQLSearchHelper.ORCondition(strCombine, strIsNULL);
				}

				// Like complaints, the processed filter tests EndDate: value 1 keeps rows with an
				// end date, value 2 keeps rows without one.
				switch (ZallaFen.DataHandler.CInt(this.radioGroupProcessed.EditValue))
				{
					case 1:
						nSql += " AND EndDate IS NOT NULL";
						break;
					case 2:
						nSql += " AND EndDate IS NULL";
						break;
				}

				return (strSql + nSql);
			}
		}

		/// <summary>
		/// Ermittelt und setzt den aktuellen rowindex im grid
		/// </summary>
		private int CurrentRowIndex
		{
			// The setter hands the row index to the grid helper to select that row.
			set
			{
				ZallaFen.SDGridHelper.SetSelectedRowIndex(this.grdRecords, value);
			}
			// Returns the first selected row index. If the helper throws, for example because
			// nothing is selected, the catch returns -1, which DisplayEntry treats as "no row".
			get
			{
				try
				{
					return ZallaFen.SDGridHelper.SelectedRowIndex(this.grdRecords)[0];
				}
				catch
				{
					return -1;
				}
			}
		}
		#endregion


		#region "Methods"

		#region "EventProcessor"
		/// <summary>
		/// Entry verlassen
		/// </summary>
		private void frmFreeTextSearch_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Saves the grid's current view type for the application when the form closes, so the
			// next Load can restore it.
			this.mclsAppSettings.StoreGridViewTypeTblApplication(this.grdRecords);
		}

		/// <summary>
		/// Mit Strg+F wird die Filtersuche im Grid geöffnet
		/// </summary>
		private void frmFreeTextSearch_KeyDown(object sender, KeyEventArgs e)
		{
			// KeyPreview is set on the form, so Ctrl+F reaches this handler even while a child
			// control has focus. Setting Handled stops the focused control from processing the
			// key.
			if (e.Control && e.KeyCode == Keys.F)
			{
				ZallaFen.SDGridHelper.FilterSearch(grdRecords);
				e.Handled = true;
			}
		}

		/// <summary>
		/// Beim Laden werden die Schrift und die gespeicherte Ansicht des Grids gesetzt
		/// </summary>
		private void frmFreeTextSearch_Load(object sender, EventArgs e)
		{
			try
			{
				// The grid font is set from the global default font name. The -1 is passed to the
				// helper unchanged.
				ZallaFen.SDGridHelper.SetFont(this.grdRecords, ZallaFen.GlobalSettings.WinFormsDefaultFontName, -1);

				this.txtSuchfeld.Focus();

				// The stored view name is looked up under a key built from the grid and the
				// current user id. If there is no entry, the grid keeps its designer view.
				string defaultView = this.mclsAppSettings.ReadTblApplication(ZallaFen.SDGridHelper.GetDefaultRegistryValue(this.grdRecords, this.mclsAppSettings.UserId));
				if (!String.IsNullOrEmpty(defaultView))
				{
					// The saved view type is applied together with the layout file path for this
					// grid, user and view. The shared MouseUp handler is attached only in this
					// branch, so a user without a stored view does not get it.
					ZallaFen.SDGridHelper.ChangeViewType(this.grdRecords, defaultView, ZallaFen.SDGridHelper.GetDefaultGridLayoutPath(this.grdRecords, AppSettings.AppPath, this.mclsAppSettings.UserId, defaultView));
					this.grdRecords.MouseUp += new MouseEventHandler(this.mclsAppSettings.grd_MouseUp);
				}
			}
			catch (Exception ex)
			{
				// Errors during loading are shown, and the form stays open with whatever settings
				// were already applied.
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Wenn auf den Suchen Button geklickt wurde, wird die Funktion FillGrid aufgerufen
		/// </summary>
		private void btnSearch_Click(object sender, EventArgs e)
		{
			// The search button and the Enter key in the text box both run the same FillGrid.
			FillGrid();
		}

		/// <summary>
		/// Wenn der Eintrag doppelt angeklickt wird wird der Bearbeiten Dialog aufgerufen
		/// </summary>
		private void grdRecords_DoubleClick(object sender, EventArgs e)
		{
			// A double-click anywhere on the grid opens the focused row. A click that leaves no
			// row selected is handled inside DisplayEntry through CurrentRowIndex.
			DisplayEntry();
		}

		/// <summary>
		/// Wenn im Suchfeld der Enter Key gedrückt wird, wird die Funktion FillGrid aufgerufen
		/// </summary>
		private void txtSuchfeld_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Character 13 is the carriage return sent by the Enter key. Setting Handled keeps the
			// text box from processing it after the search has started.
			if (e.KeyChar == (char)13)
			{
				FillGrid();
				e.Handled = true;
			}
		}

		/// <summary>
		/// Wenn ein rechts-Klick im Grid ausgeführt wird, wird ein Context Menü angezeigt
		/// </summary>
		private void GridView1_ShowGridMenu(object sender, DevExpress.XtraGrid.Views.Grid.GridMenuEventArgs e)
		{
			try
			{
				// Only row and user menus are replaced with the shared "GridStandard" menu. Column
				// and other grid menus keep their default behaviour.
				if (e.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.Row || e.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.User)
				{
					// SetMenuSource is called first, so the menu built next acts on this grid. The
					// menu is shown at the point of the right-click.
					this.mclsAppSettings.SetMenuSource(this.grdRecords);
					this.mclsAppSettings.ContextMenue("GridStandard", false, false, true, true, true).Show(this.grdRecords, e.HitInfo.HitPoint);
				}
			}
			catch (Exception ex)
			{
				this.mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Methode welche bestimmt wie die Gruppenzeile im Grid angezeigt wird
		/// </summary>
		private void GridView1_CustomDrawGroupRow(object sender, DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventArgs e)
		{
            DevExpress.XtraGrid.Views.Grid.GridView View = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridGroupRowInfo info = e.Info as DevExpress.XtraGrid.Views.Grid.ViewInfo.GridGroupRowInfo;
            // The column caption is used as the group label. If the caption is empty, the column's
            // ToString text is used instead.
            string strColumnName = info.Column.Caption;
            if (info.Column.Caption == string.Empty)
                strColumnName = info.Column.ToString();
            // The group text reads "Caption: value (Anzahl = n)", where n is the number of child
            // rows in the group. Grouping by Tabelle with twelve article hits would show "Tabelle:
            // Artikel (Anzahl = 12)".
            info.GroupText = strColumnName + ": " + ZallaFen.DataHandler.CString(info.EditValue) + " (Anzahl = " + View.GetChildRowCount(e.RowHandle) + ")";
		}

		#endregion

		/// <summary>
		/// Zeichnet den Formularrahmen mit der Standardschrift
		/// </summary>
		protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
		{
			// The border painter gets the global default font name, so the title bar uses the same
			// font as the rest of the form.
			return new ZallaFen.XtraFormPainter(this, this.LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
		}

		/// <summary>
		/// Prüft, ob der Volltext-Filterdienst des SQL Servers läuft
		/// </summary>
		private void CheckService()
		{
			try
			{
				// The service is searched by the name "SQL Full-text Filter Daemon". The flag is
				// set only if the service is found and its status is Running; a stopped or missing
				// service leaves the flag unchanged.
				ServiceController scFilterDaemon = ZallaFen.ServiceHelper.SearchService("SQL Full-text Filter Daemon");
				if (scFilterDaemon != null && scFilterDaemon.Status == ServiceControllerStatus.Running)
				{
					boIsServiceRunning = true;
				}
			}
			catch (Exception ex)
			{
				// Any failure during the lookup is shown and then closes the whole form.
				mclsAppSettings.ExHandler.ShowException(ex);
				this.Close();
			}
		}

		/// <summary>
		/// Grid mit Daten laden
		/// </summary>
		private void FillGrid()
		{
			try
			{
				// Only an empty box is rejected. Text made of spaces passes on to the builders,
				// where the attachment condition trims it and the record branches receive it
				// untrimmed.
				if (String.IsNullOrEmpty(this.txtSuchfeld.Text) == true)
				{
					mclsAppSettings.DisplayMessage("Bitte geben Sie einen Suchbegriff ein.");
					return;
				}

				// The wait form is shown before the long query. It is closed in finally, which
				// also runs on the early return above before the wait form was shown.
				ZallaFen.WaitForm.ShowWaitForm(this.mclsAppSettings.OpticalStyle, "Volltextsuche", "Lade Daten ...", this.Handle);

				DataTable dtRecords = new DataTable("Records");

				string strSql = "";

				// The attachment branch comes first and its WHERE clause is appended directly
				// after it. Every property access builds its SQL fresh from the current control
				// values, so all branches see the same search text and radio choices.
				strSql = SQLSelectFulltext + SQLWhereFulltext;

				// UNION ALL keeps duplicate rows across branches. The result columns take their
				// names from the first SELECT, so every branch must keep the same eight columns in
				// the same order, or the union fails.
				strSql = strSql + " UNION ALL " + SQLSelectAdress;
				strSql = strSql + " UNION ALL " + SQLSelectAdressContacts;
				strSql = strSql + " UNION ALL " + SQLSelectArticles;
				strSql = strSql + " UNION ALL " + SQLSelectRooms;
				strSql = strSql + " UNION ALL " + SQLSelectCars;
				strSql = strSql + " UNION ALL " + SQLSelectEmployees;
				strSql = strSql + " UNION ALL " + SQLSelectWorkingTimes;
				strSql = strSql + " UNION ALL " + SQLSelectAppointments;
				strSql = strSql + " UNION ALL " + SQLSelectActivities;
				strSql = strSql + " UNION ALL " + SQLSelectObjects;
				strSql = strSql + " UNION ALL " + SQLSelectDocs;
				strSql = strSql + " UNION ALL " + SQLSelectSerialnumbers;
				strSql = strSql + " UNION ALL " + SQLSelectPrivacyRelations;
				strSql = strSql + " UNION ALL " + SQLSelectComplaints;

				DataSet dsTemp = new DataSet();
				// The adapter is built on the shared connection with the complete union. A timeout
				// of 60 is set through the helper before Fill runs.
				IDataAdapter Adapter = ZallaFen.DBConnection.SDDBConnection.GetAdapter(mclsAppSettings.Connection, strSql);
                ZallaFen.DBConnection.SDDBConnection.SetAdapterTimeout(Adapter, 60);
				Adapter.Fill(dsTemp);

				// If the first Fill produced no table, Fill runs once more. If there is still no
				// table, the access to Tables[0] below throws, and the catch shows the exception.
				if (dsTemp.Tables.Count == 0)
				{
					Adapter.Fill(dsTemp);
				}

				dtRecords = dsTemp.Tables[0];

				// The grid is hidden while the new table becomes its DataSource and made visible
				// again afterwards. The existing columns bind by field name to the union's column
				// names.
				this.grdRecords.Visible = false;
				this.grdRecords.DataSource = dtRecords;
				this.grdRecords.Visible = true;

				int iCountRecords = dtRecords.Rows.Count;
				// The window title shows the number of hits. It is set even for zero, so an empty
				// result reads "Anzahl Treffer: 0".
				this.Text = "Volltext Suche - Anzahl Treffer: " + ZallaFen.DataHandler.CString(iCountRecords);

				// With hits, focus moves to the grid so the user can pick a row at once. Without
				// hits, focus returns to the search box for a new term.
				if (iCountRecords > 0)
				{
					this.grdRecords.Focus();
				}
				else
				{
					this.txtSuchfeld.Focus();
				}
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
			finally
			{
				ZallaFen.WaitForm.CloseForm();
			}
		}

		/// <summary>
		/// Opens the editor for the focused result row. Type decides between a file attachment and
		/// a table record. For records, SourceTable picks the form, and IdAuto, SourceId and
		/// SourceField provide the keys in the branch-specific meaning set by each SELECT builder.
		/// </summary>
		private void DisplayEntry()
		{
			try
			{
				// -1 comes from CurrentRowIndex when no row is selected, and then nothing opens.
				if (this.CurrentRowIndex != -1)
				{
					string SourceTypeValue = ZallaFen.SDGridHelper.GetFocusedRowCellValue(this.grdRecords, "Type");

					if (SourceTypeValue == "Externes Dokument")
					{
						// For attachments, IdAuto is the tblFileAttachments key. The attachment is
						// read with the Die handling mode and passed to EditExternalFile together
						// with the DMS-module flag from the settings.
						string strID = ZallaFen.SDGridHelper.GetFocusedRowCellValue(this.grdRecords, "IdAuto");
						ZenlaVik.Tables.FileAttachments clsFileAttachment = new ZenlaVik.Tables.FileAttachments(mclsAppSettings.Connection);
						clsFileAttachment.Read(strID, ZallaFen.ExHandler.enuExHandling.Die);
						AppRoutines.EditExternalFile(this.mclsAppSettings, clsFileAttachment, this.mclsAppSettings.IsDMSModulInstalled, false);
					}
					else if (SourceTypeValue == "Datensatz")
					{
						string strID = ZallaFen.SDGridHelper.GetFocusedRowCellValue(this.grdRecords, "IdAuto");
						string strTableName = ZallaFen.SDGridHelper.GetFocusedRowCellValue(this.grdRecords, "SourceTable");

						// Only the table names listed here open a form. Any other SourceTable
						// value leaves the switch without action.
						switch (strTableName)
						{
							case "tblAdress":
								// Most record forms are modal and wrapped in using, so each one is
								// disposed as soon as its dialog returns. The ID is set on the
								// form before ShowDialog, so the form can start on that record.
								using (frmAdress frmAdressen = new frmAdress(mclsAppSettings))
								{
									frmAdressen.mbDefaultIdAdress = strID;
									frmAdressen.ShowInTaskbar = false;
									frmAdressen.ShowDialog();
								}
								break;
							case "tblAdress_Contacts":
								ZenlaVik.Tables.Adress clsAdress = new ZenlaVik.Tables.Adress(mclsAppSettings.Connection);
								// For contacts, SourceField carries the owning address ID. The
								// address details form opens only if that address can be read. It
								// is shown without a modal loop, and the contact is then selected
								// in its tree by "NodeType=1|ID=" plus the contact's IdAuto.
								string strIdAdress = ZallaFen.SDGridHelper.GetFocusedRowCellValue(this.grdRecords, "SourceField");
								if (clsAdress.Read(strIdAdress, ZallaFen.ExHandler.enuExHandling.Show))
								{
									frmAdressDetails frmAdressDetailsForm = new frmAdressDetails(mclsAppSettings, clsAdress);
									string strExtraParameters = "NodeType=1|ID=" + strID;
									frmAdressDetailsForm.ShowInTaskbar = true;
									frmAdressDetailsForm.SelectedComboValue = 0;
									frmAdressDetailsForm.Show();
									frmAdressDetailsForm.TreeviewSelectNode(strExtraParameters);
								}
								break;
							case "tblArticles":
								using (frmArticles frmArticles = new frmArticles(mclsAppSettings))
								{
									frmArticles.mbDefaultIdArticle = strID;
									frmArticles.ShowInTaskbar = false;
									frmArticles.ShowDialog();
								}
								break;
							case "tblArticles_Serialnumbers":
								ZenlaVik.Tables.Articles clsArticles = new ZenlaVik.Tables.Articles(mclsAppSettings.Connection);
								// For serial numbers, SourceId is the article ID. The article is
								// read first, and the details form opens at the default node 13
								// only when the read succeeds.
								string strIdArticle = ZallaFen.SDGridHelper.GetFocusedRowCellValue(this.grdRecords, "SourceId");
								if (clsArticles.Read(strIdArticle, ZallaFen.ExHandler.enuExHandling.Show))
								{
									using (frmArticlesDetails frmArticlesDetails = new frmArticlesDetails(mclsAppSettings, clsArticles))
									{
										frmArticlesDetails.miDefaultNode = 13;
										frmArticlesDetails.ShowInTaskbar = false;
										frmArticlesDetails.ShowDialog();
									}
								}
								break;
							case "tblComplaint":
								using (frmComplaint frmComplaint = new frmComplaint(mclsAppSettings))
								{
									// The complaint is loaded into the form before ShowDialog,
									// with the Die handling mode.
									frmComplaint.ReadAndDisplayRecord(strID, ZallaFen.ExHandler.enuExHandling.Die);
									frmComplaint.ShowInTaskbar = false;
									frmComplaint.ShowDialog();
								}
								break;
							case "tblRooms":
								using (frmRooms frmRooms = new frmRooms(mclsAppSettings))
								{
									frmRooms.mbDefaultIdRoom = strID;
									frmRooms.ShowInTaskbar = false;
									frmRooms.ShowDialog();
								}
								break;
							case "tblCars":
								using (frmCars frmCars = new frmCars(mclsAppSettings))
								{
									frmCars.mbDefaultIdCar = strID;
									frmCars.ShowInTaskbar = false;
									frmCars.ShowDialog();
								}
								break;
							case "tblEmployees":
								using (frmEmployees frmEmployees = new frmEmployees(mclsAppSettings))
								{
									frmEmployees.sEmployeeID = strID;
									frmEmployees.ShowInTaskbar = false;
									frmEmployees.ShowDialog();
								}
								break;
							case "tblAppointments":
								using (frmAppointment frmAppointment = new frmAppointment(mclsAppSettings, mclsAppSettings.UserId))
								{
									frmAppointment.RecordReadAndDisplay(strID, ZallaFen.ExHandler.enuExHandling.Die);
									frmAppointment.ShowInTaskbar = false;
									frmAppointment.ShowDialog();
								}
								break;
							case "tblEmployees_WorkingTimes":
								// The working time is read by its IdAuto and switched to edit mode
								// with Edit before the editing dialog receives it. The activity
								// case below follows the same read-then-Edit order.
								ZenlaVik.Tables.Employees_WorkingTimes clsWorkingTimes = new ZenlaVik.Tables.Employees_WorkingTimes(mclsAppSettings.Connection);
								clsWorkingTimes.Read(strID, ZallaFen.ExHandler.enuExHandling.Die);
								clsWorkingTimes.Edit();
								using (frmWorkingTimesDatas frmWorkingTimesDatas = new frmWorkingTimesDatas(mclsAppSettings, clsWorkingTimes))
								{
									frmWorkingTimesDatas.ShowInTaskbar = false;
									frmWorkingTimesDatas.ShowDialog();
								}
								break;
							case "tblAdress_History":
								ZenlaVik.Tables.Adress_History clsIssue = new ZenlaVik.Tables.Adress_History(mclsAppSettings.Connection);
								clsIssue.Read(strID, ZallaFen.ExHandler.enuExHandling.Die);
								clsIssue.Edit();
								using (frmAdressHistory frmActivity = new frmAdressHistory(mclsAppSettings, clsIssue))
								{
									frmActivity.ShowInTaskbar = false;
									frmActivity.ShowDialog();
								}
								break;
							case "tblObjects_Details":
								// The object table object is created for the current company, with
								// a fixed 70 passed as the third argument. The object is read by
								// SourceId (IdDoc), and then its detail line is read by IdAuto
								// (Line). The same line is also handed to the form through sLine.
								ZenlaVik.Tables.Objects clsObject = new ZenlaVik.Tables.Objects(mclsAppSettings.Connection, ZallaFen.DataHandler.CInt(mclsAppSettings.IdCompany), 70);
								string strObjectId = ZallaFen.SDGridHelper.GetFocusedRowCellValue(this.grdRecords, "SourceId");
								clsObject.Read(strObjectId, ZallaFen.ExHandler.enuExHandling.Die);
								clsObject.Details.Read(strID, ZallaFen.ExHandler.enuExHandling.Die);
								using (frmObjectsDetails frmObject = new frmObjectsDetails(mclsAppSettings, clsObject))
								{
									frmObject.sLine = strID;
									frmObject.ShowInTaskbar = false;
									frmObject.ShowDialog();
								}
							    break;
							case "tblPrivacy_Relations":
								using (frmPrivacy_Relations frmPrivacy_Relations = new frmPrivacy_Relations(mclsAppSettings))
								{
									frmPrivacy_Relations.mbDefaultIdPrivacy = strID;
									frmPrivacy_Relations.ShowInTaskbar = false;
									frmPrivacy_Relations.ShowDialog();
								}
								break;
							case "tblDocs":
								// The three document keys come back from where SQLSelectDocs put
								// them. For a row with IdAuto "90", SourceField "1" and SourceId
								// "1234", the letters form opens for type 90 and loads company 1,
								// document "1234".
								int iEntryID = ZallaFen.DataHandler.CInt(ZallaFen.SDGridHelper.GetFocusedRowCellValue(this.grdRecords, "SourceId"));
								int iIdCompanyDocs = ZallaFen.DataHandler.CInt(ZallaFen.SDGridHelper.GetFocusedRowCellValue(this.grdRecords, "SourceField"));
								int iIdDocType = ZallaFen.DataHandler.CInt(strID);

								switch (iIdDocType)
								{
									// Type 0 opens nothing. Types 90, 95/96 and 3/5 open non-modal
									// forms, which are shown first and then load the record. Every
									// other type opens the modal merchandise-documents form with
									// company and document set before ShowDialog.
									case 0:
										break;
									case 90:
										frmLetters frmLettersform = new frmLetters(mclsAppSettings, iIdDocType); //Typ frmletters um Adressen / Briefe variabel zu öffnen
										frmLettersform.Show();
										frmLettersform.ReadAndDisplayRecord(iIdCompanyDocs, iEntryID.ToString(), ZallaFen.ExHandler.enuExHandling.Die);
										break;
									case 95:
									case 96:
										frmEMails frmEmailsform = new frmEMails(mclsAppSettings, iIdDocType); //Typ frmEMails um Adressen / EMails variabel zu öffnen
										frmEmailsform.Show();
										frmEmailsform.ReadAndDisplayRecord(iIdCompanyDocs, iEntryID.ToString(), ZallaFen.ExHandler.enuExHandling.Die);
										break;
									case 3:
									case 5:
										frmCalc frmCalcform = new frmCalc(mclsAppSettings, iIdDocType); //Typ frmCalc um Adressen / Rechnungen variabel zu öffnen
										frmCalcform.Show();
										frmCalcform.ReadAndDisplayRecord(iIdCompanyDocs, iEntryID.ToString(), ZallaFen.ExHandler.enuExHandling.Die);
										break;
									default:
										using (frmDocsMerchandise frmForm = new frmDocsMerchandise(mclsAppSettings, iIdDocType))
										{
											frmForm.DefaultIdCompany = iIdCompanyDocs;
											frmForm.DefaultIdDoc = iEntryID.ToString();
											frmForm.ShowDialog();
										}
										break;
								}
								break;
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Any failure while loading or opening a record, including a failed read in Die
				// mode, ends up here and is shown through the shared exception handler.
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		#endregion


		#region "Windows Forms Designer generated code"

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The form values are handed back to the settings object on every call, whatever the
			// disposing flag is, before components and the base form are disposed.
			mclsAppSettings.SetIniFormValues(this);

			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);

		}

		private DevExpress.XtraEditors.LabelControl labelControl1;
		/// <summary>
		/// The search box. It is read directly by every SQL builder on each access, so its current
		/// text at the moment FillGrid runs decides the whole query.
		/// </summary>
		private ZallaFen.Controls.IO.SDTextBox txtSuchfeld;
		private DevExpress.XtraEditors.SimpleButton btnSearch;
		/// <summary>
		/// The result grid. DisplayEntry and CurrentRowIndex read its focused row by field name,
		/// FillGrid replaces its DataSource, and Load and FormClosing restore and store its view
		/// type.
		/// </summary>
		private DevExpress.XtraGrid.GridControl grdRecords;
		private DevExpress.XtraGrid.Views.BandedGrid.SDAdvBandedGridView GridView1;
		/// <summary>
		/// The IdAuto and SourceTable columns are part of the band but never made visible.
		/// DisplayEntry still reads their values through the field names of the focused row.
		/// </summary>
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn1;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn2;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn3;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn4;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn5;
		/// <summary>
		/// The FilePath column is created but not added to the band, so the path is never shown,
		/// even though every union branch returns it.
		/// </summary>
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn6;
		private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumn7;
		private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBand1;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Holds the items "AND" and "OR", with "AND" preselected. The selected item's Value string
		/// is written straight into the full-text SQL and compared with "AND" by every record
		/// builder.
		/// </summary>
		private DevExpress.XtraEditors.RadioGroup radioGroupSearchKind;
		/// <summary>
		/// Holds the items 0.0 "alle", 1.0 "erledigte" and 2.0 "offene", with 0.0 preselected. Each
		/// builder maps 1 and 2 to its own column test, or ignores the value.
		/// </summary>
		private DevExpress.XtraEditors.RadioGroup radioGroupProcessed;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
		private void InitializeComponent()
		{
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtSuchfeld = new ZallaFen.Controls.IO.SDTextBox();
            this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.grdRecords = new DevExpress.XtraGrid.GridControl();
            this.GridView1 = new DevExpress.XtraGrid.Views.BandedGrid.SDAdvBandedGridView();
            this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
            this.bandedGridColumn1 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bandedGridColumn2 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bandedGridColumn3 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bandedGridColumn5 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bandedGridColumn4 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bandedGridColumn7 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.bandedGridColumn6 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.radioGroupSearchKind = new DevExpress.XtraEditors.RadioGroup();
            this.radioGroupProcessed = new DevExpress.XtraEditors.RadioGroup();
            ((System.ComponentModel.ISupportInitialize)(this.txtSuchfeld.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdRecords)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupSearchKind.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupProcessed.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new System.Drawing.Point(12, 351);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(55, 13);
            this.labelControl1.TabIndex = 23;
            this.labelControl1.Text = "Suchbegriff";
            // 
            // txtSuchfeld
            // 
            this.txtSuchfeld.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSuchfeld.DataField = "";
            this.txtSuchfeld.Location = new System.Drawing.Point(9, 370);
            this.txtSuchfeld.MaxLength = 0;
            this.txtSuchfeld.Name = "txtSuchfeld";
            this.txtSuchfeld.Properties.NullValuePromptAlwaysVisible = false;
            this.txtSuchfeld.Size = new System.Drawing.Size(390, 20);
            this.txtSuchfeld.TabIndex = 0;
            this.txtSuchfeld.TypeCode = 0;
            this.txtSuchfeld.UseParentFont = true;
            this.txtSuchfeld.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSuchfeld_KeyPress);
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearch.Location = new System.Drawing.Point(549, 351);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem1.Text = "Suchen";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.btnSearch.SuperTip = superToolTip1;
            this.btnSearch.TabIndex = 21;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // grdRecords
            // 
            this.grdRecords.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdRecords.Location = new System.Drawing.Point(5, 4);
            this.grdRecords.MainView = this.GridView1;
            this.grdRecords.Name = "grdRecords";
            this.grdRecords.Size = new System.Drawing.Size(586, 333);
            this.grdRecords.TabIndex = 24;
            this.grdRecords.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridView1});
            this.grdRecords.DoubleClick += new System.EventHandler(this.grdRecords_DoubleClick);
            // 
            // GridView1
            // 
            this.GridView1.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBand1});
            this.GridView1.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.bandedGridColumn1,
            this.bandedGridColumn2,
            this.bandedGridColumn3,
            this.bandedGridColumn4,
            this.bandedGridColumn5,
            this.bandedGridColumn6,
            this.bandedGridColumn7});
            this.GridView1.GridControl = this.grdRecords;
            this.GridView1.Name = "GridView1";
            this.GridView1.OptionsFilter.UseNewCustomFilterDialog = true;
            this.GridView1.OptionsMenu.ShowGroupSummaryEditorItem = true;
            this.GridView1.OptionsView.ShowBands = false;
            this.GridView1.OptionsView.ShowGroupPanel = false;
            this.GridView1.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.GridView1_CustomDrawGroupRow);
            this.GridView1.ShowGridMenu += new DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler(this.GridView1_ShowGridMenu);
            // 
            // gridBand1
            // 
            this.gridBand1.Caption = "Anhänge";
            this.gridBand1.Columns.Add(this.bandedGridColumn1);
            this.gridBand1.Columns.Add(this.bandedGridColumn2);
            this.gridBand1.Columns.Add(this.bandedGridColumn3);
            this.gridBand1.Columns.Add(this.bandedGridColumn5);
            this.gridBand1.Columns.Add(this.bandedGridColumn4);
            this.gridBand1.Columns.Add(this.bandedGridColumn7);
            this.gridBand1.Name = "gridBand1";
            this.gridBand1.Width = 552;
            // 
            // bandedGridColumn1
            // 
            this.bandedGridColumn1.Caption = "IdAuto";
            this.bandedGridColumn1.FieldName = "IdAuto";
            this.bandedGridColumn1.Name = "bandedGridColumn1";
            this.bandedGridColumn1.OptionsColumn.AllowEdit = false;
            this.bandedGridColumn1.OptionsColumn.ReadOnly = true;
            // 
            // bandedGridColumn2
            // 
            this.bandedGridColumn2.Caption = "Tabellenname";
            this.bandedGridColumn2.FieldName = "SourceTable";
            this.bandedGridColumn2.Name = "bandedGridColumn2";
            this.bandedGridColumn2.OptionsColumn.AllowEdit = false;
            this.bandedGridColumn2.OptionsColumn.ReadOnly = true;
            this.bandedGridColumn2.Width = 125;
            // 
            // bandedGridColumn3
            // 
            this.bandedGridColumn3.Caption = "ID";
            this.bandedGridColumn3.FieldName = "SourceId";
            this.bandedGridColumn3.Name = "bandedGridColumn3";
            this.bandedGridColumn3.OptionsColumn.AllowEdit = false;
            this.bandedGridColumn3.OptionsColumn.ReadOnly = true;
            this.bandedGridColumn3.Visible = true;
            this.bandedGridColumn3.Width = 88;
            // 
            // bandedGridColumn5
            // 
            this.bandedGridColumn5.Caption = "Tabelle";
            this.bandedGridColumn5.FieldName = "SourceTable2";
            this.bandedGridColumn5.Name = "bandedGridColumn5";
            this.bandedGridColumn5.OptionsColumn.AllowEdit = false;
            this.bandedGridColumn5.OptionsColumn.ReadOnly = true;
            this.bandedGridColumn5.Visible = true;
            this.bandedGridColumn5.Width = 99;
            // 
            // bandedGridColumn4
            // 
            this.bandedGridColumn4.Caption = "Dateiname";
            this.bandedGridColumn4.FieldName = "FileName";
            this.bandedGridColumn4.Name = "bandedGridColumn4";
            this.bandedGridColumn4.OptionsColumn.AllowEdit = false;
            this.bandedGridColumn4.OptionsColumn.ReadOnly = true;
            this.bandedGridColumn4.Visible = true;
            this.bandedGridColumn4.Width = 269;
            // 
            // bandedGridColumn7
            // 
            this.bandedGridColumn7.Caption = "Typ";
            this.bandedGridColumn7.FieldName = "Type";
            this.bandedGridColumn7.Name = "bandedGridColumn7";
            this.bandedGridColumn7.OptionsColumn.AllowEdit = false;
            this.bandedGridColumn7.OptionsColumn.ReadOnly = true;
            this.bandedGridColumn7.Visible = true;
            this.bandedGridColumn7.Width = 96;
            // 
            // bandedGridColumn6
            // 
            this.bandedGridColumn6.Caption = "Pfad";
            this.bandedGridColumn6.FieldName = "FilePath";
            this.bandedGridColumn6.Name = "bandedGridColumn6";
            // 
            // radioGroupSearchKind
            // 
            this.radioGroupSearchKind.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.radioGroupSearchKind.EditValue = "AND";
            this.radioGroupSearchKind.Location = new System.Drawing.Point(418, 343);
            this.radioGroupSearchKind.Name = "radioGroupSearchKind";
            this.radioGroupSearchKind.Properties.Appearance.Options.UseFont = true;
            this.radioGroupSearchKind.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("AND", "UND - Suche"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("OR", "ODER - Suche")});
            this.radioGroupSearchKind.Size = new System.Drawing.Size(121, 48);
            this.radioGroupSearchKind.TabIndex = 25;
            // 
            // radioGroupProcessed
            // 
            this.radioGroupProcessed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.radioGroupProcessed.EditValue = 0.0;
            this.radioGroupProcessed.Location = new System.Drawing.Point(169, 341);
            this.radioGroupProcessed.Name = "radioGroupProcessed";
            this.radioGroupProcessed.Properties.Appearance.Options.UseFont = true;
            this.radioGroupProcessed.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0.0, "alle"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1.0, "erledigte"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2.0, "offene")});
            this.radioGroupProcessed.Size = new System.Drawing.Size(230, 25);
            toolTipTitleItem2.Text = "alle:            Suche über alle Daten\r\nerledigte:  Suche über erledigte / " +
                "gesperrte Daten\r\noffene:       Suche über offene / nicht gesperrte Daten";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.radioGroupProcessed.SuperTip = superToolTip2;
            this.radioGroupProcessed.TabIndex = 26;
            // 
            // frmFreeTextSearch
            // 
            this.ClientSize = new System.Drawing.Size(595, 395);
            this.Controls.Add(this.radioGroupProcessed);
            this.Controls.Add(this.radioGroupSearchKind);
            this.Controls.Add(this.grdRecords);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.txtSuchfeld);
            this.Controls.Add(this.btnSearch);
            this.KeyPreview = true;
            this.Name = "frmFreeTextSearch";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Tag = "LoadDevExSpellChecker=False";
            this.Text = "Volltext Suche";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmFreeTextSearch_FormClosing);
            this.Load += new System.EventHandler(this.frmFreeTextSearch_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmFreeTextSearch_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.txtSuchfeld.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdRecords)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupSearchKind.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupProcessed.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

	}
}
