/*
 * Maps the document types in tblDocs_Types and names the known type ids in enuDocTypes. It reads a
 * type by description, returns types as tables for grids and reports, and fills list controls with
 * either the visible types or the types with a template. All lists are ordered by ID.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public partial class DocsTypes : TableBase
	{
		public DocsTypes(IDbConnection conDb) : base(conDb)
		{
			Init("tblDocs_Types");
		}

		public DocsTypes(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction)
		{
			Init("tblDocs_Types");
		}

		public object ID { get { return G(); } set { S(value); } }
		public object Description { get { return G(); } set { S(value); } }
		public object DocText { get { return G(); } set { S(value); } }
		public object DocTextAccountancy { get { return G(); } set { S(value); } }
		public object IsVisible { get { return G(); } set { S(value); } }
		public object FormType { get { return G(); } set { S(value); } }

		public enum enuDocTypes
		{
			/// <summary>
			/// The numbers are the stored type ids, not positions in the list: PurchaseOrder is 50
			/// even though it is declared after PurchasePriceRequest 52.
			/// </summary>
			Offer = 10, Order = 15, ServiceOrder = 20, ManufacturingOrder = 21, ManufacturingReadyMessage = 23, DeliveryNote = 25,
			Invoice = 30, CreditAdvice = 35, ServiceCosts = 40, CashSale = 45,
			PurchasePriceRequest = 52, PurchaseOrder = 50, PurchaseDispatchNote = 57, PurchaseInvoice = 59
		}

		/// <summary>Reads the type by its description.</summary>
		public bool Read2(string description, ExHandler.enuExHandling onEx)
		{
			// Reads the first row matching the description exactly. The description is passed as a
			// parameter.
			return ReadWhere(onEx, "Description=@p0", description);
		}

		public DataTable DataTable(string where)
		{
			return GetTable("SELECT * FROM tblDocs_Types" + (string.IsNullOrEmpty(where) ? "" : " WHERE " + where) + " ORDER BY ID");
		}

		public void FillListControl2(Control ctl)
		{
			FillListControl2(ctl, null);
		}

		public void FillListControl2(Control ctl, string emptyItem)
		{
			// Only types with IsVisible non-zero are listed, each showing Description with ID as
			// its value.
			ScreenHandler.ListControlFill(ctl, GetTable("SELECT ID, Description FROM tblDocs_Types WHERE IsVisible<>0 ORDER BY ID"), "Description", "ID", false, emptyItem);
		}

		public void FillListControlTemplates(Control ctl, string emptyItem)
		{
			// Lists only the types whose TemplateType is set and non-empty.
			ScreenHandler.ListControlFill(ctl, GetTable("SELECT ID, Description FROM tblDocs_Types WHERE TemplateType IS NOT NULL AND TemplateType<>'' ORDER BY ID"), "Description", "ID", false, emptyItem);
		}

		/// <summary>Visible doc types as table (value column, caption column).</summary>
		public DataTable GetVisibleDocTypes(string valueColumn, string caption)
		{
			// The caller's names become MySQL backtick-quoted column aliases for ID and
			// Description.
			return GetTable("SELECT ID AS `" + valueColumn + "`, Description AS `" + caption + "` FROM tblDocs_Types WHERE IsVisible<>0 ORDER BY ID");
		}

		public DataTable GetDocSpecifications(string valueColumn, string caption)
		{
			return GetTable("SELECT Nr AS `" + valueColumn + "`, Lettering AS `" + caption + "` FROM tblConstants WHERE Grouping='FREEDOCSPEC' ORDER BY Lettering");
		}
	}
}
