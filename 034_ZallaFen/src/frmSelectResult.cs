/*
 * Shows a DataTable in a read-only DevExpress banded grid form, either modeless or as a modal
 * dialog with OK and Cancel buttons, with an optional "Status" check column the user can toggle.
 * The static Show overloads build the form through one of four constructors, record it as the
 * current form, optionally set position and size, and display it. The Load handler then runs
 * skins, grid setup, panel setup and sizing, in that order. Results come back through the public
 * result and dtReturn fields after ShowDialog returns, or through the static DataRow_DoubleClick
 * event. A context menu, built anew on each request, offers fit, export, print, column, filter and
 * grouping actions, dispatched by item name.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.UserSkins;
using DevExpress.XtraGrid.Views.BandedGrid;

using static ZallaFen.RoutinesWin32;
using ZallaFen.Controls.IO;

namespace ZallaFen
{
    public class frmSelectResult : DevExpress.XtraEditors.XtraForm
    {


        #region "Static Routines"
        /// <summary>
        /// Holds the form most recently shown by any Show overload and is shared by all instances,
        /// so CloseCurrentForm can reach it. Only one form is tracked, so showing a second form
        /// replaces the reference to the first.
        /// </summary>
        private static frmSelectResult frmCurrent = null;

        /// <summary>
        /// Modeless variant without the button panel. The single-argument constructor leaves
        /// mbUsePanel false, so InitPanel removes the OK/Cancel panel, and this call returns
        /// nothing to the caller.
        /// </summary>
        public static void ShowSelectResult(DataTable dtRecords)
        {
            frmSelectResult frm = new frmSelectResult(dtRecords);
            ClearAndSetCurrentForm(frm);
            frm.Show();
        }
        /// <summary>
        /// Passes a null Form, so the owner overload takes its plain ShowDialog branch.
        /// </summary>
        public static DialogResult ShowSelectDialog(DataTable dtRecords)
        {
            Form nullForm = null;
            return ShowSelectDialog(dtRecords, nullForm);
        }
        /// <summary>
        /// Modal variant with the button panel. ShowDialog blocks until the form closes, so result
        /// is read only after OK, Cancel or Escape have set it or left it. result starts as Cancel,
        /// so any close other than OK reports Cancel.
        /// </summary>
        public static DialogResult ShowSelectDialog(DataTable dtRecords, Form owner)
        {
            frmSelectResult frm = new frmSelectResult(dtRecords, true);
            ClearAndSetCurrentForm(frm);

            if (owner != null)
            {
                // Wraps the owner's window handle rather than passing the Form itself; the
                // handle-based overloads use the same wrapper for owners known only by handle.
                frm.ShowDialog(new WindowWrapper(owner.Handle));
            }
            else
            {
                frm.ShowDialog();
            }
            return frm.result;
        }
        /// <summary>
        /// Unlike the Form overload, this one has no null check: the handle is always wrapped,
        /// including IntPtr.Zero.
        /// </summary>
        public static DialogResult ShowSelectDialog(DataTable dtRecords, IntPtr owner)
        {
            frmSelectResult frm = new frmSelectResult(dtRecords, true);
            ClearAndSetCurrentForm(frm);
            frm.ShowDialog(new WindowWrapper(owner));
            return frm.result;
        }

        /// <summary>
        /// Caption variants pass the text to the three-argument constructor. InitPanel shows it in
        /// the read-only text box on the bottom panel, or hides the box when the text is null or
        /// empty.
        /// </summary>
        public static DialogResult ShowSelectDialog(DataTable dtRecords, string sCaption)
        {
            Form nullForm = null;
            return ShowSelectDialog(dtRecords, sCaption, nullForm);
        }
        /// <summary>
        /// Same owner handling as the caption-free Form overload: a null owner falls back to
        /// ShowDialog without an owner.
        /// </summary>
        public static DialogResult ShowSelectDialog(DataTable dtRecords, string sCaption, Form owner)
        {
            frmSelectResult frm = new frmSelectResult(dtRecords, true, sCaption);
            ClearAndSetCurrentForm(frm);

            if (owner != null)
            {
                frm.ShowDialog(new WindowWrapper(owner.Handle));
            }
            else
            {
                frm.ShowDialog();
            }
            return frm.result;
        }
        public static DialogResult ShowSelectDialog(DataTable dtRecords, string sCaption, IntPtr owner)
        {
            frmSelectResult frm = new frmSelectResult(dtRecords, true, sCaption);
            ClearAndSetCurrentForm(frm);
            frm.ShowDialog(new WindowWrapper(owner));
            return frm.result;
        }


        /// <summary>
        /// Modeless, but with the panel, so OK and Cancel are visible; their clicks set result and
        /// dtReturn on an instance the caller never receives.
        /// </summary>
        public static void ShowSelectResult(DataTable dtRecords, string sCaption)
        {
            frmSelectResult frm = new frmSelectResult(dtRecords, true, sCaption);
            ClearAndSetCurrentForm(frm);
            frm.Show();
        }

        /// <summary>
        /// Only the start position changes. bSetSize stays true, so SetSize may still resize the
        /// form at load and call CenterToScreen, which replaces the requested position.
        /// </summary>
        public static void ShowSelectResult(DataTable dtRecords, FormStartPosition startpos)
        {
            frmSelectResult frm = new frmSelectResult(dtRecords);
            frm.StartPosition = startpos;
            ClearAndSetCurrentForm(frm);
            frm.Show();
        }
        public static DialogResult ShowSelectDialog(DataTable dtRecords, FormStartPosition startpos)
        {
            // An empty caption makes InitPanel hide the caption box.
            return ShowSelectDialog(dtRecords, startpos, "");
        }
        public static DialogResult ShowSelectDialog(DataTable dtRecords, FormStartPosition startpos, string sCaption)
        {
            // No owner is passed, so the dialog opens with plain ShowDialog.
            frmSelectResult frm = new frmSelectResult(dtRecords, true, sCaption);
            frm.StartPosition = startpos;
            ClearAndSetCurrentForm(frm);
            frm.ShowDialog();
            return frm.result;
        }

        /// <summary>
        /// The argument order differs from the five-parameter overload: Height and Width come first
        /// here. They are forwarded with Top and Left set to 0, which the final overload treats as
        /// not given.
        /// </summary>
        public static void ShowSelectResult(DataTable dtRecords, Int32 Height, Int32 Width)
        {
            ShowSelectResult(dtRecords, 0, 0, Height, Width);
        }
        /// <summary>
        /// Also forwards Top and Left as 0 and an empty caption, but keeps the given owner handle.
        /// </summary>
        public static void ShowSelectResult(DataTable dtRecords, Int32 Height, Int32 Width, IntPtr owner)
        {
            ShowSelectResult(dtRecords, 0, 0, Height, Width, "", owner);
        }
        /// <summary>
        /// Chains to the caption overload and then to the owner overload with IntPtr.Zero, so every
        /// positional ShowSelectResult call ends in the seven-argument version.
        /// </summary>
        public static void ShowSelectResult(DataTable dtRecords, Int32 Top, Int32 Left, Int32 Height, Int32 Width)
        {
            ShowSelectResult(dtRecords, Top, Left, Height, Width, "");
        }
        public static DialogResult ShowSelectDialog(DataTable dtRecords, Int32 Top, Int32 Left, Int32 Height, Int32 Width)
        {
            // Chains through the caption overload to the owner overload with IntPtr.Zero.
            return ShowSelectDialog(dtRecords, Top, Left, Height, Width, "");
        }
        public static DialogResult ShowSelectDialog(DataTable dtRecords, Int32 Top, Int32 Left, Int32 Height, Int32 Width, string sCaption)
        {
            return ShowSelectDialog(dtRecords, Top, Left, Height, Width, sCaption, IntPtr.Zero);
        }
        /// <summary>
        /// Uses a Manual start position, then applies each of Top, Left, Height and Width only when
        /// it is greater than 0; 0 or a negative value keeps the designer value. Example: Top 0,
        /// Left 150, Height 500, Width 0 sets only Left and Height. A Top or Left of exactly 0
        /// therefore cannot be requested here.
        /// </summary>
        public static DialogResult ShowSelectDialog(DataTable dtRecords, Int32 Top, Int32 Left, Int32 Height, Int32 Width, string sCaption, IntPtr owner)
        {
            frmSelectResult frm = new frmSelectResult(dtRecords, true, sCaption);
            frm.StartPosition = FormStartPosition.Manual;
            if (Top > 0) frm.Top = Top;
            if (Left > 0) frm.Left = Left;
            if (Height > 0) frm.Height = Height;
            if (Width > 0) frm.Width = Width;
            // Clearing bSetSize stops SetSize in the Load handler from recomputing the width and
            // recentering, which would undo the explicit placement.
            frm.bSetSize = false;
            ClearAndSetCurrentForm(frm);
            frm.ShowDialog(new WindowWrapper(owner));
            return frm.result;
        }


        public static void ShowSelectResult(DataTable dtRecords, Int32 Top, Int32 Left, Int32 Height, Int32 Width, string sCaption)
        {
            ShowSelectResult(dtRecords, Top, Left, Height, Width, sCaption, IntPtr.Zero);
        }

        /// <summary>
        /// Modeless counterpart of the positional dialog. It uses the same rule for non-positive
        /// values and also suppresses automatic sizing.
        /// </summary>
        public static void ShowSelectResult(DataTable dtRecords, Int32 Top, Int32 Left, Int32 Height, Int32 Width, string sCaption, IntPtr owner)
        {
            frmSelectResult frm = new frmSelectResult(dtRecords, true, sCaption);
            frm.StartPosition = FormStartPosition.Manual;
            if (Top > 0) frm.Top = Top;
            if (Left > 0) frm.Left = Left;
            if (Height > 0) frm.Height = Height;
            if (Width > 0) frm.Width = Width;
            frm.bSetSize = false;
            ClearAndSetCurrentForm(frm);
            frm.Show(new WindowWrapper(owner));
        }


        /// <summary>
        /// These variants return the table instead of a DialogResult. dtReturn is set only by the
        /// OK button, so Cancel, Escape or closing the window returns null. With bUseStatusColumn
        /// true, the caller's own table gains a "Status" column if it had none, whether or not OK
        /// is pressed, because the form binds that same table object.
        /// </summary>
        public static DataTable ShowSelectDialog(DataTable dtRecords, string sCaption, IntPtr owner, Boolean bUseStatusColumn)
        {
            frmSelectResult frm = new frmSelectResult(dtRecords, true, sCaption, bUseStatusColumn);
            ClearAndSetCurrentForm(frm);
            frm.ShowDialog(new WindowWrapper(owner));
            return frm.dtReturn;
        }
        /// <summary>
        /// Combines the non-positive-value rule of the positional overloads with the null-unless-OK
        /// return of the status-column overloads.
        /// </summary>
        public static DataTable ShowSelectDialog(DataTable dtRecords, Int32 Top, Int32 Left, Int32 Height, Int32 Width, string sCaption, IntPtr owner, Boolean bUseStatusColumn)
        {
            frmSelectResult frm = new frmSelectResult(dtRecords, true, sCaption, bUseStatusColumn);
            frm.StartPosition = FormStartPosition.Manual;
            if (Top > 0) frm.Top = Top;
            if (Left > 0) frm.Left = Left;
            if (Height > 0) frm.Height = Height;
            if (Width > 0) frm.Width = Width;
            frm.bSetSize = false;
            ClearAndSetCurrentForm(frm);
            frm.ShowDialog(new WindowWrapper(owner));
            return frm.dtReturn;
        }

        /// <summary>
        /// Replaces the tracked reference; it neither closes nor disposes the previously tracked
        /// form.
        /// </summary>
        private static void ClearAndSetCurrentForm(frmSelectResult frmX)
        {
            frmCurrent = null;
            frmCurrent = frmX;
        }

        /// <summary>
        /// Closes only the most recently shown form; earlier ones stay open. The reference is not
        /// cleared here.
        /// </summary>
        public static void CloseCurrentForm()
        {
            if (frmCurrent != null)
            {
                frmCurrent.Close();
            }
        }

        #endregion
        /// <summary>
        /// Designer container; Dispose disposes it together with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraGrid.GridControl gridRecords;
        /// <summary>
        /// The grid's only view. Its single band gridBand1 is what SetSize measures and what
        /// ShrinkMaxGridColumn walks.
        /// </summary>
        private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView gridView1;
        private DevExpress.XtraGrid.Views.BandedGrid.SDGridBand gridBand1;
        /// <summary>
        /// The table passed to the constructor, bound directly as the grid's data source. SetupGrid
        /// may add a Status column to it, and ToggleStatus writes into its rows.
        /// </summary>
        private DataTable dtResult;
        /// <summary>
        /// Bottom strip holding the caption box and the OK/Cancel buttons. When mbUsePanel is false
        /// it is removed from the form entirely.
        /// </summary>
        private Panel pnlBottom;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOK;

        /// <summary>
        /// Handles caught exceptions. Setup, sizing and menu dispatch use DoNothing, so a failure
        /// there leaves the form in whatever state it had reached.
        /// </summary>
        private ExHandler mclsExHandler = new ExHandler();

        #region "Callbackevents"
        /// <summary>
        /// Static, so a handler subscribed once receives double-clicks from every instance. The
        /// empty initial delegate lets gridRecords_DoubleClick raise the event without a null
        /// check.
        /// </summary>
        public static event EventHandler<DataGridRowEventArgs> DataRow_DoubleClick = delegate { };

        #endregion
        #region "Properties"

        /// <summary>
        /// Set only by btnOK_Click, to the grid's data source, which is the dtResult table
        /// including any Status edits; otherwise it stays null.
        /// </summary>
        public DataTable dtReturn;
        /// <summary>
        /// Defaults to Cancel, so every close other than OK reports Cancel.
        /// </summary>
        public DialogResult result = DialogResult.Cancel;
        /// <summary>
        /// Read by SetSize during Load. The positional overloads clear it after construction and
        /// before showing, which is the only point where changing it has an effect.
        /// </summary>
        public Boolean bSetSize = true;
        /// <summary>
        /// When true, SetupGrid adds and configures the Status column, and a double-click toggles
        /// status instead of raising DataRow_DoubleClick.
        /// </summary>
        private Boolean mbUseStatusColumn = false;
        private string msCaption = "";
        private SDMultiLineTextBox txtCaption;

        #endregion

        #region "Constructors"
        /// <summary>
        /// True only when a constructor receives true. The single-argument constructor, used by two
        /// of the ShowSelectResult overloads, leaves it false.
        /// </summary>
        private Boolean mbUsePanel = false;
        /// <summary>
        /// Each constructor calls InitializeComponent and then only stores its arguments. Binding
        /// and layout wait for the Load event, so values set on the instance between construction
        /// and Show, such as StartPosition, bSetSize or size, are already in place when Load runs.
        /// </summary>
        public frmSelectResult(DataTable dtRecords)
        {
            InitializeComponent();
            mbUsePanel = false;
            dtResult = dtRecords;
        }

        public frmSelectResult(DataTable dtRecords, Boolean bUsePanel)
        {
            InitializeComponent();
            mbUsePanel = bUsePanel;
            dtResult = dtRecords;
        }

        public frmSelectResult(DataTable dtRecords, Boolean bUsePanel, string sCaption)
        {
            InitializeComponent();
            mbUsePanel = bUsePanel;
            msCaption = sCaption;
            dtResult = dtRecords;
        }

        public frmSelectResult(DataTable dtRecords, Boolean bUsePanel, string sCaption, Boolean bUseStatusColum)
        {
            InitializeComponent();
            mbUsePanel = bUsePanel;
            msCaption = sCaption;
            mbUseStatusColumn = bUseStatusColum;
            dtResult = dtRecords;
        }

        /// <summary>
        /// Standard designer disposal: releases the component container only when disposing
        /// explicitly, then lets the base form dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Order matters. SetupGrid binds and best-fits the columns before SetSize reads the band
        /// width, and InitPanel removes the unused panel before the form is sized.
        /// </summary>
        private void frmSelectResult_Load(object sender, EventArgs e)
        {
            InitSkins();
            SetupGrid();
            InitPanel();
            SetSize();
        }
        #endregion

        #region "Form-Routines"
        /// <summary>
        /// Enables skinned form borders and registers the Office, bonus and one further skin
        /// assembly with the DevExpress skin manager. It runs on every form load.
        /// </summary>
        private void InitSkins()
        {
            DevExpress.Skins.SkinManager.EnableFormSkins();
            DevExpress.UserSkins.OfficeSkins.Register();
            DevExpress.UserSkins.BonusSkins.Register();
            DevExpress.Skins.SkinManager.Default.RegisterAssembly(typeof(DevExpress.UserSkins.ZenlaVikSkins).Assembly);
        }
        private void InitPanel()
        {
            try
            {
                // A null or empty caption hides the box; otherwise it shows the text read-only.
                if (string.IsNullOrEmpty(msCaption))
                {
                    txtCaption.Visible = false;
                }
                else
                {
                    txtCaption.Text = msCaption;
                }
                // Without the panel there are no OK/Cancel buttons, so the form can only be closed
                // by Escape or the window frame, and result stays Cancel.
                if (!mbUsePanel)
                {
                    this.Controls.Remove(pnlBottom);
                    gridRecords.Dock = DockStyle.Fill;
                }
            }
            catch (Exception ex)
            {
                mclsExHandler.HandleException(ex, ExHandler.enuExHandling.DoNothing);
            }
        }
        /// <summary>
        /// Sets the width to the band width plus 50 pixels, but only when the screen's working area
        /// is wider than the current form and the new width fits. Example: working area 1920 and
        /// band 900 give a width of 950, then the form is centered. If the band were 2000, the
        /// widest column is capped at 200 and the check is repeated; if it still does not fit, the
        /// form keeps its size. The height is never changed.
        /// </summary>
        private void SetSize()
        {
            try
            {
                if (bSetSize)
                {
                    // Measures against the screen that currently shows the form, using its working
                    // area.
                    Screen curScreen = Screen.FromControl(this);
                    if (curScreen.WorkingArea.Width > this.Width)
                    {
                        if (gridBand1.Width + 50 < curScreen.WorkingArea.Width)
                        {
                            this.Width = gridBand1.Width + 50;
                            this.CenterToScreen();
                        }
                        else
                        {
                            //Versuchen, die grösste Splate zu verkleinern (max. 200 Pixels)
                            ShrinkMaxGridColumn(200);
                            if (gridBand1.Width + 50 < curScreen.WorkingArea.Width)
                            {
                                this.Width = gridBand1.Width + 50;
                                this.CenterToScreen();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                mclsExHandler.HandleException(ex, ExHandler.enuExHandling.DoNothing);
            }
        }
        /// <summary>
        /// Walks the band's columns, keeping the one whose visible width beats the running maximum,
        /// then caps that column at iMaxSize if it is wider. Only one column changes, so several
        /// wide columns can still leave the band too wide. With no columns, nothing changes.
        /// </summary>
        private void ShrinkMaxGridColumn(Int32 iMaxSize)
        {
            Int32 iMaxColWidth = 0;
            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn clsMaxColumn = null;

            for (Int32 i = 0; i < gridBand1.Columns.Count; i++)
            {
                if (gridBand1.Columns[i].VisibleWidth > iMaxColWidth)
                {
                    iMaxColWidth = gridBand1.Columns[i].Width;
                    clsMaxColumn = gridBand1.Columns[i];
                }
            }

            if (iMaxColWidth > iMaxSize)
            {
                clsMaxColumn.Width = iMaxSize;
            }
        }
        private void SetupGrid()
        {
            try
            {
                // Both update blocks hold repainting while columns are created and changed; the
                // EndUpdate calls at the end apply everything together.
                this.gridRecords.BeginUpdate();
                this.gridView1.BeginUpdate();

                // Checking Contains first means reopening on the same table does not add a second
                // column. SetOrdinal(0) makes Status the first column of the table.
                if (mbUseStatusColumn && !dtResult.Columns.Contains("Status"))
                {
                    dtResult.Columns.Add("Status", Type.GetType("System.String"));
                    dtResult.Columns["Status"].SetOrdinal(0);
                }
                gridRecords.DataSource = dtResult;

                // PopulateColumns creates one grid column per table column, which is why Status
                // has to be added to the table before this call.
                gridView1.PopulateColumns();
                this.gridRecords.RefreshDataSource();

                foreach (DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn clsCol in gridView1.Columns)
                {
                    // Every column is read-only and its filter-row condition matches by substring;
                    // only the Status column is made editable again below.
                    clsCol.OptionsColumn.AllowEdit = false;
                    clsCol.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;

                    if (mbUseStatusColumn && clsCol.FieldName == "Status")
                    {
                        // The check editor draws two images from a shared image list instead of a
                        // check box. ValueChecked and ValueUnchecked are the strings "1" and "0",
                        // matching the string type of the Status column.
                        ImageList imgl = SDImages.ImageLoader.GetImageList16;
                        DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit reProTask = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
                        reProTask.Name = "rep_Status";
                        this.gridRecords.RepositoryItems.Add(reProTask);
                        reProTask.PictureChecked = SDImages.ImageLoader.GetImageFromList(imgl, 40);
                        reProTask.PictureUnchecked = SDImages.ImageLoader.GetImageFromList(imgl, 15);
                        reProTask.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
                        reProTask.ValueChecked = "1";
                        reProTask.ValueUnchecked = "0";
                        clsCol.Width = 30;
                        clsCol.OptionsColumn.AllowEdit = true;
                        // Each change of the check state runs ToggleStatus, which writes Status
                        // for the selected row or block.
                        reProTask.CheckStateChanged += checkEdit1_CheckedChanged;
                        clsCol.ColumnEdit = reProTask;
                        clsCol.VisibleIndex = 1;
                    }
                }

                // Best-fit runs once every column exists; the resulting column widths determine
                // the gridBand1 width that SetSize reads next.
                this.gridView1.BestFitColumns();
                this.gridView1.EndUpdate();
                this.gridRecords.EndUpdate();

            }
            catch (Exception ex)
            {
                mclsExHandler.HandleException(ex, ExHandler.enuExHandling.DoNothing);
            }
        }

        /// <summary>
        /// Sets the group row text to "Caption: value (Anzahl = n)", where n comes from
        /// GetChildRowCount. A column without a caption falls back to its ToString. Example:
        /// caption "Typ", value "A" and three rows give "Typ: A (Anzahl = 3)".
        /// </summary>
        private void bandedGridView1_CustomDrawGroupRow(object sender, DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView clsGridView = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridGroupRowInfo info = e.Info as DevExpress.XtraGrid.Views.Grid.ViewInfo.GridGroupRowInfo;
            string GroupCaption = info.Column.Caption;
            if (string.IsNullOrEmpty(info.Column.Caption))
            {
                GroupCaption = info.Column.ToString();
            }
            info.GroupText = GroupCaption + ": " + DataHandler.CString(info.EditValue) + " (Anzahl = " + clsGridView.GetChildRowCount(e.RowHandle) + ")";
        }
        /// <summary>
        /// Only row and column menu requests open the custom menu, shown at the hit point on the
        /// grid; other menu types are left as they are.
        /// </summary>
        private void bandedGridView1_ShowGridMenu(object sender, DevExpress.XtraGrid.Views.Grid.GridMenuEventArgs e)
        {
            try
            {
                // Check the menu's type.
                if (e.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.Row || e.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.Column)
                {
                    // Show the grid's own menu.
                    ContextMenue().Show(this.gridRecords, e.HitInfo.HitPoint);
                }
            }
            catch (Exception ex)
            {
                mclsExHandler.ShowException(ex);
            }
        }
        /// <summary>
        /// Builds a new menu on every call. Item names must match the case labels in
        /// HandleGridToolStripMenuItem_Click, because dispatch goes by Name, not by Text. All menu
        /// items share one Click handler. If construction throws, the method returns null.
        /// </summary>
        public ContextMenuStrip ContextMenue()
        {
            try
            {
                ContextMenuStrip tsM = new ContextMenuStrip();
                tsM.Name = "GridStandard";
                tsM.Font = GlobalSettings.WinFormsDefaultFont;

                //ToStrip ###################
                ToolStripMenuItem tstMX = new ToolStripMenuItem();
                tstMX.Name = "BestSize";
                tstMX.Text = "Beste Größe";
                tstMX.Font = tsM.Font;
                tstMX.Click += ToolStripMenuItem_Click;

                tsM.Items.Add(tstMX);
                //ToStrip ###################
                tstMX = new ToolStripMenuItem();
                tstMX.Name = "Export";
                tstMX.Text = "exportieren...";
                tstMX.Font = tsM.Font;
                tstMX.Click += ToolStripMenuItem_Click;

                tsM.Items.Add(tstMX);

                //ToStrip ###################
                tstMX = new ToolStripMenuItem();
                tstMX.Name = "Druck";
                tstMX.Text = "Liste drucken...";
                tstMX.Font = tsM.Font;
                tstMX.Click += ToolStripMenuItem_Click;

                tsM.Items.Add(tstMX);


                //ToolStripSepererator ###################
                ToolStripSeparator tstMSep1 = new ToolStripSeparator();
                tstMSep1.Name = "Seperator1";

                tsM.Items.Add(tstMSep1);

                tstMX = new ToolStripMenuItem();
                tstMX.Name = "FieldList";
                tstMX.Text = "Spaltenauswahl";
                tstMX.Font = tsM.Font;
                tstMX.Click += ToolStripMenuItem_Click;

                tsM.Items.Add(tstMX);


                //ToStrip ###################
                tstMX = new ToolStripMenuItem();
                tstMX.Name = "FilterEditor";
                tstMX.Text = "Filter bearbeiten";
                tstMX.Font = tsM.Font;
                tstMX.Click += ToolStripMenuItem_Click;

                tsM.Items.Add(tstMX);

                tstMX = new ToolStripMenuItem();
                tstMX.Name = "FilterZeile";
                tstMX.Text = "Filterzeile ";
                tstMX.Font = tsM.Font;
                tstMX.Click += ToolStripMenuItem_Click;

                tsM.Items.Add(tstMX);

                // The search box does not use the shared Click handler; pressing Enter in it
                // applies a filter through tstX_TextField_EnterPressed.
                SDToolStripTextBox tstX = new SDToolStripTextBox();
                tstX.Name = "FilterValue";
                tstX.Caption = "Suchbegriff:";
                tstX.SetFont(tsM.Font);
                tstX.TextField_EnterPressed += tstX_TextField_EnterPressed;
                tsM.Items.Add(tstX);

                //ToolStripSepererator ###################
                tstMSep1 = new ToolStripSeparator();
                tstMSep1.Name = "Seperator2";

                tsM.Items.Add(tstMSep1);

                tstMX = new ToolStripMenuItem();
                tstMX.Name = "GroupPanel";
                tstMX.Text = "Gruppierungsfeld anzeigen";
                tstMX.Font = tsM.Font;
                tstMX.Click += ToolStripMenuItem_Click;

                tsM.Items.Add(tstMX);

                return tsM;
            }
            catch
            {
                return null;
            }
        }

        private void checkEdit1_CheckedChanged(object sender, EventArgs e)
        {
            ToggleStatus();
        }
        private void ToggleStatus()
        {
            try
            {
                // Only the first selected row decides the new value: its Status is read and
                // inverted. Example, with no PosType column: if the first row holds "1" and others
                // are mixed, all selected rows become "0".
                int[] handles = gridView1.GetSelectedRows();
                if (handles.Length > 0)
                {
                    int iCurRow = handles[0];
                    string sStatus = gridView1.GetRowCellValue(handles[0], "Status").ToString();
                    if (DataHandler.CBoolean(sStatus))
                    {
                        sStatus = "0";
                    }
                    else
                    {
                        sStatus = "1";
                    }

                    // With a PosType column, a row of type A, M, G, R, S, V or L is toggled alone.
                    // Any other type starts a block toggle that copies the new status down the
                    // table.
                    if (dtResult.Columns.Contains("PosType"))
                    {
                        string sPosType = gridView1.GetRowCellValue(handles[0], "PosType").ToString();
                        if (sPosType == "A" || sPosType == "M" || sPosType == "G" || sPosType == "R" || sPosType == "S" ||
                            sPosType == "V" || sPosType == "L")
                        {
                            gridView1.SetRowCellValue(handles[0], "Status", sStatus);
                        }
                        else
                        {
                            // j is an index into dtResult.Rows, starting at the selected row's
                            // own position there, so the walk follows the table's own row order up
                            // to its last row.
                            Int32 iStart = dtResult.Rows.IndexOf(gridView1.GetDataRow(iCurRow));
                            Int32 iMax = dtResult.Rows.Count;
                            for (Int32 j = iStart; j < iMax; j++)
                            {
                                if (j == iStart)
                                {
                                    // The start row is written through the view and later rows
                                    // straight into the DataTable; both routes change rows of the
                                    // same bound table.
                                    gridView1.SetRowCellValue(iCurRow, "Status", sStatus);
                                }
                                else
                                {
                                    string sPos = DataHandler.CString(dtResult.Rows[j]["PosType"]);
                                    if (sPos == "H")
                                    {
                                        break;
                                    }
                                    else if ((sPos == "T" && sPosType == "T"))
                                    {
                                        break;
                                    }
                                    else if (sPos == "S")
                                    {
                                        if (DataHandler.CInt(dtResult.Rows[j]["Indent"]) == 0 && sPosType != "H")
                                        {
                                            break;
                                        }
                                        else
                                        {
                                            dtResult.Rows[j]["Status"] = sStatus;
                                        }
                                    }
                                    else
                                    {
                                        dtResult.Rows[j]["Status"] = sStatus;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Without PosType, every selected row gets the first row's inverted value.
                        // The empty catch below means any failure simply stops the toggle where it
                        // is.
                        for (Int32 j = 0; j < handles.Length; j++)
                        {
                            gridView1.SetRowCellValue(handles[j], "Status", sStatus);
                        }
                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Passes the typed text to GridViewFilterHelper as the active filter, then hides the menu
        /// that contains the box. The is-checks accept any GridView, since both banded views derive
        /// from GridView.
        /// </summary>
        private void tstX_TextField_EnterPressed(object sender, EventArgs e)
        {
            try
            {
                SDToolStripTextBox tstTxt = sender as SDToolStripTextBox;
                string sValue = tstTxt.ControlText;

                if (gridRecords.MainView is DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView
                    || gridRecords.MainView is DevExpress.XtraGrid.Views.BandedGrid.BandedGridView
                    || gridRecords.MainView is DevExpress.XtraGrid.Views.Grid.GridView)
                {
                    DevExpress.XtraGrid.Views.Grid.GridView clsGridView = (DevExpress.XtraGrid.Views.Grid.GridView)gridRecords.MainView;
                    SDGridHelper.GridViewFilterHelper clsHelper = new SDGridHelper.GridViewFilterHelper(clsGridView);

                    clsHelper.ActiveFilter = sValue;
                }
                tstTxt.Owner.Hide();
            }
            catch (Exception ex)
            {
                mclsExHandler.HandleException(ex, ExHandler.enuExHandling.NormalMessage);
            }
        }
        /// <summary>
        /// Public so the menu items from ContextMenue can bind to it; forwards the clicked item to
        /// the dispatcher along with this form's grid.
        /// </summary>
        public void ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                string sObjType = sender.GetType().Name;
                ToolStripMenuItem txtC = sender as ToolStripMenuItem;
                HandleGridToolStripMenuItem_Click(this.gridRecords, txtC);
            }
            catch (Exception ex)
            {
                mclsExHandler.HandleException(ex, ExHandler.enuExHandling.NormalMessage);
            }
        }
        /// <summary>
        /// Each action except "Druck" runs only when the default view's type name is exactly
        /// AdvBandedGridView or SDAdvBandedGridView; for any other view, nothing happens.
        /// </summary>
        private void HandleGridToolStripMenuItem_Click(DevExpress.XtraGrid.GridControl grd, ToolStripMenuItem tsItem)
        {
            try
            {
                string sViewType = grd.DefaultView.GetType().Name;
                string sName = tsItem.Name;

                switch (sName)
                {
                    case "BestSize":
                        if (sViewType == "AdvBandedGridView" || sViewType == "SDAdvBandedGridView")
                        {
                            DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView clsGridView = grd.DefaultView as DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView;
                            clsGridView.BestFitColumns();
                        }
                        break;
                    // Puts every column on row index 0 of its band.
                    case "OneRow":
                        if (sViewType == "AdvBandedGridView" || sViewType == "SDAdvBandedGridView")
                        {
                            DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView clsGridView = grd.DefaultView as DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView;
                            for (Int32 i = 0; i < clsGridView.Columns.Count; i++)
                            {
                                clsGridView.Columns[i].RowIndex = 0;
                            }
                        }
                        break;
                    case "Export":
                        if (sViewType == "AdvBandedGridView" || sViewType == "SDAdvBandedGridView")
                        {
                            DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView clsGridView = grd.DefaultView as DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView;

                            string sTitel = "Grid exportieren... ";
                            string strFilter = "";
                            string strFileName = "Grid";

                            using (SaveFileDialog dlg = new SaveFileDialog())
                            {
                                strFilter += "Textdatei (TXT)|*.txt|PDF |*.pdf|Exceldatei (XLS)|*.xls|Exceldatei (XLSX)|*.xlsx|CSV Datei (CSV)|*.csv";

                                dlg.Title = sTitel;
                                dlg.Filter = strFilter;
                                dlg.AddExtension = true;
                                dlg.FileName = strFileName;
                                DialogResult getResult = dlg.ShowDialog();
                                if (getResult == DialogResult.OK)
                                {
                                    // The format is chosen from the final file name's extension.
                                    // The checks are independent ifs, so a name whose extension
                                    // matches none of the five writes no file.
                                    if (Routines.FileExtension(dlg.FileName) == "txt")
                                    {
                                        DevExpress.XtraPrinting.TextExportOptions exportOptions = new DevExpress.XtraPrinting.TextExportOptions();
                                        // Uses a semicolon as separator;
                                        // QuoteStringsWithSeparators quotes values that contain
                                        // it.
                                        exportOptions.Separator = ";";
                                        exportOptions.QuoteStringsWithSeparators = true;
                                        clsGridView.ExportToText(dlg.FileName, exportOptions);
                                    }
                                    if (Routines.FileExtension(dlg.FileName) == "pdf")
                                    {
                                        clsGridView.ExportToPdf(dlg.FileName);
                                    }
                                    if (Routines.FileExtension(dlg.FileName) == "xls")
                                    {
                                        DevExpress.XtraPrinting.XlsExportOptions exportOptions = new DevExpress.XtraPrinting.XlsExportOptions();
                                        // Suppresses the row- and column-limit warnings so large
                                        // grids export without a prompt, and exports cells in text
                                        // mode.
                                        exportOptions.Suppress256ColumnsWarning = true;
                                        exportOptions.Suppress65536RowsWarning = true;
                                        exportOptions.TextExportMode = DevExpress.XtraPrinting.TextExportMode.Text;
                                        if (clsGridView.Bands.Count > 0)
                                        {
                                            // Names the sheet after the first band's caption when
                                            // a band exists.
                                            exportOptions.SheetName = clsGridView.Bands[0].Caption;
                                        }
                                        clsGridView.ExportToXls(dlg.FileName, exportOptions);
                                    }
                                    if (Routines.FileExtension(dlg.FileName) == "xlsx")
                                    {
                                        DevExpress.XtraPrinting.XlsxExportOptions exportOptions = new DevExpress.XtraPrinting.XlsxExportOptions();
                                        exportOptions.TextExportMode = DevExpress.XtraPrinting.TextExportMode.Text;
                                        if (clsGridView.Bands.Count > 0)
                                        {
                                            exportOptions.SheetName = clsGridView.Bands[0].Caption;
                                        }
                                        clsGridView.ExportToXlsx(dlg.FileName, exportOptions);
                                    }
                                    if (Routines.FileExtension(dlg.FileName) == "csv")
                                    {
                                        // CSV bypasses the grid exporter: the view's data source
                                        // is cast to DataView, copied with ToTable and written by
                                        // Routines.ExportToCSV. A data source of another type
                                        // makes the cast throw, and the surrounding catch handles
                                        // that with DoNothing.
                                        Routines.ExportToCSV(dlg.FileName, ((DataView)clsGridView.DataSource).ToTable());
                                    }

                                }
                            }
                        }
                        break;

                    case "Druck":
                        // Print preview runs for any view type.
                        grd.ShowPrintPreview();
                        break;
                    case "FilterEditor":
                        if (sViewType == "AdvBandedGridView" || sViewType == "SDAdvBandedGridView")
                        {
                            DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView clsGridView = grd.DefaultView as DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView;
                            // Switches to the newer filter dialog before opening the editor on the
                            // focused column.
                            clsGridView.OptionsFilter.UseNewCustomFilterDialog = true;
                            clsGridView.ShowFilterEditor(clsGridView.FocusedColumn);
                        }
                        break;

                    case "FilterZeile":
                        if (sViewType == "AdvBandedGridView" || sViewType == "SDAdvBandedGridView")
                        {
                            DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView clsGridView = grd.DefaultView as DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView;
                            // Toggles the auto filter row on and off.
                            if (clsGridView.OptionsView.ShowAutoFilterRow)
                            {
                                clsGridView.OptionsView.ShowAutoFilterRow = false;
                            }
                            else
                            {
                                clsGridView.OptionsView.ShowAutoFilterRow = true;
                            }
                        }
                        break;

                    case "GroupPanel":
                        if (sViewType == "AdvBandedGridView" || sViewType == "SDAdvBandedGridView")
                        {
                            DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView clsGridView = grd.DefaultView as DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView;
                            // Toggles the group panel, which the designer starts hidden.
                            if (clsGridView.OptionsView.ShowGroupPanel)
                            {
                                clsGridView.OptionsView.ShowGroupPanel = false;
                            }
                            else
                            {
                                clsGridView.OptionsView.ShowGroupPanel = true;
                            }
                        }
                        break;

                    case "FieldList":
                        if (sViewType == "AdvBandedGridView"  || sViewType == "SDAdvBandedGridView")
                        {
                            DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView clsGridView = grd.DefaultView as DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView;
                            // Opens the column customization window for showing and hiding
                            // columns.
                            clsGridView.ColumnsCustomization();
                        }
                        break;
                    default:
                        break;

                }
            }
            catch (Exception ex)
            {
                mclsExHandler.HandleException(ex, ExHandler.enuExHandling.DoNothing);
            }
        }
        #endregion
        #region "Form handling"
        /// <summary>
        /// Grid docks Fill and the panel docks Bottom. Because the panel is added to Controls after
        /// the grid, it is docked first and the grid fills the remaining area. KeyPreview sends
        /// keys to frmSelectResult_KeyDown before the focused grid gets them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectResult));
            this.gridRecords = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.SDGridBand();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.txtCaption = new ZallaFen.Controls.IO.SDMultiLineTextBox(this.components);
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.gridRecords)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCaption.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gridRecords
            // 
            this.gridRecords.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridRecords.Location = new System.Drawing.Point(0, 0);
            this.gridRecords.MainView = this.gridView1;
            this.gridRecords.Name = "gridRecords";
            this.gridRecords.Size = new System.Drawing.Size(284, 215);
            this.gridRecords.TabIndex = 0;
            this.gridRecords.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            this.gridRecords.DoubleClick += new System.EventHandler(this.gridRecords_DoubleClick);
            // 
            // gridView1
            // 
            this.gridView1.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBand1});
            this.gridView1.GridControl = this.gridRecords;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsFilter.UseNewCustomFilterDialog = true;
            this.gridView1.OptionsView.ShowBands = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.bandedGridView1_CustomDrawGroupRow);
            this.gridView1.ShowGridMenu += new DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler(this.bandedGridView1_ShowGridMenu);
            // 
            // gridBand1
            // 
            this.gridBand1.Name = "gridBand1";
            this.gridBand1.OptionsBand.ShowCaption = false;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.txtCaption);
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Controls.Add(this.btnOK);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 215);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(284, 46);
            this.pnlBottom.TabIndex = 1;
            // 
            // txtCaption
            // 
            this.txtCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCaption.AutoScrollBar = true;
            this.txtCaption.DataField = "";
            this.txtCaption.Location = new System.Drawing.Point(7, 5);
            this.txtCaption.MaxLength = 0;
            this.txtCaption.Name = "txtCaption";
            this.txtCaption.Properties.ReadOnly = true;
            this.txtCaption.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtCaption.Size = new System.Drawing.Size(170, 36);
            this.txtCaption.TabIndex = 2;
            this.txtCaption.TypeCode = ZallaFen.Controls.ControlTypes.TypeCode.SDString;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.Location = new System.Drawing.Point(188, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(40, 40);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Image = ((System.Drawing.Image)(resources.GetObject("btnOK.Image")));
            this.btnOK.Location = new System.Drawing.Point(234, 3);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(40, 40);
            this.btnOK.TabIndex = 0;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // frmSelectResult
            // 
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.Controls.Add(this.gridRecords);
            this.Controls.Add(this.pnlBottom);
            this.KeyPreview = true;
            this.Name = "frmSelectResult";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Daten";
            this.Load += new System.EventHandler(this.frmSelectResult_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmSelectResult_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gridRecords)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtCaption.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Sets result explicitly and leaves dtReturn null.
            result = DialogResult.Cancel;
            this.Close();
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            result = DialogResult.OK;
            // dtReturn becomes the grid's bound table, so the caller gets back the same table
            // object it passed in, including any Status changes.
            dtReturn = (DataTable)gridRecords.DataSource;
            this.Close();
        }

        private void gridRecords_DoubleClick(object sender, EventArgs e)
        {
            // Only real data rows react: negative row handles and group rows are skipped.
            if ((gridView1.FocusedRowHandle >= 0) && (!gridView1.IsGroupRow(gridView1.FocusedRowHandle)))
            {
                // Without a status column, the row's DataRow goes to the static event; with one,
                // the double-click toggles status and the event is not raised.
                if (!mbUseStatusColumn)
                {
                    DataRow_DoubleClick(sender, new DataGridRowEventArgs(gridView1.GetDataRow(gridView1.FocusedRowHandle)));
                }
                else
                {
                    ToggleStatus();
                }
            }
        }

        private void frmSelectResult_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Escape closes without touching result, so a dialog closed this way reports
                // Cancel.
                if (e.KeyCode == Keys.Escape)
                {
                    e.Handled = true;
                    this.Close();
                }
                // Ctrl+F hands the grid to SDGridHelper.FilterSearch. Exceptions from either key
                // are ignored.
                if (e.Control && e.KeyCode == Keys.F)
                {
                    SDGridHelper.FilterSearch(gridRecords);
                    e.Handled = true;
                }
            }
            catch (Exception)
            { }
        }
        #endregion
    }
}
