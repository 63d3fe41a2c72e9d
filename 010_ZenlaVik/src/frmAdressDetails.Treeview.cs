/*
 * Rebuilds the navigation tree of an address detail form for the category chosen in a selection
 * combo box, and sets which toolbar buttons and bar items apply to that category. Each category
 * number picks a branch. A branch may add fixed filter nodes, list rows read from the database
 * (contacts, objects, document types), or group appointment, working-time, instrument, room and
 * history rows under one parent node per referenced document. Every node stores a pipe-separated
 * key=value string in its Tag describing what it stands for. The tree is locked with BeginUpdate
 * and BeginUnboundLoad for the whole rebuild. The bTreeLocked flag lets the finally block end that
 * lock only when the normal path did not.
 */
using System;
using System.Windows.Forms;
using System.Data;

using DevExpress;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Localization;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.LookAndFeel;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraWizard;
using DevExpress.XtraNavBar;
using DevExpress.XtraCharts;

using ZallaFen;
using ZallaFen.MailerHandler;
using ZallaFen.Helpers.VCard;
using ZallaFen.Helpers.ICal;
using ZallaFen.Controls.IO;

namespace ZenlaVik
{
	public partial class frmAdressDetails : DevExpress.XtraEditors.XtraForm
	{
        #region Worker methods (invoked through input)

