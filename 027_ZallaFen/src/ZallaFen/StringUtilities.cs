using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;
using System.Security.Cryptography;

namespace ZallaFen
{
  public static class StringUtilities
  {
    /// <summary>
    /// Case Insensitive replace of a single char
    /// </summary>
    /// <param name="val">string to be checked</param>
    /// <param name="charToReplace">char to find and replace</param>
    /// <param name="replacement">char to use as replacement</param>
    /// <returns>changed string</returns>
    public static string CaseInsenstiveReplace(string val, char charToReplace, char replacement)
    {
      // The char is escaped, so a metacharacter such as '.' or '*' matches literally.
      var r = new Regex(Regex.Escape(charToReplace.ToString()), RegexOptions.IgnoreCase | RegexOptions.Multiline);

      return r.Replace(val, replacement.ToString());
    }

    /// <summary>
    /// Case Insensitive replace of a string
    /// </summary>
    /// <param name="val">string to be checked</param>
    /// <param name="stringToReplace">string to find and replace</param>
    /// <param name="replacement">string to use as replacement</param>
    /// <returns>changed string</returns>
    public static string CaseInsenstiveReplace(string val, string stringToReplace, string replacement)
    {
      // stringToReplace is a regex pattern, not literal text; callers must escape metacharacters.
      // The replacement may also expand $ groups.
      var r = new Regex(stringToReplace, RegexOptions.IgnoreCase | RegexOptions.Multiline);

      return r.Replace(val, replacement);
    }

    /// <summary>
    /// Replaces the first occurrence found with the replacement.
    /// </summary>
    /// <param name="val">String to work on.</param>
    /// <param name="stringToReplace">String to find e.g. “a”</param>
    /// <param name="replacement">The replacement e.g. “b”.</param>
    /// <returns>String with first occurrence replaced e.g. “bnanas”.</returns>
    public static string ReplaceFirst(string val, string stringToReplace, string replacement)
    {
      // Pattern is a regex and matching is case sensitive here, unlike CaseInsenstiveReplace. The
      // count of 1 limits the change to the leftmost match.
      var r = new Regex(stringToReplace, RegexOptions.Multiline);
      return r.Replace(val, replacement, 1);
    }

    /// <summary>
    /// Replaces the first char found with the replacement.
    /// </summary>
    /// <param name="val">String to work on.</param>
    /// <param name="charToReplace">String to find e.g. “a”</param>
    /// <param name="replacement">The replacement e.g. “b”.</param>
    /// <returns>String with first occurrence replaced e.g. “bnanas”.</returns>
    public static string ReplaceFirst(string val, char charToReplace, char replacement)
    {
      var r = new Regex(Regex.Escape(charToReplace.ToString()), RegexOptions.Multiline);
      return r.Replace(val, replacement.ToString(), 1);
    }

    /// <summary>
    /// Replaces only the last occurrence, using an ordinal char search; returns val unchanged when
    /// the char is absent.
    /// </summary>
    public static string ReplaceLast(string val, char charToReplace, char replacement)
    {
      int pos = val.LastIndexOf(charToReplace);

      if (pos < 0)
      {
        return val;
      }

      // The capacity is only a hint; StringBuilder grows past it, so the size passed here does not
      // limit the result.
      var sb = new StringBuilder(val.Length);
      sb.Append(val.Substring(0, pos));
      sb.Append(replacement);
      sb.Append(val.Substring(pos + 1, val.Length - pos - 1));
      return sb.ToString();
    }

    public static string ReplaceLast(string val, string stringToReplace, string replacement)
    {
      // LastIndexOf(string) uses culture-sensitive comparison, so the match found may differ from
      // an ordinal search for some characters.
      int pos = val.LastIndexOf(stringToReplace);

      if (pos < 0)
      {
        return val;
      }

      var sb = new StringBuilder(val.Length - stringToReplace.Length + replacement.Length);
      sb.Append(val.Substring(0, pos));
      sb.Append(replacement);
      // Takes everything after the matched text, e.g. val "a-b-c", "-" at 3 leaves "c".
      sb.Append(val.Substring(pos + stringToReplace.Length, val.Length - pos - stringToReplace.Length));
      return sb.ToString();
    }

