using System;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public partial class Articles_Stock
	{
		/// <summary>Stock of an article per stock room (with the stock room's name) of one company or, with an empty company, of all.</summary>
		public DataTable Query(string idArticle, string idCompany, ExHandler.enuExHandling onEx)
		{
			try
			{
				return GetTable("SELECT S.*, C.Lettering AS Stockroom FROM tblArticles_Stock S LEFT JOIN tblConstants C ON C.Grouping='STOCK' AND C.Nr=S.IdStockRoom WHERE S.IdArticle=@p0"
					+ (string.IsNullOrEmpty(idCompany) ? "" : " AND S.IdCompany=@p1") + " ORDER BY S.IdCompany, S.IdStockRoom", idArticle, DataHandler.CInt(idCompany));
			}
			catch (Exception ex)
			{
				_clsExHandler.HandleException(ex, onEx);
				return null;
			}
		}
	}
}
