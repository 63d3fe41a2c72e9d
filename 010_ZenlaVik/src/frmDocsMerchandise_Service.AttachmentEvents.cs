/*
 * Keyboard shortcuts, the attachment context menu and row colouring for the external-file grid of
 * the merchandise service form. The free-attachment menu item and its click handler both load the
 * focused row's record into mclsDocs.FileAttachments by its IdAuto value before acting, so that
 * shared object holds the last row inspected. Opening the menu decides whether the free item is
 * shown, and clicking it releases the file and refills the grid.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.BandedGrid;
using ZallaFen;
using ZenlaVik.Tables;
using FENTEVO;

namespace ZenlaVik
{
	public partial class frmDocsMerchandise_Service : DevExpress.XtraEditors.XtraForm
	{
		#region Events

		/// <summary>
		/// Ctrl+S and Page Down (Keys.Next) both press OK and mark the key handled, while Ctrl+F or
		/// F2 press the address search button without marking it handled. Any exception is
		/// swallowed.
		/// </summary>
		private void frmDocsMerchandise_Service_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				if (e.KeyCode==Keys.S && e.Control) 
				{
					this.btnOk.PerformClick();
					e.Handled = true;
				}
					
				if (e.KeyCode == Keys.Next)
				{
					this.btnOk.PerformClick();
					e.Handled = true;
				}
				if ((e.KeyCode==Keys.F && e.Control) || (e.KeyCode == Keys.F2))
				{
					this.btnSearchAdress.PerformClick();
				}
			}
			catch
			{}
		}

		private void mnu_ShowAttachment_Details_Click(object sender, EventArgs e)
		{
			DisplayExternalFileDetails();
		}

		private void mnu_FreeAttachment_Click(System.Object sender, System.EventArgs e)
		{
			if (CurrentRowExternal!=-1)
			{
				string sID = GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString();
				mclsDocs.FileAttachments.Read(sID, ExHandler.enuExHandling.Throw);
				DMSFunctions.FreeExternalFile(AppRoutines.GetDMSSettings(mclsAppSettings), mclsDocs.FileAttachments, mclsAppSettings.IsDMSModulInstalled);
			    // Reloads the grid from mclsDocs.ParamString after freeing, so the row states
			    // shown are read again.
			    FillGrid(mclsDocs.ParamString);
			}
		}

		private void strip_Opening(System.Object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				System.Windows.Forms.ContextMenuStrip strip = (System.Windows.Forms.ContextMenuStrip)sender;
				if (strip.Items.ContainsKey("mnu_FreeAttachment"))
				{
					// Hidden first, so it stays hidden whenever CurrentRowExternal is -1 or the
					// record's LockID is empty.
					strip.Items["mnu_FreeAttachment"].Visible = false;
					if (CurrentRowExternal!=-1)
					{
						string sID = GridViewExternal.GetFocusedRowCellValue("IdAuto").ToString();
						mclsDocs.FileAttachments.Read(sID, ExHandler.enuExHandling.Throw);
						if (!string.IsNullOrEmpty(DataHandler.CString(mclsDocs.FileAttachments.LockID)))
						{
							strip.Items["mnu_FreeAttachment"].Visible = true;
						}
					}
				}
			}
			catch (Exception ex)
			{
				mclsAppSettings.ExHandler.ShowException(ex);
			}
		}

       private void GridViewExternal_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
		AdvBandedGridView objView = sender as AdvBandedGridView;
            if ((objView.GetDataRow(e.RowHandle))!=null )
		{
			DataRow dataR = objView.GetDataRow(e.RowHandle);
			if (dataR.Table.Columns.Contains("IdState"))
			{
				// Only selected or focused rows are tinted: IdState 1 gets the edit colour, 2 the
				// locked colour, and any other value keeps the default appearance.
				switch (ZallaFen.DataHandler.CInt(dataR["IdState"]))
				{
					case 1:
						if (objView.IsRowSelected(e.RowHandle) || objView.FocusedRowHandle == e.RowHandle)
						{
							e.Appearance.BackColor = DMSFunctions.DMSEditColor;
						}
						break;
					case 2:
						if (objView.IsRowSelected(e.RowHandle) || objView.FocusedRowHandle == e.RowHandle)
						{
							e.Appearance.BackColor = DMSFunctions.DMSLockedColor;
						}
						break;
				}
			}
		}
        }
		#endregion

	}
}
