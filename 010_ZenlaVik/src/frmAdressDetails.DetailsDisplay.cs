/*
 * Fills the details area of the address info form for the category picked in cmbSelection,
 * narrowed by the node selected in tvwDetails, whose Tag holds a ParamString with NodeType, ID
 * and, for some nodes, IdDocType/IdDoc/IdCompany. Case 0 reads one contact into the contact frame.
 * Case 18 builds a month-by-year sales table for grdSales. Every other case joins SQL text with
 * per-database dialect branches, fills a DataSet through SDDBConnection.GetAdapter, converts the
 * table when the connection is MySQL and binds it to grdDatas. mfraDetails records the chosen
 * control before DetailframeMaximize runs, a failure is retried once, and
 * SqlNumberValue/SqlTextValue format node values for the SQL text.
 */
using DBConnection = ZallaFen.DBConnection;
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraScheduler;
using DevExpress.XtraTreeList.Nodes;
using ZallaFen;
using Tables = ZenlaVik.Tables;


namespace ZenlaVik
{
	public partial class frmAdressDetails : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// selectId is used only by the appointments case, to reselect a row by ID after rebinding.
		/// With boRetry true, the catch block calls the method once more with false, and a second
		/// failure is shown through ExHandler, so it recurses at most one level.
		/// </summary>
		private void DetailsDisplay(object selectId, bool boRetry)
		{
			try {
				// Each run starts blank: the four detail controls are hidden and mfraDetails is
				// cleared, so only the branch taken below decides which control is in use.
				fraContacts.Visible = false;
				btnRecurrenceDetails.Visible = false;
				grdSales.Visible = false;
				grdDatas.Visible = false;
				mfraDetails = null;
				// Progress window used by the document-sum loop and the sales-month loop; it stays
				// null unless one of those loops creates it, and each loop closes it when it ends.
				ProgressForm mf = null;
				
				// locals
				string mstrSql;
				// Scratch fragments shared by the cases: strSqlString holds a concatenated
				// attachment key expression and strSqlExtend an extra select column. Both must be
				// set before they are appended.
				string strSqlString = string.Empty;
				string strSqlExtend = "";
				string strSqlWhere;
				string strCalculateConstruction;
				
				// locals common
				Text = "Info Center: " + mclsAdress.CompanyName1;
				// Single quotes are doubled because the ID is placed inside single-quoted SQL
				// literals in every query below, so AB'C becomes AB''C. Concatenating with ""
				// turns a null ID into an empty string.
				string strAdressId = ("" + mclsAdress.ID).Replace("'", "''");
				
				// locals "Last tab"
				DataTable dt;
				DataSet ds;
				IDataAdapter da;
				
				// handle ParamString
				TreeListNode currNode = tvwDetails.SelectedNode;
				// Starts empty so GetValue can still be called in every case when no node is
				// selected; intNodeType then stays -1.
				ParamString optString = new ParamString("");
				int intNodeType = -1;
				
				if ((currNode != null)) {
					// The node's Tag text is loaded into the ParamString; a node whose Tag is null
					// throws here, which sends control to the catch block and its single retry.
					optString.String = currNode.Tag.ToString();
					intNodeType = System.Convert.ToInt32(optString.GetValue("NodeType"));
				}
				
				// The combo's value selects the category; several values share one branch, and a
				// value with no case skips straight to DetailframeMaximize.
				switch (DataHandler.CInt(cmbSelection.SelectedValue)) {
					case 0:
						// The contact frame is the active detail control for this case.
						mfraDetails = fraContacts;
						mbRefreshPictureTab = true;

						// contact in focus
						string strSelectId = DataHandler.CString(optString.GetValue("ID"));
						// The short-circuit skips Read when the node carries no ID. Read is called
						// with enuExHandling.Nothing, so a missing contact comes back as false,
						// and the frame is cleared, with "-1" handed to the category and privacy
						// displays.
						if (string.IsNullOrEmpty(strSelectId) || !mclsContacts.Read(strSelectId, ExHandler.enuExHandling.Nothing)) {
							ScreenHandler.ControlClear(mfraDetails);
							DisplayContactCat("-1");
							DisplayPrivacy("-1");
						}
						else {
							// The contact's own values are written to the frame first and then
							// partly overwritten: company address fields when UseCompanyAdress is
							// set, and empty business phone, fax or email with the company's
							// values. Only the controls change, not mclsContacts. The Outlook
							// checkbox is ticked when IdOutlook has any text.
							mclsContacts.DisplayAtControl(mfraDetails);
							
							// adress
							if (mclsContacts.UseCompanyAdress.CBoolean()) {
								// fill company fields
								ptxtCompanyName1.Text = mclsAdress.CompanyName1.CString();
								ptxtCompanyName2.Text = mclsAdress.CompanyName2.CString();
								ptxtStreet.Text = mclsAdress.Street.CString();
								ptxtZip.Text = mclsAdress.Zip.CString();
								ptxtCity.Text = mclsAdress.City.CString();
								pcbiIdCountry.Text = mclsAdress.IdCountry.CString();
							}

							// trick communication
							if (DataHandler.CString(mclsContacts.PhoneBusiness) == "") ptxtPhoneBusiness.Text = mclsAdress.Phone.CString();
							if (DataHandler.CString(mclsContacts.FaxBusiness) == "") ptxtFaxBusiness.Text = mclsAdress.Fax.CString();
							if (DataHandler.CString(mclsContacts.EmailBusiness) == "") ptxtlEMailBusiness.Text = mclsAdress.Email.CString();

							// synchronization
							if (mclsContacts.IdOutlook.ToString() == "")
								pchkIsOutlookSynchron.Checked = false;
							else
								pchkIsOutlookSynchron.Checked = true;
							
							// category
							DisplayContactCat(mclsContacts.IdAuto.ToString());
							
							// privacy relation
							DisplayPrivacy(mclsContacts.IdAuto.ToString());								
							
							// picture
							if (xtraTabControl1.SelectedTabPage == TabPageImages) MoveToFirstPicture();
						}
						// Runs on both paths, so the contact frame always ends up out of edit
						// mode, including after it was cleared for a missing contact.
						DetailsSwitchEditMode(false);
						break;
					
					// Lists document positions of one document type, taken from the node's ID, for
					// documents in which this address is a recipient.
					case 33:
						// documents with position
						mfraDetails = grdDatas;
						// The old binding is dropped before SetupGrid runs and is replaced only at
						// the end with the new table.
						grdDatas.DataSource = null;
						SetupGrid();

						// doctype
						string strDocType = DataHandler.CString(optString.GetValue("ID"));

						// additional text
						if (mclsAppSettings.IniValues.DocsShowRebatInPiecePrice) {
							// The rebate setting means PiecePrice already holds the final price,
							// so PosPrice is Quantity * PiecePrice / PriceUnit; with 2, 100 and 1
							// that is 200.
							strCalculateConstruction = "Quantity * PiecePrice / PriceUnit";
						}
						else {
							// Applies both percentage surcharges in turn and rounds to four places
							// before multiplying. With PiecePrice 100, PlusMinusPercent 10 and
							// PlusMinusPercent2 -5: 100*110/100 = 110, 110*95/100 = 104.5; with
							// Quantity 2 and PriceUnit 1, PosPrice = 209.
							strCalculateConstruction = "Quantity * Round(((PiecePrice * (100 + PlusMinusPercent)/100) * (100 + PlusMinusPercent2)/100),4) / PriceUnit";
						}
						
						// sql
						mstrSql = "SELECT P.*,(P.Quantity * P.Surcharge) AS TotalSurcharge, " + strCalculateConstruction + " AS PosPrice, D.DocDate "
							+ " FROM (tblDocs AS D INNER JOIN tblDocs_Details AS P ON (D.IdDoc = P.IdDoc) AND (D.IdDocType = P.IdDocType) AND (D.IdCompany = P.IdCompany))"
							+ " INNER JOIN tblDocs_Recipients AS R ON (D.IdDoc = R.IdDoc) AND (D.IdDocType = R.IdDocType) AND (D.IdCompany = R.IdCompany) "
							+ "WHERE R.IdAdress='" + strAdressId + "'"
							+ " AND P.IdDocType=" + SqlNumberValue(strDocType)
							+ " AND P.PosType = 'A'";
						
						// The three tables join on the triple key IdDoc/IdDocType/IdCompany, and
						// only positions with PosType 'A' are kept. SqlNumberValue throws
						// FormatException for a non-numeric node ID, which lands in the catch
						// block. Rows are listed newest document first.
						mstrSql = mstrSql + " ORDER BY D.DocDate DESC";

						// dataset
						ds = new DataSet();
						// Adapter and DataSet pattern repeated in most cases: the query's single
						// result is read as Tables[0].
						da = DBConnection.SDDBConnection.GetAdapter(mclsAppSettings.Connection, mstrSql);
						da.Fill(ds);
						dt = ds.Tables[0];
						
						// mysql
						if (mclsAppSettings.ConnectionType == DBConnection.SDDBConnection.DBConnectionType.MySQL) {
							// Chosen by ConnectionType, not DatabaseType. The helper returns a
							// replacement table, so dt must be reassigned before binding.
							dt = SDTableHelper.Transform_MySqlTable(dt);
						}
						
						grdDatas.DataSource = dt;
						break;
					
					// Article movements for this address, split into purchases and sales by the
					// selected node.
					case 1:
						// Material/Movement
						mfraDetails = grdDatas;
						// As in case 33, the PosPrice formula picks one of two expressions by the
						// rebate setting. Here it is prefixed with M. through Replace, so
						// "Quantity * PiecePrice / PriceUnit" becomes "M.Quantity * M.PiecePrice /
						// M.PriceUnit". PlusMinusPercent2 becomes M.PlusMinusPercent2 because it
						// starts with the replaced name.
						grdDatas.DataSource = null;
						SetupGrid();
						
						// additional text
						if (mclsAppSettings.IniValues.DocsShowRebatInPiecePrice) {
							strCalculateConstruction = "Quantity * PiecePrice / PriceUnit";
						}
						else {
							strCalculateConstruction = "Quantity * Round(((PiecePrice * (100 + PlusMinusPercent)/100) * (100 + PlusMinusPercent2)/100),4) / PriceUnit";
						}
						
						// sql
						mstrSql = "SELECT M.*,(M.Quantity * M.Surcharge) AS TotalSurcharge, T.DocText,A.Matchcode,"
							+ strCalculateConstruction.Replace("Quantity", "M.Quantity").Replace("PiecePrice", "M.PiecePrice").Replace("PlusMinusPercent", "M.PlusMinusPercent").Replace("PriceUnit", "M.PriceUnit")
							+ " AS PosPrice, D.DescriptionDetails "
							+ " FROM tblDocs_Types T RIGHT JOIN ((tblArticles_Movements M LEFT JOIN tblDocs_Details D ON (M.Line = D.Line) AND (M.IdDoc = D.IdDoc) AND (M.IdDocType = D.IdDocType) AND (M.IdCompany = D.IdCompany)) LEFT JOIN tblAdress A ON M.IdAdress = A.ID) ON T.ID = M.IdDocType "
							+ " WHERE IdAdress='" + strAdressId + "'";

						// Only the purchases node selects purchases; any other node, including -1
						// when nothing is selected, lists sales (IsPurchase false). CSqlBool
						// renders the literal for the database type.
						if ((intNodeType == cNodeTypeMovementsPurchases)) {
							mstrSql = mstrSql + " AND IsPurchase=" + DataHandler.CSqlBool(true, mclsAppSettings.mDatabaseType);
						}
						else {
							mstrSql = mstrSql + " AND IsPurchase=" + DataHandler.CSqlBool(false, mclsAppSettings.mDatabaseType);
						}

						mstrSql = mstrSql + " ORDER BY DateOfMovement DESC";

						// dataset
						ds = new DataSet();
						da = DBConnection.SDDBConnection.GetAdapter(mclsAppSettings.Connection, mstrSql);
						da.Fill(ds);
						dt = ds.Tables[0];
						
						// mysql
						if (mclsAppSettings.ConnectionType == DBConnection.SDDBConnection.DBConnectionType.MySQL) {
							dt = SDTableHelper.Transform_MySqlTable(dt);
						}
						
						grdDatas.DataSource = dt;
						break;
					
					// Calculations for the document type given by CSelectedIndex2DocType, limited
					// to this address and the current company; values 2 and 3 share the code and
					// differ only in that mapping.
					case 2:
					case 3:
						// contract
						mfraDetails = grdDatas;
						SetupGrid();
						mstrSql = "SELECT D.IdDocType,D.IdCompany,D.DocDate,D.IdDoc,D.Ordertext,D.CompletelyProcessed,D.Subject,D.IdAdress,A.CompanyName1,A.CompanyName2, A.Zip,A.City,A.Street,A.Matchcode "
							+ "FROM tblCalculations D LEFT JOIN tblAdress A ON A.ID = D.IdAdress "
							+ "WHERE D.IdDocType= " + CSelectedIndex2DocType()
							+ " AND D.IdAdress='" + strAdressId + "'" + " AND IdCompany=" + mclsAppSettings.IdCompany;

						// The undischarged node keeps only rows whose CompletelyProcessed is 0.
						if ((intNodeType == cNodeTypeOnlyUndischarged)) {
							mstrSql = mstrSql + " AND CompletelyProcessed=0";
						}
						// sorting
						mstrSql = mstrSql + " ORDER BY D.DocDate DESC";

						ds = new DataSet();
						da = DBConnection.SDDBConnection.GetAdapter(mclsAppSettings.Connection, mstrSql);
						da.Fill(ds);
						dt = ds.Tables[0];
						
						// mysql
						if (mclsAppSettings.ConnectionType == DBConnection.SDDBConnection.DBConnectionType.MySQL) {
							dt = SDTableHelper.Transform_MySqlTable(dt);
						}
						
						grdDatas.DataSource = dt;

						break;
					
					// Complaints of this address; three subselects turn the state, type and result
					// numbers into their tblConstants lettering by grouping.
					case 32:
						// complaint
						mfraDetails = grdDatas;
						SetupGrid();

						mstrSql = "SELECT C.*, AR.DescriptionLine1, AD.CompanyName1, " +
						          "  (SELECT tblConstants.Lettering FROM tblConstants WHERE tblConstants.Grouping='COMPSTATE' AND tblConstants.Nr=C.IdComplaintState) AS ComplaintState, " +
						          "  (SELECT tblConstants.Lettering FROM tblConstants WHERE tblConstants.Grouping='COMPTYPE' AND tblConstants.Nr=C.IdComplaintType) AS ComplaintType, " +
						          "  (SELECT tblConstants.Lettering FROM tblConstants WHERE tblConstants.Grouping='COMPRESULT' AND tblConstants.Nr=C.IdComplaintResult) AS ComplaintResult, ";
						// AttachmentCount is a 0/1 flag, not a count: it is 1 when at least one
						// tblFileAttachments row exists. SourceId is compared as text, so the
						// numeric IdComplaint is converted in each dialect. The default branch
						// covers every type other than Access and MySQL.
						switch (mclsAppSettings.mDatabaseType) {
							case DataHandler.SupportedDatabases.Access:
								//Access
								strSqlExtend = "IIF((SELECT COUNT(IdAuto) FROM tblFileAttachments WHERE SourceTable='tblComplaint' AND SourceField='IdComplaint' AND SourceId=CStr(C.IdComplaint))=0,0,1) AS AttachmentCount";
								break;
							case DataHandler.SupportedDatabases.MySQL:
								// MySQL
								strSqlExtend = "CAST(CASE WHEN (SELECT COUNT(IdAuto) FROM tblFileAttachments WHERE SourceTable='tblComplaint' AND SourceField='IdComplaint' AND SourceId=CAST(C.IdComplaint AS char))=0 THEN 0 ELSE 1 END AS signed integer) AS AttachmentCount";
								break;
							default:
								//MSSQL
								strSqlExtend = "CASE WHEN (SELECT COUNT(IdAuto) FROM tblFileAttachments WHERE SourceTable='tblComplaint' AND SourceField='IdComplaint' AND SourceId=CONVERT(varchar,C.IdComplaint))=0 THEN 0 ELSE 1 END AS AttachmentCount";
								break;
						}
						mstrSql = mstrSql + strSqlExtend;
						
						// The RIGHT JOINs keep each complaint even when its article or address row
						// is missing, leaving those columns null.
						mstrSql = mstrSql + " FROM tblArticles AS AR RIGHT JOIN (tblAdress AS AD RIGHT JOIN tblComplaint AS C ON AD.ID = C.IdAdress) ON AR.ID = C.IdArticle " +
						          " WHERE C.IdAdress='" + strAdressId + "'" + " AND IdCompany=" + mclsAppSettings.IdCompany;

						// A complaint counts as open while EndDate is null; the newest complaint
						// ID sorts first.
						if ((intNodeType == cNodeTypeOnlyUndischarged)) {
							mstrSql = mstrSql + " AND C.EndDate IS NULL";
						}

						// sorting
						mstrSql = mstrSql + " ORDER BY C.IdComplaint DESC";

						ds = new DataSet();
						da = DBConnection.SDDBConnection.GetAdapter(mclsAppSettings.Connection, mstrSql);
						da.Fill(ds);
						dt = ds.Tables[0];
						
						// mysql
						if (mclsAppSettings.ConnectionType == DBConnection.SDDBConnection.DBConnectionType.MySQL) {
							dt = SDTableHelper.Transform_MySqlTable(dt);
						}
						
						grdDatas.DataSource = dt;

						break;
					
					
					// Document lists for one document type, or all types for value 26. Each row
					// gets invoice flags, an attachment flag and, for some values, recurrence
					// counts. A second query then adds net and gross sums per row, and the totals
					// go into the title.
					case 6:
					case 16:
					case 4:
					case 26:
					case 8:
					case 10:
					case 5:
					case 27:
					case 7:
					case 11:
					case 9:
					case 12:
					case 13:
					case 14:
					case 15: 
					case 17:
					case 28:
					case 29:
						// outgoing-documents
						mfraDetails = grdDatas;
						SetupGrid();
						// Address columns come from tblDocs_Recipients (R), so they show the
						// recipient as stored on the document; only Matchcode comes from
						// tblAdress.
						mstrSql = "SELECT D.IdDocType,D.IdCompany,D.DocDate,D.IdDoc,D.Ordertext,D.CompletelyProcessed,D.Subject,D.PrintoutOk,R.IdAdress,R.CompanyName1,R.CompanyName2,R.Zip,R.City,R.Street, A.Matchcode,R.Email,R.LastDateOfShipment,R.EmailFrom,D.SentAsMail ";
						
						// Adds two 0/1 flags per row, InvoiceCompleteCount and HasInvoiceCount,
						// testing against fixed document types. Access booleans are -1 when true,
						// the other dialects use 1. This switch has no default, so other database
						// types get neither column.
						switch (mclsAppSettings.DatabaseType) {
							case DataHandler.SupportedDatabases.Access:
								mstrSql += ",IIF((D.IdDocType=30 AND D.CompletelyProcessed=-1),1,0) AS InvoiceCompleteCount, IIF((D.IdDocType IN ("
								           + "15,20) AND D.HasInvoice=-1),1,0) AS HasInvoiceCount";
								break;
							
							case DataHandler.SupportedDatabases.MsSql:
							case DataHandler.SupportedDatabases.MySqlEF:
							    mstrSql += ",CASE WHEN (D.IdDocType=30 AND D.CompletelyProcessed=1) THEN 1 ELSE 0 END AS InvoiceCompleteCount, CASE WHEN (D.IdDocType IN ("
							               + "15,20) AND D.HasInvoice=1) THEN 1 ELSE 0 END AS HasInvoiceCount";
							    break;
					
							case DataHandler.SupportedDatabases.MySQL:
							case DataHandler.SupportedDatabases.PostgreSQL:
								mstrSql += ",CAST(CASE WHEN (D.IdDocType=30 AND D.CompletelyProcessed=1) THEN 1 ELSE 0 END AS signed integer) AS InvoiceCompleteCount, CAST(CASE WHEN (D.IdDocType IN ("
								           + "15,20) AND D.HasInvoice=1) THEN 1 ELSE 0 END AS signed integer) AS HasInvoiceCount";
								break;
								
						}
						
						// The attachment key differs by selection. For 13 and 14 it is
						// company|doctype|doc under SourceField 'ID'; otherwise
						// doc|doctype|company under 'IdDoc|IdDocType|IdCompany'. With IdDoc 500,
						// IdDocType 30 and IdCompany 1 that is "1|30|500" versus "500|30|1".
						switch (mclsAppSettings.DatabaseType) {
							case DataHandler.SupportedDatabases.Access:
							if (((14 == DataHandler.CInt(cmbSelection.SelectedValue)) || (13 == DataHandler.CInt(cmbSelection.SelectedValue)))) {
								strSqlString = "CStr(D.IdCompany) + '|' + CStr(D.IdDocType) + '|' + CStr(D.IdDoc)";
								//Access
								strSqlExtend = "IIF((SELECT COUNT(IdAuto) FROM tblFileAttachments WHERE SourceTable='tblDocs' AND SourceField='ID' AND SourceId=" + strSqlString + ")=0,0,1) AS AttachmentCount";
							}
							else {
								strSqlString = "CStr(D.IdDoc) + '|' + CStr(D.IdDocType) + '|' + CStr(D.IdCompany)";
								//Access
								strSqlExtend = "IIF((SELECT COUNT(IdAuto) FROM tblFileAttachments WHERE SourceTable='tblDocs' AND SourceField='IdDoc|IdDocType|IdCompany' AND SourceId=" + strSqlString + ")=0,0,1) AS AttachmentCount";
							}
							break;
						
							case DataHandler.SupportedDatabases.MsSql:
							case DataHandler.SupportedDatabases.MySqlEF:
							if (((14 == DataHandler.CInt(cmbSelection.SelectedValue)) || (13 == DataHandler.CInt(cmbSelection.SelectedValue)))) {
								strSqlString = "CONVERT(varchar,D.IdCompany) + '|' + CONVERT(varchar,D.IdDocType) + '|' + CONVERT(varchar,D.IdDoc)";
								//MSSQL
								strSqlExtend = "CASE WHEN (SELECT COUNT(IdAuto) FROM tblFileAttachments WHERE SourceTable='tblDocs' AND SourceField='ID' AND SourceId=" + strSqlString + ")=0 THEN 0 ELSE 1 END AS AttachmentCount";
							}
							else {
								strSqlString = "CONVERT(varchar,D.IdDoc) + '|' + CONVERT(varchar,D.IdDocType) + '|' + CONVERT(varchar,D.IdCompany)";
								//MSSQL
								strSqlExtend = "CASE WHEN (SELECT COUNT(IdAuto) FROM tblFileAttachments WHERE SourceTable='tblDocs' AND SourceField='IdDoc|IdDocType|IdCompany' AND SourceId=" + strSqlString + ")=0 THEN 0 ELSE 1 END AS AttachmentCount";
							}
							break;
						
							case DataHandler.SupportedDatabases.MySQL:
							case DataHandler.SupportedDatabases.PostgreSQL:
							if (((14 == DataHandler.CInt(cmbSelection.SelectedValue)) || (13 == DataHandler.CInt(cmbSelection.SelectedValue)))) {
								strSqlString = "CONCAT(CAST(D.IdCompany AS char), '|', CAST(D.IdDocType AS char), '|',CAST(D.IdDoc AS char))";
								// MySQL
								strSqlExtend = "CAST(CASE WHEN (SELECT COUNT(IdAuto) FROM tblFileAttachments WHERE SourceTable='tblDocs' AND SourceField='ID' AND SourceId=" + strSqlString + ")=0 THEN 0 ELSE 1 END AS signed integer) AS AttachmentCount";
							}
							else {
								strSqlString = "CONCAT(CAST(D.IdDoc AS char), '|', CAST(D.IdDocType AS char), '|',CAST(D.IdCompany AS char))";
								// MySQL
								strSqlExtend = "CAST(CASE WHEN (SELECT COUNT(IdAuto) FROM tblFileAttachments WHERE SourceTable='tblDocs' AND SourceField='IdDoc|IdDocType|IdCompany' AND SourceId=" + strSqlString + ")=0 THEN 0 ELSE 1 END AS signed integer) AS AttachmentCount";
							}
							break;
						}
						
						// strSqlExtend is appended as one more select column after a comma.
						mstrSql = mstrSql + ", " + strSqlExtend;
						
						// Value 26 lists documents of every type for the address, joins
						// tblDocs_Types for DocText and has no document type filter; all other
						// values filter on CSelectedIndex2DocType.
						if (26 != DataHandler.CInt(cmbSelection.SelectedValue)) {
							
							// For 27, 28 and 29, three subselects count recurrence rows for each
							// document: all of them, those with GeneratedOn set and those still
							// without it. The recurrence button is shown only for these values.
							if (((27 == DataHandler.CInt(cmbSelection.SelectedValue)) || (28 == DataHandler.CInt(cmbSelection.SelectedValue)) || (29 == DataHandler.CInt(cmbSelection.SelectedValue)))) {
								mstrSql += ", (Select COUNT(IdAuto) From tblDocs_Recurrences AS W Where W.IdDoc = D.IdDoc AND W.IdCompany=D.IdCompany AND W.IdDocType = D.IdDocType) AS ItemCount, (Select COUNT(IdAuto) From tblDocs_Recurrences AS W Where W.IdDoc = D.IdDoc AND W.IdCompany=D.IdCompany AND W.IdDocType = D.IdDocType AND GeneratedOn Is Not Null) AS ItemDoneCount, (Select COUNT(IdAuto) From tblDocs_Recurrences AS W Where W.IdDoc = D.IdDoc AND W.IdCompany=D.IdCompany AND W.IdDocType = D.IdDocType AND GeneratedOn Is Null) AS ItemOpenCount ";
								btnRecurrenceDetails.Visible = true;
							}
							
							mstrSql = mstrSql + " FROM tblDocs D INNER JOIN (tblAdress A INNER JOIN  tblDocs_Recipients R ON A.ID = R.IdAdress) ON (D.IdDoc = R.IdDoc) AND (D.IdDocType = R.IdDocType) AND (D.IdCompany = R.IdCompany) "
							            + "WHERE D.IdDocType= " + CSelectedIndex2DocType() + " AND R.IdAdress='" + strAdressId + "'"
							            + " AND D.IdCompany=" + mclsAppSettings.IdCompany;
						}
						else {
							mstrSql = mstrSql + ",T.DocText FROM (tblDocs AS D INNER JOIN (tblAdress AS A INNER JOIN tblDocs_Recipients AS R ON A.ID = R.IdAdress) ON (D.IdDoc = R.IdDoc) AND (D.IdDocType = R.IdDocType) AND (D.IdCompany = R.IdCompany)) INNER JOIN tblDocs_Types AS T ON D.IdDocType = T.ID " +
							          "WHERE R.IdAdress='" + strAdressId + "'" + " AND D.IdCompany=" + mclsAppSettings.IdCompany;
						}
						
						// Undischarged keeps only documents whose CompletelyProcessed is false in
						// the dialect's boolean literal.
						if ((intNodeType == cNodeTypeOnlyUndischarged)) {
							mstrSql = mstrSql + " AND D.CompletelyProcessed=" + DataHandler.CSqlBool(false, mclsAppSettings.mDatabaseType);
						}

						// "1=2" is never true, so this node type yields the column layout with no
						// rows.
						if ((intNodeType == cNodeTypeNotAllowed)) {
							mstrSql = mstrSql + " AND 1=2";
						}
						
						mstrSql = mstrSql + " ORDER BY D.DocDate DESC";

						ds = new DataSet();
						da = DBConnection.SDDBConnection.GetAdapter(mclsAppSettings.Connection, mstrSql);
						da.Fill(ds);
						dt = ds.Tables[0];

						// add columns
						DataColumn clmSum = new DataColumn("Sum", typeof(System.Decimal));
						// Sum and SumNet do not come from the database; they are added here and
						// filled from the second query below.
						dt.Columns.Add(clmSum);

						DataColumn clmSumNet = new DataColumn("SumNet", typeof(System.Decimal));
						dt.Columns.Add(clmSumNet);
						
						// locals
						double decSumPos = 0;
						// Running totals for the title: decTotalSumPos adds net amounts, and
						// decTotalSumVat adds net plus VAT, the gross amounts.
						double decSumVat = 0;
						double decTotalSumPos = 0;
						double decTotalSumVat = 0;

						// get doctype
						int intDocType;
						// Value 26 computes this too but skips the sums block, so its Sum and
						// SumNet stay DBNull and the title shows zero totals.
						intDocType = CSelectedIndex2DocType();

						//sums solved with queries (slow)
						if ((26 != DataHandler.CInt(cmbSelection.SelectedValue))) {
							// query for sums
							Tables.DocsMerchandise clsDocsMerchandise = new Tables.DocsMerchandise(mclsAppSettings.Connection, mclsAppSettings.IdCompany, intDocType, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);

							// locals
							int intCounter = 0;
							// intCounter counts processed rows; it drives the progress text and
							// the one-time creation of the progress window.
							DataRow currRow;


							// check
							int intMaxRow = dt.Rows.Count;
							// With no rows, the sums query is not run and both totals stay 0.
							if ((intMaxRow > 0)) {
								// how to fetch the sums
								DataSet dsSums = new DataSet("tblSums");
								// The IdDoc values of the result are turned into the text placed
								// after "D.IdDoc", so one extended query fetches the sums for all
								// listed documents instead of one query per row.
								string strSqlInString = SDTableHelper.SqlInString(dt, "IdDoc");
								da = DBConnection.SDDBConnection.GetAdapter(mclsAppSettings.Connection, clsDocsMerchandise.GetDocsExtendedQuery("D.IdDocType=" + intDocType + " AND D.IdDoc " + strSqlInString, "", false, mclsAppSettings.IniValues.Docs_CalculateDistinctSums));
								
								// mysql needs a second call
								da.Fill(dsSums);
								// For MySQL and PostgreSQL, Fill is repeated into the same DataSet
								// when the first call produced no table; Tables[0] below needs at
								// least one table.
								if ((mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.MySQL) || (mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.PostgreSQL)) {
									if (dsSums.Tables.Count == 0) {
										da.Fill(dsSums);
									}
								}


								// Works on a copy of the result so that DataTable.Select can be
								// run per document row.
								DataTable dtTempSums = dsSums.Tables[0].Copy();

								// fill data values
								DataRow[] foundRows;
								for (int i1 = 0; i1 < intMaxRow; i1++) {
									// Created only on the first pass and only for more than 30
									// rows, so 31 rows show a progress window and 30 do not.
									if (intCounter == 0 && intMaxRow > 30) {
										mf = new ProgressForm("lade Dokumente...", "", intMaxRow, 9);
										mf.Show();
									}
          
									currRow = dt.Rows[i1];
								
									// Matches on IdDoc, the selected document type and IdCompany;
									// when several rows match, only the first is used.
									foundRows = dtTempSums.Select("IdDoc=" + currRow["IdDoc"] + " AND IdDocType=" + intDocType + " AND IdCompany=" + currRow["IdCompany"]);

									// instead of a calculating a lot of queries, we use this construct
									if (foundRows.Length > 0) {
										// SumPos_Final is the net amount and SumVat_Final the VAT.
										// With 100 and 20, SumNet is 100, Sum is 120, and the
										// totals grow by 100 and 120.
										decSumPos = DataHandler.CDouble(foundRows[0]["SumPos_Final"]);
										currRow["SumNet"] = decSumPos;

										decSumVat = DataHandler.CDouble(foundRows[0]["SumVat_Final"]);
										currRow["Sum"] = decSumVat + decSumPos;

										decTotalSumPos = decTotalSumPos + decSumPos;
										decTotalSumVat = decTotalSumVat + decSumVat + decSumPos;
									}
									else {
										// A document without a sums row shows 0 in both columns
										// and adds nothing to the totals.
										currRow["SumNet"] = 0;
										currRow["Sum"] = 0;
									}

									intCounter = intCounter + 1;
									if (mf != null) {
										mf.StepAndStatus("Zeile " + intCounter.ToString() + " von " + intMaxRow.ToString());
									}
								}
							}
							// Closed after the loop, outside the row-count check, since mf can
							// only be non-null if the loop created it.
							if (mf != null) {
								mf.CloseAndDispose();
							}
						}
						
						// mysql
						if (mclsAppSettings.ConnectionType == DBConnection.SDDBConnection.DBConnectionType.MySQL) {
							// Runs after the sums are written, so the converted table keeps the
							// added Sum and SumNet values.
							dt = SDTableHelper.Transform_MySqlTable(dt);
						}

						// databinding
						grdDatas.Visible = false;
						grdDatas.DataSource = dt;
						// grdDatas was hidden at the top of the method and is shown again once
						// bound. Text was set afresh near the top of each call, so the net and
						// gross totals appended next do not pile up across calls; both are
						// formatted to two decimals with the first currency symbol.
						grdDatas.Visible = true;

						// append status
						this.Text = this.Text + " - Nettosumme: " + DataHandler.FormatPrice(decTotalSumPos, 2) + " " + mclsAppSettings.IniValues.CurrencySymbol1 +
						            " - Bruttosumme: " + DataHandler.FormatPrice(decTotalSumVat, 2) + " " + mclsAppSettings.IniValues.CurrencySymbol1;
						
						// refresh attachment-images
						AppRoutines.CheckAttachmentDBType(grdDatas);
						
						break;
					
					// Builds a table with one row per month plus a total row, and one column for
					// each of the last intYearsMax years ending with the current year.
					case 18:
						// sales
						int intYears = System.DateTime.Today.Year;
						// intYears, the current year, is the year of the last column.
						SetupGridSales(intYears);

						mfraDetails = grdSales;
						// Monthnumber and Monthname label the rows; the Year columns follow.
						DataTable dtTemp = new DataTable("tblTemp");

						// Spalten erstellen
						DataColumn col = new DataColumn("Monthnumber", typeof(Int32));
						dtTemp.Columns.Add(col);
						col = new DataColumn("Monthname", typeof(string));
						dtTemp.Columns.Add(col);

						// The configured number of years is used only when it is between 2 and 5;
						// any other value, such as 6 or 0, falls back to 2.
						int intYearsMax = mclsAppSettings.IniValues.Adress_InfoCenterYearsCount;
						if (intYearsMax > 5 || intYearsMax < 2) {
							intYearsMax = 2;
						}
						for (int i = 0; i < intYearsMax; i++) {
							// Year0 is the oldest year and Year{n-1} the current one; the default
							// of 0 covers months with no data.
							col = new DataColumn("Year" + i.ToString(), typeof(Decimal));
							col.DefaultValue = 0;
							dtTemp.Columns.Add(col);
						}

						// query for sums
						mstrSql = "";

						
						DataTable dtSums = null;

						// Purchase node types set this flag, which is passed on to
						// SalesFromPayments and SalesFromMovements.
						bool boMoveMinusSign = false;

						if (intNodeType == cNodeTypeSalesPurchase || intNodeType == cNodeTypeSalesPurchaseReal || intNodeType == cNodeTypeSalesPurchaseSupplierOrder) {
							boMoveMinusSign = true;
						}
						
						// mstrSql is reused here to hold a comma-separated list of document types
						// for node types 12 to 27, not SQL. Any other node type leaves it empty,
						// which skips the query and the Compute step below.
						switch (intNodeType) {
							case 12:
								mstrSql = "30";
								break;
							case 13:
								mstrSql = "50";
								break;
							case 14:
								mstrSql = "15";
								break;
							case 24:
								mstrSql = "45";
								break;
							
								// credit
							case 25:
								mstrSql = "35";
								break;
							case 26:
								mstrSql = "59";
								break;
							case 27:
								mstrSql = "30,45,35";
								break;
						}
						
						// execute query
						if (!string.IsNullOrEmpty(mstrSql)) {
							// The wait form is closed after the query and again in the finally
							// block, so an exception in between does not leave it open.
							WaitForm.ShowWaitForm(mclsAppSettings.OpticalStyle, "Ermittle Daten", "Lade Daten, bitte warten ...", this.Handle);

							// The range covers all shown years at once: with current year Y and a
							// count of 3, it runs from 1 January of Y-2 up to one second before 1
							// January of Y+1.
							DateTime dtmBegins = new DateTime(intYears - intYearsMax + 1, 1, 1);
							DateTime dtmEnds = dtmBegins.AddYears(intYearsMax).AddSeconds(-1);

							DataSet dsTemp = new DataSet("tblSums");
							string strQuery = " IN (" + mstrSql + ")";
							
							// This DocsMerchandise is built without company or document type;
							// those filters go into strSqlWhere.
							Tables.DocsMerchandise clsDocsMerchandise = new Tables.DocsMerchandise(mclsAppSettings.Connection, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);

							// query
							strSqlExtend = "Select VWBase.*,";

							// correct part (calculate sumNet, doctype 35 (credit) is in plus but must be subtracted)
							if ((mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.Access)) {
								// Document type 35 (credit) is stored as a positive amount, so it
								// is negated here; a credit with SumPos_Final 50 contributes -50
								// to SumNet.
								strSqlExtend = strSqlExtend + "IIF(IdDocType = 35, SumPos_Final * -1, SumPos_Final) AS SumNet ";
							}
							else {
								strSqlExtend = strSqlExtend + "CASE WHEN IdDocType = 35 THEN SumPos_Final * -1 ELSE SumPos_Final END AS SumNet ";
							}
							
							// rest
							strSqlWhere = "D.IdCompany=" + mclsAppSettings.IdCompany + " AND D.IdDocType " + strQuery + " AND IdAdress = '" + strAdressId + "' AND D.DocDate BETWEEN "
							              + DataHandler.CSqlDate(dtmBegins, mclsAppSettings.DatabaseType) + " AND " + DataHandler.CSqlDate(dtmEnds, mclsAppSettings.DatabaseType);

							
							// The extended sums query is wrapped as the subquery VWBase so that
							// SumNet can be computed over its columns.
							mstrSql = strSqlExtend + " FROM (" + clsDocsMerchandise.GetDocsExtendedQuery(strSqlWhere, "", false, mclsAppSettings.IniValues.Docs_CalculateDistinctSums) + ") AS VWBase";
							da = DBConnection.SDDBConnection.GetAdapter(mclsAppSettings.Connection, mstrSql);
							da.Fill(dsTemp);
							// A copy of the table is kept so the DataSet can be disposed right
							// away.
							dtSums = dsTemp.Tables[0].Copy();
							dsTemp.Dispose();

							WaitForm.CloseForm();
						}

						// create Data
						DataRow newRow;
						// The progress window is always created on the first month, since exactly
						// 12 steps follow.
						for (int monthLoop = 1; monthLoop <= 12; monthLoop++) {
							if (monthLoop == 1) {
								mf = new ProgressForm("lade Daten...", "", 12, 9);
								mf.Show();
							}
							newRow = dtTemp.NewRow();
							newRow["Monthname"] = DateTimeUtilities.Monthname(monthLoop);
							newRow["Monthnumber"] = monthLoop;
							for (int yearLoop = 0; yearLoop < intYearsMax; yearLoop++) {
								// Column yearLoop stands for year intYears - (intYearsMax -
								// yearLoop - 1); with Y and 3 years, column 0 is Y-2 and column 2
								// is Y. DaysInMonth gives the month's last day, such as 29 for
								// February in a leap year.
								DateTime dtmBegins = new DateTime(intYears - (intYearsMax - yearLoop - 1), monthLoop, 1);
								DateTime dtmEnds = DateTimeUtilities.EndOfDay(new DateTime(intYears - (intYearsMax - yearLoop - 1), monthLoop, DateTime.DaysInMonth(intYears - (intYearsMax - yearLoop - 1), monthLoop)));
								// The sources are checked in turn and any later assignment
								// overwrites an earlier one: payments for the "real" nodes,
								// article movements for the plain sales nodes, and the document
								// sums when the query ran.
								if ((intNodeType == cNodeTypeSalesReal || intNodeType == cNodeTypeSalesPurchaseReal)) {
									newRow["Year" + yearLoop.ToString()] = mclsAdress.SalesFromPayments(mclsAppSettings.IdCompany.ToString(), dtmBegins, dtmEnds, boMoveMinusSign);
								}
								
								if ((intNodeType == cNodeTypeSales || intNodeType == cNodeTypeSalesPurchase)) {
									newRow["Year" + yearLoop.ToString()] = mclsAdress.SalesFromMovements(mclsAdress.ID.ToString(), mclsAppSettings.IdCompany.ToString(), dtmBegins, dtmEnds, boMoveMinusSign);
								}
								
								if ((!(string.IsNullOrEmpty(mstrSql)))) {
									// The sum is filtered on the DocDate_Year and DocDate_Month
									// columns of the extended query, for example "DocDate_Year=Y
									// AND DocDate_Month=3" for March of the current year.
									newRow["Year" + yearLoop.ToString()] = DataHandler.CDouble(dtSums.Compute("SUM(SumNet)", "DocDate_Year=" + (intYears - (intYearsMax - yearLoop - 1)) + " AND DocDate_Month=" + monthLoop));
								}
							}
							
							// add row to datatable
							dtTemp.Rows.Add(newRow);
							
							if (mf != null) {
								mf.StepAndStatus("Zeile " + monthLoop.ToString() + " von 12");
							}
						}

						// column sums, calculated at the end
						newRow = dtTemp.NewRow();
						// The total row uses Monthnumber 13 so it follows the twelve months.
						newRow["Monthname"] = "Gesamt";
						newRow["Monthnumber"] = 13;
						
						for (int yearLoop = 0; yearLoop < intYearsMax; yearLoop++) {
							// The column sums are computed before this row is added, so the row is
							// not counted in its own total.
							newRow["Year" + yearLoop.ToString()] = dtTemp.Compute("SUM(Year" + yearLoop.ToString() + ")", "");
						}

						// add row
						dtTemp.Rows.Add(newRow);
						if (mf != null) {
							mf.CloseAndDispose();
						}

						// display
						grdSales.DataSource = dtTemp;

						break;
					// Appointments linked to this address either through an appointment contact or
					// through the recipient of the referenced document.
					case 19:
						// appointments
						mfraDetails = grdDatas;
						SetupGrid();
						
						// @Collation: Workaround for CONCAT
						if ((mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.Access || mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.MySqlEF || mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.MsSql)) {
							// Access, MsSql and MySqlEF build Employee with + string
							// concatenation; every other type uses CONCAT.
							mstrSql = "SELECT T.ID, T.IdEmployee, T.Begins, T.Ends, T.Subject, T.Location, C.Forename, C.Surname, E.Forename AS EmployeeForename,E.Surname AS EmployeeSurname, E.Surname + ', ' + E.Forename AS Employee, T.IsProcessed, T.Remark, (SELECT tblDocs_Types.DocText FROM  tblDocs_Types WHERE tblDocs_Types.ID=T.ReferToIdDocType) AS ReferToIdDocText,T.ReferToIdDocType, T.ReferToIdDoc, T.ReferToIdCompany " +
							          "FROM ((tblAppointments AS T LEFT JOIN tblEmployees AS E ON T.IdEmployee = E.ID) LEFT JOIN tblAppointments_Contacts AS C ON T.ID = C.IdAppointment) LEFT JOIN tblDocs_Recipients AS R ON (T.ReferToIdDoc = R.IdDoc) AND (T.ReferToIdDocType = R.IdDocType) AND (T.ReferToIdCompany = R.IdCompany) " +
							          "WHERE (C.IdAdress='" + strAdressId + "' OR R.IdAdress='" + strAdressId + "')";
						}
						else {
							mstrSql = "SELECT T.ID, T.IdEmployee, T.Begins, T.Ends, T.Subject, T.Location, C.Forename, C.Surname, E.Forename AS EmployeeForename,E.Surname AS EmployeeSurname, CONCAT(E.Surname, ', ', E.Forename) AS Employee, T.IsProcessed, T.Remark, (SELECT tblDocs_Types.DocText FROM  tblDocs_Types WHERE tblDocs_Types.ID=T.ReferToIdDocType) AS ReferToIdDocText,T.ReferToIdDocType, T.ReferToIdDoc, T.ReferToIdCompany " +
							          "FROM ((tblAppointments AS T LEFT JOIN tblEmployees AS E ON T.IdEmployee = E.ID) LEFT JOIN tblAppointments_Contacts AS C ON T.ID = C.IdAppointment) LEFT JOIN tblDocs_Recipients AS R ON (T.ReferToIdDoc = R.IdDoc) AND (T.ReferToIdDocType = R.IdDocType) AND (T.ReferToIdCompany = R.IdCompany) " +
							          "WHERE (C.IdAdress='" + strAdressId + "' OR R.IdAdress='" + strAdressId + "')";
						}
						
						if ((intNodeType == cNodeTypeMainNode)) { // document
							// A document node limits the list to appointments that refer to that
							// document's type, number and company; SqlNumberValue throws for
							// non-numeric node values.
							mstrSql = mstrSql + " AND T.ReferToIdDocType=" + SqlNumberValue(optString.GetValue("IdDocType")) + " AND T.ReferToIdDoc=" + SqlNumberValue(optString.GetValue("IdDoc")) + " AND T.ReferToIdCompany=" + SqlNumberValue(optString.GetValue("IdCompany"));
						}
						else if ((intNodeType == cNodeTypeSubNode)) { // serie (special document matchcode)
							mstrSql = mstrSql + " AND T.ReferToIdDocType=" + SqlNumberValue(optString.GetValue("IdDocType")) + " AND T.ReferToIdDoc=" + SqlNumberValue(optString.GetValue("IdDoc")) + " AND T.ReferToIdCompany=" + SqlNumberValue(optString.GetValue("IdCompany")) + " AND T.AppointmentType=" + SqlNumberValue(optString.GetValue("AppointmentType"));
						}
						else if ((intNodeType == cNodeTypeOnlyUndischarged)) { // open
							// Open means the appointment begins, or its reminder is due, after the
							// current time.
							mstrSql = mstrSql + " AND (Begins > " + DataHandler.CSqlVal(System.DateTime.Now, DataTypes.enuSDTypeCodes.Date, mclsAppSettings.mDatabaseType) + " OR Remind > " + DataHandler.CSqlVal(System.DateTime.Now, DataTypes.enuSDTypeCodes.Date, mclsAppSettings.mDatabaseType) + ")";
						}
						else if ((intNodeType == cNodeTypeOnlyApproved)) { // approved
							mstrSql = mstrSql + " AND IsApproved=" + DataHandler.CSqlVal(true, DataTypes.enuSDTypeCodes.Logical, mclsAppSettings.mDatabaseType);
						}
						else if ((intNodeType == cNodeTypeCompletelyProcessed)) { // "unprocessed
							// This node type shows appointments with IsProcessed false.
							mstrSql = mstrSql + " AND IsProcessed=" + DataHandler.CSqlVal(false, DataTypes.enuSDTypeCodes.Logical, mclsAppSettings.mDatabaseType);
						}
						
						// sort
						mstrSql = mstrSql + " ORDER BY Begins ASC";

						ds = new DataSet();
						da = DBConnection.SDDBConnection.GetAdapter(mclsAppSettings.Connection, mstrSql);
						da.Fill(ds);
						dt = ds.Tables[0];
						
						// mysql
						if (mclsAppSettings.ConnectionType == DBConnection.SDDBConnection.DBConnectionType.MySQL) {
							dt = SDTableHelper.Transform_MySqlTable(dt);
						}

						// display
						grdDatas.Visible = false;
						grdDatas.DataSource = dt;
						grdDatas.Visible = true;

						// After rebinding, the row whose ID equals selectId is selected again.
						SDGridHelper.SelectRow(grdDatas, SDTableHelper.DataTable_SearchRow((DataTable)grdDatas.DataSource, "ID", selectId));
						
						break;
					
					// Attachments stored against the address record itself, matched by
					// SourceTable, SourceField and the address ID as text.
					case 20:
						// user documents/picture
						mfraDetails = grdDatas;
						SetupGrid();

						mstrSql = Tables.FileAttachments.GetSqlSelect(false,mclsAppSettings.mDatabaseType) + "\tWHERE SourceTable='tblAdress' AND SourceField='ID' AND SourceId='" + strAdressId + "'";

						ds = new DataSet();
						da = DBConnection.SDDBConnection.GetAdapter(mclsAppSettings.Connection, mstrSql);
						da.Fill(ds);
						// This result is bound directly, without the MySQL conversion the other
						// cases apply.
						grdDatas.DataSource = ds.Tables[0];
						break;
					
					case 30:
						// privacy contracts
						mfraDetails = grdDatas;
						SetupGrid();
						// The Grouping column name is escaped per dialect with EscapeSqlField.
						mstrSql = "SELECT P.IdAuto, P.ID, P.IdCompany, P.StartDate, P.DescriptionLine1, P.DescriptionLine2, P.IdAdress, A.CompanyName1, A.CompanyName2, P.TypeOfContract, P.HasSensibleDatas, P.Version, (SELECT Lettering FROM tblConstants WHERE " + DataHandler.EscapeSqlField("Grouping", mclsAppSettings.mDatabaseType) + " = 'PRIVCONTRACT' AND Nr = P.TypeOfContract) AS ContractType, P.Notice, P.StartDate, P.EndDate FROM tblPrivacy_Relations AS P LEFT OUTER JOIN tblAdress as A ON A.ID = P.IdAdress " +
						          "WHERE P.IdAdress='" + strAdressId + "'";

						// This node type shows contracts whose EndDate lies before today; the
						// undischarged node shows those with no EndDate.
						if ((intNodeType == cNodeTypeCompletelyProcessed)) {
							mstrSql = mstrSql + " AND P.EndDate<" + DataHandler.CSqlDate(System.DateTime.Today, mclsAppSettings.mDatabaseType);
						}
						// active only
						if ((intNodeType == cNodeTypeOnlyUndischarged)) {
							mstrSql = mstrSql + " AND P.EndDate IS NULL";
						}
						
						ds = new DataSet();
						da = DBConnection.SDDBConnection.GetAdapter(mclsAppSettings.Connection, mstrSql);
						da.Fill(ds);
						dt = ds.Tables[0];
						
						// mysql
						if (mclsAppSettings.ConnectionType == DBConnection.SDDBConnection.DBConnectionType.MySQL) {
							dt = SDTableHelper.Transform_MySqlTable(dt);
						}
						
						// display
						grdDatas.Visible = false;
						grdDatas.DataSource = dt;
						grdDatas.Visible = true;
						break;
					
					case 21:
						// instruments
						mfraDetails = grdDatas;
						// The node's ID is read up front; it is used only when the node is an
						// object node, to limit the list to that IdDoc.
						strSqlString = DataHandler.CString(optString.GetValue("ID"));

						SetupGrid();
						mstrSql = "SELECT * FROM (tblAdress A INNER JOIN tblObjects O ON A.ID = O.IdAdress) INNER JOIN tblObjects_Details D ON (O.IdDoc = D.IdDoc) AND (O.IdDocType = D.IdDocType) AND (O.IdCompany = D.IdCompany) WHERE A.ID ='" + strAdressId + "'";
						if ((intNodeType == cNodeTypeObject)) {
							mstrSql = mstrSql + " AND O.IdDoc=" + SqlNumberValue(strSqlString);
						}

						ds = new DataSet();
						da = DBConnection.SDDBConnection.GetAdapter(mclsAppSettings.Connection, mstrSql);
						da.Fill(ds);
						dt = ds.Tables[0];
						
						// mysql
						if (mclsAppSettings.ConnectionType == DBConnection.SDDBConnection.DBConnectionType.MySQL) {
							dt = SDTableHelper.Transform_MySqlTable(dt);
						}
						
						// display
						grdDatas.Visible = false;
						grdDatas.DataSource = dt;
						grdDatas.Visible = true;
						break;
						
					
					// Vouchers of this address with account letterings, a booking type label, VAT
					// amount and an attachment flag keyed as doc|doctype|company under
					// tblVouchers.
					case 31:
						// payments
						mfraDetails = grdDatas;
						SetupGrid();
						
						// Collation
						string strTypeOfBookingText = "";
						// Booking types 0, 1 and 2 get fixed labels, and any other value gets the
						// fallback label.
						if (mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.Access) {
							strTypeOfBookingText = "IIF(V.TypeOfBooking=0,'Bar',IIF(V.TypeOfBooking=1,'Bankomat',IIF(V.TypeOfBooking=2,'Kreditkarte','Sonstiges'))) AS TypeOfBookingText";
						}
						else {
							strTypeOfBookingText = "CASE V.TypeOfBooking WHEN 0 THEN 'Bar' WHEN 1 THEN 'Bankomat' WHEN 2 THEN 'Kreditkarte' ELSE 'Sonstiges' END AS TypeOfBookingText";
						}

						switch (mclsAppSettings.mDatabaseType) {
							case DataHandler.SupportedDatabases.Access:
								strSqlString = "CStr(V.IdDoc) + '|' + CStr(V.IdDocType) + '|' + CStr(V.IdCompany)";
								//Access
								strSqlExtend = "IIF((SELECT COUNT(IdAuto) FROM tblFileAttachments WHERE SourceTable='tblVouchers' AND SourceField='IdDoc|IdDocType|IdCompany' AND SourceId=" + strSqlString + ")=0,0,1) AS AttachmentCount";
							break;
							
							case DataHandler.SupportedDatabases.MySQL:
							strSqlString = "CONCAT(CAST(V.IdDoc AS char), '|', CAST(V.IdDocType AS char), '|',CAST(V.IdCompany AS char))";
							// MySQL
							strSqlExtend = "CAST(CASE WHEN (SELECT COUNT(IdAuto) FROM tblFileAttachments WHERE SourceTable='tblVouchers' AND SourceField='IdDoc|IdDocType|IdCompany' AND SourceId=" + strSqlString + ")=0 THEN 0 ELSE 1 END AS signed integer) AS AttachmentCount";
							break;
							
							default:
								strSqlString = "CONVERT(varchar,V.IdDoc) + '|' + CONVERT(varchar,V.IdDocType) + '|' + CONVERT(varchar,V.IdCompany)";
								//MSSQL
								strSqlExtend = "CASE WHEN (SELECT COUNT(IdAuto) FROM tblFileAttachments WHERE SourceTable='tblVouchers' AND SourceField='IdDoc|IdDocType|IdCompany' AND SourceId=" + strSqlString + ")=0 THEN 0 ELSE 1 END AS AttachmentCount";
							break;
						}
						
						// VATDisplay turns the stored percentage into a fraction, so 20 becomes
						// 0.2, and VatAmount is gross minus net.
						mstrSql = "SELECT V.*, V.VAT1 / 100.00 AS VATDisplay, A.CompanyName1, A.CompanyName2, A.Zip, A.City, A.Street, T.DocTextAccountancy, V.GrossAmount - V.NetAmount AS VatAmount," + 
						          "(SELECT Lettering From tblAccounts WHERE V.IdAccountVAT1=tblAccounts.ID) AS AccountVAT1," + 
						          "(SELECT Lettering From tblAccounts WHERE V.IdAccountVAT2=tblAccounts.ID) AS AccountVAT2," +
						          strTypeOfBookingText + "," + strSqlExtend + 
						          " FROM ((tblVouchers AS V LEFT JOIN tblAdress AS A ON V.IdAdress = A.ID) LEFT JOIN tblDocs_Types AS T ON V.IdDocType = T.ID) " +
						"WHERE V.IdAdress ='" + strAdressId + "'";
						
						// The node types are matched as literal numbers. 17 keeps paid vouchers
						// and 11 unpaid ones; 2 and 3 limit to two fixed groups of document types.
						// 11, 2 and 3 also append open amounts to the title, from
						// OpenAmountOfPayment with false for the sales side and true for the
						// purchase side, using the first element of the result.
						switch (intNodeType) {
							case 17:
								mstrSql = mstrSql + " AND DateOfPayment IS NOT NULL";
								break;
							
							case 11:
								// payment not finished
								mstrSql = mstrSql + " AND DateOfPayment IS NULL";
								
								Text = Text + " - offen VK: " + DataHandler.FormatPrice(mclsAdress.OpenAmountOfPayment(false)[0], 2) + " " + mclsAppSettings.IniValues.CurrencySymbol1 +
								       " - offen EK: " + DataHandler.FormatPrice(mclsAdress.OpenAmountOfPayment(true)[0], 2) + " " + mclsAppSettings.IniValues.CurrencySymbol1;
								break;
							
							case 2:
								// sales payment
								mstrSql = mstrSql + " AND IdDocType IN (30,35,45)";
								
								Text = Text + " - offene Summe: " + DataHandler.FormatPrice(mclsAdress.OpenAmountOfPayment(false)[0], 2) + " " + mclsAppSettings.IniValues.CurrencySymbol1;
								break;
							
							case 3:
								// merchandise payment
								mstrSql = mstrSql + " AND IdDocType IN (50,55,59)";
								
								Text = Text + " - offene Summe: " + DataHandler.FormatPrice(mclsAdress.OpenAmountOfPayment(true)[0], 2) + " " + mclsAppSettings.IniValues.CurrencySymbol1;
								break;
						}

						ds = new DataSet();
						da = DBConnection.SDDBConnection.GetAdapter(mclsAppSettings.Connection, mstrSql);
						da.Fill(ds);
						dt = ds.Tables[0];
						
						// mysql
						if (mclsAppSettings.ConnectionType == DBConnection.SDDBConnection.DBConnectionType.MySQL) {
							dt = SDTableHelper.Transform_MySqlTable(dt);
						}
						
						// display
						grdDatas.Visible = false;
						grdDatas.DataSource = dt;
						grdDatas.Visible = true;
						
						// refresh attachment-images
						AppRoutines.CheckAttachmentDBType(grdDatas);
						
						break;
					
					// Value 24 lists room bookings and 23 instrument movements; both filter by the
					// referenced document and by the node type in the same way.
					case 23:
					case 24:
						// Rooms/Instruments
						mfraDetails = grdDatas;
						SetupGrid();
						
						if ((DataHandler.CInt(cmbSelection.SelectedValue) == 24)) {
							//rooms
							mstrSql = "SELECT R.DescriptionLine1, B.*, (SELECT tblDocs_Types.DocText FROM  tblDocs_Types WHERE tblDocs_Types.ID=B.ReferToIdDocType) AS ReferToIdDocText FROM tblRooms AS R INNER JOIN tblRooms_Booking AS B ON R.ID = B.IdRoom " +
							          "WHERE B.IdAdress ='" + strAdressId + "'";
							if ((intNodeType == cNodeTypeMainNode)) { // document
								mstrSql = mstrSql + " AND B.ReferToIdDocType=" + SqlNumberValue(optString.GetValue("IdDocType")) + " AND B.ReferToIdDoc=" + SqlNumberValue(optString.GetValue("IdDoc")) + " AND B.ReferToIdCompany=" + SqlNumberValue(optString.GetValue("IdCompany"));
							}
							else if ((intNodeType == cNodeTypeSubNode)) { // serie (special document matchcode)
								// A sub node also filters on IdStatus, which is inserted as quoted
								// text through SqlTextValue.
								mstrSql = mstrSql + " AND B.ReferToIdDocType=" + SqlNumberValue(optString.GetValue("IdDocType")) + " AND B.ReferToIdDoc=" + SqlNumberValue(optString.GetValue("IdDoc")) + " AND B.ReferToIdCompany=" + SqlNumberValue(optString.GetValue("IdCompany")) + " AND B.IdStatus='" + SqlTextValue(optString.GetValue("IdStatus")) + "'";
							}
							
							// Undischarged and planned nodes are exclusive filters; a document
							// node can be combined with neither, since the node has only one type.
							if ((intNodeType == cNodeTypeOnlyUndischarged)) {
								mstrSql = mstrSql + " AND B.IsCompletelyProcessed=0";
							}
							else if ((intNodeType == cNodeTypeOnlyPlanned)) {
								mstrSql = mstrSql + " AND B.IsPlanned=" + DataHandler.CSqlBool(true, mclsAppSettings.mDatabaseType);
							}
						}
						else {
							//intruments
							mstrSql = "SELECT I.DescriptionLine1, M.*, (SELECT tblDocs_Types.DocText FROM tblDocs_Types WHERE tblDocs_Types.ID=M.ReferToIdDocType) AS ReferToIdDocText FROM tblInstruments AS I INNER JOIN tblInstruments_Movements AS M ON I.ID = M.IdInstrument " +
							          "WHERE M.IdAdress ='" + strAdressId + "'";
							
							if ((intNodeType == cNodeTypeMainNode)) { // document
								mstrSql = mstrSql + " AND M.ReferToIdDocType=" + SqlNumberValue(optString.GetValue("IdDocType")) + " AND M.ReferToIdDoc=" + SqlNumberValue(optString.GetValue("IdDoc")) + " AND M.ReferToIdCompany=" + SqlNumberValue(optString.GetValue("IdCompany"));
							}
							else if ((intNodeType == cNodeTypeSubNode)) { // serie (special document matchcode)
								mstrSql = mstrSql + " AND M.ReferToIdDocType=" + SqlNumberValue(optString.GetValue("IdDocType")) + " AND M.ReferToIdDoc=" + SqlNumberValue(optString.GetValue("IdDoc")) + " AND M.ReferToIdCompany=" + SqlNumberValue(optString.GetValue("IdCompany")) + " AND M.IdStatus='" + SqlTextValue(optString.GetValue("IdStatus")) + "'";
							}
							
							if ((intNodeType == cNodeTypeOnlyUndischarged)) {
								mstrSql = mstrSql + " AND M.IsCompletelyProcessed=0";
							}
							else if ((intNodeType == cNodeTypeOnlyPlanned)) {
								mstrSql = mstrSql + " AND M.IsPlanned=" + DataHandler.CSqlBool(true, mclsAppSettings.mDatabaseType);
							}
						}
						
						ds = new DataSet();
						da = DBConnection.SDDBConnection.GetAdapter(mclsAppSettings.Connection, mstrSql);
						da.Fill(ds);
						dt = ds.Tables[0];
						
						// mysql
						if (mclsAppSettings.ConnectionType == DBConnection.SDDBConnection.DBConnectionType.MySQL) {
							dt = SDTableHelper.Transform_MySqlTable(dt);
						}
						
						// display
						grdDatas.Visible = false;
						grdDatas.DataSource = dt;
						grdDatas.Visible = true;
						break;
					
					// Working times booked on this address, with employee name and tblConstants
					// letterings for wage type and kind of work.
					case 22:
						// staff working times
						mfraDetails = grdDatas;
						SetupGrid();
						
						// PostgreSQL and MySQL use CONCAT; every other type uses + concatenation.
						if (mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.PostgreSQL || mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MySQL) {
							mstrSql = "SELECT T.*, E.Shortcut, E.Forename, E.Surname,CONCAT(E.Surname, ' ', E.Forename) AS Employee,"; // CONCAT does not work in Access - use + instead
						}
						else {
							mstrSql = "SELECT T.*, E.Shortcut, E.Forename, E.Surname,(E.Surname + ' ' + E.Forename) AS Employee,"; // CONCAT does not work in Access - use + instead
						}
						
						mstrSql = mstrSql + "(SELECT tblDocs_Types.DocText FROM  tblDocs_Types WHERE tblDocs_Types.ID=T.ReferToIdDocType) AS ReferToIdDocText, (SELECT tblConstants.Lettering FROM tblConstants WHERE tblConstants.Grouping='WAGETYPE' AND tblConstants.Nr=T.IdWageType) AS WageType, (SELECT tblConstants.Lettering FROM  tblConstants WHERE tblConstants.Grouping='WORK' AND tblConstants.Nr=T.IdKindOfWork) AS KindOfWork FROM tblEmployees E LEFT JOIN tblEmployees_WorkingTimes T ON E.ID = T.IdEmployee WHERE T.IdAdress ='" + strAdressId + "'";
						// Document and sub nodes filter by the referenced document and, for sub
						// nodes, also by IdKindOfWork; only other nodes can apply the undischarged
						// or planned filters.
						if ((intNodeType == cNodeTypeMainNode || intNodeType == cNodeTypeSubNode)) {
							if ((intNodeType == cNodeTypeMainNode)) { // document
								mstrSql = mstrSql + " AND ReferToIdDocType=" + SqlNumberValue(optString.GetValue("IdDocType")) + " AND ReferToIdDoc=" + SqlNumberValue(optString.GetValue("IdDoc")) + " AND ReferToIdCompany=" + SqlNumberValue(optString.GetValue("IdCompany"));
							}
							else if ((intNodeType == cNodeTypeSubNode)) { // serie (special document matchcode)
								mstrSql = mstrSql + " AND ReferToIdDocType=" + SqlNumberValue(optString.GetValue("IdDocType")) + " AND ReferToIdDoc=" + SqlNumberValue(optString.GetValue("IdDoc")) + " AND ReferToIdCompany=" + SqlNumberValue(optString.GetValue("IdCompany")) + " AND IdKindOfWork=" + SqlNumberValue(optString.GetValue("IdKindOfWork"));
							}
						}
						else {
							if ((intNodeType == cNodeTypeOnlyUndischarged)) {
								mstrSql = mstrSql + " AND T.IsCompletelyProcessed=0";
							}
							else if ((intNodeType == cNodeTypeOnlyPlanned)) {
								mstrSql = mstrSql + " AND T.IsPlanned=" + DataHandler.CSqlBool(true, mclsAppSettings.mDatabaseType);
							}
						}
						// Sorted by work day, then employee, then start time.
						mstrSql = mstrSql + " ORDER BY T.WorkDay ASC, T.IdEmployee ASC, T.BeginningTime ASC";
						ds = new DataSet();
						da = DBConnection.SDDBConnection.GetAdapter(mclsAppSettings.Connection, mstrSql);
						da.Fill(ds);
						dt = ds.Tables[0];
						
						// mysql
						if (mclsAppSettings.ConnectionType == DBConnection.SDDBConnection.DBConnectionType.MySQL) {
							dt = SDTableHelper.Transform_MySqlTable(dt);
						}
						
						// display
						grdDatas.Visible = false;
						grdDatas.DataSource = dt;
						grdDatas.Visible = true;
						break;

					// History entries of this address with document text, history type label,
					// employee and contact names, and an attachment flag.
					case 25:
						// HistoryLog
						mfraDetails = grdDatas;
						SetupGrid();
						
						// IdHistoryType is replaced with 0 when null and converted to an integer
						// per dialect before it is matched against tblConstants.Nr.
						mstrSql = "SELECT *,(SELECT tblDocs_Types.DocText FROM  tblDocs_Types WHERE tblDocs_Types.ID=ReferToIdDocType) AS ReferToIdDocText,";
						// Collation
						if ((mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.Access)) {
							// MSAC
							mstrSql = mstrSql + " (SELECT tblConstants.Lettering FROM tblConstants WHERE tblConstants.Grouping='ADDHISTTYPE' AND tblConstants.Nr=CLng(" + DataHandler.IsNullCondition("IdHistoryType", "0", mclsAppSettings.mDatabaseType) + ")) AS HistoryType, ";
						}
						else if ((mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MsSql || mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MySqlEF)) {
							// mssql
							mstrSql = mstrSql + " (SELECT tblConstants.Lettering FROM tblConstants WHERE tblConstants.Grouping='ADDHISTTYPE' AND tblConstants.Nr=CONVERT(int, " + DataHandler.IsNullCondition("IdHistoryType", "0", mclsAppSettings.mDatabaseType) + ")) AS HistoryType, ";
						}
						else {
							// mysql
							mstrSql = mstrSql + " (SELECT tblConstants.Lettering FROM tblConstants WHERE tblConstants.Grouping='ADDHISTTYPE' AND tblConstants.Nr=CAST(" + DataHandler.IsNullCondition("IdHistoryType", "0", mclsAppSettings.mDatabaseType) + " as unsigned)) AS HistoryType, ";
						}
						// MySQL and PostgreSQL build the names with CONCAT; the other types use +.
						if (mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MySQL || mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.PostgreSQL) {
							// replaced for MySQL cause + string concatination not possible
							mstrSql += "(Select CONCAT(Surname,' ',Forename) From tblEmployees Where ID = IdEmployee1) AS Employee1,(Select CONCAT(Surname,' ',Forename) From tblEmployees Where ID = IdEmployee2) AS Employee2,(Select CONCAT(Surname,' ',Forename) From tblAdress_Contacts Where IdAuto = IdAdressContact) AS AdressContact";
						}
						else {
							// original
							mstrSql += "(Select (Surname + ' ' + Forename) From tblEmployees Where ID = IdEmployee1) AS Employee1,(Select (Surname + ' ' + Forename) From tblEmployees Where ID = IdEmployee2) AS Employee2,(Select (Surname + ' ' + Forename) From tblAdress_Contacts Where IdAuto = IdAdressContact) AS AdressContact";
						}
						
						// append attachments
						switch (mclsAppSettings.DatabaseType) {
							// The attachment flag is keyed on the history row's own ID under
							// tblAdress_History; a database type outside these cases leaves
							// strSqlExtend as set by an earlier assignment in this call, or empty.
							case DataHandler.SupportedDatabases.Access:
							//Access
							strSqlExtend = ",IIF((SELECT COUNT(IdAuto) FROM tblFileAttachments WHERE SourceTable='tblAdress_History' AND SourceField='ID' AND SourceId=ID)=0,0,1) AS AttachmentCount";
							break;
							
							case DataHandler.SupportedDatabases.MsSql:
							case DataHandler.SupportedDatabases.MySqlEF:
							//MSSQL
							strSqlExtend = ",CASE WHEN (SELECT COUNT(IdAuto) FROM tblFileAttachments WHERE SourceTable='tblAdress_History' AND SourceField='ID' AND SourceId=ID)=0 THEN 0 ELSE 1 END AS AttachmentCount";
							break;
							
							case DataHandler.SupportedDatabases.MySQL:
							case DataHandler.SupportedDatabases.PostgreSQL:
							// MySQL
							strSqlExtend = ",CAST(CASE WHEN (SELECT COUNT(IdAuto) FROM tblFileAttachments WHERE SourceTable='tblAdress_History' AND SourceField='ID' AND SourceId=ID)=0 THEN 0 ELSE 1 END AS signed) AS AttachmentCount";
							break;
						}
						
						mstrSql = mstrSql + strSqlExtend + " FROM tblAdress_History " +
						          " WHERE IdAdress ='" + strAdressId + "'";

						// Document and sub nodes filter by the referenced document, and a sub node
						// also by IdHistoryType.
						if ((intNodeType == cNodeTypeMainNode || intNodeType == cNodeTypeSubNode)) {
							if ((intNodeType == cNodeTypeMainNode)) { // document
								mstrSql = mstrSql + " AND ReferToIdDocType=" + SqlNumberValue(optString.GetValue("IdDocType")) + " AND ReferToIdDoc=" + SqlNumberValue(optString.GetValue("IdDoc")) + " AND ReferToIdCompany=" + SqlNumberValue(optString.GetValue("IdCompany"));
							}
							else if ((intNodeType == cNodeTypeSubNode)) { // serie (special document matchcode)
								mstrSql = mstrSql + " AND ReferToIdDocType=" + SqlNumberValue(optString.GetValue("IdDocType")) + " AND ReferToIdDoc=" + SqlNumberValue(optString.GetValue("IdDoc")) + " AND ReferToIdCompany=" + SqlNumberValue(optString.GetValue("IdCompany")) + " AND IdHistoryType='" + SqlTextValue(optString.GetValue("IdHistoryType")) + "'";
							}
						}
						else {
							// special id (id 10 = account, it reaches all entries)
							if ((intNodeType != cNodeTypeAll)) {
								// Any node other than cNodeTypeAll uses its ID as the history
								// type, compared as quoted text.
								mstrSql = mstrSql + " AND IdHistoryType='" + SqlTextValue(optString.GetValue("ID")) + "'";
							}
						}

						ds = new DataSet();
						da = DBConnection.SDDBConnection.GetAdapter(mclsAppSettings.Connection, mstrSql);
						da.Fill(ds);
						dt = ds.Tables[0];
						
						// mysql
						if (mclsAppSettings.ConnectionType == DBConnection.SDDBConnection.DBConnectionType.MySQL) {
							dt = SDTableHelper.Transform_MySqlTable(dt);
						}
						
						// display
						grdDatas.Visible = false;
						grdDatas.DataSource = dt;
						grdDatas.Visible = true;
						
						// refresh attachment-images
						AppRoutines.CheckAttachmentDBType(grdDatas);
						
						break;
				}
				
				// maximize frame
				DetailframeMaximize();
				// DetailframeMaximize has just run for whichever control the case chose; a
				// selection with no case reaches it with mfraDetails null.
				return;

			}
			catch (Exception ex) {
				// The first failure reruns the whole display once with boRetry false; if that
				// fails too, the exception is shown and the details stay as far as they got.
				if (boRetry) {
					DetailsDisplay(selectId, false);
				}
				else {
					mclsAppSettings.ExHandler.ShowException(ex);
				}
			}
			finally {
				// Runs on every path, including returns and exceptions, so a wait form left open
				// by the sales query is always closed.
				WaitForm.CloseForm();
			}
		}

		/// <summary>
		/// Formats a node value as a plain integer for SQL text. The value is converted with the
		/// invariant culture, trimmed and parsed as a long allowing only a leading sign, so " -12 "
		/// gives "-12". "1.5", "1,000", a too-large value, and null or empty, which become "",
		/// throw FormatException.
		/// </summary>
		private static string SqlNumberValue(object value)
		{
			long number;
			string text = System.Convert.ToString(value, CultureInfo.InvariantCulture).Trim();
			if (!long.TryParse(text, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out number)) {
				throw new FormatException("Invalid numeric value: " + text);
			}
			return number.ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Converts the value with CString and doubles single quotes, so the result can sit inside
		/// the quoted literals the callers write around it.
		/// </summary>
		private static string SqlTextValue(object value)
		{
			return DataHandler.CString(value).Replace("'", "''");
		}
	}
}
