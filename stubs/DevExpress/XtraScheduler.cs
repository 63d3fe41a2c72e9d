// Stand-in for DevExpress.XtraScheduler (DevExpress is not served by any registry here): only the members that the project's code calls. The storage keeps appointments and resources and raises the inserting/changing/deleting events; the scheduler control lists the appointments of its visible interval (grouped by resource or date), opens them through EditAppointmentFormShowing and offers the popup menu.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraScheduler.Drawing;

namespace DevExpress.XtraScheduler
{
    public enum SchedulerViewType { Day, Week, Month, Timeline, WorkWeek }
    public enum SchedulerGroupType { None, Date, Resource }
    public enum AppointmentType { Normal, Pattern, Occurrence, ChangedOccurrence, DeletedOccurrence }
    public enum UsedAppointmentType { None, Recurring, NonRecurring, All, Custom }
    public enum AllowDisplayAppointmentForm { Auto, Always, Never }
    public enum ToolTipVisibility { Default, Always, Never }
    public enum AppointmentTimeDisplayType { Auto, Clock, Text }
    public enum FieldValueType { Object, Integer, Decimal, DateTime, String, Boolean }
    public enum SchedulerMenuItemId { DefaultMenu, AppointmentMenu }

    public delegate void PersistentObjectCancelEventHandler(object sender, PersistentObjectCancelEventArgs e);
    public delegate void AppointmentFormEventHandler(object sender, AppointmentFormEventArgs e);
    public delegate void AppointmentImagesEventHandler(object sender, AppointmentImagesEventArgs e);
    public delegate void AppointmentViewInfoCustomizingEventHandler(object sender, AppointmentViewInfoCustomizingEventArgs e);
    public delegate void ActiveViewChangingEventHandler(object sender, ActiveViewChangingEventArgs e);
    public delegate void PreparePopupMenuEventHandler(object sender, PreparePopupMenuEventArgs e);

    public partial class PersistentObjectCancelEventArgs : CancelEventArgs
    {
        public PersistentObjectCancelEventArgs(object obj) { Object = obj; }
        public object Object { get; }
    }

    public partial class AppointmentFormEventArgs : EventArgs
    {
        public AppointmentFormEventArgs(Appointment apt) { Appointment = apt; }
        public Appointment Appointment { get; }
        public bool Handled { get; set; }
    }

    public partial class AppointmentImagesEventArgs : EventArgs
    {
        public AppointmentImagesEventArgs(Appointment apt) { Appointment = apt; }
        public Appointment Appointment { get; }
        public AppointmentImageInfoCollection ImageInfoList { get; } = new AppointmentImageInfoCollection();
    }

    public partial class AppointmentViewInfoCustomizingEventArgs : EventArgs
    {
        public AppointmentViewInfoCustomizingEventArgs(AppointmentViewInfo vi) { ViewInfo = vi; }
        public AppointmentViewInfo ViewInfo { get; }
    }

    public partial class ActiveViewChangingEventArgs : CancelEventArgs
    {
        public ActiveViewChangingEventArgs(SchedulerViewBase oldView, SchedulerViewBase newView) { OldView = oldView; NewView = newView; }
        public SchedulerViewBase OldView { get; }
        public SchedulerViewBase NewView { get; }
    }

    public partial class SchedulerPopupMenu : DXPopupMenu
    {
        public SchedulerMenuItemId Id { get; set; }
    }

    public partial class PreparePopupMenuEventArgs : EventArgs
    {
        public PreparePopupMenuEventArgs(SchedulerPopupMenu menu) { Menu = menu; }
        public SchedulerPopupMenu Menu { get; }
    }

    public partial class TimeInterval
    {
        public TimeInterval(DateTime start, DateTime end) { Start = start; End = end; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public TimeSpan Duration => End - Start;
    }

    public partial class TimeIntervalCollection : Collection<TimeInterval>
    {
        public DateTime Start => Count == 0 ? DateTime.Today : this.Min(i => i.Start);
        public DateTime End => Count == 0 ? DateTime.Today : this.Max(i => i.End);
    }

    public partial class TimeOfDayInterval
    {
        public TimeOfDayInterval(TimeSpan start, TimeSpan end) { Start = start; End = end; }
        public TimeSpan Start { get; set; }
        public TimeSpan End { get; set; }
    }

    public partial class CustomFieldCollection
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        internal Appointment Owner;

        public object this[string name]
        {
            get { object v; return values.TryGetValue(name, out v) ? v : null; }
            set { Owner?.Change(() => values[name] = value); }
        }
    }

