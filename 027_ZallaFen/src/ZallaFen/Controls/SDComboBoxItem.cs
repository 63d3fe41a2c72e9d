/*
 * Pairs a display text (Field) with any object as Value; ToString returns only the text, so a list
 * control shows the text while callers read Value.
 */
using System;

namespace ZallaFen.Controls
{
  public class SDComboBoxItem
  {
    /// <summary>
    /// Both fields start as empty strings, so the parameterless constructor leaves Value as ""
    /// rather than null.
    /// </summary>
    private Object oValue = "";
    private string msDescription = "";

    public SDComboBoxItem()
    {
    }

    // Constructor
    public SDComboBoxItem(string Field, object Value)
    {
      oValue = Value;
      msDescription = Field;
    }

    public Object Value
    {

      get
      {
        return oValue;
      }

      set
      {
        oValue = value;
      }

    }

    public string Field
    {

      get
      {
        return msDescription;
      }

      set
      {
        msDescription = value;
      }

    }
    public override string ToString()
    {

      return msDescription;

    }
  }
}
