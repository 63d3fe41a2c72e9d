using System;
using ZallaFen;

namespace ZenlaVik.Tables
{
	// Members of Articles that the document and calculation positions use.
	public partial class Articles
	{
		/// <summary>Is the number the miscellaneous article (free text and price)?</summary>
		public bool IsMiscellaneousArticle(string idArticle)
		{
			return (idArticle ?? "").Trim() == "999999";
		}

		/// <summary>Sales price of the read article by the price formula (AppSettings.enuPriceFormulas): purchase or list price times the default or the article's multiplier, list price or fixed sales price.</summary>
		public double CalcSalesPrice(int priceFormula, double defaultMulti1, double defaultMulti2)
		{
			double purchase = DataHandler.CDouble(PurchasePrice), list = DataHandler.CDouble(ListPrice);
			double artMulti1 = DataHandler.CDouble(SalesPriceMulti1);
			double artMulti2 = FieldExists("SalesPriceMulti2") ? DataHandler.CDouble(FieldValGet("SalesPriceMulti2")) : artMulti1;
			switch ((AppSettings.enuPriceFormulas)priceFormula)
			{
				case AppSettings.enuPriceFormulas.Einkaufspreis_x_StandardMulti1: return purchase * defaultMulti1;
				case AppSettings.enuPriceFormulas.Einkaufspreis_x_StandardMulti2: return purchase * defaultMulti2;
				case AppSettings.enuPriceFormulas.Einkaufspreis_x_ArtikelMulti1: return purchase * artMulti1;
				case AppSettings.enuPriceFormulas.Einkaufspreis_x_ArtikelMulti2: return purchase * artMulti2;
				case AppSettings.enuPriceFormulas.Listenpreis: return list;
				case AppSettings.enuPriceFormulas.Listenpreis_x_StandardMulti1: return list * defaultMulti1;
				case AppSettings.enuPriceFormulas.Listenpreis_x_StandardMulti2: return list * defaultMulti2;
				case AppSettings.enuPriceFormulas.Listenpreis_x_ArtikelMulti1: return list * artMulti1;
				case AppSettings.enuPriceFormulas.Listenpreis_x_ArtikelMulti2: return list * artMulti2;
				default: return DataHandler.CDouble(SalesPriceFixed);
			}
		}

		/// <summary>Surcharge by the formula of an ARTSURCHARGE constant, e.g. "{Menge} * {Gewicht} * 2": the placeholders take the values, the expression is computed.</summary>
		public double Surcharge(string formula, float quantity, double listPrice, double purchasePrice, double salesPrice, uint priceUnit, float weightKg, object assemblySurcharge,
			double lengthMM = 0, double widthMM = 0, double heightMM = 0, int idMaterial = 0)
		{
			if (string.IsNullOrWhiteSpace(formula)) return 0;
			double pu = priceUnit == 0 ? 1 : priceUnit, metal = 0;
			if (formula.Contains("{Metallpreis}"))
			{
				int mat = idMaterial != 0 ? idMaterial : DataHandler.CInt(FieldExists("IdMaterial") ? FieldValGet("IdMaterial") : 0);
				metal = DataHandler.CDouble(Scalar("SELECT PricePer1 FROM tblMetalPricing WHERE Materialnumber=@p0 ORDER BY MetalDate DESC", mat));
			}
			string[,] vars =
			{
				{ "{Einkaufspreis}", N(purchasePrice) }, { "{NetPrice}", N(purchasePrice) }, { "{Verkaufspreis}", N(salesPrice) }, { "{Listenpreis}", N(listPrice) },
				{ "{Menge}", N(quantity) }, { "{Quantity}", N(quantity) }, { "{Gewichtsanteil}", N(weightKg) }, { "{Gewicht}", N(weightKg) }, { "{MaterialWeightKg}", N(weightKg) },
				{ "{Länge}", N(lengthMM) }, { "{Breite}", N(widthMM) }, { "{Höhe}", N(heightMM) }, { "{Preiseinheit}", N(pu) }, { "{PriceUnit}", N(pu) },
				{ "{Stücklistenaufschlag}", N(DataHandler.CDouble(assemblySurcharge)) }, { "{AssemblySurcharge}", N(DataHandler.CDouble(assemblySurcharge)) },
				{ "{Betrag}", N(quantity * salesPrice / pu) }, { "{Metallpreis}", N(metal) }
			};
			string expr = formula;
			for (int i = 0; i < vars.GetLength(0); i++) expr = expr.Replace(vars[i, 0], vars[i, 1]);
			try
			{
				return Math.Round(DataHandler.CDouble(new System.Data.DataTable().Compute(expr, "")), 4);
			}
			catch (Exception ex)
			{
				_clsExHandler.HandleException(ex, ExHandler.enuExHandling.ExIgnore);
				return 0;
			}
		}

		private static string N(double d)
		{
			return d.ToString(System.Globalization.CultureInfo.InvariantCulture);
		}
	}

	public partial class Adress
	{
		/// <summary>Next free accounting number from the start number on.</summary>
		public int NextFreeIdAccounting(int startId)
		{
			return Math.Max(startId, NextFreeIdAccounting());
		}
	}
}
