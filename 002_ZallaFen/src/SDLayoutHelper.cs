/*
 * Attaches per-user layout files to DevExpress LayoutControls. Each control gets a
 * LayoutHelperItem in its Tag, and every later handler reads that Tag to build the path
 * AppPath\Layout\<control>_<form>_<user>.xml. SetupLayoutControl must run first: it configures the
 * customization form, registers MyCustomizationForm, hooks the context menu and restores a saved
 * layout if one exists. The customization form's save and load buttons and an added delete entry
 * in the context menu all use GetDefaultLayoutPath, and they ask before overwriting or deleting an
 * existing file.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraLayout.Customization;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Customization.Controls;
using DevExpress.Utils.Menu;
using System.IO;
using DevExpress.Data;
using System.Drawing;

namespace ZallaFen
{
    public class SDLayoutHelper
    {
        /// <summary>
        /// The control must already sit on a form, because the path uses FindForm().Name. A missing
        /// layout file is not an error; the designer layout simply stays.
        /// </summary>
        public static void SetupLayoutControl(LayoutControl ctlX, LayoutHelperItem item)
        {
            // The Tag is the only link from the static handlers and the customization buttons back
            // to AppPath and UserId; without it, save, load and delete return early.
            ctlX.Tag = item;

            ctlX.AllowCustomizationMenu = true;
            ctlX.OptionsCustomizationForm.EnableUndoManager = true;
            ctlX.OptionsCustomizationForm.ShowLayoutTreeView = true;
            ctlX.OptionsCustomizationForm.ShowLoadButton = true;
            ctlX.OptionsCustomizationForm.ShowPropertyGrid = false;
            ctlX.OptionsCustomizationForm.ShowRedoButton = true;
            ctlX.OptionsCustomizationForm.ShowSaveButton = true;
            ctlX.OptionsCustomizationForm.ShowUndoButton = true;
            ctlX.ShowContextMenu += new LayoutMenuEventHandler(ctlX_ShowContextMenu);
            ctlX.RegisterUserCustomizatonForm(typeof(MyCustomizationForm));
            // This is built exactly like GetDefaultLayoutPath, so setup, save, load and delete all
            // address the same file.
            string sPath = Routines.AddSlashToPath(item.AppPath, true) + "Layout\\" + ctlX.Name + "_" + ctlX.FindForm().Name + "_" + item.UserId + ".xml";
            if (File.Exists(sPath))
            {
                LoadLayout(ctlX, sPath);
            }
        }

        /// <summary>
        /// This customization form replaces its stock buttons panel with MyButtonsPanel at load
        /// time, so the save and load buttons reach the overrides below.
        /// </summary>
        internal class MyCustomizationForm : CustomizationForm
        {
            protected override void OnLoad(EventArgs e)
            {
                // base.OnLoad runs first so that layoutControl1 and buttonsPanel1 exist before the
                // panel is looked up and swapped.
                base.OnLoad(e);
                LayoutControlItem item = layoutControl1.GetItemByControl(buttonsPanel1);
                Control strange = item.Control;
                ButtonsPanel newPanel = new MyButtonsPanel();
                item.BeginInit();
                item.Control = newPanel;
                // Clearing the parent takes the old panel off the form once the item holds the new
                // one.
                strange.Parent = null;
                item.EndInit();
                newPanel.Register();
                item.Update();
            }
        }

        /// <summary>
        /// OwnerControl is cast to LayoutControl, which throws InvalidCastException for any other
        /// owner.
        /// </summary>
        internal class MyButtonsPanel : ButtonsPanel
        {
            protected override void OnSaveLayoutButtonClick(object sender, EventArgs e)
            {
                LayoutControl ctlX = (LayoutControl)this.OwnerControl;
                if (ctlX.Tag == null)
                {
                    return;
                }
                LayoutHelperItem item = (LayoutHelperItem)ctlX.Tag;
                // An empty AppPath makes the button do nothing.
                if (!string.IsNullOrEmpty(item.AppPath))
                {
                    string sPath = GetDefaultLayoutPath(ctlX, item.AppPath, item.UserId);
                    // An existing file is replaced only after the user answers Yes; No keeps the
                    // old file and skips the save.
                    if (File.Exists(sPath))
                    {
                        DialogResult result = SDLayoutHelper.DisplayDialog(ctlX.FindForm(), "Bestehendes Layout löschen ?", "ZenlaVik");
                        if (result == DialogResult.No)
                        {
                            return;
                        }

                        File.Delete(sPath);
                    }

                    SDLayoutHelper.SaveLayout(ctlX, sPath);
                }
            }

            protected override void OnLoadLayoutButtonClick(object sender, EventArgs e)
            {
                LayoutControl ctlX = (LayoutControl)this.OwnerControl;
                if (ctlX.Tag == null)
                {
                    return;
                }
                LayoutHelperItem item = (LayoutHelperItem)ctlX.Tag;
                if (!string.IsNullOrEmpty(item.AppPath))
                {
                    string sPath = GetDefaultLayoutPath(ctlX, item.AppPath, item.UserId);
                    // A missing file is ignored and the current layout stays.
                    if (File.Exists(sPath))
                    {
                        SDLayoutHelper.LoadLayout(ctlX, sPath);
                    }
                }
            }
        }
        
        /// <summary>
        /// Returns the user's Yes or No from a question box owned by the given window.
        /// </summary>
        private static DialogResult DisplayDialog(IWin32Window frmX, string sText, string sCaption)
        {
            return SDMessageBox.Show(frmX, sText, sCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        public static void SaveLayout(LayoutControl ctlX, string sPath)
        {
            ctlX.SaveLayoutToXml(sPath);
        }

        public static void LoadLayout(LayoutControl ctlX, string sPath)
        {
            ctlX.RestoreLayoutFromXml(sPath);
        }

        /// <summary>
        /// Example: layoutControl1 on frmStarter for user USR gives
        /// &lt;AppPath&gt;\Layout\layoutControl1_frmStarter_USR.xml. The control must be on a form
        /// here as well.
        /// </summary>
        public static string GetDefaultLayoutPath(LayoutControl ctlX, string sAppPath, string sUserId)
        {
            return Routines.AddSlashToPath(sAppPath, true) + "Layout\\" + ctlX.Name + "_" + ctlX.FindForm().Name + "_" + sUserId + ".xml";
        }

        public static void ResetLayout(LayoutControl ctlX)
        {
            ctlX.SetDefaultLayout();
            ctlX.RestoreDefaultLayout();
        }

        /// <summary>
        /// Runs whenever the context menu is shown. The caption search stops the delete entry from
        /// being added a second time to a menu that already holds it.
        /// </summary>
        private static void ctlX_ShowContextMenu(object sender, LayoutMenuEventArgs e)
        {
            bool bFound = false;
            for (int i = 0; i < e.Menu.Items.Count; i++)
            {
                if (e.Menu.Items[i].Caption == "Layout löschen")
                {
                    bFound = true;
                    break;
                }
            }
            if (!bFound)
	        {
                LayoutControl ctlX = (LayoutControl)sender;
                LayoutHelperItem item = null;
                if (ctlX.Tag != null)
                {
                    item = (LayoutHelperItem)ctlX.Tag;
                }
                e.Menu.Items.BeginUpdate();
                DXMenuItem tsiX = new DXMenuItem("Layout löschen");
                // The entry carries its LayoutControl in Tag because the static click handler has
                // no other way to find it.
                tsiX.Tag = sender;
                if (item != null)
                {
                    tsiX.Image = item.ContextMenuImage;
                }
                tsiX.Click += new EventHandler(tsiXEntry_Click);
                e.Menu.Items.Add(tsiX);
                e.Menu.Items.EndUpdate();
            }
        }

        /// <summary>
        /// After a Yes, deletes the per-user file and then resets the layout; No cancels both
        /// steps. A control without a Tag cancels everything, while an empty AppPath skips the file
        /// step and still resets.
        /// </summary>
        private static void tsiXEntry_Click(object sender, EventArgs e)
        {
            DXMenuItem tsiXEntry = sender as DXMenuItem;
            if (tsiXEntry.Tag != null)
            {
                LayoutControl ctlX = (LayoutControl)tsiXEntry.Tag;
                if (ctlX.Tag == null)
                {
                    return;
                }
                LayoutHelperItem item = (LayoutHelperItem)ctlX.Tag;
                if (!string.IsNullOrEmpty(item.AppPath))
                {
                    string sPath = GetDefaultLayoutPath(ctlX, item.AppPath, item.UserId);
                    if (File.Exists(sPath))
                    {
                        DialogResult result = DisplayDialog(ctlX.FindForm(), "Bestehendes Layout löschen ?", "ZenlaVik");
                        if (result == DialogResult.No)
                        {
                            return;
                        }

                        File.Delete(sPath);
                    }
                }
                ResetLayout(ctlX);
                
            }
        }

        /// <summary>
        /// Klasse zum Setzen der Properties eines Layout Controls
        /// </summary>
        public class LayoutHelperItem
        {
            /// <summary>
            /// The defaults are an empty path, an empty user and no image, so the parameterless
            /// constructor leaves save, load and file deletion inactive until AppPath is set.
            /// </summary>
            private Image mMenuImage = null;
            private string msAppPath = "";
            private string msUserId = "";

            public LayoutHelperItem()
            { }

            public LayoutHelperItem(string sAppPath, string sUserId)
            {
                msAppPath = sAppPath;
                msUserId = sUserId;
            }

            public LayoutHelperItem(string sAppPath, string sUserId, Image imgMenue)
            {
                msAppPath = sAppPath;
                msUserId = sUserId;
                mMenuImage = imgMenue;
            }

            /// <summary>
            /// Anwendungsverzeichnis
            /// </summary>
            public string AppPath
            {
                get { return msAppPath; }
                set { msAppPath = value; }
            }

            /// <summary>
            /// Aktuell eingeloggter Benutzer
            /// </summary>
            public string UserId
            {
                get { return msUserId; }
                set { msUserId = value; }
            }

            /// <summary>
            /// Set the image used for the context menu
            /// </summary>
            public Image ContextMenuImage
            {
                get { return this.mMenuImage; }
                set { this.mMenuImage = value; }
            }

        }
    }
    
}
