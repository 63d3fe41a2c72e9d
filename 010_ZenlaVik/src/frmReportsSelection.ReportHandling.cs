using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using MySql.Data.Types;
using ZallaFen;
using ZallaFen.DBConnection;
using ZenlaVik.Tables;

namespace ZenlaVik
{

	public partial class frmReportsSelection : XtraForm
	{

		#region Reporthandling

		/// <summary>
		/// Lädt das DataTable aus der Tabelle DocDataExtendedAll. Im Fall dass das RecordSet
		/// von der Tabelle DocDataExtendedAll nicht geladen werden kann, wird der Fehler dem Anwender 
		/// gemeldet.
		/// </summary>
		/// <param name="clsDocs">Objekt ZenlaVik.Tables.DocsMerchandise</param>
		/// <param name="sSqlWhere">SQL String welcher für die WHERE Klausel angehängt wird</param>
		/// <param name="sSqlOrderBy">Sortierung der Auswahl (ORDER BY Klausel)</param>
		/// <returns>
		/// Daten im DataTable Format. 
		/// </returns>
		/// <remarks>
		/// Ist das Ergebnis NOTHING so ist ein Fehler aufgetreten.
		/// </remarks>
		private System.Data.DataTable TryGetExtendedQuery(DocsMerchandise clsDocs, string sSqlWhere, string sSqlOrderBy)
		{
			System.Data.DataTable dtRet = null;
			try
			{
				DataSet ds = new DataSet("tblSums");
				// The last argument, Docs_CalculateDistinctSums from the ini values, controls how
				// sums are computed in the extended query.
				IDataAdapter adapter = SDDBConnection.GetAdapter(mclsAppSettings.Connection, clsDocs.GetDocsExtendedQuery(sSqlWhere, sSqlOrderBy, false, mclsAppSettings.IniValues.Docs_CalculateDistinctSums));
				//Abfrage ausführen 
				adapter.Fill(ds);
				// For PostgreSql and Odbc connections, a first Fill may produce no table, so the
				// query is run once more; other database types get only one attempt.
				if (mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.PostgreSql || mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.Odbc)
				{
					if (ds.Tables.Count == 0)
					{
						// Nochmals ausführen.
						adapter.Fill(ds);
					}
				}
				// Throws when no result table was produced; the catch reports it and the method
				// returns null, so callers must treat null as failure.
				dtRet = ds.Tables[0].Copy();
			}
			catch (Exception exc)
			{
				mclsAppSettings.ExHandler.HandleException(exc);
			}
			return dtRet;
		}

		private void FillParamStringOrTable(ref ParamString ps, string Columname, object value)
		{
			DataTable dt = new DataTable();
			// The throwaway table is never used, since bTable is false and only the ParamString is
			// filled.
			FillParamStringOrTable(ref ps, false, ref dt, null, Columname, "", value);
		}

		private void FillParamStringOrTable(ref ParamString ps, bool bTable, ref DataTable dtWork, DataRow dr, string Columname, string ColumnType, object value)
		{
			if (!bTable)
			{
				ps.SetValue(Columname, value);
			}
			else
			{
				// Tabelle
				AddColumn(ref dtWork, Columname, ColumnType);
				// dr must belong to dtWork, because the column is added to dtWork just before the
				// value is set by column name.
				dr[Columname] = value;
			}
		}

		/// <summary>
		/// Zeigt die Daten in der PIVOT Ansicht.
		/// </summary>
		/// <param name="dtCube">Zeigt die Daten in der PIVOT Datenansicht an.</param>
		private void ShowDataInCube(System.Data.DataTable dtCube)
		{
			// Outside cash box reports, the analysis opens only if the demo licence handler allows
			// it.
			if (!mbCashBoxReports && !mclsAppSettings.DemoLicenceHandler("Datenanalyse"))
			{
				return;
			}
			frmPivotGrid frmP;
			// Only cash box article sales reports get the article sales template, keyed on
			// DescriptionLine1.
			if (msTemplateType == "sales_articles" && mbCashBoxReports)
			{
				frmP = new frmPivotGrid(mclsAppSettings, "DescriptionLine1", "DescriptionLine1", dtCube, AppRoutines.RessourceTemplateType.TypeArticlesSales);
			}
			else
			{
				frmP = new frmPivotGrid(mclsAppSettings, "", "", dtCube, AppRoutines.RessourceTemplateType.TypeUnknownTable);
			}
			frmP.ShowDialog();

			// Speicher wieder freigeben
			frmP.Dispose();
		}

