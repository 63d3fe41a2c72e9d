// Stand-in for DevExpress.XtraEditors (DevExpress is not served by any registry here): only the members that the project's code calls, built on System.Windows.Forms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using System.Linq;

namespace DevExpress.XtraEditors
{
    public enum HighlightStyle { Default, Standard, Skinned }
    public enum ImageLocation { Default, TopCenter, TopLeft, TopRight, MiddleCenter, MiddleLeft, MiddleRight, BottomCenter, BottomLeft, BottomRight }
    public enum HotTrackSelectMode { SelectItemOnHotTrack, SelectItemOnClick, SelectItemOnHotTrackEx }

    public partial class XtraForm : Form
    {
        public XtraForm()
        {
            LookAndFeel = new DevExpress.LookAndFeel.UserLookAndFeel(this);
        }
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public DevExpress.Skins.XtraForm.FormPainter FormPainter { get; private set; }
        // While the form loads it is not on the screen yet: an editor's Focus() there takes effect once Load is through,
        // so the values Load puts into the editor are not taken for typing.
        internal bool Loading;
        internal TextEdit PendingFocus;
        protected override void OnLoad(EventArgs e) { Loading = true; try { base.OnLoad(e); } finally { Loading = false; } PendingFocus?.Focus(); PendingFocus = null; }
        protected virtual DevExpress.Skins.XtraForm.FormPainter CreateFormBorderPainter() => new DevExpress.Skins.XtraForm.FormPainter(this, LookAndFeel);
        protected override void OnHandleCreated(EventArgs e)
        {
            FormPainter = CreateFormBorderPainter();
            if (Appearance.Options.UseForeColor)
            {
                ForeColor = Appearance.ForeColor;
            }
            if (Appearance.Options.UseBackColor)
            {
                BackColor = Appearance.BackColor;
            }
            base.OnHandleCreated(e);
        }
    }

