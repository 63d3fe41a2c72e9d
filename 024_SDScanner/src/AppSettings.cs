using System;
using System.IO;
using System.Windows.Forms;

namespace SDScanner
{
    /// <summary>
    /// Settings of a scan session, given by the calling program as start arguments
    /// (AppPath=..., SkinName=..., FileName=..., UseOcr=...).
    /// </summary>
    public class AppSettings
    {
        public AppSettings()
        {
            AppPath = AppDomain.CurrentDomain.BaseDirectory;
            SkinName = "";
            FileName = "";
            UseOcr = true;
        }

        /// <summary>
        /// Reads "Name=Value" arguments; quotes around a value are removed, unknown names ignored.
        /// </summary>
        public AppSettings(string[] args) : this()
        {
            foreach (string arg in args ?? new string[0])
            {
                int i = arg.IndexOf('=');
                if (i <= 0) continue;
                string value = arg.Substring(i + 1).Trim().Trim('"');
                switch (arg.Substring(0, i).Trim().ToLower())
                {
                    case "apppath": AppPath = value; break;
                    case "skinname": SkinName = value; break;
                    case "filename": FileName = value; break;
                    case "useocr": UseOcr = value == "1" || value.ToLower() == "true"; break;
                }
            }
        }

        public string AppPath { get; set; }
        public string SkinName { get; set; }

        /// <summary>
        /// The list file the saved files and their texts are written to when the dialog closes.
        /// </summary>
        public string FileName { get; set; }

        public bool UseOcr { get; set; }

        /// <summary>
        /// The caller's top-most window that owns messages, or null.
        /// </summary>
        public Form GetTopMost { get; set; }

        /// <summary>
        /// Opens the help topic in the help file beside the program; without one nothing happens.
        /// </summary>
        public void DisplayHelp(Control parent, string topic)
        {
            string sHelpFile = Path.Combine(AppPath ?? "", "ZenlaVik.chm");
            if (File.Exists(sHelpFile))
            {
                Help.ShowHelp(parent, sHelpFile, HelpNavigator.Topic, topic);
            }
        }
    }
}
