/*
 * Builds the column layout of the document grid on the address details form, choosing columns by
 * the document type that the current selection maps to. GridDocSetup empties the band and the
 * view, then adds the shared columns, the columns for the chosen type, picture check-box columns
 * and three row-colouring rules, and finally puts the band back on the view. Exceptions raised
 * during setup go to the application's exception handler instead of propagating to the caller. The
 * one-argument DetailsEdit forwards to its three-argument overload with both extra flags set to
 * false.
 */
using System;
using System.Drawing;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Net.Mail;

using System.IO.Pipes;


using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Card;


using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using DevExpress.Utils.Win;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;
using TorriZa;
using ZallaFen;

using System.Runtime.CompilerServices;
using System.Net.Sockets;
using SdXML.FileFormats.Invoice;
using System.ServiceProcess;

using SDDocumentDomain;

using SDZugFerdLib;
using SDXMLInvoice;
using CalreZa;

namespace ZenlaVik
{
    public partial class frmAdressDetails : DevExpress.XtraEditors.XtraForm
    {

        /// <summary>
        /// Rebuilds the grid columns from scratch: every column is added to gridBand1 through
        /// SDGridHelper.AddGridColumn, and the order of the calls below is the left-to-right order
        /// of the columns.
        /// </summary>
        void GridDocSetup()
        {
            try
            {
                // Every branch below compares this value with gSearchWindowType members, so it
                // decides which optional columns appear and how they are labelled.
                int lIdDocType = CSelectedIndex2DocType();
                this.gridBand1.Caption = "Dokumente";
                this.gridBand1.Name = "gridBand1";
                this.gridBand1.OptionsBand.ShowCaption = false;
                // Emptying the band's columns and then the view's bands and columns drops the
                // previous layout, so a repeated call does not stack a second set of columns on
                // the first.
                this.gridBand1.Columns.Clear();

                // The band is detached here and only added back at the end of the try block, so
                // all columns are placed on it while it is off the view.
                this.GridView1.Bands.Clear();
                this.GridView1.Columns.Clear();

                // For the FiBuLog type the document kind column comes before the company and
                // number columns because it is added first.
                if (lIdDocType == (int)gSearchWindowType.IsFiBuLog)
                {
                    SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("DocText", "Dokumentart", true, 80, true));
                }

                SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("IdCompany", mclsAppSettings.Translate("Mandant"), true, 20, true));
                SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("IdDoc", mclsAppSettings.Translate("Beleg-Nr."), true, 60, true));
                SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("IdDocType", mclsAppSettings.Translate("Typ"), false, 60, true));

                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn lclsCol;

                lclsCol = AppRoutines.GetDefaultColumn("DocDate", mclsAppSettings.Translate("Datum"), true, 70, false);
                lclsCol.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                lclsCol.DisplayFormat.FormatString = "dd.MM.yyyy";
                SDGridHelper.AddGridColumn(GridView1, gridBand1, lclsCol);

                // One column object serves both captions: it is created with the recipient caption
                // and relabelled for incoming email before it is added.
                lclsCol = AppRoutines.GetDefaultColumn("IdAdress", "Empfänger", true, 70, false);
                
                if (lIdDocType == (int)gSearchWindowType.IsEmailIn)
                {
                    lclsCol.Caption = "Absender";
                }

                SDGridHelper.AddGridColumn(GridView1, gridBand1, lclsCol);
                
                SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("Matchcode", "Matchcode", false, 60, true));

                // Wenn nicht Email
                
                if (lIdDocType != (int)gSearchWindowType.IsEmailIn &&
                    lIdDocType != (int)gSearchWindowType.IsEmailOut &&
                    lIdDocType != (int)gSearchWindowType.IsFiBuLog)
                {
                    // Address columns appear only for types that are neither email nor FiBuLog;
                    // the two company name captions come from ini values passed through Translate,
                    // so their text is set by configuration.
                    SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("CompanyName1", mclsAppSettings.Translate(mclsAppSettings.IniValues.AdressCompanyName1), true, 120, true));
                    SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("CompanyName2", mclsAppSettings.Translate(mclsAppSettings.IniValues.AdressCompanyName2), true, 120, true));
                    SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("Street", "Strasse", true, 70, false));
                    SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("Zip", "PLZ", true, 60, false));
                    SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("City", "Ort", true, 80, false));
                }


                // Wenn  Email Ausgang
                
                if (lIdDocType == (int)gSearchWindowType.IsEmailOut)
                {
                    // Outgoing email shows the recipient address first, then the send date, the
                    // sender address and the subject.
                    SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("Email", "Empfänger-Email", true, 100, false));

                    // The send date uses the same day.month.year format as the document date
                    // column.
                    lclsCol = AppRoutines.GetDefaultColumn("LastDateOfShipment", "Gesendet am", false, 70, false);
                    lclsCol.DisplayFormat.FormatString = "dd.MM.yyyy";
                    lclsCol.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                    SDGridHelper.AddGridColumn(GridView1, gridBand1, lclsCol);

                    SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("EmailFrom", "Absender-Email", true, 100, false));
                    SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("Subject", "Betreff", true, 100, false));
                }

                // Wenn  Email Eingang
                 
                else if (lIdDocType == (int)gSearchWindowType.IsEmailIn)
                {
                    // Incoming email adds the same three text columns as outgoing email, but in
                    // the order sender, subject, recipient, and it has no send date column.
                    SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("EmailFrom", "Absender-Email", true, 100, false));
                    SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("Subject", "Betreff", true, 100, false));
                    SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("Email", "Empfänger-Email", true, 100, false));
                }
                
                
                
                else if (lIdDocType == (int)gSearchWindowType.IsInBox)
                {
                    // The inbox type gets only the subject column in this chain.
                    SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("Subject", "Betreff", true, 100, false));
                }
                else
                {
                    // This branch takes every remaining type, including FiBuLog, which is why
                    // FiBuLog is excluded again just below.
                    SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("Subject", "Betreff", true, 100, false));
                    SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("Ordertext", "Bestelltext", true, 100, false));


                    // Within this branch, only FiBuLog omits the net and gross sum columns.
                    if (lIdDocType != (int)gSearchWindowType.IsFiBuLog)
                    {
                        lclsCol = AppRoutines.GetDefaultColumn("SumNet", "Summe netto", true, 80, false);

                        // The right alignment only takes effect because UseTextOptions is switched
                        // on in the next line.
                        lclsCol.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                        lclsCol.AppearanceCell.Options.UseTextOptions = true;
                        lclsCol.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                        // The "c2" format shows the amount as currency with two decimals in the
                        // current culture, e.g. 1234.5 as 1.234,50 € under a German culture.
                        lclsCol.DisplayFormat.FormatString = "c2";
                        SDGridHelper.AddGridColumn(GridView1, gridBand1, lclsCol);

                        lclsCol = AppRoutines.GetDefaultColumn("Sum", "Summe brutto", true, 80, false);

                        lclsCol.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                        lclsCol.AppearanceCell.Options.UseTextOptions = true;
                        lclsCol.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                        lclsCol.DisplayFormat.FormatString = "c2";
                        SDGridHelper.AddGridColumn(GridView1, gridBand1, lclsCol);
                    }


                    // The printed flag is shown as a picture check box: the repository item is
                    // registered on the grid control and then assigned as the column editor.
                    lclsCol = AppRoutines.GetDefaultColumn("PrintoutOk", "Gedruckt", true, 20, false);
                    DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit lclsCheck;

                    lclsCheck = this.grdDatas.RepositoryItems.Add("CheckEdit") as DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit;
                    lclsCheck.Name = "rep_PrintoutOk";
                    ExtendMySQlCheckEdit(lclsCheck);
                    lclsCheck.PictureChecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 45);
                    lclsCheck.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 93);
                    lclsCheck.AllowGrayed = false;
                    // UserDefined check style makes the editor draw PictureChecked and
                    // PictureUnchecked instead of the standard box.
                    lclsCheck.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
                    lclsCol.ColumnEdit = lclsCheck;
                    // The column is sized to the icon width plus two pixels; with 16-pixel-wide
                    // images it is 18 wide.
                    lclsCol.Width = mclsAppSettings.ImageList16.ImageSize.Width + 2;
                    SDGridHelper.AddGridColumn(GridView1, gridBand1, lclsCol);

                }
                // The completed flag column is added for every document type, because it sits
                // outside the type branches.
                lclsCol = AppRoutines.GetDefaultColumn("CompletelyProcessed", "Erledigt", true, 20, false);
                DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit lclsCheck1;
                lclsCheck1 = this.grdDatas.RepositoryItems.Add("CheckEdit") as DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit;
                lclsCheck1.Name = "rep_CompletelyProcessed";
                ExtendMySQlCheckEdit(lclsCheck1);
                lclsCheck1.PictureChecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 95);
                lclsCheck1.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 93);
                lclsCheck1.AllowGrayed = false;
                lclsCheck1.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
                lclsCol.ColumnEdit = lclsCheck1;
                lclsCol.Width = mclsAppSettings.ImageList16.ImageSize.Width + 2;
                SDGridHelper.AddGridColumn(GridView1, gridBand1, lclsCol);

                // The attachment count column is also rendered through a picture check editor.
                lclsCol = AppRoutines.GetDefaultColumn("AttachmentCount", "Anhänge", false, 20, false);
                DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit lclsCheck2;
                lclsCheck2 = this.grdDatas.RepositoryItems.Add("CheckEdit") as DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit;
                lclsCheck2.Name = "rep_AttachmentCount";
                    
                lclsCheck2.PictureChecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 118);
                lclsCheck2.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 93);
                lclsCheck2.AllowGrayed = false;
                lclsCheck2.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
                lclsCol.ColumnEdit = lclsCheck2;
                lclsCol.Width = mclsAppSettings.ImageList16.ImageSize.Width + 2;
                SDGridHelper.AddGridColumn(GridView1, gridBand1, lclsCol);

                // Tasks, projects and the calendar planner also get counts of all entries, done
                // entries and open entries.
                if (lIdDocType == (int)gSearchWindowType.IsTask ||
                    lIdDocType == (int)gSearchWindowType.IsProject ||
                    lIdDocType == (int)gSearchWindowType.IsCalPlanner)
                {
                    SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("ItemCount", "Anzahl Einträge", true, 60, false));
                    SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("ItemDoneCount", "Anzahl Einträge erledigt", true, 60, false));
                    SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("ItemOpenCount", "Anzahl Einträge offen", true, 60, false));
                }

                // SentAsMail drives the first row-colouring rule: the column is added to the band,
                // then a format condition is bound to that same column object.
                lclsCol = AppRoutines.GetDefaultColumn("SentAsMail", "gemailt", false, 20, false);
                SDGridHelper.AddGridColumn(GridView1, gridBand1, lclsCol);
                DevExpress.XtraGrid.StyleFormatCondition lclsSFC1;
                lclsSFC1 = new DevExpress.XtraGrid.StyleFormatCondition();
                lclsSFC1.Tag = "frmAdressDetail_SentAsMail";
                // The row text colour comes from an ARGB integer in the ini values, so it is set
                // by configuration.
                lclsSFC1.Appearance.ForeColor = Color.FromArgb(mclsAppSettings.IniValues.DocsSentAsMailColor);
              
                lclsSFC1.Appearance.Options.UseForeColor = true;
                // ApplyToRow colours the whole row, not only the SentAsMail cell, whenever the
                // value equals true.
                lclsSFC1.ApplyToRow = true;
                lclsSFC1.Column = lclsCol;
                lclsSFC1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
                lclsSFC1.Value1 = true;
                GridView1.FormatConditions.Add(lclsSFC1);


                // This rule compares with Equal against 1, so a row whose InvoiceCompleteCount is
                // 1 is coloured, while 0 or 2 leaves it unchanged.
                lclsCol = AppRoutines.GetDefaultColumn("InvoiceCompleteCount", "Rechnung erledigt", false, 20, false);
                SDGridHelper.AddGridColumn(GridView1, gridBand1, lclsCol);
                DevExpress.XtraGrid.StyleFormatCondition lclsSFC2;
                lclsSFC2 = new DevExpress.XtraGrid.StyleFormatCondition();
                // The Tag string labels this condition among the view's FormatConditions.
                lclsSFC2.Tag = "frmAdressDetail_InvoiceCompleteCount";
                lclsSFC2.Appearance.ForeColor = Color.FromArgb(mclsAppSettings.IniValues.DocsInvoiceColor);

                lclsSFC2.Appearance.Options.UseForeColor = true;
                lclsSFC2.ApplyToRow = true;
                lclsSFC2.Column = lclsCol;
                lclsSFC2.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
                lclsSFC2.Value1 = 1;
                GridView1.FormatConditions.Add(lclsSFC2);

                // The third rule follows the same pattern: HasInvoiceCount equal to 1 colours the
                // row with the configured order-has-invoice colour.
                lclsCol = AppRoutines.GetDefaultColumn("HasInvoiceCount", "hat Rechnung", false, 20, false);
                SDGridHelper.AddGridColumn(GridView1, gridBand1, lclsCol);
                DevExpress.XtraGrid.StyleFormatCondition lclsSFC3;
                lclsSFC3 = new DevExpress.XtraGrid.StyleFormatCondition();
                lclsSFC3.Tag = "frmAdressDetail_HasInvoiceCount";
                lclsSFC3.Appearance.ForeColor = Color.FromArgb(mclsAppSettings.IniValues.DocsOrderHasInvoiceColor);

                lclsSFC3.Appearance.Options.UseForeColor = true;
                lclsSFC3.ApplyToRow = true;
                lclsSFC3.Column = lclsCol;
                lclsSFC3.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
                lclsSFC3.Value1 = 1;
                GridView1.FormatConditions.Add(lclsSFC3);
                // The band goes back on the view only after all columns and conditions are in
                // place.
                this.GridView1.Bands.Add(this.gridBand1);
            }
            catch (Exception lclsEx)
            {
                // If an exception occurs before the band is added back, the method returns with
                // the band still detached from the view, after the exception has been shown.
                mclsAppSettings.ExHandler.ShowException(lclsEx);
            }
        }

        /// <summary>
        /// Overload that lets callers pass only the add flag.
        /// </summary>
        void DetailsEdit(bool bAdd)
        {
            // Both additional flags of the full overload are passed as false.
            DetailsEdit(bAdd,false, false);
        }

    }
}
