/*
 * Collects letterhead content on six tabs (header text, logo, sender line, company address, bank
 * lines, company data) and turns the prototype templates under Templates into a named set of new
 * templates. Selecting a tab draws a dashed frame over the preview image to mark the area that tab
 * edits. The frame's corners are kept in mp1/mp2 so the next draw can erase it first.
 * GenerateTemplate loads one prototype into a minimized frmTemplateGenerate, fills its
 * placeholders from the text boxes, and can preview and save the result. btnOk_Click runs it for
 * fifteen document types, stops at the first failure, and can then point the database at the new
 * set through a connection built from the ini settings.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraEditors;
using ZallaFen;
using ZallaFen.Encryption;
using ZallaFen.DBConnection;
using ZallaFen.Controls;

namespace FormGenerator
{
	#region frmFormWizard
	public class frmTemplateWizard : XtraForm
	{
		private int miSaveX;
		private int miSaveY;
		private int miSaveWidth;
		private int miSaveHeight;
		/// <summary>
		/// mp1 and mp2 are the corners of the frame now on screen, in client coordinates. While
		/// they are equal, as both start at (0,0), no frame is drawn yet.
		/// </summary>
		private System.Drawing.Point mp1;
		private System.Drawing.Point mp2;
		/// <summary>
		/// Application folder, always ending in a separator, because every path here is built by
		/// plain concatenation, e.g. "C:\App\" + "Templates\Prototype.offer".
		/// </summary>
		private string msAppPath;
		private System.Windows.Forms.TextBox txtHeadertext;
		/// <summary>
		/// Set by OpenConnection after the password is filled in and before Open, so its error
		/// branch can check the string for SQLOLEDB.
		/// </summary>
		private string msConnectionString = "";
		private DevExpress.XtraEditors.SimpleButton btnOk;
		private DevExpress.XtraEditors.SimpleButton btnSearchImage;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.Label lblLogoPath;
		private DevExpress.XtraEditors.SimpleButton btnPreview;
		private DevExpress.XtraEditors.CheckEdit chkFitSize;
		private System.Windows.Forms.PictureBox picTemplate;
		private DevExpress.XtraEditors.SimpleButton btnClose;
		private SDPictureBox ppicLogo;
		private DevExpress.XtraEditors.SimpleButton btnClearImage;
		private System.Windows.Forms.TextBox txtSender;
		private System.Windows.Forms.TextBox txtBankAccount;
		private System.Windows.Forms.TextBox txtCompanyDatas;
		private System.Windows.Forms.TextBox txtCompanyName1;
		private System.Windows.Forms.Label lblCompanyName1;
		private System.Windows.Forms.Label lblCompanyName2;
		private System.Windows.Forms.TextBox txtCompanyName2;
		private System.Windows.Forms.Label lblStreet;
		private System.Windows.Forms.TextBox txtStreet;
		private System.Windows.Forms.Label lblZipCity;
		private System.Windows.Forms.TextBox txtZipCity;
		private System.Windows.Forms.Label lblPhone;
		private System.Windows.Forms.TextBox txtPhone;
		private System.Windows.Forms.Label lblFax;
		private System.Windows.Forms.TextBox txtFax;
		private System.Windows.Forms.Label lblMail;
		private System.Windows.Forms.TextBox txtMail;
		private System.Windows.Forms.Label lblWeb;
		private System.Windows.Forms.TextBox txtWeb;
		private System.Windows.Forms.Label lblCountry;
		private System.Windows.Forms.TextBox txtCountry;
		private System.Windows.Forms.Label lblInfo;
		private System.Windows.Forms.Label lblWelcome;
		private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
		private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
		private DevExpress.XtraTab.XtraTabPage tabHeadertext;
		private DevExpress.XtraTab.XtraTabPage tabLogo;
		private DevExpress.XtraTab.XtraTabPage tabSender;
		private DevExpress.XtraTab.XtraTabPage tabCompany;
		private DevExpress.XtraTab.XtraTabPage tabBankAccount;
		private DevExpress.XtraTab.XtraTabPage tabCompanyDatas;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.CheckEdit chkEmbeddLogo;
		private System.ComponentModel.IContainer components;
		private SDLocalizer clsLocalizer = new SDLocalizer();

		#region Constructor/Destructor
		/// <summary>
		/// appPath must already end in a separator; Main ensures this with AddSlashToPath.
		/// </summary>
		public frmTemplateWizard(string appPath)
		{
			InitializeComponent();
			msAppPath = appPath;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Methods

		// Displays Infotext
		private void DisplayInfotext(string msg)
		{
			lblInfo.Text = msg ;
			// Refresh repaints at once, because callers go on with long work on the UI thread and
			// the label would otherwise stay unpainted until it ends.
			lblInfo.Refresh() ;
		}

		//Updates table tblDocs_Ids
		private void UpdateDatabase(string formularName)
		{
			// conDb stays null when OpenConnection fails, since that method reports errors itself
			// rather than throwing, hence the null check before Close.
			IDbConnection conDb = null;
			//Open connection
			this.OpenConnection(ref conDb);
			//Execute SQL
			ExecuteSQL(conDb, formularName);
			//Close connection
			if (conDb != null) conDb.Close();
			// Clears the status text that OpenConnection set.
			DisplayInfotext("");
		}

		private void OpenConnection(ref IDbConnection conDb)
		{
			// Always tries the Jet provider first; ACE is tried only through the retry in the
			// catch below.
			this.OpenConnection(ref conDb, false);
		}

		/// <summary>
		/// Reads the ini settings, builds the connection string and opens it into conDb. If Open
		/// throws InvalidOperationException with Jet, it calls itself once with useACE true. A
		/// second such failure, or any other exception, is only shown to the user.
		/// </summary>
		private void OpenConnection(ref IDbConnection conDb, bool useACE)
		{
			// Used only to choose the error text, not the provider.
			bool x64 = RoutinesWin32.OSInfo.Bits == 64;
			try
			{
				DisplayInfotext("Neue Formulare werden als Standardformulare eingetragen ...");
				ZallaFen.Encryption.SDEncryption decrypter = new ZallaFen.Encryption.SDEncryption();
				IniFileHandler iniFileHandler = new IniFileHandler();
				// The main program's settings file, under the name it has beside ZenlaVik.exe (modMain reads ProductName + ".ini").
				iniFileHandler.Read(msAppPath + "ZenlaVik.ini");
				string dbTyp = iniFileHandler.GetValue("ConnectionType", "ConnectionTypeNone").ToString();
				SDDBConnection.DBConnectionType conType = SDDBConnection.DBConnectionType.MsSql;
				// Parsing ignores case; a value that names no enum member makes Enum.Parse throw
				// ArgumentException, which the general catch shows.
				conType = (SDDBConnection.DBConnectionType)Enum.Parse(typeof(SDDBConnection.DBConnectionType), dbTyp, true);
				string ConStr = iniFileHandler.GetValue("DbConnect", "").ToString();
				// Without DbConnect the local database file under Datas is used, and the type is
				// forced to OleDb whatever ConnectionType said.
				if (ConStr == "")
				{
					conType = SDDBConnection.DBConnectionType.OleDb;	//only access posible here?!
					if(!useACE)
						ConStr = "Provider=Microsoft.Jet.OLEDB.4.0;Persist Security Info=False;User ID=Admin;Data Source=" + msAppPath + @"Datas\ZenlaVik.mdb";
					else
					{
						// ACE provider version used for the retry, e.g.
						// "Microsoft.ACE.OLEDB.12.0".
						string ver = "12.0";
						ConStr = "Provider=Microsoft.ACE.OLEDB." + ver + ";Persist Security Info=False;User ID=Admin;Data Source=" + msAppPath + @"Datas\ZenlaVik.mdb";
					}
				}
				//validate if sqloledb
				if (ConStr.ToUpper().IndexOf("SQLOLEDB") != -1) conType = SDDBConnection.DBConnectionType.OleDb;

				string dbType = iniFileHandler.GetValue("DatabaseType", "").ToString();
				if (dbType != "")
				{
					DataHandler.SupportedDatabases database = SDDBConnection.GetDatabaseFromString(dbType);
				}
				// The password is stored encrypted under DbPwd and is substituted only for the
				// exact placeholders {PWD} and {Pwd}; other casings stay in the string.
				string pwd = decrypter.Decrypt(iniFileHandler.GetValue("DbPwd", "").ToString());
				ConStr = ConStr.Replace("{PWD}", pwd).Replace("{Pwd}", pwd);

				msConnectionString = ConStr;

				conDb = SDDBConnection.GetConnection(ConStr, conType);
				conDb.Open();
			}
			catch(InvalidOperationException)
			{
				// First failure: retry once with ACE. On the nested call useACE is true, so it
				// cannot recurse further.
				if(!useACE)
					OpenConnection(ref conDb, true);
				else
				{
					string msg = "Datenbank kann nicht geöffnet werden!";
					// On a 64-bit OS with a non-SQLOLEDB string, the message adds a hint about the
					// 64-bit driver and a browser is opened at the driver download page.
					if (x64 && msConnectionString.IndexOf("SQLOLEDB") == -1)
					{
						msg = "Access " + msg + Environment.NewLine;
						msg += "Installieren Sie bitte den ACE Treiber für 64 Bit Systeme.";
						System.Diagnostics.Process.Start("http://www.microsoft.com/downloads/details.aspx?FamilyID=C06B8369-60DD-4B64-A44B-84B371EDE16D&displayLang=de");
					}
					XtraMessageBox.Show(msg, "FormGenerator", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			catch(Exception ex)
			{
				// conDb may be null or unopened here; UpdateDatabase checks for null before Close.
				this.ShowException(ex);
			}
		}

		private void ExecuteSQL(IDbConnection conDb, string formularName)
		{
			try
			{
				// Single quotes in the name are doubled so it stays one SQL literal, e.g. O'Brien
				// becomes O''Brien. Only rows of company 1 with the listed document type ids get
				// the new template name.
				string sqlCmd = "UPDATE tblDocs_Ids SET Template='" + formularName.Replace("'", "''") + "' WHERE IdCompany=1 AND IdDocType IN (10,15,20,21,23,25,30,35,40,45,50,52,55,57,59,90)";
				IDbCommand cmd = conDb.CreateCommand();
				cmd.CommandText = sqlCmd;
				int recordsAffected = cmd.ExecuteNonQuery();

			}
			catch(Exception)
			{
			}
		}

		/// <summary>
		/// Picks a rectangle in form client pixels, over picTemplate, from the selected tab's Name;
		/// the default case covers tabHeadertext. It erases the previous frame and draws the new
		/// one.
		/// </summary>
		private void DrawRectangle()
		{
			System.Drawing.Point StartPoint;
			System.Drawing.Point EndPoint;
			int x;
			int y;
			int bx;
			int by;

			// Matching is on Name, so renaming a tab page in the designer makes it fall into the
			// header-text default.
			switch (xtraTabControl1.SelectedTabPage.Name)
			{
				case "tabLogo":
					//Picutrebox
					x = 190;
					y = 15;
					bx = 150;
					by = 60;
					break;
					
				case "tabSender":
					//Senderzeile
					x = 10;
					y = 95;
					bx = 180;
					by = 15;
					break;

				case "tabCompany":
					//Firmenanschrift
					x = 250;
					y = 90;
					bx = 90;
					by = 80;
					break;

				case "tabBankAccount":
					//Bankverbindung
					x = 15;
					y = 455;
					bx = 130;
					by = 30;
					break;

				case "tabCompanyDatas":
					//Firmendaten
					x = 210;
					y = 455;
					bx = 130;
					by = 30;
					break;
				default:
					//Headertext
					x = 10;
					y = 15;
					bx = 200;
					by = 40;
					break;
			}

			StartPoint = new System.Drawing.Point(x, y);
			// Width and height are added to the origin, e.g. tabBankAccount gives (15,455) to
			// (145,485), and tabLogo gives (190,15) to (340,75).
			EndPoint = new System.Drawing.Point(x + bx, y + by);
			// Drawing the previous frame again erases it before the new one is shown.
			if (mp1 != mp2) MyDrawReversibleRectangle(mp1, mp2);
			// Stored only after the old frame is erased, so the next call erases exactly this one.
			mp1 = StartPoint;
			mp2 = EndPoint;
			MyDrawReversibleRectangle(StartPoint, EndPoint);
		}

		/// <summary>
		/// DrawReversibleFrame works in screen coordinates and inverts the pixels it touches, so
		/// drawing the same rectangle twice restores the screen. The points are converted with
		/// PointToScreen and ordered, so width and height never come out negative whatever order
		/// the corners are given in.
		/// </summary>
		private void MyDrawReversibleRectangle(System.Drawing.Point p1, System.Drawing.Point p2)
		{
			//Convert the points to screen coordinates.
			Point ptStart = p1;
			Rectangle rc = new Rectangle();
			p1 = PointToScreen(p1);
			p2 = PointToScreen(p2);

			//Normalize the rectangle.
			if (p1.X < p2.X) {
				rc.X = p1.X;
				rc.Width = p2.X - p1.X;
			} else {
				rc.X = p2.X;
				rc.Width = p1.X - p2.X;
			}
			if (p1.Y < p2.Y) {
				rc.Y = p1.Y;
				rc.Height = p2.Y - p1.Y;
			} else {
				rc.Y = p2.Y;
				rc.Height = p1.Y - p2.Y;
			}
			ControlPaint.DrawReversibleFrame(rc, Color.Black, FrameStyle.Dashed);
			rc.X = ptStart.X;
			rc.Y = ptStart.Y;
		}

		/// <summary>
		/// Returns false if the prototype cannot be loaded or any step throws (the exception is
		/// shown). With an empty saveAs it returns true without saving; otherwise it returns
		/// SaveTemplate's result. The generator form is closed on every path.
		/// </summary>
		private bool GenerateTemplate(string formularType, bool preview, string saveAs)
		{
			frmTemplateGenerate frmTempGen = null;
			
			try
			{
				// e.g. formularType "invoice" reads <app>Templates\Prototype.invoice.
				string sourceFile = msAppPath + @"Templates\Prototype." + formularType;
				frmTempGen = new frmTemplateGenerate();

				frmTempGen.WindowState = FormWindowState.Minimized;
				frmTempGen.Show();
				// This early return still runs the finally block, which closes the form.
				if(!frmTempGen.LoadTemplate(sourceFile)) return false;
				
				//Sender
				frmTempGen.ReplaceText("{Sender}", txtSender.Text);

				//Firmenanschrift
				frmTempGen.ReplaceText("{CompanyName1}", txtCompanyName1.Text);
				frmTempGen.ReplaceText("{CompanyName2}", txtCompanyName2.Text);
				frmTempGen.ReplaceText("{Street}", txtStreet.Text);
				frmTempGen.ReplaceText("{ZipCity}", txtZipCity.Text);
				frmTempGen.ReplaceText("{Country}", txtCountry.Text);
				frmTempGen.ReplaceText("{Phone}", txtPhone.Text);
				frmTempGen.ReplaceText("{Fax}", txtFax.Text);
				frmTempGen.ReplaceText("{Mail}", txtMail.Text);
				frmTempGen.ReplaceText("{Web}", txtWeb.Text);

				//Headertext
				frmTempGen.ReplaceHeaderText("{Headertext}", txtHeadertext.Text);				

				//Logo
				string newLogoFile = "";
				// An empty lblLogoPath means no logo, and ReplaceLogo then receives "".
				if (lblLogoPath.Text != "")
				{
					// The chosen image is copied over the same Logo.<ext> file on every call, so
					// all templates of one batch use the same copy.
					newLogoFile = msAppPath + @"\Templates\Logo." + ReportGeneratorRoutines.FileExtension(lblLogoPath.Text);
					System.IO.FileInfo fInfo = new System.IO.FileInfo(lblLogoPath.Text);
					fInfo.CopyTo(newLogoFile, true);
				}
				frmTempGen.ReplaceLogo(newLogoFile, this.chkEmbeddLogo.Checked);

				//Footertext
				frmTempGen.ReplaceFooterText("{BankAccount}", txtBankAccount.Text);
				frmTempGen.ReplaceFooterText("{CompanyDatas}", txtCompanyDatas.Text);

				TXTextControl.InputPosition myPosition = new TXTextControl.InputPosition(1, 1, 0);
				// The caret goes to this position before any preview or save; it is set again
				// after the header and footer are activated below.
				frmTempGen.TextControl.InputPosition = myPosition;

				//Vorschau
				if (preview)
				{
					TXTextControl.HeaderFooter myTextFormHeaderFooter = frmTempGen.TextControl.HeadersAndFooters.GetItem(TXTextControl.HeaderFooterType.Footer);
					myTextFormHeaderFooter.Activate();
					myTextFormHeaderFooter.Deactivate();
					TXTextControl.HeaderFooter myDefaultShapeHeaderFooter = frmTempGen.TextControl.HeadersAndFooters.GetItem(TXTextControl.HeaderFooterType.Header);
					myDefaultShapeHeaderFooter.Activate();
					myDefaultShapeHeaderFooter.Deactivate();

					frmTempGen.WindowState = FormWindowState.Maximized;
					//Cursor absetzen
					frmTempGen.TextControl.InputPosition = myPosition;
					// ShowDialog throws on a form that is already visible, so the form shown
					// minimized above is hidden first.
					frmTempGen.Visible = false;
					frmTempGen.ShowDialog();
				}

				if (saveAs != "")
				{
					//FormFeeds löschen
					frmTempGen.ReplaceText("\f", "");
					DisplayInfotext("Ich erstelle Formular " + saveAs + " ...");
					return frmTempGen.SaveTemplate(saveAs);
				}
				return true;

			}
			catch (Exception ex)
			{
				this.ShowException(ex);
				return false;
			}
			finally
			{
				// Runs after preview and after an early false return as well, so no generator form
				// stays open.
				if(frmTempGen != null) frmTempGen.Close();
				DisplayInfotext("");
			}
		}
		#endregion

		#region local IControl
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTemplateWizard));
			this.lblWelcome = new System.Windows.Forms.Label();
			this.txtHeadertext = new System.Windows.Forms.TextBox();
			this.btnClearImage = new DevExpress.XtraEditors.SimpleButton();
			this.ppicLogo = new ZallaFen.Controls.SDPictureBox();
			this.chkFitSize = new DevExpress.XtraEditors.CheckEdit();
			this.lblLogoPath = new System.Windows.Forms.Label();
			this.btnSearchImage = new DevExpress.XtraEditors.SimpleButton();
			this.txtSender = new System.Windows.Forms.TextBox();
			this.lblCountry = new System.Windows.Forms.Label();
			this.txtCountry = new System.Windows.Forms.TextBox();
			this.lblWeb = new System.Windows.Forms.Label();
			this.txtWeb = new System.Windows.Forms.TextBox();
			this.lblMail = new System.Windows.Forms.Label();
			this.txtMail = new System.Windows.Forms.TextBox();
			this.lblFax = new System.Windows.Forms.Label();
			this.txtFax = new System.Windows.Forms.TextBox();
			this.lblPhone = new System.Windows.Forms.Label();
			this.txtPhone = new System.Windows.Forms.TextBox();
			this.lblZipCity = new System.Windows.Forms.Label();
			this.txtZipCity = new System.Windows.Forms.TextBox();
			this.lblStreet = new System.Windows.Forms.Label();
			this.txtStreet = new System.Windows.Forms.TextBox();
			this.lblCompanyName2 = new System.Windows.Forms.Label();
			this.txtCompanyName2 = new System.Windows.Forms.TextBox();
			this.lblCompanyName1 = new System.Windows.Forms.Label();
			this.txtCompanyName1 = new System.Windows.Forms.TextBox();
			this.txtBankAccount = new System.Windows.Forms.TextBox();
			this.txtCompanyDatas = new System.Windows.Forms.TextBox();
			this.btnOk = new DevExpress.XtraEditors.SimpleButton();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.btnPreview = new DevExpress.XtraEditors.SimpleButton();
			this.btnClose = new DevExpress.XtraEditors.SimpleButton();
			this.lblInfo = new System.Windows.Forms.Label();
			this.picTemplate = new System.Windows.Forms.PictureBox();
			this.defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
			this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
			this.tabHeadertext = new DevExpress.XtraTab.XtraTabPage();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.tabLogo = new DevExpress.XtraTab.XtraTabPage();
			this.chkEmbeddLogo = new DevExpress.XtraEditors.CheckEdit();
			this.tabSender = new DevExpress.XtraTab.XtraTabPage();
			this.tabCompany = new DevExpress.XtraTab.XtraTabPage();
			this.tabBankAccount = new DevExpress.XtraTab.XtraTabPage();
			this.tabCompanyDatas = new DevExpress.XtraTab.XtraTabPage();
			((System.ComponentModel.ISupportInitialize)(this.chkFitSize.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picTemplate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
			this.xtraTabControl1.SuspendLayout();
			this.tabHeadertext.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			this.tabLogo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkEmbeddLogo.Properties)).BeginInit();
			this.tabSender.SuspendLayout();
			this.tabCompany.SuspendLayout();
			this.tabBankAccount.SuspendLayout();
			this.tabCompanyDatas.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblWelcome
			// 
			this.lblWelcome.BackColor = System.Drawing.Color.Silver;
			this.lblWelcome.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblWelcome.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblWelcome.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblWelcome.ForeColor = System.Drawing.Color.Black;
			this.lblWelcome.Location = new System.Drawing.Point(2, 2);
			this.lblWelcome.Name = "lblWelcome";
			this.lblWelcome.Size = new System.Drawing.Size(463, 96);
			this.lblWelcome.TabIndex = 9;
			this.lblWelcome.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtHeadertext
			// 
			this.txtHeadertext.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtHeadertext.Location = new System.Drawing.Point(15, 36);
			this.txtHeadertext.Name = "txtHeadertext";
			this.txtHeadertext.Size = new System.Drawing.Size(416, 31);
			this.txtHeadertext.TabIndex = 0;
			this.txtHeadertext.Text = "Softwarelösungen";
			// 
			// btnClearImage
			// 
			this.btnClearImage.Location = new System.Drawing.Point(278, 65);
			this.btnClearImage.Name = "btnClearImage";
			this.btnClearImage.Size = new System.Drawing.Size(160, 26);
			this.btnClearImage.TabIndex = 5;
			this.btnClearImage.Text = "Kein Logo";
			this.btnClearImage.Click += new System.EventHandler(this.btnClearImage_Click);
			// 
			// ppicLogo
			// 
			this.ppicLogo.BackColor = System.Drawing.Color.White;
			this.ppicLogo.Image = null;
			this.ppicLogo.ImageSizeMode = 1;
			this.ppicLogo.Location = new System.Drawing.Point(14, 25);
			this.ppicLogo.Name = "ppicLogo";
			this.ppicLogo.Size = new System.Drawing.Size(256, 120);
			this.ppicLogo.TabIndex = 4;
			this.ppicLogo.Transparent = false;
			// 
			// chkFitSize
			// 
			this.chkFitSize.Location = new System.Drawing.Point(12, 214);
			this.chkFitSize.Name = "chkFitSize";
			this.chkFitSize.Properties.Caption = "  Größe anpassen";
			this.chkFitSize.Size = new System.Drawing.Size(160, 18);
			this.chkFitSize.TabIndex = 3;
			this.chkFitSize.Click += new System.EventHandler(this.chkFitSize_Click);
			// lblLogoPath
			//
			this.lblLogoPath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblLogoPath.Location = new System.Drawing.Point(14, 159);
			this.lblLogoPath.Name = "lblLogoPath";
			this.lblLogoPath.Size = new System.Drawing.Size(424, 18);
			this.lblLogoPath.TabIndex = 2;
			// 
			// btnSearchImage
			// 
			this.btnSearchImage.Location = new System.Drawing.Point(278, 25);
			this.btnSearchImage.Name = "btnSearchImage";
			this.btnSearchImage.Size = new System.Drawing.Size(160, 25);
			this.btnSearchImage.TabIndex = 1;
			this.btnSearchImage.Text = "Suchen";
			this.btnSearchImage.Click += new System.EventHandler(this.btnSearchImage_Click);
			// 
			// txtSender
			// 
			this.txtSender.ForeColor = System.Drawing.Color.Black;
			this.txtSender.Location = new System.Drawing.Point(15, 36);
			this.txtSender.Name = "txtSender";
			this.txtSender.Size = new System.Drawing.Size(407, 21);
			this.txtSender.TabIndex = 0;
			this.txtSender.Text = "Beispiel GmbH · Beispielstr. 6 · 10000 Beispielstadt";
			// 
			// lblCountry
			// 
			this.lblCountry.Location = new System.Drawing.Point(23, 147);
			this.lblCountry.Name = "lblCountry";
			this.lblCountry.Size = new System.Drawing.Size(97, 20);
			this.lblCountry.TabIndex = 17;
			this.lblCountry.Text = "Land";
			this.lblCountry.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtCountry
			// 
			this.txtCountry.Location = new System.Drawing.Point(155, 148);
			this.txtCountry.Name = "txtCountry";
			this.txtCountry.Size = new System.Drawing.Size(240, 21);
			this.txtCountry.TabIndex = 7;
			this.txtCountry.Text = "Österreich";
			// 
			// lblWeb
			// 
			this.lblWeb.Location = new System.Drawing.Point(23, 271);
			this.lblWeb.Name = "lblWeb";
			this.lblWeb.Size = new System.Drawing.Size(97, 20);
			this.lblWeb.TabIndex = 15;
			this.lblWeb.Text = "Internet";
			this.lblWeb.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtWeb
			// 
			this.txtWeb.Location = new System.Drawing.Point(155, 272);
			this.txtWeb.Name = "txtWeb";
			this.txtWeb.Size = new System.Drawing.Size(240, 21);
			this.txtWeb.TabIndex = 14;
			this.txtWeb.Text = "www.beispiel.example";
			// 
			// lblMail
			// 
			this.lblMail.Location = new System.Drawing.Point(23, 240);
			this.lblMail.Name = "lblMail";
			this.lblMail.Size = new System.Drawing.Size(97, 20);
			this.lblMail.TabIndex = 13;
			this.lblMail.Text = "E-Mail";
			this.lblMail.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtMail
			// 
			this.txtMail.Location = new System.Drawing.Point(155, 241);
			this.txtMail.Name = "txtMail";
			this.txtMail.Size = new System.Drawing.Size(240, 21);
			this.txtMail.TabIndex = 12;
			this.txtMail.Text = "info@beispiel.example";
			// 
			// lblFax
			// 
			this.lblFax.Location = new System.Drawing.Point(23, 209);
			this.lblFax.Name = "lblFax";
			this.lblFax.Size = new System.Drawing.Size(97, 20);
			this.lblFax.TabIndex = 11;
			this.lblFax.Text = "Fax";
			this.lblFax.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtFax
			// 
			this.txtFax.Location = new System.Drawing.Point(155, 210);
			this.txtFax.Name = "txtFax";
			this.txtFax.Size = new System.Drawing.Size(240, 21);
			this.txtFax.TabIndex = 10;
			this.txtFax.Text = "0043 1234";
			// 
			// lblPhone
			// 
			this.lblPhone.Location = new System.Drawing.Point(23, 178);
			this.lblPhone.Name = "lblPhone";
			this.lblPhone.Size = new System.Drawing.Size(97, 20);
			this.lblPhone.TabIndex = 9;
			this.lblPhone.Text = "Telefon";
			this.lblPhone.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtPhone
			// 
			this.txtPhone.Location = new System.Drawing.Point(155, 179);
			this.txtPhone.Name = "txtPhone";
			this.txtPhone.Size = new System.Drawing.Size(240, 21);
			this.txtPhone.TabIndex = 8;
			this.txtPhone.Text = "0043 1234 5678";
			// 
			// lblZipCity
			// 
			this.lblZipCity.Location = new System.Drawing.Point(23, 116);
			this.lblZipCity.Name = "lblZipCity";
			this.lblZipCity.Size = new System.Drawing.Size(97, 20);
			this.lblZipCity.TabIndex = 7;
			this.lblZipCity.Text = "Plz und Ort";
			this.lblZipCity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtZipCity
			// 
			this.txtZipCity.Location = new System.Drawing.Point(155, 117);
			this.txtZipCity.Name = "txtZipCity";
			this.txtZipCity.Size = new System.Drawing.Size(240, 21);
			this.txtZipCity.TabIndex = 6;
			this.txtZipCity.Text = "10000 Beispielstadt";
			// 
			// lblStreet
			// 
			this.lblStreet.Location = new System.Drawing.Point(23, 85);
			this.lblStreet.Name = "lblStreet";
			this.lblStreet.Size = new System.Drawing.Size(97, 20);
			this.lblStreet.TabIndex = 5;
			this.lblStreet.Text = "Straße";
			this.lblStreet.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtStreet
			// 
			this.txtStreet.Location = new System.Drawing.Point(155, 86);
			this.txtStreet.Name = "txtStreet";
			this.txtStreet.Size = new System.Drawing.Size(240, 21);
			this.txtStreet.TabIndex = 4;
			this.txtStreet.Text = "Beispielstr. 1";
			// 
			// lblCompanyName2
			// 
			this.lblCompanyName2.Location = new System.Drawing.Point(23, 54);
			this.lblCompanyName2.Name = "lblCompanyName2";
			this.lblCompanyName2.Size = new System.Drawing.Size(97, 20);
			this.lblCompanyName2.TabIndex = 3;
			this.lblCompanyName2.Text = "Firmenzusatz";
			this.lblCompanyName2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtCompanyName2
			// 
			this.txtCompanyName2.Location = new System.Drawing.Point(155, 55);
			this.txtCompanyName2.Name = "txtCompanyName2";
			this.txtCompanyName2.Size = new System.Drawing.Size(240, 21);
			this.txtCompanyName2.TabIndex = 2;
			this.txtCompanyName2.Text = "GmbH";
			// 
			// lblCompanyName1
			// 
			this.lblCompanyName1.Location = new System.Drawing.Point(23, 23);
			this.lblCompanyName1.Name = "lblCompanyName1";
			this.lblCompanyName1.Size = new System.Drawing.Size(97, 20);
			this.lblCompanyName1.TabIndex = 1;
			this.lblCompanyName1.Text = "Firmenname";
			this.lblCompanyName1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtCompanyName1
			// 
			this.txtCompanyName1.Location = new System.Drawing.Point(155, 24);
			this.txtCompanyName1.Name = "txtCompanyName1";
			this.txtCompanyName1.Size = new System.Drawing.Size(240, 21);
			this.txtCompanyName1.TabIndex = 0;
			this.txtCompanyName1.Text = "Beispiel";
			// 
			// txtBankAccount
			// 
			this.txtBankAccount.Location = new System.Drawing.Point(15, 36);
			this.txtBankAccount.Multiline = true;
			this.txtBankAccount.Name = "txtBankAccount";
			this.txtBankAccount.Size = new System.Drawing.Size(328, 104);
			this.txtBankAccount.TabIndex = 0;
			this.txtBankAccount.Text = "Beispielbank AG (BLZ xxx xxx xxx)\r\nKto. xxx xxx\r\nIBAN xxxxxxxxxxxxxxxxxxxxxxxxxxxxx" +
				"";
			// 
			// txtCompanyDatas
			// 
			this.txtCompanyDatas.Location = new System.Drawing.Point(15, 36);
			this.txtCompanyDatas.Multiline = true;
			this.txtCompanyDatas.Name = "txtCompanyDatas";
			this.txtCompanyDatas.Size = new System.Drawing.Size(328, 103);
			this.txtCompanyDatas.TabIndex = 1;
			this.txtCompanyDatas.Text = "Geschäftsführer Hans Beispiel\r\nSitz der Gesellschaft ist Beispielstadt\r\nHandelsre" +
				"gister Beispielstadt HRB xxxx\r\nSteuernummer xxxx/xxxxx FA Beispielstadt\r\nUst.-Id" +
				".-Nr. ATxxxxxxxxxxxx";
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(507, 460);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(152, 26);
			this.btnOk.TabIndex = 3;
			this.btnOk.Text = "Formulare erstellen";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.Filter = "Bilddateien|";
			// 
			// btnPreview
			// 
			this.btnPreview.Location = new System.Drawing.Point(352, 460);
			this.btnPreview.Name = "btnPreview";
			this.btnPreview.Size = new System.Drawing.Size(136, 26);
			this.btnPreview.TabIndex = 4;
			this.btnPreview.Text = "Vorschau";
			this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(678, 460);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(144, 26);
			this.btnClose.TabIndex = 6;
			this.btnClose.Text = "Schliessen";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// lblInfo
			// 
			this.lblInfo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.lblInfo.Location = new System.Drawing.Point(0, 488);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(832, 18);
			this.lblInfo.TabIndex = 7;
			// 
			// picTemplate
			// 
			this.picTemplate.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picTemplate.BackgroundImage")));
			this.picTemplate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.picTemplate.Image = FormGenerator.Properties.Resources.Formular;
			this.picTemplate.Location = new System.Drawing.Point(8, 9);
			this.picTemplate.Name = "picTemplate";
			this.picTemplate.Size = new System.Drawing.Size(340, 482);
			this.picTemplate.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picTemplate.TabIndex = 5;
			this.picTemplate.TabStop = false;
			// 
			// defaultLookAndFeel1
			// 
			this.defaultLookAndFeel1.LookAndFeel.SkinName = "Black";
			// 
			// xtraTabControl1
			// 
			this.xtraTabControl1.Location = new System.Drawing.Point(354, 9);
			this.xtraTabControl1.Name = "xtraTabControl1";
			this.xtraTabControl1.SelectedTabPage = this.tabHeadertext;
			this.xtraTabControl1.Size = new System.Drawing.Size(474, 450);
			this.xtraTabControl1.TabIndex = 8;
			this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
																							this.tabHeadertext,
																							this.tabLogo,
																							this.tabSender,
																							this.tabCompany,
																							this.tabBankAccount,
																							this.tabCompanyDatas});
			this.xtraTabControl1.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabControl1_SelectedIndexChanged);
			// 
			// tabHeadertext
			// 
			this.tabHeadertext.Controls.Add(this.panelControl1);
			this.tabHeadertext.Controls.Add(this.txtHeadertext);
			this.tabHeadertext.Name = "tabHeadertext";
			this.tabHeadertext.Size = new System.Drawing.Size(467, 422);
			this.tabHeadertext.Text = "Headertext";
			// 
			// panelControl1
			// 
			this.panelControl1.Controls.Add(this.lblWelcome);
			this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelControl1.Location = new System.Drawing.Point(0, 322);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(467, 100);
			this.panelControl1.TabIndex = 10;
			// 
			// tabLogo
			// 
			this.tabLogo.Controls.Add(this.chkEmbeddLogo);
			this.tabLogo.Controls.Add(this.btnSearchImage);
			this.tabLogo.Controls.Add(this.btnClearImage);
			this.tabLogo.Controls.Add(this.ppicLogo);
			this.tabLogo.Controls.Add(this.lblLogoPath);
			this.tabLogo.Controls.Add(this.chkFitSize);
			this.tabLogo.Name = "tabLogo";
			this.tabLogo.Size = new System.Drawing.Size(467, 422);
			this.tabLogo.Text = "Logo";
			// 
			// chkEmbeddLogo
			// 
			this.chkEmbeddLogo.Location = new System.Drawing.Point(12, 190);
			this.chkEmbeddLogo.Name = "chkEmbeddLogo";
			this.chkEmbeddLogo.Properties.Caption = "  Logo einbetten";
			this.chkEmbeddLogo.Size = new System.Drawing.Size(160, 18);
			this.chkEmbeddLogo.TabIndex = 6;
			// 
			// tabSender
			// 
			this.tabSender.Controls.Add(this.txtSender);
			this.tabSender.Name = "tabSender";
			this.tabSender.Size = new System.Drawing.Size(467, 422);
			this.tabSender.Text = "Absender";
			// 
			// tabCompany
			// 
			this.tabCompany.Controls.Add(this.lblWeb);
			this.tabCompany.Controls.Add(this.txtWeb);
			this.tabCompany.Controls.Add(this.lblCountry);
			this.tabCompany.Controls.Add(this.lblCompanyName1);
			this.tabCompany.Controls.Add(this.txtCountry);
			this.tabCompany.Controls.Add(this.txtCompanyName1);
			this.tabCompany.Controls.Add(this.txtCompanyName2);
			this.tabCompany.Controls.Add(this.lblCompanyName2);
			this.tabCompany.Controls.Add(this.lblMail);
			this.tabCompany.Controls.Add(this.txtStreet);
			this.tabCompany.Controls.Add(this.txtMail);
			this.tabCompany.Controls.Add(this.lblStreet);
			this.tabCompany.Controls.Add(this.lblFax);
			this.tabCompany.Controls.Add(this.txtZipCity);
			this.tabCompany.Controls.Add(this.txtFax);
			this.tabCompany.Controls.Add(this.lblZipCity);
			this.tabCompany.Controls.Add(this.lblPhone);
			this.tabCompany.Controls.Add(this.txtPhone);
			this.tabCompany.Name = "tabCompany";
			this.tabCompany.Size = new System.Drawing.Size(467, 422);
			this.tabCompany.Text = "Firmenanschrift";
			// 
			// tabBankAccount
			// 
			this.tabBankAccount.Controls.Add(this.txtBankAccount);
			this.tabBankAccount.Name = "tabBankAccount";
			this.tabBankAccount.Size = new System.Drawing.Size(467, 422);
			this.tabBankAccount.Text = "Bankverbindung";
			// 
			// tabCompanyDatas
			// 
			this.tabCompanyDatas.Controls.Add(this.txtCompanyDatas);
			this.tabCompanyDatas.Name = "tabCompanyDatas";
			this.tabCompanyDatas.Size = new System.Drawing.Size(467, 422);
			this.tabCompanyDatas.Text = "Firmendaten";
			// 
			// frmTemplateWizard
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(832, 506);
			this.Controls.Add(this.lblInfo);
			this.Controls.Add(this.picTemplate);
			this.Controls.Add(this.btnPreview);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.xtraTabControl1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.LookAndFeel.SkinName = "Black";
			this.LookAndFeel.UseDefaultLookAndFeel = false;
			this.MaximumSize = new System.Drawing.Size(848, 545);
			this.MinimumSize = new System.Drawing.Size(840, 540);
			this.Name = "frmTemplateWizard";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Formulargenerator";
			this.Load += new System.EventHandler(this.frmTemplateWizard_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmTemplateWizard_HelpRequested);
			((System.ComponentModel.ISupportInitialize)(this.chkFitSize.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picTemplate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
			this.xtraTabControl1.ResumeLayout(false);
			this.tabHeadertext.ResumeLayout(false);
			this.tabHeadertext.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.tabLogo.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.chkEmbeddLogo.Properties)).EndInit();
			this.tabSender.ResumeLayout(false);
			this.tabSender.PerformLayout();
			this.tabCompany.ResumeLayout(false);
			this.tabCompany.PerformLayout();
			this.tabBankAccount.ResumeLayout(false);
			this.tabBankAccount.PerformLayout();
			this.tabCompanyDatas.ResumeLayout(false);
			this.tabCompanyDatas.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		#region Main
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			// AppPath comes from the arguments when given, else the startup folder; a trailing
			// separator is then added.
			string appPath = ReportGeneratorRoutines.ValueFromArgs(args, "AppPath");
			if(appPath.Length == 0)
				appPath = System.Windows.Forms.Application.StartupPath;
			appPath = ReportGeneratorRoutines.AddSlashToPath(appPath);
			// Enabled before the first form is created so the skin also applies to its frame.
			DevExpress.Skins.SkinManager.EnableFormSkins();
			Application.Run(new frmTemplateWizard(appPath));
		}
		#endregion

		#region local event handling
		private void frmTemplateWizard_Load(object sender, System.EventArgs e)
		{
			try
			{
				this.lblWelcome.Text = "Mit dem 'FormularGenerator' können Sie alle ZenlaVik Formulare grob anpassen. \n \n Das Feintuning können Sie anschließend mit dem 'FormularDesigner' erledigen ...\n";
				// Shown is hooked here so the first frame is drawn once the form is actually on
				// screen.
				this.Shown += new EventHandler(frmTemplateWizard_Shown);
			}
			catch (Exception ex)
			{
				this.ShowException(ex);
			}
		}
		
		private void frmTemplateWizard_Shown(object sender, System.EventArgs e)
		{
			try
			{
				this.DrawRectangle();
			}
			catch (Exception ex)
			{
				this.ShowException(ex);
			}
		}

		/// <summary>
		/// Asks for a set name, writes fifteen templates &lt;name&gt;.&lt;type&gt; from their
		/// prototypes, and then may make them the database default. A failing type stops the chain,
		/// and files written before it stay on disk.
		/// </summary>
		private void btnOk_Click(object sender, System.EventArgs e)
		{
			const string fileTypeDoc = "offer";
			const string fileTypeOrder = "order";
			const string fileTypeSupOrder = "sup_order";
			const string fileTypeSupNote = "sup_note";
			const string fileTypeLetter = "letter";
			const string fileTypeManOrder = "man_order";
			const string fileTypeCrAdvice = "cr_advice";
			const string fileTypeSrvOrder = "srv_order";
			const string fileTypeDlvNote = "dlv_note";
			const string fileTypeDunning = "dunning";
			const string fileTypeInvoice = "invoice";
			const string fileTypeSupPriceRequest = "sup_pricerequest";
			const string fileTypeSupInvoice = "sup_invoice";
			const string fileTypeManMes = "man_mes";
			const string fileTypeCashSale = "cashsale";

			try
			{
				// The suggested name is the company name with spaces turned into underscores, e.g.
				// "Beispiel Holz" becomes "Beispiel_Holz".
				string companyName = this.txtCompanyName1.Text.Replace(" ", "_");
				InputBoxResult myResult;
				myResult = frmInputBox.Show("Formularname :", "Formularname", companyName);
				if (myResult.OK == false) return;
				// "prototype" in any casing is refused because the sources are named
				// Prototype.<type>, and saving under it would overwrite them.
				if (myResult.Text.ToLower() == "prototype")
					throw(new Exception("Unerlaubter Formularname !"));
				string fileType = fileTypeDoc;
				string destFile = msAppPath + @"Templates\" + myResult.Text + "." + fileType;
				// Only the .offer file is checked; one Yes covers overwriting the whole set.
				if (File.Exists(destFile))
				{
					if(XtraMessageBox.Show("Es existieren bereits Formulare mit dem Namen '" + myResult.Text + "' - Überschreiben ?", "Frage", 
						MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
						return;
				}
				//Angebot/Doc
				if (!this.GenerateTemplate(fileType, false, destFile)) return;
				//Auftragsbestätigung
				fileType = fileTypeOrder;
				destFile = msAppPath + @"Templates\" + myResult.Text + "." + fileType;
				if (!this.GenerateTemplate(fileType, false, destFile)) return;
				//Lieferantenauftrag
				fileType = fileTypeSupOrder;
				destFile = msAppPath + @"Templates\" + myResult.Text + "." + fileType;
				if (!this.GenerateTemplate(fileType, false, destFile)) return;
				//Angebotsanfrage an Lieferanten
				fileType = fileTypeSupNote;
				destFile = msAppPath + @"Templates\" + myResult.Text + "." + fileType;
				if (!this.GenerateTemplate(fileType, false, destFile)) return;
				//Briefe
				fileType = fileTypeLetter;
				destFile = msAppPath + @"Templates\" + myResult.Text + "." + fileType;
				if (!this.GenerateTemplate(fileType, false, destFile)) return;
				//Herstellungsauftrag
				fileType = fileTypeManOrder;
				destFile = msAppPath + @"Templates\" + myResult.Text + "." + fileType;
				if (!this.GenerateTemplate(fileType, false, destFile)) return;
				//Gutschrift
				fileType = fileTypeCrAdvice;
				destFile = msAppPath + @"Templates\" + myResult.Text + "." + fileType;
				if (!this.GenerateTemplate(fileType, false, destFile)) return;
				//Serviceauftrag
				fileType = fileTypeSrvOrder;
				destFile = msAppPath + @"Templates\" + myResult.Text + "." + fileType;
				if (!this.GenerateTemplate(fileType, false, destFile)) return;
				//Lieferschein
				fileType = fileTypeDlvNote;
				destFile = msAppPath + @"Templates\" + myResult.Text + "." + fileType;
				if (!this.GenerateTemplate(fileType, false, destFile)) return;
				//Mahnung
				fileType = fileTypeDunning;
				destFile = msAppPath + @"Templates\" + myResult.Text + "." + fileType;
				if (!this.GenerateTemplate(fileType, false, destFile)) return;
				//Rechnung
				fileType = fileTypeInvoice;
				destFile = msAppPath + @"Templates\" + myResult.Text + "." + fileType;
				if (!this.GenerateTemplate(fileType, false, destFile)) return;
				//LieferantenAnfrage
				fileType = fileTypeSupPriceRequest;
				destFile = msAppPath + @"Templates\" + myResult.Text + "." + fileType;
				if (!this.GenerateTemplate(fileType, false, destFile)) return;
				//Lieferantenrechnung
				fileType = fileTypeSupInvoice;
				destFile = msAppPath + @"Templates\" + myResult.Text + "." + fileType;
				if (!this.GenerateTemplate(fileType, false, destFile)) return;
				//Herstellungsaufstellung
				fileType = fileTypeManMes;
				destFile = msAppPath + @"Templates\" + myResult.Text + "." + fileType;
				if (!this.GenerateTemplate(fileType, false, destFile)) return;
				//Bareinnahme
				fileType = fileTypeCashSale;
				destFile = msAppPath + @"Templates\" + myResult.Text + "." + fileType;
				if (!this.GenerateTemplate(fileType, false, destFile)) return;
				//Datenbank
				if (XtraMessageBox.Show("Sollen die neuen Formulare in ZenlaVik als Standardformulare verwendet werden ?", "Frage", 
					MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
					this.UpdateDatabase(myResult.Text);

				// Reached only after all fifteen templates succeeded; on an exception the wizard
				// stays open.
				this.Close();
			}
			catch (Exception ex)
			{
				this.ShowException(ex);
			}
		}

		private void btnSearchImage_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Overrides the designer's filter each time the dialog opens.
				openFileDialog1.Filter = "Bilddateien (*.BMP;*.JPG;*.GIF)|*.BMP;*.JPG;*.GIF|Alle Dateien (*.*)|*.*";
				if (openFileDialog1.ShowDialog() != DialogResult.OK) return;
				string fileName = openFileDialog1.FileName;
				// A file that is not an image makes Image.FromFile throw, and the catch shows it;
				// lblLogoPath is then left unchanged.
				ppicLogo.Image = Image.FromFile(fileName);
				// GenerateTemplate reads the logo source from this label, not from the picture
				// box.
				lblLogoPath.Text = fileName;
			}
			catch (Exception ex)
			{
				this.ShowException(ex);
			}
		}

		private void btnClearImage_Click(object sender, System.EventArgs e)
		{
			try
			{
				ppicLogo.Image = null;
				// An empty path makes the generated templates carry no logo.
				lblLogoPath.Text = "";
			}
			catch (Exception ex)
			{
				this.ShowException(ex);
			}		
		}

		private void btnPreview_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Only the offer prototype is previewed, and the empty saveAs means nothing is
				// written.
				this.GenerateTemplate("offer", true, "");
			}
			catch (Exception ex)
			{
				this.ShowException(ex);
			}
		}

		private void chkFitSize_Click(object sender, System.EventArgs e)
		{
			// Affects only the on-screen logo box; GenerateTemplate does not read this check box.
			if (chkFitSize.Checked)
				ppicLogo.ImageSizeMode = 1;
			else
				ppicLogo.ImageSizeMode = 0;
		}

		private void tabControl1_SelectedIndexChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
		{
			// Each tab change moves the frame over the preview to the area the new tab edits.
			DrawRectangle();
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void ShowException(Exception ex)
		{
			new DevExpress.LookAndFeel.UserLookAndFeel(null).SetSkinStyle("Black");
			// The message holds the stack trace and only the first level of inner exception.
			string msg = ex.Message + Environment.NewLine + Environment.NewLine + "Stacktrace:" + Environment.NewLine + ex.StackTrace + Environment.NewLine + Environment.NewLine;
			if (ex.InnerException != null)
				msg += "InnerException:" + Environment.NewLine + ex.InnerException.Message + Environment.NewLine + Environment.NewLine;
			XtraMessageBox.Show(msg, "FormGenerator", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		private void frmTemplateWizard_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			// Falls back to ger_formdesigner.chm when formdesigner.chm is missing, without
			// checking that the fallback exists.
			string helpFile = msAppPath + @"formdesigner.chm";
			if (!File.Exists(helpFile))
				helpFile = msAppPath + @"ger_formdesigner.chm";
			System.Windows.Forms.Help.ShowHelp(this, helpFile, HelpNavigator.TableOfContents);
			// Marked handled so the event goes no further after the help file opens.
			hlpevent.Handled = true;
		}
		#endregion

	}
	#endregion
}
