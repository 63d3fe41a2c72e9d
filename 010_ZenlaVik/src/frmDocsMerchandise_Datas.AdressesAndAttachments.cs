/*
 * Loads customer and delivery addresses into this merchandise document form, and links extra
 * addresses and file attachments to the document. It also builds the grids that list those
 * addresses and attachments. AdressReadAndDisplay, DeliveryAdressReadAndDisplay and ShowAdress all
 * read into the one shared mclsAdress object, so each read replaces what the previous one loaded.
 * The linking methods need a stored document (IdDoc not "0"). If the document is unsaved, they
 * save through RecordUpdate and frmMain.RecordUpdate and then call themselves again. After a
 * dialog returns OK or files are linked, FillGridAdresses or FillGridAttachments reloads the
 * matching grid from mclsDocs.ParamString.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ZallaFen;
using DevExpress.XtraGrid.Views.Grid;
using ZallaFen.Controls.IO;
using ZenlaVik.Tables;
using ZallaFen.DBConnection;
using System.Data;
using SDScanner;

namespace ZenlaVik
{
    public partial class frmDocsMerchandise_Datas : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Reads the address whose ID is in ptxtIdAdress into mclsAdress and copies its fields into
        /// the billing controls. The read uses ThrowException, so any failure goes straight to the
        /// catch. There the address fields are cleared and iOnEx decides how the error is handled.
        /// False is returned when HandleException comes back instead of throwing.
        /// </summary>
        public bool AdressReadAndDisplay(ZallaFen.ExHandler.enuExHandling iOnEx)
        {
            try
            {
                // ThrowException is used no matter what iOnEx is, so a failed read never goes on
                // to fill controls from a stale or partly read record.
                mclsAdress.Read(ptxtIdAdress.Text, ZallaFen.ExHandler.enuExHandling.ThrowException);
                ptxtCompanyName1.Text    = mclsAdress.CompanyName1.ToString();
                ptxtCompanyName2.Text    = mclsAdress.CompanyName2.ToString();
                ptxtStreet.Text          = mclsAdress.Street.ToString();
                ptxtZip.Text             = mclsAdress.Zip.ToString();
                ptxtCity.Text            = mclsAdress.City.ToString();
                pcbiIdCountry.Text       = mclsAdress.IdCountry.ToString();
                // The selection is reset before Text is set, so an item chosen for an earlier
                // address does not stay selected over the new terms text.
                pcmbTermsOfDelivery.SelectedIndex = -1;
                pcmbTermsOfDelivery.Text = ZallaFen.DataHandler.CString(mclsAdress.TermsOfDelivery);
                ptxtPaymentDays.Text     = mclsAdress.PaymentDays.ToString();
                ptxtPaymentDiscount.Text = mclsAdress.PaymentDiscount.ToString();
                ptxtPaymentDiscountDays.Text = mclsAdress.PaymentDiscountDays.ToString();
                ptxtAdditionalRebat.Text = mclsAdress.AdressRebat.ToString();
                pcmbTermsOfPayment.SelectedIndex = -1;
                pcmbTermsOfPayment.Text = ZallaFen.DataHandler.CString(mclsAdress.TermsOfPayment);
                pcbiIdPriceList.Text = DataHandler.CString(mclsAdress.IdPriceList);
                // The account ID is fetched once and checked differently by document type. For
                // cash sales it is taken only if mclsAccounts can read it: ReturnFalse turns a
                // missing account into false rather than an exception. For any other type, every
                // non-empty ID is copied without that check. An empty ID leaves pcbiAccount as it
                // was in both cases.
                string strAdressAccountId = DataHandler.CString(mclsAdress.IdAccount);
                if (DataHandler.CInt(mclsDocs.IdDocType) == (int)DataHandler.enuTableDocTypes.CashSales)
                {
                    if (!string.IsNullOrEmpty(strAdressAccountId) && mclsAccounts.Read(strAdressAccountId, ZallaFen.ExHandler.enuExHandling.ReturnFalse))
                    {
                        pcbiAccount.Text = strAdressAccountId;
                    }
                }
                else if (!string.IsNullOrEmpty(strAdressAccountId))
                {
                    pcbiAccount.Text = strAdressAccountId;
                }
               
                DisplayVAT(false);
                // The attention combo text is emptied before FillListControlAttention loads the
                // contacts of this address ID. This keeps a contact name from the previous address
                // from staying in the box.
                pcmbAttentionTo.Text     = "";
                ptxtSalutation.Text      = mclsAdress.Salutation.ToString();
                mclsAdress.Contacts.FillListControlAttention(mclsAdress.ID.ToString(), pcmbAttentionTo);
                sdFreeField1.Text = mclsAdress.FreeTextField1.ToString();
                sdFreeField2.Text = mclsAdress.FreeTextField2.ToString();
                sdFreeField3.Text = mclsAdress.FreeTextField3.ToString();
                sdFreeField4.Text = mclsAdress.FreeTextField4.ToString();
                sdFreeField5.Text = mclsAdress.FreeTextField5.ToString();
                // When at least one contact was loaded, the first one is preselected and
                // DisplaySalutation runs. With no contacts, ptxtSalutation keeps the address's own
                // Salutation set above.
                if (pcmbAttentionTo.Properties.Items.Count > 0)
                {
                    pcmbAttentionTo.SelectedIndex = 0;
                    DisplaySalutation();
                }
                // The representative is filled in only for the enterprise version; otherwise
                // pcbiIdRepresentative keeps its current value.
                if (mclsAppSettings.IsEnterpriseVersion)
                {
                    pcbiIdRepresentative.Text = DataHandler.CString(mclsAdress.IdRepresentative);
                }
                CheckAccountingID();
                // A message stored on the address is shown only after all fields are filled, and
                // only when it is not empty.
                if (!string.IsNullOrEmpty(mclsAdress.DisplayMessage.ToString()))
                {
                    mclsAppSettings.DisplayMessage(mclsAdress.DisplayMessage.ToString());
                }
                // mbReRead is cleared only on the success path; the catch leaves it unchanged.
                mbReRead = false;
                return true;
            }
            catch(  Exception          sdErr ) 
            {
                // AdressClear runs before the exception is handled, so a failed read never leaves
                // old and new address values mixed on screen.
                AdressClear();
                mclsAppSettings.ExHandler.HandleException(sdErr,iOnEx );
                return false;
            }
        }
        /// <summary>
        /// Same read pattern for the delivery address, filling only the name, street, zip, city and
        /// country controls. Unlike AdressReadAndDisplay, the catch does not clear those controls,
        /// so they keep their previous values on failure. After this call mclsAdress holds the
        /// delivery address, not the billing one.
        /// </summary>
        public bool DeliveryAdressReadAndDisplay(ZallaFen.ExHandler.enuExHandling iOnEx)
        {
            try
            {
                mclsAdress.Read(ptxtIdDeliveryAdress.Text, ZallaFen.ExHandler.enuExHandling.ThrowException);
                ptxtDeliveryAdress1.Text = mclsAdress.CompanyName1.ToString();
                ptxtDeliveryAdress2.Text = mclsAdress.CompanyName2.ToString();
                ptxtDeliveryStreet.Text = mclsAdress.Street.ToString();
                ptxtDeliveryZip.Text = mclsAdress.Zip.ToString();
                ptxtDeliveryCity.Text = mclsAdress.City.ToString();
                pcbiIdDeliveryCountry.Text = mclsAdress.IdCountry.ToString();
                return true;
            }
            catch (Exception sdErr)
            {
                mclsAppSettings.ExHandler.HandleException(sdErr, iOnEx);
                return false;
            }
        }

        /// <summary>
        /// Does nothing while the document is not updateable. Otherwise the six billing address
        /// controls are editable only when IsMiscellaneousAdress accepts the current address ID.
        /// The terms-of-payment clear text is always set with false here.
        /// </summary>
        private void AdressSetEditMode()
        {
            if ( mclsDocs.IsUpdateable )
            {
                bool boEditable = mclsAdress.IsMiscellaneousAdress(ptxtIdAdress.Text);
                ZallaFen.ScreenHandler.SetEditMode(     ptxtCompanyName1, boEditable);
                ZallaFen.ScreenHandler.SetEditMode(     ptxtCompanyName2, boEditable);
                ZallaFen.ScreenHandler.SetEditMode(     ptxtStreet, boEditable);
                ZallaFen.ScreenHandler.SetEditMode(     ptxtZip, boEditable);
                ZallaFen.ScreenHandler.SetEditMode(     ptxtCity, boEditable);
                ZallaFen.ScreenHandler.SetEditMode(     pcbiIdCountry, boEditable);
                ZallaFen.ScreenHandler.SetEditMode( txtTermsofPaymentClearText, false);
            }
        }

        /// <summary>
        /// For a stored document, adds a new AdditionAdresses record keyed by the document's
        /// company, ID and type, and opens the edit dialog on it. For an unsaved document, both
        /// saves must succeed first; the method then calls itself so the now-saved document takes
        /// the first branch. A failed frmMain save throws into the catch, so the save-first message
        /// shows only when RecordUpdate returns false or frmMain is null.
        /// </summary>
        private void LinkAdditionalAdress()
        {
            try
            {
                // IdDoc "0" means the document is not stored yet, so the key values copied below
                // would not point to a real document.
                if (mclsDocs.IdDoc.ToString() != "0")
                {
                    mclsDocs.AdditionAdresses.Add();
                    mclsDocs.AdditionAdresses.IdCompany = mclsDocs.IdCompany;
                    mclsDocs.AdditionAdresses.IdDoc = mclsDocs.IdDoc;
                    mclsDocs.AdditionAdresses.IdDocType = mclsDocs.IdDocType;

                    bool boOK = false;
                    frmDocsMerchandise_AdditionalAdress sdForm = new frmDocsMerchandise_AdditionalAdress(mclsAppSettings, mclsDocs.AdditionAdresses);

                    // The dialog is modal; OkClicked is read before Dispose, and the grid is
                    // reloaded only when the user confirmed.
                    sdForm.ShowDialog();
                    boOK = sdForm.OkClicked;
                    sdForm.Dispose();

                    if (boOK)
                    {
                        FillGridAdresses(mclsDocs.ParamString);
                    }
                }
                else
                {
                    bool boOk = false;
                    if (RecordUpdate() && this.frmMain != null)
                    {
                        if (this.frmMain.RecordUpdate(ZallaFen.ExHandler.enuExHandling.ThrowException))
                        {
                            boOk = true;
                            LinkAdditionalAdress();
                        }
                          
                    }

                    if (!boOk)
                    {
                        mclsAppSettings.DisplayMessage("Bitte Dokument speichern, bevor zusätzliche Adressen verlinkt werden!");
                    }

                }
            }
            catch (Exception sdErr)
            {
                mclsAppSettings.ExHandler.ShowException(sdErr);
            }
        }
        /// <summary>
        /// Opens the focused additional address in the same dialog used for linking. A
        /// CurrentRowAdditionalAdress of -1 means no row, and then nothing happens. The record is
        /// switched to Edit only when the document itself is in an edit mode other than NONE.
        /// </summary>
        private void DisplayAdditionalAdress()
        {
            try
            {
                if (CurrentRowAdditionalAdress != -1)
                {
                    // IdAuto is the key column that SetupGrid adds to this grid; its value selects
                    // the record to read.
                    string strID = GridViewAdditionalAdresses.GetFocusedRowCellValue("IdAuto").ToString();
                    mclsDocs.AdditionAdresses.Read(strID, ZallaFen.ExHandler.enuExHandling.ThrowException);

                    if (mclsDocs.EditMode != TableHandler.enuEditModes.NONE)
                    {
                        mclsDocs.AdditionAdresses.Edit();
                    }


                    bool boOK = false;
                    frmDocsMerchandise_AdditionalAdress sdForm = new frmDocsMerchandise_AdditionalAdress(mclsAppSettings, mclsDocs.AdditionAdresses);

                    sdForm.ShowDialog();
                    boOK = sdForm.OkClicked;
                    sdForm.Dispose();

                    if (boOK)
                    {
                        FillGridAdresses(mclsDocs.ParamString);
                    }
                }
            }
            catch (Exception sdErr)
            {
                mclsAppSettings.ExHandler.ShowException(sdErr);
            }
        }
        /// <summary>
        /// Reads the attachment of the focused row into a new FileAttachments object and passes it
        /// to AppRoutines.EditExternalFile, along with bEdit and the DMS flag. No row (-1) means no
        /// action.
        /// </summary>
        private void DisplayExternalFile(bool bEdit)
        {
            try
            {
                if (this.CurrentRowExternal != -1)
                {
                    FileAttachments clsFileAttachment = new FileAttachments(mclsAppSettings.Connection);
                    string strID = GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString();
                    clsFileAttachment.Read(strID, ZallaFen.ExHandler.enuExHandling.ThrowException);

                    AppRoutines.EditExternalFile(mclsAppSettings, clsFileAttachment, mclsAppSettings.IsDMSModulInstalled, bEdit);

                    // The attachment grid is reloaded here only when the DMS module is installed;
                    // without it the list is left as it was.
                    if (mclsAppSettings.IsDMSModulInstalled)
                    {
                        FillGridAttachments(mclsDocs.ParamString);
                    }
                }

            }
            catch (Exception sdErr)
            {
                mclsAppSettings.ExHandler.ShowException(sdErr);
            }

        }
        /// <summary>
        /// Links one or more user-chosen files to a stored document, reusing one FileAttachments
        /// object for every file. The key field names "IdDoc|IdDocType|IdCompany" go with values
        /// joined in the same order. For example, IdDoc 15, type 3 and company 1 give "15|3|1", the
        /// SourceId that FillGridAttachments later searches for. An unsaved document is saved
        /// first, then the method calls itself, as in LinkAdditionalAdress.
        /// </summary>
        private void LinkExternalFiles()
        {
            try
            {
                if (mclsDocs.IdDoc.ToString() != "0")
                {
                    // openFileDialog1 is a shared field, so title, filter and options are set
                    // again on every call. FileName is emptied so an earlier choice is not offered
                    // again.
                    openFileDialog1.Title = "Externe Datei";
                    openFileDialog1.Filter = "Alle Dateien (*.*)|*.*";
                    openFileDialog1.CheckFileExists = true;
                    openFileDialog1.Multiselect = true;
                    openFileDialog1.FileName = "";

                    if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        FileAttachments clsFileAttachment = new FileAttachments(mclsAppSettings.Connection);

                        for (int i = 0; i < openFileDialog1.FileNames.Length; i++)
                        {
                            AppRoutines.LinkExternalFile(
                                       mclsAppSettings
                                       , clsFileAttachment
                                       , openFileDialog1.FileNames[i]
                                       , mclsDocs.Tablename
                                       , "IdDoc|IdDocType|IdCompany"
                                       , mclsDocs.IdDoc.ToString() + "|" + mclsDocs.IdDocType.ToString() + "|" + mclsDocs.IdCompany.ToString()
                                       , "Docs");
                        }
                        FillGridAttachments(mclsDocs.ParamString);
                    }
                }
                else
                {
                    bool boOk = false;
                    if (RecordUpdate() && this.frmMain != null)
                    {
                        if (this.frmMain.RecordUpdate(ZallaFen.ExHandler.enuExHandling.ThrowException))
                        {
                            boOk = true;
                            LinkExternalFiles();
                        }
                          
                    }

                    if (!boOk)
                    {
                        mclsAppSettings.DisplayMessage("Bitte Dokument speichern, bevor Dokumente verlinkt werden!");
                    }

                }

            }
            catch (Exception sdErr)
            {
                mclsAppSettings.ExHandler.ShowException(sdErr);
            }

        }
        /// <summary>
        /// Same linking flow as LinkExternalFiles, but the files come from
        /// AppRoutines.GetScanFiles. The method stops at once when DemoLicenceHandler returns false
        /// for document management. That check runs again on the call made after saving.
        /// </summary>
        private void LinkFromScanner()
        {
            try
            {
                if (!mclsAppSettings.DemoLicenceHandler("Dokumentenmanagement"))
                {
                    return;
                }

                if (mclsDocs.IdDoc.ToString() != "0")
                {
                    List<ScanFile> liFile = AppRoutines.GetScanFiles(mclsAppSettings.OpticalStyle);
                    // An empty scan list links nothing and skips the grid reload.
                    if (liFile.Count > 0)
                    {
                        FileAttachments clsFileAttachment = new FileAttachments(mclsAppSettings.Connection);
                        for (int i = 0; i < liFile.Count; i++)
                        {
                            AppRoutines.LinkExternalFile(
                                       mclsAppSettings
                                       , clsFileAttachment
                                       , liFile[i]
                                       , mclsDocs.Tablename
                                       , "IdDoc|IdDocType|IdCompany"
                                       , mclsDocs.IdDoc.ToString() + "|" + mclsDocs.IdDocType.ToString() + "|" + mclsDocs.IdCompany.ToString()
                                       , "Docs");
                        }
                        FillGridAttachments(mclsDocs.ParamString);
                    }
                }
                else
                {
                    bool boOk = false;
                    if (RecordUpdate() && this.frmMain != null)
                    {
                        if (this.frmMain.RecordUpdate(ZallaFen.ExHandler.enuExHandling.ThrowException))
                        {
                            boOk = true;
                            LinkFromScanner();
                        }
                          
                    }

                    if (!boOk)
                    {
                        mclsAppSettings.DisplayMessage("Bitte Dokument speichern, bevor Dokumente verlinkt werden!");
                    }

                }

            }
            catch (Exception sdErr)
            {
                mclsAppSettings.ExHandler.ShowException(sdErr);
            }

        }
        /// <summary>
        /// Lists the attachments linked to the document in ps. It returns without touching the grid
        /// when IdDoc is empty. Otherwise it appends a WHERE clause to the FileAttachments select
        /// statement and fills a new DataSet through the shared connection.
        /// </summary>
        private void FillGridAttachments(ParamString ps)
        {
            try
            {
                if (ps.GetValue("IdDoc").ToString() == "")
                {
                    return;
                }
                // SourceId is made of the three key values run through CInt and joined with "|".
                // For example, IdDoc "15", IdDocType "3" and IdCompany "1" produce
                // SourceId='15|3|1', the same layout the link methods store.
                string strSQL = FileAttachments.GetSqlSelect(false, mclsAppSettings.mDatabaseType) + "\t" + "WHERE SourceTable='tblDocs' AND SourceField='IdDoc|IdDocType|IdCompany' AND SourceId='" + DataHandler.CInt(ps.GetValue("IdDoc")).ToString() + "|" + DataHandler.CInt(ps.GetValue("IdDocType")).ToString() + "|" + DataHandler.CInt(ps.GetValue("IdCompany")).ToString() + "'";
                DataSet ds = new DataSet();
                SDDBConnection.GetAdapter(mclsAppSettings.Connection, strSQL).Fill(ds);
                grdExternalDocuments.Visible = false;
                // Only the first table of the filled DataSet is bound; the grid is hidden while
                // its data source is swapped.
                grdExternalDocuments.DataSource = ds.Tables[0];
                grdExternalDocuments.Visible = true;
            }
            catch (Exception sdErr)
            {
                mclsAppSettings.ExHandler.ShowException(sdErr);
            }
        }
        /// <summary>
        /// Reloads the additional addresses of the document in ps through
        /// AdditionAdresses.GetDataTable. It uses the same three CInt keys and the same early
        /// return when IdDoc is empty.
        /// </summary>
        private void FillGridAdresses(ParamString ps)
        {
            try
            {
                if (ps.GetValue("IdDoc").ToString() == "")
                {
                    return;
                }
                grdAdditionalAdresses.Visible = false;
                grdAdditionalAdresses.DataSource = mclsDocs.AdditionAdresses.GetDataTable(DataHandler.CInt(ps.GetValue("IdDoc")), DataHandler.CInt(ps.GetValue("IdDocType")), DataHandler.CInt(ps.GetValue("IdCompany")));
                grdAdditionalAdresses.Visible = true;
            }
            catch (Exception sdErr)
            {
                mclsAppSettings.ExHandler.ShowException(sdErr);
            }
        }

        /// <summary>
        /// Builds the columns of the attachments grid and the additional addresses grid. Each
        /// grid's columns are cleared first, then added through AppRoutines.GetDefaultColumn, and
        /// its band is added to the view. Exceptions are shown and end the setup at that point.
        /// </summary>
        private void SetupGrid()
        {
            try
            {
                gridBandExternal.Columns.Clear();
                GridViewExternal.Columns.Clear();
                SDGridHelper.AddGridColumn(GridViewExternal, gridBandExternal, AppRoutines.GetDefaultColumn("IdAuto", "ID", true, 40, false));
                SDGridHelper.AddGridColumn(GridViewExternal, gridBandExternal, AppRoutines.GetDefaultColumn("FilePath", "Pfad", true, 240, false));
                SDGridHelper.AddGridColumn(GridViewExternal, gridBandExternal, AppRoutines.GetDefaultColumn("FileName", "Dateiname", true, 160, false));
                // With the DMS module, an IdState column is added along with two format
                // conditions. State 1 is coloured with DMSEditColor and state 2 with
                // DMSLockedColor; other values get no colour. A StateDescription column and a
                // RowCellStyle handler are added as well.
                if (mclsAppSettings.IsDMSModulInstalled)
                {
                    DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn col = AppRoutines.GetDefaultColumn("IdState", "IdStatus", false, 30, false);
                    SDGridHelper.AddGridColumn(GridViewExternal, gridBandExternal, col);

                    DevExpress.XtraGrid.StyleFormatCondition sfcEdit = SDGridHelper.GetStyleFormatCondition(System.Drawing.Color.Empty, FENTEVO.DMSFunctions.DMSEditColor);
                    sfcEdit.Column = col;
                    sfcEdit.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
                    sfcEdit.Value1 = 1;
                    GridViewExternal.FormatConditions.Add(sfcEdit);

                    DevExpress.XtraGrid.StyleFormatCondition sfcLoad = SDGridHelper.GetStyleFormatCondition(System.Drawing.Color.Empty, FENTEVO.DMSFunctions.DMSLockedColor);
                    sfcLoad.Column = col;
                    sfcLoad.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
                    sfcLoad.Value1 = 2;
                    GridViewExternal.FormatConditions.Add(sfcLoad);


                    SDGridHelper.AddGridColumn(GridViewExternal, gridBandExternal, AppRoutines.GetDefaultColumn("StateDescription", "Status", true, 70, false));
                    GridViewExternal.RowCellStyle += GridViewExternal_RowCellStyle;
                }
                GridViewExternal.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] { gridBandExternal });


                // A saved layout is restored only after the columns and band exist, so it can
                // apply to them. The file path is AppPath\Layout\<grid name>_<form name>_<user
                // id>.xml, which keeps one layout per grid, form and user.
                if (mclsAppSettings.IniValues.ReloadGridLayoutAutomatically)
                {
                    string strFile = AppSettings.AppPath + "\\Layout\\" + grdExternalDocuments.Name + "_" + grdExternalDocuments.FindForm().Name.ToString() + "_" + mclsAppSettings.UserId + ".xml";
                    AppRoutines.RestoreGridLayout(grdExternalDocuments, strFile, false);
                }


                gridBandAdditionalAdresses.Columns.Clear();
                GridViewAdditionalAdresses.Columns.Clear();
                SDGridHelper.AddGridColumn(GridViewAdditionalAdresses, gridBandAdditionalAdresses, AppRoutines.GetDefaultColumn("IdAuto", "ID", false, 40, false));
                SDGridHelper.AddGridColumn(GridViewAdditionalAdresses, gridBandAdditionalAdresses, AppRoutines.GetDefaultColumn("IdAdress", "Adress ID", true, 40, false));
                SDGridHelper.AddGridColumn(GridViewAdditionalAdresses, gridBandAdditionalAdresses, AppRoutines.GetDefaultColumn("CompanyName1", mclsAppSettings.IniValues.AdressCompanyName1, true, 100, false));
                SDGridHelper.AddGridColumn(GridViewAdditionalAdresses, gridBandAdditionalAdresses, AppRoutines.GetDefaultColumn("CompanyName2", mclsAppSettings.IniValues.AdressCompanyName2, true, 100, false));
                SDGridHelper.AddGridColumn(GridViewAdditionalAdresses, gridBandAdditionalAdresses, AppRoutines.GetDefaultColumn("Street", "Strasse", true, 80, false));
                SDGridHelper.AddGridColumn(GridViewAdditionalAdresses, gridBandAdditionalAdresses, AppRoutines.GetDefaultColumn("Zip", "Postleitzahl", true, 60, false));
                SDGridHelper.AddGridColumn(GridViewAdditionalAdresses, gridBandAdditionalAdresses, AppRoutines.GetDefaultColumn("City", "Stadt", true, 60, false));
                SDGridHelper.AddGridColumn(GridViewAdditionalAdresses, gridBandAdditionalAdresses, AppRoutines.GetDefaultColumn("Country", "Land", true, 60, false));
                SDGridHelper.AddGridColumn(GridViewAdditionalAdresses, gridBandAdditionalAdresses, AppRoutines.GetDefaultColumn("Email", "Email", false, 60, false));
                SDGridHelper.AddGridColumn(GridViewAdditionalAdresses, gridBandAdditionalAdresses, AppRoutines.GetDefaultColumn("Phone", "Telefon", false, 60, false));
                SDGridHelper.AddGridColumn(GridViewAdditionalAdresses, gridBandAdditionalAdresses, AppRoutines.GetDefaultColumn("CellPhone", "Mobil", false, 60, false));
                SDGridHelper.AddGridColumn(GridViewAdditionalAdresses, gridBandAdditionalAdresses, AppRoutines.GetDefaultColumn("Description", "Beschreibung", true, 60, false));
                GridViewAdditionalAdresses.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] { gridBandAdditionalAdresses });

                // Same per-user layout restore for the additional addresses grid, keyed by that
                // grid's own name.
                if (mclsAppSettings.IniValues.ReloadGridLayoutAutomatically)
                {
                    string strFile = AppSettings.AppPath + "\\Layout\\" + grdAdditionalAdresses.Name + "_" + grdAdditionalAdresses.FindForm().Name.ToString() + "_" + mclsAppSettings.UserId + ".xml";
                    AppRoutines.RestoreGridLayout(grdAdditionalAdresses, strFile, false);
                }

            }
            catch (Exception sdErr)
            {
                mclsAppSettings.ExHandler.ShowException(sdErr);
            }
        }
        /// <summary>
        /// Changes the attachment grid's context menu only when the DMS module is installed. It
        /// hooks strip_Opening and inserts two menu items at positions 0 and 1 and a separator at
        /// 2, so they appear above the existing entries. Without DMS the menu is left as it is.
        /// </summary>
        private void CorrectContextMenue()
        {
            try
            {
                ContextMenuStrip strip = grdExternalDocuments.ContextMenuStrip;
                if (mclsAppSettings.IsDMSModulInstalled)
                {
                    strip.Opening += new System.ComponentModel.CancelEventHandler(strip_Opening);
                    ToolStripMenuItem mnuRealFile = new ToolStripMenuItem();
                    mnuRealFile.Name = "mnu_ShowAttachment_Details";
                    mnuRealFile.Text = "DMS - Dateianhang";
                    mnuRealFile.Font = strip.Font;
                    mnuRealFile.Image = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 128);
                    mnuRealFile.Click += new System.EventHandler(this.mnu_ShowAttachment_Details_Click);
                    strip.Items.Insert(0, mnuRealFile);

                    mnuRealFile = new ToolStripMenuItem();
                    mnuRealFile.Name = "mnu_FreeAttachment";
                    mnuRealFile.Text = "Datei freigeben";
                    mnuRealFile.Font = strip.Font;
                    mnuRealFile.Image = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 36);
                    mnuRealFile.Click += new System.EventHandler(this.mnu_FreeAttachment_Click);
                    strip.Items.Insert(1, mnuRealFile);

                    ToolStripSeparator strSeperator = new ToolStripSeparator();
                    strSeperator.Name = "Seperator2";
                    strip.Items.Insert(2, strSeperator);

                }

            }
            catch (Exception sdErr)
            {
                mclsAppSettings.ExHandler.ShowException(sdErr);
            }
        }
        /// <summary>
        /// Joins six address controls with "_" into one string, from either the billing or the
        /// delivery set. Note that the order is name 1, name 2, street, city, zip, country. For
        /// example, "Acme", "", "Main St 1", "Bern", "3000", "CH" gives "Acme__Main St
        /// 1_Bern_3000_CH".
        /// </summary>
        private string GetAdressChangeValue(bool bUseDeliveryAdress)
        {
            string strResult = "";
            if (!bUseDeliveryAdress)
            {
                strResult = ptxtCompanyName1.Text
                            + "_" + ptxtCompanyName2.Text
                            + "_" + ptxtStreet.Text
                            + "_" + ptxtCity.Text
                            + "_" + ptxtZip.Text
                            + "_" + pcbiIdCountry.Text;
            }
            else
            {
                strResult = ptxtDeliveryAdress1.Text
                            + "_" + ptxtDeliveryAdress2.Text
                            + "_" + ptxtDeliveryStreet.Text
                            + "_" + ptxtDeliveryCity.Text
                            + "_" + ptxtDeliveryZip.Text
                            + "_" + pcbiIdDeliveryCountry.Text;
            }

            return strResult;
        }
        /// <summary>
        /// Shows the billing address; same as ShowAdress(false).
        /// </summary>
        private void ShowAdress()
        {
            ShowAdress(false);
        }
        /// <summary>
        /// Takes the delivery address ID when boAlternate is true, otherwise the billing ID, and
        /// opens frmAdress modally with that ID as its default. The using block disposes the form
        /// after the dialog closes.
        /// </summary>
        private void ShowAdress(bool boAlternate)
        {
            try
            {
                string strIdAdress = "";
                if (boAlternate)
                {
                    strIdAdress = ptxtIdDeliveryAdress.Text;
                }
                else
                {
                    strIdAdress = ptxtIdAdress.Text;
                }
                // ReturnFalse turns the read into an existence check: an unknown or empty ID opens
                // nothing and shows no error. The read also replaces what mclsAdress held before.
                if (mclsAdress.Read(strIdAdress, ZallaFen.ExHandler.enuExHandling.ReturnFalse))
                {
                    using (frmAdress screen = new frmAdress(mclsAppSettings))
                    {
                        screen.mbDefaultIdAdress = strIdAdress;
                        screen.ShowInTaskbar = false;
                        screen.ShowDialog();
                    }
                }

            }
            catch (Exception sdErr)
            {
                mclsAppSettings.ExHandler.ShowException(sdErr);
            }
        }
    }
}
