/*
 * Maps the actions of a complaint, each with a type, description, date and employee. It lists or
 * deletes them by a complaint id given as a string; the int overloads are in the other part of the
 * class.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public partial class Complaint_Action : TableBase
	{
		public Complaint_Action(IDbConnection conDb) : base(conDb)
		{
			Init("tblComplaint_Action");
		}

		public Complaint_Action(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction)
		{
			Init("tblComplaint_Action");
		}

		public object IdAuto { get { return G(); } set { S(value); } }
		public object IdComplaint { get { return G(); } set { S(value); } }
		public object IdActionType { get { return G(); } set { S(value); } }
		public object Description { get { return G(); } set { S(value); } }
		public object DateOfAction { get { return G(); } set { S(value); } }
		public object IdEmployee { get { return G(); } set { S(value); } }

		// The stored IdActionType: 1 immediate, 2 planned, 3 introduced, 4 prevention (the complaint
		// screen's grids); the other names stand for the same kinds.
		public enum ComplaintActionType
		{
			Immediate = 1, Planed = 2, Introduced = 3, Prevention = 4, Immedium = Planed, Upcoming = Introduced, Furtherly = Prevention
		}

		public DataTable Query(string idComplaint)
		{
			// Unlike the int overload, this list has no ORDER BY, so the row order is left to the
			// database.
			return GetTable("SELECT * FROM tblComplaint_Action WHERE IdComplaint=@p0", idComplaint);
		}

		public void DeleteAll(string idComplaint)
		{
			Exec("DELETE FROM tblComplaint_Action WHERE IdComplaint=@p0", idComplaint);
		}
	}
}
