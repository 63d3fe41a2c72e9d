/*
 * Holds one GAEB section: its name, its nesting depth and its raw text, as filled in by Reader.
 * Its members read values out of that text, where each field has the form "[Name]value[end]".
 */
using System;
using System.Collections;
namespace ZallaFen.GAEB
{
	public class Section
	{
		private int miIndent;
		private string msSectionname = "";
		private string msText = "";

		public Section()
		{
		}

		#region properties

		public string Sectionname
		{
			get{return msSectionname;}
			set{msSectionname = value;}
		}

		public int Indent
		{
			get{return miIndent;}
			set{miIndent = value;}
		}

		public string Text
		{
			get{return msText;}
			set{msText = value;}
		}

		public bool IsLVBereich
		{
			get{return (Sectionname.ToLower() == "lvbereich");}
		}

		public bool IsPosition
		{
			get{return (Sectionname.ToLower() == "position");}
		}

		/// <summary>
		/// Builds a new list on every call, with each bracketed tag name in Text in order, leaving
		/// out "[end]". A '[' within the last five characters of Text is not collected. If a '['
		/// has no matching ']', an exception is thrown and the list is returned as built up to that
		/// point.
		/// </summary>
		public ArrayList Fields
		{
			get
			{
				ArrayList arrFields = null;
				try
				{
					arrFields = new ArrayList();
					int indexStart = msText.IndexOf("[");
					while (indexStart != -1)
					{
						if (indexStart+5 < msText.Length && msText.Substring(indexStart,5) != "[end]")
						{
							int iPos = indexStart + 1;
							int indexEnd = msText.IndexOf("]",iPos);
							string sFieldname = msText.Substring(iPos,indexEnd-iPos);
							arrFields.Add(sFieldname);
							// Jumps past the name, so the next '[' search starts after this tag's
							// closing bracket.
							indexStart += sFieldname.Length;
						}
						indexStart++;
						indexStart = msText.IndexOf("[", indexStart);
					}
				}
				catch
				{
				}
				return arrFields;
			}
		}
		#endregion

		#region FieldExists
		/// <summary>
		/// Matches the tag anywhere in Text, including inside another field's value.
		/// </summary>
		public bool FieldExists(string fieldname)
		{
			try
			{
				if (msText.IndexOf("["+fieldname+"]") == -1)
					return false;
				return true;
			}
			catch
            {
				return false;
            }
		}
		#endregion

		#region Fieldvalue
		public string Fieldvalue(string fieldname)
		{
			try
			{
				int indexStart = msText.IndexOf("["+fieldname+"]");
				if (indexStart == -1) return "";
				// The added 2 skips the surrounding '[' and ']' of the tag.
				indexStart += fieldname.Length+2;
				int indexEnd = msText.IndexOf("[end]",indexStart);
				if (indexEnd == -1) return "";
				return msText.Substring(indexStart, indexEnd-indexStart).Trim();
			}
			catch
			{
				return "";
			}
		}
		#endregion

		#region IsRtfString
		/// <summary>
		/// True when the field's value contains "{\rtf". A missing field gives "", which returns
		/// false.
		/// </summary>
		public bool IsRtfString(string fieldname)
		{
			try
			{
				if (Fieldvalue(fieldname).IndexOf("{\\rtf") >= 0)
					return true;
				return false;
			}
			catch
			{
				return false;
			}
		}
		#endregion
	}
}
