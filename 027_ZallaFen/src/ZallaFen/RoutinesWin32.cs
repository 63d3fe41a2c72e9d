/*
 * Static Windows helpers for starting and closing processes, turning drive paths into UNC paths,
 * and reading and writing registry values. They also give OS and network facts, place telephone
 * calls, and work with window handles through user32. Most calls into Windows are wrapped in
 * try/catch and turn a failure into a neutral result such as false, "" or the unchanged input.
 * OSInfo.NameFromRegistry reads its value through the Registry class.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ZallaFen
{
    // Windows helpers of the library: programs, registry values, OS facts and window handles.
    public static class RoutinesWin32
    {
        public static void ExecProgram(string path)
        {
            // Starts the program without arguments and returns without waiting.
            ExecProgram(path, "", false);
        }

        public static void ExecProgram(string path, string args, bool wait)
        {
            // The path is made absolute against the current directory. Because shell execute is
            // on, a document also opens in its associated program.
            ProcessStartInfo psi = new ProcessStartInfo(System.IO.Path.GetFullPath(path), args ?? "") { UseShellExecute = true };
            using (Process p = Process.Start(psi))
            {
                // Process.Start can return null when the shell hands the file to a process that is
                // already running, so only a real process is waited for.
                if (wait && p != null)
                {
                    p.WaitForExit();
                }
            }
        }

        /// <summary>
        /// An argument with a space is quoted unless it already starts with a quote, e.g. ["a b",
        /// "c"] gives "\"a b\" c".
        /// </summary>
        public static string PrepareStartArgs(IEnumerable<string> args)
        {
            // A backslash before a closing quote is doubled, or the quote would count as escaped (AppPath ends in one).
            return string.Join(" ", args.Select(a => a.Contains(" ") && !a.StartsWith("\"") ? "\"" + a + "\"" : a)).Replace("\\\"", "\\\\\"");
        }

        public static bool ProcessExist(string exeName)
        {
            // GetProcessesByName takes names without an extension, so "app.exe" is searched as
            // "app".
            return Process.GetProcessesByName(System.IO.Path.GetFileNameWithoutExtension(exeName)).Length > 0;
        }

        public static void CloseProcess(string exeName, bool kill, int timeout)
        {
            foreach (Process p in Process.GetProcessesByName(System.IO.Path.GetFileNameWithoutExtension(exeName)))
            {
                // With kill false, the main window is asked to close and given timeout
                // milliseconds. A process that has no main window, or that is still running after
                // that time, is killed.
                if (kill || !p.CloseMainWindow() || !p.WaitForExit(timeout))
                {
                    // Errors from Kill, e.g. when the process has already exited, are ignored.
                    try { p.Kill(); } catch { }
                }
            }
        }

        public static void PrepareWebClientForSSL()
        {
            // The OR adds TLS 1.1 and 1.2 to the protocols already enabled instead of replacing
            // them.
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12 | SecurityProtocolType.Tls11;
        }

        [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
        private static extern int WNetGetConnection(string localName, System.Text.StringBuilder remoteName, ref int length);

        // A path on a mapped drive letter is given as its UNC path; any other path stays as it is.
        public static string GetUNCPath(string path)
        {
            // Only paths with a drive letter before a colon are looked up; UNC and relative paths
            // come back as they are.
            if (string.IsNullOrEmpty(path) || path.Length < 2 || path[1] != ':')
            {
                return path;
            }
            try
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder(512);
                // The buffer size in characters goes in, and on a too-small buffer the needed size
                // comes back.
                int len = sb.Capacity;
                if (WNetGetConnection(path.Substring(0, 2), sb, ref len) == 0)
                {
                    // If X: is mapped to \\server\share, "X:\docs\a.txt" becomes
                    // "\\server\share\docs\a.txt"; TrimEnd avoids a doubled backslash.
                    return sb.ToString().TrimEnd('\\') + path.Substring(2);
                }
            }
            catch
            {
            }
            // A local or unmapped drive, a failed call or an mpr.dll that can't be loaded all
            // leave the path unchanged.
            return path;
        }

        public static class Registry
        {
            // Values under Software\<appKey>, the user's first, else the machine's.
            public static string GetValueFromRegistry(string appKey, string name)
            {
                string v = GetValueFromRegistry(Microsoft.Win32.Registry.CurrentUser, "Software\\" + appKey, name);
                // An empty user value counts as missing, so the machine value is read in that case
                // too.
                return v != "" ? v : GetValueFromRegistry(Microsoft.Win32.Registry.LocalMachine, "Software\\" + appKey, name);
            }

            public static string GetValueFromRegistry(Microsoft.Win32.RegistryKey root, string key, string name)
            {
                try
                {
                    using (Microsoft.Win32.RegistryKey k = root.OpenSubKey(key))
                    {
                        // A missing key gives null and so ""; errors such as denied access also
                        // give "".
                        object v = k == null ? null : k.GetValue(name);
                        return v == null ? "" : v.ToString();
                    }
                }
                catch
                {
                    return "";
                }
            }

            public static void StoreValueInRegistry(string appKey, string name, string value)
            {
                // CreateSubKey opens or creates the key. Values are written under the current user
                // only, and null is stored as "".
                using (Microsoft.Win32.RegistryKey k = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\" + appKey))
                {
                    k.SetValue(name, value ?? "");
                }
            }
        }

        public static class OSInfo
        {
            public static int Bits
            {
                // This is the width of the OS, not of the process, so a 32-bit process on 64-bit
                // Windows still gets 64.
                get { return Environment.Is64BitOperatingSystem ? 64 : 32; }
            }

            public static bool Is32BitProcessOn64BitProcessor()
            {
                return Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess;
            }

            public static int MajorVersion { get { return Environment.OSVersion.Version.Major; } }
            public static int MinorVersion { get { return Environment.OSVersion.Version.Minor; } }
            public static string ServicePack { get { return Environment.OSVersion.ServicePack; } }
            public static string VersionString { get { return Environment.OSVersion.VersionString; } }

            // The Windows name from the version numbers.
            public static string Name
            {
                get
                {
                    OperatingSystem os = Environment.OSVersion;
                    if (os.Platform != PlatformID.Win32NT)
                        return os.Platform.ToString();
                    Version v = os.Version;
                    // Major and minor versions are combined into one number, e.g. 6.1 gives 61 and
                    // "Windows 7", and 5.2 gives 52 and "Windows XP".
                    switch (v.Major * 10 + v.Minor)
                    {
                        case 50: return "Windows 2000";
                        case 51: case 52: return "Windows XP";
                        case 60: return "Windows Vista";
                        case 61: return "Windows 7";
                        case 62: return "Windows 8";
                        case 63: return "Windows 8.1";
                        // Every version from major 10 up is named "Windows 10".
                        default: return v.Major >= 10 ? "Windows 10" : "Windows NT " + v.Major + "." + v.Minor;
                    }
                }
            }

            // The product name Windows keeps in the registry, else Name.
            public static string NameFromRegistry
            {
                get
                {
                    string s = Registry.GetValueFromRegistry(Microsoft.Win32.Registry.LocalMachine, @"SOFTWARE\Microsoft\Windows NT\CurrentVersion", "ProductName");
                    // When the value is missing or unreadable, the computed Name is used instead.
                    return string.IsNullOrEmpty(s) ? Name : s;
                }
            }
        }

        [DllImport("user32.dll", EntryPoint = "SetProcessDPIAware")]
        private static extern bool SetProcessDPIAware_();
        [DllImport("user32.dll")]
        private static extern int GetSystemMetrics(int index);
        [DllImport("tapi32.dll", CharSet = CharSet.Ansi)]
        private static extern int tapiRequestMakeCall(string destAddress, string appName, string calledParty, string comment);

        public static void SetProcessDPIAware()
        {
            // A failing call, e.g. one whose entry point can't be found, is ignored.
            try { SetProcessDPIAware_(); } catch { }
        }

        // A touch screen is ready (SM_DIGITIZER, NID_READY).
        public static bool IsTouchEnabled()
        {
            // Any failure of the call counts as no touch screen.
            try { return (GetSystemMetrics(94) & 0x80) != 0; } catch { return false; }
        }

        public static System.Globalization.CultureInfo CurrentWindowsCulture
        {
            get { return System.Globalization.CultureInfo.CurrentCulture; }
        }

        // First IPv4 address of this computer, "" when it has none.
        public static string IPAddress
        {
            get
            {
                try
                {
                    // Only the first IPv4 address that DNS returns for the host name is used; IPv6
                    // addresses are skipped.
                    System.Net.IPAddress ip = Dns.GetHostAddresses(Dns.GetHostName()).FirstOrDefault(a => a.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork);
                    return ip != null ? ip.ToString() : "";
                }
                catch
                {
                    return "";
                }
            }
        }

        public static string WindowsDefaultPrinter
        {
            // A new PrinterSettings starts on the Windows default printer, so its name is that
            // printer's.
            get { return new System.Drawing.Printing.PrinterSettings().PrinterName; }
        }

        public static bool ConnectionExists()
        {
            // True when any network interface is up; it doesn't test whether a given server can be
            // reached.
            return System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable();
        }

        // False (after a message) when the installed MDAC is older than the given version.
        public static bool CheckMDACVersion(Version minVersion)
        {
            string s = Registry.GetValueFromRegistry(Microsoft.Win32.Registry.LocalMachine, @"SOFTWARE\Microsoft\DataAccess", "FullInstallVer");
            Version v;
            // A missing or unreadable version counts as new enough, so only a version that can be
            // read and is too old blocks.
            if (string.IsNullOrEmpty(s) || !Version.TryParse(s, out v) || v >= minVersion)
                return true;
            MessageBox.Show("MDAC " + minVersion + " oder höher wird benötigt (installiert: " + v + ").", "MDAC", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }

        public static System.Drawing.Image GetImageFromURL(string url)
        {
            if (string.IsNullOrEmpty(url))
                return null;
            // The Bitmap copy lets the stream be disposed, because an image from FromStream needs
            // its stream to stay open.
            using (WebClient wc = new WebClient())
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(wc.DownloadData(url)))
                return new System.Drawing.Bitmap(System.Drawing.Image.FromStream(ms));
        }

        // Telephone calls through the Windows telephony (assisted TAPI); elsewhere the tel: handler.
        public static class TAPI
        {
            public static bool MakeCall(string number)
            {
                try
                {
                    // Only a result of 0 counts as success. If the call throws, e.g. when
                    // tapi32.dll can't be loaded, the tel: handler is started and true is returned
                    // whatever it does.
                    return tapiRequestMakeCall(number, Application.ProductName, "", "") == 0;
                }
                catch (Exception)
                {
                    Process.Start("tel:" + number);
                    return true;
                }
            }
        }

        public class Window
        {
            [DllImport("user32.dll")]
            private static extern IntPtr GetForegroundWindow();
            [DllImport("user32.dll")]
            private static extern bool SetForegroundWindow(IntPtr hWnd);
            [DllImport("user32.dll")]
            private static extern void keybd_event(byte vk, byte scan, uint flags, UIntPtr extra);

            /// <summary>
            /// The handle is stored as given; this class neither creates nor releases it.
            /// </summary>
            private readonly IntPtr mHandle;

            public Window(IntPtr handle)
            {
                mHandle = handle;
            }

            [DllImport("user32.dll")]
            private static extern int GetWindowLong(IntPtr hWnd, int index);

            public bool IsTopMostWindow
            {
                // Index -20 reads the extended window style, and 0x8 is its topmost bit; a failure
                // gives false.
                get { try { return (GetWindowLong(mHandle, -20) & 0x8) != 0; } catch { return false; } }
            }

            public bool Activate()
            {
                try { return SetForegroundWindow(mHandle); } catch { return false; }
            }

            public static bool IsForegroundWindow(IntPtr handle)
            {
                // If user32 can't be called, the handle is compared with this program's active
                // form instead.
                try { return GetForegroundWindow() == handle; } catch { return Form.ActiveForm != null && Form.ActiveForm.Handle == handle; }
            }

            // An Alt key press lets SetForegroundWindow take effect from a background process.
            public static void SimulateAltKeyPress()
            {
                try
                {
                    // Alt (0x12) is pressed with flag 1 and released with flag 3, which adds the
                    // key-up flag.
                    keybd_event(0x12, 0, 1, UIntPtr.Zero);
                    keybd_event(0x12, 0, 3, UIntPtr.Zero);
                }
                catch
                {
                }
            }
        }

        // Gives a raw window handle to the dialogs as their owner.
        public class WindowWrapper : IWin32Window
        {
            private readonly IntPtr mHwnd;

            public WindowWrapper(IntPtr handle)
            {
                mHwnd = handle;
            }

            /// <summary>
            /// The wrapped handle is returned unchanged, so a dialog receives it as its owner.
            /// </summary>
            public IntPtr Handle
            {
                get { return mHwnd; }
            }
        }
    }
}
