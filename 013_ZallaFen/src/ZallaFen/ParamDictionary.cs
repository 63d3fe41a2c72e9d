/*
 * Parses a delimited "key=value" string into a dictionary once, then serves lookups and changes
 * from that dictionary. Assigning String reparses it, while reading String rebuilds the text from
 * the current entries.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;

namespace ZallaFen
{
	public class ParamDictionary
	// speichert Parameter als Key/Value Paare in einem Dictionary
	{
		public ParamDictionary( string Params )
		{
			FillDictionary( Params );
		}

		/// <summary>
		/// Changing ParamDelimiter affects only later assignments to String and later output,
		/// because the constructor has already parsed with "|".
		/// </summary>
		string msParamDelimiter = "|", msFieldDelimiter = "=";
		Dictionary<string, object>msDictionary = new Dictionary<string, object>();

		public string ParamDelimiter  { set{ msParamDelimiter = value;} }

		public string String{ get{ return GetParamstring();} set{ FillDictionary( value );} }

		public ArrayList Fieldnames
		{
			get
			{
				ArrayList lstFldNames = new ArrayList();
				foreach(string key in msDictionary.Keys)
				{
					lstFldNames.Add( key );
				}
				return lstFldNames;
			}
		}

		private void FillDictionary( string sParams )
		{
			msDictionary.Clear();
			// Every character of the delimiter acts as a separator.
			string[] arrParams = sParams.Split( msParamDelimiter.ToCharArray() );
			int iIdx;
			foreach(string sPair in arrParams)
			{
				iIdx = sPair.IndexOf(msFieldDelimiter);
				if ( iIdx != -1 )
				{
					// The key is the text before the first "=" and the value is all the rest, so
					// "a=b=c" gives key "a" and value "b=c". Pieces without "=" are dropped, and a
					// repeated key makes Add throw.
					msDictionary.Add(sPair.Substring(0, iIdx), sPair.Substring(iIdx + 1));
				}
			}
		}


		private string GetParamstring()
		{
			StringBuilder sbResult = new StringBuilder();

			foreach( KeyValuePair<string, object> KeyValue in msDictionary )
			{
				if ( sbResult.Length > 0 ) { sbResult.Append( msParamDelimiter ); }
					sbResult.Append( KeyValue.Key + msFieldDelimiter + KeyValue.Value );
			}
			return sbResult.ToString();
		}

		public object GetValue( string Fieldname )
		{
			return GetValue( Fieldname, "" );
		}

		public object GetValue( string Fieldname, object defValue )
		{
			object objValue = defValue;
			// TryGetValue sets the out value to null on a miss, so defValue has to be assigned
			// again. Keys are matched case-sensitively.
			if ( !msDictionary.TryGetValue( Fieldname, out objValue )) { objValue = defValue; }
			return objValue;
		}

		public void SetValue( string Fieldname, object Value )
		{
			if ( msDictionary.ContainsKey( Fieldname )) 
			{ 
				msDictionary[Fieldname] = Value;
			}
			else
			{
				msDictionary.Add( Fieldname, Value );
			}
		}
	}
}
