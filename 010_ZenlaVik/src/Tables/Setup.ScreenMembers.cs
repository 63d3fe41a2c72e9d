using System;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public partial class Employees_Permissions
	{
		public DataTable Query(string idEmployee)
		{
			return Query(idEmployee, "", "", ExHandler.enuExHandling.MsgOut);
		}

		public void DeleteX(string idEmployee)
		{
			Exec("DELETE FROM tblEmployees_Permissions WHERE IdEmployee=@p0", idEmployee);
		}

		// category may be a LIKE pattern (e.g. "ADRESS%": the category and its _ADD/_EDIT/_DELETE rights);
		// its restriction rights (category_A1 .. _A3, as frmPermissions saves them) go with it.
		public void DeleteX(string idEmployee, string category)
		{
			Exec("DELETE FROM tblEmployees_Permissions WHERE IdEmployee=@p0 AND (Category LIKE @p1 OR Category LIKE @p2)", idEmployee, category, category + "_A%");
		}

		public void DeleteX(string idEmployee, string category, string id)
		{
			Exec("DELETE FROM tblEmployees_Permissions WHERE IdEmployee=@p0 AND Category LIKE @p1 AND ID=@p2", idEmployee, category, id);
		}
	}

	public partial class Employees
	{
		public void FillListControl(Control ctl, string display, string emptyItem, bool useItemsAdd)
		{
			ScreenHandler.ListControlFill(ctl, GarreVikTable(), display, "ID", useItemsAdd, emptyItem);
		}

		private Countries mCountries;
		public Countries Countries { get { return mCountries ?? (mCountries = new Countries(_conDb, mTransaction)); } }
	}

	public partial class Constants
	{
		public object Grouping { get { return G(); } set { S(value); } }

		public bool Read(string type, int id)
		{
			return Read(type, id, ExHandler.enuExHandling.ExIgnore);
		}

		// The record key (ID) of the constant with the type and number, e.g. COMPSTATE_0001.
		public string GenerateID(string type, int id)
		{
			return type + "_" + id.ToString("0000");
		}

		// A new constant gets its key from its type (Grouping) and number.
		public override void Update()
		{
			if (EditMode == TableHandler.enuEditModes.EditModeAdd) ID = GenerateID(DataHandler.CString(Grouping), DataHandler.CInt(Nr));
			base.Update();
		}

		// The text of a position's variable field: each {Field} is replaced by the position's value.
		public static string ReplaceVarsPositionField(string text, ParamString posDatas)
		{
			return System.Text.RegularExpressions.Regex.Replace(text ?? "", @"\{([A-Za-z0-9_]+)\}", m => DataHandler.CString(posDatas.GetValue(m.Groups[1].Value)));
		}
	}

	public partial class CashBox
	{
		public bool ReadIPAdress(string ipAdress, string idCompany, ExHandler.enuExHandling onEx)
		{
			return ReadWhere(onEx, "IPAdress=@p0 AND IdCompany=@p1", ipAdress, DataHandler.CInt(idCompany));
		}
	}

	public partial class DocsMerchandise_Recurrences
	{
		// The recurrences of the parent document in the order of their planned dates.
		public DataTable Query(bool onlyActive, ExHandler.enuExHandling onEx)
		{
			try
			{
				return Query(onlyActive);
			}
			catch (Exception ex)
			{
				_clsExHandler.HandleException(ex, onEx);
				return new DataTable();
			}
		}

		public int CountOpen(System.Collections.Generic.List<int> idDocTypes, object idCompany, DateTime until)
		{
			return CountOpen(idDocTypes.ToArray(), idCompany, until);
		}
	}

	public partial class Articles_Measures
	{
		public bool ReadFirst(string idArticle)
		{
			return ReadFirst(idArticle, ExHandler.enuExHandling.ExIgnore);
		}
	}

	public partial class VouchersCB_Protocoll
	{
		// The last cash box protocol entry of the document.
		public bool Read(int idCompany, int idDoc, int idDocType)
		{
			return ReadWhere(ExHandler.enuExHandling.ExIgnore, "IdCompany=@p0 AND IdDoc=@p1 AND IdDocType=@p2 ORDER BY IdAuto DESC", idCompany, idDoc, idDocType);
		}
	}
}
