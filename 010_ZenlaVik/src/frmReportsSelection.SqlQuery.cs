/*
 * Builds the SQL SELECT text for the report chosen on this form, with one branch per lower-cased
 * msTemplateType value. First, filters from the SDSelect controls under splitContainerControl1 are
 * gathered into a shared WHERE clause. During that step the pseudo-columns HasAssembly, HasStock
 * and HasIdCompany are rewritten into correlated subqueries. Each template branch then writes its
 * SELECT and FROM text and adds conditions from the type, privacy and document-type combos, the
 * psel controls and sCollectedIds; some branches reset or consume the shared clause. A final step
 * derives ORDER BY from the item selected in lstSort, and SELECT, WHERE and ORDER BY are joined in
 * that order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using ZallaFen;
using ZallaFen.Controls;
using static ZallaFen.ExHandler;
using static ZallaFen.DataHandler;

namespace ZenlaVik
{
	public partial class frmReportsSelection : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Only returns the statement string; nothing is executed here. msTemplateType must equal
		/// one of the case labels once lower-cased. For any other value the switch leaves sSQL
		/// empty, so the result is just the gathered WHERE clause plus any ORDER BY.
		/// </summary>
		private string GetSqlQuery()
		{
			// The selected sort item. It is null when lstSort has nothing selected or holds
			// another type, and a null skips every sort-related GROUP BY extension and the whole
			// final ORDER BY block.
			SelectItem oFilter = lstSort.SelectedItem as SelectItem;
			string sSQL = "";

			// WHERE text shared by all branches. It stays empty until the first condition, which
			// starts it with ' WHERE '; every later condition is joined with ' AND '. Each append
			// below follows this pattern by testing for emptiness first.
			string WhereClause = "";

			string sOrderBy = "";
			string sCondition = "";

			// Set only in the turnover path when psel4 filters on IdClerk. It then adds IdClerk to
			// both the column list and GROUP BY, so each clerk gets separate rows.
			bool hasClerk = false;

			// Only two levels are scanned: the split container's direct children and their
			// children, so an SDSelect nested deeper is not picked up. Every SDSelect with a
			// non-empty SqlWhere adds one AND-ed term, in the order the control collections
			// enumerate them.
			foreach (Control c in splitContainerControl1.Controls)
			{
				if (c.Controls.Count > 0)
				{
					foreach (Control c1 in c.Controls)
					{
						if (c1 is SDSelect)
						{
							string sSql = (c1 as SDSelect).SqlWhere;

							if (!string.IsNullOrEmpty(sSql))
							{
								//noch vor der Fallunterscheidung, weil es hier generell für Adressen geändert werden muss;
								if (sSql.Contains("HasAssembly"))
								{
									// Only the exact text 'HasAssembly = 0' becomes the count = 0
									// test. Any other comparison on HasAssembly, such as
									// 'HasAssembly = 1', becomes count > 0. The subquery
									// correlates on A.ID; detail_analysis later re-points it to
									// P.IdArticle.
									if (sSql == "HasAssembly = 0")
									{
										sSql = "(SELECT COUNT(*) FROM tblArticles_Assemblies WHERE IdArticle=A.ID) = 0";
									}
									else
									{
										sSql = "(SELECT COUNT(*) FROM tblArticles_Assemblies WHERE IdArticle=A.ID) > 0";
									}
								}

								if (sSql.Contains("HasStock"))
								{
									// Same rule for stock: 'HasStock = 0' selects articles whose
									// stock sum is 0, and anything else selects a sum above 0. An
									// article with no stock rows gives a NULL sum, so it matches
									// neither form.
									if (sSql == "HasStock = 0")
									{
										sSql = "(SELECT SUM(Stock) FROM tblArticles_Stock WHERE IdArticle=A.ID) = 0";
									}
									else
									{
										sSql = "(SELECT SUM(Stock) FROM tblArticles_Stock WHERE IdArticle=A.ID) > 0";
									}
								}

								if (sSql.Contains("HasIdCompany"))
								{
									// The company comparison is kept and moved inside an existence
									// test on the stock table. For example, 'HasIdCompany = 3'
									// becomes '(SELECT COUNT(*) FROM tblArticles_Stock WHERE
									// IdArticle=A.ID AND IdCompany = 3) > 0'. An article then
									// matches when any of its stock rows belongs to that company.
									sSql = "(SELECT COUNT(*) FROM tblArticles_Stock WHERE IdArticle=A.ID AND " + sSql.Replace("HasIdCompany", "IdCompany") + ") > 0";
								}

								if (string.IsNullOrEmpty(WhereClause))
								{
									WhereClause = " WHERE " + sSql;
								}
								else
								{
									WhereClause = WhereClause + " AND " + sSql;
								}
							}
						}
					}
				}
			}

			switch (msTemplateType.ToLower())
			{
				case "adress":
					#region adress

					// In persons mode each address is joined to its contacts, giving one row per
					// qualifying contact with contact columns, several of them aliased with a C_
					// prefix. Through the LEFT JOIN, an address without such contacts still yields
					// one row, with NULL contact columns.
					if (pchkDoPersons.Checked == true)
					{
						// The FROM text ends with two brackets still open: three are opened before
						// tblAdress, and the join condition closes one more than it opens. The
						// code below always appends exactly two closing brackets, so this count
						// has to stay in step with it.
						sSQL = "SELECT A.*,'*' + A.ID + '*' AS Barcode,C.IdAuto AS ContactID, " +
								   "C.IdAdress,C.CompanyName1 AS C_CompanyName1,C.CompanyName2 AS C_CompanyName2, " +
								   "C.Street AS C_Street,C.ZIP AS C_ZIP,C.City AS C_City,C.UseCompanyAdress, " +
								   "C.PhoneBusiness,C.PhonePrivat,C.FaxBusiness,C.FaxPrivat,C.CellPhoneBusiness, " +
								   "C.CellPhonePrivat,C.eMailBusiness,C.eMailPrivat,C.Birthday,C.Forename,C.Surname, " +
								   "C.IdSalutation, C.IdAttentionTo, C.Title AS C_Title, C.Role, " +
								   "(SELECT tblCountries.Country FROM tblCountries WHERE tblCountries.Nr=A.IdCountry) AS Country, " +
								   "(SELECT tblCountries.Country FROM tblCountries WHERE tblCountries.Nr=C.IdCountry) AS C_Country, " +
								   "(SELECT Lettering From tblConstants AS T WHERE T.Grouping = 'ATT' AND T.Nr=C.IdAttentionTo) AS C_AttentionTo, " +
								   "(SELECT Lettering From tblConstants AS T WHERE T.Grouping = 'SALUT' AND T.Nr=C.IdSalutation) AS C_Salutation,  '' AS C_AttentionToFormula, '' AS C_SalutationFormula " +
								   //#3350 Es dürfen nur Personen einer Firma ausgewählt werden
								   " FROM (((tblAdress AS A LEFT JOIN tblAdress_Contacts AS C ON (A.ID = C.IdAdress AND (C.IdEmployee='' OR C.IdEmployee IS NULL)))";
					}
					else
					{
						// Without persons, the address columns are listed one by one and the
						// contact columns become empty literals, so fields such as PhoneBusiness
						// or eMailPrivat exist in both modes. DISTINCT removes duplicate rows, for
						// example when several relation rows from the joins below match one
						// address. This FROM text also leaves two brackets open.
						sSQL = "SELECT DISTINCT A.ID,A.CompanyName1,A.CompanyName2,A.Street,A.Postbox,A.PostboxZip,A.IdCountry,A.Title,A.Salutation,A.Zip,A.City,A.Phone,A.Phone2,A.Fax,A.CellPhone,A.Email,A.Homepage,A.Matchcode,A.TaxID,A.IdVAT,A.IdTermsOfDelivery,A.PaymentDays,A.PaymentDiscountDays,A.PaymentDiscount,A.IdTermsOfPayment,A.IdTermsOfPaymentInvoice,A.IdLanguage,A.IdAccount,A.Distance,A.IsClient,A.IsSupplier,A.IsObstructed,A.IdAdressForInvoices,A.YourIdForUs,A.MinimumOrderAmount,A.ExportedToAccounting,A.IdPriceList,A.IdRepresentative,A.IdAccounting,A.LastUser,A.LastUpdated,A.FreeTextField1,A.FreeTextField2,A.FreeTextField3,A.FreeTextField4,A.FreeTextField5,A.IBAN,A.SWIFT,A.BIC,A.AccountingNumber,A.BankNumber,A.BankName,A.AdressRebat,A.Appelation," +
								   "'*' + A.ID + '*' AS Barcode, '' AS PhoneBusiness, '' AS PhonePrivat, " +
								   "'' AS FaxBusiness, '' AS FaxPrivat, '' AS CellPhoneBusiness, '' AS CellPhonePrivat, " +
								   "'' AS eMailBusiness, '' AS eMailPrivat, '' AS Notice, '' AS NoticeInternal, A.DisplayMessage,  " +
								   "(SELECT tblCountries.Country FROM tblCountries WHERE tblCountries.Nr=A.IdCountry) AS Country " +
								   "FROM ((tblAdress AS A ";
					}

					// Inner joins against tblRelations restrict addresses to the selected class
					// and free-class values. An address without a matching relation row drops out
					// of the result.
					string WhereType = "";

					if (!string.IsNullOrEmpty(cmbTypes.GetSqlString))
					{
						WhereType = " INNER JOIN tblRelations R ON (R.SourceTable='tblAdress' AND R.SourceField='class' AND R.SourceId=A.ID AND " + cmbTypes.GetSqlString + ")";

						sCondition = cmbTypes.GetSqlString;
					}
					// Bracket bookkeeping has four paths. With neither join, or with the class
					// join only, '))' is appended in the else branch. With the free class only,
					// two ')' follow its join. With both, one ')' follows each join. Every path
					// therefore closes the two brackets left open by the FROM text.
					if (!string.IsNullOrEmpty(cmbFreeTypes.GetSqlString))
					{
						bool bOuterBracket = true;

						// Length > 3 only tests whether the class join was added, since WhereType
						// is otherwise empty.
						if (WhereType.Length > 3)
						{
							WhereType = WhereType + ")";
							bOuterBracket = false;
						}

						if (!string.IsNullOrEmpty(sCondition))
						{
							sCondition = sCondition + " AND ";
						}

						sCondition = sCondition + cmbFreeTypes.GetSqlString;

						WhereType = WhereType + " INNER JOIN tblRelations R1 ON (R1.SourceTable='tblAdress' AND R1.SourceField='freeclass' AND R1.SourceId=A.ID AND " + cmbFreeTypes.GetSqlString + ")";

						WhereType = WhereType + ")";

						if (bOuterBracket)
						{
							WhereType = WhereType + ")";
						}

						sSQL = sSQL + WhereType;
					}
					else
					{
						sSQL = sSQL + WhereType + "))";
					}

					// The replacement only matches the text 'FROM ((tblAdress AS A ))'. That text
					// appears only when persons is off and neither type join was added; any other
					// form keeps its brackets.
					if (mclsAppSettings.DatabaseType == SupportedDatabases.Firebird && pchkDoPersons.Checked == false)
					{
						//does not work in Firebird
						sSQL = sSQL.Replace("FROM ((tblAdress AS A ))", "FROM tblAdress AS A");
					}

					// The collected IDs are inserted verbatim into an IN list, so sCollectedIds
					// must already be text valid inside IN ( ), such as a comma-separated list.
					if (!string.IsNullOrEmpty(sCollectedIds))
					{
						if (string.IsNullOrEmpty(WhereClause))
						{
							WhereClause = " WHERE ID IN (" + sCollectedIds + ")";
						}
						else
						{
							WhereClause = WhereClause + " AND ID IN (" + sCollectedIds + ")";
						}
					}

					// Contact classes can only be filtered in persons mode, because the subquery
					// correlates on C.IdAuto. The C alias is defined only by the persons FROM
					// text.
					if (pchkDoPersons.Checked == true && !string.IsNullOrEmpty(cmbContactTypes.GetSqlString))
					{
						if (string.IsNullOrEmpty(WhereClause))
						{
							WhereClause = " WHERE ((SELECT COUNT(TargetId) FROM tblRelations WHERE SourceTable='tblAdress_Contacts' AND SourceId=C.IdAuto AND SourceField='class' AND " + cmbContactTypes.GetSqlString + ")>0)";
						}
						else
						{
							WhereClause = WhereClause + " AND ((SELECT COUNT(TargetId) FROM tblRelations WHERE SourceTable='tblAdress_Contacts' AND SourceId=C.IdAuto AND SourceField='class' AND " + cmbContactTypes.GetSqlString + ")>0)";
						}

						// Under Access, SourceId is wrapped in CInt before it is compared with the
						// contact's IdAuto.
						if (mclsAppSettings.mDatabaseType == SupportedDatabases.Access)
						{
							WhereClause = WhereClause.Replace("SourceId=C.IdAuto", "CInt(SourceId)=C.IdAuto");
						}
					}

					// Runs only when the privacy module is installed and a value is chosen. It
					// keeps rows with at least one permission whose IsChecked equals the
					// CSqlBool(true) text and that matches cmbPrivacy. The test is made per
					// contact in persons mode and per address otherwise.
					if (mclsAppSettings.IsPrivacyModulInstalled && !string.IsNullOrEmpty(cmbPrivacy.GetSqlString))
					{
						if (string.IsNullOrEmpty(WhereClause))
						{
							WhereClause = " WHERE ";
						}
						else
						{
							WhereClause += " AND ";
						}

						if (pchkDoPersons.Checked == true)
						{
							WhereClause = WhereClause + "((SELECT COUNT(R.IdAuto) FROM tblPrivacy_Permissions AS R WHERE R.IdContact=C.IdAuto AND IsChecked=" + CSqlBool(true, mclsAppSettings.mDatabaseType)?.ToString() + " AND " + cmbPrivacy.GetSqlString + ")>0)";
						}
						else
						{
							WhereClause = WhereClause + "((SELECT COUNT(R.IdAuto) FROM tblPrivacy_Permissions AS R WHERE R.IdAdress=A.ID AND IsChecked=" + CSqlBool(true, mclsAppSettings.mDatabaseType)?.ToString() + " AND " + cmbPrivacy.GetSqlString + ")>0)";
						}
					}

					// Default ordering for addresses. The sort block at the end replaces it
					// whenever lstSort has a selection.
					sOrderBy = " ORDER BY A.ID ASC";

					#endregion
					break;

				case "article":
					#region article

					// Article rows get several lookup columns from subqueries: the rebate amount
					// of the article's purchase rebate group (Type 'P'), the first supplier's
					// name, the group and subgroup letterings, and the country of origin.
					sSQL = "SELECT A.*,'*' + A.ID + '*' AS Barcode, " +
						   "(SELECT tblRebatGroups.Amount FROM tblRebatGroups WHERE tblRebatGroups.Type='P' AND tblRebatGroups.Groupname=A.PurchaseRebatGroup) AS PurchaseRebat2, " +
						   " (SELECT CompanyName1 FROM tblAdress WHERE tblAdress.ID = A.IdSupplier1) AS SupplierName, ";

					sSQL += "(SELECT Lettering FROM tblArticles_Groups WHERE A.Grouping = tblArticles_Groups.ID) AS GroupingLettering, (SELECT Lettering FROM tblArticles_Groups WHERE A.GroupingSub = tblArticles_Groups.ID) AS GroupingSubLettering,";
					sSQL += "(SELECT Country From tblCountries WHERE tblCountries.Nr = A.IdCountryOfOrigin) AS CountryOfOrigin,";

					// SumStock and HasAssembly are written per dialect: IIF for Access, ifnull for
					// MySQL and SQLite, isnull otherwise. SumStock is 0 when MustHaveStock equals
					// the CSqlBool(false) text; otherwise it is the stock sum with NULL mapped to
					// 0. HasAssembly is the number of assembly rows, not a flag.
					if (mclsAppSettings.mDatabaseType == SupportedDatabases.Access)
					{
						sSQL = sSQL + "IIF(A.MustHaveStock=" + CSqlBool(false, mclsAppSettings.mDatabaseType)?.ToString() + ",0,IIF ((SELECT SUM(Stock) FROM tblArticles_Stock WHERE A.ID = tblArticles_Stock.IdArticle) is null,0,(SELECT SUM(Stock) FROM tblArticles_Stock WHERE A.ID = tblArticles_Stock.IdArticle))) AS SumStock,";
						sSQL += "IIF ((SELECT COUNT(*) FROM tblArticles_Assemblies WHERE A.ID = tblArticles_Assemblies.IdArticle) is null,0,(SELECT COUNT(*) FROM tblArticles_Assemblies WHERE A.ID = tblArticles_Assemblies.IdArticle)) AS HasAssembly";
					}
					//2018-01-29: MySQL
					else if (mclsAppSettings.mDatabaseType == SupportedDatabases.MySql || mclsAppSettings.mDatabaseType == SupportedDatabases.Sqlite)
					{
						sSQL = sSQL + "CASE WHEN A.MustHaveStock=" + CSqlBool(false, mclsAppSettings.mDatabaseType)?.ToString() + " THEN 0 ELSE ifnull((SELECT SUM(Stock) FROM tblArticles_Stock WHERE A.ID = tblArticles_Stock.IdArticle),0) END AS SumStock,";
						sSQL += "ifnull((SELECT COUNT(*) FROM tblArticles_Assemblies WHERE A.ID = tblArticles_Assemblies.IdArticle),0) AS HasAssembly";
					}
					else
					{
						sSQL = sSQL + "CASE WHEN A.MustHaveStock=" + CSqlBool(false, mclsAppSettings.mDatabaseType)?.ToString() + " THEN 0 ELSE isnull((SELECT SUM(Stock) FROM tblArticles_Stock WHERE A.ID = tblArticles_Stock.IdArticle),0) END AS SumStock,";
						sSQL += "isnull((SELECT COUNT(*) FROM tblArticles_Assemblies WHERE A.ID = tblArticles_Assemblies.IdArticle),0) AS HasAssembly";
					}

					// Country whose VAT rates feed SalesPriceNet. It stays '0' when the current
					// company cannot be read, and the VAT subqueries then look up Nr=0.
					string sCountryOfCompany = "0";

					if (mclsAppSettings.Companies.Read(mclsAppSettings.IdCompany.ToString(), enuExHandling.NoMessage) == true)
					{
						sCountryOfCompany = mclsAppSettings.Companies.IdCountry.ToString();
					}

					// SalesPriceNet adds VAT to SalesPriceFixed, using the VAT1 to VAT4 column
					// picked by IdVAT; any other IdVAT falls to VAT5. Example: SalesPriceFixed
					// 100, IdVAT 2 and VAT2 19 give 100 + 100 * 19 / 100 = 119.
					if (mclsAppSettings.mDatabaseType == SupportedDatabases.Access)
					{
						sSQL = sSQL + ", A.SalesPriceFixed + A.SalesPriceFixed * (IIf(A.IdVAT=1,(Select VAT1 From tblCountries WHERE Nr=" + sCountryOfCompany + "),IIf(A.IdVAT=2,(Select VAT2 From tblCountries WHERE Nr=" + sCountryOfCompany + "),IIf(A.IdVAT=3,(Select VAT3 From tblCountries WHERE Nr=" + sCountryOfCompany + "),IIf(A.IdVAT=4,(Select VAT4 From tblCountries WHERE Nr=" + sCountryOfCompany + "),(Select VAT5 From tblCountries WHERE Nr=" + sCountryOfCompany + "))))) /100) AS SalesPriceNet";
					}
					else
					{
						sSQL = sSQL + ", A.SalesPriceFixed + A.SalesPriceFixed * (CASE A.IdVAT WHEN 1 THEN (Select VAT1 From tblCountries WHERE Nr=" + sCountryOfCompany + ") WHEN 2 THEN (Select VAT2 From tblCountries WHERE Nr=" + sCountryOfCompany + ") WHEN 3 THEN (Select VAT3 From tblCountries WHERE Nr=" + sCountryOfCompany + ") WHEN 4 THEN (Select VAT4 From tblCountries WHERE Nr=" + sCountryOfCompany + ") ELSE (Select VAT5 From tblCountries WHERE Nr=" + sCountryOfCompany + ") END /100) AS SalesPriceNet";
					}

					// In persons mode articles are joined to their supplier rows, giving one row
					// per article and supplier with that supplier's number, measure, price and
					// name. Articles without supplier rows still appear once.
					if (pchkDoPersons.Checked == true)
					{
						sSQL += ",S.IdAdress AS IdSupplier2, S.SupplierArticleNr, S.PurchaseMeasure AS SupplierMeasure, S.PurchasePrice AS SupplierPrice, (SELECT CompanyName1 FROM tblAdress WHERE tblAdress.ID = S.IdAdress) AS Supplier2Name";
					}

					sSQL += " FROM tblArticles AS A ";

					if (pchkDoPersons.Checked == true)
					{
						sSQL += "LEFT JOIN tblArticles_Supplier AS S ON A.ID = S.IdArticle ";
					}

					// The article case sets no default ORDER BY, so without a sort selection the
					// row order is left to the database.
					if (sCollectedIds != "")
					{
						if (WhereClause == "")
						{
							WhereClause = " WHERE ID IN (" + sCollectedIds + ")";
						}
						else
						{
							WhereClause = WhereClause + " AND ID IN (" + sCollectedIds + ")";
						}
					}

					#endregion
					break;

				case "instruments":
					#region instruments

					// The instrument type lettering comes from tblConstants group 'INSTRUMENT'.
					// Under Access, IdInstrumentType is converted with CLng before it is compared
					// with Nr.
					sSQL = "SELECT I.*, (SELECT tblConstants.Lettering FROM tblConstants WHERE tblConstants.Grouping='INSTRUMENT' AND tblConstants.Nr";

					if (mclsAppSettings.mDatabaseType == SupportedDatabases.Access)
					{
						sSQL += "=CLng(I.IdInstrumentType)) AS InstrumentType";
					}
					else
					{
						sSQL += "=I.IdInstrumentType) AS InstrumentType";
					}
					sSQL += " FROM tblInstruments AS I";

					#endregion
					break;

				case "rooms":
					#region rooms

					// Rooms get the owner's address fields and the room type lettering. Only the
					// SDSelect filters gathered at the start restrict them, and no default order
					// is set.
					sSQL = "SELECT R.*, A.CompanyName1, A.CompanyName2, A.ZIP, A.City, A.Street, (SELECT tblConstants.Lettering FROM tblConstants WHERE tblConstants.Grouping='ROOM' AND tblConstants.Nr=R.IdRoomType) AS RoomType FROM tblRooms AS R LEFT JOIN tblAdress AS A ON R.IdAdress=A.ID";

					#endregion
					break;

				case "inventory":
					#region inventory

					// Company restriction for the stock figures, applied when stock is not pooled
					// over all companies or when psel5 filters on HasIdCompany. A psel5 condition
					// takes precedence; otherwise the current IdCompany is used, and an empty ID
					// leaves stock unrestricted. The text starts with ' AND ' so it can follow the
					// IdArticle correlation.
					string sIdCompany = "";
					string sCompanyCondition = "";

					if (!mclsAppSettings.IniValues.Program_StockUseAllCompanies || psel5.SqlWhere.Contains("HasIdCompany"))
					{
						if (psel5.SqlWhere.Contains("HasIdCompany"))
						{
							sCompanyCondition = " AND " + psel5.SqlWhere.Replace("HasIdCompany", "tblArticles_Stock.IdCompany");
						}
						else
						{
							sIdCompany = mclsAppSettings.IdCompany.ToString();

							if (!string.IsNullOrEmpty(sIdCompany))
							{
								sCompanyCondition = " AND tblArticles_Stock.IdCompany=" + sIdCompany;
							}
						}
					}

					// Without a psel3 filter, each article appears once, with InventoryStock,
					// InventoryRating and Stock summed over its stock rows. sCompanyCondition is
					// used only in this form.
					if (string.IsNullOrEmpty(psel3.SqlWhere))
					{
						sSQL = "SELECT A.ID AS IdArticle,'*' + A.ID + '*' AS Barcode, A.DescriptionLine1, A.DescriptionLine2, A.PurchaseMeasure AS Measure, " +
								"A.PurchasePriceUnit, A.SalesPriceUnit, A.FreeTextField1, A.FreeTextField2, A.FreeTextField3, A.FreeTextField4, A.FreeTextField5," +
								"(SELECT Sum(InventoryStock) FROM tblArticles_Stock WHERE A.ID = tblArticles_Stock.IdArticle" + sCompanyCondition + ") AS InventoryStock," +
								"(SELECT Sum(InventoryRating) FROM tblArticles_Stock WHERE A.ID = tblArticles_Stock.IdArticle" + sCompanyCondition + ") AS InventoryRating," +
								"(SELECT Sum(Stock) FROM tblArticles_Stock WHERE A.ID = tblArticles_Stock.IdArticle" + sCompanyCondition + ") AS Stock, " +
								"A.PurchasePrice, A.SalesPriceFixed AS SalesPrice " +
								"FROM tblArticles AS A ";
					}
					else
					{
						// With a psel3 filter, the LEFT JOIN gives one row per article and stock
						// row, with all stock columns and the stockroom lettering from group
						// 'STOCK'.
						sSQL = "SELECT A.ID AS IdArticle, A.DescriptionLine1,A.DescriptionLine2,A.PurchaseMeasure AS Measure," +
								"A.PurchasePriceUnit, A.SalesPriceUnit, A.FreeTextField1, A.FreeTextField2, A.FreeTextField3," +
								"A.FreeTextField4, A.FreeTextField5,S.*,'*' + A.ID + '*' AS Barcode," +
								"A.PurchasePrice, A.SalesPriceFixed AS SalesPrice, " +
								"(SELECT tblConstants.Lettering FROM tblConstants WHERE tblConstants.Grouping='STOCK' AND tblConstants.Nr=S.IdStockRoom) AS Stockroom " +
								"FROM tblArticles AS A LEFT JOIN tblArticles_Stock AS S ON A.ID = S.IdArticle";

						// When psel3's DisplayMember2 is 'Lagerplatz', IdStockRoom in the gathered
						// WHERE text is qualified with the S alias of the joined stock table.
						if (psel3.DisplayMember2 == "Lagerplatz")
						{
							WhereClause = WhereClause.Replace("IdStockRoom", "S.IdStockRoom");
						}
					}

					sOrderBy = " ORDER BY A.ID ASC";

					#endregion
					break;

				case "analysis":
					#region analysis

					// One row per document and recipient. The free document specification
					// lettering comes from tblConstants group 'FREEDOCSPEC', and under Access both
					// sides are compared through CInt.
					sSQL = "SELECT D.IdDoc, D.IdDocType, D.IdCompany, D.DocDate, D.IdDocSpecification, R.IdAdress, D.IdClerk, D.IdFreeDocSpecification, ";

					if (mclsAppSettings.mDatabaseType == SupportedDatabases.Access)
					{
						sSQL += "(SELECT tblConstants.Lettering FROM tblConstants WHERE tblConstants.Grouping='FREEDOCSPEC' AND CInt(tblConstants.Nr)=CInt(D.IdFreeDocSpecification))";
					}
					else
					{
						sSQL += "(SELECT tblConstants.Lettering FROM tblConstants WHERE tblConstants.Grouping='FREEDOCSPEC' AND tblConstants.Nr=D.IdFreeDocSpecification)";
					}
					sSQL += " AS DocFreeSpecificationType";

					// tblDocs_Service is joined as S only when the document-type combo's value is
					// exactly 'D.IdDocType=20'. With any other selection, a TermDate term among
					// the gathered filters makes the method throw instead of returning a query.
					if (CString(cmbDocTypes.SelectedValue) == "D.IdDocType=20")
					{
						sSQL += " FROM (tblDocs AS D INNER JOIN tblDocs_Recipients AS R ON (D.IdDoc = R.IdDoc) AND (D.IdDocType = R.IdDocType) AND (D.IdCompany = R.IdCompany)) " +
								"INNER JOIN tblDocs_Service AS S ON (D.IdDoc = S.IdDoc) AND (D.IdDocType = S.IdDocType) AND (D.IdCompany = S.IdCompany)";
					}
					else
					{
						if (WhereClause.Contains("TermDate")) throw new Exception("Montagedatum kann nur bei Kundendienstaufträgen verwendet werden !");

						sSQL += " FROM tblDocs D INNER JOIN tblDocs_Recipients R ON (D.IdDoc = R.IdDoc) AND (D.IdDocType = R.IdDocType) AND (D.IdCompany = R.IdCompany)";
					}

					// The combo's value is itself a SQL condition and is inserted in brackets. An
					// empty value adds no document-type filter.
					if (cmbDocTypes.SelectedValue.ToString() != "")
					{
						if (string.IsNullOrEmpty(WhereClause))
						{
							WhereClause = " WHERE (" + cmbDocTypes.SelectedValue?.ToString() + ")";
						}
						else
						{
							WhereClause = WhereClause + " AND (" + cmbDocTypes.SelectedValue?.ToString() + ")";
						}
					}

					// Here the collected IDs are matched against the recipient's address, not
					// against documents.
					if (!string.IsNullOrEmpty(sCollectedIds))
					{
						if (string.IsNullOrEmpty(WhereClause))
						{
							WhereClause = " WHERE R.IdAdress IN (" + sCollectedIds + ")";
						}
						else
						{
							WhereClause = WhereClause + " AND R.IdAdress IN (" + sCollectedIds + ")";
						}
					}

					// Class and free-class filters are IN subqueries on tblRelations rather than
					// joins. A document therefore appears once even when several relation rows
					// match its address.
					if (!string.IsNullOrEmpty(cmbTypes.GetSqlString))
					{
						if (WhereClause == "")
						{
							WhereClause = " WHERE ";
						}
						else
						{
							WhereClause += " AND ";
						}

						WhereClause = WhereClause + "R.IdAdress IN (SELECT DISTINCT R2.SourceId FROM tblRelations R2 WHERE R2.SourceTable='tblAdress' AND R2.SourceField='class' AND R2.SourceId=R.IdAdress AND " + cmbTypes.GetSqlString + ")";
					}

					if (!string.IsNullOrEmpty(cmbFreeTypes.GetSqlString))
					{
						if (WhereClause == "")
						{
							WhereClause = " WHERE ";
						}
						else
						{
							WhereClause += " AND ";
						}

						WhereClause = WhereClause + "R.IdAdress IN (SELECT DISTINCT R1.SourceId FROM tblRelations R1 WHERE R1.SourceTable='tblAdress' AND R1.SourceField='freeclass' AND R1.SourceId=IdAdress AND " + cmbFreeTypes.GetSqlString + ")";
					}
					#endregion
					break;

				case "detail_analysis":
					#region detail_analysis

					// One row per document detail line, adding the specification description from
					// tblDocs_Specifications plus the article's group and first supplier.
					sSQL = "SELECT D.IdCompany, D.IdDocType, D.IdDoc, D.IdDocSpecification, D.DocDate, R.IdAdress, P.IdArticle, P.Line, P.PosType, D.IdClerk, D.IdFreeDocSpecification, ";
					sSQL += "T.Description AS DocSpecificationType, A.Grouping, A.IdSupplier1, ";

					if (mclsAppSettings.mDatabaseType == SupportedDatabases.Access)
					{
						sSQL += "(SELECT tblConstants.Lettering FROM tblConstants WHERE tblConstants.Grouping='FREEDOCSPEC' AND CInt(tblConstants.Nr)=CInt(D.IdFreeDocSpecification)) AS DocFreeSpecificationType,";
					}
					else
					{
						sSQL += "(SELECT tblConstants.Lettering FROM tblConstants WHERE tblConstants.Grouping='FREEDOCSPEC' AND tblConstants.Nr=D.IdFreeDocSpecification)  AS DocFreeSpecificationType,";
					}

					sSQL += " (SELECT Lettering FROM tblArticles_Groups AS G WHERE G.ID = A.Grouping) AS GroupingDescription ";

					// Same TermDate rule as in analysis. The service variant joins articles inside
					// the details join; the other variant LEFT JOINs articles afterwards.
					if (CString(cmbDocTypes.SelectedValue) == "D.IdDocType=20")
					{
						sSQL += " FROM (((tblDocs AS D LEFT JOIN tblDocs_Specifications AS T ON D.IdDocSpecification = T.ID) INNER JOIN (tblDocs_Details AS P LEFT JOIN tblArticles AS A ON P.IdArticle = A.ID) ON (D.IdDoc = P.IdDoc) AND (D.IdDocType = P.IdDocType) AND (D.IdCompany = P.IdCompany)) INNER JOIN tblDocs_Recipients AS R ON (D.IdDoc = R.IdDoc) AND (D.IdDocType = R.IdDocType) AND (D.IdCompany = R.IdCompany)) INNER JOIN tblDocs_Service AS S ON (D.IdDoc = S.IdDoc) AND (D.IdDocType = S.IdDocType) AND (D.IdCompany = S.IdCompany) ";
					}
					else
					{
						if (WhereClause.Contains("TermDate")) throw new Exception("Montagedatum kann nur bei Kundendienstaufträgen verwendet werden !");

						sSQL += " FROM (((tblDocs AS D LEFT JOIN tblDocs_Specifications AS T ON D.IdDocSpecification = T.ID) INNER JOIN tblDocs_Details AS P ON (D.IdDoc = P.IdDoc) AND (D.IdDocType = P.IdDocType) AND (D.IdCompany = P.IdCompany)) INNER JOIN tblDocs_Recipients AS R ON (D.IdDoc = R.IdDoc) AND (D.IdDocType = R.IdDocType) AND (D.IdCompany = R.IdCompany)) LEFT JOIN tblArticles AS A ON P.IdArticle = A.ID";
					}

					// The HasAssembly, HasStock and HasIdCompany subqueries built at the start
					// correlate on A.ID. Here they are re-pointed to P.IdArticle, so they test the
					// detail line's article even when that article has no row in tblArticles.
					if (!string.IsNullOrEmpty(WhereClause))
					{
						WhereClause = WhereClause.Replace("IdArticle=A.ID", "IdArticle=P.IdArticle");
					}

					// Unlike the analysis case, the document-type condition is appended here
					// without surrounding brackets.
					if (cmbDocTypes.SelectedValue.ToString() != "")
					{
						if (string.IsNullOrEmpty(WhereClause))
						{
							WhereClause = " WHERE " + cmbDocTypes.SelectedValue?.ToString();
						}
						else
						{
							WhereClause = WhereClause + " AND " + cmbDocTypes.SelectedValue?.ToString();
						}
					}

					// This term is always added, so only detail lines with PosType A, M, G or R
					// are analysed.
					if (string.IsNullOrEmpty(WhereClause))
					{
						WhereClause = WhereClause + " WHERE (P.PosType IN ('A','M','G','R'))";
					}
					else
					{
						WhereClause = WhereClause + " AND (P.PosType IN ('A','M','G','R'))";
					}

					if (!string.IsNullOrEmpty(sCollectedIds))
					{
						if (string.IsNullOrEmpty(WhereClause))
						{
							WhereClause = " WHERE R.IdAdress IN (" + sCollectedIds + ")";
						}
						else
						{
							WhereClause = WhereClause + " AND R.IdAdress IN (" + sCollectedIds + ")";
						}
					}

					if (!string.IsNullOrEmpty(cmbTypes.GetSqlString))
					{
						if (WhereClause == "")
						{
							WhereClause = " WHERE ";
						}
						else
						{
							WhereClause += " AND ";
						}

						WhereClause = WhereClause + "R.IdAdress IN (SELECT DISTINCT R2.SourceId FROM tblRelations R2 WHERE R2.SourceTable='tblAdress' AND R2.SourceField='class' AND R2.SourceId=R.IdAdress AND " + cmbTypes.GetSqlString + ")";
					}

					if (!string.IsNullOrEmpty(cmbFreeTypes.GetSqlString))
					{
						if (WhereClause == "")
						{
							WhereClause = " WHERE ";
						}
						else
						{
							WhereClause += " AND ";
						}

						WhereClause = WhereClause + "R.IdAdress IN (SELECT DISTINCT R1.SourceId FROM tblRelations R1 WHERE R1.SourceTable='tblAdress' AND R1.SourceField='freeclass' AND R1.SourceId=IdAdress AND " + cmbFreeTypes.GetSqlString + ")";
					}

					#endregion
					break;

				case "sales":
				case "sales_articles":

					// Two sub-modes. The exact text 'nach Artikelbewegungen' lists addresses or
					// articles that have matching movements. Any other price formula builds a
					// grouped turnover query from documents or vouchers.
					if (cmbPriceFormulas.Text == "nach Artikelbewegungen")
					{
						#region nach Artikelbewegungen
						// The ZipCity column uses CONCAT for MySQL and SQLite and '+' elsewhere.
						// In this sub-mode the WHERE text is written straight into sSQL, and the
						// gathered WhereClause is discarded.
						if (msTemplateType.ToLower() == "sales")
						{
							if (mclsAppSettings.mDatabaseType == SupportedDatabases.MySql || mclsAppSettings.mDatabaseType == SupportedDatabases.Sqlite)
							{
								sSQL = "SELECT ID AS IdAdress,CompanyName1,CompanyName2,Street,Zip,City,CONCAT(Zip, ' ', City) AS ZipCity FROM tblAdress AS A WHERE ";
							}
							else
							{
								sSQL = "SELECT ID AS IdAdress,CompanyName1,CompanyName2,Street,Zip,City,(Zip + ' ' + City) AS ZipCity FROM tblAdress AS A WHERE ";
							}
							WhereClause = "";

							// psel3 filters the address itself, with IdAdress renamed to the
							// address table's ID.
							if (psel3.SqlWhere != "")
							{
								sSQL += "(" + psel3.SqlWhere.Replace("IdAdress", "ID") + ") AND ";
							}

							// The COUNT subquery stays open while psel5 and psel4 add movement
							// conditions. The period part closes it: psel1 plus psel2 gives ' AND
							// ((p1) OR (p2))) > 0', psel1 alone ' AND ((p1)) > 0', and no psel1 ')
							// > 0'. An entity needs at least one matching movement, and psel2 is
							// ignored without psel1.
							sSQL += "(SELECT COUNT(*) FROM tblArticles_Movements WHERE IdAdress=ID";

							if (psel5.SqlWhere != "")
							{
								sSQL += " AND " + psel5.SqlWhere;
							}

							if (psel4.SqlWhere != "")
							{
								sSQL += " AND (" + psel4.SqlWhere + ")";
							}

							if (psel1.SqlWhere != "")
							{
								sSQL += " AND ((" + psel1.SqlWhere + ")";
								if (psel2.SqlWhere != "")
								{
									sSQL += " OR (" + psel2.SqlWhere + "))) > 0";
								}
								else
								{
									sSQL += ")) > 0";
								}
							}
							else
							{
								sSQL += ") > 0";
							}

							// The collected IDs are added to sSQL directly, since WhereClause
							// stays empty in this sub-mode.
							if (sCollectedIds != "")
							{
								sSQL = sSQL + " AND ID IN (" + sCollectedIds + ")";
							}
						}
						else
						{
							// Article variant of the same query. Movements correlate on IdArticle,
							// and IdArticle in psel3 is renamed to ID.
							sSQL = "SELECT ID AS IdArticle,DescriptionLine1,DescriptionLine2,DescriptionDetails,Matchcode,Grouping,PurchaseMeasure,SalesMeasure FROM tblArticles WHERE ";
							WhereClause = "";

							if (psel3.SqlWhere != "")
							{
								sSQL += "(" + psel3.SqlWhere.Replace("IdArticle", "ID") + ") AND ";
							}

							sSQL += "(SELECT COUNT(*) FROM tblArticles_Movements WHERE IdArticle=ID";

							if (psel5.SqlWhere != "")
							{
								sSQL += " AND " + psel5.SqlWhere;
							}
							if (psel4.SqlWhere != "")
							{
								sSQL += " AND (" + psel4.SqlWhere + ")";
							}

							if (psel1.SqlWhere != "")
							{
								sSQL += " AND ((" + psel1.SqlWhere + ")";
								if (psel2.SqlWhere != "")
								{
									sSQL += " OR (" + psel2.SqlWhere + "))) > 0";
								}
								else
								{
									sSQL += ")) > 0";
								}
							}
							else
							{
								sSQL += ") > 0";
							}

							if (sCollectedIds != "")
							{
								sSQL = sSQL + " AND ID IN (" + sCollectedIds + ")";
							}
						}
						#endregion
					}
					else
					{
						#region Umsätze
						if (psel4.SqlWhere.Contains("IdClerk")) hasClerk = true;

						if (msTemplateType.ToLower() == "sales")
						{
							if (hasClerk == true)
							{
								// The payment formula 'nach Zahlungseingängen' reads tblVouchers
								// joined to addresses; every other formula reads document
								// recipients with DISTINCT. hasClerk adds IdClerk to the columns.
								if (cmbPriceFormulas.Text != "nach Zahlungseingängen")
								{
									sSQL = "SELECT DISTINCT tblDocs_Recipients.IdAdress, tblDocs.IdCompany, tblDocs.IdClerk FROM (tblDocs INNER JOIN tblDocs_Recipients ON tblDocs.IdCompany = tblDocs_Recipients.IdCompany AND tblDocs.IdDocType = tblDocs_Recipients.IdDocType AND tblDocs.IdDoc = tblDocs_Recipients.IdDoc)";
								}
								else
								{
									sSQL = "SELECT IdAdress, IdCompany, IdClerk From tblVouchers INNER JOIN tblAdress AS A ON tblVouchers.IdAdress = A.ID";
								}
							}
							else
							{
								if (cmbPriceFormulas.Text != "nach Zahlungseingängen")
								{
									sSQL = "SELECT DISTINCT tblDocs_Recipients.IdAdress, tblDocs.IdCompany FROM (tblDocs INNER JOIN tblDocs_Recipients ON tblDocs.IdCompany = tblDocs_Recipients.IdCompany AND tblDocs.IdDocType = tblDocs_Recipients.IdDocType AND tblDocs.IdDoc = tblDocs_Recipients.IdDoc)";
								}
								else
								{
									sSQL = "SELECT IdAdress, IdCompany From tblVouchers INNER JOIN tblAdress AS A ON tblVouchers.IdAdress = A.ID";
								}
							}
						}
						else
						{
							// Article turnover reads document detail lines with a LEFT JOIN to
							// tblArticles. That join lets a tblArticles sort field be grouped and
							// ordered further down.
							if (hasClerk == true)
							{
								sSQL = "SELECT tblDocs_Details.IdArticle, tblDocs.IdCompany, tblDocs.IdClerk " +
										"FROM (tblDocs INNER JOIN tblDocs_Details ON (tblDocs.IdDoc = tblDocs_Details.IdDoc) AND (tblDocs.IdDocType = tblDocs_Details.IdDocType) AND (tblDocs.IdCompany = tblDocs_Details.IdCompany)) " +
										"LEFT JOIN tblArticles ON tblDocs_Details.IdArticle = tblArticles.ID";
							}
							else
							{
								sSQL = "SELECT tblDocs_Details.IdArticle, tblDocs.IdCompany " +
										"FROM (tblDocs INNER JOIN tblDocs_Details ON (tblDocs.IdDoc = tblDocs_Details.IdDoc) AND (tblDocs.IdDocType = tblDocs_Details.IdDocType) AND (tblDocs.IdCompany = tblDocs_Details.IdCompany)) " +
										"LEFT JOIN tblArticles ON tblDocs_Details.IdArticle = tblArticles.ID";
							}
						}

						// The gathered SDSelect filters are discarded. The clause is rebuilt from
						// psel3, the period, the price formula, psel4, psel6, the collected IDs
						// and the type combos.
						WhereClause = "";

						if (psel3.SqlWhere != "")
						{
							WhereClause = " WHERE (" + psel3.SqlWhere + ")";
						}

						//Zeitraum
						if (psel1.SqlWhere != "" && psel2.SqlWhere == "")
						{
							if (WhereClause == "")
							{
								WhereClause = " WHERE";
							}
							else
							{
								WhereClause += " AND";
							}

							// For payments the date is DateOfPayment. For documents it is the
							// expression IsNullCondition builds from DocDate and DeliveryDate for
							// the current database type.
							if (mbCashBoxReports == false)
							{
								if (cmbPriceFormulas.Text == "nach Zahlungseingängen")
								{
									WhereClause = WhereClause + " (" + psel1.SqlWhere.Replace("DateOfMovement", "DateOfPayment") + ")";
								}
								else
								{
									WhereClause = WhereClause + " (" + psel1.SqlWhere.Replace("DateOfMovement", IsNullCondition("DocDate", "DeliveryDate", mclsAppSettings.mDatabaseType)) + ")";
								}
							}
							else
							{
								//Bei den Kassenbewegungen muss das aktuelle Datum inkl. Zeit der Bewegung beachtet werden.
								//Deshalb kann nur nach dem Datum der Belege verglichen werden.
								WhereClause = WhereClause + " (" + psel1.SqlWhere.Replace("DateOfMovement", IsNullCondition("DocDate", "DeliveryDate", mclsAppSettings.mDatabaseType)) + ")";
							}
						}

						if (psel1.SqlWhere != "" && psel2.SqlWhere != "")
						{
							if (WhereClause == "")
							{
								WhereClause = " WHERE";
							}
							else
							{
								WhereClause += " AND";
							}

							if (mbCashBoxReports == false)
							{
								if (cmbPriceFormulas.Text == "nach Zahlungseingängen")
								{
									WhereClause = WhereClause + " ((" + psel1.SqlWhere.Replace("DateOfMovement", "DateOfPayment") + ") OR (" + psel2.SqlWhere.Replace("DateOfMovement", "DateOfPayment") + "))";
								}
								else
								{
									WhereClause = WhereClause + " ((" + psel1.SqlWhere.Replace("DateOfMovement", IsNullCondition("DocDate", "DeliveryDate", mclsAppSettings.mDatabaseType)) + ") OR (" + psel2.SqlWhere.Replace("DateOfMovement", IsNullCondition("DocDate", "DeliveryDate", mclsAppSettings.mDatabaseType)) + "))";
								}
							}
							else
							{
								//Bei den Kassenbewegungen muss das aktuelle Datum inkl. Zeit der Bewegung beachtet werden.
								//Deshalb kann nur nach dem Datum der Belege verglichen werden.
								WhereClause = WhereClause + " ((" + psel1.SqlWhere.Replace("DateOfMovement", "DocDate") + ") OR (" + psel2.SqlWhere.Replace("DateOfMovement", "DocDate") + "))";
							}
						}

						//Damit wird nach Vorbedingungen gesucht
						if (WhereClause == "" && cmbPriceFormulas.Text != "nach Zahlungseingängen")
						{
							WhereClause = " WHERE";
						}
						else if (cmbPriceFormulas.Text != "nach Zahlungseingängen")
						{
							WhereClause += " AND";
						}

						// Maps the formula text to IdDocType values. 'nach Barverkäufen und
						// Gutschriften (Bar)' also accepts type 35 documents whose SourceIdDocType
						// is 45.
						switch (cmbPriceFormulas.Text)
						{
							case "nach Rechnungen":
								WhereClause = WhereClause + " tblDocs.IdDocType=30";
								break;
							case "nach Aufträgen":
								WhereClause = WhereClause + " tblDocs.IdDocType=15";
								break;
							case "nach Angeboten":
								WhereClause = WhereClause + " tblDocs.IdDocType=10";
								break;
							case "nach Gutschriften":
								WhereClause = WhereClause + " tblDocs.IdDocType=35";
								break;
							case "nach Barverkäufen":
								WhereClause = WhereClause + " tblDocs.IdDocType=45";
								break;
							case "nach Barverkäufen und Gutschriften (Bar)":
								WhereClause = WhereClause + " (tblDocs.IdDocType=45 OR (tblDocs.IdDocType=35 AND tblDocs.SourceIdDocType=45))";
								break;
							case "nach Rechnungen, Gutschriften und Barverkäufen":
								WhereClause = WhereClause + " (tblDocs.IdDocType IN (30,45,35))";
								break;
							case "nach Rechnungen und Barverkäufen":
								WhereClause = WhereClause + " (tblDocs.IdDocType IN (30,45))";
								break;
							case "nach Rechnungen und Gutschriften":
								WhereClause = WhereClause + " (tblDocs.IdDocType=30";
								WhereClause = WhereClause + " OR tblDocs.IdDocType=35)";
								break;
						}

						// For payments, only a psel4 term containing IdCompany is used. For
						// documents, IdCompany is qualified as tblDocs.IdCompany because tblDocs
						// and the joined recipient or detail table both have that column; any
						// other term is appended as is.
						if (psel4.SqlWhere != "")
						{
							if (cmbPriceFormulas.Text == "nach Zahlungseingängen")
							{
								if (psel4.SqlWhere.Contains("IdCompany"))
								{
									WhereClause = WhereClause + (WhereClause == "" ? " WHERE " : " AND ") + psel4.SqlWhere;
								}
							}
							else
							{
								if (psel4.SqlWhere.Contains("IdCompany"))
								{
									WhereClause = WhereClause + " AND " + psel4.SqlWhere.Replace("IdCompany", "tblDocs.IdCompany");
								}
								else
								{
									WhereClause = WhereClause + " AND " + psel4.SqlWhere;
								}
							}
						}

						if (psel6.SqlWhere != "")
						{
							WhereClause = WhereClause + " AND " + psel6.SqlWhere;
						}

						// Collected IDs are matched to the address for address turnover (voucher
						// IdAdress or tblDocs_Recipients.IdAdress). For article turnover they are
						// matched to tblDocs_Details.IdArticle.
						if (msTemplateType.ToLower() == "sales")
						{
							if (sCollectedIds != "")
							{
								if (cmbPriceFormulas.Text == "nach Zahlungseingängen")
								{
									if (WhereClause == "")
									{
										WhereClause = " WHERE IdAdress IN (" + sCollectedIds + ")";
									}
									else
									{
										WhereClause = WhereClause + " AND IdAdress IN (" + sCollectedIds + ")";
									}
								}
								else
								{
									if (WhereClause == "")
									{
										WhereClause = " WHERE tblDocs_Recipients.IdAdress IN (" + sCollectedIds + ")";
									}
									else
									{
										WhereClause = WhereClause + " AND tblDocs_Recipients.IdAdress IN (" + sCollectedIds + ")";
									}
								}
							}
						}
						else
						{
							if (sCollectedIds != "")
							{
								if (WhereClause == "")
								{
									WhereClause = " WHERE tblDocs_Details.IdArticle IN (" + sCollectedIds + ")";
								}
								else
								{
									WhereClause = WhereClause + " AND tblDocs_Details.IdArticle IN (" + sCollectedIds + ")";
								}
							}
						}

						// The class and free-class subqueries use the unqualified IdAdress, which
						// resolves to the voucher or recipient address of the row.
						if (!string.IsNullOrEmpty(cmbTypes.GetSqlString))
						{
							if (WhereClause == "")
							{
								WhereClause = " WHERE ";
							}
							else
							{
								WhereClause += " AND ";
							}

							WhereClause = WhereClause + "IdAdress IN (SELECT DISTINCT R.SourceId FROM tblRelations R WHERE R.SourceTable='tblAdress' AND R.SourceField='class' AND R.SourceId=IdAdress AND " + cmbTypes.GetSqlString + ")";
						}

						if (!string.IsNullOrEmpty(cmbFreeTypes.GetSqlString))
						{
							if (WhereClause == "")
							{
								WhereClause = " WHERE ";
							}
							else
							{
								WhereClause += " AND ";
							}

							WhereClause = WhereClause + "IdAdress IN (SELECT DISTINCT R1.SourceId FROM tblRelations R1 WHERE R1.SourceTable='tblAdress' AND R1.SourceField='freeclass' AND R1.SourceId=IdAdress AND " + cmbFreeTypes.GetSqlString + ")";
						}

						// The WHERE text moves into sSQL now and is cleared, because GROUP BY has
						// to follow WHERE. The final concatenation then adds only ORDER BY.
						sSQL += WhereClause;
						WhereClause = "";

						// GROUP BY lists the key columns, plus the sort field when one other than
						// the key is chosen, so the later ORDER BY names a grouped column. For
						// documents the field is read from tblDocs_Recipients with any 'A.'
						// removed. Example: 'A.City' adds ', tblDocs_Recipients.City'.
						if (msTemplateType.ToLower() == "sales")
						{
							if (hasClerk == true)
							{
								if (cmbPriceFormulas.Text == "nach Zahlungseingängen")
								{
									sSQL += " GROUP BY IdAdress, IdCompany, IdClerk";

									if (oFilter != null && oFilter.Fieldname != "IdAdress")
									{
										sSQL = sSQL + ", " + oFilter.Fieldname;
									}
								}
								else
								{
									sSQL += " GROUP BY tblDocs_Recipients.IdAdress, tblDocs.IdCompany, tblDocs.IdClerk";

									if (oFilter != null && oFilter.Fieldname != "IdAdress")
									{
										sSQL = sSQL + ", tblDocs_Recipients." + oFilter.Fieldname.Replace("A.", "");
									}
								}
							}
							else
							{
								if (cmbPriceFormulas.Text == "nach Zahlungseingängen")
								{
									sSQL += " GROUP BY IdAdress, IdCompany";

									if (oFilter != null && oFilter.Fieldname != "IdAdress")
									{
										sSQL = sSQL + ", " + oFilter.Fieldname;
									}
								}
								else
								{
									sSQL += " GROUP BY tblDocs_Recipients.IdAdress, tblDocs.IdCompany";

									if (oFilter != null && oFilter.Fieldname != "IdAdress")
									{
										sSQL = sSQL + ", tblDocs_Recipients." + oFilter.Fieldname.Replace("A.", "");
									}
								}
							}
						}
						else
						{
							if (hasClerk == true)
							{
								sSQL += " GROUP BY tblDocs_Details.IdArticle, tblDocs.IdCompany, tblDocs.IdClerk";
							}
							else
							{
								sSQL += " GROUP BY tblDocs_Details.IdArticle, tblDocs.IdCompany";
							}

							// Article turnover adds the sort field from tblArticles, which the
							// LEFT JOIN above makes available.
							if (oFilter != null && oFilter.Fieldname != "IdArticle")
							{
								sSQL = sSQL + ", tblArticles." + oFilter.Fieldname;
							}
						}
						#endregion
					}

					break;

				case "appointment":
					#region appointment

					// Appointments are joined with their contacts and their employee; only the
					// SDSelect filters gathered at the start apply.
					sSQL = "SELECT A.*, C.*, E.* FROM (tblAppointments A LEFT JOIN tblAppointments_Contacts C ON A.ID = C.IdAppointment) LEFT JOIN tblEmployees E ON A.IdEmployee = E.ID";

					#endregion
					break;

				case "objects":
					#region objects

					// One row per object detail, joined with the owner address; Zip and City are
					// combined with CONCAT or '+' as in the sales case. WhereClause is then
					// rebuilt from psel1 to psel6 and the collected IDs, dropping the gathered
					// filters.
					if (mclsAppSettings.mDatabaseType == SupportedDatabases.MySql || mclsAppSettings.mDatabaseType == SupportedDatabases.Sqlite)
					{
						sSQL = "SELECT O.*, CONCAT(O.LocationZip, ' ', O.LocationCity) AS LocationZipCity, D.Description,D.Line,D.DateOfPuttingIntoOperation,D.GuaranteeUntil,D.MonthsOfMaintenance,D.SerialNumber,D.Remark AS D_Remark,D.LastMaintenance,D.NextMaintenance,D.IdObjectType,D.Type,A.CompanyName1,A.CompanyName2,A.Street,CONCAT(A.Zip, ' ', A.City) AS ZipCity,A.Matchcode,A.Phone,A.Fax,D.TextField1, D.TextField2, D.TextField3, D.TextField4, D.TextField5, D.TextField6, D.TextField7, D.SingleField1, D.SingleField2, D.SingleField3, D.SingleField4, D.SingleField5, (SELECT tblCountries.Country FROM tblCountries WHERE tblCountries.Nr=A.IdCountry) AS Country,(SELECT tblCountries.Country FROM tblCountries WHERE tblCountries.Nr=LocationIdCountry) AS LocationCountry FROM (tblObjects O LEFT JOIN tblObjects_Details D ON O.IdDoc = D.IdDoc AND O.IdDocType =  D.IdDocType AND O.IdCompany = D.IdCompany) LEFT JOIN tblAdress A ON O.IdAdress = A.ID";
					}
					else
					{
						sSQL = "SELECT O.*,(O.LocationZip + ' ' + O.LocationCity) AS LocationZipCity, D.Description,D.Line,D.DateOfPuttingIntoOperation,D.GuaranteeUntil,D.MonthsOfMaintenance,D.SerialNumber,D.Remark AS D_Remark,D.LastMaintenance,D.NextMaintenance,D.IdObjectType,D.Type,A.CompanyName1,A.CompanyName2,A.Street,(A.Zip + ' ' + A.City) AS ZipCity,A.Matchcode,A.Phone,A.Fax,D.TextField1, D.TextField2, D.TextField3, D.TextField4, D.TextField5, D.TextField6, D.TextField7, D.SingleField1, D.SingleField2, D.SingleField3, D.SingleField4, D.SingleField5, (SELECT tblCountries.Country FROM tblCountries WHERE tblCountries.Nr=A.IdCountry) AS Country,(SELECT tblCountries.Country FROM tblCountries WHERE tblCountries.Nr=LocationIdCountry) AS LocationCountry FROM (tblObjects O LEFT JOIN tblObjects_Details D ON O.IdDoc = D.IdDoc AND O.IdDocType =  D.IdDocType AND O.IdCompany = D.IdCompany) LEFT JOIN tblAdress A ON O.IdAdress = A.ID";
					}

					WhereClause = "";

					if (psel1.SqlWhere != "")
					{
						WhereClause = " WHERE " + psel1.SqlWhere;
					}

					// psel2 holds a month number. It becomes twelve-character LIKE patterns on
					// MonthsOfMaintenance, one character position per month.
					if (psel2.SqlWhere != "")
					{
						int monthFrom = 0;
						int monthTo = 0;

						SelectItem item = psel2.SelectedItem;

						// The comparator sets the month range for number n: equal gives n to n,
						// less-or-equal 1 to n, greater-or-equal n to 12, less 1 to n-1, greater
						// n+1 to 12, and range Text to TextTo. A comparator not listed leaves 0 to
						// 0, so no pattern is built.
						switch (psel2.SelectedComparator)
						{
							case SDSelect.enuComparators.equal:
								monthFrom = CInt(psel2.Text);
								monthTo = monthFrom;
								break;

							case SDSelect.enuComparators.less_once_or_equal:
								monthFrom = 1;
								monthTo = CInt(psel2.Text);
								break;

							case SDSelect.enuComparators.greater_once_or_equal:
								monthFrom = CInt(psel2.Text);
								monthTo = 12;
								break;

							case SDSelect.enuComparators.less:
								monthFrom = 1;
								monthTo = CInt(psel2.Text) - 1;
								break;

							case SDSelect.enuComparators.greater:
								monthTo = 12;
								monthFrom = CInt(psel2.Text) + 1;
								break;

							case SDSelect.enuComparators.range:
								monthFrom = CInt(psel2.Text);
								monthTo = CInt(psel2.TextTo);
								break;
						}

						List<string> items = new List<string>();

						// Each month in range gets twelve '_' wildcards with 'Y' at that month's
						// position; '_' matches any single character in LIKE. Example: less than 4
						// gives months 1 to 3 and the patterns 'Y___________', '_Y__________' and
						// '__Y_________'. They are OR-ed, so a row matches when any of those
						// months holds Y.
						for (int month = 1; month <= 12; month++)
						{
							if (month >= monthFrom && month <= monthTo)
							{
								StringBuilder builder = new StringBuilder("____________");
								builder[month - 1] = 'Y';

								items.Add(builder.ToString());
							}
						}

						if (items.Count > 0)
						{
							if (WhereClause == "")
							{
								WhereClause = WhereClause + " WHERE (";
							}
							else
							{
								WhereClause = WhereClause + " AND (";
							}

							for (int i = 0; i < items.Count; i++)
							{
								WhereClause = WhereClause + "MonthsOfMaintenance LIKE '" + items[i] + "'";

								if (i < items.Count - 1)
								{
									WhereClause = WhereClause + " OR ";
								}
							}

							WhereClause = WhereClause + ")";
						}

					}

					if (psel3.SqlWhere != "")
					{
						if (WhereClause == "")
						{
							WhereClause = WhereClause + " WHERE ";
						}
						else
						{
							WhereClause = WhereClause + " AND ";
						}

						WhereClause = WhereClause + psel3.SqlWhere;
					}

					if (psel4.SqlWhere != "")
					{
						if (WhereClause == "")
						{
							WhereClause = WhereClause + " WHERE ";
						}
						else
						{
							WhereClause = WhereClause + " AND ";
						}

						WhereClause = WhereClause + psel4.SqlWhere;
					}

					if (psel5.SqlWhere != "")
					{
						if (WhereClause == "")
						{
							WhereClause = WhereClause + " WHERE ";
						}
						else
						{
							WhereClause = WhereClause + " AND ";
						}

						WhereClause = WhereClause + psel5.SqlWhere;
					}

					if (psel6.SqlWhere != "")
					{
						if (WhereClause == "")
						{
							WhereClause = WhereClause + " WHERE ";
						}
						else
						{
							WhereClause = WhereClause + " AND ";
						}

						WhereClause = WhereClause + psel6.SqlWhere;
					}

					// The collected IDs filter on the object's address.
					if (!string.IsNullOrEmpty(sCollectedIds))
					{
						if (string.IsNullOrEmpty(WhereClause))
						{
							WhereClause = " WHERE O.IdAdress IN (" + sCollectedIds + ")";
						}
						else
						{
							WhereClause = WhereClause + " AND O.IdAdress IN (" + sCollectedIds + ")";
						}
					}

					#endregion
					break;

				case "priv_type":
					#region priv_type

					// One row per privacy relation and data type. Each row carries the address
					// names and the letterings for person group ('PRIVPERSONGRP') and contract
					// type ('PRIVCONTRACT').
					sSQL = "SELECT P.IdAuto, P.IdCompany, P.ID, P.DescriptionLine1, P.DescriptionLine2, A.CompanyName1, A.CompanyName2, D.IdPrivacyPerson, D.LegalBase, D.Description, D.Fieldname, P.ReasonText, P.Version, P.TimeForDeleting, P.DeleteNotice, P.TypeOfContract, P.Notice, P.InvolvedPersonsDescription, D.IdAuto AS IdAutoDataType, P.IdAdress, (SELECT Lettering FROM tblConstants AS T WHERE (T.Grouping = 'PRIVPERSONGRP') AND (T.Nr = D.IdPrivacyPerson)) AS PersonGroup, (SELECT Lettering FROM tblConstants AS T WHERE (T.Grouping = 'PRIVCONTRACT') AND (T.Nr = P.TypeOfContract)) AS TypeOfContractDescription ";
					sSQL += "FROM (tblPrivacy_Relations AS P LEFT JOIN tblAdress AS A ON P.IdAdress = A.ID) LEFT JOIN tblPrivacy_DataTypes AS D ON P.IdAuto = D.IdAutoPrivacy";

					if (sCollectedIds != "")
					{
						if (WhereClause == "")
						{
							WhereClause = " WHERE P.IdAdress IN (" + sCollectedIds + ")";
						}
						else
						{
							WhereClause = WhereClause + " AND P.IdAdress IN (" + sCollectedIds + ")";
						}
					}

					// The class filter on privacy data types goes through tblRelations, correlated
					// on D.IdAuto; under Access, SourceId is wrapped in CInt.
					if (!string.IsNullOrEmpty(cmbTypes.GetSqlString))
					{
						if (WhereClause == "")
						{
							WhereClause = " WHERE ";
						}
						else
						{
							WhereClause += " AND ";
						}

						if (mclsAppSettings.mDatabaseType == SupportedDatabases.Access)
						{
							WhereClause = WhereClause + "((SELECT COUNT(TargetId) FROM tblRelations AS R WHERE R.SourceTable='tblPrivacy_DataTypes' AND CInt(R.SourceId)=D.IdAuto AND R.SourceField='class' AND " + cmbTypes.GetSqlString + ")>0)";
						}
						else
						{
							WhereClause = WhereClause + "((SELECT COUNT(TargetId) FROM tblRelations AS R WHERE R.SourceTable='tblPrivacy_DataTypes' AND R.SourceId=D.IdAuto AND R.SourceField='class' AND " + cmbTypes.GetSqlString + ")>0)";
						}
					}

					#endregion
					break;

				case "complaint_analysis":
					#region complaint_analysis

					// Three complaint letterings come from tblConstants. The RIGHT JOINs keep
					// every complaint, even one without an article or address.
					sSQL = "SELECT C.*, AR.DescriptionLine1, AR.DescriptionLine2, AD.CompanyName1, AD.CompanyName2,  (SELECT tblConstants.Lettering FROM tblConstants WHERE tblConstants.Grouping='COMPSTATE' AND tblConstants.Nr=C.IdComplaintState) AS ComplaintState,   (SELECT tblConstants.Lettering FROM tblConstants WHERE tblConstants.Grouping='COMPTYPE' AND tblConstants.Nr=C.IdComplaintType) AS ComplaintType,   (SELECT tblConstants.Lettering FROM tblConstants WHERE tblConstants.Grouping='COMPRESULT' AND tblConstants.Nr=C.IdComplaintResult) AS ComplaintResult, ";
					// CostsTotal adds internal and external costs, each passed through
					// IsNullCondition with '0' as its second argument.
					sSQL += IsNullCondition("CostsInternal", "0", mclsAppSettings.mDatabaseType) + " + " + IsNullCondition("CostsExternal", "0", mclsAppSettings.mDatabaseType) + " AS CostsTotal ";
					sSQL += " FROM tblArticles AS AR RIGHT JOIN (tblAdress AS AD RIGHT JOIN tblComplaint AS C ON AD.ID = C.IdAdress) ON AR.ID = C.IdArticle ";

					// Here the collected IDs are article IDs, matched to C.IdArticle.
					if (sCollectedIds != "")
					{
						if (WhereClause == "")
						{
							WhereClause = " WHERE C.IdArticle IN (" + sCollectedIds + ")";
						}
						else
						{
							WhereClause = WhereClause + " AND C.IdArticle IN (" + sCollectedIds + ")";
						}
					}

					#endregion
					break;
			}

			//Damit wird eine bestimmte Sortierung erzwungen
			if (oFilter != null)
			{
				switch (msTemplateType.ToLower())
				{
					case "sales":
					case "sales_articles":
						// In the movement sub-mode, IdAdress or IdArticle in the sort field is
						// renamed to ID, the key of the address or article query. Example:
						// 'IdArticle' yields ' ORDER BY ID ASC'.
						if (cmbPriceFormulas.Text == "nach Artikelbewegungen")
						{
							#region nach Artikelbewegungen
							string strSortField = oFilter.Fieldname.Replace("IdAdress", "ID");
							strSortField = strSortField.Replace("IdArticle", "ID");
							sOrderBy = " ORDER BY " + strSortField + " ASC";
							#endregion
						}
						else if (msTemplateType.ToLower() == "sales")
						{
							#region sales
							// Address turnover sorts by the chosen field. For documents it is read
							// from tblDocs_Recipients with 'A.' removed, matching the field that
							// was added to GROUP BY.
							if (cmbPriceFormulas.Text == "nach Zahlungseingängen")
							{
								if (oFilter.Fieldname != "IdAdress")
								{
									sOrderBy = " ORDER BY " + oFilter.Fieldname + " ASC";
								}
								else
								{
									sOrderBy = " ORDER BY IdAdress ASC";
								}
							}
							else if (oFilter != null)
							{
								if (oFilter.Fieldname != "IdAdress")
								{
									sOrderBy = " ORDER BY tblDocs_Recipients." + oFilter.Fieldname.Replace("A.", "") + " ASC";
								}
								else
								{
									sOrderBy = " ORDER BY IdAdress ASC";
								}
							}
							else
							{
								sOrderBy = " ORDER BY IdAdress ASC";
							}
							#endregion
						}
						else
						{
							// Article turnover sorts by the tblArticles field that was also added
							// to GROUP BY, or by IdArticle itself.
							if (oFilter.Fieldname != "IdArticle")
							{
								sOrderBy = " ORDER BY tblArticles." + oFilter.Fieldname + " ASC";
							}
							else
							{
								sOrderBy = " ORDER BY IdArticle ASC";
							}
						}
						break;

					case "article":
						//2018-12-17: Für die Artikelstammdaten soll eindeutig die Warengruppe ausgewertet werden.
						if (oFilter.Fieldname == "Grouping")
						{
							// A Grouping sort also orders by GroupingSub and ID, which fixes the
							// article order within each group.
							sOrderBy = " ORDER BY Grouping ASC, GroupingSub ASC, ID ASC";
						}
						else
						{
							sOrderBy = " ORDER BY " + oFilter.Fieldname + " ASC";
						}

						break;

					default:
						// All other templates sort by the field name exactly as stored in the sort
						// item. This replaces any default, such as ' ORDER BY A.ID ASC'.
						sOrderBy = " ORDER BY " + oFilter.Fieldname + " ASC";
						break;
				}
			}

			// In both sales sub-modes, the WHERE text is already inside sSQL and WhereClause is
			// empty at this point.
			return sSQL + WhereClause + sOrderBy;
		}
	}
}
