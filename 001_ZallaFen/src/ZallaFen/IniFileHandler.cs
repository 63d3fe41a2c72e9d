/*
 * Keeps a settings file in memory as a list of name/value items, read from and written to
 * pipe-delimited lines through AnsiFileHandler. Read must come first: it creates the list and
 * stores the path that Write later overwrites. Before Read the list is null. Lookups by name
 * ignore case, and SetValue adds or replaces an item and marks the handler modified. Write clears
 * that mark. Errors pass through HandleException, which drops them or rethrows them wrapped,
 * depending on the enuExHandling value passed in.
 */
using System;

namespace ZallaFen
{
	/// <summary>
	/// Liest und schreibt Einstellungsdateien.
	/// </summary>
	public class IniFileHandler
	{
		/// <summary>
		/// Holds IniItem objects in file order; it is null until Read runs and is replaced by a new
		/// list on each Read.
		/// </summary>
		private System.Collections.ArrayList marrIniValues; 
		private string msIniFilePath;
		private bool mbIsModified;

		public IniFileHandler()
		{
		}

		public object GetValue (string Fieldname, object DefaultValue)
		{
			// Errors are ignored here, so a missing name quietly returns DefaultValue.
			return GetValue(Fieldname, DefaultValue, enuExHandling.ExIgnore);
		}

		public object GetValue (string Fieldname, object DefaultValue, enuExHandling iOnEx)
		{
			object objVal;
			 
			// objVal starts as the default, so any failure returns DefaultValue when errors are
			// ignored. That covers a name that is not found and a call made before Read.
			objVal = DefaultValue;
			try
			{
                IniItem item = new IniItem();
				int iIndex;

				iIndex = GetItemIndex(Fieldname);
				if (iIndex == -1)
				{
					throw(new System.Exception("Item " + Fieldname + " not found !"));
				}
				else
				{
					item = (IniItem)marrIniValues[iIndex];
					objVal = item.Value;
				}
			}
			catch(System.Exception e)
			{
				// With ExThrow the wrapped exception propagates and nothing is returned.
				HandleException(e, iOnEx);
			}

			return objVal;
		}
		// The items read (IniItem), in file order.
		public System.Collections.ArrayList IniItemList
		{
			get { return marrIniValues; }
		}

		public bool	IsModified
		{
			get {return mbIsModified;}
			set {mbIsModified = value;}
		}
		/// <summary>
		/// An unknown name is appended at the end of the list with TypeCode 0, so Write puts it
		/// after the items that were read. A known name only has its value replaced. Failures are
		/// always rethrown, including a call made before Read while the list is null.
		/// </summary>
		public void SetValue(string Fieldname, object Value)
		{
			try
			{
                IniItem item = new IniItem();
				int iIndex;

				iIndex = GetItemIndex(Fieldname);
				if (iIndex == -1)
				{
					item.Fieldname = Fieldname;
					item.Value = Value;
					marrIniValues.Add(item);
				}
				else
				{
					item = (IniItem)marrIniValues[iIndex];
					item.Value = Value;
				}
				mbIsModified = true;
			}
			catch(System.Exception e)
			{
				HandleException(e, enuExHandling.ExThrow);
			}
		}
		/// <summary>
		/// Names are compared lower-cased and the first match wins. For example, "port" finds an
		/// item stored as "Port". The method returns -1 when nothing matches.
		/// </summary>
		private int GetItemIndex (string Fieldname)
		{
            IniItem item= new IniItem();
			for (int i=0; i < marrIniValues.Count; i++)
			{
				item = (IniItem)marrIniValues[i];
				if (item.Fieldname.ToLower() == Fieldname.ToLower())
				{
					return i;
				}
			}
			return -1;
		}
		/// <summary>
		/// Replaces every stored value with the file contents and remembers Path as the target for
		/// Write; a missing file leaves the values empty (the start reads a Screen.ini that may not
		/// exist yet).
		/// </summary>
		public void Read(string Path)
		{
			Read(Path, enuExHandling.ExIgnore);
		}

