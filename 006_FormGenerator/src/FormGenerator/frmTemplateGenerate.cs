/*
 * A preview window that hosts a TX Text Control editor, with a Document menu that prints or closes
 * it. Callers load an RTF template, replace placeholder text in the first-page header, the header,
 * the footer or the body, swap a "{Logo}" placeholder for an image, and save the result back as
 * RTF. Each of these calls returns false if it throws, after showing the message in an error box.
 * Each header and footer edit activates its section, searches it, replaces the first match and
 * deactivates it again. For that reason ReplaceText first deactivates any active section before it
 * searches the body.
 */
using System;
using TXTextControl;
using ZallaFen;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Drawing;
using DevExpress.XtraBars;

namespace FormGenerator
{
	public class frmTemplateGenerate : DevExpress.XtraEditors.XtraForm
	{
        private SDLocalizer clsLocalizer = new SDLocalizer();

		/// <summary>
		/// Holds the loaded template. The TextControl property hands it to callers, and every load,
		/// search, save and header edit in this class goes through it.
		/// </summary>
		private TXTextControl.TextControl textControl1;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.Bar bar1;
		private DevExpress.XtraBars.BarSubItem barSubItem1;
		private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_Print1;
		private DevExpress.XtraBars.BarLargeButtonItem mnuDoc_Exit1;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private ImageList imageList1;
		private System.ComponentModel.IContainer components;

