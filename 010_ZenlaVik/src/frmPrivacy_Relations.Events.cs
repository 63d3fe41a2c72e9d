/*
 * Wires the privacy relation form's user input to its record operations, most of which live
 * elsewhere in the class. The Load handler fills the lookup lists and sets up the grids and
 * context menus. It starts in view mode and then opens a given record or a new one. Buttons, grid
 * double-clicks and the KeyDown shortcut handler all lead to the same methods (RecordAdd,
 * RecordEdit, RecordUpdate, RecordDelete and the per-tab child operations). The form's EditMode
 * decides whether a shortcut acts on the main record (emNone) or on the child list of the selected
 * tab page (emUpdate). The attachment grid's context menu and row colouring read the lock state of
 * attached files through the DMS helpers.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.BandedGrid;
using ZallaFen;
using ZallaFen.Controls.IO;
using FENTEVO;

namespace ZenlaVik
{
  public partial class frmPrivacy_Relations : DevExpress.XtraEditors.XtraForm
  {
    #region Eventhandling
    #region Form
    /// <summary>
    /// Setup runs in a fixed order: the form binding and list controls are prepared before any
    /// record is read. SwitchEditMode(false) puts the form in view mode before a record is loaded
    /// or a new one is started.
    /// </summary>
    private void frmPrivacy_Relations_Load(object sender, EventArgs e)
    {
      try
      {
        SDFormatter = new SDCustomFormatter();
        // SetupForm gets this form before any combo is filled or any record is read.
        mclsPrivacyRelation.SetupForm(this);

        // The combos are filled first and translated afterwards, so translation applies to the
        // loaded entries.
        mclsAppSettings.Constants.FillListControl(mclsAppSettings.Constants.TypePrivacyContract, pcbiTypeOfContact);
        mclsAppSettings.Employees.FillListControl(pcmbIdEmployee, "Employee");
        mclsAppSettings.Employees.FillListControl(pcmbIdEmployee2, "Employee");

        mclsAppSettings.TranslateSDCombiBox(pcbiTypeOfContact);
        mclsAppSettings.TranslateSDCombiBox(pcmbIdEmployee);
        mclsAppSettings.TranslateSDCombiBox(pcmbIdEmployee2);

        // Each multi-line text field gets the application's extended popup menu in place of the
        // default editor menu.
        ptxtReasonText.Properties.BeforeShowMenu += mclsAppSettings.ExtendDefaultDevExpressPopup;
        ptxtContactDescription.Properties.BeforeShowMenu += mclsAppSettings.ExtendDefaultDevExpressPopup;
        ptxtContactDescription2.Properties.BeforeShowMenu += mclsAppSettings.ExtendDefaultDevExpressPopup;
        ptxtDeleteNotice.Properties.BeforeShowMenu += mclsAppSettings.ExtendDefaultDevExpressPopup;
        ptxtNotice.Properties.BeforeShowMenu += mclsAppSettings.ExtendDefaultDevExpressPopup;
        ptxtInvolvedPersonsDescription.Properties.BeforeShowMenu += mclsAppSettings.ExtendDefaultDevExpressPopup;

        SetupGrid();
        SetupGridDataTypes();
        SetupGridMovements();
        SetupGridAdresses();

        // A single bold font instance is shared by both check boxes.
        Font Ft = new Font(pchkHasSensibleDatas.Font, FontStyle.Bold);
        pchkHasSensibleDatas.Font = Ft;
        pchkIsTransmittedOutsideEU.Font = Ft;

        // The attachment menu is built once here and kept in cmnAttachments.
        // GridViewExternal_ShowGridMenu reuses it, unlike the other grids, which build a fresh
        // menu each time.
        cmnAttachments = mclsAppSettings.ContextMenue("GridStandard", false, false, true);
        CorrectContextMenue();

        SwitchEditMode(false);

        // A preset record id takes precedence: when mbDefaultIdPrivacy is non-empty,
        // mbAddNewRecord is ignored.
        if (mbDefaultIdPrivacy != "")
        {
          ReadAndDisplayRecord(mbDefaultIdPrivacy, ZallaFen.ExHandler.enuExHandling.RaiseException);
        }
        else if (mbAddNewRecord)
        {
          this.RecordAdd();
        }

        // Runs after the record is displayed, so any per-installation hook sees the loaded state.
        this.mclsAppSettings.IndivAfterOpen(this, true);
      }
      catch (Exception ex)
      {
        this.mclsAppSettings.ExHandler.ShowException(ex);
      }
    }
    #endregion

    #region Strip
    private void mnu_ShowAttachment_Details_Click(object sender, System.EventArgs e)
    {
      this.DisplayExternalFileDetails();
    }

    /// <summary>
    /// Releases the lock on the focused attachment. The grid is then reloaded for the current
    /// relation so its lock colouring and state column update.
    /// </summary>
    private void mnu_FreeAttachment_Click(object sender, System.EventArgs e)
    {
      // CurrentRowExternal of -1 means no attachment row is focused, and nothing happens.
      if (CurrentRowExternal != -1)
      {
        string sID = GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString();

        // The attachment is re-read from storage by its IdAuto, so the release works on current
        // data rather than on the grid row.
        mclsFileAttachments.Read(sID, ZallaFen.ExHandler.enuExHandling.RaiseException);
        DMSFunctions.FreeExternalFile(AppRoutines.GetDMSSettings(mclsAppSettings),mclsFileAttachments, mclsAppSettings.IsDMSModulInstalled);

        this.FillGrid(mclsPrivacyRelation.IdAuto.ToString());
      }
    }

    /// <summary>
    /// Hides the release entry by default and shows it only when the focused attachment currently
    /// has a non-empty LockID. The attachment is re-read on every opening of the menu.
    /// </summary>
    private void strip_Opening(object sender, CancelEventArgs e)
    {
      try
      {
        ContextMenuStrip ContMenuStrip = (ContextMenuStrip)sender;
        
        // Menus without this entry are left untouched.
        if(ContMenuStrip.Items.ContainsKey("mnu_FreeAttachment"))
        {
          ContMenuStrip.Items["mnu_FreeAttachment"].Visible = false;
          if (CurrentRowExternal != -1)
          {
            string sID = GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString();

            mclsFileAttachments.Read(sID, ZallaFen.ExHandler.enuExHandling.RaiseException);
            if (!string.IsNullOrEmpty(ZallaFen.DataHandler.CString(mclsFileAttachments.LockID)))
            {
              ContMenuStrip.Items["mnu_FreeAttachment"].Visible = true;
            }
          }
        }


      }
      catch (Exception ex)
      {
        this.mclsAppSettings.ExHandler.ShowException(ex);
      }
    }

    #endregion

    #region Grid
    /// <summary>
    /// Colours locked and in-edit attachments, but only on the row that is selected or focused.
    /// Every other row keeps its normal appearance.
    /// </summary>
    private void GridViewExternal_RowCellStyle(object sender, RowCellStyleEventArgs e)
    {
      AdvBandedGridView gridView = sender as AdvBandedGridView;
      // Rows with no backing DataRow get no style change.
      if (gridView.GetDataRow(e.RowHandle) != null)
      { 
        DataRow OurRow = gridView.GetDataRow(e.RowHandle);

        // The IdState column is optional; without it no row is coloured.
        if (OurRow.Table.Columns.Contains("IdState"))
        { 
          switch(ZallaFen.DataHandler.CInt(OurRow["IdState"]))
          {
            case (int)DMSFunctions.LockState.Edit:
              // Edit state: an unselected, unfocused row returns early, so only the active row
              // gets the edit colour.
              if ((gridView.IsRowSelected(e.RowHandle) == false) && (gridView.FocusedRowHandle != e.RowHandle))
              {
                return;
              }

              e.Appearance.BackColor = DMSFunctions.DMSEditColor;
              break;
            // Locked state uses the same row test, written the other way round, with the locked
            // colour.
            case (int)DMSFunctions.LockState.Locked:
              if ((gridView.IsRowSelected(e.RowHandle)) || (gridView.FocusedRowHandle == e.RowHandle))
              {
                e.Appearance.BackColor = DMSFunctions.DMSLockedColor;
              }

              break;
          }
        }
      }
    }
    #endregion

    #region Steuerung
    /// <summary>
    /// Closing goes ahead only when CancelEdit returns true. A false result keeps the form open, so
    /// the user stays in the record that could not be left.
    /// </summary>
    private void frmPrivacy_Relations_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
      if (this.CancelEdit() == true)
      {
        e.Cancel = false;
      }
      else
      {
        e.Cancel = true;
      }
    }

    /// <summary>
    /// Opens the form's help page and marks the request handled, so the default help processing
    /// does not also run.
    /// </summary>
    private void frmPrivacy_Relations_HelpRequested(object sender, HelpEventArgs hlpevent)
    {
      AppRoutines.DisplayHelp(this, "verfahrensverzeichnis.htm");
      hlpevent.Handled = true;
    }

    /// <summary>
    /// Central keyboard dispatcher. Each key block below sets e.Handled, and any key still
    /// unhandled at the end goes to the application-wide WindowHandler. In emNone the shortcuts act
    /// on the main record. In emUpdate they act on the child list of the selected tab page.
    /// </summary>
    private void frmPrivacy_Relations_KeyDown(object sender, KeyEventArgs e)
    {
      try
      {
        if (this.ActiveControl != null)
        {
          // TextBoxMaskBox is the inner text box of an editor, so the parent's type name
          // identifies the editor the user is typing in.
          if (this.ActiveControl.GetType().Name == "TextBoxMaskBox")
          {
            string sControlName = ActiveControl.Parent.GetType().Name;

            if (sControlName == "SDCalcEdit")
            {
              SDCalcEdit thisCalc = ActiveControl.Parent as SDCalcEdit;
              // While the calculator popup is open, Tab, Return and Escape go to the calculator.
              // Returning right after keeps them from also closing, saving or editing the form.
              if (thisCalc.IsPopupOpen == true)
              {
                switch (e.KeyCode)
                {
                  case Keys.Tab:
                  case Keys.Return:
                  case Keys.Escape:
                    e.Handled = true;
                    thisCalc.SendKey(e);
                    break;
                }
              }

              if (e.Handled == true)
              {
                return;
              }
            }

            // In a multi-line text box Delete must remove text. The early return keeps it from
            // reaching the record-delete block further down.
            if (sControlName == "SDMultiLineTextBox")
            {
              if (e.KeyCode == Keys.Delete)
              {
                e.Handled = false;
                return;
              }
            }
          }
        }

        // Abbrechen des Fensters
        if (e.KeyCode == Keys.Escape)
        {
          e.Handled = true;

          // When the record is in an updatable state Escape only cancels the edit. Otherwise it
          // closes the window.
          if (mclsPrivacyRelation.IsUpdateable == true)
          {
            this.CancelEdit();
          }
          else
          {
            this.Close();
          }
        }

        // Speichern des Fensters
        if (e.KeyCode == Keys.Return)
        {
          // Return in these free-text fields inserts a line break and triggers nothing at form
          // level.
          if (ptxtDeleteNotice.Focused == true || ptxtReasonText.Focused == true
              || ptxtInvolvedPersonsDescription.Focused == true || ptxtNotice.Focused==true)
          {
            return;
          }
          e.Handled = true;

          // In the address id field Return starts the address search instead of saving.
          if (ptxtIdAdress.Focused == true)
          {
            // Adressen-Suche
            this.btnSearchAdress.PerformClick();
            return;
          }
          else
          {
            if (mclsPrivacyRelation.IsUpdateable == true)
            {
              this.RecordUpdate();
            }
          }
        }

        // Datensatz wird gespeichert
        if ((e.KeyCode == Keys.S & e.Control == true) || e.KeyCode == Keys.Next)
        {
          this.RecordUpdate();
          e.Handled = true;
        }

        #region suchen
        if (e.KeyCode == Keys.F & e.Control == true)
        {
          e.Handled = true;
          this.RecordSearch();
        }
        #endregion suchen

        #region Navigation
        // Arrow keys step through the records only in emNone. While editing they stay with the
        // focused control.
        if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Up)
        {
          if (mclsPrivacyRelation.EditMode == TableHandler.enuEditModes.emNone)
          {
            e.Handled = true;
            // The form is refreshed only when the move succeeds. ExitFunction lets a failed move
            // return false instead of throwing.
            if (mclsPrivacyRelation.MovePrevious(sRelationID, ZallaFen.ExHandler.enuExHandling.ExitFunction) == true)
            {
              this.RecordDisplay();
            }
          }
        }
        if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Down)
        {
          if (mclsPrivacyRelation.EditMode == TableHandler.enuEditModes.emNone)
          {
            e.Handled = true;
            if (mclsPrivacyRelation.MoveNext(sRelationID, ZallaFen.ExHandler.enuExHandling.ExitFunction) == true)
            {
              this.RecordDisplay();
            }
          }
        }

        #endregion Navigation

        #region Records nach Dateiverb
        // Ctrl+N or Ctrl+A adds a main record in emNone. In emUpdate it adds an entry to the list
        // of the selected tab page.
        if ((e.Control == true && e.KeyCode == Keys.N) || (e.Control == true && e.KeyCode == Keys.A))
        {
          e.Handled = true;
          if (mclsPrivacyRelation.EditMode == TableHandler.enuEditModes.emNone)
          {
            this.RecordAdd();
          }
          else if (mclsPrivacyRelation.EditMode == TableHandler.enuEditModes.emUpdate)
          {
            if (xtraTabControl1.SelectedTabPage == TabPageDataTypes)
            {
              this.AddDataType();
            }
            if (xtraTabControl1.SelectedTabPage == TabPageExternalDatas)
            {
              this.LinkExternalFiles();
            }
            if (xtraTabControl1.SelectedTabPage == TabPageMovements)
            {
              this.AddMovement();
            }
            if (xtraTabControl1.SelectedTabPage == TabPageAdresses)
            {
              this.AddAdress();
            }
          }
        }
        #endregion Records nach Dateiverb

        #region Records editieren
        // Return also matches this block. After the save block above has run, this one acts on
        // whatever edit mode RecordUpdate left behind.
        if ((e.Control == true && e.KeyCode == Keys.E) || e.KeyCode == Keys.Return)//wegen ENTER
        {
          e.Handled = true;
          if (mclsPrivacyRelation.EditMode == TableHandler.enuEditModes.emNone)
          {
            this.RecordEdit();
          }
          else if (mclsPrivacyRelation.EditMode == TableHandler.enuEditModes.emUpdate)
          {
            if (xtraTabControl1.SelectedTabPage == TabPageDataTypes)
            {
              this.EditDataType();
            }
            if (xtraTabControl1.SelectedTabPage == TabPageExternalDatas)
            {
              this.DisplayExternalFile(false);
            }
            if (xtraTabControl1.SelectedTabPage == TabPageMovements)
            {
              this.EditMovement();
            }
            if (xtraTabControl1.SelectedTabPage == TabPageAdresses)
            {
              this.EditAdress();
            }
          }
        }
        #endregion Records editieren

        #region Records löschen
        // Ctrl+D, Delete and Ctrl+L all delete: the main record in emNone, or the focused child
        // entry of the selected tab in emUpdate.
        if ((e.Control == true && e.KeyCode == Keys.D) || e.KeyCode == Keys.Delete || (e.KeyCode == Keys.L & e.Control == true))
        {
          e.Handled = true;
          if (mclsPrivacyRelation.EditMode == TableHandler.enuEditModes.emNone)
          {
            this.RecordDelete();
          }
          else if (mclsPrivacyRelation.EditMode == TableHandler.enuEditModes.emUpdate)
          {
            if (xtraTabControl1.SelectedTabPage == TabPageDataTypes)
            {
              this.DeleteDataType();
            }
            if (xtraTabControl1.SelectedTabPage == TabPageExternalDatas)
            {
              this.DeleteExternalFile();
            }
            if (xtraTabControl1.SelectedTabPage == TabPageMovements)
            {
              this.DeleteMovement();
            }
            if (xtraTabControl1.SelectedTabPage == TabPageAdresses)
            {
              this.DeleteAdress();
            }
          }
        }
        #endregion Records löschen

        #region copy

        // Ctrl+C or Ctrl+K copies the main record in emNone. In emUpdate only the data types tab
        // has a copy action; on other tabs the key is consumed and nothing happens.
        if ((e.KeyCode == Keys.C & e.Control == true)
          || (e.KeyCode == Keys.K & e.Control == true))
        {
          e.Handled = true;

          if (mclsPrivacyRelation.EditMode == TableHandler.enuEditModes.emNone)
          {
            this.RecordCopy();
          }
          else if (mclsPrivacyRelation.EditMode == TableHandler.enuEditModes.emUpdate)
          {
            if (xtraTabControl1.SelectedTabPage == TabPageDataTypes)
            {
              this.CopyDataType();
            }
          }
        }

        #endregion copy

        // Only keys no block above consumed are passed on for global window shortcuts.
        if (e.Handled == false)
        {
          AppRoutines.WindowHandler(e, mclsAppSettings);
        }
      }
      catch
      {
      }
    }
    #endregion 

    #region Buttons

    private void btnNext_Click(object sender, EventArgs e)
    {
      // ExitFunction makes a move past the first or last record return false, so the display stays
      // as it is.
      if (mclsPrivacyRelation.MoveNext(sRelationID, ZallaFen.ExHandler.enuExHandling.ExitFunction) == true)
      {
        this.RecordDisplay();
      }
    }

    private void btnPrevious_Click(object sender, EventArgs e)
    {
      if (mclsPrivacyRelation.MovePrevious(sRelationID, ZallaFen.ExHandler.enuExHandling.ExitFunction) == true)
      {
        this.RecordDisplay();
      }
    }

    private void btnDelete_Click(object sender, EventArgs e)
    {
      this.RecordDelete();
    }

    private void btnEdit_Click(object sender, EventArgs e)
    {
      this.RecordEdit();
    }

    private void btnNew_Click(object sender, EventArgs e)
    {
      this.RecordAdd();
    }

    /// <summary>
    /// Same rule as Escape: cancel while updatable, otherwise close the form.
    /// </summary>
    private void btnCancel_Click(object sender, EventArgs e)
    {
      if (mclsPrivacyRelation.IsUpdateable == true)
      {
        this.CancelEdit();
      }
      else
      {
        this.Close();
      }
    }

    private void btnCheck_Click(object sender, EventArgs e)
    {
      this.RecordUpdate();
    }

    private void btnCopy_Click(object sender, EventArgs e)
    {
      this.RecordCopy();
    }

    /// <summary>
    /// A right click copies the record to another company; a left click is handled by
    /// btnCopy_Click. Nothing happens when no record is loaded (IsNothing).
    /// </summary>
    private void btnCopy_MouseUp(object sender, MouseEventArgs e)
    {
      try
      {
        if (mclsPrivacyRelation.IsNothing == true)
        {
          return;
        }

        if (e.Button == MouseButtons.Right)
        {
          this.RecordCopyToCompany();
        }

      }
      catch (Exception ex)
      {
        mclsAppSettings.ExHandler.ShowException(ex);
      }
    }

    private void btnShowAdress_Click(object sender, EventArgs e)
    {
      this.ShowAdress(ptxtIdAdress.Text);
    }

    private void btnSearchAdress_Click(object sender, EventArgs e)
    {
      try
      {
        // The search dialog starts with the current field text as its search value.
        frmAdressSearching newForm = new frmAdressSearching(this.mclsAppSettings, true);
        newForm.msSearchValue = ptxtIdAdress.Text;
        newForm.ShowDialog();
        // SelectedID is read before the dialog is disposed. An empty result means no selection,
        // and the address field stays unchanged.
        string sAdress = newForm.SelectedID;
        newForm.Dispose();

        if (!string.IsNullOrEmpty(sAdress))
        {
          ptxtIdAdress.Text = sAdress;
          // The new id is written to the text field first, because AdressReadAndDisplay is called
          // without an id argument.
          this.AdressReadAndDisplay(ZallaFen.ExHandler.enuExHandling.RaiseException);
        }
      }
      catch (Exception ex)
      {
        this.mclsAppSettings.ExHandler.ShowException(ex);
      }
    }

    private void btnPrint_Click(object sender, System.EventArgs e)
    {
      this.Print(true);
    }

    private void btnNew1_Click(object sender, System.EventArgs e)
    {
      this.LinkExternalFiles();
    }

    private void btnScanner_Click(object sender, System.EventArgs e)
    {
      this.LinkFromScanner();
    }

    /// <summary>
    /// The attachment button passes true to DisplayExternalFile, while the grid double-click and
    /// the Return key pass false.
    /// </summary>
    private void btnEdit1_Click(object sender, System.EventArgs e)
    {
      this.DisplayExternalFile(true);
    }

    private void btnDelete1_Click(object sender, System.EventArgs e)
    {
      this.DeleteExternalFile();
    }

    private void btnNew4_Click(object sender, EventArgs e)
    {
      this.AddAdress();
    }

    private void btnEdit4_Click(object sender, EventArgs e)
    {
      this.EditAdress();
    }

    private void btnDelete4_Click(object sender, EventArgs e)
    {
      this.DeleteAdress();
    }

    private void grdExternalDocuments_DoubleClick(object sender, EventArgs e)
    {
      this.DisplayExternalFile(false);
    }

    private void grdAdresses_DoubleClick(object sender, EventArgs e)
    {
      this.EditAdress();
    }

    private void grdMovements_DoubleClick(object sender, EventArgs e)
    {
      this.EditMovement();
    }

    private void btnSearch_Click(object sender, EventArgs e)
    {
      this.RecordSearch();
    }

    private void btnNew2_Click(object sender, EventArgs e)
    {
      this.AddDataType();
    }

    private void btnEdit2_Click(object sender, EventArgs e)
    {
      this.EditDataType();
    }

    private void grdDataTypes_DoubleClick(object sender, EventArgs e)
    {
      this.EditDataType();
    }

    private void btnCopy2_Click(object sender, EventArgs e)
    {
      this.CopyDataType();
    }

    private void btnDelete2_Click(object sender, EventArgs e)
    {
      this.DeleteDataType();
    }

    private void btnNew3_Click(object sender, EventArgs e)
    {
      this.AddMovement();
    }

    private void btnEdit3_Click(object sender, EventArgs e)
    {
      this.EditMovement();
    }

    private void btnDelete3_Click(object sender, EventArgs e)
    {
      this.DeleteMovement();
    }

    #endregion Buttons

    /// <summary>
    /// Shows the stored attachment menu only for row and user-area menus, so column and group menus
    /// keep their default behaviour.
    /// </summary>
    private void GridViewExternal_ShowGridMenu(object sender, DevExpress.XtraGrid.Views.Grid.GridMenuEventArgs e)
    {
      try
      {
        // The non-short-circuit | works like || here, since both sides are plain comparisons.
        if (e.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.Row |
            e.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.User)
        {
          // SetMenuSource is called before the menu is shown, so its commands know which grid they
          // act on.
          this.mclsAppSettings.SetMenuSource(this.grdExternalDocuments);
          cmnAttachments.Show(this.grdExternalDocuments, e.HitInfo.HitPoint);
        }
      }
      catch (System.Exception ex)
      {
        this.mclsAppSettings.ExHandler.ShowException(ex);
      }
    }


    private void GridViewDataTypes_ShowGridMenu(object sender, DevExpress.XtraGrid.Views.Grid.GridMenuEventArgs e)
    {
      try
      {
        if (e.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.Row |
            e.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.User)
        {
          // Unlike the attachment grid, this grid builds a new standard menu on each call.
          ContextMenuStrip ourStrip = mclsAppSettings.ContextMenue("GridStandard", false, false, true);
          mclsAppSettings.SetMenuSource(this.grdDataTypes);
          ourStrip.Show(this.grdDataTypes, e.HitInfo.HitPoint);
        }
      }
      catch (System.Exception ex)
      {
        this.mclsAppSettings.ExHandler.ShowException(ex);
      }
    }

    private void GridViewAdresses_ShowGridMenu(object sender, DevExpress.XtraGrid.Views.Grid.GridMenuEventArgs e)
    {
      try
      {
        if (e.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.Row |
            e.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.User)
        {
          ContextMenuStrip ourStrip = mclsAppSettings.ContextMenue("GridStandard", false, false, true);
          this.mclsAppSettings.SetMenuSource(this.grdAdresses);
          ourStrip.Show(this.grdAdresses, e.HitInfo.HitPoint);
        }
      }
      catch (System.Exception ex)
      {
        this.mclsAppSettings.ExHandler.ShowException(ex);
      }
    }

    private void GridViewMovements_ShowGridMenu(object sender, DevExpress.XtraGrid.Views.Grid.GridMenuEventArgs e)
    {
      try
      {
        if (e.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.Row |
            e.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.User)
        {
          ContextMenuStrip ourStrip = mclsAppSettings.ContextMenue("GridStandard", false, false, true);
          this.mclsAppSettings.SetMenuSource(this.grdMovements);
          ourStrip.Show(this.grdMovements, e.HitInfo.HitPoint);
        }
      }
      catch (System.Exception ex)
      {
        this.mclsAppSettings.ExHandler.ShowException(ex);
      }
    }

    #endregion Eventhandling
  }
}
