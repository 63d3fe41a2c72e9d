/*
 * Keeps a calculation document's position table (mdtblPos) in step with the document object
 * mclsDocs, where "T" rows are sums and "A" rows are articles, nested by Indent levels 1 to 6.
 * PosReCalc works out quantities top-down, then prices bottom-up, rolling each level's child sums
 * into the "T" row above them. PosReNumber runs that calculation and then writes line numbers and
 * hierarchical position numbers. RecordDisplay copies the document's detail lines into the table
 * and recalculates. The record routines (add, copy, delete, convert, book out) reload the record
 * when mclsDocs.IsNothing is set, and most stop unless ChangesUpdated succeeds first.
 */
using System;
using System.Windows.Forms;
using System.Data;

using DevExpress.XtraEditors;

using ZallaFen;
using SDHelpers;

namespace ZenlaVik
{
	/// <summary>
	/// Formular zur Darstellung der Kalkulation
	/// </summary>
	public partial class frmCalc : DevExpress.XtraEditors.XtraForm
	{
		#region Private Routines

		/// <summary>
		/// Die Nummerierung der Positionen wird angepasst
		/// </summary>
		private void PosSwitch(int row)
		{
			try
			{
				// Positions are only changed while the document is updateable; otherwise the call
				// does nothing.
				if (!mclsDocs.IsUpdateable) return;
				int row1;
				// A row of -1 means the grid's current row. A negative result, such as when no row
				// is current, ends the call.
				if (row == -1) row1 = CurrentRowIndex;
				else row1 = row;
				if (row1 < 0) return;
				string sPosType = mdtblPos.Rows[row1]["PosType"].ToString();
				// Only "T" and "A" rows are toggled into each other; any other position type is
				// left alone and nothing is renumbered.
				if (sPosType == "T" || sPosType == "A")
				{
					if (sPosType == "T") mdtblPos.Rows[row1]["PosType"] = "A";
					else mdtblPos.Rows[row1]["PosType"] = "T";
					// Renumbering also recalculates. If the toggle makes an "A" row that has sub
					// items, PosReCalc fails and the totals are cleared.
					PosReNumber();
				}
			}
			catch (Exception e) { mclsAppSettings.ExHandler.ShowException(e); }
		}

