using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	// The privacy consents of an address, contact or employee.
	public class Privacy_Permissions : TableBase
	{
		public Privacy_Permissions(IDbConnection conDb) : this(conDb, null) { }
		public Privacy_Permissions(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction) { Init("tblPrivacy_Permissions"); }

		public enum enuTypeOfContact { Adress = 0, Person = 1, Employee = 2, AddressContacts = Person, ctMitarbeiter = Employee }

		public object IdAuto { get => G(); set => S(value); }
		public object TypeOfContact { get => G(); set => S(value); }
		public object IdAdress { get => G(); set => S(value); }
		public object IdContact { get => G(); set => S(value); }
		public object IdEmployee { get => G(); set => S(value); }
		public object PrivacyId { get => G(); set => S(value); }
		public object Description { get => G(); set => S(value); }
		public object IsChecked { get => G(); set => S(value); }

		static string Col(enuTypeOfContact t) { return t == enuTypeOfContact.Employee ? "IdEmployee" : t == enuTypeOfContact.Person ? "IdContact" : "IdAdress"; }

		public void Delete(string id, enuTypeOfContact type)
		{
			this.Exec("DELETE FROM tblPrivacy_Permissions WHERE TypeOfContact=@p0 AND " + Col(type) + "=@p1", (int)type, id);
		}

		public void FillListPrivacy(Control ctl, string id, enuTypeOfContact type)
		{
			ScreenHandler.ListControlFill(ctl, GetTable("SELECT PrivacyId, Description, IsChecked FROM tblPrivacy_Permissions WHERE TypeOfContact=@p0 AND " + Col(type) + "=@p1 ORDER BY PrivacyId", (int)type, id), "Description", "PrivacyId");
		}
	}
}
