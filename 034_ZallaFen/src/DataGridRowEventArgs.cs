/*
 * Event arguments that carry one DataRow to event handlers, exposing it read-only through a
 * property.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace ZallaFen
{
    public class DataGridRowEventArgs : EventArgs
    {
        private DataRow dr;
        public DataGridRowEventArgs(DataRow row)
        {
            // The row is stored as given, without a null check.
            dr = row;
        }
        public System.Data.DataRow DataRow
        {
            get
            {
                return dr;
            }
        }
    }
}