		public void Read(string Path, enuExHandling iOnEx)
		{
			AnsiFileHandler.Reader arf = null;

			try
			{
				// The path and an empty list are set before the file is opened. A missing file
				// therefore still leaves a usable empty list and a target for Write.
				msIniFilePath = Path;
				marrIniValues = new System.Collections.ArrayList();

				arf = new AnsiFileHandler.Reader(Path);

				string sRecord;
                IniItem iniItem;
				// The first line is read and discarded as the header.
				sRecord = arf.ReadLine();
				while ((sRecord = arf.ReadLine()) != null)
				{
					// Empty lines and lines starting with ";" are not stored, so Write does not
					// reproduce them.
					if (sRecord.Length > 0 && !sRecord.StartsWith(";"))
					{
						ParamString ps = new ParamString(sRecord);
						iniItem = new IniItem();
						// Each data line is a ParamString, for example
						// "ParamId=Port|Type=0|Val=8080".
						iniItem.Fieldname = ps.GetValue("ParamId").ToString();
						iniItem.Value = ps.GetValue("Val");
						int iTypeCode;
						// A missing or non-numeric Type leaves TypeCode at 0.
						if (int.TryParse(Convert.ToString(ps.GetValue("Type")), out iTypeCode))
							iniItem.TypeCode = iTypeCode;
						marrIniValues.Add(iniItem);
					}
				}
			}
			catch(System.Exception e)
			{
				HandleException(e, iOnEx);
			}
			finally
			{
				// The reader is closed whether reading succeeded or the error was ignored.
				if (arf != null)
				{
					arf.Dispose();
				}
			}
		}

		public void Write()
		{
			Write(enuExHandling.ExThrow);
		}

		public void Write(enuExHandling iOnEx)
		{
			AnsiFileHandler.Writer afw = null;

			try
			{
				// FileMode.Create replaces any existing file at the path that Read stored.
				afw = new AnsiFileHandler.Writer(msIniFilePath);
				// This header line is what Read skips.
				afw.WriteLine("FileType=INI" + "|" + "FileVersion=2.00");
				
				string sRecord;

                foreach (IniItem iniItem in marrIniValues)
                {
                    sRecord = "ParamId=" + iniItem.Fieldname +
                        "|Type=" + iniItem.TypeCode.ToString() +
                        "|Val=" + iniItem.Value;
                    afw.WriteLine(sRecord);
                }

				// The modified flag is cleared only after every line has been written; if writing
				// fails it stays set.
				this.mbIsModified = false;
			}

			catch(System.Exception e)
			{
				HandleException(e, iOnEx);
			}
			finally
			{
				if (afw != null)
				{
					afw.Dispose();
				}
			}
		}

		/// <summary>
		/// ExThrow raises a new exception with the same message and the original as InnerException.
		/// ExIgnore and a null exception do nothing.
		/// </summary>
		private static void HandleException(System.Exception ex, enuExHandling iFct)
		{
			if (ex != null)
			{
				switch(iFct)
				{
					case enuExHandling.ExThrow:
						throw (new System.Exception (ex.Message, ex));

					case enuExHandling.ExIgnore:
						ex = null;
						break;
				}
			}
		}
        #region enum enuExHandling
        /// <summary>
        /// The aliases share ExThrow's value, so HandleException treats each of them as ExThrow.
        /// </summary>
        public enum enuExHandling
        {
            ExIgnore = 0,
            ExThrow = 2,
            // names the callers use for throwing
            Fatal = ExThrow, Rethrow = ExThrow, ThrowIt = ExThrow
        }
        #endregion enum enuExHandling

        #region private Klasse IniItem
        public class IniItem
        {
            public IniItem()
            {
            }

            #region Properties

            #region public Fieldname
            string msFieldname;
            public string Fieldname
            {
                get { return msFieldname; }
                set { msFieldname = value; }
            }
            #endregion public Fieldname

            #region public TypeCode
            /// <summary>
            /// This is 0 unless Read found a numeric Type; Write writes it back unchanged.
            /// </summary>
            int miTypeCode;

            public int TypeCode
            {
                get { return miTypeCode; }
                set { miTypeCode = value; }
            }
            #endregion public TypeCode

            #region public Value
            /// <summary>
            /// An item never given a value holds an empty string rather than null.
            /// </summary>
            object mobjValue = "";

            public object Value
            {
                get { return mobjValue; }
                set { mobjValue = value; }
            }
            #endregion public Value

            #region public Comment
            /// <summary>
            /// Comment is neither filled by Read nor written by Write.
            /// </summary>
            string msComment = "";
            public string Comment
            {
                get { return msComment; }
                set { msComment = value; }
            }
            #endregion public Comment

            #endregion Properties
        }
        #endregion private Klasse IniItem
    }
}
