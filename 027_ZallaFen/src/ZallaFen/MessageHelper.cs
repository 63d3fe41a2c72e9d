/*
 * Sends a string to another process's main window through WM_COPYDATA. The text is copied to
 * unmanaged memory as UTF-16 and wrapped in a marshalled COPYDATASTRUCT, then sent synchronously.
 * Both blocks are freed once SendMessage returns.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace ZallaFen
{
    public static class MessageHelper
    {
        public const int WM_COPYDATA = 0x4A;

        [DllImport("user32", EntryPoint = "SendMessageA")]
        private static extern int SendMessage(IntPtr Hwnd, int wMsg, IntPtr wParam, IntPtr lParam);

        public static void SendDataMessage(Process targetProcess, string msg)
        {
            IntPtr pMsg = Marshal.StringToHGlobalUni(msg);
            COPYDATASTRUCT cpd = new COPYDATASTRUCT();

            cpd.dwData = IntPtr.Zero;
            cpd.lpData = pMsg;
            // Byte count at two bytes per UTF-16 char, so "abc" gives 6 and the trailing null is
            // not counted.
            cpd.cbData = msg.Length * 2;

            IntPtr pCopyData = IntPtrAlloc<COPYDATASTRUCT>(cpd);
            SendMessage(targetProcess.MainWindowHandle, MessageHelper.WM_COPYDATA, IntPtr.Zero, pCopyData);

            Marshal.FreeHGlobal(pCopyData);
            Marshal.FreeHGlobal(pMsg);
        }

        private static IntPtr IntPtrAlloc<T>(T param)
        {
            IntPtr retval = Marshal.AllocHGlobal(Marshal.SizeOf(param));
            Marshal.StructureToPtr(param, retval, false);
            return retval;
        }
    }


}
