/*
 * Holds INI settings in memory as a list of items with a name, type code and value, loaded by Read
 * from pipe-separated lines and saved back by Write to the same path. Read must run before
 * GetValue, SetValue or Write, because it creates the list and records the path. Names are matched
 * ignoring case. SetValue adds or overwrites an item and sets the modified flag, which a
 * successful Write clears. Every error goes through HandleException, which either rethrows it
 * wrapped or drops it, as the caller chooses.
 */
using System;
using System.Collections;
using System.IO;

namespace ZallaFen
{

    /// <summary>
    /// Schnittstelle für Ini Datei.
    /// </summary>
    public class IniFileHandler
    {
		/// <summary>
		/// Read and Write handle only the name, type code and value; Comment keeps its default.
		/// </summary>
		private class IniItem
		{
			private string msFieldname;
			private int miTypeCode;
			private object mobjValue = "";

			public string Fieldname {
				get { return msFieldname; }
				set { msFieldname = value; }
			}

			public int TypeCode {
				get { return miTypeCode; }
				set { miTypeCode = value; }
			}

			public object Value {
				get { return mobjValue; }
				set { mobjValue = value; }
			}

			private string msComment = "";
			public string Comment {
				get { return msComment; }
				set { msComment = value; }
			}
		}

		/// <summary>
		/// Any value other than ExThrow behaves like ExIgnore, because the switch in
		/// HandleException has no default case.
		/// </summary>
		public enum enuExHandling
		{
            ExIgnore = 0,
            ExThrow = 2
        }

		private ArrayList marrIniValues;
		private string msIniFilePath;
		/// <summary>
		/// Set by SetValue and cleared only after Write has written every line.
		/// </summary>
		private bool mbIsModified;

		public IniFileHandler()
		{
		}

		/// <summary>
		/// Liefert den Wert eines Parameters.
		/// </summary>
		/// <param name="Fieldname">Parameter-Feldname.</param>
		/// <param name="DefaultValue">Standardwert bei Nichtvorhandensein des Parameters.</param>
		/// <returns>Wert für den Parameter.</returns>
		public object GetValue(string Fieldname, object DefaultValue)
		{
			// Lookups through this overload never throw: a missing item, or a list that Read has
			// not yet created, yields DefaultValue.
			return GetValue(Fieldname, DefaultValue, enuExHandling.ExIgnore);
		}

		public object GetValue(string Fieldname, object DefaultValue, enuExHandling iOnEx)
		{
			object objRet = DefaultValue;

			try {
				int lIx;

				lIx = GetItemIndex(Fieldname);
				// A missing item is turned into an exception, so the catch either returns
				// DefaultValue (ExIgnore) or rethrows it (ExThrow).
				if (lIx == -1)
					throw new Exception("Item " + Fieldname + " not found !");

				IniItem clsIniItem = new IniItem();
				clsIniItem = (IniItem)marrIniValues[lIx];
				objRet = clsIniItem.Value;
			} catch (Exception ex) {
				HandleException(ex, iOnEx);
			}

			return objRet;
		}

		public bool IsModified {
			get { return mbIsModified; }
			set { mbIsModified = value; }
		}

		/// <summary>
		/// Setzt den Wert für einen Parameter.
		/// </summary>
		/// <param name="Fieldname">Parameter-Feldname.</param>
		/// <param name="Value">Wert für den Parameter.</param>
		public void SetValue(string Fieldname, object Value)
		{
			try {
				int lIx;

				// Failures here, for example calling SetValue before Read, are always rethrown
				// wrapped.
				lIx = GetItemIndex(Fieldname);
				if (lIx == -1) {
					IniItem clsIniItem = new IniItem();
					clsIniItem.Fieldname = Fieldname;
					clsIniItem.Value = Value;
					// New items keep TypeCode 0, which Write saves as "Type=0".
					marrIniValues.Add(clsIniItem);
				} else {
					// existiert bereits -> Überschreiben
					IniItem clsIniItem = (IniItem)marrIniValues[lIx];
					clsIniItem.Value = Value;
				}
				mbIsModified = true;
			} catch (Exception ex) {
				HandleException(ex, enuExHandling.ExThrow);
			}

		}

