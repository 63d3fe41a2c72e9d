/*
 * Maps the numbered lines of an object and the service history of each line. Objects_Details takes
 * company, type and doc from its parent Objects row at every call, so reads, queries and new lines
 * follow the parent's current row. History does the same with the current detail line. Lines are
 * numbered per object as the highest line plus one, both when a line is copied and when it is
 * moved to another object.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	// The detail lines of an object: tblObjects_Details, key IdCompany + IdDocType + IdDoc + Line.
	public partial class Objects_Details : TableBase
	{
		/// <summary>
		/// The parent whose current row scopes every read, query and Add; History also reaches it
		/// for its query.
		/// </summary>
		internal readonly Objects mclsObject;

		public Objects_Details(IDbConnection conDb, IDbTransaction transaction, Objects obj) : base(conDb, transaction)
		{
			Init("tblObjects_Details");
			this.Keys("IdCompany", "IdDocType", "IdDoc", "Line");
			mclsObject = obj;
		}

		private Objects_Details_History mclsHistory;
		public Objects_Details_History History { get { return mclsHistory ?? (mclsHistory = new Objects_Details_History(_conDb, mTransaction, this)); } }

		public object IdCompany { get => G(); set => S(value); }
		public object IdDocType { get => G(); set => S(value); }
		public object IdDoc { get => G(); set => S(value); }
		public object Line { get => G(); set => S(value); }
		public object Description { get => G(); set => S(value); }
		public object Type { get => G(); set => S(value); }
		public object IdObjectType { get => G(); set => S(value); }
		public object IdObjectMainGroup { get => G(); set => S(value); }
		public object IdObjectSubGroup { get => G(); set => S(value); }
		public object Producer { get => G(); set => S(value); }
		public object Supplier { get => G(); set => S(value); }
		public object SerialNumber { get => G(); set => S(value); }
		public object DateOfPuttingIntoOperation { get => G(); set => S(value); }
		public object GuaranteeUntil { get => G(); set => S(value); }
		public object LastMaintenance { get => G(); set => S(value); }
		public object NextMaintenance { get => G(); set => S(value); }
		public object MonthsOfMaintenance { get => G(); set => S(value); }
		public object MaintenanceRemark { get => G(); set => S(value); }
		public object MaintenanceSum { get => G(); set => S(value); }
		public object Remark { get => G(); set => S(value); }
		public object LastUpdated { get => G(); set => S(value); }
		public object LastUser { get => G(); set => S(value); }

		public int LastLine
		{
			// Highest line of the parent's current object, not incremented; Copy and MoveToObject
			// add one themselves.
			get { return DataHandler.CInt(this.Scalar("SELECT MAX(Line) FROM tblObjects_Details WHERE IdCompany=@p0 AND IdDocType=@p1 AND IdDoc=@p2", mclsObject.IdCompany, mclsObject.IdDocType, mclsObject.IdDoc)); }
		}

		public override void Add()
		{
			base.Add();
			// Keys come from the parent, so the new line belongs to the object currently selected
			// there.
			IdCompany = mclsObject.IdCompany;
			IdDocType = mclsObject.IdDocType;
			IdDoc = mclsObject.IdDoc;
		}

		/// <summary>Reads the line of the object (ID_LINE: the key is the line number).</summary>
		public bool Read(string sID, ENUM_TABLE key)
		{
			// Delegates with ExIgnore as the error handling.
			return Read(sID, ExHandler.enuExHandling.ExIgnore);
		}

		public override bool Read(string sID, ExHandler.enuExHandling iOnEx)
		{
			// sID is the line number, converted to an int before binding.
			return this.ReadRow(iOnEx, "SELECT * FROM tblObjects_Details WHERE IdCompany=@p0 AND IdDocType=@p1 AND IdDoc=@p2 AND Line=@p3", mclsObject.IdCompany, mclsObject.IdDocType, mclsObject.IdDoc, DataHandler.CInt(sID));
		}


		public DataTable Query(string orderBy, ExHandler.enuExHandling onEx)
		{
			try
			{
				// orderBy is inserted into the SQL as text and falls back to Line when empty.
				return GetTable("SELECT * FROM tblObjects_Details WHERE IdCompany=@p0 AND IdDocType=@p1 AND IdDoc=@p2 ORDER BY " + (string.IsNullOrEmpty(orderBy) ? "Line" : orderBy), mclsObject.IdCompany, mclsObject.IdDocType, mclsObject.IdDoc);
			}
			catch (Exception ex)
			{
				_clsExHandler.HandleException(ex, onEx);
				return new DataTable();
			}
		}

		// Copies the current line to a new last line and returns its number.
		public int Copy()
		{
			int line = LastLine + 1;
			Duplicate();
			Line = line;
			Update();
			CancelUpdate();
			return line;
		}

		// Moves the current line to another object (same company and type); returns the new line number, 0 on failure.
		public int MoveToObject(string idDoc)
		{
			int line = DataHandler.CInt(this.Scalar("SELECT MAX(Line) FROM tblObjects_Details WHERE IdCompany=@p0 AND IdDocType=@p1 AND IdDoc=@p2", IdCompany, IdDocType, idDoc)) + 1;
			// One UPDATE rewrites IdDoc and Line of the row named by the current keys, so the line
			// and its new number move together; the target id passes through CInt.
			int n = this.Exec("UPDATE tblObjects_Details SET IdDoc=@p0, Line=@p1 WHERE IdCompany=@p2 AND IdDocType=@p3 AND IdDoc=@p4 AND Line=@p5", DataHandler.CInt(idDoc), line, IdCompany, IdDocType, IdDoc, Line);
			// When no row was matched, the move counts as failed and 0 is returned.
			return n > 0 ? line : 0;
		}

		public override string ToString() { return DataHandler.CString(Description); }
	}

	// The service history of an object detail line (tblObjects_Details_History).
	public class Objects_Details_History : TableBase
	{
		/// <summary>
		/// The detail line whose current row scopes Add, the read by date and Query.
		/// </summary>
		private readonly Objects_Details mclsDetails;

		public Objects_Details_History(IDbConnection conDb, IDbTransaction transaction, Objects_Details details) : base(conDb, transaction)
		{
			Init("tblObjects_Details_History");
			mclsDetails = details;
		}

		/// <summary>Reads the history row of the detail line (ID_DATE: the key is the date of report; else the IdAuto).</summary>
		public bool Read(string sID, ENUM_TABLE key)
		{
			// Only ID_DATE reads by the detail line's keys plus DateOfReport, and sID must then be
			// a date string converted with CDate. Any other key hands sID to the Read overload
			// with ExIgnore.
			if (key != ENUM_TABLE.ID_DATE) return Read(sID, ExHandler.enuExHandling.ExIgnore);
			return this.ReadRow(ExHandler.enuExHandling.ExIgnore, "SELECT * FROM tblObjects_Details_History WHERE IdCompany=@p0 AND IdDocType=@p1 AND IdDoc=@p2 AND Line=@p3 AND DateOfReport=@p4", mclsDetails.IdCompany, mclsDetails.IdDocType, mclsDetails.IdDoc, mclsDetails.Line, DataHandler.CDate(sID));
		}

		public object IdAuto { get => G(); set => S(value); }
		public object IdCompany { get => G(); set => S(value); }
		public object IdDocType { get => G(); set => S(value); }
		public object IdDoc { get => G(); set => S(value); }
		public object Line { get => G(); set => S(value); }
		public object DateOfReport { get => G(); set => S(value); }
		public object Begins { get => G(); set => S(value); }
		public object Ends { get => G(); set => S(value); }
		public object IdDocService { get => G(); set => S(value); }
		public object Remark { get => G(); set => S(value); }

		public override void Add()
		{
			// All four keys, Line included, come from the current detail line.
			base.Add();
			IdCompany = mclsDetails.IdCompany;
			IdDocType = mclsDetails.IdDocType;
			IdDoc = mclsDetails.IdDoc;
			Line = mclsDetails.Line;
		}

		public DataTable Query(string orderBy, ExHandler.enuExHandling onEx)
		{
			try
			{
				// Company, type and doc come from the parent object and Line from the detail line;
				// the default order is DateOfReport.
				return GetTable("SELECT * FROM tblObjects_Details_History WHERE IdCompany=@p0 AND IdDocType=@p1 AND IdDoc=@p2 AND Line=@p3 ORDER BY " + (string.IsNullOrEmpty(orderBy) ? "DateOfReport" : orderBy), mclsDetails.mclsObject.IdCompany, mclsDetails.mclsObject.IdDocType, mclsDetails.mclsObject.IdDoc, mclsDetails.Line);
			}
			catch (Exception ex)
			{
				_clsExHandler.HandleException(ex, onEx);
				return new DataTable();
			}
		}

		// The history entries written by one service order line.
		public DataTable Query2(string idDocService, ExHandler.enuExHandling onEx)
		{
			try
			{
				// Filters only by IdDocService, so entries of any object or line are returned,
				// oldest report first.
				return GetTable("SELECT * FROM tblObjects_Details_History WHERE IdDocService=@p0 ORDER BY DateOfReport", idDocService);
			}
			catch (Exception ex)
			{
				_clsExHandler.HandleException(ex, onEx);
				return new DataTable();
			}
		}
	}
}

namespace ZenlaVik
{
	// Which key a string names when an object detail or its history is read.
	public enum ENUM_TABLE
	{
		/// <summary>
		/// ID_DATE is the only value that Objects_Details_History.Read treats specially;
		/// Objects_Details.Read accepts either value.
		/// </summary>
		ID_LINE, ID_DATE
	}
}
