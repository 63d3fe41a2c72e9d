/*
 * Edits price lists, each made of a header with an ID and a description plus a grid of numbered
 * detail lines. The form switches between browsing and editing through SwitchEditMode.
 * mclsPriceLists holds the current header and its Details, and mdtblPos is the working copy of the
 * detail rows bound to grdPos. PosInsert, PosEdit and PosDelete change only mdtblPos, renumber
 * Line and set mbEditFlag; RecordUpdate later writes the header and every line in one transaction.
 * Before another record is loaded or the form closes, CancelEdit or ChangesUpdated asks whether
 * pending changes should be saved.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraPrinting;
using static ZallaFen.SDGridHelper;
using ZenlaVik.Tables;
using ZallaFen;

namespace ZenlaVik
{
	/// <summary>
	/// Pricelist
	/// </summary>
	public class frmPriceLists : DevExpress.XtraEditors.XtraForm
	{
		private AppSettings mclsAppSettings;
		/// <summary>
		/// Working copy of the detail lines shown in grdPos; only RecordUpdate copies it back to
		/// the database, so changes here stay local until saved.
		/// </summary>
		private DataTable mdtblPos;
		/// <summary>
		/// Set when grid lines change, because those edits are not seen by ScreenHandler's check of
		/// the bound text boxes.
		/// </summary>
		private bool mbEditFlag;
		/// <summary>
		/// Current price-list record; its EditMode and IsNothing state drive most decisions in the
		/// form.
		/// </summary>
		private ZenlaVik.Tables.PriceLists mclsPriceLists;

		#region Constructor,Destructor
		/// <summary>
		/// The PriceLists handler shares the application's connection, so the transactions opened
		/// in RecordUpdate and RecordDelete run on that same connection.
		/// </summary>
		public frmPriceLists(AppSettings clsX)
		{
			mclsAppSettings = clsX;
			mclsAppSettings.SetFormValues(this);

			InitializeComponent();
			
			mclsAppSettings.SetupForm(this);
			mclsPriceLists = new ZenlaVik.Tables.PriceLists(mclsAppSettings.Connection);
			mclsPriceLists.UserId = mclsAppSettings.UserId;
		}
		#endregion

		#region Information Hiding
		/// <summary>
		/// The getter reports a change when either grid lines or bound controls changed. The setter
		/// only touches mbEditFlag, which is why RecordUpdate also calls
		/// ScreenHandler.ClearModifiedFlag.
		/// </summary>
		private bool IsModified
		{
			get { return mbEditFlag || ScreenHandler.IsModified(this); }
			set { mbEditFlag = value; }
		}


		/// <summary>
		/// Returns the first selected grid row, or -1 when nothing is selected, because indexing an
		/// empty selection throws and the catch maps any failure to -1.
		/// </summary>
		private int CurrentRowIndex
		{
			get
			{
				try
				{
					return SelectedRowIndex(this.grdPos)[0];
				}
				catch
				{
					return -1;
				}
			}
			set
			{
				SetSelectedRowIndex(this.grdPos, value);
			}
		}
		#endregion
	
		#region xform generated code

		/// <summary>
		/// Supplies the library's own border painter with the global default font name.
		/// </summary>
		protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
		{
			return new ZallaFen.XtraFormPainter(this, LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
		}
		#endregion

		#region Routines

		/// <summary>
		/// Returns true when the caller may go on. Yes saves with the Anyway handling and returns
		/// the save result, No discards, and any other answer returns false so the user keeps
		/// editing. On success a new record is cleared entirely, while an existing one just leaves
		/// edit mode, and SwitchEditMode(false) then calls CancelUpdate. When the record is not
		/// updateable it returns true without asking.
		/// </summary>
		private bool CancelEdit()
		{
			bool blnRetValue = true;

			try
			{
				if (mclsPriceLists.IsUpdateable)
				{
					if (IsModified)
					{
						switch (mclsAppSettings.ExHandler.DlgSaveChanges())
						{
							case System.Windows.Forms.DialogResult.Yes:
								blnRetValue = RecordUpdate(ExHandler.enuExHandling.Anyway);
								break;
							case System.Windows.Forms.DialogResult.No:
								blnRetValue = true;
								break;
							default:
								blnRetValue = false;
								break;
						}
					}

					if (blnRetValue)
					{
						if (mclsPriceLists.EditMode == ZallaFen.TableHandler.enuEditModes.emNew)
						{
							FormClear();
						}
						else
						{
							SwitchEditMode(false);
						}
					}
				}

				return blnRetValue;
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
				return blnRetValue;
			}
		}

		/// <summary>
		/// Columns are rebuilt from scratch each time, and every column is added to both gridBand1
		/// and GridView1 so the banded view can show it.
		/// </summary>
		private void SetupGrid()
		{
			try
			{
				//Grid Columns

				gridBand1.Columns.Clear();
				GridView1.Columns.Clear();

				DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gridColumn =
					AppRoutines.GetDefaultColumn("Line", "Zeile", true, 70, false);

				gridColumn.AppearanceCell.Options.UseTextOptions = true;
				gridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;

				gridBand1.Columns.Add(gridColumn);
				GridView1.Columns.Add(gridColumn);

				gridColumn = AppRoutines.GetDefaultColumn("IdSalesRebatGroup", "Rabattgruppe", true, 50, false);
				gridBand1.Columns.Add(gridColumn);
				GridView1.Columns.Add(gridColumn);

				gridColumn = AppRoutines.GetDefaultColumn("IdArticle", "Artikel Nr.", true, 70, false);
				gridBand1.Columns.Add(gridColumn);
				GridView1.Columns.Add(gridColumn);

				gridColumn = AppRoutines.GetDefaultColumn("Description", "Bezeichnung", true, 100, false);
				gridBand1.Columns.Add(gridColumn);
				GridView1.Columns.Add(gridColumn);

				gridColumn = AppRoutines.GetDefaultColumn("RebatKind", "Auswahl", true, 100, true);
				gridBand1.Columns.Add(gridColumn);
				GridView1.Columns.Add(gridColumn);

				gridColumn = AppRoutines.GetDefaultColumn("Amount", "Rab.-%/Nettopreis", true, 70, false);

				gridBand1.Columns.Add(gridColumn);
				GridView1.Columns.Add(gridColumn);

				//Grid Bands

				GridView1.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] { 
																							   gridBand1});


				//Grid Layout
				if (mclsAppSettings.IniValues.ReloadGridLayoutAutomatically)
				{
					// Builds a per-user layout path, e.g.
					// AppPath\Layout\grdPos_frmPriceLists_<UserId>.xml, so each user restores
					// their own column layout.
					string aLayout = AppSettings.AppPath + "\\Layout\\" + this.grdPos.Name + "_" +
						this.grdPos.FindForm().Name.ToString() + "_" + mclsAppSettings.UserId + ".xml";
					
					AppRoutines.RestoreGridLayout(this.grdPos, aLayout, false);
				}
			}
			catch (System.Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Unlike CancelEdit, a new record always counts as changed, and declining the prompt
		/// returns false, so callers abort instead of discarding. It returns true only when nothing
		/// needed saving or the save ran without throwing, since the ThrowException handling sends
		/// failures to the catch.
		/// </summary>
		private bool ChangesUpdated()
		{
			bool blnRetValue = true;

			try
			{
				if (mclsPriceLists.IsUpdateable)
				{
					if ((mclsPriceLists.EditMode == ZallaFen.TableHandler.enuEditModes.emNew) || IsModified) 
					{
						if(mclsAppSettings.ExHandler.DlgSaveChanges() == System.Windows.Forms.DialogResult.Yes)
						{			
							RecordUpdate(ExHandler.enuExHandling.ThrowException);
						}
						else
						{
							blnRetValue = false;
						}
					}
				}
			}
			catch(Exception ex)
			{
				blnRetValue = false;
				mclsAppSettings.ExHandler.ShowException(ex);
			}
			
			return blnRetValue;
		}

		/// <summary>
		/// Copies only the header fields into the text boxes; the detail lines are loaded
		/// separately in RecordDisplay.
		/// </summary>
		private void DatasDisplay()
		{
			try
			{
				this.ptxtId.Text = mclsPriceLists.ID.ToString();
				this.ptxtDescription.Text = mclsPriceLists.Description.ToString();				
			}
			catch(Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}
		
		/// <summary>
		/// Form values are written back to the settings before the components are disposed, as the
		/// counterpart of SetFormValues in the constructor.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			mclsAppSettings.SetIniFormValues(this);

			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}					
			}
			base.Dispose(disposing);
		}
		
		private void PosDelete(int row)
		{
			try
			{
				int arow = -1;

				if (row == -1)
				{
					arow = CurrentRowIndex;
				}
				else
				{
					arow = row;
				}

				if (arow != -1)
				{
					mdtblPos.Rows.RemoveAt(arow);

					PosReNumber();
					mbEditFlag = true;
				}
			}
			catch(Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Opens the detail dialog on one row and, on OK, copies frm.PosDatas back by column index,
		/// so PosDatas must list values in mdtblPos column order. When IsNewRow is true and the
		/// dialog was not confirmed, the finally block removes the placeholder row that PosInsert
		/// added.
		/// </summary>
		private void PosEdit(int row, bool IsNewRow)
		{
			bool blnRemoveRow = false;
			int RowId = -1;
			try
			{
				if (row == -1)
				{
					RowId = CurrentRowIndex;
				}
				else
				{
					RowId = row;
				}

				if (RowId != -1)
				{
					frmPriceLists_Details frm = new frmPriceLists_Details(mclsAppSettings, mclsPriceLists, mdtblPos.Rows[RowId]);
					frm.ShowDialog();

					blnRemoveRow = !frm.OkClicked;
					if (!blnRemoveRow)
					{
						for (int i = 0; i < mdtblPos.Columns.Count; i++)
						{
							mdtblPos.Rows[RowId][i] = frm.PosDatas[i];
						}
						mbEditFlag = true;
					}

					frm.Dispose();

					if (!blnRemoveRow) PosReNumber();
				}
			}
			catch(Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
			finally
			{
				if (IsNewRow)
				{
					if (blnRemoveRow)
					{
						mdtblPos.Rows.RemoveAt(RowId);
					}
				}
			}
		}

		private void PosInsert(int Row)
		{
			try
			{
				DataRow drow = mdtblPos.NewRow();
				drow["IdPriceList"] = mclsPriceLists.ID;
				drow["KindOfRebat"] = 0;
				drow["Amount"] = 0;

				int RowId;
				if (Row == -1)
				{
					mdtblPos.Rows.Add(drow);
					RowId = mdtblPos.Rows.Count - 1;
				}
				else
				{
					mdtblPos.Rows.InsertAt(drow, Row);
					RowId = Row;
				}
				for (int i = 0; i < mdtblPos.Rows.Count; i++)
				{
					mdtblPos.Rows[i]["Line"] = i + 1;
				}
				// Sorting the view by Line keeps the grid order equal to the table order, so grid
				// indexes and mdtblPos indexes line up.
				mdtblPos.DefaultView.Sort="Line ASC";

				CurrentRowIndex = RowId;

				PosEdit(RowId, true);
			}
			catch(Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Line always equals row position plus one; RecordUpdate writes lines in the same way.
		/// </summary>
		private void PosReNumber()
		{
			try
			{
				for(int i=0; i<mdtblPos.Rows.Count; i++)
				{
					mdtblPos.Rows[i]["Line"] = i+1;
				}
			}
			catch(Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}
	
		/// <summary>
		/// Resets to the empty state: the pending update is dropped, IsNothing is set, and the
		/// controls and lines are cleared. txtControlID is left as it was, so Copy, Edit and Delete
		/// can reload that record because IsNothing is now true.
		/// </summary>
		private void FormClear()
		{
			try
			{
				mclsPriceLists.CancelUpdate();
				mclsPriceLists.IsNothing = true;

				this.ptxtId.Text = "";
				this.ptxtDescription.Text = "";
				
				mdtblPos.Rows.Clear();

				FormDisplayTitle();
											
				SwitchEditMode(false);
			}
			catch(Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Example: an existing record described as "Standard" gives "Preisliste [Standard]" in
		/// translation, a new record gives "Preisliste []", and an empty form shows the bare title.
		/// </summary>
		private void FormDisplayTitle()
		{
			string title = mclsAppSettings.Translate("Preisliste");
			if (!mclsPriceLists.IsNothing)
			{
				title += " [";
				if (mclsPriceLists.EditMode != TableHandler.enuEditModes.emNew)
					title += mclsPriceLists.Description.ToString();
				title += "]";
			}
			this.Text = title;
		}	

		#endregion

		#region Record Routines
		/// <summary>
		/// The read always throws on failure so that the catch applies the caller's OnEx handling
		/// and returns false.
		/// </summary>
		public bool ReadAndDisplayRecord(string id, ExHandler.enuExHandling OnEx)
		{
			try
			{
				mclsPriceLists.Read(id, ExHandler.enuExHandling.ThrowException);
				RecordDisplay();
				return true;
			}
			catch(Exception ex)
			{
				mclsAppSettings.ExHandler.HandleException(ex, OnEx);
				return false;
			}
		}

		/// <summary>
		/// The pending edit is resolved first. The typed ID in txtControlID is taken when it is
		/// valid and unused; otherwise the next free ID up to 99999 is used. EditMode is set to
		/// emNew before SwitchEditMode(true) because that call makes ptxtId editable only for new
		/// records. IsModified is reset afterwards because filling the controls counts as a change.
		/// </summary>
		public void RecordAdd()
		{
			try
			{
				if (!CancelEdit()) return;
			
				SwitchEditMode(false);

				mclsPriceLists.Add();

				if ((mclsPriceLists.CheckId(this.txtControlID.Text, ExHandler.enuExHandling.Silent)) &&
					(!mclsPriceLists.Exists(this.txtControlID.Text, ExHandler.enuExHandling.Silent)))
				{
					mclsPriceLists.ID = this.txtControlID.Text;
				}
				else
				{
					mclsPriceLists.ID = mclsPriceLists.NextFreeId(99999);
				}

				RecordDisplay();
				mclsPriceLists.EditMode = TableHandler.enuEditModes.emNew;
				SwitchEditMode(true);
				IsModified = false;
			}
			catch(Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Loads the shown ID if the form is empty, makes sure changes are saved, then copies to
		/// the ID the user enters and opens the copy for editing.
		/// </summary>
		private void RecordCopy()
		{
			try
			{
				if (mclsPriceLists.IsNothing)
				{
					ReadAndDisplayRecord(this.txtControlID.Text, ExHandler.enuExHandling.ThrowException);
				}

				if (this.ChangesUpdated())
				{
					InputBoxResult aInputBoxResult = AppSettings.DialogCopyRecord();
					if (aInputBoxResult.OK)
					{
						string targetId = aInputBoxResult.Text;

						mclsPriceLists.Copy(targetId);
						ReadAndDisplayRecord(targetId, ExHandler.enuExHandling.ThrowException);
						RecordEdit();
					}
				}
			}
			catch(Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Details are deleted before the header inside one transaction, so a failure rolls both
		/// back. Setting aTransaction to null after Commit keeps the catch from rolling back a
		/// committed transaction, and the finally block always detaches the transaction from
		/// mclsPriceLists.
		/// </summary>
		private void RecordDelete()
		{
			System.Data.IDbTransaction aTransaction = null;
			try
			{
				if (mclsPriceLists.IsNothing)
				{
					ReadAndDisplayRecord(this.txtControlID.Text, ExHandler.enuExHandling.ThrowException);
				}

				if (this.ChangesUpdated()) 
				{
					if(mclsAppSettings.ExHandler.DlgDeleteRecord(mclsAppSettings.Translate("Preisliste") + " " + mclsPriceLists.ID.ToString()) == 
						DialogResult.Yes)
					{
						aTransaction = mclsAppSettings.Connection.BeginTransaction();
						mclsPriceLists.Transaction = aTransaction;
						
						mclsPriceLists.Details.DeleteAll();
						mclsPriceLists.Delete(false);

						aTransaction.Commit();
						aTransaction = null;

						FormClear();
					}
				}
			}
			catch(Exception ex)
			{
				if (aTransaction != null) aTransaction.Rollback();
				mclsAppSettings.ExHandler.ShowException(ex);
			}
			finally
			{
				mclsPriceLists.Transaction = null;
			}
		}
		
		/// <summary>
		/// txtControlID holds the ID that navigation and reloads start from; a new, unsaved record
		/// leaves it blank.
		/// </summary>
		private bool RecordDisplay()
		{
			try
			{
				this.ptxtId.Focus();

				if (mclsPriceLists.EditMode == TableHandler.enuEditModes.emNew)
				{
					this.txtControlID.Text = "";
				}
				else
				{
					this.txtControlID.Text = mclsPriceLists.ID.ToString();
				}

				this.txtSuchfeld.Focus();
				FormDisplayTitle();

				DatasDisplay();

				// The old rows are cleared, then mdtblPos is replaced by the freshly queried
				// detail lines and the grid is rebound to that new table.
				mdtblPos.Rows.Clear();
				mdtblPos = mclsPriceLists.Details.Query("", true, ExHandler.enuExHandling.Anyway);
				grdPos.DataSource = mdtblPos;
				
				return true;
			}
			catch(Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
				return false;
			}
			finally
			{
				this.txtSuchfeld.Focus();
			}
		}
	
		/// <summary>
		/// Loads the shown ID if the form is empty; editing only starts when no unsaved changes are
		/// left.
		/// </summary>
		private void RecordEdit()
		{
			try
			{
				if (mclsPriceLists.IsNothing)
				{
					ReadAndDisplayRecord(this.txtControlID.Text, ExHandler.enuExHandling.ThrowException);
				}
				
				if (!this.ChangesUpdated()) return;

				mclsPriceLists.Edit();
				SwitchEditMode(true);
			}
			catch(Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}	
	
		/// <summary>
		/// An empty SelectedID means no choice was made. CancelEdit runs only after a choice, so
		/// cancelling the search leaves an open edit untouched.
		/// </summary>
		private void RecordSearch()
		{
			try
			{
				frmPriceListsSearching frm = new frmPriceListsSearching(mclsAppSettings, false);
				frm.ShowDialog();
				string id = frm.SelectedID;
				frm.Dispose();

				if (id != "")
				{
					if (!CancelEdit()) return;

					ReadAndDisplayRecord(id, ExHandler.enuExHandling.ThrowException);
				}
			}
			catch(Exception Ex)
			{
				mclsAppSettings.ExHandler.ShowException(Ex);
			}
		}

		/// <summary>
		/// For a new record the ID is taken from ptxtId. The header is updated, then all stored
		/// lines are deleted and every row of mdtblPos is re-added with Line = index + 1, all in
		/// one transaction. On failure the transaction is rolled back and EditMode is restored to
		/// its value before the call, so the form stays in the same mode. It returns true only
		/// after Commit.
		/// </summary>
		private bool RecordUpdate(ExHandler.enuExHandling OnEx)
		{
			IDbCommand aCommand = null;
			System.Data.IDbTransaction aTransaction = null;
			TableHandler.enuEditModes existedEditMode =  mclsPriceLists.EditMode;
			bool 
				blnRetValue = false;

			try
			{
				if (mclsPriceLists.EditMode == TableHandler.enuEditModes.emNew)
				{
					mclsPriceLists.ID = this.ptxtId.Text;
				}

				aTransaction = mclsAppSettings.Connection.BeginTransaction();
				aCommand = mclsAppSettings.Connection.CreateCommand();
				aCommand.Transaction = aTransaction;
				mclsPriceLists.Transaction = aTransaction;

				mclsPriceLists.Description = this.ptxtDescription.Text;
					
				mclsPriceLists.Update();

				mclsPriceLists.Details.DeleteAll();

				for (int i=0; i < mdtblPos.Rows.Count; i++)
				{
					mclsPriceLists.Details.Add();
					mclsPriceLists.Details.Line = i + 1;
					mclsPriceLists.Details.dataRow = mdtblPos.Rows[i];
					mclsPriceLists.Details.Update();
				}

				aTransaction.Commit();
				// Stores the saved ID so that navigation and reloads start from this record.
				this.txtControlID.Text = mclsPriceLists.ID.ToString();
				FormDisplayTitle();

				IsModified = false;
				ScreenHandler.ClearModifiedFlag(this);
				blnRetValue = true;
			}
			catch(Exception ex)
			{
				if (aTransaction != null) aTransaction.Rollback();
				mclsPriceLists.EditMode = existedEditMode;
				mclsAppSettings.ExHandler.HandleException(ex, OnEx);
			}
			finally
			{
				if (aCommand != null) aCommand.Cancel();
				mclsPriceLists.Transaction = null;
			}

			return blnRetValue;
		}
	
		/// <summary>
		/// Edit buttons and browse buttons are mutually exclusive, and ptxtId can only be edited
		/// for a new record, so an existing key cannot change. Entering edit mode resets
		/// IsModified; leaving it drops any pending update through CancelUpdate.
		/// </summary>
		private void SwitchEditMode(bool bAllowEdit)
		{
			try
			{
				this.btnCancel.Enabled = bAllowEdit;
				this.btnCheck.Enabled = bAllowEdit;
				this.btnEdit.Enabled = !bAllowEdit;
				this.btnNew.Enabled = !bAllowEdit;
				this.btnNext.Enabled = !bAllowEdit;
				this.btnPrevious.Enabled = !bAllowEdit;
				this.btnSearch.Enabled = !bAllowEdit;
				this.btnDelete.Enabled = !bAllowEdit;
				this.btnAddArticle.Enabled = bAllowEdit;
				
				ScreenHandler.SetEditMode(this.groupControlDatas, bAllowEdit);

				this.mnuDoc_Edit.Enabled = !bAllowEdit;
				this.mnuDoc_Save.Enabled = bAllowEdit;
				this.mnuEdit.Enabled = bAllowEdit;

				ScreenHandler.SetEditMode(this.ptxtId, (bAllowEdit && (mclsPriceLists.EditMode == TableHandler.enuEditModes.emNew)));
				if (bAllowEdit)
				{
					this.ptxtDescription.Focus();
					IsModified = false;
				}
				else
				{
					mclsPriceLists.CancelUpdate();
					this.txtSuchfeld.Focus();
				}
			}
			catch(Exception ex)
			{
				mclsAppSettings.ExHandler.HandleException(ex, ExHandler.enuExHandling.StayOpen);
			}
		}
		#endregion

		#region Windows Generated Stuff Form Designer
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel pnlDatas;
		private System.Windows.Forms.Label lblDescriptionLine1;
		private ZallaFen.Controls.IO.SDTextBox ptxtDescription;
		private DevExpress.XtraGrid.GridControl grdPos;
		private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView GridView1;
		private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBand1;
		private ZallaFen.Controls.IO.SDTextBox ptxtId;
		private System.Windows.Forms.Label lblId;
		private DevExpress.XtraEditors.SimpleButton btnAddArticle;
		private DevExpress.XtraEditors.SimpleButton btnDelete;
		private ZallaFen.Controls.IO.SDTextBox txtControlID;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private ZallaFen.Controls.IO.SDTextBox txtSuchfeld;
		private DevExpress.XtraEditors.SimpleButton btnCheck;
		private DevExpress.XtraEditors.SimpleButton btnNext;
		private DevExpress.XtraEditors.SimpleButton btnPrevious;
		private DevExpress.XtraEditors.SimpleButton btnNew;
		private DevExpress.XtraEditors.SimpleButton btnSearch;
		private DevExpress.XtraEditors.SimpleButton btnEdit;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.Bar bar1;
		private DevExpress.XtraBars.BarSubItem mnuDoc;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_Search;
		private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_New;
		private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_Edit;
		private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_Copy;
		private DevExpress.XtraBars.BarSubItem mnuEdit;
		private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_Delete;
		private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_Preview;
		private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_Print;
		private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_Save;
		private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_Close;
		private DevExpress.XtraBars.BarLargeButtonItem mnuEdit_AddLine;
		private DevExpress.XtraBars.BarLargeButtonItem mnuEdit_InsertLine;
		private DevExpress.XtraBars.BarLargeButtonItem mnuEdit_DeleteLine;
		private DevExpress.XtraEditors.GroupControl groupControlDatas;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPriceLists));
			DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
			this.panel1 = new System.Windows.Forms.Panel();
			this.grdPos = new DevExpress.XtraGrid.GridControl();
			this.GridView1 = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
			this.pnlDatas = new System.Windows.Forms.Panel();
			this.groupControlDatas = new DevExpress.XtraEditors.GroupControl();
			this.lblId = new System.Windows.Forms.Label();
			this.lblDescriptionLine1 = new System.Windows.Forms.Label();
			this.btnAddArticle = new DevExpress.XtraEditors.SimpleButton();
			this.ptxtDescription = new ZallaFen.Controls.IO.SDTextBox();
			this.ptxtId = new ZallaFen.Controls.IO.SDTextBox();
			this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
			this.btnNew = new DevExpress.XtraEditors.SimpleButton();
			this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
			this.btnNext = new DevExpress.XtraEditors.SimpleButton();
			this.txtControlID = new ZallaFen.Controls.IO.SDTextBox();
			this.btnPrevious = new DevExpress.XtraEditors.SimpleButton();
			this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.txtSuchfeld = new ZallaFen.Controls.IO.SDTextBox();
			this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
			this.barManager1 = new DevExpress.XtraBars.BarManager();
			this.bar1 = new DevExpress.XtraBars.Bar();
			this.mnuDoc = new DevExpress.XtraBars.BarSubItem();
			this.mnuDoc_Search = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuDoc_New = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuDoc_Edit = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuDoc_Copy = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuDoc_Delete = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuDoc_Preview = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuDoc_Print = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuDoc_Save = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuDoc_Close = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuEdit = new DevExpress.XtraBars.BarSubItem();
			this.mnuEdit_AddLine = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuEdit_InsertLine = new DevExpress.XtraBars.BarLargeButtonItem();
			this.mnuEdit_DeleteLine = new DevExpress.XtraBars.BarLargeButtonItem();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdPos)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.GridView1)).BeginInit();
			this.pnlDatas.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupControlDatas)).BeginInit();
			this.groupControlDatas.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ptxtDescription.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtId.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtControlID.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSuchfeld.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.Controls.Add(this.grdPos);
			this.panel1.Location = new System.Drawing.Point(0, 24);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(510, 269);
			this.panel1.TabIndex = 6;
			// 
			// grdPos
			// 
			this.grdPos.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdPos.Location = new System.Drawing.Point(0, 0);
			this.grdPos.MainView = this.GridView1;
			this.grdPos.Name = "grdPos";
			this.grdPos.Size = new System.Drawing.Size(510, 269);
			this.grdPos.TabIndex = 3;
			this.grdPos.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridView1});
			this.grdPos.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmPriceLists_KeyDown);
			this.grdPos.DoubleClick += new System.EventHandler(this.grdPos_DoubleClick);
			// 
			// GridView1
			// 
			this.GridView1.ActiveFilterEnabled = false;
			this.GridView1.GridControl = this.grdPos;
			this.GridView1.Name = "GridView1";
			this.GridView1.OptionsFilter.UseNewCustomFilterDialog = true;
			this.GridView1.OptionsMenu.EnableColumnMenu = false;
			this.GridView1.OptionsMenu.EnableGroupPanelMenu = false;
			this.GridView1.OptionsView.ShowBands = false;
			this.GridView1.OptionsView.ShowGroupPanel = false;
			// 
			// pnlDatas
			// 
			this.pnlDatas.Controls.Add(this.groupControlDatas);
			this.pnlDatas.Controls.Add(this.btnDelete);
			this.pnlDatas.Controls.Add(this.btnNew);
			this.pnlDatas.Controls.Add(this.btnEdit);
			this.pnlDatas.Controls.Add(this.btnNext);
			this.pnlDatas.Controls.Add(this.txtControlID);
			this.pnlDatas.Controls.Add(this.btnPrevious);
			this.pnlDatas.Controls.Add(this.btnSearch);
			this.pnlDatas.Controls.Add(this.labelControl1);
			this.pnlDatas.Controls.Add(this.txtSuchfeld);
			this.pnlDatas.Controls.Add(this.btnCheck);
			this.pnlDatas.Controls.Add(this.btnCancel);
			this.pnlDatas.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlDatas.Location = new System.Drawing.Point(0, 292);
			this.pnlDatas.Name = "pnlDatas";
			this.pnlDatas.Size = new System.Drawing.Size(510, 113);
			this.pnlDatas.TabIndex = 1;
			// 
			// groupControlDatas
			// 
			this.groupControlDatas.AppearanceCaption.Options.UseFont = true;
			this.groupControlDatas.Controls.Add(this.ptxtDescription);
			this.groupControlDatas.Controls.Add(this.lblId);
			this.groupControlDatas.Controls.Add(this.lblDescriptionLine1);
			this.groupControlDatas.Controls.Add(this.btnAddArticle);
			this.groupControlDatas.Controls.Add(this.ptxtId);
			this.groupControlDatas.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupControlDatas.Location = new System.Drawing.Point(0, 0);
			this.groupControlDatas.Name = "groupControlDatas";
			this.groupControlDatas.Size = new System.Drawing.Size(510, 61);
			this.groupControlDatas.TabIndex = 892;
			this.groupControlDatas.Text = "Daten";
			// 
			// lblId
			// 
			this.lblId.Location = new System.Drawing.Point(8, 31);
			this.lblId.Name = "lblId";
			this.lblId.Size = new System.Drawing.Size(27, 17);
			this.lblId.TabIndex = 25;
			this.lblId.Text = "ID";
			this.lblId.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblDescriptionLine1
			// 
			this.lblDescriptionLine1.Location = new System.Drawing.Point(164, 31);
			this.lblDescriptionLine1.Name = "lblDescriptionLine1";
			this.lblDescriptionLine1.Size = new System.Drawing.Size(86, 17);
			this.lblDescriptionLine1.TabIndex = 14;
			this.lblDescriptionLine1.Text = "Beschreibung";
			this.lblDescriptionLine1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnAddArticle
			// 
			this.btnAddArticle.Image = ((System.Drawing.Image)(resources.GetObject("btnAddArticle.Image")));
			this.btnAddArticle.Location = new System.Drawing.Point(474, 30);
			this.btnAddArticle.Name = "btnAddArticle";
            this.btnAddArticle.Size = new System.Drawing.Size(24, 23);
            toolTipTitleItem1.Text = "Artikel anfügen";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.btnAddArticle.SuperTip = superToolTip1;
			this.btnAddArticle.TabIndex = 26;
			this.btnAddArticle.Visible = false;
			this.btnAddArticle.Click += new System.EventHandler(this.btnAddArticle_Click);
			// 
			// ptxtDescription
			// 
			this.ptxtDescription.DataField = "Description";
			this.ptxtDescription.Location = new System.Drawing.Point(249, 30);
			this.ptxtDescription.MaxLength = 40;
			this.ptxtDescription.Name = "ptxtDescription";
			this.ptxtDescription.Properties.Appearance.Options.UseFont = true;
			this.ptxtDescription.Properties.MaxLength = 40;
			this.ptxtDescription.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtDescription.Size = new System.Drawing.Size(203, 21);
			this.ptxtDescription.TabIndex = 2;
			this.ptxtDescription.TypeCode = 0;
			// 
			// ptxtId
			// 
			this.ptxtId.DataField = "ID";
			this.ptxtId.Location = new System.Drawing.Point(41, 30);
			this.ptxtId.MaxLength = 15;
			this.ptxtId.Name = "ptxtId";
			this.ptxtId.Properties.Appearance.Options.UseFont = true;
			this.ptxtId.Properties.MaxLength = 15;
			this.ptxtId.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtId.Size = new System.Drawing.Size(98, 21);
			this.ptxtId.TabIndex = 1;
			this.ptxtId.TypeCode = 0;
			// 
			// btnDelete
			// 
			this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnDelete.Location = new System.Drawing.Point(361, 66);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem2.Text = "Löschen";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.btnDelete.SuperTip = superToolTip2;
			this.btnDelete.TabIndex = 891;
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnNew
			// 
			this.btnNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnNew.Location = new System.Drawing.Point(269, 66);
			this.btnNew.Name = "btnNew";
			this.btnNew.Size = new System.Drawing.Size(40, 40);
           toolTipTitleItem3.Text = "Neu";
           superToolTip3.Items.Add(toolTipTitleItem3);
            this.btnNew.SuperTip = superToolTip3;
			this.btnNew.TabIndex = 885;
			this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
			// 
			// btnEdit
			// 
			this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnEdit.Location = new System.Drawing.Point(315, 66);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem4.Text = "Bearbeiten";
            superToolTip4.Items.Add(toolTipTitleItem4);
            this.btnEdit.SuperTip = superToolTip4;
			this.btnEdit.TabIndex = 884;
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			// 
			// btnNext
			// 
			this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnNext.Location = new System.Drawing.Point(203, 66);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem5.Text = "nächster Datensatz";
            superToolTip5.Items.Add(toolTipTitleItem5);
            this.btnNext.SuperTip = superToolTip5;
			this.btnNext.TabIndex = 887;
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// txtControlID
			// 
			this.txtControlID.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.txtControlID.DataField = "";
			this.txtControlID.Location = new System.Drawing.Point(77, 66);
			this.txtControlID.MaxLength = 0;
			this.txtControlID.Name = "txtControlID";
			this.txtControlID.Properties.NullValuePromptAlwaysVisible = false;
			this.txtControlID.Size = new System.Drawing.Size(11, 20);
			this.txtControlID.TabIndex = 890;
			this.txtControlID.TypeCode = 0;
			this.txtControlID.Visible = false;
			// 
			// btnPrevious
			// 
			this.btnPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnPrevious.Location = new System.Drawing.Point(111, 66);
			this.btnPrevious.Name = "btnPrevious";
			this.btnPrevious.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem6.Text = "vorheriger Datensatz";
            superToolTip6.Items.Add(toolTipTitleItem6);
            this.btnPrevious.SuperTip = superToolTip6;
			this.btnPrevious.TabIndex = 886;
			this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
			// 
			// btnSearch
			// 
			this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnSearch.Location = new System.Drawing.Point(157, 66);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem7.Text = "Suchen";
            superToolTip7.Items.Add(toolTipTitleItem7);
            this.btnSearch.SuperTip = superToolTip7;
			this.btnSearch.TabIndex = 881;
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
			// 
			// labelControl1
			// 
			this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.labelControl1.Appearance.Options.UseFont = true;
			this.labelControl1.Location = new System.Drawing.Point(12, 68);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(62, 14);
			this.labelControl1.TabIndex = 889;
			this.labelControl1.Text = "Suchbegriff";
			// 
			// txtSuchfeld
			// 
			this.txtSuchfeld.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.txtSuchfeld.DataField = "";
			this.txtSuchfeld.Location = new System.Drawing.Point(7, 85);
			this.txtSuchfeld.MaxLength = 0;
			this.txtSuchfeld.Name = "txtSuchfeld";
			this.txtSuchfeld.Properties.Appearance.Options.UseFont = true;
			this.txtSuchfeld.Properties.NullValuePromptAlwaysVisible = false;
			this.txtSuchfeld.Size = new System.Drawing.Size(90, 21);
			this.txtSuchfeld.TabIndex = 1;
			this.txtSuchfeld.TypeCode = 0;
			this.txtSuchfeld.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSuchfeld_KeyPress);
			// 
			// btnCheck
			// 
			this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCheck.Location = new System.Drawing.Point(415, 66);
			this.btnCheck.Name = "btnCheck";
			this.btnCheck.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem8.Text = "Übernehmen";
            superToolTip8.Items.Add(toolTipTitleItem8);
            this.btnCheck.SuperTip = superToolTip8;
			this.btnCheck.TabIndex = 888;
			this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.Location = new System.Drawing.Point(461, 66);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem9.Text = "Abbrechen";
            superToolTip9.Items.Add(toolTipTitleItem9);
            this.btnCancel.SuperTip = superToolTip9;
			this.btnCancel.TabIndex = 882;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// gridBand1
			// 
            this.gridBand1.Caption = "Preislisten";
			this.gridBand1.Name = "gridBand1";
			this.gridBand1.OptionsBand.ShowCaption = false;
			this.gridBand1.Width = 548;
			// 
			// barManager1
			// 
			this.barManager1.AllowCustomization = false;
			this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
			this.barManager1.DockControls.Add(this.barDockControlTop);
			this.barManager1.DockControls.Add(this.barDockControlBottom);
			this.barManager1.DockControls.Add(this.barDockControlLeft);
			this.barManager1.DockControls.Add(this.barDockControlRight);
			this.barManager1.Form = this;
			this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.mnuDoc,
            this.mnuEdit,
            this.mnuDoc_Search,
            this.mnuDoc_New,
            this.mnuDoc_Edit,
            this.mnuDoc_Copy,
            this.mnuDoc_Delete,
            this.mnuDoc_Preview,
            this.mnuDoc_Print,
            this.mnuDoc_Save,
            this.mnuDoc_Close,
            this.mnuEdit_AddLine,
            this.mnuEdit_InsertLine,
            this.mnuEdit_DeleteLine});
			this.barManager1.MaxItemId = 14;
			// 
			// bar1
			// 
			this.bar1.Appearance.Options.UseFont = true;
			this.bar1.BarName = "Tools";
			this.bar1.DockCol = 0;
			this.bar1.DockRow = 0;
			this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit)});
			this.bar1.OptionsBar.AllowQuickCustomization = false;
			this.bar1.OptionsBar.DisableClose = true;
			this.bar1.OptionsBar.DisableCustomization = true;
			this.bar1.OptionsBar.DrawDragBorder = false;
			this.bar1.OptionsBar.UseWholeRow = true;
			this.bar1.Text = "Main";
			// 
			// mnuDoc
			// 
			this.mnuDoc.Caption = "Datensatz";
			this.mnuDoc.Id = 0;
			this.mnuDoc.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Search),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_New),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Edit),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Copy, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Delete),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, false, this.mnuDoc_Preview, true),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, false, this.mnuDoc_Print, false),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Save, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Close, true)});
			this.mnuDoc.Name = "mnuDoc";
			// 
			// mnuDoc_Search
			// 
			this.mnuDoc_Search.Appearance.Options.UseFont = true;
			this.mnuDoc_Search.Caption = "Suchen";
			this.mnuDoc_Search.Id = 2;
			this.mnuDoc_Search.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.F | System.Windows.Forms.Keys.Control));
			this.mnuDoc_Search.Name = "mnuDoc_Search";
			this.mnuDoc_Search.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Search_Click);
			// 
			// mnuDoc_New
			// 
            this.mnuDoc_New.Appearance.Options.UseFont = true;
			this.mnuDoc_New.Caption = "Neu";
			this.mnuDoc_New.Id = 3;
			this.mnuDoc_New.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.N | System.Windows.Forms.Keys.Control));
			this.mnuDoc_New.Name = "mnuDoc_New";
			this.mnuDoc_New.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_New_Click);
			// 
			// mnuDoc_Edit
			// 
			this.mnuDoc_Edit.Appearance.Options.UseFont = true;
			this.mnuDoc_Edit.Caption = "Bearbeiten";
			this.mnuDoc_Edit.Id = 4;
			this.mnuDoc_Edit.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.E | System.Windows.Forms.Keys.Control));
			this.mnuDoc_Edit.Name = "mnuDoc_Edit";
			this.mnuDoc_Edit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Edit_Click);
			// 
			// mnuDoc_Copy
			// 
			this.mnuDoc_Copy.Appearance.Options.UseFont = true;
			this.mnuDoc_Copy.Caption = "Kopieren";
			this.mnuDoc_Copy.Id = 5;
			this.mnuDoc_Copy.Name = "mnuDoc_Copy";
			this.mnuDoc_Copy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Copy_Click);
			// 
			// mnuDoc_Delete
			// 
			this.mnuDoc_Delete.Appearance.Options.UseFont = true;
			this.mnuDoc_Delete.Caption = "Löschen";
			this.mnuDoc_Delete.Id = 6;
			this.mnuDoc_Delete.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.D | System.Windows.Forms.Keys.Control));
			this.mnuDoc_Delete.Name = "mnuDoc_Delete";
			this.mnuDoc_Delete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Delete_Click);
			// 
			// mnuDoc_Preview
			// 
            this.mnuDoc_Preview.Appearance.Options.UseFont = true;
			this.mnuDoc_Preview.Caption = "Seitenvorschau";
			this.mnuDoc_Preview.Id = 7;
			this.mnuDoc_Preview.Name = "mnuDoc_Preview";
			this.mnuDoc_Preview.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Preview_Click);
			// 
			// mnuDoc_Print
			// 
			this.mnuDoc_Print.Appearance.Options.UseFont = true;
			this.mnuDoc_Print.Caption = "Drucken";
			this.mnuDoc_Print.Id = 8;
			this.mnuDoc_Print.Name = "mnuDoc_Print";
			this.mnuDoc_Print.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Print_Click);
			// 
			// mnuDoc_Save
			// 
			this.mnuDoc_Save.Appearance.Options.UseFont = true;
			this.mnuDoc_Save.Caption = "Speichern";
			this.mnuDoc_Save.Id = 9;
			this.mnuDoc_Save.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control));
			this.mnuDoc_Save.Name = "mnuDoc_Save";
			this.mnuDoc_Save.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Save_Click);
			// 
			// mnuDoc_Close
			// 
            this.mnuDoc_Close.Appearance.Options.UseFont = true;
			this.mnuDoc_Close.Caption = "Schliessen";
			this.mnuDoc_Close.Id = 10;
			this.mnuDoc_Close.Name = "mnuDoc_Close";
			this.mnuDoc_Close.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Close_Click);
			// 
			// mnuEdit
			// 
			this.mnuEdit.Appearance.Options.UseFont = true;
			this.mnuEdit.Caption = "Bearbeiten";
			this.mnuEdit.Id = 1;
			this.mnuEdit.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_AddLine),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_InsertLine),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuEdit_DeleteLine, true)});
			this.mnuEdit.Name = "mnuEdit";
			// 
			// mnuEdit_AddLine
			// 
            this.mnuEdit_AddLine.Appearance.Options.UseFont = true;
			this.mnuEdit_AddLine.Caption = "Zeile anfügen";
			this.mnuEdit_AddLine.Id = 11;
			this.mnuEdit_AddLine.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.A | System.Windows.Forms.Keys.Control));
			this.mnuEdit_AddLine.Name = "mnuEdit_AddLine";
			this.mnuEdit_AddLine.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_AddLine_Click);
			// 
			// mnuEdit_InsertLine
			// 
            this.mnuEdit_InsertLine.Appearance.Options.UseFont = true;
			this.mnuEdit_InsertLine.Caption = "Zeile einfügen";
			this.mnuEdit_InsertLine.Id = 12;
			this.mnuEdit_InsertLine.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.A | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Control));
			this.mnuEdit_InsertLine.Name = "mnuEdit_InsertLine";
			this.mnuEdit_InsertLine.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_InsertLine_Click);
			// 
			// mnuEdit_DeleteLine
			// 
            this.mnuEdit_DeleteLine.Appearance.Options.UseFont = true;
			this.mnuEdit_DeleteLine.Caption = "Zeile entfernen";
			this.mnuEdit_DeleteLine.Id = 13;
			this.mnuEdit_DeleteLine.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.MButton | System.Windows.Forms.Keys.Back | System.Windows.Forms.Keys.Space | System.Windows.Forms.Keys.Control));
			this.mnuEdit_DeleteLine.Name = "mnuEdit_DeleteLine";
			this.mnuEdit_DeleteLine.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuEdit_DeleteLine_Click);
			// 
			// frmPriceLists
			// 
			this.ClientSize = new System.Drawing.Size(510, 405);
			this.Controls.Add(this.pnlDatas);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.KeyPreview = true;
			this.Name = "frmPriceLists";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Preisliste";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmPriceLists_Closing);
			this.Load += new System.EventHandler(this.frmPriceLists_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmPriceLists_HelpRequested);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmPriceLists_KeyDown);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdPos)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
			this.pnlDatas.ResumeLayout(false);
			this.pnlDatas.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupControlDatas)).EndInit();
			this.groupControlDatas.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ptxtDescription.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtId.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtControlID.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSuchfeld.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// The order matters: SetupGrid builds the columns, mdtblPos must exist before FormClear
		/// clears its rows, and SwitchEditMode(false) starts the form in browse mode.
		/// </summary>
		private void frmPriceLists_Load(object sender, System.EventArgs e)
		{
			try
			{
				//Check DemoLicence
				if (!mclsAppSettings.DemoLicenceHandler("Preislisten"))
				{
					Close();
				}

				SetupGrid();
				this.grdPos.ContextMenuStrip = mclsAppSettings.ContextMenue("GridStandard", false, false, true);

				mdtblPos = new DataTable();

				// Copies name, type and default of each detail schema column so that new rows from
				// PosInsert get the same defaults; an extra Description column is added for
				// display.
				foreach (DataColumn dcolumn in mclsPriceLists.Details.DataSchema.Columns)
				{
					DataColumn dcolumn2 = new DataColumn(dcolumn.ColumnName, dcolumn.DataType);
					dcolumn2.DefaultValue = dcolumn.DefaultValue;
					mdtblPos.Columns.Add(dcolumn2);

				}
				mdtblPos.Columns.Add(new DataColumn("Description", System.Type.GetType("System.String")));

				FormClear();		

				SwitchEditMode(false);

				mclsAppSettings.IndivAfterOpen(this, true);
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Every keypress first resolves a pending edit; if the user keeps editing, the handler
		/// stops and the key is left unhandled. Enter (character 13) opens the search prefilled
		/// with the typed text and loads the chosen record.
		/// </summary>
		private void txtSuchfeld_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			try
			{
				if (!CancelEdit()) return;

				if (e.KeyChar == 13)
				{
					frmPriceListsSearching frm = new frmPriceListsSearching(mclsAppSettings, true);
					frm.msDefaultValue = this.txtSuchfeld.Text;
					frm.ShowDialog();
					string id = frm.SelectedID;
					frm.Dispose();
                    if (!String.IsNullOrEmpty(id))
					{
						if (!CancelEdit()) return;
						
						ReadAndDisplayRecord(id, ExHandler.enuExHandling.ThrowException);
					}

					e.Handled = true;				
				}
			}
			catch(Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}
		
		private void btnAddArticle_Click(object sender, System.EventArgs e)
		{
			PosInsert(-1);
		}

		private void btnExit_Click(object sender, System.EventArgs e)
		{
			Close();			
		}

		/// <summary>
		/// Moves relative to the ID in txtControlID. When there is no further record, focus returns
		/// to the search field.
		/// </summary>
		private void btnNext_Click(object sender, System.EventArgs e)
		{
			if (mclsPriceLists.MoveNext(this.txtControlID.Text, ExHandler.enuExHandling.Anyway))
			{
				RecordDisplay();
			}
			else
			{
				this.txtSuchfeld.Focus();
			}
		}

		private void btnSearch_Click(object sender, System.EventArgs e)
		{
			RecordSearch();
		}

		private void btnPrevious_Click(object sender, System.EventArgs e)
		{
			if (mclsPriceLists.MovePrevious(this.txtControlID.Text, ExHandler.enuExHandling.Anyway))
			{
				RecordDisplay();
			}
			else
			{
				this.txtSuchfeld.Focus();
			}
		}

		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			RecordDelete();
		}

		private void btnEdit_Click(object sender, System.EventArgs e)
		{
			RecordEdit();
		}

		private void btnNew_Click(object sender, System.EventArgs e)
		{
			RecordAdd();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			CancelEdit();
		}

		/// <summary>
		/// After a successful save IsModified is false, so CancelEdit leaves edit mode without a
		/// prompt; if the save failed, the save prompt appears.
		/// </summary>
		private void btnCheck_Click(object sender, System.EventArgs e)
		{
			RecordUpdate(ExHandler.enuExHandling.Anyway);
			CancelEdit();
		}

		/// <summary>
		/// Inserts above the selected row and does nothing when no row is selected.
		/// </summary>
		private void InsertLine()
		{
			if (CurrentRowIndex >= 0)
			{
				PosInsert(CurrentRowIndex);
			}
		}
		#region Form Control-Events
		/// <summary>
		/// Closing is cancelled when the user chooses to keep editing.
		/// </summary>
		private void frmPriceLists_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			e.Cancel = !CancelEdit();
		}

		/// <summary>
		/// Escape, Ctrl+F, Tab and Return are handled in both modes. The shortcuts below the
		/// IsUpdateable check work only while editing.
		/// </summary>
		private void frmPriceLists_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				//Codes:Keys.KeyCode Returns a Keys that represents the key code for this KeyEventArgs.
				if (e.KeyCode == Keys.Escape)
				{
					e.Handled = true;
					if (mclsPriceLists.IsUpdateable)
					{
						CancelEdit();
					}
					else
					{
  						// Outside edit mode Escape clears the lines and closes the form.
  						mdtblPos.Rows.Clear();
						Close();

					}
					return;
				}

				if (e.Control && (e.KeyCode == Keys.F))
				{
					if (mclsPriceLists.IsUpdateable)
					{
						FilterSearch(this.grdPos);
						e.Handled = true;
					}
				}

				if (e.KeyCode == Keys.Tab)
				{
					if (this.grdPos.Focused)
					{
						e.Handled = true;
						// Tab moves focus out of the grid to the next control instead of moving
						// between cells.
						SelectNextControl(this.grdPos, true, true, false, true);
					}
				}
			
				if (e.KeyCode == Keys.Return)
				{
					if (this.grdPos.Focused)
					{
						e.Handled = true;
						PosEdit(-1, false);
					}
				}

				if (!mclsPriceLists.IsUpdateable) return;

				if (e.Control && (e.KeyCode == Keys.S))
				{
					e.Handled = true;
					RecordUpdate(ExHandler.enuExHandling.Anyway);
				}
				
				// Ctrl+Shift+A is tested before Ctrl+A because the Ctrl+A test also matches when
				// Shift is held; the return stops it from appending a line as well.
				if (e.Control && e.Shift && (e.KeyCode == Keys.A)) // Zeile einfügen
				{
					e.Handled = true;
					InsertLine();
					return;
				}
				
				if (e.Control && (e.KeyCode == Keys.A)) // Zeile anhängen
				{
					e.Handled = true;
					PosInsert(-1);
					return;
				}
			
				// Plain A and Delete act only while the grid has focus, so typing in text boxes is
				// unaffected.
				if (!this.grdPos.Focused) return;

				if (e.KeyCode == Keys.A) // Zeile anhängen
				{
					e.Handled = true;
					PosInsert(-1);
				}

				if (e.KeyCode == Keys.Delete)
				{
					e.Handled = true;
					PosDelete(-1);
				}
			}
			catch
			{}
		}

		private void frmPriceLists_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			AppRoutines.DisplayHelp(this, "preislisten.htm");
			hlpevent.Handled = true;
		}

		/// <summary>
		/// Opens the selected line in the detail dialog; double-clicking with no selected row does
		/// nothing.
		/// </summary>
		private void grdPos_DoubleClick(object sender, System.EventArgs e)
		{
			if (CurrentRowIndex >= 0)
			{
				PosEdit(-1, false);
			}
		}

		private void mnuDoc_New_Click(object sender, System.EventArgs e)
		{
			RecordAdd();
		}
		
		private void mnuEdit_DeleteLine_Click(object sender, System.EventArgs e)
		{
			PosDelete(-1);
		}

		private void mnuDoc_Preview_Click(object sender, System.EventArgs e)
		{
		}

		private void mnuDoc_Print_Click(object sender, System.EventArgs e)
		{
			
		}

		private void mnuDoc_Search_Click(object sender, System.EventArgs e)
		{
			SearchRecordOrGrid();
		}

		/// <summary>
		/// While editing, Search filters the grid lines; in browse mode it opens the record search.
		/// </summary>
		private void SearchRecordOrGrid()
		{
			if (!mclsPriceLists.IsUpdateable)
			{
				RecordSearch();
			}
			else
			{
				FilterSearch(this.grdPos);
			}
		}

		private void mnuEdit_AddLine_Click(object sender, System.EventArgs e)
		{
			PosInsert(-1);
		}

		private void mnuEdit_InsertLine_Click(object sender, System.EventArgs e)
		{
			InsertLine();
		}

		private void mnuDoc_Save_Click(object sender, System.EventArgs e)
		{
			RecordUpdate(ExHandler.enuExHandling.Anyway);
		}

		private void mnuDoc_Edit_Click(object sender, System.EventArgs e)
		{
			RecordEdit();
		}

		private void mnuDoc_Copy_Click(object sender, System.EventArgs e)
		{
			RecordCopy();
		}

		private void mnuDoc_Delete_Click(object sender, System.EventArgs e)
		{
			RecordDelete();
		}

		private void mnuDoc_Close_Click(object sender, System.EventArgs e)
		{
			Close();
		}
		#endregion		
	}
}