		/// <summary>
		/// Die Kalkulation der Positionen wird berechnet
		/// </summary>
		/// <returns>true = machte funktion OK, fals = hat ein problem gehabt funktion</returns>
		private bool PosReCalc(ExHandler.enuExHandling iOnEx)
		{
			try
			{

				// The previous indent starts at 0, so the check below forces the first "T"/"A" row
				// to have indent 1.
				int iRowIndent = 0;
				int iPreviousRowIndent = 0;
				// Slot k holds the single quantity of the nearest row above at indent k+1. Slots
				// at the current level and deeper are reset to 1 before each row is used.
				float[] fQuantities = new float[6];

			#region Single und Total Quantities berechnen
				for (int i = 0; i < mdtblPos.Rows.Count; i++)
				{
					string sPosType = mdtblPos.Rows[i]["PosType"].ToString();
					if (sPosType == "T" || sPosType == "A")
					{
						iRowIndent = Convert.ToInt32(mdtblPos.Rows[i]["Indent"]);
						// The level text is a run of dots from Fill with count indent-1, followed
						// by the indent number.
						string sIndentAsString = StringUtilities.Fill("", iRowIndent - 1, '.') + iRowIndent.ToString();
						mdtblPos.Rows[i]["IndentAsString"] = sIndentAsString;

						// Check range and dependencies
						if (iRowIndent < 1 || iRowIndent > 6) mclsAppSettings.ExHandler.ThrowException(ExHandler.enuMsgNoPs.ValueRange, i + 1);
						// Indent may rise by at most one level from row to row, so a jump from 1
						// to 3 throws ValueRange with the 1-based row number. The check just above
						// limits indent to 1..6.
						if (iRowIndent > iPreviousRowIndent + 1) mclsAppSettings.ExHandler.ThrowException(ExHandler.enuMsgNoPs.ValueRange, i + 1);
					
						// Article rows must be leaves. HasSubItems only compares the indent of the
						// very next row.
						if (sPosType == "A" && HasSubItems(i)) mclsAppSettings.ExHandler.ThrowException(ExHandler.enuMsgNoPs.PosHasSubItems, i + 1);

						// Mengen ermitteln
						for (int ii = (iRowIndent - 1); ii < fQuantities.Length; ii++) fQuantities[ii] = 1;
						// The single quantity is Pieces times Quantity of this row alone.
						float fSingleQuantity = DataHandler.CFloat(mdtblPos.Rows[i]["Pieces"]) * DataHandler.CFloat(mdtblPos.Rows[i]["Quantity"]);
						mdtblPos.Rows[i]["SingleQuantity"] = fSingleQuantity;
						fQuantities[iRowIndent - 1] = fSingleQuantity;
						float fTotalQuantity = 1.0F;
						// The total quantity is the product of all six slots. Example: an indent-1
						// row with single quantity 2 and a child at indent 2 with single quantity
						// 3 gives slots [2,3,1,1,1,1], so the child's TotalQuantity is 6.
						for (int ii = 0; ii < fQuantities.Length; ii++) fTotalQuantity = fTotalQuantity * fQuantities[ii];
						mdtblPos.Rows[i]["TotalQuantity"] = fTotalQuantity;
						fQuantities[iRowIndent - 1] = fSingleQuantity;

						iPreviousRowIndent = iRowIndent;
					}
				}
				#endregion

			#region Neue Preise/Zuschläge/Einbehalte etc. berechnen - von unten nach oben

				// Per-level accumulators. Index k collects the sums of rows at indent k+1, and a
				// "T" row at indent k reads index k. Values added to index 0 are not read by any
				// row.
				double[] dPurchasePriceArticle = new double[6];
				double[] dPurchasePriceSalary = new double[6];
				double[] dPurchasePriceMisc = new double[6];
				double[] dSalesPriceArticle = new double[6];
				double[] dSalesPriceSalary = new double[6];
				double[] dSalesPriceMisc = new double[6];
				float[] fMinutes = new float[6];
				double[] dSurcharge = new double[6];
				// All levels start at zero before the bottom-up pass.
				for (int ii = 0; ii < 6; ii++)
				{
					dPurchasePriceArticle[ii] = 0.0;
					dPurchasePriceSalary[ii] = 0.0;
					dPurchasePriceMisc[ii] = 0.0;
					dSalesPriceArticle[ii] = 0.0;
					dSalesPriceSalary[ii] = 0.0;
					dSalesPriceMisc[ii] = 0.0;
					fMinutes[ii] = 0.0F;
					dSurcharge[ii] = 0.0;
				}

				// Second pass runs from the last row to the first, so every child has been added
				// to its level before its parent "T" row is reached.
				for (int i = mdtblPos.Rows.Count - 1; i >= 0; i--)
				{
					string sPosType = mdtblPos.Rows[i]["PosType"].ToString();
					float fTotalQuantity = 0;
					float fMinute = 0;
					if (sPosType == "T" || sPosType == "A")
					{
						iRowIndent = Convert.ToInt32(mdtblPos.Rows[i]["Indent"]);
						fTotalQuantity = DataHandler.CFloat(mdtblPos.Rows[i]["TotalQuantity"]);

						// Article rows compute their own prices from per-unit values times
						// TotalQuantity.
						if (sPosType == "A")
						{
							// Ermittlung Einkaufspreise und Gesamteinkaufspreis
							double dPricePiece = Routines.CalcLinePrice(fTotalQuantity,
								DataHandler.CDouble(mdtblPos.Rows[i]["PiecePrice"]), 0, 0,
								(uint)DataHandler.CInt(mdtblPos.Rows[i]["PriceUnit"]));
							// Minutes are TotalQuantity times per-unit Minutes, and the salary is
							// minutes times the hourly rate / 60. Example: 6 units at 10 minutes
							// give 60 minutes, which at 30 per hour gives 30.
							fMinute = 
								(float)((fTotalQuantity) * 
								DataHandler.CFloat(mdtblPos.Rows[i]["Minutes"]));
							double dPriceSalary = 
								(double)(fMinute *	((DataHandler.CDouble(mdtblPos.Rows[i]["SalaryPerHour"])) /60));
							// Miscellaneous cost goes through CalcLinePrice with a fixed price
							// unit of 1, while the article price uses the row's PriceUnit.
							double dPriceMisc = Routines.CalcLinePrice(fTotalQuantity,
								DataHandler.CDouble(mdtblPos.Rows[i]["PurchasePriceMisc"]), 0, 0,
								1);
							mdtblPos.Rows[i]["TotalPurchasePrice"] = dPricePiece + dPriceSalary + dPriceMisc;

							// Only articles below level 1 feed a parent's accumulators. An
							// indent-1 article has no parent row.
							if (iRowIndent > 1)
							{
								dPurchasePriceArticle[iRowIndent - 1] += dPricePiece;
								fMinutes[iRowIndent - 1] += fMinute;
								dPurchasePriceSalary[iRowIndent - 1] += dPriceSalary;
								dPurchasePriceMisc[iRowIndent - 1] += dPriceMisc;
							}

							// Ermittlung Verkaufspreise und Gesamtverkaufspreis
							dPricePiece = Routines.CalcLinePrice(fTotalQuantity,
								DataHandler.CDouble(mdtblPos.Rows[i]["SalesPriceArticle"]), 0, 0,
								(uint)DataHandler.CInt(mdtblPos.Rows[i]["PriceUnit"]));
							// The sales salary reuses the same minutes but uses the
							// SalesPriceSalary rate.
							dPriceSalary = (double)(fMinute *	((DataHandler.CDouble(mdtblPos.Rows[i]["SalesPriceSalary"])) /60));
							dPriceMisc = Routines.CalcLinePrice(fTotalQuantity,
								DataHandler.CDouble(mdtblPos.Rows[i]["SalesPriceMisc"]), 0, 0,
								1);
							mdtblPos.Rows[i]["TotalSalesPrice"] = dPricePiece + dPriceSalary + dPriceMisc;

							// Zuschläge / Einbehalte / Mehrkosten / Aufschlag
							double dTotalSurcharge = DataHandler.CDouble(mdtblPos.Rows[i]["Surcharge"]) *
								fTotalQuantity;
							// The surcharge is a per-unit value scaled by TotalQuantity, the same
							// way as the prices.
							mdtblPos.Rows[i]["TotalSurcharge"] = dTotalSurcharge;

							// Sales prices and surcharges are collected the same way as the
							// purchase sums, only for rows below level 1.
							if (iRowIndent > 1)
							{
								dSalesPriceArticle[iRowIndent - 1] += dPricePiece;
								dSalesPriceSalary[iRowIndent - 1] += dPriceSalary;
								dSalesPriceMisc[iRowIndent - 1] += dPriceMisc;
								dSurcharge[iRowIndent - 1] += dTotalSurcharge;
							}
						}
						else
						{
							// Summieren
							if (iRowIndent >= 6)
							{
								// A "T" row at level 6 cannot have children, and index 6 lies
								// outside the six-element arrays, so its totals are simply zeroed.
								mdtblPos.Rows[i]["TotalPurchasePrice"] = 0;
								mdtblPos.Rows[i]["TotalSalesPrice"] = 0;
								mdtblPos.Rows[i]["TotalSurcharge"] = 0;
							}
							else
							{
								// Neuberechnung Kosten / Summe
								if (fTotalQuantity == 0)
								{
									// With a total quantity of zero the per-unit values can't be
									// derived by division, so they are zeroed. The totals below
									// are still written from the child sums.
									mdtblPos.Rows[i]["PiecePrice"] = 0;
									mdtblPos.Rows[i]["SalaryPerHour"] = 0;
									mdtblPos.Rows[i]["PurchasePriceMisc"] = 0;
									mdtblPos.Rows[i]["SalesPriceArticle"] = 0;
									mdtblPos.Rows[i]["SalesPriceSalary"] = 0;
									mdtblPos.Rows[i]["SalesPriceMisc"] = 0;
									mdtblPos.Rows[i]["Minutes"] = 0;
									mdtblPos.Rows[i]["Surcharge"] = 0;
								}
								else
								{
									// The children's summed minutes give the per-unit value here. It is
									// used to turn the children's salary sum back into a rate.
									fMinute = fMinutes[iRowIndent] / fTotalQuantity;

									// Einkauf
									mdtblPos.Rows[i]["PiecePrice"] =
										dPurchasePriceArticle[iRowIndent] / fTotalQuantity;
									// The hourly rate is rebuilt from the children's salary sum.
									// Example: children with 120 minutes and salary 60 under a
									// total quantity of 2 give fMinute 60, and SalaryPerHour =
									// 60*60/(60*2) = 30.
									if (fMinute == 0) mdtblPos.Rows[i]["SalaryPerHour"] = 0;
									else
										mdtblPos.Rows[i]["SalaryPerHour"] =	(60	* dPurchasePriceSalary[iRowIndent]) /
											(fMinute * fTotalQuantity);
									// The other per-unit values are the child sums divided by the
									// total quantity, e.g. a children's article sum of 50 over
									// quantity 2 gives a PiecePrice of 25.
									mdtblPos.Rows[i]["PurchasePriceMisc"] =
										dPurchasePriceMisc[iRowIndent] / fTotalQuantity;

									// Verkauf
									mdtblPos.Rows[i]["SalesPriceArticle"] =
										dSalesPriceArticle[iRowIndent] / fTotalQuantity;
									// The sales hourly rate uses the same rebuild as the purchase
									// rate, with zero minutes giving a rate of 0.
									if (fMinute == 0) mdtblPos.Rows[i]["SalesPriceSalary"] = 0;
									else
										mdtblPos.Rows[i]["SalesPriceSalary"] =	(60 * dSalesPriceSalary[iRowIndent]) / (fMinute * fTotalQuantity);
									mdtblPos.Rows[i]["SalesPriceMisc"] = dSalesPriceMisc[iRowIndent] / fTotalQuantity;

									// Zuschläge / Einbehalte / Mehrkosten / Aufschlag
									mdtblPos.Rows[i]["Minutes"] = fMinutes[iRowIndent] / fTotalQuantity;
									// The per-unit surcharge is the child surcharge sum divided by
									// the total quantity.
									mdtblPos.Rows[i]["Surcharge"] = dSurcharge[iRowIndent] / fTotalQuantity;
								}
								// Gesamtpreis berechnen
								mdtblPos.Rows[i]["TotalPurchasePrice"] = dPurchasePriceArticle[iRowIndent] +
									dPurchasePriceSalary[iRowIndent] +
									dPurchasePriceMisc[iRowIndent];
								// The group's totals are the plain child sums, not per-unit value
								// times quantity.
								mdtblPos.Rows[i]["TotalSalesPrice"] = dSalesPriceArticle[iRowIndent] +
									dSalesPriceSalary[iRowIndent] +
									dSalesPriceMisc[iRowIndent];
								// The total surcharge is the child surcharge sum as it stands.
								mdtblPos.Rows[i]["TotalSurcharge"] = dSurcharge[iRowIndent];

								// This level's sums are added one level up, so the next "T" row
								// above includes this whole subtree.
								dPurchasePriceArticle[iRowIndent - 1] += dPurchasePriceArticle[iRowIndent];
								dPurchasePriceSalary[iRowIndent - 1] += dPurchasePriceSalary[iRowIndent];
								dPurchasePriceMisc[iRowIndent - 1] += dPurchasePriceMisc[iRowIndent];
								dSalesPriceArticle[iRowIndent - 1] += dSalesPriceArticle[iRowIndent];
								dSalesPriceSalary[iRowIndent - 1] += dSalesPriceSalary[iRowIndent];
								dSalesPriceMisc[iRowIndent - 1] += dSalesPriceMisc[iRowIndent];
								fMinutes[iRowIndent - 1] += fMinutes[iRowIndent];
								dSurcharge[iRowIndent - 1] += dSurcharge[iRowIndent];

								// Array auf Null zurücksetzen
								dPurchasePriceArticle[iRowIndent] = 0.0;
								// The level is cleared so a later sibling group at the same depth
								// does not inherit these sums.
								dPurchasePriceSalary[iRowIndent] = 0.0;
								dPurchasePriceMisc[iRowIndent] = 0.0;
								dSalesPriceArticle[iRowIndent] = 0.0;
								dSalesPriceSalary[iRowIndent] = 0.0;
								dSalesPriceMisc[iRowIndent] = 0.0;
								fMinutes[iRowIndent] = 0.0F;
								dSurcharge[iRowIndent] = 0.0;
							}
						}
					}
				}
				#endregion
				// Returns true after both passes. Any thrown exception, including the range and
				// sub-item checks, is handled according to iOnEx and gives false.
				return true;
			}
			catch (Exception e) { mclsAppSettings.ExHandler.HandleException(e, iOnEx); return false; }
		}