    public partial class XtraUserControl : UserControl
    {
        public XtraUserControl()
        {
            LookAndFeel = new DevExpress.LookAndFeel.UserLookAndFeel(this);
        }
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; }
    }

    public static partial class XtraMessageBox
    {
        /// <summary>
        /// These overloads show the standard Windows Forms message box. The library instead draws
        /// its own skinned box and takes the button captions from the Localizer's XtraMessageBox
        /// strings.
        /// </summary>
        public static DialogResult Show(string text) => MessageBox.Show(text);
        public static DialogResult Show(string text, string caption) => MessageBox.Show(text, caption);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons) => MessageBox.Show(text, caption, buttons);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(text, caption, buttons, icon);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton def) => MessageBox.Show(text, caption, buttons, icon, def);
        public static DialogResult Show(IWin32Window owner, string text) => MessageBox.Show(owner, text);
        public static DialogResult Show(IWin32Window owner, string text, string caption) => MessageBox.Show(owner, text, caption);
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons) => MessageBox.Show(owner, text, caption, buttons);
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(owner, text, caption, buttons, icon);
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton def) => MessageBox.Show(owner, text, caption, buttons, icon, def);
    }

    public partial class SimpleButton : Button
    {
        DevExpress.LookAndFeel.UserLookAndFeel laf;
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel => laf ?? (laf = new DevExpress.LookAndFeel.UserLookAndFeel(this));
        SuperToolTip superTip = new SuperToolTip();
        public SuperToolTip SuperTip { get => superTip; set { superTip = value; SuperToolTip.ShowOnHover(this, value); } }
        /// <summary>
        /// Nothing here reads this Appearance, so colours and fonts set in it do not reach the
        /// button. The library paints the button with them.
        /// </summary>
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    // Button that shows its DropDownControl (a PopupMenu or a ContextMenuStrip) below itself.
    public partial class DropDownButton : SimpleButton
    {
        public object DropDownControl { get; set; }
        public void ShowDropDown()
        {
            if (DropDownControl is DevExpress.XtraBars.PopupMenu pm)
            {
                pm.ShowPopup(PointToScreen(new Point(0, Height)));
            }
            else if (DropDownControl is ContextMenuStrip cms)
            {
                cms.Show(this, 0, Height);
            }
        }
        protected override void OnClick(EventArgs e)
        {
            if (DropDownControl != null && PointToClient(MousePosition).X > Width - 18)
            {
                ShowDropDown();
                return;
            }
            base.OnClick(e);
        }
        // The drop-down part at the right side, as the library draws it: a separator and an arrow.
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (DropDownControl != null)
            {
                int x = Width - 18, y = Height / 2;
                e.Graphics.DrawLine(SystemPens.ControlDark, x, 4, x, Height - 5);
                e.Graphics.FillPolygon(SystemBrushes.ControlText, new[] { new Point(x + 5, y - 2), new Point(x + 13, y - 2), new Point(x + 9, y + 2) });
            }
        }
    }

    public delegate void ListBoxFindItemDelegate(ListBoxFindItemArgs e);
    public class ListBoxFindItemArgs : EventArgs
    {
        public ListBoxFindItemArgs(int index, string displayText)
        {
            ItemIndex = index;
            DisplayText = displayText;
        }
        public int ItemIndex { get; }
        public string DisplayText { get; }
        public bool IsFound { get; set; }
        // Walks from startIndex up or down and returns the first index the predicate marks found, or -1.
        internal static int Find(ListBox list, int startIndex, bool upDown, ListBoxFindItemDelegate predicate)
        {
            for (int i = Math.Max(0, startIndex); i >= 0 && i < list.Items.Count; i += upDown ? 1 : -1)
            {
                ListBoxFindItemArgs a = new ListBoxFindItemArgs(i, list.GetItemText(list.Items[i]));
                predicate(a);
                if (a.IsFound)
                {
                    return i;
                }
            }
            return -1;
        }
    }

    // Mono disables a form while its message box or dialog is open, and its labels, check boxes and lists then paint
    // greyed; the library's controls keep their look there. Paints the control as its own state and its containers'
    // state are, the form's state aside.
    static class FormDisabledPaint
    {
        static readonly System.Reflection.FieldInfo enabled = typeof(Control).GetField("is_enabled", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        internal delegate void WndProcHandler(ref Message m);
        internal static void Paint(Control c, ref Message m, WndProcHandler handler)
        {
            Form form = null;
            if (m.Msg == 0x000F && !c.Enabled && enabled != null)
            {
                Control q = c;
                while (!(q is Form) && q.Parent != null && (bool)enabled.GetValue(q))
                {
                    q = q.Parent;
                }
                form = q is Form f && !(bool)enabled.GetValue(f) ? f : null;
            }
            if (form != null)
            {
                enabled.SetValue(form, true);
            }
            try
            {
                handler(ref m);
            }
            finally
            {
                if (form != null)
                {
                    enabled.SetValue(form, false);
                }
            }
        }
    }

    public partial class LabelControl : Label
    {
        // The library sizes a label to its text by default (AutoSizeMode Default).
        public LabelControl()
        {
            AutoSize = true;
        }
        protected override void WndProc(ref Message m) => FormDisabledPaint.Paint(this, ref m, base.WndProc);
        SuperToolTip superTip = new SuperToolTip();
        public SuperToolTip SuperTip { get => superTip; set { superTip = value; SuperToolTip.ShowOnHover(this, value); } }
        /// <summary>
        /// As on SimpleButton, this Appearance is only stored. The label does not take its colours
        /// or font, unlike the library's label.
        /// </summary>
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public partial class PanelControl : Panel
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        /// <summary>
        /// Here every border style other than NoBorder becomes a single line and reads back as
        /// Default. The library keeps the style that was set and draws it.
        /// </summary>
        public new BorderStyles BorderStyle { get => base.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyles.NoBorder : BorderStyles.Default; set => base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
    }

    public partial class GroupControl : GroupBox
    {
        public BorderStyles BorderStyle { get; set; }
        // The caption stays on top; a caption on the left or right is shown by the group's text alone.
        public Locations CaptionLocation { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
    }

    public enum SplitFixedPanel { None, Panel1, Panel2 }

    public partial class SplitContainerControl : SplitContainer
    {
        public new SplitFixedPanel FixedPanel
        {
            get { return (SplitFixedPanel)(int)base.FixedPanel; }
            set { base.FixedPanel = (FixedPanel)(int)value; }
        }
        /// <summary>
        /// Here SplitterPosition is always the splitter's distance from Panel1. In the library it
        /// is the size of the fixed panel, so with FixedPanel set to Panel2 it counts from the
        /// other side.
        /// </summary>
        public int SplitterPosition { get => SplitterDistance; set => SplitterDistance = value; }
        SplitGroupPanel panel1, panel2;
        public new SplitGroupPanel Panel1 => panel1 ?? (panel1 = new SplitGroupPanel(this, base.Panel1));
        public new SplitGroupPanel Panel2 => panel2 ?? (panel2 = new SplitGroupPanel(this, base.Panel2));
    }

    // A panel of SplitContainerControl: unlike SplitterPanel its Height (Width) can be set, which moves the splitter.
    public class SplitGroupPanel
    {
        readonly SplitContainerControl owner;
        readonly SplitterPanel panel;
        internal SplitGroupPanel(SplitContainerControl owner, SplitterPanel panel) { this.owner = owner; this.panel = panel; }
        public Control.ControlCollection Controls => panel.Controls;
        public string Text { get => panel.Text; set => panel.Text = value; }
        public int MinSize { get => panel.MinSize; set => panel.MinSize = value; }
        public int Width { get => panel.Width; set => Resize(value, owner.Width); }
        public int Height { get => panel.Height; set => Resize(value, owner.Height); }
        void Resize(int size, int total)
        {
            owner.SplitterDistance = Math.Max(0, panel == owner.Panel1.panel ? size : total - size - owner.SplitterWidth);
        }
        public static implicit operator SplitterPanel(SplitGroupPanel p) => p.panel;
    }

    // Base of all editors: holds the value, raises EditValueChanging/EditValueChanged, owns its Properties.
    public partial class BaseEdit : Control
    {
        object editValue;
        RepositoryItem properties;
        public BaseEdit()
        {
            Size = new Size(100, 20);
        }
        public RepositoryItem Properties => properties ?? (properties = CreateProperties());
        protected virtual RepositoryItem CreateProperties() => new RepositoryItem();
        public event EventHandler EditValueChanged;
        SuperToolTip superTip = new SuperToolTip();
        public SuperToolTip SuperTip { get => superTip; set { superTip = value; SuperToolTip.ShowOnHover(this, value); } }
        public void ResetSuperTip() => SuperTip = new SuperToolTip();
        /// <summary>
        /// ToolTip is only stored, and no tip appears on hover here. The library shows this text as
        /// the editor's hint; only SuperTip is shown here.
        /// </summary>
        public string ToolTip { get; set; }
        public object MenuManager { get; set; }
        public bool IsModified { get; set; }
        // The value held before the latest change.
        public object OldEditValue { get; private set; }
        public virtual object EditValue
        {
            get => editValue;
            set
            {
                if (Equals(editValue, value))
                {
                    return;
                }
                OldEditValue = editValue;
                editValue = value;
                OnEditValueChanged();
            }
        }
        protected virtual void OnEditValueChanged()
        {
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }
        public virtual bool EditorContainsFocus => ContainsFocus;
        public override bool Focused => ContainsFocus;
        public virtual void OnPropertiesChanged()
        {
        }
        internal bool Owns(RepositoryItem item) => properties == item;
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            OnPropertiesChanged();
        }
        internal static bool IsNull(object v) => v == null || v is DBNull;
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            Properties.RaiseKeyDown(this, e);
        }
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            Properties.RaiseClick(this, e);
        }
        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            Properties.RaiseDoubleClick(this, e);
        }
        protected void Forward(Control c)
        {
            c.KeyDown += (s, e) => OnKeyDown(e);
            c.KeyUp += (s, e) => OnKeyUp(e);
            c.KeyPress += (s, e) => OnKeyPress(e);
            c.Click += (s, e) => OnClick(e);
            c.DoubleClick += (s, e) => OnDoubleClick(e);
            // Mono takes the mouse for the clicked control after the click's focus change; a modal box opened there (say
            // by a Leave handler) has taken the button's release, and the control would keep the mouse for the next
            // click anywhere. The library's editors let go of the mouse when a modal box opens: none is kept once the button is up.
            c.MouseDown += (s, e) =>
            {
                if (MouseButtons == MouseButtons.None)
                {
                    c.Capture = false;
                }
                OnMouseDown(e);
            };
            c.MouseUp += (s, e) => OnMouseUp(e);
        }
    }

    // Text editor on a hosted TextBox; typing sets EditValue, EditValue shows as formatted text.
    public partial class TextEdit : BaseEdit
    {
        protected readonly TextBox Box = new TextBox();
        bool sync;
        public TextEdit()
        {
            Box.Dock = DockStyle.Fill;
            Controls.Add(Box);
            SetStyle(ControlStyles.Selectable, false); // Tab goes into the box, as into the library's mask box
            Forward(Box);
            Box.TextChanged += (s, e) =>
            {
                if (!sync)
                {
                    if (Box.Focused)
                    {
                        IsModified = true;
                    }
                    sync = true;
                    try
                    {
                        EditValue = ParseEditText(Box.Text);
                    }
                    finally
                    {
                        sync = false;
                    }
                }
                OnTextChanged(EventArgs.Empty);
            };
            ContextMenuStrip cms = new ContextMenuStrip();
            cms.Opening += (s, e) =>
            {
                Properties.RaiseBeforeShowMenu(this, new BeforeShowMenuEventArgs(Menu));
                cms.Items.Clear();
                foreach (DevExpress.Utils.Menu.DXMenuItem it in Menu.Items)
                {
                    cms.Items.Add(it.ToToolStripItem());
                }
                e.Cancel = cms.Items.Count == 0;
            };
            Box.ContextMenuStrip = cms;
            // A menu set on the editor is shown by the inner box, as the library's mask box does: its SourceControl is the box, whose Parent is the editor.
            ContextMenuStripChanged += (s, e) =>
            {
                Box.ContextMenu = null; // Mono's box shows its own menu before any strip
                Box.ContextMenuStrip = ContextMenuStrip ?? cms;
            };
        }
        // The editor's context menu, kept between openings: the standard text commands, then what BeforeShowMenu handlers add.
        DevExpress.Utils.Menu.DXPopupMenu menu;
        DevExpress.Utils.Menu.DXPopupMenu Menu
        {
            get
            {
                if (menu == null)
                {
                    menu = new DevExpress.Utils.Menu.DXPopupMenu();
                    Localizer l = Localizer.Active;
                    menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(l.GetLocalizedString(StringId.TextEditMenuUndo), (s, e) => Box.Undo()));
                    menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(l.GetLocalizedString(StringId.TextEditMenuCut), (s, e) => Box.Cut()));
                    menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(l.GetLocalizedString(StringId.TextEditMenuCopy), (s, e) => Box.Copy()));
                    menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(l.GetLocalizedString(StringId.TextEditMenuPaste), (s, e) => Box.Paste()));
                    menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(l.GetLocalizedString(StringId.TextEditMenuDelete), (s, e) => Box.SelectedText = ""));
                    menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(l.GetLocalizedString(StringId.TextEditMenuSelectAll), (s, e) => Box.SelectAll()));
                }
                return menu;
            }
        }
        public new RepositoryItemTextEdit Properties => (RepositoryItemTextEdit)base.Properties;
        protected override RepositoryItem CreateProperties() => new RepositoryItemTextEdit(this);
        protected virtual object ParseEditText(string s) => s;
        // True while the typed text is taken over as the value.
        internal bool Typing => sync;
        protected virtual string FormatEditValue(object v) => Properties.FormatValue(v);
        protected override void OnEditValueChanged()
        {
            if (!sync)
            {
                sync = true;
                Box.Text = FormatEditValue(EditValue);
                sync = false;
            }
            base.OnEditValueChanged();
        }
        public override void OnPropertiesChanged()
        {
            // Here HideTextEditor only makes the box read-only, and the box stays visible. The
            // library hides the text region and shows the buttons alone.
            Box.ReadOnly = Properties.ReadOnly || Properties.TextEditStyle != TextEditStyles.Standard;
            Box.MaxLength = Properties.MaxLength > 0 ? Properties.MaxLength : 32767;
            Box.CharacterCasing = Properties.CharacterCasing;
            Box.PasswordChar = Properties.PasswordChar;
        }
        // Text set by code is no change by the user: the modified flag stays as it was.
        public override string Text { get => Box.Text; set { bool modified = IsModified; Box.Text = value ?? ""; IsModified = modified; } }
        public override Color BackColor { get => base.BackColor; set { base.BackColor = value; Box.BackColor = value; } }
        public int SelectionStart { get => Box.SelectionStart; set => Box.SelectionStart = value; }
        public int SelectionLength { get => Box.SelectionLength; set => Box.SelectionLength = value; }
        public string SelectedText { get => Box.SelectedText; set => Box.SelectedText = value; }
        public void SelectAll() => Box.SelectAll();
        public void DeselectAll() => Box.DeselectAll();
        public void Select(int start, int length) => Box.Select(start, length);
        public new bool Focus()
        {
            if (!(FindForm() is XtraForm f && f.Loading)) return Box.Focus();
            f.PendingFocus = this;
            return false;
        }
        public void Copy() => Box.Copy();
        public void Paste() => Box.Paste();
        public void Cut() => Box.Cut();
        public void Undo() => Box.Undo();
        public bool CanUndo => Box.CanUndo;
        // A modal box disables the open forms; when it closes, the editor that had the focus gets it back, as under
        // Windows (Mono leaves the focus nowhere, and the next keys typed are lost); not the editor being left, whose Leave showed it.
        bool focusedWhenDisabled, leaving;
        protected override void OnLeave(EventArgs e)
        {
            leaving = true;
            base.OnLeave(e);
            leaving = false;
        }
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            if (!Enabled) focusedWhenDisabled = Focused && !leaving && FindForm()?.Enabled == false;
            else if (focusedWhenDisabled) { focusedWhenDisabled = false; Focus(); }
        }
    }

    public partial class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            Box.Multiline = true;
            Box.AcceptsReturn = true;
            Box.ScrollBars = ScrollBars.Vertical;
            Size = new Size(100, 96);
            // Mono's box takes the height of one line when its window is made: the layout gives it the editor's height again.
            Box.SizeChanged += (s, e) =>
            {
                if (Box.Height != ClientSize.Height)
                {
                    PerformLayout();
                }
            };
        }
        public new RepositoryItemMemoEdit Properties => (RepositoryItemMemoEdit)base.Properties;
        protected override RepositoryItem CreateProperties() => new RepositoryItemMemoEdit(this);
        public override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            Box.WordWrap = Properties.WordWrap;
            Box.ScrollBars = Properties.ScrollBars;
        }
        public string[] Lines { get => Box.Lines; set => Box.Lines = value; }
    }

    // TextEdit with buttons at its right side; the Combo/DropDown button opens the popup.
    public partial class ButtonEdit : TextEdit
    {
        // A key the form caught while the popup is open: Enter accepts, Escape cancels, others go to the editor.
        public void SendKey(KeyEventArgs e)
        {
            if (this is PopupBaseEdit p && p.IsPopupOpen && (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape))
            {
                p.ClosePopup(e.KeyCode == Keys.Enter);
            }
            else
            {
                OnKeyDown(e);
            }
        }
        readonly FlowLayoutPanel buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Right, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false, Margin = Padding.Empty, Padding = Padding.Empty };
        public ButtonEdit()
        {
            Controls.Add(buttonPanel);
            buttonPanel.SendToBack();
            Box.BringToFront();
        }
        public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)base.Properties;
        protected override RepositoryItem CreateProperties() => new RepositoryItemButtonEdit(this);
        public event ButtonPressedEventHandler ButtonClick;
        public override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            buttonPanel.Controls.Clear();
            IEnumerable buttons = Properties.Buttons.Count > 0 ? (IEnumerable)Properties.Buttons : DefaultButtons;
            foreach (EditorButton eb in buttons)
            {
                if (!eb.Visible)
                {
                    continue;
                }
                EditorButton b0 = eb;
                Button b = new Button { Width = eb.Width > 0 ? eb.Width : 20, Dock = DockStyle.Right, Margin = Padding.Empty, Text = eb.Kind == ButtonPredefines.Glyph ? eb.Caption : ButtonText(eb.Kind), Image = eb.Image, Enabled = eb.Enabled, TabStop = false };
                b.Height = Math.Max(16, Height - 2);
                b.Click += (s, e) => PerformClick(b0);
                buttonPanel.Controls.Add(b);
            }
        }
        static string ButtonText(ButtonPredefines k)
        {
            switch (k)
            {
                case ButtonPredefines.Combo: case ButtonPredefines.DropDown: return "▾";
                case ButtonPredefines.Plus: return "+";
                case ButtonPredefines.Minus: return "-";
                case ButtonPredefines.Delete: case ButtonPredefines.Clear: return "×";
                case ButtonPredefines.OK: return "✓";
                case ButtonPredefines.Search: return "?";
                case ButtonPredefines.Right: return ">";
                case ButtonPredefines.SpinUp: return "▴";
                case ButtonPredefines.SpinDown: return "▾";
                case ButtonPredefines.Left: return "<";
                default: return "…";
            }
        }
        protected virtual EditorButton[] DefaultButtons => new EditorButton[0];
        public void PerformClick(EditorButton button)
        {
            ButtonPressedEventArgs e = new ButtonPressedEventArgs(button);
            OnClickButton(button);
            ButtonClick?.Invoke(this, e);
            Properties.RaiseButtonClick(this, e);
        }
        protected virtual void OnClickButton(EditorButton button)
        {
        }
    }

    // ButtonEdit with a drop-down: the derived editor supplies the control shown in it.
    public partial class PopupBaseEdit : ButtonEdit
    {
        ToolStripDropDown drop, closedDrop;
        public new RepositoryItemPopupBase Properties => (RepositoryItemPopupBase)base.Properties;
        protected override RepositoryItem CreateProperties() => new RepositoryItemPopupBase(this);
        public event EventHandler Popup;
        public event CancelEventHandler QueryPopUp;
        public event EventHandler Closed;
        public bool IsPopupOpen => drop != null && drop.Visible;
        protected override EditorButton[] DefaultButtons => new[] { new EditorButton(ButtonPredefines.Combo) };
        protected override void OnClickButton(EditorButton button)
        {
            if ((button.Kind == ButtonPredefines.Combo || button.Kind == ButtonPredefines.DropDown) && !Properties.ReadOnly)
            {
                if (IsPopupOpen)
                {
                    ClosePopup();
                }
                else
                {
                    // The library's button takes the editor's focus, so a choice from the list counts as the user's.
                    Focus();
                    ShowPopup();
                }
            }
        }
        protected virtual Control CreatePopupControl() => null;
        protected virtual object PopupValue() => EditValue;
        public virtual void ShowPopup()
        {
            CancelEventArgs ce = new CancelEventArgs();
            QueryPopUp?.Invoke(this, ce);
            Properties.RaiseQueryPopUp(this, ce);
            if (ce.Cancel)
            {
                return;
            }
            Control c = CreatePopupControl();
            if (c == null)
            {
                return;
            }
            c.Font = Properties.AppearanceDropDown.Font ?? Font;
            drop = new ToolStripDropDown { Padding = Padding.Empty };
            drop.Items.Add(new ToolStripControlHost(c) { Margin = Padding.Empty, Padding = Padding.Empty, AutoSize = false, Size = c.Size });
            // Mono's Close leaves the keyboard with the hidden drop-down until a click outside the place where it stood;
            // the library's popup lets go of the keyboard when it closes (also by a click beside it), so the keys reach the field below.
            drop.Closed += (s, e) =>
            {
                typeof(ToolStrip).GetProperty("KeyboardActive", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.SetValue(s, false);
                Closed?.Invoke(this, EventArgs.Empty);
            };
            Popup?.Invoke(this, EventArgs.Empty);
            drop.Show(this, new Point(0, Height));
            closedDrop?.Dispose();
            closedDrop = null;
        }
        public virtual void ClosePopup()
        {
            ClosePopup(true);
        }
        protected internal void ClosePopup(bool accept)
        {
            if (drop == null)
            {
                return;
            }
            ToolStripDropDown d = drop;
            drop = null;
            d.Close();
            if (accept)
            {
                IsModified = true;
                EditValue = PopupValue();
            }
            // Mono's message loop keeps the closed drop-down until the next click: it is disposed once the next one is open.
            closedDrop = d;
        }
        protected void CancelPopup() => ClosePopup(false);
    }

    public partial class ComboBoxEdit : PopupBaseEdit
    {
        ListBox list;
        int selectedIndex = -1;
        public new RepositoryItemComboBox Properties => (RepositoryItemComboBox)base.Properties;
        protected override RepositoryItem CreateProperties() => new RepositoryItemComboBox(this);
        public event EventHandler SelectedIndexChanged;
        public event EventHandler SelectedValueChanged;
        public event ListBoxDrawItemEventHandler DrawItem;
        public int SelectedIndex
        {
            get => selectedIndex;
            set
            {
                value = value < -1 || value >= Properties.Items.Count ? -1 : value;
                EditValue = value < 0 ? null : Properties.Items[value];
                SetIndex(value);
            }
        }
        public object SelectedItem
        {
            get => selectedIndex < 0 ? null : Properties.Items[selectedIndex];
            set => SelectedIndex = Properties.Items.IndexOf(value);
        }
        void SetIndex(int i)
        {
            if (i == selectedIndex)
            {
                return;
            }
            selectedIndex = i;
            SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
            SelectedValueChanged?.Invoke(this, EventArgs.Empty);
        }
        protected override void OnEditValueChanged()
        {
            int i = Properties.Items.IndexOf(EditValue);
            if (i < 0 && EditValue != null)
            {
                i = Properties.Items.IndexOfText(EditValue.ToString());
            }
            base.OnEditValueChanged();
            SetIndex(i);
        }
        protected override Control CreatePopupControl()
        {
            list = new ListBox { IntegralHeight = true, Width = Width };
            foreach (object o in Properties.Items)
            {
                list.Items.Add(o);
            }
            if (DrawItem != null)
            {
                list.DrawMode = DrawMode.OwnerDrawFixed;
                list.DrawItem += (s, e) =>
                {
                    if (e.Index < 0)
                    {
                        return;
                    }
                    AppearanceObject a = new AppearanceObject { ForeColor = list.ForeColor, Font = list.Font };
                    DrawItem(this, new ListBoxDrawItemEventArgs(list.Items[e.Index], e.Index, a));
                    e.DrawBackground();
                    TextRenderer.DrawText(e.Graphics, list.GetItemText(list.Items[e.Index]), a.Options.UseFont ? a.Font : e.Font, e.Bounds, (e.State & DrawItemState.Selected) != 0 ? SystemColors.HighlightText : a.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
                };
            }
            list.Height = list.ItemHeight * Math.Max(1, Math.Min(7, list.Items.Count)) + 4;
            list.SelectedIndex = selectedIndex;
            list.MouseClick += (s, e) => ClosePopup();
            list.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) ClosePopup(); else if (e.KeyCode == Keys.Escape) CancelPopup(); };
            return list;
        }
        protected override object PopupValue() => list != null && list.SelectedIndex >= 0 ? Properties.Items[list.SelectedIndex] : EditValue;
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled || Properties.ReadOnly || Properties.Items.Count == 0)
            {
                return;
            }
            if (e.KeyCode == Keys.Down && e.Alt)
            {
                ShowPopup();
            }
            else if (e.KeyCode == Keys.Down && selectedIndex < Properties.Items.Count - 1)
            {
                SelectedIndex = selectedIndex + 1;
            }
            else if (e.KeyCode == Keys.Up && selectedIndex > 0)
            {
                SelectedIndex = selectedIndex - 1;
            }
        }
    }

    public partial class ImageComboBoxEdit : ComboBoxEdit
    {
        public new RepositoryItemImageComboBox Properties => (RepositoryItemImageComboBox)base.Properties;
        protected override RepositoryItem CreateProperties() => new RepositoryItemImageComboBox(this);
        protected override string FormatEditValue(object v)
        {
            foreach (ImageComboBoxItem it in Properties.Items)
            {
                if (Equals(it.Value, v))
                {
                    return it.Description;
                }
            }
            return base.FormatEditValue(v);
        }
        protected override object PopupValue()
        {
            object o = base.PopupValue();
            return o is ImageComboBoxItem it ? it.Value : o;
        }
    }

    public partial class CalcEdit : PopupBaseEdit
    {
        /// <summary>
        /// CalcEdit supplies no popup control, so ShowPopup returns without showing anything and
        /// the drop-down button opens nothing. The library drops down a calculator.
        /// </summary>
        public new RepositoryItemCalcEdit Properties => (RepositoryItemCalcEdit)base.Properties;
        protected override RepositoryItem CreateProperties() => new RepositoryItemCalcEdit(this);
        protected override object ParseEditText(string s) => ParseNumber(s);
        internal static object ParseNumber(string s)
        {
            if (decimal.TryParse(s, NumberStyles.Any, CultureInfo.CurrentCulture, out decimal d))
            {
                return d;
            }
            return string.IsNullOrWhiteSpace(s) ? null : (object)s;
        }
        public decimal Value
        {
            get
            {
                try
                {
                    return IsNull(EditValue) ? 0m : Convert.ToDecimal(EditValue);
                }
                catch (FormatException)
                {
                    return 0m;
                }
            }
            set => EditValue = value;
        }
        public event EventHandler ValueChanged
        {
            add => EditValueChanged += value;
            remove => EditValueChanged -= value;
        }
    }

    public partial class SpinEdit : BaseSpinEdit
    {
        public new RepositoryItemSpinEdit Properties => (RepositoryItemSpinEdit)base.Properties;
        protected override EditorButton[] DefaultButtons => new[] { new EditorButton(ButtonPredefines.SpinDown), new EditorButton(ButtonPredefines.SpinUp) };
        protected override RepositoryItem CreateProperties() => new RepositoryItemSpinEdit(this);
        protected override object ParseEditText(string s) => CalcEdit.ParseNumber(s);
        public decimal Value
        {
            get
            {
                try
                {
                    return IsNull(EditValue) ? 0m : Convert.ToDecimal(EditValue);
                }
                catch (FormatException)
                {
                    return 0m;
                }
            }
            set => EditValue = Clamp(value);
        }
        decimal Clamp(decimal v)
        {
            if (Properties.MaxValue > Properties.MinValue)
            {
                v = Math.Max(Properties.MinValue, Math.Min(Properties.MaxValue, v));
            }
            return v;
        }
        public event EventHandler ValueChanged
        {
            add => EditValueChanged += value;
            remove => EditValueChanged -= value;
        }
        protected override void OnClickButton(EditorButton button)
        {
            if (Properties.ReadOnly)
            {
                return;
            }
            if (button.Kind == ButtonPredefines.Plus || button.Kind == ButtonPredefines.SpinUp)
            {
                IsModified = true;
                Value = Clamp(Value + Properties.Increment);
            }
            else if (button.Kind == ButtonPredefines.Minus || button.Kind == ButtonPredefines.SpinDown)
            {
                IsModified = true;
                Value = Clamp(Value - Properties.Increment);
            }
        }
    }

    public partial class BaseSpinEdit : ButtonEdit
    {
    }

    public partial class DateEdit : PopupBaseEdit
    {
        MonthCalendar calendar;
        public new RepositoryItemDateEdit Properties => (RepositoryItemDateEdit)base.Properties;
        protected override RepositoryItem CreateProperties() => new RepositoryItemDateEdit(this);
        protected override object ParseEditText(string s)
        {
            if (DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.None, out DateTime d))
            {
                return d;
            }
            return Properties.AllowNullInput == DefaultBoolean.False ? EditValue : null; // an editor that allows no null keeps its value
        }
        protected override string FormatEditValue(object v)
        {
            if (Equals(v, Properties.NullDate))
            {
                return "";
            }
            if (v is DateTime d)
            {
                string f = Properties.DisplayFormat.FormatString;
                return d.ToString(string.IsNullOrEmpty(f) ? "d" : f, CultureInfo.CurrentCulture);
            }
            return base.FormatEditValue(v);
        }
        public DateTime DateTime
        {
            get => EditValue is DateTime d ? d : DateTime.MinValue;
            set => EditValue = value;
        }
        protected override Control CreatePopupControl()
        {
            calendar = new MonthCalendar { MaxSelectionCount = 1, ShowWeekNumbers = Properties.ShowWeekNumbers, ShowToday = Properties.ShowToday };
            // Mono's calendar draws its days with LineLimit into cells of the font's height, which the text overfills by a pixel, so no day showed.
            ((System.Drawing.StringFormat)typeof(MonthCalendar).GetField("centered_format", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(calendar)).FormatFlags &= ~System.Drawing.StringFormatFlags.LineLimit;
            if (EditValue is DateTime d && d >= calendar.MinDate && d <= calendar.MaxDate)
            {
                calendar.SetDate(d);
            }
            calendar.DateSelected += (s, e) => ClosePopup();
            calendar.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) ClosePopup(); else if (e.KeyCode == Keys.Escape) CancelPopup(); else if (e.KeyCode == Keys.Delete && Properties.ShowClear) { calendar = null; ClosePopup(); } };
            calendar.Size = calendar.PreferredSize;
            return calendar;
        }
        protected override object PopupValue()
        {
            if (calendar == null)
            {
                return null;
            }
            DateTime d = calendar.SelectionStart.Date;
            return EditValue is DateTime old ? d + old.TimeOfDay : d;
        }
    }

    public partial class TimeEdit : BaseSpinEdit
    {
        /// <summary>
        /// TimeEdit has no spin buttons here, since its default button list is empty, and no key
        /// steps the time. The library's time editor shows spin buttons that change the hours and
        /// minutes.
        /// </summary>
        public new RepositoryItemTimeEdit Properties => (RepositoryItemTimeEdit)base.Properties;
        protected override RepositoryItem CreateProperties() => new RepositoryItemTimeEdit(this);
        protected override object ParseEditText(string s)
        {
            if (DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.NoCurrentDateDefault, out DateTime d))
            {
                return d;
            }
            return null;
        }
        protected override string FormatEditValue(object v)
        {
            if (v is DateTime d)
            {
                string f = Properties.DisplayFormat.FormatString;
                return d.ToString(string.IsNullOrEmpty(f) ? "t" : f, CultureInfo.CurrentCulture);
            }
            return base.FormatEditValue(v);
        }
        public DateTime Time
        {
            get => EditValue is DateTime d ? d : DateTime.MinValue;
            set => EditValue = value;
        }
    }

    // Lookup editor: EditValue is the ValueMember of the row picked from Properties.DataSource.
    public partial class LookUpEdit : PopupBaseEdit
    {
        ListBox list;
        public new RepositoryItemLookUpEdit Properties => (RepositoryItemLookUpEdit)base.Properties;
        protected override RepositoryItem CreateProperties() => new RepositoryItemLookUpEdit(this);
        public LookUpEdit()
        {
            Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
        }
        protected override object ParseEditText(string s) => EditValue;
        protected override string FormatEditValue(object v)
        {
            int i = Properties.GetIndexByKeyValue(v);
            return i < 0 ? (IsNull(v) ? Properties.NullText ?? "" : "") : Convert.ToString(Properties.GetRowValue(i, Properties.DisplayMember));
        }
        public void RefreshEditValue() => OnEditValueChanged();
        protected override Control CreatePopupControl()
        {
            list = new ListBox { IntegralHeight = true, Width = Width };
            for (int i = 0; i < Properties.RowCount; i++)
            {
                list.Items.Add(Convert.ToString(Properties.GetRowValue(i, Properties.DisplayMember)));
            }
            list.Height = list.ItemHeight * Math.Max(1, Math.Min(7, list.Items.Count)) + 4;
            list.SelectedIndex = Properties.GetIndexByKeyValue(EditValue);
            list.MouseClick += (s, e) => ClosePopup();
            list.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) ClosePopup(); else if (e.KeyCode == Keys.Escape) CancelPopup(); };
            return list;
        }
        protected override object PopupValue() => list != null && list.SelectedIndex >= 0 ? Properties.GetRowValue(list.SelectedIndex, Properties.ValueMember) : EditValue;
    }

    // Combo with check boxes: EditValue is the checked values joined by SeparatorChar.
    public partial class CheckedComboBoxEdit : PopupBaseEdit
    {
        CheckedListBox list;
        public new RepositoryItemCheckedComboBoxEdit Properties => (RepositoryItemCheckedComboBoxEdit)base.Properties;
        protected override RepositoryItem CreateProperties() => new RepositoryItemCheckedComboBoxEdit(this);
        public CheckedComboBoxEdit()
        {
            Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            // The library's list closed by a click beside it keeps the ticks as the editor's value.
            Closed += (s, e) => RefreshEditValue();
        }
        protected override object ParseEditText(string s) => EditValue;
        protected override string FormatEditValue(object v)
        {
            List<string> texts = new List<string>();
            foreach (CheckedListBoxItem it in Properties.GetItems())
            {
                if (it.CheckState == CheckState.Checked)
                {
                    texts.Add(it.ToString());
                }
            }
            return string.Join(Properties.SeparatorChar + " ", texts);
        }
        protected override void OnEditValueChanged()
        {
            string[] parts = Convert.ToString(EditValue).Split(Properties.SeparatorChar);
            foreach (CheckedListBoxItem it in Properties.GetItems())
            {
                it.CheckState = Array.Exists(parts, p => p.Trim() == Convert.ToString(it.Value)) ? CheckState.Checked : CheckState.Unchecked;
            }
            base.OnEditValueChanged();
        }
        public void RefreshEditValue()
        {
            List<string> vals = new List<string>();
            foreach (CheckedListBoxItem it in Properties.GetItems())
            {
                if (it.CheckState == CheckState.Checked)
                {
                    vals.Add(Convert.ToString(it.Value));
                }
            }
            EditValue = string.Join(Properties.SeparatorChar + " ", vals);
            Box.Text = FormatEditValue(EditValue);
        }
        protected override Control CreatePopupControl()
        {
            list = new CheckedListBox { CheckOnClick = true, IntegralHeight = true, Width = Width };
            foreach (CheckedListBoxItem it in Properties.GetItems())
            {
                list.Items.Add(it, it.CheckState == CheckState.Checked);
            }
            list.Height = list.ItemHeight * Math.Max(1, Math.Min(7, list.Items.Count)) + 6;
            list.ItemCheck += (s, e) => ((CheckedListBoxItem)list.Items[e.Index]).CheckState = e.NewValue;
            list.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) ClosePopup(); };
            return list;
        }
        protected override object PopupValue()
        {
            RefreshEditValue();
            return EditValue;
        }
    }

    public partial class CheckEdit : BaseEdit
    {
        readonly CheckBox box = new EditCheckBox { Dock = DockStyle.Fill, AutoCheck = true };
        class EditCheckBox : CheckBox
        {
            protected override void WndProc(ref Message m) => FormDisabledPaint.Paint(this, ref m, base.WndProc);
        }
        bool sync;
        public CheckEdit()
        {
            Controls.Add(box);
            Forward(box);
            box.CheckStateChanged += (s, e) =>
            {
                if (sync)
                {
                    return;
                }
                if (box.Focused)
                {
                    IsModified = true;
                }
                sync = true;
                EditValue = box.CheckState == CheckState.Checked ? Properties.ValueChecked : box.CheckState == CheckState.Unchecked ? Properties.ValueUnchecked : Properties.ValueGrayed;
                sync = false;
            };
            base.EditValue = false;
        }
        public new RepositoryItemCheckEdit Properties => (RepositoryItemCheckEdit)base.Properties;
        protected override RepositoryItem CreateProperties() => new RepositoryItemCheckEdit(this);
        public event EventHandler CheckedChanged;
        public event EventHandler CheckStateChanged;
        public CheckState CheckState
        {
            get => box.CheckState;
            set => EditValue = value == CheckState.Checked ? Properties.ValueChecked : value == CheckState.Unchecked ? Properties.ValueUnchecked : Properties.ValueGrayed;
        }
        public bool Checked { get => CheckState == CheckState.Checked; set => CheckState = value ? CheckState.Checked : CheckState.Unchecked; }
        // The checked state of the last value: a click has changed the box already when its value arrives here.
        bool wasChecked;
        protected override void OnEditValueChanged()
        {
            CheckState cs = Properties.StateOf(EditValue);
            sync = true;
            box.CheckState = cs;
            sync = false;
            base.OnEditValueChanged();
            CheckStateChanged?.Invoke(this, EventArgs.Empty);
            if (wasChecked != box.Checked)
            {
                wasChecked = box.Checked;
                CheckedChanged?.Invoke(this, EventArgs.Empty);
            }
        }
        public override void OnPropertiesChanged()
        {
            box.AutoCheck = !Properties.ReadOnly;
            box.ThreeState = Properties.AllowGrayed;
            // The state follows the value under the new settings (a null value shows grayed once
            // AllowGrayed is set).
            sync = true;
            box.CheckState = Properties.StateOf(EditValue);
            sync = false;
            if (Properties.Caption != null)
            {
                box.Text = Properties.Caption;
            }
        }
        public override string Text { get => box.Text; set { box.Text = value; Properties.SetCaption(value); } }
    }

    // Radio buttons built from Properties.Items; EditValue is the Value of the checked item.
    public partial class RadioGroup : BaseEdit
    {
        readonly TableLayoutPanel panel = new TableLayoutPanel { Dock = DockStyle.Fill };
        bool sync;
        public RadioGroup()
        {
            Controls.Add(panel);
        }
        public new RepositoryItemRadioGroup Properties => (RepositoryItemRadioGroup)base.Properties;
        protected override RepositoryItem CreateProperties() => new RepositoryItemRadioGroup(this);
        public event EventHandler SelectedIndexChanged;
        public int SelectedIndex
        {
            get
            {
                for (int i = 0; i < Properties.Items.Count; i++)
                {
                    if (Equals(Properties.Items[i].Value, EditValue))
                    {
                        return i;
                    }
                }
                return -1;
            }
            set => EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value].Value : null;
        }
        protected override void OnEditValueChanged()
        {
            int idx = SelectedIndex;
            sync = true;
            for (int i = 0; i < panel.Controls.Count; i++)
            {
                ((RadioButton)panel.Controls[i]).Checked = i == idx;
            }
            sync = false;
            base.OnEditValueChanged();
            SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
        }
        public override void OnPropertiesChanged()
        {
            panel.SuspendLayout();
            panel.Controls.Clear();
            int idx = SelectedIndex;
            for (int i = 0; i < Properties.Items.Count; i++)
            {
                RadioGroupItem it = Properties.Items[i];
                RadioButton rb = new RadioButton { Text = it.Description, AutoEllipsis = true, Dock = DockStyle.Fill, Margin = Padding.Empty, Checked = i == idx, Enabled = it.Enabled && !Properties.ReadOnly, Font = Font };
                rb.CheckedChanged += (s, e) =>
                {
                    if (!sync && rb.Checked)
                    {
                        IsModified = true;
                        EditValue = it.Value;
                    }
                };
                Forward(rb);
                panel.Controls.Add(rb);
            }
            Arrange();
            panel.ResumeLayout();
        }
        // Columns 0 lets the editor's size decide, as the library does: one column while its height holds every button
        // at the height the button asks for (Mono draws no caption on a button lower than its text), else as many
        // columns as the rows that fit need; captions wider than their column are shortened. Each column gets
        // the width its captions need and an even share of the rest; the rows share the height, row by row.
        void Arrange()
        {
            int n = Math.Max(1, Properties.Items.Count);
            int high = panel.Controls.Count > 0 ? panel.Controls[0].PreferredSize.Height : Font.Height;
            int fit = Math.Max(1, Math.Min(n, ClientSize.Height / high));
            int cols = Properties.Columns > 0 ? Properties.Columns : (n + fit - 1) / fit;
            int[] widths = ColumnWidths(cols);
            int rows = (n + cols - 1) / cols;
            int spare = Math.Max(0, ClientSize.Width - widths.Sum()) / cols;
            panel.ColumnCount = cols;
            panel.RowCount = rows;
            panel.ColumnStyles.Clear();
            panel.RowStyles.Clear();
            for (int c = 0; c < cols; c++)
            {
                panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, Math.Max(1, widths[c] + spare)));
            }
            for (int r = 0; r < rows; r++)
            {
                panel.RowStyles.Add(new RowStyle(SizeType.Percent, 100f / rows));
            }
        }
        // The widest caption of each column, items placed row by row.
        int[] ColumnWidths(int cols)
        {
            int[] widths = new int[cols];
            for (int i = 0; i < panel.Controls.Count; i++)
            {
                widths[i % cols] = Math.Max(widths[i % cols], panel.Controls[i].PreferredSize.Width);
            }
            return widths;
        }
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            Arrange();
        }
    }

    public partial class PictureEdit : BaseEdit
    {
        readonly PictureBox box = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom };
        public PictureEdit()
        {
            Controls.Add(box);
            Forward(box);
        }
        public new RepositoryItemPictureEdit Properties => (RepositoryItemPictureEdit)base.Properties;
        protected override RepositoryItem CreateProperties() => new RepositoryItemPictureEdit(this);
        public Image Image { get => box.Image; set => EditValue = value; }
        protected override void OnEditValueChanged()
        {
            object v = EditValue;
            if (v is byte[] bytes && bytes.Length > 0)
            {
                try
                {
                    box.Image = Image.FromStream(new System.IO.MemoryStream(bytes));
                }
                catch (ArgumentException)
                {
                    box.Image = null;
                }
            }
            else
            {
                box.Image = v as Image;
            }
            base.OnEditValueChanged();
        }
        public override void OnPropertiesChanged()
        {
            box.SizeMode = Properties.SizeMode == PictureSizeMode.Clip ? PictureBoxSizeMode.Normal : Properties.SizeMode == PictureSizeMode.Stretch ? PictureBoxSizeMode.StretchImage : PictureBoxSizeMode.Zoom;
        }
    }

    public partial class ListBoxControl : ListBox, ISupportInitialize
    {
        public void BeginInit() => BeginUpdate();
        public void EndInit() => EndUpdate();
        public ListBoxControl()
        {
            IntegralHeight = false;
        }
        public int ItemCount => Items.Count;
        public object GetItem(int index) => Items[index];
        public object GetItemValue(int index) => FilterItemOnProperty(Items[index], ValueMember);
        public new string GetItemText(object item) => base.GetItemText(item);
        public string GetItemText(int index) => base.GetItemText(Items[index]);
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        SuperToolTip superTip = new SuperToolTip();
        public SuperToolTip SuperTip { get => superTip; set { superTip = value; SuperToolTip.ShowOnHover(this, value); } }
        public HighlightStyle HighlightedItemStyle { get; set; }
        public HotTrackSelectMode HotTrackSelectMode { get; set; }
        public int FindItem(int startIndex, bool upDown, ListBoxFindItemDelegate predicate) => ListBoxFindItemArgs.Find(this, startIndex, upDown, predicate);
        protected override void WndProc(ref Message m) => FormDisabledPaint.Paint(this, ref m, base.WndProc);
    }

    // Checked list: the items (own or from DataSource) carry their CheckState.
    public partial class CheckedListBoxControl : CheckedListBox, ISupportInitialize
    {
        public void BeginInit() => BeginUpdate();
        public void EndInit() => EndUpdate();
        /// <summary>
        /// HotTrackItems is only stored, so the item under the mouse is not highlighted here,
        /// unlike the library.
        /// </summary>
        public bool HotTrackItems { get; set; }
        public CheckedListBoxControl()
        {
            IntegralHeight = false;
            CheckOnClick = true;
        }
        public new CheckedListBoxItemCollection Items => items ?? (items = new CheckedListBoxItemCollection(this));
        CheckedListBoxItemCollection items;
        public int ItemCount => base.Items.Count;
        public object GetItem(int index) => base.Items[index];
        public object GetItemValue(int index) => base.Items[index] is CheckedListBoxItem it ? it.Value : FilterItemOnProperty(base.Items[index], ValueMember);
        public string GetItemText(int index) => base.GetItemText(base.Items[index]);
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        SuperToolTip superTip = new SuperToolTip();
        public SuperToolTip SuperTip { get => superTip; set { superTip = value; SuperToolTip.ShowOnHover(this, value); } }
        public HighlightStyle HighlightedItemStyle { get; set; }
        public HotTrackSelectMode HotTrackSelectMode { get; set; }
        public int FindItem(int startIndex, bool upDown, ListBoxFindItemDelegate predicate) => ListBoxFindItemArgs.Find(this, startIndex, upDown, predicate);
        protected override void WndProc(ref Message m) => FormDisabledPaint.Paint(this, ref m, base.WndProc);
        internal ObjectCollection BaseItems => base.Items;
        protected override void OnItemCheck(ItemCheckEventArgs ice)
        {
            if (base.Items[ice.Index] is CheckedListBoxItem it)
            {
                it.SetState(ice.NewValue);
            }
            base.OnItemCheck(ice);
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum EditValueChangedFiringMode { Default, Buffered }
    public enum ShowDropDown { SingleClick, DoubleClick, Never }
    public enum ButtonPredefines { Ellipsis, Delete, OK, Plus, Minus, Redo, Undo, Down, Up, Left, Right, Combo, Close, DropDown, Glyph, Clear, Search, SpinUp, SpinDown, SpinLeft, SpinRight, Separator }
    public enum BorderStyles { Default, NoBorder, Flat, HotFlat, UltraFlat, Simple, Office2003, Style3D }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
    public enum CheckStyles { Standard, Radio, UserDefined, Style1, Style2, Style3, Style4, Style5, Style6, Style7, Style8, Style9, Style10, Style11, Style12, Style13, Style14, Style15, Style16 }
    public enum PictureSizeMode { Clip, Stretch, Zoom, Squeeze, StretchHorizontal, StretchVertical }

    public enum StringId { Apply, CalcButtonBack, CalcButtonC, CalcButtonCE, CalcButtonMC, CalcButtonMR, CalcButtonMS, CalcButtonMx, CalcButtonSqrt, Cancel, CheckChecked, CheckUnchecked, ColorTabCustom, ColorTabSystem, ColorTabWeb, DateEditClear, DateEditToday, FilterClauseAnyOf, FilterClauseBeginsWith, FilterClauseBetween, FilterClauseBetweenAnd, FilterClauseContains, FilterClauseDoesNotContain, FilterClauseDoesNotEqual, FilterClauseEndsWith, FilterClauseEquals, FilterClauseGreater, FilterClauseGreaterOrEqual, FilterClauseIsNotNull, FilterClauseIsNull, FilterClauseLess, FilterClauseLessOrEqual, FilterClauseLike, FilterClauseNoneOf, FilterClauseNotBetween, FilterClauseNotLike, FilterCriteriaToStringFunctionIsOutlookIntervalBeyondThisYear, FilterCriteriaToStringFunctionIsOutlookIntervalEarlierThisMonth, FilterCriteriaToStringFunctionIsOutlookIntervalEarlierThisWeek, FilterCriteriaToStringFunctionIsOutlookIntervalEarlierThisYear, FilterCriteriaToStringFunctionIsOutlookIntervalLastWeek, FilterCriteriaToStringFunctionIsOutlookIntervalLaterThisMonth, FilterCriteriaToStringFunctionIsOutlookIntervalLaterThisWeek, FilterCriteriaToStringFunctionIsOutlookIntervalLaterThisYear, FilterCriteriaToStringFunctionIsOutlookIntervalNextWeek, FilterCriteriaToStringFunctionIsOutlookIntervalPriorThisYear, FilterCriteriaToStringFunctionIsOutlookIntervalToday, FilterCriteriaToStringFunctionIsOutlookIntervalTomorrow, FilterCriteriaToStringFunctionIsOutlookIntervalYesterday, FilterCriteriaToStringFunctionLocalDateTimeDayAfterTomorrow, FilterCriteriaToStringFunctionLocalDateTimeLastWeek, FilterCriteriaToStringFunctionLocalDateTimeNextMonth, FilterCriteriaToStringFunctionLocalDateTimeNextWeek, FilterCriteriaToStringFunctionLocalDateTimeNextYear, FilterCriteriaToStringFunctionLocalDateTimeNow, FilterCriteriaToStringFunctionLocalDateTimeThisMonth, FilterCriteriaToStringFunctionLocalDateTimeThisWeek, FilterCriteriaToStringFunctionLocalDateTimeThisYear, FilterCriteriaToStringFunctionLocalDateTimeToday, FilterCriteriaToStringFunctionLocalDateTimeTomorrow, FilterCriteriaToStringFunctionLocalDateTimeTwoWeeksAway, FilterCriteriaToStringFunctionLocalDateTimeYesterday, FilterDateTimeConstantMenuCaption, FilterDateTimeOperatorMenuCaption, FilterEmptyEnter, FilterEmptyValue, FilterGroupAnd, FilterGroupNotAnd, FilterGroupNotOr, FilterGroupOr, FilterMenuAddNewParameter, FilterMenuClearAll, FilterMenuConditionAdd, FilterMenuGroupAdd, FilterMenuRowRemove, FilterOutlookDateText, FilterShowAll, FilterToolTipElementAdd, FilterToolTipKeysAdd, FilterToolTipKeysRemove, FilterToolTipNodeAdd, FilterToolTipNodeRemove, FilterToolTipValueType, OK, TextEditMenuCopy, TextEditMenuCut, TextEditMenuDelete, TextEditMenuPaste, TextEditMenuSelectAll, TextEditMenuUndo, XtraMessageBoxAbortButtonText, XtraMessageBoxCancelButtonText, XtraMessageBoxIgnoreButtonText, XtraMessageBoxNoButtonText, XtraMessageBoxOkButtonText, XtraMessageBoxRetryButtonText, XtraMessageBoxYesButtonText }

    public delegate void BeforeShowMenuEventHandler(object sender, BeforeShowMenuEventArgs e);
    public class BeforeShowMenuEventArgs : EventArgs
    {
        public BeforeShowMenuEventArgs(DevExpress.Utils.Menu.DXPopupMenu menu)
        {
            Menu = menu;
        }
        public DevExpress.Utils.Menu.DXPopupMenu Menu { get; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);
    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button)
        {
            Button = button;
        }
        public EditorButton Button { get; }
    }

    public partial class EditorButton
    {
        public EditorButton()
        {
        }
        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }
        /// <summary>
        /// This constructor drops isLeft, imageLocation, shortcut, appearance and
        /// enableImageTransparency. So a button meant for the left side still stands at the right,
        /// and its shortcut does nothing. The library honours all of these.
        /// </summary>
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, ImageLocation imageLocation, Image image, KeyShortcut shortcut, AppearanceObject appearance, string toolTip, object tag, SuperToolTip superTip, bool enableImageTransparency)
        {
            Kind = kind;
            Caption = caption;
            Width = width;
            Enabled = enabled;
            Visible = visible;
            Image = image;
            ToolTip = toolTip;
            Tag = tag;
            SuperTip = superTip;
        }
        public ButtonPredefines Kind { get; set; } = ButtonPredefines.Ellipsis;
        public string Caption { get; set; } = "";
        public Image Image { get; set; }
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;
        public int Width { get; set; } = -1;
        public object Tag { get; set; }
        /// <summary>
        /// SuperTip and ToolTip are stored, but the buttons that ButtonEdit builds from them show
        /// no tip. The library shows the tip over the button.
        /// </summary>
        public SuperToolTip SuperTip { get; set; }
        public string ToolTip { get; set; }
        public int Index { get; internal set; }
    }

    public partial class EditorButtonCollection : CollectionBase
    {
        internal Action Changed;
        public EditorButton this[int index] => (EditorButton)List[index];
        public int Add(EditorButton button)
        {
            button.Index = List.Count;
            int i = List.Add(button);
            Changed?.Invoke();
            return i;
        }
        public void AddRange(EditorButton[] buttons)
        {
            foreach (EditorButton b in buttons)
            {
                Add(b);
            }
        }
        protected override void OnClearComplete() => Changed?.Invoke();
        protected override void OnRemoveComplete(int index, object value) => Changed?.Invoke();
    }

    public partial class ComboBoxItemCollection : CollectionBase
    {
        internal Action Changed;
        int updates;
        public object this[int index] { get => List[index]; set => List[index] = value; }
        public int Add(object item) => List.Add(item);
        public void AddRange(object[] items)
        {
            BeginUpdate();
            foreach (object o in items)
            {
                List.Add(o);
            }
            EndUpdate();
        }
        public void Insert(int index, object item) => List.Insert(index, item);
        public void Remove(object item) => List.Remove(item);
        public bool Contains(object item) => List.Contains(item);
        public int IndexOf(object item) => item == null ? -1 : List.IndexOf(item);
        internal int IndexOfText(string text)
        {
            for (int i = 0; i < List.Count; i++)
            {
                if (Convert.ToString(List[i]) == text)
                {
                    return i;
                }
            }
            return -1;
        }
        public void BeginUpdate() => updates++;
        public void EndUpdate()
        {
            if (--updates <= 0)
            {
                updates = 0;
                Changed?.Invoke();
            }
        }
        protected override void OnClearComplete() => Changed?.Invoke();
        protected override void OnInsertComplete(int index, object value)
        {
            if (updates == 0)
            {
                Changed?.Invoke();
            }
        }
    }

    public partial class ImageComboBoxItem
    {
        public ImageComboBoxItem()
        {
        }
        public ImageComboBoxItem(string description, object value) : this(description, value, -1)
        {
        }
        public ImageComboBoxItem(string description, object value, int imageIndex)
        {
            Description = description;
            Value = value;
            ImageIndex = imageIndex;
        }
        public ImageComboBoxItem(object value) : this(Convert.ToString(value), value, -1)
        {
        }
        public string Description { get; set; }
        public object Value { get; set; }
        public int ImageIndex { get; set; } = -1;
        public override string ToString() => Description;
    }

    public partial class ImageComboBoxItemCollection : ComboBoxItemCollection
    {
        public new ImageComboBoxItem this[int index] => (ImageComboBoxItem)List[index];
    }

    public partial class RadioGroupItem
    {
        public RadioGroupItem()
        {
        }
        public RadioGroupItem(object value, string description)
        {
            Value = value;
            Description = description;
        }
        public object Value { get; set; }
        public string Description { get; set; }
        public bool Enabled { get; set; } = true;
        public object Tag { get; set; }
    }

    public partial class RadioGroupItemCollection : CollectionBase
    {
        internal Action Changed;
        Action held;
        public void Remove(RadioGroupItem item) => List.Remove(item);
        // Changes are shown once when the update ends.
        public void BeginUpdate()
        {
            held = held ?? Changed;
            Changed = null;
        }
        public void EndUpdate()
        {
            Changed = held ?? Changed;
            held = null;
            Changed?.Invoke();
        }
        public RadioGroupItem this[int index] => (RadioGroupItem)List[index];
        public int Add(RadioGroupItem item) => List.Add(item);
        public void AddRange(RadioGroupItem[] items)
        {
            foreach (RadioGroupItem it in items)
            {
                List.Add(it);
            }
        }
        protected override void OnInsertComplete(int index, object value) => Changed?.Invoke();
        protected override void OnClearComplete() => Changed?.Invoke();
        protected override void OnRemoveComplete(int index, object value) => Changed?.Invoke();
    }

    public partial class CheckedListBoxItem
    {
        internal Action<CheckedListBoxItem> StateSet;
        CheckState state;
        public CheckedListBoxItem()
        {
        }
        public CheckedListBoxItem(object value) : this(value, null, CheckState.Unchecked)
        {
        }
        public CheckedListBoxItem(object value, bool isChecked) : this(value, null, isChecked ? CheckState.Checked : CheckState.Unchecked)
        {
        }
        public CheckedListBoxItem(object value, string description) : this(value, description, CheckState.Unchecked)
        {
        }
        public CheckedListBoxItem(object value, string description, CheckState checkState)
        {
            Value = value;
            Description = description;
            state = checkState;
        }
        public CheckedListBoxItem(object value, CheckState checkState) : this(value, null, checkState)
        {
        }
        public object Value { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Enabled is only stored. A disabled item can still be checked in the lists built here,
        /// whereas the library greys it out and keeps it unchangeable.
        /// </summary>
        public bool Enabled { get; set; } = true;
        public object Tag { get; set; }
        public CheckState CheckState
        {
            get => state;
            set
            {
                state = value;
                StateSet?.Invoke(this);
            }
        }
        internal void SetState(CheckState cs) => state = cs;
        public override string ToString() => string.IsNullOrEmpty(Description) ? Convert.ToString(Value) : Description;
    }

    // Items of a CheckedListBoxControl (kept in the ListBox's own item list) or of a CheckedComboBoxEdit (own list).
    public partial class CheckedListBoxItemCollection : IEnumerable
    {
        readonly CheckedListBoxControl owner;
        readonly List<CheckedListBoxItem> own = new List<CheckedListBoxItem>();
        internal CheckedListBoxItemCollection(CheckedListBoxControl owner)
        {
            this.owner = owner;
        }
        public CheckedListBoxItemCollection()
        {
        }
        internal Func<List<CheckedListBoxItem>> Source;
        IList Store => owner != null ? (IList)owner.BaseItems : own;
        // A bound list (data source set) gives the items; without one the collection's own items.
        public int Count => Source?.Invoke() != null ? Source().Count : Store.Count;
        public CheckedListBoxItem this[int index]
        {
            get
            {
                if (Source?.Invoke() != null)
                {
                    return Source()[index];
                }
                object o = Store[index];
                if (o is CheckedListBoxItem it)
                {
                    return it;
                }
                it = new CheckedListBoxItem(owner == null ? o : owner.GetItemValue(index), owner?.GetItemText(index), owner == null ? CheckState.Unchecked : owner.GetItemCheckState(index));
                int i = index;
                it.StateSet = x => owner.SetItemCheckState(i, x.CheckState);
                return it;
            }
        }
        public int Add(CheckedListBoxItem item)
        {
            if (owner == null)
            {
                own.Add(item);
                return own.Count - 1;
            }
            int i = owner.BaseItems.Add(item, item.CheckState);
            item.StateSet = x => owner.SetItemCheckState(owner.BaseItems.IndexOf(x), x.CheckState);
            return i;
        }
        public int Add(object value) => Add(value as CheckedListBoxItem ?? new CheckedListBoxItem(value));
        public int Add(object value, bool isChecked) => Add(new CheckedListBoxItem(value, isChecked));
        public int Add(object value, string description) => Add(new CheckedListBoxItem(value, description));
        public int Add(object value, string description, CheckState checkState, bool enabled) => Add(new CheckedListBoxItem(value, description, checkState) { Enabled = enabled });
        public int Add(object value, CheckState checkState) => Add(new CheckedListBoxItem(value, checkState));
        public void AddRange(CheckedListBoxItem[] items)
        {
            foreach (CheckedListBoxItem it in items)
            {
                Add(it);
            }
        }
        public void Clear() => Store.Clear();
        public void RemoveAt(int index) => Store.RemoveAt(index);
        public void Remove(object item) => Store.Remove(item);
        public void BeginUpdate() => owner?.BeginUpdate();
        public void EndUpdate() => owner?.EndUpdate();
        public IEnumerator GetEnumerator()
        {
            for (int i = 0; i < Count; i++)
            {
                yield return this[i];
            }
        }
    }

    public partial class LookUpColumnInfo
    {
        public LookUpColumnInfo()
        {
        }
        public LookUpColumnInfo(string fieldName) : this(fieldName, fieldName)
        {
        }
        public LookUpColumnInfo(string fieldName, string caption)
        {
            FieldName = fieldName;
            Caption = caption;
        }
        public LookUpColumnInfo(string fieldName, string caption, int width) : this(fieldName, caption)
        {
            Width = width;
        }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; } = 20;
        public bool Visible { get; set; } = true;
        public string FormatString { get; set; }
        public FormatType FormatType { get; set; }
    }

    public partial class LookUpColumnInfoCollection : CollectionBase
    {
        public LookUpColumnInfo this[int index] => (LookUpColumnInfo)List[index];
        public LookUpColumnInfo this[string fieldName]
        {
            get
            {
                foreach (LookUpColumnInfo c in List)
                {
                    if (c.FieldName == fieldName)
                    {
                        return c;
                    }
                }
                return null;
            }
        }
        public int Add(LookUpColumnInfo column) => List.Add(column);
        public void AddRange(LookUpColumnInfo[] columns)
        {
            foreach (LookUpColumnInfo c in columns)
            {
                List.Add(c);
            }
        }
    }

    // Texts of the editors; SDLocalizer overrides GetLocalizedString.
    public partial class Localizer
    {
        static Localizer active;
        public static event EventHandler ActiveChanged;
        public static Localizer Active { get => active ?? (active = new Localizer()); set { active = value; RaiseActiveChanged(); } }
        public static void RaiseActiveChanged() => ActiveChanged?.Invoke(active, EventArgs.Empty);
        /// <summary>
        /// This returns the StringId's own name, so the text editor's menu shows items such as
        /// TextEditMenuCopy unless a derived Localizer overrides it. The library's default
        /// localizer returns readable English captions.
        /// </summary>
        public virtual string GetLocalizedString(StringId id) => id.ToString();
    }
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, Custom, TimeSpan }
    public enum AutoCompleteType { Default, None, Strong, Optimistic }

    public partial class MaskProperties
    {
        int updates;
        /// <summary>
        /// No editor here reads these mask settings. Typing is never checked against EditMask or
        /// MaskType, and values are not displayed in the mask's format, unlike the library's masked
        /// editors.
        /// </summary>
        public MaskType MaskType { get; set; }
        public string EditMask { get; set; } = "";
        public bool UseMaskAsDisplayFormat { get; set; }
        public bool BeepOnError { get; set; }
        public bool IgnoreMaskBlank { get; set; } = true;
        public char PlaceHolder { get; set; } = '_';
        public bool SaveLiteral { get; set; } = true;
        public bool ShowPlaceHolders { get; set; } = true;
        public AutoCompleteType AutoComplete { get; set; }
        public CultureInfo Culture { get; set; }
        public void BeginUpdate() => updates++;
        public void EndUpdate() => updates--;
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public enum ExportMode { Default, Value, DisplayText }

    // Repository of in-place editors of a grid; Add(name) creates the item for an editor name ("MemoEdit", "CheckEdit", "ProgressBarControl" ...).
    public partial class RepositoryItemCollection : CollectionBase
    {
        public RepositoryItem this[int index] => (RepositoryItem)List[index];
        public RepositoryItem this[string name]
        {
            get
            {
                foreach (RepositoryItem r in List)
                {
                    if (r.Name == name)
                    {
                        return r;
                    }
                }
                return null;
            }
        }
        public int Add(RepositoryItem item) => List.Contains(item) ? List.IndexOf(item) : List.Add(item);
        public RepositoryItem Add(string editorName)
        {
            string n = "DevExpress.XtraEditors.Repository.RepositoryItem";
            Type t = typeof(RepositoryItem).Assembly.GetType(n + editorName) ?? typeof(RepositoryItem).Assembly.GetType(n + editorName.Replace("Control", "")) ?? typeof(RepositoryItem).Assembly.GetType(n + editorName.Replace("Edit", "")) ?? typeof(RepositoryItemTextEdit);
            RepositoryItem r = (RepositoryItem)Activator.CreateInstance(t);
            List.Add(r);
            return r;
        }
        public void AddRange(RepositoryItem[] items)
        {
            foreach (RepositoryItem r in items)
            {
                Add(r);
            }
        }
        public void Remove(RepositoryItem item) => List.Remove(item);
        public bool Contains(RepositoryItem item) => List.Contains(item);
    }

    public partial class RepositoryItemRichTextEdit : RepositoryItem
    {
        public DevExpress.XtraRichEdit.DocumentFormat DocumentFormat { get; set; } = DevExpress.XtraRichEdit.DocumentFormat.Rtf;
    }

    public partial class RepositoryItemProgressBar : RepositoryItem
    {
        public int Minimum { get; set; }
        public int Maximum { get; set; } = 100;
        public int Step { get; set; } = 1;
        public bool PercentView { get; set; }
    }

    // Settings of an editor (or of a grid column's in-place editor); changes are passed to the owning editor.
    public partial class RepositoryItem : Component, ISupportInitialize
    {
        int updates;
        bool readOnly;
        public RepositoryItem()
        {
        }
        public RepositoryItem(BaseEdit owner)
        {
            OwnerEdit = owner;
        }
        public BaseEdit OwnerEdit { get; private set; }
        public string Name { get; set; }
        public object Tag { get; set; }
        public bool ReadOnly { get => readOnly; set { readOnly = value; Changed(); } }
        /// <summary>
        /// AutoHeight is never read here, so an editor keeps the height it is given. The library
        /// fits the editor's height to its font while AutoHeight is true.
        /// </summary>
        public bool AutoHeight { get; set; } = true;
        public string AccessibleName { get; set; }
        public string AccessibleDescription { get; set; }
        /// <summary>
        /// Only LookUpEdit shows NullText here; other editors show an empty box for a null value.
        /// The library shows NullText in any editor whose value is null or DBNull.
        /// </summary>
        public string NullText { get; set; } = "";
        public BorderStyles BorderStyle { get; set; }
        public ExportMode ExportMode { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
        public AppearanceObject AppearanceFocused { get; } = new AppearanceObject();
        public AppearanceObject AppearanceReadOnly { get; } = new AppearanceObject();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo EditFormat { get; } = new FormatInfo();
        /// <summary>
        /// Buffered is ignored here: EditValueChanged is raised at once on every change. The
        /// library delays the event until typing pauses.
        /// </summary>
        public EditValueChangedFiringMode EditValueChangedFiringMode { get; set; }
        /// <summary>
        /// BaseEdit here raises only its own EditValueChanged, not this event of the repository
        /// item. The library raises this one as well each time the editor's value changes.
        /// </summary>
        public event EventHandler EditValueChanged, Click, DoubleClick;
        public event KeyEventHandler KeyDown;
        internal void RaiseKeyDown(object sender, KeyEventArgs e) => KeyDown?.Invoke(sender, e);
        internal void RaiseClick(object sender, EventArgs e) => Click?.Invoke(sender, e);
        internal void RaiseDoubleClick(object sender, EventArgs e) => DoubleClick?.Invoke(sender, e);
        internal void RaiseEditValueChanged(object sender) => EditValueChanged?.Invoke(sender, EventArgs.Empty);
        protected void Changed()
        {
            if (updates == 0 && OwnerEdit != null && OwnerEdit.Owns(this))
            {
                OwnerEdit.OnPropertiesChanged();
            }
        }
        public void BeginUpdate() => updates++;
        public void EndUpdate()
        {
            if (--updates <= 0)
            {
                updates = 0;
                Changed();
            }
        }
        public void BeginInit() => BeginUpdate();
        public void EndInit() => EndUpdate();
        // Display text of a value after DisplayFormat.
        public virtual string FormatValue(object v)
        {
            if (BaseEdit.IsNull(v))
            {
                return "";
            }
            string f = DisplayFormat.FormatString;
            if (!string.IsNullOrEmpty(f) && v is IFormattable fv)
            {
                return f.Contains("{") ? string.Format(CultureInfo.CurrentCulture, f, v) : fv.ToString(f, CultureInfo.CurrentCulture);
            }
            return Convert.ToString(v, CultureInfo.CurrentCulture);
        }
    }

    public partial class RepositoryItemShowNullValuePromptTextEdit : RepositoryItem
    {
        public RepositoryItemShowNullValuePromptTextEdit()
        {
        }
        public RepositoryItemShowNullValuePromptTextEdit(BaseEdit owner) : base(owner)
        {
        }
        /// <summary>
        /// NullValuePrompt and NullValuePromptAlwaysVisible are only stored, so an empty editor
        /// shows no prompt here. The library shows the prompt text in grey.
        /// </summary>
        public string NullValuePrompt { get; set; }
        public bool NullValuePromptAlwaysVisible { get; set; }
    }

    public partial class RepositoryItemTextEdit : RepositoryItemShowNullValuePromptTextEdit
    {
        int maxLength;
        CharacterCasing casing;
        char passwordChar;
        TextEditStyles textEditStyle;
        public RepositoryItemTextEdit()
        {
        }
        public RepositoryItemTextEdit(BaseEdit owner) : base(owner)
        {
        }
        public MaskProperties Mask { get; } = new MaskProperties();
        public string EditMask { get => Mask.EditMask; set => Mask.EditMask = value; }
        public int MaxLength { get => maxLength; set { maxLength = value; Changed(); } }
        public CharacterCasing CharacterCasing { get => casing; set { casing = value; Changed(); } }
        public char PasswordChar { get => passwordChar; set { passwordChar = value; Changed(); } }
        public TextEditStyles TextEditStyle { get => textEditStyle; set { textEditStyle = value; Changed(); } }
        public event BeforeShowMenuEventHandler BeforeShowMenu;
        internal void RaiseBeforeShowMenu(object sender, BeforeShowMenuEventArgs e) => BeforeShowMenu?.Invoke(sender, e);
        /// <summary>
        /// ValidateOnEnterKey is only stored, so Enter does not validate the editor here, unlike
        /// the library.
        /// </summary>
        public bool ValidateOnEnterKey { get; set; }
    }

    public partial class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        bool wordWrap = true;
        ScrollBars scrollBars = ScrollBars.Vertical;
        public RepositoryItemMemoEdit()
        {
        }
        public RepositoryItemMemoEdit(BaseEdit owner) : base(owner)
        {
        }
        public bool WordWrap { get => wordWrap; set { wordWrap = value; Changed(); } }
        public ScrollBars ScrollBars { get => scrollBars; set { scrollBars = value; Changed(); } }
    }

    public partial class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public RepositoryItemButtonEdit()
        {
            Buttons.Changed = Changed;
        }
        public RepositoryItemButtonEdit(BaseEdit owner) : base(owner)
        {
            Buttons.Changed = Changed;
        }
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public BorderStyles ButtonsStyle { get; set; }
        public event ButtonPressedEventHandler ButtonClick;
        internal void RaiseButtonClick(object sender, ButtonPressedEventArgs e) => ButtonClick?.Invoke(sender, e);
    }

    public partial class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        public RepositoryItemPopupBase()
        {
        }
        public RepositoryItemPopupBase(BaseEdit owner) : base(owner)
        {
        }
        public AppearanceObject AppearanceDropDown { get; } = new AppearanceObject();
        public KeyShortcut CloseUpKey { get; set; } = new KeyShortcut(Keys.F4);
        // The stand-in's popup opens from its button (or the keyboard) only, never by a click on the text.
        public ShowDropDown ShowDropDown { get; set; }
        public event CancelEventHandler QueryPopUp;
        internal void RaiseQueryPopUp(object sender, CancelEventArgs e) => QueryPopUp?.Invoke(sender, e);
    }

    public partial class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        public RepositoryItemComboBox()
        {
        }
        public RepositoryItemComboBox(BaseEdit owner) : base(owner)
        {
        }
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
        /// <summary>
        /// AutoComplete is only stored, so typed text is not completed from Items here. The library
        /// completes it by default.
        /// </summary>
        public bool AutoComplete { get; set; } = true;
        public HighlightStyle HighlightedItemStyle { get; set; }
        public HotTrackSelectMode HotTrackSelectMode { get; set; }
    }

    public partial class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
        public RepositoryItemImageComboBox()
        {
        }
        public RepositoryItemImageComboBox(BaseEdit owner) : base(owner)
        {
        }
        public new ImageComboBoxItemCollection Items { get; } = new ImageComboBoxItemCollection();
        /// <summary>
        /// SmallImages and LargeImages are only stored. The box and its drop-down show the
        /// descriptions without images, unlike the library.
        /// </summary>
        public object SmallImages { get; set; }
        public object LargeImages { get; set; }
        public override string FormatValue(object v)
        {
            foreach (ImageComboBoxItem it in Items)
            {
                if (Equals(it.Value, v))
                {
                    return it.Description;
                }
            }
            return base.FormatValue(v);
        }
    }

    public partial class RepositoryItemCalcEdit : RepositoryItemPopupBase
    {
        public RepositoryItemCalcEdit()
        {
        }
        public RepositoryItemCalcEdit(BaseEdit owner) : base(owner)
        {
        }
        /// <summary>
        /// Precision is never applied here, so numbers keep all their digits. The library rounds
        /// the calculator's result to Precision.
        /// </summary>
        public int Precision { get; set; } = 6;
    }

    public partial class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemSpinEdit()
        {
        }
        public RepositoryItemSpinEdit(BaseEdit owner) : base(owner)
        {
        }
        public decimal MinValue { get; set; }
        public decimal MaxValue { get; set; }
        public decimal Increment { get; set; } = 1m;
        /// <summary>
        /// IsFloatValue is only stored. SpinEdit here keeps fractions whatever this is set to,
        /// whereas the library limits the value to whole numbers when it is false.
        /// </summary>
        public bool IsFloatValue { get; set; } = true;
    }

    public partial class RepositoryItemTimeEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemTimeEdit()
        {
        }
        public RepositoryItemTimeEdit(BaseEdit owner) : base(owner)
        {
        }
    }

    public partial class RepositoryItemDateEdit : RepositoryItemPopupBase
    {
        // A value equal to NullDate shows as empty.
        public object NullDate { get; set; } = DateTime.MinValue;
        public RepositoryItemDateEdit()
        {
        }
        public RepositoryItemDateEdit(BaseEdit owner) : base(owner)
        {
        }
        public RepositoryItemTimeEdit VistaTimeProperties { get; } = new RepositoryItemTimeEdit();
        public DefaultBoolean VistaDisplayMode { get; set; }
        public DefaultBoolean VistaEditTime { get; set; }
        public DefaultBoolean AllowNullInput { get; set; }
        public AppearanceObject AppearanceDropDownHeader { get; } = new AppearanceObject();
        public bool ShowWeekNumbers { get; set; }
        public bool ShowToday { get; set; } = true;
        /// <summary>
        /// Here ShowClear only lets the Delete key in the open calendar clear the value. The
        /// library shows a Clear button in the drop-down.
        /// </summary>
        public bool ShowClear { get; set; } = true;
        public bool HighlightHolidays { get; set; } = true;
        /// <summary>
        /// MinValue and MaxValue are not enforced here, so any date can be typed or picked. The
        /// library restricts the editor and its calendar to that range.
        /// </summary>
        public DateTime MinValue { get; set; }
        public DateTime MaxValue { get; set; }
        public override string FormatValue(object v) => v is DateTime d ? d.ToString(string.IsNullOrEmpty(DisplayFormat.FormatString) ? "d" : DisplayFormat.FormatString, CultureInfo.CurrentCulture) : base.FormatValue(v);
    }

    // Lookup settings: DataSource rows, DisplayMember shown, ValueMember stored.
    public partial class RepositoryItemLookUpEdit : RepositoryItemPopupBase
    {
        public RepositoryItemLookUpEdit()
        {
        }
        public RepositoryItemLookUpEdit(BaseEdit owner) : base(owner)
        {
        }
        object dataSource;
        public object DataSource { get => dataSource; set { dataSource = value; (OwnerEdit as LookUpEdit)?.RefreshEditValue(); } }
        public string DisplayMember { get; set; } = "";
        public string ValueMember { get; set; } = "";
        /// <summary>
        /// Columns are kept, but the drop-down here is a plain list of DisplayMember texts. The
        /// library shows a grid with these columns and their headers.
        /// </summary>
        public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();
        public AppearanceObject AppearanceDropDownHeader { get; } = new AppearanceObject();
        public void PopulateColumns()
        {
            Columns.Clear();
            if (List() is ITypedList tl)
            {
                foreach (PropertyDescriptor pd in tl.GetItemProperties(null))
                {
                    Columns.Add(new LookUpColumnInfo(pd.Name));
                }
            }
        }
        public void ForceInitialize()
        {
        }
        IList List()
        {
            object ds = dataSource is IListSource ls ? ls.GetList() : dataSource;
            return ds as IList;
        }
        internal int RowCount => List()?.Count ?? 0;
        internal object GetRow(int index) => List()[index];
        internal object GetRowValue(int index, string member)
        {
            object row = GetRow(index);
            if (string.IsNullOrEmpty(member))
            {
                return row;
            }
            PropertyDescriptor pd = TypeDescriptor.GetProperties(row).Find(member, true);
            return pd?.GetValue(row);
        }
        internal int GetIndexByKeyValue(object key)
        {
            if (BaseEdit.IsNull(key))
            {
                return -1;
            }
            for (int i = 0; i < RowCount; i++)
            {
                object v = GetRowValue(i, ValueMember);
                if (Equals(v, key) || Convert.ToString(v) == Convert.ToString(key))
                {
                    return i;
                }
            }
            return -1;
        }
        internal object GetDisplayValueByKeyValue(object key)
        {
            int i = GetIndexByKeyValue(key);
            return i < 0 ? null : GetRowValue(i, DisplayMember);
        }
        public override string FormatValue(object v) => Convert.ToString(GetDisplayValueByKeyValue(v) ?? "");
    }

    public partial class RepositoryItemCheckedComboBoxEdit : RepositoryItemPopupBase
    {
        readonly List<CheckedListBoxItem> bound = new List<CheckedListBoxItem>();
        object dataSource;
        public RepositoryItemCheckedComboBoxEdit()
        {
        }
        public RepositoryItemCheckedComboBoxEdit(BaseEdit owner) : base(owner)
        {
        }
        public CheckedListBoxItemCollection Items
        {
            get
            {
                if (items == null)
                {
                    items = new CheckedListBoxItemCollection();
                    items.Source = () => dataSource != null ? bound : null;
                }
                return items;
            }
        }
        CheckedListBoxItemCollection items;
        public IEnumerable GetItems() => Items;
        public object DataSource { get => dataSource; set { dataSource = value; Rebind(); } }
        string displayMember = "", valueMember = "";
        public string DisplayMember { get => displayMember; set { displayMember = value; Rebind(); } }
        public string ValueMember { get => valueMember; set { valueMember = value; Rebind(); } }
        public char SeparatorChar { get; set; } = ',';
        void Rebind()
        {
            bound.Clear();
            IList list = (dataSource is IListSource ls ? ls.GetList() : dataSource) as IList;
            if (list == null)
            {
                return;
            }
            foreach (object row in list)
            {
                PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(row);
                object val = string.IsNullOrEmpty(ValueMember) ? row : pdc.Find(ValueMember, true)?.GetValue(row);
                object txt = string.IsNullOrEmpty(DisplayMember) ? val : pdc.Find(DisplayMember, true)?.GetValue(row);
                bound.Add(new CheckedListBoxItem(val, Convert.ToString(txt)));
            }
        }
    }

    public partial class RepositoryItemCheckEdit : RepositoryItem
    {
        string caption;
        bool allowGrayed;
        public RepositoryItemCheckEdit()
        {
        }
        public RepositoryItemCheckEdit(BaseEdit owner) : base(owner)
        {
        }
        public string Caption { get => caption; set { caption = value; Changed(); } }
        internal void SetCaption(string value) => caption = value;
        public bool AllowGrayed { get => allowGrayed; set { allowGrayed = value; Changed(); } }
        public object ValueChecked { get; set; } = true;
        public object ValueUnchecked { get; set; } = false;
        public object ValueGrayed { get; set; }
        public CheckStyles CheckStyle { get; set; }
        public Image PictureChecked { get; set; }
        public Image PictureUnchecked { get; set; }
        /// <summary>
        /// These events of the repository item are never raised here; only CheckEdit's own
        /// CheckedChanged and CheckStateChanged fire. The library raises these too for each change.
        /// </summary>
        public event EventHandler CheckedChanged;
        public event EventHandler CheckStateChanged;
        internal CheckState StateOf(object v)
        {
            if (Equals(v, ValueChecked) || (v is bool b && b && ValueChecked is bool) || (!(v is bool) && !BaseEdit.IsNull(v) && Convert.ToString(v) == Convert.ToString(ValueChecked)))
            {
                return CheckState.Checked;
            }
            if (Equals(v, ValueUnchecked) || (v is bool b2 && !b2) || !AllowGrayed)
            {
                return CheckState.Unchecked;
            }
            return CheckState.Indeterminate;
        }
        public override string FormatValue(object v) => StateOf(v) == CheckState.Checked ? Localizer.Active.GetLocalizedString(StringId.CheckChecked) : Localizer.Active.GetLocalizedString(StringId.CheckUnchecked);
    }

    public partial class RepositoryItemRadioGroup : RepositoryItem
    {
        int columns;
        public RepositoryItemRadioGroup()
        {
        }
        public RepositoryItemRadioGroup(BaseEdit owner) : base(owner)
        {
            Items.Changed = Changed;
        }
        public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection();
        public int Columns { get => columns; set { columns = value; Changed(); } }
    }

    public partial class RepositoryItemPictureEdit : RepositoryItem
    {
        PictureSizeMode sizeMode;
        public RepositoryItemPictureEdit()
        {
        }
        public RepositoryItemPictureEdit(BaseEdit owner) : base(owner)
        {
        }
        public PictureSizeMode SizeMode { get => sizeMode; set { sizeMode = value; Changed(); } }
        public bool ShowMenu { get; set; } = true;
    }
}

