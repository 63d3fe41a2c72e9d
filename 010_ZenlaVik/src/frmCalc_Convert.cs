/*
 * Shows the lines of a source calculation document in a grid, lets the user choose which ones to
 * carry over, and writes them into a new document of the type in miParamTargetIdDocType. The Load
 * handler sets up the grid, then FillGridRecords loads the rows in Line order with a computed
 * "1"/"0" Status that marks each row as chosen or not. Double-click, any attempt to edit a cell,
 * and the two links all change Status. StartProcess then walks the rows in order inside one
 * transaction. It copies the header once, renumbers the chosen lines, prices article rows and can
 * insert group-sum lines; miReturnNewIdDoc is filled only after the commit succeeds.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Helpers;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.Data.Filtering;
using DevExpress.XtraLayout;

namespace ZenlaVik
{
	public partial class frmCalc_Convert : DevExpress.XtraEditors.XtraForm
	{
		private int[] SelectedRows
		{
			get
			{
				// Row indices come from the grid's selection, not from the data table, so they
				// stay valid only while the view keeps the table's order.
				return ZallaFen.SDGridHelper.SelectedRowIndex(grdRecords);
			}
		}
		private int CurrentRowIndex
		{
			get
			{
                // An empty selection makes the index access throw; that case is turned into -1,
                // which callers read as "no row".
                try
                {
                    return SelectedRows[0];
                } catch (Exception ex)
                {
                    return -1;
                }
			}
			set
			{
                ZallaFen.SDGridHelper.SetSelectedRowIndex(grdRecords, value);
			}
		}


		/// <summary>
		/// Set by the caller before the form loads; it is used for the window title and as the
		/// document type of the created document.
		/// </summary>
		public int miParamTargetIdDocType;
		/// <summary>
		/// Stays unchanged unless the transaction in StartProcess commits; then it holds the new
		/// document's id.
		/// </summary>
		public int miReturnNewIdDoc;

		private DataTable mdtblRecords;
		private Tables.Calculations mclsDocs;
		private Tables.Articles mclsArticles;
		
        private AppSettings mclsAppSettings;

		/// <summary>
		/// The settings object is used both before and after InitializeComponent, so these two
		/// calls must stay on either side of it.
		/// </summary>
		public frmCalc_Convert(AppSettings clsX, Tables.Calculations clsDocs)
		{
			mclsAppSettings = clsX;
			mclsAppSettings.SetFormValues(this);

			this.InitializeComponent();
			
            mclsAppSettings.SetupForm(this);

			mclsDocs = clsDocs;
			// One article reader is kept for the whole form; StartProcess attaches its transaction
			// to it before each read.
			mclsArticles = new Tables.Articles(mclsAppSettings.Connection);
		}

        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new ZallaFen.XtraFormPainter(this, base.LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
        }

        protected override void Dispose(bool disposing)
        {
            // Runs before the components are released, while the form's values can still be read.
            mclsAppSettings.SetIniFormValues(this);

			if(disposing && components != null)
			{
				components.Dispose();
			}
			
            base.Dispose(disposing);
		}
		/// <summary>
		/// Flips the current row's Status between the strings "1" and "0", the same values the
		/// check column uses. With no current row (-1) it does nothing.
		/// </summary>
		private void ToggleStatus()
		{
			try
			{
				if(CurrentRowIndex >= 0)
				{
                    string strValue = GridView1.GetRowCellValue(CurrentRowIndex, "Status").ToString();
                    if (ZallaFen.DataHandler.CBoolean(strValue))
                    {
						strValue = "0";
					}
					else
					{
						strValue = "1";
					}
					
					GridView1.SetRowCellValue(CurrentRowIndex, "Status", strValue);
				}
			}
			catch(Exception ex)
			{
                mclsAppSettings.HandleInternalException(ex);
			}
		}
		
		/// <summary>
		/// Rebuilds the band and columns from scratch, so calling it again does not duplicate
		/// columns.
		/// </summary>
		private void SetupGrid()
		{
			try
			{
				SDGridBand gridBand1 = new SDGridBand();
                gridBand1.Caption = "Selektieren Sie die gewünschten Positionen und korrigieren Sie ggf. die Menge";
				gridBand1.Name = "gridBand1";
				gridBand1.OptionsBand.ShowCaption = true;
				gridBand1.OptionsBand.AllowMove = false;

				gridBand1.Columns.Clear();
				GridView1.Bands.Clear();
				GridView1.Columns.Clear();
				
				// The check editor maps the string values "1"/"0" to two pictures from the
				// 16-pixel image list, which is why Status is kept as text rather than bool
				// throughout.
				BandedGridColumn GridColumnStatus = AppRoutines.GetDefaultColumn("Status", "Auswahl", true, 30, false);
				RepositoryItemCheckEdit cmd1 = new RepositoryItemCheckEdit();
				cmd1.Name = "rep_Status";
				grdRecords.RepositoryItems.Add(cmd1);
				cmd1.PictureChecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 40);
                cmd1.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 15);
                cmd1.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
                cmd1.ValueChecked ="1";
                cmd1.ValueUnchecked ="0";
				GridColumnStatus.ColumnEdit = cmd1;
                GridColumnStatus.OptionsColumn.AllowEdit = true;

				ZallaFen.SDGridHelper.AddGridColumn(GridView1, gridBand1, GridColumnStatus);
                ZallaFen.SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("Status", "Auswahl1", "GridColumnStatus1", false, 30, false));
                ZallaFen.SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("Line", "Zeile", true, 50, false));
				ZallaFen.SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("PosNr", "Pos Nr.", true, 50, false));
				ZallaFen.SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("IdArticle", "Artikel Nr.", true, 60, false));
				ZallaFen.SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("DescriptionLine1", "Kurztext 1", true, 80, false));
				ZallaFen.SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("DescriptionLine2", "Kurztext 2", true, 80, false));
				ZallaFen.SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("TotalQuantity", "Menge", true, 50, false));
				ZallaFen.SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("Measure", "Einheit", true, 40, false));
				
                // The band is added only after all its columns are attached.
                GridView1.Bands.Add(gridBand1);
			}
			catch(Exception ex)
			{
                mclsAppSettings.ExHandler.ShowException(ex);
			}
			
		}
		
		/// <summary>
		/// Loads the source document's detail lines for the current company, document type and
		/// document id. mdtblRecords must already exist, because it is cleared first and then
		/// replaced by the newly filled table.
		/// </summary>
		private void FillGridRecords()
		{
			try
			{
				mdtblRecords.Clear();

                //table dynamic data
                string strKey = " FROM " + mclsDocs.Details.Tablename + " P WHERE IdCompany=" + System.Convert.ToString(mclsDocs.IdCompany) + " AND IdDocType=" + System.Convert.ToString(mclsDocs.IdDocType) + " AND IdDoc=" + System.Convert.ToString(mclsDocs.IdDoc);

                string strCields;
                if (mclsAppSettings.mDatabaseType == ZallaFen.DataHandler.SupportedDatabases.Access)
                {
                    // Access can reuse the QDelivery alias in the same select list, while the
                    // other branch repeats the expression. In both, Delivery is the open quantity
                    // floored at zero: Quantity 10 with 12 delivered gives QDelivery -2 and
                    // Delivery 0. Rows of PosType 'L' start unselected and every other row starts
                    // selected.
                    strCields = "P.*,(Quantity - QuantityDelivered) AS QDelivery,IIF(QDelivery > 0,QDelivery,0) AS Delivery,IIF (PosType='L', '0','1') AS Status";
                }
                else
                {
                    strCields = "P.*,(Quantity - QuantityDelivered) AS QDelivery, CASE WHEN (Quantity - QuantityDelivered) > 0 THEN (Quantity - QuantityDelivered) ELSE 0 END AS Delivery, CASE WHEN PosType = 'L' THEN '0' ELSE '1' END AS Status";
                }

                string strSQL = "SELECT " + strCields + strKey;

                // StartProcess depends on this order, since it looks ahead from each row and
                // decides where group sums go by row position.
                strSQL += " ORDER BY Line ASC";


                IDataAdapter adapter = ZallaFen.DBConnection.SDDBConnection.GetAdapter(mclsAppSettings.Connection, strSQL);
				using (DataSet ds = new DataSet())
				{
					//get the data from the data source
					adapter.Fill(ds);
					
					mdtblRecords = ds.Tables[0];
					// Blocks new rows through the view, so the grid cannot add lines that have no
					// source record.
					mdtblRecords.DefaultView.AllowNew = false;
					
					//setdatagrid tablestyles and data source
					grdRecords.Visible = false;
					grdRecords.DataSource = mdtblRecords;
					grdRecords.Visible = true;
					
					if(mdtblRecords.Rows.Count > 0)
					{
						grdRecords.Focus();
					}
				}
			}
			catch(Exception ex)
			{
                mclsAppSettings.ExHandler.ShowException(ex);
			}
			
		}
		
		/// <summary>
		/// Nothing is written until the user confirms and at least one row is selected. The target
		/// document and its transaction are created lazily at the first selected row, so an empty
		/// selection opens no transaction. Any exception, including the "nothing selected" one,
		/// rolls back and leaves the form open.
		/// </summary>
		private void StartProcess()
		{
            IDbTransaction transactionX = null;
			try
			{
                if (mclsAppSettings.ExHandler.DlgStartProcess() != DialogResult.Yes)
                {
                    return;
                }

				Tables.DocsMerchandise clsDocsMerchandise = null;
				int Line = 0;
				// Position of dRow in mdtblRecords, kept by hand for the look-ahead loops; it must
				// be advanced for every row, whether selected or not.
				int intRowIndex = 0;
				double dblBuyPriceSum = 0d;
				double dblMinutesSum = 0d;
				double dblWageCostsSum = 0d;
				double dblAdditionalCostsSum = 0d;
				int MaxGroupIndent = mclsDocs.MaxGroupIndent;
				DataTable StructureTable = mclsDocs.Structure;
				string GroupTitle = "";
				int GroupIndent = -1;
				int MainGroupLine = 0;
				string MainGroupLabel = "";
				string strPosType = "";
				int intCount = 0;
				
				//Die Masse berechnen
				foreach(DataRow dRow in mdtblRecords.Rows)
				{
					if(dRow["PosType"].ToString() == "A")
					{
						dblBuyPriceSum = dblBuyPriceSum + ZallaFen.Routines.CalcLinePrice(ZallaFen.DataHandler.CFloat(dRow["TotalQuantity"]), ZallaFen.DataHandler.CDouble(dRow["PiecePrice"]), 0f, ZallaFen.DataHandler.CInt(dRow["PriceUnit"]));
						dblMinutesSum = dblMinutesSum + ZallaFen.DataHandler.CFloat(dRow["TotalQuantity"]) * ZallaFen.DataHandler.CFloat(dRow["Minutes"]) / 60;
						dblWageCostsSum = dblWageCostsSum + ZallaFen.DataHandler.CFloat(dRow["TotalQuantity"]) * ZallaFen.DataHandler.CFloat(dRow["Minutes"]) * (ZallaFen.DataHandler.CFloat(dRow["SalaryPerHour"]) / 60);
						dblAdditionalCostsSum = dblAdditionalCostsSum + ZallaFen.Routines.CalcLinePrice(ZallaFen.DataHandler.CFloat(dRow["TotalQuantity"]), ZallaFen.DataHandler.CDouble(dRow["PurchasePriceMisc"]), 0f, 1f);
					}
				}
				
				//Die Einzelpositionen werden zusammengestellt und eingetragen
				foreach(DataRow dRow in mdtblRecords.Rows)
				{
					if(ZallaFen.DataHandler.CBoolean(dRow["Status"]))
					{
						// The ThrowError mode makes a rejected Delivery value end up in the catch
						// below, which rolls back everything written so far.
						ZallaFen.DataHandler.CheckValue(dRow["Delivery"], ZallaFen.DataTypes.enuSDTypeCodes.C_Integer, 0, "", ZallaFen.ExHandler.enuExHandling.ThrowError);
						
						if(clsDocsMerchandise == null)
						{
							clsDocsMerchandise = new Tables.DocsMerchandise(mclsAppSettings.Connection, mclsAppSettings.IdCompany, miParamTargetIdDocType, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
                            transactionX = mclsAppSettings.Connection.BeginTransaction();
                            clsDocsMerchandise.Transaction = transactionX;

							//Setup DocMerchandise
							clsDocsMerchandise.Add(mclsDocs.IdAdress.ToString());
							
							for(int i = 0; i < mclsDocs.FieldArray.Length; i++)
							{
								if(!mclsDocs.FieldArray[i].PrimaryKey)
								{
									clsDocsMerchandise.FieldValSet(mclsDocs.FieldArray[i].Fieldname, mclsDocs.FieldArray[i].Val);
								}
							}
							
							clsDocsMerchandise.SourceIdCompany = mclsDocs.IdCompany;
							clsDocsMerchandise.SourceIdDocType = mclsDocs.IdDocType;
							clsDocsMerchandise.SourceIdDoc = mclsDocs.IdDoc;
							
							clsDocsMerchandise.CurrencyRate = ZallaFen.DataHandler.CDouble(mclsAppSettings.IniValues.CurrencyDivisor);
							clsDocsMerchandise.DocDate = System.DateTime.Now.ToShortDateString();
							clsDocsMerchandise.IndividualLineNumbers = true;
                            
							clsDocsMerchandise.Update();

                            mclsAppSettings.Connection.CreateCommand().Transaction = transactionX;
                        }

						strPosType = dRow["PosType"].ToString();

						// A title closes the previous group's sums before it becomes the current
						// group. A title whose text equals the previous group title produces no
						// sum.
						if(dRow["PosType"].ToString() == "T")
						{
							bool positionAvailable = false;
							
							if(!string.IsNullOrEmpty(GroupTitle) && GroupTitle != dRow["DescriptionLine1"].ToString() && chkBuildSums.Checked && strPosType != "A")
							{
								// An indent-1 group that is itself the current main group gets no
								// ordinary group sum; unless this title is one of its subgroups,
								// its "Summe" line is written with indent 0 below.
								if(!(GroupIndent == 1 && GroupTitle == MainGroupLabel))
								{
									Line += 1;
									AddGroupSum(clsDocsMerchandise.Details, Line, "Summe " + GroupTitle, 1);
									intCount += 1;
									
									// LastGroupOfMainGroup gives the last structure line of the
									// current main group; when that is the source line just before
									// this title, the main group ends here and also gets its sum
									// at indent 0.
									if(MaxGroupIndent > 1 && LastGroupOfMainGroup(StructureTable, MainGroupLine) == ZallaFen.DataHandler.CInt(dRow["Line"]) - 1)
									{
										Line += 1;
										AddGroupSum(clsDocsMerchandise.Details, Line, "Summe " + MainGroupLabel, 0);
										intCount += 1;
									}
								}
								else if(ZallaFen.DataHandler.CInt(dRow["Indent"]) <= GroupIndent)
								{
									Line += 1;
									AddGroupSum(clsDocsMerchandise.Details, Line, "Summe " + MainGroupLabel, 0);
									intCount += 1;
								}
							}
							
							GroupTitle = dRow["DescriptionLine1"].ToString();
							GroupIndent = ZallaFen.DataHandler.CInt(dRow["Indent"]);
							object currentLine = ZallaFen.DataHandler.CInt(dRow["Line"]);
							
							//Check for no position available
							for(int i = intRowIndex + 1; i <= mdtblRecords.Rows.Count - 1; i++)
							{
								if(ZallaFen.DataHandler.CBoolean(mdtblRecords.Rows[i]["Status"]))
								{
									if(ZallaFen.DataHandler.CInt(mdtblRecords.Rows[i]["Indent"]) > ZallaFen.DataHandler.CInt(mdtblRecords.Rows[intRowIndex]["Indent"]))
									{
										if(mdtblRecords.Rows[i]["PosType"].ToString() == "T" || mdtblRecords.Rows[i]["PosType"].ToString() == "A")
										{
											positionAvailable = true;
											break;
										}
									}
								}
							}
							
							if(!positionAvailable)
							{
								// A title with nothing selected beneath it is written as an
								// ordinary position ("A"), so it also goes through the article
								// pricing below.
								strPosType = "A";
							}
							
							//Setup new MainGroup
							if(!string.IsNullOrEmpty(currentLine.ToString()) && strPosType == "T" && GroupIndent == 1 && MaxGroupIndent > 1)
							{
								strPosType = "H";
								MainGroupLabel = GroupTitle;
								MainGroupLine = ZallaFen.DataHandler.CInt(dRow["Line"]);
							}
						}

						clsDocsMerchandise.Details.Add();
                        // The new detail takes its values from the source row; the fields set
                        // afterwards override them.
                        clsDocsMerchandise.Details.dataRow = dRow;
						//When choose position only then skip all the texts
						if(!chkDescriptionDetails.Checked)
						{
							clsDocsMerchandise.Details.DescriptionDetails = "";
						}
						
						Line += 1;
						// The renumbered Line always replaces the source line number.
						clsDocsMerchandise.Details.Line = Line;
						clsDocsMerchandise.Details.PosType = strPosType;
						
						if(clsDocsMerchandise.Details.PosType.ToString() == "A")
						{
							clsDocsMerchandise.Details.Quantity = dRow["TotalQuantity"];

							// can be from source document (only old, projects default to 1)
							if(ZallaFen.DataHandler.CInt(clsDocsMerchandise.Details.PriceUnit) == 0)
							{
								clsDocsMerchandise.Details.PriceUnit = 1;
							}
							
							double PurchasePrice = 0;
							mclsArticles.Transaction = transactionX;
							// The article's list price becomes the purchase price; if the article
							// is not found the price stays 0 and the VAT id is kept.
							if(mclsArticles.Read(clsDocsMerchandise.Details.IdArticle.ToString()))
							{
								PurchasePrice = ZallaFen.DataHandler.CDouble(mclsArticles.ListPrice);
								clsDocsMerchandise.Details.IdVAT = ZallaFen.DataHandler.CInt(mclsArticles.IdVAT);
							}
							
							double CostPerHour = 0;
							int IdWageType = ZallaFen.DataHandler.CInt(clsDocsMerchandise.Details.IdWageType);
							double Minutes = ZallaFen.DataHandler.CDouble(clsDocsMerchandise.Details.Minutes);
							
							// Employee ids are left-padded with '0' to four characters, so "7" is
							// looked up as "0007".
							if(clsDocsMerchandise.Employees.Read(clsDocsMerchandise.Details.IdEmployee.ToString().PadLeft(4, Convert.ToChar("0"))))
							{
								CostPerHour = ZallaFen.DataHandler.CDouble(clsDocsMerchandise.Employees.FieldValGet("CostingPerHour"));
							}
							
							// Both a missing employee and a stored rate of 0 fall back to the
							// default hourly cost from the ini values.
							if(CostPerHour == 0)
							{
								CostPerHour = ZallaFen.DataHandler.CDouble(mclsAppSettings.IniValues.SalaryCostingPerHour);
							}
							
							// The two calculation types differ in the routine used and in whether
							// Surcharge or SurchargePercent is passed.
							if(mclsAppSettings.IniValues.DocsUseOldCalculationType)
							{
								clsDocsMerchandise.Details.PiecePrice = ZallaFen.Routines.CalcPiecePrice(ZallaFen.DataHandler.CFloat(clsDocsMerchandise.Details.Quantity), ZallaFen.DataHandler.CDouble(clsDocsMerchandise.Details.PurchasePriceMisc), PurchasePrice, ZallaFen.DataHandler.CDouble(clsDocsMerchandise.Details.SalesPriceMisc), Convert.ToUInt32(clsDocsMerchandise.Details.PriceUnit), ZallaFen.DataHandler.CDouble(clsDocsMerchandise.Details.Surcharge), CostPerHour, Minutes, ZallaFen.DataHandler.CDouble(clsDocsMerchandise.Details.AdditionalCosts), ZallaFen.DataHandler.CFloat(clsDocsMerchandise.Details.PlusMinusPercent), ZallaFen.DataHandler.CFloat(clsDocsMerchandise.Details.PlusMinusPercent2), ZallaFen.DataHandler.CInt(clsDocsMerchandise.Details.CalcNetPlusSurcharge), ZallaFen.DataHandler.CBoolean(clsDocsMerchandise.DocsShowRebatInPiecePrice));
							}
							else
							{
								clsDocsMerchandise.Details.PiecePrice = ZallaFen.Routines.CalcPiecePriceP(ZallaFen.DataHandler.CFloat(clsDocsMerchandise.Details.Quantity), ZallaFen.DataHandler.CDouble(clsDocsMerchandise.Details.PurchasePriceMisc), PurchasePrice, ZallaFen.DataHandler.CDouble(clsDocsMerchandise.Details.SalesPriceMisc), Convert.ToUInt32(clsDocsMerchandise.Details.PriceUnit), ZallaFen.DataHandler.CDouble(clsDocsMerchandise.Details.SurchargePercent), CostPerHour, Minutes, ZallaFen.DataHandler.CDouble(clsDocsMerchandise.Details.AdditionalCosts), ZallaFen.DataHandler.CFloat(clsDocsMerchandise.Details.PlusMinusPercent), ZallaFen.DataHandler.CFloat(clsDocsMerchandise.Details.PlusMinusPercent2), ZallaFen.DataHandler.CInt(clsDocsMerchandise.Details.CalcNetPlusSurcharge), ZallaFen.DataHandler.CBoolean(clsDocsMerchandise.DocsShowRebatInPiecePrice));
							}
						}
						
                        clsDocsMerchandise.Details.Update();
						
						intCount += 1;
						
						//Last Position and option for Sums is set
						if(IsLastSelectedRow(intRowIndex) && chkBuildSums.Checked)
						{
							if(strPosType == "A")
							{
								// As above, a main group without subgroups gets only its indent-0 sum.
								if(!(GroupIndent == 1 && GroupTitle == MainGroupLabel))
								{
									Line += 1;
									AddGroupSum(clsDocsMerchandise.Details, Line, "Summe " + GroupTitle, 1);
									intCount += 1;
								}
								
								if(MaxGroupIndent > 1)
								{
									Line += 1;
									AddGroupSum(clsDocsMerchandise.Details, Line, "Summe " + MainGroupLabel, 0);
									intCount += 1;
								}
							}
						}
					}

					intRowIndex += 1;
				}
				
				// Counts every written line, sums included; zero means no row was selected and no
				// document was created.
				if(intCount == 0)
				{
					mclsAppSettings.ExHandler.ThrowException(ZallaFen.ExHandler.enuMsgNoPs.NoPointsSelected);
				}
				
				mclsDocs.Transaction = transactionX;
				if(transactionX != null)
				{
					// The new id is read only after the commit; clearing transactionX keeps the
					// catch from rolling back a committed transaction.
					transactionX.Commit();

					miReturnNewIdDoc = Convert.ToInt32(clsDocsMerchandise.IdDoc);
					transactionX = null;
				}
				
				this.Close();
			}
			catch(Exception ex)
			{
				if(transactionX != null)
				{
					transactionX.Rollback();
				}
                mclsAppSettings.ExHandler.ShowException(ex);
			}
		}
		
		/// <summary>
		/// True when no row after intRowIndex is selected; this also holds for the table's last
		/// row. Each call scans to the end of the table.
		/// </summary>
		private bool IsLastSelectedRow(int intRowIndex)
		{
			for(int i = intRowIndex + 1; i < mdtblRecords.Rows.Count; i++)
			{
				if(ZallaFen.DataHandler.CBoolean(mdtblRecords.Rows[i]["Status"]))
				{
					return false;
				}
			}
			return true;
		}
		
		/// <summary>
		/// Writes a sum line of type "S" with the given text, line number and indent into the same
		/// details object used for normal lines. The return value is always false; errors are
		/// passed on to the caller.
		/// </summary>
		private bool AddGroupSum(Tables.DocsMerchandise_Details clsPos, int Line, string Description, int Indent)
		{
			bool functionReturnValue = false;
			try
			{
				clsPos.Add();
				
				clsPos.DescriptionLine1 = Description;
				clsPos.Line = Line;
				clsPos.PosType = "S";
				clsPos.Indent = Indent;
				
				clsPos.Update();
			}
			catch(Exception ex)
			{
				throw ex;
			}
			return functionReturnValue;
		}
		
		private int LastGroupOfMainGroup(DataTable dtStructure, int LineMainGroup)
		{
			int functionReturnValue = 0;
			try
			{
				int GroupIndent = ZallaFen.DataHandler.CInt(dtStructure.Select("Line=" + LineMainGroup.ToString())[0]["Indent"]);
				int intLastGroupLine = 0;
				foreach(DataRow dRow in dtStructure.Select("Line>" + LineMainGroup.ToString()))
				{
					if(GroupIndent == ZallaFen.DataHandler.CInt(dRow["Indent"]))
					{
						functionReturnValue = intLastGroupLine;
						break;
					}
					intLastGroupLine = ZallaFen.DataHandler.CInt(dRow["Line"]);
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}
			return functionReturnValue;
		}
		
		/// <summary>
		/// SetupGrid must run before FillGridRecords binds data, and mdtblRecords must be created
		/// before FillGridRecords clears it.
		/// </summary>
		private void frmCalc_Convert_Load(System.Object sender, System.EventArgs e)
		{
			try
			{
                this.Text = mclsDocs.DocText(miParamTargetIdDocType) + " erstellen";

                SetupGrid();

                ZallaFen.SDGridHelper.SetFont(grdRecords, ZallaFen.GlobalSettings.WinFormsDefaultFontName,-1);

				mdtblRecords = new DataTable(mclsDocs.Tablename); 
				// The handler is attached here, not in the designer, so it applies only after the
				// grid has been set up.
				GridView1.ShowingEditor += GridView1_ShowingEditor;
            
                FillGridRecords();

                mclsAppSettings.IndivAfterOpen(this, true);
            }
			catch(Exception ex)
			{
                mclsAppSettings.ExHandler.ShowException(ex);
			}
		}
		
		/// <summary>
		/// Every in-place edit is cancelled and turned into a toggle of the current row, so no cell
		/// value can be typed in the grid.
		/// </summary>
		private void GridView1_ShowingEditor(System.Object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				e.Cancel = true;
				ToggleStatus();
			}
			catch(Exception ex)
			{
                mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Wired to both the form (with KeyPreview) and the grid. Escape closes without writing and
		/// Return runs the transfer; errors here are ignored.
		/// </summary>
		private void frmCalc_Convert_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				if(e.KeyCode == Keys.Escape)
				{
					e.Handled = true;
										
					this.Close();
					return;
				}
				
				if(e.KeyCode == Keys.Return)
				{
					e.Handled = true;
					StartProcess();
				}
			}
			catch(Exception ex)
			{
				// nothing
			}
		}
		#region "Events"
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void grdRecords_DoubleClick(System.Object sender, System.EventArgs e)
		{
			ToggleStatus();
		}
		private void lnkSelectTitles_LinkClicked(System.Object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				// Selects only title rows and clears all others, including rows selected before.
				foreach(DataRow dRow in ((DataTable) grdRecords.DataSource).Rows)
				{
					if(dRow["PosType"].ToString() == "T")
					{
						dRow["Status"] = "1";
					}
					else
					{
						// Clear
						dRow["Status"] = "0";
					}
				}
			}
			catch(Exception ex)
			{
				// nothing
			}
		}
		private void lnkSelectAll_LinkClicked(System.Object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				// Also selects 'L' rows, which the query leaves unselected.
				foreach(DataRow dRow in ((DataTable) grdRecords.DataSource).Rows)
				{
					dRow["Status"] = "1";
				}
			}
			catch(Exception ex)
			{
				// nothing
			}
		}
		private void btnCheck_Click(System.Object sender, System.EventArgs e)
		{
			StartProcess();
		}
		#endregion

    }

}
