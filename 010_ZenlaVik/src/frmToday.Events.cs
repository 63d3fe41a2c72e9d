/*
 * Event handlers for a dashboard form that shows charts, appointments, open documents, currencies,
 * weather, news feeds and, if that module is installed, open complaint actions. Load fills the
 * chart and feed lists, sets up the grids and runs the first data display inside a wait form. The
 * other handlers pass user actions on to helper methods of the same form, such as DisplayDatas,
 * DisplayChartOrGrid, CalcCurrencies, DisplayAppointment and ShowDocument. Most selection handlers
 * act only while their control has focus, so changes made by code never start a second action. The
 * feed grid's mouse, click and draw handlers share the hoverRowHandle field to underline and open
 * the row under the pointer.
 */
using System;
using System.Data;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraCharts;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using ZallaFen;
using ZallaFen.Controls;
using ZallaFen.Controls.IO;

namespace ZenlaVik
{
   public partial class frmToday : DevExpress.XtraEditors.XtraForm
   {
      #region Dialog-Load/-Unload-Handling ==========================================

      /// <summary>
      /// Startup sequence: build the chart list, set up the complaint tab if present, show the
      /// first data, set up the grids, then fill the feed list, all while a wait form is visible.
      /// </summary>
      private void frmToday_Load(object sender, EventArgs e)
      {
         try
         {
            // The wait form opens first and is closed in the finally block, so it goes away on
            // success, on the early return and on any exception.
            WaitForm.ShowWaitForm(mclsAppSettings.OpticalStyle, "Lade Daten", "bitte warten ...", this.Handle);
            //
            btnCancel1.Image = btnCancel.Image;
            // The cancel buttons on the other tabs take btnCancel's image, so they all look the
            // same without each one holding its own copy in the designer.
            btnCancel3.Image = btnCancel.Image;
            btnCancel5.Image = btnCancel.Image;
            btnCancel6.Image = btnCancel.Image;
            //
            cmbCharts.Properties.Items.Add("Keine");
            // ----------
            bool booPermission = mclsAppSettings.UserHasPermission("SHOW", "Show_TodayScreen_SalesChart");
            // The chart entries are added only if the user has the sales-chart permission. "Keine"
            // is always item 0, so a user without the permission gets a one-entry list.
            if (booPermission ) cmbCharts.Properties.Items.Add("Umsatzvergleich Vorjahr - lfd. Jahr (anhand Artikelbewegungen)");
            if (booPermission ) cmbCharts.Properties.Items.Add("Umsatzvergleich Vorjahr - lfd. Jahr (anhand Aufträge)");
            if (booPermission ) cmbCharts.Properties.Items.Add("Umsatzvergleich Vorjahr - lfd. Jahr (anhand Angebote)");
            if (booPermission ) cmbCharts.Properties.Items.Add("Umsatzvergleich Vorjahr - lfd. Jahr (anhand Rechnungen)");
            if (booPermission ) cmbCharts.Properties.Items.Add("Umsatzvergleich Vorjahr - lfd. Jahr (anhand Gutschriften)");
            if (booPermission ) cmbCharts.Properties.Items.Add("Umsatzvergleich Vorjahr - lfd. Jahr (anhand Barverkäufe)");
            if (booPermission ) cmbCharts.Properties.Items.Add("Umsatzvergleich Vorjahr - lfd. Jahr (anhand Rechnungen, Gutschriften und Barverkäufe)");
            if (booPermission ) cmbCharts.Properties.Items.Add("Umsatzvergleich Vorjahr - lfd. Jahr (anhand Zahlungseingänge)");
            if (booPermission ) cmbCharts.Properties.Items.Add("EK-VK Umsatzvergleich lfd. Jahr (anhand Bestellungen und Aufträge)");
            if (booPermission ) cmbCharts.Properties.Items.Add("EK-VK Umsatzvergleich Vorjahr (anhand Bestellungen und Aufträge)");
            if (booPermission ) cmbCharts.Properties.Items.Add("Hitliste Kunden lfd. Jahr (anhand Rechnungen, Gutschriften und Barverkäufe)");
            if (booPermission ) cmbCharts.Properties.Items.Add("Hitliste Artikel lfd. Jahr (anhand Rechnungen, Gutschriften und Barverkäufe)");
            if (booPermission ) cmbCharts.Properties.Items.Add("Hitliste Warengruppen lfd. Jahr (anhand Rechnungen, Gutschriften und Barverkäufe)");
            if (booPermission ) cmbCharts.Properties.Items.Add("Hitliste Mitarbeiter lfd. Jahr (anhand Rechnungen, Gutschriften und Barverkäufe)");
            if (booPermission ) cmbCharts.Properties.Items.Add("Hitliste Vertreter lfd. Jahr (anhand Rechnungen, Gutschriften und Barverkäufe)");
            if (booPermission ) cmbCharts.Properties.Items.Add("Hitliste Kunden Vorjahr (anhand Rechnungen, Gutschriften und Barverkäufe)");
            if (booPermission ) cmbCharts.Properties.Items.Add("Hitliste Artikel Vorjahr (anhand Rechnungen, Gutschriften und Barverkäufe)");
            if (booPermission ) cmbCharts.Properties.Items.Add("Hitliste Warengruppen Vorjahr (anhand Rechnungen, Gutschriften und Barverkäufe)");
            if (booPermission ) cmbCharts.Properties.Items.Add("Hitliste Mitarbeiter Vorjahr (anhand Rechnungen, Gutschriften und Barverkäufe)");
            if (booPermission ) cmbCharts.Properties.Items.Add("Hitliste Vertreter Vorjahr (anhand Rechnungen, Gutschriften und Barverkäufe)");
            // ----------
            if (!mclsAppSettings.IsComplaintModulInstalled)
            {
               // Without the complaint module the tab is hidden, and its grid is never set up,
               // filled or given a context menu.
               TabPageComplaint.PageVisible = false;
            }
            else
            {
               // The grid is set up before its first fill. radioGroupKind_SelectedIndexChanged
               // later runs the same fill again.
               SetupGridComplaint();
               FillGridOpenActions();

               // Unlike the call for gridMain, this passes true as the fourth flag and has no
               // fifth argument.
               grdOpenActions.ContextMenuStrip = mclsAppSettings.ContextMenue("GridStandard", false, false, true);
               //
               SDGridHelper.SetFont(grdOpenActions, GlobalSettings.WinFormsDefaultFontName);
            }
            // ----------
            cmbCharts.SelectedIndex = 0;
            // SelectedIndex is set before the first display. This also raises
            // cmbCharts_SelectedIndexChanged, but that handler returns at once because the combo
            // has no focus, so DisplayDatas is the only load path.
            DisplayDatas();
            //
            SetupGrid();
            // The remaining grids are set up after the first DisplayDatas call.
            SetupGridMain();
            SetupGridFeeds();
            //
            splitContainerControl1.Visible = false;
            // Both split containers start hidden.
            splitContainerControl2.Visible = false;
            //
            gridViewMain.CustomDrawFooterCell += new FooterCellCustomDrawEventHandler(gridViewMain_CustomDrawFooterCell);
            //
            gridMain.ContextMenuStrip = mclsAppSettings.ContextMenue("GridStandard", false, false, false, false);
            //
            SDGridHelper.SetFont(grdFeeds, GlobalSettings.WinFormsDefaultFontName);
            // The feed, records and main grids get the same default font as the complaint grid.
            SDGridHelper.SetFont(grdRecords, GlobalSettings.WinFormsDefaultFontName);
            SDGridHelper.SetFont(gridMain, GlobalSettings.WinFormsDefaultFontName);
            //
            cmbFeeds.Properties.Items.Clear();
            // The list is cleared before filling, so a second load does not add duplicates. Each
            // entry pairs a feed source with an element name: the first uses "item" and the others
            // use "channel".
            cmbFeeds.Properties.Items.Add(new SDComboBoxItem("http://rss.orf.at/news.xml", "item"));
            cmbFeeds.Properties.Items.Add(new SDComboBoxItem("http://www.tagesschau.de/newsticker.rdf", "channel"));
            cmbFeeds.Properties.Items.Add(new SDComboBoxItem("https://www.nzz.ch/startseite.rss", "channel"));
            cmbFeeds.Properties.Items.Add(new SDComboBoxItem("http://www.stern.de/feed/standard/all/", "channel"));
            cmbFeeds.Properties.Items.Add(new SDComboBoxItem("http://www.spiegel.de/schlagzeilen/tops/index.rss", "channel"));
            cmbFeeds.Properties.Items.Add(new SDComboBoxItem("https://kurier.at/xml/rssd", "channel"));
            cmbFeeds.Properties.Items.Add(new SDComboBoxItem("https://www.zdf.de/rss/zdf/nachrichten", "channel"));
            cmbFeeds.Properties.Items.Add(new SDComboBoxItem("http://rss.sueddeutsche.de/rss/Topthemen", "channel"));
            cmbFeeds.Properties.Items.Add(new SDComboBoxItem("http://rss.cnn.com/rss/edition.rss", "channel"));
            // ----------
            lblNotApprovedAppointments.Visible = mclsAppSettings.IniValues.ApointmentUseApproval;
            // The not-approved appointments combo is shown or hidden together with its label,
            // based on the approval setting.
            this.cmbNotApprovedAppointments.Visible = lblNotApprovedAppointments.Visible;
            // ---
            mclsAppSettings.IndivAfterOpen(this, true);
            // The finally block still runs after this return, so the wait form closes.
            return;
         }
         catch (Exception ex)
         {
            // Any load error is shown to the user, and the finally block then closes the wait
            // form.
            mclsAppSettings.ExHandler.ShowException(ex);
         }
         finally
         {
            ZallaFen.WaitForm.CloseForm();
         }
      }