    public partial class Resource
    {
        public static readonly Resource Empty = new Resource(null, "(Alle)");
        public Resource() { }
        public Resource(object id, string caption) { Id = id; Caption = caption; }
        public object Id { get; set; }
        public string Caption { get; set; } = "";
        public Image Image { get; set; }
        public override string ToString() => Caption;
    }

    public partial class ResourceCollection : Collection<Resource>
    {
        internal SchedulerStorage Storage;
        protected override void InsertItem(int index, Resource item) { base.InsertItem(index, item); Storage?.OnChanged(); }
        protected override void ClearItems() { base.ClearItems(); Storage?.OnChanged(); }
    }

    public partial class Appointment
    {
        DateTime start = DateTime.Today, end = DateTime.Today.AddMinutes(30);
        string subject = "", description = "";
        bool allDay;
        int labelId, updates;
        object resourceId;
        internal SchedulerStorage Storage;
        object[] snapshot;

        public Appointment(AppointmentType type)
        {
            Type = type;
            CustomFields = new CustomFieldCollection { Owner = this };
        }

        public AppointmentType Type { get; }
        public CustomFieldCollection CustomFields { get; }
        public DateTime Start { get { return start; } set { Change(() => { TimeSpan d = end - start; start = value; end = value + d; }); } }
        public DateTime End { get { return end; } set { Change(() => end = value); } }
        public TimeSpan Duration { get { return end - start; } set { End = start + value; } }
        public string Subject { get { return subject; } set { Change(() => subject = value ?? ""); } }
        public string Description { get { return description; } set { Change(() => description = value ?? ""); } }
        public bool AllDay { get { return allDay; } set { Change(() => allDay = value); } }
        public int LabelId { get { return labelId; } set { Change(() => labelId = value); } }
        public object ResourceId { get { return resourceId; } set { Change(() => resourceId = value); } }

        public void BeginUpdate()
        {
            if (updates++ == 0)
            {
                snapshot = new object[] { start, end, subject, description, allDay, labelId, resourceId };
            }
        }

        public void EndUpdate()
        {
            if (updates > 0 && --updates == 0 && !Commit())
            {
                start = (DateTime)snapshot[0]; end = (DateTime)snapshot[1]; subject = (string)snapshot[2]; description = (string)snapshot[3];
                allDay = (bool)snapshot[4]; labelId = (int)snapshot[5]; resourceId = snapshot[6];
            }
        }

        // Applies a change; an appointment in a storage asks the storage (AppointmentChanging) and is put back when that cancels.
        internal void Change(Action set)
        {
            if (updates > 0 || Storage == null || Storage.Appointments.IsUpdating)
            {
                set();
                return;
            }
            BeginUpdate();
            set();
            EndUpdate();
        }

        bool Commit()
        {
            if (Storage == null || Storage.Appointments.IsUpdating)
            {
                return true;
            }
            bool ok = Storage.Raise(1, this);
            Storage.OnChanged();
            return ok;
        }

        public void Delete()
        {
            Storage?.Appointments.Delete(this);
        }
    }

    public partial class AppointmentBaseCollection : List<Appointment>
    {
    }

    public partial class AppointmentCustomFieldMapping
    {
        public AppointmentCustomFieldMapping() { }
        public AppointmentCustomFieldMapping(string name, string member) { Name = name; Member = member; }
        public string Name { get; set; }
        public string Member { get; set; }
        public FieldValueType ValueType { get; set; }
    }

    public partial class AppointmentCustomFieldMappingCollection : Collection<AppointmentCustomFieldMapping>
    {
    }

    public partial class AppointmentStorage : IEnumerable<Appointment>
    {
        readonly List<Appointment> items = new List<Appointment>();
        readonly SchedulerStorage storage;
        int updates;

        internal AppointmentStorage(SchedulerStorage storage) { this.storage = storage; }
        internal bool IsUpdating => updates > 0;
        public AppointmentCustomFieldMappingCollection CustomFieldMappings { get; } = new AppointmentCustomFieldMappingCollection();
        public int Count => items.Count;
        public Appointment this[int index] => items[index];
        public bool Contains(Appointment apt) => items.Contains(apt);
        public IEnumerator<Appointment> GetEnumerator() => items.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => items.GetEnumerator();

        public int Add(Appointment apt)
        {
            if (apt == null || items.Contains(apt) || !storage.Raise(0, apt))
            {
                return -1;
            }
            apt.Storage = storage;
            items.Add(apt);
            storage.OnChanged();
            return items.Count - 1;
        }

