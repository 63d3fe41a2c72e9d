/*
 * Builds the column layout of the address details grid for whichever list cmbSelection selects.
 * Each call empties the banded view, its format conditions and the grid's repository items. It
 * then fills one SDGridBand with columns made by AppRoutines.GetDefaultColumn, or by
 * SDGridHelper.GetBandedGridColumn for complaints, attaches that band, and lets RestoreLayout
 * apply the saved layout. Document lists are handed to GridDocSetup instead. The layout only names
 * fields, so every FieldName must match a column of the data source that the form binds to the
 * grid for that selection.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils;
using SDAdress;
using SDArticle;
using AlneZo;
using SDContract;
using SDDoc;
using SDGeneral;
using SDReminder;
using static ZallaFen.DataHandler;
using static ZallaFen.SDGridHelper;
using SDGridHelper = ZallaFen.SDGridHelper;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.FooterMath;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid;
using DevExpress.XtraExport;
using Connect;
using ZenlaVik.Classes.Functions;

using FENTEVO;
using FENTEVO.Classes;
using FENTEVO.Classes.Functions;
using SDImages;
using ZenlaVik;

namespace ZenlaVik
{
    public partial class frmAdressDetails : DevExpress.XtraEditors.XtraForm
    {
        #region Privat

        /// <summary>
        /// Rebuilds the grid from scratch for the view chosen in cmbSelection. Bands, columns,
        /// format conditions and repository items are all cleared first, so each call fully
        /// replaces the previous layout. Only the cases listed below build columns; any other
        /// selection value leaves the grid empty, with no band added.
        /// </summary>
        private void SetupGrid()
        {
            // The caller never sees an exception from here, and a failed rebuild leaves whatever
            // was built up to the failing column in the view.
            try
            {
                // BeginUpdate is paired with EndUpdate further down. If an exception is thrown
                // between them, the catch shows it but EndUpdate is never reached, so the grid
                // stays in update mode.
                grdDatas.BeginUpdate();

                // A new band is created on every call. It is only attached to the view at the end
                // of each case, after all of its columns have been added.
                var band = new SDGridBand();
                // The caption is set even though ShowCaption is false, so it never appears in the
                // header. The name "gridBand1" is reused on every call, which is fine because
                // Bands.Clear runs before the new band is added.
                band.Caption = "Adresse Details";
                band.Name = "gridBand1";
                band.OptionsBand.ShowCaption = false;

                // The band is new and has no columns yet, so this Clear has nothing to remove.
                band.Columns.Clear();
                
                // Bands are cleared before columns, and together the two clears drop every field
                // of the previous selection. Switching from tasks to contracts, for example,
                // leaves no Subject column behind.
                GridView1.Bands.Clear();
                GridView1.Columns.Clear();

                // Format conditions are cleared here because the attachment view adds colour rules
                // on IdState. If they were kept, those rules would carry over into other views.
                GridView1.FormatConditions.Clear();

                // The repository items must be cleared because the check-edit cases add new
                // CheckEdit items on each call. Without this, the items would pile up every time
                // the selection changes.
                grdDatas.RepositoryItems.Clear();

                // The variable is reassigned before each column that needs extra settings, so
                // those settings always apply to the column just fetched and never to one that is
                // already added.
                BandedGridColumn column;

                // CInt converts the selected value to an int. Cases 1 to 33 choose the column set.
                // Values with no case, such as 18, fall through the switch without adding any
                // band.
                int idx = ZallaFen.DataHandler.CInt(cmbSelection.SelectedValue);
                // Each case ends with its own break, and no case falls into another.
                switch(idx) {
                    case 1: //Letzte Bewegung
                             // The date column has no Translate-independent caption: "Datum" goes
                             // through Translate like most captions in this view.
                             column = AppRoutines.GetDefaultColumn("DateOfMovement", mclsAppSettings.Translate("Datum"), false, 70, false);
                            
                            // With MySQL the date column uses the custom formatter with the
                            // "MySqlDate" key. Other databases use a standard date format, for
                            // example 2024-03-05 is shown as 05.03.2024.
                            if (mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.MySql)
                            {
                                // With FormatType.Custom the grid passes each value, together with
                                // the FormatString as a key, to the format provider assigned here,
                                // so the provider decides the text.
                                column.DisplayFormat.Format = SDFormatter;
                                column.DisplayFormat.FormatString = "MySqlDate";
                                column.DisplayFormat.FormatType = FormatType.Custom;
                            }
                            else
                            {
                                column.DisplayFormat.FormatString = "dd.MM.yyyy";
                                // FormatType.DateTime is needed for "dd.MM.yyyy" to be read as a
                                // date pattern and not as plain numeric formatting.
                                column.DisplayFormat.FormatType = FormatType.DateTime;
                            }
                            SDGridHelper.AddGridColumn(GridView1, band, column);
                            // The movement view routes most captions through Translate, so they
                            // follow the user's language.
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("IdAdress", mclsAppSettings.Translate("IdAdresse"), true, 60, true));
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("Matchcode", mclsAppSettings.Translate("Matchcode"), true, 60, true));
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("DocText", mclsAppSettings.Translate("Belegart"), true, 75, true));
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("IdCompany", mclsAppSettings.Translate("Mandant"), true, 20, true));
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("IdDoc", mclsAppSettings.Translate("Beleg-Nr."), true, 60, true));
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("IdArticle", mclsAppSettings.Translate("Art.-Nr."), true, 60, true));
                            // The digit is added after translation, so a translated "Kurztext"
                            // becomes, for example, "Kurztext1" and "Kurztext2" for the two lines.
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("DescriptionLine1", mclsAppSettings.Translate("Kurztext") + "1", true, 120, true));
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("DescriptionLine2", mclsAppSettings.Translate("Kurztext") + "2", true, 120, true));
                            // This caption is the literal "Langtext" and is not translated, unlike
                            // its neighbours.
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("DescriptionDetails", "Langtext", true, 120, true));
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("Quantity", mclsAppSettings.Translate("Menge"), true, 50, true));
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("Measure", mclsAppSettings.Translate("Einheit"), true, 50, true));

                            // Monetary columns are right-aligned and use "c2", which is the
                            // currency format of the current culture with two decimals. For
                            // example, 12.5 is shown as something like "12,50 €" under a German
                            // culture.
                            column = AppRoutines.GetDefaultColumn("PiecePrice", mclsAppSettings.Translate("Einzelpreis"), true, 60, false);
                            // The alignment only takes effect because UseTextOptions is switched
                            // on next; without that flag the appearance ignores HAlignment.
                            column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                            column.AppearanceCell.Options.UseTextOptions = true;
                            column.DisplayFormat.FormatType = FormatType.Numeric;
                            column.DisplayFormat.FormatString = "c2";
                            SDGridHelper.AddGridColumn(GridView1, band, column);

                            // The percentage columns are shown as the raw stored number, with no
                            // "p" format, so the value itself must already be in percent.
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("PlusMinusPercent", mclsAppSettings.Translate("Rab%"), true, 50, true));
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("PriceUnit", mclsAppSettings.Translate("Preiseinheit"), true, 50, true));
                            
                            
                            // Mehrkosten, the additional discount and the total price come after
                            // the piece price in this order, and RestoreLayout may reorder them
                            // later from a saved layout.
                            column = AppRoutines.GetDefaultColumn("TotalSurcharge", mclsAppSettings.Translate("Mehrkosten"), false, 50, false);
                            column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                            column.AppearanceCell.Options.UseTextOptions = true;
                            column.DisplayFormat.FormatType = FormatType.Numeric;
                            column.DisplayFormat.FormatString = "c2";
                            SDGridHelper.AddGridColumn(GridView1, band, column);
                            
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("AdditionalRebat", mclsAppSettings.Translate("Zus.Rab%"), true, 50, true));

                            // The total price uses the same right alignment and currency format as
                            // the piece price and the surcharge.
                            column = AppRoutines.GetDefaultColumn("PosPrice", mclsAppSettings.Translate("Gesamtpreis"), false, 50, false);
                            column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                            column.AppearanceCell.Options.UseTextOptions = true;
                            column.DisplayFormat.FormatType = FormatType.Numeric;
                            column.DisplayFormat.FormatString = "c2";
                            SDGridHelper.AddGridColumn(GridView1, band, column);

                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("Remark", mclsAppSettings.Translate("Bemerkung"), true, 50, true));

                            // The band is attached only now, after AddGridColumn has placed every
                            // column in it.
                            GridView1.Bands.Add(band);

                            break;

                    // All document views share one column layout, which GridDocSetup builds. That
                    // method is responsible for its own band, so the local band is never added in
                    // these cases.
                    case 2: //Angebote,Arbeitsscheine,AB,Lieferschein,Rechnung,Gutschrift...
                    case 3:
                    case 4:
                    case 5:
                    case 6:
                    case 7:
                    case 8:
                    case 9:
                    case 10:
                    case 11:
                    case 12:
                    case 13:
                    case 14:
                    case 15:
                    case 16:
                    case 17:
                    case 26:
                    case 27:
                    case 28:
                    case 29:
                        // GridDocSetup runs inside the same BeginUpdate and EndUpdate pair, and
                        // the band created above is left unused and dropped.
                        GridDocSetup();
                        break;

                    case 19: //Aufgaben
                            // Task view (19).
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("ID", "ID", false, 60, false));

                            // The "ADMIN" format key is passed to the custom SDFormatter for the
                            // employee id column.
                            column = AppRoutines.GetDefaultColumn("IdEmployee", "wer", true, 50, true);
                            column.DisplayFormat.Format = SDFormatter;
                            column.DisplayFormat.FormatString = "ADMIN";
                            column.DisplayFormat.FormatType = FormatType.Custom;
                            SDGridHelper.AddGridColumn(GridView1, band, column);

                            // The employee name follows its id, so both the raw id and the name
                            // are available.
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("Employee", "Mitarbeiter", true, 80, true));

                            
                            // The same Begins field is bound to two columns: one shows the date
                            // and the other the time. For example, 05.03.2024 and 14:30.
                            column = AppRoutines.GetDefaultColumn("Begins", "Datum", true, 80, false);
                            column.DisplayFormat.FormatString = "dd.MM.yyyy";
                            column.DisplayFormat.FormatType = FormatType.DateTime;
                            SDGridHelper.AddGridColumn(GridView1, band, column);

                            column = AppRoutines.GetDefaultColumn("Begins", "Beginn", true, 60, false);
                            column.DisplayFormat.FormatString = "HH:mm";
                            column.DisplayFormat.FormatType = FormatType.DateTime;
                            SDGridHelper.AddGridColumn(GridView1, band, column);

                            // Only the time of Ends is shown, so an end on a later day than the
                            // start cannot be told apart in this view.
                            column = AppRoutines.GetDefaultColumn("Ends", "Ende", true, 80, false);
                            column.DisplayFormat.FormatString = "HH:mm";
                            column.DisplayFormat.FormatType = FormatType.DateTime;
                            SDGridHelper.AddGridColumn(GridView1, band, column);

                            // Subject, place, person and remark are plain text columns with widths
                            // between 80 and 200 pixels.
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("Subject", "Betreff", true, 180, false));
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("Location", "Ort", true, 80, false));
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("Surname", "Mit wem", true, 120, false));
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("Remark", "Bemerkung", false, 200, false));

                            // Belegverweise
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("ReferToIdDocText", "Verweis", false, 50, true));
                            // The company and document number of the reference sit beside its
                            // text, so a row can be traced to one document.
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("ReferToIdCompany", "Mandant Nr", false, 50, false));
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("ReferToIdDoc", "Beleg Nr", false, 50, false));

                            // The width of 20 given here is replaced below by the icon width.
                            column = AppRoutines.GetDefaultColumn("IsProcessed", "komplett erledigt", true, 20, false);
                            // The check edit shows a green pin for done and a red icon for not
                            // done. ExtendMySQlCheckEdit is called before the pictures are set, so
                            // any value mapping it applies comes first.
                            RepositoryItemCheckEdit cb = grdDatas.RepositoryItems.Add("CheckEdit") as RepositoryItemCheckEdit;
                            // Naming the repository item makes it easy to find in the grid's
                            // RepositoryItems, which only ever holds the items of the current
                            // view.
                            cb.Name = "rep_IsProcessed";
                            ExtendMySQlCheckEdit(cb);

                            cb.PictureChecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16,
                                                                                   (int)
                                                                                   SDImages.ImageLoader.ImageEnums_16.
                                                                                       OpenGreenPin);
                            cb.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16,
                                                                                     (int)
                                                                                     SDImages.ImageLoader.ImageEnums_16.
                                                                                         ExecuteQueryRed);

                            // With AllowGrayed off the editor knows only two states, so a value
                            // that matches neither state shows the unchecked picture.
                            cb.AllowGrayed = false;
                            // UserDefined makes the editor draw PictureChecked and
                            // PictureUnchecked instead of a standard check box.
                            cb.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
                            // ColumnEdit is assigned before the column is added, so the column
                            // arrives in the view with its icon editor.
                            column.ColumnEdit = cb;
                            // The column is made exactly wide enough for a 16-pixel icon plus a
                            // 2-pixel margin. For example, a 16-pixel image gives a width of 18.
                            column.Width = mclsAppSettings.ImageList16.ImageSize.Width + 2;
                            SDGridHelper.AddGridColumn(GridView1, band, column);

                            GridView1.Bands.Add(band);
                            break;

                    case 20: //Anlagen
                            // The attachment view always shows id, path and file name, and adds
                            // the state columns only when the DMS module is installed.
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("IdAuto", "ID", true, 40, false));
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("FilePath", "Pfad", true, 240, false));
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("FileName", "Dateiname", true, 160, false));

                            // The state columns and colours are only added when the DMS module is
                            // installed. IdState 1 uses DMSEditColor and IdState 2 uses
                            // DMSLockedColor. Other values get no colour.
                            if(mclsAppSettings.IsDMSModulInstalled) {

                                // The rules below apply to the IdState column, so both conditions
                                // point to this column object.
                                column = AppRoutines.GetDefaultColumn("IdState", "IdStatus", false, 30, false);
                                SDGridHelper.AddGridColumn(GridView1, band, column);
                                StyleFormatCondition formatCondition = SDGridHelper.GetStyleFormatCondition(Color.Empty, DMSFunctions.DMSEditColor);
                                formatCondition.Column = column;
                                formatCondition.Condition = FormatConditionEnum.Equal;
                                formatCondition.Value1 = 1;
                                GridView1.FormatConditions.Add(formatCondition);


                                // The second rule is a separate object on the same column, and
                                // since both are in FormatConditions every row is tested against
                                // both values.
                                StyleFormatCondition formatCondition2 = SDGridHelper.GetStyleFormatCondition(Color.Empty, DMSFunctions.DMSLockedColor);
                                formatCondition2.Column = column;
                                formatCondition2.Condition = FormatConditionEnum.Equal;
                                formatCondition2.Value1 = 2;
                                GridView1.FormatConditions.Add(formatCondition2);

                                // StateDescription shows the state as text beside the raw IdState.
                                SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("StateDescription", "Status", true, 70, false));
                                // This handler is attached on every call while the attachment view
                                // is active, and it is never detached here. Repeated calls add the
                                // same handler more than once.
                                GridView1.RowCellStyle += GridViewExternal_RowCellStyle;
                            }

                            // The band is attached whether or not the DMS columns were added;
                            // without the module it holds only the three file columns.
                            GridView1.Bands.Add(band);
                            break;

                    case 30: //Verträge
                            // The contract view lists IdAuto, ID and Version as separate columns,
                            // so each version of a contract appears as its own row.
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("IdAuto", "IdAuto", false, 30, false));
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("ID", "ID", true, 60, false));
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("Version", "Version", true, 40, false));
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("DescriptionLine1", "Kurztext 1", true, 120, false));
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("DescriptionLine2", "Kurztext 2", true, 120, false));
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("TypeOfContract", "ID Vertragsart", true, 60, false));
                            // The contract type appears twice: as its id and as its name.
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("ContractType", "Vertragsart", true, 100, false));

                            // Start and end are shown as dates only, with no time part.
                            column = AppRoutines.GetDefaultColumn("StartDate", "Start", true, 80, false);
                            column.DisplayFormat.FormatString = "dd.MM.yyyy";
                            column.DisplayFormat.FormatType = FormatType.DateTime;
                            SDGridHelper.AddGridColumn(GridView1, band, column);

                            column = AppRoutines.GetDefaultColumn("EndDate", "Ende", true, 80, false);
                            column.DisplayFormat.FormatString = "dd.MM.yyyy";
                            column.DisplayFormat.FormatType = FormatType.DateTime;
                            SDGridHelper.AddGridColumn(GridView1, band, column);


                            GridView1.Bands.Add(band);
                            break;


                    case 21: //Sachwerte
                            // These columns use the overload with an explicit column name. The two
                            // O.IdCompany columns differ only by that name, so the same field is
                            // shown twice.
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("O.IdDoc", "ID", "GridColumnIdDoc", false, 40, false));
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("O.IdCompany", "Firma", "GridColumnIdCompany", false, 40, false));
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("O.IdCompany", "Firma", "v", false, 40, false));
                            // Line, address, description, serial number and contact columns follow
                            // the three key columns.
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("Line", "Nummer", true, 40, false));
                            
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("IdAdress", "AdressNr", true, 40, false));
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("Description", "Beschreibung", true, 140, false));
                            // Both Beschreibung and Produzent are bound to the same Description
                            // field, so the two columns always show identical values.
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("Description", "Produzent", true, 70, false));

                            // The captions for the guarantee and maintenance columns come from the
                            // ini settings, not from fixed text.
                            column = AppRoutines.GetDefaultColumn("GuaranteeUntil", mclsAppSettings.IniValues.ObjectDetails_GuaranteeUntil, true, 50, false);
                            column.DisplayFormat.FormatString = "dd.MM.yyyy";
                            column.DisplayFormat.FormatType = FormatType.DateTime;
                            SDGridHelper.AddGridColumn(GridView1, band, column);

                            // The serial number is a plain text column between the guarantee date
                            // and the maintenance dates.
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("SerialNumber", "Seriennummer", true, 70, false));

                            column = AppRoutines.GetDefaultColumn("LastMaintenance", mclsAppSettings.IniValues.ObjectDetails_LastMaintenance, true, 50, false);
                            column.DisplayFormat.FormatString = "dd.MM.yyyy";
                            column.DisplayFormat.FormatType = FormatType.DateTime;
                            SDGridHelper.AddGridColumn(GridView1, band, column);

                            // The next maintenance date also takes its caption from the ini and
                            // uses the same date-only format.
                            column = AppRoutines.GetDefaultColumn("NextMaintenance", mclsAppSettings.IniValues.ObjectDetails_NextMaintenance, true, 50, false);
                            column.DisplayFormat.FormatString = "dd.MM.yyyy";
                            column.DisplayFormat.FormatType = FormatType.DateTime;
                            SDGridHelper.AddGridColumn(GridView1, band, column);

                            // The three contact columns show a name and two phone numbers as plain
                            // text.
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("ContactName", "Ansprechpartner", true, 70, false));
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("ContactPhone", "Telefon", true, 70, false));
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("ContactCellPhone", "Mobil", true, 70, false));

                            
                            GridView1.Bands.Add(band);
                            break;


                    // Views 23 and 24 share one layout. For rooms (24), the ID column is rebound
                    // from IdInstrument to IdRoom.
                    case 23:
                    case 24: //Buchungen - mit Rechner, ....
                            // Both booking views start with IdAuto, followed by split date and
                            // time columns for start and end.
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("IdAuto", "IdAuto", false, 60, false));

                            // The start and end fields each appear twice, once as a date
                            // (dd.MM.yyyy) and once as a time (HH:mm).
                            column = AppRoutines.GetDefaultColumn("DateOfBookingStart", "Anfang Tag", true, 50, false);
                            column.DisplayFormat.FormatString = "dd.MM.yyyy";
                            column.DisplayFormat.FormatType = FormatType.DateTime;
                            SDGridHelper.AddGridColumn(GridView1, band, column);

                            column = AppRoutines.GetDefaultColumn("DateOfBookingStart", "Anfang Zeit", true, 50, false);
                            column.DisplayFormat.FormatString = "HH:mm";
                            column.DisplayFormat.FormatType = FormatType.DateTime;
                            SDGridHelper.AddGridColumn(GridView1, band, column);

                            column = AppRoutines.GetDefaultColumn("DateOfBookingEnd", "Ende Tag", true, 50, false);
                            column.DisplayFormat.FormatString = "dd.MM.yyyy";
                            column.DisplayFormat.FormatType = FormatType.DateTime;
                            SDGridHelper.AddGridColumn(GridView1, band, column);

                            column = AppRoutines.GetDefaultColumn("DateOfBookingEnd", "Ende Zeit", true, 50, false);
                            column.DisplayFormat.FormatString = "HH:mm";
                            column.DisplayFormat.FormatType = FormatType.DateTime;
                            SDGridHelper.AddGridColumn(GridView1, band, column);

                            column = AppRoutines.GetDefaultColumn("IdInstrument", "ID", true, 50, false);
                            // This reads the combo box value again, which gives the same result as
                            // idx above.
                            if (ZallaFen.DataHandler.CInt(cmbSelection.SelectedValue) == 24) //Räume
                            {
                                // The field name is changed before the column is added, so the
                                // grid only ever binds IdRoom for 24, while 23 keeps IdInstrument.
                                column.FieldName = "IdRoom";
                            }
                            SDGridHelper.AddGridColumn(GridView1, band, column);
                            // Short text, description and the reference columns are the same for
                            // instrument and room bookings.
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("DescriptionLine1", "Kurztext 1", true, 60, false));
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("Remark", "Beschreibung", true, 160, false));
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("ReferToIdDocText", "Verweis", true, 50, true));
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("ReferToIdDoc", "Beleg Nr", true, 50, false));

                            GridView1.Bands.Add(band);
                            break;

                    case 22: //Anwesenheit
                            // The attendance view has a single day column for the work day, and
                            // begin and end carry only their times.
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("IdAuto", "IdAuto", false, 60, false));
                        
                            column = AppRoutines.GetDefaultColumn("Workday", "Arbeitstag", true, 50, false);
                            column.DisplayFormat.FormatString = "dd.MM.yyyy";
                            column.DisplayFormat.FormatType = FormatType.DateTime;
                            SDGridHelper.AddGridColumn(GridView1, band, column);

                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("IdEmployee", "Mitarbeiter Nr.", true, 60, false));
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("Employee", "Name", true, 60, false));

                            // Begin and end show only hours and minutes, so an end on the next day
                            // looks earlier than the start.
                            column = AppRoutines.GetDefaultColumn("BeginningTime", "Beginn", true, 50, false);
                            column.DisplayFormat.FormatString = "HH:mm";
                            column.DisplayFormat.FormatType = FormatType.DateTime;
                            SDGridHelper.AddGridColumn(GridView1, band, column);

                            
                            column = AppRoutines.GetDefaultColumn("EndingTime", "Ende", true, 50, false);
                            column.DisplayFormat.FormatString = "HH:mm";
                            column.DisplayFormat.FormatType = FormatType.DateTime;
                            SDGridHelper.AddGridColumn(GridView1, band, column);

                            // Pauses and duration have no display format, so their decimals appear
                            // exactly as the data source delivers them.
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("PausesInHours", "Pausen in Std", true, 50, false));
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("DurationInHours", "Dauer in Std", true, 50, false));

                            // The document reference in this view is text plus number, without the
                            // company column that the task view shows.
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("ReferToIdDocText", "Verweis", true, 50, true));
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("ReferToIdDoc", "Beleg Nr", true, 50, false));                            
                            
                            // Kind of work and wage type come before the free-text work
                            // description, which is the widest column at 160 pixels.
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("KindOfWork", "Arbeitsart", true, 70, true));
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("WageType", "Lohnart", true, 70, true));
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("WorkingDescription", "Arbeitsbeschreibung", true, 160, false));
                            GridView1.Bands.Add(band);
                            break;


                    case 25: // Historie
                            // The history view opens with its ID column.
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("ID", "ID", false, 60, false));

                            // The history view (25) splits both the report start and the report
                            // end into separate date and time columns.
                            column = AppRoutines.GetDefaultColumn("DateOfReport", "Beginn", true, 70, false);
                            // Here FormatType is set before FormatString, the reverse of other
                            // views; either order gives the same display.
                            column.DisplayFormat.FormatType = FormatType.DateTime;
                            column.DisplayFormat.FormatString = "dd.MM.yyyy";
                            SDGridHelper.AddGridColumn(GridView1, band, column);
                            column = AppRoutines.GetDefaultColumn("DateOfReport", "Beginn Zeit", true, 50, false);
                            column.DisplayFormat.FormatType = FormatType.DateTime;
                            column.DisplayFormat.FormatString = "HH:mm";
                            SDGridHelper.AddGridColumn(GridView1, band, column);


                            column = AppRoutines.GetDefaultColumn("DateOfReportEnd", "Ende", true, 70, false);
                            column.DisplayFormat.FormatType = FormatType.DateTime;
                            column.DisplayFormat.FormatString = "dd.MM.yyyy";
                            SDGridHelper.AddGridColumn(GridView1, band, column);

                            column = AppRoutines.GetDefaultColumn("DateOfReportEnd", "Ende Zeit", true, 50, false);
                            column.DisplayFormat.FormatType = FormatType.DateTime;
                            column.DisplayFormat.FormatString = "HH:mm";
                            SDGridHelper.AddGridColumn(GridView1, band, column);

                            // Activity type, each employee, the contact and the reference each
                            // appear as an id and a name pair.
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("IdHistoryType", "Aktivitätstyp ID", false, 40, true));
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("HistoryType", "Aktivitätstyp ", true, 70, true));
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("Subject", "Betreff", true, 160, false));
                            // Both report fields are added: ReportPlain as Bericht and the raw
                            // Report as Bericht unformatiert.
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("ReportPlain", "Bericht", true, 160, false));
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("Report", "Bericht unformatiert", false, 160, false));
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("IdEmployee1", "Mitarbeiter ID 1", false, 40, true));
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("Employee1", "Mitarbeiter 1", true, 50, true));
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("IdEmployee2", "Mitarbeiter ID 2", false, 40, true));
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("Employee2", "Mitarbeiter 2", true, 50, true));

                            // The contact's id and name come after the employee columns.
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("IdAdressContact", "Ansprechpartner ID", false, 60, false));
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("AdressContact", "Ansprechpartner", false, 60, false));


                            // Belegverweise
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("ReferToIdDocText", "Verweis", false, 50, true));
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("ReferToIdCompany", "Mandant Nr", false, 50, true));
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("ReferToIdDoc", "Beleg Nr", false, 50, false));

                            column = AppRoutines.GetDefaultColumn("IsCompletelyProcessed", "komplett erledigt", false, 20, false);
                            // The history view has two image check edits: one for the done state
                            // and one for whether the entry has attachments.
                            RepositoryItemCheckEdit cbCompleted = grdDatas.RepositoryItems.Add("CheckEdit") as RepositoryItemCheckEdit;
                            cbCompleted.Name = "rep_IsCompletelyProcessed";
                            // ExtendMySQlCheckEdit is applied to the done-state editor but not to
                            // the attachment editor below.
                            ExtendMySQlCheckEdit(cbCompleted);

                            cbCompleted.PictureChecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16,
                                                                                   (int)
                                                                                   SDImages.ImageLoader.ImageEnums_16.
                                                                                       OpenGreenPin);
                            cbCompleted.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16,
                                                                                     (int)
                                                                                     SDImages.ImageLoader.ImageEnums_16.
                                                                                         ExecuteQueryRed);
                            cbCompleted.AllowGrayed = false;
                            cbCompleted.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
                            column.ColumnEdit = cbCompleted;
                            // As in the task view, the width is reduced to the icon width plus two
                            // pixels after the editor is assigned.
                            column.Width = mclsAppSettings.ImageList16.ImageSize.Width + 2;
                            SDGridHelper.AddGridColumn(GridView1, band, column);

                            column = AppRoutines.GetDefaultColumn("AttachmentCount", "Anhänge", true, 20, false);
                            // AttachmentCount is shown as a check edit without
                            // ExtendMySQlCheckEdit and without ValueChecked or ValueUnchecked. A
                            // count value must therefore match the editor's default checked value
                            // for the attachment icon to appear.
                            RepositoryItemCheckEdit cb2 = grdDatas.RepositoryItems.Add("CheckEdit") as RepositoryItemCheckEdit;
                            // This name reappears in the cash book and complaint views, and only
                            // one of them exists at a time.
                            cb2.Name = "rep_AttachmentCount";
                            
                            cb2.PictureChecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16,
                                                                                   (int)
                                                                                   SDImages.ImageLoader.ImageEnums_16.
                                                                                       Attachment);
                            cb2.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16,
                                                                                     (int)
                                                                                     SDImages.ImageLoader.ImageEnums_16.
                                                                                         ExecuteQueryRed);
                            cb2.AllowGrayed = false;
                            cb2.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
                            column.ColumnEdit = cb2;
                            column.Width = mclsAppSettings.ImageList16.ImageSize.Width + 2;
                            SDGridHelper.AddGridColumn(GridView1, band, column);
                            
                            // The band is attached with both icon columns as the last columns of
                            // the history view.
                            GridView1.Bands.Add(band);
                            break;

                    case 33: //Vorschläge
                            // The proposal view lists the document keys first, then the position
                            // and article columns, and the prices last.
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("IdCompany", "Mandant", true, 20, false));
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("IdDoc", "Belegnummer", true, 50, false));
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("IdDocType", "Belegart", true, 20, false));
                            column = AppRoutines.GetDefaultColumn("DocDate", "Datum", true, 70, false);
                            column.DisplayFormat.FormatString = "dd.MM.yyyy";
                            column.DisplayFormat.FormatType = FormatType.DateTime;
                            SDGridHelper.AddGridColumn(GridView1, band, column);
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("Line", "Zeile", true, 30, false));
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("PosNr", "Pos Nr.", true, 40, false));
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("IdArticle", "Artikel Nr.", true, 80, false));
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("DescriptionLine1", "Kurztext 1", true, 150, false));
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("DescriptionLine2", "Kurztext 2", true, 100, false));

                            // The long text column is the widest at 180 pixels.
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("DescriptionDetails", "Langtext", true, 180, false));


                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("Quantity", "Menge", true, 70, false));
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("Measure", "Einheit", true, 50, false));

                            // Purchase and sales prices get background colours from the settings,
                            // and UseBackColor is what makes the colour show.
                            column = AppRoutines.GetDefaultColumn("PurchasePriceMisc", "Einkaufspreis", true, 70, false);
                            column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                            column.AppearanceCell.Options.UseTextOptions = true;
                            column.AppearanceCell.BackColor = mclsAppSettings.ListColor_PurchasePrice;
                            column.AppearanceCell.Options.UseBackColor = true;
                            column.DisplayFormat.FormatType = FormatType.Numeric;
                            column.DisplayFormat.FormatString = "c2";

                            
                            SDGridHelper.AddGridColumn(GridView1, band, column);

                            // The sales price mirrors the purchase price column, differing only in
                            // field, caption and colour.
                            column = AppRoutines.GetDefaultColumn("SalesPriceMisc", "Verkaufspreis", true, 70, false);
                            column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                            column.AppearanceCell.Options.UseTextOptions = true;
                            column.AppearanceCell.BackColor = mclsAppSettings.ListColor_SalesPrice;
                            column.AppearanceCell.Options.UseBackColor = true;
                            column.DisplayFormat.FormatType = FormatType.Numeric;
                            column.DisplayFormat.FormatString = "c2";
                            SDGridHelper.AddGridColumn(GridView1, band, column);
                            
                            // Piece and position price are right aligned and use the currency
                            // format, but have no background colour.
                            column = AppRoutines.GetDefaultColumn("PiecePrice", "Einzelpreis", true, 70, false);
                            column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                            column.AppearanceCell.Options.UseTextOptions = true;
                            column.DisplayFormat.FormatType = FormatType.Numeric;
                            column.DisplayFormat.FormatString = "c2";
                            SDGridHelper.AddGridColumn(GridView1, band, column);

                            column = AppRoutines.GetDefaultColumn("PosPrice", "Positionspreis", true, 70, false);
                            column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                            column.AppearanceCell.Options.UseTextOptions = true;
                            column.DisplayFormat.FormatType = FormatType.Numeric;
                            column.DisplayFormat.FormatString = "c2";
                            SDGridHelper.AddGridColumn(GridView1, band, column);

                            // Only Mehrkosten goes through Translate in this view, and all other
                            // captions here are literal text.
                            column = AppRoutines.GetDefaultColumn("TotalSurcharge", mclsAppSettings.Translate("Mehrkosten"), false, 50, false);
                            column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                            column.AppearanceCell.Options.UseTextOptions = true;
                            column.DisplayFormat.FormatType = FormatType.Numeric;
                            column.DisplayFormat.FormatString = "c2";
                            SDGridHelper.AddGridColumn(GridView1, band, column);

                            // The band is attached after the last price column.
                            GridView1.Bands.Add(band);
                            break;

                    case 31: //Kassabuch
                                    // The cash book view starts with the row id and the cash book
                                    // number.
                                    SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("IdAuto", "IdAuto", false, 40, false));
                                    SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("IdCashBook", "Kassa ID", false, 40, false));

                                    column = AppRoutines.GetDefaultColumn("DateOfVoucher", "Datum", true, 50, false);
                                    column.DisplayFormat.FormatString = "dd.MM.yyyy";
                                    column.DisplayFormat.FormatType = FormatType.DateTime;
                                    SDGridHelper.AddGridColumn(GridView1, band, column);
                                    // DocTextAccountancy, rather than DocText, is the document
                                    // text shown in the cash book.
                                    SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("DocTextAccountancy",  "Belegtext", true, 80, false));
                                    SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("IdCompany", "Mandant", true, 20, false));
                                    SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("IdDoc", "Belegnummer", true, 50, false));
                                    // The payment kind is shown as its id and as its text.
                                    SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("TypeOfBooking", "Zahlungsart ID", false, 50, true));
                                    SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("TypeOfBookingText", "Zahlungsart", false, 50, true));
                                    SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("IdAdress", "Adresse", true, 40, false));
                                    // The company name captions come from the ini, as in the
                                    // complaint view.
                                    SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("CompanyName1", mclsAppSettings.IniValues.AdressCompanyName1, true, 90, false));
                                    SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("CompanyName2", mclsAppSettings.IniValues.AdressCompanyName2, true, 90, false));

                                    // Account and counter account each appear as an id column and
                                    // a name column.
                                    SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("IdAccountVAT1", "Konto", false, 40, false));
                                    SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("AccountVAT1", "Bezeichnung Konto", false, 40, false));
                                    SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("IdAccountVAT2", "Gegenkonto", false, 40, false));
                                    SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("AccountVAT2", "Bezeichnung Gegenkonto", false, 40, false));

                                    // Net, gross and VAT amount are right aligned and use the
                                    // currency format, with the VAT percentage between net and
                                    // gross.
                                    column = AppRoutines.GetDefaultColumn("NetAmount", "Nettobetrag", true, 60, false);
                                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                                    column.AppearanceCell.Options.UseTextOptions = true;
                                    column.DisplayFormat.FormatType = FormatType.Numeric;
                                    column.DisplayFormat.FormatString = "c2";
                                    SDGridHelper.AddGridColumn(GridView1, band, column);

                                    // The "p" format multiplies by 100 when it displays. For
                                    // example, 0.2 is shown as 20 %, so VATDisplay must hold a
                                    // fraction.
                                    column = AppRoutines.GetDefaultColumn("VATDisplay", "Mwst-%", true, 40, false);
                                    column.DisplayFormat.FormatType = FormatType.Numeric;
                                    column.DisplayFormat.FormatString = "p";
                                    SDGridHelper.AddGridColumn(GridView1, band, column);

                                    column = AppRoutines.GetDefaultColumn("GrossAmount", "Bruttobetrag",true, 60, false);
                                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                                    column.AppearanceCell.Options.UseTextOptions = true;
                                    column.DisplayFormat.FormatType = FormatType.Numeric;
                                    column.DisplayFormat.FormatString = "c2";
                                    SDGridHelper.AddGridColumn(GridView1, band, column);

                                    column = AppRoutines.GetDefaultColumn("VatAmount", "Mehrwertsteuerbetrag", true, 60, false);
                                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                                    column.AppearanceCell.Options.UseTextOptions = true;
                                    column.DisplayFormat.FormatType = FormatType.Numeric;
                                    column.DisplayFormat.FormatString = "c2";
                                    SDGridHelper.AddGridColumn(GridView1, band, column);

                                    // Paid-on and due-on are date-only columns, and due-on binds
                                    // DateForPayment.
                                    column = AppRoutines.GetDefaultColumn("DateOfPayment", "Bezahlt am", true, 50, false);
                                    column.DisplayFormat.FormatString = "dd.MM.yyyy";
                                    column.DisplayFormat.FormatType = FormatType.DateTime;
                                    SDGridHelper.AddGridColumn(GridView1, band, column);

                                    column = AppRoutines.GetDefaultColumn("DateForPayment", "fällig am", true, 50, false);
                                    column.DisplayFormat.FormatString = "dd.MM.yyyy";
                                    column.DisplayFormat.FormatType = FormatType.DateTime;
                                    SDGridHelper.AddGridColumn(GridView1, band, column);

                                    // The statement number and the two remark fields are plain
                                    // text.
                                    SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("LedgerSheet", "Auszug", false, 60, false));
                                    SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("Remark", "Bemerkung", false, 60, false));
                                    SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("PaymentRemark", "Bemerkung Zahlung", false, 60, false));

                                    // The payment amount is right aligned and uses the currency
                                    // format, like net and gross.
                                    column = AppRoutines.GetDefaultColumn("AmountOfPayment", "Zahlungsbetrag", true, 60, false);
                                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                                    column.AppearanceCell.Options.UseTextOptions = true;
                                    column.DisplayFormat.FormatType = FormatType.Numeric;
                                    column.DisplayFormat.FormatString = "c2";
                                    SDGridHelper.AddGridColumn(GridView1, band, column);

                                    // The three deduction columns use the currency format but keep
                                    // the default alignment, unlike the other amounts.
                                    column = AppRoutines.GetDefaultColumn("DeductionRetention", "Betrag Rücklass", false, 60, false);
                                    column.DisplayFormat.FormatType = FormatType.Numeric;
                                    column.DisplayFormat.FormatString = "c2";
                                    SDGridHelper.AddGridColumn(GridView1, band, column);
                                    column = AppRoutines.GetDefaultColumn("DeductionGeneral", "Betrag Abzug Allgemein", false, 60, false);
                                    column.DisplayFormat.FormatType = FormatType.Numeric;
                                    column.DisplayFormat.FormatString = "c2";
                                    SDGridHelper.AddGridColumn(GridView1, band, column);
                                    column = AppRoutines.GetDefaultColumn("DeductionDiscount", "Betrag Skonto", false, 60, false);
                                    column.DisplayFormat.FormatType = FormatType.Numeric;
                                    column.DisplayFormat.FormatString = "c2";
                                    SDGridHelper.AddGridColumn(GridView1, band, column);

                                    column = AppRoutines.GetDefaultColumn("AttachmentCount", "Anhänge", false, 20, false);
                                    // The repository item name rep_AttachmentCount is reused in
                                    // several views. Since the items are cleared on every rebuild,
                                    // only one of them exists at a time.
                                    RepositoryItemCheckEdit cb3 = grdDatas.RepositoryItems.Add("CheckEdit") as RepositoryItemCheckEdit;
                                    // This editor keeps the default checked and unchecked values,
                                    // since none are assigned here.
                                    cb3.Name = "rep_AttachmentCount";

                                    cb3.PictureChecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16,
                                                                                           (int)
                                                                                           SDImages.ImageLoader.ImageEnums_16.
                                                                                               Attachment);
                                    cb3.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16,
                                                                                             (int)
                                                                                             SDImages.ImageLoader.ImageEnums_16.
                                                                                                 ExecuteQueryRed);
                                    // As in the other icon columns, only two states and the
                                    // user-defined pictures are used.
                                    cb3.AllowGrayed = false;
                                    cb3.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
                                    column.ColumnEdit = cb3;
                                    column.Width = mclsAppSettings.ImageList16.ImageSize.Width + 2;
                                    SDGridHelper.AddGridColumn(GridView1, band, column);
                                    // The band is attached inside the case, just before its break.
                                    GridView1.Bands.Add(band);

                        break;


                    case 32: //Reklamation
                            // The complaint view opens with the complaint id and its number.
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("IdComplaint", "ID", true, 60, false));
                            
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("ComplaintNumber", "Reklamationsnummer", true, 60, false));
                            // The address id sits next to the company name, whose caption comes
                            // from the ini.
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("IdAdress", "Adresse", false, 40, false));
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("CompanyName1", mclsAppSettings.IniValues.AdressCompanyName1, true, 90, false));
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("IdArticle", "ID Artikel", false, 40, false));
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("DescriptionLine1", "Kurztext 1", true, 90, false));


                            // State, type and result of the complaint each appear as an id column
                            // and a text column.
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("IdComplaintState", "ID Status", false, 40, true));
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("ComplaintState", "Status", true, 40, true));

                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("IdComplaintType", "ID Reklamationsart", false, 40, true));
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("ComplaintType", "Reklamationsart", true, 40, true));
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("IdComplaintResult", "ID Reklamationsentscheid", false, 40, true));
                            SDGridHelper.AddGridColumn(GridView1, band, AppRoutines.GetDefaultColumn("ComplaintResult", "Reklamationsentscheid", true, 40, true));


                            // The complaint view builds its columns with GetBandedGridColumn
                            // rather than GetDefaultColumn, and that helper takes its arguments in
                            // a different order.
                            column = SDGridHelper.GetBandedGridColumn("StartDate", "Start", false, true, true, 75);
                            column.DisplayFormat.FormatString = "dd.MM.yyyy";
                            column.DisplayFormat.FormatType = FormatType.DateTime;
                            SDGridHelper.AddGridColumn(GridView1, band, column);

                            // The end date uses the same helper and format as the start date.
                            column = SDGridHelper.GetBandedGridColumn("EndDate", "Ende", false, true, true, 75);
                            column.DisplayFormat.FormatString = "dd.MM.yyyy";
                            column.DisplayFormat.FormatType = FormatType.DateTime;
                            SDGridHelper.AddGridColumn(GridView1, band, column);

                            // The cause and the error description share the width of 180 pixels.
                            column = SDGridHelper.GetBandedGridColumn("CauseOfFailure", "Problembeschreibung", false, true, true, 180);
                            SDGridHelper.AddGridColumn(GridView1, band, column);
                            column = SDGridHelper.GetBandedGridColumn("ErrorDescription", "Fehlerbeschreibung", false, true, true, 180);
                            SDGridHelper.AddGridColumn(GridView1, band, column);

                            
                            // The width of 20 passed to the helper is replaced below by the icon
                            // width.
                            column = SDGridHelper.GetBandedGridColumn("AttachmentCount", "Anhänge", false, true, true, 20);
                            RepositoryItemCheckEdit cb4 = grdDatas.RepositoryItems.Add("CheckEdit") as RepositoryItemCheckEdit;
                            cb4.Name = "rep_AttachmentCount";
                            // Here the count is mapped explicitly: 0 shows the red icon and 1
                            // shows the attachment icon. A count greater than 1 matches neither
                            // value.
                            cb4.ValueUnchecked = 0;
                            cb4.ValueChecked = 1;
                            cb4.PictureChecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16,
                                                                                   (int)
                                                                                   SDImages.ImageLoader.ImageEnums_16.
                                                                                       Attachment);
                            cb4.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16,
                                                                                     (int)
                                                                                     SDImages.ImageLoader.ImageEnums_16.
                                                                                         ExecuteQueryRed);
                            cb4.AllowGrayed = false;
                            cb4.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
                            column.ColumnEdit = cb4;
                            column.Width = mclsAppSettings.ImageList16.ImageSize.Width + 2;
                            SDGridHelper.AddGridColumn(GridView1, band, column);

                            // The band is attached only after the attachment column is added.
                            GridView1.Bands.Add(band);


                        break;
                }

                // EndUpdate is called before RestoreLayout so that any saved user layout is
                // applied to the finished column set.
                grdDatas.EndUpdate();

                // RestoreLayout runs for every selection, including those that built no columns.
                RestoreLayout();
            }
            catch (Exception Exc)
            {
                // The exception is shown through the settings' handler, and the method returns
                // normally to its caller.
                mclsAppSettings.ExHandler.ShowException(Exc);
            }
        }

        #endregion Privat
    }
}
