/*
 * Handles the main window's events: startup setup, clicks in the navigation bar and menus that
 * open child forms, timers that run work after Load, and saving state on close. Load reads
 * mclsAppSettings.IniValues to set menu captions, item visibility and timer intervals, then starts
 * timerStart. The Tick of timerStart runs the deferred start work once, and only when the timer's
 * Tag is "StartMethod". Most handlers that open a form first ask ScreenHandler whether a form of
 * that name is already open and, if so, bring it to front instead of creating a second one.
 * Closing stops the reminder and FTP timers first and restarts them if the close is cancelled;
 * otherwise it writes settings and registry values and logs out.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.LookAndFeel;

using ZallaFen;


namespace ZenlaVik
{
    public partial class frmMain : DevExpress.XtraEditors.XtraForm
    {

        #region "EVENTS"

        /// <summary>
        /// Runs the startup steps in a fixed order inside one try block. An exception goes to
        /// ExHandler with standard handling, and every step after the failing one is skipped. For
        /// example, if loading the bar layout throws, external software, the mail timer and the
        /// later timers are never set up.
        /// </summary>
        private void frmMain_Load(object sender, System.EventArgs e)
        {
            try
            {


                SetOpticalStyle();

                DisplayTitle();

                // Both the data menu and the printing menu take the objects caption from the INI
                // file. NavBar_item_LinkClicked compares a clicked caption with this same INI
                // value in its fallback branch.
                mnuDatas_Objects.Caption = mclsAppSettings.IniValues.ObjectsMenueCaption;
                mnuPrinting_Objects.Caption = mclsAppSettings.IniValues.ObjectsMenueCaption;
                
                SetupUserRights();

                LoadBarLayoutFromXml();

                SetupExternalSoftware();

                // The Intrastat print entry is hidden only when the module flag is false;
                // otherwise the item keeps its designed visibility.
                if (mclsAppSettings.IsIntrastatModulInstalled == false)
                    mnuPrinting_Intrastat.Visibility = BarItemVisibility.Never;

                // The INI interval is in minutes and the timer interval is in milliseconds. For
                // example, 5 minutes gives 5 * 60 * 1000 = 300000. A configured value of 0 or less
                // makes iInterval not positive, so the mail status timer is never started.
                var iInterval = mclsAppSettings.IniValues.POP3_LookUp_Interval * 60 * 1000;
                if (iInterval > 0)
                {
                    timerMailstatus.Interval = iInterval;
                    timerMailstatus.Start();
                }

                // Starts the screenshot executable from the application folder only when the INI
                // flag is set and no process with that name is running, so repeated program starts
                // don't launch a second copy.
                if (mclsAppSettings.IniValues.Program_StartSDScreenShoot)
                    if (ZallaFen.RoutinesWin32.ProcessExist("SDScreenShot.exe") == false)
                        ZallaFen.RoutinesWin32.ExecProgram(AppSettings.AppPath + "SDScreenShot.exe");

                // In the demo version the codes dialog opens during Load. The menu handler is
                // called directly with this event's sender and arguments.
                if (mclsAppSettings.IsDemoversion)
                    mnuSetup_Codes_Click(sender, e);

                // timerStart moves LoadStartForm and the recurrence check to its first Tick, after
                // Load has returned and the main window can show. Its Tick stops the timer again,
                // so the start work runs once.
                timerReminder.Start();
                timerStart.Start();

                // Uses the same minutes-to-milliseconds conversion as the mail timer. The FTP
                // import timer runs only when both a positive interval and a non-empty config file
                // name are set; if either is missing, timerFTP stays stopped.
                iInterval = mclsAppSettings.IniValues.ImportFTPLookUp_Interval * 60 * 1000;
                if (iInterval > 0 && string.IsNullOrEmpty(mclsAppSettings.IniValues.ImportFTPXmlDocsConfigFile) == false)
                {
                    timerFTP.Interval = iInterval;
                    timerFTP.Start();
                }

                // Loading currencies is also moved to a timer tick instead of running inside Load,
                // and only when the INI flag asks for it at program start.
                if (mclsAppSettings.IniValues.CurrencyLoadAtProgramStart)
                    timerCurrencies.Start();

            }
            catch (System.Exception ex)
            {
                // Load reports errors through HandleException with standard handling. Most other
                // handlers in this file call ShowException instead.
                mclsAppSettings.ExHandler.HandleException(ex, ExHandler.enuExHandling.Standard);
            }
        }


        /// <summary>
        /// One click handler shared by bar items that start an external program. The item's Tag
        /// holds the program to run, converted with DataHandler.CString. When that conversion
        /// yields an empty string, the click does nothing.
        /// </summary>
        private void barItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {

            try
            {
                string sValue = DataHandler.CString(e.Item.Tag);
                if (string.IsNullOrEmpty(sValue) == false)
                {
                    ZallaFen.RoutinesWin32.ExecProgram(sValue);
                }
            }
            catch (System.Exception ex)
            {
                mclsAppSettings.ExHandler.HandleException(ex, ExHandler.enuExHandling.Standard);
            }

        }

        /// <summary>
        /// Stops the timer before doing any work so that this Tick body runs once for each Start,
        /// even though LoadStartForm and CheckRecurrences may take longer than the interval.
        /// </summary>
        private void timerStart_Tick(object sender, System.EventArgs e)
        {
            timerStart.Stop();


            // The start work runs only when the Tag converts to exactly "StartMethod". With any
            // other Tag the tick just stops the timer and does nothing else.
            if (DataHandler.CString(timerStart.Tag) == "StartMethod")
            {
                LoadStartForm();
                CheckRecurrences();
                // The spell checkers load on a separate thread, so the UI stays responsive after
                // the start form appears.
                if (mclsAppSettings.IniValues.Program_UseSpellChecking)
                    LoadSpellCheckerInBackground();
            }

        }

        /// <summary>
        /// Each call creates and starts a new Thread with default settings. Such a thread is a
        /// foreground thread, so the process keeps running until LoadSpellCheckers returns.
        /// </summary>
        private void LoadSpellCheckerInBackground()
        {
            System.Threading.Thread mLoadThread = new System.Threading.Thread(LoadSpellCheckerInBackgroundEvent);
            mLoadThread.Start();
        }

        /// <summary>
        /// Runs on the worker thread. After the spell checkers are loaded, it shows a notification.
        /// WinForms controls may only be used from the thread that created them, so when
        /// InvokeRequired is true the notification is sent to the UI thread with BeginInvoke.
        /// BeginInvoke queues the call and does not wait, so the worker thread ends right after.
        /// </summary>
        private void LoadSpellCheckerInBackgroundEvent()
        {
            
            mclsAppSettings.LoadSpellCheckers();


            String sMessage = "Rechtschreibüberprüfung " + Environment.NewLine + "vollständig geladen !";

            if (this.InvokeRequired)
                this.BeginInvoke((MethodInvoker)delegate { SDNotify.SDNotifier.Show(sMessage, SDNotify.SDNotifier.Type.Information, "Komponente geladen"); }); 
            else
                SDNotify.SDNotifier.Show(sMessage, SDNotify.SDNotifier.Type.Information, "Komponente geladen");
        }

        private void frmMain_Activated(System.Object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// After the user customizes the bars, the layout is saved to a file named after the form
        /// and the user. For example, form Name frmMain and user ID 7 give AppPath +
        /// "Layout\frmMain_7_MainBar.xml". The Layout folder sits under the application path.
        /// </summary>
        private void barManager1_EndCustomization(object sender, System.EventArgs e)
        {
            try
            {

                string sFilename = ZallaFen.Routines.AddSlashToPath(AppSettings.AppPath) + @"Layout\" + this.Name + "_" + mclsAppSettings.UserId + "_MainBar.xml";

                barManager1.SaveLayoutToXml(sFilename);

            }
            catch (Exception  ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Ignores any sender whose runtime type name is not exactly "ToolStripMenuItem", so a
        /// subclass of ToolStripMenuItem is ignored too. For a matching item, its Name is used as a
        /// form name: if that form is open, it is brought to front and the method returns.
        /// </summary>
        private void ToolStripMenuItem_Click(Object sender, System.EventArgs e)
        {

            try
            {
                if (!(sender.GetType().Name == "ToolStripMenuItem"))
                {
                    return;
                }
                ToolStripMenuItem tscMenuItem = (ToolStripMenuItem)sender;

                

                if (ScreenHandler.IsFormOpen(tscMenuItem.Name, "") == true)
                {
                    ScreenHandler.BringOpenFormToFront(tscMenuItem.Name);
                    return;
                }
            }
            catch (System.Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }

        }

        /// <summary>
        /// The open-forms context menu is rebuilt each time just before it opens, so its entries
        /// match the forms open at that moment.
        /// </summary>
        private void cmnuOpenForms_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {

            ListOpenForms();

        }

        /// <summary>
        /// Before the style submenu shows, all six check marks are cleared and only the entry that
        /// matches navBarMain's current ViewName is checked. The view "SkinNavigationPane" checks
        /// the Standard entry. A view name not listed in the switch leaves every entry unchecked.
        /// </summary>
        private void mnuNavigation_Style_Popup(object sender, System.EventArgs e)
        {
            try
            {
                string StyleName = navBarMain.View.ViewName;
                mnuNavigation_Style_Standard.Checked = false;
                mnuNavigation_Style_XP2.Checked = false;
                mnuNavigation_Style_XPExplorer.Checked = false;
                mnuNavigation_Style_SkinExplorer.Checked = false;
                mnuNavigation_Style_NavigationPane.Checked = false;
                mnuNavigation_Style_AdvExplorer.Checked = false;


                switch (StyleName)
                {
                    case "SkinNavigationPane":
                        mnuNavigation_Style_Standard.Checked = true;
                        break;
                    case "XP2View":
                        mnuNavigation_Style_XP2.Checked = true;
                        break;
                    case "XPExplorerBarView":
                        mnuNavigation_Style_XPExplorer.Checked = true;
                        break;
                    case "SkinExplorerBarView":
                        mnuNavigation_Style_SkinExplorer.Checked = true;
                        break;
                    case "NavigationPane":
                        mnuNavigation_Style_NavigationPane.Checked = true;
                        break;

                    case "AdvExplorerBarView":
                        mnuNavigation_Style_AdvExplorer.Checked = true;
                        break;
                }


            }
            catch (System.Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }

        }

        /// <summary>
        /// Chooses the action from the clicked link's caption, and for some captions also from its
        /// group's caption. boHandle records whether a case ran, so the branch after the switch
        /// runs only for captions the switch doesn't cover. A case that brings an already open form
        /// to front returns at once, which keeps one window per form name. Any exception is shown
        /// through ShowException.
        /// </summary>
        private void NavBar_item_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                string sCaption;
                string sGroupCaption;

                sCaption = e.Link.Caption;
                sGroupCaption = e.Link.Group.Caption;

                bool boHandle = false;

                switch (sCaption)
                {
                    // Adressen, Artikel and Objekte/Anlagen open their data form under the group
                    // "Stammdaten". In any other group they open frmReportsSelection with a report
                    // key such as "adress".
                    case "Adressen":
                        if (sGroupCaption.Equals("Stammdaten"))
                        {
                            if (ZallaFen.ScreenHandler.IsFormOpen("frmAdress", "") == true)
                            {
                                ZallaFen.ScreenHandler.BringOpenFormToFront("frmAdress");
                                return;
                            }

                            frmAdress mfrmAdress = new frmAdress(mclsAppSettings);
                            mfrmAdress.Show();
                        }
                        else
                            FormDisplay("frmReportsSelection", mnuPrinting_Adress.Caption, "adress");
                        boHandle = true;
                        break;
                    case "Artikel":
                        if (sGroupCaption.Equals("Stammdaten"))
                        {
                            if (ZallaFen.ScreenHandler.IsFormOpen("frmArticles", "") == true)
                            {
                                ZallaFen.ScreenHandler.BringOpenFormToFront("frmArticles");
                                return;
                            }
                            frmArticles mfrmArticles = new frmArticles(mclsAppSettings);
                            mfrmArticles.Show();
                        }
                        else
                            FormDisplay("frmReportsSelection", mnuPrinting_Article.Caption, "article");
                        boHandle = true;
                        break;
                    case "Mitarbeiter":
                        if (ZallaFen.ScreenHandler.IsFormOpen("frmEmployees", "") == true)
                        {
                            ZallaFen.ScreenHandler.BringOpenFormToFront("frmEmployees");
                            return;
                        }

                        frmEmployees mfrmEmployees = new frmEmployees(mclsAppSettings);
                        mfrmEmployees.Show();
                        boHandle = true;
                        break;

                    case "Leistungen":
                        if (ZallaFen.ScreenHandler.IsFormOpen("frmSpecifications", "") == true)
                        {
                            ZallaFen.ScreenHandler.BringOpenFormToFront("frmSpecifications");
                            return;
                        }
                        frmSpecifications mfrmSpecifications = new frmSpecifications(mclsAppSettings);
                        mfrmSpecifications.Show();
                        boHandle = true;
                        break;

                    case "Verfahrensverzeichnis":

                        // When DemoLicenceHandler returns false, the click is cancelled before any
                        // form is checked or created.
                        if (!mclsAppSettings.DemoLicenceHandler("Verfahrensverzeichnis"))
                            return;

                        if (ZallaFen.ScreenHandler.IsFormOpen("frmPrivacy_Relations", "") == true)
                        {
                            ZallaFen.ScreenHandler.BringOpenFormToFront("frmPrivacy_Relations");
                            return;
                        }
                        frmPrivacy_Relations mfrmPrivacy_Relations = new frmPrivacy_Relations(mclsAppSettings);
                        mfrmPrivacy_Relations.Show();
                        boHandle = true;
                        break;

                    case "Auskunftsanfragen":
                        // Checks the same licence key as the Verfahrensverzeichnis case, then
                        // hands opening or closing the form to DisplayOrClosePrivacyForm.
                        if (!mclsAppSettings.DemoLicenceHandler("Verfahrensverzeichnis"))
                            return;

                        DisplayOrClosePrivacyForm();
                        boHandle = true;
                        break;

                    case "Reklamationen":

                        if (!mclsAppSettings.DemoLicenceHandler("Reklamation"))
                            return;

                        if (ZallaFen.ScreenHandler.IsFormOpen("frmComplaint", "") == true)
                        {
                            ZallaFen.ScreenHandler.BringOpenFormToFront("frmComplaint");
                            return;
                        }
                        frmComplaint mfrmAddress_Complaint = new frmComplaint(mclsAppSettings);
                        mfrmAddress_Complaint.Show();
                        boHandle = true;
                        break;




                    // Verfahrensabfrage opens the privacy report selection without a licence
                    // check, unlike the other privacy entries in this switch.
                    case "Verfahrensabfrage":
                        FormDisplay("frmReportsSelection", mnuPrinting_Privacy.Caption, "priv_type");
                        boHandle = true;
                        break;

                    case "Fahrzeuge":

                        if (ZallaFen.ScreenHandler.IsFormOpen("frmCars", "") == true)
                        {
                            ZallaFen.ScreenHandler.BringOpenFormToFront("frmCars");
                            return;
                        }
                        frmCars mfrmCars = new frmCars(mclsAppSettings);
                        mfrmCars.Show();
                        boHandle = true;
                        break;

                    case "Geräte":

                        if (ZallaFen.ScreenHandler.IsFormOpen("frmInstruments", "") == true)
                        {
                            ZallaFen.ScreenHandler.BringOpenFormToFront("frmInstruments");
                            return;
                        }
                        frmInstruments mfrmInstruments = new frmInstruments(mclsAppSettings);
                        mfrmInstruments.Show();
                        boHandle = true;
                        break;

                    case "Räume":

                        if (ZallaFen.ScreenHandler.IsFormOpen("frmRooms", "") == true)
                        {
                            ZallaFen.ScreenHandler.BringOpenFormToFront("frmRooms");
                            return;
                        }
                        frmRooms mfrmRooms = new frmRooms(mclsAppSettings);
                        mfrmRooms.Show();
                        boHandle = true;
                        break;

                    case "Fahrtenbuch":

                        if (ZallaFen.ScreenHandler.IsFormOpen("frmLogBook_Driver", "") == true)
                        {
                            ZallaFen.ScreenHandler.BringOpenFormToFront("frmLogBook_Driver");
                            return;
                        }
                        frmLogBook_Driver mfrmLogBook_Driver = new frmLogBook_Driver(mclsAppSettings);
                        mfrmLogBook_Driver.Show();
                        boHandle = true;
                        break;

                    case "Objekte/Anlagen":

                        if (sGroupCaption.Equals("Stammdaten"))
                        {
                            if (ZallaFen.ScreenHandler.IsFormOpen("frmObjects", "") == true)
                            {
                                ZallaFen.ScreenHandler.BringOpenFormToFront("frmObjects");
                                return;
                            }

                            frmObjects mfrmObjects = new frmObjects(mclsAppSettings);
                            mfrmObjects.Show();
                        }
                        else
                            FormDisplay("frmReportsSelection", mnuPrinting_Objects.Caption, "objects");
                        boHandle = true;
                        break;

                    case "Stücklisten":

                        if (ZallaFen.ScreenHandler.IsFormOpen("frmArticlesAssemblies", "") == true)
                        {
                            ZallaFen.ScreenHandler.BringOpenFormToFront("frmArticlesAssemblies");
                            return;
                        }
                        // frmArticlesAssemblies gets a second constructor argument of true here.
                        // The Stücklistenkalkulation case below instead reaches the same form name
                        // through FormDisplay, passing "true" as a string parameter.
                        frmArticlesAssemblies mfrmArticlesAssemblies = new frmArticlesAssemblies(mclsAppSettings, true);
                        mfrmArticlesAssemblies.Show();

                        boHandle = true;
                        break;

                    case "Verwaltung VK":

                        if (ZallaFen.ScreenHandler.IsFormOpen("frmAdministrationSales", "") == true)
                        {
                            ZallaFen.ScreenHandler.BringOpenFormToFront("frmAdministrationSales");
                            return;
                        }

                        frmAdministrationSales mfrmAdministrationSales = new frmAdministrationSales(mclsAppSettings);
                        mfrmAdministrationSales.Show();
                        boHandle = true;
                        break;
                    case "Arbeitszeiten":

                        if (ZallaFen.ScreenHandler.IsFormOpen("frmWorkingTimes", "") == true)
                        {
                            ZallaFen.ScreenHandler.BringOpenFormToFront("frmWorkingTimes");
                            return;
                        }
                        frmWorkingTimes mfrmWorkingTimes = new frmWorkingTimes(mclsAppSettings);
                        mfrmWorkingTimes.Show();
                        boHandle = true;
                        break;

                    case "Aufmass":
                        // Makes the same FormCalculationDisplay call with code 5 as
                        // mnuSale_Calc_Click, but always passes false instead of the flag that
                        // handler computes from the licence.
                        FormCalculationDisplay(5, false);
                        boHandle = true;
                        break;

                    case "Verwaltung EK":

                        if (ZallaFen.ScreenHandler.IsFormOpen("frmAdministrationPurchase", "") == true)
                        {
                            ZallaFen.ScreenHandler.BringOpenFormToFront("frmAdministrationPurchase");
                            return;
                        }
                        frmAdministrationPurchase mfrmAdministrationPurchase = new frmAdministrationPurchase(mclsAppSettings);
                        mfrmAdministrationPurchase.Show();
                        boHandle = true;
                        break;

                    case "Fertigungsauftrag":
                        // Matches mnuManufacturing_Order_Click, so the nav-bar link and the menu
                        // entry open the same view.
                        FormDocsMerchandiseDisplay(21, false);
                        boHandle = true;
                        break;

                    case "Fertigungsstückliste":
                        // Matches mnuManufacturing_CalcOrder_Click.
                        FormCalculationDisplay(3, false);
                        boHandle = true;
                        break;

                    case "Stücklistenkalkulation":
                        FormDisplay("frmArticlesAssemblies", mnuManufacturing_CalcArticle.Caption, false, false, "", "true", "");
                        boHandle = true;
                        break;

                    case "Auswertungen":
                        FormDisplay("frmReportsSelection", mnuPrinting_Analysis.Caption, "analysis");
                        boHandle = true;
                        break;

                    case "Journale":
                        FormDisplay("frmReportsSelection", mnuPrinting_DetailAnalysis.Caption, "detail_analysis");
                        boHandle = true;
                        break;

                    case "Umsätze (Adressen)":
                        FormDisplay("frmReportsSelection", mnuPrinting_Sales.Caption, "sales");
                        boHandle = true;
                        break;

                    case "Umsätze (Artikel)":
                        FormDisplay("frmReportsSelection", mnuPrinting_SalesArticles.Caption, "sales_articles");
                        boHandle = true;
                        break;

                    // Builds the report form directly instead of going through FormDisplay, so
                    // that mbCashBoxReports can be set before Show. The next case reuses the
                    // moReport variable declared here; C# allows this because all sections of a
                    // switch share one scope.
                    case "Kassa Umsatz":
                        frmReportsSelection moReport = new frmReportsSelection(mclsAppSettings, "analysis");
                        moReport.mbCashBoxReports = true;
                        moReport.Show();
                        boHandle = true;
                        break;

                    case "Kassa Umsatz (Artikel)":
                        moReport = new frmReportsSelection(mclsAppSettings, "sales_articles");
                        moReport.mbCashBoxReports = true;
                        moReport.Show();
                        boHandle = true;
                        break;

                    case "Kassa":
                        // Raises the action bound to F7 by passing a made-up F7 KeyEventArgs to
                        // AppRoutines.WindowHandler, the same path the cash sale menu item uses.
                        AppRoutines.WindowHandler(new KeyEventArgs(Keys.F7), mclsAppSettings);
                        boHandle = true;
                        break;

                    case "Brief":
                        FormDisplay("frmLetters", mnuCorrespondence_Letter.Caption, "90");
                        boHandle = true;
                        break;

                    case "Ausgangsmail":
                        // Outgoing and incoming mail both use frmEMails and differ only in their
                        // caption and the code in the third argument.
                        FormDisplay("frmEMails", mnuCorrespondence_EMail.Caption, "95");
                        boHandle = true;
                        break;

                    case "Eingangsmail":
                        FormDisplay("frmEMails", mnuCorrespondence_EMailIn.Caption, "96");
                        boHandle = true;
                        break;
                    // Termine is gated by the "Terminplaner" licence key and opens frmMyOffice
                    // with an empty caption.
                    case "Termine":
                        if (!mclsAppSettings.DemoLicenceHandler("Terminplaner"))
                            return;
                        FormDisplay("frmMyOffice", "", "0");
                        boHandle = true;
                        break;

                    case "Heute":
                        DisplayOrCloseTodayForm();
                        boHandle = true;
                        break;

                    case "Persönliche Einstellungen":
                        // A new frmMySetup is built first because this ScreenHandler overload
                        // takes a form instance instead of a name. If a matching form is open, it
                        // is brought to front and the new instance is not shown.
                        frmMySetup mfrm = new frmMySetup(mclsAppSettings);
                        if (ScreenHandler.IsFormOpen(mfrm) == true)
                            ScreenHandler.BringOpenFormToFront(mfrm);
                        else
                            mfrm.Show();

                        boHandle = true;
                        break;

                    // This case and the two booking cases after it repeat the licence check and
                    // the FormDisplay call of the matching mnuSale handlers, so both routes behave
                    // alike.
                    case "mobile Zeiterfassung":
                        if (!mclsAppSettings.DemoLicenceHandler("PocketZeiterfassung"))
                            return;
                        FormDisplay("frmPocketTime", mnuSale_PocketTime.Caption);
                        boHandle = true;
                        break;

                    case "Geräteverleih":
                        if (!mclsAppSettings.DemoLicenceHandler("Geraeteverleih"))
                            return;
                        FormDisplay("frmInstrumentBooking", mnuSale_InstrumentsBooking.Caption);
                        boHandle = true;
                        break;

                    case "Raumverwaltung":
                        if (!mclsAppSettings.DemoLicenceHandler("Raumverwaltung"))
                            return;
                        FormDisplay("frmRoomsBooking", mnuSale_RoomsBooking.Caption);
                        boHandle = true;
                        break;

                    case "Outlook":
                        if (!mclsAppSettings.DemoLicenceHandler("MSOutlook"))
                            return;
                        // ShowDialog runs the exchange form modally with this window as its Owner.
                        // The using block disposes it once the dialog returns.
                        using (frmExchangeAll OutlookExport = new frmExchangeAll(mclsAppSettings))
                        {
                            OutlookExport.boOutlookImport = true;
                            OutlookExport.Text = "Outlook";
                            OutlookExport.Owner = this;
                            OutlookExport.ShowDialog();
                        }
                        boHandle = true;
                        break;



                }

                // Objekte bzw Anlagen

                if (!boHandle && sCaption == mclsAppSettings.IniValues.ObjectsMenueCaption)
                {

                    // This fallback runs only when no switch case matched and the caption equals
                    // the objects caption set in the INI file. A renamed objects entry therefore
                    // still works: under "Stammdaten" it opens the objects data form, and in any
                    // other group it opens the objects report selection.
                    if (sGroupCaption.Equals("Stammdaten"))
                        {
                        FormDisplay("frmObjects", "");

                        frmObjects mfrmObjects = new frmObjects(mclsAppSettings);

                        if (ScreenHandler.IsFormOpen(mfrmObjects))
                        {
                            ScreenHandler.BringOpenFormToFront(mfrmObjects);
                        }
                        else
                        {
                            mfrmObjects.Show();
                        }
                    }
                        else
                            FormDisplay("frmReportsSelection", mnuPrinting_Objects.Caption, "objects");
                }

            }
            catch (System.Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// SetUserLabel is called from this handler and from the form's own Resize handler, so the
        /// user label follows either size change.
        /// </summary>
        private void navBarMain_Resize(object sender, System.EventArgs e)
        {
            SetUserLabel();
        }

        /// <summary>
        /// Stops the reminder and FTP timers first, so they cannot tick while owned forms close or
        /// the quit question is shown. If the close is refused, both timers are restarted and
        /// e.Cancel keeps the window open.
        /// </summary>
        private void frmMain_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                bool boClose = false;

                timerReminder.Stop();
                timerFTP.Stop();

                // Disconnects the FTP document helper and clears the field before the close is
                // decided.
                if(mFTPDocsHelper != null)
                {
                    mFTPDocsHelper.Disconnect();
                    mFTPDocsHelper = null;
                }

                // OwnedForms returns an array snapshot, so closing forms inside the loop doesn't
                // change the collection being looped over. If any owned form is still listed
                // afterwards, for example one that refused to close, boClose stays false and the
                // close is cancelled.
                foreach (Form oForm in OwnedForms)
                    oForm.Close();

                if (OwnedForms.Length == 0)
                {
                    // mbDoAskQuitQuestion decides whether the user must confirm. When it is set,
                    // only a Yes answer lets the window close.
                    if (mbDoAskQuitQuestion)
                    { 
                        if(mclsAppSettings.ExHandler.DlgQuestion(ExHandler.enuMsgNoPs.questCloseProgram3, "", "", false) == DialogResult.Yes)
                            boClose = true;
                    }

                    else
                        boClose = true;
                }

                if (boClose == false)
                {
                    e.Cancel = true;
                    timerReminder.Start();
                    timerFTP.Start();
                    return;
                }

                // Only for admin users: whether the Today form currently exists and is not
                // disposed is stored in the INI values, and the INI file is written.
                if (mclsAppSettings.UserIsAdmin)
                {
                    mclsAppSettings.IniValues.Admin_ShowTodayWindow = ((mfrmToday != null) && !mfrmToday.IsDisposed);
                    mclsAppSettings.IniFileHandler.Write();
                }

                // The TX spell checker is disposed only when its kind was set up, alone or
                // together with the other checker, and the instance is not null.
                if (mclsAppSettings.SpellCheckerInitialised == AppSettings.enuSpellCheckerInitialised.TXSpellchecker ||
                    mclsAppSettings.SpellCheckerInitialised == AppSettings.enuSpellCheckerInitialised.Both)
                {
                    if (mclsAppSettings.SDTXSpellChecker != null)
                        mclsAppSettings.SDTXSpellChecker.Dispose();
                }

                // The window's position and size go into the INI values only when the custom size
                // flag is set; the screen settings file is written in either case.
                if (AppSettings.MainFormCustomSize == true)
                    mclsAppSettings.SetIniFormValues(this);

                mclsAppSettings.ScreenFileHandler.Write();

                // Company, user and the DMS module flag are written as strings under the
                // application's registry path. For example, the flag true is stored as "True",
                // because bool.ToString yields that text.
                RoutinesWin32.Registry.StoreValueInRegistry(AppSettings.RegistryPath, "Company", mclsAppSettings.IdCompany.ToString());
                RoutinesWin32.Registry.StoreValueInRegistry(AppSettings.RegistryPath, "User", mclsAppSettings.UserId);
                RoutinesWin32.Registry.StoreValueInRegistry(AppSettings.RegistryPath, "DMS_Module_Installed", mclsAppSettings.IsDMSModulInstalled.ToString());

                // Logout runs only for a positive login id. A value of 0 or less is treated as no
                // open login.
                if(mclsAppSettings.IdLogin > 0)
                    mclsAppSettings.Logins.Logout(mclsAppSettings.IdLogin);
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void frmMain_Deactivate(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Escape calls Close, which runs frmMain_Closing, including the quit question. Any
        /// exception raised here is ignored by the empty catch.
        /// </summary>
        private void frmMain_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {

            try
            {
                if (e.KeyCode == Keys.Escape)
                {
                    e.Handled = true;
                    this.Close();
                    return;
                }
            }
            catch { };
        }

        #endregion

        #region "SUBS/FUNCTIONS"
        #endregion

        #region "EVENTS"

        /// <summary>
        /// Keeps the Today form below the top bar dock and stretches it to this form's right edge.
        /// Its Top is the dock's bottom edge, and its width is this form's Width minus its own
        /// Left; for example, Width 1200 and Left 250 give 950. If mfrmToday is null, only the user
        /// label is updated.
        /// </summary>
        private void frmMain_Resize(object sender, System.EventArgs e)
        {
            try
            {
                if(mfrmToday != null)
                {
                    mfrmToday.Top = barDockControlTop.Top + barDockControlTop.Height;
                    mfrmToday.Width = this.Width - mfrmToday.Left;
                }

                
                SetUserLabel();
            }
            catch { };
        }

        #endregion

        #region "SUBS/FUNCTIONS"
        #endregion

        #region "EVENTS"

        /// <summary>
        /// The menu handlers from here on are thin wrappers. Each passes a fixed code to
        /// FormDocsMerchandiseDisplay or FormCalculationDisplay, or a form name and caption to
        /// FormDisplay. Where a nav-bar case also exists, the handler makes the same call as that
        /// case.
        /// </summary>
        private void mnuSale_Invoice_Click(object sender, System.EventArgs e)
        {
            FormDocsMerchandiseDisplay(30);
        }

        private void mnuSale_CRM_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ShowCRMForm();
        }

        private void mnuSale_Complaints_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ShowComplaintForm();
        }

        private void mnuSale_Template_Order_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            FormDocsMerchandiseDisplay(85);
        }

        private void mnuSale_Template_OrderService_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            FormDocsMerchandiseDisplay(86);
        }

        private void mnuSale_Template_Invoice_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            FormDocsMerchandiseDisplay(87);
        }

        private void mnuSale_Template_Process_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ShowTemplatesProcessForm();
        }

        private void mnuSale_Central_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ShowSalesAdministration();
        }

        /// <summary>
        /// Of these menu wrappers, this one and the privacy request handler catch exceptions
        /// themselves and show them through ShowException; the others let them propagate to the
        /// caller.
        /// </summary>
        private void mnuSale_KeyNumbers_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                ShowKeyNumbersForm();
            }
            catch (System.Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

     
        /// <summary>
        /// Uses the same licence key and DisplayOrClosePrivacyForm call as the nav-bar case
        /// Auskunftsanfragen.
        /// </summary>
        private void mnuSale_PrivacyRequest_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                if (!mclsAppSettings.DemoLicenceHandler("Verfahrensverzeichnis"))
                    return;
                DisplayOrClosePrivacyForm();
            }
            catch (System.Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void mnuSale_PocketTime_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!mclsAppSettings.DemoLicenceHandler("PocketZeiterfassung"))
                return;
            FormDisplay("frmPocketTime", mnuSale_PocketTime.Caption);
        }

        private void mnuSale_InstrumentsBooking_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!mclsAppSettings.DemoLicenceHandler("Geraeteverleih"))
                return;
            FormDisplay("frmInstrumentBooking", mnuSale_InstrumentsBooking.Caption);
        }

        private void mnuSale_RoomsBooking_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!mclsAppSettings.DemoLicenceHandler("Raumverwaltung"))
                return;
            FormDisplay("frmRoomsBooking", mnuSale_RoomsBooking.Caption);
        }

        private void mnuSale_Offer_Click(object sender, System.EventArgs e)
        {
            FormDocsMerchandiseDisplay(10);
        }

        private void mnuSale_Order_Click(object sender, System.EventArgs e)
        {
            FormDocsMerchandiseDisplay(15);
        }

        private void mnuSale_CreditAdvice_Click(object sender, System.EventArgs e)
        {
            FormDocsMerchandiseDisplay(35);
        }

        private void mnuSale_DeliveryNote_Click(object sender, System.EventArgs e)
        {
            FormDocsMerchandiseDisplay(25);
        }

        private void mnuSale_ServiceOrder_Click(object sender, System.EventArgs e)
        {
            FormDocsMerchandiseDisplay(20);
        }

        /// <summary>
        /// Raises the action bound to F7, the same path as the nav-bar entry Kassa.
        /// </summary>
        private void mnuSale_CashSale_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AppRoutines.WindowHandler(new KeyEventArgs(Keys.F7), mclsAppSettings);
        }

        /// <summary>
        /// The second argument is true only when this is not the demo version and the calculation
        /// module is not installed. For example, a full version without the module passes true,
        /// while the demo version always passes false.
        /// </summary>
        private void mnuSale_Calc_Click(object sender, System.EventArgs e)
        {
            FormCalculationDisplay(5, !mclsAppSettings.IsDemoversion && !mclsAppSettings.IsCalculationModulInstalled);
        }

        private void mnuSale_WorkingTimes_ItemClick(object sender, System.EventArgs e)
        {
            FormDisplay("frmWorkingTimes", mnuSale_WorkingTimes.Caption);
        }

        private void mnuPurchase_PriceRequest_Click(object sender, System.EventArgs e)
        {
            FormDocsMerchandiseDisplay(52);
        }

        private void mnuPurchase_SupplierDeliveryNote_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            FormDocsMerchandiseDisplay(57);
        }

        private void mnuPurchase_Order_Click(object sender, System.EventArgs e)
        {
            FormDocsMerchandiseDisplay(50);
        }

        private void mnuPurchase_Central_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ShowPurchaseAdministration();
        }

        private void mnuPurchase_SupplierInvoice_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            FormDocsMerchandiseDisplay(59);
        }

        /// <summary>
        /// The manufacturing entries pass false as a second argument; the sale and purchase entries
        /// call with the code alone.
        /// </summary>
        private void mnuManufacturing_Order_Click(object sender, System.EventArgs e)
        {
            FormDocsMerchandiseDisplay(21, false);
        }

        private void mnuManufacturing_CalcOrder_Click(object sender, System.EventArgs e)
        {
            FormCalculationDisplay(3, false);
        }

        private void mnuManufacturing_ReadyMessage_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            FormDocsMerchandiseDisplay(23, false);
        }

        private void mnuManufacturing_CalcArticle_Click(object sender, System.EventArgs e)
        {
            FormDisplay("frmArticlesAssemblies", mnuManufacturing_CalcArticle.Caption, false, false, "", "true", "");
        }




        /// <summary>
        /// Import and export share frmExchangeArticles and differ only in the constructor's bool:
        /// false here, true for export. The instance is created first because IsFormOpen takes a
        /// form object. If one is already open, it is brought to front and the new instance is
        /// never shown.
        /// </summary>
        private void mnuDatas_Exchange_ArticlesImport_Click(System.Object sender, System.EventArgs e)
        {
           
                frmExchangeArticles newForm = new frmExchangeArticles(mclsAppSettings, false);

                if (ScreenHandler.IsFormOpen(newForm))
                {
                    ScreenHandler.BringOpenFormToFront(newForm);
                    return;
                }

                newForm.Text = mnuDatas_Exchange_ArticlesImport.Caption;
                newForm.Show(); 
        }

        private void mnuDatas_Exchange_ArticlesExport_Click(System.Object sender, System.EventArgs e)
        {
            frmExchangeArticles newForm = new frmExchangeArticles(mclsAppSettings, true);

            if (ScreenHandler.IsFormOpen(newForm))
            {
                ScreenHandler.BringOpenFormToFront(newForm);
                return;
            }

            newForm.Text = mnuDatas_Exchange_ArticlesExport.Caption;
            newForm.Show();
        }

        /// <summary>
        /// Follows the same open-or-focus pattern with frmExchangeAll, but unlike the article
        /// exchange it keeps the form's own title instead of copying the menu caption.
        /// </summary>
        private void mnuDatas_Exchange_AdressImport_Click(object sender, System.EventArgs e)
        {
            frmExchangeAll newForm = new frmExchangeAll(mclsAppSettings);

            if (ScreenHandler.IsFormOpen(newForm))
            {
                ScreenHandler.BringOpenFormToFront(newForm);
                return;
            }
            newForm.Show();
        }

        private void mnuDatas_Exchange_Export_ItemClick(object sender, System.EventArgs e)
        {
            FormDisplay("frmExportTables", "");
        }




        /// <summary>
        /// The data-menu entry takes its window title from the setup menu item
        /// mnuSetup_ArticlesGroups, so both entries show the same caption.
        /// </summary>
        private void mnuDatas_ArticlesGroups_Click(object sender, System.EventArgs e)
        {
            FormDisplay("frmArticleGroups", mnuSetup_ArticlesGroups.Caption);
        }

        #endregion

    }
}
