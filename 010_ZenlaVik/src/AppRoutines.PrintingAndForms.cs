/*
 * Turns query results and data tables into printed or previewed reports, builds name strings,
 * opens attached files, and opens application forms by name. The three print routines share one
 * sequence: create a report editor for a template, load the template off screen, insert one detail
 * row per record with a progress window, then either print and dispose the editor or show it as a
 * preview. PrintActivities and PrintAppointments first enrich each row by reading the referenced
 * database records. FormDisplay uses GetFormByName to create a form and reuses an open form that
 * has the same name and tag.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

using SDItemsStock;
using BelmeTo;
using ZallaFen;
using DBConnection = ZallaFen.DBConnection;
using ZenlaVik.Tables;

namespace ZenlaVik
{
    public partial class AppRoutines
    {
        /// <summary>
        /// Returns one row per column of the query result, holding the column name, the full .NET
        /// type name, the caption and a primary key flag. FillSchema with SchemaType.Source reads
        /// only the column layout, so no data rows are fetched.
        /// </summary>
        public static DataTable DataTableSchema(IDbConnection con, string sSql)
        {
            // The four result columns are defined before the try block, so even a failed query
            // returns a table with this layout.
            DataTable dtResult = new DataTable();
            DataColumn myNewColumn;
            myNewColumn = new DataColumn
            {
                DataType = Type.GetType("System.String"),
                ColumnName = "ColumnName"
            };
            dtResult.Columns.Add(myNewColumn);
            myNewColumn = new DataColumn
            {
                DataType = Type.GetType("System.String"),
                ColumnName = "ColumnType"
            };
            dtResult.Columns.Add(myNewColumn);
            myNewColumn = new DataColumn
            {
                DataType = Type.GetType("System.String"),
                ColumnName = "Caption"
            };
            dtResult.Columns.Add(myNewColumn);
            myNewColumn = new DataColumn
            {
                DataType = Type.GetType("System.Boolean"),
                ColumnName = "IsPrimaryKey"
            };
            dtResult.Columns.Add(myNewColumn);

            try
            {
                DataRow newRow;
                DataSet dsSchema = new DataSet();
                // Tables[0] is the table that FillSchema created from the first result set of
                // sSql; if the query yields no table, the index throws and the catch below handles
                // it.
                DBConnection.SDDBConnection.GetAdapter(con, sSql).FillSchema(dsSchema, SchemaType.Source);
                foreach (DataColumn dc in dsSchema.Tables[0].Columns)
                {
                    newRow = dtResult.NewRow();
                    newRow["ColumnName"] = dc.ColumnName;
                    newRow["ColumnType"] = dc.DataType.FullName;
                    newRow["Caption"] = dc.Caption;
                    // The flag is whatever ArrayContainsField returns for the schema's PrimaryKey
                    // columns and this column's name, so it depends on the adapter having reported
                    // key information.
                    newRow["IsPrimaryKey"] = ArrayContainsField(dsSchema.Tables[0].PrimaryKey, dc.ColumnName);
                    dtResult.Rows.Add(newRow);
                }
            }
            catch (Exception ex)
            {
                // A schema error is shown to the user instead of being thrown, and the caller
                // still gets a table, holding only the rows added before the failure.
                SDMessageBox.Show(ex.Message);
            }

            return dtResult;
        }

        /// <summary>
        /// Joins forename and surname with one space and adds the space only when both parts are
        /// non-empty. For example, "X" and "Y" give "X Y", "X" and "" give "X", and "" and "Y" give
        /// "Y".
        /// </summary>
        public static string GetFullname(string forename, string surname)
        {
            string res = forename;
            try
            {
                // An empty surname leaves the forename as it is, without a trailing space.
                if (surname != "")
                {
                    if (res != "")
                    {
                        res += " ";
                    }
                    res += surname;
                }
            }
            catch { }
            return res;
        }

        /// <summary>
        /// Opens the file without waiting for the viewer to finish.
        /// </summary>
        public static void DisplayExternalFile(string sPath)
        {
            DisplayExternalFile(sPath, false);
        }

        /// <summary>
        /// Every call to open an external file is passed to the DMS functions, so both overloads
        /// act the same way apart from the wait flag.
        /// </summary>
        public static void DisplayExternalFile(string sPath, bool bWait)
        {
            FENTEVO.DMSFunctions.DisplayExternalFile(sPath, bWait);
        }

        /// <summary>
        /// Chooses between the document management functions (bUseMDS) and the plain file system.
        /// In DMS mode a view request becomes an edit request when the attachment carries a lock
        /// ID; otherwise bEdit picks edit or view. Without DMS the file is built from FilePath and
        /// FileName and displayed.
        /// </summary>
        public static void EditExternalFile(AppSettings clsSettings, FileAttachments clsFiles, bool bUseMDS, bool bEdit)
        {
            if (bUseMDS)
            {
                if (!bEdit)
                {
                    // A non-empty LockID forces edit mode, so a locked attachment opens through
                    // EditExternalFile and not through ViewExternalFile.
                    if (!string.IsNullOrEmpty(DataHandler.CString(clsFiles.LockID)))
                    {
                        bEdit = true;
                    }
                }

                if (bEdit)
                {
                    FENTEVO.DMSFunctions.EditExternalFile(GetDMSSettings(clsSettings), clsFiles);
                }
                else
                {
                    FENTEVO.DMSFunctions.ViewExternalFile(GetDMSSettings(clsSettings), clsFiles);
                }
            }
            else
            {
                // AddSlashToPath(true) is applied to FilePath before the file name is appended, so
                // the folder and the name join into one path.
                string sPath = clsFiles.FilePath.ToString().AddSlashToPath(true) + clsFiles.FileName.ToString();
                if (File.Exists(sPath) == false)
                {
                    // When FilePath plus FileName does not exist, AlternateFilePath is appended to
                    // the same folder. This second path is not checked and is passed to
                    // DisplayExternalFile as it is.
                    sPath = clsFiles.FilePath.ToString().AddSlashToPath(true) + clsFiles.AlternateFilePath;
                }
                AppRoutines.DisplayExternalFile(sPath);
            }
        }

        /// <summary>
        /// Builds "Surname, Forename" from two database values that may be non-strings, converting
        /// both with DataHandler.CString and trimming them. For example, surname "Y" and forename
        /// "X" give "Y, X", and an empty forename gives "Y".
        /// </summary>
        public static string GetSurForename(object forename, object surname)
        {
            string res = DataHandler.CString(surname).Trim();
            try
            {
                // The comma is added only when both parts are present, so an empty surname with
                // forename "X" gives just "X".
                if (DataHandler.CString(forename) != "")
                {
                    if (res != "")
                    {
                        res += ", ";
                    }
                    res += DataHandler.CString(forename).Trim();
                }
            }
            catch { }
            return res;
        }

        /// <summary>
        /// Prints with "?" as the template name and passes the other arguments through unchanged.
        /// </summary>
        public static bool PrintList(AppSettings clsAppSettings, string sSQL, string sTemplateType, string sCaption, bool bPreview)
        {
            return PrintList(clsAppSettings, sSQL, sTemplateType, "?", sCaption, bPreview);
        }

        /// <summary>
        /// Runs sSQL on the application connection, copies the first result table and hands it to
        /// the DataTable overload of PrintList. Any failure, including a query that returns no
        /// table, is shown through ExHandler and the method returns false.
        /// </summary>
        public static bool PrintList(AppSettings clsAppSettings, string sSQL, string sTemplateType, string sTemplateName, string sCaption, bool bPreview)
        {
            bool res = false;

            try
            {
                DataSet Res = new DataSet();
                IDataAdapter da = DBConnection.SDDBConnection.GetAdapter(clsAppSettings.Connection, sSQL);
                da.Fill(Res);

                // The first table is copied before the DataSet is disposed, so the printing code
                // works on a table that is separate from the disposed set.
                DataTable dtTable = Res.Tables[0].Copy();
                Res.Dispose();

                res = PrintList(clsAppSettings, dtTable, sTemplateType, sTemplateName, sCaption, bPreview);
            }
            catch (Exception ex)
            {
                clsAppSettings.ExHandler.ShowException(ex);
            }
            return res;
        }

        /// <summary>
        /// Fills the template's detail rows with one row per record in dtRecords and then prints or
        /// previews the result. It returns true once the document has been printed or shown, and
        /// false when the editor disposes itself during construction or when any step throws.
        /// </summary>
        public static bool PrintList(AppSettings clsAppSettings, DataTable dtRecords, string sTemplateType, string sTemplateName, string sCaption, bool bPreview)
        {
            frmReportsEditor frmEditor = null;
            ProgressForm frmProgress = null;
            bool bPrinting = false;

            try
            {
                if (bPrinting)
                {
                    return false;
                }
                FormWindowState windowStateOld = FormWindowState.Normal;

                // The editor is built for the given template type and name; if it disposes itself
                // during construction, the check below stops before any other use of the form.
                frmEditor = new frmReportsEditor(clsAppSettings, sTemplateType, sTemplateName);
                windowStateOld = frmEditor.WindowState;


                if (frmEditor.IsDisposed)
                {
                    return false;
                }

                // The caption is set before the window is minimized, shown and hidden, so the form
                // is created without appearing on screen while its document is filled. The earlier
                // window state is kept so a preview can restore it.
                frmEditor.Text = sCaption;
                frmEditor.WindowState = FormWindowState.Minimized;
                frmEditor.Show();
                frmEditor.Visible = false;

                // The template has to be loaded before any field is set or any row is inserted,
                // because those calls work on the template's content.
                frmEditor.TemplateLoad();

                int index = 0;
                bPrinting = true;

                Cursor.Current = Cursors.WaitCursor;
                // All filling is done through the editor's ServerTextControl; fields 100 and 110
                // receive the current date and time and the caption taken from frmEditor.Text.
                TXTextControl.ServerTextControl tx = frmEditor.SDTextControl.ServerControl;
                frmEditor.SDTextControl.FieldTextSetF(tx, 100, DateTime.Now);
                frmEditor.SDTextControl.FieldTextSet(tx, 110, frmEditor.Text);

                int count = dtRecords.Rows.Count;
                // The progress window's length is the record count, and each inserted row advances
                // it by one step.
                frmProgress = new ProgressForm("Drucke Daten...", "", count, 9F);
                frmProgress.Show();
                for (int Zeile = 0; Zeile < count; Zeile++)
                {
                    // Each DataRow becomes a ParamString and is converted by
                    // CParamString2TxParamString before DetailRowInsert places it at position
                    // index.
                    ParamString ps = ParamString.FromDataRow(dtRecords.Rows[Zeile]);
                    frmEditor.SDTextControl.DetailRowInsert(tx, index, CParamString2TxParamString(ps), false, ZallaFen.Controls.IO.SDTextControl.enuExHandling.WithMessageBox);
                    index++;
                    if (frmProgress != null)
                    {
                        frmProgress.StepAndStatus("Zeile " + index + " von " + count);
                    }
                    // Application.DoEvents lets the progress window repaint and handle input
                    // during what is otherwise a blocking loop on the UI thread.
                    Application.DoEvents();
                    if (!bPrinting)
                    {
                        clsAppSettings.ExHandler.ThrowException(ExHandler.enuMsgNoPs.CanceledByUser);
                    }
                }
                if (frmProgress != null)
                {
                    frmProgress.CloseAndDispose();
                }


                // AcceptFromServerControl is called only after every row has been inserted into
                // the server control.
                frmEditor.SDTextControl.AcceptFromServerControl();
                // Clearing IsModified keeps the generated content from being flagged as unsaved
                // user changes.
                frmEditor.IsModified = false;
                Cursor.Current = Cursors.Default;

                // When printing directly the editor is printed and disposed at once; in preview
                // mode it is made visible, its saved window state is restored and the cursor is
                // moved to the start of the document.
                if (!bPreview)
                {
                    frmEditor.DocumentPrint(false);
                    frmEditor.Dispose();
                }
                else
                {
                    frmEditor.Visible = true;
                    frmEditor.WindowState = windowStateOld;
                    frmEditor.SDTextControl.CursorHome();
                }

                frmEditor.Loading = false;
                return true;
            }
            catch (Exception ex)
            {
                // On any error the progress window and the editor are both disposed, so no hidden
                // editor window stays open after a failed print.
                if (frmProgress != null)
                {
                    frmProgress.Dispose();
                }
                clsAppSettings.ExHandler.ShowException(ex);
                if (frmEditor != null)
                {
                    frmEditor.Dispose();
                }
                return false;
            }
            finally
            {
                // The wait cursor is reset here as well, so it is restored on the early returns
                // and on errors too.
                Cursor.Current = Cursors.Default;
                bPrinting = false;
            }
        }

        /// <summary>
        /// Prints activity records with the "adress_history" template. For each row with a
        /// non-empty ID it reads the history record and its address and overwrites or adds fields
        /// in the row's ParamString before inserting it as a detail row.
        /// </summary>
        public static bool PrintActivities(AppSettings clsAppSettings, DataTable dtRecords, bool bPreview)
        {
            frmReportsEditor frmEditor = null;
            ProgressForm frmProgress = null;
            bool bPrinting = false;
            FormWindowState windowStateOld = FormWindowState.Normal;

            try
            {
                if (bPrinting)
                {
                    return false;
                }
                frmEditor = new frmReportsEditor(clsAppSettings, "adress_history", "?");
                if (frmEditor.IsDisposed)
                {
                    return false;
                }
                windowStateOld = frmEditor.WindowState;
                frmEditor.Text = "Aktivitäten";
                frmEditor.WindowState = FormWindowState.Minimized;
                frmEditor.Show();
                frmEditor.Visible = false;

                frmEditor.TemplateLoad();

                int index = 0;
                bPrinting = true;
                // One history object and one address object are reused for every row, and each
                // Read loads the record for the current row into them.
                Adress_History clsCompHistory = new Adress_History(clsAppSettings.Connection);
                Adress clsCompany = new Adress(clsAppSettings.Connection);

                Cursor.Current = Cursors.WaitCursor;
                TXTextControl.ServerTextControl tx = frmEditor.SDTextControl.ServerControl;
                // Unlike PrintList, only field 100 (the current date and time) is set here; the
                // caption is not written into field 110.
                frmEditor.SDTextControl.FieldTextSetF(tx, 100, DateTime.Now);

                int count = dtRecords.Rows.Count;
                frmProgress = new ProgressForm("Drucke Daten...", "", count, 9F);
                frmProgress.Show();
                for (int Zeile = 0; Zeile < count; Zeile++)
                {
                    ParamString ps = ParamString.FromDataRow(dtRecords.Rows[Zeile]);
                    // Rows with an empty ID are skipped completely, so they are not inserted and
                    // do not advance index or the progress window, which then stops short of
                    // count.
                    if (ps.GetValue("ID").ToString() != "")
                    {
                        // If the history record cannot be read, the row is still inserted below,
                        // using only the values that came from the DataRow.
                        if (clsCompHistory.Read(ps.GetValue("ID").ToString(), ExHandler.enuExHandling.WithMessageBox))
                        {
                            // The report text is stored as RTF and is converted to plain text
                            // before being placed into the row.
                            ps.SetValue("Report", clsCompHistory.Report.ToString().ConvertRTFToPlainText());
                            ps.SetValue("DateOfReport", clsCompHistory.DateOfReport);
                            ps.SetValue("DateOfReportEnd", clsCompHistory.DateOfReportEnd);
                            ps.SetValue("IdAdress", clsCompHistory.IdAdress);
                            ps.SetValue("Subject", clsCompHistory.Subject);
                            // The address is read with no message on failure, so a missing address
                            // leaves the company, street and phone fields as they were in the
                            // DataRow.
                            if (clsCompany.Read(clsCompHistory.IdAdress.ToString(), ExHandler.enuExHandling.None))
                            {
                                ps.SetValue("CompanyName1", clsCompany.CompanyName1);
                                ps.SetValue("CompanyName2", clsCompany.CompanyName2);
                                ps.SetValue("Street", clsCompany.Street);
                                ps.SetValue("Zip", clsCompany.Zip);
                                ps.SetValue("City", clsCompany.City);
                                ps.SetValue("Phone", clsCompany.Phone);
                                ps.SetValue("Phone2", clsCompany.Phone2);
                                ps.SetValue("CellPhone", clsCompany.CellPhone);
                            }
                        }
                        // Index counts only rows that have an ID, so detail rows are placed one
                        // after another without gaps for skipped rows.
                        frmEditor.SDTextControl.DetailRowInsert(tx, index, CParamString2TxParamString(ps), false, ZallaFen.Controls.IO.SDTextControl.enuExHandling.WithMessageBox);
                        index++;
                        if (frmProgress != null)
                        {
                            frmProgress.StepAndStatus("Zeile " + index + " von " + count);
                        }
                        Application.DoEvents();
                        if (!bPrinting)
                        {
                            clsAppSettings.ExHandler.ThrowException(ExHandler.enuMsgNoPs.CanceledByUser);
                        }
                    }
                }
                if (frmProgress != null)
                {
                    frmProgress.CloseAndDispose();
                }

                frmEditor.SDTextControl.AcceptFromServerControl();
                frmEditor.IsModified = false;
                Cursor.Current = Cursors.Default;

                // The ending is the same as in PrintList: print and dispose, or show the preview
                // with the saved window state restored.
                if (!bPreview)
                {
                    frmEditor.DocumentPrint(false);
                    frmEditor.Dispose();
                }
                else
                {
                    frmEditor.Visible = true;
                    frmEditor.WindowState = windowStateOld;
                    frmEditor.SDTextControl.CursorHome();
                }

                frmEditor.Loading = false;
                return true;
            }
            catch (Exception ex)
            {
                if (frmProgress != null)
                {
                    frmProgress.Dispose();
                }
                clsAppSettings.ExHandler.ShowException(ex);
                if (frmEditor != null)
                {
                    frmEditor.Dispose();
                }
                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                bPrinting = false;
            }
        }

        /// <summary>
        /// Prints appointments with the "appointment" template. For each row with an ID it reads
        /// the appointment, its type text, the responsible employee and all linked contacts, and it
        /// inserts a detail row only when the appointment itself could be read.
        /// </summary>
        public static bool PrintAppointments(AppSettings clsAppSettings, DataTable dtRecords, bool bPreview)
        {
            frmReportsEditor frmEditor = null;
            ProgressForm frmProgress = null;
            bool bPrinting = false;
            FormWindowState windowStateOld = FormWindowState.Normal;

            try
            {
                if (bPrinting)
                {
                    return false;
                }
                frmEditor = new frmReportsEditor(clsAppSettings, "appointment", "?");
                if (frmEditor.IsDisposed)
                {
                    return false;
                }
                windowStateOld = frmEditor.WindowState;
                frmEditor.Text = "Termine";
                frmEditor.WindowState = FormWindowState.Minimized;
                frmEditor.Show();
                frmEditor.Visible = false;

                frmEditor.TemplateLoad();

                int index = 0;
                bPrinting = true;
                // The appointment, address and employee objects are created once and are reused
                // across all rows and contacts.
                Appointments clsAppointments = new Appointments(clsAppSettings.Connection);
                Adress clsAdress = new Adress(clsAppSettings.Connection);
                Employees clsEmployee = new Employees(clsAppSettings.Connection);

                Cursor.Current = Cursors.WaitCursor;
                TXTextControl.ServerTextControl tx = frmEditor.SDTextControl.ServerControl;
                frmEditor.SDTextControl.FieldTextSetF(tx, 100, DateTime.Now);

                int count = dtRecords.Rows.Count;
                frmProgress = new ProgressForm("Drucke Daten...", "", count, 9F);
                frmProgress.Show();
                for (int Zeile = 0; Zeile < count; Zeile++)
                {
                    ParamString ps = ParamString.FromDataRow(dtRecords.Rows[Zeile]);
                    string empID = "";
                    // The ID is taken from the DataRow; rows with an empty ID do not advance index
                    // or the progress window.
                    string id = ps.GetValue("ID").ToString();
                    if (id != "")
                    {
                        if (clsAppointments.Read(id, ExHandler.enuExHandling.WithMessageBox))
                        {
                            // After a successful read, the row's ParamString is replaced in full
                            // by the appointment record's values, so any other column of the
                            // DataRow is dropped.
                            ps.String = clsAppointments.ParamString.String;
                            // The appointment type is looked up as a constant of group "APPCLASS";
                            // if no constant matches, AppointmentTypeText is not set.
                            if (clsAppointments.Constants.Read("APPCLASS", DataHandler.CInt(ps.GetValue("AppointmentType")), ExHandler.enuExHandling.None))
                            {
                                ps.SetValue("AppointmentTypeText", clsAppointments.Constants.Lettering);
                            }
                            empID = ps.GetValue("IdEmployee").ToString();
                            // An appointment with no employee is shown with the administrator
                            // shortcut and sender from IniValues; otherwise the employee is read
                            // through clsAppSettings.Employees, and a failed read leaves these
                            // fields unset.
                            if (empID == "")
                            {
                                ps.SetValue("Shortcut", clsAppSettings.IniValues.Admin_Shortcut);
                                ps.SetValue("Surname", clsAppSettings.IniValues.Admin_Sender);
                            }
                            else
                            {
                                if (clsAppSettings.Employees.Read(empID, ExHandler.enuExHandling.None))
                                {
                                    ps.SetValue("Shortcut", clsAppSettings.Employees.Shortcut);
                                    ps.SetValue("Surname", clsAppSettings.Employees.Surname);
                                    ps.SetValue("Forename", clsAppSettings.Employees.Forename);
                                }
                            }

                            // Contacts are filtered by IdAppointment, and single quotes in the ID
                            // are doubled so that the value stays inside the quoted string of the
                            // filter expression.
                            DataTable dtContacts = clsAppointments.Contacts.DataTable("IdAppointment='" + id.Replace("'", "''") + "'", false);
                            string contacts = "";
                            if (dtContacts.Rows.Count > 0)
                            {
                                for (int i = 0; i < dtContacts.Rows.Count; i++)
                                {
                                    // Contacts are joined with line breaks; a line break is added
                                    // before each contact after the first.
                                    if (contacts != "")
                                    {
                                        contacts += Environment.NewLine;
                                    }
                                    // A contact with an address ID becomes "Adresse <id>" and one
                                    // with an employee ID becomes "Mitarbeiter <id>", each
                                    // followed by " - " and the name when that record can be read.
                                    // For example, two contacts give "Adresse 5 - A B", a line
                                    // break, then "Mitarbeiter 7 - C D".
                                    if (DataHandler.CString(dtContacts.Rows[i]["IdAdress"]) != "")
                                    {
                                        contacts += "Adresse " + DataHandler.CString(dtContacts.Rows[i]["IdAdress"]);
                                        if (clsAdress.Read(DataHandler.CString(dtContacts.Rows[i]["IdAdress"]), ExHandler.enuExHandling.None))
                                        {
                                            contacts += " - " + DataHandler.CString(clsAdress.CompanyName1) + " " + DataHandler.CString(clsAdress.CompanyName2);
                                        }
                                    }
                                    else if (DataHandler.CString(dtContacts.Rows[i]["IdEmployee"]) != "")
                                    {
                                        contacts += "Mitarbeiter " + DataHandler.CString(dtContacts.Rows[i]["IdEmployee"]);
                                        if (clsEmployee.Read(DataHandler.CString(dtContacts.Rows[i]["IdEmployee"]), ExHandler.enuExHandling.None))
                                        {
                                            contacts += " - " + DataHandler.CString(clsEmployee.Forename) + " " + DataHandler.CString(clsEmployee.Surname);
                                        }
                                    }
                                }
                            }
                            ps.SetValue("Contacts", contacts);

                            // A row is inserted only when the appointment read succeeded.
                            frmEditor.SDTextControl.DetailRowInsert(tx, index, CParamString2TxParamString(ps), false, ZallaFen.Controls.IO.SDTextControl.enuExHandling.WithMessageBox);
                        }
                        // Index advances for every row that has an ID, even when its appointment
                        // could not be read and nothing was inserted for it.
                        index++;
                        if (frmProgress != null)
                        {
                            frmProgress.StepAndStatus("Zeile " + index + " von " + count);
                        }
                        Application.DoEvents();
                        if (!bPrinting)
                        {
                            clsAppSettings.ExHandler.ThrowException(ExHandler.enuMsgNoPs.CanceledByUser);
                        }
                    }
                }
                if (frmProgress != null)
                {
                    frmProgress.CloseAndDispose();
                }

                frmEditor.SDTextControl.AcceptFromServerControl();
                frmEditor.IsModified = false;
                Cursor.Current = Cursors.Default;

                if (!bPreview)
                {
                    frmEditor.DocumentPrint(false);
                    frmEditor.Dispose();
                }
                else
                {
                    frmEditor.Visible = true;
                    frmEditor.WindowState = windowStateOld;
                    frmEditor.SDTextControl.CursorHome();
                }

                frmEditor.Loading = false;
                return true;
            }
            catch (Exception ex)
            {
                if (frmProgress != null)
                {
                    frmProgress.Dispose();
                }
                clsAppSettings.ExHandler.ShowException(ex);
                if (frmEditor != null)
                {
                    frmEditor.Dispose();
                }
                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                bPrinting = false;
            }
        }

        /// <summary>
        /// Öffnen des gewünschten Formulars
        /// </summary>
        /// <param name="sFormName">Name des Formulars (als Text dargestellt)</param>
        /// <param name="sText">Zeigt im Fenster den angegebenen Text an, wird kein Text angegeben verwendet das Formular den Standsrdtext</param>
        /// <param name="clsAppSettings">AppSettings</param>
        /// <param name="displayDemomessage">Demomessage anzeigen, Es wird die Whatsnew-Seite mit Supporttext angezeigt</param>
        /// <param name="asDialog">Formular als Dialog anzeigen</param>
        /// <param name="sTag">Einstellung für das Fenster z.B. die KEY-Integer für frmReportsSelection</param>
        /// <param name="sDefaultParam1">Beliebige Zusatz-Einstellung die zum Formular mitgegeben wird. Siehe Einstellungssection in GetFormByName(). Default "".</param>
        /// <param name="sDefaultParam2">Beliebige Zusatz-Einstellung die zum Formular mitgegeben wird. Siehe Einstellungssection in GetFormByName(). Default "".</param>
        /// <param name="frmOwner">Kennzeichnet Owner über Parameter, ist dieser Parameter nicht erfüllt, dann kein Owner.</param>
        public static void FormDisplay(string sFormName, string sText, AppSettings clsAppSettings, bool displayDemomessage = false, bool asDialog = false, string sTag = "", string sDefaultParam1 = "", string sDefaultParam2 = "", DevExpress.XtraEditors.XtraForm frmOwner = null)
        {
            try
            {
                // sDefaultParam1 doubles as the tag when no tag is given, so forms opened with
                // different parameters are told apart as separate instances.
                string sTagToUse = sTag;
                if (string.IsNullOrEmpty(sTagToUse) && !string.IsNullOrEmpty(sDefaultParam1))
                {
                    sTagToUse = sDefaultParam1;
                }

                // The open-form check uses both the name and the tag; a form with the same name
                // but a different tag is opened as a new instance.
                if (ScreenHandler.IsFormOpen(sFormName, sTagToUse) == false)
                {
                    // The message is shown first and the form is still opened afterwards.
                    if (displayDemomessage)
                    {
                        clsAppSettings.DisplayMessageBox("InfoModulNotInstalled");
                    }
                    // GetFormByName returns null for names it does not know.
                    DevExpress.XtraEditors.XtraForm frm = GetFormByName(sFormName, clsAppSettings, sDefaultParam1, sDefaultParam2);
                    frm.Tag = sTagToUse;

                    if (frmOwner != null)
                    {
                        frm.Owner = frmOwner;
                    }

                    // An empty sText keeps the form's own caption.
                    if (!string.IsNullOrEmpty(sText))
                    {
                        frm.Text = sText;
                    }

                    // ShowDialog blocks until the form is closed; Show returns at once and leaves
                    // the form running modeless.
                    if (asDialog)
                    {
                        frm.ShowDialog();
                    }
                    else
                    {
                        frm.Show();
                    }
                }
                else
                {
                    // The existing instance is brought to the front and no new form is created, so
                    // sText, the owner and the dialog flag are not applied to it.
                    ScreenHandler.BringOpenFormToFront(sFormName, sTagToUse);
                }
            }
            catch (Exception ex)
            {
                clsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Liefert ein Formular-Objekt zurück oder null bei falsche sFormName
        /// </summary>
        /// <param name="sFormName">Name des Formulars</param>
        /// <param name="sDefaultParam1">Einstellung die beim Öffnen des Formulars gemacht wird, je nachdem welches Formular geöffnet wird.</param>
        /// <param name="sDefaultParam2">Einstellung die beim Öffnen des Formulars gemacht wird, je nachdem welches Formular geöffnet wird.</param>
        /// <param name="clX">Die aktuellen AppSettings</param>
        /// <returns>null wenn nicht gefunden, ansonsten das gefundene Formular</returns>
        public static DevExpress.XtraEditors.XtraForm GetFormByName(string sFormName, AppSettings clX, string sDefaultParam1 = "", string sDefaultParam2 = "")
        {
            // The match is exact and case-sensitive, so a name that differs only in case falls
            // through and the method returns null.
            switch (sFormName)
            {
                case "frmAdministrationPurchase":
                    return new frmAdministrationPurchase(clX);
                case "frmAdministrationSales":
                    return new frmAdministrationSales(clX);

                case "frmAdress":
                    return new frmAdress(clX);
                case "frmAdressSearching":
                    // For the searching forms sDefaultParam1 is converted to a boolean with
                    // DataHandler.CBoolean; other cases read it as an int, a double or a plain
                    // string, so its meaning depends on the form.
                    return new frmAdressSearching(clX, DataHandler.CBoolean(sDefaultParam1));
                case "frmArticleGroups":
                    return new frmArticleGroups(clX);
                case "frmObjects":
                    return new frmObjects(clX);
                case "frmObjectsSearching":
                    return new frmObjectsSearching(clX, DataHandler.CBoolean(sDefaultParam1));
                case "frmArticles":
                    return new frmArticles(clX);
                case "frmArticlesSearching":
                    return new frmArticlesSearching(clX, DataHandler.CBoolean(sDefaultParam1));
                case "frmArticleTypes":
                    return new frmArticleTypes(clX);
                case "frmInstruments":
                    return new frmInstruments(clX);
                case "frmInstrumentsSearching":
                    return new frmInstrumentsSearching(clX, DataHandler.CBoolean(sDefaultParam1));
                case "frmInstrumentBooking":
                    return new frmInstrumentBooking(clX);
                case "frmEmployees":
                    return new frmEmployees(clX);
                case "frmEmployeesSearching":
                    return new frmEmployeesSearching(clX, DataHandler.CBoolean(sDefaultParam1));
                case "frmIntrastat":
                    return new frmIntrastat(clX);
                case "frmFreeTextSearch":
                    return new frmFreeTextSearch(clX);
                case "frmCashBox":
                    return new frmCashBox(clX);
                case "frmAccounts":
                    return new frmAccounts(clX);
                case "frmDMSMain":
                    // The DMS main form receives settings derived by GetDMSSettings instead of the
                    // AppSettings object.
                    return new FENTEVO.frmDMSMain(GetDMSSettings(clX));
                case "frmCars":
                    return new frmCars(clX);
                case "frmCompany":
                    return new frmCompany(clX);
                case "frmInventoryBooking":
                    return new frmInventoryBooking(clX);
                case "frmKeyNumbers":
                    return new frmKeyNumbers(clX);
                case "frmLabelWizard":
                    return new frmLabelWizard(clX);
                case "frmLayoutAdmin":
                    return new frmLayoutAdmin(clX);
                case "frmArticlesAssemblies":
                    return new frmArticlesAssemblies(clX, DataHandler.CBoolean(sDefaultParam1));
                case "frmLetters":
                    // An empty sDefaultParam1 selects 90 as the value passed to frmLetters;
                    // otherwise the parameter is converted with DataHandler.CInt.
                    if (string.IsNullOrEmpty(sDefaultParam1))
                    {
                        return new frmLetters(clX, 90);
                    }
                    else
                    {
                        return new frmLetters(clX, DataHandler.CInt(sDefaultParam1));
                    }
                case "frmToday":
                    return new frmToday(clX);
                case "frmLogBook_Driver":
                    return new frmLogBook_Driver(clX);
                case "frmMetalPricing":
                    return new frmMetalPricing(clX);
                case "frmMyContacts":
                    // frmMyContacts uses its one-argument constructor when no parameter is given
                    // and otherwise receives the raw string.
                    if (string.IsNullOrEmpty(sDefaultParam1))
                    {
                        return new frmMyContacts(clX);
                    }
                    else
                    {
                        return new frmMyContacts(clX, sDefaultParam1);
                    }
                case "frmMyOffice":
                    return new frmMyOffice(clX, DataHandler.CInt(sDefaultParam1));
                case "frmMySetup":
                    return new frmMySetup(clX);
                case "frmComplaint":
                    return new frmComplaint(clX);
                case "frmPassword":
                    return new frmPassword(clX);
                case "frmPermissions":
                    return new frmPermissions(clX);
                case "frmPriceLists":
                    return new frmPriceLists(clX);
                case "frmPrintJournal":
                    return new frmPrintJournal(clX);
                case "frmPrivacy_Relations":
                    return new frmPrivacy_Relations(clX);
                case "frmPrivacy_Relations_Searching":
                    return new frmPrivacy_Relations_Searching(clX, DataHandler.CBoolean(sDefaultParam1));
                case "frmPrivacy_Requests":
                    return new frmPrivacy_Requests(clX);
                case "frmProgrammInfo":
                    return new frmProgrammInfo(clX);
                case "frmSalesInfo":
                    return new frmSalesInfo(clX);
                case "frmSetupAll":
                    return new frmSetupAll(clX, sDefaultParam1);
                case "frmSetupDocs":
                    return new frmSetupDocs(clX);
                case "frmSpecifications":
                    return new frmSpecifications(clX);
                case "frmSpecification_Searching":
                    return new frmSpecification_Searching(clX, DataHandler.CBoolean(sDefaultParam1));
                case "frmSetupSearching":
                    return new frmSetupSearching(clX, DataHandler.CBoolean(sDefaultParam1));
                case "frmRebatGroups":
                    return new frmRebatGroups(clX);
                case "frmStockBooking":
                    return new frmStockBooking(clX);
                case "frmStockTransfer":
                    return new frmStockTransfer(clX);
                case "frmVATSettings":
                    return new frmVATSettings(clX);
                case "frmVouchers":
                    return new frmVouchers(clX);
                case "frmVouchersCashBook":
                    // frmVouchersCashBook is the only case here that reads sDefaultParam1 as a
                    // double.
                    return new frmVouchersCashBook(clX, DataHandler.CDouble(sDefaultParam1));
                case "frmReportsSelection":
                    return new frmReportsSelection(clX, sDefaultParam1);
                case "frmWorkingTimes":
                    return new frmWorkingTimes(clX);
                case "frmXMLExchange":
                    return new frmXMLExchange(clX, DataHandler.CBoolean(sDefaultParam1));
                case "frmCalc":
                    return new frmCalc(clX, DataHandler.CInt(sDefaultParam1));
                case "frmCalcSearching":
                    return new frmCalcSearching(clX, DataHandler.CBoolean(sDefaultParam1));
                case "frmCodes":
                    return new frmCodes(clX);
                case "frmCheckForEMails":
                    return new frmCheckForEMails(clX);
                case "frmCountries":
                    return new frmCountries(clX);
                case "frmCountries_Zip":
                    return new frmCountries_Zip(clX);
                case "frmCurrencies":
                    return new frmCurrencies(clX);
                case "frmConstants":
                    return new frmConstants(clX, DataHandler.CBoolean(sDefaultParam1));
                case "frmIDS_Settings":
                    return new frmIDS_Settings(clX);
                case "frmDunnings":
                    return new frmDunnings(clX);
                case "frmExportFibu1":
                    return new frmExportFibu1(clX);
                case "frmExportFibu2":
                    return new frmExportFibu2(clX);
                case "frmPocketTime":
                    return new frmPocketTime(clX);
                case "frmEMails":
                    // frmEMails needs sDefaultParam1; when it is empty, break leaves the switch
                    // and the method returns null.
                    if (!string.IsNullOrEmpty(sDefaultParam1))
                    {
                        return new frmEMails(clX, DataHandler.CInt(sDefaultParam1));
                    }
                    break;
                case "frmDocsMerchandise":
                    // frmDocsMerchandise needs an integer in sDefaultParam1 and also reads
                    // sDefaultParam2 as a ParamString when given; an empty sDefaultParam1 breaks
                    // out of the switch and the method returns null.
                    if (!string.IsNullOrEmpty(sDefaultParam1))
                    {
                        if (!string.IsNullOrEmpty(sDefaultParam2))
                        {
                            return new frmDocsMerchandise(clX, DataHandler.CInt(sDefaultParam1), new ParamString(sDefaultParam2));
                        }
                        else
                        {
                            return new frmDocsMerchandise(clX, DataHandler.CInt(sDefaultParam1));
                        }
                    }
                    break;
                case "frmDocsSearching":
                    return new frmDocsSearching(clX, DataHandler.CBoolean(sDefaultParam1));
                case "frmRooms":
                    return new frmRooms(clX);
                case "frmRoomsBooking":
                    return new frmRoomsBooking(clX);
                case "frmErrorCodes":
                    return new frmErrorCodes(clX);
                case "frmExchangeAll":
                    return new frmExchangeAll(clX);
                case "frmExportTables":
                    return new frmExportTables(clX);
                case "frmExchangeEDI":
                    return new frmExchangeEDI(clX, DataHandler.CBoolean(sDefaultParam1));
                case "frmExchangeArticles":
                    return new frmExchangeArticles(clX, DataHandler.CBoolean(sDefaultParam1));
                case "frmXMLDataSheet":
                    // The integer in sDefaultParam1 is cast directly to enuXMLSheetTypes, so it
                    // has to match one of that enum's values.
                    return new frmXMLDataSheet(clX, (frmXMLDataSheet.enuXMLSheetTypes)DataHandler.CInt(sDefaultParam1));
            }

            // Reached for unknown names and for the frmEMails and frmDocsMerchandise cases that
            // lack the parameter they need.
            return null;
        }
    }
}
