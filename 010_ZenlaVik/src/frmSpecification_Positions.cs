/*
 * Edit form for one specification position. The first tab holds the position's own fields and a
 * price block, where material and salary each have a purchase price, a surcharge percent and a
 * sales price. The second tab lists the position's detail lines in a grid with their summed salary
 * and material. Load calls mclsPosition.SetupForm, builds the grid, displays the record and its
 * sums, then applies the edit mode set by the caller in mbCanEdit. Editing a price field
 * recomputes its partner field and the totals. Adding, editing or deleting a detail line reloads
 * the grid and overwrites the four price fields from the detail sums.
 */
using System;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

using DevExpress.XtraEditors.Controls;
using ZallaFen;

namespace ZenlaVik {
	public partial class frmSpecification_Positions : DevExpress.XtraEditors.XtraForm {
		// ----------------------------------------------------------------
		// Klassendefinition
		// ----------------------------------------------------------------
		private AppSettings mclsAppSettings;
		/// <summary>
		/// Position record handed in by the caller; the form reads and writes it, and its Details
		/// object supplies and edits the grid rows.
		/// </summary>
		private ZenlaVik.Tables.Specification_Positions mclsPosition;

		/// <summary>
		/// Last mode applied by DetailsSwitchEditMode.
		/// </summary>
		private bool mbEditmode;
		/// <summary>
		/// Backing field of IsModified; CancelEdit only prompts to save when it is true.
		/// </summary>
		private bool mbEditFlag;
		/// <summary>
		/// Set to true after DetailsUpdate succeeds, so the caller can tell after the dialog closes
		/// whether the record was saved.
		/// </summary>
		public bool mbOkClicked;
		/// <summary>
		/// Read once in Load to choose between opening editable and opening read-only, so the
		/// caller must set it before showing the form.
		/// </summary>
		public bool mbCanEdit;

		// ----------------------------------------------------------------
		// Initialisierung
		// ----------------------------------------------------------------
		public frmSpecification_Positions(AppSettings clsX, ZenlaVik.Tables.Specification_Positions clsPosition) {
			// Übergabewerte speichern
			mclsAppSettings = clsX;
			// Runs on the form before InitializeComponent creates its controls, while SetupForm
			// below runs after they exist.
			mclsAppSettings.SetFormValues(this);

			InitializeComponent();

			mclsAppSettings.SetupForm(this);
			mclsPosition = clsPosition;
		}


		private bool IsModified {
			get {
				return mbEditFlag;
			}
			set {
				mbEditFlag = value;
			}
		}

		// ----------------------------------------------------------------
		// Formularladevorgang nach dem Instanzieren
		// ----------------------------------------------------------------
		private void frmSpecification_Positions_Load(object sender, System.EventArgs e) {
			// DisplaySums reads grdPositions.DataSource, so it must run after RecordDisplay has
			// filled the grid.
			mclsPosition.SetupForm(this);
			SetupGrid();
			// Schriftart setzen
			ZallaFen.SDGridHelper.SetFont(grdPositions, ZallaFen.GlobalSettings.WinFormsDefaultFontName, -1f);
			// Kontextmenue für Memofeld hinzufuegen
			ptxtComment.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(mclsAppSettings.ExtendDefaultDevExpressPopup);
			// Both multi-line fields get the extended popup menu from AppSettings.
			ptxtDescription.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(mclsAppSettings.ExtendDefaultDevExpressPopup);

			RecordDisplay();
			DisplaySums();
			DetailsSwitchEditMode(mbCanEdit);
			if (mbCanEdit) {
				ActiveControl = ptxtID;
			}
			// Cleared after all fields are populated, so that loading does not count as a user
			// change.
			IsModified = false;
		}

		/// <summary>
		/// Closing is cancelled when CancelEdit returns false, that is when the user chose Cancel
		/// in the save prompt or the save failed.
		/// </summary>
		private void frmSpecification_Positions_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
			// Aenderungen noch nicht gespeichert
			e.Cancel = !CancelEdit();
		}

		#region events
		/// <summary>
		/// Only a loaded record is switched into edit mode, but the controls are unlocked in either
		/// case.
		/// </summary>
		private void btnEdit_Click(object sender, System.EventArgs e) {
			// Editiervorgang
			if (!mclsPosition.IsNothing) {
				mclsPosition.Edit();
			}
			DetailsSwitchEditMode(true);
			ptxtID.Focus();
		}

