/*
 * Keeps named settings in memory and loads them from, or saves them to, a file of pipe-separated
 * lines. After a header line, each line holds ParamId, Type and Val. Read must run first: it
 * creates the item list and stores the path that Write later overwrites. Write emits a fresh
 * header and then one line per item. Name lookups are case-insensitive linear scans. Each public
 * call passes an enuExHandling value that decides whether errors are swallowed or rethrown
 * wrapped.
 */
using System;

namespace ZallaFen
{
  public class IniFileHandler
    {
    public enum enuExHandling
      {
      ExIgnore = 0,
      ExThrow = 2
      }

    ///<summary>Inifile item</summary>
    private class IniItem
      {
      private string msFieldname;
      private int miTypeCode;
      private object mobjValue = "";
      private string msComment = "";

      ///<summary>Inifile item fieldname</summary>
      public string Fieldname
        {
        set
          {
          this.msFieldname = value;
          }
        get
          {
          return this.msFieldname;
          }
        }

      ///<summary>Inifile item type code</summary>
      public int TypeCode
        {
        set
          {
          this.miTypeCode = value;
          }
        get
          {
          return this.miTypeCode;
          }
        }

      ///<summary>Inifile item value</summary>
      public object Value
        {
        set
          {
          this.mobjValue = value;
          }
        get
          {
          return this.mobjValue;
          }
        }

      ///<summary>Inifile item comment</summary>
      public string Comment
        {
        set
          {
          this.msComment = value;
          }
        get
          {
          return this.msComment;
          }
        }

      }

    /// <summary>
    /// Holds IniItem objects in file order and is created only by Read. Before Read, GetItemIndex
    /// fails on the null list: GetValue with ExIgnore then returns the default, and SetValue
    /// rethrows.
    /// </summary>
    private System.Collections.ArrayList marrIniValues;
    private string msIniFilePath;
    /// <summary>
    /// Set true by SetValue and cleared only by a Write that completes; Read leaves it unchanged.
    /// </summary>
    private bool mbIsModified;


    ///<summary>Ini file handler</summary>
    public IniFileHandler()
      {
      }

    ///<summary>Get ini file value. No exception handling</summary>
    ///<param name="Fieldname">Inifile Fieldname</param>
    public object GetValue(string Fieldname, object DefaultValue)
      {
      object Value = DefaultValue;

      // Uses ExIgnore, so a missing name or any other failure yields DefaultValue instead of an
      // exception.
      Value = GetValue(Fieldname, DefaultValue, enuExHandling.ExIgnore);

      return Value;
      }

    ///<summary>Get ini file value</summary>
    ///<param name="Fieldname">Inifile Fieldname</param>
    ///<param name="OnEx">Exception handling</param>
    public object GetValue(string Fieldname, object DefaultValue, enuExHandling iOnEx)
      {
      object Value = DefaultValue;

      try
        {
        int i = this.GetItemIndex(Fieldname);
        if (i == -1)
          {
          // A missing name becomes an exception so it takes the same HandleException path as other
          // failures; Value still holds DefaultValue.
          throw new Exception("Item " + Fieldname + " not found !");
          }

        IniItem objItem = new IniItem();
        objItem = this.marrIniValues[i] as IniFileHandler.IniItem;

        Value = objItem.Value;
        }
      catch (Exception ex)
        {
        HandleException(ex, iOnEx);
        }

      return Value;
      }

    ///<summary>Get or set ini file modified status</summary>
    public bool IsModified
      {
      get
        {
        return this.mbIsModified;
        }

      set
        {
        this.mbIsModified = value;
        }
      }

    ///<summary>Sets the inifile values. If the declared item does not exist then it is created.</summary>
    ///<param name="Fieldname">Inifile fieldname</param>
    ///<param name="Value">Inifile value</param>
    public void SetValue(string Fieldname, object Value)
      {
      try
        {
        // New names are appended, so Write emits them after the loaded items, with TypeCode 0. Any
        // failure here is always rethrown wrapped.
        int i = this.GetItemIndex(Fieldname);
        if (i == -1)
          {
          // Declared item does not exist. It is created
          IniItem objItem = new IniItem();
          objItem.Fieldname = Fieldname;
          objItem.Value = Value;
          // Add item
          this.marrIniValues.Add(objItem);
          }
        else
          {
          // Declared item exists. Value is updated.
          IniItem objItem = (this.marrIniValues[i] as IniFileHandler.IniItem);
          objItem.Value = Value;
          };
        this.mbIsModified = true;
        }
      catch (Exception ex)
        {
        this.HandleException(ex, enuExHandling.ExThrow);
        }
      }