        public void Clear()
        {
            items.ForEach(a => a.Storage = null);
            items.Clear();
            storage.OnChanged();
        }

        internal bool Delete(Appointment apt)
        {
            if (!items.Contains(apt) || !storage.Raise(2, apt))
            {
                return false;
            }
            items.Remove(apt);
            apt.Storage = null;
            storage.OnChanged();
            return true;
        }

        public void BeginUpdate() { updates++; }

        public void EndUpdate()
        {
            if (updates > 0 && --updates == 0)
            {
                storage.OnChanged();
            }
        }
    }

    public partial class SchedulerStorage : Component
    {
        int updates;
        internal event EventHandler Changed;

        public SchedulerStorage()
        {
            Appointments = new AppointmentStorage(this);
            Resources.Storage = this;
        }

        public SchedulerStorage(IContainer container) : this() { container?.Add(this); }
        public AppointmentStorage Appointments { get; }
        public ResourceCollection Resources { get; } = new ResourceCollection();
        public event PersistentObjectCancelEventHandler AppointmentInserting, AppointmentChanging, AppointmentDeleting;
        public Appointment CreateAppointment(AppointmentType type) => new Appointment(type);
        public Resource CreateResource(object id) => new Resource(id, Convert.ToString(id));
        public void BeginUpdate() { updates++; }

        public void EndUpdate()
        {
            if (updates > 0 && --updates == 0)
            {
                OnChanged();
            }
        }

        internal void OnChanged()
        {
            if (updates == 0)
            {
                Changed?.Invoke(this, EventArgs.Empty);
            }
        }

        internal bool Raise(int kind, Appointment apt)
        {
            PersistentObjectCancelEventArgs e = new PersistentObjectCancelEventArgs(apt);
            (kind == 0 ? AppointmentInserting : kind == 1 ? AppointmentChanging : AppointmentDeleting)?.Invoke(this, e);
            return !e.Cancel;
        }
    }

    public partial class TimeScale : IDisposable
    {
        public string DisplayName { get; set; } = "";
        public string DisplayFormat { get; set; } = "";
        public string MenuCaption { get; set; } = "";
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;
        public void Dispose() { }
    }

    public partial class TimeScaleFixedInterval : TimeScale
    {
        public TimeSpan Value { get; set; }
    }

    public partial class TimeScaleYear : TimeScale { }
    public partial class TimeScaleQuarter : TimeScale { }
    public partial class TimeScaleMonth : TimeScale { }
    public partial class TimeScaleWeek : TimeScale { }
    public partial class TimeScaleDay : TimeScale { }
    public partial class TimeScaleHour : TimeScale { }

    public partial class TimeScaleCollection : Collection<TimeScale>
    {
        /// <summary>
        /// Both calls do nothing in this stub. In DevExpress they suspend and then resume the
        /// collection's change notifications.
        /// </summary>
        public void BeginUpdate() { }
        public void EndUpdate() { }

        public void LoadDefaults()
        {
            Clear();
            foreach (TimeScale s in new TimeScale[] { new TimeScaleYear { DisplayName = "Jahr", DisplayFormat = "yyyy" }, new TimeScaleQuarter { DisplayName = "Quartal" }, new TimeScaleMonth { DisplayName = "Monat", DisplayFormat = "MMMM yyyy" }, new TimeScaleWeek { DisplayName = "Woche" }, new TimeScaleDay { DisplayName = "Tag", DisplayFormat = "d" }, new TimeScaleHour { DisplayName = "Stunde", DisplayFormat = "HH:mm" }, new TimeScaleFixedInterval { DisplayName = "15 Minuten", DisplayFormat = "HH:mm", Value = TimeSpan.FromMinutes(15), Visible = false } })
            {
                s.MenuCaption = s.DisplayName;
                Add(s);
            }
        }
    }

    public partial class TimeRuler
    {
        public bool ShowCurrentTime { get; set; }
        public bool Visible { get; set; } = true;
        public bool UseClientTimeZone { get; set; }
    }

    public partial class TimeRulerCollection : Collection<TimeRuler> { }

    public partial class AppointmentDisplayOptions
    {
        public bool ShowShadows { get; set; }
        public AppointmentTimeDisplayType TimeDisplayType { get; set; }
    }

    public partial class SchedulerViewBase
    {
        internal SchedulerControl Control;
        internal SchedulerViewBase(SchedulerViewType type) { Type = type; }
        public SchedulerViewType Type { get; }
        public bool Enabled { get; set; } = true;
        public AppointmentDisplayOptions AppointmentDisplayOptions { get; } = new AppointmentDisplayOptions();

