/*
 * Works on the raw "key=value|key=value" text directly, with no parsed copy. Each call finds
 * fields by searching the string. Reads and writes therefore always reflect the current text.
 */
using System;
using System.Collections;

namespace ZallaFen
{
	public class ParamString
	{

		private string msParamString = "";
		private string msParamDelimiter = "|";
		private string msFieldDelimiter = "=";

		public ParamString( string Params )
		{
			msParamString = Params;
		}

		public string ParamDelimiter  { set{ msParamDelimiter = value;} }

		public string String  { get{ return msParamString;} set{ msParamString = value;} }

		public ArrayList Fieldnames 
		{
			get 
			{
				ArrayList lstFldNames = new ArrayList();
				string[] arrParam;
				// Names are the text before the first "=" in each piece; pieces without "=" are
				// skipped.
				arrParam = msParamString.Split( msParamDelimiter.ToCharArray() );
				int iIdx;
				foreach(string sPair in arrParam)
				{
					iIdx = sPair.IndexOf(msFieldDelimiter);
					if ( iIdx != -1 )
					{
						lstFldNames.Add( sPair.Substring( 0, iIdx ) );
					}
				}
				return lstFldNames;
			}
		}

		public object GetValue( string Fieldname )
		{
			return GetValue( Fieldname, "" );
		}
		public object GetValue( string Fieldname, object defValue )
		{
			object result = defValue;
			try
			{
				// Example: with "A=1|B=2" and field "B", the start is 4, the "=" is at 5 and the
				// end is 7, so the result is Substring(6, 1) = "2".
				int iStartIndex = GetStartIndex(Fieldname);
				if(iStartIndex != -1)
				{
					// Field matches !
					int iPosFieldDeli = msParamString.IndexOf( msFieldDelimiter, iStartIndex + Fieldname.Length);
					int iEndIndex = GetEndIndex(iPosFieldDeli);
					msParamString.Substring( iStartIndex, iPosFieldDeli - iStartIndex );
					iPosFieldDeli += 1;
					result = msParamString.Substring( iPosFieldDeli, iEndIndex - iPosFieldDeli );
				}
			}
			catch{}
			return result;
		}
		public void SetValue( string Fieldname, object Value )
		{
			try
			{
				int iStartIndex = GetStartIndex( Fieldname );
				if ( iStartIndex == -1 ) // New Value
				{
					// Leere Paramterzeichenfolge (Paramterstring)
					// oder Paramterstring endet auf Paramtertrennzeichen (Paramterdelimiter)
					if ( msParamString.Length == 0 || msParamString.EndsWith( msParamDelimiter ))
					{
						msParamString = "" + msParamString + Fieldname + msFieldDelimiter + Value;
					}
					else
					{
						msParamString = "" + msParamString + msParamDelimiter + Fieldname + msFieldDelimiter + Value;
					}
				}
				else // Replace Value...
				{
					int iPosFieldDeli = msParamString.IndexOf( msFieldDelimiter, iStartIndex + Fieldname.Length );
					int iEndIndex     = GetEndIndex( iPosFieldDeli );
					// Keeps everything through the "=" and everything from the next delimiter
					// onward. Example: setting A to 9 in "A=1|B=2" gives "A=" + "9" + "|B=2".
					string left  = msParamString.Substring( 0, iPosFieldDeli + 1 );
					string right = msParamString.Substring( iEndIndex );
					msParamString = "" + left + Value + right;							
				}
			}
			catch{}
		}

		private int GetEndIndex( int Start )
		{
			// The appended delimiter lets the last value end at the string's length.
			string s = msParamString + msParamDelimiter;
			return s.IndexOf(msParamDelimiter, Start);
			
		}
		private int GetStartIndex( string Fieldname )
		{
			// Prefixing the delimiter lets the first field match and rejects names that only end
			// with Fieldname. Because the prefix has the delimiter's length, the returned index is
			// where the name starts in the original text. Matching is case-sensitive.
			int iResult =(msParamDelimiter + msParamString).IndexOf(msParamDelimiter + Fieldname + msFieldDelimiter);
			return iResult;
		}
	}
}
