/*
 * Keeps the cash-sale lines of one sales document and closes the sale. SetupGrid builds a
 * read-only banded grid over the in-memory position table mdtblPos. RecordAdd starts a fresh
 * document and resets the line counter iLine, and AddLine appends rows stamped with that
 * document's ids. RefreshData re-displays the grid and writes the rounded total into lblTotalSum.
 * RecordClose later parses that label as the sale amount. It then saves through RecordUpdate in
 * one transaction and runs signing, printing, the status update, payment entry and voucher
 * updates, in that order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ZallaFen;
using ZenlaVik.Tables;
using ZallaFen.ASInvoicing;
using ZallaFen.RKSV;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using System.IO;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraGrid.Views.BandedGrid.EditForm.Helpers;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Editors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Registrator;

namespace ZenlaVik {
    public partial class frmCashBox : DevExpress.XtraEditors.XtraForm {

        /// <summary>
        /// Both the band and the view are cleared first, so calling this again rebuilds the columns
        /// instead of adding duplicates. Ten columns are created, and all of them are read-only
        /// with filtering off. Only Line, DescriptionLine1, Quantity and LinePriceInclVat are
        /// visible; the VAT, rebate, net price and gross piece price columns are bound but hidden.
        /// </summary>
        private void SetupGrid() {
            try {
                gridBand1.Columns.Clear();
                GridView1.Columns.Clear();
                BandedGridColumn col;

                col = new BandedGridColumn();
                col.Caption = "Zeile";
                col.FieldName = "Line";
                col.Name = "GridColumnLine";
                col.OptionsColumn.AllowEdit = false;
                col.OptionsColumn.AllowIncrementalSearch = false;
                col.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.True;
                col.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
                col.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
                col.OptionsColumn.ReadOnly = true;
                col.OptionsFilter.AllowFilter = false;
                col.Visible = true;
                col.Width = 25;
                // Each column goes into both gridBand1 and GridView1, because a banded view shows
                // a column only through a band.
                gridBand1.Columns.Add(col);
                this.GridView1.Columns.Add(col);

                col = new BandedGridColumn();
                col.Caption = "Kurztext 1";
                col.FieldName = "DescriptionLine1";
                col.Name = "GridColumnDescriptionLine1";
                col.OptionsColumn.AllowEdit = false;
                col.OptionsColumn.AllowIncrementalSearch = false;
                col.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.True;
                col.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
                col.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
                col.OptionsColumn.ReadOnly = true;
                col.OptionsFilter.AllowFilter = false;
                col.Visible = true;
                col.Width = 130;
                gridBand1.Columns.Add(col);
                this.GridView1.Columns.Add(col);

                col = new BandedGridColumn();
                col.Caption = "MWST ID";
                col.FieldName = "IdVAT";
                col.Name = "GridColumnIdVAT";
                col.OptionsColumn.AllowEdit = false;
                col.OptionsColumn.AllowIncrementalSearch = false;
                col.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.True;
                col.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
                col.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
                col.OptionsColumn.ReadOnly = true;
                col.OptionsFilter.AllowFilter = false;
                col.Visible = false;
                col.Width = 25;
                gridBand1.Columns.Add(col);
                this.GridView1.Columns.Add(col);

                col = new BandedGridColumn();
                col.Caption = "MWST %";
                col.FieldName = "VatPercent";
                col.Name = "GridColumnVATPercent";
                col.OptionsColumn.AllowEdit = false;
                col.OptionsColumn.AllowIncrementalSearch = false;
                col.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.True;
                col.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
                col.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
                col.OptionsColumn.ReadOnly = true;
                col.OptionsFilter.AllowFilter = false;
                col.Visible = false;
                col.Width = 25;
                gridBand1.Columns.Add(col);
                this.GridView1.Columns.Add(col);

                col = new BandedGridColumn();
                col.Caption = "Rabatt %";
                col.FieldName = "PlusMinusPercent";
                col.Name = "GridColumnPlusMinusPercent";
                col.OptionsColumn.AllowEdit = false;
                col.OptionsColumn.AllowIncrementalSearch = false;
                col.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.True;
                col.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
                col.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
                col.OptionsColumn.ReadOnly = true;
                col.OptionsFilter.AllowFilter = false;
                col.Visible = false;
                col.Width = 25;
                gridBand1.Columns.Add(col);
                this.GridView1.Columns.Add(col);

                col = new BandedGridColumn();
                col.Caption = "Menge";
                col.FieldName = "Quantity";
                col.Name = "GridColumnQuantity";
                col.OptionsColumn.AllowEdit = false;
                col.OptionsColumn.AllowIncrementalSearch = false;
                col.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.True;
                col.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
                col.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
                col.OptionsColumn.ReadOnly = true;
                col.OptionsFilter.AllowFilter = false;
                col.Visible = true;
                col.Width = 25;
                gridBand1.Columns.Add(col);
                this.GridView1.Columns.Add(col);

                col = new BandedGridColumn();
                // This net line total shares its caption with the visible gross total further
                // down, but it stays hidden.
                col.Caption = "Gesamtpreis";
                col.FieldName = "LinePrice";
                col.Name = "GridColumnTotalPrice";
                col.OptionsColumn.AllowEdit = false;
                col.OptionsColumn.AllowIncrementalSearch = false;
                col.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.True;
                col.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
                col.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
                col.OptionsColumn.ReadOnly = true;
                col.OptionsFilter.AllowFilter = false;
                col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                // "c2" shows the value as currency with two decimals in the current culture.
                col.DisplayFormat.FormatString = "c2";
                col.Visible = false;
                col.Width = 60;
                gridBand1.Columns.Add(col);
                this.GridView1.Columns.Add(col);

                col = new BandedGridColumn();
                col.Caption = "Einzelpreis";
                col.FieldName = "PiecePrice";
                col.Name = "GridColumnPiecePrice";
                col.OptionsColumn.AllowEdit = false;
                col.OptionsColumn.AllowIncrementalSearch = false;
                col.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.True;
                col.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
                col.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
                col.OptionsColumn.ReadOnly = true;
                col.OptionsFilter.AllowFilter = false;
                col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                col.DisplayFormat.FormatString = "c2";
                col.Visible = false;
                col.Width = 60;
                gridBand1.Columns.Add(col);
                this.GridView1.Columns.Add(col);

                col = new BandedGridColumn();
                // This gross line total is the price column the user actually sees.
                col.Caption = "Gesamtpreis";
                col.FieldName = "LinePriceInclVat";
                col.Name = "GridColumnTotalPriceInclVat";
                col.OptionsColumn.AllowEdit = false;
                col.OptionsColumn.AllowIncrementalSearch = false;
                col.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.True;
                col.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
                col.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
                col.OptionsColumn.ReadOnly = true;
                col.OptionsFilter.AllowFilter = false;
                col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                col.DisplayFormat.FormatString = "c2";
                col.Visible = true;
                col.Width = 60;
                gridBand1.Columns.Add(col);
                this.GridView1.Columns.Add(col);

                col = new BandedGridColumn();
                col.Caption = "Einzelpreis brutto";
                col.FieldName = "PiecePriceInclVat";
                col.Name = "GridColumnPiecePriceInclVat";
                col.OptionsColumn.AllowEdit = false;
                col.OptionsColumn.AllowIncrementalSearch = false;
                col.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.True;
                col.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
                col.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
                col.OptionsColumn.ReadOnly = true;
                col.OptionsFilter.AllowFilter = false;
                col.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                col.DisplayFormat.FormatString = "c2";
                col.Visible = false;
                col.Width = 60;
                gridBand1.Columns.Add(col);
                this.GridView1.Columns.Add(col);

                // The band is attached to the view only after all of its columns are filled in.
                GridView1.Bands.Add(gridBand1);

                // The saved layout is restored only after the columns exist, so it applies to the
                // columns defined above. The file is per user and per form: AppPath\Layout\<grid
                // name>_<form name>_<UserId>.xml.
                if (mclsAppSettings.IniValues.ReloadGridLayoutAutomatically) {
                    string sPathFileName = AppSettings.AppPath + "\\Layout\\" + grdRecords.Name + "_" + grdRecords.FindForm().Name.ToString() + "_" + mclsAppSettings.UserId + ".xml";
                    AppRoutines.RestoreGridLayout(grdRecords, sPathFileName, false);
                }
            } catch (Exception exx) {
                // Any setup error is shown to the user and not rethrown, so the form still opens
                // with whatever columns were built.
                mclsAppSettings.ExHandler.ShowException(exx);
            }
        }


        /// <summary>
        /// The form's ini values are written before anything is freed, and this happens whether or
        /// not disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing) {
            mclsAppSettings.SetIniFormValues(this);
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void SwitchEditMode(bool bAllowEdit) {
        }

        /// <summary>
        /// The value is appended, not replaced, and the caret goes to the end with nothing
        /// selected. Example: with "12" in the box, passing "3" gives "123" and the caret sits at
        /// position 3, so the next key follows it.
        /// </summary>
        private void SetValueToInput(string sValue) {
            try {
                ptxtInput.Text += sValue;
                string sText = ptxtInput.Text;
                ptxtInput.Focus();
                ptxtInput.SelectionLength = 0;
                ptxtInput.SelectionStart = sText.Length;
            } catch (Exception exx) {
                mclsAppSettings.ExHandler.ShowException(exx);
            }
        }

        /// <summary>
        /// Fills in defaults, then copies the parameters into a new row of mdtblPos. A Line of ""
        /// or "0" takes the current iLine, and a missing PosNr becomes iLine plus a dot. With iLine
        /// 3 that gives Line "3" and PosNr "3.". PosType defaults to "A".
        /// </summary>
        private void AddLine(ParamString ps) {
            try {
                DataRow dr = mdtblPos.NewRow();

                if (ps.GetValue("Line").ToString() == "" || ps.GetValue("Line").ToString()=="0") {
                    ps.SetValue("Line", iLine.ToString());
                }
                if (ps.GetValue("PosNr").ToString() == "") {
                    ps.SetValue("PosNr", iLine.ToString() + ".");
                }
                if (ps.GetValue("PosType").ToString() == "") {
                    ps.SetValue("PosType", "A");
                }
                // The company, document type and document id are always overwritten, so every row
                // belongs to the document that is open now, whatever the caller passed.
                ps.SetValue("IdCompany", mclsDocs.IdCompany);
                ps.SetValue("IdDocType", mclsDocs.IdDocType);
                ps.SetValue("IdDoc", mclsDocs.IdDoc);

                // dr is passed by ref and filled from ps before it is added to the table.
                ParamString.ToDataRow(ps, ref dr);
                mdtblPos.Rows.Add(dr);
                RefreshData();
				// iLine advances even when the caller supplied its own Line. If anything above
				// throws, the counter stays where it was.
				iLine++;
            } catch (Exception exx) {
                mclsAppSettings.ExHandler.ShowException(exx);
            }
        }

        /// <summary>
        /// Refreshes the data source, then selects, focuses and scrolls to the last row, which is
        /// the row AddLine just appended.
        /// </summary>
        private void RefreshData() {
            try {
                this.grdRecords.RefreshDataSource();
                int iRow = this.GridView1.RowCount - 1;
                this.GridView1.SelectRow(iRow);
                this.GridView1.FocusedRowHandle = iRow;
                this.GridView1.MakeRowVisible(iRow, false);
                // The total is rounded commercially to 4 decimals and then formatted with 2.
                // Example: 12.34567 becomes 12.3457, then 12.35. RecordClose reads this label text
                // back as the amount to collect, so the label must hold a number CDouble can
                // parse.
                this.lblTotalSum.Text = DataHandler.FormatPrice(Routines.RoundCommercial(CurrentTotal,4), 2);
            } catch (Exception exx) {
                mclsAppSettings.ExHandler.ShowException(exx);
            }
        }

        /// <summary>
        /// Resets the entry box and puts the prompt label back to its default text.
        /// </summary>
        private void ClearDisplay() {
            ptxtInput.Text = "";
            lblInput.Text = "Artikel/Menge";
        }

        /// <summary>
        /// Starts a new document on the address CashSale_DefaultIdAdress, or "99999" when that
        /// setting is empty. It then copies the company, clerk, calculation, account, cash box and
        /// currency defaults onto it.
        /// </summary>
        private void RecordAdd() {
            try {
                if (!string.IsNullOrEmpty(mclsAppSettings.IniValues.CashSale_DefaultIdAdress)) {
                    mclsDocs.Add(mclsAppSettings.IniValues.CashSale_DefaultIdAdress);
                } else {
                    mclsDocs.Add("99999");   // Barverkauf
                }
                mclsDocs.IdCompany = mclsAppSettings.IdCompany;
                mclsDocs.IdClerk = mclsAppSettings.UserId;
                // DateOfOrder copies DocDate as it stands after Add, before RecordUpdate later
                // sets DocDate to the current time.
                mclsDocs.DateOfOrder = mclsDocs.DocDate;
                mclsDocs.CalcNetPlusSurcharge = mclsAppSettings.IniValues.DocsDefaultCalculationType;
                mclsDocs.CalcSurchargePercent = mclsAppSettings.IniValues.DocsDefaultSurchargePercent;
                mclsDocs.DocsShowRebatInPiecePrice = mclsAppSettings.IniValues.DocsShowRebatInPiecePrice;
                mclsDocs.IdAccount = mclsAppSettings.IniValues.CashSale_DefaultAccount;
                mclsDocs.IdCashBox = mclsAppSettings.CurrentIDCashBox;
                mclsDocs.CurrencyRate = DataHandler.CDouble(mclsAppSettings.IniValues.CurrencyDivisor);
                // Clearing the table and resetting iLine to 1 means the next AddLine numbers from
                // 1 again. RefreshData then shows an empty grid and the new total.
                mdtblPos.Rows.Clear();
                iLine = 1;
                RefreshData();
                this.Text = sCaption;
            } catch (Exception ex) {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Saves the document and its lines in one database transaction. Returns false without
        /// opening a transaction when there are no positions. The edit mode is captured before any
        /// change so that a failed save can put it back.
        /// </summary>
        private bool RecordUpdate(ExHandler.enuExHandling OnEx) {
            IDbCommand cmd = null;
            IDbTransaction transaction = null;
            bool bOK = false;
            TableHandler.enuEditModes enMode = mclsDocs.EditMode;

            try {
                if (this.mdtblPos.Rows.Count == 0) {
                    mclsAppSettings.DisplayMessage("Ohne Positionen kann der Beleg nicht abgeschlossen werden !");
                    return false;
                }

                // The transaction goes onto both the command and mclsDocs, so the document's own
                // writes take part in it and roll back together.
                transaction = mclsAppSettings.Connection.BeginTransaction();
                cmd = mclsAppSettings.Connection.CreateCommand();
                cmd.Transaction = transaction;
                mclsDocs.Transaction = transaction;

                if(mclsAppSettings.UserIsAdmin) {
                    mclsDocs.LastUser = "ADMIN";
                } else {
                    mclsDocs.LastUser = mclsAppSettings.UserShortcut;
                }
                // LastUpdated holds only the date, as a short date string in the current culture.
                mclsDocs.LastUpdated = DateTime.Now.ToShortDateString();
                mclsDocs.DocDate = DateTime.Now;
                // DeliveryDate is filled only when it is empty and FillDeliveryDate is on, so a
                // date that is already set is kept.
                if(string.IsNullOrEmpty(DataHandler.CString(mclsDocs.DeliveryDate)) && mclsAppSettings.IniValues.FillDeliveryDate) {
                    mclsDocs.DeliveryDate = mclsDocs.DocDate;
                }
                if( mclsAppSettings.IniValues.CashSale_AddArticleDetails_NewPage) {
                    mclsDocs.DocsUseArticleDetails = true;
                }
                mclsDocs.Update();

                // The stored detail lines are all deleted and written again from mdtblPos. Line is
                // renumbered 1..n in table order, so gaps or duplicates in the grid's Line values
                // are not saved, and QuantityDelivered always starts at 0.
                mclsDocs.Details.DeleteAll();
				ParamString ps;
                for (int i = 0; i < this.mdtblPos.Rows.Count; i++) {
                    ps = ParamString.FromDataRow(this.mdtblPos.Rows[i]);
					mclsDocs.Details.Add();
                    mclsDocs.Details.ParamString = ps;
                    mclsDocs.Details.Line = i+1;
                    mclsDocs.Details.QuantityDelivered = 0;
                    mclsDocs.Details.Update();
                }

                // File.Delete does not throw when the file does not exist, so a document with no
                // file yet does not fail here.
                File.Delete(mclsDocs.DocPath.CString() + mclsDocs.Filename);
                
                bOK = true;
                string sOrderNumber = "";
                // When a data field is configured for vouchers, its value on the document becomes
                // the order number passed to Process. Otherwise an empty string is passed.
                if(!string.IsNullOrEmpty(mclsAppSettings.IniValues.DocsUseDataFieldForVouchers)) {
                    sOrderNumber = DataHandler.CString(mclsDocs.FieldValGet(mclsAppSettings.IniValues.DocsUseDataFieldForVouchers));
                }
                mclsDocs.Process(true,false, mclsAppSettings.IniValues.DocsGenerateVouchersSplit, mclsAppSettings.IniValues.Docs_BookingsAssembly, sOrderNumber, mclsAppSettings.IniValues.AccountsSalesStartsWith.ToString());
                // The commit comes only after Process, so a failure in Process also rolls back the
                // document and its lines.
                transaction.Commit();
                IsModified = false;

            } catch (Exception ex) {
                // On failure the transaction is rolled back and EditMode is restored. The caller's
                // OnEx mode is then passed to HandleException.
                if (transaction != null) {
                    transaction.Rollback();
                }
                mclsDocs.EditMode = enMode;
                mclsAppSettings.ExHandler.HandleException(ex, OnEx);
            } finally {
                if (cmd != null) {
                    cmd.Cancel();
                }
                mclsDocs.Transaction = null;
            }
            return bOK;
        }

        /// <summary>
        /// The same as RecordClose(true): after a successful close, a new document is started.
        /// </summary>
        private bool RecordClose() {
            return RecordClose(true);
        }

        /// <summary>
        /// Closes the sale in this order: optional confirmation, save, signing, printing, the
        /// CompletelyProcessed status, payment entry, then voucher updates. A declined confirmation
        /// or a failed save, signing or print returns false before the later steps run.
        /// </summary>
        private bool RecordClose(bool bNewRecord) {
            bool bOK = false;

            try {
                if (mclsAppSettings.IniValues.CashSale_UseSecurityQuestionOnTotal) {
                    string s = "Wollen Sie diesen Barverkauf wirklich abschließen ?";
                    if (mclsAppSettings.DisplayDialog(s) != DialogResult.Yes) {
                        return bOK;
                    }
                }
                // ThrowEx is passed so that save errors go through HandleException in that mode
                // instead of being handled as a plain display.
                if (!RecordUpdate(ExHandler.enuExHandling.ThrowEx)) {
                    return false;
                }

                // The amount comes from the label text that RefreshData wrote, not from
                // recomputing the positions.
                double dblAmount = DataHandler.CDouble(lblTotalSum.Text);
                double dblCashAmount = 0;
                double dblRest = 0;
                int iSelectedPayment = 0;
                int iIDAccount = 0;
                List<ParamString> lstPayments=null;

                // Cash-Box signieren
                if (mclsAppSettings.IsCashBoxModulInstalled
                        && mclsAppSettings.IsRKSVActive) {
                    // At this point dblCashAmount, dblRest and iSelectedPayment still hold their
                    // zero start values, because the payment form runs only after printing.
                    bOK = false;

                    // When no cash box id is set yet, CheckRKSV is called and the id is checked
                    // again. If it is still 0, signing is skipped and the close goes on to
                    // printing.
                    if (mclsAppSettings.CurrentIDCashBox == 0) {
                        mclsAppSettings.CheckRKSV();
                    }
                    if (mclsAppSettings.CurrentIDCashBox != 0) {
                        this.Text = "Schreibe Protokoll ...";
                        bOK = mclsAppSettings.SignCashSale(mclsDocs, dblCashAmount, dblRest, iSelectedPayment);
                        if (!bOK) { return bOK; }
                    }
                } else if (!mclsAppSettings.IsCashBoxModulInstalled
                        && mclsAppSettings.IsRKSVActive) {
                    // An active RKSV without the cash-box module only produces a warning, and the
                    // close continues without signing.
                    mclsAppSettings.DisplayMessage("Achtung !!!" + Environment.NewLine
                        + "Aktive RKSV, aber fehlende Kassa Lizenz." + Environment.NewLine
                        + "Bitte kontaktieren Sie ihren ZenlaVik Betreuer.");
                }

                this.Text = "Drucke Beleg ...";
                if (!RecordPrint(false)) {
                    // When printing fails, the close reports failure, even after a successful
                    // signing, because it stopped here.
                    return false;
                }
                // The document is marked CompletelyProcessed only after a successful print.
                mclsDocs.UpdateStatus("CompletelyProcessed", true);

                // Zahlungsübersicht
                if (mclsAppSettings.IniValues.CashSale_UsePaymentForm) {
                    frmDocsPayment fDocsPayment = new frmDocsPayment(mclsAppSettings, dblAmount);
                    fDocsPayment.mbUseStandardSize = false;
                    fDocsPayment.ShowDialog(this);
                    dblCashAmount = fDocsPayment.mdblPaymentAmount;
                    dblRest = fDocsPayment.mdblRestAmount;
                    iSelectedPayment = fDocsPayment.miSelectedPayment;
                    lstPayments = fDocsPayment.lstPayments;
                    fDocsPayment.Dispose();
                } else {
                    // Without the form, the whole amount counts as cash with no rest and payment
                    // type 0. lstPayments stays null for GenerateSplitVouchers.
                    dblCashAmount = dblAmount;
                    dblRest = 0;
                    iSelectedPayment = 0;
                }

                //Voucher-Datensätze mit Zahlart updaten
                iIDAccount = mclsAppSettings.GetDefaultAccountFromPaymentType(iSelectedPayment);
                // The vouchers are re-pointed only when the payment type maps to a non-zero
                // account. The second account is then set from the document's IdAccount only for a
                // payment type other than 0.
                if (iIDAccount != 0) {
                    mclsDocs.UpdateVouchersAccounts(iIDAccount);
                    if (iSelectedPayment != 0) {
                        mclsDocs.UpdateVouchersAccounts2(DataHandler.CInt(mclsDocs.IdAccount));
                    }
                }
                // The voucher remark is built from the same cash amount, rest and payment type
                // that were set just above.
                mclsDocs.UpdateVouchersRemark(iSelectedPayment,mclsAppSettings.GetVoucherRemarkText(mclsDocs, dblCashAmount, dblRest, iSelectedPayment),                     dblCashAmount,dblAmount);
                AppRoutines.GenerateSplitVouchers(mclsDocs, lstPayments, mclsAppSettings);

                bOK = true;
                // Only a close that starts a new record shows the hand-over caption and starts
                // timer1. RecordClose(false) returns true without either.
                if (bNewRecord) {
                    this.Text = "Beleg abgeschlossen --> neuer Beleg";
                    timer1.Start();
                }
            } catch (Exception ex) {
                // Errors from any step are shown here, and the normal caption is restored so the
                // form no longer shows a progress text.
                mclsAppSettings.ExHandler.ShowException(ex);
                this.Text = sCaption;
            }
            return bOK;
        }
    }
}
