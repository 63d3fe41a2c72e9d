/*
 * Collects a year, a month or a run of quarters, a date column, document types and accounts, then
 * builds a journal report from voucher rows and prints or previews it. The print and preview
 * buttons both call RecordPrint. RecordPrint can first check and regenerate faulty vouchers, then
 * fills a hidden report editor with header fields, one detail row per voucher and closing totals.
 * Load picks the previous month as the default and binds the two account pickers to the accounts
 * table of the Vouchers instance built in the constructor.
 */
#pragma warning disable CS0108

using AlneZo;
using SDImages;
using ZallaFen;
using ZallaFen.Controls.IO;
using ZallaFen.DBConnection;
using ZenlaVik.Tables;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace ZenlaVik
{
	public class frmPrintJournal : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Created in the constructor and read in Load, where it supplies the accounts table for
		/// both account pickers.
		/// </summary>
		private Vouchers mclsVouchers;
		/// <summary>
		/// Shared application context used for the connection, dialogs, exception display, demo
		/// mode and saving and restoring form settings.
		/// </summary>
		private AppSettings mclsAppSettings;

		#region Private Methods
		/// <summary>
		/// With bPreview false the report is printed and the editor disposed; with true the filled
		/// editor is left open for the user. Any exception is shown and the editor, if one was
		/// created, is disposed.
		/// </summary>
		private void RecordPrint(bool bPreview)
		{
			frmReportsEditor frmPrint = null;
			FormWindowState oldState = FormWindowState.Normal;
			try
			{
				string strDateField;
				// Index 0 filters on DateOfVoucher; any other index filters on DateOfPayment. The
				// column name is inserted into the Year and MONTH calls of the query.
				if (radioGroupDate.SelectedIndex == 0)
				{
					strDateField = "DateOfVoucher";
				}
				else
				{
					strDateField = "DateOfPayment";
				}

				int iStartMonth = 0;
				// -1 marks that no quarter was chosen, so the range later shrinks to the single
				// month in iStartMonth.
				int iEndMonth = -1;
				string strSqlAccount = "";

				// The month radio index maps to index plus one; for example index 4 gives month 5.
				if (radioGroupMonth.SelectedIndex == 0)
				{
					iStartMonth = 1;
				} // Januar
				if (radioGroupMonth.SelectedIndex == 1)
				{
					iStartMonth = 2;
				} // Februar
				if (radioGroupMonth.SelectedIndex == 2)
				{
					iStartMonth = 3;
				} // März
				if (radioGroupMonth.SelectedIndex == 3)
				{
					iStartMonth = 4;
				} // April
				if (radioGroupMonth.SelectedIndex == 4)
				{
					iStartMonth = 5;
				} // Mai
				if (radioGroupMonth.SelectedIndex == 5)
				{
					iStartMonth = 6;
				} // Juni
				if (radioGroupMonth.SelectedIndex == 6)
				{
					iStartMonth = 7;
				} // Juli
				if (radioGroupMonth.SelectedIndex == 7)
				{
					iStartMonth = 8;
				} // August
				if (radioGroupMonth.SelectedIndex == 8)
				{
					iStartMonth = 9;
				} // September
				if (radioGroupMonth.SelectedIndex == 9)
				{
					iStartMonth = 10;
				} // Oktober
				if (radioGroupMonth.SelectedIndex == 10)
				{
					iStartMonth = 11;
				} // November
				if (radioGroupMonth.SelectedIndex == 11)
				{
					iStartMonth = 12;
				} // Desember
				// A checked quarter overrides the month choice. Single quarters are tested in
				// order, so the last checked one wins unless a combination below matches. With
				// quarters 1 and 3 checked, no combination matches and the range is 7 to 9.
				if (chkQuarter1.Checked)
				{
					iStartMonth = 1;
					iEndMonth = 3;
				} // 1. Quartal
				if (chkQuarter2.Checked)
				{
					iStartMonth = 4;
					iEndMonth = 6;
				} // 2. Quartal
				if (chkQuarter3.Checked)
				{
					iStartMonth = 7;
					iEndMonth = 9;
				} // 3. Quartal
				if (chkQuarter4.Checked)
				{
					iStartMonth = 10;
					iEndMonth = 12;
				} // 4. Quartal
				// Only contiguous combinations widen the range; for example quarters 2 and 3 give
				// months 4 to 9.
				if (chkQuarter1.Checked && chkQuarter2.Checked && !chkQuarter3.Checked && !chkQuarter4.Checked)
				{
					iStartMonth = 1;
					iEndMonth = 6;
				} // 1. und 2. Quartal
				if (chkQuarter1.Checked && chkQuarter2.Checked && chkQuarter3.Checked && !chkQuarter4.Checked)
				{
					iStartMonth = 1;
					iEndMonth = 9;
				} // 1. bis 3. Quartal
                if (chkQuarter1.Checked && chkQuarter2.Checked && chkQuarter3.Checked && chkQuarter4.Checked)
				{
					iStartMonth = 1;
					iEndMonth = 12;
				} // 1. bis 4. Quartal
				if (chkQuarter2.Checked && chkQuarter3.Checked && !chkQuarter1.Checked && !chkQuarter4.Checked)
				{
					iStartMonth = 4;
					iEndMonth = 9;
				} // 2. bis 3. Quartal
				if (chkQuarter2.Checked && chkQuarter3.Checked && chkQuarter4.Checked && !chkQuarter1.Checked)
				{
					iStartMonth = 4;
					iEndMonth = 12;
				} // 2. bis 4. Quartal
				if (chkQuarter3.Checked && chkQuarter4.Checked && !chkQuarter1.Checked && !chkQuarter2.Checked)
				{
					iStartMonth = 7;
					iEndMonth = 12;
				} // 3. und 4. Quartal
				// No quarter was checked, so the range covers exactly the selected month.
				if (iEndMonth == -1)
				{
					iEndMonth = iStartMonth;
				}
				// The SQL fragment and the id list are built side by side. The fragment filters
				// the journal query and the list feeds the voucher check. With all three type
				// boxes cleared, neither filters and every document type is included.
				string strSqlDocTypes = "";
				List<int> docTypeIdList = new List<int>();
				if (chkDocsPurchase.Checked || chkDocsSale.Checked || chkDocsCashSale.Checked)
				{
					strSqlDocTypes = " AND (IdDocType IN (";
					if (chkDocsSale.Checked)
					{
						strSqlDocTypes += "30,35,"; // Ausgangsrechnung, Ausgangsgutschrift
                        docTypeIdList.Add(30);
						docTypeIdList.Add(35);
					}
					if (chkDocsCashSale.Checked)
					{
						strSqlDocTypes += "45,"; // Barverkauf
						docTypeIdList.Add(45);
					}
					if (chkDocsPurchase.Checked)
					{
						strSqlDocTypes += "59,55,50,"; // Eingangsrechnungen/-gutschriften
						docTypeIdList.Add(59);
						docTypeIdList.Add(55);
						docTypeIdList.Add(50);
					}
					// Drops the trailing comma and closes both parentheses; sale plus cash sale
					// gives " AND (IdDocType IN (30,35,45))".
					strSqlDocTypes = strSqlDocTypes.Remove(strSqlDocTypes.Length - 1, 1) + "))";
				}

				// Looks for documents with faulty vouchers from the first day of the start month
				// to the last day of the end month. New vouchers are generated only after the user
				// confirms both the list and the warning. If generation returns false, nothing is
				// printed; if the user declines, printing goes on with the existing vouchers.
				if (chkCheckVouchers.Checked)
				{
					// alle Buchungen des Zeitraums ermittlen
					DataTable dtDocs = AppRoutines.DocsWithWrongVoucher(new DateTime(DataHandler.CInt(txtYear.Text), iStartMonth, 1), DateTimeUtilities.LastDayOfMonth(new DateTime(DataHandler.CInt(txtYear.Text), iEndMonth, 1)), docTypeIdList, mclsAppSettings, ExHandler.enuExHandling.Throw);
					if (dtDocs.Rows.Count > 0)
					{
						string msg = "Fehlerhafte Buchungen ermittelt !" + Environment.NewLine + "Wollen Sie für diese Dokumente neue Buchungen erzeugen ?";
						DialogResult dlgr = frmSelectResult.ShowSelectDialog(dtDocs, Top + 20, Left + 20, Height - 40, Width - 40, msg, Handle);
						if (dlgr == DialogResult.OK && mclsAppSettings.DisplayDialog("Wollen Sie wirklich die bestehenden Buchungen löschen und neue Buchungen erstellen ?") == DialogResult.Yes)
						{
							if (!(AppRoutines.GenerateVouchers(dtDocs, mclsAppSettings, ExHandler.enuExHandling.Throw)))
							{
								return;
							}
						}
					}
				}

				// Opens the report editor with its journal template; if the editor is already
				// disposed after construction, the method returns without printing.
				frmPrint = new frmReportsEditor(mclsAppSettings, "journal", "default");
				if (frmPrint.IsDisposed)
				{
					return;
				}

				// The original window state is kept for the preview path. The editor is shown
				// minimized and then hidden so its template loads and is filled while the user
				// does not see it.
				oldState = frmPrint.WindowState;
				frmPrint.Text = "Journal";
				frmPrint.WindowState = FormWindowState.Minimized;
				frmPrint.Show();
				frmPrint.Visible = false;
				frmPrint.TemplateLoad();

				// BETWEEN is inclusive, so months 4 to 6 take in April, May and June of the
				// entered year.
				string strSql = "SELECT V.*,A.CompanyName1,A.ZIP,A.City,T.DocTextAccountancy AS DocText,A.TaxID FROM (tblVouchers V LEFT JOIN tblAdress A ON V.IdAdress=A.ID) LEFT JOIN tblDocs_Types T ON V.IdDocType=T.ID WHERE (Year(" + strDateField + ") = " + DataHandler.CInt(txtYear.Text) + ") AND (MONTH(" + strDateField + ") BETWEEN " + iStartMonth + " AND " + iEndMonth + ")" + strSqlDocTypes;
				// Both account pickers contribute conditions that are joined with OR inside one
				// parenthesis, e.g. " AND (a OR b)". With only the second picker filled the result
				// is " AND (b)"; with neither filled no account filter is added.
				if (!string.IsNullOrEmpty(pcbAccount.Text))
				{
					strSqlAccount = " AND (" + pcbAccount.GetSqlString;
				}
				if (!string.IsNullOrEmpty(pcbAccount2.Text))
				{
					if (string.IsNullOrEmpty(strSqlAccount))
					{
						strSqlAccount = " AND (";
					}
					else
					{
						strSqlAccount += " OR ";
					}
					strSqlAccount += pcbAccount2.GetSqlString;
				}
				if (!string.IsNullOrEmpty(strSqlAccount))
				{
					strSqlAccount += ")";
				}

				// Rows are always ordered by voucher date, even when the filter uses the payment
				// date.
				strSql += strSqlAccount + " ORDER BY DateOfVoucher ASC, IdAuto ASC";

				DateTime dtDate = DateTime.Now;
				TXTextControl.ServerTextControl tx = frmPrint.SDTextControl.ServerControl;
				// Header fields: 100 gets the current time, 150 and 151 the names of the start and
				// end months, and 152 and 153 the entered year text.
				frmPrint.SDTextControl.FieldTextSetF(tx, 100, dtDate);
				frmPrint.SDTextControl.FieldTextSet(tx, 150, DateTimeUtilities.Monthname(iStartMonth));
				frmPrint.SDTextControl.FieldTextSet(tx, 151, DateTimeUtilities.Monthname(iEndMonth));
				frmPrint.SDTextControl.FieldTextSetF(tx, 152, txtYear.Text);
				frmPrint.SDTextControl.FieldTextSetF(tx, 153, txtYear.Text);

				var adapter = SDDBConnection.GetAdapter(mclsAppSettings.Connection, strSql);
				DataSet dset = new DataSet();

				// If the first fill yields no table, it is filled again. If that also yields none,
				// Tables[0] throws and the catch block reports the error.
				adapter.Fill(dset);
				if (dset.Tables.Count == 0)
				{
					adapter.Fill(dset);
				}

				// Copies the table so the DataSet can be disposed while the rows are still
				// iterated.
				DataTable dt = dset.Tables[0].Copy();
				dset.Dispose();

				int iRow = 0;
				int iRows = dt.Rows.Count;
				float fVatRate = 0;
				double dNet = 0;
				double dVatAmount = 0;
				double dGrossAmount = 0;
				double dAmountOfPayment = 0;
				double dGross = 0;
				double dNetTotal = 0;
				double dPaymentTotal = 0;

				DocsMerchandise clsDocsMerchandise = new DocsMerchandise(mclsAppSettings.Connection, mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
				ProgressForm progFrm = null;

                // One detail row is written per voucher. The progress form is created on the first
                // pass and only when there are more than five rows.
                while (iRow < iRows)
				{
					if (iRow == 0 && iRows > 5)
					{
						progFrm = new ProgressForm("Drucke Daten...", "", iRows, 9);
						progFrm.Show();
					}
					ZallaFen.ParamString psVariable;
					DataRow dr = dt.Rows[iRow];
					psVariable = ZallaFen.ParamString.FromDataRow(dr);
                    
                    // In demo mode the document id printed in every row is replaced by DEMO.
                    if (mclsAppSettings.IsDemoversion)
					{
						psVariable.SetValue("IdDoc", "DEMO");
					}
					
					// The printed gross is the payment amount or the booked gross, depending on
					// the checkbox. The payment column is read either way.
					if (chkUseAmountOfPayment.Checked)
					{
						dGrossAmount = DataHandler.CDouble(dr["AmountOfPayment"]);
					}
					else
					{
						dGrossAmount = DataHandler.CDouble(dr["GrossAmount"]);

					}
					dAmountOfPayment = DataHandler.CDouble(dr["AmountOfPayment"]);


					// Types 35 and 50 have both amounts negated so that they reduce the totals;
					// for example a gross of 119 becomes -119.
					if (Convert.ToInt32(dr["IdDocType"]) == 35 || Convert.ToInt32(dr["IdDocType"]) == 50)
					{
						dGrossAmount = DataHandler.NegateValue(dGrossAmount);
						dAmountOfPayment = DataHandler.NegateValue(dAmountOfPayment);
					}

					psVariable.SetValue("GrossAmount", dGrossAmount);
					psVariable.SetValue("AmountOfPayment", dAmountOfPayment);

					// Net is derived from the signed gross and the row's VAT1 rate, and VAT is the
					// remainder. If CalcBasePrice returns 100 for 119 at 19, VAT is 19.
					fVatRate = DataHandler.CFloat(dr["VAT1"]);
					dNet = Routines.CalcBasePrice(dGrossAmount, fVatRate);

					psVariable.SetValue("NetAmount", dNet);
					dVatAmount = dGrossAmount - dNet;

					psVariable.SetValue("Vat1Amount", dVatAmount);

					// Empty specification fields are appended so every row carries them; they are
					// overwritten below only when the document lookup succeeds.
					psVariable.String += "|IdDocSpecification=0" + "|DocSpecification=" + "|IdFreeDocSpecification=0" + "|FreeDocSpecification=";

					int iDocID = DataHandler.CInt(dr["IdDoc"]);
					// The lookup runs only for a positive IdDoc. Errors are only reported, so a
					// missing document leaves the defaults and printing continues.
					if (iDocID > 0 && clsDocsMerchandise.Read(DataHandler.CString(dr["IdDoc"]), DataHandler.CString(dr["IdDocType"]), DataHandler.CString(dr["IdCompany"]), ExHandler.enuExHandling.ReportOnly) == true)
					{
						psVariable.SetValue("IdDocSpecification", clsDocsMerchandise.IdDocSpecification);
						psVariable.SetValue("DocSpecification", clsDocsMerchandise.DocSpecificationText());
						psVariable.SetValue("IdFreeDocSpecification", clsDocsMerchandise.IdFreeDocSpecification);
						if (clsDocsMerchandise.Constants.Read("FREEDOCSPEC", DataHandler.CInt(clsDocsMerchandise.IdFreeDocSpecification), ExHandler.enuExHandling.LogOnly) == true)
						{
							psVariable.SetValue("FreeDocSpecification", clsDocsMerchandise.Constants.Lettering);
						}
					}

					frmPrint.SDTextControl.DetailRowInsert(tx, iRow, AppRoutines.CParamString2TxParamString(psVariable), false, ZallaFen.Controls.IO.SDTextControl.enuExHandling.Throw);

                    // Totals add the signed per-row values, so negated types subtract from them.
                    dGross += dGrossAmount;
					dNetTotal += dNet;
					dPaymentTotal += dAmountOfPayment;
					iRow++;
					if (progFrm != null)
					{
						progFrm.StepAndStatus("Zeile " + (iRow + 1).ToString() + " von " + iRows.ToString());
					}
				}

				if (progFrm != null)
				{
					progFrm.CloseAndDispose();
				}

                // Footer fields: 200 is the net total, 202 is gross minus net (the VAT total), 204
                // is the gross total and 205 is the payment total.
                frmPrint.SDTextControl.FieldTextSetF(tx, 200, dNetTotal);
				frmPrint.SDTextControl.FieldTextSetF(tx, 202, dGross - dNetTotal);
				frmPrint.SDTextControl.FieldTextSetF(tx, 204, dGross);
				frmPrint.SDTextControl.FieldTextSetF(tx, 205, dPaymentTotal);
				// Moves the content built on the server control into the editor, then marks it
				// unmodified.
				frmPrint.SDTextControl.AcceptFromServerControl();
				frmPrint.IsModified = false;

				// Printing disposes the editor at once; preview moves the cursor home, shows the
				// editor and restores its remembered window state.
				if (!bPreview)
				{
					frmPrint.DocumentPrint(false);
					frmPrint.Dispose();
				}
				else
				{
					frmPrint.SDTextControl.CursorHome();
					frmPrint.Visible = true;
					frmPrint.WindowState = oldState;
				}
			}
			catch (Exception ex)
			{
				// The editor is disposed here so a failed run leaves no hidden form open.
				mclsAppSettings.ExHandler.ShowException(ex);
				if (frmPrint != null)
				{
					frmPrint.Dispose();
				}
			}
		}
		#endregion
		#region Windows Form Designer generated code

		/// <summary>
		/// Saved form values are applied before InitializeComponent, and the standard setup runs
		/// after it; Dispose saves the values back.
		/// </summary>
		public frmPrintJournal(AppSettings clsX)
		{
			mclsAppSettings = clsX;
			mclsAppSettings.SetFormValues(this);

			// Dieser Aufruf ist für den Windows Form-Designer erforderlich.
			InitializeComponent();

			// Standard Window Config
			mclsAppSettings.SetupForm(this);

			// The window icon is built from image "0046" of the 16-pixel image list.
			this.Icon = GraphicsHelper.GetIconFromImage(ImageLoader.GetImageFromList(mclsAppSettings.ImageList16, "0046", true));

			// Alle Initialisierungen nach dem Aufruf von InitializeComponent() vornehmen
			mclsVouchers = new Vouchers(mclsAppSettings.Connection);
		}

		/// <summary>
		/// Supplies a border painter that uses the global default font name.
		/// </summary>
		protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
		{
			return new ZallaFen.XtraFormPainter(this, this.LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Form settings are saved before the components are disposed, while the controls still
			// exist.
			mclsAppSettings.SetIniFormValues(this);
			if (disposing)
			{
				if ((components != null))
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private System.Windows.Forms.GroupBox fraPeriodOfTime;
		private System.Windows.Forms.Label lblYear;
		private System.Windows.Forms.Panel pnlMonth;
		private System.Windows.Forms.Panel pnlSelectDate;
		private DevExpress.XtraEditors.CheckEdit chkQuarter1;
		private DevExpress.XtraEditors.CheckEdit chkQuarter2;
		private DevExpress.XtraEditors.CheckEdit chkQuarter3;
		private DevExpress.XtraEditors.CheckEdit chkQuarter4;
		private System.Windows.Forms.GroupBox fraDocTypes;
		private DevExpress.XtraEditors.CheckEdit chkDocsSale;
		private DevExpress.XtraEditors.CheckEdit chkDocsPurchase;
		private DevExpress.XtraEditors.CheckEdit chkUseAmountOfPayment;
		private DevExpress.XtraEditors.SimpleButton btnPrint;
		private DevExpress.XtraEditors.SimpleButton btnPreview;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.RadioGroup radioGroupMonth;
		private DevExpress.XtraEditors.RadioGroup radioGroupDate;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private ZallaFen.Controls.IO.SDTextBox txtYear;
		private DevExpress.XtraEditors.CheckEdit chkDocsCashSale;
		private ZallaFen.Controls.IO.SDCheckedComboBox pcbAccount;
		private ZallaFen.Controls.IO.SDCheckedComboBox pcbAccount2;
		private DevExpress.XtraEditors.CheckEdit chkCheckVouchers;

		//Erforderlich für den Windows Form-Designer
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. Der Inhalt der Methode darf nicht
		/// mit dem Code-Editor geändert werden.
		///</summary>
		private void InitializeComponent()
		{
			DevExpress.Utils.SuperToolTip superToolTip11 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem11 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip12 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem12 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip13 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem13 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip14 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem14 = new DevExpress.Utils.ToolTipTitleItem();
			this.fraPeriodOfTime = new System.Windows.Forms.GroupBox();
			this.txtYear = new ZallaFen.Controls.IO.SDTextBox();
			this.pnlSelectDate = new System.Windows.Forms.Panel();
			this.radioGroupDate = new DevExpress.XtraEditors.RadioGroup();
			this.pnlMonth = new System.Windows.Forms.Panel();
			this.radioGroupMonth = new DevExpress.XtraEditors.RadioGroup();
			this.chkQuarter4 = new DevExpress.XtraEditors.CheckEdit();
			this.chkQuarter3 = new DevExpress.XtraEditors.CheckEdit();
			this.chkQuarter2 = new DevExpress.XtraEditors.CheckEdit();
			this.chkQuarter1 = new DevExpress.XtraEditors.CheckEdit();
			this.lblYear = new System.Windows.Forms.Label();
			this.fraDocTypes = new System.Windows.Forms.GroupBox();
			this.chkDocsCashSale = new DevExpress.XtraEditors.CheckEdit();
			this.chkDocsPurchase = new DevExpress.XtraEditors.CheckEdit();
			this.chkDocsSale = new DevExpress.XtraEditors.CheckEdit();
			this.chkUseAmountOfPayment = new DevExpress.XtraEditors.CheckEdit();
			this.btnPrint = new DevExpress.XtraEditors.SimpleButton();
			this.btnPreview = new DevExpress.XtraEditors.SimpleButton();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.pcbAccount = new ZallaFen.Controls.IO.SDCheckedComboBox();
			this.pcbAccount2 = new ZallaFen.Controls.IO.SDCheckedComboBox();
			this.chkCheckVouchers = new DevExpress.XtraEditors.CheckEdit();
			this.fraPeriodOfTime.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtYear.Properties)).BeginInit();
			this.pnlSelectDate.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.radioGroupDate.Properties)).BeginInit();
			this.pnlMonth.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.radioGroupMonth.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkQuarter4.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkQuarter3.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkQuarter2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkQuarter1.Properties)).BeginInit();
			this.fraDocTypes.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkDocsCashSale.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkDocsPurchase.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkDocsSale.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkUseAmountOfPayment.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(((DevExpress.XtraEditors.CheckedComboBoxEdit)this.pcbAccount).Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(((DevExpress.XtraEditors.CheckedComboBoxEdit)this.pcbAccount2).Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkCheckVouchers.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// fraPeriodOfTime
			// 
			this.fraPeriodOfTime.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
			this.fraPeriodOfTime.Controls.Add(this.txtYear);
			this.fraPeriodOfTime.Controls.Add(this.pnlSelectDate);
			this.fraPeriodOfTime.Controls.Add(this.pnlMonth);
			this.fraPeriodOfTime.Controls.Add(this.lblYear);
			this.fraPeriodOfTime.Location = new System.Drawing.Point(0, 2);
			this.fraPeriodOfTime.Name = "fraPeriodOfTime";
			this.fraPeriodOfTime.Size = new System.Drawing.Size(314, 261);
			this.fraPeriodOfTime.TabIndex = 0;
			this.fraPeriodOfTime.TabStop = false;
			this.fraPeriodOfTime.Text = "Zeitraum";
			// 
			// txtYear
			// 
			this.txtYear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.txtYear.DataField = "";
			this.txtYear.Location = new System.Drawing.Point(219, 46);
			this.txtYear.MaxLength = 0;
			this.txtYear.Name = "txtYear";
			this.txtYear.Properties.Appearance.Options.UseFont = true;
			this.txtYear.Properties.NullValuePromptAlwaysVisible = false;
			this.txtYear.Size = new System.Drawing.Size(72, 21);
			this.txtYear.TabIndex = 2;
			this.txtYear.TypeCode = DataHandler.SupportedDataTypes.dtInteger;
			// 
			// pnlSelectDate
			// 
			this.pnlSelectDate.Controls.Add(this.radioGroupDate);
			this.pnlSelectDate.Location = new System.Drawing.Point(8, 19);
			this.pnlSelectDate.Name = "pnlSelectDate";
			this.pnlSelectDate.Size = new System.Drawing.Size(197, 60);
			this.pnlSelectDate.TabIndex = 7;
			// 
			// radioGroupDate
			// 
			this.radioGroupDate.EditValue = 0;
			this.radioGroupDate.Location = new System.Drawing.Point(10, 2);
			this.radioGroupDate.Name = "radioGroupDate";
			this.radioGroupDate.Properties.Appearance.Options.UseFont = true;
			this.radioGroupDate.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
																												   new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "  Belegdatum"),
																												   new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "  Datum Zahlung")});
			this.radioGroupDate.Size = new System.Drawing.Size(184, 57);
			this.radioGroupDate.TabIndex = 7;
			// 
			// pnlMonth
			// 
			this.pnlMonth.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.pnlMonth.Controls.Add(this.radioGroupMonth);
			this.pnlMonth.Controls.Add(this.chkQuarter4);
			this.pnlMonth.Controls.Add(this.chkQuarter3);
			this.pnlMonth.Controls.Add(this.chkQuarter2);
			this.pnlMonth.Controls.Add(this.chkQuarter1);
			this.pnlMonth.Location = new System.Drawing.Point(8, 87);
			this.pnlMonth.Name = "pnlMonth";
			this.pnlMonth.Size = new System.Drawing.Size(298, 165);
			this.pnlMonth.TabIndex = 6;
			// 
			// radioGroupMonth
			// 
			this.radioGroupMonth.Location = new System.Drawing.Point(10, 11);
			this.radioGroupMonth.Name = "radioGroupMonth";
			this.radioGroupMonth.Properties.Appearance.Options.UseFont = true;
			this.radioGroupMonth.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
																												   new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "  Januar"),
																												   new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "  Februar"),
																												   new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "  März"),
																												   new DevExpress.XtraEditors.Controls.RadioGroupItem(3, "  April"),
																												   new DevExpress.XtraEditors.Controls.RadioGroupItem(4, "  Mai"),
																												   new DevExpress.XtraEditors.Controls.RadioGroupItem(5, "  Juni"),
																												   new DevExpress.XtraEditors.Controls.RadioGroupItem(6, "  Juli"),
																												   new DevExpress.XtraEditors.Controls.RadioGroupItem(7, "  August"),
																												   new DevExpress.XtraEditors.Controls.RadioGroupItem(8, "  September"),
																												   new DevExpress.XtraEditors.Controls.RadioGroupItem(9, "  Oktober"),
																												   new DevExpress.XtraEditors.Controls.RadioGroupItem(10, "  November"),
																												   new DevExpress.XtraEditors.Controls.RadioGroupItem(11, "  Dezember")});
			this.radioGroupMonth.Size = new System.Drawing.Size(187, 151);
			this.radioGroupMonth.TabIndex = 7;
			// 
			// chkQuarter4
			// 
			this.chkQuarter4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.chkQuarter4.Location = new System.Drawing.Point(206, 92);
			this.chkQuarter4.Name = "chkQuarter4";
			this.chkQuarter4.Properties.Appearance.Options.UseFont = true;
			this.chkQuarter4.Properties.Caption = " 4. Quartal";
			this.chkQuarter4.Size = new System.Drawing.Size(86, 19);
			this.chkQuarter4.TabIndex = 20;
			// 
			// chkQuarter3
			// 
			this.chkQuarter3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.chkQuarter3.Location = new System.Drawing.Point(206, 66);
			this.chkQuarter3.Name = "chkQuarter3";
			this.chkQuarter3.Properties.Appearance.Options.UseFont = true;
			this.chkQuarter3.Properties.Caption = " 3. Quartal";
			this.chkQuarter3.Size = new System.Drawing.Size(86, 19);
			this.chkQuarter3.TabIndex = 19;
			// 
			// chkQuarter2
			// 
			this.chkQuarter2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.chkQuarter2.Location = new System.Drawing.Point(206, 40);
			this.chkQuarter2.Name = "chkQuarter2";
			this.chkQuarter2.Properties.Appearance.Options.UseFont = true;
			this.chkQuarter2.Properties.Caption = " 2. Quartal";
			this.chkQuarter2.Size = new System.Drawing.Size(86, 19);
			this.chkQuarter2.TabIndex = 18;
			// 
			// chkQuarter1
			// 
			this.chkQuarter1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.chkQuarter1.Location = new System.Drawing.Point(206, 15);
			this.chkQuarter1.Name = "chkQuarter1";
			this.chkQuarter1.Properties.Appearance.Options.UseFont = true;
			this.chkQuarter1.Properties.Caption = " 1. Quartal";
			this.chkQuarter1.Size = new System.Drawing.Size(86, 19);
			this.chkQuarter1.TabIndex = 17;
			// 
			// lblYear
			// 
			this.lblYear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblYear.Location = new System.Drawing.Point(216, 26);
			this.lblYear.Name = "lblYear";
			this.lblYear.Size = new System.Drawing.Size(72, 17);
			this.lblYear.TabIndex = 5;
			this.lblYear.Text = "Jahr";
			this.lblYear.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// fraDocTypes
			// 
			this.fraDocTypes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.fraDocTypes.Controls.Add(this.chkDocsCashSale);
			this.fraDocTypes.Controls.Add(this.chkDocsPurchase);
			this.fraDocTypes.Controls.Add(this.chkDocsSale);
			this.fraDocTypes.Location = new System.Drawing.Point(320, 2);
			this.fraDocTypes.Name = "fraDocTypes";
			this.fraDocTypes.Size = new System.Drawing.Size(248, 98);
			this.fraDocTypes.TabIndex = 1;
			this.fraDocTypes.TabStop = false;
			this.fraDocTypes.Text = "Belegarten";
			// 
			// chkDocsCashSale
			// 
			this.chkDocsCashSale.EditValue = true;
			this.chkDocsCashSale.Location = new System.Drawing.Point(8, 72);
			this.chkDocsCashSale.Name = "chkDocsCashSale";
			this.chkDocsCashSale.Properties.Appearance.Options.UseFont = true;
			this.chkDocsCashSale.Properties.Caption = "  Barverkäufe";
			this.chkDocsCashSale.Size = new System.Drawing.Size(203, 19);
			this.chkDocsCashSale.TabIndex = 2;
			// 
			// chkDocsPurchase
			// 
			this.chkDocsPurchase.EditValue = true;
			this.chkDocsPurchase.Location = new System.Drawing.Point(8, 47);
			this.chkDocsPurchase.Name = "chkDocsPurchase";
			this.chkDocsPurchase.Properties.Appearance.Options.UseFont = true;
			this.chkDocsPurchase.Properties.Caption = "  Eingangsrechnungen/-gutschriften";
			this.chkDocsPurchase.Size = new System.Drawing.Size(230, 19);
			this.chkDocsPurchase.TabIndex = 1;
			// 
			// chkDocsSale
			// 
			this.chkDocsSale.EditValue = true;
			this.chkDocsSale.Location = new System.Drawing.Point(8, 22);
			this.chkDocsSale.Name = "chkDocsSale";
			this.chkDocsSale.Properties.Appearance.Options.UseFont = true;
			this.chkDocsSale.Properties.Caption = "  Ausgangsrechnungen/-gutschriften";
			this.chkDocsSale.Size = new System.Drawing.Size(230, 19);
			this.chkDocsSale.TabIndex = 0;
			// 
			// chkUseAmountOfPayment
			// 
			this.chkUseAmountOfPayment.Location = new System.Drawing.Point(329, 113);
			this.chkUseAmountOfPayment.Name = "chkUseAmountOfPayment";
			this.chkUseAmountOfPayment.Properties.Appearance.Options.UseFont = true;
			this.chkUseAmountOfPayment.Properties.Caption = "  Zahlungsbeträge ausgeben";
			this.chkUseAmountOfPayment.Size = new System.Drawing.Size(209, 19);
			this.chkUseAmountOfPayment.TabIndex = 2;
			// 
			// btnPrint
			// 
			this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnPrint.Location = new System.Drawing.Point(361, 218);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem11.Text = "Drucken";
			superToolTip11.Items.Add(toolTipTitleItem11);
			this.btnPrint.SuperTip = superToolTip11;
			this.btnPrint.TabIndex = 4;
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			// 
			// btnPreview
			// 
			this.btnPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnPreview.Location = new System.Drawing.Point(407, 218);
			this.btnPreview.Name = "btnPreview";
			this.btnPreview.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem12.Text = "Vorschau";
			superToolTip12.Items.Add(toolTipTitleItem12);
			this.btnPreview.SuperTip = superToolTip12;
			this.btnPreview.TabIndex = 5;
			this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.Location = new System.Drawing.Point(522, 218);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(40, 40);
			toolTipTitleItem13.Text = "Abbrechen";
			superToolTip13.Items.Add(toolTipTitleItem13);
			this.btnCancel.SuperTip = superToolTip13;
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// labelControl1
			// 
			this.labelControl1.Appearance.Options.UseFont = true;
			this.labelControl1.Location = new System.Drawing.Point(330, 164);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(37, 14);
			this.labelControl1.TabIndex = 79;
			this.labelControl1.Text = "Konto ";
			// 
			// labelControl2
			// 
			this.labelControl2.Appearance.Options.UseFont = true;
			this.labelControl2.Location = new System.Drawing.Point(330, 186);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(68, 14);
			this.labelControl2.TabIndex = 80;
			this.labelControl2.Text = "Gegenkonto";
			// 
			// pcbAccount
			// 
			this.pcbAccount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.pcbAccount.DataBaseType = DataHandler.SupportedDatabases.dbAccess;
			this.pcbAccount.DataField = "IdAccountVAT1";
			this.pcbAccount.DataSource = null;
			this.pcbAccount.DisplayMember = "Lettering";
			this.pcbAccount.FormatString = "";
			this.pcbAccount.Location = new System.Drawing.Point(409, 161);
			this.pcbAccount.Name = "pcbAccount";
			((DevExpress.XtraEditors.CheckedComboBoxEdit)this.pcbAccount).Properties.Appearance.Options.UseFont = true;
			((DevExpress.XtraEditors.CheckedComboBoxEdit)this.pcbAccount).Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																											   new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			((DevExpress.XtraEditors.CheckedComboBoxEdit)this.pcbAccount).Properties.DisplayMember = "Lettering";
			((DevExpress.XtraEditors.CheckedComboBoxEdit)this.pcbAccount).Properties.ValueMember = "ID";
			this.pcbAccount.ReadOnly = false;
			this.pcbAccount.Size = new System.Drawing.Size(152, 21);
			this.pcbAccount.TabIndex = 83;
			this.pcbAccount.TypeCode = DataHandler.SupportedDataTypes.dtInteger;
			this.pcbAccount.ValueMember = "ID";
			this.pcbAccount.ValuePraefix = "";
			// 
			// pcbAccount2
			// 
			this.pcbAccount2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.pcbAccount2.DataBaseType = DataHandler.SupportedDatabases.dbAccess;
			this.pcbAccount2.DataField = "IdAccountVAT2";
			this.pcbAccount2.DataSource = null;
			this.pcbAccount2.DisplayMember = "Lettering";
			this.pcbAccount2.FormatString = "";
			this.pcbAccount2.Location = new System.Drawing.Point(409, 183);
			this.pcbAccount2.Name = "pcbAccount2";
			((DevExpress.XtraEditors.CheckedComboBoxEdit)this.pcbAccount2).Properties.Appearance.Options.UseFont = true;
			((DevExpress.XtraEditors.CheckedComboBoxEdit)this.pcbAccount2).Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																												new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			((DevExpress.XtraEditors.CheckedComboBoxEdit)this.pcbAccount2).Properties.DisplayMember = "Lettering";
			((DevExpress.XtraEditors.CheckedComboBoxEdit)this.pcbAccount2).Properties.ValueMember = "ID";
			this.pcbAccount2.ReadOnly = false;
			this.pcbAccount2.Size = new System.Drawing.Size(152, 21);
			this.pcbAccount2.TabIndex = 84;
			this.pcbAccount2.TypeCode = DataHandler.SupportedDataTypes.dtInteger;
			this.pcbAccount2.ValueMember = "ID";
			this.pcbAccount2.ValuePraefix = "";
			// 
			// chkCheckVouchers
			// 
			this.chkCheckVouchers.Location = new System.Drawing.Point(329, 133);
			this.chkCheckVouchers.Name = "chkCheckVouchers";
			this.chkCheckVouchers.Properties.Appearance.Options.UseFont = true;
			this.chkCheckVouchers.Properties.Caption = "  Buchungen zuerst prüfen";
			this.chkCheckVouchers.Size = new System.Drawing.Size(209, 19);
			toolTipTitleItem14.Text = "alle Buchungen des Zeitraums zuerst prüfen,\r\nnicht erfasste Buchungen nachholen.";
			superToolTip14.Items.Add(toolTipTitleItem14);
			this.chkCheckVouchers.SuperTip = superToolTip14;
			this.chkCheckVouchers.TabIndex = 85;
			// 
			// frmPrintJournal
			// 
			this.ClientSize = new System.Drawing.Size(570, 266);
			this.Controls.Add(this.chkCheckVouchers);
			this.Controls.Add(this.pcbAccount2);
			this.Controls.Add(this.pcbAccount);
			this.Controls.Add(this.labelControl1);
			this.Controls.Add(this.labelControl2);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnPreview);
			this.Controls.Add(this.btnPrint);
			this.Controls.Add(this.chkUseAmountOfPayment);
			this.Controls.Add(this.fraDocTypes);
			this.Controls.Add(this.fraPeriodOfTime);
			this.Name = "frmPrintJournal";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Tag = "LoadDevExSpellChecker=False";
			this.Text = "Journaldruck";
			this.Load += new System.EventHandler(this.frmPrintJournal_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmPrintJournal_HelpRequested);
			this.fraPeriodOfTime.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtYear.Properties)).EndInit();
			this.pnlSelectDate.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.radioGroupDate.Properties)).EndInit();
			this.pnlMonth.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.radioGroupMonth.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkQuarter4.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkQuarter3.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkQuarter2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkQuarter1.Properties)).EndInit();
			this.fraDocTypes.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.chkDocsCashSale.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkDocsPurchase.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkDocsSale.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkUseAmountOfPayment.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(((DevExpress.XtraEditors.CheckedComboBoxEdit)this.pcbAccount).Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(((DevExpress.XtraEditors.CheckedComboBoxEdit)this.pcbAccount2).Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkCheckVouchers.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Defaults to the previous month. In January it picks December of the previous year; in
		/// March, for example, it picks year now and index 1, February.
		/// </summary>
		private void frmPrintJournal_Load(System.Object sender, System.EventArgs e)
		{
			try
			{
				if (mclsAppSettings.IsDemoversion)
				{
					this.Text += " (DEMO)";
				}
				if (DateTime.Now.Month == 1)
				{
					txtYear.Text = Convert.ToString(DateTime.Now.Year - 1);
					// Januar ist nicht mehr aktueller Monat, 17.07.06
					radioGroupMonth.SelectedIndex = 11;
				}
				else
				{
					txtYear.Text = Convert.ToString(DateTime.Now.Year);
					if (DateTime.Now.Month == 2)
					{
						radioGroupMonth.SelectedIndex = 0;
					}
					if (DateTime.Now.Month == 3)
					{
						radioGroupMonth.SelectedIndex = 1;
					}
					if (DateTime.Now.Month == 4)
					{
						radioGroupMonth.SelectedIndex = 2;
					}
					if (DateTime.Now.Month == 5)
					{
						radioGroupMonth.SelectedIndex = 3;
					}
					if (DateTime.Now.Month == 6)
					{
						radioGroupMonth.SelectedIndex = 4;
					}
					if (DateTime.Now.Month == 7)
					{
						radioGroupMonth.SelectedIndex = 5;
					}
					if (DateTime.Now.Month == 8)
					{
						radioGroupMonth.SelectedIndex = 6;
					}
					if (DateTime.Now.Month == 9)
					{
						radioGroupMonth.SelectedIndex = 7;
					}
					if (DateTime.Now.Month == 10)
					{
						radioGroupMonth.SelectedIndex = 8;
					}
					if (DateTime.Now.Month == 11)
					{
						radioGroupMonth.SelectedIndex = 9;
					}
					if (DateTime.Now.Month == 12)
					{
						radioGroupMonth.SelectedIndex = 10;
					}
				}

				// Both pickers are bound to the accounts table at runtime, and their type code is
				// switched to text instead of the designer's integer.
				pcbAccount.DataBaseType = mclsAppSettings.mDatabaseType;
				pcbAccount.DataSource = mclsVouchers.Accounts.GetTable();
				pcbAccount.TypeCode = DataHandler.SupportedDataTypes.dtText;
				pcbAccount.ValuePraefix = "";

				pcbAccount2.DataBaseType = mclsAppSettings.mDatabaseType;
				pcbAccount2.DataSource = mclsVouchers.Accounts.GetTable();
				pcbAccount2.TypeCode = DataHandler.SupportedDataTypes.dtText;
				pcbAccount2.ValuePraefix = "";

				// Column captions of the combo boxes are translated before the form-specific
				// after-open step runs.
				mclsAppSettings.TranslateSDCombiBoxColumns(this);

				mclsAppSettings.IndivAfterOpen(this, true);
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.HandleException(ex, ExHandler.enuExHandling.Show);
			}
		}

		private void frmPrintJournal_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			// Opens the journal help page and marks the request handled so no default help is
			// shown.
			AppRoutines.DisplayHelp(this, "op_journal.htm");
			hlpevent.Handled = true;
		}
		private void btnPrint_Click(object sender, System.EventArgs e)
		{
			RecordPrint(false);
		}
		
		private void btnPreview_Click(object sender, System.EventArgs e)
		{
			RecordPrint(true);
		}
		
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}


	} //Public Class frmPrintJournal
}
