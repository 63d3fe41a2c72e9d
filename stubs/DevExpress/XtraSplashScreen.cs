// Stand-in for DevExpress.XtraSplashScreen (DevExpress is not served by any registry here): only the members that the project's code calls, built on System.Windows.Forms (the splash or wait form is a plain form shown without blocking).
using System;
using System.Windows.Forms;

namespace DevExpress.XtraSplashScreen
{
    public partial class SplashScreenManager
    {
        static Form form;

        public static SplashScreenManager Default { get; } = new SplashScreenManager();

        public static bool IsSplashFormVisible
        {
            get { return form != null && !form.IsDisposed && form.Visible; }
        }

        public static void ShowForm(Type formType)
        {
            ShowForm(null, formType, true, true);
        }

        /// <summary>
        /// useFadeIn and useFadeOut are ignored, so the form shows and closes without the fade
        /// DevExpress applies, and it runs on the calling thread rather than on a separate splash
        /// thread.
        /// </summary>
        public static void ShowForm(Form parentForm, Type formType, bool useFadeIn, bool useFadeOut)
        {
            CloseForm();
            form = formType != null && typeof(Form).IsAssignableFrom(formType) ? (Form)Activator.CreateInstance(formType) : new Form { Text = "Bitte warten ...", Width = 300, Height = 100 };
            form.StartPosition = parentForm != null ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen;
            form.ShowInTaskbar = false;
            form.TopMost = true;
            form.Show(parentForm);
            form.Refresh();
        }

        public static void CloseForm()
        {
            CloseForm(false);
        }

        public static void CloseForm(bool throwIfNotOpened)
        {
            if (form == null && throwIfNotOpened)
            {
                throw new InvalidOperationException("Splash form is not opened");
            }
            form?.Close();
            form?.Dispose();
            form = null;
        }

        public void SetWaitFormCaption(string caption)
        {
            if (form != null)
            {
                form.Text = caption;
                form.Refresh();
            }
        }

        public void SetWaitFormDescription(string description)
        {
            if (form == null)
            {
                return;
            }
            Label l = form.Controls["lblDescription"] as Label ?? new Label { Name = "lblDescription", Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter };
            l.Text = description;
            form.Controls.Add(l);
            form.Refresh();
        }
    }
}