      private void gridViewMain_CustomDrawFooterCell(object sender, FooterCellCustomDrawEventArgs e)
      {
         // Footer cells keep their font family but are drawn bold at 10 points. A new Font is
         // created on every draw call.
         e.Appearance.Font = new Font(e.Appearance.Font.FontFamily, 10, FontStyle.Bold);
      }
      // ----------------------------

      private void btnCancel1_Click(System.Object sender, System.EventArgs e)
      {
         // Every cancel and close button simply closes the form.
         this.Close();
      }
      // ------------------------------------

      private void btnCancel2_Click(System.Object sender, System.EventArgs e)
      {
         this.Close();
      }

      private void btnPrint2_Click(System.Object sender, System.EventArgs e)
      {
         // Called with no argument, unlike the week print below.
         this.PrintAppointments();
      }

      private void btnPrint3_Click(System.Object sender, System.EventArgs e)
      {
         // Passes the week combo's bound table. A source that is not a DataTable makes the cast
         // throw, and a null source is passed on as null.
         this.PrintAppointments((System.Data.DataTable)cmbAppointmentsThisWeek.DataSource);
      }
      // ---------------------

      private void btnLoadCurrencies_Click(Object sender, System.EventArgs e)
      {
         // Loads the currency data on request.
         this.GetCurrencies();
      }

