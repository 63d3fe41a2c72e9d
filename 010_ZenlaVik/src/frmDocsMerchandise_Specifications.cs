/*
 * Edits one position of a merchandise document that is built from a specification-book entry and a
 * list of detail lines, all stored under a GUID kept in the ParamString PosDatas. On load, the
 * form shows PosDatas in its bound controls, binds the detail lines to the grid, and derives the
 * salary and material sums from them. Picking a book entry, by leaving the article field after
 * typing or through the search dialog, deletes the GUID's detail lines and copies in the entry's
 * lines and prices. Every price edit ends in RecalcPos, which fills the piece, position,
 * VAT-inclusive and second-currency prices. OK copies the controls back into PosDatas for the
 * caller, and a separate button writes the detail lines into a book position.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using ZallaFen;
using ZenlaVik.Tables;
using SDXMLInvoice;
using ZallaFen.Select.Forms;
using ZallaFen.Select;
using System.Data.SqlClient;
#region Using Directives

using System.Collections.Generic;

using System.Drawing.Printing;
using ZallaFen.Intrastat;
using DevExpress.XtraPrinting;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.Data;
using DevExpress.XtraExport;
using DevExpress.XtraRichEdit;
using DevExpress.XtraSpellChecker;

using ZallaFen.Select.DataAccess;


#endregion
namespace ZenlaVik
{
	/// <summary>
	/// Summary description for frmDocsMerchandise_Specifications.
	/// </summary>
	public class frmDocsMerchandise_Specifications : DevExpress.XtraEditors.XtraForm
	{
		// Windows Objects
		private AppSettings mclsAppSettings;

		// DB
		private DocsMerchandise mclsDocs;
	
		// Variables
		private ParamString mPosDatas;
		/// <summary>
		/// Only used to fill the account combo box on load.
		/// </summary>
		private Accounts mclsAccounts;
        /// <summary>
        /// One shared book-position record. Read2, Read3 and Read repositon it, and LoadDetails,
        /// ReadAndDisplaySpecification and ShowSpecification all work on whatever record was read
        /// last, so the order of reads matters.
        /// </summary>
        private Specification_Positions mclsPositions;
        /// <summary>
        /// One shared detail-line record keyed by SpecificationGuid and Line. Add, Read, Edit,
        /// Delete and Update all go through this instance, and the detail dialog is handed the same
        /// object, so it edits whatever line was read or added last.
        /// </summary>
        private DocsMerchandise_Details_Specifications mclsSpecificationDetails;
        /// <summary>
        /// Set only in btnOk_Click, after PosSave has run. The caller reads it through OkClicked to
        /// decide whether to take over PosDatas.
        /// </summary>
        private bool mbOkClicked;
		/// <summary>
		/// RecalcPos sets this on every run. The load handler clears it after its own initial
		/// recalculation, so only later edits count as changes.
		/// </summary>
		private bool mbIsModified;
        /// <summary>
        /// True while the article field holds search text rather than a loaded entry. It is set by
        /// typing into the field or by an empty article on load, and cleared by a successful
        /// ReadAndDisplaySpecification. The Leave handler looks up the entry only while it is set.
        /// </summary>
        private bool mbReRead;
        /// <summary>
        /// Receives the sales salary sum plus the sales material sum each time
        /// ReadAndDisplaySpecificationDetails runs.
        /// </summary>
        double dblNewPiecePrice = 0;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private ZallaFen.Controls.IO.SDTextBox ptxtDescriptionLine2;
        private ZallaFen.Controls.IO.SDTextBox ptxtPosNr;
        private ZallaFen.Controls.IO.SDMultiLineTextBox ptxtDescriptionLine1;
        private ZallaFen.Controls.IO.SDTextBox ptxtArticleNr;
        private System.Windows.Forms.Label lblKurztext2;
        private System.Windows.Forms.Label lblKurztext1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblArtikelNr;
        private ZallaFen.Controls.IO.SDTextBox txtPosPriceSecond;
        private System.Windows.Forms.Label lblCurrencySym2_2;
        private System.Windows.Forms.Label lblCurrencySym2_1;
        private ZallaFen.Controls.IO.SDTextBox txtPosPriceSecondInclVat;
        private System.Windows.Forms.Label lblCurrencySym1_12;
        private ZallaFen.Controls.IO.SDTextBox txtPosPriceInclVat;
        private ZallaFen.Controls.IO.SDTextBox txtPosPrice;
        private System.Windows.Forms.Label lblCurrencySym1_4;
        private System.Windows.Forms.Label lblPosPrice;
        private System.Windows.Forms.Label lblVatValue;
        private System.Windows.Forms.Label lblMwst;
        private DevExpress.XtraEditors.SimpleButton btnShowSpecification;
        private DevExpress.XtraEditors.SimpleButton btnSearchSpecification;
        private ZallaFen.Controls.IO.SDComboBox pcmbMeasure;
        private System.Windows.Forms.Label lblMeasure;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtQuantity;
        private System.Windows.Forms.Label lblMenge;
        private System.Windows.Forms.Label lblCurrencySym1_11;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtSalesPriceMisc1;
        private System.Windows.Forms.Label lblSalesPriceMisc1;
        private System.Windows.Forms.Label lblCurrencySym1_8;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtPurchasePriceMisc1;
        private System.Windows.Forms.Label lblPurchasePrice1;
        private System.Windows.Forms.Label lblSurcharge;
        private ZallaFen.Controls.IO.SDCalcEdit sdTxtSurchargePercent;
        private System.Windows.Forms.Label lblSurchargeValue;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtSurcharge;
        private System.Windows.Forms.Label lblCurrencySym1_2;
        private DevExpress.XtraEditors.RadioGroup grpCalculationType;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private ZallaFen.Controls.IO.SDMultiLineTextBox ptxtDescriptionDetails;
        private DevExpress.XtraEditors.GroupControl grpFreeFields;
        private System.Windows.Forms.Label lblFreeTextField5;
        private ZallaFen.Controls.IO.SDTextBox sdFreeField5;
        private System.Windows.Forms.Label lblFreeTextField4;
        private ZallaFen.Controls.IO.SDTextBox sdFreeField4;
        private System.Windows.Forms.Label lblFreeTextField3;
        private ZallaFen.Controls.IO.SDTextBox sdFreeField3;
        private System.Windows.Forms.Label lblFreeTextField2;
        private ZallaFen.Controls.IO.SDTextBox sdFreeField2;
        private System.Windows.Forms.Label lblFreeTextField1;
        private ZallaFen.Controls.IO.SDTextBox sdFreeField1;
        private DevExpress.XtraTab.XtraTabPage TabPageIntrastat;
        private ZallaFen.Controls.IO.SDTextBox ptxtPiecePrice;
        private System.Windows.Forms.Label lblPreis;
        private System.Windows.Forms.Label lblCurrencySym1_0;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private System.Windows.Forms.Label lblKindOfTransport;
        private ZallaFen.Controls.IO.SDCombiBox cmbKindOfTransport;
        private System.Windows.Forms.Label lblStatExport;
        private ZallaFen.Controls.IO.SDCombiBox cmbStatisticExport;
        private System.Windows.Forms.Label lblStatImport;
        private ZallaFen.Controls.IO.SDCombiBox cmbStatisticImport;
        private System.Windows.Forms.Label lblKindOfBusiness;
        private ZallaFen.Controls.IO.SDCombiBox cmbKindOfBusiness;
        private DevExpress.XtraEditors.GroupControl grpAccounting;
        private ZallaFen.Controls.IO.SDComboBox pcmbVAT;
        private System.Windows.Forms.Label lblAccount;
        private ZallaFen.Controls.IO.SDCombiBox pcbiIdAccount;
        private System.Windows.Forms.Label lblVAT;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtPlusMinusPercent;
        private System.Windows.Forms.Label lblPlusMinusPercent;
        private DevExpress.XtraTab.XtraTabPage TabPagePositions;
        private DevExpress.XtraEditors.PanelControl panelControl5;
        private DevExpress.XtraGrid.GridControl grdRecords;
        private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView GridViewPositions;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBandPositions;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtSumMaterial;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtSumSalary;
        private DevExpress.XtraEditors.SimpleButton btnDelete1;
        private DevExpress.XtraEditors.SimpleButton btnEdit1;
        private DevExpress.XtraEditors.SimpleButton btnNew1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private ZallaFen.Controls.IO.SDTextBox ptxtSumMaterialPurchase;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private ZallaFen.Controls.IO.SDTextBox ptxtSumSalaryPurchase;
        private DevExpress.XtraEditors.SimpleButton btnSaveSpecification;
        private ZallaFen.Controls.IO.SDCalcEdit ptxtPlusMinusPercent2;
		#region Constructorcode

		/// <summary>
		/// Initialisierung
		/// </summary>
		public frmDocsMerchandise_Specifications(AppSettings clsX, DocsMerchandise clsDocs, ParamString PosDatas)
		{			
			//
			// Eigene Formpositionen...
			//
			mclsAppSettings = clsX;
			// Form position values are applied before InitializeComponent and the general form
			// setup after it, so both bracket the designer code.
			mclsAppSettings.SetFormValues(this);
			//
			// Werte laden		
			//
			InitializeComponent();
			mclsAppSettings.SetupForm(this);
		
			// The caller's ParamString is kept by reference until PosSave replaces it with the
			// result of AcceptParamStringFromForm.
			mclsDocs = clsDocs;
			mPosDatas = PosDatas;
			// All three table objects share the application connection, so their reads and writes
			// go to the same database as the document.
			mclsAccounts = new Accounts(clsX.Connection);
            mclsPositions = new Specification_Positions(clsX.Connection);
            mclsSpecificationDetails = new DocsMerchandise_Details_Specifications(clsX.Connection);

		}
		#endregion

        #region Properties
        /// <summary>
        /// After OK this returns the ParamString built by PosSave, which may be a different
        /// instance from the one passed to the constructor.
        /// </summary>
        public ParamString PosDatas
        {
            get
            {
                return mPosDatas;
            }
        }
        /// <summary>
        /// True only when the dialog was closed through OK. Cancel, the window close box and Escape
        /// leave it false.
        /// </summary>
        public bool OkClicked
        {
            get
            {
                return mbOkClicked;
            }
        }
        public bool IsModified
        {
            get
            {
                return mbIsModified;
            }
        }
        /// <summary>
        /// Returns the first selected grid row index, or -1 when the helper throws, for example
        /// because nothing is selected and indexing [0] fails.
        /// </summary>
        private int CurrentRowIndex
        {
            get
            {
                try
                {
                    return SDGridHelper.SelectedRowIndex(grdRecords)[0];
                }
                catch
                {
                    return -1;
                }

            }
        }


        #endregion

		#region Form Events

		/// <summary>
		/// Prepares the form in a fixed order. It sets field types and labels, applies permissions,
		/// lists and grid columns, then shows PosDatas and the detail lines, and last sets the
		/// calculation type, the surcharge, the VAT label and the first price calculation. Any
		/// exception goes to HandleException with the TermProg handling option.
		/// </summary>
		private void frmDocsMerchandise_Specifications_Load(object sender, System.EventArgs e)
		{
			try
			{
				// Type codes are assigned before any value is shown, so the SD controls format
				// these numbers by their type from the first display on.
				ptxtPiecePrice.TypeCode = DataHandler.CSDType2Int(DataTypes.enuSDTypeCodes.PP_CalcPrice);
                ptxtPlusMinusPercent.TypeCode = DataHandler.CSDType2Int(DataTypes.enuSDTypeCodes.PP_DefaultValue);
                ptxtQuantity.TypeCode = DataHandler.CSDType2Int(DataTypes.enuSDTypeCodes.PP_DefaultValue);
                ptxtPurchasePriceMisc1.TypeCode = DataHandler.CSDType2Int(DataTypes.enuSDTypeCodes.PP_CalcPrice);
                ptxtQuantity.TypeCode = DataHandler.CSDType2Int(DataTypes.enuSDTypeCodes.PP_DefaultValue);
				//
				// Free fields
				//
				lblFreeTextField1.Text = mclsAppSettings.IniValues.ArticleFreeTextField1;
                lblFreeTextField2.Text = mclsAppSettings.IniValues.ArticleFreeTextField2;
                lblFreeTextField3.Text = mclsAppSettings.IniValues.ArticleFreeTextField3;
                lblFreeTextField4.Text = mclsAppSettings.IniValues.ArticleFreeTextField4;
                lblFreeTextField5.Text = mclsAppSettings.IniValues.ArticleFreeTextField5;

                // Adds the shared default context-menu entries to the free-text editors.
                sdFreeField1.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(mclsAppSettings.ExtendDefaultDevExpressPopup);
                sdFreeField2.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(mclsAppSettings.ExtendDefaultDevExpressPopup);
                sdFreeField3.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(mclsAppSettings.ExtendDefaultDevExpressPopup);
                sdFreeField3.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(mclsAppSettings.ExtendDefaultDevExpressPopup);
                sdFreeField4.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(mclsAppSettings.ExtendDefaultDevExpressPopup);

				// Hides price fields that the user has no permission to see. ShowFieldsOnCalcType
				// below runs later and sets Visible on several of the same controls, so its result
				// wins when both apply.
				SetUserRights();
				//
				// Buttons
				//
                this.btnSaveSpecification.Image = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList32, 116);
           
				// When the ini flag is off, all price inputs stay visible whatever the calculation
				// type.
				if (mclsAppSettings.IniValues.DocsShowFieldsonCalcType)
				{
					ShowFieldsOnCalcType();
				}
				// The Intrastat page stays hidden unless the module is installed and the document
				// type is 30 or 59.
				this.TabPageIntrastat.PageVisible = false;
				if (mclsAppSettings.IsIntrastatModulInstalled)
				{
					// Both types get the business and transport lists. The statistic list and its
					// label depend on the type: type 30 keeps only export, type 59 keeps only
					// import.
					if ((int)mclsDocs.IdDocType == 30 || (int)mclsDocs.IdDocType == 59)//Displaying the tabpage 'Intrastat' if document is an 'RG' or 'GU'
					{
						ZallaFen.Intrastat.SDIntrastat clsIntrastat = new ZallaFen.Intrastat.SDIntrastat();
						clsIntrastat.FillListControl(KindOfTable.KindOfBusiness, this.cmbKindOfBusiness, "");
						clsIntrastat.FillListControl(KindOfTable.KindOfTransport, this.cmbKindOfTransport, "");
						if ((int)mclsDocs.IdDocType == 30)
						{
							clsIntrastat.FillListControl(KindOfTable.StatisticExport, this.cmbStatisticExport, "");
							this.cmbStatisticImport.Visible = false;
							this.lblStatImport.Visible = false;
						}
						if ((int)mclsDocs.IdDocType == 59)
						{
							clsIntrastat.FillListControl(KindOfTable.StatisticImport, this.cmbStatisticImport, "");
							this.cmbStatisticExport.Visible = false;
							this.lblStatExport.Visible = false;
						}
						this.TabPageIntrastat.PageVisible = true;
					}
				}
			
				//
				//
				//
				if (!mclsAppSettings.IniValues.CurrencyShowSecond)
				{
                    lblCurrencySym2_1.Visible = false;
                    lblCurrencySym2_2.Visible = false;
                    txtPosPriceSecondInclVat.Visible = false;
                    txtPosPriceSecond.Visible = false;
                    ptxtDescriptionLine1.Width = ptxtDescriptionLine2.Width;
				}
				// The VAT and account lists are filled before DisplayParamStringAtForm, so the
				// stored IdVAT and IdAccount can be selected.
				mclsAppSettings.FillListVAT(pcmbVAT);
				mclsAccounts.FillListControl(pcbiIdAccount, "");

                // Columns are defined before any detail table is bound. The field names set here
                // must match the columns that Compute sums elsewhere.
                SetupGrid();
                SDGridHelper.SetFont(grdRecords, GlobalSettings.WinFormsDefaultFontName, -1);

				// Editable documents get the measure list, search mode and description popups.
				// Otherwise the same data is shown read-only, without OK or search.
				if (mclsDocs.IsUpdateable)
				{
                    // The measure list is filled before the ParamString is shown, so the stored
                    // Measure can be selected. SelectedIndex -1 clears any default selection
                    // first.
                    mclsAppSettings.Constants.FillListControl(mclsAppSettings.Constants.TypeMeasures, pcmbMeasure);
                    pcmbMeasure.SelectedIndex = -1;


					// Copies every PosDatas value into the control whose DataField has the same
					// name.
					ScreenHandler.DisplayParamStringAtForm(this, mPosDatas);
                    string sGuid = mPosDatas.GetValue("SpecificationGuid").ToString();
                    
                    // For a new position the GUID is empty, so the grid gets whatever Query
                    // returns for an empty key. DoNothing keeps load errors silent.
                    ReadAndDisplaySpecificationDetails(sGuid, ExHandler.enuExHandling.DoNothing);

                    // The position number can be edited only when the document uses individual
                    // line numbers.
                    ScreenHandler.SetEditMode(ptxtPosNr, DataHandler.CBoolean(mclsDocs.IndividualLineNumbers));

                    // An empty article field starts the form in search mode. The label reads
                    // "Suchfeld", and leaving the field will look up the typed text.
                    if (string.IsNullOrEmpty(ptxtArticleNr.Text))
                    {
                        lblArtikelNr.Text = "Suchfeld";
                        mbReRead = true;
                    }
                 
							// The extra popup entries go only on editors that the ini settings
							// leave editable.
							ptxtDescriptionDetails.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(mclsAppSettings.ExtendDefaultDevExpressPopup);
							if (mclsAppSettings.IniValues.DescriptionLine1Editable)
							{
								ptxtDescriptionLine1.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(mclsAppSettings.ExtendDefaultDevExpressPopup);
							}
							if (mclsAppSettings.IniValues.DescriptionLine2Editable)
							{
								ptxtDescriptionLine2.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(mclsAppSettings.ExtendDefaultDevExpressPopup);
							}
						
						// Starts input in the article field, so typing and tabbing out leads
						// straight to the lookup in ptxtArticleNr_Leave.
						this.ActiveControl = ptxtArticleNr;
					
				}
				else
				{
					// Read-only path. The data and detail grid are loaded as above, then every
					// control is locked and OK and search are hidden, so nothing can be saved
					// back.
					ScreenHandler.DisplayParamStringAtForm(this, mPosDatas);
                    string sGuid = mPosDatas.GetValue("SpecificationGuid").ToString();

                    ReadAndDisplaySpecificationDetails(sGuid, ExHandler.enuExHandling.DoNothing);

					ScreenHandler.SetEditMode(this, false);
					btnOk.Visible = false;
                  

					btnSearchSpecification.Visible = false;
                   
				}


                
				// The calculation-type switch is shown only when the ini setting allows it. Its
				// stored value is still applied either way.
				grpCalculationType.Visible = mclsAppSettings.IniValues.DocsSwitchCalculationType;
				// Item index 0 has value 1 (VK) and index 1 has value 0 (N + A), so the index is
				// chosen to match the stored CalcNetPlusSurcharge. Only the value 0 selects N + A;
				// any other value selects VK.
				if (DataHandler.CInt(mPosDatas.GetValue("CalcNetPlusSurcharge")) == 0)
				{
					grpCalculationType.SelectedIndex = 1;
				}
				else
				{
					grpCalculationType.SelectedIndex = 0;
				}

				
					mclsAppSettings.TranslateSDCombiBoxColumns(this);

				// The old calculation type treats the surcharge amount as the input and derives
				// the percent from it. The new type derives the amount from the percent.
				if (mclsAppSettings.IniValues.DocsUseOldCalculationType)
				{
					DisplaySurchargeFromValue();
				}
				else
				{
					DisplaySurcharge();
				}

				DisplayVATText();
				
					// The first calculation fills the piece, position, VAT and second-currency
					// prices. RecalcPos marks the form modified, so the flag is reset right after.
					RecalcPos(false);
                    
				mbIsModified = false;

				// Hook that runs after open, called last so it sees the fully filled form.
				mclsAppSettings.IndivAfterOpen(this, true);

			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.HandleException(ex, ExHandler.enuExHandling.DoLog_ShowMessage_TermProg);
			}
		}
		#endregion

		#region General Events

		/// <summary>
		/// KeyPreview is on, so these shortcuts work from any control. Exceptions from the OK click
		/// are ignored here.
		/// </summary>
		private void frmDocsMerchandise_Specifications_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				// Ctrl+S saves and closes through the OK button's own handler.
				if (e.KeyCode == Keys.S && e.Control)
				{
					btnOk.PerformClick();
					e.Handled=true;
				}
				// Keys.Next is Page Down. It triggers the same OK path as Ctrl+S.
				if (e.KeyCode == Keys.Next)
				{
					btnOk.PerformClick();
					e.Handled=true;
				}
			}
			catch {}
		}

		#endregion

		#region Textbox Events

		/// <summary>
		/// Looks up the typed text as a book position, but only in search mode. On success it
		/// rebuilds the detail lines from the book entry and refreshes all prices. When nothing is
		/// found the form stays unchanged and remains in search mode.
		/// </summary>
		private void ptxtArticleNr_Leave(object sender, System.EventArgs e)
        {
            try
            {
                // mbReRead is false after an entry was loaded, so tabbing through an unchanged
                // article field does not reload it and wipe edited detail lines.
                if (mbReRead)
                {
                    string sIdBook = mPosDatas.GetValue("IdSpecificationBook").ToString();
                    string sSearch = ptxtArticleNr.Text;
                    bool bFound = false;
                    // Without a book id only Read3 is tried. With a book id, Read2 looks inside
                    // that book first and Read3 is the fallback.
                    if (string.IsNullOrEmpty(sIdBook))
                    {
                        bFound = mclsPositions.Read3(sSearch, ExHandler.enuExHandling.DoNothing);
                    }
                    else
                    {
                        // Read2 is given the book id and the search text.
                        bFound =  mclsPositions.Read2(sIdBook, sSearch, ExHandler.enuExHandling.DoNothing);
                        if (!bFound)
                        {
                            bFound = mclsPositions.Read3(sSearch, ExHandler.enuExHandling.DoNothing);
                        }
                    }
                    // sIdBook is taken from the found record, because a Read3 hit can come from a
                    // book other than the one stored in PosDatas.
                    if (bFound)
                    {
                        sIdBook = mclsPositions.IdBook.ToString();
                        lblArtikelNr.Text = "Leistung";
                        // Puts the search text back into the field. LoadDetails and
                        // ReadAndDisplaySpecification use this text for their Read2 lookup
                        // together with the new book id.
                        ptxtArticleNr.Text = sSearch;
                        this.mPosDatas.SetValue("IdSpecificationBook", sIdBook);
                    
                        string sGrp = "";
                        // A GUID is created the first time detail lines are loaded, so the lines
                        // deleted and loaded below share one key with this position.
                        if (mPosDatas.GetValue("SpecificationGuid").ToString() == "")
                        {
                            mPosDatas.SetValue("SpecificationGuid", Guid.NewGuid().ToString());
                        } 

                        // The detail lines already under this GUID are deleted before the
                        // catalogue lines are copied in, so the position never mixes lines from
                        // two entries.
                        sGrp = mPosDatas.GetValue("SpecificationGuid").ToString();

                        // Delete all entries
                        mclsSpecificationDetails.DeleteX(sGrp, "");

                        // Load new entries
                        LoadDetails(sGrp, sIdBook);
                       
                        // Fills the descriptions, measure, quantity and prices from the same book
                        // position, then refreshes the grid from the newly loaded lines.
                        ReadAndDisplaySpecification(sIdBook, ExHandler.enuExHandling.DoLog_ShowMessage);

                        // The surcharge amount is recalculated from the loaded percent before
                        // RecalcPos reads both fields.
                        DisplaySurcharge();
                        RecalcPos();

                        // After loading, focus goes to quantity when the ini setting asks for it.
                        // Otherwise it goes to the first editable description line, with quantity
                        // as the last choice.
                        if (mclsAppSettings.IniValues.AlwaysFocusQuantityAfterArticleLoad)
                        {
                            ptxtQuantity.Focus();
                        }
                        else
                        {
                            if (ScreenHandler.IsEditable(ptxtDescriptionLine1))
                            {
                                ptxtDescriptionLine1.Focus();
                            }
                            else if (ScreenHandler.IsEditable(ptxtDescriptionLine2))
                            {
                                ptxtDescriptionLine2.Focus();
                            }
                            else
                            {
                                ptxtQuantity.Focus();
                            }
                        }
                    }
                   
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Sum fields are editable only when there are no detail lines. A typed sales salary or
        /// material sum then becomes the new sales and purchase prices.
        /// </summary>
        private void ptxtSumSalary_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The Focused check skips programmatic writes, such as those from
                // ReadAndDisplaySpecificationDetails, so only user input triggers the manual
                // recalculation.
                if (ptxtSumSalary.Focused)
                {
                    RecalcValuesManual();
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        private void ptxtSumMaterial_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (ptxtSumMaterial.Focused)
                {
                    RecalcValuesManual();
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        #endregion

		#region Price Calculation
		/// <summary>
		/// Each price input recalculates only while it has focus. RecalcPos and DisplaySurcharge
		/// write into these fields themselves, and without the check those writes would call the
		/// handlers again.
		/// </summary>
		private void ptxtSalesPriceMisc1_TextChanged(object sender, System.EventArgs e)
		{
			// The cast assumes the sender is a Control. It is not null-checked, and for these
			// handlers the sender is the edited control.
			if (!(sender as Control).Focused)
				return;

			RecalcPos();
		}


		private void ptxtPurchasePriceMisc1_TextChanged(object sender, System.EventArgs e)
		{
			if (!(sender as Control).Focused)
				return;

			RecalcPos();
		}

		/// <summary>
		/// A new percent first becomes a surcharge amount on the purchase price, then the prices
		/// follow. For example, 25 on a purchase price of 80 gives 20.00. Any exception is ignored.
		/// </summary>
		private void sdTxtSurchargePercent_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (!(sender as Control).Focused)
					return;

				DisplaySurcharge();
				RecalcPos();
			}
			catch{}
		}

        /// <summary>
        /// Typing into the article field switches it back to search mode, so the next Leave looks
        /// the text up again.
        /// </summary>
        private void ptxtArticleNr_TextChanged(object sender, EventArgs e)
        {
            if (ptxtArticleNr.Focused)
            {
                lblArtikelNr.Text = "Suchfeld";
                mbReRead = true;
            }
        }

		/// <summary>
		/// A typed surcharge amount is turned back into a percent of the purchase price before
		/// recalculation. For example, 20 on 80 gives 25.00.
		/// </summary>
		private void ptxtSurcharge_TextChanged(object sender, System.EventArgs e)
		{
			if (!(sender as Control).Focused)
				return;

			DisplaySurchargeFromValue();
			RecalcPos();
		}

		
		/// <summary>
		/// Quantity changes recalculate through RecalcPos() when the document shows the rebate in
		/// the piece price, and through RecalcPos(false) otherwise.
		/// </summary>
		private void ptxtQuantity_EditValueChanged(object sender, EventArgs e)
		{
			if (!(sender as Control).Focused)
				return;
            // The same two-way choice is used for both rebate percent fields below.
            if (DataHandler.CBoolean(mclsDocs.DocsShowRebatInPiecePrice))
			    RecalcPos();
            else
                RecalcPos(false);
		}
		/// <summary>
		/// First rebate percent. PosSave runs this field through NegateValue before saving.
		/// </summary>
		private void ptxtPlusMinusPercent_TextChanged(object sender, EventArgs e)
		{
			if (!(sender as Control).Focused)
				return;
			if (DataHandler.CBoolean(mclsDocs.DocsShowRebatInPiecePrice))
                RecalcPos();
            else
                RecalcPos(false);
		}
        private void ptxtPlusMinusPercent2_TextChanged(object sender, EventArgs e)
        {
            if (!(sender as Control).Focused)
                return;
            if (DataHandler.CBoolean(mclsDocs.DocsShowRebatInPiecePrice))
                RecalcPos();
            else
                RecalcPos(false);
        }
		#endregion

		#region Button Events

		private void btnShowSpecification_Click(object sender, EventArgs e)
		{
			ShowSpecification();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// PosSave copies the controls into mPosDatas before the flags are set. The caller relies
		/// on OkClicked and the PosDatas property after the dialog closes.
		/// </summary>
		private void btnOk_Click(object sender, System.EventArgs e)
		{
			try
			{
				// PosSave handles its own exceptions and does not rethrow them, so the lines after
				// it still run.
				PosSave();
				mbOkClicked = true;
				mbIsModified = false;				
				Close();
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Switches between list sales price (value 1) and net plus surcharge (value 0). The choice
		/// is stored in PosDatas, because RecalcPos reads it from there and not from the radio
		/// group.
		/// </summary>
		private void grpCalculationType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (!(sender as Control).Focused)
				return;
		
			// EditValue is the item value, 1 or 0, not the selected index.
			int iCalcType = DataHandler.CInt(grpCalculationType.EditValue);
			// A document that is not in edit mode ignores the switch and keeps its stored value.
			if (mclsDocs.EditMode!=ZallaFen.TableHandler.enuEditModes.Non)
			{
				mPosDatas.SetValue("CalcNetPlusSurcharge", iCalcType);
                if (mclsAppSettings.IniValues.DocsShowFieldsonCalcType)
				{
					ShowFieldsOnCalcType();
				}
				RecalcPos();
			}
		}

        /// <summary>
        /// Copies this position's detail lines into a specification book. See SavePositionDetails.
        /// </summary>
        private void btnSaveSpecification_Click(object sender, EventArgs e)
        {
            SavePositionDetails();
        }
        /// <summary>
        /// A double-click on a grid row opens the same detail editor as the Edit button.
        /// </summary>
        private void gridControl1_DoubleClick(object sender, EventArgs e)
        {
            EditDetails();
        }

        private void btnSearchSpecification_Click(object sender, EventArgs e)
        {
            SearchSpecification();
        }

        private void btnNew1_Click(object sender, EventArgs e)
        {
            AddDetails();
        }

        private void btnEdit1_Click(object sender, EventArgs e)
        {
            EditDetails();
        }

        private void btnDelete1_Click(object sender, EventArgs e)
        {
            DeleteDetails();
        }
		#endregion

        #region XtraFormPaint

        /// <summary>
        /// Draws the form border with the application's default font.
        /// </summary>
        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new XtraFormPainter(this, base.LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
        }

        #endregion

        #region method EditDetails

        /// <summary>
        /// Opens the detail dialog for the focused grid row. Afterwards the grid and prices are
        /// refreshed when the dialog was confirmed. Returns true only then.
        /// </summary>
        private bool EditDetails()
        {
            bool boAction = false;
            try
            {
                // Detail lines can be changed only while the document itself is in edit mode.
                if (mclsDocs.EditMode == TableHandler.enuEditModes.Non)
                    return false;

                if (GridViewPositions.GetFocusedRow() != null)
                {
                    // The row is identified by its Line value together with the position's GUID,
                    // which is the key the detail table uses.
                    string sLine = GridViewPositions.GetFocusedRowCellValue("Line").ToString();
                    string sGuid = mPosDatas.GetValue("SpecificationGuid").ToString();

                    // Read positions the shared detail record on this line, and the dialog below
                    // edits that record.
                    if (mclsSpecificationDetails.Read(sGuid, sLine, ExHandler.enuExHandling.DoLog_ShowMessage))
                    {
                        // The dialog gets the shared detail record and works on it directly.
                        using (frmSpecification_PositionsDetails frm = new frmSpecification_PositionsDetails(mclsAppSettings, mclsSpecificationDetails))
                        {
                            frm.ShowDialog();
                            boAction = frm.mbOkClicked;
                        }
                        // After an edit the line numbers are unchanged, so the refresh runs
                        // without renumbering.
                        if (boAction)
                        {
                            if (boAction)
                            {
                                ShowCorrespondingValues(sGuid, false);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }

            return boAction;
        }

        #endregion

        #region method DeleteDetails

        /// <summary>
        /// Deletes the focused detail line, then renumbers the remaining lines and refreshes the
        /// grid and prices. Returns true when the delete succeeded.
        /// </summary>
        private bool DeleteDetails()
        {
            bool boAction = false;
            try
            {
                if (mclsDocs.EditMode == TableHandler.enuEditModes.Non)
                    return false;

                if (GridViewPositions.GetFocusedRow() != null)
                {
                    string sLine = GridViewPositions.GetFocusedRowCellValue("Line").ToString();
                    string sGuid = mPosDatas.GetValue("SpecificationGuid").ToString();

                    if (mclsSpecificationDetails.Read(sGuid, sLine, ExHandler.enuExHandling.DoLog_ShowMessage))
                    {
                        // Delete works on the record that Read just positioned.
                        boAction = mclsSpecificationDetails.Delete(true);
                        if (boAction)
                        {
                            // Renumbering closes the gap left by the deleted line before the grid
                            // is reloaded.
                            ShowCorrespondingValues(sGuid, true);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }

            return boAction;
        }

        #endregion

        #region method ShowCorrespondingValues

        /// <summary>
        /// Brings the grid and prices back in line with the stored detail lines. It optionally
        /// renumbers, rebinds the grid and takes the purchase and sales prices either from the grid
        /// sums or from the manual sum fields. Then it updates the surcharge and recalculates.
        /// </summary>
        private void ShowCorrespondingValues(string sGuid, bool bRenumber)
        {
            try
            {
                // Renumbering runs before the reload, so the grid shows the new numbers.
                if (bRenumber)
                {
                    ReNumberDetails();
                }

                // Rebinding also refills the four sum fields and unlocks the sales sums when no
                // lines remain.
                ReadAndDisplaySpecificationDetails(sGuid, ExHandler.enuExHandling.DoLog_ShowMessage);

                // Manual Values
                bool boManual = false;
                // An empty detail table means the prices come from the manually entered sums. When
                // there is no data source at all, the grid branch runs and its sums are 0.
                if (grdRecords.DataSource != null)
                {
                    DataTable clsDA = (DataTable)grdRecords.DataSource;
                    if (clsDA.Rows.Count == 0)
                    {
                        boManual = true;
                    }
                }

                // In manual mode purchase and sales prices come from the sum fields; see
                // RecalcValuesManual.
                if (boManual)
                {
                    RecalcValuesManual();
                }
                else
                {
                    // The purchase price is the sum of both purchase columns and the sales price
                    // the sum of both sales columns. For example, salary purchase 20 + 30 and
                    // material purchase 5 + 5 give 60.
                    ptxtPurchasePriceMisc1.Text = DataHandler.FormatValue(GetCalculatedPriceFromGrid("SalaryCalculatedExcl + MaterialCalculatedExcl"), DataTypes.enuSDTypeCodes.PP_CalcPrice);
                    ptxtSalesPriceMisc1.Text = DataHandler.FormatValue(GetCalculatedPriceFromGrid("SalaryCalculated + MaterialCalculated"), DataTypes.enuSDTypeCodes.PP_CalcPrice); ;
                }
                DisplaySurcharge();
                RecalcPos();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }

        }

        #endregion

        #region method SavePositionDetails

        /// <summary>
        /// Stores the current detail lines as a position in a specification book the user chooses.
        /// It updates or creates the position, replaces all of its detail lines, then stores the
        /// summed prices and surcharge percentages. It does nothing outside edit mode or without
        /// detail lines.
        /// </summary>
        private void SavePositionDetails()
        {
            try
            {
                if (mclsDocs.EditMode == TableHandler.enuEditModes.Non)
                    return;

                // The detail lines are read from the database again rather than taken from the
                // grid, so the save copies what is stored under the GUID.
                string sGuid = mPosDatas.GetValue("SpecificationGuid").ToString();
                DataTable dtDetails = mclsSpecificationDetails.Query(sGuid, "", ExHandler.enuExHandling.DoLog_ShowMessage);
                // With no detail lines the user gets a message and nothing is written.
                if (dtDetails.Rows.Count == 0)
                {
                    mclsAppSettings.DisplayMessage("Keine Detailpositionen vorhanden!" + Environment.NewLine + "Speichern nicht möglich.");
                    return;
                }

                Specification_Books clsBooks = new Specification_Books(mclsAppSettings.Connection);
                string sBook = mPosDatas.GetValue("IdSpecificationBook").ToString();
                string sGroup = "";
                string sSubGroup = "";
                string sPosNr = ptxtArticleNr.Text;
                string sPositionNumber = "";
                // The article text is split on spaces into group, subgroup and position number.
                // For example, "03 12 0040" gives group 03, subgroup 12 and position 0040. With
                // fewer parts the later values stay empty.
                string[] patterns = sPosNr.Split(' ');
                if (patterns.Length > 0)
                {
                    sGroup = patterns[0];
                }
                if (patterns.Length > 1)
                {
                    sSubGroup = patterns[1];
                }
                if (patterns.Length > 2)
                {
                    sPositionNumber = patterns[2];
                }

                // The chooser starts on the current book, group and subgroup. Whatever it returns
                // replaces them, including empty values.
                frmChooseSpecificationBook frm = new frmChooseSpecificationBook(mclsAppSettings);
                frm.msBookID = sBook;
                frm.msGroupId = sGroup;
                frm.msSubGroupId = sSubGroup;
                frm.ShowDialog();
                sBook = frm.msBookID;
                sGroup = frm.msGroupId;
                sSubGroup = frm.msSubGroupId;
                frm.Dispose();

                // Book, group and subgroup must all be non-empty. Otherwise the method ends
                // without a message and nothing is saved.
                if (!string.IsNullOrEmpty(sBook))
                {
                    if (!string.IsNullOrEmpty(sGroup))
                    {
                        if (!string.IsNullOrEmpty(sSubGroup))
                        {
                            clsBooks.Read(sBook, ZallaFen.ExHandler.enuExHandling.DoLog_ShowMessage);
                            clsBooks.Groups.Read(sGroup, ZallaFen.ExHandler.enuExHandling.DoLog_ShowMessage);
                            clsBooks.Groups.SubGroups.Read(sSubGroup, ZallaFen.ExHandler.enuExHandling.DoLog_ShowMessage);
                            // The main position string is group and subgroup, plus the position
                            // number when the article text had one.
                            string sMainPosition = sGroup + " " + sSubGroup;
                            if (!string.IsNullOrEmpty(sPositionNumber))
                            {
                                sMainPosition = sMainPosition + " " + sPositionNumber;
                            }

                            // Takeover in the specified bookPositions
                            if (clsBooks.Groups.SubGroups.Positions.Read(sBook, sGroup, sSubGroup, sPositionNumber, ExHandler.enuExHandling.DoNothing))
                            {
                                clsBooks.Groups.SubGroups.Positions.Edit();
                            }
                            else
                            {
                                clsBooks.Groups.SubGroups.Positions.Add();
                            }
                            clsBooks.Groups.SubGroups.Positions.DescriptionLine1 = this.ptxtDescriptionLine1.Text;
                            clsBooks.Groups.SubGroups.Positions.DescriptionLine2 = this.ptxtDescriptionLine2.Text;
                            clsBooks.Groups.SubGroups.Positions.Measure = this.pcmbMeasure.Text;
                           
                            // A known position number is kept. Without one, the next free number
                            // in the subgroup is assigned.
                            if (!string.IsNullOrEmpty(sPositionNumber))
                            {
                                clsBooks.Groups.SubGroups.Positions.PositionNumber = sPositionNumber;
                            }
                            else
                            {
                                string sNewNumber = clsBooks.Groups.SubGroups.Positions.FreePositionNumber(ExHandler.enuExHandling.DoLog_ShowMessage);
                                clsBooks.Groups.SubGroups.Positions.PositionNumber = sNewNumber;
                            }

                            // PosNr is set from sMainPosition, which was built from the article
                            // text before any free number was drawn.
                            clsBooks.Groups.SubGroups.Positions.PosNr = sMainPosition;
                            clsBooks.Groups.SubGroups.Positions.Update();
                            
                                // Delete all entries
                                clsBooks.Groups.SubGroups.Positions.Details.DeleteAll(ExHandler.enuExHandling.DoLog_ShowMessage);

                                // Each stored detail line is copied field by field into a fresh
                                // book detail. Only fields with a matching column in the detail
                                // table are copied, and lines are numbered 1..n.
                                for (int i = 0; i < dtDetails.Rows.Count; i++)
                                {
                                    // The default ParamString supplies every field name of a book
                                    // detail and starts each copy from default values.
                                    ParamString clsDatas = clsBooks.Groups.SubGroups.Positions.Details.DefaultParamString;
                                    ArrayList alFields = clsDatas.Fieldnames;
                                    for (int j = 0; j < alFields.Count; j++)
                                    {
                                        string sFieldname = alFields[j].ToString();
                                        if (dtDetails.Columns.Contains(sFieldname))
                                        {
                                            clsDatas.SetValue(sFieldname, dtDetails.Rows[i][sFieldname]);
                                        }
                                    }
                                    clsBooks.Groups.SubGroups.Positions.Details.Add();
                                    clsBooks.Groups.SubGroups.Positions.Details.ParamString = clsDatas;
                                    // Line numbers are assigned here as 1..n, whatever Line values
                                    // the source rows held.
                                    clsBooks.Groups.SubGroups.Positions.Details.Line = (i + 1);
                                    clsBooks.Groups.SubGroups.Positions.Details.Update();
                                }
                           

                            // Recalc values 
                            dtDetails = clsBooks.Groups.SubGroups.Positions.Details.Query(ExHandler.enuExHandling.DoLog_ShowMessage);
                            // The prices are taken as sums over the just-saved book details, so
                            // they match the lines stored in the book.
                            double dblSalary = DataHandler.CDouble(dtDetails.Compute("sum(SalaryCalculated)", ""));
                            double dblMaterial = DataHandler.CDouble(dtDetails.Compute("sum(MaterialCalculated)", ""));
                            double dblSalaryP = DataHandler.CDouble(dtDetails.Compute("sum(SalaryCalculatedExcl)", ""));
                            double dblMaterialP = DataHandler.CDouble(dtDetails.Compute("sum(MaterialCalculatedExcl)", ""));
                            // store price in specification position
                            clsBooks.Groups.SubGroups.Positions.Edit();
                            clsBooks.Groups.SubGroups.Positions.SalaryPricePurchase = dblSalaryP;
                            clsBooks.Groups.SubGroups.Positions.SalaryPrice = dblSalary;
                            clsBooks.Groups.SubGroups.Positions.MaterialPrice = dblMaterial;
                            clsBooks.Groups.SubGroups.Positions.MaterialPricePurchase = dblMaterialP;
                            clsBooks.Groups.SubGroups.Positions.PiecePricePurchase = dblSalaryP + dblMaterialP;
                            clsBooks.Groups.SubGroups.Positions.PiecePriceSales = dblSalary + dblMaterial;
                            // 100 minus the sales-to-purchase ratio in percent. For example,
                            // material sales 120 and purchase 100 give 100 − 120 = −20. The result
                            // then passes through NegateValue and a sign flip before it is stored;
                            // the salary percent below works the same way.
                            double dblCalc = 100 - (dblMaterial / dblMaterialP * 100);
                            dblCalc = DataHandler.CDouble(DataHandler.NegateValue(dblCalc) * -1);
                            clsBooks.Groups.SubGroups.Positions.SurchargeMaterial = dblCalc;
                            dblCalc = 100 - (dblSalary / dblSalaryP * 100);
                            dblCalc = DataHandler.CDouble(DataHandler.NegateValue(dblCalc) * -1);
                            clsBooks.Groups.SubGroups.Positions.SurchargeSalary = dblCalc;
                            clsBooks.Groups.SubGroups.Positions.Update();


                            // This message is shown only when the whole path above ran without an
                            // exception.
                            mclsAppSettings.DisplayMessage("Position im Leistungskatalog angelegt!");

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        #endregion

        #region AddDetails
        /// <summary>
        /// Adds a detail line through the detail dialog. A new line gets the next free line number
        /// under the position's GUID, and a new GUID is made if the position has none yet. Returns
        /// true when the dialog was confirmed.
        /// </summary>
        private bool AddDetails()
        {
            bool boAction = false;
            try
            {
                if (mclsDocs.EditMode == TableHandler.enuEditModes.Non)
                    return false;


                // The GUID is kept in a local first and written to PosDatas only after the dialog
                // is confirmed, so a cancel leaves the position without a new key.
                string sGuid = mPosDatas.GetValue("SpecificationGuid").ToString();
                if (string.IsNullOrEmpty(sGuid))
                {
                    sGuid = System.Guid.NewGuid().ToString();
                }
                // Add prepares the shared record as a new line, then key fields are set before the
                // dialog opens.
                mclsSpecificationDetails.Add();
                mclsSpecificationDetails.SpecificationGuid = sGuid;
                // NextLine is asked for the GUID's next line number. With a fresh GUID that is the
                // first line.
                mclsSpecificationDetails.Line = mclsSpecificationDetails.NextLine(sGuid);

                using (frmSpecification_PositionsDetails frm = new frmSpecification_PositionsDetails(mclsAppSettings, mclsSpecificationDetails))
                {
                    frm.ShowDialog();
                    boAction = frm.mbOkClicked;
                }
                // Only a confirmed dialog ties the GUID to the position and refreshes the grid and
                // prices.
                if (boAction)
                {
                    mPosDatas.SetValue("SpecificationGuid", sGuid);
                    if (boAction)
                    {
                        ShowCorrespondingValues(sGuid, false);
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }

            return boAction;
        }
        #endregion

        #region GetCalculatedPriceFromGrid

        /// <summary>
        /// Sums one or more grid columns named in a '+'-separated list and returns the total. It
        /// returns 0 when no table is bound. On an exception it shows the error and returns what
        /// was summed so far.
        /// </summary>
        public double GetCalculatedPriceFromGrid(string FieldName)
        {
            double dblValue = 0;
            try
            {
                if (grdRecords.DataSource != null)
                {
                    DataTable clsDA = (DataTable)grdRecords.DataSource;
                    // For example, "SalaryCalculated + MaterialCalculated" becomes two names. The
                    // spaces around each name stay in place inside the sum() expression.
                    string[] Fields = FieldName.Split('+');
                    for (int i = 0; i < Fields.Length; i++)
                    {
                        // DataTable.Compute returns DBNull when no row has a value. CDouble is
                        // relied on to turn that into a number.
                        dblValue += DataHandler.CDouble(clsDA.Compute("sum(" + Fields[i] + ")", ""));
                    }

                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
            // Public, so other code can read column totals of the bound detail table.
            return dblValue;
        }
        #endregion

        #region method ReNumberDetails

        /// <summary>
        /// Rewrites the Line values of the position's detail lines to 1..n, in the order Query
        /// returns them. Only lines whose number differs are touched.
        /// </summary>
        private void ReNumberDetails()
        {
            try
            {
                string sGuid = mPosDatas.GetValue("SpecificationGuid").ToString();
                
                // The lines are read fresh from the database, not from the grid.
                DataTable dtDetails = mclsSpecificationDetails.Query(sGuid, "", ExHandler.enuExHandling.DoLog_ShowMessage);
                string sLine = "0";
                for (int i = 0; i < dtDetails.Rows.Count; i++)
                {
                    sLine = dtDetails.Rows[i]["Line"].ToString();
                    if (sLine != (i + 1).ToString())
                    {
                        if (mclsSpecificationDetails.Read(sGuid, sLine, ExHandler.enuExHandling.DoLog_ShowMessage))
                        {
                            mclsSpecificationDetails.Edit();
                            mclsSpecificationDetails.Line = (i + 1).ToString();
                            mclsSpecificationDetails.Update();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        #endregion

        #region SearchSpecification
        /// <summary>
        /// Opens the search dialog and loads the chosen book position exactly as the article-field
        /// Leave handler does. It replaces all detail lines, fills descriptions and prices,
        /// recalculates and moves focus. Cancelling the dialog changes nothing.
        /// </summary>
        private void SearchSpecification()
        {
            try
            {
                string sIdBook = mPosDatas.GetValue("IdSpecificationBook").ToString();
                string sSelectedPos = "";
                frmSpecification_Searching frm;
                // The boolean passed to the dialog is true when there is search text to start with
                // and false for an empty field.
                if (string.IsNullOrEmpty(ptxtArticleNr.Text))
                {
                    frm = new frmSpecification_Searching(mclsAppSettings, false);
                }
                else 
                {
                    frm = new frmSpecification_Searching(mclsAppSettings, true);
                }
                frm.msDefaultValue = ptxtArticleNr.Text;
                frm.msSelectedIDBook = sIdBook;
                frm.ShowDialog();
                // The dialog returns the chosen position and its book. The book may differ from
                // the one passed in.
                sSelectedPos = frm.SelectedID;
                sIdBook = frm.SelectedIDBook;
                frm.Dispose();
               

                // An empty selection means the dialog was cancelled.
                if (!string.IsNullOrEmpty(sSelectedPos))
                {
                    lblArtikelNr.Text = "Leistung";
                    ptxtArticleNr.Text = sSelectedPos;
                    this.mPosDatas.SetValue("IdSpecificationBook", sIdBook);

               
                    string sGrp = "";
                    // A GUID is created on the first load so that old and new detail lines share
                    // one key.
                    if (mPosDatas.GetValue("SpecificationGuid").ToString() == "")
                    {
                        mPosDatas.SetValue("SpecificationGuid", Guid.NewGuid().ToString());
                    }

                    sGrp = mPosDatas.GetValue("SpecificationGuid").ToString();

                    // Delete all entries
                    mclsSpecificationDetails.DeleteX(sGrp, "");

                    // Load new entries
                    LoadDetails(sGrp, sIdBook); 

                    // Detail lines are already replaced at this point, so the grid reload inside
                    // shows the catalogue lines.
                    ReadAndDisplaySpecification(sIdBook, ExHandler.enuExHandling.DoLog_ShowMessage);

                    DisplaySurcharge();
                    RecalcPos();

                    // The focus rules match the Leave handler: quantity by ini setting, otherwise
                    // the first editable description line, otherwise quantity.
                    if (mclsAppSettings.IniValues.AlwaysFocusQuantityAfterArticleLoad)
                    {
                        ptxtQuantity.Focus();
                    }
                    else
                    {
                        if (ScreenHandler.IsEditable(ptxtDescriptionLine1))
                        {
                            ptxtDescriptionLine1.Focus();
                        }
                        else if (ScreenHandler.IsEditable(ptxtDescriptionLine2))
                        {
                            ptxtDescriptionLine2.Focus();
                        }
                        else
                        {
                            ptxtQuantity.Focus();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        #endregion

        #region LoadDetails

        /// <summary>
        /// Copies every detail of the book position named by the article text into the detail table
        /// under sGuid, numbered from 1. When the position is not found, nothing is added.
        /// </summary>
        private void LoadDetails(string sGuid, string sIdBook)
        {
            try
            {
                // The lookup uses the article text currently in the field, so callers set that
                // text before calling.
                if (mclsPositions.Read2(sIdBook, ptxtArticleNr.Text, ExHandler.enuExHandling.DoLog_ShowMessage))
                {
                    DataTable dtPos = mclsPositions.Details.Query(ExHandler.enuExHandling.DoLog_ShowMessage);
                    for (int i = 0; i < dtPos.Rows.Count; i++)
                    {
                        // Add(sGuid, row) fills the new record from the catalogue row. The GUID
                        // and line number are then set explicitly, so they do not depend on the
                        // catalogue values.
                        mclsSpecificationDetails.Add(sGuid, dtPos.Rows[i]);
                        mclsSpecificationDetails.SpecificationGuid = sGuid;
                        // Lines get 1..n in the order the catalogue details are queried.
                        mclsSpecificationDetails.Line = i + 1;
                        mclsSpecificationDetails.Update();
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        #endregion

        #region ReadAndDisplaySpecification
        /// <summary>
        /// Fills the position from the book entry: descriptions, long text, measure, quantity,
        /// minutes, summed salary, detail grid, purchase and sales prices and surcharge percent.
        /// Returns true whether or not the entry was found, and false only after an exception.
        /// </summary>
        private bool ReadAndDisplaySpecification(string sIdBook, ExHandler.enuExHandling iOnEx)
        {
            try
            {
                // This lookup always uses DoLog_ShowMessage. iOnEx only affects exceptions caught
                // below and the detail reload.
                if (mclsPositions.Read2(sIdBook, ptxtArticleNr.Text, ExHandler.enuExHandling.DoLog_ShowMessage))
                {
                    ptxtDescriptionLine1.Text = mclsPositions.DescriptionLine1.ToString();
                    ptxtDescriptionLine2.Text = mclsPositions.DescriptionLine2.ToString();
                    ptxtDescriptionDetails.Text = mclsPositions.Comment.ToString();
                    // When the entry's comment is empty, its description is used as long text.
                    if (string.IsNullOrEmpty(ptxtDescriptionDetails.Text))
                    {
                        ptxtDescriptionDetails.Text = mclsPositions.Description.ToString();
                    }

                    // The measure is selected by its text, so it must exist in the measure list
                    // filled on load.
                    ScreenHandler.ComboLocate(pcmbMeasure, mclsPositions.Measure);

                    ptxtQuantity.Text = mclsPositions.Quantity.ToString();
                    // Minutes and SalaryPerHour have no controls on this form; they reach the
                    // caller through PosDatas only.
                    mPosDatas.SetValue("Minutes", mclsPositions.Minutes);

                    double dblSalaryPerHour = 0;
                    // SalaryPerHour is stored as the sum of SalaryCalculated over the catalogue's
                    // own details.
                    dblSalaryPerHour = DataHandler.CDouble(mclsPositions.Details.Query(ExHandler.enuExHandling.DoLog_ShowMessage).Compute("sum(SalaryCalculated)", ""));
                    mPosDatas.SetValue("SalaryPerHour", dblSalaryPerHour);

                    // load details


                    string sGuid = mPosDatas.GetValue("SpecificationGuid").ToString();
                    // Without a GUID there are no stored detail lines to show.
                    if (!string.IsNullOrEmpty(sGuid))
                    {
                        ReadAndDisplaySpecificationDetails(sGuid, iOnEx);
                    }

                    // These catalogue prices are written after the grid reload, so they replace
                    // any prices derived from the detail lines.
                    ptxtPurchasePriceMisc1.Text = DataHandler.FormatValue(mclsPositions.PiecePricePurchase, DataTypes.enuSDTypeCodes.PP_CalcPrice);
                    ptxtSalesPriceMisc1.Text = DataHandler.FormatValue(mclsPositions.PiecePriceSales, DataTypes.enuSDTypeCodes.PP_CalcPrice);
                    
                    // Callers follow with DisplaySurcharge, which turns this percent into an
                    // amount on the purchase price.
                    sdTxtSurchargePercent.Text = mclsPositions.CalculatedSurcharge.ToString();
                    // Leaves search mode only when an entry was actually read.
                    mbReRead = false;
                }

                // A missing entry leaves the fields untouched and still returns true.
                return true;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.HandleException(ex, iOnEx);
                return false;
            }
        }
        #endregion

        #region ReadAndDisplaySpecificationDetails

        /// <summary>
        /// Binds the GUID's detail lines to the grid and writes the four sum fields. With no lines,
        /// the sales sums come from PosDatas and become editable if the document can be updated.
        /// Returns false only after an exception.
        /// </summary>
        private bool ReadAndDisplaySpecificationDetails(string sGuid, ExHandler.enuExHandling iOnEx)
        {
            try
            {
                // The table is queried with DoLog_ShowMessage whatever iOnEx is.
                DataTable dtDetails = mclsSpecificationDetails.Query(sGuid, "", ExHandler.enuExHandling.DoLog_ShowMessage);

                grdRecords.BeginUpdate();
                grdRecords.DataSource = dtDetails;
                grdRecords.EndUpdate();

                double dblSalary = 0;
                double dblMaterial = 0;
                double dblSalaryP = 0;
                double dblMaterialP = 0;
                // Each Compute sums one column of the bound table. An empty table gives DBNull,
                // which CDouble has to handle.
                if (grdRecords.DataSource != null)
                {
                    DataTable clsDA = (DataTable)grdRecords.DataSource;
                    dblSalary = DataHandler.CDouble(clsDA.Compute("sum(SalaryCalculated)", ""));
                    dblMaterial = DataHandler.CDouble(clsDA.Compute("sum(MaterialCalculated)", ""));
                    dblSalaryP = DataHandler.CDouble(clsDA.Compute("sum(SalaryCalculatedExcl)", ""));
                    dblMaterialP = DataHandler.CDouble(clsDA.Compute("sum(MaterialCalculatedExcl)", ""));
                }

                // Manual Values
                ScreenHandler.SetEditMode(ptxtSumMaterial, false);
                // All sum fields start read-only. Only the sales sums can be unlocked below.
                ScreenHandler.SetEditMode(ptxtSumSalary, false);
                ScreenHandler.SetEditMode(ptxtSumMaterialPurchase, false);
                ScreenHandler.SetEditMode(ptxtSumSalaryPurchase, false);

                // With no detail lines the sales sums come from the values saved in PosDatas,
                // while the purchase sums stay at their computed 0.
                if (dtDetails.Rows.Count == 0)
                {
                    dblSalary = DataHandler.CDouble(mPosDatas.GetValue("SalesPriceSalary"));
                    dblMaterial = DataHandler.CDouble(mPosDatas.GetValue("SalesPriceArticle"));

                    // On a read-only document the manual sums stay locked as well.
                    if (mclsDocs.IsUpdateable)
                    {
                        ScreenHandler.SetEditMode(ptxtSumMaterial, true);
                        ScreenHandler.SetEditMode(ptxtSumSalary, true);
                    }
                }

                // The sums are shown with three decimals and the first currency symbol. Code that
                // reads them back uses CDouble on this text.
                ptxtSumSalary.Text = DataHandler.FormatPrice(dblSalary, 3) + " " + mclsAppSettings.IniValues.CurrencySymbol1;
                ptxtSumMaterial.Text = DataHandler.FormatPrice(dblMaterial, 3) + " " + mclsAppSettings.IniValues.CurrencySymbol1;
                ptxtSumSalaryPurchase.Text = DataHandler.FormatPrice(dblSalaryP, 3) + " " + mclsAppSettings.IniValues.CurrencySymbol1;
                ptxtSumMaterialPurchase.Text = DataHandler.FormatPrice(dblMaterialP, 3) + " " + mclsAppSettings.IniValues.CurrencySymbol1;

                // Always the sales salary plus sales material sum shown above, including the
                // manual values when there are no lines.
                dblNewPiecePrice = dblSalary + dblMaterial;
                return true;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.HandleException(ex, iOnEx);
                return false;
            }
        }
        #endregion

        #region SetupGrid

        /// <summary>
        /// Defines the detail grid columns in a fixed order. Purchase and sales columns get the
        /// colours from the settings and a currency format.
        /// </summary>
        private void SetupGrid()
        {
            try
            {
                //
                // BandedView
                //
                GridViewPositions.BeginUpdate();
                // Both the view and the band are cleared, so a second call does not duplicate the
                // columns.
                GridViewPositions.Columns.Clear();
                gridBandPositions.Columns.Clear();
                SDGridHelper.AddGridColumn(GridViewPositions, gridBandPositions, AppRoutines.GetDefaultColumn("SpecificationGuid", "GUID", false, 60, false));
                SDGridHelper.AddGridColumn(GridViewPositions, gridBandPositions, AppRoutines.GetDefaultColumn("Line", "Zeile", true, 40, false));
                SDGridHelper.AddGridColumn(GridViewPositions, gridBandPositions, AppRoutines.GetDefaultColumn("IdArticle", "Artikelnummer", true, 60, false));
                SDGridHelper.AddGridColumn(GridViewPositions, gridBandPositions, AppRoutines.GetDefaultColumn("DescriptionLine1", "Kurztext 1", true, 80, false));
                SDGridHelper.AddGridColumn(GridViewPositions, gridBandPositions, AppRoutines.GetDefaultColumn("Quantity", "Menge", true, 40, false));
                SDGridHelper.AddGridColumn(GridViewPositions, gridBandPositions, AppRoutines.GetDefaultColumn("PriceUnit", "Preiseinheit", true, 40, false));
                SDGridHelper.AddGridColumn(GridViewPositions, gridBandPositions, AppRoutines.GetDefaultColumn("Measure", "EH", true, 30, false));
                SDGridHelper.AddGridColumn(GridViewPositions, gridBandPositions, AppRoutines.GetDefaultColumn("Minutes", "Min.", true, 30, false));

                // The four price columns use the exact field names that
                // ReadAndDisplaySpecificationDetails and ShowCorrespondingValues sum.
                BandedGridColumn clsColumn = AppRoutines.GetDefaultColumn("SalaryCalculatedExcl", "Lohn EK", true, 60, false);
                clsColumn.DisplayFormat.FormatType = FormatType.Custom;
                clsColumn.DisplayFormat.FormatString = "{0:c2}";
                clsColumn.AppearanceCell.BackColor = mclsAppSettings.ListColor_PurchasePrice;
                clsColumn.AppearanceCell.Options.UseBackColor = true;
                SDGridHelper.AddGridColumn(GridViewPositions, gridBandPositions, clsColumn);

                clsColumn = AppRoutines.GetDefaultColumn("SalaryCalculated", "Lohn", true, 60, false);
                clsColumn.DisplayFormat.FormatType = FormatType.Custom;
                clsColumn.DisplayFormat.FormatString = "{0:c2}";
                clsColumn.AppearanceCell.BackColor = mclsAppSettings.ListColor_SalesPrice;
                clsColumn.AppearanceCell.Options.UseBackColor = true;
                SDGridHelper.AddGridColumn(GridViewPositions, gridBandPositions, clsColumn);

                clsColumn = AppRoutines.GetDefaultColumn("MaterialCalculatedExcl", "Material EK", true, 60, false);
                clsColumn.DisplayFormat.FormatType = FormatType.Custom;
                clsColumn.DisplayFormat.FormatString = "{0:c2}";
                clsColumn.AppearanceCell.BackColor = mclsAppSettings.ListColor_PurchasePrice;
                clsColumn.AppearanceCell.Options.UseBackColor = true;
                SDGridHelper.AddGridColumn(GridViewPositions, gridBandPositions, clsColumn);

                clsColumn = AppRoutines.GetDefaultColumn("MaterialCalculated", "Material", true, 60, false);
                clsColumn.DisplayFormat.FormatType = FormatType.Custom;
                clsColumn.DisplayFormat.FormatString = "{0:c2}";
                clsColumn.AppearanceCell.BackColor = mclsAppSettings.ListColor_SalesPrice;
                clsColumn.AppearanceCell.Options.UseBackColor = true;
                SDGridHelper.AddGridColumn(GridViewPositions, gridBandPositions, clsColumn);

                // The price column has the currency format but no background colour.
                clsColumn = AppRoutines.GetDefaultColumn("PosPrice", "Preis", true, 60, false);
                clsColumn.DisplayFormat.FormatType = FormatType.Custom;
                clsColumn.DisplayFormat.FormatString = "{0:c2}";
                SDGridHelper.AddGridColumn(GridViewPositions, gridBandPositions, clsColumn);

                GridViewPositions.EndUpdate();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }

        }
        #endregion

		#region Methods

		/// <summary>
		/// Show Specification
		/// </summary>
		private void ShowSpecification()
		{
			// Finds the book position behind this document position and shows it read-only. The
			// position-number branch and the article branch use the same lookup order: the
			// PosDatas book by article text first, then the document's book by article text, then
			// the document's book by split text.
			try
			{
                // A non-empty position number takes priority over the article text for choosing
                // the branch. The first two lookups still search by article text.
                if (!string.IsNullOrEmpty(ptxtPosNr.Text))
                {
                    // The book stored on this position wins over the document's default book.
                    if (mPosDatas.GetValue("IdSpecificationBook").ToString() != "")
                    { 
                        if (mclsPositions.Read2(mPosDatas.GetValue("IdSpecificationBook").ToString(), ptxtArticleNr.Text, ExHandler.enuExHandling.DoNothing))
                        {
                            using (frmSpecification_Positions frm = new frmSpecification_Positions(mclsAppSettings, mclsPositions))
                            {
                                frm.mbCanEdit = false;
                                frm.ShowDialog();
                            }
                        }
                    }
                    else if (mclsDocs.IdSpecificationBook.ToString() != "")
                    {
                        // Only when the document's book is used does a failed lookup fall back to
                        // parsing the text.
                        if (mclsPositions.Read2(mclsDocs.IdSpecificationBook.ToString(), ptxtArticleNr.Text, ExHandler.enuExHandling.DoNothing))
                        {
                            using (frmSpecification_Positions frm = new frmSpecification_Positions(mclsAppSettings, mclsPositions))
                            {
                                frm.mbCanEdit = false;
                                frm.ShowDialog();
                            }
                        }
                        else
                        {
                            // The fallback splits the position number on spaces and needs exactly
                            // five parts. Parts 2, 3 and 4 are passed to Read after the book id.
                            // For example, "A B 01 02 0030" reads "01", "02", "0030".
                            string[] patterns = ptxtPosNr.Text.Split(' ');
                            // Any other number of parts shows nothing and gives no message.
                            if (patterns.Length == 5)
                            {
                                if (mclsPositions.Read(mclsDocs.IdSpecificationBook.ToString(),
                                                        patterns[2], patterns[3], patterns[4],
                                                        ExHandler.enuExHandling.DoNothing))
                                {
                                    using (frmSpecification_Positions frm = new frmSpecification_Positions(mclsAppSettings, mclsPositions))
                                    {
                                        frm.mbCanEdit = false;
                                        frm.ShowDialog();
                                    }
                                }
                            }
                        }
                    }
                }
                else if (!string.IsNullOrEmpty(ptxtArticleNr.Text))
                {
                    // Same order as above, but the fallback splits the article text instead of the
                    // position number.
                    if (mPosDatas.GetValue("IdSpecificationBook").ToString() != "")
                    {
                        if (mclsPositions.Read2(mPosDatas.GetValue("IdSpecificationBook").ToString(), ptxtArticleNr.Text, ExHandler.enuExHandling.DoNothing))
                        {
                            using (frmSpecification_Positions frm = new frmSpecification_Positions(mclsAppSettings, mclsPositions))
                            {
                                frm.mbCanEdit = false;
                                frm.ShowDialog();
                            }
                        }
                    }
                    else if (mclsDocs.IdSpecificationBook.ToString() != "")
                    {
                        if (mclsPositions.Read2(mclsDocs.IdSpecificationBook.ToString(), ptxtArticleNr.Text, ExHandler.enuExHandling.DoNothing))
                        {
                            using (frmSpecification_Positions frm = new frmSpecification_Positions(mclsAppSettings, mclsPositions))
                            {
                                frm.mbCanEdit = false;
                                frm.ShowDialog();
                            }
                        }
                        else
                        {
                            string[] patterns = ptxtArticleNr.Text.Split(' ');
                            if (patterns.Length == 5)
                            {
                                if (mclsPositions.Read(mclsDocs.IdSpecificationBook.ToString(),
                                                        patterns[2], patterns[3], patterns[4],
                                                        ExHandler.enuExHandling.DoNothing))
                                {
                                    using (frmSpecification_Positions frm = new frmSpecification_Positions(mclsAppSettings, mclsPositions))
                                    {
                                        frm.mbCanEdit = false;
                                        frm.ShowDialog();
                                    }
                                }
                            }
                        }
                    }
                }
					
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Gets the position ready to return. It adjusts the rebate percent, checks input, runs the
		/// spell check, copies all bound controls into the ParamString, then stores the sales sums
		/// as numbers. Exceptions are shown and not rethrown.
		/// </summary>
		private void PosSave()
		{
			try
			{
				// The rebate text passes through NegateValue and is written back with two decimals
				// before the form is copied, so the stored value is the adjusted one.
				this.ptxtPlusMinusPercent.Text = DataHandler.NegateValue(ptxtPlusMinusPercent.Text).ToString("0.00");
				// Input checks run before anything is copied into the ParamString.
				ScreenHandler.CheckInput(this);

                if (mclsAppSettings.IniValues.Program_UseSpellChecking)
                {
                    AppRoutines.DoSpellChecking(ptxtDescriptionLine1, mclsAppSettings.SDSpellChecker);
                    AppRoutines.DoSpellChecking(ptxtDescriptionLine2, mclsAppSettings.SDSpellChecker);
                    AppRoutines.DoSpellChecking(ptxtDescriptionDetails, mclsAppSettings.SDSpellChecker);
                }

				// Every control with a DataField is copied into the ParamString, and the result
				// replaces mPosDatas.
				this.mPosDatas = ScreenHandler.AcceptParamStringFromForm(this, mPosDatas);

                // The sum controls are bound to these same fields, so they are set again here as
                // doubles parsed from the displayed text, which includes the currency symbol.
                this.mPosDatas.SetValue("SalesPriceSalary", DataHandler.CDouble(ptxtSumSalary.Text));
                this.mPosDatas.SetValue("SalesPriceArticle", DataHandler.CDouble(ptxtSumMaterial.Text));
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

        /// <summary>
        /// Surcharge amount = purchase price × percent / 100. For example, 80 and 25 give 20.00.
        /// The result is shown with two decimals and group separators.
        /// </summary>
        private void DisplaySurcharge()
        {
            try
            {
                // Reads the displayed text of both fields, so they must already hold current
                // values.
                double dblSum = DataHandler.CDouble(ptxtPurchasePriceMisc1.Text) * (DataHandler.CDouble(sdTxtSurchargePercent.Text)) / 100;
                ptxtSurcharge.Text = dblSum.ToString("#,##0.00");
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        /// <summary>
        /// Reverse of DisplaySurcharge: percent = surcharge amount / purchase price × 100. For
        /// example, 20 on 80 gives 25.00.
        /// </summary>
        private void DisplaySurchargeFromValue()
        {
            try
            {
                double dblSum = 0.0;
                double surcharge = DataHandler.CDouble(ptxtSurcharge.Text);
                double einkauf = DataHandler.CDouble(ptxtPurchasePriceMisc1.Text);

                // With both fields at 0, 0/0 gives NaN.
                dblSum = DataHandler.CDouble(surcharge / einkauf * 100);

                // A NaN result leaves the percent field as it was.
                if (!Double.IsNaN(dblSum))
                {
                    sdTxtSurchargePercent.Text = dblSum.ToString("#,##0.00");
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }

        }
        /// <summary>
        /// Shows the VAT rate for the selected VAT code and the chosen recipient country as a
        /// whole-number percentage. Any exception is ignored and the label keeps its text.
        /// </summary>
        private void DisplayVATText()
        {
            try
            {
                Single sngValue = 0;
                //
                // Getting VAT-Id by Country and VAT Group
                //
                string sRecipientIdCountry = mclsDocs.Recipients.IdCountry.ToString();
                // With a delivery address the delivery country is used, unless the company's
                // country equals the document's IdCountry; then the recipient's country is used
                // again.
                if (mclsDocs.IdDeliveryAdress.ToString() != "")
                {
                    sRecipientIdCountry = mclsDocs.IdDeliveryCountry.ToString();
                    if (mclsDocs.Companies.Read(mclsDocs.IdCompany.ToString(), ExHandler.enuExHandling.DoNothing))
                    {
                        // The company is read by the document's IdCompany. If that read fails, the
                        // delivery country stays in use.
                        if (DataHandler.CInt(mclsDocs.Companies.IdCountry) == DataHandler.CInt(mclsDocs.IdCountry))
                        {
                            sRecipientIdCountry = mclsDocs.Recipients.IdCountry.ToString();
                        }
                    }
                }
                //
                //
                //
                sngValue = DataHandler.CFloat(mclsAppSettings.GetVATfromIDs(DataHandler.CInt(pcmbVAT.Text), sRecipientIdCountry, mclsDocs.VATSettings.ToString()));
                // The rate is formatted with no decimals. For example, 19 shows as "19 %".
                this.lblVatValue.Text = DataHandler.FormatValue(sngValue, "0") + " %";

            }
            catch {}
        }
		
		/// <summary>
		/// Hides price inputs the user may not see, one permission per group of fields.
		/// Administrators keep every field.
		/// </summary>
		private void SetUserRights()
		{
			// Each check hides the input together with its label and, where one exists, its
			// currency symbol.
			if (!mclsAppSettings.UserHasPermission("POSITIONS", "Position_Show_SalesPrice") && !mclsAppSettings.UserIsAdmin)
			{
				ptxtSalesPriceMisc1.Visible=false;
				lblSalesPriceMisc1.Visible = false;
				lblCurrencySym1_11.Visible=false;
			}
			if (!mclsAppSettings.UserHasPermission("POSITIONS", "Position_Show_PurchasePrice") && !mclsAppSettings.UserIsAdmin)
			{
				ptxtPurchasePriceMisc1.Visible=false;
				lblPurchasePrice1.Visible = false;
				lblCurrencySym1_8.Visible=false;
			}
			if (!mclsAppSettings.UserHasPermission("POSITIONS", "Position_Show_SurchargePercent") && !mclsAppSettings.UserIsAdmin)
			{
				sdTxtSurchargePercent.Visible=false;
				lblSurcharge.Visible=false;
			}
			if (!mclsAppSettings.UserHasPermission("POSITIONS", "Position_Show_Surcharge")&& !mclsAppSettings.UserIsAdmin)
			{
				ptxtSurcharge.Visible=false;
				lblSurchargeValue.Visible=false;
				lblCurrencySym1_2.Visible=false;
			}
			if (!mclsAppSettings.UserHasPermission("POSITIONS", "Position_Show_Rebat")&& !mclsAppSettings.UserIsAdmin)
			{
				ptxtPlusMinusPercent.Visible=false;
				lblPlusMinusPercent.Visible=false;
			}
		}

		/// <summary>
		/// CalcNetPlusSurcharge 0 (net plus surcharge) shows purchase price and surcharge and hides
		/// the sales price. Any other value does the opposite.
		/// </summary>
		private void ShowFieldsOnCalcType()
		{
			// Reads the value from PosDatas, so the calculation-type handler stores it there
			// before calling this method.
			if (DataHandler.CInt(mPosDatas.GetValue("CalcNetPlusSurcharge"))==0)
			{
				ptxtSalesPriceMisc1.Visible=false;
				lblSalesPriceMisc1.Visible=false;
				lblCurrencySym1_11.Visible=false;
				
				ptxtPurchasePriceMisc1.Visible=true;
				lblPurchasePrice1.Visible=true;
				lblCurrencySym1_8.Visible=true;
				sdTxtSurchargePercent.Visible=true;
				lblSurcharge.Visible=true;
				ptxtSurcharge.Visible=true;
				lblSurchargeValue.Visible=true;
				lblCurrencySym1_2.Visible=true;
			}
			else
			{
				ptxtPurchasePriceMisc1.Visible=false;
				lblPurchasePrice1.Visible=false;
				lblCurrencySym1_8.Visible=false;
				sdTxtSurchargePercent.Visible=false;
				lblSurcharge.Visible=false;
				ptxtSurcharge.Visible=false;
				lblSurchargeValue.Visible=false;
				lblCurrencySym1_2.Visible=false;

				ptxtSalesPriceMisc1.Visible=true;
				lblSalesPriceMisc1.Visible=true;
				lblCurrencySym1_11.Visible=true;
			}
		}


		/// <summary>
		/// Shorthand for RecalcPos(true).
		/// </summary>
		private void RecalcPos()
		{
			RecalcPos(true);
		}
        /// <summary>
        /// Recalculates piece price and position price from the quantity, purchase and sales
        /// prices, surcharge and two rebate percents. It then derives the VAT-inclusive and
        /// second-currency prices and marks the form modified. Exceptions are shown, and the fields
        /// keep what was written before the error.
        /// </summary>
        private void RecalcPos(bool boSetPieceprice)
		{
			try
			{
				double dblPosPrice = 0;
				// The calculation type comes from PosDatas, not from the radio group.
				int iCalcNetPlusSurcharge = DataHandler.CInt(mPosDatas.GetValue("CalcNetPlusSurcharge"));

				// The old piece price is kept so a NaN result can fall back to it.
				double dblPiecePrice = DataHandler.CDouble(ptxtPiecePrice.Text);
				double dblPiecePriceOld = dblPiecePrice;
				
				double dppSurcharge = DataHandler.CDouble(ptxtSurcharge.Text);

				double dblBonusPrice = DataHandler.CDouble(0);

                double dblPurchaseMisc = DataHandler.CDouble(ptxtPurchasePriceMisc1.Text);
                double dblSalesMisc = DataHandler.CDouble(ptxtSalesPriceMisc1.Text);
                // The credit value passed to the routines is the purchase price field.
                double dblGutschriftMisc = DataHandler.CDouble(ptxtPurchasePriceMisc1.Text);

				double dblManualSurcharge1 = DataHandler.CDouble(0);
				double dblManualSurcharge2 = DataHandler.CDouble(0);

				// Pack size is fixed at 1, and bonus and manual surcharges at 0, so only the
				// values from this form drive the result.
				uint dblPackSize = Convert.ToUInt32(1);
				double dblVat = DataHandler.CDouble(mclsAppSettings.GetVATfromIDs(DataHandler.CInt(pcmbVAT.Text), mclsDocs.Recipients.IdCountry.ToString(), mclsDocs.VATSettings.ToString()));

				
				

				float dblQuantity = DataHandler.CFloat(ptxtQuantity.Text);
				float dblPlusMinus = DataHandler.CFloat(ptxtPlusMinusPercent.Text);
                float dblPlusMinus2 = DataHandler.CFloat(ptxtPlusMinusPercent2.Text);

				double dblVKProzent = DataHandler.CDouble(sdTxtSurchargePercent.Text);

			
				// The old calculation type passes the surcharge amount. The new type passes the
				// surcharge percent.
				if (mclsAppSettings.IniValues.DocsUseOldCalculationType)
				{
					dblPiecePrice = Routines.CalcPiecePrice(dblQuantity, dblPurchaseMisc, dblGutschriftMisc, dblSalesMisc, 
						dblPackSize, 
						dppSurcharge, dblManualSurcharge1, dblBonusPrice, dblManualSurcharge2, 
						dblPlusMinus,dblPlusMinus2,
                        iCalcNetPlusSurcharge,
                        DataHandler.CBoolean(mclsDocs.DocsShowRebatInPiecePrice));
					dblPosPrice = Routines.CalcPosPrice(dblQuantity, dblPurchaseMisc, dblGutschriftMisc, dblSalesMisc, 
						dblPackSize, 
						dppSurcharge, dblManualSurcharge1, dblBonusPrice, dblManualSurcharge2, 
						dblPlusMinus, dblPlusMinus2, 
                        iCalcNetPlusSurcharge,
                        DataHandler.CBoolean(mclsDocs.DocsShowRebatInPiecePrice));
				}
				else
				{
					// The P variants take the percent in the surcharge slot. All other arguments
					// are the same as in the old variant.
					dblPiecePrice = Routines.CalcPiecePriceP(dblQuantity, dblPurchaseMisc, dblGutschriftMisc, dblSalesMisc, 
						dblPackSize, 
						dblVKProzent, dblManualSurcharge1, dblBonusPrice, dblManualSurcharge2, 
						dblPlusMinus,dblPlusMinus2,
                        iCalcNetPlusSurcharge,
                        DataHandler.CBoolean(mclsDocs.DocsShowRebatInPiecePrice));
					dblPosPrice = Routines.CalcPosPriceP(dblQuantity, dblPurchaseMisc, dblGutschriftMisc, dblSalesMisc, 
						dblPackSize, 
						dblVKProzent, dblManualSurcharge1, dblBonusPrice, dblManualSurcharge2, 
						dblPlusMinus, dblPlusMinus2, 
						iCalcNetPlusSurcharge,
                        DataHandler.CBoolean(mclsDocs.DocsShowRebatInPiecePrice));
				}
                

				txtPosPrice.Text = dblPosPrice.ToString("#,###0.000");
                // Gross = net × (1 + VAT/100). For example, 100 at 20 % gives 120.000. The rate is
                // looked up with the recipient's country.
                double dblPositionPriceInclVat = dblPosPrice * (1 + (dblVat / 100));
                txtPosPriceInclVat.Text = dblPositionPriceInclVat.ToString("#,###0.000");


				// The document's exchange rate is used. When it is 0, the ini currency divisor is
				// used instead.
				Single sngCurrencyRate = DataHandler.CFloat(mclsDocs.CurrencyRate);
				if (sngCurrencyRate == 0)
				{
					sngCurrencyRate = DataHandler.CFloat(mclsAppSettings.IniValues.CurrencyDivisor);
				}
				txtPosPriceSecond.Text = Routines.ConvertCurrency(dblPosPrice, sngCurrencyRate).ToString("#,###0.000");
                txtPosPriceSecondInclVat.Text = Routines.ConvertCurrency(dblPositionPriceInclVat, sngCurrencyRate).ToString("#,###0.000");
				
                // A NaN piece price keeps the previous value in the field, while the position
                // prices above have already been written.
                if (Double.IsNaN(dblPiecePrice))
                    dblPiecePrice = dblPiecePriceOld;


                ptxtPiecePrice.Text = dblPiecePrice.ToString("#,###0.000");

				// Set on every run, including programmatic ones. The load handler clears it after
				// its first call.
				mbIsModified = true;
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

        /// <summary>
        /// Takes purchase and sales prices from the sum fields and recalculates. It is used when
        /// there are no detail lines and the sums are entered by hand.
        /// </summary>
        private void RecalcValuesManual()
        {
            try
            {
                // Purchase = salary purchase + material purchase, and sales = salary + material.
                // For example, salary 50 and material 30 give a sales price of 80.
                this.ptxtPurchasePriceMisc1.Text = DataHandler.FormatValue(DataHandler.CDouble(ptxtSumSalaryPurchase.Text) + DataHandler.CDouble(ptxtSumMaterialPurchase.Text), DataTypes.enuSDTypeCodes.PP_CalcPrice);
                this.ptxtSalesPriceMisc1.Text = DataHandler.FormatValue(DataHandler.CDouble(ptxtSumSalary.Text) + DataHandler.CDouble(ptxtSumMaterial.Text), DataTypes.enuSDTypeCodes.PP_CalcPrice); ;

                DisplaySurcharge();
                RecalcPos();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
		#endregion

		#region Dispose
		/// <summary>
		/// Stores the form values in the ini before anything is disposed. It runs on every call,
		/// whether disposing is true or false.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Runs first, while the form's controls still exist.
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

		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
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
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.ptxtDescriptionLine2 = new ZallaFen.Controls.IO.SDTextBox();
            this.ptxtPosNr = new ZallaFen.Controls.IO.SDTextBox();
            this.ptxtDescriptionLine1 = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
            this.ptxtArticleNr = new ZallaFen.Controls.IO.SDTextBox();
            this.lblKurztext2 = new System.Windows.Forms.Label();
            this.lblKurztext1 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblArtikelNr = new System.Windows.Forms.Label();
            this.txtPosPriceSecond = new ZallaFen.Controls.IO.SDTextBox();
            this.lblCurrencySym2_2 = new System.Windows.Forms.Label();
            this.lblCurrencySym2_1 = new System.Windows.Forms.Label();
            this.txtPosPriceSecondInclVat = new ZallaFen.Controls.IO.SDTextBox();
            this.lblCurrencySym1_12 = new System.Windows.Forms.Label();
            this.txtPosPriceInclVat = new ZallaFen.Controls.IO.SDTextBox();
            this.txtPosPrice = new ZallaFen.Controls.IO.SDTextBox();
            this.lblCurrencySym1_4 = new System.Windows.Forms.Label();
            this.lblPosPrice = new System.Windows.Forms.Label();
            this.lblVatValue = new System.Windows.Forms.Label();
            this.lblMwst = new System.Windows.Forms.Label();
            this.btnShowSpecification = new DevExpress.XtraEditors.SimpleButton();
            this.btnSearchSpecification = new DevExpress.XtraEditors.SimpleButton();
            this.pcmbMeasure = new ZallaFen.Controls.IO.SDComboBox();
            this.lblMeasure = new System.Windows.Forms.Label();
            this.ptxtQuantity = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblMenge = new System.Windows.Forms.Label();
            this.lblCurrencySym1_11 = new System.Windows.Forms.Label();
            this.ptxtSalesPriceMisc1 = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblSalesPriceMisc1 = new System.Windows.Forms.Label();
            this.lblCurrencySym1_8 = new System.Windows.Forms.Label();
            this.ptxtPurchasePriceMisc1 = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblPurchasePrice1 = new System.Windows.Forms.Label();
            this.lblSurcharge = new System.Windows.Forms.Label();
            this.sdTxtSurchargePercent = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblSurchargeValue = new System.Windows.Forms.Label();
            this.ptxtSurcharge = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblCurrencySym1_2 = new System.Windows.Forms.Label();
            this.grpCalculationType = new DevExpress.XtraEditors.RadioGroup();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.ptxtPiecePrice = new ZallaFen.Controls.IO.SDTextBox();
            this.ptxtPlusMinusPercent2 = new ZallaFen.Controls.IO.SDCalcEdit();
            this.ptxtPlusMinusPercent = new ZallaFen.Controls.IO.SDCalcEdit();
            this.lblPlusMinusPercent = new System.Windows.Forms.Label();
            this.lblPreis = new System.Windows.Forms.Label();
            this.lblCurrencySym1_0 = new System.Windows.Forms.Label();
            this.TabPagePositions = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl5 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.ptxtSumMaterialPurchase = new ZallaFen.Controls.IO.SDTextBox();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.ptxtSumSalaryPurchase = new ZallaFen.Controls.IO.SDTextBox();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.ptxtSumMaterial = new ZallaFen.Controls.IO.SDCalcEdit();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.ptxtSumSalary = new ZallaFen.Controls.IO.SDCalcEdit();
            this.btnDelete1 = new DevExpress.XtraEditors.SimpleButton();
            this.btnEdit1 = new DevExpress.XtraEditors.SimpleButton();
            this.btnNew1 = new DevExpress.XtraEditors.SimpleButton();
            this.grdRecords = new DevExpress.XtraGrid.GridControl();
            this.GridViewPositions = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.gridBandPositions = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.grpFreeFields = new DevExpress.XtraEditors.GroupControl();
            this.lblFreeTextField5 = new System.Windows.Forms.Label();
            this.sdFreeField5 = new ZallaFen.Controls.IO.SDTextBox();
            this.lblFreeTextField4 = new System.Windows.Forms.Label();
            this.sdFreeField4 = new ZallaFen.Controls.IO.SDTextBox();
            this.lblFreeTextField3 = new System.Windows.Forms.Label();
            this.sdFreeField3 = new ZallaFen.Controls.IO.SDTextBox();
            this.lblFreeTextField2 = new System.Windows.Forms.Label();
            this.sdFreeField2 = new ZallaFen.Controls.IO.SDTextBox();
            this.lblFreeTextField1 = new System.Windows.Forms.Label();
            this.sdFreeField1 = new ZallaFen.Controls.IO.SDTextBox();
            this.ptxtDescriptionDetails = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
            this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.grpAccounting = new DevExpress.XtraEditors.GroupControl();
            this.pcmbVAT = new ZallaFen.Controls.IO.SDComboBox();
            this.lblAccount = new System.Windows.Forms.Label();
            this.pcbiIdAccount = new ZallaFen.Controls.IO.SDCombiBox();
            this.lblVAT = new System.Windows.Forms.Label();
            this.TabPageIntrastat = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.lblKindOfTransport = new System.Windows.Forms.Label();
            this.cmbKindOfTransport = new ZallaFen.Controls.IO.SDCombiBox();
            this.lblStatExport = new System.Windows.Forms.Label();
            this.cmbStatisticExport = new ZallaFen.Controls.IO.SDCombiBox();
            this.lblStatImport = new System.Windows.Forms.Label();
            this.cmbStatisticImport = new ZallaFen.Controls.IO.SDCombiBox();
            this.lblKindOfBusiness = new System.Windows.Forms.Label();
            this.cmbKindOfBusiness = new ZallaFen.Controls.IO.SDCombiBox();
            this.btnSaveSpecification = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPosNr.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtArticleNr.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPosPriceSecond.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPosPriceSecondInclVat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPosPriceInclVat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPosPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbMeasure.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtQuantity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSalesPriceMisc1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPurchasePriceMisc1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sdTxtSurchargePercent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSurcharge.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpCalculationType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPiecePrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPlusMinusPercent2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPlusMinusPercent.Properties)).BeginInit();
            this.TabPagePositions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).BeginInit();
            this.panelControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSumMaterialPurchase.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSumSalaryPurchase.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSumMaterial.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSumSalary.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdRecords)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewPositions)).BeginInit();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpFreeFields)).BeginInit();
            this.grpFreeFields.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sdFreeField5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sdFreeField4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sdFreeField3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sdFreeField2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sdFreeField1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionDetails.Properties)).BeginInit();
            this.xtraTabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpAccounting)).BeginInit();
            this.grpAccounting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbVAT.Properties)).BeginInit();
            this.TabPageIntrastat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(366, 373);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem1.Text = "Abbrechen";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.btnCancel.SuperTip = superToolTip1;
            this.btnCancel.TabIndex = 2002;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(320, 373);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem2.Text = "Übernehmen";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.btnOk.SuperTip = superToolTip2;
            this.btnOk.TabIndex = 2001;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // ptxtDescriptionLine2
            // 
            this.ptxtDescriptionLine2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtDescriptionLine2.DataField = "DescriptionLine2";
            this.ptxtDescriptionLine2.Location = new System.Drawing.Point(15, 163);
            this.ptxtDescriptionLine2.MaxLength = 40;
            this.ptxtDescriptionLine2.Name = "ptxtDescriptionLine2";
            this.ptxtDescriptionLine2.Properties.MaxLength = 40;
            this.ptxtDescriptionLine2.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtDescriptionLine2.Size = new System.Drawing.Size(325, 20);
            this.ptxtDescriptionLine2.TabIndex = 2006;
            this.ptxtDescriptionLine2.TypeCode = 0;
            this.ptxtDescriptionLine2.UseParentFont = true;
            // 
            // ptxtPosNr
            // 
            this.ptxtPosNr.DataField = "PosNr";
            this.ptxtPosNr.Location = new System.Drawing.Point(14, 40);
            this.ptxtPosNr.MaxLength = 18;
            this.ptxtPosNr.Name = "ptxtPosNr";
            this.ptxtPosNr.Properties.MaxLength = 18;
            this.ptxtPosNr.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtPosNr.Size = new System.Drawing.Size(70, 20);
            this.ptxtPosNr.TabIndex = 2004;
            this.ptxtPosNr.TypeCode = 0;
            this.ptxtPosNr.UseParentFont = true;
            // 
            // ptxtDescriptionLine1
            // 
            this.ptxtDescriptionLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtDescriptionLine1.AutoScrollBar = false;
            this.ptxtDescriptionLine1.DataField = "DescriptionLine1";
            this.ptxtDescriptionLine1.Location = new System.Drawing.Point(15, 87);
            this.ptxtDescriptionLine1.MaxLength = 250;
            this.ptxtDescriptionLine1.Name = "ptxtDescriptionLine1";
            this.ptxtDescriptionLine1.Properties.MaxLength = 250;
            this.ptxtDescriptionLine1.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtDescriptionLine1.Size = new System.Drawing.Size(252, 52);
            this.ptxtDescriptionLine1.TabIndex = 2005;
            this.ptxtDescriptionLine1.TypeCode = 0;
            this.ptxtDescriptionLine1.UseParentFont = true;
            // 
            // ptxtArticleNr
            // 
            this.ptxtArticleNr.DataField = "IdArticle";
            this.ptxtArticleNr.Location = new System.Drawing.Point(98, 40);
            this.ptxtArticleNr.MaxLength = 15;
            this.ptxtArticleNr.Name = "ptxtArticleNr";
            this.ptxtArticleNr.Properties.MaxLength = 15;
            this.ptxtArticleNr.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtArticleNr.Size = new System.Drawing.Size(89, 20);
            this.ptxtArticleNr.TabIndex = 2003;
            this.ptxtArticleNr.TypeCode = 0;
            this.ptxtArticleNr.UseParentFont = true;
            this.ptxtArticleNr.TextChanged += new System.EventHandler(this.ptxtArticleNr_TextChanged);
            this.ptxtArticleNr.Leave += new System.EventHandler(this.ptxtArticleNr_Leave);
            // 
            // lblKurztext2
            // 
            this.lblKurztext2.Location = new System.Drawing.Point(15, 143);
            this.lblKurztext2.Name = "lblKurztext2";
            this.lblKurztext2.Size = new System.Drawing.Size(142, 18);
            this.lblKurztext2.TabIndex = 2009;
            this.lblKurztext2.Text = "Kurztext2";
            // 
            // lblKurztext1
            // 
            this.lblKurztext1.Location = new System.Drawing.Point(15, 68);
            this.lblKurztext1.Name = "lblKurztext1";
            this.lblKurztext1.Size = new System.Drawing.Size(142, 18);
            this.lblKurztext1.TabIndex = 2008;
            this.lblKurztext1.Text = "Kurztext1";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(15, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 18);
            this.label1.TabIndex = 2007;
            this.label1.Text = "Pos.-Nr.";
            // 
            // lblArtikelNr
            // 
            this.lblArtikelNr.Location = new System.Drawing.Point(104, 22);
            this.lblArtikelNr.Name = "lblArtikelNr";
            this.lblArtikelNr.Size = new System.Drawing.Size(97, 19);
            this.lblArtikelNr.TabIndex = 2010;
            this.lblArtikelNr.Text = "Leistungs-Nr.";
            // 
            // txtPosPriceSecond
            // 
            this.txtPosPriceSecond.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPosPriceSecond.DataField = "";
            this.txtPosPriceSecond.Location = new System.Drawing.Point(273, 86);
            this.txtPosPriceSecond.MaxLength = 0;
            this.txtPosPriceSecond.Name = "txtPosPriceSecond";
            this.txtPosPriceSecond.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.Red;
            this.txtPosPriceSecond.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtPosPriceSecond.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtPosPriceSecond.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtPosPriceSecond.Properties.NullValuePromptAlwaysVisible = false;
            this.txtPosPriceSecond.Properties.ReadOnly = true;
            this.txtPosPriceSecond.Size = new System.Drawing.Size(67, 20);
            this.txtPosPriceSecond.TabIndex = 2019;
            this.txtPosPriceSecond.TabStop = false;
            this.txtPosPriceSecond.TypeCode = 0;
            this.txtPosPriceSecond.UseParentFont = true;
            // 
            // lblCurrencySym2_2
            // 
            this.lblCurrencySym2_2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCurrencySym2_2.Location = new System.Drawing.Point(344, 87);
            this.lblCurrencySym2_2.Name = "lblCurrencySym2_2";
            this.lblCurrencySym2_2.Size = new System.Drawing.Size(31, 18);
            this.lblCurrencySym2_2.TabIndex = 2018;
            this.lblCurrencySym2_2.Text = "CHF";
            this.lblCurrencySym2_2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCurrencySym2_1
            // 
            this.lblCurrencySym2_1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCurrencySym2_1.Location = new System.Drawing.Point(344, 110);
            this.lblCurrencySym2_1.Name = "lblCurrencySym2_1";
            this.lblCurrencySym2_1.Size = new System.Drawing.Size(31, 18);
            this.lblCurrencySym2_1.TabIndex = 2017;
            this.lblCurrencySym2_1.Text = "CHF";
            this.lblCurrencySym2_1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtPosPriceSecondInclVat
            // 
            this.txtPosPriceSecondInclVat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPosPriceSecondInclVat.DataField = "";
            this.txtPosPriceSecondInclVat.Location = new System.Drawing.Point(273, 109);
            this.txtPosPriceSecondInclVat.MaxLength = 0;
            this.txtPosPriceSecondInclVat.Name = "txtPosPriceSecondInclVat";
            this.txtPosPriceSecondInclVat.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.Blue;
            this.txtPosPriceSecondInclVat.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtPosPriceSecondInclVat.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtPosPriceSecondInclVat.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtPosPriceSecondInclVat.Properties.NullValuePromptAlwaysVisible = false;
            this.txtPosPriceSecondInclVat.Properties.ReadOnly = true;
            this.txtPosPriceSecondInclVat.Size = new System.Drawing.Size(67, 20);
            this.txtPosPriceSecondInclVat.TabIndex = 2016;
            this.txtPosPriceSecondInclVat.TabStop = false;
            this.txtPosPriceSecondInclVat.TypeCode = 0;
            this.txtPosPriceSecondInclVat.UseParentFont = true;
            // 
            // lblCurrencySym1_12
            // 
            this.lblCurrencySym1_12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCurrencySym1_12.Location = new System.Drawing.Point(344, 56);
            this.lblCurrencySym1_12.Name = "lblCurrencySym1_12";
            this.lblCurrencySym1_12.Size = new System.Drawing.Size(31, 18);
            this.lblCurrencySym1_12.TabIndex = 2015;
            this.lblCurrencySym1_12.Text = "EUR";
            this.lblCurrencySym1_12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtPosPriceInclVat
            // 
            this.txtPosPriceInclVat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPosPriceInclVat.DataField = "";
            this.txtPosPriceInclVat.Location = new System.Drawing.Point(273, 56);
            this.txtPosPriceInclVat.MaxLength = 0;
            this.txtPosPriceInclVat.Name = "txtPosPriceInclVat";
            this.txtPosPriceInclVat.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.Blue;
            this.txtPosPriceInclVat.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtPosPriceInclVat.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtPosPriceInclVat.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtPosPriceInclVat.Properties.NullValuePromptAlwaysVisible = false;
            this.txtPosPriceInclVat.Properties.ReadOnly = true;
            this.txtPosPriceInclVat.Size = new System.Drawing.Size(67, 20);
            this.txtPosPriceInclVat.TabIndex = 2014;
            this.txtPosPriceInclVat.TabStop = false;
            this.txtPosPriceInclVat.TypeCode = 0;
            this.txtPosPriceInclVat.UseParentFont = true;
            // 
            // txtPosPrice
            // 
            this.txtPosPrice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPosPrice.DataField = "";
            this.txtPosPrice.Location = new System.Drawing.Point(273, 33);
            this.txtPosPrice.MaxLength = 0;
            this.txtPosPrice.Name = "txtPosPrice";
            this.txtPosPrice.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.Red;
            this.txtPosPrice.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtPosPrice.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtPosPrice.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtPosPrice.Properties.NullValuePromptAlwaysVisible = false;
            this.txtPosPrice.Properties.ReadOnly = true;
            this.txtPosPrice.Size = new System.Drawing.Size(67, 20);
            this.txtPosPrice.TabIndex = 2013;
            this.txtPosPrice.TabStop = false;
            this.txtPosPrice.TypeCode = 0;
            this.txtPosPrice.UseParentFont = true;
            // 
            // lblCurrencySym1_4
            // 
            this.lblCurrencySym1_4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCurrencySym1_4.Location = new System.Drawing.Point(344, 33);
            this.lblCurrencySym1_4.Name = "lblCurrencySym1_4";
            this.lblCurrencySym1_4.Size = new System.Drawing.Size(31, 18);
            this.lblCurrencySym1_4.TabIndex = 2012;
            this.lblCurrencySym1_4.Text = "EUR";
            this.lblCurrencySym1_4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPosPrice
            // 
            this.lblPosPrice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPosPrice.Location = new System.Drawing.Point(274, 15);
            this.lblPosPrice.Name = "lblPosPrice";
            this.lblPosPrice.Size = new System.Drawing.Size(96, 15);
            this.lblPosPrice.TabIndex = 2011;
            this.lblPosPrice.Text = "Positionspreis";
            // 
            // lblVatValue
            // 
            this.lblVatValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblVatValue.BackColor = System.Drawing.Color.Transparent;
            this.lblVatValue.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblVatValue.Location = new System.Drawing.Point(234, 14);
            this.lblVatValue.Name = "lblVatValue";
            this.lblVatValue.Size = new System.Drawing.Size(33, 17);
            this.lblVatValue.TabIndex = 2020;
            // 
            // lblMwst
            // 
            this.lblMwst.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMwst.Location = new System.Drawing.Point(181, 14);
            this.lblMwst.Name = "lblMwst";
            this.lblMwst.Size = new System.Drawing.Size(56, 16);
            this.lblMwst.TabIndex = 2021;
            this.lblMwst.Text = "Mwst:";
            // 
            // btnShowSpecification
            // 
            this.btnShowSpecification.Location = new System.Drawing.Point(222, 40);
            this.btnShowSpecification.Name = "btnShowSpecification";
            this.btnShowSpecification.Size = new System.Drawing.Size(20, 20);
            toolTipTitleItem3.Text = "Leistungsposition anzeigen";
            superToolTip3.Items.Add(toolTipTitleItem3);
            this.btnShowSpecification.SuperTip = superToolTip3;
            this.btnShowSpecification.TabIndex = 2023;
            this.btnShowSpecification.TabStop = false;
            this.btnShowSpecification.Click += new System.EventHandler(this.btnShowSpecification_Click);
            // 
            // btnSearchSpecification
            // 
            this.btnSearchSpecification.Location = new System.Drawing.Point(196, 40);
            this.btnSearchSpecification.Name = "btnSearchSpecification";
            this.btnSearchSpecification.Size = new System.Drawing.Size(20, 20);
            toolTipTitleItem4.Text = "Leistung suchen";
            superToolTip4.Items.Add(toolTipTitleItem4);
            this.btnSearchSpecification.SuperTip = superToolTip4;
            this.btnSearchSpecification.TabIndex = 2022;
            this.btnSearchSpecification.TabStop = false;
            this.btnSearchSpecification.Text = "...";
            this.btnSearchSpecification.Click += new System.EventHandler(this.btnSearchSpecification_Click);
            // 
            // pcmbMeasure
            // 
            this.pcmbMeasure.DataField = "Measure";
            this.pcmbMeasure.DataSource = null;
            this.pcmbMeasure.DisplayMember = "";
            this.pcmbMeasure.EditValueAsSelected = true;
            this.pcmbMeasure.Location = new System.Drawing.Point(96, 205);
            this.pcmbMeasure.MaxLength = 0;
            this.pcmbMeasure.Name = "pcmbMeasure";
            this.pcmbMeasure.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pcmbMeasure.ReadOnly = false;
            this.pcmbMeasure.Size = new System.Drawing.Size(50, 20);
            this.pcmbMeasure.TabIndex = 2025;
            this.pcmbMeasure.TypeCode = 0;
            this.pcmbMeasure.UseParentFont = true;
            this.pcmbMeasure.ValueMember = "";
            // 
            // lblMeasure
            // 
            this.lblMeasure.Location = new System.Drawing.Point(98, 188);
            this.lblMeasure.Name = "lblMeasure";
            this.lblMeasure.Size = new System.Drawing.Size(59, 15);
            this.lblMeasure.TabIndex = 2027;
            this.lblMeasure.Text = "Einheit";
            // 
            // ptxtQuantity
            // 
            this.ptxtQuantity.DataField = "Quantity";
            this.ptxtQuantity.Location = new System.Drawing.Point(14, 205);
            this.ptxtQuantity.MaxLength = 0;
            this.ptxtQuantity.Name = "ptxtQuantity";
            this.ptxtQuantity.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtQuantity.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtQuantity.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtQuantity.Size = new System.Drawing.Size(67, 20);
            this.ptxtQuantity.TabIndex = 2024;
            this.ptxtQuantity.TypeCode = 0;
            this.ptxtQuantity.UseParentFont = true;
            this.ptxtQuantity.EditValueChanged += new System.EventHandler(this.ptxtQuantity_EditValueChanged);
            // 
            // lblMenge
            // 
            this.lblMenge.Location = new System.Drawing.Point(15, 188);
            this.lblMenge.Name = "lblMenge";
            this.lblMenge.Size = new System.Drawing.Size(75, 15);
            this.lblMenge.TabIndex = 2026;
            this.lblMenge.Text = "Menge";
            // 
            // lblCurrencySym1_11
            // 
            this.lblCurrencySym1_11.Location = new System.Drawing.Point(338, 205);
            this.lblCurrencySym1_11.Name = "lblCurrencySym1_11";
            this.lblCurrencySym1_11.Size = new System.Drawing.Size(29, 18);
            this.lblCurrencySym1_11.TabIndex = 2033;
            this.lblCurrencySym1_11.Text = "EUR";
            this.lblCurrencySym1_11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtSalesPriceMisc1
            // 
            this.ptxtSalesPriceMisc1.DataField = "SalesPriceMisc";
            this.ptxtSalesPriceMisc1.Location = new System.Drawing.Point(269, 205);
            this.ptxtSalesPriceMisc1.MaxLength = 0;
            this.ptxtSalesPriceMisc1.Name = "ptxtSalesPriceMisc1";
            this.ptxtSalesPriceMisc1.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtSalesPriceMisc1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtSalesPriceMisc1.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtSalesPriceMisc1.Size = new System.Drawing.Size(67, 20);
            this.ptxtSalesPriceMisc1.TabIndex = 2029;
            this.ptxtSalesPriceMisc1.TypeCode = 0;
            this.ptxtSalesPriceMisc1.UseParentFont = true;
            this.ptxtSalesPriceMisc1.TextChanged += new System.EventHandler(this.ptxtSalesPriceMisc1_TextChanged);
            // 
            // lblSalesPriceMisc1
            // 
            this.lblSalesPriceMisc1.Location = new System.Drawing.Point(269, 185);
            this.lblSalesPriceMisc1.Name = "lblSalesPriceMisc1";
            this.lblSalesPriceMisc1.Size = new System.Drawing.Size(98, 18);
            this.lblSalesPriceMisc1.TabIndex = 2032;
            this.lblSalesPriceMisc1.Text = "Verkaufspreis";
            this.lblSalesPriceMisc1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCurrencySym1_8
            // 
            this.lblCurrencySym1_8.Location = new System.Drawing.Point(232, 205);
            this.lblCurrencySym1_8.Name = "lblCurrencySym1_8";
            this.lblCurrencySym1_8.Size = new System.Drawing.Size(29, 18);
            this.lblCurrencySym1_8.TabIndex = 2031;
            this.lblCurrencySym1_8.Text = "EUR";
            this.lblCurrencySym1_8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtPurchasePriceMisc1
            // 
            this.ptxtPurchasePriceMisc1.DataField = "PurchasePriceMisc";
            this.ptxtPurchasePriceMisc1.Location = new System.Drawing.Point(163, 205);
            this.ptxtPurchasePriceMisc1.MaxLength = 0;
            this.ptxtPurchasePriceMisc1.Name = "ptxtPurchasePriceMisc1";
            this.ptxtPurchasePriceMisc1.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtPurchasePriceMisc1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtPurchasePriceMisc1.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtPurchasePriceMisc1.Size = new System.Drawing.Size(67, 20);
            toolTipTitleItem5.Text = "Einkaufspreis";
            superToolTip5.Items.Add(toolTipTitleItem5);
            this.ptxtPurchasePriceMisc1.SuperTip = superToolTip5;
            this.ptxtPurchasePriceMisc1.TabIndex = 2028;
            this.ptxtPurchasePriceMisc1.TypeCode = 0;
            this.ptxtPurchasePriceMisc1.UseParentFont = true;
            this.ptxtPurchasePriceMisc1.TextChanged += new System.EventHandler(this.ptxtPurchasePriceMisc1_TextChanged);
            // 
            // lblPurchasePrice1
            // 
            this.lblPurchasePrice1.Location = new System.Drawing.Point(163, 185);
            this.lblPurchasePrice1.Name = "lblPurchasePrice1";
            this.lblPurchasePrice1.Size = new System.Drawing.Size(98, 18);
            this.lblPurchasePrice1.TabIndex = 2030;
            this.lblPurchasePrice1.Text = "Einkaufspreis";
            this.lblPurchasePrice1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSurcharge
            // 
            this.lblSurcharge.Location = new System.Drawing.Point(87, 232);
            this.lblSurcharge.Name = "lblSurcharge";
            this.lblSurcharge.Size = new System.Drawing.Size(85, 16);
            this.lblSurcharge.TabIndex = 2038;
            this.lblSurcharge.Text = "Aufschlag-%";
            // 
            // sdTxtSurchargePercent
            // 
            this.sdTxtSurchargePercent.DataField = "SurchargePercent";
            this.sdTxtSurchargePercent.Location = new System.Drawing.Point(97, 250);
            this.sdTxtSurchargePercent.MaxLength = 0;
            this.sdTxtSurchargePercent.Name = "sdTxtSurchargePercent";
            this.sdTxtSurchargePercent.Properties.Appearance.Options.UseTextOptions = true;
            this.sdTxtSurchargePercent.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.sdTxtSurchargePercent.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.sdTxtSurchargePercent.Size = new System.Drawing.Size(49, 20);
            this.sdTxtSurchargePercent.TabIndex = 2034;
            this.sdTxtSurchargePercent.TypeCode = 0;
            this.sdTxtSurchargePercent.UseParentFont = true;
            this.sdTxtSurchargePercent.TextChanged += new System.EventHandler(this.sdTxtSurchargePercent_TextChanged);
            // 
            // lblSurchargeValue
            // 
            this.lblSurchargeValue.Location = new System.Drawing.Point(174, 229);
            this.lblSurchargeValue.Name = "lblSurchargeValue";
            this.lblSurchargeValue.Size = new System.Drawing.Size(89, 18);
            this.lblSurchargeValue.TabIndex = 2037;
            this.lblSurchargeValue.Text = "Aufschlag";
            this.lblSurchargeValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ptxtSurcharge
            // 
            this.ptxtSurcharge.DataField = "Surcharge";
            this.ptxtSurcharge.Location = new System.Drawing.Point(163, 250);
            this.ptxtSurcharge.MaxLength = 0;
            this.ptxtSurcharge.Name = "ptxtSurcharge";
            this.ptxtSurcharge.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtSurcharge.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtSurcharge.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtSurcharge.Size = new System.Drawing.Size(67, 20);
            this.ptxtSurcharge.TabIndex = 2035;
            this.ptxtSurcharge.TypeCode = 0;
            this.ptxtSurcharge.UseParentFont = true;
            this.ptxtSurcharge.TextChanged += new System.EventHandler(this.ptxtSurcharge_TextChanged);
            // 
            // lblCurrencySym1_2
            // 
            this.lblCurrencySym1_2.Location = new System.Drawing.Point(232, 250);
            this.lblCurrencySym1_2.Name = "lblCurrencySym1_2";
            this.lblCurrencySym1_2.Size = new System.Drawing.Size(35, 18);
            this.lblCurrencySym1_2.TabIndex = 2036;
            this.lblCurrencySym1_2.Text = "EUR";
            this.lblCurrencySym1_2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // grpCalculationType
            // 
            this.grpCalculationType.Location = new System.Drawing.Point(14, 231);
            this.grpCalculationType.Name = "grpCalculationType";
            this.grpCalculationType.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 6.75F);
            this.grpCalculationType.Properties.Appearance.Options.UseFont = true;
            this.grpCalculationType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "VK"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "N + A")});
            this.grpCalculationType.Size = new System.Drawing.Size(67, 44);
            toolTipTitleItem6.Text = "* Nach Liste empfohlener VK-Preis\r\n* Netto + Aufschlag\r\n";
            superToolTip6.Items.Add(toolTipTitleItem6);
            this.grpCalculationType.SuperTip = superToolTip6;
            this.grpCalculationType.TabIndex = 2039;
            this.grpCalculationType.SelectedIndexChanged += new System.EventHandler(this.grpCalculationType_SelectedIndexChanged);
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.xtraTabControl1.AppearancePage.Header.Options.UseFont = true;
            this.xtraTabControl1.Location = new System.Drawing.Point(6, 7);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.Size = new System.Drawing.Size(403, 358);
            this.xtraTabControl1.TabIndex = 2040;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.TabPagePositions,
            this.xtraTabPage2,
            this.xtraTabPage3,
            this.TabPageIntrastat});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.panelControl1);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(396, 329);
            this.xtraTabPage1.Text = "Position";
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.ptxtArticleNr);
            this.panelControl1.Controls.Add(this.btnSearchSpecification);
            this.panelControl1.Controls.Add(this.btnShowSpecification);
            this.panelControl1.Controls.Add(this.ptxtDescriptionLine2);
            this.panelControl1.Controls.Add(this.ptxtPosNr);
            this.panelControl1.Controls.Add(this.ptxtDescriptionLine1);
            this.panelControl1.Controls.Add(this.ptxtPiecePrice);
            this.panelControl1.Controls.Add(this.grpCalculationType);
            this.panelControl1.Controls.Add(this.sdTxtSurchargePercent);
            this.panelControl1.Controls.Add(this.ptxtSurcharge);
            this.panelControl1.Controls.Add(this.ptxtSalesPriceMisc1);
            this.panelControl1.Controls.Add(this.ptxtPurchasePriceMisc1);
            this.panelControl1.Controls.Add(this.pcmbMeasure);
            this.panelControl1.Controls.Add(this.ptxtQuantity);
            this.panelControl1.Controls.Add(this.ptxtPlusMinusPercent2);
            this.panelControl1.Controls.Add(this.ptxtPlusMinusPercent);
            this.panelControl1.Controls.Add(this.lblPlusMinusPercent);
            this.panelControl1.Controls.Add(this.lblMwst);
            this.panelControl1.Controls.Add(this.lblPreis);
            this.panelControl1.Controls.Add(this.lblCurrencySym1_0);
            this.panelControl1.Controls.Add(this.lblSurcharge);
            this.panelControl1.Controls.Add(this.label1);
            this.panelControl1.Controls.Add(this.lblArtikelNr);
            this.panelControl1.Controls.Add(this.lblSurchargeValue);
            this.panelControl1.Controls.Add(this.lblCurrencySym1_2);
            this.panelControl1.Controls.Add(this.lblKurztext1);
            this.panelControl1.Controls.Add(this.lblCurrencySym1_11);
            this.panelControl1.Controls.Add(this.lblSalesPriceMisc1);
            this.panelControl1.Controls.Add(this.lblPosPrice);
            this.panelControl1.Controls.Add(this.lblCurrencySym1_8);
            this.panelControl1.Controls.Add(this.lblCurrencySym1_4);
            this.panelControl1.Controls.Add(this.txtPosPrice);
            this.panelControl1.Controls.Add(this.lblPurchasePrice1);
            this.panelControl1.Controls.Add(this.txtPosPriceInclVat);
            this.panelControl1.Controls.Add(this.lblCurrencySym1_12);
            this.panelControl1.Controls.Add(this.lblMeasure);
            this.panelControl1.Controls.Add(this.lblVatValue);
            this.panelControl1.Controls.Add(this.txtPosPriceSecond);
            this.panelControl1.Controls.Add(this.lblMenge);
            this.panelControl1.Controls.Add(this.txtPosPriceSecondInclVat);
            this.panelControl1.Controls.Add(this.lblCurrencySym2_1);
            this.panelControl1.Controls.Add(this.lblKurztext2);
            this.panelControl1.Controls.Add(this.lblCurrencySym2_2);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(396, 329);
            this.panelControl1.TabIndex = 0;
            // 
            // ptxtPiecePrice
            // 
            this.ptxtPiecePrice.DataField = "PiecePrice";
            this.ptxtPiecePrice.Location = new System.Drawing.Point(269, 250);
            this.ptxtPiecePrice.MaxLength = 0;
            this.ptxtPiecePrice.Name = "ptxtPiecePrice";
            this.ptxtPiecePrice.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtPiecePrice.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtPiecePrice.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtPiecePrice.Properties.ReadOnly = true;
            this.ptxtPiecePrice.Size = new System.Drawing.Size(67, 20);
            this.ptxtPiecePrice.TabIndex = 2040;
            this.ptxtPiecePrice.TabStop = false;
            this.ptxtPiecePrice.TypeCode = 0;
            this.ptxtPiecePrice.UseParentFont = true;
            // 
            // ptxtPlusMinusPercent2
            // 
            this.ptxtPlusMinusPercent2.DataField = "PlusMinusPercent2";
            this.ptxtPlusMinusPercent2.Location = new System.Drawing.Point(152, 292);
            this.ptxtPlusMinusPercent2.MaxLength = 0;
            this.ptxtPlusMinusPercent2.Name = "ptxtPlusMinusPercent2";
            this.ptxtPlusMinusPercent2.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtPlusMinusPercent2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtPlusMinusPercent2.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtPlusMinusPercent2.Size = new System.Drawing.Size(49, 20);
            this.ptxtPlusMinusPercent2.TabIndex = 2045;
            this.ptxtPlusMinusPercent2.TypeCode = 0;
            this.ptxtPlusMinusPercent2.UseParentFont = true;
            this.ptxtPlusMinusPercent2.TextChanged += new System.EventHandler(this.ptxtPlusMinusPercent2_TextChanged);
            // 
            // ptxtPlusMinusPercent
            // 
            this.ptxtPlusMinusPercent.DataField = "PlusMinusPercent";
            this.ptxtPlusMinusPercent.Location = new System.Drawing.Point(97, 292);
            this.ptxtPlusMinusPercent.MaxLength = 0;
            this.ptxtPlusMinusPercent.Name = "ptxtPlusMinusPercent";
            this.ptxtPlusMinusPercent.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtPlusMinusPercent.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtPlusMinusPercent.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtPlusMinusPercent.Size = new System.Drawing.Size(49, 20);
            this.ptxtPlusMinusPercent.TabIndex = 2043;
            this.ptxtPlusMinusPercent.TypeCode = 0;
            this.ptxtPlusMinusPercent.UseParentFont = true;
            this.ptxtPlusMinusPercent.TextChanged += new System.EventHandler(this.ptxtPlusMinusPercent_TextChanged);
            // 
            // lblPlusMinusPercent
            // 
            this.lblPlusMinusPercent.Location = new System.Drawing.Point(98, 275);
            this.lblPlusMinusPercent.Name = "lblPlusMinusPercent";
            this.lblPlusMinusPercent.Size = new System.Drawing.Size(139, 18);
            this.lblPlusMinusPercent.TabIndex = 2044;
            this.lblPlusMinusPercent.Text = "Rabatt-%";
            // 
            // lblPreis
            // 
            this.lblPreis.Location = new System.Drawing.Point(269, 233);
            this.lblPreis.Name = "lblPreis";
            this.lblPreis.Size = new System.Drawing.Size(98, 15);
            this.lblPreis.TabIndex = 2041;
            this.lblPreis.Text = "Einzelpreis";
            // 
            // lblCurrencySym1_0
            // 
            this.lblCurrencySym1_0.Location = new System.Drawing.Point(338, 253);
            this.lblCurrencySym1_0.Name = "lblCurrencySym1_0";
            this.lblCurrencySym1_0.Size = new System.Drawing.Size(32, 18);
            this.lblCurrencySym1_0.TabIndex = 2042;
            this.lblCurrencySym1_0.Text = "EUR";
            this.lblCurrencySym1_0.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TabPagePositions
            // 
            this.TabPagePositions.Controls.Add(this.panelControl5);
            this.TabPagePositions.Name = "TabPagePositions";
            this.TabPagePositions.Size = new System.Drawing.Size(396, 329);
            this.TabPagePositions.Text = "Einzelpositionen";
            // 
            // panelControl5
            // 
            this.panelControl5.Controls.Add(this.labelControl1);
            this.panelControl5.Controls.Add(this.ptxtSumMaterialPurchase);
            this.panelControl5.Controls.Add(this.labelControl2);
            this.panelControl5.Controls.Add(this.ptxtSumSalaryPurchase);
            this.panelControl5.Controls.Add(this.labelControl14);
            this.panelControl5.Controls.Add(this.ptxtSumMaterial);
            this.panelControl5.Controls.Add(this.labelControl13);
            this.panelControl5.Controls.Add(this.ptxtSumSalary);
            this.panelControl5.Controls.Add(this.btnDelete1);
            this.panelControl5.Controls.Add(this.btnEdit1);
            this.panelControl5.Controls.Add(this.btnNew1);
            this.panelControl5.Controls.Add(this.grdRecords);
            this.panelControl5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl5.Location = new System.Drawing.Point(0, 0);
            this.panelControl5.Name = "panelControl5";
            this.panelControl5.Size = new System.Drawing.Size(396, 329);
            this.panelControl5.TabIndex = 1;
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new System.Drawing.Point(150, 282);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(53, 13);
            this.labelControl1.TabIndex = 133;
            this.labelControl1.Text = "Material EK";
            // 
            // ptxtSumMaterialPurchase
            // 
            this.ptxtSumMaterialPurchase.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ptxtSumMaterialPurchase.DataField = "";
            this.ptxtSumMaterialPurchase.Location = new System.Drawing.Point(222, 279);
            this.ptxtSumMaterialPurchase.MaxLength = 0;
            this.ptxtSumMaterialPurchase.Name = "ptxtSumMaterialPurchase";
            this.ptxtSumMaterialPurchase.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.ptxtSumMaterialPurchase.Properties.Appearance.Options.UseForeColor = true;
            this.ptxtSumMaterialPurchase.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtSumMaterialPurchase.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtSumMaterialPurchase.Properties.AppearanceReadOnly.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.ptxtSumMaterialPurchase.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.Black;
            this.ptxtSumMaterialPurchase.Properties.AppearanceReadOnly.Options.UseFont = true;
            this.ptxtSumMaterialPurchase.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.ptxtSumMaterialPurchase.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.ptxtSumMaterialPurchase.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtSumMaterialPurchase.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtSumMaterialPurchase.Size = new System.Drawing.Size(79, 20);
            this.ptxtSumMaterialPurchase.TabIndex = 132;
            this.ptxtSumMaterialPurchase.TypeCode = 0;
            this.ptxtSumMaterialPurchase.UseParentFont = true;
            // 
            // labelControl2
            // 
            this.labelControl2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Location = new System.Drawing.Point(9, 282);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(38, 13);
            this.labelControl2.TabIndex = 131;
            this.labelControl2.Text = "Lohn EK";
            // 
            // ptxtSumSalaryPurchase
            // 
            this.ptxtSumSalaryPurchase.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ptxtSumSalaryPurchase.DataField = "";
            this.ptxtSumSalaryPurchase.Location = new System.Drawing.Point(65, 279);
            this.ptxtSumSalaryPurchase.MaxLength = 0;
            this.ptxtSumSalaryPurchase.Name = "ptxtSumSalaryPurchase";
            this.ptxtSumSalaryPurchase.Properties.Appearance.ForeColor = System.Drawing.Color.Navy;
            this.ptxtSumSalaryPurchase.Properties.Appearance.Options.UseForeColor = true;
            this.ptxtSumSalaryPurchase.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtSumSalaryPurchase.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtSumSalaryPurchase.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.Navy;
            this.ptxtSumSalaryPurchase.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.ptxtSumSalaryPurchase.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtSumSalaryPurchase.Size = new System.Drawing.Size(78, 20);
            this.ptxtSumSalaryPurchase.TabIndex = 130;
            this.ptxtSumSalaryPurchase.TypeCode = 0;
            this.ptxtSumSalaryPurchase.UseParentFont = true;
            // 
            // labelControl14
            // 
            this.labelControl14.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelControl14.Appearance.Options.UseFont = true;
            this.labelControl14.Location = new System.Drawing.Point(150, 307);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(53, 13);
            this.labelControl14.TabIndex = 129;
            this.labelControl14.Text = "Material VK";
            // 
            // ptxtSumMaterial
            // 
            this.ptxtSumMaterial.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ptxtSumMaterial.DataField = "SalesPriceArticle";
            this.ptxtSumMaterial.Location = new System.Drawing.Point(222, 304);
            this.ptxtSumMaterial.MaxLength = 0;
            this.ptxtSumMaterial.Name = "ptxtSumMaterial";
            this.ptxtSumMaterial.Properties.Appearance.ForeColor = System.Drawing.Color.Black;
            this.ptxtSumMaterial.Properties.Appearance.Options.UseForeColor = true;
            this.ptxtSumMaterial.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtSumMaterial.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtSumMaterial.Properties.AppearanceReadOnly.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.ptxtSumMaterial.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.Black;
            this.ptxtSumMaterial.Properties.AppearanceReadOnly.Options.UseFont = true;
            this.ptxtSumMaterial.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.ptxtSumMaterial.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.ptxtSumMaterial.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtSumMaterial.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtSumMaterial.Size = new System.Drawing.Size(79, 20);
            this.ptxtSumMaterial.TabIndex = 128;
            this.ptxtSumMaterial.TypeCode = 0;
            this.ptxtSumMaterial.UseParentFont = true;
            this.ptxtSumMaterial.EditValueChanged += new System.EventHandler(this.ptxtSumMaterial_EditValueChanged);
            // 
            // labelControl13
            // 
            this.labelControl13.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelControl13.Appearance.Options.UseFont = true;
            this.labelControl13.Location = new System.Drawing.Point(9, 307);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(38, 13);
            this.labelControl13.TabIndex = 127;
            this.labelControl13.Text = "Lohn VK";
            // 
            // ptxtSumSalary
            // 
            this.ptxtSumSalary.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ptxtSumSalary.DataField = "SalesPriceSalary";
            this.ptxtSumSalary.Location = new System.Drawing.Point(65, 304);
            this.ptxtSumSalary.MaxLength = 0;
            this.ptxtSumSalary.Name = "ptxtSumSalary";
            this.ptxtSumSalary.Properties.Appearance.ForeColor = System.Drawing.Color.Navy;
            this.ptxtSumSalary.Properties.Appearance.Options.UseForeColor = true;
            this.ptxtSumSalary.Properties.Appearance.Options.UseTextOptions = true;
            this.ptxtSumSalary.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ptxtSumSalary.Properties.AppearanceReadOnly.ForeColor = System.Drawing.Color.Navy;
            this.ptxtSumSalary.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.ptxtSumSalary.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F11);
            this.ptxtSumSalary.Size = new System.Drawing.Size(78, 20);
            this.ptxtSumSalary.TabIndex = 126;
            this.ptxtSumSalary.TypeCode = 0;
            this.ptxtSumSalary.UseParentFont = true;
            this.ptxtSumSalary.EditValueChanged += new System.EventHandler(this.ptxtSumSalary_EditValueChanged);
            // 
            // btnDelete1
            // 
            this.btnDelete1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelete1.Location = new System.Drawing.Point(366, 302);
            this.btnDelete1.Name = "btnDelete1";
            this.btnDelete1.Size = new System.Drawing.Size(22, 22);
            toolTipTitleItem7.Text = "Löschen";
            superToolTip7.Items.Add(toolTipTitleItem7);
            this.btnDelete1.SuperTip = superToolTip7;
            this.btnDelete1.TabIndex = 125;
            this.btnDelete1.TabStop = false;
            this.btnDelete1.Click += new System.EventHandler(this.btnDelete1_Click);
            // 
            // btnEdit1
            // 
            this.btnEdit1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEdit1.Location = new System.Drawing.Point(338, 302);
            this.btnEdit1.Name = "btnEdit1";
            this.btnEdit1.Size = new System.Drawing.Size(22, 22);
            toolTipTitleItem8.Text = "Bearbeiten";
            superToolTip8.Items.Add(toolTipTitleItem8);
            this.btnEdit1.SuperTip = superToolTip8;
            this.btnEdit1.TabIndex = 124;
            this.btnEdit1.TabStop = false;
            this.btnEdit1.Click += new System.EventHandler(this.btnEdit1_Click);
            // 
            // btnNew1
            // 
            this.btnNew1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNew1.Location = new System.Drawing.Point(311, 302);
            this.btnNew1.Name = "btnNew1";
            this.btnNew1.Size = new System.Drawing.Size(22, 22);
            toolTipTitleItem9.Text = "Neu";
            superToolTip9.Items.Add(toolTipTitleItem9);
            this.btnNew1.SuperTip = superToolTip9;
            this.btnNew1.TabIndex = 123;
            this.btnNew1.TabStop = false;
            this.btnNew1.Click += new System.EventHandler(this.btnNew1_Click);
            // 
            // grdRecords
            // 
            this.grdRecords.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdRecords.Location = new System.Drawing.Point(5, 5);
            this.grdRecords.MainView = this.GridViewPositions;
            this.grdRecords.Name = "grdRecords";
            this.grdRecords.Size = new System.Drawing.Size(386, 265);
            this.grdRecords.TabIndex = 0;
            this.grdRecords.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridViewPositions});
            this.grdRecords.DoubleClick += new System.EventHandler(this.gridControl1_DoubleClick);
            // 
            // GridViewPositions
            // 
            this.GridViewPositions.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBandPositions});
            this.GridViewPositions.GridControl = this.grdRecords;
            this.GridViewPositions.Name = "GridViewPositions";
            this.GridViewPositions.OptionsFilter.UseNewCustomFilterDialog = true;
            this.GridViewPositions.OptionsView.ShowGroupPanel = false;
            // 
            // gridBandPositions
            // 
            this.gridBandPositions.Caption = "Positionen";
            this.gridBandPositions.Name = "gridBandPositions";
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.panelControl2);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(396, 329);
            this.xtraTabPage2.Text = "Langtext";
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.grpFreeFields);
            this.panelControl2.Controls.Add(this.ptxtDescriptionDetails);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl2.Location = new System.Drawing.Point(0, 0);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(396, 329);
            this.panelControl2.TabIndex = 0;
            // 
            // grpFreeFields
            // 
            this.grpFreeFields.Controls.Add(this.lblFreeTextField5);
            this.grpFreeFields.Controls.Add(this.sdFreeField5);
            this.grpFreeFields.Controls.Add(this.lblFreeTextField4);
            this.grpFreeFields.Controls.Add(this.sdFreeField4);
            this.grpFreeFields.Controls.Add(this.lblFreeTextField3);
            this.grpFreeFields.Controls.Add(this.sdFreeField3);
            this.grpFreeFields.Controls.Add(this.lblFreeTextField2);
            this.grpFreeFields.Controls.Add(this.sdFreeField2);
            this.grpFreeFields.Controls.Add(this.lblFreeTextField1);
            this.grpFreeFields.Controls.Add(this.sdFreeField1);
            this.grpFreeFields.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grpFreeFields.Location = new System.Drawing.Point(2, 175);
            this.grpFreeFields.Name = "grpFreeFields";
            this.grpFreeFields.Size = new System.Drawing.Size(392, 152);
            this.grpFreeFields.TabIndex = 1042;
            this.grpFreeFields.Text = "Freie Felder";
            // 
            // lblFreeTextField5
            // 
            this.lblFreeTextField5.Location = new System.Drawing.Point(14, 125);
            this.lblFreeTextField5.Name = "lblFreeTextField5";
            this.lblFreeTextField5.Size = new System.Drawing.Size(137, 18);
            this.lblFreeTextField5.TabIndex = 1049;
            this.lblFreeTextField5.Text = "Freies Feld 5";
            this.lblFreeTextField5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // sdFreeField5
            // 
            this.sdFreeField5.DataField = "FreeTextField5";
            this.sdFreeField5.Location = new System.Drawing.Point(157, 125);
            this.sdFreeField5.MaxLength = 0;
            this.sdFreeField5.Name = "sdFreeField5";
            this.sdFreeField5.Properties.Appearance.Options.UseTextOptions = true;
            this.sdFreeField5.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.sdFreeField5.Properties.NullValuePromptAlwaysVisible = false;
            this.sdFreeField5.Size = new System.Drawing.Size(218, 20);
            this.sdFreeField5.TabIndex = 1048;
            this.sdFreeField5.TypeCode = 0;
            this.sdFreeField5.UseParentFont = true;
            // 
            // lblFreeTextField4
            // 
            this.lblFreeTextField4.Location = new System.Drawing.Point(14, 100);
            this.lblFreeTextField4.Name = "lblFreeTextField4";
            this.lblFreeTextField4.Size = new System.Drawing.Size(137, 18);
            this.lblFreeTextField4.TabIndex = 1047;
            this.lblFreeTextField4.Text = "Freies Feld 4";
            this.lblFreeTextField4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // sdFreeField4
            // 
            this.sdFreeField4.DataField = "FreeTextField4";
            this.sdFreeField4.Location = new System.Drawing.Point(157, 100);
            this.sdFreeField4.MaxLength = 0;
            this.sdFreeField4.Name = "sdFreeField4";
            this.sdFreeField4.Properties.Appearance.Options.UseTextOptions = true;
            this.sdFreeField4.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.sdFreeField4.Properties.NullValuePromptAlwaysVisible = false;
            this.sdFreeField4.Size = new System.Drawing.Size(218, 20);
            this.sdFreeField4.TabIndex = 1046;
            this.sdFreeField4.TypeCode = 0;
            this.sdFreeField4.UseParentFont = true;
            // 
            // lblFreeTextField3
            // 
            this.lblFreeTextField3.Location = new System.Drawing.Point(14, 75);
            this.lblFreeTextField3.Name = "lblFreeTextField3";
            this.lblFreeTextField3.Size = new System.Drawing.Size(137, 18);
            this.lblFreeTextField3.TabIndex = 1045;
            this.lblFreeTextField3.Text = "Freies Feld 3";
            this.lblFreeTextField3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // sdFreeField3
            // 
            this.sdFreeField3.DataField = "FreeTextField3";
            this.sdFreeField3.Location = new System.Drawing.Point(157, 75);
            this.sdFreeField3.MaxLength = 0;
            this.sdFreeField3.Name = "sdFreeField3";
            this.sdFreeField3.Properties.Appearance.Options.UseTextOptions = true;
            this.sdFreeField3.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.sdFreeField3.Properties.NullValuePromptAlwaysVisible = false;
            this.sdFreeField3.Size = new System.Drawing.Size(218, 20);
            this.sdFreeField3.TabIndex = 1044;
            this.sdFreeField3.TypeCode = 0;
            this.sdFreeField3.UseParentFont = true;
            // 
            // lblFreeTextField2
            // 
            this.lblFreeTextField2.Location = new System.Drawing.Point(14, 50);
            this.lblFreeTextField2.Name = "lblFreeTextField2";
            this.lblFreeTextField2.Size = new System.Drawing.Size(137, 18);
            this.lblFreeTextField2.TabIndex = 1043;
            this.lblFreeTextField2.Text = "Freies Feld 2";
            this.lblFreeTextField2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // sdFreeField2
            // 
            this.sdFreeField2.DataField = "FreeTextField2";
            this.sdFreeField2.Location = new System.Drawing.Point(157, 50);
            this.sdFreeField2.MaxLength = 0;
            this.sdFreeField2.Name = "sdFreeField2";
            this.sdFreeField2.Properties.Appearance.Options.UseTextOptions = true;
            this.sdFreeField2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.sdFreeField2.Properties.NullValuePromptAlwaysVisible = false;
            this.sdFreeField2.Size = new System.Drawing.Size(218, 20);
            this.sdFreeField2.TabIndex = 1042;
            this.sdFreeField2.TypeCode = 0;
            this.sdFreeField2.UseParentFont = true;
            // 
            // lblFreeTextField1
            // 
            this.lblFreeTextField1.Location = new System.Drawing.Point(14, 25);
            this.lblFreeTextField1.Name = "lblFreeTextField1";
            this.lblFreeTextField1.Size = new System.Drawing.Size(137, 18);
            this.lblFreeTextField1.TabIndex = 1041;
            this.lblFreeTextField1.Text = "Freies Feld 1";
            this.lblFreeTextField1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // sdFreeField1
            // 
            this.sdFreeField1.DataField = "FreeTextField1";
            this.sdFreeField1.Location = new System.Drawing.Point(157, 25);
            this.sdFreeField1.MaxLength = 0;
            this.sdFreeField1.Name = "sdFreeField1";
            this.sdFreeField1.Properties.Appearance.Options.UseTextOptions = true;
            this.sdFreeField1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.sdFreeField1.Properties.NullValuePromptAlwaysVisible = false;
            this.sdFreeField1.Size = new System.Drawing.Size(218, 20);
            this.sdFreeField1.TabIndex = 709;
            this.sdFreeField1.TypeCode = 0;
            this.sdFreeField1.UseParentFont = true;
            // 
            // ptxtDescriptionDetails
            // 
            this.ptxtDescriptionDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtDescriptionDetails.AutoScrollBar = false;
            this.ptxtDescriptionDetails.DataField = "DescriptionDetails";
            this.ptxtDescriptionDetails.Location = new System.Drawing.Point(6, 6);
            this.ptxtDescriptionDetails.MaxLength = 0;
            this.ptxtDescriptionDetails.Name = "ptxtDescriptionDetails";
            this.ptxtDescriptionDetails.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtDescriptionDetails.Size = new System.Drawing.Size(384, 162);
            this.ptxtDescriptionDetails.TabIndex = 18;
            this.ptxtDescriptionDetails.TypeCode = 0;
            this.ptxtDescriptionDetails.UseParentFont = true;
            // 
            // xtraTabPage3
            // 
            this.xtraTabPage3.Controls.Add(this.panelControl3);
            this.xtraTabPage3.Name = "xtraTabPage3";
            this.xtraTabPage3.Size = new System.Drawing.Size(396, 329);
            this.xtraTabPage3.Text = "Details";
            // 
            // panelControl3
            // 
            this.panelControl3.Controls.Add(this.grpAccounting);
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl3.Location = new System.Drawing.Point(0, 0);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(396, 329);
            this.panelControl3.TabIndex = 0;
            // 
            // grpAccounting
            // 
            this.grpAccounting.AppearanceCaption.Options.UseFont = true;
            this.grpAccounting.AppearanceCaption.Options.UseTextOptions = true;
            this.grpAccounting.AppearanceCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.grpAccounting.Controls.Add(this.pcmbVAT);
            this.grpAccounting.Controls.Add(this.lblAccount);
            this.grpAccounting.Controls.Add(this.pcbiIdAccount);
            this.grpAccounting.Controls.Add(this.lblVAT);
            this.grpAccounting.Location = new System.Drawing.Point(5, 5);
            this.grpAccounting.Name = "grpAccounting";
            this.grpAccounting.Size = new System.Drawing.Size(195, 131);
            this.grpAccounting.TabIndex = 1043;
            this.grpAccounting.Text = "FIBU Details";
            // 
            // pcmbVAT
            // 
            this.pcmbVAT.DataField = "IdVAT";
            this.pcmbVAT.DataSource = null;
            this.pcmbVAT.DisplayMember = "";
            this.pcmbVAT.EditValueAsSelected = false;
            this.pcmbVAT.Location = new System.Drawing.Point(17, 98);
            this.pcmbVAT.MaxLength = 0;
            this.pcmbVAT.Name = "pcmbVAT";
            this.pcmbVAT.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pcmbVAT.ReadOnly = false;
            this.pcmbVAT.Size = new System.Drawing.Size(167, 20);
            this.pcmbVAT.TabIndex = 607;
            this.pcmbVAT.TypeCode = 0;
            this.pcmbVAT.UseParentFont = true;
            this.pcmbVAT.ValueMember = "";
            // 
            // lblAccount
            // 
            this.lblAccount.Location = new System.Drawing.Point(18, 30);
            this.lblAccount.Name = "lblAccount";
            this.lblAccount.Size = new System.Drawing.Size(57, 18);
            this.lblAccount.TabIndex = 1039;
            this.lblAccount.Text = "Konto";
            // 
            // pcbiIdAccount
            // 
            this.pcbiIdAccount.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pcbiIdAccount.Appearance.Options.UseBackColor = true;
            this.pcbiIdAccount.DataField = "IdAccount";
            this.pcbiIdAccount.DataSource = null;
            this.pcbiIdAccount.DisplayMember = "";
            this.pcbiIdAccount.Location = new System.Drawing.Point(16, 47);
            this.pcbiIdAccount.Margin = new System.Windows.Forms.Padding(1);
            this.pcbiIdAccount.Modified = false;
            this.pcbiIdAccount.Name = "pcbiIdAccount";
            this.pcbiIdAccount.ReadOnly = false;
            this.pcbiIdAccount.Size = new System.Drawing.Size(166, 24);
            this.pcbiIdAccount.SizeCombo = ((ushort)(80));
            this.pcbiIdAccount.TabIndex = 605;
            this.pcbiIdAccount.UseParentFont = true;
            this.pcbiIdAccount.ValueMember = "";
            // 
            // lblVAT
            // 
            this.lblVAT.Location = new System.Drawing.Point(16, 78);
            this.lblVAT.Name = "lblVAT";
            this.lblVAT.Size = new System.Drawing.Size(59, 17);
            this.lblVAT.TabIndex = 1035;
            this.lblVAT.Text = "MWST";
            // 
            // TabPageIntrastat
            // 
            this.TabPageIntrastat.Controls.Add(this.panelControl4);
            this.TabPageIntrastat.Name = "TabPageIntrastat";
            this.TabPageIntrastat.Size = new System.Drawing.Size(396, 329);
            this.TabPageIntrastat.Text = "Intrastat";
            // 
            // panelControl4
            // 
            this.panelControl4.Controls.Add(this.lblKindOfTransport);
            this.panelControl4.Controls.Add(this.cmbKindOfTransport);
            this.panelControl4.Controls.Add(this.lblStatExport);
            this.panelControl4.Controls.Add(this.cmbStatisticExport);
            this.panelControl4.Controls.Add(this.lblStatImport);
            this.panelControl4.Controls.Add(this.cmbStatisticImport);
            this.panelControl4.Controls.Add(this.lblKindOfBusiness);
            this.panelControl4.Controls.Add(this.cmbKindOfBusiness);
            this.panelControl4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl4.Location = new System.Drawing.Point(0, 0);
            this.panelControl4.Name = "panelControl4";
            this.panelControl4.Size = new System.Drawing.Size(396, 329);
            this.panelControl4.TabIndex = 0;
            // 
            // lblKindOfTransport
            // 
            this.lblKindOfTransport.Location = new System.Drawing.Point(19, 198);
            this.lblKindOfTransport.Name = "lblKindOfTransport";
            this.lblKindOfTransport.Size = new System.Drawing.Size(177, 18);
            this.lblKindOfTransport.TabIndex = 138;
            this.lblKindOfTransport.Text = "Verkehrszweig";
            // 
            // cmbKindOfTransport
            // 
            this.cmbKindOfTransport.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbKindOfTransport.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cmbKindOfTransport.Appearance.Options.UseBackColor = true;
            this.cmbKindOfTransport.DataField = "IdKindOfTransport";
            this.cmbKindOfTransport.DataSource = null;
            this.cmbKindOfTransport.DisplayMember = "";
            this.cmbKindOfTransport.Location = new System.Drawing.Point(27, 224);
            this.cmbKindOfTransport.Margin = new System.Windows.Forms.Padding(1);
            this.cmbKindOfTransport.Modified = false;
            this.cmbKindOfTransport.Name = "cmbKindOfTransport";
            this.cmbKindOfTransport.ReadOnly = false;
            this.cmbKindOfTransport.Size = new System.Drawing.Size(331, 24);
            this.cmbKindOfTransport.SizeCombo = ((ushort)(80));
            this.cmbKindOfTransport.TabIndex = 137;
            this.cmbKindOfTransport.UseParentFont = true;
            this.cmbKindOfTransport.ValueMember = "";
            // 
            // lblStatExport
            // 
            this.lblStatExport.Location = new System.Drawing.Point(19, 138);
            this.lblStatExport.Name = "lblStatExport";
            this.lblStatExport.Size = new System.Drawing.Size(210, 18);
            this.lblStatExport.TabIndex = 136;
            this.lblStatExport.Text = "Statistisches Verfahren - Export";
            // 
            // cmbStatisticExport
            // 
            this.cmbStatisticExport.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbStatisticExport.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cmbStatisticExport.Appearance.Options.UseBackColor = true;
            this.cmbStatisticExport.DataField = "IdStatisticExport";
            this.cmbStatisticExport.DataSource = null;
            this.cmbStatisticExport.DisplayMember = "";
            this.cmbStatisticExport.Location = new System.Drawing.Point(27, 164);
            this.cmbStatisticExport.Margin = new System.Windows.Forms.Padding(1);
            this.cmbStatisticExport.Modified = false;
            this.cmbStatisticExport.Name = "cmbStatisticExport";
            this.cmbStatisticExport.ReadOnly = false;
            this.cmbStatisticExport.Size = new System.Drawing.Size(331, 24);
            this.cmbStatisticExport.SizeCombo = ((ushort)(80));
            this.cmbStatisticExport.TabIndex = 135;
            this.cmbStatisticExport.UseParentFont = true;
            this.cmbStatisticExport.ValueMember = "";
            // 
            // lblStatImport
            // 
            this.lblStatImport.Location = new System.Drawing.Point(19, 76);
            this.lblStatImport.Name = "lblStatImport";
            this.lblStatImport.Size = new System.Drawing.Size(210, 18);
            this.lblStatImport.TabIndex = 134;
            this.lblStatImport.Text = "Statistisches Verfahren - Import";
            // 
            // cmbStatisticImport
            // 
            this.cmbStatisticImport.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbStatisticImport.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cmbStatisticImport.Appearance.Options.UseBackColor = true;
            this.cmbStatisticImport.DataField = "IdStatisticImport";
            this.cmbStatisticImport.DataSource = null;
            this.cmbStatisticImport.DisplayMember = "";
            this.cmbStatisticImport.Location = new System.Drawing.Point(27, 102);
            this.cmbStatisticImport.Margin = new System.Windows.Forms.Padding(1);
            this.cmbStatisticImport.Modified = false;
            this.cmbStatisticImport.Name = "cmbStatisticImport";
            this.cmbStatisticImport.ReadOnly = false;
            this.cmbStatisticImport.Size = new System.Drawing.Size(331, 24);
            this.cmbStatisticImport.SizeCombo = ((ushort)(80));
            this.cmbStatisticImport.TabIndex = 133;
            this.cmbStatisticImport.UseParentFont = true;
            this.cmbStatisticImport.ValueMember = "";
            // 
            // lblKindOfBusiness
            // 
            this.lblKindOfBusiness.Location = new System.Drawing.Point(19, 16);
            this.lblKindOfBusiness.Name = "lblKindOfBusiness";
            this.lblKindOfBusiness.Size = new System.Drawing.Size(114, 18);
            this.lblKindOfBusiness.TabIndex = 132;
            this.lblKindOfBusiness.Text = "Art des Geschäftes";
            // 
            // cmbKindOfBusiness
            // 
            this.cmbKindOfBusiness.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbKindOfBusiness.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.cmbKindOfBusiness.Appearance.Options.UseBackColor = true;
            this.cmbKindOfBusiness.DataField = "IdKindOfBusiness";
            this.cmbKindOfBusiness.DataSource = null;
            this.cmbKindOfBusiness.DisplayMember = "";
            this.cmbKindOfBusiness.Location = new System.Drawing.Point(27, 42);
            this.cmbKindOfBusiness.Margin = new System.Windows.Forms.Padding(1);
            this.cmbKindOfBusiness.Modified = false;
            this.cmbKindOfBusiness.Name = "cmbKindOfBusiness";
            this.cmbKindOfBusiness.ReadOnly = false;
            this.cmbKindOfBusiness.Size = new System.Drawing.Size(331, 24);
            this.cmbKindOfBusiness.SizeCombo = ((ushort)(80));
            this.cmbKindOfBusiness.TabIndex = 131;
            this.cmbKindOfBusiness.UseParentFont = true;
            this.cmbKindOfBusiness.ValueMember = "";
            // 
            // btnSaveSpecification
            // 
            this.btnSaveSpecification.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSaveSpecification.Location = new System.Drawing.Point(6, 373);
            this.btnSaveSpecification.Name = "btnSaveSpecification";
            this.btnSaveSpecification.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem10.Text = "aktuelle Position in ein Leistungsbuch speichern";
            superToolTip10.Items.Add(toolTipTitleItem10);
            this.btnSaveSpecification.SuperTip = superToolTip10;
            this.btnSaveSpecification.TabIndex = 2041;
            this.btnSaveSpecification.Click += new System.EventHandler(this.btnSaveSpecification_Click);
            // 
            // frmDocsMerchandise_Specifications
            // 
            this.ClientSize = new System.Drawing.Size(415, 422);
            this.Controls.Add(this.btnSaveSpecification);
            this.Controls.Add(this.xtraTabControl1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.KeyPreview = true;
            this.Name = "frmDocsMerchandise_Specifications";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Leistungsposition";
            this.Load += new System.EventHandler(this.frmDocsMerchandise_Specifications_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmDocsMerchandise_Specifications_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPosNr.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionLine1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtArticleNr.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPosPriceSecond.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPosPriceSecondInclVat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPosPriceInclVat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPosPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbMeasure.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtQuantity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSalesPriceMisc1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPurchasePriceMisc1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sdTxtSurchargePercent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSurcharge.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpCalculationType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPiecePrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPlusMinusPercent2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPlusMinusPercent.Properties)).EndInit();
            this.TabPagePositions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).EndInit();
            this.panelControl5.ResumeLayout(false);
            this.panelControl5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSumMaterialPurchase.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSumSalaryPurchase.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSumMaterial.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSumSalary.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdRecords)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewPositions)).EndInit();
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpFreeFields)).EndInit();
            this.grpFreeFields.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sdFreeField5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sdFreeField4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sdFreeField3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sdFreeField2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sdFreeField1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDescriptionDetails.Properties)).EndInit();
            this.xtraTabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpAccounting)).EndInit();
            this.grpAccounting.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcmbVAT.Properties)).EndInit();
            this.TabPageIntrastat.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
 
	}
}
