using System;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Drawing;
using System.Text;
using System.Collections;
using DevExpress.Data.Filtering;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Container;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.Utils.Paint;
using DevExpress.Data;
using System.Collections.Generic;

namespace ZallaFen {
	/// <summary>
	/// Helferklasse für das arbeiten mit DataGrids
	/// </summary>
	public static class SDGridHelper {

		#region Allgemeine Funktionen

		private static DialogResult DisplayDialog(IWin32Window frmX, string sText, string sCaption) {
			return SDMessageBox.Show(frmX, sText, sCaption,
				MessageBoxButtons.YesNo, MessageBoxIcon.Question);
		}

		/// <summary>
		/// Speichert das aktuelle Layout eines Grids in eine angegebene XML-Datei
		/// (Fehler werden abgefangen)
		/// </summary>
		/// <param name="ctlX">eigenes oder vom V3 übergebenes GridControl</param>
		/// <param name="Path">Das vollständige Pfad zur Speicherdatei</param>
		public static void SaveGridLayout(GridControl ctlX, string Path) {
			SaveGridLayout(ctlX, Path, true);
		}

		/// <summary>
		/// Speichert das aktuelle Layout eines Grids in eine angegebene XML-Datei
		/// (Fehler werden abgefangen)
		/// </summary>
		/// <param name="ctlX">eigenes oder vom V3 übergebenes GridControl</param>
		/// <param name="Path">Das vollständige Pfad zur Speicherdatei</param>
		/// <param name="UseDialog">Zeigt einen Dialog an, wenn sinnvoll</param>
		public static void SaveGridLayout(GridControl ctlX, string Path, bool UseDialog) {
			try {
				// bestehende Layout-Datei ggf. löschen
				string sViewType = ctlX.DefaultView.GetType().Name;
				// Only these view types delete an existing file. For any other type, the file
				// stays and nothing is saved, because the switch below has no match.
				if (sViewType == "AdvBandedGridView" ||
					sViewType == "SDAdvBandedGridView" ||
					sViewType == "BandedGridView" ||
					sViewType == "GridView" ||
					sViewType == "CardView" ||
					sViewType == "LayoutView") {
 
					// Datei existiert bereits ?
					if(File.Exists(Path)) {
 
						// Soll ein Dialog angezeigt werden
						if(UseDialog) {
 
							// Benutzerantwort auswerten
							if(DisplayDialog(ctlX.FindForm(), "Bestehendes Layout löschen ?", "ZenlaVik") == DialogResult.No)
								return;
 
							// Datei löschen
							File.Delete(Path);

						} else {
 
							// Datei ohne Rückfrage löschen
							File.Delete(Path);

						}
					}
				}
 
				// Speichermethode festlegen
				switch (sViewType) {
					case "AdvBandedGridView":
					case "SDAdvBandedGridView":
						((AdvBandedGridView)ctlX.DefaultView).SaveLayoutToXml(Path, GetLayout());  // ohne Me- wegen OptionsLayoutGrid Typen!
						break;
					case "BandedGridView":
						((BandedGridView)ctlX.DefaultView).SaveLayoutToXml(Path, GetLayout());  // ohne Me- wegen OptionsLayoutGrid Typen!
						break;
					case "GridView":
						((GridView)ctlX.DefaultView).SaveLayoutToXml(Path, GetLayout());  // ohne Me- wegen OptionsLayoutGrid Typen!
						break;
					case "CardView":
						((CardView)ctlX.DefaultView).SaveLayoutToXml(Path, GetLayout());  // ohne Me- wegen OptionsLayoutGrid Typen!
						break;
					case "LayoutView":
						((LayoutView)ctlX.DefaultView).SaveLayoutToXml(Path, GetLayout());  // ohne Me- wegen OptionsLayoutGrid Typen!
						break;
				}

			}
 
 
			catch (Exception ex) {
				// Any IO or serialisation error is shown to the user and not rethrown. Callers
				// cannot tell whether the save succeeded.
				SDMessageBox.Show(ctlX.FindForm(), ex.Message);
			}
		}
 
		/// <summary>
		/// Ermittelt die benötigten Layout Optionen für die XML Datei
		/// </summary>
		private static OptionsLayoutGrid GetLayout() {
			OptionsLayoutGrid olayout = new OptionsLayoutGrid();
			// StoreAllOptions includes the options of the view, so behaviour flags such as
			// Editable are also restored from the file.
			olayout.StoreAllOptions = true;
			olayout.StoreVisualOptions = true;
			olayout.Columns.StoreAppearance = true;
			olayout.Columns.StoreLayout = true;
			olayout.Columns.StoreAllOptions = true;
			// RemoveOldColumns false with AddNewColumns true: on restore, columns that exist in
			// code but are missing from the XML are kept, and columns that are only in the XML are
			// added.
			olayout.Columns.RemoveOldColumns = false;
			olayout.Columns.AddNewColumns = true;
			olayout.StoreDataSettings = true;
			olayout.StoreAppearance = true;
			return olayout;
		}

		/// <summary>
		/// Lädt das Layout eines Grids neu und hängt die Repository-Items wieder an die Spalten
		/// </summary>
		/// <remarks>Nach einem Reload müssen alle unbound Spalten neu festgelegt werden</remarks>
		/// <param name="grd">Grid-Control</param>
		/// <param name="usrId">User-Id</param>
		/// <param name="sPathToXml">Der incl. Dateiname der Datei, die das Layout enthält</param>
		public static void ReloadGridLayout(GridControl grd, string usrId, string sPathToXml) {
			try {

				bool bHasUnboundControll = false;
				GridColumn col;
				ParamString pSet = null;
				string pathX = sPathToXml;
				string sFieldname = "";

				if(File.Exists(pathX)) {

					// Unbound-Columns prüfen
					ArrayList ar = new ArrayList();
					ArrayList arItems = new ArrayList();
					// The column-to-editor links are gathered before the restore, because
					// RestoreGridLayout clears the columns and the links are lost with them.
					if (grd.RepositoryItems.Count > 0) {
						bHasUnboundControll = true;
						for (int i = 0; i < grd.RepositoryItems.Count; i++) {
							if (!string.IsNullOrEmpty(grd.RepositoryItems[i].Name)) {
								pSet = new ParamString("");
								// The repository item name is expected to have the form
								// "prefix_FieldName", as written below with "rep_{0}". The part
								// after the first underscore is taken as the field name. A name
								// with no underscore throws here, and the outer catch shows the
								// message.
								pSet.SetValue("FieldName", grd.RepositoryItems[i].Name.Split('_')[1]);
								pSet.SetValue("ColumnTag", DataHandler.CString(grd.RepositoryItems[i].Tag));
								ar.Add(pSet);
								arItems.Add(grd.RepositoryItems[i]);
							}
						}
					}

					// Zurücksetzen
					RestoreGridLayout(grd, pathX, false);

					// Unbound wieder an Spalten hängen
					if (bHasUnboundControll) {

						for (int i = 0; i < ar.Count; i++) {
							// Reads the named items gathered before the restore, in the same
							// order as their field names.
							string sItemName = ((RepositoryItem)arItems[i]).GetType().Name;
							pSet = (ParamString)ar[i];
							sFieldname = pSet.GetValue("FieldName").ToString();

							switch (sItemName) {
								case "RepositoryItemRichTextEdit":
									RepositoryItemRichTextEdit rtxt =
										(RepositoryItemRichTextEdit)arItems[i];
									// The old item is removed before the new one is created.
									grd.RepositoryItems.Remove(rtxt);
									col = SDGridHelper.GetGridColumn(grd, sFieldname);
									if (col != null) {
										RepositoryItemRichTextEdit ri =
											grd.RepositoryItems.Add("RichTextEdit") as RepositoryItemRichTextEdit;
										// The name pattern "rep_FieldName" must match the
										// Split('_')[1] parsing above, so the next reload can find
										// the field again. A field name that itself contains an
										// underscore is cut at that underscore.
										ri.Name = string.Format("rep_{0}", sFieldname);
										ri.ExportMode = ExportMode.DisplayText;
										// The RTF format is set again because the new item starts
										// with default settings.
										ri.DocumentFormat = DevExpress.XtraRichEdit.DocumentFormat.Rtf;
										col.ColumnEdit = ri;
										grd.RepositoryItems.Add(ri);
									}
									break;
								case "RepositoryItemMemoEdit":
									RepositoryItemMemoEdit mEd =
										(RepositoryItemMemoEdit)arItems[i];
									grd.RepositoryItems.Remove(mEd);
									col = SDGridHelper.GetGridColumn(grd, sFieldname);
									if (col != null) {
										RepositoryItemMemoEdit mrtb =
											grd.RepositoryItems.Add("MemoEdit") as RepositoryItemMemoEdit;
										mrtb.Name = string.Format("rep_{0}", sFieldname);
										mrtb.ExportMode = ExportMode.DisplayText;
										col.ColumnEdit = mrtb;
										grd.RepositoryItems.Add(mrtb);
									}
									break;
								case "RepositoryItemCheckEdit":
									RepositoryItemCheckEdit chk =
										(RepositoryItemCheckEdit)arItems[i];
									grd.RepositoryItems.Remove(chk);
									col = SDGridHelper.GetGridColumn(grd, sFieldname);
									if (col != null) {
										// The check edit is reused rather than recreated. It is
										// renamed to "rep_FieldName" and appended again at the
										// end.
										chk.Name = string.Format("rep_{0}", sFieldname);
										chk.ExportMode = ExportMode.DisplayText;
										col.ColumnEdit = chk;
										grd.RepositoryItems.Add(chk);
									}
									break;
								case "RepositoryItemProgressBar":
									RepositoryItemProgressBar progressBar =
										(RepositoryItemProgressBar)arItems[i];
									grd.RepositoryItems.Remove(progressBar);
									col = SDGridHelper.GetGridColumn(grd, sFieldname);
									if (col != null) {
										RepositoryItemProgressBar rprogressBar =
											grd.RepositoryItems.Add("ProgressBarControl") as RepositoryItemProgressBar;
										rprogressBar.Name = string.Format("rep_{0}", sFieldname);
										rprogressBar.ExportMode = ExportMode.DisplayText;
										col.ColumnEdit = rprogressBar;
										grd.RepositoryItems.Add(rprogressBar);
									}
									break;
							}
						}

					}

				}

				

			} catch(Exception ex) {
				// This builds an exception object and discards it, so only the original message is
				// shown to the user.
				new Exception(
					@"Durch die Erweiterung an Spalten muss das Tabellenlayout neu erstellt werden!" +
					Environment.NewLine + ex.Message, ex.InnerException);
				SDMessageBox.Show(grd.FindForm(), ex.Message);

			}
		}

