// Stand-in for TX Text Control (not served by any registry here): the edit and view modes and the
// zoom of the visible TextControl, and the load settings the file preview (007 PelleTro) sets.
using System;

namespace TXTextControl
{
    public enum EditMode { Edit, ReadOnly, FormField }
    public enum ViewMode { PrintLayout, SimpleControl, Draft, FloatingText, PageView, WebLayout, Normal, NormalView }
    public enum ZoomOption { FitPageWidth, KeepRatioFitPageWidth, KeepRatioFitWholePage }

    public partial class LoadSettings
    {
        public TXTextControl.Windows.Forms.DocumentAccessPermissions DocumentAccessPermissions { get; set; }
        public bool ValidateFormat { get; set; }
        public bool LoadDocumentBackColor { get; set; } = true;
    }

    public partial class TextControl
    {
        EditMode editMode;

        public EditMode EditMode { get { return editMode; } set { editMode = value; ReadOnly = value == EditMode.ReadOnly; } }
        public ViewMode ViewMode { get; set; }
        public bool DrawingMarkerLines { get; set; }
        public string[] UserNames { get; set; }

        public void ResetContents() { D.Reset(); D.Changed?.Invoke(); }

        // A modal dialog disables the open forms; when it closes, the editor that had the focus
        // gets it back, as the TX window does under Windows (Mono leaves the focus nowhere).
        bool focusedWhenDisabled;
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            if (!Enabled) focusedWhenDisabled = Focused;
            else if (focusedWhenDisabled) { focusedWhenDisabled = false; Focus(); }
        }

        // Sets ZoomFactor so the page (twips, 15 per pixel at 96 dpi) fits the control.
        public void Zoom(ZoomOption option)
        {
            PageSize p = Sections.GetItem().Format.PageSize;
            double w = Math.Max(1, Width) * 1500.0 / p.Width, h = Math.Max(1, Height) * 1500.0 / p.Height;
            ZoomFactor = (int)(option == ZoomOption.KeepRatioFitWholePage ? Math.Min(w, h) : w);
        }
    }
}

namespace TXTextControl.Windows.Forms
{
    [Flags]
    public enum DocumentAccessPermissions { AllowAll = 0x7FFFFFFF }
}
