/*
 * Looks up live COM objects through the running object table (ROT). Each lookup opens the table,
 * walks its monikers one at a time, and makes a short-lived bind context for each entry so it can
 * read a display name or fetch the object. The table and its enumerator are released in finally
 * blocks, while bind contexts and non-matching objects are released inside the loop. Matching is
 * either a substring test on moniker display names or an exact test on the class and component
 * names that TypeDescriptor reports. GetTypeName stands apart and reads a COM object's type name
 * from its type information.
 */
namespace ZallaFen.ComObjects
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>
    /// All members are static and the class holds no state, so each call opens and releases its own
    /// view of the table.
    /// </summary>
    public class RunningObjects
    {

        #region Private

        // Win32 API methods
        [DllImport("ole32.dll")]
        private static extern int GetRunningObjectTable(uint reserved, out IRunningObjectTable pprot);

        /// <summary>
        /// PreserveSig = false makes the runtime turn a failing HRESULT into an exception and hand
        /// back the out string as the method's return value.
        /// </summary>
        [DllImport("ole32.dll", CharSet = CharSet.Unicode, PreserveSig = false)]
        private static extern string ProgIDFromCLSID([In] ref Guid clsid);

        [DllImport("ole32.dll")]
        private static extern int CreateBindCtx(uint reserved, out IBindCtx pctx);

        #endregion

        /// <summary>
        /// Gets a running COM obje by display name
        /// </summary>
        /// <param name="objectDisplayName">
        /// This is supposed to be the moniker string in format
        /// "!{3050F4D8-98B5-11CF-BB82-00AA00BDCE0B}"
        /// </param>
        /// <returns></returns>
        public static object GetRunningCOMObjectByName(string objectDisplayName)
        {
            // Both are declared outside the try so the finally block can release whichever one was
            // obtained, even when a later step throws.
            IRunningObjectTable lrotpTable = null;
            IEnumMoniker lEnumMoniker = null;

            try
            {
                // Open the running object table
                if (GetRunningObjectTable(0, out lrotpTable) != 0 || lrotpTable == null)
                    return null;

                // Get an enumerator for the monikers
                lrotpTable.EnumRunning(out lEnumMoniker);
                // Reset puts the enumerator at the first entry, so the walk covers the whole
                // table.
                lEnumMoniker.Reset();

                // Next fills a one-element array, so each pass handles exactly one moniker.
                // Because IntPtr.Zero is passed for the fetched count, the loop relies only on the
                // return value: 0 (S_OK) while an entry was delivered, nonzero once the table is
                // exhausted.
                IMoniker[] lMonikers = new IMoniker[1];
                IntPtr lNumFetched = IntPtr.Zero;

                while (lEnumMoniker.Next(1, lMonikers, lNumFetched) == 0)
                {
                    // Create a bind context
                    IBindCtx lbindCtx;
                    // GetDisplayName needs a bind context, so a fresh one is made for each moniker
                    // and released right after the name is read.
                    CreateBindCtx(0, out lbindCtx);

                    // Get the moniker's display name (uniqueue handle vs. instance)
                    string curDisplayName;
                    lMonikers[0].GetDisplayName(lbindCtx, null, out curDisplayName);
                    Marshal.ReleaseComObject(lbindCtx);

                    // This is a substring test, not equality, so any display name that contains
                    // the requested text matches, and the first such entry in enumeration order
                    // wins.
                    if (curDisplayName.IndexOf(objectDisplayName) != -1)
                    {
                        // we got a match - retrieve the object
                        object lMoniker;
                        // The bound object goes to the caller without being released here, so the
                        // caller owns that reference.
                        lrotpTable.GetObject(lMonikers[0], out lMoniker);
                        return lMoniker;
                    }
                }
            }
            catch
            {
                // Any interop failure during the walk collapses to null, including a null name
                // that makes IndexOf throw. This is the same result as finding no match.
                return null;
            }
            finally
            {
                if (lrotpTable != null)         // Free the ROT
                    Marshal.ReleaseComObject(lrotpTable);

                if (lEnumMoniker != null)
                    Marshal.ReleaseComObject(lEnumMoniker);
            }

            // Reached when the enumerator runs out without a match.
            return null;
        }

        /// <summary>
        /// Finds an entry whose TypeDescriptor class name is exactly "Application" and whose
        /// component name equals ApplicationName. For example, "X" finds an object that reports
        /// component name "X" and class name "Application".
        /// </summary>
        public static object GetRunningInstanceFromROT(string ApplicationName)
        {
            return GetApplicationInstanceFromROT(ApplicationName, "Application");
        }


        /// <summary>
        /// Unlike the display-name search, this binds every entry with GetObject and compares names
        /// from TypeDescriptor, so each entry's server is queried. Both comparisons are ordinal and
        /// case-sensitive.
        /// </summary>
        private static object GetApplicationInstanceFromROT(string componentName, string className)
        {
            IEnumMoniker enumMoniker = null;
            IRunningObjectTable rot = null;

            // There is no catch at this level, so failures opening or enumerating the table reach
            // the caller. The other two lookups return null instead.
            try
            {
                // Open the running object table
                if (GetRunningObjectTable(0, out rot) != 0 || rot == null)
                    return null;

                // Get an enumerator for the monikers
                rot.EnumRunning(out enumMoniker);
                enumMoniker.Reset();

                IMoniker[] curMoniker = new IMoniker[1];
                IntPtr lNumFetched = IntPtr.Zero;

                while (enumMoniker.Next(1, curMoniker, lNumFetched) == 0)
                {
                    // Create a bind context
                    IBindCtx bindCtx;
                    CreateBindCtx(0, out bindCtx);

                    // Pull an object out of the ROT
                    object curObject = null;
                    string objClassName;
                    string objComponentName;
                    // Both names are read inside the try, so a failure on one entry only drops
                    // that entry. The out strings are definitely assigned only when this block
                    // completes, which is why the catch must end in continue.
                    try
                    {
                        rot.GetObject(curMoniker[0], out curObject);

                        objClassName = System.ComponentModel.TypeDescriptor.GetClassName(curObject);
                        objComponentName = System.ComponentModel.TypeDescriptor.GetComponentName(curObject, false);
                    }
                    catch (Exception)
                    {
                        // Skip entries whose server cannot be reached or queried
                        if (curObject != null && Marshal.IsComObject(curObject))
                            Marshal.ReleaseComObject(curObject);
                        Marshal.ReleaseComObject(bindCtx);
                        continue;
                    }


                    // On a match only the bind context is released, because the object reference
                    // goes to the caller, who must release it.
                    if (objComponentName == componentName && objClassName == className)
                    {
                        Marshal.ReleaseComObject(bindCtx);
                        return curObject;
                    }

                    // Non-matching objects are released at once, so the loop never holds
                    // references to every server in the table.
                    Marshal.ReleaseComObject(curObject);
                    Marshal.ReleaseComObject(bindCtx);
                }

                return null;
            }
            finally
            {
                if (rot != null)
                    Marshal.ReleaseComObject(rot);

                if (enumMoniker != null)
                    Marshal.ReleaseComObject(enumMoniker);
            }
        }

        /// <summary>
        /// Retrieves the names of all running COM instances
        /// </summary>
        /// <returns></returns>
        public static IList<string> GetRunningCOMObjectNames()
        {
            // Collects every display name in enumeration order, duplicates included. An empty
            // table gives an empty list, while any failure gives null, so the two outcomes are
            // distinguishable.
            IList<string> Result = new List<string>();

            IRunningObjectTable rotpTable = null;
            IEnumMoniker enumMoniker = null;
            try
            {
                // Open the running object table
                if (GetRunningObjectTable(0, out rotpTable) != 0 || rotpTable == null)
                    return null;

                // Get an enumerator for the monikers
                rotpTable.EnumRunning(out enumMoniker);
                enumMoniker.Reset();

                IMoniker[] curMoniker = new IMoniker[1];
                IntPtr lNumFetched = IntPtr.Zero;

                while (enumMoniker.Next(1, curMoniker, lNumFetched) == 0)
                {
                    // Create a bind context
                    IBindCtx lbindCtx;
                    CreateBindCtx(0, out lbindCtx);

                    // Get the moniker's display name (unique handle vs instance)
                    string curDisplayName;
                    curMoniker[0].GetDisplayName(lbindCtx, null, out curDisplayName);
                    // The bind context is released before Add, so one context never outlives its
                    // pass of the loop.
                    Marshal.ReleaseComObject(lbindCtx);

                    Result.Add(curDisplayName);
                }

                return Result;
            }
            catch
            {
                return null;
            }
            finally
            {
                if (rotpTable != null)         // Free the ROT
                    Marshal.ReleaseComObject(rotpTable);

                if (enumMoniker != null)
                    Marshal.ReleaseComObject(enumMoniker);
            }
        }

        /// <summary>
        /// Prefers class information from IProvideClassInfo and falls back to the first type info
        /// of IDispatch. Returns null when neither yields type information, and throws for null or
        /// non-COM arguments.
        /// </summary>
        public static string GetTypeName(object comObject)
        {
            // IsCOMObject is true for runtime-callable wrappers, so managed objects are rejected
            // before any interface cast is tried.
            if (comObject == null || !comObject.GetType().IsCOMObject)
                throw new ArgumentException("Not a COM object.", "comObject");

            ITypeInfo typeInfo = null;
            IProvideClassInfo provclassinfo = comObject as IProvideClassInfo;
            if (provclassinfo != null)
                typeInfo = provclassinfo.GetClassInfo();
            else
            {
                IDispatch disp = comObject as IDispatch;
                // GetTypeInfoCount is checked first because an IDispatch may report no type
                // information, in which case index 0 has nothing to return.
                if (disp != null && disp.GetTypeInfoCount() > 0)
                    typeInfo = disp.GetTypeInfo(0, 0x409);  // LANG_US
            }

            if (typeInfo != null)
                return Marshal.GetTypeInfoName(typeInfo);

            return null;
        }

    }

}
