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
            ExecProgram(path, "", false);
        }

        public static void ExecProgram(string path, string args, bool wait)
        {
            ProcessStartInfo psi = new ProcessStartInfo(path, args ?? "") { UseShellExecute = true };
            using (Process p = Process.Start(psi))
            {
                if (wait && p != null)
                {
                    p.WaitForExit();
                }
            }
        }

        public static string PrepareStartArgs(IEnumerable<string> args)
        {
            return string.Join(" ", args.Select(a => a.Contains(" ") && !a.StartsWith("\"") ? "\"" + a + "\"" : a));
        }

        public static bool ProcessExist(string exeName)
        {
            return Process.GetProcessesByName(System.IO.Path.GetFileNameWithoutExtension(exeName)).Length > 0;
        }

        public static void CloseProcess(string exeName, bool kill, int timeout)
        {
            foreach (Process p in Process.GetProcessesByName(System.IO.Path.GetFileNameWithoutExtension(exeName)))
            {
                if (kill || !p.CloseMainWindow() || !p.WaitForExit(timeout))
                {
                    try { p.Kill(); } catch { }
                }
            }
        }

        public static void PrepareWebClientForSSL()
        {
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12 | SecurityProtocolType.Tls11;
        }

        [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
        private static extern int WNetGetConnection(string localName, System.Text.StringBuilder remoteName, ref int length);

        // A path on a mapped drive letter is given as its UNC path; any other path stays as it is.
        public static string GetUNCPath(string path)
        {
            if (string.IsNullOrEmpty(path) || path.Length < 2 || path[1] != ':')
            {
                return path;
            }
            try
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder(512);
                int len = sb.Capacity;
                if (WNetGetConnection(path.Substring(0, 2), sb, ref len) == 0)
                {
                    return sb.ToString().TrimEnd('\\') + path.Substring(2);
                }
            }
            catch
            {
            }
            return path;
        }

        public static class Registry
        {
            // Values under Software\<appKey>, the user's first, else the machine's.
            public static string GetValueFromRegistry(string appKey, string name)
            {
                string v = GetValueFromRegistry(Microsoft.Win32.Registry.CurrentUser, "Software\\" + appKey, name);
                return v != "" ? v : GetValueFromRegistry(Microsoft.Win32.Registry.LocalMachine, "Software\\" + appKey, name);
            }

            public static string GetValueFromRegistry(Microsoft.Win32.RegistryKey root, string key, string name)
            {
                try
                {
                    using (Microsoft.Win32.RegistryKey k = root.OpenSubKey(key))
                    {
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
                get { return Environment.Is64BitOperatingSystem ? 64 : 32; }
            }

            public static bool Is32BitProcessOn64BitProcessor()
            {
                return Environment.Is64BitOperatingSystem && !Environment.Is64BitProcess;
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

            private readonly IntPtr mHandle;

            public Window(IntPtr handle)
            {
                mHandle = handle;
            }

            [DllImport("user32.dll")]
            private static extern int GetWindowLong(IntPtr hWnd, int index);

            public bool IsTopMostWindow
            {
                get { try { return (GetWindowLong(mHandle, -20) & 0x8) != 0; } catch { return false; } }
            }

            public bool Activate()
            {
                try { return SetForegroundWindow(mHandle); } catch { return false; }
            }

            public static bool IsForegroundWindow(IntPtr handle)
            {
                try { return GetForegroundWindow() == handle; } catch { return Form.ActiveForm != null && Form.ActiveForm.Handle == handle; }
            }

            // An Alt key press lets SetForegroundWindow take effect from a background process.
            public static void SimulateAltKeyPress()
            {
                try
                {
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

            public IntPtr Handle
            {
                get { return mHwnd; }
            }
        }
    }
}
