/*
 * Fills the combo boxes at the bottom of the today form, each from a SQL query whose text the
 * method builds by hand. Each method picks one of three SQL dialects by
 * `mclsAppSettings.mDatabaseType`: Access, SQL Server/SQLite, or a CONCAT/DATE_FORMAT dialect for
 * every other type. Each query yields an ID column and a display text column named Lettering. The
 * methods fill a DataSet through `SDDBConnection.GetAdapter` and bind the resulting table to the
 * combo. Most of them insert a summary row at index 0 and select it. Errors in any step are caught
 * and passed to `ExHandler.ShowException`, so a failed query leaves the combo as it was.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZallaFen;
using DevExpress.XtraEditors;
using static ZallaFen.DataHandler;

namespace ZenlaVik
{
    public partial class frmToday : DevExpress.XtraEditors.XtraForm
    {
        #region "Bottom-Combos füllen"
        /// <summary>
        /// Termine
        /// </summary>
        private void FillComboAppointments(ZallaFen.Controls.IO.SDComboBox cmbX, DateTime fromDate, DateTime toDate)
        {
            // Lists appointments whose start falls between the start of fromDate and the end of
            // toDate, as "start-end subject" lines with a count row on top.
            try
            {
                DataSet ds = new DataSet();
                DataTable dtb;
                string sqlStr;

                if (mclsAppSettings.mDatabaseType == SupportedDatabases.Access)
                {
                    // Access builds the time text with Format, so both times come out as two-digit
                    // hours and minutes, such as "09:05".
                    sqlStr = "SELECT DISTINCT ID, (Format(T.Begins, 'hh:mm') + '-' + Format(T.Ends, 'hh:mm') + ' ' + T.Subject) AS Lettering";
                }
                else if (mclsAppSettings.mDatabaseType == SupportedDatabases.SQLServer || mclsAppSettings.mDatabaseType == SupportedDatabases.SQLite)
                {
                    sqlStr = "SELECT DISTINCT ID, (CAST(DATEPART(hh, T.Begins) AS nvarchar) + ':' + CAST(DATEPART(mi, T.Begins) AS nvarchar) + '-' + CAST(DATEPART(hh, T.Ends) AS nvarchar) + ':' + CAST(DATEPART(mi, T.Ends) AS nvarchar) + ' ' + T.Subject) AS Lettering";
                }
                else
                {
                    sqlStr = "SELECT DISTINCT ID, CONCAT(CAST(Hour(T.Begins) AS char), ':', CAST(Minute(T.Begins) AS char), '-', CAST(Hour(T.Ends) AS char), ':', CAST(Minute(T.Ends) AS char), ' ', T.Subject) AS Lettering";
                }

                // With the employee-appointments option off, only the appointments table is
                // queried. With it on, the contact link table is left-joined so the user's linked
                // appointments can match too.
                if (mclsAppSettings.IniValues.ApointmentShowEmployeesAppointments == false)
                {
                    // The day bounds pad each date to 00:00:00 and 23:59:59, so the range includes
                    // both whole days. If fromDate equals toDate, the query covers exactly that
                    // one day. The trailing " AND " relies on the next block always appending a
                    // condition.
                    sqlStr += " FROM tblAppointments T" + " WHERE T.Begins >= " + CSqlDateTime(fromDate.ToShortDateString() + " 00:00:00", mclsAppSettings.mDatabaseType) + " AND T.Begins <= " + CSqlDateTime(toDate.ToShortDateString() + " 23:59:59", mclsAppSettings.mDatabaseType) + " AND ";
                }
                else
                {
                    // The join can produce one row per linked contact for the same appointment;
                    // the DISTINCT in the select list collapses those rows back to one per
                    // appointment.
                    sqlStr += " FROM tblAppointments T LEFT JOIN tblAppointments_Contacts C ON T.ID=C.IdAppointment" + " WHERE T.Begins >= " + CSqlDateTime(fromDate.ToShortDateString() + " 00:00:00", mclsAppSettings.mDatabaseType) + " AND T.Begins <= " + CSqlDateTime(toDate.ToShortDateString() + " 23:59:59", mclsAppSettings.mDatabaseType) + " AND ";
                }

                if (mclsAppSettings.IniValues.ApointmentShowEmployeesAppointments == false)
                {
                    //Only show appointments of current user not assigned to other employee:
                    if (string.IsNullOrEmpty(mclsAppSettings.UserId))
                    {
                        // Without a user id, only appointments not assigned to any employee are
                        // shown.
                        sqlStr += "(T.IdEmployee='' OR T.IdEmployee IS NULL)";
                    }
                    else
                    {
                        // Single quotes in the user id are doubled so the id stays inside the SQL
                        // string literal; for example, O'Neil becomes O''Neil.
                        sqlStr += "T.IdEmployee='" + mclsAppSettings.UserId.Replace("'", "''") + "'";
                    }
                }
                else
                {
                    //Show also assigned appointments:
                    if (string.IsNullOrEmpty(mclsAppSettings.UserId))
                    {
                        sqlStr += "((T.IdEmployee='' OR T.IdEmployee IS NULL))";
                    }
                    else
                    {
                        // Matches appointments that are assigned to the user directly, or where
                        // the user is the employee on a linked contact row.
                        sqlStr += "(T.IdEmployee='" + mclsAppSettings.UserId.Replace("'", "''") + "' OR C.IdEmployee='" + mclsAppSettings.UserId.Replace("'", "''") + "')";
                    }
                }

                // Display and value members are set before binding, so the combo shows Lettering
                // and returns ID from the first bound row on.
                cmbX.DisplayMember = "Lettering";
                cmbX.ValueMember = "ID";

                ZallaFen.DBConnection.SDDBConnection.GetAdapter(mclsAppSettings.Connection, sqlStr).Fill(ds);

                // The copied table no longer belongs to the DataSet, so the DataSet can be
                // disposed while the copy stays bound to the combo.
                dtb = ds.Tables[0].Copy();
                ds.Dispose();

                // The count is read before the insert, so it excludes the header row. For example,
                // three appointments give "3 Termin(e)" at index 0, with an empty ID.
                DataRow newDR = dtb.NewRow();
                newDR[cmbAppointmentsToday.ValueMember] = "";
                newDR[cmbAppointmentsToday.DisplayMember] = dtb.Rows.Count.ToString() + " Termin(e)";
                dtb.Rows.InsertAt(newDR, 0);

                // Binding and then selecting index 0 shows the count row rather than the first
                // appointment.
                cmbX.DataSource = dtb;
                cmbX.SelectedIndex = 0;
            }
            catch (System.Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Aktivitäten
        /// </summary>
        private void FillComboActivities(ZallaFen.Controls.IO.SDComboBox cmbX, DateTime date)
        {
            // Lists activity history entries, each shown as "date start-end subject", sorted by
            // report date.
            try
            {
                DataSet ds = new DataSet();
                DataTable dtb;
                string sqlStr;

                if (mclsAppSettings.mDatabaseType == SupportedDatabases.Access)
                {
                    sqlStr = "SELECT ID, (Format(T.DateOfReport, 'dd.MM.yyyy') + ' ' + Format(T.DateOfReport, 'hh:mm') + '-' + Format(T.DateOfReportEnd, 'hh:mm') + ' ' + T.Subject) AS Lettering";
                }
                else if (mclsAppSettings.mDatabaseType == SupportedDatabases.SQLServer || mclsAppSettings.mDatabaseType == SupportedDatabases.SQLite)
                {
                    // RIGHT('00' + value, 2) pads each part to two digits. For example, day 5
                    // becomes "05", so the text reads like "05.03.2024 09:00-10:30 ...".
                    sqlStr = "SELECT ID, (RIGHT('00' + CAST(DATEPART(day, T.DateOfReport) AS nvarchar(2)), 2) + '.' + RIGHT('00' + CAST(DATEPART(month, T.DateOfReport) AS nvarchar(2)), 2) + '.' + CAST(DATEPART(year, T.DateOfReport) AS nvarchar) + ' ' + RIGHT('00' + CAST(DATEPART(hh, T.DateOfReport) AS nvarchar(2)), 2) + ':' + RIGHT('00' + CAST(DATEPART(mi, T.DateOfReport) AS nvarchar(2)), 2) + '-' + RIGHT('00' + CAST(DATEPART(hh, T.DateOfReportEnd) AS nvarchar(2)), 2) + ':' + RIGHT('00' + CAST(DATEPART(mi, T.DateOfReportEnd) AS nvarchar(2)), 2) + ' ' + T.Subject) AS Lettering";
                }
                else
                {
                    sqlStr = "SELECT ID, CONCAT(CAST(DATE_FORMAT(T.DateOfReport, '%d.%m.%Y') AS char), ' ', CAST(DATE_FORMAT(T.DateOfReport, '%H:%i') AS char), '-', CAST(DATE_FORMAT(T.DateOfReportEnd, '%H:%i') AS char), ' ', T.Subject) AS Lettering";
                }

                // An entry appears if it falls on the given day or is not yet completely
                // processed, so unfinished older activities stay visible on later days.
                sqlStr += " FROM tblAdress_History T WHERE ((T.DateOfReport >= " + CSqlDateTime(date.ToShortDateString() + " 00:00:00", mclsAppSettings.mDatabaseType) + " AND T.DateOfReport <= " + CSqlDateTime(date.ToShortDateString() + " 23:59:59", mclsAppSettings.mDatabaseType) + ") OR (T.IsCompletelyProcessed=" + CSqlBool(false, mclsAppSettings.mDatabaseType) + "))";
                // This AND applies to the whole parenthesised date-or-open condition above, and
                // the employee filter below always supplies its right-hand side.
                sqlStr += " AND ";


                // An empty user id or the user id ADMIN both lead to showing only entries where
                // neither employee column is set.
                if (string.IsNullOrEmpty(mclsAppSettings.UserId) || mclsAppSettings.UserId == "ADMIN")
                {
                    sqlStr += "((T.IdEmployee1='' OR T.IdEmployee1 IS NULL) AND (T.IdEmployee2='' OR T.IdEmployee2 IS NULL))";
                }
                else
                {
                    // Either of the two employee columns matching the user includes the entry.
                    sqlStr += "(T.IdEmployee1='" + mclsAppSettings.UserId.Replace("'", "''") + "' OR T.IdEmployee2='" + mclsAppSettings.UserId.Replace("'", "''") + "')";
                }

                sqlStr += " ORDER BY T.DateOfReport ASC";

                cmbX.DisplayMember = "Lettering";
                cmbX.ValueMember = "ID";

                ZallaFen.DBConnection.SDDBConnection.GetAdapter(mclsAppSettings.Connection, sqlStr).Fill(ds);

                dtb = ds.Tables[0].Copy();
                ds.Dispose();

                // The header row holds the number of fetched activities, counted before the header
                // is inserted.
                DataRow newDR = dtb.NewRow();
                newDR[cmbAppointmentsToday.ValueMember] = "";
                newDR[cmbAppointmentsToday.DisplayMember] = dtb.Rows.Count.ToString() + " Aktivität(en)";
                dtb.Rows.InsertAt(newDR, 0);

                cmbX.DataSource = dtb;
                cmbX.SelectedIndex = 0;
            }
            catch (System.Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        /// <summary>
        /// Nicht freigebene Termine
        /// </summary>
        private void FillComboNotApprovedAppointments(ZallaFen.Controls.IO.SDComboBox cmbX)
        {
            // Lists every appointment whose approval flag is false or null, with no date limit,
            // oldest first.
            try
            {
                DataSet ds = new DataSet();
                DataTable dtb;
                string sqlStr;

                if (mclsAppSettings.mDatabaseType == SupportedDatabases.Access)
                {
                    sqlStr = "SELECT ID, (Format(T.Begins, 'dd.MM.yyyy') + ' ' + Format(T.Begins, 'hh:mm') + '-' + Format(T.Ends, 'hh:mm') + ' ' + T.Subject) AS Lettering";
                }
                else if (mclsAppSettings.mDatabaseType == SupportedDatabases.SQLServer || mclsAppSettings.mDatabaseType == SupportedDatabases.SQLite)
                {
                    sqlStr = "SELECT ID, (RIGHT('00' + CAST(DATEPART(day, T.Begins) AS nvarchar(2)), 2) + '.' + RIGHT('00' + CAST(DATEPART(month, T.Begins) AS nvarchar(2)), 2) + '.' + CAST(DATEPART(year, T.Begins) AS nvarchar) + ' ' + RIGHT('00' + CAST(DATEPART(hh, T.Begins) AS nvarchar(2)), 2) + ':' + RIGHT('00' + CAST(DATEPART(mi, T.Begins) AS nvarchar(2)), 2) + '-' + RIGHT('00' + CAST(DATEPART(hh, T.Ends) AS nvarchar(2)), 2) + ':' + RIGHT('00' + CAST(DATEPART(mi, T.Ends) AS nvarchar(2)), 2) + ' ' + T.Subject) AS Lettering";
                }
                else
                {
                    sqlStr = "SELECT ID, CONCAT(CAST(DATE_FORMAT(T.Begins, '%d.%m.%Y') AS char), ' ',CAST(DATE_FORMAT(T.Begins, '%H:%i') AS char), '-', CAST(DATE_FORMAT(T.Ends, '%H:%i') AS char), ' ', T.Subject) AS Lettering";
                }

                // CSqlVal renders false in the current dialect; appointments with a null
                // IsApproved are treated as not approved as well.
                sqlStr += " FROM tblAppointments T WHERE IsApproved=" + CSqlVal(false, ZallaFen.DataTypes.enuSDTypeCodes.SDBoolean, mclsAppSettings.mDatabaseType) + " OR IsApproved IS NULL";

                sqlStr += " ORDER BY T.Begins ASC";

                cmbX.DisplayMember = "Lettering";
                cmbX.ValueMember = "ID";

                ZallaFen.DBConnection.SDDBConnection.GetAdapter(mclsAppSettings.Connection, sqlStr).Fill(ds);

                // The table is used directly from the DataSet; the DataSet is not disposed here,
                // so it keeps owning the bound table.
                dtb = ds.Tables[0];

                DataRow newDR = dtb.NewRow();
                newDR[cmbAppointmentsToday.ValueMember] = "";
                // Same header row pattern: the count of fetched appointments goes at index 0 with
                // an empty ID.
                newDR[cmbAppointmentsToday.DisplayMember] = ($"{dtb.Rows.Count} Termin(e)");
                dtb.Rows.InsertAt(newDR, 0);

                cmbX.DataSource = dtb;
                cmbX.SelectedIndex = 0;
            }
            catch (System.Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        /// <summary>
        /// Dokumente
        /// </summary>
        private void FillComboDocs(ZallaFen.Controls.IO.SDComboBox cmbX, int idDocType)
        {
            // Lists documents of one document type that are not completely processed, joined
            // through their recipients to the address for its Matchcode.
            try
            {
                DataSet ds = new DataSet();
                DataTable dtb;
                string sqlStr;

                if (mclsAppSettings.mDatabaseType == SupportedDatabases.Access)
                {
                    // The ID is a composite text key "company-doctype-doc"; for example, company
                    // 1, type 15 and doc 1234 give "1-15-1234". Access pads the document number to
                    // eight digits in the display text.
                    sqlStr = "SELECT (CSTR(D.IdCompany) + '-' + CSTR(D.IdDocType) + '-' + CSTR(D.IdDoc)) AS ID," +
                        "(CSTR(D.IdCompany) + '/' + FORMAT(D.IdDoc, '00000000') + ' vom ' + CSTR(D.DocDate) + ' ' + FORMAT(D.Subject) + ' (' + A.Matchcode + ')') AS Lettering";
                }
                else if (mclsAppSettings.mDatabaseType == SupportedDatabases.SQLServer || mclsAppSettings.mDatabaseType == SupportedDatabases.SQLite)
                {
                    sqlStr = "SELECT (CAST(D.IdCompany AS nvarchar) + '-' + CAST(D.IdDocType AS nvarchar) + '-' + CAST(D.IdDoc AS nvarchar)) AS ID, " +
                        "(CAST(D.IdCompany AS nvarchar) + '/' + CAST(D.IdDoc AS nvarchar) + ' vom ' + CONVERT(nvarchar, D.DocDate, 104) + ' ' + ISNULL(D.Subject,'') + ' (' + A.Matchcode + ')') AS Lettering";
                }
                else
                {
                    sqlStr = "SELECT (CONCAT(CAST(D.IdCompany AS char), '-', CAST(D.IdDocType AS char), '-', CAST(D.IdDoc AS char))) AS ID, " +
                        "(CONCAT(CAST(D.IdCompany AS char), '/', CAST(D.IdDoc AS char), ' vom ', CAST(DATE_FORMAT(CAST(D.DocDate AS date), '%d.%m.%Y') AS char), ' ', IFNULL(D.Subject,''), ' (', A.Matchcode, ')')) AS Lettering";
                }

                // idDocType is placed into the SQL as an integer literal. The nested join requires
                // a recipient row, so a document with no recipient does not appear.
                sqlStr += " FROM tblDocs D INNER JOIN (tblAdress A INNER JOIN  tblDocs_Recipients R ON A.ID = R.IdAdress) ON (D.IdDoc = R.IdDoc) AND (D.IdDocType = R.IdDocType) AND (D.IdCompany = R.IdCompany) WHERE D.IdDocType=" + idDocType + " AND D.CompletelyProcessed=0";

                //I know it's not 100% correct to list orders by deliveryPromisedDate but there's no cleaner reason to why those documents remain outstanding open
                //therefore it helps in most cases to look overdue orders, which should theorectically be sorted by deliveryPromisedDate
                if (idDocType == 15 && mclsAppSettings.IniValues.FormToday_OrdersOrderByDocDate == false)
                {
                    // For document type 15, the list is sorted by delivery date unless the ini
                    // option to sort orders by document date is set; every other type is sorted by
                    // document date, newest first.
                    sqlStr += " ORDER BY D.DeliveryDate DESC";
                }
                else
                {
                    sqlStr += " ORDER BY D.DocDate DESC";
                }

                // The value member is the composite ID text built above, so the selected value
                // identifies company, type and document together.
                cmbX.DisplayMember = "Lettering";
                cmbX.ValueMember = "ID";

                ZallaFen.DBConnection.SDDBConnection.GetAdapter(mclsAppSettings.Connection, sqlStr).Fill(ds);

                dtb = ds.Tables[0];
                DataRow newDR = dtb.NewRow();
                // Here the header row is keyed through cmbX itself, and its count excludes the
                // header row.
                newDR[cmbX.ValueMember] = "";
                newDR[cmbX.DisplayMember] = dtb.Rows.Count + " Dokument(e)";
                dtb.Rows.InsertAt(newDR, 0);

                cmbX.DataSource = dtb;
                cmbX.SelectedIndex = 0;
            }
            catch (System.Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Offene Buchungen
        /// </summary>
        private void FillComboInvoices()
        {
            // Lists unpaid vouchers, meaning those with no payment date, and adds a net total to
            // the header row. This method always fills cmbInvoices and takes no parameter.
            try
            {
                DataSet ds = new DataSet();
                DataTable dtb;
                string sqlStr = "";

                if (mclsAppSettings.mDatabaseType == SupportedDatabases.Access)
                {
                    // Access computes the due date by adding PaymentDays to the voucher date with
                    // DATEADD in days; for example, 30 days after 01.03 is 31.03.
                    sqlStr = "SELECT V.IdAuto,V.IdDocType,V.NetAmount,DateOfVoucher,(DocTextAccountancy + ' ' + CSTR(V.IdCompany) + '/' + FORMAT(V.IdDoc, '00000000') + ' vom ' + CSTR(V.DateOfVoucher) + ' : ' + FORMAT(V.GrossAmount, '0.00') + ' fällig am ' +  CSTR(DATEADD('d', V.PaymentDays, DateOfVoucher)) + ' (' + FORMAT(A.Matchcode) + ')') AS Lettering";
                }
                else if (mclsAppSettings.mDatabaseType == SupportedDatabases.SQLServer || mclsAppSettings.mDatabaseType == SupportedDatabases.SQLite)
                {
                    sqlStr = "SELECT V.IdAuto,V.IdDocType,V.NetAmount,DateOfVoucher,(DocTextAccountancy + ' ' + CAST(V.IdCompany AS nvarchar) + '/' + CAST(V.IdDoc AS nvarchar) + ' vom ' + CONVERT(nvarchar, V.DateOfVoucher, 104) + ' : ' + CAST(V.GrossAmount  AS nvarchar) + ' fällig am ' +  CONVERT(nvarchar, DATEADD(d, V.PaymentDays, DateOfVoucher), 104) + ISNULL('', ' (' + A.Matchcode + ')')) AS Lettering";
                }
                else
                {
                    sqlStr = "SELECT V.IdAuto,V.IdDocType,V.NetAmount,DateOfVoucher,(CONCAT(DocTextAccountancy, ' ', CAST(V.IdCompany AS char), '/', CAST(V.IdDoc AS char), ' vom ', CAST(DATE_FORMAT(CAST(V.DateOfVoucher AS date), '%d.%m.%Y') AS char), ' : ', CAST(ROUND(V.GrossAmount, 2) AS char), ' fällig am ', CAST(DATE_FORMAT(DATE_ADD(CAST(DateOfVoucher AS date), INTERVAL V.PaymentDays DAY), '%d.%m.%Y') AS char), IFNULL('', CONCAT(' (', A.Matchcode, ')')))) AS Lettering";
                }

                // The inner join to the document type table supplies DocTextAccountancy, so a
                // voucher whose type is missing there is dropped. The address join is a left join,
                // so vouchers without an address still appear.
                sqlStr += " FROM (tblVouchers V INNER JOIN tblDocs_Types T ON T.ID = V.IdDocType)" +
" LEFT JOIN tblAdress A ON A.ID=V.IdAdress" +
" WHERE V.DateOfPayment IS NULL";

                // With this ini option set, only vouchers of types 30, 35 and 45 are listed.
                if (mclsAppSettings.IniValues.FormToday_ShowOnlySalesVouchers == true)
                {
                    sqlStr += " AND V.IdDocType IN (30, 35, 45)"; //Nur Verkaufsrechnungen (dies ist nicht ganz sauber, im Idealfall hätten wir ein Kennzeichen am DocType ob es eine Verkaufsrechnung ist
                }

                sqlStr += " ORDER BY V.DateOfVoucher DESC";

                cmbInvoices.DisplayMember = "Lettering";
                cmbInvoices.ValueMember = "IdAuto";

                ZallaFen.DBConnection.SDDBConnection.GetAdapter(mclsAppSettings.Connection, sqlStr).Fill(ds);

                dtb = ds.Tables[0];

                // Net amounts of types 35 and 50 are subtracted and all other types are added. For
                // example, type 30 with 100 and type 35 with 40 give a sum of 60.
                double sum = 0;
                foreach (DataRow dr in dtb.Rows)
                {
                    // The column is read under the name IdDoctype and cast straight to Int32, so
                    // the provider must return it as a 32-bit integer.
                    if ((Int32)dr["IdDoctype"] == 35 || (Int32)dr["IdDoctype"] == 50)
                        sum -= ZallaFen.DataHandler.CDouble(dr["NetAmount"]);
                    else
                        sum += ZallaFen.DataHandler.CDouble(dr["NetAmount"]);
                }

                // Unlike the other combos, the header value here is the integer 0, matching the
                // IdAuto value member.
                DataRow newDR = dtb.NewRow();
                newDR[cmbInvoices.ValueMember] = 0; ;
                // The sum is formatted with two decimals and group separators of the current
                // culture, after the row count taken before the insert.
                newDR[cmbInvoices.DisplayMember] = dtb.Rows.Count + " Buchung(en) - Nettosumme " + sum.ToString("#,##0.00");
                dtb.Rows.InsertAt(newDR, 0);

                cmbInvoices.DataSource = dtb;
                cmbInvoices.SelectedIndex = 0;
            }
            catch (System.Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        /// <summary>
        /// Geburtstage
        /// </summary>
        private void FillComboBirthdays()
        {
            // Lists contact and employee birthdays that fall in the current week and moves the
            // selection to the nearest upcoming one. No header row is added.
            try
            {
                DataSet ds = new DataSet();
                DataTable dtb;
                string sqlStr = "";
                string where = "";

                // The week runs seven days from the first day of today's week number, ending at
                // the start date plus six days.
                DateTime dtwStart = DateTimeUtilities.FirstDayOfWeek(DateTime.Today.Year, DateTimeUtilities.Week(DateTime.Today));
                DateTime dtwEnd = dtwStart.AddDays(6);
                // If the week stays in one month, a single day range is enough. If it crosses a
                // month, two ranges are joined with OR; for example, 29.01 to 04.02 gives January
                // day 29 or later, or February day 4 or earlier.
                if (dtwStart.Month == dtwEnd.Month)
                    where = " WHERE MONTH(Birthday)=" + dtwStart.Month + " AND DAY(Birthday) BETWEEN " + dtwStart.Day + " AND " + dtwEnd.Day;
                else
                    where = " WHERE ((MONTH(Birthday)=" + dtwStart.Month + " AND DAY(Birthday)>=" + dtwStart.Day + ") OR (MONTH(Birthday)=" + dtwEnd.Month + " AND DAY(Birthday)<=" + dtwEnd.Day + "))";

                if (mclsAppSettings.mDatabaseType == SupportedDatabases.Access)
                {
                    // The UNION merges contacts and employees into one list with the same four
                    // columns, and the same where clause applies to both halves.
                    sqlStr = "SELECT IdAuto AS ID, DATEPART('m', Birthday) AS BMonth, DATEPART('d', Birthday) AS BDay, FORMAT(Birthday) + ' - ' + Surname + ', ' + Forename AS Lettering FROM tblAdress_Contacts AS C1" + where;
                    sqlStr += " UNION SELECT ID, DATEPART('m', Birthday) AS BMonth, DATEPART('d', Birthday) AS BDay, FORMAT(Birthday) + ' - ' + Surname + ', ' + Forename AS Lettering FROM tblEmployees AS E" + where;
                }
                else if (mclsAppSettings.mDatabaseType == SupportedDatabases.SQLServer || mclsAppSettings.mDatabaseType == SupportedDatabases.SQLite)
                {
                    sqlStr = "SELECT IdAuto AS ID, DATEPART(m, Birthday) AS BMonth, DATEPART(d, Birthday) AS BDay, CONVERT(nvarchar, Birthday, 104) + ' - ' + Surname + ', ' + Forename AS Lettering FROM tblAdress_Contacts AS C1" + where;
                    sqlStr += " UNION SELECT ID, DATEPART(m, Birthday) AS BMonth, DATEPART(d, Birthday) AS BDay, CONVERT(nvarchar, Birthday, 104) + ' - ' + Surname + ', ' + Forename AS Lettering FROM tblEmployees AS E" + where;
                }
                else
                {
                    sqlStr = "SELECT IdAuto AS ID, MONTH(Birthday) AS BMonth, DAY(Birthday) AS BDay,  CONCAT(CAST(DATE_FORMAT(Birthday, '%d.%m.%Y') as char), ' - ', Surname, ', ', Forename) AS Lettering FROM tblAdress_Contacts AS C1" + where;
                    sqlStr += " UNION SELECT ID, MONTH(Birthday) AS BMonth, DAY(Birthday) AS BDay, CONCAT(CAST(DATE_FORMAT(Birthday, '%d.%m.%Y') as char), ' - ', Surname, ', ', Forename) AS Lettering FROM tblEmployees AS E" + where;
                }

                cmbBirthdays.DisplayMember = "Lettering";
                cmbBirthdays.ValueMember = "ID";

                ZallaFen.DBConnection.SDDBConnection.GetAdapter(mclsAppSettings.Connection, sqlStr).Fill(ds);
                dtb = ds.Tables[0];

                // Binding to the table shows rows through its DefaultView, so the filter and sort
                // set below also change what the combo lists.
                cmbBirthdays.DataSource = dtb;

                // The view hides rows without a birth month and orders the rest by month and day.
                DataView dtv = dtb.DefaultView;
                dtv.RowFilter = "BMonth IS NOT NULL";
                dtv.Sort = "BMonth, BDay ASC";

                // The search starts at 31 December of this year and keeps only dates from today on
                // that are earlier than the current best match. Each hit narrows the window
                // further.
                DateTime closest = new DateTime(DateTime.Now.Year, 12, 31);
                object idSelected = null;
                // The loop walks the table rows, not the sorted view, so the result is the
                // earliest upcoming date whatever the display order.
                for (int i = 0; i < dtb.Rows.Count; i++)
                {
                    // Rows with a month that is not positive are skipped. So is a day that does
                    // not exist this year, such as 29 February in a non-leap year, because
                    // building that date would throw.
                    if (DataHandler.CInt(dtb.Rows[i]["BMonth"]) > 0
                        && Convert.ToInt32(dtb.Rows[i]["BDay"]) <= DateTime.DaysInMonth(DateTime.Now.Year, Convert.ToInt32(dtb.Rows[i]["BMonth"])))
                    {
                        // The birthday is moved into the current year so it can be compared with
                        // today's date.
                        DateTime bd = new DateTime(DateTime.Now.Year, Convert.ToInt32(dtb.Rows[i]["BMonth"]), Convert.ToInt32(dtb.Rows[i]["BDay"]));
                        if (bd.CompareTo(DateTime.Today) >= 0 && bd.CompareTo(closest) < 0)
                        {
                            closest = bd;
                            idSelected = dtb.Rows[i]["ID"];
                        }
                    }
                }
                // When no birthday lies ahead this year, the combo keeps whatever the binding
                // selected.
                if (idSelected != null) ZallaFen.ScreenHandler.ComboLocate(cmbBirthdays, idSelected);
            }
            catch (System.Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        #endregion //"Combos füllen"

    }
}