        /// <summary>
        /// This stub returns one interval around Control.Start. It covers the day, the calendar
        /// month, fourteen days for the timeline, or a week starting on Monday (five days for the
        /// work week). DevExpress can return several intervals, and its week views follow the
        /// control's first-day-of-week setting rather than a fixed Monday.
        /// </summary>
        public TimeIntervalCollection GetVisibleIntervals()
        {
            DateTime d = (Control?.Start ?? DateTime.Today).Date, from = d, to;
            switch (Type)
            {
                case SchedulerViewType.Day: to = d.AddDays(1); break;
                case SchedulerViewType.Month: from = new DateTime(d.Year, d.Month, 1); to = from.AddMonths(1); break;
                case SchedulerViewType.Timeline: to = d.AddDays(14); break;
                default: from = d.AddDays(-(((int)d.DayOfWeek + 6) % 7)); to = from.AddDays(Type == SchedulerViewType.WorkWeek ? 5 : 7); break;
            }
            TimeIntervalCollection c = new TimeIntervalCollection();
            c.Add(new TimeInterval(from, to));
            return c;
        }

        /// <summary>
        /// Here only the earliest start of the given intervals reaches the control, as a GoToDate,
        /// and the shown span still comes from the view type. DevExpress displays the given
        /// intervals themselves.
        /// </summary>
        public void SetVisibleIntervals(TimeIntervalCollection intervals)
        {
            if (intervals != null && intervals.Count > 0)
            {
                Control?.GoToDate(intervals.Start);
            }
        }
    }

    public partial class DayView : SchedulerViewBase
    {
        internal DayView(SchedulerViewType type) : base(type) { }
        /// <summary>
        /// In this stub WorkTime only sets the start time of an appointment made through the popup
        /// menu. VisibleTime, TimeRulers and DateTimeScrollbarVisible are stored but not read,
        /// while DevExpress lays out its day view with them.
        /// </summary>
        public TimeOfDayInterval WorkTime { get; set; } = new TimeOfDayInterval(TimeSpan.FromHours(8), TimeSpan.FromHours(17));
        public TimeOfDayInterval VisibleTime { get; set; } = new TimeOfDayInterval(TimeSpan.Zero, TimeSpan.FromHours(24));
        public TimeRulerCollection TimeRulers { get; } = new TimeRulerCollection();
        public bool DateTimeScrollbarVisible { get; set; }
    }

    public partial class WorkWeekView : DayView
    {
        internal WorkWeekView() : base(SchedulerViewType.WorkWeek) { }
    }

    public partial class TimelineView : SchedulerViewBase
    {
        internal TimelineView() : base(SchedulerViewType.Timeline) { Scales.LoadDefaults(); }
        public TimeScaleCollection Scales { get; } = new TimeScaleCollection();
        public bool TimelineScrollBarVisible { get; set; }
    }

    public partial class SchedulerViewRepository
    {
        public DayView DayView { get; } = new DayView(SchedulerViewType.Day);
        public WorkWeekView WorkWeekView { get; } = new WorkWeekView();
        public SchedulerViewBase WeekView { get; } = new SchedulerViewBase(SchedulerViewType.Week);
        public SchedulerViewBase MonthView { get; } = new SchedulerViewBase(SchedulerViewType.Month);
        public TimelineView TimelineView { get; } = new TimelineView();
        internal SchedulerViewBase[] All => new[] { DayView, WeekView, MonthView, TimelineView, WorkWeekView };
    }

    public partial class SchedulerOptionsView
    {
        /// <summary>
        /// Ignored in this stub. The list always shows item tooltips, and ToolTipController is
        /// never read, whereas DevExpress uses both to decide on and draw appointment tooltips.
        /// </summary>
        public ToolTipVisibility ToolTipVisibility { get; set; }
    }

    public partial class SchedulerOptionsCustomization
    {
        /// <summary>
        /// Of these options only AllowAppointmentDelete is read in this stub, by the Delete key.
        /// DevExpress enforces all of them, and AllowDisplayAppointmentForm set to Never keeps its
        /// edit form from opening, while here ShowEditForm still shows its message box.
        /// </summary>
        public UsedAppointmentType AllowAppointmentCopy { get; set; } = UsedAppointmentType.All;
        public UsedAppointmentType AllowAppointmentCreate { get; set; } = UsedAppointmentType.All;
        public UsedAppointmentType AllowAppointmentDelete { get; set; } = UsedAppointmentType.All;
        public UsedAppointmentType AllowAppointmentDrag { get; set; } = UsedAppointmentType.All;
        public UsedAppointmentType AllowAppointmentEdit { get; set; } = UsedAppointmentType.All;
        public UsedAppointmentType AllowAppointmentDragBetweenResources { get; set; } = UsedAppointmentType.All;
        public UsedAppointmentType AllowInplaceEditor { get; set; } = UsedAppointmentType.All;
        public AllowDisplayAppointmentForm AllowDisplayAppointmentForm { get; set; }
    }

