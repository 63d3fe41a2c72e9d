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

		// With the person group's name, which the relation screen's column shows (PersonGroup).
		public DataTable Query(int idRelation, string orderBy, ExHandler.enuExHandling onEx)
		{
			return QuerySelect("SELECT D.*, (SELECT Lettering FROM tblConstants AS T WHERE T.Grouping = 'PRIVPERSONGRP' AND T.Nr = D.IdPrivacyPerson) AS PersonGroup FROM tblPrivacy_DataTypes D WHERE D.IdAutoPrivacy=@p0", idRelation, orderBy, onEx);
		}
	}

	public partial class Privacy_Documentation
	{
		// With the employee's name and the kind of entry, which the relation screen's columns show (Employee, BookingType).
		public DataTable Query(int idRelation, ExHandler.enuExHandling onEx)
		{
			return QuerySelect("SELECT D.*, " + (mDatabaseType == DataHandler.SupportedDatabases.MySQL ? "CONCAT(E.Surname, ' ', E.Forename)" : "E.Surname + ' ' + E.Forename") + " AS Employee, (SELECT Lettering FROM tblConstants AS T WHERE T.Grouping = 'PRIVDOC' AND T.Nr = D.IdTypeOfBooking) AS BookingType FROM tblPrivacy_Documentation D LEFT JOIN tblEmployees E ON E.ID = D.IdEmployee WHERE D.IdAutoPrivacy=@p0", idRelation, "WorkingDate", onEx);
		}
	}

	public partial class Privacy_Recipients
	{
		// With the address's names and place, which the relation screen's columns show (ACompanyName1, ...).
		public DataTable Query(int idRelation, ExHandler.enuExHandling onEx)
		{
			return QuerySelect("SELECT R.*, A.CompanyName1 AS ACompanyName1, A.CompanyName2 AS ACompanyName2, A.Zip AS AZip, A.City AS ACity, A.Country AS ACountry FROM tblPrivacy_Recipients R LEFT JOIN tblAdress A ON A.ID = R.IdAdress WHERE R.IdAutoPrivacy=@p0", idRelation, "", onEx);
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
