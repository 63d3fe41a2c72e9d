/*
 * Static helpers for a Windows Forms and DevExpress front end. They select and search grid rows,
 * save and restore grid layouts as XML, copy values between data readers, data rows and
 * ParamString objects, read per-user defaults from the registry and describe a query's columns.
 * Most grid helpers act only when the view's runtime type name is AdvBandedGridView and otherwise
 * do nothing. Save and restore share one set of layout options from GetLayout, so a saved file
 * reads back with the same settings. Failures are mostly swallowed or shown in an XtraMessageBox,
 * so callers get -1, an empty string or an unfilled table instead of an exception.
 */
using System ;
using System.Windows.Forms ;
using System.Data ;
using System.Data.Odbc ;
using System.IO ;
using System.Drawing.Printing ;
using System.Data.OleDb ;
using System.Text.RegularExpressions ;
using Microsoft.Win32 ;

using ZallaFen.DBConnection;
using IxneVex.Properties;
using ZallaFen;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;

namespace IxneVex
{
	public class AppRoutines
	{
		/// <summary>
		/// Clears the selection by unselecting every row from 0 up to RowCount - 1; other view
		/// types are ignored and any error is swallowed.
		/// </summary>
		public static void UnselectAllRows(GridControl ctlX)
		{
			try
			{
				// Matches the exact type name, so a subclass of AdvBandedGridView does not match
				// and falls through silently.
				switch (ctlX.MainView.GetType().Name)
				{
					case "AdvBandedGridView":
						AdvBandedGridView advBandedGridView = ctlX.MainView as AdvBandedGridView;
						for (int i=0; i<advBandedGridView.RowCount; i++)
						{
							advBandedGridView.UnselectRow(i);
						}
						break;
				}
			}
			catch 
			{}
		}

		/// <summary>
		/// Same as the three-argument overload, but always asks before an existing file is
		/// replaced.
		/// </summary>
		public static void SaveGridLayout(GridControl ctlX, string Path)
		{
			SaveGridLayout(ctlX, Path, true);
		}

		/// <summary>
		/// Any existing file is deleted before writing, after a Yes/No question when UseDialog is
		/// true; answering No returns with the old file left in place.
		/// </summary>
		public static void SaveGridLayout(GridControl ctlX, string Path, bool UseDialog)
		{
			try
			{
				
				string strView = ctlX.DefaultView.GetType().Name;

				if (strView =="AdvBandedGridView" )
				{
					
					AdvBandedGridView myView = ctlX.DefaultView as AdvBandedGridView;

					if ( File.Exists (Path) )
					{
						if (UseDialog)
						{
							if ( DisplayDialog("Bestehendes Layout löschen ?","ZenlaVik") == DialogResult.No )
							{
								return;
							}
							File.Delete(Path);
						}
						else
						{
							File.Delete(Path);
						}
					}
					// Uses the same options as RestoreGridLayout, which keeps the stored XML and
					// the restore settings in step.
					myView.SaveLayoutToXml(Path, GetLayout());
				}
				
			}
			catch (Exception excpt)
			{
				XtraMessageBox.Show(excpt.Message);
			}
		}

		/// <summary>
		/// When the file is missing, nothing changes and an information message appears only if
		/// UseDialog is true.
		/// </summary>
		public static void RestoreGridLayout(GridControl ctlX, string Path, bool UseDialog)
		{
			
			int i;
			try
			{
				
				string strView = ctlX.DefaultView.GetType().Name;

				if (strView =="AdvBandedGridView" )
				{
					
					AdvBandedGridView myView = ctlX.DefaultView as AdvBandedGridView;

					if ( File.Exists (Path) )
					{
						// The grid is hidden and wrapped in BeginUpdate and EndUpdate so that
						// clearing columns and loading the layout are not redrawn step by step;
						// ForceInitialize makes sure the view exists before its columns are
						// touched.
						ctlX.Visible = false;
						ctlX.ForceInitialize();
						ctlX.BeginUpdate();
						// Columns of visible bands and of the view are removed so the view's
						// columns come from the XML file.
						for (i=0; i<myView.Bands.Count; i++)
						{
							if (myView.Bands[i].Visible)
							{
								myView.Bands[i].Columns.Clear();
							}
						}
						myView.Columns.Clear();
						myView.RestoreLayoutFromXml(Path, GetLayout());
						ctlX.EndUpdate();
						ctlX.Visible = true;
					}
					else
					{
						if (UseDialog)
						{
							string strText = "Es wurde noch kein Layout gespeichert !";
							XtraMessageBox.Show( strText, "IxneVex", MessageBoxButtons.OK , MessageBoxIcon.Information);
						}
					}
				}
			}
			catch (Exception excpt)
			{
				XtraMessageBox.Show(excpt.Message);
			}
		}