		/// <summary>
		/// Liefert den Array-Index für den Parameter.
		/// </summary>
		private int GetItemIndex(string Fieldname)
		{
			IniItem clsIniItem = new IniItem();
			for (int i = 0; i < marrIniValues.Count; i++) {
				clsIniItem = (IniItem)marrIniValues[i];
				// Both sides are lowered, so "DbConnect" and "DBCONNECT" find the same item; if
				// the file holds duplicates, the first one wins.
				if (clsIniItem.Fieldname.ToLower() == Fieldname.ToLower())
					return i;
			}

			return -1;
		}

		/// <summary>
		/// Liest die Ini-Datei.
		/// </summary>
		/// <param name="Path">Datenquelle</param>
		public void Read(string Path, enuExHandling iOnEx)
		{
			AnsiFileHandler.Reader objReader = null;
			try {
				// The path is stored before the file is opened, so Write targets this file even if
				// reading fails.
				msIniFilePath = Path;
				// Each Read replaces the list, discarding earlier items and any SetValue changes
				// that were not written.
				marrIniValues = new ArrayList();
				objReader = new AnsiFileHandler.Reader(Path);

				//Anfangszeile lesen
				string sLine = objReader.ReadLine();
				// The first line, the header that Write emits, has already been consumed, so item
				// parsing starts on the second line.
				while ((sLine = objReader.ReadLine()) != null) {

					// Empty lines and lines starting with ';' are skipped.
					if (sLine.Length > 0 && !sLine.StartsWith(";")) {
						ParamString clsParam = new ParamString(sLine);
						IniItem clsIniItem = new IniItem();
						clsIniItem.Fieldname = clsParam.GetValue("ParamId").ToString();
						clsIniItem.Value = clsParam.GetValue("Val");
						int iTypeCode;
						// The type is kept only if it parses as an int, otherwise it stays 0;
						// "ParamId=DbConnect|Type=3|Val=x" gives TypeCode 3.
						if (int.TryParse(Convert.ToString(clsParam.GetValue("Type")), out iTypeCode))
							clsIniItem.TypeCode = iTypeCode;
						marrIniValues.Add(clsIniItem);
					}
				}

			} catch (Exception ex) {
				HandleException(ex, iOnEx);
			} finally {
				if (objReader != null)
					objReader.Dispose();
			}



		}


		/// <summary>
		/// Schreibt die Datei wieder zurück.
		/// </summary>
		public void Write(enuExHandling iOnEx)
		{
			AnsiFileHandler.Writer objWriter = null;

			try {
				// Overwrites the file at the path recorded by the last Read.
				objWriter = new AnsiFileHandler.Writer(msIniFilePath);

				// Header line, which Read skips when the file is loaded again.
				objWriter.WriteLine("FileType=INI|FileVersion=2.00");

				IniItem clsIniItem = new IniItem();
				foreach (object tempLoopVar_clsIniItem in marrIniValues) {
					clsIniItem = (IniItem)tempLoopVar_clsIniItem;
					// An item DbConnect with TypeCode 0 and value "x" becomes
					// "ParamId=DbConnect|Type=0|Val=x"; the value is turned into text by string
					// concatenation.
					string sLine = "ParamId=" + clsIniItem.Fieldname + "|" + "Type=" + clsIniItem.TypeCode + "|" + "Val=" + clsIniItem.Value;
					objWriter.WriteLine(sLine);

				}

				mbIsModified = false;

			} catch (Exception ex) {
				HandleException(ex, iOnEx);
			} finally {
				if (objWriter != null)
					objWriter.Dispose();
			}

		}
		private void HandleException(Exception ex, enuExHandling iFct)
		{
			if (ex != null) {
				switch (iFct) {
					// The new exception keeps the original message and carries the original as its
					// inner exception, and it leaves the calling method's catch block.
					case enuExHandling.ExThrow:
						//Original Exception als innere Exception für Fehlerzurverfolgung
						throw new Exception(ex.Message, ex);
					case enuExHandling.ExIgnore:
						// Clearing the parameter affects only this local copy; the error is simply
						// dropped.
						ex = null;
						break;
				}
			}
		}
	}

}
