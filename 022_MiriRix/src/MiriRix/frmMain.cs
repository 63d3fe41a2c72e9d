/*
 * Drives a single-window tool for registering and unregistering DLLs. Picking a file with the
 * browse button stores its path and records whether a .tlb with the same base name exists beside
 * it. It also tries to load the file as a .NET assembly and list its types in the details box. The
 * COM checkbox and these two flags then decide which WelroNo routine the register and unregister
 * buttons call. The routine is regsvr32 for unmanaged files, regasm when a tlb exists, and
 * RegistrationServices otherwise; every failure is shown in a message box.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using ZallaFen;
using ZallaFen.Reflection;

namespace MiriRix
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Set by ShowAssemblyDetails. Together with chkForCOM, it sends both buttons to the
        /// managed registration routines.
        /// </summary>
        bool bIsNetdll = false;
        /// <summary>
        /// Set by btnPath_Click. Both flags describe the last file picked in the dialog and are not
        /// updated when txtPath is edited by hand.
        /// </summary>
        bool bHasTlbFile = false;

        public frmMain()
        {
            InitializeComponent();
        }

        private void frmMain_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// A cancelled dialog leaves FileName empty, so the check below keeps the path, flags and
        /// details unchanged.
        /// </summary>
        private void btnPath_Click(object sender, EventArgs e)
        {
            string spfad = "";

            OpenFileDialog Fd = new OpenFileDialog();
            Fd.AddExtension = true;
            Fd.Filter = "Dll Files (*.dll)|*.dll|OCX Files (*.ocx)|*.ocx";
            Fd.Multiselect = false;
            Fd.ShowDialog();
            spfad = Fd.FileName;
            Fd.Dispose();

            if (spfad != "")
            {
                this.txtPath.Text = spfad;
                
                // Prüfung ob eine tlb-Datei zur dll existiert, wenn ja wird diese verwendet
                if (System.IO.File.Exists(spfad.Substring(0,spfad.Length - 3) + "tlb")){
                    // For example, "C:\x\a.dll" is checked as "C:\x\a.tlb"; an .ocx file is
                    // checked the same way.
                    this.bHasTlbFile = true;
                }
                else{
                    this.bHasTlbFile = false;
                }

                // Details zur Assembly im Textfeld anzeigen
                ShowAssemblyDetails(spfad);
            }



        }

        /// <summary>
        /// Resets bIsNetdll first, so a file that does not load as an assembly, such as a native
        /// dll, leaves the flag false and the details box empty. For a loaded assembly, the text
        /// lists the name, path and codebase, each followed by a blank line. A header and one line
        /// per type follow, e.g. "Foo - GUID {...}"; the braces are added here because
        /// Guid.ToString writes none.
        /// </summary>
        private void ShowAssemblyDetails(string sPath)
        {
            
            string sassdetails = "";
            bIsNetdll = false;
            try
            {
                // Lade Assembly
                AssemblyHelper helper = new AssemblyHelper(sPath);

                // Erstelle Details-Text wenn Assembly erfolgreich geladen wurde
                if (helper.IsAssemblyLoaded)
                {
                    // Set as soon as the assembly is loaded, so a failure while building details
                    // still keeps it marked as managed.
                    bIsNetdll = true;

                    ReflectionHelper RefHelper = new ReflectionHelper(helper.Assembly);

                     sassdetails = AddNewLine("Name: " + helper.Assembly.FullName, 2);
                     sassdetails += AddNewLine("Pfad: " + helper.Assembly.Location, 2);
                     sassdetails += AddNewLine("Codebase: " + helper.Assembly.CodeBase, 2);
                    
                    for (int i = 0; i < helper.AssemblyTypes.Length; i++)
                    {
                        if (i == 0)
                            sassdetails += AddNewLine("Vorhandene Typen:", 1);
                        
                        sassdetails += AddNewLine(helper.AssemblyTypes[i].Name + " - GUID {" + helper.AssemblyTypes[i].GUID.ToString() + "}",1);
                    }
                }

            }
            catch (Exception ex)
            {
                // Errors are shown only for files already known to be assemblies. Any other
                // failure leaves the text empty, which clears the previous details.
                if (bIsNetdll)
                    sassdetails += AddNewLine("Fehler: " + ex.Message, 1);
            }

            this.txtDetails.Text = sassdetails;

        }

        /// <summary>
        /// Appends iAnzahl copies of Environment.NewLine. For example, ("Name: x", 2) ends the line
        /// and adds a blank one, while 0 or a negative count returns the text unchanged.
        /// </summary>
        private string AddNewLine(string sText, int iAnzahl)
        {
            string sreturn = sText;
            for (int i = 0; i < iAnzahl; i++)
            {
                sreturn += Environment.NewLine;
            }
            return sreturn;
        }
        
        /// <summary>
        /// Picks the routine: with chkForCOM or a managed dll, RegisterDllTlb is used when a .tlb
        /// was found and RegisterDllForCOM when not; anything else goes to RegisterDll. Each
        /// routine is called with throwExeption true, so failures land in the catch. WaitForExit
        /// inside the routines keeps the form unresponsive until the child process ends.
        /// </summary>
        private void btnRegister_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.chkForCOM.Checked || bIsNetdll)
                {
                    if (!bHasTlbFile)
                    {
                        if (!WelroNo.RegisterDllForCOM(this.txtPath.Text, true))
                        {
                            MessageBox.Show("Registrierung fehlgeschlagen!", "Fehler bei der Registrierung", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                    else
                        WelroNo.RegisterDllTlb(this.txtPath.Text, true);
                }
                else
                {
                    WelroNo.RegisterDll(this.txtPath.Text, true);
                }

                // RegisterDllForCOM returns false without throwing when registration fails, which
                // is reported above.
                MessageBox.Show("Registrierung erfolgreich!", "Registrierung", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                // The error text holds the message, then the inner exception's message if there is
                // one, then the stack trace after a "Stack:" line.
                string fehlertxt = ex.Message + Environment.NewLine;
                if (ex.InnerException != null)
                {
                    fehlertxt += "Inner Exception: " + ex.InnerException.Message;
                }
                fehlertxt += Environment.NewLine;
                fehlertxt += "Stack: " + Environment.NewLine + ex.StackTrace;


                MessageBox.Show(fehlertxt, "Fehler bei der Registrierung", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Uses the same routing as registering. Only an exception counts as failure here; the
        /// success box follows any normal return, whatever UnRegisterDllForCOM returns.
        /// </summary>
        private void btnderegister_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.chkForCOM.Checked || bIsNetdll)
                {
                    if (!bHasTlbFile)
                        WelroNo.UnRegisterDllForCOM(this.txtPath.Text, true);
                    else
                        WelroNo.UnRegisterDllTlb(this.txtPath.Text, true);
                }
                else
                {
                    WelroNo.UnRegisterDll(this.txtPath.Text, true);
                }

                MessageBox.Show("Deregistrierung erfolgreich!", "Registrierung", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                string fehlertxt = ex.Message + Environment.NewLine;
                if (ex.InnerException != null)
                {
                    fehlertxt += "Inner Exception: " + ex.InnerException.Message;
                }
                fehlertxt += Environment.NewLine;
                fehlertxt += "Stack: " + Environment.NewLine + ex.StackTrace;


                MessageBox.Show(fehlertxt, "Fehler bei der Registrierung", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

    }
}
