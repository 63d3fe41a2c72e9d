/*
 * Walks the user through registering a new cash box: basic data and an AES key derived from a
 * password, then smart card details read through the NORNENIX object, then a single insert into
 * the CashBox table. On load the company combo, the IP address and the next free ID are filled in.
 * NextClick validates page 1 and then loads the card reader list, then validates page 2, which
 * includes a live PIN check on the card. Picking a reader fills the card serial, machine code and
 * certificate. The certificate strings are kept in fields for RecordUpdate, and FinishClick stores
 * RecordUpdate's result in m_bFinish so that FormClosing can skip its confirmation after a
 * successful insert.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.Utils;
using System.Drawing;
using System.Security.Cryptography;
using System.Text;
using SDHelpers.XtraUtils;
using System.Security.Cryptography.X509Certificates;
using ZallaFen;

namespace ZenlaVik
{
    /// <summary>
    /// Assistent zum Anlegen einer Registrierkasse.
    /// </summary>
    public class frmCashBox_Wizard : DevExpress.XtraEditors.XtraForm
    {
        #region Class variables

        /// <summary>
        /// One instance serves every card call on this form: listing readers, verifying the PIN,
        /// reading the card serial, machine code and certificate.
        /// </summary>
        private NORNENIX.NORNENIXCom mclsNORNENIX = new NORNENIX.NORNENIXCom();

        /// <summary>
        /// Application settings of MDI-Form
        /// </summary>
        private AppSettings mclsAppSettings;

        /// <summary>
        /// Table CashBox
        /// </summary>
        private ZenlaVik.Tables.CashBox mclsCashBox;

        /// <summary>
        /// Goes TRUE if click on the finish button
        /// </summary>
        private bool m_bFinish;

        /// <summary>
        /// Stays empty unless RecordUpdate completes; after a successful insert it holds the new
        /// record's IDCashBox for whoever opened the wizard to read.
        /// </summary>
        public string sNewId = "";

        /// <summary>
        /// Base64 certificate written by GetCertificate through a ref argument; RecordUpdate stores
        /// it only when both this and sCertificateChain are non-empty.
        /// </summary>
        private string sCertificate = "";

        /// <summary>
        /// Certificate chain text returned alongside sCertificate by the same GetCardCertificate
        /// call.
        /// </summary>
        private string sCertificateChain = "";

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public frmCashBox_Wizard(AppSettings clsX)
        {
            //
            // Save a reference to the application settings object
            //
            mclsAppSettings = clsX;

            //
            //Save the size of this form
            //
            mclsAppSettings.SetFormValues(this);

            //
            //For the Windows Form Designer !!
            //
            InitializeComponent();

            //
            // Due to inheritance designer does break application settings !!
            // There are forms in the parent project wich inherit from this form !!
            // Sorry for the nasty code !
            //
            this.mclsAppSettings.SetupForm(this);

            // Bound to the application's connection; used for the duplicate checks, for NextFreeId
            // on load and for the final insert.
            this.mclsCashBox = new ZenlaVik.Tables.CashBox(this.mclsAppSettings.Connection);
        }

        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            // Draws the form border with the application-wide default font so this wizard looks
            // like the other forms.
            return new ZallaFen.XtraFormPainter(this, this.LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
        }

        /// <summary>
        /// Dispose off the ressources of the form.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Runs before the disposing check, so the form's settings are written on every Dispose
            // call, whether or not disposing is true.
            this.mclsAppSettings.SetIniFormValues(this);

            if (disposing)
            {
            	if (this.components != null)
            	{
            		this.components.Dispose();
            	}
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Rebuilds the reader combo from InstalledCardReaders; when the lookup fails it returns
        /// null and the list is left empty. Called from NextClick each time page 1 passes, so
        /// readers plugged in later appear after going back and forward again.
        /// </summary>
        private void FillReaders()
        {
            try
            {
                pcmbReaders.BeginUpdate2();

                // Clearing first keeps repeated Next clicks from adding the same reader names
                // twice.
                pcmbReaders.Properties.Items.Clear();

                string[] sReaders = this.InstalledCardReaders();

                if (sReaders != null)
                {
                    for (int ii = 0; ii < sReaders.Length; ii++)
                    {
                        pcmbReaders.Properties.Items.Add(sReaders[ii]);
                    }
                }

                pcmbReaders.EndUpdate2();
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Gets the names of the installed card readers.
        /// </summary>
        /// <returns></returns>
        private string[] InstalledCardReaders()
        {
            // Null is the failure value that FillReaders checks for.
            string[] sRetVal = null;

            try
            {
                sRetVal = this.mclsNORNENIX.GetCardReaders();
            }
            catch (Exception ex)
            {
                // Errors go to the handler in NoThrow mode, so a failing reader query gives a null
                // result instead of stopping the wizard.
                this.mclsAppSettings.ExHandler.HandleException(ex, ZallaFen.ExHandler.enuExHandling.NoThrow);
            }

            return sRetVal;
        }

        /// <summary>
        /// Überprüft ob der Pin in der Karte hinterlegt ist.
        /// </summary>
        /// <param name="sPIN"></param>
        /// <param name="sMessage"></param>
        /// <returns></returns>
        private bool CheckPin(string sPIN, ref string sMessage)
        {
            // Returns true only when a reader is selected and VerifyPin accepts the PIN. On
            // failure sMessage gets a reason; if an exception is shown instead, sMessage stays as
            // the caller passed it.
            bool bRetVal = true;

            try
            {
                string sReader = ZallaFen.DataHandler.CString(pcmbReaders.EditValue);
                if (sReader.Length == 0)
                {
                    bRetVal = false;
                    sMessage = "Der Reader wurde nicht ausgewählt.";
                }
                else
                {
                    if (this.mclsNORNENIX.VerifyPin(sReader, sPIN))
                    {
                        bRetVal = true;
                    }
                    else
                    {
                        bRetVal = false;
                        sMessage = "Der angegebene Pin ist ungültig.";
                    }
                }
            }
            catch (Exception ex)
            {
                bRetVal = false;
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }

            return bRetVal;
        }

        /// <summary>
        /// Checks every field without stopping at the first error, so all problems get an error
        /// icon at once, and clears the icon of each field that passes. The 16-character password
        /// minimum is the same one GenerateAESKey enforces.
        /// </summary>
        private bool ValidateWizardPage1()
        {
            bool bRetVal = true;

            try
            {
                if (string.IsNullOrEmpty(ptxtIDCashBox.Text))
                {
                    this.errorProviderText.SetError(this.ptxtIDCashBox, "Die ID muss angegeben werden und nummerisch sein !");
                    bRetVal = false;
                }
                else
                {
                    this.errorProviderText.SetError(this.ptxtIDCashBox, "");
                }

                if (string.IsNullOrEmpty(ptxtDescription.Text))
                {
                    this.errorProviderText.SetError(this.ptxtDescription, "Der Name muss angegeben werden !");
                    bRetVal = false;
                }
                else
                {
                    this.errorProviderText.SetError(this.ptxtDescription, "");
                }

                if (string.IsNullOrEmpty(ptxtIPAdress.Text))
                {
                    this.errorProviderText.SetError(this.ptxtIPAdress, "Die IP Adresse konnte nicht ermittelt werden !");
                    bRetVal = false;
                }
                else
                {
                    this.errorProviderText.SetError(this.ptxtIPAdress, "");
                }

                if (string.IsNullOrEmpty(ptxtPassword.Text))
                {
                    this.errorProviderText.SetError(this.ptxtPassword, "Das Passwort wird für den AES Schlüssel benötigt !");
                    bRetVal = false;
                }
                else if (this.ptxtPassword.Text.Length < 16)
                {
                    this.errorProviderText.SetError(this.ptxtPassword, "Das Passwort muss mindestens 16 Stellen lang sein !");
                    bRetVal = false;
                }
                else
                {
                    this.errorProviderText.SetError(this.ptxtPassword, "");
                }

                // The company is judged by the combo's SelectedValue converted to a string, so a
                // selection without a value counts as missing.
                if (string.IsNullOrEmpty(ZallaFen.DataHandler.CString(this.cmbCompanies.SelectedValue)))
                {
                    this.errorProviderText.SetError(this.cmbCompanies, "Der Mandant muss angegeben werden !");
                    bRetVal = false;
                }
                else
                {
                    this.errorProviderText.SetError(this.cmbCompanies, "");
                }

                // The AES key box is read-only and only GenerateAESKey fills it, so an empty key
                // here means no valid password has yet been turned into a key.
                if (string.IsNullOrEmpty(ptxtAESKey.Text))
                {
                    this.errorProviderText.SetError(this.ptxtAESKey, "Der AES Schlüssel ist zwingend erforderlich !");
                    bRetVal = false;
                }
                else
                {
                    this.errorProviderText.SetError(this.ptxtAESKey, "");
                }
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }

            return bRetVal;
        }

        /// <summary>
        /// Validates the card page. The reader, card serial and certificate must be present, and
        /// the PIN must be exactly six characters and accepted by the card.
        /// </summary>
        private bool ValidateWizardPage2()
        {
            bool bRetVal = true;

            try
            {
                if (ZallaFen.DataHandler.CString(pcmbReaders.EditValue) == "")
                {
                    this.errorProviderText.SetError(this.pcmbReaders, "Der verwendete Kartenleser muss ausgewählt sein !");
                    bRetVal = false;
                }
                else
                {
                    this.errorProviderText.SetError(this.pcmbReaders, "");
                }

                if (string.IsNullOrEmpty(ptxtCardPin.Text))
                {
                    this.errorProviderText.SetError(this.ptxtCardPin, "Der PIN muss angegeben werden !");
                    bRetVal = false;
                }
                else
                {
                    // Example: "12345" sets the length error and skips the card call below;
                    // "123456" passes this check and goes on to the card.
                    if (this.ptxtCardPin.Text.Length != 6)
                    {
                        this.errorProviderText.SetError(this.ptxtCardPin, "Der PIN muss genau 6 Stellen lang sein !");
                        bRetVal = false;
                    }
                    else
                    {
                        this.errorProviderText.SetError(this.ptxtCardPin, "");
                    }

                    //
                    // Validate if pin is valid
                    //
                    string sPinCheckError = "";
                    // Only a six-character PIN is sent to the card, and a rejected PIN replaces
                    // the empty error just set with CheckPin's message.
                    if (this.ptxtCardPin.Text.Length == 6 && !this.CheckPin(this.ptxtCardPin.Text, ref sPinCheckError))
                    {
                        this.errorProviderText.SetError(this.ptxtCardPin, sPinCheckError);
                        bRetVal = false;
                    }
                    else if (this.ptxtCardPin.Text.Length == 6)
                    {
                        this.errorProviderText.SetError(this.ptxtCardPin, "");
                    }
                }

                // The serial number and certificate boxes are read-only and filled when a reader
                // is chosen, so an empty value means the card read failed or no reader was picked.
                if (string.IsNullOrEmpty(ptxtCardSerialNumber.Text))
                {
                    this.errorProviderText.SetError(this.ptxtCardSerialNumber, "Die Seriennummer der Karte konnte nicht ermittelt werden !");
                    bRetVal = false;
                }
                else
                {
                    this.errorProviderText.SetError(this.ptxtCardSerialNumber, "");
                }

                if (string.IsNullOrEmpty(ptxtCertificate.Text))
                {
                    this.errorProviderText.SetError(this.ptxtCertificate, "Das Zertifikat konnte nicht ermittelt werden !");
                    bRetVal = false;
                }
                else
                {
                    this.errorProviderText.SetError(this.ptxtCertificate, "");
                }

            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }

            return bRetVal;
        }

        /// <summary>
        /// Loads the companies into the combo and preselects the application's current IdCompany.
        /// </summary>
        private void ComboCompaniesFill()
        {
            try
            {
                this.mclsAppSettings.Companies.FillListControl(this.cmbCompanies);

                ZallaFen.ScreenHandler.ComboLocate(this.cmbCompanies, this.mclsAppSettings.IdCompany.ToString());
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Derives the AES key from the password with Rfc2898DeriveBytes. The salt and the
        /// iteration count are fixed, so the same password always gives the same key, and pressing
        /// the button again does not change it.
        /// </summary>
        private void GenerateAESKey()
        {
            try
            {
                // A short password also blanks any key generated earlier, so a key never stays
                // next to a password it was not derived from.
                if (this.ptxtPassword.Text.Length < 16)
                {
                    this.mclsAppSettings.DisplayMessage("Das Passwort ist zu kurz. " + Environment.NewLine + "Es muss aus mindestens 16 alphanumerischen Zeichen bestehen.");

                    this.ptxtAESKey.Text = "";

                    return;
                }
                byte[] salt = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

                Rfc2898DeriveBytes rfc = new Rfc2898DeriveBytes(this.ptxtPassword.Text, salt, 1000);
                // 32 bytes is a 256-bit key; its Base64 text is 44 characters long.
                byte[] bAES = rfc.GetBytes(32);

                this.ptxtAESKey.Text = Convert.ToBase64String(bAES);

                if (string.IsNullOrEmpty(ptxtAESKey.Text))
                {
                    this.errorProviderText.SetError(this.ptxtAESKey, "Der AES Schlüssel ist zwingend erforderlich !");
                }
                else
                {
                    this.errorProviderText.SetError(this.ptxtAESKey, "");
                }
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Clears the serial and machine code boxes before reading, so if the read throws, both
        /// stay empty and page 2 validation flags the missing card serial.
        /// </summary>
        private void GetCardSerial()
        {
            try
            {
                ptxtCardSerialNumber.Text = "";
                ptxtMachineCode.Text = "";
                if (ZallaFen.DataHandler.CString(pcmbReaders.EditValue) != "")
                {
                    string sReader = pcmbReaders.EditValue.ToString();

                    string sSerial = this.mclsNORNENIX.GetCardInReader(sReader);

                    ptxtCardSerialNumber.Text = sSerial;

                    string sMachineCode = string.Empty;
                    // The machine code comes back through the ref argument, not from a
                    // reader-specific call.
                    mclsNORNENIX.GetMachineCode(ref sMachineCode);

                    ptxtMachineCode.Text = sMachineCode;
                }
            }
            catch (Exception ep)
            {
                this.mclsAppSettings.ExHandler.ShowException(ep);
            }
        }

        /// <summary>
        /// Reads the card certificate from the selected reader. It shows the Base64 text and a
        /// readable summary, and fills the certificate serial number box.
        /// </summary>
        private void GetCertificate()
        {
            try
            {
                ptxtCertificate.Text = "";
                ptxtCertificateBase64.Text = "";

                if (ZallaFen.DataHandler.CString(pcmbReaders.EditValue) != "")
                {
                    string sReader = pcmbReaders.EditValue.ToString();

                    // Both a false return and a null certificate are turned into an exception,
                    // which the catch below shows to the user.
                    if (!mclsNORNENIX.GetCardCertificate(sReader, ref sCertificate, ref sCertificateChain))
                    {
                        throw new Exception("Das Zertifikat konnte nicht ausgelesen werden !");
                    }

                    if (sCertificate == null)
                    {
                        throw new Exception("Das Zertifikat konnte nicht ausgelesen werden !");
                    }

                    // This box is bound to the CardCertificateChain data field, so on save it
                    // carries the Base64 certificate unless RecordUpdate overwrites that field
                    // with the combined value.
                    ptxtCertificateBase64.Text = sCertificate;

                    // The Base64 text is decoded to DER bytes for X509Certificate2; text that is
                    // not valid Base64 throws and is shown by the catch.
                    X509Certificate2 oCert = new X509Certificate2(System.Convert.FromBase64String(sCertificate));
                    ptxtCertificate.Text = oCert.ToString();

                    ptxtCertificateSerialNumber.Text = oCert.GetSerialNumberString();
                }
            }
            catch (Exception ep)
            {
                this.mclsAppSettings.ExHandler.ShowException(ep);
            }
        }

        /// <summary>
        /// Builds the new record from the form and inserts it, returning true only if the record
        /// was written. Any exception, including the two duplicate checks, is shown to the user and
        /// gives false, with nothing written.
        /// </summary>
        private bool RecordUpdate()
        {
            bool bRetVal = false;

            try
            {
                ZallaFen.ParamString intCashBox = this.mclsCashBox.DefaultParamString;

                // Form controls are read into the parameters under their DataField names; the
                // IDCashBox, IPAdress and IdCompany values used below come from this step.
                ZallaFen.ScreenHandler.AcceptParamStringFromForm(this, intCashBox);

                //
                // Add special fields !!
                //
                intCashBox.SetValue("CardSerial", "CardSerialNumber=" + ptxtCardSerialNumber.Text + "#" +
                    "CertificateSerialNumber=" + ptxtCertificateSerialNumber.Text);

                if (!string.IsNullOrEmpty(sCertificate) && !string.IsNullOrEmpty(sCertificateChain))
                {
                    // Replaces the CardCertificateChain value taken from the form with
                    // "Zertifikat=<certificate>#Zertifikatskette=<chain>" when both strings are
                    // present.
                    intCashBox.SetValue("CardCertificateChain", "Zertifikat=" + sCertificate + "#" +
                        "Zertifikatskette=" + sCertificateChain);
                }

                // Checked again here because the Leave check on the ID box only warns and does not
                // stop the wizard.
                if (this.mclsCashBox.Exists(intCashBox.GetValue("IDCashBox").ToString(), ZallaFen.ExHandler.enuExHandling.WithExceptions))
                {
                    throw new System.Exception("Es existiert bereits ein Datensatz mit dieser ID !");
                }

                // A second cash box with the same IP address or computer name for the same company
                // is refused.
                if (this.mclsCashBox.Exists2(intCashBox.GetValue("IPAdress").ToString(),
                         intCashBox.GetValue("IdCompany").ToString(), ZallaFen.ExHandler.enuExHandling.WithExceptions))
                {
                    throw new System.Exception("Es existiert bereits ein Datensatz für diese IP Adresse und den gewählten Mandanten !");
                }

                // Add comes before the parameters are assigned, so Update writes them as a new
                // row.
                this.mclsCashBox.Add();

                // "Assign all parameters of the form to the table !"
                // Input: "ParamString with parameters of the form !"
                this.mclsCashBox.ParamString = intCashBox;

                // "Record data in DB table (Insert or update) !"
                this.mclsCashBox.Update();

                // Read from the table after Update, so it reflects the ID that was actually
                // stored.
                sNewId = this.mclsCashBox.IDCashBox.ToString();

                bRetVal = true;

            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }

            return bRetVal;
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraWizard.WizardControl wizardControl1;
        private DevExpress.XtraWizard.WelcomeWizardPage welcomeWizardPage1;
        private DevExpress.XtraWizard.WizardPage wizardPage1;
        private DevExpress.XtraWizard.CompletionWizardPage completionWizardPage1;
        private ZallaFen.Controls.IO.SDTextBox ptxtIPAdress;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl lblId;
        private ZallaFen.Controls.IO.SDTextBox ptxtIDCashBox;
        private ZallaFen.Controls.IO.SDTextBox ptxtDescription;
        private DevExpress.XtraEditors.LabelControl lblCompanyName1;
        private ZallaFen.Controls.IO.SDTextBox ptxtPassword;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.SimpleButton btnGenerateAES;
        private ZallaFen.Controls.IO.SDTextBox ptxtAESKey;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraWizard.WizardPage wizardPage2;
		protected System.Windows.Forms.ErrorProvider errorProviderText;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private ZallaFen.Controls.IO.SDComboBox pcmbReaders;
        private ZallaFen.Controls.IO.SDTextBox ptxtCardPin;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private ZallaFen.Controls.IO.SDTextBox ptxtCardSerialNumber;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private ZallaFen.Controls.IO.SDTextBox ptxtMachineCode;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private ZallaFen.Controls.IO.SDMultiLineTextBox ptxtCertificate;
        private ZallaFen.Controls.IO.SDMultiLineTextBox ptxtCertificateBase64;
        private DevExpress.XtraEditors.SimpleButton btnGetCertificate;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private ZallaFen.Controls.IO.SDComboBox cmbCompanies;
        private DevExpress.XtraEditors.SimpleButton btnCheckPin;
        private ZallaFen.Controls.IO.SDTextBox ptxtCertificateSerialNumber;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.SimpleButton btnIPAdress;
        private DevExpress.XtraEditors.SimpleButton btnComputername;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCashBox_Wizard));
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            this.wizardControl1 = new DevExpress.XtraWizard.WizardControl();
            this.welcomeWizardPage1 = new DevExpress.XtraWizard.WelcomeWizardPage();
            this.wizardPage1 = new DevExpress.XtraWizard.WizardPage();
            this.btnIPAdress = new DevExpress.XtraEditors.SimpleButton();
            this.btnComputername = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.cmbCompanies = new ZallaFen.Controls.IO.SDComboBox();
            this.ptxtPassword = new ZallaFen.Controls.IO.SDTextBox();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.btnGenerateAES = new DevExpress.XtraEditors.SimpleButton();
            this.ptxtAESKey = new ZallaFen.Controls.IO.SDTextBox();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.ptxtIPAdress = new ZallaFen.Controls.IO.SDTextBox();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.lblId = new DevExpress.XtraEditors.LabelControl();
            this.ptxtIDCashBox = new ZallaFen.Controls.IO.SDTextBox();
            this.ptxtDescription = new ZallaFen.Controls.IO.SDTextBox();
            this.lblCompanyName1 = new DevExpress.XtraEditors.LabelControl();
            this.completionWizardPage1 = new DevExpress.XtraWizard.CompletionWizardPage();
            this.wizardPage2 = new DevExpress.XtraWizard.WizardPage();
            this.ptxtCertificateSerialNumber = new ZallaFen.Controls.IO.SDTextBox();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.btnCheckPin = new DevExpress.XtraEditors.SimpleButton();
            this.btnGetCertificate = new DevExpress.XtraEditors.SimpleButton();
            this.ptxtCertificate = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
            this.ptxtCertificateBase64 = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.ptxtMachineCode = new ZallaFen.Controls.IO.SDTextBox();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.ptxtCardSerialNumber = new ZallaFen.Controls.IO.SDTextBox();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.ptxtCardPin = new ZallaFen.Controls.IO.SDTextBox();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.pcmbReaders = new ZallaFen.Controls.IO.SDComboBox();
            this.errorProviderText = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).BeginInit();
            this.wizardControl1.SuspendLayout();
            this.wizardPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCompanies.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtAESKey.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtIPAdress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtIDCashBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDescription.Properties)).BeginInit();
            this.wizardPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtCertificateSerialNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtCertificate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtCertificateBase64.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtMachineCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtCardSerialNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtCardPin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbReaders.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderText)).BeginInit();
            this.SuspendLayout();
            // 
            // wizardControl1
            // 
            this.wizardControl1.Appearance.AeroWizardTitle.Options.UseFont = true;
            this.wizardControl1.Appearance.ExteriorPage.Options.UseFont = true;
            this.wizardControl1.Appearance.Page.Options.UseFont = true;
            this.wizardControl1.Appearance.PageTitle.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.wizardControl1.Appearance.PageTitle.Options.UseFont = true;
            this.wizardControl1.Controls.Add(this.welcomeWizardPage1);
            this.wizardControl1.Controls.Add(this.wizardPage1);
            this.wizardControl1.Controls.Add(this.completionWizardPage1);
            this.wizardControl1.Controls.Add(this.wizardPage2);
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.welcomeWizardPage1,
            this.wizardPage1,
            this.wizardPage2,
            this.completionWizardPage1});
            this.wizardControl1.SelectedPageChanged += new DevExpress.XtraWizard.WizardPageChangedEventHandler(this.wizardControl1_SelectedPageChanged);
            this.wizardControl1.CancelClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_CancelClick);
            this.wizardControl1.FinishClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_FinishClick);
            this.wizardControl1.NextClick += new DevExpress.XtraWizard.WizardCommandButtonClickEventHandler(this.wizardControl1_NextClick);
            // 
            // welcomeWizardPage1
            // 
            this.welcomeWizardPage1.IntroductionText = "Dieser Assistent hilft Ihnen beim Einrichten einer neuen Registrierkasse nach der österreichischen Registrierkassensicherheitsverordnung";
            this.welcomeWizardPage1.Name = "welcomeWizardPage1";
            this.welcomeWizardPage1.ProceedText = "Um fortzufahren auf Weiter klicken";
            this.welcomeWizardPage1.Size = new System.Drawing.Size(311, 242);
            this.welcomeWizardPage1.Text = "Willkommen beim RKSV Assistenten";
            // 
            // wizardPage1
            // 
            this.wizardPage1.Controls.Add(this.btnIPAdress);
            this.wizardPage1.Controls.Add(this.btnComputername);
            this.wizardPage1.Controls.Add(this.labelControl9);
            this.wizardPage1.Controls.Add(this.cmbCompanies);
            this.wizardPage1.Controls.Add(this.ptxtPassword);
            this.wizardPage1.Controls.Add(this.labelControl3);
            this.wizardPage1.Controls.Add(this.btnGenerateAES);
            this.wizardPage1.Controls.Add(this.ptxtAESKey);
            this.wizardPage1.Controls.Add(this.labelControl2);
            this.wizardPage1.Controls.Add(this.ptxtIPAdress);
            this.wizardPage1.Controls.Add(this.labelControl1);
            this.wizardPage1.Controls.Add(this.lblId);
            this.wizardPage1.Controls.Add(this.ptxtIDCashBox);
            this.wizardPage1.Controls.Add(this.ptxtDescription);
            this.wizardPage1.Controls.Add(this.lblCompanyName1);
            this.wizardPage1.DescriptionText = "Festelgen der grundlegenden Kassendaten";
            this.wizardPage1.Name = "wizardPage1";
            this.wizardPage1.Size = new System.Drawing.Size(496, 253);
            this.wizardPage1.Text = "Stammdaten anlegen";
            // 
            // btnIPAdress
            // 
            this.btnIPAdress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnIPAdress.Appearance.Options.UseFont = true;
            this.btnIPAdress.Location = new System.Drawing.Point(463, 98);
            this.btnIPAdress.Name = "btnIPAdress";
            this.btnIPAdress.Size = new System.Drawing.Size(20, 20);
            this.btnIPAdress.TabIndex = 54;
            this.btnIPAdress.TabStop = false;
            this.btnIPAdress.Text = "IP";
            this.btnIPAdress.Click += new System.EventHandler(this.btnIPAdress_Click);
            // 
            // btnComputername
            // 
            this.btnComputername.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnComputername.Appearance.Options.UseFont = true;
            this.btnComputername.Location = new System.Drawing.Point(437, 98);
            this.btnComputername.Name = "btnComputername";
            this.btnComputername.Size = new System.Drawing.Size(20, 20);
            this.btnComputername.TabIndex = 53;
            this.btnComputername.TabStop = false;
            this.btnComputername.Text = "C";
            this.btnComputername.Click += new System.EventHandler(this.btnComputername_Click);
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.Options.UseFont = true;
            this.labelControl9.Location = new System.Drawing.Point(23, 212);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(106, 14);
            this.labelControl9.TabIndex = 52;
            this.labelControl9.Text = "gewählter Mandant";
            // 
            // cmbCompanies
            // 
            this.cmbCompanies.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbCompanies.DataField = "IdCompany";
            this.cmbCompanies.DataSource = null;
            this.cmbCompanies.DisplayMember = "";
            this.cmbCompanies.EditValueAsSelected = false;
            this.cmbCompanies.Location = new System.Drawing.Point(172, 209);
            this.cmbCompanies.MaxLength = 0;
            this.cmbCompanies.Name = "cmbCompanies";
            this.cmbCompanies.Properties.Appearance.Options.UseFont = true;
            this.cmbCompanies.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbCompanies.ReadOnly = false;
            this.cmbCompanies.Size = new System.Drawing.Size(236, 21);
            this.cmbCompanies.TabIndex = 40;
            this.cmbCompanies.TypeCode = 0;
            this.cmbCompanies.ValueMember = "";
            this.cmbCompanies.EditValueChanged += new System.EventHandler(this.cmbCompanies_EditValueChanged);
            // 
            // ptxtPassword
            // 
            this.ptxtPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtPassword.DataField = "PasswordKey";
            this.ptxtPassword.Location = new System.Drawing.Point(172, 135);
            this.ptxtPassword.MaxLength = 0;
            this.ptxtPassword.Name = "ptxtPassword";
            this.ptxtPassword.Properties.Appearance.Options.UseFont = true;
            this.ptxtPassword.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtPassword.Size = new System.Drawing.Size(236, 21);
            this.ptxtPassword.TabIndex = 30;
            this.ptxtPassword.TypeCode = 0;
            this.ptxtPassword.Leave += new System.EventHandler(this.ptxtPassword_Leave);
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Options.UseFont = true;
            this.labelControl3.Location = new System.Drawing.Point(23, 138);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(49, 14);
            this.labelControl3.TabIndex = 29;
            this.labelControl3.Text = "Passwort";
            // 
            // btnGenerateAES
            // 
            this.btnGenerateAES.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGenerateAES.Appearance.Options.UseFont = true;
            this.btnGenerateAES.Location = new System.Drawing.Point(437, 172);
            this.btnGenerateAES.Name = "btnGenerateAES";
            this.btnGenerateAES.Size = new System.Drawing.Size(20, 20);
            this.btnGenerateAES.TabIndex = 28;
            this.btnGenerateAES.TabStop = false;
            this.btnGenerateAES.Click += new System.EventHandler(this.btnGenerateAES_Click);
            // 
            // ptxtAESKey
            // 
            this.ptxtAESKey.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtAESKey.DataField = "AESKey";
            this.ptxtAESKey.Location = new System.Drawing.Point(172, 172);
            this.ptxtAESKey.MaxLength = 0;
            this.ptxtAESKey.Name = "ptxtAESKey";
            this.ptxtAESKey.Properties.Appearance.Options.UseFont = true;
            this.ptxtAESKey.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtAESKey.Properties.ReadOnly = true;
            this.ptxtAESKey.Size = new System.Drawing.Size(236, 21);
            this.ptxtAESKey.TabIndex = 35;
            this.ptxtAESKey.TabStop = false;
            this.ptxtAESKey.TypeCode = 0;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Location = new System.Drawing.Point(23, 175);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(46, 14);
            this.labelControl2.TabIndex = 26;
            this.labelControl2.Text = "AES Key";
            // 
            // ptxtIPAdress
            // 
            this.ptxtIPAdress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtIPAdress.DataField = "IPAdress";
            this.ptxtIPAdress.Location = new System.Drawing.Point(172, 98);
            this.ptxtIPAdress.MaxLength = 0;
            this.ptxtIPAdress.Name = "ptxtIPAdress";
            this.ptxtIPAdress.Properties.Appearance.Options.UseFont = true;
            this.ptxtIPAdress.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtIPAdress.Size = new System.Drawing.Size(236, 21);
            this.ptxtIPAdress.TabIndex = 25;
            this.ptxtIPAdress.TypeCode = 0;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new System.Drawing.Point(23, 97);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(113, 28);
            this.labelControl1.TabIndex = 24;
            this.labelControl1.Text = "aktuelle IP Adresse\r\noder Computername";
            // 
            // lblId
            // 
            this.lblId.Appearance.Options.UseFont = true;
            this.lblId.Location = new System.Drawing.Point(23, 27);
            this.lblId.Name = "lblId";
            this.lblId.Size = new System.Drawing.Size(12, 14);
            this.lblId.TabIndex = 23;
            this.lblId.Text = "ID";
            // 
            // ptxtIDCashBox
            // 
            this.ptxtIDCashBox.DataField = "IDCashBox";
            this.ptxtIDCashBox.Location = new System.Drawing.Point(172, 24);
            this.ptxtIDCashBox.MaxLength = 15;
            this.ptxtIDCashBox.Name = "ptxtIDCashBox";
            this.ptxtIDCashBox.Properties.Appearance.Options.UseFont = true;
            this.ptxtIDCashBox.Properties.MaxLength = 15;
            this.ptxtIDCashBox.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtIDCashBox.Size = new System.Drawing.Size(85, 21);
            this.ptxtIDCashBox.TabIndex = 50;
            this.ptxtIDCashBox.TypeCode = 0;
            this.ptxtIDCashBox.Leave += new System.EventHandler(this.ptxtIDCashBox_Leave);
            // 
            // ptxtDescription
            // 
            this.ptxtDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtDescription.DataField = "Description";
            this.ptxtDescription.Location = new System.Drawing.Point(172, 61);
            this.ptxtDescription.MaxLength = 0;
            this.ptxtDescription.Name = "ptxtDescription";
            this.ptxtDescription.Properties.Appearance.Options.UseFont = true;
            this.ptxtDescription.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtDescription.Size = new System.Drawing.Size(236, 21);
            this.ptxtDescription.TabIndex = 20;
            this.ptxtDescription.TypeCode = 0;
            this.ptxtDescription.Leave += new System.EventHandler(this.ptxtDescription_Leave);
            // 
            // lblCompanyName1
            // 
            this.lblCompanyName1.Appearance.Options.UseFont = true;
            this.lblCompanyName1.Location = new System.Drawing.Point(23, 64);
            this.lblCompanyName1.Name = "lblCompanyName1";
            this.lblCompanyName1.Size = new System.Drawing.Size(31, 14);
            this.lblCompanyName1.TabIndex = 21;
            this.lblCompanyName1.Text = "Name";
            // 
            // completionWizardPage1
            // 
            this.completionWizardPage1.FinishText = resources.GetString("completionWizardPage1.FinishText");
            this.completionWizardPage1.Name = "completionWizardPage1";
            this.completionWizardPage1.ProceedText = "Klicken Sie auf Fertigstellen, um den Assistenten zu beenden";
            this.completionWizardPage1.Size = new System.Drawing.Size(311, 265);
            this.completionWizardPage1.Text = "Fertigstellen des Assistenten";
            // 
            // wizardPage2
            // 
            this.wizardPage2.Controls.Add(this.ptxtCertificateSerialNumber);
            this.wizardPage2.Controls.Add(this.labelControl10);
            this.wizardPage2.Controls.Add(this.btnCheckPin);
            this.wizardPage2.Controls.Add(this.btnGetCertificate);
            this.wizardPage2.Controls.Add(this.ptxtCertificate);
            this.wizardPage2.Controls.Add(this.ptxtCertificateBase64);
            this.wizardPage2.Controls.Add(this.labelControl8);
            this.wizardPage2.Controls.Add(this.ptxtMachineCode);
            this.wizardPage2.Controls.Add(this.labelControl7);
            this.wizardPage2.Controls.Add(this.ptxtCardSerialNumber);
            this.wizardPage2.Controls.Add(this.labelControl6);
            this.wizardPage2.Controls.Add(this.ptxtCardPin);
            this.wizardPage2.Controls.Add(this.labelControl5);
            this.wizardPage2.Controls.Add(this.labelControl4);
            this.wizardPage2.Controls.Add(this.pcmbReaders);
            this.wizardPage2.DescriptionText = "Erstellen der Kartenspezifischen Details";
            this.wizardPage2.Name = "wizardPage2";
            this.wizardPage2.Size = new System.Drawing.Size(496, 253);
            this.wizardPage2.Text = "Verbindung mit Kartenleser";
            // 
            // ptxtCertificateSerialNumber
            // 
            this.ptxtCertificateSerialNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtCertificateSerialNumber.DataField = "";
            this.ptxtCertificateSerialNumber.Location = new System.Drawing.Point(172, 229);
            this.ptxtCertificateSerialNumber.MaxLength = 0;
            this.ptxtCertificateSerialNumber.Name = "ptxtCertificateSerialNumber";
            this.ptxtCertificateSerialNumber.Properties.Appearance.Options.UseFont = true;
            this.ptxtCertificateSerialNumber.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtCertificateSerialNumber.Properties.ReadOnly = true;
            this.ptxtCertificateSerialNumber.Size = new System.Drawing.Size(292, 21);
            this.ptxtCertificateSerialNumber.TabIndex = 41;
            this.ptxtCertificateSerialNumber.TabStop = false;
            this.ptxtCertificateSerialNumber.TypeCode = 0;
            // 
            // labelControl10
            // 
            this.labelControl10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelControl10.Appearance.Options.UseFont = true;
            this.labelControl10.Location = new System.Drawing.Point(18, 232);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(131, 14);
            this.labelControl10.TabIndex = 40;
            this.labelControl10.Text = "Zertifikat Seriennummer";
            // 
            // btnCheckPin
            // 
            this.btnCheckPin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheckPin.Appearance.Options.UseFont = true;
            this.btnCheckPin.Location = new System.Drawing.Point(293, 42);
            this.btnCheckPin.Name = "btnCheckPin";
            this.btnCheckPin.Size = new System.Drawing.Size(20, 20);
            toolTipTitleItem1.Text = "Karten PIN überprüfen";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.btnCheckPin.SuperTip = superToolTip1;
            this.btnCheckPin.TabIndex = 39;
            this.btnCheckPin.TabStop = false;
            this.btnCheckPin.Text = "C";
            this.btnCheckPin.Click += new System.EventHandler(this.btnCheckPin_Click);
            // 
            // btnGetCertificate
            // 
            this.btnGetCertificate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGetCertificate.Appearance.Options.UseFont = true;
            this.btnGetCertificate.Location = new System.Drawing.Point(444, 15);
            this.btnGetCertificate.Name = "btnGetCertificate";
            this.btnGetCertificate.Size = new System.Drawing.Size(20, 20);
            this.btnGetCertificate.TabIndex = 38;
            this.btnGetCertificate.TabStop = false;
            this.btnGetCertificate.Click += new System.EventHandler(this.btnGetCertificate_Click);
            // 
            // ptxtCertificate
            // 
            this.ptxtCertificate.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtCertificate.AutoScrollBar = true;
            this.ptxtCertificate.DataField = "CardCertificate";
            this.ptxtCertificate.Location = new System.Drawing.Point(264, 128);
            this.ptxtCertificate.MaxLength = 0;
            this.ptxtCertificate.Name = "ptxtCertificate";
            this.ptxtCertificate.Properties.Appearance.Options.UseFont = true;
            this.ptxtCertificate.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtCertificate.Properties.ReadOnly = true;
            this.ptxtCertificate.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.ptxtCertificate.Size = new System.Drawing.Size(200, 95);
            this.ptxtCertificate.TabIndex = 37;
            this.ptxtCertificate.TabStop = false;
            this.ptxtCertificate.TypeCode = 0;
            // 
            // ptxtCertificateBase64
            // 
            this.ptxtCertificateBase64.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.ptxtCertificateBase64.AutoScrollBar = true;
            this.ptxtCertificateBase64.DataField = "CardCertificateChain";
            this.ptxtCertificateBase64.Location = new System.Drawing.Point(78, 128);
            this.ptxtCertificateBase64.MaxLength = 0;
            this.ptxtCertificateBase64.Name = "ptxtCertificateBase64";
            this.ptxtCertificateBase64.Properties.Appearance.Options.UseFont = true;
            this.ptxtCertificateBase64.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtCertificateBase64.Properties.ReadOnly = true;
            this.ptxtCertificateBase64.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.ptxtCertificateBase64.Size = new System.Drawing.Size(180, 95);
            this.ptxtCertificateBase64.TabIndex = 36;
            this.ptxtCertificateBase64.TabStop = false;
            this.ptxtCertificateBase64.TypeCode = 0;
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.Options.UseFont = true;
            this.labelControl8.Location = new System.Drawing.Point(18, 131);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(48, 14);
            this.labelControl8.TabIndex = 31;
            this.labelControl8.Text = "Zertifikat";
            // 
            // ptxtMachineCode
            // 
            this.ptxtMachineCode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtMachineCode.DataField = "";
            this.ptxtMachineCode.Location = new System.Drawing.Point(172, 97);
            this.ptxtMachineCode.MaxLength = 0;
            this.ptxtMachineCode.Name = "ptxtMachineCode";
            this.ptxtMachineCode.Properties.Appearance.Options.UseFont = true;
            this.ptxtMachineCode.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtMachineCode.Properties.ReadOnly = true;
            this.ptxtMachineCode.Size = new System.Drawing.Size(292, 21);
            this.ptxtMachineCode.TabIndex = 30;
            this.ptxtMachineCode.TabStop = false;
            this.ptxtMachineCode.TypeCode = 0;
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.Options.UseFont = true;
            this.labelControl7.Location = new System.Drawing.Point(18, 100);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(83, 14);
            this.labelControl7.TabIndex = 29;
            this.labelControl7.Text = "Maschinencode";
            // 
            // ptxtCardSerialNumber
            // 
            this.ptxtCardSerialNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtCardSerialNumber.DataField = "";
            this.ptxtCardSerialNumber.Location = new System.Drawing.Point(172, 71);
            this.ptxtCardSerialNumber.MaxLength = 0;
            this.ptxtCardSerialNumber.Name = "ptxtCardSerialNumber";
            this.ptxtCardSerialNumber.Properties.Appearance.Options.UseFont = true;
            this.ptxtCardSerialNumber.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtCardSerialNumber.Properties.ReadOnly = true;
            this.ptxtCardSerialNumber.Size = new System.Drawing.Size(292, 21);
            this.ptxtCardSerialNumber.TabIndex = 28;
            this.ptxtCardSerialNumber.TabStop = false;
            this.ptxtCardSerialNumber.TypeCode = 0;
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Options.UseFont = true;
            this.labelControl6.Location = new System.Drawing.Point(18, 74);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(112, 14);
            this.labelControl6.TabIndex = 27;
            this.labelControl6.Text = "Karte Seriennummer";
            // 
            // ptxtCardPin
            // 
            this.ptxtCardPin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ptxtCardPin.DataField = "CardPin";
            this.ptxtCardPin.Location = new System.Drawing.Point(172, 41);
            this.ptxtCardPin.MaxLength = 6;
            this.ptxtCardPin.Name = "ptxtCardPin";
            this.ptxtCardPin.Properties.Appearance.Options.UseFont = true;
            this.ptxtCardPin.Properties.MaxLength = 6;
            this.ptxtCardPin.Properties.NullValuePromptAlwaysVisible = false;
            this.ptxtCardPin.Size = new System.Drawing.Size(87, 21);
            this.ptxtCardPin.TabIndex = 30;
            this.ptxtCardPin.TypeCode = 0;
            this.ptxtCardPin.Leave += new System.EventHandler(this.ptxtCardPin_Leave);
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Options.UseFont = true;
            this.labelControl5.Location = new System.Drawing.Point(18, 44);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(66, 14);
            this.labelControl5.TabIndex = 25;
            this.labelControl5.Text = "Karten PIN";
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Options.UseFont = true;
            this.labelControl4.Location = new System.Drawing.Point(18, 18);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(69, 14);
            this.labelControl4.TabIndex = 24;
            this.labelControl4.Text = "Kartenleser";
            // 
            // pcmbReaders
            // 
            this.pcmbReaders.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pcmbReaders.DataField = "CardReader";
            this.pcmbReaders.DataSource = null;
            this.pcmbReaders.DisplayMember = "";
            this.pcmbReaders.EditValueAsSelected = false;
            this.pcmbReaders.Location = new System.Drawing.Point(172, 15);
            this.pcmbReaders.MaxLength = 0;
            this.pcmbReaders.Name = "pcmbReaders";
            this.pcmbReaders.Properties.Appearance.Options.UseFont = true;
            this.pcmbReaders.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pcmbReaders.ReadOnly = false;
            this.pcmbReaders.Size = new System.Drawing.Size(240, 21);
            this.pcmbReaders.TabIndex = 20;
            this.pcmbReaders.TypeCode = 0;
            this.pcmbReaders.ValueMember = "";
            this.pcmbReaders.Popup += new System.EventHandler(this.pcmbReaders_Popup);
            this.pcmbReaders.EditValueChanged += new System.EventHandler(this.pcmbReaders_EditValueChanged);
            // 
            // errorProviderText
            // 
            this.errorProviderText.ContainerControl = this;
            this.errorProviderText.DataMember = "";
            // 
            // frmCashBox_Wizard
            // 
            this.ClientSize = new System.Drawing.Size(528, 398);
            this.Controls.Add(this.wizardControl1);
            this.KeyPreview = true;
            this.LookAndFeel.SkinName = "The Asphalt World";
            this.MinimumSize = new System.Drawing.Size(416, 173);
            this.Name = "frmCashBox_Wizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Tag = "LoadDevExSpellChecker=False";
            this.Text = "Registrierkassa anlegen";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmCashBox_Wizard_FormClosing);
            this.Load += new System.EventHandler(this.frmCashBox_Wizard_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmCashBox_Wizard_HelpRequested);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmCashBox_Wizard_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).EndInit();
            this.wizardControl1.ResumeLayout(false);
            this.wizardPage1.ResumeLayout(false);
            this.wizardPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCompanies.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtAESKey.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtIPAdress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtIDCashBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtDescription.Properties)).EndInit();
            this.wizardPage2.ResumeLayout(false);
            this.wizardPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtCertificateSerialNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtCertificate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtCertificateBase64.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtMachineCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtCardSerialNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ptxtCardPin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcmbReaders.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderText)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region Form routines

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmCashBox_Wizard_Load(object sender, System.EventArgs e)
        {
            // Prefills page 1: the company list, the current IP address and an ID from the table's
            // NextFreeId.
            try
            {
                this.ComboCompaniesFill();
                ptxtIPAdress.Text = ZallaFen.RoutinesWin32.IPAddress;

                ptxtIDCashBox.Text = this.mclsCashBox.NextFreeId(1000).ToString();

                this.mclsAppSettings.IndivAfterOpen(this, true);

            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="hlpevent"></param>
        private void frmCashBox_Wizard_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            // Opens the help topic for this wizard and marks the request as handled, so it does
            // not bubble up to the parent.
            ZenlaVik.AppRoutines.DisplayHelp(this, "reg_kassa.htm");
            hlpevent.Handled = true;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmCashBox_Wizard_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Escape asks before closing. Any exception in the key handling is swallowed, so a key
            // press never brings up an error dialog.
            try
            {
                if (e.KeyCode == System.Windows.Forms.Keys.Escape)
                {
                    e.Handled = true;

                    if (this.mclsAppSettings.DisplayDialog("Wollen Sie den Wizard wirklich verlassen ?" + Environment.NewLine + "Alle Änderungen werden verworfen !") == System.Windows.Forms.DialogResult.Yes)
                    {
                        this.Close();
                    }
                }

                // Every key, Escape included, is also passed to the shared window handler.
                ZenlaVik.AppRoutines.WindowHandler(e, this.mclsAppSettings);
            }
            catch
            {

            }
        }

        private void btnGenerateAES_Click(object sender, EventArgs e)
        {
            this.GenerateAESKey();
        }

        /// <summary>
        /// Setting e.Handled to true keeps the wizard on the current page, so a failed validation
        /// blocks Next.
        /// </summary>
        private void wizardControl1_NextClick(object sender, DevExpress.XtraWizard.WizardCommandButtonClickEventArgs e)
        {
            if (e.Page == wizardPage1)
            {
                // Do your validation for wizardPage1
                e.Handled = !ValidateWizardPage1();

                if (!e.Handled)
                {
                    // The reader list is loaded only once page 1 is valid, just before page 2 is
                    // shown.
                    FillReaders();
                }
            }

            if (e.Page == wizardPage2)
            {
                // Do your validation for wizardPage2
                e.Handled = !ValidateWizardPage2();
            }
        }

        /// <summary>
        /// Puts the cursor in the name box whenever page 1 is shown.
        /// </summary>
        private void wizardControl1_SelectedPageChanged(object sender, DevExpress.XtraWizard.WizardPageChangedEventArgs e)
        {
            if (e.Page == wizardPage1)
            {
                // Do your stuff onInitialize wizardPage1
                ptxtDescription.Focus();
            }
        }

        /// <summary>
        /// Warns about an existing ID as soon as the box is left; RecordUpdate checks the same
        /// thing again before inserting.
        /// </summary>
        private void ptxtIDCashBox_Leave(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(ptxtIDCashBox.Text))
            {
                this.errorProviderText.SetError(this.ptxtIDCashBox, "Die ID muss angegeben werden und nummerisch sein !");
            }
            else
            {
                if (this.mclsCashBox.Exists(ptxtIDCashBox.Text, ExHandler.enuExHandling.WithExceptions))
                {
                    this.errorProviderText.SetError(this.ptxtIDCashBox, "Diese ID existiert bereits !");
                }
                else
                {
                    this.errorProviderText.SetError(this.ptxtIDCashBox, "");
                }
            }
        }

        /// <summary>
        /// Applies the same password rules as page 1 validation, and a valid password makes the AES
        /// key at once, so the button is optional.
        /// </summary>
        private void ptxtPassword_Leave(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(ptxtPassword.Text))
            {
                this.errorProviderText.SetError(this.ptxtPassword, "Das Passwort ist zwingend erforderlich !");
            }
            else if (this.ptxtPassword.Text.Length < 16)
            {
                this.errorProviderText.SetError(this.ptxtPassword, "Das Passwort muss mindestens 16 Stellen lang sein !");
            }
            else
            {
                this.errorProviderText.SetError(this.ptxtPassword, "");
                this.GenerateAESKey();
            }
        }

        private void ptxtDescription_Leave(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(ptxtDescription.Text))
            {
                this.errorProviderText.SetError(this.ptxtDescription, "Der Name muss angegeben werden !");
            }
            else
            {
                this.errorProviderText.SetError(this.ptxtDescription, "");
            }
        }

        private void pcmbReaders_Popup(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Same PIN rules as ValidateWizardPage2, including the card check, but it only sets error
        /// icons and blocks nothing.
        /// </summary>
        private void ptxtCardPin_Leave(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(ptxtCardPin.Text))
            {
                this.errorProviderText.SetError(this.ptxtCardPin, "Der PIN muss angegeben werden !");
            }
            else
            {
                if (this.ptxtCardPin.Text.Length != 6)
                {
                    this.errorProviderText.SetError(this.ptxtCardPin, "Der PIN muss genau 6 Stellen lang sein !");
                }
                else
                {
                    this.errorProviderText.SetError(this.ptxtCardPin, "");
                }

                //
                // Validate if pin is valid
                //
                string sPinCheckError = "";
                if (this.ptxtCardPin.Text.Length == 6 && !this.CheckPin(this.ptxtCardPin.Text, ref sPinCheckError))
                {
                    this.errorProviderText.SetError(this.ptxtCardPin, sPinCheckError);
                }
                else if (this.ptxtCardPin.Text.Length == 6)
                {
                    this.errorProviderText.SetError(this.ptxtCardPin, "");
                }

            }
        }

        /// <summary>
        /// Sends the PIN to the card whatever its length and reports the result in a message box as
        /// well as on the error icon.
        /// </summary>
        private void btnCheckPin_Click(object sender, EventArgs e)
        {
            try
            {
                string sPinCheckError = "";
                if (!this.CheckPin(this.ptxtCardPin.Text, ref sPinCheckError))
                {
                    // On failure the message adds a hint to check and update the card.
                    sPinCheckError = sPinCheckError + Environment.NewLine + "Bitte prüfen Sie die Karte und aktualisieren diese gegebenenfalls über den A-Trust Client";
                    this.mclsAppSettings.DisplayMessage(sPinCheckError);
                    this.errorProviderText.SetError(this.ptxtCardPin, sPinCheckError);
                }
                else
                {
                    this.errorProviderText.SetError(this.ptxtCardPin, "");

                    this.mclsAppSettings.DisplayMessage("Der PIN ist gültig.");
                }
            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// An empty selection, or a company that Companies.Read cannot load, leaves an error icon
        /// on the combo.
        /// </summary>
        private void cmbCompanies_EditValueChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(ZallaFen.DataHandler.CString(cmbCompanies.SelectedValue)))
            {
                this.errorProviderText.SetError(this.cmbCompanies, "Der Mandant muss ausgewählt werden !");
                return;
            }
            else
            {
                //
                // Company from table in class !
                //
                if (!this.mclsAppSettings.Companies.Read(ZallaFen.DataHandler.CString(cmbCompanies.SelectedValue), ExHandler.enuExHandling.NoThrow))
                {
                    this.errorProviderText.SetError(this.cmbCompanies, "Der Mandant muss ausgewählt werden !");
                    return;
                }

                this.errorProviderText.SetError(this.cmbCompanies, "");
            }
        }

        /// <summary>
        /// Choosing a reader reads the card serial, machine code and certificate right away. Both
        /// methods catch their own exceptions, so the cursor is always set back to default.
        /// </summary>
        private void pcmbReaders_EditValueChanged(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            if (ZallaFen.DataHandler.CString(pcmbReaders.EditValue) == "")
            {
                this.errorProviderText.SetError(this.pcmbReaders, "Der verwendete Kartenleser muss ausgewählt sein !");
            }
            else
            {
                this.errorProviderText.SetError(this.pcmbReaders, "");
                this.GetCardSerial();
                this.GetCertificate();
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Reads the card serial and certificate again from the current reader, for when the card
        /// was changed after the reader was picked.
        /// </summary>
        private void btnGetCertificate_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // 
                // Get the serial of the Certificate !
                //
                GetCardSerial();
                GetCertificate();

            }
            catch (Exception ex)
            {
                this.mclsAppSettings.ExHandler.ShowException(ex);
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Close is called only for a form that is not modal. Closing then goes through
        /// FormClosing, which asks for confirmation because no finish has succeeded.
        /// </summary>
        private void wizardControl1_CancelClick(object sender, CancelEventArgs e)
        {
            //
            // If it is a modal form, we don't close it and ciao !
            //
            if (!this.Modal)
            {
                // Close the form
                this.Close();
            }

        }

        /// <summary>
        /// The insert result is stored before Close, so FormClosing skips its question after a
        /// successful insert. After a failed insert the user is asked, and answering No keeps the
        /// wizard open for another attempt.
        /// </summary>
        private void wizardControl1_FinishClick(object sender, CancelEventArgs e)
        {
            //
            // We create the new cash box and close the form !
            //
            m_bFinish = RecordUpdate();

            // Close the form
            this.Close();
        }

        /// <summary>
        /// Asks only while m_bFinish is false; answering No cancels the close.
        /// </summary>
        private void frmCashBox_Wizard_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_bFinish) return;

            if (this.mclsAppSettings.DisplayDialog("Wollen Sie den Wizard wirklich verlassen ?" + Environment.NewLine + "Alle Änderungen werden verworfen !") == System.Windows.Forms.DialogResult.No)
            {
                e.Cancel = true;
            }
        }
        #endregion

        /// <summary>
        /// The address box also accepts a computer name, and this fills in the local machine name.
        /// </summary>
        private void btnComputername_Click(object sender, EventArgs e)
        {
            this.ptxtIPAdress.Text = Environment.MachineName;
        }

        /// <summary>
        /// Puts the current IP address back, the same value the form loads with.
        /// </summary>
        private void btnIPAdress_Click(object sender, EventArgs e)
        {
            this.ptxtIPAdress.Text = ZallaFen.RoutinesWin32.IPAddress;
        }
    }
}
