/*
 * A DevExpress check box that records its database field and follows its parent's font unless
 * UseParentFont is false. The font is applied through SDParentFont.Apply at layout and again on
 * each parent font change.
 */
using System;
using System.ComponentModel;
using DevExpress.XtraEditors;

namespace ZallaFen.Controls.IO
{
  /// <summary>
  /// Check box bound to a data field
  /// </summary>
  public partial class SDCheckBox : CheckEdit
  {
    private string msDataField = "";
    private bool mbUseParentFont = true;

    [Description("get/set Referenziertes Datenbankfeld")]
    public string DataField
    {
      get { return msDataField; }
      // Null is kept as "", so DataField is never null.
      set { msDataField = value ?? ""; }
    }

    [Description("get/set Use Font From Parent - default true")]
    public bool UseParentFont
    {
      get { return mbUseParentFont; }
      set { mbUseParentFont = value; }
    }

    protected override void InitLayout()
    {
      base.InitLayout();
      SDParentFont.Apply(this, mbUseParentFont);
    }

    protected override void OnParentFontChanged(EventArgs e)
    {
      base.OnParentFontChanged(e);
      SDParentFont.Apply(this, mbUseParentFont);
    }
  }
}