		/// <summary>
		/// Options shared by save and restore: all view, appearance and data settings are stored;
		/// RemoveOldColumns false keeps grid columns absent from the file, and AddNewColumns true
		/// adds columns found only in the file.
		/// </summary>
		private static OptionsLayoutGrid GetLayout()
		{
			OptionsLayoutGrid layoutGrid = new OptionsLayoutGrid();
			layoutGrid.StoreAllOptions = true;
			layoutGrid.StoreVisualOptions  = true;
			layoutGrid.Columns.StoreAppearance = true;
			layoutGrid.Columns.StoreLayout = true;
			layoutGrid.Columns.StoreAllOptions = true;
			layoutGrid.Columns.RemoveOldColumns = false;
			layoutGrid.Columns.AddNewColumns = true;
			layoutGrid.StoreDataSettings = true;
			return layoutGrid;
		}

		/// <summary>
		/// Yes/No question with Yes as the default button; the caller acts on the returned choice.
		/// </summary>
		public static DialogResult DisplayDialog(string sText, string sCaption)
		{
			return XtraMessageBox.Show
				(sText,sCaption,MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1);
		}

		/// <summary>
		/// Copies every field of the reader's current record into a new ParamString keyed by column
		/// name, so the reader must already be on a row.
		/// </summary>
		public static ParamString CDataReader2ParamString(IDataReader rs)
		{
			ParamString psReturn = new ParamString("");
			for (int i=0; i<rs.FieldCount; i++)
			{
				psReturn.SetValue(rs.GetName(i), rs[i]);
			}
			return psReturn;
		}
		/// <summary>
		/// Same as CDataReader2ParamString, but reads the row's values by the names of its table's
		/// columns.
		/// </summary>
		public static ParamString CDataRow2ParamString(DataRow dr)
		{
			ParamString psReturn = new ParamString("");
			for (int i=0; i<dr.Table.Columns.Count; i++)
			{
				psReturn.SetValue(dr.Table.Columns[i].ColumnName, dr[i]);
			}
			return psReturn;
		}
		/// <summary>
		/// Names in ps.Fieldnames that have no matching column are skipped; each matched value is
		/// read with "" as default and converted to the column's type before it is written into the
		/// row.
		/// </summary>
		public static void MoveParamString2DataRow(ParamString ps, ref DataRow dr)
		{
			for (int i=0; i<ps.Fieldnames.Count; i++)
			{
				string strField;
				strField = ps.Fieldnames[i].ToString();
				int colIdx =dr.Table.Columns.IndexOf(strField);
				if (colIdx>=0)
				{
					DataTypes.enuSDTypeCodes enuSDType = DataHandler.CSystem2SDType(dr.Table.Columns[colIdx].DataType);
					// Checks only the type's Name, so any column type with that name goes through
					// CMySqlDateTime instead of CVal.
					if (dr.Table.Columns[colIdx].DataType.Name =="MySqlDateTime")
					{
						dr[colIdx] = DataHandler.CMySqlDateTime(ps.GetValue(strField,""));
					}
					else
					{
						dr[colIdx] = DataHandler.CVal(ps.GetValue(strField,""), enuSDType);
					}
				}
			}
		}

