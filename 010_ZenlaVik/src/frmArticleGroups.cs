/*
 * Maintains a two-level hierarchy of article groups: the left list shows main groups and the right
 * list shows the sub groups of the selected main group. One table object, mclsGroups, holds
 * whichever record was read last, and every action reads into it, changes it and calls Update.
 * Adding and editing go through a modal frmArticleGroups_Details dialog, whose table object then
 * replaces mclsGroups. After each change the lists are rebuilt by FillListItems or
 * RecordReadAndDisplay, which re-read the selected main group so that the sub list follows it.
 * Escape, Return and Ctrl+F trigger the same actions as the buttons.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;


namespace ZenlaVik
{
	/// <summary>
	/// Maintenance of article main groups and their sub groups.
	/// </summary>
	public class frmArticleGroups : DevExpress.XtraEditors.XtraForm
	{
		#region Private Data
			/// <summary>
			/// Shared settings object; supplies the connection, the exception handler and the form
			/// setup and restore calls used below.
			/// </summary>
			private AppSettings mclsAppSettings;
			/// <summary>
			/// Holds the record read last. After an add or edit it is replaced by the dialog's
			/// table object, so later calls work on that object.
			/// </summary>
			private ZenlaVik.Tables.Articles_Groups mclsGroups;

			private const int cbtnNew = 0;
			private const int cbtnEdit = 1;
			private const int cbtnDelete = 2;
			private const int cbtnOk = 3;
			private const int cbtnCancel = 4;
		#endregion

		#region Constructors / Destructors
			public frmArticleGroups(AppSettings clsAppSettings)
			{
				//
				// Required for Windows Form Designer support
				//
				
				mclsAppSettings = clsAppSettings;
				// Runs before the controls exist; SetupForm runs only after InitializeComponent
				// has created them.
				mclsAppSettings.SetFormValues(this);
				InitializeComponent();
				
				mclsAppSettings.SetupForm(this);
				mclsGroups = new ZenlaVik.Tables.Articles_Groups(clsAppSettings.Connection);
			}
		#endregion

		#region Private Properties
			private bool IsModified
			{
				get
				{
					return(ZallaFen.ScreenHandler.IsModified(this));
				}
			}
		#endregion

		#region Protected Methods
			protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
			{
				return new ZallaFen.XtraFormPainter(this, this.LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
			}
		#endregion


		#region Private Methods
			/// <summary>
			/// Returns true when the form may leave edit mode or close. If the record is not
			/// updateable, nothing happens and the result stays true.
			/// </summary>
			private bool CancelEdit()
			{
				bool CancelEdit = true;

				try
				{

					if(mclsGroups.IsUpdateable == true)
					{
						if(this.IsModified == true)
						{
							// Yes saves and succeeds only if the save did. No discards the
							// changes. Any other answer returns false, so the caller keeps the
							// edit open.
							switch (mclsAppSettings.ExHandler.DlgSaveChanges())
							{
								case(DialogResult.Yes):
									CancelEdit = this.RecordUpdate();
									break;
								case(DialogResult.No):
									CancelEdit = true;
									break;
								default:
									CancelEdit = false;
									break;
							}
						}

						// Pending changes are dropped and the panel is locked again only once
						// cancelling has been allowed.
						if(CancelEdit == true)
						{
							mclsGroups.CancelUpdate();
							this.SwitchEditMode(false);
						}
					}

					return CancelEdit;
				}
				catch(Exception excException)
				{
					mclsAppSettings.ExHandler.ShowException (excException);
					return CancelEdit;
				}
			}

			protected override void Dispose( bool disposing )
			{
				// Window values are stored before the components are disposed.
				mclsAppSettings.SetIniFormValues(this);

				if( disposing )
				{
					if(components != null)
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}
		
			private void FillListItems()
			{
				this.FillListItems(null);
			}

			private void FillListItems(object selectId)
			{
				try
				{
					// Only main groups go into this list; sub groups are filled per main group in
					// RecordDisplay.
					mclsGroups.FillListControlOnlyMain(lstItems, null);
			
					if(lstItems.Items.Count > 0)
					{
						// A null id selects the first item. Otherwise ListBoxLocate selects the
						// item for that id, such as the ID just saved.
						if(selectId == null)
							lstItems.SelectedIndex = 0;
						else
							ZallaFen.ScreenHandler.ListBoxLocate (lstItems, selectId);

						// The selection was set in code, and the list's change handler reads only
						// while the list has focus, so the read is done here explicitly.
						RecordReadAndDisplay(ZallaFen.ExHandler.enuExHandling.ExceptionResumeNext);
					}
				}
				catch (Exception excException)
				{
					mclsAppSettings.ExHandler.ShowException (excException);
				}
			}

			/// <summary>
			/// With boMainGroup false, a sub group is added under the currently selected main
			/// group.
			/// </summary>
			private void RecordAdd(bool boMainGroup)
			{
				try
				{
					DialogResult dlgResult;
					frmArticleGroups_Details frm = new frmArticleGroups_Details(this.mclsAppSettings, null);

					if(boMainGroup == false)
					{
						// Ties the new sub group to the selected main group's value. A null
						// SelectedValue throws here and is reported by the catch.
						frm.mclsGroups.Grouping = lstItems.SelectedValue.ToString();
						frm.bIsSubGroup = true;
					}

					dlgResult = frm.ShowDialog();

					if(frm.mbOkClicked == true)
					{
						// The dialog's object becomes this form's record, so the saved values and
						// the new ID come from it.
						frm.mclsGroups.EditMode = ZallaFen.TableHandler.enuEditModes.eAdd;
						this.mclsGroups = frm.mclsGroups;
						mclsGroups.Update();
						frm.Dispose();
					}

					// A new sub group refreshes the sub list of the current main group. A new main
					// group refills the main list and selects the saved ID.
					if(boMainGroup == false)
						this.RecordReadAndDisplay(ZallaFen.ExHandler.enuExHandling.ExceptionParentDlg);
					else
                        this.FillListItems(mclsGroups.ID);

				}
				catch (Exception excException)
				{
					mclsAppSettings.ExHandler.ShowException (excException);
				}
			}

			private void RecordDelete()
			{
				try
				{
					// Delete acts on the record read last, normally the selected main group. Only
					// when it reports success are the sub groups belonging to that main group's
					// value removed.
					if(this.lstItems.SelectedValue != null)
					{
						if(mclsGroups.Delete(true) == true)
						{
							mclsGroups.DeleteSubs(this.lstItems.SelectedValue.ToString());
						}
						// Refilled without an id, so the first main group is selected afterwards.
						this.FillListItems();
					}
				}
				catch (Exception excException)
				{
					mclsAppSettings.ExHandler.ShowException (excException);
				}
			}

			private void RecordDisplay()
			{
				try
				{
					// Sub list is filtered by the selected main group's value, then the record's
					// fields are written into pnlDatas.
					mclsGroups.FillListControlOnlySub(this.listSubItems, lstItems.SelectedValue.ToString(), null, "Description");
					mclsGroups.DisplayAtControl((Control) (pnlDatas));
				}
				catch (Exception excException)
				{
					mclsAppSettings.ExHandler.ShowException (excException);
				}
			}

			/// <summary>
			/// Reads the selected main or sub record into mclsGroups and hands that object to the
			/// details dialog. An empty sub list or no main selection does nothing.
			/// </summary>
			private void RecordEdit(bool boMainGroup)
			{
				try
				{
					if(boMainGroup == false)
					{
						if(listSubItems.ItemCount > 0)
						{
							if(mclsGroups.Read(listSubItems.SelectedValue.ToString(), ZallaFen.ExHandler.enuExHandling.ExceptionResumeNext) == true)
							{
								DialogResult dlgResult;
								frmArticleGroups_Details frm = new frmArticleGroups_Details(mclsAppSettings, mclsGroups);

								frm.bIsSubGroup = !boMainGroup;		
								dlgResult = frm.ShowDialog();

								if(frm.mbOkClicked == true)
								{
									// Switches the record into edit mode, then adopts the dialog's
									// object and saves it.
									mclsGroups.Edit();
									this.mclsGroups = frm.mclsGroups;
									mclsGroups.Update();
									frm.Dispose();
									// Re-reading the main group replaces the sub group record in
									// mclsGroups and rebuilds the sub list.
									this.RecordReadAndDisplay(ZallaFen.ExHandler.enuExHandling.ExceptionParentDlg);
								}
							}
						}
					}
					else
					{
						if(lstItems.SelectedValue != null)
						{
							if(mclsGroups.Read(lstItems.SelectedValue.ToString(), ZallaFen.ExHandler.enuExHandling.ExceptionResumeNext) == true)
							{
								DialogResult dlgResult;
								frmArticleGroups_Details frm = new frmArticleGroups_Details(mclsAppSettings, mclsGroups);

								frm.bIsSubGroup = !boMainGroup;		
								dlgResult = frm.ShowDialog();

								if(frm.mbOkClicked == true)
								{
									mclsGroups.Edit();
									this.mclsGroups = frm.mclsGroups;
									mclsGroups.Update();
									frm.Dispose();
									// No id is passed, so the selection returns to the first main
									// group.
									this.FillListItems();
								}
							}
						}
					}
				}
				catch (Exception excException)
				{
					mclsAppSettings.ExHandler.ShowException (excException);
				}
			}

			/// <summary>
			/// iOnEx applies only to exceptions reaching this catch, such as a null SelectedValue.
			/// Read itself always uses ExceptionShow.
			/// </summary>
			private bool RecordReadAndDisplay(ZallaFen.ExHandler.enuExHandling iOnEx)
			{
				try
				{
                    mclsGroups.Read((lstItems.SelectedValue).ToString(), ZallaFen.ExHandler.enuExHandling.ExceptionShow);
					this.RecordDisplay();
					return true;
				}
				catch(Exception excException)
				{
					mclsAppSettings.ExHandler.HandleException(excException, iOnEx);
					return false;
				}
			}

			/// <summary>
			/// Takes the values from pnlDatas, saves them and reselects the saved record. Returns
			/// false on failure, which CancelEdit passes on so the edit stays open.
			/// </summary>
			private bool RecordUpdate()
			{
				try
				{
					mclsGroups.AcceptFromControl((Control) (pnlDatas));
					mclsGroups.Update();
                    FillListItems(mclsGroups.ID);
                    SwitchEditMode(false);
					return true;
				}

				catch (Exception excException)
				{
					mclsAppSettings.ExHandler.ShowException (excException);
					return false;
				}
			}

			/// <summary>
			/// btnCheck follows the flag. After the panel's edit state is set, both lists end up
			/// enabled either way and focus returns to the main list.
			/// </summary>
			private void SwitchEditMode(bool bAllowEdit)
			{
				btnCheck.Enabled = bAllowEdit;
				lstItems.Enabled = !bAllowEdit;
				ZallaFen.ScreenHandler.SetEditMode((Control) (pnlDatas), bAllowEdit);

				lstItems.Enabled = true;
				this.listSubItems.Enabled = true;
				lstItems.Focus();
			}
		#endregion

		#region Windows Form"Dsigner Generated Code

		private System.Windows.Forms.Panel pnlList;
		private DevExpress.XtraEditors.SplitterControl splitter1;
		private ZallaFen.Controls.IO.SDListBox lstItems;
		private System.Windows.Forms.Panel pnlDatas;
		private DevExpress.XtraEditors.SimpleButton btnEdit;
		private DevExpress.XtraEditors.SimpleButton btnNew;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.SimpleButton btnCheck;
		private DevExpress.XtraEditors.SimpleButton btnDelete;
		private ZallaFen.Controls.IO.SDListBox listSubItems;
		private DevExpress.XtraEditors.LabelControl lblMainGroup;
		private DevExpress.XtraEditors.LabelControl lblGroupsSub;
		private DevExpress.XtraEditors.SimpleButton btnDelete1;
		private DevExpress.XtraEditors.SimpleButton btnEdit1;
		private DevExpress.XtraEditors.SimpleButton btnNew1;
		private System.ComponentModel.IContainer components = null;

		private void InitializeComponent()
		{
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
            this.pnlList = new System.Windows.Forms.Panel();
            this.lblMainGroup = new DevExpress.XtraEditors.LabelControl();
            this.lstItems = new ZallaFen.Controls.IO.SDListBox();
            this.btnNew = new DevExpress.XtraEditors.SimpleButton();
            this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.splitter1 = new DevExpress.XtraEditors.SplitterControl();
            this.pnlDatas = new System.Windows.Forms.Panel();
            this.btnDelete1 = new DevExpress.XtraEditors.SimpleButton();
            this.btnEdit1 = new DevExpress.XtraEditors.SimpleButton();
            this.btnNew1 = new DevExpress.XtraEditors.SimpleButton();
            this.lblGroupsSub = new DevExpress.XtraEditors.LabelControl();
            this.listSubItems = new ZallaFen.Controls.IO.SDListBox();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
            this.pnlList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstItems)).BeginInit();
            this.pnlDatas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listSubItems)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlList
            // 
            this.pnlList.BackColor = System.Drawing.Color.Transparent;
            this.pnlList.Controls.Add(this.lblMainGroup);
            this.pnlList.Controls.Add(this.lstItems);
            this.pnlList.Controls.Add(this.btnNew);
            this.pnlList.Controls.Add(this.btnEdit);
            this.pnlList.Controls.Add(this.btnDelete);
            this.pnlList.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlList.Location = new System.Drawing.Point(0, 0);
            this.pnlList.Name = "pnlList";
            this.pnlList.Size = new System.Drawing.Size(167, 323);
            this.pnlList.TabIndex = 0;
            // 
            // lblMainGroup
            // 
            this.lblMainGroup.Location = new System.Drawing.Point(5, 9);
            this.lblMainGroup.Name = "lblMainGroup";
            this.lblMainGroup.Size = new System.Drawing.Size(0, 13);
            this.lblMainGroup.TabIndex = 70;
            // 
            // lstItems
            // 
            this.lstItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstItems.Appearance.Options.UseFont = true;
            this.lstItems.AutoItemSize = false;
            this.lstItems.HighlightedItemStyle = DevExpress.XtraEditors.HighlightStyle.Skinned;
            this.lstItems.HotTrackSelectMode = DevExpress.XtraEditors.HotTrackSelectMode.SelectItemOnClick;
            this.lstItems.Location = new System.Drawing.Point(2, 28);
            this.lstItems.Name = "lstItems";
            this.lstItems.Size = new System.Drawing.Size(162, 238);
            this.lstItems.TabIndex = 0;
            this.lstItems.SelectedValueChanged += new System.EventHandler(this.lstItems_SelectedValueChanged);
            this.lstItems.DoubleClick += new System.EventHandler(this.lstItems_DoubleClick);
            // 
            // btnNew
            // 
            this.btnNew.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.btnNew.Location = new System.Drawing.Point(6, 270);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(22, 22);
            toolTipTitleItem1.Text = "Neu";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.btnNew.SuperTip = superToolTip1;
            this.btnNew.TabIndex = 8;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.btnEdit.Location = new System.Drawing.Point(34, 270);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(22, 22);
            toolTipTitleItem2.Text = "Bearbeiten";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.btnEdit.SuperTip = superToolTip2;
            this.btnEdit.TabIndex = 9;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.btnDelete.Location = new System.Drawing.Point(62, 270);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(22, 22);
            toolTipTitleItem3.Text = "Löschen";
            superToolTip3.Items.Add(toolTipTitleItem3);
            this.btnDelete.SuperTip = superToolTip3;
            this.btnDelete.TabIndex = 10;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(167, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(6, 323);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            // 
            // pnlDatas
            // 
            this.pnlDatas.BackColor = System.Drawing.Color.Transparent;
            this.pnlDatas.Controls.Add(this.btnDelete1);
            this.pnlDatas.Controls.Add(this.btnEdit1);
            this.pnlDatas.Controls.Add(this.btnNew1);
            this.pnlDatas.Controls.Add(this.lblGroupsSub);
            this.pnlDatas.Controls.Add(this.listSubItems);
            this.pnlDatas.Controls.Add(this.btnCancel);
            this.pnlDatas.Controls.Add(this.btnCheck);
            this.pnlDatas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDatas.Location = new System.Drawing.Point(167, 0);
            this.pnlDatas.Name = "pnlDatas";
            this.pnlDatas.Size = new System.Drawing.Size(209, 323);
            this.pnlDatas.TabIndex = 2;
            // 
            // btnDelete1
            // 
            this.btnDelete1.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.btnDelete1.Location = new System.Drawing.Point(65, 270);
            this.btnDelete1.Name = "btnDelete1";
            this.btnDelete1.Size = new System.Drawing.Size(22, 22);
            toolTipTitleItem4.Text = "Löschen";
            superToolTip4.Items.Add(toolTipTitleItem4);
            this.btnDelete1.SuperTip = superToolTip4;
            this.btnDelete1.TabIndex = 71;
            this.btnDelete1.Click += new System.EventHandler(this.btnDelete1_Click);
            // 
            // btnEdit1
            // 
            this.btnEdit1.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.btnEdit1.Location = new System.Drawing.Point(37, 270);
            this.btnEdit1.Name = "btnEdit1";
            this.btnEdit1.Size = new System.Drawing.Size(22, 22);
            toolTipTitleItem5.Text = "Bearbeiten";
            superToolTip5.Items.Add(toolTipTitleItem5);
            this.btnEdit1.SuperTip = superToolTip5;
            this.btnEdit1.TabIndex = 71;
            this.btnEdit1.Click += new System.EventHandler(this.btnEdit1_Click);
            // 
            // btnNew1
            // 
            this.btnNew1.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.btnNew1.Location = new System.Drawing.Point(9, 270);
            this.btnNew1.Name = "btnNew1";
            this.btnNew1.Size = new System.Drawing.Size(22, 22);
            toolTipTitleItem6.Text = "Neu";
            superToolTip6.Items.Add(toolTipTitleItem6);
            this.btnNew1.SuperTip = superToolTip6;
            this.btnNew1.TabIndex = 72;
            this.btnNew1.Click += new System.EventHandler(this.btnNew1_Click);
            // 
            // lblGroupsSub
            // 
            this.lblGroupsSub.Location = new System.Drawing.Point(6, 9);
            this.lblGroupsSub.Name = "lblGroupsSub";
            this.lblGroupsSub.Size = new System.Drawing.Size(0, 13);
            this.lblGroupsSub.TabIndex = 71;
            // 
            // listSubItems
            // 
            this.listSubItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listSubItems.Appearance.Options.UseFont = true;
            this.listSubItems.AutoItemSize = false;
            this.listSubItems.HighlightedItemStyle = DevExpress.XtraEditors.HighlightStyle.Skinned;
            this.listSubItems.HotTrackSelectMode = DevExpress.XtraEditors.HotTrackSelectMode.SelectItemOnClick;
            this.listSubItems.Location = new System.Drawing.Point(3, 28);
            this.listSubItems.Name = "listSubItems";
            this.listSubItems.Size = new System.Drawing.Size(199, 238);
            this.listSubItems.TabIndex = 1;
            this.listSubItems.DoubleClick += new System.EventHandler(this.listSubItems_DoubleClick);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.btnCancel.Location = new System.Drawing.Point(162, 276);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem7.Text = "Abbrechen";
            superToolTip7.Items.Add(toolTipTitleItem7);
            this.btnCancel.SuperTip = superToolTip7;
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnCheck
            // 
            this.btnCheck.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.btnCheck.Location = new System.Drawing.Point(118, 276);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem8.Text = "Übernehmen";
            superToolTip8.Items.Add(toolTipTitleItem8);
            this.btnCheck.SuperTip = superToolTip8;
            this.btnCheck.TabIndex = 11;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // frmArticleGroups
            // 
            this.ClientSize = new System.Drawing.Size(376, 323);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.pnlDatas);
            this.Controls.Add(this.pnlList);
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(384, 357);
            this.Name = "frmArticleGroups";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Load += new System.EventHandler(this.frmArticleGroups_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmArticleGroups_HelpRequested);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmArticleGroups_KeyDown);
            this.pnlList.ResumeLayout(false);
            this.pnlList.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstItems)).EndInit();
            this.pnlDatas.ResumeLayout(false);
            this.pnlDatas.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listSubItems)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		#region Events Form
			private void frmArticleGroups_Load(object sender, System.EventArgs e)
			{
				try
				{
					this.FillListItems();

					if(this.lstItems.ItemCount > 0)
					{
						// A second read of the selection that FillListItems chose, this time with
						// ExceptionParentDlg handling.
						this.RecordReadAndDisplay(ZallaFen.ExHandler.enuExHandling.ExceptionParentDlg);
					}

					SwitchEditMode(false);
					mclsAppSettings.IndivAfterOpen(this, true);
				}
				catch (Exception excException)
				{
					mclsAppSettings.ExHandler.ShowException (excException);
				}
			}

			private void lstItems_SelectedValueChanged(object sender, System.EventArgs e)
			{
                // Only changes made by the user while the list has focus load a record; selections
                // set in code are ignored here.
                if(lstItems.Focused == true)
                {
                    this.RecordReadAndDisplay(ZallaFen.ExHandler.enuExHandling.ExceptionParentDlg);
                }
			}

			private void frmAccounts_Closing(object sender, System.ComponentModel.CancelEventArgs e)
			{
				// Keeps the form open when the user chose to keep editing or the save failed.
				if(CancelEdit() == false)
				{
					e.Cancel = true;
				}
			}

			private void lstItems_DoubleClick(object sender, System.EventArgs e)
			{
				this.RecordEdit(true);
			}

			private void listSubItems_DoubleClick(object sender, System.EventArgs e)
			{
				// Routes through btnEdit1 so a double click on a sub group follows the same path
				// as the button.
				this.btnEdit1.PerformClick();
			}

        private void frmArticleGroups_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            AppRoutines.DisplayHelp(this, "warengruppen.htm");
            // Marks the help request as handled once the help page has been shown.
            hlpevent.Handled = true;
        }

        private void frmArticleGroups_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				// KeyPreview is on, so the form sees these keys before the focused control. Escape
				// cancels the edit if one is open, otherwise it closes the form.
				if(e.KeyCode == Keys.Escape)
				{
					e.Handled = true;

					if(mclsGroups.IsUpdateable == true)
					{
						this.CancelEdit();
					}
					else
						this.Close();
				}

				if(e.KeyCode == Keys.Return)
				{
					e.Handled = true;

					if(mclsGroups.IsUpdateable == true)
					{
						this.RecordUpdate();
					}
					else
					{
						// Outside edit mode, Return edits the selected item of whichever list has
						// focus. Items whose text is empty are skipped.
						if(this.lstItems.Focused == true && string.Compare(this.lstItems.SelectedItem.ToString(), "", false) != 0)
						{
							this.RecordEdit(true);
						}
						if(this.listSubItems.Focused == true && string.Compare(this.listSubItems.SelectedItem.ToString(), "", false) != 0)
						{
							this.RecordEdit(false);
						}
					}
				}

				if(e.Control == true)
				{
					//control f
					if (e.KeyCode == Keys.F)
					{
						//search in list
						if(this.lstItems.Focused == true)
						{
							ZallaFen.ScreenHandler.SearchList(lstItems, "");
							e.Handled = true;
						}
						else if(this.listSubItems.Focused == true)
						{
							ZallaFen.ScreenHandler.SearchList(listSubItems, "");
							e.Handled = true;
						}
					}
				}

				// Keys not consumed above go to the application-wide window key handling.
				if(e.Handled == false)
					AppRoutines.WindowHandler(e, mclsAppSettings);
			}
			catch
			{
				//Error occurs if textbox has selected content and goes into
				//edit record --> selection gets cleared and thats a AV
			}
		}
		#endregion

		#region Events Button
			private void btnNew_Click(object sender, System.EventArgs e)
			{
				this.RecordAdd(true);
			}

			private void btnEdit_Click(object sender, System.EventArgs e)
			{
				this.RecordEdit(true);
			}

			private void btnDelete_Click(object sender, System.EventArgs e)
			{
				this.RecordDelete();
			}

			private void btnCheck_Click(object sender, System.EventArgs e)
			{
				this.RecordUpdate();
			}

			private void btnCancel_Click(object sender, System.EventArgs e)
			{
				if(mclsGroups.IsUpdateable == true)
				{
					// A false result from CancelEdit gives SwitchEditMode(true), so the form stays
					// in edit mode. A true result leaves edit mode.
					this.SwitchEditMode(!this.CancelEdit());
				}
				else
					this.Close();
			}
		#endregion

		private void btnNew1_Click(object sender, System.EventArgs e)
		{
			this.RecordAdd(false);
		}

		private void btnEdit1_Click(object sender, System.EventArgs e)
		{
			this.RecordEdit(false);
		}

		private void btnDelete1_Click(object sender, System.EventArgs e)
		{
			if(this.listSubItems.ItemCount > 0)
			{
				// Reads the selected sub group into mclsGroups so that Delete removes it and not
				// the main group.
				if(mclsGroups.Read(this.listSubItems.SelectedValue.ToString(), ZallaFen.ExHandler.enuExHandling.ExceptionResumeNext) == true)
				{
					mclsGroups.Delete(true);
					// Re-reads the selected main group, which rebuilds the sub list without the
					// deleted entry.
					this.RecordReadAndDisplay(ZallaFen.ExHandler.enuExHandling.ExceptionParentDlg);
				}
			}
		}
	}
}
