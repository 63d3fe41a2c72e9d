/*
 * Edits an additional address attached to a merchandise document. The user types or searches an
 * address ID, the form looks up that address through the passed-in table object and shows its two
 * company names read-only, next to a free description. On load, DisplayAtForm copies the record
 * into the controls; on OK, AcceptFromForm and Update write it back. The mbOkClicked flag links
 * the OK handler, the Closing handler and CancelEdit: closing an updateable record without a
 * successful OK asks whether to save. Callers can read OkClicked once the form has closed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ZallaFen;
using ZenlaVik.Tables;
using ZallaFen.Controls.IO;


namespace ZenlaVik
{
    public class frmDocsMerchandise_AdditionalAdress : XtraForm
    {
        /// <summary>
        /// Provides form setup, the exception handler, ini persistence and the popup extension;
        /// Dispose uses it too, so it must be set for the whole lifetime of the form.
        /// </summary>
        private AppSettings mclsAppSettings;
        /// <summary>
        /// Record being edited, passed in by the caller; the controls are filled from it and
        /// written back to it, and its Adress member serves the ID lookups.
        /// </summary>
        private ZenlaVik.Tables.DocsMerchandise_AdditionalAdress mclsAdditionalAdress;

        /// <summary>
        /// Becomes true only after AcceptFromForm and Update both succeed; CancelEdit relies on it
        /// to skip the save prompt.
        /// </summary>
        bool mbOkClicked;

        private System.Windows.Forms.Label lblIdAdress;
        private System.Windows.Forms.Label lblKurztext1;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private System.Windows.Forms.Label lblKurztext2;
        private ZallaFen.Controls.IO.SDTextBox ptxtIdAdress;
        private ZallaFen.Controls.IO.SDTextBox ptxtCompanyName1;
        private ZallaFen.Controls.IO.SDTextBox ptxtCompanyName2;
        private DevExpress.XtraEditors.SimpleButton btnSearchAdress;
        private Label lblMenge;

        private DevExpress.Utils.ToolTipController toolTip1;
        private DevExpress.XtraEditors.GroupControl groupControlDatas;
        private DevExpress.XtraEditors.SimpleButton btnShowAdress;
        private ZallaFen.Controls.IO.SDMultiLineTextBox ptxtDescription;
        private System.ComponentModel.IContainer components;


        /// <summary>
        /// SetFormValues runs before InitializeComponent creates the controls, and SetupForm runs
        /// after it. The table object is first used in the Load handler, so it is assigned last.
        /// </summary>
        public frmDocsMerchandise_AdditionalAdress(AppSettings clsX, DocsMerchandise_AdditionalAdress clsAdditionalAdress)
        {
            mclsAppSettings = clsX;
            mclsAppSettings.SetFormValues(this);

            InitializeComponent();
            mclsAppSettings.SetupForm(this);
            
            mclsAdditionalAdress = clsAdditionalAdress;
        }

        /// <summary>
        /// False after Cancel, after answering No, or after a failed save.
        /// </summary>
        public bool OkClicked
        {
            get
            {
                return mbOkClicked;
            }
        }

        /// <summary>
        /// Draws the form border with the global default WinForms font name.
        /// </summary>
        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new ZallaFen.XtraFormPainter(this, this.LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
        }


        /// <summary>
        /// Opens the address detail form only when Read finds the typed ID; any exception is shown
        /// instead of thrown.
        /// </summary>
        private void ShowAdress()
        {
            try
            {
                string sIdAdress;

                sIdAdress = ptxtIdAdress.Text;

                if (mclsAdditionalAdress.Adress.Read(sIdAdress, ExHandler.enuExHandling.UserControl))
                {
                    using (frmAdress frmX = new frmAdress(mclsAppSettings))
                    {
                        frmX.mbDefaultIdAdress = sIdAdress;
                        frmX.ShowInTaskbar = false;
                        frmX.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }


        /// <summary>
        /// Read uses Rethrow, so any lookup error lands in the catch, where the caller's iOnEx
        /// decides how it is reported. The method returns true only when both company names were
        /// shown; on failure the name boxes keep whatever they held before.
        /// </summary>
        private bool ReadAndDisplayAdress(ZallaFen.ExHandler.enuExHandling iOnEx)
        {
            try
            {
                mclsAdditionalAdress.Adress.Read(ptxtIdAdress.Text, ExHandler.enuExHandling.Rethrow);
                ptxtCompanyName1.Text = mclsAdditionalAdress.Adress.CompanyName1.ToString();
                ptxtCompanyName2.Text = mclsAdditionalAdress.Adress.CompanyName2.ToString();
                return true;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.HandleException(ex, iOnEx);
                return false;
            }
        }


        /// <summary>
        /// Form values go to the ini store before the components are disposed, whatever the
        /// disposing flag is.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            mclsAppSettings.SetIniFormValues(this);

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code
        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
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
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.lblIdAdress = new System.Windows.Forms.Label();
            this.lblKurztext1 = new System.Windows.Forms.Label();
            this.lblKurztext2 = new System.Windows.Forms.Label();
            this.ptxtIdAdress = new ZallaFen.Controls.IO.SDTextBox();
            this.ptxtCompanyName1 = new ZallaFen.Controls.IO.SDTextBox();
            this.ptxtCompanyName2 = new ZallaFen.Controls.IO.SDTextBox();
            this.btnSearchAdress = new DevExpress.XtraEditors.SimpleButton();
            this.lblMenge = new System.Windows.Forms.Label();
            this.toolTip1 = new DevExpress.Utils.ToolTipController();
            this.groupControlDatas = new DevExpress.XtraEditors.GroupControl();
            this.ptxtDescription = new ZallaFen.Controls.IO.SDMultiLineTextBox();
            this.btnShowAdress = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtIdAdress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtCompanyName1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtCompanyName2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlDatas)).BeginInit();
            this.groupControlDatas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDescription.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(188, 227);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem1.Text = "Abbrechen";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.btnCancel.SuperTip = superToolTip1;
            this.btnCancel.TabIndex = 999;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(142, 227);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem2.Text = "Übernehmen";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.btnOk.SuperTip = superToolTip2;
            this.btnOk.TabIndex = 998;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // lblIdAdress
            // 
            this.lblIdAdress.Location = new System.Drawing.Point(7, 28);
            this.lblIdAdress.Name = "lblIdAdress";
            this.lblIdAdress.Size = new System.Drawing.Size(94, 17);
            this.lblIdAdress.TabIndex = 2;
            this.lblIdAdress.Text = "Adressen ID:";
            // 
            // lblKurztext1
            // 
            this.lblKurztext1.Location = new System.Drawing.Point(7, 71);
            this.lblKurztext1.Name = "lblKurztext1";
            this.lblKurztext1.Size = new System.Drawing.Size(83, 17);
            this.lblKurztext1.TabIndex = 4;
            this.lblKurztext1.Text = "Firmenname 1";
            // 
            // lblKurztext2
            // 
            this.lblKurztext2.Location = new System.Drawing.Point(7, 112);
            this.lblKurztext2.Name = "lblKurztext2";
            this.lblKurztext2.Size = new System.Drawing.Size(83, 17);
            this.lblKurztext2.TabIndex = 7;
            this.lblKurztext2.Text = "Firmenname 2";
            // 
            // ptxtIdAdress
            // 
            this.ptxtIdAdress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtIdAdress.DataField = "IdAdress";
            this.ptxtIdAdress.Location = new System.Drawing.Point(10, 49);
            this.ptxtIdAdress.MaxLength = 15;
            this.ptxtIdAdress.Name = "ptxtIdAdress";
            this.ptxtIdAdress.Properties.Appearance.Options.UseFont = true;
            this.ptxtIdAdress.Properties.MaxLength = 15;
            this.ptxtIdAdress.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtIdAdress.Size = new System.Drawing.Size(76, 21);
            this.ptxtIdAdress.TabIndex = 0;
            this.ptxtIdAdress.TypeCode = ZallaFen.Controls.IO.SDTextBox.TextBoxTypes.String;
            this.ptxtIdAdress.TextChanged += new System.EventHandler(this.ptxtIdAdress_TextChanged);
            this.ptxtIdAdress.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ptxtIdAdress_KeyPress);
            this.ptxtIdAdress.Leave += new System.EventHandler(this.ptxtIdAdress_Leave);
            // 
            // ptxtCompanyName1
            // 
            this.ptxtCompanyName1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtCompanyName1.DataField = "";
            this.ptxtCompanyName1.Location = new System.Drawing.Point(10, 90);
            this.ptxtCompanyName1.MaxLength = 40;
            this.ptxtCompanyName1.Name = "ptxtCompanyName1";
            this.ptxtCompanyName1.Properties.Appearance.Options.UseFont = true;
            this.ptxtCompanyName1.Properties.MaxLength = 40;
            this.ptxtCompanyName1.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtCompanyName1.Size = new System.Drawing.Size(209, 21);
            this.ptxtCompanyName1.TabIndex = 2;
            this.ptxtCompanyName1.TypeCode = ZallaFen.Controls.IO.SDTextBox.TextBoxTypes.String;
            // 
            // ptxtCompanyName2
            // 
            this.ptxtCompanyName2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtCompanyName2.DataField = "";
            this.ptxtCompanyName2.Location = new System.Drawing.Point(10, 133);
            this.ptxtCompanyName2.MaxLength = 40;
            this.ptxtCompanyName2.Name = "ptxtCompanyName2";
            this.ptxtCompanyName2.Properties.Appearance.Options.UseFont = true;
            this.ptxtCompanyName2.Properties.MaxLength = 40;
            this.ptxtCompanyName2.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtCompanyName2.Size = new System.Drawing.Size(209, 21);
            this.ptxtCompanyName2.TabIndex = 3;
            this.ptxtCompanyName2.TypeCode = ZallaFen.Controls.IO.SDTextBox.TextBoxTypes.String;
            // 
            // btnSearchAdress
            // 
            this.btnSearchAdress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearchAdress.Location = new System.Drawing.Point(92, 49);
            this.btnSearchAdress.Name = "btnSearchAdress";
            this.btnSearchAdress.Size = new System.Drawing.Size(20, 20);
            toolTipTitleItem3.Text = "Adresse suchen";
            superToolTip3.Items.Add(toolTipTitleItem3);
            this.btnSearchAdress.SuperTip = superToolTip3;
            this.btnSearchAdress.TabIndex = 1;
            this.btnSearchAdress.TabStop = false;
            this.btnSearchAdress.Text = "...";
            this.btnSearchAdress.Click += new System.EventHandler(this.btnSearchAdress_Click);
            // 
            // lblMenge
            // 
            this.lblMenge.Location = new System.Drawing.Point(7, 155);
            this.lblMenge.Name = "lblMenge";
            this.lblMenge.Size = new System.Drawing.Size(120, 17);
            this.lblMenge.TabIndex = 11;
            this.lblMenge.Text = "Beschreibung";
            this.lblMenge.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolTip1
            // 
            this.toolTip1.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            // 
            // groupControlDatas
            // 
            this.groupControlDatas.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControlDatas.AppearanceCaption.Options.UseFont = true;
            this.groupControlDatas.AppearanceCaption.Options.UseTextOptions = true;
            this.groupControlDatas.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.groupControlDatas.Controls.Add(this.ptxtDescription);
            this.groupControlDatas.Controls.Add(this.btnShowAdress);
            this.groupControlDatas.Controls.Add(this.lblIdAdress);
            this.groupControlDatas.Controls.Add(this.btnSearchAdress);
            this.groupControlDatas.Controls.Add(this.ptxtIdAdress);
            this.groupControlDatas.Controls.Add(this.lblKurztext1);
            this.groupControlDatas.Controls.Add(this.ptxtCompanyName1);
            this.groupControlDatas.Controls.Add(this.lblKurztext2);
            this.groupControlDatas.Controls.Add(this.ptxtCompanyName2);
            this.groupControlDatas.Controls.Add(this.lblMenge);
            this.groupControlDatas.Location = new System.Drawing.Point(1, 2);
            this.groupControlDatas.Name = "groupControlDatas";
            this.groupControlDatas.Size = new System.Drawing.Size(229, 222);
            this.groupControlDatas.TabIndex = 1;
            this.groupControlDatas.Text = "Daten";
            // 
            // ptxtDescription
            // 
            this.ptxtDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtDescription.AutoScrollBar = true;
            this.ptxtDescription.DataField = "Description";
            this.ptxtDescription.Location = new System.Drawing.Point(10, 176);
            this.ptxtDescription.MaxLength = 0;
            this.ptxtDescription.Name = "ptxtDescription";
            this.ptxtDescription.Properties.Appearance.Options.UseFont = true;
            this.ptxtDescription.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtDescription.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.ptxtDescription.Size = new System.Drawing.Size(209, 41);
            this.ptxtDescription.TabIndex = 6;
            this.ptxtDescription.TypeCode = ZallaFen.Controls.IO.SDTextBox.TextBoxTypes.String;
            // 
            // btnShowAdress
            // 
            this.btnShowAdress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnShowAdress.Location = new System.Drawing.Point(118, 49);
            this.btnShowAdress.Name = "btnShowAdress";
            this.btnShowAdress.Size = new System.Drawing.Size(20, 20);
            toolTipTitleItem4.Text = "Adresse anzeigen";
            superToolTip4.Items.Add(toolTipTitleItem4);
            this.btnShowAdress.SuperTip = superToolTip4;
            this.btnShowAdress.TabIndex = 1024;
            this.btnShowAdress.TabStop = false;
            this.btnShowAdress.Click += new System.EventHandler(this.btnShowAdress_Click);
            // 
            // frmDocsMerchandise_AdditionalAdress
            // 
            this.ClientSize = new System.Drawing.Size(232, 272);
            this.Controls.Add(this.groupControlDatas);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.KeyPreview = true;
            this.Name = "frmDocsMerchandise_AdditionalAdress";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Adressen";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmDocsMerchandise_AdditionalAdress_Closing);
            this.Load += new System.EventHandler(this.frmDocsMerchandise_AdditionalAdress_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmDocsMerchandise_AdditionalAdress_HelpRequested);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmDocsMerchandise_AdditionalAdress_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.ptxtIdAdress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtCompanyName1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtCompanyName2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlDatas)).EndInit();
            this.groupControlDatas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDescription.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// DisplayAtForm must run first, so the ID box holds the stored ID before
        /// ReadAndDisplayAdress looks it up. The company names stay read-only because they only
        /// mirror the address record.
        /// </summary>
        private void frmDocsMerchandise_AdditionalAdress_Load(object sender, System.EventArgs e)
        {
            try
            {
                mclsAdditionalAdress.DisplayAtForm(this);

                ReadAndDisplayAdress(ExHandler.enuExHandling.UserControl);

                ScreenHandler.SetEditMode(this.ptxtCompanyName1, false);
                ScreenHandler.SetEditMode(this.ptxtCompanyName2, false);

                this.ptxtDescription.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(this.mclsAppSettings.ExtendDefaultDevExpressPopup);

                // In Show mode the whole group of data controls is locked, ID and description
                // included.
                if (mclsAdditionalAdress.EditMode == ZallaFen.TableHandler.enuEditModes.Show)
                    ScreenHandler.SetEditMode(this.groupControlDatas, false);

                mclsAppSettings.IndivAfterOpen(this, true);
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.ShowMessage);
            }
        }

        /// <summary>
        /// Closing is vetoed whenever CancelEdit returns false.
        /// </summary>
        private void frmDocsMerchandise_AdditionalAdress_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = !CancelEdit();
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Runs only for a non-empty ID while the box still reports focus. A failed lookup switches
        /// the label to the search caption and opens the search dialog, prefilled with the typed
        /// text.
        /// </summary>
        private void ptxtIdAdress_Leave(object sender, System.EventArgs e)
        {
            if (ptxtIdAdress.Focused && String.Compare(ptxtIdAdress.Text, "", false) != 0)
            {
                if (ReadAndDisplayAdress(ZallaFen.ExHandler.enuExHandling.UserControl))
                    lblIdAdress.Text = "Adressen ID:";
                else
                {
                    lblIdAdress.Text = "Suchfeld";
                    btnSearchAdress.PerformClick();
                }
            }
        }

        /// <summary>
        /// Enter (char 13) runs the same lookup as leaving the box, and Handled stops further
        /// handling of that key. Any other key sets the search caption, which stays until a lookup
        /// succeeds.
        /// </summary>
        private void ptxtIdAdress_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                if (ptxtIdAdress.Focused && String.Compare(ptxtIdAdress.Text, "", false) != 0)
                {
                    if (ReadAndDisplayAdress(ZallaFen.ExHandler.enuExHandling.UserControl))
                        lblIdAdress.Text = "Adressen ID:";
                    else
                        btnSearchAdress.PerformClick();
                }
                e.Handled = true;
            }
            else
            {
                lblIdAdress.Text = "Suchfeld";
            }
        }

        /// <summary>
        /// The current text becomes the search value. A null or empty SelectedID means nothing was
        /// picked, so the form stays unchanged. A picked ID is read with Rethrow, so failures reach
        /// this catch, and focus then moves to the description.
        /// </summary>
        private void btnSearchAdress_Click(object sender, System.EventArgs e)
        {
            try
            {
                frmAdressSearching frmXG = new frmAdressSearching(mclsAppSettings, true);
                frmXG.msSearchValue = ptxtIdAdress.Text;
                frmXG.ShowDialog();
                String sID = frmXG.SelectedID;
                frmXG.Dispose();

                if (!String.IsNullOrEmpty(sID))
                {
                    ptxtIdAdress.Text = sID;
                    ReadAndDisplayAdress(ZallaFen.ExHandler.enuExHandling.Rethrow);
                    ptxtDescription.Focus();
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Clears the names only while the box has focus, so text set from code without focus keeps
        /// the names displayed.
        /// </summary>
        private void ptxtIdAdress_TextChanged(object sender, System.EventArgs e)
        {
            if (ptxtIdAdress.Focused)
            {
                ptxtCompanyName1.Text = "";
                ptxtCompanyName2.Text = "";
            }
        }

        /// <summary>
        /// KeyPreview is set, so Ctrl+F or F2 opens the search from any control on the form.
        /// </summary>
        private void frmDocsMerchandise_AdditionalAdress_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.F && e.Control) || e.KeyCode == Keys.F2)
            {
                btnSearchAdress.PerformClick();
            }
        }

        /// <summary>
        /// Opens the address help page and marks the request handled.
        /// </summary>
        private void frmDocsMerchandise_AdditionalAdress_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            AppRoutines.DisplayHelp(this, "stamm_adressen.htm");
            hlpevent.Handled = true;
        }

        private void btnShowAdress_Click(object sender, System.EventArgs e)
        {
            ShowAdress();
        }

        /// <summary>
        /// Returns true when the form may close. The save prompt appears only when OK has not
        /// succeeded and the record is updateable. Yes saves through the OK button, No closes
        /// without saving, and any other answer keeps the form open. If the prompt itself throws,
        /// the exception is shown and true is returned.
        /// </summary>
        private Boolean CancelEdit()
        {
            Boolean bReturnValue = true;

            try
            {

                if (!mbOkClicked && mclsAdditionalAdress.IsUpdateable)
                {
                    switch (mclsAppSettings.ExHandler.DlgSaveChanges())
                    {
                        case System.Windows.Forms.DialogResult.Yes:
                            // On Yes the OK path stores the data; if it fails, mbOkClicked stays
                            // false and the form stays open because false is returned.
                            btnOk.PerformClick();
                            bReturnValue = mbOkClicked;
                            break;
                        case System.Windows.Forms.DialogResult.No:
                            bReturnValue = true;
                            break;
                        default:
                            bReturnValue = false;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
            
            return bReturnValue;

        }
        
        /// <summary>
        /// AcceptFromForm copies the controls into the record and Update stores it. If either
        /// throws, the flag stays false and the form stays open. Close then raises Closing again,
        /// and because the flag is now true, CancelEdit allows the close without prompting.
        /// </summary>
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            try
            {
                mclsAdditionalAdress.AcceptFromForm(this);
                mclsAdditionalAdress.Update();
                mbOkClicked = true;
                this.Close();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }


    }
}
