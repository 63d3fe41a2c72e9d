using System;
using System.Text;
using System.Text.RegularExpressions;


namespace ZallaFen
{
	/// <summary>
	/// Helper methods for base64, quoted-printable and HTML-to-text conversion.
	/// </summary>
	public class StringEncoding
	{
		public StringEncoding()
		{}


		// Takes a BASE64 string an return the unicode string value
		public byte[] DecodeFromBase64String(string sBase64)
		{
			try
			{
				// Input that is not valid base64 returns null instead of throwing.
				return System.Convert.FromBase64String(sBase64);
			}
			catch
			{
				return null;
			}
		}


		//Takes QuotedPrintable string an return a byte array. bEncodedWord is set for the text of an
		//encoded header word (=?charset?Q?text?=), the only place where "_" stands for a space.
		public byte[] DecodeFromQuotedPrintableString(string sQP, bool bEncodedWord = false)
		{
			//can't be larger as sQP (worst case)
			byte[] buf = new byte[sQP.Length];

			try
			{
				int count = 0;

				if (sQP.Length > 1)
				{
					for (int i=0; i < sQP.Length; i++)
					{
						if (sQP[i] == '=')
						{
							//convert
							if (sQP[i+1] == '\n')
							{
								// soft line break with a bare LF
								i++;
								continue;
							}
							if (sQP[i+1] == '\r' && sQP[i+2] == '\n')
							{
								count--;
							}
							else
							{
								//convert from hex
								buf[count] = System.Convert.ToByte(sQP.Substring(i + 1, 2), 16);
							}
							//jump over bytes like '48' =34igen e-mail
							i = i + 2;
						}
						else if (bEncodedWord && sQP[i] == '_')
						{
							buf[count] = 32;	// "_" is a space in an encoded header word.
						}
						else
						{
							buf[count] = (byte)sQP[i];
						}

						count++;
					}
					Array.Resize(ref buf, count);
				}
				else
				{
					// An input of zero or one character returns a single space byte. Empty input
					// throws and returns null.
					buf[count] = 32;	//don't know why, but do it anyway.
				}

				return buf;
			}
			catch
			{
				// A truncated escape, such as "=" at the end of the string, or bad hex digits lead
				// here and return null.
				return null;
			}
		}
		
		
		// Takes a string and returns it quoted-printable: its bytes in the given encoding, its line
		// breaks kept as CRLF, longer lines broken by "=" CRLF before 76 characters.
		public string EncodeToQuotedPrintableString(string sText, Encoding enc)
		{
			StringBuilder sb = new StringBuilder();
			byte[] arData = enc.GetBytes(sText.Replace("\r\n", "\n"));
			int iLine = 0;
			for (int i = 0; i < arData.Length; i++)
			{
				if (arData[i] == '\n')
				{
					sb.Append("\r\n");
					iLine = 0;
					continue;
				}
				// Printable ASCII stays as it is, except "=" and a space at the end of a line.
				bool bPlain = (arData[i] > 32 && arData[i] < 127 && arData[i] != '=') || (arData[i] == ' ' && i + 1 < arData.Length && arData[i + 1] != '\n');
				string sChar = bPlain ? ((char)arData[i]).ToString() : "=" + arData[i].ToString("X2");
				if (iLine + sChar.Length > 75)
				{
					sb.Append("=\r\n");
					iLine = 0;
				}
				sb.Append(sChar);
				iLine += sChar.Length;
			}
			return sb.ToString();
		}


		// Gets a system encoding from codepage
		public Encoding EncodingX(string sCodepage)
		{
			try
			{
				return System.Text.Encoding.GetEncoding(sCodepage);
			}
			catch
			{
				// An unknown codepage name falls back to the system default encoding.
				return System.Text.Encoding.Default;
			}
		}

		// Takes a string an return the base64(ascii) equivalent.
		public string EncodeToBase64String(string sUnicode)
		{
			try
			{
				// The bytes come from the system default code page, not from any charset named in
				// a header.
				byte[] sBase64 = System.Text.Encoding.Default.GetBytes(sUnicode);

				return Convert.ToBase64String(sBase64, 0, sBase64.Length);
			}
			catch
			{
				return "";
			}
		}

