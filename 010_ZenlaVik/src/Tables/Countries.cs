/*
 * Maps the rows of tblCountries to a table object whose column properties are read and written
 * through the base class, with one constructor for a plain connection and one that joins an open
 * transaction.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public partial class Countries : TableBase
	{
		public Countries(IDbConnection conDb) : base(conDb)
		{
			Init("tblCountries");
		}

		public Countries(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction)
		{
			Init("tblCountries");
		}

		public object ID { get { return G(); } set { S(value); } }
		public object Country { get { return G(); } set { S(value); } }
		public object Nr { get { return G(); } set { S(value); } }
		public object Shortcut { get { return G(); } set { S(value); } }
		public object Description { get { return G(); } set { S(value); } }
		public object IsMemberOfEU { get { return G(); } set { S(value); } }

		/// <summary>
		/// Answers "Country" to the base class's ListDisplay query, so that column is the one the
		/// base uses wherever it asks for a display column.
		/// </summary>
		protected override string ListDisplay
		{
			get { return "Country"; }
		}
	}
}
