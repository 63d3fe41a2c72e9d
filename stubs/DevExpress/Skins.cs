// Stand-in for DevExpress.Skins, DevExpress.LookAndFeel and DevExpress.UserSkins (DevExpress is not served by any registry here): only the members that the project's code calls, built on System.Windows.Forms.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.Skins
{
    public partial interface ISkinProvider
    {
        string SkinName { get; }
    }

    public partial class SkinManager
    {
        public static SkinManager Default { get; } = new SkinManager();
        public static bool AllowFormSkins { get; private set; }
        public List<Assembly> RegisteredAssemblies { get; } = new List<Assembly>();

        public static void EnableFormSkins()
        {
            // Only sets the flag here; in DevExpress this makes XtraForm windows draw skinned
            // title bars and borders.
            AllowFormSkins = true;
        }

        public void RegisterAssembly(Assembly asm)
        {
            // Only records the assembly here, while DevExpress loads the skins the assembly
            // contains and makes them selectable.
            if (asm != null && !RegisteredAssemblies.Contains(asm))
            {
                RegisteredAssemblies.Add(asm);
            }
        }
    }

    public static partial class SkinHelper
    {
        public static AppearanceDefault GetHighlightSearchAppearance(ISkinProvider provider, bool useDefaultColors)
        {
            return useDefaultColors ? new AppearanceDefault(Color.Black, Color.Gold) : new AppearanceDefault(SystemColors.HighlightText, SystemColors.Highlight);
        }
    }
}

namespace DevExpress.Skins.XtraForm
{
    public partial class FormPainter
    {
        public FormPainter(Control owner, ISkinProvider provider)
        {
            Owner = owner;
            Provider = provider;
        }

        public Control Owner { get; private set; }
        public ISkinProvider Provider { get; private set; }
    }
}

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, WindowsXP, Skin }

    // A message box shown with a look and feel is owned by the look and feel's control, if it has a window.
    public partial class UserLookAndFeel : DevExpress.Skins.ISkinProvider, IWin32Window
    {
        public IntPtr Handle => Owner is Control c && c.IsHandleCreated ? c.Handle : IntPtr.Zero;

        public static UserLookAndFeel Default { get; } = new UserLookAndFeel(null);
        string skinName = "DevExpress Style";
        LookAndFeelStyle style = LookAndFeelStyle.Skin;
        bool useDefault = true;
        public event EventHandler StyleChanged;

        public UserLookAndFeel(object owner)
        {
            Owner = owner;
        }

        public object Owner { get; private set; }

        public string SkinName
        {
            get { return skinName; }
            set { skinName = value; Changed(); }
        }

        public LookAndFeelStyle Style
        {
            get { return style; }
            set { style = value; Changed(); }
        }

        public bool UseDefaultLookAndFeel
        {
            get { return useDefault; }
            set { useDefault = value; Changed(); }
        }

        public UserLookAndFeel ActiveLookAndFeel
        {
            get { return useDefault && this != Default ? Default : this; }
        }

        public string ActiveSkinName
        {
            get { return ActiveLookAndFeel.skinName; }
        }

        public void SetSkinStyle(string name)
        {
            skinName = name;
            style = LookAndFeelStyle.Skin;
            useDefault = false;
            Changed();
        }

        void Changed()
        {
            StyleChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public partial class DefaultLookAndFeel : Component
    {
        public DefaultLookAndFeel()
        {
        }

        public DefaultLookAndFeel(IContainer container)
        {
            container?.Add(this);
        }

        public UserLookAndFeel LookAndFeel
        {
            get { return UserLookAndFeel.Default; }
        }
    }
}

namespace DevExpress.UserSkins
{
    public static partial class OfficeSkins
    {
        public static void Register()
        {
            // Registers the stub's own assembly, which holds no skins, while DevExpress adds its
            // Office skins here. BonusSkins.Register below does the same with the bonus skins.
            DevExpress.Skins.SkinManager.Default.RegisterAssembly(typeof(OfficeSkins).Assembly);
        }
    }

    public static partial class BonusSkins
    {
        public static void Register()
        {
            DevExpress.Skins.SkinManager.Default.RegisterAssembly(typeof(BonusSkins).Assembly);
        }
    }
}

namespace DevExpress.LookAndFeel
{
    public partial class UserLookAndFeel
    {
        public void SetOffice2003Style()
        {
            UseDefaultLookAndFeel = false;
            Style = LookAndFeelStyle.Office2003;
        }
    }
}

namespace DevExpress.LookAndFeel
{
    public partial class UserLookAndFeel : IDisposable
    {
        public void Dispose()
        {
        }
    }
}