    public static string ReplaceAt(string str, int index, int length, string replace)
    {
      // Length is clamped to what remains after index, so ("abcdef", 4, 10, "X") gives "abcdX";
      // index past the end still throws.
      return str.Remove(index, Math.Min(length, str.Length - index))
              .Insert(index, replace);
    }

    public static int CountChars(string val, char char2Count)
    {
      // Counts by splitting: n occurrences always yield n + 1 parts, e.g. "a,b,c" gives 2.
      return val.Split(char2Count).Length - 1;
    }

    public static bool IsNumeric(string val)
    {
      float x;
      // Uses current culture number rules, so "1,5" may parse or not depending on the machine's
      // culture.
      return float.TryParse(val, out x);
    }

    /// <summary>
    /// removes all occurances of the given words.
    /// </summary>
    /// <param name="val"></param>
    /// <param name="filterWords"></param>
    /// <returns></returns>
    public static string RemoveWords(string val, params string[] filterWords)
    {
      // A mask of char 0 is the signal for MaskWords to remove matches rather than mask them.
      return MaskWords(val, (char)0, filterWords);
    }

    /// <summary>
    /// Masks the matching words with the given mask char
    /// </summary>
    /// <param name="val">input</param>
    /// <param name="filterWords">word</param>
    /// <returns></returns>
    public static string MaskWords(string val, char mask, params string[] filterWords)
    {
      string replacement = mask == (char)0 ? string.Empty : mask.ToString();
      string replacement2use = replacement;
      foreach (var word in filterWords)
      {
        var r = new Regex(word, RegexOptions.IgnoreCase | RegexOptions.Multiline);
        if (replacement.Length > 0)
        {
          for (int i = 1; i < word.Length; i++)
          {
            replacement2use = replacement2use + replacement;
          }
        }
        val = r.Replace(val, replacement2use);
        // Reset so the next word's mask length starts from one char again.
        replacement2use = replacement;
      }

      return val;
    }

    /// <summary>
    /// Right-pads Init with Char up to Count characters; a longer Init is returned unchanged. Any
    /// exception yields an empty string.
    /// </summary>
    public static string Fill(string Init, int Count, char Char)
    {
      string res = "";
      try
      {
        StringBuilder s = new StringBuilder(Count);
        s.Append(Init);
        if (Count> Init.Length)
        {
          s.Append(Char, Count - Init.Length);
        }
        res = s.ToString();
      }
      catch {}
      return res;
    }

    /// <summary>
    /// Static method, for cutting strings off at a given length.
    /// </summary>
    /// <param name="s">The original string.</param>
    /// <param name="iChars">The length to which it is to be truncated.</param>
    /// <returns></returns>
    public static string Truncate(string s, int iChars)
    {
      if(iChars>0)
      {
        if(s.Length>iChars)
        {
          int iActualChars=iChars;
          return s.Substring(0,iActualChars);
        }
        return s;
      }
      else
        return s;
    }
		
		/// <summary>
		/// Static method, for cutting part-strings out of a larger one
		/// based on delimiters.
		/// </summary>
		/// <param name="org">The original string.</param>
		/// <param name="delimiterLeft">One surrounding delimiter</param>
		/// <param name="delimiterRight">the other surrounding delimiter</param>
		/// <returns></returns>
    public static string RemovePartString(string org, string delimiterLeft, string delimiterRight)
    {
      string sRes = org;
      try
      {
        int iPosL = org.IndexOf(delimiterLeft);
        // When delimiterLeft is absent iPosL is -1 and IndexOf throws, so the catch returns org.
        int iPosR = org.IndexOf(delimiterRight, iPosL);
        if (iPosR>iPosL)
        {
          // Removes the text from delimiterLeft through the end of delimiterRight, and the spaces
          // before delimiterLeft, e.g. "Wien (Zentrum)" gives "Wien".
          sRes = org.Substring(0, iPosL).TrimEnd() + org.Substring(iPosR + delimiterRight.Length);
        }
        return sRes;
      }
      catch
      {
        return org;
      }

    }
    public static string PadLeft(string val, string pad, int totalWidth)
    {
      return PadLeft(val, pad, totalWidth, false);
    }
    /// <summary>
    /// Appends as many times
    /// the pad argument to val as it takes to exceed the totalWidth
    /// value. The difference, if any is cut of the end.
    /// </summary>
    /// <param name="val">The value to pad.</param>
    /// <param name="pad">The padding char(s)</param>
    /// <param name="totalWidth">The total with of the value.</param>
    /// <param name="cutOff">if true, surplus characters will be cut of the end,
    /// else the padded value might exceed the given value.</param>
    /// <returns>the padded string.</returns>
    public static string PadLeft(string val, string pad, int totalWidth, bool cutOff)
    {
      if (val.Length >= totalWidth)
      {
        return val;
      }
      int padLength = pad.Length;
      string result = val;
      // An empty pad never increases the length, so this loop would not end.
      for (; result.Length < totalWidth; result += pad)
      {
      }

      if (cutOff)
      {
        result = result.Substring(0, totalWidth);
      }

      return result;
    }

