/*
 * Loads, edits, copies, deletes and searches the address record held in mclsAdress, and mirrors it
 * into the form's controls. mclsAdress carries the current row, its EditMode and a Transaction
 * slot; mclsRelations and mclsAppSettings.Connection are shared by every database step.
 * RecordDelete and RecordUpdate wrap their table writes in one transaction from the shared
 * connection, roll back in their catch blocks, and show errors through ExHandler instead of
 * rethrowing. RecordDisplay pushes the record into the controls and then rebuilds the two category
 * checklists and the privacy list. Those lists are read back by RecordUpdate, which rewrites the
 * matching relation and permission rows from their check states.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using ZallaFen;
using ZallaFen.Controls.IO;
using ZenlaVik.Tables;
using ZallaFen.OpenStreetMap;

namespace ZenlaVik {
	public partial class frmAdress : DevExpress.XtraEditors.XtraForm {

		/// <summary>
		/// If no record is loaded, the current one is read first. Pending edits must then be
		/// settled through ChangesUpdated and the user must confirm. Then the "class" relations,
		/// the address privacy permissions and the address row are deleted in that order inside one
		/// transaction, and the form is cleared.
		/// </summary>
		private void RecordDelete() {
			IDbTransaction mtrans = null;

			try {
				if (mclsAdress.IsNothing) {
					ReadAndDisplayRecord(ExHandler.enuExHandling.Throw);
				}

				if (!ChangesUpdated())
					return;

				if (mclsAppSettings.ExHandler.DlgQuestion(ExHandler.enuMsgNoPs.msgSureToDelete, mclsAdress.ID.ToString(), "", false) != System.Windows.Forms.DialogResult.Yes)
					return;

				mtrans = mclsAppSettings.Connection.BeginTransaction();
				// The transaction is handed to the record so that its Delete call runs inside it.
				mclsAdress.Transaction = mtrans;

				mclsAdress.Relations.DeleteX(mclsAdress.Tablename, "class", mclsAdress.ID.ToString());
				mclsAdress.Privacy_Permission.Delete(mclsAdress.ID.ToString(), Privacy_Permissions.enuTypeOfContact.Adress);
				mclsAdress.Delete(false);

				mtrans.Commit();
				// Nulling the reference after Commit keeps the catch block from calling Rollback
				// on a committed transaction if FormClear throws.
				mtrans = null;
				FormClear();
			}
			catch(System.Exception ex) {
				if(mtrans != null) { mtrans.Rollback(); }
				mclsAppSettings.ExHandler.ShowException(ex);
			}
			finally {
				// Cleared on success and on failure, so later reads or writes on mclsAdress are
				// not tied to a finished transaction.
				mclsAdress.Transaction = null;
			}
		}

		/// <summary>
		/// Fills the form from mclsAdress and then rebuilds the category, free category and privacy
		/// lists. Both the normal path and the exception path return true.
		/// </summary>
		private bool RecordDisplay() {
			try {
				ptxtId.Focus();
				this.pcmbCity.DataSource = null;

				// In Insert mode the record has no stored ID yet, so sAdressID is left empty.
				if(mclsAdress.EditMode == TableHandler.enuEditModes.Insert)
					this.sAdressID = "";
				else
					this.sAdressID = mclsAdress.ID.ToString();
				txtSuchfeld.Focus();
				FormDisplayTitle();

				mclsAdress.DisplayAtForm(this);
				ptxtLastUpdated.Text = "";

				// The date box is blanked first and filled only when LastUpdated yields a
				// non-empty string, shown as a short date.
				var lastUpdated = DataHandler.CString(mclsAdress.LastUpdated);
				if (!string.IsNullOrEmpty(lastUpdated))
					ptxtLastUpdated.Text = DataHandler.CDateOnly(lastUpdated).ToShortDateString();

				// The Outlook box is checked whenever the record holds any Outlook ID, including
				// one that has not been resynchronised.
				if (mclsAdress.IdOutlook.ToString() == "")
					pchkIsOutlookSynchron.Checked = false;
				else
					pchkIsOutlookSynchron.Checked = true;

				ptxtId.Text = mclsAdress.ID.ToString();
				this.DisplayAdressCat();
				this.DisplayFreeAdressCat();

				this.DisplayPrivacy();

				if (mclsAdress.DisplayMessage.ToString() != "") {
					mclsAppSettings.DisplayMessage(mclsAdress.DisplayMessage.ToString());
				}

				// Marking the record as loaded stops RecordDelete and RecordCopy from reading it
				// again.
				mclsAdress.IsNothing = false;
				return true;
			}
			catch(System.Exception ex) {
				mclsAppSettings.ExHandler.ShowException(ex);
				return true;
			}
			finally {
				txtSuchfeld.Focus();
			}
		}

		/// <summary>
		/// Builds an in-memory table of five price choices, ID 0 for the standard price and 1 to 4
		/// for the alternatives. It binds the table to the combo with Description shown and
		/// IdUseSalesPrice as the stored value.
		/// </summary>
		private void FillComboAlternateSalesPrice() {
			try {
				DataTable dtbl = new DataTable("AlternateSalesPrices");
				DataColumn dcol;

				dcol = new DataColumn();
				dcol.DataType = System.Type.GetType("System.Int32");
				dcol.ColumnName = "IdUseSalesPrice";
				dtbl.Columns.Add(dcol);

				dcol = new DataColumn();
				dcol.DataType = System.Type.GetType("System.String");
				dcol.ColumnName = "Description";
				dtbl.Columns.Add(dcol);

				DataRow drw = dtbl.NewRow();
				drw["IdUseSalesPrice"] = 0;
				drw["Description"] = "Standardverkaufspreis";
				dtbl.Rows.Add(drw);
				drw = dtbl.NewRow();
				drw["IdUseSalesPrice"] = 1;
				drw["Description"] = "Alternativer Verkaufspreis 1";
				dtbl.Rows.Add(drw);
				drw = dtbl.NewRow();
				drw["IdUseSalesPrice"] = 2;
				drw["Description"] = "Alternativer Verkaufspreis 2";
				dtbl.Rows.Add(drw);
				drw = dtbl.NewRow();
				drw["IdUseSalesPrice"] = 3;
				drw["Description"] = "Alternativer Verkaufspreis 3";
				dtbl.Rows.Add(drw);
				drw = dtbl.NewRow();
				drw["IdUseSalesPrice"] = 4;
				drw["Description"] = "Alternativer Verkaufspreis 4";
				dtbl.Rows.Add(drw);

				ScreenHandler.ListControlFill(pcmbUseAlternateSalesPrice, dtbl, "Description", "IdUseSalesPrice");
			}
			catch(Exception ex) {
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}
		/// <summary>
		/// Lists every ADRCLASS constant in Nr order and checks those linked to this address. The
		/// subquery returns the IdAuto of a tblRelations row with SourceField 'class' for this
		/// address and that constant, or NULL when none exists. For example, a relation with
		/// SourceId 1001 and TargetId 5 shows constant 5 as checked while address 1001 is
		/// displayed.
		/// </summary>
		private void DisplayAdressCat() {
			try {
				lvwCategories.BeginUpdate();
				lvwCategories.Items.Clear();

                // Quotes are doubled because the ID is pasted into a quoted SQL literal, so O'Hara
                // becomes O''Hara.
                string sSourceId = mclsAdress.ID.ToString().Replace("'", "''");
                string sSqlCmd = "SELECT C.*, (SELECT TOP 1 R.IdAuto FROM  tblRelations R WHERE R.SourceTable='tblAdress' AND R.SourceField='class' AND R.SourceId='" + sSourceId + "' AND R.TargetId=C.ID) AS IdAuto FROM tblConstants C WHERE C.Grouping='ADRCLASS' ORDER BY C.Nr ASC";
                // MariaDB and MySQL lack TOP, so the same subquery is written with LIMIT 1.
                if(mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MariaDB || mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MySQL)
                    sSqlCmd = "SELECT C.*, (SELECT R.IdAuto FROM  tblRelations R WHERE R.SourceTable='tblAdress' AND R.SourceField='class' AND R.SourceId='" + sSourceId + "' AND R.TargetId=C.ID LIMIT 1) AS IdAuto FROM tblConstants C WHERE C.Grouping='ADRCLASS' ORDER BY C.Nr ASC";

                IDbCommand mcmd = mclsAppSettings.Connection.CreateCommand();
				mcmd.CommandText = sSqlCmd;

				IDataReader mdrd = mcmd.ExecuteReader();
				while(mdrd.Read()) {
					if (!Convert.IsDBNull(mdrd["IdAuto"])) {
						lvwCategories.Items.Add(mdrd["ID"].ToString(), mdrd["Lettering"].ToString(), CheckState.Checked, true);
					}
					else {
						lvwCategories.Items.Add(mdrd["ID"].ToString(), mdrd["Lettering"].ToString(), CheckState.Unchecked, true);
					}
				}
				mdrd.Close();
				mdrd.Dispose();

				lvwCategories.EndUpdate();
			}
			catch(System.Exception ex) {
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}
		private void DisplayPrivacy() {
			try {
				if (mclsAppSettings.IsPrivacyModulInstalled) {
					// Runs only when the privacy module is installed. Item text colour then
					// follows whether the record is in any edit mode other than None.
					mclsAdress.Privacy_Permission.FillListPrivacy(this.lvwPrivacyPermission, mclsAdress.ID.ToString(), Privacy_Permissions.enuTypeOfContact.Adress);

					ScreenHandler.SetForeColors(this.lvwPrivacyPermission, mclsAdress.EditMode != TableHandler.enuEditModes.None);
				}
			}
			catch(System.Exception ex) {
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}
		/// <summary>
		/// Same pattern as DisplayAdressCat, but for ADRFREECLASS constants and relations with
		/// SourceField 'freeclass'.
		/// </summary>
		private void DisplayFreeAdressCat() {
			try {
				lvwFree.BeginUpdate();
				lvwFree.Items.Clear();

                string sSourceId = mclsAdress.ID.ToString().Replace("'", "''");
                string sSqlCmd = "SELECT C.*, (SELECT TOP 1 R.IdAuto FROM  tblRelations R WHERE R.SourceTable='tblAdress' AND R.SourceField='freeclass' AND R.SourceId='" + sSourceId + "' AND R.TargetId=C.ID) AS IdAuto FROM tblConstants C WHERE C.Grouping='ADRFREECLASS' ORDER BY C.Nr ASC";
                if(mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MariaDB || mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MySQL)
                    sSqlCmd = "SELECT C.*, (SELECT R.IdAuto FROM tblRelations R WHERE R.SourceTable='tblAdress' AND R.SourceField='freeclass' AND R.SourceId='" + sSourceId + "' AND R.TargetId=C.ID LIMIT 1) AS IdAuto FROM tblConstants C WHERE C.Grouping='ADRFREECLASS' ORDER BY C.Nr ASC";

                IDbCommand mcmd = mclsAppSettings.Connection.CreateCommand();
				mcmd.CommandText = sSqlCmd;

				IDataReader mdrd = mcmd.ExecuteReader();
				while(mdrd.Read()) {
					if (!Convert.IsDBNull(mdrd["IdAuto"])) {
						lvwFree.Items.Add(mdrd["ID"].ToString(), mdrd["Lettering"].ToString(), CheckState.Checked, true);
					}
					else {
						lvwFree.Items.Add(mdrd["ID"].ToString(), mdrd["Lettering"].ToString(), CheckState.Unchecked, true);
					}
				}
				mdrd.Close();
				mdrd.Dispose();

				lvwFree.EndUpdate();
			}
			catch(System.Exception ex) {
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}
		/// <summary>
		/// Cancel stays enabled in both states. Save is enabled only while editing, and navigation,
		/// new, copy, search, delete and e-mail only while not editing.
		/// </summary>
		private void SwitchEditMode(bool bAllowEdit) {
			btnCancel.Enabled = true;
			btnCheck.Enabled = bAllowEdit;
			btnEdit.Enabled = !bAllowEdit;
			btnCopy.Enabled = !bAllowEdit;
			btnNew.Enabled = !bAllowEdit;
			btnNext.Enabled = !bAllowEdit;
			btnPrevious.Enabled = !bAllowEdit;
			btnSearch.Enabled = !bAllowEdit;
			btnDelete.Enabled = !bAllowEdit;
			lnkSendEmail.Enabled = !bAllowEdit;

			ScreenHandler.SetEditMode(xtraTabControl1, bAllowEdit, mclsAppSettings.IniValues.AllowCopyInDisabledMode);
			ScreenHandler.SetEditModeCheckedListBox(lvwCategories, bAllowEdit);
			ScreenHandler.SetEditModeCheckedListBox(lvwFree, bAllowEdit);
			ScreenHandler.SetEditModeCheckedListBox(this.lvwPrivacyPermission, bAllowEdit);

			// The ID box is editable only when editing a new record, since an existing record's ID
			// is its key.
			ScreenHandler.SetEditMode(ptxtId, (bAllowEdit && mclsAdress.EditMode == TableHandler.enuEditModes.Insert), (mclsAppSettings.IniValues.AllowCopyInDisabledMode));

			// The change-info panel stays read-only in both modes.
			ScreenHandler.SetEditMode(pnlChanges, false);
			if(bAllowEdit) {
				// Entering edit mode resets the modified flag, so only later changes count as
				// unsaved.
				this.IsModified = false;
				this.ptxtCompanyName1.Focus();
			}
			else {
				txtSuchfeld.Focus();
			}

			SearchVisibility();
		}
		/// <summary>
		/// Opens the modal search prefilled with the search box text. An empty SelectedID means
		/// nothing was picked. A picked record is loaded only after CancelEdit succeeds, so a
		/// pending edit can stop the switch.
		/// </summary>
		private void RecordSearch() {
			try {
				frmAdressSearching mfrmSearch = new frmAdressSearching(mclsAppSettings, true);
				mfrmSearch.msSearchValue = this.txtSuchfeld.Text;
				mfrmSearch.ShowDialog();
				string sID = mfrmSearch.SelectedID;
				mfrmSearch.Dispose();

				if (sID != "") {
					if(!CancelEdit()) { return; }
					ReadAndDisplayRecord(sID, ExHandler.enuExHandling.Throw);
				}
			}
			catch(System.Exception ex) {
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}
		/// <summary>
		/// Hides the search box and its label while the record is updateable and shows them
		/// otherwise; errors are ignored.
		/// </summary>
		private void SearchVisibility() {
			try {
                if (mclsAdress.IsUpdateable) {
					this.txtSuchfeld.Visible = false;
					this.labelControl1.Visible = false;
				}
				else {
					this.txtSuchfeld.Visible = true;
					this.labelControl1.Visible = true;
				}
			}
			catch { }
		}
		/// <summary>
		/// Checks the zip and city pair against the city table of the record's country. The Cities
		/// helper is created on first use, and the country is reread only when it is unloaded or
		/// its Nr differs from the country box. Without a country or country shortcut nothing
		/// changes, and every exception is swallowed.
		/// </summary>
		private void SetZip() {
			try {
				if(mclsCities == null) {
					mclsCities = new Cities(mclsAppSettings.ConnectionSDWINdb);
				}

				if (mclsAdress.Countries.IsNothing || DataHandler.CInt(mclsAdress.Countries.Nr) != DataHandler.CInt(this.pcbiIdCountry.Text))
					mclsAdress.Countries.Read(DataHandler.CString(this.pcbiIdCountry.Text));
				if(mclsAdress.Countries.IsNothing) {
					return;
				}

				string sCountry = DataHandler.CString(mclsAdress.Countries.Shortcut);
				if(String.IsNullOrEmpty(sCountry)) {
					return;
				}

				string sZip = this.ptxtZip.Text;

				// The method stops when the zip exists and either its city equals the city box or
				// the city/zip pair is found.
				if(!string.IsNullOrEmpty(sZip) && mclsCities.Read(sCountry, sZip, ExHandler.enuExHandling.Ignore)) {
					// Wenn Zip bereits passt bzw. jetzt gesetzt wurde, ist alles ok sonst
					// muss der Ort überprüft bzw. gesetzt werden
						
					if(DataHandler.CString(mclsCities.City) == this.pcmbCity.Text) {
						// trifft die Eingegebene Postleitzahl bereits zu, so ist alles ok!
						return;
					}
					else {
						// ansonsten wird geschaut ob der Ort zu der eingegebenen PLZ gehört
                        if(mclsCities.Read(sCountry, this.pcmbCity.Text, sZip)) {
							return;
						}
					}
				}
				// Reached when the zip is empty, unknown, or does not fit the typed city; a city
				// found by name replaces the zip box with its zip.
				if(mclsCities.ReadCity(sCountry, this.pcmbCity.Text)) {
					// bei gefundenem Ort wird die passende PLZ vorgeschlagen
					this.ptxtZip.Text = mclsCities.Zip.ToString();
				}
			}
			catch {
			}
		}

		/// <summary>
		/// After pending edits are settled, the record is copied under a new ID and the copy is
		/// loaded. The ID is either found automatically from Adress_NextID or entered by the user
		/// in a dialog, where cancelling skips the copy.
		/// </summary>
		private void RecordCopy() {
			try {
				if (mclsAdress.IsNothing) {
					ReadAndDisplayRecord(ExHandler.enuExHandling.Throw);
				}

				if (!ChangesUpdated())
					return;

				SwitchEditMode(false);
				if(mclsAppSettings.IniValues.Adress_AutoAssignIDonCopy) {
					int iNewID = mclsAdress.FreeIdStart(mclsAppSettings.IniValues.Adress_NextID);
					mclsAdress.Copy(iNewID.ToString());
					ReadAndDisplayRecord(iNewID.ToString(), ExHandler.enuExHandling.Throw);

					// The ID just used is saved as the starting point for the next automatic
					// search.
					mclsAppSettings.IniValues.Adress_NextID = iNewID;
					mclsAppSettings.DisplayMessage("Datensatz wurde kopiert! Sie können diesen gleich bearbeiten.");
				}
				else {
					InputBoxResult mResult = AppSettings.DialogCopyRecord();
					if (mResult.OK) {
						mclsAdress.Copy(mResult.Text);
						ReadAndDisplayRecord(mResult.Text, ExHandler.enuExHandling.Throw);
					}
				}
			}
			catch(System.Exception ex) {
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}
		/// <summary>
		/// Saves the form to the database. Validation and AcceptFromForm run before the transaction
		/// starts, so input errors roll back nothing. The address row, relation rows and privacy
		/// rows are then written in one transaction. The follow-up steps after Commit run outside
		/// it. Returns false only when an exception reaches the catch.
		/// </summary>
		private bool RecordUpdate() {
			IDbTransaction mtrans = null;

			if (mclsAppSettings.IniValues.Program_UseSpellChecking) {
				AppRoutines.DoSpellChecking(panelControl2, mclsAppSettings.SDSpellChecker);
			}

			// Kept to restore the mode on failure and to choose the Outlook sync case after the
			// mode is reset to None.
			var iOldEditMode = mclsAdress.EditMode;
			try {
				bool bExist = true;
				// A new record takes its ID from the ID box. bExist false skips deleting relation
				// rows that cannot exist yet.
				if (mclsAdress.EditMode == TableHandler.enuEditModes.Insert) {
					mclsAdress.ID = ptxtId.Text;
					bExist = false;
				}
					
				ScreenHandler.CheckInput(this);
				// Throws on failure, which goes straight to the catch while no transaction is
				// open.
				DataHandler.IsBetween(this.ptxtSuchbegriff.Text, DataHandler.CInt2SDType(this.ptxtSuchbegriff.TypeCode), 1, "", ExHandler.enuExHandling.Throw, ptxtSuchbegriff.DataField);

				mclsAdress.AcceptFromForm(this);
				mclsAdress.City = this.pcmbCity.Text;

				mtrans = mclsAppSettings.Connection.BeginTransaction();
				mclsAdress.Transaction = mtrans;
				mclsRelations.Transaction = mtrans;

				mclsAdress.City = StringUtilities.RemovePartString(DataHandler.CString(mclsAdress.City), "(", ")");

				if(mclsAppSettings.UserIsAdmin) {
					mclsAdress.LastUser = "ADMIN";
				}
				else {
					mclsAdress.LastUser = mclsAppSettings.UserShortcut;
				}
				// An admin user is stored as "ADMIN", any other user by shortcut, along with the
				// current local time.
				mclsAdress.LastUpdated = DateTime.Now;

				// Geocoding runs only with the setting on, the CRM module installed and a
				// longitude of 0. It sends "Street, Zip, City" and leaves the coordinates
				// unchanged when the response is null.
				if (mclsAppSettings.IniValues.AdressAutoLoadGeoCoordinates && mclsAppSettings.IsCRMModulInstalled && DataHandler.CDouble(mclsAdress.Longitude) == 0) {
					string adressString = mclsAdress.Street + ", " + mclsAdress.Zip + ", " + mclsAdress.City;
					GeocodeResponse response = GetCoordinates(adressString);
					if (response != null) {
						ZallaFen.GeoCoordinates geo = GetCoordinates(response);
						mclsAdress.Longitude = geo.Longitude;
						mclsAdress.Latitude = geo.Latitude;
						ptxtLatitude.Text = geo.Latitude.ToString();
						ptxtLongitude.Text = geo.Longitude.ToString();
					}
				}

				// The address row is written before its relations so they refer to the ID just
				// saved.
				mclsAdress.Update();
				if (bExist) {
					// Existing "class" relations are deleted and rebuilt from the checked items,
					// so unchecked categories lose their link.
					mclsRelations.DeleteX(mclsAdress.Tablename, "class", mclsAdress.ID.ToString());
				}

				// Adresskategorie
				for (int i = 0; i < this.lvwCategories.Items.Count; i++) {
					if (lvwCategories.Items[i].CheckState == CheckState.Checked) {
						// Each checked item adds one relation row from this address to the
						// constant ID held in the item's Value.
						mclsRelations.Add();
						mclsRelations.SourceTable = mclsAdress.Tablename;
						mclsRelations.SourceField = "class";
						mclsRelations.SourceId = mclsAdress.ID;
						mclsRelations.TargetTable = mclsAppSettings.Constants.Tablename;
						mclsRelations.TargetField = "ID";
						mclsRelations.TargetId = lvwCategories.Items[i].Value.ToString();
						mclsRelations.Update();
					}
				}

				// Freie Zuordnung
				if (bExist) {
					mclsRelations.DeleteX(mclsAdress.Tablename, "freeclass", mclsAdress.ID.ToString());
				}
				for (int i = 0; i < this.lvwFree.Items.Count; i++) {
					if (lvwFree.Items[i].CheckState == CheckState.Checked) {
						mclsRelations.Add();
						mclsRelations.SourceTable = mclsAdress.Tablename;
						mclsRelations.SourceField = "freeclass";
						mclsRelations.SourceId = mclsAdress.ID;
						mclsRelations.TargetTable = mclsAppSettings.Constants.Tablename;
						mclsRelations.TargetField = "ID";
						mclsRelations.TargetId = lvwFree.Items[i].Value.ToString();
						mclsRelations.Update();
					}
				}

				// Privacy Permissions
				if (mclsAppSettings.IsPrivacyModulInstalled) {
					if (bExist) {
						mclsAdress.Privacy_Permission.Delete(mclsAdress.ID.ToString(), Privacy_Permissions.enuTypeOfContact.Adress);
					}

					SDCheckedListBoxItem lvItem = null;
					for (int i = 0; i < this.lvwPrivacyPermission.Items.Count; i++) {
						lvItem = (this.lvwPrivacyPermission.Items[i] as SDCheckedListBoxItem);
						// A row is written when the item is checked or carries a description in
						// its Tag. An unchecked item with a description is stored with IsChecked
						// false.
						if (DataHandler.CString(lvItem.Tag) != "" || lvwPrivacyPermission.Items[i].CheckState == CheckState.Checked) {
							mclsAdress.Privacy_Permission.Add();

							mclsAdress.Privacy_Permission.IdAdress = mclsAdress.ID.ToString();
							mclsAdress.Privacy_Permission.TypeOfContact = (int)Privacy_Permissions.enuTypeOfContact.Adress;
							mclsAdress.Privacy_Permission.PrivacyId = lvwPrivacyPermission.Items[i].Value.ToString();
							mclsAdress.Privacy_Permission.Description = DataHandler.CString(lvItem.Tag);
							mclsAdress.Privacy_Permission.IsChecked = (lvwPrivacyPermission.Items[i].CheckState == CheckState.Checked);

							mclsAdress.Privacy_Permission.Update();
						}
					}
				}

				// From here on the data is stored. An exception in the later steps still lands in
				// the catch, which finds mtrans null, returns false and restores the old edit
				// mode.
				mtrans.Commit();
				mtrans = null;
				mclsAdress.Transaction = null;
				mclsRelations.Transaction = null;
				FormDisplayTitle();

				// Alle anderen Controls ordnungsgemäß zurücksetzen
				this.sAdressID = mclsAdress.ID.ToString();
				mclsAdress.CancelUpdate();

				// When open recurrences exist and the user agrees, each readable document gets the
				// new name, street, zip, city and country. Documents that cannot be read are
				// skipped, and these writes do not use the transaction.
				DataTable dtRecurrences = mclsAdress.QueryRecurrences(-1, true);
				if (dtRecurrences.Rows.Count > 0) {
					if (mclsAppSettings.DisplayDialog("Es existieren offene Vorlagen für diese Adresse." + Environment.NewLine + "Wollen Sie diese ebenfalls aktualisieren ?", "Vorlagen aktualisieren", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes) {
						DocsMerchandise tblDocsMerchandise = new DocsMerchandise(mclsAppSettings.Connection, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);

						for (int j = 0; j < dtRecurrences.Rows.Count; j++) {
							if (tblDocsMerchandise.Read(DataHandler.CString(dtRecurrences.Rows[j]["IdDoc"]), DataHandler.CString(dtRecurrences.Rows[j]["IdDocType"]), DataHandler.CString(dtRecurrences.Rows[j]["IdCompany"]), ExHandler.enuExHandling.Ignore)) {
								tblDocsMerchandise.Edit();
								tblDocsMerchandise.CompanyName1 = mclsAdress.CompanyName1;
								tblDocsMerchandise.CompanyName2 = mclsAdress.CompanyName2;
								tblDocsMerchandise.Zip = mclsAdress.Zip;
								tblDocsMerchandise.City = mclsAdress.City;
								tblDocsMerchandise.Street = mclsAdress.Street;
								tblDocsMerchandise.IdCountry = mclsAdress.IdCountry;
								tblDocsMerchandise.Update();
							}
						}
					}
				}

				// Syncs to Outlook for a new record when auto sync is on, or for an edited record
				// that already has an Outlook ID.
				if ((iOldEditMode == TableHandler.enuEditModes.Insert && this.mclsAppSettings.IniValues.AdressAutoOutlookSync) || (string.Compare(mclsAdress.IdOutlook.ToString(), "", false) != 0 && iOldEditMode == TableHandler.enuEditModes.Edit)) {
					AppRoutines.SynchronizeAdress(this.RedHelper, mclsAdress, false, mclsAppSettings.IniValues.AdressDefaultOutlookSyncAccount, mclsAppSettings.IniValues.AdressDefaultOutlookSyncFolder);
				}

                if (mclsAppSettings.IniValues.Adress_TaxIDMessage && string.IsNullOrEmpty(DataHandler.CString(mclsAdress.TaxID))) {
                    mclsAppSettings.DisplayMessage("Die aktuelle Adresse hat keine UID Nummer hinterlegt." + Environment.NewLine + "Bitte Eintrag prüfen !");
                }

				// wenn Updates vorhanden sind dann neu laden
				this.pcmbCity.DataSource = null;
				// The combo is unbound and shows the stored city, after the bracketed part has
				// been removed.
				this.pcmbCity.Text = DataHandler.CString(mclsAdress.City);

				// With database triggers the stored row may differ from what was sent, so it is
				// read and displayed again.
				if (mclsAdress.HasInsertTrigger || mclsAdress.HasUpdateTrigger) {
					ReadAndDisplayRecord(ExHandler.enuExHandling.Throw);
				}

				SwitchEditMode(false);
				mclsAdress.EditMode = TableHandler.enuEditModes.None;
				return true;
			}
			catch(System.Exception ex) {
				// Rolls back only if Commit was not reached, clears both transaction slots and
				// restores the edit mode so the user can correct the input and save again.
				if(mtrans != null) { mtrans.Rollback(); }
				mclsAdress.Transaction = null;
				mclsRelations.Transaction = null;
				mclsAdress.EditMode = iOldEditMode;

				mclsAppSettings.ExHandler.ShowException(ex);
				return false;
			}
		}

	}
}
