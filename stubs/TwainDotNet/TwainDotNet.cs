// Stand-in for TwainDotNet (TWAIN scanner access; not served by any registry here). No TWAIN data
// source manager and no scanner exist on this machine: the source list is empty, so scanning
// fails with a TwainException the way the library reports a missing source.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TwainDotNet
{
    public interface IWindowsMessageHook
    {
        IntPtr WindowHandle { get; }
    }

    public class TwainException : Exception
    {
        public TwainException(string message) : base(message) { }
    }

    public class ResolutionSettings
    {
        public int? Dpi { get; set; }
        public static readonly ResolutionSettings Fax = new ResolutionSettings { Dpi = 200 };
        public static readonly ResolutionSettings ColourPhotocopier = new ResolutionSettings { Dpi = 300 };
    }

    public class AreaSettings
    {
        public float Top { get; set; }
        public float Left { get; set; }
        public float Bottom { get; set; }
        public float Right { get; set; }
    }

    public class RotationSettings
    {
        public bool AutomaticRotate { get; set; }
        public bool AutomaticBorderDetection { get; set; }
    }

    public class ScanSettings
    {
        public bool UseDocumentFeeder { get; set; }
        public bool UseAutoFeeder { get; set; }
        public bool ShowTwainUI { get; set; }
        public bool ShowProgressIndicatorUI { get; set; }
        public bool UseDuplex { get; set; }
        public ResolutionSettings Resolution { get; set; }
        public AreaSettings Area { get; set; }
        public bool ShouldTransferAllPages { get; set; }
        public RotationSettings Rotation { get; set; }
    }

    public class TransferImageEventArgs : EventArgs
    {
        public Bitmap Image { get; private set; }
        public bool ContinueScanning { get; set; }
        public TransferImageEventArgs(Bitmap image, bool continueScanning) { Image = image; ContinueScanning = continueScanning; }
    }

    public class ScanningCompleteEventArgs : EventArgs
    {
        public Exception Exception { get; private set; }
        public ScanningCompleteEventArgs(Exception exception) { Exception = exception; }
    }

    public class ScanningCanceledEventArgs : EventArgs { }

    public class Twain
    {
        readonly IWindowsMessageHook hook;
        string defaultSource;

        public event EventHandler<TransferImageEventArgs> TransferImage;
        public event EventHandler<ScanningCompleteEventArgs> ScanningComplete;
        public event EventHandler<ScanningCanceledEventArgs> ScanningCanceled;

        public Twain(IWindowsMessageHook messageHook) { hook = messageHook; }

        // The TWAIN data sources found on this machine: none.
        public IList<string> SourceNames { get { return new List<string>(); } }
        /// <summary>
        /// This is always null in this stub, since nothing sets the field. TwainDotNet reports the
        /// default TWAIN source here.
        /// </summary>
        public string DefaultSourceName { get { return defaultSource; } }

        public void SelectSource()
        {
            // Here only a message box appears when no source exists, and nothing is ever chosen.
            // TwainDotNet opens the TWAIN source selection dialog.
            if (SourceNames.Count == 0) MessageBox.Show("Keine TWAIN-Quelle gefunden.", "TWAIN");
        }

        public void StartScanning(ScanSettings settings)
        {
            if (settings == null) throw new ArgumentNullException("settings");
            if (SourceNames.Count == 0) throw new TwainException("Error opening data source: no TWAIN data source found.");
        }

    }
}

namespace TwainDotNet
{
    public class Diagnostics
    {
        readonly Twain twain;
        public event EventHandler TwainRequest_Started;
        public event EventHandler TwainRequest_Completed;
        public List<string> Results { get; } = new List<string>();

        public Diagnostics(IWindowsMessageHook messageHook) { twain = new Twain(messageHook); }

        public void StartScan()
        {
            TwainRequest_Started?.Invoke(this, EventArgs.Empty);
            Results.Clear();
            Results.Add("TWAIN-Quellen: " + twain.SourceNames.Count);
            try
            {
                twain.StartScanning(new ScanSettings());
                Results.Add("Scan gestartet");
            }
            catch (TwainException ex)
            {
                Results.Add(ex.Message);
            }
            TwainRequest_Completed?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace TwainDotNet.WinFroms
{
    public class WinFormsWindowMessageHook : TwainDotNet.IWindowsMessageHook
    {
        readonly Form form;
        public WinFormsWindowMessageHook(Form window) { form = window; }
        public IntPtr WindowHandle { get { return form.Handle; } }
    }
}