      private void btnCancel3_Click(Object sender, System.EventArgs e)
      {
         this.Close();
      }

      private void btnCancel6_Click(Object sender, System.EventArgs e)
      {
         this.Close();
      }

      private void ptxtCur1_EditValueChanged(Object sender, EventArgs e)
      {
         // The focus check limits recalculation to user edits, so values that CalcCurrencies
         // writes into the other fields do not start another calculation. The flag is true for the
         // first amount and both currency boxes, and false only for the second amount.
         if (ptxtCur1.Focused) this.CalcCurrencies(true);
      }

      private void ptxtCur2_EditValueChanged(Object sender, EventArgs e)
      {
         // The only currency handler that passes false.
         if (ptxtCur2.Focused) this.CalcCurrencies(false);
      }

      private void cmbCur1_SelectedIndexChanged(Object sender, EventArgs e)
      {
         // Changing the first currency recalculates with the same flag as an edit of the first
         // amount.
         if (cmbCur1.Focused) this.CalcCurrencies(true);
      }

      private void cmbCur2_SelectedIndexChanged(Object sender, EventArgs e)
      {
         // Passes true, the same as cmbCur1.
         if (cmbCur2.Focused) this.CalcCurrencies(true);
      }

      private void ptxtLocation_Enter(Object sender, EventArgs e)
      {
         // These Enter handlers select all of the field's text, so typing replaces the old value.
         ScreenHandler.SelectEntireText(sender as Control);
      }

