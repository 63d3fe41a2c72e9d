/*
 * Adds the team table object to Complaint, adds list, delete and joined-query helpers to
 * Complaint_Action, and defines Complaint_Team with its own queries.
 */
using System;
using System.Data;
using ZallaFen;

namespace ZenlaVik.Tables
{
	// The team of a complaint and the list forms of its actions, as the complaint and today screens use them.
	public partial class Complaint
	{
		private Complaint_Team mTeam;
		/// <summary>
		/// Created on first use on the complaint's connection and transaction, so team writes join
		/// the same transaction.
		/// </summary>
		public Complaint_Team Team { get { return mTeam ?? (mTeam = new Complaint_Team(_conDb, mTransaction)); } }
	}

	public partial class Complaint_Action
	{
		public DataTable Query(int idComplaint, ExHandler.enuExHandling onEx)
		{
			try
			{
				// PosNr decides the order and IdAuto breaks ties, so actions with the same
				// position keep the order they were entered in. On an error the handler runs and
				// null is returned.
				return GetTable("SELECT * FROM tblComplaint_Action WHERE IdComplaint=@p0 ORDER BY PosNr, IdAuto", idComplaint);
			}
			catch (Exception ex)
			{
				_clsExHandler.HandleException(ex, onEx);
				return null;
			}
		}

		public void DeleteAll(int idComplaint)
		{
			Exec("DELETE FROM tblComplaint_Action WHERE IdComplaint=@p0", idComplaint);
		}

		// The actions with their complaint's number and address (alias CA for the action).
		public static string ExtendedQuery(DataHandler.SupportedDatabases dbType)
		{
			// The parentheses around the first join are the form the Access/Jet SQL dialect needs
			// when joining more than two tables. The LEFT JOIN keeps actions whose complaint has
			// no matching address.
			return "SELECT CA.*, C.ComplaintNumber, C.IdAdress, A.CompanyName1 FROM (tblComplaint_Action CA INNER JOIN tblComplaint C ON CA.IdComplaint=C.IdComplaint) LEFT JOIN tblAdress A ON C.IdAdress=A.ID";
		}
	}

	public class Complaint_Team : TableBase
	{
		public Complaint_Team(IDbConnection conDb) : base(conDb)
		{
			Init("tblComplaint_Team");
		}

		public Complaint_Team(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction)
		{
			Init("tblComplaint_Team");
		}

		public object IdAuto { get { return G(); } set { S(value); } }
		public object IdComplaint { get { return G(); } set { S(value); } }
		public object IdEmployee { get { return G(); } set { S(value); } }
		public object Role { get { return G(); } set { S(value); } }

		public DataTable Query(int idComplaint, string orderBy, ExHandler.enuExHandling onEx)
		{
			return Query(idComplaint, orderBy, false, onEx);
		}

		// withNames adds the employees' names (E_Forename, E_Surname).
		public DataTable Query(int idComplaint, string orderBy, bool withNames, ExHandler.enuExHandling onEx)
		{
			try
			{
				string sql = withNames
					? "SELECT T.*, E.Forename AS E_Forename, E.Surname AS E_Surname FROM tblComplaint_Team T LEFT JOIN tblEmployees E ON T.IdEmployee=E.ID WHERE T.IdComplaint=@p0"
					: "SELECT * FROM tblComplaint_Team T WHERE T.IdComplaint=@p0";
				// Only a single plain identifier passes the pattern, since the value is added
				// directly to the SQL. "Role" gives ORDER BY T.Role, while "Role DESC" or an empty
				// value leaves the result unsorted.
				if (!string.IsNullOrEmpty(orderBy) && System.Text.RegularExpressions.Regex.IsMatch(orderBy, @"^[A-Za-z_][A-Za-z_0-9]*$")) sql += " ORDER BY T." + orderBy;
				return GetTable(sql, idComplaint);
			}
			catch (Exception ex)
			{
				_clsExHandler.HandleException(ex, onEx);
				return null;
			}
		}

		public void DeleteAll(int idComplaint)
		{
			Exec("DELETE FROM tblComplaint_Team WHERE IdComplaint=@p0", idComplaint);
		}
	}
}