		/// <summary>
		/// Das Positionstabelle wird umnummeriert
		/// </summary>
		private void PosReNumber()
		{
			try
			{
				// bRecalc is true when the calculation failed; it is used below to blank the
				// totals.
				bool bRecalc = !PosReCalc(0);
				// Counters per level for building the position numbers.
				int[] iRowIndents = new int[6];
				for (int i = 0; i < iRowIndents.Length; i++) iRowIndents[i] = 0;
				int intRemember;
				for (int iRow = 0; iRow < mdtblPos.Rows.Count; iRow++)
				{
					// Line is the 1-based row order in the table.
					mdtblPos.Rows[iRow]["Line"] = iRow + 1;
					string sPosType = mdtblPos.Rows[iRow]["PosType"].ToString();
					intRemember = Convert.ToInt32(mdtblPos.Rows[iRow]["Indent"]);
					string sIndentAsString = StringUtilities.Fill("", intRemember - 1, '.') + intRemember.ToString();
					mdtblPos.Rows[iRow]["IndentAsString"] = sIndentAsString;

					// Deeper counters reset so numbering restarts under a new parent. Example:
					// indents 1,2,2,1 produce "1.", "1.1.", "1.2.", "2.".
					for (int ii = intRemember; ii < iRowIndents.Length; ii++) iRowIndents[ii] = 0;
					iRowIndents[intRemember - 1]++;

					// Create display string
					System.Text.StringBuilder sb = new System.Text.StringBuilder("");
					for (int i = 0; i < iRowIndents.Length; i++)
					{
						// Zero counters are left out of the string.
						if (iRowIndents[i] != 0) sb.Append(iRowIndents[i].ToString() + ".");
					}
					// PosNr is only overwritten when individual line numbers are switched off, so
					// hand-entered numbers stay.
					if (!DataHandler.CBoolean(mclsDocs.IndividualLineNumbers))
						mdtblPos.Rows[iRow]["PosNr"] = sb.ToString();
						
					// After a failed calculation the totals are set to DBNull instead of keeping
					// older values.
					if (bRecalc)
					{
						mdtblPos.Rows[iRow]["TotalPurchasePrice"] = System.DBNull.Value;
						mdtblPos.Rows[iRow]["TotalSalesPrice"] = System.DBNull.Value;
						mdtblPos.Rows[iRow]["TotalSurcharge"] = System.DBNull.Value;
					}
				}
			}
			catch (Exception e) { mclsAppSettings.ExHandler.ShowException(e); }
		}

