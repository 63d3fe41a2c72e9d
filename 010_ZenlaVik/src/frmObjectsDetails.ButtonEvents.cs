/*
 * Handles the object details form's button, context-menu and grid events, passing most of the work
 * to shared form methods and the app settings object. Deleting an attachment removes its database
 * record, reloads the grid from the current details parameters and then offers to delete the file
 * on disk as well. The context menu allows copy and move only for tree nodes of type 0. Errors in
 * the handlers that have a try block are shown through the app settings exception handler instead
 * of being rethrown.
 */
using System;
using System.Data;
using System.IO;

using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTreeList.Nodes;

using static ZallaFen.ExHandler;

namespace ZenlaVik
{
    public partial class frmObjectsDetails
    {
        #region Methods

        #region Button Events

        private void btnDelete1_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Does nothing when no details object is loaded or no external grid row is focused
                // (-1).
                if (! mclsObject.Details.IsNothing)
                {
                    if (CurrentRowExternal != -1)
                    {
                        ZenlaVik.Tables.FileAttachments objFileAttachment = new ZenlaVik.Tables.FileAttachments(mclsAppSettings.Connection) ;
                        // The focused row's IdAuto column is the key used to load the matching
                        // attachment record.
                        string strID = GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString();
                        
                        objFileAttachment.Read(strID, enuExHandling.NoErrorHandling);

                        // The full path is built from the record before the record is deleted, so
                        // it can still be checked on disk afterwards.
                        string strPath = ZallaFen.Routines.AddSlashToPath(objFileAttachment.FilePath.ToString(), true) + objFileAttachment.FileName.ToString(); 

                        if (objFileAttachment.Delete(true))
                        {
                            // The grid is refilled right after a successful delete, before the
                            // user is asked about the file, so the row is already gone even if
                            // they answer no.
                            this.FillGrid(mclsObject.Details.ParamString);

                            if (File.Exists(strPath))
                            {
                                // The file is removed only if it still exists and the user
                                // confirms. A failed database delete skips this prompt entirely.
                                if (mclsAppSettings.DisplayDialog("Wollen Sie die Datei im Dateisystem ebenfalls löschen ?") == System.Windows.Forms.DialogResult.Yes)
                                {
                                    File.Delete(strPath);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ExThrown)
            {
                mclsAppSettings.ExHandler.ShowException(ExThrown);
            }
        }

        private void cmItem_copy_Click(object sender, EventArgs e)
        {
            this.CopyDetailObject();
        }

        private void cmItem_moveto_Click(object sender, EventArgs e)
        {
            this.DetailObjectMoveTo();
        }

        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if (! mclsObject.Details.IsNothing)
                {
                    TreeListNode tlnCurrentNode = tvwDetails.SelectedNode;

                    // With no selected node the menu items keep whatever enabled state they
                    // already had.
                    if (tlnCurrentNode == null)
                    {
                        return;
                    }
                    
                    // The node's Tag holds a parameter string, and a missing NodeType reads as -1,
                    // which disables both items.
                    int NodeType = System.Convert.ToInt32(new ZallaFen.ParamString(tlnCurrentNode.Tag.ToString()).GetValue("NodeType", -1));
                    
                    if (NodeType == 0)
                    {
                        this.cmItem_copy.Enabled = true;
                        this.cmItem_moveto.Enabled = true;
                    }
                    else
                    {
                        this.cmItem_copy.Enabled = false;
                        this.cmItem_moveto.Enabled = false;
                    }
                }
            }
            catch (Exception ExThrown)
            {
                mclsAppSettings.ExHandler.ShowException(ExThrown);
            }
        }

        private void GridView1_CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
            GridView view = sender as GridView;
            GridGroupRowInfo groupInfo = e.Info as GridGroupRowInfo;

            // Falls back to the column's ToString when its caption is empty.
            string strCaption = groupInfo.Column.Caption;
            if (string.IsNullOrEmpty(strCaption))
            {
                strCaption = groupInfo.Column.ToString();
            }

            // For example, a caption of Status, a group value of Open and 3 child rows give the
            // text "Status: Open (Anzahl = 3)".
            groupInfo.GroupText =  strCaption + ": " + ZallaFen.DataHandler.CString(groupInfo.EditValue) + " (Anzahl = " + view.GetChildRowCount(e.RowHandle) + ")";
        }

        private void GridView1_ShowGridMenu(object sender, DevExpress.XtraGrid.Views.Grid.GridMenuEventArgs e)
        {
            try
            { 
                // Only row and column menus are replaced by the shared GridStandard menu, which is
                // shown at the click point.
                if(e.MenuType == GridMenuType.Row || e.MenuType == GridMenuType.Column)
                {  
                    // The menu source is set before the menu is built, so the shared menu acts on
                    // grdRecords.
                    this.mclsAppSettings.SetMenuSource(this.grdRecords);
                    this.mclsAppSettings.ContextMenue("GridStandard",false,false,true,true).Show(this.grdRecords,e.HitInfo.HitPoint);  
                }
            }
            catch (System.Exception ExThrown)
            {
                mclsAppSettings.ExHandler.ShowException(ExThrown);
            }
        }

        private void btnShowAdress_Click(object sender, EventArgs e)
        {
            // Shows the address for the ID currently typed in the supplier field. The alternate
            // button below does the same with the producer field.
            this.ShowAdress(this.ptxtIdSupplier.Text);
        }

        private void btnShowAdressAlternate_Click(object sender, EventArgs e)
        {
            this.ShowAdress(this.ptxtIdProducer.Text);
        }


        #endregion

        #endregion

    }
}