		/// <summary>
		/// The form closes only if the save succeeded; DetailsUpdate clears IsModified, so the
		/// Closing handler lets the form close without prompting again.
		/// </summary>
		private void btnCheck_Click(object sender, System.EventArgs e) {
			if (DetailsUpdate()) {
				Close();
			}
		}

		/// <summary>
		/// Goes through the Closing handler, which may ask to save pending changes.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e) {
			Close();
		}

		#region txtRechnungsPosition_TextChanged()
		/// <summary>
		/// The Focused check stops a cascade: the Recalc methods set other fields' Text, which
		/// raises their EditValueChanged too, but those fields are not focused and so do nothing.
		/// Example: purchase 80 with surcharge 25 gives a material price of 100.
		/// </summary>
		private void ptxtMaterialPricePurchase_EditValueChanged(object sender, System.EventArgs e) {
			if((sender as Control).Focused) {
				RecalcMaterial();
				SetSums();
			}
		}

		private void ptxtSalaryPricePurchase_EditValueChanged(object sender, System.EventArgs e) {
			if((sender as Control).Focused) {
				RecalcSalary();
				SetSums();
			}
		}

		private void ptxtSurchargeMaterial_EditValueChanged(object sender, System.EventArgs e) {
			if((sender as Control).Focused) {
				RecalcMaterial();
				SetSums();
			}
		}

		private void ptxtSurchargeSalary_EditValueChanged(object sender, System.EventArgs e) {
			if((sender as Control).Focused) {
				RecalcSalary();
				SetSums();
			}
		}

		/// <summary>
		/// A sales price typed in by the user works the other way: it derives the surcharge from
		/// the purchase price.
		/// </summary>
		private void ptxtMaterialPrice_EditValueChanged(object sender, System.EventArgs e) {
			if((sender as Control).Focused) {
				RecalcMaterialSurcharge();
				SetSums();
			}
		}

		private void ptxtSalaryPrice_EditValueChanged(object sender, System.EventArgs e) {
			if((sender as Control).Focused) {
				RecalcSalarySurcharge();
				SetSums();
			}
		}

		#endregion
		#endregion

		/// <summary>
		/// Group rows show the column caption, or the column's name if the caption is empty, then
		/// the group value and the child count, e.g. "Menge: 5 (Anzahl = 3)".
		/// </summary>
		private void GridViewPositions_CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e) {
			GridView view = sender as GridView;
			GridGroupRowInfo groupRow = e.Info as GridGroupRowInfo;
			string caption = groupRow.Column.Caption;
			if(string.IsNullOrEmpty(caption))
				caption = groupRow.Column.ToString();
			groupRow.GroupText = caption + ": " + DataHandler.CString(groupRow.EditValue) + " (Anzahl = " + view.GetChildRowCount(e.RowHandle) + ")";
		}

		#region GridView Right-Mouse Gridmenü
		/// <summary>
		/// Rechtsklick in das Grid, um das Standard-Kontextmenue einzublenden
		/// </summary>
		private void GridViewPositions_ShowGridMenu(object sender, DevExpress.XtraGrid.Views.Grid.GridMenuEventArgs e) {
			// Only the Row and User menu types are replaced by the application's "GridStandard"
			// menu; this handler leaves other menu types untouched.
			try {
				if(e.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.Row || e.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.User) {
					// Nur im Standard-MenueTyp anzeigen. Im eigenen MenueTyp nur das spezielle Kontextmenue anzeigen.
					mclsAppSettings.SetMenuSource(grdPositions);
					// SetMenuSource runs first so that the menu built next acts on this grid.
					mclsAppSettings.ContextMenue("GridStandard", false, false, true, true).Show(grdPositions, e.HitInfo.HitPoint);
				}
			}
			catch(Exception ex) {
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}
		#endregion

		#region Auflistungsgrid
		/// <summary>
		/// Position bearbeiten
		/// </summary>
		private void gridControl1_DoubleClick(object sender, System.EventArgs e) {
			// A double-click opens the same detail editor as btnEdit1.
			EditDetails();
		}

		private void btnNew1_Click(object sender, System.EventArgs e) {
			AddDetails();
		}

		private void btnEdit1_Click(object sender, System.EventArgs e) {
			EditDetails();
		}

		private void btnDelete1_Click(object sender, System.EventArgs e) {
			DeleteDetails();
		}
		#endregion

		/// <summary>
		/// Online-Hilfe wurde aufgerufen
		/// </summary>
		private void frmSpecification_Positions_HelpRequested(object sender, HelpEventArgs hlpevent) {
			AppRoutines.DisplayHelp(this, "stamm_stuecklisten_2.htm");
			hlpevent.Handled = true;
		}

		/// <summary>
		/// Draws the form border using the globally configured default font.
		/// </summary>
		protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter() {
			return new XtraFormPainter(this, LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
		}

		protected override void Dispose(bool disposing)
		{
			// Stores the form values through AppSettings before the components and the base form
			// are disposed.
			mclsAppSettings.SetIniFormValues(this);
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Aenderungen prüfen und evtl. zuruecksetzen
		/// </summary>
		/// <returns>Rueckmeldung für Schliessen des Forms</returns>
		private bool CancelEdit() {
			// Abbruch?
			bool Erg = true;

			// Returns true to allow closing. Yes closes only if the save succeeds, No discards and
			// closes, and any other answer keeps the form open. With no changes it returns true
			// without asking.
			try {
				// Aenderungen vorhanden?
				if (IsModified) {
					switch (mclsAppSettings.ExHandler.DlgSaveChanges()) {
						case DialogResult.Yes:
							// Aenderungen übernehmen
							Erg = DetailsUpdate();
							break;
						case DialogResult.No:
							// Aenderungen abbrechen, aber Schliessen
							Erg = true;
							break;
						default:
							// Abbruch, nicht schliessen
							Erg = false;
							break;
					}
					// The form leaves edit mode only when it is really going to close.
					if (Erg) {
						DetailsSwitchEditMode(false);
					}
				}
				return Erg;
			} catch (Exception ex) {
				mclsAppSettings.ExHandler.ShowException(ex);
				return Erg;
			}
		}

		#region Grid

		#region SetupGrid()
		/// <summary>
		/// Grid
		/// </summary>
		private void SetupGrid() {
			// Grid für Positionen initalisieren
			try {
				// Each column is added both to the band and to the view, which is why both
				// collections are cleared before the columns are rebuilt.
				GridViewPositions.BeginUpdate();

				GridViewPositions.Columns.Clear();
				gridBandPositions.Columns.Clear();

				DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn clmNew1;
				clmNew1 = AppRoutines.GetDefaultColumn("PosNr", "Positionsnummer", false, 100, false, true);
				gridBandPositions.Columns.Add(clmNew1);
				GridViewPositions.Columns.Add(clmNew1);

				clmNew1 = AppRoutines.GetDefaultColumn("PositionNumber", "Position", false, 60, false, true);
				gridBandPositions.Columns.Add(clmNew1);
				GridViewPositions.Columns.Add(clmNew1);

				clmNew1 = AppRoutines.GetDefaultColumn("Line", "Zeile", true, 40, false, true);
				gridBandPositions.Columns.Add(clmNew1);
				GridViewPositions.Columns.Add(clmNew1);

				clmNew1 = AppRoutines.GetDefaultColumn("IdArticle", "Artikelnummer", true, 60, false, true);
				gridBandPositions.Columns.Add(clmNew1);
				GridViewPositions.Columns.Add(clmNew1);

				clmNew1 = AppRoutines.GetDefaultColumn("DescriptionLine1", "Kurztext 1", true, 80, false, true);
				gridBandPositions.Columns.Add(clmNew1);
				GridViewPositions.Columns.Add(clmNew1);

				clmNew1 = AppRoutines.GetDefaultColumn("Quantity", "Menge", true, 40, false, true);
				gridBandPositions.Columns.Add(clmNew1);
				GridViewPositions.Columns.Add(clmNew1);

				clmNew1 = AppRoutines.GetDefaultColumn("PriceUnit", "Preiseinheit", true, 40, false, true);
				gridBandPositions.Columns.Add(clmNew1);
				GridViewPositions.Columns.Add(clmNew1);

				clmNew1 = AppRoutines.GetDefaultColumn("Measure", "EH", true, 30, false, true);
				gridBandPositions.Columns.Add(clmNew1);
				GridViewPositions.Columns.Add(clmNew1);

				clmNew1 = AppRoutines.GetDefaultColumn("Minutes", "Min.", true, 30, false, true);
				gridBandPositions.Columns.Add(clmNew1);
				GridViewPositions.Columns.Add(clmNew1);

                // The Excl columns hold purchase amounts and get the purchase background colour;
                // DisplaySums totals them into the purchase price fields.
                clmNew1 = AppRoutines.GetDefaultColumn("SalaryCalculatedExcl", "Lohn EK", true, 60, false, true);
                clmNew1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
                clmNew1.DisplayFormat.FormatString = "{0:c2}";
                clmNew1.AppearanceCell.BackColor = mclsAppSettings.ListColor_PurchasePrice;
                clmNew1.AppearanceCell.Options.UseBackColor = true;
                gridBandPositions.Columns.Add(clmNew1);
                GridViewPositions.Columns.Add(clmNew1);

				// The sales-side amount columns get the sales background colour, so purchase and
				// sales columns can be told apart.
				clmNew1 = AppRoutines.GetDefaultColumn("SalaryCalculated", "Lohn", true, 60, false, true);
                clmNew1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
                clmNew1.DisplayFormat.FormatString = "{0:c2}";
                clmNew1.AppearanceCell.BackColor = mclsAppSettings.ListColor_SalesPrice;
                clmNew1.AppearanceCell.Options.UseBackColor = true;
                gridBandPositions.Columns.Add(clmNew1);
				GridViewPositions.Columns.Add(clmNew1);

                clmNew1 = AppRoutines.GetDefaultColumn("MaterialCalculatedExcl", "Material EK", true, 60, false, true);
                clmNew1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
                clmNew1.DisplayFormat.FormatString = "{0:c2}";
                clmNew1.AppearanceCell.BackColor = mclsAppSettings.ListColor_PurchasePrice;
                clmNew1.AppearanceCell.Options.UseBackColor = true;
                gridBandPositions.Columns.Add(clmNew1);
                GridViewPositions.Columns.Add(clmNew1);

                clmNew1 = AppRoutines.GetDefaultColumn("MaterialCalculated", "Material", true, 60, false, true);
                clmNew1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
                clmNew1.DisplayFormat.FormatString = "{0:c2}";
                clmNew1.AppearanceCell.BackColor = mclsAppSettings.ListColor_SalesPrice;
                clmNew1.AppearanceCell.Options.UseBackColor = true;
                gridBandPositions.Columns.Add(clmNew1);
				GridViewPositions.Columns.Add(clmNew1);

                // The position price column is currency-formatted but uses the default cell
                // colour.
                clmNew1 = AppRoutines.GetDefaultColumn("PosPrice", "Preis", true, 60, false, true);
                clmNew1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
                clmNew1.DisplayFormat.FormatString = "{0:c2}";
                gridBandPositions.Columns.Add(clmNew1);
				GridViewPositions.Columns.Add(clmNew1);

				GridViewPositions.EndUpdate();
			} catch (Exception ex) {
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}
		#endregion

		#endregion

		#region Datensatz anzeigen
		/// <summary>
		/// Anzeige der Detaildaten
		/// </summary>
		private void RecordDisplay() {
			// SetSums(true) recomputes only the DB field from the loaded prices and keeps the
			// stored piece prices shown.
			try {
				// Datensatz anzeigen
				if (!mclsPosition.IsNothing) {
					mclsPosition.DisplayAtForm(this);
					FillGridRecords();
					SetSums(true);
				}
			} catch (Exception ex) {
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Datensaetze im Grid anzeigen
		/// </summary>
		private void FillGridRecords() {
			try {
				if (!mclsPosition.IsNothing) {
					// DisplaySums casts DataSource back to DataTable, so the grid source has to
					// stay a DataTable.
					DataTable oTable = mclsPosition.Details.Query();
					// Daten im Grid anzeigen
					grdPositions.BeginUpdate();
					grdPositions.DataSource = oTable;
					grdPositions.EndUpdate();
				}
			} catch (Exception ex) {
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}
		#endregion

		#region CRUD
		/// <summary>
		/// Datensatz ändern
		/// </summary>
		/// <returns>true, wenn Änderung erfolgreich</returns>
		private bool DetailsUpdate() {
			// For a new record, the typed position number is taken before the input check. Any
			// exception from the check, the accept or the update is shown, and the method returns
			// false, so the caller keeps the form open.
			try {
				if (mclsPosition.EditMode == ZallaFen.TableHandler.enuEditModes.NewRecord) {
					mclsPosition.PositionNumber = ptxtID.Text;
				}
				// Eingabedaten prüfen
				ScreenHandler.CheckInput(this);
				mclsPosition.AcceptFromForm(this);
				// Naechste automatische PositionNumber ermitteln
				if (string.IsNullOrEmpty(DataHandler.CString(mclsPosition.PositionNumber))) {
					DataTable oTable = mclsPosition.Query(mclsPosition.IdBook.ToString(), mclsPosition.GroupNumber.ToString(), mclsPosition.SubGroupNumber.ToString());
					if (0 == oTable.Rows.Count) {
						mclsPosition.PositionNumber = "1";
					} else {
						string sValue = "";
						object oMax = oTable.Compute("MAX(PositionNumber)", "");
						if (DataHandler.IsNumeric(oMax)) {
							sValue = (DataHandler.CInt(oMax) + 1).ToString();
						} else {
							sValue = DataHandler.CString(oMax) + "-A";
						}
						mclsPosition.PositionNumber = sValue;
					}
					// Writes the generated number back so the field matches the saved record.
					ptxtID.Text = mclsPosition.PositionNumber.ToString();
				}
				// PosNr joins group, subgroup and position with spaces; for example 3, 12 and 8
				// give "3 12 8".
				mclsPosition.PosNr = mclsPosition.GroupNumber.ToString() + " " + mclsPosition.SubGroupNumber.ToString() + " " + mclsPosition.PositionNumber.ToString();
				mclsPosition.Update();
				mbOkClicked = true;
				IsModified = false;
				return true;
			} catch (Exception ex) {
				mclsAppSettings.ExHandler.ShowException(ex);
				return false;
			}
		}
		#endregion

		#region DetailsSwitchEditMode()
		/// <summary>
		/// Fenster auf Editiermodus schalten
		/// </summary>
		private void DetailsSwitchEditMode(bool bAllowEdit) {
			// The edit button is enabled only outside edit mode, and the save and detail buttons
			// only inside it.
			try {
				// Editiermodus-Schalter aktiv?
				btnEdit.Enabled = !bAllowEdit;
				btnCheck.Enabled = bAllowEdit;
				btnNew1.Enabled = bAllowEdit;
				btnEdit1.Enabled = bAllowEdit;
				btnDelete1.Enabled = bAllowEdit;

				// Alle Steuerelemente im Fenster setzen
				ScreenHandler.SetEditMode(this, bAllowEdit);

				// Hier manuell Defaults setzen:
				ScreenHandler.SetEditMode(ptxtID, bAllowEdit);
				// These overrides must follow the form-wide SetEditMode, because it would
				// otherwise unlock them. The subgroup and the computed totals stay read-only in
				// every mode.
				ScreenHandler.SetEditMode(ptxtSubGroupNumber, false);
				ScreenHandler.SetEditMode(ptxtPiecePriceSales, false);
				ScreenHandler.SetEditMode(ptxtPiecePricePurchase, false);
				ScreenHandler.SetEditMode(ptxtSumMaterial, false);
				ScreenHandler.SetEditMode(ptxtSumSalary, false);
				ScreenHandler.SetEditMode(ptxtDB, false);
				if (bAllowEdit) {
					// Textfeld aktivieren
					ptxtID.Focus();
				}
				mbEditmode = bAllowEdit;

			} catch (Exception ex) {
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}
		#endregion

		#region private void DisplaySums() {
		private void SetSums() {
			SetSums(false);
		}

		/// <summary>
		/// Purchase piece price is salaryPP plus materialPP, sales piece price is salaryPrice plus
		/// materialPrice, and DB is their difference. Example: salary 40/50 and material 100/120
		/// give 140, 170 and DB 30. bSetOnlyDb updates only DB.
		/// </summary>
		private void SetSums(bool bSetOnlyDb) {
			try {
				double salaryPP = DataHandler.CDouble(ptxtSalaryPricePurchase.Text);
				double materialPP = DataHandler.CDouble(ptxtMaterialPricePurchase.Text);

				double salaryPrice = DataHandler.CDouble(ptxtSalaryPrice.Text);
				double materialPrice = DataHandler.CDouble(ptxtMaterialPrice.Text);

				if (!bSetOnlyDb) {
					ptxtPiecePricePurchase.Text = DataHandler.FormatPrice(salaryPP + materialPP, 3);
					ptxtPiecePriceSales.Text = DataHandler.FormatPrice(salaryPrice + materialPrice, 3);
				}
				ptxtDB.Text = DataHandler.FormatPrice(salaryPrice + materialPrice - (salaryPP + materialPP), 3);
			} catch (Exception ex) {
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		private void DisplaySums() {
			DisplaySums(false);
		}

		/// <summary>
		/// Sums the four amount columns of the grid's table, and the totals stay 0 when no
		/// DataSource is set. The two sum fields get the currency symbol appended. With
		/// bSetNewValues, the sales price fields are set from the Calculated sums and the purchase
		/// fields from the CalculatedExcl sums.
		/// </summary>
		private void DisplaySums(bool bSetNewValues) {
			try {
				double salaryCalculated = 0;
				double materialCalculated = 0;
				double salaryCalculatedExcl = 0;
				double materialCalculatedExcl = 0;

				if(grdPositions.DataSource != null) {
					DataTable sumTable = (DataTable)grdPositions.DataSource;
					salaryCalculated = DataHandler.CDouble(sumTable.Compute("sum(SalaryCalculated)", ""));
					materialCalculated = DataHandler.CDouble(sumTable.Compute("sum(MaterialCalculated)", ""));
					salaryCalculatedExcl = DataHandler.CDouble(sumTable.Compute("sum(SalaryCalculatedExcl)", ""));
					materialCalculatedExcl = DataHandler.CDouble(sumTable.Compute("sum(MaterialCalculatedExcl)", ""));
				}
				ptxtSumSalary.Text = DataHandler.FormatPrice(salaryCalculated, 3) + " " + mclsAppSettings.IniValues.CurrencySymbol1;
				ptxtSumMaterial.Text = DataHandler.FormatPrice(materialCalculated, 3) + " " + mclsAppSettings.IniValues.CurrencySymbol1;
				if (bSetNewValues) {
					ptxtMaterialPrice.Text = DataHandler.FormatPrice(materialCalculated, 3);
					ptxtSalaryPrice.Text = DataHandler.FormatPrice(salaryCalculated, 3);
					ptxtMaterialPricePurchase.Text = DataHandler.FormatPrice(materialCalculatedExcl, 3);
					ptxtSalaryPricePurchase.Text = DataHandler.FormatPrice(salaryCalculatedExcl, 3);
				}
			} catch (Exception ex) {
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		#endregion

		#region private void RecalcMaterial() {
		/// <summary>
		/// Price = PP × (1 + SC/100). If the conversion throws, Erg stays 0, and 0 is still written
		/// to the field.
		/// </summary>
		private void RecalcMaterial() {
			double Erg = 0.0;
			try {
				double PP = DataHandler.CDouble(ptxtMaterialPricePurchase.Text);
				double SC = DataHandler.CDouble(ptxtSurchargeMaterial.Text);
				Erg = PP + ( PP * (SC / 100.0) );
			} catch (Exception ex) {
				mclsAppSettings.ExHandler.ShowException(ex);
			}
			ptxtMaterialPrice.Text = DataHandler.FormatPrice(Erg, 3);
		}
		#endregion

		#region private void RecalcSalary() {
		/// <summary>
		/// Same formula for salary: purchase 50 with surcharge 20 gives 60.
		/// </summary>
		private void RecalcSalary() {
			double Erg = 0.0;
			try {
				double PP = DataHandler.CDouble(ptxtSalaryPricePurchase.Text);
				double SC = DataHandler.CDouble(ptxtSurchargeSalary.Text);
				Erg = PP + ( PP * ( SC / 100.0 ) );
			} catch (Exception ex) {
				mclsAppSettings.ExHandler.ShowException(ex);
			}
			ptxtSalaryPrice.Text = DataHandler.FormatPrice(Erg, 3);
		}
		#endregion

		#region private void RecalcSalarySurcharge() {
		/// <summary>
		/// Inverse of RecalcSalary. With PP 100 and SP 120, (1 − 1.2) × 100 = −20 before the
		/// NegateValue step. A PP of 0 makes this double division yield Infinity or NaN instead of
		/// throwing.
		/// </summary>
		private void RecalcSalarySurcharge() {
			double Erg = 0.0;
			try {
				double PP = DataHandler.CDouble(ptxtSalaryPricePurchase.Text);
				double SP = DataHandler.CDouble(ptxtSalaryPrice.Text);
				Erg = ( 1 - SP / PP ) * 100;
				Erg = DataHandler.CDouble(DataHandler.NegateValue(Erg) * -1f);
			} catch (Exception ex) {
				mclsAppSettings.ExHandler.ShowException(ex);
			}
			ptxtSurchargeSalary.Text = DataHandler.FormatPrice(Erg, 3);
		}
		#endregion

		#region private void RecalcMaterialSurcharge() {
		/// <summary>
		/// Inverse of RecalcMaterial, using the material purchase and sales prices.
		/// </summary>
		private void RecalcMaterialSurcharge() {
			double Erg = 0.0;
			try {
				double PP = DataHandler.CDouble(ptxtMaterialPricePurchase.Text);
				double MP = DataHandler.CDouble(ptxtMaterialPrice.Text);
				Erg = ( 1 - MP / PP ) * 100;
				Erg = DataHandler.CDouble(DataHandler.NegateValue(Erg) * -1f);
			} catch (Exception ex) {
				mclsAppSettings.ExHandler.ShowException(ex);
			}
			ptxtSurchargeMaterial.Text = DataHandler.FormatPrice(Erg, 3);
		}
		#endregion

		#region CRUD für Detailliste

		/// <summary>
		/// An unsaved new position is stored first so the detail line has a saved parent; if that
		/// save fails, no line is added. The new detail line is then numbered with
		/// Details.NextLine.
		/// </summary>
		private bool AddDetails() {
			bool Erg = false;
			try {
				if (mclsPosition.EditMode == ZallaFen.TableHandler.enuEditModes.NewRecord) {
					if (!DetailsUpdate()) {
						return false;
					}
				}

				mclsPosition.Details.Add();
				mclsPosition.Details.Line = mclsPosition.Details.NextLine();
				frmSpecification_PositionsDetails frmDetails = new frmSpecification_PositionsDetails(mclsAppSettings, mclsPosition.Details);
				// Modal; the result is read from mbOkClicked before the dialog is disposed.
				frmDetails.ShowDialog();
				Erg = frmDetails.mbOkClicked;
				frmDetails.Dispose();
				if (Erg) {
					FillGridRecords();
					// Order matters: the price fields are first overwritten from the new detail
					// sums, then the surcharges are derived from them, and SetSums last updates
					// the piece prices and DB.
					DisplaySums(true);
					RecalcMaterialSurcharge();
					RecalcSalarySurcharge();
					SetSums();
				}
			} catch (Exception ex) {
				mclsAppSettings.ExHandler.ShowException(ex);
			}
			return Erg;
		}

		private bool EditDetails() {
			bool Erg = false;
			try {
				// Returns without doing anything in NoEdit mode, so a double-click on a read-only
				// record opens nothing.
				if (mclsPosition.EditMode == ZallaFen.TableHandler.enuEditModes.NoEdit) {
					return false;
				}
				// Edit
				if (GridViewPositions.GetFocusedRow() != null) {
					// The focused row's Line value selects which detail record Details.Read loads
					// for the dialog.
					string sLine = GridViewPositions.GetFocusedRowCellValue("Line").ToString();
					// Einzelpositionsformular anzeigen
					if (mclsPosition.Details.Read(sLine)) {
						frmSpecification_PositionsDetails frmDetails = new frmSpecification_PositionsDetails(mclsAppSettings, mclsPosition.Details);
						frmDetails.ShowDialog();
						Erg = frmDetails.mbOkClicked;
						frmDetails.Dispose();
						if (Erg) {
							FillGridRecords();
							DisplaySums(true);
							RecalcMaterialSurcharge();
							RecalcSalarySurcharge();
							SetSums();
						}
					}
				}
			} catch (Exception ex) {
				mclsAppSettings.ExHandler.ShowException(ex);
			}
			return Erg;
		}

		private bool DeleteDetails() {
			bool Erg = false;
			try {
				// There is no EditMode check here; outside edit mode, btnDelete1 is disabled by
				// DetailsSwitchEditMode.
				if (GridViewPositions.GetFocusedRow() != null) {
					string sLine = GridViewPositions.GetFocusedRowCellValue("Line").ToString();
					if (mclsPosition.Details.Read(sLine)) {
						Erg = mclsPosition.Details.Delete(true);
						// Grid aktualisieren
						if (Erg) {
							// Same refresh sequence as after adding, so the prices follow the
							// remaining detail lines.
							FillGridRecords();
							DisplaySums(true);
							RecalcMaterialSurcharge();
							RecalcSalarySurcharge();
							SetSums();
						}
					}
				}
			} catch (Exception ex) {
				mclsAppSettings.ExHandler.ShowException(ex);
			}
			return Erg;
		}
		#endregion
	}
}
