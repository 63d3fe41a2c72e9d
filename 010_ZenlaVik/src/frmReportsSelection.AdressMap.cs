/*
 * Loads the rows of the current report query, turns them into geodata, orders them into a tour
 * with GeoTourFinder, writes that tour to a per-user config file and starts the map program with
 * it. A wait form stays open throughout, and any exception goes to the application's exception
 * handler.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using ZallaFen;
using ZallaFen.DBConnection;
using ZallaFen.SDListSelItems;
using System.Linq;

namespace ZenlaVik
{
  public partial class frmReportsSelection : DevExpress.XtraEditors.XtraForm
  {

    private void ShowAdressinMap()
    {
      // Create Geodata
      WaitForm.ShowWaitForm(mclsAppSettings.OpticalStyle, "Ermittle Geodaten",
        "Lade Daten, bitte warten ...", this.Handle);
      try
      {
        string sqlQuery = this.GetSqlQuery();

        System.Data.IDataAdapter Adapter = SDDBConnection.GetAdapter
          (mclsAppSettings.Connection, sqlQuery);
        // The adapter timeout is set to 120 for this query.
        SDDBConnection.SetAdapterTimeout(Adapter, 120, SDDBConnection.GetConnectionType(mclsAppSettings.Connection));
        System.Data.DataSet dsFill = new System.Data.DataSet();
        Adapter.Fill(dsFill);

        // The table is copied so it stays usable after the DataSet is disposed.
        System.Data.DataTable dtData = dsFill.Tables[0].Copy();
        dsFill.Dispose();

        if (dtData != null)
        {
          bool bolEmpty = false;
          var geoList = AppRoutines.GenerateGeoList(dtData, mclsAppSettings);
          // The flag passed to FindTour is set only when the geo list has more entries than the
          // query returned rows.
          if (geoList.Count > dtData.Rows.Count)
            bolEmpty = true;
          GeoTourFinder Finder = new GeoTourFinder(geoList, 500);
          Finder.FindTour(bolEmpty);
          GeoTour Tour = Finder.FoundTour;
          string strFile = Routines.AddSlashToPath(AppSettings.AppPath, true) + "SDMapConfig_" + mclsAppSettings.UserId + ".txt";
          Tour.GenerateFile(strFile, mclsAppSettings.OpticalStyle, true, true, true);
          // The config path is wrapped in quotes so a path containing spaces reaches the program
          // as one argument.
          RoutinesWin32.ExecProgram(mclsAppSettings.IniValues.SDMapPath, "ConfigFile=\"" + strFile + "\"", false);
        }
      }
      catch (Exception exc)
      {
        mclsAppSettings.ExHandler.ShowException(exc);
      }
      finally
      {
        // Runs even after an error, so the wait form never stays open.
        WaitForm.CloseForm();
      }
    }

  }
}