		public frmTemplateGenerate()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		public TXTextControl.TextControl TextControl
		{
			get {return this.textControl1;}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer container owns barManager1 and imageList1, so they are released only on
			// a managed dispose.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// Loads the file as RTF and then copies the page margins and page size that the load
        /// reported onto the control, so the preview keeps the template's page layout. Returns
        /// false after the error box if loading throws.
        /// </summary>
        public bool LoadTemplate(string path)
		{
			try
			{
				LoadSettings loadSettings = new LoadSettings();
				textControl1.Load(path,StreamType.RichTextFormat, loadSettings);
				// The page settings are applied only when the load settings report a non-empty
				// loaded file name.
				if (loadSettings.LoadedFile != "")
				{						
					textControl1.PageMargins = loadSettings.PageMargins;
					textControl1.PageSize = loadSettings.PageSize;
				}
				return true;
			}
			catch (Exception ex)
			{
				ShowException(ex);
				return false;
			}			
		}

		/// <summary>
		/// Shows the exception message with a Black skin and uses the executing assembly's simple
		/// name as the caption. The callers still return false afterwards.
		/// </summary>
		private void ShowException(Exception ex)
		{
			DevExpress.LookAndFeel.UserLookAndFeel up = new DevExpress.LookAndFeel.UserLookAndFeel(null);
			up.SetSkinStyle("Black");
            XtraMessageBox.Show(up, ex.Message, System.Reflection.Assembly.GetExecutingAssembly().GetName().Name, MessageBoxButtons.OK, MessageBoxIcon.Error);  
		}

		public bool SaveTemplate(string path)
		{
			try
			{
				// The control's current margins and page size are copied into the save settings
				// first, so the written RTF carries the same page layout that LoadTemplate reads
				// back.
				SaveSettings saveSettings = new SaveSettings();					
				saveSettings.PageMargins = textControl1.PageMargins;
				saveSettings.PageSize = textControl1.PageSize;
				textControl1.Save(path,StreamType.RichTextFormat,saveSettings);
				return true;
			}
			catch (Exception ex)
			{
				ShowException(ex);
				return false;
			}	
		}

		/// <summary>
		/// Replaces the first case-sensitive match of oldText in the first-page header and then in
		/// the regular header, at most one match in each. A header that doesn't exist is skipped. A
		/// header without a match stays unchanged, and the method still returns true.
		/// </summary>
		public bool ReplaceHeaderText(string oldText , string newText)
		{
			try
			{
				HeaderFooter headerFooter;	
				headerFooter = textControl1.HeadersAndFooters.GetItem(HeaderFooterType.FirstPageHeader);
				int pos;
				if (headerFooter != null) 
				{
					// Activating the header makes the following Find and Selection work inside it.
					// Deactivate then returns input to the main text before the next section is
					// handled.
					headerFooter.Activate();						
					pos = textControl1.Find(oldText, -1, FindOptions.MatchCase);					
					if (pos != -1) 
					{
						// Selecting oldText.Length characters from the found position and
						// assigning Text swaps only the match. For example, "{Name}" found at 20
						// covers positions 20 to 25.
						headerFooter.Selection.Start = pos;
						headerFooter.Selection.Length = oldText.Length;
						headerFooter.Selection.Text  = newText;
					}
					headerFooter.Deactivate();
				}

				headerFooter = textControl1.HeadersAndFooters.GetItem(HeaderFooterType.Header);					
				if (headerFooter != null) 
				{
					headerFooter.Activate();						
					pos = textControl1.Find(oldText, -1, FindOptions.MatchCase);					
					if (pos != -1) 
					{
						headerFooter.Selection.Start = pos;
						headerFooter.Selection.Length = oldText.Length;
						headerFooter.Selection.Text  = newText;
					}
					headerFooter.Deactivate();
				}

				return true;
			}
			catch (Exception ex)
			{
				ShowException(ex);
				return false;
			}
		}

		/// <summary>
		/// Follows the same activate, find, replace and deactivate steps as ReplaceHeaderText, but
		/// only for the footer.
		/// </summary>
		public bool ReplaceFooterText(string oldText , string newText)
		{
			try
			{
				HeaderFooter footer = textControl1.HeadersAndFooters.GetItem(HeaderFooterType.Footer);
				if (footer != null) 
				{
					footer.Activate();
					int pos = textControl1.Find(oldText, -1, FindOptions.MatchCase);					
					if (pos != -1) 
					{
						footer.Selection.Start = pos;
						footer.Selection.Length = oldText.Length;
						footer.Selection.Text  = newText;
					}
					footer.Deactivate();
				}
				return true;
			}
			catch (Exception ex)
			{
				ShowException(ex);
				return false;
			}
		}

		public bool ReplaceText(string oldText , string newText)
		{
			try
			{
				// Selection names the header or footer that is active at the moment. Deactivating
				// it makes the Find below run in the main text instead of inside that section.
				HeaderFooter footer = textControl1.HeadersAndFooters.GetItem(HeaderFooterType.Selection);
				if (footer != null) 
				{
					footer.Deactivate();
				}
				int pos = textControl1.Find(oldText, -1, FindOptions.MatchCase);					
				if (pos != -1) 
				{
					textControl1.Selection.Start = pos;
					textControl1.Selection.Length = oldText.Length;
					textControl1.Selection.Text  = newText;
				}
				return true;
			}
			catch (Exception ex)
			{
				ShowException(ex);
				return false;
			}
		}

		/// <summary>
		/// Deletes the "{Logo}" placeholder from the first-page header and from the header. Where
		/// logoPath is not empty, it adds the image file to that header. With bEmbedd false the
		/// saved document keeps only a reference to the file; with true it stores the image data
		/// itself. An empty logoPath just removes the placeholder.
		/// </summary>
		public bool ReplaceLogo(string logoPath, bool bEmbedd)
		{
			try
			{
				HeaderFooter headerFooter;	
				int pos = -1;

				headerFooter = textControl1.HeadersAndFooters.GetItem(HeaderFooterType.FirstPageHeader);
				TXTextControl.Image textControlImage;
				if (headerFooter != null) 
				{
					headerFooter.Activate();						
					pos = textControl1.Find("{Logo}", -1, FindOptions.MatchCase);					
					if (pos != -1) 
					{
						headerFooter.Selection.Start = pos;
						// 6 is the length of "{Logo}", so exactly the placeholder is selected and
						// cleared.
						headerFooter.Selection.Length = 6;
						headerFooter.Selection.Text  = "";

						if (logoPath != "")
						{
							// create and initialize the image object
							textControlImage = new TXTextControl.Image();
							textControlImage.Sizeable = true;
							if (bEmbedd == false)
							{
								textControlImage.SaveMode = ImageSaveMode.SaveAsFileReference;
							}
							else 
							{
								textControlImage.SaveMode = ImageSaveMode.SaveAsData;
							}
							textControlImage.FileName = logoPath;
							headerFooter.Images.Add(textControlImage, -1);
						}
					}
					headerFooter.Deactivate();
				}

				headerFooter = textControl1.HeadersAndFooters.GetItem(HeaderFooterType.Header);
				if (headerFooter != null) 
				{
					headerFooter.Activate();						
					pos = textControl1.Find("{Logo}", -1, FindOptions.MatchCase);					
					if (pos != -1) 
					{
						headerFooter.Selection.Start = pos;
						headerFooter.Selection.Length = 6;
						headerFooter.Selection.Text  = "";
						if (logoPath != "")
						{
							// create and initialize the image object
							textControlImage = new TXTextControl.Image();
							textControlImage.Sizeable = true;
							if (bEmbedd == false)
							{
								textControlImage.SaveMode = ImageSaveMode.SaveAsFileReference;
							}
							else 
							{
								textControlImage.SaveMode = ImageSaveMode.SaveAsData;
							}
							textControlImage.FileName = logoPath;
							headerFooter.Images.Add(textControlImage, -1);
						}
					}
					headerFooter.Deactivate();
				}
				
				return true;
			}
			catch (Exception ex)
			{
				ShowException(ex);
				return false;
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTemplateGenerate));
            this.textControl1 = new TXTextControl.TextControl();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.mnuDoc_Print1 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.mnuDoc_Exit1 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // textControl1
            // 
            this.textControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textControl1.EditMode = TXTextControl.EditMode.FormField;
            this.textControl1.Font = new System.Drawing.Font("Arial", 10F);
            this.textControl1.Location = new System.Drawing.Point(0, 24);
            this.textControl1.Name = "textControl1";
            this.textControl1.Size = new System.Drawing.Size(384, 413);
            this.textControl1.TabIndex = 0;
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowQuickCustomization = false;
            this.barManager1.Bars.Add(this.bar1);
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Images = this.imageList1;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem1,
            this.mnuDoc_Print1,
            this.mnuDoc_Exit1});
            this.barManager1.MaxItemId = 3;
            // 
            // bar1
            // 
            this.bar1.BarName = "Main";
            this.bar1.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Top;
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DisableClose = true;
            this.bar1.OptionsBar.DisableCustomization = true;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Main";
            // 
            // barSubItem1
            // 
            this.barSubItem1.Caption = "Dokument";
            this.barSubItem1.Id = 0;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Print1),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuDoc_Exit1)});
            this.barSubItem1.Name = "barSubItem1";
            // 
            // mnuDoc_Print1
            // 
            this.mnuDoc_Print1.Caption = "Drucken";
            this.mnuDoc_Print1.Id = 1;
            this.mnuDoc_Print1.ImageIndex = 1;
            this.mnuDoc_Print1.Name = "mnuDoc_Print1";
            this.mnuDoc_Print1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Print_Click);
            // 
            // mnuDoc_Exit1
            // 
            this.mnuDoc_Exit1.Caption = "Schliessen";
            this.mnuDoc_Exit1.Id = 2;
            this.mnuDoc_Exit1.ImageIndex = 0;
            this.mnuDoc_Exit1.Name = "mnuDoc_Exit1";
            this.mnuDoc_Exit1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.mnuDoc_Exit_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Close X Red 16 h p8.png");
            this.imageList1.Images.SetKeyName(1, "Printer 16 h p8.png");
            // 
            // frmTemplateGenerate
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(384, 437);
            this.Controls.Add(this.textControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.LookAndFeel.SkinName = "Black";
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.Name = "frmTemplateGenerate";
            this.Text = "Formulargenerator - Vorschau";
            this.Load += new System.EventHandler(this.frmTemplateGenerate_Load);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion


        private void frmTemplateGenerate_Load(object sender, EventArgs e)
        {

        }

		// Mono's ShowDialog disables every open form, this one too when it was shown before (the
		// wizard shows it minimized while the placeholders are replaced): the dialog enables itself.
		protected override void OnVisibleChanged(EventArgs e)
		{
			if (Modal && Visible && !Enabled) Enabled = true;
			base.OnVisibleChanged(e);
		}

		private void mnuDoc_Print_Click(object sender, System.EventArgs e)
		{			
			textControl1.Print("");
		}

		private void mnuDoc_Exit_Click(object sender, System.EventArgs e)
		{
            this.Close();
		}
	}
}
