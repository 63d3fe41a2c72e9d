/*
 * Reads the measure rows kept per article in tblArticles_Measures: either the earliest one of an
 * article or the one with a given measure text. Both reads pass their values as parameters @p0 and
 * @p1 rather than putting them into the SQL text.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public partial class Articles_Measures : TableBase
	{
		public Articles_Measures(IDbConnection conDb) : base(conDb)
		{
			Init("tblArticles_Measures");
		}

		public Articles_Measures(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction)
		{
			Init("tblArticles_Measures");
		}

		public object IdAuto { get { return G(); } set { S(value); } }
		public object IdArticle { get { return G(); } set { S(value); } }
		public object Measure { get { return G(); } set { S(value); } }
		public object Factor { get { return G(); } set { S(value); } }

		public bool ReadFirst(string idArticle, ExHandler.enuExHandling onEx)
		{
			// ORDER BY IdAuto puts the lowest auto number first, which is the first row stored for
			// the article.
			return ReadWhere(onEx, "IdArticle=@p0 ORDER BY IdAuto", idArticle);
		}

		public bool Read2(string idArticle, string measure, ExHandler.enuExHandling onEx)
		{
			return ReadWhere(onEx, "IdArticle=@p0 AND Measure=@p1", idArticle, measure);
		}
	}
}
