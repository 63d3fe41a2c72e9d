/*
 * Runs the address form's event handling: the Load handler fills the lookup lists from the
 * settings tables, sets captions from ini values, shows or hides controls by edition and installed
 * modules, then switches to display mode and may show a preset record or start a new one. Button,
 * link and key handlers hand their work to record methods such as RecordAdd, RecordEdit,
 * RecordUpdate, CancelEdit and RecordDisplay. mclsAdress holds the current record and its edit
 * mode, and many handlers return early when its IsNothing is true. A false result from CancelEdit
 * stops searching and closing. Handlers with a try block report exceptions through
 * mclsAppSettings, except the form KeyDown handler, which discards them.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTab;
using ZallaFen;

namespace ZenlaVik
{
	public partial class frmAdress : XtraForm
	{
		/// <summary>
		/// Prepares the form in a fixed order: lookups and captions first, then module and edition
		/// options, then SwitchEditMode(false) and the title, and only after that any preset record
		/// or new record, with IndivAfterOpen last so it sees the finished form.
		/// </summary>
		private void frmAdress_Load(object sender, EventArgs e)
		{
			try
			{
				// Formular vorbereiten
				mclsAdress.SetupForm(this);

				// ComboBoxen füllen
				DataTable dtbl_Countries = mclsAppSettings.CheckCountriesTable(false);
				DataTable dtbl_Constants = mclsAppSettings.CheckConstantsTable(false);
				DataTable dtbl_VATSettings = mclsAppSettings.CheckVatSettingsTable(false);

				// Delivery terms, payment terms and appellations all come from the one constants
				// table, filtered on its Grouping column with the matching type value, e.g.
				// Grouping='<TypePaymentTerms>'; each list shows Lettering and binds Nr, while the
				// VAT list shows ShortText and binds ID.
				ScreenHandler.ListControlFill(pcbiIdCountry, dtbl_Countries, "Country", "Nr", false, "");
				ScreenHandler.ListControlFill(pcmbIdTermsOfDelivery, SDTableHelper.Select(dtbl_Constants, "Grouping='" + mclsAppSettings.Constants.TypeDeliveryTerms + "'"), "Lettering", "Nr");
				ScreenHandler.ListControlFill(pcmbIdTermsOfPayment, SDTableHelper.Select(dtbl_Constants, "Grouping='" + mclsAppSettings.Constants.TypePaymentTerms + "'"), "Lettering", "Nr");
				ScreenHandler.ListControlFill(pcmbAppelation, SDTableHelper.Select(dtbl_Constants, "Grouping='" + mclsAppSettings.Constants.TypeAppelation + "'"), "Lettering", "Nr");
				ScreenHandler.ListControlFill(pcmbVATSetting, dtbl_VATSettings, "ShortText", "ID");
				mclsAccounts.FillListControl(pcbiIdAccount);
				FillComboAlternateSalesPrice();

				// Beschriftungsfelder
				lblFreeTextField1.Text = mclsAppSettings.IniValues.AdressFreeTextField1;
				lblFreeTextField2.Text = mclsAppSettings.IniValues.AdressFreeTextField2;
				lblFreeTextField3.Text = mclsAppSettings.IniValues.AdressFreeTextField3;
				lblFreeTextField4.Text = mclsAppSettings.IniValues.AdressFreeTextField4;
				lblFreeTextField5.Text = mclsAppSettings.IniValues.AdressFreeTextField5;
				lblCompanyName1.Text = mclsAppSettings.IniValues.AdressCompanyName1;
				lblCompanyName2.Text = mclsAppSettings.IniValues.AdressCompanyName2;
				lblFax.Text = mclsAppSettings.IniValues.AdressFax;
				lblIdRepresentative.Text = mclsAppSettings.IniValues.Adress_Represenative_Description;

				// Buttons in der Schaltflächenleiste belegen
				barManagerAdditionalFunctions.Images = mclsAppSettings.ImageList16;
				// Icons are looked up in the shared image list by key, given either as a number or
				// as a text key; the VCard import reuses the export icon's index.
				barItemContacts.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(mclsAppSettings.ImageList16, 59);
				barItemPrint.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(mclsAppSettings.ImageList16, 45);
				barItemAddAppointment.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(mclsAppSettings.ImageList16, 2);
				barItemAddHistory.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(mclsAppSettings.ImageList16, 115);
				barItemCRMInfo.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(mclsAppSettings.ImageList16, 129);
				barItemQRCodeExport.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(mclsAppSettings.ImageList16, "0132");
				barItemVCardExport.ImageIndex = SDImages.ImageLoader.GetImageIndexFromList(mclsAppSettings.ImageList16, "0131");
				barItemVCardImport.ImageIndex = barItemVCardExport.ImageIndex;

				// init Salutation Strip
				cmStrip_Salutation = new ContextMenuStrip();
				cmStrip_Salutation.Items.Add("test");
				cmStrip_Salutation.Opening += cmStrip_Salutation_Opening;
				ptxtSalutation.ContextMenuStrip = cmStrip_Salutation;
				lvwPrivacyPermission.ContextMenuStrip = mclsAppSettings.ContextMenue("SDCheckedListBoxStandard");

				// CRM-Representative Optionen gemäß ini setzen
				if (mclsAppSettings.IniValues.Adress_Representative_FirstPage)
				{
					// With the ini option set, the representative label and combo are moved from
					// the payment group into the others group, so they appear on the first page.
					groupControlPayment.Controls.Remove(lblIdRepresentative);
					groupControlPayment.Controls.Remove(pcbiIdRepresentative);
					groupControlOthers.Controls.Add(lblIdRepresentative);
					groupControlOthers.Controls.Add(pcbiIdRepresentative);

					// Stacks the label 3 pixels below the search term box and the combo 3 pixels
					// below the label; e.g. search box Top 100 and Height 20 gives label Top 123,
					// and with a label Height 14 the combo Top is 140.
					lblIdRepresentative.Top = ptxtSuchbegriff.Top + ptxtSuchbegriff.Height + 3;
					pcbiIdRepresentative.Top = lblIdRepresentative.Top + lblIdRepresentative.Height + 3;
					pcbiIdRepresentative.Width = pchkIsClient.Right - 50;
					lblIdRepresentative.Left = ptxtSuchbegriff.Left;
					pcbiIdRepresentative.Left = ptxtSuchbegriff.Left;
				}

				// Preisliste + Vertreter nur in Enterprise Version
				if (mclsAppSettings.IsEnterpriseVersion)
				{
					// Price lists and representatives are filled only in the enterprise edition;
					// otherwise both labels and combos are hidden, including a representative
					// combo that was just moved to the first page.
					new ZenlaVik.Tables.PriceLists(mclsAppSettings.Connection).FillListControl(pcbiIdPriceList);
					mclsAppSettings.Constants.FillListControl(mclsAppSettings.Constants.TypeRepresentative, pcbiIdRepresentative);
				}
				else
				{
					lblIdPriceList.Visible = false;
					pcbiIdPriceList.Visible = false;
					lblIdRepresentative.Visible = false;
					pcbiIdRepresentative.Visible = false;
				}

				// VorschlagsListe Maximalbreiten setzen
				pcbiIdCountry.SizeCombo = 85;
				pcmbIdTermsOfDelivery.SizeCombo = 85;
				pcmbIdTermsOfPayment.SizeCombo = 85;
				pcbiIdAccount.SizeCombo = 85;
				pcbiIdPriceList.SizeCombo = 85;
				pcbiIdRepresentative.SizeCombo = 85;
				pcmbVATSetting.SizeCombo = 85;
				pcmbUseAlternateSalesPrice.SizeCombo = 85;

				// CRM Optionen
				var eRequired = BarItemVisibility.Never;
				if (mclsAppSettings.IsCRMModulInstalled)
				{
					eRequired = BarItemVisibility.Always;
					// The distance field is a calculator editor whose dropdown is turned off here
					// and also vetoed in edit_QueryPopUp, so it works as a number box: Enter runs
					// edit_KeyDown and its two buttons run edit_ButtonClick. These handlers are
					// attached only when CRM is installed.
					var repo_CalcEdit = (RepositoryItemCalcEdit)barItemDistanceSearch.Edit;
					repo_CalcEdit.ButtonClick += edit_ButtonClick;
					repo_CalcEdit.Buttons[0].Image = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, 17);
					repo_CalcEdit.Buttons[1].Image = SDImages.ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, "133");
					repo_CalcEdit.ShowDropDown = ShowDropDown.Never;
					repo_CalcEdit.QueryPopUp += edit_QueryPopUp;
					repo_CalcEdit.KeyDown += edit_KeyDown;
				}
				barItemAddAppointment.Visibility = eRequired;
				barItemAddHistory.Visibility = eRequired;
				barItemDistanceSearch.Visibility = eRequired;
				barItemCoordinates.Visibility = eRequired;

				// TabPage Categories Title
				TabPageCategories.Text = mclsAppSettings.IniValues.Adress_TabDescriptionCategory;
				groupControlCategories_adress.Text = mclsAppSettings.IniValues.Adress_DescriptionCategory;
				groupControlCategories_free.Text = mclsAppSettings.IniValues.Adress_DescriptionFreeCategory;

				// outlook synchronization
				if (!mclsAppSettings.IsOutlookModulInstalled)
				{
					pchkIsOutlookSynchron.Visible = false;
				}

				// translations
				mclsAppSettings.TranslateSDCombiBoxColumns(this);

				// AppExtensions
				ptxtNotice.Properties.BeforeShowMenu += mclsAppSettings.ExtendDefaultDevExpressPopup;
				ptxtNoticeInternal.Properties.BeforeShowMenu += mclsAppSettings.ExtendDefaultDevExpressPopup;
				ptxtDisplayMessage.Properties.BeforeShowMenu += mclsAppSettings.ExtendDefaultDevExpressPopup;
				sdFreeField1.Properties.BeforeShowMenu += mclsAppSettings.ExtendDefaultDevExpressPopup;
				sdFreeField2.Properties.BeforeShowMenu += mclsAppSettings.ExtendDefaultDevExpressPopup;
				sdFreeField3.Properties.BeforeShowMenu += mclsAppSettings.ExtendDefaultDevExpressPopup;
				sdFreeField4.Properties.BeforeShowMenu += mclsAppSettings.ExtendDefaultDevExpressPopup;
				sdFreeField5.Properties.BeforeShowMenu += mclsAppSettings.ExtendDefaultDevExpressPopup;

				// Formular stellen für Anzeige
				SwitchEditMode(false);

				// Fenstername setzen
				FormDisplayTitle();

				// Focus nur für Anzeige noch nicht editieren
				txtSuchfeld.Focus();

				// Langtext richten
				string sSplitter = ZallaFen.RoutinesWin32.Registry.GetValueFromRegistry(AppSettings.RegistryPath, "AdressLangtext_Splitter");
				if (sSplitter != "")
				{
					splitContainerControl2.SplitterPosition = DataHandler.CInt(sSplitter);
					SplitterEvent();
				}

				// Privacy Option
				eRequired = BarItemVisibility.Never;
				barItemShredderAdress.Visibility = eRequired;
				if (mclsAppSettings.IsPrivacyModulInstalled)
				{
					TabPagePrivacy.PageVisible = true;

					// schredder nur für admins sichtbar
					if (mclsAppSettings.UserIsAdmin)
					{
						barItemShredderAdress.Visibility = BarItemVisibility.Always;
					}
				}
				else
				{
					TabPagePrivacy.PageVisible = false;
				}

				// determinate adress from external
				if (mbDefaultIdAdress != "")
				{
					ReadAndDisplayRecord(mbDefaultIdAdress);
				}

				// display all adress fields from search ?
				if (boDefaultAddFromSearching)
				{
					if (string.IsNullOrEmpty(mbDefaultIdAdress))
					{
						RecordAdd();
					}
				}

				// individual postprocessing
				mclsAppSettings.IndivAfterOpen(this, true);
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Enter in the distance field converts its value with CDouble and opens the distance
		/// dialog only for a positive value, e.g. 25 opens it with 25 while 0 does nothing; the
		/// popup menu is hidden first so the dialog is not covered.
		/// </summary>
		private void edit_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				if (e.KeyData == Keys.Return)
				{
					if (mclsAdress.IsNothing)
					{
						return;
					}

					double dblValue = DataHandler.CDouble(((CalcEdit)sender).EditValue);
					if (dblValue > 0)
					{
						popupMenuAdditionalFunctions.HidePopup();
						ShowDistanceDialog(dblValue);
					}
				}
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Cancels every popup request so the calculator never opens.
		/// </summary>
		private void edit_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
		{
			e.Cancel = true;
		}

		/// <summary>
		/// Uses the same positive-value rule as edit_KeyDown; the button whose Tag is "SDMap" opens
		/// the map, any other button opens the distance dialog.
		/// </summary>
		private void edit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			try
			{
				if (mclsAdress.IsNothing)
				{
					return;
				}

				double dblValue = DataHandler.CDouble(((CalcEdit)sender).EditValue);
				if (dblValue > 0)
				{
					popupMenuAdditionalFunctions.HidePopup();
					if (DataHandler.CString(e.Button.Tag) == "SDMap")
					{
						ShowDistanceMap(dblValue);
					}
					else
					{
						ShowDistanceDialog(dblValue);
					}
				}
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Cancel in edit mode leaves the form open, and only outside edit mode does it close the
		/// form; Escape in frmAdress_KeyDown does the same.
		/// </summary>
		private void btnCancel_Click(object eventSender, EventArgs eventArgs)
		{
			if (mclsAdress.IsUpdateable)
			{
				CancelEdit();
			}
			else
			{
				Close();
			}
		}

		private void btnExit_Click(object eventSender, EventArgs eventArgs)
		{
			Close();
		}

		private void btnInfo_Click(object eventSender, EventArgs eventArgs)
		{
			// CRM-Infocenter anzeigen
			DisplayDetails(mclsAppSettings.IniValues.Adress_DefaultCategorieInfoCenter);
		}

		private void btnEdit_Click(object eventSender, EventArgs eventArgs)
		{
			// Ändern
			RecordEdit();
		}

		private void btnSearch_Click(object eventSender, EventArgs eventArgs)
		{
			RecordSearch();
		}

		private void btnNew_Click(object eventSender, EventArgs eventArgs)
		{
			// Neuanlage
			RecordAdd();
		}

		/// <summary>
		/// MovePrevious starts from the current id; when it returns false nothing is redisplayed
		/// and focus goes back to the search field.
		/// </summary>
		private void btnPrevious_Click(object eventSender, EventArgs eventArgs)
		{
			if (mclsAdress.MovePrevious(this.sAdressID))
			{
				RecordDisplay();
			}
			else
			{
				txtSuchfeld.Focus();
			}
		}

		private void btnNext_Click(object eventSender, EventArgs eventArgs)
		{
			if (mclsAdress.MoveNext(this.sAdressID))
			{
				RecordDisplay();
			}
			else
			{
				txtSuchfeld.Focus();
			}
		}

		private void btnDelete_Click(object eventSender, EventArgs eventArgs)
		{
			// Löschen
			RecordDelete();
		}

		/// <summary>
		/// Nothing more happens if RecordUpdate fails. In add-from-search mode the saved id is
		/// handed back and the form closes; with the split string option the company name is
		/// appended, e.g. id 12 and name ABC give "12 ABC".
		/// </summary>
		private void btnCheck_Click(object eventSender, EventArgs eventArgs)
		{
			// Update
			if (!RecordUpdate())
			{
				return;
			}

			if (this.boDefaultAddFromSearching)
			{
				if (mclsAppSettings.IniValues.AdressSearch_UseSplitString)
				{
					this.sSelectedIdAdress = mclsAdress.ID + " " + mclsAdress.CompanyName1;
				}
				else
				{
					this.sSelectedIdAdress = mclsAdress.ID.ToString();
				}
				this.Close();
			}
		}

		private void btnCopy_Click(object eventSender, EventArgs eventArgs)
		{
			// Copy
			RecordCopy();
		}

		private void barItemVCardExport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			ExportAdress();
		}

		private void barItemQRCodeExport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			ExportAdressQRCode();
		}

		private void barItemVCardImport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			ImportAdress();
		}

		private void lnkSendEmail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// EMAil senden
			SendEmail();
		}

		/// <summary>
		/// Passes the homepage text as it stands to Process.Start; empty text does nothing, and a
		/// failed start is reported through the exception handler.
		/// </summary>
		private void lnkHomePage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Eingetragene Homepage starten (falls vhd)
			try
			{
				if (mclsAdress.IsNothing)
				{
					return;
				}
				string sUrl = ptxtHomepage.Text;
				if (!string.IsNullOrEmpty(sUrl))
				{
					Process.Start(sUrl);
				}
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// The destination is the open record's zip and street, e.g. zip 12345 and street Main St
		/// give "12345 Main St" before PrepareAdressForNavigation.
		/// </summary>
		private void lnkNavigation_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				// Map Navigation
				if (mclsAdress.IsNothing)
				{
					return;
				}

				// ziel ist immer die aktuell offene adresse
				string sZiel = PrepareAdressForNavigation(ptxtZip.Text + " " + ptxtStreet.Text);

				// raten der standard adresse aus dem mandanten
				var sAdresse = "";
				// The starting point is the address linked to the current company; if the company
				// can't be read, has no IdAdress or that address can't be read, sAdresse stays
				// empty and the user gets a message instead of a navigation.
				if (mclsAppSettings.Companies.Read(mclsAppSettings.IdCompany.ToString()) && DataHandler.CString(mclsAppSettings.Companies.IdAdress) != "")
				{
					var clsAdress = new ZenlaVik.Tables.Adress(mclsAppSettings.Connection);
					if (clsAdress.Read(mclsAppSettings.Companies.IdAdress.ToString()))
					{
						sAdresse = PrepareAdressForNavigation(clsAdress.Zip + " " + clsAdress.Street);
					};
				}

				// kein Heimatwert vorhanden
				if (string.IsNullOrEmpty(sAdresse))
				{
					mclsAppSettings.DisplayMessage("Im aktuellen Mandant wurde keine Adresse eingetragen !" + Environment.NewLine + "Ausgangspunkt kann nicht ermittelt werden.");
					return;
				}

				// navigation starten
				AppRoutines.StartNavigation(sAdresse, sZiel);
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		private void btnCheckVat_Click(object eventSender, EventArgs eventArgs)
		{
			// extract country shortname and check VAT

			if (mclsAdress.IsNothing)
			{
				return;
			}

			// The country is read by the text shown in the combo; if it is not found the VAT check
			// is not run. The service URL is set before the check so the ini value is used.
			if (mclsAdress.Countries.Read(pcbiIdCountry.Text))
			{
				SDVatCheck.ServiceUrl = mclsAppSettings.IniValues.VatCheckUrl;
				AppRoutines.CheckUID(mclsAdress.Countries.Shortcut.ToString(), ptxtTaxID.Text);
			}
		}

		/// <summary>
		/// Reacts only while the combo or its text part has focus, so country changes made while
		/// neither has focus leave the VAT setting alone.
		/// </summary>
		private void pcbiIdCountry_Text_Changed(object sender, EventArgs e)
		{
			try
			{
				if (!((ZallaFen.Controls.IO.SDCombiBox)sender).ComboBox_Focused && !((ZallaFen.Controls.IO.SDCombiBox)sender).TextBox_Focused)
				{
					return;
				}

				pcmbVATSetting.Text = mclsAppSettings.GetVATSettingFromCountry(pcbiIdCountry.Text);
			}
			catch (Exception ex)
			{
				mclsAppSettings.HandleInternalException(ex);
			}
		}

		/// <summary>
		/// Does anything only when a record is loaded, editable and the box has just been checked;
		/// unchecking never triggers a sync.
		/// </summary>
		private void pchkIsOutlookSynchron_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				bool boReturn = false;

				// anzeige umschalten zwischen immer und explizit
				// sync immer einschalten, wenn settings dies vorgeben
				if (!mclsAdress.IsNothing && mclsAdress.IsUpdateable && pchkIsOutlookSynchron.Checked)
				{

					// In Edit mode the record is saved first. Without automatic sync it is then
					// opened for editing again and synchronized, and only when the save succeeded;
					// in other edit modes the sync runs directly without saving.
					if (mclsAdress.EditMode == ZallaFen.TableHandler.enuEditModes.Edit)
					{
						// zuerst den bestehenden Datesatz speichern
						// ansonsten wird outlook synchronisiert, obwohl die checkbox danach wieder leeren
						// ungespeicherte daten werden ggf noch in outlook synchronisiert
						boReturn = RecordUpdate();

						// datensatz muss bereits aus outlook entnommen worden sein und explizit kopiert worden sein
						if (!mclsAppSettings.IniValues.AdressAutoOutlookSync)
						{
							// adress satz muss vorher abgespeichert worden sein
							if (boReturn)
							{
								RecordEdit();
								boReturn = AppRoutines.SynchronizeAdress(RedHelper, mclsAdress, true,
									mclsAppSettings.IniValues.AdressDefaultOutlookSyncAccount, mclsAppSettings.IniValues.AdressDefaultOutlookSyncFolder);
								if (boReturn)
								{
									pchkIsOutlookSynchron.Checked = true;
								}
							}
						}
					}
					else
					{
						// Outlook-Sync aktualisieren
						boReturn = AppRoutines.SynchronizeAdress(RedHelper, mclsAdress, true,
							mclsAppSettings.IniValues.AdressDefaultOutlookSyncAccount, mclsAppSettings.IniValues.AdressDefaultOutlookSyncFolder);
						if (boReturn)
						{
							pchkIsOutlookSynchron.Checked = true;
						}
					}
				}
			}
			catch (Exception ex)
			{
				mclsAppSettings.HandleInternalException(ex);
			}
		}

		/// <summary>
		/// An empty IBAN field does nothing; otherwise IBAN.IsIBAN decides which message is shown.
		/// </summary>
		private void btnCheckIban_Click(object sender, EventArgs e)
		{
			try
			{
				if (!string.IsNullOrEmpty(ptxtIBAN.Text))
				{
					if (IBAN.IsIBAN(ptxtIBAN.Text))
					{
						mclsAppSettings.DisplayMessage("IBAN Nummer ist korrekt!");
					}
					else
					{
						mclsAppSettings.DisplayMessage("Ungültiger IBAN!" + Environment.NewLine +
							"Bitte überprüfen sie die Eingabe.");
					}
				}
			}
			catch (Exception ex)
			{
				mclsAppSettings.HandleInternalException(ex);
			}
		}

		/// <summary>
		/// FillIban runs after leaving either the account number or the bank number field.
		/// </summary>
		private void ptxtAccountingNumber_Leave(object sender, EventArgs e)
		{
			FillIban();
		}

		private void ptxtBankNumber_Leave(object sender, EventArgs e)
		{
			FillIban();
		}

		private void btnXMLExport_Click(object sender, System.EventArgs e)
		{
			ExportXml();
		}

		private void btnXmlImport_Click(object sender, System.EventArgs e)
		{
			ImportXml();
		}

		private void splitContainerControl2_SplitterMoved(object eventSender, System.EventArgs eventArgs)
		{
			SplitterEvent();
		}

		private void btnAnonymize_Click(object eventSender, System.EventArgs eventArgs)
		{
			AnonymizeAdress(this.sAdressID);
		}

		/// <summary>
		/// Each tab switch moves focus to the first control on the new page.
		/// </summary>
		private void xtraTabControl1_SelectedPageChanged(object eventSender, TabPageChangedEventArgs eventArgs)
		{
			ZallaFen.ScreenHandler.SelectFirstControl(xtraTabControl1);
		}

		/// <summary>
		/// CancelEdit runs on every key press in the search field, and a false result ends the
		/// handler before the key is checked.
		/// </summary>
		private void txtSuchfeld_KeyPress(object eventSender, System.Windows.Forms.KeyPressEventArgs eventArgs)
		{
			// Wert im Suchbegriffsfeld gefunden
			try
			{
				if (!CancelEdit())
				{
					return;
				}

				// Enter or Tab opens the search dialog with the typed text; an empty SelectedID
				// means nothing was picked, and CancelEdit is asked again before the chosen record
				// is read.
				if (eventArgs.KeyChar == '\r' | eventArgs.KeyChar == '\t')
				{
					// Suchfeld
					var frm = new frmAdressSearching(mclsAppSettings, true)
					{
						msSearchValue = txtSuchfeld.Text
					};
					frm.ShowDialog();
					string sId = frm.SelectedID;
					frm.Dispose();

					if (sId != "")
					{
						if (!CancelEdit())
						{
							return;
						}

						ReadAndDisplayRecord(sId);

					}

					// Weiterleitung verhindern
					eventArgs.Handled = true;

				}
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Closing is vetoed when CancelEdit returns false; resources are released only when the
		/// close goes ahead.
		/// </summary>
		private void frmAdress_Closing(object sender, CancelEventArgs e)
		{
			// wenn beim schließen noch nachfragen
			e.Cancel = !CancelEdit();


			if (!e.Cancel)
			{
				DiposeResources();
			}
		}

		private void frmAdress_HelpRequested(object eventSender, HelpEventArgs e)
		{
			AppRoutines.DisplayHelp(this, "stamm_adressen.htm#details");
			e.Handled = true;
		}

		private void frmAdress_KeyDown(object sender, KeyEventArgs e)
		{
			// key handling form
			try
			{
				// Bei richtexteingabefeld esc oft bis ganz nach oben weitereicht
				// richten, daher schon im richtexteingabefeld 
				if (this.ActiveControl != null)
				{
					// When the focus is in an inner mask text box, its parent decides: an
					// SDCalcEdit with an open popup gets Tab, Enter and Escape passed on and form
					// handling stops, and Delete in an SDMultiLineTextBox is left to the text box.
					if (this.ActiveControl.GetType().Name == "TextBoxMaskBox")
					{
						System.Type tpLocal_SDCombiBox = this.ActiveControl.Parent.GetType();
						if (tpLocal_SDCombiBox.Name == "SDCalcEdit")
						{
							ZallaFen.Controls.IO.SDCalcEdit tcLocal_SDCombiBox = (ZallaFen.Controls.IO.SDCalcEdit)this.ActiveControl.Parent;
							if (tcLocal_SDCombiBox.IsPopupOpen)
							{
								switch (e.KeyCode)
								{
									case Keys.Tab:
									case Keys.Return:
									case Keys.Escape:
										e.Handled = true;
										tcLocal_SDCombiBox.SendKey(e);
										break;
								}
							}
							if (e.Handled)
							{
								return;
							}
						};
						if (tpLocal_SDCombiBox.Name == "SDMultiLineTextBox")
						{
							if (e.KeyCode == Keys.Delete)
							{
								e.Handled = false;
								return;
							}
						};
					}
				}

				// Eingabe abbruch
				if (e.KeyCode == Keys.Escape)
				{
					e.Handled = true;
					if (mclsAdress.IsUpdateable)
					{
						CancelEdit();
					}
					else
					{
						Close();
					}
				}

				// Eingabe mit enter
				if (e.KeyCode == Keys.Return && !ptxtNotice.Focused && !ptxtNoticeInternal.Focused && !ptxtDisplayMessage.Focused && !ptxtZip.Focused /* sind multiline = wollen umbruch */)
				{
					e.Handled = true;
					if (mclsAdress.IsUpdateable)
					{
						RecordUpdate();
					}
				}

				// Eingabe mit next
				if (e.KeyCode == Keys.Next)
				{
					btnCheck.PerformClick();
					e.Handled = true;
				}

				// Eingabe mit strg+s
				if (e.KeyCode == Keys.S && e.Control)
				{
					btnCheck.PerformClick();
					e.Handled = true;
				}

				// Aktion mit strg+d
				if (e.KeyCode == Keys.D && e.Control || e.KeyCode == Keys.L && e.Control)
				{
					btnDelete.PerformClick();
					e.Handled = true;
				}

				// Telefonsucht per STRG+T
				if (e.KeyCode == Keys.T && e.Control)
				{
					if (ptxtPhone.Focused)
					{
						e.Handled = true;
						MakeCall(ptxtPhone.Text);
					}
					if (ptxtPhone2.Focused)
					{
						e.Handled = true;
						MakeCall(ptxtPhone2.Text);
					}
					if (ptxtPhoneCell.Focused)
					{
						e.Handled = true;
						MakeCall(ptxtPhoneCell.Text);
					}
				}

				// blättern, wenn nicht im edit-modus
				// pfleil links
				if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Up)
				{
					if (mclsAdress.EditMode == ZallaFen.TableHandler.enuEditModes.None)
					{
						e.Handled = true;
						if (mclsAdress.MovePrevious(this.sAdressID))
						{
							RecordDisplay();
						}
					}
				}
				// pfeil rechts
				if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Down)
				{
					if (mclsAdress.EditMode == ZallaFen.TableHandler.enuEditModes.None)
					{
						e.Handled = true;
						if (mclsAdress.MoveNext(this.sAdressID))
						{
							RecordDisplay();
						}
					}
				}

				// add appointement
				if (e.KeyCode == Keys.A && e.Control)
				{
					e.Handled = true;
					InsertActivity();
				}

				// Suchen
				if (e.KeyCode == Keys.F && e.Control)
				{
					e.Handled = true;
					if (lvwPrivacyPermission.Focused)
					{
						// Suchfeld darstellen
						ScreenHandler.SearchList(lvwPrivacyPermission, "");
					}
					else if (lvwCategories.Focused)
					{
						// Suchfeld darstellen
						ScreenHandler.SearchList(this.lvwCategories, "");
					}
					else if (this.lvwFree.Focused)
					{
						// Suchfeld darstellen
						ScreenHandler.SearchList(this.lvwFree, "");
					}
					else
					{
						RecordSearch();
					}
				}

				// Window-Handler
				if (!e.Handled)
				{
					if (e.KeyCode != Keys.F2)
					{
						AppRoutines.WindowHandler(e, mclsAppSettings);
					}
				}
			}
			catch (Exception)
			{
				// nichts tun (bei release)
			}
		}

		/// <summary>
		/// Print and Print Screen print the address; this is checked on key up, not in
		/// frmAdress_KeyDown.
		/// </summary>
		private void frmAdress_KeyUp(object eventSender, KeyEventArgs eventArgs)
		{
			// key handling form key up
			if (eventArgs.KeyCode == Keys.Snapshot || eventArgs.KeyCode == Keys.Print)
			{
				eventArgs.Handled = true;
				PrintAdress();
			}
		}
	}
}
