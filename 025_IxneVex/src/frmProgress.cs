/*
 * Shows a small fixed dialog with a status label above a progress bar, which the caller drives
 * from its own code. Caption and status text given to the constructors are only stored and reach
 * the controls in InitValues when the form loads, while the public setters write straight to the
 * controls and repaint them at once. Progress moves either by SetProgress, which caps the value at
 * the maximum, or by DoStep, which adds the step width.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace IxneVex
{
    public partial class frmProgress : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Lower bound given to the bar in InitValues; it keeps its default of 0 here.
        /// </summary>
        private int mMinProgress;

        public float StatusTextFontHeight
        {
            set
            {
                // Keeps the label's current font family and style and changes only the size.
                System.Drawing.Font mFont = GetFont(value);
                lblStatusText.Font = mFont;
            }
        }

        public string StatusText
        {
            // Refresh repaints the label right away, so the new text shows even while the caller
            // keeps the UI thread busy.
            set { mStatusText = value; lblStatusText.Text = mStatusText; lblStatusText.Refresh(); }
        }

        private string mStatusText = "";

        public String FormCaption
        {
            set { mFormCaption = value; Text = mFormCaption; Refresh(); }
        }
        private string mFormCaption = "Fortschritt";


        public int StepWidth { set { mStepWidth = value; progressBar1.Properties.Step = mStepWidth; } }
        private int mStepWidth = 1;

        public int MaxProgress { set { mMaxProgress = value; progressBar1.Properties.Maximum = mMaxProgress; } }
        private int mMaxProgress = 100;

        public frmProgress()
        {
            InitializeComponent();
        }

        public frmProgress(String Caption)
        {
            InitializeComponent();
            mFormCaption = Caption;
        }
        public frmProgress(String Caption, String StatusMessage)
        {
            InitializeComponent();
            mFormCaption = Caption;
            mStatusText = StatusMessage;
        }


        private System.Drawing.Font GetFont(float fFontHeight)
        {
            System.Drawing.Font mFont = this.lblStatusText.Font;
            return new System.Drawing.Font(mFont.FontFamily, fFontHeight, mFont.Style);
        }

        private void frmProgress_Load(object sender, EventArgs e)
        {
            InitValues();
        }

        private void frmProgress_Shown(object sender, EventArgs e)
        {
            // Processes queued window messages so the dialog is painted before the caller's work
            // goes on.
            Application.DoEvents();
        }

        /// <summary>
        /// Initialisiert die zu übergebenden Einstellungen und Parameter
        /// </summary>
        private void InitValues()
        {
            progressBar1.Properties.Maximum = mMaxProgress;
            progressBar1.Properties.Minimum = mMinProgress;
            progressBar1.Properties.Step = mStepWidth;
            lblStatusText.Text = mStatusText;
            Text = mFormCaption;
            Application.DoEvents();
        }


        public void SetProgress(int Value)
        {
            // Values at or above the maximum are capped: with MaxProgress 100, SetProgress(150)
            // shows 100.
            if (Value < mMaxProgress)
            {
                progressBar1.EditValue = Value;
                progressBar1.Refresh();
            }
            else
            {
                progressBar1.EditValue = mMaxProgress;
                progressBar1.Refresh();
            }
        }

        public void DoStep()
        {
            // Advances by the step width set through StepWidth, 1 by default.
            this.progressBar1.PerformStep();
            this.progressBar1.Refresh();
        }


    }
}
