/*
 * Hosts a Panel in a tool strip, with a caption label docked left and a text box filling the rest.
 * Pressing Enter in the text box raises TextField_EnterPressed instead of typing into the box.
 * Caption and ControlText read and write the two inner controls directly, and SetFont sets one
 * font on the host and both children.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZallaFen.Controls.IO
{
  /// <summary>
  /// Menu entry with a caption and a text field; Enter in the field raises TextField_EnterPressed
  /// </summary>
  public partial class SDToolStripTextBox : ToolStripControlHost
  {
    public event EventHandler TextField_EnterPressed;

    public SDToolStripTextBox() : base(new Panel())
    {
      Panel panel = (Panel)Control;
      panel.Size = new Size(220, 24);
      panel.BackColor = Color.Transparent;
      CaptionLabel = new Label { AutoSize = true, Dock = DockStyle.Left, TextAlign = ContentAlignment.MiddleLeft };
      TextField = new TextBox { Dock = DockStyle.Fill };
      panel.Controls.Add(TextField);
      // The label is added last, so docking, which works through the controls in reverse order,
      // places it at the left edge first. The fill-docked text box then takes the remaining width.
      panel.Controls.Add(CaptionLabel);
      TextField.KeyDown += TextField_KeyDown;
    }

    private Label CaptionLabel { get; }

    private TextBox TextField { get; }

    public string Caption
    {
      get { return CaptionLabel.Text; }
      set { CaptionLabel.Text = value; }
    }

    /// <summary>
    /// Text of the text field
    /// </summary>
    public string ControlText
    {
      get { return TextField.Text; }
      set { TextField.Text = value; }
    }

    public void SetFont(Font font)
    {
      Font = font;
      CaptionLabel.Font = font;
      TextField.Font = font;
    }

    private void TextField_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Enter)
      {
        // Handled and SuppressKeyPress together keep Enter from being passed on to the text box as
        // a keypress.
        e.Handled = true;
        e.SuppressKeyPress = true;
        // The event is raised only when a handler is attached; with none, Enter is still
        // swallowed.
        if (TextField_EnterPressed != null)
        {
          TextField_EnterPressed(this, EventArgs.Empty);
        }
      }
    }
  }
}
