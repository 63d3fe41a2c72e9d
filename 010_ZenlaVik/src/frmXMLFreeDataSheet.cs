/*
 * Lets the user build a two-column list of numbered entries (ID, text) and save it as an XML sheet
 * whose section element depends on the chosen sheet type. Rows live in one DataTable bound to the
 * grid; they are added from the ID and text boxes, deleted with the Delete key, or replaced by
 * importing an existing sheet through the file search button. Every edit sets the modified flag;
 * saving clears it. On closing with unsaved changes, the user is asked whether to save, and the
 * form stays open unless the save succeeds or the changes are discarded.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using System.IO;
using System.Xml;

using ZallaFen;
using ZallaFen.XML;
using DevExpress.XtraEditors;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraWizard;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.Utils;
using DevExpress.XtraNavBar;
using DevExpress.XtraSpellChecker;

namespace ZenlaVik
{
    public partial class frmXMLFreeDataSheet : XtraForm
    {
        /// <summary>
        /// Picks which section element the sheet is written to and read from: "Security5" or
        /// "ProducerDataSheet". Both types use the same entry layout.
        /// </summary>
        public enum enuXMLSheetTypes{ cSecurity5, cProducerDataSheet };

        #region [private Properties]

        private AppSettings mclsAppSettings;
        /// <summary>
        /// Set only through DetailsSwitchEditMode and not read anywhere in this class.
        /// </summary>
        private bool mbEditmode;
        /// <summary>
        /// Backing field for IsModified, which tracks rows added, deleted or imported since the
        /// last successful save.
        /// </summary>
        private bool mbEditFlag;
        private enuXMLSheetTypes m_XMLType;

        /// <summary>
        /// The rows shown in the grid, with an Int32 "ID" column and a string "Description" column.
        /// SetupTable creates it and binds it to grdDatas.
        /// </summary>
        private DataTable mdtDatas;

        #endregion

        #region [public Properties]

        private bool IsModified
        {
            get {return mbEditFlag;}
            set { mbEditFlag = value;}
        }

        /// <summary>
        /// Recomputed from the grid on every read, so it always reflects the current selection.
        /// </summary>
        private int[] SelectedRows { get { return SDGridHelper.SelectedRowIndex(grdDatas); } }

        /// <summary>
        /// Index of the first selected grid row, or -1 if reading it fails. An empty selection, for
        /// example, makes SelectedRows[0] throw, and the catch turns that into -1.
        /// </summary>
        private int CurrentRowIndex
        {
            get
            {
                try
                {
                    return this.SelectedRows[0];
                }
                catch
                {
                    return - 1;
                }
            }
        }

        #endregion


        #region [Constructor]

        /// <summary>
        /// SetFormValues is called before InitializeComponent and SetupForm after it, so only the
        /// second call sees the designer-created controls. The sheet type is fixed for the form's
        /// lifetime.
        /// </summary>
        public frmXMLFreeDataSheet(AppSettings clsX, enuXMLSheetTypes XMLType)
        {
            mclsAppSettings = clsX;
            mclsAppSettings.SetFormValues(this);

            InitializeComponent();
            mclsAppSettings.SetupForm(this);
            m_XMLType = XMLType;
        }
        
        /// <summary>
        /// SetupGrid must run before SetupTable so the grid's "ID" and "Description" columns exist
        /// when the table is bound. The file box is preset to Layout\Vorlage.xml under the
        /// application path. IsModified is cleared last so that setup itself never counts as an
        /// edit.
        /// </summary>
        private void frmXMLDataSheet_Load(object sender, EventArgs e)
        {
            try
            {
                SetupGrid();
                SetupTable();
                ZallaFen.SDGridHelper.SetFont(grdDatas, ZallaFen.GlobalSettings.WinFormsDefaultFontName, -1);
                this.txtFileName.Text = ZallaFen.Routines.AddSlashToPath(AppSettings.AppPath, true) + "Layout\\Vorlage.xml";
                DetailsSwitchEditMode(false);
                IsModified = false;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        
        /// <summary>
        /// Saves the sheet without closing the form; the result of CreateDataSheet is ignored here.
        /// </summary>
        private void btnCheck_Click(object sender, EventArgs e)
        {
            CreateDataSheet();
        }
        
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        
        /// <summary>
        /// Hands the path to an external program starter only if the file exists; otherwise it
        /// shows a message.
        /// </summary>
        private void btnOpenFile_Click(object sender, EventArgs e)
        {
            try
            {
                if (File.Exists(this.txtFileName.Text))
                {
                    ZallaFen.RoutinesWin32.ExecProgram(this.txtFileName.Text, "", false);
                }
                else
                {
                    mclsAppSettings.DisplayMessage("Die gewählte Datei existiert nicht!");
                }
            }
            catch(Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }
        
        private void btnCheckFile_Click(object sender, EventArgs e)
        {
            CheckFile();
        }
        
        private void btnSearchFile_Click(object sender, EventArgs e)
        {
            SearchDataSheet();
        }

        /// <summary>
        /// The input boxes are cleared and the ID box refocused whether or not AddLine managed to
        /// add the row, since AddLine reports its own errors.
        /// </summary>
        private void btnAddLine_Click(object sender, EventArgs e)
        {
            AddLine();
            this.txtId.Text = "";
            this.txtDescription.Text = "";
            this.txtId.Focus();
        }

        /// <summary>
        /// Delete removes the table row at the first selected index and marks the sheet modified.
        /// With nothing selected, CurrentRowIndex is -1 and the key is ignored.
        /// </summary>
        private void grdDatas_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Delete && CurrentRowIndex != -1)
                {
                    mdtDatas.Rows.RemoveAt(CurrentRowIndex);
                    IsModified = true;
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Copies the selected row's text and ID into the input boxes. Pressing add afterwards
        /// appends a new row with those values; the focused row itself is not changed. Group or
        /// invalid handles are skipped by the IsDataRow check.
        /// </summary>
        private void gridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            try
            {
                if (gridView1.IsDataRow(e.FocusedRowHandle) && CurrentRowIndex != -1)
                {
                    this.txtDescription.Text = gridView1.GetRowCellValue(CurrentRowIndex, "Description").ToString();
                    this.txtId.Text = gridView1.GetRowCellValue(CurrentRowIndex, "ID").ToString();
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Setting Cancel to the inverse of CancelEdit keeps the form open when the user cancels
        /// the save prompt or when the save fails.
        /// </summary>
        private void frmXMLDataSheet_Closing(object sender, CancelEventArgs e)
        {
            e.Cancel = !CancelEdit();
        }

        protected override DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter()
        {
            return new ZallaFen.XtraFormPainter(this, base.LookAndFeel, ZallaFen.GlobalSettings.WinFormsDefaultFontName);
        }
        
        /// <summary>
        /// The form's settings are passed to SetIniFormValues before any component is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            mclsAppSettings.SetIniFormValues(this);

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
         }

        #endregion
        #region [private Methods]

        /// <summary>
        /// Returns whether the form may close. Unmodified data returns true without a prompt. With
        /// changes, Yes returns CreateDataSheet's result, No returns true, and any other answer
        /// returns false. If the dialog throws, the preset true is returned after the exception is
        /// shown.
        /// </summary>
        private bool CancelEdit()
        {
            bool bResult = true;
            try
            {
                if (IsModified == true)
                {
                    switch (mclsAppSettings.ExHandler.DlgSaveChanges())
                    {
                        case DialogResult.Yes:
                            // The form closes only if the sheet was actually written.
                            bResult = CreateDataSheet();
                            break;
                        case DialogResult.No:
                            bResult = true;
                            break;
                        default:
                            bResult = false;
                            break;
                    }
                    if (bResult == true)
                    {
                        DetailsSwitchEditMode(false);
                    }
                }
                return bResult;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
                return bResult;
            }
        }

        /// <summary>
        /// Builds one hidden-caption band holding an "ID" column (width 50) and a "Description"
        /// column (width 250). Each column is added to both the band and the view, and existing
        /// bands and columns are cleared first, so repeated calls do not duplicate them.
        /// </summary>
        private void SetupGrid()
        {
            try
            {
                SDGridBand Band1 = new SDGridBand();

                Band1.Caption = "Felder";
                Band1.Name = "gridBand1";
                Band1.OptionsBand.ShowCaption = false;

                Band1.Columns.Clear();
                this.gridView1.Bands.Clear();
                this.gridView1.Columns.Clear();

                BandedGridColumn Col;

                Col = AppRoutines.GetDefaultColumn("ID", "Nummer", true, 50, false, false);
				Band1.Columns.Add(Col);
				this.gridView1.Columns.Add(Col);

                Col = AppRoutines.GetDefaultColumn("Description", "Bezeichnung", true, 250, false, false);
				Band1.Columns.Add(Col);
				this.gridView1.Columns.Add(Col);

				this.gridView1.Bands.Add(Band1);
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Creates a fresh table on every call, discarding any earlier rows. The grid is hidden
        /// while the new DataSource is assigned and made visible again right after.
        /// </summary>
        private void SetupTable()
        {
            try
            {
                mdtDatas = new DataTable("Datas");
                DataColumn tc;

                tc = new DataColumn();
                tc.ColumnName = "ID";
                tc.DataType = System.Type.GetType("System.Int32");
                mdtDatas.Columns.Add(tc);

                tc = new DataColumn();
                tc.ColumnName = "Description";
                tc.DataType = System.Type.GetType("System.String");
                mdtDatas.Columns.Add(tc);

                this.grdDatas.Visible = false;
                this.grdDatas.DataSource = mdtDatas;
                this.grdDatas.Visible = true;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Returns true only when the sheet was written; a cancelled or empty save dialog or an
        /// exception returns false.
        /// </summary>
        private bool CreateDataSheet()
        {
            // Starts with bSaved false, so a cancelled dialog or an empty file name returns false
            // and leaves IsModified unchanged.
            try
            {
                bool bSaved = false;
                SaveFileDialog dlgSave = new SaveFileDialog();
                dlgSave.Title = "XML Datenblatt speichern";
                dlgSave.Filter = "XML (*.xml)|*.xml";
                dlgSave.AddExtension = true;
                dlgSave.FileName = this.txtFileName.Text;
                if (dlgSave.ShowDialog() == DialogResult.OK && dlgSave.FileName != "")
                {
                    // The chosen path replaces the file box text and becomes the path the document
                    // is saved to.
                    this.txtFileName.Text = dlgSave.FileName;

                    SDXML XML = new SDXML(this.txtFileName.Text);
                    XmlDocument XMLDoc = XML.NewDocument();
                    XmlNode root = XMLDoc.DocumentElement;

                    XmlNode newElem, newElem1;
                    ParamString paramStr;

                    // Both branches write the same structure and differ only in the section
                    // element's name. That element carries Type="ObjectDetails" and gets one child
                    // per table row.
                    switch (m_XMLType)
                    {
                        case enuXMLSheetTypes.cSecurity5:
                            newElem = XMLDoc.CreateNode(XmlNodeType.Element, "Security5", "");
                            paramStr = new ParamString("");
                            paramStr.SetValue("Type", "ObjectDetails");
                            XML.SetAttributes(newElem, paramStr);
                            root.AppendChild(newElem);


                            for (int i = 0; i < mdtDatas.Rows.Count; i++)
                            {
                                // Entry element names are the translated word "Entry" plus the
                                // row's zero-based position. With three rows the names end in 0, 1
                                // and 2, in table order. ID and Description are written as
                                // attributes from each value's ToString.
                                newElem1 = XMLDoc.CreateNode(XmlNodeType.Element, mclsAppSettings.Translate("Entry") + i.ToString(), "");
                                paramStr = new ParamString("");
                                paramStr.SetValue("ID", mdtDatas.Rows[i]["ID"].ToString());
                                paramStr.SetValue("Description", mdtDatas.Rows[i]["Description"].ToString());
                                XML.SetAttributes(newElem1, paramStr);
                                newElem.AppendChild(newElem1);
                            }
                            break;

                        case enuXMLSheetTypes.cProducerDataSheet:
                            newElem = XMLDoc.CreateNode(XmlNodeType.Element, "ProducerDataSheet", "");
                            paramStr = new ParamString("");
                            paramStr.SetValue("Type", "ObjectDetails");
                            XML.SetAttributes(newElem, paramStr);
                            root.AppendChild(newElem);


                            for (int i = 0; i < mdtDatas.Rows.Count; i++)
                            {
                                newElem1 = XMLDoc.CreateNode(XmlNodeType.Element, mclsAppSettings.Translate("Entry") + i.ToString(), "");
                                paramStr = new ParamString("");
                                paramStr.SetValue("ID", mdtDatas.Rows[i]["ID"].ToString());
                                paramStr.SetValue("Description", mdtDatas.Rows[i]["Description"].ToString());
                                XML.SetAttributes(newElem1, paramStr);
                                newElem.AppendChild(newElem1);
                            }
                            break;
                    }
                    // The whole document is rebuilt from the table on every save, so the file
                    // holds exactly the current rows. The flag is cleared only after Save returns.
                    XMLDoc.Save(XML.XMLPath);
                    bSaved = true;
                    IsModified = false;
                    mclsAppSettings.DisplayMessage("Datenblattvorlage erstellt!\r\n" + this.txtFileName.Text);
                }
                dlgSave.Dispose();
                
                return bSaved;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
                return false;
            }
        }

        /// <summary>
        /// Checks in order that the file exists and that it is readable XML. Only then does it open
        /// the info dialog; each failed check shows its own message.
        /// </summary>
        private void CheckFile()
        {
            try
            {
                SDXML XML = new SDXML(this.txtFileName.Text);
                if (File.Exists(XML.XMLPath))
                {
                    if (XML.IsReadableXmlDocument == false)
                    {
                        mclsAppSettings.DisplayMessage("Das XMLDokument kann nicht gelesen werden! \r\n" + "Möglicherweise ist es beschädigt, oder fehlerhaft erstellt worden.");
                        return;
                    }
                    this.DisplayInfos();
                }
                else
                {
                    mclsAppSettings.DisplayMessage("Die gewählte Datei existiert nicht!");
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Loads rows from an existing sheet into the grid, replacing the current rows. A readable
        /// file that is not an ZenlaVik document is skipped with no message.
        /// </summary>
        private void ImportDataSheet()
        {
            try
            {
                SDXML XML = new SDXML(this.txtFileName.Text);
                // Unlike CheckFile, importing also requires IsZenlaVikXmlDocument. A readable file
                // that fails this check leaves the table untouched and shows no message.
                if (File.Exists(XML.XMLPath))
                {
                    if (XML.IsReadableXmlDocument == false)
                    {
                        mclsAppSettings.DisplayMessage("Das XMLDokument kann nicht gelesen werden! \r\n" + "Möglicherweise ist es beschädigt, oder fehlerhaft erstellt worden.");
                        return;
                    }
                    if (XML.IsZenlaVikXmlDocument)
                    {
                        // Existing rows are cleared before anything is read, so a sheet with no
                        // matching entries leaves the grid empty. IsModified is not changed by an
                        // import.
                        mdtDatas.Rows.Clear();
                        XML.GetDocument();
                        XmlNodeList DataNodeSet = null;
                        ParamString paramStr;
                        DataRow newRow;

                        switch (m_XMLType)
                        {
                            case enuXMLSheetTypes.cSecurity5:
                                DataNodeSet = XML.NodeList("Security5");
                                break;

                            case enuXMLSheetTypes.cProducerDataSheet:
                                DataNodeSet = XML.NodeList("ProducerDataSheet");
                                break;
                        }


                        // A null node list shows "Falscher Dokumenttyp!" with the rows already
                        // cleared.
                        if (DataNodeSet != null)
                        {
                            for (int i = 0; i < DataNodeSet.Count; i++)
                            {
                                switch (m_XMLType)
                                {
                                    case enuXMLSheetTypes.cSecurity5:

                                        // Only nodes named after the current sheet type are read.
                                        // Each of their children becomes one row.
                                        if (DataNodeSet[i].Name == "Security5")
                                        {
                                            for (int j = 0; j < DataNodeSet[i].ChildNodes.Count; j++)
                                            {
                                                paramStr = XML.GetAttributes(DataNodeSet[i].ChildNodes[j]);
                                                // Children with an empty Description attribute are
                                                // skipped. The ID is converted through
                                                // DataHandler.CInt before it is stored in the Int32
                                                // column.
                                                if (paramStr.GetValue("Description").ToString() != "")
                                                {
                                                    newRow = mdtDatas.NewRow();
                                                    newRow["ID"] = ZallaFen.DataHandler.CInt(paramStr.GetValue("ID"));
                                                    newRow["Description"] = paramStr.GetValue("Description").ToString();
                                                    mdtDatas.Rows.Add(newRow);
                                                }
                                            }
                                        }
                                        break;

                                    case enuXMLSheetTypes.cProducerDataSheet:

                                        // Same row handling as the Security5 branch, applied to
                                        // ProducerDataSheet nodes.
                                        if (DataNodeSet[i].Name == "ProducerDataSheet")
                                        {
                                            for (int j = 0; j < DataNodeSet[i].ChildNodes.Count; j++)
                                            {
                                                paramStr = XML.GetAttributes(DataNodeSet[i].ChildNodes[j]);
                                                if (paramStr.GetValue("Description").ToString() != "")
                                                {
                                                    newRow = mdtDatas.NewRow();
                                                    newRow["ID"] = ZallaFen.DataHandler.CInt(paramStr.GetValue("ID"));
                                                    newRow["Description"] = paramStr.GetValue("Description").ToString();
                                                    mdtDatas.Rows.Add(newRow);
                                                }
                                            }
                                        }
                                        break;
                                }
                            }
                        }
                        else
                        {
                            mclsAppSettings.DisplayMessage("Falscher Dokumenttyp!");
                        }
                    }
                }
                else
                {
                    mclsAppSettings.DisplayMessage("Die gewählte Datei existiert nicht!");
                }
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// The dialog requires an existing file. Choosing one overwrites the file box and
        /// immediately imports it, replacing the current rows. Cancelling changes nothing.
        /// </summary>
        private void SearchDataSheet()
        {
            try
            {
                OpenFileDialog dlgOpen = new OpenFileDialog();
                dlgOpen.Title = "XML Datenblatt suchen";
                dlgOpen.Filter = "XML (*.xml)|*.xml";
                dlgOpen.AddExtension = true;
                dlgOpen.CheckFileExists = true;
                dlgOpen.FileName = "";
                if (dlgOpen.ShowDialog() == DialogResult.OK && dlgOpen.FileName != "")
                {
                    this.txtFileName.Text = dlgOpen.FileName;
                    this.ImportDataSheet();
                }
                dlgOpen.Dispose();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// The ID text is assigned to the Int32 column, where the DataRow converts it. Text that
        /// does not convert raises an exception, which is shown; the row is not added and
        /// IsModified stays as it was.
        /// </summary>
        private void AddLine()
        {
            try
            {
            DataRow newRow = mdtDatas.NewRow();
            newRow["ID"] = this.txtId.Text;
            newRow["Description"] = this.txtDescription.Text;
            mdtDatas.Rows.Add(newRow);
            IsModified = true;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Reads a fresh SDXML for the file box path and passes the result of CheckXMLFile plus
        /// three state flags to the info dialog. The dialog is shown modally and disposed when it
        /// closes.
        /// </summary>
        private void DisplayInfos()
        {
            try
            {
                SDXML XML = new SDXML(this.txtFileName.Text);
                ParamString paramStr = XML.CheckXMLFile();
                frmXMLExchange_Info frm = new frmXMLExchange_Info(mclsAppSettings, paramStr);
                frm.IsCorruptXMLFile = XML.IsCorruptXmlDocument;
                frm.IsXMLDoc = XML.IsXmlDocument;
                frm.IsZenlaVikXMLDoc = XML.IsZenlaVikXmlDocument;
                frm.ShowDialog();
                frm.Dispose();
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Only stores the flag in mbEditmode; no controls are enabled or disabled here.
        /// </summary>
        private void DetailsSwitchEditMode(bool bAllowEdit)
        {
            try
            {
                mbEditmode = bAllowEdit;
            }
            catch (Exception ex)
            {
                mclsAppSettings.ExHandler.ShowException(ex);
            }
        }

        #endregion
    }
}
