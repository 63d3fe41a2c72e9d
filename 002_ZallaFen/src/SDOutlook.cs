/*
 * Gets a late-bound Outlook application object and uses it to open a stored mail by its entry id.
 * GetApplication prefers an instance that is already running and creates one otherwise.
 * DisplayMessageById walks from namespace to default folder to item through reflection calls, so
 * no Outlook interop types are needed. Both methods pass any exception to
 * ExHandlerFunctions.HandleException with the caller's OnEx mode.
 */
using System;

namespace ZallaFen
{
    public static class SDOutlook
    {
        /// <summary>
        /// The name of the Outlook process.
        /// </summary>
        private const string OUTLOOK_PROCESSNAME = "OUTLOOK";

        /// <summary>
        /// The Outlook application name used when creating the application instance.
        /// </summary>
        private const string OUTLOOK_APPLICATIONNAME = "Outlook.Application";


        /// <summary>
        /// Get currently running instance or create new.
        /// </summary>
        /// <returns>The outlook application instance.</returns>
        public static object GetApplication(ExHandler.enuExHandling OnEx)
        {
            object oApplication = null;
            try
            {
                // GetActiveObject is tried only when a process named OUTLOOK exists. If it throws,
                // the catch runs and no new instance is created, so the method returns null.
                if (System.Diagnostics.Process.GetProcessesByName(OUTLOOK_PROCESSNAME).Length > 0)
                {
                    oApplication = System.Runtime.InteropServices.Marshal.GetActiveObject(OUTLOOK_APPLICATIONNAME);
                }
                if (oApplication == null)
                {
                    // Reached when no instance was running or none was returned; the ProgID
                    // resolves the registered COM class.
                    oApplication = Activator.CreateInstance(Type.GetTypeFromProgID(OUTLOOK_APPLICATIONNAME));
                }
            }
            catch (Exception exX)
            {
                ExHandlerFunctions.HandleException(exX, "SDOutlook", OnEx);
            }
            return oApplication;
        }

        /// <summary>
        /// Im Outlook Client eine E-Mail anhand ihrer EntryId anzeigen
        /// </summary>
        /// <param name="sIdEntry">EntryID aus der Tabelle "EmailArchive"</param>
        /// <param name="oFolder">Outlook Ordner | Inbox = 6</param>
        /// <returns>Erfolg/Misserfolg</returns>
        public static bool DisplayMessageById(string sIdEntry, RedemptionHelper.OlDefaultFolders oFolder, ExHandler.enuExHandling OnEx)
        {
            bool bSuccess = false;
            try
            {
                object oApp = SDOutlook.GetApplication(OnEx);
                // The calls chain GetNamespace with MAPI, then GetDefaultFolder with the folder
                // enum value, then GetItemFromID with the entry id. Each is invoked by name on the
                // object the previous call returned.
                object oNs = oApp.GetType().InvokeMember("GetNamespace", System.Reflection.BindingFlags.InvokeMethod, null, oApp, new object[] { "MAPI" });
                object oFolderX = oNs.GetType().InvokeMember("GetDefaultFolder", System.Reflection.BindingFlags.InvokeMethod, null, oNs, new object[] { oFolder });
                object mailItem = oFolderX.GetType().InvokeMember("GetItemFromID", System.Reflection.BindingFlags.InvokeMethod, null, oFolderX, new object[] { sIdEntry });
                // OptionalParamBinding lets Display be invoked with no arguments even though it
                // has an optional one.
                mailItem.GetType().InvokeMember("Display", System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.OptionalParamBinding, null, mailItem, null);

                // COM references are released from the innermost object outward; Quit is invoked
                // on the application before it is released too.
                System.Runtime.InteropServices.Marshal.ReleaseComObject(mailItem);
                System.Runtime.InteropServices.Marshal.ReleaseComObject(oFolderX);
                System.Runtime.InteropServices.Marshal.ReleaseComObject(oNs);

                oApp.GetType().InvokeMember("Quit", System.Reflection.BindingFlags.InvokeMethod, null, oApp, null);
                System.Runtime.InteropServices.Marshal.ReleaseComObject(oApp);
                // Set only when every step above completed; any failure leaves false.
                bSuccess = true;
            }
            catch (Exception exX)
            {
                ExHandlerFunctions.HandleException(exX, "SDOutlook", OnEx);
            }
            return bSuccess;
        }
    }
}