		/// <summary>
		/// Reads LastUser from a subkey under the current user's Software key; a missing subkey
		/// yields "ADMIN" and any exception yields "".
		/// </summary>
		public static string GetLastUser()
		{
			try
			{
				RegistryKey rkSwl = Registry.CurrentUser.OpenSubKey("Software");
				RegistryKey rk = rkSwl.OpenSubKey("SD Win");
				if (rk==null)
				{
					return "ADMIN";
				}
				else
				{
					return DataHandler.CString(rk.GetValue("LastUser"));
				}
			}
			catch
			{
				return "";
			}
		}

		/// <summary>
		/// Same lookup for the Company value; a missing subkey yields "1" and any exception yields
		/// "".
		/// </summary>
		public static string GetIdCompany()
		{
			try
			{
				RegistryKey rkSwl = Registry.CurrentUser.OpenSubKey("Software");
				RegistryKey rk = rkSwl.OpenSubKey("SD Win");
				if (rk==null)
				{
					return "1";
				}
				else
				{
					return DataHandler.CString(rk.GetValue("Company"));
				}
			}
			catch
			{
				return "";
			}
		}

		/// <summary>
		/// Returns the TeamName of the first row whose TeamID equals sTeamId after both pass
		/// through DataHandler.CInt; returns "" when no row matches.
		/// </summary>
		public static string GetTeamName(DataTable dtTeam, string sTeamId)
		{
			string strReturn = "";
			for (int i=0; i<dtTeam.Rows.Count; i++)
			{
				if (DataHandler.CInt(dtTeam.Rows[i]["TeamID"]) == DataHandler.CInt(sTeamId))
				{
					strReturn = dtTeam.Rows[i]["TeamName"].ToString();
					break;
				}
			}
			return strReturn;
		}

		/// <summary>
		/// Builds a table with one row per result column of sSql: name, full type name, caption and
		/// primary-key flag. FillSchema reads only the schema, so no data rows are fetched. On
		/// error the message is shown and the table comes back with its columns but possibly no
		/// rows.
		/// </summary>
		public static DataTable DataTableSchema(IDbConnection con, string sSql)
		{
			DataTable dt = new DataTable();
			DataColumn dc;
			dc = new DataColumn();
			dc.DataType = System.Type.GetType("System.String");
			dc.ColumnName = "ColumnName";
			dt.Columns.Add(dc);
			dc = new DataColumn();
			dc.DataType = System.Type.GetType("System.String");
			dc.ColumnName = "ColumnType";
			dt.Columns.Add(dc);
			dc = new DataColumn();
			dc.DataType = System.Type.GetType("System.String");
			dc.ColumnName = "Caption";
			dt.Columns.Add(dc);
			dc = new DataColumn();
			dc.DataType = System.Type.GetType("System.Boolean");
			dc.ColumnName = "IsPrimaryKey";
			dt.Columns.Add(dc);
			try
			{
				DataRow wrow ;

				DataSet ds = new DataSet();

				// create an adapter
				IDataAdapter da = SDDBConnection.GetAdapter(con, sSql);

				// fill the dataset schema
				da.FillSchema( ds, SchemaType.Source );

				// loop through the columns of the first table
				foreach ( DataColumn dcC in ds.Tables[0].Columns)
				{
					wrow = dt.NewRow();
					wrow["ColumnName"] = dcC.ColumnName;
					wrow["ColumnType"] = dcC.DataType.FullName;
					wrow["Caption"] =dcC.Caption ;
					// PrimaryKey is a DataColumn array, so ArrayContainsField compares by column
					// name here.
					wrow["IsPrimaryKey"] =ArrayContainsField( ds.Tables[0].PrimaryKey, dcC.ColumnName) ;
					dt.Rows.Add(wrow);
				}

			}
			catch (Exception excpt) 
			{
				XtraMessageBox.Show(excpt.Message);
			}
			return dt;
		}

