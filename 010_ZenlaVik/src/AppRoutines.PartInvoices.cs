/*
 * Keeps the invoice totals shown in a TX Text Control document in step with the data, working on
 * numbered document fields and detail table 2000. One routine compares the gross amount field with
 * the sum of the discounted total and up to three VAT amounts, and moves the gross amount by one
 * cent when that closes the gap. Another takes a list of serialised partial invoices, subtracts
 * their amounts and VAT per rate from the invoice totals, and writes the remaining net, VAT and
 * gross values plus the amounts still to pay into the document. A template loader inserts the
 * partial invoice template at a chosen position and can fill, through ref parameters, the field
 * and column lookups that callers keep and pass back. Two helpers copy clerk, last-user and
 * last-edit data, one into a ParamString and one straight into document fields.
 */
using System;
using System.Data;
using System.IO;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

using ZallaFen;
using ZallaFen.Controls.IO;
using TXTextControl;
using DevExpress.Utils;
using DevExpress.XtraGrid.Drawing;



namespace ZenlaVik
{
    public partial class AppRoutines
    {
        /// <summary>
        /// Checks whether invoice totals equal the sum of the individual amount totals.
        /// The functions solely serve the purpose to correct (debug) rounding errors in the Gross Amount field.
        /// </summary>
        /// <param name="ctlX">TextControl in which the document fields are displayed.</param>
        /// <param name="clsDocs">Database layer for documents.</param>
        /// <param name="psVatValues">ParamString with VAT amount and percentage values.</param>
        /// <param name="mclsAppSettings">Database layer for application settings.</param>
        public static void CheckDocumentSums2(SDTextControl ctlX, ZenlaVik.Tables.DocsMerchandise clsDocs, ParamString psVatValues, AppSettings mclsAppSettings)
        {
            try
            {
                // Without a control there is nothing to read, so the routine ends quietly instead
                // of throwing into the catch below.
                if (ctlX == null) return;

                double mdblSumInclRebatIncl = 0;
                double dblGrossAmount      = 0;

                mdblSumInclRebatIncl = 0;
                dblGrossAmount      = 0;
                double dblSumA = 0;
                double dblVat = 0;


                TextField tf;

                // Fields 242 and 241 are both required: if either is absent from the document the
                // routine returns and the gross amount is left as it is.
                tf = ctlX.TextControl.TextFields.GetItem(242);
                if (tf == null) return;
                mdblSumInclRebatIncl = DataHandler.CDouble(tf.Text.Trim());

                tf = ctlX.TextControl.TextFields.GetItem(241); // gross amount
                if (tf == null) return;
                dblGrossAmount = DataHandler.CDouble(tf.Text.Trim());

                // The three VAT amount fields are optional; an absent field adds nothing to
                // dblSumA, so a document with one rate still compares correctly.
                tf = ctlX.TextControl.TextFields.GetItem(245);  // VatAmount1
                if(tf != null) { dblVat = DataHandler.CDouble(tf.Text.Trim()); dblSumA += dblVat; }
                tf = ctlX.TextControl.TextFields.GetItem(246);  //VatAmount2
                if (tf != null) { dblVat = DataHandler.CDouble(tf.Text.Trim()); dblSumA += dblVat; }
                tf = ctlX.TextControl.TextFields.GetItem(247);  //VatAmount3
                if (tf != null) { dblVat = DataHandler.CDouble(tf.Text.Trim()); dblSumA += dblVat; }


               // Only a gap of one cent is closed: e.g. 242 = 100.00, VAT = 19.00, gross 118.99
               // becomes 119.00, which rounds equal to 119.00 and is written back. With gross
               // 118.90 the moved value 118.91 does not match, so field 241 stays unchanged.
               if((mdblSumInclRebatIncl + dblSumA) > dblGrossAmount)
                {
                    dblGrossAmount = dblGrossAmount + 0.01;
                   
                    if (Math.Round(mdblSumInclRebatIncl + dblSumA, 2)== Math.Round(dblGrossAmount, 2)  )
                    {
                        // The corrected value goes only to field 241; fields 242 and 245 to 247
                        // are never changed.
                        ctlX.FieldTextSetF(241, dblGrossAmount);
                    }
                   
                } 
                else if ((mdblSumInclRebatIncl + dblSumA) < dblGrossAmount)
                {
                    dblGrossAmount = dblGrossAmount - 0.01;
                  
                    if (Math.Round(mdblSumInclRebatIncl + dblSumA, 2) == Math.Round(dblGrossAmount, 2))
                    {
                        ctlX.FieldTextSetF(241, dblGrossAmount);
                    }

                }
                
            }
            catch (Exception exn)
            {
                // Any exception, such as one from reading or writing a field, goes to
                // HandleException and the document keeps whatever was already written.
                mclsAppSettings.ExHandler.HandleException(exn);
            }
        }


