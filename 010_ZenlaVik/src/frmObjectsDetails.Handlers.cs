/*
 * Event handlers for the object details form. The load handler sets captions from ini values,
 * fills the list controls, builds the time combos and context menus, fills the tree and restores
 * the splitter before showing the first or requested node. Tree focus, buttons and keys are routed
 * to DetailsDisplay, DetailsEdit, DetailsDelete, DetailsUpdate and DetailsSwitchEditMode. Escape,
 * Cancel and form closing all depend on CancelEdit and the shared mbEditmode flag. The
 * external-documents grid and its context menu share mclsFileAttachments and CurrentRowExternal,
 * and the three kilometre fields recompute each other when the user leaves one of them.
 */
using DevExpress.Utils;
using DevExpress.Utils.Devices;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraScheduler;
using DevExpress.XtraTreeList;
using SelvoNor.StandardForms;
using SDImages;
using NORNENIX;
using ZallaFen;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Net.Mail;
using System.Runtime.Remoting.Messaging;
using System.Windows.Forms;
using Color = System.Drawing.Color;

#region "using ..."
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraTab;
using SDControls.Helpers;
using FENTEVO;
using SDHelpers;
using SDI_Email;
using ZallaFen.IDSConnect;
using SDIDSDataHandler;
using SDImportExport;
using ZallaFen.Select.SelectResult;
using SDTableCollectionPackage;
using static ZallaFen.Controls.IO.SDTextControl;
using ZallaFen.Controls.IO;
using ZallaFen.Controls.IO;
using SDTXUserControls;
using SDriverHandler;
using ZenlaVik.Tables;
using EvdeZo;
using SDLogging;
using SDGlobalValues;
using SDGlobalSettings;
using ZallaFen.Oenorm;
#endregion
namespace ZenlaVik
{
	public partial class frmObjectsDetails : DevExpress.XtraEditors.XtraForm
	{

