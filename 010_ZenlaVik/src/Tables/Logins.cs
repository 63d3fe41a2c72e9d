using System;
using System.Data;
using ZallaFen;

namespace ZenlaVik.Tables
{
	// The logins of the employees (tblLogins: one row per login, ended by Logout).
	public class Logins : TableBase
	{
		public Logins(IDbConnection conDb) : base(conDb)
		{
			Init("tblLogins");
		}

		public Logins(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction)
		{
			Init("tblLogins");
		}

		/// <summary>Ends the login: its logout time is now.</summary>
		public void Logout(int idLogin)
		{
			Exec("UPDATE tblLogins SET LogoutTime=@p0 WHERE IdAuto=@p1", DateTime.Now, idLogin);
		}
	}
}
