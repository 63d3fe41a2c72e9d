/*
 * Provides a window for maintaining lookup constants that are grouped by a type key. The type
 * combo on the left lists the groups, the list below it shows that group's entries, and the panel
 * on the right edits the selected entry. Every read, edit, save and delete goes through the single
 * `mclsAppSettings.Constants` table object. That object holds the current record and its edit
 * state (`IsUpdateable`), which the buttons, the key handler and the closing handler all check.
 * `FillListItems` sets up the editor controls for the chosen type and reloads the list.
 * `RecordReadAndDisplay` and `RecordDisplay` show a record, `RecordAdd`, `RecordEdit` and
 * `SwitchEditMode` enter edit mode, and `RecordUpdate` writes the record back and refills the
 * list.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using ZallaFen.XML;

namespace ZenlaVik
{
    /// <summary>
    /// Dialog whose type list depends on the `Formulas` flag given to the constructor and on the
    /// ini setting `Program_UseOnlyDSGVOConstants`; every edit runs on the shared Constants table
    /// object of the settings passed in.
    /// </summary>
    public class frmConstants : DevExpress.XtraEditors.XtraForm
    {
        #region Private Members

        /// <summary>
        /// Settings object handed in by the caller; it supplies the Constants table, exception
        /// handling, connection, company id, translations and the helpers that store and restore
        /// form values.
        /// </summary>
        private AppSettings mclsAppSettings;

        #endregion
        #region Public Members
        /// <summary>
        /// Set by the caller before the form loads; Load assigns it to `cmbTypes.SelectedIndex`, so
        /// it must be a row index in the type table built for the current flags (for example 0 to 8
        /// in formula mode without the DSGVO-only setting).
        /// </summary>
        public int SelectedIndexTypes;
        #endregion

        #region Private Booleans
        /// <summary>
        /// Chosen in the constructor; true loads the salutation, prompt, text block and formula
        /// groups, false loads the general constants, and the flag also selects the help page.
        /// </summary>
        private bool boFomulas;
        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Konstruktor.
        /// </summary>
        public frmConstants(AppSettings clsX, bool Formulas)
        {

            //Eigene Textfelder bei der Rechtschreibprüfung registrieren
            DevExpress.XtraSpellChecker.Native.SpellCheckTextControllersManager.Default.RegisterClass(typeof(ZallaFen.Controls.IO.SDTextBox), typeof(DevExpress.XtraSpellChecker.Native.SimpleTextBoxTextController));
            // Registers the custom text box class with the DevExpress spell checker before
            // `InitializeComponent` creates the controls, so `DoSpellChecking` in `RecordUpdate`
            // can work on them.
            DevExpress.XtraSpellChecker.Native.SpellCheckTextBoxBaseFinderManager.Default.RegisterClass(typeof(ZallaFen.Controls.IO.SDTextBox), typeof(DevExpress.XtraSpellChecker.Native.TextBoxFinder));

            //
            // Required for Windows Form Designer support
            //
            mclsAppSettings = clsX;
            // `SetFormValues` runs before the controls exist and `SetupForm` runs after
            // `InitializeComponent`; `Dispose` makes the matching `SetIniFormValues` call.
            mclsAppSettings.SetFormValues(this);
            InitializeComponent();
            mclsAppSettings.SetupForm(this);
            boFomulas = Formulas;
        }

        /// <summary>
        /// returns if the displayed data was modified
        /// </summary>
        private bool IsModified => ZallaFen.ScreenHandler.IsModified(this);

        /// <summary>
        /// Erstellen der eigenen Form-Border

        /// </summary>
        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            // Supplies a custom border painter that uses the global default WinForms font name.
            return new ZallaFen.XtraFormPainter(this, LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName) as DevExpress.Skins.XtraForm.FormPainter;
        }

        /// <summary>
        /// Appends one entry to the type table built in Load: "Type" becomes the combo's
        /// `SelectedValue` key and "Text" the displayed caption, so the table must already have
        /// both columns.
        /// </summary>
        private void AddRow(DataTable dt, string sType, string sText)
        {

            DataRow r = dt.NewRow();

            r["Type"] = sType;
            r["Text"] = sText;
            dt.Rows.Add(r);
        }
        /// <summary>
        /// Abbrechen der Bearbeitung eines Datensatzes.


        /// </summary>
        private bool CancelEdit()
        {
            // Starts as true, so the caller treats the cancel as successful when no edit is
            // pending or nothing was changed.
            bool functionReturnValue = true;
            try
            {
                if (mclsAppSettings.Constants.IsUpdateable)
                {
                    if (IsModified)
                    {
                        // Yes saves through `RecordUpdate` and passes on its result, No discards,
                        // and Cancel or any other dialog result keeps the edit and returns false.
                        switch (mclsAppSettings.ExHandler.DlgSaveChanges())
                        {
                            case DialogResult.Yes:
                                functionReturnValue = RecordUpdate();
                                break;
                            case DialogResult.No:
                                functionReturnValue = true;
                                break;
                            default:
                            case DialogResult.Cancel:
                                functionReturnValue = false;
                                break;
                        }
                    }
                    // The pending record is dropped and the form leaves edit mode only when
                    // continuing is allowed; after a successful save this still runs.
                    if (functionReturnValue)
                    {
                        mclsAppSettings.Constants.CancelUpdate();
                        SwitchEditMode(false);
                    }
                }
                return functionReturnValue;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
                // On an exception the value reached so far is returned, which is still true if the
                // failure came before the save dialog.
                return functionReturnValue;
            }
        }

        /// <summary>
        /// Bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Form values are stored on every call, whatever the value of `disposing`, before the
            // designer components are released.
            mclsAppSettings.SetIniFormValues(this);
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> Füllen der Liste aller Elemente</summary>
        private void FillListItems(object selectNr)
        {
            try
            {
                // With no type selected nothing is reset and the list keeps its current contents.
                if (cmbTypes.SelectedValue == null) return;

                // The list is unbound and emptied so `FillListControl` can bind it again for the
                // new type.
                lstItems.DataSource = null;
                lstItems.Items.Clear();
                // Baseline for every type: default captions, the details field, colour picker,
                // data sheet buttons and variables hidden, and limits of 32767 and 255 characters.
                // Each case below changes only what differs, so no setting carries over from the
                // previously shown type.
                lblText.Text = "Text : ";
                lblFormula.Visible = false;
                lblTextBlockGroup.Visible = false;
                ptxtTextBlockGroup.Visible = false;
                lblFormula.Text = "Formel : ";
                ptxtDetails.Visible = false;
                ptxtDetails.MaxLength = 32767;
                ptxtText.MaxLength = 255;
                ptxtDetails.Properties.ValidateOnEnterKey = true;
                btnSearchDataSheet.Visible = false;
                btnCreateDataSheet.Visible = false;
                clrDetails.Visible = false;
                lblVars.Visible = false;
                lstVars.Visible = false;
                lstVars.Items.Clear();
                // Configures the editor by the raw type key; the same keys are tested again in
                // `RecordDisplay`, `RecordUpdate` and the variables double-click.
                switch (cmbTypes.SelectedValue.ToString())
                {
                    case "ATT":
                    case "SALUT":
                        // Both salutation kinds share the same name placeholders; the text is
                        // limited to 60 characters when the key equals `TypeAttentionTo` and to 80
                        // otherwise.
                        if (cmbTypes.SelectedValue.ToString() == mclsAppSettings.Constants.TypeAttentionTo) ptxtText.MaxLength = 60;
                        else ptxtText.MaxLength = 80;
                        // These placeholders are inserted into `ptxtText` on double-click, because
                        // these keys fall into the default branch of `lstVars_DoubleClick`.
                        lstVars.Items.Add("{Vorname}");
                        lstVars.Items.Add("{Name}");
                        lstVars.Items.Add("{Titel}");
                        lstVars.Items.Add("{Titel+Name}");
                        lstVars.Items.Add("{Titel+Vorname+Name}");
                        break;
                    case "DOCSINGFLD":
                        lblFormula.Visible = true;
                        lblFormula.Text = "Formel : ";
                        ptxtDetails.Visible = true;
                        // Placeholders are built from the column names of the Objects table schema
                        // and of its Details schema, prefixed "Objekt - " and "Teilobjekt - "; for
                        // this type a double-click inserts them into `ptxtDetails`.
                        var clsObj = new ZenlaVik.Tables.Objects(mclsAppSettings.Connection, mclsAppSettings.IdCompany, 70);
                        for (int i = 0, loopTo = clsObj.DataSchema.Columns.Count - 1; i <= loopTo; i++)
                            lstVars.Items.Add("{Objekt - " + clsObj.DataSchema.Columns[i].ColumnName + "}");
                        for (int i = 0, loopTo1 = clsObj.Details.DataSchema.Columns.Count - 1; i <= loopTo1; i++)
                            lstVars.Items.Add("{Teilobjekt - " + clsObj.Details.DataSchema.Columns[i].ColumnName + "}");
                        break;
                    case "MEASURE":
                        // Unit entries are limited to 5 characters.
                        ptxtText.MaxLength = 5;
                        break;
                    case "COSTCENTER":
                        lblFormula.Visible = true;
                        // For cost centres the details field holds the account, so only its
                        // caption changes.
                        lblFormula.Text = "FIBU Konto : ";
                        ptxtDetails.Visible = true;
                        break;
                    case "TEXTBLOCK":
                    case "OPENAIPROMPT":
                        // For text blocks and AI prompts `ptxtText` holds the short name and
                        // `ptxtDetails` the body, and the group field is shown. Enter-key
                        // validation of the body is switched off here and set back to true by the
                        // baseline on the next call.
                        lblText.Text = "Kurzbezeichnung : ";
                        lblFormula.Visible = true;
                        lblFormula.Text = cmbTypes.SelectedValue.ToString() == "TEXTBLOCK" ? "Text : " : "Prompt : ";
                        ptxtTextBlockGroup.Visible = true;
                        lblTextBlockGroup.Visible = true;
                        ptxtDetails.Visible = true;
                        ptxtDetails.Properties.ValidateOnEnterKey = false;
                        break;
                    case "DELIVERY":
                        ptxtText.MaxLength = 128;
                        break;
                    case "APPCLASS":
                    case "INSTATUS":
                    case "ROOMSTATUS":
                    case "WORK":
                        // Colour types place the colour picker exactly over the hidden details
                        // field; the colour is stored in Details as an ARGB integer.
                        clrDetails.Top = ptxtDetails.Top;
                        clrDetails.Left = ptxtDetails.Left;
                        clrDetails.Visible = true;
                        lblFormula.Visible = true;
                        lblFormula.Text = "Farbe : ";
                        ptxtDetails.Visible = false;
                        break;
                    case "OBJECTTYPE":
                    case "INSTRUMENT":
                    case "ROOM":
                    case "MOBJECTTYPE":
                        lblFormula.Visible = true;
                        // Data sheet types keep a file path in Details and show the search and
                        // create buttons next to it.
                        lblFormula.Text = "Pfad zum Datenblatt : ";
                        btnSearchDataSheet.Visible = true;
                        btnCreateDataSheet.Visible = true;
                        ptxtDetails.Visible = true;
                        break;
                    case "ARTSURCHARGE":
                        // Surcharge formulas go into `ptxtDetails`, where a double-click inserts
                        // these variables; the caption keeps its baseline text.
                        ptxtText.MaxLength = 80;
                        lstVars.Items.Add("{Einkaufspreis}");
                        lstVars.Items.Add("{Verkaufspreis}");
                        lstVars.Items.Add("{Listenpreis}");
                        lstVars.Items.Add("{Menge}");
                        lstVars.Items.Add("{Gewichtsanteil}");
                        lstVars.Items.Add("{Länge}");
                        lstVars.Items.Add("{Breite}");
                        lstVars.Items.Add("{Höhe}");
                        lstVars.Items.Add("{Preiseinheit}");
                        lstVars.Items.Add("{Stücklistenaufschlag}");
                        lstVars.Items.Add("{Betrag}");
                        lstVars.Items.Add("{Metallpreis}");
                        lblFormula.Visible = true;
                        ptxtDetails.Visible = true;
                        break;
                    case "PAYMENT":
                        // Payment terms use placeholders in the text itself, up to 250 characters.
                        ptxtText.MaxLength = 250;
                        lstVars.Items.Add("{Nettotage}");
                        lstVars.Items.Add("{Skontotage}");
                        lstVars.Items.Add("{Skonto%}");
                        lstVars.Items.Add("{Nettoziel}");
                        lstVars.Items.Add("{Skontoziel}");
                        lstVars.Items.Add("{Skontowert}");
                        lstVars.Items.Add("{Skontozahlungswert}");
                        break;
                    case "WAGETYPE":
                        ptxtText.MaxLength = 128;
                        // The wage type factor is typed as text and converted to a number by
                        // `RecordUpdate`.
                        lblFormula.Text = "Faktor für die Berechnung:";
                        lblFormula.Visible = true;
                        ptxtDetails.Visible = true;
                        break;
                    case "MATERIALS":
                        ptxtText.MaxLength = 128;
                        lblFormula.Text = "Kürzel:";
                        lblFormula.Visible = true;
                        ptxtDetails.Visible = true;
                        // The material abbreviation is limited to 2 characters.
                        ptxtDetails.MaxLength = 2;
                        break;
                    case "FORMULA":
                        // Formula variables are inserted into `ptxtDetails` on double-click.
                        lstVars.Items.Add("{Nettogewicht}");
                        lstVars.Items.Add("{Bruttogewicht}");
                        lstVars.Items.Add("{Länge}");
                        lstVars.Items.Add("{Breite}");
                        lstVars.Items.Add("{Höhe}");
                        lstVars.Items.Add("{Menge}");
                        lstVars.Items.Add("{Preiseinheit}");
                        lblFormula.Visible = true;
                        ptxtDetails.Visible = true;
                        break;
                    case "DOCSDETFLD":
                        ptxtText.MaxLength = 128;
                        // Placeholders are the column names of the DocsMerchandise_Details schema
                        // wrapped in braces, for example a column Menge becomes "{Menge}"; they
                        // are inserted into `ptxtText`.
                        foreach (DataColumn col in new ZenlaVik.Tables.DocsMerchandise_Details(mclsAppSettings.Connection).DataSchema.Columns)
                        {
                            lstVars.Items.Add("{" + col.ColumnName + "}");
                        }
                        break;
                    default:
                        ptxtText.MaxLength = 255;
                        break;
                }
                // Binds the list to the entries of the selected type; the next line requires the
                // new DataSource to be a DataTable.
                mclsAppSettings.Constants.FillListControl(cmbTypes.SelectedValue.ToString(), lstItems);
                if (((DataTable)lstItems.DataSource).Rows.Count > 0)
                {
                    // With no number given the first entry is selected; `RecordUpdate` passes the
                    // saved Nr, so the list stays on the record just stored.
                    if (selectNr == null) lstItems.SelectedIndex = 0;
                    else ZallaFen.ScreenHandler.ListBoxLocate(lstItems, selectNr);
                    // The selected record is read and shown, and any error goes through exception
                    // handling with the `Exception` mode.
                    RecordReadAndDisplay(ZallaFen.ExHandler.enuExHandling.Exception);
                }
                else
                {
                    // An empty group clears the fields so the previous type's record is not left
                    // on screen.
                    ptxtText.Text = "";
                    ptxtDetails.Text = "";
                    ptxtNr.Text = "";
                    ptxtTextBlockGroup.Text = "";
                }
                // The variables list and its label are shown only when the chosen type added
                // placeholders above.
                lstVars.Visible = lstVars.Items.Count > 0;
                lblVars.Visible = lstVars.Visible;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        /// <summary>Neuen Datensatz erfassen</summary>
        private void RecordAdd()
        {
            try
            {
                if (cmbTypes.SelectedValue != null)
                {
                    // Creates a new record in the Constants object and assigns it to the selected
                    // group through `Grouping`.
                    mclsAppSettings.Constants.Add();
                    mclsAppSettings.Constants.Grouping = cmbTypes.SelectedValue.ToString();
                    // Field types get the fixed number "1", matching `btnNew_Click`, which allows
                    // only one entry for these types.
                    if (cmbTypes.SelectedValue.ToString() == "DOCSDETFLD" || cmbTypes.SelectedValue.ToString() == "DOCSINGFLD") mclsAppSettings.Constants.Nr = "1";
                    RecordDisplay();
                    SwitchEditMode(true);
                    if (cmbTypes.SelectedValue.ToString() == "DOCSDETFLD" || cmbTypes.SelectedValue.ToString() == "DOCSINGFLD")
                    {
                        // Runs after `SwitchEditMode`, which focuses `ptxtNr`, so the focus moves
                        // on to the text and the fixed number is locked.
                        ptxtText.Focus();
                        ptxtNr.Properties.ReadOnly = true;
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        /// <summary>Löschen des mit lstItems ausgewählten Datensatzes.</summary>
        private void RecordDelete()
        {
            try
            {
                if (cmbTypes.SelectedValue != null)
                {
                    // The surcharge entry with number "999" cannot be deleted; the comparison is
                    // case-sensitive, and the same number in any other group is deleted normally.
                    if (string.Compare(cmbTypes.SelectedValue.ToString(), "ARTSURCHARGE", false) == 0 && string.Compare(mclsAppSettings.Constants.Nr.ToString(), "999", false) == 0)
                    {
                        mclsAppSettings.DisplayMessage("Die Formel Metallzuschlag kann nicht gelöscht werden !");
                    }
                    else
                    {
                        // After the delete the list is refilled with no number given, which
                        // selects the first remaining entry.
                        mclsAppSettings.Constants.Delete(true);
                        FillListItems(null);
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        /// <summary>Anzeigen des aktuellen Datensatzes</summary>
        private void RecordDisplay()
        {
            try
            {
                // Text blocks and prompts store the body and the group together in Details as a
                // `ParamString` with the keys "Lettering" and "Grouping", so those two values are
                // unpacked by hand.
                if (cmbTypes.SelectedValue.ToString() == "TEXTBLOCK" || cmbTypes.SelectedValue.ToString() == "OPENAIPROMPT")
                {
                    ZallaFen.ParamString clsParam = new ZallaFen.ParamString(mclsAppSettings.Constants.Details.ToString());
                    ptxtNr.Text = mclsAppSettings.Constants.Nr.ToString();
                    ptxtText.Text = mclsAppSettings.Constants.Lettering.ToString();
                    ptxtDetails.Text = clsParam.GetValue("Lettering").ToString();
                    ptxtTextBlockGroup.Text = clsParam.GetValue("Grouping").ToString();
                }
                else
                {
                    // All other types are shown by `DisplayAtControl`, which fills the controls on
                    // `pnlDatas`; their `DataField` values (Nr, Lettering, Details) name the
                    // columns.
                    mclsAppSettings.Constants.DisplayAtControl(pnlDatas);
                }
                if (cmbTypes.SelectedValue.ToString() == "APPCLASS" || cmbTypes.SelectedValue.ToString() == "INSTATUS" || cmbTypes.SelectedValue.ToString() == "ROOMSTATUS" || cmbTypes.SelectedValue.ToString() == "WORK")
                {
                    // The stored integer is turned back into a colour: -65536 (0xFFFF0000) becomes
                    // opaque red, the reverse of `ToArgb` in `RecordUpdate`.
                    clrDetails.EditValue = Color.FromArgb(ZallaFen.DataHandler.CInt(mclsAppSettings.Constants.FieldValGet("Details")));
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Bearbeiten des mit lstItems ausgewählten Datensatzes.
        /// </summary>
        private void RecordEdit()
        {
            try
            {
                if (cmbTypes.SelectedValue != null)
                {
                    // Reloads the selected record before locking it, with errors ignored, so the
                    // checks below see current values.
                    RecordReadAndDisplay(ZallaFen.ExHandler.enuExHandling.Ignore);
                    // DMSSTATE entries numbered below 3 (0, 1 and 2) cannot be edited, and a
                    // message is shown instead.
                    if (cmbTypes.SelectedValue.ToString() == "DMSSTATE" && ZallaFen.DataHandler.CInt(mclsAppSettings.Constants.Nr) < 3)
                    {
                        mclsAppSettings.DisplayMessage("Dieser Wert darf nicht verändert werden !");
                    }
                    else
                    {
                        mclsAppSettings.Constants.Edit();
                        SwitchEditMode(true);
                        // For the protected surcharge "999" the number field is disabled so its
                        // key stays fixed, and the focus moves past `ptxtNr`, which
                        // `SwitchEditMode` had focused.
                        if (cmbTypes.SelectedValue.ToString() == "ARTSURCHARGE" && string.Compare(mclsAppSettings.Constants.Nr.ToString(), "999", false) == 0)
                        {
                            ptxtNr.Enabled = false;
                            ptxtText.Focus();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>Einlesen des mit lstItems ausgewählten Datensatzes.</summary>
        private bool RecordReadAndDisplay(ZallaFen.ExHandler.enuExHandling iOnEx)
        {
            try
            {
                if (lstItems.SelectedValue != null)
                {
                    // The record id is built from the type key and the list value converted to
                    // Int32, so list values must be numeric. A failure goes through
                    // `HandleException` with the caller's mode: `Exception` from `FillListItems`,
                    // `Ignore` from `RecordEdit` and `Silent` from a list click.
                    string sID = mclsAppSettings.Constants.GenerateID(cmbTypes.SelectedValue.ToString(), Convert.ToInt32(lstItems.SelectedValue));
                    mclsAppSettings.Constants.Read(sID);
                    RecordDisplay();
                    return true;
                }
                // False means no entry is selected, and nothing is read.
                return false;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.HandleException(ex, iOnEx);
                return false;
            }
        }

        /// <summary>Aktualisieren des aktuellen Datensatzes und Übernahme in die Datenbank.</summary>
        private bool RecordUpdate()
        {
            try
            {
                // Spell checking runs first so its corrections are in the controls before their
                // text is copied into the record.
                if (mclsAppSettings.IniValues.Program_UseSpellChecking)
                {
                    AppRoutines.DoSpellChecking(ptxtText, mclsAppSettings.SDSpellChecker);
                    AppRoutines.DoSpellChecking(ptxtDetails, mclsAppSettings.SDSpellChecker);
                }
                if (cmbTypes.SelectedValue.ToString() == "TEXTBLOCK" || cmbTypes.SelectedValue.ToString() == "OPENAIPROMPT")
                {
                    // A new `ParamString` packs the body and the group into Details, the reverse
                    // of the unpacking in `RecordDisplay`; these fields are assigned directly
                    // instead of through `AcceptFromControl`.
                    ZallaFen.ParamString clsParam = new ZallaFen.ParamString("");
                    clsParam.SetValue("Lettering", ptxtDetails.Text);
                    clsParam.SetValue("Grouping", ptxtTextBlockGroup.Text);
                    mclsAppSettings.Constants.Nr = ptxtNr.Text;
                    mclsAppSettings.Constants.Lettering = ptxtText.Text;
                    mclsAppSettings.Constants.Details = clsParam.String;
                    // The matching context menu is reset after a text block or prompt is saved.
                    if (cmbTypes.SelectedValue.ToString() == "TEXTBLOCK") mclsAppSettings.ResetTextContextMenue();
                    else mclsAppSettings.ResetAIContextMenue();
                }
                else
                {
                    mclsAppSettings.Constants.AcceptFromControl(pnlDatas);
                }
                // For colour types the picked colour is stored as an ARGB integer, replacing any
                // value Details got from the controls.
                if (cmbTypes.SelectedValue.ToString() == "APPCLASS" || cmbTypes.SelectedValue.ToString() == "INSTATUS" || cmbTypes.SelectedValue.ToString() == "ROOMSTATUS" || cmbTypes.SelectedValue.ToString() == "WORK")
                {
                    Color ActColor = clrDetails.Color;
                    int IntActColor = ActColor.ToArgb();
                    mclsAppSettings.Constants.FieldValSet("Details", IntActColor);
                }
                if (cmbTypes.SelectedValue.ToString() == "WAGETYPE")
                {
                    // The wage factor is stored as a number converted from the text, not as the
                    // raw text.
                    double GetDoubleVal = ZallaFen.DataHandler.CDouble(ptxtDetails.Text);
                    mclsAppSettings.Constants.FieldValSet("Details", GetDoubleVal);
                }
                // The record is saved, its edit mode set to none, and the list reloaded on the
                // saved number before the form leaves edit mode.
                mclsAppSettings.Constants.Update();
                mclsAppSettings.Constants.EditMode = ZallaFen.TableHandler.enuEditModes.emNone;
                FillListItems(mclsAppSettings.Constants.Nr);
                SwitchEditMode(false);
                return true;
            }
            catch (Exception ex)
            {
                // On failure the form stays in edit mode and false is returned, so `CancelEdit`
                // also returns false and closing is refused.
                mclsAppSettings.ExHandler.ShowException(ex);
                return false;
            }
        }

        /// <summary>
        /// Lets the user pick an XML data sheet whose path is then written into the details field.
        /// </summary>
        private void SearchDataSheet()
        {
            try
            {
                OpenFileDialog OpenFileDialog = new OpenFileDialog();

                OpenFileDialog.Title = "XML Datenblatt suchen";
                OpenFileDialog.Filter = "XML (*.xml)|*.xml";
                OpenFileDialog.AddExtension = true;
                OpenFileDialog.CheckFileExists = true;
                OpenFileDialog.FileName = "";
                if (OpenFileDialog.ShowDialog() == DialogResult.OK)
                {
                    if (!string.IsNullOrEmpty(OpenFileDialog.FileName))
                    {
                        var clsX = new ZallaFen.XML.SDXML(OpenFileDialog.FileName);
                        // A path is only accepted when the file is an ZenlaVik XML document that
                        // contains at least one DataSheet node. Any other file only shows the
                        // format message.
                        if (clsX.IsZenlaVikXmlDocument)
                        {
                            clsX.GetDocument();
                            if (clsX.NodeList("DataSheet").Count != 0)
                            {
                                // The chosen path goes through `CheckPath_FileAttachment` before
                                // it is stored, so the field may receive an adjusted path.
                                ptxtDetails.Text = mclsAppSettings.CheckPath_FileAttachment(OpenFileDialog.FileName);
                            }
                            else
                            {
                                mclsAppSettings.DisplayMessage("Falsches Format!");
                            }
                        }
                        else
                        {
                            mclsAppSettings.DisplayMessage("Falsches Format!");
                        }
                    }
                }
                OpenFileDialog.Dispose();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>Setzt den Dialog und die Oberfläche in den Edit-Modus.</summary>
        private void SwitchEditMode(bool bAllowEdit)
        {
            // Schaltflächen setzen
            btnNew.Enabled = !bAllowEdit;
            // While editing, the list, the type combo and the new, edit and delete buttons are
            // locked so the user cannot switch records with a pending change. Saving, colour and
            // data sheet controls are enabled only then, and `btnCancel` is never changed because
            // it serves both cancel and close.
            btnEdit.Enabled = !bAllowEdit;
            btnDelete.Enabled = !bAllowEdit;
            btnCheck.Enabled = bAllowEdit;
            btnSearchDataSheet.Enabled = bAllowEdit;
            btnCreateDataSheet.Enabled = bAllowEdit;
            cmbTypes.Enabled = !bAllowEdit;
            clrDetails.Enabled = bAllowEdit;
            lstItems.Enabled = !bAllowEdit;
            // Switches the data controls on `pnlDatas` between editable and read-only.
            ZallaFen.ScreenHandler.SetEditMode(pnlDatas, bAllowEdit);
            if (bAllowEdit)
            {
                // Callers that need another focus set it after this call, as `RecordAdd` and
                // `RecordEdit` do.
                ptxtNr.Focus();
            }
            else
            {
                lstItems.Focus();
            }
        }

        #endregion

        #region Designer Generated Code

        private System.Windows.Forms.Panel pnlList;
        private System.Windows.Forms.Splitter splitter1;
        private ZallaFen.Controls.IO.SDListBox lstItems;
        private ZallaFen.Controls.IO.SDMultiLineTextBox ptxtText;
        private ZallaFen.Controls.IO.SDTextBox ptxtNr;
        private System.Windows.Forms.Label lblNr;
        private System.Windows.Forms.Label lblText;
        private System.Windows.Forms.Panel pnlDatas;
        private ZallaFen.Controls.IO.SDListBox lstVars;
        private ZallaFen.Controls.IO.SDMultiLineTextBox ptxtDetails;
        private System.Windows.Forms.Label lblFormula;
        private System.Windows.Forms.Label lblVars;
        private DevExpress.XtraEditors.SimpleButton btnNew;
        private DevExpress.XtraEditors.SimpleButton btnEdit;
        private DevExpress.XtraEditors.SimpleButton btnCheck;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.ColorEdit clrDetails;
        private DevExpress.XtraEditors.SimpleButton btnSearchDataSheet;
        private DevExpress.XtraEditors.SimpleButton btnCreateDataSheet;
        private ZallaFen.Controls.IO.SDComboBox cmbTypes;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private Label lblTextBlockGroup;
        private ZallaFen.Controls.IO.SDTextBox ptxtTextBlockGroup;

        /// <summary>
        /// Container created in `InitializeComponent` and released in `Dispose`.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Designer layout: the type combo and entry list sit on the left and the data panel on the
        /// right. The `DataField` values link the text boxes to record columns, `KeyPreview` lets
        /// the form see keys first, and the handlers in the events region are connected here.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
            pnlList = new System.Windows.Forms.Panel();
            cmbTypes = new ZallaFen.Controls.IO.SDComboBox();
            lstItems = new ZallaFen.Controls.IO.SDListBox();
            splitter1 = new System.Windows.Forms.Splitter();
            pnlDatas = new System.Windows.Forms.Panel();
            ptxtTextBlockGroup = new ZallaFen.Controls.IO.SDTextBox();
            lblTextBlockGroup = new System.Windows.Forms.Label();
            splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            lblFormula = new System.Windows.Forms.Label();
            btnCreateDataSheet = new DevExpress.XtraEditors.SimpleButton();
            btnSearchDataSheet = new DevExpress.XtraEditors.SimpleButton();
            clrDetails = new DevExpress.XtraEditors.ColorEdit();
            ptxtDetails = new ZallaFen.Controls.IO.SDMultiLineTextBox(components);
            lblVars = new System.Windows.Forms.Label();
            lstVars = new ZallaFen.Controls.IO.SDListBox();
            ptxtText = new ZallaFen.Controls.IO.SDMultiLineTextBox(components);
            btnCancel = new DevExpress.XtraEditors.SimpleButton();
            btnCheck = new DevExpress.XtraEditors.SimpleButton();
            btnDelete = new DevExpress.XtraEditors.SimpleButton();
            btnEdit = new DevExpress.XtraEditors.SimpleButton();
            btnNew = new DevExpress.XtraEditors.SimpleButton();
            lblText = new System.Windows.Forms.Label();
            lblNr = new System.Windows.Forms.Label();
            ptxtNr = new ZallaFen.Controls.IO.SDTextBox();
            pnlList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(cmbTypes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lstItems)).BeginInit();
            pnlDatas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(ptxtTextBlockGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(splitContainerControl1)).BeginInit();
            splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(clrDetails.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ptxtDetails.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lstVars)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ptxtText.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ptxtNr.Properties)).BeginInit();
            SuspendLayout();
            //
            // pnlList
            //
            pnlList.BackColor = System.Drawing.Color.Transparent;
            pnlList.Controls.Add(cmbTypes);
            pnlList.Controls.Add(lstItems);
            pnlList.Dock = System.Windows.Forms.DockStyle.Left;
            pnlList.Location = new System.Drawing.Point(0, 0);
            pnlList.Name = "pnlList";
            pnlList.Size = new System.Drawing.Size(134, 359);
            pnlList.TabIndex = 0;
            //
            // cmbTypes
            //
            cmbTypes.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            cmbTypes.DataField = "";
            cmbTypes.DataSource = null;
            cmbTypes.DisplayMember = "";
            cmbTypes.EditValueAsSelected = false;
            cmbTypes.Location = new System.Drawing.Point(2, 3);
            cmbTypes.MaxLength = 0;
            cmbTypes.Name = "cmbTypes";
            cmbTypes.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            cmbTypes.ReadOnly = false;
            cmbTypes.Size = new System.Drawing.Size(132, 20);
            cmbTypes.TabIndex = 1;
            cmbTypes.TypeCode = 0;
            cmbTypes.UseParentFont = true;
            cmbTypes.ValueMember = "";
            cmbTypes.SelectedValueChanged += new System.EventHandler(cmbTypes_SelectedValueChanged);
            //
            // lstItems
            //
            lstItems.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lstItems.Appearance.Options.UseFont = true;
            lstItems.AutoItemSize = true;
            lstItems.HighlightedItemStyle = DevExpress.XtraEditors.HighlightStyle.Standard;
            lstItems.HotTrackSelectMode = DevExpress.XtraEditors.HotTrackSelectMode.SelectItemOnHotTrackEx;
            lstItems.IncrementalSearch = true;
            lstItems.Location = new System.Drawing.Point(0, 29);
            lstItems.Name = "lstItems";
            lstItems.Size = new System.Drawing.Size(134, 326);
            lstItems.TabIndex = 0;
            lstItems.SelectedValueChanged += new System.EventHandler(lstItems_SelectedValueChanged);
            lstItems.DoubleClick += new System.EventHandler(lstItems_DoubleClick);
            //
            // splitter1
            //
            splitter1.Location = new System.Drawing.Point(134, 0);
            splitter1.Name = "splitter1";
            splitter1.Size = new System.Drawing.Size(3, 359);
            splitter1.TabIndex = 1;
            splitter1.TabStop = false;
            //
            // pnlDatas
            //
            pnlDatas.BackColor = System.Drawing.Color.Transparent;
            pnlDatas.Controls.Add(ptxtTextBlockGroup);
            pnlDatas.Controls.Add(lblTextBlockGroup);
            pnlDatas.Controls.Add(splitContainerControl1);
            pnlDatas.Controls.Add(ptxtText);
            pnlDatas.Controls.Add(btnCancel);
            pnlDatas.Controls.Add(btnCheck);
            pnlDatas.Controls.Add(btnDelete);
            pnlDatas.Controls.Add(btnEdit);
            pnlDatas.Controls.Add(btnNew);
            pnlDatas.Controls.Add(lblText);
            pnlDatas.Controls.Add(lblNr);
            pnlDatas.Controls.Add(ptxtNr);
            pnlDatas.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlDatas.Location = new System.Drawing.Point(137, 0);
            pnlDatas.Name = "pnlDatas";
            pnlDatas.Size = new System.Drawing.Size(447, 359);
            pnlDatas.TabIndex = 2;
            //
            // ptxtTextBlockGroup
            //
            ptxtTextBlockGroup.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            ptxtTextBlockGroup.DataField = "Nr";
            ptxtTextBlockGroup.Location = new System.Drawing.Point(353, 29);
            ptxtTextBlockGroup.MaxLength = 0;
            ptxtTextBlockGroup.Name = "ptxtTextBlockGroup";
            ptxtTextBlockGroup.Properties.NullValuePromptAlwaysVisible = false;
            ptxtTextBlockGroup.Size = new System.Drawing.Size(80, 20);
            ptxtTextBlockGroup.TabIndex = 19;
            ptxtTextBlockGroup.TypeCode = 0;
            ptxtTextBlockGroup.UseParentFont = true;
            //
            // lblTextBlockGroup
            //
            lblTextBlockGroup.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lblTextBlockGroup.Location = new System.Drawing.Point(352, 9);
            lblTextBlockGroup.Name = "lblTextBlockGroup";
            lblTextBlockGroup.Size = new System.Drawing.Size(81, 18);
            lblTextBlockGroup.TabIndex = 20;
            lblTextBlockGroup.Text = "Gruppe :";
            lblTextBlockGroup.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // splitContainerControl1
            //
            splitContainerControl1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            splitContainerControl1.Horizontal = false;
            splitContainerControl1.Location = new System.Drawing.Point(6, 119);
            splitContainerControl1.Name = "splitContainerControl1";
            splitContainerControl1.Panel1.Controls.Add(lblFormula);
            splitContainerControl1.Panel1.Controls.Add(btnCreateDataSheet);
            splitContainerControl1.Panel1.Controls.Add(btnSearchDataSheet);
            splitContainerControl1.Panel1.Controls.Add(clrDetails);
            splitContainerControl1.Panel1.Controls.Add(ptxtDetails);
            splitContainerControl1.Panel1.Text = "Panel1";
            splitContainerControl1.Panel2.Controls.Add(lblVars);
            splitContainerControl1.Panel2.Controls.Add(lstVars);
            splitContainerControl1.Panel2.Text = "Panel2";
            splitContainerControl1.Size = new System.Drawing.Size(433, 180);
            splitContainerControl1.SplitterPosition = 108;
            splitContainerControl1.TabIndex = 18;
            splitContainerControl1.Text = "splitContainerControl1";
            //
            // lblFormula
            //
            lblFormula.Location = new System.Drawing.Point(5, 4);
            lblFormula.Name = "lblFormula";
            lblFormula.Size = new System.Drawing.Size(294, 19);
            lblFormula.TabIndex = 8;
            lblFormula.Text = "Formel  :";
            lblFormula.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // btnCreateDataSheet
            //
            btnCreateDataSheet.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnCreateDataSheet.Location = new System.Drawing.Point(379, 80);
            btnCreateDataSheet.Name = "btnCreateDataSheet";
            btnCreateDataSheet.Size = new System.Drawing.Size(22, 22);
            toolTipTitleItem1.Text = "XML Datenblatt erstellen";
            superToolTip1.Items.Add(toolTipTitleItem1);
            btnCreateDataSheet.SuperTip = superToolTip1;
            btnCreateDataSheet.TabIndex = 17;
            btnCreateDataSheet.Click += new System.EventHandler(btnCreateDataSheet_Click);
            //
            // btnSearchDataSheet
            //
            btnSearchDataSheet.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnSearchDataSheet.Location = new System.Drawing.Point(407, 80);
            btnSearchDataSheet.Name = "btnSearchDataSheet";
            btnSearchDataSheet.Size = new System.Drawing.Size(22, 22);
            toolTipTitleItem2.Text = "Datei suchen";
            superToolTip2.Items.Add(toolTipTitleItem2);
            btnSearchDataSheet.SuperTip = superToolTip2;
            btnSearchDataSheet.TabIndex = 16;
            btnSearchDataSheet.Text = "...";
            btnSearchDataSheet.Click += new System.EventHandler(btnSearchDataSheet_Click);
            //
            // clrDetails
            //
            clrDetails.EditValue = System.Drawing.Color.Empty;
            clrDetails.Location = new System.Drawing.Point(320, 77);
            clrDetails.Name = "clrDetails";
            clrDetails.Properties.Appearance.Options.UseFont = true;
            clrDetails.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            clrDetails.Properties.ColorAlignment = DevExpress.Utils.HorzAlignment.Center;
            clrDetails.Size = new System.Drawing.Size(53, 20);
            clrDetails.TabIndex = 15;
            //
            // ptxtDetails
            //
            ptxtDetails.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            ptxtDetails.AutoScrollBar = true;
            ptxtDetails.DataField = "Details";
            ptxtDetails.Location = new System.Drawing.Point(5, 25);
            ptxtDetails.MaxLength = 0;
            ptxtDetails.Name = "ptxtDetails";
            ptxtDetails.Properties.NullValuePromptAlwaysVisible = false;
            ptxtDetails.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            ptxtDetails.Size = new System.Drawing.Size(424, 47);
            ptxtDetails.TabIndex = 7;
            ptxtDetails.TypeCode = 0;
            ptxtDetails.UseParentFont = true;
            //
            // lblVars
            //
            lblVars.Location = new System.Drawing.Point(5, 9);
            lblVars.Name = "lblVars";
            lblVars.Size = new System.Drawing.Size(80, 22);
            lblVars.TabIndex = 9;
            lblVars.Text = "Variablen :";
            lblVars.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lstVars
            //
            lstVars.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lstVars.Appearance.Options.UseFont = true;
            lstVars.AutoItemSize = false;
            lstVars.HighlightedItemStyle = DevExpress.XtraEditors.HighlightStyle.Standard;
            lstVars.HotTrackSelectMode = DevExpress.XtraEditors.HotTrackSelectMode.SelectItemOnHotTrackEx;
            lstVars.Location = new System.Drawing.Point(5, 31);
            lstVars.Name = "lstVars";
            lstVars.Size = new System.Drawing.Size(424, 32);
            lstVars.TabIndex = 12;
            lstVars.DoubleClick += new System.EventHandler(lstVars_DoubleClick);
            //
            // ptxtText
            //
            ptxtText.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            ptxtText.AutoScrollBar = true;
            ptxtText.DataField = "Lettering";
            ptxtText.Location = new System.Drawing.Point(8, 76);
            ptxtText.MaxLength = 255;
            ptxtText.Name = "ptxtText";
            ptxtText.Properties.MaxLength = 255;
            ptxtText.Properties.NullValuePromptAlwaysVisible = false;
            ptxtText.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            ptxtText.Size = new System.Drawing.Size(427, 37);
            ptxtText.TabIndex = 4;
            ptxtText.TypeCode = 0;
            ptxtText.UseParentFont = true;
            ptxtText.Enter += new System.EventHandler(ptxtText_Enter);
            //
            // btnCancel
            //
            btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnCancel.Location = new System.Drawing.Point(399, 312);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem3.Text = "Abbrechen";
            superToolTip3.Items.Add(toolTipTitleItem3);
            btnCancel.SuperTip = superToolTip3;
            btnCancel.TabIndex = 14;
            btnCancel.Click += new System.EventHandler(btnCancel_Click);
            //
            // btnCheck
            //
            btnCheck.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnCheck.Location = new System.Drawing.Point(353, 312);
            btnCheck.Name = "btnCheck";
            btnCheck.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem4.Text = "Übernehmen";
            superToolTip4.Items.Add(toolTipTitleItem4);
            btnCheck.SuperTip = superToolTip4;
            btnCheck.TabIndex = 13;
            btnCheck.Click += new System.EventHandler(btnCheck_Click);
            //
            // btnDelete
            //
            btnDelete.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btnDelete.Location = new System.Drawing.Point(100, 312);
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem5.Text = "Löschen";
            superToolTip5.Items.Add(toolTipTitleItem5);
            btnDelete.SuperTip = superToolTip5;
            btnDelete.TabIndex = 12;
            btnDelete.Click += new System.EventHandler(btnDelete_Click);
            //
            // btnEdit
            //
            btnEdit.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btnEdit.Location = new System.Drawing.Point(54, 312);
            btnEdit.Name = "btnEdit";
            btnEdit.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem6.Text = "Bearbeiten";
            superToolTip6.Items.Add(toolTipTitleItem6);
            btnEdit.SuperTip = superToolTip6;
            btnEdit.TabIndex = 11;
            btnEdit.Click += new System.EventHandler(btnEdit_Click);
            //
            // btnNew
            //
            btnNew.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            btnNew.Location = new System.Drawing.Point(8, 312);
            btnNew.Name = "btnNew";
            btnNew.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem7.Text = "Neu";
            superToolTip7.Items.Add(toolTipTitleItem7);
            btnNew.SuperTip = superToolTip7;
            btnNew.TabIndex = 10;
            btnNew.Click += new System.EventHandler(btnNew_Click);
            //
            // lblText
            //
            lblText.Location = new System.Drawing.Point(8, 55);
            lblText.Name = "lblText";
            lblText.Size = new System.Drawing.Size(184, 18);
            lblText.TabIndex = 4;
            lblText.Text = "Text :";
            lblText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lblNr
            //
            lblNr.Location = new System.Drawing.Point(8, 8);
            lblNr.Name = "lblNr";
            lblNr.Size = new System.Drawing.Size(83, 18);
            lblNr.TabIndex = 3;
            lblNr.Text = "Nummer :";
            lblNr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // ptxtNr
            //
            ptxtNr.DataField = "Nr";
            ptxtNr.Location = new System.Drawing.Point(8, 29);
            ptxtNr.MaxLength = 0;
            ptxtNr.Name = "ptxtNr";
            ptxtNr.Properties.NullValuePromptAlwaysVisible = false;
            ptxtNr.Size = new System.Drawing.Size(80, 20);
            ptxtNr.TabIndex = 2;
            ptxtNr.TypeCode = 0;
            ptxtNr.UseParentFont = true;
            //
            // frmConstants
            //
            this.ClientSize = new System.Drawing.Size(584, 359);
            this.Controls.Add(pnlDatas);
            this.Controls.Add(splitter1);
            this.Controls.Add(pnlList);
            this.KeyPreview = true;
            this.Name = "frmConstants";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Formeln und Textbausteine";
            this.Closing += new System.ComponentModel.CancelEventHandler(frmConstants_Closing);
            this.Load += new System.EventHandler(frmConstants_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(frmConstants_HelpRequested);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(frmConstants_KeyDown);
            pnlList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(cmbTypes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lstItems)).EndInit();
            pnlDatas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(ptxtTextBlockGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(splitContainerControl1)).EndInit();
            splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(clrDetails.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ptxtDetails.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lstVars)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ptxtText.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ptxtNr.Properties)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
        #region Control Events

        private void frmConstants_Load(object sender, EventArgs e)
        {
            try
            {
                // Builds the two-column type table that the combo binds to; the order of rows
                // fixes what `SelectedIndexTypes` refers to.
                DataTable Types = new DataTable("ConstantTypes");
                DataColumn m_clmI = new DataColumn();
                m_clmI.DataType = System.Type.GetType("System.String");
                m_clmI.ColumnName = "Type";
                Types.Columns.Add(m_clmI);
                m_clmI = new DataColumn();
                m_clmI.DataType = System.Type.GetType("System.String");
                m_clmI.ColumnName = "Text";
                Types.Columns.Add(m_clmI);
                // Formula mode lists 4 groups, or 9 without the DSGVO-only setting.
                if (boFomulas)
                {
                    AddRow(Types, mclsAppSettings.Constants.TypeSalutation, mclsAppSettings.Translate("Anreden"));
                    AddRow(Types, mclsAppSettings.Constants.TypeOpenAIPrompt, mclsAppSettings.Translate("KI Prompts"));
                    AddRow(Types, mclsAppSettings.Constants.TypeAttentionTo, mclsAppSettings.Translate("Zu Händen"));
                    AddRow(Types, mclsAppSettings.Constants.TypeTextBlock, mclsAppSettings.Translate("Textbaustein"));
                    // The surcharge, formula, payment and field groups are hidden when only DSGVO
                    // constants are to be used.
                    if (!mclsAppSettings.IniValues.Program_UseOnlyDSGVOConstants)
                    {
                        AddRow(Types, "ARTSURCHARGE", mclsAppSettings.Translate("Artikelaufschläge"));
                        AddRow(Types, mclsAppSettings.Constants.TypeFormula, mclsAppSettings.Translate("Berechnungsformeln"));
                        AddRow(Types, mclsAppSettings.Constants.TypePaymentTerms, mclsAppSettings.Translate("Zahlungsbedingungen"));
                        AddRow(Types, mclsAppSettings.Constants.TypeDocsDetailsPositionField, mclsAppSettings.Translate("Variables Positionsfeld"));
                        AddRow(Types, mclsAppSettings.Constants.TypeDocsInvoiceGroupField, mclsAppSettings.Translate("Sammelrechnung Gruppenfeld"));
                    }
                }
                else
                {
                    // The general mode lists 37 groups, and only the 5 privacy groups remain when
                    // the DSGVO-only setting is on.
                    if (!mclsAppSettings.IniValues.Program_UseOnlyDSGVOConstants)
                    {
                        AddRow(Types, mclsAppSettings.Constants.TypeDepartment, mclsAppSettings.Translate("Abteilungen"));
                        AddRow(Types, mclsAppSettings.Constants.TypeAdressClassification, mclsAppSettings.Translate("Adressenkategorie"));
                        AddRow(Types, mclsAppSettings.Constants.TypeAppelation, mclsAppSettings.Translate("Anreden"));
                        AddRow(Types, mclsAppSettings.Constants.TypeFreeAdressClassification, mclsAppSettings.Translate("Freie Adressenkategorie"));
                        AddRow(Types, mclsAppSettings.Constants.TypeAdressContactClassification, mclsAppSettings.Translate("Ansprechpartnerkategorie"));
                        AddRow(Types, mclsAppSettings.Constants.TypeFreeDocsSpecification, mclsAppSettings.Translate("Freie Dokumentenkategorie"));
                    }
                    AddRow(Types, mclsAppSettings.Constants.TypePrivacyDocumentation, mclsAppSettings.Translate("Datenschutz Buchungsart"));
                    AddRow(Types, mclsAppSettings.Constants.TypePrivacyContract, mclsAppSettings.Translate("Datenschutz Verfahrensart"));
                    AddRow(Types, mclsAppSettings.Constants.TypePrivacyPersonGroups, mclsAppSettings.Translate("Datenschutz Personengruppen"));
                    AddRow(Types, mclsAppSettings.Constants.TypePrivacyDataRecipient, mclsAppSettings.Translate("Datenschutz Empfängergruppen"));
                    AddRow(Types, mclsAppSettings.Constants.TypePrivacyPermission, mclsAppSettings.Translate("Datenschutz Einverständnis"));
                    if (!mclsAppSettings.IniValues.Program_UseOnlyDSGVOConstants)
                    {
                        AddRow(Types, mclsAppSettings.Constants.TypeArticleClassification, mclsAppSettings.Translate("Artikelkategorien"));
                        AddRow(Types, mclsAppSettings.Constants.TypeMainObject, mclsAppSettings.Translate("Objektart"));
                        AddRow(Types, mclsAppSettings.Constants.TypeObject, mclsAppSettings.Translate("Anlagenart"));
                        AddRow(Types, mclsAppSettings.Constants.TypeAddressHistory, mclsAppSettings.Translate("Aktivitätstyp"));
                        AddRow(Types, mclsAppSettings.Constants.TypeKindOfWork, mclsAppSettings.Translate("Arbeitsart"));
                        AddRow(Types, mclsAppSettings.Constants.TypeMeetingRooms, mclsAppSettings.Translate("Besprechungsräume"));
                        AddRow(Types, mclsAppSettings.Constants.TypeInstrument, mclsAppSettings.Translate("Gerätetypen"));
                        AddRow(Types, mclsAppSettings.Constants.TypeCostCenter, mclsAppSettings.Translate("Kostenstellen"));
                        AddRow(Types, mclsAppSettings.Constants.TypeStockRooms, mclsAppSettings.Translate("Lager"));
                        AddRow(Types, mclsAppSettings.Constants.TypeDeliveryTerms, mclsAppSettings.Translate("Lieferbedingungen"));
                        AddRow(Types, mclsAppSettings.Constants.TypeWage, mclsAppSettings.Translate("Lohnarten"));
                        AddRow(Types, mclsAppSettings.Constants.TypeMaterials, mclsAppSettings.Translate("Materialien"));
                        AddRow(Types, mclsAppSettings.Constants.TypeMeasures, mclsAppSettings.Translate("Mengeneinheiten"));
                        // This caption comes from an ini value and is translated like the fixed
                        // captions.
                        AddRow(Types, mclsAppSettings.Constants.TypeRepresentative, mclsAppSettings.Translate(mclsAppSettings.IniValues.Adress_Represenative_Description));
                        AddRow(Types, mclsAppSettings.Constants.TypeDMSState, mclsAppSettings.Translate("DMS Status"));
                        AddRow(Types, mclsAppSettings.Constants.TypeRoom, mclsAppSettings.Translate("Raumarten"));
                        AddRow(Types, mclsAppSettings.Constants.TypeService, mclsAppSettings.Translate("Servicearten"));
                        AddRow(Types, mclsAppSettings.Constants.TypeAppointmentClassification, mclsAppSettings.Translate("Terminarten"));
                        AddRow(Types, mclsAppSettings.Constants.TypeDriverLog, mclsAppSettings.Translate("Fahrtentypen"));
                        AddRow(Types, mclsAppSettings.Constants.TypeCarClassification, mclsAppSettings.Translate("Fahrzeugtypen"));
                        AddRow(Types, mclsAppSettings.Constants.TypeInstrumentStatus, mclsAppSettings.Translate("Verleiharten"));
                        AddRow(Types, mclsAppSettings.Constants.TypeRoomStatus, mclsAppSettings.Translate("Raumbuchungsarten"));
                        AddRow(Types, mclsAppSettings.Constants.TypeComplaintType, mclsAppSettings.Translate("Reklamationsart"));
                        AddRow(Types, mclsAppSettings.Constants.TypeComplaintState, mclsAppSettings.Translate("Reklamationsstatus"));
                        AddRow(Types, mclsAppSettings.Constants.TypeComplaintResult, mclsAppSettings.Translate("Reklamationsentscheid"));
                        AddRow(Types, mclsAppSettings.Constants.TypeAccounting, mclsAppSettings.Translate("Verrechnungsarten"));
                    }
                }
                // Display and value members are set before the DataSource, so `SelectedValue`
                // returns the type key used throughout the form.
                cmbTypes.DisplayMember = "Text";
                cmbTypes.ValueMember = "Type";
                cmbTypes.DataSource = Types;
                cmbTypes.SelectedIndex = SelectedIndexTypes;
                // The list is filled here explicitly, because the combo's change handler reacts
                // only while the combo has focus.
                FillListItems(null);
                cmbTypes.Focus();
                SwitchEditMode(false);
                // The settings hook runs last, after the form is filled and in view mode.
                mclsAppSettings.IndivAfterOpen(this, true);
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void frmConstants_HelpRequested(System.Object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            // Opens the help page for the current mode and marks the request handled so it is not
            // processed further.
            if (boFomulas) AppRoutines.DisplayHelp(this, "formelntextbausteine.htm");
            else AppRoutines.DisplayHelp(this, "konstantenallgemein.htm#abteilungen");
            hlpevent.Handled = true;
        }

        private void frmConstants_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Escape cancels a pending edit (a save prompt may appear); with nothing being
                // edited it closes the form, and the closing handler then checks again.
                if (e.KeyCode == Keys.Escape)
                {
                    e.Handled = true;
                    if (mclsAppSettings.Constants.IsUpdateable)
                    {
                        CancelEdit();
                    }
                    else
                    {
                        Close();
                    }
                }
                if (e.KeyCode == Keys.Return)
                {
                    // Enter is left to the field when `ptxtDetails` has focus under the text block
                    // or collective invoice group captions, and is never taken for payment terms
                    // or variable position fields. These tests compare the displayed caption, so
                    // the literals must match the captions shown.
                    if (!(ptxtDetails.Focused && ((cmbTypes.Text == "Textbaustein") || (cmbTypes.Text == "Sammelrechnung Gruppenfeld"))))
                    {
                        if (!((cmbTypes.Text == "Zahlungsbedingungen") || (cmbTypes.Text == "Variables Positionsfeld")))
                        {
                            // Otherwise Enter saves during an edit, or starts editing the selected
                            // entry.
                            e.Handled = true;
                            if (mclsAppSettings.Constants.IsUpdateable)
                            {
                                RecordUpdate();
                            }
                            else
                            {
                                RecordEdit();
                            }
                        }
                    }
                }
                // Ctrl+F opens the list search only when the entry list has focus.
                if (e.Control == true && e.KeyCode == Keys.F)
                {
                    if (lstItems.Focused)
                    {
                        ZallaFen.ScreenHandler.SearchList(lstItems, "");
                        e.Handled = true;
                    }
                }
            }
            catch
            {
            }
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            if (cmbTypes.SelectedValue != null)
            {
                if (cmbTypes.SelectedValue.ToString() == "DOCSDETFLD" || cmbTypes.SelectedValue.ToString() == "DOCSINGFLD")
                {
                    // Field types accept one entry: with one or more entries listed a message is
                    // shown, with none a record is added.
                    if (lstItems.ItemCount >= 1)
                    {
                        mclsAppSettings.DisplayMessage("Nur ein Feld verfügbar !");
                        return;
                    }
                    RecordAdd();
                }
                else
                    RecordAdd();
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            RecordEdit();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            RecordDelete();
        }

        private void btnCheck_Click(object sender, EventArgs e)
        {
            RecordUpdate();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (mclsAppSettings.Constants.IsUpdateable)
            {
                // If the cancel succeeds, `CancelEdit` has already left edit mode and this repeats
                // it; if the user chose Cancel in the save dialog, the result is false and the
                // form stays in edit mode.
                SwitchEditMode(!CancelEdit());
            }
            else
            {
                // With no edit pending the same button closes the form.
                Close();
            }
        }

        private void btnSearchDataSheet_Click(object sender, EventArgs e)
        {
            SearchDataSheet();
        }

        private void btnCreateDataSheet_Click(object sender, EventArgs e)
        {
            try
            {
                frmXMLDataSheet ObjectDataSheetRooms;
                // Selects the kind of data sheet editor by type key: object, instrument and main
                // object each have their own, and any other type (the button is shown only for the
                // four data sheet types) gets the room template.
                if ((cmbTypes.SelectedValue.ToString() == mclsAppSettings.Constants.TypeObject))
                {
                    ObjectDataSheetRooms = new frmXMLDataSheet(mclsAppSettings, frmXMLDataSheet.enuXMLSheetTypes.Datenblatt);
                }
                else if ((cmbTypes.SelectedValue.ToString() == mclsAppSettings.Constants.TypeInstrument))
                {
                    ObjectDataSheetRooms = new frmXMLDataSheet(mclsAppSettings, frmXMLDataSheet.enuXMLSheetTypes.Instrumentvorlage);
                }
                else if ((cmbTypes.SelectedValue.ToString() == mclsAppSettings.Constants.TypeMainObject))
                {
                    ObjectDataSheetRooms = new frmXMLDataSheet(mclsAppSettings, frmXMLDataSheet.enuXMLSheetTypes.Objektblatt);
                }
                else
                {
                    ObjectDataSheetRooms = new frmXMLDataSheet(mclsAppSettings, frmXMLDataSheet.enuXMLSheetTypes.Raumvorlage);
                }
                // The editor runs modally and is disposed afterwards; nothing is written back into
                // the details field here.
                ObjectDataSheetRooms.ShowDialog();
                ObjectDataSheetRooms.Dispose();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void cmbTypes_SelectedValueChanged(object sender, EventArgs e)
        {
            // Only user changes refill the list; changes made in code, such as the binding in
            // Load, are skipped while the combo has no focus.
            if ((cmbTypes.Focused))
            {
                FillListItems(null);
            }
        }

        private void lstItems_SelectedValueChanged(object sender, EventArgs e)
        {
            // Only user selections read the record, silently, so selections set by `FillListItems`
            // do not trigger a second read.
            if (lstItems.Focused)
            {
                RecordReadAndDisplay(ZallaFen.ExHandler.enuExHandling.Silent);
            }
        }

        private void ptxtText_Enter(object sender, EventArgs e)
        {
            // The variables list is enabled when the text field gains focus.
            lstVars.Enabled = true;
        }

        private void lstVars_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Placeholders are inserted only while a record is being edited.
                if (mclsAppSettings.Constants.IsUpdateable == false)
                    return;
                switch (cmbTypes.SelectedValue.ToString())
                {
                    case "ARTSURCHARGE":
                    case "FORMULA":
                    case "DOCSINGFLD":
                        int i = ptxtDetails.SelectionStart;
                        // Inserts at the caret without replacing a selection: with "a+b" and caret
                        // 2, "{Menge}" gives "a+{Menge}b". Formula-type groups insert into
                        // `ptxtDetails`, and all others into `ptxtText`.
                        ptxtDetails.Text = ptxtDetails.Text.Substring(0, i) + lstVars.SelectedItem.ToString() + ptxtDetails.Text.Substring(i);
                        break;
                    default:
                        int j = ptxtText.SelectionStart;
                        ptxtText.Text = ptxtText.Text.Substring(0, j) + lstVars.SelectedItem.ToString() + ptxtText.Text.Substring(j);
                        break;
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void frmConstants_Closing(object sender, CancelEventArgs e)
        {
            // Closing can trigger the save prompt, and choosing Cancel there, or a failed save,
            // keeps the form open.
            e.Cancel = !CancelEdit();
            // Once closing goes ahead, the settings object checks the constants table.
            if (e.Cancel == false)
                mclsAppSettings.CheckConstantsTable(true);
        }

        private void lstItems_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking an entry starts editing it, the same as the edit button.
            RecordEdit();
        }

        #endregion

    }
}
