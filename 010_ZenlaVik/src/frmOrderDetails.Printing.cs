/*
 * Builds a report for whichever detail tab of the order form is selected and either prints it or
 * shows it as a preview; double-clicking a document grid opens that document. PrintDetails takes
 * the rows of the active tab's grid and opens a report editor with that tab's template. It writes
 * common fields into the header and the body, inserts one detail row per grid row and then writes
 * the total fields. For delivery notes and invoices it reloads each document and calls
 * FillDocsParamString to add per-document cost, markup and plan-versus-actual figures before
 * inserting the row. The grid choice and the template choice switch on the same tab index, so the
 * two switches must be kept in step.
 */
using System;
using System.Data;

using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;

using ZallaFen;
using ZallaFen.Controls.IO;
using ZenlaVik.Tables;

namespace ZenlaVik
{
	public partial class frmOrderDetails : DevExpress.XtraEditors.XtraForm
	{
		#region Events
		/// <summary>
		/// Fills a report from the current tab and prints it when bPreview is false, or leaves it
		/// open for viewing when bPreview is true. Tab indexes 1 to 5 are handled; any other index
		/// creates no report form and the method returns early. An error in any step is shown
		/// through the application's exception handler and the report form is disposed, and the
		/// cursor is reset in every case.
		/// </summary>
		private void PrintDetails(  bool  bPreview)
		{
			frmReportsEditor frmRep  = null;
			// Holds the editor's own window state so the preview can restore it after the form was
			// kept minimized and hidden during filling.
			System.Windows.Forms.FormWindowState WindowState = System.Windows.Forms.FormWindowState.Normal;
			// Starts as an empty table, so the loops below see no rows when the tab index selects
			// no grid.
			DataTable   dt = new DataTable();

			try
			{
				//********************************
				//* Werte ermitteln
				//********************************
				switch (this.TabControlDetails.SelectedTabPageIndex)
				{
					// Each tab index maps to one grid whose rows become the report's detail rows;
					// this mapping must match the template switch below.
					case 1  : { dt  = ZallaFen.SDGridHelper.FilterDataSource(this.grdRecords);   break; }
					case 2  : { dt  = ZallaFen.SDGridHelper.FilterDataSource(this.grdLoanRecords);   break; }
					case 3  : { dt  = ZallaFen.SDGridHelper.FilterDataSource(this.grdDeliveryNotes);   break; }
					case 4  : { dt  = ZallaFen.SDGridHelper.FilterDataSource(this.grdMaterial);   break; }
					case 5  : { dt  = ZallaFen.SDGridHelper.FilterDataSource(this.grdInvoices);   break; }
					default : { break; }
				}
				
				//********************************
				//* Formular erzeugen
				//********************************
				switch (this.TabControlDetails.SelectedTabPageIndex)
				{
					// Tabs 3 and 5 share the "analysis" template; later they differ only in the
					// number passed to DocsMerchandise.
					case 1  : { frmRep  = new frmReportsEditor(this.mclsAppSettings, "work_times", "?");       break; }
					case 2  : { frmRep  = new frmReportsEditor(this.mclsAppSettings, "analysis_loan", "?");    break; }
                    case 3  : { frmRep = new frmReportsEditor(this.mclsAppSettings, "analysis", "?"); break; }
					case 4  : { frmRep  = new frmReportsEditor(this.mclsAppSettings, "sup_material", "?");    break; }
                    case 5  : { frmRep = new frmReportsEditor(this.mclsAppSettings, "analysis", "?"); break; }
					default : { break; }
				}
				// Reached for any tab index outside 1 to 5; the finally block still runs and
				// resets the cursor.
				if (frmRep == null || frmRep.IsDisposed ) { return; }
				WindowState        = frmRep.WindowState;
				frmRep.Text        = this.Text;
				// The form is shown so that it is created, but it is minimized and then hidden so
				// it stays out of sight while the template is loaded and filled; only the preview
				// path makes it visible again.
				frmRep.WindowState = System.Windows.Forms.FormWindowState.Minimized;
				frmRep.Show();
				frmRep.Visible     = false;
				frmRep.TemplateLoad();
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

				//********************************
				//* statische Felder belegen
				//********************************
				TXTextControl.HeaderFooter          hfItem      = frmRep.SDTextControl.TextControl.HeadersAndFooters.GetItem(TXTextControl.HeaderFooterType.Header);
				DateTime                            dtNow       = DateTime.Now;
				// The WHERE clause text goes into field 101; e.g. IdDoc 7, IdDocType 2 and
				// IdCompany 1 give " WHERE IdDoc=7 AND IdDocType=2 AND IdCompany=1".
				string                              strWhere    = " WHERE IdDoc="+mclsDocs.IdDoc
					+ " AND IdDocType="+mclsDocs.IdDocType
					+ " AND IdCompany="+mclsDocs.IdCompany;
				// Running insert position for DetailRowInsert; only one case below runs, so rows
				// are numbered 0, 1, 2 and so on in grid row order.
				int                                 i           = 0;

				// Writes the same common fields twice, first into the activated header and then
				// into the body. If hfItem is null or fails to activate, it becomes null and the
				// loop makes a single pass into the body only. After a header pass, Deactivate is
				// followed by setting hfItem to null, so the second pass takes the else branch and
				// ends the loop.
				for (bool bLoop=false; bLoop==false ;)
				{
					// aktuellen Bereich aktivieren
					if (hfItem != null)
					{
						if (hfItem.Activate()== false) { hfItem = null; }
					}

					frmRep.SDTextControl.FieldTextSetF(100, dtNow);
					frmRep.SDTextControl.FieldTextSet( 101, strWhere);
					frmRep.SDTextControl.FieldTextSet( 102, "");
					frmRep.SDTextControl.FieldTextSet( 110, frmRep.TemplateName);
					frmRep.SDTextControl.FieldTextSet( 103, mclsAppSettings.UserId);
					frmRep.SDTextControl.FieldTextSet( 104, mclsAppSettings.UserFullName);
					frmRep.SDTextControl.FieldTextSet( 105, mclsDocs.Recipient.CompanyName1);
					frmRep.SDTextControl.FieldTextSet( 106, mclsDocs.Recipient.CompanyName2);

					// aktuellen Bereich deaktivieren
					if (hfItem != null)
					{
						hfItem.Deactivate();
						hfItem = null;
					}
					else
					{
						bLoop= true;
					}
				}

				//********************************
				//* Detailextraktion
				//********************************
				float     decHoursExpected          = 0;
				// Accumulators are shared by all cases and reused with different meanings; in case
				// 2, decHoursIndeed sums Minutes and decSaleExclVat sums Costs. Several are float,
				// so those totals carry float precision.
				float     decHoursIndeed            = 0;
				float     decDiffHoursAmount        = 0;
				float     decDiffPercent            = 0;
				float     decSaleExclVat            = 0;
				Double    decSalesExclVat           = 0;
				Double    decRemainingExclVat       = 0;
				Double    decDocRemainingExclVat    = 0;
				Double    decSalesPriceArticle      = 0;
				Double    decPurchasePriceArticle   = 0;
				Double    decSalesPriceSalary       = 0;
				Double    decPurchasePriceSalary    = 0;
				Double    decSalesPrice             = 0;
				Double    decPurchasePrice          = 0;

				Double    decPurchaseArticleExpected  = 0;
				Double    decPurchaseArticleIndeed    = 0;
				Double    decPurchaseSalaryExpected   = 0;
				Double    decPurchaseSalaryIndeed     = 0;
				Double    decPurchaseMiscExpected     = 0;
				Double    decPurchaseMiscIndeed       = 0;

				Double    decLinePriceSum         = 0;
				Double    decPurchaseSumOpen      = 0;
				Double    decSalesSumOpen         = 0;
				Double    decLinePriceOpen        = 0;

				ParamString psRowValues          = null;
				Articles    clsArticles          = null;
				DocsMerchandise clsDocs              = null;

				//********************************
				//* Detailfelder belegen
				//********************************
				switch (this.TabControlDetails.SelectedTabPageIndex)
				{
					// Work time rows: decHoursExpected sums DurationInHours, and decHoursIndeed
					// sums DurationInHours times CostingPerHour. For example, rows of 2 h at 30
					// and 1.5 h at 40 give 3.5 and 120, which go to fields 200 and 201.
					case 1  :
					{
						foreach (DataRow dRow in dt.Rows)
						{
							psRowValues = ParamString.FromDataRow(dRow);
							decHoursExpected  += DataHandler.CFloat(psRowValues.GetValue("DurationInHours"));
							decHoursIndeed    += (DataHandler.CFloat(psRowValues.GetValue("DurationInHours"))
								* DataHandler.CFloat(psRowValues.GetValue("CostingPerHour")));

							frmRep.SDTextControl.DetailRowInsert(i, AppRoutines.CParamString2TxParamString(psRowValues), SDTextControl.enuExHandling.ThrowException);
							i += 1;
						}

						//*******************
						//*** Summenzeile ***
						//*******************
						frmRep.SDTextControl.FieldTextSetF(200, decHoursExpected);
						frmRep.SDTextControl.FieldTextSetF(201, decHoursIndeed);

						break;
					}
					// Loan rows: Minutes are totalled into field 246 and Costs into field 248.
					// Each row also receives the currency symbol and the document's recipient,
					// delivery address and identifiers, so the template can print them on every
					// row.
					case 2  :
					{
						foreach (DataRow dRow in dt.Rows)
						{
							psRowValues = ParamString.FromDataRow(dRow);
							decHoursIndeed  += DataHandler.CFloat(psRowValues.GetValue("Minutes"));
							decSaleExclVat     += DataHandler.CFloat(psRowValues.GetValue("Costs"));

							psRowValues.SetValue("CurrencySym",        mclsAppSettings.IniValues.CurrencySymbol1);
 							psRowValues.SetValue("IdAdress",           this.mclsDocs.Recipients.IdAdress);
							psRowValues.SetValue("CompanyName1",       this.mclsDocs.Recipients.CompanyName1);
							psRowValues.SetValue("CompanyName2",       this.mclsDocs.Recipients.CompanyName2);
							// Keys containing a plus are literal key names; their value is two
							// parts joined by a space, e.g. zip 12345 and city Town give "12345
							// Town".
							psRowValues.SetValue("Zip+City",           mclsDocs.Recipients.Zip + " " + mclsDocs.Recipients.City);
							psRowValues.SetValue("DeliveryAdress1",    mclsDocs.DeliveryAdress1);
							psRowValues.SetValue("DeliveryAdress2",    mclsDocs.DeliveryAdress2);
							psRowValues.SetValue("DeliveryStreet",     mclsDocs.DeliveryStreet);
							psRowValues.SetValue("DeliveryZip+DeliveryCity", mclsDocs.DeliveryZip.ToString()+" "+mclsDocs.DeliveryCity.ToString());
							psRowValues.SetValue("Zip",                mclsDocs.Recipients.Zip);
							psRowValues.SetValue("Street",             mclsDocs.Recipients.Street);
							psRowValues.SetValue("IdDoc",              mclsDocs.IdDoc);
							psRowValues.SetValue("IdDocType",          mclsDocs.IdDocType);
							psRowValues.SetValue("IdCompany",          mclsDocs.IdCompany);
							psRowValues.SetValue("DocDate",            mclsDocs.DocDate);
							
							frmRep.SDTextControl.DetailRowInsert(i, AppRoutines.CParamString2TxParamString(psRowValues), SDTextControl.enuExHandling.ThrowException);
							i += 1;
						}

						//*******************
						//*** Summenzeile ***
						//*******************
						frmRep.SDTextControl.FieldTextSetF(246, decHoursIndeed);
						frmRep.SDTextControl.FieldTextSetF(248, decSaleExclVat);

						break;
					}
					// Material rows: each row is enriched from its article record and given its
					// quantity and price totals, along with the share of each total that is still
					// open.
					case 4  :
					{
						clsArticles = new Articles(mclsAppSettings.Connection);

						foreach (DataRow dRow in dt.Rows)
						{
							//*******************
							//* Daten einlesen
							//*******************
							psRowValues = ParamString.FromDataRow(dRow);
							// The article is read with Ignore; when Read returns false the five
							// article fields are not set, but the row is still inserted.
							if (clsArticles.Read(psRowValues.GetValue("IdArticle").ToString(),
								ExHandler.enuExHandling.Ignore))
							{
								psRowValues.SetValue("DescriptionDetails", clsArticles.DescriptionDetails);
								psRowValues.SetValue("Matchcode",          clsArticles.Matchcode);
								psRowValues.SetValue("Grouping",           clsArticles.Grouping);
								psRowValues.SetValue("PurchaseMeasure",    clsArticles.PurchaseMeasure);
								psRowValues.SetValue("SalesMeasure",       clsArticles.SalesMeasure);
							}

							psRowValues.SetValue("Quantity",           DataHandler.CDouble(dRow["TQuantity"]));
							psRowValues.SetValue("QuantityProcessed",  DataHandler.CDouble(dRow["QCompletelyProcessed"]));
							// QuantityOpen is TQuantity minus QCompletelyProcessed; e.g. 10
							// ordered with 4 processed leaves 6.
							psRowValues.SetValue("QuantityOpen",       DataHandler.CDouble(dRow["TQuantity"])-DataHandler.CDouble(dRow["QCompletelyProcessed"]));
							psRowValues.SetValue("PurchaseSum",        DataHandler.CDouble(dRow["TPurchasePrice"]));
							psRowValues.SetValue("SalesSum",           DataHandler.CDouble(dRow["TSalesPrice"]));
							psRowValues.SetValue("PosSum",             DataHandler.CDouble(dRow["TLinePrice"]));
							// Open sums multiply QuantityOpen by the unit value total/TQuantity;
							// with 6 open of 10 and TLinePrice 200, PosSumOpen is 6 * 20 = 120,
							// and the purchase and sales open sums work the same way.
							psRowValues.SetValue("PosSumOpen",         DataHandler.CDouble(psRowValues.GetValue("QuantityOpen"))*(DataHandler.CDouble(dRow["TLinePrice"])/DataHandler.CDouble(dRow["TQuantity"])));
							psRowValues.SetValue("PurchaseSumOpen",    DataHandler.CDouble(psRowValues.GetValue("QuantityOpen"))*(DataHandler.CDouble(dRow["TPurchasePrice"])/DataHandler.CDouble(dRow["TQuantity"])));
							psRowValues.SetValue("SalesSumOpen",       DataHandler.CDouble(psRowValues.GetValue("QuantityOpen"))*(DataHandler.CDouble(dRow["TSalesPrice"])/DataHandler.CDouble(dRow["TQuantity"])));

							//*******************
							//* Summieren
							//*******************
							decPurchasePrice  += DataHandler.CDouble(dRow["TPurchasePrice"]);
							decSalesPrice     += DataHandler.CDouble(dRow["TSalesPrice"]);
							decLinePriceSum   += DataHandler.CDouble(dRow["TLinePrice"]);
							decLinePriceOpen  += DataHandler.CDouble(psRowValues.GetValue("PosSumOpen"));
							decPurchaseSumOpen+= DataHandler.CDouble(psRowValues.GetValue("PurchaseSumOpen"));
							decSalesSumOpen   += DataHandler.CDouble(psRowValues.GetValue("SalesSumOpen"));

							//*******************
							//* Detailfelder belegen
							//*******************
							frmRep.SDTextControl.DetailRowInsert(i, AppRoutines.CParamString2TxParamString(psRowValues), SDTextControl.enuExHandling.ThrowException);
							i += 1;
						}

						//*******************
						//*** Summenzeile ***
						//*******************
						frmRep.SDTextControl.FieldTextSetF(200, decPurchasePrice);
						// Fields 200 and 202 to 207 receive the material totals; fields 201 and
						// 203 are not written in this case.
						frmRep.SDTextControl.FieldTextSetF(202, decSalesPrice);
						frmRep.SDTextControl.FieldTextSetF(204, decLinePriceSum);
						frmRep.SDTextControl.FieldTextSetF(205, decLinePriceOpen);
						frmRep.SDTextControl.FieldTextSetF(206, decSalesSumOpen);
						frmRep.SDTextControl.FieldTextSetF(207, decPurchaseSumOpen);

						break;
					}
					// Delivery notes (tab 3) and invoices (tab 5) share this branch. The inner if
					// only chooses which DocsMerchandise is constructed, with 25 or 30 as its
					// third argument, and the remaining work is identical.
					case 3  :
                    case 5:
                    {
                        if (this.TabControlDetails.SelectedTabPageIndex == 3)
                        {
                            clsDocs = new DocsMerchandise(this.mclsAppSettings.Connection, DataHandler.CInt(this.mclsDocs.IdCompany), 25, this.mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
                        }
                        else if (this.TabControlDetails.SelectedTabPageIndex == 5)
                        {
                            clsDocs = new DocsMerchandise(this.mclsAppSettings.Connection, DataHandler.CInt(this.mclsDocs.IdCompany), 30, this.mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
                        }

						foreach (DataRow dRow in dt.Rows)
						{
							//----------------------------
							//- Datensatz ermitteln
							//----------------------------
							psRowValues = ParamString.FromDataRow(dRow);

							//----------------------------
							//- Datensatz ermitteln
							//----------------------------
							clsDocs.Read(psRowValues.GetValue("IdDoc").ToString(), ExHandler.enuExHandling.Correct);
							// After Read, the row values are replaced by the document's own
							// ParamString, so the grid row supplies only IdDoc and everything
							// below comes from the reloaded document.
							psRowValues = clsDocs.ParamString;

							// FillDocsParamString adds the derived per-document figures to that
							// ParamString before the totals below read them back.
							FillDocsParamString(ref psRowValues, clsDocs);

							//----------------------------
							//- Summieren
							//----------------------------
							decSalesExclVat       = clsDocs.SumNet(mclsAppSettings.IniValues.DocsDefaultDecimalPlaces);
							psRowValues.SetValue("ExclVat",              decSalesExclVat);
							decSaleExclVat       += (float)decSalesExclVat;

							decDocRemainingExclVat = ZallaFen.DataHandler.CDouble(clsDocs.SumNetRemaining);
							psRowValues.SetValue("RemainingExclVat",     decDocRemainingExclVat);
							decRemainingExclVat  += decDocRemainingExclVat;

							// SalesPriceArticle, PurchasePriceArticle, SalesPriceSalary,
							// PurchasePriceSalary, HoursIndeed and the Indeed purchase values were
							// just set by FillDocsParamString. The keys it does not set, such as
							// HoursExpected, the Expected purchase values and PurchaseMiscIndeed,
							// are read as the document's ParamString holds them.
							decSalesPriceArticle    += DataHandler.CDouble(psRowValues.GetValue("SalesPriceArticle"));
							decPurchasePriceArticle += DataHandler.CDouble(psRowValues.GetValue("PurchasePriceArticle"));
							decSalesPriceSalary     += DataHandler.CDouble(psRowValues.GetValue("SalesPriceSalary"));
							decPurchasePriceSalary  += DataHandler.CDouble(psRowValues.GetValue("PurchasePriceSalary"));

							decHoursExpected        += DataHandler.CFloat(psRowValues.GetValue("HoursExpected"));
							decHoursIndeed          += DataHandler.CFloat(psRowValues.GetValue("HoursIndeed"));

							decPurchaseArticleExpected    += DataHandler.CDouble(psRowValues.GetValue("PurchaseArticleExpected"));
							decPurchaseArticleIndeed      += DataHandler.CDouble(psRowValues.GetValue("PurchaseArticleIndeed"));
							decPurchaseSalaryExpected     += DataHandler.CDouble(psRowValues.GetValue("PurchaseSalaryExpected"));
							decPurchaseSalaryIndeed       += DataHandler.CDouble(psRowValues.GetValue("PurchaseSalaryIndeed"));
							decPurchaseMiscExpected       += DataHandler.CDouble(psRowValues.GetValue("PurchaseMiscExpected"));
							decPurchaseMiscIndeed         += DataHandler.CDouble(psRowValues.GetValue("PurchaseMiscIndeed"));

							//----------------------------
							//- Detailfelder belegen
							//----------------------------
							frmRep.SDTextControl.DetailRowInsert(i, AppRoutines.CParamString2TxParamString(psRowValues), SDTextControl.enuExHandling.ThrowException);
							i += 1;
						}

						//**********************
						//*** Summenzeile
						//**********************
						double decDiffAmount, decPurchasePriceSum, decCostExpected, decCostIndeed, decAccountCoverExpected, decAccountCoverIndeed;

						// Fields 230 to 240 compare sales with purchase prices as an amount and a
						// markup percent; fields 250 to 273 compare expected with actual cost.
						// FillDocsParamString applies the same formulas per row.
						frmRep.SDTextControl.FieldTextSetF(200, decSaleExclVat); // Summe Netto
						frmRep.SDTextControl.FieldTextSetF(210, decRemainingExclVat);   // Summe Netto offen

						// PLANMÄßIG.
						frmRep.SDTextControl.FieldTextSetF(230, decSalesPriceArticle);       // Plan: Artikel Verkauf
						frmRep.SDTextControl.FieldTextSetF(231, decPurchasePriceArticle);    // Plan: Artikel Einkauf
						decDiffAmount = decSalesPriceArticle - decPurchasePriceArticle;
						frmRep.SDTextControl.FieldTextSetF(235, decDiffAmount);    // Plan: Artikel Db. (Betrag)
						// Markup percent is sales*100/purchase - 100, and a zero purchase gives 0
						// instead of a division; e.g. sales 150 and purchase 100 give 50.
						if (decPurchasePriceArticle == 0)
						{
							decDiffPercent = 0;
						}
						else
						{
							decDiffPercent = ((float)decSalesPriceArticle*100/(float)decPurchasePriceArticle-100);
						}
						frmRep.SDTextControl.FieldTextSetF(238, decDiffPercent);    // Plan: Artikel Aufschlag Prozent

						frmRep.SDTextControl.FieldTextSetF(232, decSalesPriceSalary);       // Plan: Lohn Verkauf
						frmRep.SDTextControl.FieldTextSetF(233, decPurchasePriceSalary);    // Plan: Lohn Einkauf
						decDiffAmount = decSalesPriceSalary - decPurchasePriceSalary;
						frmRep.SDTextControl.FieldTextSetF(236, decDiffAmount);    // Plan: Lohn Db. (Betrag)
						if (decPurchasePriceSalary == 0)
						{
							decDiffPercent = 0;
						}
						else
						{
							decDiffPercent = ((float)decSalesPriceSalary*100/(float)decPurchasePriceSalary-100);
						}
						frmRep.SDTextControl.FieldTextSetF(239, decDiffPercent);    // Plan: Lohn Aufschlag Prozent

						decPurchasePriceSum = decPurchasePriceArticle + decPurchasePriceSalary;
						frmRep.SDTextControl.FieldTextSetF(234, decPurchasePriceSum);    // Plan: Summe Einkaufspreis
						// The total cover uses the net sum decSaleExclVat, not the sum of the
						// article and salary sales prices.
						decDiffAmount = decSaleExclVat - decPurchasePriceSum;
						frmRep.SDTextControl.FieldTextSetF(237, decDiffAmount);    // Plan: Summe Db. (Betrag)
						if (decPurchasePriceSum == 0)
						{
							decDiffPercent = 0;
						}
						else
						{
							decDiffPercent = (decSaleExclVat*100/(float)decPurchasePriceSum-100);
						}
						frmRep.SDTextControl.FieldTextSetF(240, decDiffPercent);    // Plan: Summe Aufschlag Prozent

						// TATSÄCHLICH
						frmRep.SDTextControl.FieldTextSetF(250, decPurchaseArticleExpected); // Tats.: Artikel Plan
						frmRep.SDTextControl.FieldTextSetF(251, decPurchaseArticleIndeed);   // Tats.: Artikel Ist
						decDiffAmount = decPurchaseArticleExpected - decPurchaseArticleIndeed;
						frmRep.SDTextControl.FieldTextSetF(262, decDiffAmount);    // Tats.: Artikel Differenz
						// Deviation percent is 100 - actual*100/expected, so staying under plan is
						// positive; e.g. expected 200 and actual 150 give 25, and actual 250 gives
						// -25. A zero expected value gives 0.
						if (decPurchaseArticleExpected == 0)
						{
							decDiffPercent = 0;
						}
						else
						{
							decDiffPercent = (100 - (float)decPurchaseArticleIndeed*100/(float)decPurchaseArticleExpected);
						}
						frmRep.SDTextControl.FieldTextSetF(263, decDiffPercent);    // Tats.: Artikel Differenz Prozent

						// Fields 252, 253, 264 and 265 carry hours and their deviation, while
						// fields 254 and 255 carry salary cost.
						frmRep.SDTextControl.FieldTextSetF(252, decHoursExpected);           // Tats.: Lohn Plan
						frmRep.SDTextControl.FieldTextSetF(253, decHoursIndeed);             // Tats.: Lohn Ist
						decDiffHoursAmount = decHoursExpected - decHoursIndeed;
						frmRep.SDTextControl.FieldTextSetF(264, decDiffHoursAmount);    // Tats.: Lohn Differenz
						if (decHoursExpected == 0)
						{
							decDiffPercent = 0;
						}
						else
						{
							decDiffPercent = (100 - decHoursIndeed*100/decHoursExpected);
						}
						frmRep.SDTextControl.FieldTextSetF(265, decDiffPercent);    // Tats.: Lohn Differenz Prozent

						frmRep.SDTextControl.FieldTextSetF(254, decPurchaseSalaryExpected);  // Tats.: Lohn Plan
						frmRep.SDTextControl.FieldTextSetF(255, decPurchaseSalaryIndeed);    // Tats.: Lohn Ist
						decDiffAmount = decPurchaseSalaryExpected - decPurchaseSalaryIndeed;
						frmRep.SDTextControl.FieldTextSetF(266, decDiffAmount);    // Tats.: Lohn Differenz
						if (decPurchaseSalaryExpected == 0)
						{
							decDiffPercent = 0;
						}
						else
						{
							decDiffPercent = (100 - (float)decPurchaseSalaryIndeed*100/(float)decPurchaseSalaryExpected);
						}
						frmRep.SDTextControl.FieldTextSetF(267, decDiffPercent);    // Tats.: Lohn Differenz Prozent

						frmRep.SDTextControl.FieldTextSetF(256, decPurchaseMiscExpected);    // Tats.: Sonstige Plan
						frmRep.SDTextControl.FieldTextSetF(257, decPurchaseMiscIndeed);      // Tats.: Sonstige Ist
						decDiffAmount = decPurchaseMiscExpected - decPurchaseMiscIndeed;
						frmRep.SDTextControl.FieldTextSetF(268, decDiffAmount);    // Tats.: Sonstige Differenz
						if (decPurchaseMiscExpected == 0)
						{
							decDiffPercent = 0;
						}
						else
						{
							decDiffPercent = (100 - (float)decPurchaseMiscIndeed*100/(float)decPurchaseMiscExpected);
						}
						frmRep.SDTextControl.FieldTextSetF(269, decDiffPercent);    // Tats.: Sonstige Differenz Prozent
																	
						decCostExpected = decPurchaseArticleExpected + decPurchaseSalaryExpected + decPurchaseMiscExpected;
						frmRep.SDTextControl.FieldTextSetF(258, decCostExpected);    // Tats.: Summe Plan

						decCostIndeed = decPurchaseArticleIndeed + decPurchaseSalaryIndeed + decPurchaseMiscIndeed;
						frmRep.SDTextControl.FieldTextSetF(259, decCostIndeed);    // Tats.: Summe Ist

						decDiffAmount = decCostExpected - decCostIndeed;
						frmRep.SDTextControl.FieldTextSetF(270, decDiffAmount);    // Tats.: Summe Differenz
						if (decCostExpected == 0)
						{
							decDiffPercent = 0;
						}
						else
						{
							decDiffPercent = (100 - (float)decCostIndeed*100/(float)decCostExpected);
						}
						frmRep.SDTextControl.FieldTextSetF(271, decDiffPercent);    // Tats.: Summe Differenz Prozent
						
						// Contribution cover is net sales minus cost, for plan and for actual; its
						// difference is actual minus plan, the reverse order of the cost
						// differences above.
						decAccountCoverExpected = decSaleExclVat - decCostExpected;
						frmRep.SDTextControl.FieldTextSetF(260, decAccountCoverExpected);    // Tats.: Deckungsbeitrag Plan
						
						decAccountCoverIndeed = decSaleExclVat - decCostIndeed;
						frmRep.SDTextControl.FieldTextSetF(261, decAccountCoverIndeed);    // Tats.: Deckungsbeitrag Ist
						
						decDiffAmount = decAccountCoverIndeed - decAccountCoverExpected;
						frmRep.SDTextControl.FieldTextSetF(272, decDiffAmount);    // Tats.: Deckungsbeitrag Differenz
						if (decAccountCoverExpected == 0)
						{
							decDiffPercent = 0;
						}
						else
						{
							// The cover percent is negated so that a higher actual cover comes out
							// positive; e.g. plan cover 100 and actual 120 give (100 - 120) * -1 =
							// 20.
							decDiffPercent = ((100 - (float)decAccountCoverIndeed*100/(float)decAccountCoverExpected)*-1);
						}
						frmRep.SDTextControl.FieldTextSetF(273, decDiffPercent);    // Tats.: Deckungsbeitrag Differenz Prozent

						break;
					}
					default : { break; }
				}

				//********************************
				//* Drucken oder Anzeigen
				//********************************
				frmRep.IsModified = false;
                // IsModified is cleared once filling is done. Printing then disposes the hidden
                // form right away. Preview moves the cursor to the start, makes the form visible
                // and restores the window state saved before it was minimized.
                if (bPreview == false)
				{
                    frmRep.DocumentPrint(false);
					frmRep.Dispose();
				}
				else
				{
					frmRep.SDTextControl.CursorHome();
					frmRep.Visible     = true;
					frmRep.WindowState = WindowState;
				}

			}
			catch (System.Exception Exc)
			{
				this.mclsAppSettings.ExHandler.ShowException(Exc);
				if (frmRep != null) frmRep.Dispose();
			}
			finally
			{
				// Also runs after the early return, when no wait cursor had been set yet.
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
		}

		/// <summary>
		/// Adds to one document's ParamString the captions and derived figures used by the analysis
		/// template. These are the article, salary and total markup; the hour deviation; the
		/// purchase cost deviations for article, salary and misc; and the total cost and
		/// contribution cover, each as amount and percent. Percent values are float and are 0
		/// whenever their base is 0. ps is written only through SetValue and is not reassigned.
		/// </summary>
		private void FillDocsParamString(ref ZallaFen.ParamString ps, DocsMerchandise clsDocs)
		{
			// Fixed German captions are stored in every row so the template can print them beside
			// the numbers.
			ps.SetValue("Text_Expected", "Soll:");
			ps.SetValue("Text_Indeed", "Ist :");
			ps.SetValue("Text_DiffAmount", "Abw.Betr.");
			ps.SetValue("Text_DiffPercent", "Abw.Proz.");
			ps.SetValue("Text_Salary", "Verkauf:");
			ps.SetValue("Text_Purchase", "Einkauf:");
			ps.SetValue("Text_AccountCover", "Db. (Betrag):");
			ps.SetValue("Text_Supplement", "Aufschl.(%):");


			double dblSalesPriceMat = ZallaFen.DataHandler.CDouble(clsDocs.SalesPriceArticle);
			ps.SetValue("SalesPriceArticle", dblSalesPriceMat);

			double dblPurchasePriceMat = ZallaFen.DataHandler.CDouble(clsDocs.PurchasePriceArticle);
			ps.SetValue("PurchasePriceArticle", dblPurchasePriceMat);

			double dblAmount, dblSumNet;

			dblAmount = dblSalesPriceMat - dblPurchasePriceMat;
			ps.SetValue("AccountCoverArticle", dblAmount);

			float fltPercent;

			if (dblPurchasePriceMat == 0)
			{
				fltPercent = 0;
			}
			else
			{
				fltPercent=((float)dblSalesPriceMat*100/(float)dblPurchasePriceMat-100);
			}
			ps.SetValue("SupplementArticlePercent", fltPercent);

			Double dblSalesPriceSalary        = ZallaFen.DataHandler.CDouble(clsDocs.SalesPriceSalary);
			ps.SetValue("SalesPriceSalary", dblSalesPriceSalary);

			double dblPurchasePriceSalary       = ZallaFen.DataHandler.CDouble(clsDocs.PurchasePriceSalary);
			ps.SetValue("PurchasePriceSalary", dblPurchasePriceSalary);

			dblAmount = dblSalesPriceSalary - dblPurchasePriceSalary;
			ps.SetValue("AccountCoverSalary", dblAmount);

			if (dblPurchasePriceSalary == 0)
			{
				fltPercent = 0;
			}
			else
			{
				fltPercent=((float)dblSalesPriceSalary*100/(float)dblPurchasePriceSalary-100);
			}
			ps.SetValue("SupplementSalaryPercent", fltPercent);

			double dblPurchasePrice     = dblPurchasePriceMat+dblPurchasePriceSalary;
			ps.SetValue("PurchasePrice", dblPurchasePrice);

			// SumNet is queried with the same decimal places as in PrintDetails, and the total
			// cover compares it with article plus salary purchase price; e.g. net 1000 and
			// purchase 800 give a cover of 200 and a markup of 25 percent.
			dblSumNet     = clsDocs.SumNet(mclsAppSettings.IniValues.DocsDefaultDecimalPlaces);
			dblAmount     = dblSumNet - dblPurchasePrice;
			ps.SetValue("AccountCover", dblAmount);
			
			if (dblPurchasePrice == 0)
			{
				fltPercent = 0;
			}
			else
			{
				fltPercent=((float)dblSumNet*100/(float)dblPurchasePrice-100);
			}
			ps.SetValue("SupplementPercent", fltPercent);

			// Expected hours come from a raw field and actual hours from a property; only the
			// actual hours and the difference are stored, not HoursExpected itself.
			float fltHoursExpected          = DataHandler.CFloat(clsDocs.FieldValGet("HoursExpected"));
			float fltHoursIndeed = ZallaFen.DataHandler.CFloat(clsDocs.HoursIndeed);
			ps.SetValue("HoursIndeed", fltHoursIndeed);

			float fltDiffHours              = fltHoursExpected - fltHoursIndeed;
			ps.SetValue("DiffHoursAmount", fltDiffHours);

			if (fltHoursExpected == 0)
			{
				fltPercent = 0;
			}
			else
			{
				// For example, 40 expected and 30 actual hours give a difference of 10 and a
				// deviation of 25 percent.
				fltPercent=(100 - fltHoursIndeed*100/fltHoursExpected);
			}
			ps.SetValue("DiffHoursPercent", fltPercent);

			Double dblPurchaseArticleExpected  = DataHandler.CDouble(clsDocs.FieldValGet("PurchaseArticleExpected"));
			double dblPurchaseArticleIndeed    = ZallaFen.DataHandler.CDouble(clsDocs.PurchasePriceArticleIndeed);
			ps.SetValue("PurchaseArticleIndeed", dblPurchaseArticleIndeed);

			double dblDiffPurchaseArticle        = dblPurchaseArticleExpected - dblPurchaseArticleIndeed;
			ps.SetValue("DiffPurchaseArticleAmount", dblDiffPurchaseArticle);

			if (dblPurchaseArticleExpected == 0)
			{
				fltPercent = 0;
			}
			else
			{
				fltPercent = (100 - (float)dblPurchaseArticleIndeed*100/(float)dblPurchaseArticleExpected);
			}
			ps.SetValue("DiffPurchaseArticlePercent", fltPercent);

			Double dblPurchaseSalaryExpected      = DataHandler.CDouble(clsDocs.FieldValGet("PurchaseSalaryExpected"));
			double dblPurchaseSalaryIndeed        = ZallaFen.DataHandler.CDouble(clsDocs.PurchasePriceSalaryIndeed);
			ps.SetValue("PurchaseSalaryIndeed", dblPurchaseSalaryIndeed);

			double dblDiffPurchaseSalary        = dblPurchaseSalaryExpected - dblPurchaseSalaryIndeed;
			ps.SetValue("DiffPurchaseSalaryAmount", dblDiffPurchaseSalary);

			if (dblPurchaseSalaryExpected == 0)
			{
				fltPercent = 0;
			}
			else
			{
				fltPercent = (100 - (float)dblPurchaseSalaryIndeed*100/(float)dblPurchaseSalaryExpected);
			}
			ps.SetValue("DiffPurchaseSalaryPercent", fltPercent);

			// Misc expected and actual values both come from raw fields, and only their difference
			// and percent are stored.
			Double dblPurchaseMiscExpected          = DataHandler.CDouble(clsDocs.FieldValGet("PurchaseMiscExpected"));
			double dblPurchaseMiscIndeed            = DataHandler.CDouble(clsDocs.FieldValGet("PurchaseMiscIndeed"));

			double dblDiffPurchaseMisc              = dblPurchaseMiscExpected - dblPurchaseMiscIndeed;
			ps.SetValue("DiffPurchaseMiscAmount", dblDiffPurchaseMisc);

			if (dblPurchaseMiscExpected == 0)
			{
				fltPercent = 0;
			}
			else
			{
				fltPercent = (100 - (float)dblPurchaseMiscIndeed*100/(float)dblPurchaseMiscExpected);
			}
			ps.SetValue("DiffPurchaseMiscPercent", fltPercent);

			// Cost totals add the article, salary and misc values for plan and for actual;
			// contribution cover below is the net sum minus each total, and its percent is negated
			// as in PrintDetails.
			double dblCostExpected       = dblPurchaseArticleExpected+dblPurchaseSalaryExpected+dblPurchaseMiscExpected;
			ps.SetValue("CostExpected", dblCostExpected);
			double dblCostIndeed      = dblPurchaseArticleIndeed+dblPurchaseSalaryIndeed+dblPurchaseMiscIndeed;
			ps.SetValue("CostIndeed", dblCostIndeed);
			double dblDiffCost     = dblCostExpected - dblCostIndeed;
			ps.SetValue("DiffCostAmount", dblDiffCost);
			if (dblCostExpected == 0)
			{
				fltPercent = 0;
			}
			else
			{
				fltPercent = (100 - (float)dblCostIndeed*100/(float)dblCostExpected);
			}
			ps.SetValue("DiffCostPercent", fltPercent); 
			double dblAccountCoverExpected      = dblSumNet - dblCostExpected;
			ps.SetValue("AccountCoverExpected", dblAccountCoverExpected); 
			double dblAccountCoverIndeed     = dblSumNet - dblCostIndeed;
			ps.SetValue("AccountCoverIndeed", dblAccountCoverIndeed); 
			double dblDiffAccountCover     = dblAccountCoverIndeed - dblAccountCoverExpected;
			ps.SetValue("DiffAccountCoverAmount", dblDiffAccountCover); 
			if (dblAccountCoverExpected == 0)
			{
				fltPercent = 0;
			}
			else
			{
				fltPercent = ((100 - (float)dblAccountCoverIndeed*100/(float)dblAccountCoverExpected)*-1);
			}
			ps.SetValue("DiffAccountCoverPercent", fltPercent); 
		}

		/// <summary>
		/// Opens the document behind the focused row in a modal document form when a delivery-note,
		/// invoice or additional-document tab is active. The tab is matched by page name here, not
		/// by index as in PrintDetails; on any other tab nothing happens.
		/// </summary>
		private void grid_DoubleClick(object sender, System.EventArgs e)
		{
			try
			{
                AdvBandedGridView grd = null;
				// When CurrentRowIndex is -1 nothing is opened.
				int    curRow               = this.CurrentRowIndex;
                string docId                = "";
				int    companyId            = 0;
				int    idDocType            = 0;

				if (curRow != -1)
				{
					//--------------------
					//-- relevanten Grid wählen
					//--------------------
					switch (this.TabControlDetails.SelectedTabPage.Name)
					{
						case "TabPageDeliveryNotes" : { grd = (AdvBandedGridView)this.grdDeliveryNotes.DefaultView;   break; }
						case "TabPageInvoices"      : { grd = (AdvBandedGridView)this.grdInvoices.DefaultView;        break; }
						case "TabPageAdditionalType" : { grd = (AdvBandedGridView)this.grdAdditionalDoc.DefaultView;        break; }
						default                     : { break; }
					}


					//--------------------
					//-- Beleg öffnen
					//--------------------
					if (grd != null)
					{
						// The focused row's IdDoc, IdDocType and IdCompany identify the document;
						// IdDocType is also passed to the form's constructor.
						docId     = grd.GetFocusedRowCellValue("IdDoc").ToString();
						idDocType = DataHandler.CInt(grd.GetFocusedRowCellValue("IdDocType"));
						companyId = DataHandler.CInt(grd.GetFocusedRowCellValue("IdCompany"));

						frmDocsMerchandise frmDocs  = new frmDocsMerchandise(this.mclsAppSettings, idDocType);
						frmDocs.DefaultIdDoc        = docId;
						frmDocs.DefaultIdCompany    = companyId;
						// ShowDialog blocks until the document form is closed; errors from reading
						// the row or opening the form are shown through the exception handler.
						frmDocs.ShowDialog();
					}
				}
			}
			catch (System.Exception Exc)
			{
				mclsAppSettings.ExHandler.ShowException(Exc);
			}
		}
		#endregion Events
	}
}