    public static string PadRight(string val, string pad, int totalWidth)
    {
      return PadRight(val, pad, totalWidth, false);
    }

    /// <summary>
    /// Prepends as many times
    /// the pad argument to val as it takes to exceed the totalWidth
    /// value. The difference, if any is cut of the beginning.
    /// </summary>
    /// <param name="val">The value to pad.</param>
    /// <param name="pad">The padding char(s)</param>
    /// <param name="totalWidth">The total with of the value.</param>
    /// <param name="cutOff">if true, surplus characters will be cut of the beginning,
    /// else the padded value might exceed the given value.</param>
    /// <returns>the padded string.</returns>
    public static string PadRight(string val, string pad, int totalWidth, bool cutOff)
    {
      if (val.Length >= totalWidth)
      {
        return val;
      }
      string result = string.Empty;
      for (; result.Length < totalWidth - val.Length; result += pad)
      {
      }

      if (cutOff)
      {
        result = result.Substring(0, totalWidth - val.Length);
      }

      result += val;
      return result;
    }

    public static string ReplaceDoubleQuotes(string sText)
    {
      return sText.Replace("\"", "").Replace("\"", "");
    }

    public static string AddDoubleQuotes(string sText)
    {
      string sRes = sText;
      // Adds a straight quote unless the text already starts with one.
      if (!sRes.StartsWith("\"", StringComparison.Ordinal))
      {
        sRes = "\"" + sRes;
      }

      // Checks the last char; a lone quote (also from empty text) gets its closing quote.
      if (sRes.Length == 1 || !sRes.EndsWith("\"", StringComparison.Ordinal))
      {
        sRes = sRes + "\"";
      }

      return sRes;
    }

    /// <summary>
    /// Splits a given string into an array of strings, where each array entry represents one line from the input.
    /// </summary>
    /// <param name="text">The text to split in lines</param>
    /// <returns></returns>
    public static string[] SplitInLines(string text)
    {
      // "\r\n" is listed first so a Windows line break counts as one separator, not two.
      return Regex.Split(text, "\r\n|\r|\n");
    }

    /// <summary>
    /// Remove the first N lines from a string.
    /// </summary>
    /// <param name="text">The input text</param>
    /// <param name="linesCount">Lines to remove from the beginning of the returned string</param>
    /// <returns></returns>
    public static string RemoveFirstLines(string text, int linesCount)
    {
      string[] lines = SplitInLines(text);
      string result = "";
      // A linesCount at or past the line count gives an empty string; every kept line gets a
      // trailing newline.
      for (int i = linesCount; i < lines.Length; i++)
      {
        result += lines[i] + Environment.NewLine;
      }
      return result;
    }

    /// <summary>
    /// Removes all occurances of \r and \n from a given string.
    /// </summary>
    /// <param name="val">the text to remove from</param>
    /// <returns>The cleaned string.</returns>
    public static string RemoveNewLines(string val)
    {
      return RemoveNewLines(val, false);
    }

    /// <summary>
    /// Removes all occurances of \r and \n from a given string.
    /// </summary>
    /// <param name="input">the text to remove from</param>
    /// <param name="addSpace">If true replacement will be “ ” (space), else the replacement will be “” (string.Empty)</param>
    /// <returns>The cleaned string.</returns>
    public static string RemoveNewLines(string input, bool addSpace)
    {
      string replacement = addSpace ? " " : string.Empty;
      // Inside a character class '|' is literal, so pipe characters are removed as well as CR and
      // LF.
      var r = new Regex(@"[\r|\n]", RegexOptions.IgnoreCase | RegexOptions.Multiline);
      return r.Replace(input, replacement);
    }