        /// <summary>
        /// Builds the tree from scratch on each call: it disables every command, clears the nodes,
        /// and then lets the selected category re-enable its own commands and add its nodes. With
        /// no combo selection it returns with an empty tree and all commands off. Errors are shown
        /// through the exception handler and not rethrown, so after a failure the tree may hold
        /// only the nodes added before it.
        /// </summary>
        private void DisplayTreeview()
		{
			// The command and reader are declared outside the try so the finally block can close
			// them whichever branch ran or failed; each branch opens at most one reader.
			IDbCommand	cmdToBeClosed = null;
			IDataReader	drToBeClosed = null;
			// True exactly while BeginUpdate and BeginUnboundLoad are open without matching End
			// calls. Both normal exit paths set it false before ending them, so the finally block
			// ends them only after an exception, and never a second time.
			bool	bTreeLocked = false;
			
			try
			{
				// Ignore AfterSelect event while treeview ist loading
				mbIgnoreAfterSelect = true;
			
				// Every command starts disabled and the scanner button hidden. The branches below
				// switch on only what their category supports, so a category with no case, or the
				// null-selection return, leaves all of them off.
				btnCheck.Enabled = false;
				btnDelete.Enabled = false;
				btnEdit.Enabled = false;
				btnNew.Enabled = false;
				btnScanner.Visible = false;
				barItemCharts.Enabled = false;
				barItemAnalyse.Enabled = false;
				barItemPrint.Enabled = false;
				barItemImport.Enabled = false;
				barItemExport.Enabled = false;

				// Suspends painting and opens an unbound load so the many AddNode calls below are
				// applied as one batch.
				tvwDetails.BeginUpdate();
				tvwDetails.BeginUnboundLoad();
				bTreeLocked = true;
				tvwDetails.Nodes.Clear();

				TreeListNode	tvwNode;
				string	strLastRef = "";
				string	strSQLCmd = "";
				bool	bRight = false;

				// The command is created before the null check, so it also exists on the
				// early-return path and is handled by the finally block there.
				cmdToBeClosed = mclsAppSettings.Connection.CreateCommand();

				// With nothing chosen in the combo box, the lock is released here and the tree
				// stays empty. The flag is cleared first so the finally block does not end the
				// lock again.
				if (cmbSelection.SelectedValue == null)
				{
					bTreeLocked = false;
					tvwDetails.EndUnboundLoad();
					tvwDetails.EndUpdate();
                    return;
				}

				// The switch below reads SelectedComboValue, while the inner permission switches
				// read the combo value again, which gives the same number.
				SelectedComboValue = cmbSelection.SelectedValue.CInt();

				// Single quotes in the address ID are doubled so the ID can sit inside the quoted
				// literals of the SQL text below. A null ID yields a null string, which
				// concatenates as empty text.
				string strAdressId = mclsAdress.ID?.ToString().Replace("'", "''");
				
				switch (SelectedComboValue)
				{
					// Contacts: adds one root node per contact of this address that has no
					// employee assigned, sorted by surname. This is the only category that also
					// enables import and export.
					case 0:

						btnNew.Enabled = true;
						btnEdit.Enabled = true;
						btnDelete.Enabled = true;
						barItemImport.Enabled = true;
						barItemExport.Enabled = true;

						cmdToBeClosed.CommandText = "SELECT * FROM tblAdress_Contacts WHERE IdAdress='" + strAdressId + "' AND (IdEmployee IS NULL OR IdEmployee = '') ORDER BY Surname ASC";

						drToBeClosed = cmdToBeClosed.ExecuteReader();

						while (drToBeClosed.Read())
						{
							// Node text comes from AppRoutines.GetSurForename, with the role
							// appended in brackets when it is not empty; a role of Sales gives
							// "<name> (Sales)".
							string strNodeText = AppRoutines.GetSurForename(drToBeClosed["Forename"].ToString(), drToBeClosed["Surname"].ToString());
							
							if (drToBeClosed["Role"].CString() != "")
								strNodeText = strNodeText + " (" + drToBeClosed["Role"].ToString() + ")";

							// The node key and the ID in the Tag are both the contact's IdAuto, so
							// IdAuto 17 gives the Tag "NodeType=<Contact value>|ID=17".
							tvwNode = tvwDetails.AddNode(drToBeClosed["IdAuto"].ToString(), strNodeText);
							tvwNode.Tag = "NodeType=" + (short)EnumAddressViewNodeTypes.Contact + "|ID=" + drToBeClosed["IdAuto"].ToString();
						}
						
						break;

					// Adds two fixed root nodes, sales and purchases, keyed by their numeric enum
					// values, and enables no commands.
					case 1:

						tvwNode = tvwDetails.AddNode(((short)EnumAddressViewNodeTypes.Financial).ToString(), mclsAppSettings.Translate("Verkäufe"));
						tvwNode.Tag = "NodeType=" + (short)EnumAddressViewNodeTypes.Financial;

						tvwNode = tvwDetails.AddNode(((short)EnumAddressViewNodeTypes.Buying).ToString(), mclsAppSettings.Translate("Einkäufe"));
						tvwNode.Tag = "NodeType=" + (short)EnumAddressViewNodeTypes.Buying;

						break;

					case 33:
						// Document types: reads ID and DocText for IDs 1 to 59 except 40 and 55,
						// ascending, and adds one node per type the user may see.
						DataTable dtblDocTypes = new ZenlaVik.Tables.DocsTypes(mclsAppSettings.Connection).DataTable("ID, DocText", "ID > 0 AND ID < 60 AND ID NOT IN (40, 55)", "ID ASC");
						
						for (int i = 0; i < dtblDocTypes.Rows.Count; i++)
						{
							DataRow dtrRow = dtblDocTypes.Rows[i];

							// Reset for each row so the decision for one type does not carry over
							// to the next.
							bRight = false;

							// Admins see every loaded type. Other users need the menu permission
							// tied to the type, and both purchase order types share one
							// permission.
							if (mclsAppSettings.UserIsAdmin)
								bRight = true;
							else
							{
								switch (dtrRow["ID"].CInt())
								{
									case (int)DocumentType.ManufacturingOrder:
										bRight = mclsAppSettings.UserHasPermission("MENU", "mnuSale_Order");
										break;

									case (int)DocumentType.AnOffer:
										bRight = mclsAppSettings.UserHasPermission("MENU", "mnuSale_Offer");
										break;

									case (int)DocumentType.ServiceOrder:
										bRight = mclsAppSettings.UserHasPermission("MENU", "mnuSale_ServiceOrder");
										break;

                                    case (int)DocumentType.Invoice:
										bRight = mclsAppSettings.UserHasPermission("MENU", "mnuSale_Invoice");
										break;

                                    case (int)DocumentType.CreditAdvice:
										bRight = mclsAppSettings.UserHasPermission("MENU", "mnuSale_CreditAdvice");
										break;

                                    case (int)DocumentType.DeliveryNote:
										bRight = mclsAppSettings.UserHasPermission("MENU", "mnuSale_DeliveryNote");
										break;

                                    case (int)DocumentType.SalesOrders:
										bRight = mclsAppSettings.UserHasPermission("MENU", "mnuSale_CashSale");
										break;

                                    case (int)DocumentType.DeliveryNoteArticle:
										bRight = mclsAppSettings.UserHasPermission("MENU", "mnuPurchase_DeliveryNote");
										break;

                                    case (int)DocumentType.InvoiceArticle:
										bRight = mclsAppSettings.UserHasPermission("MENU", "mnuPurchase_Invoice");
										break;

                                    case (int)DocumentType.PurchaseOrder:
                                    case (int)DocumentType.PurchaseOrderNeedRecalc:
										bRight = mclsAppSettings.UserHasPermission("MENU", "mnuPurchase_Order");
										break;

                                    case (int)DocumentType.PriceRequest:
										bRight = mclsAppSettings.UserHasPermission("MENU", "mnuPurchase_PriceRequest");
										break;

                                    case (int)DocumentType.ManufacturingOrder2:
										bRight = mclsAppSettings.UserHasPermission("MENU", "mnuManufacturing_Order");
										break;

                                    case (int)DocumentType.InternalManufacturingOrder:
										bRight = mclsAppSettings.UserHasPermission("MENU", "mnuManufacturing_ReadyMessage");
										break;

									// Types with no listed permission are shown to every user.
									default:
										bRight = true;
										break;
								}
							}

							if (bRight)
							{
								// The node key and the ID in the Tag are the type ID, so type 5
								// gives "NodeType=<DocumentType value>|ID=5".
								tvwNode = tvwDetails.AddNode(dtrRow["ID"].ToString(), dtrRow["DocText"].ToString());
								tvwNode.Tag = "NodeType=" + (short)EnumAddressViewNodeTypes.DocumentType + "|ID=" + dtrRow["ID"].ToString();
							}
						}

						break;

					case 2: case 3: case 4: case 5: case 6: case 7: case 8: case 9: case 10: case 11: case 12: case 13: case 14: case 15: case 16: case 17: case 26:case 27:case 28:case 29:

						// Document lists: adds filter nodes for one document category, and none of
						// these selections enables delete. New and edit are turned on unless
						// CSelectedIndex2DocType returns service order or service planning;
						// service planning gets edit alone.
						int intDocType = CSelectedIndex2DocType();

						if (intDocType != (int)EnumDocumentTypesV2.ServiceOrder && intDocType != (int)EnumDocumentTypesV2.ServicePlanning)
						{
							btnNew.Enabled = true;
							btnEdit.Enabled = true;
						}

						if (intDocType == (int)EnumDocumentTypesV2.ServicePlanning)
							btnEdit.Enabled = true;

						// Non-admins need the menu permission of this selection number; 12, 13, 14
						// and 26 need none, and 2 and 3 share one permission. Every number in the
						// outer case list has an entry here, so bRight is always set by one of
						// them.
						if (mclsAppSettings.UserIsAdmin)
							bRight = true;
						else
						{
							switch (cmbSelection.SelectedValue.CInt())
							{
								case 2:
									bRight =  mclsAppSettings.UserHasPermission("MENU", "mnuSale_Calc");
									break;
								
								case 4:
									bRight =  mclsAppSettings.UserHasPermission("MENU", "mnuSale_Offer");
									break;
									
								case 5:
									bRight =  mclsAppSettings.UserHasPermission("MENU", "mnuSale_Order");
									break;
									
								case 8:
									bRight =  mclsAppSettings.UserHasPermission("MENU", "mnuSale_DeliveryNote");
									break;
									
								case 9:
									bRight =  mclsAppSettings.UserHasPermission("MENU", "mnuSale_Invoice");
									break;
									
								case 11:
									bRight =  mclsAppSettings.UserHasPermission("MENU", "mnuSale_CreditAdvice");
									break;
									
								case 12: case 13: case 14: case 26:
									bRight = true;
									break;
									
								case 10:
									bRight =  mclsAppSettings.UserHasPermission("MENU", "mnuSale_CashSale");
									break;
									
								case 15:
									bRight =  mclsAppSettings.UserHasPermission("MENU", "mnuPurchase_Order");
									break;
									
								case 17:
									bRight =  mclsAppSettings.UserHasPermission("MENU", "mnuPurchase_Invoice");
									break;
									
								case 16:
									bRight =  mclsAppSettings.UserHasPermission("MENU", "mnuPurchase_DeliveryNote");
									break;
									
								case 7:
									bRight =  mclsAppSettings.UserHasPermission("MENU", "mnuSale_ServiceOrder");
									break;
									
								case 3:
									bRight =  mclsAppSettings.UserHasPermission("MENU", "mnuSale_Calc");
									break;
								
								case 6:
									bRight =  mclsAppSettings.UserHasPermission("MENU", "mnuManufacturing_Order");
									break;

								case 27:
									bRight =  mclsAppSettings.UserHasPermission("MENU", "mnuSale_Template_Order");
									break;

								case 28:
									bRight =  mclsAppSettings.UserHasPermission("MENU", "mnuSale_Template_ServiceOrder");
									break;

								case 29:
									bRight =  mclsAppSettings.UserHasPermission("MENU", "mnuSale_Template_Invoice");
									break;
							}
						}

						// With permission the user gets two filter nodes, open items and all.
						// Without it, a single no-permission node is added instead, so the tree is
						// never empty for these categories.
						if (bRight)
						{
							tvwNode = tvwDetails.AddNode(((int)EnumDisplayFilter.onlyopen).ToString(), mclsAppSettings.Translate("Nur unerledigte"));
							tvwNode.Tag = "NodeType=" + (short)EnumDisplayFilter.onlyopen;

							tvwNode = tvwDetails.AddNode(((short)EnumDisplayFilter.all).ToString(), mclsAppSettings.Translate("Alle"));
							tvwNode.Tag = "NodeType=" + (short)EnumDisplayFilter.all;
						}
						else
						{
							tvwNode = tvwDetails.AddNode(((int)EnumAddressViewNodeTypes.NoPermission).ToString(), mclsAppSettings.Translate("keine Berechtigung"));
							tvwNode.Tag = "NodeType=" + (short)EnumAddressViewNodeTypes.NoPermission;
						}
						
						break;
						
					case 18: // statistics

						// Statistics: adds eleven fixed nodes, each keyed and tagged with its
						// StatsType value and labelled through Translate.
						tvwNode = tvwDetails.AddNode(((int)EnumAddressViewNodeTypes.StatsType1).ToString(), mclsAppSettings.Translate("Verkaufsumsatz (anhand Artikelbuchungen)"));
						tvwNode.Tag = "NodeType=" + (short)EnumAddressViewNodeTypes.StatsType1;

						tvwNode = tvwDetails.AddNode(((int)EnumAddressViewNodeTypes.StatsType5).ToString(), mclsAppSettings.Translate("Verkaufsumsatz (anhand Zahlungseingänge)"));
						tvwNode.Tag = "NodeType=" + (short)EnumAddressViewNodeTypes.StatsType5;

						tvwNode = tvwDetails.AddNode(((int)EnumAddressViewNodeTypes.StatsType7).ToString(), mclsAppSettings.Translate("Verkaufsumsatz (anhand Aufträge)"));
						tvwNode.Tag = "NodeType=" + (int)EnumAddressViewNodeTypes.StatsType7;

						tvwNode = tvwDetails.AddNode(((int)EnumAddressViewNodeTypes.StatsType3).ToString(), mclsAppSettings.Translate("Verkaufsumsatz (anhand Rechnungen)"));
						tvwNode.Tag = "NodeType=" + (short)EnumAddressViewNodeTypes.StatsType3;

						tvwNode = tvwDetails.AddNode(((int)EnumAddressViewNodeTypes.StatsType14).ToString(), mclsAppSettings.Translate("Verkaufsumsatz (anhand Barverkauf)"));
						tvwNode.Tag = "NodeType=" + (short)EnumAddressViewNodeTypes.StatsType14;

						tvwNode = tvwDetails.AddNode(((int)EnumAddressViewNodeTypes.StatsType15).ToString(), mclsAppSettings.Translate("Verkaufsumsatz (anhand Gutschrift)"));
						tvwNode.Tag = "NodeType=" + (short)EnumAddressViewNodeTypes.StatsType15;

						tvwNode = tvwDetails.AddNode(((int)EnumAddressViewNodeTypes.StatsType12).ToString(), mclsAppSettings.Translate("Verkaufsumsatz (anhand Rechnung, Gutschrift und Barverkauf)"));
						tvwNode.Tag = "NodeType=" + (short)EnumAddressViewNodeTypes.StatsType12;

						tvwNode = tvwDetails.AddNode(((int)EnumAddressViewNodeTypes.StatsType2).ToString(), mclsAppSettings.Translate("Einkaufsumsatz (anhand Artikelbuchungen)"));
						tvwNode.Tag = "NodeType=" + (short)EnumAddressViewNodeTypes.StatsType2;

						tvwNode = tvwDetails.AddNode(((int)EnumAddressViewNodeTypes.StatsType6).ToString(), mclsAppSettings.Translate("Einkaufsumsatz (anhand Zahlungsausgänge)"));
						tvwNode.Tag = "NodeType=" + (short)EnumAddressViewNodeTypes.StatsType6;

						tvwNode = tvwDetails.AddNode(((int)EnumAddressViewNodeTypes.StatsType4).ToString(), mclsAppSettings.Translate("Einkaufsumsatz (anhand Bestellungen)"));
						tvwNode.Tag = "NodeType=" + (short)EnumAddressViewNodeTypes.StatsType4;

						tvwNode = tvwDetails.AddNode(((int)EnumAddressViewNodeTypes.StatsType13).ToString(), mclsAppSettings.Translate("Einkaufsumsatz (anhand EK Rechnungen)"));
						tvwNode.Tag = "NodeType=" + (short)EnumAddressViewNodeTypes.StatsType13;
						
						// This is the only category that enables the charts item.
						barItemCharts.Enabled = true;
						
						break;

					case 19: // calendar
						
						// Calendar: adds four filter nodes, then one parent node per referenced
						// document with one child per appointment type found. This is one of the
						// two categories that enable print.
						btnNew.Enabled = true;
						btnEdit.Enabled = true;
						btnDelete.Enabled = true;
                        barItemPrint.Enabled = true;

						tvwNode = tvwDetails.AddNode(((int)EnumDisplayFilter.onlyopen).ToString(), mclsAppSettings.Translate("Nur nicht vergangene"));
						tvwNode.Tag = "NodeType=" + (short)EnumDisplayFilter.onlyopen;

						tvwNode = tvwDetails.AddNode(((int)EnumDisplayFilter.Released).ToString(), mclsAppSettings.Translate("Nur freigegebene"));
						tvwNode.Tag = "NodeType=" + (short)EnumDisplayFilter.Released;

						tvwNode = tvwDetails.AddNode(((int)EnumDisplayFilter.nearlyopen).ToString(), mclsAppSettings.Translate("Nur nicht erledigte"));
						tvwNode.Tag = "NodeType=" + (short)EnumDisplayFilter.nearlyopen;

						tvwNode = tvwDetails.AddNode(((int)EnumDisplayFilter.all).ToString(), mclsAppSettings.Translate("Alle"));
						tvwNode.Tag = "NodeType=" + (short)EnumDisplayFilter.all;

						
						// Lists distinct appointment rows of this address, joined to document
						// recipients on company, type and document number. The document type text,
						// the document subject and the appointment type label are read as
						// subqueries, and only rows pointing to a document type above 0 are read.
						strSQLCmd = @"SELECT DISTINCT ReferToIdCompany, ReferToIdDocType, ReferToIdDoc, IdAdress, AppointmentType, " +
						 				"(SELECT DocText FROM tblDocs_Types WHERE ID = tblAppointments.ReferToIdDocType) AS DocText, " +
										"(SELECT Subject FROM tblDocs WHERE IdCompany = tblAppointments.ReferToIdCompany AND IdDocType = tblAppointments.ReferToIdDocType AND IdDoc = tblAppointments.ReferToIdDoc) AS Subject, ";
					
						// The appointment type label comes from tblConstants group APPCLASS. The
						// integer cast is written per database: CLng for Access, CONVERT for SQL
						// Server and DB2, and CAST as unsigned otherwise, applied around
						// DataHandler.IsNullCondition with fallback 0. The same three-way pattern
						// recurs in the branches below.
						if (mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MsAccess)
							strSQLCmd = strSQLCmd + " (SELECT Lettering FROM tblConstants WHERE tblConstants.Grouping='APPCLASS' AND tblConstants.Nr=CLng(" + DataHandler.IsNullCondition("AppointmentType", "0", mclsAppSettings.mDatabaseType) + ")) AS AppointmentTypeText ";
						else if (mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MsSql || mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.DB2)
							strSQLCmd = strSQLCmd + " (SELECT Lettering FROM tblConstants WHERE tblConstants.Grouping='APPCLASS' AND tblConstants.Nr=CONVERT(int, " + DataHandler.IsNullCondition("AppointmentType", "0", mclsAppSettings.mDatabaseType) + ")) AS AppointmentTypeText ";
						else
							strSQLCmd = strSQLCmd + " (SELECT Lettering FROM tblConstants WHERE tblConstants.Grouping='APPCLASS' AND tblConstants.Nr=CAST(" + DataHandler.IsNullCondition("AppointmentType", "0", mclsAppSettings.mDatabaseType) + " as unsigned)) AS AppointmentTypeText ";

						// Sorting by document type and then document number, both descending, puts
						// all rows of one document next to each other, which the grouping loop
						// below depends on.
						strSQLCmd = strSQLCmd +	"FROM tblAppointments INNER JOIN tblDocs_Recipients " +
										"ON tblAppointments.ReferToIdCompany = tblDocs_Recipients.IdCompany " +
										"AND tblAppointments.ReferToIdDocType = tblDocs_Recipients.IdDocType " +
										"AND tblAppointments.ReferToIdDoc = tblDocs_Recipients.IdDoc " +
										"WHERE IdAdress='" + strAdressId + "' AND ReferToIdDocType > 0 " +
										"ORDER BY ReferToIdDocType DESC, ReferToIdDoc DESC";
						
						cmdToBeClosed.CommandText = strSQLCmd;

						drToBeClosed = cmdToBeClosed.ExecuteReader();
							
						while (drToBeClosed.Read())
						{
							// A new parent node starts when company, document type or IdDoc
							// changes from the previous row.
							string strRef = drToBeClosed["ReferToIdCompany"].ToString() + "|" + drToBeClosed["ReferToIdDocType"].ToString() + "|" + drToBeClosed["ReferToIdDoc"].ToString();
							// strLastRef starts empty and strRef always contains two pipes, so the
							// first row always creates a parent before any child is appended.
							// Example: the rows 1|9|100, 1|9|100, 1|9|99 give two parents, the
							// first with two children if both rows have a type label.
							if (strLastRef != strRef)
							{
								// The parent text is the document type text, a space and the
								// document number. When a subject exists, " - " is appended with
								// the subject, its line breaks turned into spaces and passed
								// through Truncate with 50.
								string strNodeText = drToBeClosed["DocText"].ToString() + " " + drToBeClosed["ReferToIdDoc"];
								
								if (!string.IsNullOrEmpty(drToBeClosed["Subject"].CString()))
									strNodeText += " - " + drToBeClosed["Subject"].ToString().Replace("\r\n", " ").Truncate(50);

								strLastRef = strRef;
							
								tvwNode = tvwDetails.AddNode(((short)EnumAddressViewNodeTypes.Reference).ToString(), strNodeText);
								tvwNode.Tag = "NodeType=" + (short)EnumAddressViewNodeTypes.Reference + "|IdDocType=" + drToBeClosed["ReferToIdDocType"].ToString() + "|IdDoc=" + drToBeClosed["ReferToIdDoc"].ToString() + "|IdCompany=" + drToBeClosed["ReferToIdCompany"].ToString();
							}

							// A row whose appointment type has no label adds no child but can
							// still create the parent, so a document may appear with no children.
							if (drToBeClosed["AppointmentTypeText"].CString() != "")
							{
								// The child is appended under tvwNode, which is the parent created
								// most recently. Its Tag repeats the document keys and adds
								// AppointmentType, so the child alone identifies its rows.
								TreeListNode tvwChildNode = tvwDetails.AppendNode(new string[] {((short)EnumAddressViewNodeTypes.Appointment).ToString(), drToBeClosed["AppointmentTypeText"].CString()}, tvwNode);
								tvwChildNode.Tag = "NodeType=" + (short)EnumAddressViewNodeTypes.Appointment + "|IdDocType=" + drToBeClosed["ReferToIdDocType"].ToString() + "|IdDoc=" + drToBeClosed["ReferToIdDoc"].ToString() + "|IdCompany=" + drToBeClosed["ReferToIdCompany"].ToString() + "|AppointmentType=" + drToBeClosed["AppointmentType"].ToString();
							}
						}
						
						break;
						
					case 20: // services

						// Services: adds one "all" node, and shows and enables the scanner button
						// together with new, edit and delete.
						btnNew.Enabled = true;
						btnScanner.Visible = true;
						btnScanner.Enabled = true;
						btnEdit.Enabled = true;
						btnDelete.Enabled = true;
						
						tvwNode = tvwDetails.AddNode(((int)EnumAddressViewNodeTypes.All).ToString(), mclsAppSettings.Translate("Alle"));
						tvwNode.Tag = "NodeType=" + (short)EnumAddressViewNodeTypes.All;
						
						break;
						
					case 30:

						// Case 30 enables new and edit and turns delete off explicitly, then adds
						// three filter nodes.
						btnNew.Enabled = true;
						btnEdit.Enabled = true;
						btnDelete.Enabled = false;
						
						tvwNode = tvwDetails.AddNode(((int)EnumAddressViewNodeTypes.All).ToString(), mclsAppSettings.Translate("Alle"));
						tvwNode.Tag = "NodeType=" + (short)EnumAddressViewNodeTypes.All;

						tvwNode = tvwDetails.AddNode(((int)EnumDisplayFilter.nearlyopen).ToString(), mclsAppSettings.Translate("Nur erledigte"));
						tvwNode.Tag = "NodeType=" + (short)EnumDisplayFilter.nearlyopen;

						tvwNode = tvwDetails.AddNode(((int)EnumDisplayFilter.onlyopen).ToString(), mclsAppSettings.Translate("Nur offene"));
						tvwNode.Tag = "NodeType=" + (short)EnumDisplayFilter.onlyopen;
						
						break;

					case 32:

						// Same commands as case 30, but only two filter nodes, all and open.
						btnNew.Enabled = true;
						btnEdit.Enabled = true;
						btnDelete.Enabled = false;

						tvwNode = tvwDetails.AddNode(((int)EnumAddressViewNodeTypes.All).ToString(), mclsAppSettings.Translate("Alle"));
						tvwNode.Tag = "NodeType=" + (short)EnumAddressViewNodeTypes.All;

						tvwNode = tvwDetails.AddNode(((int)EnumDisplayFilter.onlyopen).ToString(), mclsAppSettings.Translate("Nur offene"));
						tvwNode.Tag = "NodeType=" + (short)EnumDisplayFilter.onlyopen;
						
						break;

					case 21:

						// Objects: adds an "all" node, then one node per object linked to this
						// address, keyed and tagged by the object's IdDoc.
						btnNew.Enabled = true;
						btnEdit.Enabled = true;
						btnDelete.Enabled = true;
						
						tvwNode = tvwDetails.AddNode(((int)EnumAddressViewNodeTypes.All).ToString(), mclsAppSettings.Translate("Alle"));
						tvwNode.Tag = "NodeType=" + (short)EnumAddressViewNodeTypes.All;
						
						cmdToBeClosed.CommandText = "SELECT * FROM (tblAdress A INNER JOIN tblObjects O ON A.ID = O.IdAdress) WHERE A.ID ='" + strAdressId + "'";

						drToBeClosed = cmdToBeClosed.ExecuteReader();

						while (drToBeClosed.Read())
						{
							tvwNode = tvwDetails.AddNode(drToBeClosed["IdDoc"].ToString(), drToBeClosed["ObjectName"].ToString());
							tvwNode.Tag = "NodeType=" + (short)EnumAddressViewNodeTypes.Object + "|ID=" + drToBeClosed["IdDoc"].ToString();
						}
						
						break;

					case 31:

						// Adds five fixed root nodes, three filters followed by sales and
						// purchases, with new, edit and delete on.
						btnNew.Enabled = true;
						btnEdit.Enabled = true;
						btnDelete.Enabled = true;

						tvwNode = tvwDetails.AddNode(((int)EnumDisplayFilter.onlyopen).ToString(), mclsAppSettings.Translate("Nur offene"));
						tvwNode.Tag = "NodeType=" + (short)EnumDisplayFilter.onlyopen;

						tvwNode = tvwDetails.AddNode(((int)EnumDisplayFilter.nearlyopen).ToString(), mclsAppSettings.Translate("Nur erledigte"));
						tvwNode.Tag = "NodeType=" + (short)EnumDisplayFilter.nearlyopen;

						tvwNode = tvwDetails.AddNode(((int)EnumAddressViewNodeTypes.All).ToString(), mclsAppSettings.Translate("Alle"));
						tvwNode.Tag = "NodeType=" + (short)EnumAddressViewNodeTypes.All;

						tvwNode = tvwDetails.AddNode(((int)EnumAddressViewNodeTypes.Financial).ToString(), mclsAppSettings.Translate("Verkauf"));
						tvwNode.Tag = "NodeType=" + (short)EnumAddressViewNodeTypes.Financial;

						tvwNode = tvwDetails.AddNode(((int)EnumAddressViewNodeTypes.Buying).ToString(), mclsAppSettings.Translate("Einkauf"));
						tvwNode.Tag = "NodeType=" + (short)EnumAddressViewNodeTypes.Buying;

						break;

					case 22: case 23: case 24:

						// Cases 22 to 24 share three filter nodes. The inner switch then picks the
						// table whose rows are grouped under document parents; a selection number
						// that matches none of the three enum values keeps only the filter nodes.
						btnNew.Enabled = true;
						btnEdit.Enabled = true;
						btnDelete.Enabled = true;

						tvwNode = tvwDetails.AddNode(((int)EnumDisplayFilter.onlyopen).ToString(), mclsAppSettings.Translate("Nur unerledigte"));
						tvwNode.Tag = "NodeType=" + (short)EnumDisplayFilter.onlyopen;

						tvwNode = tvwDetails.AddNode(((int)EnumDisplayFilter.onlyplanned).ToString(), mclsAppSettings.Translate("Nur geplante"));
						tvwNode.Tag = "NodeType=" + (short)EnumDisplayFilter.onlyplanned;

						tvwNode = tvwDetails.AddNode(((int)EnumAddressViewNodeTypes.All).ToString(), mclsAppSettings.Translate("Alle"));
						tvwNode.Tag = "NodeType=" + (short)EnumAddressViewNodeTypes.All;

						switch(cmbSelection.SelectedValue.CInt())
						{
							case (short)EnumIndex2Title.EmployeeWorkingTime:
								
								// Reads the working times of this address, with the kind-of-work
								// label taken from tblConstants group WORK.
								strSQLCmd = "SELECT  DISTINCT ReferToIdCompany, ReferToIdDocType, ReferToIdDoc, IdAdress, IdKindOfWork, " +
												"(SELECT DocText FROM tblDocs_Types WHERE ID = T.ReferToIdDocType) AS DocText, " +
												"(SELECT Subject FROM tblDocs WHERE IdCompany = T.ReferToIdCompany AND IdDocType = T.ReferToIdDocType AND IdDoc = T.ReferToIdDoc) AS Subject, ";
					
								if (mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MsAccess)
									strSQLCmd = strSQLCmd + " (SELECT Lettering FROM tblConstants WHERE tblConstants.Grouping='WORK' AND tblConstants.Nr=CLng(" + DataHandler.IsNullCondition("T.IdKindOfWork", "0", mclsAppSettings.mDatabaseType) + ")) AS KindOfWork ";
								else if (mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MsSql || mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.DB2)
									strSQLCmd = strSQLCmd + " (SELECT Lettering FROM tblConstants WHERE tblConstants.Grouping='WORK' AND tblConstants.Nr=CONVERT(int, " + DataHandler.IsNullCondition("T.IdKindOfWork", "0", mclsAppSettings.mDatabaseType) + ")) AS KindOfWork ";
								else
									strSQLCmd = strSQLCmd + " (SELECT Lettering FROM tblConstants WHERE tblConstants.Grouping='WORK' AND tblConstants.Nr=CAST(" + DataHandler.IsNullCondition("T.IdKindOfWork", "0", mclsAppSettings.mDatabaseType) + " as unsigned)) AS KindOfWork ";

								strSQLCmd = strSQLCmd +	"FROM tblEmployees_WorkingTimes AS T WHERE IdAdress='" + strAdressId + "' AND ReferToIdDocType > 0 " +
												"ORDER BY ReferToIdDocType DESC, ReferToIdDoc DESC";
						
								cmdToBeClosed.CommandText = strSQLCmd;

								drToBeClosed = cmdToBeClosed.ExecuteReader();
							
								while (drToBeClosed.Read())
								{
									// Unlike the calendar branch, grouping here compares
									// ReferToIdDoc alone, so a new parent starts only when the
									// document number changes from the previous row.
									if (strLastRef != drToBeClosed["ReferToIdDoc"].ToString())
									{
										strLastRef = drToBeClosed["ReferToIdDoc"].ToString();

										string strNodeText = drToBeClosed["DocText"].ToString() + " " + drToBeClosed["ReferToIdDoc"];
								
										if (!string.IsNullOrEmpty(drToBeClosed["Subject"].CString()))
											strNodeText += " - " + drToBeClosed["Subject"].ToString().Replace("\r\n", " ").Truncate(50);
										
										tvwNode = tvwDetails.AddNode(((short)EnumAddressViewNodeTypes.Reference).ToString(), strNodeText);
										tvwNode.Tag = "NodeType=" + (short)EnumAddressViewNodeTypes.Reference + "|IdDocType=" + drToBeClosed["ReferToIdDocType"].ToString() + "|IdDoc=" + drToBeClosed["ReferToIdDoc"].ToString() + "|IdCompany=" + drToBeClosed["ReferToIdCompany"].ToString();
									}

									// Each labelled kind of work becomes a child using the
									// Appointment node type value, tagged with the document keys
									// plus IdKindOfWork.
									if (drToBeClosed["KindOfWork"].CString() != "")
									{
										TreeListNode tvwChildNode = tvwDetails.AppendNode(new string[] {((short)EnumAddressViewNodeTypes.Appointment).ToString(), drToBeClosed["KindOfWork"].CString()}, tvwNode);
										tvwChildNode.Tag = "NodeType=" + (short)EnumAddressViewNodeTypes.Appointment + "|IdDocType=" + drToBeClosed["ReferToIdDocType"].ToString() + "|IdDoc=" + drToBeClosed["ReferToIdDoc"].ToString() + "|IdCompany=" + drToBeClosed["ReferToIdCompany"].ToString() + "|IdKindOfWork=" + drToBeClosed["IdKindOfWork"].ToString();
									}
								}

								break;

							case (short)EnumIndex2Title.InstrumentMovement:

								// Instrument movements: uses the same grouping as above, with the
								// status label from group INSTATUS and the child Tag carrying
								// IdStatus.
								strSQLCmd = "SELECT  DISTINCT ReferToIdCompany, ReferToIdDocType, ReferToIdDoc, IdAdress, IdStatus, " +
										"(SELECT DocText FROM tblDocs_Types WHERE ID = T.ReferToIdDocType) AS DocText, " +
										"(SELECT Subject FROM tblDocs WHERE IdCompany = T.ReferToIdCompany AND IdDocType = T.ReferToIdDocType AND IdDoc = T.ReferToIdDoc) AS Subject, ";

								if (mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MsAccess)
									strSQLCmd = strSQLCmd + " (SELECT Lettering FROM tblConstants WHERE tblConstants.Grouping='INSTATUS' AND tblConstants.Nr=CLng(" + DataHandler.IsNullCondition("T.IdStatus", "0", mclsAppSettings.mDatabaseType) + ")) AS Status ";
								else if (mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MsSql || mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.DB2)
									strSQLCmd = strSQLCmd + " (SELECT Lettering FROM tblConstants WHERE tblConstants.Grouping='INSTATUS' AND tblConstants.Nr=CONVERT(int, " + DataHandler.IsNullCondition("T.IdStatus", "0", mclsAppSettings.mDatabaseType) + ")) AS Status ";
								else
									strSQLCmd = strSQLCmd + " (SELECT Lettering FROM tblConstants WHERE tblConstants.Grouping='INSTATUS' AND tblConstants.Nr=CAST(" + DataHandler.IsNullCondition("T.IdStatus", "0", mclsAppSettings.mDatabaseType) + " as unsigned)) AS Status ";

								strSQLCmd = strSQLCmd + "FROM tblInstruments_Movements AS T WHERE IdAdress='" + strAdressId + "' AND ReferToIdDocType > 0 " +
												"ORDER BY ReferToIdDocType DESC, ReferToIdDoc DESC";
						
								cmdToBeClosed.CommandText = strSQLCmd;

								drToBeClosed = cmdToBeClosed.ExecuteReader();
							
								while (drToBeClosed.Read())
								{
									if (strLastRef != drToBeClosed["ReferToIdDoc"].ToString())
									{
										strLastRef = drToBeClosed["ReferToIdDoc"].ToString();

										string strNodeText = drToBeClosed["DocText"].ToString() + " " + drToBeClosed["ReferToIdDoc"];
								
										if (!string.IsNullOrEmpty(drToBeClosed["Subject"].CString()))
											strNodeText += " - " + drToBeClosed["Subject"].ToString().Replace("\r\n", " ").Truncate(50);
										
										tvwNode = tvwDetails.AddNode(((short)EnumAddressViewNodeTypes.Reference).ToString(), strNodeText);
										tvwNode.Tag = "NodeType=" + (short)EnumAddressViewNodeTypes.Reference + "|IdDocType=" + drToBeClosed["ReferToIdDocType"].ToString() + "|IdDoc=" + drToBeClosed["ReferToIdDoc"].ToString() + "|IdCompany=" + drToBeClosed["ReferToIdCompany"].ToString();
									}

									if (drToBeClosed["Status"].CString() != "")
									{
										TreeListNode tvwChildNode = tvwDetails.AppendNode(new string[] {((short)EnumAddressViewNodeTypes.Appointment).ToString(), drToBeClosed["Status"].CString()}, tvwNode);
										tvwChildNode.Tag = "NodeType=" + (short)EnumAddressViewNodeTypes.Appointment + "|IdDocType=" + drToBeClosed["ReferToIdDocType"].ToString() + "|IdDoc=" + drToBeClosed["ReferToIdDoc"].ToString() + "|IdCompany=" + drToBeClosed["ReferToIdCompany"].ToString() + "|IdStatus=" + drToBeClosed["IdStatus"].ToString();
									}
								}

								break;

							case (short)EnumIndex2Title.RoomBooking:
								
								// Room bookings: uses the same grouping, with the status label
								// from group ROOMSTATUS and the child Tag carrying IdStatus.
								strSQLCmd = "SELECT  DISTINCT ReferToIdCompany, ReferToIdDocType, ReferToIdDoc, IdAdress, IdStatus, " +
										"(SELECT DocText FROM tblDocs_Types WHERE ID = T.ReferToIdDocType) AS DocText, " +
										"(SELECT Subject FROM tblDocs WHERE IdCompany = T.ReferToIdCompany AND IdDocType = T.ReferToIdDocType AND IdDoc = T.ReferToIdDoc) AS Subject, ";

								if (mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MsAccess)
									strSQLCmd = strSQLCmd + " (SELECT Lettering FROM tblConstants WHERE tblConstants.Grouping='ROOMSTATUS' AND tblConstants.Nr=CLng(" + DataHandler.IsNullCondition("T.IdStatus", "0", mclsAppSettings.mDatabaseType) + ")) AS Status ";
								else if (mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MsSql || mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.DB2)
									strSQLCmd = strSQLCmd + " (SELECT Lettering FROM tblConstants WHERE tblConstants.Grouping='ROOMSTATUS' AND tblConstants.Nr=CONVERT(int, " + DataHandler.IsNullCondition("T.IdStatus", "0", mclsAppSettings.mDatabaseType) + ")) AS Status ";
								else
									strSQLCmd = strSQLCmd + " (SELECT Lettering FROM tblConstants WHERE tblConstants.Grouping='ROOMSTATUS' AND tblConstants.Nr=CAST(" + DataHandler.IsNullCondition("T.IdStatus", "0", mclsAppSettings.mDatabaseType) + " as unsigned)) AS Status ";

								strSQLCmd = strSQLCmd + "FROM tblRooms_Booking AS T WHERE IdAdress='" + strAdressId + "' AND ReferToIdDocType > 0 " +
												"ORDER BY ReferToIdDocType DESC, ReferToIdDoc DESC";
						
								cmdToBeClosed.CommandText = strSQLCmd;

								drToBeClosed = cmdToBeClosed.ExecuteReader();
							
								while (drToBeClosed.Read())
								{
									if (strLastRef != drToBeClosed["ReferToIdDoc"].ToString())
									{
										strLastRef = drToBeClosed["ReferToIdDoc"].ToString();

										string strNodeText = drToBeClosed["DocText"].ToString() + " " + drToBeClosed["ReferToIdDoc"];
								
										if (!string.IsNullOrEmpty(drToBeClosed["Subject"].CString()))
											strNodeText += " - " + drToBeClosed["Subject"].ToString().Replace("\r\n", " ").Truncate(50);
										
										tvwNode = tvwDetails.AddNode(((short)EnumAddressViewNodeTypes.Reference).ToString(), strNodeText);
										tvwNode.Tag = "NodeType=" + (short)EnumAddressViewNodeTypes.Reference + "|IdDocType=" + drToBeClosed["ReferToIdDocType"].ToString() + "|IdDoc=" + drToBeClosed["ReferToIdDoc"].ToString() + "|IdCompany=" + drToBeClosed["ReferToIdCompany"].ToString();
									}

									if (drToBeClosed["Status"].CString() != "")
									{
										TreeListNode tvwChildNode = tvwDetails.AppendNode(new string[] {((short)EnumAddressViewNodeTypes.Appointment).ToString(), drToBeClosed["Status"].CString()}, tvwNode);
										tvwChildNode.Tag = "NodeType=" + (short)EnumAddressViewNodeTypes.Appointment + "|IdDocType=" + drToBeClosed["ReferToIdDocType"].ToString() + "|IdDoc=" + drToBeClosed["ReferToIdDoc"].ToString() + "|IdCompany=" + drToBeClosed["ReferToIdCompany"].ToString() + "|IdStatus=" + drToBeClosed["IdStatus"].ToString();
									}
								}
							
								break;
						}

						break;
						
					case 25: // History

						// History: adds an "all" node and one node per history type from
						// GetHistoryTable, tagged with its Nr. Document parents with history-type
						// children follow. The "all" label here is not passed through Translate.
						btnNew.Enabled = true;
						btnEdit.Enabled = true;
						btnDelete.Enabled = true;
                        barItemPrint.Enabled = true;

						tvwNode = tvwDetails.AddNode(((short)EnumDisplayFilter.all).ToString(), "Alle");
						tvwNode.Tag = "NodeType=" + (short)EnumDisplayFilter.all;
						
						DataTable dtblTypes = GetHistoryTable();

						if (dtblTypes == null)
							dtblTypes = GetHistoryTable();

						foreach (DataRow dtrType in dtblTypes.Rows)
						{
							tvwNode = tvwDetails.AddNode(((short)EnumAddressViewNodeTypes.HistroryType).ToString(), dtrType["Lettering"].ToString());
							tvwNode.Tag = "NodeType=" + (short)EnumAddressViewNodeTypes.HistroryType + "|ID=" + dtrType["Nr"].ToString();
						}

						// Reads the distinct history rows of this address, with the document type
						// text, the subject and the history type label from group ADDHISTTYPE.
						strSQLCmd = "SELECT DISTINCT IdAdress, ReferToIdCompany, ReferToIdDocType, ReferToIdDoc, IdHistoryType, " +
									"(SELECT DocText FROM tblDocs_Types WHERE ID = ReferToIdDocType) AS DocText, " +
									"(SELECT Subject FROM tblDocs WHERE IdCompany = tblAdress_History.ReferToIdCompany AND IdDocType = tblAdress_History.ReferToIdDocType AND IdDoc = tblAdress_History.ReferToIdDoc) AS Subject, ";
					
						if (mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MsAccess)
							strSQLCmd = strSQLCmd + " (SELECT tblConstants.Lettering FROM tblConstants WHERE tblConstants.Grouping='ADDHISTTYPE' AND tblConstants.Nr=CLng(" + DataHandler.IsNullCondition("IdHistoryType", "0", mclsAppSettings.mDatabaseType) + ")) AS HistoryType ";
						else if (mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MsSql || mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.DB2)
							strSQLCmd = strSQLCmd + " (SELECT tblConstants.Lettering FROM tblConstants WHERE tblConstants.Grouping='ADDHISTTYPE' AND tblConstants.Nr=CONVERT(int, " + DataHandler.IsNullCondition("IdHistoryType", "0", mclsAppSettings.mDatabaseType) + ")) AS HistoryType ";
						else
							strSQLCmd = strSQLCmd + " (SELECT tblConstants.Lettering FROM tblConstants WHERE tblConstants.Grouping='ADDHISTTYPE' AND tblConstants.Nr=CAST(" + DataHandler.IsNullCondition("IdHistoryType", "0", mclsAppSettings.mDatabaseType) + " as unsigned)) AS HistoryType ";

						strSQLCmd = strSQLCmd +	"FROM tblAdress_History WHERE IdAdress='" + strAdressId + "' AND ReferToIdDocType > 0 " +
										"ORDER BY ReferToIdDocType DESC, ReferToIdDoc DESC";
						
						cmdToBeClosed.CommandText = strSQLCmd;

						drToBeClosed = cmdToBeClosed.ExecuteReader();
							
						while (drToBeClosed.Read())
						{
							// Grouping again compares ReferToIdDoc alone. Each child carries
							// IdHistoryType in its Tag.
							if (strLastRef != drToBeClosed["ReferToIdDoc"].ToString())
							{
								strLastRef = drToBeClosed["ReferToIdDoc"].ToString();

								string strNodeText = drToBeClosed["DocText"].ToString() + " " + drToBeClosed["ReferToIdDoc"];
								
								if (!string.IsNullOrEmpty(drToBeClosed["Subject"].CString()))
									strNodeText += " - " + drToBeClosed["Subject"].ToString().Replace("\r\n", " ").Truncate(50);
								
								tvwNode = tvwDetails.AddNode(((short)EnumAddressViewNodeTypes.Reference).ToString(), strNodeText);
								tvwNode.Tag = "NodeType=" + (short)EnumAddressViewNodeTypes.Reference + "|IdDocType=" + drToBeClosed["ReferToIdDocType"].ToString() + "|IdDoc=" + drToBeClosed["ReferToIdDoc"].ToString() + "|IdCompany=" + drToBeClosed["ReferToIdCompany"].ToString();
							}

							if (drToBeClosed["HistoryType"].CString() != "")
							{
								TreeListNode tvwChildNode = tvwDetails.AppendNode(new string[] {((short)EnumAddressViewNodeTypes.Appointment).ToString(), drToBeClosed["HistoryType"].CString()}, tvwNode);
								tvwChildNode.Tag = "NodeType=" + (short)EnumAddressViewNodeTypes.Appointment + "|IdDocType=" + drToBeClosed["ReferToIdDocType"].ToString() + "|IdDoc=" + drToBeClosed["ReferToIdDoc"].ToString() + "|IdCompany=" + drToBeClosed["ReferToIdCompany"].ToString() + "|IdHistoryType=" + drToBeClosed["IdHistoryType"].ToString();
							}
						}

						break;
				}
				
				// Ends the unbound load and the update opened before the switch. On an error the
				// finally block ends them instead.
				bTreeLocked = false;
				tvwDetails.EndUnboundLoad();
				tvwDetails.EndUpdate();

				// The first root node is selected while mbIgnoreAfterSelect is still true, because
				// the finally block clears the flag only afterwards.
				if (tvwDetails.Nodes.Count > 0)
					tvwDetails.SelectedNode = tvwDetails.Nodes[0];
			}
			catch (Exception ex)
			{
				// The exception is shown and not rethrown; the finally block still releases the
				// tree lock and the reader.
				mclsAppSettings.ExHandler.ShowException(ex);
			}
			finally
			{
                // Always enable AfterSelect event for treeview
                mbIgnoreAfterSelect = false;

				// True here only when an exception struck between BeginUnboundLoad and the normal
				// End calls.
				if (bTreeLocked)
				{
					tvwDetails.EndUnboundLoad();
					tvwDetails.EndUpdate();
				}

				// Closes and disposes the reader on every path that opened one. Branches without a
				// query leave it null.
				if (drToBeClosed != null)
				{
					drToBeClosed.Close();
					drToBeClosed.Dispose();
				}
					
				// Cancel is called on the command after its reader has been closed. The command is
				// null only if the code before CreateCommand, or CreateCommand itself, threw.
				if (cmdToBeClosed != null)
					cmdToBeClosed.Cancel();
			}
        }
        #endregion
    }
}
