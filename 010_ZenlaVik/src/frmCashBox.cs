/*
 * Runs a touch-screen cash register form that builds a merchandise document from article buttons,
 * a keypad and a positions grid. Article groups and articles are paged onto fixed button slots
 * named btnGroup1.. and btnArticle1..; each slot's Tag holds a database ID, and ClearButtons
 * empties the slots before a page is filled, so an empty Tag on the last slot marks the end of the
 * data. Several documents can be parked in lstDocs, each as a header ParamString plus a copy of
 * the positions table, and ShowDocuments swaps them in and out of mclsDocs and mdtblPos.
 * CancelEdit decides whether the form may close, given unsaved or parked documents. Most methods
 * catch their own exceptions and pass them to the settings' exception handler rather than letting
 * them escape.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Resources;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Columns;
using ZallaFen;
using ZallaFen.GridHelpers;
using ZallaFen.Controls.IO;
using ZallaFen.TomraWebserviceHelper;
using ZallaFen.LootHelper;
using ZenlaVik.Tables;
using ZenlaVik.Doc;
using ZenlaVik.Tables.Db.Aufgaben;
using ZenlaVik.Tables.Db;

namespace ZenlaVik
{
    public partial class frmCashBox : XtraForm
    {
        private AppSettings mclsAppSettings;
        private ZenlaVik.Tables.DocsMerchandise mclsDocs;
        private ZenlaVik.Tables.Adress mclsAdress;
        private ZenlaVik.Tables.Articles mclsArticles;
        /// <summary>
        /// Positions of the document being edited. ShowDocuments replaces it with a parked
        /// document's table and binds that same table to grdRecords. CurrentTotal sums its
        /// LinePriceInclVat column.
        /// </summary>
        private DataTable mdtblPos;

        /// <summary>
        /// Stack of article pages already shown for sIdArticleGroupCurrent. Each entry holds
        /// FirstArticle and LastArticle IDs, so the back button can step to the previous page. It
        /// is cleared whenever a different group is loaded.
        /// </summary>
        private List<ParamString> lstArticles;
        private string sIdArticleGroupCurrent;
        private bool bExclusiveQuantity;

        private ParamString psTimer;

        private ContextMenuStrip coMenue;
        /// <summary>
        /// Line number to give the next position. It is reset to 1 for a new document and set to
        /// the last row's Line plus one when a parked document is loaded.
        /// </summary>
        private int iLine = 1;

        private string sCaption = "";

        /// <summary>
        /// Parked documents; each entry pairs a header ParamString with its own copy of the
        /// positions table.
        /// </summary>
        private List<CashBoxDocument> lstDocs;

        /// <summary>
        /// Index in lstDocs of the document currently being edited, or -1 while that document has
        /// not yet been parked.
        /// </summary>
        private int iCurrentListIndex = -1;

        private ZallaFen.TomraHelper _tomrahelper;

        private System.Windows.Forms.Panel pnlDatas;
        private SimpleButton btnNumbersNegate;
        private SimpleButton btnNumbersTotal;
        private SimpleButton btnNumbersZero;
        private SimpleButton btnNumbersComma;
        private GroupControl groupNumbers;
        private SimpleButton btnNumbersEnter;
        private SimpleButton btnNumbersDelete;
        private SimpleButton btnNumbersSeven;
        private SimpleButton btnNumbersEight;
        private SimpleButton btnNumbersNine;
        private SimpleButton btnNumbersFour;
        private SimpleButton btnNumbersFive;
        private SimpleButton btnNumbersSix;
        private SimpleButton btnNumbersOne;
        private SimpleButton btnNumbersTwo;
        private SimpleButton btnNumbersThree;
        private GroupControl groupPositions;
        private GroupControl groupFunctions;
        private SimpleButton btnRebat;
        private SimpleButton btnRebatPosition;
        private SimpleButton btnPrint;
        private SimpleButton btnCancel;
        private System.Windows.Forms.Label lblTotalSum;
        private System.Windows.Forms.Label lblTotal;
        private GridControl grdRecords;
        private AdvBandedGridView GridView1;
        private SDGridBand gridBand1;
        private System.Windows.Forms.Label lblInput;
        private SDTextBox ptxtInput;
        private SimpleButton btnArticle;
        private SimpleButton btnAdress;
        private SimpleButton btnQuantity;
        private SimpleButton btnPrice;
        private GroupControl groupArticleGroups;
        private GroupControl groupArticles;
        private SimpleButton btnGroupBack;
        private SimpleButton btnGroup5;
        private SimpleButton btnGroup4;
        private SimpleButton btnGroup3;
        private SimpleButton btnGroup6;
        private SimpleButton btnGroup2;
        private SimpleButton btnGroupForward;
        private SimpleButton btnGroup1;
        private SimpleButton btnArticle12;
        private SimpleButton btnArticle8;
        private SimpleButton btnArticle4;
        private SimpleButton btnArticle1;
        private SimpleButton btnArticle14;
        private SimpleButton btnArticle9;
        private SimpleButton btnArticle5;
        private SimpleButton btnArticle2;
        private SimpleButton btnArticle15;
        private SimpleButton btnArticle10;
        private SimpleButton btnArticle6;
        private SimpleButton btnArticle3;
        private SimpleButton btnArticleBack;
        private SimpleButton btnArticle11;
        private SimpleButton btnArticle7;
        private SimpleButton btnArticleForward;
        private SimpleButton btnBruttoNetto;
        private SimpleButton btnGroup8;
        private SimpleButton btnGroup7;
        private SimpleButton btnArticle16;
        private SimpleButton btnArticle18;
        private SimpleButton btnArticle17;
        private SimpleButton btnArticle13;
        private SimpleButton btnGroup10;
        private SimpleButton btnGroup9;
        private System.Windows.Forms.Timer timer1;
        private SimpleButton btnDocs;
        private System.ComponentModel.IContainer components;

        public frmCashBox(AppSettings clsX)
        {
            // SetFormValues runs before InitializeComponent and SetupForm after it, so settings
            // that need the built controls are applied once they exist.
            mclsAppSettings = clsX;
            mclsAppSettings.SetFormValues(this);
            this.InitializeComponent();
            mclsAppSettings.SetupForm(this);

            mclsDocs = new DocsMerchandise(mclsAppSettings.Connection, mclsAppSettings.IdCompany, 45, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
            mclsDocs.DocSumsDigits = mclsAppSettings.IniValues.DocsDefaultDecimalPlaces;
            mclsDocs.UserId = mclsAppSettings.UserId;
            mclsDocs.AppPath = AppSettings.AppPath;
            lstDocs = new List<CashBoxDocument>();

            mclsAdress = new Adress(mclsAppSettings.Connection);
            mclsArticles = new Articles(mclsAppSettings.Connection);
        }

        private bool IsModified
        {
            // Forwards to the document object, so the flag and the document's own state stay the
            // same value.
            get { return mclsDocs.IsModified; }
            set { mclsDocs.IsModified = value; }
        }

        private int VisibleGroupsButtons
        {
            get
            {
                // Counts every direct child of the group whose runtime type is named exactly
                // SimpleButton, whatever its visibility. The count includes the forward and back
                // buttons, which is why callers subtract 2 to get the number of data slots.
                int i = 0;
                foreach (object clsX in this.groupArticleGroups.Controls)
                {
                    if (clsX.GetType().Name == "SimpleButton")
                    {
                        i++;
                    }
                }
                return i;
            }
        }

        private int VisibleArticleButtons
        {
            get
            {
                // Same exact-type-name count as VisibleGroupsButtons, taken over the article
                // panel.
                int i = 0;
                foreach (object clsX in this.groupArticles.Controls)
                {
                    if (clsX.GetType().Name == "SimpleButton")
                    {
                        i++;
                    }
                }
                return i;
            }
        }

        private double CurrentTotal
        {
            get
            {
                double dblX = 0;
                try
                {
                    // Sums the gross line prices of all positions with no row filter. The
                    // additional rebate is then turned into an amount by CalcRebat and added to
                    // that sum.
                    dblX = DataHandler.CDouble(mdtblPos.Compute("SUM(LinePriceInclVat)", ""));
                    var fltRebat = DataHandler.CFloat(mclsDocs.AdditionalRebat);
                    dblX += Routines.CalcRebat(dblX, fltRebat);
                }
                catch (Exception f)
                {
                    // On failure the exception is reported, and the value reached so far is
                    // returned: 0 if the sum failed, or the sum without rebate if only the rebate
                    // step failed.
                    mclsAppSettings.ExHandler.HandleException(f);
                }
                return dblX;
            }
        }

        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            // Draws the form border with the application's global default font instead of the
            // skin's own.
            return new XtraFormPainter(this, this.LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
        }

        private bool ControlExists(string sControlName)
        {
            bool bExists = false;

            try
            {
                // Find searches all nested children. When no control has the name, indexing the
                // empty result throws, which is caught so the method returns false.
                if (this.Controls.Find(sControlName, true)[0] != null)
                {
                    bExists = true;
                }
            }
            catch (Exception f)
            {
                mclsAppSettings.ExHandler.HandleException(f);
            }

            return bExists;
        }

        private Control GetControl(string sControlName)
        {
            Control ctlX = null;

            try
            {
                // As in ControlExists, a missing name throws on the empty result, so the method
                // returns null after reporting the exception.
                ctlX = this.Controls.Find(sControlName, true)[0];
            }
            catch (Exception f)
            {
                mclsAppSettings.ExHandler.HandleException(f);
            }

            return ctlX;
        }

        private bool CancelEdit()
        {
            // Result is true when the form may close. It stays true when there is nothing unsaved,
            // and it is also what is returned if an exception occurs.
            bool bolResult = true;

            try
            {
                if (mclsDocs.IsUpdateable && this.IsModified)
                {
                    if (mdtblPos.Rows.Count > 0 || lstDocs.Count > 0)
                    {
                        // Closing is refused while parked documents would be lost. Two cases
                        // block: the grid is empty but documents are parked, or more than one
                        // document is parked. Exactly one parked document alongside filled
                        // positions is taken to be the current one and may go to the save prompt.
                        if ((lstDocs.Count > 0 && mdtblPos.Rows.Count == 0) || (lstDocs.Count > 1))
                        {
                            var strX = "Achtung:" + Environment.NewLine + "Es existieren noch nicht beendete Dokumente." + Environment.NewLine + "Diese müssen zuerst bearbeitet oder gelöscht werden.";
                            mclsAppSettings.DisplayMessage(strX);
                            return false;
                        }

                        switch (mclsAppSettings.ExHandler.DlgSaveChanges())
                        {
                            case DialogResult.Yes:
                                // Yes saves the document through RecordClose and allows closing
                                // only if that succeeds. No discards the changes. Any other
                                // answer, such as Cancel, keeps the form open.
                                bolResult = RecordClose(false);
                                break;
                            case DialogResult.No:
                                bolResult = true;
                                break;
                            default:
                                bolResult = false;
                                break;
                        }
                    }
                }
                return bolResult;
            }
            catch (Exception f)
            {
                mclsAppSettings.ExHandler.ShowException(f);

                return bolResult;
            }
        }

        private void ShowDocuments()
        {
            try
            {
                // Before the document list opens, the current document is parked, but only if it
                // has positions. A document without a subject must get one first. If that prompt
                // is cancelled or left blank, the method returns without parking or opening the
                // list.
                if (mdtblPos.Rows.Count > 0)
                {
                    if (mclsDocs.Subject.ToString() == "")
                    {
                        var ibx = frmInputBox.Show("Geben Sie bitte einen Betreff ein:", "Bezeichnung", "", inputBox_Validating, false);
                        if (!ibx.OK)
                        {
                            return;
                        }
                        if (String.IsNullOrEmpty(ibx.Text))
                        {
                            return;
                        }

                        mclsDocs.Subject = ibx.Text;
                    }
                    if (iCurrentListIndex != -1)
                    {
                        // The header and a copy of the positions are stored, so later grid edits
                        // don't change the parked entry. The document's existing slot is
                        // overwritten, or a new slot is appended and becomes current.
                        lstDocs[iCurrentListIndex] = new CashBoxDocument(mclsDocs.ParamString, mdtblPos.Copy());
                    }
                    else
                    {
                        lstDocs.Add(new CashBoxDocument(mclsDocs.ParamString, mdtblPos.Copy()));
                        iCurrentListIndex = lstDocs.Count - 1;
                    }
                }

                bool okClicked = false;
                bool newClicked = false;
                bool deleteClicked = false;
                int listIndex = -1;
                using (var frmX = new frmCashBox_Documents(mclsAppSettings, lstDocs))
                {
                    frmX.ShowDialog();
                    // The dialog's result flags and the selected index are read before the dialog
                    // is disposed at the end of the using block.
                    okClicked = frmX.mbOkClicked;
                    newClicked = frmX.mbNewClicked;
                    deleteClicked = frmX.mbHasItemDeleted;
                    listIndex = frmX.iListIndex;
                }

                if (okClicked == true)
                {
                    #region OK                        
                    if (listIndex != -1)
                    {
                        // An index outside the list is reported as unresolvable instead of being
                        // loaded.
                        if (lstDocs.Count > listIndex)
                        {
                            var clsDoc = lstDocs[listIndex];
                            // The same header string goes to both the document and its recipient,
                            // so address data comes back together with the header fields.
                            mclsDocs.ParamString = clsDoc.DocumentHeader;
                            mclsDocs.Recipient.ParamString = clsDoc.DocumentHeader;

                            // The parked table itself becomes the working table and the grid
                            // source, not a copy. Edits now go into that list entry until it is
                            // parked again.
                            mdtblPos = clsDoc.Records;
                            grdRecords.DataSource = clsDoc.Records;
                            iCurrentListIndex = listIndex;
                            iLine = DataHandler.CInt(mdtblPos.Rows[mdtblPos.Rows.Count - 1]["Line"]) + 1;
                            RefreshData();
                            DisplayFormCaption();
                        }
                        else
                        {
                            mclsAppSettings.DisplayMessage("Das gewählte Dokument konnte nicht aufgelöst werden !");
                        }
                    }
                    #endregion
                }
                else if (newClicked || deleteClicked)
                {
                    #region New
                    // Choosing new, or having deleted an entry, starts a fresh document that is
                    // not in the list, with numbering from 1.
                    RecordAdd();
                    iCurrentListIndex = -1;
                    iLine = 1;
                    #endregion
                }

            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        private void ShowButtons()
        {
        }

        private void ClearButtons(GroupControl ctlGroup)
        {
            // Blanks every data slot in the group and leaves the four paging buttons alone. The
            // null Tag is what the paging code later reads as an empty slot.
            foreach (Control ctlX in ctlGroup.Controls)
            {
                if(ctlX.GetType().Name == "SimpleButton" && ctlX.Name != "btnGroupForward" && ctlX.Name != "btnGroupBack" 
                    && ctlX.Name != "btnArticleForward" && ctlX.Name != "btnArticleBack")
                {
                    ctlX.Text = "";                
                    ctlX.Tag = null;
                }
            }
        }
      
        private void LoadArticleGroups()
        {
            LoadArticleGroups(enuButtonDirection.enuDirectionNone);
        }

        private void LoadArticleGroups(enuButtonDirection direction)
        {
            try
            {
                Control ctlX = null;
                DataTable dtblX = null;

                // Names the last data slot. For example, 12 buttons in the group, including the
                // two arrows, give btnGroup10. Its Tag is the ID of the last group on the current
                // page.
                string strX = "btnGroup" + (VisibleGroupsButtons - 2).ToString();
                ctlX = GetControl(strX);

                switch (direction)
                {
                    case enuButtonDirection.enuDirectionNone:
                        dtblX = mclsArticles.Groups.Query(false, true);
                        break;
                    case enuButtonDirection.enuDirectionForward:
                        // An empty last slot means the current page was not full, so there is
                        // nothing further and the page is left unchanged.
                        if (String.IsNullOrEmpty(DataHandler.CString(ctlX.Tag)))
                        {
                            return;
                        }
                        // The next page holds the groups whose ID is greater than the last one
                        // shown. IDs are compared as quoted strings, and single quotes in them are
                        // doubled for the filter text.
                        dtblX = mclsArticles.Groups.Query(false, true, "ID > '" + DataHandler.CString(ctlX.Tag).Replace("'", "''") + "'");
                        break;
                    case enuButtonDirection.enuDirectionBack:
                        // Going back from a page that is not full, or from a page with no earlier
                        // groups, restarts at the first page. Otherwise the query takes the groups
                        // with an ID below the one on btnGroup1.
                        if (String.IsNullOrEmpty(DataHandler.CString(ctlX.Tag)))
                        {
                            dtblX = mclsArticles.Groups.Query(false, true);
                        }
                        else
                        {
                            dtblX = mclsArticles.Groups.Query(false, true, "ID < '" + DataHandler.CString(this.btnGroup1.Tag).Replace("'", "''") + "'");
                            if (dtblX.Rows.Count == 0)
                            {
                                dtblX = mclsArticles.Groups.Query(false, true);
                            }
                        }
                        break;
                }

                ClearButtons(groupArticleGroups);

                // Rows are written to btnGroup1, btnGroup2 and so on. For a row beyond the last
                // existing slot, GetControl returns null, so the row is skipped.
                for (int i = 0; i < dtblX.Rows.Count; i++)
                {
                    ctlX = GetControl("btnGroup" + (i + 1).ToString());
                    if (ctlX != null)
                    {
                        ctlX.Text = dtblX.Rows[i]["Lettering"].ToString();
                        ctlX.Tag = dtblX.Rows[i]["ID"].ToString();
                    }
                }

            } 
            catch (Exception f)
            {
                mclsAppSettings.ExHandler.ShowException(f);
            }
        }

        private void LoadArticles(string sIdArticleGroup, enuButtonDirection direction)
        {
            try
            {
                Control ctlX = null;

                // An empty group ID leaves the article buttons untouched.
                if (sIdArticleGroup != "")
                {
                    DataTable dtblX = null;

                    // Number of data slots, excluding the two paging buttons. strX names the last
                    // of them, whose Tag marks the end of the current page.
                    int maxButtons = this.VisibleArticleButtons - 2;
                    string strX = "btnArticle" + maxButtons.ToString();
                    ctlX = GetControl(strX);
                
                    switch (direction)
                    {
                        case enuButtonDirection.enuDirectionNone:
                            dtblX = mclsArticles.CashBoxArticles(sIdArticleGroup);
                            break;
                        case enuButtonDirection.enuDirectionForward:
                            // Paging forward stops when the last slot is empty. Otherwise the next
                            // page starts after the last article ID shown, using the same quoted
                            // string comparison as the groups.
                            if (String.IsNullOrEmpty(DataHandler.CString(ctlX.Tag)))
                            {
                                return;
                            }
                            dtblX = mclsArticles.CashBoxArticles(sIdArticleGroup, "ID > '" + DataHandler.CString(ctlX.Tag).Replace("'", "''") + "'");
                            break;
                        case enuButtonDirection.enuDirectionBack:
                            // With no recorded pages, or when the group has changed, back simply
                            // reloads the group from its start.
                            if(lstArticles.Count == 0 || sIdArticleGroupCurrent != sIdArticleGroup)
                            {
                                dtblX = mclsArticles.CashBoxArticles(sIdArticleGroup);
                            }
                            else
                            {
                                ParamString psx;
                                // With pages [A, B, C] and C showing, C is dropped and B is
                                // chosen. B is then removed as well, because it is pushed again
                                // after it has been displayed. With only one page recorded, that
                                // page is chosen and removed, so it is shown again.
                                if(lstArticles.Count > 1)
                                {
                                    psx = lstArticles[lstArticles.Count - 2];
                                    lstArticles.RemoveAt(lstArticles.Count - 1);
                                }
                                else
                                {                             
                                    psx = lstArticles[lstArticles.Count - 1];
                                }                            
                                lstArticles.Remove(psx);
                                // Rebuilds the chosen page as an ID range. For example,
                                // FirstArticle 100 and LastArticle 117 give ID >= '100' AND ID <=
                                // '117'. An empty LastArticle leaves the range open-ended. If the
                                // range no longer finds any article, loading restarts from the
                                // group's start.
                                var strY = "ID >= '" + psx.GetValue("FirstArticle").ToString().Replace("'", "''") + "'";
                                if( psx.GetValue("LastArticle").ToString() != "")
                                {
                                    strY = strY + " AND ID <= '" + psx.GetValue("LastArticle").ToString().Replace("'", "''") + "'";
                                }
                                dtblX = mclsArticles.CashBoxArticles(sIdArticleGroup, strY);
                                if(dtblX.Rows.Count == 0)
                                {
                                    dtblX = mclsArticles.CashBoxArticles(sIdArticleGroup);
                                }
                            }
                            break;
                    }

                    int rows = dtblX.Rows.Count;
                    // Only as many rows as there are data slots are shown. For example, 25
                    // articles and 18 slots show 18, and the 18th ID on the last slot becomes the
                    // starting point for the next forward step.
                    if (rows > maxButtons)
                    {
                        rows = maxButtons;
                    }

                    ClearButtons(groupArticles);

                    for (int i = 0; i < rows; i++)
                    {
                        ctlX = GetControl("btnArticle" + (i + 1).ToString());
                        if (ctlX != null)
                        {
                            ctlX.Text = dtblX.Rows[i]["DescriptionLine1"].ToString();
                            ctlX.Tag = dtblX.Rows[i]["ID"].ToString();
                        }
                    }

                    // Records the page just shown as a key=value string that GetValue reads back
                    // in the back branch. LastArticle is empty when the page was not full.
                    var strZ = "FirstArticle=" + DataHandler.CString(this.btnArticle1.Tag) + "|LastArticle=" + DataHandler.CString(GetControl(strX).Tag);
                    if(sIdArticleGroupCurrent != sIdArticleGroup)
                    {
                        lstArticles.Clear();
                    }
                    lstArticles.Add(new ParamString(strZ));
                    sIdArticleGroupCurrent = sIdArticleGroup;

                    // The current group ID is stored before highlighting, so the highlight can
                    // find the group's button.
                    HighlightCurrentArticleGroup();
                }
            }
            catch(Exception f)
            {
                mclsAppSettings.ExHandler.ShowException(f);
            }
        }

        private void LoadArticles(string sIdArticleGroup)
        {
            LoadArticles(sIdArticleGroup, enuButtonDirection.enuDirectionNone);
        }

        private void SetupLookAndFeel()
        {
            try
            {
                // Keypad buttons are styled by their caption, so the match depends on the exact
                // texts DEL, TOTAL and ENTER. The default look has to be switched off per button
                // so that the skin set on it takes effect.
                foreach (Control ctlX in this.groupNumbers.Controls)
                {
                    if (ctlX.GetType().Name == "SimpleButton")
                    {
                        var ctlY = (SimpleButton)ctlX;
                        ctlY.LookAndFeel.UseDefaultLookAndFeel = false;
                        switch (ctlX.Text)
                        {
                            case "DEL":                                            
                                ctlY.LookAndFeel.SetSkinStyle("Office 2007 Pink");
                                break;
                            case "TOTAL":
                            case "ENTER":                                
                                ctlY.LookAndFeel.SetSkinStyle("Office 2007 Green");
                                break;
                            default:                                
                                // Every other keypad key gets the Money Twins skin, and its text
                                // is forced to black.
                                ctlY.LookAndFeel.SetSkinStyle("Money Twins");
                                ctlY.ForeColor = System.Drawing.Color.Black;
                                break;
                        }
                    }
                }

                foreach (Control ctlX in this.groupFunctions.Controls)
                {
                    if (ctlX.GetType().Name == "SimpleButton")
                    {
                        var ctlY = (SimpleButton)ctlX;
                        ctlY.LookAndFeel.UseDefaultLookAndFeel = false;
                        // In the function panel, only the button captioned ABBRUCH is shown in
                        // pink; every other function button is green.
                        if (ctlX.Text == "ABBRUCH")
                        {
                            ctlY.LookAndFeel.SetSkinStyle("Office 2007 Pink");
                        }
                        else
                        {
                            ctlY.LookAndFeel.SetSkinStyle("Office 2007 Green");
                        }
                    }
                }


            }
            catch (Exception f)
            {
                mclsAppSettings.ExHandler.ShowException(f);
            }
        }
    }
}
