/*
 * Maintains error groups together with each group's error codes (type "E") and damage entries
 * (type "D") in three side-by-side lists. One Error_Groups instance holds the group record
 * currently read, added or edited. Its Codes member holds the code or damage record, and both the
 * code panel and the damage panel read from and write to it. Add and edit set one of the three
 * boEditMode flags and call SwitchEditMode(true), which locks the lists and row buttons.
 * RecordUpdate saves every flagged panel, and CancelEdit clears all flags after optionally
 * prompting to save. Selecting a group goes through RecordReadAndDisplay and RecordDisplay, which
 * re-read the group and refill both dependent lists.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ZallaFen;
using ZenlaVik.Tables;

namespace ZenlaVik
{
    /// <summary>
    /// Summary description for frmErrorCodes.
    /// Eintrag Fehlercodes
    /// </summary>
    public class frmErrorCodes : DevExpress.XtraEditors.XtraForm
    {
        private System.Windows.Forms.Panel pnlList;
        private ZallaFen.Controls.IO.SDListBox lstItems;
        private System.Windows.Forms.Panel pnlDatas;
        private DevExpress.XtraEditors.SimpleButton btnEdit;
        private DevExpress.XtraEditors.SimpleButton btnNew;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnCheck;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private ZallaFen.Controls.IO.SDListBox listSubItems;
        private System.Windows.Forms.Label lblMainGroup;
        private System.Windows.Forms.Label lblGroupsSub;

        private DevExpress.XtraEditors.SimpleButton btnDelete1;
        private DevExpress.XtraEditors.SimpleButton btnEdit1;
        private DevExpress.XtraEditors.SimpleButton btnNew1;
        private DevExpress.XtraEditors.PanelControl pnlMainGroup;
        private DevExpress.XtraEditors.PanelControl pnlSubGroup;
        private ZallaFen.Controls.IO.SDTextBox ptxtLettering;
        private ZallaFen.Controls.IO.SDTextBox ptxtLetteringSub;
        private ZallaFen.Controls.IO.SDTextBox ptxtIDMain;
        private DevExpress.XtraEditors.LabelControl lblIDMain;
        private DevExpress.XtraEditors.LabelControl lblLetteringMain;
        private ZallaFen.Controls.IO.SDTextBox ptxtId;
        private DevExpress.XtraEditors.LabelControl lblLettering;
        private DevExpress.XtraEditors.LabelControl lblId;
        private System.Windows.Forms.Panel pnlDamages;
        private ZallaFen.Controls.IO.SDListBox lstDamages;
        private System.Windows.Forms.Label lblGroupDamage;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private DevExpress.XtraEditors.PanelControl pnlDamageGroup;
        private DevExpress.XtraEditors.LabelControl lblIDDamage;
        private ZallaFen.Controls.IO.SDTextBox ptxtIDDamage;
        private DevExpress.XtraEditors.LabelControl lblDescription;
        private ZallaFen.Controls.IO.SDTextBox ptxtDescription;
        private DevExpress.XtraEditors.SimpleButton btnDelete2;
        private DevExpress.XtraEditors.SimpleButton btnEdit2;
        private DevExpress.XtraEditors.SimpleButton btnNew2;

        private AppSettings mclsAppSettings;
        /// <summary>
        /// Current group record; its Codes member is the single code record shared by the "E" and
        /// "D" panels, so whichever panel was last read or added determines what AcceptFromControl
        /// and Update work on.
        /// </summary>
        private Error_Groups mclsGroups;
        /// <summary>
        /// Used only to fill the two object group combo boxes on the main group panel.
        /// </summary>
        private Objects mclsObject;
        /// <summary>
        /// Each flag is set by add or edit of its panel and cleared either by RecordUpdate for that
        /// panel or all together by a successful CancelEdit.
        /// </summary>
        private bool boEditModeMainGroup;
        private bool boEditModeSubGroup;
        private bool boEditModeDamageGroup;
        private ZallaFen.Controls.IO.SDCombiBox pcmbObjectMainGroup;
        private ZallaFen.Controls.IO.SDCombiBox pcmbObjectSubGroup;
        private System.Windows.Forms.Label lblObjectGroup;
        private System.Windows.Forms.Label label1;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Form values are applied before the controls are created and SetupForm runs after them;
        /// both data objects then share the application's connection, and the Objects instance also
        /// receives the company id.
        /// </summary>
        public frmErrorCodes(AppSettings clsAppSettings)
        {
            mclsAppSettings = clsAppSettings;

            mclsAppSettings.SetFormValues(this);

            InitializeComponent();

            mclsAppSettings.SetupForm(this);

            mclsGroups = new Error_Groups(mclsAppSettings.Connection);
            mclsObject = new Objects(mclsAppSettings.Connection, mclsAppSettings.IdCompany, 70);
        }

        /// <summary>
        /// Asks ScreenHandler whether any control on this form was changed; CancelEdit uses it to
        /// decide whether to show the save prompt.
        /// </summary>
        private bool IsModified => ScreenHandler.IsModified(this);

        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new XtraFormPainter(this, this.LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
        }

        /// <summary>
        /// bearbeitung zurücksetzen/abbrechen
        /// </summary>
        private bool CancelEdit()
        {
            bool boReturn = true;

            try 
            {
                if (mclsGroups.IsUpdateable || mclsGroups.Codes.IsUpdateable)
                {
                    if (IsModified)
                    {
                        switch (mclsAppSettings.ExHandler.DlgSaveChanges())
                        {
                            case DialogResult.Yes:
                                boReturn = RecordUpdate();
                                break;
                            case DialogResult.No:
                                boReturn = true;
                                break;
                            default:
                                boReturn = false;	// abort all
                                break;
                        }
				    }

				    if (boReturn)
				    {
					    SwitchEditMode(false);
					    boEditModeMainGroup = false;
					    boEditModeSubGroup = false;
					    boEditModeDamageGroup = false;
				    }
                }

                return boReturn;
            }
            catch (System.Exception err)
            {
                mclsAppSettings.ExHandler.ShowException(err);
                return boReturn;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Writes the form's values back through SetIniFormValues on every Dispose call, before
            // the designer components are released.
            mclsAppSettings.SetIniFormValues(this);

            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Daten in Liste einlesen
        /// </summary>
        private void FillListItems()
        {
            // Passing null makes the refill select the first group instead of locating a
            // particular one.
            FillListItems(null);
        }

        /// <summary>
        /// inkl. selektieren eines bestimmten Datensatzes
        /// </summary>
        private void FillListItems(object selectId)
        {
            try
            {
                mclsGroups.FillListControl(lstItems, null);
                		
                if (selectId == null && lstItems.ItemCount > 0)	
                {
                    // select first entry
                    lstItems.SelectedIndex = 0;	
                }
                else
                {
                    // select an defined entry
                    ScreenHandler.ListBoxLocate(lstItems, selectId);			
                }
            		
                // The selection was set by code here, and lstItems_SelectedValueChanged only
                // reacts while the list has focus, so this explicit read makes sure the panels
                // match the new selection.
                RecordReadAndDisplay(ExHandler.enuExHandling.IndicateReadExc);
            }
            catch (System.Exception err)
            {
                mclsAppSettings.ExHandler.ShowException(err);
            }
        }
        
        /// <summary>
        /// neuen Datensatz anlegen
        /// </summary>
        private void RecordAdd(bool boMainGroup)
        {
            try 
            { 
                if (boMainGroup) 
                { 
                    mclsGroups.Add();

                    // The panel is put into edit mode and the rest of the UI is locked before the
                    // blank record is displayed.
                    ScreenHandler.SetEditMode(pnlMainGroup, true);
                    SwitchEditMode(true);
				
                    boEditModeMainGroup = true;

                    mclsGroups.DisplayAtControl(pnlMainGroup);
                }
                else
                {
                    // enabled em bearbeiten für untergruppe, wenn hauptgruppe selektiert
                    if (lstItems.SelectedValue != null)
                    {
                        mclsGroups.Codes.Add();

                        ScreenHandler.SetEditMode(pnlSubGroup, true);
                        SwitchEditMode(true);

                        boEditModeSubGroup = true;

                        // Grouping and ErrorType come from the selection and the fixed type, not
                        // from the panel, which ties the new code to the selected group as an "E"
                        // entry.
                        mclsGroups.Codes.Grouping = lstItems.SelectedValue.ToString();
                        mclsGroups.Codes.ErrorType = "E";
                        mclsGroups.Codes.DisplayAtControl(pnlSubGroup);
                    }
				    else
                    {
                        mclsAppSettings.DisplayMessage("Bitte zuerst Fehlergruppe auswählen !");
                    }
                }				
            }
            catch (System.Exception err) 
            {
                mclsAppSettings.ExHandler.ShowException(err);
            }
        }

        /// <summary>
        /// Datensatz löschen
        /// </summary>
        private void RecordDelete()
        {
            try 
            {
                if (lstItems.SelectedValue != null)
                {
                    if (mclsGroups.Read(lstItems.SelectedValue.ToString(), ExHandler.enuExHandling.IndicateReadExc))
                    {
                        if (mclsAppSettings.ExHandler.DlgDeleteRecord(lstItems.SelectedValue.ToString()) == DialogResult.Yes)
                        {
                            mclsGroups.Codes.DeleteAll (lstItems.SelectedValue.ToString());
                            mclsGroups.Delete (false);
                            FillListItems();
                        }
                    }
                }
            }
            catch (System.Exception err)
            {
                mclsAppSettings.ExHandler.ShowException(err);
            }
        }

        /// <summary>
        /// Datensatz anzeigen
        /// </summary>
        private void RecordDisplay()
        {
            try 
            {
                if (lstItems.ItemCount > 0)
                {
                    // Fehlercodes select
                    mclsGroups.Codes.FillListControl(lstItems.SelectedValue.ToString(), "E", listSubItems);

                    // Schadengruppen select
                    mclsGroups.Codes.FillListControl (lstItems.SelectedValue.ToString(), "D", lstDamages);

                    // Fehlercodes
                    if (listSubItems.ItemCount > 0)
                    {
                        if (mclsGroups.Codes.Read2 (lstItems.SelectedValue.ToString(), listSubItems.SelectedValue.ToString(), "E", ExHandler.enuExHandling.IgnoreException))
                        {
                            mclsGroups.Codes.DisplayAtControl(pnlSubGroup);
                        }
                    }
                    else
                    {
                        ptxtId.Text = String.Empty;
                        ptxtLetteringSub.Text = String.Empty;
                    }

                    // Schaden
                    if (lstDamages.ItemCount > 0)
                    {
                        if (mclsGroups.Codes.Read2 (lstItems.SelectedValue.ToString(), lstDamages.SelectedValue.ToString(), "D", ExHandler.enuExHandling.IgnoreException))
                        {
                            mclsGroups.Codes.DisplayAtControl(pnlDamageGroup);
                        }
                    }
                    else
                    {
                        ptxtIDDamage.Text = String.Empty;
                        ptxtDescription.Text = String.Empty;
                    }
                }
                else
                {
                    ptxtId.Text = String.Empty;
                    ptxtLetteringSub.Text = String.Empty;
                    ptxtIDDamage.Text = String.Empty;
                    ptxtDescription.Text = String.Empty;
                }
            }
            catch (System.Exception err)
            {
                mclsAppSettings.ExHandler.ShowException(err);
            }
        }

        /// <summary>
        /// Datensatz bearbeiten
        /// </summary>
        private void RecordEdit(bool boMainGroup)
        {
            try
            {
                if (!boMainGroup)
                {
                    if (listSubItems.ItemCount > 0 && mclsGroups.Codes.Read2 (lstItems.SelectedValue.ToString(), listSubItems.SelectedValue.ToString(), "E", ExHandler.enuExHandling.IndicateReadExc))
                    {
                        boEditModeSubGroup = true;
                        ScreenHandler.SetEditMode (pnlSubGroup, boEditModeSubGroup);
                        mclsGroups.Codes.Edit();
                        SwitchEditMode(true);
                    }
        	    }
                else
                {
                    if (lstItems.SelectedValue != null && mclsGroups.Read (lstItems.SelectedValue.ToString(), ExHandler.enuExHandling.IndicateReadExc))
                    {
                        boEditModeMainGroup = true;
                        ScreenHandler.SetEditMode (pnlMainGroup, boEditModeMainGroup);
                        mclsGroups.Edit();
                        SwitchEditMode(true);
                    }
                }
            }
            catch (System.Exception err)
            {
                mclsAppSettings.ExHandler.ShowException(err);
            }            			
        }

        /// <summary>
        /// Datensatz abholen und anzeigen
        /// </summary>
        private bool RecordReadAndDisplay(ExHandler.enuExHandling iOnEx)
        {
            try
            {
                mclsGroups.Read(lstItems.SelectedValue.ToString(), ExHandler.enuExHandling.DisplayException);
                mclsGroups.DisplayAtControl(pnlList);

                RecordDisplay();
            
                return true;
            }
            catch (System.Exception err)
            {
                mclsAppSettings.ExHandler.HandleException(err, iOnEx);
                return false;
            }
        }

        /// <summary>
        /// aktuellen Datensatz speichern
        /// </summary>
        private bool RecordUpdate()
        {
            bool boReturn = false;

            try
            {
                if (boEditModeMainGroup) 
                { 
                    mclsGroups.AcceptFromControl(pnlMainGroup);
                
                    // new record
                    if (String.IsNullOrEmpty(mclsGroups.ID.ToString()))	
                    {
                        mclsGroups.ID = mclsGroups.FreeId.ToString();
                    }

                    mclsGroups.Update();

                    // Passing the saved group's id keeps that group selected after the refill,
                    // which also re-reads it and its lists.
                    FillListItems (mclsGroups.ID);

                    ScreenHandler.SetEditMode(pnlMainGroup, false);

                    boEditModeMainGroup = false; 
                    boReturn = true;

                    SwitchEditMode(false);
                }			
			
        	    // A code uses the same FreeId rule as a group. For example, a code added with
        	    // btnNew1 arrives here with an empty ID, gets an id from Codes.FreeId, and is then
        	    // saved under the group set in RecordAdd.
        	    if (boEditModeSubGroup)	
                {
                    mclsGroups.Codes.AcceptFromControl(pnlSubGroup);

                    // new record
                    if (String.IsNullOrEmpty(mclsGroups.Codes.ID.ToString()))
                    {
                        mclsGroups.Codes.ID = mclsGroups.Codes.FreeId.ToString();
                    }

                    mclsGroups.Codes.Update();

                    // Refilling on the owning group reloads both code lists through
                    // RecordReadAndDisplay, so the saved code appears in its list.
                    FillListItems (mclsGroups.ID);

                    ScreenHandler.SetEditMode(pnlSubGroup, false);

                    boEditModeSubGroup = false; 
                    boReturn = true;

                    SwitchEditMode(false);
                }			
			
                // A damage entry added by btnNew2_Click or edited by btnEdit2_Click is saved
                // through the same shared Codes object.
                if (boEditModeDamageGroup)	
                {
                    mclsGroups.Codes.AcceptFromControl(pnlDamageGroup);

                    // new record
                    if (String.IsNullOrEmpty(mclsGroups.Codes.ID.ToString()))
                    {
                        mclsGroups.Codes.ID = mclsGroups.Codes.FreeId.ToString();
                    }

                    mclsGroups.Codes.Update();

                    FillListItems (mclsGroups.ID);

                    ScreenHandler.SetEditMode(pnlDamageGroup, false);

                    boEditModeDamageGroup = false; 
                    boReturn = true;

                    SwitchEditMode(false);
                }
        	    
                return boReturn;
            }
            catch (System.Exception err)
            {
                mclsAppSettings.ExHandler.ShowException(err);
                return boReturn;
            }
        }

        /// <summary>
        /// Umschalten in Bearbeitungsmodus/Anzeigemodus
        /// </summary>
        private void SwitchEditMode(bool bAllowEdit)
        {
            btnNew.Enabled = !bAllowEdit;
            btnEdit.Enabled = !bAllowEdit;
            btnDelete.Enabled = !bAllowEdit;

            btnNew1.Enabled = !bAllowEdit;
            btnEdit1.Enabled = !bAllowEdit;
            btnDelete1.Enabled = !bAllowEdit;

            btnNew2.Enabled = !bAllowEdit;
            btnEdit2.Enabled = !bAllowEdit;
            btnDelete2.Enabled = !bAllowEdit;

            btnCheck.Enabled = bAllowEdit;

            if (!bAllowEdit)
            {
                ScreenHandler.SetEditMode(pnlMainGroup, false);
                ScreenHandler.SetEditMode(pnlSubGroup, false);
                ScreenHandler.SetEditMode(pnlDamageGroup, false);
            }

            // The lists are usable only outside edit mode.
            lstItems.Enabled = !bAllowEdit;
            listSubItems.Enabled = !bAllowEdit;
            lstDamages.Enabled = !bAllowEdit;
        }

        #region WindowsForms-Designer (generated code)

        /// <summary>
        /// Lays out three columns (groups with the main group panel, codes, damages) separated by
        /// two thin panels. KeyPreview makes the form's KeyDown handler see keys before the focused
        /// control does, and changing the main object group combo triggers a refill of the sub
        /// group combo.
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
            DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem10 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip11 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem11 = new DevExpress.Utils.ToolTipTitleItem();
            this.pnlList = new System.Windows.Forms.Panel();
            this.pnlMainGroup = new DevExpress.XtraEditors.PanelControl();
            this.pcmbObjectMainGroup = new ZallaFen.Controls.IO.SDCombiBox();
            this.pcmbObjectSubGroup = new ZallaFen.Controls.IO.SDCombiBox();
            this.lblObjectGroup = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.ptxtIDMain = new ZallaFen.Controls.IO.SDTextBox();
            this.lblIDMain = new DevExpress.XtraEditors.LabelControl();
            this.lblLetteringMain = new DevExpress.XtraEditors.LabelControl();
            this.ptxtLettering = new ZallaFen.Controls.IO.SDTextBox();
            this.lblMainGroup = new System.Windows.Forms.Label();
            this.lstItems = new ZallaFen.Controls.IO.SDListBox();
            this.btnNew = new DevExpress.XtraEditors.SimpleButton();
            this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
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
            this.pnlDamages = new System.Windows.Forms.Panel();
            this.btnDelete2 = new DevExpress.XtraEditors.SimpleButton();
            this.btnEdit2 = new DevExpress.XtraEditors.SimpleButton();
            this.btnNew2 = new DevExpress.XtraEditors.SimpleButton();
            this.pnlDamageGroup = new DevExpress.XtraEditors.PanelControl();
            this.lblIDDamage = new DevExpress.XtraEditors.LabelControl();
            this.ptxtIDDamage = new ZallaFen.Controls.IO.SDTextBox();
            this.lblDescription = new DevExpress.XtraEditors.LabelControl();
            this.ptxtDescription = new ZallaFen.Controls.IO.SDTextBox();
            this.lstDamages = new ZallaFen.Controls.IO.SDListBox();
            this.lblGroupDamage = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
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
            this.pnlDamages.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlDamageGroup)).BeginInit();
            this.pnlDamageGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtIDDamage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstDamages)).BeginInit();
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
            this.pnlList.Size = new System.Drawing.Size(255, 321);
            this.pnlList.TabIndex = 0;
            // 
            // pnlMainGroup
            // 
            this.pnlMainGroup.Controls.Add(this.pcmbObjectMainGroup);
            this.pnlMainGroup.Controls.Add(this.pcmbObjectSubGroup);
            this.pnlMainGroup.Controls.Add(this.lblObjectGroup);
            this.pnlMainGroup.Controls.Add(this.label1);
            this.pnlMainGroup.Controls.Add(this.ptxtIDMain);
            this.pnlMainGroup.Controls.Add(this.lblIDMain);
            this.pnlMainGroup.Controls.Add(this.lblLetteringMain);
            this.pnlMainGroup.Controls.Add(this.ptxtLettering);
            this.pnlMainGroup.Location = new System.Drawing.Point(2, 155);
            this.pnlMainGroup.Name = "pnlMainGroup";
            this.pnlMainGroup.Size = new System.Drawing.Size(249, 116);
            this.pnlMainGroup.TabIndex = 71;
            // 
            // pcmbObjectMainGroup
            // 
            this.pcmbObjectMainGroup.Appearance.Options.UseFont = true;
            this.pcmbObjectMainGroup.DataField = "IdObjectMainGroup";
            this.pcmbObjectMainGroup.DataSource = null;
            this.pcmbObjectMainGroup.DisplayMember = "";
            this.pcmbObjectMainGroup.Location = new System.Drawing.Point(102, 52);
            this.pcmbObjectMainGroup.Margin = new System.Windows.Forms.Padding(1);
            this.pcmbObjectMainGroup.Modified = false;
            this.pcmbObjectMainGroup.Name = "pcmbObjectMainGroup";
            this.pcmbObjectMainGroup.ReadOnly = false;
            this.pcmbObjectMainGroup.Size = new System.Drawing.Size(141, 26);
            this.pcmbObjectMainGroup.SizeCombo = ((ushort)(80));
            this.pcmbObjectMainGroup.TabIndex = 115;
            this.pcmbObjectMainGroup.ValueMember = "";
            this.pcmbObjectMainGroup.Text_Changed += new System.EventHandler(this.pcmbObjectMainGroup_Text_Changed);
            // 
            // pcmbObjectSubGroup
            // 
            this.pcmbObjectSubGroup.Appearance.Options.UseFont = true;
            this.pcmbObjectSubGroup.DataField = "IdObjectSubGroup";
            this.pcmbObjectSubGroup.DataSource = null;
            this.pcmbObjectSubGroup.DisplayMember = "";
            this.pcmbObjectSubGroup.Location = new System.Drawing.Point(102, 82);
            this.pcmbObjectSubGroup.Margin = new System.Windows.Forms.Padding(1);
            this.pcmbObjectSubGroup.Modified = false;
            this.pcmbObjectSubGroup.Name = "pcmbObjectSubGroup";
            this.pcmbObjectSubGroup.ReadOnly = false;
            this.pcmbObjectSubGroup.Size = new System.Drawing.Size(141, 26);
            this.pcmbObjectSubGroup.SizeCombo = ((ushort)(80));
            this.pcmbObjectSubGroup.TabIndex = 116;
            this.pcmbObjectSubGroup.ValueMember = "";
            // 
            // lblObjectGroup
            // 
            this.lblObjectGroup.Location = new System.Drawing.Point(5, 57);
            this.lblObjectGroup.Name = "lblObjectGroup";
            this.lblObjectGroup.Size = new System.Drawing.Size(93, 17);
            this.lblObjectGroup.TabIndex = 117;
            this.lblObjectGroup.Text = "Anlagengruppe";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(5, 87);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(93, 17);
            this.label1.TabIndex = 118;
            this.label1.Text = "Untergruppe";
            // 
            // ptxtIDMain
            // 
            this.ptxtIDMain.DataField = "ID";
            this.ptxtIDMain.Location = new System.Drawing.Point(7, 26);
            this.ptxtIDMain.MaxLength = 0;
            this.ptxtIDMain.Name = "ptxtIDMain";
            this.ptxtIDMain.Properties.Appearance.Options.UseFont = true;
            this.ptxtIDMain.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtIDMain.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtIDMain.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtIDMain.Size = new System.Drawing.Size(44, 21);
            this.ptxtIDMain.TabIndex = 25;
            this.ptxtIDMain.TypeCode = 0;
            // 
            // lblIDMain
            // 
            this.lblIDMain.Appearance.Options.UseFont = true;
            this.lblIDMain.Location = new System.Drawing.Point(12, 10);
            this.lblIDMain.Name = "lblIDMain";
            this.lblIDMain.Size = new System.Drawing.Size(12, 14);
            this.lblIDMain.TabIndex = 114;
            this.lblIDMain.Text = "ID";
            // 
            // lblLetteringMain
            // 
            this.lblLetteringMain.Appearance.Options.UseFont = true;
            this.lblLetteringMain.Location = new System.Drawing.Point(57, 9);
            this.lblLetteringMain.Name = "lblLetteringMain";
            this.lblLetteringMain.Size = new System.Drawing.Size(69, 14);
            this.lblLetteringMain.TabIndex = 113;
            this.lblLetteringMain.Text = "Bezeichnung";
            // 
            // ptxtLettering
            // 
            this.ptxtLettering.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtLettering.DataField = "Description";
            this.ptxtLettering.Location = new System.Drawing.Point(57, 26);
            this.ptxtLettering.MaxLength = 0;
            this.ptxtLettering.Name = "ptxtLettering";
            this.ptxtLettering.Properties.Appearance.Options.UseFont = true;
            this.ptxtLettering.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtLettering.Size = new System.Drawing.Size(185, 21);
            this.ptxtLettering.TabIndex = 30;
            this.ptxtLettering.TypeCode = 0;
            // 
            // lblMainGroup
            // 
            this.lblMainGroup.Location = new System.Drawing.Point(3, 9);
            this.lblMainGroup.Name = "lblMainGroup";
            this.lblMainGroup.Size = new System.Drawing.Size(143, 17);
            this.lblMainGroup.TabIndex = 70;
            this.lblMainGroup.Text = "Fehlergruppe";
            // 
            // lstItems
            // 
            this.lstItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstItems.Appearance.Options.UseFont = true;
            this.lstItems.AutoItemSize = false;
            this.lstItems.HighlightedItemStyle = DevExpress.XtraEditors.HighlightStyle.Standard;
            this.lstItems.HotTrackSelectMode = DevExpress.XtraEditors.HotTrackSelectMode.SelectItemOnHotTrackEx;
            this.lstItems.IncrementalSearch = true;
            this.lstItems.Location = new System.Drawing.Point(2, 28);
            this.lstItems.Name = "lstItems";
            this.lstItems.Size = new System.Drawing.Size(250, 121);
            this.lstItems.TabIndex = 0;
            this.lstItems.SelectedValueChanged += new System.EventHandler(this.lstItems_SelectedValueChanged);
            this.lstItems.DoubleClick += new System.EventHandler(this.lstItems_DoubleClick);
            // 
            // btnNew
            // 
            this.btnNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnNew.Location = new System.Drawing.Point(6, 276);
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
            this.btnEdit.Location = new System.Drawing.Point(34, 276);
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
            this.btnDelete.Location = new System.Drawing.Point(62, 276);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(22, 22);
            toolTipTitleItem3.Text = "Löschen";
            superToolTip3.Items.Add(toolTipTitleItem3);
            this.btnDelete.SuperTip = superToolTip3;
            this.btnDelete.TabIndex = 10;
            this.btnDelete.TabStop = false;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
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
            this.pnlDatas.Location = new System.Drawing.Point(259, 0);
            this.pnlDatas.Name = "pnlDatas";
            this.pnlDatas.Size = new System.Drawing.Size(260, 321);
            this.pnlDatas.TabIndex = 2;
            // 
            // pnlSubGroup
            // 
            this.pnlSubGroup.Controls.Add(this.lblId);
            this.pnlSubGroup.Controls.Add(this.ptxtId);
            this.pnlSubGroup.Controls.Add(this.lblLettering);
            this.pnlSubGroup.Controls.Add(this.ptxtLetteringSub);
            this.pnlSubGroup.Location = new System.Drawing.Point(3, 211);
            this.pnlSubGroup.Name = "pnlSubGroup";
            this.pnlSubGroup.Size = new System.Drawing.Size(254, 60);
            this.pnlSubGroup.TabIndex = 73;
            // 
            // lblId
            // 
            this.lblId.Appearance.Options.UseFont = true;
            this.lblId.Location = new System.Drawing.Point(11, 8);
            this.lblId.Name = "lblId";
            this.lblId.Size = new System.Drawing.Size(12, 14);
            this.lblId.TabIndex = 117;
            this.lblId.Text = "ID";
            // 
            // ptxtId
            // 
            this.ptxtId.DataField = "ID";
            this.ptxtId.Location = new System.Drawing.Point(7, 26);
            this.ptxtId.MaxLength = 0;
            this.ptxtId.Name = "ptxtId";
            this.ptxtId.Properties.Appearance.Options.UseFont = true;
            this.ptxtId.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtId.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtId.Size = new System.Drawing.Size(44, 21);
            this.ptxtId.TabIndex = 130;
            this.ptxtId.TypeCode = 0;
            // 
            // lblLettering
            // 
            this.lblLettering.Appearance.Options.UseFont = true;
            this.lblLettering.Location = new System.Drawing.Point(61, 9);
            this.lblLettering.Name = "lblLettering";
            this.lblLettering.Size = new System.Drawing.Size(69, 14);
            this.lblLettering.TabIndex = 112;
            this.lblLettering.Text = "Bezeichnung";
            // 
            // ptxtLetteringSub
            // 
            this.ptxtLetteringSub.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtLetteringSub.DataField = "Description";
            this.ptxtLetteringSub.Location = new System.Drawing.Point(57, 26);
            this.ptxtLetteringSub.MaxLength = 0;
            this.ptxtLetteringSub.Name = "ptxtLetteringSub";
            this.ptxtLetteringSub.Properties.Appearance.Options.UseFont = true;
            this.ptxtLetteringSub.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtLetteringSub.Size = new System.Drawing.Size(190, 21);
            this.ptxtLetteringSub.TabIndex = 135;
            this.ptxtLetteringSub.TypeCode = 0;
            // 
            // btnDelete1
            // 
            this.btnDelete1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDelete1.Location = new System.Drawing.Point(62, 274);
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
            this.btnEdit1.Location = new System.Drawing.Point(34, 274);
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
            this.btnNew1.Location = new System.Drawing.Point(6, 274);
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
            this.lblGroupsSub.Text = "Fehlercode";
            // 
            // listSubItems
            // 
            this.listSubItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listSubItems.Appearance.Options.UseFont = true;
            this.listSubItems.AutoItemSize = false;
            this.listSubItems.HighlightedItemStyle = DevExpress.XtraEditors.HighlightStyle.Standard;
            this.listSubItems.HotTrackSelectMode = DevExpress.XtraEditors.HotTrackSelectMode.SelectItemOnHotTrackEx;
            this.listSubItems.IncrementalSearch = true;
            this.listSubItems.Location = new System.Drawing.Point(3, 28);
            this.listSubItems.Name = "listSubItems";
            this.listSubItems.Size = new System.Drawing.Size(254, 173);
            this.listSubItems.TabIndex = 1;
            this.listSubItems.SelectedValueChanged += new System.EventHandler(this.listSubItems_SelectedValueChanged);
            this.listSubItems.DoubleClick += new System.EventHandler(this.listSubItems_DoubleClick);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(221, 276);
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
            this.btnCheck.Location = new System.Drawing.Point(177, 276);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem8.Text = "Übernehmen";
            superToolTip8.Items.Add(toolTipTitleItem8);
            this.btnCheck.SuperTip = superToolTip8;
            this.btnCheck.TabIndex = 11;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // pnlDamages
            // 
            this.pnlDamages.Controls.Add(this.btnDelete2);
            this.pnlDamages.Controls.Add(this.btnEdit2);
            this.pnlDamages.Controls.Add(this.btnNew2);
            this.pnlDamages.Controls.Add(this.pnlDamageGroup);
            this.pnlDamages.Controls.Add(this.lstDamages);
            this.pnlDamages.Controls.Add(this.lblGroupDamage);
            this.pnlDamages.Controls.Add(this.btnCheck);
            this.pnlDamages.Controls.Add(this.btnCancel);
            this.pnlDamages.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlDamages.Location = new System.Drawing.Point(522, 0);
            this.pnlDamages.Name = "pnlDamages";
            this.pnlDamages.Size = new System.Drawing.Size(266, 321);
            this.pnlDamages.TabIndex = 13;
            // 
            // btnDelete2
            // 
            this.btnDelete2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDelete2.Location = new System.Drawing.Point(63, 274);
            this.btnDelete2.Name = "btnDelete2";
            this.btnDelete2.Size = new System.Drawing.Size(22, 22);
            toolTipTitleItem9.Text = "Löschen";
            superToolTip9.Items.Add(toolTipTitleItem9);
            this.btnDelete2.SuperTip = superToolTip9;
            this.btnDelete2.TabIndex = 76;
            this.btnDelete2.TabStop = false;
            this.btnDelete2.Click += new System.EventHandler(this.btnDelete2_Click);
            // 
            // btnEdit2
            // 
            this.btnEdit2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnEdit2.Location = new System.Drawing.Point(35, 274);
            this.btnEdit2.Name = "btnEdit2";
            this.btnEdit2.Size = new System.Drawing.Size(22, 22);
            toolTipTitleItem10.Text = "Bearbeiten";
            superToolTip10.Items.Add(toolTipTitleItem10);
            this.btnEdit2.SuperTip = superToolTip10;
            this.btnEdit2.TabIndex = 75;
            this.btnEdit2.TabStop = false;
            this.btnEdit2.Click += new System.EventHandler(this.btnEdit2_Click);
            // 
            // btnNew2
            // 
            this.btnNew2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnNew2.Location = new System.Drawing.Point(7, 274);
            this.btnNew2.Name = "btnNew2";
            this.btnNew2.Size = new System.Drawing.Size(22, 22);
            toolTipTitleItem11.Text = "Neu";
            superToolTip11.Items.Add(toolTipTitleItem11);
            this.btnNew2.SuperTip = superToolTip11;
            this.btnNew2.TabIndex = 77;
            this.btnNew2.TabStop = false;
            this.btnNew2.Click += new System.EventHandler(this.btnNew2_Click);
            // 
            // pnlDamageGroup
            // 
            this.pnlDamageGroup.Controls.Add(this.lblIDDamage);
            this.pnlDamageGroup.Controls.Add(this.ptxtIDDamage);
            this.pnlDamageGroup.Controls.Add(this.lblDescription);
            this.pnlDamageGroup.Controls.Add(this.ptxtDescription);
            this.pnlDamageGroup.Location = new System.Drawing.Point(3, 211);
            this.pnlDamageGroup.Name = "pnlDamageGroup";
            this.pnlDamageGroup.Size = new System.Drawing.Size(260, 60);
            this.pnlDamageGroup.TabIndex = 74;
            // 
            // lblIDDamage
            // 
            this.lblIDDamage.Appearance.Options.UseFont = true;
            this.lblIDDamage.Location = new System.Drawing.Point(11, 8);
            this.lblIDDamage.Name = "lblIDDamage";
            this.lblIDDamage.Size = new System.Drawing.Size(12, 14);
            this.lblIDDamage.TabIndex = 117;
            this.lblIDDamage.Text = "ID";
            // 
            // ptxtIDDamage
            // 
            this.ptxtIDDamage.DataField = "ID";
            this.ptxtIDDamage.Location = new System.Drawing.Point(7, 26);
            this.ptxtIDDamage.MaxLength = 0;
            this.ptxtIDDamage.Name = "ptxtIDDamage";
            this.ptxtIDDamage.Properties.Appearance.Options.UseFont = true;
            this.ptxtIDDamage.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtIDDamage.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtIDDamage.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtIDDamage.Size = new System.Drawing.Size(44, 21);
            this.ptxtIDDamage.TabIndex = 130;
            this.ptxtIDDamage.TypeCode = 0;
            // 
            // lblDescription
            // 
            this.lblDescription.Appearance.Options.UseFont = true;
            this.lblDescription.Location = new System.Drawing.Point(61, 9);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(69, 14);
            this.lblDescription.TabIndex = 112;
            this.lblDescription.Text = "Bezeichnung";
            // 
            // ptxtDescription
            // 
            this.ptxtDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtDescription.DataField = "Description";
            this.ptxtDescription.Location = new System.Drawing.Point(57, 26);
            this.ptxtDescription.MaxLength = 0;
            this.ptxtDescription.Name = "ptxtDescription";
            this.ptxtDescription.Properties.Appearance.Options.UseFont = true;
            this.ptxtDescription.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtDescription.Size = new System.Drawing.Size(196, 21);
            this.ptxtDescription.TabIndex = 135;
            this.ptxtDescription.TypeCode = 0;
            // 
            // lstDamages
            // 
            this.lstDamages.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstDamages.Appearance.Options.UseFont = true;
            this.lstDamages.AutoItemSize = false;
            this.lstDamages.HighlightedItemStyle = DevExpress.XtraEditors.HighlightStyle.Standard;
            this.lstDamages.HotTrackSelectMode = DevExpress.XtraEditors.HotTrackSelectMode.SelectItemOnHotTrackEx;
            this.lstDamages.IncrementalSearch = true;
            this.lstDamages.Location = new System.Drawing.Point(3, 28);
            this.lstDamages.Name = "lstDamages";
            this.lstDamages.Size = new System.Drawing.Size(260, 173);
            this.lstDamages.TabIndex = 73;
            this.lstDamages.SelectedValueChanged += new System.EventHandler(this.lstDamages_SelectedValueChanged);
            this.lstDamages.DoubleClick += new System.EventHandler(this.lstDamages_DoubleClick);
            // 
            // lblGroupDamage
            // 
            this.lblGroupDamage.Location = new System.Drawing.Point(6, 9);
            this.lblGroupDamage.Name = "lblGroupDamage";
            this.lblGroupDamage.Size = new System.Drawing.Size(143, 17);
            this.lblGroupDamage.TabIndex = 72;
            this.lblGroupDamage.Text = "Schaden";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Desktop;
            this.panel1.Location = new System.Drawing.Point(520, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(2, 343);
            this.panel1.TabIndex = 74;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.Desktop;
            this.panel2.Location = new System.Drawing.Point(256, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(2, 343);
            this.panel2.TabIndex = 75;
            // 
            // frmErrorCodes
            // 
            this.ClientSize = new System.Drawing.Size(788, 321);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnlDamages);
            this.Controls.Add(this.pnlDatas);
            this.Controls.Add(this.pnlList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.KeyPreview = true;
            this.MaximumSize = new System.Drawing.Size(808, 364);
            this.MinimumSize = new System.Drawing.Size(798, 357);
            this.Name = "frmErrorCodes";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Fehlercodes";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmErrorCodes_Closing);
            this.Load += new System.EventHandler(this.frmErrorCodes_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmErrorCodes_HelpRequested);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmErrorCodes_KeyDown);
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
            this.pnlDamages.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlDamageGroup)).EndInit();
            this.pnlDamageGroup.ResumeLayout(false);
            this.pnlDamageGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtIDDamage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstDamages)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Events
        /// <summary>
        /// Filling the group list first also reads and shows the first group and its lists. Both
        /// combos are then filled with an empty filter, and everything starts in display mode.
        /// </summary>
        private void frmErrorCodes_Load(object sender, System.EventArgs e) {
            try
            {
                FillListItems();

                // dropDown Anlagengruppe/Untergruppe
                mclsObject.Groups.FillListControlOnlyMain(pcmbObjectMainGroup, "");
                mclsObject.Groups.FillListControlOnlySub(pcmbObjectSubGroup, "");

                mclsAppSettings.TranslateSDCombiBoxColumns(this);

                ScreenHandler.SetEditMode(pnlList, false);
                ScreenHandler.SetEditMode(pnlDatas, false);

                SwitchEditMode(false);

                mclsAppSettings.IndivAfterOpen(this, true);
            }
            catch (System.Exception err)
            {
                mclsAppSettings.ExHandler.ShowException(err);
            }
        }

        /// <summary>
        /// Only changes made while the list has focus trigger a read; selections set by code
        /// elsewhere are followed by an explicit RecordReadAndDisplay instead.
        /// </summary>
        private void lstItems_SelectedValueChanged(object sender, System.EventArgs e)
        {
            if ((lstItems.Focused) && (lstItems.ItemCount > 0))
            {
                RecordReadAndDisplay(ExHandler.enuExHandling.IgnoreException);
            }
        }

        /// <summary>
        /// Shows only the chosen code in the code panel; the group and damage panels are left as
        /// they are.
        /// </summary>
        private void listSubItems_SelectedValueChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (listSubItems.Focused && listSubItems.ItemCount > 0)
                {
                    if (mclsGroups.Codes.Read2(lstItems.SelectedValue.ToString(), listSubItems.SelectedValue.ToString(), "E", ExHandler.enuExHandling.IndicateReadExc))
                    {
                        mclsGroups.Codes.DisplayAtControl(pnlSubGroup);
                    }
                }	
            }
            catch (System.Exception err) 
            {
                mclsAppSettings.ExHandler.ShowException(err);
            }
        }

        /// <summary>
        /// Same as the code list, but reads with type "D" and shows the result in the damage panel.
        /// </summary>
        private void lstDamages_SelectedValueChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (lstDamages.Focused && lstDamages.ItemCount > 0)
                {
                    if (mclsGroups.Codes.Read2(lstItems.SelectedValue.ToString(), lstDamages.SelectedValue.ToString(), "D", ExHandler.enuExHandling.IndicateReadExc))
                    {
                        mclsGroups.Codes.DisplayAtControl(pnlDamageGroup);
                    }
                }
            }
            catch (System.Exception err)
            {
                mclsAppSettings.ExHandler.ShowException(err);
            }
        }

	    /// <summary>
	    /// Clears the sub group selection and refills the sub group combo with only the sub groups
	    /// of the chosen main object group, so a sub group from another main group cannot stay
	    /// selected. Errors from the refill are ignored.
	    /// </summary>
	    private void pcmbObjectMainGroup_Text_Changed(object sender, System.EventArgs e)
	    {
		    try
		    {
                pcmbObjectSubGroup.Text = "";
                mclsObject.Groups.FillListControlOnlySub(pcmbObjectSubGroup, pcmbObjectMainGroup.Text, "");
		    }
		    catch 
		    {
		    }
	    }

        /// <summary>
        /// Closing is cancelled whenever CancelEdit returns false, for example when the save prompt
        /// is answered with Cancel.
        /// </summary>
        private void frmErrorCodes_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!CancelEdit())
            {
                e.Cancel = true;		
            }
	    }

	    /// <summary>
	    /// A double click on the group list edits the group directly; the other two lists go
	    /// through their edit buttons.
	    /// </summary>
	    private void lstItems_DoubleClick(object sender, System.EventArgs e)
	    {
		    RecordEdit(true);
	    }

	    private void listSubItems_DoubleClick(object sender, System.EventArgs e)
	    {
		    btnEdit1.PerformClick();
	    }

	    private void lstDamages_DoubleClick(object sender, System.EventArgs e)
	    {
		    btnEdit2.PerformClick();
	    }

	    /// <summary>
	    /// Marking the event handled keeps the default help handling from running after the form's
	    /// own help page is shown.
	    /// </summary>
	    private void frmErrorCodes_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            AppRoutines.DisplayHelp(this,"Stammdaten_Fehlercodes.htm");
            hlpevent.Handled=true;
        }

	    /// <summary>
	    /// Escape cancels the edit while the group record is updateable, otherwise it closes the
	    /// form. Return saves while the group record is updateable, otherwise it starts an edit of
	    /// the focused group or code list. Ctrl+F searches the focused list. Any exception is
	    /// ignored.
	    /// </summary>
	    private void frmErrorCodes_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try 
            {
                if (e.KeyCode == System.Windows.Forms.Keys.Escape)				// <ESC> Fenster schließen
                {
                    e.Handled = true;	
                    // The result of CancelEdit is not used here, so a cancelled prompt simply
                    // leaves the form in edit mode.
                    if (mclsGroups.IsUpdateable)	
                    {
					    CancelEdit();
                    }
                    else 
                    {
                        Close();		
                    }
                }
			
                if (e.KeyCode == System.Windows.Forms.Keys.Return)			// <RETURN> Datensatz bearbeiten
                {
                    e.Handled = true;	
                    if (mclsGroups.IsUpdateable)	
                    {
                        RecordUpdate();
                    }
                    else
                    { 
                        // Rows whose text is empty are not opened for editing.
                        if (lstItems.Focused && lstItems.SelectedItem.ToString() != "")
                        {
                            RecordEdit(true);
                        }

                        if (listSubItems.Focused && listSubItems.SelectedItem.ToString() != "")
                        {
                            RecordEdit(false);
                        }
                    }
                }			
                    

                if (e.Control && e.KeyCode == System.Windows.Forms.Keys.F)	// <Strg><F> suchen
                {
                    if (lstItems.Focused)
                    {
                        ScreenHandler.SearchList(lstItems, "");
                        e.Handled = true;
                    }

                    if (listSubItems.Focused)
                    {
                        ScreenHandler.SearchList(listSubItems, "");
                        e.Handled = true;
                    }

                    if (lstDamages.Focused)
                    {
                        ScreenHandler.SearchList(lstDamages, "");
                        e.Handled = true;
                    }
                }

                // Escape and Return always set Handled, so only other keys, and Ctrl+F without a
                // focused list, are passed on to the application's window handling.
                if (!e.Handled)
                {
                    AppRoutines.WindowHandler(e, mclsAppSettings);
                }
            }
            catch {}
        }

	    private void btnNew_Click(object sender, System.EventArgs e)
        {
            RecordAdd(true);
	    }

	    private void btnEdit_Click(object sender, System.EventArgs e)
        {
            RecordEdit(true);
	    }
		
	    private void btnDelete_Click(object sender, System.EventArgs e)
        {
            RecordDelete();
	    }

	    /// <summary>
	    /// This button is enabled only in edit mode, via SwitchEditMode, and saves every panel
	    /// whose flag is set.
	    /// </summary>
	    private void btnCheck_Click(object sender, System.EventArgs e)
        {
            RecordUpdate();
	    }

	    /// <summary>
	    /// In edit mode, a false result from CancelEdit keeps the UI locked through
	    /// SwitchEditMode(true), while a true result unlocks it again. Outside edit mode the button
	    /// closes the form, which still goes through frmErrorCodes_Closing.
	    /// </summary>
	    private void btnCancel_Click(object sender, System.EventArgs e)
        {
            if (mclsGroups.IsUpdateable || mclsGroups.Codes.IsUpdateable)
            {
                SwitchEditMode(!CancelEdit());
            }
            else 
            {
                Close();		
            }
        }

	    private void btnNew1_Click(object sender, System.EventArgs e)
        {
            RecordAdd(false);
	    }
	
	    private void btnEdit1_Click(object sender, System.EventArgs e)
        {
            RecordEdit(false);	
	    }

	    /// <summary>
	    /// Reads the selected "E" code of the current group and deletes it; no confirmation is
	    /// asked in this method. Re-reading the group then refreshes both code lists.
	    /// </summary>
	    private void btnDelete1_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (listSubItems.ItemCount > 0 && mclsGroups.Codes.Read2 (lstItems.SelectedValue.ToString(), listSubItems.SelectedValue.ToString(), "E", ExHandler.enuExHandling.IndicateReadExc))
                {
                    mclsGroups.Codes.Delete(true);
                    RecordReadAndDisplay(ExHandler.enuExHandling.IgnoreException);
                }
            }
            catch (System.Exception err)
            {
                mclsAppSettings.ExHandler.ShowException(err);
            }
	    }

        /// <summary>
        /// Starts a new damage entry the same way RecordAdd starts a code, but the record is given
        /// type "D" and shown in the damage panel.
        /// </summary>
        private void btnNew2_Click(object sender, System.EventArgs e)
        {
            try
            {
                 mclsGroups.Codes.Add();

                ScreenHandler.SetEditMode(pnlDamageGroup, true);
                SwitchEditMode(true);

                boEditModeDamageGroup = true;

                mclsGroups.Codes.Grouping = lstItems.SelectedValue.ToString();
                mclsGroups.Codes.ErrorType = "D";
                mclsGroups.Codes.DisplayAtControl(pnlDamageGroup);
            }
            catch (System.Exception err)
            {
                mclsAppSettings.ExHandler.ShowException(err);
            }
        }

        /// <summary>
        /// Like the code branch of RecordEdit, but reads the selected damage row with type "D" and
        /// opens the damage panel.
        /// </summary>
        private void btnEdit2_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (lstDamages.ItemCount > 0 && mclsGroups.Codes.Read2(lstItems.SelectedValue.ToString(), lstDamages.SelectedValue.ToString(), "D", ExHandler.enuExHandling.IndicateReadExc))
                {
                    boEditModeDamageGroup = true;
                    ScreenHandler.SetEditMode(pnlDamageGroup, boEditModeDamageGroup);
                    mclsGroups.Codes.Edit();
                    SwitchEditMode(true);
                }
            }
            catch (System.Exception err)
            {
                mclsAppSettings.ExHandler.ShowException(err);
            }
        }

        /// <summary>
        /// Reads the selected "D" entry of the current group, deletes it without a prompt, and
        /// refreshes the group and its lists.
        /// </summary>
        private void btnDelete2_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (lstDamages.ItemCount > 0 && mclsGroups.Codes.Read2(lstItems.SelectedValue.ToString(), lstDamages.SelectedValue.ToString(), "D", ExHandler.enuExHandling.IndicateReadExc))
                {
                    mclsGroups.Codes.Delete(true);
                    RecordReadAndDisplay(ExHandler.enuExHandling.IgnoreException);
                }
            }
            catch (System.Exception err)
            {
                mclsAppSettings.ExHandler.ShowException(err);
            }
        }
        #endregion
    }
}
