/*
 * Reads a whole GAEB text file, checks which format it is in, and turns its "#begin[Name]" …
 * "#end[Name]" markers into a flat list of Section objects with nesting depths. The constructor
 * must run GetVersion first, because the result decides whether the file is parsed at all. It then
 * reads the LVInfo block's LVGlied entries into msGliederung. FormatOz later uses that stored
 * string to split item numbers into dotted groups.
 */
using System;
using System.Collections;
using System.IO;

namespace ZallaFen.GAEB
{
	public class Reader
	{
		#region Members
		ArrayList marrSections;

		/// <summary>
		/// Holds "2000" or "90" when detected, and stays "" otherwise; the constructor's switch
		/// rejects "90", "XML" and "".
		/// </summary>
		private string msGaebVersion = "";
		/// <summary>
		/// Pipe-separated "Laenge (Typ)" entries, one per LVGlied block in file order, e.g. "2
		/// (A)|4 (B)".
		/// </summary>
		private string msGliederung = "";
		protected const string cMsgWrongFileFormat = @"File is not conform with the GAEB specification !";
		#endregion

		#region Constructor
		public Reader(string path)
		{
			StreamReader sr = new StreamReader(path,System.Text.Encoding.Default);
			string text = sr.ReadToEnd();
			sr.Close();

			GetVersion(ref text);
			switch (msGaebVersion)
			{
				case "90":
					throw new Exception(path + "\r\nDateien im GAEB90 Format werden nicht unterstützt !");
				case "XML":
					throw new Exception(path + "\r\nDateien im GAEB XML Format werden nicht unterstützt !");
				case "":
					throw new Exception(path + "\r\nKeine GAEB Datei !");
				default:
					marrSections = new ArrayList();
					// read all GAEB-Sections
					FillArraySections_2000(ref text);
					// LVInfo Gliederung
					msGliederung = LVInfoGliederung(ref text);
					break;
			}
		}
		#endregion
		
