using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public class IDS_Shops : TableBase
	{
		public IDS_Shops(IDbConnection conDb) : this(conDb, null) { }
		public IDS_Shops(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction) { Init("tblIDS_Shops"); }

		private IDS_Users mclsUsers;
		// The login of the current user at this shop.
		public IDS_Users Users { get { if (mclsUsers == null) mclsUsers = new IDS_Users(_conDb, mTransaction); mclsUsers.Read(DataHandler.CString(IdAuto), ExHandler.enuExHandling.NoHandling); return mclsUsers; } }

		public object IdAuto { get => G(); set => S(value); }
		public object IdShop { get => G(); set => S(value); }
		public object Description { get => G(); set => S(value); }
		public object IdAdress { get => G(); set => S(value); }
		public object IDSShopUrl { get => G(); set => S(value); }
		public object WebShopUrl { get => G(); set => S(value); }

		public void FillListControl(Control ctl)
		{
			ScreenHandler.ListControlFill(ctl, GetTable("SELECT IdAuto, Description FROM tblIDS_Shops ORDER BY Description"), "Description", "IdAuto");
		}

		public bool ReadIdSupplier(string idSupplier)
		{
			return this.ReadRow(ExHandler.enuExHandling.NoHandling, "SELECT * FROM tblIDS_Shops WHERE IdAdress=@p0", idSupplier);
		}
	}

	// The shop logins (tblIDS_Users, key IdShop = tblIDS_Shops.IdAuto).
	public class IDS_Users : TableBase
	{
		public IDS_Users(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction) { Init("tblIDS_Users"); }

		public object IdShop { get => G(); set => S(value); }
		public object UserName { get => G(); set => S(value); }
		public object Password { get => G(); set => S(value); }
		public object CustomerId { get => G(); set => S(value); }
		public object IdAutoShop { get => G(); set => S(value); }
	}
}
