/*
 * Builds the column layout of the seven banded grids on the order-details form: work records, loan
 * records, delivery notes, material, invoices, activities and an optional additional-document
 * grid. Each grid is rebuilt in the same way: empty its band and view, create every column through
 * AppRoutines.GetDefaultColumn, adjust formatting, alignment or a picture check editor, and add
 * the column to both the band and the view. Date and time columns are formatted through
 * SDFormatter under MySQL and through .NET format strings for any other database. At the end,
 * saved layouts can be reloaded over the built columns, and any exception is passed to the
 * application's exception handler.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid;
using MESEditors = DevExpress.XtraEditors.Repository;
using MESEditorControls = DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;


namespace ZenlaVik
{
    public partial class frmOrderDetails : DevExpress.XtraEditors.XtraForm
    {
        #region Grid

        /// <summary>
        /// Rebuilds all grid columns from scratch. It reads the database type, the ini values and
        /// ImageList16 from mclsAppSettings, so those settings must be loaded first. Because every
        /// band and view is emptied at the start, the method can run again without doubling the
        /// columns. Saved layouts are applied only after every column exists, because a layout can
        /// only be applied to columns that are already there.
        /// </summary>
        private void SetupGrid()
        {
            // One variable is reused for every column. Each assignment from GetDefaultColumn
            // replaces the previous column, so each column must be fully set up and added before
            // the next assignment.
            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn aColumn;

            try
            {
                // The band and the view hold separate column collections, so both are cleared.
                // Clearing only one would leave stale columns in the other when SetupGrid runs
                // again.
                gridBand1.Columns.Clear();
                GridView1.Columns.Clear();

                gridBandLoan.Columns.Clear();
                GridViewLoan.Columns.Clear();

                gridBandDeliveryNotes.Columns.Clear();
                GridViewDeliveryNotes.Columns.Clear();

                gridBandMaterial.Columns.Clear();
                GridViewMaterial.Columns.Clear();

                gridBandInvoices.Columns.Clear();
                GridViewInvoices.Columns.Clear();

                gridBandActivities.Columns.Clear();
                GridViewActivities.Columns.Clear();

                // The additional-document grid is emptied even when the
                // DocsCalculationAdditionalDocType setting is 0. In that case the block below adds
                // nothing, so this grid is left with no columns.
                gridBandAdditionalDoc.Columns.Clear();
                GridViewAdditionalDoc.Columns.Clear();

                #region "Record-Grid"

                #region columns
                // The third argument is false here and in the first column of most of the other
                // grids, while most columns pass true. UseTextOptions must be set, or the
                // DevExpress appearance ignores the centred HAlignment that follows.
                aColumn = AppRoutines.GetDefaultColumn("IdAuto", "ID", false, 75, false);
                aColumn.AppearanceCell.Options.UseTextOptions = true;
                aColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                // A banded column is placed by the band it belongs to. Adding the same column
                // object to the band and to the view lets the view own it and the band position
                // it.
                gridBand1.Columns.Add(aColumn);
                GridView1.Columns.Add(aColumn);

                // The date format depends on the configured database. The same two-way choice is
                // repeated for every date and time column below, so a change to one branch should
                // be made in all of them.
                aColumn = AppRoutines.GetDefaultColumn("Workday", "Datum", true, 70, false);
                if (mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.MySQL)
                {
                    // Under MySQL the column uses the SDFormatter object with FormatType.Custom,
                    // so the format string "MySqlDate" goes to that formatter rather than to .NET
                    // date formatting.
                    aColumn.DisplayFormat.Format = SDFormatter;
                    aColumn.DisplayFormat.FormatString = "MySqlDate";
                    aColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
                }
                else
                {
                    // For other databases the value is shown as a DateTime with day, month and
                    // four-digit year separated by dots.
                    aColumn.DisplayFormat.FormatString = "dd.MM.yyyy";
                    aColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                }

                gridBand1.Columns.Add(aColumn);
                GridView1.Columns.Add(aColumn);

                // Employee is one of the few columns that passes true as the last argument to
                // GetDefaultColumn. The same is done for Employee in the loan grid.
                aColumn = AppRoutines.GetDefaultColumn("Employee", "Mitarbeiter", true, 120, true);
                gridBand1.Columns.Add(aColumn);
                GridView1.Columns.Add(aColumn);

                // Start time of the record. It uses the same database-dependent choice as the
                // date, with "MySqlTime" as the custom format string.
                aColumn = AppRoutines.GetDefaultColumn("BeginningTime", "Von", true, 50, false);
                if (mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.MySQL)
                {
                    aColumn.DisplayFormat.Format = SDFormatter;
                    aColumn.DisplayFormat.FormatString = "MySqlTime";
                    aColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
                }
                else
                {
                    // "HH:mm" gives a 24-hour time without seconds, for example 14:05.
                    aColumn.DisplayFormat.FormatString = "HH:mm";
                    aColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                }
                gridBand1.Columns.Add(aColumn);
                GridView1.Columns.Add(aColumn);

                // End time, formatted exactly like the start time so the two columns stay
                // consistent.
                aColumn = AppRoutines.GetDefaultColumn("EndingTime", "Bis", true, 50, false);
                if (mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.MySQL)
                {
                    aColumn.DisplayFormat.Format = SDFormatter;
                    aColumn.DisplayFormat.FormatString = "MySqlTime";
                    aColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
                }
                else
                {
                    aColumn.DisplayFormat.FormatString = "HH:mm";
                    aColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                }
                gridBand1.Columns.Add(aColumn);
                GridView1.Columns.Add(aColumn);

                // No display format is set for duration and pauses, so they are shown as
                // GetDefaultColumn leaves them.
                aColumn = AppRoutines.GetDefaultColumn("DurationInHours", "Dauer", true, 30, false);
                gridBand1.Columns.Add(aColumn);
                GridView1.Columns.Add(aColumn);

                aColumn = AppRoutines.GetDefaultColumn("PausesInHours", "Pausen", true, 30, false);
                gridBand1.Columns.Add(aColumn);
                GridView1.Columns.Add(aColumn);

                // CostingPerHour
                aColumn = AppRoutines.GetDefaultColumn("CostingPerHour", "Lohnkosten/h", true, 50, false);
                // "c2" is the .NET currency format with two decimals in the current culture's
                // currency symbol. A value of 42.5 is shown with two decimals, such as 42.50, plus
                // that symbol.
                aColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                aColumn.DisplayFormat.FormatString = "c2";
                gridBand1.Columns.Add(aColumn);
                GridView1.Columns.Add(aColumn);

                // Costs
                aColumn = AppRoutines.GetDefaultColumn("Costs", "Gesamtkosten", true, 50, false);
                // Total costs use the same currency format as the hourly rate above.
                aColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                aColumn.DisplayFormat.FormatString = "c2";
                gridBand1.Columns.Add(aColumn);
                GridView1.Columns.Add(aColumn);

                // At 200, the description is the widest column in this grid.
                aColumn = AppRoutines.GetDefaultColumn("WorkingDescription", "Beschreibung", true, 200, false);
                gridBand1.Columns.Add(aColumn);
                GridView1.Columns.Add(aColumn);

                // The caption is a single letter to keep the column narrow. The tooltip carries
                // the longer label.
                aColumn = AppRoutines.GetDefaultColumn("IsChargeHour", "R", true, 20, false);
                aColumn.ToolTip = "Regie";
                // A new check editor is created in the repository of grdRecords, the grid control
                // that hosts GridView1. The "as" cast relies on the "CheckEdit" name producing a
                // RepositoryItemCheckEdit.
                MESEditors.RepositoryItemCheckEdit rep_IsChargeHour = grdRecords.RepositoryItems.Add("CheckEdit") as MESEditors.RepositoryItemCheckEdit;
                rep_IsChargeHour.Name = "rep_IsChargeHour";
                // ExtendMySQlCheckEdit runs on every check editor in this method, always before
                // its pictures and styles are set. That order is kept in all the flag columns
                // below.
                ExtendMySQlCheckEdit(rep_IsChargeHour);
                // Both pictures come from ImageList16 by index: 40 when the flag is checked and 93
                // when it is not. All four record flag columns use these two indices.
                rep_IsChargeHour.PictureChecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 40);
                rep_IsChargeHour.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 93);
                rep_IsChargeHour.AllowGrayed = false;
                rep_IsChargeHour.CheckStyle = MESEditorControls.CheckStyles.UserDefined;
                aColumn.ColumnEdit = rep_IsChargeHour;
                // The width passed to GetDefaultColumn (20) is replaced by the picture width plus
                // 2. For example, 16-pixel-wide images give a column 18 pixels wide.
                aColumn.Width = mclsAppSettings.ImageList16.ImageSize.Width + 2;
                gridBand1.Columns.Add(aColumn);
                GridView1.Columns.Add(aColumn);

                // Same pattern as the column above, with a separate repository item. Each flag
                // column gets its own editor object, even though the settings are identical.
                aColumn = AppRoutines.GetDefaultColumn("IsForInvoice", "V", true, 20, false);
                aColumn.ToolTip = "verrechenbar";
                MESEditors.RepositoryItemCheckEdit rep_IsForInvoice = grdRecords.RepositoryItems.Add("CheckEdit") as MESEditors.RepositoryItemCheckEdit;
                rep_IsForInvoice.Name = "rep_IsForInvoice";
                ExtendMySQlCheckEdit(rep_IsForInvoice);
                rep_IsForInvoice.PictureChecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 40);
                rep_IsForInvoice.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 93);
                rep_IsForInvoice.AllowGrayed = false;
                rep_IsForInvoice.CheckStyle = MESEditorControls.CheckStyles.UserDefined;
                aColumn.ColumnEdit = rep_IsForInvoice;
                aColumn.Width = mclsAppSettings.ImageList16.ImageSize.Width + 2;
                gridBand1.Columns.Add(aColumn);
                GridView1.Columns.Add(aColumn);

                // The planned flag uses the same pictures and width rule as the other record
                // flags.
                aColumn = AppRoutines.GetDefaultColumn("IsPlanned", "P", true, 20, false);
                aColumn.ToolTip = "geplant";
                MESEditors.RepositoryItemCheckEdit rep_IsPlanned = grdRecords.RepositoryItems.Add("CheckEdit") as MESEditors.RepositoryItemCheckEdit;
                rep_IsPlanned.Name = "rep_IsPlanned";
                ExtendMySQlCheckEdit(rep_IsPlanned);
                rep_IsPlanned.PictureChecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 40);
                rep_IsPlanned.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 93);
                rep_IsPlanned.AllowGrayed = false;
                rep_IsPlanned.CheckStyle = MESEditorControls.CheckStyles.UserDefined;
                aColumn.ColumnEdit = rep_IsPlanned;
                aColumn.Width = mclsAppSettings.ImageList16.ImageSize.Width + 2;
                gridBand1.Columns.Add(aColumn);
                GridView1.Columns.Add(aColumn);

                // The completed flag is the last column of the record grid. It is the fourth
                // editor added to grdRecords' repository in this method.
                aColumn = AppRoutines.GetDefaultColumn("IsCompletelyProcessed", "E", true, 20, false);
                aColumn.ToolTip = "erledigt";
                MESEditors.RepositoryItemCheckEdit rep_IsCompletelyProcessed = grdRecords.RepositoryItems.Add("CheckEdit") as MESEditors.RepositoryItemCheckEdit;
                rep_IsCompletelyProcessed.Name = "rep_IsCompletelyProcessed";
                ExtendMySQlCheckEdit(rep_IsCompletelyProcessed);
                rep_IsCompletelyProcessed.PictureChecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 40);
                rep_IsCompletelyProcessed.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 93);
                rep_IsCompletelyProcessed.AllowGrayed = false;
                rep_IsCompletelyProcessed.CheckStyle = MESEditorControls.CheckStyles.UserDefined;
                aColumn.ColumnEdit = rep_IsCompletelyProcessed;
                aColumn.Width = mclsAppSettings.ImageList16.ImageSize.Width + 2;
                gridBand1.Columns.Add(aColumn);
                GridView1.Columns.Add(aColumn);
                #endregion

                #region bands
                // The band is attached to the view only after all its columns are in place.
                GridView1.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand[] { this.gridBand1 });
                #endregion

                #endregion

                #region "Loan-Grid"

                #region columns

                // The loan grid starts with a line number column that is not editable in the same
                // way as the first column of the record grid (third argument false) and is
                // centred.
                aColumn = AppRoutines.GetDefaultColumn("Line", "Zeile", false, 45, false);
                aColumn.AppearanceCell.Options.UseTextOptions = true;
                aColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                gridBandLoan.Columns.Add(aColumn);
                GridViewLoan.Columns.Add(aColumn);

                aColumn = AppRoutines.GetDefaultColumn("PosNr", "Position", true, 45, false);
                aColumn.AppearanceCell.Options.UseTextOptions = true;
                aColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                gridBandLoan.Columns.Add(aColumn);
                GridViewLoan.Columns.Add(aColumn);

                aColumn = AppRoutines.GetDefaultColumn("DescriptionLine1", "Kurztext 1", true, 100, false);
                gridBandLoan.Columns.Add(aColumn);
                GridViewLoan.Columns.Add(aColumn);

                aColumn = AppRoutines.GetDefaultColumn("DescriptionLine2", "Kurztext 2", true, 100, false);
                gridBandLoan.Columns.Add(aColumn);
                GridViewLoan.Columns.Add(aColumn);

                // Employee again passes true as the last argument, as in the record grid, with a
                // narrower width of 100.
                aColumn = AppRoutines.GetDefaultColumn("Employee", "Mitarbeiter", true, 100, true);
                gridBandLoan.Columns.Add(aColumn);
                GridViewLoan.Columns.Add(aColumn);

                // Minutes has no display format set here.
                aColumn = AppRoutines.GetDefaultColumn("Minutes", "Minuten", true, 50, false);
                gridBandLoan.Columns.Add(aColumn);
                GridViewLoan.Columns.Add(aColumn);

                // The loan grid shows each rate and total twice, one column for EK and one for VK.
                // All four money columns and the difference use the currency format "c2".
                aColumn = AppRoutines.GetDefaultColumn("SalaryPerHourPurchase", "Lohnkosten/h EK", true, 50, false);
                aColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                aColumn.DisplayFormat.FormatString = "c2";
                gridBandLoan.Columns.Add(aColumn);
                GridViewLoan.Columns.Add(aColumn);

                // The field name passed here is "GridColumnSalaryPerHour". Because
                // GetDefaultColumn binds the column by this argument, the data source must supply
                // a member with exactly this name for the column to show values.
                aColumn = AppRoutines.GetDefaultColumn("GridColumnSalaryPerHour", "Lohnkosten/h VK", true, 50, false);
                aColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                aColumn.DisplayFormat.FormatString = "c2";
                gridBandLoan.Columns.Add(aColumn);
                GridViewLoan.Columns.Add(aColumn);

                // Totals are wider (80) than the hourly rates (50).
                aColumn = AppRoutines.GetDefaultColumn("CostsPurchase", "Gesamtkosten EK", true, 80, false);
                aColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                aColumn.DisplayFormat.FormatString = "c2";
                gridBandLoan.Columns.Add(aColumn);
                GridViewLoan.Columns.Add(aColumn);

                aColumn = AppRoutines.GetDefaultColumn("Costs", "Gesamtkosten VK", true, 80, false);
                aColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                aColumn.DisplayFormat.FormatString = "c2";
                gridBandLoan.Columns.Add(aColumn);
                GridViewLoan.Columns.Add(aColumn);

                // The Deckungsbeitrag column uses the same currency format as the totals and is
                // the last column of the loan grid.
                aColumn = AppRoutines.GetDefaultColumn("Difference", "Deckungsbeitrag", true, 80, false);
                aColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                aColumn.DisplayFormat.FormatString = "c2";
                gridBandLoan.Columns.Add(aColumn);
                GridViewLoan.Columns.Add(aColumn);

                #endregion

                #region bands

                // The loan band is attached after its eleven columns.
                GridViewLoan.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand[] { this.gridBandLoan });
                #endregion

                #endregion

                #region "DeliveryNotes-Grid"

                #region columns

                // The delivery-note grid starts with a centred Mandant column and passes false as
                // the third argument, like the first columns of the other grids.
                aColumn = AppRoutines.GetDefaultColumn("IdCompany", "Mandant", false, 50, false);
                aColumn.AppearanceCell.Options.UseTextOptions = true;
                aColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                gridBandDeliveryNotes.Columns.Add(aColumn);
                GridViewDeliveryNotes.Columns.Add(aColumn);

                // The document number is centred like the Mandant column. This grid uses the
                // five-argument GetDefaultColumn call here, while the invoice and
                // additional-document grids use the overload with "GridColumnId".
                aColumn = AppRoutines.GetDefaultColumn("IdDoc", "Nummer", true, 80, false);
                aColumn.AppearanceCell.Options.UseTextOptions = true;
                aColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                gridBandDeliveryNotes.Columns.Add(aColumn);
                GridViewDeliveryNotes.Columns.Add(aColumn);

                // The document date uses the same database-dependent date formatting as the record
                // grid's Workday column.
                aColumn = AppRoutines.GetDefaultColumn("DocDate", "Datum", true, 80, false);
                if (mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.MySQL)
                {
                    aColumn.DisplayFormat.Format = SDFormatter;
                    aColumn.DisplayFormat.FormatString = "MySqlDate";
                    aColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
                }
                else
                {
                    aColumn.DisplayFormat.FormatString = "dd.MM.yyyy";
                    aColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                }
                gridBandDeliveryNotes.Columns.Add(aColumn);
                GridViewDeliveryNotes.Columns.Add(aColumn);

                aColumn = AppRoutines.GetDefaultColumn("IdAdress", "Empfänger", true, 100, false);
                gridBandDeliveryNotes.Columns.Add(aColumn);
                GridViewDeliveryNotes.Columns.Add(aColumn);

                // Both company-name captions come from the ini values rather than fixed text, so
                // they follow the configured address labels. The same two captions are reused in
                // the invoice and additional-document grids.
                aColumn = AppRoutines.GetDefaultColumn("CompanyName1", mclsAppSettings.IniValues.AdressCompanyName1, true, 100, false);
                gridBandDeliveryNotes.Columns.Add(aColumn);
                GridViewDeliveryNotes.Columns.Add(aColumn);

                aColumn = AppRoutines.GetDefaultColumn("CompanyName2", mclsAppSettings.IniValues.AdressCompanyName2, true, 100, false);
                gridBandDeliveryNotes.Columns.Add(aColumn);
                GridViewDeliveryNotes.Columns.Add(aColumn);

                aColumn = AppRoutines.GetDefaultColumn("Subject", "Betreff", true, 100, false);
                gridBandDeliveryNotes.Columns.Add(aColumn);
                GridViewDeliveryNotes.Columns.Add(aColumn);

                aColumn = AppRoutines.GetDefaultColumn("Ordertext", "Dokumenttext", true, 80, false);
                gridBandDeliveryNotes.Columns.Add(aColumn);
                GridViewDeliveryNotes.Columns.Add(aColumn);

                // The EK, net and gross sums all use currency formatting with two decimals.
                aColumn = AppRoutines.GetDefaultColumn("SumPurchase", "Summe EK", true, 80, false);
                aColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                aColumn.DisplayFormat.FormatString = "c2";
                gridBandDeliveryNotes.Columns.Add(aColumn);
                GridViewDeliveryNotes.Columns.Add(aColumn);

                aColumn = AppRoutines.GetDefaultColumn("SumNet", "Summe netto", true, 80, false);
                aColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                aColumn.DisplayFormat.FormatString = "c2";
                gridBandDeliveryNotes.Columns.Add(aColumn);
                GridViewDeliveryNotes.Columns.Add(aColumn);

                // This call uses the GetDefaultColumn overload with an extra string, here
                // "GridColumnSumNet", placed between the caption and the remaining arguments. The
                // same call is repeated in the invoice and additional-document grids.
                aColumn = AppRoutines.GetDefaultColumn("Sum", "Summe brutto", "GridColumnSumNet", true, 80, false);
                aColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                aColumn.DisplayFormat.FormatString = "c2";
                gridBandDeliveryNotes.Columns.Add(aColumn);
                GridViewDeliveryNotes.Columns.Add(aColumn);

                // The printed flag is hosted in grdDeliveryNotes' repository. Its checked picture
                // is index 45 instead of the 40 used by the record flags, and the unchecked
                // picture is again 93.
                aColumn = AppRoutines.GetDefaultColumn("PrintoutOk", "Gedruckt", true, 20, false);
                MESEditors.RepositoryItemCheckEdit rep_PrintoutOk = grdDeliveryNotes.RepositoryItems.Add("CheckEdit") as MESEditors.RepositoryItemCheckEdit;
                rep_PrintoutOk.Name = "rep_PrintoutOk";
                ExtendMySQlCheckEdit(rep_PrintoutOk);
                rep_PrintoutOk.PictureChecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 45);
                rep_PrintoutOk.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 93);
                rep_PrintoutOk.AllowGrayed = false;
                rep_PrintoutOk.CheckStyle = MESEditorControls.CheckStyles.UserDefined;
                aColumn.ColumnEdit = rep_PrintoutOk;
                aColumn.Width = mclsAppSettings.ImageList16.ImageSize.Width + 2;
                gridBandDeliveryNotes.Columns.Add(aColumn);
                GridViewDeliveryNotes.Columns.Add(aColumn);

                // The completed flag uses index 95 as the checked picture. The same pair, 95 and
                // 93, is used for every CompletelyProcessed column in this method.
                aColumn = AppRoutines.GetDefaultColumn("CompletelyProcessed", "Erledigt", true, 20, false);
                MESEditors.RepositoryItemCheckEdit rep_CompletelyProcessed = grdDeliveryNotes.RepositoryItems.Add("CheckEdit") as MESEditors.RepositoryItemCheckEdit;
                rep_CompletelyProcessed.Name = "rep_CompletelyProcessed";
                ExtendMySQlCheckEdit(rep_CompletelyProcessed);
                rep_CompletelyProcessed.PictureChecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 95);
                rep_CompletelyProcessed.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 93);
                rep_CompletelyProcessed.AllowGrayed = false;
                rep_CompletelyProcessed.CheckStyle = MESEditorControls.CheckStyles.UserDefined;
                aColumn.ColumnEdit = rep_CompletelyProcessed;
                aColumn.Width = mclsAppSettings.ImageList16.ImageSize.Width + 2;
                gridBandDeliveryNotes.Columns.Add(aColumn);
                GridViewDeliveryNotes.Columns.Add(aColumn);

                #endregion

                #region bands
                // The delivery-note band is attached after its fourteen columns.
                GridViewDeliveryNotes.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand[] { this.gridBandDeliveryNotes });
                #endregion

                #endregion

                #region "Material-Grid"

                #region columns

                // The material grid has no ID column. Position type is its first column and passes
                // false as the third argument.
                aColumn = AppRoutines.GetDefaultColumn("PosType", "Art", false, 20, false);
                gridBandMaterial.Columns.Add(aColumn);
                GridViewMaterial.Columns.Add(aColumn);

                aColumn = AppRoutines.GetDefaultColumn("IdArticle", "Artikel Nr.", true, 60, false);
                gridBandMaterial.Columns.Add(aColumn);
                GridViewMaterial.Columns.Add(aColumn);

                aColumn = AppRoutines.GetDefaultColumn("DescriptionLine1", "Kurztext 1", true, 220, false);
                gridBandMaterial.Columns.Add(aColumn);
                GridViewMaterial.Columns.Add(aColumn);

                aColumn = AppRoutines.GetDefaultColumn("DescriptionLine2", "Kurztext 2", true, 220, false);
                gridBandMaterial.Columns.Add(aColumn);
                GridViewMaterial.Columns.Add(aColumn);

                // This uses the overload with the extra name "GridColumnQuantity". "#,##0.00"
                // always shows two decimals with group separators; in an en-US culture, 1234.5 is
                // shown as 1,234.50.
                aColumn = AppRoutines.GetDefaultColumn("TQuantity", "Menge", "GridColumnQuantity", true, 45, false);
                aColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                aColumn.DisplayFormat.FormatString = "#,##0.00";
                gridBandMaterial.Columns.Add(aColumn);
                GridViewMaterial.Columns.Add(aColumn);

                // The processed quantity uses the same number format as the total quantity, so the
                // two can be compared column by column.
                aColumn = AppRoutines.GetDefaultColumn("QCompletelyProcessed", "Menge erledigt", "GridColumnQCompletelyProcessed", true, 45, false);
                aColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                aColumn.DisplayFormat.FormatString = "#,##0.00";
                gridBandMaterial.Columns.Add(aColumn);
                GridViewMaterial.Columns.Add(aColumn);


                // The unit column uses the same width, 220, as both text columns.
                aColumn = AppRoutines.GetDefaultColumn("Measure", "Einheit", true, 220, false);
                gridBandMaterial.Columns.Add(aColumn);
                GridViewMaterial.Columns.Add(aColumn);

                // The background colour comes from mclsAppSettings. UseBackColor must be true, or
                // the DevExpress appearance ignores BackColor.
                aColumn = AppRoutines.GetDefaultColumn("TPurchasePrice", "Gesamt EK Preis", "GridColumnTotalPurchasePrice", true, 60, false);
                aColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                aColumn.DisplayFormat.FormatString = "c2";
                aColumn.AppearanceCell.BackColor = mclsAppSettings.ListColor_PurchasePrice;
                aColumn.AppearanceCell.Options.UseBackColor = true;
                gridBandMaterial.Columns.Add(aColumn);
                GridViewMaterial.Columns.Add(aColumn);

                // The sales-price column gets its own configured colour, so EK and VK totals can
                // be told apart at a glance.
                aColumn = AppRoutines.GetDefaultColumn("TSalesPrice", "Gesamt VK Preis", "GridColumnTotalSalesPrice", true, 60, false);
                aColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                aColumn.DisplayFormat.FormatString = "c2";
                aColumn.AppearanceCell.BackColor = mclsAppSettings.ListColor_SalesPrice;
                aColumn.AppearanceCell.Options.UseBackColor = true;
                gridBandMaterial.Columns.Add(aColumn);
                GridViewMaterial.Columns.Add(aColumn);

                // The line total has no background colour set. It is also the field summed by the
                // second group summary below.
                aColumn = AppRoutines.GetDefaultColumn("TLinePrice", "Gesamtpreis", "GridColumnTotalPrice", true, 60, false);
                aColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                aColumn.DisplayFormat.FormatString = "c2";
                gridBandMaterial.Columns.Add(aColumn);
                GridViewMaterial.Columns.Add(aColumn);

                // This editor is added to grdMaterial's repository. It has the same Name as the
                // delivery-note editor, but lives in a different grid's repository.
                aColumn = AppRoutines.GetDefaultColumn("CompletelyProcessed", "Erledigt", true, 20, false);
                MESEditors.RepositoryItemCheckEdit rep_CompletelyProcessedMaterial = grdMaterial.RepositoryItems.Add("CheckEdit") as MESEditors.RepositoryItemCheckEdit;
                rep_CompletelyProcessedMaterial.Name = "rep_CompletelyProcessed";
                ExtendMySQlCheckEdit(rep_CompletelyProcessedMaterial);
                rep_CompletelyProcessedMaterial.PictureChecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 95);
                rep_CompletelyProcessedMaterial.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 93);
                rep_CompletelyProcessedMaterial.AllowGrayed = false;
                rep_CompletelyProcessedMaterial.CheckStyle = MESEditorControls.CheckStyles.UserDefined;
                aColumn.ColumnEdit = rep_CompletelyProcessedMaterial;
                aColumn.Width = mclsAppSettings.ImageList16.ImageSize.Width + 2;
                gridBandMaterial.Columns.Add(aColumn);
                GridViewMaterial.Columns.Add(aColumn);
                #endregion

                #region summary

                // von Menge
                DevExpress.XtraGrid.GridGroupSummaryItem item1 = new DevExpress.XtraGrid.GridGroupSummaryItem();
                // This group summary adds up TQuantity for each group. The sum is inserted into
                // "{0}", so a group whose quantities are 2 and 3.5 shows "Menge: 5.5".
                item1.FieldName = "TQuantity";
                item1.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                item1.DisplayFormat = "Menge: {0}";
                // The column is looked up by field name in GridViewMaterial.Columns, so this must
                // run after DescriptionLine1 has been added above. The summary is then shown in
                // the group footer under that column rather than under the quantity column.
                item1.ShowInGroupColumnFooter = (DevExpress.XtraGrid.Columns.GridColumn)GridViewMaterial.Columns["DescriptionLine1"];
                GridViewMaterial.GroupSummary.Add(item1);

                // von GesamtPreis
                DevExpress.XtraGrid.GridGroupSummaryItem item2 = new DevExpress.XtraGrid.GridGroupSummaryItem();
                // The second summary adds up TLinePrice per group with the label "Gesamtpreis". It
                // is shown under DescriptionLine2, so both totals sit side by side under the two
                // text columns.
                item2.FieldName = "TLinePrice";
                item2.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                item2.DisplayFormat = "Gesamtpreis: {0}";
                item2.ShowInGroupColumnFooter = (DevExpress.XtraGrid.Columns.GridColumn)GridViewMaterial.Columns["DescriptionLine2"];
                GridViewMaterial.GroupSummary.Add(item2);

                #endregion

                #region bands
                // The material band is attached after the columns and the group summaries have
                // been set up.
                GridViewMaterial.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand[] { this.gridBandMaterial });
                #endregion

                #endregion

                #region "Invoices-Grid"

                #region columns

                // The invoice grid uses the same fields and formats as the delivery-note grid. The
                // Mandant column here is 60 wide instead of 50.
                aColumn = AppRoutines.GetDefaultColumn("IdCompany", "Mandant", false, 60, false);
                aColumn.AppearanceCell.Options.UseTextOptions = true;
                aColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                gridBandInvoices.Columns.Add(aColumn);
                GridViewInvoices.Columns.Add(aColumn);

                // Unlike the delivery-note grid, the document number here uses the overload with
                // the extra name "GridColumnId".
                aColumn = AppRoutines.GetDefaultColumn("IdDoc", "Nummer", "GridColumnId", true, 80, false);
                aColumn.AppearanceCell.Options.UseTextOptions = true;
                aColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                gridBandInvoices.Columns.Add(aColumn);
                GridViewInvoices.Columns.Add(aColumn);

                // The invoice date uses the same database-dependent formatting as the other date
                // columns.
                aColumn = AppRoutines.GetDefaultColumn("DocDate", "Datum", true, 80, false);
                if (mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.MySQL)
                {
                    aColumn.DisplayFormat.Format = SDFormatter;
                    aColumn.DisplayFormat.FormatString = "MySqlDate";
                    aColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
                }
                else
                {
                    aColumn.DisplayFormat.FormatString = "dd.MM.yyyy";
                    aColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                }
                gridBandInvoices.Columns.Add(aColumn);
                GridViewInvoices.Columns.Add(aColumn);

                aColumn = AppRoutines.GetDefaultColumn("IdAdress", "Empfänger", true, 80, false);
                gridBandInvoices.Columns.Add(aColumn);
                GridViewInvoices.Columns.Add(aColumn);

                aColumn = AppRoutines.GetDefaultColumn("CompanyName1", mclsAppSettings.IniValues.AdressCompanyName1, true, 100, false);
                gridBandInvoices.Columns.Add(aColumn);
                GridViewInvoices.Columns.Add(aColumn);

                aColumn = AppRoutines.GetDefaultColumn("CompanyName2", mclsAppSettings.IniValues.AdressCompanyName2, true, 100, false);
                gridBandInvoices.Columns.Add(aColumn);
                GridViewInvoices.Columns.Add(aColumn);

                aColumn = AppRoutines.GetDefaultColumn("Subject", "Betreff", true, 80, false);
                gridBandInvoices.Columns.Add(aColumn);
                GridViewInvoices.Columns.Add(aColumn);

                aColumn = AppRoutines.GetDefaultColumn("Ordertext", "Dokumenttext", true, 80, false);
                gridBandInvoices.Columns.Add(aColumn);
                GridViewInvoices.Columns.Add(aColumn);

                aColumn = AppRoutines.GetDefaultColumn("SumPurchase", "Summe EK", true, 80, false);
                aColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                aColumn.DisplayFormat.FormatString = "c2";
                gridBandInvoices.Columns.Add(aColumn);
                GridViewInvoices.Columns.Add(aColumn);

                aColumn = AppRoutines.GetDefaultColumn("SumNet", "Summe netto", true, 80, false);
                aColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                aColumn.DisplayFormat.FormatString = "c2";
                gridBandInvoices.Columns.Add(aColumn);
                GridViewInvoices.Columns.Add(aColumn);

                aColumn = AppRoutines.GetDefaultColumn("Sum", "Summe brutto", "GridColumnSumNet", true, 80, false);
                aColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                aColumn.DisplayFormat.FormatString = "c2";
                gridBandInvoices.Columns.Add(aColumn);
                GridViewInvoices.Columns.Add(aColumn);

                // The invoice check editors are created in grdInvoices' repository. They use the
                // same names and picture indices as the delivery-note editors.
                aColumn = AppRoutines.GetDefaultColumn("PrintoutOk", "Gedruckt", true, 20, false);
                MESEditors.RepositoryItemCheckEdit rep_PrintoutOkInvoices = grdInvoices.RepositoryItems.Add("CheckEdit") as MESEditors.RepositoryItemCheckEdit;
                rep_PrintoutOkInvoices.Name = "rep_PrintoutOk";
                ExtendMySQlCheckEdit(rep_PrintoutOkInvoices);
                rep_PrintoutOkInvoices.PictureChecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 45);
                rep_PrintoutOkInvoices.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 93);
                rep_PrintoutOkInvoices.AllowGrayed = false;
                rep_PrintoutOkInvoices.CheckStyle = MESEditorControls.CheckStyles.UserDefined;
                aColumn.ColumnEdit = rep_PrintoutOkInvoices;
                aColumn.Width = mclsAppSettings.ImageList16.ImageSize.Width + 2;
                gridBandInvoices.Columns.Add(aColumn);
                GridViewInvoices.Columns.Add(aColumn);

                // The completed flag has the same setup as in the delivery-note grid: pictures 95
                // and 93 and a width based on the image size.
                aColumn = AppRoutines.GetDefaultColumn("CompletelyProcessed", "Erledigt", true, 20, false);
                MESEditors.RepositoryItemCheckEdit rep_CompletelyProcessedInvoices = grdInvoices.RepositoryItems.Add("CheckEdit") as MESEditors.RepositoryItemCheckEdit;
                rep_CompletelyProcessedInvoices.Name = "rep_CompletelyProcessed";
                ExtendMySQlCheckEdit(rep_CompletelyProcessedInvoices);
                rep_CompletelyProcessedInvoices.PictureChecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 95);
                rep_CompletelyProcessedInvoices.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 93);
                rep_CompletelyProcessedInvoices.AllowGrayed = false;
                rep_CompletelyProcessedInvoices.CheckStyle = MESEditorControls.CheckStyles.UserDefined;
                aColumn.ColumnEdit = rep_CompletelyProcessedInvoices;
                aColumn.Width = mclsAppSettings.ImageList16.ImageSize.Width + 2;
                gridBandInvoices.Columns.Add(aColumn);
                GridViewInvoices.Columns.Add(aColumn);
                #endregion

                #region bands
                // The invoice band is attached after its fourteen columns.
                GridViewInvoices.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand[] { this.gridBandInvoices });
                #endregion

                #endregion

                #region "Activities-Grid"

                #region columns

                // The activities grid has no date formatting, currency formatting or check
                // editors. Begins and Ends are shown as GetDefaultColumn leaves them, only
                // centred.
                aColumn = AppRoutines.GetDefaultColumn("ID", "ID", false, 75, false);
                aColumn.AppearanceCell.Options.UseTextOptions = true;
                aColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                gridBandActivities.Columns.Add(aColumn);
                GridViewActivities.Columns.Add(aColumn);

                aColumn = AppRoutines.GetDefaultColumn("Type", "Typ", true, 75, false);
                aColumn.AppearanceCell.Options.UseTextOptions = true;
                aColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                gridBandActivities.Columns.Add(aColumn);
                GridViewActivities.Columns.Add(aColumn);

                aColumn = AppRoutines.GetDefaultColumn("Begins", "Anfang", true, 70, false);
                aColumn.AppearanceCell.Options.UseTextOptions = true;
                aColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                gridBandActivities.Columns.Add(aColumn);
                GridViewActivities.Columns.Add(aColumn);

                aColumn = AppRoutines.GetDefaultColumn("Ends", "Ende", true, 70, false);
                aColumn.AppearanceCell.Options.UseTextOptions = true;
                aColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                gridBandActivities.Columns.Add(aColumn);
                GridViewActivities.Columns.Add(aColumn);

                aColumn = AppRoutines.GetDefaultColumn("Subject", "Betreff", true, 70, false);
                gridBandActivities.Columns.Add(aColumn);
                GridViewActivities.Columns.Add(aColumn);

                // At 270, the description is the widest column in the activities grid.
                aColumn = AppRoutines.GetDefaultColumn("Description", "Beschreibung", true, 270, false);
                gridBandActivities.Columns.Add(aColumn);
                GridViewActivities.Columns.Add(aColumn);

                #endregion

                #region bands
                // The activities band is attached after its six columns.
                GridViewActivities.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand[] { this.gridBandActivities });
                #endregion

                #endregion


                #region "AdditonalDoc-Grid"

                #region columns


                // The additional-document grid is built only when DocsCalculationAdditionalDocType
                // is not 0. Otherwise its band is not attached either, and its columns stay empty
                // after the clearing at the start.
                if (mclsAppSettings.IniValues.DocsCalculationAdditionalDocType != 0)
                {
                    aColumn = AppRoutines.GetDefaultColumn("IdCompany", "Mandant", false, 50, false);
                    aColumn.AppearanceCell.Options.UseTextOptions = true;
                    aColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                    gridBandAdditionalDoc.Columns.Add(aColumn);
                    GridViewAdditionalDoc.Columns.Add(aColumn);

                    aColumn = AppRoutines.GetDefaultColumn("IdDoc", "Nummer", "GridColumnId", true, 80, false);
                    aColumn.AppearanceCell.Options.UseTextOptions = true;
                    aColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                    gridBandAdditionalDoc.Columns.Add(aColumn);
                    GridViewAdditionalDoc.Columns.Add(aColumn);

                    aColumn = AppRoutines.GetDefaultColumn("DocDate", "Datum", true, 80, false);
                    if (mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.MySQL)
                    {
                        aColumn.DisplayFormat.Format = SDFormatter;
                        aColumn.DisplayFormat.FormatString = "MySqlDate";
                        aColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
                    }
                    else
                    {
                        aColumn.DisplayFormat.FormatString = "dd.MM.yyyy";
                        aColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                    }
                    gridBandAdditionalDoc.Columns.Add(aColumn);
                    GridViewAdditionalDoc.Columns.Add(aColumn);

                    aColumn = AppRoutines.GetDefaultColumn("IdAdress", "Empfänger", true, 100, false);
                    gridBandAdditionalDoc.Columns.Add(aColumn);
                    GridViewAdditionalDoc.Columns.Add(aColumn);

                    aColumn = AppRoutines.GetDefaultColumn("CompanyName1", mclsAppSettings.IniValues.AdressCompanyName1, true, 100, false);
                    gridBandAdditionalDoc.Columns.Add(aColumn);
                    GridViewAdditionalDoc.Columns.Add(aColumn);

                    aColumn = AppRoutines.GetDefaultColumn("CompanyName2", mclsAppSettings.IniValues.AdressCompanyName2, true, 100, false);
                    gridBandAdditionalDoc.Columns.Add(aColumn);
                    GridViewAdditionalDoc.Columns.Add(aColumn);

                    aColumn = AppRoutines.GetDefaultColumn("Subject", "Betreff", true, 100, false);
                    gridBandAdditionalDoc.Columns.Add(aColumn);
                    GridViewAdditionalDoc.Columns.Add(aColumn);

                    aColumn = AppRoutines.GetDefaultColumn("Ordertext", "Dokumenttext", true, 80, false);
                    gridBandAdditionalDoc.Columns.Add(aColumn);
                    GridViewAdditionalDoc.Columns.Add(aColumn);

                    // When the setting is exactly 21, four production columns are inserted between
                    // Dokumenttext and Summe EK. With any other non-zero value, the grid has the
                    // same columns as the delivery-note grid.
                    if (mclsAppSettings.IniValues.DocsCalculationAdditionalDocType == 21)
                    {
                        aColumn = AppRoutines.GetDefaultColumn("QuantityProduction", "Fertigungsmenge", true, 40, false);
                        gridBandAdditionalDoc.Columns.Add(aColumn);
                        GridViewAdditionalDoc.Columns.Add(aColumn);

                        aColumn = AppRoutines.GetDefaultColumn("IdArticleProduction", "Fertigungsartikel", true, 40, false);
                        gridBandAdditionalDoc.Columns.Add(aColumn);
                        GridViewAdditionalDoc.Columns.Add(aColumn);

                        aColumn = AppRoutines.GetDefaultColumn("ProductionDescriptionLine1", "Kurztext 1", true, 80, false);
                        gridBandAdditionalDoc.Columns.Add(aColumn);
                        GridViewAdditionalDoc.Columns.Add(aColumn);

                        aColumn = AppRoutines.GetDefaultColumn("ProductionDescriptionLine2", "Kurztext 2", true, 80, false);
                        gridBandAdditionalDoc.Columns.Add(aColumn);
                        GridViewAdditionalDoc.Columns.Add(aColumn);
                    }

                    // From here the column list is the same as in the invoice grid: three currency
                    // sums followed by two picture check columns.
                    aColumn = AppRoutines.GetDefaultColumn("SumPurchase", "Summe EK", true, 80, false);
                    aColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                    aColumn.DisplayFormat.FormatString = "c2";
                    gridBandAdditionalDoc.Columns.Add(aColumn);
                    GridViewAdditionalDoc.Columns.Add(aColumn);

                    aColumn = AppRoutines.GetDefaultColumn("SumNet", "Summe netto", true, 80, false);
                    aColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                    aColumn.DisplayFormat.FormatString = "c2";
                    gridBandAdditionalDoc.Columns.Add(aColumn);
                    GridViewAdditionalDoc.Columns.Add(aColumn);

                    aColumn = AppRoutines.GetDefaultColumn("Sum", "Summe brutto", "GridColumnSumNet", true, 80, false);
                    aColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                    aColumn.DisplayFormat.FormatString = "c2";
                    gridBandAdditionalDoc.Columns.Add(aColumn);
                    GridViewAdditionalDoc.Columns.Add(aColumn);

                    // The check editors for this grid are created in grdAdditionalDoc's
                    // repository, with the same picture indices as in the other document grids.
                    aColumn = AppRoutines.GetDefaultColumn("PrintoutOk", "Gedruckt", true, 20, false);
                    MESEditors.RepositoryItemCheckEdit rep_PrintoutOkAdditionalDoc = grdAdditionalDoc.RepositoryItems.Add("CheckEdit") as MESEditors.RepositoryItemCheckEdit;
                    rep_PrintoutOkAdditionalDoc.Name = "rep_PrintoutOk";
                    ExtendMySQlCheckEdit(rep_PrintoutOkAdditionalDoc);
                    rep_PrintoutOkAdditionalDoc.PictureChecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 45);
                    rep_PrintoutOkAdditionalDoc.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 93);
                    rep_PrintoutOkAdditionalDoc.AllowGrayed = false;
                    rep_PrintoutOkAdditionalDoc.CheckStyle = MESEditorControls.CheckStyles.UserDefined;
                    aColumn.ColumnEdit = rep_PrintoutOkAdditionalDoc;
                    aColumn.Width = mclsAppSettings.ImageList16.ImageSize.Width + 2;
                    gridBandAdditionalDoc.Columns.Add(aColumn);
                    GridViewAdditionalDoc.Columns.Add(aColumn);

                    aColumn = AppRoutines.GetDefaultColumn("CompletelyProcessed", "Erledigt", true, 20, false);
                    MESEditors.RepositoryItemCheckEdit rep_CompletelyProcessedAdditionalDoc = grdAdditionalDoc.RepositoryItems.Add("CheckEdit") as MESEditors.RepositoryItemCheckEdit;
                    rep_CompletelyProcessedAdditionalDoc.Name = "rep_CompletelyProcessed";
                    ExtendMySQlCheckEdit(rep_CompletelyProcessedAdditionalDoc);
                    rep_CompletelyProcessedAdditionalDoc.PictureChecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 95);
                    rep_CompletelyProcessedAdditionalDoc.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 93);
                    rep_CompletelyProcessedAdditionalDoc.AllowGrayed = false;
                    rep_CompletelyProcessedAdditionalDoc.CheckStyle = MESEditorControls.CheckStyles.UserDefined;
                    aColumn.ColumnEdit = rep_CompletelyProcessedAdditionalDoc;
                    aColumn.Width = mclsAppSettings.ImageList16.ImageSize.Width + 2;
                    gridBandAdditionalDoc.Columns.Add(aColumn);
                    GridViewAdditionalDoc.Columns.Add(aColumn);

                    // Unlike the other grids, the band is attached inside the condition, so it is
                    // added only when the columns above were built.
                    GridViewAdditionalDoc.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand[] { this.gridBandAdditionalDoc });
                }
                #endregion
                #endregion

                // Saved layouts are reloaded only when the ini value asks for it. The activities
                // grid is not in this list, so it always shows the columns built above.
                if (mclsAppSettings.IniValues.ReloadGridLayoutAutomatically)
                {
                    ReloadGridLayout(grdRecords);
                    ReloadGridLayout(grdMaterial);
                    ReloadGridLayout(grdLoanRecords);
                    ReloadGridLayout(grdInvoices);
                    ReloadGridLayout(grdDeliveryNotes);
                    // The additional-document layout is reloaded under the same non-zero check
                    // that decided whether its columns were built.
                    if (mclsAppSettings.IniValues.DocsCalculationAdditionalDocType != 0)
                    {
                        ReloadGridLayout(grdAdditionalDoc);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception stops the remaining setup and goes to the central exception
                // handler. Grids built before the failure keep their columns, and later grids stay
                // as they were left.
                mclsAppSettings.ExHandler.ShowException(ex);
            }

        }
        #endregion
    }
}
