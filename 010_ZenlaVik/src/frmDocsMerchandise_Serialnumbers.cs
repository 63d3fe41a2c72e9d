/*
 * Lets the user assign serial numbers to the serial-numbered article positions of a merchandise
 * document, either for every position at once or for the single position passed in as a
 * ParamString. On load the grid columns and the DataTable are built, and LoadDatas then fills the
 * table: purchase documents get one blank row for each serial number still missing, and sales
 * documents get one pre-checked row for each serial number of the article whose IdDocTypeSale is
 * 0. Every cell change runs the count checks again through DisplayStatus, which enables OK only
 * when the checked rows and the correctly filled rows both equal the needed count, and for
 * purchases only when none of the entered numbers exist yet. OK calls Process, which writes new
 * serial records for purchases, or stamps sale fields onto existing records for sales and can also
 * create object entries for the recipient. On success it sets the flags that let the form close
 * without the cancel prompt.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using SDImages;
using ZallaFen;
using ZenlaVik.Tables;

namespace ZenlaVik
{
	public partial class frmDocsMerchandise_Serialnumbers : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Shared application context. The constructors call SetFormValues before
		/// InitializeComponent and SetupForm after it, and Dispose in the designer part writes the
		/// form values back through SetIniFormValues.
		/// </summary>
		AppSettings mclsAppSettings;

		DocsMerchandise mclsDocs;
		/// <summary>
		/// The position whose serial numbers are edited. It stays null when the summary constructor
		/// is used, and CorrectRows relies on that null to choose its counting mode.
		/// </summary>
		ParamString psDetails;
		/// <summary>
		/// A single Articles instance reused for every article read. Each Read in LoadDatas and
		/// Process replaces its current record, so its values are only valid right after the
		/// matching Read.
		/// </summary>
		Articles mclsArticles;
		DataTable dtDatas;

		/// <summary>
		/// Number of serial numbers the document still needs, built up in LoadDatas. It is the
		/// target that CheckedRows and CorrectRows must both match.
		/// </summary>
		int iNumberOfSerialnumbersNeeded;

		public bool boPurchase;
		/// <summary>
		/// Set after a successful Process, or when LoadDatas finds too few serial numbers. While it
		/// is false, the Closing handler asks before it lets the form close.
		/// </summary>
		public bool boIsProcessed;

		/// <summary>
		/// Set only when Process finishes every row without an early return.
		/// </summary>
		public bool bAllArticlesBooked;

		/// <summary>
		/// True for the whole-document constructor. LoadDatas then walks all positions instead of
		/// the one in psDetails.
		/// </summary>
		bool boAsDocSummary;

		#region  Konstruktor

		/// <summary>
		/// Opens the form for every position of the document, so psDetails remains null.
		/// </summary>
		public frmDocsMerchandise_Serialnumbers(AppSettings clsX, DocsMerchandise clsDocs)
		{
			mclsAppSettings = clsX;
			mclsAppSettings.SetFormValues(this);
			InitializeComponent();
			mclsAppSettings.SetupForm(this);

			mclsDocs = clsDocs;
			boAsDocSummary = true;
			boPurchase = mclsDocs.IsPurchaseDoc();

			mclsArticles = new Articles(mclsAppSettings.Connection);
		}

		/// <summary>
		/// Opens the form for one document position, whose fields IdArticle, Quantity, Line, IdDoc,
		/// IdDocType, IdCompany and PosNr are read in LoadDatas.
		/// </summary>
		public frmDocsMerchandise_Serialnumbers(AppSettings clsX, DocsMerchandise clsDocs, ParamString psDocsDetails)
		{
			mclsAppSettings = clsX;
			mclsAppSettings.SetFormValues(this);
			InitializeComponent();
			mclsAppSettings.SetupForm(this);

			psDetails = psDocsDetails;
			mclsDocs = clsDocs;
			boAsDocSummary = false;
			boPurchase = mclsDocs.IsPurchaseDoc();

			mclsArticles = new Articles(mclsAppSettings.Connection);
		} 

		#endregion

		#region  Properties

		/// <summary>
		/// Builds the status text for the tooltip and the error message. The checks run in order
		/// and each later match overwrites the earlier text, so the priority from lowest to highest
		/// is: wrong correct-row count, wrong checked-row count, serial numbers that already exist
		/// (purchase only), all correct. Example: needed 3, correct 2, checked 3 on a sale gives
		/// the correct-row message, and if checked were 2 as well the checked-row message would
		/// replace it.
		/// </summary>
		private string MessageDescription
		{
			get 
			{
				string s = "";
				int iCorrectRows = CorrectRows;
				int iCheckedRows = CheckedRows;
				int iNumberOrSNs = NumberOfExistingSerialnumbers;
				string sDocText = mclsDocs.DocText();

				if (iNumberOfSerialnumbersNeeded != iCorrectRows)
				{
					s = "Die Anzahl der Mengen im " + sDocText + " (" + iNumberOfSerialnumbersNeeded.ToString() + ") stimmen nicht mit den korrekt ausgefüllten Seriennummern (" + iCorrectRows.ToString() + ") überein!";
				}
				if (iNumberOfSerialnumbersNeeded != iCheckedRows)
				{
					s = "Die Anzahl der Mengen im " + sDocText + " (" + iNumberOfSerialnumbersNeeded.ToString() + ") stimmen nicht mit den angehakten Seriennummern (" + iCheckedRows.ToString() + ") überein!";
				}
				if (boPurchase)
				{
					if (iNumberOrSNs != 0)
					{
						s = "Es existieren bereits " + iNumberOrSNs.ToString() + " Seriennummern!";
					}
					else
					{
						if (iNumberOfSerialnumbersNeeded == iCheckedRows && iNumberOfSerialnumbersNeeded == iCorrectRows)
						{
							s = "Alle Eingaben korrekt. Verarbeitung kann gestartet werden!";
						}
					}
				}
				else
				{
					if (iNumberOfSerialnumbersNeeded == iCheckedRows && iNumberOfSerialnumbersNeeded == iCorrectRows)
					{
						s = "Alle Eingaben korrekt. Verarbeitung kann gestartet werden!";
					}
				}
				return s;
			}
		}

		/// <summary>
		/// Counts the rows whose Status converts to true, whether or not a serial number was
		/// entered.
		/// </summary>
		private int CheckedRows
		{
			get 
			{
				int iRes = 0;
				foreach (DataRow dr in dtDatas.Rows)
				{
					if (DataHandler.CBoolean(dr["Status"]))
					{
						iRes = iRes + 1;
					}
				}
				return iRes;
			}
		}

		/// <summary>
		/// Counts rows that are checked and have a non-empty serial number. In single-position mode
		/// every such row counts. In summary mode each article ID is capped at the number the
		/// document reports through GetNumberOfArticlesSerialnumber.
		/// </summary>
		private int CorrectRows
		{
			get 
			{
				int iRes = 0;
				int iCounter = 0;
				string sPosId = "";

				// Zeilenweise Seriennummern aus Liste durchlaufen
				foreach (DataRow dr in dtDatas.Rows)
				{
					if (DataHandler.CBoolean(dr["Status"]) && dr["Serialnumber"].ToString() != "")
					{
						if (psDetails == null)
						{
							int iSerialnumbersInDoc = mclsDocs.GetNumberOfArticlesSerialnumber(dr["ID"].ToString());
							// The counter restarts only when the ID differs from the previous
							// qualifying row. Example: three checked rows for article A, with the
							// document reporting 2, give counter values 1 and 2, and the third row
							// is not counted, so the result is 2.
							if (dr["ID"].ToString() != sPosId && sPosId != "")
							{
								iCounter = 0;
							}
							if (iSerialnumbersInDoc > iCounter)
							{
								iRes = iRes + 1;
								iCounter = iCounter + 1;
							}
							sPosId = dr["ID"].ToString();
						}
						else
						{
							iRes = iRes + 1;
						}
					}
				}

				return iRes;
			}
		}

		/// <summary>
		/// Counts checked, filled rows whose article and serial number pair already exists in the
		/// serial number table. Errors during the lookup are ignored, so a failed lookup is not
		/// counted.
		/// </summary>
		private int NumberOfExistingSerialnumbers
		{
			get 
			{
				int iRes = 0;
				foreach (DataRow dr in dtDatas.Rows)
				{
					if (DataHandler.CBoolean(dr["Status"]) && dr["Serialnumber"].ToString() != "")
					{
						if (mclsArticles.Serialnumbers.Exists(dr["ID"].ToString(), dr["Serialnumber"].ToString(), ExHandler.enuExHandling.eErrIgnore))
						{
							iRes = iRes + 1;
						}
					}
				}
				return iRes;
			}
		}

		private int[] SelectedRows
		{
			get 
			{
				return GridView1.GetSelectedRows();
			}
		}

		/// <summary>
		/// Index of the first selected grid row, or -1 when the helper lookup throws, for example
		/// when nothing can be read from the selection.
		/// </summary>
		private int CurrentRowIndex
		{
			get 
			{
				try
				{
					return SDGridHelper.SelectedRowIndex(grdDatas)[0];
				}
				catch
				{
					return -1;
				}
			}
			set
			{
				SDGridHelper.SetSelectedRowIndex(grdDatas, value);
			}
		} 

		#endregion

		#region  Overrides

		protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
		{
			return new XtraFormPainter(this, LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
		}

		#endregion

		#region  Objektmethoden

		#region  private

		/// <summary>
		/// Flips the Status of the current row between "0" and "1". The value is written through
		/// the view, which raises CellValueChanged, so DisplayStatus evaluates the counts again.
		/// </summary>
		private void ToggleStatus()
		{
			try
			{
				int iIndex = CurrentRowIndex;
				if (iIndex >= 0)
				{
					string sRes = GridView1.GetRowCellValue(iIndex, "Status").ToString();
					if (DataHandler.CBoolean(sRes))
					{
						sRes = "0";
					}
					else
					{
						sRes = "1";
					}
					GridView1.SetRowCellValue(iIndex, "Status", sRes);
				}
			}
			catch (Exception ex)
			{
				mclsAppSettings.HandleInternalException(ex);
			}
		}

		/// <summary>
		/// Builds the grid columns by field name. Binding happens later, when LoadDatas assigns
		/// dtDatas as DataSource, so these field names must match the columns created in
		/// SetupDataTable.
		/// </summary>
		private void SetupGrid()
		{
			try
			{
				DevExpress.XtraGrid.Views.BandedGrid.SDGridBand Band1 = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
				Band1.Columns.Clear();
				GridView1.Columns.Clear();

				// The selection column uses a user-defined check edit whose checked and unchecked
				// values are 1 and 0, matching the Int32 Status column of dtDatas.
				DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn col = SDGridHelper.GetBandedGridColumn("Status", "Auswahl", true, false, true, true, true, 30);
				// Repository Image
				DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit rep = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
				rep.PictureChecked = ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 40);
				rep.PictureUnchecked = ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 15);
				rep.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
				rep.ValueChecked = 1;
				rep.ValueUnchecked = 0;

				grdDatas.RepositoryItems.Add(rep);
				// Both this editor change and a grid double-click lead to ToggleStatus for the
				// current row.
				rep.CheckedChanged += new EventHandler(checkEdit1_CheckedChanged);

				col.ColumnEdit = rep;
				SDGridHelper.AddGridColumn(GridView1, Band1, col);

				SDGridHelper.AddGridColumn(GridView1, Band1, AppRoutines.GetDefaultColumn("ID", "ID", "GridColumnIdDoc", true, 70, false));
				SDGridHelper.AddGridColumn(GridView1, Band1, AppRoutines.GetDefaultColumn("Shorttext1", "Kurztext 1", true, 70, false));

				col = AppRoutines.GetDefaultColumn("Serialnumber", "Seriennummer", true, 100, false);
				// Serial numbers can only be typed in for purchases. Sale rows are pre-filled from
				// existing serial records and are only checked or unchecked.
				if (boPurchase)
				{
					col.OptionsColumn.AllowEdit = true;
					col.OptionsColumn.ReadOnly = false;
				}
				else
				{
					col.OptionsColumn.AllowEdit = false;
					col.OptionsColumn.ReadOnly = true;
				}
				SDGridHelper.AddGridColumn(GridView1, Band1, col);

				SDGridHelper.AddGridColumn(GridView1, Band1, SDGridHelper.GetBandedGridColumn("Description", "Beschreibung", true, false, true, true, true, 150));
				SDGridHelper.AddGridColumn(GridView1, Band1, AppRoutines.GetDefaultColumn("Processed", "Verarbeitet", true, 50, false));				
				SDGridHelper.AddGridColumn(GridView1, Band1, AppRoutines.GetDefaultColumn("IdCompany", "Mandant", true, 50, false));
				SDGridHelper.AddGridColumn(GridView1, Band1, AppRoutines.GetDefaultColumn("IdDoc", "Dokument", true, 50, false));
				SDGridHelper.AddGridColumn(GridView1, Band1, AppRoutines.GetDefaultColumn("IdDocType", "Dokumentart", true, 50, false));
				SDGridHelper.AddGridColumn(GridView1, Band1, AppRoutines.GetDefaultColumn("Line", "Zeile", true, 50, false));
				SDGridHelper.AddGridColumn(GridView1, Band1, AppRoutines.GetDefaultColumn("PosNr", "PosNr", true, 50, false));

				GridView1.Bands.Add(Band1);

				// Restores a per-user saved layout from AppPath\Layout\<grid name>_<form
				// name>_<UserId>.xml, which overrides the column setup above when the file is
				// applied.
				if (mclsAppSettings.IniValues.ReloadGridLayoutAutomatically)
				{
					string sLayoutFile = AppSettings.AppPath + @"\Layout\" + grdDatas.Name + "_" + grdDatas.FindForm().Name.ToString() + "_" + mclsAppSettings.UserId + ".xml";
					AppRoutines.RestoreGridLayout(grdDatas, sLayoutFile, false);
				}
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Creates the in-memory table behind the grid. Status and Processed are Int32 flags read
		/// through DataHandler.CBoolean, and the remaining columns carry the position keys copied
		/// into the serial records by Process.
		/// </summary>
		private void SetupDataTable()
		{
			dtDatas = new DataTable();

			DataColumn colStatus = new DataColumn();
			colStatus.DataType = Type.GetType("System.Int32");
			colStatus.ColumnName = "Status";
			dtDatas.Columns.Add(colStatus);

			DataColumn colID = new DataColumn();
			colID.DataType = Type.GetType("System.String");
			colID.ColumnName = "ID";
			dtDatas.Columns.Add(colID);

			DataColumn colShorttext1 = new DataColumn();
			colShorttext1.DataType = Type.GetType("System.String");
			colShorttext1.ColumnName = "Shorttext1";
			dtDatas.Columns.Add(colShorttext1);

			DataColumn colSerialnumber = new DataColumn();
			colSerialnumber.DataType = Type.GetType("System.String");
			colSerialnumber.ColumnName = "Serialnumber";
			dtDatas.Columns.Add(colSerialnumber);

			DataColumn colDescription = new DataColumn();
			colDescription.DataType = Type.GetType("System.String");
			colDescription.ColumnName = "Description";
			dtDatas.Columns.Add(colDescription);

			DataColumn colProcessed = new DataColumn();
			colProcessed.DataType = Type.GetType("System.Int32");
			colProcessed.ColumnName = "Processed";
			dtDatas.Columns.Add(colProcessed);

			DataColumn colIdDoc = new DataColumn();
			colIdDoc.DataType = Type.GetType("System.Int32");
			colIdDoc.ColumnName = "IdDoc";
			dtDatas.Columns.Add(colIdDoc);

			DataColumn colIdCompany = new DataColumn();
			colIdCompany.DataType = Type.GetType("System.Int32");
			colIdCompany.ColumnName = "IdCompany";
			dtDatas.Columns.Add(colIdCompany);

			DataColumn colIdDocType = new DataColumn();
			colIdDocType.DataType = Type.GetType("System.Int32");
			colIdDocType.ColumnName = "IdDocType";
			dtDatas.Columns.Add(colIdDocType);

			DataColumn colPosNr = new DataColumn();
			colPosNr.DataType = Type.GetType("System.String");
			colPosNr.ColumnName = "PosNr";
			dtDatas.Columns.Add(colPosNr);

			DataColumn colLine = new DataColumn();
			colLine.DataType = Type.GetType("System.Int32");
			colLine.ColumnName = "Line";
			dtDatas.Columns.Add(colLine);
		}

		/// <summary>
		/// Fills dtDatas and accumulates iNumberOfSerialnumbersNeeded. In summary mode it only
		/// takes positions of PosType "A" whose article can be read and is marked
		/// serial-numberable. In single mode it takes the article of psDetails.
		/// </summary>
		private void LoadDatas()
		{
			try
			{
				string sIdArticle = "";
				int iQuantity = 0;
				int iNumberOfAssignedSerialnumbers = 0;

				dtDatas.Rows.Clear();
				if (boAsDocSummary)
				{
					foreach (DataRow dr in mclsDocs.Details.Query("", "", ExHandler.enuExHandling.eErrHandling).Rows)
					{
						ParamString psPosDatas = ParamString.FromDataRow(dr);
						if (psPosDatas.GetValue("PosType").ToString() == "A" && mclsArticles.Read(psPosDatas.GetValue("IdArticle").ToString(), ExHandler.enuExHandling.eErrHandling))
						{
							if (DataHandler.CBoolean(mclsArticles.IsSerialnumberable))
							{
								if (boPurchase)
								{
									// Purchase: the serial numbers still missing are the position
									// quantity minus those already booked for the article and
									// line. Example: quantity 5 with 2 booked adds 3 to the needed
									// count and creates 3 blank rows. A difference of zero or less
									// creates no rows but is still added to the total.
									iQuantity = DataHandler.CInt(psPosDatas.GetValue("Quantity"));
									iNumberOfAssignedSerialnumbers = mclsDocs.GetNumberOfBookedArticlesSerialnumber(psPosDatas.GetValue("IdArticle").ToString(), psPosDatas.GetValue("Line").ToString());
									int iDiff = iQuantity - iNumberOfAssignedSerialnumbers;
									iNumberOfSerialnumbersNeeded = iNumberOfSerialnumbersNeeded + iDiff;
									for (int intNumber = 0; intNumber < iDiff; intNumber++)
									{
										AddArticleToDataTable(mclsArticles, "", dr);
									}
								}
								else
								{
									// Sale: loads the article's serial records. iQuantity becomes
									// the number of returned rows, and the needed count grows by
									// the value derived from the issue quantity minus the booked
									// count.
									DataTable dtSerialnumbers = mclsArticles.Serialnumbers.Query("", true, ExHandler.enuExHandling.eErrHandling);
									iQuantity = dtSerialnumbers.Rows.Count;
									int iIssueQty = DataHandler.CInt(psPosDatas.GetValue("Quantity"));
									iNumberOfAssignedSerialnumbers = mclsDocs.GetNumberOfBookedArticlesSerialnumber(psPosDatas.GetValue("IdArticle").ToString(), psPosDatas.GetValue("Line").ToString());
									iNumberOfSerialnumbersNeeded = iNumberOfSerialnumbersNeeded + DataHandler.CInt(DataHandler.NegateValue(iIssueQty - iNumberOfAssignedSerialnumbers) * -1);
									// The running total across all positions so far is compared
									// with this article's serial record count. When it is larger,
									// a message is shown, boIsProcessed is set so that Closing
									// does not prompt, and the form closes.
									if (iNumberOfSerialnumbersNeeded > iQuantity)
									{
										mclsAppSettings.DisplayMessage("Nicht genügend Seriennummern vorhanden!");
										boIsProcessed = true;
										Close();
										return;
									}
									else
									{
										// Only serial records with an IdDocTypeSale of 0 become
										// selectable rows, and each one starts checked.
										for (int intNumber = 0; intNumber < iQuantity; intNumber++)
										{
											if (DataHandler.CInt(dtSerialnumbers.Rows[intNumber]["IdDocTypeSale"]) == 0)
											{
												AddArticleToDataTable(mclsArticles, dtSerialnumbers.Rows[intNumber]["Serialnumber"].ToString(), dr);
											}
										}
									}
								}
							}
						}
					}
				}
				else
				{
					sIdArticle = psDetails.GetValue("IdArticle").ToString();
					if (mclsArticles.Read(sIdArticle, ExHandler.enuExHandling.eErrHandling))
					{
						int iPosQuantity = DataHandler.CInt(psDetails.GetValue("Quantity"));
						iNumberOfAssignedSerialnumbers = mclsDocs.GetNumberOfBookedArticlesSerialnumber(sIdArticle, psDetails.GetValue("Line").ToString());
						// Single position: the same quantity minus booked difference as the
						// summary case, but it is assigned to the needed count instead of added to
						// it.
						iQuantity = iPosQuantity - iNumberOfAssignedSerialnumbers;
						if (boPurchase)
						{
							iNumberOfSerialnumbersNeeded = iQuantity;
							for (int intNumber = 0; intNumber < iQuantity; intNumber++)
							{
								AddArticleToDataTable(mclsArticles, "", psDetails.GetValue("IdDoc").ToString(), psDetails.GetValue("IdDocType").ToString(), psDetails.GetValue("IdCompany").ToString(), psDetails.GetValue("Line").ToString(), psDetails.GetValue("PosNr").ToString());
							}
						}
						else
						{
							DataTable dtSerialnumbers = mclsArticles.Serialnumbers.Query("", true, ExHandler.enuExHandling.eErrHandling);
							iQuantity = dtSerialnumbers.Rows.Count;
							
							iNumberOfSerialnumbersNeeded = iPosQuantity - iNumberOfAssignedSerialnumbers;
							if (iNumberOfSerialnumbersNeeded > iQuantity)
							{
								mclsAppSettings.DisplayMessage("Nicht genügend Seriennummern vorhanden!");
								boIsProcessed = true;
								Close();
								return;
							}
							else
							{
								for (int intNumber = 0; intNumber < iQuantity; intNumber++)
								{
									if (DataHandler.CInt(dtSerialnumbers.Rows[intNumber]["IdDocTypeSale"]) == 0)
									{
										AddArticleToDataTable(mclsArticles, dtSerialnumbers.Rows[intNumber]["Serialnumber"].ToString(), psDetails.GetValue("IdDoc").ToString(), psDetails.GetValue("IdDocType").ToString(), psDetails.GetValue("IdCompany").ToString(), psDetails.GetValue("Line").ToString(), psDetails.GetValue("PosNr").ToString());
									}
								}
							}	
						}
					}
				}

				// The grid is hidden while its DataSource is set and shown again afterwards.
				grdDatas.Visible = false;
				grdDatas.DataSource = dtDatas;
				grdDatas.Visible = true;
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Appends one row for a position from the summary loop, copying the document keys from the
		/// position's DataRow. New rows start checked (Status 1), unprocessed (Processed 0) and
		/// with an empty description.
		/// </summary>
		private void AddArticleToDataTable(Articles clsArticles, string sSerialnumber, DataRow dr)
		{ // aus LoadDatas für wenn Ausgangsdokument über Zusammenfassung für die Warnahme verarbeitet wird !
			DataRow drNew = dtDatas.NewRow();
			drNew["ID"] = clsArticles.ID.ToString();
			drNew["Shorttext1"] = clsArticles.DescriptionLine1.ToString();
			drNew["Serialnumber"] = sSerialnumber;
			drNew["Description"] = "";
			drNew["Status"] = 1;
			drNew["Processed"] = 0;
			drNew["IdDoc"] = DataHandler.CInt(dr["IdDoc"]);
			drNew["IdDocType"] = DataHandler.CInt(dr["IdDocType"]);
			drNew["IdCompany"] = DataHandler.CInt(dr["IdCompany"]);
			drNew["Line"] = DataHandler.CInt(dr["Line"]);		
			drNew["PosNr"] = dr["PosNr"].ToString();
			dtDatas.Rows.Add(drNew);
		}

		/// <summary>
		/// Same row layout as the other overload, but the document keys come as strings from
		/// psDetails and are converted with DataHandler.CInt, except PosNr, which stays a string.
		/// </summary>
		private void AddArticleToDataTable(Articles clsArticles, string sSerialnumber, string sIdDoc, string sIdDocType, string sIdCompany, string sLine, string sPosNr)
		{ // aus LoadDatas für wenn eine einzelne Position verarbeitet wird !
			DataRow drNew = dtDatas.NewRow();
			drNew["ID"] = clsArticles.ID.ToString();
			drNew["Shorttext1"] = clsArticles.DescriptionLine1.ToString();
			drNew["Serialnumber"] = sSerialnumber;
			drNew["Description"] = "";
			drNew["Status"] = 1;
			drNew["Processed"] = 0;
			drNew["IdDoc"] = DataHandler.CInt(sIdDoc);
			drNew["IdDocType"] = DataHandler.CInt(sIdDocType);
			drNew["IdCompany"] = DataHandler.CInt(sIdCompany);
			drNew["Line"] = DataHandler.CInt(sLine);
			drNew["PosNr"] = sPosNr;
			dtDatas.Rows.Add(drNew);
		} 

		/// <summary>
		/// Writes the grid rows to the database once CheckSerialnumbersCount passes, and shows
		/// MessageDescription otherwise. Only rows that are checked and not yet marked Processed
		/// are handled, and each written row gets Processed = 1, so rows written before an early
		/// return are skipped on the next OK.
		/// </summary>
		private bool Process()
		{
			bool boRes = false;

			try
			{
				if (CheckSerialnumbersCount())
				{
					foreach (DataRow dr in dtDatas.Rows)
					{
						if (DataHandler.CBoolean(dr["Status"]) && !DataHandler.CBoolean(dr["Processed"]))
						{
							string sIdArticle = dr["ID"].ToString();
							string sSerialnumber = dr["Serialnumber"].ToString();
							string sDescription = dr["Description"].ToString();
							if (mclsArticles.Read(sIdArticle, ExHandler.enuExHandling.eErrHandling))
							{
								if (boPurchase)
								{
									// A purchase serial number must not exist for the article. On
									// the first duplicate, processing stops and returns false,
									// which keeps the form open with boIsProcessed still false.
									if (mclsArticles.Serialnumbers.Read(sIdArticle, sSerialnumber, ExHandler.enuExHandling.eErrIgnore))
									{
										string sMessage = "Die Seriennummer: " + sSerialnumber + " existiert bereits bei dem Artikel: " + sIdArticle;
										mclsAppSettings.DisplayMessage(sMessage);
										return false;
									}
									else
									{
										mclsArticles.Serialnumbers.Add();
										mclsArticles.Serialnumbers.IdArticle = sIdArticle;
										mclsArticles.Serialnumbers.Serialnumber = sSerialnumber;
										mclsArticles.Serialnumbers.DescriptionPurchase = sDescription;
										mclsArticles.Serialnumbers.PosNrPurchase = dr["PosNr"].ToString();
										mclsArticles.Serialnumbers.IdCompanyPurchase = dr["IdCompany"].ToString();
										mclsArticles.Serialnumbers.IdDocPurchase = dr["IdDoc"].ToString();
										mclsArticles.Serialnumbers.IdDocTypePurchase = dr["IdDocType"].ToString();
										mclsArticles.Serialnumbers.LinePurchase = dr["Line"].ToString();
										mclsArticles.Serialnumbers.Update();
										dr["Processed"] = 1;										
									}									
								}
								else
								{
									// Sale: the existing serial record is read and its sale fields
									// are filled from the row. If the record cannot be read, the
									// row stays unprocessed.
									if (mclsArticles.Serialnumbers.Read(sIdArticle, sSerialnumber, ExHandler.enuExHandling.eErrHandling))
									{
										mclsArticles.Serialnumbers.Edit();
										mclsArticles.Serialnumbers.DescriptionSale = sDescription;
										mclsArticles.Serialnumbers.PosNrSale = dr["PosNr"].ToString();
										mclsArticles.Serialnumbers.IdCompanySale = dr["IdCompany"].ToString();
										mclsArticles.Serialnumbers.IdDocSale = dr["IdDoc"].ToString();
										mclsArticles.Serialnumbers.IdDocTypeSale = dr["IdDocType"].ToString();
										mclsArticles.Serialnumbers.LineSale = dr["Line"].ToString();
										mclsArticles.Serialnumbers.Update();
										dr["Processed"] = 1;
										// With the checkbox set, the serial number is also
										// recorded under an object for the document's recipient.
										// The object header is created first if none is found for
										// the recipient and company, and a detail line is then
										// appended after the current last line.
										if (chkCreateObjects.Checked)
										{
											Objects clsObj = new Objects(mclsAppSettings.Connection, mclsAppSettings.IdCompany, 70);
											if (!clsObj.Read(mclsDocs.Recipient.IdAdress.ToString(), dr["IdCompany"].ToString(), ExHandler.enuExHandling.eErrIgnore))
											{
												clsObj.Add();
												clsObj.IdAdress = mclsDocs.Recipient.IdAdress;
												clsObj.IdDoc = clsObj.FreeId;
												clsObj.ObjectName = mclsDocs.Recipient.CompanyName1;
												clsObj.Update();
											}
											clsObj.Details.Add();
											clsObj.Details.SerialNumber = dr["Serialnumber"].ToString();
											clsObj.Details.Line = clsObj.Details.LastLine + 1;
											clsObj.Details.Description = mclsArticles.DescriptionLine1;
											clsObj.Details.DateOfPuttingIntoOperation = mclsDocs.DocDate;
											clsObj.Details.IdSupplier = mclsArticles.IdSupplier1;
											// The supplier name is only filled in when the
											// article's first supplier address can be read.
											if (clsObj.Adress.Read(mclsArticles.IdSupplier1.ToString(), ExHandler.enuExHandling.eErrIgnore))
											{
												clsObj.Details.Supplier = clsObj.Adress.CompanyName1;
											}
											
											clsObj.Details.Update();
										}											
									}
								}
							}
						}
					}
					// These flags are reached only when every row was handled without an early
					// return. boIsProcessed lets Closing pass without asking.
					boIsProcessed = true;
					bAllArticlesBooked = true;
					boRes = true;
				}
				else
				{
					mclsAppSettings.DisplayMessage(MessageDescription);
				}
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
			return boRes;
		}

		/// <summary>
		/// True only when the checked rows and the correctly filled rows both equal the needed
		/// count, and, for purchases, none of the entered serial numbers already exist. An
		/// exception yields false.
		/// </summary>
		private bool CheckSerialnumbersCount()
		{
			bool boRes = false;
			try
			{
				if (iNumberOfSerialnumbersNeeded == CheckedRows && iNumberOfSerialnumbersNeeded == CorrectRows)
				{
					if (boPurchase)
					{
						if (NumberOfExistingSerialnumbers == 0)
						{
							boRes = true;
						}
					}
					else
					{
						boRes = true;
					}
				}
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
			return boRes;
		}

		/// <summary>
		/// Runs after load and after every cell edit. It enables OK only when the checks pass, puts
		/// MessageDescription into the tooltip, and picks one of two images for the success and
		/// failure states.
		/// </summary>
		private void DisplayStatus()
		{
			try
			{
				bool boChecked = CheckSerialnumbersCount();
				btnOk.Enabled = boChecked;
				((DevExpress.Utils.ToolTipTitleItem)pictureEdit1.SuperTip.Items[0]).Text = MessageDescription;
				if (boChecked)
				{					
					pictureEdit1.Image = ImageLoader.GetImageFromList(mclsAppSettings.ImageList32, 83);
				}
				else
				{
					pictureEdit1.Image = ImageLoader.GetImageFromList(mclsAppSettings.ImageList32, 81);
				}
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		} 

		#endregion

		#endregion

		#region  Events

		/// <summary>
		/// The order matters: LoadDatas needs the table from SetupDataTable, and DisplayStatus
		/// needs the loaded rows and the needed count.
		/// </summary>
		private void frmDocsMerchandise_Serialnumbers_Load(object sender, EventArgs e)
		{
			try
			{
				SetupGrid();
				SetupDataTable();
				LoadDatas();
				SDGridHelper.SetFont(grdDatas, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
				// The checkbox is hidden for purchases because objects are only created in the
				// sale branch of Process.
				if (boPurchase)
				{
					chkCreateObjects.Visible = false;
				}
				chkCreateObjects.Checked = mclsAppSettings.IniValues.ArticleSerialnumber_AddObject;
				DisplayStatus();
				pictureEdit1.ContextMenuStrip = new ContextMenuStrip();
				grdDatas.ContextMenuStrip = mclsAppSettings.ContextMenue("GridStandard", false, false, true);
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// While nothing has been processed, the user is asked to confirm. Only the answer Yes lets
		/// the form close, and the checkbox state is saved to the ini values on either answer.
		/// After processing, the form closes without a prompt and the checkbox state is not saved.
		/// </summary>
		private void frmDocsMerchandise_Serialnumbers_Closing(object sender, CancelEventArgs e)
		{
			if (!boIsProcessed)
			{
                bool boCancel = true;
                if (mclsAppSettings.DisplayDialog("Wollen Sie die Verarbeitung abbrechen?") == DialogResult.Yes)
				{
					boCancel = false;
				}
				mclsAppSettings.IniValues.ArticleSerialnumber_AddObject = chkCreateObjects.Checked;
				e.Cancel = boCancel;
			}
		}

		private void checkEdit1_CheckedChanged(object sender, EventArgs e)
		{
			ToggleStatus();
		}

		private void grdDatas_DoubleClick(object sender, EventArgs e)
		{
			ToggleStatus();
		}

		/// <summary>
		/// Goes through the Closing handler, so the confirmation prompt still applies.
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// The form closes only when Process succeeds. On failure it stays open so the rows can be
		/// corrected.
		/// </summary>
		private void btnOk_Click(object sender, EventArgs e)
		{
			if (Process())
			{
				Close();
			}
		}

		/// <summary>
		/// Each committed cell edit, including the Status toggles and typed serial numbers, updates
		/// the OK button and the status icon.
		/// </summary>
		private void GridView1_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
		{
			DisplayStatus();
		}
		#endregion
	}
}