		/// <summary>
		/// Edit Dokument
		/// </summary>
		private void EditNewDoc(int idDocType, int idDoc)
		{
			try
			{
				// Anything but Yes keeps this form open and does nothing else.
				if (mclsAppSettings.Question("QstEditNewDoc",
					mclsDocs.DocText(idDocType) + " " + mclsDocs.IdDocFormatted(mclsAppSettings.IdCompany, idDoc), "", false) != DialogResult.Yes) return;
				// The new document form opens with this form's position and size.
				frmDocsMerchandise frm = new frmDocsMerchandise(mclsAppSettings, idDocType) 
				{ Left = this.Left , Top = this.Top , Width = this.Width , Height = this.Height };
				frm.Show();
				// The new record is loaded and put into edit mode before this form closes.
				frm.ReadAndDisplayRecord(idDoc.ToString(), ExHandler.enuExHandling.Ignore);
				frm.RecordEdit();
				this.Close();
			}
			catch (Exception e) { mclsAppSettings.ExHandler.ShowException(e); }
		}

		/// <summary>
		/// Fenster löschen
		/// </summary>
		private void FormClear()
		{
			try
			{
				// Update ausschalten
				mclsDocs.CancelUpdate();

				// Datensatzflag spring
				mclsDocs.IsNothing = true;

				// The title is refreshed after IsNothing is set, so it reflects the cleared state.
				FormDisplayTitle();
				this.lblClient.Text = "";
				this.lblSubject.Text = "";
				// The position rows are removed and the form leaves edit mode.
				mdtblPos.Rows.Clear();
				SwitchEditMode(false);
			}
			catch (Exception eb) { mclsAppSettings.ExHandler.ShowException(eb); }
		}

