// Stand-in for DevExpress.XtraWizard (DevExpress is not served by any registry here): only the members that the project's code calls. The wizard shows one page at a time with a header (page text and description) and Back / Next / Finish / Cancel buttons; the buttons raise PrevClick, NextClick, FinishClick and CancelClick, and page switches raise SelectedPageChanged. Pages whose Visible is false are skipped.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraWizard
{
    public enum Direction { Forward, Backward }

    public delegate void WizardPageChangedEventHandler(object sender, WizardPageChangedEventArgs e);
    public delegate void WizardCommandButtonClickEventHandler(object sender, WizardCommandButtonClickEventArgs e);

    public partial class WizardPageChangedEventArgs : EventArgs
    {
        public WizardPageChangedEventArgs(BaseWizardPage prevPage, BaseWizardPage page, Direction direction) { PrevPage = prevPage; Page = page; Direction = direction; }
        public BaseWizardPage PrevPage { get; }
        public BaseWizardPage Page { get; }
        public Direction Direction { get; }
    }

    public partial class WizardCommandButtonClickEventArgs : EventArgs
    {
        public WizardCommandButtonClickEventArgs(BaseWizardPage page) { Page = page; }
        public BaseWizardPage Page { get; }
        public bool Handled { get; set; }
    }

    public partial class BaseWizardPage : Panel
    {
        bool include = true, allowNext = true, allowBack = true;

        public BaseWizardPage()
        {
            Dock = DockStyle.Fill;
            base.Visible = false;
        }

        // Visible tells whether the page takes part in the wizard (as with the control it stands in for), not whether it is shown.
        public new bool Visible { get { return include; } set { include = value; } }
        public bool AllowNext { get { return allowNext; } set { allowNext = value; (Parent as WizardControl)?.UpdateButtons(); } }
        public bool AllowBack { get { return allowBack; } set { allowBack = value; (Parent as WizardControl)?.UpdateButtons(); } }
        internal virtual string Description => "";
        internal virtual string Proceed => "";
        internal void Display(bool show) { base.Visible = show; }
    }

    public partial class WizardPage : BaseWizardPage
    {
        public string DescriptionText { get; set; } = "";
        internal override string Description => DescriptionText;
    }

    public partial class WelcomeWizardPage : BaseWizardPage
    {
        public string IntroductionText { get; set; } = "";
        public string ProceedText { get; set; } = "";
        internal override string Description => IntroductionText;
        internal override string Proceed => ProceedText;
    }

    public partial class CompletionWizardPage : BaseWizardPage
    {
        public string FinishText { get; set; } = "";
        public string ProceedText { get; set; } = "";
        internal override string Description => FinishText;
        internal override string Proceed => ProceedText;
    }

    public partial class WizardPageCollection : Collection<BaseWizardPage>
    {
        internal WizardControl Owner;
        public void AddRange(BaseWizardPage[] pages) { foreach (BaseWizardPage p in pages) Add(p); }

        protected override void InsertItem(int index, BaseWizardPage item)
        {
            base.InsertItem(index, item);
            Owner?.OnPageAdded(item);
        }
    }

    public partial class WizardAppearanceCollection
    {
        /// <summary>
        /// Of these appearances only PageTitle's font is used, by ShowHeader; the other three are
        /// kept but never applied in this stub, unlike DevExpress, which paints the title, exterior
        /// pages and pages with them.
        /// </summary>
        public AppearanceObject AeroWizardTitle { get; } = new AppearanceObject();
        public AppearanceObject ExteriorPage { get; } = new AppearanceObject();
        public AppearanceObject Page { get; } = new AppearanceObject();
        public AppearanceObject PageTitle { get; } = new AppearanceObject();
    }

    public partial class WizardControl : Control, ISupportInitialize
    {
        // The designer's BeginInit/EndInit bracket: the pages are shown as they are added; at the end the header shows the page's texts, which the designer sets after adding the pages.
        public void BeginInit() { }
        public void EndInit()
        {
            if (selected != null)
            {
                ShowHeader(selected);
                UpdateButtons();
            }
        }
        readonly Label title = new Label { Dock = DockStyle.Top, Height = 56, Padding = new Padding(8, 6, 8, 0), BackColor = SystemColors.Window };
        readonly Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 40 };
        readonly Label proceed = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, Padding = new Padding(8, 0, 0, 0) };
        /// <summary>
        /// The captions are fixed German strings here, while DevExpress takes them from the
        /// control's button-text properties and its localizer.
        /// </summary>
        readonly Button back = new Button { Text = "< Zurück", Dock = DockStyle.Right, Width = 90 }, next = new Button { Text = "Weiter >", Dock = DockStyle.Right, Width = 90 }, cancel = new Button { Text = "Abbrechen", Dock = DockStyle.Right, Width = 90 };
        BaseWizardPage selected;

        public WizardControl()
        {
            Dock = DockStyle.Fill;
            Pages = new WizardPageCollection { Owner = this };
            buttons.Controls.AddRange(new Control[] { proceed, back, next, cancel });
            Controls.Add(title);
            Controls.Add(buttons);
            back.Click += (s, e) => Step(-1);
            next.Click += (s, e) => Step(1);
            cancel.Click += (s, e) =>
            {
                CancelEventArgs args = new CancelEventArgs();
                CancelClick?.Invoke(this, args);
                CloseForm(args, DialogResult.Cancel);
            };
        }

        /// <summary>
        /// There is no SelectedPageChanging in this stub, so a switch cannot be cancelled once it
        /// starts; setting Handled in NextClick or PrevClick is the only way to keep the page.
        /// </summary>
        public event WizardPageChangedEventHandler SelectedPageChanged;
        public event WizardCommandButtonClickEventHandler NextClick, PrevClick;
        public event CancelEventHandler FinishClick, CancelClick;
        public WizardPageCollection Pages { get; }
        public WizardAppearanceCollection Appearance { get; } = new WizardAppearanceCollection();

        public BaseWizardPage SelectedPage
        {
            get { return selected; }
            set { GoTo(value, Direction.Forward); }
        }

        public int SelectedPageIndex
        {
            get { return Pages.IndexOf(selected); }
            set { GoTo(value >= 0 && value < Pages.Count ? Pages[value] : null, value < SelectedPageIndex ? Direction.Backward : Direction.Forward); }
        }

        internal void OnPageAdded(BaseWizardPage page)
        {
            if (page.Parent != this)
            {
                Controls.Add(page);
            }
            page.BringToFront();
            if (selected == null)
            {
                GoTo(page, Direction.Forward);
            }
            else
            {
                UpdateButtons();
            }
        }

        void GoTo(BaseWizardPage page, Direction dir)
        {
            if (page == null || page == selected)
            {
                return;
            }
            BaseWizardPage prev = selected;
            selected = page;
            foreach (BaseWizardPage p in Pages)
            {
                p.Display(p == page);
            }
            ShowHeader(page);
            UpdateButtons();
            if (prev != null)
            {
                SelectedPageChanged?.Invoke(this, new WizardPageChangedEventArgs(prev, page, dir));
            }
        }

        void ShowHeader(BaseWizardPage page)
        {
            title.Font = Appearance.PageTitle.Options.UseFont ? Appearance.PageTitle.Font : new Font(Font, FontStyle.Bold);
            title.Text = page.Text + Environment.NewLine + page.Description;
            // The header grows to show the whole description, as the library's page does.
            title.Height = Math.Max(56, TextRenderer.MeasureText(title.Text, title.Font, new Size(Math.Max(1, Width - 16), int.MaxValue), TextFormatFlags.WordBreak).Height + 12);
            proceed.Text = page.Proceed;
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (selected != null)
            {
                ShowHeader(selected);
            }
        }

        BaseWizardPage Neighbour(int step)
        {
            int i = SelectedPageIndex + step;
            while (i >= 0 && i < Pages.Count && !Pages[i].Visible)
            {
                i += step;
            }
            return i >= 0 && i < Pages.Count ? Pages[i] : null;
        }

        internal void UpdateButtons()
        {
            back.Enabled = selected != null && selected.AllowBack && Neighbour(-1) != null;
            next.Enabled = selected == null || selected.AllowNext;
            next.Text = Neighbour(1) == null ? "Fertigstellen" : "Weiter >";
        }

        void Step(int step)
        {
            WizardCommandButtonClickEventArgs e = new WizardCommandButtonClickEventArgs(selected);
            (step > 0 ? NextClick : PrevClick)?.Invoke(this, e);
            if (e.Handled)
            {
                return;
            }
            BaseWizardPage target = Neighbour(step);
            if (target != null)
            {
                GoTo(target, step > 0 ? Direction.Forward : Direction.Backward);
            }
            else if (step > 0)
            {
                CancelEventArgs args = new CancelEventArgs();
                FinishClick?.Invoke(this, args);
                CloseForm(args, DialogResult.OK);
            }
        }

        // Finish and Cancel close a modal form unless their handler cancels, as the library's wizard does.
        void CloseForm(CancelEventArgs args, DialogResult result)
        {
            Form form = FindForm();
            if (!args.Cancel && form != null && form.Modal && form.Visible)
            {
                form.DialogResult = result;
            }
        }
    }
}
