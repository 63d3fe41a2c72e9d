/*
 * Gives access to tblDocs_Ids, one row per company and document type, holding the next document
 * number, its increment, paths and templates. Both constructors bind the same table, and Read
 * loads the single row for a company and type pair.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public partial class DocsIds : TableBase
	{
		public DocsIds(IDbConnection conDb) : base(conDb)
		{
			Init("tblDocs_Ids");
		}

		public DocsIds(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction)
		{
			Init("tblDocs_Ids");
		}

		public object IdCompany { get { return G(); } set { S(value); } }
		public object IdDocType { get { return G(); } set { S(value); } }
		public object NextDocId { get { return G(); } set { S(value); } }
		public object Increment { get { return G(); } set { S(value); } }
		public object UseNextDocIdFrom { get { return G(); } set { S(value); } }
		public object DocPath { get { return G(); } set { S(value); } }
		public object Template { get { return G(); } set { S(value); } }
		public object TemplateForMail { get { return G(); } set { S(value); } }
		public object AdditionalFiles { get { return G(); } set { S(value); } }
		public object AllowWYSIWYGMode { get { return G(); } set { S(value); } }

		public bool Read(object idCompany, object idDocType, ExHandler.enuExHandling onEx)
		{
			return ReadWhere(onEx, "IdCompany=@p0 AND IdDocType=@p1", DataHandler.CInt(idCompany), DataHandler.CInt(idDocType));
		}
	}
}