		/// <summary>
		/// Formularanzeigefunktionen
		/// </summary>
		private void FormDisplayTitle()
		{
			this.Text = mclsDocs.DisplayText(true);
			if (RunsInDemoMode) AppRoutines.AddDemo2FormText(this);
		}

		/// <summary>
		/// Formularinitialisierungen
		/// </summary>
		private void FormSetup()
		{
			try
			{
				// Formularinitialisierungen gemeinsamer Informationen
				// Spaltenbezeichnungen
				DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gb1 = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
				gb1.Caption = "Kalkulation";
				gb1.Name = "gridBand1";
				gb1.OptionsBand.ShowCaption = false;
				// Existing bands and columns are cleared so the grid is rebuilt from scratch.
				gb1.Columns.Clear();
				GridView1.Bands.Clear();
				GridView1.Columns.Clear();

				// Spaltenbestimmungen Band 1
				ZallaFen.SDGridHelper.AddGridColumn(GridView1, gb1, AppRoutines.GetDefaultColumn("Line", "Zeile", true, 20, false));
				ZallaFen.SDGridHelper.AddGridColumn(GridView1, gb1, AppRoutines.GetDefaultColumn("IndentAsString", "Ebene", true, 40, false));
				ZallaFen.SDGridHelper.AddGridColumn(GridView1, gb1, AppRoutines.GetDefaultColumn("PosType", "Art", true, 30, false));
				ZallaFen.SDGridHelper.AddGridColumn(GridView1, gb1, AppRoutines.GetDefaultColumn("PosNr", "Pos Nr.", true, 40, false));
				ZallaFen.SDGridHelper.AddGridColumn(GridView1, gb1, AppRoutines.GetDefaultColumn("IdArticle", "Artikel Nr.", true, 50, false));
				ZallaFen.SDGridHelper.AddGridColumn(GridView1, gb1, AppRoutines.GetDefaultColumn("DescriptionLine1", "Kurztext 1", true, 100, false));
				ZallaFen.SDGridHelper.AddGridColumn(GridView1, gb1, AppRoutines.GetDefaultColumn("DescriptionLine2", "Kurztext 2", true, 100, false));
				ZallaFen.SDGridHelper.AddGridColumn(GridView1, gb1, AppRoutines.GetDefaultColumn("SingleQuantity", "Einzelmenge", true, 40, false));
				ZallaFen.SDGridHelper.AddGridColumn(GridView1, gb1, AppRoutines.GetDefaultColumn("TotalQuantity", "Gesamtmenge", true, 40, false));
				ZallaFen.SDGridHelper.AddGridColumn(GridView1, gb1, AppRoutines.GetDefaultColumn("Measure", "Einheit", true, 40, false));
				// The purchase total is right-aligned and shown with two decimals.
				DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gc = AppRoutines.GetDefaultColumn("TotalPurchasePrice", "Gesamtpreis", true, 30, false);
				gc.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
				gc.AppearanceCell.Options.UseTextOptions = true;
				gc.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
				gc.DisplayFormat.FormatString = "0.00";
				ZallaFen.SDGridHelper.AddGridColumn(GridView1,gb1, gc);

				// The sales total column is only added for document type 5.
				if (miIdDocType == 5)
				{
					gc = AppRoutines.GetDefaultColumn("TotalSalesPrice", "Gesamt VK-Preis", true, 30, false);
					gc.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
					gc.AppearanceCell.Options.UseTextOptions = true;
					gc.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
					gc.DisplayFormat.FormatString = "0.00";
					ZallaFen.SDGridHelper.AddGridColumn(GridView1, gb1, gc);
				}
				ZallaFen.SDGridHelper.AddGridColumn(GridView1, gb1, AppRoutines.GetDefaultColumn("TotalSurcharge", "Mehrkosten / Aufschlag", true, 70, false));
				GridView1.Bands.Add(gb1);

				// Optionen Menu
				mnuOptions_PriceFormula.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;

				// Memus ein/ausblenden
				switch (miIdDocType)
				{
					// For document type 3 the form closes when the license check for this module
					// fails, and the price formula item is disabled.
					case 3: // Fertigung
						if (!mclsAppSettings.DemoLicenceHandler("Fertigung")) this.Close();
						this.mnuOptions_PriceFormula.Enabled = false;
						break;

					// For document type 5 the form closes when its license check fails; otherwise
					// the calculation menu is enabled.
					case 5: // Stueckliste
						if (!mclsAppSettings.DemoLicenceHandler("Stueckliste")) this.Close();
						this.mnuEdit_Calculation.Enabled = true;
						break;
				}
			}
			catch (Exception e) { mclsAppSettings.ExHandler.ShowException(e); }
		}