namespace DevExpress.XtraEditors.Container
{
    // Control that holds in-place editors (the grid).
    public partial class EditorContainer : UserControl
    {
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public object MenuManager { get; set; }
    }
}

namespace DevExpress.XtraEditors.ViewInfo
{
    public partial class BaseEditViewInfo
    {
        public BaseEditViewInfo(RepositoryItem item)
        {
            Item = item;
        }
        public RepositoryItem Item { get; }
        public object EditValue { get; set; }
        public Rectangle Bounds { get; set; }
        public string DisplayText => Item.FormatValue(EditValue);
        public AppearanceObject PaintAppearance { get; set; } = new AppearanceObject();
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; set; } = DevExpress.LookAndFeel.UserLookAndFeel.Default;
    }

    public partial class TextEditViewInfo : BaseEditViewInfo
    {
        public TextEditViewInfo(RepositoryItem item) : base(item)
        {
        }
    }
}

namespace DevExpress.XtraEditors.Design
{
    // Form to edit an expression text; OK keeps it in Expression.
    public partial class ExpressionEditorForm : XtraForm
    {
        protected readonly MemoEdit Memo = new MemoEdit { Dock = DockStyle.Fill };
        public ExpressionEditorForm()
        {
            Text = "Expression Editor";
            Size = new Size(480, 300);
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            SimpleButton cancel = new SimpleButton { Text = "Cancel", DialogResult = DialogResult.Cancel };
            SimpleButton ok = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK };
            buttons.Controls.AddRange(new Control[] { cancel, ok });
            Controls.Add(Memo);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
        }
        public string Expression { get => Memo.Text; set => Memo.Text = value; }
    }

    // Starts with the UnboundExpression of the given column or field.
    public partial class UnboundColumnExpressionEditorForm : ExpressionEditorForm
    {
        public UnboundColumnExpressionEditorForm(object column, System.ComponentModel.Design.IDesignerHost host)
        {
            Expression = Convert.ToString(column?.GetType().GetProperty("UnboundExpression")?.GetValue(column, null));
        }
    }
}

