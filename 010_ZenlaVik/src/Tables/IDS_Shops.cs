/*
 * Maps IDS shops and the login stored for each. IDS_Shops reads a shop by supplier address or
 * fills a list control. Its Users property keeps one IDS_Users row tied to the current shop and
 * reloads it when the shop's IdAuto changes.
 */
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
		/// <summary>
		/// The shop IdAuto, as a string, that mclsUsers was loaded for; comparing against it
		/// detects a shop change.
		/// </summary>
		private string msUsersShop;
		// The login at this shop, read again when the shop changes (so values accepted into it stay
		// until its Update); a shop without a login gets a new one.
		public IDS_Users Users
		{
			get
			{
				if (mclsUsers == null || msUsersShop != DataHandler.CString(IdAuto))
				{
					msUsersShop = DataHandler.CString(IdAuto);
					mclsUsers = new IDS_Users(_conDb, mTransaction);
					// An existing login is opened for editing, otherwise a new row is begun, so
					// callers can set values either way.
					if (mclsUsers.ReadShop(IdAuto)) mclsUsers.Edit(); else mclsUsers.Add();
				}
				return mclsUsers;
			}
		}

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
			// The supplier id is matched against the IdAdress column.
			return this.ReadRow(ExHandler.enuExHandling.NoHandling, "SELECT * FROM tblIDS_Shops WHERE IdAdress=@p0", idSupplier);
		}
	}

	// The shop logins (tblIDS_Users, IdAutoShop = tblIDS_Shops.IdAuto).
	public class IDS_Users : TableBase
	{
		public IDS_Users(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction) { Init("tblIDS_Users"); }

		public bool ReadShop(object idAutoShop)
		{
			// The shop key is passed through CInt before binding, so it may arrive boxed or as
			// text.
			return this.ReadRow(ExHandler.enuExHandling.NoHandling, "SELECT * FROM tblIDS_Users WHERE IdAutoShop=@p0", DataHandler.CInt(idAutoShop));
		}

		public object IdShop { get => G(); set => S(value); }
		public object UserName { get => G(); set => S(value); }
		public object Password { get => G(); set => S(value); }
		public object CustomerId { get => G(); set => S(value); }
		public object IdAutoShop { get => G(); set => S(value); }
	}
}