		/// <summary>
		/// A row has sub items only when the next row is indented deeper. The last row never has
		/// them.
		/// </summary>
		private bool HasSubItems(int row)
		{
			if (row < mdtblPos.Rows.Count - 1)
			{
				if (Convert.ToInt16(mdtblPos.Rows[row + 1]["Indent"]) > Convert.ToInt16(mdtblPos.Rows[row]["Indent"]))
				{
					return true;
				}
				else return false;
			}
			else return false;
		}
		#endregion

		#region Public Routines

		/// Liest den gewünschten Datensatz von der Datenbank ein
		public bool ReadAndDisplayRecord(string idDoc, ZallaFen.ExHandler.enuExHandling OnEx)
		{
			// Uses the company from the application settings.
			return this.ReadAndDisplayRecord(mclsAppSettings.IdCompany, idDoc, OnEx);
		}
		public bool ReadAndDisplayRecord(int idCompany, string idDoc, ZallaFen.ExHandler.enuExHandling OnEx)
		{
			try
			{
				// The company is set and the requested id remembered before reading, so later
				// reloads use the same id.
				mclsDocs.IdCompany = idCompany;
				sCalcID = idDoc;
				mclsDocs.Read(idDoc, ExHandler.enuExHandling.Ignore);
				// Returns true once RecordDisplay has run, whatever RecordDisplay returned.
				RecordDisplay();
				return true;
			}
			catch (Exception e) { mclsAppSettings.ExHandler.HandleException(e, OnEx); return false; }
		}

		/// <summary>
		/// Anlegen eines neuen Datensatzes
		/// </summary>
		public void RecordAdd(string idAdress)
		{
			try
			{
				// A refused or failed cancel of the current edit stops the add.
				if (!CancelEdit()) return;
				SwitchEditMode(false);
				mclsDocs.Add();
				mclsDocs.IdCompany = mclsAppSettings.IdCompany;
				mclsDocs.IdAdress = idAdress;
				mclsDocs.IdClerk = mclsAppSettings.UserId;
				mclsDocs.TemplateType = AppRoutines.TemplateTypes.Calc;
				// The order date starts equal to the document date.
				mclsDocs.DateOfOrder = mclsDocs.DocDate;
				mclsDocs.IndividualLineNumbers = mnuOptions_IndividualLineNumbers.Checked;
				switch (miIdDocType)
				{
					// Manufacturing documents (type 3) take their cost percentages, department
					// rates and texts from the ini values.
					case 3:
						mclsDocs.AdditionalMaterialPc = (float)mclsAppSettings.IniValues.Manufacturing_AdditionalMaterialPc;
						mclsDocs.OverheadExpensePc = (float)mclsAppSettings.IniValues.Manufacturing_OverheadExpensePc;
						mclsDocs.Department1Text = mclsAppSettings.IniValues.Manufacturing_Department1Text;
						mclsDocs.Department1CostingPerHour = (float)mclsAppSettings.IniValues.Manufacturing_Department1CostingPerHour;
						mclsDocs.Department2Text = mclsAppSettings.IniValues.Manufacturing_Department2Text;
						mclsDocs.Department2CostingPerHour = (float)mclsAppSettings.IniValues.Manufacturing_Department2CostingPerHour;
						mclsDocs.ManufacturingExpensePc = (float)mclsAppSettings.IniValues.Manufacturing_ManufacturingExpensePc;
						mclsDocs.ExtraExpense1Text = mclsAppSettings.IniValues.Manufacturing_ExtraExpense1Text;
						mclsDocs.ExtraExpense1CostingPerHour = (float)mclsAppSettings.IniValues.Manufacturing_ExtraExpense1CostingPerHour;
						mclsDocs.AdministrationPc = (float)mclsAppSettings.IniValues.Manufacturing_AdministrationPc;
						mclsDocs.DistributionPc = (float)mclsAppSettings.IniValues.Manufacturing_DistributionPc;
						mclsDocs.ProfitPc = (float)mclsAppSettings.IniValues.Manufacturing_ProfitPc;
						mclsDocs.CommissionPc = (float)mclsAppSettings.IniValues.Manufacturing_CommissionPc;
						mclsDocs.AdditionalExpense1Text = mclsAppSettings.IniValues.Manufacturing_AdditionalExpense1Text;
						mclsDocs.AdditionalExpense2Text = mclsAppSettings.IniValues.Manufacturing_AdditionalExpense2Text;
						mclsDocs.DiscountPc = (float)mclsAppSettings.IniValues.Manufacturing_DiscountPc;
						mclsDocs.MerchandiseArticlesPc = (float)mclsAppSettings.IniValues.Manufacturing_MerchandiseArticlesPc;				
					break;

					// Bills of materials (type 5) take the sales price formula from the ini
					// values.
					case 5:
						mclsDocs.PriceFormula = (int)mclsAppSettings.IniValues.SalesPriceFormula;
						break;
				}

				// The new record is shown before the edit mode is set to ADD and the title
				// refreshed.
				RecordDisplay();
				mclsDocs.EditMode = ZallaFen.TableHandler.enuEditModes.ADD;
				FormDisplayTitle();
				SwitchEditMode(true);
				// The edit flag is reset before DatasEdit runs.
				mbEditFlag = false;
				DatasEdit();
			}
			catch (Exception e) { mclsAppSettings.ExHandler.ShowException(e); }
		}

