using System;
using System.Collections.Generic;
using System.IO;

namespace ZenlaVik
{
    // The licence files (System.liz, module *.LZ): plain text, one value a line, lines counted from 1.
    public class LizenzDatei
    {
        // The given line of the file, or "" when the file or the line does not exist.
        public string ReadLine(string sPath, int iLine)
        {
            if (iLine < 1 || string.IsNullOrEmpty(sPath) || !File.Exists(sPath))
                return "";
            string[] lines = File.ReadAllLines(sPath);
            return iLine <= lines.Length ? lines[iLine - 1] : "";
        }

        // Writes sText as line iLine (the file grows by empty lines up to it); bReplace overwrites
        // the line that stands there, otherwise the text is inserted before it.
        public void WriteLine(string sPath, int iLine, string sText, bool bReplace)
        {
            if (iLine < 1)
                throw new ArgumentOutOfRangeException("iLine");
            List<string> lines = File.Exists(sPath) ? new List<string>(File.ReadAllLines(sPath)) : new List<string>();
            while (lines.Count < iLine - 1)
                lines.Add("");
            if (bReplace && lines.Count >= iLine)
                lines[iLine - 1] = sText ?? "";
            else
                lines.Insert(iLine - 1, sText ?? "");
            File.WriteAllLines(sPath, lines.ToArray());
        }
    }
}
