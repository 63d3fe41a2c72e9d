/*
 * Setup menu handlers of the main form: switching company and user, program settings, master
 * tables and launching helper executables. Many settings pages share frmSetupAll, which is opened
 * through FormDisplay with a fixed title and a section key such as "Article", "eMail" or
 * "Currency". External tools are started from AppSettings.AppPath with RoutinesWin32.ExecProgram.
 * Several handlers reuse an open window: they ask ScreenHandler whether the form is already open
 * and bring it to the front, and otherwise they show the new instance. Many of these handlers sit
 * in try blocks that pass exceptions to the shared handler.
 */
using System;

using DevExpress.XtraBars;

using BelmeTo;

using ZallaFen;

namespace ZenlaVik
{
    public partial class frmMain : DevExpress.XtraEditors.XtraForm
    {
        private void mnuSetup_ChangeCompany_Click(object sender, EventArgs e)
        {
            try
            {
                // A count above one stops the switch with a message and leaves the current company
                // as it is.
                if (AppRoutines.ZenlaVikFormsCount() > 1)
                {
                    mclsAppSettings.DisplayMessage("Bitte zuerst alle offenen Fenster schließen !");
                    return;
                }
                // This overload takes two flags and three empty strings. DisplayTitle follows so
                // that the main window title is rebuilt after the company screen has been opened.
                FormDisplay("frmCompany", mnuSetup_ChangeCompany.Caption, false, true, "", "", "");
                DisplayTitle();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void mnuSetup_LayoutAdmin_ItemClick(object sender, ItemClickEventArgs e)
        {
            FormDisplay("frmLayoutAdmin", mnuSetup_LayoutAdmin.Caption);
        }

        private void mnuSetup_Permissions_Click(object sender, EventArgs e)
        {
            FormDisplay("frmPermissions", mnuSetup_Permissions.Caption);
        }

        private void mnuSetup_ArticlesOptions_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The title is a fixed string rather than the menu caption. The third argument is the
            // only value that differs between the settings entries that share frmSetupAll.
            FormDisplay("frmSetupAll", "Einstellungen", "Article");
        }

        private void mnuSetup_AdressOptions_ItemClick(object sender, ItemClickEventArgs e)
        {
            FormDisplay("frmSetupAll", "Einstellungen", "Adress");
        }

        private void mnuSetupDigitalAssistent_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The assistant is opened through an AppRoutines helper instead of FormDisplay, with
            // null as the second argument and true as the third.
            AppRoutines.ShowBelmeToFormContext(mclsAppSettings, null, true);
        }

        private void mnuSetup_SetupEMail_ItemClick(object sender, ItemClickEventArgs e)
        {
            FormDisplay("frmSetupAll", "Einstellungen", "eMail");
        }

        private void mnuSetup_SetupManufactory_ItemClick(object sender, ItemClickEventArgs e)
        {
            FormDisplay("frmSetupAll", "Einstellungen", "Manufactory");
        }

        private void mnuSetup_SetupSalesPrice_ItemClick(object sender, ItemClickEventArgs e)
        {
            FormDisplay("frmSetupAll", "Einstellungen", "SalesPrice");
        }

        private void mnuSetup_SystemInformation_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The info screen also gets a fixed title rather than a menu caption.
            FormDisplay("frmProgrammInfo", "Programm Information");
        }
       
        private void mnuSetup_SetupInventory_ItemClick(object sender, ItemClickEventArgs e)
        {
            FormDisplay("frmSetupAll", "Einstellungen", "Inventory");
        }

        private void mnuSetup_SetupCurrency_ItemClick(object sender, ItemClickEventArgs e)
        {
            FormDisplay("frmSetupAll", "Einstellungen", "Currency");
        }

        private void mnuSetup_SetupCalculation_ItemClick(object sender, ItemClickEventArgs e)
        {
            FormDisplay("frmSetupAll", "Einstellungen", "Calculation");
        }

        private void mnuSetup_SetupCashSale_ItemClick(object sender, ItemClickEventArgs e)
        {
            FormDisplay("frmSetupAll", "Einstellungen", "CashSale");
        }

        private void mnuSetup_SetupService_Objects_ItemClick(object sender, ItemClickEventArgs e)
        {
            FormDisplay("frmSetupAll", "Einstellungen", "Objects");
        }

        private void mnuSetup_ArticleTypes_ItemClick(object sender, ItemClickEventArgs e)
        {
            FormDisplay("frmArticleTypes", mnuSetup_ArticleTypes.Caption);
        }

        private void mnuSetup_ArticleMetalPricing_ItemClick(object sender, ItemClickEventArgs e)
        {
            FormDisplay("frmMetalPricing", mnuSetup_ArticleMetalPricing.Caption);
        }