		/// <summary>
		/// Lädt das Layout aus einer angegebenen XML-Datei wieder ein
		/// (Fehler werden abgefangen)
		/// </summary>
		/// <remarks>Nach einem Reload müssen alle unbound Spalten neu festgelegt werden</remarks>
		/// <param name="ctlX">eigenes oder vom V3 übergebenes GridControl</param>
		/// <param name="Path">Das vollständige Pfad zur Speicherdatei</param>
		/// <param name="UseDialog">Zeigt einen Dialog an, wenn sinnvoll</param>
		public static void RestoreGridLayout(GridControl ctlX, string Path, bool UseDialog) {
			bool bUpdateStarted = false;

			try {

				// existiert die XML-Datei noch nicht ?
				if(!File.Exists(Path)) {
					// When UseDialog is false, a missing file is silent and the grid stays
					// untouched.
					if(UseDialog) {
						string sMsg = "Es wurde noch kein Layout gespeichert !";
						SDMessageBox.Show(ctlX.FindForm(), sMsg, "ZenlaVik", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}

				} else {

					int i;
					
					// Zuweisungsmethode festlegen
					switch (ctlX.DefaultView.GetType().Name) {
						case "AdvBandedGridView":
						case "SDAdvBandedGridView":

							AdvBandedGridView advGridX = (AdvBandedGridView)ctlX.DefaultView;

							// Nicht sichtbar schalten
							ctlX.Visible = false;

							// Daten ziehen und Update starten
							ctlX.ForceInitialize();
							ctlX.BeginUpdate();

							// 1. Teil : Alle Bands iterieren
							bUpdateStarted = true;
							for (i = 0; i < advGridX.Bands.Count; i++) {
								// Wenn das Band hidden wird, ist es nicht möglich, Spalten zu löschen
								if (advGridX.Bands[i].Visible) advGridX.Bands[i].Columns.Clear();
							}
 
							// Spalten löschen
							advGridX.Columns.Clear();
 
							// Layout zurücksetzen, es bleibt nur noch die "Orientierung" 	(ParentBand) vorhanden !! *WICHTIG*
							advGridX.RestoreLayoutFromXml(Path, GetLayout());  // ohne Me- wegen OptionsLayoutGrid Typen!

							// Datenbindung wieder aufnehmen
							ctlX.EndUpdate();
 
							// Sichtbar schalten
							ctlX.Visible = true;
 
							break;

						case "BandedGridView":

							// Nicht sichtbar schalten
							ctlX.Visible = false;

							// Daten ziehen und Update starten
							ctlX.ForceInitialize();
							ctlX.BeginUpdate();

							BandedGridView BgridX = (BandedGridView)ctlX.DefaultView;
							bUpdateStarted = true;

							// 1. Teil : Alle Bands iterieren
							for (i = 0; i < BgridX.Bands.Count; i++) {
								// Wenn das Band hidden wird, ist es nicht möglich, Spalten zu löschen
								if (BgridX.Bands[i].Visible) BgridX.Bands[i].Columns.Clear();
							}
 
							// 2. Teil : alle Spalten löschen
							BgridX.Columns.Clear();
 
							// Layout zurücksetzen, es bleibt nur noch die "Orientierung" 	(ParentBand) vorhanden !! *WICHTIG*
							BgridX.RestoreLayoutFromXml(Path, GetLayout());  // ohne Me- wegen OptionsLayoutGrid Typen!
 
							// Datenbindung wieder aufnehmen
							ctlX.EndUpdate();
 
							// Sichtbar schalten
							ctlX.Visible = true;
 
							break;

						case "GridView":
 
							// Kein "Band-Bau-Layout" wird unterstützt, also get ready for action

							// Normales GridView
							GridView gridX = (GridView)ctlX.DefaultView;
 
							// Nicht sichtbar schalten
							ctlX.Visible = false;
 
							// Daten ziehen und Update starten
							ctlX.ForceInitialize();
							ctlX.BeginUpdate();
 
							// Die Spalten
							bUpdateStarted = true;
							gridX.Columns.Clear();
 
							// Layout aktualisieren
							gridX.RestoreLayoutFromXml(Path, GetLayout());  // ohne Me- wegen OptionsLayoutGrid Typen!
 
							// Datenbindung wieder aufnehmen
							ctlX.EndUpdate();
 
							// Sichtbar schalten
							ctlX.Visible = true;
 
							break;

						case "CardView":
 
							// Kein "Band-Bau-Layout" wird unterstützt, also get ready for action

							// CardView
							CardView cardX = (CardView)ctlX.DefaultView;
 
							// Nicht sichtbar schalten
							ctlX.Visible = false;
 
							// Daten ziehen und Update starten
							ctlX.ForceInitialize();
							ctlX.BeginUpdate();
 
							// Die Spalten
							bUpdateStarted = true;
							cardX.Columns.Clear();
 
							// Layout aktualisieren
							cardX.RestoreLayoutFromXml(Path, GetLayout());  // ohne Me- wegen OptionsLayoutGrid Typen!
 
							// Datenbindung wieder aufnehmen
							ctlX.EndUpdate();
 
							// Sichtbar schalten
							ctlX.Visible = true;
 
							break;
						case "LayoutView":

							// Kein "Band-Bau-Layout" wird unterstützt, also get ready for action

							// LayoutView
							LayoutView layoutX = (LayoutView)ctlX.DefaultView;

							// Nicht sichtbar schalten
							ctlX.Visible = false;

							// Daten ziehen und Update starten
							ctlX.ForceInitialize();
							ctlX.BeginUpdate();

							// Die Spalten
							bUpdateStarted = true;
							layoutX.Columns.Clear();

							// Layout aktualisieren
							layoutX.RestoreLayoutFromXml(Path, GetLayout());  // ohne Me- wegen OptionsLayoutGrid Typen!

							// Datenbindung wieder aufnehmen
							ctlX.EndUpdate();

							// Sichtbar schalten
							ctlX.Visible = true;

							break;
					}


				} 

			} catch(Exception ex) {
				if (bUpdateStarted) {
					ctlX.EndUpdate();
					ctlX.Visible = true;
				}
				SDMessageBox.Show(ctlX.FindForm(), ex.Message);
			}

		}

		/// <summary>
		/// Generiert den path und Dateinamen anhand der angegebenen Parameter
		/// </summary>
		/// <param name="grdX">das Grid für den Layout-Speicher</param>
		/// <param name="sAppPath">der relative AppPath</param>
		/// <param name="sUserId">die Aktuelle UserId</param>
		/// <returns></returns>
		public static string GetDefaultGridLayoutPath(GridControl grdX, string sAppPath, string sUserId) {
			string sViewType = grdX.DefaultView.GetType().Name;
			return GetDefaultGridLayoutPath(grdX, sAppPath, sUserId, sViewType);
		}

		/// <summary>
		/// Generiert den path und Dateinamen anhand der angegebenen Parameter
		/// </summary>
		/// <param name="grdX">das Grid für den Layout-Speicher</param>
		/// <param name="sAppPath">der relative AppPath</param>
		/// <param name="sUserId">die Aktuelle UserId</param>
		/// <param name="sViewType">Den anzuwendeten (oder abgespeicherten) GridViewType</param>
		/// <returns></returns>
		public static string GetDefaultGridLayoutPath(GridControl grdX, string sAppPath, string sUserId, string sViewType) {
 
			string sDefLayoutPath = "";
 
			// AddSlashToPath ensures a separator before "Layout\", so "C:\App" and "C:\App\" give
			// the same result.
			sAppPath = Routines.AddSlashToPath(sAppPath, true);
 
			switch (sViewType) {
				case "CardView":
					// The card and layout views get their own file, since their layout is not
					// compatible with a table layout. Example: grid "grdMain" on form "frmKunden",
					// user "7" gives "Layout\grdMain_Card_frmKunden_7.xml".
					sDefLayoutPath = sAppPath + @"Layout\" + grdX.Name + "_Card_" + grdX.FindForm().Name + "_" + sUserId + ".xml";
					break;
				case "LayoutView":
					sDefLayoutPath = sAppPath + @"Layout\" + grdX.Name + "_Layout_" + grdX.FindForm().Name + "_" + sUserId + ".xml";
					break;
				default:
					// All table-style views (banded and plain) share one file name, without a view
					// marker.
					sDefLayoutPath = sAppPath + @"Layout\" + grdX.Name + "_" + grdX.FindForm().Name + "_" + sUserId + ".xml";
					break;
			}
 
			return sDefLayoutPath;
 
		}

		/// <summary>
		/// Generiert den path und Dateinamen anhand der angegebenen Parameter für die Windows Registry
		/// </summary>
		/// <param name="grdX">das Grid für den Layout-Speicher</param>
		/// <param name="sUserId">die Aktuelle UserId</param>
		/// <returns></returns>
		public static string GetDefaultRegistryValue(GridControl grdX, string sUserId) {
 
			// Example: form "frmKunden", user "7" gives the value name "frmKunden_GridViewType_7".
			// This is one entry per form and user, so two grids on one form share it.
			string sRegValue = grdX.FindForm().Name + "_GridViewType_" + sUserId;
			return sRegValue;
		}
		#endregion

		#region selektierte Zeilen verarbeiten

		/// <summary>
		/// Erstellt ein neues Tabelle mit den selektierten Zeilen
		/// </summary>
		/// <param name="grid">das zu analysierende GridControl</param>
		/// <returns>die neue DataTable</returns>
		public static DataTable SelectedRowsFromGrid(GridControl grid) {
			DataTable dt = null;
			// For a source that is not a DataTable, null is returned instead of an empty table.
			if (grid.DataSource is DataTable) {
				// Clone takes only the columns and constraints. Rows are then added one by one
				// from the selection, in the order GetSelectedRows returns them.
				dt = ((DataTable)grid.DataSource).Clone();
 
				switch (grid.DefaultView.GetType().Name) {
					case "AdvBandedGridView":
					case "SDAdvBandedGridView":
 
						AdvBandedGridView advBandedX = (AdvBandedGridView)grid.DefaultView;
 
						if (advBandedX.SelectedRowsCount > 0) {
							int[] selRowsX = advBandedX.GetSelectedRows();
 
							for (int i = 0; i < selRowsX.Length; i++) {
								DataRow dr = dt.NewRow();
								// Values are copied through ItemArray, so the new row is detached
								// from the grid row. Editing the result does not change the grid's
								// data. GetDataRow returns null for group rows, and such a handle
								// would throw here.
								dr.ItemArray = advBandedX.GetDataRow(selRowsX[i]).ItemArray;
								dt.Rows.Add(dr);
							}
						}
 
						break;
 
					case "BandedGridView":
 
						BandedGridView bandedX = (BandedGridView)grid.DefaultView;
 
						if (bandedX.SelectedRowsCount > 0) {
							int[] selRowsX = bandedX.GetSelectedRows();
 
							for (int i = 0; i < selRowsX.Length; i++) {
								DataRow dr = dt.NewRow();
								dr.ItemArray = bandedX.GetDataRow(selRowsX[i]).ItemArray;
								dt.Rows.Add(dr);
							}
						}
 
						break;
					
					case "GridView":
 
						GridView gridX = (GridView)grid.DefaultView;
 
						if (gridX.SelectedRowsCount > 0) {
							int[] selRowsX = gridX.GetSelectedRows();
 
							for (int i = 0; i < selRowsX.Length; i++) {
								DataRow dr = dt.NewRow();
								dr.ItemArray = gridX.GetDataRow(selRowsX[i]).ItemArray;
								dt.Rows.Add(dr);
							}
						}
 
						break;

					case "CardView":

						CardView cardX = (CardView)grid.DefaultView;

						if (cardX.SelectedRowsCount > 0) {
							int[] selRowsX = cardX.GetSelectedRows();

							for (int i = 0; i < selRowsX.Length; i++) {
								DataRow dr = dt.NewRow();
								dr.ItemArray = cardX.GetDataRow(selRowsX[i]).ItemArray;
								dt.Rows.Add(dr);
							}
						}

						break;

					case "LayoutView":

						LayoutView layoutX = (LayoutView)grid.DefaultView;

						if (layoutX.SelectedRowsCount > 0) {
							int[] selRowsX = layoutX.GetSelectedRows();

							for (int i = 0; i < selRowsX.Length; i++) {
								DataRow dr = dt.NewRow();
								dr.ItemArray = layoutX.GetDataRow(selRowsX[i]).ItemArray;
								dt.Rows.Add(dr);
							}
						}

						break;
				}
			}
			return dt;
		}

		/// <summary>
		/// Die selektierten Zeilen im Grid als Text für die Zwischenablage liefern
		/// </summary>
		/// <param name="view"></param>
		/// <param name="includeHeader"></param>
		/// <returns></returns>
		public static string GetSelectedRowsClipboard(GridView view, bool includeHeader = false) {
			int rowCount = view.SelectedRowsCount;
			// Returns an empty string, not null, when nothing is selected, so callers can test for
			// length 0.
			if (rowCount == 0) return "";

			// got to build string before storing in clipboard
			int colCount = view.VisibleColumns.Count;

			StringBuilder sbStr = new StringBuilder();

			// column names
			if (includeHeader) {
				for (int col = 0; col < colCount; col++) {
					sbStr.Append(view.VisibleColumns[col].Caption);
					if (col != colCount - 1)
						sbStr.Append("\t");
				}
				sbStr.Append("\r\n");
			}

			// data
			for (int i = 0; i < rowCount; i++) {
				// GetSelectedRows is called again on every row, so the array is rebuilt n times.
				// The handles include group rows if those are selected.
				int rowX = view.GetSelectedRows()[i];
				for (int c = 0; c < colCount; c++) {
					// Zeilenumbrüche (z.B. aus RichText-Spalten) durch Leerzeichen ersetzen
					sbStr.Append(view.GetRowCellDisplayText(rowX, view.VisibleColumns[c]).Replace(Environment.NewLine, " "));
					if (c != colCount - 1)
						sbStr.Append("\t");
				}
				// No trailing line break after the last row. Example: 2 rows x 3 columns give
				// "a\tb\tc\r\nd\te\tf".
				if (i != rowCount - 1)
					sbStr.Append("\r\n");
			}
			return sbStr.ToString();
		}
		public static string GetAllRowsClipboard(GridView view, bool includeHeader = false) {

			// alle Spalten
			int colCount = view.VisibleColumns.Count;

			// alle Datenzeilen
			int rowCount = view.RowCount;

			StringBuilder sbStr = new StringBuilder();

			// column names
			if (includeHeader) {
				for (int col = 0; col < colCount; col++) {
					sbStr.Append(view.VisibleColumns[col].Caption);
					if (col != colCount - 1)
						sbStr.Append("\t");
				}
				sbStr.Append("\r\n");
			}

			// data
			for (int i = 0; i < rowCount; i++) {
				for (int c = 0; c < colCount; c++) {
					// The loop index i is used as a row handle, so this covers the rows as the
					// view currently orders them (0..RowCount-1), after filtering and sorting. It
					// does not cover the underlying table.
					sbStr.Append(view.GetRowCellDisplayText(i, view.VisibleColumns[c]).Replace(Environment.NewLine, " "));
					if (c != colCount - 1)
						sbStr.Append("\t");
				}
				if (i != rowCount - 1)
					sbStr.Append("\r\n");
			}
			return sbStr.ToString();
		}

		/// <summary>
		/// Ermittelt die Anzahl der selektierten Zeilen
		/// </summary>
		/// <param name="grid">das zu analysierende GridControl</param>
		/// <returns>die Anzahl der selektierten Zeilen</returns>
		public static int SelectedRowsCount(GridControl grid) {
			int iCount = 0;
			if (grid.DataSource is DataTable) {
				switch (grid.DefaultView.GetType().Name) {
					case "AdvBandedGridView":
					case "SDAdvBandedGridView":
						iCount = ((AdvBandedGridView)grid.DefaultView).SelectedRowsCount;
						break;
					case "BandedGridView":
						iCount = ((BandedGridView)grid.DefaultView).SelectedRowsCount;
						break;
					case "GridView":
						iCount = ((GridView)grid.DefaultView).SelectedRowsCount;
						break;
					case "CardView":
						iCount = ((CardView)grid.DefaultView).SelectedRowsCount;
						break;
					case "LayoutView":
						iCount = ((LayoutView)grid.DefaultView).SelectedRowsCount;
						break;
				}
			}
			return iCount;
		}

		/// <summary>
		/// Ermittelt die selektierten Zeilen
		/// </summary>
		/// <param name="grid">das zu analysierende GridControl</param>
		/// <returns>die Indizes der selektierten Zeilen</returns>
		public static int[] SelectedRowIndex(GridControl grid) {
			// null, not an empty array, when the source is not a DataTable. Callers must check
			// before using Length.
			int[] Indexarray = null;
			if (grid.DataSource is DataTable) {
				switch (grid.DefaultView.GetType().Name) {
					case "AdvBandedGridView":
					case "SDAdvBandedGridView":
						Indexarray = ((AdvBandedGridView)grid.DefaultView).GetSelectedRows();
						break;
					case "BandedGridView":
						Indexarray = ((BandedGridView)grid.DefaultView).GetSelectedRows();
						break;
					case "GridView":
						Indexarray = ((GridView)grid.DefaultView).GetSelectedRows();
						break;
					case "CardView":
						Indexarray = ((CardView)grid.DefaultView).GetSelectedRows();
						break;
					case "LayoutView":
						Indexarray = ((LayoutView)grid.DefaultView).GetSelectedRows();
						break;
				}
			}
			return Indexarray;
		}

		/// <summary>
		/// Markiert eine bestimmte Zeile im Grid
		/// </summary>
		/// <param name="grid">das GridControl</param>
		/// <param name="rowIndex">die zu selektierende Zeilen-Index</param>
		public static void SetSelectedRowIndex(GridControl grid, int rowIndex) {
			try {
				switch (grid.DefaultView.GetType().Name) {
					case "AdvBandedGridView":
					case "SDAdvBandedGridView":
						((AdvBandedGridView)grid.DefaultView).SelectRow(rowIndex);
						break;
					case "BandedGridView":
						((BandedGridView)grid.DefaultView).SelectRow(rowIndex);
						break;
					case "GridView":
						((GridView)grid.DefaultView).SelectRow(rowIndex);
						break;
					case "CardView":
						((CardView)grid.DefaultView).SelectRow(rowIndex);
						break;
					case "LayoutView":
						((LayoutView)grid.DefaultView).SelectRow(rowIndex);
						break;
				}
			} catch {
				//nicht behandeln
			}
		}
		
		#endregion

		#region Zugriff auf Spalten im Grid

		/// <summary>
		/// Gibt den Wert einer fokusierten Zeile zurück
		/// </summary>
		/// <remarks>Wenn ein Group-Row - GroupRow ist, werden nur leere Strings zurück gegeben</remarks>
		/// <param name="grdX">GridControl</param>
		/// <param name="FieldName">Feldname der Spalte</param>
		/// <returns>String</returns>
		public static string GetFocusedRowCellValue(GridControl grdX, string FieldName) {
 
			string sX = "";
 
			try {
				switch (grdX.DefaultView.GetType().Name) {
					case "AdvBandedGridView":
					case "SDAdvBandedGridView":
					case "BandedGridView":
					case "GridView":
 
						GridView gridX = (GridView)grdX.DefaultView;
 
						// Group rows have no cell value. The existing remark documents that an
						// empty string is returned for them.
						if (!gridX.IsGroupRow(gridX.FocusedRowHandle) && grdX.DataSource != null) {
							sX = DataHandler.CString(gridX.GetFocusedRowCellValue(FieldName));
						}
 
						break;
 
 
 
					case "CardView":
 
						CardView cardX = (CardView)grdX.DefaultView;
 
						if (grdX.DataSource != null) {
							sX = DataHandler.CString(cardX.GetFocusedRowCellValue(FieldName));
						}
							
						break;
 
 
 
						case "LayoutView":
 
						LayoutView layoutX = (LayoutView)grdX.DefaultView;
 
						if (grdX.DataSource != null) {
							sX = DataHandler.CString(layoutX.GetFocusedRowCellValue(FieldName));
						}
							
						break;
 
				}
 
			} catch {
				//nix
			}
 
			// Empty string, not null, for a missing DataSource, an unknown view, or any error.
			return sX;
		}
 
		/// <summary>
		/// Liefert die Spaltenkollektion zurück (je nach Grid-Typ)
		/// </summary>
		/// <param name="grdX">Das Grid-Control</param>
		/// <returns>Spaltenkollektion oder null</returns>
		public static GridColumnCollection GetAllColumns(GridControl grdX) {
 
			// null for an unknown view type or on error. Callers must check for it.
			GridColumnCollection coll = null;
 
			try {
				switch (grdX.DefaultView.GetType().Name) {
					case "AdvBandedGridView":
					case "SDAdvBandedGridView":
					case "BandedGridView":
					case "GridView":
 
						GridView gridX = (GridView)grdX.DefaultView;
						coll = gridX.Columns;
						break;

					case "CardView":

						CardView cardX = (CardView)grdX.DefaultView;
						coll = cardX.Columns;
						break;

					case "LayoutView":

						LayoutView layoutX = (LayoutView)grdX.DefaultView;
						coll = layoutX.Columns;
						break;
				}
 
			} catch {
				//nix
			}
 
			return coll;
		}

		/// <summary>
		/// Liefert eine Liste von Unbound-Columns
		/// </summary>
		/// <param name="grdX">Das Grid-Control</param>
		/// <returns>Liste von Unbound Columns (grid)</returns>
		public static List<GridColumn> GetAllUnboundColumns(GridControl grdX) {

			List<GridColumn> ListX = new List<GridColumn>();

			try {

				switch (grdX.DefaultView.GetType().Name) {
					case "AdvBandedGridView":
					case "SDAdvBandedGridView":
					case "BandedGridView":
					case "GridView":

						GridView gridX = (GridView)grdX.DefaultView;
						for (int i = 0; i < gridX.Columns.Count; i++) {
							// Any column whose UnboundType is not Bound counts, whatever kind of
							// value it computes.
							if (gridX.Columns[i].UnboundType != UnboundColumnType.Bound) {
								ListX.Add(gridX.Columns[i]);
							}
						}
						break;

					case "CardView":

						CardView cardX = (CardView)grdX.DefaultView;
						for (int i = 0; i < cardX.Columns.Count; i++) {
							if (cardX.Columns[i].UnboundType != UnboundColumnType.Bound) {
								ListX.Add(cardX.Columns[i]);
							}
						}
						break;

					case "LayoutView":

						LayoutView layoutX = (LayoutView)grdX.DefaultView;
						for (int i = 0; i < layoutX.Columns.Count; i++) {
							if (layoutX.Columns[i].UnboundType != UnboundColumnType.Bound) {
								ListX.Add(layoutX.Columns[i]);
							}
						}
						break;
				}

			} catch {
				//nix
			}

			return ListX;
		}

		/// <summary>
		/// Liefert eine Liste von Unbound-Columns
		/// </summary>
		/// <param name="grdX">Das Grid-Control</param>
		/// <returns>Liste von Unbound Columns (grid)</returns>
		public static List<PivotGridField> GetAllUnboundColumns(PivotGridControl grdX) {

			List<PivotGridField> ListX = new List<PivotGridField>();

			try {
					for (int i = 0; i < grdX.Fields.Count; i++) {
						if (grdX.Fields[i].UnboundType != UnboundColumnType.Bound) {
							ListX.Add(grdX.Fields[i]);
						}
					}
					

			} catch {
				//nix
			}

			return ListX;
		}


		#endregion

		#region Filterung

		/// <summary>
		/// Setzt die Optionen eines Grids (BandedGridView,GridView,CardView,LayoutView)
		/// </summary>
		/// <param name="ctlX">GridControls</param>
		/// <param name="bEnableMenus">Menüs aktivieren oder Deaktivieren</param>
		/// <param name="bEnableFiltering">Filtermöglichkeiten aktivieren / Deaktivieren</param>

		#region SetGridFunc

		public static void SetGridFunctions(GridControl ctlX, bool bEnableMenus, bool bEnableFiltering) {
 
			switch (ctlX.DefaultView.GetType().Name) {
 
				case "AdvBandedGridView":
				case "SDAdvBandedGridView":
 
					// ActiveFilter der gesamten View ein-/ausschalten
					AdvBandedGridView bgrdAdv = (AdvBandedGridView)ctlX.DefaultView;
					// ActiveFilterEnabled off keeps the filter defined but stops it from applying,
					// so turning it on again restores the previous filter.
					bgrdAdv.ActiveFilterEnabled = bEnableFiltering;
 
					// Filtermöglichkeiten aktivieren / Deaktivieren
					bgrdAdv.OptionsFilter.AllowFilterEditor = bEnableFiltering;
					bgrdAdv.OptionsFilter.AllowColumnMRUFilterList = bEnableFiltering;
					bgrdAdv.OptionsFilter.AllowMRUFilterList = bEnableFiltering;
 
					//Menüs aktivieren oder Deaktivieren
					bgrdAdv.OptionsMenu.EnableColumnMenu = bEnableMenus;
					bgrdAdv.OptionsMenu.EnableFooterMenu = bEnableMenus;
					bgrdAdv.OptionsMenu.EnableGroupPanelMenu = bEnableMenus;
 
					break;
 
 
 
				case "BandedGridView":
 
					// ActiveFilter der gesamten View ein-/ausschalten
					BandedGridView bgrd = (BandedGridView)ctlX.DefaultView;
					bgrd.ActiveFilterEnabled = bEnableFiltering;
 
					// Filtermöglichkeiten aktivieren / Deaktivieren
					bgrd.OptionsFilter.AllowFilterEditor = bEnableFiltering;
					bgrd.OptionsFilter.AllowColumnMRUFilterList = bEnableFiltering;
					bgrd.OptionsFilter.AllowMRUFilterList = bEnableFiltering;
 
					//Menüs aktivieren oder Deaktivieren
					bgrd.OptionsMenu.EnableColumnMenu = bEnableMenus;
					bgrd.OptionsMenu.EnableFooterMenu = bEnableMenus;
					bgrd.OptionsMenu.EnableGroupPanelMenu = bEnableMenus;
 
					break;
 
				case "GridView":
 
					// ActiveFilter der gesamten View ein-/ausschalten
					GridView grd = (GridView)ctlX.DefaultView;
					grd.ActiveFilterEnabled = bEnableFiltering;
 
					// Filtermöglichkeiten aktivieren / Deaktivieren
					grd.OptionsFilter.AllowFilterEditor = bEnableFiltering;
					grd.OptionsFilter.AllowColumnMRUFilterList = bEnableFiltering;
					grd.OptionsFilter.AllowMRUFilterList = bEnableFiltering;
 
					//Menüs aktivieren oder Deaktivieren
					grd.OptionsMenu.EnableColumnMenu = bEnableMenus;
					grd.OptionsMenu.EnableFooterMenu = bEnableMenus;
					grd.OptionsMenu.EnableGroupPanelMenu = bEnableMenus;
 
					break;

				case "CardView":

					// ActiveFilter der gesamten View ein-/ausschalten
					CardView crd = (CardView)ctlX.DefaultView;
					crd.ActiveFilterEnabled = bEnableFiltering;

					// Filtermöglichkeiten aktivieren / Deaktivieren
					crd.OptionsFilter.AllowFilterEditor = bEnableFiltering;
					crd.OptionsFilter.AllowColumnMRUFilterList = bEnableFiltering;
					crd.OptionsFilter.AllowMRUFilterList = bEnableFiltering;

					// Card and layout views have no column, footer or group-panel menus to switch,
					// so bEnableMenus has no effect on them.
					break;

				case "LayoutView":

					// ActiveFilter der gesamten View ein-/ausschalten
					LayoutView lgrd = (LayoutView)ctlX.DefaultView;
					lgrd.ActiveFilterEnabled = bEnableFiltering;

					// Filtermöglichkeiten aktivieren / Deaktivieren
					lgrd.OptionsFilter.AllowFilterEditor = bEnableFiltering;
					lgrd.OptionsFilter.AllowColumnMRUFilterList = bEnableFiltering;
					lgrd.OptionsFilter.AllowMRUFilterList = bEnableFiltering;

					break;

			}
		}
 
		/// <summary>
		/// Schaltet die Inkrementalsuche in einem Grid an oder aus
		/// </summary>
		/// <param name="ctlX">GridControl</param>
		/// <param name="bEnableSearch">Soll die Inkrementalsuche an- (true) oder ausgeschaltet(false) werden</param>
		public static void SetGridIncrementalSearch(GridControl ctlX, bool bEnableSearch) {
			// Incremental search is only switched for table views. Card and layout views are
			// ignored.
			switch (ctlX.DefaultView.GetType().Name) {
				case "AdvBandedGridView":
				case "SDAdvBandedGridView":

					AdvBandedGridView advX = (AdvBandedGridView)ctlX.DefaultView;
					advX.OptionsBehavior.AllowIncrementalSearch = bEnableSearch;

					// Suche beenden ?
					if (!bEnableSearch)
						advX.StopIncrementalSearch();

					break;
				case "BandedGridView":

					BandedGridView bgrdX = (BandedGridView)ctlX.DefaultView;
					bgrdX.OptionsBehavior.AllowIncrementalSearch = bEnableSearch;

					// Suche beenden ?
					if (!bEnableSearch)
						bgrdX.StopIncrementalSearch();

					break;
				case "GridView":

					GridView grdX = (GridView)ctlX.DefaultView;
					grdX.OptionsBehavior.AllowIncrementalSearch = bEnableSearch;

					// Suche beenden ?
					if (!bEnableSearch)
						grdX.StopIncrementalSearch();

					break;
			}
		}

		#endregion

		#region EditMode

		/// <summary>
		/// Schaltet im DataGrid die Fähigkeit des Daten Bearbeitens an bzw. aus
		/// </summary>
		/// <param name="ctlX">GridControl 'DataGrid'</param>
		/// <param name="bAllowEdit">Änderungen im Grid erlauben?</param>
		public static void SetEditModeOfDataGrids(Control ctlX, bool bAllowEdit) {
 
			switch (ctlX.GetType().Name) {
				case "DataGrid":
				case "SDDataGrid":

					DataGrid dgrd = ctlX as DataGrid;

					// The old WinForms DataGrid needs at least one table style. TableStyles[0]
					// throws without one.
					dgrd.ReadOnly = bAllowEdit ? false : true;

					if (bAllowEdit) {
						dgrd.TableStyles[0].BackColor = System.Drawing.Color.White;
					} else {
						dgrd.TableStyles[0].BackColor = System.Drawing.SystemColors.ControlLight;
					}

					// Alternating rows get the same colour, so a read-only grid looks uniformly
					// grey.
					dgrd.TableStyles[0].AlternatingBackColor = dgrd.TableStyles[0].BackColor;

					break;

				case "GridControl":

					GridControl ctlgx = ctlX as GridControl;

					switch (ctlgx.DefaultView.GetType().Name) {

						case "AdvBandedGridView":
						case "SDAdvBandedGridView":

							// AdvBand-GridView
							AdvBandedGridView AdvGridX  = (AdvBandedGridView)ctlgx.DefaultView;

							AdvGridX.OptionsBehavior.Editable = bAllowEdit;
							AdvGridX.OptionsBehavior.AllowDeleteRows = bAllowEdit ? DefaultBoolean.True : DefaultBoolean.False;
							// The DefaultBoolean values are set explicitly, so they override
							// whatever the view's defaults would allow.
							AdvGridX.OptionsBehavior.AllowAddRows = bAllowEdit ? DefaultBoolean.True : DefaultBoolean.False;
 
							// Spalten einzeln schalten
							foreach (BandedGridColumn colgx in AdvGridX.Columns) {
								colgx.OptionsColumn.AllowEdit = bAllowEdit;
								colgx.OptionsColumn.ReadOnly = !bAllowEdit;
							}

							break;

						case "BandedGridView":

							// Band-GridView
							BandedGridView bandedGridX  = (BandedGridView)ctlgx.DefaultView;
 
							bandedGridX.OptionsBehavior.Editable = bAllowEdit;
							bandedGridX.OptionsBehavior.AllowDeleteRows = bAllowEdit ? DefaultBoolean.True : DefaultBoolean.False;
							bandedGridX.OptionsBehavior.AllowAddRows = bAllowEdit ? DefaultBoolean.True : DefaultBoolean.False;
 
							// Spalten einzeln schalten
							foreach (BandedGridColumn colgx in bandedGridX.Columns) {
								colgx.OptionsColumn.AllowEdit = bAllowEdit;
								colgx.OptionsColumn.ReadOnly = !bAllowEdit;
							}

							break;
						
						case "GridView":
 
							// Normales GridView
							GridView gridGridX  = (GridView)ctlgx.DefaultView;
 
							gridGridX.OptionsBehavior.Editable = bAllowEdit;
							gridGridX.OptionsBehavior.AllowDeleteRows = bAllowEdit ? DefaultBoolean.True : DefaultBoolean.False;
							gridGridX.OptionsBehavior.AllowAddRows = bAllowEdit ? DefaultBoolean.True : DefaultBoolean.False;
 
							// Spalten einzeln schalten
							foreach (GridColumn colgx in gridGridX.Columns) {
								colgx.OptionsColumn.AllowEdit = bAllowEdit;
								colgx.OptionsColumn.ReadOnly = !bAllowEdit;
							}

							break;

						case "CardView":

							// CardView
							CardView cardGridX  = (CardView)ctlgx.DefaultView;

							cardGridX.OptionsBehavior.Editable = bAllowEdit;
							cardGridX.OptionsBehavior.AllowDeleteRows = bAllowEdit ? DefaultBoolean.True : DefaultBoolean.False;
							cardGridX.OptionsBehavior.AllowAddRows = bAllowEdit ? DefaultBoolean.True : DefaultBoolean.False;

							// Spalten einzeln schalten
							foreach (GridColumn colgx in cardGridX.Columns) {
								colgx.OptionsColumn.AllowEdit = bAllowEdit;
								colgx.OptionsColumn.ReadOnly = !bAllowEdit;
							}

							break;

						case "LayoutView":

							// LayoutView
							LayoutView layoutGridX  = (LayoutView)ctlgx.DefaultView;

							layoutGridX.OptionsBehavior.Editable = bAllowEdit;
							layoutGridX.OptionsBehavior.AllowDeleteRows = bAllowEdit ? DefaultBoolean.True : DefaultBoolean.False;
							layoutGridX.OptionsBehavior.AllowAddRows = bAllowEdit ? DefaultBoolean.True : DefaultBoolean.False;

							// Spalten einzeln schalten
							foreach (GridColumn colgx in layoutGridX.Columns) {
								colgx.OptionsColumn.AllowEdit = bAllowEdit;
								colgx.OptionsColumn.ReadOnly = !bAllowEdit;
							}

							break;
					}
					break;
			}

		}
		#endregion

		#region Font

		#region Grid
		/// <summary>
		/// Setzt einen angegebenen Fontnamen (optional mit einer bestimmten Fontgröße) in allen Zeilen eines Grids
		/// </summary>
		/// <param name="ctlX">GridControl</param>
		/// <param name="fontName">Der Name des zu setzenden Fonts</param>
		/// <param name="fontSize">Die Schriftgröße (->für alle Zeilen gleich, -1 = unverändert)</param>
		public static void SetFont(GridControl ctlX, string fontName, float fontSize = -1f) {

			// nichts zu tun !
			if (fontName == GlobalSettings.WinFormsDefaultFontName)
				return;

			GridControl grdX = ctlX;
			Font font = null;

			switch (grdX.DefaultView.GetType().Name) {

				case "AdvBandedGridView":
				case "SDAdvBandedGridView":

					// AdvBand-GridView
					foreach (BandedGridColumn rx in ((AdvBandedGridView)grdX.DefaultView).Columns) {
						// The font is built once from the first column's cell font and shared by
						// all columns and headers, so every column gets the same style and size.
						if (font == null) {
							font = (fontSize == -1) ? FontHelper.GetFontFromFont(rx.AppearanceCell.Font, fontName) :
								FontHelper.GetFontFromFont(rx.AppearanceCell.Font, fontName, fontSize);
						}

						// Font setzen
						rx.AppearanceCell.BeginUpdate();
						rx.AppearanceCell.Font = font;
						rx.AppearanceCell.Options.UseFont = true;
						rx.AppearanceCell.EndUpdate();

						// für den Zellenkopf
						rx.AppearanceHeader.BeginUpdate();
						rx.AppearanceHeader.Font = font;
						rx.AppearanceHeader.Options.UseFont = true;
						rx.AppearanceHeader.EndUpdate();
					}

					break;

				case "BandedGridView":

					// Band-GridView
					foreach (BandedGridColumn rx in ((BandedGridView)grdX.DefaultView).Columns) {
						if (font == null) {
							font = (fontSize == -1) ? FontHelper.GetFontFromFont(rx.AppearanceCell.Font, fontName) :
								FontHelper.GetFontFromFont(rx.AppearanceCell.Font, fontName, fontSize);
						}

						// Font setzen
						rx.AppearanceCell.BeginUpdate();
						rx.AppearanceCell.Font = font;
						rx.AppearanceCell.Options.UseFont = true;
						rx.AppearanceCell.EndUpdate();

						// für den Zellenkopf
						rx.AppearanceHeader.BeginUpdate();
						rx.AppearanceHeader.Font = font;
						rx.AppearanceHeader.Options.UseFont = true;
						rx.AppearanceHeader.EndUpdate();
					}

					break;

				case "GridView":

					// Normales GridView
					foreach (GridColumn rx in ((GridView)grdX.DefaultView).Columns) {
						if (font == null) {
							font = (fontSize == -1) ? FontHelper.GetFontFromFont(rx.AppearanceCell.Font, fontName) :
								FontHelper.GetFontFromFont(rx.AppearanceCell.Font, fontName, fontSize);
						}

						// Font setzen
						rx.AppearanceCell.BeginUpdate();
						rx.AppearanceCell.Font = font;
						rx.AppearanceCell.Options.UseFont = true;
						rx.AppearanceCell.EndUpdate();

						// für den Zellenkopf
						rx.AppearanceHeader.BeginUpdate();
						rx.AppearanceHeader.Font = font;
						rx.AppearanceHeader.Options.UseFont = true;
						rx.AppearanceHeader.EndUpdate();
					}

					break;

				case "CardView":

					// Normales CardView
					foreach (GridColumn rx in ((CardView)grdX.DefaultView).Columns) {
						if (font == null) {
							font = (fontSize == -1) ? FontHelper.GetFontFromFont(rx.AppearanceCell.Font, fontName) :
								FontHelper.GetFontFromFont(rx.AppearanceCell.Font, fontName, fontSize);
						}

						// Font setzen
						rx.AppearanceCell.BeginUpdate();
						rx.AppearanceCell.Font = font;
						rx.AppearanceCell.Options.UseFont = true;
						rx.AppearanceCell.EndUpdate();

						// für den Zellenkopf
						rx.AppearanceHeader.BeginUpdate();
						rx.AppearanceHeader.Font = font;
						rx.AppearanceHeader.Options.UseFont = true;
						rx.AppearanceHeader.EndUpdate();
					}

					break;

				case "LayoutView":

					// Normales LayoutView
					foreach (GridColumn rx in ((LayoutView)grdX.DefaultView).Columns) {
						if (font == null) {
							font = (fontSize == -1) ? FontHelper.GetFontFromFont(rx.AppearanceCell.Font, fontName) :
								FontHelper.GetFontFromFont(rx.AppearanceCell.Font, fontName, fontSize);
						}

						// Font setzen
						rx.AppearanceCell.BeginUpdate();
						rx.AppearanceCell.Font = font;
						rx.AppearanceCell.Options.UseFont = true;
						rx.AppearanceCell.EndUpdate();

						// für die Kartenüberschrift
						rx.AppearanceHeader.BeginUpdate();
						rx.AppearanceHeader.Font = font;
						rx.AppearanceHeader.Options.UseFont = true;
						rx.AppearanceHeader.EndUpdate();
					}

					break;
			}
			
			// RepositoryItems
			foreach (RepositoryItem rx in grdX.RepositoryItems) {
				switch (rx.GetType().Name) {
					case "RepositoryItemComboBox":
						RepositoryItemComboBox ricbo = (RepositoryItemComboBox)rx;
						ricbo.Appearance.BeginUpdate();
						ricbo.Appearance.Font = (fontSize == -1) ? FontHelper.GetFontFromFont(ricbo.Appearance.Font, fontName) :
							FontHelper.GetFontFromFont(ricbo.Appearance.Font, fontName, fontSize);
						ricbo.Appearance.EndUpdate();
						ricbo.AppearanceDropDown.BeginUpdate();
						ricbo.AppearanceDropDown.Font = (fontSize == -1) ? FontHelper.GetFontFromFont(ricbo.AppearanceDropDown.Font, fontName) :
							FontHelper.GetFontFromFont(ricbo.AppearanceDropDown.Font, fontName, fontSize);
						ricbo.AppearanceDropDown.EndUpdate();
						break;
					case "RepositoryItemDateEdit":
						RepositoryItemDateEdit ridatum = (RepositoryItemDateEdit)rx;
						ridatum.Appearance.BeginUpdate();
						ridatum.Appearance.Font = (fontSize == -1) ? FontHelper.GetFontFromFont(ridatum.Appearance.Font, fontName) :
							FontHelper.GetFontFromFont(ridatum.Appearance.Font, fontName, fontSize);
						ridatum.Appearance.EndUpdate();
						ridatum.AppearanceDropDown.BeginUpdate();
						ridatum.AppearanceDropDown.Font = (fontSize == -1) ? FontHelper.GetFontFromFont(ridatum.AppearanceDropDown.Font, fontName) :
							FontHelper.GetFontFromFont(ridatum.AppearanceDropDown.Font, fontName, fontSize);
						ridatum.AppearanceDropDown.EndUpdate();
						break;
					case "RepositoryItemLookUpEdit":
						RepositoryItemLookUpEdit rlook = (RepositoryItemLookUpEdit)rx;
						rlook.Appearance.BeginUpdate();
						rlook.Appearance.Font = (fontSize == -1) ? FontHelper.GetFontFromFont(rlook.Appearance.Font, fontName) :
							FontHelper.GetFontFromFont(rlook.Appearance.Font, fontName, fontSize);
						rlook.Appearance.EndUpdate();
						rlook.AppearanceDropDown.BeginUpdate();
						rlook.AppearanceDropDown.Font = (fontSize == -1) ? FontHelper.GetFontFromFont(rlook.AppearanceDropDown.Font, fontName) :
							FontHelper.GetFontFromFont(rlook.AppearanceDropDown.Font, fontName, fontSize);
						rlook.AppearanceDropDown.EndUpdate();
						break;
				}
			}

		}
		#endregion
		#endregion

		#region GridView-Type Ändern
		/// <summary>
		/// Ändert zur Laufzeit den GridView-Type
		/// </summary>
		/// <remarks>Siehe auch ausführliche Hinweise im Header von frmGridSettings</remarks>
		/// <param name="grdX">das zu verändernde GridControl</param>
		/// <param name="sViewType">der neue GridView-Type</param>
		/// <param name="sReloadLayoutPath">Der Pfad zum vorgespeicherten Layout im XML-Format</param>
		public static bool ChangeViewType(GridControl grdX, string sViewType, string sReloadLayoutPath) {

			bool bViewChanged = false;

			// Suche nach einem AdvBandedGridView
			AdvBandedGridView AdvGridX = null;
			// A card or layout view is only built from an AdvBandedGridView in the collection.
			// Without one, nothing changes and false is returned, whatever sViewType is.
			for (int j = 0; j < grdX.ViewCollection.Count; j++) {
				if (grdX.ViewCollection[j].GetType().Name == "AdvBandedGridView" ||
					grdX.ViewCollection[j].GetType().Name == "SDAdvBandedGridView") {
					AdvGridX = (AdvBandedGridView)grdX.ViewCollection[j];
					break;
				}
			}

			// eigentliches GridView zur Laufzeit ändern
			if (AdvGridX != null) {
				// Plain "GridView" and "BandedGridView" are not handled here, so those values also
				// return false.
				switch (sViewType) {
					case "AdvBandedGridView":
					case "SDAdvBandedGridView":
						grdX.MainView = AdvGridX;
						bViewChanged = true;
						break;
					case "CardView":
						CardView crdX = null;
						if (HasCardView(grdX)) {
							crdX = GetCardView(grdX);
							// An existing card view is reused as is. The saved layout is only
							// restored when the view is created new.
							grdX.MainView = crdX;
						} else {
							crdX = GenerateCardView(grdX);
							// The view must be in ViewCollection before it becomes MainView, so
							// that the grid owns it and later Has/Get calls find it.
							grdX.ViewCollection.Add(crdX);
							grdX.MainView = crdX;
							if (!string.IsNullOrEmpty(sReloadLayoutPath) && File.Exists(sReloadLayoutPath)) {
								// Restore runs after MainView is switched, so DefaultView is the
								// new view and the card branch of RestoreGridLayout is taken.
								SDGridHelper.RestoreGridLayout(grdX, sReloadLayoutPath, true);
							}
						}
						bViewChanged = true;
						break;
					case "LayoutView":
						LayoutView lyotX = null;
						if (HasLayoutView(grdX)) {
							lyotX = GetLayoutView(grdX);
							grdX.MainView = lyotX;
						} else {
							lyotX = GenerateLayoutView(grdX);
							grdX.ViewCollection.Add(lyotX);
							grdX.MainView = lyotX;
							if (!string.IsNullOrEmpty(sReloadLayoutPath) && File.Exists(sReloadLayoutPath)) {
								SDGridHelper.RestoreGridLayout(grdX, sReloadLayoutPath, true);
							}
						}
						bViewChanged = true;
						break;
				}
			}

			return bViewChanged;
 
 
		}

		#endregion

		#region CardViews

		public static CardView GenerateCardView(GridControl grdX) {

			CardView NewCardViewType = null;

			// checken, ob bereits ein CardView vorhanden ist
			if (!HasCardView(grdX)) {

				// Suche einen AdvBandedgrid (da dadurch die beiden CardViews erst generiert werden können)
				AdvBandedGridView AdvGridX = null;
				for (int j = 0; j < grdX.ViewCollection.Count; j++) {
					if (grdX.ViewCollection[j].GetType().Name == "AdvBandedGridView" ||
						grdX.ViewCollection[j].GetType().Name == "SDAdvBandedGridView") {
						AdvGridX = (AdvBandedGridView)grdX.ViewCollection[j];
						break;
					}
				}

				// wenn der Grid-Type vorhanden ist, weiter
				if (AdvGridX != null) {
					// CardView Generieren
					NewCardViewType = new CardView(grdX);
					// BeginInit/EndInit bracket the setup, so the view does not lay out or bind on
					// every single property change.
					NewCardViewType.BeginInit();
					NewCardViewType.OptionsBehavior.Editable = AdvGridX.OptionsBehavior.Editable;
					NewCardViewType.OptionsBehavior.AllowDeleteRows = AdvGridX.OptionsBehavior.AllowDeleteRows;
					NewCardViewType.OptionsBehavior.AllowAddRows = AdvGridX.OptionsBehavior.AllowAddRows;
					NewCardViewType.OptionsBehavior.FieldAutoHeight = true;
					NewCardViewType.OptionsBehavior.AllowExpandCollapse = true;
					NewCardViewType.OptionsBehavior.EditorShowMode = AdvGridX.OptionsBehavior.EditorShowMode;
					NewCardViewType.OptionsView.ShowCardCaption = true;
					NewCardViewType.OptionsView.ShowCardExpandButton = true;
					NewCardViewType.OptionsView.ShowQuickCustomizeButton = AdvGridX.OptionsCustomization.AllowQuickHideColumns; // ist eher ein OptionsCustomziation, aber im LayoutView auch dort gelandet
					NewCardViewType.OptionsFilter.AllowFilterEditor = AdvGridX.OptionsFilter.AllowFilterEditor;
					NewCardViewType.OptionsFilter.AllowColumnMRUFilterList = AdvGridX.OptionsFilter.AllowColumnMRUFilterList;
					NewCardViewType.OptionsFilter.AllowMRUFilterList = AdvGridX.OptionsFilter.AllowMRUFilterList;
					NewCardViewType.ActiveFilterEnabled = AdvGridX.ActiveFilterEnabled;

					// The new card view copies the behaviour and filter switches of the banded
					// view, so switching views keeps the edit and filter rights set by
					// SetEditModeOfDataGrids and SetGridFunctions.
					NewCardViewType.FocusedCardTopFieldIndex = 0;
					NewCardViewType.Name = "cardView1";
					NewCardViewType.CardCaptionFormat = "Datensatz {0}";

					// Spalten füllen
					foreach (BandedGridColumn colgx in AdvGridX.Columns) {
						GridColumn newgridcolgx = new GridColumn();
						newgridcolgx.Caption = colgx.Caption;
						// Editors are linked by ColumnEditName, which only resolves if the
						// repository item with that name is in the grid's RepositoryItems.
						newgridcolgx.ColumnEditName = colgx.ColumnEditName;
						newgridcolgx.CustomizationCaption = colgx.CustomizationCaption;
						newgridcolgx.DisplayFormat.FormatType = colgx.DisplayFormat.FormatType;
						newgridcolgx.DisplayFormat.FormatString = colgx.DisplayFormat.FormatString;
						newgridcolgx.FieldName = colgx.FieldName;
						// FilterInfo is assigned, not rebuilt, so the column filter that is active
						// in the table view also applies in the new view.
						newgridcolgx.FilterInfo = colgx.FilterInfo;
						newgridcolgx.FilterMode = colgx.FilterMode;
						newgridcolgx.Fixed = colgx.Fixed;
						newgridcolgx.GroupFormat.FormatString = colgx.GroupFormat.FormatString;
						newgridcolgx.GroupFormat.FormatType = colgx.GroupFormat.FormatType;
						newgridcolgx.Name = colgx.Name;
						newgridcolgx.OptionsColumn.AllowEdit = colgx.OptionsColumn.AllowEdit;
						newgridcolgx.OptionsColumn.AllowFocus = colgx.OptionsColumn.AllowFocus;
						newgridcolgx.OptionsColumn.AllowGroup = colgx.OptionsColumn.AllowGroup;
						newgridcolgx.OptionsColumn.AllowMerge = colgx.OptionsColumn.AllowMerge;
						newgridcolgx.OptionsColumn.AllowMove = colgx.OptionsColumn.AllowMove;
						newgridcolgx.OptionsColumn.AllowShowHide = colgx.OptionsColumn.AllowShowHide;
						newgridcolgx.OptionsColumn.AllowSort = colgx.OptionsColumn.AllowSort;
						newgridcolgx.OptionsFilter.AllowAutoFilter = colgx.OptionsFilter.AllowAutoFilter;
						newgridcolgx.OptionsFilter.AllowFilter = colgx.OptionsFilter.AllowFilter;
						newgridcolgx.OptionsFilter.AutoFilterCondition = colgx.OptionsFilter.AutoFilterCondition;
						newgridcolgx.OptionsFilter.FilterPopupMode = colgx.OptionsFilter.FilterPopupMode;
						newgridcolgx.ShowButtonMode = colgx.ShowButtonMode;
						newgridcolgx.ShowUnboundExpressionMenu = colgx.ShowUnboundExpressionMenu;
						newgridcolgx.SortMode = colgx.SortMode;
						newgridcolgx.SortOrder = colgx.SortOrder;
						newgridcolgx.Visible = colgx.Visible;
						newgridcolgx.VisibleIndex = colgx.VisibleIndex;
						newgridcolgx.Width = colgx.Width;
						NewCardViewType.Columns.Add(newgridcolgx);
					}

					NewCardViewType.EndInit();
				}
			} else {

				// vorhandenes CardView liefern
				for (int j = 0; j < grdX.ViewCollection.Count; j++) {
					if (grdX.ViewCollection[j].GetType().Name == "CardView") {
						NewCardViewType = (CardView)grdX.ViewCollection[j];
						break;
					}
				}
			}

			return NewCardViewType;
		}

		/// <summary>
		/// Liefert null oder das Card-View
		/// </summary>
		/// <param name="grdX">das Grid-Control</param>
		/// <returns>das CardView oder null</returns>
		public static CardView GetCardView(GridControl grdX) {
			BaseView gridV = GetViewType(grdX, "CardView");
			CardView view = null;
			if (gridV != null) {
				view = (CardView)gridV;
			}
			return view;
		}

		/// <summary>
		/// Ermittelt, ob das Grid ein Cardview hat
		/// </summary>
		/// <param name="grdX">das Grid-Control</param>
		/// <returns>true, wenn ein CardView gefunden wird</returns>
		public static bool HasCardView(GridControl grdX) {
			bool bHasGridX = false;
			for (int j = 0; j < grdX.ViewCollection.Count; j++) {
				if (grdX.ViewCollection[j].GetType().Name == "CardView") {
					bHasGridX = true;
					break;
				}
			}
			return bHasGridX;
		}


		#endregion

		#region LayoutViews

		public static LayoutView GenerateLayoutView(GridControl grdX) {
			// The default card is half the grid width and 50 pixels less than its height. Example:
			// a 800 x 600 grid gives cards of 400 x 550.
			return GenerateLayoutView(grdX, new System.Drawing.Size(grdX.Width / 2, grdX.Height - 50));
		}

		public static LayoutView GenerateLayoutView(GridControl grdX, System.Drawing.Size cardSize) {

			LayoutView NewLayoutViewType = null;

			// checken, ob bereits ein LayoutView vorhanden ist
			if (!HasLayoutView(grdX)) {

				// Suche einen (Adv)BandedGrid (da dadurch die LayoutView erst generiert werden kann)
				BandedGridView AdvGridX = null;
				for (int j = 0; j < grdX.ViewCollection.Count; j++) {
					if (grdX.ViewCollection[j].GetType().Name == "AdvBandedGridView" ||
						grdX.ViewCollection[j].GetType().Name == "SDAdvBandedGridView") {
						// A plain BandedGridView also qualifies as a source here, unlike in
						// GenerateCardView, which needs an advanced banded view.
						AdvGridX = (AdvBandedGridView)grdX.ViewCollection[j];
						break;
					} else if (grdX.ViewCollection[j].GetType().Name == "BandedGridView") {
						AdvGridX = (BandedGridView)grdX.ViewCollection[j];
						break;
					}
				}

				// wenn der Grid-Type vorhanden ist, weiter
				if (AdvGridX != null) {
 
					// LayoutView Generieren
					NewLayoutViewType = new LayoutView(grdX);
					NewLayoutViewType.BeginInit();
					LayoutViewCard layoutCardX = new LayoutViewCard();
					layoutCardX.BeginInit();

					// Card anpassen (der einzige Weg, die Kartengröße anzupassen)
					layoutCardX.CustomizationFormText = "TemplateCard";
					layoutCardX.ExpandButtonLocation = GroupElementLocation.AfterText;
					layoutCardX.Name = "layoutViewCard1";
					layoutCardX.OptionsItemText.TextToControlDistance = 5;
					layoutCardX.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
					layoutCardX.Size = cardSize;
					layoutCardX.Text = "TemplateCard";

					// AutoPopulateColumns is off, so only the columns copied below appear, each
					// with its own field in the template card.
					NewLayoutViewType.OptionsBehavior.AutoPopulateColumns = false;
					NewLayoutViewType.OptionsBehavior.Editable = AdvGridX.OptionsBehavior.Editable;
					NewLayoutViewType.OptionsBehavior.AllowDeleteRows = AdvGridX.OptionsBehavior.AllowDeleteRows;
					NewLayoutViewType.OptionsBehavior.AllowAddRows = AdvGridX.OptionsBehavior.AllowAddRows;
					NewLayoutViewType.OptionsBehavior.AllowExpandCollapse = true;
					NewLayoutViewType.OptionsBehavior.EditorShowMode = AdvGridX.OptionsBehavior.EditorShowMode;
					NewLayoutViewType.OptionsView.ShowCardCaption = true;
					NewLayoutViewType.OptionsView.ShowCardExpandButton = true;
					NewLayoutViewType.OptionsFilter.AllowFilterEditor = AdvGridX.OptionsFilter.AllowFilterEditor;
					NewLayoutViewType.OptionsFilter.AllowColumnMRUFilterList = AdvGridX.OptionsFilter.AllowColumnMRUFilterList;
					NewLayoutViewType.OptionsFilter.AllowMRUFilterList = AdvGridX.OptionsFilter.AllowMRUFilterList;
					NewLayoutViewType.ActiveFilterEnabled = AdvGridX.ActiveFilterEnabled;
					NewLayoutViewType.OptionsCarouselMode.StretchCardToViewHeight = true;
					NewLayoutViewType.OptionsCustomization.UseAdvancedRuntimeCustomization = true;
					NewLayoutViewType.OptionsCustomization.ShowSaveLoadLayoutButtons = false;
					NewLayoutViewType.OptionsFilter.UseNewCustomFilterDialog = true;
					NewLayoutViewType.OptionsView.ViewMode = LayoutViewMode.Column;

					NewLayoutViewType.Name = "layoutView1";
					NewLayoutViewType.CardCaptionFormat = "Datensatz {0}";
					NewLayoutViewType.CardHorzInterval = 5;
					NewLayoutViewType.CardVertInterval = 5;

					// Spalten und Layouts füllen
					foreach (BandedGridColumn colgx in AdvGridX.Columns) {
						LayoutViewColumn layoutcolgx = new LayoutViewColumn();
						layoutcolgx.Caption = colgx.Caption;
						layoutcolgx.ColumnEditName = colgx.ColumnEditName;
						layoutcolgx.CustomizationCaption = colgx.CustomizationCaption;
						layoutcolgx.DisplayFormat.FormatType = colgx.DisplayFormat.FormatType;
						layoutcolgx.DisplayFormat.FormatString = colgx.DisplayFormat.FormatString;
						layoutcolgx.FieldName = colgx.FieldName;
						layoutcolgx.FilterInfo = colgx.FilterInfo;
						layoutcolgx.FilterMode = colgx.FilterMode;
						layoutcolgx.Fixed = colgx.Fixed;
						layoutcolgx.GroupFormat.FormatString = colgx.GroupFormat.FormatString;
						layoutcolgx.GroupFormat.FormatType = colgx.GroupFormat.FormatType;
						// The prefix "Layout" keeps the column names distinct from those in the
						// banded view, which lives in the same grid. The field name below is
						// derived from this name.
						layoutcolgx.Name = "Layout" + colgx.Name; // <<<- Pflichtfeld
						layoutcolgx.OptionsColumn.AllowEdit = colgx.OptionsColumn.AllowEdit;
						layoutcolgx.OptionsColumn.AllowFocus = colgx.OptionsColumn.AllowFocus;
						layoutcolgx.OptionsColumn.AllowGroup = colgx.OptionsColumn.AllowGroup;
						layoutcolgx.OptionsColumn.AllowMerge = colgx.OptionsColumn.AllowMerge;
						layoutcolgx.OptionsColumn.AllowMove = colgx.OptionsColumn.AllowMove;
						layoutcolgx.OptionsColumn.AllowShowHide = colgx.OptionsColumn.AllowShowHide;
						layoutcolgx.OptionsColumn.AllowSort = colgx.OptionsColumn.AllowSort;
						layoutcolgx.OptionsFilter.AllowAutoFilter = colgx.OptionsFilter.AllowAutoFilter;
						layoutcolgx.OptionsFilter.AllowFilter = colgx.OptionsFilter.AllowFilter;
						layoutcolgx.OptionsFilter.AutoFilterCondition = colgx.OptionsFilter.AutoFilterCondition;
						layoutcolgx.OptionsFilter.FilterPopupMode = colgx.OptionsFilter.FilterPopupMode;
						layoutcolgx.ShowButtonMode = colgx.ShowButtonMode;
						layoutcolgx.ShowUnboundExpressionMenu = colgx.ShowUnboundExpressionMenu;
						layoutcolgx.SortMode = colgx.SortMode;
						layoutcolgx.SortOrder = colgx.SortOrder;
						layoutcolgx.Width = colgx.Width;
						LayoutViewField fieldgx = new LayoutViewField();
						fieldgx.BeginInit();
						fieldgx.Name = "layoutViewField_" + layoutcolgx.Name;
						fieldgx.TextToControlDistance = 5;
						fieldgx.CustomizationFormText = colgx.CustomizationCaption;
						fieldgx.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
						// Each field spans the card width minus 10 pixels and is 30 pixels high.
						// Example: a card 400 wide gives fields 390 x 30.
						fieldgx.Size = new System.Drawing.Size(cardSize.Width - 10, 30);
						fieldgx.EndInit();
						// The field must sit in the template card and be linked to its column.
						// Otherwise the column has no place in the card and is not shown.
						layoutCardX.Items.AddRange(new BaseLayoutItem[] { fieldgx });
						layoutcolgx.LayoutViewField = fieldgx;

						NewLayoutViewType.Columns.Add(layoutcolgx);
					}

					layoutCardX.EndInit();
					// The template card is assigned only after EndInit, so all fields are in place
					// when the view takes it over.
					NewLayoutViewType.TemplateCard = layoutCardX;

					NewLayoutViewType.EndInit();
				}
			} else {

				// vorhandenes LayoutView liefern
				for (int j = 0; j < grdX.ViewCollection.Count; j++) {
					if (grdX.ViewCollection[j].GetType().Name == "LayoutView") {
						NewLayoutViewType = (LayoutView)grdX.ViewCollection[j];
						break;
					}
				}
			}

			return NewLayoutViewType;
		}

		/// <summary>
		/// Liefert null oder das Layout-View
		/// </summary>
		/// <param name="grdX">das Grid-Control</param>
		/// <returns>das LayoutView oder null</returns>
		public static LayoutView GetLayoutView(GridControl grdX) {
			BaseView gridV = GetViewType(grdX, "LayoutView");
			LayoutView view = null;
			if (gridV != null) {
				view = (LayoutView)gridV;
			}
			return view;
		}

		/// <summary>
		/// Ermittelt, ob das Grid ein Layoutview hat
		/// </summary>
		/// <param name="grdX">das Grid-Control</param>
		/// <returns>true, wenn ein LayoutView gefunden wird</returns>
		public static bool HasLayoutView(GridControl grdX) {
			bool bHasGridX = false;
			for (int j = 0; j < grdX.ViewCollection.Count; j++) {
				if (grdX.ViewCollection[j].GetType().Name == "LayoutView") {
					bHasGridX = true;
					break;
				}
			}
			return bHasGridX;
		}
		#endregion

		#region Helper

		/// <summary>
		/// Liefert null oder das gewünschte Gridview
		/// </summary>
		/// <param name="grdX">das Grid-Control</param>
		/// <param name="viewType">der zu suchende Type</param>
		/// <returns></returns>
		public static BaseView GetViewType(GridControl grdX, string viewType) {
			BaseView view = null;
			for (int j = 0; j < grdX.ViewCollection.Count; j++) {
				// Matching is by exact type name, so a subclass with a different name (such as
				// SDAdvBandedGridView) is not found under its base name.
				if (grdX.ViewCollection[j].GetType().Name == viewType) {
					view = grdX.ViewCollection[j];
					break;
				}
			}
			return view;
		}

		#endregion

		#endregion

		#region Spaltenhandling

		/// <summary>
		/// Fügt eine Spalte zu einem bestehenden Grid hinzu (Parent ist bei den Advanced Bands zu setzen!!)
		/// </summary>
		/// <param name="ctlX">Das GridControl</param>
		/// <param name="col">Die neue GridColumn</param>
		public static void AddGridColumn(GridControl ctlX, GridColumn col) {

			switch (ctlX.DefaultView.GetType().Name) {
				case "AdvBandedGridView":
				case "SDAdvBandedGridView":

					// AdvBand-GridView
					AdvBandedGridView advX = (AdvBandedGridView)ctlX.DefaultView;
					advX.Columns.Add(col);
 
					// The same column object is added to every band in turn. Per the summary, the
					// parent band has to be set by the caller for advanced banded views.
					for (int i = 0; i < advX.Bands.Count; i++) {
						// The cast throws if a plain GridColumn is passed for a banded view.
						advX.Bands[i].Columns.Add((BandedGridColumn)col);
					}

					break;

				case "BandedGridView":
 
					// Band GridView
					BandedGridView bandX = (BandedGridView)ctlX.DefaultView;
					bandX.Columns.Add(col);
 
					for (int i = 0; i < bandX.Bands.Count; i++) {
						bandX.Bands[i].Columns.Add((BandedGridColumn)col);
					}

					break;
				
				case "GridView":
 
					// Grid-Gridview
					GridView gridX = (GridView)ctlX.DefaultView;
					gridX.Columns.Add(col);
 
					break;

				case "CardView":

					// CardView
					CardView cardX = (CardView)ctlX.DefaultView;
					cardX.Columns.Add(col);

					break;

				case "LayoutView":

					// LayoutView
					LayoutView layoutX = (LayoutView)ctlX.DefaultView;
					layoutX.Columns.Add(col);

					break;
			}
		}

		/// <summary>
		/// Fügt eine Spalte zu einem bestehenden Grid hinzu (Parent ist bei den Advanced Bands zu setzen!!)
		/// </summary>
		/// <param name="view">Grid-Gridview</param>
		/// <param name="col">Die neue GridColumn</param>
		public static void AddGridColumn(GridView view, BandedGridColumn col) {
			if (view != null) {
				view.Columns.Add(col);
			}
		}

		/// <summary>
		/// Fügt eine Spalte zu einem bestehenden Grid hinzu (Parent ist bei den Advanced Bands zu setzen!!)
		/// </summary>
		/// <param name="view">Grid-Gridview</param>
		/// <param name="band">Das Band in dem die GridColumn angezeigt werden soll</param>
		/// <param name="col">Die neue GridColumn</param>
		public static void AddGridColumn(GridView view, GridBand band, BandedGridColumn col) {
			if (view != null) {
				view.Columns.Add(col);
			}

			if (band != null) {
				band.Columns.Add(col);
			}
		}

		/// <summary>
		/// Fügt eine Spalte zu einem bestehenden Grid hinzu (Parent ist bei den Advanced Bands zu setzen!!)
		/// </summary>
		/// <param name="view">Grid-Gridview</param>
		/// <param name="col">Die neue GridColumn</param>
		public static void AddGridColumn(GridView view, GridColumn col) {
			if (view != null) {
				view.Columns.Add(col);
			}
		}

		/// <summary>
		/// Zeigt den Spaltengenerator
		/// </summary>
		/// <param name="grdX">das  zu bearbeitende Grid</param>
		public static void ShowUnboundColumnsDialog(GridControl grdX) {
			frmGridUnboundColumns xfrmX = new frmGridUnboundColumns(grdX);
			// The dialog uses the scaling mode from the global settings, so it scales like the
			// other forms.
			xfrmX.AutoScaleMode = (AutoScaleMode)GlobalSettings.WinFormsAutoScalingMode;
			xfrmX.ShowDialog();
		}

		/// <summary>
		/// Zeigt den Spaltengenerator
		/// </summary>
		/// <param name="grdX">das  zu bearbeitende Grid</param>
		public static void ShowUnboundColumnsDialog(PivotGridControl grdX) {
			frmGridUnboundColumns xfrmX = new frmGridUnboundColumns(grdX);
			xfrmX.AutoScaleMode = (AutoScaleMode)GlobalSettings.WinFormsAutoScalingMode;
			xfrmX.ShowDialog();
		}

		public static bool HasUnboundColumn(GridControl grd) {
			bool bhasUnboundColumns = false;

			// For an unknown view type, GetAllUnboundColumns returns an empty list, so this
			// returns false.
			if (GetAllUnboundColumns(grd).Count > 0) {
				bhasUnboundColumns = true;
			}

			return bhasUnboundColumns;
		}
		#endregion

		#region Spaltenverarbeitung und Hilfsfunktionen

		/// <summary>
		/// Fügt zum Grid eine unbound Spalte hinzu
		/// </summary>
		/// <param name="grd">das Gridcontrol</param>
		/// <returns>der Index der neuen Spalte</returns>
		public static int AddUnboundColumn(PivotGridControl grd) {
			return AddUnboundColumn(grd, "", UnboundColumnType.Decimal);
		}

		public static int AddUnboundColumn(PivotGridControl grd, string caption, UnboundColumnType colType) {
			int iCount = GetAllUnboundColumns(grd).Count;

			string sX = caption;
			if (string.IsNullOrEmpty(sX)) {
				sX = "berechnete Spalte";
			}

			PivotGridField gridcol = new PivotGridField();
			gridcol.UnboundType = colType;
			gridcol.UnboundExpression = "0";
			gridcol.Width = 50;
			gridcol.Name = "grdCol_Unbound_" + iCount.ToString();
			gridcol.FieldName = "Unbound" + iCount.ToString();
			gridcol.Caption = sX;
			gridcol.Options.AllowEdit = false;
			gridcol.Options.AllowSort = DefaultBoolean.True;
			gridcol.Options.ReadOnly = true;
			gridcol.Visible = true;
			gridcol.Tag = "New";
			// The field is placed in the column area, so it appears at once.
			gridcol.Area = PivotArea.ColumnArea;
			grd.Fields.Add(gridcol);

			// For pivot fields, the index in Fields is returned, not a visible position.
			return gridcol.Index;
		}

		/// <summary>
		/// Fügt zum Grid eine unbound Spalte hinzu
		/// die Funktionalität der einzelnen Spalten ist noch nicht identisch (BandedGrid),
		/// deswegen ist der Typ und das Column-Objekt wichtig
		/// </summary>
		/// <param name="grd">das Gridcontrol</param>
		/// <returns>der VisibleIndex der neuen Spalte</returns>
		public static int AddUnboundColumn(GridControl grd) {
			return AddUnboundColumn(grd, "", UnboundColumnType.Decimal);
		}

		public static int AddUnboundColumn(GridControl grd, string caption, UnboundColumnType colType) {
			// The count of existing unbound columns is the number suffix. Example: with two
			// unbound columns, the new one is "grdCol_Unbound_2" with field "Unbound2". After one
			// has been deleted, a suffix can repeat.
			int iCount = GetAllUnboundColumns(grd).Count;
			int iIndex = -1;
			GridColumn gridcol = null;
			BandedGridColumn bgridcol = null;

			string sX = caption;
			if(string.IsNullOrEmpty(sX)) {
				sX = "berechnete Spalte";
			}
 
			switch(grd.DefaultView.GetType().Name) {
				case "AdvBandedGridView":
				case "SDAdvBandedGridView":
 
					bgridcol = new BandedGridColumn();
					AdvBandedGridView advGridX = (AdvBandedGridView)grd.DefaultView;
					// Insert at Count appends the column at the end of the view's columns and of
					// each band.
					advGridX.Columns.Insert(advGridX.Columns.Count, bgridcol);

					for (int j = 0; j < advGridX.Bands.Count; j++) {
						advGridX.Bands[j].Columns.Insert(advGridX.Bands[j].Columns.Count, bgridcol);
					}

					break;
 
				case "BandedGridView":
 
					bgridcol = new BandedGridColumn();
					BandedGridView bandGridX = (BandedGridView)grd.DefaultView;
			  	bandGridX.Columns.Insert(bandGridX.Columns.Count, bgridcol);

					for (int i = 0; i < bandGridX.Bands.Count; i++) {
						bandGridX.Bands[i].Columns.Insert(bandGridX.Bands[i].Columns.Count, bgridcol);
					}

					break;
 
				case "GridView":

					// Normales GridView
					gridcol = new GridColumn();
					GridView gridX = (GridView)grd.DefaultView;
					gridX.Columns.Insert(gridX.Columns.Count, gridcol);

					break;

				case "CardView":

					// CardView
					gridcol = new GridColumn();
					CardView cardX = (CardView)grd.DefaultView;
					cardX.Columns.Insert(cardX.Columns.Count, gridcol);

					break;
 
				case "LayoutView":
 
					// LayoutView
					gridcol = new GridColumn();
					LayoutView layoutX = (LayoutView)grd.DefaultView;
					layoutX.Columns.Insert(layoutX.Columns.Count, gridcol);
 
					break;
			}

			if (gridcol != null) {
				gridcol.ShowUnboundExpressionMenu = true;
				gridcol.UnboundType = colType;
				// Expression "0" gives a valid constant value until the user edits it through the
				// expression menu enabled above.
				gridcol.UnboundExpression = "0";
				gridcol.Width = 50;
				gridcol.Name = "grdCol_Unbound_" + iCount.ToString();
				gridcol.FieldName = "Unbound" + iCount.ToString();
				gridcol.Caption = sX;
				gridcol.OptionsColumn.AllowEdit = false;
				gridcol.OptionsColumn.AllowGroup = DefaultBoolean.False;
				gridcol.OptionsColumn.AllowSort = DefaultBoolean.True;
				gridcol.OptionsColumn.ReadOnly = true;
				gridcol.Visible = true;
				gridcol.Tag = "New";
				// VisibleIndex is read after Visible = true, so it is the column's position among
				// the shown columns, not its index in Columns.
				iIndex = gridcol.VisibleIndex;
			}
			
			if (bgridcol != null) {
				bgridcol.ShowUnboundExpressionMenu = true;
				bgridcol.UnboundType = colType;
				bgridcol.UnboundExpression = "0";
				bgridcol.Width = 50;
				bgridcol.Name = "grdCol_Unbound_" + iCount.ToString();
				bgridcol.FieldName = "Unbound" + iCount.ToString();
				bgridcol.Caption = sX;
				bgridcol.OptionsColumn.AllowEdit = false;
				bgridcol.OptionsColumn.AllowGroup = DefaultBoolean.False;
				bgridcol.OptionsColumn.AllowSort = DefaultBoolean.True;
				bgridcol.OptionsColumn.ReadOnly = true;
				bgridcol.Visible = true;
				bgridcol.Tag = "New";
				iIndex = bgridcol.VisibleIndex;
			}

			// RefreshDataSource makes the grid evaluate the new unbound expression for all rows.
			grd.RefreshDataSource();
			return iIndex;
		}

		#region Column Builder

		/// <summary>
		/// Generiert ein BandedGridColumn aller wichtigen Infos
		/// </summary>
		/// <param name="fieldname">Feldname</param>
		/// <param name="caption">Bezeichnung</param>
		/// <param name="columnname">Name (Internal)</param>
		/// <param name="allowedit">Editieren erlaubt T/F</param>
		/// <param name="isreadonly">ReadOnly Wert</param>
		/// <param name="allowgroup">Gruppieren erlaubt T/F</param>
		/// <param name="allowsort">Sortieren erlaubt T/F</param>
		/// <param name="visible">Visible T/F</param>
		/// <param name="width">Breite der Spalte</param>
		/// <param name="fontname">Schriftart der Spalte</param>
		/// <returns>neue GridColumn</returns>
		public static BandedGridColumn GetBandedGridColumn(string caption, string fieldname, string fontname) {
			// The short overloads default to: not editable, read-only, no grouping, sortable,
			// visible, width 0 (which keeps the default width).
			return GetBandedGridColumn(fieldname, caption, "GridColumn" + fieldname, false, true, false, true, true, 0, fontname);
		}

		public static BandedGridColumn GetBandedGridColumn(string fieldname, string fontname) {
			return GetBandedGridColumn(fieldname, fieldname, "GridColumn" + fieldname, false, true, false, true, true, 0, fontname);
		}

		public static BandedGridColumn GetBandedGridColumn(string fieldname, int width, string fontname) {
			return GetBandedGridColumn(fieldname, fieldname, "GridColumn" + fieldname, false, true, false, true, true, width, fontname);
		}

		public static BandedGridColumn GetBandedGridColumn(string fieldname, int width) {
			return GetBandedGridColumn(fieldname, fieldname, "GridColumn" + fieldname, false, true, false, true, true, width, "");
		}

		public static BandedGridColumn GetBandedGridColumn(string fieldname, string caption, string columnname, string fontname) {
			return GetBandedGridColumn(fieldname, caption, columnname, false, true, false, true, true, 0, fontname);
		}

		public static BandedGridColumn GetBandedGridColumn(string fieldname, string caption, string columnname, int width, string fontname) {
			return GetBandedGridColumn(fieldname, caption, columnname, false, true, false, true, true, width, fontname);
		}

		public static BandedGridColumn GetBandedGridColumn(string fieldname, string caption, string columnname, int width) {
			return GetBandedGridColumn(fieldname, caption, columnname, false, true, false, true, true, width, "");
		}

		public static BandedGridColumn GetBandedGridColumn(string fieldname, string caption, int width, string fontname) {
			return GetBandedGridColumn(fieldname, caption, "GridColumn" + fieldname, false, true, false, true, true, width, fontname);
		}

		public static BandedGridColumn GetBandedGridColumn(string fieldname, string caption, int width) {
			return GetBandedGridColumn(fieldname, caption, "GridColumn" + fieldname, false, true, false, true, true, width, "");
		}

		//---------------------------------------------------------------------------
		public static BandedGridColumn GetBandedGridColumn(string fieldname, string caption, string columnname, bool allowgroup, int width, string fontname) {
			return GetBandedGridColumn(fieldname, caption, columnname, false, true, allowgroup, true, true, width, fontname);
		}

		public static BandedGridColumn GetBandedGridColumn(string fieldname, string caption, string columnname, bool allowgroup, bool allowsort, bool visible, int width, string fontname) {
			return GetBandedGridColumn(fieldname, caption, columnname, false, true, allowgroup, allowsort, visible, width, fontname);
		}

		public static BandedGridColumn GetBandedGridColumn(string fieldname, string caption, string columnname, bool allowgroup, bool allowsort, bool visible, int width) {
			return GetBandedGridColumn(fieldname, caption, columnname, false, true, allowgroup, allowsort, visible, width, "");
		}

		public static BandedGridColumn GetBandedGridColumn(string fieldname, string caption, bool allowgroup, bool allowsort, bool visible, int width, string fontname) {
			return GetBandedGridColumn(fieldname, caption, "GridColumn" + fieldname, false, true, allowgroup, allowsort, visible, width, fontname);
		}

		public static BandedGridColumn GetBandedGridColumn(string fieldname, string caption, bool allowgroup, bool allowsort, bool visible, int width) {
			return GetBandedGridColumn(fieldname, caption, "GridColumn" + fieldname, false, true, allowgroup, allowsort, visible, width, "");
		}

		public static BandedGridColumn GetBandedGridColumn(string fieldname, string caption, bool allowedit, bool isreadonly, bool allowgroup, bool allowsort, bool visible, int width) {
			return GetBandedGridColumn(fieldname, caption, "GridColumn" + fieldname, allowedit, isreadonly, allowgroup, allowsort, visible, width, "");
		}

		public static BandedGridColumn GetBandedGridColumn(string fieldname, string caption, string columnname, bool allowedit, bool isreadonly, bool allowgroup, bool allowsort, bool visible, int width, string fontname) {
			// The columnname argument is ignored in this overload, and the name is always
			// "GridColumn" + fieldname.
			return GetBandedGridColumn(fieldname, caption, "GridColumn" + fieldname, allowedit, isreadonly, allowgroup, allowsort, visible, width, fontname, false);
		}

		public static BandedGridColumn GetBandedGridColumn(string fieldname, string caption, string columnname, bool allowedit, bool isreadonly, bool allowgroup, bool allowsort, bool visible, int width, string fontname, bool advancedFilter) {
			return GetBandedGridColumn(fieldname, caption, columnname, allowedit, isreadonly, allowgroup, allowsort, visible, width, fontname, advancedFilter, -1);
		}

		public static BandedGridColumn GetBandedGridColumn(string fieldname, string caption, string columnname, bool allowedit, bool isreadonly, bool allowgroup, bool allowsort, bool visible, int width, string fontname, bool advancedFilter, int visibleIndex) {

			BandedGridColumn colgx = new BandedGridColumn();
			colgx.Caption = caption;
			colgx.FieldName = fieldname;
			colgx.Name = columnname;
			colgx.OptionsColumn.AllowEdit = allowedit;
			colgx.OptionsColumn.AllowGroup = !allowgroup ? DefaultBoolean.False : DefaultBoolean.True;
			colgx.OptionsColumn.AllowSort = !allowsort ? DefaultBoolean.False : DefaultBoolean.True;
			colgx.OptionsColumn.AllowMerge = DefaultBoolean.False;
			colgx.OptionsColumn.ReadOnly = isreadonly;
			colgx.OptionsColumn.ShowCaption = true;
			// AutoFilter uses Contains, so typing in the auto-filter row matches anywhere in the
			// value instead of only at the start.
			colgx.OptionsFilter.AutoFilterCondition = AutoFilterCondition.Contains;
			colgx.Visible = visible;

			// -1 means the visible position is left to the grid. Any other value fixes the
			// column's position.
			if (visibleIndex != -1) {
				colgx.VisibleIndex = visibleIndex;
			}

			if (advancedFilter) {
				colgx.OptionsFilter.FilterPopupMode = FilterPopupMode.CheckedList;
			}

			// Zero or a negative width keeps the column's default width.
			if (width > 0) {
				colgx.Width = width;
			}

			string fontX = fontname;
			if (string.IsNullOrEmpty(fontX)) {
				fontX = GlobalSettings.WinFormsDefaultFontName;
			}

			// The size always comes from GlobalSettings. Only the font name can be chosen per
			// column, and an empty name falls back to the default font.
			Font thisFontX = FontHelper.GetFontFromFont(colgx.AppearanceCell.Font, fontX,GlobalSettings.WinFormsDefaultFontSize);

			colgx.AppearanceCell.BeginUpdate();
			colgx.AppearanceCell.Font = thisFontX;
			// UseFont must be set, or the appearance font is ignored and the view's default font
			// is used.
			colgx.AppearanceCell.Options.UseFont = true;
			colgx.AppearanceCell.EndUpdate();
			colgx.AppearanceHeader.BeginUpdate();
			colgx.AppearanceHeader.Font = thisFontX;
			colgx.AppearanceHeader.Options.UseFont = true;
			colgx.AppearanceHeader.EndUpdate();
			return colgx;
		}
		#endregion

		#region Column Builder

		/// <summary>
		/// Liefert eine Spalte im Grid
		/// </summary>
		/// <param name="grd">das GridControl</param>
		/// <param name="fieldname">der Feldname der zu suchenden Spalte</param>
		/// <returns></returns>
		public static GridColumn GetGridColumn(GridControl grd, string fieldname) {
			GridColumn col = null;
			switch(grd.DefaultView.GetType().Name) {
				case "AdvBandedGridView":
				case "SDAdvBandedGridView":
					// The indexer looks up by field name and returns null when no column has it.
					col = ((AdvBandedGridView)grd.DefaultView as AdvBandedGridView).Columns[fieldname];
					break;
				case "BandedGridView":
					col = ((BandedGridView)grd.DefaultView as BandedGridView).Columns[fieldname];
					break;
				case "GridView":
					col = ((GridView)grd.DefaultView as GridView).Columns[fieldname];
					break;
				case "CardView":
					col = ((CardView)grd.DefaultView as CardView).Columns[fieldname];
					break;
				case "LayoutView":
					col = ((LayoutView)grd.DefaultView as LayoutView).Columns[fieldname];
					break;
			}
			return col;
		}


		/// <summary>
		/// Generiert ein GridColumn aller wichtigen Infos
		/// </summary>
		/// <param name="fieldname">Feldname</param>
		/// <param name="caption">Bezeichnung</param>
		/// <param name="columnname">Name (Internal)</param>
		/// <param name="allowedit">Editieren erlaubt T/F</param>
		/// <param name="isreadonly">ReadOnly Wert</param>
		/// <param name="allowgroup">Gruppieren erlaubt T/F</param>
		/// <param name="allowsort">Sortieren erlaubt T/F</param>
		/// <param name="visible">Visible T/F</param>
		/// <param name="width">Breite der Spalte</param>
		/// <param name="fontname">Schriftart der Spalte</param>
		/// <returns>neue GridColumn</returns>
		public static GridColumn GetGridColumn(string caption, string fieldname, string fontname) {
			return GetGridColumn(fieldname, caption, "GridColumn" + fieldname, false, true, false, true, true, 0, fontname);
		}
 
		public static GridColumn GetGridColumn(string fieldname, string fontname) {
			return GetGridColumn(fieldname, fieldname, "GridColumn" + fieldname, false, true, false, true, true, 0, fontname);
		}
 
		public static GridColumn GetGridColumn(string fieldname, int width, string fontname) {
			return GetGridColumn(fieldname, fieldname, "GridColumn" + fieldname, false, true, false, true, true, width, fontname);
		}
 
		public static GridColumn GetGridColumn(string fieldname, int width) {
			return GetGridColumn(fieldname, fieldname, "GridColumn" + fieldname, false, true, false, true, true, width, "");
		}
 
		public static GridColumn GetGridColumn(string fieldname, string caption, string columnname, string fontname) {
			return GetGridColumn(fieldname, caption, columnname, false, true, false, true, true, 0, fontname);
		}
 
		public static GridColumn GetGridColumn(string fieldname, string caption, string columnname, int width, string fontname) {
			return GetGridColumn(fieldname, caption, columnname, false, true, false, true, true, width, fontname);
		}
 
		public static GridColumn GetGridColumn(string fieldname, string caption, string columnname, int width) {
			return GetGridColumn(fieldname, caption, columnname, false, true, false, true, true, width, "");
		}
 
		public static GridColumn GetGridColumn(string fieldname, string caption, int width, string fontname) {
			return GetGridColumn(fieldname, caption, "GridColumn" + fieldname, false, true, false, true, true, width, fontname);
		}
 
		public static GridColumn GetGridColumn(string fieldname, string caption, int width) {
			return GetGridColumn(fieldname, caption, "GridColumn" + fieldname, false, true, false, true, true, width, "");
		}
 
		//---------------------------------------------------------------------------
		public static GridColumn GetGridColumn(string fieldname, string caption, string columnname, bool allowgroup, int width, string fontname) {
			return GetGridColumn(fieldname, caption, columnname, false, true, allowgroup, true, true, width, fontname);
		}
 
		public static GridColumn GetGridColumn(string fieldname, string caption, string columnname, bool allowgroup, bool allowsort, bool visible, int width, string fontname) {
			return GetGridColumn(fieldname, caption, columnname, false, true, allowgroup, allowsort, visible, width, fontname);
		}
 
		public static GridColumn GetGridColumn(string fieldname, string caption, string columnname, bool allowgroup, bool allowsort, bool visible, int width) {
			return GetGridColumn(fieldname, caption, columnname, false, true, allowgroup, allowsort, visible, width, "");
		}
 
		public static GridColumn GetGridColumn(string fieldname, string caption, bool allowgroup, bool allowsort, bool visible, int width, string fontname) {
			return GetGridColumn(fieldname, caption, "GridColumn" + fieldname, false, true, allowgroup, allowsort, visible, width, fontname);
		}
 
		public static GridColumn GetGridColumn(string fieldname, string caption, bool allowgroup, bool allowsort, bool visible, int width) {
			return GetGridColumn(fieldname, caption, "GridColumn" + fieldname, false, true, allowgroup, allowsort, visible, width, "");
		}
 
		public static GridColumn GetGridColumn(string fieldname, string caption, bool allowedit, bool isreadonly, bool allowgroup, bool allowsort, bool visible, int width) {
			return GetGridColumn(fieldname, caption, "GridColumn" + fieldname, allowedit, isreadonly, allowgroup, allowsort, visible, width, "");
		}
 
		public static GridColumn GetGridColumn(string fieldname, string caption, string columnname, bool allowedit, bool isreadonly, bool allowgroup, bool allowsort, bool visible, int width, string fontname) {
			// As with the banded builder, this overload passes "GridColumn" + fieldname and not
			// columnname.
			return GetGridColumn(fieldname, caption, "GridColumn" + fieldname, allowedit, isreadonly, allowgroup, allowsort, visible, width, fontname, false);
		}
 
		public static GridColumn GetGridColumn(string fieldname, string caption, string columnname, bool allowedit, bool isreadonly, bool allowgroup, bool allowsort, bool visible, int width, string fontname, bool advancedFilter) {
			return GetGridColumn(fieldname, caption, columnname, allowedit, isreadonly, allowgroup, allowsort, visible, width, fontname, advancedFilter, -1);
		}
 
		public static GridColumn GetGridColumn(string fieldname, string caption, string columnname, bool allowedit, bool isreadonly, bool allowgroup, bool allowsort, bool visible, int width, string fontname, bool advancedFilter, int visibleIndex) {
			GridColumn colgx = new GridColumn();
			colgx.Caption = caption;
			colgx.FieldName = fieldname;
			colgx.Name = columnname;
			colgx.OptionsColumn.AllowEdit = allowedit;
			colgx.OptionsColumn.AllowGroup = !allowgroup ? DefaultBoolean.False : DefaultBoolean.True;
			colgx.OptionsColumn.AllowSort = !allowsort ? DefaultBoolean.False : DefaultBoolean.True;
			colgx.OptionsColumn.AllowMerge = DefaultBoolean.False;
			colgx.OptionsColumn.ReadOnly = isreadonly;
			colgx.OptionsColumn.ShowCaption = true;
			colgx.OptionsFilter.AutoFilterCondition = AutoFilterCondition.Contains;
			colgx.Visible = visible;
 
			if (visibleIndex != -1) {
				colgx.VisibleIndex = visibleIndex;
			}
			
			if (advancedFilter) {
				colgx.OptionsFilter.FilterPopupMode = FilterPopupMode.CheckedList;
			}
 
			if (width > 0) {
				colgx.Width = width;
			}
 
			string fontX = fontname;
			if (string.IsNullOrEmpty(fontX)) {
				fontX = GlobalSettings.WinFormsDefaultFontName;
			}
 
			Font thisFontX = FontHelper.GetFontFromFont(colgx.AppearanceCell.Font, fontX, GlobalSettings.WinFormsDefaultFontSize);
 
			colgx.AppearanceCell.BeginUpdate();
			colgx.AppearanceCell.Font = thisFontX;
			colgx.AppearanceCell.Options.UseFont = true;
			colgx.AppearanceCell.EndUpdate();
			colgx.AppearanceHeader.BeginUpdate();
			colgx.AppearanceHeader.Font = thisFontX;
			colgx.AppearanceHeader.Options.UseFont = true;
			colgx.AppearanceHeader.EndUpdate();
			return colgx;
		}
		#endregion

		/// <summary>
		/// Schaltet die wichtigsten Rechte einer Spalte
		/// </summary>
		/// <remarks>Spezialrechte bleiben unberührt</remarks>
		/// <param name="colX">die zu verändernde Spalte</param>
		/// <param name="allowedit">Editieren erlaubt T/F</param>
		/// <param name="isreadonly">ReadOnly Wert</param>
		/// <param name="allowgroup">Gruppieren erlaubt T/F</param>
		/// <param name="allowsort">Sortieren erlaubt T/F</param>
		/// <param name="allowfilter">Filtern erlaubt T/F</param>
		/// <param name="allowmerge">Merge erlaubt T/F</param>
		/// <param name="visible">Anzeigen T/F</param>
		public static void SetGridColumnProperties(GridColumn colX, bool allowedit, bool isreadonly, bool allowgroup, bool allowsort, bool allowfilter, bool allowmerge, bool visible) {
			colX.OptionsColumn.AllowEdit = allowedit;
			// Group, sort and merge are DefaultBoolean, so true and false map to explicit True and
			// False. The Default state, which inherits from the view, is never set here.
			colX.OptionsColumn.AllowGroup = !allowgroup ? DefaultBoolean.False : DefaultBoolean.True;
			colX.OptionsColumn.AllowSort = !allowsort ? DefaultBoolean.False : DefaultBoolean.True;
			colX.OptionsColumn.AllowMerge = !allowmerge ? DefaultBoolean.False : DefaultBoolean.True;
			colX.OptionsFilter.AllowFilter = allowfilter;
			colX.OptionsColumn.ReadOnly = isreadonly;
			colX.Visible = visible;
		}

		/// <summary>
		/// Schaltet die wichtigsten Rechte einer Spalte
		/// </summary>
		/// <remarks>Spezialrechte bleiben unberührt</remarks>
		/// <param name="colX">die zu verändernde Spalte</param>
		/// <param name="allowedit">Editieren erlaubt T/F</param>
		/// <param name="isreadonly">ReadOnly Wert</param>
		/// <param name="allowgroup">Gruppieren erlaubt T/F</param>
		/// <param name="allowsort">Sortieren erlaubt T/F</param>
		/// <param name="allowfilter">Filtern erlaubt T/F</param>
		/// <param name="allowmerge">Merge erlaubt T/F</param>
		/// <param name="visible">Anzeigen T/F</param>
		/// <param name="showCustomization">in Spaltenauswahl anzeigen T/F</param>
		public static void SetGridColumnProperties(GridColumn colX, bool allowedit, bool isreadonly, bool allowgroup, bool allowsort,
				bool allowfilter, bool allowmerge, bool visible, bool showCustomization) {

			colX.OptionsColumn.AllowEdit = allowedit;
			colX.OptionsColumn.AllowGroup = !allowgroup ? DefaultBoolean.False : DefaultBoolean.True;
			colX.OptionsColumn.AllowSort = !allowsort ? DefaultBoolean.False : DefaultBoolean.True;
			colX.OptionsColumn.AllowMerge = !allowmerge ? DefaultBoolean.False : DefaultBoolean.True;
			colX.OptionsFilter.AllowFilter = allowfilter;
			colX.OptionsColumn.ReadOnly = isreadonly;
			colX.Visible = visible;
			colX.OptionsColumn.ShowInCustomizationForm = showCustomization;
		}

		/// <summary>
		/// Schaltet die wichtigsten Rechte einer Spalte
		/// </summary>
		/// <remarks>Spezialrechte bleiben unberührt</remarks>
		/// <param name="colX">die zu verändernde Spalte</param>
		/// <param name="allowedit">Editieren erlaubt T/F</param>
		/// <param name="isreadonly">ReadOnly Wert</param>
		/// <param name="allowgroup">Gruppieren erlaubt T/F</param>
		/// <param name="visible">Anzeigen T/F</param>
		public static void SetGridColumnProperties(GridColumn colX, bool allowedit, bool isreadonly, bool allowgroup, bool visible) {
			colX.OptionsColumn.AllowEdit = allowedit;
			colX.OptionsColumn.AllowGroup = !allowgroup ? DefaultBoolean.False : DefaultBoolean.True;
			colX.OptionsColumn.ReadOnly = isreadonly;
			colX.Visible = visible;
		}

		/// <summary>
		/// Schaltet die wichtigsten Rechte einer Spalte
		/// </summary>
		/// <remarks>Spezialrechte bleiben unberührt</remarks>
		/// <param name="colX">die zu verändernde Spalte</param>
		/// <param name="allowedit">Editieren erlaubt T/F</param>
		/// <param name="isreadonly">ReadOnly Wert</param>
		/// <param name="visible">Anzeigen T/F</param>
		public static void SetGridColumnProperties(GridColumn colX, bool allowedit, bool isreadonly, bool visible) {
			colX.OptionsColumn.AllowEdit = allowedit;
			colX.OptionsColumn.ReadOnly = isreadonly;
			colX.Visible = visible;
		}

		/// <summary>
		/// Schaltet die wichtigsten Rechte einer Spalte
		/// </summary>
		/// <remarks>Spezialrechte bleiben unberührt</remarks>
		/// <param name="colX">die zu verändernde Spalte</param>
		/// <param name="allowedit">Editieren erlaubt T/F</param>
		/// <param name="isreadonly">ReadOnly Wert</param>
		public static void SetGridColumnProperties(GridColumn colX, bool allowedit, bool isreadonly) {
			colX.OptionsColumn.AllowEdit = allowedit;
			colX.OptionsColumn.ReadOnly = isreadonly;
		}

		#endregion

		#region StyleFormatConditions

		/// <summary>
		/// Erzeugt ein StyleFormatConditionenCollection zurück
		/// </summary>
		/// <param name="ctlX">GridControl</param>
		/// <returns>StyleFormatConditionenCollection</returns>
		public static StyleFormatConditionCollection GetStyleFormatConditions(GridControl ctlX) {
			return GetStyleFormatConditions(ctlX.DefaultView);
		}

		/// <summary>
		/// Erzeugt ein StyleFormatConditionenCollection zurück
		/// </summary>
		/// <param name="ctlX">GridViews</param>
		/// <returns>StyleFormatConditionenCollection</returns>
		public static StyleFormatConditionCollection GetStyleFormatConditions(BaseView ctlX) {
			return ctlX.FormatConditions;
		}

		/// <summary>
		/// Liefert die FormatConditions eines PivotGrids zurück
		/// </summary>
		/// <param name="ctlX">PivotGridControl</param>
		/// <returns>PivotGridFormatConditionCollection</returns>
		public static PivotGridFormatConditionCollection GetStyleFormatConditions(PivotGridControl ctlX) {
			return ctlX.FormatConditions;
		}

		/// <summary>
		/// Erzeugt ein StyleFormatConditionen zurück
		/// </summary>
		/// <param name="rowforecolor">Vordergrundfarbe für die ganze Zeile</param>
		/// <returns>StyleFormatConditionen f. ganze Zeile</returns>
		public static StyleFormatCondition GetStyleFormatCondition(System.Drawing.Color rowforecolor) {
			return GetStyleFormatCondition(rowforecolor, System.Drawing.Color.Empty);
		}

		/// <summary>
		/// Erzeugt ein StyleFormatConditionen zurück
		/// </summary>
		/// <param name="rowforecolor">Vordergrundfarbe für eine ganze Zeile</param>
		/// <param name="rowbackColor">Hintergrundfarbe für eine ganze Zeile</param>
		/// <returns>StyleFormatConditionen für eine ganze Zeile</returns>
		public static StyleFormatCondition GetStyleFormatCondition(System.Drawing.Color rowforecolor, System.Drawing.Color rowbackColor) {
			StyleFormatCondition ft = new StyleFormatCondition();
			// A fresh GUID in Tag gives each condition an identity that does not depend on its
			// position in the collection.
			ft.Tag = GuidHelper.NewGuid().ToString();
			// Color.Empty means "not set", and that part of the appearance is left unused.
			if (rowforecolor != System.Drawing.Color.Empty) {
				ft.Appearance.ForeColor = rowforecolor;
				ft.Appearance.Options.UseForeColor = true;
				// ApplyToRow colours the whole row, not only the cell of the condition column.
				ft.ApplyToRow = true;
			}
 
			if (rowbackColor != System.Drawing.Color.Empty) {
				ft.Appearance.BackColor = rowbackColor;
				ft.Appearance.Options.UseBackColor = true;
				ft.ApplyToRow = true;
			}
 
			// HighPriority lets the condition's colours win over odd/even row and focus
			// appearances.
			ft.Appearance.Options.HighPriority = true;
			return ft;
		}

		/// <summary>
		/// Erzeugt ein StyleFormatConditionen zurück
		/// </summary>
		/// <param name="rowforecolor">Vordergrundfarbe für die ganze Zeile</param>
		/// <returns>StyleFormatConditionen f. ganze Zeile</returns>
		public static PivotGridStyleFormatCondition GetPivotStyleFormatCondition(System.Drawing.Color rowforecolor) {
			return GetPivotStyleFormatCondition(rowforecolor, System.Drawing.Color.Empty);
		}

		/// <summary>
		/// Erzeugt ein StyleFormatConditionen zurück
		/// </summary>
		/// <param name="rowforecolor">Vordergrundfarbe für eine ganze Zeile</param>
		/// <param name="rowbackColor">Hintergrundfarbe für eine ganze Zeile</param>
		/// <returns>StyleFormatConditionen für eine ganze Zeile</returns>
		public static PivotGridStyleFormatCondition GetPivotStyleFormatCondition(System.Drawing.Color rowforecolor, System.Drawing.Color rowbackColor) {
			PivotGridStyleFormatCondition ft = new PivotGridStyleFormatCondition();
			ft.Tag = GuidHelper.NewGuid().ToString();
			if (rowforecolor != System.Drawing.Color.Empty) {
				ft.Appearance.ForeColor = rowforecolor;
				ft.Appearance.Options.UseForeColor = true;
			}

			if (rowbackColor != System.Drawing.Color.Empty) {
				ft.Appearance.BackColor = rowbackColor;
				ft.Appearance.Options.UseBackColor = true;
			}

			ft.Appearance.Options.HighPriority = true;
			return ft;
		}

		/// <summary>
		/// Erzeugt eine Liste von StyleFormatConditionDisplayItems
		/// </summary>
		/// <remarks>Mit Hilfe dieser DataTable lassen sich ComboxBoxes (z.B. der rechten GridView) mit
		/// den vorhandenen StyleFormatConditions füllen</remarks>
		/// <returns>DataTable mit Enum-Daten und Übersetzungen</returns>
		public static DataTable FormatConditionEnumTable() {
			// The translation column is filled from the enum name in "Description". Names without
			// a case keep a null translation.
			DataTable dt = SDTableHelper.EnumToDataTable(typeof(FormatConditionEnum));
			dt.Columns.Add(new DataColumn("Translation", Type.GetType("System.String")));

			// RowHandling
			for (int i = 0; i < dt.Rows.Count; i++) {
				switch (DataHandler.CString(dt.Rows[i]["Description"])) {
					case ("None"):
						dt.Rows[i]["Translation"] = "Keine";
						break;
					case ("Equal"):
						dt.Rows[i]["Translation"] = "Gleich";
						break;
					case ("NotEqual"):
						dt.Rows[i]["Translation"] = "Ungleich";
						break;
					case ("Between"):
						dt.Rows[i]["Translation"] = "Zwischen";
						break;
					case ("NotBetween"):
						dt.Rows[i]["Translation"] = "Nicht Zwischen";
						break;
					case ("Less"):
						dt.Rows[i]["Translation"] = "Kleiner als";
						break;
					case ("Greater"):
						dt.Rows[i]["Translation"] = "Größer als";
						break;
					case ("GreaterOrEqual"):
						dt.Rows[i]["Translation"] = "Größer oder gleich wie";
						break;
					case ("LessOrEqual"):
						dt.Rows[i]["Translation"] = "Kleiner oder gleich wie";
						break;
					case ("Expression"):
						dt.Rows[i]["Translation"] = "Ausdruck";
						break;
				}
			}
			return dt;
		}

		/// <summary>
		/// Zeigt den Style-Format-Generator
		/// </summary>
		/// <param name="grdX">das zu bearbeitende Grid</param>
		public static void ShowStyleFormatDialog(GridControl grdX) {
			frmGridStyleFormatCondition xfrmX = new frmGridStyleFormatCondition(grdX);
			xfrmX.AutoScaleMode = (AutoScaleMode)GlobalSettings.WinFormsAutoScalingMode;
			xfrmX.ShowDialog();
		}

		/// <summary>
		/// Zeigt den Style-Format-Generator
		/// </summary>
		/// <param name="grdX">das zu bearbeitende Grid</param>
		public static void ShowStyleFormatDialog(PivotGridControl grdX) {
			frmGridStyleFormatCondition xfrmX = new frmGridStyleFormatCondition(grdX);
			xfrmX.AutoScaleMode = (AutoScaleMode)GlobalSettings.WinFormsAutoScalingMode;
			xfrmX.ShowDialog();
		}

		/// <summary>
		/// Sucht eine Spalte anhand des Feldnamens
		/// </summary>
		/// <param name="pvtX">das gewünschte PivotGrid</param>
		/// <param name="fieldName">der Feldname</param>
		/// <returns>die Spalte oder null</returns>
		public static PivotGridField GetFieldByFieldName(PivotGridControl pvtX, string fieldName) {
			PivotGridField fld = null;
			for (int i = 0; i < pvtX.Fields.Count; i++) {
				if (pvtX.Fields[i].FieldName == fieldName) {
					fld = pvtX.Fields[i];
					break;
				}
			}
			return fld;
		}

		#endregion

		#region neu / Zugriff durch Eigenentwickler

		#region Filter

		/// <summary>Erstellt eine DataTable mit den noch aktiven filter Daten
		/// <remarks>Wird gefiltert, existiert in der 'GridControl.DataSource' nur eigentlich ein DataView.
		/// Eigentlich werden in einem DataView nur dessen Daten signalisiert</remarks>.
		/// </summary>
		/// <param name="grid">Das GridControl</param>
		/// <returns>Die neue filterDataTable</returns>
		public static DataTable FilterDataSource(GridControl grid) {

			// Stays null when the DataSource is not a DataTable, for example when the grid is
			// bound to a DataView or a list.
			DataTable dt = null;
 
			if (grid.DataSource is DataTable) {
 
				// Fehler abfangen
				try {

					// Grid-Typ
					switch (grid.DefaultView.GetType().Name) {
 
						case "AdvBandedGridView":
						case "SDAdvBandedGridView":

							// AdvBand-GridView
							AdvBandedGridView advBandGridX  = (AdvBandedGridView)grid.DefaultView;
 
							// A filter counts as active when it has column filters or a non-empty
							// expression. Without one, a full Copy of the source table (data
							// included) is returned.
							if (advBandGridX.ActiveFilter.Count > 0 || !string.IsNullOrEmpty(advBandGridX.ActiveFilter.Expression)) {
 
								// A filter expression that contains "IsOutlook" is not passed to
								// the table select. Instead, the rows the view currently shows are
								// copied, using DataRowCount and GetDataRow on the visible data
								// rows.
								if (advBandGridX.ActiveFilter.Expression.Contains("IsOutlook")) {
									// Clone der GridDataTable + alle Zeilenelemente behandeln!
									dt = ((DataTable)grid.DataSource).Clone();
									for (int i = 0; i < advBandGridX.DataRowCount; i++) {
										DataRow dr = dt.NewRow();
										dr.ItemArray = advBandGridX.GetDataRow(i).ItemArray;
										dt.Rows.Add(dr);
									}
								} else {
									// The view's filter expression is handed to
									// SDTableHelper.Select as written. If that throws, the catch
									// below falls back to copying the rows the view displays.
									dt = SDTableHelper.Select((DataTable)grid.DataSource, advBandGridX.ActiveFilter.Expression);
								}
							} else {
								dt = ((DataTable)grid.DataSource).Copy();
							}
 
							break;
 
						case "BandedGridView":

							// Band-GridView
							BandedGridView bandGridX  = (BandedGridView)grid.DefaultView;
 
							if (bandGridX.ActiveFilter.Count > 0 || !string.IsNullOrEmpty(bandGridX.ActiveFilter.Expression)) {
 
								if (bandGridX.ActiveFilter.Expression.Contains("IsOutlook")) {
									// Clone der GridDataTable + alle Zeilenelemente behandeln!
									dt = ((DataTable)grid.DataSource).Clone();
									for (int i = 0; i < bandGridX.DataRowCount; i++) {
										DataRow dr = dt.NewRow();
										dr.ItemArray = bandGridX.GetDataRow(i).ItemArray;
										dt.Rows.Add(dr);
									}
								} else {
									dt = SDTableHelper.Select((DataTable)grid.DataSource, bandGridX.ActiveFilter.Expression);
								}
							} else {
								dt = ((DataTable)grid.DataSource).Copy();
							}
 
							break;
						
						case "GridView":
 
							// Normales GridView
							GridView grdX = (GridView)grid.DefaultView;
 
							if (grdX.ActiveFilter.Count > 0 || !string.IsNullOrEmpty(grdX.ActiveFilter.Expression)) {
 
								if (grdX.ActiveFilter.Expression.Contains("IsOutlook")) {
									// Clone der GridDataTable + alle Zeilenelemente behandeln!
									dt = ((DataTable)grid.DataSource).Clone();
									for (int i = 0; i < grdX.DataRowCount; i++) {
										DataRow dr = dt.NewRow();
										dr.ItemArray = grdX.GetDataRow(i).ItemArray;
										dt.Rows.Add(dr);
									}
								} else {
									dt = SDTableHelper.Select((DataTable)grid.DataSource, grdX.ActiveFilter.Expression);
								}
							} else {
								dt = ((DataTable)grid.DataSource).Copy();
							}
 
							break;

						case "CardView":

							// CardView
							CardView cardX = (CardView)grid.DefaultView;
 
							if (cardX.ActiveFilter.Count > 0 || !string.IsNullOrEmpty(cardX.ActiveFilter.Expression)) {
 
								if (cardX.ActiveFilter.Expression.Contains("IsOutlook")) {
									// Clone der GridDataTable + alle Zeilenelemente behandeln!
									dt = ((DataTable)grid.DataSource).Clone();
									for (int i = 0; i < cardX.DataRowCount; i++) {
										DataRow dr = dt.NewRow();
										dr.ItemArray = cardX.GetDataRow(i).ItemArray;
										dt.Rows.Add(dr);
									}
								} else {
									dt = SDTableHelper.Select((DataTable)grid.DataSource, cardX.ActiveFilter.Expression);
								}
							} else {
								dt = ((DataTable)grid.DataSource).Copy();
							}

							break;

						case "LayoutView":

							// LayoutView
							LayoutView layoutX = (LayoutView)grid.DefaultView;

							if (layoutX.ActiveFilter.Count > 0 || !string.IsNullOrEmpty(layoutX.ActiveFilter.Expression)) {

								if (layoutX.ActiveFilter.Expression.Contains("IsOutlook")) {
									// Clone der GridDataTable + alle Zeilenelemente behandeln!
									dt = ((DataTable)grid.DataSource).Clone();
									for (int i = 0; i < layoutX.DataRowCount; i++) {
										DataRow dr = dt.NewRow();
										dr.ItemArray = layoutX.GetDataRow(i).ItemArray;
										dt.Rows.Add(dr);
									}
								} else {
									dt = SDTableHelper.Select((DataTable)grid.DataSource, layoutX.ActiveFilter.Expression);
								}
							} else {
								dt = ((DataTable)grid.DataSource).Copy();
							}

							break;
					}
 
				} catch {
 
					// Fallback path. Clone copies only the schema, and rows are then taken from
					// the view's filtered data rows in display order.
					dt = ((DataTable)grid.DataSource).Clone();
 
					switch (grid.DefaultView.GetType().Name) {
 
						case "AdvBandedGridView":
						case "SDAdvBandedGridView":


							// AdvBand-GridView
							AdvBandedGridView advBandGridX  = (AdvBandedGridView)grid.DefaultView;
 
							for (int j = 0; j < advBandGridX.DataRowCount; j++) {

								DataRow dr = dt.NewRow();
								dr.ItemArray = advBandGridX.GetDataRow(j).ItemArray;
								dt.Rows.Add(dr);
							}
	
							break;
						case "BandedGridView":

							// Band-GridView
							BandedGridView bandGridX  = (BandedGridView)grid.DefaultView;

							for (int j = 0; j < bandGridX.DataRowCount; j++) {

								DataRow dr = dt.NewRow();
								dr.ItemArray = bandGridX.GetDataRow(j).ItemArray;
								dt.Rows.Add(dr);
							}

							break;
						
						case "GridView":
 
							// Normales GridView
							GridView grdX = (GridView)grid.DefaultView;
							
							for (int j = 0; j < grdX.DataRowCount; j++) {

								DataRow dr = dt.NewRow();
								dr.ItemArray = grdX.GetDataRow(j).ItemArray;
								dt.Rows.Add(dr);
							}
	
							break;

						case "CardView":

							// Normales CardView
							CardView cardX = (CardView)grid.DefaultView;

							for (int j = 0; j < cardX.DataRowCount; j++) {

								DataRow dr = dt.NewRow();
								dr.ItemArray = cardX.GetDataRow(j).ItemArray;
								dt.Rows.Add(dr);
							}

							break;

						case "LayoutView":

							// LayoutView
							LayoutView layoutX = (LayoutView)grid.DefaultView;

							for (int j = 0; j < layoutX.DataRowCount; j++) {

								DataRow dr = dt.NewRow();
								dr.ItemArray = layoutX.GetDataRow(j).ItemArray;
								dt.Rows.Add(dr);
							}

							break;
					}
				}
			}
 
			return dt;
		}
 
		#endregion

		#region Rows

		/// <summary>
		/// Such die Index-Nummer mit angegebenen Parameter
		/// </summary>
		/// <param name="grd">GridControl</param>
		/// <param name="col">Spaltenname</param>
		/// <param name="val">Suchbegriff</param>
		/// <returns>Index-Nummer</returns>
		public static int SearchRow(GridControl grd, string col, object val) {

			int iIndex = -1;

			switch (grd.DefaultView.GetType().Name) {
				case "AdvBandedGridView":
				case "SDAdvBandedGridView":
					// AdvandBandedGrid
					BandedGridColumn advcoly = ((AdvBandedGridView)grd.DefaultView as AdvBandedGridView).Columns[col];
					if (advcoly != null) {
						// The column name is turned into its absolute index and then searched by
						// index. An unknown name becomes -1.
						iIndex = advcoly.AbsoluteIndex;
					}
					break;
				case "BandedGridView":
					// BandedGrid
					BandedGridColumn bandcoly = ((BandedGridView)grd.DefaultView as BandedGridView).Columns[col];
					if (bandcoly != null) {
						iIndex = bandcoly.AbsoluteIndex;
					}
					break;
				case "GridView":
					// Normales GridView
					GridColumn coly = ((GridView)grd.DefaultView as GridView).Columns[col];
					if (coly != null) {
						iIndex = coly.AbsoluteIndex;
					}
					break;
				case "CardView":
					// CardView
					GridColumn cardcoly = ((CardView)grd.DefaultView as CardView).Columns[col];
					if (cardcoly != null) {
						iIndex = cardcoly.AbsoluteIndex;
					}
					break;
				case "LayoutView":
					// LayoutView
					GridColumn lytcoly = ((LayoutView)grd.DefaultView as LayoutView).Columns[col];
					if (lytcoly != null) {
						iIndex = lytcoly.AbsoluteIndex;
					}
					break;
			}

			return SearchRow(grd, iIndex, val);
		}

		/// <summary>
		/// Such die Index-Nummer mit angegebenen Parameter
		/// </summary>
		/// <param name="grd">GridControl</param>
		/// <param name="col">Spalten-Index</param>
		/// <param name="val">Suchbegriff</param>
		/// <returns>Index-Nummer</returns>
		public static int SearchRow(GridControl grd, int col, object val) {

			int iIndex = -1;

			try {
				// A null search value always gives -1.
				if (val != null) {
					switch (grd.DefaultView.GetType().Name) {
						case "AdvBandedGridView":
						case "SDAdvBandedGridView":
							// AdvandBandedGrid
							AdvBandedGridView dgridX = (grd.DefaultView as AdvBandedGridView);
							BandedGridColumn coly = null;
							// A column index equal to Count passes this check. The indexer then
							// throws, and the empty catch returns -1.
							if(col <= dgridX.Columns.Count) {
								coly = dgridX.Columns[col];
							}
			
							if (coly != null) {
								// LocateByValue searches from row handle 0 and returns a row
								// handle, or a negative value when the value is not found.
								iIndex = dgridX.LocateByValue(0, coly, val);
							}
							break;
						case "BandedGridView":
							// BandedGrid
							BandedGridView bagridX = (grd.DefaultView as BandedGridView);
							BandedGridColumn bandy = null;
							if (col <= bagridX.Columns.Count) {
								bandy = bagridX.Columns[col];
							}
			
							if (bandy != null) {
								iIndex = bagridX.LocateByValue(0, bandy, val);
							}
							break;
						case "GridView":
							// Normales GridView
							GridView gridX = (grd.DefaultView as GridView);
							GridColumn ygx = null;
							if(col <= gridX.Columns.Count) {
								ygx = gridX.Columns[col];
							}
							if (ygx != null) {
								iIndex = gridX.LocateByValue(0, ygx, val);
							}
							break;
						case "CardView":
							// Normales CardView
							CardView cardX = (grd.DefaultView as CardView);
							GridColumn ycardX = null;
							if (col <= cardX.Columns.Count) {
								ycardX = cardX.Columns[col];
							}
							if (ycardX != null) {
								iIndex = cardX.LocateByValue(0, ycardX, val);
							}
							break;
						case "LayoutView":
							// Normales LayoutView
							LayoutView lytX = (grd.DefaultView as LayoutView);
							GridColumn ylytX = null;
							if (col <= lytX.Columns.Count) {
								ylytX = lytX.Columns[col];
							}
							if (ylytX != null) {
								iIndex = lytX.LocateByValue(0, ylytX, val);
							}
 
							break;
					}
				}
			} catch { }

			return iIndex;
		}

		/// <summary>
		/// Selektiert eine Zeile im angegebenen Grid
		/// </summary>
		/// <param name="dgrd">das Grid-Control</param>
		/// <param name="row">der Zeilenindex</param>
		public static void SelectRow(GridControl dgrd, int row) {
			try {
				// A negative handle (not found, or a group row) is ignored, so the focus stays
				// where it was.
				if (row >= 0) {
					switch (dgrd.DefaultView.GetType().Name) {
						case "AdvBandedGridView":
						case "SDAdvBandedGridView":
							// AdvandBandedGrid
							((AdvBandedGridView)dgrd.DefaultView).FocusedRowHandle = row;
							break;
						case "BandedGridView":
							// BandedGrid
							((BandedGridView)dgrd.DefaultView).FocusedRowHandle = row;
							break;
						case "GridView":
							// Normales GridView
							((GridView)dgrd.DefaultView).FocusedRowHandle = row;
							break;
						case "CardView":
							// CardView
							((CardView)dgrd.DefaultView).FocusedRowHandle = row;
							break;
						case "LayoutView":
							// LayoutView
							((LayoutView)dgrd.DefaultView).FocusedRowHandle = row;
							break;
					}
				}
			} catch { }
		}

		#endregion

		#region Suche

		/// <summary>
		/// Öffnet im angegebenen Grid ein Suchfeld
		/// </summary>
		/// <param name="grd">das Grid-Control</param>
		public static void FilterSearch(GridControl grd) {
			FilterSearch(grd, "");
		}

		/// <summary>
		/// Öffnet im angegebenen Grid ein Suchfeld
		/// </summary>
		/// <param name="grd">das Grid-Control</param>
		/// <param name="sFilterValue">der zu suchende String</param>
		public static void FilterSearch(GridControl grd, string sFilterValue) {

			// keine Vorgabe, dann nachfragen!
			if (string.IsNullOrEmpty(sFilterValue)) {
				// The grid's Location is relative to its parent, yet it is converted with the
				// grid's own PointToScreen. The result therefore depends on where the grid sits
				// inside its parent.
				System.Drawing.Point pointPos = grd.PointToScreen(grd.Location);
				System.Drawing.Size formSize = new System.Drawing.Size(240, 110);
				// Centres the 240 x 110 input box over the grid. Example: grid at screen (100,
				// 200) with size 640 x 310 gives the box position (300, 300).
				System.Drawing.Point pos = new System.Drawing.Point(pointPos.X + (grd.Width - formSize.Width) / 2, pointPos.Y + (grd.Height - formSize.Height) / 2);
				InputBoxResult answer = frmInputBox.Show("Suchbegriff:", "Grid durchsuchen...", "", null, pos.X, pos.Y);

				if(answer.OK)
					sFilterValue = answer.Text;
			}

			// Card and layout views are not handled, and nothing happens when the user cancels or
			// enters an empty text.
			if (!string.IsNullOrEmpty(sFilterValue)) {
				// Grid-Type prüfen
				if ( grd.MainView is DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView ||
					grd.MainView is DevExpress.XtraGrid.Views.BandedGrid.BandedGridView ||
					grd.MainView is DevExpress.XtraGrid.Views.Grid.GridView) {

					// Each call builds a new helper, which attaches its own CustomDrawCell and
					// ColumnFilterChanged handlers to the view. The cast works for the banded
					// views too, since they derive from GridView.
					GridViewFilterHelper filterHelper = new GridViewFilterHelper((GridView)grd.MainView);
					filterHelper.ActiveFilter = sFilterValue;
				}
			}
		}

		#endregion

		#endregion

		#region Helper

		#region GridViewFilterHelper

		/// <summary>
		/// Gridview-Filter-Helper-Klasse
		/// </summary>
		/// <remarks>
		/// http://www.devexpress.com/Support/Center/Question/Details/T230614
		/// http://www.devexpress.com/Support/Center/Question/Details/F120349
		/// Bitte entsprechend die zu bearbeitende .designer.cs für die entsprechenden GridView-Überschreiben 
		/// BandedGridView View1 = CreateView&lt;BandedGridView&gt; () als Beispiel in einer .designer.cs, nur GridView1 existiert zur Designtime;
		/// im form_load :
		///  GridViewFilterHelper filterHelper = new GridViewFilterHelper((GridView)gridControl1.MainView);
		///  txtFilter.EditValueChanged += delegate(object _sender, System.EventArgs _e) {
		///      filterHelper.ActiveFilter = txtFilter.EditValue as string;
		///  };
		/// </remarks>
		public class GridViewFilterHelper {
			/// <summary>
			/// Initialised to string.Empty, because CustomDrawCell compares against string.Empty
			/// and returns early before any search.
			/// </summary>
			string _ActiveFilter = string.Empty;
			GridView _View;
			XPaint paint = new XPaint();
			bool _useSkinColor;

			/// <summary>
			/// Without the flag, _useSkinColor is false, and the highlight colours passed below are
			/// not the skin's own.
			/// </summary>
			public GridViewFilterHelper(GridView view) {
				this._View = view;
				Init();
			}

			public GridViewFilterHelper(GridView view, bool useSkinColor) {
				this._View = view;
				this._useSkinColor = useSkinColor;
				Init();
			}

			public string ActiveFilter {
				get {
					return this._ActiveFilter;
				}
				set {
					if(_ActiveFilter != value) {
						_ActiveFilter = value;
					}
					// The filter is rebuilt even when the value is unchanged, so assigning the
					// same text again re-applies it to the current visible columns.
					OnActiveFilterChanged();
				}
			}

			/// <summary>
			/// When the user clears the view filter elsewhere (for example with the filter panel),
			/// this keeps the stored search text in step, so the cell highlighting stops as well.
			/// </summary>
			void _View_ColumnFilterChanged(object sender, EventArgs e) {
				// Only an empty filter string resets the text. Any other change to the filter
				// leaves the stored search text and its highlighting in place.
				if(string.IsNullOrEmpty(_View.ActiveFilterString))
					this._ActiveFilter = "";
			}

			void _View_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e) {
				if(_ActiveFilter == string.Empty)
					return;
				// Plain ordinal-sensitive substring search, so highlighting is case-sensitive.
				// Only the first occurrence in the cell text is marked, at the position found
				// here.
				int filterPos = e.DisplayText.IndexOf(_ActiveFilter);
				if(filterPos < 0)
					return;
				// This measures the text in front of the match with the cell font. If that prefix
				// is already wider than the cell, the match would be clipped out of view, so
				// default painting is kept.
				SizeF beforeFilterTextSize = e.Graphics.MeasureString(e.DisplayText.Substring(0, filterPos), e.Appearance.Font);
				GridCellInfo info = e.Cell as GridCellInfo;
				if(info.Bounds.Width < beforeFilterTextSize.Width)
					return;
				// Setting Handled suppresses the grid's own text drawing. From here on this
				// handler must paint the background and the text itself, or the cell stays blank.
				e.Handled = true;
				TextEditViewInfo txtEditInfo = info.ViewInfo as TextEditViewInfo;
				e.Appearance.FillRectangle(e.Cache, e.Bounds);
				MultiColorDrawStringParams p = new MultiColorDrawStringParams(e.Appearance) { Bounds = e.Bounds, Text = e.DisplayText };
				p.Appearance.Assign(e.Appearance);
				// The second argument is the negation of the flag. With useSkinColor false (the
				// single-argument constructor), true is passed here; with useSkinColor true, false
				// is passed.
				AppearanceDefault highlightAppearance = DevExpress.Skins.SkinHelper.GetHighlightSearchAppearance(txtEditInfo.LookAndFeel, !_useSkinColor);
				// DrawMultiColorString paints the whole display text and colours only the run
				// matching the filter, starting at filterPos. Example: text "Mustermann", filter
				// "term", filterPos 3, so "Mus" is normal, "term" is highlighted, "ann" is normal.
				e.Cache.Paint.DrawMultiColorString(e.Cache, e.Bounds, e.DisplayText, this._ActiveFilter, txtEditInfo.PaintAppearance, highlightAppearance.ForeColor, highlightAppearance.BackColor, false, filterPos);
			}

			void Init() {
				// The handlers stay attached for the lifetime of the view. Each new helper on the
				// same view adds another pair; nothing here detaches them.
				this._View.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(_View_CustomDrawCell);
				this._View.ColumnFilterChanged += new EventHandler(_View_ColumnFilterChanged);
			}

			private CriteriaOperator CreateFilterCriteria() {
				CriteriaOperator[] operands = new CriteriaOperator[this._View.VisibleColumns.Count];
				for(int i = 0; i < this._View.VisibleColumns.Count; i++) {
					// The pattern is wrapped in % on both sides, so each visible column matches
					// when its value contains the text anywhere. Example: filter "42" becomes Like
					// '%42%'.
					operands[i] = new BinaryOperator(this._View.VisibleColumns[i].FieldName, string.Format("%{0}%", this._ActiveFilter), BinaryOperatorType.Like);
				}
				// The operands are joined with OR, so a row stays visible when any visible column
				// matches. The criteria are built from VisibleColumns at the moment of the call;
				// columns shown later are not included until the filter is set again.
				return new GroupOperator(GroupOperatorType.Or, operands);
			}

			/// <summary>
			/// An empty or null search text clears the view's whole filter string, not only the
			/// part this helper added.
			/// </summary>
			void OnActiveFilterChanged() {
				if(string.IsNullOrEmpty(_ActiveFilter))
					this._View.ActiveFilterString = "";
				else
					this._View.ActiveFilterCriteria = CreateFilterCriteria();
			}
		}

		#endregion

		#endregion
	}
}
