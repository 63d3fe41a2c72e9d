using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ZallaFen.Controls.IO;

namespace ZallaFen.Controls
{
  /// <summary>
  /// Date edit bound to a data field
  /// </summary>
  public partial class SDDateTimePicker : DateEdit
  {
    private string msDataField = "";
    private bool mbUseParentFont = true;

    [Description("get/set Referenziertes Datenbankfeld")]
    public string DataField
    {
      get { return msDataField; }
      set { msDataField = value ?? ""; }
    }

    /// <summary>
    /// True once the user changed the date; the forms' designer code sets true, its design-time state, which is no change
    /// </summary>
    public bool Modified
    {
      get { return IsModified; }
      set { if (!value) IsModified = false; }
    }

    [Description("get/set ReadOnly Eigenschaft")]
    public bool ReadOnly
    {
      get { return Properties.ReadOnly; }
      set { Properties.ReadOnly = value; }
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

  /// <summary>
  /// Picture box with a size mode and an optional transparent background
  /// </summary>
  public partial class SDPictureBox : PictureBox
  {
    private bool mbTransparent;

    public SDTypeCode ImageSizeMode
    {
      get { return (int)SizeMode; }
      set { SizeMode = (PictureBoxSizeMode)(int)value; }
    }

    public bool Transparent
    {
      get { return mbTransparent; }
      set
      {
        mbTransparent = value;
        if (value)
        {
          BackColor = Color.Transparent;
        }
      }
    }
  }
}