        public static string RemoveEmptyLines(this string input, bool addSpace = false)
        {
            string replacement = addSpace ? " " : string.Empty;
            // Removes blank lines ending in LF and also every CR on its own, so CRLF text becomes
            // LF-only.
            var r = new Regex( @"^\s*$\n|\r", RegexOptions.IgnoreCase | RegexOptions.Multiline);
            return r.Replace(input, replacement);
        }
        /// <summary>
        /// Returns a new string in which all characters that are not numeric from s have been removed.
        /// </summary>
        /// <param name="s">The string to remove chars an the numbers from in uinique characters.</param>
        /// <returns>A string that contains the numbers of "s".</returns>
        public static string RemoveNonNumeric(string s)
    {
      StringBuilder sb = new StringBuilder();
      //loop characters in string
      for (int i = 0; i < s.Length; i++)
      {
        //check if number
        if (Char.IsNumber(s[i]))
        {
          sb.Append(s[i]);
        }
      }
      return sb.ToString();
    }

    /// <summary>
    /// Returns a new string in which all numeric digits characters from s have been removed.
    /// </summary>
    /// <param name="s">The string to remove chars an the numbers from in uinique characters.</param>
    /// <returns>A string that contains that received "s" parameter without numbers.</returns>
    public static string RemoveNumeric(string s)
    {
      StringBuilder sb = new StringBuilder();
      //loop characters in string
      for (int i = 0; i < s.Length; i++)
      {
        //check if number
        if (!Char.IsNumber(s[i]))
        {
          sb.Append(s[i]);
        }
      }
      return sb.ToString();
    }


    /// <summary>
    /// Returns a random alphnumeric string.
    /// Chars that could be returned: a-z, A-Z, 0-9.
    /// </summary>
    /// <param name="length">The length of the returned string.</param>
    /// <returns></returns>
    public static string Random(int length)
    {
      string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
      char[] stringChars = new char[length];
      using (var rng = new RNGCryptoServiceProvider())
      {
        byte[] buffer = new byte[4];
        for (int i = 0; i < stringChars.Length; i++)
        {
          rng.GetBytes(buffer);
          // Modulo 62 over a 32-bit value; the small bias toward the first characters is
          // negligible for this range.
          stringChars[i] = chars[(int)(BitConverter.ToUInt32(buffer, 0) % (uint)chars.Length)];
        }
      }
      return new string(stringChars);
    }

    /// <summary>
    /// Reverse a given string, e.g. ABCD = DCBA
    /// </summary>
    /// <param name="val">string to be reversed</param>
    /// <returns>reversed string</returns>
    public static string Reverse(string val)
    {
      char[] revString = new char[val.Length];

      // The iterator used to adjust position in chars array
      int pos = 0;

      // The iterator used for record string to be reversed 
      for (int i = val.Length - 1; i >= 0; i--)
      {
        // Reading backward, the low surrogate comes first; the pair is written back in high-low
        // order so the code point survives.
        if (char.IsSurrogate(val[i]))
        {
          // If the char is a Unicode surrogate char (from 0x10000 to 0x10FFFF)
          // reverse the position of the 2 surrogate chars
          revString[pos + 1] = val[i--];
          revString[pos++] = val[i];
          pos++;
          continue;
        }
        revString[pos++] = val[i];
      }
      return new string(revString);
    }

    /// <summary>
    /// replaces whitespace sequences by a single space
    /// </summary>
    /// <param name="val"></param>
    /// <returns></returns>
    public static string TrimIntraWords(string val)
    {
      var reg = new Regex(@"[\s]+");
      return reg.Replace(val, " ");
    }

    public static string WordWrap(string val, int charCount)
    {
      return WordWrap(val, charCount, false, Environment.NewLine);
    }

    public static string WordWrap(string val, int charCount, bool cutOff)
    {
      return WordWrap(val, charCount, cutOff, Environment.NewLine);
    }