      private void txtFrom_Enter(Object sender, EventArgs e)
      {
         ScreenHandler.SelectEntireText(sender as Control);
      }

      private void txtTo_Enter(Object sender, EventArgs e)
      {
         ScreenHandler.SelectEntireText(sender as Control);
      }

      private void ptxtCur1_Enter(Object sender, EventArgs e)
      {
         ScreenHandler.SelectEntireText(sender as Control);
      }

      private void ptxtCur2_Enter(Object sender, EventArgs e)
      {
         ScreenHandler.SelectEntireText(sender as Control);
      }
      // ---------

      private void btnLoadNews_Click(Object sender, EventArgs e)
      {
         // Feeds are loaded only when asked for, not during form load.
         ShowNews();
      }

      private void btnCancel5_Click(System.Object sender, System.EventArgs e)
      {
         this.Close();
      }

      /// <summary>
      /// Tracks which Title cell is under the pointer. Example: moving from row 3 to row 5 clears
      /// and repaints row 3, then stores 5 and repaints row 5, so only row 5 is drawn underlined.
      /// </summary>
      private void GridViewFeeds_MouseMove(object sender, MouseEventArgs e)
      {
         try
         {
            // The old handle is saved before hoverRowHandle is reset, so the row that was
            // underlined can still be repainted.
            int lastHoveredRowHandle = this.hoverRowHandle;
            if (lastHoveredRowHandle != GridControl.InvalidRowHandle)
            {
               this.hoverRowHandle = GridControl.InvalidRowHandle;
               GridViewFeeds.InvalidateRowCell(lastHoveredRowHandle, GridViewFeeds.Columns["Title"]);
            }
            //
            GridHitInfo info = GridViewFeeds.CalcHitInfo(e.Location);
            // Only the Title column counts as a hover target. Over any other cell the hover stays
            // cleared.
            if (info.InRowCell && (info.Column == GridViewFeeds.Columns["Title"]))
            {
               this.hoverRowHandle = info.RowHandle;
               GridViewFeeds.InvalidateRowCell(this.hoverRowHandle, GridViewFeeds.Columns["Title"]);
            }
         }
         catch (Exception ex)
         {
            // Errors are passed on with ThrowUp. The cursor reset below runs only if
            // HandleException returns.
            mclsAppSettings.ExHandler.HandleException(ex, ExHandler.enuExHandling.ThrowUp);
            Cursor.Current = Cursors.Default;
         }
      }

      /// <summary>
      /// Opens the link of the hovered row, not the focused one, so a click outside a Title cell
      /// does nothing.
      /// </summary>
      private void GridViewFeeds_Click(object sender, EventArgs e)
      {
         try
         {
            if (this.hoverRowHandle != GridControl.InvalidRowHandle)
            {
               // GetRow can return null for a handle with no data row, so it is checked before the
               // cast.
               object row = GridViewFeeds.GetRow(this.hoverRowHandle);
               //
               if (row != null)
               {
                  // The row is cast to DataRowView, so the feed grid must be bound to a DataTable
                  // or DataView that has a "Link" column.
                  string strLink = DataHandler.CString(((DataRowView)row).Row["Link"]);
                  Uri uriLink;
                  // Only absolute http or https addresses are opened. Relative text, other schemes
                  // and unparsable values are ignored without a message.
                  if (Uri.TryCreate(strLink, UriKind.Absolute, out uriLink) &&
                      (uriLink.Scheme == Uri.UriSchemeHttp || uriLink.Scheme == Uri.UriSchemeHttps))
                  {
                     // AbsoluteUri gives the parsed, normalized form, not the raw cell text.
                     RoutinesWin32.ExecProgram(uriLink.AbsoluteUri, "", false);
                  }
               }
            }
         }
         catch (Exception ex)
         {
            mclsAppSettings.ExHandler.HandleException(ex, ExHandler.enuExHandling.ThrowUp);
            Cursor.Current = Cursors.Default;
         }
      }