    ///<summary>Returns the Inifile array index of a Fieldname or -1 if Fieldname can not be found</summary>
    ///<param name="Fieldname">Inifile fieldname</param>
    private int GetItemIndex(string Fieldname)
      {
      IniItem objItem = new IniItem();

      for (int ii = 0; ii < this.marrIniValues.Count; ii++)
        {
        objItem = this.marrIniValues[ii] as IniFileHandler.IniItem;
        // Both sides are lowercased, so "Server" and "SERVER" match. If the file holds duplicates,
        // the first one wins.
        if (objItem.Fieldname.ToLower() == Fieldname.ToLower())
          {
          return ii;
          }
        }

      return -1;
      }


    ///<summary>Read Ini-File</summary>
    ///<param name="Path">path of Inifile</param>
    ///<param name="OnEx">Exception handling</param>
    public void Read(string Path, enuExHandling iOnEx)
      {
      AnsiFileHandler.Reader clsAnsiFile = null;

      try
        {
        this.msIniFilePath = Path;
        // Each Read discards the previous items, even if opening the file then fails.
        this.marrIniValues = new System.Collections.ArrayList();

        clsAnsiFile = new AnsiFileHandler.Reader(Path);

        // Read header
        string rec = clsAnsiFile.ReadLine();

        // The first line was read as a header and is never parsed. Empty lines and lines starting
        // with ";" are skipped. If parsing a line throws, the items added so far are kept.
        while ((rec = clsAnsiFile.ReadLine()) != null)
          {
          if (rec.Length > 0 && !rec.StartsWith(";"))
            {
            ParamString objParams = new ParamString(rec);

            IniItem objItem = new IniItem();
            objItem.Fieldname = objParams.GetValue("ParamId").ToString();
            objItem.Value = objParams.GetValue("Val");
            int iTypeCode;
            // Type is optional; if it is not an integer, TypeCode keeps its default of 0.
            if (int.TryParse(Convert.ToString(objParams.GetValue("Type")), out iTypeCode))
              objItem.TypeCode = iTypeCode;

            this.marrIniValues.Add(objItem);
            }
          }
        }
      catch (Exception ex)
        {
        this.HandleException(ex, iOnEx);
        }
      finally
        {
        if (clsAnsiFile != null)
          {
          clsAnsiFile.Dispose();
          }
        }
      }

    ///<summary>Write Ini-File</summary>
    ///<param name="OnEx">Exception handling</param>
    public void Write(enuExHandling iOnEx)
      {
      AnsiFileHandler.Writer clsAnsiFile = null;

      try
        {
        // Uses the path stored by the last Read. The file is recreated, so only the items in the
        // list survive.
        clsAnsiFile = new AnsiFileHandler.Writer(this.msIniFilePath);

        // Write header
        clsAnsiFile.WriteLine("FileType=INI|FileVersion=2.00");

        IniItem objItem;
        string rec;

        foreach (object o in this.marrIniValues)
          {
          objItem = o as IniFileHandler.IniItem;
          // For example, Fieldname "Port", TypeCode 0 and Value 5432 give
          // "ParamId=Port|Type=0|Val=5432"; a null Value gives "Val=".
          rec = "ParamId=" + objItem.Fieldname + "|" + "Type=" + objItem.TypeCode.ToString() + "|" + "Val=" + objItem.Value;
          clsAnsiFile.WriteLine(rec);
          };

        // Reached only when every line was written without an exception.
        this.mbIsModified = false;
        }
      catch (Exception ex)
        {
        this.HandleException(ex, iOnEx);
        }

      finally
        {
        if (clsAnsiFile != null)
          {
          clsAnsiFile.Dispose();
          }
        }
      }

    ///<summary>Handles exceptions</summary>
    ///<param name="OnEx">currently selected Exception handling of class</param>
    private void HandleException(Exception ex, enuExHandling iFct)
      {
      if (ex != null)
        {
        switch (iFct)
          {
          case enuExHandling.ExThrow:
            // Wraps the original as InnerException, so callers see a plain Exception with the same
            // message. The default case swallows the error.
            throw new Exception(ex.Message, ex);

          default:
            ex = null;
            break;
          }
        }
      }

    }
}