        private void mnuSetup_Exit_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Close raises the main form's FormClosing event, so any handler there can still
            // cancel the exit.
            this.Close();
        }

        private void mnuSetup_Constants1_ItemClick(object sender, ItemClickEventArgs e)
        {
            // This opens the same constants screen as the data menu entry, but passes "false"
            // instead of "true".
            FormDisplay("frmConstants", mnuSetup_Constants1.Caption, "false");
        }

        private void mnuSetup_Docs_Click(object sender, EventArgs e)
        {
            FormDisplay("frmSetupDocs", mnuSetup_Docs.Caption);
        }

        private void mnuSetup_Program_Click(object sender, EventArgs e)
        {
            FormDisplay("frmSetupAll", "Einstellungen", "Setup");
        }

        private void mnuSetup_Countries_Click(object sender, EventArgs e)
        {
            FormDisplay("frmCountries", mnuSetup_Countries.Caption);
        }

        private void mnuSetup_Countries_Zip_ItemClick(object sender, ItemClickEventArgs e)
        {
            frmCountries_Zip frm = new frmCountries_Zip(mclsAppSettings);
            // The postal code dialog is shown modally, so the handler waits until it closes.
            frm.ShowDialog();
        }

        private void mnuSetup_Codes_Click(object sender, EventArgs e)
        {
            frmCodes frm = new frmCodes(mclsAppSettings);
            frm.ShowDialog();
            // This runs only after the modal codes dialog has closed, so the title is rebuilt from
            // whatever state that dialog left.
            DisplayTitle();
        }

        private void mnuSetupDef_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // The try block reports any failure to open the personal setup screen instead of
                // letting it leave the click event.
                FormDisplay("frmMySetup", "");
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void mnuSetup_ChangeUser_ItemClick(object sender, ItemClickEventArgs e)
        {
            ChangeUser();
        }

        private void mnuSetup_ChangePassword_ItemClick(object sender, ItemClickEventArgs e)
        {
            frmPassword frm = new frmPassword(mclsAppSettings);
            // The password dialog is modal, and the handler resumes once it closes.
            frm.ShowDialog();
        }

        private void mnuSetup_SetupCashSale_RKSV_ItemClick(object sender, ItemClickEventArgs e)
        {
            frmCashBox_Datas frm = new frmCashBox_Datas(mclsAppSettings);
            // The cash box data form opens modeless as a new instance on each click, so several
            // can be open at once.
            frm.Show();
        }

        private void mnuSetup_IDSSettings_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // using disposes the IDS settings dialog as soon as ShowDialog returns.
                using (frmIDS_Settings frm = new frmIDS_Settings(mclsAppSettings))
                {
                    frm.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void mnuSetup_ArticlePriceUpdate_ItemClick(object sender, ItemClickEventArgs e)
        {
            frmArticlePriceUpdate frm = new frmArticlePriceUpdate(mclsAppSettings);
            frm.Show();
        }

        private void mnuSetup_SetupVATSettings_ItemClick(object sender, ItemClickEventArgs e)
        {
            FormDisplay("frmVATSettings", mnuSetup_SetupVATSettings.Caption);
        }
        private void mnuSetup_OnlineCurrencies_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // The connection check comes first. Without a connection, a message is shown and
                // no currencies form is created.
                if (RoutinesWin32.ConnectionExists())
                {
                    frmCurrencies frm = new frmCurrencies(mclsAppSettings);
                    frm.Show();
                }
                else
                {
                    string sMessage = "Keine Internetverbindung!" + Environment.NewLine + "Daten können nicht geladen werden.";
                    mclsAppSettings.DisplayMessage(sMessage);
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void mnuSetup_FormGenerator_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // The form generator is started as a separate process from the program folder with
                // an empty argument string.
                RoutinesWin32.ExecProgram(AppSettings.AppPath + "FormGenerator.exe", "", false);
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void mnuSetup_FormDesigner_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                string programFilePath = AppSettings.AppPath + "FormDesigner.exe";
                // Quoting the program folder keeps a path that contains spaces together as one
                // AppPath= argument.
                string programArgs = RoutinesWin32.PrepareStartArgs(new System.Collections.Generic.List<string>() { "AppPath=" + AppSettings.AppPath.AddDoubleQuotes() });
                RoutinesWin32.ExecProgram(programFilePath, programArgs, false);
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void mnuSetup_SetupService_ObjectGroups_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                frmObjectsGroups frm = new frmObjectsGroups(mclsAppSettings);
                // The new instance is passed to IsFormOpen. When that returns true, the open
                // window is brought to the front and this instance is left unshown.
                if (ScreenHandler.IsFormOpen(frm))
                {
                    ScreenHandler.BringOpenFormToFront(frm);
                }
                else
                {
                    frm.Show();
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void mnuSetup_SetupService_ErrorGroups_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // This follows the same reuse pattern as the object groups entry.
                frmErrorCodes frm = new frmErrorCodes(mclsAppSettings);
                if (ScreenHandler.IsFormOpen(frm))
                {
                    ScreenHandler.BringOpenFormToFront(frm);
                }
                else
                {
                    frm.Show();
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void mnuSetup_DBTools_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // The database tools run as a separate process. A launch error is shown through
                // the exception handler.
                RoutinesWin32.ExecProgram(AppSettings.AppPath + "DbTools.exe", "", false);
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
    }
}
