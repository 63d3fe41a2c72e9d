/*
 * Partial code of the report-selection form that collects record IDs, shows them, exports service
 * orders to a tab-delimited file and prints or exports documents. msTemplateType, compared in
 * lower case, decides for every ID step whether addresses or articles are searched, listed or
 * opened. SelectIDs stores the picked IDs in sCollectedIds as a quoted, comma-separated list that
 * ShowSelectedIDs and PrintDocs put directly into SQL IN clauses. PrintDocs builds its WHERE
 * clause from the nested SDSelect controls, the document-type combo, the collected IDs and the
 * sort list, then prints or exports each matching document. mbIsRunning lets PrintDocs stop its
 * loop when the flag is cleared during DoEvents.
 */
using System;
using System.Data;
using System.IO;
using System.Xml;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;

using TXTextControl;

using DevExpress.XtraEditors;
using DevExpress.XtraNavBar;
using DevExpress.XtraPrinting;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraScheduler;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

using ZallaFen;
using static ZallaFen.ExHandler;
using ZallaFen.Licencing;
using ZallaFen.Controls;
using ZallaFen.Controls.Devex;
using ZallaFen.Controls.IO;
using ZallaFen.Controls.TextControl;
using ZallaFen.Controls.Helpers;
using static ZallaFen.DataHandler;
using ZallaFen.Helpers;
using ZallaFen.RoutinesWin;
using ZallaFen.DBConnection;
using ZallaFen.Messenger;
using ZallaFen.Messenger.Messsanger;
using ZallaFen.Notifier;
using ZallaFen.Taxes;
using ZallaFen.RKSV;
using ZallaFen.Qrcode;
using ZallaFen.Zugferd;
using ZallaFen;
using ZallaFen.Controls.SmsComp;
using ZallaFen.Log;
using ZallaFen.DMS;
using ZallaFen.Converter;
using ZallaFen.Oenorm;
using ZallaFen.XML;
using ZallaFen.Converter.DocConverter;
using ZallaFen.Controls.EMailComp;
using ZallaFen.MailerCE.Comp.Mailer;
using ZallaFen.Converter.DataConverter;
using ZallaFen.FTPHandler;
using ZallaFen.OpenStreetMap;
using ZallaFen.Data.ADCalculation;
using ZallaFen.Data.ADCalculation.Models;
using System.Linq;
using ZallaFen.UISupport.Comp;
using ZenlaVik.Tables;
using ZallaFen.MSOffice.Excel;
using ZallaFen.Taxes.Types;
using ZallaFen.Converter.DataConverter.Zip;
using ZallaFen.Controls.TextControl.ColTypes;
using ZenlaVik;
using ZallaFen.Data.Models;
using ZallaFen.CalendarComp.Events;
using ZenlaVik.Tables.Timetracking;
using ZallaFen.IDS.Enum;
using ZallaFen.IDS.DataStructures;
using ZenlaVik.Services;
using static DevExpress.XtraPrinting.Native.ExtendedNativePaintMethods;


