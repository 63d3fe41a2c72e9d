/*
 * Binds the class to tblSpecification_SubGroups and exposes its columns as untyped object
 * properties. Positions is built on first access with this object's connection and transaction, so
 * work on positions joins the same transaction as the sub group.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public partial class Specification_SubGroups : TableBase
	{
		public Specification_SubGroups(IDbConnection conDb) : this(conDb, null) { }
		/// <summary>
		/// Init names the table after the base constructor has received the connection and the
		/// transaction, which may be null.
		/// </summary>
		public Specification_SubGroups(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction) { Init("tblSpecification_SubGroups"); }

		private Specification_Positions mclsPositions;
		public Specification_Positions Positions { get { return mclsPositions ?? (mclsPositions = new Specification_Positions(_conDb, mTransaction)); } }

		public object IdBook { get => G(); set => S(value); }
		public object GroupNumber { get => G(); set => S(value); }
		public object SubGroupNumber { get => G(); set => S(value); }
		public object PosNr { get => G(); set => S(value); }
		public object DescriptionLine1 { get => G(); set => S(value); }
		public object DescriptionLine2 { get => G(); set => S(value); }

		public override bool Read(string sID, ExHandler.enuExHandling iOnEx)
		{
			// This override keys on SubGroupNumber alone, without book or group. The
			// three-argument Read narrows the match to all three keys.
			return this.ReadRow(iOnEx, "SELECT * FROM tblSpecification_SubGroups WHERE SubGroupNumber=@p0", sID);
		}
	}
}
