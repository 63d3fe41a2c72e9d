/*
 * Pairs a label docked at the top with a track bar that fills the rest of the control. The label
 * always shows LabelText, a colon and the current value, with " %" added when UsePercentage is
 * set. Every value change, including one made through EditValue, sets IsModified and redraws the
 * label; only the caller clears IsModified again. DataField keeps the bound field name and never
 * returns null. The parent font is applied at layout time when UseParentFont is true.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ZallaFen.Controls.IO
{
  /// <summary>
  /// Track bar with a caption label above it, bound to a data field
  /// </summary>
  public partial class SDTrackBar : XtraUserControl
  {
    /// <summary>
    /// Track bar whose value is also read and written as EditValue
    /// </summary>
    public class SDTrackBarControl : TrackBar
    {
      public object EditValue
      {
        get { return Value; }
        // The value goes through DataHandler.CInt and is then clamped to Minimum..Maximum. With a
        // range of 0..100, an input of 150 becomes 100 and -5 becomes 0, so Value is never given
        // an out-of-range number, which TrackBar would reject.
        set { Value = Math.Max(Minimum, Math.Min(Maximum, DataHandler.CInt(value))); }
      }
    }

    private readonly Label mLabel = new Label();
    private readonly SDTrackBarControl mTrackBar = new SDTrackBarControl();
    private string msDataField = "";
    private string msLabelText = "";
    private bool mbUsePercentage;
    private bool mbUseParentFont = true;
    private bool mbIsModified;

    public SDTrackBar()
    {
      mLabel.Dock = DockStyle.Top;
      mLabel.AutoSize = false;
      mTrackBar.Dock = DockStyle.Fill;
      mTrackBar.TickStyle = TickStyle.BottomRight;
      Controls.Add(mTrackBar);
      // The label is added after the track bar, so docking reserves its strip at the top first and
      // the fill-docked track bar gets the remaining area.
      Controls.Add(mLabel);
      mTrackBar.ValueChanged += delegate
      {
        mbIsModified = true;
        ShowLabel();
      };
      // Fills the label once before any value change. With LabelText still empty and a value of 0,
      // it reads ": 0".
      ShowLabel();
    }

    [Browsable(false)]
    public SDTrackBarControl TrackBar
    {
      get { return mTrackBar; }
    }

    [Browsable(false)]
    public Label Label
    {
      get { return mLabel; }
    }

    [Description("get/set Referenziertes Datenbankfeld")]
    public string DataField
    {
      get { return msDataField; }
      // A null is stored as an empty string.
      set { msDataField = value ?? ""; }
    }

    public object EditValue
    {
      get { return mTrackBar.EditValue; }
      set { mTrackBar.EditValue = value; }
    }

    public bool IsModified
    {
      get { return mbIsModified; }
      set { mbIsModified = value; }
    }

    public string LabelText
    {
      get { return msLabelText; }
      set
      {
        msLabelText = value ?? "";
        ShowLabel();
      }
    }

    public int TrackBarMin
    {
      get { return mTrackBar.Minimum; }
      set { mTrackBar.Minimum = value; }
    }

    public int TrackBarMax
    {
      get { return mTrackBar.Maximum; }
      set { mTrackBar.Maximum = value; }
    }

    /// <summary>
    /// Shows the value with a percent sign after the caption
    /// </summary>
    public bool UsePercentage
    {
      get { return mbUsePercentage; }
      set
      {
        mbUsePercentage = value;
        ShowLabel();
      }
    }

    [Description("get/set Use Font From Parent - default true")]
    public bool UseParentFont
    {
      get { return mbUseParentFont; }
      set { mbUseParentFont = value; }
    }

    private void ShowLabel()
    {
      // Example: LabelText "Zoom", value 75 and UsePercentage on give "Zoom: 75 %". With
      // UsePercentage off it is "Zoom: 75".
      mLabel.Text = msLabelText + ": " + mTrackBar.Value + (mbUsePercentage ? " %" : "");
    }

    protected override void InitLayout()
    {
      base.InitLayout();
      // InitLayout runs after the control has been added to a container, so the parent's font is
      // available when SDParentFont.Apply runs.
      SDParentFont.Apply(this, mbUseParentFont);
    }
  }
}
