/*
 * Handles the control events of the merchandise document data form. It covers the delivery and
 * customer address fields, VAT and delivery-date editing, keyboard shortcuts, the attachment and
 * additional-address grids, the source-document search, article lookup and the recurrence
 * template. Most edit handlers act only while mclsDocs.IsUpdateable is true, and only when the
 * changed control has focus. This lets values the code assigns itself pass through without side
 * effects. Shared state runs through mclsDocs and through the fields mbRecalcVat, mbReRead and
 * msStoreAttTo, which these handlers set for the rest of the class.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ZallaFen;
using ZallaFen.Cursors;
using ZallaFen.Controls;
using static ZallaFen.ExHandler;
using static ZallaFen.Routines;
using static ZallaFen.GlobalSettings;
using ZenlaVik;
using ZenlaVik.Tables;
using System.IO;
using SDHelpers;
using CalvoLia;

using ZenlaVik.frmHelpers;
using SDRID;
using TorriZa;
using DevExpress.XtraEditors.Repository;
using ZallaFen.Controls.IO.SqlParser;
using ZallaFen.Select;
using FENTEVO;
using SDAdress;

namespace ZenlaVik {
    public partial class frmDocsMerchandise_Datas : DevExpress.XtraEditors.XtraForm {

        // Event Handling
        #region Delivery Adress

        private void btnSearchDeliveryAdress_Click(object sender, EventArgs e) {
            try {
                // The search dialog is seeded with whatever is currently typed in the delivery
                // address box.
                ZenlaVik.frmAdressSearching ofrmSD = new ZenlaVik.frmAdressSearching(mclsAppSettings, true);
                ofrmSD.msSearchValue = ptxtIdDeliveryAdress.Text;
                ofrmSD.ShowDialog();
                // SelectedID is read before Dispose. A null or empty result means nothing was
                // chosen, so the field stays as it was.
                string sVal = ofrmSD.SelectedID;
                ofrmSD.Dispose();
                if (string.IsNullOrEmpty(sVal) == false) {
                    // Assigning Text raises ptxtIdDeliveryAdress_TextChanged. Its clearing branch
                    // runs only if the text box has focus, and its VAT check compares old and new
                    // edit values.
                    ptxtIdDeliveryAdress.Text = sVal;
                    lblDeliveryAdress.Text = "Adresse";
                    // ThrowException makes a failed read land in the catch below, where it is
                    // shown to the user.
                    DeliveryAdressReadAndDisplay(enuExHandling.ThrowException);
                }
            } catch (Exception ex) {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void ptxtIdDeliveryAdress_TextChanged(object sender, EventArgs e) {
            // Typing by hand clears the shown delivery address and relabels the box as a search
            // field until a real address is read.
            if (ptxtIdDeliveryAdress.Focused) {
                DeliveryAdressClear();
                lblDeliveryAdress.Text = "Suchfeld";
            }
            // This runs only for an updateable, fully loaded document whose delivery address value
            // really changed, compared as strings. Loading the form therefore does not trigger the
            // VAT prompt.
            if (mclsDocs.IsUpdateable &&
                mbIsFormLoaded &&
                ((DataHandler.CString(ptxtIdDeliveryAdress.OldEditValue) != DataHandler.CString(ptxtIdDeliveryAdress.EditValue)))) {
                string sVat_Old = pcmbVATSetting.Text;
                // The VAT setting is worked out again for the new address, and the combo text is
                // compared before and after that call.
                DisplayVAT(true);
                string sVat_New = pcmbVATSetting.Text;
                // The user is asked only when the VAT type actually differs. Answering No leaves
                // mbRecalcVat as it was, since the flag is never reset here.
                if (sVat_Old != sVat_New) {
                    string sMsg = "Änderung der Steuerart !" + Environment.NewLine + "Wollen Sie die Mehrwertsteuer neu berechnen lassen ?";
                    if (mclsAppSettings.DisplayDialog(sMsg) == System.Windows.Forms.DialogResult.Yes) {
                        mbRecalcVat = true;
                    }
                }
            }
        }
        #endregion

        #region Adress Data

        private void ptxtIdAdress_TextChanged(object sender, EventArgs e) {
            // A hand edit of the customer id clears the address, switches to edit mode and sets
            // mbReRead.
            if (ptxtIdAdress.Focused) {
                AdressClear();
                AdressSetEditMode();
                lblIdAdress.Text = "Suchfeld";
                mbReRead = true;
            }
        }
        private void GridViewExternal_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e) {
            // sender is cast with as, so this handler is meant only for AdvBandedGridView views.
            DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView gView = sender as DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView;
            // Rows without a backing DataRow get the default appearance.
            if (gView.GetDataRow(e.RowHandle) != null) {
                System.Data.DataRow drV = gView.GetDataRow(e.RowHandle);
                // Grids whose data has no IdState column are left uncoloured.
                if (drV.Table.Columns.Contains("IdState")) {
                    switch (DataHandler.CInt(drV["IdState"])) {
                        case (int)DMSFunctions.enuStateType.Edit:
                            // Edit and Locked rows are tinted only while selected or focused.
                            // Every other state keeps the normal style.
                            if (gView.IsRowSelected(e.RowHandle) || gView.FocusedRowHandle == e.RowHandle) {
                                e.Appearance.BackColor = DMSFunctions.DMSEditColor;
                            }
                            break;
                        case (int)DMSFunctions.enuStateType.Locked:
                            if (gView.IsRowSelected(e.RowHandle) || gView.FocusedRowHandle == e.RowHandle) {
                                e.Appearance.BackColor = DMSFunctions.DMSLockedColor;
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        private void tabControl1_SelectedIndexChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e) {
            // On tab 0 the saved AttentionTo text is restored. SelectedIndex is set to -1 first so
            // that no list item overrides the free text. Leaving for any other tab saves the
            // current text, so a value typed on tab 0 survives a round trip through the other
            // tabs.
            ScreenHandler.SelectFirstControl(this.xtraTabControl1);
            if (this.xtraTabControl1.SelectedTabPageIndex == 0) {
                pcmbAttentionTo.SelectedIndex = -1;
                pcmbAttentionTo.Text = msStoreAttTo;
            } else {
                msStoreAttTo = pcmbAttentionTo.Text;
            }
        }

        #endregion

        #region Data transfer

        private void pcmbVATSetting_Text_Changed(object sender, EventArgs e) {
            if (mclsDocs.IsUpdateable) {
                if (pcmbVATSetting.Focused || pcmbVATSetting.TextBox_Focused || pcmbVATSetting.ComboBox_Focused) {
                    // The combo text is compared with the document's stored VATSettings. Only a
                    // real difference made by the user prompts for VAT recalculation.
                    if (pcmbVATSetting.Text != mclsDocs.VATSettings.ToString()) {
                        string sMsg = "Änderung der Steuerart !" + Environment.NewLine + "Wollen Sie die Mehrwertsteuer neu berechnen lassen ?";
                        if (mclsAppSettings.DisplayDialog(sMsg) == System.Windows.Forms.DialogResult.Yes) {
                            mbRecalcVat = true;
                        }
                    }
                }
            }
        }
        private void ptxtDeliveryYear_TextChanged(object sender, EventArgs e) {
            if (mclsDocs.IsUpdateable) {
                // Year/week and an exact date are alternative ways to give the delivery time.
                // Typing a year or week clears the date.
                if (ptxtDeliveryYear.Focused || ptxtDeliveryWeek.Focused) {
                    pdatDeliveryDate.EditValue = "";
                }
            }
        }

        private void pdatDeliveryDate_EditValueChanged(object sender, EventArgs e) {
            if (mclsDocs.IsUpdateable) {
                if (pdatDeliveryDate.Focused || (pdatDeliveryDate.EditorContainsFocus)) {
                    // Picking an exact date sets year and week back to "0", the opposite of the
                    // handler above.
                    ptxtDeliveryYear.Text = "0";
                    ptxtDeliveryWeek.Text = "0";
                    // With the work date hidden, it is kept equal to the delivery date.
                    if (pdatWorkDate.Visible == false) {
                        pdatWorkDate.DateTime = pdatDeliveryDate.DateTime;
                    }
                }
            }
        }

        private void ptxtDeliveryDate_TextChanged(object sender, EventArgs e) {
            if (mclsDocs.IsUpdateable) {
                // This covers text typed into the date editor and mirrors the year/week reset, but
                // it does not copy to the work date.
                if (pdatDeliveryDate.Focused || (pdatDeliveryDate.EditorContainsFocus)) {
                    ptxtDeliveryYear.Text = "0";
                    ptxtDeliveryWeek.Text = "0";
                }
            }
        }

        private void pdatWorkDate_EditValueChanged(object sender, EventArgs e) {
            if (mclsDocs.IsUpdateable) {
                if (pdatWorkDate.Focused || (pdatWorkDate.EditorContainsFocus)) {
                    // When the delivery date is hidden, the work date drives it and year/week go
                    // back to "0".
                    if (pdatDeliveryDate.Visible == false) {
                        pdatDeliveryDate.DateTime = pdatWorkDate.DateTime;
                        ptxtDeliveryYear.Text = "0";
                        ptxtDeliveryWeek.Text = "0";
                    }
                }
            }
        }

        #endregion

        private void frmDocsMerchandise_Datas_KeyDown(object sender, KeyEventArgs e) {
            try {
                // Ctrl+S and the Page Down key (Keys.Next) both act as pressing OK.
                if (e.KeyCode == Keys.S && e.Control) {
                    this.btnOk.PerformClick();
                    e.Handled = true;
                }
                if (e.KeyCode == Keys.Next) {
                    this.btnOk.PerformClick();
                    e.Handled = true;
                }
                // Ctrl+F opens the address search. e.Handled is not set, so the key continues to
                // other handlers.
                if (e.KeyCode == Keys.F && e.Control) {
                    this.btnSearchAdress.PerformClick();
                }
            } catch { }
        }

        private void pcmbTermsOfPayment_TextChanged(object sender, EventArgs e) {
            // The terms-of-payment display is refreshed on every text change, including changes
            // the code makes.
            DisplayTermsofPayment();
        }

        private void btnNew1_Click(object sender, EventArgs e) {
            LinkExternalFiles();
        }

        private void btnScanner_Click(object sender, EventArgs e) {
            LinkFromScanner();
        }

        private void btnNew2_Click(object sender, EventArgs e) {
            LinkAdditionalAdress();
        }
        private void btnEdit1_Click(object sender, EventArgs e) {
            DisplayExternalFile(true);
        }

        private void btnEdit2_Click(object sender, EventArgs e) {
            DisplayAdditionalAdress();
        }

        private void btnDelete1_Click(object sender, EventArgs e) {
            try {
                // Nothing happens without a loaded document and a focused attachment row.
                if (mclsDocs.IsNothing == false && CurrentRowExternal != -1) {
                    FileAttachments oFA = new FileAttachments(mclsAppSettings.Connection);
                    string sIdAuto = GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString();
                    // The attachment record is read first so that its path and file name are
                    // available after the record is deleted.
                    oFA.Read(sIdAuto, enuExHandling.ThrowException);
                    string sFileFullName = oFA.FilePath.ToString().AddSlashToPath(true) + oFA.FileName.ToString();
                    // The grid is refilled only when Delete reports success. The disk file is
                    // offered for deletion only if it still exists.
                    if (oFA.Delete(true)) {
                        FillGridAttachments(mclsDocs.ParamString);
                        if (File.Exists(sFileFullName)) {
                            string sMsg = "Wollen Sie die Datei im Dateisystem ebenfalls löschen ?";
                            if (mclsAppSettings.DisplayDialog(sMsg) == System.Windows.Forms.DialogResult.Yes) {
                                File.Delete(sFileFullName);
                            }
                        }
                    }
                }
            } catch (Exception ex) {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void btnDelete2_Click(object sender, EventArgs e) {
            try {
                // This uses the shared mclsDocs.AdditionAdresses object. The focused row's record
                // is read into it and then deleted, and the grid is reloaded on success.
                if (mclsDocs.IsNothing == false && CurrentRowAdditionalAdress != -1) {
                    string sIdAuto = GridViewAdditionalAdresses.GetFocusedRowCellValue("IdAuto").ToString();
                    mclsDocs.AdditionAdresses.Read(sIdAuto, enuExHandling.ThrowException);
                    if (mclsDocs.AdditionAdresses.Delete(true)) {
                        FillGridAdresses(mclsDocs.ParamString);
                    }
                }
            } catch (Exception ex) {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void grdExternalDocuments_DoubleClick(object sender, EventArgs e) {
            DisplayExternalFile(false); 
        }

        private void grdAdditionalAdresses_DoubleClick(object sender, EventArgs e) {
            try {
                // Double-clicking opens the address form for the row's IdAdress. It only opens
                // when mclsAdress.Read succeeds, and using disposes the form afterwards.
                if (CurrentRowAdditionalAdress != -1) {
                    string sIdAdress = this.GridViewAdditionalAdresses.GetFocusedRowCellValue("IdAdress").ToString();
                    if (mclsAdress.Read(sIdAdress)) {
                        using (frmAdress ofrmSDAdress = new frmAdress(mclsAppSettings)) {
                            ofrmSDAdress.mbDefaultIdAdress = sIdAdress;
                            ofrmSDAdress.ShowInTaskbar = false;
                            ofrmSDAdress.ShowDialog();
                        }
                    }
                }
            } catch (Exception ex) {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void btnSearchDoc_Click(object sender, EventArgs e) {
            try {
                // No search is offered while the source type is NotLinked.
                if (DataHandler.CInt(pcmbSourceDocType.SelectedValue) != (int)enuDocType.NotLinked) {
                    ZenlaVik.frmDocsSearching ofrmSD = new ZenlaVik.frmDocsSearching(mclsAppSettings, true);
                    // The dialog is limited to the document's company and the chosen source type,
                    // and it is seeded with the current source id and titled with the type's text.
                    ofrmSD.miParamIdCompany = DataHandler.CInt(mclsDocs.IdCompany);
                    ofrmSD.miParamDocType = DataHandler.CInt(pcmbSourceDocType.SelectedValue);
                    ofrmSD.msDefaultValue = ptxtSourceIdDoc1.Text;
                    ofrmSD.Text = mclsDocs.DocText(DataHandler.CInt(pcmbSourceDocType.SelectedValue));
                    ofrmSD.ShowDialog();
                    string sVal = ofrmSD.SelectedID;
                    ofrmSD.Dispose();
                    if (string.IsNullOrEmpty(sVal) == false) {
                        ptxtSourceIdDoc1.Text = sVal;
                        // Choosing a source document also records the current company as the
                        // source company.
                        mclsDocs.SourceIdCompany = DataHandler.CInt(mclsDocs.IdCompany);
                    }
                }
            } catch (Exception ex) {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void btnShowAdress_Click(object sender, EventArgs e) {
            ShowAdress();
        }

        private void btnShowAlternateAdress_Click(object sender, EventArgs e) {
            ShowAdress(true);
        }

        private void btnSearchArticle_Click(object sender, EventArgs e) {
            ArticleSearch();
        }

        private void btnShowArticle_Click(object sender, EventArgs e) {
            ShowArticle();
        }
        private void ptxtArticleNr_Leave(object sender, EventArgs e) {
            try {
                // The article is looked up only for a non-empty number. Details are shown only
                // when Read finds it.
                if (string.IsNullOrEmpty(ptxtArticleNr.Text) == false && mclsDocs.Articles.Read(ptxtArticleNr.Text)) {
                    ReadAndDisplayArticleDetails();
                }
            } catch (Exception ex) {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        private void btnTemplateDefinition_Click(object sender, EventArgs e) {
           try
		   {
				// The recurrence pattern is kept as a string field on the document and handed to
				// the editor as is.
				string sRecurrenceInfo = DataHandler.CString(mclsDocs.FieldValGet("RecurrenceInfo"));

				RecurrenceForm frm = new RecurrenceForm(sRecurrenceInfo);
				frm.ShowDialog();

				// The document field is overwritten and the display refreshed only when the dialog
				// ends with OK. Cancel keeps the old pattern.
				if (frm.DialogResult == DialogResult.OK) {
					sRecurrenceInfo = frm.RecurrenceInfo.SeriesInfo;
					mclsDocs.FieldValSet("RecurrenceInfo", sRecurrenceInfo);
					DisplayRecurrenceInfo();
				}
				frm.Dispose();
			} catch (Exception ex) {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

    }
}
