/*
 * Handles the address form's helper actions around the current record in mclsAdress, whose
 * IsNothing flag and EditMode drive most decisions. Actions that open a dialog for the record
 * share one order: load the record from sAdressID if none is loaded, then give up when
 * ChangesUpdated returns false. Actions that leave the record, such as adding or XML exchange,
 * first call CancelEdit and SwitchEditMode(false). The file also builds the salutation menu from
 * the company name boxes, geocodes the street, zip and city, finds addresses within a distance of
 * a postal code, and fills an IBAN. Anonymizing an address rewrites it and every row that points
 * to it inside one database transaction.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using AlneZo;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using System.Linq;
using ZallaFen;
using ZallaFen.Controls;
using System.Security;
using SDGlobalSettings;

namespace ZenlaVik
{
    public partial class frmAdress : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Rebuilds the salutation menu each time it opens. Each of the six greetings becomes a top
        /// item, and under it the current company names become sub-items. For example, with company
        /// names "A" and "B", every greeting gets three sub-items: "A", "B" and "A B". With both
        /// names empty, the greetings have no sub-items.
        /// </summary>
        private void cmStrip_Salutation_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Clearing first stops items from an earlier opening, built from older company
                // names, from piling up or showing stale text.
                cmStrip_Salutation.Items.Clear();
                // The menu only opens while the loaded record is being added or edited, so the
                // salutation cannot be changed in a read-only view.
                if(mclsAdress.IsNothing || mclsAdress.EditMode == ZallaFen.TableHandler.enuEditModes.edNone)
                {
                    e.Cancel = true;
                    cmStrip_Salutation.Items.Add("test");
                    return;
                }

                ToolStripMenuItem newMenuItem1_2;
                ToolStripMenuItem newMenuItem1;
                // These are German greeting forms. Their order sets the menu order and the index
                // used in each item's Name.
                string[] tempTxt = new string[] { "Sehr geehrte Firma", "Sehr geehrter Herr", "Sehr geehrte Frau", "Sehr geehrte Damen und Herren", "Lieber", "Liebe" };
                List<string> lstMainItems = new List<string>();
                lstMainItems.AddRange(tempTxt);

                // The company names are read once per opening, so the sub-items show the text in
                // the boxes at that moment, not later edits.
                string sCompany1 = ptxtCompanyName1.Text;
                string sCompany2 = ptxtCompanyName2.Text;


                for(int i = 0; i < lstMainItems.Count; i++)
                {
                    newMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
                    newMenuItem1.Name = "Item" + i.ToString();
                    newMenuItem1.Text = lstMainItems[i];
                    newMenuItem1.Tag = ("MainItem");
                    newMenuItem1.Click += ToolStripSalutationMainItem_Click;



                    // An empty company box produces no sub-item for that name.
                    if(sCompany1 != "")
                    {
                        newMenuItem1_2 = new System.Windows.Forms.ToolStripMenuItem();
                        newMenuItem1_2.Name = "SubItem1" + i.ToString();
                        newMenuItem1_2.Tag = ("SubItem");
                        newMenuItem1_2.Text = sCompany1;
                        newMenuItem1_2.Click += ToolStripSalutationSubItem_Click;
                        newMenuItem1.DropDownItems.Add(newMenuItem1_2);
                    }
                    if(sCompany2 != "")
                    {
                        newMenuItem1_2 = new System.Windows.Forms.ToolStripMenuItem();
                        newMenuItem1_2.Name = "SubItem2" + i.ToString();
                        newMenuItem1_2.Tag = ("SubItem");
                        newMenuItem1_2.Text = sCompany2;
                        newMenuItem1_2.Click += ToolStripSalutationSubItem_Click;
                        newMenuItem1.DropDownItems.Add(newMenuItem1_2);
                    }
                    // The combined sub-item only appears when both names are present, joined by a
                    // single space.
                    if(sCompany1 != "" && sCompany2 != "")
                    {
                        newMenuItem1_2 = new System.Windows.Forms.ToolStripMenuItem();
                        newMenuItem1_2.Name = "SubItem3" + i.ToString();
                        newMenuItem1_2.Tag = ("SubItem");
                        newMenuItem1_2.Text = sCompany1 + " " + sCompany2;
                        newMenuItem1_2.Click += ToolStripSalutationSubItem_Click;
                        newMenuItem1.DropDownItems.Add(newMenuItem1_2);
                    }

                    cmStrip_Salutation.Items.Add(newMenuItem1);
                }


            }
            catch(Exception ex)
            {
                mclsAppSettings.HandleInternalException(ex);
            }


        }

        /// <summary>
        /// Builds the salutation from the greeting that owns the clicked sub-item plus the company
        /// text. For example, "Sehr geehrte Firma" and "A" give "Sehr geehrte Firma A".
        /// </summary>
        private void ToolStripSalutationSubItem_Click(object sender, EventArgs e)
        {
            try
            {
                string s = "";


                ToolStripMenuItem menuItem = sender as ToolStripMenuItem;

                // OwnerItem is the greeting item, because each sub-item was added to that
                // greeting's DropDownItems when the menu opened.
                s = ((ToolStripMenuItem)menuItem.OwnerItem).Text + " " + menuItem.Text;

                ptxtSalutation.Text = s;
            }
            catch(Exception ex)
            {
                mclsAppSettings.HandleInternalException(ex);
            }
        }

        /// <summary>
        /// Choosing a top-level greeting writes only the greeting, with no company name, into the
        /// salutation box.
        /// </summary>
        private void ToolStripSalutationMainItem_Click(object sender, EventArgs e)
        {
            try
            {
                ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
                ptxtSalutation.Text = menuItem.Text;

                // Closes the whole strip once a greeting has been picked.
                cmStrip_Salutation.Close();
            }
            catch(Exception ex)
            {
                mclsAppSettings.HandleInternalException(ex);
            }
        }
        /// <summary>
        /// Opens the appointment dialog for a new appointment tied to this address's ID.
        /// </summary>
        private void AddAppointment()
        {
            try
            {
                // With no record loaded, the record for sAdressID is read first. EatException
                // means a failed read does not stop the method here.
                if(mclsAdress.IsNothing)
                {
                    ReadAndDisplayRecord(ZallaFen.ExHandler.enuExHandling.EatException);
                }

                
                // When ChangesUpdated returns false, pending changes on the form were not
                // resolved, and no dialog is opened.
                if(ChangesUpdated() == false)
                {
                    
                    return;
                }

                frmAppointment frmTmp = new frmAppointment(mclsAppSettings, mclsAppSettings.UserId);
                frmTmp.RecordAdd(mclsAdress.ID.ToString());
                frmTmp.ShowDialog();
                // ShowDialog does not dispose the form when it closes, so it is disposed
                // explicitly.
                frmTmp.Dispose();

            }
            catch(Exception ex)
            {
                mclsAppSettings.HandleInternalException(ex);
            }
        }

        /// <summary>
        /// Prepares a new history entry for the current address and hands it to the history dialog.
        /// This method never calls Update on the entry itself.
        /// </summary>
        private void AddHistory()
        {
            try
            {
                if(mclsAdress.IsNothing)
                {
                    ReadAndDisplayRecord(ZallaFen.ExHandler.enuExHandling.EatException);
                }

                if(ChangesUpdated() == false)
                {
                    return;
                }


                ZenlaVik.Tables.Adress_History mclsHistory = new ZenlaVik.Tables.Adress_History(mclsAppSettings.Connection);
                mclsHistory.Add();
                // The new row's ID is taken from FreeId right after Add.
                mclsHistory.ID = mclsHistory.FreeId;
                mclsHistory.DateOfReport = DateTime.Now;
                // The entry spans one hour from now. For example, a start of 14:00 gives an end of
                // 15:00.
                mclsHistory.DateOfReportEnd = DateTime.Now.AddHours(1);
                mclsHistory.IdAdress = mclsAdress.ID;
                mclsHistory.ReferToIdCompany = mclsAppSettings.IdCompany;
                
                
                // Only non-admin users are pre-set as the first employee. For admins that field
                // keeps whatever Add gave it.
                if(mclsAppSettings.UserIsAdmin == false)
                {
                    mclsHistory.IdEmployee1 = mclsAppSettings.UserId;
                }

            
             
                frmAdressHistory frmHistory = new frmAdressHistory(mclsAppSettings, mclsHistory);
                frmHistory.ShowDialog();
                frmHistory.Dispose();
            }
            catch(Exception ex)
            {
                mclsAppSettings.HandleInternalException(ex);
            }

        }


        /// <summary>
        /// Leaves the current record, then opens the XML exchange form. The true flag is what
        /// separates this call from the one in ExportXml.
        /// </summary>
        private void ImportXml()
        {
            try
            {
                // When CancelEdit returns false, the user stays in the edit, and the import is not
                // started.
                if(CancelEdit() == false)
                {
                    return;
                }
                SwitchEditMode(false);
                frmXMLExchange frmTmp = new frmXMLExchange(mclsAppSettings, true);
                frmTmp.ShowDialog();


            }
            catch(Exception ex)
            {
                mclsAppSettings.HandleInternalException(ex);
            }
        }
        /// <summary>
        /// Shows a list of the addresses found within dblValue of the postal code in the zip box,
        /// nearest first, with the match count in the title.
        /// </summary>
        private void ShowDistanceDialog(double dblValue)
        {

            // The wait form is shown before the lookup. The finally block closes it on every path,
            // including the early return and exceptions.
            ZallaFen.WaitForm.ShowWaitForm(mclsAppSettings.OpticalStyle, "Ermittle Geodaten", "Lade Daten, bitte warten ...", this.Handle);
            try
            {
                DataTable tblTemp = GetDistanceRecords(dblValue);
                // A null table means the country, its shortcut or the city for the zip could not
                // be found, and no list is shown. A table with no rows is still shown, with a
                // count of 0.
                if(tblTemp!= null)
                {
                    // The result window is placed from this form's position and size: 5 pixels
                    // higher, 5 pixels further right, and 50 pixels smaller in each direction.
                    ZallaFen.frmSelectResult.ShowSelectResult(ZallaFen.SDTableHelper.OrderBy(tblTemp,"Distance ASC"), this.Top - 5, Left + 5, this.Height - 50, this.Width - 50, "gefundene Adressen: " + tblTemp.Rows.Count.ToString(), Handle);
                }
                return;
            }
            catch(Exception ex)
            {
                mclsAppSettings.HandleInternalException(ex);
            }
            finally
            {
                ZallaFen.WaitForm.CloseForm();
            }
        }

        /// <summary>
        /// Finds the addresses within dblValue, orders them with GeoTourFinder, writes the tour to
        /// a config file and starts the external map program configured in the settings.
        /// </summary>
        private void ShowDistanceMap(double dblValue)
        {

            try
            {
                // Nothing runs without a configured program path that points to an existing file.
                // Either problem only shows a message.
                if(string.IsNullOrEmpty(mclsAppSettings.IniValues.SDMapPath) == false)
                {
                    if(System.IO.File.Exists(mclsAppSettings.IniValues.SDMapPath) == false)
                    {
                        mclsAppSettings.DisplayMessage("Die SDMap.exe wurde am angegebenen Pfad nicht gefunden !");
                        return;
                    }

                    ZallaFen.WaitForm.ShowWaitForm(mclsAppSettings.OpticalStyle, "Ermittle Geodaten", "Lade Daten, bitte warten ...", this.Handle);
                    // A null table ends the method quietly, and finally still closes the wait
                    // form.
                    DataTable tblTemp = GetDistanceRecords(dblValue);
                    if(tblTemp != null)
                    {
                        bool bSkippedSomething = false;
                        var lstLocations = ZenlaVik.AppRoutines.GenerateGeoList(tblTemp, mclsAppSettings);
                        // bSkippedSomething is true when GenerateGeoList returned more locations
                        // than there are address rows. The flag is passed on to FindTour.
                        if(lstLocations.Count > tblTemp.Rows.Count)
                        {
                            bSkippedSomething = true;
                        }
                        var tour = new ZallaFen.GeoTourFinder(lstLocations, 500);
                        tour.FindTour(bSkippedSomething);
                        ZallaFen.GeoTour foundTour = tour.FoundTour;

                        // The config file sits in the application folder, one per user ID. For
                        // example, user 7 gets "SDMapConfig_7.txt", so repeated runs by the same
                        // user overwrite that user's file.
                        string sFilename = ZallaFen.Routines.AddSlashToPath(AppSettings.AppPath) + "SDMapConfig_" +
                              mclsAppSettings.UserId + ".txt";
                        foundTour.GenerateFile(sFilename, mclsAppSettings.OpticalStyle);

                        // The file path is wrapped in quotes inside the argument, so a path with
                        // spaces still reaches the program as one value.
                        ZallaFen.RoutinesWin32.ExecProgram(mclsAppSettings.IniValues.SDMapPath, "ConfigFile=\"" + sFilename + "\"", false);
                    }
                }
                else
                {
                    mclsAppSettings.DisplayMessage("Bitte hinterlegen Sie zuerst den Pfad zur SDMap.exe in den Systemeinstellungen !");
                    return;
                }
            }
            catch(Exception ex)
            {
                mclsAppSettings.HandleInternalException(ex);
            }
            finally
            {
                ZallaFen.WaitForm.CloseForm();
            }
        }

        /// <summary>
        /// Geocodes the address typed into the form, copies "latitude, longitude" to the clipboard
        /// and shows it in the coordinate boxes. It optionally shows the raw geocoder response
        /// afterwards.
        /// </summary>
        private void GetCoordinates(bool bShowResult)
        {
            try
            {
                // The query is built as "street, zip, city". Empty boxes still add their comma
                // separators.
                string sQuery = ptxtStreet.Text + ", " + ptxtZip.Text + ", " + pcmbCity.Text;
                var geocoder = GetCoordinates(sQuery);


                // A null response, meaning no match, turns into null coordinates, and the whole
                // block below is skipped.
                var coordinates = GetCoordinates(geocoder);
                if(coordinates != null)
                {
                    // Each number is printed with the current culture, and any comma is then
                    // replaced by a dot. For example, 48,137 becomes "48.137", so the clipboard
                    // text always uses dots as decimal separators.
                    Clipboard.SetText(string.Join(Environment.NewLine, new[]
                    {
                    coordinates.Latitude.ToString().Replace(",", ".") + ", " + coordinates.Longitude.ToString().Replace(",", "."),
                }));

                    // Without a loaded record the coordinates only go to the clipboard.
                    if(mclsAdress.IsNothing == false)
                    {
                        // When the record is not being edited, it is opened, given the
                        // coordinates, saved and set back to edNone at once. During an add or
                        // edit, only the text boxes change here.
                        if(mclsAdress.EditMode == ZallaFen.TableHandler.enuEditModes.edNone)
                        {
                            mclsAdress.Edit();
                            mclsAdress.Latitude = coordinates.Latitude;
                            mclsAdress.Longitude = coordinates.Longitude;
                            mclsAdress.Update();
                            mclsAdress.EditMode = ZallaFen.TableHandler.enuEditModes.edNone;
                        }


                        ptxtLatitude.Text = coordinates.Latitude.ToString();
                        ptxtLongitude.Text = coordinates.Longitude.ToString();

                        // Clearing the modified flags keeps this automatic fill from counting as a
                        // pending user change on the form.
                        ptxtLatitude.IsModified = false;
                        ptxtLongitude.IsModified = false;
                        mclsAdress.IsModified = false;
                    }

                    if(bShowResult)
                    {
                        // Shows the full first geocoder response. The true flag is passed the same
                        // way for every call.
                        frmObjectProperty tmpFrm = new frmObjectProperty(mclsAppSettings, geocoder, true);
                        tmpFrm.ShowDialog();
                    }

                }




            }
            catch(Exception ex)
            {
                mclsAppSettings.HandleInternalException(ex);
            }
        }


        /// <summary>
        /// Turns a geocoder response into a coordinate pair, passing null through for a missing
        /// response.
        /// </summary>
        private ZallaFen.GeoCoordinates GetCoordinates(ZallaFen.OpenStreetMap.GeocodeResponse response)
        {
            if(response == null) { return null; }

            return new ZallaFen.GeoCoordinates(response.Latitude, response.Longitude);
        }
        /// <summary>
        /// Asks the geocoding service and returns only the first match, or null when the call
        /// returns null or no results.
        /// </summary>
        private ZallaFen.OpenStreetMap.GeocodeResponse GetCoordinates(string sQuery)
        {
            ZallaFen.OpenStreetMap.GeocodeResponse geocoder = null;
            // BaseUrl is static state on OpenMapCalls. It is set from the settings before every
            // call, so the configured URL is always the one used.
            ZallaFen.OpenStreetMap.OpenMapCalls.BaseUrl = mclsAppSettings.IniValues.GeocodingUrl;

            ZallaFen.OpenStreetMap.GeocodeResponse[] responses = ZallaFen.OpenStreetMap.OpenMapCalls.GetGeocodeFromAdress(sQuery);
            if(responses != null && responses.Length > 0)
            {
                geocoder = responses[0];
            }
           

            return geocoder;
        }


        /// <summary>
        /// Builds a table of addresses whose zip lies within dblValue of the zip on the form. Each
        /// row gets a Distance column. It returns null when the country, its shortcut or the city
        /// row cannot be found.
        /// </summary>
        private DataTable GetDistanceRecords(double dblValue)
        {
            DataTable tblTemp = null;
            try
            {
                // The cities table is created on first use only and then reused across calls. It
                // runs on ConnectionSDWINdb, not the main connection.
                if(mclsCities == null)
                {
                    mclsCities = new Tables.Cities(mclsAppSettings.ConnectionSDWINdb);
                }
                // The country is reloaded when none is loaded, or when its number differs from the
                // country box's text once both are converted to ints.
                if(mclsAdress.Countries.IsNothing || DataHandler.CInt(mclsAdress.Countries.Nr) != DataHandler.CInt(pcbiIdCountry.Text))
                {
                    mclsAdress.Countries.Read(DataHandler.CString(pcbiIdCountry.Text), ZallaFen.ExHandler.enuExHandling.DoEx);
                }

                if(mclsAdress.Countries.IsNothing)
                {
                    return null;
                }

                string strSC = DataHandler.CString(mclsAdress.Countries.Shortcut);
                if(strSC == "")
                {
                    return null;
                }
                // The form's country shortcut and zip give the city row whose coordinates serve as
                // the search centre.
                if(mclsCities.Read(strSC, ptxtZip.Text, ZallaFen.ExHandler.enuExHandling.DoEx) == false)
                {
                    return null;
                }

                ZallaFen.GeoCoordinates coords = new ZallaFen.GeoCoordinates(DataHandler.CDouble(mclsCities.Latitude), DataHandler.CDouble(mclsCities.Longitude));
                // The city query from GetQuery supplies a Distance per zip, and the filter keeps
                // rows up to dblValue. The value's comma is swapped for a dot, so 12,5 becomes
                // "Distance <=12.5" whatever the culture.
                DataTable tblZips = ZallaFen.SDTableHelper.Select(mclsCities.Query(ZallaFen.GeoCoordinates.GetQuery(coords)), "Distance <=" + dblValue.ToString().Replace(",", "."));


                // The zips in range are turned into a string that is appended directly after "Zip"
                // to form the address filter.
                string sZips = ZallaFen.SDTableHelper.SqlInString(tblZips, "Zip");
                tblTemp = mclsAdress.DataTable("ID, CompanyName1, CompanyName2, Street, Zip, City, Longitude, Latitude", "Zip" + sZips, "");
               
                // The Distance column is only added when addresses were found, so an empty result
                // carries no Distance column.
                if(tblTemp.Rows.Count > 0)
                {
                    tblTemp.Columns.Add(new DataColumn("Distance", Type.GetType("System.Double")));
                    for(int i = 0; i < tblTemp.Rows.Count; i++)
                    {
                        // The zip is matched as text. When several city rows share that zip,
                        // sorting by Distance ascending makes dr[0] the nearest one.
                        DataRow[] dr = tblZips.Select("Zip='" + tblTemp.Rows[i]["Zip"].ToString() + "'", "Distance ASC");
                        if(dr.Length > 0)
                        {
                            tblTemp.Rows[i]["Distance"] = dr[0]["Distance"];
                        }
                        else
                        {
                            // An address whose zip has no city row in range gets a distance of 0.
                            tblTemp.Rows[i]["Distance"] = 0;
                        }
                       
                    }
                  
                }

                


            }
            catch(Exception ex)
            {
                mclsAppSettings.HandleInternalException(ex);
            }
            // After an exception, this returns whatever tblTemp held at that point, which is null
            // unless the address query had already run.
            return tblTemp;

        }
        /// <summary>
        /// Writes the current address to an XML file in a folder the user picks.
        /// </summary>
        private void ExportXml()
        {
            try
            {

                // Without a loaded record there is nothing to export, and no dialog appears.
                if(mclsAdress.IsNothing)
                {
                    return;
                }


                if(CancelEdit() == false)
                {
                    return;
                }
                SwitchEditMode(false);
                // The file name is the ID and the trimmed first company name. For example, ID 1001
                // with " Acme " gives "1001_Acme.xml".
                string sFilename = DataHandler.CString(mclsAdress.ID) + "_" + DataHandler.CString(mclsAdress.CompanyName1).Trim() + ".xml";
                string strExportPath = "";

                frmXMLExchange frmTmp = new frmXMLExchange(mclsAppSettings, false);
                frmTmp.mclsTarget = mclsAdress;
                frmTmp.folderBrowserDialog1.ShowDialog();
                strExportPath = frmTmp.folderBrowserDialog1.SelectedPath;
                // An empty selected path, as after cancelling the folder dialog, skips the export.
                // The exchange form is still disposed.
                if(string.IsNullOrEmpty(strExportPath) == false)
                {
                    frmTmp.CreateAdress(ZallaFen.Routines.AddSlashToPath(strExportPath) + sFilename, new string[] { "" });
                }

                frmTmp.Dispose();

            }
            catch(Exception ex)
            {
                mclsAppSettings.HandleInternalException(ex);
            }
        }
        /// <summary>
        /// Fills the IBAN from the bank and account numbers, but only when the IBAN box is empty
        /// and both numbers are present.
        /// </summary>
        private void FillIban()
        {
            try
            {
                if(mclsAdress.IsNothing)
                {
                    return;
                }
                if(ptxtIBAN.Text == "")
                {
                    string sBankNr = ptxtBankNumber.Text;
                    string sAccountingNr = ptxtAccountingNumber.Text;
                    if(sBankNr != "" && sAccountingNr != "")
                    {
                        // The country comes from the country box. Its shortcut is passed to
                        // GenerateIBAN together with the two numbers.
                        if(mclsAdress.Countries.Read(pcbiIdCountry.Text, ZallaFen.ExHandler.enuExHandling.DoEx))
                        {
                            string sIban = ZallaFen.IBAN.GenerateIBAN(mclsAdress.Countries.Shortcut.ToString(), sBankNr, sAccountingNr);
                            // An empty result from GenerateIBAN leaves the IBAN box unchanged.
                            if(sIban != "")
                            {
                                ptxtIBAN.Text = sIban;
                            }
                        }

                    }


                }



            }
            catch(Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Replaces the personal data of an address, and of every row that refers to it, with
        /// placeholder values, and deletes the stored document files. All database changes run in
        /// one transaction that is committed at the end and rolled back on any exception.
        /// </summary>
        private void AnonymizeAdress(string sIdAdress)
        {
            System.Data.IDbTransaction transaction = null;
            try
            {
                if(sIdAdress != "")
                {
                    string sMsg = "";

                    mclsAdress.Read(sIdAdress, ZallaFen.ExHandler.enuExHandling.EatException);
                    // IsEncrypted marks an address that was already anonymized. Such an address is
                    // not processed again.
                    if(DataHandler.CBoolean(mclsAdress.IsEncrypted))
                    {
                        sMsg = "Diese Adresse wurde bereits anonymisiert !";
                        mclsAppSettings.DisplayMessage(sMsg);
                        return;
                    }
                    else
                    {
                        sMsg = "Wollen Sie diese Adresse und deren Ansprechpartner wirklich anonymisieren ?" + Environment.NewLine + sIdAdress + " - " + mclsAdress.CompanyName1;
                        sMsg += Environment.NewLine + Environment.NewLine + "Vorgänge und Belege sind dann nicht mehr nachvollziehbar.";
                        if(mclsAppSettings.DisplayDialog(sMsg) == DialogResult.Yes)
                        {
                            int iRecordsContacts = 0;
                            int iRecordsAppContacts = 0;
                            int iRecordAppointment = 0;
                            int iRecordsCalc = 0;
                            int iRecordsObjects = 0;
                            // Single quotes in the ID are doubled, so O'X becomes O''X inside the
                            // SQL string literals below.
                            string sIdAdressSql = DataHandler.CString(sIdAdress).Replace("'", "''");

                            // All updates and the document read below share this transaction, so
                            // the rows either all change at commit or all return to their old
                            // values on rollback.
                            transaction = mclsAppSettings.Connection.BeginTransaction();
                            System.Data.IDbCommand cmd = mclsAppSettings.Connection.CreateCommand();
                            cmd.Transaction = transaction;
                            // CSqlBool gives the true literal for the configured database type.
                            // The address row and its contacts are marked with IsEncrypted, which
                            // the check above relies on.
                            string sSQLCommand = "UPDATE tblAdress Set CompanyName1='Max Muster', CompanyName2 ='', Street = 'Musterstrasse 1', Salutation = 'Sehr geehrter Herr Muster', Phone = '', Phone2 ='', Fax = '', CellPhone = '', Email = '', Matchcode ='MUSTER', Homepage = '', Notice = '', NoticeInternal = '', DisplayMessage = '', TaxID = '', IdAccounting = '', YourIdForUs = '', BankName = '', BankNumber = '', AccountingNumber = '', BIC = '', IBAN = '', SWIFT = '', FreeTextField1 ='', FreeTextField2 = '', FreeTextField3 = '', FreeTextField4 = '', FreeTextField5 = '', City = '', Zip ='', IsEncrypted = " + DataHandler.CSqlBool(true, mclsAppSettings.mDatabaseType) + " WHERE ID ='" + sIdAdressSql + "'";
                            cmd.CommandText = sSQLCommand;

                            cmd.ExecuteNonQuery();

                            sSQLCommand = "UPDATE tblAdress_Contacts Set CompanyName1='Max Muster', CompanyName2 ='', Street = 'Musterstrasse 1', Forename = 'Max', Surname = 'Muster', Role = '', PhoneBusiness ='', PhonePrivat = '', FaxBusiness = '', FaxPrivat = '', City = '', Zip ='', CellPhoneBusiness = '', CellPhonePrivat = '', eMailBusiness ='', eMailPrivat = '', Notice = '', StreetPrivat ='', ZipPrivat = '', CityPrivat = '', IdEmployee ='', IsEncrypted = " + DataHandler.CSqlBool(true,  mclsAppSettings.mDatabaseType) + " WHERE IdAdress ='" + sIdAdressSql + "'";
                            cmd.CommandText = sSQLCommand;
                            // Each count is the number of rows ExecuteNonQuery reports, and it is
                            // used only in the final summary.
                            iRecordsContacts = cmd.ExecuteNonQuery();

                            sSQLCommand = "UPDATE tblAppointments_Contacts Set CompanyName1='Max Muster', CompanyName2 ='', Forename = 'Max', Surname = 'Muster', Phone ='', Email =''  WHERE IdAdress ='" + sIdAdressSql + "'";
                            cmd.CommandText = sSQLCommand;
                            iRecordsAppContacts = cmd.ExecuteNonQuery();

                            // Calculations are matched by their delivery address, and objects
                            // below by their location address, not by a general address column.
                            sSQLCommand = "UPDATE tblCalculations Set DeliveryAdress1='Max Muster', DeliveryAdress2 ='', DeliveryContact = '', DeliveryZip ='', DeliveryStreet ='', DeliveryCity =''  WHERE IdDeliveryAdress ='" + sIdAdressSql + "'";
                            cmd.CommandText = sSQLCommand;
                            iRecordsCalc = cmd.ExecuteNonQuery();


                            sSQLCommand = "UPDATE tblObjects Set LocationAdress1='Max Muster', LocationAdress2 ='', LocationStreet = '', LocationZip ='', LocationCity =''  WHERE LocationIdAdress ='" + sIdAdressSql + "'";
                            cmd.CommandText = sSQLCommand;
                            iRecordsObjects = cmd.ExecuteNonQuery();



                            System.Data.DataSet dtDocs = new System.Data.DataSet();

                            // Finds documents where this address is a recipient or the delivery
                            // address. The join uses all three keys: IdCompany, IdDocType and
                            // IdDoc.
                            sSQLCommand = @"SELECT D.IdDoc, D.IdDocType, D.IdCompany, D.IdDeliveryAdress, R.IdAdress From tblDocs AS D INNER JOIN tblDocs_Recipients AS R ON D.IdCompany = R.IdCompany AND D.IdDocType = R.IdDocType AND D.IdDoc = R.IdDoc WHERE R.IdAdress ='" + sIdAdressSql + "' OR D.IdDeliveryAdress ='" + sIdAdressSql + "'";
                            ZallaFen.DBConnection.SDDBConnection.GetAdapter(mclsAppSettings.Connection, transaction, sSQLCommand).Fill(dtDocs);

                            if(dtDocs != null)
                            {
                                DataTable tblDocs;
                                System.IO.FileInfo fi = null;
                                tblDocs = dtDocs.Tables[0];
                                // The document table object is created on the same connection and
                                // transaction, so its reads and updates are part of the
                                // anonymization.
                                ZenlaVik.Tables.DocsMerchandise mclsDocsMerchandise = new Tables.DocsMerchandise(mclsAppSettings.Connection, transaction, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
                                int iCount = 0;
                                int iAllRecords = tblDocs.Rows.Count;
                                // The number of document rows is what the summary reports as
                                // documents.
                                iRecordAppointment = iAllRecords;
                                ZallaFen.ProgressForm frmProgress = null;
                                for(int i = 0; i < iAllRecords; i++)
                                {
                                    // A progress window appears only on the first pass and only
                                    // for more than five documents. For example, 3 documents show
                                    // none, and 6 show one from the start.
                                    if(iCount == 0 && iAllRecords > 5)
                                    {
                                        frmProgress = new ZallaFen.ProgressForm("Anonymisiere Dokumente...", "", iAllRecords, 9);
                                        frmProgress.Show();
                                    }

                                    if(mclsDocsMerchandise.Read(DataHandler.CString(tblDocs.Rows[i]["IdDoc"]), DataHandler.CString(tblDocs.Rows[i]["IdDocType"]), DataHandler.CString(tblDocs.Rows[i]["IdCompany"]), ZallaFen.ExHandler.enuExHandling.EatException))
                                    {

                                        mclsDocsMerchandise.Edit();
                                        // Recipient fields and delivery fields are checked
                                        // separately, because a document can point to this address
                                        // in either role or in both.
                                        if(DataHandler.CString(mclsDocsMerchandise.IdAdress) == sIdAdress)
                                        {

                                            mclsDocsMerchandise.CompanyName1 = "Max Muster";
                                            mclsDocsMerchandise.CompanyName2 = "";
                                            mclsDocsMerchandise.Zip = "";
                                            mclsDocsMerchandise.City = "";
                                            mclsDocsMerchandise.Street = "";
                                            mclsDocsMerchandise.AttentionTo = "";
                                            mclsDocsMerchandise.Salutation = "Sehr geehrter Herr Muster";



                                            mclsDocsMerchandise.FieldValSet("Email", "");
                                            mclsDocsMerchandise.FieldValSet("ContactPhone", "");
                                            mclsDocsMerchandise.FieldValSet("EmailFrom", "");
                                            mclsDocsMerchandise.FieldValSet("EmailCC", "");
                                            mclsDocsMerchandise.FieldValSet("EmailBC", "");
                                            mclsDocsMerchandise.FieldValSet("FreeTextField1", "");
                                            mclsDocsMerchandise.FieldValSet("FreeTextField2", "");
                                            mclsDocsMerchandise.FieldValSet("FreeTextField3", "");
                                            mclsDocsMerchandise.FieldValSet("FreeTextField4", "");
                                            mclsDocsMerchandise.FieldValSet("FreeTextField5", "");
                                        }
                                        if(DataHandler.CString(mclsDocsMerchandise.IdDeliveryAdress) == sIdAdress)
                                        {
                                            mclsDocsMerchandise.DeliveryAdress1 = "Max Muster";
                                            mclsDocsMerchandise.DeliveryAdress2 = "";
                                            mclsDocsMerchandise.DeliveryCity = "";
                                            mclsDocsMerchandise.DeliveryStreet = "";
                                            mclsDocsMerchandise.DeliveryZip = "";
                                            mclsDocsMerchandise.FieldValSet("DeliveryContact", "");
                                        }

                                        mclsDocsMerchandise.Update();
                                        // The document file at DocPath plus Filename is deleted
                                        // right after the row update. A file deletion takes effect
                                        // at once and is not undone by the transaction's rollback.
                                        fi = new System.IO.FileInfo(mclsDocsMerchandise.DocPath.CString() + mclsDocsMerchandise.Filename);
                                        if(fi.Exists)
                                        {
                                            fi.Delete();
                                        }

                                    }

                                    iCount += 1;
                                    if(frmProgress != null)
                                    {
                                        frmProgress.StepAndStatus("Zeile " + (iCount + 1).ToString() + " von " +iAllRecords.ToString());
                                    }
                                }
                                if(frmProgress != null)
                                {
                                    frmProgress.CloseAndDispose();
                                }
                            }

                            transaction.Commit();
                            // Setting transaction to null after the commit keeps the catch block
                            // from rolling back when the reload or the message throws afterwards.
                            transaction = null;
                            // Reloads and redisplays the address so the form shows the placeholder
                            // values.
                            ReadAndDisplayRecord(sIdAdress, ZallaFen.ExHandler.enuExHandling.EatException);
                            sMsg = "Anonymisierung erfolgreich !" + Environment.NewLine + "Folgende Daten wurden anonymisiert:" + Environment.NewLine
                                + "Adresse Stammdaten" + Environment.NewLine +  iRecordsContacts.ToString() + " Ansprechpartner" + Environment.NewLine
                                + iRecordsAppContacts.ToString() + " Ansprechpartner bei Terminen" + Environment.NewLine
                                + iRecordsObjects.ToString() + " Objekte" + Environment.NewLine
                                + iRecordsCalc.ToString() + " Kalkulationen" + Environment.NewLine
                                + iRecordAppointment.ToString() + " Dokumente.";

                            sMsg += Environment.NewLine + Environment.NewLine + "Zudem sind alle Verweise auf die Adresse im gesamten Programm ebenfalls anonymisiert.";
                            mclsAppSettings.DisplayMessage(sMsg);
                        }
                    }






                }
            }
            catch(System.Exception ex)
            {
                // Rolls back only while the transaction is still open.
                if(transaction != null)
                {
                    transaction.Rollback();
                    transaction = null;
                }
                mclsAppSettings.HandleInternalException(ex);
            }
        }



        /// <summary>
        /// Starts a new address with an ID and default values from the settings, then puts the form
        /// into edit mode.
        /// </summary>
        private void RecordAdd()
        {
            try
            {
                if(CancelEdit() == false)
                {
                    return;
                }
                SwitchEditMode(false);
                // A negative Adress_NextID means the new record is created with sAdressID
                // directly.
                if(mclsAppSettings.IniValues.Adress_NextID < 0)
                {
                    mclsAdress.Add(sAdressID);
                }
                else
                {
                    mclsAdress.Add();
                    // sAdressID is reused when CheckId accepts it and no record with it exists.
                    // Otherwise FreeIdStart searches from Adress_NextID, and the number it returns
                    // becomes both the ID and the new Adress_NextID in the settings.
                    if(mclsAdress.CheckId(sAdressID, ZallaFen.ExHandler.enuExHandling.DoEx) && mclsAdress.Exists(sAdressID, ZallaFen.ExHandler.enuExHandling.DoEx) == false)
                    {
                        mclsAdress.ID = sAdressID;
                    }
                    else
                    {
                        int iID = mclsAdress.FreeIdStart(mclsAppSettings.IniValues.Adress_NextID);
                        mclsAdress.ID = iID.ToString();
                        mclsAppSettings.IniValues.Adress_NextID = iID;
                    }

                }

                mclsAdress.IdCountry = mclsAppSettings.IniValues.Adress_DefaultCountry;
                mclsAdress.IdAccount = mclsAppSettings.IniValues.Adress_DefaultAccount;
                mclsAdress.IsClient = mclsAppSettings.IniValues.Adress_DefaultIsClient;
                mclsAdress.IsSupplier = mclsAppSettings.IniValues.Adress_DefaultIsSupplier;
                mclsAdress.PaymentDiscount = mclsAppSettings.IniValues.Adress_DefaultPaymentDiscount;
                mclsAdress.PaymentDiscountDays = mclsAppSettings.IniValues.Adress_DefaultPaymentDiscountDays;
                mclsAdress.PaymentDays = mclsAppSettings.IniValues.Adress_DefaultPaymentDays;
                mclsAdress.IdTermsOfPayment = mclsAppSettings.IniValues.Adress_DefaultPaymentTerms;
                mclsAdress.IdTermsOfPaymentInvoice = mclsAppSettings.IniValues.Adress_DefaultPaymentTermsInvoice;
                // The VAT setting is taken from the country, so it has to come after IdCountry has
                // been set.
                mclsAdress.IdVAT = mclsAppSettings.GetVATSettingFromCountry(DataHandler.CString(mclsAdress.IdCountry));

                RecordDisplay();
                SwitchEditMode(true);

                // Resetting the flag keeps the defaults filled in above from counting as user
                // changes.
                this.IsModified = false;


            }
            catch(Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Opens the details dialog for the current address. iSelectedIndex preselects its combo
        /// value.
        /// </summary>
        private void DisplayDetails(int iSelectedIndex)
        {
            try
            {
                if(mclsAdress.IsNothing)
                {
                    ReadAndDisplayRecord(ZallaFen.ExHandler.enuExHandling.EatException);
                }

                // When ChangesUpdated returns false, unresolved changes remain on the form, and
                // the dialog does not open.
                if(ChangesUpdated() == false)
                {
                    return;
                }

                frmAdressDetails frmTemp = new frmAdressDetails(mclsAppSettings, mclsAdress);
                frmTemp.SelectedComboValue = iSelectedIndex;
                frmTemp.ShowDialog();
                frmTemp.Dispose();
            }
            catch(Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }


        /// <summary>
        /// Drops any pending changes, marks the form as having no record, and resets the controls,
        /// title and edit mode.
        /// </summary>
        private void FormClear()
        {
            try
            {
                mclsAdress.CancelUpdate();
                mclsAdress.IsNothing = true;
               
                ZallaFen.ScreenHandler.ControlClear(this);
                FormDisplayTitle();
                SwitchEditMode(false);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sets the window title to the translated "Adressen". With a record loaded, the first
        /// company name is added in brackets, for example "Adressen [Acme]". While adding, the
        /// brackets stay empty.
        /// </summary>
        private void FormDisplayTitle()
        {
            string strTemp = mclsAppSettings.Translate("Adressen");
            if(!(mclsAdress.IsNothing))
            {
                strTemp += " [";
                if(mclsAdress.EditMode != ZallaFen.TableHandler.enuEditModes.edAdd)
                {
                    strTemp += DataHandler.CString(mclsAdress.CompanyName1);
                }
                strTemp += "]";
            }
            this.Text = strTemp;
        }


        /// <summary>
        /// Puts the current address into edit mode after loading it and resolving pending changes.
        /// </summary>
        private void RecordEdit()
        {
            try
            {
                if(mclsAdress.IsNothing)
                {
                    ReadAndDisplayRecord(ZallaFen.ExHandler.enuExHandling.EatException);
                }
      

                if(ChangesUpdated() == false)
                {
                    return;
                }
                // Edit is called between switching edit mode off and on, so the record is in edit
                // mode before the controls are enabled again.
                SwitchEditMode(false);
                mclsAdress.Edit();
                SwitchEditMode(true);

                this.IsModified = false;


            }
            catch(Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Reads the record named by sAdressID.
        /// </summary>
        private bool ReadAndDisplayRecord(ZallaFen.ExHandler.enuExHandling iOnEx)
        {
            return ReadAndDisplayRecord(sAdressID, iOnEx);
        }

        /// <summary>
        /// Reads the record with the given id and shows it. Exceptions are handled as iOnEx says,
        /// and any failure returns false.
        /// </summary>
        private bool ReadAndDisplayRecord(string id, ZallaFen.ExHandler.enuExHandling iOnEx)
        {

            try
            {
                // A record that is not found is not displayed; the read reports it as iOnEx says.
                if(!mclsAdress.Read(id, iOnEx)) return false;
                RecordDisplay();
                // The record is marked as loaded only after a successful read and display. A
                // failed read leaves the flag as it was.
                mclsAdress.IsNothing = false;
                return true;
            }
            catch(System.Exception exSql)
            {
                mclsAppSettings.ExHandler.HandleException(exSql, iOnEx);
                return false;
            }

        }
    }
}
