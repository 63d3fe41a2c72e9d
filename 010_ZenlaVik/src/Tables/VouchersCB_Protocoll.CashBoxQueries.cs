using System;
using System.Data;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public partial class VouchersCB_Protocoll
	{
		// The protocol rows of a cash box of the company booked in the span, in booking order.
		public DataTable Query(string idCompany, string idCashBox, DateTime begins, DateTime ends)
		{
			return GetTable("SELECT * FROM tblVouchersCB_Protocoll WHERE IdCompany=@p0 AND IdCashBox=@p1 AND DateOfBooking>=@p2 AND DateOfBooking<=@p3 ORDER BY IdAuto", DataHandler.CInt(idCompany), DataHandler.CInt(idCashBox), begins, ends);
		}
	}

	public partial class CashBox
	{
		public bool Exists2(string ipAdress, string idCompany, ExHandler.enuExHandling onEx)
		{
			try
			{
				return Exists2(ipAdress, idCompany);
			}
			catch (Exception ex)
			{
				_clsExHandler.HandleException(ex, onEx);
				return false;
			}
		}
	}

	public partial class Accounts
	{
		// The cash accounts.
		public DataTable GetCashAccountsTable()
		{
			return GetTable("SELECT * FROM tblAccounts WHERE IsCashAccount<>0 ORDER BY ID");
		}

		// The cash account of the VAT percentage.
		public bool ReadCashAccount(double vatPercent)
		{
			return ReadWhere(ExHandler.enuExHandling.ExIgnore, "IsCashAccount<>0 AND VAT=@p0 ORDER BY ID", vatPercent);
		}
	}

	public partial class Vouchers
	{
		// The voucher of the document.
		public bool Read(int idCompany, int idDocType, string id, ExHandler.enuExHandling onEx)
		{
			return ReadWhere(onEx, "IdCompany=@p0 AND IdDocType=@p1 AND IdDoc=@p2 ORDER BY IdAuto", idCompany, idDocType, DataHandler.CInt(id));
		}

		// The vouchers matching the condition.
		public DataTable DataTable(string where)
		{
			return GetTable("SELECT * FROM tblVouchers WHERE " + where);
		}
	}

	public partial class Specification_Groups
	{
		public object Description { get { return G(); } set { S(value); } }
		public object Comment { get { return G(); } set { S(value); } }
	}

	public partial class Specification_SubGroups
	{
		public object Description { get { return G(); } set { S(value); } }
		public object Comment { get { return G(); } set { S(value); } }

		// The sub group with the position number (in the book and group read last, if any).
		public bool Read2(string posNumber)
		{
			return ReadWhere(ExHandler.enuExHandling.ExIgnore, "PosNr=@p0 AND (@p1 IS NULL OR IdBook=@p1) AND (@p2 IS NULL OR GroupNumber=@p2)", posNumber, mIdBook, mGroup);
		}
	}

	public partial class Specification_Positions
	{
		// The positions of the book.
		public Specification_Positions(string idBook, IDbConnection conDb) : this(conDb)
		{
			mIdBook = idBook;
		}
	}
}
