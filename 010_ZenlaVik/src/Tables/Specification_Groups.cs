/*
 * Record class for the groups of a specification book, keyed by IdBook and GroupNumber. Count
 * gives the number of groups in one book. The SubGroups helper, made once with the same connection
 * and transaction, reaches the next level down.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public partial class Specification_Groups : TableBase
	{
		public Specification_Groups(IDbConnection conDb) : this(conDb, null) { }
		public Specification_Groups(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction) { Init("tblSpecification_Groups"); }

		private Specification_SubGroups mclsSubGroups;
		public Specification_SubGroups SubGroups { get { return mclsSubGroups ?? (mclsSubGroups = new Specification_SubGroups(_conDb, mTransaction)); } }

		public object IdBook { get => G(); set => S(value); }
		public object GroupNumber { get => G(); set => S(value); }
		public object PosNr { get => G(); set => S(value); }
		public object DescriptionLine1 { get => G(); set => S(value); }
		public object DescriptionLine2 { get => G(); set => S(value); }

		public int Count(string idBook)
		{
			return DataHandler.CInt(this.Scalar("SELECT COUNT(*) FROM tblSpecification_Groups WHERE IdBook=@p0", idBook));
		}

		// A group of the book read last.
		public override bool Read(string sID, ExHandler.enuExHandling iOnEx)
		{
			// Passes sID as the group within the book held in mIdBook, through the three-part
			// Read.
			return Read(mIdBook, sID, iOnEx);
		}
	}
}
