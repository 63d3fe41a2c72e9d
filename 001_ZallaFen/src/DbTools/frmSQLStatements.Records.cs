using System.Data;
using ZallaFen.DBConnection;

namespace DbTools
{
    public partial class frmSQLStatements
    {
        /// <summary>
        /// Shows the records of the table chosen on the table-info page in the grid; the columns
        /// are built anew from the table.
        /// </summary>
        private void DisplayRecords(string Tablename)
        {
            DataSet dsRecords = new DataSet(Tablename);
            IDataAdapter adpRecords = SDDBConnection.GetAdapter(this.mconDb, "SELECT * FROM " + Tablename);
            SDDBConnection.SetAdapterTimeout(adpRecords, 900);
            adpRecords.Fill(dsRecords);
            this.GridView1.Columns.Clear();
            this.grdDatas.DataSource = dsRecords.Tables[0];
        }
    }
}
