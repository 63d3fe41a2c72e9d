/*
 * Wraps the tblCashBox table: both constructors hand the connection, and optionally a transaction,
 * to the base and then call Init with the table name. The methods count active rows, test for a
 * row by IP address within a company, or read a row by IP address.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public partial class CashBox : TableBase
	{
		public CashBox(IDbConnection conDb) : base(conDb)
		{
			Init("tblCashBox");
		}

		public CashBox(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction)
		{
			Init("tblCashBox");
		}

		public object IDCashBox { get { return G(); } set { S(value); } }
		public object IdCompany { get { return G(); } set { S(value); } }
		public object Description { get { return G(); } set { S(value); } }
		public object IPAdress { get { return G(); } set { S(value); } }
		public object IsActive { get { return G(); } set { S(value); } }
		public object CardReader { get { return G(); } set { S(value); } }
		public object CardPin { get { return G(); } set { S(value); } }
		public object CardSerialNumber { get { return G(); } set { S(value); } }
		public object CardCertificate { get { return G(); } set { S(value); } }
		public object CardCertificateChain { get { return G(); } set { S(value); } }
		public object CertificateSerialNumber { get { return G(); } set { S(value); } }
		public object AESKey { get { return G(); } set { S(value); } }
		public object LastUpdated { get { return G(); } set { S(value); } }
		public object LastUser { get { return G(); } set { S(value); } }

		public int ActiveCashBoxCount()
		{
			// IsActive<>0 counts any nonzero value as active, so stored values of 1 and -1 are
			// both counted.
			return DataHandler.CInt(Scalar("SELECT COUNT(*) FROM tblCashBox WHERE IsActive<>0"));
		}

		public bool Exists2(string ipAdress, string idCompany)
		{
			// idCompany arrives as a string and goes through DataHandler.CInt before binding to
			// @p1; the result is true when at least one row matches both values.
			return DataHandler.CInt(Scalar("SELECT COUNT(*) FROM tblCashBox WHERE IPAdress=@p0 AND IdCompany=@p1", ipAdress, DataHandler.CInt(idCompany))) > 0;
		}

		public bool ReadIPAdress(string ipAdress, ExHandler.enuExHandling onEx)
		{
			// Returns ReadWhere's result for the filter IPAdress=@p0, with ipAdress bound to @p0
			// and onEx passed through unchanged.
			return ReadWhere(onEx, "IPAdress=@p0", ipAdress);
		}
	}
}