    // Lists the appointments of the visible interval of the active view: one row per appointment, grouped by resource or day.
    public partial class SchedulerControl : UserControl, ISupportInitialize
    {
        readonly ListView list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false, ShowItemToolTips = true };
        readonly Label header = new Label { Dock = DockStyle.Top, Height = 22, TextAlign = ContentAlignment.MiddleLeft, Font = new Font(Control.DefaultFont, FontStyle.Bold) };
        SchedulerStorage storage;
        SchedulerViewType viewType = SchedulerViewType.Day;
        SchedulerGroupType groupType;
        int updates;

        public SchedulerControl()
        {
            foreach (SchedulerViewBase v in Views.All)
            {
                v.Control = this;
            }
            list.Columns.Add("Beginn", 120);
            list.Columns.Add("Ende", 120);
            list.Columns.Add("Betreff", 260);
            list.Columns.Add("Ressource", 120);
            list.Columns.Add("Beschreibung", 300);
            list.SmallImageList = new ImageList();
            list.DoubleClick += (s, e) => ShowEditForm(SelectedAppointments.FirstOrDefault());
            list.KeyDown += OnListKeyDown;
            list.MouseUp += OnListMouseUp;
            Controls.Add(list);
            Controls.Add(header);
            Storage = new SchedulerStorage();
        }

        public event PreparePopupMenuEventHandler PreparePopupMenu;
        public event AppointmentFormEventHandler EditAppointmentFormShowing;
        public event AppointmentViewInfoCustomizingEventHandler AppointmentViewInfoCustomizing;
        public event ActiveViewChangingEventHandler ActiveViewChanging;
        public event EventHandler ActiveViewChanged;
        public event AppointmentImagesEventHandler InitAppointmentImages;
        public SchedulerViewRepository Views { get; } = new SchedulerViewRepository();
        public DayView DayView => Views.DayView;
        public WorkWeekView WorkWeekView => Views.WorkWeekView;
        public TimelineView TimelineView => Views.TimelineView;
        public SchedulerOptionsView OptionsView { get; } = new SchedulerOptionsView();
        public SchedulerOptionsCustomization OptionsCustomization { get; } = new SchedulerOptionsCustomization();
        public ToolTipController ToolTipController { get; set; }
        public DateTime Start { get; private set; } = DateTime.Today;
        public SchedulerViewBase ActiveView => Views.All[(int)viewType];

        public SchedulerStorage Storage
        {
            get { return storage; }
            set
            {
                if (storage != null)
                {
                    storage.Changed -= OnStorageChanged;
                }
                storage = value ?? new SchedulerStorage();
                storage.Changed += OnStorageChanged;
                RefreshView();
            }
        }