      /// <summary>
      /// Clearing the hover when the pointer leaves the grid keeps a row from staying underlined.
      /// </summary>
      private void GridViewFeeds_MouseLeave(object sender, EventArgs e)
      {
         int lastHoveredRowHandle = this.hoverRowHandle;
         this.hoverRowHandle = GridControl.InvalidRowHandle;
         if (lastHoveredRowHandle != GridControl.InvalidRowHandle)
         {
            GridViewFeeds.InvalidateRowCell(lastHoveredRowHandle, GridViewFeeds.Columns["Title"]);
         }
      }

      /// <summary>
      /// Draws Title cells by hand: underlined when hovered, and colored by state.
      /// </summary>
      private void GridViewFeeds_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
      {
         if (e.Column == GridViewFeeds.Columns["Title"])
         {
            bool isHoveredRow = (this.hoverRowHandle == e.RowHandle);
            FontStyle hoveredFontStyle = isHoveredRow ? FontStyle.Underline : FontStyle.Regular;
            TextFormatFlags hoveredTextFormatFlags = TextFormatFlags.VerticalCenter | TextFormatFlags.WordEllipsis;
            // A selected row is drawn white, whatever the hover state. Otherwise a hovered row is
            // BlueViolet and any other row is Navy.
            Color textColor = GridViewFeeds.IsRowSelected(e.RowHandle) ? Color.White : isHoveredRow ? Color.BlueViolet : Color.Navy;
            // The temporary font is disposed after each cell is drawn.
            using (Font fontc = new Font(grdFeeds.Font, hoveredFontStyle))
            {
               TextRenderer.DrawText(e.Graphics, DataHandler.CString(e.CellValue), fontc, e.Bounds, textColor, hoveredTextFormatFlags);
            }
            // Marking the event handled stops the grid's default text from being drawn over this
            // text.
            e.Handled = true;
         }
      }
      // -------------------

      private void frmToday_KeyDown(object sender, KeyEventArgs e)
      {
         // Return in the location field starts the weather lookup. Ctrl+F opens the filter search
         // of the grid on the active tab, and the currencies tab searches grdRecords.
         try
         {
            // suchen:
            if (e.KeyCode == Keys.Return && ptxtLocation.Focused)
            {
               // The key is marked handled before the empty check, so Return is taken by the form
               // even when only a message is shown.
               e.Handled = true;
               //
               if (!string.IsNullOrEmpty(ptxtLocation.Text))
               {
                  LoadWeatherDatas();
               }
               else
               {
                  mclsAppSettings.DisplayMessage("Bitte zuerst Daten eingeben !");
               }
            }
            else if (e.Control == true) // Ctrl+...
            {
               // Ctrl with any other key, or Ctrl+F on any other tab, is left unhandled.
               if (e.KeyCode == Keys.F) // Ctrl+F ... suchen/filtern
               {
                  if (xtraTabControl1.SelectedTabPage == TabPageNews)
                  {
                     SDGridHelper.FilterSearch(grdFeeds);
                     e.Handled = true;
                  }
                  //
                  if (xtraTabControl1.SelectedTabPage == TabPageComplaint)
                  {
                     SDGridHelper.FilterSearch(grdOpenActions);
                     e.Handled = true;
                  }
                  //
                  if (xtraTabControl1.SelectedTabPage == TabPageCurrencies)
                  {
                     SDGridHelper.FilterSearch(grdRecords);
                     e.Handled = true;
                  }
               }
            }
         }
         catch { }
      }

