using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace ZallaFen.Controls.IO
{
  /// <summary>
  /// List box of the forms
  /// </summary>
  public partial class SDListBox : ListBoxControl
  {
    private bool mbAutoItemSize = true;
    private bool mbIncrementalSearch;
    private string msSearchText = "";
    private DateTime mLastKey = DateTime.MinValue;

    public HighlightStyle HighlightedItemStyle { get; set; }

    /// <summary>
    /// With SelectItemOnHotTrack(Ex) the item under the mouse becomes selected
    /// </summary>
    public HotTrackSelectMode HotTrackSelectMode { get; set; } = HotTrackSelectMode.SelectItemOnClick;

    /// <summary>
    /// Typed characters select the first item whose text starts with them
    /// </summary>
    public bool IncrementalSearch
    {
      get { return mbIncrementalSearch; }
      set { mbIncrementalSearch = value; }
    }

    /// <summary>
    /// Item height follows the font when true
    /// </summary>
    public bool AutoItemSize
    {
      get { return mbAutoItemSize; }
      set { mbAutoItemSize = value; }
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
      base.OnMouseMove(e);
      if (HotTrackSelectMode != HotTrackSelectMode.SelectItemOnClick && SelectionMode != SelectionMode.None)
      {
        int index = IndexFromPoint(e.Location);
        if (index >= 0 && index != SelectedIndex)
        {
          SelectedIndex = index;
        }
      }
    }

    protected override void OnKeyPress(KeyPressEventArgs e)
    {
      base.OnKeyPress(e);
      if (!mbIncrementalSearch || e.Handled || char.IsControl(e.KeyChar))
      {
        return;
      }
      msSearchText = (DateTime.Now - mLastKey).TotalSeconds > 1 ? e.KeyChar.ToString() : msSearchText + e.KeyChar;
      mLastKey = DateTime.Now;
      int index = FindString(msSearchText);
      if (index >= 0)
      {
        SelectedIndex = index;
      }
      e.Handled = true;
    }
  }

  /// <summary>
  /// Checked list box whose items may be SDCheckedListBoxItem
  /// </summary>
  public partial class SDCheckedListBoxControl : CheckedListBoxControl
  {
    private bool mbUseParentFont = true;

    [Description("get/set Use Font From Parent - default true")]
    public bool UseParentFont
    {
      get { return mbUseParentFont; }
      set { mbUseParentFont = value; }
    }

    /// <summary>
    /// The item under the mouse is highlighted by selecting it
    /// </summary>
    public bool HotTrackItems { get; set; }

    protected override void OnMouseMove(MouseEventArgs e)
    {
      base.OnMouseMove(e);
      int index = HotTrackItems ? IndexFromPoint(e.Location) : -1;
      if (index >= 0 && index != SelectedIndex)
      {
        SelectedIndex = index;
      }
    }

    protected override void InitLayout()
    {
      base.InitLayout();
      SDParentFont.Apply(this, mbUseParentFont);
    }
  }

  /// <summary>
  /// Item of SDCheckedListBoxControl with its own fore color
  /// </summary>
  public partial class SDCheckedListBoxItem : CheckedListBoxItem
  {
    private Color mForeColor = Color.Black;

    public SDCheckedListBoxItem()
    {
    }

    public SDCheckedListBoxItem(object value, string description, CheckState checkState) : base(value, description, checkState)
    {
    }

    public Color ForeColor
    {
      get { return mForeColor; }
      set { mForeColor = value; }
    }
  }

  /// <summary>
  /// Two lists: the rows of dataTable on the left, the chosen rows (dataTableSelectedItems) on the right, moved with the buttons or a double click
  /// </summary>
  public partial class SDDoubleListBox : XtraUserControl
  {
    private readonly ListBoxControl mListBox1 = new ListBoxControl();
    private readonly ListBoxControl mListBox2 = new ListBoxControl();
    private readonly Button mbtnAdd = new Button();
    private readonly Button mbtnRemove = new Button();
    private readonly Panel mpnlButtons = new Panel();
    private DataTable mdtTable;
    private DataTable mdtSelected;
    private bool mbListBox2Focused;
    private string msDisplayMember = "";
    private string msValueMember = "";

    public string displayMember
    {
      get { return msDisplayMember; }
      set { msDisplayMember = value; mListBox1.DisplayMember = mListBox2.DisplayMember = value; }
    }

    public string valueMember
    {
      get { return msValueMember; }
      set { msValueMember = value; mListBox1.ValueMember = mListBox2.ValueMember = value; }
    }

    public SDDoubleListBox()
    {
      mpnlButtons.Width = 40;
      mbtnAdd.Text = ">";
      mbtnRemove.Text = "<";
      mbtnAdd.SetBounds(4, 40, 32, 26);
      mbtnRemove.SetBounds(4, 72, 32, 26);
      mpnlButtons.Controls.Add(mbtnAdd);
      mpnlButtons.Controls.Add(mbtnRemove);
      mListBox1.Dock = DockStyle.Left;
      mListBox2.Dock = DockStyle.Fill;
      Controls.Add(mListBox2);
      Controls.Add(mpnlButtons);
      Controls.Add(mListBox1);
      mpnlButtons.Dock = DockStyle.Left;
      mbtnAdd.Click += delegate { AddSelected(); };
      mbtnRemove.Click += delegate { RemoveSelected(); };
      mListBox1.DoubleClick += delegate { AddSelected(); };
      mListBox2.DoubleClick += delegate { RemoveSelected(); };
      mListBox1.Enter += delegate { mbListBox2Focused = false; };
      mListBox2.Enter += delegate { mbListBox2Focused = true; };
    }

    [Browsable(false)]
    public ListBoxControl ListBox1
    {
      get { return mListBox1; }
    }

    [Browsable(false)]
    public ListBoxControl ListBox2
    {
      get { return mListBox2; }
    }

    public bool ListBox2Focused
    {
      get { return mbListBox2Focused; }
    }

    [Browsable(false)]
    public DataTable dataTable
    {
      get { return mdtTable; }
      set
      {
        mdtTable = value;
        Bind(mListBox1, mdtTable);
        if (mdtSelected == null)
        {
          dataTableSelectedItems = null;
        }
      }
    }

    [Browsable(false)]
    public DataTable dataTableSelectedItems
    {
      get { return mdtSelected; }
      set
      {
        mdtSelected = value ?? (mdtTable != null ? mdtTable.Clone() : null);
        Bind(mListBox2, mdtSelected);
      }
    }

    public void SetFont(Font font)
    {
      Font = font;
      mListBox1.Font = font;
      mListBox1.Appearance.Font = font;
      mListBox2.Font = font;
      mListBox2.Appearance.Font = font;
    }

    protected override void OnResize(EventArgs e)
    {
      base.OnResize(e);
      mListBox1.Width = Math.Max(20, (Width - mpnlButtons.Width) / 2);
    }

    private void Bind(ListBoxControl lstX, DataTable dt)
    {
      lstX.DataSource = null;
      lstX.DisplayMember = displayMember;
      lstX.ValueMember = valueMember;
      lstX.DataSource = dt;
    }

    private void AddSelected()
    {
      if (mdtTable == null || mListBox1.SelectedIndex < 0)
      {
        return;
      }
      DataRow row = mdtTable.DefaultView[mListBox1.SelectedIndex].Row;
      if (mdtSelected == null)
      {
        dataTableSelectedItems = null;
      }
      foreach (DataRow chosen in mdtSelected.Rows)
      {
        // the same row is one whose values all match; rows may share the value member
        bool bSame = chosen.RowState != DataRowState.Deleted;
        foreach (DataColumn col in mdtSelected.Columns)
        {
          bSame = bSame && (!mdtTable.Columns.Contains(col.ColumnName) || Equals(chosen[col], row[col.ColumnName]));
        }
        if (bSame)
        {
          return;
        }
      }
      DataRow newRow = mdtSelected.NewRow();
      foreach (DataColumn col in mdtSelected.Columns)
      {
        if (mdtTable.Columns.Contains(col.ColumnName))
        {
          newRow[col] = row[col.ColumnName];
        }
      }
      mdtSelected.Rows.Add(newRow);
    }

    private void RemoveSelected()
    {
      if (mdtSelected != null && mListBox2.SelectedIndex >= 0)
      {
        mdtSelected.DefaultView[mListBox2.SelectedIndex].Row.Delete();
        mdtSelected.AcceptChanges();
      }
    }
  }
}