		private void RecordBookOut()
		{
			try
			{
				// A cleared record is reloaded from the remembered id before any pending changes
				// are checked.
				if (mclsDocs.IsNothing) ReadAndDisplayRecord(sCalcID, ExHandler.enuExHandling.Ignore);
				if (!ChangesUpdated()) return;
				// An already booked-out document is offered a cancel of the booking; otherwise it
				// is offered the book-out.
				if (ZallaFen.DataHandler.CBoolean(mclsDocs.CompletelyProcessed))
				{
					if (mclsAppSettings.Question("QstCancelBookOut") == DialogResult.Yes)
					{
						mclsDocs.UpdateStatus("CompletelyProcessed", false);
						SwitchEditMode(false);
					}
				}
				else
				{
					if (mclsAppSettings.Question("QstBookOutDoc") == DialogResult.Yes)
					{
						mclsDocs.BookOut();
						SwitchEditMode(false);
					}
				}
			}
			catch (Exception e) { mclsAppSettings.ExHandler.ShowException(e); }
		}

		/// <summary>
		/// Konvertiert ein Dokument z.B. Aufragserfassung zu Lieferschein etc.
		/// </summary>
		private void RecordConvertTo(int targetIdDocType)
		{
			try
			{
				if (mclsDocs.IsNothing) ReadAndDisplayRecord(sCalcID, ExHandler.enuExHandling.Ignore);
				if (!ChangesUpdated()) return;
				int iNewIdDoc = 0;

				// Umwandeln
				if (ZallaFen.DataHandler.CInt(mclsDocs.IdDocType) == 5) // Stückliste
				{
					// Bills of materials are converted through a dialog, and the new document id
					// is read back from it after it closes.
					frmCalc_Convert frm = new frmCalc_Convert(mclsAppSettings, mclsDocs) { miParamTargetIdDocType = targetIdDocType };
					frm.ShowDialog();
					iNewIdDoc = frm.miReturnNewIdDoc;
					frm.Dispose();
				}
				else
				{
					if (mclsAppSettings.Question("QstConvertDocTo",
						mclsDocs.DocText() + " " + mclsDocs.IdDocFormatted(),
						mclsDocs.DocText(targetIdDocType), false) == DialogResult.Yes)
					{
						// Other types convert directly after a Yes to the question.
						iNewIdDoc = mclsDocs.ConvertTo(targetIdDocType);
					}
				}

				// Only a positive id counts as a successful conversion and opens the new document
				// for editing.
				if (iNewIdDoc > 0)
				{
					SwitchEditMode(false);
					EditNewDoc(targetIdDocType, iNewIdDoc);
				}
			}
			catch (Exception e) { mclsAppSettings.ExHandler.ShowException(e); }
		}