		#region Methods
		/// <summary>
		/// Walks from one '#' to the next. Each "#begin" adds a Section one level deeper than the
		/// last open one, and each "#end" closes a level. For example,
		/// "#begin[GAEB]#begin[Vergabe]" yields GAEB at Indent 0 and Vergabe at Indent 1. Any
		/// exception ends the walk, but the sections added so far are kept.
		/// </summary>
		private void FillArraySections_2000(ref string text)
		{
			try
			{
				int indexBegin = 0;
				string sSectionBegin = "#begin[GAEB]";
				indexBegin = text.IndexOf(sSectionBegin,0);
				if (indexBegin == -1)
				{
					throw new Exception(cMsgWrongFileFormat);
				}
			
				int iIndent = -1;
				while (indexBegin != -1)
				{
					// A '#' that does not start "#begin" or "#end" is skipped here and does not
					// change the depth.
					if (text.Substring(indexBegin,6) == "#begin" || text.Substring(indexBegin,4) == "#end")
					{
						if (text.Substring(indexBegin,6) == "#begin")
						{
							Section section = new Section();
							iIndent += 1;
							section.Indent = iIndent;
							int iBracket = text.IndexOf("[", indexBegin + 6);
							int iBracketClosing = text.IndexOf("]", iBracket);
							section.Sectionname = text.Substring(iBracket + 1, iBracketClosing - iBracket - 1);
							int iPosSection = iBracketClosing + 1;
							// A section's Text runs from just after its "]" to whichever comes
							// first, the next "#end" or the next "#begin". Nested content is
							// therefore not part of the parent's Text.
							iBracket = text.IndexOf("#end", iPosSection + 1);
							iBracketClosing = text.IndexOf("#begin", iPosSection + 1);
							int iMax;
							if (iBracket > iBracketClosing && iBracketClosing != -1)
								iMax = iBracketClosing;
							else
								iMax = iBracket;
						
							if (iMax - iPosSection > 0)
							{
								section.Text = text.Substring(iPosSection, iMax - iPosSection);
							}
							else
							{
								section.Text = "";
							}
							marrSections.Add(section);

							indexBegin += 6;
						}
						if (text.Substring(indexBegin, 4) == "#end")
						{
							iIndent -= 1;
							indexBegin += 4;
						}
					}
					// Search from one past the current position, so the same '#' is never found
					// again.
					indexBegin = text.IndexOf("#", indexBegin + 1);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Each "#begin[LVGlied]" block inside LVInfo adds one "Laenge (Typ)" entry to the result.
		/// If a block has no closing "#end[LVGlied]", the loop stops and the entries built so far
		/// are kept. If there is no LVInfo section, the result is "".
		/// </summary>
		private string LVInfoGliederung(ref string text)
		{
			string sString = "";
			try
			{
				string sText = GetSection(ref text, "LVInfo");
				string sBlock = "#begin[LVGlied]";
				int iStart = sText.IndexOf(sBlock);
				int iEnd = -1;
				while (iStart != -1 && iStart < sText.Length)
				{
					iStart += sBlock.Length;
					iEnd = sText.IndexOf("#end[LVGlied]",iStart);
					if (iEnd < 0)
						break;
					string glied = sText.Substring(iStart,iEnd-iStart);
					string sTyp = GetValue(glied, "Typ");
					string sLaenge = GetValue(glied, "Laenge");
					if (sString == "")
						sString = sLaenge + " (" + sTyp + ")";
					else
						sString = sString + "|" + sLaenge + " (" + sTyp + ")";


					// 13 is the length of "#end[LVGlied]", so the next search starts right after
					// that marker.
					iStart = sText.IndexOf(sBlock, iEnd + 13);
				}
			}
			catch
			{
			}
			return sString;
		}
		
		/// <summary>
		/// Returns only the text of the first matching section, between its begin and end markers.
		/// Returns "" if either marker is missing.
		/// </summary>
		private string GetSection(ref string text, string section)
		{
			try
			{
				// GAEB Section
				string sSectionBegin = "#begin[" + section + "]";
				int indexBegin = text.IndexOf(sSectionBegin,0);
				if (indexBegin == -1) return "";
				indexBegin += sSectionBegin.Length;
				int indexEnd = text.IndexOf("#end[" + section + "]",indexBegin);
				if (indexEnd == -1) return "";

				return text.Substring(indexBegin, indexEnd-indexBegin);
			}
			catch
			{
				return "";
			}
		}
		#endregion
		
		#region Properties
		// Returns Array containing all sections
		public ArrayList Sections
		{
			get{return marrSections;}
		}
		#endregion

		// get GAEB Version
		// currently only 2000 and 90 are detected
		void GetVersion(ref string text)
		{
			try
			{
				// If the text has fewer than 80 characters, the Substring check below throws and
				// is caught, so the version stays "".
				msGaebVersion = "";
				//version 2000
				if (text.StartsWith("#begin[GAEB]"))
				{
					msGaebVersion = "2000";
				}
				else if (text.Substring(74, 6) == "000001")
				{
					msGaebVersion = "90";
				}
			}
			catch
			{}
		}

		// Returns LV Number formatted according to the LV structure
		public string FormatOz(string oz)
		{
			string sRetVal = "";
			try
			{
				string [] arrInfo = msGliederung.Split('|');
				int iStart = 0;
				for (int i = 0; i < arrInfo.Length; i++)
				{
					int iLength = System.Convert.ToInt32(arrInfo[i].Substring(0, 1));
					string sSubString = oz.Substring(iStart, iLength);

					if (sRetVal == "")
						sRetVal = sSubString;
					else
						sRetVal = sRetVal + "." + sSubString;
			
					iStart += iLength;
					if (iStart >= oz.Length)
						break;
				}
			}
			catch
			{}
			
			return sRetVal;
		}

		/// <summary>
		/// Returns the trimmed text between "[fieldname]" and the next "[end]". Returns "" if
		/// either tag is missing.
		/// </summary>
		private string GetValue(string text, string fieldname)
		{
			try
			{
				if (text.Length == 0)
					return "";
				string sToken = "[" + fieldname + "]";
				int indexBegin = text.IndexOf(sToken);
				if (indexBegin == -1) return "";
				indexBegin += sToken.Length;
				sToken = "[end]";
				int indexEnd = text.IndexOf(sToken, indexBegin);
				if (indexEnd == -1) return "";

				return text.Substring(indexBegin, indexEnd - indexBegin).Trim();
			}
			catch
			{
				return "";
			}
		}
	}
}
