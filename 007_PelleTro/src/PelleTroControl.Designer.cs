namespace PelleTro
{
    partial class PelleTroControl
    {
        private TXTextControl.TextControl textControl1;

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Initialisiert und erstellt die Komponenten.
        /// </summary>
        private void InitializeComponent()
        {
            this.textControl1 = new TXTextControl.TextControl();
            this.SuspendLayout();
            // 
            // textControl1
            // 
            this.textControl1.DrawingMarkerLines = false;
            this.textControl1.EditMode = TXTextControl.EditMode.ReadOnly;
            this.textControl1.Font = new System.Drawing.Font("Arial", 18F);
            this.textControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textControl1.Location = new System.Drawing.Point(0, 0);
            this.textControl1.Name = "textControl1";
            this.textControl1.Size = new System.Drawing.Size(284, 217);
            this.textControl1.TabIndex = 0;
            this.textControl1.UserNames = null;
            this.textControl1.ViewMode = TXTextControl.ViewMode.FloatingText;
            this.textControl1.ZoomFactor = 50;
            // 
            // PelleTroControl
            // 
            this.Controls.Add(this.textControl1);
            this.Name = "PelleTroControl";
            this.Size = new System.Drawing.Size(284, 217);
            this.Resize += new System.EventHandler(this.PelleTroControl_Resize);
            this.ResumeLayout(false);
        }

        #endregion
    }

}