		#region "private Formfunctions ..."
		/// <summary>
		/// Order matters here. Controls and lists are prepared first. Then the tree is filled, the
		/// first node is selected and the form is put into view mode. After that the splitter is
		/// restored, an optional new record is started, the requested line is selected, and
		/// DetailsDisplay and IndivAfterOpen run last. Any exception is shown through ExHandler and
		/// skips the rest of the load.
		/// </summary>
		private void frmObjectDetails_Load(object sender, System.EventArgs e)
		{
			try
			{
				// With the caption "Objekte/Anlagen" the display text is used unchanged. With any
				// other caption, every occurrence of "Objekt" in the title is replaced by it, and
				// the details frame takes the caption as well.
				if (mclsAppSettings.IniValues.ObjectsMenueCaption == "Objekte/Anlagen")
				{
					this.Text = mclsObject.DisplayText(true); //Objekttitel
				}
				else
				{
					this.Text = mclsObject.DisplayText(true).Replace("Objekt", mclsAppSettings.IniValues.ObjectsMenueCaption); //Objekttitel
					fraObjectDetails.Text = mclsAppSettings.IniValues.ObjectsMenueCaption;
				}
				tvwDetails.HighlightSelectedNode = true;
				tvwDetails.GenerateDefaultColumns();

				((TableHandler)mclsObject.Details).SetupControl(fraObjectDetails);
				// Both date editors are set up by ScreenHandler and then made to reject null
				// input.
				ScreenHandler.SetupDateEdit(dtDateOfPuttingIntoOperation, false);
				dtDateOfPuttingIntoOperation.Properties.AllowNullInput = DefaultBoolean.False;
				ScreenHandler.SetupDateEdit(dtGuaranteeUntil, false);
				dtGuaranteeUntil.Properties.AllowNullInput = DefaultBoolean.False;
				SetupGrid();
				// The grid gets the shared "GridStandard" menu from the app settings, which
				// CorrectContextMenue then adjusts for this form.
				grdExternalDocuments.ContextMenuStrip = mclsAppSettings.ContextMenue("GridStandard");
				CorrectContextMenue();

				// Set the font of the grid
				SDGridHelper.SetFont(grdExternalDocuments, ZallaFen.GlobalSettings.WinFormsDefaultFontName, -1);
				SDGridHelper.SetFont(grdRecords, ZallaFen.GlobalSettings.WinFormsDefaultFontName, -1);

				lblTitle.Text = mclsAppSettings.IniValues.ObjectDetails_SerialNumber;
				lblDateOfPuttingIntoOperation.Text = mclsAppSettings.IniValues.ObjectDetails_DateOfPuttingIntoOperation;
				lblGuaranteeUntil.Text = mclsAppSettings.IniValues.ObjectDetails_GuaranteeUntil;
				lblCostCenter.Text = mclsAppSettings.IniValues.ObjectDetails_CostCenter;
				lblLastMaintenance.Text = mclsAppSettings.IniValues.ObjectDetails_LastMaintenance;
				lblNextMaintenance.Text = mclsAppSettings.IniValues.ObjectDetails_NextMaintenance;

				new ZenlaVik.Tables.Employees(mclsAppSettings.Connection).FillListControl(pcbiEmployees1, "Employee");

				// The sub group combo is first filled without a main group.
				// pcmbObjectMainGroup_Text_Changed later refills it for the chosen main group.
				mclsObject.Constants.FillListControl("COSTCENTER", pcmbCostCenter);
				mclsObject.Constants.FillListControl("OBJECTTYPE", pcmbIdObjectType);
				mclsObject.Groups.FillListControlOnlyMain(pcmbObjectMainGroup);
				mclsObject.Groups.FillListControlOnlySub(pcmbObjectSubGroup);
				lblProducer.Text = mclsAppSettings.IniValues.ProducerDescription;
				lblDrivingTime.Text = mclsAppSettings.IniValues.ObjectsDrivingTimeDescription;

				// Contextmenue-Erweiterung der Textfelder
				this.ptxtReport.Properties.BeforeShowMenu += mclsAppSettings.ExtendDefaultDevExpressPopup;
				this.ptxtDescription.Properties.BeforeShowMenu += mclsAppSettings.ExtendDefaultDevExpressPopup;
				this.ptxtMaintenanceRemark.Properties.BeforeShowMenu += mclsAppSettings.ExtendDefaultDevExpressPopup;
				this.txtQualityRemark.Properties.BeforeShowMenu += mclsAppSettings.ExtendDefaultDevExpressPopup;
				this.ptxtRemark.Properties.BeforeShowMenu += mclsAppSettings.ExtendDefaultDevExpressPopup;
				this.txtSecurity1.Properties.BeforeShowMenu += mclsAppSettings.ExtendDefaultDevExpressPopup;
				this.txtSecurity2.Properties.BeforeShowMenu += mclsAppSettings.ExtendDefaultDevExpressPopup;
				this.txtSecurity3.Properties.BeforeShowMenu += mclsAppSettings.ExtendDefaultDevExpressPopup;
				this.txtSecurity4.Properties.BeforeShowMenu += mclsAppSettings.ExtendDefaultDevExpressPopup;
				this.txtSecurity5.Properties.BeforeShowMenu += mclsAppSettings.ExtendDefaultDevExpressPopup;
				this.txtServiceTextField1.Properties.BeforeShowMenu += mclsAppSettings.ExtendDefaultDevExpressPopup;
				this.txtServiceTextField2.Properties.BeforeShowMenu += mclsAppSettings.ExtendDefaultDevExpressPopup;
				this.txtServiceTextField3.Properties.BeforeShowMenu += mclsAppSettings.ExtendDefaultDevExpressPopup;
				this.ptxtTextField1.Properties.BeforeShowMenu += mclsAppSettings.ExtendDefaultDevExpressPopup;
				this.ptxtTextField1.Properties.BeforeShowMenu += mclsAppSettings.ExtendDefaultDevExpressPopup;
				this.ptxtTextField2.Properties.BeforeShowMenu += mclsAppSettings.ExtendDefaultDevExpressPopup;
				this.ptxtTextField3.Properties.BeforeShowMenu += mclsAppSettings.ExtendDefaultDevExpressPopup;
				this.ptxtTextField4.Properties.BeforeShowMenu += mclsAppSettings.ExtendDefaultDevExpressPopup;
				this.ptxtTextField5.Properties.BeforeShowMenu += mclsAppSettings.ExtendDefaultDevExpressPopup;
				this.ptxtTextField6.Properties.BeforeShowMenu += mclsAppSettings.ExtendDefaultDevExpressPopup;
				this.ptxtTextField7.Properties.BeforeShowMenu += mclsAppSettings.ExtendDefaultDevExpressPopup;

				// The producer pick menu is attached only when a path is configured and that file
				// exists. An empty path or a missing file leaves the field as a plain text box.
				if (mclsAppSettings.IniValues.PathForObjectProducers != "")
				{
					if (System.IO.File.Exists(mclsAppSettings.IniValues.PathForObjectProducers))
					{
						Assigne_ptxtProducer_ContextMenue();
					}
				}
				// Same rule for Security5: its pick menu needs a configured path that points to an
				// existing file.
				if (mclsAppSettings.IniValues.PathForObjectSecurity5 != "")
				{
					if (System.IO.File.Exists(mclsAppSettings.IniValues.PathForObjectSecurity5))
					{
						Assigne_ptxtSecurity5_ContextMenue();
					}
				}

				xtraTabPageDataSheet.Text = mclsAppSettings.IniValues.ObjectsTabPageDataSheetDescription;

				// load time of day beginn & end
				DateTime dtStart = new DateTime(1980, 12, 31, 0, 15, 0);

				// Both time combos get the same entries. The loop starts at 00:15 on the last day
				// of 1980 and adds 15 minutes until the year turns to 1981 at midnight. That gives
				// 95 entries from "00:15" to "23:45", and "00:00" is never added.
				pcmbBeginsTime.BeginUpdate2();
				while (dtStart.Year == 1980)
				{
					// Hours and minutes are zero-padded, so 9:45 becomes "09:45".
					String sEntry = dtStart.Hour.ToString("00") + ":" + dtStart.Minute.ToString("00");
					pcmbBeginsTime.Properties.Items.Add(sEntry);
					pcmbEndsTime.Properties.Items.Add(sEntry);
					dtStart = dtStart.AddMinutes(15);
				}
				pcmbBeginsTime.EndUpdate2();

				cmItem_copy.Image = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 18);
				cmItem_moveto.Image = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 90);

