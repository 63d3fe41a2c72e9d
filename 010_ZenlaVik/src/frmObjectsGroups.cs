/*
 * Maintains a two-level hierarchy of groups: main groups in the left list and the sub-groups of
 * the selected main group in the right list. A single Objects_Groups table object serves both
 * levels. Each Read loads one record into it, and DisplayAtControl and AcceptFromControl move
 * values between it and a panel's data-bound controls. Two flags record which level is being added
 * or edited, so RecordUpdate knows which panel to accept from and which list to refresh. Load
 * fills the type combo and the lists, after which buttons, double-clicks and the Escape, Return
 * and Ctrl+F keys drive adding, editing, deleting, saving and cancelling.
 */
using System;
using System.Windows.Forms;

using ZallaFen;
using ZallaFen.Controls;
using ZallaFen.Controls.IO;
using ZenlaVik;
using ZenlaVik.Tables;


namespace ZenlaVik
{
	public class frmObjectsGroups : DevExpress.XtraEditors.XtraForm
	{
		private AppSettings		mclsAppSettings			= null;
		/// <summary>
		/// Shared by both levels: whatever record was last read or added is the current record for
		/// every later display, edit, update or delete, so the order of Read calls decides which
		/// record an action touches.
		/// </summary>
		private Objects_Groups	mclsGroups				= null;
		/// <summary>
		/// Set when a main group is added or edited; RecordUpdate then accepts from pnlList and
		/// reselects by the saved ID. CancelEdit and a successful save clear it.
		/// </summary>
		private bool			boEditModeMainGroup		= false;
		/// <summary>
		/// Same role for the sub level: RecordUpdate accepts from pnlDatas and reselects the parent
		/// main group through Grouping.
		/// </summary>
		private bool			boEditModeSubGroup		= false;
		private System.Windows.Forms.Panel pnlList;
		private DevExpress.XtraEditors.SplitterControl splitter1;
		private SDListBox lstItems;
		private System.Windows.Forms.Panel pnlDatas;
		private DevExpress.XtraEditors.SimpleButton btnEdit;
		private DevExpress.XtraEditors.SimpleButton btnNew;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.SimpleButton btnCheck;
		private DevExpress.XtraEditors.SimpleButton btnDelete;
		private SDListBox listSubItems;
		private System.Windows.Forms.Label lblMainGroup;
		private System.Windows.Forms.Label lblGroupsSub;
		private DevExpress.XtraEditors.SimpleButton btnDelete1;
		private DevExpress.XtraEditors.SimpleButton btnEdit1;
		private DevExpress.XtraEditors.SimpleButton btnNew1;
		private DevExpress.XtraEditors.PanelControl pnlMainGroup;
		private DevExpress.XtraEditors.PanelControl pnlSubGroup;
		private DevExpress.XtraEditors.LabelControl lblType;
		private SDTextBox ptxtLettering;
		private SDTextBox ptxtLetteringSub;
		private SDTextBox ptxtIDMain;
		private DevExpress.XtraEditors.LabelControl lblIDMain;
		private DevExpress.XtraEditors.LabelControl lblLetteringMain;
		private SDTextBox ptxtId;
		private DevExpress.XtraEditors.LabelControl lblLettering;
		private DevExpress.XtraEditors.LabelControl lblId;
		private ZallaFen.Controls.IO.SDCombiBox pcmbType;
		private System.ComponentModel.IContainer components;


		#region Constructor

		/// <summary>
		/// SetFormValues runs before InitializeComponent builds the controls and SetupForm runs
		/// after it; the table object is created last from the application's connection.
		/// </summary>
		public frmObjectsGroups(AppSettings clsX)
		{
			// Klassen
			this.mclsAppSettings			= clsX;
			this.mclsAppSettings.SetFormValues(this);

			InitializeComponent();

			this.mclsAppSettings.SetupForm(this);

			// Allgemeine Tabellenklasse erzeugen
			//
			this.mclsGroups			= new Objects_Groups(this.mclsAppSettings.Connection);
		}
		#endregion	


		#region Private Properties

		private bool IsModified
		{
			get
			{
				return(ScreenHandler.IsModified(this));
			}
		}
		#endregion Private Properties


		#region "Private Functions"

		protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
		{
			return new ZallaFen.XtraFormPainter(this, this.LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
		}

		/// <summary>
		/// Acts only while the table object is updateable. If the controls were changed, the user
		/// is asked whether to save: Yes returns RecordUpdate's result, No discards the changes,
		/// and any other answer returns false and leaves edit mode as it is. On true the pending
		/// change is cancelled, both flags are cleared and the buttons are reset. When nothing is
		/// updateable it returns true without doing anything.
		/// </summary>
		private bool CancelEdit()
		{
			bool	boRet = true;
		
			try
			{
				if(((ZallaFen.TableHandler)this.mclsGroups).IsUpdateable)
				{
					if(IsModified)
					{
						switch(this.mclsAppSettings.ExHandler.DlgSaveChanges())
						{
							case DialogResult.Yes :
								boRet = RecordUpdate();
								break;

							case DialogResult.No :
								boRet = true;
								break;

							default :		// Abbrechen
								boRet = false;
								break;
						}
					}

					if(boRet)
					{
						((ZallaFen.TableHandler)this.mclsGroups).CancelUpdate();
						this.boEditModeMainGroup	= false;
						this.boEditModeSubGroup		= false;
						SwitchEditMode(false);
					}
				}

				return(boRet);
			}
			catch(Exception e) 
			{
				this.mclsAppSettings.ExHandler.ShowException(e);
				return(boRet);
			}
		}


		protected override void Dispose( bool disposing )
		{
			// Form values are written back before the components are released, on both the
			// disposing and the non-disposing path.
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
			FillListItems(null);
		}


		/// <summary>
		/// Reloads the main-group list. Without an id, and with items present, the first entry is
		/// selected; otherwise the list is positioned on selectId. The selected main group is then
		/// read and shown, which also refills the sub-group list.
		/// </summary>
		private void FillListItems(object selectId)
		{
			try
			{
				this.mclsGroups.FillListControlOnlyMain(this.lstItems, null);
				
				if(selectId == null && this.lstItems.ItemCount > 0)
				{	this.lstItems.SelectedIndex = 0;
				}
				else
				{	ScreenHandler.ListBoxLocate(this.lstItems, selectId);
				}

				this.RecordReadAndDisplay(ExHandler.enuExHandling.Show);
			}
			catch(Exception e) 
			{
				this.mclsAppSettings.ExHandler.ShowException(e);
			}
		}


		/// <summary>
		/// Add puts the table object into add mode before the chosen level's panel is opened, so
		/// DisplayAtControl shows the new empty record.
		/// </summary>
		private void RecordAdd(bool boMainGroup)
		{
			try
			{
				((ZallaFen.TableHandler)this.mclsGroups).Add();

				if(boMainGroup)
				{
					ScreenHandler.SetEditMode(pnlMainGroup, true);
					SwitchEditMode(true);
					this.boEditModeMainGroup	= true;
					((ZallaFen.TableHandler)this.mclsGroups).DisplayAtControl(pnlMainGroup);
				}
				else
				{
					ScreenHandler.SetEditMode(pnlSubGroup, true);
					SwitchEditMode(true);
					this.boEditModeSubGroup		= true;
					// Links the new sub group to its parent by copying the selected main group's
					// value into Grouping before the display.
					this.mclsGroups.Grouping			= this.lstItems.SelectedValue.ToString();
					((ZallaFen.TableHandler)this.mclsGroups).DisplayAtControl(pnlSubGroup);
				}
			}
			catch(Exception e) 
			{
				this.mclsAppSettings.ExHandler.ShowException(e);
			}
		}


		/// <summary>
		/// Reads the selected main group so that Delete acts on it. Its sub groups are removed with
		/// the same key only when Delete reports success. After a successful read the list is
		/// refilled and the first entry is selected.
		/// </summary>
		private void RecordDelete()
		{
			try
			{
				if(this.lstItems.SelectedValue != null && ((ZallaFen.TableHandlerDb)this.mclsGroups).Read(this.lstItems.SelectedValue.ToString()))
				{
					if(((ZallaFen.TableHandlerDb)this.mclsGroups).Delete(true))
					{
						this.mclsGroups.DeleteSubs(this.lstItems.SelectedValue.ToString());
					}

					FillListItems();
				}
			}
			catch(Exception e) 
			{
				this.mclsAppSettings.ExHandler.ShowException(e);
			}
		}


		/// <summary>
		/// After a sub record is read here, the table object holds that sub group rather than the
		/// main group shown in pnlList.
		/// </summary>
		private void RecordDisplay()
		{
			try
			{
				this.mclsGroups.FillListControlOnlySub(listSubItems, this.lstItems.SelectedValue.ToString(), null);

				if(listSubItems.ItemCount > 0)
				{
					if(((ZallaFen.TableHandlerDb)this.mclsGroups).Read(this.listSubItems.SelectedValue.ToString()))
					{	
						((ZallaFen.TableHandler)this.mclsGroups).DisplayAtControl(this.pnlDatas);
					}
				}
				else
				{
					// With no sub groups there is no record to display, so the two sub fields are
					// cleared directly.
					this.ptxtId.Text			= "";
					this.ptxtLetteringSub.Text	= "";
				}
			}
			catch(Exception e) 
			{
				this.mclsAppSettings.ExHandler.ShowException(e);
			}
		}


		/// <summary>
		/// The record is read before Edit so that editing applies to the chosen entry. The level's
		/// flag is set before SetEditMode opens the panel. Nothing happens when no entry is
		/// selected or the read fails.
		/// </summary>
		private void RecordEdit(bool boMainGroup)
		{
			try
			{
				if(boMainGroup)
				{
					if(lstItems.SelectedValue != null  && ((ZallaFen.TableHandlerDb)this.mclsGroups).Read(lstItems.SelectedValue.ToString()))
					{
						this.boEditModeMainGroup		= true;

						ScreenHandler.SetEditMode(pnlMainGroup, this.boEditModeMainGroup);
						((ZallaFen.TableHandler)this.mclsGroups).Edit();

						SwitchEditMode(true);
					}
				}
				else
				{
					if(this.listSubItems.ItemCount > 0 && ((ZallaFen.TableHandlerDb)this.mclsGroups).Read(this.listSubItems.SelectedValue.ToString()))
					{
						this.boEditModeSubGroup		= true;
						ScreenHandler.SetEditMode(pnlSubGroup, this.boEditModeSubGroup);
						((ZallaFen.TableHandler)this.mclsGroups).Edit();
						
						SwitchEditMode(true);
					}
				}
			}
			catch(Exception e) 
			{
				this.mclsAppSettings.ExHandler.ShowException(e);
			}
		}


		/// <summary>
		/// Read uses Throw so that any failure reaches the catch, where iOnEx decides how it is
		/// reported and false is returned. Because RecordDisplay runs last, the table object ends
		/// up holding the selected sub group when one exists.
		/// </summary>
		private bool RecordReadAndDisplay(ExHandler.enuExHandling iOnEx)
		{
			try
			{
				((ZallaFen.TableHandlerDb)this.mclsGroups).Read(this.lstItems.SelectedValue.ToString(), ExHandler.enuExHandling.Throw);
				((ZallaFen.TableHandler)this.mclsGroups).DisplayAtControl(this.pnlList);
				RecordDisplay();

				return(true);
			}
			catch(Exception e) 
			{
				this.mclsAppSettings.ExHandler.HandleException(e, iOnEx);
				return(false);
			}
		}


		/// <summary>
		/// Both blocks are checked in turn. A missing ID is filled from FreeId before Update. The
		/// method returns true if a level was saved, false if neither flag was set, and on an
		/// exception the value reached so far.
		/// </summary>
		private bool RecordUpdate()
		{
			bool	boRet	= false;

			try
			{
				if(this.boEditModeMainGroup)
				{
					((ZallaFen.TableHandler)this.mclsGroups).AcceptFromControl(pnlList);

					if(string.IsNullOrEmpty(this.mclsGroups.ID.ToString())) { this.mclsGroups.ID = ((ZallaFen.TableHandlerDb)this.mclsGroups).FreeId.ToString(); }

					((ZallaFen.TableHandlerDb)this.mclsGroups).Update();
					// Reselects the just-saved main group by its ID, which also reloads its sub
					// groups.
					FillListItems(this.mclsGroups.ID);
					ScreenHandler.SetEditMode(pnlList, false);

					this.boEditModeMainGroup	= false;
					boRet					= true;
					SwitchEditMode(false);
				}

				if(this.boEditModeSubGroup)
				{
					((ZallaFen.TableHandler)this.mclsGroups).AcceptFromControl(pnlDatas);
					
					if(string.IsNullOrEmpty(this.mclsGroups.ID.ToString())) { this.mclsGroups.ID = ((ZallaFen.TableHandlerDb)this.mclsGroups).FreeId.ToString(); }

					((ZallaFen.TableHandlerDb)this.mclsGroups).Update();
					// Grouping is the parent's key, so the parent stays selected and its sub list
					// is rebuilt to include the saved entry.
					FillListItems(this.mclsGroups.Grouping);
					ScreenHandler.SetEditMode(pnlDatas, false);

					this.boEditModeSubGroup		= false;
					boRet						= true;
					SwitchEditMode(false);
				}

				return(boRet);
			}
			catch(Exception e) 
			{
				this.mclsAppSettings.ExHandler.ShowException(e);
				return(boRet);
			}
		}


		/// <summary>
		/// Buttons bei Bearbeitung deaktivieren
		/// </summary>
		/// <param name="bAllowEdit">Bearbeitung erlaubt</param>
		private void SwitchEditMode(bool bAllowEdit)
		{
			this.btnNew.Enabled		= !bAllowEdit;
			this.btnEdit.Enabled	= !bAllowEdit;
			this.btnDelete.Enabled	= !bAllowEdit;

			this.btnNew1.Enabled	= !bAllowEdit;
			this.btnEdit1.Enabled	= !bAllowEdit;
			this.btnDelete1.Enabled	= !bAllowEdit;

			this.btnCheck.Enabled	= bAllowEdit;
			
			// Panels are locked only when leaving edit mode; when entering it, the caller opens
			// the one panel it needs.
			if(!bAllowEdit)
			{
				ScreenHandler.SetEditMode(pnlMainGroup, false);
				ScreenHandler.SetEditMode(pnlSubGroup, false);
			}

			// The lists are disabled while a record is being added or edited.
			this.lstItems.Enabled	= !bAllowEdit;			
			this.listSubItems.Enabled	= !bAllowEdit;			
		}
		#endregion "Private Functions"


		#region Windows Form Designer generated code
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
			this.pnlMainGroup = new DevExpress.XtraEditors.PanelControl();
			this.pcmbType = new ZallaFen.Controls.IO.SDCombiBox();
			this.ptxtIDMain = new ZallaFen.Controls.IO.SDTextBox();
			this.lblIDMain = new DevExpress.XtraEditors.LabelControl();
			this.lblLetteringMain = new DevExpress.XtraEditors.LabelControl();
			this.ptxtLettering = new ZallaFen.Controls.IO.SDTextBox();
			this.lblType = new DevExpress.XtraEditors.LabelControl();
			this.lblMainGroup = new System.Windows.Forms.Label();
			this.lstItems = new ZallaFen.Controls.IO.SDListBox();
			this.btnNew = new DevExpress.XtraEditors.SimpleButton();
			this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
			this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
			this.splitter1 = new DevExpress.XtraEditors.SplitterControl();
			this.pnlDatas = new System.Windows.Forms.Panel();
			this.pnlSubGroup = new DevExpress.XtraEditors.PanelControl();
			this.lblId = new DevExpress.XtraEditors.LabelControl();
			this.ptxtId = new ZallaFen.Controls.IO.SDTextBox();
			this.lblLettering = new DevExpress.XtraEditors.LabelControl();
			this.ptxtLetteringSub = new ZallaFen.Controls.IO.SDTextBox();
			this.btnDelete1 = new DevExpress.XtraEditors.SimpleButton();
			this.btnEdit1 = new DevExpress.XtraEditors.SimpleButton();
			this.btnNew1 = new DevExpress.XtraEditors.SimpleButton();
			this.lblGroupsSub = new System.Windows.Forms.Label();
			this.listSubItems = new ZallaFen.Controls.IO.SDListBox();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
			this.pnlList.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlMainGroup)).BeginInit();
			this.pnlMainGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ptxtIDMain.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtLettering.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lstItems)).BeginInit();
			this.pnlDatas.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlSubGroup)).BeginInit();
			this.pnlSubGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ptxtId.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtLetteringSub.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.listSubItems)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlList
			// 
			this.pnlList.BackColor = System.Drawing.Color.Transparent;
			this.pnlList.Controls.Add(this.pnlMainGroup);
			this.pnlList.Controls.Add(this.lblMainGroup);
			this.pnlList.Controls.Add(this.lstItems);
			this.pnlList.Controls.Add(this.btnNew);
			this.pnlList.Controls.Add(this.btnEdit);
			this.pnlList.Controls.Add(this.btnDelete);
			this.pnlList.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlList.Location = new System.Drawing.Point(0, 0);
			this.pnlList.Name = "pnlList";
			this.pnlList.Size = new System.Drawing.Size(255, 343);
			this.pnlList.TabIndex = 0;
			// 
			// pnlMainGroup
			// 
			this.pnlMainGroup.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.pnlMainGroup.Controls.Add(this.pcmbType);
			this.pnlMainGroup.Controls.Add(this.ptxtIDMain);
			this.pnlMainGroup.Controls.Add(this.lblIDMain);
			this.pnlMainGroup.Controls.Add(this.lblLetteringMain);
			this.pnlMainGroup.Controls.Add(this.ptxtLettering);
			this.pnlMainGroup.Controls.Add(this.lblType);
			this.pnlMainGroup.Location = new System.Drawing.Point(5, 202);
			this.pnlMainGroup.Name = "pnlMainGroup";
			this.pnlMainGroup.Size = new System.Drawing.Size(246, 89);
			this.pnlMainGroup.TabIndex = 71;
			// 
			// pcmbType
			// 
			this.pcmbType.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.pcmbType.DataField = "IdObjectType";
			this.pcmbType.DataSource = null;
			this.pcmbType.DisplayMember = "";
			this.pcmbType.Location = new System.Drawing.Point(57, 55);
			this.pcmbType.Margin = new System.Windows.Forms.Padding(1);
			this.pcmbType.Modified = false;
			this.pcmbType.Name = "pcmbType";
			this.pcmbType.ReadOnly = false;
			this.pcmbType.Size = new System.Drawing.Size(182, 24);
			this.pcmbType.SizeCombo = 80;
			this.pcmbType.TabIndex = 35;
			this.pcmbType.UseParentFont = true;
			this.pcmbType.ValueMember = "";
			// 
			// ptxtIDMain
			// 
			this.ptxtIDMain.DataField = "ID";
			this.ptxtIDMain.Location = new System.Drawing.Point(7, 29);
			this.ptxtIDMain.MaxLength = 0;
			this.ptxtIDMain.Name = "ptxtIDMain";
			this.ptxtIDMain.Properties.Appearance.Options.UseTextOptions = true;
			this.ptxtIDMain.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.ptxtIDMain.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtIDMain.Size = new System.Drawing.Size(44, 20);
			this.ptxtIDMain.TabIndex = 25;
			this.ptxtIDMain.TypeCode = 0;
			this.ptxtIDMain.UseParentFont = true;
			// 
			// lblIDMain
			// 
			this.lblIDMain.Appearance.Options.UseFont = true;
			this.lblIDMain.Location = new System.Drawing.Point(12, 10);
			this.lblIDMain.Name = "lblIDMain";
			this.lblIDMain.Size = new System.Drawing.Size(11, 13);
			this.lblIDMain.TabIndex = 114;
			this.lblIDMain.Text = "ID";
			// 
			// lblLetteringMain
			// 
			this.lblLetteringMain.Appearance.Options.UseFont = true;
			this.lblLetteringMain.Location = new System.Drawing.Point(57, 10);
			this.lblLetteringMain.Name = "lblLetteringMain";
			this.lblLetteringMain.Size = new System.Drawing.Size(60, 13);
			this.lblLetteringMain.TabIndex = 113;
			this.lblLetteringMain.Text = "Bezeichnung";
			// 
			// ptxtLettering
			// 
			this.ptxtLettering.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.ptxtLettering.DataField = "Lettering";
			this.ptxtLettering.Location = new System.Drawing.Point(57, 29);
			this.ptxtLettering.MaxLength = 0;
			this.ptxtLettering.Name = "ptxtLettering";
			this.ptxtLettering.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtLettering.Size = new System.Drawing.Size(182, 20);
			this.ptxtLettering.TabIndex = 30;
			this.ptxtLettering.TypeCode = 0;
			this.ptxtLettering.UseParentFont = true;
			// 
			// lblType
			// 
			this.lblType.Appearance.Options.UseFont = true;
			this.lblType.Location = new System.Drawing.Point(12, 58);
			this.lblType.Name = "lblType";
			this.lblType.Size = new System.Drawing.Size(18, 13);
			this.lblType.TabIndex = 109;
			this.lblType.Text = "Typ";
			// 
			// lblMainGroup
			// 
			this.lblMainGroup.Location = new System.Drawing.Point(3, 9);
			this.lblMainGroup.Name = "lblMainGroup";
			this.lblMainGroup.Size = new System.Drawing.Size(143, 17);
			this.lblMainGroup.TabIndex = 70;
			this.lblMainGroup.Text = "Anlagengruppe";
			// 
			// lstItems
			// 
			this.lstItems.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.lstItems.Appearance.Options.UseFont = true;
			this.lstItems.AutoItemSize = false;
			this.lstItems.HighlightedItemStyle = DevExpress.XtraEditors.HighlightStyle.Standard;
			this.lstItems.HotTrackSelectMode = DevExpress.XtraEditors.HotTrackSelectMode.SelectItemOnHotTrackEx;
			this.lstItems.IncrementalSearch = true;
			this.lstItems.Location = new System.Drawing.Point(2, 28);
			this.lstItems.Name = "lstItems";
			this.lstItems.Size = new System.Drawing.Size(250, 160);
			this.lstItems.TabIndex = 0;
			this.lstItems.SelectedValueChanged += new System.EventHandler(this.lstItems_SelectedValueChanged);
			this.lstItems.DoubleClick += new System.EventHandler(this.lstItems_DoubleClick);
			// 
			// btnNew
			// 
			this.btnNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnNew.Location = new System.Drawing.Point(6, 296);
			this.btnNew.Name = "btnNew";
			this.btnNew.Size = new System.Drawing.Size(22, 22);
			toolTipTitleItem1.Text = "Neu";
			superToolTip1.Items.Add(toolTipTitleItem1);
			this.btnNew.SuperTip = superToolTip1;
			this.btnNew.TabIndex = 8;
			this.btnNew.TabStop = false;
			this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
			// 
			// btnEdit
			// 
			this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnEdit.Location = new System.Drawing.Point(34, 296);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Size = new System.Drawing.Size(22, 22);
			toolTipTitleItem2.Text = "Bearbeiten";
			superToolTip2.Items.Add(toolTipTitleItem2);
			this.btnEdit.SuperTip = superToolTip2;
			this.btnEdit.TabIndex = 9;
			this.btnEdit.TabStop = false;
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnDelete.Location = new System.Drawing.Point(62, 296);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(22, 22);
			toolTipTitleItem3.Text = "Löschen";
			superToolTip3.Items.Add(toolTipTitleItem3);
			this.btnDelete.SuperTip = superToolTip3;
			this.btnDelete.TabIndex = 10;
			this.btnDelete.TabStop = false;
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(255, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(6, 343);
			this.splitter1.TabIndex = 1;
			this.splitter1.TabStop = false;
			// 
			// pnlDatas
			// 
			this.pnlDatas.BackColor = System.Drawing.Color.Transparent;
			this.pnlDatas.Controls.Add(this.pnlSubGroup);
			this.pnlDatas.Controls.Add(this.btnDelete1);
			this.pnlDatas.Controls.Add(this.btnEdit1);
			this.pnlDatas.Controls.Add(this.btnNew1);
			this.pnlDatas.Controls.Add(this.lblGroupsSub);
			this.pnlDatas.Controls.Add(this.listSubItems);
			this.pnlDatas.Controls.Add(this.btnCancel);
			this.pnlDatas.Controls.Add(this.btnCheck);
			this.pnlDatas.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlDatas.Location = new System.Drawing.Point(261, 0);
			this.pnlDatas.Name = "pnlDatas";
			this.pnlDatas.Size = new System.Drawing.Size(282, 343);
			this.pnlDatas.TabIndex = 2;
			// 
			// pnlSubGroup
			// 
			this.pnlSubGroup.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.pnlSubGroup.Controls.Add(this.lblId);
			this.pnlSubGroup.Controls.Add(this.ptxtId);
			this.pnlSubGroup.Controls.Add(this.lblLettering);
			this.pnlSubGroup.Controls.Add(this.ptxtLetteringSub);
			this.pnlSubGroup.Location = new System.Drawing.Point(3, 231);
			this.pnlSubGroup.Name = "pnlSubGroup";
			this.pnlSubGroup.Size = new System.Drawing.Size(272, 60);
			this.pnlSubGroup.TabIndex = 73;
			// 
			// lblId
			// 
			this.lblId.Appearance.Options.UseFont = true;
			this.lblId.Location = new System.Drawing.Point(11, 7);
			this.lblId.Name = "lblId";
			this.lblId.Size = new System.Drawing.Size(11, 13);
			this.lblId.TabIndex = 117;
			this.lblId.Text = "ID";
			// 
			// ptxtId
			// 
			this.ptxtId.DataField = "ID";
			this.ptxtId.Location = new System.Drawing.Point(7, 26);
			this.ptxtId.MaxLength = 0;
			this.ptxtId.Name = "ptxtId";
			this.ptxtId.Properties.Appearance.Options.UseTextOptions = true;
			this.ptxtId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.ptxtId.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtId.Size = new System.Drawing.Size(44, 20);
			this.ptxtId.TabIndex = 130;
			this.ptxtId.TypeCode = 0;
			this.ptxtId.UseParentFont = true;
			// 
			// lblLettering
			// 
			this.lblLettering.Appearance.Options.UseFont = true;
			this.lblLettering.Location = new System.Drawing.Point(61, 8);
			this.lblLettering.Name = "lblLettering";
			this.lblLettering.Size = new System.Drawing.Size(60, 13);
			this.lblLettering.TabIndex = 112;
			this.lblLettering.Text = "Bezeichnung";
			// 
			// ptxtLetteringSub
			// 
			this.ptxtLetteringSub.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.ptxtLetteringSub.DataField = "Lettering";
			this.ptxtLetteringSub.Location = new System.Drawing.Point(57, 26);
			this.ptxtLetteringSub.MaxLength = 0;
			this.ptxtLetteringSub.Name = "ptxtLetteringSub";
			this.ptxtLetteringSub.Properties.NullValuePromptAlwaysVisible = false;
			this.ptxtLetteringSub.Size = new System.Drawing.Size(208, 20);
			this.ptxtLetteringSub.TabIndex = 135;
			this.ptxtLetteringSub.TypeCode = 0;
			this.ptxtLetteringSub.UseParentFont = true;
			// 
			// btnDelete1
			// 
			this.btnDelete1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnDelete1.Location = new System.Drawing.Point(62, 296);
			this.btnDelete1.Name = "btnDelete1";
			this.btnDelete1.Size = new System.Drawing.Size(22, 22);
			toolTipTitleItem4.Text = "Löschen";
			superToolTip4.Items.Add(toolTipTitleItem4);
			this.btnDelete1.SuperTip = superToolTip4;
			this.btnDelete1.TabIndex = 71;
			this.btnDelete1.TabStop = false;
			this.btnDelete1.Click += new System.EventHandler(this.btnDelete1_Click);
			// 
			// btnEdit1
			// 
			this.btnEdit1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnEdit1.Location = new System.Drawing.Point(34, 296);
			this.btnEdit1.Name = "btnEdit1";
			this.btnEdit1.Size = new System.Drawing.Size(22, 22);
			toolTipTitleItem5.Text = "Bearbeiten";
			superToolTip5.Items.Add(toolTipTitleItem5);
			this.btnEdit1.SuperTip = superToolTip5;
			this.btnEdit1.TabIndex = 71;
			this.btnEdit1.TabStop = false;
			this.btnEdit1.Click += new System.EventHandler(this.btnEdit1_Click);
			// 
			// btnNew1
			// 
			this.btnNew1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnNew1.Location = new System.Drawing.Point(6, 296);
			this.btnNew1.Name = "btnNew1";
			this.btnNew1.Size = new System.Drawing.Size(22, 22);
			toolTipTitleItem6.Text = "Neu";
			superToolTip6.Items.Add(toolTipTitleItem6);
			this.btnNew1.SuperTip = superToolTip6;
			this.btnNew1.TabIndex = 72;
			this.btnNew1.TabStop = false;
			this.btnNew1.Click += new System.EventHandler(this.btnNew1_Click);
			// 
			// lblGroupsSub
			// 
			this.lblGroupsSub.Location = new System.Drawing.Point(6, 9);
			this.lblGroupsSub.Name = "lblGroupsSub";
			this.lblGroupsSub.Size = new System.Drawing.Size(143, 17);
			this.lblGroupsSub.TabIndex = 71;
			this.lblGroupsSub.Text = "Anlagenuntergruppe";
			// 
			// listSubItems
			// 
			this.listSubItems.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.listSubItems.Appearance.Options.UseFont = true;
			this.listSubItems.AutoItemSize = false;
			this.listSubItems.HighlightedItemStyle = DevExpress.XtraEditors.HighlightStyle.Standard;
			this.listSubItems.HotTrackSelectMode = DevExpress.XtraEditors.HotTrackSelectMode.SelectItemOnHotTrackEx;
			this.listSubItems.IncrementalSearch = true;
			this.listSubItems.Location = new System.Drawing.Point(3, 28);
			this.listSubItems.Name = "listSubItems";
			this.listSubItems.Size = new System.Drawing.Size(272, 186);
			this.listSubItems.TabIndex = 1;
			this.listSubItems.SelectedValueChanged += new System.EventHandler(this.listSubItems_SelectedValueChanged);
			this.listSubItems.DoubleClick += new System.EventHandler(this.listSubItems_DoubleClick);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.Location = new System.Drawing.Point(235, 296);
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
			this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCheck.Location = new System.Drawing.Point(191, 296);
			this.btnCheck.Name = "btnCheck";
			this.btnCheck.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem8.Text = "Übernehmen";
			superToolTip8.Items.Add(toolTipTitleItem8);
			this.btnCheck.SuperTip = superToolTip8;
			this.btnCheck.TabIndex = 11;
			this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
			// 
			// frmObjectsGroups
			// 
			this.ClientSize = new System.Drawing.Size(543, 343);
			this.Controls.Add(this.pnlDatas);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.pnlList);
			this.KeyPreview = true;
			this.MinimumSize = new System.Drawing.Size(384, 357);
			this.Name = "frmObjectsGroups";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Anlagengruppen";
			this.Load += new System.EventHandler(this.frmObjectsGroups_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmObjectsGroups_HelpRequested);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmObjectsGroups_KeyDown);
			this.pnlList.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pnlMainGroup)).EndInit();
			this.pnlMainGroup.ResumeLayout(false);
			this.pnlMainGroup.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ptxtIDMain.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtLettering.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lstItems)).EndInit();
			this.pnlDatas.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pnlSubGroup)).EndInit();
			this.pnlSubGroup.ResumeLayout(false);
			this.pnlSubGroup.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ptxtId.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ptxtLetteringSub.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.listSubItems)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion


		#region "Events Form"

		/// <summary>
		/// The type combo is filled before the lists so that the first displayed main group can
		/// show its type. Both panels are then locked until an add or edit opens one of them.
		/// </summary>
		private void frmObjectsGroups_Load(object sender, EventArgs e)
		{
			try
			{
				this.mclsAppSettings.Constants.FillListControl("OBJECTTYPE", this.pcmbType,"");

				FillListItems();

				ScreenHandler.SetEditMode(pnlList, false);
				ScreenHandler.SetEditMode(pnlDatas, false);
				SwitchEditMode(false);

				this.mclsAppSettings.TranslateSDCombiBoxColumns(this);
				this.mclsAppSettings.IndivAfterOpen(this, true);
			}
			catch(Exception ex) 
			{
				this.mclsAppSettings.ExHandler.ShowException(ex);
			}
		}
		#endregion "Events Form"


		#region "Events object"

		/// <summary>
		/// Reacts only while the list has focus, so selection changes made in code (for example in
		/// FillListItems) do not trigger a second read. Read errors are not reported here.
		/// </summary>
		private void lstItems_SelectedValueChanged(object sender, EventArgs e)
		{
			if(this.lstItems.Focused && this.lstItems.ItemCount > 0)
			{	RecordReadAndDisplay(ExHandler.enuExHandling.NoMessage);
			}
		}


		/// <summary>
		/// The focus check keeps RecordDisplay's own selection from causing a duplicate read.
		/// </summary>
		private void listSubItems_SelectedValueChanged(object sender, EventArgs e)
		{
			try
			{
				if(this.listSubItems.Focused && this.listSubItems.ItemCount > 0 && ((ZallaFen.TableHandlerDb)this.mclsGroups).Read(this.listSubItems.SelectedValue.ToString()))
				{	((ZallaFen.TableHandler)this.mclsGroups).DisplayAtControl(this.pnlDatas);
				}
			}
			catch(Exception ex) 
			{
				this.mclsAppSettings.ExHandler.ShowException(ex);
			}
		}


		private void lstItems_DoubleClick(object sender, EventArgs e)
		{
			RecordEdit(true);
		}


		/// <summary>
		/// Routes the double-click through the sub-level edit button's click handler.
		/// </summary>
		private void listSubItems_DoubleClick(object sender, EventArgs e)
		{
			this.btnEdit1.PerformClick();
		}
		#endregion "Events object"


		#region "Events specific"

		private void frmObjectsGroups_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			AppRoutines.DisplayHelp(this, @"Stammdaten_Anlagegruppen.htm");
			hlpevent.Handled	= true;
		}


		/// <summary>
		/// Runs before the focused control sees the key because KeyPreview is set. Escape cancels
		/// an edit or closes the form. Return saves an edit, or starts editing the focused list's
		/// entry. Ctrl+F searches the focused list. Unhandled keys go to WindowHandler, and
		/// exceptions are ignored.
		/// </summary>
		private void frmObjectsGroups_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				if(e.KeyCode == Keys.Escape)
				{
					e.Handled = true;
					if(((ZallaFen.TableHandler)this.mclsGroups).IsUpdateable)
					{	CancelEdit();
					}
					else
					{
						this.Close();
					}
				}

				if(e.KeyCode == Keys.Return)
				{
					e.Handled = true;
					if(((ZallaFen.TableHandler)this.mclsGroups).IsUpdateable)
					{	RecordUpdate();
					}
					else
					{			
						if(this.lstItems.Focused && this.lstItems.SelectedItem.ToString() != "" )
						{	RecordEdit(true);
						}
						if(this.listSubItems.Focused && this.listSubItems.SelectedItem.ToString() != "")
						{	RecordEdit(false);
						}
					}
				}
			
				if(e.Control && e.KeyCode == Keys.F)
				{
					if (this.lstItems.Focused)
					{
						ZallaFen.ScreenHandler.SearchList(this.lstItems, "");
						e.Handled = true;
					}
					if (this.listSubItems.Focused)
					{
						ZallaFen.ScreenHandler.SearchList(this.listSubItems, "");
						e.Handled = true;
					}
				}

				if(!e.Handled)
				{
					ZenlaVik.AppRoutines.WindowHandler(e, this.mclsAppSettings);
				}
			}
			catch(Exception)
			{
			}
		}
		#endregion "Events specific"


		#region "Events control"

		private void btnNew_Click(object sender, EventArgs e)
		{
			RecordAdd(true);
		}


		private void btnEdit_Click(object sender, EventArgs e)
		{
			RecordEdit(true);
		}


		private void btnDelete_Click(object sender, EventArgs e)
		{
			RecordDelete();
		}


		private void btnCheck_Click(object sender, EventArgs e)
		{
			RecordUpdate();	
		}


		/// <summary>
		/// CancelEdit returns false when the user aborts the save prompt or the save fails, so the
		/// negation keeps the form in edit mode in that case.
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			if(((ZallaFen.TableHandler)this.mclsGroups).IsUpdateable)
			{	SwitchEditMode(!CancelEdit());
			}
			else
			{
				this.Close();
			}
		}


		private void btnNew1_Click(object sender, EventArgs e)
		{
			RecordAdd(false);
		}


		private void btnEdit1_Click(object sender, EventArgs e)
		{
			RecordEdit(false);
		}


		/// <summary>
		/// Deletes the selected sub group without checking the result, then rereads the main group,
		/// which refills the sub list.
		/// </summary>
		private void btnDelete1_Click(object sender, EventArgs e)
		{
			if(this.listSubItems.ItemCount > 0 && ((ZallaFen.TableHandlerDb)this.mclsGroups).Read(this.listSubItems.SelectedValue.ToString()))
			{
				((ZallaFen.TableHandlerDb)this.mclsGroups).Delete(true);
				RecordReadAndDisplay(ExHandler.enuExHandling.NoMessage);
			}
		}
		#endregion "Events control"

	}
}