        public SchedulerViewType ActiveViewType
        {
            get { return viewType; }
            set
            {
                SchedulerViewBase nv = Views.All[(int)value];
                if (value == viewType || !nv.Enabled)
                {
                    return;
                }
                ActiveViewChangingEventArgs e = new ActiveViewChangingEventArgs(ActiveView, nv);
                ActiveViewChanging?.Invoke(this, e);
                if (e.Cancel)
                {
                    return;
                }
                viewType = value;
                RefreshView();
                ActiveViewChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public SchedulerGroupType GroupType
        {
            get { return groupType; }
            set { groupType = value; RefreshView(); }
        }

        public AppointmentBaseCollection SelectedAppointments
        {
            get
            {
                AppointmentBaseCollection c = new AppointmentBaseCollection();
                c.AddRange(list.SelectedItems.Cast<ListViewItem>().Select(i => (Appointment)i.Tag));
                return c;
            }
        }

        public Resource SelectedResource
        {
            get
            {
                Appointment a = SelectedAppointments.FirstOrDefault();
                return a == null ? Resource.Empty : Storage.Resources.FirstOrDefault(r => Equals(r.Id, a.ResourceId)) ?? Resource.Empty;
            }
        }

        public void BeginInit() { }
        public void EndInit() { RefreshView(); }
        public void BeginUpdate() { updates++; }

        public void EndUpdate()
        {
            if (updates > 0 && --updates == 0)
            {
                RefreshView();
            }
        }

        public void GoToDate(DateTime date)
        {
            Start = date.Date;
            RefreshView();
        }

        public void GoToToday() { GoToDate(DateTime.Today); }

        public override void Refresh()
        {
            RefreshView();
            base.Refresh();
        }

        void OnStorageChanged(object sender, EventArgs e) { RefreshView(); }

        internal List<Appointment> VisibleAppointments()
        {
            TimeIntervalCollection iv = ActiveView.GetVisibleIntervals();
            // AppointmentType is not checked, so a recurring pattern is listed once at its own
            // start. DevExpress expands patterns into their occurrences within the visible
            // interval.
            return Storage.Appointments.Where(a => a.End >= iv.Start && a.Start < iv.End).OrderBy(a => a.Start).ToList();
        }

        string ResourceCaption(Appointment a) => Storage.Resources.FirstOrDefault(r => Equals(r.Id, a.ResourceId))?.Caption ?? Convert.ToString(a.ResourceId);

        void RefreshView()
        {
            if (updates > 0 || storage == null)
            {
                return;
            }
            TimeIntervalCollection iv = ActiveView.GetVisibleIntervals();
            header.Text = iv.Start.ToShortDateString() + " - " + iv.End.AddSeconds(-1).ToShortDateString();
            List<Appointment> sel = SelectedAppointments;
            list.BeginUpdate();
            list.Items.Clear();
            list.Groups.Clear();
            list.SmallImageList.Images.Clear();
            Dictionary<string, ListViewGroup> groups = new Dictionary<string, ListViewGroup>();
            foreach (Appointment a in VisibleAppointments())
            {
                ListViewItem it = new ListViewItem(new[] { a.Start.ToString("g"), a.End.ToString("g"), a.Subject, ResourceCaption(a), a.Description }) { Tag = a, Selected = sel.Contains(a) };
                AppointmentViewInfo vi = new AppointmentViewInfo(a, Storage.Resources.FirstOrDefault(r => Equals(r.Id, a.ResourceId)) ?? Resource.Empty);
                AppointmentViewInfoCustomizing?.Invoke(this, new AppointmentViewInfoCustomizingEventArgs(vi));
                // Of the customized view info, only Appearance.BackColor and ToolTipText reach the
                // row. A DisplayText set by a handler is dropped and the Subject column stays,
                // whereas DevExpress draws DisplayText on the appointment.
                if (!vi.Appearance.BackColor.IsEmpty)
                {
                    it.BackColor = vi.Appearance.BackColor;
                }
                it.ToolTipText = string.IsNullOrEmpty(vi.ToolTipText) ? a.Description : vi.ToolTipText;
                AppointmentImagesEventArgs ie = new AppointmentImagesEventArgs(a);
                InitAppointmentImages?.Invoke(this, ie);
                Image img = ie.ImageInfoList.Select(i => i.Image).FirstOrDefault(i => i != null);
                if (img != null)
                {
                    list.SmallImageList.Images.Add(img);
                    it.ImageIndex = list.SmallImageList.Images.Count - 1;
                }
                string key = groupType == SchedulerGroupType.Resource ? ResourceCaption(a) : groupType == SchedulerGroupType.Date ? a.Start.ToShortDateString() : null;
                if (key != null)
                {
                    if (!groups.ContainsKey(key))
                    {
                        list.Groups.Add(groups[key] = new ListViewGroup(key, key));
                    }
                    it.Group = groups[key];
                }
                list.Items.Add(it);
            }
            list.EndUpdate();
        }

        /// <summary>
        /// When no handler sets Handled, this stub shows a read-only message box with times,
        /// subject and description. DevExpress opens its editable appointment form instead. An
        /// appointment made by NewAppointment therefore only reaches the storage here if a handler
        /// adds it.
        /// </summary>
        void ShowEditForm(Appointment apt)
        {
            AppointmentFormEventArgs e = new AppointmentFormEventArgs(apt);
            EditAppointmentFormShowing?.Invoke(this, e);
            if (!e.Handled && apt != null)
            {
                MessageBox.Show(apt.Start.ToString("g") + " - " + apt.End.ToString("g") + Environment.NewLine + apt.Subject + Environment.NewLine + apt.Description, "Termin");
            }
        }

        void NewAppointment()
        {
            Appointment a = Storage.CreateAppointment(AppointmentType.Normal);
            DateTime d = Start.Date + DayView.WorkTime.Start;
            a.Start = d;
            a.End = d.AddMinutes(30);
            Resource r = SelectedResource;
            a.ResourceId = r == Resource.Empty ? Storage.Resources.FirstOrDefault()?.Id : r.Id;
            ShowEditForm(a);
        }

        void DeleteSelected()
        {
            foreach (Appointment a in SelectedAppointments)
            {
                Storage.Appointments.Delete(a);
            }
        }

        void OnListKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete && OptionsCustomization.AllowAppointmentDelete != UsedAppointmentType.None)
            {
                DeleteSelected();
            }
            else if (e.KeyCode == Keys.Return)
            {
                ShowEditForm(SelectedAppointments.FirstOrDefault());
            }
        }