namespace DevExpress.XtraEditors
{
    public partial class SplitterControl : Splitter
    {
    }

    public delegate void ListBoxDrawItemEventHandler(object sender, ListBoxDrawItemEventArgs e);
    public partial class ListBoxDrawItemEventArgs : EventArgs
    {
        public ListBoxDrawItemEventArgs(object item, int index, AppearanceObject appearance)
        {
            Item = item;
            Index = index;
            Appearance = appearance;
        }
        public object Item { get; }
        public int Index { get; }
        public AppearanceObject Appearance { get; }
    }

    // Color editor: EditValue and Color hold the chosen color; the drop-down button opens a ColorDialog.
    public partial class ColorEdit : PopupBaseEdit
    {
        public new RepositoryItemColorEdit Properties => (RepositoryItemColorEdit)base.Properties;
        protected override RepositoryItem CreateProperties() => new RepositoryItemColorEdit(this);
        public Color Color { get => EditValue is Color c ? c : Color.Empty; set => EditValue = value; }
        /// <summary>
        /// A click opens the system ColorDialog here, instead of the library's drop-down colour
        /// palette. Because this override skips the base ShowPopup, QueryPopUp, Popup and Closed
        /// are not raised for it.
        /// </summary>
        public override void ShowPopup()
        {
            using (ColorDialog d = new ColorDialog { Color = Color, FullOpen = true })
            {
                if (d.ShowDialog(FindForm()) == DialogResult.OK)
                {
                    IsModified = true;
                    Color = d.Color;
                }
            }
        }
        protected override string FormatEditValue(object v) => v is Color c ? (c.IsEmpty ? "" : c.IsNamedColor ? c.Name : c.R + ", " + c.G + ", " + c.B) : base.FormatEditValue(v);
        protected override object ParseEditText(string s) => EditValue;
    }

