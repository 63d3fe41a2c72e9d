/*
 * Builds and fills two banded grids on an object-details form: one lists the documents linked to
 * an object line, the other lists the file attachments of that line. SetupGrid must run first to
 * define the columns, the picture check editors for the two flag columns and, when the DMS module
 * is installed, status colouring on the attachment grid. FillGrid then loads the documents
 * referenced by service records, follows source links to further documents of types 25, 30 and 35,
 * and uses RowExists to skip rows already collected. It then adds net and gross sums, binds the
 * result newest first and calls FillGridExternal. PosEdit opens the focused document in a modal
 * merchandise dialog.
 */
using DBConnection = ZallaFen.DBConnection;
using System;
using System.Windows.Forms;
using System.Data;
using ZenlaVik.Tables;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.BandedGrid;
using ZallaFen;

using ZallaFen.DBConnection;
using DevExpress.XtraEditors.Repository;

namespace ZenlaVik
{
	public partial class frmObjectsDetails : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Rebuilds both grids' column sets from scratch; any exception is passed to the app's
		/// exception handler and the remaining setup steps are skipped.
		/// </summary>
		private void SetupGrid()
		{
			try
			{
				// AddGridColumn receives both the view and the band, so both column collections
				// are emptied before the columns are added again.
				this.gridBand1.Columns.Clear();
				this.GridView1.Columns.Clear();
				
				this.gridBandExternal.Columns.Clear();
				this.GridViewExternal.Columns.Clear();
				
				// IdDocType, IdCompany and IdDoc together form the document key that FillGrid
				// matches on and PosEdit reads from the focused row.
				ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("IdDocType", "Typ", false,40, false));
				ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("IdCompany", "Mandant", false,40, false));
				ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("DocType", "DokumentTyp", true,50, true));
				ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("IdDoc", "Nummer", true,50, false));
				// The date column is shown in day.month.year form, with the value treated as a
				// DateTime.
				BandedGridColumn clmDate = AppRoutines.GetDefaultColumn("DocDate", "Datum", true,60, false);
				(((DevExpress.XtraGrid.Columns.GridColumn)(clmDate))).DisplayFormat.FormatString = "dd.MM.yyyy";
				(((DevExpress.XtraGrid.Columns.GridColumn)(clmDate))).DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
				ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, clmDate);
				ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("IdAdress", "Adress Nr.", true,40, false));
				// The captions of the two company name columns come from ini settings rather than
				// fixed text.
				ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("CompanyName1", mclsAppSettings.IniValues.AdressCompanyName1,true,120, false));
				ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("CompanyName2", mclsAppSettings.IniValues.AdressCompanyName2,true,120, false));
				ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("Ordertext", "Bestelltext", true,100, false));
				
				
				// The clmDate variable is reused for non-date columns; each assignment creates a
				// new column object, which is configured and then added.
				clmDate = AppRoutines.GetDefaultColumn("CompletelyProcessed", "Erledigt", true,20, false);
				
				// The check editor is registered in grdRecords' repository so the column can use
				// it; ExtendMySQlCheckEdit sets the stored checked and unchecked values when the
				// database is MySQL.
				DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit rep=(DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit)grdRecords.RepositoryItems.Add("CheckEdit");
				ExtendMySQlCheckEdit(rep);
				
				rep.Name="rep_CompletelyProcessed";
				// The checked and unchecked states use pictures from the 16-pixel image list, and
				// AllowGrayed false keeps the editor to two states.
				rep.PictureChecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 95);
				rep.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 93);
				
				rep.AllowGrayed = false;
				rep.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Style16;
				
				
				clmDate.ColumnEdit=rep;
				// The column is as wide as one image plus 2 pixels; a 16-pixel-wide image gives a
				// width of 18.
				clmDate.Width = mclsAppSettings.ImageList16.ImageSize.Width+2;
				ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, clmDate);
				
				
				// The printed flag gets its own editor instance so that it can show a different
				// checked picture from the processed flag.
				clmDate = AppRoutines.GetDefaultColumn("PrintoutOk", "Gedruckt", true,20, false);
				
				DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit rep1=(DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit)grdRecords.RepositoryItems.Add("CheckEdit");
				rep1.Name="rep_PrintoutOk";
				ExtendMySQlCheckEdit(rep1);
				
				
				rep1.PictureChecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 45);
				rep1.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 93);
				
				rep1.AllowGrayed = false;
				rep1.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Style16;
				
				
				clmDate.ColumnEdit=rep1;
				clmDate.Width = mclsAppSettings.ImageList16.ImageSize.Width+2;
				ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, clmDate);

				
				
				
				// Amounts are right-aligned and formatted with "c2", a currency with two decimals
				// in the current culture; UseTextOptions must be true for the alignment to apply.
				clmDate = AppRoutines.GetDefaultColumn("SumNet", "Summe netto", true,80, false);
				(((DevExpress.XtraGrid.Columns.GridColumn)(clmDate))).AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
				(((DevExpress.XtraGrid.Columns.GridColumn)(clmDate))).AppearanceCell.Options.UseTextOptions = true;
				(((DevExpress.XtraGrid.Columns.GridColumn)(clmDate))).DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
				(((DevExpress.XtraGrid.Columns.GridColumn)(clmDate))).DisplayFormat.FormatString = "c2";
				ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, clmDate);
				
				// Sum1 uses the overload with an extra column name and shows the gross amount (net
				// plus VAT) that FillGrid writes into each row.
				clmDate = AppRoutines.GetDefaultColumn("Sum1", "Summe brutto", "GridColumnSumNetVAT", true, 80, false);
				(((DevExpress.XtraGrid.Columns.GridColumn)(clmDate))).AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
				(((DevExpress.XtraGrid.Columns.GridColumn)(clmDate))).AppearanceCell.Options.UseTextOptions = true;
				(((DevExpress.XtraGrid.Columns.GridColumn)(clmDate))).DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
				(((DevExpress.XtraGrid.Columns.GridColumn)(clmDate))).DisplayFormat.FormatString = "c2";
				ZallaFen.SDGridHelper.AddGridColumn(this.GridView1, this.gridBand1, clmDate);

				
				// The band is attached to the view only after all of its columns have been added.
				this.GridView1.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
																									  	gridBand1
																									  });
				
				
				// The saved layout is reloaded only when the ini flag is set, after the document
				// grid's columns exist so that the layout has columns to apply to.
				if(mclsAppSettings.IniValues.ReloadGridLayoutAutomatically==true)
				{
					ReloadGridLayout(this.grdRecords);
				}
				
				// Attachment grid columns: record id, folder path and file name.
				ZallaFen.SDGridHelper.AddGridColumn(this.GridViewExternal, this.gridBandExternal, AppRoutines.GetDefaultColumn("IdAuto", "ID", true,40, false));
				ZallaFen.SDGridHelper.AddGridColumn(this.GridViewExternal, this.gridBandExternal, AppRoutines.GetDefaultColumn("FilePath", "Pfad", true, 240, false));
				ZallaFen.SDGridHelper.AddGridColumn(this.GridViewExternal, this.gridBandExternal, AppRoutines.GetDefaultColumn("FileName", "Dateiname", true, 160, false));
				
				// With the DMS module, the hidden IdState column drives two format conditions:
				// value 1 uses the DMS edit colour and value 2 the DMS locked colour. A readable
				// status text column and a row cell style handler are also added.
				if(this.mclsAppSettings.IsDMSModulInstalled==true)
				{
					clmDate=AppRoutines.GetDefaultColumn("IdState", "IdStatus", false, 30, false);
					ZallaFen.SDGridHelper.AddGridColumn(this.GridViewExternal, this.gridBandExternal, clmDate);
					DevExpress.XtraGrid.StyleFormatCondition sFormatCondition =ZallaFen.SDGridHelper.GetStyleFormatCondition(System.Drawing.Color.Empty, FENTEVO.DMSFunctions.DMSEditColor);
					sFormatCondition.Column=clmDate;
					sFormatCondition.Condition=DevExpress.XtraGrid.FormatConditionEnum.Equal;
					sFormatCondition.Value1 = 1;
					this.GridViewExternal.FormatConditions.Add(sFormatCondition);

					DevExpress.XtraGrid.StyleFormatCondition sFormatCondition1=ZallaFen.SDGridHelper.GetStyleFormatCondition(System.Drawing.Color.Empty, FENTEVO.DMSFunctions.DMSLockedColor);
					sFormatCondition1.Column=clmDate;
					sFormatCondition1.Condition=DevExpress.XtraGrid.FormatConditionEnum.Equal;
					sFormatCondition1.Value1 = 2;
					this.GridViewExternal.FormatConditions.Add(sFormatCondition1);
					ZallaFen.SDGridHelper.AddGridColumn(this.GridViewExternal, this.gridBandExternal, AppRoutines.GetDefaultColumn("StateDescription", "Status", true, 70, false));
					this.GridViewExternal.RowCellStyle+= new RowCellStyleEventHandler(GridViewExternal_RowCellStyle);
				}
				
				this.GridViewExternal.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
																									  	gridBandExternal
																									  });
				
			}
			catch(Exception exc)
			{
				// Any setup error is shown to the user, and the grids keep whatever columns were
				// added before the failure.
				mclsAppSettings.ExHandler.ShowException(exc);
			}
		}
		
		
		/// <summary>
		/// Builds the per-user layout file path
		/// AppPath\Layout\&lt;grid&gt;_&lt;form&gt;_&lt;user&gt;.xml; for grid grdRecords on a form
		/// named frmObjectsDetails and user 7 this gives
		/// ...\Layout\grdRecords_frmObjectsDetails_7.xml.
		/// </summary>
		private void ReloadGridLayout(DevExpress.XtraGrid.GridControl grd)
		{
			try
			{
				string FileName=AppSettings.AppPath + @"\Layout\" +grd.Name +"_"+grd.FindForm().Name.ToString() +"_" +  mclsAppSettings.UserId +".xml";
				AppRoutines.ReloadGridLayout(grd, mclsAppSettings.UserId, FileName);
			}
			catch(Exception e)
			{
				mclsAppSettings.ExHandler.ShowException(e);
			}
		}
		
		/// <summary>
		/// For MySQL the editor stores unsigned long 1 and 0 as checked and unchecked values, so
		/// that flag values of that type map to the check states; for other databases the editor's
		/// defaults stay unchanged.
		/// </summary>
		private void ExtendMySQlCheckEdit(DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit edit)
		{
			if(mclsAppSettings.mDatabaseType==DataHandler.SupportedDatabases.MySql)
			{
				edit.ValueChecked=1UL;
				edit.ValueUnchecked=0UL;
			}
		}
		
		private void FillGridExternal(ZallaFen.ParamString ps)
		{
			try
			{
				// If either key is empty the method returns without touching the grid, so the
				// previous attachment list stays visible.
				if(ps.GetValue("IdDoc").ToString() =="" || ps.GetValue("Line").ToString() =="")
				{
					return;
				}
				
				DataTable dt = new DataTable();
				string SqlCommand = "";
				
				dt = new DataTable();
				// Single quotes in the key values are doubled so that they stay inside the SQL
				// string literal.
				SqlCommand=FileAttachments.GetSqlSelect(false, mclsAppSettings.mDatabaseType) + " WHERE SourceTable='tblObjects_Details' AND SourceField='ID|Line' AND SourceId='" + ps.GetValue("IdDoc").ToString().Replace("'", "''")+ "|" + ps.GetValue("Line").ToString().Replace("'", "''")+ "'";
				
				DataSet myData = new DataSet();
				IDataAdapter myadapter=SDDBConnection.GetAdapter(mclsAppSettings.Connection,SqlCommand);
				myadapter.Fill(myData);
				dt=myData.Tables[0];
				
				// The grid is hidden while its data source is replaced and then shown again.
				this.grdExternalDocuments.Visible=false;
				this.grdExternalDocuments.DataSource = dt;
				this.grdExternalDocuments.Visible=true;
			}
			catch(Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
			}
		}

		/// <summary>
		/// Shows a wait form and collects documents in stages: direct documents, type 25 and type
		/// 30 documents sourced from them, type 30 documents linked through detail lines of the
		/// type 25 ones, and type 35 documents sourced from type 30 ones. It then adds sums and
		/// binds the result; the finally block closes the wait form on every exit.
		/// </summary>
		private void FillGrid(ZallaFen.ParamString ps)
		{
			ZallaFen.WaitForm.ShowWaitForm(this.mclsAppSettings.OpticalStyle, "Objekte / Anlagen", "Lade Dokumente ...", this.Handle);
			try
			{
				// Returning here still runs the finally block, so the wait form is closed even
				// when no keys are given.
				if(ps.GetValue("IdDoc").ToString() =="" || ps.GetValue("Line").ToString() =="")
				{
					return;
				}
				
				DataTable dt = new DataTable();
				DataTable dtDocs = new DataTable();
				DataRow currentRow;
				
				DataTable dtTempDocs = new DataTable();
				DataTable dtInvoices = null;
				DataRow invRow;
				DataTable dtCreditDocs = new DataTable();
				DataRow credRow;
				double SUMnet = 0;
				double SUMgross =0;
				string SqlCommand = "";
				dt = new DataTable();
				// The 0.000001 literals create SumNet and Sum1 columns with a non-integer value in
				// the result; both are overwritten for every row near the end of this method.
				SqlCommand="SELECT D.IdDocType,D.IdCompany,D.DocDate,D.IdDoc,D.Ordertext,D.CompletelyProcessed,D.Subject,R.IdAdress,R.CompanyName1,R.ZIP,R.City,A.Matchcode,D.PrintoutOk,R.Email,R.LastDateOfShipment,R.EmailFrom, 0.000001 AS SumNet, 0.000001 AS Sum1, ";
				SqlCommand = SqlCommand + "(SELECT DocText FROM tblDocs_Types AS T WHERE D.IdDocType = T.ID) AS DocType ";
				SqlCommand = SqlCommand + " FROM ((tblDocs AS D INNER JOIN tblDocs_Recipients AS R ON (D.IdDoc = R.IdDoc) ";
				SqlCommand = SqlCommand + " AND (D.IdDocType = R.IdDocType) AND (D.IdCompany = R.IdCompany)) ";
				SqlCommand = SqlCommand + " INNER JOIN tblAdress AS A ON R.IdAdress = A.ID) ";
				SqlCommand = SqlCommand + " INNER JOIN tblDocs_Service AS S ON (D.IdDoc = S.IdDoc) AND (D.IdDocType = S.IdDocType) ";
				SqlCommand = SqlCommand + " AND (D.IdCompany = S.IdCompany)";
				// IdDoc is matched against the service record's IdObject and Line against IdLine;
				// a non-numeric value makes Convert.ToInt64 throw, which the catch below reports.
				SqlCommand = SqlCommand + " WHERE S.IdObject =" +  Convert.ToInt64(ps.GetValue("IdDoc").ToString());
				SqlCommand = SqlCommand + " AND S.IdLine =" +  Convert.ToInt64(ps.GetValue("Line").ToString());
				
				// AddYears receives the negated ObjectsDocumentYears setting, so a setting of 3
				// puts the start three years before now; every query below keeps only documents
				// dated on or after this start.
				DateTime dtStart = System.DateTime.Now.AddYears(DataHandler.CInt(DataHandler.NegateValue(mclsAppSettings.IniValues.ObjectsDocumentYears) ));
				SqlCommand = SqlCommand + " AND D.DocDate >= " + DataHandler.CSqlDate(dtStart, mclsAppSettings.mDatabaseType);
				
				DataSet myData = new DataSet();
				IDataAdapter myadapter=SDDBConnection.GetAdapter(mclsAppSettings.Connection,SqlCommand);
				myadapter.Fill(myData);
				dt=myData.Tables[0];
				
				// dtDocs collects all documents, while dt and the fixed count stay the loop
				// source, so rows imported into dtDocs do not extend this loop.
				dtDocs = dt.Copy();
				
				DocsMerchandise clsMerchandise = new DocsMerchandise(mclsAppSettings.Connection, mclsAppSettings.IdCompany, 20, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
				
				int count = dt.Rows.Count;
				for(int i=0;i<count;i++)
				{
					currentRow = dt.Rows[i];
					
					// For each direct document, this finds the type 25 documents whose SourceIdDoc
					// and SourceIdDocType point to it.
					SqlCommand="SELECT D.IdDocType,D.IdCompany,D.DocDate,D.IdDoc,D.Ordertext,D.CompletelyProcessed,D.Subject,R.IdAdress,R.CompanyName1,R.ZIP,R.City,A.Matchcode,D.PrintoutOk,R.Email,R.LastDateOfShipment,R.EmailFrom, 0.000001 AS SumNet, 0.000001 AS Sum1, ";
					SqlCommand = SqlCommand + "(SELECT DocText FROM tblDocs_Types AS T WHERE D.IdDocType = T.ID) AS DocType ";
					SqlCommand = SqlCommand + " FROM ((tblDocs AS D INNER JOIN tblDocs_Recipients AS R ON (D.IdDoc = R.IdDoc) ";
					SqlCommand = SqlCommand + " AND (D.IdDocType = R.IdDocType) AND (D.IdCompany = R.IdCompany)) ";
					SqlCommand = SqlCommand + " INNER JOIN tblAdress AS A ON R.IdAdress = A.ID) ";
					SqlCommand = SqlCommand + " WHERE D.IdCompany=" + currentRow["IdCompany"].ToString() + " AND D.IdDocType=25 AND D.SourceIdDoc=" + currentRow["IdDoc"].ToString() + " AND D.SourceIdDocType=" + currentRow["IdDocType"].ToString();
					
					SqlCommand = SqlCommand + " AND D.DocDate >= " + DataHandler.CSqlDate(dtStart, mclsAppSettings.mDatabaseType);
					
					myData = new DataSet();
					myadapter=SDDBConnection.GetAdapter(mclsAppSettings.Connection,SqlCommand);
					myadapter.Fill(myData);
					dtTempDocs = myData.Tables[0].Copy();
					// The invoice table takes its schema from the first result, even if that
					// result is empty; it stays null only when no direct documents were found.
					if(dtInvoices==null)
					{
						dtInvoices = dtTempDocs.Clone();
					}
					for(int j=0;j<dtTempDocs.Rows.Count;j++)
					{
						invRow = dtTempDocs.Rows[j];
						// A document is added only if no row with the same IdDoc, type 25 and the
						// application's current IdCompany is already in dtDocs.
						if(RowExists(dtDocs, Convert.ToInt32(invRow["IdDoc"]), 25,mclsAppSettings.IdCompany)==false)
						{
							// New type 25 documents are also kept in dtInvoices for the
							// detail-line lookup below, and their own sourced type 30 documents
							// are added right away.
							dtInvoices.ImportRow(invRow);
							dtDocs.ImportRow(invRow);
							
							SqlCommand="SELECT D.IdDocType,D.IdCompany,D.DocDate,D.IdDoc,D.Ordertext,D.CompletelyProcessed,D.Subject,R.IdAdress,R.CompanyName1,R.ZIP,R.City,A.Matchcode,D.PrintoutOk,R.Email,R.LastDateOfShipment,R.EmailFrom, 0.000001 AS SumNet, 0.000001 AS Sum1, ";
							SqlCommand = SqlCommand + "(SELECT DocText FROM tblDocs_Types AS T WHERE D.IdDocType = T.ID) AS DocType ";
							SqlCommand = SqlCommand + " FROM ((tblDocs AS D INNER JOIN tblDocs_Recipients AS R ON (D.IdDoc = R.IdDoc) ";
							SqlCommand = SqlCommand + " AND (D.IdDocType = R.IdDocType) AND (D.IdCompany = R.IdCompany)) ";
							SqlCommand = SqlCommand + " INNER JOIN tblAdress AS A ON R.IdAdress = A.ID) ";
							SqlCommand = SqlCommand + " WHERE D.IdCompany=" + invRow["IdCompany"].ToString() + " AND D.IdDocType=30 AND D.SourceIdDoc=" + invRow["IdDoc"].ToString() + " AND D.SourceIdDocType=" + invRow["IdDocType"].ToString();
							SqlCommand = SqlCommand + " AND D.DocDate >= " + DataHandler.CSqlDate(dtStart, mclsAppSettings.mDatabaseType);
							myData = new DataSet();
							myadapter=SDDBConnection.GetAdapter(mclsAppSettings.Connection,SqlCommand);
							myadapter.Fill(myData);
							dtCreditDocs = myData.Tables[0];
							for(int k=0;k<dtCreditDocs.Rows.Count;k++)
							{
								credRow = dtCreditDocs.Rows[k];
								if(RowExists(dtDocs, Convert.ToInt32(credRow["IdDoc"]), 30,mclsAppSettings.IdCompany)==false)
								{
									dtDocs.ImportRow(credRow);
								}
							}
						}
					}
					
					// Type 30 documents whose source is the direct document itself.
					SqlCommand="SELECT D.IdDocType,D.IdCompany,D.DocDate,D.IdDoc,D.Ordertext,D.CompletelyProcessed,D.Subject,R.IdAdress,R.CompanyName1,R.ZIP,R.City,A.Matchcode,D.PrintoutOk,R.Email,R.LastDateOfShipment,R.EmailFrom, 0.000001 AS SumNet, 0.000001 AS Sum1, ";
					SqlCommand = SqlCommand + "(SELECT DocText FROM tblDocs_Types AS T WHERE D.IdDocType = T.ID) AS DocType ";
					SqlCommand = SqlCommand + " FROM ((tblDocs AS D INNER JOIN tblDocs_Recipients AS R ON (D.IdDoc = R.IdDoc) ";
					SqlCommand = SqlCommand + " AND (D.IdDocType = R.IdDocType) AND (D.IdCompany = R.IdCompany)) ";
					SqlCommand = SqlCommand + " INNER JOIN tblAdress AS A ON R.IdAdress = A.ID) ";
					SqlCommand = SqlCommand + " WHERE D.IdCompany=" + currentRow["IdCompany"].ToString() + " AND D.IdDocType=30 AND D.SourceIdDoc=" + currentRow["IdDoc"].ToString() + " AND D.SourceIdDocType=" + currentRow["IdDocType"].ToString();
					SqlCommand = SqlCommand + " AND D.DocDate >= " + DataHandler.CSqlDate(dtStart, mclsAppSettings.mDatabaseType);
					myData = new DataSet();
					myadapter=SDDBConnection.GetAdapter(mclsAppSettings.Connection,SqlCommand);
					myadapter.Fill(myData);
					dtCreditDocs = myData.Tables[0];
					for(int j=0;j<dtCreditDocs.Rows.Count;j++)
					{
						credRow = dtCreditDocs.Rows[j];
						if(RowExists(dtDocs, Convert.ToInt32(credRow["IdDoc"]), 30,mclsAppSettings.IdCompany)==false)
						{
							dtDocs.ImportRow(credRow);
						}
					}
				}
				
				// Second pass: finds type 30 documents with a detail line that references a type
				// 25 document; DISTINCT removes the repeats that the detail join creates when
				// several lines of one document match.
				if(dtInvoices!=null)
				{
					count=dtInvoices.Rows.Count;
					for(int i=0;i<count;i++)
					{
						currentRow = dtInvoices.Rows[i];
						SqlCommand="SELECT DISTINCT D.IdDocType,D.IdCompany,D.DocDate,D.IdDoc,D.Ordertext,D.CompletelyProcessed,D.Subject,R.IdAdress,R.CompanyName1,R.ZIP,R.City,A.Matchcode,D.PrintoutOk,R.Email,R.LastDateOfShipment,R.EmailFrom, 0.000001 AS SumNet, 0.000001 AS Sum1, ";
						SqlCommand = SqlCommand + "(SELECT DocText FROM tblDocs_Types AS T WHERE D.IdDocType = T.ID) AS DocType";
						SqlCommand = SqlCommand + " FROM (tblDocs AS D INNER JOIN";
						SqlCommand = SqlCommand + " (tblAdress AS A INNER JOIN tblDocs_Recipients AS R ON A.ID = R.IdAdress)";
						SqlCommand = SqlCommand + " ON (D.IdDoc = R.IdDoc) AND (D.IdDocType = R.IdDocType) AND (D.IdCompany = R.IdCompany))";
						SqlCommand = SqlCommand + " INNER JOIN tblDocs_Details AS P ON (D.IdDoc = P.IdDoc) AND (D.IdDocType = P.IdDocType) AND (D.IdCompany = P.IdCompany)";
						SqlCommand = SqlCommand + " WHERE D.IdCompany=" + currentRow["IdCompany"].ToString() + " AND D.IdDocType=30 AND P.SourceIdDoc=" + currentRow["IdDoc"].ToString() + " AND P.SourceIdDocType=" + currentRow["IdDocType"].ToString();
						SqlCommand = SqlCommand + " AND D.DocDate >= " + DataHandler.CSqlDate(dtStart, mclsAppSettings.mDatabaseType);
						myData = new DataSet();
						myadapter=SDDBConnection.GetAdapter(mclsAppSettings.Connection,SqlCommand);
						myadapter.Fill(myData);
						dtCreditDocs = myData.Tables[0];
						for(int j=0;j<dtCreditDocs.Rows.Count;j++)
						{
							credRow = dtCreditDocs.Rows[j];
							if(RowExists(dtDocs, Convert.ToInt32(credRow["IdDoc"]), 30,mclsAppSettings.IdCompany)==false)
							{
								dtDocs.ImportRow(credRow);
							}
						}
					}
				}
				
				// Finally, for every type 30 document collected so far, type 35 documents sourced
				// from it are added.
				dtCreditDocs = SDTableHelper.Select(dtDocs,"IdDocType=30");
				
				count=dtCreditDocs.Rows.Count;
				for(int i=0;i<count;i++)
				{
					currentRow = dtCreditDocs.Rows[i];
					SqlCommand="SELECT D.IdDocType,D.IdCompany,D.DocDate,D.IdDoc,D.Ordertext,D.CompletelyProcessed,D.Subject,R.IdAdress,R.CompanyName1,R.ZIP,R.City,A.Matchcode,D.PrintoutOk,R.Email,R.LastDateOfShipment,R.EmailFrom, 0.000001 AS SumNet, 0.000001 AS Sum1, ";
					SqlCommand = SqlCommand + "(SELECT DocText FROM tblDocs_Types AS T WHERE D.IdDocType = T.ID) AS DocType ";
					SqlCommand = SqlCommand + " FROM ((tblDocs AS D INNER JOIN tblDocs_Recipients AS R ON (D.IdDoc = R.IdDoc) ";
					SqlCommand = SqlCommand + " AND (D.IdDocType = R.IdDocType) AND (D.IdCompany = R.IdCompany)) ";
					SqlCommand = SqlCommand + " INNER JOIN tblAdress AS A ON R.IdAdress = A.ID) ";
					SqlCommand = SqlCommand + " WHERE D.IdCompany=" + currentRow["IdCompany"].ToString() + " AND D.IdDocType=35 AND D.SourceIdDoc=" + currentRow["IdDoc"].ToString() + " AND D.SourceIdDocType=" + currentRow["IdDocType"].ToString();
					SqlCommand = SqlCommand + " AND D.DocDate >= " + DataHandler.CSqlDate(dtStart, mclsAppSettings.mDatabaseType);
					myData = new DataSet();
					myadapter=SDDBConnection.GetAdapter(mclsAppSettings.Connection,SqlCommand);
					myadapter.Fill(myData);
					dtTempDocs = myData.Tables[0];
					for(int j=0;j<dtTempDocs.Rows.Count;j++)
					{
						credRow = dtTempDocs.Rows[j];
						if(RowExists(dtDocs, Convert.ToInt32(credRow["IdDoc"]), 35,mclsAppSettings.IdCompany)==false)
						{
							dtDocs.ImportRow(credRow);
						}
					}
				}
				// ImportRow copied the rows into dtDocs, so the temporary tables are no longer
				// needed.
				dtTempDocs.Dispose();
				dtCreditDocs.Dispose();
				
				
				//Workaround für mySQL-Datenbank
				if(mclsAppSettings.ConnectionType == DBConnection.SDDBConnection.DBConnectionType.Odbc)
				{
					// On ODBC connections dtDocs is passed through Transform_MySqlTable before the
					// sums are fetched.
					dtDocs =SDTableHelper.Transform_MySqlTable(dtDocs);
				}
				
				
				count=dtDocs.Rows.Count;
				DataTable dtExtendedDocs=null;
				// Sums are queried only when there are documents; with none, dtExtendedDocs stays
				// null, but the loop below does not run.
				if(count>0)
				{
					var mySums = new DataSet("tblSums");
					// The IN list filters on IdDoc alone, so the sums can include other types or
					// companies with the same number; the Select below therefore matches all three
					// key fields.
					string myIn = SDTableHelper.SqlInString(dtDocs,"IdDoc");
					myadapter=SDDBConnection.GetAdapter(mclsAppSettings.Connection,clsMerchandise.GetDocsExtendedQuery("D.IdDoc " +  myIn, "", false, mclsAppSettings.IniValues.Docs_CalculateDistinctSums));
					myadapter.Fill(mySums);
					
					if(mclsAppSettings.DatabaseType==DataHandler.SupportedDatabases.MySql || mclsAppSettings.DatabaseType== DataHandler.SupportedDatabases.Access)
					{
						if(mySums.Tables.Count==0)
						{
							//Fülle das Dataset bei mySQL ein zweites Mal und teste es auf weitere Tabellen
							myadapter.Fill(mySums);
						}
					}
					
					// Only the first table of the sums result is used.
					dtExtendedDocs = mySums.Tables[0].Copy();
				}
				
				DataRow[] rows;
				for(int i=0;i<count;i++)
				{
					currentRow = dtDocs.Rows[i];
					// Net is SumPos_Final and Sum1 is SumVat_Final plus net; net 100 with VAT 19
					// gives Sum1 119. Documents without a sums row get 0 for both.
					rows=dtExtendedDocs.Select("IdDoc=" + currentRow["IdDoc"].ToString() + " AND IdDocType=" + currentRow["IdDocType"].ToString() + " AND IdCompany=" + currentRow["IdCompany"].ToString());
					if(rows.Length>0)
					{
						SUMnet=DataHandler.CDouble(rows[0]["SumPos_Final"]);
						currentRow["SumNet"] = SUMnet;
						
						SUMgross =DataHandler.CDouble(rows[0]["SumVat_Final"]);
						currentRow["Sum1"] = (SUMgross + SUMnet);
					}
					else
					{
						currentRow["SumNet"] = 0;
						currentRow["Sum1"] = 0;
					}
				}
				
				this.grdRecords.Visible=false;
				// The grid is bound to the documents sorted by DocDate descending and is hidden
				// while the source is swapped.
				this.grdRecords.DataSource = ZallaFen.SDTableHelper.OrderBy(dtDocs,"DocDate DESC");
				this.grdRecords.Visible=true;
				
				// The attachment grid is refreshed with the same keys after the document grid.
				FillGridExternal(ps);
                return;
			}
			catch(Exception exc)
			{
				// Errors in any query are shown to the user, and the finally block still closes
				// the wait form.
				mclsAppSettings.ExHandler.ShowException(exc);
                return;
			}
			finally
			{
				ZallaFen.WaitForm.CloseForm();
			}
		}
		
		
		
		/// <summary>
		/// Scans every row linearly and reports whether one matches all three keys after CInt
		/// conversion; it stops at the first match and returns false for an empty table.
		/// </summary>
		private bool RowExists(DataTable dtRows, int IdDoc, int IdDocType, int IdCompany)
		{
			bool IdDocExists=false;
			int myIdDoc;
			int myIdCompany;
			int myIdDocType;
			for(int i=0;i<dtRows.Rows.Count;i++)
			{
				myIdDoc = DataHandler.CInt(dtRows.Rows[i]["IdDoc"]);
				myIdCompany = DataHandler.CInt(dtRows.Rows[i]["IdCompany"]);
				myIdDocType = DataHandler.CInt(dtRows.Rows[i]["IdDocType"]);
				if(IdDoc ==myIdDoc && IdCompany == myIdCompany && IdDocType==myIdDocType)
				{
					IdDocExists=true;
					break;
				}
			}
			
			return IdDocExists;
		}
		
		/// <summary>
		/// A row of -1 means the form's CurrentRow is used; if the result is still -1 nothing
		/// opens. The document keys are always read from GridView1's focused row, not from the row
		/// number.
		/// </summary>
		private void PosEdit(int row)
		{
			int selRow =-1;
			try
			{
				if(row==-1)
				{
					selRow = this.CurrentRow;
				}
				else
				{
					selRow = row;
				}
				
				if(selRow != -1)
				{
					string myIdDoc = this.GridView1.GetFocusedRowCellValue("IdDoc").ToString();
					int myIdDocType = DataHandler.CInt(this.GridView1.GetFocusedRowCellValue("IdDocType"));
					// The dialog is created for the document type, given the document number and
					// company, shown modally, and disposed once it closes.
					frmDocsMerchandise frmMerchandise=new frmDocsMerchandise(this.mclsAppSettings, myIdDocType);
					frmMerchandise.DefaultIdDoc=myIdDoc;
					frmMerchandise.DefaultIdCompany=DataHandler.CInt(this.GridView1.GetFocusedRowCellValue("IdCompany"));
					
					frmMerchandise.ShowDialog();
					frmMerchandise.Dispose();
				}
			}
			catch (Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
			}
		}
		
		
		
	}
}