		/// <summary>
		/// Exportiert die Daten in eine CSV- oder Textdatei
		/// </summary>
		/// <param name="dtPrint">Zu exportierende Daten</param>
		private void ExportData(System.Data.DataTable dtPrint)
		{
			string sTitle = "Daten exportieren... ";
			string sFilter = "";
			string sFileName = "Abfrage";
			// Neues SaveFileDialog erzeugen    .
			SaveFileDialog dlg = new SaveFileDialog();
			sFilter += "CSV Datei (CSV)|*.csv|Textdatei (TXT)|*.txt";
			// Initialisieren der benötigten Eigenschaften
			dlg.Title = sTitle;
			dlg.Filter = sFilter;
			dlg.AddExtension = true;
			dlg.FileName = sFileName;
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				// The export format follows the chosen file's extension; any extension other than
				// csv or txt writes nothing and shows no message.
				if (Routines.FileExtension(dlg.FileName) == "csv")
				{
					Routines.ExportToCSV(dlg.FileName, dtPrint);
					mclsAppSettings.DisplayMessage("Export abgeschlossen!");
				}
				if (Routines.FileExtension(dlg.FileName) == "txt")
				{
					Routines.ExportToTXT(dlg.FileName, dtPrint, mclsAppSettings.IniValues.ExportGridSeperator);
					mclsAppSettings.DisplayMessage("Export abgeschlossen!");
				}
			}
		}

		private void PrintLabels(frmReportsEditor frmX, System.Data.DataTable dtPrint)
		{
			// -> Druck starten
			// ---> Label Druck?
			try
			{
				if (frmX != null)
				{
					frmLabelPrint frmLP = new frmLabelPrint(frmX, msTemplateType, dtPrint, mclsAppSettings);
					frmLP.Show();
				}
			}
			catch (Exception exc)
			{
				mclsAppSettings.ExHandler.ShowException(exc);
			}
		}

		private System.Data.DataTable GetPrintTypeSource()
		{
			System.Data.DataTable dtPrint = new System.Data.DataTable();
			dtPrint.Columns.Add(new DataColumn("ID", Type.GetType("System.Int32")));
			dtPrint.Columns.Add(new DataColumn("Description", Type.GetType("System.String")));
			dtPrint.Columns.Add(new DataColumn("FastPrint", Type.GetType("System.Boolean")));
			dtPrint.Columns.Add(new DataColumn("RecordPreview", Type.GetType("System.Boolean")));
			// FastPrint and RecordPreview together select one of the four modes; the IDs go up in
			// steps of 10.
			dtPrint.Rows.Add(new object[] { 10, "Standarddruck - alle Daten", false, false });
			dtPrint.Rows.Add(new object[] { 20, "Standarddruck - Datenvorschau", false, true });
			dtPrint.Rows.Add(new object[] { 30, "Schnelldruck - alle Daten", true, false });
			dtPrint.Rows.Add(new object[] { 40, "Schnelldruck - Datenvorschau", true, true });
			return dtPrint;
		}

		private double RoundValue(double dblValue)
		{
			// Values are rounded commercially to 3 decimal places.
			return Routines.RoundCommercial(dblValue, 3);
		}

		private void AddColumn(ref DataTable dt, string ColumnName, string ColumnType)
		{
			// An existing column is kept unchanged, so a duplicate field name with a different
			// type does not replace the first definition.
			if (!dt.Columns.Contains(ColumnName))
			{
				DataColumn dc;
				// MySqlDateTime is not in the System namespace, so it cannot be resolved by name
				// and gets its own branch.
				if (ColumnType == "MySqlDateTime")
				{
					dc = new DataColumn(ColumnName, typeof(MySqlDateTime));
				}
				else
				{
					// ColumnType must be a simple type name in the System namespace, such as
					// "Int32" giving System.Int32; an unknown name makes Type.GetType return null.
					dc = new DataColumn(ColumnName, Type.GetType("System." + ColumnType));
				}
				dt.Columns.Add(dc);
			}
		}

		private void AddDocColumns(ref DataTable dt, DocsMerchandise clsDocs)
		{
			foreach (string FieldName in clsDocs.Recipient.ParamString.Fieldnames)
			{
				AddColumn(ref dt, FieldName, clsDocs.Recipient.FieldDataTypeString(FieldName));
			}
			// Service order fields are added only for document type 20; recipient and document
			// fields are always added, in that order.
			if (DataHandler.CInt(clsDocs.IdDocType) == 20)
			{
				// Filter für den Auftrag bestimmen
				foreach (string FieldName in clsDocs.ServiceOrder.ParamString.Fieldnames)
				{
					AddColumn(ref dt, FieldName, clsDocs.ServiceOrder.FieldDataTypeString(FieldName));
				}
			}
			foreach (string FieldName in clsDocs.ParamStringDocsOnly.Fieldnames)
			{
				AddColumn(ref dt, FieldName, clsDocs.FieldDataTypeString(FieldName));
			}
		}

		#endregion

	}

}
