/*
 * Holds a field name, a caption, an integer type code, an optional table of possible values and a
 * UseIsNull flag. The six constructors differ only in which of these they take; omitted ones fall
 * back to the string type code, a null table and false. The values are exposed through getters
 * only, and ToString supplies the caption for display.
 */
using System;
using System.Data;

namespace ZallaFen.Controls
{
  public class SelectItem
  {
    protected string msFieldname;
    protected string msCaption;
    protected int miTypeCode;
    protected bool mbUseIsnull = false;
    private DataTable mdtPossibleValues;  // Data that's possible for this select item (e.g. for combobox)

    // Constructor
    public SelectItem(string Fieldname, string Caption)
    {
      msFieldname = Fieldname;
      msCaption = Caption;
      // Without a TypeCode argument the item takes the integer DataHandler.CSDType2Int gives for
      // the string type; the UseIsNull overload below does the same.
      miTypeCode = DataHandler.CSDType2Int(DataTypes.enuSDTypeCodes.TypeString);
      mdtPossibleValues = null;
    }

    public SelectItem(string Fieldname, string Caption, bool UseIsNull)
    {
      msFieldname = Fieldname;
      msCaption = Caption;
      miTypeCode = DataHandler.CSDType2Int(DataTypes.enuSDTypeCodes.TypeString);
      mdtPossibleValues = null;
      mbUseIsnull = UseIsNull;
    }

    // Constructor
    public SelectItem(string Fieldname, string Caption, int TypeCode)
    {
      msFieldname = Fieldname;
      msCaption = Caption;
      miTypeCode = TypeCode;
      mdtPossibleValues = null;
    }

    public SelectItem(string Fieldname, string Caption, int TypeCode, bool UseIsNull)
    {
      msFieldname = Fieldname;
      msCaption = Caption;
      miTypeCode = TypeCode;
      mdtPossibleValues = null;
      mbUseIsnull = UseIsNull;
    }

    // Constructor
    public SelectItem(string Fieldname, string Caption, int TypeCode, DataTable possibleValues)
    {
      msFieldname = Fieldname;
      msCaption = Caption;
      miTypeCode = TypeCode;
      // The table is stored by reference, so later edits to its rows show through PossibleValues.
      mdtPossibleValues = possibleValues;
    }

    public SelectItem(string Fieldname, string Caption, int TypeCode, DataTable possibleValues, bool UseIsNull)
    {
      msFieldname = Fieldname;
      msCaption = Caption;
      miTypeCode = TypeCode;
      mdtPossibleValues = possibleValues;
      mbUseIsnull = UseIsNull;
    }

    // public read-only Properties

    public string Fieldname
    {
      get
      {
        return msFieldname;
      }
    }

    public string Caption
    {
      get
      {
        return msCaption;
      }
    }

    public int TypeCode
    {
      get
      {
        return miTypeCode;
      }
    }

    public DataTable PossibleValues
    {
      get
      {
        return mdtPossibleValues;
      }
    }

    public bool UseIsNull
    {
      get
      {
        return mbUseIsnull;
      }
    }

    public override string ToString()
    {
      // A null or empty caption falls back to object.ToString, which yields the full type name,
      // e.g. ZallaFen.Controls.SelectItem.
      if (!(string.IsNullOrEmpty(msCaption)))
        return msCaption;
      return base.ToString();
    }


  }
}
