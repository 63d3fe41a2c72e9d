/*
 * A DevExpress calculator editor that records which database field and type code it belongs to,
 * and takes its parent's font while UseParentFont is true. The font is applied once the control is
 * laid out and again on every parent font change, both times through SDParentFont.Apply.
 */
using System;
using System.ComponentModel;
using DevExpress.XtraEditors;

namespace ZallaFen.Controls.IO
{
  /// <summary>
  /// Calculator edit bound to a data field
  /// </summary>
  public partial class SDCalcEdit : CalcEdit
  {
    private string msDataField = "";
    private SDTypeCode miTypeCode;
    private bool mbUseParentFont = true;

    [Description("get/set Referenziertes Datenbankfeld")]
    public string DataField
    {
      get { return msDataField; }
      // Null is stored as "", so DataField never returns null.
      set { msDataField = value ?? ""; }
    }

    [Description("get/set TypeCode")]
    public SDTypeCode TypeCode
    {
      get { return miTypeCode; }
      set { miTypeCode = value; }
    }

    [Description("get/set Use Font From Parent - default true")]
    public bool UseParentFont
    {
      get { return mbUseParentFont; }
      set { mbUseParentFont = value; }
    }

    [Description("get/set Max. Anzahl Zeichen")]
    public int MaxLength
    {
      // MaxLength is forwarded to the editor's Properties, so there is no separate copy of it to
      // keep in step.
      get { return Properties.MaxLength; }
      set { Properties.MaxLength = value; }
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
