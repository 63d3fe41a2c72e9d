/*
 * Loads an optional SDIndiv.dll from the startup folder once per process and hands each opened
 * form to its AfterOpenForm(Control, bool). The fields are static, so the first constructor call
 * does the lookup and later instances reuse its result.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace ZallaFen.SDIndiv
{
    // The hook for a customer's own additions: an SDIndiv.dll beside the program may hold a class
    // SDIndiv with AfterOpenForm(Control, bool); each opened form is handed to it.
    public class SDIndiv
    {
        private static bool mbLoaded;
        private static object mobjIndiv;
        private static MethodInfo mmiAfterOpenForm;

        public SDIndiv()
        {
            if (mbLoaded)
                return;
            // Set before the file check so that a missing DLL is looked for only once.
            mbLoaded = true;
            string sPath = Path.Combine(System.Windows.Forms.Application.StartupPath, "SDIndiv.dll");
            if (!File.Exists(sPath))
                return;
            foreach (Type t in Assembly.LoadFrom(sPath).GetTypes())
            {
                MethodInfo mi = t.Name == "SDIndiv" ? t.GetMethod("AfterOpenForm", new[] { typeof(Control), typeof(bool) }) : null;
                if (mi != null)
                {
                    // A static method is invoked with a null target; otherwise one instance is
                    // created and kept for all calls.
                    mobjIndiv = mi.IsStatic ? null : Activator.CreateInstance(t);
                    mmiAfterOpenForm = mi;
                    break;
                }
            }
        }

        public void AfterOpenForm(Control ctlX, bool bDoEvents)
        {
            if (mmiAfterOpenForm != null)
                mmiAfterOpenForm.Invoke(mobjIndiv, new object[] { ctlX, bDoEvents });
            // DoEvents runs even when no method was found.
            if (bDoEvents)
                System.Windows.Forms.Application.DoEvents();
        }
    }
}