      private void xtraTabControl1_SelectedPageChanged(Object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
      {
         try
         {
            // The page is matched by its Name string. On the weather tab the location field gets
            // focus, ready for input.
            if (e.Page.Name == "TabPageWeather")
            {
               ptxtLocation.Focus();
            }
         }
         catch { }
      }
      // --------
      private void radioGroupKind_SelectedIndexChanged(object sender, EventArgs e)
      {
         // Changing the kind filter reloads the open-actions grid.
         FillGridOpenActions();
      }



      private void frmToday_HelpRequested(object sender, HelpEventArgs hlpevent)
      {
         // Shows the form's help topic and marks the request handled, so it is not passed to the
         // parent.
         AppRoutines.DisplayHelp(this, "HeuteFenster.htm");
         hlpevent.Handled = true;
      }
      #endregion

      // -------------------------------

      private void cmbAppointmentsToday_SelectedValueChanged(object sender, EventArgs e)
      {
         try
         {
            // Acts only on user selection. Refilling the combo from code does not open an
            // appointment.
            if (!cmbAppointmentsToday.Focused) return;

            string argstrAppointmentNumber = cmbAppointmentsToday.SelectedValue.ToString();
            // An empty value, such as a placeholder entry, is ignored.
            if (string.IsNullOrEmpty(argstrAppointmentNumber)) return;
            //
            this.DisplayAppointment(argstrAppointmentNumber);
         }
         catch (Exception ex)
         {
            mclsAppSettings.ExHandler.ShowException(ex);
         }
      }

      private void cmbInvoices_SelectedValueChanged(object sender, EventArgs e)
      {
         try
         {
            // The same focus and empty-value guards as the appointment combos, before the voucher
            // is shown.
            if (!cmbInvoices.Focused) return;
            //
            string argstrVoucherID = cmbInvoices.SelectedValue.ToString();
            if (string.IsNullOrEmpty(argstrVoucherID)) return;
            //
            this.DisplayOpenVouchers(argstrVoucherID);
         }
         catch (Exception ex)
         {
            mclsAppSettings.ExHandler.ShowException(ex);
         }
      }

      private void cmbAppointmentsThisWeek_SelectedValueChanged(object sender, EventArgs e)
      {
         try
         {
            // Same pattern as the today combo, but for this week's appointments.
            if (!cmbAppointmentsThisWeek.Focused) return;
            //
            string argstrAppointmentNumber = cmbAppointmentsThisWeek.SelectedValue.ToString();
            if (string.IsNullOrEmpty(argstrAppointmentNumber)) return;
            //
            this.DisplayAppointment(argstrAppointmentNumber);
         }
         catch (Exception ex)
         {
            mclsAppSettings.ExHandler.ShowException(ex);
         }
      }

      private void cmbActivitiesToday_SelectedValueChanged(object sender, EventArgs e)
      {
         try
         {
            // Opens the chosen activity under the same guards.
            if (!cmbActivitiesToday.Focused) return;
            //
            string argstrActivityID = cmbActivitiesToday.SelectedValue.ToString();
            if (string.IsNullOrEmpty(argstrActivityID)) return;
            //
            this.DisplayActivity(argstrActivityID);
         }
         catch (Exception ex)
         {
            mclsAppSettings.ExHandler.ShowException(ex);
         }
      }

      private void cmbNotApprovedAppointments_SelectedValueChanged(object sender, EventArgs e)
      {
         try
         {
            // This combo is visible only when appointment approval is turned on.
            if (!cmbNotApprovedAppointments.Focused) return;
            //
            string argstrAppointmentNumber = cmbNotApprovedAppointments.SelectedValue.ToString();
            if (string.IsNullOrEmpty(argstrAppointmentNumber)) return;
            //
            this.DisplayAppointment(argstrAppointmentNumber);
         }
         catch (Exception ex)
         {
            mclsAppSettings.ExHandler.ShowException(ex);
         }
      }

      private void cmbOrders_SelectedValueChanged(object sender, EventArgs e)
      {
         try
         {
            // The four order combos share this pattern. The value is split on '-', so "12-345"
            // becomes ["12", "345"], and the parts go to ShowDocument as they are.
            SDComboBox cmbCOx = sender as SDComboBox;
            //
            if (!cmbCOx.Focused) return;
            //
            if (cmbCOx.SelectedValue.ToString() == "") return;
            //
            string[] arstrIDs = cmbCOx.SelectedValue.ToString().Split('-');
            //
            ShowDocument(arstrIDs);
         }
         catch (Exception ex)
         {
            mclsAppSettings.ExHandler.ShowException(ex);
         }
      }

      private void cmbServiceOrders_SelectedValueChanged(object sender, EventArgs e)
      {
         try
         {
            // Same pattern as cmbOrders_SelectedValueChanged.
            SDComboBox cmbCOx = sender as SDComboBox;
            //
            if (!cmbCOx.Focused) return;
            //
            if (cmbCOx.SelectedValue.ToString() == "") return;
            //
            string[] arstrIDs = cmbCOx.SelectedValue.ToString().Split('-');
            //
            ShowDocument(arstrIDs);
         }
         catch (Exception ex)
         {
            mclsAppSettings.ExHandler.ShowException(ex);
         }
      }

      private void cmbManufacturingOrders_SelectedValueChanged(object sender, EventArgs e)
      {
         try
         {
            // Same pattern as cmbOrders_SelectedValueChanged.
            SDComboBox cmbCOx = sender as SDComboBox;
            //
            if (!cmbCOx.Focused) return;
            //
            if (cmbCOx.SelectedValue.ToString() == "") return;
            //
            string[] arstrIDs = cmbCOx.SelectedValue.ToString().Split('-');
            //
            ShowDocument(arstrIDs);
         }
         catch (Exception ex)
         {
            mclsAppSettings.ExHandler.ShowException(ex);
         }
      }

      private void cmbSupplierOrders_SelectedValueChanged(object sender, EventArgs e)
      {
         try
         {
            // Same pattern as cmbOrders_SelectedValueChanged.
            SDComboBox cmbCOx = sender as SDComboBox;
            //
            if (!cmbCOx.Focused) return;
            //
            if (cmbCOx.SelectedValue.ToString() == "") return;
            //
            string[] arstrIDs = cmbCOx.SelectedValue.ToString().Split('-');
            //
            ShowDocument(arstrIDs);
         }
         catch (Exception ex)
         {
            mclsAppSettings.ExHandler.ShowException(ex);
         }
      }

      private void cmbCharts_SelectedIndexChanged(System.Object sender, System.EventArgs e)
      {
         // Setting the index from code during load is ignored here. Only a user choice redraws the
         // chart or grid.
         if (!cmbCharts.Focused) return;
         //
         this.DisplayChartOrGrid();
      }

      private void btnRefresh_Click(System.Object sender, System.EventArgs e)
      {
         // Refresh runs the same display path as form load.
         this.DisplayDatas();
      }

      private void btnClose_Click(System.Object sender, System.EventArgs e)
      {
         this.Close();
      }

      private void btnPrint_Click(System.Object sender, System.EventArgs e)
      {
         // Prints the records, passing true.
         this.PrintRecords(true);
      }

      private void btnGoogleWeather_Click(System.Object sender, System.EventArgs e)
      {
         // Uses the same empty-field check and message as pressing Return in the location field.
         if (!string.IsNullOrEmpty(this.ptxtLocation.Text))
         {
            this.LoadWeatherDatas();
         }
         else
         {
            mclsAppSettings.DisplayMessage("Bitte zuerst Daten eingeben !");
         }
      }
      // ---------

      private void grdOpenActions_DoubleClick(System.Object sender, System.EventArgs e)
      {
         // -1 means no row is selected, and in that case nothing opens.
         int intRowHandle = -1;

         try
         {
            int[] argintSelectedRows = GridViewOpenActions.GetSelectedRows();
            if (argintSelectedRows.Length > 0)
            {
               // The selection only tells whether any row is selected. The ID below is read from
               // the focused row.
               intRowHandle = argintSelectedRows[0];
            }
            if (intRowHandle != -1)
            {
               // aktuellen Datensatz lesen:
               string argstrID = GridViewOpenActions.GetFocusedRowCellValue("IdComplaint").ToString();

               //... Formular öffnen und Datensatz anzeigen:
               frmComplaint frm = new frmComplaint(mclsAppSettings);
               // The record is loaded before the dialog opens. ShowDialog then blocks until the
               // complaint form is closed.
               frm.ReadAndDisplayRecord(argstrID, ExHandler.enuExHandling.Write);
               frm.ShowDialog();
            }
         }
         catch (Exception ex)
         {
            // Errors from reading or opening the complaint are shown to the user.
            mclsAppSettings.ExHandler.ShowException(ex);
         }
      }
   }
}