		public string HTML2PlainText(string source)
		{
			try
			{
				// Line breaks are turned into spaces first, so the "." in the patterns below can
				// match across the whole document.
				string result = source.Replace("\r", " ");
				result = result.Replace("\n", " ");
				result = result.Replace("\t", string.Empty);

				result = System.Text.RegularExpressions.
				Regex.Replace(result, "( )+", " ");

				result = System.Text.RegularExpressions.
				Regex.Replace(result, @"<( )*head([^>])*>", "<head>",
				RegexOptions.IgnoreCase);

				result = System.Text.RegularExpressions.
				Regex.Replace(result, @"(<( )*(/)( )*head( )*>)", "</head>",
				RegexOptions.IgnoreCase);

				// The match is greedy, so everything from the first <head> to the last </head> is
				// removed.
				result = System.Text.RegularExpressions.
				Regex.Replace(result, "(<head>).*(</head>)", string.Empty,
				RegexOptions.IgnoreCase);


				result = System.Text.RegularExpressions.
				Regex.Replace(result, @"<( )*script([^>])*>", "<script>",
				RegexOptions.IgnoreCase);
				result = System.Text.RegularExpressions.
				Regex.Replace(result, @"(<( )*(/)( )*script( )*>)", "</script>",
				RegexOptions.IgnoreCase);

				result = System.Text.RegularExpressions.
				Regex.Replace(result, "(<script>).*(</script>)", string.Empty,
				RegexOptions.IgnoreCase);

				result = System.Text.RegularExpressions.
				Regex.Replace(result, @"<( )*style([^>])*>", "<style>",
				RegexOptions.IgnoreCase);

				result = System.Text.RegularExpressions.
				Regex.Replace(result, @"(<( )*(/)( )*style( )*>)", "</style>",
				RegexOptions.IgnoreCase);

				result = System.Text.RegularExpressions.
				Regex.Replace(result, "(<style>).*(</style>)", string.Empty,
				RegexOptions.IgnoreCase);
				result = System.Text.RegularExpressions.
				Regex.Replace(result, @"<( )*td([^>])*>", "\t",
				RegexOptions.IgnoreCase);
				result = System.Text.RegularExpressions.
				Regex.Replace(result, @"<( )*br( )*(/)?( )*>", "\r",
				RegexOptions.IgnoreCase);
				result = System.Text.RegularExpressions.
				Regex.Replace(result, @"<( )*li( )*>", "\r",
				RegexOptions.IgnoreCase);
				result = System.Text.RegularExpressions.
				Regex.Replace(result, @"<( )*div([^>])*>", "\r\r",
				RegexOptions.IgnoreCase);
				result = System.Text.RegularExpressions.
				Regex.Replace(result, @"<( )*tr([^>])*>", "\r\r",
				RegexOptions.IgnoreCase);
				result = System.Text.RegularExpressions.
				Regex.Replace(result, @"<( )*p([^>])*>", "\r\r",
				RegexOptions.IgnoreCase);
				// All remaining tags are dropped only after td, br, li, div, tr and p have been
				// turned into tabs and breaks.
				result = System.Text.RegularExpressions.
				Regex.Replace(result, @"<[^>]*>", string.Empty,
				RegexOptions.IgnoreCase);
//---------
				result = System.Text.RegularExpressions.
				Regex.Replace(result, @"&nbsp;", " ",
				RegexOptions.IgnoreCase);

				result = System.Text.RegularExpressions.
				Regex.Replace(result, @"&bull;", " * ",
				RegexOptions.IgnoreCase);

				result = System.Text.RegularExpressions.
				Regex.Replace(result, @"&lsaquo;", "<",
				RegexOptions.IgnoreCase);

				result = System.Text.RegularExpressions.
				Regex.Replace(result, @"&rsaquo;", ">",
				RegexOptions.IgnoreCase);

				result = System.Text.RegularExpressions.
				Regex.Replace(result, @"&trade;", "(tm)",
				RegexOptions.IgnoreCase);

				result = System.Text.RegularExpressions.
				Regex.Replace(result, @"&frasl;", "/",
				RegexOptions.IgnoreCase);

				result = System.Text.RegularExpressions.
				Regex.Replace(result, @"&lt;", "<",
				RegexOptions.IgnoreCase);

				result = System.Text.RegularExpressions.
				Regex.Replace(result, @"&gt;", ">",
				RegexOptions.IgnoreCase);

				result = System.Text.RegularExpressions.
				Regex.Replace(result, @"&copy;", "(c)",
				RegexOptions.IgnoreCase);

				result = System.Text.RegularExpressions.
				Regex.Replace(result, @"&reg;", "(r)",
				RegexOptions.IgnoreCase);

				// Remove all others. More can be added, see
				// http://hotwired.lycos.com/webmonkey/reference/special_characters/
				result = System.Text.RegularExpressions.
				Regex.Replace(result, @"&(.{2,6});", string.Empty,
				RegexOptions.IgnoreCase);
//---------
				// make line breaking consistent
				result = result.Replace("\n", "\r");

				// Remove extra line breaks and tabs:
				// replace over 2 breaks with 2 and over 4 tabs with 4.
				// Prepare first to remove any whitespaces in between the escaped characters and remove redundant tabs in between line breaks
				result = System.Text.RegularExpressions.
				Regex.Replace(result, "(\r)( )+(\r)", "\r\r",
				RegexOptions.IgnoreCase);
				result = System.Text.RegularExpressions.
				Regex.Replace(result, "(\t)( )+(\t)", "\t\t",
				RegexOptions.IgnoreCase);
				result = System.Text.RegularExpressions.
				Regex.Replace(result, "(\t)( )+(\r)", "\t\r",
				RegexOptions.IgnoreCase);
				result = System.Text.RegularExpressions.
				Regex.Replace(result, "(\r)( )+(\t)", "\r\t",
				RegexOptions.IgnoreCase);
				result = System.Text.RegularExpressions.
				Regex.Replace(result, "(\r)(\t)+(\r)", "\r\r",
				RegexOptions.IgnoreCase);
				result = System.Text.RegularExpressions.
				Regex.Replace(result, "(\r)(\t)+", "\r\t",
				RegexOptions.IgnoreCase);

				string breaks = "\r\r\r";
				string tabs = "\t\t\t\t\t";
				// Each pass replaces one run length that is one longer than before. Runs of three
				// or more breaks shrink to two, and runs of five or more tabs shrink to four.
				for (int index=0; index < result.Length; index++)
				{
					result = result.Replace(breaks, "\r\r");
					result = result.Replace(tabs, "\t\t\t\t");
					breaks = breaks + "\r";
					tabs = tabs + "\t";
				}

				return result;
			}
			catch
			{
				// On any error the input is returned unchanged.
				return source;
			}
		}

		// internal use only
		private static string HexMatchEvaluator(Match m)
		{
			// Group 2 must hold hex digits. For example, "41" gives the character 'A'.
			int decValue = Convert.ToInt32(m.Groups[2].Value, 16);
			return Convert.ToChar(decValue).ToString();
		}
	}
}
