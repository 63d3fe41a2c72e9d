/*
 * Applies per-user menu permissions to the main form's bar menus and handles switching the
 * logged-in user. For a non-admin, SetupUserRights asks mclsAppSettings.UserHasPermission about
 * each menu entry under the category "MENU" and passes the answer to SetBarItemVisible or
 * SetBarMainItemVisible. Then, admin or not, it sets up full-text search and the nav bar, writes
 * the login label and may open the today and privacy forms. ChangeUser runs the welcome dialog
 * and, for a non-admin, logs out the old login, calls SetupUserRights again and rebuilds bars and
 * styles. mfrmProgress is shared by SetupUserRights, SetProgress and the finally block that
 * disposes it.
 */
using System;
using System.Windows.Forms;

namespace ZenlaVik
{
    public partial class frmMain // MENÜ
    {
        // Rechte auf die Menüs setzen.
        private void SetupUserRights()
        {
            // Any exception from a permission lookup or menu call stops the remaining steps and
            // goes to ExHandler.HandleException, while the finally block below still closes the
            // progress form.
            try
            {
                // Admins skip every visibility call in this block, so their menus keep whatever
                // state they already have; only non-admins get the per-entry permission checks.
                if (!mclsAppSettings.UserIsAdmin)
                {
                    // The progress form exists only on the non-admin path, which is why
                    // SetProgress and the finally block both test mfrmProgress for null; for an
                    // admin both are no-ops.
                    mfrmProgress = new ZallaFen.ProgressForm("Lese Berechtigungen...", "", 117, 9);
                    mfrmProgress.Show();
                    // Setup / Verwaltung / Setup
                    SetBarItemVisible(mnuSetup, mnuSetup_DBTools.Caption, mclsAppSettings.UserIsAdmin);
                    // Each call passes the containing menu, the caption of the child entry and the
                    // boolean permission result; the permission key is the literal string given
                    // here, not the field's name, so the two can differ.
                    SetBarItemVisible(mnuSetup_SetupProgramm, mnuSetup_LayoutAdmin.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuSetup_LayoutAdmin"));
                    SetBarItemVisible(mnuSetup_SetupArticles, mnuSetup_ArticlePriceUpdate.Caption, mclsAppSettings.UserIsAdmin);
                    // The top-level Setup menu is switched by caption alone through
                    // SetBarMainItemVisible, separately from its child entries.
                    SetBarMainItemVisible(mnuSetup.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuSetup"));
                    SetBarItemVisible(mnuSetup, mnuSetup_FormGenerator.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuSetup_FormGenerator"));
                    SetBarItemVisible(mnuSetup, mnuSetup_FormDesigner.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuSetup_FormDesigner"));
                    SetBarItemVisible(mnuSetup, mnuSetup_SetupProgramm.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuSetup_SetupProgramm"));
                    SetBarItemVisible(mnuSetup, mnuSetup_SetupDatas.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuSetup_SetupDatas"));

                    // The data, program, FIBU, address and article setup submenus are filled in
                    // interleaved order here; only the article and address submenus get the
                    // visibility count check further down.
                    SetBarItemVisible(mnuSetup_SetupDatas, mnuSetup_Docs.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuSetup_Docs"));
                    SetBarItemVisible(mnuSetup_SetupProgramm, mnuSetup_Program.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuSetup_Program"));
                    SetBarItemVisible(mnuSetup_SetupProgramm, mnuSetup_Permissions.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuSetup_Permissions"));
                    SetBarItemVisible(mnuSetup_SetupProgramm, mnuSetup_IDSSettings.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuSetup_IDSSettings"));
                    SetBarItemVisible(mnuSetup_SetupProgramm, mnuSetup_Codes.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuSetup_Codes"));
                    SetBarItemVisible(mnuSetup_SetupDatas, mnuSetup_Constants.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuSetup_Constants"));
                    SetBarItemVisible(mnuSetup_SetupDatas, mnuSetup_Constants1.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuSetup_Constants1"));

                    SetBarItemVisible(mnuSetup_SetupArticles, mnuSetup_ArticleTypes.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuSetup_ArticleTypes"));
                    SetBarItemVisible(mnuSetup_SetupArticles, mnuSetup_ArticlesOptions.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuSetup_ArticlesOptions"));
                    SetBarItemVisible(mnuSetup_SetupArticles, mnuSetup_SetupSalesPrice.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuSetup_SetupSalesPrice"));

                    SetBarItemVisible(mnuSetup_SetupAdress, mnuSetup_AdressOptions.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuSetup_AdressOptions"));
                    SetBarItemVisible(mnuSetup_SetupDatas, mnuSetup_SetupEMail.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuSetup_SetupEMail"));
                    SetBarItemVisible(mnuSetup_SetupDatas, mnuSetup_SetupManufactory.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuSetup_SetupManufactory"));
                    SetBarItemVisible(mnuSetup_SetupFIBU, mnuSetup_SetupCurrency.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuSetup_SetupCurrency"));
                    SetBarItemVisible(mnuSetup_SetupFIBU, mnuSetup_SetupVATSettings.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuSetup_SetupVATSettings"));
                    SetBarItemVisible(mnuSetup_SetupDatas, mnuSetup_SetupCalculation.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuSetup_SetupCalculation"));
                    // The permission key here is "mnuSetup_SetupCashSale" while the menu field
                    // carries a _Menu suffix; the key string decides visibility.
                    SetBarItemVisible(mnuSetup_SetupDatas, mnuSetup_SetupCashSale_Menu.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuSetup_SetupCashSale"));

                    SetBarItemVisible(mnuSetup_SetupAdress, mnuSetup_Countries.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuSetup_Countries"));
                    SetBarItemVisible(mnuSetup_SetupAdress, mnuSetup_Countries_Zip.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuSetup_Countries_Zip"));
                    SetBarItemVisible(mnuSetup, mnuSetup_ChangeCompany.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuSetup_ChangeCompany"));

                    SetBarItemVisible(mnuSetup_SetupArticles, mnuSetup_RebatGroups.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuSetup_RebatGroups"));
                    SetBarItemVisible(mnuSetup_SetupArticles, mnuSetup_ArticleMetalPricing.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuSetup_ArticlesMetalPricing"));
                    SetBarItemVisible(mnuSetup_SetupArticles, mnuSetup_SetupInventory.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuSetup_SetupInventory"));
                    SetBarItemVisible(mnuSetup_SetupArticles, mnuSetup_ArticlesGroups.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuSetup_ArticlesGroups"));
                    SetBarItemVisible(mnuSetup_SetupArticles, mnuSetup_PriceLists.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuSetup_PriceLists"));
                    SetBarItemVisible(mnuSetup_SetupDatas, mnuSetup_SetupService.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuSetup_SetupService"));
                    // This check must come after every call that sets an article setup entry (the
                    // price update entry and the entries set between here and the first article
                    // call), otherwise the count would see stale states. A result of 0 hides the
                    // whole article submenu inside the data setup menu; any other value shows it,
                    // with no permission key of its own.
                    if (AppRoutines.XtraBar_VisibleItemLinks(this.mnuSetup_SetupArticles) == 0)
                    {
                        SetBarItemVisible(mnuSetup_SetupDatas, mnuSetup_SetupArticles.Caption, false);
                    }
                    else
                    {
                        SetBarItemVisible(mnuSetup_SetupDatas, mnuSetup_SetupArticles.Caption, true);
                    }
                    // Same rule for the address submenu, whose three entries (address options,
                    // countries, zip codes) are all set above; if the helper returns 0 for it, the
                    // submenu itself is hidden under the data setup menu.
                    if (AppRoutines.XtraBar_VisibleItemLinks(this.mnuSetup_SetupAdress) == 0)
                    {
                        SetBarItemVisible(mnuSetup_SetupDatas, mnuSetup_SetupAdress.Caption, false);
                    }
                    else
                    {
                        SetBarItemVisible(mnuSetup_SetupDatas, mnuSetup_SetupAdress.Caption, true);
                    }


                    // Verkauf
                    SetBarMainItemVisible(mnuSale.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuSale"));
                    // Sale entries follow the same pattern: the top-level Sale menu by caption,
                    // then each child by its own "MENU" key.
                    SetBarItemVisible(mnuSale, mnuSale_Calc.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuSale_Calc"));

                    SetBarItemVisible(mnuSale_Administration, mnuSale_Offer.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuSale_Offer"));
                    SetBarItemVisible(mnuSale_Administration, mnuSale_Order.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuSale_Order"));
                    SetBarItemVisible(mnuSale_Administration, mnuSale_ServiceOrder.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuSale_ServiceOrder"));
                    SetBarItemVisible(mnuSale_Administration, mnuSale_DeliveryNote.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuSale_DeliveryNote"));
                    SetBarItemVisible(mnuSale_Administration, mnuSale_Central.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuSale_Central"));
                    // The Administration submenu under Sale uses the same key "mnuSale_Central" as
                    // its Central entry, so a user without that key loses the whole Administration
                    // submenu even if offer, order or invoice keys are granted.
                    SetBarItemVisible(mnuSale, mnuSale_Administration.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuSale_Central"));
                    SetBarItemVisible(mnuSale_Administration, mnuSale_CashSale.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuSale_CashSale"));
                    SetBarItemVisible(mnuSale_Administration, mnuSale_Invoice.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuSale_Invoice"));
                    SetBarItemVisible(mnuSale_Administration, mnuSale_CreditAdvice.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuSale_CreditAdvice"));

                    SetBarItemVisible(mnuSale, mnuSale_PocketTime.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuSale_PocketTime"));
                    SetBarItemVisible(mnuSale, mnuSale_InstrumentsBooking.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuSale_InstrumentsBooking"));
                    SetBarItemVisible(mnuSale, mnuSale_RoomsBooking.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuSale_RoomsBooking"));
                    SetBarItemVisible(mnuSale, mnuSale_WorkingTimes.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuSale_WorkingTimes"));
                    SetBarItemVisible(mnuSale, mnuSale_DriverLog.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuSale_DriverLog"));
                    SetBarItemVisible(mnuSale, mnuSale_CRM.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuSale_CRM"));

                    SetBarItemVisible(mnuSale_Templates, mnuSale_Template_Order.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuSale_Template_Order"));
                    // The key "mnuSale_Template_ServiceOrder" differs from the field name
                    // mnuSale_Template_OrderService; visibility follows the key.
                    SetBarItemVisible(mnuSale_Templates, mnuSale_Template_OrderService.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuSale_Template_ServiceOrder"));
                    SetBarItemVisible(mnuSale_Templates, mnuSale_Template_Invoice.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuSale_Template_Invoice"));
                    SetBarItemVisible(mnuSale_Templates, mnuSale_Template_Process.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuSale_Template_Process"));

                    // As with the setup submenus, the templates submenu is shown only when the
                    // count for it is not 0 after its four template entries above have been set.
                    if (AppRoutines.XtraBar_VisibleItemLinks(this.mnuSale_Templates) == 0)
                    {
                        SetBarItemVisible(mnuSale, mnuSale_Templates.Caption, false);
                    }
                    else
                    {
                        SetBarItemVisible(mnuSale, mnuSale_Templates.Caption, true);
                    }

                    SetBarItemVisible(mnuSale, mnuSale_PrivacyRequest.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuSale_PrivacyRequest"));
                    SetBarItemVisible(mnuSale, mnuSale_Complaint.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuSale_Complaint"));

                    // Einkauf
                    SetBarMainItemVisible(mnuPurchase.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuPurchase"));
                    // Purchase keys for delivery note and invoice are shorter than their field
                    // names ("mnuPurchase_DeliveryNote", "mnuPurchase_Invoice").
                    SetBarItemVisible(mnuPurchase_Administration, mnuPurchase_PriceRequest.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuPurchase_PriceRequest"));
                    SetBarItemVisible(mnuPurchase_Administration, mnuPurchase_SupplierDeliveryNote.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuPurchase_DeliveryNote"));
                    SetBarItemVisible(mnuPurchase_Administration, mnuPurchase_SupplierInvoice.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuPurchase_Invoice"));
                    SetBarItemVisible(mnuPurchase_Administration, mnuPurchase_Order.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuPurchase_Order"));
                    // Like Sale, the purchase Administration submenu and its Central entry share
                    // the single key "mnuPurchase_Central".
                    SetBarItemVisible(mnuPurchase, mnuPurchase_Administration.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuPurchase_Central"));
                    SetBarItemVisible(mnuPurchase_Administration, mnuPurchase_Central.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuPurchase_Central"));


                    // Fertigung
                    SetBarMainItemVisible(mnuManufacturing.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuManufacturing"));
                    SetBarItemVisible(mnuManufacturing, mnuManufacturing_Order.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuManufacturing_Order"));
                    SetBarItemVisible(mnuManufacturing, mnuManufacturing_CalcOrder.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuManufacturing_CalcOrder"));
                    SetBarItemVisible(mnuManufacturing, mnuManufacturing_ReadyMessage.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuManufacturing_ReadyMessage"));
                    SetBarItemVisible(mnuManufacturing, mnuManufacturing_CalcArticle.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuManufacturing_CalcArticle"));

                    // Datenbank
                    SetBarMainItemVisible(mnuDatas.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuDatas"));
                    SetBarItemVisible(mnuDatas, mnuDatas_Adress.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuDatas_Adress"));
                    SetBarItemVisible(mnuDatas, mnuDatas_Articles.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuDatas_Articles"));
                    SetBarItemVisible(mnuDatas, mnuDatas_Assemblies.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuDatas_Assemblies"));
                    SetBarItemVisible(mnuDatas, mnuDatas_Employees.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuDatas_Employees"));
                    SetBarItemVisible(mnuDatas, mnuDatas_Objects.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuDatas_Objects"));
                    SetBarItemVisible(mnuDatas, mnuDatas_Instruments.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuDatas_Instruments"));
                    SetBarItemVisible(mnuDatas, mnuDatas_Rooms.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuDatas_Rooms"));
                    SetBarItemVisible(mnuDatas, mnuDatas_Cars.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuDatas_Cars"));
                    SetBarItemVisible(mnuDatas, mnuDatas_Exchange.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuDatas_Exchange"));
                    SetBarItemVisible(mnuDatas, mnuDatas_Cube.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuDatas_Cube"));
                    SetBarItemVisible(mnuDatas, mnuDatas_Specifications.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuDatas_Specifications"));
                    SetBarItemVisible(mnuDatas, mnuDatas_PrivacyRelations.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuDatas_PrivacyRelations"));


                    // Buchhaltung
                    SetBarMainItemVisible(mnuAccounting.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuAccounting"));
                    SetBarItemVisible(mnuAccounting, mnuAccounting_Payments.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuAccounting_Payments"));
                    SetBarItemVisible(mnuAccounting, mnuAccounting_CashBook.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuAccounting_CashBook"));
                    SetBarItemVisible(mnuAccounting, mnuAccounting_Dunning.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuAccounting_Dunning"));
                    SetBarItemVisible(mnuAccounting, mnuAccounting_PrintJournal.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuAccounting_PrintJournal"));

                    // Correspondence entries are set per item; unlike the other sections no
                    // SetBarMainItemVisible call is made for the correspondence menu itself.
                    SetBarItemVisible(mnuCorrespondence, mnuCorrespondence_Letter.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuCorrespondence_Letter"));
                    SetBarItemVisible(mnuCorrespondence, mnuCorrespondence_EMail.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuCorrespondence_EMail"));
                    SetBarItemVisible(mnuCorrespondence, mnuCorrespondence_EMailIn.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuCorrespondence_EMailIn"));

                    // Drucken
                    SetBarMainItemVisible(mnuPrinting.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuPrinting"));
                    SetBarItemVisible(mnuPrinting, mnuPrinting_Adress.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuPrinting_Adress"));
                    SetBarItemVisible(mnuPrinting, mnuPrinting_Article.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuPrinting_Article"));
                    SetBarItemVisible(mnuPrinting, mnuPrinting_Analysis.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuPrinting_Analysis"));
                    SetBarItemVisible(mnuPrinting, mnuPrinting_Instruments.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuPrinting_Instruments"));
                    SetBarItemVisible(mnuPrinting, mnuPrinting_Rooms.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuPrinting_Rooms"));
                    SetBarItemVisible(mnuPrinting, mnuPrinting_Privacy.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuPrinting_Privacy"));
                    SetBarItemVisible(mnuPrinting, mnuPrinting_Complaint.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuPrinting_Complaint"));
                    SetBarItemVisible(mnuPrinting, mnuPrinting_Objects.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuPrinting_Objects"));
                    SetBarItemVisible(mnuPrinting, mnuPrinting_DetailAnalysis.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuPrinting_DetailAnalysis"));
                    SetBarItemVisible(mnuPrinting, mnuPrinting_Documents.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuPrinting_Documents"));
                    SetBarItemVisible(mnuPrinting, mnuPrinting_Sales.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuPrinting_Sales"));
                    SetBarItemVisible(mnuPrinting, mnuPrinting_SalesArticles.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuPrinting_SalesArticles"));
                    SetBarItemVisible(mnuPrinting, mnuPrinting_CashBox_Articles.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuPrinting_CashBox_Articles"));
                    SetBarItemVisible(mnuPrinting, mnuPrinting_CashBox.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuPrinting_CashBox"));
                    // Intrastat printing is not permission-driven: it shows only when
                    // mclsAppSettings.IsIntrastatModulInstalled is true.
                    SetBarItemVisible(mnuPrinting, mnuPrinting_Intrastat.Caption, mclsAppSettings.IsIntrastatModulInstalled);

                    // Lager
                    SetBarMainItemVisible(mnuInventory.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuInventory"));
                    SetBarItemVisible(mnuInventory, mnuInventory_ArticleDispo.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuInventory_ArticleDispo"));
                    SetBarItemVisible(mnuInventory, mnuInventory_MinimumStock.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuInventory_MinimumStock"));
                    SetBarItemVisible(mnuInventory, mnuInventory_Booking.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuInventory_Booking"));
                    SetBarItemVisible(mnuInventory, mnuInventory_Print.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuInventory_Print"));
                    SetBarItemVisible(mnuInventory, mnuInventory_Process.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuInventory_Process"));
                    SetBarItemVisible(mnuInventory, mnuInventory_Stock.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuInventory_Stock"));
                    // Stock transfer reuses the "mnuInventory_Stock" key, so it is shown or hidden
                    // together with the stock entry.
                    SetBarItemVisible(mnuInventory, mnuInventory_StockTransfer.Caption, mclsAppSettings.UserHasPermission("MENU", "mnuInventory_Stock"));
                }
                // These steps run for admins and non-admins alike; each SetProgress call advances
                // the progress form only when it exists.
                SetupFullTextSearch();
                SetProgress();
                SetupNavBar("");
                SetProgress();

                // The label text is chosen by priority: demo first, then admin, then the user's
                // shortcut; an admin running a demo version is labelled DEMO.
                string lstrUserInfo;
                if (mclsAppSettings.IsDemoversion)
                {
                    lstrUserInfo = "DEMO";
                }
                else if (mclsAppSettings.UserIsAdmin)
                {
                    lstrUserInfo = "ADMIN";
                }
                else
                {
                    lstrUserInfo = mclsAppSettings.UserShortcut;
                }
                lblUser.Text = "Sie sind angemeldet als " + lstrUserInfo;
                // ggf. jetzt einige Objekte anzeigen
                if (!mclsAppSettings.UserIsAdmin && mclsAppSettings.Employees.Read(mclsAppSettings.UserId))
                {
                    // Only for non-admins whose employee record Read succeeds (the && skips Read
                    // for admins); the stored ShowToday and ShowPrivacyRequest values are
                    // converted with CBoolean and each opens its form independently.
                    if (ZallaFen.DataHandler.CBoolean(mclsAppSettings.Employees.ShowToday))
                    {
                        DisplayOrCloseTodayForm();
                    }
                    if (ZallaFen.DataHandler.CBoolean(mclsAppSettings.Employees.ShowPrivacyRequest))
                    {
                        DisplayOrClosePrivacyForm();
                    }
                }



            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.HandleException(ex);
            }
            finally
            {
                // Setting the field back to null after disposal lets a later call, such as the one
                // from ChangeUser, create a fresh progress form and keeps SetProgress from
                // stepping a disposed one.
                if (mfrmProgress != null)
                {
                    mfrmProgress.CloseAndDispose();
                    mfrmProgress = null;
                }
            }
        }

        /// <summary>
        /// Advances the shared progress form by one step with a fixed status text; SetupUserRights
        /// calls it twice.
        /// </summary>
        private void SetProgress()
        {
            if (mfrmProgress != null)
            {
                mfrmProgress.StepAndStatus("Lade Berechtigungen... ");
            }
        }
        /// <summary>
        /// Switches the logged-in user: refuses while other windows are open, shows the welcome
        /// dialog, and on success either offers to close the app for an admin or reapplies rights
        /// and rebuilds the bar layout for a non-admin.
        /// </summary>
        private void ChangeUser()
        {
            try
            {
                // Captured before the welcome dialog runs so the previous login id is still
                // available for the Logout call after a successful switch.
                int lintOldIdLogin = mclsAppSettings.IdLogin;
                // Any count above 1 aborts the switch with a message and no dialog; a count of 1
                // lets it proceed.
                if (AppRoutines.ZenlaVikFormsCount() > 1)
                {
                    mclsAppSettings.DisplayMessage("Bitte zuerst alle offenen Fenster schließen !");
                    return;
                }

                frmWelcome frmWelcome1 = new frmWelcome(mclsAppSettings);
                frmWelcome1.TopMost = true;
                frmWelcome1.ShowDialog();

                // The result is read into a local before Dispose so it is still available after
                // the dialog object is released.
                bool lbOK = frmWelcome1.mbOk;
                frmWelcome1.Dispose();

                if (lbOK)
                {
                    // An admin login is not applied in place: the user is asked to quit, and on
                    // any answer other than Yes nothing further happens, so the menus stay as they
                    // were.
                    if (mclsAppSettings.UserIsAdmin)
                    {
                        string lstrMsg = "Für den Administrator muss ZenlaVik neu gestartet werden !" + Environment.NewLine + "Wollen Sie ZenlaVik beenden ?";
                        if (mclsAppSettings.DisplayDialog(lstrMsg) == DialogResult.Yes)
                        {
                            // Cleared before Close so the flag is already false while the form
                            // closes.
                            mbDoAskQuitQuestion = false;
                            Close();
                        }
                    }
                    else
                    {
                        // Logs out the login id from before the dialog, then reapplies menu rights
                        // for the new user before the bars are rebuilt.
                        mclsAppSettings.Logins.Logout(lintOldIdLogin);
                        SetupUserRights();
                        barManager1.ResetUsageData();
                        // Walks the bars from the end because each removal shifts later indexes;
                        // with bars Main, A and B (count 3), i1 = 2 removes B, i1 = 1 removes A
                        // and i1 = 0 keeps Main.
                        for (int i1 = barManager1.Bars.Count - 1; i1 >= 0; i1--)
                        {
                            string strKey = barManager1.Bars[i1].BarName;
                            if (strKey != "Main")
                            {
                                // The bar is looked up by its name and removed at the index
                                // IndexOf reports for it; only bars not named "Main" are removed.
                                barManager1.Bars.RemoveAt(barManager1.Bars.IndexOf(barManager1.Bars[strKey]));
                            }

                        }

                        // Style and layout are reapplied after the bar removal, so when
                        // LoadBarLayoutFromXml runs only bars named "Main" remain in barManager1.
                        mclsAppSettings.ClearOpticalStyle();
                        SetOpticalStyle();
                        LoadBarLayoutFromXml();
                    }

                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.HandleException(ex);
            }

        }

        // anstelle der Statusleiste wird jetzt eines der Labels um aktulellen Zeit, Version...
        // usw verwendet
        private void SetUserLabel()
        {
            // Places the user label 20 pixels right of the nav bar's right edge, e.g. a right edge
            // of 250 gives Left 270, on the same row as lblCopyright.
            lblUser.Left = navBarMain.Right + 20;
            lblUser.Top = lblCopyright.Top;

        }
        private void InitImageLists()
        {
            try
            {
                // IniValues.UseAlternateIcons picks which loader supplies both the 16 and 32 pixel
                // image lists; the two lists always come from the same loader.
                if (!mclsAppSettings.IniValues.UseAlternateIcons)
                {
                    this.imageList16 = SDImages.ImageLoader.GetImageList16;
                    this.imageList32 = SDImages.ImageLoader.GetImageList32;
                }
                else
                {
                    this.imageList16 = SDImages.ImageLoader_Alternativ.GetImageList16;
                    this.imageList32 = SDImages.ImageLoader_Alternativ.GetImageList32;
                }
            }
            catch (Exception ex)
            {
                // Unlike the other methods here, this one reports failures through
                // ExHandler.ShowException rather than HandleException.
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        private void ShowArticlesForm()
        {
            // A new frmArticles is constructed on every call; it is shown only when IsFormOpen
            // reports false for it, and BringOpenFormToFront runs in both cases.
            frmArticles lform = new frmArticles(mclsAppSettings);
            if (!ZallaFen.ScreenHandler.IsFormOpen(lform))
            {
                lform.Show();
            }
            ZallaFen.ScreenHandler.BringOpenFormToFront(lform);
        }

        private void ShowAdressForm()
        {
            // Same pattern as ShowArticlesForm: construct a new address form, show it only if
            // IsFormOpen is false, then bring the open one to front.
            frmAdress lform = new frmAdress(mclsAppSettings);
            if (!ZallaFen.ScreenHandler.IsFormOpen(lform))
            {
                lform.Show();
            }
            ZallaFen.ScreenHandler.BringOpenFormToFront(lform);
        }
        private void ShowKeyNumbersForm()
        {
            // lstKeyNumberTables is handed to the dialog and read back after ShowDialog returns,
            // so whatever the dialog leaves in TablesList is passed in again on the next call.
            frmKeyNumbers lform = new frmKeyNumbers(mclsAppSettings);
            lform.TablesList = lstKeyNumberTables;
            lform.ShowDialog();
            lstKeyNumberTables = lform.TablesList;
        }
    }
}
