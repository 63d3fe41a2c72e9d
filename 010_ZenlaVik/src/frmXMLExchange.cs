/*
 * Exports one record, either a merchandise document or an address, to an XML file, and imports
 * such files back into the database. The caller sets mclsTarget (and, if wanted, msDefaultPath and
 * mbDisplayMessage) and passes the import flag to the constructor. Load then sets the title and
 * proposes a file name from DocName, and the confirm button routes to CreateXMLDocument or
 * ImportXMLDocument. Export writes nested elements whose Value and Datafield attributes mirror
 * table fields. The import routines look for the same element names (Kopfdaten, Positionen,
 * Adresse, Lieferadresse, Artikel, Company, Objekt, Adressdaten, Ansprechpartner) and edit or add
 * rows in the matching tables. Most methods catch their own exceptions and report them through
 * mclsAppSettings.ExHandler or a returned message, so callers see no exceptions.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using ZallaFen;
using ZallaFen.XML;
using ZenlaVik.Tables;
using Tables=ZenlaVik.Tables;

namespace ZenlaVik
{

    /// <summary>
    /// Dialog zum Import/Export in XML dateien
    /// </summary>
    public class frmXMLExchange : DevExpress.XtraEditors.XtraForm
    {

        // Application specific vars
        AppSettings mclsAppSettings;
 
        // Form vars
        bool mbEditmode = false;
        /// <summary>
        /// Backs IsModified; Load sets it to false each time the dialog opens.
        /// </summary>
        bool mbEditFlag = false;
        /// <summary>
        /// Fixed by the constructor argument. It decides the title suffix and the label text in
        /// Load, which dialog the "..." button opens, and whether the confirm button imports or
        /// exports.
        /// </summary>
        bool mbImport = false;

        /// <summary>
        /// Flag: Ok Button clicked
        /// </summary>
        public bool mbOkClicked = false;

        // dataclasses which are accessed in the form
        public object mclsTarget = null;
        /// <summary>
        /// Typed view of mclsTarget, filled lazily by IsTargetDocMerchandise or DocName.
        /// CreateDocMerchandise reads it without casting, so one of those two must have run with a
        /// DocsMerchandise target first; Load does this in export mode.
        /// </summary>
        ZenlaVik.Tables.DocsMerchandise mclsDocs = null;
        /// <summary>
        /// Typed view of mclsTarget for address targets, filled by DocName or by CreateAdress
        /// itself through a direct cast.
        /// </summary>
        ZenlaVik.Tables.Adress mclsAdress = null;

        // Form controls
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnCheck;
        /// <summary>
        /// The single path that every action reads: search, open, check, import and export all take
        /// txtPath.Text at the moment they run.
        /// </summary>
        private ZallaFen.Controls.IO.SDTextBox txtPath;
        private DevExpress.XtraEditors.SimpleButton btnOpenFile;
        private DevExpress.XtraEditors.SimpleButton btnSearchTextfile;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        /// <summary>
        /// On export its lines are written into the file as comments Line0, Line1 and so on. On
        /// import it shows the readability note produced after a file is picked.
        /// </summary>
        private ZallaFen.Controls.IO.SDMultiLineTextBox memComment;
        private DevExpress.XtraEditors.LabelControl lblComment;
        private DevExpress.XtraEditors.SimpleButton btnCheckFile;
        private DevExpress.XtraEditors.LabelControl lblPath;
        /// <summary>
        /// Public so a caller can preset its properties; the export branch of
        /// btnSearchTextfile_Click overwrites ShowNewFolderButton and Description before showing
        /// it.
        /// </summary>
        public System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.ComponentModel.IContainer components;

        #region Properties 
        /// <summary>
        /// When false, CreateAdress and CreateDocMerchandise skip their success message after
        /// saving; errors are still shown through ExHandler.
        /// </summary>
        public bool mbDisplayMessage = true;

        /// <summary>
        /// Set from clsXML.XMLPath, which is built from Routines.GetUniqueFilePath(sDocPath) rather
        /// than from sDocPath itself. Read this field, not the requested path, to find the file
        /// that Save wrote.
        /// </summary>
        public string msExportedFilePath = "";

        /// <summary>
        /// Copied into txtPath by Load when it is not empty, so it must be set before the form is
        /// shown. It takes precedence over the C:\ default that Load builds for documents.
        /// </summary>
        public string msDefaultPath = "";

        /// <summary>
        /// Cache for DocName: once it is non-empty, later reads return it unchanged even if
        /// mclsTarget is replaced.
        /// </summary>
        private string msDocName = "";
        #endregion Properties

        #region Constructors, Destructors

        /// <summary>
        /// Konstruktor
        /// </summary>
        public frmXMLExchange(AppSettings clsX, bool boImport)
        {
            // The settings object is shared, not copied; every database call, message and
            // exception report in this class goes through it, including the static import helpers,
            // which receive it as a parameter.
            mclsAppSettings = clsX;
            // Called before InitializeComponent, while the controls do not exist yet; SetupForm
            // follows after them, and Dispose pairs both with SetIniFormValues.
            mclsAppSettings.SetFormValues(this);
            
            InitializeComponent();

            mclsAppSettings.SetupForm(this);

            // Stored after construction but before Load fires, so Load and every button handler
            // see the final mode.
            mbImport = boImport;
        }

        #endregion Constructors, Destructors

        #region Property Accessor

        /// <summary>
        /// Has the data of this mask been modified without saving ?
        /// </summary>
        bool IsModified
        {
            set { mbEditFlag = value; }
            get { return mbEditFlag; }
        }

        /// <summary>
        /// Private wrapper over mbImport; the mode cannot be changed from outside after
        /// construction.
        /// </summary>
        bool Import
        {
            set { mbImport = value; }
            get { return mbImport; }
        }

        /// <summary>
        /// Check if Target object is type ZenlaVik.Tables.DocsMerchandise
        /// </summary>
        bool IsTargetDocMerchandise
        {
            // Compares the runtime type name as a string, so only an object whose class is named
            // exactly DocsMerchandise passes. As a side effect the first successful check caches
            // the cast in mclsDocs.
            get
            {
                try
                {
                    // A null mclsTarget throws here; the catch turns that into false, so a missing
                    // target reads as "not a document".
                    if (mclsTarget.GetType().Name == "DocsMerchandise")
                    {
                        if (mclsDocs == null)
                        {
                            // Only fills mclsDocs when it is still empty; a value cached earlier
                            // is kept even if mclsTarget was changed since.
                            mclsDocs = mclsTarget as DocsMerchandise;
                        }

                        return true;
                    }
                    
                    return false;
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Diese Funktion erstellt einen Bezeichnung für den Beleg
        /// </summary>
        public string DocName
        {
            // Builds the proposed export file name once and caches it in msDocName; a target of
            // any other type, or any exception, yields an empty string.
            get
            {
                try
                {
                    // Returns the cached name without looking at mclsTarget again, so changing the
                    // target after the first read has no effect on the name.
                    if (msDocName != "")
                    {
                        return msDocName;
                    }
                    
                    // Dispatches on the type name string, the same way IsTargetDocMerchandise and
                    // CreateXMLDocument do; an unmatched name leaves msDocName empty.
                    switch (mclsTarget.GetType().Name)
                    {
                        case "DocsMerchandise":
                            if (mclsDocs == null)
                            {
                                mclsDocs = mclsTarget as DocsMerchandise;
                            }

                            // The name joins DocText without spaces, IdDoc, LastUser and the short
                            // date with its dots removed, using underscores. For DocText "Order
                            // Form", IdDoc 1042 and LastUser "u1" it starts "OrderForm_1042_u1_"
                            // and ends with the date digits and ".xml".
                            msDocName = mclsDocs.DocText().Replace(" ", "") + "_" + DataHandler.CString(mclsDocs.IdDoc) + "_" + DataHandler.CString(mclsDocs.LastUser) + "_" + DataHandler.CDate(mclsDocs.DocDate).ToShortDateString().Replace(".", "") + ".xml";
                            break;
                        case "Adress":
                            if (mclsAdress == null)
                            {
                                mclsAdress = mclsTarget as Tables.Adress;
                            }

                            // The address name is ID plus the trimmed CompanyName1. For ID 815 and
                            // company "  Acme " it becomes "815_Acme.xml"; spaces inside the
                            // company name are kept.
                            msDocName = DataHandler.CString(mclsAdress.ID) + "_" + DataHandler.CString(mclsAdress.CompanyName1).Trim() + ".xml";
                            break;
                    }

                    // Reached also for unmatched types, returning the empty cache, so callers that
                    // append this to a folder get just the folder.
                    return msDocName;
                }
                catch
                {
                    // A null target or a failing conversion ends here; msDocName stays empty, so
                    // the next read tries again.
                    return "";
                }
            }
        }

        #endregion Property Accessor

        #region Windows Form Designer generated code

        /// <summary>
        /// Creates the path box, the comment memo and the four buttons, and anchors them so the
        /// path box stretches horizontally and the memo in both directions. It attaches the click
        /// handlers and the form's Load, Closing and HelpRequested events used below.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnCheck = new DevExpress.XtraEditors.SimpleButton();
            this.txtPath = new ZallaFen.Controls.IO.SDTextBox();
            this.btnOpenFile = new DevExpress.XtraEditors.SimpleButton();
            this.btnSearchTextfile = new DevExpress.XtraEditors.SimpleButton();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.memComment = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
            this.lblComment = new DevExpress.XtraEditors.LabelControl();
            this.btnCheckFile = new DevExpress.XtraEditors.SimpleButton();
            this.lblPath = new DevExpress.XtraEditors.LabelControl();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this.txtPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memComment.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(413, 193);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem1.Text = "Abbrechen";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.btnCancel.SuperTip = superToolTip1;
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnCheck
            // 
            this.btnCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheck.Location = new System.Drawing.Point(367, 193);
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Size = new System.Drawing.Size(40, 40);
            toolTipTitleItem2.Text = "Übernehmen";
            superToolTip2.Items.Add(toolTipTitleItem2);
            this.btnCheck.SuperTip = superToolTip2;
            this.btnCheck.TabIndex = 12;
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // txtPath
            // 
            this.txtPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPath.DataField = "";
            this.txtPath.Location = new System.Drawing.Point(17, 28);
            this.txtPath.MaxLength = 0;
            this.txtPath.Name = "txtPath";
            this.txtPath.Properties.NullValuePromptAlwaysVisible = false;
            this.txtPath.Size = new System.Drawing.Size(350, 20);
            this.txtPath.TabIndex = 14;
            this.txtPath.TypeCode = 0;
            this.txtPath.UseParentFont = true;
            // 
            // btnOpenFile
            // 
            this.btnOpenFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOpenFile.Location = new System.Drawing.Point(399, 28);
            this.btnOpenFile.Name = "btnOpenFile";
            this.btnOpenFile.Size = new System.Drawing.Size(22, 22);
            toolTipTitleItem3.Text = "Datei öffnen";
            superToolTip3.Items.Add(toolTipTitleItem3);
            this.btnOpenFile.SuperTip = superToolTip3;
            this.btnOpenFile.TabIndex = 20;
            this.btnOpenFile.Click += new System.EventHandler(this.btnOpenFile_Click);
            // 
            // btnSearchTextfile
            // 
            this.btnSearchTextfile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearchTextfile.Location = new System.Drawing.Point(373, 28);
            this.btnSearchTextfile.Name = "btnSearchTextfile";
            this.btnSearchTextfile.Size = new System.Drawing.Size(22, 22);
            toolTipTitleItem4.Text = "Datei suchen";
            superToolTip4.Items.Add(toolTipTitleItem4);
            this.btnSearchTextfile.SuperTip = superToolTip4;
            this.btnSearchTextfile.TabIndex = 19;
            this.btnSearchTextfile.Text = "...";
            this.btnSearchTextfile.Click += new System.EventHandler(this.btnSearchTextfile_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // memComment
            // 
            this.memComment.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.memComment.AutoScrollBar = false;
            this.memComment.DataField = "";
            this.memComment.Location = new System.Drawing.Point(17, 72);
            this.memComment.MaxLength = 0;
            this.memComment.Name = "memComment";
            this.memComment.Properties.NullValuePromptAlwaysVisible = false;
            this.memComment.Size = new System.Drawing.Size(430, 104);
            this.memComment.TabIndex = 21;
            this.memComment.TypeCode = 0;
            this.memComment.UseParentFont = true;
            // 
            // lblComment
            // 
            this.lblComment.Appearance.Options.UseFont = true;
            this.lblComment.Location = new System.Drawing.Point(19, 54);
            this.lblComment.Name = "lblComment";
            this.lblComment.Size = new System.Drawing.Size(54, 13);
            this.lblComment.TabIndex = 22;
            this.lblComment.Text = "Kommentar";
            // 
            // btnCheckFile
            // 
            this.btnCheckFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheckFile.Location = new System.Drawing.Point(425, 28);
            this.btnCheckFile.Name = "btnCheckFile";
            this.btnCheckFile.Size = new System.Drawing.Size(22, 22);
            toolTipTitleItem5.Text = "Datei prüfen";
            superToolTip5.Items.Add(toolTipTitleItem5);
            this.btnCheckFile.SuperTip = superToolTip5;
            this.btnCheckFile.TabIndex = 25;
            this.btnCheckFile.Click += new System.EventHandler(this.btnCheckFile_Click);
            // 
            // lblPath
            // 
            this.lblPath.Appearance.Options.UseFont = true;
            this.lblPath.Location = new System.Drawing.Point(19, 10);
            this.lblPath.Name = "lblPath";
            this.lblPath.Size = new System.Drawing.Size(22, 13);
            this.lblPath.TabIndex = 26;
            this.lblPath.Text = "Pfad";
            // 
            // frmXMLExchange
            // 
            this.ClientSize = new System.Drawing.Size(459, 242);
            this.Controls.Add(this.lblPath);
            this.Controls.Add(this.btnCheckFile);
            this.Controls.Add(this.lblComment);
            this.Controls.Add(this.memComment);
            this.Controls.Add(this.btnOpenFile);
            this.Controls.Add(this.btnSearchTextfile);
            this.Controls.Add(this.txtPath);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnCheck);
            this.Name = "frmXMLExchange";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "XML Datenaustausch";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmXMLExchange_Closing);
            this.Load += new System.EventHandler(this.frmXMLExchange_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmXMLExchange_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.txtPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memComment.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Windows Form Designer generated code

        #region Events

        /// <summary>
        /// Runs once when the form is shown, after the caller has had the chance to set mclsTarget
        /// and msDefaultPath.
        /// </summary>
        private void frmXMLExchange_Load(object sender, System.EventArgs e)
        {
            try
            {
                // In import mode the memo holds information about the picked file, so its label is
                // renamed accordingly.
                if (Import)
                {
                    this.Text += " Import";
                    lblComment.Text = "Informationen";
                }
                else
                {
                    this.Text += " Export";
                }

                // Both calls only reset flags; nothing on screen is locked or unlocked by them.
                DetailsSwitchEditMode(false);
                IsModified = false;

                // A caller-supplied default path wins; the document default below is only used
                // when the box is still empty.
                if (!string.IsNullOrEmpty(msDefaultPath))
                {
                    txtPath.Text = msDefaultPath;
                }

                // Only export needs a proposed name. Import starts with an empty box unless
                // msDefaultPath was given.
                if (!Import)
                {
                    // Besides checking the type, this call fills mclsDocs, which
                    // CreateDocMerchandise relies on later; address targets get no default path
                    // here.
                    if (IsTargetDocMerchandise)
                    {
                        if (string.IsNullOrEmpty(txtPath.Text))
                        {
                            // With DocName "OrderForm_1042_u1_....xml" the box shows
                            // "C:\OrderForm_1042_u1_....xml"; if DocName fails it shows just
                            // "C:\".
                            string sPath = @"C:\" + this.DocName;
                            txtPath.Text = sPath;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }     

        /// <summary>
        /// Shows the help page for this dialog when the help key is pressed.
        /// </summary>
        private void frmXMLExchange_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            AppRoutines.DisplayHelp(this, @"XML_Import_Export.htm");
            // Marking the event handled stops WinForms from passing the help request on to parent
            // controls.
            hlpevent.Handled = true;
        }

        #region Button Controls
        /// <summary>
        /// The confirm button does not close the form; it runs the selected action and leaves the
        /// dialog open.
        /// </summary>
        private void btnCheck_Click(object sender, System.EventArgs e)
        {
            if(Import)
            {
                ImportXMLDocument();
            }
            else
            {
                CreateXMLDocument();
            }

            // Set after either action returns, even when it showed an error, found no file or the
            // user declined overwriting, because those methods catch everything and return
            // nothing.
            mbOkClicked = true;
        }

        /// <summary>
        /// Closing goes through frmXMLExchange_Closing and CancelEdit, which allows it in every
        /// case.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void btnCheckFile_Click(object sender, System.EventArgs e)
        {
            CheckFile();
        }

        /// <summary>
        /// In import mode it picks an existing file and checks it at once; in export mode it picks
        /// only a folder and appends DocName as the file name.
        /// </summary>
        private void btnSearchTextfile_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (Import)
                {
                    openFileDialog1.Title = "XML Datei öffnen";
                    openFileDialog1.Filter = "XML Datei (*.xml)|*.xml;";
                    openFileDialog1.AddExtension = true;
                    openFileDialog1.CheckFileExists = true;
                    // Clearing FileName stops the designer default "openFileDialog1" from being
                    // offered as the file name.
                    openFileDialog1.FileName = "";

                    if (openFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        // The old note is cleared first, so a rejected file leaves an empty memo
                        // instead of the previous file's text.
                        memComment.Text = "";
                        txtPath.Text = openFileDialog1.FileName;
                        // SDXML is constructed on the chosen path and its flags decide the
                        // message; nothing is imported yet.
                        SDXML clsXML = new SDXML(txtPath.Text); 
                        if (!clsXML.IsReadableXmlDocument)
                        {
                            mclsAppSettings.DisplayMessage("Das XMLDokument kann nicht gelesen werden! " + Environment.NewLine + "Möglicherweise ist es beschädigt, oder fehlerhaft erstellt worden.");
                            // An unreadable file is not kept in the path box, so the confirm
                            // button then fails with the "file does not exist" message.
                            txtPath.Text = "";
                        }
                        else
                        {
                            string sComment = "";
                            // Readable files get one of two notes: one for files in the
                            // application's own format, which import accepts, and one for other
                            // XML, which ImportXMLDocument later rejects.
                            if (clsXML.IsZenlaVikXmlDocument)
                            {
                                sComment += "Dies ist ein korrekt und von ZenlaVik erstelltes XML Dokument." + Environment.NewLine;
                                sComment += "Fehlerfreier Datenaustausch wird gewährleistet.";
                            }
                            else
                            {
                                sComment += "Dies ist ein korrekt erstelltes XML Dokument." + Environment.NewLine;
                                sComment += "Derzeit werden aber nur ZenlaVik Dokumente unterstützt.";
                            }

                            memComment.Text = sComment;
                        }
                    }
                }
                else
                {
                    // Export picks a folder, not a file, because the file name always comes from
                    // DocName.
                    folderBrowserDialog1.ShowNewFolderButton = true;
                    folderBrowserDialog1.Description = "Pfad für XML Export festlegen...";
                    if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                    {
                        // For folder D:\Out and DocName "815_Acme.xml" the box becomes the folder
                        // joined to "815_Acme.xml" through Routines.AddSlashToPath. An empty
                        // DocName leaves only the folder.
                        txtPath.Text = Routines.AddSlashToPath(folderBrowserDialog1.SelectedPath, true) + this.DocName;
                    }
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        /// <summary>
        /// Opens whatever file the path names with the program registered for it, for example to
        /// inspect an exported file.
        /// </summary>
        private void btnOpenFile_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (System.IO.File.Exists(txtPath.Text))
                {
                    // Starts the file through RoutinesWin32.ExecProgram with no arguments; the
                    // third argument false is passed as given.
                    RoutinesWin32.ExecProgram(txtPath.Text, "", false);
                }
                else
                {
                    mclsAppSettings.DisplayMessage("Die gewählte Datei existiert nicht!");
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        #endregion Button Controls

        /// <summary>
        /// Setting e.Cancel to the negation of CancelEdit lets CancelEdit veto closing; since it
        /// returns true, the form always closes.
        /// </summary>
        private void frmXMLExchange_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = !CancelEdit();
        }

        /// <summary>
        /// Replaces the default border painter so the title bar uses
        /// GlobalSettings.WinFormsDefaultFontName.
        /// </summary>
        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new XtraFormPainter(this, this.LookAndFeel, GlobalSettings.WinFormsDefaultFontName);
        }

        /// <summary>
        /// The form's settings are written back through SetIniFormValues before the components are
        /// released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Runs on every Dispose call, including one from the finalizer path where disposing is
            // false, so mclsAppSettings must still be usable then.
            mclsAppSettings.SetIniFormValues(this);

            if (disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion Events

        #region Routines

        /// <summary>
        /// Definiert die Aktionen die ausgeführt werden müssen, wenn der Edit-Modus 
        /// von der Maske beendet werden soll
        /// </summary>
        bool CancelEdit()
        {
            // Initialize return value
            bool boReturn = true;

            // boReturn is never changed after its initialisation, so CancelEdit returns true on
            // every path and closing is never blocked.
            try
            {
                // return the result
                return boReturn;
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
                return boReturn;
            }
        }

        /// <summary>
        /// Öffnet gewähltes XML-Dokument und überprüft es
        /// </summary>
        void CheckFile()
        {
            // Lets the user inspect a file without importing it: a missing path and an unreadable
            // document each get a message, and any other file opens the information dialog.
            try
            {
                SDXML clsXML = new SDXML(txtPath.Text);
                // Existence is checked on clsXML.XMLPath, the path as SDXML holds it, rather than
                // on the raw text box value.
                if(System.IO.File.Exists(clsXML.XMLPath))
                {
                    if (!clsXML.IsReadableXmlDocument)
                    {
                        mclsAppSettings.DisplayMessage("Das XMLDokument kann nicht gelesen werden! " + Environment.NewLine + "Möglicherweise ist es beschädigt, oder fehlerhaft erstellt worden.");
                        return;
                    }
                    else
                    {
                        // DisplayInfos opens a second SDXML on the same path, so the file is read
                        // again there.
                        DisplayInfos();
                    }
                }
                else
                {
                    mclsAppSettings.DisplayMessage("Die gewählte Datei existiert nicht!");
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        /// <summary>
        /// Handles the overwrite prompt and then dispatches to the exporter for the target's type.
        /// Targets that are null or of another type do nothing and show no message.
        /// </summary>
        void CreateXMLDocument()
        {
            try
            {
                SDXML clsXML = new SDXML(txtPath.Text);
                // The prompt compares against the exact text in the box; the exporters later pass
                // this path through Routines.GetUniqueFilePath.
                if(System.IO.File.Exists(txtPath.Text))
                {
                    // The second argument false is passed as given to Question; only an explicit
                    // Yes deletes the file.
                    if (mclsAppSettings.Question("Soll die bestehende Datei überschrieben werden?", false) == DialogResult.Yes)
                    {
                        // The old file is removed before writing, so if the export then fails the
                        // previous file is already gone.
                        System.IO.File.Delete(txtPath.Text);
                    }
                    else
                    {
                        // Declining ends the export without a message; btnCheck_Click still sets
                        // mbOkClicked afterwards.
                        return;
                    }
                }

                if (mclsTarget != null)
                {
                    // The type name is compared as a string, like in DocName, so only classes
                    // named exactly DocsMerchandise or Adress are exported.
                    switch (mclsTarget.GetType().Name)
                    {
                        case "DocsMerchandise":
                            CreateDocMerchandise();
                            break;
                        case "Adress":
                            CreateAdress();
                            break;
                    }
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        /// <summary>
        /// Validates the chosen file and decides by its first element whether it holds a document
        /// or an address.
        /// </summary>
        void ImportXMLDocument()
        {
            try
            {
                if (System.IO.File.Exists(txtPath.Text))
                {
                    SDXML clsXML = new SDXML(txtPath.Text); 
                    // Files not in the application's own format are refused with a message; no
                    // database change happens in that case.
                    if (clsXML.IsZenlaVikXmlDocument)
                    {
                        XmlDocument xmlDoc = clsXML.GetDocument();
                        // Both the element name and its DocType attribute come from the first
                        // child of the root, which the exporters write as the record element.
                        string sType = xmlDoc.DocumentElement.FirstChild.Name;
                        ParamString clsPara = clsXML.GetAttributes(xmlDoc.DocumentElement.FirstChild);
                        // Document exports put DocType on that element, while address exports put
                        // only an ID attribute there, so for those files the converted value is
                        // what decides between the branches below.
                        int iType = DataHandler.CInt(clsPara.GetValue("DocType"));
                        // Any non-zero DocType goes to the document import, whatever the element
                        // name; the static importer then checks the name against DocText.
                        if (iType != 0)
                        {
                            ImportDocMerchandise();
                        }
                        else if (sType == "Adress")
                        {
                            ImportAdressFile();
                        }
                        else
                        {
                            // Reached when DocType converts to 0 and the element is not named
                            // Adress, so nothing is imported.
                            mclsAppSettings.DisplayMessage("Dieses ZenlaVik XML Dokument kann nur als Datenblatt für Anlagen verwendet werden!");
                        }
                    }
                    else
                    {
                        mclsAppSettings.DisplayMessage("Dies ist kein ZenlaVik XML Dokument! " + Environment.NewLine + "Der Import fremder XML Formate wird derzeit nicht unterstüzt.");
                    }
                }
                else
                {
                    mclsAppSettings.DisplayMessage("Die gewählte Datei existiert nicht!");
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        /// <summary>
        /// Imports an address file written by CreateAdress: it reads the address fields, asks how
        /// to handle an ID that already exists, stores the address, and then stores each contact
        /// linked to it.
        /// </summary>
        void ImportAdressFile()
        {
            try
            {
                ParamString clsPara, clsFields;
                // Stays true unless the user chooses to update an existing address; when true,
                // every contact in the file is added without looking for a match.
                bool boNewFile = true;
                SDXML clsXML = new SDXML(txtPath.Text);
                XmlDocument xmlDoc = clsXML.GetDocument();
                XmlNodeList xmlList;

                // Repeats the check from ImportXMLDocument, because this method reads the file
                // again through its own SDXML.
                if (xmlDoc.DocumentElement.FirstChild.Name != "Adress")
                {
                    mclsAppSettings.DisplayMessage("Adresse kann nicht gelesen werden! " + Environment.NewLine + "Der Import der Datei wird abgebrochen.");
                    return;
                }

                Tables.Adress myTable = new Tables.Adress(mclsAppSettings.Connection);
                // The Adressdaten section holds one element per address field, each carrying Value
                // and Datafield attributes.
                xmlList = clsXML.NodeList("Adressdaten");
                if (xmlList != null)
                {
                    string sID = "";
                    string sNewID = "";
                    string sCompany = "";
                    // The first pass only picks out ID and CompanyName1 for the duplicate prompt;
                    // if several Adressdaten nodes exist, the last value found wins.
                    for (int iNode = 0; iNode < xmlList.Count; iNode++)
                    {
                        for (int iChild = 0; iChild < xmlList[iNode].ChildNodes.Count; iChild++)
                        {
                            if (xmlList[iNode].ChildNodes[iChild].Name == "ID")
                            {
                                clsPara = clsXML.GetAttributes(xmlList[iNode].ChildNodes[iChild]);
                                sID = clsPara.GetValue("Value").ToString();
                            }
                            if (xmlList[iNode].ChildNodes[iChild].Name == "CompanyName1")
                            {
                                clsPara = clsXML.GetAttributes(xmlList[iNode].ChildNodes[iChild]);
                                sCompany = clsPara.GetValue("Value").ToString();
                            }
                        }
                    }

                    // Without an ID in the file nothing is written and no message is shown.
                    if (sID != "")
                    {
                        // When an address with the file's ID exists, the user chooses: Yes updates
                        // it, No creates a copy under a new ID, and Cancel aborts.
                        if (myTable.Read(sID))
                        {
                            // The message shows the stored company name next to the one from the
                            // file under the same ID, so the user can tell whether it is the same
                            // company.
                            DialogResult dRes = SDMessageBox.Show("Diese Adresse existiert bereits im System:" + System.Environment.NewLine +
                                "Adrese im System: " + sID + " - " + myTable.CompanyName1.ToString() + Environment.NewLine +
                                "Adresse in Datei:" + sID + " - " + sCompany +
                                System.Environment.NewLine +
                                System.Environment.NewLine +
                                "Wollen Sie die Adresse aktualisieren (Ja) oder neu anlegen (Nein) ?",
                                "Adressimport",
                                MessageBoxButtons.YesNoCancel);
                            if (dRes == DialogResult.Yes)
                            {
                                myTable.Edit();
                                boNewFile = false;
                            }
                            else if (dRes == DialogResult.No)
                            {
                                // A copy under FreeId keeps the existing record intact. The new ID
                                // is saved in sNewID because assigning ParamString below can
                                // overwrite ID with the value from the file.
                                myTable.Add();
                                myTable.ID = myTable.FreeId;
                                sNewID = myTable.ID.ToString();
                            }
                            else
                            {
                                return;
                            }
                        }
                        else
                        {
                            // A new address keeps the ID from the file.
                            myTable.Add();
                            myTable.ID = sID;
                        }
                        // This value is replaced inside the loop below before it is ever read.
                        clsFields = myTable.ParamString;

                        clsPara = new ParamString("");

                        // The second pass gathers every field whose Value and Datafield are both
                        // non-empty into a fresh ParamString. Fields that are empty in the file
                        // therefore leave the table's values as they are.
                        for (int iNode = 0; iNode < xmlList.Count; iNode++)
                        {
                            for (int iChild = 0; iChild < xmlList[iNode].ChildNodes.Count; iChild++)
                            {
                                clsFields = clsXML.GetAttributes(xmlList[iNode].ChildNodes[iChild]);
                                if (clsFields.GetValue("Value").ToString() != "")
                                {
                                    if (clsFields.GetValue("Datafield").ToString() != "")
                                    {
                                        clsPara.SetValue(clsFields.GetValue("Datafield").ToString(), clsFields.GetValue("Value").ToString());
                                    }
                                }
                            }
                        }

                        // For the Yes branch this updates the loaded record in place; its ID field
                        // is overwritten with the file's, which equals sID.
                        myTable.ParamString = clsPara;
                        // Restores the free ID chosen in the No branch, since the file's ID
                        // element was just copied into the table.
                        if (sNewID != "")
                        {
                            myTable.ID = sNewID;
                            }
                        // After Update, ID is read back into sNewID so contacts are linked to the
                        // address as actually stored.
                        myTable.Update();
                        sNewID = myTable.ID.ToString();

                        //Import Ansprechpartner
                        xmlList = clsXML.NodeList("Ansprechpartner");
                        // The Ansprechpartner section holds one child per contact
                        // (Ansprechpartner1, Ansprechpartner2 and so on), each of which holds one
                        // element per column.
                        if(xmlList != null)
                        {
                            for (int iContact = 0; iContact < xmlList.Count; iContact++)
                            {
                                // The name check keeps only the section element itself, not the
                                // numbered contact elements.
                                if (xmlList[iContact].Name == "Ansprechpartner")
                                {
                                    string sForename = "";
                                    string sSurname = "";

                                    // Each iteration handles one contact; forename and surname are
                                    // read first, so an updated address can find its existing
                                    // contact by name.
                                    for (int iNode = 0; iNode < xmlList[iContact].ChildNodes.Count; iNode++)
                                    {
                                        XmlNode xmlNode = xmlList[iContact].ChildNodes[iNode];
                                        XmlNodeList xmlChildren = xmlNode.ChildNodes;

                                        foreach (XmlNode xmlChild in xmlChildren)
                                        {
                                            if (xmlChild.Name == "IdAuto")
                                            {
                                                clsPara = clsXML.GetAttributes(xmlChild);
                                                string sTest = clsPara.GetValue("Value").ToString();
                                            }

                                            if (xmlChild.Name == "Forename")
                                            {
                                                clsPara = clsXML.GetAttributes(xmlChild);
                                                sForename = clsPara.GetValue("Value").ToString();
                                            }

                                            if (xmlChild.Name == "Surname")
                                            {
                                                clsPara = clsXML.GetAttributes(xmlChild);
                                                sSurname = clsPara.GetValue("Value").ToString();
                                            }

                                        }

                                        // For an updated address a contact is matched by address
                                        // ID, surname and forename and edited; unmatched or
                                        // new-address contacts are added.
                                        if (boNewFile)
                                        {
                                            myTable.Contacts.Add();
                                        }
                                        else if (myTable.Contacts.Read(sNewID, sSurname, sForename))
                                        {
                                            myTable.Contacts.Edit();
                                        }
                                        else
                                        {
                                            myTable.Contacts.Add();
                                        }

                                        clsFields = myTable.Contacts.ParamString;

                                        // A fresh ParamString again skips empty values, so an
                                        // existing contact keeps fields the file leaves blank.
                                        clsPara = new ParamString("");

                                        foreach (XmlNode xmlChild in xmlChildren)
                                        {
                                            clsFields = clsXML.GetAttributes(xmlChild);
                                            if (clsFields.GetValue("Value").ToString() != "")
                                            {
                                                if (clsFields.GetValue("Datafield").ToString() != "")
                                                {
                                                    clsPara.SetValue(clsFields.GetValue("Datafield").ToString(), clsFields.GetValue("Value").ToString());
                                                }
                                            }
                                        }

                                        // Assigning ParamString also copies the file's IdAdress
                                        // column; the next line replaces it with the stored
                                        // address ID.
                                        myTable.Contacts.ParamString = clsPara;

                                        // Without this, contacts of a copied address (No branch)
                                        // would stay linked to the original address ID from the
                                        // file.
                                        myTable.Contacts.IdAdress = sNewID;
                                        myTable.Contacts.Update();
                                    }
                                }
                            }
                        }

                        mclsAppSettings.DisplayMessage("Der Import der Datei ist abgeschlossen.");
                    }
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }

        }

        /// <summary>
        /// Wrapper for the dialog: it imports the file in the path box with zero-quantity positions
        /// included and reports the outcome as a message.
        /// </summary>
        void ImportDocMerchandise()
        {
            string sException = "";
            // The static overload reports failure through sException instead of throwing; its text
            // is shown as is.
            if (!ImportDocMerchandise(txtPath.Text, mclsAppSettings, true, ref sException))
            {
                mclsAppSettings.DisplayMessage(sException);
                return;
            }

            mclsAppSettings.DisplayMessage("Der Import der Datei ist abgeschlossen.");
        }

        /// <summary>
        /// Daten in Belegartikel importieren
        /// </summary>
        public static bool ImportDocMerchandise(string sDocPath, AppSettings clsAppSettings, bool bImportZeroQuantity, ref string sErrorMessage)
        {
            // Stays false until the whole import has run; every early exit and every caught
            // exception returns false with sErrorMessage set.
            bool boReturn = false;

            try
            {
                ParamString clsPara, clsFields;
                SDXML clsXML = new SDXML(sDocPath);
                XmlDocument xmlDoc = clsXML.GetDocument();
                // The element name is the document's DocText as written by CreateDocMerchandise;
                // it is checked against the target document's DocText below.
                string sName = xmlDoc.DocumentElement.FirstChild.Name;

                //Create new document
                clsPara = clsXML.GetAttributes(xmlDoc.DocumentElement.FirstChild);
                // DocType comes from the attribute on that element; 0 means it is missing or
                // cannot be converted, and the import stops.
                int iType = DataHandler.CInt(clsPara.GetValue("DocType"));

                if (iType == 0)
                {
                    sErrorMessage = "Dokumenttyp kann nicht gelesen werden!" + Environment.NewLine + "Der Import der Datei wird abgebrochen.";
                    return boReturn;
                }

                //Lese Kopfdaten
                XmlNodeList xmlList = clsXML.NodeList("Kopfdaten");
                string sIdCompany = "";
                string sDocType = "";
                string sIdDoc = "";
                string sIdAdress = "";
                string sIdDeliveryAdress = "";
                string sIdObject = "";

                // Only the IDs needed to pick and link records are collected here; the full header
                // is applied later. If several Kopfdaten nodes exist, the last value found wins.
                if (xmlList != null)
                {
                    for (int iCount = 0; iCount < xmlList.Count; iCount++)
                    {
                        if (xmlList[iCount].Name == "Kopfdaten")
                        {
                            for (int i = 0; i < xmlList[iCount].ChildNodes.Count; i++)
                            {
                                if (xmlList[iCount].ChildNodes[i].Name == "IdCompany")
                                {
                                    clsPara = clsXML.GetAttributes(xmlList[iCount].ChildNodes[i]);
                                    sIdCompany = clsPara.GetValue("Value").ToString();
                                }
                                if (xmlList[iCount].ChildNodes[i].Name == "IdDoc")
                                {
                                    clsPara = clsXML.GetAttributes(xmlList[iCount].ChildNodes[i]);
                                    sIdDoc = clsPara.GetValue("Value").ToString();
                                }
                                if (xmlList[iCount].ChildNodes[i].Name == "IdDocType")
                                {
                                    clsPara = clsXML.GetAttributes(xmlList[iCount].ChildNodes[i]);
                                    sDocType = clsPara.GetValue("Value").ToString();
                                }
                                if (xmlList[iCount].ChildNodes[i].Name == "IdAdress")
                                {
                                    clsPara = clsXML.GetAttributes(xmlList[iCount].ChildNodes[i]);
                                    sIdAdress = clsPara.GetValue("Value").ToString();
                                }
                                if (xmlList[iCount].ChildNodes[i].Name == "IdDeliveryAdress")
                                {
                                    clsPara = clsXML.GetAttributes(xmlList[iCount].ChildNodes[i]);
                                    sIdDeliveryAdress = clsPara.GetValue("Value").ToString();
                                }
                                if (xmlList[iCount].ChildNodes[i].Name == "IdObject")
                                {
                                    clsPara = clsXML.GetAttributes(xmlList[iCount].ChildNodes[i]);
                                    sIdObject = clsPara.GetValue("Value").ToString();
                                }
                            }
                        }
                    }
                }

                // The attribute DocType and the header field IdDocType must agree; otherwise the
                // file is rejected as the wrong document type.
                if (iType == DataHandler.CInt(sDocType))
                {
                    // The document is created for the company ID stored in the file and the type
                    // from the attribute, with the distinct-sums setting from the ini values.
                    DocsMerchandise clsDoc = new DocsMerchandise(clsAppSettings.Connection, DataHandler.CInt(sIdCompany), iType, clsAppSettings.IniValues.Docs_CalculateDistinctSums);
                    // A document type whose text here differs from the element name in the file is
                    // rejected as unknown.
                    if (clsDoc.DocText() == sName)
                    {
                        // An existing document with the same number is edited in place; otherwise
                        // a new one is added and filled with defaults from the settings.
                        if (clsDoc.Read(sIdDoc))
                        {
                            clsDoc.Edit();
                        }
                        else
                        {
                            clsDoc.Add();
                            // When the setting ImportXmlUseDocNumber is false, mbUseNextDocId is
                            // true and the number assigned below is not kept as given.
                            clsDoc.mbUseNextDocId = !clsAppSettings.IniValues.ImportXmlUseDocNumber;
                            clsDoc.IdDoc = sIdDoc;
                            // The new document is assigned to the current company from the
                            // settings, not to the company ID in the file.
                            clsDoc.IdCompany = clsAppSettings.IdCompany;
                            clsDoc.Recipient.IdCompany = DataHandler.CInt(clsDoc.IdCompany);
                            clsDoc.IdClerk = clsAppSettings.UserId;
                            clsDoc.DateOfOrder = clsDoc.DocDate;
                            // Purchase documents get calculation type and surcharge 0; all others
                            // take the configured defaults.
                            if (clsDoc.IsPurchaseDoc())
                            {
                                clsDoc.CalcNetPlusSurcharge = 0;
                                clsDoc.CalcSurchargePercent = 0;
                            }
                            else
                            {
                                clsDoc.CalcNetPlusSurcharge = clsAppSettings.IniValues.DocsDefaultCalculationType;
                                clsDoc.CalcSurchargePercent = clsAppSettings.IniValues.DocsDefaultSurchargePercent;
                            }
                            // These defaults only apply to newly added documents; the header pass
                            // below can still overwrite any of them with values from the file.
                            clsDoc.DocsShowRebatInPiecePrice = clsAppSettings.IniValues.DocsShowRebatInPiecePrice;
                            clsDoc.PositionAllowPageBreak = clsAppSettings.IniValues.DocsFormatting_AllowPagebreakInPosition;
                            clsDoc.IdAccount = clsAppSettings.IniValues.DocsDefaultAccount;
                            clsDoc.CurrencyRate = DataHandler.CDouble(clsAppSettings.IniValues.CurrencyDivisor);
                        }

                        //Adressen einlesen
                        ImportAdress(ref sIdAdress, true, clsXML, clsAppSettings);
                        // Addresses are imported before the header pass so sIdAdress and
                        // sIdDeliveryAdress, passed by ref, hold the IDs actually stored; the
                        // header pass then links them.
                        ImportAdress(ref sIdDeliveryAdress, false, clsXML, clsAppSettings);

                        //Artikel einlesen
                        xmlList = clsXML.NodeList("Positionen");
                        // The first pass over positions only brings the referenced articles into
                        // the article table; the positions themselves are written later.
                        if (xmlList != null)
                        {
                            for (int iLines = 0; iLines < xmlList.Count; iLines++)
                            {
                                if (xmlList[iLines].Name == "Positionen")
                                {
                                    for (int iEntry = 0; iEntry < xmlList[iLines].ChildNodes.Count; iEntry++)
                                    {
                                        XmlNode xmlNode = xmlList[iLines].ChildNodes[iEntry];
                                        string sIdArticle = "";

                                        // Each position element holds an IdArticle child; its
                                        // value is passed by ref and may be replaced with the ID
                                        // of a found or newly created article.
                                        foreach (XmlNode xmlChild in xmlNode.SelectNodes("IdArticle"))
                                        {
                                            clsPara = clsXML.GetAttributes(xmlChild);
                                            sIdArticle = clsPara.GetValue("Value").ToString();
                                            ImportArticle(ref sIdArticle, clsXML, xmlNode, clsAppSettings);
                                        }
                                    }
                                }
                            }
                        }

                        // The company and object imports run before the header is saved, so
                        // records referenced by the header exist by then.
                        if (!string.IsNullOrEmpty(sIdCompany))
                        {
                            ImportCompany(sIdCompany, clsXML, clsAppSettings);
                        }

                        // The object section is only imported for documents whose IdDocType is 20
                        // and whose header names an object, which matches when
                        // CreateDocMerchandise writes it.
                        if(DataHandler.CInt(clsDoc.IdDocType) == 20 && !string.IsNullOrEmpty(sIdObject))
                        {
                            ImportObject(sIdObject, sIdCompany, clsXML, clsAppSettings);
                        }

                        // Second pass over Kopfdaten: every child, including those with empty
                        // values, is written into the document.
                        xmlList = clsXML.NodeList("Kopfdaten");
                        if (xmlList != null)
                        {
                            for (int iHead = 0; iHead < xmlList.Count; iHead++)
                            {
                                if (xmlList[iHead].Name == "Kopfdaten")
                                {
                                    // Builds a pipe-separated list of Datafield=Value pairs; for
                                    // fields IdDoc 7 and Street X the string becomes
                                    // "IdDoc=7|Street=X", with no trailing pipe.
                                    string sParamString = "";
                                    for (int iEntry = 0; iEntry < xmlList[iHead].ChildNodes.Count; iEntry++)
                                    {
                                        clsPara = clsXML.GetAttributes(xmlList[iHead].ChildNodes[iEntry]);
                                        sParamString += clsPara.GetValue("Datafield").ToString() + "=" + clsPara.GetValue("Value").ToString();
                                        if (iEntry < xmlList[iHead].ChildNodes.Count - 1)
                                        {
                                            sParamString += "|";
                                        }
                                    }
                                    clsPara = new ParamString("");
                                    // Assigning the whole string lets ParamString split it into
                                    // its field names and values.
                                    clsPara.String = sParamString;
                                    // Each field from the file is set on the document one by one
                                    // through FieldValSet, overwriting the defaults set for a new
                                    // document.
                                    for (int i = 0; i < clsPara.Fieldnames.Count; i++)
                                    {
                                        clsDoc.FieldValSet(clsPara.Fieldnames[i].ToString(), clsPara.GetValue(clsPara.Fieldnames[i].ToString()));
                                    }

                                    if ((int)clsDoc.IdDocType == 30 || (int)clsDoc.IdDocType == 35)
                                    {
                                        //Nachteilsauslöser
                                        if (!clsDoc.Accounts.Exists(DataHandler.CString(clsDoc.IdAccount)))
                                        {
                                            // For IdDocType 30 or 35 a missing account is created
                                            // with a fixed label and VAT "0", so the header's
                                            // IdAccount refers to an existing account.
                                            clsDoc.Accounts.Add();
                                            clsDoc.Accounts.ID = clsDoc.IdAccount;
                                            clsDoc.Accounts.Lettering = "Importiert über XML";
                                            clsDoc.Accounts.VAT = "0";
                                            clsDoc.Accounts.Update();
                                        }
                                    }


                                    // The net effect is that IdAdress ends up equal to sIdAdress,
                                    // replacing the file's value with the ID ImportAdress settled
                                    // on.
                                    if (string.IsNullOrEmpty(DataHandler.CString(clsDoc.IdAdress)) || DataHandler.CString(clsDoc.IdAdress) != sIdAdress)
                                    {
                                        clsDoc.IdAdress = sIdAdress;
                                    }
                                    // The document's address fields are refreshed from the stored
                                    // address so they match the record that was imported or
                                    // edited.
                                    if(!string.IsNullOrEmpty(sIdAdress) && clsDoc.Recipients.Adress.Read(sIdAdress))
                                    {
                                        clsDoc.Street = clsDoc.Recipients.Adress.Street;
                                        clsDoc.Zip = clsDoc.Recipients.Adress.Zip;
                                        clsDoc.City = clsDoc.Recipients.Adress.City;
                                        clsDoc.CompanyName1 = clsDoc.Recipients.Adress.CompanyName1;
                                        clsDoc.CompanyName2 = clsDoc.Recipients.Adress.CompanyName2;
                                        clsDoc.IdCountry = clsDoc.Recipients.Adress.IdCountry;
                                    }
                                    // If no address ID is left at all, the document falls back to
                                    // the fixed ID 99999.
                                    if(string.IsNullOrEmpty(DataHandler.CString(clsDoc.IdAdress)))
                                    {
                                        clsDoc.IdAdress = "99999";
                                    }
                                    
                                    // Same pattern as for IdAdress: the delivery address ID is set
                                    // to the one ImportAdress returned.
                                    if (string.IsNullOrEmpty(DataHandler.CString(clsDoc.IdDeliveryAdress)) || DataHandler.CString(clsDoc.IdDeliveryAdress) != sIdDeliveryAdress)
                                    {
                                        clsDoc.IdDeliveryAdress = sIdDeliveryAdress;
                                    }

                                    // The header is saved before the positions, so the positions
                                    // are written for a document that already exists.
                                    clsDoc.Update();
                                }
                            }
                        }

                        //Positionsdaten
                        xmlList = clsXML.NodeList("Positionen");
                        // Third pass: each position element becomes one row in the document
                        // details.
                        if (xmlList != null)
                        {
                            for (int iLines = 0; iLines < xmlList.Count; iLines++)
                            {
                                if(xmlList[iLines].Name == "Positionen")
                                {
                                    for (int iEntry = 0; iEntry < xmlList[iLines].ChildNodes.Count; iEntry++)
                                    {
                                        XmlNode xmlNode = xmlList[iLines].ChildNodes[iEntry];
                                        // Here all fields are copied, including empty ones, unlike
                                        // the address and contact imports, which skip empty
                                        // values.
                                        clsFields = new ParamString("");
                                        foreach (XmlNode xmlChild in xmlNode.ChildNodes)
                                        {
                                            clsPara = clsXML.GetAttributes(xmlChild);
                                            clsFields.SetValue(clsPara.GetValue("Datafield").ToString(), clsPara.GetValue("Value").ToString());
                                        }

                                        // With bImportZeroQuantity false, positions whose Quantity
                                        // converts to 0 are skipped entirely.
                                        if (bImportZeroQuantity || DataHandler.CDouble(clsFields.GetValue("Quantity")) != 0)
                                        {
                                            // A position is matched by its Line value: an existing
                                            // line is edited, otherwise a new one is added.
                                            if (clsDoc.Details.Read(clsFields.GetValue("Line").ToString()))
                                            {
                                                clsDoc.Details.Edit();
                                            }
                                            else
                                            {
                                                // A new line first takes the document's calculation
                                                // type; if the file's fields include it, the
                                                // ParamString assignment below overwrites it.
                                                clsDoc.Details.Add();
                                                clsDoc.Details.CalcNetPlusSurcharge = clsDoc.CalcNetPlusSurcharge;
                                                clsDoc.Details.SurchargePercent = clsDoc.CalcNetPlusSurcharge;
                                            }
                                            clsDoc.Details.ParamString = clsFields;

                                            // The piece price is only copied when it is non-zero
                                            // and the target price is empty. For PiecePrice 12.5
                                            // with calculation type 0 and PurchasePriceMisc 0,
                                            // PurchasePriceMisc becomes 12.5; with type 1
                                            // SalesPriceMisc gets it instead.
                                            if (DataHandler.CDouble(clsDoc.Details.PiecePrice) != 0)
                                            {

                                                if (DataHandler.CInt(clsDoc.Details.CalcNetPlusSurcharge) == 0 && DataHandler.CDouble(clsDoc.Details.PurchasePriceMisc) == 0)
                                                {
                                                    clsDoc.Details.PurchasePriceMisc = clsDoc.Details.PiecePrice;
                                                }

                                                if (DataHandler.CInt(clsDoc.Details.CalcNetPlusSurcharge) == 1 && DataHandler.CDouble(clsDoc.Details.SalesPriceMisc) == 0)
                                                {
                                                    clsDoc.Details.SalesPriceMisc = clsDoc.Details.PiecePrice;
                                                }
                                            }

                                            // A position without an article ID is linked by
                                            // searching articles for DescriptionLine1; the first
                                            // row found supplies the ID, and with no rows it stays
                                            // empty.
                                            if (string.IsNullOrEmpty(DataHandler.CString(clsDoc.Details.IdArticle)))
                                            {
                                                //Artikel wurde nicht gefunden. Mit Bezeichnung in Tabelle prüfen
                                                DataTable dat = clsDoc.Details.Articles.Query(DataHandler.CString(clsDoc.Details.DescriptionLine1));
                                                if (dat.Rows.Count > 0)
                                                {
                                                    clsDoc.Details.IdArticle = dat.Rows[0]["ID"];
                                                }
                                            }

                                            // Each position is saved on its own, so a failure
                                            // later in the loop leaves earlier positions stored
                                            // while the method returns false.
                                            clsDoc.Details.Update();
                                        }
                                    }
                                }
                            }
                        }

                        // Reached only after all passes ran without an exception.
                        boReturn = true;
                    }
                    else
                    {
                        sErrorMessage = "Unbekannter oder neuer Dokumenttyp!" + Environment.NewLine + "Der Import der Datei wird abgebrochen.";
                    }
                }
                else
                {
                    sErrorMessage = "Falscher Dokumenttyp!" + Environment.NewLine + "Der Import der Datei wird abgebrochen.";
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the import with its message; changes already saved stay in
                // the database.
                sErrorMessage = ex.Message;
            }


            return boReturn;
        }

        /// <summary>
        /// Importieren von Adressdaten 
        /// </summary>
        private static void ImportAdress(ref string idAdress, bool boAdresstype, SDXML clsXML, AppSettings clsAppSettings)
        {
            // sType is both the element name read from the file and the label in error messages:
            // "Adresse" for the main address and "Lieferadresse" for the delivery address,
            // matching what CreateDocMerchandise writes.
            string sType = "";
            if (boAdresstype)
            {
                sType = "Adresse";
            }
            else
            {
                sType = "Lieferadresse";
            }
            try
            {
                ZenlaVik.Tables.Adress myTable = new ZenlaVik.Tables.Adress(clsAppSettings.Connection);
                ParamString clsFields = null;

                // With a usable ID, the record with that ID is updated or created. Without one
                // (empty or "0"), a match by company name is tried instead.
                if (!string.IsNullOrEmpty(idAdress) && idAdress != "0")
                {
                    if (myTable.Read(idAdress))
                    {
                        // The setting ImportXmlEditAdress decides whether an existing address is
                        // overwritten from the file; when it is off the method returns and
                        // idAdress keeps its value.
                        if (clsAppSettings.IniValues.ImportXmlEditAdress)
                        {
                            myTable.Edit();
                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        // An unknown ID is created under that same ID.
                        myTable.Add();
                        myTable.ID = idAdress;
                    }
                }
                else
                {
                    // Without an ID the fields are collected by GetAdress, which also falls back
                    // to header fields when the file has no separate address section.
                    clsFields = GetAdress(clsXML, sType, clsAppSettings);

                    // Only CompanyName1 is used to find an existing address; if it is empty,
                    // myTable is never set to Add or Edit and the record step below depends on
                    // IsNothing.
                    string sCompanyName = clsFields.GetValue("CompanyName1", "").ToString();

                    if (!string.IsNullOrEmpty(sCompanyName))
                    {
                        // The first row of the company-name query is taken, even when several
                        // addresses match.
                        DataTable dat = myTable.Query(sCompanyName);
                        if (dat != null)
                        {
                            if (dat.Rows.Count > 0)
                            {
                                //Datensatz existiert mehrfach
                                if (myTable.Read(dat.Rows[0]["ID"].ToString()))
                                {
                                    myTable.Edit();
                                }
                                else
                                {
                                    // A new address gets an ID from FreeIdStart, seeded with the
                                    // highest numeric ID in the table.
                                    myTable.Add();
                                    myTable.ID = myTable.FreeIdStart(myTable.MaxNumericId());
                                }
                            }
                            else
                            {
                                myTable.Add();
                                myTable.ID = myTable.FreeIdStart(myTable.MaxNumericId());
                            }
                        }
                    }
                }

                // The block runs only when the table holds a record from one of the branches
                // above; idAdress is rewritten at its end.
                if (!myTable.IsNothing)
                {
                    // Starts from the record's current fields, so values missing from the file are
                    // kept.
                    ParamString clsPara = myTable.ParamString;

                    XmlNodeList xmlList = clsXML.NodeList(sType);

                    string sString = "";
                    string sField = "";

                    if (xmlList != null)
                    {
                        // With no separate address element but fields from GetAdress (the header
                        // fallback), those fields are assigned directly instead of being merged.
                        if (xmlList.Count == 0 && clsFields != null)
                        {
                            myTable.ParamString = clsFields;
                        }
                        else
                        {
                            for (int iHead = 0; iHead < xmlList.Count; iHead++)
                            {
                                if (xmlList[iHead].Name == sType)
                                {
                                    for (int iEntry = 0; iEntry < xmlList[iHead].ChildNodes.Count; iEntry++)
                                    {
                                        ParamString param = clsXML.GetAttributes(xmlList[iHead].ChildNodes[iEntry]);
                                        sString = param.GetValue("Value").ToString();
                                        sField = param.GetValue("Datafield").ToString();
                                        // ID is skipped so the record keeps the ID chosen above,
                                        // for example a newly assigned free ID, and empty values
                                        // never clear existing fields.
                                        if (sString != "" && sField != "" && sField != "ID")
                                        {
                                            clsPara.SetValue(sField, sString);
                                        }
                                    }
                                }
                            }
                            myTable.ParamString = clsPara;
                        }
                    }

                    // When either Zip or City is empty, a postcode is searched for in whichever of
                    // the two holds text, starting with Zip.
                    if (string.IsNullOrEmpty(DataHandler.CString(myTable.Zip)) || string.IsNullOrEmpty(DataHandler.CString(myTable.City)))
                    {
                        sString = DataHandler.CString(myTable.Zip);
                        sField = "";

                        string[] sSplit;

                        if (string.IsNullOrEmpty(sString))
                        {
                            sString = DataHandler.CString(myTable.City);
                        }

                        if (!string.IsNullOrEmpty(sString))
                        {
                            // Splits on single spaces and takes the first token that
                            // DataHandler.IsNumeric accepts as the postcode. For City "4711 Town"
                            // with Zip empty this gives Zip "4711" and City "Town".
                            sSplit = sString.Split(' ');

                            for (int iField = 0; iField < sSplit.Length; iField++)
                            {
                                if (DataHandler.IsNumeric(sSplit[iField]))
                                {
                                    sField = sSplit[iField];
                                    break;
                                }
                            }

                            if (sField != "")
                            {
                                myTable.Zip = sField;
                                // City becomes the remaining text with the postcode removed and
                                // trimmed; a text with no numeric token is left unchanged.
                                myTable.City = sString.Replace(sField, "").Trim();
                            }
                        }
                    }

                    myTable.Update();

                    // Writes the stored ID back through the ref parameter, so the caller links the
                    // document to this record.
                    idAdress = myTable.ID.ToString();
                }
            }
            catch (Exception exc)
            {
                // The error is shown with the address type in front and not rethrown, so the
                // document import continues and idAdress keeps its previous value.
                Exception excEx = new Exception("Fehler beim Adressimport: " + sType + System.Environment.NewLine + exc.Message, exc);
                clsAppSettings.ExHandler.ShowException(excEx);
            }
        }

        /// <summary>
        /// Liest nach Adressen Feldern im XML-Dokument
        /// </summary>
        /// <param name="sAdressType">Adresse oder Lieferadresse</param>
        private static ParamString GetAdress(SDXML clsXML, string sAdressType, AppSettings clsAppSettings)
        {
            // Returns the address fields found for sAdressType as a ParamString, empty when
            // nothing is found; errors are shown and the partial result is returned.
            ParamString clsReturn = new ParamString("");
            try
            {
                ParamString clsPara;
                // First source: a separate section named after the address type, written by
                // CreateDocMerchandise when the document's address could be read.
                XmlNodeList xmlList = clsXML.NodeList(sAdressType);
                if (xmlList != null)
                {
                    for (int iHead = 0; iHead < xmlList.Count; iHead++)
                    {
                        if (xmlList[iHead].Name == sAdressType)
                        {
                            for (int iEntry = 0; iEntry < xmlList[iHead].ChildNodes.Count; iEntry++)
                            {
                                clsPara = clsXML.GetAttributes(xmlList[iHead].ChildNodes[iEntry]);
                                ArrayList clsFields = clsPara.Fieldnames;

                                for (int i = 0; i < clsFields.Count; i++)
                                {
                                    // The value of the second attribute becomes the field name and
                                    // the value of the first the field value; the export writes
                                    // Value before Datafield on each element.
                                    clsReturn.SetValue(clsPara.GetValue(clsFields[1].ToString()).ToString(), clsPara.GetValue(clsFields[0].ToString()));
                                }
                            }
                        }
                    }
                }

                //Prüfung auf ParamString
                if (string.IsNullOrEmpty(clsReturn.String))
                {
                    // Second source: when no address section gave anything, the address fields are
                    // taken from the first Kopfdaten node.
                    xmlList = clsXML.NodeList("Kopfdaten");
                    for (int i = 0; i < xmlList[0].ChildNodes.Count; i++)
                    {
                        ParamString clsPara2 = clsXML.GetAttributes(xmlList[0].ChildNodes[i]);
                        string sField = clsPara2.GetValue("Datafield").ToString();
                        ArrayList clsFields = clsPara2.Fieldnames;
                        // Delivery fields are only taken for "Lieferadresse" and plain address
                        // fields only for "Adresse"; every other header field is ignored.
                        switch (sField)
                        {
                            case "IdDeliveryAdress":
                            case "DeliveryAdress1":
                            case "DeliveryAdress2":
                            case "DeliveryStreet":
                            case "DeliveryZip":
                            case "DeliveryCity":
                            case "IdDeliveryCountry":
                                if (sAdressType != "Lieferadresse")
                                {
                                    continue;
                                }
                                // Renames delivery fields to address fields: "DeliveryAdress1"
                                // becomes "CompanyName1", "IdDeliveryAdress" becomes "IdAdress",
                                // "DeliveryZip" becomes "Zip" and "IdDeliveryCountry" becomes
                                // "IdCountry".
                                clsReturn.SetValue(sField.Replace("Delivery", "").Replace("Adress1", "CompanyName1").Replace("Adress2", "CompanyName2"), clsPara2.GetValue(clsFields[0].ToString()));
                                break;
                            case "IdAdress":
                            case "CompanyName1":
                            case "CompanyName2":
                            case "Street":
                            case "Zip":
                            case "City":
                            case "IdCountry":
                                // Plain address fields keep their names for the main address; for
                                // the delivery address they fall through without being stored.
                                if (sAdressType == "Adresse")
                                {
                                    clsReturn.SetValue(sField, clsPara2.GetValue(clsFields[0].ToString()));
                                    break;
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                clsAppSettings.ExHandler.ShowException(exc);
            }
            return clsReturn;
        }

        private static void ImportArticle(ref string idArticle, SDXML clsXML, XmlNode nodePosition, AppSettings clsAppSettings)
        {
            try
            {
                // Finds or creates the article for one position and copies its fields from the
                // file. The resulting ID is written back through idArticle.
                ZenlaVik.Tables.Articles myTable = new ZenlaVik.Tables.Articles(clsAppSettings.Connection);

                // An ID of "0" falls into neither branch, so the table stays unpositioned and the
                // update below depends on IsNothing.
                if (!string.IsNullOrEmpty(idArticle) && idArticle != "0")
                {
                    if (myTable.Read(idArticle))
                    {
                        // The setting ImportXmlEditArticles decides whether existing articles are
                        // overwritten; when it is off, the article is left as stored.
                        if (clsAppSettings.IniValues.ImportXmlEditArticles)
                        {
                            myTable.Edit();
                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        // An unknown article ID is created under that same ID.
                        myTable.Add();
                        myTable.ID = idArticle;
                    }
                }
                else if (string.IsNullOrEmpty(idArticle))
                {
                    // Without an ID the position's DescriptionLine1 is used to search articles;
                    // once an ID is found, later description nodes are ignored.
                    XmlNodeList nodesLIst = nodePosition.SelectNodes("DescriptionLine1");
                    for (int iNode = 0; iNode < nodesLIst.Count; iNode++)
                    {
                        if (string.IsNullOrEmpty(idArticle))
                        {
                            XmlNode xmlNode = nodesLIst.Item(iNode);
                            DataTable dat = myTable.Query(clsXML.GetAttributes(xmlNode).GetValue("Value").ToString());
                            if (dat.Rows.Count > 0)
                            {
                                idArticle = DataHandler.CString(dat.Rows[0]["ID"]);
                            }

                            // With no match a new article is added under a free ID; with a match
                            // the existing article is loaded for editing.
                            if (string.IsNullOrEmpty(idArticle))
                            {
                                myTable.Add();
                                myTable.ID = myTable.FreeIdStart(myTable.MaxNumericId());
                                }
                            else
                            {
                                if (myTable.Read(idArticle))
                                {
                                    myTable.Edit();
                                }
                            }
                        }
                    }
                }

                // Runs only when one of the branches above has loaded or added a record.
                if (!myTable.IsNothing)
                {
                    ParamString clsFields, clsParaImport;

                    clsFields = new ParamString("");
                    ParamString clsPara = myTable.ParamString;

                    // The Artikel section holds one element per position (Artikel1, Artikel2 and
                    // so on); only the entry whose ID equals idArticle is copied into the record.
                    XmlNodeList xmlList = clsXML.NodeList("Artikel");

                    if(xmlList != null)
                    { 
                        for (int iHead = 0; iHead < xmlList.Count; iHead++)
                        {
                            if (xmlList[iHead].Name == "Artikel")
                            {
                                for (int iEntry = 0; iEntry < xmlList[iHead].ChildNodes.Count; iEntry++)
                                {
                                    // Each article entry's children carry the fields; empty values
                                    // and empty Datafield attributes are skipped.
                                    XmlNodeList children = xmlList[iHead].ChildNodes[iEntry].ChildNodes;
                                    foreach (XmlNode xmlChild in children)
                                    {
                                        clsParaImport = clsXML.GetAttributes(xmlChild);
                                        if(clsParaImport.GetValue("Value").ToString() != "" && clsParaImport.GetValue("Datafield").ToString() !="")
                                        {
                                            clsFields.SetValue(clsParaImport.GetValue("Datafield").ToString(), clsParaImport.GetValue("Value").ToString());
                                        }
                                    }
                                    // The comparison uses the ID gathered so far against
                                    // idArticle, so an article found by description only receives
                                    // fields when the file's ID matches the found ID.
                                    if (clsFields.GetValue("ID").ToString() == idArticle)
                                    {
                                        foreach (string sField in clsFields.Fieldnames)
                                        {
                                            clsPara.SetValue(sField, clsFields.GetValue(sField).ToString());
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // When the file has no Artikel section, the fields come from the position
                    // element itself and the new article receives the configured defaults.
                    if (xmlList.Count == 0)
                    {
                        //Artikellibrary ist nicht in der xml Datei enthalten
                        foreach (XmlNode xmlChild in nodePosition)
                        {
                            clsParaImport = clsXML.GetAttributes(xmlChild);
                            if (clsParaImport.GetValue("Value").ToString() != "" && clsParaImport.GetValue("Datafield").ToString() != "")
                            {
                                clsFields.SetValue(clsParaImport.GetValue("Datafield").ToString(), clsParaImport.GetValue("Value").ToString());
                            }
                        }
                        if (clsFields.GetValue("ID").ToString() == idArticle)
                        {
                            foreach (string sField in clsFields.Fieldnames)
                            {
                                clsPara.SetValue(sField, clsFields.GetValue(sField).ToString());
                            }
                        }

                        //Standardwerte in Tabelle schreiben
                        clsPara.SetValue("ArticleType", clsAppSettings.IniValues.Article_DefaultArticleType);
                        // Country, measures, units, VAT, stock and accounts come from the ini
                        // settings; both prices are set to 0, so the price fields from the
                        // position are not kept.
                        clsPara.SetValue("IdCountryOfOrigin", clsAppSettings.IniValues.Adress_DefaultCountry);
                        clsPara.SetValue("PurchaseMeasure", clsAppSettings.IniValues.ArticleStandardMeasure);
                        clsPara.SetValue("SalesMeasure", clsAppSettings.IniValues.ArticleStandardMeasure);
                        clsPara.SetValue("PurchasePriceUnit", clsAppSettings.IniValues.ArticleStandardPurchaseUnit);
                        clsPara.SetValue("SalesPriceUnit", clsAppSettings.IniValues.ArticleStandardSalesUnit);
                        clsPara.SetValue("IdVAT", clsAppSettings.IniValues.ArticleStandardVAT);
                        clsPara.SetValue("MustHaveStock", clsAppSettings.IniValues.ArticleMustHaveStock);
                        clsPara.SetValue("IdStockRoom", clsAppSettings.IniValues.ArticleDefaultIdStockroom);
                        clsPara.SetValue("IdPurchaseAccount", clsAppSettings.IniValues.Article_DefaultPurchaseAccount);
                        clsPara.SetValue("IdSalesAccount", clsAppSettings.IniValues.Article_DefaultSalesAccount);
                        clsPara.SetValue("SalesPriceMulti1", clsAppSettings.IniValues.Article_DefaultSalesSurcharge);
                        clsPara.SetValue("PurchasePrice", 0);
                        clsPara.SetValue("SalesPriceFixed", 0);
                    }

                    // The record is saved with the merged fields and its ID is written back
                    // through idArticle.
                    myTable.ParamString = clsPara;
                    myTable.Update();
                    idArticle = myTable.ID.ToString();
                }
            }
            catch (Exception exc)
            {
                clsAppSettings.ExHandler.ShowException(exc);
            }
        }
        
        private static void ImportCompany(string idCompany, SDXML clsXML, AppSettings clsAppSettings)
        {
            try
            {
                // Company import only creates missing companies; an existing company with the same
                // ID is left unchanged.
                if (!string.IsNullOrEmpty(idCompany) && idCompany != "0")
                {
                    ZenlaVik.Tables.Companies myTable = new Tables.Companies(clsAppSettings.Connection);

                    if (myTable.Read(idCompany))
                    {
                        //Eintrag existiert bereits
                        return;
                    }
                    else
                    {
                        //neuer Eintrag
                        myTable.Add();
                    }

                    ParamString clsFields, clsPara;
                    // Starts from the new record's fields and overlays the Company section from
                    // the file.
                    clsFields = myTable.ParamString;

                    XmlNodeList xmlList = clsXML.NodeList("Company");

                    if (xmlList != null)
                    {
                        for (int iHead = 0; iHead < xmlList.Count; iHead++)
                        {
                            if (xmlList[iHead].Name == "Company")
                            {
                                for (int iEntry = 0; iEntry < xmlList[iHead].ChildNodes.Count; iEntry++)
                                {
                                    clsPara = clsXML.GetAttributes(xmlList[iHead].ChildNodes[iEntry]);
                                    // IdAdress is excluded, so the company is not linked to an
                                    // address ID taken from the file.
                                    if (clsPara.GetValue("Value").ToString() != "" && clsPara.GetValue("Datafield").ToString() != "" && clsPara.GetValue("Datafield").ToString() != "IdAdress")
                                    {
                                        clsFields.SetValue(clsPara.GetValue("Datafield").ToString(), clsPara.GetValue("Value").ToString());
                                    }
                                }
                            }
                        }
                    }

                    // The company keeps the ID given by the file's fields, since the ID field is
                    // not excluded.
                    myTable.ParamString = clsFields;
                    myTable.Update();
                }
            }
            catch (Exception exc)
            {
                clsAppSettings.ExHandler.ShowException(exc);
            }
        }

        private static void ImportObject(string idObject, string idCompany, SDXML clsXML, AppSettings clsAppSettings)
        {
            try
            {
                // Both the company and the object must be given and non-zero; otherwise the object
                // section is ignored.
                if (!string.IsNullOrEmpty(idCompany) && idCompany != "0" && !string.IsNullOrEmpty(idObject) && idObject != "0")
                {
                    // The object table is opened for the company ID and the type value 70, the
                    // same pair CreateDocMerchandise uses when it exports an object.
                    ZenlaVik.Tables.Objects myTable = new Tables.Objects(clsAppSettings.Connection, DataHandler.CInt(idCompany), 70);

                    if (myTable.Read(idObject))
                    {
                        myTable.Edit();
                    }
                    else
                    {
                        myTable.Add();
                    }

                    ParamString clsFields, clsPara;
                    // clsParaFinal is created once and never cleared, so values from an earlier
                    // detail or history entry stay in it unless a later entry sets the same field.
                    ParamString clsParaFinal = new ParamString("");
                    clsFields = myTable.ParamString;

                    XmlNodeList xmlList = clsXML.NodeList("Objekt");

                    if (xmlList != null)
                    {
                        for (int iObj = 0; iObj < xmlList.Count; iObj++)
                        {
                            if (xmlList[iObj].Name == "Objekt")
                            {
                                for (int iHead = 0; iHead < xmlList[iObj].ChildNodes.Count; iHead++)
                                {
                                    // The ObjektKopf part fills the object's main record; only
                                    // non-empty fields overwrite the stored ones.
                                    if (xmlList[iObj].ChildNodes[iHead].Name == "ObjektKopf")
                                    {
                                        foreach (XmlNode xmlChild in xmlList[iObj].ChildNodes[iHead].ChildNodes)
                                        {
                                            clsPara = clsXML.GetAttributes(xmlChild);
                                            if (clsPara.GetValue("Value").ToString() != "" && clsPara.GetValue("Datafield").ToString() != "")
                                            {
                                                clsFields.SetValue(clsPara.GetValue("Datafield").ToString(), clsPara.GetValue("Value").ToString());
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // The object's fields are assigned before its address is handled, so
                        // IdAdress below is the value from the file.
                        myTable.ParamString = clsFields;
                        ZenlaVik.Tables.Adress table = new ZenlaVik.Tables.Adress(clsAppSettings.Connection);

                        // The object's address is looked up by that ID and edited, or added when
                        // missing, then filled from the ObjektAdresse part.
                        if (table.Read(myTable.IdAdress.ToString()))
                        {
                            table.Edit();
                        }
                        else
                        {
                            table.Add();
                        }

                        clsFields = table.ParamString;

                        for (int iObj = 0; iObj < xmlList.Count; iObj++)
                        {
                            if (xmlList[iObj].Name == "Objekt")
                            {
                                for (int iHead = 0; iHead < xmlList[iObj].ChildNodes.Count; iHead++)
                                {
                                    if (xmlList[iObj].ChildNodes[iHead].Name == "ObjektAdresse")
                                    {
                                        foreach (XmlNode xmlChild in xmlList[iObj].ChildNodes[iHead].ChildNodes)
                                        {
                                            clsPara = clsXML.GetAttributes(xmlChild);
                                            if (clsPara.GetValue("Value").ToString() != "" && clsPara.GetValue("Datafield").ToString() != "")
                                            {
                                                clsFields.SetValue(clsPara.GetValue("Datafield").ToString(), clsPara.GetValue("Value").ToString());
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        table.ParamString = clsFields;
                        // The address is saved with Update, but the object itself is saved below
                        // by executing its generated SQL text.
                        table.Update();

                        string sQuery = "";
                        // The edit mode decides between the insert and the update statement; a
                        // statement of two characters or fewer is not executed.
                        if (myTable.EditMode == TableHandler.enuEditModes.Add)
                        {
                            sQuery = myTable.SqlInsert;
                        }
                        else
                        {
                            sQuery = myTable.SqlUpdate;
                        }
                        if (sQuery.Length > 2)
                        {
                            IDbCommand myCommand = clsAppSettings.Connection.CreateCommand();
                            myCommand.CommandText = sQuery;
                            myCommand.ExecuteNonQuery();
                        }

                        // Obj-Details
                        for (int iObj = 0; iObj < xmlList.Count; iObj++)
                        {
                            if (xmlList[iObj].Name == "Objekt")
                            {
                                for (int iHead = 0; iHead < xmlList[iObj].ChildNodes.Count; iHead++)
                                {
                                    //OBJEKT - Details
                                    if (xmlList[iObj].ChildNodes[iHead].Name == "ObjektDetails")
                                    {
                                        // Each child of ObjektDetails is one detail row (Pos1,
                                        // Pos2 and so on), and its children carry the fields.
                                        foreach (XmlNode node in xmlList[iObj].ChildNodes[iHead].ChildNodes)
                                        {
                                            foreach (XmlNode xmlChild in node)
                                            {
                                                clsPara = clsXML.GetAttributes(xmlChild);
                                                if (clsPara.GetValue("Value").ToString() != "" && clsPara.GetValue("Datafield").ToString() != "")
                                                {
                                                    clsParaFinal.SetValue(clsPara.GetValue("Datafield").ToString(), clsPara.GetValue("Value").ToString());
                                                }
                                            }

                                            // A detail is matched by its Line value and edited, or
                                            // added when missing.
                                            if (clsParaFinal.String != "")
                                            {
                                                if (myTable.Details.Read(clsParaFinal.GetValue("Line").ToString()))
                                                {
                                                    myTable.Details.Edit();
                                                }
                                                else
                                                {
                                                    myTable.Details.Add();
                                                }

                                                // Fields from the file overlay the detail's current
                                                // fields one by one, so fields the file does not
                                                // mention are kept.
                                                clsFields = myTable.Details.ParamString;

                                                foreach (string sField in clsParaFinal.Fieldnames)
                                                {
                                                    clsFields.SetValue(sField, clsParaFinal.GetValue(sField).ToString());
                                                }

                                                myTable.Details.ParamString = clsFields;

                                                if (myTable.Details.EditMode == TableHandler.enuEditModes.Add)
                                                {
                                                    sQuery = myTable.Details.SqlInsert;
                                                }
                                                else
                                                {
                                                    sQuery = myTable.Details.SqlUpdate;
                                                }
                                                if (sQuery.Length > 2)
                                                {
                                                    IDbCommand myCommand = clsAppSettings.Connection.CreateCommand();
                                                    myCommand.CommandText = sQuery;
                                                    myCommand.ExecuteNonQuery();
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        //Objekt History
                        for (int iObj = 0; iObj < xmlList.Count; iObj++)
                        {
                            if (xmlList[iObj].Name == "Objekt")
                            {
                                for (int iHead = 0; iHead < xmlList[iObj].ChildNodes.Count; iHead++)
                                {
                                    if (xmlList[iObj].ChildNodes[iHead].Name == "ObjektHistory")
                                    {
                                        foreach (XmlNode node in xmlList[iObj].ChildNodes[iHead].ChildNodes)
                                        {
                                            foreach (XmlNode xmlChild in node)
                                            {
                                                clsPara = clsXML.GetAttributes(xmlChild);
                                                if (clsPara.GetValue("Value").ToString() != "" && clsPara.GetValue("Datafield").ToString() != "")
                                                {
                                                    clsParaFinal.SetValue(clsPara.GetValue("Datafield").ToString(), clsPara.GetValue("Value").ToString());
                                                }
                                            }

                                            // History rows use the same gathered values; since
                                            // clsParaFinal is shared, they also see the detail
                                            // fields set above.
                                            if (!string.IsNullOrEmpty(clsParaFinal.String))
                                            {
                                                // The detail line is set first, so the history
                                                // lookup and insert belong to that line.
                                                myTable.Details.Line = DataHandler.CInt(clsParaFinal.GetValue("Line"));
                                                // History entries are matched by DateOfReport within
                                                // the current line.
                                                if (myTable.Details.History.Read(clsParaFinal.GetValue("DateOfReport").ToString()))
                                                {
                                                    myTable.Details.History.Edit();
                                                }
                                                else
                                                {
                                                    myTable.Details.History.Add();
                                                }

                                                clsFields = myTable.Details.History.ParamString;

                                                foreach (string sField in clsParaFinal.Fieldnames)
                                                {
                                                    clsFields.SetValue(sField, clsParaFinal.GetValue(sField).ToString());
                                                }

                                                myTable.Details.History.ParamString = clsFields;

                                                if (myTable.Details.History.EditMode == TableHandler.enuEditModes.Add)
                                                {
                                                    sQuery = myTable.Details.History.SqlInsert;
                                                }
                                                else
                                                {
                                                    sQuery = myTable.Details.History.SqlUpdate;
                                                }
                                                if (sQuery.Length > 2)
                                                {
                                                    IDbCommand myCommand = clsAppSettings.Connection.CreateCommand();
                                                    myCommand.CommandText = sQuery;
                                                    myCommand.ExecuteNonQuery();
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                clsAppSettings.ExHandler.ShowException(exc);
            }
        }
        
        /// <summary>
        /// Erstellt Inhalte des XML-Dokuments
        /// </summary>
        void CreateAdress()
        {
            // Exports to the path in the text box, using the memo lines as file comments.
            CreateAdress(txtPath.Text, memComment.Lines);
        }

        /// <summary>
        /// Erstellt Inhalte des XML-Dokuments
        /// </summary>
        public bool CreateAdress(string sDocPath, string[] sComments)
        {
            bool boReturn = false;

            try
            {
                // SDXML is created on the path returned by Routines.GetUniqueFilePath, and the
                // file is later saved at clsXML.XMLPath.
                SDXML clsXML = new SDXML(Routines.GetUniqueFilePath(sDocPath));
                msExportedFilePath = clsXML.XMLPath;

                ParamString clsPara, clsFields;
                int iLine = 0;
                // Each comment line is stored under the keys Line0, Line1 and so on, before
                // NewDocument is called.
                foreach (string sLine in sComments)
                {
                    clsXML.Comments.SetValue("Line" + iLine.ToString(), sLine);
                    iLine++;
                }

                XmlDocument xmlDoc;
                XmlNode xmlRoot, xmlAdress, xmlInfo, xmlElement;
                // NewDocument creates the document and its root; all record elements are appended
                // under DocumentElement.
                xmlDoc = clsXML.NewDocument();

                xmlRoot = xmlDoc.DocumentElement;

                // The cast is direct, so a target of another type throws here and ends in the
                // catch with false.
                if (mclsAdress == null)
                {
                    mclsAdress = (ZenlaVik.Tables.Adress)mclsTarget;
                }

                //Doc
                xmlAdress = xmlDoc.CreateNode(XmlNodeType.Element, "Adress", "");
                clsFields = new ParamString("");
                // The ID attribute on the Adress element is what ImportXMLDocument sees on the
                // root's first child.
                clsFields.SetValue("ID", mclsAdress.ID.ToString());

                clsXML.SetAttributes(xmlAdress, clsFields);
                xmlRoot.AppendChild(xmlAdress);

                //Info
                xmlInfo = xmlDoc.CreateNode(XmlNodeType.Element, "Information", "");
                xmlAdress.AppendChild(xmlInfo);
                // The Information part holds only the export date with Datafield "None"; the
                // address import never reads it.
                xmlElement = xmlDoc.CreateNode(XmlNodeType.Element, "Datum", "");
                clsFields = new ParamString("");
                clsFields.SetValue("Value", System.DateTime.Now.ToShortDateString());
                clsFields.SetValue("Datafield", "None");
                clsXML.SetAttributes(xmlElement, clsFields);
                xmlInfo.AppendChild(xmlElement);

                //Adresse
                xmlInfo = xmlDoc.CreateNode(XmlNodeType.Element, "Adressdaten", "");
                // The Adressdaten element names its source table and holds one child per field,
                // named after the field, carrying Value and Datafield; ImportAdressFile reads
                // exactly these attributes.
                clsFields = new ParamString("");
                clsFields.SetValue("DataTable", mclsAdress.Tablename);
                clsXML.SetAttributes(xmlInfo, clsFields);
                xmlAdress.AppendChild(xmlInfo);

                //Felder
                clsPara = mclsAdress.ParamString;
                // Element names come from the field names, so a field name that XmlDocument does
                // not accept as an element name throws and fails the whole export.
                for (int i = 0; i < clsPara.Fieldnames.Count; i++)
                {
                    xmlElement = xmlDoc.CreateNode(XmlNodeType.Element, clsPara.Fieldnames[i].ToString(), "");
                    clsFields = new ParamString("");
                    clsFields.SetValue("Value", clsPara.GetValue(clsPara.Fieldnames[i].ToString()).ToString());
                    clsFields.SetValue("Datafield", clsPara.Fieldnames[i].ToString());
                    clsXML.SetAttributes(xmlElement, clsFields);
                    xmlInfo.AppendChild(xmlElement);
                }

                //Ansprechpartner
                xmlInfo = xmlDoc.CreateNode(XmlNodeType.Element, "Ansprechpartner", "");
                clsFields = new ParamString("");
                // Contacts go into one Ansprechpartner element with a child per contact row,
                // Ansprechpartner1, Ansprechpartner2 and so on.
                clsFields.SetValue("DataTable", mclsAdress.Contacts.Tablename);
                clsXML.SetAttributes(xmlInfo, clsFields);
                xmlAdress.AppendChild(xmlInfo);
                // Every column of the contact rows is exported, including empty values; the
                // importer skips empty ones.
                DataTable dat = mclsAdress.Contacts.GetDataTable(mclsAdress.ID.ToString());
                {
                    for (int i = 0; i < dat.Rows.Count; i++)
                    {
                        // The index is counted from 1, so the first contact row becomes
                        // Ansprechpartner1.
                        XmlNode xmlCHead = xmlDoc.CreateNode(XmlNodeType.Element, "Ansprechpartner" + (i + 1).ToString(), "");
                        xmlInfo.AppendChild(xmlCHead);
                        for (int j = 0; j < dat.Columns.Count; j++)
                        {
                            XmlNode _xmlTmp = xmlDoc.CreateNode(XmlNodeType.Element, dat.Columns[j].ColumnName, "");
                            clsPara = new ParamString("");
                            clsPara.SetValue("Value", dat.Rows[i][j].ToString());
                            clsPara.SetValue("Datafield", dat.Columns[j].ColumnName);
                            clsXML.SetAttributes(_xmlTmp, clsPara);
                            xmlCHead.AppendChild(_xmlTmp);
                        }
                    }

                    // The file is written only after every part has been built; an exception
                    // before this point leaves no new file.
                    xmlDoc.Save(clsXML.XMLPath);

                    if (mbDisplayMessage)
                    {
                        mclsAppSettings.DisplayMessage("Datei: " + sDocPath + " wurde erstellt!");
                    }

                    // True only after saving; any caught exception returns false after showing it.
                    boReturn = true;
                }
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
            return boReturn;
        }
        
        /// <summary>
        /// Erstellt Inhalte des XML-Dokuments
        /// </summary>
        void CreateDocMerchandise()
        {
            // Exports to the path in the text box, using the memo lines as file comments; mclsDocs
            // must already be set.
            CreateDocMerchandise(txtPath.Text, memComment.Lines);
        }

        /// <summary>
        /// Erstellt Inhalte des XML-Dokuments
        /// </summary>
        public bool CreateDocMerchandise(string sDocPath, string[] sComments)
        {
            // Holds the step being processed so an exception can be reported with the position,
            // address, article or object it happened at.
            string status = "";
            bool boReturn = false;
            try
            {
                string sFileName = mclsDocs.DocText();
                // As in CreateAdress, the file path passes through Routines.GetUniqueFilePath and
                // is recorded in msExportedFilePath.
                SDXML clsXML = new SDXML(Routines.GetUniqueFilePath(sDocPath));
                msExportedFilePath = clsXML.XMLPath;

                ParamString clsPara, clsFields;
                int iLine = 0;
                // Comment lines are stored as Line0, Line1 and so on before NewDocument is called.
                foreach (string sLine in sComments)
                {
                    clsXML.Comments.SetValue("Line" + iLine.ToString(), sLine);
                    iLine++;
                }

                XmlDocument xmlDoc;
                XmlNode xmlRoot, xmlDoc1, xmlInfo, xmlElement, xmlElement2, xmlDHead;
                xmlDoc = clsXML.NewDocument();

                xmlRoot = xmlDoc.DocumentElement;

                //Doc
                xmlDoc1 = xmlDoc.CreateNode(XmlNodeType.Element, mclsDocs.DocText(), "");
                // The record element is named after DocText and carries DocType; the static import
                // compares both against the target document type.
                clsFields = new ParamString("");
                clsFields.SetValue("DocType", mclsDocs.IdDocType.ToString());

                clsXML.SetAttributes(xmlDoc1, clsFields);
                xmlRoot.AppendChild(xmlDoc1);

                //Info
                xmlInfo = xmlDoc.CreateNode(XmlNodeType.Element, "Information", "");
                xmlDoc1.AppendChild(xmlInfo);
                // The Information part (document text, number, date) uses Datafield "None" and is
                // not read by the import.
                xmlElement = xmlDoc.CreateNode(XmlNodeType.Element, "Dokumenttyp", "");
                clsFields = new ParamString("");
                clsFields.SetValue("Value", mclsDocs.DocText());
                clsFields.SetValue("Datafield", "None");
                clsXML.SetAttributes(xmlElement, clsFields);
                xmlInfo.AppendChild(xmlElement);
                xmlElement = xmlDoc.CreateNode(XmlNodeType.Element, "Nummer", "");
                clsFields = new ParamString("");
                clsFields.SetValue("Value", mclsDocs.IdDoc.ToString());
                clsFields.SetValue("Datafield", "None");
                clsXML.SetAttributes(xmlElement, clsFields);
                xmlInfo.AppendChild(xmlElement);
                xmlElement = xmlDoc.CreateNode(XmlNodeType.Element, "Datum", "");
                clsFields = new ParamString("");
                clsFields.SetValue("Value", DataHandler.CDate(mclsDocs.DocDate).ToShortDateString());
                clsFields.SetValue("Datafield", "None");
                clsXML.SetAttributes(xmlElement, clsFields);
                xmlInfo.AppendChild(xmlElement);

                //Kopfdaten
                xmlInfo = xmlDoc.CreateNode(XmlNodeType.Element, "Kopfdaten", "");
                // Kopfdaten holds one child per header field; the import reads it twice, first for
                // the IDs and then for every field.
                clsFields = new ParamString("");
                clsFields.SetValue("DataTable", mclsDocs.Tablename);
                clsXML.SetAttributes(xmlInfo, clsFields);
                xmlDoc1.AppendChild(xmlInfo);

                //Felder
                clsPara = mclsDocs.ParamString;
                for (int i = 0; i < clsPara.Fieldnames.Count; i++)
                {
                    xmlElement = xmlDoc.CreateNode(XmlNodeType.Element, clsPara.Fieldnames[i].ToString(), "");
                    clsFields = new ParamString("");
                    clsFields.SetValue("Value", clsPara.GetValue(clsPara.Fieldnames[i].ToString()).ToString());
                    clsFields.SetValue("Datafield", clsPara.Fieldnames[i].ToString());
                    clsXML.SetAttributes(xmlElement, clsFields);
                    xmlInfo.AppendChild(xmlElement);
                }

                //Positionen
                xmlInfo = xmlDoc.CreateNode(XmlNodeType.Element, "Positionen", "");
                clsFields = new ParamString("");
                clsFields.SetValue("DataTable", mclsDocs.Details.Tablename);
                clsXML.SetAttributes(xmlInfo, clsFields);
                xmlDoc1.AppendChild(xmlInfo);
                // Positions are queried with exceptions thrown, so a failing query ends the export
                // in the catch with status still empty.
                DataTable dat = mclsDocs.Details.Query("", "", ExHandler.enuExHandling.ThrowException);
                {
                    for (int i = 0; i < dat.Rows.Count; i++)
                    {
                        // The status text names the position counted from 1, matching the PosN
                        // element name written next.
                        status = "Fehler bei Position " + (i + 1).ToString();

                        // Each position becomes PosN with one child per column; the import matches
                        // positions by their Line column, not by this name.
                        xmlDHead = xmlDoc.CreateNode(XmlNodeType.Element, "Pos" + (i + 1).ToString(), "");
                        xmlInfo.AppendChild(xmlDHead);
                        for (int j = 0; j < dat.Columns.Count; j++)
                        {
                            XmlNode _xmlTmp = xmlDoc.CreateNode(XmlNodeType.Element, dat.Columns[j].ColumnName, "");
                            clsPara = new ParamString("");
                            clsPara.SetValue("Value", dat.Rows[i][j].ToString());
                            clsPara.SetValue("Datafield", dat.Columns[j].ColumnName);
                            clsXML.SetAttributes(_xmlTmp, clsPara);
                            xmlDHead.AppendChild(_xmlTmp);
                        }
                    }

                    //Adressen
                    if (mclsDocs.IdAdress.ToString() != "")
                    {
                        // The address is exported only when it can be read; otherwise the Adresse
                        // section is missing and the import falls back to the header fields.
                        status = "Fehler bei Adresse " + mclsDocs.IdAdress.ToString();

                        Tables.Adress clsAdress = new Tables.Adress(mclsAppSettings.Connection);
                        if (clsAdress.Read(mclsDocs.IdAdress.ToString()))
                        {
                            // The element name Adresse is the one ImportAdress looks for with the
                            // main address flag.
                            xmlInfo = xmlDoc.CreateNode(XmlNodeType.Element, "Adresse", "");
                            clsFields = new ParamString("");
                            clsFields.SetValue("DataTable", clsAdress.Tablename);
                            clsXML.SetAttributes(xmlInfo, clsFields);
                            xmlDoc1.AppendChild(xmlInfo);
                            clsFields = clsAdress.ParamString;
                            for (int i = 0; i < clsFields.Fieldnames.Count; i++)
                            {
                                xmlElement = xmlDoc.CreateNode(XmlNodeType.Element, clsFields.Fieldnames[i].ToString(), "");
                                clsPara = new ParamString("");
                                clsPara.SetValue("Value", clsFields.GetValue(clsFields.Fieldnames[i].ToString()).ToString());
                                clsPara.SetValue("Datafield", clsFields.Fieldnames[i].ToString());
                                clsXML.SetAttributes(xmlElement, clsPara);
                                xmlInfo.AppendChild(xmlElement);
                            }
                        }
                    }
                    // The delivery address is handled the same way, but under the name
                    // Lieferadresse.
                    if (mclsDocs.IdDeliveryAdress.ToString() != "")
                    {
                        status = "Fehler bei Lieferadresse " + mclsDocs.IdDeliveryAdress.ToString();

                        Tables.Adress clsAdress = new Tables.Adress(mclsAppSettings.Connection);
                        if (clsAdress.Read(mclsDocs.IdDeliveryAdress.ToString()))
                        {
                            // The element name Lieferadresse is the one ImportAdress looks for
                            // with the delivery address flag.
                            xmlInfo = xmlDoc.CreateNode(XmlNodeType.Element, "Lieferadresse", "");
                            clsFields = new ParamString("");
                            clsFields.SetValue("DataTable", clsAdress.Tablename);
                            clsXML.SetAttributes(xmlInfo, clsFields);
                            xmlDoc1.AppendChild(xmlInfo);
                            clsFields = clsAdress.ParamString;
                            for (int i = 0; i < clsFields.Fieldnames.Count; i++)
                            {
                                xmlElement = xmlDoc.CreateNode(XmlNodeType.Element, clsFields.Fieldnames[i].ToString(), "");
                                clsPara = new ParamString("");
                                clsPara.SetValue("Value", clsFields.GetValue(clsFields.Fieldnames[i].ToString()).ToString());
                                clsPara.SetValue("Datafield", clsFields.Fieldnames[i].ToString());
                                clsXML.SetAttributes(xmlElement, clsPara);
                                xmlInfo.AppendChild(xmlElement);
                            }
                        }
                    }

                    //Artikel
                    ZenlaVik.Tables.Articles clsArticles = new ZenlaVik.Tables.Articles(mclsAppSettings.Connection);
                    // Artikel holds one entry per position whose article can be read; the import
                    // copies the entry whose ID matches the position's article.
                    xmlInfo = xmlDoc.CreateNode(XmlNodeType.Element, "Artikel", "");
                    clsFields = new ParamString("");
                    clsFields.SetValue("DataTable", clsArticles.Tablename);
                    clsXML.SetAttributes(xmlInfo, clsFields);
                    xmlDoc1.AppendChild(xmlInfo);
                    // Entries are numbered by position index, so positions whose article cannot be
                    // read leave gaps, such as Artikel1 followed by Artikel3.
                    for (int i = 0; i < dat.Rows.Count; i++)
                    {
                        status = "Fehler bei Artikelexport " + dat.Rows[i]["IdArticle"].ToString() + ". Zeile " + (i + 1).ToString();

                        if (clsArticles.Read(dat.Rows[i]["IdArticle"].ToString()))
                        {
                            xmlDHead = xmlDoc.CreateNode(XmlNodeType.Element, "Artikel" + (i + 1).ToString(), "");
                            xmlInfo.AppendChild(xmlDHead);
                            clsFields = clsArticles.ParamString;
                            for (int j = 0; j < clsFields.Fieldnames.Count; j++)
                            {
                                // The Image field is left out of the export.
                                if (clsFields.Fieldnames[j].ToString() != "Image")
                                {
                                    xmlElement = xmlDoc.CreateNode(XmlNodeType.Element, clsFields.Fieldnames[j].ToString(), "");
                                    clsPara = new ParamString("");
                                    clsPara.SetValue("Value", clsFields.GetValue(clsFields.Fieldnames[j].ToString()).ToString());
                                    clsPara.SetValue("Datafield", clsFields.Fieldnames[j].ToString());
                                    clsXML.SetAttributes(xmlElement, clsPara);
                                    xmlDHead.AppendChild(xmlElement);
                                }
                            }
                        }
                    }
                    //Objekt - Kundendienst
                    if (DataHandler.CInt(mclsDocs.IdDocType) == 20)
                    {
                        // For IdDocType 20 the service order with the same document number is read
                        // to find the object to export.
                        status = "Fehler bei Kundendienstauftrag " + mclsDocs.IdDoc.ToString();

                        if (mclsDocs.ServiceOrder.Read(mclsDocs.IdDoc.ToString()))
                        {
                            // Only a non-empty, non-zero object ID leads to an Objekt section.
                            if(mclsDocs.ServiceOrder.IdObject.ToString() != "" && mclsDocs.ServiceOrder.IdObject.ToString() != "0")
                            {
                                // The object is read for the document's company and the type value
                                // 70, the same pair ImportObject uses.
                                ZenlaVik.Tables.Objects clsObject = new ZenlaVik.Tables.Objects(mclsAppSettings.Connection, DataHandler.CInt(mclsDocs.IdCompany), 70);
                                if (clsObject.Read(mclsDocs.ServiceOrder.IdObject.ToString()))
                                {
                                    status = "Fehler bei Objekt " + mclsDocs.ServiceOrder.IdObject.ToString();

                                    // Objekt holds up to four parts in this order: ObjektKopf,
                                    // ObjektDetails, ObjektHistory and ObjektAdresse.
                                    xmlInfo = xmlDoc.CreateNode(XmlNodeType.Element, "Objekt", "");

                                    xmlDoc1.AppendChild(xmlInfo);

                                    // Obj-Head
                                    xmlDHead = xmlDoc.CreateNode(XmlNodeType.Element, "ObjektKopf", "");
                                    clsFields = new ParamString("");
                                    clsFields.SetValue("DataTable", clsObject.Tablename);
                                    clsXML.SetAttributes(xmlDHead, clsFields);
                                    xmlInfo.AppendChild(xmlDHead);                               
                                    clsFields = clsObject.ParamString;
                                    for (int i = 0; i < clsFields.Fieldnames.Count; i++)
                                    {
                                        XmlNode nodeHeader = xmlDoc.CreateNode(XmlNodeType.Element, clsFields.Fieldnames[i].ToString(), "");
                                        clsPara = new ParamString("");
                                        clsPara.SetValue("Value", clsFields.GetValue(clsFields.Fieldnames[i].ToString()).ToString());
                                        clsPara.SetValue("Datafield", clsFields.Fieldnames[i].ToString());
                                        clsXML.SetAttributes(nodeHeader, clsPara);
                                        xmlDHead.AppendChild(nodeHeader);
                                    }

                                    //Obj-Details
                                    XmlNode nodeDetails = xmlDoc.CreateNode(XmlNodeType.Element, "ObjektDetails", "");
                                    clsFields = new ParamString("");
                                    clsFields.SetValue("DataTable", clsObject.Details.Tablename);
                                    clsXML.SetAttributes(nodeDetails, clsFields);
                                    xmlInfo.AppendChild(nodeDetails);

                                    //Positionen
                                    status = "Fehler bei Teilobjekt ";
                                    // All detail rows of the object are exported as PosN, whatever
                                    // line the service order refers to.
                                    DataTable datDetails = clsObject.Details.Query("", ExHandler.enuExHandling.ThrowException);
                                    for (int i = 0; i < datDetails.Rows.Count; i++)
                                    {
                                        status = "Fehler bei Teilobjekt " + (i + 1).ToString();

                                        XmlNode nodeDHead = xmlDoc.CreateNode(XmlNodeType.Element, "Pos" + (i + 1).ToString(), "");
                                        nodeDetails.AppendChild(nodeDHead);
                                        for (int j = 0; j < datDetails.Columns.Count; j++)
                                        {
                                            XmlNode nodeTmp = xmlDoc.CreateNode(XmlNodeType.Element, datDetails.Columns[j].ColumnName, "");
                                            clsPara = new ParamString("");
                                            clsPara.SetValue("Value", datDetails.Rows[i][j].ToString());
                                            clsPara.SetValue("Datafield", datDetails.Columns[j].ColumnName);
                                            clsXML.SetAttributes(nodeTmp, clsPara);
                                            nodeDHead.AppendChild(nodeTmp);
                                        }
                                    }

                                    // History is exported only for the line named by the service
                                    // order, and only when that line can be read.
                                    if(mclsDocs.ServiceOrder.IdLine.ToString() != "" && mclsDocs.ServiceOrder.IdLine.ToString() != "0")
                                    {
                                        if (clsObject.Details.Read(mclsDocs.ServiceOrder.IdLine.ToString()))
                                        {
                                            status = "Fehler bei Objekthistorie ";

                                            // Obj-History
                                            nodeDetails = xmlDoc.CreateNode(XmlNodeType.Element, "ObjektHistory", "");
                                            clsFields = new ParamString("");
                                            clsFields.SetValue("DataTable", clsObject.Details.History.Tablename);
                                            clsXML.SetAttributes(nodeDetails, clsFields);
                                            xmlInfo.AppendChild(nodeDetails);
                                            DataTable datObjectHistory = new DataTable("datObjectHistory");

                                            // The query concatenates the object's company,
                                            // document type, document number and the detail line
                                            // as integers, so only history rows of that one line
                                            // are selected.
                                            string sQuery = "SELECT * FROM " + clsObject.Details.History.Tablename + " WHERE IdCompany=" + DataHandler.CInt(clsObject.IdCompany).ToString() + " AND IdDocType=" + DataHandler.CInt(clsObject.IdDocType).ToString() + " AND IdDoc=" + DataHandler.CInt(clsObject.IdDoc).ToString() + " AND Line=" + DataHandler.CInt(clsObject.Details.Line).ToString();
                                            IDataAdapter mclsAdapter = ZallaFen.DBConnection.SDDBConnection.GetAdapter(mclsAppSettings.Connection, sQuery);
                                            DataSet ds = new DataSet();
                                            mclsAdapter.Fill(ds);
                                            // The filled data set supplies its first table as the
                                            // history rows; each row becomes PosN with one child
                                            // per column.
                                            datObjectHistory = ds.Tables[0];

                                            for (int i = 0; i < datObjectHistory.Rows.Count; i++)
                                            {
                                                status = "Fehler bei Objekthistorie " + (i + 1).ToString();

                                                XmlNode nodeObjHistory = xmlDoc.CreateNode(XmlNodeType.Element, "Pos" + (i + 1).ToString(), "");
                                                nodeDetails.AppendChild(nodeObjHistory);
                                                for (int j = 0; j < datObjectHistory.Columns.Count; j++)
                                                {
                                                    XmlNode nodeTmp = xmlDoc.CreateNode(XmlNodeType.Element, datObjectHistory.Columns[j].ColumnName, "");
                                                    clsPara = new ParamString("");
                                                    clsPara.SetValue("Value", datObjectHistory.Rows[i][j].ToString());
                                                    clsPara.SetValue("Datafield", datObjectHistory.Columns[j].ColumnName);
                                                    clsXML.SetAttributes(nodeTmp, clsPara);
                                                    nodeObjHistory.AppendChild(nodeTmp);
                                                }
                                            }
                                        }
                                    }
                                    // The object's address is exported as ObjektAdresse when it
                                    // can be read; ImportObject uses it to edit or add that
                                    // address.
                                    if (clsObject.IdAdress.ToString() != "")
                                    {
                                        status = "Fehler bei Adresse für Objekt " + clsObject.IdAdress.ToString();

                                        ZenlaVik.Tables.Adress clsAdress = new ZenlaVik.Tables.Adress(mclsAppSettings.Connection);
                                        if(clsAdress.Read(clsObject.IdAdress.ToString()))
                                        {
                                            nodeDetails = xmlDoc.CreateNode(XmlNodeType.Element, "ObjektAdresse", "");
                                            clsFields = new ParamString("");
                                            clsFields.SetValue("DataTable", clsAdress.Tablename);
                                            clsXML.SetAttributes(nodeDetails, clsFields);
                                            xmlInfo.AppendChild(nodeDetails);
                                            clsFields = clsAdress.ParamString;
                                            for (int i = 0; i < clsFields.Fieldnames.Count; i++)
                                            {
                                                XmlNode nodeAdress = xmlDoc.CreateNode(XmlNodeType.Element, clsFields.Fieldnames[i].ToString(), "");
                                                clsPara = new ParamString("");
                                                clsPara.SetValue("Value", clsFields.GetValue(clsFields.Fieldnames[i].ToString()).ToString());
                                                clsPara.SetValue("Datafield", clsFields.Fieldnames[i].ToString());
                                                clsXML.SetAttributes(nodeAdress, clsPara);
                                                nodeDetails.AppendChild(nodeAdress);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    //Company 
                    Companies clsCompany = new Companies(mclsAppSettings.Connection);
                    // The document's company is exported when found; ImportCompany only uses it to
                    // create a company that does not exist yet.
                    if(clsCompany.Read(mclsDocs.IdCompany.ToString()))
                    {
                        xmlInfo = xmlDoc.CreateNode(XmlNodeType.Element, "Company", "");
                        clsFields = new ParamString("");
                        clsFields.SetValue("DataTable", clsCompany.Tablename);
                        clsXML.SetAttributes(xmlInfo, clsFields);
                        xmlDoc1.AppendChild(xmlInfo);
                        clsFields = clsCompany.ParamString;

                        for (int i = 0; i < clsFields.Fieldnames.Count; i++)
                        {
                            xmlElement = xmlDoc.CreateNode(XmlNodeType.Element, clsFields.Fieldnames[i].ToString(), "");
                            clsPara = new ParamString("");
                            clsPara.SetValue("Value", clsFields.GetValue(clsFields.Fieldnames[i].ToString()).ToString());
                            clsPara.SetValue("Datafield", clsFields.Fieldnames[i].ToString());
                            clsXML.SetAttributes(xmlElement, clsPara);
                            xmlInfo.AppendChild(xmlElement);
                        }
                    }

                    // The document is switched to edit mode only if it is not already being
                    // edited, so pending edits by the caller are saved together with the flag.
                    if (mclsDocs.EditMode == TableHandler.enuEditModes.None)
                    {
                        mclsDocs.Edit();
                    }
                    // The exported flag is stored before the file is saved, so a failure in Save
                    // leaves a document marked as exported without a file.
                    mclsDocs.XMLExported = true;

                    mclsDocs.Update();

                    // The file is saved at clsXML.XMLPath, the same path recorded in
                    // msExportedFilePath.
                    xmlDoc.Save(clsXML.XMLPath);

                    if (mbDisplayMessage)
                    {
                        mclsAppSettings.DisplayMessage("Datei: " + sDocPath + " wurde erstellt!");
                    }

                    boReturn = true;
                }
            }
            catch (Exception exc)
            {
                // When a step was being tracked, the exception is wrapped with that step's text so
                // the message names the failing position or record.
                if (!string.IsNullOrEmpty(status))
                {
                    Exception excEx = new Exception(status + System.Environment.NewLine + exc.Message, exc);
                    mclsAppSettings.ExHandler.ShowException(excEx);
                }
                else
                {
                    mclsAppSettings.ExHandler.ShowException(exc);
                }
            }
            return boReturn;
        }

        /// <summary>
        /// Shows the details of the file in the path box in a separate modal window.
        /// </summary>
        void DisplayInfos()
        {
            try
            {
                SDXML clsXML = new SDXML(txtPath.Text); 
                // The values returned by CheckXMLFile are handed to the information form, together
                // with three flags from the same SDXML instance.
                ParamString clsPara = clsXML.CheckXMLFile();
                frmXMLExchange_Info frmInfo = new frmXMLExchange_Info(mclsAppSettings, clsPara);
                frmInfo.IsCorruptXMLFile = clsXML.IsCorruptXmlDocument;
                frmInfo.IsXMLDoc = clsXML.IsXmlDocument;
                frmInfo.IsZenlaVikXMLDoc = clsXML.IsZenlaVikXmlDocument;
                frmInfo.ShowDialog();
                // The information form is disposed as soon as it closes, since it is created anew
                // on each check.
                frmInfo.Dispose();
            }
            catch (Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        /// <summary>
        /// Only stores the flag in mbEditmode; no control is enabled or disabled here.
        /// </summary>
        void DetailsSwitchEditMode(bool bAllowEdit)
        {
            try
            {
                mbEditmode = bAllowEdit;                
            }
            catch(Exception exc)
            {
                mclsAppSettings.ExHandler.ShowException(exc);
            }
        }

        #endregion Routines
    }
}
