/*
 * Part of the main form: gives the menu bar items their icons and opens, toggles or focuses the
 * child windows the menu commands launch. It also applies the chosen skin, rolls counted inventory
 * into stock, and closes the database connection when the form is disposed. Everything goes
 * through mclsAppSettings, which supplies the database connection, the question dialogs, the ini
 * values and the exception handler. Most methods catch their own exceptions and pass them to
 * ExHandler.ShowException, so a failure shows a message instead of leaving the menu handler. The
 * Today and privacy windows live in the mfrmToday and mfrmPrivacyRequest fields, which the toggle
 * methods create, close and reset.
 */
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Threading;
using System.Data;
using System.Media;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ZallaFen;

using CalvoLia;
using AlneZo.Classes;
using SDDatabase.Classes;
using ZenlaVik.Classes;

namespace ZenlaVik
{
    public partial class frmMain : DevExpress.XtraEditors.XtraForm
    {
        #region Functions

        /// <summary>
        /// Sets all bar item images (from imageList16)
        /// </summary>
        private void SetBarImageIndexes()
        {
            // Each assignment looks up the position of one SDImages key inside imageList16 and
            // stores it as the item's ImageIndex. Several items share one key; for example, both
            // change entries use UserChange, and the mail entries use Mail.
            this.mnuSetup_FormGenerator.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.Runtime);
            this.mnuSetup_FormDesigner.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.FormDesigner);
            this.mnuSetup_DBTools.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.OpenDatabase);
            this.mnuSetup_ChangeUser.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.UserChange);
            this.mnuSetup_ChangeCompany.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.UserChange);
            this.mnuSetup_SystemInformation.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.Settings);
            this.mnuSetup_SetupProgramm.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.Software);
            this.mnuSetup_Permissions.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.Docs);
            this.mnuSetup_Codes.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.Codes);
            this.mnuSetup_SetupDatas.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.Hardware);
            this.mnuSetup_SetupAdress.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.AdressBook);
            this.mnuSetup_SetupArticles.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.GoodsReceiptNote);
            this.mnuSetup_PriceLists.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.DocsPriceList);
            this.mnuSetup_SetupEMail.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.Mail);
            this.mnuSetup_SetupCalculation.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.Calculation1);
            this.mnuSetup_SetupCashSale_RKSV.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.Cashbox);
            this.mnuSetup_SetupManufactory.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.Manufacturing);
            this.mnuSetup_Exit.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.Exit);
            this.mnuOffice_Termine.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.Appointment);
            this.mnuOffice_Contacts.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.AdressBook);
            this.mnuOffice_Today.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.Today);
            this.mnuCorrespondence_Letter.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.DocsLetter);
            this.mnuCorrespondence_EMail.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.Mail);
            this.mnuCorrespondence_EMailIn.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.Mail);
            this.mnuSetupDef.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.Hardware);
            this.mnuDatas_Adress.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.AdressBook);
            this.mnuDatas_Articles.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.GoodsReceiptNote);
            this.mnuDatas_Cars.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.Car);
            this.mnuDatas_Instruments.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.Instruments);
            this.mnuDatas_Employees.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.Mitarbeiter);
            this.mnuDatas_Objects.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.Project);
            this.mnuDatas_Rooms.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.Room);
            this.mnuDatas_Assemblies.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.Manufacturing);
            this.mnuDatas_Specifications.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.Specification);
            this.mnuDatas_PrivacyRelations.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.AdressBookPrivacy);
            this.mnuDatas_Exchange_ArticlesImport.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.ImportArticles);
            this.mnuDatas_Exchange_ArticlesExport.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.ImportArticles);
            this.mnuDatas_DMS.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.DMS);
            this.mnuDatas_Exchange_EDIImport.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.ImportAdress);
            this.mnuDatas_Exchange_EDIExport.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.ImportAdress);
            this.mnuDatas_Exchange_OutlookImport.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.ImportMail);
            this.mnuDatas_Cube.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.Cube);
            this.mnuSale_Administration.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.Calcs);
            this.mnuSale_Central.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.Calcs);
            this.mnuSale_CashSale.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.Cashbox);
            this.mnuSale_WorkingTimes.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.StopWatch);
            this.mnuSale_Calc.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.DocsPriceList);
            this.mnuSale_DriverLog.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.Log);
            this.mnuSale_PocketTime.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.ClockOut);
            this.mnuSale_InstrumentsBooking.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.Booking_Instruments);
            this.mnuSale_RoomsBooking.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.Booking_Rooms);
            this.mnuSale_Template_Process.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.ProcessList);
            this.mnuSale_PrivacyRequest.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.Settings);
            this.mnuSale_CRM.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.Booking_Event);
            this.mnuSale_Complaint.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.Complaint);
            this.mnuPurchase_Administration.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.Calcs);
            this.mnuPurchase_Central.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.Calcs);
            this.mnuManufacturing_Order.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.DocsManufacturingNote);
            this.mnuManufacturing_CalcOrder.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.DocsPriceList);
            this.mnuManufacturing_ReadyMessage.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.ProductionReady);
            this.mnuManufacturing_CalcArticle.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.Calculation1);
            this.mnuInventory_ArticleDispo.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.Stock);
            this.mnuInventory_MinimumStock.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.Stock);
            this.mnuInventory_Print.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.Prints);
            this.mnuPrinting_Adress.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.AdressBook);
            this.mnuPrinting_Article.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.GoodsReceiptNote);
            this.mnuPrinting_Instruments.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.Instruments);
            this.mnuPrinting_Objects.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.Project);
            this.mnuPrinting_Rooms.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.Room);
            this.mnuPrinting_Privacy.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.AdressBookPrivacy);
            this.mnuPrinting_Complaint.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.Complaint);
            this.mnuPrinting_Analysis.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.Overview);
            this.mnuPrinting_DetailAnalysis.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.Test);
            this.mnuPrinting_Documents.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.DocsInvoice);
            this.mnuPrinting_Sales.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.Calculation);
            this.mnuPrinting_SalesArticles.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.Calculation);
            this.mnuPrinting_CashBox.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.Cashbox);
            this.mnuPrinting_CashBox_Articles.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.Cashbox);
            this.mnuPrinting_Labels.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.LabelPrint);
            this.mnuAccounting_Payments.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.DocsPayment);
            this.mnuAccounting_CashBook.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.Cashbox);
            this.mnuAccounting_Accounts.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.Account);
            this.mnuAccounting_PrintJournal.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.Prints);
            this.mnuSetup_IDSSettings.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.Maestro);
            this.mnuSetupDigitalAssistent.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(this.imageList16, (int)SDImages.ImageKey.Assistant);
        }

        /// <summary>
        /// Sizes and places a window so that it lies over the main form's client area. It must run
        /// before the window is shown, because StartPosition is switched to Manual here; with any
        /// other setting WinForms picks the location itself when the window is shown.
        /// </summary>
        private void AdjustToFormMain(Form frmX)
        {
            // Any exception, for example from a disposed form, is ignored, and the window then
            // keeps whatever size and position it already had.
            try
            {
                // AdjustForm
                frmX.StartPosition = FormStartPosition.Manual;
                // The width is derived from the child's offset to the main window's Left. Example:
                // main Left 100, Width 1200 gives child Left 101 and Width 1200 - 2 = 1198, with
                // Height reduced by 60 and Top offset by 40.
                frmX.Left          = (this.Left + 1);
                frmX.Top           = (this.Top + 40);
                frmX.Height        = (this.Height - 60);
                // This reads frmX.Left, so Left has to be assigned before this line. Taking the
                // left offset off both sides keeps the child centred horizontally over the main
                // form.
                frmX.Width         = (this.Width - (frmX.Left - this.Left) * 2);
            }
            catch { }
        }

        /// <summary>
        /// Each call switches the Today panel: if no usable instance exists it builds one and shows
        /// it inside the main form, otherwise it closes and removes the one that is showing.
        /// </summary>
        private void DisplayOrCloseTodayForm()
        {
            try
            {
                // When the user closes the panel directly, the field still holds a disposed form,
                // so IsDisposed counts that case as closed and a fresh panel is built.
                if (mfrmToday == null || mfrmToday.IsDisposed)
                {
                    mfrmToday = new frmToday(mclsAppSettings);
                    // A form can only be added to another control's Controls collection once it is
                    // no longer top-level, so this line must come before Controls.Add.
                    mfrmToday.TopLevel = false;
                    this.Controls.Add(mfrmToday);
                    // Centres the panel in the main form using integer division. For example, with
                    // a main form 800 high and a panel 300 high, Top = 400 - 150 = 250.
                    mfrmToday.Top = this.Height / 2 - mfrmToday.Height / 2;
                    mfrmToday.Left = this.Width / 2 - mfrmToday.Width / 2;
                    mfrmToday.Show();
                    mfrmToday.Visible = true;
                    ScreenHandler.BringOpenFormToFront(mfrmToday);
                }
                else
                {
                    if (mfrmToday != null)
                    {
                        // Closing the panel and then removing it from Controls detaches it from
                        // the main form before the field is cleared.
                        mfrmToday.Close();
                        this.Controls.Remove(mfrmToday);
                    }
                    // Clearing the field makes the next call take the create branch.
                    mfrmToday = null;
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        /// <summary>
        /// Works the same way as the Today toggle, but it is not centred, so the privacy window
        /// keeps the location set by its own constructor.
        /// </summary>
        private void DisplayOrClosePrivacyForm()
        {
            try
            {
                if (mfrmPrivacyRequest == null || mfrmPrivacyRequest.IsDisposed)
                {
                    mfrmPrivacyRequest = new frmPrivacy_Requests(mclsAppSettings);
                    // This flag is set before Show, so the window's setting that shows only
                    // unprocessed requests is already in place when the window first loads.
                    mfrmPrivacyRequest.mbShowOnlyNotProcessed = true;
                    mfrmPrivacyRequest.TopLevel = false;
                    this.Controls.Add(mfrmPrivacyRequest);
                    mfrmPrivacyRequest.Show();
                    mfrmPrivacyRequest.Visible = true;
                    ScreenHandler.BringOpenFormToFront(mfrmPrivacyRequest);
                }
                else
                {
                    if (mfrmPrivacyRequest != null)
                    {
                        mfrmPrivacyRequest.Close();
                        this.Controls.Remove(mfrmPrivacyRequest);
                    }
                    mfrmPrivacyRequest = null;
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }
     
        /// <summary>
        /// Makes the counted inventory the new stock. Inside one transaction, Stock and the
        /// last-year columns take the inventory values and the inventory columns are reset to zero.
        /// After the commit, rows left with all six quantity columns at zero are deleted.
        /// </summary>
        private void MoveInventoryToStock()
        {
            IDbTransaction cnTrans = null;
            IDbCommand cmd = null;

            try
            {
                bool bInterrupt = false;

                // The count and all three updates run in this transaction, so either all of them
                // take effect or, through the rollback in finally, none do.
                cnTrans = mclsAppSettings.Connection.BeginTransaction();

                cmd = mclsAppSettings.Connection.CreateCommand();
                cmd.Transaction = cnTrans;

                // Counts the rows that hold a counted inventory. The questions below are based on
                // this number.
                cmd.CommandText = "SELECT COUNT(*) FROM tblArticles_Stock WHERE InventoryStock <> 0";
                int iCountX = Convert.ToInt32(cmd.ExecuteScalar());

                // If no row has a counted inventory, a Yes to the first question cancels the run.
                // A No goes on to the second question, which then shows a count of 0.
                if (iCountX == 0 &&  mclsAppSettings.Question("QstNoInventory") == System.Windows.Forms.DialogResult.Yes)
                {
                    bInterrupt = true;
                }
                // The second question shows the row count. A No cancels, and because nothing is
                // committed, the finally block rolls the transaction back.
                if (!bInterrupt && mclsAppSettings.Question("QstMoveInventoryToStock", iCountX, "", false) == System.Windows.Forms.DialogResult.No)
                {
                    bInterrupt = true;
                }
                if (bInterrupt == false)
                {
                    cmd.CommandText = "UPDATE tblArticles_Stock SET Stock=0,InventoryStockLastYear=0,InventoryRatingLastYear=0";
                    cmd.ExecuteNonQuery();

                    // Example row: InventoryStock 5, InventoryRating 12.5, Stock 3. After this
                    // update it has Stock 5, InventoryStockLastYear 5 and InventoryRatingLastYear
                    // 12.5.
                    cmd.CommandText = "UPDATE tblArticles_Stock SET Stock=InventoryStock, InventoryStockLastYear=InventoryStock, InventoryRatingLastYear=InventoryRating";
                    cmd.ExecuteNonQuery();

                    // This runs after the copy above, so the old inventory values are already
                    // saved in Stock and the last-year columns before they are reset.
                    cmd.CommandText = "UPDATE tblArticles_Stock SET InventoryStock=0,InventoryRating=0";
                    cmd.ExecuteNonQuery();

                    cnTrans.Commit();
                    // Clearing the reference stops the finally block from calling Rollback on a
                    // transaction that is already committed.
                    cnTrans = null;

                    // Only rows whose inventory was zero and whose MinimumStock is zero end up
                    // with all six columns at zero, so these are the rows removed. This step runs
                    // after the commit, so an error here leaves the stock update in place.
                    cmd.CommandText = "DELETE FROM tblArticles_Stock WHERE Stock=0 AND MinimumStock=0 AND InventoryStock=0 AND InventoryRating=0 AND InventoryStockLastYear=0 AND InventoryRatingLastYear=0";
                    cmd.ExecuteNonQuery();

                    mclsAppSettings.ExHandler.DlgInfo(ExHandler.enuMsgNoPs.MoveInventoryToStockOkay, "", "");
                }
            }
            catch (Exception exc)
            {
                // The catch runs before finally, so the error message appears first and the
                // rollback of any uncommitted work follows.
                mclsAppSettings.ExHandler.ShowException(exc);
            }
            finally
            {
                // The transaction is still set when the user cancelled or an error came before the
                // commit. In both cases nothing from the updates is kept.
                if (cnTrans != null)
                    cnTrans.Rollback();
                // This runs whenever the command was created, including after a successful run.
                if (cmd != null)
                    cmd.Cancel();
            }
        }

        /// <summary>
        /// Opens one calculation window per document type. If a window for the same type is already
        /// open, it is brought to the front instead of opening a second one.
        /// </summary>
        private void FormCalculationDisplay(int idDocType, bool displayDemomessage)
        {
            try
            {
                // The key is built only from the document type, so it is the single value that
                // tells calculation windows apart.
                string key = "IdDocType=" + DataHandler.CString(idDocType);

                if (ScreenHandler.IsFormOpen("frmCalc", key))
                    ScreenHandler.BringOpenFormToFront("frmCalc", key);
                else
                {
                    Form frm = new frmCalc(mclsAppSettings, idDocType);
                    // The Tag is set to the same key the lookup above receives, and that key is
                    // what marks this window as the open one for its document type.
                    frm.Tag = key;
                    // Owning the window by the main form keeps it above the main form and makes it
                    // minimise with it, while it stays modeless.
                    frm.Owner = this;
                    frm.Show();
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        /// <summary>
        /// Same as the two-argument form with displayDemomessage set to false.
        /// </summary>
        private void FormDocsMerchandiseDisplay(Int32 IdDocType)
        {
            FormDocsMerchandiseDisplay(IdDocType, false);
        }

        /// <summary>
        /// Stores the chosen style in the settings first, then applies it to the main form's
        /// default look and feel.
        /// </summary>
        private void SetOpticalStyle(string SkinType)
        {
            try
            {
                mclsAppSettings.OpticalStyle = SkinType;
                // Every style name other than "Office 2003" is passed straight to SetSkinStyle as
                // a skin name. The Office 2003 look is a separate style and needs its own calls
                // instead.
                if (SkinType != "Office 2003")
                    this.defaultLookAndFeelfrmMain.LookAndFeel.SetSkinStyle(SkinType);
                else
                {
                    this.defaultLookAndFeelfrmMain.LookAndFeel.SetOffice2003Style();
                    // Setting Style as well as calling SetOffice2003Style puts the look and feel
                    // on the Office2003 style enum.
                    this.defaultLookAndFeelfrmMain.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        // Ansicht > Office / Klassisch / ZenlaVik: each style item's caption names its skin.
        private void mnuStyle_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Because the caption is passed unchanged, renaming a style menu item also changes the
            // skin name it asks for.
            SetOpticalStyle(e.Item.Caption);
        }

        /// <summary>
        /// Opens or focuses the document window for one document type, using the same form name and
        /// key lookup as the calculation window.
        /// </summary>
        private void FormDocsMerchandiseDisplay(Int32 IdDocType, bool displayDemomessage)
        {
            try
            {
                string key = "IdDocType=" + DataHandler.CString(IdDocType);

                if (ScreenHandler.IsFormOpen("frmDocsMerchandise", key))
                    ScreenHandler.BringOpenFormToFront("frmDocsMerchandise", key);
                else
                {
                    frmDocsMerchandise frmDoc = new frmDocsMerchandise(mclsAppSettings, IdDocType);
                    frmDoc.Tag = key;
                    
                    // The ini setting decides whether the window is modal or modeless. With
                    // ShowDialog this call blocks until the window closes, and no Owner is set.
                    if (mclsAppSettings.IniValues.ShowDocsAsDialog)
                    {
                        frmDoc.ShowDialog();
                    }
                    else
                    {
                        // In modeless mode the window is owned by the main form, so it stays above
                        // it and this method returns at once.
                        frmDoc.Owner = this;
                        frmDoc.Show();
                    }
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        /// <summary>
        /// All string-based overloads end in the full overload below, so the caller only gives the
        /// arguments that differ from the defaults.
        /// </summary>
        private void FormDisplay(string sFormName, string sText = "")
        {
            FormDisplay(sFormName, sText, false, false);
        }

        /// <summary>
        /// Passes an empty tag so that sDefaultParam1 reaches its position in the parameter list;
        /// the flags stay false.
        /// </summary>
        private void FormDisplay(string sFormName, string sText, string sDefaultParam1)
        {
            FormDisplay(sFormName, sText, false, false, "", sDefaultParam1);
        }

        /// <summary>
        /// Keeps the dialog flag false and forwards only the demo flag.
        /// </summary>
        private void FormDisplay(string sFormName, string sText, bool displayDemomessage)
        {
            FormDisplay(sFormName, sText, displayDemomessage, false);
        }

        private void FormDisplay(string sFormName, string sText, bool displayDemomessage, bool asDialog, string sTag="", string sDefaultParam1="", string sDefaultParam2="")
        {
            // The actual lookup, creation and showing are done in AppRoutines.FormDisplay, which
            // receives the settings and this form along with every option.
            AppRoutines.FormDisplay(sFormName, sText, mclsAppSettings, displayDemomessage, asDialog, sTag, sDefaultParam1, sDefaultParam2, this);
        }

        /// <summary>
        /// Shows a window that the caller has already built. No Owner is set and no open-window
        /// check is made, so each call shows the given instance.
        /// </summary>
        private void FormDisplay(XtraForm frmX, bool asDialog = false)
        {
            try
            {
                // In dialog mode this call blocks until the window is closed; otherwise it returns
                // right after showing.
                if (asDialog)
                {
                    frmX.ShowDialog();
                }
                else
                {
                    frmX.Show();
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        /// <summary>
        /// Sets the window caption to the display name from the settings; any exception leaves the
        /// old caption in place.
        /// </summary>
        private void DisplayTitle()
        {
            try
            {
                this.Text = mclsAppSettings.AppDisplayName;
            }
            catch
            {
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// The cleanup in the if block runs only when Dispose is called from code (disposing true),
        /// not from a finalizer, because only then can other managed objects still be used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Disposing components first frees the designer-created parts before the database
                // connection is closed.
                if (components != null)
                {
                    components.Dispose();
                }

                // close connection
                if (mclsAppSettings.Connection != null)
                    mclsAppSettings.Connection.Close();

                // wait 1 second for the connections to close
                System.Threading.Thread.Sleep(1000);
            }

            // The base class disposes the form and its handle after the connection is closed and
            // the pause has passed.
            base.Dispose(disposing);
        }
        #endregion
    }
}
