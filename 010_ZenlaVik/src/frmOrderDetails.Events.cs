/*
 * Event handlers for a document calculation form. Load shows or hides tabs and wires grid menus,
 * filters and double-click handlers by document type. It then loads the document's detail rows
 * into mdtblPos, flags linked files and fills the amount displays. Text and selection handlers
 * recompute amounts and set mbModified, but only when the sending control has focus, so that
 * values set from code do not start the same chain again. OK and Cancel both close through
 * Close(), so the Closing handler and CancelEdit decide in every case whether the form really
 * closes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base.ViewInfo;

using SDDataHandler;
using FENTEVO;
using SDHelpers;
using NORNENIX;
using ZallaFen;
using ZallaFen.Controls;
using ZallaFen.Controls.IO;
using static ZallaFen.Controls.IO.SDTextControl;
using ZenlaVik.Tables;
using SDZugFerd;

using TXTextControl;
using TXTextControl.DocumentServer;
using DevExpress.XtraGrid.Views.Base;
using System.Linq;
using DevExpress.XtraGrid;
using DevExpress.XtraPivotGrid;
using SDDataHandler.PostClasses;
using ZallaFen.DBConnection;
using ZallaFen.Controls.IO.SqlParser;
using ZallaFen.Select.SelectResult;
using CalvoLia;
using DevExpress.XtraScheduler;
using DevExpress.XtraGrid.Views.Layout;
using ZallaFen.OpenStreetMap;
using DevExpress.XtraRichEdit.API.Native;
using ZallaFen.Select;
using CalreZa.Tables;
using CalreZa;
using ZallaFen.Controls.IO;
using DevExpress.XtraScheduler.Native;
using DevExpress.XtraTreeList.Blending;
using TorriZa;
using SDGlobalSettings;

namespace ZenlaVik
{
    public partial class frmOrderDetails : DevExpress.XtraEditors.XtraForm
	{
		private void btnOk_Click(object sender, System.EventArgs e)
        {
            // The form stays open when RecordUpdate returns false. On success, Close() still
            // raises Closing, so CancelEdit is consulted here as well.
            if(RecordUpdate())
            {
                Close();
            }
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void frmOrderDetails_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Any close request (OK, Cancel or the window's close box) is stopped whenever
            // CancelEdit returns false.
            e.Cancel = !CancelEdit();
        }

        private void frmOrderDetails_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            AppRoutines.DisplayHelp(this, "Belegskalkulation.htm");
            // Marking the event handled keeps the help request from being passed on to the parent
            // control.
            hlpevent.Handled = true;
        }

        private void frmOrderDetails_Load(object sender, System.EventArgs e)
        {
            try
            {
                // The sum can only be unlocked through btnChangeSum, so this flag decides whether
                // manual sum editing is available at all.
                if (mclsAppSettings.IsDemoversion || mclsAppSettings.IsCalculationModulInstalled)
                {
                    btnChangeSum.Enabled = true;
                }
                else
                {
                    btnChangeSum.Enabled = false;
                }

                // A read-only document switches the whole form out of edit mode and hides OK,
                // leaving only the close paths, which go through CancelEdit.
                if (!mclsDocs.IsUpdateable)
                {
                    ZallaFen.ScreenHandler.SetEditMode(this, false);
                    btnOk.Visible = false;
                }

                // These defaults are set before DisplayAtForm. The additional tab is only shown
                // again below for types 15 and 20 with a configured extra type. The sum stays
                // locked until btnChangeSum is pressed.
                TabPageAdditionalType.PageVisible = false;
                sdtxtSum.Properties.ReadOnly = true;

                mclsDocs.DisplayAtForm(this);

                // Belegart Stundenzettel, Leihschein, Eingabeformular
                
                if ((DataHandler.CInt(mclsDocs.IdDocType) == 15) || 
                    (DataHandler.CInt(mclsDocs.IdDocType) == 20))
                {
                    TabPageWorkingTimes.PageVisible = true;
                    TabPageDeliveryNotes.PageVisible = true;
                    TabPageMaterialDelivered.PageVisible = true;
                    TabPageInvoices.PageVisible = true;

                    grdRecords.ContextMenuStrip = mclsAppSettings.ContextMenue("GridStandard", false, true, true, true);
                    grdDeliveryNotes.ContextMenuStrip = mclsAppSettings.ContextMenue("GridStandard", false, true, true, true);
                    grdInvoices.ContextMenuStrip = mclsAppSettings.ContextMenue("GridStandard", false, true, true, true);

                    // Filter-change handlers are attached only for grids whose tabs become visible
                    // for this document type. Load runs once per form instance, so they are not
                    // attached twice.
                    GridView1.ActiveFilter.Changed += ActiveFilter_Changed;
                    GridViewDeliveryNotes.ActiveFilter.Changed += ActiveFilter_Changed;
                    GridViewInvoices.ActiveFilter.Changed += ActiveFilter_Changed;
                    GridViewMaterial.ActiveFilter.Changed += ActiveFilter_Changed;

                    grdDeliveryNotes.DoubleClick += grid_DoubleClick;
                    grdInvoices.DoubleClick += grid_DoubleClick;

                    // A nonzero DocsCalculationAdditionalDocType adds one more tab, captioned with
                    // that type's text and wired like the other document grids.
                    if (mclsAppSettings.IniValues.DocsCalculationAdditionalDocType != 0)
                    {
                        TabPageAdditionalType.PageVisible = true;
                        TabPageAdditionalType.Text = mclsDocs.DocText(mclsAppSettings.IniValues.DocsCalculationAdditionalDocType);
                        grdAdditionalDoc.DoubleClick += grid_DoubleClick;
                        GridViewAdditionalDoc.ActiveFilter.Changed += ActiveFilter_Changed;
                        grdAdditionalDoc.ContextMenuStrip = mclsAppSettings.ContextMenue("GridStandard", false, false, true);
                    }    
                }
                else if (DataHandler.CInt(mclsDocs.IdDocType) == 21)
                {
                    TabPageWorkingTimes.PageVisible = true;
                    grdRecords.ContextMenuStrip = mclsAppSettings.ContextMenue("GridStandard", false, true, true, true);
                    GridView1.ActiveFilter.Changed += ActiveFilter_Changed;

                    // Type 21 shows only the working-times tab; the remaining document-related
                    // tabs stay hidden.
                    TabPageDeliveryNotes.PageVisible = false;
                    TabPageMaterialDelivered.PageVisible = false;
                    TabPageInvoices.PageVisible = false;
                }
                else
                {
                    TabPageWorkingTimes.PageVisible = false;
                    TabPageDeliveryNotes.PageVisible = false;
                    TabPageMaterialDelivered.PageVisible = false;
                    TabPageInvoices.PageVisible = false;
                }

                // The grids are configured and searched only after the tab visibility for the
                // document type has been decided.
                SetupGrid();
                SearchRecords();


                // Unlike the grids above, the loan and activities grids get their menus for every
                // document type.
                grdLoanRecords.ContextMenuStrip = mclsAppSettings.ContextMenue("GridStandard", false, true, true, true);
                GridViewLoan.ActiveFilter.Changed += ActiveFilter_Changed;

                gridControlActivities.ContextMenuStrip = mclsAppSettings.ContextMenue("GridStandard", false, true, true, true);

                // Daten aus der Calculation-Tabelle holen
                mdtblPos = new DataTable("Pos");
                mdtblPos.DefaultView.AllowNew = false;
                // Restricts the detail table to this document's three-part key of company,
                // document type and document id.
                string strSelect = "SELECT * FROM " + mclsDocs.Details.Tablename;
                strSelect += " WHERE IdCompany=" + mclsDocs.IdCompany + " AND IdDocType=" + mclsDocs.IdDocType + " AND IdDoc=" + mclsDocs.IdDoc;

                DataSet dts = new DataSet();
                // The adapter fills a fresh DataSet, and its first table, the query result,
                // becomes mdtblPos.
                ZallaFen.DBConnection.SDDBConnection.GetAdapter(mclsAppSettings.Connection, strSelect).Fill(dts);
                mdtblPos = dts.Tables[0];

                // Tabelle Gruppen aufbauen
                mdtblCalcGroup = new DataTable("CalcGroup");
                mdtblCalcGroup.DefaultView.AllowNew = false;
                // Clone copies only the columns of the detail schema, so the group table starts
                // empty with the same structure as the details.
                mdtblCalcGroup = mclsDocs.Details.DataSchema.Clone();

                // ggf. vorhandene externe Dateien suchen
                string strKeyIds = mclsDocs.IdDoc + "|" + mclsDocs.IdDocType + "|" + mclsDocs.IdCompany;
                // The key values are joined in the same order as the column list, for example
                // IdDoc 123, IdDocType 15, IdCompany 1 gives "123|15|1". Any count above zero
                // marks the document as having linked files.
                if (mclsDocs.FileAttachments.Count(mclsDocs.Tablename, "IdDoc|IdDocType|IdCompany", strKeyIds) > 0)
                {
                    txtMessage.Text = "Externe Dokumente vorhanden!";
                    // The BeginUpdate/EndUpdate pair groups the colour, text and alignment changes
                    // so the banner is repainted once.
                    txtMessage.Properties.AppearanceReadOnly.BeginUpdate();
                    txtMessage.Properties.AppearanceReadOnly.BackColor = Color.Red;
                    txtMessage.Properties.AppearanceReadOnly.ForeColor = Color.White;
                    txtMessage.Properties.AppearanceReadOnly.Options.UseForeColor = true;
                    txtMessage.Properties.AppearanceReadOnly.Options.UseBackColor = true;
                    txtMessage.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
                    txtMessage.Properties.AppearanceReadOnly.TextOptions.HAlignment = HorzAlignment.Center;
                    txtMessage.Properties.AppearanceReadOnly.EndUpdate();
                    mbHasLinkedDocs = true;
                }

                // ***** Belegarten im Grid darstellen *****
                FillComboDocs();

                // ***** Grid mit den gewähltem Dokument darstellen *****
                DisplayStartValues();

                // ***** Beträge darstellen *****
                DisplayAmounts();

                // ***** Summenfelder darstellen *****
                DisplaySumValues();

                // Installs this form's localizer and watches for it being replaced, so
                // Localizer_ActiveChanged can put it back.
                DevExpress.XtraEditors.Controls.Localizer.Active = localizer;
                DevExpress.XtraEditors.Controls.Localizer.ActiveChanged += new System.EventHandler(Localizer_ActiveChanged);

                mclsAppSettings.IndivAfterOpen(this, true);
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        private void Localizer_ActiveChanged(object sender, EventArgs e)
        {
            try
            {
                // Another localizer is replaced only when it is not an SDLocalizer.
                // RaiseActiveChanged re-enters this handler, and the type check ends that cycle as
                // long as localizer is an SDLocalizer.
                if (!(DevExpress.XtraEditors.Controls.Localizer.Active is ZallaFen.SDLocalizer))
                {
                    DevExpress.XtraEditors.Controls.Localizer.Active = localizer;
                    DevExpress.XtraEditors.Controls.Localizer.RaiseActiveChanged();
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        private void ptxtPurchaseMiscIndeed_TextChanged(object sender, System.EventArgs e)
        {
            // The two boxes mirror each other. Only the focused one copies its text, so the copy's
            // own TextChanged does nothing and the two boxes do not bounce values back and forth.
            if (ptxtPurchaseMiscIndeed.Focused)
            {
                ptxtPurchaseMiscIndeed2.Text = ptxtPurchaseMiscIndeed.Text;
                DisplayAmounts();
                mbModified = true;
            }
        }

        private void ptxtPurchaseMiscIndeed2_TextChanged(object sender, System.EventArgs e)
        {
            if (ptxtPurchaseMiscIndeed2.Focused)
            {
                ptxtPurchaseMiscIndeed.Text = ptxtPurchaseMiscIndeed2.Text;
                DisplayAmounts();
                mbModified = true;
            }
        }

        private void GroupSelection_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            DisplayChart();
        }

        private void btnChangeSum_Click(object sender, System.EventArgs e)
        {
            // Unlocks the sum and focuses it. The focus matters because sdtxtSum_TextChanged and
            // sdtxtSum_KeyDown act only while the box is focused.
            sdtxtSum.Properties.ReadOnly = false;
            sdtxtSum.Focus();
        }

        private void sdtxtSum_TextChanged(object sender, System.EventArgs e)
        {
            // Each user keystroke recomputes the amounts against the typed sum. Whether the entry
            // is kept is decided when Return is pressed.
            if (sdtxtSum.Focused)
            {
                DisplayAmounts();
                mbModified = true;
            }
        }

        private void sdtxtSum_KeyDown(object sender, KeyEventArgs e)
        {
            // Return commits a manual sum. If the difference label shows zero, nothing is
            // redistributed and the box is simply locked again.
            if (e.KeyCode == Keys.Return)
            {
                if (sdtxtSum.Focused && !sdtxtSum.Properties.ReadOnly)
                {
                    if (DataHandler.CDouble(lblSumDifference.Text) != 0)
                    {
                        // Confirming spreads the typed sum over the positions through
                        // DistributeSum.
                        if (mclsAppSettings.DialogChangeCalculation() == DialogResult.Yes)
                        {
                            DistributeSum();
                            mbModified = true;
                        }
                        else
                        {
                            // Declining restores the net sum, formatted with thousands separators
                            // and two decimals (1234.5 becomes 1,234.50 under an English culture).
                            // It also resets the group selection, which does not reload the table
                            // because the combo is not focused, and recomputes the amounts.
                            sdtxtSum.Text = mclsDocs.SumNet().ToString("#,##0.00");
                            pcmbDocsGroups.SelectedIndex = 0;
                            DisplayAmounts();
                        }
                    }
                    // Whatever the user chose, the sum box is locked again until btnChangeSum is
                    // pressed.
                    sdtxtSum.Properties.ReadOnly = true;
                }
            }
        }

        private void btnCouldbe_Click(object sender, System.EventArgs e)
        {
            DisplayCouldbe();
        }

        private void pcmbDocsGroups_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Only a user-made selection reloads the calculation table and redisplays it. Index
            // changes from code, such as the reset after a declined sum change, skip all three
            // steps.
            if ((sender as Control).Focused)
            {
                LoadCalcTable();
                DisplayStartValues();
                DisplayAmounts();
            }
        }

        private void btnNullAll_Click(object sender, EventArgs e)
        {
            // NullAll runs only after the same confirmation dialog used for sum changes.
            if (mclsAppSettings.DialogChangeCalculation() == DialogResult.Yes)
            {
                NullAll();
            }
        }

        private void TabControlDetails_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // Sum values are recomputed on every tab switch, so each page shows current totals.
            DisplaySumValues();
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            PrintDetails(true);
        }

        private void radioGroupDifference_SelectedIndexChanged(object sender, EventArgs e)
        {
            DisplayAmounts();
        }

        private void GridViewMaterial_ShowGridMenu(object sender, GridMenuEventArgs e)
        {
            try
            {
                // Only row and column menus are replaced; the grid's other built-in menus are left
                // as they are. grdMaterial is registered as the menu source before the menu is
                // shown at the click point.
                if (e.MenuType == GridMenuType.Row || e.MenuType == GridMenuType.Column)
                {
                    ContextMenuStrip pm = mclsAppSettings.ContextMenue("GridStandard", false, false, true, true);
                    mclsAppSettings.SetMenuSource(grdMaterial);
                    pm.Show(grdMaterial, e.HitInfo.HitPoint);
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void GridViewMaterial_CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridGroupRowInfo info = e.Info as DevExpress.XtraGrid.Views.Grid.ViewInfo.GridGroupRowInfo;

            // Columns without a caption fall back to their ToString text. A caption "Lager" with
            // value "A" and three child rows gives "Lager: A (Anzahl = 3)".
            string strCaption = info.Column.Caption;
            if (String.IsNullOrEmpty(strCaption))
                strCaption = info.Column.ToString();

            info.GroupText = strCaption + ": " + DataHandler.CString(info.EditValue) + " (Anzahl = " + view.GetChildRowCount(e.RowHandle).ToString() + ")";
        }

        private void gridControlActivities_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                int iRow = CurrentRowIndex;
                string strValue = "";

                // A row index of -1 means no row is current, so nothing opens.
                if (iRow != -1)
                {
                
                    AdvBandedGridView view = (AdvBandedGridView) gridControlActivities.DefaultView;
                    if (view != null)
                    {
                        string strType;
                        strType = view.GetFocusedRowCellValue("Type").ToString();
                        strValue = view.GetFocusedRowCellValue("ID").ToString();

                        // Rows typed "Termin" open an appointment form in edit mode. Any other
                        // type is read as an address-history record by the same ID and shown only
                        // if Read succeeds. Both forms open without blocking this one.
                        if (strType == "Termin")
                        {
                            frmAppointment frmRecord = new frmAppointment(mclsAppSettings);
                            frmRecord.RecordReadAndDisplay(strValue, ExHandler.enuExHandling.Show);
                            frmRecord.RecordEdit();
                            frmRecord.Show();
                        }
                        else
                        {
                            Adress_History thHistory = new Adress_History(mclsAppSettings.Connection);
                            if (thHistory.Read(strValue, ExHandler.enuExHandling.Show))
                            {
                                frmAdressHistory frmRecord = new frmAdressHistory(mclsAppSettings, thHistory);
                                frmRecord.Show();
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }
    }
}
