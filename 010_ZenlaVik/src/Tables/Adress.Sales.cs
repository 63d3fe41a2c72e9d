using System;
using System.Data;
using ZallaFen;

namespace ZenlaVik.Tables
{
	// Members of the address table the address, info center and today screens use.
	public partial class Adress
	{
		// A note shown whenever the address is opened.
		public object DisplayMessage { get { return G(); } set { S(value); } }
		public object IsEncrypted { get { return G(); } set { S(value); } }

		public bool IsMiscellaneousAdress(string idAdress)
		{
			return DataHandler.CString(idAdress) == "99999";
		}

		// Recurring document templates of this address; idCompany < 0 for all companies.
		public DataTable QueryRecurrences(int idCompany, bool onlyActive)
		{
			return GetTable("SELECT R.* FROM tblDocs_Recurrences R INNER JOIN tblDocs D ON D.IdCompany=R.IdCompany AND D.IdDocType=R.IdDocType AND D.IdDoc=R.IdDoc WHERE D.IdAdress=@p0"
				+ (idCompany >= 0 ? " AND R.IdCompany=@p1" : "") + (onlyActive ? " AND R.IsActive<>0" : ""), DataHandler.CString(ID), idCompany);
		}

		// Net sum of the document lines of a type in a span; idAdress null for all addresses.
		public double SalesFromDocs(string idAdress, string idCompany, DateTime start, DateTime end, int idDocType, bool negate)
		{
			double d = DataHandler.CDouble(Scalar("SELECT SUM(D.Quantity * D.PiecePrice / COALESCE(NULLIF(D.PriceUnit,0),1)) FROM tblDocs_Details D INNER JOIN tblDocs H ON H.IdCompany=D.IdCompany AND H.IdDocType=D.IdDocType AND H.IdDoc=D.IdDoc"
				+ " WHERE H.IdCompany=@p0 AND H.IdDocType=@p1 AND H.DocDate>=@p2 AND H.DocDate<=@p3" + (idAdress == null ? "" : " AND H.IdAdress=@p4"),
				DataHandler.CInt(idCompany), idDocType, start, end, idAdress));
			return negate ? -d : d;
		}

		// Sales (not purchases) booked in the article movements in a span; idAdress null for all addresses.
		public double SalesFromMovements(string idAdress, string idCompany, DateTime start, DateTime end, bool negate)
		{
			double d = DataHandler.CDouble(Scalar("SELECT SUM(Quantity * PiecePrice / COALESCE(NULLIF(PriceUnit,0),1)) FROM tblArticles_Movements WHERE IsPurchase=0 AND DateOfMovement>=@p0 AND DateOfMovement<=@p1"
				+ (idCompany == null ? "" : " AND IdCompany=@p2") + (idAdress == null ? "" : " AND IdAdress=@p3"), start, end, DataHandler.CInt(idCompany), idAdress));
			return negate ? -d : d;
		}

		public double SalesFromMovements(string idAdress, DateTime start, DateTime end, bool negate)
		{
			return SalesFromMovements(idAdress, null, start, end, negate);
		}

		// Payments of this address in a span.
		public double SalesFromPayments(string idCompany, DateTime start, DateTime end, bool negate)
		{
			double d = DataHandler.CDouble(Scalar("SELECT SUM(AmountOfPayment) FROM tblVouchers WHERE IdCompany=@p0 AND IdAdress=@p1 AND DateOfPayment>=@p2 AND DateOfPayment<=@p3",
				DataHandler.CInt(idCompany), DataHandler.CString(ID), start, end));
			return negate ? -d : d;
		}
	}
}