        void OnListMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }
            ListViewItem hit = list.GetItemAt(e.X, e.Y);
            if (hit != null && !hit.Selected)
            {
                list.SelectedItems.Clear();
                hit.Selected = true;
            }
            SchedulerPopupMenu menu = new SchedulerPopupMenu { Id = hit != null ? SchedulerMenuItemId.AppointmentMenu : SchedulerMenuItemId.DefaultMenu };
            if (hit != null)
            {
                menu.Items.Add(new DXMenuItem("Ö&ffnen", (s, a) => ShowEditForm((Appointment)hit.Tag)));
                menu.Items.Add(new DXMenuItem("&Löschen", (s, a) => DeleteSelected()));
            }
            else
            {
                menu.Items.Add(new DXMenuItem("&Neuer Termin", (s, a) => NewAppointment()));
            }
            foreach (SchedulerViewBase v in Views.All.Where(v => v.Enabled))
            {
                SchedulerViewType t = v.Type;
                menu.Items.Add(new DXMenuItem(t.ToString(), (s, a) => ActiveViewType = t) { BeginGroup = t == SchedulerViewType.Day });
            }
            PreparePopupMenu?.Invoke(this, new PreparePopupMenuEventArgs(menu));
            ContextMenuStrip cms = new ContextMenuStrip();
            foreach (DXMenuItem item in menu.Items.Where(i => i.Visible))
            {
                if (item.BeginGroup && cms.Items.Count > 0)
                {
                    cms.Items.Add(new ToolStripSeparator());
                }
                DXMenuItem mi = item;
                cms.Items.Add(new ToolStripMenuItem(mi.Caption, mi.Image, (s, a) => mi.GenerateClickEvent()));
            }
            cms.Show(list, e.Location);
        }

        internal List<string[]> ExportRows()
        {
            List<string[]> rows = new List<string[]> { new[] { "Beginn", "Ende", "Betreff", "Ressource", "Beschreibung" } };
            rows.AddRange(VisibleAppointments().Select(a => new[] { a.Start.ToString("g"), a.End.ToString("g"), a.Subject, ResourceCaption(a), a.Description }));
            return rows;
        }

        public void ShowPrintPreview()
        {
            DevExpress.XtraPrinting.RowPrinter.ShowPreview(ExportRows(), header.Text);
        }

        /// <summary>
        /// This stub shows no options dialog and goes straight to the row preview. DevExpress first
        /// shows its print options form.
        /// </summary>
        public void ShowPrintOptionsForm()
        {
            ShowPrintPreview();
        }
    }

    public partial class SDSchedulerControl : SchedulerControl
    {
    }

    // Calendar of the month: shows the scheduler's appointment days bold and moves the scheduler to the picked day.
    public partial class DateNavigator : Panel
    {
        // 8 pt: Mono's MonthCalendar draws no day numbers in its default 8.25 pt font.
        readonly MonthCalendar calendar = new MonthCalendar { Dock = DockStyle.Fill, MaxSelectionCount = 1, Font = new Font(Control.DefaultFont.FontFamily, 8f) };
        SchedulerControl scheduler;

        public DateNavigator()
        {
            TodayButton.Dock = DockStyle.Bottom;
            TodayButton.Click += (s, e) => { calendar.SetDate(DateTime.Today); scheduler?.GoToToday(); };
            calendar.DateSelected += (s, e) => scheduler?.GoToDate(e.Start);
            Controls.Add(calendar);
            Controls.Add(TodayButton);
        }

        public Button TodayButton { get; } = new Button { Text = "Today" };
        public bool ShowTodayButton { get { return TodayButton.Visible; } set { TodayButton.Visible = value; } }
        public bool ShowWeekNumbers { get { return calendar.ShowWeekNumbers; } set { calendar.ShowWeekNumbers = value; } }
        /// <summary>
        /// Stored but never read in this stub. DevExpress marks holidays in the calendar when this
        /// is set.
        /// </summary>
        public bool HighlightHolidays { get; set; }
        public bool BoldAppointmentDates { get; set; }

        public SchedulerControl SchedulerControl
        {
            get { return scheduler; }
            set
            {
                scheduler = value;
                if (value != null)
                {
                    calendar.SetDate(value.Start);
                    value.Storage.Changed += (s, e) => UpdateBold();
                    UpdateBold();
                }
            }
        }

        /// <summary>
        /// Only each appointment's start date is bolded. A change of BoldAppointmentDates takes
        /// effect at the next storage change or SchedulerControl assignment, whereas DevExpress
        /// updates the calendar when the property itself changes.
        /// </summary>
        void UpdateBold()
        {
            calendar.BoldedDates = BoldAppointmentDates && scheduler != null ? scheduler.Storage.Appointments.Select(a => a.Start.Date).Distinct().ToArray() : new DateTime[0];
        }
    }
}