    /// <summary>
    /// Adds a line break to every charcount
    /// characters followed by the breaktext
    /// or a space, or nothing.
    /// 
    /// The space and the nothing solutions are
    /// for replacing the line break again by its
    /// components, or changing the width of the
    /// lines without line feeds.
    /// </summary>
    /// <param name="val">string to break into lines</param>
    /// <param name="charCount">the number of chars per line</param>
    /// <param name="cutOff">most lines won't have the specified width, if true
    /// a line break is inserted into surplus words</param>
    /// <param name="breakText">The break text (since it is passed by value
    /// you can use it to include padding to itself)</param>
    /// <returns>A string with line breaks.</returns>
    private static string WordWrap(string val, int charCount, bool cutOff, string breakText)
    {
      var sb = new StringBuilder(val.Length + 100);
      int iCpl = 0;
      if (cutOff)
      {
        for (; iCpl < val.Length; iCpl += charCount)
        {
          if (val.Length > iCpl + charCount)
          {
            sb.Append(val.Substring(iCpl, charCount));
            sb.Append(breakText);
          }
          else
          {
            sb.Append(val.Substring(iCpl));
          }
        }
      }
      else
      {
        string[] vals = val.Split(' ');
        for (int iWrk = 0; iWrk < vals.Length; iWrk++)
        {
          iCpl += vals[iWrk].Length + 1;
          // The first word is never preceded by a break, so a single overlong word stays on one
          // line. iCpl counts each word plus one space.
          if (iWrk != 0 && iCpl > charCount)
          {
            sb.Append(breakText);
            // After a break the counter restarts at the current word's length plus its space.
            iCpl = vals[iWrk].Length + 1;
          }

          sb.Append(vals[iWrk] + " ");
        }
      }

      // Removes the trailing space added after the last word.
      return sb.ToString().TrimEnd();
    }

    /// <summary>
    /// Returns a new string in which the first letter is in upper case.
    /// </summary>
    /// <param name="s">String to be formatted.</param>
    /// <returns>A new string with the first letter in upper case.</returns>
    public static string UppercaseFirst(string s)
    {
      // Check for empty string.
      if (String.IsNullOrEmpty(s))
      {
        return String.Empty;
      }

      // Return char and concat substring.
      char[] carr = s.ToCharArray();
      carr[0] = Char.ToUpper(carr[0]);
      return new string(carr);
    }

    /// <summary>
    /// Converts a byte array into a string.
    /// </summary>
    /// <param name="ba">The byte array to convert.</param>
    /// <returns>A string containing the converted values.</returns>
    public static string ByteArrayToString(byte[] ba)
    {
      var hex = new StringBuilder(ba.Length * 2);
      foreach (byte b in ba)
      {
        hex.AppendFormat("{0:x2}", b);
      }

      return hex.ToString().ToUpper();

    }

    /// <summary>
    /// Converts a byte array into a string.
    /// </summary>
    /// <param name="ba">The byter array to convert.</param>
    /// <returns>A string containing the converted values.</returns>
    public static string ByteArrayToString(object[] ba)
    {
      var hex = new StringBuilder(ba.Length * 2);
      // Each element is unboxed to byte; any other boxed type throws InvalidCastException.
      foreach (byte b in ba)
      {
        hex.AppendFormat("{0:x2}", b);
      }

      return hex.ToString().ToUpper();

    }

    /// <summary>
    /// Converts a collection into a comma-seperated string.
    /// </summary>
    /// <param name="val">The collection to create a CSV string from.</param>
    /// <param name="insertSpaces">If true, a space will be inserted after each comma.</param>
    /// <returns>A string containing the comma-seperated values.</returns>
    public static string ToCSV(IEnumerable<string> val, bool insertSpaces)
    {
      List<string> strCollection = new List<string>();
      foreach (var item in val)
      {
        strCollection.Add(item.ToString());
      }

      // Despite the name, the separator is a semicolon, matching ListFromCSV.
      if (insertSpaces)
        return string.Join("; ", strCollection.ToArray());
      return string.Join(";", strCollection.ToArray());
    }

    /// <summary>
    /// Converts a collection into a comma-seperated string.
    /// </summary>
    /// <param name="val">The collection to create a comma-seperated string from.</param>
    /// <param name="seperator">The seperator character to use.</param>
    /// <param name="insertSpaces">If true, a space will be inserted after each seperator.</param>
    /// <returns>A string containing the seperated values.</returns>
    public static string ToCSV(IEnumerable<string> val, string seperator, bool insertSpaces)
    {
      List<string> strCollection = new List<string>();
      foreach (var item in val)
      {
        strCollection.Add(item.ToString());
      }

      if (insertSpaces)
        return string.Join(seperator + " ", strCollection.ToArray());
      return string.Join(seperator, strCollection.ToArray());
    }

