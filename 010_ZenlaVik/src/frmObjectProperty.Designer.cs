using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraPrinting;
using ZallaFen;
using DevExpress.Skins;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.Utils.Menu;
namespace ZenlaVik
{
	public class frmObjectProperty : DevExpress.XtraEditors.XtraForm
	{
		ExHandler mclsExHandler			= new ExHandler();
		private AppSettings mclsAppSettings;
		private DevExpress.XtraVerticalGrid.PropertyGridControl propertyGridControl1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private object oSelectedObject;
		private bool bAllowEditObject;

		public frmObjectProperty(AppSettings clsX, object clsObject)
		{
			mclsAppSettings = clsX;
			mclsAppSettings.SetFormValues(this);
			InitializeComponent();
			mclsAppSettings.SetupForm(this);
			oSelectedObject = clsObject;
		}


		public frmObjectProperty(AppSettings clsX, object clsObject, bool bAllowEdit)
		{
			mclsAppSettings = clsX;
			mclsAppSettings.SetFormValues(this);
			InitializeComponent();
			mclsAppSettings.SetupForm(this);
			oSelectedObject = clsObject;
			bAllowEditObject = bAllowEdit;
		}

		public object SelectedObject
		{
			get { return propertyGridControl1.SelectedObject;}
			set { oSelectedObject = value;}
		}

		protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
		{
			return new XtraFormPainter(this, LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
		}

		protected override void Dispose(bool disposing)
		{
			mclsAppSettings.SetIniFormValues(this);
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void SwitchEditMode(bool bAllowEdit)
		{
			propertyGridControl1.Enabled = bAllowEdit;
		}

		private void ExpandAllNodes(bool bDoExpand)
		{
			try
			{
				propertyGridControl1.BeginUpdate();
				for (int i1=0; i1<propertyGridControl1.Rows.Count; i1++)
				{
					if (bDoExpand)
						propertyGridControl1.FullExpandRow(propertyGridControl1.Rows[i1]);
					else
						ExpandChildRows(propertyGridControl1.Rows[i1], bDoExpand);
				}
				propertyGridControl1.EndUpdate();
			}
			catch(Exception ex)
			{
				mclsExHandler.ShowException(ex);
			}
		}

		private void ExpandChildRows(DevExpress.XtraVerticalGrid.Rows.BaseRow row, bool bDoExpand)
		{
			for (int i1=0; i1<row.ChildRows.Count; i1++)
			{
				row.ChildRows[i1].Expanded = bDoExpand;
				if (row.ChildRows[i1].HasChildren)
					ExpandChildRows(row.ChildRows[i1], bDoExpand);
			}
		}

		private void ExportGrid()
		{
			try
			{
				string strLng		= "Grid exportieren... ";
				string strFilter	= "";
				string strFileName	= propertyGridControl1.SelectedObject.GetType().Name;

				using(System.Windows.Forms.SaveFileDialog dlg = new System.Windows.Forms.SaveFileDialog())
				{
					strFilter += "Textdatei (TXT)|*.txt|" +
						"PDF Datei|*.pdf|" +
						"Exceldatei (XLS)|*.xls|" +
						"Exceldatei (XLSX)|*.xlsx|" +
						"HTML Datei (HTML)|*.html";

					dlg.Title			= strLng;
					dlg.Filter			= strFilter;
					dlg.AddExtension	= true;
					dlg.FileName		= strFileName;

					if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
					{
						if (Routines.FileExtension(dlg.FileName) == "txt")
						{
							TextExportOptions xFormat	= new TextExportOptions();
							xFormat.Separator			= mclsAppSettings.IniValues.ExportGridSeperator;
							xFormat.QuoteStringsWithSeparators = true;
							propertyGridControl1.ExportToText(dlg.FileName, xFormat);
						}

						if (Routines.FileExtension(dlg.FileName) == "pdf")
							if (mclsAppSettings.DemoLicenceHandler("PDFExport"))
								propertyGridControl1.ExportToPdf(dlg.FileName);

						if (Routines.FileExtension(dlg.FileName) == "xls")
							if (mclsAppSettings.DemoLicenceHandler("ExportMSOffice"))
							{
								XlsExportOptions xFormat	= new XlsExportOptions();
								xFormat.Suppress256ColumnsWarning = true;
								xFormat.Suppress65536RowsWarning = true;
								xFormat.TextExportMode		= TextExportMode.Value;
								xFormat.SheetName			= propertyGridControl1.SelectedObject.GetType().Name;
								propertyGridControl1.ExportToXls(dlg.FileName, xFormat);
							}

						if (Routines.FileExtension(dlg.FileName) == "xlsx")
							if (mclsAppSettings.DemoLicenceHandler("ExportMSOffice"))
							{
								XlsxExportOptions xFormat	= new XlsxExportOptions();
								xFormat.TextExportMode		= TextExportMode.Value;
								xFormat.SheetName			= propertyGridControl1.SelectedObject.GetType().Name;
								propertyGridControl1.ExportToXlsx(dlg.FileName, xFormat);
							}


						if (Routines.FileExtension(dlg.FileName) == "html")
						{
							HtmlExportOptions xFormat	= new HtmlExportOptions();
							xFormat.Title				= propertyGridControl1.SelectedObject.GetType().Name;
							xFormat.ExportMode			= HtmlExportMode.SingleFile;
							propertyGridControl1.ExportToHtml(dlg.FileName, xFormat);
						}
					}
				}
			}
			catch(Exception ex)
			{
				mclsExHandler.ShowException(ex);
			}

		}

		#region Vom Komponenten-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.propertyGridControl1 = new DevExpress.XtraVerticalGrid.PropertyGridControl();
			((System.ComponentModel.ISupportInitialize)(this.propertyGridControl1)).BeginInit();
			this.SuspendLayout();
			// 
			// propertyGridControl1
			// 
			this.propertyGridControl1.Appearance.Category.Options.UseFont = true;
			this.propertyGridControl1.Appearance.RecordValue.Options.UseFont = true;
			this.propertyGridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.propertyGridControl1.Location = new System.Drawing.Point(0, 0);
			this.propertyGridControl1.Name = "propertyGridControl1";
			this.propertyGridControl1.OptionsMenu.EnableContextMenu = true;
			this.propertyGridControl1.OptionsView.AutoScaleBands = true;
			this.propertyGridControl1.Size = new System.Drawing.Size(357, 348);
			this.propertyGridControl1.TabIndex = 0;
			// 
			// frmObjectProperty
			// 
			this.ClientSize = new System.Drawing.Size(357, 348);
			this.Controls.Add(this.propertyGridControl1);
			this.KeyPreview = true;
			this.LookAndFeel.SkinName = "The Asphalt World";
			this.Name = "frmObjectProperty";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Objekteigenschaften";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmObjectProperty_FormClosing);
			this.Load += new System.EventHandler(this.frmObjectProperty_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmObjectProperty_HelpRequested);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmObjectProperty_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.propertyGridControl1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void frmObjectProperty_Load(object sender, System.EventArgs e)
		{
			try{
				propertyGridControl1.BeginUpdate();
				propertyGridControl1.SelectedObject = oSelectedObject;
				propertyGridControl1.RetrieveFields(true);
				propertyGridControl1.EndUpdate();
				SwitchEditMode(bAllowEditObject);
				propertyGridControl1.ShowMenu += new PropertyGridMenuEventHandler(propertyGridControl1_ShowMenu);

				mclsAppSettings.IndivAfterOpen(this, true);
			}
			catch(Exception ex)
			{
				mclsExHandler.ShowException(ex);
			}

		}

		private void propertyGridControl1_ShowMenu(object sender, PropertyGridMenuEventArgs e)
		{
			try
			{
				bool bEnabled = ((PropertyGridControl)sender).Enabled;
				e.Menu.Items.BeginUpdate();

				DXSubMenuItem xmenu = new DXSubMenuItem("Alle Knoten öffnen");
				xmenu.Enabled = bEnabled;
				xmenu.BeginGroup = true;
				xmenu.Click += new EventHandler(this.mContextItem_Click);
				e.Menu.Items.Add(xmenu);
						
				xmenu = new DXSubMenuItem("Alle Knoten schließen");
				xmenu.Enabled = bEnabled;
				xmenu.Click += new EventHandler(this.mContextItem_Click);
				e.Menu.Items.Add(xmenu);
						
				xmenu = new DXSubMenuItem("Export");
				xmenu.Enabled = bEnabled;
				xmenu.BeginGroup = true;
				xmenu.Click += new EventHandler(this.mContextItem_Click);
				e.Menu.Items.Add(xmenu);

				xmenu = new DXSubMenuItem("Druckvorschau");
				xmenu.Enabled = bEnabled;
				xmenu.Click += new EventHandler(this.mContextItem_Click);
				e.Menu.Items.Add(xmenu);

				e.Menu.Items.EndUpdate();
			}
			catch(Exception ex)
			{
				mclsExHandler.ShowException(ex);
			}

		}

		private void mContextItem_Click(object sender, System.EventArgs e)
		{
			try{
				switch(((DXSubMenuItem)sender).Caption)
				{
					case "Export":
						ExportGrid();
						break;

					case "Druckvorschau":
						propertyGridControl1.ShowPrintPreview();
						break;

					case "Alle Knoten öffnen":
						ExpandAllNodes(true);
						break;

					case "Alle Knoten schließen":
						ExpandAllNodes(false);
						break;
				}
			}
			catch(Exception ex)
			{
				mclsExHandler.ShowException(ex);
			}
		}

		private void frmObjectProperty_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			AppRoutines.DisplayHelp (this, "datenimportexport.htm");
			hlpevent.Handled = true;
		}

		private void frmObjectProperty_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try{
				if (e.KeyCode == Keys.Escape)
				{
					e.Handled = true;
					this.Close();
				}
			}
			catch{}
		}

		private void frmObjectProperty_FormClosing(object sender, FormClosingEventArgs e)
		{
			try{
				propertyGridControl1.PostEditor();
			}
			catch{}
		}


	}
}
