using System;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public partial class PriceLists
	{
		public bool CheckId(string id, ExHandler.enuExHandling onEx)
		{
			return !string.IsNullOrEmpty(id) && id.Trim() == id && id.Length <= 15;
		}

		/// <summary>Copies the price list in the fields with its lines to a new price list targetId.</summary>
		public void Copy(string targetId)
		{
			string sSource = DataHandler.CString(ID);
			ParamString ps = ParamString;
			Add();
			ParamString = ps;
			ID = targetId;
			Update();
			Exec("INSERT INTO tblPriceLists_Details (IdPriceList, Line, IdArticle, IdSalesRebatGroup, KindOfRebat, Rebat, Amount)"
				+ " SELECT @p0, Line, IdArticle, IdSalesRebatGroup, KindOfRebat, Rebat, Amount FROM tblPriceLists_Details WHERE IdPriceList=@p1", targetId, sSource);
		}
	}
}
