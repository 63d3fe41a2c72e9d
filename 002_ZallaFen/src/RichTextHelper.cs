using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

namespace ZallaFen
{
    public class RichTextHelper
    {
    [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
    public static extern IntPtr LoadLibrary(string lpFileName);
    
    /// <summary>
    /// Loads riched20 into the process ahead of time; any failure is swallowed so the caller
    /// carries on.
    /// </summary>
    public static void LoadRichedLibrary()
    {
      try
      {
          // RichTextbox-Funktonen laden, Win-8 Fix
          LoadLibrary("riched20");
      }
      catch (Exception)
      {
      }
    }

      /// <summary>
      /// Set keywords in the RichTextBox with specific color
      /// </summary>
      /// <param name="keywords">
      /// Dictionary containing the keywords and 
      /// the color.
      /// </param>
      public static void ColorKeywords(RichTextBox richTextBox1, Dictionary<string, Color> keywords)
      {
          /// find keyword one-by-one and set
          /// configuration for selected text
          foreach (KeyValuePair<string, Color> pair in keywords)
          {
              // Every match is coloured; keywords starting with a letter or digit must match a
              // whole word.
              RichTextBoxFinds options = char.IsLetterOrDigit(pair.Key[0]) ? RichTextBoxFinds.WholeWord : RichTextBoxFinds.None;
              int index = richTextBox1.Find(pair.Key, 0, options);
              while (index >= 0)
              {
                  /// select the selected word from text area for configure
                  richTextBox1.SelectionStart = index;
                  // Colouring changes the selection, so the caret and selection end on the last
                  // keyword found.
                  richTextBox1.SelectionLength = pair.Key.Length;

                  /// set the color for the selected word
                  richTextBox1.SelectionColor = pair.Value;

                  index = richTextBox1.Find(pair.Key, index + pair.Key.Length, options);
              }
          }
      }

      /// <summary>
      /// List of C# keywords and object with 
      /// specified colors.
      /// </summary>
      /// <returns></returns>
      public static Dictionary<string, Color> LanguageCDictionary()
      {
          Color base1 = Color.FromArgb(27, 74, 239);
          Color base2 = Color.FromArgb(109, 222, 255);
          Color base3 = Color.FromArgb(120, 181, 127);
          
          /// create keyword list with string and color
          Dictionary<string, Color> keywords =
              new Dictionary<string, Color>
            {
                { "public", base1 },
                { "static", base1 },
                { "void", base1 },
                { "new", base1 },
                { "string", base1 },
                { "using", base1 },
                { "foreach", base1 },
                { "int", base1 },
                { "if", base1 },
                { "else", base1 },
                { "get", base1 },
                { "set", base1 },
                { "return", base1 },
                { "value", base1 },
                { "private", base1 },
                { "null", base1 },
                { "//", base3 },
                { "Color", base2 },
                { "Dictionary", base2 }
            };

          return keywords;
      }
    }
}
