/*
 * Static helpers for a desktop application, with no shared fields, covering version text for
 * window titles, path and file-state checks, item pricing, commercial rounding, mail-body
 * conversion between HTML and RTF, semicolon CSV parsing, file dialogs and plain SQL execution.
 * Pricing forms a chain: CalcPiecePrice and CalcPiecePriceP call CalcPosPrice or CalcPosPriceP,
 * which call the CalcLinePrice overloads, which call CalcNetPrice and then CalcRebat. For HTML
 * mail, PrepareHTMLForEmail turns local file image links into cid references. GetInlineAttachments
 * collects those content IDs again, and PrepareEmailForTXTextcontrol maps them back to file URLs
 * for display. RoundCommercial is the shared rounding step behind sales prices and currency
 * conversion.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Management;
using System.Text.RegularExpressions;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraEditors;

namespace ZallaFen
{
	public class Routines
	{
		public static void AddReleaseToFormText(Form frmX)
		{
			try
			{
				Version assVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
				frmX.Text = frmX.Text + " " + assVersion.Major.ToString() + "." + assVersion.Minor.ToString() + "." + assVersion.Revision.ToString();
			}
			catch
			{
			}
		}

		public static string AddSlashToPath(string Path)
		{
			// An empty path stays empty instead of becoming a bare backslash. A null path throws
			// here, because Length is read before any check.
			if (Path.Length == 0)
				return Path;

			if (!Path.EndsWith(@"\"))
				return Path + @"\";
			
			return Path;
		}

		/// <summary>
		/// Returns the path unchanged if no file exists there. Otherwise it tries name_1, name_2
		/// and so on in the same folder, with the same extension, until one is free. Example: if
		/// report.pdf and report_1.pdf exist, it returns report_2.pdf. The counter is always added
		/// to the original name, so suffixes never pile up.
		/// </summary>
		public static string GetUniqueFilePath(string path)
		{
			string Directory;
			string Name;
			string Ext;
			int dupeCounter;

			Directory = System.IO.Path.GetDirectoryName(path);
			Name = System.IO.Path.GetFileNameWithoutExtension(path);
			Ext = System.IO.Path.GetExtension(path);
			dupeCounter = 1;

			while (File.Exists(path))
			{
				path = System.IO.Path.Combine(Directory, Name + "_" + dupeCounter + Ext);
				dupeCounter = dupeCounter + 1;
			}
			return path;
		}

		public static string GetRelativePath(string basePath, string filePath)
		{
			// Both arguments must be absolute paths or URIs, otherwise the Uri constructor throws.
			// MakeRelativeUri yields a URI-escaped result with forward slashes, relative to the
			// folder of basePath.
			Uri uriPath = new Uri(filePath);
			Uri uriBase = new Uri(basePath);
			string retStr = uriBase.MakeRelativeUri(uriPath).ToString();
			// The result is always prefixed with "//", unless MakeRelativeUri already produced
			// that prefix.
			if (!retStr.StartsWith("//"))
				retStr = "//" + retStr;
			return retStr;
		}

		public static string AppBaseName()
		{
			string sReturn = System.Reflection.Assembly.GetExecutingAssembly().FullName.ToString();
			// An assembly full name has the form "Name, Version=..., Culture=...,
			// PublicKeyToken=...", so the text before the first comma is the simple name.
			return sReturn.Substring(0, sReturn.IndexOf(","));
		}

		public static string GetAssemblyPathByCodeBase()
		{
			string codeBase = System.Reflection.Assembly.GetExecutingAssembly().CodeBase;
			// CodeBase is a file URI. UriBuilder.Path still holds escapes such as %20, so the path
			// is unescaped before the directory is taken.
			UriBuilder uri = new UriBuilder(codeBase);
			return Path.GetDirectoryName(Uri.UnescapeDataString(uri.Path));
        }

		public static string GetExecutingDirectoryByAssemblyLocation()
		{
            string AssemblyPath;
            AssemblyPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            return AssemblyPath;
        }

		public static string AppUrl
        {
            get
            {
                // Takes the directory part of the raw CodeBase URI string, without the unescaping
                // done in GetAssemblyPathByCodeBase, so the result keeps URI form.
                return Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase.ToString());
            }
        }

		public static string AppendValue(object val1, object val2, string separator)
		{
			try
			{
				// A null or empty first value yields only the second value, with no leading
				// separator. Example: ("A", "B", ", ") gives "A, B", and ("", "B") gives "B". Any
				// conversion failure gives "".
				if (val1 == null || Convert.ToString(val1) == "")
				{
					return Convert.ToString(val2);
				}
				else
				{
					return Convert.ToString(val1) + separator + Convert.ToString(val2);
				}
			}
			catch
			{
				return "";
			}
		}

		/// <summary>
		/// Einkaufspreis eines Artikels berechnen
		/// </summary>
		/// <param name="listPrice">Listenverkaufspreis</param>
		/// <param name="purchaseRebat">Artikel-Preisabschlag</param>
		/// <param name="purchasePrice">Artikel-Einkaufpreis</param>
		/// <returns>Nettoeinkauf per Listenverkaufspreis oder direkter Einkaufspreis</returns>
		public static double ArticleCalcPurchasePrice(double listPrice, float purchaseRebat, double purchasePrice)
		{
			// A rebate of 0 means the item has a direct purchase price. Any other rebate derives
			// the purchase price from the list price through CalcNetPrice.
			if (purchaseRebat == 0)
				return purchasePrice;

			return CalcNetPrice(listPrice, purchaseRebat, 0);
		}		

		/// <summary>
		/// Verkaufspreis des Artikels entsprechend ihrer Formel ausrechnen
		/// </summary>
		/// <param name="listPrice">Listenverkaufspreis</param>
		/// <param name="purchasePrice">Einkaufspreis</param>
		/// <param name="salesPriceFixed">fixer Verkaufspreis</param>
		/// <param name="priceFormula">Preisberechnungsformel</param>
		/// <param name="salesPriceMulti1">prozentueller Verkaufspreis- Zuschlag </param>
		/// <param name="salesPriceMulti2">prozentueller VK- Punkte- Zuschlag </param>
		/// <param name="defaultMulti1">prozentueller EK- Zuschlag </param>
		/// <param name="defaultMulti2">prozentueller EK- Punkte- Zuschlag </param>
		public static double ArticleCalcSalesPrice(double listPrice, double purchasePrice, double salesPriceFixed,
			int priceFormula, float salesPriceMulti1, float salesPriceMulti2, float defaultMulti1, float defaultMulti2)
		{
			// The multipliers are factors, not percents: a purchase price of 8 with multiplier
			// 1.25 gives 10.00. Formulas 3 and 7 return the stored price unrounded, and any
			// formula outside 0 to 9 gives 0.
			switch (priceFormula)
			{
				case 0:
					return RoundCommercial(DataHandler.CDouble(purchasePrice) * defaultMulti1, 2);	// EK-Preis + default percent
				case 1:
					return RoundCommercial(DataHandler.CDouble(purchasePrice) * DataHandler.CFloat(salesPriceMulti1), 2); // EK-Preis + Aufprozent
				case 2:
					return RoundCommercial(DataHandler.CDouble(purchasePrice) * DataHandler.CFloat(salesPriceMulti2), 2); // EK-Preis + Aufpunkten
				case 3:
					return DataHandler.CDouble(listPrice);	// LP-Preis
				case 4:
					return RoundCommercial(DataHandler.CDouble(listPrice) * defaultMulti1, 2); // LP-Preis + default Prozent
				case 5:
					return RoundCommercial(DataHandler.CDouble(listPrice) * DataHandler.CFloat(salesPriceMulti1), 2); // LP-Preis + Aufprozent
				case 6:
					return RoundCommercial(DataHandler.CDouble(listPrice) * DataHandler.CFloat(salesPriceMulti2), 2); // LP-Preis + Aufpunkten
				case 7:
					return DataHandler.CDouble(salesPriceFixed);	// Fixpreis
				case 8:
					return RoundCommercial(DataHandler.CDouble(purchasePrice) * defaultMulti2, 2);	// EK-Preis + default Percent
				case 9:
					return RoundCommercial(DataHandler.CDouble(listPrice) * defaultMulti2, 2);	// LP-Preis + default Percent
			}
			return 0;
		}


		/// <summary>
		/// Gibt einen WertString zu einen Parameternamen von Parameterschlüssel mit zugehörigen Wert 
		/// zurück.
		/// Die Parameter müssen als "Schlüssel=Wert" eingegeben werden, nach bedarf mit Anführungsstrichen etc.
		/// </summary>
		public static string ValueFromArgs(string[] args, string paramName)
		{
			string sValue = "";
			int iPos = 0;
			// Matching ignores case and requires the full "name=" prefix, so "mode" matches
			// "Mode=Fast" but not "ModeX=1". Only the first match counts. The value is trimmed,
			// but any quotes are kept.
			if (args.Length==0) return sValue;
			for(int k=0;k<args.Length;k++)
			{
				if (args[k].ToLower().StartsWith(paramName.ToLower()+"="))
				{
					iPos = args[k].IndexOf("=");
					if (iPos<=0) break;
					sValue = args[k].Substring(iPos+1).Trim();
					break;
				}
			}
			return sValue;
		}

		/// <summary>
		/// Berechnet den Zeilenpreis für einen Positions – Artikel
		/// </summary>
		public static double CalcLinePrice(float Quantity, double GrossPrice)
		{
			return Quantity * GrossPrice;
		}

		/// <summary>
		/// Berechnet den Zeilenpreis für einen Positions – Artikel
		/// </summary>
		public static double CalcLinePrice(float Quantity, double GrossPrice, uint PriceUnit)
		{
			// A price unit of 0 is treated as 1 so the division stays defined. Example: quantity
			// 10 at 25 per 100 units gives 2.5.
			if (PriceUnit == 0)
			{
				PriceUnit = 1;
			}

			return Quantity * GrossPrice / PriceUnit;
		}

		/// <summary>
		/// Berechnet den Stückpreis für einen Positions – Artikel
		/// </summary>
		public static double CalcPiecePrice(float Quantity, double PurchasePrice, double ListPrice, double SalesPrice, 
			uint PriceUnit, double Surcharge, double SalaryPerHour, double Minutes, double AdditionalCosts, float Rebat, float Rebat2,
			int CalcType, bool DocsShowRebatInPiecePrice)
		{
			double Price = 0;
			double Gross = 0;

			Price = CalcPosPrice(Quantity, PurchasePrice, ListPrice, SalesPrice, PriceUnit, Surcharge, SalaryPerHour, Minutes, AdditionalCosts, Rebat, Rebat2, CalcType, DocsShowRebatInPiecePrice);
			// This branch divides by Quantity and treats a quantity of 0 as 1, so the division
			// stays defined. The other branch goes through the guarded overload, which takes out the
			// discount again and passes PriceUnit 1.
			if (DocsShowRebatInPiecePrice)
			{
				Gross = (Quantity == 0) ? Price : (Price / Quantity);
			}
			else
			{
				Gross = CalcPiecePrice(Quantity, Price, Rebat, Rebat2, 1);	
			}
			
			return Gross;
		}

		public static double CalcPiecePriceP(float Quantity, double PurchasePrice, double ListPrice, double SalesPrice, 
			uint PriceUnit, double SurchargePercent, double SalaryPerHour, double Minutes, double AdditionalCosts, float Rebat, float Rebat2,
			int CalcType, bool DocsShowRebatInPiecePrice)
		{
			double Price = 0;
			double Gross = 0;
			
			Price = CalcPosPriceP(Quantity, PurchasePrice, ListPrice, SalesPrice, PriceUnit, SurchargePercent, SalaryPerHour, Minutes, AdditionalCosts, Rebat, Rebat2, CalcType, DocsShowRebatInPiecePrice);
			if (DocsShowRebatInPiecePrice)
			{
				Gross = (Quantity == 0) ? Price : (Price / Quantity);
			}
			else
			{
				Gross = CalcPiecePrice(Quantity, Price, Rebat, Rebat2, 1);	
			}			

			return Gross;
		}

		/// <summary>
		/// For calc type 0, the absolute surcharge is added to the purchase price, or to the list
		/// price when the purchase price is 0. Any other calc type uses the sales price with no
		/// surcharge.
		/// </summary>
		public static double CalcPosPrice(float Quantity, double PurchasePrice, double ListPrice, double SalesPrice, 
			uint PriceUnit, double Surcharge, double SalaryPerHour, double Minutes, double AdditionalCosts, float Rebat, float Rebat2,
			int CalcType, bool DocsShowRebatInPiecePrice)
		{
			double Price = 0;

			if (CalcType == 0)
			{
				if (PurchasePrice != 0)
				{
					PurchasePrice += Surcharge;
					// With the flag set, the line is priced without discount here, and the
					// discount is applied after labour and extra costs are added. Without it, only
					// the goods part is discounted.
					if (DocsShowRebatInPiecePrice)
					{
						Price = CalcLinePrice(Quantity, PurchasePrice, PriceUnit);
					}
					else
					{
						Price = CalcLinePrice(Quantity, PurchasePrice, Rebat, Rebat2, PriceUnit);
					}					
				}
				else
				{
					ListPrice += Surcharge;
					if (DocsShowRebatInPiecePrice)
					{
						Price = CalcLinePrice(Quantity, ListPrice, PriceUnit);
					}
					else
					{
						Price = CalcLinePrice(Quantity, ListPrice, Rebat, Rebat2, PriceUnit);
					}					
				}
			}
			else
			{
				if (DocsShowRebatInPiecePrice)
				{
					Price = CalcLinePrice(Quantity, SalesPrice, PriceUnit);
				}
				else
				{
					Price = CalcLinePrice(Quantity, SalesPrice, Rebat, Rebat2, PriceUnit);
				}				
			}

			// Labour is priced per hour and extra costs per unit. Example: 60 per hour for 30
			// minutes adds 30, and extra costs of 2 at quantity 5 add 10.
			Price += (SalaryPerHour * Minutes / 60) + (AdditionalCosts * Quantity);
			if (DocsShowRebatInPiecePrice) // TH/Rabatt nachträglich verrechnen
			{
				Price += CalcRebat(Price, Rebat, Rebat2);
			}
			return Price;
		}

		public static double CalcPosPriceP(float Quantity, double PurchasePrice, double ListPrice, double SalesPrice, 
			uint PriceUnit, double SurchargePercent, double SalaryPerHour, double Minutes, double AdditionalCosts, float Rebat, float Rebat2,
			int CalcType, bool DocsShowRebatInPiecePrice)
		{
			double Price = 0;
			double TempPrice = 0;			

			// A surcharge between 0 and 2 is read as a factor and a larger one as a percent, both
			// turned into a fraction. Example: 1.12 becomes 0.12, 15 becomes 0.15, and 0.9 becomes
			// -0.1, a factor of 0.9. Zero or negative values are used unchanged as the fraction.
			if (SurchargePercent > 0)
			{
				if (SurchargePercent < 2) // Es können auch Werte wie 1.12, 1.09 etc. oder 0.xx eingetragen werden
					SurchargePercent -= 1;
				else
					SurchargePercent = SurchargePercent / 100;
			}

			if (CalcType == 0)
			{
				if (PurchasePrice != 0)
				{
					// With a fraction of 0.12, a purchase price of 10 becomes 11.2 before
					// quantity, price unit and discount are applied.
					TempPrice = PurchasePrice * (1 +  SurchargePercent);
					if (DocsShowRebatInPiecePrice)
					{
						Price = CalcLinePrice(Quantity, TempPrice, PriceUnit);
					}
					else
					{
						Price = CalcLinePrice(Quantity, TempPrice, Rebat, Rebat2, PriceUnit);
					}					
				}
				else
				{
					TempPrice = ListPrice * (1 +  SurchargePercent);
					if (DocsShowRebatInPiecePrice)
					{
						Price = CalcLinePrice(Quantity, TempPrice, PriceUnit);
					}
					else
					{
						Price = CalcLinePrice(Quantity, TempPrice, Rebat, Rebat2, PriceUnit);
					}					
				}
			}
			else
			{
				if (DocsShowRebatInPiecePrice)
				{
					Price = CalcLinePrice(Quantity, SalesPrice, PriceUnit);
				}
				else
				{
					Price = CalcLinePrice(Quantity, SalesPrice, Rebat, Rebat2, PriceUnit);
				}				
			}

			Price += (SalaryPerHour * Minutes / 60) + (AdditionalCosts * Quantity);
			if (DocsShowRebatInPiecePrice) // TH/Rabatt nachträglich verrechnen
			{
				Price += CalcRebat(Price, Rebat, Rebat2);
			}
			return Price;
		}

		public static double CalcPiecePrice(float Quantity, double NetPrice, uint PriceUnit)
		{
			// A quantity of 0 is treated as 1. Multiplying by PriceUnit undoes the division done
			// in CalcLinePrice.
			if (Quantity == 0) Quantity = 1;
			
			double Price = NetPrice * PriceUnit / Quantity;
			return Price;
		}

		/// <summary>
		/// Berechnung des Zeilenpreises aufgrund des Bruttopreises, der Rabatte, Staffel – Rabatte und der Menge
		/// Sind Rabatte und Staffel-Rabatte negativ oder unter 100 % müssen Sie als positive Werte übergeben werden
		/// </summary>
		/// <param name="Quantity">Menge des Artikels</param>
		/// <param name="GrossPrice">Bruttopreis des Artikels</param>
		/// <param name="PlusMinusPercent">Artikel- Rabatt</param>
		/// <param name="PlusMinusPercent2">Artikel-Staffel- Rabatt</param>
		/// <returns>Zeilenpreis</returns>
		public static double CalcLinePrice(float Quantity, double GrossPrice, float PlusMinusPercent, float PlusMinusPercent2, uint PriceUnit)
		{
			// The discount is applied per unit through CalcNetPrice before the quantity and price
			// unit are applied.
			double rebat = CalcNetPrice(GrossPrice, PlusMinusPercent, PlusMinusPercent2);
			if (PriceUnit == 0)
			{
				PriceUnit = 1;
			}
			
			return Quantity * rebat / PriceUnit;
		}

		public static double CalcLinePrice(float Quantity, double GrossPrice, float PlusMinusPercent, float PlusMinusPercent2)
		{
			double rebat = CalcNetPrice(GrossPrice, PlusMinusPercent, PlusMinusPercent2);
			return Quantity * rebat;
		}

		/// <summary>
		/// Reverses CalcNetPrice. It divides the per-unit price by the same factors, 1 + Rebate/100
		/// for each rebate, that CalcRebat in effect multiplies in, and then by PriceUnit. Example:
		/// if the negated rebates are -10 and -5, a net of 85.5 at quantity 1 gives back 85.5 / 0.9
		/// / 0.95 = 100.
		/// </summary>
		public static double CalcPiecePrice(float Quantity, double NetPrice, float PlusMinusPercent, float PlusMinusPercent2, uint PriceUnit)
		{
			if (Quantity == 0) Quantity = 1;
			float Rebate1 = DataHandler.NegateValue(PlusMinusPercent);
			float Rebate2 = DataHandler.NegateValue(PlusMinusPercent2);

			double MengPrice = NetPrice / Quantity;
			double DiscountRate1 = 1 + 1 * Rebate1 / 100;
			double DiscountRate2 = 1 + 1 * Rebate2 / 100;

			return MengPrice / DiscountRate1 / DiscountRate2 / PriceUnit;
		}		

		/// <summary>
		/// Berechnung des Netto-Preises aufgrund des Bruttopreises und der Rabatte
		/// Sind die Rabatte negativ müssen Sie als positive Werte übergeben werden
		/// </summary>
		///
		/// <param name="GrossPrice">Listenverkaufspreis</param>
		/// <param name="rebat">Artikel- Rabatt</param>
		/// <returns>Netto-Preis für Artikel</returns>
		public static double CalcNetPrice(double GrossPrice, float rebat, float rebat2)
		{
			// Adds the signed rebate amount from CalcRebat to the gross price. The result equals
			// gross × (1 + Rebate/100) × (1 + Rebate2/100).
			return (GrossPrice + CalcRebat(GrossPrice, rebat, rebat2));
		}

		public static double CalcNetPrice(double GrossPrice, float rebat)
		{
			return (GrossPrice + CalcRebat(GrossPrice, rebat, 0));
		}

		/// <summary>
		/// Berechnung aufgrund des Bruttopreises und der Rabatte
		/// Sind die Rabatte negativ müssen Sie als positive Werte übergeben werden
		/// </summary>
		/// <param name="GrossPrice">Listenverkaufspreis</param>
		/// <param name="PlusMinusPercent">Rabatt</param>
		/// <returns>Preis</returns>
		public static double CalcPrice(double GrossPrice, float PlusMinusPercent, float PlusMinusPercent2)
		{
			// Unlike CalcNetPrice, the second percent here scales the first amount and is not
			// compounded on the price.
			return (GrossPrice + CalcDiscountSupplement(GrossPrice, PlusMinusPercent, PlusMinusPercent2));
		}

		public static double CalcPrice(double GrossPrice, float PlusMinusPercent)
		{
			return (GrossPrice + CalcDiscountSupplement(GrossPrice, PlusMinusPercent, 0));
		}

        /// <summary>
        /// Berechnet den temporären (Vorschau)- Positionspreis entsprechend des Einkaufspreises oder des Verkaufspreises
        /// </summary>
        /// <param name="CalcNetPlusSurcharge">Berechnungsart (Einkaufspreis=0, VKPreis=1)</param>
        /// <param name="PurchasePrice">Artikel- Einkaufspreis</param>
        /// <param name="PiecePrice">Papierpreis</param>
        /// <param name="PriceUnit">Preiseinheit</param>
        /// <param name="Quantity">Menge</param>
        /// <returns>temporärer (Netto-) Positionspreis</returns>
        public static double CalcTempPosPrice(int CalcNetPlusSurcharge, double PurchasePrice, double PiecePrice, double PriceUnit, double Quantity)
        {
            double tempPosPrice = 0;

            // Mode 0 prefers the purchase price and falls back to the piece price when it is 0.
            // Mode 1 does the reverse, and any other mode gives 0. Example: quantity 4 at 12.5
            // with unit 1 gives 50. All values are doubles, so a price unit of 0 gives infinity or
            // NaN rather than an exception.
            switch (CalcNetPlusSurcharge)
            {
                case 0: // Einkaufspreis
                    if (PurchasePrice == 0)
                    {
                        tempPosPrice = Quantity * PiecePrice / PriceUnit;
                    }
                    else
                    {
                        tempPosPrice = Quantity * PurchasePrice / PriceUnit;
                    }
                    break;

                case 1: // VK- Preis
                    if (PiecePrice == 0)
                    {
                        tempPosPrice = Quantity * PurchasePrice / PriceUnit;
                    }
                    else
                    {
                        tempPosPrice = Quantity * PiecePrice / PriceUnit;
                    }
                    break;
            }
            return tempPosPrice;
        }

        public static double CalcRebat(double GrossPrice, float rebat, float rebat2)
		{
			// Both rebates go through DataHandler.NegateValue before use. The amount returned is
			// signed and is added to the price by its callers.
			float Rebate = DataHandler.NegateValue(rebat);
			float Rebate2 = DataHandler.NegateValue(rebat2);

			double rebatValue = GrossPrice * Rebate / 100;
			// The second rebate is computed on the price after the first one, so the two rebates
			// compound. Example: with negated values -10 and -5 on 100, the first gives -10 and
			// the second -4.5 on 90, a total of -14.5.
			if (Rebate2 == 0)
				return rebatValue;			
			else
			{
				// erster Rabatt wird Tp-Wert hinzugerechnet
				double rebat2Base = GrossPrice + rebatValue;

				// zweiten Rabatt berechnen
				double rebat2Value = rebat2Base * Rebate2 / 100;
                
				// Rabatt-Summe zurückgeben
				return rebatValue + rebat2Value;
			}
		}

		public static double CalcRebat(double GrossPrice, float rebat)
		{
			return CalcRebat(GrossPrice, rebat, 0);
		}

		/// <summary>
		/// Works back from a price to the base before the rebate using 100 × price / (100 -
		/// Rebate). For example, a negated rebate of 10 turns 90 into 100. A Rebate of 100 divides
		/// by zero, which in double arithmetic yields infinity or NaN instead of throwing.
		/// </summary>
		public static double CalcBasePrice(double grossPrice, float rebat, float rebat2)
		{
			float Rebate = DataHandler.NegateValue(rebat);
			float Rebate2 = DataHandler.NegateValue(rebat2);

			// Tp berechnen zu Rabatt1
			double TpValue = (100 * grossPrice / (100 - Rebate));
			if (Rebate2 == 0)
				return TpValue;

			//Grundlage für Rabatt2
			return (100 * TpValue / (100 - Rebate2));
		}

		public static double CalcBasePrice(double grossPrice, float rebat)
		{
			return CalcBasePrice(grossPrice, rebat, 0);
		}


		public static double CalcDiscountSupplement(double netPrice, float PlusMinusPercent, float PlusMinusPercent2)
		{
			// Wert auf den Prozentsatz
			double value = netPrice * PlusMinusPercent / 100;
			// A second percent scales the first amount, so it is not a second rebate on the price.
			// Example: 200 at 10 percent gives 20, and a second percent of 50 turns that into 10.
			if (PlusMinusPercent2 == 0)
				return value;
			else
				return value * PlusMinusPercent2 / 100;
		}

		public static double CalcDiscountSupplement(double netPrice, float PlusMinusPercent)
		{
			return CalcDiscountSupplement(netPrice, PlusMinusPercent, 0);
		}

		/// <summary>
		/// Währungsumrechnung
		/// </summary>
		public static double ConvertCurrency(double val, float divisor)
		{
			// A divisor of 0 is treated as 1, so the value is only rounded. Example: 100 at rate
			// 1.1 gives 90.91.
			if (divisor == 0) {
				divisor = 1;
            }
            return RoundCommercial(val / divisor, 2);			
		}

		public static double ConvertCurrency(double val, float divisor, int digits)
		{
			if (divisor == 0) {
				divisor = 1;
			}
			
            return RoundCommercial(val / divisor, digits);
		}
        
		/// <summary>
		/// Rundung eines Wertes kaufmännisch
		/// </summary>
		public static double RoundCommercial(double Value, ushort Decimals)
		{
			return RoundCommercial(Value, (int)Decimals);
		}

		public static double RoundCommercial(double Value, int Decimals)
        {
			try
			{
                // Rounds half away from zero by working on the absolute value and restoring the
                // sign afterwards. Example: 1.125 at 2 decimals becomes 112.5 + 0.5, floored to
                // 113, which gives 1.13, and -1.125 gives -1.13.
                int z = Math.Sign(Value);
                Value = Math.Abs(Value);
                double e = Math.Pow(10, Decimals);

                Value = Value * e;
                Value = Value + 0.5;
                double w = z * Math.Floor(Value) / e;
                return w;
				
			}
			catch
			{
				return Value;
			}
		}

		/// <summary>
		/// Rundung in halbe bzw. ganze Werte im Bereich Akzise oder Gewicht
		/// </summary>
		public static double RoundFullHalf(double val, int decimals)
		{
			return RoundFullHalf(val, (ushort)decimals);
		}

		/// <summary>
		/// Rundung in halbe bzw. ganze Werte im Bereich Akzise oder Gewicht
		/// </summary>
		public static double RoundFullHalf(double val, ushort decimals)
		{
			double ret = val;
			try
			{
				double valueStep;
				// Decimals set the step: 0 rounds to whole units, 1 to halves, and anything higher
				// to 0.05.
				switch (decimals)
				{
					case 0:
						valueStep = 1;
						break;

					case 1:
						valueStep = 0.5;
						break;

					default:
						valueStep = 0.05;
						break;
				}

				// Rounds up to the next step, while values within 0.001 above a step stay on it.
				// Example with step 0.5: 2.3 gives floor(2.299 / 0.5) = 4, which yields 2.5, and
				// 2.5 stays 2.5. If an exception occurs, the input is returned unchanged.
				double temp = Convert.ToDouble(System.Math.Floor((val - 0.001) / valueStep));
				ret = valueStep * (1 + temp);
			}
			catch
			{
			}
			return ret;
		}

		public static object CNum(object vVal)
		{
			try
			{
				// On success the returned object holds a double, but on failure it holds an int 0,
				// so callers that unbox must allow for both types.
				return Convert.ToDouble(vVal);
			}
			catch
			{
				return 0;
			}
		}

		public static bool FileDelete(string path)
		{
			try
			{
				// FileInfo.Delete does nothing for a missing file, so that case also returns true.
				// Only a thrown error, such as a lock or missing rights, gives false.
				FileInfo fi = new FileInfo(path);
				fi.Delete();
				return true;
			}
			catch
			{
				return false;
			}
		}

		public static bool IsFileOpened(string path)
		{
			try
			{
				// File.Open with only a mode requests read/write access with no sharing. Any
				// failure, including a missing file or missing rights, is reported as opened.
				System.IO.File.Open(path, System.IO.FileMode.Open).Close();
				return false;
			}
			catch
			{
				return true;
			}
		}

		public static bool IsFileLocked(string sPath)
		{
			FileStream stream = null;
			bool bLocked = false;

			try
			{
				// A missing file counts as not locked. Only an IOException from the exclusive read
				// open counts as locked, and other exceptions reach the caller. The finally block
				// closes the stream on every path.
				FileInfo file = new FileInfo(sPath);
				if (!file.Exists)
					return false;

				stream = file.Open(FileMode.Open, FileAccess.Read, FileShare.None);
				if (!stream.CanRead)
					bLocked = true;
			}
			catch (IOException)
			{
				return true;
			}
			finally
			{
				if (stream != null)
					stream.Close();
			}

			return bLocked;
		}

		public static Image LoadImageFromFile(string sPath)
		{
			Image img = null;
			try
			{
				// The bytes are loaded into memory so the image does not keep the file open. The
				// MemoryStream is left alive because an Image needs its source stream for its
				// whole lifetime. Any failure returns null.
				byte[] bytImg = System.IO.File.ReadAllBytes(sPath);
				MemoryStream ms = new MemoryStream(bytImg);
				img = System.Drawing.Image.FromStream(ms);
			}
			catch
			{
			}
			return img;
		}

		public static bool IsExecutableFile(string fileName)
		{
			try
			{
				string strAuthorizedExecutableFile;
				// The extension comes back without its dot and is lowercased, so "RUN.BAT" matches
				// "bat". A name with no extension or an invalid path gives false.
				strAuthorizedExecutableFile = FileExtension(fileName).ToLower();
				foreach (String s in new String[] { "exe", "vbs", "bat" })
				{
					if (strAuthorizedExecutableFile == s)
					{
						return true;
					}
				}
				return false;
			}
			catch 
			{
				return false;
			}
		}

		public static string FileExtension(string path)
		{
			try
			{
				FileInfo fi = new FileInfo(path);
				// Returns the extension without its leading dot, or "" when there is none or the
				// path is invalid.
				if (fi.Extension.StartsWith("."))
					return fi.Extension.Substring(1);
				else
					return fi.Extension;
			}
			catch
			{
				return "";
			}
		}

		public static string FilePath(string path)
		{
			try
			{
				FileInfo fi = new FileInfo(path);
				return fi.DirectoryName;
			}
			catch
			{
				return "";
			}
		}

		public static string FileDrive(string path)
		{
			try
			{
				// Returns only the first character of the path. An empty or null path gives "".
				return path.Substring(0, 1);
			}
			catch
			{
				return "";
			}
		}

		public static string FileName(string path)
		{
			try
			{
				FileInfo fi = new FileInfo(path);
				return fi.Name.Replace("." + Routines.FileExtension(path), "");
			}
			catch
			{
				return "";
			}
		}

		public static string FileVersioning(string path)
		{
			try
			{
				string Ext;
				Ext = FileExtension(path);
				// Cuts the extension and its dot so the timestamp goes before the extension.
				// Example: report.pdf becomes report_<year>_<month>_<day>_<hhmmss>.pdf, with
				// two-digit month, day and time fields.
				path = path.Substring(0, path.Length - (Ext.Length + 1));

				DateTime t = DateTime.Now;
				path = path + "_" + t.Year.ToString() + "_" + t.Month.ToString("00") + "_" + t.Day.ToString("00") + "_" + t.Hour.ToString("00") + t.Minute.ToString("00") + t.Second.ToString("00") + "." + Ext;

				return path;
			}
			catch
			{
				return path;
			}

		}

		public static bool IsOlderVersion(Version version1, Version version2)
		{
			bool result = false;

			if (version1.Major < version2.Major)
				result = true;
			else if (version1.Major == version2.Major)
			{
				if (version1.Minor < version2.Minor)
					result = true;
				else if (version1.Minor == version2.Minor)
				{
					if (version1.Build < version2.Build)
						result = true;
					else if (version1.Build == version2.Build)
					{
						if (version1.Revision < version2.Revision)
							result = true;
					}
				}
			}
			return result;
		}

		public static string[] ParseCSV(string text)
		{
			// Each field is a double-quoted run, a single-quoted run or any run of characters
			// other than semicolons. The alternatives are tried in that order, so a quoted field
			// may contain semicolons.
			Regex rex = new Regex(@"^([""][^""]*[""]|['][^']*[']|[^;]*)");
			char[] trim = { ' ', '"' };

			StringBuilder sb = new StringBuilder(text);
			List<string> fields = new List<string>();

			while (sb.Length > 0)
			{
				// Match escaped words
				Match m = rex.Match(sb.ToString());
				if (!m.Success)
					throw new Exception("Failed to parse line");

				// Remove matched characters
				sb.Remove(0, m.Length);

				// Add field
				fields.Add(m.Value.Trim(trim));

				// Check for delimiter
				if (sb.Length > 0)
				{
					// Whatever follows a field must be a semicolon, so "a"b throws. A trailing
					// semicolon adds no empty last field, and empty text gives an empty array.
					if (sb[0] != ';')
						throw new Exception("Failed to parse line");

					// Remove delimiter
					sb.Remove(0, 1);
				}
			}

			return fields.ToArray();
		}

		/// <summary>
		/// Thunderbird braucht ausschließlich den HTML-Content (verträgt keine Head-Tags)
		/// </summary>
		public static string PrepareHTMLForThunderbird(string HtmlInput)
		{
			string sOutput = HtmlInput;
			try
			{
				int iPos = 0;
				// Keeps only the text after the head section. The output starts two characters
				// past the 7-character closing tag, and a tag at index 0 is ignored.
				iPos = HtmlInput.IndexOf("</head>");
				if (iPos > 0)
				{
					sOutput = HtmlInput.Substring(iPos+9, HtmlInput.Length - (iPos+9));
				}

				// Wenn geschlossenes Html-Tag vorhanden aber kein öffnendes -> Temp-Text erstellen
				int iPos3 = sOutput.IndexOf("</html>");
				// Cutting the head also removes the opening html tag that came before it, so one
				// is put back when a closing tag remains. Any exception returns the input
				// unchanged.
				if (iPos3 > 0)
				{
					int iPos4 = sOutput.IndexOf("<html>");
					if (iPos4 == -1)
					{
						sOutput = "<html>" + Environment.NewLine + sOutput;
					}
				}
			}
			catch
			{
				return HtmlInput;
			}
			return sOutput;
		}

		public static string PrepareHTMLForEmail(string HtmlInput)
		{
			string sOutput = HtmlInput;
			try
			{
				sOutput = sOutput.Replace("<title></title>", "<title>ZenlaVik Mail</title>");
				sOutput = sOutput.Replace("<?xml version=\"1.0\" ?>", "<?xml version=\"1.0\" encoding=\"UTF-8\"?>");								

				int i = 1;
				// The number 17 is the length of the matched image prefix, so the path runs up to
				// the next quote. Replace swaps every use of that file URL at once. This means the
				// loop always ends, and an image used twice shares one cid and one counter value.
				// Example: the second distinct image becomes cid:image2 plus its extension. %20 is
				// decoded only to read the extension.
				while (sOutput.IndexOf("img src=\"file:///") > 0)
				{
					int iPosFrom = sOutput.IndexOf("img src=\"file:///");					
					int iPosTo = sOutput.Substring(iPosFrom + 17, sOutput.Length - (iPosFrom + 17)).IndexOf("\"");

					string sPath = sOutput.Substring(iPosFrom + 17, iPosTo);
					string sRealFileName = sPath.Replace("%20", " ");
                    string sNeuerLink = "cid:image" + i.ToString() + "." + Routines.FileExtension(sRealFileName);
					sOutput = sOutput.Replace("file:///" + sPath, sNeuerLink);
					i++;
				}
			}
			catch
			{
				return HtmlInput;
			}
			return sOutput;
		}

		/// <summary>
		/// Für die Anzeige in TX- Textcontrol HTML-Engine brauchen wir oft den Stream
		/// </summary>
		public static string PrepareEmailForTXTextcontrol(string HtmlInput, List<ParamString> InlineAttachments)
		{
			string sOutput = HtmlInput;
			try
			{
				// For each attachment, the cid reference is replaced by a file URL built from its
				// stored path, with spaces written as %20 and backslashes as forward slashes. Any
				// failure returns the input with no replacements.
				foreach (ParamString ps in InlineAttachments)
				{
					string sPart1 = "src=\"cid:" + ps.GetValue("ContentId").ToString();
					string sPart2 = "src=\"file:///" + ps.GetValue("Path").ToString().Replace(" ", "%20").Replace("\\", "/");
					sOutput = sOutput.Replace(sPart1, sPart2);
				}
			}
			catch
			{
				return HtmlInput;
			}
			return sOutput;
		}

		/// <summary>
		/// Da Textcontrol die base64-Formatierung nicht versteht, wird die Datei auf der Festplatte benötigt/gespeichert
		/// </summary>
		public static List<string> GetInlineAttachments(string HtmlInput)
		{
			List<string> ContentIds = new List<string>();
			try
			{
				string sOutput = HtmlInput;
				while (sOutput.IndexOf("src=\"cid:") > 0)
				{					
					int iPosFrom = sOutput.IndexOf("src=\"cid:");
					// The number 9 is the length of the cid prefix, so the content ID runs up to
					// the closing quote.
					int iPosTo = sOutput.IndexOf("\"", iPosFrom + 9);
					string sContentID = sOutput.Substring(iPosFrom + 9, iPosTo - (iPosFrom + 9));

					ContentIds.Add(sContentID);
					// Overwriting every occurrence of that ID with a marker lets the loop move on,
					// and it also means each ID is collected only once. If something fails, the
					// IDs found so far are returned.
					sOutput = sOutput.Replace("src=\"cid:" + sContentID, "abgeholt");					
				}
			}
			catch
			{
				return ContentIds;
			}
			return ContentIds;
		}

		/// <summary>
		/// HTML-Ausgabe in Datei umwandeln
		/// </summary>
		public static bool GenerateHTMLFile(string HtmlInput, string Path)
		{	
			try
			{
				// Overwrites any existing file, and writes with Encoding.Default, the system's
				// default code page, instead of UTF-8. Any failure returns false.
				StreamWriter sw = new StreamWriter(Path, false, Encoding.Default);
				sw.Write(HtmlInput);
				sw.Flush();
				sw.Dispose();
				return true;
			}
			catch
			{
				return false;
			}
		}

		public static string ConvertRTFToPlainText(string sRTFText)
		{
			try
			{
				string sReturn = "";
				// The RichTextBox control parses the RTF. Invalid RTF throws, and the original
				// text is then returned unchanged.
				using (RichTextBox rtb = new RichTextBox())
				{
					rtb.Rtf = sRTFText;
					sReturn = rtb.Text;
				}
				return sReturn;
			}
			catch (Exception)
			{
				return sRTFText;
			}
			
		}

		public static string ConvertPlainTextToRTF(string sPlainText)
		{
			string sReturn = "";
			// The control generates RTF for the text. Unlike the reverse conversion, errors here
			// reach the caller.
			using (RichTextBox rtb = new RichTextBox())
			{
				rtb.Text = sPlainText;
				sReturn = rtb.Rtf;
			}
			return sReturn;
		}

		public static bool IsHtmlMail(string body)
		{
			try
			{
				// Compares without case and needs the closing tag past index 0. Null or empty
				// input gives false.
				if (body.ToLower().IndexOf("</html>") > 0)
				{
					return true;
				}
				return false;
			}
			catch (Exception)
			{
				return false;
			}
		}

		public static bool IsRTFMail(string body)
		{
			try
			{
				// The lowercased body must start with the RTF header, so the check ignores the
				// case of the header.
				if (body.ToLower().StartsWith("{\\rtf1\\"))
				{
					return true;
				}
				return false;
			}
			catch (Exception)
			{
				return false;
			}
		}

		public static string RemoveHeadTagFromHtml(string body)
		{
			string sReturnValue = body;

			// Removes the block from the opening head tag through the 7-character closing tag.
			// Matching is case-sensitive and applies only when the opening tag is past index 0.
			int iPos = body.IndexOf("<head>");
			if (iPos > 0)
			{
				int iPos2 = body.IndexOf("</head>");
				sReturnValue = body.Remove(iPos, (iPos2 + 7) - iPos);
			}
			return sReturnValue;
		}

		public static string ReplaceAllSpecialChars(string sText)
		{			
			// Replaces each listed symbol with an ASCII sequence, and the ohm sign is removed. All
			// other characters stay as they are.
			string sReturnValue = sText.Replace("≥", ">=").Replace("≤", "<=").Replace("↔", "<->").Replace("→", "->").Replace("Ω", "").Replace("¼", "1/4").Replace("½", "1/2").Replace("¾", "3/4").Replace("±", "+-").Replace("≠", "<>");			
			return sReturnValue;
		}

		public static string PrepareForXML(string sText)
		{
			// Removes slashes, backslashes, asterisks, hash signs and spaces, and does not escape
			// anything.
			string sReturnValue = sText.Replace("/", "").Replace("\\", "").Replace("*", "").Replace("#", "").Replace(" ", "");
			return sReturnValue;
		}

		#region Prüfsummenberechnungen

		public static int Crossfoot(string s)
		{
			int iReturnValue = 0;
			try
			{
				for (int i = 0; i < s.Length; i++)
				{
					char kar = Convert.ToChar(s.Substring(i, 1));
					// Adds the numeric character codes, not digit values. Example: "AB" gives 65 +
					// 66 = 131.
					iReturnValue += kar;
				}
			}
			catch
			{
			}
			return iReturnValue;
		}

		public static int Crossfoot(int digits)
		{
			int iReturnValue = 0;
			try
			{
				for (int i = 0; i < digits.ToString().Length; i++)
				{
					// Adds the decimal digits, so 1234 gives 10. For a negative number the minus
					// sign fails to convert, the loop is left at once, and -12 gives 0.
					iReturnValue += Convert.ToInt32(digits.ToString().Substring(i, 1));
				}
			}
			catch
			{
			}
			return iReturnValue;
		}

		#endregion

		/// <summary>
		/// Datei öffnen
		/// </summary>
		public static string FileOpenDialog(string FilterBed)
		{	
			try
			{
				string FileName = "";
				using (OpenFileDialog openFileDialog = new OpenFileDialog())
				{
					openFileDialog.FileName = "";
					openFileDialog.Filter = FilterBed.ToString();
					// The dialog result is ignored. Cancelling leaves FileName empty, so "" means
					// nothing was chosen. The filter uses the usual "Text|*.txt" form.
					openFileDialog.ShowDialog();
					FileName = openFileDialog.FileName.ToString();
				}
				return FileName;
			}
			catch (Exception ex)
			{
				XtraMessageBox.Show(ex.Message);
				return "";
			}
		}// FileOpenDialogs


		/// <summary>
		/// Dateiname speichern
		/// </summary>
		public static string FileSaveDialog(string FilterBed)
		{
			// Passes an empty default name, and cancelling also gives "".
			return FileSaveDialog(FilterBed, "");
		}

		/// <summary>
		/// Dateiname speichern
		/// </summary>
		public static string FileSaveDialog(string FilterBed, string DefaultFilename)
		{
			try
			{
				string FileName = "";
				using (SaveFileDialog fileDialog = new SaveFileDialog())
				{
					fileDialog.FileName = DefaultFilename;
					fileDialog.Filter = FilterBed.ToString();
					fileDialog.ShowDialog();
					FileName = fileDialog.FileName.ToString();
				}
				return FileName;
			}
			catch (Exception ex)
			{				
				//Meldung herausgeben!
				XtraMessageBox.Show(ex.Message);				
				return "";
			}
		}

		/// <summary>
		/// einfache SQL- Anweisung ausführen
		/// </summary>
		public static void ExecuteSQL(string SQLText, IDbConnection ConnectionTemp)
		{
			// Runs the text exactly as given on the passed connection, which must already be open.
			// The number of affected rows is discarded, and errors reach the caller.
			IDbCommand cmd = ConnectionTemp.CreateCommand();
			cmd.CommandText = SQLText;
			cmd.ExecuteNonQuery();
		}
		
		public static void ReplaceWorkingDescription(ref ParamString Orginal, bool Import)
		{			
			string WorkingDescription = Orginal.GetValue("WorkingDescription").ToString();
			string NewWorkingDescription = "";

			// Import turns each "#!#" marker into CR LF, and export does the reverse, so the two
			// directions undo each other for stored text.
			string From = "#!#";
			string To = "\r\n";
			if (Import)
			{
				NewWorkingDescription = WorkingDescription.Replace(From, To);
			}
			else
			{
				NewWorkingDescription = WorkingDescription.Replace(To, From);
			}

			Orginal.SetValue("WorkingDescription", NewWorkingDescription);
		}

        public static string GetWorkPosData(string descriptionLine2, string fieldName)
        {            
            string sValue = "";
            try
            {                
                // The line must split on "/" into exactly three parts: employee, wage type and
                // workday. Any other count, or an unknown field name, gives "". Example: "7/2/x"
                // with "IdEmployee" gives "7". Only the workday part is passed through
                // DataHandler.CString.
                string[] TempParts = descriptionLine2.Split(System.Convert.ToChar("/"));
                if (TempParts.Length == 3)
                {
                    switch (fieldName)
                    {
                        case "IdEmployee":
                            sValue = TempParts[0];
                            break;

                        case "IdWageType":
                            sValue = TempParts[1];
                            break;

                        case "Workday":
                            sValue = DataHandler.CString(TempParts[2]);
                            break;
                    }
                }
            }
            catch
            {
            }

            return sValue;
        }
	}
}
