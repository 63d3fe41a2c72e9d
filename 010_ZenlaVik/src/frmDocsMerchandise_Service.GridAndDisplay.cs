/*
 * Builds the columns of two banded grids on the document form, one for external document files and
 * one for additional addresses, and optionally restores a per-user saved layout for each. It also
 * fills the VAT combo from the main or delivery address, opens the object or address dialogs for
 * the current entries, and builds a key string from the visible address fields. DisplayVAT and
 * ShowAdress both read records into the shared mclsAdress field, so after either call that object
 * holds the last address read. Dispose saves the form's settings before any components are
 * released.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using ZallaFen;
using DevExpress.XtraTreeList;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraScheduler;
using System.ServiceProcess;

namespace ZenlaVik
{
    public partial class frmDocsMerchandise_Service : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Rebuilds both grids from nothing on every call. The columns are added first, then the
        /// band, and only then the saved layout is restored, so the layout finds columns to apply
        /// to. Any exception stops the rest of the setup and is shown to the user.
        /// </summary>
        private void SetupGrid()
        {
            try
            {
                // Both the band's and the view's column lists are cleared so that a second call
                // does not add each column twice.
                this.gridBandExternal.Columns.Clear();
                this.GridViewExternal.Columns.Clear();

                ZallaFen.SDGridHelper.AddGridColumn(this.GridViewExternal, gridBandExternal, AppRoutines.GetDefaultColumn("IdAuto", "ID", true, 40, false));
                ZallaFen.SDGridHelper.AddGridColumn(this.GridViewExternal, gridBandExternal, AppRoutines.GetDefaultColumn("FilePath", "Pfad", true, 240, false));
                ZallaFen.SDGridHelper.AddGridColumn(this.GridViewExternal, gridBandExternal, AppRoutines.GetDefaultColumn("FileName", "Dateiname", true, 160, false));

                // The IdState and StateDescription columns and the row colouring exist only when
                // the DMS module is installed; otherwise the grid has just ID, path and file name.
                if (this.mclsAppSettings.IsDMSModulInstalled)
                {
                    // IdState is created into its own variable because the two format conditions
                    // below must point at this exact column object.
                    BandedGridColumn gcIdState = AppRoutines.GetDefaultColumn("IdState", "IdStatus", false, 30, false);
                    ZallaFen.SDGridHelper.AddGridColumn(this.GridViewExternal, gridBandExternal, gcIdState);

                    // Two equality rules on IdState: value 1 gets DMSEditColor and value 2 gets
                    // DMSLockedColor, each with Color.Empty as the first colour. Any other state
                    // value matches neither rule and keeps the default look.
                    StyleFormatCondition sfc = ZallaFen.SDGridHelper.GetStyleFormatCondition(Color.Empty, FENTEVO.DMSFunctions.DMSEditColor);
                    sfc.Column = gcIdState;
                    sfc.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
                    sfc.Value1 = 1;
                    this.GridViewExternal.FormatConditions.Add(sfc);
                    sfc = ZallaFen.SDGridHelper.GetStyleFormatCondition(Color.Empty, FENTEVO.DMSFunctions.DMSLockedColor);
                    sfc.Column = gcIdState;
                    sfc.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
                    sfc.Value1 = 2;
                    this.GridViewExternal.FormatConditions.Add(sfc);

                    ZallaFen.SDGridHelper.AddGridColumn(this.GridViewExternal, gridBandExternal, AppRoutines.GetDefaultColumn("StateDescription", "Status", true, 70, false));
                    // RowCellStyle is only hooked up inside the DMS branch, so the handler never
                    // runs for grids without the state columns.
                    this.GridViewExternal.RowCellStyle += GridViewExternal_RowCellStyle;
                }

                // The band is attached to the view only after all its columns are in place.
                this.GridViewExternal.Bands.AddRange(new GridBand[] { this.gridBandExternal });

                if (this.mclsAppSettings.IniValues.ReloadGridLayoutAutomatically)
                {
                    // The file name is made from grid name, form name and user id, so each user
                    // keeps a separate layout per grid and form. For grid "grdExternalDocuments",
                    // form "frmA" and user 7 this gives
                    // AppPath\Layout\grdExternalDocuments_frmA_7.xml. FindForm returns null when
                    // the grid has no parent form, and the resulting exception lands in the catch
                    // below.
                    string sTablePath = AppSettings.AppPath + @"\Layout\" + this.grdExternalDocuments.Name + "_" + this.grdExternalDocuments.FindForm().Name.ToString() + "_" + this.mclsAppSettings.UserId + ".xml";
                    AppRoutines.RestoreGridLayout(this.grdExternalDocuments, sTablePath, false);
                }

                // The address grid is built by hand instead of through GetDefaultColumn. Each
                // column is a new BandedGridColumn held in the reused colId variable and added to
                // both band and view. Every column is read-only, not editable, groupable and not
                // sortable.
                this.gridBandAdditionalAdresses.Columns.Clear();
                this.GridViewAdditionalAdresses.Columns.Clear();

                BandedGridColumn colId = new BandedGridColumn();
                colId.Caption = "ID";
                colId.FieldName = "IdAuto";
                colId.Name = "GridColumnIdAuto";
                colId.OptionsColumn.AllowEdit = false;
                colId.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
                colId.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
                colId.OptionsColumn.ReadOnly = true;
                colId.Visible = true;
                colId.OptionsColumn.ShowCaption = true;
                colId.Width = 40;
                gridBandAdditionalAdresses.Columns.Add(colId);
                GridViewAdditionalAdresses.Columns.Add(colId);

                colId = new BandedGridColumn();
                colId.Caption = "Adress ID";
                colId.FieldName = "IdAdress";
                colId.Name = "GridColumnIdAdress";
                colId.OptionsColumn.AllowEdit = false;
                colId.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
                colId.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
                colId.OptionsColumn.ReadOnly = true;
                colId.Visible = true;
                colId.OptionsColumn.ShowCaption = true;
                colId.Width = 40;
                gridBandAdditionalAdresses.Columns.Add(colId);
                GridViewAdditionalAdresses.Columns.Add(colId);
                
                colId = new BandedGridColumn();
                // Both company name captions come from the ini values, so their headers follow the
                // configured labels instead of fixed text.
                colId.Caption = this.mclsAppSettings.IniValues.AdressCompanyName1;
                colId.FieldName = "CompanyName1";
                colId.Name = "GridColumnCompanyName1";
                colId.OptionsColumn.AllowEdit = false;
                colId.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
                colId.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
                colId.OptionsColumn.ReadOnly = true;
                colId.Visible = true;
                colId.OptionsColumn.ShowCaption = true;
                colId.Width = 100;
                gridBandAdditionalAdresses.Columns.Add(colId);
                GridViewAdditionalAdresses.Columns.Add(colId);

                colId = new BandedGridColumn();
                colId.Caption = this.mclsAppSettings.IniValues.AdressCompanyName2;
                colId.FieldName = "CompanyName2";
                colId.Name = "GridColumnCompanyName2";
                colId.OptionsColumn.AllowEdit = false;
                colId.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
                colId.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
                colId.OptionsColumn.ReadOnly = true;
                colId.Visible = true;
                colId.OptionsColumn.ShowCaption = true;
                colId.Width = 100;
                gridBandAdditionalAdresses.Columns.Add(colId);
                GridViewAdditionalAdresses.Columns.Add(colId);

                // Street, Zip, City, Country, Email, Phone and CellPhone start hidden. Only ID,
                // Adress ID, both company names and Description are visible by default.
                colId = new BandedGridColumn();
                colId.Caption = "Strasse";
                colId.FieldName = "Street";
                colId.Name = "GridColumnStreet";
                colId.OptionsColumn.AllowEdit = false;
                colId.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
                colId.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
                colId.OptionsColumn.ReadOnly = true;
                colId.Visible = false;
                colId.OptionsColumn.ShowCaption = true;
                colId.Width = 100;
                gridBandAdditionalAdresses.Columns.Add(colId);
                GridViewAdditionalAdresses.Columns.Add(colId);

                colId = new BandedGridColumn();
                colId.Caption = "Postleitzahl";
                colId.FieldName = "Zip";
                colId.Name = "GridColumnZip";
                colId.OptionsColumn.AllowEdit = false;
                colId.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
                colId.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
                colId.OptionsColumn.ReadOnly = true;
                colId.Visible = false;
                colId.OptionsColumn.ShowCaption = true;
                colId.Width = 50;
                gridBandAdditionalAdresses.Columns.Add(colId);
                GridViewAdditionalAdresses.Columns.Add(colId);

                colId = new BandedGridColumn();
                colId.Caption = "Stadt";
                colId.FieldName = "City";
                colId.Name = "GridColumnCity";
                colId.OptionsColumn.AllowEdit = false;
                colId.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
                colId.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
                colId.OptionsColumn.ReadOnly = true;
                colId.Visible = false;
                colId.OptionsColumn.ShowCaption = true;
                colId.Width = 50;
                gridBandAdditionalAdresses.Columns.Add(colId);
                GridViewAdditionalAdresses.Columns.Add(colId);

                colId = new BandedGridColumn();
                colId.Caption = "Land";
                colId.FieldName = "Country";
                colId.Name = "GridColumnCountry";
                colId.OptionsColumn.AllowEdit = false;
                colId.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
                colId.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
                colId.OptionsColumn.ReadOnly = true;
                colId.Visible = false;
                colId.OptionsColumn.ShowCaption = true;
                colId.Width = 50;
                gridBandAdditionalAdresses.Columns.Add(colId);
                GridViewAdditionalAdresses.Columns.Add(colId);

                colId = new BandedGridColumn();
                colId.Caption = "Email";
                colId.FieldName = "Email";
                colId.Name = "GridColumnEmail";
                colId.OptionsColumn.AllowEdit = false;
                colId.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
                colId.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
                colId.OptionsColumn.ReadOnly = true;
                colId.Visible = false;
                colId.OptionsColumn.ShowCaption = true;
                colId.Width = 50;
                gridBandAdditionalAdresses.Columns.Add(colId);
                GridViewAdditionalAdresses.Columns.Add(colId);

                colId = new BandedGridColumn();
                colId.Caption = "Telefon";
                colId.FieldName = "Phone";
                colId.Name = "GridColumnPhone";
                colId.OptionsColumn.AllowEdit = false;
                colId.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
                colId.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
                colId.OptionsColumn.ReadOnly = true;
                colId.Visible = false;
                colId.OptionsColumn.ShowCaption = true;
                colId.Width = 50;
                gridBandAdditionalAdresses.Columns.Add(colId);
                GridViewAdditionalAdresses.Columns.Add(colId);

                colId = new BandedGridColumn();
                colId.Caption = "Mobil";
                colId.FieldName = "CellPhone";
                colId.Name = "GridColumnCellPhone";
                colId.OptionsColumn.AllowEdit = false;
                colId.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
                colId.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
                colId.OptionsColumn.ReadOnly = true;
                colId.Visible = false;
                colId.OptionsColumn.ShowCaption = true;
                colId.Width = 50;
                gridBandAdditionalAdresses.Columns.Add(colId);
                GridViewAdditionalAdresses.Columns.Add(colId);

                colId = new BandedGridColumn();
                colId.Caption = "Beschreibung";
                colId.FieldName = "Description";
                colId.Name = "GridColumnDescription";
                colId.OptionsColumn.AllowEdit = false;
                colId.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
                colId.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
                colId.OptionsColumn.ReadOnly = true;
                colId.Visible = true;
                colId.OptionsColumn.ShowCaption = true;
                colId.Width = 100;
                gridBandAdditionalAdresses.Columns.Add(colId);
                GridViewAdditionalAdresses.Columns.Add(colId);

                // As with the external grid, the band is added after its columns and before the
                // layout restore.
                this.GridViewAdditionalAdresses.Bands.AddRange(new GridBand[] { this.gridBandAdditionalAdresses });

                if (this.mclsAppSettings.IniValues.ReloadGridLayoutAutomatically)
                {
                    // Same naming scheme as the external grid, using grdAdditionalAdresses. The
                    // two grids therefore save to separate files.
                    string sTablePath = AppSettings.AppPath + @"\Layout\" + this.grdAdditionalAdresses.Name + "_" + this.grdAdditionalAdresses.FindForm().Name.ToString() + "_" + this.mclsAppSettings.UserId + ".xml";
                    AppRoutines.RestoreGridLayout(this.grdAdditionalAdresses, sTablePath, false);
                }

            }
            catch (Exception ex)
            {
                // Columns added before the failure stay in the grid, so a partial setup is
                // possible.
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Sets the VAT combo in two stages. First it uses GetVATSettingFromAdress for the chosen
        /// address id. Then it overrides that with the address record's own IdVAT when that is set.
        /// Any exception is swallowed and the combo keeps whatever it held at that moment.
        /// </summary>
        private void DisplayVAT(bool bUseDeliveryAdress = false)
        {
            try
            {
                string sIdAdress = this.ptxtIdAdress.Text;

                // The delivery address is used only when the caller asks for it and a delivery id
                // is filled in. In every other case the main address id is used.
                if(bUseDeliveryAdress && !string.IsNullOrEmpty(this.ptxtIdDeliveryAdress.Text))
                {
                    sIdAdress = this.ptxtIdDeliveryAdress.Text;
                }


                // This first value stays in the combo when the address record has no usable IdVAT.
                this.pcmbVATSetting.Text = this.mclsAppSettings.GetVATSettingFromAdress(sIdAdress);

                // Loads the address chosen by sIdAdress above into mclsAdress and reads IdVAT from
                // it, so this value belongs to the address in use for this document.
                string sIdVAT = "";
                // With Ignore handling, a failed read just returns false, sIdVAT stays empty and
                // the earlier value is kept.
                if (this.mclsAdress.Read(sIdAdress, ZallaFen.ExHandler.enuExHandling.Ignore))
                {
                    sIdVAT = ZallaFen.DataHandler.CString(this.mclsAdress.FieldValGet("IdVAT"));
                }
                // Both empty and "0" count as "no VAT set on the address". For example, IdVAT "3"
                // puts "3" in the combo, while "0" leaves the value from GetVATSettingFromAdress.
                if (!string.IsNullOrEmpty(sIdVAT) && sIdVAT != "0")
                {
                    this.pcmbVATSetting.Text = sIdVAT;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Nothing opens unless ReadAndDisplayObject returns true. After that, a non-empty line
        /// that Details can read opens the detail dialog for that line; otherwise the general
        /// objects form opens instead.
        /// </summary>
        private void ShowObject()
        {
            try
            {               
                if (ReadAndDisplayObject())
                {
                    string sLine = this.ptxtLine.Text;
                    // The empty check comes first, so Details.Read is never called with an empty
                    // line.
                    if (sLine != "" && this.mclsObject.Details.Read(sLine))
                    {
                        frmObjectsDetails frmObjectsDetails = new frmObjectsDetails(this.mclsAppSettings, this.mclsObject);
                        if ((this.mclsDocs.IdDoc).ToString() != "")
                        {
                            // The document id is passed as a string so the detail dialog can link
                            // the line to this document.
                            frmObjectsDetails.sIdDocService = (this.mclsDocs.IdDoc).ToString();
                        }
                        frmObjectsDetails.sLine = sLine;
                        // Both dialogs are modal and are disposed right after they close.
                        frmObjectsDetails.ShowDialog();
                        frmObjectsDetails.Dispose();
                    }
                    else
                    {
                        frmObjects frmObjects = new frmObjects(this.mclsAppSettings);
                        frmObjects.ShowDialog();
                        frmObjects.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// SetIniFormValues runs before components and the base form are disposed, while the form
        /// and its controls still exist to read from. It runs whatever the value of disposing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            this.mclsAppSettings.SetIniFormValues(this);
            if (disposing)
                if (components != null)
                    components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Joins six address texts with "_", from either the main or the delivery fields. For
        /// example "A", "B", "Main St", "Town", "123", "DE" gives "A_B_Main St_Town_123_DE". Empty
        /// fields leave consecutive underscores, so two results are equal when all six texts match,
        /// unless a text itself contains "_" and shifts the boundaries.
        /// </summary>
        private string GetAdressChangeValue(bool bUseDeliveryAdress)
        {
            string sResult = "";
            if (!bUseDeliveryAdress)
            {
                sResult = this.ptxtCompanyName1.Text + "_" + this.ptxtCompanyName2.Text + "_" + this.ptxtStreet.Text + "_" + this.ptxtCity.Text + "_" + this.ptxtZip.Text + "_" + this.pcbiIdCountry.Text;
            }
            else
            {
                // The delivery branch uses the same field order as the main branch, so strings
                // built from the two branches line up part for part.
                sResult = this.ptxtDeliveryAdress1.Text + "_" + this.ptxtDeliveryAdress2.Text + "_" + this.ptxtDeliveryStreet.Text + "_" + this.ptxtDeliveryCity.Text + "_" + this.ptxtDeliveryZip.Text + "_" + this.pcbiIdDeliveryCountry.Text;
            }
            return sResult;
        }

        /// <summary>
        /// Opens the main address; the parameterless call is the same as ShowAdress(false).
        /// </summary>
        private void ShowAdress()
        {
            this.ShowAdress(false);
        }

        /// <summary>
        /// Picks the delivery or the main address id, reads it into mclsAdress, and opens the
        /// address form for that id only if the read succeeds.
        /// </summary>
        private void ShowAdress(bool boAlternate)
        {
            try
            {
                string str = "";
                if (boAlternate)
                {
                    str = this.ptxtIdDeliveryAdress.Text;
                }
                else
                {
                    str = this.ptxtIdAdress.Text;
                }
                // Unlike DisplayVAT, this read uses the default exception handling. An empty or
                // unknown id therefore shows no dialog, and any exception goes to the handler
                // below.
                if (this.mclsAdress.Read(str))
                {
                    frmAdress frmAdress = new frmAdress(this.mclsAppSettings);
                    // The dialog receives the id through mbDefaultIdAdress and not the loaded
                    // mclsAdress object, so it works from the id it is given.
                    frmAdress.mbDefaultIdAdress = str;
                    frmAdress.ShowInTaskbar = false;
                    frmAdress.ShowDialog();
                }
            }
            catch (Exception exception1)
            {
                this.mclsAppSettings.ExHandler.ShowException(exception1);
            }
        }
    }
}