        /// <summary>
        /// Universal Partial Invoice Routine
        /// </summary>
        /// <param name="ctlX">TextControl in which the document fields are displayed.</param>
        /// <param name="mclsDocs">Database layer for documents.</param>
        /// <param name="marrPartInvoices">An array of serialied ParamStrings.</param>
        /// <param name="dblSumGross">Total in gross before partial invoices deduction as serialised ParamString.</param>
        /// <param name="psVatValues">ParamString with VAT amount and percentage values.</param>
        /// <param name="mclsAppSettings">Database layer for application settings.</param>
        public static void DisplayPartInvoiceDatas(SDTextControl ctlX,
                                                                                  ZenlaVik.Tables.DocsMerchandise mclsDocs, 
                                                                                  IList marrPartInvoices, 
                                                                                  double dblSumGross, 
                                                                                  ParamString psVatValues,
                                                                                  AppSettings mclsAppSettings)
        {
            try
            {
                double dblSumInclRebatIncl  = 0;
                double dblSumInclRebatExcl = 0;
                double dblSumPartInclVat = 0;
                double dblSumPartExclVat = 0;

                List<ParamString> marrNewPartInvoices = new List<ParamString>();
                
                // The count is one fewer than the rows that DetailRowsCount reports for table
                // 2000, and it must match the number of passed partial invoices.
                int lngNoOfItems = ctlX.DetailRowsCount(2000) - 1;

                // For any other document type, or when the row count and list length differ,
                // nothing is computed or written and the document keeps its previous values.
                if (DataHandler.CInt(mclsDocs.IdDocType) == (int)AppSettings.enuDocType.Invoice && lngNoOfItems == marrPartInvoices.Count)
                {

                    for (int i = 0; i < lngNoOfItems; i++)
                    {
                        ParamString psPartInvoice = new ParamString("");
                        // Each list item is turned into text with ToString and parsed into a fresh
                        // ParamString, so the items in marrPartInvoices themselves are not
                        // changed.
                        psPartInvoice.String = marrPartInvoices[i].ToString();
                        dblSumInclRebatIncl   += Convert.ToDouble(psPartInvoice.GetValue("SumInclRebatInclVat", 0));
                        dblSumInclRebatExcl   += Convert.ToDouble(psPartInvoice.GetValue("SumInclRebatExclVat", 0));

                        // A payment is counted twice: at full value for the gross sum and with VAT
                        // taken out for the net sum. E.g. 119.00 at VatPercent 19 adds 119.00 and
                        // 119.00 / 1.19 = 100.00.
                        if (!string.IsNullOrEmpty(DataHandler.CString(psPartInvoice.GetValue("AmountOfPayment", ""))))
                        {
                            dblSumPartInclVat += Convert.ToDouble(psPartInvoice.GetValue("AmountOfPayment", 0) );
                            dblSumPartExclVat += Convert.ToDouble(psPartInvoice.GetValue("AmountOfPayment", 0) ) / (1 + Convert.ToDouble(psPartInvoice.GetValue("VatPercent", 0)) /100);
                        }
                        else
                        {
                            // Writing 0 into the copy means the later VAT loop reads a zero
                            // payment from it instead of an empty value.
                            psPartInvoice.SetValue("AmountOfPayment", 0);
                        }

                        marrNewPartInvoices.Add(psPartInvoice);
                    }

                    // Derived totals: NetInvoice is the gross total less the gross of all partial
                    // invoices, SumNetForPayment the gross total less all payments; NetInvoice2
                    // and SumNetForPayment2 do the same on the net side, starting from the sum of
                    // VATNetValue1 to VATNetValue3.
                    var NetInvoice = dblSumGross - dblSumInclRebatIncl;
                    var SumNetForPayment = dblSumGross - dblSumPartInclVat;

                    var GrossInvoice = DataHandler.CFloat(psVatValues.GetValue("VATNetValue1")) + DataHandler.CFloat(psVatValues.GetValue("VATNetValue2")) + DataHandler.CFloat(psVatValues.GetValue("VATNetValue3"));
                    var NetInvoice2 = GrossInvoice - dblSumInclRebatExcl;
                    var SumNetForPayment2 = GrossInvoice - dblSumPartExclVat;

                    var VatFinal1 = DataHandler.CDouble(psVatValues.GetValue("VATValue1"));
                    var VatFinal2 = DataHandler.CDouble(psVatValues.GetValue("VATValue2"));
                    var VatFinal3 = DataHandler.CDouble(psVatValues.GetValue("VATValue3"));

                    // The VAT still to pay per rate starts from the same full VAT value as the
                    // invoice VAT and is then reduced only by the VAT share of payments.
                    var VatSumForPayment1 = VatFinal1;
                    var VatSumForPayment2 = VatFinal2;
                    var VatSumForPayment3 = VatFinal3;
                    var TotalVat = 0.0;
                    var bolHasVat = false;

                    // A partial invoice is matched to a rate by comparing its VatPercent with
                    // VAT1, VAT2 and VAT3; a rate that matches none of them reduces no VAT total.
                    foreach(var pPartInvoice in marrNewPartInvoices)
                    {
                        if (DataHandler.CDouble(pPartInvoice.GetValue("VatPercent")) == DataHandler.CDouble(psVatValues.GetValue("VAT1")))
                        {
                            VatFinal1 -= DataHandler.CDouble(pPartInvoice.GetValue("VatAmount"));
                            // The VAT share of a payment is payment minus payment / (1 + rate /
                            // 100): 119.00 at 19 % gives 119.00 - 100.00 = 19.00 off the VAT to
                            // pay for that rate.
                            VatSumForPayment1 -= DataHandler.CDouble(pPartInvoice.GetValue("AmountOfPayment")) - DataHandler.CDouble(pPartInvoice.GetValue("AmountOfPayment")) / (1+DataHandler.CDouble(pPartInvoice.GetValue("VatPercent"))/100);
                            bolHasVat = true;
                        }
                        // VAT2 and VAT3 are only compared when their keys occur in the ParamString
                        // text, so a missing second or third rate cannot match a partial invoice
                        // by accident.
                        if (psVatValues.String.Contains("VAT2") && DataHandler.CDouble(pPartInvoice.GetValue("VatPercent")) == DataHandler.CDouble(psVatValues.GetValue("VAT2")))
                        {
                            VatFinal2 -= DataHandler.CDouble(pPartInvoice.GetValue("VatAmount"));
                            VatSumForPayment2 -= DataHandler.CDouble(pPartInvoice.GetValue("AmountOfPayment")) - DataHandler.CDouble(pPartInvoice.GetValue("AmountOfPayment")) / (1 + DataHandler.CDouble(pPartInvoice.GetValue("VatPercent")) / 100);
                            bolHasVat = true;
                        }
                        if (psVatValues.String.Contains("VAT3") && DataHandler.CDouble(pPartInvoice.GetValue("VatPercent")) == DataHandler.CDouble(psVatValues.GetValue("VAT3")))
                        {
                            VatFinal3 -= DataHandler.CDouble(pPartInvoice.GetValue("VatAmount"));
                            VatSumForPayment3 -= DataHandler.CDouble(pPartInvoice.GetValue("AmountOfPayment")) - DataHandler.CDouble(pPartInvoice.GetValue("AmountOfPayment")) / (1 + DataHandler.CDouble(pPartInvoice.GetValue("VatPercent")) / 100);
                            bolHasVat = true;
                        }
                    }

                    // Balancing: if net plus VAT, each rounded to cents, misses the gross, the VAT
                    // of rate 1 becomes gross minus net. E.g. NetInvoice 119.00, NetInvoice2
                    // 100.00, VAT 18.99 gives VatFinal1 = 19.00; rates 2 and 3 keep their values.
                    TotalVat = VatFinal1 + VatFinal2 + VatFinal3;


                    if (TotalVat != 0 && Math.Round(NetInvoice2, 2) + Math.Round(TotalVat, 2) != Math.Round(NetInvoice, 2))
                    {
                        VatFinal1 = Math.Round(NetInvoice, 2) - Math.Round(NetInvoice2, 2);
                          
                    }

                    // From here TotalVat holds the VAT still to pay as summed before any
                    // balancing, and the zero check further down reads that value.
                    TotalVat = VatSumForPayment1 + VatSumForPayment2 + VatSumForPayment3;

                    // The same balancing is done for the amount still to pay, with the difference
                    // again put on the first rate. The test and the new value both use the gross
                    // still to pay.
                    if (TotalVat != 0 && Math.Round(SumNetForPayment2, 2) + Math.Round(TotalVat, 2) != Math.Round(SumNetForPayment, 2))
                    {
                        VatSumForPayment1 = Math.Round(SumNetForPayment, 2) - Math.Round(SumNetForPayment2, 2);
                    }

                    // When no partial invoice matched a rate and rate 1 VAT came out negative, net
                    // and VAT are computed again from the gross with rate 1: 119.00 at 19 % gives
                    // 119.00 / 119 * 100 = 100.00 net and 19.00 VAT, and the same for the amount
                    // still to pay.
                    if (!bolHasVat && VatFinal1 < 0 && NetInvoice > 0)
                    {
                        NetInvoice2 = (NetInvoice / (100 + DataHandler.CDouble(psVatValues.GetValue("VAT1")))) *100;
                        VatFinal1 = NetInvoice - NetInvoice2;
                        SumNetForPayment2 = (SumNetForPayment / (100 + DataHandler.CDouble(psVatValues.GetValue("VAT1")))) * 100;
                        VatSumForPayment1 = SumNetForPayment - SumNetForPayment2;

                    }

                    // A VAT amount is never shown for rate 1 when that rate is zero, whatever the
                    // balancing above produced.
                    if (VatFinal1 !=0 && DataHandler.CDouble(psVatValues.GetValue("VAT1")) == 0)
                    {
                        VatFinal1 = 0;
                    }
                    // With no VAT left in either total, net and gross still to pay must be the
                    // same, so any difference in cents is settled by taking the gross value.
                    if (VatFinal1 == 0 && TotalVat == 0)
                    {
                        if (Math.Round(SumNetForPayment, 2) != Math.Round(SumNetForPayment2, 2) )

                        { SumNetForPayment2 = SumNetForPayment;  }
                    }

                    // The detail rows of table 2000 are emptied before the totals are written, and
                    // field 2001 is given the text "...".
                    SDTextControlFunctions.DetailTableFieldRowClear(ctlX, 2000);
                    ctlX.FieldTextSet(2001,"...");

                    // Both branches write the same fields (300, 310 to 315, 320, 381, 382, 386 to
                    // 388) and differ only in the rounding routine and the setter; all values are
                    // rounded to RoundGrossAmountDecimals and formatted with two decimals.
                    if (mclsAppSettings.IniValues.RoundGrossAmountFullHalf)
                    {
                        ctlX.FieldTextSet(300, DataHandler.FormatPrice(Routines.RoundFullHalf(NetInvoice2, mclsAppSettings.IniValues.RoundGrossAmountDecimals),2));
                        ctlX.FieldTextSet(310, DataHandler.FormatPrice(Routines.RoundFullHalf(DataHandler.CDouble(psVatValues.GetValue("VAT1")), mclsAppSettings.IniValues.RoundGrossAmountDecimals),2));
                        ctlX.FieldTextSet(311, DataHandler.FormatPrice(Routines.RoundFullHalf(VatFinal1, mclsAppSettings.IniValues.RoundGrossAmountDecimals),2));
                        ctlX.FieldTextSet(386, DataHandler.FormatPrice(Routines.RoundFullHalf(VatSumForPayment1, mclsAppSettings.IniValues.RoundGrossAmountDecimals), 2));
                        ctlX.FieldTextSet(312, DataHandler.FormatPrice(Routines.RoundFullHalf(DataHandler.CDouble(psVatValues.GetValue("VAT2")), mclsAppSettings.IniValues.RoundGrossAmountDecimals),2));
                        ctlX.FieldTextSet(313, DataHandler.FormatPrice(Routines.RoundFullHalf(VatFinal2, mclsAppSettings.IniValues.RoundGrossAmountDecimals),2));
                        ctlX.FieldTextSet(387, DataHandler.FormatPrice(Routines.RoundFullHalf(VatSumForPayment2, mclsAppSettings.IniValues.RoundGrossAmountDecimals), 2));
                        ctlX.FieldTextSet(314, DataHandler.FormatPrice(Routines.RoundFullHalf(DataHandler.CDouble(psVatValues.GetValue("VAT3")), mclsAppSettings.IniValues.RoundGrossAmountDecimals),2));
                        ctlX.FieldTextSet(315, DataHandler.FormatPrice(Routines.RoundFullHalf(VatFinal3, mclsAppSettings.IniValues.RoundGrossAmountDecimals),2));
                        ctlX.FieldTextSet(388, DataHandler.FormatPrice(Routines.RoundFullHalf(VatSumForPayment3, mclsAppSettings.IniValues.RoundGrossAmountDecimals), 2));
                        ctlX.FieldTextSet(320, DataHandler.FormatPrice(Routines.RoundFullHalf(NetInvoice, mclsAppSettings.IniValues.RoundGrossAmountDecimals),2));

                        ctlX.FieldTextSet(382, DataHandler.FormatPrice(Routines.RoundFullHalf(SumNetForPayment, mclsAppSettings.IniValues.RoundGrossAmountDecimals), 2));
                        ctlX.FieldTextSet(381, DataHandler.FormatPrice(Routines.RoundFullHalf(SumNetForPayment2, mclsAppSettings.IniValues.RoundGrossAmountDecimals), 2));
                    }
                    else
                    {
                        // Commercial rounding is used whenever the full-half setting is off.
                        ctlX.FieldTextSetF(300, DataHandler.FormatPrice(Routines.RoundCommercial(NetInvoice2, mclsAppSettings.IniValues.RoundGrossAmountDecimals), 2));
                        ctlX.FieldTextSetF(310, DataHandler.FormatPrice(Routines.RoundCommercial(DataHandler.CDouble(psVatValues.GetValue("VAT1")), mclsAppSettings.IniValues.RoundGrossAmountDecimals), 2));
                        ctlX.FieldTextSetF(311, DataHandler.FormatPrice(Routines.RoundCommercial(VatFinal1, mclsAppSettings.IniValues.RoundGrossAmountDecimals), 2));
                        ctlX.FieldTextSetF(386, DataHandler.FormatPrice(Routines.RoundCommercial(VatSumForPayment1, mclsAppSettings.IniValues.RoundGrossAmountDecimals), 2));
                        ctlX.FieldTextSetF(312, DataHandler.FormatPrice(Routines.RoundCommercial(DataHandler.CDouble(psVatValues.GetValue("VAT2")), mclsAppSettings.IniValues.RoundGrossAmountDecimals), 2));
                        ctlX.FieldTextSetF(313, DataHandler.FormatPrice(Routines.RoundCommercial(VatFinal2, mclsAppSettings.IniValues.RoundGrossAmountDecimals), 2));
                        ctlX.FieldTextSetF(387, DataHandler.FormatPrice(Routines.RoundCommercial(VatSumForPayment2, mclsAppSettings.IniValues.RoundGrossAmountDecimals), 2));
                        ctlX.FieldTextSetF(314, DataHandler.FormatPrice(Routines.RoundCommercial(DataHandler.CDouble(psVatValues.GetValue("VAT3")), mclsAppSettings.IniValues.RoundGrossAmountDecimals), 2));
                        ctlX.FieldTextSetF(315, DataHandler.FormatPrice(Routines.RoundCommercial(VatFinal3, mclsAppSettings.IniValues.RoundGrossAmountDecimals), 2));
                        ctlX.FieldTextSetF(388, DataHandler.FormatPrice(Routines.RoundCommercial(VatSumForPayment3, mclsAppSettings.IniValues.RoundGrossAmountDecimals), 2));
                        ctlX.FieldTextSetF(320, DataHandler.FormatPrice(Routines.RoundCommercial(NetInvoice, mclsAppSettings.IniValues.RoundGrossAmountDecimals), 2));
                        ctlX.FieldTextSetF(382, DataHandler.FormatPrice(Routines.RoundCommercial(SumNetForPayment, mclsAppSettings.IniValues.RoundGrossAmountDecimals), 2));
                        ctlX.FieldTextSetF(381, DataHandler.FormatPrice(Routines.RoundCommercial(SumNetForPayment2, mclsAppSettings.IniValues.RoundGrossAmountDecimals), 2));
                    }

                }
            }
            catch (Exception ex)
            {
                // Unlike CheckDocumentSums2 the exception is shown with ShowException; fields
                // written before the failure keep their new values.
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }  

        /// <summary>
        /// Loads TextControl document template for partial invoices and extracts data fields and detail table structure info.
        /// </summary>
        /// <param name="ctlX">SDTextControl in which to load template and get info.</param>
        /// <param name="marrPartInvoicesDataFields">Dictionary containing template data fields. If null, the function extracts the info and assigns it to the dictionary object.</param>
        /// <param name="lstFieldsInColumns">List object containing column data fields sorted by column number. If null, the function extracts the info and assigns it to the list object.</param>
        /// <param name="mclsAppSettings">Global application settings.</param>
        /// <returns>True on success, False otherwise.</returns>
        public static bool PartInvoiceLoadTemplate(SDTextControl ctlX, ref Dictionary<string, TxControlDataField> marrPartInvoicesDataFields, ref Dictionary<int, List<TxControlDataField>> lstFieldsInColumns, AppSettings mclsAppSettings)
        {
           // Passing null for the server control makes the overload below work on the visible
           // control ctlX.
           return PartInvoiceLoadTemplate(ctlX, null, ref marrPartInvoicesDataFields, ref lstFieldsInColumns, mclsAppSettings);
        }  
        /// <summary>
        /// Loads TextControl document template for partial invoices and extracts data fields and detail table structure info.
        /// </summary>
        /// <param name="ctlX">SDTextControl in which to load template and get info.</param>
        /// <param name="servercontrol">A TextControls as reference ,else null</param>
        /// <param name="marrPartInvoicesDataFields">Dictionary containing template data fields. If null, the function extracts the info and assigns it to the dictionary object.</param>
        /// <param name="lstFieldsInColumns">List object containing column data fields sorted by column number. If null, the function extracts the info and assigns it to the list object.</param>
        /// <param name="mclsAppSettings">Global application settings.</param>
        /// <returns>True on success, False otherwise.</returns>
        public static bool PartInvoiceLoadTemplate(SDTextControl ctlX, TXTextControl.ServerTextControl servercontrol, ref Dictionary<string, TxControlDataField> marrPartInvoicesDataFields, ref Dictionary<int, List<TxControlDataField>> lstFieldsInColumns, AppSettings mclsAppSettings)
        {
            try
            {
                // Only files with this extension in the top level of the templates folder are
                // offered as templates.
                var strFileExt = "fin_inv";
                var strTemplate = "";
                // With exactly one template file, that file is used, whatever its name.
                // With several files the user chooses one, and a cancelled
                // dialog falls back to the first file found.
                var strFiles = Directory.GetFiles(AppSettings.TemplatesPath, "*." + strFileExt, SearchOption.TopDirectoryOnly);
                if(strFiles.Length == 1)
                {
                    strTemplate = strFiles[0];
                }
                else
                {
                    OpenFileDialog dlg = new OpenFileDialog();
                    strTemplate = ctlX.DlgSelectTemplate(dlg, strFileExt, "default");
                    // If the dialog returns nothing and the folder holds no template, strFiles[0]
                    // throws; the catch shows the error and the method returns false.
                    if (string.IsNullOrEmpty(strTemplate))
                    {
                        strTemplate = strFiles[0];
                    }
                }

                // Page and line default to 1 and are only read from the input position when field
                // 220 is found.
                var lngPage = 1;
                var lngLine = 1;

                // In both modes the control is chosen the same way: the server control when one is
                // passed, otherwise ctlX.
                if (mclsAppSettings.IniValues.DocsInputPosPartInvoice == false)
                {   // set input position to last line
                    if (servercontrol == null)
                    {
                        ctlX.CursorEnd();
                        ctlX.InsertLineFeed();
                        ctlX.CursorEnd();
                    }
                    else
                    {
                        SDTextControlFunctions.CursorEnd(servercontrol);
                        SDTextControlFunctions.InsertLineFeed(servercontrol);
                        SDTextControlFunctions.CursorEnd(servercontrol);
                        
                    }
                }
                else
                {   //set input position to field "BodyBegin"
                    if (servercontrol == null)
                    {
                        // When field 220 is found, the caret goes to column 0 of the next line, a
                        // line feed is added, and input moves to the line after that, so the
                        // template lands on its own line below the field.
                        if (ctlX.GotoDataField(220, SDTextControl.enuExHandling.Nothing))
                        {
                            lngPage = ctlX.TextControl.InputPosition.Page;
                            lngLine = ctlX.TextControl.InputPosition.Line;
                            ctlX.TextControl.InputPosition = new InputPosition(lngPage, lngLine + 1, 0);
                            ctlX.InsertLineFeed();
                            ctlX.TextControl.InputPosition = new InputPosition(lngPage, lngLine + 2, 0);
                        }
                        else // set input position to last line
                        {
                            // Without field 220 the template goes at the end of the document, the
                            // same as when the setting is off.
                            ctlX.CursorEnd();
                            ctlX.InsertLineFeed();
                            ctlX.CursorEnd();
                        }                        
                    }
                    else
                    { 
                        if (SDTextControlFunctions.GotoDataField(servercontrol, 220, SDTextControl.enuExHandling.Nothing))
                        {
                            lngPage = servercontrol.InputPosition.Page;
                            lngLine = servercontrol.InputPosition.Line;
                            servercontrol.InputPosition = new InputPosition(lngPage, lngLine + 1, 0);
                            SDTextControlFunctions.InsertLineFeed(servercontrol);
                            servercontrol.InputPosition = new InputPosition(lngPage, lngLine + 2, 0);
                        }
                        else // set input position to last line
                        {
                            SDTextControlFunctions.CursorEnd(servercontrol);
                            SDTextControlFunctions.InsertLineFeed(servercontrol);
                            SDTextControlFunctions.CursorEnd(servercontrol);
                        
                        }

                    }
                }

                // get data from template
                if (servercontrol == null)
                {
                    // The template is loaded into the current selection at the input position set
                    // above, so that position must be set first.
                    ctlX.TextControl.Selection.Load(strTemplate, StreamType.InternalFormat);

                    // The field dictionary and column lookup are only built when the caller passes
                    // null; filled objects come back through ref, so later calls with them skip
                    // this work. The field file is always read through ctlX, even when a server
                    // control is used.
                    if (marrPartInvoicesDataFields == null) ctlX.FieldFileLoad(strFileExt, ref marrPartInvoicesDataFields);
                    if (lstFieldsInColumns == null) SDTextControlFunctions.DetailTableGetInfos(ctlX.TextControl, 2000, true, ref marrPartInvoicesDataFields, ref lstFieldsInColumns);

                    // After loading, the detail rows of table 2000 are emptied and field 2001 set
                    // to "#".
                    ctlX.DetailTableFieldRowClear(2000);
                    ctlX.FieldTextSet(2001, "#");
                }
                else
                {
                    servercontrol.Selection.Load(strTemplate, StreamType.InternalFormat);

                    if (marrPartInvoicesDataFields == null) ctlX.FieldFileLoad(strFileExt, ref marrPartInvoicesDataFields);
                    if (lstFieldsInColumns == null) SDTextControlFunctions.DetailTableGetInfos(servercontrol, 2000, ref marrPartInvoicesDataFields, ref lstFieldsInColumns);

                    SDTextControlFunctions.DetailTableFieldRowClear(servercontrol, 2000);
                    SDTextControlFunctions.FieldTextSet(servercontrol, 2001, "#");

                }



                // True means the template was inserted; any exception from file search, dialog or
                // loading returns false after ShowException.
                return true;
            }
            catch (Exception exn)
            {
                mclsAppSettings.ExHandler.ShowException(exn);
                return false;
            }
        }

        /// <summary>
        /// Fills ps with clerk, last-user and last-edit values; exceptions are not caught here and
        /// reach the caller.
        /// </summary>
        public static void AddUserAndEditDateToParamString(ref ParamString ps, ZenlaVik.Tables.DocsMerchandise mclsDocs, AppSettings mclsAppSettings)
        {
            // add user data and edit date to parameter string
            if (DataHandler.Zero2Space(mclsDocs.IdClerk) == "")
            {
                // With no clerk on the document, the logged-in user's email, shortcut, sender and
                // business phone are used and both name keys are set empty.
                ps.SetValue("ClerkEmail", mclsAppSettings.UserEmail);
                ps.SetValue("ClerkShortcut", mclsAppSettings.UserShortcut);
                ps.SetValue("ClerkSender", mclsAppSettings.UserSender);
                ps.SetValue("ClerkPhone", mclsAppSettings.UserPhoneBusiness);
                ps.SetValue("ClerkFullName", "");
                ps.SetValue("ClerkForename+ClerkSurname", "");
            }
            else
            {
                // With a clerk on the document, the document's clerk values are used and the full
                // name goes into both name keys.
                ps.SetValue("ClerkEmail", mclsDocs.ClerkEmail);
                ps.SetValue("ClerkShortcut", mclsDocs.ClerkShortcut);
                ps.SetValue("ClerkSender", mclsDocs.ClerkSender);
                ps.SetValue("ClerkPhone", mclsDocs.ClerkPhoneBusiness);
                ps.SetValue("ClerkFullName", mclsDocs.ClerkFullName);
                ps.SetValue("ClerkForename+ClerkSurname", mclsDocs.ClerkFullName);
            }
            // LastUser is replaced with the employee's forename and surname only when it is not
            // "ADMIN" and Read2 finds the record; otherwise the stored value is kept.
            var strUser = DataHandler.CString(mclsDocs.LastUser);
            if (strUser != "ADMIN")
            {
                if (mclsAppSettings.Employees.Read2(strUser, ExHandler.enuExHandling.Nothing))
                {
                    strUser = mclsAppSettings.Employees.ForenameSurname;
                }
            }

            // LastUpdated is passed to SetValue as it comes from the document, with no formatting
            // here.
            ps.SetValue("LastUpdated", mclsDocs.LastUpdated);
            ps.SetValue("LastUser", strUser);
        }

        /// <summary>
        /// Writes the same clerk, user and date data as AddUserAndEditDateToParamString, but into
        /// document fields 129, 130, 135, 136, 137, 179 and 183 of the given control.
        /// </summary>
        public static void DocumentDisplayUserAndEditDate(object textcontrol, ZenlaVik.Tables.DocsMerchandise mclsDocs, AppSettings mclsAppSettings)
        {
            try
            {
                // add user data and edit date to document fields
                if (DataHandler.Zero2Space(mclsDocs.IdClerk) == "")
                {
                    // Without a clerk on the document the logged-in user's data is used, and the
                    // full name field 137 is cleared.
                    SDTextControlFunctions.FieldTextSet(textcontrol, 129, mclsAppSettings.UserEmail);
                    SDTextControlFunctions.FieldTextSet(textcontrol, 130, mclsAppSettings.UserShortcut);
                    SDTextControlFunctions.FieldTextSet(textcontrol, 135, mclsAppSettings.UserSender);
                    SDTextControlFunctions.FieldTextSet(textcontrol, 136, mclsAppSettings.UserPhoneBusiness);
                    SDTextControlFunctions.FieldTextSet(textcontrol, 137, "");
                }
                else
                {
                    SDTextControlFunctions.FieldTextSet(textcontrol, 129, mclsDocs.ClerkEmail);
                    SDTextControlFunctions.FieldTextSet(textcontrol, 130, mclsDocs.ClerkShortcut);
                    SDTextControlFunctions.FieldTextSet(textcontrol, 135, mclsDocs.ClerkSender);
                    SDTextControlFunctions.FieldTextSet(textcontrol, 136, mclsDocs.ClerkPhoneBusiness);
                    SDTextControlFunctions.FieldTextSet(textcontrol, 137, mclsDocs.ClerkFullName);
                }

                // The user name is resolved as in AddUserAndEditDateToParamString: "ADMIN" stays
                // as it is, others become forename and surname if Read2 finds them.
                var strUser = DataHandler.CString(mclsDocs.LastUser);
                if (strUser != "ADMIN")
                {
                    if (mclsAppSettings.Employees.Read2(strUser, ExHandler.enuExHandling.Nothing))
                    {
                        strUser = mclsAppSettings.Employees.ForenameSurname;
                    }
                }

                // Any exception on the way, including one from the employee lookup, is swallowed
                // by the catch below, so fields written before it keep their new values.
                SDTextControlFunctions.FieldTextSet(textcontrol, 179, mclsDocs.LastUpdated);
                SDTextControlFunctions.FieldTextSet(textcontrol, 183, strUser);
            }
            catch
            {
                // do nothing, document fields do not exist
            }
        }
    }
}