namespace ZenlaVik
{
	/// <summary>
	/// Auswahlformular vor Belegen-Druck
	/// </summary>
	public partial class frmReportsSelection : XtraForm
	{
		#region private methods
		//*************************************************************************
		/// <summary>
		/// Holt die Feldnamen aus der Bezeichnungstabelle
		/// </summary>
		private void GetXMLFileNames()
		{
			// Runs only when a status file path is set and the file exists, so psXMLFieldNames
			// stays unchanged when there is no file.
			try
			{
				if ((!string.IsNullOrEmpty(mclsAppSettings.IniValues.PathForDocumentStatus)) && File.Exists(mclsAppSettings.IniValues.PathForDocumentStatus))
				{
					SDXML xml = new SDXML(mclsAppSettings.IniValues.PathForDocumentStatus);
					// Only files that SDXML recognises as its own document format are read; any
					// other XML file is ignored without a message.
					if (xml.IsZenlaVikXmlDocument)
					{
						xml.GetDocument();
						XmlNodeList nodeList = xml.NodeList("StatusSheet");
						for (int i = 0; i < nodeList.Count; i++)
						{
							if (nodeList[i].Name == "StatusSheet")
							{
								for (int j = 0; j < nodeList[i].ChildNodes.Count; j++)
								{
									// Each child of a StatusSheet node adds one entry: the child's
									// element name is the key and its Description attribute is the
									// value.
									ParamString attributes = xml.GetAttributes(nodeList[i].ChildNodes[j]);
									// Children with an empty Description are skipped and add no
									// key.
									if (attributes.GetValue("Description").ToString() != "")
									{
										this.psXMLFieldNames.SetValue(nodeList[i].ChildNodes[j].Name, attributes.GetValue("Description"));
									}
								}
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				// Errors such as an unreadable file are shown to the user and not rethrown, so the
				// form still opens.
				this.mclsAppSettings.ExHandler.ShowException(e);
			}

		}

        protected override void Dispose(bool disposing)
        {
			// Form settings are stored before the components and the base form are disposed, while
			// the form's values can still be read.
			if (disposing) mclsAppSettings.SetIniFormValues(this);

			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

	
		#region button events
		//=========================================================================
		/// <summary>
		/// Aufruf der Suchmaske, ohne vorherige Eingeabe
		/// </summary>
		private void SelectIDs()
		{
			try
			{
				//Daten auslesen
				string[] sIds = null;

				// Address-type templates open the address search and article-type templates open
				// the article search. Any other template type leaves sIds null, so sCollectedIds
				// keeps its earlier value.
				switch (msTemplateType.ToLower())
				{
					case "sales":
					case "adress":
					case "detail_analysis":
					case "analysis":
					case "doc_printing":
					case "priv_type":
					case "objects":
						frmAdressSearching frmAdSearch = new frmAdressSearching(mclsAppSettings,false);
						// mbUseBasket is set before ShowDialog so it takes effect in the search
						// dialog.
						frmAdSearch.mbUseBasket = true;
						frmAdSearch.ShowDialog();
						// SelectedIDs is read only when the user confirmed with OK; cancelling
						// keeps the previous selection.
						if (frmAdSearch.mbOkClicked)
						{
							sIds = frmAdSearch.SelectedIDs;
						}
						// The dialog is disposed only after SelectedIDs has been copied.
						frmAdSearch.Dispose();
						break;
					case "complaint_analysis":
					case "sales_articles":
					case "article":
						frmArticlesSearching frmArticleSearch = new frmArticlesSearching(mclsAppSettings,false);
						frmArticleSearch.mbUseBasket = true;
						frmArticleSearch.ShowDialog();
						if (frmArticleSearch.mbOkClicked)
						{
							sIds = frmArticleSearch.SelectedIDs;
						}
						frmArticleSearch.Dispose();
						break;
				}

				// Builds a SQL list such as 'A1','O''B' from the IDs A1 and O'B. Quotes are
				// doubled and null IDs become ''.
				if (sIds != null)
				{
					string sIdList = "";
					for (int i = 0; i < sIds.Length; i++)
					{
						sIdList += string.Format("'{0}'", (sIds[i] ?? "").Replace("'", "''"));
						// The comma is left out after the last element, so one ID gives just 'A1'.
						if (i < sIds.Length - 1)
							sIdList += ",";
					}

					// Each confirmed search replaces the earlier selection and does not add to it.
					// An empty result array stores an empty string, which ShowSelectedIDs treats
					// as no selection.
					sCollectedIds = sIdList;
				}
			}
			catch (Exception e)
			{
				this.mclsAppSettings.ExHandler.ShowException(e);
			}
		}

		//*************************************************************************
		/// <summary>
		/// Zeigt die aktuell zuordbaren Ids an
		/// </summary>
		private void ShowSelectedIDs()
		{
			try
			{
				// With nothing selected, a message is shown and no query runs.
				if (string.IsNullOrEmpty(sCollectedIds))
				{
					this.mclsAppSettings.DisplayMessage("Es wurden noch keine Datensätze ausgewählt !");
					return;
				}

				string sSql = "";
				switch (msTemplateType.ToLower())
				{
					case "sales":
					case "adress":
					case "detail_analysis":
					case "analysis":
					case "doc_printing":
					case "priv_type":
					case "objects":
						// sCollectedIds goes unchanged into the IN clause, so it must keep the
						// quoted, comma-separated format built by SelectIDs.
						sSql = "SELECT A.ID, A.Matchcode, A.CompanyName1, A.CompanyName2, A.City, A.Zip, A.Street, A.LastUpdated, A.FreeTextField1,A.FreeTextField2,A.FreeTextField3,A.FreeTextField4,A.FreeTextField5,A.IsClient, A.IsSupplier, A.Phone, A.Phone2,A.CellPhone, A.Email, A.IdAccounting FROM tblAdress AS A WHERE ID IN (" + sCollectedIds + ")";
						break;
					case "complaint_analysis":
					case "sales_articles":
					case "article":
						// The two subselects add the lettering of the article's group and subgroup
						// as the columns Lettering and LetteringSub.
						sSql = "SELECT ID, Matchcode, DescriptionLine1, DescriptionLine2, EAN, EAN2, IdVAT, Grouping, GroupingSub, IdSupplier1,tblArticles.SalesMeasure, tblArticles.PurchaseMeasure, (SELECT Lettering FROM tblArticles_Groups WHERE (tblArticles.Grouping = ID)) AS Lettering,(SELECT Lettering FROM tblArticles_Groups AS tblArticles_Groups_1 WHERE (tblArticles.GroupingSub = ID)) AS LetteringSub FROM tblArticles WHERE ID IN (" + sCollectedIds + ")";
						break;
				}

				// An unknown template type leaves sSql empty, so no dialog is shown.
				if (!string.IsNullOrEmpty(sSql))
				{
					DataSet ds = new DataSet("Daten");
					SDDBConnection.GetAdapter(this.mclsAppSettings.Connection, sSql).Fill(ds);

					// The double-click handler is attached only around this call and detached
					// after ShowSelectDialog returns. Other uses of frmSelectResult therefore do
					// not open address or article forms.
					frmSelectResult.DataRow_DoubleClick += frmSelectResult_DataRow_DoubleClick;
					// The result dialog sits 20 pixels inside the form on each side. A form at top
					// 100, left 200, height 600 and width 800 gives top 120, left 220, height 560
					// and width 760.
					frmSelectResult.ShowSelectDialog(ds.Tables[0], this.Top + 20, this.Left + 20, this.Height - 40, this.Width - 40, "selektierte Daten", this.Handle);
					ds.Dispose();
					frmSelectResult.DataRow_DoubleClick -= frmSelectResult_DataRow_DoubleClick;
				}
			}
			catch (Exception e)
			{
				this.mclsAppSettings.ExHandler.ShowException(e);
			}
		}

		/// <summary>
		/// Opens the clicked record's detail form modally, using the ID column of the
		/// double-clicked row.
		/// </summary>
		private void frmSelectResult_DataRow_DoubleClick(object sender, ZallaFen.DataGridRowEventArgs e)
		{
            try
            {
				string sId = DataHandler.CString(e.DataRow["ID"]);

				// The branch follows the same grouping of template types that ShowSelectedIDs used
				// to pick the query, so the ID matches the form that is opened.
				switch (msTemplateType.ToLower())
				{
					case "sales":
					case "adress":
					case "detail_analysis":
					case "analysis":
					case "doc_printing":
					case "priv_type":
					case "objects":
						frmAdress frmAd = new frmAdress(this.mclsAppSettings);
						frmAd.mbDefaultIdAdress = sId;
						frmAd.ShowDialog();
						break;
					case "complaint_analysis":
					case "sales_articles":
					case "article":
						frmArticles frmArtic = new frmArticles(this.mclsAppSettings);
						frmArtic.mbDefaultIdArticle = sId;
						frmArtic.ShowDialog();
						break;
				}
			}
			catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

		/// <summary>
		/// AEG-Formular-Export
		/// </summary>
		private void AEGExport()
		{
			try
			{
				// The export always goes to the file aufexport.prn in the configured AEG export
				// folder.
				string sPath = this.mclsAppSettings.IniValues.PathForAEGExport + "\\aufexport.prn";

				string sSql = "";

				// Nothing happens unless the selected template is the AEG item.
				if (lstTemplates.SelectedItem.ToString() == sAEGItemName)
				{
					if (File.Exists(sPath))
					{
						// An existing file is deleted only if the user agrees; otherwise the
						// export is cancelled. Because the writer below appends, deletion makes
						// each export start with an empty file.
						if (this.mclsAppSettings.DisplayDialog("Soll die bestehende Datei gelöscht werden?") == System.Windows.Forms.DialogResult.Yes)
							File.Delete(sPath);
						else
							return;
					}

					//SQL zusammenstellen
					sSql = "SELECT * FROM tblDocs WHERE IdCompany=" + this.mclsAppSettings.IdCompany.ToString();

					//Serviceschein 
					sSql += " AND IdDocType=" + 20.ToString();

					// Each of the three selection controls adds its WHERE fragment with AND only
					// when it has one.
					if (!string.IsNullOrEmpty(psel1.SqlWhere))
					{
						sSql += " AND " + psel1.SqlWhere;
					}

					if (!string.IsNullOrEmpty(psel2.SqlWhere))
					{
						sSql += " AND " + psel2.SqlWhere;
					}

					if (!string.IsNullOrEmpty(psel3.SqlWhere))
					{
						sSql += " AND " + psel3.SqlWhere;
					}

					//Daten auslesen
					DataSet ds = new DataSet();
					DataTable dt = new DataTable("dtTemp");
					SDDBConnection.GetAdapter(this.mclsAppSettings.Connection, sSql).Fill(ds);
					// dt is replaced by the filled table, so the empty table created above is not
					// used.
					dt = ds.Tables[0];

					//Prüfung, ob Datensätze verfügbar
					if (dt.Rows.Count == 0)
					{
						// With no matching documents no file is created.
						this.mclsAppSettings.DisplayMessage("Keine Datensätze vorhanden!");
					}
					else
					{

						StreamWriter sw = new StreamWriter(sPath, true, Encoding.Default);

						DocsMerchandise docTableDoc = new DocsMerchandise(this.mclsAppSettings.Connection, this.mclsAppSettings.IdCompany, 20, this.mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
						Objects objTableAdress = new Objects(this.mclsAppSettings.Connection, this.mclsAppSettings.IdCompany, 70);
						
						// A document adds no line when it cannot be read or lacks an object or
						// line ID on its service order. The same holds when its object or detail
						// line cannot be read; these cases are skipped without a message.
						foreach (DataRow dr in dt.Rows)
						{

							string sIdDoc = dr["IdDoc"].ToString();
							string strLine = "";
							string sFieldDelimiter = "\t";

							if (docTableDoc.Read(sIdDoc, ZallaFen.ExHandler.enuExHandling.None))
							{
								if (docTableDoc.ServiceOrder.IdObject.ToString() != "" && docTableDoc.ServiceOrder.IdLine.ToString() != "")
								{
									if (objTableAdress.Read(docTableDoc.ServiceOrder.IdObject.ToString(), ZallaFen.ExHandler.enuExHandling.None))
									{
										if (objTableAdress.Details.Read(docTableDoc.ServiceOrder.IdLine.ToString(), ZallaFen.ExHandler.enuExHandling.None))
										{
											// The history entries of the service object's detail
											// line supply the work code, error codes, report and
											// times.
											DataTable dtHistory = objTableAdress.Details.History.Query2(docTableDoc.ServiceOrder.IdLine.ToString(), ZallaFen.ExHandler.enuExHandling.None);

											string sPartWorkCode = "";
											string sPartErrCode1 = "";
											string sPartErrCode2 = "";
											string sPartReport = "";
											string sPartReportDate = "";
											string sPartAW = "";
											string sPartWW = "";

											// For every field the last history row with a
											// non-empty value wins. Rows with ErrorCode1 "E1",
											// then "", then "E3" give "E3".
											foreach (DataRow row in dtHistory.Rows)
											{
												ParamString psTemp = ParamString.FromDataRow(row);

												// The columns for work code, working time (AW) and
												// travel time (WW) are named in the settings;
												// ErrorCode1, ErrorCode2, Report and DateOfReport
												// are fixed names.
												if (psTemp.GetValue(this.mclsAppSettings.IniValues.AEGExportFieldWorkCode).ToString() != "")
													sPartWorkCode = psTemp.GetValue(this.mclsAppSettings.IniValues.AEGExportFieldWorkCode).ToString();

												if (psTemp.GetValue(this.mclsAppSettings.IniValues.AEGExportFieldAW).ToString() != "")
													sPartAW = psTemp.GetValue(this.mclsAppSettings.IniValues.AEGExportFieldAW).ToString();

												if (psTemp.GetValue(this.mclsAppSettings.IniValues.AEGExportFieldWW).ToString() != "")
													sPartWW = psTemp.GetValue(this.mclsAppSettings.IniValues.AEGExportFieldWW).ToString();

												if (psTemp.GetValue("ErrorCode1").ToString() != "")
													sPartErrCode1 = psTemp.GetValue("ErrorCode1").ToString();

												if (psTemp.GetValue("ErrorCode2").ToString() != "")
													sPartErrCode2 = psTemp.GetValue("ErrorCode2").ToString();

												if (psTemp.GetValue("Report").ToString() != "")
													sPartReport = psTemp.GetValue("Report").ToString();

												// The report date is formatted with the short date
												// pattern "d".
												if (psTemp.GetValue("DateOfReport").ToString() != "")
													sPartReportDate = DataHandler.FormatValue(psTemp.GetValue("DateOfReport"), "d");
											}

											// Each output line has a fixed column order separated
											// by tabs, and every column, including the last, is
											// followed by a tab.
											strLine = this.mclsAppSettings.IniValues.AEGExportFieldCountry + sFieldDelimiter;	//Country										
											strLine += sPartWorkCode + sFieldDelimiter;											//Alpha Code
											strLine += docTableDoc.IdDoc.ToString() + sFieldDelimiter;											//Order No. Dealer

											// With no PNC field configured, the column stays empty
											// but its tab is still written, so the later columns
											// do not shift.
											if (this.mclsAppSettings.IniValues.AEGExportFieldPNC != "")
												strLine += objTableAdress.Details.FieldValGet(this.mclsAppSettings.IniValues.AEGExportFieldPNC).ToString() + sFieldDelimiter;	//SAP-No
											else
												strLine += sFieldDelimiter;	//SAP-No

											strLine += objTableAdress.Details.Type.ToString() + sFieldDelimiter;						//Class
											strLine += docTableDoc.Recipient.CompanyName1.ToString() + sFieldDelimiter;						//Name
											strLine += docTableDoc.Recipient.Street.ToString() + sFieldDelimiter;							//Adr.1
											strLine += docTableDoc.Recipient.Zip.ToString() + sFieldDelimiter;								//City-Code
											strLine += docTableDoc.Recipient.City.ToString() + sFieldDelimiter;								//City
											strLine += docTableDoc.Recipient.ContactPhone.ToString() + sFieldDelimiter;						//Telephon
											strLine += objTableAdress.Details.SerialNumber.ToString() + sFieldDelimiter;					//Type-No / Prod-No
											strLine += DataHandler.FormatValue(objTableAdress.Details.DateOfPuttingIntoOperation.ToString(), "d") + sFieldDelimiter;					//Purchase
											strLine += sPartErrCode1 + sFieldDelimiter + sPartErrCode2 + sFieldDelimiter;					//ErrorCode 1 and 2
											strLine += docTableDoc.ServiceOrder.Description.ToString() + sFieldDelimiter;					//Fault
											strLine += sPartReport + sFieldDelimiter;														//Report
											strLine += sPartReportDate + sFieldDelimiter;														//Date of Report

											// AEGExportMaterialCosts picks the net sum; otherwise
											// the sum including VAT is written. Both are rounded
											// to DocsDefaultDecimalPlaces.
											if (this.mclsAppSettings.IniValues.AEGExportMaterialCosts == true)
											{
												strLine += docTableDoc.SumNet(this.mclsAppSettings.IniValues.DocsDefaultDecimalPlaces).ToString() + sFieldDelimiter;						//Spare Parts net
											}
											else
											{
												strLine += docTableDoc.SumInclVAT(this.mclsAppSettings.IniValues.DocsDefaultDecimalPlaces).ToString() + sFieldDelimiter;						//Spare Parts incl. VAT
											}

											strLine += sPartAW + sFieldDelimiter;																//Working Time
											strLine += sPartWW + sFieldDelimiter;																//Travel Time

											// One line is written per document that passed all the
											// reads above.
											sw.WriteLine(strLine);

										}
									}
								}
							}
						}

						// The file is closed only after all documents are written, and the message
						// confirms completion.
						sw.Close();
						this.mclsAppSettings.DisplayMessage("Export abgeschlossen!");
					}

				}
			}
			catch (Exception e)
			{
				this.mclsAppSettings.ExHandler.ShowException(e);
			}

		}
        //*************************************************************************
        /// <summary>
        /// Liefert die Beschreibung eines Feldes aus der Feldbezeichnungsdatei
        /// </summary>
        /// <param name="sFilePath">Feldbezeichnungsdatei</param>
        /// <param name="sFieldName">Feldname deren Beschr. gesucht wird</param>
        private string GetXmlFieldName(string sFilePath, string sFieldName)
		{
			// The default empty string is returned when the file, the document format or the field
			// is not found.
			string sReturn = "";
          
			try
			{
                // A path that does not exist and has no colon (no drive) is treated as relative to
                // AppSettings.AppPath. "Fields.xml" becomes AppPath + "Fields.xml".
                if (!File.Exists(sFilePath) && sFilePath.IndexOf(":") < 0)
                {
                    sFilePath = AppSettings.AppPath + sFilePath;
                }

                if (!File.Exists(sFilePath))
                {
                    return "";
                }

                SDXML xml = new SDXML(sFilePath);

                if (xml.IsZenlaVikXmlDocument)
				{
					xml.GetDocument();
					// Unlike GetXMLFileNames, this reads DataSheet nodes and matches a field by
					// its Name attribute, not by its element name.
					XmlNodeList nodeList = xml.NodeList("DataSheet");

					if (nodeList != null)
                    {
						for (int i = 0; i < nodeList.Count; i++)
                        {
							if (nodeList[i].Name == "DataSheet")
							{
								for (int j = 0; j < nodeList[i].ChildNodes.Count; j++)
                                {
									ParamString attributes = xml.GetAttributes(nodeList[i].ChildNodes[j]);

									// The comparison is case-sensitive, and the first matching
									// child's Description is returned.
									if (attributes.GetValue("Name").ToString() == sFieldName)
                                    {
										return attributes.GetValue("Description").ToString();
									}
								}
							}
						}
					}
				}

			}
			catch (Exception e)
			{
				// Errors are ignored here, so a broken file gives an empty description instead of
				// a message.
				mclsAppSettings.ExHandler.HandleException(e, ZallaFen.ExHandler.enuExHandling.Ignore);
			}

			return sReturn;
		}

    	#endregion

		#region Print

		/// <summary>
		/// Prints or previews with export and both other flags off, by forwarding to the
		/// four-parameter Print.
		/// </summary>
		private void Print(bool bPreview)
        {
			Print(bPreview, false, false, false);
		}

		/// <summary>
		/// Same as the one-flag overload, but passes bExport through as well.
		/// </summary>
		private void Print(bool bPreview, bool bExport)
		{
			Print(bPreview, bExport, false, false);
		}

		#endregion	

		#region Print docs
		private void PrintDocs(bool bExport)
        {
            frmDocsMerchandise frmDocs = null;

            // Guards against a second run while a print or export loop is still active, since
            // DoEvents below lets the user trigger this method again. It stands before the try, so
            // that the finally of the second call leaves the running flag of the first alone.
            if (this.mbIsRunning)
                return;

            try
            {
                DocsMerchandise tblDocs = null;
                string sPrinter = "";
                string sFilename = "";
                string sTargetdir = "";
                bool bLoginOrIsAdmin = false;
                PrintDialog prntDialog = null;
                FolderBrowserDialog fbDialog = null;

                // Export mode creates only a folder dialog and print mode only a print dialog, so
                // the other variable stays null.
                if (bExport)
                    fbDialog = new FolderBrowserDialog();
                else
                    prntDialog = new PrintDialog();

                if (!bExport)
                {
                    // AllowSomePages lets the user choose a page range in the print dialog.
                    prntDialog.AllowSomePages = true;

   
                    // The extended dialog style is used only when the operating system reports 64
                    // bits.
                    if (RoutinesWin32.OSInfo.Bits == 64)
                        prntDialog.UseEXDialog = true;

                }

                if (bExport)
                {
                    fbDialog.Description = "Exportordner auswählen";
                    fbDialog.ShowNewFolderButton = true;

                    // bLoginOrIsAdmin becomes true only when the dialog is confirmed. Cancelling
                    // ends the method without a query.
                    if (fbDialog.ShowDialog() == DialogResult.OK)
                    {
                        sTargetdir = fbDialog.SelectedPath;
                        fbDialog.Dispose();
                        bLoginOrIsAdmin = true;
                    }
                }
                else
                {
                    if (prntDialog.ShowDialog() == DialogResult.OK)
                    {
                        sPrinter = prntDialog.PrinterSettings.PrinterName;
                        prntDialog.Dispose();
                        bLoginOrIsAdmin = true;
                    }
                }

                if (bLoginOrIsAdmin)
                {
                    //Jetzt werden tabellenweise alle AuftragsIds abgefragt
                    string sWhere = "";
                    string sOrderBy = "";

                    #region SELECT-Abfrage

                    // Collects the SqlWhere of every SDSelect that is a child of a direct child of
                    // splitContainerControl1. Controls nested deeper are not included. The first
                    // fragment starts the clause with WHERE and later ones are joined with AND.
                    foreach (Control ct in splitContainerControl1.Controls)
                    {
                        if (ct.Controls.Count > 0)
                        {
                            foreach (Control ct2 in ct.Controls)
                            {

                                if (ct2 is SDSelect)
                                {
                                    string sText = (ct2 as SDSelect).SqlWhere;
                                    if (!string.IsNullOrEmpty(sText))
                                    {
                                        if (string.IsNullOrEmpty(sWhere))
                                        {
                                            sWhere = " WHERE " + sText;
                                        }
                                        else
                                        {
                                            sWhere += " AND " + sText;
                                        }
                                    }
                                }

                            }
                        }
                    }

                    #endregion

                    //Tabelle initialisieren
                    tblDocs = new DocsMerchandise(this.mclsAppSettings.Connection, this.mclsAppSettings.IdCompany, 0, this.mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
                    // The document table is opened with type 0, and the actual type of each
                    // document is passed to Read in the loop.
                    tblDocs.DocSumsDigits = this.mclsAppSettings.IniValues.DocsDefaultDecimalPlaces;

                    // Documents are joined to their recipients on IdDoc, IdDocType and IdCompany,
                    // so R.IdAdress is available for filtering by the collected IDs.
                    string sSql = "SELECT D.IdDoc, D.IdDocType, D.IdCompany, D.DocDate, D.IdDocSpecification, R.IdAdress FROM tblDocs D INNER JOIN tblDocs_Recipients R ON (D.IdDoc = R.IdDoc) AND (D.IdDocType = R.IdDocType) AND (D.IdCompany = R.IdCompany)";

                    //Zusatzwhereclause
                    if (cmbDocTypes.SelectedValue.ToString() != "")
                    {
                        if (sWhere == "")
                        {
                            sWhere = " WHERE " + cmbDocTypes.SelectedValue;
                        }
                        else
                        {
                            sWhere = sWhere + " AND " + cmbDocTypes.SelectedValue;
                        }
                    }

                    //Hinzufügen übergeben Ids
                    if (!string.IsNullOrEmpty(sCollectedIds))
                    {
                        if (string.IsNullOrEmpty(sWhere))
                        {
                            sWhere = " WHERE R.IdAdress IN (" + sCollectedIds + ")";
                        }
                        else
                        {
                            sWhere += " AND R.IdAdress IN (" + sCollectedIds + ")";
                        }
                    }

                    SelectItem itmSort = lstSort.SelectedItem as SelectItem;

                    // With no sort entry selected, no ORDER BY is added and the database order is
                    // used.
                    if (itmSort != null)
                    {
                        sOrderBy = " ORDER BY " + itmSort.Fieldname + " ASC";
                    }

                    // Filter X, IDs 'A1' and sort field F give the base query + " WHERE X AND
                    // R.IdAdress IN ('A1') ORDER BY F ASC".
                    string strSqlUtil = sSql + sWhere + sOrderBy;

                    DataSet ds = new DataSet();
                    SDDBConnection.GetAdapter(this.mclsAppSettings.Connection, strSqlUtil).Fill(ds);

                    progressBar1.Position = 0;
                    progressBar1.Properties.Step = 1;
                    progressBar1.Properties.PercentView = true;
                    progressBar1.Properties.Minimum = 0;
                    // The maximum is the row count and the step is 1, so each document moves the
                    // bar by one.
                    progressBar1.Properties.Maximum = ds.Tables[0].Rows.Count;

                    // The flag is set only after the query has run, just before the loop that
                    // DoEvents can interrupt.
                    this.mbIsRunning = true;

                    //Datensätze drucken
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        ParamString prmValuesData = ParamString.FromDataRow(dr);
                        // Read uses Throw, so a document that cannot be read stops the whole run
                        // through the catch block.
                        tblDocs.Read(DataHandler.CString(prmValuesData.GetValue("IdDoc")), DataHandler.CString(prmValuesData.GetValue("IdDocType")), ZallaFen.ExHandler.enuExHandling.Throw);
                        tblDocs.AppPath = AppSettings.AppPath;

                        if (bExport)
                        {
                            // The PDF name drops the last three characters of Filename and appends
                            // ".pdf". "Doc123.tx" becomes "Doc123.pdf"; Filename needs at least
                            // three characters.
                            sFilename = tblDocs.Filename.ToString();
                            AppRoutines.ExportDocument(tblDocs, tblDocs.TemplateName.CString(), ZallaFen.Routines.AddSlashToPath(sTargetdir, true) + sFilename.Substring(0, sFilename.Length - 3) + ".pdf", this.mclsAppSettings);
                        }
                        else
                        {
                            // Each document goes straight to the printer picked in the dialog,
                            // without a preview.
                            AppRoutines.PrintDocument(tblDocs, false, sPrinter, this.mclsAppSettings);
                        }

                        this.progressBar1.PerformStep();
                        this.progressBar1.Update();
                        // DoEvents keeps the form responsive and lets it clear mbIsRunning, which
                        // is checked right after.
                        System.Windows.Forms.Application.DoEvents();

                        // A cleared flag raises the UserClosed exception, which leaves the loop
                        // through the catch block.
                        if (!this.mbIsRunning)
                            this.mclsAppSettings.ExHandler.ThrowException(ZallaFen.ExHandler.enuMsgNoPs.UserClosed);
                    }
                }
            }
            catch (Exception e)
            {
                this.mclsAppSettings.ExHandler.ShowException(e);
                if (frmDocs != null)
                    frmDocs.Dispose();
            }
            finally
            {
                // The flag is reset after completion, an error or a stop, so a new run can start.
                this.mbIsRunning = false;
            }
        }
        #endregion

    }
}
