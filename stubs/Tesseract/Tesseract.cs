// Stand-in for the Tesseract OCR .NET wrapper (not served by any registry here). The engine runs
// the tesseract command line program when it is installed and the language data is found;
// otherwise creating the engine fails with a TesseractException, as the wrapper does.
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;

namespace Tesseract
{
    public enum EngineMode { TesseractOnly, CubeOnly, TesseractAndCube, Default, LstmOnly, TesseractAndLstm }
    public enum PageSegMode { OsdOnly, AutoOsd, AutoOnly, Auto, SingleColumn, SingleBlockVertText, SingleBlock, SingleLine, SingleWord, CircleWord, SingleChar, SparseText, SparseTextOsd, RawLine }

    public class TesseractException : Exception
    {
        public TesseractException(string message) : base(message) { }
    }

    public class TesseractEngine : IDisposable
    {
        readonly string exe, dataPath, language;

        /// <summary>
        /// The engineMode argument is ignored here, so the command line program uses its default
        /// engine. The wrapper hands the mode to Tesseract.
        /// </summary>
        public TesseractEngine(string datapath, string language, EngineMode engineMode)
        {
            this.language = language;
            dataPath = datapath ?? "";
            if (File.Exists(Path.Combine(dataPath, "tessdata", language + ".traineddata"))) dataPath = Path.Combine(dataPath, "tessdata");
            if (!File.Exists(Path.Combine(dataPath, language + ".traineddata"))) throw new TesseractException("Failed to initialise tesseract engine: no " + language + ".traineddata in " + dataPath);
            foreach (string dir in (Environment.GetEnvironmentVariable("PATH") ?? "").Split(Path.PathSeparator))
                foreach (string name in new[] { "tesseract", "tesseract.exe" })
                    if (dir.Length > 0 && File.Exists(Path.Combine(dir, name))) exe = Path.Combine(dir, name);
            if (exe == null) throw new TesseractException("Failed to initialise tesseract engine: the tesseract program is not installed.");
        }

        /// <summary>
        /// Each call runs its own process and returns a finished Page. A new call therefore does
        /// not wait for the previous Page to be disposed, which the wrapper requires.
        /// </summary>
        public Page Process(Bitmap image, PageSegMode pageSegMode)
        {
            string png = Path.GetTempFileName() + ".png";
            image.Save(png, System.Drawing.Imaging.ImageFormat.Png);
            try
            {
                ProcessStartInfo psi = new ProcessStartInfo(exe, "\"" + png + "\" stdout -l " + language + " --psm " + (int)pageSegMode + " --tessdata-dir \"" + dataPath + "\"")
                {
                    UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true, CreateNoWindow = true
                };
                using (Process p = System.Diagnostics.Process.Start(psi))
                {
                    string text = p.StandardOutput.ReadToEnd();
                    string err = p.StandardError.ReadToEnd();
                    p.WaitForExit();
                    if (p.ExitCode != 0) throw new TesseractException(err);
                    return new Page(text);
                }
            }
            finally { File.Delete(png); }
        }

        public void Dispose() { }
    }

    public class Page : IDisposable
    {
        readonly string text;
        internal Page(string text) { this.text = text; }
        public string GetText() { return text; }
        public void Dispose() { }
    }
}
