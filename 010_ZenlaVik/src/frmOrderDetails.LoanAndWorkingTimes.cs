/*
 * Builds two grids of loan, labour and working-time costs for the current document and computes
 * the comparison figures shown in its labels. SearchLoan runs four queries limited to the company,
 * document type and document id in mclsDocs, merges them into one table that is normalised to
 * minutes and hourly rates, and binds that table to grdLoanRecords. GetAssemblyValueFromGridLoan
 * reads that bound table back, so it is only meaningful after SearchLoan has run.
 * SearchWorkingTimes loads working times booked on the document, plus those of related documents
 * when HasManufacturingOrders is true, into grdRecords. DisplayAmounts computes totals, account
 * cover and differences from label texts that must already be filled, then refreshes the chart and
 * tooltips.
 */
namespace ZenlaVik
{
	using System;
	using System.Data;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Resources;

	using DevExpress.XtraEditors;
	using DevExpress.XtraGrid;
	using DevExpress.XtraGrid.Views.Base;
	using DevExpress.XtraGrid.Views.Layout;

	using DevExpress.XtraCharts;

	using ZallaFen;
	using ZallaFen.DBConnection;
	using ZallaFen.Controls.IO;
	#region frmOrderDetails 
	/// <summary>
	/// Zusammenfassende Beschreibung für frmOrderDetails.
	/// </summary>
	public partial class frmOrderDetails : DevExpress.XtraEditors.XtraForm
	{
		#region Methodes
		/// <summary>
		/// The columns of the first query set the schema of the merged table, and the later loops
		/// write into it by column name. Any column they assign must therefore appear in that first
		/// SELECT. On any exception the error is shown and the grid keeps its previous data source.
		/// </summary>
		private void SearchLoan()
		{
			try
			{
				DataTable dtbTable = new DataTable();
				string strSql = "SELECT tblDocs_Details.Line, tblDocs_Details.PosNr, " +
					"tblDocs_Details.DescriptionLine1, " +
					"tblDocs_Details.DescriptionLine2, " +
					"tblEmployees.Forename, " +
					"tblEmployees.Surname, ";
				// MySQL and MariaDB need CONCAT, while the other databases use + for the same
				// "Surname Forename" Employee column.
				if (mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.mySQL ||
					mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MariaDB)
				{
					strSql += "CONCAT(tblEmployees.Surname, ' ', tblEmployees.Forename) AS Employee, " +
						"tblDocs_Details.IdEmployee, ";
				}
				else
				{
					strSql += "(tblEmployees.Surname + ' ' + tblEmployees.Forename) AS Employee, " +
						"tblDocs_Details.IdEmployee, ";
				}
				// Costs is Minutes × SalaryPerHour / 60, so 90 minutes at 40 per hour gives 60.
				// CostsPurchase uses the configured SalaryCostingPerHourPurchase, inserted as a
				// literal through CSqlNum, for every row, and Difference is Costs minus
				// CostsPurchase. IsAssemblyPos is fixed to 'N' so these rows never count in the
				// assembly sums.
				strSql += "tblDocs_Details.Minutes, " +
					"tblDocs_Details.SalaryPerHour, " +
					DataHandler.CSqlNum(mclsAppSettings.IniValues.SalaryCostingPerHourPurchase) + " AS SalaryPerHourPurchase, " +
					" (SELECT tblConstants.Lettering FROM tblConstants WHERE tblConstants.Grouping='WAGETYPE' AND tblConstants.Nr=tblDocs_Details.IdWageType) AS WageType," +
					"(tblDocs_Details.Minutes * tblDocs_Details.SalaryPerHour) / 60 AS Costs, " +
					"(" + DataHandler.CSqlNum(mclsAppSettings.IniValues.SalaryCostingPerHourPurchase) +
					" * tblDocs_Details.Minutes) / 60 AS CostsPurchase," +
					"((tblDocs_Details.Minutes * tblDocs_Details.SalaryPerHour) / 60) - ((" +
					DataHandler.CSqlNum(mclsAppSettings.IniValues.SalaryCostingPerHourPurchase) +
					" * tblDocs_Details.Minutes) / 60) AS Difference," +
					" 'N' AS IsAssemblyPos " +
					" FROM tblDocs_Details " +
					"LEFT OUTER JOIN tblEmployees ON tblDocs_Details.IdEmployee = ";
				// On Access the employee ID is wrapped in CInt before it is compared with
				// tblDocs_Details.IdEmployee; the other databases compare the columns directly.
				if (mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.Access)
				{
					strSql += "CInt(tblEmployees.ID)";
				}
				else
				{
					strSql += "tblEmployees.ID";
				}
				// Only lines with non-zero Minutes and PosType A, M or G are taken.
				strSql += " WHERE " +
					"tblDocs_Details.IdCompany=" + mclsDocs.IdCompany + " " +
					"AND tblDocs_Details.IdDocType=" + mclsDocs.IdDocType + " AND " +
					"tblDocs_Details.IdDoc=" + mclsDocs.IdDoc + " " +
					"AND (" +
					"((tblDocs_Details.Minutes <> 0) " +
					"AND (tblDocs_Details.PosType IN ('A', 'M', 'G')))" +
					")";
				strSql += " ORDER BY tblDocs_Details.Line";
				DataSet dstRecords = new DataSet();
				SDDBConnection.GetAdapter(mclsAppSettings.Connection, strSql).Fill(dstRecords);
				// Tables[0] of this first result becomes the target that every later block appends
				// to.
				dtbTable = dstRecords.Tables[0];
				//
				strSql = "SELECT D.Line, D.PosNr, D.DescriptionLine1, " +
					"D.DescriptionLine2, D.Quantity, " +
					"D.PiecePrice, D.PurchasePriceMisc, D.Measure, " +
					"D.Quantity * D.PiecePrice AS Costs, " +
					"D.Quantity * D.PurchasePriceMisc AS CostsPurchase," +
					"(D.Quantity * D.PiecePrice) - (D.Quantity * D.PurchasePriceMisc) AS Difference " +
					"FROM (tblArticles AS A INNER JOIN tblDocs_Details AS D ON " +
					"A.ID = D.IdArticle) INNER JOIN tblArticles_Types AS T ON A.ArticleType = T.ID";
				// This restricts the article query built just above to this document's A, M and G
				// positions whose article type row has ArticleType 1. Its Costs is Quantity ×
				// PiecePrice and its CostsPurchase is Quantity × PurchasePriceMisc.
				strSql += " WHERE " +
					"D.IdCompany=" + mclsDocs.IdCompany + " AND " +
					"D.IdDocType=" + mclsDocs.IdDocType + " AND " +
					"D.IdDoc=" + mclsDocs.IdDoc + " " +
					"AND (D.PosType IN ('A', 'M', 'G')) " +
					"AND (T.ArticleType = 1)";
				strSql += " ORDER BY D.Line DESC";
				DataTable dtbTableArticle = new DataTable();
				dstRecords = new DataSet();
				SDDBConnection.GetAdapter(mclsAppSettings.Connection, strSql).Fill(dstRecords);
				dtbTableArticle = dstRecords.Tables[0];
				//
				//
				string strSelectColumnCalulatedSalery = "(S.SalaryPrice + (S.SalaryPrice * (S.SurchargeSalary / 100))) * (S.Minutes / 60) AS SalaryCalculated";
				// The column above adds the SurchargeSalary percentage to SalaryPrice and
				// multiplies by hours. For example, price 50, surcharge 20 and 90 minutes give (50
				// + 10) × 1.5 = 90, and this Excl variant gives 50 × 90 / 60 = 75. The query also
				// multiplies both by the parent line's Quantity.
				string strSelectColumnCalulatedSaleryExcl = "(S.SalaryPrice * S.Minutes / 60) AS SalaryCalculatedExcl";
				// Specification rows are matched to their document line by SpecificationGuid, and
				// the parent Quantity scales them. For example, D.Quantity 3 with S.Minutes 20
				// gives MinutesTotal 60.
				strSql = "SELECT D.Line, D.PosNr, S.DescriptionLine1, S.DescriptionLine2, D.Quantity * S.Quantity AS Quantity," +
					"S.Measure, " +
					"D.Quantity * S.Minutes AS MinutesTotal, S.SalaryPrice," +
					"(S.SalaryPrice + (S.SalaryPrice * (S.SurchargeSalary / 100))) AS SalaryPriceSales, " +
					"D.Quantity * " + strSelectColumnCalulatedSalery + ", " +
					"D.Quantity * " + strSelectColumnCalulatedSaleryExcl +
					" FROM tblDocs_Details AS D INNER JOIN tblDocs_Details_Specifications AS S ON " +
					"D.SpecificationGuid = S.SpecificationGuid";
				// Only R positions whose specification entry has non-zero minutes are returned.
				strSql += " WHERE " +
					"D.IdCompany=" + mclsDocs.IdCompany + " AND " +
					"D.IdDocType=" + mclsDocs.IdDocType + " AND " +
					"D.IdDoc=" + mclsDocs.IdDoc + " AND " +
					"(D.PosType = 'R') AND (S.Minutes <> 0)";
				strSql += " ORDER BY D.Line DESC, S.Line DESC";
				DataTable dtbTableRessources = new DataTable();
				dstRecords = new DataSet();
				SDDBConnection.GetAdapter(mclsAppSettings.Connection, strSql).Fill(dstRecords);
				dtbTableRessources = dstRecords.Tables[0];
				// This selects A positions that either carry a stored AssemblyVersion above 0, or
				// have version 0 and at least one component row in tblArticles_Assemblies for
				// their article.
				strSql = "SELECT D.Line, D.PosNr, D.IdArticle, D.AssemblyVersion, D.Quantity FROM tblDocs_Details AS D " +
						"WHERE ((D.PosType='A') AND D.IdCompany=" + mclsDocs.IdCompany + " AND D.IdDocType=" + mclsDocs.IdDocType +
						" AND D.IdDoc=" + mclsDocs.IdDoc + ") " +
						"AND ((D.AssemblyVersion > 0) OR ((D.AssemblyVersion = 0) AND " +
                        "(Select Count(ArticleId) FROM tblArticles_Assemblies Where D.IdArticle=tblArticles_Assemblies.IdArticle)>0)) " +
                        " ORDER BY D.Line DESC";
				DataTable dtbTableAssemblies = new DataTable();
				dstRecords = new DataSet();
				SDDBConnection.GetAdapter(mclsAppSettings.Connection, strSql).Fill(dstRecords);
				dtbTableAssemblies = dstRecords.Tables[0];
				// An article row is added only when DataTable_SearchRow finds no row with the same
				// Line (-1). This keeps a line already returned by the first query from being
				// counted twice.
				foreach (DataRow rowTableArticle in dtbTableArticle.Rows)
				{
					if (ZallaFen.SDTableHelper.DataTable_SearchRow(dtbTable, "Line", rowTableArticle["Line"].ToString()) == -1)
					{
						DataRow rowNew = dtbTable.NewRow();
						rowNew["Line"] = rowTableArticle["Line"];
						rowNew["PosNr"] = rowTableArticle["PosNr"];
						rowNew["DescriptionLine1"] = rowTableArticle["DescriptionLine1"];
						rowNew["DescriptionLine2"] = rowTableArticle["DescriptionLine2"];
						rowNew["IsAssemblyPos"] = "N";
						rowNew["Costs"] = rowTableArticle["Costs"];
						rowNew["CostsPurchase"] = rowTableArticle["CostsPurchase"];
						rowNew["Difference"] = DataHandler.CDouble(rowTableArticle["Costs"]) -
							DataHandler.CDouble(rowTableArticle["CostsPurchase"]);
						string strMeasure = rowTableArticle["Measure"].ToString();
						// The quantity is converted to minutes and the price to a per-hour rate
						// according to the measure. Minutes keep the quantity and multiply the
						// price by 60. Hours multiply the quantity by 60. Days multiply the
						// quantity by 1440 and divide the price by 24, so 2 days at 240 give 2880
						// minutes at 10 per hour. Any other measure copies the values unchanged.
						// Each branch adds the row itself.
						if (DataHandler.IsMeasureMinutes(strMeasure))
						{
							rowNew["Minutes"] = rowTableArticle["Quantity"];
							rowNew["SalaryPerHour"] = DataHandler.CDouble(rowTableArticle["PiecePrice"]) * 60;
							rowNew["SalaryPerHourPurchase"] = DataHandler.CDouble(rowTableArticle["PurchasePriceMisc"]) * 60;
							dtbTable.Rows.Add(rowNew);
						}
						else if (DataHandler.IsMeasureHours(strMeasure))
						{
							rowNew["Minutes"] = DataHandler.CDouble(rowTableArticle["Quantity"]) * 60;
							rowNew["SalaryPerHour"] = rowTableArticle["PiecePrice"];
							rowNew["SalaryPerHourPurchase"] = DataHandler.CDouble(rowTableArticle["PurchasePriceMisc"]);
							dtbTable.Rows.Add(rowNew);
						}
						else if (DataHandler.IsMeasureDays(strMeasure))
						{
							rowNew["Minutes"] = DataHandler.CDouble(rowTableArticle["Quantity"]) * 1440;
							rowNew["SalaryPerHour"] = DataHandler.CDouble(rowTableArticle["PiecePrice"]) / 24;
							rowNew["SalaryPerHourPurchase"] = DataHandler.CDouble(rowTableArticle["PurchasePriceMisc"]) / 24;
							dtbTable.Rows.Add(rowNew);
						}
						else
						{
							rowNew["Minutes"] = DataHandler.CDouble(rowTableArticle["Quantity"]);
							rowNew["SalaryPerHour"] = DataHandler.CDouble(rowTableArticle["PiecePrice"]);
							rowNew["SalaryPerHourPurchase"] = DataHandler.CDouble(rowTableArticle["PurchasePriceMisc"]);
							dtbTable.Rows.Add(rowNew);
						}
					}
				}
				//Ressources
				foreach (DataRow rowTable in dtbTableRessources.Rows)
				{
					DataRow dtbRowNew = dtbTable.NewRow();
					dtbRowNew["Line"] = rowTable["Line"];
					dtbRowNew["PosNr"] = rowTable["PosNr"];
					dtbRowNew["DescriptionLine1"] = rowTable["DescriptionLine1"];
					dtbRowNew["DescriptionLine2"] = rowTable["DescriptionLine2"];
					dtbRowNew["IsAssemblyPos"] = "N";
					dtbRowNew["Costs"] = rowTable["SalaryCalculated"];
					dtbRowNew["CostsPurchase"] = rowTable["SalaryCalculatedExcl"];
					dtbRowNew["Difference"] = DataHandler.CDouble(rowTable["SalaryCalculated"]) -
						DataHandler.CDouble(rowTable["SalaryCalculatedExcl"]);
					string strMeasure = rowTable["Measure"].ToString();

					// MinutesTotal is already scaled by the parent quantity in the query.
					// SalaryPerHour is the surcharged rate and SalaryPerHourPurchase is the plain
					// SalaryPrice.
					dtbRowNew["Minutes"] = rowTable["MinutesTotal"];
					dtbRowNew["SalaryPerHour"] = DataHandler.CDouble(rowTable["SalaryPriceSales"]);
					dtbRowNew["SalaryPerHourPurchase"] = DataHandler.CDouble(rowTable["SalaryPrice"]);
					dtbTable.Rows.Add(dtbRowNew);

				}
				//Assemblies
				foreach (DataRow rowTable in dtbTableAssemblies.Rows)
				{
					string strIdArticle = rowTable["IdArticle"].ToString();
					string strAssemblyVersion = rowTable["AssemblyVersion"].ToString();
					DataTable dtbTableAssembly = null;
					if (strAssemblyVersion == "0")
					{
						if (mclsArticles.Read(strIdArticle))
						{
							dtbTableAssembly = mclsArticles.Assembly.Query("");
						}
					}
					else
					{
						ZenlaVik.Tables.DocsMerchandise_Details_AssembliesHeader clsDocsMerchandise_Details_AssembliesHeader = new Tables.DocsMerchandise_Details_AssembliesHeader(mclsAppSettings.Connection);
						if (clsDocsMerchandise_Details_AssembliesHeader.Read(strAssemblyVersion))
						{
							dtbTableAssembly = clsDocsMerchandise_Details_AssembliesHeader.Assembly.Query("");
						}
					}
					if (dtbTableAssembly != null)
					{
						// The component list is queried before this loop. Each Read below points
						// the shared mclsArticles at a component, and that article stays loaded
						// after SearchLoan returns.
						foreach (DataRow rowAssemblyArticle in dtbTableAssembly.Rows)
						{
							if (mclsArticles.Read(rowAssemblyArticle["ArticleId"].ToString()))
							{
								// Only components that are loan articles produce rows. They are
								// flagged 'J' so GetAssemblyValueFromGridLoan can sum them, and
								// they reuse the Line and PosNr of their assembly position.
								if (ZallaFen.DataHandler.CBoolean(mclsArticles.IsLoanArticle))
								{
									DataRow rowTableArticleNew = dtbTable.NewRow();
									rowTableArticleNew["Line"] = rowTable["Line"];
									rowTableArticleNew["PosNr"] = rowTable["PosNr"];
									rowTableArticleNew["DescriptionLine1"] = mclsArticles.DescriptionLine1.ToString();
									rowTableArticleNew["DescriptionLine2"] = mclsArticles.DescriptionLine2.ToString();
									rowTableArticleNew["IsAssemblyPos"] = "J";
									// Costs is component quantity × position quantity ×
									// SalesPriceFixed / SalesPriceUnit, so 2 × 3 × 50 / 1 = 300.
									// CostsPurchase uses PurchasePrice and PurchasePriceUnit the
									// same way.
									rowTableArticleNew["Costs"] = DataHandler.CDouble(rowAssemblyArticle["Quantity"]) *
										DataHandler.CDouble(rowTable["Quantity"]) * DataHandler.CDouble(mclsArticles.SalesPriceFixed) /
										DataHandler.CDouble(mclsArticles.SalesPriceUnit);
									rowTableArticleNew["CostsPurchase"] = DataHandler.CDouble(rowAssemblyArticle["Quantity"]) *
										DataHandler.CDouble(rowTable["Quantity"]) * DataHandler.CDouble(mclsArticles.PurchasePrice) /
										DataHandler.CDouble(mclsArticles.PurchasePriceUnit);
									rowTableArticleNew["Difference"] = DataHandler.CDouble(rowTableArticleNew["Costs"]) -
										DataHandler.CDouble(rowTableArticleNew["CostsPurchase"]);
									string strMeasure = mclsArticles.SalesMeasure.ToString();
									// The unit conversion matches the article rows, except that a
									// sales measure other than minutes, hours or days adds no row
									// here.
									if (DataHandler.IsMeasureMinutes(strMeasure))
									{
										rowTableArticleNew["Minutes"] = DataHandler.CDouble(rowAssemblyArticle["Quantity"]) *
											DataHandler.CDouble(rowTable["Quantity"]);
										rowTableArticleNew["SalaryPerHour"] = DataHandler.CDouble(mclsArticles.SalesPriceFixed) * 60;
										rowTableArticleNew["SalaryPerHourPurchase"] = DataHandler.CDouble(mclsArticles.PurchasePrice) * 60;
										dtbTable.Rows.Add(rowTableArticleNew);
									}
									else if (DataHandler.IsMeasureHours(strMeasure))
									{
										rowTableArticleNew["Minutes"] = DataHandler.CDouble(rowAssemblyArticle["Quantity"]) *
											DataHandler.CDouble(rowTable["Quantity"]) * 60;
										rowTableArticleNew["SalaryPerHour"] = DataHandler.CDouble(mclsArticles.SalesPriceFixed);
										rowTableArticleNew["SalaryPerHourPurchase"] = DataHandler.CDouble(mclsArticles.PurchasePrice);
										dtbTable.Rows.Add(rowTableArticleNew);
									}
									else if (DataHandler.IsMeasureDays(strMeasure))
									{
										rowTableArticleNew["Minutes"] = DataHandler.CDouble(rowAssemblyArticle["Quantity"]) *
											DataHandler.CDouble(rowTable["Quantity"]) * 1440;
										rowTableArticleNew["SalaryPerHour"] = DataHandler.CDouble(mclsArticles.SalesPriceFixed) / 24;
										rowTableArticleNew["SalaryPerHourPurchase"] = DataHandler.CDouble(mclsArticles.PurchasePrice) / 24;
										dtbTable.Rows.Add(rowTableArticleNew);
									}									
								}
							}
						}
					}
				}
				// The helper tables are released, and the merged table is replaced by the sorted
				// copy from OrderBy. The grid is hidden while its data source is swapped.
				dtbTableArticle.Dispose();
				dtbTableRessources.Dispose();
				dtbTableAssemblies.Dispose();
				dtbTable = ZallaFen.SDTableHelper.OrderBy(dtbTable, "PosNr ASC");
				grdLoanRecords.Visible = false;
				grdLoanRecords.DataSource = dtbTable;
				grdLoanRecords.Visible = true;
			}
			catch (Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
			}
		}
		/// <summary>
		/// This sums the given column over rows whose IsAssemblyPos is 'J', that is, over loan
		/// components taken from assemblies. The column name goes straight into the Compute
		/// expression, so it must exist in the bound table. If the data source is not yet a
		/// DataTable, or Compute throws, the exception goes to HandleException without a dialog and
		/// 0 is returned.
		/// </summary>
		private double GetAssemblyValueFromGridLoan(string sColumnName)
		{
			double iResult = 0;
			try
			{
				iResult = DataHandler.CDouble(((System.Data.DataTable)((this.grdLoanRecords.DataSource))).Compute("sum(" + sColumnName + ")", "IsAssemblyPos='J'"));
			}
			catch (Exception exc)
			{
				mclsAppSettings.ExHandler.HandleException(exc);
			}
			return iResult;
		}
		/// <summary>
		/// An exception anywhere is shown through ShowException, and grdRecords then keeps its
		/// previous data source.
		/// </summary>
		private void SearchWorkingTimes()
		{
			try
			{
				string strSql = "";
				DataTable dtbTable;
				// This shared tail gives Costs = DurationInHours × CostingPerHour, so 2.5 hours at
				// 40 gives 100. It also looks up the document type text, wage type and kind of
				// work. Because the WHERE clauses filter on T columns, the LEFT JOIN returns only
				// employees with matching working times.
				string strSelectColumnCosts = " (T.DurationInHours * T.CostingPerHour) AS Costs," +
					"(SELECT tblDocs_Types.DocText FROM tblDocs_Types WHERE tblDocs_Types.ID=T.ReferToIdDocType) AS ReferToIdDocText," +
					" (SELECT tblConstants.Lettering FROM tblConstants WHERE tblConstants.Grouping='WAGETYPE' AND tblConstants.Nr=T.IdWageType) AS WageType," +	
					" (SELECT tblConstants.Lettering FROM tblConstants WHERE tblConstants.Grouping='WORK' AND tblConstants.Nr=T.IdKindOfWork) AS KindOfWork" +
				" FROM tblEmployees E LEFT JOIN tblEmployees_WorkingTimes T ON E.ID = T.IdEmployee";
				// Only the Employee concatenation differs between the dialects; the rest of the
				// query is identical.
				if (mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.mySQL ||
					mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MariaDB)
				{
					strSql = "SELECT T.*, E.Shortcut, E.Forename, E.Surname,CONCAT(E.Surname, ' ', E.Forename) AS Employee," + strSelectColumnCosts +
						" WHERE T.ReferToIdDocType=" + mclsDocs.IdDocType.ToString() + " AND T.ReferToIdDoc=" + mclsDocs.IdDoc.ToString() +
						" AND T.ReferToIdCompany = " + mclsDocs.IdCompany.ToString();
				}
				else
				{
					strSql = "SELECT T.*, E.Shortcut, E.Forename, E.Surname,(E.Surname + ' ' + E.Forename) AS Employee," + strSelectColumnCosts +
						" WHERE T.ReferToIdDocType=" + mclsDocs.IdDocType.ToString() + " AND T.ReferToIdDoc=" + mclsDocs.IdDoc.ToString() +
						" AND T.ReferToIdCompany = " + mclsDocs.IdCompany.ToString();
				}
				DataSet dstRecords = new DataSet();
				SDDBConnection.GetAdapter(mclsAppSettings.Connection, strSql).Fill(dstRecords);
				// Copy makes the table independent of dstRecords, which is reassigned below and
				// disposed after binding.
				dtbTable = dstRecords.Tables[0].Copy();
				// Related documents are those of IdDocType 21 whose SourceIdDoc and
				// SourceIdCompany point to this document. Their ids are joined into a list such as
				// "12, 15" for the IN clause.
				if (mclsDocs.HasManufacturingOrders(mclsDocs.IdDoc.ToString(), mclsDocs.IdCompany.ToString()))
				{
					string strIdDocs = "";
					strSql = "SELECT DISTINCT IdDoc From tblDocs WHERE SourceIdDoc = " + mclsDocs.IdDoc.ToString()
						+ " AND IdDocType = 21"
						+ " AND SourceIdCompany = " + mclsDocs.IdCompany.ToString()
						+ " AND IdCompany = " + mclsDocs.IdCompany.ToString();
					dstRecords = new DataSet();
					SDDBConnection.GetAdapter(mclsAppSettings.Connection, strSql).Fill(dstRecords);
					for (int i = 0; i < dstRecords.Tables[0].Rows.Count; i++)
					{
						strIdDocs += dstRecords.Tables[0].Rows[i]["IdDoc"].ToString();
						// A separator is added only between ids, never after the last one.
						if ((i + 1) < dstRecords.Tables[0].Rows.Count)
						{
							strIdDocs += ", ";
						}
					}
					if (mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.mySQL ||
						mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MariaDB)
					{
						strSql = "SELECT T.*, E.Shortcut, E.Forename, E.Surname,CONCAT(E.Surname, ' ', E.Forename) AS Employee," + strSelectColumnCosts +
							" WHERE T.ReferToIdDocType=21" +
							" AND T.ReferToIdDoc IN (" + strIdDocs + ") AND T.ReferToIdCompany = " + mclsDocs.IdCompany.ToString();
					}
					else
					{
						strSql = "SELECT T.*, E.Shortcut, E.Forename, E.Surname,(E.Surname + ' ' + E.Forename) AS Employee," + strSelectColumnCosts +
							" WHERE T.ReferToIdDocType=21" +
							" AND T.ReferToIdDoc IN (" + strIdDocs + ") AND T.ReferToIdCompany = " + mclsDocs.IdCompany.ToString();
					}
					dstRecords = new DataSet();
					SDDBConnection.GetAdapter(mclsAppSettings.Connection, strSql).Fill(dstRecords);
					// Rows are copied by ItemArray position. This relies on both queries producing
					// the same column list (T.* plus the same tail) in the same order.
					for (int i = 0; i < dstRecords.Tables[0].Rows.Count; i++)
					{
						DataRow row = dtbTable.NewRow();
						row.ItemArray = dstRecords.Tables[0].Rows[i].ItemArray;
						dtbTable.Rows.Add(row);
					}
				}
				// The grid is hidden while its data source changes. Only the copied table stays
				// bound after dstRecords is disposed.
				this.grdRecords.Visible = false;
				this.grdRecords.DataSource = dtbTable;
				this.grdRecords.Visible = true;
				dstRecords.Dispose();
			}
			catch (Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
			}
		}
		/// <summary>
		/// Returns the article's ListPrice, or 0 when Read fails. The call leaves mclsArticles
		/// loaded with that article, and exceptions are not caught here.
		/// </summary>
		private double GetListPrice(string IdArticle)
		{
			double result = 0;
			if (mclsArticles.Read(IdArticle))
			{
				result = DataHandler.CDouble(mclsArticles.ListPrice);
			}
			return result;
		}
		
		
		/// <summary>
		/// Every input is label text parsed with CDouble, for two columns of figures (the plain
		/// labels and the labels suffixed 2). The total adds sales articles, manufacturing, other
		/// purchases and purchase salary. The cover is sales minus purchase articles, plus salary
		/// minus the third or fourth salary label, minus manufacturing and other purchases. For
		/// example, 1000 − 600 + (300 − 200) − (50 + 30) = 420.
		/// </summary>
		private void DisplayAmounts()
		{
			try
			{
				double dblTotalAmount = DataHandler.CDouble(lblSalesArticleIndeed.Text) + DataHandler.CDouble(lblManufacturingIndeed.Text) +
					DataHandler.CDouble(ptxtPurchaseMiscIndeed.Text) + DataHandler.CDouble(lblPurchaseSalaryIndeed.Text);
				double dblTotalAmount2 = DataHandler.CDouble(lblSalesArticleIndeed2.Text) + DataHandler.CDouble(lblManufacturingIndeed2.Text) +
					DataHandler.CDouble(ptxtPurchaseMiscIndeed2.Text) + DataHandler.CDouble(lblPurchaseSalaryIndeed2.Text);
				double dblAccountCover2 = DataHandler.CDouble(lblSalesArticleIndeed2.Text) - DataHandler.CDouble(lblPurchaseArticleIndeed2.Text) +
					(DataHandler.CDouble(lblPurchaseSalaryIndeed2.Text) - DataHandler.CDouble(lblPurchaseSalaryIndeed3.Text)) -
					(DataHandler.CDouble(lblManufacturingIndeed2.Text) + DataHandler.CDouble(ptxtPurchaseMiscIndeed2.Text));
				double dblAccountCover = DataHandler.CDouble(lblSalesArticleIndeed.Text) - DataHandler.CDouble(lblPurchaseArticleIndeed.Text) +
					(DataHandler.CDouble(lblPurchaseSalaryIndeed.Text) - DataHandler.CDouble(lblPurchaseSalaryIndeed4.Text)) -
					(DataHandler.CDouble(lblManufacturingIndeed.Text) + DataHandler.CDouble(ptxtPurchaseMiscIndeed.Text));
				// The values are formatted with group separators and two decimals. The difference
				// block below parses these texts back, so totals and cover enter it already
				// rounded.
				lblTotalAmountIndeed.Text = dblTotalAmount.ToString("#,##0.00");
				lblTotalAmountIndeed2.Text = dblTotalAmount2.ToString("#,##0.00");
				double dblTemp = dblAccountCover;
				lblAcountCoverIndeed.Text = dblTemp.ToString("#,##0.00");
				// Negative cover turns the label red; zero and positive values turn it green.
				if (dblTemp < 0)
				{
					lblAcountCoverIndeed.ForeColor = Color.Red;
				}
				else
				{
					lblAcountCoverIndeed.ForeColor = Color.Green;
				}
				dblTemp = dblAccountCover2;
				lblAcountCoverIndeed2.Text = dblTemp.ToString("#,##0.00");
				if (dblTemp < 0)
				{
					lblAcountCoverIndeed2.ForeColor = Color.Red;
				}
				else
				{
					lblAcountCoverIndeed2.ForeColor = Color.Green;
				}
				//
				double dblManufacturingDifference = DataHandler.CDouble(lblManufacturingIndeed2.Text) -
					DataHandler.CDouble(lblManufacturingIndeed.Text);
				double dblPurchaseArticleDifference = DataHandler.CDouble(lblPurchaseArticleIndeed2.Text) -
					DataHandler.CDouble(lblPurchaseArticleIndeed.Text);
				double dblPurchaseMiscDifference = DataHandler.CDouble(ptxtPurchaseMiscIndeed2.Text) -
					DataHandler.CDouble(ptxtPurchaseMiscIndeed.Text);
				double dblPurchaseSalaryDifference = DataHandler.CDouble(lblPurchaseSalaryIndeed2.Text) -
					DataHandler.CDouble(lblPurchaseSalaryIndeed.Text);
				double dblPurchaseSalaryDifference2 = DataHandler.CDouble(lblPurchaseSalaryIndeed3.Text) -
					DataHandler.CDouble(lblPurchaseSalaryIndeed4.Text);
				double dblTotalAmountDifference = DataHandler.CDouble(lblTotalAmountIndeed2.Text) -
					DataHandler.CDouble(lblTotalAmountIndeed.Text);
				double dblAcountCoverDifference = DataHandler.CDouble(lblAcountCoverIndeed2.Text) -
					DataHandler.CDouble(lblAcountCoverIndeed.Text);
				double dblHoursDifference = DataHandler.CDouble(lblHoursIndeed2.Text) -
					DataHandler.CDouble(lblHoursIndeed.Text);
				double dblSalesArticleDifference = DataHandler.CDouble(lblSalesArticleIndeed2.Text) -
					DataHandler.CDouble(lblSalesArticleIndeed.Text);
				lblManufacturingDifference.Text = dblManufacturingDifference.ToString("#,##0.00");
				lblPurchaseArticleDifference.Text = dblPurchaseArticleDifference.ToString("#,##0.00");
				lblPurchaseMiscDifference.Text = dblPurchaseMiscDifference.ToString("#,##0.00");
				lblPurchaseSalaryDifference.Text = dblPurchaseSalaryDifference.ToString("#,##0.00");
				lblPurchaseSalaryDifference2.Text = dblPurchaseSalaryDifference2.ToString("#,##0.00");
				lblTotalAmountDifference.Text = dblTotalAmountDifference.ToString("#,##0.00");
				lblAcountCoverDifference.Text = dblAcountCoverDifference.ToString("#,##0.00");
				lblHoursDifference.Text = dblHoursDifference.ToString("#,##0.00");
				lblSalesArticleDifference.Text = dblSalesArticleDifference.ToString("#,##0.00");
				//
				double dblSum = 0;
				// When dblTempSumDifference is 0, the sum entered in sdtxtSum is compared with the
				// document's net sum at the default decimal places. Otherwise it is compared with
				// that stored value.
				if (dblTempSumDifference == 0)
				{
					dblSum = DataHandler.CDouble(sdtxtSum.Text) - mclsDocs.SumNet(mclsAppSettings.IniValues.DocsDefaultDecimalPlaces);
				}
				else
				{
					dblSum = DataHandler.CDouble(sdtxtSum.Text) - dblTempSumDifference;
				}
				lblSumDifference.Text = dblSum.ToString("#,##0.00");
				// The chart and tooltips are refreshed last so they see the updated labels.
				DisplayChart();
				DisplayTooltips();
			}
			catch (Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
			}
		}
		#endregion
	}
	#endregion
}
