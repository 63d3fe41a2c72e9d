using System;
using System.Data;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public partial class Articles
	{
		// A new article record with the given number.
		public void Add(string id)
		{
			Add();
			ID = id;
		}
	}

	public partial class Articles_Groups
	{
		public DataTable Query(bool onlyMainGroups, bool onlyForCashBox)
		{
			return Query(onlyMainGroups, onlyForCashBox, null);
		}

		// Groups (only main groups / only those for the cash box) by ID; where is a condition of the caller.
		public DataTable Query(bool onlyMainGroups, bool onlyForCashBox, string where)
		{
			string sql = "SELECT * FROM tblArticles_Groups WHERE 1=1";
			if (onlyMainGroups) sql += " AND (GroupingSub IS NULL OR GroupingSub='')";
			if (onlyForCashBox) sql += " AND IsForCashBox<>0";
			if (!string.IsNullOrEmpty(where)) sql += " AND (" + where + ")";
			return GetTable(sql + " ORDER BY ID");
		}
	}

	public partial class Articles_Assemblies
	{
		// The article the assembly belongs to (set by Articles.Assembly).
		internal Articles Parent;

		// The parts of the article's assembly; ArticleId is the part's article.
		public DataTable Query()
		{
			return GetTable("SELECT * FROM tblArticles_Assemblies WHERE IdArticle=@p0 ORDER BY Line", OwnerId);
		}
	}
}
