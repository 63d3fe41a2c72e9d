using System;
using System.ComponentModel;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace ZallaFen.Controls.IO
{
  /// <summary>
  /// Tree list with a key column and a display column; nodes are added as key and text
  /// </summary>
  public partial class SDTreeList : TreeList
  {
    private const string cKeyColumn = "Key";
    private const string cTextColumn = "Text";
    private string msDisplayColumnFieldName = "";
    private bool mbHighlightSelectedNode = true;

    public SDTreeList()
    {
      GenerateDefaultColumns();
    }

    /// <summary>
    /// Field name of the shown column (the text column when empty)
    /// </summary>
    public string DisplayColumnFieldName
    {
      get { return string.IsNullOrEmpty(msDisplayColumnFieldName) ? cTextColumn : msDisplayColumnFieldName; }
      set { msDisplayColumnFieldName = value ?? ""; }
    }

    public bool HighlightSelectedNode
    {
      get { return mbHighlightSelectedNode; }
      set { mbHighlightSelectedNode = value; }
    }

    [Browsable(false)]
    public TreeListNode SelectedNode
    {
      get { return FocusedNode; }
      set { FocusedNode = value; }
    }

    /// <summary>
    /// Creates the hidden key column and the shown text column if they are missing
    /// </summary>
    public void GenerateDefaultColumns()
    {
      if (Columns[cKeyColumn] == null)
      {
        TreeListColumn key = Columns.Add();
        key.FieldName = cKeyColumn;
        key.Caption = cKeyColumn;
        key.Visible = false;
      }
      if (Columns[DisplayColumnFieldName] == null)
      {
        TreeListColumn text = Columns.Add();
        text.FieldName = DisplayColumnFieldName;
        text.Caption = DisplayColumnFieldName;
        text.Visible = true;
        text.VisibleIndex = 0;
      }
    }

    /// <summary>
    /// Adds a root node with key and text
    /// </summary>
    public TreeListNode AddNode(string key, string text)
    {
      return AppendNode(new object[] { key, text }, (TreeListNode)null);
    }

    public TreeListNode FindNodeByTag(object tag)
    {
      return FindNode(node => Equals(node.Tag, tag));
    }
  }
}
