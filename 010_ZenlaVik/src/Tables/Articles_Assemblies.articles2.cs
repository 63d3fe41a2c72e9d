using System;
using System.Collections.Generic;
using System.Data;
using ZallaFen;

namespace ZenlaVik.Tables
{
	// Members of Articles_Assemblies for the assembly of the article in Articles (the article the assembly object belongs to).
	public partial class Articles_Assemblies
	{
		private string ArticleId { get { return DataHandler.CString((Parent ?? Articles).ID); } }

		private double SumParts(string col, string cond)
		{
			return DataHandler.CDouble(Scalar("SELECT SUM(S.Quantity * A." + col + ") FROM tblArticles_Assemblies S INNER JOIN tblArticles A ON A.ID=S.IdAssemblyArticle WHERE S.IdArticle=@p0 AND " + cond, ArticleId));
		}

		public void DeleteAll()
		{
			DeleteAll(ArticleId);
		}

		public DataTable Query(string idArticle, ExHandler.enuExHandling onEx)
		{
			try
			{
				return Query(string.IsNullOrEmpty(idArticle) ? ArticleId : idArticle);
			}
			catch (Exception ex)
			{
				_clsExHandler.HandleException(ex, onEx);
				return new DataTable();
			}
		}

		/// <summary>Purchase (list) price of the parts: all levels (withSubAssemblies) or the parts' own prices.</summary>
		public double PurchasePriceAssembly(bool withSubAssemblies)
		{
			return withSubAssemblies ? PartsPrice(ArticleId, "PurchasePrice", new HashSet<string>()) : PurchasePriceAssembly(ArticleId);
		}

		public double SalesPriceAssembly(bool withSubAssemblies)
		{
			return withSubAssemblies ? PartsPrice(ArticleId, "SalesPriceFixed", new HashSet<string>()) : SalesPriceAssembly(ArticleId);
		}

		public double ListPriceAssembly(bool withSubAssemblies)
		{
			return withSubAssemblies ? PartsPrice(ArticleId, "ListPrice", new HashSet<string>()) : ListPriceAssembly(ArticleId);
		}

		private double PartsPrice(string idArticle, string col, HashSet<string> path)
		{
			if (!path.Add(idArticle)) return 0;
			double d = 0;
			foreach (DataRow r in GetTable("SELECT S.IdAssemblyArticle, S.Quantity, A." + col + " AS Price, A.HasAssembly FROM tblArticles_Assemblies S INNER JOIN tblArticles A ON A.ID=S.IdAssemblyArticle WHERE S.IdArticle=@p0", idArticle).Rows)
				d += DataHandler.CDouble(r["Quantity"]) * (DataHandler.CBoolean(r["HasAssembly"]) ? PartsPrice(DataHandler.CString(r["IdAssemblyArticle"]), col, path) : DataHandler.CDouble(r["Price"]));
			path.Remove(idArticle);
			return d;
		}

		// Wage parts are the loan (Lohn) articles; the other parts are material.
		public double PurchasePriceAssemblySalary() { return SumParts("PurchasePrice", "A.IsLoanArticle<>0"); }
		public double SalesPriceAssemblySalary() { return SumParts("SalesPriceFixed", "A.IsLoanArticle<>0"); }
		public double CalcAssemblyMaterial(bool bPurchasePrice) { return SumParts(bPurchasePrice ? "PurchasePrice" : "SalesPriceFixed", "A.IsLoanArticle=0"); }
	}
}