				tvwDetails.ContextMenuStrip = contextMenuStrip1;

				mclsAppSettings.TranslateSDCombiBoxColumns(this);

				// The tree is filled before selection and mode switching, because those steps need
				// the nodes to exist. DetailsSwitchEditMode(false) starts the form in view mode.
				FillTreeview(null);
				if (tvwDetails.Nodes.Count > 0) tvwDetails.SelectedNode = tvwDetails.Nodes[0];
				DetailsSwitchEditMode(false);
				this.tvwDetails.Focus();

				// Set Splitter
				string sSpliPos = ZallaFen.RoutinesWin32.Registry.GetValueFromRegistry(AppSettings.RegistryPath, "DetailObjekt_Splitter");
				// An empty registry value means no position was saved, so the designer layout
				// stays. Otherwise SplitterEvent lays out the panel and writes the value back.
				if (sSpliPos != "")
				{
					this.splitter1.SplitPosition = ZallaFen.DataHandler.CInt(sSpliPos);
					SplitterEvent();
				}

				// When mbDefaultAdd is set, the form opens straight into a new record through the
				// New button, which calls DetailsEdit(true).
				if (mbDefaultAdd)
				{
					btnNew.PerformClick();
				}

				// Select the node by the line value
				if (sLine != "")
				{
					TreeviewSelectNode(sLine);
				}
				// The details are shown for whatever node is focused after the optional selection
				// above.
				DetailsDisplay();
				mclsAppSettings.IndivAfterOpen(this, true);
			}
			catch (Exception exc) { mclsAppSettings.ExHandler.ShowException(exc); }
		}
        /// <summary>
        /// While mbIgnoreAfterSelect is true, focus changes in the tree do not refresh the details.
        /// Errors go to HandleInternalException, not ShowException.
        /// </summary>
        private void tvwDetails_AfterFocusNode(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
            try
            {
                if (mbIgnoreAfterSelect) return;

                DetailsDisplay();
            }
            catch (Exception exc) { mclsAppSettings.HandleInternalException(exc); }
        }
		private void frmObjectsDetails_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			AppRoutines.DisplayHelp(this, "objekteanlagendetails.htm");
			hlpevent.Handled = true;
		}
		/// <summary>
		/// Keys are checked in sequence. An open SDCalcEdit popup takes Tab, Return and Escape
		/// first, and if it took the key nothing else runs. The SDCalcEdit is recognised by type
		/// name: a TextBoxMaskBox whose parent's type name is SDCalcEdit. Escape leaves edit mode
		/// or closes the form. Return always counts as handled, and in edit mode it starts the
		/// search for the focused ID field. Ctrl+F on the tree opens the list search. Exceptions
		/// are ignored.
		/// </summary>
		private void frmObjectDetails_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				if (this.ActiveControl != null && this.ActiveControl.GetType().Name == "TextBoxMaskBox" && this.ActiveControl.Parent.GetType().Name == "SDCalcEdit")
				{
					ZallaFen.Controls.IO.SDCalcEdit pc = this.ActiveControl.Parent as ZallaFen.Controls.IO.SDCalcEdit;
					if (pc.IsPopupOpen)
					{
						switch (e.KeyCode)
						{
							case Keys.Tab:
							case Keys.Return:
							case Keys.Escape:
								e.Handled = true;
								pc.SendKey(e);
								break;
							default:
								break;
						}
					}
					if (e.Handled) { return; }
				}
				if (e.KeyCode == System.Windows.Forms.Keys.Escape)
				{
					e.Handled = true;
					if (mbEditmode)
					{
						// When CancelEdit returns true the form switches to view mode. When it
						// returns false, the form stays in edit mode.
						DetailsSwitchEditMode(!CancelEdit());
					}
					else
					{
						this.Close();
					}
				}
				if (e.KeyCode == System.Windows.Forms.Keys.Return)
				{
					e.Handled = true;
					if (mbEditmode && ptxtIdSupplier.Focused)
					{
						btnSearchAdress.PerformClick();
					}

					if (mbEditmode && ptxtIdProducer.Focused)
					{
						btnSearchProducer.PerformClick();
					}

					if (mbEditmode && ptxtIdDocService.Focused)
					{
						btnSearchServiceOrder.PerformClick();
					}
				}
				if (e.Control && e.KeyCode == Keys.F && this.tvwDetails.Focused)
				{
					ScreenHandler.SearchList(tvwDetails, "");
					e.Handled = true;
				}
			}
			catch { }
		}
		/// <summary>
		/// A double-click on the records grid calls PosEdit with -1.
		/// </summary>
		private void grdRecords_DoubleClick(object sender, System.EventArgs e)
		{
			PosEdit(-1);
		}
		/// <summary>
		/// A double-click passes false to DisplayExternalFile; the btnEdit1 button passes true.
		/// </summary>
		private void grdExternalDocuments_DoubleClick(object sender, System.EventArgs e)
		{
			DisplayExternalFile(false);
		}
		/// <summary>
		/// This handles items of the Security5 pick menu. It writes the "ID" value from the item's
		/// ParamString Tag, and only while the field is editable. A Tag that is not a ParamString
		/// causes an exception, which is shown.
		/// </summary>
		private void ToolStripMenuItem1_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (sender.GetType().Name == "ToolStripMenuItem")
				{
					ToolStripMenuItem pTom = sender as ToolStripMenuItem;
					if (this.txtSecurity5.Properties.ReadOnly == false)
					{
						this.txtSecurity5.Text = ((ParamString)pTom.Tag).GetValue("ID").ToString();
					}	
				}
			}
			catch (Exception exc) { mclsAppSettings.ExHandler.ShowException(exc); }
		}
		/// <summary>
		/// This handles items of the producer pick menu. It copies the item's visible text, and
		/// only while the producer field is editable.
		/// </summary>
		private void ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (sender.GetType().Name == "ToolStripMenuItem")
				{
					ToolStripMenuItem pTom = sender as ToolStripMenuItem;
					if (this.ptxtProducer.Properties.ReadOnly == false)
					{
						this.ptxtProducer.Text = pTom.Text;
					}
				}
			}
			catch (Exception exc) { mclsAppSettings.ExHandler.ShowException(exc); }
		}
		private void pnlDetails_Resize(object sender, System.EventArgs e)
		{
			DetailframeMaximize();
		}
		/// <summary>
		/// Rows are coloured by IdState only while they are selected or focused: state 1 gets the
		/// DMS edit colour and state 2 the DMS locked colour. Other states, tables without an
		/// IdState column, and handles with no data row keep the default look.
		/// </summary>
		private void GridViewExternal_RowCellStyle(object sender, RowCellStyleEventArgs e)
		{
			AdvBandedGridView GV = sender as DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView;
			if (GV.GetDataRow(e.RowHandle) != null)
			{
				DataRow CurrentRow = GV.GetDataRow(e.RowHandle);
				if (CurrentRow.Table.Columns.Contains("IdState"))
				{
					int iState = ZallaFen.DataHandler.CInt(CurrentRow["IdState"]);
					switch (iState)
					{
						case 1:
							// Input
							if (GV.IsRowSelected(e.RowHandle) == true || GV.FocusedRowHandle == e.RowHandle)
							{
								e.Appearance.BackColor = FENTEVO.DMSFunctions.DMSEditColor;
							}
							break;
						case 2:
							// Locked ?!
							if (GV.IsRowSelected(e.RowHandle) == true || GV.FocusedRowHandle == e.RowHandle)
							{
								e.Appearance.BackColor = FENTEVO.DMSFunctions.DMSLockedColor;
							}
							break;
					}
				}
			}
		}
		private void splitter1_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
			SplitterEvent();
		}
		/// <summary>
		/// The detail panel starts right of the splitter and fills the form width minus the
		/// splitter's right edge and 6. For example, a form width of 1000 with a splitter at Left
		/// 300 and Width 4 gives panel Left 304 and Width 690. The splitter's Left is saved under
		/// "DetailObjekt_Splitter", which the load reads back. Errors are ignored.
		/// </summary>
		private void SplitterEvent()
		{
			try
			{
				pnlDetails.Left = splitter1.Left + splitter1.Width;
				pnlDetails.Width = this.Width - (splitter1.Right + 6);
				ZallaFen.RoutinesWin32.Registry.StoreValueInRegistry(AppSettings.RegistryPath, "DetailObjekt_Splitter", (ZallaFen.DataHandler.CInt(splitter1.Left)).ToString());
			}
			catch { }
		}
		/// <summary>
		/// This works only with a focused external row, meaning CurrentRowExternal is not -1. It
		/// reads the attachment by IdAuto into the shared mclsFileAttachments and frees the file
		/// through the DMS settings. The grid is then reloaded from Details.ParamString so the lock
		/// state is refreshed.
		/// </summary>
		private void mnu_FreeAttachment_Click(object sender, System.EventArgs e)
		{
			if (CurrentRowExternal != -1)
			{
				string param_IdAuto = GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString();
				mclsFileAttachments.Read(param_IdAuto, ExHandler.enuExHandling.Anyway);
				DMSFunctions.FreeExternalFile(AppRoutines.GetDMSSettings(mclsAppSettings), mclsFileAttachments, mclsAppSettings.IsDMSModulInstalled);
				FillGridExternal(mclsObject.Details.ParamString);
			}
		}
		/// <summary>
		/// "mnu_FreeAttachment" is hidden by default. It is shown only when the focused attachment,
		/// re-read on every opening, has a non-empty LockID. Menus without that item are not
		/// changed.
		/// </summary>
		private void strip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				System.Windows.Forms.ContextMenuStrip msTMs = (System.Windows.Forms.ContextMenuStrip)sender;
				if (msTMs.Items.ContainsKey("mnu_FreeAttachment"))
				{
					msTMs.Items["mnu_FreeAttachment"].Visible = false;
					if (CurrentRowExternal != -1)
					{
						string param_IdAuto = GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString();
						mclsFileAttachments.Read(param_IdAuto, ExHandler.enuExHandling.Anyway);
						if (!string.IsNullOrEmpty(ZallaFen.DataHandler.CString(mclsFileAttachments.LockID)))
						{
							msTMs.Items["mnu_FreeAttachment"].Visible = true;
						}
					}
				}
			}
			catch (Exception exc) { mclsAppSettings.ExHandler.ShowException(exc); }
		}
		private void mnu_ShowAttachment_Details_Click(object sender, System.EventArgs e)
		{
			DisplayExternalFileDetails();
		}
		/// <summary>
		/// Closing is cancelled when CancelEdit returns false, so the form stays open in that case.
		/// </summary>
		private void frmObjectDetails_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			e.Cancel = !CancelEdit();
		}
		/// <summary>
		/// A resize gives keyboard focus back to the tree, so keys like Ctrl+F keep working.
		/// </summary>
		private void frmObjectDetails_Resize(object sender, System.EventArgs e)
		{
			this.tvwDetails.Focus();
		}
		/// <summary>
		/// A double-click on the tree and the Edit button both open the current record with
		/// DetailsEdit(false). New uses DetailsEdit(true).
		/// </summary>
		private void tvwDetails_DoubleClick(object sender, System.EventArgs e)
		{
			DetailsEdit(false);
		}
		private void btnNew_Click(object sender, System.EventArgs e)
		{
			DetailsEdit(true);
		}
		private void btnEdit_Click(object sender, System.EventArgs e)
		{
			DetailsEdit(false);
		}
		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			DetailsDelete();
		}
		private void btnCheck_Click(object sender, System.EventArgs e)
		{
			DetailsUpdate();
		}
		/// <summary>
		/// This follows the same rule as the Escape key: leave edit mode if CancelEdit allows it,
		/// otherwise close the form when not editing.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			if (mbEditmode)
			{
				DetailsSwitchEditMode(!CancelEdit());
			}
			else
			{
				this.Close();
			}
		}
		/// <summary>
		/// The report selection opens non-modally and is owned by this form. Its caption is fixed
		/// to "Objekte/Anlagen", whatever caption is configured.
		/// </summary>
		private void btnPrint_Click(object sender, System.EventArgs e)
		{
			frmReportsSelection v = new frmReportsSelection(this.mclsAppSettings, "objects");
			v.Owner = this;
			v.Text = "Objekte/Anlagen";
			v.Show();
		}
		private void btnGenerateServiceOrder_Click(object sender, System.EventArgs e)
		{
			GenerateServiceOrder();
		}
		/// <summary>
		/// The kilometre fields keep Amount = End - Start. On leaving End there are three cases. If
		/// Start is 0 and Amount is not, Start is derived. If Start is set, Amount is recomputed.
		/// If both are 0, nothing changes. For example, Start 0, End 1500 and Amount 200 give Start
		/// 1300. Results use grouping and two decimals in the current culture.
		/// </summary>
		private void txtKMEnd_Leave(object sender, System.EventArgs e)
		{
			try
			{
				double dbKMStart = ZallaFen.DataHandler.CDouble(this.txtKMStart.Text);
				double dbKMEnd = ZallaFen.DataHandler.CDouble(this.txtKMEnd.Text);
				double dbKMAmount = ZallaFen.DataHandler.CDouble(this.txtKMAmount.Text);

				// Validation of the KM Fields
				if (dbKMStart == 0)
				{
					if (dbKMAmount != 0)
					{
						// Calculate the kmstart
						dbKMStart = dbKMEnd - dbKMAmount;
						this.txtKMStart.Text = dbKMStart.ToString("#,##0.00");
					}
				}
				else
				{
					// Keine KM Start Validation
					dbKMAmount = dbKMEnd - dbKMStart;
					this.txtKMAmount.Text = dbKMAmount.ToString("#,##0.00");
				}
			}
			catch (Exception exc) { mclsAppSettings.ExHandler.ShowException(exc); }
		}
		/// <summary>
		/// On leaving Start there are three cases. If End is 0 and Amount is not, End = Start +
		/// Amount. If End is set, Amount = End - Start; for example, Start 1200 and End 1500 give
		/// Amount 300. If End and Amount are both 0, nothing changes.
		/// </summary>
		private void txtKMStart_Leave(object sender, System.EventArgs e)
		{
			try
			{
				double dbKMStart = ZallaFen.DataHandler.CDouble(this.txtKMStart.Text);
				double dbKMEnd = ZallaFen.DataHandler.CDouble(this.txtKMEnd.Text);
				double dbKMAmount = ZallaFen.DataHandler.CDouble(this.txtKMAmount.Text);

				// Validation of the KM Fields
				if (dbKMEnd == 0)
				{
					if (dbKMAmount != 0)
					{
						// Calculate the kmend
						dbKMEnd = dbKMStart + dbKMAmount;
						this.txtKMEnd.Text = dbKMEnd.ToString("#,##0.00");
					}
				}
				else
				{
					// Keine KM Start Validation
					dbKMAmount = dbKMEnd - dbKMStart;
					this.txtKMAmount.Text = dbKMAmount.ToString("#,##0.00");
				}
			}
			catch (Exception exc) { mclsAppSettings.ExHandler.ShowException(exc); }
		}
		/// <summary>
		/// On leaving Amount, a Start of 0 is derived as End - Amount. Otherwise End is recomputed
		/// as Start + Amount; for example, Start 1000 and Amount 250 give End 1250.
		/// </summary>
		private void txtKMAmount_Leave(object sender, System.EventArgs e)
		{
			try
			{
				double dbKMStart = ZallaFen.DataHandler.CDouble(this.txtKMStart.Text);
				double dbKMEnd = ZallaFen.DataHandler.CDouble(this.txtKMEnd.Text);
				double dbKMAmount = ZallaFen.DataHandler.CDouble(this.txtKMAmount.Text);

				// Validation of the KM Fields
				if (dbKMStart == 0)
				{
					// Calculate the kmstart
					dbKMStart = dbKMEnd - dbKMAmount;
					this.txtKMStart.Text = dbKMStart.ToString("#,##0.00");
				}
				else
				{
					// Keine KM Start Validation
					dbKMEnd = dbKMStart + dbKMAmount;
					this.txtKMEnd.Text = dbKMEnd.ToString("#,##0.00");
				}
			}
			catch (Exception exc) { mclsAppSettings.ExHandler.ShowException(exc); }
		}
		/// <summary>
		/// Stores the selected page index under "TAB_OBJECT" for the data tabs when the flag is
		/// true. When the flag is false it stores the report tabs' index under "TAB_REPORT". Both
		/// go to the application table.
		/// </summary>
		private void SetTabIndex(bool mbobject)
		{
			try
			{
				if (mbobject)
				{
					mclsAppSettings.UpdateTblApplication("TAB_OBJECT", xtraTabControlDatas.SelectedTabPageIndex.ToString());
				}
				else
				{
					mclsAppSettings.UpdateTblApplication("TAB_REPORT", xtraTabControlReportDatas.SelectedTabPageIndex.ToString());
				}
			}
			catch (Exception exc) { mclsAppSettings.ExHandler.ShowException(exc); }
		}
		/// <summary>
		/// The sub group text is cleared before its list is refilled for the new main group, so no
		/// sub group from another main group stays selected. Errors are ignored.
		/// </summary>
		private void pcmbObjectMainGroup_Text_Changed(object sender, System.EventArgs e)
		{
			try
			{
				pcmbObjectSubGroup.Text = "";
				mclsObject.Groups.FillListControlOnlySub(pcmbObjectSubGroup, pcmbObjectMainGroup.Text);
			}
			catch { }
		}
		private void pcmbIdObjectType_Text_Changed(object sender, System.EventArgs e)
		{
			DisplayObjectType();
		}
		/// <summary>
		/// Both error code combos refresh the service text through DisplayServiceText.
		/// </summary>
		private void cmbErrorCode2_Text_Changed(object sender, System.EventArgs e)
		{
			DisplayServiceText();
		}
		private void cmbErrorCode1_Text_Changed(object sender, System.EventArgs e)
		{
			DisplayServiceText();
		}

		/// <summary>
		/// The type text and the sub group both feed DisplayObjectDescription, so either change
		/// refreshes it.
		/// </summary>
		private void ptxtType_TextChanged(object sender, System.EventArgs e)
		{
			DisplayObjectDescription();
		}
		private void pcmbObjectSubGroup_Text_Changed(object sender, System.EventArgs e)
		{
			DisplayObjectDescription();
		}
		/// <summary>
		/// Opens the address search modally, prefilled with the current ID and the "IsSupplier"
		/// parameter. SelectedID is read before Dispose. A null or empty result leaves the field
		/// unchanged; otherwise the ID is set and the address is read and shown.
		/// </summary>
		private void btnSearchAdress_Click(object sender, System.EventArgs e)
		{
			try
			{
				frmAdressSearching pFRM = new frmAdressSearching(mclsAppSettings, true);
				pFRM.msSearchValue = this.ptxtIdSupplier.Text;
				pFRM.msParamDefaultItem2 = "IsSupplier";
				pFRM.ShowDialog();
				string pResult = pFRM.SelectedID;
				pFRM.Dispose();
				if (!string.IsNullOrEmpty(pResult))
				{
					this.ptxtIdSupplier.Text = pResult;
					AdressReadAndDisplay();
				}
			}
			catch (Exception exc) { mclsAppSettings.ExHandler.ShowException(exc); }

		}
		/// <summary>
		/// Uses the same address search and parameter as the supplier search. The chosen ID goes
		/// into the producer field, and ProducerReadAndDisplay then shows it.
		/// </summary>
		private void btnSearchProducer_Click(object sender, System.EventArgs e)
		{
			try
			{
				frmAdressSearching pFRM = new frmAdressSearching(mclsAppSettings, true);
				pFRM.msSearchValue = this.ptxtIdProducer.Text;
				pFRM.msParamDefaultItem2 = "IsSupplier";
				pFRM.ShowDialog();
				string pResult = pFRM.SelectedID;
				pFRM.Dispose();
				if (!string.IsNullOrEmpty(pResult))
				{
					this.ptxtIdProducer.Text = pResult;
					ProducerReadAndDisplay();
				}
			}
			catch (Exception exc) { mclsAppSettings.ExHandler.ShowException(exc); }
		}
		/// <summary>
		/// The document search is limited to doc type 20 and starts from the current value. Only a
		/// non-empty result is written back, and nothing further is read.
		/// </summary>
		private void btnSearchServiceOrder_Click(object sender, System.EventArgs e)
		{
			try
			{
				frmDocsSearching pFRM = new frmDocsSearching(mclsAppSettings, true);
				pFRM.miParamDocType = 20;
				pFRM.msDefaultValue = this.ptxtIdDocService.Text;
				pFRM.Text = "Kundendienstauftrag";
				pFRM.ShowDialog();
				string pResult = pFRM.SelectedID;
				pFRM.Dispose();
				if (!string.IsNullOrEmpty(pResult))
				{
					this.ptxtIdDocService.Text = pResult;
				}
			}
			catch (Exception exc) { mclsAppSettings.ExHandler.ShowException(exc); }
		}
		/// <summary>
		/// Only numeric IDs are opened. They are read as a DocsMerchandise of type 20 for the
		/// current company and passed to AppRoutines.PrintDocument. Any other value only shows a
		/// message.
		/// </summary>
		private void btnShowDoc_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Read the document
				int miDocType = 20; // Immer für Kundendienstauftrag
				string pID = this.ptxtIdDocService.Text;
				string msCompID = mclsAppSettings.IdCompany.ToString();

				if (ZallaFen.DataHandler.IsNumeric(pID))
				{
					DocsMerchandise mclsDocTemp = new DocsMerchandise(mclsAppSettings.Connection, ZallaFen.DataHandler.CInt(msCompID), miDocType, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
					mclsDocTemp.AppPath = AppSettings.AppPath;
					mclsDocTemp.Read(pID, ExHandler.enuExHandling.Anyway);

					AppRoutines.PrintDocument(mclsDocTemp, true, "", mclsAppSettings);

				}
				else
				{
					mclsAppSettings.DisplayMessage("Es können nur interne Dokumente angezeigt werden !");
				}

			}
			catch (Exception exc) { mclsAppSettings.ExHandler.ShowException(exc); }

		}


		/// <summary>
		/// A change to the commissioning date recomputes the guarantee end through
		/// UpdateGuaranteeUntil.
		/// </summary>
		private void dtDateOfPuttingIntoOperation_EditValueChanged(object sender, System.EventArgs e)
		{
			UpdateGuaranteeUntil();
		}
		/// <summary>
		/// btnNew1 links external files, and btnScanner links a scanned file through
		/// LinkFromScanner.
		/// </summary>
		private void btnNew1_Click(object sender, System.EventArgs e)
		{
			LinkExternalFiles();
		}
		private void btnScanner_Click(object sender, System.EventArgs e)
		{
			LinkFromScanner();

		}

		/// <summary>
		/// This opens the focused external file with true, unlike the grid double-click, which
		/// passes false.
		/// </summary>
		private void btnEdit1_Click(object sender, System.EventArgs e)
		{
			DisplayExternalFile(true);
		}
		#endregion
	}
}
