/*
 * Builds a monthly Intrastat report text file for either incoming or outgoing goods. The two
 * buttons set mbImport and then call Process, which runs the query from SQLDetails and fills a
 * DataSet. That query is built from the flag, the month in dtPeriod and the IniValues settings.
 * For each row, Process reads the document, the recipient's country and the article, and writes
 * one separator-joined line only when the recipient country is an EU member other than the
 * company's own. Query and line layout both depend on Intrastat_Version, and only versions 1 and 2
 * have a layout.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using DevExpress.XtraEditors;
using ZenlaVik.Tables;
namespace ZenlaVik
{
	/// <summary>
	/// Summary description for Intrastat.
	/// </summary>
	public class frmIntrastat : DevExpress.XtraEditors.XtraForm
	{
		
		#region Member variables
		private AppSettings mclsAppSettings;
		private ZenlaVik.Tables.Companies mclsCompanies;
		private ZenlaVik.Tables.Countries mclsCountries;
		private ZenlaVik.Tables.Articles mclsArticles;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private ZallaFen.Controls.SDDateTimePicker dtPeriod;
		private DevExpress.XtraEditors.LabelControl lblPeriod;
		private DevExpress.XtraEditors.SimpleButton btnIntrastatImport;
		private DevExpress.XtraEditors.SimpleButton btnIntrastatExport;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Set by the import and export buttons just before Process runs. SQLDetails and Process
		/// both read it to pick document type 59 (import) or 30 (export) and the matching output
		/// file.
		/// </summary>
		private bool mbImport = true;
		/// <summary>
		/// Filled in Load from the current company's IdCountry and compared with each recipient
		/// country's Nr. Recipients whose Nr equals it produce no line.
		/// </summary>
		private string msInternalCompany="";  // Country of actual company
		#endregion

		#region Constructor
		/// <summary>
		/// Settings are applied to the form before InitializeComponent, and SetupForm runs after
		/// it. The three table readers share the settings' connection and are reused for every row
		/// in Process.
		/// </summary>
		public frmIntrastat(AppSettings clsX)
		{
			this.mclsAppSettings = clsX;
			this.mclsAppSettings.SetFormValues(this);
			// Required for Windows Form Designer support
			InitializeComponent();
			this.mclsAppSettings.SetupForm(this);
			// Table classes
			this.mclsCompanies = new Companies(this.mclsAppSettings.Connection);
			this.mclsCountries = new Countries(this.mclsAppSettings.Connection);
			this.mclsArticles = new Articles(this.mclsAppSettings.Connection);
		}
		#endregion

		#region Properties
		/// <summary>
		/// Rebuilt on every read. Example: dtPeriod showing 202403 parses to 202403, and the date
		/// filter keeps documents where YEAR*100+MONTH equals 2024*100+3. If the text does not
		/// parse, the period stays 0, which no real date produces.
		/// </summary>
		private string SQLDetails
		{
			get 
			{
				string sSQL="";
				int iPeriod;
				switch(this.mclsAppSettings.IniValues.Intrastat_Version)
				{
					// Version 1 right-joins details to document headers and left-joins articles,
					// so a detail row is kept even when no header or article matches it.
					case 1:
						sSQL = "SELECT P.IdArticle, P.DescriptionLine1, P.PiecePrice, P.Quantity, " + 
							"P.IdKindOfBusiness, P.PlusMinusPercent,P.IdStatisticImport, P.IdStatisticExport, " + 
							"P.IdKindOfTransport, P.MaterialWeightKg, D.IdDoc, P.PriceUnit, P.AdditionalCosts, AR.NetWeightKg " +
							"FROM (tblDocs AS D RIGHT JOIN tblDocs_Details AS P ON D.IdDoc = P.IdDoc AND D.IdDocType = P.IdDocType AND D.IdCompany = P.IdCompany) " +
							"LEFT JOIN tblArticles AS AR ON P.IdArticle = AR.ID ";
						break;
					// Version 2 uses inner joins through recipients and addresses, so details
					// without an article, recipient or address drop out. It also selects KN8,
					// TaxID and StatisticalValue for the extra checks and columns.
					case 2:
						sSQL = "SELECT P.IdArticle, P.DescriptionLine1, P.PiecePrice, P.Quantity, P.IdKindOfBusiness, P.PlusMinusPercent, P.MaterialWeightKg, D.IdDoc, P.PriceUnit, P.AdditionalCosts, AR.NetWeightKg, R.IdAdress, AD.CompanyName1, AD.TaxID, AR.KN8, AR.StatisticalValue " +
							"FROM ((tblDocs AS D INNER JOIN (tblDocs_Details AS P INNER JOIN tblArticles AS AR ON P.IdArticle = AR.ID) ON (D.IdDoc = P.IdDoc) AND (D.IdDocType = P.IdDocType) AND (D.IdCompany = P.IdCompany)) " +
							"INNER JOIN tblDocs_Recipients AS R ON (D.IdDoc = R.IdDoc) AND (D.IdDocType = R.IdDocType) AND (D.IdCompany = R.IdCompany)) INNER JOIN tblAdress AS AD ON R.IdAdress = AD.ID ";
						break;
				}
				// Only detail rows of position type A or M belonging to the current company are
				// taken.
				sSQL += " WHERE (P.PosType IN ('A', 'M')) AND (P.IdCompany=" + this.mclsAppSettings.IdCompany.ToString() + ") AND ";
				if (this.mbImport == true)
				{
					sSQL += "(P.IdDocType =" + 59.ToString() + ")";
				}
				else
				{
					sSQL += "(P.IdDocType =" + 30.ToString() + ")";
				}
				if(this.mclsAppSettings.IniValues.Intrastat_OnlyCompleteProcessed == true)
				{
					// The completed flag is compared with -1 on MSSQL and with 1 on other
					// databases.
					if(this.mclsAppSettings.DatabaseType == ZallaFen.DataHandler.SupportedDatabases.MSSQL)
					{
						sSQL += " AND (D.CompletelyProcessed = -1)";
					}
					else
					{
						sSQL += " AND (D.CompletelyProcessed = 1)";
					}
				}
				int.TryParse(this.dtPeriod.Text, out iPeriod);
				if(this.mclsAppSettings.IniValues.Intrastat_UseDeliveryDate == true)
				{
					sSQL += " AND (YEAR(D.DeliveryDate)* 100 + MONTH(D.DeliveryDate)= " + iPeriod.ToString() + ")";
				}
				else
				{
					sSQL += " AND (YEAR(D.DocDate)* 100 + MONTH(D.DocDate)= " + iPeriod.ToString() + ")";
				}
        // A NULL NotForIntrastat counts as 0, so rows that never set the flag are included.
        sSQL += " AND " + ZallaFen.DataHandler.IsNullCondition("P.NotForIntrastat", "0", this.mclsAppSettings.mDatabaseType) + "=" + ZallaFen.DataHandler.CSqlBool(false, this.mclsAppSettings.mDatabaseType);
        // Each GROUP BY lists exactly the selected columns, so detail rows equal in all of them
        // merge into one output row.
        switch(this.mclsAppSettings.IniValues.Intrastat_Version)
				{
					case 1:
            sSQL += " GROUP BY P.IdArticle, P.DescriptionLine1, P.PiecePrice,P.IdKindOfBusiness, P.IdStatisticImport, P.Quantity, P.PriceUnit, P.AdditionalCosts " +
              ",P.IdStatisticExport, P.IdKindOfTransport, D.IdDoc, P.PlusMinusPercent, P.MaterialWeightKg, AR.NetWeightKg";
						break;
					case 2:
            sSQL += " GROUP BY P.IdArticle, P.DescriptionLine1, P.PiecePrice,P.IdKindOfBusiness, P.Quantity, R.IdAdress, AD.CompanyName1, P.PriceUnit, P.AdditionalCosts, D.IdDoc, " + 
              "P.PlusMinusPercent, P.MaterialWeightKg, AR.NetWeightKg, AD.TaxID, AR.KN8, AR.StatisticalValue";
						break;
				}
				return sSQL;
			}
		}
		#endregion

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
      DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmIntrastat));
      this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
      this.dtPeriod = new ZallaFen.Controls.SDDateTimePicker();
      this.lblPeriod = new DevExpress.XtraEditors.LabelControl();
      this.btnIntrastatImport = new DevExpress.XtraEditors.SimpleButton();
      this.btnIntrastatExport = new DevExpress.XtraEditors.SimpleButton();
      ((System.ComponentModel.ISupportInitialize)(this.dtPeriod.Properties.VistaTimeProperties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dtPeriod.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // btnCancel
      // 
      this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      this.btnCancel.Location = new System.Drawing.Point(228, 71);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(40, 40);
      toolTipTitleItem1.Text = "Abbrechen";
      superToolTip1.Items.Add(toolTipTitleItem1);
      this.btnCancel.SuperTip = superToolTip1;
      this.btnCancel.TabIndex = 13;
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // dtPeriod
      // 
      this.dtPeriod.DataField = "";
      this.dtPeriod.EditValue = null;
      this.dtPeriod.Location = new System.Drawing.Point(90, 12);
      this.dtPeriod.Modified = true;
      this.dtPeriod.Name = "dtPeriod";
      this.dtPeriod.Properties.Appearance.Options.UseFont = true;
      this.dtPeriod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.dtPeriod.Properties.DisplayFormat.FormatString = "yyyyMM";
      this.dtPeriod.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
      this.dtPeriod.Properties.EditFormat.FormatString = "yyyy";
      this.dtPeriod.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
      this.dtPeriod.Properties.Mask.EditMask = "yyyyMM";
      this.dtPeriod.Properties.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.True;
      this.dtPeriod.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.dtPeriod.ReadOnly = false;
      this.dtPeriod.Size = new System.Drawing.Size(100, 21);
      this.dtPeriod.TabIndex = 14;
      // 
      // lblPeriod
      // 
      this.lblPeriod.Appearance.Options.UseFont = true;
      this.lblPeriod.Location = new System.Drawing.Point(12, 15);
      this.lblPeriod.Name = "lblPeriod";
      this.lblPeriod.Size = new System.Drawing.Size(67, 14);
      this.lblPeriod.TabIndex = 15;
      this.lblPeriod.Text = "Meldemonat";
      // 
      // btnIntrastatImport
      // 
      this.btnIntrastatImport.Appearance.Options.UseFont = true;
      this.btnIntrastatImport.Location = new System.Drawing.Point(12, 38);
      this.btnIntrastatImport.Name = "btnIntrastatImport";
      this.btnIntrastatImport.Size = new System.Drawing.Size(178, 33);
      this.btnIntrastatImport.TabIndex = 16;
      this.btnIntrastatImport.Text = "Eingangsmeldung (Import)";
      this.btnIntrastatImport.Click += new System.EventHandler(this.btnImport_Click);
      // 
      // btnIntrastatExport
      // 
      this.btnIntrastatExport.Appearance.Options.UseFont = true;
      this.btnIntrastatExport.Location = new System.Drawing.Point(12, 77);
      this.btnIntrastatExport.Name = "btnIntrastatExport";
      this.btnIntrastatExport.Size = new System.Drawing.Size(178, 33);
      this.btnIntrastatExport.TabIndex = 17;
      this.btnIntrastatExport.Text = "Versendungsmeldung (Export)";
      this.btnIntrastatExport.Click += new System.EventHandler(this.btnExport_Click);
      // 
      // frmIntrastat
      // 
      this.Appearance.ForeColor = System.Drawing.SystemColors.Control;
      this.Appearance.Options.UseForeColor = true;
      this.ClientSize = new System.Drawing.Size(274, 116);
      this.ControlBox = false;
      this.Controls.Add(this.btnIntrastatExport);
      this.Controls.Add(this.btnIntrastatImport);
      this.Controls.Add(this.lblPeriod);
      this.Controls.Add(this.dtPeriod);
      this.Controls.Add(this.btnCancel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "frmIntrastat";
      this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
      this.Tag = "LoadDevExSpellChecker=False";
      this.Text = "Intrastatmeldung";
      this.Closing += new System.ComponentModel.CancelEventHandler(this.frmCompany_Closing);
      this.Load += new System.EventHandler(this.frmIntrastat_Load);
      ((System.ComponentModel.ISupportInitialize)(this.dtPeriod.Properties.VistaTimeProperties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dtPeriod.Properties)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

		}
		#endregion

		#region Events

		/// <summary>
		/// The period defaults to the current month. If the company cannot be read or has no
		/// country, a message asks for one, but the form stays usable.
		/// </summary>
		private void frmIntrastat_Load(object sender, System.EventArgs e)
		{
      // Simulare combo box behaviour with display format and maske	
      this.dtPeriod.EditValue = DateTime.Now;
			if(this.mclsCompanies.Read(this.mclsAppSettings.IdCompany.ToString(), ZallaFen.ExHandler.enuExHandling.ErrorMsgbox) == true)
			{
				this.msInternalCompany = this.mclsCompanies.IdCountry.ToString();
			}
			// Setup DateItem hack
      this.dtPeriod.Properties.DisplayFormat.FormatString = "yyyyMM";
      // Reapplies the year-month display format and mask from InitializeComponent, so the editor
      // shows and accepts values such as 202403.
      this.dtPeriod.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
      this.dtPeriod.Properties.EditFormat.FormatString = "yyyy";
      this.dtPeriod.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
      this.dtPeriod.Properties.Mask.EditMask = "yyyyMM";
			this.dtPeriod.Properties.VistaDisplayMode = DevExpress.Utils.DefaultBoolean.True ;
			if(string.IsNullOrEmpty(this.msInternalCompany))
			{
				this.mclsAppSettings.DisplayMessage("Bitte geben sie zuerst ein Land für den aktuellen Mandanten ein!");
			}
		}

		private void btnImport_Click(object sender, System.EventArgs e)
		{
			this.mbImport = true;
			this.Process();
		}

		private void btnExport_Click(object sender, System.EventArgs e)
		{
			this.mbImport = false;
			this.Process();
		}

		private void frmCompany_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The form closes only when CancelEdit returns true.
			e.Cancel = !this.CancelEdit();
		}
				
		private void btnCheck_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		#endregion 

    /// <summary>
    /// Draws the form border with ZallaFen.XtraFormPainter, using the current LookAndFeel and the
    /// default WinForms font name from GlobalSettings.
    /// </summary>
    protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
    {
      return new ZallaFen.XtraFormPainter(this, LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
    }

		private bool CancelEdit()
		{
			bool rc = true;
			try
			{
				return rc;
			}
			catch(Exception ex)
			{
				this.mclsAppSettings.ExHandler.ShowException(ex);
				return rc;
			}
		}

		protected override void Dispose( bool disposing )
		{
			// Form values are written back into the settings before the controls are disposed.
			this.mclsAppSettings.SetIniFormValues(this);
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Returns false when the user declines to overwrite the file, cancels a check dialog or an
		/// exception occurs (ExHandler shows the exception). Returns true when the file was written
		/// or when the query returned no rows.
		/// </summary>
		private bool Process()
		{
			bool rc =false;
			string sPath;
			int iIdDocType=0;
            System.IO.StreamWriter sw = null;
			IDataAdapter cmdAdapter;
			DataSet ds = new DataSet();
			string sWeight;
			ZenlaVik.Tables.DocsMerchandise clsDocs;
			ZallaFen.ParamString clsDetailValues;
			string sLine="";
			double dValue = 0;
			double dFactor =1;
			
			try
			{
				// Path from configuration
				if(this.mbImport == true)
				{
					iIdDocType = 59;
					sPath = this.mclsAppSettings.IniValues.Intrastat_PathForImport + @"\importmeldung.txt";		
				}
				else
				{
					iIdDocType = 30;
					sPath = this.mclsAppSettings.IniValues.Intrastat_PathForExport + @"\exportmeldung.txt";
				}
                // An existing report is deleted only after the user agrees; otherwise the method
                // stops without writing.
                if (System.IO.File.Exists(sPath) == true )
                {
					if(this.mclsAppSettings.DisplayDialog("Soll die bestehende Datei gelöscht werden?") == DialogResult.Yes)
					{
						System.IO.File.Delete(sPath);
					}
					else
					{
						return rc;
					}
				}
				cmdAdapter = ZallaFen.DBConnection.SDDBConnection.GetAdapter(mclsAppSettings.Connection, this.SQLDetails);
				cmdAdapter.Fill(ds);
				// The weight per row comes from the detail's MaterialWeightKg unless
				// Intrastat_UseNetWeight selects the article's NetWeightKg.
				sWeight = "MaterialWeightKg";
				if(mclsAppSettings.IniValues.Intrastat_UseNetWeight == true)
				{
					sWeight = "NetWeightKg";
				}
				DataTable mclsDT;
				// Only the first table of the DataSet is used, filled from the single SQLDetails
				// query.
				mclsDT = ds.Tables[0];
				if(mclsDT.Rows.Count == 0)
				{
					this.mclsAppSettings.DisplayMessage("Keine Datensätze vorhanden!");
					rc = true;
					return rc;
				}
				// Version 2 lists rows with an empty KN8, then (exports only) addresses without
				// TaxID, then rows whose IdKindOfBusiness is below 10. Cancelling any of these
				// dialogs ends the method before the file is opened.
				if(this.mclsAppSettings.IniValues.Intrastat_Version == 2)
				{
					DataTable mclsSelResult;
					mclsSelResult = ZallaFen.SDTableHelper.Select(mclsDT, "KN8=''", "", "IdArticle, DescriptionLine1, KN8");
					if (mclsSelResult.Rows.Count > 0)
					{
						if(ZallaFen.frmSelectResult.ShowSelectDialog(mclsSelResult, "Artikel ohne KN8 Code" + Environment.NewLine + "Wollen Sie trotzdem fortfahren (OK Button) ?", this.Handle) != DialogResult.OK)
						{
							return rc;
						}
					}
					if(this.mbImport == false)
					{
						mclsSelResult = ZallaFen.SDTableHelper.Select(mclsDT, "Isnull(TaxID, '') =''", "", "IdAdress, CompanyName1, TaxID");
						if (mclsSelResult.Rows.Count > 0)
						{
							if(ZallaFen.frmSelectResult.ShowSelectDialog(mclsSelResult, "Adressen ohne UID Nummer" + Environment.NewLine + "Wollen Sie trotzdem fortfahren (OK Button) ?", this.Handle) != DialogResult.OK)
							{
								return rc;
							}
						}
					}
					mclsSelResult = ZallaFen.SDTableHelper.Select(mclsDT, "IdKindOfBusiness < 10", "", "IdDoc, IdArticle, DescriptionLine1");
					if (mclsSelResult.Rows.Count > 0)
					{
						if(ZallaFen.frmSelectResult.ShowSelectDialog(mclsSelResult, "Positionen die nicht korrekte (alte) Zuordnungen haben" + Environment.NewLine + "Wollen Sie trotzdem fortfahren (OK Button) ?", this.Handle) != DialogResult.OK)
						{
							return rc;
						}
					}
				}
				// The writer appends, but any existing file was deleted above, so the report
				// always starts empty.
				using(sw = new System.IO.StreamWriter(sPath, true))
				{
					// One DocsMerchandise reader is reused, and each row's IdDoc is read into it
					// to reach the recipient's country.
					clsDocs = new ZenlaVik.Tables.DocsMerchandise(this.mclsAppSettings.Connection, this.mclsAppSettings.IdCompany, iIdDocType, this.mclsAppSettings.IniValues.Docs_CalculateDistinctSums);
					foreach(DataRow w in mclsDT.Rows)
					{
						clsDetailValues = ZallaFen.ParamString.FromDataRow(w);
						sLine = "";
						dValue = 0;
						// Both values are reset per row because the measures factor and, in
						// version 2, the statistical value overwrite dFactor.
						dFactor = 1;
						clsDocs.Read(clsDetailValues.GetValue("IdDoc").ToString(), ZallaFen.ExHandler.enuExHandling.ErrorMsgbox);
						// A line is built only when the recipient country reads, differs from the
						// company's country, is an EU member, and the article reads. Otherwise
						// sLine stays empty and is not written.
						if(this.mclsCountries.Read(clsDocs.Recipient.IdCountry.ToString(), ZallaFen.ExHandler.enuExHandling.ErrorMsgbox) == true && this.msInternalCompany != this.mclsCountries.Nr.ToString() && ZallaFen.DataHandler.CBoolean(this.mclsCountries.IsMemberOfEU) == true)
						{
							if(this.mclsArticles.Read(clsDetailValues.GetValue("IdArticle").ToString(), ZallaFen.ExHandler.enuExHandling.ErrorMsgbox) == true)
							{
								switch(this.mclsAppSettings.IniValues.Intrastat_Version)
								{
									case 1:
										// Version 1 fields in order: KN8 (8 chars), kind of
										// business (1), import or export statistic code (5),
										// description, destination country, origin country,
										// weight, quantity, transport kind (1), then the rounded
										// line value twice.
										sLine = ZallaFen.StringUtilities.Truncate(this.mclsArticles.KN8.ToString(), 8) + mclsAppSettings.IniValues.Intrastat_Seperator;
										sLine = sLine + ZallaFen.StringUtilities.Truncate(clsDetailValues.GetValue("IdKindOfBusiness").ToString(), 1) + mclsAppSettings.IniValues.Intrastat_Seperator;
										if(this.mbImport == true)
										{
											sLine = sLine + ZallaFen.StringUtilities.Truncate(clsDetailValues.GetValue("IdStatisticImport").ToString(), 5) + mclsAppSettings.IniValues.Intrastat_Seperator;
										}
										else
										{
											sLine = sLine + ZallaFen.StringUtilities.Truncate(clsDetailValues.GetValue("IdStatisticExport").ToString(), 5) + mclsAppSettings.IniValues.Intrastat_Seperator;
										}
										// Line breaks and the separator inside the description
										// become spaces, so the text cannot split the line or add
										// fields. It is then cut to 140 characters.
										sLine = sLine + ZallaFen.StringUtilities.Truncate(clsDetailValues.GetValue("DescriptionLine1").ToString().Replace(Environment.NewLine, " ").Replace(mclsAppSettings.IniValues.Intrastat_Seperator, " "), 140) + mclsAppSettings.IniValues.Intrastat_Seperator;
										if(this.mclsCountries.Shortcut !=null)
										{
											sLine = sLine + ZallaFen.StringUtilities.Truncate(this.mclsCountries.Shortcut.ToString(), 2) + mclsAppSettings.IniValues.Intrastat_Seperator;
										}
										else
										{
											sLine += ";";
										}
										// Reading the origin country overwrites the recipient
										// country held in mclsCountries, which is why the
										// destination shortcut is written first. The next row
										// reads the recipient again. Exports write an empty origin
										// field.
										if(this.mbImport == true && mclsCountries.Read(this.mclsArticles.IdCountryOfOrigin.ToString(), ZallaFen.ExHandler.enuExHandling.ErrorMsgbox) == true)
										{
											if(this.mclsCountries.Shortcut != null)
											{
												sLine = sLine + ZallaFen.StringUtilities.Truncate(this.mclsCountries.Shortcut.ToString(), 2) + mclsAppSettings.IniValues.Intrastat_Seperator;
											}
											else
											{
												sLine += ";";
											}
										}
										else
										{
											sLine += ";";
										}
										if(this.mclsAppSettings.IniValues.Intrastat_UseArticleMeasures == false)
										{
											// Weight times quantity, rounded to whole units.
											// Example: 2.5 kg × 4 gives 10.
											sLine = sLine + ZallaFen.DataHandler.CInt(ZallaFen.Routines.RoundFullHalf(ZallaFen.DataHandler.CDouble(clsDetailValues.GetValue(sWeight)) * ZallaFen.DataHandler.CDouble(clsDetailValues.GetValue("Quantity")), 0)).ToString() + mclsAppSettings.IniValues.Intrastat_Seperator;
										}
										else
										{
											// When article measures are used and a measure exists,
											// its Factor scales the weight and divides the
											// quantity. Example: with factor 2, the weight is 2.5
											// × 4 × 2 = 20 and the quantity is 4 / 2 = 2.
											if(this.mclsArticles.Measures.ReadFirst(this.mclsArticles.ID.ToString(), ZallaFen.ExHandler.enuExHandling.NoErrorMsg) == true)
											{
												dFactor = ZallaFen.DataHandler.CDouble(this.mclsArticles.Measures.Factor);
											}
											sLine = sLine + ZallaFen.DataHandler.CInt(ZallaFen.Routines.RoundFullHalf(ZallaFen.DataHandler.CDouble(clsDetailValues.GetValue(sWeight)) * ZallaFen.DataHandler.CDouble(clsDetailValues.GetValue("Quantity")) * dFactor, 0)).ToString() + mclsAppSettings.IniValues.Intrastat_Seperator;
										}
										// dFactor is still 1 here unless a measure set it, so
										// without measures the quantity passes through rounded to
										// one decimal and then converted with CInt.
										sLine = sLine + ZallaFen.DataHandler.CInt(ZallaFen.Routines.RoundFullHalf(ZallaFen.DataHandler.CFloat(clsDetailValues.GetValue("Quantity")) / dFactor, 1)).ToString() + ";";
										sLine = sLine + ZallaFen.StringUtilities.Truncate(clsDetailValues.GetValue("IdKindOfTransport").ToString(), 1) + mclsAppSettings.IniValues.Intrastat_Seperator;
										// The line value comes from quantity, piece price and
										// price unit through CalcLinePrice, plus AdditionalCosts
										// (0 when absent). It is rounded to whole units and cut to
										// 10 characters.
										dValue = ZallaFen.Routines.CalcLinePrice(ZallaFen.DataHandler.CFloat(clsDetailValues.GetValue("Quantity")), ZallaFen.DataHandler.CDouble(clsDetailValues.GetValue("PiecePrice")), (uint)ZallaFen.DataHandler.CInt(clsDetailValues.GetValue("PriceUnit")));
										dValue += ZallaFen.DataHandler.CDouble(clsDetailValues.GetValue("AdditionalCosts", 0));
										sLine = sLine + ZallaFen.StringUtilities.Truncate(ZallaFen.DataHandler.CInt(ZallaFen.Routines.RoundFullHalf(dValue, 0)).ToString(), 10) + mclsAppSettings.IniValues.Intrastat_Seperator;
										sLine = sLine + ZallaFen.StringUtilities.Truncate(ZallaFen.DataHandler.CInt(ZallaFen.Routines.RoundFullHalf(dValue, 0)).ToString(), 10);
										break;
									// Version 2 fields in order: KN8, description, destination and
									// origin country, kind of business (2 chars), weight,
									// quantity, invoice value, statistical value, and for exports
									// the recipient's TaxID. A missing shortcut leaves its field
									// empty.
									case 2:
										// 	KN8								aus Artikelstamm
										//  Warenbezeichnung				Text aus Position
										//	Geschaeftsart					2-stellig
										//	Menge in kg						MaterialWeightKg * Quantity
										//	Warenwert/ Rechnungsbetrag 	
										sLine = ZallaFen.StringUtilities.Truncate(this.mclsArticles.KN8.ToString(), 8) + mclsAppSettings.IniValues.Intrastat_Seperator;
										sLine = sLine + ZallaFen.StringUtilities.Truncate(clsDetailValues.GetValue("DescriptionLine1").ToString().Replace(Environment.NewLine, " ").Replace(mclsAppSettings.IniValues.Intrastat_Seperator, " "), 140) + mclsAppSettings.IniValues.Intrastat_Seperator;
										if(this.mclsCountries.Shortcut != null)
										{
											sLine = sLine + ZallaFen.StringUtilities.Truncate(this.mclsCountries.Shortcut.ToString(), 2) + mclsAppSettings.IniValues.Intrastat_Seperator;
										}
										else
										{
											sLine += mclsAppSettings.IniValues.Intrastat_Seperator;
										}
										if(this.mclsCountries.Read(this.mclsArticles.IdCountryOfOrigin.ToString(), ZallaFen.ExHandler.enuExHandling.ErrorMsgbox) == true)
										{
											if(this.mclsCountries.Shortcut != null)
											{
												sLine = sLine + ZallaFen.StringUtilities.Truncate(this.mclsCountries.Shortcut.ToString(), 2) + mclsAppSettings.IniValues.Intrastat_Seperator;
											}
											else
											{
												sLine += mclsAppSettings.IniValues.Intrastat_Seperator;
											}
										}
										else
										{
											sLine += mclsAppSettings.IniValues.Intrastat_Seperator;
										}
										sLine = sLine + ZallaFen.StringUtilities.Truncate(clsDetailValues.GetValue("IdKindOfBusiness").ToString(), 2) + mclsAppSettings.IniValues.Intrastat_Seperator;
										if(this.mclsAppSettings.IniValues.Intrastat_UseArticleMeasures == false)
										{
											// The weight is rounded to 2 decimals, printed with
											// three, and then every '.' is removed, so the result
											// depends on the current culture. Where '.' is the
											// decimal point, 1.25 × 4 becomes 5.000 and then 5000.
											// Where '.' groups thousands, as in German, 1234.5
											// becomes 1.234,500 and then 1234,500.
											sLine = sLine + System.Math.Round(ZallaFen.DataHandler.CDouble(clsDetailValues.GetValue(sWeight)) * ZallaFen.DataHandler.CDouble(clsDetailValues.GetValue("Quantity")),2).ToString("N3").Replace(".", "")  + mclsAppSettings.IniValues.Intrastat_Seperator;
										}
										else
										{
											if(this.mclsArticles.Measures.ReadFirst(this.mclsArticles.ID.ToString(), ZallaFen.ExHandler.enuExHandling.NoErrorMsg) == true)
											{
												dFactor = ZallaFen.DataHandler.CDouble(this.mclsArticles.Measures.Factor);
											}
											sLine = sLine + System.Math.Round(ZallaFen.DataHandler.CDouble(clsDetailValues.GetValue(sWeight)) * ZallaFen.DataHandler.CDouble(clsDetailValues.GetValue("Quantity")) * dFactor,2).ToString("N3").Replace(".", "") + mclsAppSettings.IniValues.Intrastat_Seperator;
										}
										sLine = sLine + ZallaFen.DataHandler.CInt(ZallaFen.Routines.RoundFullHalf(ZallaFen.DataHandler.CFloat(clsDetailValues.GetValue("Quantity")) / dFactor, 1)).ToString("N3").Replace(".", "")  + ";";
										// Same line value as in version 1, but kept at two
										// decimals instead of rounded. Example: 100 prints as
										// 100.00 before the '.' is removed.
										dValue = ZallaFen.Routines.CalcLinePrice(ZallaFen.DataHandler.CFloat(clsDetailValues.GetValue("Quantity")), ZallaFen.DataHandler.CDouble(clsDetailValues.GetValue("PiecePrice")), (uint)ZallaFen.DataHandler.CInt(clsDetailValues.GetValue("PriceUnit")));
										dValue += ZallaFen.DataHandler.CDouble(clsDetailValues.GetValue("AdditionalCosts", 0));
										sLine = sLine + ZallaFen.StringUtilities.Truncate(dValue.ToString("N2").Replace(".", ""), 10) + mclsAppSettings.IniValues.Intrastat_Seperator;
										// dFactor is reused as the statistical value multiplier,
										// and 0 or a missing value becomes 1, so the statistical
										// value then equals the invoice value. Example: 100 with
										// 1.05 gives 105.00.
										dFactor = ZallaFen.DataHandler.CDouble(clsDetailValues.GetValue("StatisticalValue", 0));
										if(dFactor == 0) dFactor = 1;
										sLine = sLine + ZallaFen.StringUtilities.Truncate((dValue *dFactor).ToString("N2").Replace(".", ""), 10) + mclsAppSettings.IniValues.Intrastat_Seperator;
										if(this.mbImport == false)
										{
											// Spaces are removed from the tax ID before it is cut
											// to 20 characters.
											sLine = sLine + ZallaFen.StringUtilities.Truncate(clsDetailValues.GetValue("TaxID").ToString().Replace(" ", ""), 20) + mclsAppSettings.IniValues.Intrastat_Seperator;
										}
										break;
								}
							}
						}
						// Rows filtered out above leave sLine empty and produce no line in the
						// file.
						if(sLine != "")
						{
							sw.WriteLine(sLine);
						}
					}
					sw.Close();
				}
				this.mclsAppSettings.DisplayMessage("Meldung wurde erstellt!");
					
				rc = true;
				return rc;
			}
			catch(Exception ex)
			{
				this.mclsAppSettings.ExHandler.ShowException(ex);
				return rc;
			}
		}
	}
}