		/// <summary>
		/// Returns the index of the first row whose field, as a string, equals val.ToString()
		/// case-sensitively; for example val 42 matches a cell "42". A null val, an unknown field
		/// or any other error gives -1.
		/// </summary>
		public static int DataTable_SearchRow(DataTable dt, string fieldname, object val)
		{
			int iReturn = -1;
			try
			{
				if (val!=null)
				{
					for (int i=0; i<dt.Rows.Count; i++) 
					{
						if (string.Compare(dt.Rows[i][fieldname].ToString(), val.ToString(), false) == 0)
						{
							iReturn = i;
							break;
						}
					}
				}
			}
			catch (Exception)
			{
			}
			return iReturn;
		}

		/// <summary>
		/// Takes the row count from the grid's DataTable but reads each cell through the grid
		/// indexer; if DataSource is not a DataTable the error is swallowed and -1 is returned.
		/// </summary>
		public static int DataGrid_SearchRow(System.Windows.Forms.DataGrid grd, int col, object val)
		{
			int iReturn = -1;
			try
			{
				if (val!=null)
				{
					DataTable dt = grd.DataSource as DataTable;
					for (int i=0; i<dt.Rows.Count; i++) 
					{
						string u;
						u= grd[i, col].ToString();
						if (string.Compare(grd[i, col].ToString(), val.ToString(), false) == 0)
						{
							iReturn = i;
							break;
						}
					}
				}
			}
			catch (Exception)
			{
			}
			return iReturn;
		}

		/// <summary>
		/// Picks the view column at index col, then compares each row's cell text with
		/// val.ToString() using ordinal equality, passing the loop index as the row handle. If col
		/// is not a valid index the fresh, unbound column is kept.
		/// </summary>
		public static int DataGrid_SearchRow(GridControl grd, int col, object val)
		{
			int iReturn = -1;
			try
			{
				if (val!=null)
				{
					switch(grd.DefaultView.GetType().Name)
					{
						case "AdvBandedGridView":
							AdvBandedGridView advBandedGridView = grd.DefaultView as AdvBandedGridView;
							BandedGridColumn bandedGridColumn = new BandedGridColumn();
							for (int i=0; i<advBandedGridView.Columns.Count; i++)
							{
								if ( i == col)
								{
									bandedGridColumn = advBandedGridView.Columns[i];
								}
							}
							for (int j=0; j<advBandedGridView.RowCount; j++) 
							{
								string u;
								u= advBandedGridView.GetRowCellValue(j, bandedGridColumn).ToString();
								if ( advBandedGridView.GetRowCellValue(j, bandedGridColumn).ToString() == val.ToString() )
								{
									iReturn = j;
									break;
								}
							}
							break;
					}
				}
			}
			catch (Exception)
			{
			}
			return iReturn;
		}

		/// <summary>
		/// Negative rows are ignored, so a -1 result from a search can be passed in directly; the
		/// row is both selected and made current.
		/// </summary>
		public static void DataGrid_SelectRow(System.Windows.Forms.DataGrid dgrd, int row)
		{
			try
			{
				if (row>=0)
				{
					dgrd.Select(row);
					dgrd.CurrentRowIndex = row;
				}
			}
			catch 
			{}
		}

		/// <summary>
		/// SelectRow adds to any existing selection; UnselectAllRows clears it first when only one
		/// row should stay selected.
		/// </summary>
		public static void DataGrid_SelectRow(GridControl dgrd, int row)
		{
			try
			{
				if (row>=0)
				{
					switch(dgrd.DefaultView.GetType().Name)
					{
						case "AdvBandedGridView":
							AdvBandedGridView advBandedGridView = dgrd.DefaultView as AdvBandedGridView;
							advBandedGridView.SelectRow(row);
							break;
					}
				}
			}
			catch 
			{}
		}
			
