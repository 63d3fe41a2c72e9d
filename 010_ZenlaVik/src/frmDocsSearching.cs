/*
 * Shows a searchable list of documents of one document type and hands the chosen document number
 * and company back through SelectedID and SelectedIdCompany once the form closes. On load the grid
 * columns are built to match miParamDocType, the search box is filled from msDefaultValue, and a
 * search can start at once. Each search builds a database-specific SQL string in GetSQLString,
 * fills a DataTable and, for types other than 95 and 96, adds net and gross sums fetched through
 * DocsMerchandise. Scrolling until the last row is visible loads the next batch by excluding the
 * IdDoc/IdCompany pairs already loaded. The public fields must be set between construction and
 * Load, because SetupGrid, GetSQLString and the Load handler read them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using ZallaFen;
using ZallaFen.XML;
using ZenlaVik.Tables;
using SDImages;
using AlneZo;
using DevExpress.XtraGrid.Columns;
using ZenlaVik.Dialogs;
using System.Drawing;
using DevExpress.XtraGrid.Views.BandedGrid;
using DBConnection = ZallaFen.DBConnection;

namespace ZenlaVik
{
    public partial class frmDocsSearching : DevExpress.XtraEditors.XtraForm
    {

        // Parameter zum Aufruf des Formulars
        #region Private Props

        public int miParamDocType = 0;
        /// <summary>
        /// Company used in the WHERE clause only when DocsPurchaseUseCompanies or
        /// DocsSalesUseCompanies is set. The constructor replaces the initial 0 with the company
        /// from AppSettings, so callers who want another company must assign this after
        /// construction.
        /// </summary>
        public int miParamIdCompany = 0;
        /// <summary>
        /// Copied from the constructor argument. frmDocsSearching_Load clicks the search button
        /// when it is true, after the context menu and the base caption have been prepared.
        /// </summary>
        private bool boStartSearch;
        /// <summary>
        /// When true at load, the status radio group starts at index 2, so GetSQLString adds
        /// "D.CompletelyProcessed = 0" to the first search.
        /// </summary>
        public bool mbOnlyOpenDocs = false;     // only Docs, where not "completeyl processed"
        #endregion

        #region Private Met.-Vars
        /// <summary>
        /// Supplies the connection, database type, ini values, image list and exception handler to
        /// every method here. Dispose also writes the form's values back through it.
        /// </summary>
        private AppSettings mclsAppSettings;

        /// <summary>
        /// Form text captured during Load before any search. Every hit-count caption is built from
        /// this base, so repeated searches replace the count instead of appending to it.
        /// </summary>
        private string sFormCaption = "";

        // Member-Vars
        private DataTable mdtblRecords;
        /// <summary>
        /// IdDoc of the focused row, set by RecordSelected just before the form closes. It stays ""
        /// when the form is closed by Cancel or Escape, so callers can test it for empty.
        /// </summary>
        private string msSelectedID = "";
        /// <summary>
        /// IdCompany of the focused row, set together with msSelectedID. IdDoc alone can repeat
        /// across companies, so callers need both values.
        /// </summary>
        private string msSelectedIdCompany = "";
        /// <summary>
        /// Copied into the search box on load. Combined with StartSearch it becomes the term of the
        /// first search.
        /// </summary>
        public string msDefaultValue = "";

        private SDCustomFormatter SDFormatter;

        #region Popups

        /// <summary>
        /// Built in frmDocsSearching_Load. PrepareContextMenue then rewires its layout entries, and
        /// GridView1_ShowGridMenu shows it in place of the grid's own column and row menus.
        /// </summary>
        private ContextMenuStrip coMenue;

        #endregion

        #endregion

        /// <summary>
        /// The Forms Constructor
        /// </summary>
        /// <param name="clsX">The Appsetting-class</param>
        /// <param name="StartSearch">Automaticly trigger search-click</param>
        public frmDocsSearching(AppSettings clsX, bool StartSearch)
        {

            // This call is required by the Windows Form Designer.
            mclsAppSettings = clsX;
            // Stored form values are applied before InitializeComponent creates the controls.
            // SetupForm runs afterwards, once the controls exist.
            mclsAppSettings.SetFormValues(this);
            InitializeComponent();

            mclsAppSettings.SetupForm(this);

            // formatter setzten
            SDFormatter = new SDCustomFormatter();

            // The icon is converted from an image-list entry through GraphicsHelper rather than
            // loaded from a resource.
            this.Icon = GraphicsHelper.GetIconFromImage(ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 51)); // we use this to avoid black-bordered small - icons

            // The field still holds its initializer value 0 at this point, so this branch runs on
            // every construction.
            if (miParamIdCompany == 0)
            {
                miParamIdCompany = mclsAppSettings.IdCompany;
            }
            // Only stored here. The search itself has to wait for Load, because the grid columns
            // and mdtblRecords do not exist yet.
            boStartSearch = StartSearch;
        }


        /// <summary>
        /// Read-only view of msSelectedID. It is empty unless a row was confirmed.
        /// </summary>
        public string SelectedID => msSelectedID;

        /// <summary>
        /// Read-only view of msSelectedIdCompany. It is empty unless a row was confirmed.
        /// </summary>
        public string SelectedIdCompany => msSelectedIdCompany;

        /// <summary>
        /// Draws the form border with the application's own painter and the global default font
        /// name.
        /// </summary>
        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter() =>
            new ZallaFen.XtraFormPainter(this, LookAndFeel, GlobalSettings.WinFormsDefaultFontName);

        /// <summary>
        /// Code im Zusammenhang mit dem Setzen - Korrigieren des Grids
        /// </summary>
        /// <remarks></remarks>


        private void SetupGrid()
        {
            // Any exception while columns are built is shown through ExHandler. The grid keeps
            // whatever columns were added up to that point.
            try
            {
                // Band and view columns are cleared first, so the method builds the column set
                // from nothing.
                gridBand1.Columns.Clear();
                GridView1.Columns.Clear();

                // Mandant
                BandedGridColumn TempColumn1 = AppRoutines.GetDefaultColumn("IdCompany", "Mandant", true, 60);
                // Text-option settings only take effect when UseTextOptions is set. That is why it
                // comes together with the centering.
                TempColumn1.AppearanceCell.Options.UseTextOptions = true;
                TempColumn1.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                SDGridHelper.AddGridColumn(GridView1, gridBand1, TempColumn1);

                // This overload passes an extra name, "GridColumnId", in addition to field and
                // caption.
                BandedGridColumn TempColumn2 = AppRoutines.GetDefaultColumn("IdDoc", "Nummer", "GridColumnId", true, 80);
                TempColumn2.AppearanceCell.Options.UseTextOptions = true;
                TempColumn2.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                SDGridHelper.AddGridColumn(GridView1, gridBand1, TempColumn2);

                // Dates are shown as day.month.four-digit year, independent of the culture's
                // default pattern.
                BandedGridColumn TempColumn4 = AppRoutines.GetDefaultColumn("DocDate", "Datum", true, 70);
                TempColumn4.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                TempColumn4.DisplayFormat.FormatString = "dd.MM.yyyy";
                SDGridHelper.AddGridColumn(GridView1, gridBand1, TempColumn4);

                // Aufruf für Dokumenttyp Mail --> Absender - Hack da mehrer Events einen anderen Titel verwenden
                BandedGridColumn TempColAdress = AppRoutines.GetDefaultColumn("IdAdress", "Empfänger", true, 100);
                // Only the caption changes for type 96. The field stays IdAdress, so GetSQLString
                // needs no matching change.
                if (miParamDocType == 96)
                {
                    TempColAdress.Caption = "Absender";
                }
                SDGridHelper.AddGridColumn(GridView1, gridBand1, TempColAdress);

                SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("Matchcode", "Suchbegriff", false, 70));

                // These captions come from the ini values, so they follow the labels configured
                // for the address form.
                SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("CompanyName1", mclsAppSettings.IniValues.AdressCompanyName1, true, 100));
                SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("CompanyName2", mclsAppSettings.IniValues.AdressCompanyName2, true, 100));

                SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("Street", "Strasse", true, 80));
                SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("ZIP", "PLZ", true, 60));
                SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("City", "Ort", true, 80));
                SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("IdAccounting", "ID für FIBU", false, 80));

                // The named argument pboFixedWidth is set only for the two country columns in this
                // block.
                SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("IdCountry", "ID Land", false, 80, pboFixedWidth: true));
                SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("Country", "Land", false, 80, pboFixedWidth: true));
                SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("DisplayMessage", "Hinweistext", false, 80));
                SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("AssignedDirectory", "Zugeordneter Pfad", false, 80));
                SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("Title", "Titel", false, 80));
                SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("Salutation", "Briefanrede", false, 80));
                SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("Homepage", "Homepage", false, 80));
                SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("TaxID", "Ust.-Ident-Nr.", false, 80));
                SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("PaymentDays", "Nettotage", false, 80));
                SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("PaymentDiscountDays", "Skontotage", false, 80));
                SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("PaymentDiscount", "Skonto %", false, 80));

                // The columns depend on the type. 95 and 96 both get sender email, recipient email
                // and subject, in different orders, and 95 also gets the shipment date. 90 gets
                // only the subject. Every other type gets subject, document text, printed flag,
                // delivery address and user, followed by production-article columns for 21 or sum
                // and free-status columns for the rest.
                if (miParamDocType == 95)
                {
                    SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("Email", "Empfänger-Email", true, 80));
                    // Same dd.MM.yyyy display pattern as the document date.
                    BandedGridColumn TempColumn8 = AppRoutines.GetDefaultColumn("LastDateOfShipment", "Gesendet am", true, 70);
                    TempColumn8.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                    TempColumn8.DisplayFormat.FormatString = "dd.MM.yyyy";
                    SDGridHelper.AddGridColumn(GridView1, gridBand1, TempColumn8);
                    SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("EmailFrom", "Absender-Email", true, 80));
                    SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("Subject", "Betreff", true, 100));
                }
                else if (miParamDocType == 96)
                {
                    SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("EmailFrom", "Absender-Email", true, 80));
                    SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("Subject", "Betreff", true, 100));
                    SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("Email", "Empfänger-Email", true, 80));
                }
                else if (miParamDocType == 90)
                {
                    SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("Subject", "Betreff", true, 100));
                }
                else
                {
                    SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("Subject", "Betreff", true, 100));
                    SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("Ordertext", "Dokumenttext", true, 80));

                    // -----
                    BandedGridColumn TempColumn3 = AppRoutines.GetDefaultColumn("PrintoutOk", "Gedruckt", true, 20);
                    // The check editor is created by adding the "CheckEdit" type to the grid's
                    // repository and casting the result. The Name set next lets it be found again
                    // by name.
                    RepositoryItemCheckEdit TempCheckEdit = (RepositoryItemCheckEdit)grdRecords.RepositoryItems.Add("CheckEdit");

                    TempCheckEdit.Name = "rep_PrintoutOk";

                    // On MySQL_Connector, the checked and unchecked values become UInt64 1 and 0
                    // so the editor matches the values that connection returns.
                    ExtendMySQlCheckEdit(TempCheckEdit);

                    TempCheckEdit.PictureChecked = ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 45);
                    TempCheckEdit.PictureUnchecked = ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 93);
                    TempCheckEdit.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
                    TempColumn3.ColumnEdit = TempCheckEdit;
                    // The column is as wide as one icon plus 2 pixels. With a 16-pixel image list
                    // that is 18.
                    TempColumn3.Width = mclsAppSettings.ImageList16.ImageSize.Width + 2;
                    SDGridHelper.AddGridColumn(GridView1, gridBand1, TempColumn3);

                    SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("DeliveryAdress1", "Lieferadresse 1", false, 80));
                    SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("DeliveryAdress2", "Lieferadresse 2", false, 80));
                    SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("DeliveryStreet", "Lieferstrasse", false, 80));
                    SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("DeliveryZIP", "Lieferpostleitzahl", false, 40));
                    SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("DeliveryCity", "Lieferort", false, 40));
                    SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("LastUser", "Benutzer", false, 40));

                    // Type 21 shows production-article columns instead of sums. They match the
                    // extra AR columns and the LEFT JOIN that GetSQLString adds for 21.
                    if (miParamDocType == 21)
                    {
                        SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("IdArticleProduction", "Produktionsartikel", false, 40));
                        SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("DescriptionLine1", "Kurztext 1", false, 140));
                        SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("DescriptionLine2", "Kurztext 2", false, 140));
                    }
                    else
                    {
                        // TempColumn4 is reused. Each earlier column has already been handed to
                        // AddGridColumn, so overwriting the variable does not remove it.
                        TempColumn4 = AppRoutines.GetDefaultColumn("SumNet", "Summe netto", true, 80);
                        TempColumn4.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                        TempColumn4.AppearanceCell.Options.UseTextOptions = true;
                        TempColumn4.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                        // "c2" shows a currency value with two decimals in the current culture.
                        // The values themselves are filled in after each search.
                        TempColumn4.DisplayFormat.FormatString = "c2";
                        SDGridHelper.AddGridColumn(GridView1, gridBand1, TempColumn4);

                        TempColumn4 = AppRoutines.GetDefaultColumn("Sum", "Summe brutto", true, 80);
                        TempColumn4.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                        TempColumn4.AppearanceCell.Options.UseTextOptions = true;
                        TempColumn4.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                        TempColumn4.DisplayFormat.FormatString = "c2";
                        SDGridHelper.AddGridColumn(GridView1, gridBand1, TempColumn4);

                        // Free-status columns are built only when PathForDocumentStatus names an
                        // existing file.
                        if (this.UseFreeStatus())
                        {
                            // Free-status columns are one icon wide plus 5 pixels, for example 21
                            // with 16-pixel icons.
                            int seticonwidth = mclsAppSettings.ImageList16.ImageSize.Width + 5;

                            BandedGridColumn TempColumn9 = AppRoutines.GetDefaultColumn("FreeStatus1", "FreeStatus1", mclsAppSettings.IniValues.DocsSalesShowFreeStatus1, seticonwidth, pboFixedWidth: false);
                            // chkFreeEdit1 is created by InitFreeStatus, which Load runs before
                            // SetupGrid. It is renamed "rep_FreeStatus1" so that DisplayFreeStatus
                            // can look it up in RepositoryItems by that name.
                            chkFreeEdit1.Name = "rep_FreeStatus1";
                            grdRecords.RepositoryItems.Add(chkFreeEdit1);

                            ExtendMySQlCheckEdit(chkFreeEdit1);

                            // Only the unchecked picture is set here. The checked picture for each
                            // free status comes from the status XML in DisplayFreeStatus.
                            chkFreeEdit1.PictureUnchecked = ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 93);
                            chkFreeEdit1.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
                            TempColumn9.ColumnEdit = chkFreeEdit1;
                            SDGridHelper.AddGridColumn(GridView1, gridBand1, TempColumn9);

                            // The second and third free-status columns repeat the first one's
                            // setup with their own editors.
                            TempColumn9 = AppRoutines.GetDefaultColumn("FreeStatus2", "FreeStatus2", mclsAppSettings.IniValues.DocsSalesShowFreeStatus1, seticonwidth, pboFixedWidth: false);
                            chkFreeEdit2.Name = "rep_FreeStatus2";
                            grdRecords.RepositoryItems.Add(chkFreeEdit2);

                            ExtendMySQlCheckEdit(chkFreeEdit2);

                            chkFreeEdit2.PictureUnchecked = ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 93);
                            chkFreeEdit2.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
                            TempColumn9.ColumnEdit = chkFreeEdit2;
                            SDGridHelper.AddGridColumn(GridView1, gridBand1, TempColumn9);

                            TempColumn9 = AppRoutines.GetDefaultColumn("FreeStatus3", "FreeStatus3", mclsAppSettings.IniValues.DocsSalesShowFreeStatus1, seticonwidth, pboFixedWidth: false);
                            chkFreeEdit3.Name = "rep_FreeStatus3";
                            grdRecords.RepositoryItems.Add(chkFreeEdit3);
                            ExtendMySQlCheckEdit(chkFreeEdit3);

                            chkFreeEdit3.PictureUnchecked = ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 93);
                            chkFreeEdit3.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
                            TempColumn9.ColumnEdit = chkFreeEdit3;
                            SDGridHelper.AddGridColumn(GridView1, gridBand1, TempColumn9);

                            // Called after all three FreeStatus columns exist, because
                            // DisplayFreeStatus looks them up by field name to set their captions.
                            DisplayFreeStatus();
                        }
                    }
                }

                // Type 20 shows object columns. They match the S and O columns that GetSQLString
                // adds only for type 20.
                if (miParamDocType == 20)
                {
                    SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("IdObject", "Objekt ID", false, 40));
                    SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("Description", "Objekt Bezeichnung", false, 80));
                }

                // Delivery-date columns are shown for types 15, 50 and 21, in addition to the
                // columns chosen above.
                if (miParamDocType == 15 ||
                    miParamDocType == 50 ||
                    miParamDocType == 21)
                {
                    SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("DeliveryYear", "Liefertermin Jahr", true, 40));
                    SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("DeliveryWeek", "Liefertermin KW", true, 35));

                    TempColumn4 = AppRoutines.GetDefaultColumn("DeliveryDate", "Liefertermin fix", true, 60);
                    TempColumn4.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                    TempColumn4.DisplayFormat.FormatString = "dd.MM.yyyy";
                    SDGridHelper.AddGridColumn(GridView1, gridBand1, TempColumn4);
                }

                // -----
                BandedGridColumn TempColumn5 = AppRoutines.GetDefaultColumn("CompletelyProcessed", "Erledigt", true, 20);
                // Completion flag editor. It is added for every type and is also what the
                // "Alle/Erledigte/Offene" radio group filters on.
                RepositoryItemCheckEdit TempCheckEdit2 = (RepositoryItemCheckEdit)grdRecords.RepositoryItems.Add("CheckEdit");
                TempCheckEdit2.Name = "rep_CompletelyProcessed";

                ExtendMySQlCheckEdit(TempCheckEdit2);

                // Shows one picture for completed rows and the common unchecked picture otherwise.
                TempCheckEdit2.PictureChecked = ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 95);
                TempCheckEdit2.PictureUnchecked = ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 93);
                TempCheckEdit2.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
                TempColumn5.ColumnEdit = TempCheckEdit2;
                TempColumn5.Width = mclsAppSettings.ImageList16.ImageSize.Width + 2;
                SDGridHelper.AddGridColumn(GridView1, gridBand1, TempColumn5);

                // x runs from 1 to 5 and adds FreeTextField1 to FreeTextField5. Each caption is
                // read from ini key "AdressFreeTextField"+x, defaulting to "freies Feld"+x, for
                // example "freies Feld3" for x = 3.
                for (int x = 1; x < 6; x++)
                {
                    SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("FreeTextField" + x, mclsAppSettings.IniFileHandler.GetValue("AdressFreeTextField" + x, ("freies Feld" + x)).ToString(), mclsAppSettings.IniValues.DocsSearchShowFreeFields, 35, pboFixedWidth: false));
                }


                // --EMailAttachment - Anlang --
                BandedGridColumn TempColumn6 = AppRoutines.GetDefaultColumn("AttachmentCount", "Anhänge", false, 20);
                // RowIndex 1 places the attachment column on the second row of the banded layout.
                TempColumn6.RowIndex = 1;

                // The values are the integers 0 and 1 because the query reduces the attachment
                // count to 0 or 1. AllowGrayed false keeps the editor to two states.
                RepositoryItemCheckEdit TempCheckEdit3 = (RepositoryItemCheckEdit)grdRecords.RepositoryItems.Add("CheckEdit");
                TempCheckEdit3.Name = "rep_AttachmentCount";
                TempCheckEdit3.ValueUnchecked = 0;
                TempCheckEdit3.ValueChecked = 1;
                TempCheckEdit3.PictureChecked = ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 118);
                TempCheckEdit3.PictureUnchecked = ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 93);
                TempCheckEdit3.AllowGrayed = false;
                TempCheckEdit3.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
                TempColumn6.ColumnEdit = TempCheckEdit3;
                TempColumn6.Width = mclsAppSettings.ImageList16.ImageSize.Width + 2;
                SDGridHelper.AddGridColumn(GridView1, gridBand1, TempColumn6);
                // SentAsMail backs the row-colouring condition below, which looks the column up by
                // its field name.
                SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("SentAsMail", "gemailt", false, 35));
                // -- Anhänge - Ende --

                StyleFormatCondition TempCondition = new StyleFormatCondition();
                // The Tag identifies this condition among the view's FormatConditions.
                TempCondition.Tag = "frmDocsSearching_SentAsMail";
                // The colour is stored in the ini as an ARGB integer and converted with
                // Color.FromArgb.
                TempCondition.Appearance.ForeColor = Color.FromArgb(mclsAppSettings.IniValues.DocsSentAsMailColor);
                TempCondition.Appearance.Options.UseForeColor = true;
                // ApplyToRow colours the whole row, not only the SentAsMail cell, when the value
                // equals true.
                TempCondition.ApplyToRow = true;
                // The column lookup must follow the AddGridColumn call above, otherwise Column
                // would be null.
                TempCondition.Column = GridView1.Columns["SentAsMail"];
                TempCondition.Condition = FormatConditionEnum.Equal;
                TempCondition.Value1 = true;
                // Eintrag in FormatConditions
                GridView1.FormatConditions.Add(TempCondition);

                // The band is attached to the view here. The columns added after this line still
                // go into gridBand1.
                GridView1.Bands.AddRange(new GridBand[] { gridBand1 });

                // The query sets InvoiceCompleteCount to 1 when the document type is 30 and it is
                // completely processed. The condition below colours such rows.
                SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("InvoiceCompleteCount", "Rechnung erledigt", false, 35));
                StyleFormatCondition TempCondition2 = new StyleFormatCondition();
                TempCondition2.Tag = "frmDocsSearching_InvoiceCompleteCount";
                TempCondition2.Appearance.ForeColor = Color.FromArgb(mclsAppSettings.IniValues.DocsInvoiceColor);
                TempCondition2.Appearance.Options.UseForeColor = true;
                TempCondition2.ApplyToRow = true;
                TempCondition2.Column = GridView1.Columns["InvoiceCompleteCount"];
                TempCondition2.Condition = FormatConditionEnum.Equal;
                // The integer 1 matches the integer that the query produces, which MySQL and
                // MariaDB cast to signed integer.
                TempCondition2.Value1 = 1;
                GridView1.FormatConditions.Add(TempCondition2);

                // The query sets HasInvoiceCount to 1 for types 15 and 20 whose HasInvoice flag is
                // set.
                SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("HasInvoiceCount", "hat Rechnung", false, 35));
                StyleFormatCondition TempCondition3 = new StyleFormatCondition();
                TempCondition3.Tag = "frmDocsSearching_HasInvoiceCount";
                TempCondition3.Appearance.ForeColor = Color.FromArgb(mclsAppSettings.IniValues.DocsOrderHasInvoiceColor);
                TempCondition3.Appearance.Options.UseForeColor = true;
                TempCondition3.ApplyToRow = true;
                TempCondition3.Column = GridView1.Columns["HasInvoiceCount"];
                TempCondition3.Condition = FormatConditionEnum.Equal;
                TempCondition3.Value1 = 1;
                GridView1.FormatConditions.Add(TempCondition3);

                // The saved layout is restored last, so it applies to the complete column set
                // built above.
                if (mclsAppSettings.IniValues.ReloadGridLayoutAutomatically)
                {
                    this.ReloadGridLayout(grdRecords);
                }
            }
            // Fehlerabfang
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }    // Private Sub SetupGrid() ------------------------------

        /// <summary>
        /// Returns true only when PathForDocumentStatus is non-empty and the file exists. SetupGrid
        /// and DisplayFreeStatus both use it as their gate.
        /// </summary>
        private bool UseFreeStatus()
        {
            bool functionReturnValue = false;

            if (!string.IsNullOrEmpty(mclsAppSettings.IniValues.PathForDocumentStatus))
            {
                if (File.Exists(mclsAppSettings.IniValues.PathForDocumentStatus))
                {
                    functionReturnValue = true;
                }
            }


            return functionReturnValue;
        }

        /// <summary>
        /// Reads the status XML and uses the DocsMerchandise text for the current type to pick a
        /// node-name prefix. For iStatus 1 to 3 it looks up that prefix plus the number, then sets
        /// the FreeStatus column caption from the "Description" attribute and the checked picture
        /// from the "Icon" image-list index.
        /// </summary>
        private void DisplayFreeStatus()
        {
            try
            {
                if (UseFreeStatus())
                {
                    SDXML xml = new SDXML(mclsAppSettings.IniValues.PathForDocumentStatus);
                    // Nothing changes unless SDXML accepts the file as one of its own documents.
                    // The columns then keep the captions and pictures from SetupGrid.
                    if (xml.IsZenlaVikXmlDocument)
                    {
                        xml.GetDocument();
                        System.Xml.XmlNodeList StatusSheetList = xml.NodeList("StatusSheet");
                        DocsMerchandise merch = new DocsMerchandise(mclsAppSettings.Connection, mclsAppSettings.IdCompany, miParamDocType, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
                        merch.DocText();
                        string nodeSearchSheet = "";
                        // A DocText of "Auftrag" gives "OrderFreeStatus", and the loop below then
                        // looks for OrderFreeStatus1, OrderFreeStatus2 and OrderFreeStatus3. Any
                        // text not listed leaves nodeSearchSheet empty, so no column changes.
                        switch (merch.DocText())
                        {
                            case "Angebot":
                                nodeSearchSheet = "OfferFreeStatus";
                                break;
                            case "Auftrag":
                                nodeSearchSheet = "OrderFreeStatus";
                                break;
                            case "Lieferschein":
                                nodeSearchSheet = "DeliveryFreeStatus";
                                break;
                            case "Rechnung":
                                nodeSearchSheet = "InvoiceFreeStatus";
                                break;
                            case "Kundendienstauftrag":
                                nodeSearchSheet = "ServiceOrderFreeStatus";
                                break;
                            case "Gutschrift":
                                nodeSearchSheet = "CreditAdviceFreeStatus";
                                break;
                            case "Barverkauf":
                                nodeSearchSheet = "CashSaleFreeStatus";
                                break;
                            case "Preisanfrage":
                                nodeSearchSheet = "PriceRequestFreeStatus";
                                break;
                            case "Bestellung":
                                nodeSearchSheet = "SupplierOrderFreeStatus";
                                break;
                            case "Eingangslieferschein":
                                nodeSearchSheet = "SupplierDeliveryFreeStatus";
                                break;
                            case "Eingangsrechnung":
                                nodeSearchSheet = "SupplierInvoiceFreeStatus";
                                break;
                        }


                        // Requires both a StatusSheet list and a prefix, and only acts on elements
                        // named "StatusSheet".
                        if (StatusSheetList != null && !string.IsNullOrEmpty(nodeSearchSheet))
                        {
                            for (int i = 0; i < StatusSheetList.Count; i++)
                            {
                                if (StatusSheetList[i].Name == "StatusSheet")
                                {
                                    for (int iStatus = 1; iStatus < 4; iStatus++)
                                    {
                                        // The "//" prefix makes XPath search from the document
                                        // root rather than only below StatusSheetList[i].
                                        System.Xml.XmlNode node = StatusSheetList[i].SelectSingleNode("//" + nodeSearchSheet + iStatus);
                                        if (node != null)
                                        {
                                            ParamString statuscol = xml.GetAttributes(node);
                                            // The icon index is converted with DataHandler.CInt.
                                            // An empty Description keeps the caption that
                                            // SetupGrid set.
                                            int iconnumber = DataHandler.CInt(statuscol.GetValue("Icon").ToString());
                                            string headertext = statuscol.GetValue("Description").ToString();
                                            if (!string.IsNullOrEmpty(headertext))
                                            {
                                                GridView1.Columns["FreeStatus" + iStatus].Caption = headertext;
                                            }
                                            ((RepositoryItemCheckEdit)grdRecords.RepositoryItems["rep_FreeStatus" + iStatus]).PictureChecked = ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, iconnumber);
                                        }
                                    }
                                }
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

        /// <summary>
        /// Chooses the email layout file for types 95 and 96 and the per-type document layout
        /// otherwise. It passes null sender and args, which the restore handlers do not use.
        /// </summary>
        private void ReloadGridLayout(DevExpress.XtraGrid.GridControl grd)
        {
            try
            {
                if (miParamDocType != 95 && miParamDocType != 96)
                {
                    RestoreLayoutDocSearching(null, null);
                }
                else
                {
                    RestoreLayoutEmailSearching(null, null);
                }

            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        /// <summary>
        /// Only MySQL_Connector gets the UInt64 values. Other databases, MariaDB included, keep the
        /// editor's default checked and unchecked values.
        /// </summary>
        private void ExtendMySQlCheckEdit(RepositoryItemCheckEdit edit)
        {
            if (mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MySQL_Connector)
            {
                edit.ValueChecked = (UInt64)1;
                edit.ValueUnchecked = (UInt64)0;
            }
        }

        /// <summary>
        /// Builds the complete search query from the search box, the status radio group and the
        /// type. sNotIn is appended to the WHERE clause as-is, and an empty string adds nothing.
        /// </summary>
        private string GetSQLString(string sNotIn)
        {
            string sSQL = "SELECT ";
            string stempMatchField;
            string sPlaceholder = "";
            // Types 95 and 96 read name and address from tblAdress (A). All other types read them
            // from the recipient copy in tblDocs_Recipients (R).
            if (miParamDocType != 95 && miParamDocType != 96)
            {
                stempMatchField = "R.CompanyName1,R.ZIP,R.City,R.Street,";
            }
            else
            {
                stempMatchField = "A.CompanyName1,A.ZIP,A.City,A.Street,";
            }

            // Results are limited to 50 rows: TOP 50 for the SQL Server and Ado types here, LIMIT
            // 50 after ORDER BY for MySQL and MariaDB. GridView1_TopRowChanged loads the following
            // batches.
            if (mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.MsSqlServer
                || mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.MsSqlServerExtern
                || mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.Ado)
            // only top 50
            {
                sSQL = "SELECT TOP 50 ";
            }
            // stempMatchField supplies CompanyName1, ZIP, City and Street from R or A. Each column
            // name here must match a FieldName in SetupGrid to be shown.
            sSQL += "D.IdCompany,D.DocDate,D.IdDoc,D.Ordertext,D.CompletelyProcessed,D.PrintoutOk,D.Subject,D.DeliveryYear,D.DeliveryWeek,D.DeliveryDate,R.IdAdress," + stempMatchField + "A.Matchcode,A.CompanyName2,R.FreeTextField1,R.FreeTextField2, D.FreeStatus1, D.FreeStatus2, D.FreeStatus3,R.FreeTextField3,R.FreeTextField4,R.FreeTextField5,A.IdAccounting,D.DeliveryAdress1, D.DeliveryAdress2, D.DeliveryStreet, D.DeliveryZIP, D.DeliveryCity, R.Email,R.LastDateOfShipment,R.EmailFrom, D.SentAsMail, ";
            // Benutzer
            sSQL += "(SELECT Shortcut FROM tblEmployees WHERE ID = D.IdClerk) AS LastUser, R.IdCountry, (Select Country From tblCountries AS C WHERE C.Nr = R.IdCountry) AS Country, A.DisplayMessage, A.AssignedDirectory, A.Title, A.Salutation, A.Homepage, A.TaxID, A.PaymentDays, A.PaymentDiscountDays, A.PaymentDiscount ";
            // Type 21 adds the production article and its two description lines from the AR join
            // added further down.
            if (miParamDocType == 21)
            {
                sSQL += ",D.IdArticleProduction, AR.DescriptionLine1, AR.DescriptionLine2 ";
            }

            // Each database gets its own syntax. MsSqlServer uses CStr, IIF and -1 as the true
            // value. MsSqlServerExtern and Ado use CONVERT, CASE and 1. MySQL and MariaDB use
            // CONCAT, CAST and CASE, and cast the flags to signed integer.
            switch (mclsAppSettings.DatabaseType)
            {
                case DataHandler.SupportedDatabases.MsSqlServer:
                    // The placeholder builds the attachment key in the layout named by
                    // SourceField. IdDoc 1234, IdDocType 30 and IdCompany 1 give "1234|30|1".
                    sPlaceholder = "CStr(D.IdDoc) + '|' + CStr(D.IdDocType) + '|' + CStr(D.IdCompany)";
                    sSQL += ",IIF((D.IdDocType=30 AND D.CompletelyProcessed=-1),1,0) AS InvoiceCompleteCount, IIF((D.IdDocType IN (15,20) AND D.HasInvoice=-1),1,0) AS HasInvoiceCount";
                    // The attachment count is reduced to 0 or 1, which is exactly what the
                    // AttachmentCount check editor expects.
                    sSQL += ",IIF((SELECT COUNT(IdAuto) FROM tblFileAttachments WHERE SourceTable='tblDocs' AND SourceField='IdDoc|IdDocType|IdCompany' AND SourceId=" + sPlaceholder + ")=0,0,1) AS AttachmentCount";

                    break;
                case DataHandler.SupportedDatabases.MsSqlServerExtern:
                case DataHandler.SupportedDatabases.Ado:
                    sPlaceholder = "CONVERT(varchar,D.IdDoc) + '|' + CONVERT(varchar,D.IdDocType) + '|' + CONVERT(varchar,D.IdCompany)";
                    sSQL += ",CASE WHEN (D.IdDocType=30 AND D.CompletelyProcessed=1) THEN 1 ELSE 0 END AS InvoiceCompleteCount, CASE WHEN (D.IdDocType IN (15,20) AND D.HasInvoice=1) THEN 1 ELSE 0 END AS HasInvoiceCount";
                    sSQL += ",CASE WHEN (SELECT COUNT(IdAuto) FROM tblFileAttachments WHERE SourceTable='tblDocs' AND SourceField='IdDoc|IdDocType|IdCompany' AND SourceId=" + sPlaceholder + ")=0 THEN 0 ELSE 1 END AS AttachmentCount";

                    break;
                case DataHandler.SupportedDatabases.MySQL_Connector:
                case DataHandler.SupportedDatabases.MariaDB:
                    sPlaceholder = "CONCAT(CAST(D.IdDoc AS char), '|', CAST(D.IdDocType AS char), '|',CAST(D.IdCompany AS char))";
                    sSQL += ",CAST(CASE WHEN (D.IdDocType=30 AND D.CompletelyProcessed=1) THEN 1 ELSE 0 END AS signed integer) AS InvoiceCompleteCount, CAST(CASE WHEN (D.IdDocType IN (15,20) AND D.HasInvoice=1) THEN 1 ELSE 0 END AS signed integer) AS HasInvoiceCount";
                    sSQL += ",CAST(CASE WHEN (SELECT COUNT(IdAuto) FROM tblFileAttachments WHERE SourceTable='tblDocs' AND SourceField='IdDoc|IdDocType|IdCompany' AND SourceId=" + sPlaceholder + ")=0 THEN 0 ELSE 1 END AS signed integer) AS AttachmentCount";

                    break;
            }
            // Every type joins documents to recipients and addresses on the three-part key IdDoc,
            // IdDocType and IdCompany. Type 21 adds a LEFT JOIN to tblArticles, and type 20 is
            // handled in the branch below.
            if (miParamDocType != 20)
            {
                sSQL += " FROM (tblDocs D INNER JOIN (tblAdress A INNER JOIN tblDocs_Recipients R ON A.ID = R.IdAdress) ON (D.IdDoc = R.IdDoc) AND (D.IdDocType = R.IdDocType) AND (D.IdCompany = R.IdCompany))";
                if (miParamDocType == 21)
                {
                    sSQL += "LEFT JOIN tblArticles AS AR ON D.IdArticleProduction = AR.ID ";
                }
            }
            else
            {
                // For type 20 the service and object columns go into the select list before FROM.
                // The service lines are inner-joined, so documents without one are not returned.
                sSQL += ", S.IdObject, S.IdLine, O.Description ";
                sSQL += "FROM ((tblDocs AS D INNER JOIN (tblAdress AS A INNER JOIN tblDocs_Recipients AS R ON A.ID = R.IdAdress) ON (D.IdDoc = R.IdDoc) AND (D.IdDocType = R.IdDocType) AND (D.IdCompany = R.IdCompany)) INNER JOIN tblDocs_Service AS S ON (D.IdDoc = S.IdDoc) AND (D.IdDocType = S.IdDocType) AND (D.IdCompany = S.IdCompany)) LEFT JOIN tblObjects_Details AS O ON (S.IdLine = O.Line) AND (S.IdObject = O.IdDoc) AND (S.IdCompany = O.IdCompany)";
            }

            // Purchase and sales types each have their own ini switch that decides whether the
            // search is limited to miParamIdCompany or covers all companies of the type.
            string sFilter = "";
            if (DocsMerchandise.IsPurchaseDoc(miParamDocType))
            {
                if (mclsAppSettings.IniValues.DocsPurchaseUseCompanies)
                {
                    sFilter = " WHERE D.IdCompany=" + miParamIdCompany + " AND D.IdDocType=" + miParamDocType;
                }
                else
                {
                    sFilter = " WHERE D.IdDocType=" + miParamDocType;
                }
            }
            else
            {
                if (mclsAppSettings.IniValues.DocsSalesUseCompanies)
                {
                    sFilter = " WHERE D.IdCompany=" + miParamIdCompany + " AND D.IdDocType=" + miParamDocType;
                }
                else
                {
                    // Lieferscheine werden jetzt ohne weiteres Where-Kriterium abgefragt, da die Firma bei den Lieferscheinen oft als QuellIdCompany steht
                    sFilter = " WHERE D.IdDocType=" + miParamDocType;
                }
            }

            // The search text is escaped for use in a LIKE pattern before SQLSearchHelper builds
            // the condition.
            string sCompareField = ZallaFen.TableHandler.EscapeLikeValue(ptxtSearchfield.Text);

            string sSource = "";
            // Field values are joined with " + " for the SQL Server-style types. MySQL and MariaDB
            // use ", " and have the whole list wrapped in CONCAT further down.
            string sDelimiter = " + ";

            if (mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MySQL_Connector || mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MariaDB)
                sDelimiter = ", ";

            // Numeric columns such as IdDoc, SourceIdDoc and DeliveryWeek get the extra arguments
            // with a length, so document numbers can be matched by the same text search.
            sSource = SQLSearchHelper.ISNULLCondition("D.IdDoc", mclsAppSettings.mDatabaseType, true, 20);   // searching also for DocIDs
            if (miParamDocType != 95 && miParamDocType != 96)
            {
                sSource += sDelimiter + SQLSearchHelper.ISNULLCondition("R.CompanyName1", mclsAppSettings.mDatabaseType);
                sSource += sDelimiter + SQLSearchHelper.ISNULLCondition("R.CompanyName2", mclsAppSettings.mDatabaseType);
                sSource += sDelimiter + SQLSearchHelper.ISNULLCondition("R.ZIP", mclsAppSettings.mDatabaseType);
                sSource += sDelimiter + SQLSearchHelper.ISNULLCondition("R.City", mclsAppSettings.mDatabaseType);
                sSource += sDelimiter + SQLSearchHelper.ISNULLCondition("R.Street", mclsAppSettings.mDatabaseType);
            }
            else
            {
                sSource += sDelimiter + SQLSearchHelper.ISNULLCondition("A.CompanyName1", mclsAppSettings.mDatabaseType);
                sSource += sDelimiter + SQLSearchHelper.ISNULLCondition("A.CompanyName2", mclsAppSettings.mDatabaseType);
                sSource += sDelimiter + SQLSearchHelper.ISNULLCondition("A.ZIP", mclsAppSettings.mDatabaseType);
                sSource += sDelimiter + SQLSearchHelper.ISNULLCondition("A.City", mclsAppSettings.mDatabaseType);
                sSource += sDelimiter + SQLSearchHelper.ISNULLCondition("A.Street", mclsAppSettings.mDatabaseType);
            }
            // Type 95 also searches the recipient email and type 96 the sender email, matching the
            // email columns each shows.
            if (miParamDocType == 95)   // Mahnung
            {
                sSource += sDelimiter + SQLSearchHelper.ISNULLCondition("R.Email", mclsAppSettings.mDatabaseType);
            }
            else if (miParamDocType == 96)
            {
                sSource += sDelimiter + SQLSearchHelper.ISNULLCondition("R.EmailFrom", mclsAppSettings.mDatabaseType);
            }
            sSource += sDelimiter + SQLSearchHelper.ISNULLCondition("D.Ordertext", mclsAppSettings.mDatabaseType);
            sSource += sDelimiter + SQLSearchHelper.ISNULLCondition("D.Subject", mclsAppSettings.mDatabaseType);
            sSource += sDelimiter + SQLSearchHelper.ISNULLCondition("A.Matchcode", mclsAppSettings.mDatabaseType);
            // The source document number is searchable too, so a document can be found by the
            // number it was created from.
            sSource += sDelimiter + SQLSearchHelper.ISNULLCondition("D.SourceIdDoc", mclsAppSettings.mDatabaseType, true, 20);

            sSource += sDelimiter + SQLSearchHelper.ISNULLCondition("D.DeliveryAdress1", mclsAppSettings.mDatabaseType);
            sSource += sDelimiter + SQLSearchHelper.ISNULLCondition("D.DeliveryAdress2", mclsAppSettings.mDatabaseType);
            sSource += sDelimiter + SQLSearchHelper.ISNULLCondition("D.DeliveryStreet", mclsAppSettings.mDatabaseType);
            sSource += sDelimiter + SQLSearchHelper.ISNULLCondition("D.DeliveryZip", mclsAppSettings.mDatabaseType);
            sSource += sDelimiter + SQLSearchHelper.ISNULLCondition("D.DeliveryCity", mclsAppSettings.mDatabaseType);

            sSource += sDelimiter + SQLSearchHelper.ISNULLCondition("R.FreeTextField1", mclsAppSettings.mDatabaseType);
            sSource += sDelimiter + SQLSearchHelper.ISNULLCondition("R.FreeTextField2", mclsAppSettings.mDatabaseType);

            if (miParamDocType == 21)
            {
                sSource += sDelimiter + SQLSearchHelper.ISNULLCondition("D.IdArticleProduction", mclsAppSettings.mDatabaseType);
                sSource += sDelimiter + SQLSearchHelper.ISNULLCondition("AR.DescriptionLine1", mclsAppSettings.mDatabaseType);
            }
            if (miParamDocType == 20)
            {
                sSource += sDelimiter + SQLSearchHelper.ISNULLCondition("O.Description", mclsAppSettings.mDatabaseType);
            }

            // DeliveryWeek is the last searched field and gets a length of 3.
            sSource += sDelimiter + SQLSearchHelper.ISNULLCondition("D.DeliveryWeek", mclsAppSettings.mDatabaseType, true, 3);
            // MySQL and MariaDB have no "+" for strings, so the comma-separated list becomes one
            // CONCAT call.
            if (mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MySQL_Connector || mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MariaDB)
                sSource = "CONCAT(" + sSource + ")";

            // The condition is combined with AND and put in parentheses, so it cannot widen the
            // type and company filter before it.
            sFilter += " AND (" + SQLSearchHelper.ANDCondition(sCompareField, sSource) + ")";


            // Index 0 adds nothing. Index 1 adds completed documents only, tested as -1 on
            // MsSqlServer and as 1 elsewhere. Index 2 adds open documents, tested as 0.
            switch (radioGroupStatus.SelectedIndex)
            {
                case 0: // alles
                    sFilter = "" + sFilter;
                    break;
                case 1: // erledigt
                    if (mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.MsSqlServer)
                    {
                        sFilter += " AND (D.CompletelyProcessed = -1)";
                    }
                    else
                    {
                        sFilter += " AND (D.CompletelyProcessed = 1)";
                    }
                    break;
                case 2: // offene
                    sFilter += " AND (D.CompletelyProcessed = 0)";
                    break;
            }

            // GridView1_TopRowChanged passes a string of " AND NOT (...)" clauses here, one per
            // loaded row.
            if (!string.IsNullOrEmpty(sNotIn))
            {
                sFilter += sNotIn;
            }


            // Sorting on CompletelyProcessed puts open rows (0) before completed ones (1) on most
            // types, but on MsSqlServer the true value -1 sorts first. Within each group the
            // newest date comes first.
            string soOrderBy = " ORDER BY D.CompletelyProcessed, D.DocDate DESC";
            if (mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.MySQL_Connector || mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.MariaDB)
                soOrderBy += " LIMIT 50 ";

            // The result is select list, FROM clause, WHERE filter and ORDER BY, with LIMIT 50
            // only on MySQL and MariaDB.
            return sSQL + sFilter + soOrderBy;
        }
        #region "Destructor: Free Ressources"

        /// <summary>
        /// Form values are written back through AppSettings on every Dispose call, before the
        /// components and the base form are released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            mclsAppSettings.SetIniFormValues(this);

            if (disposing)
            {
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }    // Public Overloads Sub Dispose() Implements IDisposable.Dispose

        #endregion

        /// <summary>
        /// The generic click handler on the SaveLayout, RestoreLayout and DeleteLayout menu items
        /// is replaced with this form's handlers. Types 95 and 96 then share one email layout file,
        /// while other types get one file per type. Requires coMenue to have been built in Load.
        /// </summary>
        private void PrepareContextMenue()
        {
            try
            {
                // Without a menu there is nothing to rewire, and the method returns quietly.
                if (coMenue != null)
                {
                    if (miParamDocType == 95 || miParamDocType == 96)
                    {
                        ToolStripMenuItem saveItem = (ToolStripMenuItem)coMenue.Items["SaveLayout"];
                        saveItem.Click -= mclsAppSettings.ToolStripMenuItem_Click;
                        saveItem.Click += SaveLayoutEmailSearching;

                        ToolStripMenuItem restoreItem = (ToolStripMenuItem)coMenue.Items["RestoreLayout"];
                        restoreItem.Click -= mclsAppSettings.ToolStripMenuItem_Click;
                        restoreItem.Click += RestoreLayoutEmailSearching;

                        ToolStripMenuItem deleteItem = (ToolStripMenuItem)coMenue.Items["DeleteLayout"];
                        deleteItem.Click -= mclsAppSettings.ToolStripMenuItem_Click;
                        deleteItem.Click += DeleteLayoutEmailSearching;
                    }
                    else
                    {
                        ToolStripMenuItem saveItem = (ToolStripMenuItem)coMenue.Items["SaveLayout"];
                        saveItem.Click -= mclsAppSettings.ToolStripMenuItem_Click;
                        saveItem.Click += SaveLayoutDocSearching;

                        ToolStripMenuItem restoreItem = (ToolStripMenuItem)coMenue.Items["RestoreLayout"];
                        restoreItem.Click -= mclsAppSettings.ToolStripMenuItem_Click;
                        restoreItem.Click += RestoreLayoutDocSearching;

                        ToolStripMenuItem deleteItem = (ToolStripMenuItem)coMenue.Items["DeleteLayout"];
                        deleteItem.Click -= mclsAppSettings.ToolStripMenuItem_Click;
                        deleteItem.Click += DeleteLayoutDocSearching;
                    }
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }    // private void PrepareContextMenue()

        /// <summary>
        /// Focuses the first grid row only when there are results and the search box is not empty.
        /// Otherwise the search box keeps the focus. mdtblRecords must exist, which is why Load
        /// creates it first.
        /// </summary>
        private void SetCurrentFocus()
        {
            if (mdtblRecords.Rows.Count > 0 && !string.IsNullOrEmpty(ptxtSearchfield.Text))
            {
                this.ActiveControl = grdRecords;
                GridView1.FocusedRowHandle = 0;
            }
            else
            {
                this.ActiveControl = ptxtSearchfield;
            }
        }    // Private Sub SetCurrentFocus()

        // Noetig fuer Freestatus
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkFreeEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkFreeEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkFreeEdit3;

        /// <summary>
        /// Creates the three free-status editors. Load runs this before SetupGrid, which renames
        /// them, registers them with the grid and may attach them to the FreeStatus columns.
        /// </summary>
        private void InitFreeStatus()
        {
            chkFreeEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.chkFreeEdit1.BeginInit();
            this.chkFreeEdit1.Name = "chkFreeEdit1";
            this.chkFreeEdit1.EndInit();

            chkFreeEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.chkFreeEdit2.BeginInit();
            this.chkFreeEdit2.Name = "chkFreeEdit2";
            this.chkFreeEdit2.EndInit();

            chkFreeEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.chkFreeEdit3.BeginInit();
            this.chkFreeEdit3.Name = "chkFreeEdit3";
            this.chkFreeEdit3.EndInit();
        }

        #region "Code, erstellt mit Windows - Formular - Designer"

        private System.ComponentModel.IContainer components;

        private DevExpress.XtraEditors.SimpleButton btnSearch;
        private System.Windows.Forms.Panel pnlSelection;
        private DevExpress.XtraGrid.GridControl grdRecords;
        private DevExpress.XtraGrid.Views.BandedGrid.SDAdvBandedGridView GridView1;
        private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBand1;

        private DevExpress.XtraEditors.SimpleButton btnCheck;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.RadioGroup radioGroupStatus;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private ZallaFen.Controls.IO.SDTextBox ptxtSearchfield;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        private void InitializeComponent()
        {
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            this.pnlSelection = new System.Windows.Forms.Panel();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.ptxtSearchfield = new ZallaFen.Controls.IO.SDTextBox();
            this.radioGroupStatus = new DevExpress.XtraEditors.RadioGroup();
            this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.grdRecords = new DevExpress.XtraGrid.GridControl();
            this.GridView1 = new DevExpress.XtraGrid.Views.BandedGrid.SDAdvBandedGridView();
            this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();

            this.pnlSelection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSearchfield.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdRecords)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlSelection
            // 
            this.pnlSelection.Controls.Add(this.btnCancel);
            this.pnlSelection.Controls.Add(this.btnCheck);
            this.pnlSelection.Controls.Add(this.labelControl1);
            this.pnlSelection.Controls.Add(this.ptxtSearchfield);
            this.pnlSelection.Controls.Add(this.radioGroupStatus);
            this.pnlSelection.Controls.Add(this.btnSearch);
            this.pnlSelection.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlSelection.Location = new System.Drawing.Point(0, 227);
            this.pnlSelection.Name = "pnlSelection";
            this.pnlSelection.Size = new System.Drawing.Size(401, 79);
            this.pnlSelection.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(40, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(25, 25);
            toolTipTitleItem1.Text = "Abbrechen";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.btnCancel.SuperTip = superToolTip1;
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnCheck
            // 
            this.btnCheck.Location = new System.Drawing.Point(10, 3);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(25, 25);
            toolTipTitleItem2.Text = "Übernehmen";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.btnCheck.SuperTip = superToolTip2;
            this.btnCheck.TabIndex = 14;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new System.Drawing.Point(13, 33);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(62, 14);
            this.labelControl1.TabIndex = 20;
            this.labelControl1.Text = "Suchbegriff";
            // 
            // ptxtSearchfield
            // 
            this.ptxtSearchfield.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.ptxtSearchfield.DataField = "";
            this.ptxtSearchfield.Location = new System.Drawing.Point(10, 50);
            this.ptxtSearchfield.MaxLength = 0;
            this.ptxtSearchfield.Name = "ptxtSearchfield";
            this.ptxtSearchfield.Properties.Appearance.Options.UseFont = true;
            this.ptxtSearchfield.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtSearchfield.Size = new System.Drawing.Size(230, 21);
            this.ptxtSearchfield.TabIndex = 1;
            this.ptxtSearchfield.TypeCode = ZallaFen.Controls.IO.TypeCodes.Text_Free;
            this.ptxtSearchfield.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSuchfeld_KeyPress);
            // 
            // radioGroupStatus
            // 
            this.radioGroupStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.radioGroupStatus.EditValue = 0;
            this.radioGroupStatus.Location = new System.Drawing.Point(246, 14);
            this.radioGroupStatus.Name = "radioGroupStatus";
            this.radioGroupStatus.Properties.Appearance.Options.UseFont = true;
            this.radioGroupStatus.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "  Alle"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "  Erledigte"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "  Offene")});
            this.radioGroupStatus.Size = new System.Drawing.Size(100, 56);
            this.radioGroupStatus.TabIndex = 17;
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearch.Location = new System.Drawing.Point(353, 14);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(45, 56);
            toolTipTitleItem3.Text = "Suchen";
            superToolTip3.Items.Add(toolTipTitleItem3);
            this.btnSearch.SuperTip = superToolTip3;
            this.btnSearch.TabIndex = 1;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // grdRecords
            // 
            this.grdRecords.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdRecords.Location = new System.Drawing.Point(0, 0);
            this.grdRecords.MainView = this.GridView1;
            this.grdRecords.Name = "grdRecords";
            this.grdRecords.Size = new System.Drawing.Size(401, 224);
            this.grdRecords.TabIndex = 2;
            this.grdRecords.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridView1});
            this.grdRecords.DoubleClick += new System.EventHandler(this.grdRecords_DoubleClick);
            // 
            // GridView1
            // 
            this.GridView1.GridControl = this.grdRecords;
            this.GridView1.Name = "GridView1";
            this.GridView1.OptionsFilter.UseNewCustomFilterDialog = true;
            this.GridView1.OptionsMenu.ShowGroupSummaryEditorItem = true;
            this.GridView1.OptionsView.ShowBands = false;
            this.GridView1.OptionsView.ShowGroupPanel = false;
            this.GridView1.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.GridView1_CustomDrawGroupRow);
            this.GridView1.TopRowChanged += new System.EventHandler(this.GridView1_TopRowChanged);
            this.GridView1.ShowGridMenu += new DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler(this.GridView1_ShowGridMenu);
            this.GridView1.ColumnFilterChanged += new System.EventHandler(this.GridView1_ColumnFilterChanged);
            //
            // Band: gridBand1
            //
            this.gridBand1.Caption = "Dokumente";
            this.gridBand1.Name = "gridBand1";
            this.gridBand1.OptionsBand.ShowCaption = false;
            this.gridBand1.Width = 548;
            // 
            // frmDocsSearching
            // 
            this.ClientSize = new System.Drawing.Size(401, 306);
            this.Controls.Add(this.grdRecords);
            this.Controls.Add(this.pnlSelection);
            this.KeyPreview = true;
            this.Name = "frmDocsSearching";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Tag = "LoadDevExSpellChecker=False";
            this.Text = "Suchen";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDocsSearching_FormClosing);
            this.Load += new System.EventHandler(this.frmDocsSearching_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmDocsSearching_KeyDown);
            this.pnlSelection.ResumeLayout(false);
            this.pnlSelection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtSearchfield.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdRecords)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region  Menu Handling

        // Handle Events here.
        #region  Menu Handling

        private void frmDocsSearching_FormClosing(object sender, FormClosingEventArgs e)
        {
            // #16477 storing current gridview type
            mclsAppSettings.StoreGridViewTypeTblApplication(grdRecords);
        }

        /// <summary>
        /// Order matters: the editors, columns and font come first, then an empty table so
        /// SetCurrentFocus and btnSearch_Click have something to work on, then the search text and
        /// context menu. The base caption is captured before the optional search, so the search can
        /// append its hit count.
        /// </summary>
        private void frmDocsSearching_Load(object sender, EventArgs e)
        {
            try
            {
                // Must run before SetupGrid, which registers the editors with the grid.
                InitFreeStatus();
                // Columns aufmachen
                this.SetupGrid();
                SDGridHelper.SetFont(grdRecords, GlobalSettings.WinFormsDefaultFontName, GlobalSettings.WinFormsDefaultFontSize);

                // An empty table lets SetCurrentFocus read Rows.Count and btnSearch_Click call
                // Clear before any search has run.
                mdtblRecords = new DataTable("tblDocs");

                // Index 2 is "Offene" in the radio group, which GetSQLString turns into
                // CompletelyProcessed = 0.
                if (mbOnlyOpenDocs)
                {
                    radioGroupStatus.SelectedIndex = 2;
                }

                ptxtSearchfield.Text = msDefaultValue;
                // set the focus to Search field 
                ptxtSearchfield.Focus();

                // Localizer.Active is a static DevExpress setting, so this localizer applies to
                // the editors of the whole application, not only this form.
                DevExpress.XtraEditors.Controls.Localizer.Active = new SDLocalizer();

                //Contextmenue erzeugen
                coMenue = mclsAppSettings.ContextMenue("GridStandard", false, true, true, true, true);
                // Rewires the layout entries of the menu just created, so they use this form's
                // per-type layout files.
                PrepareContextMenue();

                // Captured after SetupForm and before any search, so the hit count is appended to
                // the unmodified caption.
                sFormCaption = this.Text;
                // PerformClick runs btnSearch_Click synchronously, so the grid is already filled
                // when SetCurrentFocus runs next.
                if (boStartSearch)
                {
                    btnSearch.PerformClick();
                }

                SetCurrentFocus();

                // #18077 setting gridview type as stored in tblapplication
                string sGridTypeToUse = mclsAppSettings.ReadTblApplication(SDGridHelper.GetDefaultRegistryValue(grdRecords, mclsAppSettings.UserId));
                // When a view type is stored for this user, the grid switches to it and loads its
                // layout. The MouseUp handler is then added again for the changed view.
                if (!string.IsNullOrEmpty(sGridTypeToUse))
                {
                    SDGridHelper.ChangeViewType(grdRecords, sGridTypeToUse, SDGridHelper.GetDefaultGridLayoutPath(grdRecords, AppSettings.AppPath, mclsAppSettings.UserId, sGridTypeToUse));
                    //reapplying eventhandler
                    grdRecords.MouseUp += mclsAppSettings.grd_MouseUp;
                }

                // #18695 Individuelles Fenstern nach dem Laden ansprechen
                mclsAppSettings.IndivAfterOpen(this, true);

            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        /// <summary>
        /// The email layout file is shared by types 95 and 96. With user 7 the path ends in
        /// "Layout\grdRecords_frmDocsSearching_Email_7.xml".
        /// </summary>
        private void SaveLayoutEmailSearching(object sender, EventArgs e)
        {
            try
            {
                // AppPath is concatenated with a backslash, so the path has a Windows layout.
                string LayoutPath = AppSettings.AppPath + @"\Layout\" + grdRecords.Name + "_" + this.Name.ToString() + "_Email_" + mclsAppSettings.UserId + ".xml";
                AppRoutines.SaveGridLayout(grdRecords, LayoutPath);
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }    // Private Sub SaveLayout(...)

        /// <summary>
        /// The document layout file includes the type. Type 30 and user 7 give
        /// "grdRecords_30_frmDocsSearching_7.xml".
        /// </summary>
        private void SaveLayoutDocSearching(object sender, EventArgs e)
        {
            try
            {
                // FindForm() returns this form because the grid sits on it, so the name matches
                // the this.Name used by the email variant.
                string LayoutPath = AppSettings.AppPath + @"\Layout\" + grdRecords.Name + "_" + miParamDocType + "_" + grdRecords.FindForm().Name.ToString() + "_" + mclsAppSettings.UserId + ".xml";
                AppRoutines.SaveGridLayout(grdRecords, LayoutPath);
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }                     // Private Sub SaveLayout(...)

        /// <summary>
        /// Reads the same file name that SaveLayoutEmailSearching writes.
        /// </summary>
        private void RestoreLayoutEmailSearching(object sender, EventArgs e)
        {
            try
            {
                string ResumeLayoutFilePath;
                ResumeLayoutFilePath = AppSettings.AppPath + @"\Layout\" + grdRecords.Name + "_" + this.Name.ToString() + "_Email_" + mclsAppSettings.UserId + ".xml";
                AppRoutines.RestoreGridLayout(grdRecords, ResumeLayoutFilePath, false);
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }    // Private Sub RestoreLayout(...)

        /// <summary>
        /// Reads the same per-type file name that SaveLayoutDocSearching writes.
        /// </summary>
        private void RestoreLayoutDocSearching(object sender, EventArgs e)
        {
            try
            {
                string ResumeLayoutFilePath = AppSettings.AppPath + @"\Layout\" + grdRecords.Name + "_" + miParamDocType + "_" + grdRecords.FindForm().Name.ToString() + "_" + mclsAppSettings.UserId + ".xml";
                AppRoutines.RestoreGridLayout(grdRecords, ResumeLayoutFilePath, false);
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }    // Private Sub RestoreLayout(...)

        /// <summary>
        /// Only deletes the saved file. The grid keeps its current look until another layout is
        /// loaded.
        /// </summary>
        private void DeleteLayoutEmailSearching(object sender, EventArgs e)
        {
            try
            {
                string layoutFilePath = AppSettings.AppPath + @"\Layout\" + grdRecords.Name + "_" + this.Name.ToString() + "_Email_" + mclsAppSettings.UserId + ".xml";

                // A missing file is not an error; the delete is simply skipped.
                if (File.Exists(layoutFilePath))
                {
                    File.Delete(layoutFilePath);
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        private void DeleteLayoutDocSearching(object sender, EventArgs e)
        {
            try
            {
                string layoutFilePath = AppSettings.AppPath + @"\Layout\" + grdRecords.Name + "_" + miParamDocType + "_" + grdRecords.FindForm().Name.ToString() + "_" + mclsAppSettings.UserId + ".xml";

                if (File.Exists(layoutFilePath))
                {
                    File.Delete(layoutFilePath);
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        #region "Auswahl"

        /// <summary>
        /// Runs the query, adds sums for types other than 95 and 96, converts MySQL Connector
        /// tables, rebinds the grid, updates the caption and moves the focus. The wait form opens
        /// first and is closed in finally, even after an error.
        /// </summary>
        private void btnSearch_Click(object sender, System.EventArgs e)
        {
            ZallaFen.WaitForm.ShowWaitForm(mclsAppSettings.OpticalStyle, "Dokumente", "Suche Dokumente ...", this.Handle);

            try
            {
                DataSet tempDS = new DataSet();
                // The old table is cleared before it is replaced by the new result table a few
                // lines further down.
                mdtblRecords.Clear();

                var tempAdapter = DBConnection.SDDBConnection.GetAdapter(mclsAppSettings.Connection, GetSQLString(""));
                tempAdapter.Fill(tempDS);
                mdtblRecords = tempDS.Tables[0];

                // Types 95 and 96 have no sum columns in the grid, so they skip the extra sum
                // query.
                if (miParamDocType != 95 && miParamDocType != 96)
                {
                    // 16643 - Hack, Summe Brutto, Netto soll auch gleich rein - im Bearbeitungsfenster bereits vorhanden kann man aber nicht anzeigen lassen

                    // Spalte hinzufuegen
                    DataColumn TempColSum = new DataColumn("Sum", System.Type.GetType("System.Decimal"));
                    // The columns are added only when the query did not already deliver them.
                    if (!mdtblRecords.Columns.Contains("Sum"))
                    {
                        mdtblRecords.Columns.Add(TempColSum);
                    }

                    TempColSum = new DataColumn("SumNet", System.Type.GetType("System.Decimal"));
                    if (!mdtblRecords.Columns.Contains("SumNet"))
                    {
                        mdtblRecords.Columns.Add(TempColSum);
                    }

                    double TempSum = 0;
                    double TempSumNet = 0;

                    // --- Richtige Summen ermitteln, weil Summen im Dokument nicht angezeigt werden ...
                    int iDocCountEx = mdtblRecords.Rows.Count;
                    // With no rows there are no IdDoc values to query, so the sum query is
                    // skipped.
                    if (iDocCountEx > 0)
                    {
                        // Kalkulationshelper
                        DocsMerchandise clsHelper = new DocsMerchandise(mclsAppSettings.Connection, mclsAppSettings.IdCompany, miParamDocType, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
                        DataSet SumDS = new DataSet("tblSums");

                        // Daten holen
                        string sInString = ZallaFen.SDTableHelper.SqlInString(mdtblRecords, "IdDoc");
                        string sWhere = "D.IdDocType=" + miParamDocType;
                        if (!string.IsNullOrEmpty(sInString))
                        {
                            sWhere += " AND D.IdDoc " + sInString;
                        }

                        // DocsMerchandise returns the extended document query, whose final net and
                        // VAT sums are read below.
                        tempAdapter = DBConnection.SDDBConnection.GetAdapter(mclsAppSettings.Connection, clsHelper.GetDocsExtendedQuery(sWhere, "", false, mclsAppSettings.IniValues.Docs_CalculateDistinctSums));
                        tempAdapter.Fill(SumDS);
                        // 16643 - bugfix: dataset from MariaDB is sometimes empty --> try again
                        if (mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.MySQL_Connector || mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.MariaDB)
                        {
                            // MySQL and MariaDB get one more fill attempt when the first one
                            // returned no table at all.
                            if (SumDS.Tables.Count == 0)
                                tempAdapter.Fill(SumDS);
                        }


                        DataTable SumTable = SumDS.Tables[0].Copy();

                        // jetzt am Original - Dataset nachziehen...
                        DataRow TempMDRow;
                        for (int idx = 0; idx < iDocCountEx; idx++)
                        {
                            TempMDRow = mdtblRecords.Rows[idx];
                            // The match uses IdDoc, type and company, because IdDoc can repeat
                            // across companies. Row IdDoc 1234 with company 1 and type 30 gives
                            // "IdDoc=1234 AND IdDocType=30 AND IdCompany=1".
                            DataRow[] TempRows = SumTable.Select("IdDoc=" + TempMDRow["IdDoc"] + " AND IdDocType=" + miParamDocType + " AND IdCompany=" + TempMDRow["IdCompany"]);
                            if (TempRows.Length > 0)
                            {
                                // SumNet is SumPos_Final, and Sum adds SumVat_Final to it. For
                                // example, a net of 100 and VAT of 19 give a Sum of 119.
                                TempSumNet = ZallaFen.DataHandler.CDouble(TempRows[0]["SumPos_Final"]);
                                TempMDRow["SumNet"] = TempSumNet;
                                TempSum = ZallaFen.DataHandler.CDouble(TempRows[0]["SumVat_Final"]);
                                TempMDRow["Sum"] = TempSum + TempSumNet;
                            }
                            else
                            {
                                // A document without a sum row shows 0 in both columns instead of
                                // an empty cell.
                                TempMDRow["SumNet"] = 0;
                                TempMDRow["Sum"] = 0;
                            }
                        }
                    }
                }
                // 16643 - switching all MySql-Bools to numeric
                if (mclsAppSettings.ConnectionType == DBConnection.SDDBConnection.DBConnectionType.MySqlConnector)
                {
                    // The conversion runs after the sums are filled and is based on
                    // ConnectionType, not on DatabaseType.
                    mdtblRecords = ZallaFen.SDTableHelper.Transform_MySqlTable(mdtblRecords);
                }

                // The grid is hidden while its data source is swapped.
                grdRecords.Visible = false;
                grdRecords.DataSource = mdtblRecords;
                grdRecords.Visible = true;
                // Runs after binding, so it sees the attachment column with the new data.
                AppRoutines.CheckAttachmentDBType(grdRecords);

                // With a base caption X and 12 rows the text becomes "X suchen - Anzahl Treffer:
                // 12".
                string sCaption = sFormCaption + " suchen - Anzahl Treffer: " + mdtblRecords.Rows.Count;
                this.Text = sCaption;

                SetCurrentFocus();
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
            finally
            {
                // Closes the wait form on success and after an exception alike.
                ZallaFen.WaitForm.CloseForm();
            }
        }

        #endregion

        #endregion

        #region "Sonstiges"

        /// <summary>
        /// Enter in the search box starts a search. Handled keeps the key from being processed
        /// further.
        /// </summary>
        private void txtSuchfeld_KeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                btnSearch.PerformClick();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Takes IdDoc and IdCompany from the focused row as strings and closes the form. Callers
        /// read them through SelectedID and SelectedIdCompany.
        /// </summary>
        private void RecordSelected()
        {
            try
            {
                // Both values come from the grid's focused row, so they follow the current sort
                // and filter.
                msSelectedID = ZallaFen.SDGridHelper.GetFocusedRowCellValue(grdRecords, "IdDoc");
                msSelectedIdCompany = ZallaFen.SDGridHelper.GetFocusedRowCellValue(grdRecords, "IdCompany");
                this.Close();
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        #endregion

        // select Record by doubleclick
        private void grdRecords_DoubleClick(System.Object sender, System.EventArgs e)
        {
            try
            {
                // The group-row check only applies while GridView1 is the main view. After
                // ChangeViewType the selection runs without it.
                if (this.grdRecords.MainView == GridView1 && GridView1.IsGroupRow(GridView1.FocusedRowHandle))
                {
                    return;
                }
                else
                {
                    RecordSelected();
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.HandleInternalException(exc);
            }
        }

        private void frmDocsSearching_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Escape closes without a selection, so SelectedID keeps its previous value, "" on a
            // fresh form.
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
                e.Handled = true;
            }

            // KeyPreview lets the form see Enter first. It selects a row only while the grid has
            // focus; elsewhere it is left alone, so Enter in the search box still searches.
            if (e.KeyCode == Keys.Return)
            {
                // In Multirow ist Return (Enter) standardmäßig für Zeilenumbruch belegt, daher explizit die Behandlung ausschalten
                if (grdRecords.Focused)
                {
                    e.Handled = true;   // Multirow
                    RecordSelected();
                }
            }

            // Ctrl+F opens the grid's own filter search instead of running a database query.
            if (e.Control && e.KeyCode == Keys.F)
            {
                ZallaFen.SDGridHelper.FilterSearch(grdRecords);
                e.Handled = true;
            }
        }

        /// <summary>
        /// The confirm button ignores group rows and otherwise selects the focused row the same way
        /// a double-click does.
        /// </summary>
        private void btnCheck_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!this.GridView1.IsGroupRow(this.GridView1.FocusedRowHandle))
                {
                    RecordSelected();
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.HandleInternalException(exc);
            }
        }

        /// <summary>
        /// Closes without setting a selection.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Only column and row menus are replaced by coMenue. Other grid menus keep their default
        /// behaviour.
        /// </summary>
        private void GridView1_ShowGridMenu(object sender, DevExpress.XtraGrid.Views.Grid.GridMenuEventArgs e)
        {
            try
            {
                if (e.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.Column || e.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.Row)
                {
                    // Tells AppSettings which grid the menu acts on before it is shown at the
                    // clicked point.
                    mclsAppSettings.SetMenuSource(grdRecords);
                    coMenue.Show(grdRecords, e.HitInfo.HitPoint);
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        /// <summary>
        /// Group rows read "caption: value (Anzahl = n)". A group on column "Ort" with 4 rows shows
        /// "Ort: X (Anzahl = 4)".
        /// </summary>
        private void GridView1_CustomDrawGroupRow(object sender, DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridGroupRowInfo info = e.Info as DevExpress.XtraGrid.Views.Grid.ViewInfo.GridGroupRowInfo;
            // A column without a caption falls back to its ToString text.
            string sCaption = info.Column.Caption;
            if (string.IsNullOrEmpty(info.Column.Caption))
            {
                sCaption = info.Column.ToString();
            }
            // CString turns the group value into text, and GetChildRowCount supplies the number of
            // rows in the group.
            info.GroupText = sCaption + ": " + ZallaFen.DataHandler.CString(info.EditValue) + " (Anzahl = " + view.GetChildRowCount(e.RowHandle) + ")";
        }

        // laden weiterer Daten bei Erreichen des Scroll-Endes
        private void GridView1_TopRowChanged(object sender, EventArgs e)
        {
            // Fires on each scroll. Once the last loaded row is visible, it fetches up to another
            // 50 documents with the current search settings and appends them to the bound table.
            try
            {
                // Forces a layout pass so IsRowVisible reflects the current scroll position.
                GridView1.LayoutChanged();
                DataTable mdtblTempGridData = (DataTable)grdRecords.DataSource;
                int iCount = mdtblTempGridData.Rows.Count;
                // iCount - 1 is the handle checked for the last loaded row. With 50 rows loaded
                // that is handle 49.
                if (this.GridView1.IsRowVisible(iCount - 1) == DevExpress.XtraGrid.Views.Grid.RowVisibleState.Visible)
                {
                    ZallaFen.WaitForm.ShowWaitForm(mclsAppSettings.OpticalStyle, "Dokumente", "Suche zusätzliche Dokumente ...", this.Handle);

                    // zusätzliche Dokumente suchen
                    string boStrSearchAdd = "";
                    // Each loaded row adds one exclusion. Two rows give " AND NOT (D.IdDoc=5 AND
                    // D.IdCompany=1) AND NOT (D.IdDoc=6 AND D.IdCompany=1)", so the string grows
                    // with every batch.
                    foreach (DataRow loadedRow in mdtblTempGridData.Rows)
                    {
                        boStrSearchAdd += " AND NOT (D.IdDoc=" + loadedRow["IdDoc"] + " AND D.IdCompany=" + loadedRow["IdCompany"] + ")";
                    }
                    // The current search text and status choice are reused, so the new batch uses
                    // the same criteria plus the exclusions.
                    string sSqlString = GetSQLString(boStrSearchAdd);

                    // zusätzliche Dokumente in Datatable kopieren
                    var tempAdapter = DBConnection.SDDBConnection.GetAdapter(mclsAppSettings.Connection, sSqlString);
                    DataSet TempDS = new DataSet("tblTemp");
                    tempAdapter.Fill(TempDS);
                    // Same single retry as in btnSearch_Click when MySQL or MariaDB returns no
                    // table.
                    if (mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.MySQL_Connector || mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.MariaDB)
                    {
                        if (TempDS.Tables.Count == 0)
                            tempAdapter.Fill(TempDS);
                    }

                    DataTable TempTable = TempDS.Tables[0];

                    // switching bools to numeric for MySQL-Connector in DataTables
                    if (mclsAppSettings.ConnectionType == DBConnection.SDDBConnection.DBConnectionType.MySqlConnector)
                    {
                        TempTable = ZallaFen.SDTableHelper.Transform_MySqlTable(TempTable);
                    }
                    // When no further documents are found, nothing is appended, but the grid is
                    // still rebound and the caption refreshed.
                    if (TempTable.Rows.Count > 0)
                    {
                        // Sum columns are added in the same order as in btnSearch_Click, so the
                        // column positions of both tables stay aligned.
                        if (miParamDocType != 95 && miParamDocType != 96)
                        {

                            // 16643 - Hack, Summe Brutto, Netto soll auch gleich rein - im Bearbeitungsfenster bereits vorhanden kann man aber nicht anzeigen lassen

                            // Spalte hinzufuegen
                            DataColumn TempColSum = new DataColumn("Sum", System.Type.GetType("System.Decimal"));
                            if (!TempTable.Columns.Contains("Sum"))
                            {
                                TempTable.Columns.Add(TempColSum);
                            }

                            TempColSum = new DataColumn("SumNet", System.Type.GetType("System.Decimal"));
                            if (!TempTable.Columns.Contains("SumNet"))
                            {
                                TempTable.Columns.Add(TempColSum);
                            }
                        }

                        double TempSum = 0;
                        double TempSumNet = 0;

                        // Kalkulationshelper
                        DocsMerchandise clsHelper = new DocsMerchandise(mclsAppSettings.Connection, mclsAppSettings.IdCompany, miParamDocType, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
                        DataSet SumDS = new DataSet("tblSums");

                        // Daten holen
                        string sInString;
                        // The IN list is built from the new batch only, because the loaded rows
                        // already have their sums.
                        sInString = ZallaFen.SDTableHelper.SqlInString(TempTable, "IdDoc");

                        tempAdapter = DBConnection.SDDBConnection.GetAdapter(mclsAppSettings.Connection, clsHelper.GetDocsExtendedQuery("D.IdDocType=" + miParamDocType + " AND D.IdDoc " + sInString, "", false, mclsAppSettings.IniValues.Docs_CalculateDistinctSums));
                        tempAdapter.Fill(SumDS);

                        // 16643 - bugfix: dataset from MariaDB is sometimes empty --> try again
                        if (mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.MySQL_Connector || mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.MariaDB)
                        {
                            if (SumDS.Tables.Count == 0)
                                tempAdapter.Fill(SumDS);
                        }

                        DataTable SumTable = SumDS.Tables[0].Copy();

                        // jetzt am Original - Dataset nachziehen...
                        DataRow TempMDRow;
                        DataRow NewDataRow;

                        // Each new row is copied by ItemArray, which is positional. This only
                        // works because both tables come from the same query with Sum and SumNet
                        // appended in the same order.
                        for (int idx = 0; idx < TempTable.Rows.Count; idx++)
                        {
                            TempMDRow = TempTable.Rows[idx];
                            // Nur wenn Dokumenttyp der hier beschriebenen Logik entspricht...
                            if (miParamDocType != 95 && miParamDocType != 96)
                            {
                                DataRow[] TempRows = SumTable.Select("IdDoc=" + TempMDRow["IdDoc"] + " AND IdDocType=" + miParamDocType + " AND IdCompany=" + TempMDRow["IdCompany"]);

                                // einsetzen
                                if (TempRows.Length > 0)
                                {
                                    // Same sum rule as in btnSearch_Click: Sum is the VAT plus the
                                    // net value.
                                    TempSumNet = ZallaFen.DataHandler.CDouble(TempRows[0]["SumPos_Final"]);
                                    TempMDRow["SumNet"] = TempSumNet;
                                    TempSum = ZallaFen.DataHandler.CDouble(TempRows[0]["SumVat_Final"]);
                                    TempMDRow["Sum"] = TempSum + TempSumNet;
                                }
                                else
                                {
                                    TempMDRow["SumNet"] = 0;
                                    TempMDRow["Sum"] = 0;
                                }
                            }

                            // A row created by the grid's own table takes its schema, so it can be
                            // added to the bound table.
                            NewDataRow = mdtblTempGridData.NewRow();

                            // Values are copied by position into the row of the bound table.
                            NewDataRow.ItemArray = TempMDRow.ItemArray;
                            mdtblTempGridData.Rows.Add(NewDataRow);
                        }
                    }

                    // 16904 gleich am Anfang updates stoppen
                    grdRecords.BeginUpdate();

                    // The grid is rebound to the same, now larger, table, inside BeginUpdate and
                    // EndUpdate.
                    grdRecords.Visible = false;
                    grdRecords.DataSource = mdtblTempGridData;
                    grdRecords.Visible = true;

                    grdRecords.EndUpdate();

                    // The temporary set and table are released once their values have been copied.
                    TempDS.Dispose();
                    TempTable.Dispose();

                    string sCaption;
                    sCaption = sFormCaption + " suchen - Anzahl Treffer: " + mdtblTempGridData.Rows.Count;
                    this.Text = sCaption;
                }

            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
            finally
            {
                ZallaFen.WaitForm.CloseForm();
            }
        }

        /// <summary>
        /// After a column filter the caption counts GridView1.RowCount, the rows that pass the
        /// filter, not the rows in the table.
        /// </summary>
        private void GridView1_ColumnFilterChanged(object sender, EventArgs e)
        {
            // 16150 Anzeige der reellen Treffer bei manuell eingestellter Filterung
            string sCaption;
            // Uses the same base caption as the search, so only the number changes.
            sCaption = sFormCaption + " suchen - Anzahl Treffer: " + GridView1.RowCount.ToString();
            this.Text = sCaption;
        }

        #endregion

    }    // class
}    // namespace