    /// <summary>
    /// Converts a collection into a comma-seperated string.
    /// </summary>
    /// <param name="val">The collection to create a CSV string from.</param>
    /// <param name="insertSpaces">If true, a space will be inserted after each comma.</param>
    /// <returns>A string containing the comma-seperated values.</returns>
    public static string ToCSV(IEnumerable<char> val, bool insertSpaces)
    {
      List<string> strCollection = new List<string>();
      foreach (var item in val)
      {
        strCollection.Add(item.ToString());
      }

      if (insertSpaces)
        return string.Join("; ", strCollection.ToArray());
      return string.Join(";", strCollection.ToArray());
    }

    /// <summary>
    /// Converts a collection into a comma-seperated string.
    /// </summary>
    /// <param name="val">The collection to create a CSV string from.</param>
    /// <param name="seperator">The seperator character to use.</param>
    /// <param name="insertSpaces">If true, a space will be inserted after each seperator.</param>
    /// <returns>A string containing the comma-seperated values.</returns>
    public static string ToCSV(IEnumerable<char> val, string seperator, bool insertSpaces)
    {
      List<string> strCollection = new List<string>();
      foreach (var item in val)
      {
        strCollection.Add(item.ToString());
      }

      if (insertSpaces)
        return string.Join(seperator + " ", strCollection.ToArray());
      return string.Join(seperator, strCollection.ToArray());
    }

    /// <summary>
    /// Converts a comma seperated list into a collection of strings.
    /// </summary>
    /// <param name="val">The CSV string to convert.</param>
    /// <returns>A list containing the input data.</returns>
    public static IEnumerable<string> ListFromCSV(string val)
    {
      string[] splittedVals = val.Split(';');
      for (int i = 0; i < splittedVals.Length; i++)
      {
        splittedVals[i] = splittedVals[i].Trim();
      }
      return new List<string>(splittedVals);
    }

    /// <summary>
    /// Converts a seperated list into a collection of strings.
    /// </summary>
    /// <param name="val">The string to convert.</param>
    /// <param name="seperator">The seperator character that seperates the values in the input string.</param>
    /// <returns>A list containing the input data.</returns>
    public static IEnumerable<string> ListFromCSV(string val, string seperator)
    {
      // Each char of seperator splits on its own; a multi-char separator is not treated as one
      // token.
      string[] splittedVals = val.Split(seperator.ToCharArray());
      for (int i = 0; i < splittedVals.Length; i++)
      {
        splittedVals[i] = splittedVals[i].Trim();
      }
      return new List<string>(splittedVals);
    }

    /// <summary>
    /// Find the sentences in a text that occur more then once.
    /// </summary>
    /// <param name="text">The text in which the sentences should be searched.</param>
    /// <param name="seperator">The chars to seperate the text in sentences.</param>
    /// <returns>an array containing the repeated sentences.</returns>
    public static string[] FindRepeatingSentences(string text, string seperator = ".")
    {
      if(string.IsNullOrEmpty(text))
      {
        return new string[] { } ;
      }
      // Initialize sentence collection
      string[] sentences = text.Split(seperator.ToCharArray());
      string[] repeatedSentences = new string[sentences.Length];

      // Initialize HashSet. A hash set is an unordered sequence of distinct elements
      var hashset = new HashSet<string>();

      // Repeated sentence counter
      int repeatedSentencesCount = 0;

      // Loop sentences
      foreach (string itSentence in sentences)
      {
        // Get sentence, trin leading and trailing whitespace
        string cleanedSentence = itSentence.Trim();

        // If hashset contains the sentence,
        // the sentence has already been visited
        if (hashset.Contains(cleanedSentence))
        {
          // Add sentence to collection and increment repeated count
          repeatedSentences[repeatedSentencesCount] = cleanedSentence;
          repeatedSentencesCount++;
          // Otherwise add sentence to collection
        }
        else
        {
          hashset.Add(cleanedSentence);
        }
      }

      // The array was sized for the worst case of all sentences repeating; shrink to the actual
      // count.
      Array.Resize(ref repeatedSentences, repeatedSentencesCount);
      return repeatedSentences;
    }


