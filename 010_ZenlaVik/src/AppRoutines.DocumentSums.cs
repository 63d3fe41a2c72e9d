/*
 * Computes the totals of a merchandise document and writes them into the text fields of a text
 * control. The totals cover net, rebate, VAT for up to three rates, gross, currency-converted
 * amounts and the payment terms text. It then nudges single-cent rounding differences between
 * those fields and the stored sums. DisplaySums builds one ParamString of field values, pushes it
 * to the server control, accepts it into the visible control and only then runs CheckDocumentSums
 * and CheckDocumentSums2, which read the written fields back. For invoices it also fills
 * part-invoice detail table 2000. GetSumFromTextControl and the part-invoice helpers read the same
 * numbered fields (200, 220, 300, 320, 381, 382) back. The grid helpers make checkbox values and
 * format-condition values match the integer or boolean type of a grid's DataTable column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ZallaFen;
using ZallaFen.Controls.IO;
using TXTextControl;
using TXTextControl.DocumentServer;
using ZenlaVik.Tables;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using System.Collections;

namespace ZenlaVik
{
	public partial class AppRoutines
	{
		#region TEXTCONTROL
		/// <summary>
		/// Computes every sum in a fixed order: rebate on net, VAT total, an optional single-rate
		/// VAT correction, rebate on VAT, the field values, currency conversion and gross rounding.
		/// It then writes the fields, runs both checks and, for invoices, adds the part invoices.
		/// Values in psVatValues are changed in place along the way. Any exception is shown through
		/// ExHandler.ShowException and not rethrown, so fields written before the failure stay in
		/// the control.
		/// </summary>
		private static void DisplaySums(SDTextControl ctlX, double sumNet, double sumNet2, double sumCreditAdvice, ParamString psVatValues, double SumNetWeightKg, double SumGrossWeightKg, double dblSumRebat, DocsMerchandise mclsDocs, AppSettings mclsAppSettings)
		{
			try
			{
				// A null control ends the call before anything is computed or written.
				if (ctlX == null) return;

				ServerTextControl textControl = ctlX.ServerControl;
				ParamString psSummen = new ParamString("");

				float fRebat = Convert.ToSingle(mclsDocs.AdditionalRebat);
				double sumRebat = ZallaFen.Routines.CalcRebat(sumNet, fRebat);
				// The CalcRebat amount is added to the net. Every VAT and per-rate net value below
				// gets its rebate the same way: the value plus CalcRebat of that value.
				double sumNetRebatted = sumNet + sumRebat;
				// Missing VAT keys go through CDouble, so only the rates that are present add to
				// the total.
				double sumVat = ZallaFen.DataHandler.CDouble(psVatValues.GetValue("VATValue1")) + ZallaFen.DataHandler.CDouble(psVatValues.GetValue("VATValue2")) + ZallaFen.DataHandler.CDouble(psVatValues.GetValue("VATValue3"));

				//if we have only 1 VatValue, check with helper to avoid rounding problems like 19,799=19,80 instead of 19,79
				if (psVatValues.Fieldnames.Count == 4 && sumRebat == 0 && mclsAppSettings.IniValues.DocsCheckVatSum1)
				{
					// Runs only when psVatValues holds exactly four fields, there is no rebate and
					// DocsCheckVatSum1 is set. VAT is then recomputed from the net at rate VAT1
					// and rounded to two places. Example: net 100.05 at 19 gives 19.0095, which
					// rounds to 19.01.
					double dblVatPerc = ZallaFen.DataHandler.CDouble(psVatValues.GetValue("VAT1"));
					double dblVatSumHelper = ZallaFen.Routines.RoundCommercial(sumNetRebatted * dblVatPerc / 100, 2);

					// The comparison is exact. Any difference replaces both the local total and
					// VATValue1 in psVatValues, so CheckDocumentSums later reads the recomputed
					// value.
					if (sumVat != dblVatSumHelper)
					{
						sumVat = dblVatSumHelper;
						psVatValues.SetValue("VATValue1", dblVatSumHelper);
					}
				}

				//recalc taking into account vatvalues
				double sumRebatWithVat = ZallaFen.Routines.CalcRebat(sumNet + sumVat, fRebat);
				// This line must stay after sumRebatWithVat is computed, because that value uses
				// the VAT before its rebate share is added.
				sumVat += ZallaFen.Routines.CalcRebat(sumVat, fRebat);

				// Each rate's VAT is read with a default of 0 and gets its own rebate share.
				double dblVatValue1 = ZallaFen.DataHandler.CDouble(psVatValues.GetValue("VATValue1", 0)) + ZallaFen.Routines.CalcRebat(ZallaFen.DataHandler.CDouble(psVatValues.GetValue("VATValue1", 0)), fRebat);

				if (psVatValues.Fieldnames.Count == 4)
				{
					// With four fields, rate 1 takes the whole rebated VAT total, which already
					// includes any helper correction made above.
					dblVatValue1 = sumVat;
				}

				// Rates 2 and 3 are always taken from their own stored values, with the rebate
				// applied.
				double dblVatValue2 = ZallaFen.DataHandler.CDouble(psVatValues.GetValue("VATValue2", 0)) + ZallaFen.Routines.CalcRebat(ZallaFen.DataHandler.CDouble(psVatValues.GetValue("VATValue2", 0)), fRebat);
				double dblVatValue3 = ZallaFen.DataHandler.CDouble(psVatValues.GetValue("VATValue3", 0)) + ZallaFen.Routines.CalcRebat(ZallaFen.DataHandler.CDouble(psVatValues.GetValue("VATValue3", 0)), fRebat);

				// The per-rate net values are rebated and written back into psVatValues only when
				// a rebate percent is set. Because they are written back, each call on the same
				// object adds the rebate again.
				if (fRebat != 0f)
				{
					psVatValues.SetValue("VATNetValue1", ZallaFen.DataHandler.CDouble(psVatValues.GetValue("VATNetValue1", 0)) + ZallaFen.Routines.CalcRebat(ZallaFen.DataHandler.CDouble(psVatValues.GetValue("VATNetValue1", 0)), fRebat));
					psVatValues.SetValue("VATNetValue2", ZallaFen.DataHandler.CDouble(psVatValues.GetValue("VATNetValue2", 0)) + ZallaFen.Routines.CalcRebat(ZallaFen.DataHandler.CDouble(psVatValues.GetValue("VATNetValue2", 0)), fRebat));
					psVatValues.SetValue("VATNetValue3", ZallaFen.DataHandler.CDouble(psVatValues.GetValue("VATNetValue3", 0)) + ZallaFen.Routines.CalcRebat(ZallaFen.DataHandler.CDouble(psVatValues.GetValue("VATNetValue3", 0)), fRebat));
				}

				// The keys of psSummen are passed to FieldTextSetF together with ctlX.DataFields.
				// The values set here stay numbers; the VAT block below stores strings formatted
				// as "0.00".
				psSummen.SetValue("SumRebatFromPos", dblSumRebat);
				psSummen.SetValue("SumExclVatExclRebat", sumNet);
				psSummen.SetValue("RebatPercent", fRebat);
				psSummen.SetValue("RebatAmount", sumRebat);
				psSummen.SetValue("SumInclRebatExclVat", sumNetRebatted);
				psSummen.SetValue("SumCreditAdvice", sumCreditAdvice);

				psSummen.SetValue("StreetTaxes", mclsDocs.StreetTaxes);
				psSummen.SetValue("Toll", mclsDocs.Toll);

				psSummen.SetValue("SumWeightNetKg", SumNetWeightKg);
				psSummen.SetValue("SumWeightGrossKg", SumGrossWeightKg);
				//--------------------------------------
				psSummen.SetValue("VatPercent", ZallaFen.DataHandler.FormatValue(psVatValues.GetValue("VAT1"), "0.00"));
				// The VAT amounts use the rebated per-rate values, not the raw VATValue entries.
				psSummen.SetValue("VatAmount", ZallaFen.DataHandler.FormatValue(dblVatValue1, "0.00"));
				psSummen.SetValue("Vat2Percent", ZallaFen.DataHandler.FormatValue(psVatValues.GetValue("VAT2"), "0.00"));
				psSummen.SetValue("Vat2Amount", ZallaFen.DataHandler.FormatValue(dblVatValue2, "0.00"));
				psSummen.SetValue("Vat3Percent", ZallaFen.DataHandler.FormatValue(psVatValues.GetValue("VAT3"), "0.00"));
				psSummen.SetValue("Vat3Amount", ZallaFen.DataHandler.FormatValue(dblVatValue3, "0.00"));
				psSummen.SetValue("VatNetAmount", ZallaFen.DataHandler.FormatValue(psVatValues.GetValue("VATNetValue1"), "0.00"));
				psSummen.SetValue("Vat2NetAmount", ZallaFen.DataHandler.FormatValue(psVatValues.GetValue("VATNetValue2"), "0.00"));
				psSummen.SetValue("Vat3NetAmount", ZallaFen.DataHandler.FormatValue(psVatValues.GetValue("VATNetValue3"), "0.00"));
				// Gross per rate is net plus VAT. Example: net 100.00 and VAT 19.00 give "119.00".
				psSummen.SetValue("VatGrossAmount", ZallaFen.DataHandler.FormatValue(ZallaFen.DataHandler.CDouble(psVatValues.GetValue("VATNetValue1")) + dblVatValue1, "0.00"));
				psSummen.SetValue("Vat2GrossAmount", ZallaFen.DataHandler.FormatValue(ZallaFen.DataHandler.CDouble(psVatValues.GetValue("VATNetValue2")) + dblVatValue2, "0.00"));
				psSummen.SetValue("Vat3GrossAmount", ZallaFen.DataHandler.FormatValue(ZallaFen.DataHandler.CDouble(psVatValues.GetValue("VATNetValue3")) + dblVatValue3, "0.00"));

				//convert to target currency
				float targetCurrencyRate = ZallaFen.DataHandler.CFloat(mclsDocs.CurrencyRate);
				// A document currency rate of 0 falls back to CurrencyDivisor from the settings.
				// Every key ending in 2 below holds an amount converted with this rate.
				if (targetCurrencyRate == 0)
					targetCurrencyRate = ZallaFen.DataHandler.CFloat(mclsAppSettings.IniValues.CurrencyDivisor);

				psSummen.SetValue("VatAmount2", ZallaFen.DataHandler.FormatValue(ZallaFen.Routines.ConvertCurrency(dblVatValue1, targetCurrencyRate), "0.00"));
				psSummen.SetValue("Vat2Amount2", ZallaFen.DataHandler.FormatValue(ZallaFen.Routines.ConvertCurrency(dblVatValue2, targetCurrencyRate), "0.00"));
				psSummen.SetValue("Vat3Amount2", ZallaFen.DataHandler.FormatValue(ZallaFen.Routines.ConvertCurrency(dblVatValue3, targetCurrencyRate), "0.00"));
				psSummen.SetValue("VatNetAmount2", ZallaFen.DataHandler.FormatValue(ZallaFen.Routines.ConvertCurrency(ZallaFen.DataHandler.CDouble(psVatValues.GetValue("VATNetValue1")), targetCurrencyRate), "0.00"));
				psSummen.SetValue("Vat2NetAmount2", ZallaFen.DataHandler.FormatValue(ZallaFen.Routines.ConvertCurrency(ZallaFen.DataHandler.CDouble(psVatValues.GetValue("VATNetValue2")), targetCurrencyRate), "0.00"));
				psSummen.SetValue("Vat3NetAmount2", ZallaFen.DataHandler.FormatValue(ZallaFen.Routines.ConvertCurrency(ZallaFen.DataHandler.CDouble(psVatValues.GetValue("VATNetValue3")), targetCurrencyRate), "0.00"));

				// Unlike the VAT fields above, these two converted sums are stored unformatted.
				psSummen.SetValue("SumInclRebatExclVat2", ZallaFen.Routines.ConvertCurrency(sumNetRebatted, targetCurrencyRate));
				psSummen.SetValue("SumExclVatExclRebat2", ZallaFen.Routines.ConvertCurrency(sumNet, targetCurrencyRate));

				//grossamount rounding
				sumNetRebatted = ZallaFen.Routines.RoundCommercial(sumNetRebatted, mclsAppSettings.IniValues.DocsDefaultDecimalPlaces) + ZallaFen.Routines.RoundCommercial(sumVat, mclsAppSettings.IniValues.DocsDefaultDecimalPlaces);

				// From here on, sumNetRebatted holds the gross total. Net and VAT are each rounded
				// to DocsDefaultDecimalPlaces, added, and rounded again to
				// RoundGrossAmountDecimals, either full/half or commercially. Example with 2
				// places: 100.004 and 19.006 give 100.00 + 19.01 = 119.01.
				if (mclsAppSettings.IniValues.RoundGrossAmountFullHalf)
				{
					sumNetRebatted = ZallaFen.Routines.RoundFullHalf(sumNetRebatted, mclsAppSettings.IniValues.RoundGrossAmountDecimals);
				}
				else
				{
					sumNetRebatted = ZallaFen.Routines.RoundCommercial(sumNetRebatted, mclsAppSettings.IniValues.RoundGrossAmountDecimals);
				}
				// The credit advice and the additional costs (Toll and StreetTaxes) are added to
				// the rounded gross and are not rounded again.
				double SumInclVatExclRebat2 = sumNetRebatted + sumCreditAdvice;
				double SumInclAdditionalCosts = sumNetRebatted + ZallaFen.DataHandler.CDouble(mclsDocs.Toll) + ZallaFen.DataHandler.CDouble(mclsDocs.StreetTaxes);

				psSummen.SetValue("SumInclVat", sumNetRebatted);
				psSummen.SetValue("SumInclRebatInclVat", sumNetRebatted);
				psSummen.SetValue("RebatAmountInclVat", sumRebatWithVat);
				// The rebate including VAT is subtracted here from the gross total.
				psSummen.SetValue("SumExclRebatInclVat", sumNetRebatted - sumRebatWithVat);
				psSummen.SetValue("SumInclCreditAdvicePos", SumInclVatExclRebat2);
				psSummen.SetValue("SumTollAndTax", SumInclAdditionalCosts);

				psSummen.SetValue("PaymentBonus", ZallaFen.DataHandler.CDouble(mclsDocs.PaymentBonus));
				// The payment bonus is negated and then added, so it lowers this total.
				psSummen.SetValue("SumInclPaymentBonus", sumNetRebatted + ZallaFen.DataHandler.NegateValue(ZallaFen.DataHandler.CDouble(mclsDocs.PaymentBonus)));


				// The discount amount is CalcRebat of the gross at the PaymentDiscount percent. An
				// invalid DocDate makes Convert.ToDateTime throw, which ends in the catch block
				// below.
				string strSummenText = Constants.ReplaceVarsPayment(mclsDocs.TermsOfPayment.ToString(), ZallaFen.DataHandler.CInt(mclsDocs.PaymentDays), ZallaFen.DataHandler.CInt(mclsDocs.PaymentDiscountDays), Convert.ToSingle(mclsDocs.PaymentDiscount), Convert.ToDateTime(mclsDocs.DocDate), ZallaFen.Routines.CalcRebat(sumNetRebatted, Convert.ToSingle(mclsDocs.PaymentDiscount)));
				psSummen.SetValue("TermsOfPayment", strSummenText);

				// sumRebat is reused for the second net sum. RebatAmount has already been stored
				// above, so it keeps the first value.
				sumRebat = ZallaFen.Routines.CalcRebat(sumNet2, fRebat);
				psSummen.SetValue("RebatAmount2", sumRebat);

				// The converted total including costs is rounded the same way as the gross, but it
				// is stored under SumInclRebatInclVat2.
				double dblSumInclAdditionalCosts2 = ZallaFen.Routines.ConvertCurrency(SumInclAdditionalCosts, targetCurrencyRate);
				if (mclsAppSettings.IniValues.RoundGrossAmountFullHalf)
				{
					dblSumInclAdditionalCosts2 = ZallaFen.Routines.RoundFullHalf(dblSumInclAdditionalCosts2, mclsAppSettings.IniValues.RoundGrossAmountDecimals);
				}
				else
				{
					dblSumInclAdditionalCosts2 = ZallaFen.Routines.RoundCommercial(dblSumInclAdditionalCosts2, mclsAppSettings.IniValues.RoundGrossAmountDecimals);
				}
				psSummen.SetValue("SumInclRebatInclVat2", dblSumInclAdditionalCosts2);

				// The fields are written to the server control and accepted into ctlX before the
				// checks run. The checks read ctlX.TextControl, so they must see the written and
				// formatted text.
				SDTextControlFunctions.FieldTextSetF(textControl, CParamString2TxParamString(psSummen), ctlX.DataFields);
				ctlX.AcceptFromServerControl();
				CheckDocumentSums(ctlX, mclsDocs, psVatValues, mclsAppSettings);
				CheckDocumentSums2(ctlX, mclsDocs, psVatValues, mclsAppSettings);


				#region PARTINVOICE
				// Part invoices are handled only for the Invoice document type.
				if (ZallaFen.DataHandler.CInt(mclsDocs.IdDocType) == (int)AppSettings.enuDocType.Invoice)
				{
					IList dataList = new System.Collections.ArrayList();
					Dictionary<int, List<TxControlDataField>> dictPosImages = null;
					DataTable dtPartInvoices = mclsDocs.PartInvoicesTable(mclsDocs.UseDistinctSums, ExHandler.enuExHandling.Silent);
					// When detail table 2000 is missing, the template is loaded, the
					// PartInvoiceSumFromPayments flag is stored and each part invoice row is
					// inserted at increasing line numbers.
					if (dtPartInvoices.Rows.Count > 0 && !ctlX.DetailTableExists(2000))
					{
						Dictionary<string, TxControlDataField> dictFooters = new Dictionary<string, TxControlDataField>();
						PartInvoiceLoadTemplate(ctlX, ref dictFooters, ref dictPosImages, mclsAppSettings);

						SetPartInvoiceSumFromPayments(ctlX, mclsDocs);

						//load lines into control
						int lineNo = 0;
						foreach (DataRow row in dtPartInvoices.Rows)
						{
							psSummen = ParamString.FromDataRow(row);
							ctlX.DetailRowInsert(lineNo, CParamString2TxParamString(psSummen), ZallaFen.Controls.IO.SDTextControl.enuExHandling.Silent, 2000, dictFooters, ref dataList, cleanTable: false, dictImages: dictPosImages);
							lineNo++;
						}
					}
					else if (dtPartInvoices.Rows.Count > 0 && dataList.Count == 0 && ctlX.DetailTableExists(2000))
					{
						// When table 2000 already exists, the rows are only collected into
						// dataList as strings and nothing is inserted.
						int lineNo = 0;
						foreach (DataRow row in dtPartInvoices.Rows)
						{
							psSummen = ParamString.FromDataRow(row);
							dataList.Add(psSummen.String);
							lineNo++;
						}
					}

					// The part-invoice display receives the rounded gross total computed above.
					DisplayPartInvoiceDatas(ctlX, mclsDocs, dataList, sumNetRebatted, psVatValues, mclsAppSettings);
				}
				#endregion
			}
			catch (Exception ex)
			{
				// Errors are shown to the user rather than propagated to the caller.
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Sets VariableTextField from the Lettering of the constant with Nr 1 in group DOCSDETFLD,
		/// after its variables are filled from posDatas. If that constant is missing, the field is
		/// set to an empty string.
		/// </summary>
		public static void AddSpecialFields2ParamString(ref ParamString posDatas, DataTable dtConstants)
		{
			//This Function puts variable data in the textfield
			DataRow[] dr = dtConstants.Select("Nr=1 AND Grouping='DOCSDETFLD'");
			if (dr.Length > 0) // TEXT
			{
				posDatas.SetValue("VariableTextField", Constants.ReplaceVarsPositionField(dr[0]["Lettering"].ToString(), posDatas));
			}
			else
			{
				posDatas.SetValue("VariableTextField", "");
			}

			int idSurcharge = ZallaFen.DataHandler.CInt(posDatas.GetValue("IdSurcharge"));
			// A positive IdSurcharge looks up the ARTSURCHARGE constant with that number. If none
			// is found, AdditionalCostsFormula is left as it was.
			if (idSurcharge > 0)
			{
				dr = dtConstants.Select("Nr=" + idSurcharge.ToString() + " AND Grouping='ARTSURCHARGE'");
				if (dr.Length > 0) // TEXT
				{
					posDatas.SetValue("AdditionalCostsFormula", dr[0]["Lettering"]);
				}
			}
		}
		/// <summary>
		/// Copies onto the document whether the control holds a payment-based part-invoice sum
		/// field. It writes only when the flag differs from what GetPartInvoiceSumFromPayments
		/// finds.
		/// </summary>
		public static void SetPartInvoiceSumFromPayments(object textControl, DocsMerchandise clsDocs)
		{
			try
			{
				bool sumFromPayments = GetPartInvoiceSumFromPayments(textControl);
				if (ZallaFen.DataHandler.CBoolean(clsDocs.PartInvoiceSumFromPayments) != sumFromPayments)
				{
					switch (clsDocs.EditMode)
					{
						// A document not in edit mode is opened, set and saved at once.
						case ZallaFen.TableHandler.enuEditModes.None:
							clsDocs.Edit();
							clsDocs.PartInvoiceSumFromPayments = sumFromPayments;
							clsDocs.Update();
							break;
						// In Add or Update mode only the value is set, and saving is left to the
						// pending edit. Any other mode changes nothing.
						case ZallaFen.TableHandler.enuEditModes.Add:
						case ZallaFen.TableHandler.enuEditModes.Update:
							clsDocs.PartInvoiceSumFromPayments = sumFromPayments;
							break;
					}
				}

			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		/// <summary>
		/// Returns true when either field 381 or field 382 exists in the control. textControl must
		/// be one of the three handled types; for any other type textFields stays null.
		/// </summary>
		public static bool GetPartInvoiceSumFromPayments(object textControl)
		{
			bool sumFromPayments = false;
			TextFieldCollection textFields = null;
			switch (SDTextControlFunctions.CheckType(textControl))
			{
				case SDTextControlFunctions.ControlType.TextControl:
					textFields = ((TextControl)textControl).TextFields;
					break;
				case SDTextControlFunctions.ControlType.ServerTextControl:
					textFields = ((ServerTextControl)textControl).TextFields;
					break;
				case SDTextControlFunctions.ControlType.SDTextControl:
					textFields = ((SDTextControl)textControl).TextControl.TextFields;
					break;
			}

			if (textFields.GetItem(382) != null)
			{
				sumFromPayments = true;
			}
			else if (textFields.GetItem(381) != null)
			{
				sumFromPayments = true;
			}
			return sumFromPayments;
		}


		/// <summary>
		/// Returns the net (field 200, with its rebate added) or the gross (field 220). For an
		/// invoice with part invoices, the result is replaced by the matching part-invoice field
		/// when that field exists. A missing field 200 or 220, or any exception, gives 0.
		/// </summary>
		public static double GetSumFromTextControl(object textControl, DocsMerchandise mclsDocs, bool bIsNetSum)
		{
			try
			{
				//returns netto sum or gross sum from two gross sums in control
				double result = 0;
				TextFieldCollection textFields = null;
				SDTextControlFunctions.ControlType controlType = SDTextControlFunctions.CheckType(textControl);
				switch (controlType)
				{
					case SDTextControlFunctions.ControlType.TextControl:
						textFields = ((TextControl)textControl).TextFields;
						break;
					case SDTextControlFunctions.ControlType.ServerTextControl:
						textFields = ((ServerTextControl)textControl).TextFields;
						break;
					case SDTextControlFunctions.ControlType.SDTextControl:
						textFields = ((SDTextControl)textControl).TextControl.TextFields;
						break;
				}

				//get sums after rebat from control
				float fRebat = Convert.ToSingle(mclsDocs.AdditionalRebat);
				TextField tf = null;
				if (bIsNetSum)
				{
					tf = textFields.GetItem(200);
				}
				else
				{
					tf = textFields.GetItem(220);
				}
				if (tf == null) return 0;

				result = ZallaFen.DataHandler.CDouble(tf.Text.Trim());
				if (bIsNetSum)
				{
					double dblSumRebat = ZallaFen.Routines.CalcRebat(result, fRebat);
					result += dblSumRebat;
				}

				//evaluate Positionsumme if part invoice
				if (ZallaFen.DataHandler.CInt(mclsDocs.IdDocType) == (int)AppSettings.enuDocType.Invoice && mclsDocs.NoOfPartInvoices.CInt() > 0)
				{
					tf = null;
					// The part-invoice flag picks the payment-based fields 381/382; otherwise
					// fields 300/320 are read.
					if (ZallaFen.DataHandler.CBoolean(mclsDocs.PartInvoiceSumFromPayments))
					{
						if (bIsNetSum)
						{
							tf = textFields.GetItem(381);
						}
						else
						{
							tf = textFields.GetItem(382);
						}
					}
					else if (bIsNetSum)
					{
						tf = textFields.GetItem(300);
					}
					else
					{
						tf = textFields.GetItem(320);
					}
					// If the chosen part-invoice field is absent, the document sum read above is
					// returned unchanged.
					if (tf != null)
					{
						result = ZallaFen.DataHandler.CDouble(tf.Text.Trim());
					}
				}
				return result;
			}
			catch
			{
				return 0;
			}
		}
		#endregion

		#region GRID

		/// <summary>
		/// Falls back to Int32 when the table is null or has no such column.
		/// </summary>
		public static Type GetColumnDBTypeFromQuery(DataTable dtRecords, string Fieldname)
		{
			Type columnType = System.Type.GetType("System.Int32");
			if (dtRecords != null && dtRecords.Columns.Contains(Fieldname))
			{
				columnType = dtRecords.Columns[Fieldname].DataType;
			}
			return columnType;
		}
		/// <summary>
		/// Returns DBType for Attachmentcolumn
		/// </summary>
		public static Type GetAttachmentDBTypeFromQuery(DataTable dtRecords)
		{
			return GetColumnDBTypeFromQuery(dtRecords, "AttachmentCount");
		}
		/// <summary>
		/// Finds the repository item named "rep_" plus the field name and sets its checked and
		/// unchecked values to 1 and 0 in the column's integer type. The item must be a
		/// RepositoryItemCheckEdit. Only a source whose type name is exactly DataTable is handled.
		/// Other column types leave the item unchanged, and only the first matching item is
		/// processed.
		/// </summary>
		public static void CheckColumnDBType(GridControl ctlX, string Fieldname)
		{
			if (ctlX.DataSource != null && ctlX.DataSource.GetType().Name == "DataTable")
			{
				DataTable dtRecords = (DataTable)ctlX.DataSource;
				for (int i = 0; i < ctlX.RepositoryItems.Count; i++)
				{
					if (ctlX.RepositoryItems[i].Name == "rep_" + Fieldname)
					{
						Type columnType = AppRoutines.GetColumnDBTypeFromQuery(dtRecords, Fieldname);
						RepositoryItemCheckEdit repItem = (RepositoryItemCheckEdit)ctlX.RepositoryItems[i];
						switch (columnType.Name)
						{
							case "Int32":
								repItem.ValueUnchecked = 0;
								repItem.ValueChecked = 1;
								break;
							case "Int64":
								repItem.ValueUnchecked = (Int64)0;
								repItem.ValueChecked = (Int64)1;
								break;
							case "UInt32":
								repItem.ValueUnchecked = (UInt32)0;
								repItem.ValueChecked = (UInt32)1;
								break;
							case "UInt64":
								repItem.ValueUnchecked = (UInt64)0;
								repItem.ValueChecked = (UInt64)1;
								break;
						}
						return;
					}
				}
			}
		}
		public static void CheckAttachmentDBType(GridControl ctlX)
		{
			CheckColumnDBType(ctlX, "AttachmentCount");
		}

		/// <summary>
		/// Collects the default view's format conditions whose column matches Fieldname. The view
		/// is chosen by exact type name, so any other view type returns an empty list.
		/// </summary>
		public static List<StyleFormatCondition> GetStyleFormatFromGrid(GridControl ctlX, string Fieldname)
		{
			List<StyleFormatCondition> result = new List<StyleFormatCondition>();
			switch (ctlX.DefaultView.GetType().Name)
			{
				case "AdvBandedGridView":
				case "SDAdvBandedGridView":
					DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView xtraGridAdvBand = (DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView)ctlX.DefaultView;
					for (int i = 0; i < xtraGridAdvBand.FormatConditions.Count; i++)
					{
						if (xtraGridAdvBand.FormatConditions[i].Column.FieldName == Fieldname)
						{
							result.Add(xtraGridAdvBand.FormatConditions[i]);
						}
					}
					break;
				case "BandedGridView":
					DevExpress.XtraGrid.Views.BandedGrid.BandedGridView xtraBandGrd = (DevExpress.XtraGrid.Views.BandedGrid.BandedGridView)ctlX.DefaultView;
					for (int i = 0; i < xtraBandGrd.FormatConditions.Count; i++)
					{
						if (xtraBandGrd.FormatConditions[i].Column.FieldName == Fieldname)
						{
							result.Add(xtraBandGrd.FormatConditions[i]);
						}
					}
					break;
				case "GridView":
					DevExpress.XtraGrid.Views.Grid.GridView xtraGrid = (DevExpress.XtraGrid.Views.Grid.GridView)ctlX.DefaultView;
					for (int i = 0; i < xtraGrid.FormatConditions.Count; i++)
					{
						if (xtraGrid.FormatConditions[i].Column.FieldName == Fieldname)
						{
							result.Add(xtraGrid.FormatConditions[i]);
						}
					}
					break;
			}
			return result;
		}
		/// <summary>
		/// Sets Value1 of each matching condition to Value, converted to the column's type, so the
		/// comparison in the grid uses the same type as the data. Boolean columns go through
		/// CBoolean; other types leave Value1 unchanged.
		/// </summary>
		public static void CheckStyleFormatCondition(GridControl ctlX, string Fieldname, int Value)
		{
			List<StyleFormatCondition> conditions = GetStyleFormatFromGrid(ctlX, Fieldname);
			if (conditions.Count > 0 && ctlX.DataSource != null && ctlX.DataSource.GetType().Name == "DataTable")
			{
				DataTable dtRecords = (DataTable)ctlX.DataSource;
				if (dtRecords.Columns.Contains(Fieldname))
				{
					Type columnType = AppRoutines.GetColumnDBTypeFromQuery(dtRecords, Fieldname);
					for (int i = 0; i < conditions.Count; i++)
					{
						switch (columnType.Name)
						{
							case "Int32":
								conditions[i].Value1 = Value;
								break;
							case "Int64":
								conditions[i].Value1 = (Int64)Value;
								break;
							case "UInt32":
								conditions[i].Value1 = (UInt32)Value;
								break;
							case "UInt64":
								conditions[i].Value1 = (UInt64)Value;
								break;
							case "Boolean":
								conditions[i].Value1 = ZallaFen.DataHandler.CBoolean(Value);
								break;
						}
					}
				}
			}
		}

		#endregion

		/// <summary>
		/// Reads the net (200), the sum after rebate (220) and the helper fields 211, 213 and 215
		/// back from the control. It then tries three single-cent corrections in turn: sum after
		/// rebate against net plus helpers, net against the compare value, and helpers against the
		/// VAT total. Most successful corrections write one field and return.
		/// </summary>
		public static void CheckDocumentSums(ZallaFen.Controls.IO.SDTextControl ctlX, DocsMerchandise clsDocs, ParamString psVatValues, AppSettings mclsAppSettings)
		{
			//check sum after applying textcontrol formatting
			//check sum against with doc/dig table and corrects if possible
			try
			{
				if (ctlX != null)
				{
					double sumNet = 0;
					double sumNetRebatted = 0;
					double sumFromTheDigits = 0;
					double sumNetHelper = 0;
					double sumNoVatHelper = 0;
					double sumReverseVatHelper = 0;
					double compareGross = 0;
					double compareNet = 0;

					// VATValue1 may already have been replaced by DisplaySums before this point.
					double sumGross = ZallaFen.DataHandler.CDouble(psVatValues.GetValue("VATInclValue1")) + ZallaFen.DataHandler.CDouble(psVatValues.GetValue("VATInclValue2")) + ZallaFen.DataHandler.CDouble(psVatValues.GetValue("VATInclValue3")); //SumInclVat
					double sumVat = ZallaFen.DataHandler.CDouble(psVatValues.GetValue("VATValue1")) + ZallaFen.DataHandler.CDouble(psVatValues.GetValue("VATValue2")) + ZallaFen.DataHandler.CDouble(psVatValues.GetValue("VATValue3")); //SumVat

					bool forceCorrectUpdate = false;

					TextFieldCollection textFields = ctlX.TextControl.TextFields;
					TextField tf;
					tf = textFields.GetItem(200);

					// Without field 200 or 220 there is nothing to check.
					if (tf == null) return;
					sumNet = ZallaFen.DataHandler.CDouble(tf.Text.Trim());

					//get sum after rebat from control
					tf = textFields.GetItem(220);
					if (tf == null) return;
					sumNetRebatted = ZallaFen.DataHandler.CDouble(tf.Text.Trim());

					// The helper fields are optional; a missing one counts as 0 in
					// sumFromTheDigits.
					tf = textFields.GetItem(211);
					if (tf != null)
					{
						sumNetHelper = ZallaFen.DataHandler.CDouble(tf.Text.Trim());
						sumFromTheDigits += sumNetHelper;
					}

					tf = textFields.GetItem(213);
					if (tf != null)
					{
						sumNoVatHelper = ZallaFen.DataHandler.CDouble(tf.Text.Trim());
						sumFromTheDigits += sumNoVatHelper;
					}

					tf = textFields.GetItem(215);
					if (tf != null)
					{
						sumReverseVatHelper = ZallaFen.DataHandler.CDouble(tf.Text.Trim());
						sumFromTheDigits += sumReverseVatHelper;
					}

					// A document that cannot be updated is compared with its stored sums (index 0
					// net, index 1 gross). An updateable one is compared with the control's own
					// values, and forceCorrectUpdate makes the first and third steps run anyway.
					if (!clsDocs.IsUpdateable)
					{
						double[] sums = clsDocs.Sums(2);
						compareGross = sums[1];
						compareNet = sums[0];
					}
					else
					{
						//check later sum vs docsmerchandise sum
						compareGross = sumNetRebatted;
						compareNet = sumNet;
						forceCorrectUpdate = true;
					}

					#region correct sumGross vs sumNet incl vat
					// Example: net 100.00 plus helpers 19.01 against field 220 showing 119.00.
					// Adding one cent makes 119.01 match, so field 220 is rewritten and the check
					// ends.
					if ((compareGross != sumNetRebatted) || forceCorrectUpdate)
					{
						if (sumNet + sumFromTheDigits > sumNetRebatted && sumGross != sumNetRebatted)
						{
							sumNetRebatted = sumNetRebatted + 0.01;
							if (Math.Round((sumNet + sumFromTheDigits), 2) == Math.Round(sumNetRebatted, 2))
							{
								ctlX.FieldTextSetF(220, sumNetRebatted);
								return;
							}
						}

						if (sumNet + sumFromTheDigits < sumNetRebatted)
						{
							sumNetRebatted = sumNetRebatted - 0.01;
							if (Math.Round((sumNet + sumFromTheDigits), 2) == Math.Round(sumNetRebatted, 2))
							{
								ctlX.FieldTextSetF(220, sumNetRebatted);
								return;
							}
							else
							{
								// A failed downward nudge restores the value so the later steps
								// compare the original field 220.
								sumNetRebatted = sumNetRebatted + 0.01; //just back
							}
						}
					}
					#endregion

					#region correct sumnet vs sumnetrebatted
					// A one-cent net difference is absorbed by the first helper field above 0.01
					// (211, then 213, else 215), not by field 200. Example: compare 100.01 and
					// field 100.00 raise helper 211 by 0.01.
					if (compareNet != sumNet)
					{
						if (compareNet > sumNet)
						{
							sumNet = sumNet + 0.01;
							if (Math.Round(compareNet, 2) == Math.Round(sumNet, 2))
							{
								if (sumNetHelper > 0.01)
								{
									ctlX.FieldTextSetF(211, sumNetHelper = sumNetHelper + 0.01);
								}
								else if (sumNoVatHelper > 0.01)
								{
									ctlX.FieldTextSetF(213, sumNoVatHelper = sumNoVatHelper + 0.01);
								}
								else
								{
									ctlX.FieldTextSetF(215, sumReverseVatHelper = sumReverseVatHelper + 0.01);
								}
								return;
							}
						}

						if (compareNet < sumNet)
						{
							sumNet = sumNet - 0.01;
							if (Math.Round(compareNet, 2) == Math.Round(sumNet, 2))
							{
								if (sumNetHelper > 0.01)
								{
									ctlX.FieldTextSetF(211, sumNetHelper = sumNetHelper - 0.01);
								}
								else if (sumNoVatHelper > 0.01)
								{
									ctlX.FieldTextSetF(213, sumNoVatHelper = sumNoVatHelper - 0.01);
								}
								else
								{
									ctlX.FieldTextSetF(215, sumReverseVatHelper = sumReverseVatHelper - 0.01);
								}
							}
							// In the downward case this return runs whether or not a field was
							// changed, so the VAT step is skipped.
							return;
						}
					}
					#endregion

					#region correct sumFromTheDigits (VATValue) vs targetSum
					// When the helpers exceed field 220 minus the net, one cent is removed from
					// the first helper field above 0.01 if that makes net plus helpers equal field
					// 220.
					if ((sumFromTheDigits != sumVat || forceCorrectUpdate) && sumNet + sumFromTheDigits > sumNetRebatted)
					{
						sumFromTheDigits = sumFromTheDigits - 0.01;
						if (Math.Round((sumNet + sumFromTheDigits), 2) == Math.Round(sumNetRebatted, 2))
						{
							if (sumNetHelper > 0.01)
							{
								ctlX.FieldTextSetF(211, sumNetHelper = sumNetHelper - 0.01);
							}
							else if (sumNoVatHelper > 0.01)
							{
								ctlX.FieldTextSetF(213, sumNoVatHelper = sumNoVatHelper - 0.01);
							}
							else
							{
								ctlX.FieldTextSetF(215, sumReverseVatHelper = sumReverseVatHelper - 0.01);
							}
						}
					}
					#endregion
				}
			}
			catch (Exception ex)
			{
				// Errors are passed to HandleException in accessibility mode and are not rethrown.
				mclsAppSettings.ExHandler.HandleException(ex, ExHandler.enuExHandling.AccessibilityMode);
			}
		}
	}
}
