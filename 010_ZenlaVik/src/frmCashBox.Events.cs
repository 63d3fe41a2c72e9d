/*
 * Runs the event side of a cash box sales screen. On load it builds the basket table mdtblPos from
 * the document detail schema plus four extra price columns, binds it to the grid, fills the group
 * and article buttons, and checks the demo licence and the RKSV state. Several buttons and the
 * grid tell short presses from long ones through the shared psTimer. MouseDown stores the control
 * name and start time there, and MouseUp compares that name with the sender and the elapsed time
 * with 1300 ms. Digit buttons and digit keys feed SetValueToInput, while lblInput's text sets what
 * the typed value means. Long presses and double-clicks on basket lines open a prompt to rename
 * the focused line.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ZenlaVik.Tables;
using ZallaFen;
using SDImages;
using AlneZo;

namespace ZenlaVik
{
    public partial class frmCashBox : DevExpress.XtraEditors.XtraForm
    {
        #region Enums

        /// <summary>
        /// Direction handed to LoadArticles and LoadArticleGroups when paging through buttons. A
        /// long press on a forward button passes None, a short press on it passes Back, and the
        /// back buttons pass Forward.
        /// </summary>
        private enum enuButtonDirection
        {
            enuDirectionNone = 0,
            enuDirectionForward = 1,
            enuDirectionBack = 2
        }

        #endregion Enums

        #region Events

        #region Form

        /// <summary>
        /// The order matters here. psTimer and lstArticles must exist before any mouse handler
        /// reads them, and mdtblPos needs all its columns before it is bound to the grid. Any
        /// exception is passed to ExHandler and the form stays open unless a later check closes it.
        /// </summary>
        private void frmCashBox_Load(object sender, EventArgs e)
        {
            try
            {
                ScreenHandler.RestoreFormMeasures(this, mclsAppSettings.IniFileHandler, mclsAppSettings.ScreenFileHandler, mclsAppSettings.UserShortcut);

                // psTimer starts out empty. Every MouseUp handler skips work while its string is
                // empty, so nothing happens until a MouseDown has stored a control name.
                psTimer = new ParamString("");

                lstArticles = new List<ParamString>();

                Icon = GraphicsHelper.GetIconFromImage(ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 12));

                SwitchEditMode(false);

                // KassenSystem
                SetupGrid();
                SDGridHelper.SetFont(grdRecords, GlobalSettings.WinFormsDefaultFontName, -1);

                // Warenkorb
                mdtblPos = new System.Data.DataTable("Pos");
                // With AllowNew off, the bound default view cannot add rows, so basket lines are
                // only created by code.
                mdtblPos.DefaultView.AllowNew = false;

                // The title shows ADMIN for administrators and the user's full name otherwise.
                if (mclsAppSettings.UserIsAdmin)
                {
                    this.Text = "Kassa : Benutzer ADMIN";
                }
                else
                {
                    this.Text = "Kassa : Benutzer " + mclsAppSettings.UserFullName;
                }

                // sCaption keeps the base title so that timer1_Tick and the total button can
                // restore it after the title has been changed.
                sCaption = this.Text;

                // Copies type, name, default value and max length of each detail schema column
                // into a new DataColumn, because a DataColumn can belong to only one table. The
                // basket therefore uses the detail column names, such as DescriptionLine1, which
                // the rename handlers read and write.
                foreach (DataColumn col in mclsDocs.Details.DataSchema.Columns)
                {
                    DataColumn c = new DataColumn();
                    c.DataType = col.DataType;
                    c.ColumnName = col.ColumnName;
                    c.DefaultValue = col.DefaultValue;
                    c.MaxLength = col.MaxLength;
                    mdtblPos.Columns.Add(c);
                }

                // Adds four Double columns that are not in the detail schema: LinePrice,
                // LinePriceInclVat, PiecePriceInclVat and VatPercent. Each basket row carries
                // these price figures alongside the detail fields.
                DataColumn cLinePrice = new DataColumn();
                cLinePrice.DataType = Type.GetType("System.Double");
                cLinePrice.ColumnName = "LinePrice";
                mdtblPos.Columns.Add(cLinePrice);

                DataColumn cLinePriceInclVat = new DataColumn();
                cLinePriceInclVat.DataType = Type.GetType("System.Double");
                cLinePriceInclVat.ColumnName = "LinePriceInclVat";
                mdtblPos.Columns.Add(cLinePriceInclVat);

                DataColumn cPiecePriceInclVat = new DataColumn();
                cPiecePriceInclVat.DataType = Type.GetType("System.Double");
                cPiecePriceInclVat.ColumnName = "PiecePriceInclVat";
                mdtblPos.Columns.Add(cPiecePriceInclVat);

                DataColumn cVatPercent = new DataColumn();
                cVatPercent.DataType = Type.GetType("System.Double");
                cVatPercent.ColumnName = "VatPercent";
                mdtblPos.Columns.Add(cVatPercent);

                // The grid is bound only after the table's columns are complete.
                grdRecords.DataSource = mdtblPos;

                // The group buttons carry a group id in Tag, which their click handlers pass to
                // LoadArticles. The first group's articles are loaded only if btnGroup1 received a
                // Tag.
                LoadArticleGroups();

                if (btnGroup1.Tag != null)
                {
                    // sIdArticleGroupCurrent is remembered so that the article paging buttons
                    // reload within the same group.
                    sIdArticleGroupCurrent = btnGroup1.Tag.ToString();
                    LoadArticles(btnGroup1.Tag.ToString());
                }

                SetupLookAndFeel();

                // Creates the standard grid context menu, adds this form's entries to it, and only
                // then attaches it to the grid.
                coMenue = mclsAppSettings.ContextMenue("GridStandard", false, false, true, false);
                ExtendContextMenue();
                grdRecords.ContextMenuStrip = coMenue;

                // Focus auf Menge & Bezeichnung eingabe setzen
                ActiveControl = ptxtInput;

                // Benutzer-Einstellungen für Form laden nach dem
                // Laden und vor dem anzeigen der Formulare z.B. Maximieren
                this.mclsAppSettings.IndivAfterOpen(this, true);

                // Demolizenzprüfung
                if (!this.mclsAppSettings.DemoLicenceHandler("Kassa"))
                {
                    // When the demo licence check for "Kassa" returns false, the form is closed.
                    this.Close();
                }

                // Check RKSV
                if (!this.mclsAppSettings.CheckRKSV())
                {
                    // When CheckRKSV fails, Close is called first and the user is then told why.
                    // Either no receipts are registered, or a diagnosis text is shown together
                    // with an offer to correct the cash box.
                    this.Close();
                    // RKSV nicht freigeschalten
                    if (!mclsAppSettings.ReadCurrentCashBox())
                    {
                        // Keine Belege registriert
                        mclsAppSettings.DisplayMessageBox("InfoRKSVNotPresent");
                    }
                    else
                    {
                        // Prüfen ob alle erforderlichen Belege vorhanden sind
                        String sMessage = "";
                        // DiagnoseRKSV fills sMessage through ref and returns false when something
                        // is found. The correction question is appended to that text before the
                        // Yes/No dialog.
                        if (!mclsAppSettings.DiagnoseRKSV(ref sMessage))
                        {
                            // Meldungen ausgeben
                            sMessage = sMessage + Environment.NewLine + "Wollen Sie die Kassa korrigieren ?";

                            if (mclsAppSettings.DisplayDialog(sMessage) == DialogResult.Yes)
                            {
                                frmCashBox_Datas frmCashBoxDatas = new frmCashBox_Datas(mclsAppSettings);
                                // The correction form is opened with Show, so it does not block
                                // this method.
                                frmCashBoxDatas.Show();
                            }
                        }
                    }
                }
                else if(mclsAppSettings.CashBoxes.ActiveCashBoxCount() > 0)
                {
                    // When RKSV passes and at least one cash box is active, the RKSV protocol must
                    // already have been started; otherwise a message is shown and the form closes.
                    if (!mclsAppSettings.IsRKSVProtocollStarted())
                    {
                        mclsAppSettings.DisplayMessage("Fehler im RKSV Protokoll !" + Environment.NewLine + "Vermutlich wurde noch kein Startbeleg erstellt !");
                        this.Close();
                    }
                }
            }
            catch (Exception Ex)
            {
                // Errors from any step above are shown through ExHandler.
                mclsAppSettings.ExHandler.ShowException(Ex);
            }
        }

        /// <summary>
        /// Context menu entries that show or hide the grid's column headers.
        /// </summary>
        private void mnu_ShowBand_Click(object sender, EventArgs e)
        {
            GridView1.OptionsView.ShowColumnHeaders = true;
        }

        private void mnu_HideBand_Click(object sender, EventArgs e)
        {
            GridView1.OptionsView.ShowColumnHeaders = false;
        }

        ///////////////////////////////////////////////////////////////////////////////////////

        private static void inputBox2_Validating(object sender, InputBoxValidatingArgs e)
        {
            // Validator for a quantity prompt. Text that is empty or only whitespace is rejected
            // with a message and the prompt stays open.
            if (string.IsNullOrEmpty(e.Text.Trim()))
            {
                e.Cancel = true;
                e.Message = "bitte Menge entragen";
            }
            else
            {
                // Text that DataHandler.CInt turns into 0 is rejected too, so a quantity of zero
                // cannot be confirmed.
                if (DataHandler.CInt(e.Text) == 0)
                {
                    e.Cancel = true;
                    e.Message = "bitte nur ganze Zahlen verwenden";
                }
            }
        }

        /// <summary>
        /// Stores "Control=&lt;name&gt;|StartTime=&lt;round-trip time&gt;" in psTimer. MouseUp
        /// reads both keys back with GetValue, so it can ignore releases whose press began on
        /// another control and can measure how long the press lasted.
        /// </summary>
        private void btnArticle_MouseDown(object sender, MouseEventArgs e)
        {
            psTimer.String = "Control=" + ((Control)sender).Name + "|StartTime=" + DateTime.Now.ToString("o");
        }

        /// <summary>
        /// A press of at least 1300 ms with lines in the basket opens the rename prompt for the
        /// focused line. A long press on an empty basket, or any shorter press, runs SearchArticle
        /// instead. Example: down at 10:00:00.000 and up at 10:00:01.500 gives 1500 ms, which is at
        /// least 1300, so it counts as a long press.
        /// </summary>
        private void btnArticle_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(psTimer.String) == false)
                {
                    // If the press started on another control, psTimer holds that control's name,
                    // and this release does nothing.
                    if (psTimer.GetValue("Control").ToString() == ((Control)sender).Name)
                    {
                        DateTime dtStart = DataHandler.CDate(psTimer.GetValue("StartTime"));

                        if ((DateTime.Now - dtStart).TotalMilliseconds >= 1300)
                        {
                            if (mdtblPos.Rows.Count > 0)
                            {
                                // FocusedRowHandle is a grid handle, not a table index, so it is
                                // converted with GetDataRow.
                                int iRow = this.GridView1.FocusedRowHandle;
                                // The grid's focused row handle is resolved to its data row, so
                                // sorting in the grid does not change which line is edited.
                                System.Data.DataRow drValue = this.GridView1.GetDataRow(iRow);
                                // No data row for the handle, for example when no line is focused,
                                // ends the handler without changes.
                                if (drValue == null) { return; }

                                string enteredtext = drValue["DescriptionLine1"].ToString();
                                // The prompt is prefilled with the line's current description, and
                                // inputBox_Validating refuses blank text.
                                InputBoxResult result = frmInputBox.Show("Geben Sie bitte die neue Bezeichnung ein:", "Bezeichnung", enteredtext, new InputBoxValidatingHandler(inputBox_Validating), false);

                                // A cancelled prompt leaves the row untouched.
                                if (!result.OK) { return; }

                                drValue["DescriptionLine1"] = result.Text;

                                // After the description is written into the row, the display is
                                // refreshed and the input display is cleared.
                                RefreshData();
                                ClearDisplay();
                            }
                            else
                                SearchArticle();
                        }
                        else
                            SearchArticle();
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void grdRecords_MouseDown(object sender, MouseEventArgs e)
        {
            psTimer.String = "Control=" + ((Control)sender).Name + "|StartTime=" + DateTime.Now.ToString("o");
        }

        /// <summary>
        /// Same long-press rename as on the article button, but for the grid. Releases during
        /// column dragging or sizing are ignored, so resizing a column is not taken as a long
        /// press. A short press does nothing here, because double-click covers that case.
        /// </summary>
        private void grdRecords_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(psTimer.String) == false)
                    if (psTimer.GetValue("Control").ToString() == ((Control)sender).Name)
                        if (GridView1.IsDraggingState == false && GridView1.IsSizingState == false)
                        {
                            DateTime dtStart = DataHandler.CDate(psTimer.GetValue("StartTime"));

                            // Only a press held for 1300 ms or longer on a non-empty basket opens
                            // the prompt.
                            if ((DateTime.Now - dtStart).TotalMilliseconds >= 1300)
                            {
                                if (mdtblPos.Rows.Count > 0)
                                {
                                    int iRow = this.GridView1.FocusedRowHandle;
                                    System.Data.DataRow drValue = this.GridView1.GetDataRow(iRow);
                                    if (drValue == null) { return; }

                                    string enteredtext = drValue["DescriptionLine1"].ToString();
                                    InputBoxResult result = frmInputBox.Show("Geben Sie bitte die neue Bezeichnung ein:", "Bezeichnung", enteredtext, new InputBoxValidatingHandler(inputBox_Validating), false);

                                    if (!result.OK) { return; }

                                    drValue["DescriptionLine1"] = result.Text;

                                    RefreshData();
                                    ClearDisplay();
                                }
                            }
                        }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Double-click renames the focused line directly, outside column dragging or sizing and
        /// only if the basket has lines.
        /// </summary>
        private void grdRecords_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (GridView1.IsDraggingState == false && GridView1.IsSizingState == false)
                    if (mdtblPos.Rows.Count > 0)
                    {
                        // Clearing psTimer makes the MouseUp that follows the double-click find an
                        // empty string, so it cannot open a second prompt.
                        psTimer.String = "";

                        int iRow = this.GridView1.FocusedRowHandle;
                        System.Data.DataRow drValue = this.GridView1.GetDataRow(iRow);
                        if (drValue == null) { return; }

                        string enteredtext = drValue["DescriptionLine1"].ToString();
                        InputBoxResult result = frmInputBox.Show("Geben Sie bitte die neue Bezeichnung ein:", "Bezeichnung", enteredtext, new InputBoxValidatingHandler(inputBox_Validating), false);

                        if (!result.OK) { return; }

                        drValue["DescriptionLine1"] = result.Text;

                        RefreshData();
                        ClearDisplay();
                    }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void btnAdress_MouseDown(object sender, MouseEventArgs e)
        {
            psTimer.String = "Control=" + ((Control)sender).Name + "|StartTime=" + DateTime.Now.ToString("o");
        }

        /// <summary>
        /// A long press on the address button sets the input label to "Kunde" and focuses the
        /// input, so the next typed value is taken as a customer. A short press calls
        /// SearchAdress(false).
        /// </summary>
        private void btnAdress_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(psTimer.String) == false)
                {
                    if (psTimer.GetValue("Control").ToString() == ((Control)sender).Name)
                    {
                        DateTime dtStart = DataHandler.CDate(psTimer.GetValue("StartTime"));

                        if ((DateTime.Now - dtStart).TotalMilliseconds >= 1300)
                        {
                            lblInput.Text = "Kunde";
                            ptxtInput.Focus();
                        }
                        else
                        {
                            SearchAdress(false);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void btnPrint_MouseDown(object sender, MouseEventArgs e)
        {
            psTimer.String = "Control=" + ((Control)sender).Name + "|StartTime=" + DateTime.Now.ToString();
        }

        /// <summary>
        /// This release does not check the elapsed time; it only checks that the press started on
        /// this button and then calls AddArticleCreditAdvice.
        /// </summary>
        private void btnPrint_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(psTimer.String) == false)
                {
                    if (psTimer.GetValue("Control").ToString() == ((Control)sender).Name)
                    {
                        AddArticleCreditAdvice();
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void btnNumbersDelete_MouseDown(object sender, MouseEventArgs e)
        {
            psTimer.String = "Control=" + ((Control)sender).Name + "|StartTime=" + DateTime.Now.ToString("o");
        }

        /// <summary>
        /// A long press of 1300 ms or more on the delete button clears the whole display. A shorter
        /// press calls NumbersDeleteShort.
        /// </summary>
        private void btnNumbersDelete_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if(string.IsNullOrEmpty(psTimer.String) == false)
                    if (psTimer.GetValue("Control").ToString() == ((Control)sender).Name)
                    {
                        DateTime dtStart = DataHandler.CDate(psTimer.GetValue("StartTime"));

                        if ((DateTime.Now - dtStart).TotalMilliseconds >= 1300)
                            ClearDisplay();
                        else
                            NumbersDeleteShort();
                    }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Nothing happens unless RecordClose returns true. With no entries in lstDocs a new record
        /// is started. Otherwise the basket is emptied, the grid refreshed, the base title restored
        /// and the documents shown.
        /// </summary>
        private void btnNumbersTotal_Click(object sender, EventArgs e)
        {
            if (RecordClose())
            {
                if (lstDocs.Count == 0)
                    RecordAdd();
                else
                {
                    mdtblPos.Rows.Clear();
                    RefreshData();
                    this.Text = sCaption;
                    ShowDocuments();
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            CancelDocument();
        }

        /// <summary>
        /// Acts as a one-shot timer: it stops on its first tick and puts the base title back.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Stop();
            this.Text = sCaption;
        }

        private void btnDocs_Click(object sender, EventArgs e)
        {
            ShowDocuments();
        }

        /// <summary>
        /// The first record is started when the form is first shown, after Load has built the
        /// basket and buttons.
        /// </summary>
        private void frmCashBox_Shown(object sender, EventArgs e)
        {
            RecordAdd();
        }

        /// <summary>
        /// Closing is cancelled when CancelEdit returns false. Only when closing goes ahead is
        /// _tomrahelper disconnected, if present, and the form's ini values saved.
        /// </summary>
        private void frmCashBox_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (CancelEdit() == false)
            {
                e.Cancel = true;
                return;
            }

            if (this._tomrahelper != null)
            {
                _tomrahelper.Disconnect();
            }

            // Iniwerte sichern
            mclsAppSettings.SetIniFormValues(this);
        }

        /// <summary>
        /// F1 opens the "Kassa.htm" help page, and marking the event handled stops further help
        /// handling.
        /// </summary>
        private void frmCashBox_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            AppRoutines.DisplayHelp(this, "Kassa.htm");
            hlpevent.Handled = true;
        }

        /// <summary>
        /// Escape is swallowed. Enter calls HandleEnter only when the input box has focus, and it
        /// is marked handled either way. When the input box does not have focus, digit keys from
        /// the main row and the numpad are sent to SetValueToInput. WindowHandler runs for every
        /// key, and any exception is ignored.
        /// </summary>
        private void frmCashBox_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                //Wenn ESCAPE gedrückt wurde
                if (e.KeyCode == Keys.Escape)
                {
                    e.Handled = true;
                }


                //Wenn ENTER gedrückt wurde
                if (e.KeyCode == Keys.Return)
                {
                    if (ptxtInput.Focused)
                    {
                        //Key eingabe auslösen
                        HandleEnter();
                    }

                    e.Handled = true;
                }

                if (ptxtInput.Focused == false)
                {
                    //Eingabefeld soll den Focus haben ausser bei Plus-Minus-, Mal-, Durch-, Komma - Zeichen und auf "Enter"-Taste
                    switch (e.KeyCode)
                    {
                        // The operator keys are left unhandled here so they pass on unchanged.
                        case Keys.Multiply:
                        case Keys.Add:
                        case Keys.Separator:
                        case Keys.Subtract:
                            break;

                        // The decimal key starts a fresh value: the display is cleared and "0," is
                        // entered, so pressing it and then 5 gives "0,5".
                        case Keys.Decimal:
                            ClearDisplay();
                            SetValueToInput("0,");
                            e.Handled = true;
                            break;

                        case Keys.D0:
                        case Keys.NumPad0:
                            SetValueToInput("0");
                            e.Handled = true;
                            break;

                        case Keys.D1:
                        case Keys.NumPad1:
                            SetValueToInput("1");
                            e.Handled = true;
                            break;

                        case Keys.D2:
                        case Keys.NumPad2:
                            SetValueToInput("2");
                            e.Handled = true;
                            break;

                        case Keys.D3:
                        case Keys.NumPad3:
                            SetValueToInput("3");
                            e.Handled = true;
                            break;

                        case Keys.D4:
                        case Keys.NumPad4:
                            SetValueToInput("4");
                            e.Handled = true;
                            break;

                        case Keys.D5:
                        case Keys.NumPad5:
                            SetValueToInput("5");
                            e.Handled = true;
                            break;

                        case Keys.D6:
                        case Keys.NumPad6:
                            SetValueToInput("6");
                            e.Handled = true;
                            break;

                        case Keys.D7:
                        case Keys.NumPad7:
                            SetValueToInput("7");
                            e.Handled = true;
                            break;

                        case Keys.D8:
                        case Keys.NumPad8:
                            SetValueToInput("8");
                            e.Handled = true;
                            break;

                        case Keys.D9:
                        case Keys.NumPad9:
                            SetValueToInput("9");
                            e.Handled = true;
                            break;
                    }
                }

                // Runs last, after the keys above may already have been marked handled.
                AppRoutines.WindowHandler(e, mclsAppSettings);
            }
            catch
            {
            }
        }

        /// <summary>
        /// The buttons are laid out again whenever the form's size changes.
        /// </summary>
        private void frmCashBox_Resize(object sender, EventArgs e)
        {
            ShowButtons();
        }

        #endregion Form

        #region Methods

        /// <summary>
        /// Validator used by the rename prompts. A description that is blank after trimming is
        /// refused and the prompt stays open.
        /// </summary>
        private static void inputBox_Validating(object sender, InputBoxValidatingArgs e)
        {
            if (e.Text.Trim().Length == 0)
            {
                e.Cancel = true;
                e.Message = "Bitte Bezeichnung angeben!";
            }
        }

        #endregion Methods

        #region COntrols

        /// <summary>
        /// Switches the button caption between BRUTTO and NETTO; the caption text itself is the
        /// state that is stored.
        /// </summary>
        private void btnBruttoNetto_Click(object sender, EventArgs e)
        {
            if (btnBruttoNetto.Text == "BRUTTO")
                btnBruttoNetto.Text = "NETTO";
            else
                btnBruttoNetto.Text = "BRUTTO";
        }

        private void btnNumbersZero_Click(object sender, EventArgs e)
        {
            SetValueToInput("0");
        }

        /// <summary>
        /// The comma is the decimal separator for typed values, the same as the "0," entered by the
        /// decimal key.
        /// </summary>
        private void btnNumbersComma_Click(object sender, EventArgs e)
        {
            SetValueToInput(",");
        }

        private void btnNumbersOne_Click(object sender, EventArgs e)
        {
            SetValueToInput("1");
        }

        private void btnNumbersTwo_Click(object sender, EventArgs e)
        {
            SetValueToInput("2");
        }

        private void btnNumbersThree_Click(object sender, EventArgs e)
        {
            SetValueToInput("3");
        }

        private void btnNumbersFour_Click(object sender, EventArgs e)
        {
            SetValueToInput("4");
        }

        private void btnNumbersFive_Click(object sender, EventArgs e)
        {
            SetValueToInput("5");
        }

        private void btnNumbersSix_Click(object sender, EventArgs e)
        {
            SetValueToInput("6");
        }

        private void btnNumbersSeven_Click(object sender, EventArgs e)
        {
            SetValueToInput("7");
        }

        private void btnNumbersEight_Click(object sender, EventArgs e)
        {
            SetValueToInput("8");
        }

        private void btnNumbersNine_Click(object sender, EventArgs e)
        {
            SetValueToInput("9");
        }

        /// <summary>
        /// A minus sign is accepted only while the input is empty, so it can only lead a number.
        /// </summary>
        private void btnNumbersNegate_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(ptxtInput.Text) == true)
                SetValueToInput("-");
        }

        /// <summary>
        /// Sets the input meaning to quantity and raises bExclusiveQuantity. The price and discount
        /// buttons below only change the label.
        /// </summary>
        private void btnQuantity_Click(object sender, EventArgs e)
        {
            lblInput.Text = "Menge";
            bExclusiveQuantity = true;
        }

        private void btnPrice_Click(object sender, EventArgs e)
        {
            lblInput.Text = "Preis";
        }

        /// <summary>
        /// "Rabatt gesamt" marks the next value as a discount on the whole document, and "Rabatt"
        /// marks one for a single line.
        /// </summary>
        private void btnRebat_Click(object sender, EventArgs e)
        {
            lblInput.Text = "Rabatt gesamt";
        }

        private void btnRebatPosition_Click(object sender, EventArgs e)
        {
            lblInput.Text = "Rabatt";
        }

        private void btnArticleForward_MouseDown(object sender, MouseEventArgs e)
        {
            psTimer.String = "Control=" + ((Control)sender).Name + "|StartTime=" + DateTime.Now.ToString("o");
        }

        /// <summary>
        /// A press of 1300 ms or more reloads the current group's articles with direction None. A
        /// shorter press pages with direction Back.
        /// </summary>
        private void btnArticleForward_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(psTimer.String) == false)
                {
                    if (psTimer.GetValue("Control").ToString() == ((Control)sender).Name)
                    {
                        DateTime dtStart = DataHandler.CDate(psTimer.GetValue("StartTime"));

                        if ((DateTime.Now - dtStart).TotalMilliseconds >= 1300)
                            LoadArticles(sIdArticleGroupCurrent, enuButtonDirection.enuDirectionNone);
                        else
                            LoadArticles(sIdArticleGroupCurrent, enuButtonDirection.enuDirectionBack);
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Pages the current group's articles with direction Forward.
        /// </summary>
        private void btnArticleBack_Click(object sender, EventArgs e)
        {
            LoadArticles(sIdArticleGroupCurrent, enuButtonDirection.enuDirectionForward);
        }

        private void btnNumbersEnter_Click(object sender, EventArgs e)
        {
            HandleEnter();
        }

        /// <summary>
        /// Each article button's Tag holds the key passed to LoadArticle, and a button without a
        /// Tag does nothing. The seventeen handlers that follow work the same way.
        /// </summary>
        private void btnArticle1_Click(object sender, EventArgs e)
        {
            if (((DevExpress.XtraEditors.SimpleButton)sender).Tag != null)
                LoadArticle(((DevExpress.XtraEditors.SimpleButton)sender).Tag.ToString());
        }

        private void btnArticle2_Click(object sender, EventArgs e)
        {
            if (((DevExpress.XtraEditors.SimpleButton)sender).Tag != null)
                LoadArticle(((DevExpress.XtraEditors.SimpleButton)sender).Tag.ToString());
        }

        private void btnArticle3_Click(object sender, EventArgs e)
        {
            if (((DevExpress.XtraEditors.SimpleButton)sender).Tag != null)
                LoadArticle(((DevExpress.XtraEditors.SimpleButton)sender).Tag.ToString());
        }

        private void btnArticle4_Click(object sender, EventArgs e)
        {
            if (((DevExpress.XtraEditors.SimpleButton)sender).Tag != null)
                LoadArticle(((DevExpress.XtraEditors.SimpleButton)sender).Tag.ToString());
        }

        private void btnArticle5_Click(object sender, EventArgs e)
        {
            if (((DevExpress.XtraEditors.SimpleButton)sender).Tag != null)
                LoadArticle(((DevExpress.XtraEditors.SimpleButton)sender).Tag.ToString());
        }

        private void btnArticle6_Click(object sender, EventArgs e)
        {
            if (((DevExpress.XtraEditors.SimpleButton)sender).Tag != null)
                LoadArticle(((DevExpress.XtraEditors.SimpleButton)sender).Tag.ToString());
        }

        private void btnArticle7_Click(object sender, EventArgs e)
        {
            if (((DevExpress.XtraEditors.SimpleButton)sender).Tag != null)
                LoadArticle(((DevExpress.XtraEditors.SimpleButton)sender).Tag.ToString());
        }

        private void btnArticle8_Click(object sender, EventArgs e)
        {
            if (((DevExpress.XtraEditors.SimpleButton)sender).Tag != null)
                LoadArticle(((DevExpress.XtraEditors.SimpleButton)sender).Tag.ToString());
        }

        private void btnArticle9_Click(object sender, EventArgs e)
        {
            if (((DevExpress.XtraEditors.SimpleButton)sender).Tag != null)
                LoadArticle(((DevExpress.XtraEditors.SimpleButton)sender).Tag.ToString());
        }

        private void btnArticle10_Click(object sender, EventArgs e)
        {
            if (((DevExpress.XtraEditors.SimpleButton)sender).Tag != null)
                LoadArticle(((DevExpress.XtraEditors.SimpleButton)sender).Tag.ToString());
        }

        private void btnArticle11_Click(object sender, EventArgs e)
        {
            if (((DevExpress.XtraEditors.SimpleButton)sender).Tag != null)
                LoadArticle(((DevExpress.XtraEditors.SimpleButton)sender).Tag.ToString());
        }

        private void btnArticle12_Click(object sender, EventArgs e)
        {
            if (((DevExpress.XtraEditors.SimpleButton)sender).Tag != null)
                LoadArticle(((DevExpress.XtraEditors.SimpleButton)sender).Tag.ToString());
        }

        private void btnArticle13_Click(object sender, EventArgs e)
        {
            if (((DevExpress.XtraEditors.SimpleButton)sender).Tag != null)
                LoadArticle(((DevExpress.XtraEditors.SimpleButton)sender).Tag.ToString());
        }

        private void btnArticle14_Click(object sender, EventArgs e)
        {
            if (((DevExpress.XtraEditors.SimpleButton)sender).Tag != null)
                LoadArticle(((DevExpress.XtraEditors.SimpleButton)sender).Tag.ToString());
        }

        private void btnArticle15_Click(object sender, EventArgs e)
        {
            if (((DevExpress.XtraEditors.SimpleButton)sender).Tag != null)
                LoadArticle(((DevExpress.XtraEditors.SimpleButton)sender).Tag.ToString());
        }

        private void btnArticle16_Click(object sender, EventArgs e)
        {
            if (((DevExpress.XtraEditors.SimpleButton)sender).Tag != null)
                LoadArticle(((DevExpress.XtraEditors.SimpleButton)sender).Tag.ToString());
        }

        private void btnArticle17_Click(object sender, EventArgs e)
        {
            if (((DevExpress.XtraEditors.SimpleButton)sender).Tag != null)
                LoadArticle(((DevExpress.XtraEditors.SimpleButton)sender).Tag.ToString());
        }

        private void btnArticle18_Click(object sender, EventArgs e)
        {
            if (((DevExpress.XtraEditors.SimpleButton)sender).Tag != null)
                LoadArticle(((DevExpress.XtraEditors.SimpleButton)sender).Tag.ToString());
        }

        /// <summary>
        /// The group's Tag is converted with DataHandler.CString and passed to LoadArticles. The
        /// other group buttons work the same way.
        /// </summary>
        private void btnGroup1_Click(object sender, EventArgs e)
        {
            LoadArticles(DataHandler.CString(((DevExpress.XtraEditors.SimpleButton)sender).Tag));
        }

        private void btnGroup2_Click(object sender, EventArgs e)
        {
            LoadArticles(DataHandler.CString(((DevExpress.XtraEditors.SimpleButton)sender).Tag));
        }

        private void btnGroup3_Click(object sender, EventArgs e)
        {
            LoadArticles(DataHandler.CString(((DevExpress.XtraEditors.SimpleButton)sender).Tag));
        }

        private void btnGroup4_Click(object sender, EventArgs e)
        {
            LoadArticles(DataHandler.CString(((DevExpress.XtraEditors.SimpleButton)sender).Tag));
        }

        private void btnGroup5_Click(object sender, EventArgs e)
        {
            LoadArticles(DataHandler.CString(((DevExpress.XtraEditors.SimpleButton)sender).Tag));
        }

        private void btnGroup6_Click(object sender, EventArgs e)
        {
            LoadArticles(DataHandler.CString(((DevExpress.XtraEditors.SimpleButton)sender).Tag));
        }

        private void btnGroup7_Click(object sender, EventArgs e)
        {
            LoadArticles(DataHandler.CString(((DevExpress.XtraEditors.SimpleButton)sender).Tag));
        }

        private void btnGroup8_Click(object sender, EventArgs e)
        {
            LoadArticles(DataHandler.CString(((DevExpress.XtraEditors.SimpleButton)sender).Tag));
        }

        private void btnGroup9_Click(object sender, EventArgs e)
        {
            LoadArticles(DataHandler.CString(((DevExpress.XtraEditors.SimpleButton)sender).Tag));
        }

        private void btnGroup10_Click(object sender, EventArgs e)
        {
            LoadArticles(DataHandler.CString(((DevExpress.XtraEditors.SimpleButton)sender).Tag));
        }


        private void btnGroupForward_MouseDown(object sender, MouseEventArgs e)
        {
            psTimer.String = "Control=" + ((Control)sender).Name + "|StartTime=" + DateTime.Now.ToString("o");
        }

        /// <summary>
        /// A press of 1300 ms or more reloads the group buttons with direction None, and a shorter
        /// press pages them with direction Back. Either way, the articles of the new first group
        /// are then loaded, provided btnGroup1's Tag converts to a non-empty string.
        /// </summary>
        private void btnGroupForward_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (string.IsNullOrEmpty(psTimer.String) == false)
                {
                    if (psTimer.GetValue("Control").ToString() == ((Control)sender).Name)
                    {
                        DateTime dtStart = DataHandler.CDate(psTimer.GetValue("StartTime"));

                        if ((DateTime.Now - dtStart).TotalMilliseconds >= 1300)
                        {
                            LoadArticleGroups(enuButtonDirection.enuDirectionNone);

                            if (string.IsNullOrEmpty(DataHandler.CString(btnGroup1.Tag)) == false)
                                LoadArticles(DataHandler.CString(btnGroup1.Tag));
                        }
                        else
                        {
                            LoadArticleGroups(enuButtonDirection.enuDirectionBack);

                            if (string.IsNullOrEmpty(DataHandler.CString(btnGroup1.Tag)) == false)
                                LoadArticles(DataHandler.CString(btnGroup1.Tag));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Pages the group buttons with direction Forward, then loads the new first group's
        /// articles if btnGroup1 has a non-empty Tag.
        /// </summary>
        private void btnGroupBack_Click(object sender, EventArgs e)
        {
            LoadArticleGroups(enuButtonDirection.enuDirectionForward);

            if (string.IsNullOrEmpty(DataHandler.CString(btnGroup1.Tag)) == false)
                LoadArticles(DataHandler.CString(btnGroup1.Tag));
        }

        #endregion Controls
        #endregion Events
    }


}