    /// <summary>
    /// Replace given phrases by another text or empty string.
    /// </summary>
    /// <param name="text">The text to replace in</param>
    /// <param name="phrases">The sub strings to replace</param>
    /// <param name="placeholder">Replacement text</param>
    /// <returns></returns>
    public static string ReplacePhrases(string text, string[] phrases, string placeholder = "")
    {
      if (phrases.Length != 0)
      {
        for (int itPhrase = 0; itPhrase < phrases.Length; itPhrase++)
        {
          // Each entry passes through DataHandler.CString before use; empty results are skipped
          // because Replace rejects an empty search string.
          string phrase = DataHandler.CString(phrases[itPhrase]);
          if (!string.IsNullOrEmpty(phrase))
          {
            text = text.Replace(phrase, placeholder);
          }
        }
      }

      return text;
    }

    /// <summary>
    /// Static method to store a string to a
    /// serialized binary file.
    /// </summary>
    /// <param name="val">The string to serialize.</param>
    /// <param name="filePath">The discfile's pathname to where the data should be serialized.</param>
    public static void Serialize(string val, string filePath)
    {
      try
      {
        // Opens a FileStream and writes the object to it via a BinaryFormatter
        Stream stream = new FileStream(filePath, FileMode.Create, System.IO.FileAccess.Write);
        IFormatter formatter = new BinaryFormatter();
        formatter.Serialize(stream, val);
        stream.Close();
      }
      catch (System.Exception exp)
      {
        throw exp; // throws auch an den aufrufer durch
      }
    }

    /// <summary>
    /// Converts a string into a stream.
    /// </summary>
    /// <param name="s">The string to convert into a stream.</param>
    /// <returns>A stream containing the data of the input string.</returns>
    public static Stream ToStream(this string s)
    {
      MemoryStream stream = new MemoryStream();
      StreamWriter writer = new StreamWriter(stream);
      writer.Write(s);
      writer.Flush();
      // Rewind so readers start from the first byte. Text is written with the StreamWriter's
      // default UTF-8 encoding; the writer is left open on purpose, since disposing it would close
      // the stream.
      stream.Position = 0;
      return stream;
    }

    /// <summary>
    /// Converts a byte array into a hexstring
    /// </summary>
    /// <param name="bytes">the byte array that should be converted to a hex string</param>
    /// <returns>The bytes encoded as a hex string</returns>
    public static string ToHexString(byte[] bytes)
    {
      StringBuilder sb = new StringBuilder(bytes.Length * 2);
      foreach (byte b in bytes)
        sb.Append(b.ToString("X2"));

      return sb.ToString();
    }

    /// <summary>
    /// Splits a string into chunks of a specified character count.
    /// </summary>
    /// <param name="text">The text to split.</param>
    /// <param name="chunkSize">The character count of each chunk.</param>
    /// <param name="overlap">The overlap between the chunks.</param>
    /// <returns>A string array containing the chunks into which the original text was splitted.</returns>
    public static string[] CharacterSplitter(string text, int chunkSize, int overlap)
    {
      // Calculate the number of chunks
      int numChunks = text.Length == 0 ? 0 : Math.Max(1, (text.Length - overlap + (chunkSize - overlap) - 1) / (chunkSize - overlap));

      // Initialize the array to store chunks
      string[] chunks = new string[numChunks];

      // Loop to fill the array with chunks
      for (int i = 0; i < numChunks; i++)
      {
        chunks[i] = text.Substring(i * (chunkSize - overlap), Math.Min(chunkSize, text.Length - i * (chunkSize - overlap)));
      }

      // Return the array of chunks
      return chunks;
    }

    /// <summary>
    /// Encodes a string in Base64.
    /// </summary>
    /// <param name="val">The string to encode.</param>
    /// <returns>A Base64 encoded version of the input string.</returns>
    public static string Base64StringEncode(string val)
    {
      return Convert.ToBase64String(Encoding.UTF8.GetBytes(val));
    }
    
    /// <summary>
    /// Decodes a string from Base64.
    /// </summary>
    /// <param name="val">The Base64 encoded string.</param>
    /// <returns>The original version of the Base64 encode string</returns>
    public static string Base64StringDecode(string val)
    {
      var base64EncodedBytes = System.Convert.FromBase64String(val);
      return System.Text.Encoding.UTF8.GetString(base64EncodedBytes);
    }

