/*
 * Shows a grid of cash book closings whose DataTable the caller assigns through DataGridInfos, and
 * lets the user pick or delete one. A double-click or the print menu item stores the focused row's
 * IdAuto in sSelectedId and closes the form, so the caller reads sSelectedId after the form
 * closes. If the caller sets mbHasContextMenue before the form loads, a context menu is attached
 * and a VouchersCashBook table is created. Its delete item removes only the closing with the
 * highest IdAuto for the current company, and sets mbCashBookDeleted.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using System.ComponentModel;
using ZenlaVik.Tables;
using ZallaFen;
using static ZallaFen.ExHandler;

namespace ZenlaVik
{
    #region frmDocsInfos
	/// <summary>
	/// Auswahl der Kassenbuch-Abschlüsse.
	/// </summary>
	public class frmDocsInfos : DevExpress.XtraEditors.XtraForm
	{
		private DevExpress.XtraGrid.GridControl grdDatas;
		private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView GridView1;
        /// <summary>
        /// Shared settings object, used for form layout on construction, load and dispose, and as
        /// the source of the connection and company id.
        /// </summary>
        private AppSettings mclsAppSettings;
        #region Aktuelle Auswahl
        /// <summary>
        /// Stays empty unless a row with an IdAuto column was picked, so an empty value after
        /// closing means nothing was chosen.
        /// </summary>
        public string sSelectedId = "";
        #endregion
        //
        #region Felder
        private System.ComponentModel.IContainer components = null;
        private ContextMenuStrip cmCashBook;
        private ToolStripMenuItem itemDeleteCashBook;
        private ToolStripMenuItem itemPrintCashBook;
        /// <summary>
        /// Stays null unless the context menu was enabled at load. The delete handler relies on it,
        /// and it is reachable only through that menu.
        /// </summary>
        private VouchersCashBook mclsCashBook = null;
        /// <summary>
        /// Read only in the Load handler, so it has to be set before the form is shown.
        /// </summary>
        public bool mbHasContextMenue = false;
        /// <summary>
        /// Becomes true only after a confirmed delete, right before the form closes.
        /// </summary>
        public bool mbCashBookDeleted = false;
        #endregion

        #region Constructor
        /// <summary>
        /// Konstruktor über die Elternklasse.
        /// </summary>
        public frmDocsInfos(AppSettings clsX)
        {
            mclsAppSettings = clsX;
            // SetFormValues runs before the controls are created, while SetupForm runs after
            // InitializeComponent.
            mclsAppSettings.SetFormValues(this);
            //
            InitializeComponent();
            //
            mclsAppSettings.SetupForm(this);
        }
        #endregion

        #region Getter
        /// <summary>
        /// Das Grid mit den Auswertungen.
        /// </summary>
        public DevExpress.XtraGrid.GridControl DataGridInfos
		{
			// The caller binds data through this grid. The handlers below cast its DataSource to
			// DataTable.
			get { return grdDatas; }
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() 
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDocsInfos));
			this.grdDatas = new DevExpress.XtraGrid.GridControl();
			this.GridView1 = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
			this.cmCashBook = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.itemDeleteCashBook = new System.Windows.Forms.ToolStripMenuItem();
			this.itemPrintCashBook = new System.Windows.Forms.ToolStripMenuItem();
			((System.ComponentModel.ISupportInitialize)(this.grdDatas)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.GridView1)).BeginInit();
			this.cmCashBook.SuspendLayout();
			this.SuspendLayout();
			// 
			// grdDatas
			// 
			this.grdDatas.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdDatas.Location = new System.Drawing.Point(0, 0);
			this.grdDatas.MainView = this.GridView1;
			this.grdDatas.Name = "grdDatas";
			this.grdDatas.Size = new System.Drawing.Size(232, 223);
			this.grdDatas.TabIndex = 0;
			this.grdDatas.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridView1});
			// 
			// GridView1
			// 
			this.GridView1.GridControl = this.grdDatas;
			this.GridView1.Name = "GridView1";
			this.GridView1.OptionsFilter.UseNewCustomFilterDialog = true;
			this.GridView1.OptionsView.ShowBands = false;
			this.GridView1.OptionsView.ShowColumnHeaders = false;
			this.GridView1.OptionsView.ShowGroupPanel = false;
			this.GridView1.DoubleClick += new System.EventHandler(this.GridView1_DoubleClick);
			// 
			// cmCashBook
			// 
            this.cmCashBook.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.itemDeleteCashBook,
            this.itemPrintCashBook});
			this.cmCashBook.Name = "cmCashBook";
			this.cmCashBook.Size = new System.Drawing.Size(171, 48);
			// 
			// itemDeleteCashBook
			// 
			this.itemDeleteCashBook.Name = "itemDeleteCashBook";
			this.itemDeleteCashBook.Size = new System.Drawing.Size(170, 22);
			this.itemDeleteCashBook.Text = "Abschluß löschen";
			this.itemDeleteCashBook.Click += new System.EventHandler(this.itemDeleteCashBook_Click);
			// 
			// itemPrintCashBook
			// 
			this.itemPrintCashBook.Name = "itemPrintCashBook";
			this.itemPrintCashBook.Size = new System.Drawing.Size(170, 22);
			this.itemPrintCashBook.Text = "Abschluß drucken";
			this.itemPrintCashBook.Click += new System.EventHandler(this.itemPrintCashBook_Click);
			// 
			// frmDocsInfos
			// 
			this.ClientSize = new System.Drawing.Size(232, 223);
			this.ControlBox = false;
			this.Controls.Add(this.grdDatas);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmDocsInfos";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "DocInfos";
			this.Load += new System.EventHandler(this.frmDocsInfos_Load);
			((System.ComponentModel.ISupportInitialize)(this.grdDatas)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
			this.cmCashBook.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

        #region protected void Window_Load
        /// <summary>
        /// Beim Öffnen des Fensters.
        /// </summary>
        private void frmDocsInfos_Load(object sender, System.EventArgs e)
        {
            // Any exception is swallowed, so a failing VouchersCashBook constructor also skips
            // IndivAfterOpen without notice.
            try
            {
                // .. Kontextmenü hinzufügen ?
                if (mbHasContextMenue == true)
                {
                    // .. Kontextmenü hinzufügen
                    AddContextMenue();
                    // .. Tabelle der Abschlüsse
                    mclsCashBook = new VouchersCashBook(mclsAppSettings.Connection);
                }
                //
                mclsAppSettings.IndivAfterOpen(this, true);
            }
            catch { }
        }
        #endregion
        #region protected void Grid_DoubleClick
        /// <summary>
        /// Doppelklick des Benutzers in die Tabelle.
        /// </summary>
        private void GridView1_DoubleClick(object sender, System.EventArgs e)
        {
            // A double-click counts as the same selection as the print menu item.
            CashBookPrint();
        }
        #endregion

        #region protected void CashBook Funktionen
        private void itemDeleteCashBook_Click(object sender, System.EventArgs e)
        {

            // Errors from the cast, the focused-row lookup, Read or Delete are swallowed, and the
            // form stays open.
            try
            {
                // .. Datatable des Grid holen
                DataTable tblData = (DataTable)GridView1.GridControl.DataSource;
                string sId = "";
                // Without an IdAuto column the click does nothing.
                if (tblData.Columns.Contains("IdAuto") == true)
                {
                    // .. Id holen
                    sId = GridView1.GetFocusedRowCellValue("IdAuto").ToString();
                    // .. Höchste Id aus Datenbank
                    string sMaxId = mclsCashBook.MaxIdAuto(mclsAppSettings.IdCompany).ToString();
                    // Compared as strings. With focused row 17 and database maximum 17 the delete
                    // goes ahead, while with row 16 the message below is shown instead.
                    if (sId == sMaxId)
                    {
                        // .. Datensatz aus der Datenbank lesen
                        if (mclsCashBook.Read(sId, enuExHandling.ThrowException) == true)
                        {
                            // Anything other than Yes leaves the record and the form untouched.
                            if (mclsAppSettings.DisplayDialog("Wollen Sie den Abschluß vom " + DataHandler.CString(mclsCashBook.DateOfCashBook) + " wirklich löschen ?") == DialogResult.Yes)
                            {
                                // .. Abschluß löschen
                                mclsCashBook.Delete(false);
                                // .. Status setzen
                                mbCashBookDeleted = true;
                                // .. Fenster schließen
                                Close();
                            }
                        }
                    }
                    else
                    {
                        mclsAppSettings.DisplayMessage("Sie können nur den jeweils letzten Abschluß löschen!");
                    }
                }
            }
            catch { }
        }
        private void itemPrintCashBook_Click(object sender, System.EventArgs e)
        {
            CashBookPrint();
        }
        #endregion

        #region protected override void CreateFormBorderPainter
        /// <summary>
        /// Wird zum Zeichnen der Umrandung (Leiste oben) benutzt.
        /// Die Default-Implementation zeichnet ein Rechteck auf jeden Fall.
        /// </summary>
        /// <returns>Wird bei jedem Erzeugen eines neuen Objekts (des jeweiligen XtraForm-Typs) durch die Factory aufgerufen.</returns>
        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            // Draws the title bar with the shared default WinForms font.
            return new ZallaFen.XtraFormPainter(this, this.LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
        }
        #endregion

        #region protected override void Dispose
        /// <summary>
        /// Bereinigt die verwendeten Ressourcen.
        /// </summary>
        protected override void Dispose( bool disposing ) 
		{
            //
            // .. INI Datei schreiben
            mclsAppSettings.SetIniFormValues(this);
            // .. Bereinigen
            if( disposing ) 
			{
				// The INI values above are written on every Dispose call, whether disposing is
				// true or false. Only the component cleanup depends on disposing.
				if( components != null ) 
					components.Dispose();
			}
			base.Dispose( disposing );
		}
        #endregion

        #region Methoden
        #region AddContextMenue
        private void AddContextMenue()
        {
            try
            {
                // This assignment is the only place the menu gets attached, so without
                // mbHasContextMenue neither delete nor the print menu item is available.
                grdDatas.ContextMenuStrip = cmCashBook;
            }
            catch { }
        }
        #endregion
        #region CashBookPrint
        private void CashBookPrint()
        {
            try
            {
                // .. Datatable des Grid holen
                DataTable tblData = (DataTable)GridView1.GridControl.DataSource;
                // If the column is missing, or reading the focused cell throws, sSelectedId keeps
                // its old value and the form does not close.
                if (tblData.Columns.Contains("IdAuto") == true)
                {
                    // .. Ausgewählte Id holen und schließen
                    sSelectedId = GridView1.GetFocusedRowCellValue("IdAuto").ToString();
                    // .. Fenster schließen
                    Close();
                }
            }
            catch { }
        }
        #endregion
        #endregion
    }
    #endregion
}
