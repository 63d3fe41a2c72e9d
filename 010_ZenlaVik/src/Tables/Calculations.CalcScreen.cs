using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	// Members of Calculations that frmCalc and its dialogs use. A calculation (tblCalculations, key IdCompany/IdDocType/IdDoc)
	// keeps its positions in tblCalculations_Details (Details) under the same key; as the calculation of a doc (Parent) it has the doc's key.
	public partial class Calculations
	{
		public TableBase Parent;
		private int miIdCompany, miIdDocType;

		public Calculations(IDbConnection conDb, int idCompany, int idDocType) : this(conDb)
		{
			miIdCompany = idCompany;
			miIdDocType = idDocType;
		}

		private object[] Key()
		{
			return new object[] { DataHandler.CInt(IdCompany), DataHandler.CInt(IdDocType), DataHandler.CInt(IdDoc) };
		}

		public override bool Read(string idDoc, ExHandler.enuExHandling onEx)
		{
			int c = DataHandler.CInt(IdCompany);
			return ReadWhere(onEx, "IdCompany=@p0 AND IdDocType=@p1 AND IdDoc=@p2", c == 0 ? miIdCompany : c, miIdDocType, DataHandler.CInt(idDoc));
		}

		public override void Add()
		{
			base.Add();
			IdCompany = miIdCompany;
			IdDocType = miIdDocType;
			IdDoc = DataHandler.CInt(Scalar("SELECT MAX(IdDoc) FROM tblCalculations WHERE IdCompany=@p0 AND IdDocType=@p1", miIdCompany, miIdDocType)) + 1;
			DocDate = DateTime.Today;
			if (Parent != null)
			{
				IdCompany = Parent.FieldValGet("IdCompany");
				IdDocType = Parent.FieldValGet("IdDocType");
				IdDoc = Parent.FieldValGet("IdDoc");
			}
		}

		/// <summary>Reads the calculation of the parent doc.</summary>
		public bool Read2(ExHandler.enuExHandling onEx)
		{
			return ReadWhere(onEx, "IdCompany=@p0 AND IdDocType=@p1 AND IdDoc=@p2", DataHandler.CInt(Parent.FieldValGet("IdCompany")), DataHandler.CInt(Parent.FieldValGet("IdDocType")), DataHandler.CInt(Parent.FieldValGet("IdDoc")));
		}

		public void DeleteAll()
		{
			DeleteAll(Parent.FieldValGet("IdCompany"), Parent.FieldValGet("IdDocType"), Parent.FieldValGet("IdDoc"));
		}

		// The positions go with the calculation.
		public override bool Delete(bool dialog)
		{
			if (!base.Delete(dialog)) return false;
			Details.DeleteAll();
			return true;
		}

		private Employees mEmployees;
		public Employees Employees { get { return mEmployees ?? (mEmployees = new Employees(_conDb, mTransaction)); } }

		public string DocText()
		{
			return DocText(DataHandler.CInt(IdDocType) == 0 ? miIdDocType : DataHandler.CInt(IdDocType));
		}

		public string DocText(int idDocType)
		{
			return DataHandler.CString(Scalar("SELECT DocText FROM tblDocs_Types WHERE ID=@p0", idDocType));
		}

		public string IdDocFormatted()
		{
			return IdDocFormatted(IdCompany, IdDoc);
		}

		public string IdDocFormatted(object idCompany, object idDoc)
		{
			return DataHandler.CInt(idCompany).ToString("00") + "-" + DataHandler.CInt(idDoc).ToString("000000");
		}

		public string DisplayText(bool withAdress)
		{
			string s = DocText() + " " + IdDocFormatted();
			return withAdress && !IsNothing ? (s + " " + AdressFieldValGet("CompanyName1")).Trim() : s;
		}

		public string AdressFieldValGet(string field)
		{
			if (DataHandler.CString(Adress.ID) != DataHandler.CString(IdAdress) && !Adress.Read(IdAdress, ExHandler.enuExHandling.ExIgnore)) return "";
			return Adress.FieldExists(field) ? DataHandler.CString(Adress.FieldValGet(field)) : "";
		}

		public void UpdateStatus(string field, bool value)
		{
			if (!FieldExists(field)) return;
			Exec("UPDATE tblCalculations SET " + field + "=@p3 WHERE IdCompany=@p0 AND IdDocType=@p1 AND IdDoc=@p2", DataHandler.CInt(IdCompany), DataHandler.CInt(IdDocType), DataHandler.CInt(IdDoc), value);
			FieldValSet(field, value);
		}

		/// <summary>Books the articles of the positions out of the stock (once: a calculation whose stock was booked books nothing) and marks the calculation processed.</summary>
		public void BookOut()
		{
			if (!DataHandler.CBoolean(StockUpdated))
			foreach (DataRow r in GetTable("SELECT IdArticle, Quantity, Pieces FROM " + Details.Tablename + " WHERE IdCompany=@p0 AND IdDocType=@p1 AND IdDoc=@p2 AND PosType='A' AND IdArticle IS NOT NULL AND IdArticle<>''", Key()).Rows)
			{
				double q = DataHandler.CDouble(r["Quantity"]) * (DataHandler.CDouble(r["Pieces"]) == 0 ? 1 : DataHandler.CDouble(r["Pieces"]));
				// The stock rooms' stock (tblArticles_Stock) is what the stock screens show: the article's room, as DocsMerchandise.BookOut books it.
				string room = DataHandler.CString(Scalar("SELECT IdStockRoom FROM tblArticles WHERE ID=@p0", r["IdArticle"]));
				Exec("INSERT INTO tblArticles_Movements (IdArticle, DateOfMovement, Quantity, IdCompany, IdDocType, IdDoc, IdStockRoom) VALUES (@p0,@p1,@p2,@p3,@p4,@p5,@p6)", r["IdArticle"], DateTime.Now, -q, DataHandler.CInt(IdCompany), DataHandler.CInt(IdDocType), DataHandler.CInt(IdDoc), room);
				Exec("UPDATE tblArticles SET Stock=Stock-@p1 WHERE ID=@p0", r["IdArticle"], q);
				if (Exec("UPDATE tblArticles_Stock SET Stock=Stock-@p3 WHERE IdCompany=@p0 AND IdArticle=@p1 AND IdStockRoom=@p2", DataHandler.CInt(IdCompany), r["IdArticle"], room, q) == 0)
					Exec("INSERT INTO tblArticles_Stock (IdCompany, IdArticle, IdStockRoom, Stock) VALUES (@p0,@p1,@p2,@p3)", DataHandler.CInt(IdCompany), r["IdArticle"], room, -q);
			}
			UpdateStatus("StockUpdated", true);
			UpdateStatus("CompletelyProcessed", true);
		}

		/// <summary>Takes back what BookOut booked: the quantities of the calculation's article movements return to the stock, and the movements go.</summary>
		public void CorrectStock()
		{
			foreach (DataRow r in GetTable("SELECT IdArticle, IdStockRoom, Quantity FROM tblArticles_Movements WHERE IdCompany=@p0 AND IdDocType=@p1 AND IdDoc=@p2", Key()).Rows)
			{
				Exec("UPDATE tblArticles SET Stock=Stock-@p1 WHERE ID=@p0", r["IdArticle"], r["Quantity"]);
				Exec("UPDATE tblArticles_Stock SET Stock=Stock-@p3 WHERE IdCompany=@p0 AND IdArticle=@p1 AND IdStockRoom=@p2", DataHandler.CInt(IdCompany), r["IdArticle"], r["IdStockRoom"], r["Quantity"]);
			}
			Exec("DELETE FROM tblArticles_Movements WHERE IdCompany=@p0 AND IdDocType=@p1 AND IdDoc=@p2", Key());
		}

		private void CopyPositions(string toTable, int newCompany, int newType, int newDoc)
		{
			DataTable dt = GetTable("SELECT * FROM " + Details.Tablename + " WHERE IdCompany=@p0 AND IdDocType=@p1 AND IdDoc=@p2 ORDER BY Line", Key());
			DataColumnCollection target = GetTable("SELECT * FROM " + toTable + " WHERE 1=2").Columns;
			foreach (DataRow r in dt.Rows)
			{
				List<string> cols = new List<string>();
				List<object> vals = new List<object>();
				foreach (DataColumn col in dt.Columns)
				{
					if (col.ColumnName == "IdAuto" || !target.Contains(col.ColumnName)) continue;
					cols.Add(col.ColumnName);
					vals.Add(col.ColumnName == "IdCompany" ? newCompany : col.ColumnName == "IdDocType" ? newType : col.ColumnName == "IdDoc" ? (object)newDoc : r[col]);
				}
				string[] ps = new string[cols.Count];
				for (int i = 0; i < ps.Length; i++) ps[i] = "@p" + i;
				Exec("INSERT INTO " + toTable + " (" + string.Join(",", cols) + ") VALUES (" + string.Join(",", ps) + ")", vals.ToArray());
			}
		}

		/// <summary>Makes a doc of the target type from the calculation: header fields, source link and positions. Returns its IdDoc.</summary>
		public int ConvertTo(int targetIdDocType)
		{
			int c = DataHandler.CInt(IdCompany);
			DocsMerchandise doc = new DocsMerchandise(_conDb, mTransaction, c, targetIdDocType, false) { UserId = UserId };
			doc.Add(DataHandler.CString(IdAdress));
			foreach (TableHandler.udtField f in FieldArray)
				if (!f.PrimaryKey && doc.FieldExists(f.Fieldname) && f.Fieldname != "IdAuto" && f.Fieldname != "CompletelyProcessed" && f.Fieldname != "StockUpdated") doc.FieldValSet(f.Fieldname, f.Val);
			doc.DocDate = DateTime.Today;
			doc.SourceIdCompany = IdCompany;
			doc.SourceIdDocType = IdDocType;
			doc.SourceIdDoc = IdDoc;
			doc.Update();
			int n = DataHandler.CInt(doc.IdDoc);
			CopyPositions("tblDocs_Details", c, targetIdDocType, n);
			// A doc's position holds its whole quantity (the calculation's TotalQuantity, pieces included); a title carries its sum in the calculation only.
			Exec("UPDATE tblDocs_Details SET Quantity=CASE WHEN PosType='A' THEN TotalQuantity ELSE 0 END WHERE IdCompany=@p0 AND IdDocType=@p1 AND IdDoc=@p2", c, targetIdDocType, n);
			return n;
		}

		/// <summary>Copies the calculation with its positions to the next IdDoc. Returns the new IdDoc.</summary>
		public int Copy()
		{
			int c = DataHandler.CInt(IdCompany), t = DataHandler.CInt(IdDocType);
			int n = DataHandler.CInt(Scalar("SELECT MAX(IdDoc) FROM tblCalculations WHERE IdCompany=@p0 AND IdDocType=@p1", c, t)) + 1;
			object source = IdDoc;
			// The positions first, while the key is still the source's: after Update a new IdDoc would only be its NewKeyVal.
			CopyPositions(Details.Tablename, c, t, n);
			Duplicate();
			IdDoc = n;
			DocDate = DateTime.Today;
			FieldValSet("CompletelyProcessed", false);
			FieldValSet("StockUpdated", false);
			Update();
			// The screen goes on showing the source (not in edit mode).
			Read2(c, t, source);
			return n;
		}

		/// <summary>Fields of the calculation as rows Feld/Wert; onlyFilled leaves the empty ones out.</summary>
		public void FillIntoGrid(Control grid, bool onlyFilled)
		{
			DataTable dt = new DataTable();
			dt.Columns.Add("Feld");
			dt.Columns.Add("Wert");
			foreach (TableHandler.udtField f in FieldArray)
			{
				string s = DataHandler.CString(f.Val);
				if (!onlyFilled || (s != "" && s != "0")) dt.Rows.Add(f.Fieldname, s);
			}
			grid.GetType().GetProperty("DataSource")?.SetValue(grid, dt);
		}

		/// <summary>All positions with their Line and Indent: the convert's main group ends before the next row of its indent.</summary>
		public DataTable Structure
		{
			get { return GetTable("SELECT Line, Indent, DescriptionLine1 FROM " + Details.Tablename + " WHERE IdCompany=@p0 AND IdDocType=@p1 AND IdDoc=@p2 ORDER BY Line", Key()); }
		}

		public int MaxGroupIndent
		{
			get { return DataHandler.CInt(Scalar("SELECT MAX(Indent) FROM " + Details.Tablename + " WHERE IdCompany=@p0 AND IdDocType=@p1 AND IdDoc=@p2 AND PosType='T'", Key())); }
		}

		/// <summary>Purchase sum of the article positions (quantity x pieces x purchase price / price unit); withAssemblies: parts of assembly articles at their purchase prices.</summary>
		public double SumPurchase(bool withAssemblies)
		{
			double d = 0;
			Articles art = new Articles(_conDb, mTransaction);
			foreach (DataRow r in GetTable("SELECT IdArticle, Quantity, Pieces, PriceUnit, PurchasePriceMisc FROM " + Details.Tablename + " WHERE IdCompany=@p0 AND IdDocType=@p1 AND IdDoc=@p2 AND PosType IN ('A','M')", Key()).Rows)
			{
				double q = DataHandler.CDouble(r["Quantity"]) * (DataHandler.CDouble(r["Pieces"]) == 0 ? 1 : DataHandler.CDouble(r["Pieces"]));
				double pu = DataHandler.CDouble(r["PriceUnit"]) == 0 ? 1 : DataHandler.CDouble(r["PriceUnit"]);
				double p = DataHandler.CDouble(r["PurchasePriceMisc"]);
				if (p == 0 && art.Read(DataHandler.CString(r["IdArticle"]), ExHandler.enuExHandling.ExIgnore))
					p = withAssemblies ? art.PurchasePriceIncludingAssemblies(true) : DataHandler.CDouble(art.PurchasePrice);
				d += q * p / pu;
			}
			return d;
		}

		/// <summary>Material weights of the positions: IdMaterial, Material (constant MATERIALS), WeightKg (quantity x pieces x weight).</summary>
		public DataTable WeightList
		{
			get
			{
				return GetTable("SELECT P.IdMaterial, C.Lettering AS Material, SUM(P.Quantity * CASE WHEN P.Pieces=0 THEN 1 ELSE P.Pieces END * P.MaterialWeightKg) AS WeightKg FROM " + Details.Tablename + " P LEFT JOIN tblConstants C ON C.Grouping='MATERIALS' AND C.Nr=P.IdMaterial WHERE P.IdCompany=@p0 AND P.IdDocType=@p1 AND P.IdDoc=@p2 AND P.IdMaterial<>0 GROUP BY P.IdMaterial, C.Lettering ORDER BY P.IdMaterial", Key());
			}
		}
	}
}
