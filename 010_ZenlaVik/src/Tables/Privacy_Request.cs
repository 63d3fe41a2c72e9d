/*
 * Maps the privacy requests table for the screens. The constructors load its fields from the
 * database schema, and each property reads or writes the field of its own name. SqlSelect gives
 * the requests list with the address names and the employee's surname joined in.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public class Privacy_Request : TableBase
	{
		public Privacy_Request(IDbConnection conDb) : this(conDb, null) { }
		/// <summary>
		/// The one-argument constructor passes a null transaction here. Init fills the field array
		/// that the properties below read and write.
		/// </summary>
		public Privacy_Request(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction) { Init("tblPrivacy_Request"); }

		public object IdAuto { get => G(); set => S(value); }
		public object IdCompany { get => G(); set => S(value); }
		public object IdEmployee { get => G(); set => S(value); }
		public object IdAdress { get => G(); set => S(value); }
		public object IdContact { get => G(); set => S(value); }
		public object DescriptionLine1 { get => G(); set => S(value); }
		public object Remark { get => G(); set => S(value); }

		// The requests list: the request (alias R, which its filters name) with the address names
		// and the employee its grid shows.
		public string SqlSelect { get { return "SELECT R.*, A.CompanyName1, A.CompanyName2, E.Surname AS Employee FROM (tblPrivacy_Request R LEFT JOIN tblAdress A ON R.IdAdress = A.ID) LEFT JOIN tblEmployees E ON R.IdEmployee = E.ID"; } }
	}
}