		/// <summary>
		/// Kopiert den Datensatz
		/// </summary>
		private void RecordCopy()
		{
			try
			{
				if (mclsDocs.IsNothing) ReadAndDisplayRecord(sCalcID, ExHandler.enuExHandling.Ignore);
				if (!ChangesUpdated()) return;

				int idNew = 0;

				// The copy only happens after a Yes to the copy question.
				if (mclsAppSettings.ExHandler.DlgQuestion(ExHandler.enuMsgNoPs.QstDocCopy, mclsDocs.DocText() + " " + mclsDocs.IdDocFormatted(), "", false) == DialogResult.Yes)
				{
					idNew = mclsDocs.Copy();
				}

				// An id of 0 means nothing was copied.
				if (idNew == 0) return;
				if (mclsAppSettings.Question("QstEditNewDoc", mclsDocs.DocText() + " " + mclsDocs.IdDocFormatted(
					Convert.ToInt32(mclsDocs.IdCompany), idNew), "", false) == DialogResult.Yes)
				{
					SwitchEditMode(false);
					// The form switches to the copy by its new id and opens it for editing.
					sCalcID = idNew.ToString();
					ReadAndDisplayRecord(sCalcID, ZallaFen.ExHandler.enuExHandling.Ignore);
					RecordEdit();
				}
			}
			catch (Exception e) { mclsAppSettings.ExHandler.ShowException(e); }
		}

		/// <summary>
		/// Löscht den angezeigten Datensatz
		/// </summary>
		private void RecordDelete()
		{
			// Declared outside the try so the catch can roll it back.
			System.Data.IDbTransaction tra = null;
			try
			{
				if (mclsDocs.IsNothing) ReadAndDisplayRecord(sCalcID, ExHandler.enuExHandling.Ignore);
				if (!ChangesUpdated()) return;

				bool bCancel = false, bCorrectStock = false;
				// The stock question is only asked when the document has already updated stock.
				if (ZallaFen.DataHandler.CBoolean(mclsDocs.StockUpdated))
				{
					// With stock updated, Cancel stops the deletion and Yes also takes the booked
					// stock back. Any other answer continues.
					switch (mclsAppSettings.Question("QstCorrectStock", true))
					{
						case DialogResult.Cancel:
							bCancel = true;break;
						case DialogResult.Yes:
							bCorrectStock = true;break;
					}
				}

				if (!bCancel && mclsAppSettings.ExHandler.DlgDeleteRecord(mclsDocs.DocText() + mclsDocs.IdDocFormatted()) == DialogResult.Yes)
				{
					// Stock correction and deletion run in one transaction, so either both take
					// effect or neither does.
					tra = mclsAppSettings.Connection.BeginTransaction();
					mclsDocs.Transaction = tra;
					if (bCorrectStock) mclsDocs.CorrectStock();
					mclsDocs.Delete(false);
					tra.Commit();
					// Cleared after commit so the catch only rolls back a transaction that is
					// still open.
					tra = null;
					FormClear();
				}
			}
			catch (Exception e)
			{
				if (tra != null) tra.Rollback();
				mclsAppSettings.ExHandler.ShowException(e);
			}
			finally
			{
				// Transaction wieder zurücksetzen
				mclsDocs.Transaction = null;
			}
		}

		/// <summary>
		/// Formularanzeigefunktion - Liest aktuelle Datensatz ein
		/// </summary>
		/// <returns>true wenn der Datensatz eingelesen wurde</returns>
		private bool RecordDisplay()
		{
			try
			{
				// Without a loaded record nothing is shown and the result is false.
				if (mclsDocs.IsNothing) return false;
				grdPos.Focus();
				sCalcID = DataHandler.Zero2Space(mclsDocs.IdDoc);

				FormDisplayTitle();

				DatasDisplay();

				// The table is emptied and refilled from the document's detail lines.
				mdtblPos.Rows.Clear();
				DataRow dr;
				int iLine = 0;
				int ii = 0;
				// Line -1 acts as the end marker. The loop stops when MoveNext fails, with the
				// current line number passed as its key.
				if (mclsDocs.Details.MoveFirst(0) == true)
				{
					iLine = Convert.ToInt32(mclsDocs.Details.Line);
					while (iLine != -1)
					{
						dr = mdtblPos.NewRow();
						// Each detail's parameter string fills a new table row.
						ZallaFen.ParamString.ToDataRow(mclsDocs.Details.ParamString, ref dr);
						mdtblPos.Rows.Add(dr);

						if (!mclsDocs.Details.MoveNext(iLine.ToString(), 0)) iLine = -1; 
						else iLine = Convert.ToInt32(mclsDocs.Details.Line);
						ii++;
					}
				}
				// Any calculation error is shown to the user, but the display still completes.
				PosReCalc(ZallaFen.ExHandler.enuExHandling.ShowException);
				// The form is marked unmodified after the rows and the recalculated values have
				// been written.
				IsModified = false;
				mclsDocs.IsNothing = false;
				return true;
			}
			catch(Exception e)
			{
				mclsAppSettings.ExHandler.ShowException(e);
				return false;
			}
			finally
			{
				// Focus goes to the search field even when displaying fails.
				txtSuchfeld.Focus();
			}
		}
		#endregion
	}
}
