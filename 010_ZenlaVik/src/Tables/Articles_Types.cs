/*
 * Maps the article types table (ID and Description) on a connection and an optional transaction;
 * list filling is in the other part of the class.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public partial class Articles_Types : TableBase
	{
		public Articles_Types(IDbConnection conDb) : base(conDb)
		{
			Init("tblArticles_Types");
		}

		public Articles_Types(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction)
		{
			Init("tblArticles_Types");
		}

		public object ID { get { return G(); } set { S(value); } }
		public object Description { get { return G(); } set { S(value); } }
	}
}
