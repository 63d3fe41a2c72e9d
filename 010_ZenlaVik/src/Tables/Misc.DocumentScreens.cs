using System;
using System.Data;
using ZallaFen;

namespace ZenlaVik.Tables
{
	// Members that the document screens (setup, print journal, order details, serial numbers, assemblies) use.
	public partial class Accounts
	{
		/// <summary>All accounts (ID, Lettering) for a picker.</summary>
		public DataTable GetTable()
		{
			return GetTable("SELECT ID, Lettering FROM tblAccounts ORDER BY ID");
		}

		/// <summary>The accounts as the values of a filter field: the ID under the field's name, the lettering under the caption (SDSelect shows the caption's column).</summary>
		public DataTable GetTable(string caption, string fieldname)
		{
			DataTable dt = GetTable("SELECT ID AS `" + fieldname + "`, Lettering AS `" + caption + "` FROM tblAccounts ORDER BY ID");
			dt.TableName = fieldname;
			return dt;
		}
	}

	public partial class Companies
	{
		/// <summary>A new company with the number.</summary>
		public void Add(int nr)
		{
			Add();
			Nr = nr;
		}
	}

	public partial class DocsIds
	{
		/// <summary>Deletes the doc number ranges of a company.</summary>
		public void Delete(object idCompany)
		{
			Exec("DELETE FROM tblDocs_Ids WHERE IdCompany=@p0", DataHandler.CInt(idCompany));
		}
	}

	public partial class FileAttachments
	{
		/// <summary>Number of files linked to the record of the table; the key fields and values are lists separated by |.</summary>
		public int Count(string sourceTable, string sourceFields, string sourceIds)
		{
			return DataHandler.CInt(Scalar("SELECT COUNT(*) FROM tblFileAttachments WHERE SourceTable=@p0 AND SourceField=@p1 AND SourceId=@p2", sourceTable, sourceFields, sourceIds));
		}
	}

	public partial class Objects_Details
	{
		public object IdSupplier { get { return G(); } set { S(value); } }
	}

	public partial class Articles_BulkPrices
	{
		/// <summary>Bulk price as GetBulkPrice; message tells the quantity step the price comes from.</summary>
		public double GetBulkPrice(bool purchase, double quantity, string idAdress, DateTime date, ref string message)
		{
			double d = GetBulkPrice(!purchase, quantity, idAdress, date);
			message = d > 0 ? "Staffelpreis " + d.ToString("#,##0.00") + " ab Menge " + DataHandler.CString(Scalar("SELECT MAX(QuantityFrom) FROM tblArticles_BulkPrices WHERE IdArticle=@p0 AND " + (purchase ? "UseForPurchase" : "UseForSale") + "<>0 AND QuantityFrom<=@p1", DataHandler.CString(ArticleId ?? IdArticle), quantity)) : "";
			return d;
		}
	}

	public partial class DocsMerchandise_Details_AssembliesHeader
	{
		/// <summary>Material of the assembly lines at purchase prices.</summary>
		public double MerchandiseArticles
		{
			get { return PurchasePriceIncludingAssemblies(true); }
		}

		/// <summary>Sum of the assembly lines (quantity x pieces x price / price unit) at purchase or sales prices of their articles.</summary>
		public double PurchasePriceIncludingAssemblies(bool bPurchase)
		{
			double d = 0;
			Articles art = new Articles(_conDb, mTransaction);
			foreach (DataRow r in Assembly.Query().Rows)
			{
				if (!art.Read(DataHandler.CString(r["ArticleId"]), ExHandler.enuExHandling.ExIgnore)) continue;
				double q = DataHandler.CDouble(r["Quantity"]) * (DataHandler.CDouble(r["Pieces"]) == 0 ? 1 : DataHandler.CDouble(r["Pieces"]));
				double pu = DataHandler.CDouble(art.PurchasePriceUnit) == 0 ? 1 : DataHandler.CDouble(art.PurchasePriceUnit);
				d += q * art.PurchasePriceIncludingAssemblies(bPurchase) / pu;
			}
			return d;
		}

		/// <summary>Deletes the lines of this assembly version (they are rewritten from the grid).</summary>
		public void DeleteAll()
		{
			Assembly.DeleteAll();
		}

		/// <summary>Loads the article's assembly (its parts in tblArticles_Assemblies) as the lines of this (new) assembly version.</summary>
		public bool LoadAssembly()
		{
			DataTable dt = GetTable("SELECT * FROM tblArticles_Assemblies WHERE IdArticle=@p0 ORDER BY Line", DataHandler.CString(IdArticle));
			foreach (DataRow r in dt.Rows)
			{
				Assembly.Add();
				foreach (string f in new[] { "IdArticle", "Line", "Indent", "PosType", "ArticleId", "Pieces", "Quantity" }) Assembly.FieldValSet(f, r[f]);
				Assembly.AssemblyVersion = AssemblyVersion;
				Assembly.Update();
			}
			return dt.Rows.Count > 0;
		}
	}
}

namespace ZenlaVik.Tables
{
	public partial class DocsIds
	{
		public bool Read(object idCompany, object idDocType)
		{
			return Read(idCompany, idDocType, ExHandler.enuExHandling.ExIgnore);
		}
	}

	public partial class DocsMerchandise
	{
		public bool Read(object idDoc, object idDocType)
		{
			// Calls Read(idDoc, onEx) land here too (the override is no candidate beside this
			// overload): they read the doc of the company and type set on this object (as the report
			// loops set them before reading), else of those it was made for.
			if (idDocType is ExHandler.enuExHandling onEx)
			{
				object type = IdDocType, company = IdCompany;
				return Read(idDoc, DataHandler.CInt(type) != 0 ? type : miIdDocType, DataHandler.CInt(company) != 0 ? company : miIdCompany, onEx);
			}
			return Read(idDoc, idDocType, ExHandler.enuExHandling.ExIgnore);
		}
	}
}

namespace ZenlaVik.Tables
{
	public partial class DocsMerchandise_Details_Specifications
	{
		public bool Read(string guid, string line, ExHandler.enuExHandling onEx)
		{
			return ReadWhere(onEx, "SpecificationGuid=@p0 AND Line=@p1", guid, DataHandler.CInt(line));
		}

		/// <summary>A new specification line of the position (guid) taking the fields of the row (a specification position's detail).</summary>
		public void Add(string guid, DataRow row)
		{
			Add();
			foreach (DataColumn col in row.Table.Columns)
				if (col.ColumnName != "IdAuto" && FieldExists(col.ColumnName)) FieldValSet(col.ColumnName, row[col]);
			FieldValSet("SpecificationGuid", guid);
		}
	}
}

namespace ZenlaVik.Tables
{
	public partial class Objects
	{
		/// <summary>Reads the (first) object of the adress in the company.</summary>
		public bool Read(string idAdress, string idCompany, ExHandler.enuExHandling onEx)
		{
			return ReadWhere(onEx, "IdCompany=@p0 AND IdDocType=@p1 AND IdAdress=@p2 ORDER BY IdDoc", DataHandler.CInt(idCompany), miIdDocType, idAdress);
		}
	}
}
