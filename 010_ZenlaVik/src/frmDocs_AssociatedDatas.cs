/*
 * Shows, in one grid, the records linked to a single document: employee working times, instrument
 * and object movements, room bookings, appointments and activities. Each kind is read by its own
 * SQL query and merged into one in-memory table. On load the grid columns and the table schema are
 * built, then SearchRecords fills the table for the document held in mclsDocs and binds it to the
 * grid. Edit and delete choose a handler from the focused row's Type text and IdAuto, using one
 * table object per source. The list is reloaded after a dialog reports a change, after a delete
 * returns true, and after the resource scheduler, which is fed the same merged table, closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Skins;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.BandedGrid;

using ZallaFen;
using ZenlaVik.Tables;
using DBConnection = ZallaFen.DBConnection;


namespace ZenlaVik
{
  #region Class Declaration

  public class frmDocs_AssociatedDatas : DevExpress.XtraEditors.XtraForm
  {
    /// <summary>
    /// Supplies IdCompany, IdDocType and IdDoc, which every WHERE clause in SearchRecords filters
    /// on; the form only reads these values.
    /// </summary>
    private DocsMerchandise mclsDocs;
    /// <summary>
    /// One reusable object per kind of linked record. RecordEdit or RecordDelete calls Read on it
    /// for the focused id before Edit or Delete, so it holds the last record acted on and is what
    /// RecordDisplay hands to the dialog.
    /// </summary>
    private Employees_WorkingTimes mclsWorkingTimes;
    private Rooms_Booking mclsRoomsBooking;
    private Instruments_Movements mclsInstrumentMovements;
    private Appointments mclsAppointments;
    private Adress_History mclsHistory;
    private AppSettings mclsAppSettings;

    /// <summary>
    /// Merged rows of all five queries and the grid's data source. Its column names must match the
    /// field names used in InitGrid and the aliases in SearchRecords, because ImportRow copies
    /// values by column name and drops columns the table lacks.
    /// </summary>
    private DataTable mdtRecords;

    private System.ComponentModel.IContainer components = null;
    private DevExpress.XtraGrid.GridControl grdRecords;
    private DevExpress.XtraGrid.Views.BandedGrid.SDAdvBandedGridView GridView1;
    private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBand1;
    private DevExpress.XtraEditors.SimpleButton btnDelete;
    private DevExpress.XtraEditors.SimpleButton btnEdit;
    private DevExpress.XtraEditors.SimpleButton btnCancel;
    private DevExpress.XtraEditors.SimpleButton btnScheduler;


    /// <summary>
    /// Needs clsX to hold the Connection, because each table object is built from it. SetFormValues
    /// runs before the controls exist and SetupForm after InitializeComponent has created them;
    /// keep that order.
    /// </summary>
    public frmDocs_AssociatedDatas(AppSettings clsX, DocsMerchandise clsDocs)
    {
      mclsAppSettings = clsX;
      mclsAppSettings.SetFormValues(this);

      InitializeComponent();

      mclsAppSettings.SetupForm(this);

      mclsDocs = clsDocs;

      mclsWorkingTimes = new Employees_WorkingTimes(mclsAppSettings.Connection);
      mclsInstrumentMovements = new Instruments_Movements(mclsAppSettings.Connection);
      mclsRoomsBooking = new Rooms_Booking(mclsAppSettings.Connection);
      mclsAppointments = new Appointments(mclsAppSettings.Connection);
      mclsHistory = new Adress_History(mclsAppSettings.Connection);
    }


    /// <summary>
    /// Returns the focused row's IdAuto as text, or an empty string when nothing is bound or the
    /// cell is empty. A DBNull cell gives an empty string through ToString. A null value makes
    /// ToString throw, and the catch also returns an empty string, so callers only have to test for
    /// the empty string.
    /// </summary>
    private String SelectedId
    {
      get
      {
        try
        {
          if (grdRecords.DataSource != null && GridView1.GetFocusedRowCellValue("IdAuto").ToString() != "")
          {
            return DataHandler.CString(GridView1.GetFocusedRowCellValue("IdAuto"));
          }
          else
          {
            return "";
          }
        }
        catch
        {
          return "";
        }
      }
    }


    /// <summary>
    /// Same pattern for the Type column. Its text picks the branch in RecordEdit, RecordDelete and
    /// RecordDisplay, and those switches compare exact strings such as Gerät or Raum.
    /// </summary>
    private String SelectedType
    {
      get
      {
        try
        {
          if (grdRecords.DataSource != null && GridView1.GetFocusedRowCellValue("Type").ToString() != "")
          {
            return DataHandler.CString(GridView1.GetFocusedRowCellValue("Type"));
          }
          else
          {
            return "";
          }
        }
        catch
        {
          return "";
        }
      }
    }
    #endregion


    /// <summary>
    /// InitGrid must create the columns and InitTable must create mdtRecords before SearchRecords
    /// clears and fills it. Without InitTable, mdtRecords would be null and the resulting exception
    /// would only be shown by the handler.
    /// </summary>
    private void frmDocs_AssociatedDatas_Load(System.Object sender, System.EventArgs e)
    {
      InitGrid();
      InitTable();

      SDGridHelper.SetFont(grdRecords, GlobalSettings.WinFormsDefaultFontName);

      SearchRecords();

      // globale Angaben zu Sprache übergeben
      DevExpress.XtraEditors.Controls.Localizer.Active = new SDLocalizer();
    }


    /// <summary>
    /// Escape (key value 27) closes the form, and Ctrl+F switches the grid's filter search; both
    /// mark the key as handled. KeyPreview is set in the designer, so these keys reach the form
    /// even while the grid has focus.
    /// </summary>
    private void frmDocs_AssociatedDatas_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
    {
      if (e.KeyValue == 27)
      {
        this.Close();
        e.Handled = true;
      }

      if (e.Control == true)
      {
        // Control F - Filtermode ein / aus
        if (e.KeyCode == Keys.F)
        {
          SDGridHelper.FilterSearch(grdRecords);
          e.Handled = true;
        }
      }
    }


    /// <summary>
    /// Only row and column menus are replaced by the application's GridStandard context menu, shown
    /// at the click point; other menu types are left to the grid. SetMenuSource is given grdRecords
    /// before the menu is built.
    /// </summary>
    private void GridView1_ShowGridMenu(object sender, DevExpress.XtraGrid.Views.Grid.GridMenuEventArgs e)
    {
      try
      {
        if (e.MenuType == GridMenuType.Row || e.MenuType == GridMenuType.Column)
        {
          mclsAppSettings.SetMenuSource(grdRecords);
          mclsAppSettings.ContextMenue("GridStandard", false, true, true, false, false, true).Show(grdRecords, e.HitInfo.HitPoint);
        }
      }
      catch (Exception err)
      {
        mclsAppSettings.ExHandler.ShowException(err);
			}
		}


    private void btnEdit_Click(System.Object sender, System.EventArgs e)
    {
      RecordEdit();
    }


    /// <summary>
    /// A double-click anywhere on the grid edits the focused row, just as btnEdit does.
    /// </summary>
    private void grdRecords_DoubleClick(object sender, System.EventArgs e)
    {
      RecordEdit();
    }


    private void btnDelete_Click(System.Object sender, System.EventArgs e)
    {
      RecordDelete();
    }


    /// <summary>
    /// The scheduler starts at the current moment.
    /// </summary>
    private void btnScheduler_Click(object sender, EventArgs e)
		{
			this.OpenScheduler(DateTime.Now);
		}


    private void btnCancel_Click(System.Object sender, System.EventArgs e)
    {
      this.Close();
    }


    /// <summary>
    /// F1 opens the help page for this form; setting Handled stops the event from going further.
    /// </summary>
    private void frmDocs_AssociatedDatas_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
    {
      AppRoutines.DisplayHelp(this, "verknuepftedaten.htm");
      hlpevent.Handled = true;
    }


    /// <summary>
    /// Draws the form border with the application's default WinForms font.
    /// </summary>
    protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
    {
      return new XtraFormPainter(this, this.LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
    }


    /// <summary>
    /// Builds the banded view in code. It clears the designer's columns and band, adds columns
    /// whose first argument must equal a column name from InitTable, adds row colouring and a group
    /// sum, and then restores a saved layout if the ini settings ask for it. The work runs between
    /// BeginUpdate and EndUpdate so the grid repaints once.
    /// </summary>
    private void InitGrid()
    {
      try
      {
        grdRecords.BeginUpdate();
        GridView1.BeginUpdate();

        gridBand1.Columns.Clear();
        GridView1.Columns.Clear();
        GridView1.Bands.Clear();

        // Datum
        SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("Datum", "Datum", true, 75));

        // ID
        SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("IdAuto", "IdAuto", false, 75));

        // Typ
        SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("Type", "Typ", true, 75));
        // The five format conditions below all use this column. Each colours the whole row when
        // Type equals its exact text. Rows of type Mitarbeiter match none of them and keep the
        // default colour.
        GridColumn clsColType = GridView1.Columns["Type"];

        // Formatierung Gerät
        StyleFormatCondition clsConditionInstrument = new StyleFormatCondition();
        // Tag names the condition; rows with Type Gerät are shown in blue.
        clsConditionInstrument.Tag = "frmDocs_AssociatedDatas_Instrument";
        clsConditionInstrument.Appearance.ForeColor = Color.Blue;
        clsConditionInstrument.Appearance.Options.UseForeColor = true;
        clsConditionInstrument.ApplyToRow = true;
        clsConditionInstrument.Column = clsColType;
        clsConditionInstrument.Condition = FormatConditionEnum.Equal;
        clsConditionInstrument.Value1 = "Gerät";
        GridView1.FormatConditions.Add(clsConditionInstrument);

        // Formatierung Raum
        StyleFormatCondition clsConditionRoom = new StyleFormatCondition();
        clsConditionRoom.Tag = "frmDocs_AssociatedDatas_Room";
        clsConditionRoom.Appearance.ForeColor = Color.Purple;
        clsConditionRoom.Appearance.Options.UseForeColor = true;
        clsConditionRoom.ApplyToRow = true;
        clsConditionRoom.Column = clsColType;
        clsConditionRoom.Condition = FormatConditionEnum.Equal;
        clsConditionRoom.Value1 = "Raum";
        GridView1.FormatConditions.Add(clsConditionRoom);

        // Formatierung Termin
        StyleFormatCondition clsConditionAppointment = new StyleFormatCondition();
        clsConditionAppointment.Tag = "frmDocs_AssociatedDatas_Appointment";
        clsConditionAppointment.Appearance.ForeColor = Color.Brown;
        clsConditionAppointment.Appearance.Options.UseForeColor = true;
        clsConditionAppointment.ApplyToRow = true;
        clsConditionAppointment.Column = clsColType;
        clsConditionAppointment.Condition = FormatConditionEnum.Equal;
        clsConditionAppointment.Value1 = "Termin";
        GridView1.FormatConditions.Add(clsConditionAppointment);

        // Formatierung Aktivität
        StyleFormatCondition clsConditionHistory = new StyleFormatCondition();
        clsConditionHistory.Tag = "frmDocs_AssociatedDatas_History";
        clsConditionHistory.Appearance.ForeColor = Color.ForestGreen;
        clsConditionHistory.Appearance.Options.UseForeColor = true;
        clsConditionHistory.ApplyToRow = true;
        clsConditionHistory.Column = clsColType;
        clsConditionHistory.Condition = FormatConditionEnum.Equal;
        clsConditionHistory.Value1 = "Aktivität";
        GridView1.FormatConditions.Add(clsConditionHistory);

        // Formatierung Objekt
				StyleFormatCondition clsConditionObject = new StyleFormatCondition();
        clsConditionObject.Tag = "frmDocs_AssociatedDatas_Object";
				// The object colour comes from the ini settings as an ARGB integer, the same value
				// used for objects in instrument booking.
				clsConditionObject.Appearance.ForeColor = Color.FromArgb(mclsAppSettings.IniValues.ObjectsColorInInstrumentsBooking);
				clsConditionObject.Appearance.Options.UseForeColor = true;
        clsConditionObject.ApplyToRow = true;
        clsConditionObject.Column = clsColType;
        clsConditionObject.Condition = FormatConditionEnum.Equal;
				clsConditionObject.Value1 = "Objekt";
				GridView1.FormatConditions.Add(clsConditionObject);

				// Beschreibung
				SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("Description", "Beschreibung", true, 300));

        // Kurzbeschreibung
				SDGridHelper.AddGridColumn(GridView1, gridBand1, AppRoutines.GetDefaultColumn("DescriptionLine", "Kurztext", true, 50));

        // Stunden
				BandedGridColumn clsColHours = AppRoutines.GetDefaultColumn("Stunden", "Stunden", true, 50);
				// f2 shows two decimals, so a value of 1.5 is displayed as 1.50.
				clsColHours.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        clsColHours.DisplayFormat.FormatString = "f2";
        SDGridHelper.AddGridColumn(GridView1, gridBand1, clsColHours);

        // Summe Stunden
        DevExpress.XtraGrid.GridGroupSummaryItem clsSumItem = new DevExpress.XtraGrid.GridGroupSummaryItem();
        // Sums Stunden per group and shows the total in the Description column's group footer. For
        // example, two rows of 1.50 and 2.25 give a group sum of 3.75. The total appears only when
        // the view is grouped.
        clsSumItem.FieldName = "Stunden";
        clsSumItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
        clsSumItem.DisplayFormat = "Stunden: {0}";
        clsSumItem.ShowInGroupColumnFooter = GridView1.Columns["Description"];
        GridView1.GroupSummary.Add(clsSumItem);

				// gridBand1 is added back only after all the columns above were attached to it.
				GridView1.Bands.AddRange(new GridBand[] { gridBand1 });

				GridView1.EndUpdate();
        grdRecords.EndUpdate();

        // The saved layout is restored after EndUpdate so it applies to the finished columns. For
        // a UserId of 7, the file is Layout\grdRecords_frmDocs_AssociatedDatas_7.xml under
        // AppSettings.AppPath, which gives each user one layout per grid and form.
        if (mclsAppSettings.IniValues.ReloadGridLayoutAutomatically)
        {
          string strLayoutPath = AppSettings.AppPath + "\\Layout\\" + grdRecords.Name + "_" + this.Name.ToString() + "_" + mclsAppSettings.UserId + ".xml";
          AppRoutines.RestoreGridLayout(grdRecords, strLayoutPath, false);
        }
      }
      catch (Exception er)
      {
        mclsAppSettings.ExHandler.ShowException(er);
      }
    }


    private void InitTable()
    {
      //In dieser Prozedur werden die Spalten der Tabelle "Records" zusammengestellt.
      //Die Spalte ist später zum binden am Grid notwendig.
      //Ändern sich hier Spalten der Tabelle, muss in der Grid-Init-Prozedur die Spaltenzuweisung angpasst werden

      try
      {
        // A new table on every call; SearchRecords binds it to the grid only after filling it.
        mdtRecords = new DataTable("Records");
        DataColumn clsCol;

        clsCol = new DataColumn();
        clsCol.DataType = System.Type.GetType("System.DateTime");
        clsCol.ColumnName = "Datum";
        mdtRecords.Columns.Add(clsCol);
      
        clsCol = new DataColumn();
        clsCol.DataType = System.Type.GetType("System.String");
        clsCol.ColumnName = "Type";
        mdtRecords.Columns.Add(clsCol);
      
        clsCol = new DataColumn();
        clsCol.DataType = System.Type.GetType("System.String");
        clsCol.ColumnName = "IdAuto";
        mdtRecords.Columns.Add(clsCol);

        clsCol = new DataColumn();
        clsCol.DataType = System.Type.GetType("System.String");
        clsCol.ColumnName = "Description";
        mdtRecords.Columns.Add(clsCol);

        clsCol = new DataColumn();
        clsCol.DataType = System.Type.GetType("System.String");
        clsCol.ColumnName = "DescriptionLine";
        mdtRecords.Columns.Add(clsCol);

			  clsCol = new DataColumn();
        clsCol.DataType = System.Type.GetType("System.String");
        clsCol.ColumnName = "ID1";
        mdtRecords.Columns.Add(clsCol);

        clsCol = new DataColumn();
        clsCol.DataType = System.Type.GetType("System.DateTime");
        clsCol.ColumnName = "Start";
				mdtRecords.Columns.Add(clsCol);

				clsCol = new DataColumn();
        clsCol.DataType = System.Type.GetType("System.DateTime");
        clsCol.ColumnName = "Ende";
				mdtRecords.Columns.Add(clsCol);

				clsCol = new DataColumn();
				clsCol.DataType = System.Type.GetType("System.Double");
				clsCol.ColumnName = "Stunden";
				mdtRecords.Columns.Add(clsCol);
			}
      catch (Exception er)
      {
        mclsAppSettings.ExHandler.ShowException(er);
      }
    }


    /// <summary>
    /// Rebuilds mdtRecords from five queries run in this order: working times, instrument and
    /// object movements, room bookings, appointments and activities. For each source, the SELECT
    /// list depends on DatabaseType, because date formatting, string joining and date differences
    /// use different functions on Access and on SQL Server or Azure; any other type gets
    /// MySQL-style syntax. Every query aliases its columns to the same names so ImportRow can place
    /// them in shared columns. If an exception occurs, it is shown and mdtRecords keeps only the
    /// rows imported before the failure.
    /// </summary>
    private void SearchRecords()
    {
      try
      {
        string strSQLCmd = "";
        string strSQLCmdWhere = "";
        DataTable dtSearchResult = new DataTable();

        // Clearing first makes each call a full reload, which RecordDelete, RecordDisplay and
        // OpenScheduler rely on to refresh the list.
        mdtRecords.Rows.Clear();

				// Mitarbeiterarbeitszeiten
        if (mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.Access)
        {
          // The description joins the name and both times. For example, 08:00 to 16:30 gives
          // "Forename Surname, von 08:00 bis 16:30 Uhr". Start and Ende join the workday with each
          // time, and Stunden is the stored DurationInHours rounded to two places.
          strSQLCmd = "SELECT" +
                      " IdAuto," +
                      " 'M' + ID AS ID1," +
                      " tblEmployees_WorkingTimes.Workday AS Datum," +
                      " 'Mitarbeiter' AS Type," +
                      " (Forename + ' ' + Surname + ', von ' + Format(BeginningTime,'HH:mm') + ' bis ' + Format(EndingTime,'HH:mm') + ' Uhr') AS Description," +
                      " (Forename + ' ' + Surname) AS DescriptionLine," +
                      " CDate(CStr(Workday) + ' ' + CStr(Format(BeginningTime,'HH:mm'))) AS Start," +
                      " CDate(CStr(Workday) + ' ' + CStr(Format(EndingTime,'HH:mm'))) AS Ende," +
										 " Round(DurationInHours, 2) AS Stunden";
        }
        else if (mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.SQL_Server || mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.SQL_AzureDB)
        {
          // Style 108 yields hh:mi:ss, and VARCHAR(5) cuts it to hh:mi, so times read like the
          // Access output.
          strSQLCmd = "SELECT" +
                      " IdAuto," +
                      " 'M' + ID AS ID1," +
                      " tblEmployees_WorkingTimes.Workday AS Datum," +
                      " 'Mitarbeiter' AS Type," +
                      " Forename + ' ' + Surname + ', von ' + CONVERT(VARCHAR(5), BeginningTime, 108) + ' bis ' + CONVERT(VARCHAR(5), EndingTime, 108) + ' Uhr' AS Description," +
                      " (Forename + ' ' + Surname) AS DescriptionLine," +
                      " CONVERT(DATETIME, Workday + ' ' + BeginningTime) AS Start," +
                      " CONVERT(DATETIME, Workday + ' ' + EndingTime) AS Ende," +
                      " Round(DurationInHours, 2) AS Stunden";
                     }
        else
        {
          // This branch formats times with seconds, for example 08:00:00. Start and Ende are built
          // by formatting the date and time to text and parsing the result back with STR_TO_DATE.
          strSQLCmd = "SELECT" +
                      " IdAuto," +
                      " CONCAT('M', ID) AS ID1," +
                      " tblEmployees_WorkingTimes.Workday AS Datum," +
                      " 'Mitarbeiter' AS Type," +
                      " CONCAT(Forename, ' ', Surname, ', von ', DATE_FORMAT(BeginningTime, '%H:%i:%s'), ' bis ', DATE_FORMAT(EndingTime, '%H:%i:%s'), ' Uhr') AS Description," +
                      " CONCAT(Forename, ' ', Surname) AS DescriptionLine," +
                      " STR_TO_DATE(CONCAT(DATE_FORMAT(Workday, '%d.%m.%Y'), ' ',DATE_FORMAT(BeginningTime, '%H:%i:%s')), '%d.%m.%Y %H:%i:%s') AS Start," +
                      " STR_TO_DATE(CONCAT(DATE_FORMAT(Workday, '%d.%m.%Y'),' ', DATE_FORMAT(EndingTime, '%H:%i:%s')), '%d.%m.%Y %H:%i:%s') AS Ende," +
                      "Round(DurationInHours, 2) AS Stunden";
        }

				// The inner join to tblEmployees supplies Forename and Surname, so a working time
				// whose IdEmployee has no matching employee row is not listed.
				strSQLCmd = strSQLCmd + " FROM tblEmployees INNER JOIN tblEmployees_WorkingTimes ON tblEmployees.ID = tblEmployees_WorkingTimes.IdEmployee";
				// Working times are linked by the document's company, type and id.
				strSQLCmdWhere = " WHERE tblEmployees_WorkingTimes.ReferToIdDocType=" + mclsDocs.IdDocType.ToString() + " AND tblEmployees_WorkingTimes.ReferToIdDoc=" + mclsDocs.IdDoc.ToString() + " AND tblEmployees_WorkingTimes.ReferToIdCompany=" + mclsDocs.IdCompany.ToString();

        if (strSQLCmd != "")
        {
          // ImportRow copies each result row into the same-named columns of mdtRecords, where
          // values are stored as the column types set in InitTable.
          IDataAdapter objDataAdapter = DBConnection.SDDBConnection.GetAdapter(mclsAppSettings.Connection, strSQLCmd + strSQLCmdWhere);
          DataSet objDataSet = new DataSet();
          objDataAdapter.Fill(objDataSet);
          dtSearchResult = objDataSet.Tables[0];

          for (int i = 0; i < dtSearchResult.Rows.Count; i++)
          {
            mdtRecords.ImportRow(dtSearchResult.Rows[i]);
          }
        }

				// Gerätebuchungen und Objekte
				dtSearchResult.Rows.Clear();

				// Movements come in two kinds. When IsObject is 0, the row is an instrument
				// booking named from tblInstruments; otherwise it is an object named from
				// tblObjects by the movement's company, doc type and doc. ID1 is G plus the
				// instrument id or the doc id, and Type is Gerät or Objekt.
				if (mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.Access)
        {
          strSQLCmd = "SELECT" +
                      " IdAuto," +
                      " 'G' + CStr(IIF(IsObject=0, IdInstrument, IdDoc)) AS ID1," +
                      " DateOfBookingStart AS Datum," +
                      " IIF(IsObject=0,'Gerät', 'Objekt') AS Type," +
                      " (IIF(IsObject=0, (SELECT DescriptionLine1 FROM tblInstruments WHERE ID = M.IdInstrument), (SELECT ObjectName FROM tblObjects WHERE IdCompany = M.IdCompany AND IdDocType = M.IdDocType AND IdDoc = M.IdDoc)) + ', vom ' + Format(DateOfBookingStart,'dd.MM.yyyy') + ' ' +  Format(DateOfBookingStart,'HH:mm') + ' Uhr' + ' bis ' + Format(DateOfBookingEnd,'dd.MM.yyyy') + ' ' +  Format(DateOfBookingEnd,'HH:mm') + ' Uhr') AS Description," +
                      " IIF(IsObject=0, (SELECT DescriptionLine1 FROM tblInstruments WHERE ID = M.IdInstrument), (SELECT ObjectName FROM tblObjects WHERE IdCompany = M.IdCompany AND IdDocType = M.IdDocType AND IdDoc = M.IdDoc)) AS DescriptionLine," +
                      " DateOfBookingStart AS Start," +
                      " DateOfBookingEnd AS Ende," +
                      " Round(DATEDIFF ('n', DateOfBookingStart, DateOfBookingEnd) / 60, 2) AS Stunden";
        }
				else if (mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.SQL_AzureDB || mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.SQL_Server)
				{
					// Dividing the minutes by 60.0 avoids SQL Server integer division. For
					// example, 80 minutes give 1.333, which rounds to 1.33, whereas /60 would give
					// 1.
					strSQLCmd = "SELECT" +
											" IdAuto," +
											" 'G' + CASE WHEN IsObject=0 Then IdInstrument ELSE convert(varchar, IdDoc) END AS ID1," +
											" DateOfBookingStart AS Datum," +
											" CASE WHEN IsObject=0 Then 'Gerät' ELSE 'Objekt' END AS Type," +
											" CASE WHEN IsObject=0 Then (SELECT DescriptionLine1 FROM tblInstruments WHERE ID = M.IdInstrument) ELSE (SELECT ObjectName FROM tblObjects WHERE IdCompany = M.IdCompany AND IdDocType = M.IdDocType AND IdDoc = M.IdDoc) END + ', vom ' + CONVERT(VARCHAR(10), DateOfBookingStart, 104) + ' ' + CONVERT(VARCHAR(5), DateOfBookingStart, 108) + ' Uhr' + ' bis ' + CONVERT(VARCHAR(10), DateOfBookingEnd, 104) + ' ' + CONVERT(VARCHAR(5), DateOfBookingEnd, 108) + ' Uhr' AS Description," +
											" CASE WHEN IsObject=0 Then (SELECT DescriptionLine1 FROM tblInstruments WHERE ID = M.IdInstrument) ELSE (SELECT ObjectName FROM tblObjects WHERE IdCompany = M.IdCompany AND IdDocType = M.IdDocType AND IdDoc = M.IdDoc) END AS DescriptionLine," +
											" DateOfBookingStart AS Start," +
											" DateOfBookingEnd AS Ende," +
											" Round(DATEDIFF (MINUTE, DateOfBookingStart, DateOfBookingEnd) / 60.0, 2) AS Stunden";
				}
				else
				{
					// Date and time are formatted together as dd.mm.yyyy hh:mi here. TIMESTAMPDIFF
					// in minutes divided by 60 gives a decimal, so 90 minutes become 1.50.
					strSQLCmd = "SELECT" +
											" IdAuto," +
											" CONCAT('G', CASE WHEN IsObject=0 Then IdInstrument ELSE cast(IdDoc as char) END) AS ID1," +
											" DateOfBookingStart AS Datum," +
											" CASE WHEN IsObject=0 Then 'Gerät' ELSE 'Objekt' END AS Type," +
											" CONCAT(CASE WHEN IsObject=0 Then (SELECT DescriptionLine1 FROM tblInstruments WHERE ID = M.IdInstrument) ELSE (SELECT ObjectName FROM tblObjects WHERE IdCompany = M.IdCompany AND IdDocType = M.IdDocType AND IdDoc = M.IdDoc) END, ', vom ', DATE_FORMAT(DateOfBookingStart, '%d.%m.%Y %H:%i'), ' Uhr bis ', DATE_FORMAT(DateOfBookingEnd, '%d.%m.%Y %H:%i'), ' Uhr') AS Description," +
											" CASE WHEN IsObject=0 Then (SELECT DescriptionLine1 FROM tblInstruments WHERE ID = M.IdInstrument) ELSE (SELECT ObjectName FROM tblObjects WHERE IdCompany = M.IdCompany AND IdDocType = M.IdDocType AND IdDoc = M.IdDoc) END AS DescriptionLine," +
											" DateOfBookingStart AS Start," +
											" DateOfBookingEnd AS Ende," +
											" Round(TIMESTAMPDIFF(Minute, DateOfBookingStart, DateOfBookingEnd) / 60, 2) AS Stunden";
				}

				strSQLCmd = strSQLCmd + " FROM tblInstruments_Movements AS M";
        // Movements are filtered only by document type and document id, not by company.
        strSQLCmdWhere = " WHERE M.ReferToIdDocType=" + mclsDocs.IdDocType.ToString() + " AND M.ReferToIdDoc=" + mclsDocs.IdDoc.ToString();
        
        if (strSQLCmd != "")
        {
          IDataAdapter objDataAdapter = DBConnection.SDDBConnection.GetAdapter(mclsAppSettings.Connection, strSQLCmd + strSQLCmdWhere);
          DataSet objDataSet = new DataSet();
          objDataAdapter.Fill(objDataSet);
          dtSearchResult = objDataSet.Tables[0];

          // Datensätze in Ziel-Datatable übernehmen
          for (int i = 0; i < dtSearchResult.Rows.Count; i++)
          {
            mdtRecords.ImportRow(dtSearchResult.Rows[i]);
          }
        }


				// Raumbuchungen
				dtSearchResult.Rows.Clear();

        if (mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.Access)
        {
          // Room bookings use DescriptionLine1 both as the short text and as the start of
          // Description. ID1 is R plus ID, so the same number in another source stays distinct,
          // for example M12 and R12.
          strSQLCmd = "SELECT" +
                      " IdAuto," +
                      " 'R' + ID AS ID1," +
                      " tblRooms_Booking.DateOfBookingStart AS Datum," +
                      " 'Raum' AS Type," +
                      " (DescriptionLine1 + ', vom ' + Format(DateOfBookingStart,'dd.MM.yyyy') + ' ' +  Format(DateOfBookingStart,'HH:mm') + ' Uhr' + ' bis ' + Format(DateOfBookingEnd,'dd.MM.yyyy') + ' ' +  Format(DateOfBookingEnd,'HH:mm') + ' Uhr') AS Description," +
                      " DescriptionLine1 AS DescriptionLine," +
                      " DateOfBookingStart AS Start," +
                      " DateOfBookingEnd AS Ende," +
										 " Round(DATEDIFF ('n', DateOfBookingStart, DateOfBookingEnd) / 60, 2) AS Stunden";
        }
				else if (mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.SQL_AzureDB || mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.SQL_Server)
				{
					strSQLCmd = "SELECT" +
											" IdAuto," +
											" 'R' + ID AS ID1," +
											" tblRooms_Booking.DateOfBookingStart AS Datum," +
											" 'Raum' AS Type," +
											" DescriptionLine1 + ', vom ' + CONVERT(VARCHAR(10), DateOfBookingStart, 104) + ' ' + CONVERT(VARCHAR(5), DateOfBookingStart, 108) + ' Uhr' + ' bis ' + CONVERT(VARCHAR(10), DateOfBookingEnd, 104) + ' ' + CONVERT(VARCHAR(5), DateOfBookingEnd, 108) + ' Uhr' AS Description," +
											" DescriptionLine1 AS DescriptionLine," +
											" DateOfBookingStart AS Start," +
											" DateOfBookingEnd AS Ende," +
											" Round(DATEDIFF (MINUTE, DateOfBookingStart, DateOfBookingEnd) / 60.0, 2) AS Stunden";
				}
				else
				{
					strSQLCmd = "SELECT" +
											" IdAuto," +
											" CONCAT('R', ID) AS ID1," +
											" tblRooms_Booking.DateOfBookingStart AS Datum," +
											" 'Raum' AS Type," +
											" CONCAT(DescriptionLine1, ', vom ', DATE_FORMAT(DateOfBookingStart, '%d.%m.%Y %H:%i'), ' Uhr bis ', DATE_FORMAT(DateOfBookingEnd, '%d.%m.%Y %H:%i'), ' Uhr') AS Description," +
											" DescriptionLine1 AS DescriptionLine," +
											" DateOfBookingStart AS Start," +
											" DateOfBookingEnd AS Ende," +
											" Round(TIMESTAMPDIFF(Minute, DateOfBookingStart, DateOfBookingEnd) / 60, 2) AS Stunden";
				}

				// Because of the inner join to tblRooms, a booking whose IdRoom has no room row is
				// not listed. The filter uses document type and document id only.
				strSQLCmd = strSQLCmd + " FROM tblRooms INNER JOIN tblRooms_Booking ON tblRooms.ID = tblRooms_Booking.IdRoom";
        strSQLCmdWhere = " WHERE tblRooms_Booking.ReferToIdDocType=" + mclsDocs.IdDocType.ToString() + " AND tblRooms_Booking.ReferToIdDoc=" + mclsDocs.IdDoc.ToString();

        if (strSQLCmd != "")
        {
          IDataAdapter objDataAdapter = DBConnection.SDDBConnection.GetAdapter(mclsAppSettings.Connection, strSQLCmd + strSQLCmdWhere);
          DataSet objDataSet = new DataSet();
          objDataAdapter.Fill(objDataSet);
          dtSearchResult = objDataSet.Tables[0];

          // Datensätze in Ziel-Datatable übernehmen
          for (int i = 0; i < dtSearchResult.Rows.Count; i++)
          {
            mdtRecords.ImportRow(dtSearchResult.Rows[i]);
          }
        }


				// Termine
				if (mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.Access)
				{
					// Appointments expose their ID as IdAuto, which RecordDisplay passes to
					// frmAppointment and RecordDelete passes to mclsAppointments. ID1 is the fixed
					// A and DescriptionLine the fixed Termine, so all appointments share one key,
					// unlike the per-item keys of the three sources above.
					strSQLCmd = "Select" +
											" ID AS IdAuto," +
											" 'A' AS ID1," +
											" Begins AS Datum," +
											" 'Termin' AS Type," +
											" (Subject + ' von ' + Format(Begins,'HH:mm') + ' bis ' + Format(Ends,'HH:mm') + ' Uhr') AS Description," +
											" 'Termine' AS DescriptionLine," +
											" Begins AS Start," +
											" Ends AS Ende," +
											" Round(DATEDIFF ('n', Begins, Ends) / 60, 2) AS Stunden";
				}
				else if (mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.SQL_AzureDB || mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.SQL_Server)
				{
					strSQLCmd = "Select" +
											" ID AS IdAuto," +
											" 'A' AS ID1," +
											" Begins AS Datum," +
											" 'Termin' AS Type," +
											" (Subject + ' von ' + CONVERT(VARCHAR(5), Begins, 108) + ' bis ' + CONVERT(VARCHAR(5), Ends, 108) + ' Uhr') AS Description," +
											" 'Termine' AS DescriptionLine," +
											" Begins AS Start," +
											" Ends AS Ende," +
											" Round(DATEDIFF (MINUTE, Begins, Ends) / 60.0, 2) AS Stunden";
				}
				else
				{
					strSQLCmd = "Select" +
											" ID AS IdAuto," +
											" 'A' AS ID1," +
											" Begins AS Datum," +
											" 'Termin' AS Type," +
											" CONCAT(Subject, ' von ', DATE_FORMAT(Begins, '%H:%i:%s'), ' bis ', DATE_FORMAT(Ends, '%H:%i:%s'), ' Uhr') AS Description, " +
											" 'Termine' AS DescriptionLine," +
											" Begins AS Start," +
											" Ends AS Ende," +
											" Round(TIMESTAMPDIFF(Minute, Begins, Ends) / 60, 2) AS Stunden";
				}

				strSQLCmd = strSQLCmd + " From tblAppointments ";
        // Appointments, like working times and activities, are filtered by company, document type
        // and document id.
        strSQLCmdWhere = " Where ReferToIdCompany=" + mclsDocs.IdCompany.ToString() + " And ReferToIdDocType=" + mclsDocs.IdDocType.ToString() + " And ReferToIdDoc=" + mclsDocs.IdDoc.ToString();
           
        // Each query gets its own adapter and DataSet, and Tables[0] holds the result of the
        // single SELECT.
        IDataAdapter objDataAdapter1 = DBConnection.SDDBConnection.GetAdapter(mclsAppSettings.Connection, strSQLCmd + strSQLCmdWhere);
        DataSet objDataSet1 = new DataSet();
        objDataAdapter1.Fill(objDataSet1);
        dtSearchResult = objDataSet1.Tables[0];

        // Datensätze in Ziel-Datatable übernehmen
        for (int i = 0; i < dtSearchResult.Rows.Count; i++)
        {
          mdtRecords.ImportRow(dtSearchResult.Rows[i]);
        }


        // Aktivitäten
        if (mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.Access)
        {
          // Activities come from tblAdress_History with the fixed ID1 H and DescriptionLine
          // Aktivitäten. Stunden spans DateOfReport to DateOfReportEnd, so 09:00 to 09:45 gives
          // 0.75.
          strSQLCmd = "Select" +
                      " ID AS IdAuto,"+
                      " 'H' AS ID1,"+
                      " DateOfReport AS Datum,"+
                      " 'Aktivität' AS Type,"+
                      " (Subject + ' vom ' + Format(DateOfReport,'HH:mm') + ' bis ' + Format(DateOfReportEnd,'HH:mm') + ' Uhr') AS Description,"+
                      " 'Aktivitäten' AS DescriptionLine,"+
                      " DateOfReport AS Start,"+
                      " DateOfReportEnd AS Ende,"+
											" Round(DATEDIFF ('n', DateOfReport, DateOfReportEnd) / 60, 2) AS Stunden";
        }
				else if (mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.SQL_AzureDB || mclsAppSettings.DatabaseType == DataHandler.SupportedDatabases.SQL_Server)
				{
					strSQLCmd = "Select" +
											" ID AS IdAuto," +
											" 'H' AS ID1," +
											" DateOfReport AS Datum," +
											" 'Aktivität' AS Type," +
											" (Subject + ' vom ' + CONVERT(VARCHAR(5), DateOfReport, 108) + ' bis ' + CONVERT(VARCHAR(5), DateOfReportEnd, 108) + ' Uhr') AS Description," +
											" 'Aktivitäten' AS DescriptionLine," +
											" DateOfReport AS Start," +
											" DateOfReportEnd AS Ende," +
											" Round(DATEDIFF (MINUTE, DateOfReport, DateOfReportEnd) / 60.0, 2) AS Stunden";
				}
				else
				{
					strSQLCmd = "Select" +
											" ID AS IdAuto," +
											" 'H' AS ID1," +
											" DateOfReport AS Datum," +
											" 'Aktivität' AS Type," +
											" CONCAT(Subject, ' vom ', DATE_FORMAT(DateOfReport, '%H:%i:%s'), ' bis ', DATE_FORMAT(DateOfReportEnd, '%H:%i:%s'), ' Uhr') AS Description," +
											" 'Aktivitäten' AS DescriptionLine," +
											" DateOfReport AS Start," +
											" DateOfReportEnd AS Ende," +
											" Round(TIMESTAMPDIFF(Minute, DateOfReport, DateOfReportEnd) / 60, 2) AS Stunden";
				}

				strSQLCmd = strSQLCmd + " From tblAdress_History ";
        strSQLCmdWhere = " Where ReferToIdCompany=" + mclsDocs.IdCompany.ToString() + " And ReferToIdDocType=" + mclsDocs.IdDocType.ToString() + " And ReferToIdDoc=" + mclsDocs.IdDoc.ToString();

        IDataAdapter objDataAdapter2 = DBConnection.SDDBConnection.GetAdapter(mclsAppSettings.Connection, strSQLCmd + strSQLCmdWhere);
        DataSet objDataSet2 = new DataSet();
        objDataAdapter2.Fill(objDataSet2);
        dtSearchResult = objDataSet2.Tables[0];

        // Datensätze in Ziel-Datatable übernehmen
        for (int i = 0; i < dtSearchResult.Rows.Count; i++)
        {
          mdtRecords.ImportRow(dtSearchResult.Rows[i]);
        }


				// befüllen
				grdRecords.BeginUpdate();
        // Assigning the table binds the grid to it; BeginUpdate and EndUpdate keep this to one
        // repaint.
        grdRecords.DataSource = mdtRecords;
        grdRecords.EndUpdate();
      }
      catch (Exception er)
      {
        mclsAppSettings.ExHandler.ShowException(er);
      }
    }


    /// <summary>
    /// Loads the focused record into its table object, calls Edit on it and then opens the matching
    /// dialog through RecordDisplay. For Termin, the Read and Edit calls are skipped because
    /// frmAppointment reads the record itself by SelectedId. An empty id or an unknown Type does
    /// nothing.
    /// </summary>
    private void RecordEdit()
    {
      try
      {
        string strId = this.SelectedId;

        if (strId != "")
        {
          switch (this.SelectedType)
          {
            case "Mitarbeiter":
              mclsWorkingTimes.Read(strId, ExHandler.enuExHandling.Insert);
              mclsWorkingTimes.Edit();
              this.RecordDisplay();

              break;

            case "Gerät":
            case "Objekt":
              mclsInstrumentMovements.Read(strId, ExHandler.enuExHandling.Insert);
              mclsInstrumentMovements.Edit();
              this.RecordDisplay();

              break;

            case "Raum":
              mclsRoomsBooking.Read(strId, ExHandler.enuExHandling.Insert);
              mclsRoomsBooking.Edit();
              this.RecordDisplay();

              break;

						case "Termin":
							this.RecordDisplay();

							break;

						case "Aktivität":
							mclsHistory.Read(strId, ExHandler.enuExHandling.Insert);
							mclsHistory.Edit();
							this.RecordDisplay();

							break;
					}
        }
      }
      catch (Exception er)
      {
        mclsAppSettings.ExHandler.ShowException(er);
      }
    }


    /// <summary>
    /// Reads the focused record into its table object and calls Delete(true). Only a true result
    /// reloads the list, so a false result, an empty id or an unknown Type leaves the grid
    /// unchanged.
    /// </summary>
    private void RecordDelete()
    {
      try
      {
        string strId = this.SelectedId;
        bool blnDeleted = false;

        if (strId != "")
        {
          switch (this.SelectedType)
          {
            case "Mitarbeiter":
              mclsWorkingTimes.Read(strId, ExHandler.enuExHandling.Insert);
              blnDeleted = mclsWorkingTimes.Delete(true);

              break;

            case "Gerät":
            case "Objekt":
              mclsInstrumentMovements.Read(strId, ExHandler.enuExHandling.Insert);
              blnDeleted = mclsInstrumentMovements.Delete(true);

              break;

            case "Raum":
              mclsRoomsBooking.Read(strId, ExHandler.enuExHandling.Insert);
              blnDeleted = mclsRoomsBooking.Delete(true);

              break;

						case "Termin":
							mclsAppointments.Read(strId, ExHandler.enuExHandling.Insert);
							blnDeleted = mclsAppointments.Delete(true);

							break;

						case "Aktivität":
							mclsHistory.Read(strId, ExHandler.enuExHandling.Insert);
							blnDeleted = mclsHistory.Delete(true);

							break;
					}

          if (blnDeleted == true)
          {
            this.SearchRecords();
          }
        }
      }
      catch (Exception er)
      {
        mclsAppSettings.ExHandler.ShowException(er);
      }
    }


    /// <summary>
    /// Opens the modal dialog for the focused row's Type with the object RecordEdit has just read,
    /// and disposes the dialog when ShowDialog returns. The list is reloaded only if the dialog has
    /// set mbRecordUpdated.
    /// </summary>
    private void RecordDisplay()
    {
      try
      {
        bool blnDisplayed = false;

        switch (this.SelectedType)
        {
          case "Mitarbeiter":
            frmWorkingTimesDatas fWTDatas = new frmWorkingTimesDatas(mclsAppSettings, mclsWorkingTimes);
            fWTDatas.ShowDialog();
            blnDisplayed = fWTDatas.mbRecordUpdated;
            fWTDatas.Dispose();

            break;

          case "Gerät":
          case "Objekt":
            frmInstrumentBookingDatas fInBookung = new frmInstrumentBookingDatas(mclsAppSettings, mclsInstrumentMovements);
            fInBookung.ShowDialog();
            blnDisplayed = fInBookung.mbRecordUpdated;
            fInBookung.Dispose();

            break;

          case "Raum":
            frmRoomsBookingDatas fRoomBookDat = new frmRoomsBookingDatas(mclsAppSettings, mclsRoomsBooking);
            fRoomBookDat.ShowDialog();
            blnDisplayed = fRoomBookDat.mbRecordUpdated;
            fRoomBookDat.Dispose();

            break;

					case "Termin":
						// frmAppointment gets no table object. It reads the appointment by
						// SelectedId and switches itself to edit mode before it is shown.
						frmAppointment fAppointment = new frmAppointment(mclsAppSettings);
						fAppointment.RecordReadAndDisplay(this.SelectedId, ExHandler.enuExHandling.Insert);
						fAppointment.RecordEdit();
						fAppointment.ShowDialog();
						blnDisplayed = fAppointment.mbRecordUpdated;
						fAppointment.Dispose();

						break;

					case "Aktivität":
						frmAdressHistory fHistory = new frmAdressHistory(mclsAppSettings, mclsHistory);
						fHistory.ShowDialog();
						blnDisplayed = fHistory.mbRecordUpdated;
						fHistory.Dispose();

						break;
				}


        if (blnDisplayed == true)
        {
          this.SearchRecords();
        }
      }
      catch (Exception er)
      {
        mclsAppSettings.ExHandler.ShowException(er);
      }
    }


    /// <summary>
    /// Passes mdtRecords to the scheduler with ID1 and DescriptionLine as the two named columns;
    /// the source prefixes M, G, R, A and H make ID1 values from different tables distinct. The
    /// list is reloaded after the scheduler closes, whether or not anything changed.
    /// </summary>
    private void OpenScheduler(DateTime StartDate)
		{
			try
			{
				frmRessourceScheduler fSchedule = new frmRessourceScheduler(mclsAppSettings, "ID1", "DescriptionLine", mdtRecords, AppRoutines.RessourceTemplateType.TypeAssociatedDocDatas) { mdStartDateTime = StartDate };
				fSchedule.ShowDialog();
				fSchedule.Dispose();
				this.SearchRecords();
			}
			catch (Exception er)
			{
				mclsAppSettings.ExHandler.ShowException(er);
			}
		}


    /// <summary>
    /// SetIniFormValues runs first, while the form and its controls still exist, and it is called
    /// whatever the value of the disposing flag.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      mclsAppSettings.SetIniFormValues(this);

      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }


    #region Windows Form Designer generated code

    /// <summary>
    /// Designer layout. It wires Load, KeyDown, HelpRequested, the grid's DoubleClick and
    /// ShowGridMenu events and the four button clicks. It also sets KeyPreview, which the KeyDown
    /// handler depends on.
    /// </summary>
    private void InitializeComponent()
    {
      DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
      this.grdRecords = new DevExpress.XtraGrid.GridControl();
      this.GridView1 = new DevExpress.XtraGrid.Views.BandedGrid.SDAdvBandedGridView();
      this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
      this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
      this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
      this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
      this.btnScheduler = new DevExpress.XtraEditors.SimpleButton();
      ((System.ComponentModel.ISupportInitialize)(this.grdRecords)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.GridView1)).BeginInit();
      this.SuspendLayout();
      // 
      // grdRecords
      // 
      this.grdRecords.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.grdRecords.Location = new System.Drawing.Point(3, 2);
      this.grdRecords.MainView = this.GridView1;
      this.grdRecords.Name = "grdRecords";
      this.grdRecords.Size = new System.Drawing.Size(521, 303);
      this.grdRecords.TabIndex = 23;
      this.grdRecords.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridView1});
      this.grdRecords.DoubleClick += new System.EventHandler(this.grdRecords_DoubleClick);
      // 
      // GridView1
      // 
      this.GridView1.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBand1});
      this.GridView1.GridControl = this.grdRecords;
      this.GridView1.Name = "GridView1";
      this.GridView1.OptionsMenu.ShowGroupSummaryEditorItem = true;
      this.GridView1.OptionsView.ShowBands = false;
      this.GridView1.OptionsView.ShowGroupPanel = false;
      this.GridView1.ShowGridMenu += new DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler(this.GridView1_ShowGridMenu);
      // 
      // gridBand1
      // 
      this.gridBand1.Caption = "Daten";
      this.gridBand1.Name = "gridBand1";
      this.gridBand1.OptionsBand.ShowCaption = false;
      this.gridBand1.Width = 500;
      // 
      // btnDelete
      // 
      this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.btnDelete.Location = new System.Drawing.Point(51, 311);
      this.btnDelete.Name = "btnDelete";
      this.btnDelete.Size = new System.Drawing.Size(40, 40);
      toolTipTitleItem1.Text = "Löschen";
      superToolTip1.Items.Add(toolTipTitleItem1);
      this.btnDelete.SuperTip = superToolTip1;
      this.btnDelete.TabIndex = 27;
      this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
      // 
      // btnEdit
      // 
      this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.btnEdit.Location = new System.Drawing.Point(5, 311);
      this.btnEdit.Name = "btnEdit";
      this.btnEdit.Size = new System.Drawing.Size(40, 40);
      toolTipTitleItem2.Text = "Bearbeiten";
      superToolTip2.Items.Add(toolTipTitleItem2);
      this.btnEdit.SuperTip = superToolTip2;
      this.btnEdit.TabIndex = 26;
      this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
      // 
      // btnCancel
      // 
      this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnCancel.Location = new System.Drawing.Point(476, 311);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(40, 40);
      toolTipTitleItem3.Text = "Abbrechen";
      superToolTip3.Items.Add(toolTipTitleItem3);
      this.btnCancel.SuperTip = superToolTip3;
      this.btnCancel.TabIndex = 30;
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // btnScheduler
      // 
      this.btnScheduler.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnScheduler.Location = new System.Drawing.Point(303, 311);
      this.btnScheduler.Name = "btnScheduler";
      this.btnScheduler.Size = new System.Drawing.Size(40, 40);
      toolTipTitleItem4.Text = "Scheduler";
      superToolTip4.Items.Add(toolTipTitleItem4);
      this.btnScheduler.SuperTip = superToolTip4;
      this.btnScheduler.TabIndex = 43;
      this.btnScheduler.Click += new System.EventHandler(this.btnScheduler_Click);
      // 
      // frmDocs_AssociatedDatas
      // 
      this.ClientSize = new System.Drawing.Size(528, 356);
      this.Controls.Add(this.btnScheduler);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnDelete);
      this.Controls.Add(this.btnEdit);
      this.Controls.Add(this.grdRecords);
      this.KeyPreview = true;
      this.Name = "frmDocs_AssociatedDatas";
      this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
      this.Tag = "LoadDevExSpellChecker=False";
      this.Text = "Verknüpfte Daten";
      this.Load += new System.EventHandler(this.frmDocs_AssociatedDatas_Load);
      this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmDocs_AssociatedDatas_HelpRequested);
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmDocs_AssociatedDatas_KeyDown);
      ((System.ComponentModel.ISupportInitialize)(this.grdRecords)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
      this.ResumeLayout(false);
    }

    #endregion
	}
}
