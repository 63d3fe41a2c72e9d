/*
 * Runs an accounting export as a form: FillGridRecords loads vouchers, client addresses and
 * supplier addresses into three grids. The query filters come from the write-only properties,
 * which callers must set before the form loads. Enter or the check button calls StartProcess, and
 * the text-file path writes one delimited file per table, shaped by the field lists and formats in
 * the ini values. After writing, the user can have every loaded voucher and address flagged as
 * exported in one transaction. The three DataTables are the shared state between loading,
 * exporting and marking.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using ZallaFen.DBConnection;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using System.Drawing.Printing;
using Microsoft.Win32;
using SaveFileDialog = System.Windows.Forms.SaveFileDialog;
using ZallaFen;

namespace ZenlaVik
{
    /// <summary>
    /// Summary description for frmExportFibu2.
    /// </summary>
    public partial class frmExportFibu2 : DevExpress.XtraEditors.XtraForm
    {
        #region private variables
        /// <summary>
        /// Export target chosen by the caller. StartProcess saves it as the default format; 0
        /// selects the text-file export.
        /// </summary>
        private int miTarget;
        private bool mbCashSaleClients;
        /// <summary>
        /// Document-type switches. Each one that is set adds its document type(s) to the IdDocType
        /// IN list of the voucher query.
        /// </summary>
        private bool mbVouchersClients;
        private bool mbVouchersSuppliers;
        private bool mbVouchersClientsAdvice;
        private bool mbVouchersSuppliersAdvice;
        /// <summary>
        /// When set, supplier orders and their closings that already have a payment date are
        /// dropped from the loaded vouchers by RemoveRows.
        /// </summary>
        private bool mbVouchersSuppliersOpen;
        /// <summary>
        /// False limits the voucher query to rows not yet flagged as exported; true loads them
        /// again.
        /// </summary>
        private bool mbRepeat;
        /// <summary>
        /// When false, the voucher query leaves out rows whose address has UseDebit set, with a
        /// null UseDebit counted as 0.
        /// </summary>
        private bool mbVouchersUseDebit = true;
        int miIdCompany = 1;
        int miMonthFrom = 1;
        int miMonthTo = 12;
        int miYear = 2005;
        /// <summary>
        /// 0 skips the query and leaves the grid on the empty table made in Load, 2 loads only
        /// addresses not yet exported, and any other positive value loads all of them. Suppliers
        /// works the same way.
        /// </summary>
        int miClients = 2;
        int miSuppliers = 2;

        /// <summary>
        /// Filled by FillGridRecords and shown in the grids. The export reads these same tables,
        /// and MarkProcessedRecords flags each of their rows.
        /// </summary>
        private DataTable mdtblVouchers;
        private DataTable mdtblClients;
        private DataTable mdtblSuppliers;

		private AppSettings mclsAppSettings;
        #endregion

        #region controls
        private DevExpress.XtraGrid.GridControl grdClients;
        private DevExpress.XtraGrid.Views.BandedGrid.SDAdvBandedGridView GridViewClients;
        private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBandClients;
        private DevExpress.XtraGrid.GridControl grdSuppliers;
        private DevExpress.XtraGrid.Views.BandedGrid.SDAdvBandedGridView GridViewSuppliers;
        private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBandSuppliers;
        private System.Windows.Forms.Panel pnlVouchers;
        private DevExpress.XtraGrid.GridControl grdVouchers;
        private DevExpress.XtraGrid.Views.BandedGrid.SDAdvBandedGridView GridViewVouchers;
        private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBandVouchers;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnCheck;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl2;
        #endregion

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        #region constructor / destructor
        /// <summary>
        /// Takes the shared settings object, which also provides the connection, the ini values,
        /// the exception handler and the status display used throughout the form.
        /// </summary>
        public frmExportFibu2(AppSettings clsX)
		{
			// Required for Windows Form Designer support
			//
			mclsAppSettings=clsX;
			// Form values are applied before the designer builds the controls, and SetupForm runs
			// on the finished controls afterwards.
			mclsAppSettings.SetFormValues(this);
			InitializeComponent();
			mclsAppSettings.SetupForm(this);
		}
		#endregion

        #region public properties
        /// <summary>
        /// Write-only setter. Callers set these options before showing the form, because Load reads
        /// them once to build the queries.
        /// </summary>
        public bool VouchersClients
		{
			set{mbVouchersClients=value;}
		}
		public bool CashSaleClients
		{
			set{mbCashSaleClients=value;}
		}
		public bool VouchersSuppliers
		{
			set{mbVouchersSuppliers=value;}
		}
		public bool VouchersSuppliersOpen
		{
			set{mbVouchersSuppliersOpen=value;}
		}
		public bool VouchersClientsAdvice
		{
			set{mbVouchersClientsAdvice=value;}
		}
		public bool VouchersSuppliersAdvice
		{
			set{mbVouchersSuppliersAdvice=value;}
		}
		public bool VouchersUseDebit
		{
			set{mbVouchersUseDebit=value;}
		}
		public int IdCompany
		{
			set{miIdCompany=value;}
		}
		public int MonthFrom
		{
			set{miMonthFrom=value;}
		}
		public int MonthTo
		{
			set{miMonthTo=value;}
		}
		public int Year
		{
			set{miYear=value;}
		}
		public bool Repeat
		{
			set{mbRepeat=value;}
		}
		public int Clients
		{
			set{miClients=value;}
		}
		public int Suppliers
		{
			set{miSuppliers=value;}
		}
		public int Target
		{
			set{miTarget=value;}
		}
        #endregion

		#region overrides
		/// <summary>
		/// Draws the form border with the application's painter in the default WinForms font.
		/// </summary>
		protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
		{
			return new ZallaFen.XtraFormPainter(this, LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
		}
		protected override void Dispose( bool disposing )
		{
			// Form values are written back to the settings before disposal, so they are stored
			// even when the form closes after an export.
			mclsAppSettings.SetIniFormValues(this);
			if( disposing )
				if(components != null)
					components.Dispose();
			base.Dispose( disposing );
		}
		#endregion

        #region local routines
        /// <summary>
        /// Clears the columns from the bands and from the views before adding them again, so
        /// calling this twice does not duplicate columns.
        /// </summary>
        private void SetupGrid()
		{
			try
			{
				gridBandClients.Columns.Clear();
				GridViewClients.Columns.Clear();
				gridBandSuppliers.Columns.Clear();
				GridViewSuppliers.Columns.Clear();
				gridBandVouchers.Columns.Clear();
				GridViewVouchers.Columns.Clear();

                /////////
                //BANDED//
                /////////

                ZallaFen.SDGridHelper.AddGridColumn(GridViewVouchers, gridBandVouchers, AppRoutines.GetDefaultColumn("IdAuto","ID",true,40,false));
                ZallaFen.SDGridHelper.AddGridColumn(GridViewVouchers, gridBandVouchers, AppRoutines.GetDefaultColumn("DateOfVoucher", "Datum", true, 50, false));
                ZallaFen.SDGridHelper.AddGridColumn(GridViewVouchers, gridBandVouchers, AppRoutines.GetDefaultColumn("IdCompany", "Mandant", true, 20, false));
                ZallaFen.SDGridHelper.AddGridColumn(GridViewVouchers, gridBandVouchers, AppRoutines.GetDefaultColumn("IdDoc", "Nummer", true, 50, false));
                ZallaFen.SDGridHelper.AddGridColumn(GridViewVouchers, gridBandVouchers, AppRoutines.GetDefaultColumn("IdAdress", "Adress ID", true, 50, false));
                ZallaFen.SDGridHelper.AddGridColumn(GridViewVouchers, gridBandVouchers, AppRoutines.GetDefaultColumn("CompanyName1", mclsAppSettings.IniValues.AdressCompanyName1, true, 100, false));
                ZallaFen.SDGridHelper.AddGridColumn(GridViewVouchers, gridBandVouchers, AppRoutines.GetDefaultColumn("ZIP", "PLZ", true, 60, false));
                ZallaFen.SDGridHelper.AddGridColumn(GridViewVouchers, gridBandVouchers, AppRoutines.GetDefaultColumn("City", "Ort", true, 60, false));
                ZallaFen.SDGridHelper.AddGridColumn(GridViewVouchers, gridBandVouchers, AppRoutines.GetDefaultColumn("IdAccountVAT1", "Konto", true, 60, false));
                // The counter-account column uses the application's custom formatter, driven by
                // the format string set below, instead of plain display.
                ZallaFen.SDCustomFormatter cf = new ZallaFen.SDCustomFormatter();
                var colAdressNr = AppRoutines.GetDefaultColumn("IdAdressForExport", "Gegenkonto", true, 60, false);
                colAdressNr.DisplayFormat.Format = cf;
                colAdressNr.DisplayFormat.FormatString = "?";
                colAdressNr.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
                ZallaFen.SDGridHelper.AddGridColumn(GridViewVouchers, gridBandVouchers, colAdressNr);
                ZallaFen.SDGridHelper.AddGridColumn(GridViewVouchers, gridBandVouchers, AppRoutines.GetDefaultColumn("NetAmount", "Nettobetrag", true, 60, false));
                ZallaFen.SDGridHelper.AddGridColumn(GridViewVouchers, gridBandVouchers, AppRoutines.GetDefaultColumn("VAT1", "Mwst %", true, 30, false));
                ZallaFen.SDGridHelper.AddGridColumn(GridViewVouchers, gridBandVouchers, AppRoutines.GetDefaultColumn("GrossAmount", "Bruttobetrag", true, 60, false));

                ZallaFen.SDGridHelper.AddGridColumn(GridViewClients, gridBandClients, AppRoutines.GetDefaultColumn("ID", "ID", true, 50, false));
                ZallaFen.SDGridHelper.AddGridColumn(GridViewClients, gridBandClients, AppRoutines.GetDefaultColumn("CompanyName1", mclsAppSettings.IniValues.AdressCompanyName1, true, 80, false));
				ZallaFen.SDGridHelper.AddGridColumn(GridViewClients,gridBandClients,AppRoutines.GetDefaultColumn("CompanyName2",mclsAppSettings.IniValues.AdressCompanyName2,true,80,false));
				ZallaFen.SDGridHelper.AddGridColumn(GridViewClients,gridBandClients,AppRoutines.GetDefaultColumn("Matchcode","Suchbegriff",true,50,false));
				ZallaFen.SDGridHelper.AddGridColumn(GridViewClients,gridBandClients,AppRoutines.GetDefaultColumn("Country","Land",true,50,false));
				ZallaFen.SDGridHelper.AddGridColumn(GridViewClients,gridBandClients,AppRoutines.GetDefaultColumn("Zip","PLZ",true,50,false));
				ZallaFen.SDGridHelper.AddGridColumn(GridViewClients,gridBandClients,AppRoutines.GetDefaultColumn("City","Ort",true,100,false));

                ZallaFen.SDGridHelper.AddGridColumn(GridViewSuppliers, gridBandSuppliers, AppRoutines.GetDefaultColumn("ID", "ID", true, 50, false));
                ZallaFen.SDGridHelper.AddGridColumn(GridViewSuppliers, gridBandSuppliers, AppRoutines.GetDefaultColumn("CompanyName1", mclsAppSettings.IniValues.AdressCompanyName1, true, 80, false));
				ZallaFen.SDGridHelper.AddGridColumn(GridViewSuppliers,gridBandSuppliers,AppRoutines.GetDefaultColumn("CompanyName2",mclsAppSettings.IniValues.AdressCompanyName2,true,80,false));
				ZallaFen.SDGridHelper.AddGridColumn(GridViewSuppliers,gridBandSuppliers,AppRoutines.GetDefaultColumn("Matchcode","Suchbegriff",true,50,false));
				ZallaFen.SDGridHelper.AddGridColumn(GridViewSuppliers,gridBandSuppliers,AppRoutines.GetDefaultColumn("Country","Land",true,50,false));
				ZallaFen.SDGridHelper.AddGridColumn(GridViewSuppliers,gridBandSuppliers,AppRoutines.GetDefaultColumn("Zip","PLZ",true,50,false));
				ZallaFen.SDGridHelper.AddGridColumn(GridViewSuppliers,gridBandSuppliers,AppRoutines.GetDefaultColumn("City","Ort",true,100,false));

                // Each band is attached to its view after its columns have been added to it.
                GridViewClients.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] { this.gridBandClients });
                GridViewSuppliers.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] { this.gridBandSuppliers });
                GridViewVouchers.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] { this.gridBandVouchers });
			}
			catch(Exception ex)
			{
				// Any failure while building the columns is shown to the user, and the grids stay
				// as far as they were built.
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Builds one SQL query per table from the option fields, fills each DataTable through an
		/// adapter on the shared connection, and binds it to its grid.
		/// </summary>
		private void FillGridRecords()
		{
			string strSQL;
			string strExField;
			DataSet dsetX;

			try
			{
				strExField=mclsAppSettings.IniValues.ExpFibu_Textfile_AdditionalFields;
				// Additional ini fields are appended after the fixed column list, so a leading
				// comma is added when missing. For example "Phone" becomes ",Phone", ",Phone" is
				// kept as is, and an empty setting adds nothing.
				if(strExField.StartsWith(",")==false && strExField!="") strExField="," + strExField;
				
				#region VOUCHERS
				//voucher data
				//*****************************************************
                if (mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MicrosoftAccess)
				{
					// The Access form uses IIF/FORMAT, and other databases use CASE. Both return
					// the address's accounting id as IdAdressForExport, or V.IdAdress when that id
					// is empty (or null in the CASE form).
					strSQL="SELECT V.*,A.CompanyName1,A.CompanyName2,A.ZIP,A.City,A.Matchcode,T.DocTextAccountancy,T.IdForAccounting," + 
						"A.FreeTextField1," +
						"A.FreeTextField2," +
						"A.FreeTextField3," +
						"A.FreeTextField4," +
						"A.FreeTextField5," +
						"IIF(FORMAT(A.IdAccounting) = '', V.IdAdress, A.IdAccounting) AS IdAdressForExport" +
						strExField + " FROM " +
						"(tblVouchers V LEFT JOIN tblAdress A ON A.ID=V.IdAdress) LEFT JOIN tblDocs_Types T ON V.IdDocType=T.ID " +
						"WHERE V.IdCompany=" + miIdCompany.ToString() +
						" AND YEAR(DateOfVoucher) = " + miYear.ToString() +
						" AND (MONTH(DateOfVoucher) BETWEEN " + miMonthFrom.ToString() + " AND " + miMonthTo.ToString() + ")";
				}
				else
				{
					strSQL="SELECT V.*,A.CompanyName1,A.CompanyName2,A.ZIP,A.City,A.Matchcode,T.DocTextAccountancy,T.IdForAccounting," + 
						"A.FreeTextField1," +
						"A.FreeTextField2," +
						"A.FreeTextField3," +
						"A.FreeTextField4," +
						"A.FreeTextField5," +
						"(CASE WHEN (A.IdAccounting IS NULL OR A.IdAccounting = '') THEN V.IdAdress ELSE A.IdAccounting END) AS IdAdressForExport" +
						strExField + " FROM " +
						"(tblVouchers V LEFT JOIN tblAdress A ON A.ID=V.IdAdress) LEFT JOIN tblDocs_Types T ON V.IdDocType=T.ID " +
						"WHERE V.IdCompany=" + miIdCompany.ToString() +
						" AND YEAR(DateOfVoucher) = " + miYear.ToString() +
						" AND (MONTH(DateOfVoucher) BETWEEN " + miMonthFrom.ToString() + " AND " + miMonthTo.ToString() + ")";
				}
				
				// A null ExportedToAccounting counts as not exported.
				if(mbRepeat==false) strSQL+=" AND (V.ExportedToAccounting=0 OR V.ExportedToAccounting IS NULL)";
				string strSQLDoc=" AND (IdDocType IN (";
				string strTmp="";
                // When none of the voucher flags is set, the list gets only -1, so IN (-1)
                // matches no document type unless one has that id. The cash sale flag on its own
                // selects the cash sales.
                if (!mbVouchersClients && !mbCashSaleClients && !mbVouchersSuppliers && !mbVouchersClientsAdvice && !mbVouchersSuppliersAdvice) strTmp += "-1,";
				else
				{
					// The list is built with a trailing comma after each id. With invoices and
					// cash sales selected, strTmp is "Invoice,CashSale," before trimming and
					// "Invoice,CashSale" after, written as the enum's numbers.
					if(mbVouchersClients) strTmp+=((int)SDDocument.enuDocumentTypes.Invoice).ToString() + ",";
					if(mbCashSaleClients) strTmp+=((int)SDDocument.enuDocumentTypes.CashSale).ToString() + ",";
					if(mbVouchersClientsAdvice) strTmp+=((int)SDDocument.enuDocumentTypes.CreditAdvice).ToString() + ",";
					if(mbVouchersSuppliers) strTmp+=((int)SDDocument.enuDocumentTypes.SupplierOrder).ToString() + "," + ((int)SDDocument.enuDocumentTypes.BackShipment).ToString() + ",";
					if(mbVouchersSuppliersAdvice) strTmp+=((int)SDDocument.enuDocumentTypes.SupplierOrderClosing).ToString() + ",";
				}
				// Drops the final comma so the IN list parses, for example "a,b," becomes "a,b".
				if(strTmp.TrimEnd().EndsWith(",")) strTmp=strTmp.TrimEnd().Substring(0,strTmp.Length-1);
				strSQLDoc+=strTmp;
				strSQL+=strSQLDoc + "))";

				//Add additional criteria
				if(!mbVouchersUseDebit)
					strSQL+=" AND (" + DataHandler.IsNullCondition("A.UseDebit","0",mclsAppSettings.mDatabaseType) + "=" + DataHandler.CSqlBool(false,mclsAppSettings.mDatabaseType).ToString() + ") ";

				// Ordering by date and then by IdAuto fixes the row order used in the voucher
				// file.
				strSQL+=" ORDER BY DateOfVoucher ASC, V.IdAuto ASC";

				dsetX=new DataSet();
				ZallaFen.DBConnection.SDDBConnection.GetAdapter(mclsAppSettings.Connection, strSQL).Fill(dsetX);
				// The first table of the filled DataSet holds the query result.
				mdtblVouchers=dsetX.Tables[0];
				
				//To remove certain rows in the vouchers-table which were not supposed to be exported and can't be selected in the SQL-statement because of DateOfPayment is within a year
				if(mbVouchersSuppliersOpen==true) mdtblVouchers=RemoveRows(mdtblVouchers);
				
				// The grid shows the filtered table when RemoveRows ran, so the export and the
				// marking use the same rows the user sees.
				grdVouchers.DataSource=mdtblVouchers;
				#endregion

				#region CLIENTS
				//client data
				//*****************************************************
				strExField=mclsAppSettings.IniValues.ExpFibu_Clientsfile_AdditionalFields;
				if(strExField.StartsWith(",")==false && strExField!="") strExField="," + strExField;
                if (mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MicrosoftAccess)
                {
                    strSQL = "SELECT A.*,(SELECT Country FROM tblCountries WHERE Nr=A.IdCountry) AS Country,IIF(FORMAT(A.IdAccounting) = '', A.ID, A.IdAccounting) AS IdAdressForExport" + strExField + " FROM tblAdress A WHERE IsClient=" + DataHandler.CSqlBool(true, mclsAppSettings.mDatabaseType).ToString() + " AND A.ID <> '99999'";
                }
                else
                {
                    strSQL = "SELECT A.*,(SELECT Country FROM tblCountries WHERE Nr=A.IdCountry) AS Country,(CASE WHEN (A.IdAccounting IS NULL OR A.IdAccounting = '') THEN A.ID ELSE A.IdAccounting END) AS IdAdressForExport" + strExField + " FROM tblAdress A WHERE IsClient=" + DataHandler.CSqlBool(true, mclsAppSettings.mDatabaseType).ToString() + " AND A.ID <> '99999'";
                }
				// With Clients set to 2, only clients not yet exported are loaded.
				if(miClients==2) strSQL+=" AND (ExportedToAccounting=0 OR ExportedToAccounting IS NULL)";
				strSQL+=" ORDER BY ID ASC";
				// The query runs only for a positive Clients value. Otherwise mdtblClients stays
				// the empty table created in Load, so the export and the marking loops simply see
				// no rows.
				if(miClients>0)
				{
					dsetX=new DataSet();
					ZallaFen.DBConnection.SDDBConnection.GetAdapter(mclsAppSettings.Connection, strSQL).Fill(dsetX);
					mdtblClients=dsetX.Tables[0];
				}
				grdClients.DataSource=mdtblClients;
				#endregion

				#region SUPPLIERS
				//supplier data
				//*****************************************************
				strExField=mclsAppSettings.IniValues.ExpFibu_Supplierfile_AdditionalFields;
				if(strExField.StartsWith(",")==false && strExField!="") strExField="," + strExField;
                if (mclsAppSettings.mDatabaseType == DataHandler.SupportedDatabases.MicrosoftAccess)
                {
                    strSQL = "SELECT A.*,(SELECT Country FROM tblCountries WHERE Nr=A.IdCountry) AS Country,IIF(FORMAT(A.IdAccounting) = '', A.ID, A.IdAccounting) AS IdAdressForExport" + strExField + " FROM tblAdress A WHERE IsSupplier=" + DataHandler.CSqlBool(true, mclsAppSettings.mDatabaseType).ToString() + " AND A.ID <> '99999'";
                }
                else
                {
                    strSQL = "SELECT A.*,(SELECT Country FROM tblCountries WHERE Nr=A.IdCountry) AS Country,(CASE WHEN (A.IdAccounting IS NULL OR A.IdAccounting = '') THEN A.ID ELSE A.IdAccounting END) AS IdAdressForExport" + strExField + " FROM tblAdress A WHERE IsSupplier=" + DataHandler.CSqlBool(true, mclsAppSettings.mDatabaseType).ToString() + " AND A.ID <> '99999'";
                }
				// Same filter and skip rules as for clients, driven by the Suppliers value.
				if(miSuppliers==2) strSQL+=" AND (ExportedToAccounting=0 OR ExportedToAccounting IS NULL)";
				strSQL+=" ORDER BY ID ASC";
				if(miSuppliers>0)
				{
					dsetX=new DataSet();
					ZallaFen.DBConnection.SDDBConnection.GetAdapter(mclsAppSettings.Connection, strSQL).Fill(dsetX);
					mdtblSuppliers=dsetX.Tables[0];
				}
				grdSuppliers.DataSource=mdtblSuppliers;
				#endregion
			}
			catch(Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

		/// <summary>
		/// Works on a copy, so the table passed in keeps all its rows.
		/// </summary>
		private DataTable RemoveRows(DataTable dtRecords)
		{
			DataTable dtResults;
			DataRow drRow;
			int iDocTyp;

			dtResults=dtRecords.Copy();

			// Walks from the last row to the first, so removing a row does not shift rows that are
			// still to be checked.
			for(int i=dtResults.Rows.Count-1;i>=0;i--)
			{
				drRow=dtResults.Rows[i];
				iDocTyp=ZallaFen.DataHandler.CInt(drRow["IdDocType"]);
				//If open purchasesupplier voucher or open Valuenote voucher, ignore records if the payment date is set
				if(mbVouchersSuppliersOpen==true)
				{
					if(iDocTyp==(int)SDDocument.enuDocumentTypes.SupplierOrderClosing ||
						iDocTyp==(int)SDDocument.enuDocumentTypes.SupplierOrder)
					{
						// Any non-empty DateOfPayment, including one converted from a date, marks
						// the voucher as paid, and it is removed.
						if(ZallaFen.DataHandler.CString(drRow["DateOfPayment"])!="")
							dtResults.Rows.Remove(drRow);
					}
				}
			}
			// Commits the removals so the returned table has no rows pending deletion.
			dtResults.AcceptChanges();

			return dtResults;
		}

		/// <summary>
		/// Records the chosen target as the default format and dispatches on it: 0 writes text
		/// files, any other value calls ExportToRhvFibu.
		/// </summary>
		private void StartProcess()
		{
			mclsAppSettings.IniValues.ExpFibu_DefaultFormat=miTarget;
			if(miTarget==0)
				ExportToTextfile();
			else
				ExportToRhvFibu();
		}

		/// <summary>
		/// Writes the voucher, client and supplier files one after another, then shows the counts
		/// and offers to mark the exported records. A No answer to the start dialog writes nothing.
		/// </summary>
		private void ExportToTextfile()
		{
			ZallaFen.AnsiFileHandler.Writer wrFile=null;
			string strFile;
			string[] arrFields;
			string strRecord="";
			int iClientCounter=0;
			string strTmp="";

			try
			{
				if(mclsAppSettings.ExHandler.DlgStartProcess()==DialogResult.No) return;
				// The field lists in the ini values are always split on commas, whatever the
				// output delimiter is.
				char[] cDelimiter = ",".ToCharArray();
				
				#region VOUCHERS
				//Vouchers
				//*************************************
				strFile=mclsAppSettings.IniValues.ExpFibu_Textfile_Name;
				// A "{AppPath}\" prefix in the configured name is replaced with the application
				// path.
				strFile=strFile.Replace(@"{AppPath}\",AppSettings.AppPath);
				
				#region Dialg
				//display dialog to save to file
				if(mclsAppSettings.IniValues.ExpFibu_Textfile_Use_SaveDialog==true)
				{
					using(SaveFileDialog ofdSave=new SaveFileDialog())
					{
						ofdSave.Title="Buchungsdatei speichern ...";
						ofdSave.AddExtension=true;
						ofdSave.FileName=ZallaFen.Routines.FileName(strFile,true);
						ofdSave.InitialDirectory=ZallaFen.Routines.FilePath(strFile);
						// If the dialog is cancelled or returns no name, the configured file name
						// is kept.
						if(ofdSave.ShowDialog()==DialogResult.OK && !string.IsNullOrEmpty(ofdSave.FileName))
						strFile=ofdSave.FileName;
					}
				}
				#endregion

				mclsAppSettings.DisplayInfo("Datei " + strFile + " wird angelegt ...");

				//Open Writer
				wrFile=new ZallaFen.AnsiFileHandler.Writer(strFile);

				// The voucher file is created even when there are no vouchers, so it may end up
				// empty. The client and supplier files are created only when their tables have
				// rows.
				if(mdtblVouchers.Rows.Count>0)
				{
					//split the comma-separated replace-string into string-array and create output-file
					arrFields=mclsAppSettings.IniValues.ExpFibu_Textfile_Fields.Split(cDelimiter);
				
					if(mclsAppSettings.IniValues.ExpFibu_Textfile_FirstLineContainsFields)
					{
						//Write first line showing the fields
						foreach(string strField in arrFields)
						{
							strRecord=strRecord + strField + mclsAppSettings.IniValues.ExpFibu_Textfile_FieldDelimiter;
						}
						// Removes the last character, which is the trailing delimiter when the
						// delimiter is one character long.
						wrFile.WriteLine(strRecord.Substring(0,strRecord.Length-1));
					}

					//Datarows
					foreach(DataRow drRow in mdtblVouchers.Rows)
					{
						string strValue;
						strRecord="";
						mclsAppSettings.DisplayInfo("Buchungssatz " + drRow["IdAuto"].ToString());
						
						//Rowvalues
						foreach(string strField in arrFields)
						{
							strValue="";
							switch(strField)
							{
								case "DateOfVoucher":
									// Dates are written in the ini date format. A voucher with no
									// date would make Convert.ToDateTime throw, and the export
									// would stop in the catch block.
									DateTime dtmVal=Convert.ToDateTime(drRow["DateOfVoucher"]);
									strValue=dtmVal.ToString(mclsAppSettings.IniValues.ExpFibu_FormatDateField);
									break;
								case "DocText":
									//In case of Invoice, Vouchersupplier and Cancellation use the given text from the settings(ini-file) instead from the table-values
									switch(drRow["IdDocType"].ToString())
									{
										case "30"://invoice
											strValue=mclsAppSettings.IniValues.ExpFibu_Textfile_Text_Invoice;
											break;
										case "35"://credit advice
											strValue=mclsAppSettings.IniValues.ExpFibu_Textfile_Text_CreditAdvice;
											break;
										case "50"://supplierorder
											strValue=mclsAppSettings.IniValues.ExpFibu_Textfile_Text_SupOrder;
											break;
										case "55"://backshipment
											strValue=mclsAppSettings.IniValues.ExpFibu_Textfile_Text_BackShipment;
											break;
										default:
											strValue="?";
											break;
									}
									break;
								case "IdDoc":
									strValue=drRow[strField].ToString();
									break;
								case "NetAmount" :case "GrossAmount" :case "AmountOfPayment":
									// Amounts are converted to float, their sign is flipped when
									// the type's negate setting is on, and then they are formatted
									// with the ini decimal format.
									float fVal=DataHandler.CFloat(drRow[strField]);
									if((int)drRow["IdDocType"]==(int)SDDocument.enuDocumentTypes.Invoice && mclsAppSettings.IniValues.ExpFibu_Textfile_Invoice_NegateAmount==true) fVal *= -1;
									if((int)drRow["IdDocType"]==(int)SDDocument.enuDocumentTypes.CreditAdvice && mclsAppSettings.IniValues.ExpFibu_Textfile_CreditAdvice_NegateAmount==true) fVal *= -1;
									if((int)drRow["IdDocType"]==(int)SDDocument.enuDocumentTypes.SupplierOrder && mclsAppSettings.IniValues.ExpFibu_Textfile_SupOrder_NegateAmount==true) fVal *= -1;
									if((int)drRow["IdDocType"]==(int)SDDocument.enuDocumentTypes.BackShipment && mclsAppSettings.IniValues.ExpFibu_Textfile_BackShipment_NegateAmount==true) fVal *= -1;
									strValue=DataHandler.FormatValue(fVal,mclsAppSettings.IniValues.ExpFibu_FormatDecimalField);
									break;
								default:
									// Other fields are formatted by column type: decimal and
									// double get the decimal format, DateTime gets the date
									// format, and anything else is written as text.
									if(drRow.Table.Columns[strField].DataType==typeof(decimal) || drRow.Table.Columns[strField].DataType==typeof(double))
										strValue=DataHandler.FormatValue(drRow[strField],mclsAppSettings.IniValues.ExpFibu_FormatDecimalField);
									else if(drRow.Table.Columns[strField].DataType==typeof(DateTime))
										strValue=DataHandler.FormatValue(drRow[strField],mclsAppSettings.IniValues.ExpFibu_FormatDateField);
									else
									{
										// Newlines and the field delimiter inside text are
										// replaced by spaces, so one record stays on one line with
										// a fixed number of fields.
										strValue=drRow[strField].ToString().Replace(Environment.NewLine," ");
										//replace the delimiters (,.;/) within text with blanks if
										strValue=strValue.Replace(mclsAppSettings.IniValues.ExpFibu_Textfile_FieldDelimiter," ");
									}
									break;
							}
							strRecord=strRecord + strValue + mclsAppSettings.IniValues.ExpFibu_Textfile_FieldDelimiter;
						}
						//write single line
						if(strRecord!="") 
						{
							wrFile.WriteLine(strRecord.Substring(0,strRecord.Length-1));
							// Counts the voucher lines written. The same counter is reset and
							// reused for the client and supplier sections.
							iClientCounter+=1;
						}
					}
				}
				//Close file
				strTmp=strTmp + iClientCounter.ToString() + " Buchungssätze in " + strFile + "\n";
				// The voucher writer is closed here so that its file is complete before the next
				// file is opened.
				wrFile.Dispose();
				#endregion

				#region DEBITOREN	
				//Clients
				//*************************************
				iClientCounter=0;
				strFile=mclsAppSettings.IniValues.ExpFibu_Clientsfile_Name;
				strFile=strFile.Replace(@"{AppPath}\",AppSettings.AppPath);

				#region Dialog
				//display dialog to save to file
				if(mclsAppSettings.IniValues.ExpFibu_Textfile_Use_SaveDialog==true)
				{
					using(SaveFileDialog ofdSave=new SaveFileDialog())
					{
						ofdSave.Title="Debitorendatei speichern ...";
						ofdSave.AddExtension=true;
						ofdSave.FileName=ZallaFen.Routines.FileName(strFile,true);
						ofdSave.InitialDirectory=ZallaFen.Routines.FilePath(strFile);
						if(ofdSave.ShowDialog()==DialogResult.OK && !string.IsNullOrEmpty(ofdSave.FileName))
						strFile=ofdSave.FileName;
					}
				}
				#endregion

				mclsAppSettings.DisplayInfo("Datei " + strFile + " wird angelegt ...");

				// Client lines hold the configured fields as plain text, with the same newline and
				// delimiter cleanup as the voucher text fields but without number or date
				// formatting.
				if(mdtblClients.Rows.Count>0)
				{
					//Open Writer
					wrFile=new ZallaFen.AnsiFileHandler.Writer(strFile);

					//Initialize records
					strRecord="";

					//split the comma-separated replace-string into string-array and create output-file
					arrFields=mclsAppSettings.IniValues.ExpFibu_Clientsfile_Fields.Split(cDelimiter);

					if(mclsAppSettings.IniValues.ExpFibu_Textfile_FirstLineContainsFields)
					{
						//Write first line showing the fields
						foreach(string strField in arrFields)
						{
							strRecord=strRecord + strField + mclsAppSettings.IniValues.ExpFibu_Textfile_FieldDelimiter;
						}
						wrFile.WriteLine(strRecord.Substring(0,strRecord.Length-1));
					}

					//Datarows
					foreach(DataRow drRow in mdtblClients.Rows)
					{
						mclsAppSettings.DisplayInfo("Debitor " + drRow["ID"].ToString());
						string strValue;
						strRecord="";
						
						//Rowvalues
						foreach(string strField in arrFields)
						{
							strValue="";
							// A field name that is not a column of the table throws here and ends
							// the export in the catch block.
							strValue=drRow[strField].ToString().Replace(Environment.NewLine," ");
							//replace the delimiters (,.;/) within text with blanks if
							strValue=strValue.Replace(mclsAppSettings.IniValues.ExpFibu_Textfile_FieldDelimiter," ");
							strRecord=strRecord + strValue + mclsAppSettings.IniValues.ExpFibu_Textfile_FieldDelimiter;
						}
						//write single line
						if(strRecord!="") 
						{
							wrFile.WriteLine(strRecord.Substring(0,strRecord.Length-1));
							iClientCounter+=1;
						}
					}
					//Close file
					wrFile.Dispose();
				}
				// The count is added even when no file was written, for example "0 Debitoren in
				// <path>".
				strTmp=strTmp  + iClientCounter.ToString() + " Debitoren in " + strFile + "\n";
				#endregion

				#region KREDITOREN
				//Suppliers
				//*************************************
				iClientCounter=0;
				strFile=mclsAppSettings.IniValues.ExpFibu_Suppliersfile_Name;
				strFile=strFile.Replace(@"{AppPath}\",AppSettings.AppPath);

				#region Dialog
				//display dialog to save to file
				if(mclsAppSettings.IniValues.ExpFibu_Textfile_Use_SaveDialog==true)
				{
					using(SaveFileDialog ofdSave=new SaveFileDialog())
					{
						ofdSave.Title="Kreditorendatei speichern ...";
						ofdSave.AddExtension=true;
						ofdSave.FileName=ZallaFen.Routines.FileName(strFile,true);
						ofdSave.InitialDirectory=ZallaFen.Routines.FilePath(strFile);
						if(ofdSave.ShowDialog()==DialogResult.OK && !string.IsNullOrEmpty(ofdSave.FileName))
						strFile=ofdSave.FileName;
					}
				}
				#endregion

				mclsAppSettings.DisplayInfo("Datei " + strFile + " wird angelegt ...");
				// The supplier file follows the same steps as the client file, using the supplier
				// field list and file name.
				if(mdtblSuppliers.Rows.Count>0)
				{
					//Open Writer
					wrFile=new ZallaFen.AnsiFileHandler.Writer(strFile);

					//Initialize records
					strRecord="";

					//split the comma-separated replace-string into string-array and create output-file
					arrFields=mclsAppSettings.IniValues.ExpFibu_Suppliersfile_Fields.Split(cDelimiter);

					if(mclsAppSettings.IniValues.ExpFibu_Textfile_FirstLineContainsFields)
					{
						//Write first line showing the fields
						foreach(string strField in arrFields)
						{
							strRecord=strRecord + strField + mclsAppSettings.IniValues.ExpFibu_Textfile_FieldDelimiter;
						}
						wrFile.WriteLine(strRecord.Substring(0,strRecord.Length-1));
					}

					//Datarows
					foreach(DataRow drRow in mdtblSuppliers.Rows)
					{
						mclsAppSettings.DisplayInfo("Debitor " + drRow["ID"].ToString());
						string strValue;
						strRecord="";
						
						//Rowvalues
						foreach(string strField in arrFields)
						{
							strValue="";
							strValue=drRow[strField].ToString().Replace(Environment.NewLine," ");
							//replace the delimiters (,.;/) within text with blanks if
							strValue=strValue.Replace(mclsAppSettings.IniValues.ExpFibu_Textfile_FieldDelimiter," ");
							strRecord=strRecord + strValue + mclsAppSettings.IniValues.ExpFibu_Textfile_FieldDelimiter;
						}
						//write single line
						if(strRecord!="") 
						{
							wrFile.WriteLine(strRecord.Substring(0,strRecord.Length-1));
							iClientCounter+=1;
						}
					}
					//Close file
					wrFile.Dispose();
				}
				strTmp=strTmp + iClientCounter.ToString() + " Kreditoren in " + strFile + "\n";
				#endregion

				mclsAppSettings.DisplayInfo("");
				// Records are flagged only on a Yes answer. Otherwise the files stay written and
				// the same records can be exported again.
				if(mclsAppSettings.Question("QstMarkingProcessedRecords",strTmp,"",false)==DialogResult.Yes) MarkProcessedRecords();

				return;
		}
			catch(Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
				return;
			}
			finally
			{
				// Closes the writer still held by wrFile, which covers a file left open when an
				// exception leaves a section early.
				if(wrFile!=null) wrFile.Dispose();
				mclsAppSettings.DisplayInfo("");
			}
		}

		private void ExportToRhvFibu()
		{
		}

		/// <summary>
		/// Runs every update in one transaction. It flags each loaded voucher, client and supplier
		/// as exported and, if enabled, marks invoices and credit advices as completely processed.
		/// It closes the form after the commit.
		/// </summary>
		private void MarkProcessedRecords()
		{
            System.Data.IDbTransaction trans=null;
			try
			{
                trans = mclsAppSettings.Connection.BeginTransaction();

                System.Data.IDbCommand cmdProg = mclsAppSettings.Connection.CreateCommand();
                cmdProg.Transaction = trans;

				//Vouchers
				foreach(DataRow drRow in mdtblVouchers.Rows)
				{
					// The update matches on IdAuto, so exactly the voucher rows held in the table
					// are flagged, including rows already exported when Repeat was set.
					cmdProg.CommandText="UPDATE tblVouchers SET ExportedToAccounting=" + ZallaFen.DataHandler.CSqlBool(true,mclsAppSettings.mDatabaseType).ToString() + " WHERE IdAuto=" + drRow["IdAuto"].ToString();
					cmdProg.ExecuteNonQuery();

					int iDocTyp = Convert.ToInt32(drRow["IdDocType"]);
					if (mclsAppSettings.IniValues.ExpFibu_MarkInvoicesAsComplete == true)
					{
						// Only invoices and credit advices get their document row marked, matched
						// by company, document type and document number.
						if (iDocTyp == (int)SDDocument.enuDocumentTypes.Invoice || iDocTyp == (int)SDDocument.enuDocumentTypes.CreditAdvice)
						{
							cmdProg.CommandText = "UPDATE tblDocs SET CompletelyProcessed=" + ZallaFen.DataHandler.CSqlBool(true, mclsAppSettings.mDatabaseType).ToString() + " WHERE IdCompany=" + drRow["IdCompany"].ToString() +
								" AND IdDocType=" + iDocTyp.ToString() +
								" AND IdDoc=" + ZallaFen.DataHandler.CInt(drRow["IdDoc"]);
							cmdProg.ExecuteNonQuery();
						}
					}
				}
				//Clients
				foreach(DataRow drRow in mdtblClients.Rows)
				{
					// Address IDs are written as quoted strings with any single quote doubled.
					cmdProg.CommandText="UPDATE tblAdress SET ExportedToAccounting=" + ZallaFen.DataHandler.CSqlBool(true,mclsAppSettings.mDatabaseType).ToString() + " WHERE ID='" + drRow["ID"].ToString().Replace("'","''") + "'";
					cmdProg.ExecuteNonQuery();
				}
				//Suppliers
				foreach(DataRow drRow in mdtblSuppliers.Rows)
				{
					cmdProg.CommandText="UPDATE tblAdress SET ExportedToAccounting=" + ZallaFen.DataHandler.CSqlBool(true,mclsAppSettings.mDatabaseType).ToString() + " WHERE ID='" + drRow["ID"].ToString().Replace("'","''") + "'";
					cmdProg.ExecuteNonQuery();
				}
				// The commit comes only after every row succeeded. The form closes only on
				// success, so after a failure the same tables are still loaded.
				trans.Commit();
				this.Close();
		}
			catch(Exception ex)
			{
                // Undoes every update made before the failure, so no row is left half-flagged.
                trans.Rollback();
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

        /// <summary>
        /// Check some values of vouchers
        /// </summary>
        private void Check()
        {
            // Goes through the vouchers in order and stops at the first one whose
            // IdAdressForExport fails the long-number check. The exception message shows the ID
            // padded to five digits, for example 42 becomes "00042".
            int iCounter = 0;

            foreach (DataRow drRow in mdtblVouchers.Rows)
            {
                iCounter += 1;
                mclsAppSettings.DisplayInfo("Buchungssatz " + drRow["IdAuto"].ToString() + " wird überprüft ...");
                if (DataHandler.CheckValue(drRow["IdAdressForExport"], ZallaFen.DataTypes.enuSDTypeCodes.LongNumber, 0, "", ZallaFen.ExHandler.enuExHandling.Standard) == false)
                {
                    throw new Exception("Buchungssatz " + DataHandler.FormatValue(drRow["IdAuto"],"00000") + ": Gegenkonto (Adresse) fehlt oder ist nicht numerisch !");
                }
            }
            mclsAppSettings.DisplayInfo("");
        }

        /// <summary>
        /// Returns true when a HKEY_CLASSES_ROOT key named CBFISCH.API exists, compared
        /// case-insensitively. Otherwise it offers to register the DLL and returns false if the
        /// user declines or an exception occurs.
        /// </summary>
        public  bool RegisterCbFischDll()
        {
            try
            {
                foreach (string s in Registry.ClassesRoot.GetSubKeyNames())
                {
                    if (s.ToUpper() == "CBFISCH.API")
                    {
                        return true;
                    }
                }
                
                if (ZallaFen.SDMessageBox.Show("Die Komponente cbFISCH.DLL muss noch in die Windows-Registry eingetragen werden !\nJetzt registrieren ?", "",MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.No)
                {
                    return false;
                }
                
                // Starts REGSVR32 on the DLL in the application folder, with the path quoted
                // because it may contain spaces. It does not wait for it to finish.
                ProcessStartInfo p = new ProcessStartInfo();
                p.FileName = "REGSVR32.EXE";
                p.WorkingDirectory = AppSettings.AppPath;
                p.Arguments = "\"" + AppSettings.AppPath + "cbFISCH.DLL\"";
                p.WindowStyle = ProcessWindowStyle.Normal;
                System.Diagnostics.Process.Start(p);

                // The same start info is reused to run the batch file in the rhvFibu subfolder.
                // True is returned once both processes have been started, whether or not they
                // succeed.
                p.FileName = "RegAdodbAtGAC.bat";
                p.WorkingDirectory = AppSettings.AppPath + "rhvFibu";
                p.Arguments = "";
                p.WindowStyle = ProcessWindowStyle.Normal;
                System.Diagnostics.Process.Start(p);
                return true;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
                return false;
            }
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
		{
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            this.grdClients = new DevExpress.XtraGrid.GridControl();
            this.GridViewClients = new DevExpress.XtraGrid.Views.BandedGrid.SDAdvBandedGridView();
            this.grdSuppliers = new DevExpress.XtraGrid.GridControl();
            this.GridViewSuppliers = new DevExpress.XtraGrid.Views.BandedGrid.SDAdvBandedGridView();
            this.GridViewVouchers = new DevExpress.XtraGrid.Views.BandedGrid.SDAdvBandedGridView();
            this.grdVouchers = new DevExpress.XtraGrid.GridControl();
            this.gridBandClients = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
            this.gridBandSuppliers = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
            this.gridBandVouchers = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
            this.pnlVouchers = new System.Windows.Forms.Panel();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.splitContainerControl2 = new DevExpress.XtraEditors.SplitContainerControl();
            ((System.ComponentModel.ISupportInitialize)(this.grdClients)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewClients)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSuppliers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewSuppliers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewVouchers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdVouchers)).BeginInit();
            this.pnlVouchers.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2)).BeginInit();
            this.splitContainerControl2.SuspendLayout();
            this.SuspendLayout();
            // 
            // grdClients
            // 
            this.grdClients.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdClients.Location = new System.Drawing.Point(0, 0);
            this.grdClients.MainView = this.GridViewClients;
            this.grdClients.Name = "grdClients";
            this.grdClients.Size = new System.Drawing.Size(524, 248);
            this.grdClients.TabIndex = 4;
            this.grdClients.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridViewClients});
            // 
            // GridViewClients
            // 
            this.GridViewClients.GridControl = this.grdClients;
            this.GridViewClients.Name = "GridViewClients";
            this.GridViewClients.OptionsFilter.UseNewCustomFilterDialog = true;
            this.GridViewClients.OptionsMenu.ShowGroupSummaryEditorItem = true;
            this.GridViewClients.OptionsView.ShowGroupPanel = false;
            // 
            // grdSuppliers
            // 
            this.grdSuppliers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdSuppliers.Location = new System.Drawing.Point(0, 0);
            this.grdSuppliers.MainView = this.GridViewSuppliers;
            this.grdSuppliers.Name = "grdSuppliers";
            this.grdSuppliers.Size = new System.Drawing.Size(497, 248);
            this.grdSuppliers.TabIndex = 5;
            this.grdSuppliers.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridViewSuppliers});
            // 
            // GridViewSuppliers
            // 
            this.GridViewSuppliers.GridControl = this.grdSuppliers;
            this.GridViewSuppliers.Name = "GridViewSuppliers";
            this.GridViewSuppliers.OptionsFilter.UseNewCustomFilterDialog = true;
            this.GridViewSuppliers.OptionsMenu.ShowGroupSummaryEditorItem = true;
            this.GridViewSuppliers.OptionsView.ShowGroupPanel = false;
            // 
            // GridViewVouchers
            // 
            this.GridViewVouchers.GridControl = this.grdVouchers;
            this.GridViewVouchers.Name = "GridViewVouchers";
            this.GridViewVouchers.OptionsFilter.UseNewCustomFilterDialog = true;
            this.GridViewVouchers.OptionsMenu.ShowGroupSummaryEditorItem = true;
            this.GridViewVouchers.OptionsView.ShowGroupPanel = false;
            // 
            // grdVouchers
            // 
            this.grdVouchers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdVouchers.Location = new System.Drawing.Point(0, 0);
            this.grdVouchers.MainView = this.GridViewVouchers;
            this.grdVouchers.Name = "grdVouchers";
            this.grdVouchers.Size = new System.Drawing.Size(1027, 268);
            this.grdVouchers.TabIndex = 2;
            this.grdVouchers.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridViewVouchers});
            // 
            // gridBandClients
            // 
            this.gridBandClients.Caption = "Kunden";
            this.gridBandClients.Name = "gridBandClients";
            this.gridBandClients.OptionsBand.AllowMove = false;

            // 
            // gridBandSuppliers
            // 
            this.gridBandSuppliers.Caption = "Lieferanten";
            this.gridBandSuppliers.Name = "gridBandSuppliers";
            this.gridBandSuppliers.OptionsBand.AllowMove = false;
            // 
            // gridBandVouchers
            // 
            this.gridBandVouchers.Caption = "Buchungssätze";
            this.gridBandVouchers.Name = "gridBandVouchers";
            this.gridBandVouchers.OptionsBand.AllowMove = false;
            // 
            // pnlVouchers
            // 
            this.pnlVouchers.Controls.Add(this.grdVouchers);
            this.pnlVouchers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlVouchers.Location = new System.Drawing.Point(0, 0);
            this.pnlVouchers.Name = "pnlVouchers";
            this.pnlVouchers.Size = new System.Drawing.Size(1027, 268);
            this.pnlVouchers.TabIndex = 5;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(977, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem1.Text = "Abbrechen";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.btnCancel.SuperTip = superToolTip1;
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnCheck
            // 
            this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheck.Location = new System.Drawing.Point(931, 6);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem2.Text = "Übernehmen";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.btnCheck.SuperTip = superToolTip2;
            this.btnCheck.TabIndex = 3;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnCheck);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 522);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1027, 53);
            this.panel1.TabIndex = 7;
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl1.Name = "splitContainerControl1";
            // 
            // splitContainerControl1.Panel1
            // 
            this.splitContainerControl1.Panel1.Controls.Add(this.pnlVouchers);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            // 
            // splitContainerControl1.Panel2
            // 
            this.splitContainerControl1.Panel2.Controls.Add(this.splitContainerControl2);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(1027, 522);
            this.splitContainerControl1.SplitterPosition = 268;
            this.splitContainerControl1.TabIndex = 8;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // splitContainerControl2
            // 
            this.splitContainerControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl2.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl2.Name = "splitContainerControl2";
            // 
            // splitContainerControl2.Panel1
            // 
            this.splitContainerControl2.Panel1.Controls.Add(this.grdClients);
            this.splitContainerControl2.Panel1.Text = "Panel1";
            // 
            // splitContainerControl2.Panel2
            // 
            this.splitContainerControl2.Panel2.Controls.Add(this.grdSuppliers);
            this.splitContainerControl2.Panel2.Text = "Panel2";
            this.splitContainerControl2.Size = new System.Drawing.Size(1027, 248);
            this.splitContainerControl2.SplitterPosition = 524;
            this.splitContainerControl2.TabIndex = 0;
            this.splitContainerControl2.Text = "splitContainerControl2";
            // 
            // frmExportFibu2
            // 
            this.ClientSize = new System.Drawing.Size(1027, 575);
            this.Controls.Add(this.splitContainerControl1);
            this.Controls.Add(this.panel1);
            this.KeyPreview = true;
            this.Name = "frmExportFibu2";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Tag = "LoadDevExSpellChecker=False";
            this.Text = "Export Fibu - ausgewählte Datensätze";
            this.Load += new System.EventHandler(this.frmExportFibu2_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmExportFibu2_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.grdClients)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewClients)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSuppliers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewSuppliers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewVouchers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdVouchers)).EndInit();
            this.pnlVouchers.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2)).EndInit();
            this.splitContainerControl2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region events
        /// <summary>
        /// Sets up context menus, columns and fonts before any data is loaded. It then creates
        /// empty tables so that the clients and suppliers tables are not null when their queries
        /// are skipped, and fills the grids.
        /// </summary>
        private void frmExportFibu2_Load(object sender, System.EventArgs e)
		{
			try
			{
				grdClients.ContextMenuStrip=mclsAppSettings.ContextMenue("GridStandard",false,false,false,true,false,true);
				grdSuppliers.ContextMenuStrip=mclsAppSettings.ContextMenue("GridStandard",false,false,false,true,false,true);
				grdVouchers.ContextMenuStrip=mclsAppSettings.ContextMenue("GridStandard",false,false,false,true,false,true);

				SetupGrid();
				
				ZallaFen.SDGridHelper.SetFont(grdClients,ZallaFen.GlobalSettings.WinFormsDefaultFontName,-1);
				ZallaFen.SDGridHelper.SetFont(grdSuppliers,ZallaFen.GlobalSettings.WinFormsDefaultFontName,-1);
				ZallaFen.SDGridHelper.SetFont(grdVouchers,ZallaFen.GlobalSettings.WinFormsDefaultFontName,-1);
				
				// These empty tables are replaced by FillGridRecords for each query it runs.
				mdtblVouchers=new DataTable("Vouchers");
				mdtblClients=new DataTable("Clients");
				mdtblSuppliers=new DataTable("Suppliers");

				FillGridRecords();

				// Runs last, after the grids hold data.
				mclsAppSettings.IndivAfterOpen(this,true);
			}
			catch (Exception ex)
			{
				// Load failures go to HandleException instead of ShowException, and the form stays
				// open with whatever was loaded.
				mclsAppSettings.ExHandler.HandleException(ex);
				return;
			}
		}

		private void frmExportFibu2_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			AppRoutines.DisplayHelp(this,"export_fibu.htm");
			hlpevent.Handled = true;
		}

		/// <summary>
		/// KeyPreview is enabled, so the form sees these keys before the focused grid does.
		/// </summary>
		private void frmExportFibu2_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
            try
            {
                if (e.KeyCode == System.Windows.Forms.Keys.Escape)
                {
                    e.Handled = true;
                    this.Close();
                    return;
                }
                // Return starts the export just like the check button, even while a grid has
                // focus.
                if (e.KeyCode == System.Windows.Forms.Keys.Return)
                {
                    StartProcess();
                    return;
                }

                //large grid search
                if (e.Control && e.KeyCode == Keys.F)
                {
                    // Ctrl+F opens the filter search on whichever of the three grids has focus.
                    if (grdVouchers.Focused)
                    {
						ZallaFen.SDGridHelper.FilterSearch(grdVouchers);
                        e.Handled=true;
                    }
                    if (grdClients.Focused)
                    {
						ZallaFen.SDGridHelper.FilterSearch(grdClients);
                        e.Handled=true;
                    }
                    if (grdSuppliers.Focused)
                    {
						ZallaFen.SDGridHelper.FilterSearch(grdSuppliers);
                        e.Handled=true;
                    }
                }
            }
            catch
            {
            }
        }

		/// <summary>
		/// Starts the same export as the Return key.
		/// </summary>
		private void btnCheck_Click(object sender, System.EventArgs e)
		{
			StartProcess();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		#endregion
	}
}
