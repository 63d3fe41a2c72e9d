/*
 * Builds and maintains the main window's navigation: a navigation bar whose groups and items are
 * created at run time according to the user's permissions, and bar menu items that are shown or
 * hidden by matching their caption text. SetupNavBar picks the view through ChangeNavBarView and
 * adds each entry through InstallNavBarItem. InstallNavBarItem takes the small and large images
 * from imageList16 and imageList32 with one shared index and wires every item to the same click
 * handler. The other methods open further windows, per-user bar layout, image export and a
 * remote-maintenance helper. Some windows are modal and disposed afterwards, others modeless and
 * kept to one instance through ScreenHandler, and several open only after a DemoLicenceHandler
 * check. All methods read the shared mclsAppSettings and report failures through its ExHandler
 * instead of throwing.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ServiceProcess;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using DevExpress.Data;
using DevExpress.Skins;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraNavBar;
using DevExpress.XtraNavBar.ViewInfo;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraSpellChecker;
using DevExpress.XtraScheduler;
using DevExpress.XtraTreeList;
using DevExpress.XtraWizard;
using DevExpress.XtraVerticalGrid;
using ZallaFen;
using SDDateTimePicker = ZallaFen.DateTimePicker;
using SDSelectResult = ZallaFen.Select.SelectResult;




using SDZugFerdDevEx;

namespace ZenlaVik
{
    public partial class frmMain    :   XtraForm
    {
        /// <summary>
        /// Shows or hides the first link on the main bar whose item caption equals BarItemName
        /// exactly, using the ordinal, case-sensitive comparison of string.Equals. If no caption
        /// matches, nothing changes, but SetProgress still runs. Any exception, for instance from a
        /// link whose item or caption is null, goes to ExHandler.ShowException and the method
        /// returns without rethrowing.
        /// </summary>
        private void SetBarMainItemVisible(string BarItemName, Boolean bvisible)
        {
            try
            {
                DevExpress.XtraBars.BarItemVisibility visible;

                // true maps to Always and false to Never; no other BarItemVisibility state is ever
                // produced here.
                if (bvisible)
                {
                    visible = BarItemVisibility.Always;
                }
                else
                {
                    visible = BarItemVisibility.Never;
                }

                // Matching is by caption text, not by item name, so a caption changed in the
                // designer or at run time no longer matches callers that pass the old text.
                foreach (LinkPersistInfo lnk in barMain.LinksPersistInfo)
                {
                    if (lnk.Item.Caption.Equals(BarItemName))
                    {
                        lnk.Item.Visibility = visible;
                        // Stops at the first hit, so if two links share a caption only the earlier
                        // one in LinksPersistInfo is changed.
                        break;
                    }
                }
                SetProgress();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
                return;
            }
        }

        /// <summary>
        /// Same caption search as SetBarMainItemVisible, but over the links of one sub menu instead
        /// of the main bar. SetupFullTextSearch passes a menu item's own Caption property, which
        /// keeps the lookup in step with whatever text that item currently carries.
        /// </summary>
        private void SetBarItemVisible(DevExpress.XtraBars.BarSubItem BarItemGroup, string BarItemName, Boolean bvisible)
        {
            try
            {
                DevExpress.XtraBars.BarItemVisibility visible;

                if (bvisible)
                {
                    visible = BarItemVisibility.Always;
                }
                else
                {
                    visible = BarItemVisibility.Never;
                }

                // The cast reaches LinksPersistInfo through the container base type; only the
                // links directly inside this sub menu are walked, and the search does not descend
                // into nested sub menus.
                foreach (LinkPersistInfo lnk in ((DevExpress.XtraBars.BarLinkContainerItem)BarItemGroup).LinksPersistInfo)
                {

                    if (lnk.Item.Caption.Equals(BarItemName))
                    {
                        lnk.Item.Visibility = visible;
                        break;
                    }
                }
                // SetProgress runs after every call, so a caller toggling several items, as
                // SetupFullTextSearch does, triggers it once per item.
                SetProgress();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
                return;
            }
        }

        /// <summary>
        /// Opens the template processing dialog modally, but only when DemoLicenceHandler accepts
        /// the feature key; otherwise it returns without showing anything. The using block disposes
        /// the dialog as soon as ShowDialog returns.
        /// </summary>
        private void ShowTemplatesProcessForm()
        {
            try
            {
                if (!mclsAppSettings.DemoLicenceHandler("Dokumentvorlagen"))
                {
                    return;
                }
                using (frmDocs_TemplateProcess frmDocsTempl = new frmDocs_TemplateProcess(mclsAppSettings))
                {
                    frmDocsTempl.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
                return;
            }
        }

        /// <summary>
        /// Keeps at most one sales administration window. ScreenHandler is asked about the literal
        /// "frmAdministrationSales", and if a window is already open it is brought to the front
        /// instead of creating a second one. The new form is shown modeless, so this method returns
        /// at once and does not dispose it.
        /// </summary>
        private void ShowSalesAdministration()
        {
            try
            {

                // The lookup key is a literal string, so it has to be kept in step with how
                // ScreenHandler identifies this form if the form class is renamed.
                if (!ScreenHandler.IsFormOpen("frmAdministrationSales"))
                {
                    frmAdministrationSales frmAdminSale = new frmAdministrationSales(mclsAppSettings);
                    frmAdminSale.Show();
                }
                else
                {
                    ScreenHandler.BringOpenFormToFront("frmAdministrationSales");
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
                return;
            }
        }

        /// <summary>
        /// Same single-instance pattern as ShowSalesAdministration, keyed on the literal
        /// "frmAdministrationPurchase".
        /// </summary>
        private void ShowPurchaseAdministration()
        {
            try
            {

                if (!ScreenHandler.IsFormOpen("frmAdministrationPurchase"))
                {
                    frmAdministrationPurchase frmAdminPurchase = new frmAdministrationPurchase(mclsAppSettings);
                    frmAdminPurchase.Show();
                }
                else
                {
                    ScreenHandler.BringOpenFormToFront("frmAdministrationPurchase");
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
                return;
            }
        }

        /// <summary>
        /// Launches the remote-maintenance executable stored in the Layout folder under AppPath. A
        /// process already running under the checked image name is first asked to close through
        /// RoutinesWin32.CloseProcess. The existence check is then repeated, and if the process is
        /// still there the user is told to end it manually and nothing is started.
        /// </summary>
        private void StartTeamViewer(bool boldVersion)
        {
            try
            {
                if (RoutinesWin32.ProcessExist("TeamViewer.exe"))
                {
                    RoutinesWin32.CloseProcess("TeamViewer.exe", false, 10000);
                }
                // This second check covers a close request that did not end the process; the early
                // return keeps the helper from being started while the old process still runs.
                if (RoutinesWin32.ProcessExist("TeamViewer.exe"))
                {
                    mclsAppSettings.DisplayMessage("Bitte beenden Sie den laufenden Teamviewer manuell." + Environment.NewLine + "Fernwartung kann sonst nicht gestartet werden!");
                    return;
                }
                // Both candidate files sit in the Layout subfolder of AppPath; boldVersion only
                // swaps the file name, and neither path is checked for existence before
                // ExecProgram runs.
                string sTeamViewerInstaller = ZallaFen.Routines.AddSlashToPath(AppSettings.AppPath, true) + "Layout\\Fernwartung.exe";
                if (boldVersion)
                {
                    sTeamViewerInstaller = ZallaFen.Routines.AddSlashToPath(AppSettings.AppPath, true) + "Layout\\Fernwartung_alt.exe";
                }

                // Started with an empty argument string; any failure ends in ShowException, since
                // the method has no return value to report it.
                RoutinesWin32.ExecProgram(sTeamViewerInstaller, "", false);
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Writes every image of imageList16 and imageList32 into a separate subfolder of a fixed
        /// output folder, one file per image. File names are the 1-based index padded to four
        /// digits, so index 0 becomes 0001.png and index 41 becomes 0042.png. Subtracting one from
        /// a file number gives the index that InstallNavBarItem and the group setup pass to the
        /// image lists.
        /// </summary>
        private void ExportImageLists()
        {
            try
            {
                string OutFolder = "D:\\ZenlaVikExport\\";
                // Directory.CreateDirectory also creates missing parent folders and does nothing
                // if the folder already exists, so repeated exports need no cleanup step.
                Directory.CreateDirectory(OutFolder + "ImageList16");
                for (int i = 0; i < imageList16.Images.Count; i++)
                {
                    imageList16.Images[i].Save(OutFolder + "ImageList16\\" + (i + 1).ToString("0000") + ".png");
                }
                Directory.CreateDirectory(OutFolder + "ImageList32");
                for (int i = 0; i < imageList32.Images.Count; i++)
                {
                    imageList32.Images[i].Save(OutFolder + "ImageList32\\" + (i + 1).ToString("0000") + ".png");
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Restores the bar manager layout from a per-user XML file whose name combines the form's
        /// Name and the user id. For example, frmMain with user id 12 gives
        /// Layout\frmMain_12_MainBar.xml under AppPath. When the file is missing the designer
        /// layout stays as it is, and a file that cannot be restored is reported through
        /// ShowException rather than thrown.
        /// </summary>
        private void LoadBarLayoutFromXml()
        {
            try
            {
                string sPath = ZallaFen.Routines.AddSlashToPath(AppSettings.AppPath, true)
                                         + "Layout\\" + this.Name + "_" +  mclsAppSettings.UserId + "_MainBar.xml";
                if (File.Exists(sPath))
                {
                    barManager1.RestoreLayoutFromXml(sPath);
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Rebuilds the navigation bar from scratch for the current user. Each group and item is
        /// added only if the user is admin or has the matching MENU permission, except the Office
        /// group, which is always built, and four of its items that are added unconditionally. A
        /// group is added before its items are checked, so a permitted group whose items are all
        /// denied still appears, empty. Failures go to HandleException, unlike the ShowException
        /// used by most other methods here.
        /// </summary>
        private void SetupNavBar(string sLayout)
        {
            try
            {
                // Both collections are cleared because InstallNavBarItem adds each item to the
                // control's Items and only links it into a group; clearing groups alone would let
                // items pile up on every repeated call.
                navBarMain.Items.Clear();
                navBarMain.Groups.Clear();

                // The view is switched while the control is empty, so every group built below is
                // created under the chosen layout.
                ChangeNavBarView(sLayout);

                NavBarGroup grpNav;
                // font is shared by the groups and created lazily by the first group that assigns
                // it; fontItem is passed by ref to InstallNavBarItem, which applies it only when
                // it is not null.
                Font font = null, fontItem = null;

                // Master data group; it turns UseFont on but is not given the shared font, so it
                // keeps its own appearance font.
                if (mclsAppSettings.UserIsAdmin || mclsAppSettings.UserHasPermission("MENU", "mnuDatas"))
                {
                    grpNav = new NavBarGroup();
                    grpNav.Caption = "Stammdaten";
                    // Group images come from imageList32 by index, while each item passes one
                    // index that InstallNavBarItem looks up in both image lists.
                    grpNav.LargeImage = SDImages.ImageLoader.GetImageFromList(imageList32, 5);
                    grpNav.GroupStyle = NavBarGroupStyle.SmallIconsText;
                    grpNav.Appearance.Options.UseTextOptions = true;
                    grpNav.Appearance.Options.UseFont = true;
                    grpNav.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
                    navBarMain.Groups.Add(grpNav);

                    if (mclsAppSettings.UserIsAdmin || mclsAppSettings.UserHasPermission("MENU", "mnuDatas_Adress"))
                    {
                        InstallNavBarItem(navBarMain, grpNav, "Adressen", 17, ref fontItem);
                    }
                    if (mclsAppSettings.UserIsAdmin || mclsAppSettings.UserHasPermission("MENU", "mnuDatas_Articles"))
                    {
                        InstallNavBarItem(navBarMain, grpNav, "Artikel", 64, ref fontItem);
                    }
                    if (mclsAppSettings.UserIsAdmin || mclsAppSettings.UserHasPermission("MENU", "mnuDatas_Cars"))
                    {
                        InstallNavBarItem(navBarMain, grpNav, "Fahrzeuge", 112, ref fontItem);
                    }
                    if (mclsAppSettings.UserIsAdmin || mclsAppSettings.UserHasPermission("MENU", "mnuDatas_Instruments"))
                    {
                        InstallNavBarItem(navBarMain, grpNav, "Geräte", 77, ref fontItem);
                    }
                    if (mclsAppSettings.UserIsAdmin || mclsAppSettings.UserHasPermission("MENU", "mnuDatas_Employees"))
                    {
                        InstallNavBarItem(navBarMain, grpNav, "Mitarbeiter", 59, ref fontItem);
                    }
                    if (mclsAppSettings.UserIsAdmin || mclsAppSettings.UserHasPermission("MENU", "mnuDatas_Rooms"))
                    {
                        InstallNavBarItem(navBarMain, grpNav, "Räume", 110, ref fontItem);
                    }
                    if (mclsAppSettings.UserIsAdmin || mclsAppSettings.UserHasPermission("MENU", "mnuDatas_Objects"))
                    {
                        // This caption comes from configuration, so its text can differ between
                        // installations, while the printing group below uses a fixed caption for
                        // the same image.
                        InstallNavBarItem(navBarMain, grpNav, mclsAppSettings.IniValues.ObjectsMenueCaption, 65, ref fontItem);
                    }
                    if (mclsAppSettings.UserIsAdmin || mclsAppSettings.UserHasPermission("MENU", "mnuDatas_Assemblies"))
                    {
                        InstallNavBarItem(navBarMain, grpNav, "Stücklisten", 78, ref fontItem);
                    }
                    if (mclsAppSettings.UserIsAdmin || mclsAppSettings.UserHasPermission("MENU", "mnuDatas_Specifications"))
                    {
                        InstallNavBarItem(navBarMain, grpNav, "Leistungen", 116, ref fontItem);
                    }
                    if (mclsAppSettings.UserIsAdmin || mclsAppSettings.UserHasPermission("MENU", "mnuDatas_PrivacyRelations"))
                    {
                        InstallNavBarItem(navBarMain, grpNav, "Verfahrensverzeichnis", 120, ref fontItem);
                    }
                 }

                if (mclsAppSettings.UserIsAdmin || mclsAppSettings.UserHasPermission("MENU", "mnuSale"))
                {
                    grpNav = new NavBarGroup();
                    grpNav.Caption = "Verkauf";
                    grpNav.LargeImage = SDImages.ImageLoader.GetImageFromList(imageList32, 37);
                    grpNav.GroupStyle = NavBarGroupStyle.SmallIconsText;
                    grpNav.Appearance.Options.UseTextOptions = true;
                    grpNav.Appearance.Options.UseFont = true;
                    // Whichever group reaches this check first builds the shared font from its
                    // current appearance font and the default WinForms font name; later groups
                    // reuse that same instance.
                    if (font == null)
                    {
                        font = ZallaFen.FontHelper.GetFontFromFont(grpNav.Appearance.Font, GlobalSettings.WinFormsDefaultFontName);;
                    }
                    grpNav.Appearance.Font = font;
                    grpNav.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
                    navBarMain.Groups.Add(grpNav);

                    if (mclsAppSettings.UserIsAdmin || mclsAppSettings.UserHasPermission("MENU", "mnuSale_Central"))
                    {
                        InstallNavBarItem(navBarMain, grpNav, "Verwaltung VK", 4, ref fontItem);
                    }
                    if (mclsAppSettings.UserIsAdmin || mclsAppSettings.UserHasPermission("MENU", "mnuSale_WorkingTimes"))
                    {
                        InstallNavBarItem(navBarMain, grpNav, "Arbeitszeiten", 55, ref fontItem);
                    }
                    if (mclsAppSettings.UserIsAdmin || mclsAppSettings.UserHasPermission("MENU", "mnuSale_Calc"))
                    {
                        InstallNavBarItem(navBarMain, grpNav, "Aufmass", 68, ref fontItem);
                    }
                    // These two items depend on the visibility of the matching bar menu items
                    // rather than on a permission, so that visibility has to be set before
                    // SetupNavBar runs; the mobile time entry also requires the module flag.
                    if (mnuSale_DriverLog.Visibility == BarItemVisibility.Always)
                    {
                        InstallNavBarItem(navBarMain, grpNav, "Fahrtenbuch", 104, ref fontItem);
                    }
                    if (mnuSale_PocketTime.Visibility == BarItemVisibility.Always && mclsAppSettings.IsPocketPCTimeModuleInstalled)
                    {
                        InstallNavBarItem(navBarMain, grpNav, "mobile Zeiterfassung", 42, ref fontItem);
                    }
                    // Module-dependent items need both the permission, or admin, and the
                    // installed-module flag; an admin does not see them when the module is
                    // missing.
                    if ((mclsAppSettings.UserIsAdmin || mclsAppSettings.UserHasPermission("MENU", "mnuSale_InstrumentsBooking")) && mclsAppSettings.IsInstrumentsModuleInstalled)
                    {
                        InstallNavBarItem(navBarMain, grpNav, "Geräteverleih", 108, ref fontItem);
                    }
                    if ((mclsAppSettings.UserIsAdmin || mclsAppSettings.UserHasPermission("MENU", "mnuSale_RoomsBooking")) && mclsAppSettings.IsRoomsModuleInstalled)
                    {
                        InstallNavBarItem(navBarMain, grpNav, "Raumverwaltung", 111, ref fontItem);
                    }
                    if ((mclsAppSettings.UserIsAdmin || mclsAppSettings.UserHasPermission("MENU", "mnuSale_CashSale")) && mclsAppSettings.IsCashSaleModulInstalled)
                    {
                        InstallNavBarItem(navBarMain, grpNav, "Kassa", 12, ref fontItem);
                    }
                    if ((mclsAppSettings.UserIsAdmin || mclsAppSettings.UserHasPermission("MENU", "mnuSale_PrivacyRequest")) && mclsAppSettings.IsPrivacyModulInstalled)
                    {
                        InstallNavBarItem(navBarMain, grpNav, "Auskunftsanfragen", 31, ref fontItem);
                    }                
                    if ((mclsAppSettings.UserIsAdmin || mclsAppSettings.UserHasPermission("MENU", "mnuSale_Complaint")) && mclsAppSettings.IsComplaintModulInstalled)
                    {
                        InstallNavBarItem(navBarMain, grpNav, "Reklamationen", 100, ref fontItem);
                    }
                }

                if (mclsAppSettings.UserIsAdmin || mclsAppSettings.UserHasPermission("MENU", "mnuPurchase"))
                {
                    grpNav = new NavBarGroup();
                    grpNav.Caption = "Einkauf";
                    // The null check covers runs where the sales group was skipped for lack of
                    // permission, so the purchase group or a later one creates the font instead.
                    if (font == null)
                    {
                        font = ZallaFen.FontHelper.GetFontFromFont(grpNav.Appearance.Font, GlobalSettings.WinFormsDefaultFontName);;
                    }
                    grpNav.Appearance.Font = font;
                    grpNav.Appearance.Options.UseFont = true;
                    grpNav.LargeImage = SDImages.ImageLoader.GetImageFromList(imageList32, 53);
                    grpNav.GroupStyle = NavBarGroupStyle.SmallIconsText;
                    grpNav.Appearance.Options.UseTextOptions = true;
                    grpNav.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
                    navBarMain.Groups.Add(grpNav);

                    if (mclsAppSettings.UserIsAdmin || mclsAppSettings.UserHasPermission("MENU", "mnuPurchase_Central"))
                    {
                        InstallNavBarItem(navBarMain, grpNav, "Verwaltung EK", 4, ref fontItem);
                    }
                }
                  
                if (mclsAppSettings.UserIsAdmin || mclsAppSettings.UserHasPermission("MENU", "mnuManufacturing"))
                {
                    grpNav = new NavBarGroup();
                    grpNav.Caption = "Fertigung";
                    if (font == null)
                    {
                        font = ZallaFen.FontHelper.GetFontFromFont(grpNav.Appearance.Font, GlobalSettings.WinFormsDefaultFontName);;
                    }
                    grpNav.Appearance.Font = font;
                    grpNav.Appearance.Options.UseFont = true;
                    grpNav.LargeImage = SDImages.ImageLoader.GetImageFromList(imageList32, 26);
                    grpNav.GroupStyle = NavBarGroupStyle.SmallIconsText;
                    grpNav.Appearance.Options.UseTextOptions = true;
                    grpNav.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
                    navBarMain.Groups.Add(grpNav);

                    if (mclsAppSettings.UserIsAdmin || mclsAppSettings.UserHasPermission("MENU", "mnuManufacturing_Order"))
                    {
                        InstallNavBarItem(navBarMain, grpNav, "Fertigungsauftrag", 33, ref fontItem);
                    }

                    if (mclsAppSettings.UserIsAdmin || mclsAppSettings.UserHasPermission("MENU", "mnuManufacturing_CalcOrder"))
                    {
                        InstallNavBarItem(navBarMain, grpNav, "Fertigungsstückliste", 68, ref fontItem);
                    }
                    if (mclsAppSettings.UserIsAdmin || mclsAppSettings.UserHasPermission("MENU", "mnuManufacturing_CalcArticle"))
                    {
                        InstallNavBarItem(navBarMain, grpNav, "Stücklistenkalkulation", 7, ref fontItem);
                    }
                }

                // The printing group reuses the captions Adressen and Artikel and several image
                // indexes from other groups; only the group a link sits in tells those entries
                // apart.
                if (mclsAppSettings.UserIsAdmin || mclsAppSettings.UserHasPermission("MENU", "mnuPrinting"))
                {
                    grpNav = new NavBarGroup();
                    grpNav.Caption = "Listendruck";
                    if (font == null)
                    {
                        font = ZallaFen.FontHelper.GetFontFromFont(grpNav.Appearance.Font, GlobalSettings.WinFormsDefaultFontName);;
                    }
                    grpNav.Appearance.Font = font;
                    grpNav.Appearance.Options.UseFont = true;
                    grpNav.LargeImage = SDImages.ImageLoader.GetImageFromList(imageList32, 45);
                    grpNav.GroupStyle = NavBarGroupStyle.SmallIconsText; ;
                    grpNav.Appearance.Options.UseTextOptions = true;
                    grpNav.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
                    navBarMain.Groups.Add(grpNav);

                    if (mclsAppSettings.UserIsAdmin || mclsAppSettings.UserHasPermission("MENU", "mnuPrinting_Adress"))
                    {
                        InstallNavBarItem(navBarMain, grpNav, "Adressen", 17, ref fontItem);
                    }
                    if (mclsAppSettings.UserIsAdmin || mclsAppSettings.UserHasPermission("MENU", "mnuPrinting_Article"))
                    {
                        InstallNavBarItem(navBarMain, grpNav, "Artikel", 64, ref fontItem);
                    }
                    if (mclsAppSettings.UserIsAdmin || mclsAppSettings.UserHasPermission("MENU", "mnuPrinting_Objects"))
                    {
                        InstallNavBarItem(navBarMain, grpNav, "Objekte/Anlagen", 65, ref fontItem);
                    }
                    if (mclsAppSettings.UserIsAdmin || mclsAppSettings.UserHasPermission("MENU", "mnuPrinting_Privacy"))
                    {
                        InstallNavBarItem(navBarMain, grpNav, "Verfahrensabfrage", 120, ref fontItem);
                    }
                    if (mclsAppSettings.UserIsAdmin || mclsAppSettings.UserHasPermission("MENU", "mnuPrinting_Analysis"))
                    {
                        InstallNavBarItem(navBarMain, grpNav, "Auswertungen", 14, ref fontItem);
                    }
                    if (mclsAppSettings.UserIsAdmin || mclsAppSettings.UserHasPermission("MENU", "mnuPrinting_DetailAnalysis"))
                    {
                        InstallNavBarItem(navBarMain, grpNav, "Journale", 6, ref fontItem);
                    }
                    if (mclsAppSettings.UserIsAdmin || mclsAppSettings.UserHasPermission("MENU", "mnuPrinting_Sales"))
                    {
                        InstallNavBarItem(navBarMain, grpNav, "Umsätze (Adressen)", 47, ref fontItem);
                    }
                    if (mclsAppSettings.UserIsAdmin || mclsAppSettings.UserHasPermission("MENU", "mnuPrinting_SalesArticles"))
                    {
                        InstallNavBarItem(navBarMain, grpNav, "Umsätze (Artikel)", 47, ref fontItem);
                    }
                    if (mclsAppSettings.UserIsAdmin || mclsAppSettings.UserHasPermission("MENU", "mnuPrinting_CashBox"))
                    {
                        InstallNavBarItem(navBarMain, grpNav, "Kassa Umsatz", 12, ref fontItem);
                    }
                    if (mclsAppSettings.UserIsAdmin || mclsAppSettings.UserHasPermission("MENU", "mnuPrinting_CashBox_Articles"))
                    {
                        InstallNavBarItem(navBarMain, grpNav, "Kassa Umsatz (Artikel)", 12, ref fontItem);
                    }
                }
                // Office group, built for every user with no MENU permission check of its own.
                grpNav = new NavBarGroup();
                grpNav.Caption = "Office";
                if (font == null)
                {
                    font = ZallaFen.FontHelper.GetFontFromFont(grpNav.Appearance.Font, GlobalSettings.WinFormsDefaultFontName);;
                }
                grpNav.Appearance.Font = font;
                grpNav.Appearance.Options.UseFont = true;
                grpNav.LargeImage = SDImages.ImageLoader.GetImageFromList(imageList32, 39);
                grpNav.GroupStyle = NavBarGroupStyle.SmallIconsText;
                grpNav.Appearance.Options.UseTextOptions = true;
                grpNav.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
                navBarMain.Groups.Add(grpNav);

                // Only the three mail and letter entries are permission-checked inside this group.
                if (mclsAppSettings.UserIsAdmin || mclsAppSettings.UserHasPermission("MENU", "mnuCorrespondence_Letter"))
                {
                    InstallNavBarItem(navBarMain, grpNav, "Brief", 70, ref fontItem);
                }
                if (mclsAppSettings.UserIsAdmin || mclsAppSettings.UserHasPermission("MENU", "mnuCorrespondence_EMail"))
                {
                    InstallNavBarItem(navBarMain, grpNav, "Ausgangsmail", 61, ref fontItem);
                }
                if (mclsAppSettings.UserIsAdmin || mclsAppSettings.UserHasPermission("MENU", "mnuCorrespondence_EMailIn"))
                {
                    InstallNavBarItem(navBarMain, grpNav, "Eingangsmail", 61, ref fontItem);
                }
                // The appointment and today entries are added for every user.
                InstallNavBarItem(navBarMain, grpNav, "Termine", 2, ref fontItem);
                InstallNavBarItem(navBarMain, grpNav, "Heute", 8, ref fontItem);

                // Both flags are fixed to true, so the personal settings and Outlook entries are
                // always present.
                bool bshowPrivateSettings = true;
                if (bshowPrivateSettings)
                {
                    InstallNavBarItem(navBarMain, grpNav, "Persönliche Einstellungen", 74, ref fontItem);
                }
                bool bshowOutlook = true;
                if (bshowOutlook)
                {
                    InstallNavBarItem(navBarMain, grpNav, "Outlook", 114, ref fontItem);
                }
                navBarMain.Resize += new EventHandler(navBarMain_Resize);

                // Runs last, after every group exists, so the start group from
                // IniValues.NavBarStartingGroup can refer to any of them, including Office.
                navBarMain.ActiveGroup = navBarMain.Groups[mclsAppSettings.IniValues.NavBarStartingGroup];
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.HandleException(ex);
                return;
            }
        }

        /// <summary>
        /// Creates one nav bar item, registers it in the control's Items and links it into the
        /// group; the group holds only a link to an item owned by the control. The same ImageIndex
        /// selects the small image from imageList16 and the large one from imageList32, so the two
        /// lists must keep the same order. Errors are only logged, so one failing item leaves the
        /// rest of the menu intact.
        /// </summary>
        private void InstallNavBarItem(NavBarControl ctlX, NavBarGroup grp, string Caption, int ImageIndex, ref Font itemFont)
        {
            try
            {
                NavBarItem item = new NavBarItem();
                item.Caption = Caption;
                item.SmallImage = SDImages.ImageLoader.GetImageFromList(imageList16, ImageIndex);
                item.LargeImage = SDImages.ImageLoader.GetImageFromList(imageList32, ImageIndex);
                // Every item shares NavBar_item_LinkClicked; apart from the images, the caption is
                // the only distinguishing value set on the item here.
                item.LinkClicked += new NavBarLinkEventHandler(NavBar_item_LinkClicked);
                ctlX.Items.Add(item);
                grp.ItemLinks.Add(item);

                // When a font is given, it is applied to the normal, disabled, hot-tracked and
                // pressed appearances alike, so the text keeps one font whatever state the item is
                // in.
                if (itemFont != null)
                {
                    item.Appearance.Font = itemFont;
                    item.AppearanceDisabled.Font = itemFont;
                    item.AppearanceHotTracked.Font = itemFont;
                    item.AppearancePressed.Font = itemFont;
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.LogOnly);
            }
        }

        /// <summary>
        /// Maps a layout name to a DevExpress view registrator. Matching is exact and
        /// case-sensitive, and any other value, including null or an empty string, falls through to
        /// the skinned navigation pane view.
        /// </summary>
        private void ChangeNavBarView(string sLayout)
        {
            try
            {
                switch (sLayout)
                {
                    case "Base":
                        navBarMain.View = new BaseViewInfoRegistrator();
                        break;
                    case "AdvExplorer":
                        navBarMain.View = new AdvExplorerBarViewInfoRegistrator();
                        break;
                    case "NavigationPane":
                        navBarMain.View = new NavigationPaneViewInfoRegistrator();
                        break;
                    case "SkinExplorer":
                        navBarMain.View = new SkinExplorerBarViewInfoRegistrator();
                        break;
                    case "XPExplorer":
                        navBarMain.View = new XPExplorerBarViewInfoRegistrator();
                        break;
                    case "XP2":
                        navBarMain.View = new XP2ViewInfoRegistrator();
                        break;
                    default:
                        navBarMain.View = new SkinNavigationPaneViewInfoRegistrator();
                        break;
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Makes the nav bar visible exactly when mnuNavigation is checked; it reads the check
        /// state, so it has to run after the menu item has been toggled.
        /// </summary>
        private void SwitchNavBarVisibility()
        {
            try
            {
                if (mnuNavigation.Checked)
                {
                    navBarMain.Visible = true;
                }
                else
                {
                    navBarMain.Visible = false;
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Opens the document management window modeless after the demo licence check. There is no
        /// open-form check, so each call creates another window; its settings are built by
        /// AppRoutines.GetDMSSettings from mclsAppSettings.
        /// </summary>
        private void ShowDMSForm()
        {
            try
            {
                if (!mclsAppSettings.DemoLicenceHandler("Dokumentenmanagement"))
                {
                    return;
                }

                FENTEVO.frmDMSMain frmDMS = new FENTEVO.frmDMSMain(AppRoutines.GetDMSSettings(mclsAppSettings));
                frmDMS.Show();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
                return;
            }
        }

        /// <summary>
        /// Licence check first, then a modal dialog that the using block disposes once it closes.
        /// </summary>
        private void ShowCRMForm()
        {
            try
            {
                if (!mclsAppSettings.DemoLicenceHandler("CRM"))
                {
                    return;
                }
                using (frmSalesInfo frmSalesInformations = new frmSalesInfo(mclsAppSettings))
                 {
                    frmSalesInformations.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
                return;
            }
        }

        /// <summary>
        /// Opens a new complaint window modeless on each call once the licence check passes; the
        /// form is not disposed here.
        /// </summary>
        private void ShowComplaintForm()
        {
            try
            {
                if (!mclsAppSettings.DemoLicenceHandler("Reklamation"))
                {
                    return;
                }

                frmComplaint frmActiveComplaint = new frmComplaint(mclsAppSettings);
                frmActiveComplaint.Show();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
                return;
            }
        }

        /// <summary>
        /// Controls three menu entries for full-text search and DMS. All three are hidden first, so
        /// on any database other than SQL Server 2005 or 2008 they stay hidden. On those two,
        /// search and DMS appear only when the ini key SQLFullTextCatalog_Attachments has a
        /// non-empty value. The index restore entry then appears directly on 2008, and on 2005 only
        /// when at least one of the two catalog procedures exists in the dbo schema.
        /// </summary>
        private void SetupFullTextSearch()
        {
            try
            {
                // bvisible starts false, so the first three calls reset the entries before the
                // database-specific checks decide.
                bool bvisible = false;
                SetBarItemVisible(mnuDatas, mnuDatas_FullTextSearch.Caption, bvisible);
                SetBarItemVisible(mnuDatas, mnuDatas_DMS.Caption, bvisible);

                SetBarItemVisible(mnuHelp, mnuHelp_Restore_Index.Caption, bvisible);

                if (mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.SqlServer2005
                    || mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.SqlServer2008)
                {
                    // The empty default means a missing key is treated like an empty one, and the
                    // entries stay hidden.
                    if (mclsAppSettings.IniFileHandler.GetValue("SQLFullTextCatalog_Attachments", "").ToString() != "")
                    {
                        bvisible = true;
                    }
                    SetBarItemVisible(mnuDatas, mnuDatas_FullTextSearch.Caption, bvisible);
                    SetBarItemVisible(mnuDatas, mnuDatas_DMS.Caption, bvisible);

                    if (bvisible)
                    {
                        if (mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.SqlServer2005)
                        {
                            // Counts routines in dbo whose name matches either procedure; a result
                            // of 1 or 2 is enough to show the restore entry.
                            string sql = "SELECT COUNT(*) " +
                                         "FROM INFORMATION_SCHEMA.ROUTINES " +
                                         "WHERE ROUTINE_SCHEMA = 'dbo' " +
                                         "AND (ROUTINE_NAME = 'prc_SQLFullTextCatalog_Attachments_Plan' " +
                                            "OR ROUTINE_NAME = 'prc_SQLFullTextCatalog_Attachments')";

                            // Runs on the shared application connection, which ADO.NET requires to
                            // be open for ExecuteScalar; the scalar goes through DataHandler.CInt
                            // before the comparison.
                            IDbCommand cmd = mclsAppSettings.Connection.CreateCommand();
                            cmd.CommandText = sql;
                            if (DataHandler.CInt(cmd.ExecuteScalar()) > 0)
                            {
                                SetBarItemVisible(mnuHelp, mnuHelp_Restore_Index.Caption, true);
                            }
                        }
                        // On 2008 no procedure check is made; reaching this point already means
                        // the ini key was set.
                        if (mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.SqlServer2008)
                        {
                            SetBarItemVisible(mnuHelp, mnuHelp_Restore_Index.Caption, true);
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
        /// Refills the open-forms context menu. It is cleared first so no stale entries remain, and
        /// when IniValues.ShowFormsInTaskbar is set the menu is left empty.
        /// </summary>
        private void ListOpenForms()
        {
            try
            {
                cmnuOpenForms.Items.Clear();

                if (mclsAppSettings.IniValues.ShowFormsInTaskbar)
                {
                    return;
                }

                for (int i = 0; i < Application.OpenForms.Count; i++)
                {
                    // Skips the main form itself and any form without a Name; every other open
                    // form gets one entry whose Name and Text are copied from the form, and all
                    // entries share ToolStripMenuItem_Click.
                    if (Application.OpenForms[i].Name != this.Name && !string.IsNullOrEmpty(Application.OpenForms[i].Name))
                    {
                        ToolStripMenuItem lst = new ToolStripMenuItem();
                        lst.Name = Application.OpenForms[i].Name;
                        lst.Text = Application.OpenForms[i].Text;
                        lst.Click += new EventHandler(ToolStripMenuItem_Click);
                        cmnuOpenForms.Items.Add(lst);
                    }

                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
    }
}
