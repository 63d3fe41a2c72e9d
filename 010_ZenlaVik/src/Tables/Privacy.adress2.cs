using System;
using System.Data;
using ZallaFen;

namespace ZenlaVik.Tables
{
	// List forms of the privacy register's sub tables (rows of one relation, IdAutoPrivacy) as the relation screen uses them.
	public partial class Privacy_DataTypes
	{
		public object Fieldname { get { return G(); } set { S(value); } }

		private Constants mConstants;
		public Constants Constants { get { return mConstants ?? (mConstants = new Constants(_conDb, mTransaction)); } }

		public DataTable Query(int idRelation, string orderBy, ExHandler.enuExHandling onEx)
		{
			return QueryWhere("IdAutoPrivacy", idRelation, orderBy, onEx);
		}
	}

	public partial class Privacy_Documentation
	{
		public DataTable Query(int idRelation, ExHandler.enuExHandling onEx)
		{
			return QueryWhere("IdAutoPrivacy", idRelation, "WorkingDate", onEx);
		}
	}

	public partial class Privacy_Recipients
	{
		public DataTable Query(int idRelation, ExHandler.enuExHandling onEx)
		{
			return QueryWhere("IdAutoPrivacy", idRelation, "", onEx);
		}
	}

	public partial class Adress_History
	{
		// The report as plain text (for searching and lists).
		public object ReportPlain { get { return G(); } set { S(value); } }
	}

	public partial class Rooms_Booking
	{
		public object IsPlanned { get { return G(); } set { S(value); } }
		public object IsCompletelyProcessed { get { return G(); } set { S(value); } }
		private Rooms mRooms;
		public Rooms Rooms { get { return mRooms ?? (mRooms = new Rooms(_conDb, mTransaction)); } }
	}

	public partial class Instruments_Movements
	{
		public object IsPlanned { get { return G(); } set { S(value); } }
		public object IsCompletelyProcessed { get { return G(); } set { S(value); } }
		private Instruments mInstruments;
		public Instruments Instruments { get { return mInstruments ?? (mInstruments = new Instruments(_conDb, mTransaction)); } }
	}

	public partial class Employees_WorkingTimes
	{
		public object IsPlanned { get { return G(); } set { S(value); } }
		public object IsCompletelyProcessed { get { return G(); } set { S(value); } }
	}

	public partial class DocsTypes
	{
		// The document kinds an activity can refer to: delivery notes, credit notes, letters and mails.
		public void FillListControl3(System.Windows.Forms.Control ctl)
		{
			ScreenHandler.ListControlFill(ctl, GetTable("SELECT ID, Description FROM tblDocs_Types WHERE ID IN (25,35,90,95,96) ORDER BY ID"), "Description", "ID", false, "");
		}
	}
}