namespace DevExpress.XtraScheduler.Drawing
{
    public partial class AppointmentViewInfo
    {
        public AppointmentViewInfo(Appointment apt, Resource resource)
        {
            Appointment = apt;
            Resource = resource;
            DisplayText = apt.Subject;
        }

        public Appointment Appointment { get; }
        public Resource Resource { get; }
        public string DisplayText { get; set; }
        public string Description => Appointment.Description;
        public string ToolTipText { get; set; } = "";
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public partial class AppointmentImageInfo
    {
        public Image Image { get; set; }
    }

    public partial class AppointmentImageInfoCollection : Collection<AppointmentImageInfo>
    {
    }
}

namespace DevExpress.XtraScheduler.iCalendar
{
    public partial class iCalendarExporter
    {
        readonly SchedulerStorage storage;
        public iCalendarExporter(SchedulerStorage storage) { this.storage = storage; }
        public string ProductIdentifier { get; set; } = "";

        public void Export(string path)
        {
            // Each VEVENT carries only UID, DTSTART, DTEND, SUMMARY and DESCRIPTION. Location,
            // all-day state and recurrence rules, which DevExpress exports, are left out. An
            // appointment without an ID custom field gets a new random UID on every export.
            File.WriteAllText(path, CalendarWriter.Write(storage, "2.0", ProductIdentifier, "yyyyMMdd'T'HHmmss'Z'"), new UTF8Encoding(false));
        }
    }

    // Writes the storage's appointments as VEVENTs of a VCALENDAR (iCalendar 2.0 or vCalendar 1.0).
    internal static class CalendarWriter
    {
        static string Esc(string s) => (s ?? "").Replace("\\", "\\\\").Replace(";", "\\;").Replace(",", "\\,").Replace("\r\n", "\\n").Replace("\n", "\\n");

        internal static string Write(SchedulerStorage storage, string version, string product, string fmt)
        {
            StringBuilder sb = new StringBuilder("BEGIN:VCALENDAR\r\nVERSION:" + version + "\r\nPRODID:" + Esc(product) + "\r\n");
            foreach (Appointment a in storage.Appointments)
            {
                sb.Append("BEGIN:VEVENT\r\nUID:" + Esc(Convert.ToString(a.CustomFields["ID"] ?? Guid.NewGuid())) + "\r\nDTSTART:" + a.Start.ToUniversalTime().ToString(fmt) + "\r\nDTEND:" + a.End.ToUniversalTime().ToString(fmt) + "\r\nSUMMARY:" + Esc(a.Subject) + "\r\nDESCRIPTION:" + Esc(a.Description) + "\r\nEND:VEVENT\r\n");
            }
            return sb.Append("END:VCALENDAR\r\n").ToString();
        }
    }
}

namespace DevExpress.XtraScheduler.VCalendar
{
    public partial class VCalendarExporter
    {
        readonly SchedulerStorage storage;
        public VCalendarExporter(SchedulerStorage storage) { this.storage = storage; }
        public string ProductId { get; set; } = "";

        public void Export(string path)
        {
            File.WriteAllText(path, DevExpress.XtraScheduler.iCalendar.CalendarWriter.Write(storage, "1.0", ProductId, "yyyyMMdd'T'HHmmss'Z'"), Encoding.Default);
        }
    }
}

namespace DevExpress.XtraScheduler.Localization { internal class NamespaceMarker { } }
namespace DevExpress.XtraScheduler.Native { internal class NamespaceMarker { } }
namespace DevExpress.XtraScheduler.Printing { internal class NamespaceMarker { } }
namespace DevExpress.XtraScheduler.UI { internal class NamespaceMarker { } }
namespace DevExpress.XtraScheduler.Xml { internal class NamespaceMarker { } }
