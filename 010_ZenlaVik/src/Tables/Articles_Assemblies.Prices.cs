/*
 * Prices the parts list of one owning article. OwnerId takes the ID from Parent, which
 * Articles.Assembly sets, or else from the Articles property's record. SumParts and the id-based
 * methods in the other part of this class sum direct parts only. PartsPrice descends through
 * sub-assemblies recursively, using a path set to stop on cycles.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ZallaFen;

namespace ZenlaVik.Tables
{
	// Members of Articles_Assemblies for the assembly of the article in Articles (the article the assembly object belongs to).
	public partial class Articles_Assemblies
	{
		/// <summary>
		/// Without Parent, the ID comes from whatever record the lazily created Articles object
		/// last read.
		/// </summary>
		private string OwnerId { get { return DataHandler.CString((Parent ?? Articles).ID); } }

		private double SumParts(string col, string cond)
		{
			// Unlike Sum, this does not divide by PurchasePriceUnit. The col and cond arguments
			// become SQL text; only the fixed strings below are passed in.
			return DataHandler.CDouble(Scalar("SELECT SUM(S.Quantity * A." + col + ") FROM tblArticles_Assemblies S INNER JOIN tblArticles A ON A.ID=S.ArticleId WHERE S.IdArticle=@p0 AND " + cond, OwnerId));
		}

		public void DeleteAll()
		{
			DeleteAll(OwnerId);
		}

		public DataTable Query(string idArticle, ExHandler.enuExHandling onEx)
		{
			try
			{
				// An empty or null idArticle falls back to the owner. On failure the exception
				// goes to the handler with onEx, and an empty table is returned.
				return Query(string.IsNullOrEmpty(idArticle) ? OwnerId : idArticle);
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
			return withSubAssemblies ? PartsPrice(OwnerId, "PurchasePrice", new HashSet<string>()) : PurchasePriceAssembly(OwnerId);
		}

		public double SalesPriceAssembly(bool withSubAssemblies)
		{
			return withSubAssemblies ? PartsPrice(OwnerId, "SalesPriceFixed", new HashSet<string>()) : SalesPriceAssembly(OwnerId);
		}

		public double ListPriceAssembly(bool withSubAssemblies)
		{
			return withSubAssemblies ? PartsPrice(OwnerId, "ListPrice", new HashSet<string>()) : ListPriceAssembly(OwnerId);
		}

		private double PartsPrice(string idArticle, string col, HashSet<string> path)
		{
			// Add fails when the article is already on the current descent path, so a loop such as
			// A→B→A contributes 0 instead of recursing without end.
			if (!path.Add(idArticle)) return 0;
			double d = 0;
			foreach (DataRow r in GetTable("SELECT S.ArticleId, S.Quantity, A." + col + " / A.PurchasePriceUnit AS Price, EXISTS(SELECT 1 FROM tblArticles_Assemblies X WHERE X.IdArticle=A.ID) AS HasAssembly FROM tblArticles_Assemblies S INNER JOIN tblArticles A ON A.ID=S.ArticleId WHERE S.IdArticle=@p0", idArticle).Rows)
				d += DataHandler.CDouble(r["Quantity"]) * (DataHandler.CBoolean(r["HasAssembly"]) ? PartsPrice(DataHandler.CString(r["ArticleId"]), col, path) : DataHandler.CDouble(r["Price"]));
			// Removing the ID again lets the same part appear in sibling branches and still be
			// counted there.
			path.Remove(idArticle);
			return d;
		}

		// Wage parts are the loan (Lohn) articles; the other parts are material.
		public double PurchasePriceAssemblySalary() { return SumParts("PurchasePrice", "A.IsLoanArticle<>0"); }
		public double SalesPriceAssemblySalary() { return SumParts("SalesPriceFixed", "A.IsLoanArticle<>0"); }
		public double CalcAssemblyMaterial(bool bPurchasePrice) { return SumParts(bPurchasePrice ? "PurchasePrice" : "SalesPriceFixed", "A.IsLoanArticle=0"); }
	}
}
