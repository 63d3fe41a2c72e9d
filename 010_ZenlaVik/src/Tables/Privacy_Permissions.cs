/*
 * Stores and shows which privacy register entries an address, contact or employee has agreed to.
 * Each permission row carries a TypeOfContact code and fills the id column that Col picks for that
 * code. Delete and FillListPrivacy both filter on that pair, so rows written under one type are
 * not seen under another.
 */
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

		/// <summary>
		/// The aliases share their numbers with Person and Employee, so either name stores and
		/// matches the same code.
		/// </summary>
		public enum enuTypeOfContact { Adress = 0, Person = 1, Employee = 2, AddressContacts = Person, ctMitarbeiter = Employee }

		public object IdAuto { get => G(); set => S(value); }
		public object TypeOfContact { get => G(); set => S(value); }
		public object IdAdress { get => G(); set => S(value); }
		public object IdContact { get => G(); set => S(value); }
		public object IdEmployee { get => G(); set => S(value); }
		public object PrivacyId { get => G(); set => S(value); }
		public object Description { get => G(); set => S(value); }
		public object IsChecked { get => G(); set => S(value); }

		/// <summary>
		/// Any value other than Employee or Person, including Adress, maps to IdAdress. Only these
		/// three fixed names reach the SQL text.
		/// </summary>
		static string Col(enuTypeOfContact t) { return t == enuTypeOfContact.Employee ? "IdEmployee" : t == enuTypeOfContact.Person ? "IdContact" : "IdAdress"; }

		public void Delete(string id, enuTypeOfContact type)
		{
			// Removes every permission of that one contact, whichever register entry it refers to.
			this.Exec("DELETE FROM tblPrivacy_Permissions WHERE TypeOfContact=@p0 AND " + Col(type) + "=@p1", (int)type, id);
		}

		// Every entry of the privacy register (tblPrivacy_Relations) as an item (value IdAuto), checked and
		// with the description (Tag) of the permission saved for the address, contact or employee.
		public void FillListPrivacy(Control ctl, string id, enuTypeOfContact type)
		{
			// The cast throws InvalidCastException for any other control type.
			DevExpress.XtraEditors.CheckedListBoxControl lst = (DevExpress.XtraEditors.CheckedListBoxControl)ctl;
			lst.Items.Clear();
			// The LEFT JOIN keeps every register entry whether or not a permission was saved.
			// Entries without a saved permission have NULL Description and IsChecked, and their
			// check state follows how CBoolean converts that.
			foreach (DataRow r in GetTable("SELECT R.IdAuto, R.DescriptionLine1, P.Description, P.IsChecked FROM tblPrivacy_Relations R LEFT JOIN tblPrivacy_Permissions P ON P.PrivacyId=R.IdAuto AND P.TypeOfContact=@p0 AND P." + Col(type) + "=@p1 ORDER BY R.IdAuto", (int)type, id).Rows)
				lst.Items.Add(new ZallaFen.Controls.IO.SDCheckedListBoxItem(r["IdAuto"], DataHandler.CString(r["DescriptionLine1"]), DataHandler.CBoolean(r["IsChecked"]) ? CheckState.Checked : CheckState.Unchecked) { Tag = DataHandler.CString(r["Description"]) });
		}
	}
}
