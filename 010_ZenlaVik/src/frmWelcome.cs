/*
 * Load fills the user list with the admin entry and all employee shortcuts, and preselects the
 * last user. CheckLogin then checks the entered pair, fills the user fields of the shared
 * AppSettings and inserts a row into tblLogins. Only after that does the Ok button let the Welcome
 * helper, built on the same AppSettings, check and prepare the database and store the last user.
 * Only then does the form close with OK.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik
{
    /// <summary>
    /// The login: an employee (shortcut or ID) with the password of its employee record, or the
    /// administrator (Admin_Shortcut / ADMIN) with the ini's Admin_Password. A successful login
    /// sets the user in AppSettings, records the login in tblLogins and brings the database up to
    /// the program's version; mbOk tells the caller.
    /// </summary>
    public partial class frmWelcome : DevExpress.XtraEditors.XtraForm
    {
        private AppSettings mclsAppSettings;
        private Welcome mclsWelcome;
        /// <summary>
        /// Set to true only at the end of a fully successful Ok click and to false on Cancel. It
        /// stays false in every other case.
        /// </summary>
        public bool mbOk;

        public frmWelcome(AppSettings clsX)
        {
            mclsAppSettings = clsX;
            mclsWelcome = new Welcome(clsX);
            InitializeComponent();
        }

        private void frmWelcome_Load(object sender, EventArgs e)
        {
            try
            {
                this.Text = mclsAppSettings.AppName + " - Anmeldung";
                cmbUser.Items.Add(AdminShortcut);
                // Only employees that have a shortcut are listed. The admin entry is always the
                // first item.
                DataTable dt = mclsAppSettings.Employees.GetTable("SELECT Shortcut FROM tblEmployees WHERE Shortcut IS NOT NULL ORDER BY Shortcut");
                foreach (DataRow row in dt.Rows)
                    cmbUser.Items.Add(DataHandler.CString(row["Shortcut"]));
                string lastUser = Welcome.GetLastUser();
                // The last user is stored as "ADMIN" for an administrator login, so it is shown
                // under the configured admin shortcut instead.
                cmbUser.Text = lastUser == "ADMIN" ? AdminShortcut : lastUser;
                txtPassword.Select();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.HandleException(ex, ExHandler.enuExHandling.ExShow);
            }
        }

        private string AdminShortcut
        {
            // An empty Admin_Shortcut in the ini falls back to "ADMIN".
            get { return string.IsNullOrEmpty(mclsAppSettings.IniValues.Admin_Shortcut) ? "ADMIN" : mclsAppSettings.IniValues.Admin_Shortcut; }
        }

        /// <summary>
        /// Checks user and password and, when they fit, sets the user in AppSettings and records
        /// the login. Shows the reason and returns false otherwise.
        /// </summary>
        public bool CheckLogin(string sUser, string sPassword)
        {
            // A null user becomes empty and surrounding blanks are removed. The password is not
            // trimmed, so it is compared exactly as typed.
            sUser = (sUser ?? "").Trim();
            sPassword = sPassword ?? "";
            if (sUser.Length == 0)
            {
                mclsAppSettings.DisplayMessage(this, "Bitte einen Benutzer angeben !");
                return false;
            }
            string sIdEmployee;
            // Both the configured shortcut and the literal "ADMIN" lead to the admin branch, in
            // any letter case. An employee whose shortcut equals either of them therefore always
            // takes this branch.
            if (string.Equals(sUser, AdminShortcut, StringComparison.OrdinalIgnoreCase) || string.Equals(sUser, "ADMIN", StringComparison.OrdinalIgnoreCase))
            {
                string sStored = DataHandler.CString(mclsAppSettings.IniFileHandler.GetValue("Admin_Password", ""));
                // With no Admin_Password stored in the ini, the expected password is empty. A
                // blank entry then passes; otherwise the decrypted value must match exactly.
                string sAdminPassword = sStored.Length == 0 ? "" : mclsAppSettings.IniValues.AdminPasswordDecrypted;
                if (sPassword != sAdminPassword)
                {
                    mclsAppSettings.DisplayMessage(this, "Das Kennwort ist falsch !");
                    return false;
                }
                mclsAppSettings.UserIsAdmin = true;
                mclsAppSettings.UserId = "";
                // Admin logins are recorded under the fixed ID "ADMIN", while UserId stays empty.
                sIdEmployee = "ADMIN";
            }
            else
            {
                Tables.Employees clsEmployee = mclsAppSettings.Employees;
                // Read2 is given the trimmed entry as typed. When it returns false, the user is
                // reported as unknown.
                if (!clsEmployee.Read2(sUser, ExHandler.enuExHandling.ExShow))
                {
                    mclsAppSettings.DisplayMessage(this, "Der Benutzer '" + sUser + "' ist nicht bekannt !");
                    return false;
                }
                string sStored = DataHandler.CString(clsEmployee.Password);
                // The same rule as for the admin applies: an employee with no stored password logs
                // in with an empty one.
                if (sPassword != (sStored.Length == 0 ? "" : clsEmployee.PasswordDecrypted))
                {
                    mclsAppSettings.DisplayMessage(this, "Das Kennwort ist falsch !");
                    return false;
                }
                mclsAppSettings.UserIsAdmin = false;
                mclsAppSettings.UserId = DataHandler.CString(clsEmployee.ID);
                mclsAppSettings.UserShortcut = DataHandler.CString(clsEmployee.Shortcut);
                mclsAppSettings.UserFullName = clsEmployee.ForenameSurname;
                mclsAppSettings.UserEmail = DataHandler.CString(clsEmployee.Email);
                mclsAppSettings.UserPhoneBusiness = DataHandler.CString(clsEmployee.PhoneBusiness);
                sIdEmployee = mclsAppSettings.UserId;
            }
            Tables.Logins clsLogins = mclsAppSettings.Logins;
            clsLogins.Exec("INSERT INTO tblLogins (IdEmployee, LoginTime, ComputerName) VALUES (@p0, @p1, @p2)", sIdEmployee, DateTime.Now, Environment.MachineName);
            // The row just inserted is found again as the highest IdAuto for this employee ID.
            // That value becomes the IdLogin of the session.
            mclsAppSettings.IdLogin = DataHandler.CInt(clsLogins.Scalar("SELECT MAX(IdAuto) FROM tblLogins WHERE IdEmployee=@p0", sIdEmployee));
            return true;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // On a failed check the form stays open, with the password selected for retyping.
                if (!CheckLogin(cmbUser.Text, txtPassword.Text))
                {
                    txtPassword.SelectAll();
                    txtPassword.Select();
                    return;
                }
                // The database is brought up to the program's version before any screen works on it.
                if (!mclsWelcome.CheckDatabaseVersion(this.Handle))
                    return;
                // Reached only when the version check returns true. If it returns false the form
                // stays open with mbOk false, even though the login row has already been written.
                mclsWelcome.PrepareDatabaseForWork();
                // The last user is stored only after the database steps, so a login that fails
                // earlier is not remembered.
                mclsWelcome.StoreLastUser();
                mbOk = true;
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.HandleException(ex, ExHandler.enuExHandling.ExShow);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The cancel button also carries DialogResult.Cancel, so the dialog returns Cancel.
            mbOk = false;
            this.Close();
        }
    }
}