    // Font name chooser: a combo box listing the installed font families; EditValue is the font name.
    public partial class FontEdit : ComboBoxEdit
    {
        public FontEdit()
        {
            foreach (FontFamily f in FontFamily.Families)
            {
                Properties.Items.Add(f.Name);
            }
        }
    }

    public partial class MarqueeProgressBarControl : BaseEdit
    {
        readonly ProgressBar bar = new ProgressBar { Dock = DockStyle.Fill, Style = ProgressBarStyle.Marquee };
        public MarqueeProgressBarControl()
        {
            Controls.Add(bar);
        }
        public new RepositoryItemMarqueeProgressBar Properties => (RepositoryItemMarqueeProgressBar)base.Properties;
        protected override RepositoryItem CreateProperties() => new RepositoryItemMarqueeProgressBar(this);
        public override void OnPropertiesChanged()
        {
            bar.Style = Properties.Stopped ? ProgressBarStyle.Blocks : ProgressBarStyle.Marquee;
            bar.MarqueeAnimationSpeed = Properties.Stopped ? 0 : 100;
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public partial class RepositoryItemColorEdit : RepositoryItemPopupBase
    {
        public RepositoryItemColorEdit(BaseEdit owner) : base(owner)
        {
        }
        public HorzAlignment ColorAlignment { get; set; }
    }

    public partial class RepositoryItemMarqueeProgressBar : RepositoryItem
    {
        bool stopped;
        public RepositoryItemMarqueeProgressBar(BaseEdit owner) : base(owner)
        {
        }
        public bool Stopped { get => stopped; set { stopped = value; Changed(); } }
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    // Keeps the error texts per control and shows them through a System.Windows.Forms.ErrorProvider.
    public partial class DXErrorProvider : Component, ISupportInitialize
    {
        readonly ErrorProvider provider = new ErrorProvider();
        public void BeginInit() { }
        public void EndInit() { }
        readonly Dictionary<Control, string> errors = new Dictionary<Control, string>();
        public DXErrorProvider(IContainer container)
        {
            container?.Add(this);
        }
        public ContainerControl ContainerControl { get => provider.ContainerControl; set => provider.ContainerControl = value; }
        public bool HasErrors => errors.Count > 0;
        public void SetError(Control control, string text)
        {
            provider.SetError(control, text ?? "");
            if (string.IsNullOrEmpty(text))
            {
                errors.Remove(control);
            }
            else
            {
                errors[control] = text;
            }
        }
        public void ClearErrors()
        {
            foreach (Control c in new List<Control>(errors.Keys))
            {
                SetError(c, null);
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                provider.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

namespace DevExpress.XtraEditors.Registrator
{
    // Declares the namespace that the callers name in a using directive; they use no type of it.
    static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraEditors
{
    public partial class TrackBarControl : BaseEdit
    {
        readonly TrackBar bar = new TrackBar { Dock = DockStyle.Fill, Minimum = 0, Maximum = 10, TickStyle = TickStyle.None };
        bool sync;
        public TrackBarControl()
        {
            Controls.Add(bar);
            bar.ValueChanged += (s, e) =>
            {
                if (!sync)
                {
                    EditValue = bar.Value;
                }
            };
        }
        public new Repository.RepositoryItemTrackBar Properties => (Repository.RepositoryItemTrackBar)base.Properties;
        protected override Repository.RepositoryItem CreateProperties() => new Repository.RepositoryItemTrackBar(this);
        public int Value
        {
            get => bar.Value;
            set => EditValue = value;
        }
        public override object EditValue
        {
            get => base.EditValue;
            set
            {
                int v = IsNull(value) ? bar.Minimum : Math.Max(bar.Minimum, Math.Min(bar.Maximum, Convert.ToInt32(value)));
                sync = true;
                bar.Value = v;
                sync = false;
                base.EditValue = v;
            }
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public partial class RepositoryItemTrackBar : RepositoryItem
    {
        public RepositoryItemTrackBar(BaseEdit owner) : base(owner)
        {
        }
        public bool AutoSize { get; set; } = true;
    }
}

namespace DevExpress.XtraEditors
{
    public static partial class XtraMessageBox
    {
        /// <summary>
        /// The lookAndFeel argument is ignored here, so the plain system box appears. The library
        /// would skin the box with that look and feel.
        /// </summary>
        public static DialogResult Show(DevExpress.LookAndFeel.UserLookAndFeel lookAndFeel, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(text, caption, buttons, icon);
    }

    public partial class PanelControl : ISupportInitialize
    {
        public void BeginInit() { SuspendLayout(); }
        public void EndInit() { ResumeLayout(); }
    }

    public partial class TrackBarControl : ISupportInitialize
    {
        public void BeginInit() { SuspendLayout(); }
        public void EndInit() { ResumeLayout(); }
    }
}

namespace DevExpress.XtraEditors
{
    // Progress bar: EditValue is the position, PerformStep adds Properties.Step up to Properties.Maximum.
    public partial class ProgressBarControl : BaseEdit
    {
        readonly ProgressBar bar = new ProgressBar { Dock = DockStyle.Fill };
        public ProgressBarControl()
        {
            Controls.Add(bar);
            base.EditValue = 0;
        }
        public new RepositoryItemProgressBar Properties => (RepositoryItemProgressBar)base.Properties;
        /// <summary>
        /// The item is created without an owner, so changing Minimum, Maximum or Step updates the
        /// bar only when the control is created or Position next changes. The library applies them
        /// at once.
        /// </summary>
        protected override RepositoryItem CreateProperties() => new RepositoryItemProgressBar();
        public int Position { get => Convert.ToInt32(EditValue ?? 0); set => EditValue = value; }
        public void PerformStep()
        {
            Position = Math.Min(Properties.Maximum, Position + Properties.Step);
        }
        protected override void OnEditValueChanged()
        {
            OnPropertiesChanged();
            base.OnEditValueChanged();
        }
        public override void OnPropertiesChanged()
        {
            bar.Minimum = Properties.Minimum;
            bar.Maximum = Math.Max(Properties.Minimum, Properties.Maximum);
            bar.Step = Properties.Step;
            bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum, Position));
        }
    }
}

namespace DevExpress.XtraEditors
{
    public enum NavigatorButtonsTextLocation { None, Begin, Center, End }

    public partial class ControlNavigator : Control
    {
        public DevExpress.Utils.DefaultBoolean AllowHtmlTextInToolTip { get; set; }
        public NavigatorButtonsTextLocation TextLocation { get; set; } = NavigatorButtonsTextLocation.Center;
        public string ToolTip { get; set; } = "";
        public string ToolTipTitle { get; set; } = "";
        public DevExpress.Utils.ToolTipIconType ToolTipIconType { get; set; }
    }

    public partial class GroupControl : ISupportInitialize
    {
        public void BeginInit() { SuspendLayout(); }
        public void EndInit() { ResumeLayout(); }
    }

    public partial class ComboBoxEdit
    {
        // choosing an item selects the editor's text, so SelectedText gives the chosen item; typing leaves the text as typed
        public ComboBoxEdit()
        {
            SelectedIndexChanged += (s, e) => { if (!Typing) SelectAll(); };
        }
        // An item chosen by code has no text selected in the library, so SelectedText = "" then keeps the item.
        public new string SelectedText { get => base.SelectedText; set { if (value == "" && !Typing && selectedIndex >= 0 && SelectionLength == Text.Length) DeselectAll(); else base.SelectedText = value; } }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public partial class ComboBoxItem
    {
        public ComboBoxItem()
        {
        }

        public ComboBoxItem(object value)
        {
            Value = value;
        }

        public object Value { get; set; }

        public override string ToString()
        {
            return System.Convert.ToString(Value);
        }
    }
}

// Outside any namespace, so that every caller of SplitContainerControl.Panel1.MinSize finds it.
// The panels of a split container keep their DevExpress MinSize, which is the container's Panel1MinSize / Panel2MinSize.
public static class SplitterPanelExtensions
{
    extension(SplitterPanel panel)
    {
        public int MinSize
        {
            get { return panel.Parent is SplitContainer c ? (c.Panel1 == panel ? c.Panel1MinSize : c.Panel2MinSize) : 0; }
            set
            {
                if (panel.Parent is SplitContainer c && c.Panel1 == panel)
                {
                    c.Panel1MinSize = value;
                }
                else if (panel.Parent is SplitContainer d)
                {
                    d.Panel2MinSize = value;
                }
            }
        }
    }
}

namespace DevExpress.XtraEditors
{
    public enum LabelAutoSizeMode { None, Default, Horizontal, Vertical }

    public partial class LabelControl
    {
        LabelAutoSizeMode autoSizeMode = LabelAutoSizeMode.Default;

        // None keeps the label's size; the other modes let it grow with its text.
        public LabelAutoSizeMode AutoSizeMode
        {
            get { return autoSizeMode; }
            // Here Vertical turns AutoSize off, so the label keeps its size. In the library,
            // Vertical keeps the width and grows the height to fit the wrapped text.
            set { autoSizeMode = value; AutoSize = value != LabelAutoSizeMode.None && value != LabelAutoSizeMode.Vertical; }
        }
    }

    // The library's controls paint their text in the colour of their own appearance (the skin's), not in the ForeColor
    // of the form or container they stand on, which plain WinForms controls take (frmExportTables sets the form's to Control).
    public partial class LabelControl { Color foreColor; public override Color ForeColor { get => foreColor.IsEmpty ? SystemColors.ControlText : foreColor; set => base.ForeColor = foreColor = value; } }
    public partial class SimpleButton { Color foreColor; public override Color ForeColor { get => foreColor.IsEmpty ? SystemColors.ControlText : foreColor; set => base.ForeColor = foreColor = value; } }
    public partial class BaseEdit { Color foreColor; public override Color ForeColor { get => foreColor.IsEmpty ? SystemColors.ControlText : foreColor; set => base.ForeColor = foreColor = value; } }
    public partial class PanelControl { Color foreColor; public override Color ForeColor { get => foreColor.IsEmpty ? SystemColors.ControlText : foreColor; set => base.ForeColor = foreColor = value; } }
    public partial class GroupControl { Color foreColor; public override Color ForeColor { get => foreColor.IsEmpty ? SystemColors.ControlText : foreColor; set => base.ForeColor = foreColor = value; } }
    public partial class XtraUserControl { Color foreColor; public override Color ForeColor { get => foreColor.IsEmpty ? SystemColors.ControlText : foreColor; set => base.ForeColor = foreColor = value; } }
    public partial class ListBoxControl { Color foreColor; public override Color ForeColor { get => foreColor.IsEmpty ? SystemColors.ControlText : foreColor; set => base.ForeColor = foreColor = value; } }
    public partial class CheckedListBoxControl { Color foreColor; public override Color ForeColor { get => foreColor.IsEmpty ? SystemColors.ControlText : foreColor; set => base.ForeColor = foreColor = value; } }
    public partial class SplitContainerControl { Color foreColor; public override Color ForeColor { get => foreColor.IsEmpty ? SystemColors.ControlText : foreColor; set => base.ForeColor = foreColor = value; } }

    public partial class SplitContainerControl
    {
        // Horizontal: the panels stand side by side; otherwise one above the other.
        public bool Horizontal
        {
            get { return Orientation == System.Windows.Forms.Orientation.Vertical; }
            set { Orientation = value ? System.Windows.Forms.Orientation.Vertical : System.Windows.Forms.Orientation.Horizontal; }
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public partial class RadioGroupItemCollection
    {
        public RadioGroupItem GetItemByValue(object value)
        {
            return List.Cast<RadioGroupItem>().FirstOrDefault(i => Equals(i.Value, value));
        }
    }
}

namespace DevExpress.XtraEditors
{
    public partial class SplitContainerControl
    {
        EventHandler splitterMoved;
        public new event EventHandler SplitterMoved
        {
            add { if (splitterMoved == null) base.SplitterMoved += RaiseSplitterMoved; splitterMoved += value; }
            remove { splitterMoved -= value; }
        }
        void RaiseSplitterMoved(object sender, SplitterEventArgs e) { splitterMoved?.Invoke(this, EventArgs.Empty); }
    }
}
