/*
 * Declares a struct of a pointer-sized value, an int count and a pointer, kept in declared order
 * for native marshalling.
 */
using DevExpress.XtraEditors;
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace ZallaFen
{
  [StructLayout(LayoutKind.Sequential)]
  struct COPYDATASTRUCT
  {
    public IntPtr dwData;
    public int cbData;
    public IntPtr lpData;
  }
}