		/// <summary>
		/// Returns a copy of the grid's DataTable cut down to the rows the view's active filter
		/// keeps, or null when DataSource is not a DataTable. With no active filter the full copy
		/// is returned. A filter containing IsOutlook, or any error while evaluating the filter,
		/// falls back to copying the view's own filtered data rows.
		/// </summary>
		public static System.Data.DataTable FilterDataSourceFromGrid(GridControl grid)
			{
				DataTable dtReturn = null;

				if (grid.DataSource is DataTable)
				{
					dtReturn = ((DataTable) grid.DataSource).Copy();

					try
					{
						if (((AdvBandedGridView)grid.DefaultView).ActiveFilter.Count> 0)
						{
					
							if (((AdvBandedGridView)grid.DefaultView).ActiveFilter.Expression.Contains("IsOutlook"))
							{
								dtReturn.Rows.Clear();
								for (int i=0; i<((AdvBandedGridView)grid.DefaultView).DataRowCount; i++)
								{
									// NewRow comes from the copied table so the schema matches,
									// and ItemArray copies the values across.
									DataRow dr = dtReturn.NewRow();
									dr.ItemArray = ((AdvBandedGridView)grid.DefaultView).GetDataRow(i).ItemArray;
									dtReturn.Rows.Add(dr);
								}
							}
							else
							{
								dtReturn.Rows.Clear();
								// Other filter expressions are evaluated by SDTableHelper.Select
								// against the unfiltered source table.
								dtReturn = SDTableHelper.Select(((DataTable) grid.DataSource), ((AdvBandedGridView)grid.DefaultView).ActiveFilter.Expression);
							}
						}
					}
					catch 
					{
						dtReturn.Rows.Clear();
						for (int i=0; i<((AdvBandedGridView)grid.DefaultView).DataRowCount; i++)
						{
							DataRow dr = dtReturn.NewRow();
							dr.ItemArray = ((AdvBandedGridView)grid.DefaultView).GetDataRow(i).ItemArray;
							dtReturn.Rows.Add(dr);
						}
					}
				}
				return dtReturn;
			}

		/// <summary>
		/// Splits the text on Environment.NewLine and returns, for each line, its start offset and
		/// its length within the lines joined by single spaces. Example: "ab" and "cde" give {0,2}
		/// and {3,3}, because "ab " is 3 characters long. The joined string itself is not returned.
		/// </summary>
		public static int[,] GetValueArrayFromLines(string sText)
		{
			string[] astrSplitx;
			astrSplitx = Regex.Split(sText, Environment.NewLine);
			int[,] ai;
			ai = new int[astrSplitx.Length,2];
			string strVal;
			strVal = "";
			for (int i=0; i<astrSplitx.Length; i++)
			{
				ai.SetValue(strVal.Length, i,0);
				strVal = strVal + astrSplitx[i] + " ";
				ai.SetValue(astrSplitx[i].Length, i,1);
			}
			return ai;

		}
		/// <summary>
		/// Scans the whole array with no early exit. A DataColumn[] is matched by ColumnName
		/// case-sensitively, and any other array by ToString(). An empty array gives false. The
		/// choice depends on the array's runtime type, so DataColumns held in an object[] are
		/// compared by ToString().
		/// </summary>
		public static bool ArrayContainsField(object[] array, string field)
		{
			bool blnReturn = false;
			string strType = array.GetType().Name;
			for  (int i=0; i<array.Length; i++)
			{
				switch (strType)
				{
					case "DataColumn[]": 
						DataColumn dc = (DataColumn) array[i];
						if ( string.Compare(dc.ColumnName,field, false)==0)
						{
							blnReturn = true;
						}
						break;
					default:
						if (array[i].ToString() == field)
						{
							blnReturn = true;
						}
						break;
				}
			}
			return blnReturn;
		}

		/// <summary>
		/// An empty url opens the help file's index; otherwise url is passed as the keyword to
		/// ShowHelp for sPath. Errors are shown with the product name as caption.
		/// </summary>
		public static void DisplayHelp(System.Windows.Forms.Form frmX, string sPath, string url)
		{
			try
			{
				if (string.Compare(url, "", false)!=0)
				{
					System.Windows.Forms.Help.ShowHelp(frmX, sPath, url);
				}
				else
				{
					System.Windows.Forms.Help.ShowHelp(frmX, sPath, System.Windows.Forms.HelpNavigator.Index);
				}
			}
			catch(Exception e)
			{
				XtraMessageBox.Show(e.Message.ToString() ,Application.ProductName);
			}
		}
	}

}