    /// <summary>
    /// Converts a string to its MD5 hash value.
    /// </summary>
    /// <param name="val">The string to create the MD5 hash of.</param>
    /// <returns>The MD5 hash value of the input string.</returns>
    public static string MD5String(string val)
    {
      using (var md5 = MD5.Create())
      {
        // Encoding.Default is the machine's ANSI code page, so the same text can hash differently
        // on other systems.
        byte[] md5bytes = md5.ComputeHash(Encoding.Default.GetBytes(val));
        var sbMD5Hash = new StringBuilder();
        for (int i = 0; i < md5bytes.Length; i++)
        {
          sbMD5Hash.Append(md5bytes[i].ToString("x2"));
        }
        return sbMD5Hash.ToString();
      }
    }

    /// <summary>
    /// Compares a string's hash value to a given hash string.
    /// </summary>
    /// <param name="val">The string to hash.</param>
    /// <param name="hash">The hash to compare to.</param>
    /// <returns>true, if the calculated value equals the hash, otherwise false.</returns>
    public static bool VerifyMD5String(string val, string hash)
    {
      var md5Hash = StringUtilities.MD5String(val);
      StringComparer comparer = StringComparer.OrdinalIgnoreCase;
      // Create a string comparer that ignores case.
      if (comparer.Compare(md5Hash, hash) != 0) // perform comparison.
      {
        return false;
      }

      return true;

    }

    /// <summary>
    /// Converts "a normal Space" to the HTML &nbsp;-Character.
    /// </summary>
    /// <param name="val"></param>
    /// <returns></returns>
    public static string SpaceToNbsp(string val)
    {
      string replacement = "&nbsp;";
      return val.Replace(" ", replacement);
    }

    /// <summary>
    /// Removes the tags of an HTML-String, so that it only contains pure text.
    /// Also removes the &nbsp -String.
    /// </summary>
    /// <param name="val"></param>
    /// <returns></returns>
    public static string StripTags(string val)
    {
      // The first pass strips tags that span lines, the second any leftover tags, the third blank
      // lines; "&nbsp" is removed without its semicolon.
      return Regex.Replace(Regex.Replace(Regex.Replace(val, "<(.|\n)+?>", string.Empty),"<[^>]*>",string.Empty),"^\\s*$\\n", string.Empty, RegexOptions.Multiline).Replace("&nbsp","");
    }

    /// <summary>
    /// Converts a new-line-character to the html-equivalent <br />-Tag.
    /// </summary>
    /// <param name="val"></param>
    /// <returns></returns>
    public static string NewLineToBreak(string val)
    {
      // A run of mixed CR and LF (and '|') becomes one break, so blank lines collapse.
      var r = new Regex(@"[\n|\r]+");
      return r.Replace(val, "<br/>");
    }

    /// <summary>
    /// Formats a code39 barcode value.
    /// </summary>
    /// <param name="val">The value to convert.</param>
    /// <returns>A string containing the converted barcode value in code39 format.</returns>
    public static string BarcodeCode39(string val)
    {
      return "*" + val + "*";
    }

    /// <summary>
    /// Formats a code128 barcode value.
    /// </summary>
    /// <param name="val">The value to convert.</param>
    /// <returns>A string containing the converted barcode value in code128 format.</returns>
    public static string BarcodeCode128(string val)
    {
      // Builds Code 128 set B text for a barcode font: start char, data, checksum char, stop char.
      // Any char outside space..tilde returns an empty string.
      char[] data = val.ToCharArray();
      char startCodeC = 'Ì';
      char stopCode = 'Î';
      string result = startCodeC.ToString();
      // 104 is the set B start value; each data value (char - 32) is weighted by its 1-based
      // position.
      int i = 1, checksum = 104;
      foreach (char d in data)
      {
        if (d < ' ' || d > '~')
        {
          return string.Empty;
        }
        result += d;
        checksum += (d - 32) * i++;
      }
      checksum %= 103;
      // Checksum values 0-94 map to chars 32-126; values 95-102 are shifted by 100 into the font's
      // extended range.
      if (checksum > 94)
      {
        checksum += 100;
      }
      else
      {
        checksum += 32;
      }
      result += ((char)checksum).ToString() + stopCode;
      return result;
    }

  }

}
