/*
 * Restores a scheduler's timeline scales from an XML file and pushes one application appointment
 * into an Outlook calendar through Redemption. RestoreSchedulerTimeScales clears the control's
 * live scale collection and rebuilds it from the child elements of the first "TimeScales" node.
 * SynchronizeAppointment builds a body text from the remark and the participant rows. It then
 * either creates a calendar item and stores that item's ID back into the appointment record, or
 * finds the item by its stored ID and overwrites its fields. DisplayDialog is a yes/no prompt with
 * Yes as the default button.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Data;
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraRichEdit;
using DevExpress.XtraScheduler;
using ZallaFen;
using System.Xml;
using DevExpress.XtraGrid.Columns;
using ZallaFen.Miscellaneous;
using ZenlaVik.Tables;
using System.Runtime.InteropServices;
using Redemption;
using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Native;
using ZallaFen.XML;
using ZenlaVik.Usercontrol;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using ZenlaVik.Forms;
using TXTextControl;
using ZallaFen.Textcontrol;
using DevExpress.XtraPivotGrid;
using TXTextControl.Tools;
using DevExpress.Utils;
using ZallaFen.PlugIn;
using DevExpress.XtraTreeList;
using ZallaFen.Outlook;
using DevExpress.XtraTreeList.Columns;
using ZallaFen.Printer;
using DevExpress.XtraTreeList.Menu;
using CalvoLia;
using System.Data.SqlClient;
using TXTextControl.DocumentServer;
using ZallaFen.Invoice;
using System.Security.Cryptography.X509Certificates;
using ZallaFen.Adressen;
using DevExpress.XtraScheduler.Drawing;
using System.ComponentModel;
using SDDataObjects;
using ZenlaVik.XForm;
using DevExpress.XtraLayout.Helpers;
using ZallaFen.ParagraphHandler;
using ZenlaVik.BarGraph;
using ZallaFen.Bim;

namespace ZenlaVik
{
	/// <summary>
	/// Allgemeine Routinen für ZenlaVik
	/// </summary>
	public partial class AppRoutines
	{
		#region SDTimeScales
		/// <summary>
		/// Reads scale definitions only when the file exists and the XML helper reports it as both
		/// readable and a ZenlaVik document. A readable file that fails the second check is ignored
		/// without any message. A missing file shows a message only when UseDialog is true.
		/// </summary>
		public static void RestoreSchedulerTimeScales(DevExpress.XtraScheduler.SDSchedulerControl ctlX, string Path, bool UseDialog)
		{
			// Set to true only between BeginUpdate and EndUpdate, so the catch block ends an
			// update only if one was actually begun.
			bool boUpdating = false;
			try
			{
				DevExpress.XtraScheduler.TimeScaleCollection timeScale = new DevExpress.XtraScheduler.TimeScaleCollection();
				// The freshly created collection is discarded at once; from here on timeScale
				// refers to the control's own Scales, so Clear and Add change what the timeline
				// shows.
				timeScale = ctlX.TimelineView.Scales;
				if (File.Exists(Path))
				{
					ZallaFen.XML.SDXML XmlDoc = new ZallaFen.XML.SDXML(Path);
					if (XmlDoc.IsReadableXmlDocument == false)
					{
						SDMessageBox.Show("Das Dokument kann nicht gelesen werden! \r\nMöglicherweise ist es beschädigt, oder " + "fehlerhaft erstellt worden.", "ZenlaVik", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						if (XmlDoc.IsZenlaVikXmlDocument)
						{
							XmlDoc.GetDocument();
							XmlNodeList nodeListTemp = null;
							ZallaFen.ParamString param;
							double dbTemp = 0;
							// The control is hidden and the collection held in BeginUpdate while
							// it is emptied and refilled. If an exception is thrown before
							// EndUpdate, the catch restores visibility and ends the update.
							ctlX.Visible = false;
							timeScale.BeginUpdate();
							boUpdating = true;
							timeScale.Clear();
							nodeListTemp = XmlDoc.NodeList("TimeScales");
							if (nodeListTemp != null)
							{
								// nodeListTemp.Count - nodeListTemp.Count is always 0, so only the
								// children of the first TimeScales node are read, each child
								// giving one scale.
								for (int n = 0; n < nodeListTemp[nodeListTemp.Count - nodeListTemp.Count].ChildNodes.Count; n++)
								{
									param = XmlDoc.GetAttributes(nodeListTemp[nodeListTemp.Count - nodeListTemp.Count].ChildNodes[n]);
									// The fixed-interval type is matched by its short name, while
									// the three calendar scales below are matched by their fully
									// qualified type names.
									if (param.GetValue("ScaleType").ToString() == "TimeScaleFixedInterval")
									{
										DevExpress.XtraScheduler.TimeScaleFixedInterval timeScaleTemp = new DevExpress.XtraScheduler.TimeScaleFixedInterval();
										{
											// The stored value is read as a double and turned into
											// whole minutes, e.g. "60" gives a TimeSpan of 0 h 60
											// min, which is one hour.
											dbTemp = DataHandler.CDouble(param.GetValue("Value").ToString());
											TimeSpan valueTemp = new System.TimeSpan(0, DataHandler.CInt(dbTemp), 0);
											timeScaleTemp.Value = valueTemp;
											timeScaleTemp.DisplayName = param.GetValue("DisplayName").ToString();
											timeScaleTemp.DisplayFormat = param.GetValue("DisplayFormat").ToString();
											timeScaleTemp.MenuCaption = param.GetValue("MenuCaption").ToString();
											timeScaleTemp.Visible = DataHandler.CBoolean(param.GetValue("Visible").ToString());
											timeScaleTemp.Enabled = DataHandler.CBoolean(param.GetValue("Enabled").ToString());
											timeScale.Add(timeScaleTemp);
										}
									}
									else
									{
										// Any ScaleType other than year, quarter or month falls to
										// the default case and is skipped, so it simply vanishes
										// from the rebuilt collection.
										switch (param.GetValue("ScaleType").ToString())
										{
											case "DevExpress.XtraScheduler.TimeScaleYear":
												{
													DevExpress.XtraScheduler.TimeScaleYear timeScaleTemp = new DevExpress.XtraScheduler.TimeScaleYear();
													timeScaleTemp.DisplayName = param.GetValue("DisplayName").ToString();
													timeScaleTemp.DisplayFormat = param.GetValue("DisplayFormat").ToString();
													timeScaleTemp.MenuCaption = param.GetValue("MenuCaption").ToString();
													timeScaleTemp.Visible = DataHandler.CBoolean(param.GetValue("Visible").ToString());
													timeScaleTemp.Enabled = DataHandler.CBoolean(param.GetValue("Enabled").ToString());
													timeScale.Add(timeScaleTemp);
												}
												break;
											case "DevExpress.XtraScheduler.TimeScaleQuarter":
												{
													DevExpress.XtraScheduler.TimeScaleQuarter timeScaleTemp = new DevExpress.XtraScheduler.TimeScaleQuarter();
													timeScaleTemp.DisplayName = param.GetValue("DisplayName").ToString();
													timeScaleTemp.DisplayFormat = param.GetValue("DisplayFormat").ToString();
													timeScaleTemp.MenuCaption = param.GetValue("MenuCaption").ToString();
													timeScaleTemp.Visible = DataHandler.CBoolean(param.GetValue("Visible").ToString());
													timeScaleTemp.Enabled = DataHandler.CBoolean(param.GetValue("Enabled").ToString());
													timeScale.Add(timeScaleTemp);
												}
												break;
											case "DevExpress.XtraScheduler.TimeScaleMonth":
												{
													DevExpress.XtraScheduler.TimeScaleMonth timeScaleTemp = new DevExpress.XtraScheduler.TimeScaleMonth();
													timeScaleTemp.DisplayName = param.GetValue("DisplayName").ToString();
													timeScaleTemp.DisplayFormat = param.GetValue("DisplayFormat").ToString();
													timeScaleTemp.MenuCaption = param.GetValue("MenuCaption").ToString();
													timeScaleTemp.Visible = DataHandler.CBoolean(param.GetValue("Visible").ToString());
													timeScaleTemp.Enabled = DataHandler.CBoolean(param.GetValue("Enabled").ToString());
													timeScale.Add(timeScaleTemp);
												}
												break;
											default:
												break;
										}
									}
								}
							}
							boUpdating = false;
							timeScale.EndUpdate();
							ctlX.Visible = true;
						}
					}
				}
				else
				{
					if (UseDialog == true)
					{
						SDMessageBox.Show("Es wurden noch keine Zeitschemen gespeichert !", "ZenlaVik", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
				}
			}
			catch (Exception excep)
			{
				if (boUpdating)
				{
					// Uses the control's Scales directly, which is the same collection that
					// timeScale refers to.
					ctlX.TimelineView.Scales.EndUpdate();
					ctlX.Visible = true;
				}
				SDMessageBox.Show(excep.Message);
			}
		}
		/// <summary>
		/// Returns DialogResult.Yes or DialogResult.No from the shared message box, with the first
		/// button preselected.
		/// </summary>
		public static DialogResult DisplayDialog(string sText, string sCaption)
		{
			return SDMessageBox.Show(sText, sCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
		}
		#endregion

		#region Outlook
		/// <summary>
		/// Returns true only when the sync path ran to its end: the helper has no error, the
		/// session is logged on, and the user agreed or no dialog was requested. Declining, a
		/// logged-off session, a helper error or any exception leaves it false; the last two are
		/// reported in a message box.
		/// </summary>
		public static bool SynchronizeAppointment(RedemptionHelper helper, Appointments clsAppointment, bool boUseDialog, string accountname, string foldername)
		{
			bool boReturn = false;
			try
			{
				// A null helper is replaced by a new one, which lives only inside this call and is
				// handed on to the nested call further down.
				if (helper == null)
				{
					helper = new RedemptionHelper();
				}
				if (helper.LastError == "")
				{
					if (helper.Session.LoggedOn)
					{
						string itemID = "";
						string longTermEntryid = "";
						bool boContinue = false;
						if (boUseDialog == false)
						{
							boContinue = true;
						}
						// Whether to create or update is decided before the user is asked, purely
						// from whether the stored Outlook ID is empty.
						bool isNew = string.IsNullOrEmpty(clsAppointment.IdOutlook.ToString());
						if (boUseDialog == true && SDMessageBox.Show("Wollen Sie diesen Termin mit Outlook abgleichen?", "ZenlaVik 2 Outlook", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
						{
							boContinue = true;
						}
						if (boContinue == true)
						{
							string sBodytext = clsAppointment.Remark.ToString();
							// Quotes in the appointment ID are doubled so the value stays one
							// literal inside the row filter.
							DataTable dtsContacts = clsAppointment.Contacts.DataTable("IdAppointment='" + clsAppointment.ID?.ToString().Replace("'", "''") + "'", false);
							Employees clsEmployee = null;
							Adress clsAdress = null;
							if (dtsContacts.Rows.Count > 0)
							{
								sBodytext = sBodytext + System.Environment.NewLine + System.Environment.NewLine + "Teilnehmer:" + System.Environment.NewLine;
							}
							// Each participant row is resolved in priority order: employee, then
							// contact person, then address record. If none of these applies or can
							// be read, the row's own Surname and Forename are used. An ID of "" or
							// "0" counts as absent.
							for (int n = 0; n < dtsContacts.Rows.Count; n++)
							{
								bool boFound = false;
								if ((DataHandler.CString(dtsContacts.Rows[n]["IdEmployee"]) != "") & (DataHandler.CString(dtsContacts.Rows[n]["IdEmployee"]) != "0"))
								{
									// The Employees and Adress objects are created once, on first
									// need, with the appointment's connection and transaction, and
									// are reused for all later rows.
									if (clsEmployee == null)
									{
										clsEmployee = new Employees(clsAppointment.Connection, clsAppointment.Transaction);
									}
									if (clsEmployee.Read(DataHandler.CString(dtsContacts.Rows[n]["IdEmployee"])))
									{
										sBodytext = sBodytext + clsEmployee.SurnameForename + ": Tel. " + clsEmployee.PhoneBusiness +", Handy " + clsEmployee.CellPhoneBusiness + ", Email " + clsEmployee.Email.ToString() + System.Environment.NewLine;
										boFound = true;
									}
								}
								if (!boFound && (DataHandler.CString(dtsContacts.Rows[n]["IdContact"]) != "") & (DataHandler.CString(dtsContacts.Rows[n]["IdContact"]) != "0"))
								{
									if (clsAdress == null)
									{
										clsAdress = new Adress(clsAppointment.Connection, clsAppointment.Transaction);
									}
									if (clsAdress.Contacts.Read(DataHandler.CString(dtsContacts.Rows[n]["IdContact"])))
									{
										sBodytext = sBodytext + clsAdress.Contacts.Surname?.ToString() + ", " + clsAdress.Contacts.Forename?.ToString() + ": Tel. " + clsAdress.Contacts.PhoneBusiness + ", Handy " + clsAdress.Contacts.CellPhoneBusiness + ", Email " + clsAdress.Contacts.EmailBusiness + System.Environment.NewLine;
										boFound = true;
									}
								}
								if (!boFound && (DataHandler.CString(dtsContacts.Rows[n]["IdAdress"]) != "") && (DataHandler.CString(dtsContacts.Rows[n]["IdAdress"]) != "0"))
								{
									if (clsAdress == null)
									{
										clsAdress = new Adress(clsAppointment.Connection, clsAppointment.Transaction);
									}
									if (clsAdress.Read(DataHandler.CString(dtsContacts.Rows[n]["IdAdress"])))
									{
										sBodytext = sBodytext + clsAdress.CompanyName1?.ToString() + ": Tel. " + clsAdress.Phone + ", Handy " + clsAdress.CellPhone + ", Email " + clsAdress.Email + System.Environment.NewLine;
										boFound = true;
									}
								}
								if (!boFound)
								{
									sBodytext = sBodytext + DataHandler.CString(dtsContacts.Rows[n]["Surname"]) + ", " + DataHandler.CString(dtsContacts.Rows[n]["Forename"]) + System.Environment.NewLine;
								}
							}
							// The default calendar is used unless an account name is given and the
							// shared-folder lookup returns a folder. The folder name is optional
							// and selects a folder within that account.
							Redemption.RDOFolder clsDefaultFolder = helper.Session.GetDefaultFolder(rdoDefaultFolders.olFolderCalendar); // Kalendereintrag 
							Redemption.RDOFolder clsFolder = null;
							if (!string.IsNullOrEmpty(accountname))
							{
								if (!string.IsNullOrEmpty(foldername))
								{
									clsFolder = helper.GetSharedFolderFromString(accountname, foldername, RedemptionHelper.OlItemType.olAppointmentItem);
								}
								else
								{
									clsFolder = helper.GetSharedFolderFromString(accountname, RedemptionHelper.OlItemType.olAppointmentItem);
								}
								if (clsFolder != null)
								{
									clsDefaultFolder = clsFolder;
								}
							}
							Redemption.RDOAppointmentItem clsAppointments = null;
							Redemption.RDOMail clsMail = null;
							// Marker written into Categories when no ID can be read after saving,
							// so the new item can be found again by a Find on that value.
							Guid tempId = Guid.NewGuid();

							// New
							if (isNew == true)
							{
								// Fields are filled only if the added item is an appointment item;
								// otherwise itemID stays empty and the marker search below runs
								// instead.
								clsMail = (Redemption.RDOMail)clsDefaultFolder.Items.Add("IPM.Appointment");

								if (clsMail is Redemption.RDOAppointmentItem)
								{
									clsAppointments = (Redemption.RDOAppointmentItem)clsMail;
									DateTime start = DataHandler.CDate(clsAppointment.Begins);
									DateTime remind = DataHandler.CDate(clsAppointment.Remind);
									clsAppointments.Body = sBodytext;
									clsAppointments.Subject = clsAppointment.Subject.ToString();
									clsAppointments.Start = start;
									clsAppointments.End = DataHandler.CDate(clsAppointment.Ends);
									clsAppointments.Location = clsAppointment.Location.ToString();
									if (clsAppointment.Remind.ToString() != "")
									{
										clsAppointments.ReminderTime = remind;
										// The reminder offset is start minus reminder time, e.g.
										// start 10:00 and reminder 09:45 give 15 minutes.
										TimeSpan timeSpan= start.Subtract(remind);
										clsAppointments.ReminderMinutesBeforeStart = DataHandler.CInt(timeSpan.TotalMinutes);
										clsAppointments.ReminderSet = true;
									}
									clsAppointments.Save();
									// The long-term entry ID is preferred, and the plain EntryID
									// is the fallback when that property comes back empty.
									longTermEntryid = RedemptionHelper.GetOnePropertyFromEntryID(clsAppointments.MAPIOBJECT, RedemptionHelper.PR_LONGTERM_ENTRYID_FROM_TABLE);
									if (!string.IsNullOrEmpty(longTermEntryid))
									{
										itemID = longTermEntryid;
									}
									else
									{
										itemID = DataHandler.CString(clsAppointments.EntryID);
									}
									// The item has already been saved once; saving it again with
									// the GUID category lets the Find below locate it.
									if (string.IsNullOrEmpty(itemID))
									{
										clsAppointments.Categories = tempId.ToString();
										clsAppointments.Save();
									}
								}
								// The ID is stored first, then Categories is replaced by the
								// lettering of the APPCLASS constant for the appointment's type,
								// if one is found.
								if (!string.IsNullOrEmpty(itemID))
								{
									clsAppointment.Edit();
									clsAppointment.IdOutlook = itemID;
									clsAppointment.Update();
									if (clsAppointment.Constants.Read("APPCLASS", DataHandler.CInt(clsAppointment.AppointmentType)))
									{
										clsAppointments.Categories = clsAppointment.Constants.Lettering.ToString();
										clsAppointments.Save();
									}
								}
								else
								{
									// Finds the item by the GUID marker and clears the marker. The
									// class lettering is set when found, and the item's ID is read
									// again and stored in the appointment record.
									clsMail = clsDefaultFolder.Items.Find("[Categories] = '" + tempId.ToString() + "'");
									if (clsMail != null && clsMail is Redemption.RDOAppointmentItem)
									{
										clsAppointments = (Redemption.RDOAppointmentItem)clsMail;
										clsAppointments.Categories = "";
										if (clsAppointment.Constants.Read("APPCLASS", DataHandler.CInt(clsAppointment.AppointmentType)))
										{
											clsAppointments.Categories = clsAppointment.Constants.Lettering.ToString();
										}
										clsAppointment.Edit();
										longTermEntryid = RedemptionHelper.GetOnePropertyFromEntryID(clsAppointments.MAPIOBJECT, RedemptionHelper.PR_LONGTERM_ENTRYID_FROM_TABLE);
										if (!string.IsNullOrEmpty(longTermEntryid))
										{
											itemID = longTermEntryid;
										}
										else
										{
											itemID = DataHandler.CString(clsAppointments.EntryID);
										}
										clsAppointment.IdOutlook = itemID;
										clsAppointments.Save();
										clsAppointment.Update();
									}
								}
							}
							// Update
							else
							{
								// A stored value of "NULL", compared case-insensitively, is
								// treated as no ID, so the Find below searches for an empty
								// EntryID.
								string sStoreID = DataHandler.CString(clsAppointment.IdOutlook);
								if (sStoreID.ToUpper() == "NULL")
								{
									sStoreID = "";
								}
								clsMail = clsDefaultFolder.Items.Find("[EntryID] = '" + sStoreID.Replace("'", "''") + "'");
								if (clsMail != null)
								{
									if (clsMail is Redemption.RDOAppointmentItem)
									{
										clsAppointments = (Redemption.RDOAppointmentItem)clsMail;
										DateTime start = DataHandler.CDate(clsAppointment.Begins);
										DateTime remind = DataHandler.CDate(clsAppointment.Remind);
										clsAppointments.Body = sBodytext;
										clsAppointments.Subject = clsAppointment.Subject.ToString();
										clsAppointments.Start = start;
										clsAppointments.End = DataHandler.CDate(clsAppointment.Ends);
										clsAppointments.Location = clsAppointment.Location.ToString();
										// In this update path Categories and the reminder are
										// changed only when a value exists. Otherwise the item's
										// current category and reminder stay as they are.
										if (clsAppointment.Constants.Read("APPCLASS", DataHandler.CInt(clsAppointment.AppointmentType)))
										{
											clsAppointments.Categories = clsAppointment.Constants.Lettering.ToString();
										}
										if (clsAppointment.Remind.ToString() != "")
										{
											clsAppointments.ReminderTime = remind;
											TimeSpan timeSpan = start.Subtract(remind);
											clsAppointments.ReminderMinutesBeforeStart = DataHandler.CInt(timeSpan.TotalMinutes);
											clsAppointments.ReminderSet = true;
										}
										clsAppointments.Save();
									}
								}
								else
								{
									// The stored ID no longer matches any item, so it is cleared
									// and the method calls itself without a dialog. The nested
									// call then sees an empty ID and takes the new-item branch.
									// Its return value is ignored.
									clsAppointment.Edit();
									clsAppointment.IdOutlook = "";
									clsAppointment.Update();
									SynchronizeAppointment(helper, clsAppointment, false, accountname, foldername);
								}
							}
							boReturn = true;
						}
					}
				}
				else
				{
					// The helper's error text is shown and the method returns false.
					SDMessageBox.Show(helper.LastError, "Outlook Synchronisation", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			catch (Exception ex)
			{
				SDMessageBox.Show(ex.Message, "Outlook Synchronisation", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			return boReturn;
		}
		#endregion
	}
}
