/*
 * Lists customers with unpaid invoices and credit notes whose due date has passed, and prints
 * dunning letters for them. Load builds both banded grids, extends their context menus, restores
 * the splitter position and fills the left client grid. Moving the focus in that grid reloads the
 * right grid with that customer's overdue vouchers, each first marked as selected. Clicking a
 * voucher row toggles its selection instead of editing it, while keys sent to that grid are
 * swallowed through a shared flag. Print and preview ask for a payment date, fill a report
 * template with the focused customer's data and one detail row per selected voucher, then print it
 * or show it.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.Skins;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.BandedGrid;
using ZallaFen;
using static ZallaFen.DataTypes;
using System.Collections;
using ZallaFen.DBConnection;
using static ZallaFen.ExHandler;
using static ZallaFen.RoutinesWin32;
using ZenlaVik.Tables;
using ZallaFen.Controls.IO;
using System.ComponentModel;

namespace ZenlaVik
{
    /// <summary>
    /// Holds one shared DocsMerchandise instance used by both the document display and the dunning
    /// print, so each Read on it replaces the document loaded before.
    /// </summary>
    public class frmDunnings : XtraForm
    {
        #region Konstruktor / deklarationen

        /// <summary>
        /// Document type codes stored in IdDocType; the queries pick invoices and credits, and the
        /// dunning type selects the template record that TemplateName reads.
        /// </summary>
        private const int DocTypeInvoice = 30;
        private const int DocTypeCredit = 35;
        private const int DocTypeDunning = 40;

        /// <summary>
        /// Created empty in Load before the first fill, because FillGridClients calls Clear on it;
        /// each fill then replaces it with the freshly loaded table bound to grdClients.
        /// </summary>
        private DataTable mdtblClients;
        /// <summary>
        /// Created for the current company with the invoice type; ShowDoc and DunningPrint both
        /// read documents into it, and DunningPrint also uses its recipient address.
        /// </summary>
        private DocsMerchandise mclsDocs;
        private AppSettings mclsAppSettings;

        /// <summary>
        /// Settings values are applied to the form before InitializeComponent and the form setup
        /// after it, so the designer code runs between the two calls; the document object is built
        /// once per form.
        /// </summary>
        public frmDunnings(AppSettings clsX)
        {
            mclsAppSettings = clsX;

            mclsAppSettings.SetFormValues(this);
            InitializeComponent();
            mclsAppSettings.SetupForm(this);

            mclsDocs = new DocsMerchandise(mclsAppSettings.Connection, mclsAppSettings.IdCompany, DocTypeInvoice, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
        }

        /// <summary>
        /// Returns the first selected row index of the client grid, or -1 when the helper yields no
        /// entry or throws, as on an empty grid; callers test for -1 before reading the focused
        /// row.
        /// </summary>
        private int CurrentRowIndex
        {
            get
            {
                try
                {
                    return ZallaFen.SDGridHelper.SelectedRowIndex(GridView1.GridControl)[0];
                }
                catch 
                {
                    return -1; // es ist keine Zeile selektiert!
                }

            }
        }

        /// <summary>
        /// Same rule as CurrentRowIndex, applied to the voucher grid.
        /// </summary>
        private int CurrentRowIndexDocs
        {
            get
            {
                try
                {
                    return ZallaFen.SDGridHelper.SelectedRowIndex(gridViewRecords.GridControl)[0];
                }
                catch
                {
                    return -1; // es ist keine Zeile selektiert!
                }

            }
        }

        private string msTemplateName; // Name der Vorlage aus tblDocsIds
        /// <summary>
        /// Loaded lazily on first use and kept for the life of the form: the dunning doc type
        /// record of the current company supplies the template, and a failed read gives "Default".
        /// If the lookup throws, "Default" is returned but not stored, so the next call tries
        /// again.
        /// </summary>
        private string TemplateName
        {
            get
            {
                try
                {
                    if (msTemplateName == null)
                    {
                        // Vorlagenspeicher aus Beleg-Ids laden
                        DocsIds clsPoi = new DocsIds(mclsAppSettings.Connection);
                        if (clsPoi.Read(mclsAppSettings.IdCompany, DocTypeDunning))
                        {
                            msTemplateName = clsPoi.Template.ToString();
                        }
                        else
                        {
                            msTemplateName = "Default"; // Ersatz falls nicht ausgelesen werden kann
                        }
                        clsPoi = null; // aufräumen
                    }
                    return msTemplateName;
                }
                catch
                {
                    return "Default";
                }
            }
        }

        #endregion

        #region Windows-Anpassungen

        /// <summary>
        /// Replaces the standard border painter with the library painter that draws the frame using
        /// the global default font name.
        /// </summary>
        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new ZallaFen.XtraFormPainter((Control)this, base.LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
        }

        /// <summary>
        /// Inserts custom entries at the top of the two grid context menus, ahead of the standard
        /// items assigned in Load; the explicit indices 0 to 2 and 0 to 5 keep them in this order.
        /// It must run after Load has set both ContextMenuStrip properties, since it reads their
        /// fonts and items; a failure is shown and leaves the menus partly extended.
        /// </summary>
        private void ExtendContextMenues()
        {
            try
            {
                ToolStripMenuItem mnuI;
                ToolStripSeparator mnuS;

                mnuI = new ToolStripMenuItem();
                mnuI.Name = "mnu_Refresh";
                mnuI.Text = "Ansicht aktualisieren";
                // Each inserted item takes the menu's own font so it matches the standard entries.
                mnuI.Font = grdClients.ContextMenuStrip.Font;
                mnuI.Image = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 46);
                mnuI.Click += new System.EventHandler(this.mnu_Refresh_Click); // Ereignishandler zuweisen
                grdClients.ContextMenuStrip.Items.Insert(0, mnuI);

                mnuI = new ToolStripMenuItem();
                mnuI.Name = "mnu_ShowAdress";
                mnuI.Text = "Adresse anzeigen";
                mnuI.Font = grdClients.ContextMenuStrip.Font;
                mnuI.Image = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 17);
                mnuI.Click += new System.EventHandler(this.mnu_ShowAdress); // Ereignishandler zuweisen
                grdClients.ContextMenuStrip.Items.Insert(1, mnuI);

                mnuS = new ToolStripSeparator();
                mnuS.Name = "Seperator1";
                grdClients.ContextMenuStrip.Items.Insert(2, mnuS);


                // The voucher menu gets its own refresh entry, which reloads only the vouchers of
                // the focused customer, not the client list.
                mnuI = new ToolStripMenuItem();
                mnuI.Name = "mnu_Refresh2";
                mnuI.Text = "Ansicht aktualisieren";
                mnuI.Font = grdRecords.ContextMenuStrip.Font;
                mnuI.Image = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 46);
                mnuI.Click += new System.EventHandler(this.mnu_RefreshRecords_Click); // Ereignishandler zuweisen
                grdRecords.ContextMenuStrip.Items.Insert(0, mnuI);

                mnuI = new ToolStripMenuItem();
                mnuI.Name = "mnu_ShowDoc";
                mnuI.Text = "Dokument anzeigen";
                mnuI.Font = grdRecords.ContextMenuStrip.Font;
                mnuI.Image = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 76);
                mnuI.Click += new System.EventHandler(this.mnu_ShowDoc); // Ereignishandler zuweisen
                grdRecords.ContextMenuStrip.Items.Insert(1, mnuI);

                mnuS = new ToolStripSeparator();
                mnuS.Name = "Seperator2";
                grdRecords.ContextMenuStrip.Items.Insert(2, mnuS);

                mnuI = new ToolStripMenuItem();
                mnuI.Name = "mnu_ShowVoucher";
                mnuI.Text = "Buchung bearbeiten";
                mnuI.Font = grdRecords.ContextMenuStrip.Font;
                mnuI.Image = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 22);
                mnuI.Click += new System.EventHandler(this.mnuShowVoucher_Click); // Ereignishandler zuweisen
                grdRecords.ContextMenuStrip.Items.Insert(3, mnuI);

                mnuI = new ToolStripMenuItem();
                mnuI.Name = "mnu_Payment";
                mnuI.Text = "Dokument buchen";
                mnuI.Font = grdRecords.ContextMenuStrip.Font;
                mnuI.Image = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 16);
                mnuI.Click += new System.EventHandler(this.mnuPayment_Click); // Ereignishandler zuweisen
                grdRecords.ContextMenuStrip.Items.Insert(4, mnuI);

                mnuS = new ToolStripSeparator();
                mnuS.Name = "Seperator4";
                grdRecords.ContextMenuStrip.Items.Insert(5, mnuS);

            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Rebuilds the client grid's columns from scratch; clearing band and view columns first
        /// prevents duplicates when it runs again. The field names must match the aliases selected
        /// in FillGridClients, and DunningPrint reads the focused row by these same names.
        /// </summary>
        private void SetupGrid()
        {
            try
            {
                this.gridBand1.Columns.Clear();
                this.GridView1.Columns.Clear();

                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn tgrdColAdressId = AppRoutines.GetDefaultColumn("IdAdress", "Kunden Nr.", true, 55);
                tgrdColAdressId.AppearanceCell.Options.UseTextOptions = true;
                tgrdColAdressId.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                SDGridHelper.AddGridColumn(GridView1, this.gridBand1, tgrdColAdressId);
                SDGridHelper.AddGridColumn(GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("CompanyName1", mclsAppSettings.IniValues.AdressCompanyName1, true, 85));
                SDGridHelper.AddGridColumn(GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("CompanyName2", mclsAppSettings.IniValues.AdressCompanyName2, true, 85));
                SDGridHelper.AddGridColumn(GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("ZIP", "PLZ", true, 80));
                SDGridHelper.AddGridColumn(GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("City", "Ort", true, 100));
                SDGridHelper.AddGridColumn(GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("Street", "Strasse", true, 100));
                SDGridHelper.AddGridColumn(GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("Country", "Land", true, 80));
                SDGridHelper.AddGridColumn(GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("TaxID", "Steuer", false, 80));
                SDGridHelper.AddGridColumn(GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("YourIdForUs", "Ihre ID bei uns", false, 80));
                SDGridHelper.AddGridColumn(GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("Phone", "Tel.", false, 80));
                SDGridHelper.AddGridColumn(GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("Fax", "Fax", false, 80));
                SDGridHelper.AddGridColumn(GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("Title", "Titel", false, 80));
                SDGridHelper.AddGridColumn(GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("Salutation", "Briefanrede", false, 80));
                SDGridHelper.AddGridColumn(GridView1, this.gridBand1, AppRoutines.GetDefaultColumn("Appelation", "Anrede", false, 80));

                // The band is added to the view only after all its columns are in place.
                GridView1.Bands.Add(this.gridBand1);

                // With automatic layout reload on, a per-user XML file under the application's
                // Layout folder overrides the default columns; its name joins grid name, form name
                // and user id, so user 7 gets grdClients_frmDunnings_7.xml.
                if (mclsAppSettings.IniValues.ReloadGridLayoutAutomatically)
                {
                    string tsLayoutFile;
                    tsLayoutFile = AppSettings.AppPath + @"\Layout\" + grdClients.Name + "_" + grdClients.FindForm().Name.ToString() + "_" + mclsAppSettings.UserId + ".xml";
                    AppRoutines.RestoreGridLayout(grdClients, tsLayoutFile);
                }
            }
            catch(Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }

        }

        /// <summary>
        /// Builds the voucher grid; its first column is the selection flag that DunningPrint tests
        /// on each row to decide what goes into the letter.
        /// </summary>
        private void SetupGridRecords()
        {
            try
            {
                this.gridBandRecords.Columns.Clear();
                this.gridViewRecords.Columns.Clear();

                //// Selektionspalte
                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn tgrdCol;
                tgrdCol = AppRoutines.GetDefaultColumn("Status", "Auswahl", true, 30);
                DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit cbXY;
                // The check editor stores the strings "1" and "0", matching the literal '1' AS
                // Status that FillGridRecords selects, so every loaded voucher starts checked. Its
                // name "rep_Status" is split on the underscore by ReloadGridLayout to find the
                // Status column again after a layout restore.
                cbXY = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
                cbXY.Name = "rep_Status";
                grdRecords.RepositoryItems.Add(cbXY);
                cbXY.PictureChecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 40);
                cbXY.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 15);
                cbXY.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
                cbXY.ValueChecked = "1";
                cbXY.ValueUnchecked = "0";
                tgrdCol.ColumnEdit = cbXY;
                // Editing is allowed on the column, but gridViewRecords_ShowingEditor cancels
                // every editor and toggles the value itself.
                tgrdCol.OptionsColumn.AllowEdit = true;
                SDGridHelper.AddGridColumn(gridViewRecords, gridBandRecords, tgrdCol);


                SDGridHelper.AddGridColumn(gridViewRecords, gridBandRecords, AppRoutines.GetDefaultColumn("IdAuto", "ID", true, 40));
                SDGridHelper.AddGridColumn(gridViewRecords, gridBandRecords, AppRoutines.GetDefaultColumn("IdCompany", "Mandant", true, 40, true));
                SDGridHelper.AddGridColumn(gridViewRecords, gridBandRecords, AppRoutines.GetDefaultColumn("CompanyName", "Mandantenname", false, 50, true));
                SDGridHelper.AddGridColumn(gridViewRecords, gridBandRecords, AppRoutines.GetDefaultColumn("IdDoc", "Beleg-Nr.", true, 40));

                // Dates are shown as day.month.four-digit year through the display format only;
                // the bound values are left unchanged.
                tgrdCol = AppRoutines.GetDefaultColumn("DateOfVoucher", "Datum", true, 70);
                tgrdCol.DisplayFormat.FormatString = "dd.MM.yyyy";
                tgrdCol.DisplayFormat.FormatType = FormatType.DateTime;
                SDGridHelper.AddGridColumn(gridViewRecords, gridBandRecords, tgrdCol);

                tgrdCol = AppRoutines.GetDefaultColumn("DateForPayment", "Fälligkeitsdatum", true, 70);
                tgrdCol.DisplayFormat.FormatString = "dd.MM.yyyy";
                tgrdCol.DisplayFormat.FormatType = FormatType.DateTime;
                SDGridHelper.AddGridColumn(gridViewRecords, gridBandRecords, tgrdCol);

                tgrdCol = AppRoutines.GetDefaultColumn("NoOfOverdueNotices", "Mahnstufe", true, 50);
                tgrdCol.AppearanceCell.Options.UseTextOptions = true;
                tgrdCol.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                SDGridHelper.AddGridColumn(gridViewRecords, gridBandRecords, tgrdCol);

                // The format c2 shows the amount as currency with two decimals using the current
                // culture's currency symbol.
                tgrdCol = AppRoutines.GetDefaultColumn("NetAmount", "Nettobetrag", true, 80);
                tgrdCol.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                tgrdCol.AppearanceCell.Options.UseTextOptions= true;
                tgrdCol.DisplayFormat.FormatType = FormatType.Numeric;
                tgrdCol.DisplayFormat.FormatString = "c2";
                SDGridHelper.AddGridColumn(gridViewRecords, gridBandRecords, tgrdCol);

                tgrdCol = AppRoutines.GetDefaultColumn("GrossAmount", "Bruttobetrag", true, 80);
                tgrdCol.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                tgrdCol.AppearanceCell.Options.UseTextOptions = true;
                tgrdCol.DisplayFormat.FormatType = FormatType.Numeric;
                tgrdCol.DisplayFormat.FormatString = "c2";
                SDGridHelper.AddGridColumn(gridViewRecords, gridBandRecords, tgrdCol);

                tgrdCol = AppRoutines.GetDefaultColumn("DateOfOverdueNotice1", "Dat. 1. Mahnung", true, 80);
                tgrdCol.DisplayFormat.FormatString = "dd.MM.yyyy";
                tgrdCol.DisplayFormat.FormatType = FormatType.DateTime;
                SDGridHelper.AddGridColumn(gridViewRecords, gridBandRecords, tgrdCol);

                tgrdCol = AppRoutines.GetDefaultColumn("DateOfOverdueNotice2", "Dat. 2. Mahnung", true, 80);
                tgrdCol.DisplayFormat.FormatString = "dd.MM.yyyy";
                tgrdCol.DisplayFormat.FormatType = FormatType.DateTime;
                SDGridHelper.AddGridColumn(gridViewRecords, gridBandRecords, tgrdCol);

                tgrdCol = AppRoutines.GetDefaultColumn("DateOfOverdueNotice3", "Dat. 3. Mahnung", true, 80);
                tgrdCol.DisplayFormat.FormatString = "dd.MM.yyyy";
                tgrdCol.DisplayFormat.FormatType = FormatType.DateTime;
                SDGridHelper.AddGridColumn(gridViewRecords, gridBandRecords, tgrdCol);


                SDGridHelper.AddGridColumn(gridViewRecords, gridBandRecords, AppRoutines.GetDefaultColumn("ReferToIdDoc", "Intern", false, 40));
                SDGridHelper.AddGridColumn(gridViewRecords, gridBandRecords, AppRoutines.GetDefaultColumn("Remark", "Bemerkung", false, 70));

                gridViewRecords.Bands.Add(gridBandRecords);

                // Unlike SetupGrid, the voucher grid goes through ReloadGridLayout so the
                // selection column's check editor is bound again after the restore.
                if (mclsAppSettings.IniValues.ReloadGridLayoutAutomatically)
                {
                    ReloadGridLayout(grdRecords);
                }
            }
            catch (System.Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }

        }

        /// <summary>
        /// Restores a grid's saved layout and then re-binds check editors to their columns. Before
        /// the restore, the part after the first underscore of each repository item name is saved,
        /// so "rep_Status" yields "Status"; a name without an underscore throws and lands in the
        /// catch. After the restore, a check editor at the head of the list is removed and, if a
        /// column with the saved name exists, renamed, set to export its display text, given the
        /// column's read-only state, attached and added back. With no layout file the grid stays as
        /// built.
        /// </summary>
        private void ReloadGridLayout(DevExpress.XtraGrid.GridControl grd)
        {
            string tsLayoutFile = "";
            try
            {
                // Sonderbehandlungen s.o., Layout muss ggf. neu erstellt werden!
                bool nrgAddedBeforeFormatOK = false;
                BandedGridColumn gcol;
                ArrayList Reps = new ArrayList();
                if (grd.RepositoryItems.Count > 0)
                {
                    nrgAddedBeforeFormatOK = true;
                    for (int i = 0; i < grd.RepositoryItems.Count; i++)
                    {
                        Reps.Add(grd.RepositoryItems[i].Name.Split('_')[1]);
                    }
                }
                // Layout anpassen
                tsLayoutFile = AppSettings.AppPath + @"\Layout\" + grdRecords.Name + "_" + grdRecords.FindForm().Name.ToString() + "_" + mclsAppSettings.UserId + ".xml";
                if (System.IO.File.Exists(tsLayoutFile))
                {
                    AppRoutines.RestoreGridLayout(grd, tsLayoutFile);
                    if (nrgAddedBeforeFormatOK)
                    {
                        for (int i = 0; i < grd.RepositoryItems.Count; i++)
                        {
                            if (grd.RepositoryItems[0].GetType().Name == "RepositoryItemCheckEdit")
                            {
                                RepositoryItemCheckEdit cbXY = (RepositoryItemCheckEdit)grd.RepositoryItems[0];
                                grd.RepositoryItems.Remove(cbXY);
                                gcol = ((AdvBandedGridView)grd.DefaultView).Columns[Reps[i].ToString()];
                                if (gcol != null)
                                {
                                    cbXY.Name = "rep_" + Reps[i].ToString();
                                    cbXY.ExportMode = DevExpress.XtraEditors.Repository.ExportMode.DisplayText;
                                    cbXY.ReadOnly = gcol.OptionsColumn.ReadOnly;
                                    gcol.ColumnEdit = cbXY;
                                    grd.RepositoryItems.Add(cbXY);
                                }
                            }
                        }

                    }
                }
            }
            catch (System.Exception ex)
            {
                // Any failure is reported as a notice that the table layout must be rebuilt, with
                // the original message appended and the original's inner exception attached.
                System.Exception exT = new System.Exception("Durch die Erweiterung an Spalten muss das Tabellenlayout neu erstellt werden!" + Environment.NewLine + ex.Message, ex.InnerException);
                mclsAppSettings.ExHandler.ShowException(exT);
            }

        }

        #endregion

        #region Display Data

        /// <summary>
        /// Loads one row per customer address that has at least one open invoice or credit:
        /// IdDocType is invoice or credit, DateOfPayment is null and DateForPayment is not later
        /// than the current time. Country comes from a subquery on the address's country number. If
        /// rows were found, the vouchers of the focused customer are loaded and the client grid
        /// takes focus; with no rows, the voucher grid keeps what it showed before.
        /// </summary>
        private void FillGridClients()
        {
            try
            {
                mdtblClients.Clear();

                string tsSql = @"SELECT DISTINCT V.IdAdress, A.CompanyName1, A.CompanyName2, A.Street, A.ZIP, A.City, A.Matchcode,A.TaxID,A.Phone,A.Fax,A.YourIdForUs, A.Appelation, A.Salutation,A.Title, (SELECT Country FROM tblCountries C WHERE C.Nr=A.IdCountry) AS Country FROM tblVouchers V " +
                                "LEFT JOIN tblAdress A ON A.ID=V.IdAdress " +
                                "WHERE (IdDocType=" + DocTypeInvoice + " OR IdDocType=" + DocTypeCredit + ") AND DateOfPayment IS NULL AND DateForPayment <= " + DataHandler.CSqlVal(DateTime.Now, enuSDTypeCodes.dtDateTime, mclsAppSettings.mDatabaseType);

                // With separate dunning per company, only vouchers of the logged-in company count;
                // otherwise vouchers of all companies are gathered under one address.
                if (mclsAppSettings.IniValues.Dunning_SeperatePerCompany)
                {
                    tsSql = tsSql + " AND V.IdCompany=" + mclsAppSettings.IdCompany;
                }

                tsSql = tsSql + " ORDER BY IdAdress ASC";

                IDataAdapter dadr = SDDBConnection.GetAdapter(mclsAppSettings.Connection, tsSql);
                DataSet dset = new DataSet();
                dadr.Fill(dset);
                // A second Fill is tried when the first produced no table; if that also produces
                // none, Tables[0] throws and the error is shown.
                if (dset.Tables.Count == 0)
                    dadr.Fill(dset);
                mdtblClients = dset.Tables[0];

                // müssen nicht geparst werden, da nur int / ein String zurückgegeben wird
                grdClients.Visible = false;
                // Hiding the grid and wrapping the rebinding in BeginUpdate and EndUpdate keeps it
                // from redrawing while the data source changes.
                grdClients.BeginUpdate();
                grdClients.DataSource = mdtblClients;
                grdClients.EndUpdate();
                grdClients.Visible = true;

                if (mdtblClients.Rows.Count > 0)
                {
                    FillGridRecords();
                    grdClients.Focus();
                }
            }
            catch (System.Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Loads the open vouchers of the customer focused in the client grid with the same due and
        /// company filters as FillGridClients, oldest voucher date first. Each row carries a
        /// constant Status of '1', so a reload resets any selection the user changed, plus a
        /// CompanyName looked up from the company table. With no focused client nothing is loaded
        /// and the grid keeps its rows.
        /// </summary>
        private void FillGridRecords()
        {
            try
            {
                if (CurrentRowIndex != -1)
                {
                    string tsAdress = GridView1.GetFocusedRowCellValue("IdAdress").ToString();

                    // The address id sits inside quotes with single quotes doubled, so an id
                    // containing O'N is written as O''N in the literal.
                    string tsSql = "SELECT V.*, '1' AS Status, (Select Lettering From tblCompanies AS C Where C.Nr = V.IdCompany) AS CompanyName FROM tblVouchers AS V WHERE IdAdress='" + tsAdress.Replace("'", "''") + "' " +
                                        "AND (IdDocType=" + DocTypeInvoice + " OR IdDocType=" + DocTypeCredit + ") AND DateOfPayment IS NULL AND DateForPayment <= " + DataHandler.CSqlVal(DateTime.Now, enuSDTypeCodes.dtDateTime, mclsAppSettings.mDatabaseType);
                    if (mclsAppSettings.IniValues.Dunning_SeperatePerCompany)
                    {
                        tsSql = tsSql + " AND V.IdCompany=" + mclsAppSettings.IdCompany;
                    }

                    tsSql = tsSql + " ORDER BY DateOfVoucher ASC";

                    DataSet dset = new DataSet();
                    IDataAdapter dadr = SDDBConnection.GetAdapter(mclsAppSettings.Connection, tsSql);

                    dadr.Fill(dset);
                    // Same retry as in FillGridClients.
                    if (dset.Tables.Count == 0)
                        dadr.Fill(dset);
                    DataTable dtbl = dset.Tables[0];
                    // For the MySQL ODBC connection the table goes through a helper transform
                    // before binding; other connection types bind the table as read.
                    if (mclsAppSettings.ConnectionType == SDDBConnection.DBConnectionType.OdbcMySql)
                    {
                        dtbl = ZallaFen.SDTableHelper.Transform_MySqlTable(dtbl);
                    }

                    // müssen nicht geparst werden, da nur int / ein String zurückgegeben wird
                    grdRecords.Visible = false;
                    grdRecords.DataSource = dtbl;

                    grdRecords.Visible = true;

                }
            }
            catch (System.Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        #endregion

        #region Context Menu Events

        /// <summary>
        /// Opens the address dialog preset to the focused customer's id, only when that address
        /// record can be read; reached from the context menu and by double click on the client
        /// grid.
        /// </summary>
        private void ShowAdress()
        {
            try
            {
                if (CurrentRowIndex != -1)
                {
                    string tsIdAdress = GridView1.GetFocusedRowCellValue("IdAdress").ToString();
                    ZenlaVik.Tables.Adress tclsAdress = new ZenlaVik.Tables.Adress(mclsAppSettings.Connection);
                    if (tclsAdress.Read(tsIdAdress))  // Adress-Nr. an Fenster weitergeben
                    {
                        using (frmAdress Frm = new frmAdress(mclsAppSettings))
                        {
                            Frm.mbDefaultIdAdress = tsIdAdress;
                            Frm.ShowInTaskbar = false;
                            Frm.ShowDialog();
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Prints the focused voucher's document through the report routine only when its document
        /// number is numeric; other numbers get a notice instead. The read uses document id, type
        /// and company together, and a failed read does nothing.
        /// </summary>
        private void ShowDoc()
        {
            try
            {
                if (CurrentRowIndexDocs != -1)
                {
                    string tsIdCompany = gridViewRecords.GetFocusedRowCellValue("IdCompany").ToString();
                    string tsIdDocType = gridViewRecords.GetFocusedRowCellValue("IdDocType").ToString();
                    string tsIdDoc = gridViewRecords.GetFocusedRowCellValue("IdDoc").ToString();

                    // Berichtsdesigner nur für intern angelegte Dokumente aufrufen
                    if (DataHandler.IsNumeric(tsIdDoc))
                    {
                        // Datensatz lesen
                        if (mclsDocs.Read(tsIdDoc, tsIdDocType, tsIdCompany))
                        {
                            mclsDocs.AppPath = AppSettings.AppPath;
                            AppRoutines.PrintDocument(mclsDocs, true, "", mclsAppSettings);
                        }
                    }
                    else
                    {
                        mclsAppSettings.DisplayMessage("Es können nur interne Dokumente angezeigt werden !");
                    }
                }
            }
            catch (System.Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Opens the payment dialog for the focused voucher loaded by IdAuto; a read failure raises
        /// and is shown. If the dialog reports a saved change, the list is reloaded, and a voucher
        /// that now has a payment date drops out because the query requires DateOfPayment to be
        /// null.
        /// </summary>
        private void Payment()
        {
            try
            {
                if (CurrentRowIndexDocs != -1)
                {
                    string tsID = gridViewRecords.GetFocusedRowCellValue("IdAuto").ToString();

                    Vouchers clsVou = new Vouchers(mclsAppSettings.Connection);
                    clsVou.Read(tsID, ZallaFen.ExHandler.enuExHandling.RaiseException);
                    clsVou.Edit();
                    // An unset payment date, detected by its empty text form, is preset to now
                    // before the dialog opens.
                    if (clsVou.DateOfPayment.ToString() == "")
                        clsVou.DateOfPayment = DateTime.Now;

                    bool boX;
                    bool boY;

                    frmVouchersPayment frmP = new frmVouchersPayment(mclsAppSettings, clsVou);
                    frmP.ShowDialog();
                    boX = frmP.mbRecordUpdated;
                    boY = frmP.mbVoucherGenerated;
                    frmP.Dispose();


                    if (boX)
                    {
                        // neu einlesen
                        FillGridRecords();
                    }

                }
            }
            catch (System.Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Opens the voucher edit dialog for the focused voucher and reloads the list only when the
        /// dialog reports an update, so the selection flags stay as they are after a cancelled
        /// edit.
        /// </summary>
        private void ShowVoucher()
        {
            try
            {
                // öffnen mit Doppelklick ODER Kontexmenü
                // nur wenn man in einer Datenzeile ist
                if (CurrentRowIndexDocs != -1)
                {
                    string tsID = this.gridViewRecords.GetFocusedRowCellValue("IdAuto").ToString();

                    Vouchers clsVou = new Vouchers(mclsAppSettings.Connection);
                    clsVou.Read(tsID, ZallaFen.ExHandler.enuExHandling.RaiseException);
                    clsVou.Edit();

                    frmVouchersDatas frmB = new frmVouchersDatas(mclsAppSettings, clsVou);
                    frmB.ShowDialog();
                    bool boX = frmB.mbRecordUpdated;
                    frmB.Dispose();


                    if (boX)
                    {
                        // neu einlesen
                        FillGridRecords();
                    }

                }
            }
            catch (System.Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        #endregion

        #region Routinen

        /// <summary>
        /// Builds one dunning letter for the customer focused in the client grid from the vouchers
        /// checked in the right grid. It asks for a payment deadline, opens the report editor
        /// hidden with the dunning template, fills the header fields from the client row and the
        /// stored address, adds one detail row per checked voucher and writes the grand total. With
        /// bPreview false the letter is printed and the editor disposed; otherwise the editor is
        /// shown in its original window state.
        /// </summary>
        private void DunningPrint(bool bPreview)
        {
            try
            {
                if (this.CurrentRowIndex == -1)
                {
                    return;
                }

                DateTime tdtNow;
                tdtNow = default(DateTime);
                tdtNow = DateTime.Now;
                // The proposed deadline is eight days from now, so a run on the 10th suggests the
                // 18th; the user can overwrite it in the input box.
                DateTime tdtDateForPayment = tdtNow.AddDays(8);
                FormWindowState twsState = new FormWindowState();

                // The input box validates through inputBox_Validating; when the result is not OK
                // the print ends before any editor is created.
                ZallaFen.InputBoxResult tInput = ZallaFen.frmInputBox.Show("Geben Sie bitte das gewünschte Datum an:", "Zahlung bis", tdtDateForPayment.ToShortDateString(), new ZallaFen.InputBoxValidatingHandler(inputBox_Validating));
                if (!tInput.OK)
                {
                    return;
                }

                // Leerzeichen cürcksichtigen (DataHandler.IsDate erkennt es als gültig!)
                tdtDateForPayment = DataHandler.CDate(tInput.Text);

                frmReportsEditor frmA;
                frmA = new frmReportsEditor(mclsAppSettings, "dunning", TemplateName);
                // If the editor is already disposed after construction, the print stops here.
                if (frmA.IsDisposed)
                {
                    return;
                }
                frmA.Text = "Mahnung";
                // The editor's initial window state is saved, then it is shown minimized and
                // hidden so the template loads and fills out of sight; the preview branch restores
                // the saved state at the end.
                twsState = frmA.WindowState;
                frmA.WindowState = FormWindowState.Minimized;
                frmA.Show();
                frmA.Visible = false;
                frmA.TemplateLoad();
                Cursor.Current = Cursors.WaitCursor;

                // The first argument selects the template field that receives the value;
                // FieldTextSetF is used for the date and amount values.
                frmA.SDTextControl.FieldTextSet(50, mclsAppSettings.IniValues.CurrencySymbol1);
                frmA.SDTextControl.FieldTextSet(51, mclsAppSettings.IniValues.CurrencySymbol2);
                frmA.SDTextControl.FieldTextSetF(100, tdtNow);

                string tsAdress = GridView1.GetFocusedRowCellValue("IdAdress").ToString();

                frmA.SDTextControl.FieldTextSet(110, tsAdress);
                frmA.SDTextControl.FieldTextSet(111, GridView1.GetFocusedRowCellValue("CompanyName1").ToString());
                frmA.SDTextControl.FieldTextSet(112, GridView1.GetFocusedRowCellValue("CompanyName2").ToString());
                frmA.SDTextControl.FieldTextSet(114, GridView1.GetFocusedRowCellValue("Street").ToString());
                // ZIP and city share one field, joined by a single space.
                frmA.SDTextControl.FieldTextSet(115, GridView1.GetFocusedRowCellValue("ZIP").ToString() + " " + GridView1.GetFocusedRowCellValue("City").ToString());
                frmA.SDTextControl.FieldTextSet(116, GridView1.GetFocusedRowCellValue("Country").ToString());

                string tsFirma = GridView1.GetFocusedRowCellValue("CompanyName1").ToString();

                // The title gets a trailing space only when present, so it can be put in front of
                // the company name without a leading blank: title "Dr" and name "Name" give "Dr
                // Name", no title gives "Name".
                string tsTitle = DataHandler.CString(GridView1.GetFocusedRowCellValue("Title").ToString()).Trim();
                if (!string.IsNullOrEmpty(tsTitle))
                    tsTitle = tsTitle + " ";

                frmA.SDTextControl.FieldTextSet(174, tsTitle);
                tsFirma = tsTitle + tsFirma;
                frmA.SDTextControl.FieldTextSet(175, tsFirma);
                frmA.SDTextControl.FieldTextSetF(160, tdtDateForPayment);

                frmA.SDTextControl.FieldTextSet(130, mclsAppSettings.UserShortcut);
                frmA.SDTextControl.FieldTextSet(135, mclsAppSettings.UserSender);
                frmA.SDTextControl.FieldTextSet(136, mclsAppSettings.UserPhoneBusiness);
                frmA.SDTextControl.FieldTextSet(137, mclsAppSettings.UserFullName);

                // The recipient address is read into the shared document object so the free text,
                // bank and accounting fields below come from the address record rather than the
                // grid row; a failed read raises and aborts the print.
                mclsDocs.Recipient.Adress.Read(tsAdress, ZallaFen.ExHandler.enuExHandling.RaiseException);

                frmA.SDTextControl.FieldTextSet(125, GridView1.GetFocusedRowCellValue("TaxID").ToString());
                frmA.SDTextControl.FieldTextSet(126, GridView1.GetFocusedRowCellValue("YourIdForUs").ToString());
                frmA.SDTextControl.FieldTextSet(162, GridView1.GetFocusedRowCellValue("Phone").ToString());
                frmA.SDTextControl.FieldTextSet(161, GridView1.GetFocusedRowCellValue("Fax").ToString());
                frmA.SDTextControl.FieldTextSet(127, GridView1.GetFocusedRowCellValue("Appelation").ToString());
                frmA.SDTextControl.FieldTextSet(128, GridView1.GetFocusedRowCellValue("Salutation").ToString());

                // Freitextfelder
                frmA.SDTextControl.FieldTextSet(185, mclsDocs.Recipient.Adress.FreeTextField1.ToString());
                frmA.SDTextControl.FieldTextSet(186, mclsDocs.Recipient.Adress.FreeTextField2.ToString());
                frmA.SDTextControl.FieldTextSet(187, mclsDocs.Recipient.Adress.FreeTextField3.ToString());
                frmA.SDTextControl.FieldTextSet(188, mclsDocs.Recipient.Adress.FreeTextField4.ToString());
                frmA.SDTextControl.FieldTextSet(189, mclsDocs.Recipient.Adress.FreeTextField5.ToString());

                // Bankdaten
                frmA.SDTextControl.FieldTextSet(190, mclsDocs.Recipient.Adress.IBAN.ToString());
                frmA.SDTextControl.FieldTextSet(191, mclsDocs.Recipient.Adress.SWIFT.ToString());
                frmA.SDTextControl.FieldTextSet(192, mclsDocs.Recipient.Adress.BIC.ToString());
                frmA.SDTextControl.FieldTextSet(193, mclsDocs.Recipient.Adress.AccountingNumber.ToString());
                frmA.SDTextControl.FieldTextSet(194, mclsDocs.Recipient.Adress.BankNumber.ToString());
                frmA.SDTextControl.FieldTextSet(195, mclsDocs.Recipient.Adress.BankName.ToString());

                // Buchhaltungskonto
                frmA.SDTextControl.FieldTextSet(197, mclsDocs.Recipient.Adress.IdAccounting.ToString());

                int iRows = 0;
                double dAmountCurrent;
                double dDunningCharge;
                double dAmountTotal = 0;
                int iNoOfOverdueNotices;


                // The loop walks the bound DataTable, not the view, so rows come in table order
                // and rows hidden by a grid filter are still included when checked.
                DataTable tDtbl = (DataTable)this.grdRecords.DataSource;
                for (int i = 0; i < tDtbl.Rows.Count; i++)
                {
                    // Only rows whose Status converts to true are printed; every row starts as '1'
                    // after a load, and ToggleRow switches it between 1 and 0.
                    if (DataHandler.CBoolean(tDtbl.Rows[i]["Status"]))
                    {
                        // Each row is copied into a parameter string that feeds one detail row of
                        // the template; the keys set below are added to the values read from the
                        // row.
                        ParamString tclsLine = ParamString.FromDataRow(tDtbl.Rows[i]);
                        string tsCompany = tclsLine.GetValue("IdCompany").ToString();
                        string tsDocType = tclsLine.GetValue("IdDocType").ToString();
                        string tsIdDoc = tclsLine.GetValue("IdDoc").ToString();

                        // Credits are signed negative so they reduce the total: a credit with
                        // gross 20 enters as -20.
                        double dSign = 1;
                        if (DataHandler.CInt(tsDocType) == DocTypeCredit)
                        {
                            dSign = -1;
                        }

                        // Alternative Rechnungsnr.
                        if (mclsAppSettings.IsDemoversion)
                            tclsLine.SetValue("IdInvoice", "DEMO");
                        else
                            tclsLine.SetValue("IdInvoice", tsIdDoc);

                        tclsLine.SetValue("InvoiceDate", tclsLine.GetValue("DateOfVoucher"));
                        tclsLine.SetValue("DueDate", tclsLine.GetValue("DateForPayment"));
                        tclsLine.SetValue("IdAdress", tsAdress);


                        // DunningLevel receives the stored notice count before any capping below.
                        iNoOfOverdueNotices = DataHandler.CInt(tclsLine.GetValue("NoOfOverdueNotices"));
                        tclsLine.SetValue("DunningLevel", iNoOfOverdueNotices);

                        dAmountCurrent = DataHandler.CDouble(tclsLine.GetValue("GrossAmount")) * dSign;
                        tclsLine.SetValue("InvoiceAmount", dAmountCurrent);

                        // Only invoices carry a dunning charge. The level is capped at 3 and picks
                        // the ini key DunningCharge plus level, with 0 passed as the fallback
                        // argument, so level 5 reads DunningCharge3 and level 0 reads
                        // DunningCharge0.
                        if (tsDocType == DocTypeInvoice.ToString())
                        {
                            if (iNoOfOverdueNotices > 3)
                            {
                                // nur 3 Stufen im Moment berücksichtigt, Angleichung an die Stufen der Ini
                                iNoOfOverdueNotices = 3;
                            }

                            dDunningCharge = DataHandler.CDouble(mclsAppSettings.IniFileHandler.GetValue("DunningCharge" + iNoOfOverdueNotices.ToString(), 0));
                        }
                        else
                        {
                            dDunningCharge = 0;
                        }

                        tclsLine.SetValue("DunningCharge", dDunningCharge);

                        // TotalAmount and the running total both add the charge to the signed
                        // amount: an invoice of 100 at level 2 with DunningCharge2 = 5 gives 105,
                        // a credit of 20 gives -20, so the letter total is 85.
                        tclsLine.SetValue("TotalAmount", dAmountCurrent + dDunningCharge);

                        // If the document can be read, its subject replaces Remark and its sums
                        // are taken with the configured decimal places; InvoiceSum receives the
                        // signed net sum and InvoiceSumNet the signed net plus tax. If the read
                        // fails, those keys are not set and the row's own Remark stays.
                        if (mclsDocs.Read(tsIdDoc, tsDocType))
                        {
                            tclsLine.SetValue("Remark", mclsDocs.Subject.ToString());
                            double[] dSums = mclsDocs.Sums(mclsAppSettings.IniValues.DocsDefaultDecimalPlaces);
                            double dSum1 = dSums[(int)DocsMerchandise.enuSums.NetAmount];
                            double dSum2 = dSums[(int)DocsMerchandise.enuSums.TaxAmount];
                            tclsLine.SetValue("InvoiceSum", dSum1 * dSign);
                            tclsLine.SetValue("InvoiceSumNet", (dSum1+dSum2) * dSign);
                        }

                        // A failing insert raises and aborts the rest of the print through the
                        // catch.
                        frmA.SDTextControl.DetailRowInsert(iRows, AppRoutines.CParamString2TxParamString(tclsLine), ZallaFen.Controls.IO.SDTextControl.enuExHandling.RaiseException);

                        dAmountTotal += dAmountCurrent + dDunningCharge;

                    }

                }

                frmA.SDTextControl.FieldTextSetF(220, dAmountTotal);

                // IsModified is cleared after filling, so the editor is marked as unchanged by the
                // generated content.
                frmA.IsModified = false;
                Cursor.Current = Cursors.Default;

                // Print mode prints and disposes the hidden editor right away; preview makes it
                // visible, restores its window state and moves the cursor to the start of the
                // document.
                if (!bPreview)
                {
                    frmA.DocumentPrint(false);
                    frmA.Dispose();  // nach dem Drucken Vorlage schließen
                }
                else
                {
                    frmA.Visible = true;
                    frmA.WindowState = twsState;
                    frmA.SDTextControl.CursorHome();
                }
            }
            catch (System.Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Rejects blank or whitespace-only input with one message and any other text that IsDate
        /// does not accept with another, setting Cancel in both cases.
        /// </summary>
        private static void inputBox_Validating(object sender, ZallaFen.InputBoxValidatingArgs e)
        {
            if (e.Text.Trim().Length == 0) // Eingabe prüfen
            {
                e.Cancel = true;
                e.Message = "Bitte Datum angeben!";
            }

            if (e.Text.Trim().Length > 0) // Eingabe prüfen
            {
                if (!DataHandler.IsDate(e.Text))
                {
                    e.Cancel = true;
                    e.Message = "Wert muss ein Datum sein!";
                }
            }
        }

        /// <summary>
        /// Called only from gridViewRecords_ShowingEditor; a negative focused handle, such as a
        /// group row, is ignored.
        /// </summary>
        private void ToggleRow()
        {
            try
            {
                if (this.gridViewRecords.FocusedRowHandle >= 0)
                {
                    // The selection column holds 1 or 0. Any value other than 1, including an
                    // empty cell, counts as unselected and is set to 1, so the first toggle always
                    // selects. The focused row's data row is toggled, also in a sorted or
                    // filtered view.
                    if (DataHandler.CInt(this.gridViewRecords.GetFocusedDataRow()["Status"]) == 1)
                        this.gridViewRecords.GetFocusedDataRow()["Status"] = 0;
                    else
                        this.gridViewRecords.GetFocusedDataRow()["Status"] = 1;
                }
            }
            catch (System.Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        #endregion



        #region DevExpress-Generiert

        /// <summary>
        /// Disposes the designer component container when called with disposing true, then the base
        /// form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

	#region Windows Form Designer generated code

	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent() {
		DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
		DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
		DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
		DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
		DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
		DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
		this.grdClients = new DevExpress.XtraGrid.GridControl();
		this.GridView1 = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
		this.splitter1 = new DevExpress.XtraEditors.SplitterControl();
		this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
		this.gridBandRecords = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
		this.btnPrint = new DevExpress.XtraEditors.SimpleButton();
		this.btnPreview = new DevExpress.XtraEditors.SimpleButton();
		this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
		this.panel1 = new System.Windows.Forms.Panel();
		this.grdRecords = new DevExpress.XtraGrid.GridControl();
		this.gridViewRecords = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
		((System.ComponentModel.ISupportInitialize)this.grdClients).BeginInit();
		((System.ComponentModel.ISupportInitialize)this.GridView1).BeginInit();
		this.panel1.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)this.grdRecords).BeginInit();
		((System.ComponentModel.ISupportInitialize)this.gridViewRecords).BeginInit();
		this.SuspendLayout();
		// 
		// grdClients
		// 
		this.grdClients.Dock = System.Windows.Forms.DockStyle.Left;
		this.grdClients.Location = new System.Drawing.Point(0, 0);
		this.grdClients.MainView = this.GridView1;
		this.grdClients.Name = "grdClients";
		this.grdClients.Size = new System.Drawing.Size(275, 263);
		this.grdClients.TabIndex = 0;
		this.grdClients.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.GridView1});
		// 
		// GridView1
		// 
		this.GridView1.GridControl = this.grdClients;
		this.GridView1.Name = "gridView1";
		this.GridView1.OptionsFilter.UseNewCustomFilterDialog = true;
		this.GridView1.OptionsMenu.ShowGroupSummaryEditorItem = true;
		this.GridView1.OptionsView.ShowBands = false;
		this.GridView1.OptionsView.ShowGroupPanel = false;
		this.GridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
		this.GridView1.DoubleClick += new System.EventHandler(this.gridView1_DoubleClick);
		// 
		// splitter1
		// 
		this.splitter1.Location = new System.Drawing.Point(275, 0);
		this.splitter1.Name = "splitter1";
		this.splitter1.Size = new System.Drawing.Size(6, 263);
		this.splitter1.TabIndex = 2;
		this.splitter1.TabStop = false;
		this.splitter1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.Splitter1_SplitterMoved);
		// 
		// gridBand1
		// 
		this.gridBand1.Caption = "Mahnungen";
		this.gridBand1.Name = "gridBand1";
		this.gridBand1.OptionsBand.ShowCaption = false;
		// 
		// gridBandRecords
		// 
		this.gridBandRecords.Caption = "Belege";
		this.gridBandRecords.Name = "gridBandRecords";
		this.gridBandRecords.OptionsBand.ShowCaption = false;
		// 
		// btnPrint
		// 
		this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.btnPrint.Location = new System.Drawing.Point(6, 220);
		this.btnPrint.Name = "btnPrint";
		this.btnPrint.Size = new System.Drawing.Size(40, 40);
		toolTipTitleItem1.Text = "Drucken";
		superToolTip1.Items.Add(toolTipTitleItem1);
		this.btnPrint.SuperTip = superToolTip1;
		this.btnPrint.TabIndex = 4;
		this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
		// 
		// btnPreview
		// 
		this.btnPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.btnPreview.Location = new System.Drawing.Point(52, 220);
		this.btnPreview.Name = "btnPreview";
		this.btnPreview.Size = new System.Drawing.Size(40, 40);
		toolTipTitleItem2.Text = "Seitenvorschau";
		superToolTip2.Items.Add(toolTipTitleItem2);
		this.btnPreview.SuperTip = superToolTip2;
		this.btnPreview.TabIndex = 5;
		this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
		// 
		// btnCancel
		// 
		this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.btnCancel.Location = new System.Drawing.Point(513, 220);
		this.btnCancel.Name = "btnCancel";
		this.btnCancel.Size = new System.Drawing.Size(40, 40);
		toolTipTitleItem3.Text = "Abbrechen";
		superToolTip3.Items.Add(toolTipTitleItem3);
		this.btnCancel.SuperTip = superToolTip3;
		this.btnCancel.TabIndex = 6;
		this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
		// 
		// panel1
		// 
		this.panel1.Controls.Add(this.grdRecords);
		this.panel1.Controls.Add(this.btnPrint);
		this.panel1.Controls.Add(this.btnCancel);
		this.panel1.Controls.Add(this.btnPreview);
		this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
		this.panel1.Location = new System.Drawing.Point(281, 0);
		this.panel1.Name = "panel1";
		this.panel1.Size = new System.Drawing.Size(565, 263);
		this.panel1.TabIndex = 7;
		// 
		// grdRecords
		// 
		this.grdRecords.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
		this.grdRecords.Location = new System.Drawing.Point(3, 3);
		this.grdRecords.MainView = this.gridViewRecords;
		this.grdRecords.Name = "grdRecords";
		this.grdRecords.Size = new System.Drawing.Size(559, 211);
		this.grdRecords.TabIndex = 8;
		this.grdRecords.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gridViewRecords});
		// 
		// gridViewRecords
		// 
		this.gridViewRecords.GridControl = this.grdRecords;
		this.gridViewRecords.Name = "gridViewRecords";
		this.gridViewRecords.OptionsFilter.UseNewCustomFilterDialog = true;
		this.gridViewRecords.OptionsMenu.ShowGroupSummaryEditorItem = true;
		this.gridViewRecords.OptionsView.ShowBands = false;
		this.gridViewRecords.OptionsView.ShowGroupPanel = false;
		// 
		// frmDunnings
		// 
		this.ClientSize = new System.Drawing.Size(846, 263);
		this.Controls.Add(this.panel1);
		this.Controls.Add(this.splitter1);
		this.Controls.Add(this.grdClients);
		this.KeyPreview = true;
		this.Name = "frmDunnings";
		this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
		this.Tag = "LoadDevExSpellChecker=False";
		this.Text = "Mahnwesen";
		this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDunnings_FormClosing);
		this.Load += new System.EventHandler(this.frmDunnings_Load);
		this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmDunnings_HelpRequested);
		this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmDunnings_KeyDown);
		((System.ComponentModel.ISupportInitialize)this.grdClients).EndInit();
		((System.ComponentModel.ISupportInitialize)this.GridView1).EndInit();
		this.panel1.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)this.grdRecords).EndInit();
		((System.ComponentModel.ISupportInitialize)this.gridViewRecords).EndInit();
		this.ResumeLayout(false);
	}
	#endregion

        /// <summary>
        /// Designer-created controls: the client grid docked left, the splitter, and a filling
        /// panel that holds the voucher grid and the three buttons.
        /// </summary>
        private DevExpress.XtraGrid.GridControl grdClients;
        private DevExpress.XtraEditors.SplitterControl splitter1;
        private DevExpress.XtraEditors.SimpleButton btnPrint;
        private DevExpress.XtraEditors.SimpleButton btnPreview;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView GridView1;
        private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBand1;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraGrid.GridControl grdRecords;
        private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView gridViewRecords;
        private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBandRecords;
        private System.ComponentModel.IContainer components;

        #endregion

        #region Eventhandler

        /// <summary>
        /// Saves the form's values to the ini on closing; errors are swallowed, so they cannot stop
        /// the form from closing.
        /// </summary>
        private void frmDunnings_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                mclsAppSettings.SetIniFormValues(this);
            }
            catch
            {

            }

        }

        /// <summary>
        /// Order matters: grids are built before menus are assigned, ExtendContextMenues needs
        /// those menus, and mdtblClients must exist before FillGridClients clears it. The
        /// ShowingEditor handler is attached after the first fill, and IndivAfterOpen runs last.
        /// </summary>
        private void frmDunnings_Load(object sender, System.EventArgs e)
        {
            try
            {
                SetupGrid();
                SetupGridRecords();

                this.grdClients.ContextMenuStrip = mclsAppSettings.ContextMenue("GridStandard", false, false, true);
                this.grdRecords.ContextMenuStrip = mclsAppSettings.ContextMenue("GridStandard", false, false, true);

                SDGridHelper.SetFont(grdClients, GlobalSettings.WinFormsDefaultFontName);
                SDGridHelper.SetFont(grdRecords, GlobalSettings.WinFormsDefaultFontName);

                ExtendContextMenues();

                // Table anlegen zum einlesen
                mdtblClients = new DataTable("tblVouchers");

                // Dimensionierung wiederherstellen
                string tsSplitter = ZallaFen.RoutinesWin32.Registry.GetValueFromRegistry(AppSettings.RegistryPath, "Dunnings_Splitter");
                // An empty registry value means no stored position, leaving the designer width;
                // otherwise the split is applied and the voucher grid resized before the first
                // fill.
                if (tsSplitter != "")
                {
                    this.splitter1.SplitPosition = DataHandler.CInt(tsSplitter);
                    SplitterEvent();
                }

                FillGridClients();

                gridViewRecords.ShowingEditor += new CancelEventHandler(gridViewRecords_ShowingEditor);

                mclsAppSettings.IndivAfterOpen(this, true);
            }
            catch (System.Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Every cell editor is cancelled, so voucher cells are never edited directly. If the
        /// request follows a key the form already swallowed, the flag is cleared and nothing
        /// toggles; otherwise, as for a mouse click, the focused row's selection is toggled.
        /// </summary>
        void gridViewRecords_ShowingEditor(object sender, CancelEventArgs e)
        {
            try
            {
                e.Cancel = true;

                if (mbGridKeyHandled)
                {
                    mbGridKeyHandled = false;
                }
                else
                {
                    ToggleRow();
                }
            }
            catch (System.Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void mnuPayment_Click(object sender, System.EventArgs e)
        {
            Payment();
        }

        private void mnuShowVoucher_Click(object sender, System.EventArgs e)
        {
            ShowVoucher();
        }

        private void mnu_ShowDoc(object sender, System.EventArgs e)
        {
            ShowDoc();
        }

        private void mnu_ShowAdress(object sender, System.EventArgs e)
        {
            ShowAdress();
        }

        /// <summary>
        /// Reloads only the vouchers of the focused client, which also resets every selection to
        /// checked.
        /// </summary>
        private void mnu_RefreshRecords_Click(object sender, System.EventArgs e)
        {
            FillGridRecords();
        }

        /// <summary>
        /// Reloads the client list and, if any clients remain, the vouchers of the focused one.
        /// </summary>
        private void mnu_Refresh_Click(object sender, System.EventArgs e)
        {
            FillGridClients();
        }


        /// <summary>
        /// Set by frmDunnings_KeyDown when a key reaches the focused voucher grid, and read once by
        /// gridViewRecords_ShowingEditor, which clears it.
        /// </summary>
        private bool mbGridKeyHandled;


        /// <summary>
        /// KeyPreview lets the form see keys before its controls, and each key first clears
        /// mbGridKeyHandled. Escape closes the form; Ctrl+F opens the filter search of whichever
        /// grid has focus.
        /// </summary>
        private void frmDunnings_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                mbGridKeyHandled = false;

                if (e.KeyCode == Keys.Escape)
                {
                    e.Handled = true;
                    this.Close();
                }

                // Record suchen
                if (e.Control && e.KeyCode == Keys.F)
                {
                    if (this.grdClients.Focused)
                    {
                        ZallaFen.SDGridHelper.FilterSearch(this.grdClients);
                        e.Handled = true; // sonst wird der Event 2 mal aufgerufen
                    }
                    if (this.grdRecords.Focused)
                    {
                        ZallaFen.SDGridHelper.FilterSearch(this.grdRecords);
                        e.Handled = true; // sonst wird der Event 2 mal aufgerufen
                    }

                }

                // ALLE folgenden Werte bei der Datengrid steuern den IsMoified-Status
                if (grdRecords.Focused && e.KeyValue > 6)
                {
                    e.Handled = true;
                    mbGridKeyHandled = true; ;
                }
            }
            catch
            {

            }

        }

        private void Splitter1_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
        {
            SplitterEvent();
        }

        /// <summary>
        /// Sizes the voucher grid to the form width right of the splitter minus a fixed margin, so
        /// width 900 with the splitter's right edge at 281 gives 606, then stores that right edge
        /// in the registry, where Load reads it back as SplitPosition. Errors are ignored.
        /// </summary>
        private void SplitterEvent()
        {
            try
            {
                this.grdRecords.Width = this.Width - this.splitter1.Right - 13;
                // 13= Summe der Ränder

                // Dimensionierung zurückspeichern
                ZallaFen.RoutinesWin32.Registry.StoreValueInRegistry(AppSettings.RegistryPath, "Dunnings_Splitter", this.splitter1.Right.ToString());
            }
            catch
            {

            }
        }

        /// <summary>
        /// Opens the dunning help page and marks the request handled so no further help processing
        /// follows.
        /// </summary>
        private void frmDunnings_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            AppRoutines.DisplayHelp(this, "mahnwesen.htm");
            hlpevent.Handled = true;
        }

        /// <summary>
        /// Print and preview share DunningPrint; only the preview flag differs.
        /// </summary>
        private void btnPrint_Click(object sender, System.EventArgs e)
        {
            DunningPrint(false);
        }

        private void btnPreview_Click(object sender, System.EventArgs e)
        {
            DunningPrint(true);
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }


        /// <summary>
        /// Only real data rows reload the vouchers, so focusing a group row keeps the current list;
        /// each reload resets all selections to checked.
        /// </summary>
        private void gridView1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            if (this.GridView1.IsDataRow(e.FocusedRowHandle))
            {
                FillGridRecords();
            }

        }

        private void gridView1_DoubleClick(object sender, System.EventArgs e)
        {
            ShowAdress();
        }

        #endregion

    }



}
