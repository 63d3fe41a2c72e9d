using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ZallaFen.Controls.IO
{
  /// <summary>
  /// Type code of a bound control; the forms assign numbers as well as the type enums.
  /// </summary>
  public struct SDTypeCode
  {
    private readonly int miValue;

    public SDTypeCode(int value)
    {
      miValue = value;
    }

    public static implicit operator SDTypeCode(int value)
    {
      return new SDTypeCode(value);
    }

    public static implicit operator SDTypeCode(DataTypes.enuSDTypeCodes value)
    {
      return new SDTypeCode((int)value);
    }

    public static implicit operator SDTypeCode(SDTextBox.SDDataTypesToSync value)
    {
      return new SDTypeCode((int)value);
    }

    public static implicit operator SDTypeCode(PictureBoxSizeMode value)
    {
      return new SDTypeCode((int)value);
    }

    public static implicit operator int(SDTypeCode code)
    {
      return code.miValue;
    }

    public override string ToString()
    {
      return miValue.ToString();
    }
  }

  /// <summary>
  /// Copies the parent's font onto a control that uses the parent font.
  /// </summary>
  internal static class SDParentFont
  {
    public static void Apply(Control ctlX, bool useParentFont)
    {
      if (useParentFont && ctlX.Parent != null)
      {
        ctlX.Font = new Font(ctlX.Parent.Font.FontFamily, ctlX.Parent.Font.Size, ctlX.Parent.Font.Style);
      }
    }
  }

  /// <summary>
  /// Text box bound to a data field
  /// </summary>
  public partial class SDTextBox : TextEdit
  {
    public enum SDDataTypesToSync
    {
      ESDText = 18
    }

    // Type code names the forms assign to TypeCode.
    public static class enuControlType { public const int NormalText = (int)DataTypes.enuSDTypeCodes.TypeString; }
    public static class TypeCodes { public const int Normal = (int)DataTypes.enuSDTypeCodes.TypeString; }
    public static class TextBoxTypes { public const int String = (int)DataTypes.enuSDTypeCodes.TypeString; }
    public static class TextBoxType { public const int None = 0; }
    public static class SDTypeCode { public const int None = 0; }

    private string msDataField = "";
    private ZallaFen.Controls.IO.SDTypeCode miTypeCode;
    private bool mbUseParentFont = true;

    [Description("get/set Referenziertes Datenbankfeld")]
    public string DataField
    {
      get { return msDataField; }
      set { msDataField = value ?? ""; }
    }

    [Description("get/set TypeCode")]
    public ZallaFen.Controls.IO.SDTypeCode TypeCode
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

  /// <summary>
  /// Multi line text box bound to a data field
  /// </summary>
  public partial class SDMultiLineTextBox : MemoEdit
  {
    private string msDataField = "";
    private SDTypeCode miTypeCode;
    private bool mbUseParentFont = true;
    private bool mbAutoScrollBar;

    public SDMultiLineTextBox()
    {
    }

    public SDMultiLineTextBox(IContainer container)
    {
      if (container != null)
      {
        container.Add(this);
      }
    }

    [Description("get/set Referenziertes Datenbankfeld")]
    public string DataField
    {
      get { return msDataField; }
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
      get { return Properties.MaxLength; }
      set { Properties.MaxLength = value; }
    }

    /// <summary>
    /// Shows the vertical scroll bar only while the text is higher than the box
    /// </summary>
    public bool AutoScrollBar
    {
      get { return mbAutoScrollBar; }
      set
      {
        mbAutoScrollBar = value;
        UpdateScrollBar();
      }
    }

    /// <summary>
    /// Height the box needs to show all of its text
    /// </summary>
    public int CalcAutoHeight()
    {
      Size size = TextRenderer.MeasureText(Text + " ", Font, new Size(Math.Max(1, ClientSize.Width - 4), int.MaxValue), TextFormatFlags.WordBreak | TextFormatFlags.TextBoxControl);
      return size.Height + 6;
    }

    private void UpdateScrollBar()
    {
      if (mbAutoScrollBar)
      {
        Properties.ScrollBars = CalcAutoHeight() > Height ? ScrollBars.Vertical : ScrollBars.None;
      }
    }

    protected override void OnTextChanged(EventArgs e)
    {
      UpdateScrollBar();
      base.OnTextChanged(e);
    }

    protected override void OnResize(EventArgs e)
    {
      base.OnResize(e);
      UpdateScrollBar();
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
