/*
 * Lets the user group employees into teams: a combo box picks the team by its TeamID and a double
 * list box moves employees between all and selected. All membership lives in mdtTeam, one row per
 * member with TeamID, TeamName and IdEmployee, which the caller fills along with miTeamId before
 * showing the form and reads back afterwards. Whenever the team changes, the list box selection is
 * written into mdtTeam under the team being left and the new team's members are loaded from it.
 * Adding or deleting a team edits the combo's own data table, and the check button saves once
 * more, sets miTeamId and closes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using ZallaFen;
using ZallaFen.Controls.IO;

namespace IxneVex
{
    public partial class frmTeam : DevExpress.XtraEditors.XtraForm
    {
        #region private Variables
        private AppSettings mclsAppSettings;
        /// <summary>
        /// All employees; the list box offers them by ID and Employee, and SelectedEmployees copies
        /// rows out of it.
        /// </summary>
        private System.Data.DataTable mdtblEmployees;
        #endregion

        #region public Variables
        /// <summary>
        /// ID of the team whose members the list box currently shows, 0 for none; read at load to
        /// preselect, kept in step with the combo, and left at the chosen team by the check button.
        /// </summary>
        public int miTeamId;
        /// <summary>
        /// Membership table, one row per team member; SaveTeamTable and DeleteTeam replace it with
        /// a new table rather than editing it in place.
        /// </summary>
        public DataTable mdtTeam;
        /// <summary>
        /// Set as soon as the check button is clicked, even when saving then fails and the form
        /// stays open.
        /// </summary>
        public bool mbOkClicked;
        #endregion

        #region Construction and Initializing
        public frmTeam(AppSettings clsX, DataTable dtEmployees)
        {
            InitializeComponent();

            mclsAppSettings = clsX;
            mdtblEmployees = dtEmployees;
        }


        private void frmTeam_Load(object sender, System.EventArgs e)
        {
            try
            {
                this.Icon = mclsAppSettings.AppIcon;

                // set the buttonimages
                btnCheck.Image = mclsAppSettings.AppImagesBig.Images[2];
                btnCancel.Image = mclsAppSettings.AppImagesBig.Images[1];
                btnDeleteTeam.Image = mclsAppSettings.AppImages.Images[2];


                // Both sides come from the same employee table; the selected side is the subset
                // belonging to the team in miTeamId.
                sdDoubleListBox1.dataTable = mdtblEmployees;
                sdDoubleListBox1.valueMember = "ID";
                sdDoubleListBox1.displayMember = "Employee";
                sdDoubleListBox1.dataTableSelectedItems = SelectedEmployees(miTeamId);

                // The combo is filled from the distinct teams found in mdtTeam, so a team without
                // member rows does not appear here.
                DataTable dtx = GetTeamTable();
                ZallaFen.ScreenHandler.ListControlFill(this.pcbiTeam, dtx, "TeamName", "TeamID", false, "");

            }
            catch (Exception ex)
            {
                mclsAppSettings.ExceptionHandler.ShowException(ex);
            }
        }
        #endregion

        #region Form Eventhandler
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnCheck_Click(object sender, EventArgs e)
        {
            try
            {
                mbOkClicked = true;
                // Saves with messages; only on success is the combo's team taken as the result and
                // the form closed.
                if (SaveTeamTable())
                {
                    miTeamId = ZallaFen.DataHandler.CInt(pcbiTeam.Text);
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExceptionHandler.ShowException(ex);
            }
        }

        private void btnCreateTeam_Click(object sender, EventArgs e)
        {
            AddTeam();
        }

        private void btnDeleteTeam_Click(object sender, EventArgs e)
        {
            DeleteTeam();
        }

        private void pcbiTeam_Text_Changed(object sender, EventArgs e)
        {
            // The members of the team being left are stored first. Loading the new team's
            // selection before this would overwrite them. The first choice leaves no team, so nothing
            // is stored over the chosen team's members.
            if (!String.IsNullOrEmpty(ZallaFen.DataHandler.CString(pcbiTeam.LookUpEdit.OldEditValue)))
            {
                SaveTeamTable(false);
            }

            if (!String.IsNullOrEmpty(pcbiTeam.Text))
            {
                // The combo text is the team's TeamID, so it converts straight to the new current
                // team.
                miTeamId = ZallaFen.DataHandler.CInt(pcbiTeam.Text);
                sdDoubleListBox1.dataTableSelectedItems = SelectedEmployees(miTeamId);
            }
            else
            {
                miTeamId = 0;
                sdDoubleListBox1.dataTableSelectedItems = SelectedEmployees(0);
            }
        }
        #endregion

        #region private Inputboxroutines
        private void AddTeam()
        {
            try
            {
                ZallaFen.InputBoxResult mResult = ZallaFen.frmInputBox.Show("Neues Team:", "Team anlegen", "neues Team",
                                                                         inputBox_Validating);
                if (mResult.OK && !String.IsNullOrEmpty(mResult.Text))
                {
                    DataTable dtSource = (DataTable)pcbiTeam.DataSource;

                    // The new ID is one above the highest in the combo's table: IDs 3 and 7 give
                    // 8, an empty table gives 1.
                    int iNewId = GetMaxIDTeamFromTable(dtSource) + 1;


                    DataRow dr = dtSource.NewRow();
                    dr["TeamID"] = iNewId;
                    dr["TeamName"] = mResult.Text;
                    // The team exists only in the combo's table until members are saved for it;
                    // SaveTeamTable finds its name there.
                    dtSource.Rows.Add(dr);


                    ZallaFen.ScreenHandler.ListControlFill(this.pcbiTeam, dtSource, "TeamName", "TeamID", false, null);
                    pcbiTeam.Text = iNewId.ToString();
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExceptionHandler.ShowException(ex);
            }
        }

        private void DeleteTeam()
        {
            try
            {

                string strTeamId = pcbiTeam.Text;
                if (!String.IsNullOrEmpty(strTeamId))
                {
                    string strMsg = "Wollen Sie das aktuelle Team löschen ?";
                    if (mclsAppSettings.DisplayMessage(strMsg, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        DataTable dtSource = (DataTable)pcbiTeam.DataSource;
                        for (int i = 0; i < dtSource.Rows.Count; i++)
                        {
                            // Only the first row with this TeamID is removed from the combo's
                            // table.
                            if (ZallaFen.DataHandler.CInt(dtSource.Rows[i]["TeamID"]) == ZallaFen.DataHandler.CInt(strTeamId))
                            {
                                dtSource.Rows.RemoveAt(i);
                                break;
                            }
                        }

                        // Every membership row of the deleted team is dropped from mdtTeam.
                        this.mdtTeam = ZallaFen.SDTableHelper.Select(mdtTeam, "TeamID <> " + strTeamId);
                        // With miTeamId at 0, a later SaveTeamTable stores nothing under the
                        // deleted ID.
                        miTeamId = 0;
                        sdDoubleListBox1.dataTableSelectedItems = SelectedEmployees(0);
                        ZallaFen.ScreenHandler.ListControlFill(this.pcbiTeam, dtSource, "TeamName", "TeamID", false, null);
                    }
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExceptionHandler.ShowException(ex);
            }
        }

        private static void inputBox_Validating(object sender, ZallaFen.InputBoxValidatingArgs e)
        {
            // Blank or whitespace-only names are refused by setting Cancel with the message
            // Required.
            if (e.Text.Trim().Length == 0)
            {
                e.Cancel = true;
                e.Message = "Required";
            }
        }

        private static int GetMaxIDTeamFromTable(DataTable dtSource)
        {

            int iMax = 0;
            foreach (DataRow dr in dtSource.Rows)
            {
                // Rows are compared by their integer TeamID; the result is 0 for an empty table.
                if (ZallaFen.DataHandler.CInt(dr["TeamID"]) > iMax) iMax = ZallaFen.DataHandler.CInt(dr["TeamID"]);
            }

            return iMax;
        }
        #endregion


        private DataTable GetTeamTable()
        {
            DataTable dtx = mdtTeam;
            DataTable dty;
            using (DataView view = new DataView(dtx))
            {
                // Distinct over both columns, so a team with three member rows yields one row.
                dty = view.ToTable(true, "TeamID", "TeamName").Copy();
            }
            return dty;
        }

        /// <summary>
        /// Trägt die gewählten Teammitglieder in das Teamarray ein.
        /// </summary>
        private bool SaveTeamTable()
        {
            // Shows the user a message when the save fails for lack of members or of a team.
            return SaveTeamTable(true);
        }

        /// <summary>
        /// Trägt die gewählten Teammitglieder in das Teamarray ein.
        /// </summary>
        private bool SaveTeamTable(bool bDoMessage)
        {
            bool bRet = false;
            try
            {
                // The combo's current value and the value it had before the last change; both
                // empty means no team was ever chosen.
                string strTeamIDSelected = pcbiTeam.Text;
                string strTeamIDOld = ZallaFen.DataHandler.CString(pcbiTeam.LookUpEdit.OldEditValue);
                DataTable dt ;

                // The list box shows the members of the team in miTeamId (none after a delete),
                // so they are saved under that ID.
                string strTeamIDX = miTeamId > 0 ? miTeamId.ToString() : "";


                if (!String.IsNullOrEmpty(strTeamIDX))
                {
                    string strTeamName="";

                    if (!String.IsNullOrEmpty(strTeamIDX))
                    {

                        // The name comes from existing membership rows, or from the combo's table
                        // for a team added in this dialog that has none yet.
                        strTeamName = AppRoutines.GetTeamName(mdtTeam, strTeamIDX);
                        if (String.IsNullOrEmpty(strTeamName))
                        {
                            strTeamName = AppRoutines.GetTeamName((DataTable)pcbiTeam.DataSource, strTeamIDX);
                        }


                        // All rows of this team are dropped and rebuilt from the list box, so
                        // moving an employee out removes that member; other teams' rows are kept.
                        dt = SDTableHelper.Select(mdtTeam, "TeamID <> " + ZallaFen.DataHandler.CInt(strTeamIDX));
                        // now add the selected teammember to the teamtable for the selected Team (oldId)
                        for (int i = 0; i < sdDoubleListBox1.dataTableSelectedItems.Rows.Count; i++)
                        {
                            DataRow dr = dt.NewRow();
                            dr["TeamID"] = ZallaFen.DataHandler.CInt(strTeamIDX);
                            dr["TeamName"] = strTeamName;
                            dr["IdEmployee"] = ZallaFen.DataHandler.CString(sdDoubleListBox1.dataTableSelectedItems.Rows[i]["ID"]);
                            dt.Rows.Add(dr);
                        }
                        this.mdtTeam = dt;

                        // The check covers the whole table: it fails only when no team has any
                        // member left, e.g. a single team with nothing selected.
                        if (mdtTeam.Rows.Count == 0)
                        {
                            if (bDoMessage)
                            {
                                mclsAppSettings.DisplayMessage("Team enthält keine Mitarbeiter!");
                            }
                            return false;
                        }
                    }
                }

                // Also reached when miTeamId is 0; fails only when the combo has neither a current
                // nor a previous value.
                if (String.IsNullOrEmpty(strTeamIDSelected) && String.IsNullOrEmpty(strTeamIDOld))
                {
                    if (bDoMessage)
                    {
                        mclsAppSettings.DisplayMessage("Bitte zuerst ein Team erstellen!");
                    }
                    return false;
                }


                bRet = true;

            }
            catch (Exception ex)
            {
                // Any exception is shown and the method returns false.
                mclsAppSettings.ExceptionHandler.ShowException(ex);
            }
            return bRet;
        }


        /// <summary>
        /// Es werden nur die Mitarbeiter uebernommen die in meinem teamtable enthalten sind
        /// </summary>
        private DataTable SelectedEmployees(int iTeamID)
        {
            // The result has the employee table's columns so the list box can show it like the
            // full list.
            System.Data.DataTable dtNew = mdtblEmployees.Clone();

            foreach (DataRow dr in mdtTeam.Rows)
            {
                if (ZallaFen.DataHandler.CInt(dr["TeamID"]) == iTeamID)
                {
                    // Each member's employee is looked up by ID; members whose ID is not in the
                    // employee table are skipped.
                    DataTable dtSel = SDTableHelper.Select(mdtblEmployees, "ID='" + dr["IdEmployee"].ToString() + "'");
                    DataRow drSel = (dtSel != null && dtSel.Rows.Count > 0) ? dtSel.Rows[0] : null;
                    if (drSel != null)
                    {
                        DataRow drNew = dtNew.NewRow();
                        // Each matching row is copied, so a member listed twice under the team
                        // appears twice.
                        drNew.ItemArray = drSel.ItemArray;
                        dtNew.Rows.Add(drNew);
                    }
                }
            }
            // Empty when no row carries this TeamID.
            return dtNew;
        }

    }
}
