/*
 * Registers or unregisters a native COM DLL by calling its DllRegisterServer or
 * DllUnregisterServer export. RegisterDllServer loads the library, checks with GetProcAddress that
 * the export exists, calls it through a P/Invoke method emitted at runtime by
 * DynamicDllFuncInvoke, and then frees its own handle. A library that fails to load, a missing
 * export or a negative HRESULT each become a DLLRegisterException.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection.Emit;
using System.Reflection;
using System.Globalization;


namespace ZallaFen.Reflection
{
    public class DLLHelper
    {
        #region API-Functions
        [DllImport("Kernel32.dll")]
        private static extern int FreeLibrary(IntPtr hModule);

        [DllImport("Kernel32.dll")]
        private static extern IntPtr GetProcAddress(IntPtr handle, string lpprocname);

        [DllImport("Kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr LoadLibrary(string fullpath);

        [DllImport("kernel32.dll")]
        private static extern uint SetErrorMode(uint uMode);

        /// <summary>
        /// Error-mode flags given to SetErrorMode so that load failures come back as error codes
        /// rather than system dialog boxes.
        /// </summary>
        private const uint SEM_FAILCRITICALERRORS = 0x0001;
        private const uint SEM_NOGPFAULTERRORBOX = 0x0002;
        private const uint SEM_NOOPENFILEERRORBOX = 0x8000;
        #endregion API-Functions

        public DLLHelper()
        {
        }

        /// <summary>
        /// dynamically creates a method so we don't have to link with the dll at compile time
        /// </summary>
        /// <param name="dll">the dll that has the entrypoint</param>
        /// <param name="entrypoint">the entrypoint to call</param>
        /// <returns>the return value from the dll function</returns>
        public static object DynamicDllFuncInvoke(string dll, string entrypoint)
        {
            #region Dynamic method creation
            // The emitted method takes no parameters and returns Int32, so only exports of that
            // shape, like the register entry points, can be called this way.
            System.Type returnType = typeof(Int32);
            Type[] paramaterTypes = null;
            object[] paramaterValues = null;

            // prepare an assembly for the dynamic method
            string methodName = entrypoint;

            AssemblyName assemblyName = new AssemblyName();
            assemblyName.Name = "dllRegAssembly";
            // A run-only dynamic assembly holds the emitted method, and every call defines a new
            // one in the current AppDomain.
            AssemblyBuilder newAssembly = AppDomain.CurrentDomain.DefineDynamicAssembly(assemblyName, AssemblyBuilderAccess.Run);

            // make a module in the dynamic assembly
            ModuleBuilder moduleBuilder = newAssembly.DefineDynamicModule("tempModule");

            // create our PInvoke method
            moduleBuilder.DefinePInvokeMethod(methodName, dll,
                MethodAttributes.Static | MethodAttributes.Public | MethodAttributes.PinvokeImpl,
                CallingConventions.Standard, returnType, paramaterTypes, CallingConvention.Winapi,
                CharSet.Ansi);
            // Module-level methods become visible to GetMethod only after CreateGlobalFunctions,
            // so this must come first.
            moduleBuilder.CreateGlobalFunctions();

            // Exceptions from the native call come back wrapped in TargetInvocationException,
            // which RegisterDllServer unwraps into its own exception.
            MethodInfo mi = moduleBuilder.GetMethod(methodName);
            #endregion  Dynamic method creation

            // now invoke our method so our dll gets loaded
            return mi.Invoke(null, paramaterValues);
        }

        /// <summary>
        /// function for dynamically registering dlls that don't have a registration .exe file
        /// for example the de-facto open source picture editor paintdotnet.
        /// </summary>
        /// <param name="path">the filename of the dll</param>
        /// <param name="register">pass true to register, false to unregister</param>
        public static void RegisterDllServer(string path, bool register)
        {
            IntPtr libFile;
            libFile = (IntPtr)0;
            // The previous mode is kept in oldErrorMode so it can be put back after the call.
            uint oldErrorMode = SetErrorMode(SEM_FAILCRITICALERRORS | SEM_NOOPENFILEERRORBOX);

            libFile = LoadLibrary(path);

            int lastError32 = System.Runtime.InteropServices.Marshal.GetLastWin32Error();

            // The load counts as failed only when the handle is null and an error code is also
            // set.
            if (libFile == IntPtr.Zero && (lastError32 != 0))
            {
                //throw exception
                string excTxt = String.Format(CultureInfo.InvariantCulture, "Error loading dll '{0}'.", path);
                throw new DLLRegisterException(excTxt);
            }
            string strDLLServerFunction = "DllRegisterServer";
            string errTxt = "register";
            if (register == false)
            {
                strDLLServerFunction = "DllUnregisterServer";
                errTxt = "unregister";
            }
            // Looking up the export first gives a clear error for DLLs that do not self-register,
            // before any method is emitted.
            IntPtr zProcAddr = GetProcAddress(libFile, strDLLServerFunction);
            lastError32 = System.Runtime.InteropServices.Marshal.GetLastWin32Error();
            if (zProcAddr == IntPtr.Zero)
            {
                string excTxt = String.Format(CultureInfo.InvariantCulture, "Error " + errTxt
                        + "ing dll. '{0}' has no " + strDLLServerFunction + " function.", path);
                // The handle is freed by hand here because this exit comes before the try, so the
                // finally block below does not run for it.
                FreeLibrary(libFile);
                throw new DLLRegisterException(excTxt);
            }

            try
            {
                object result = DynamicDllFuncInvoke(path, strDLLServerFunction);
                // Register entry points return an HRESULT, where negative values mean failure. The
                // value is shown as eight hex digits, so -1 appears as 0xFFFFFFFF. This exception
                // is not a TargetInvocationException, so it passes the catch, but the finally
                // still frees the handle.
                if (result is int && (int)result < 0)
                {
                    string excTxt = String.Format(CultureInfo.InvariantCulture, "Error while " + errTxt + "ing '{0}' (0x{1:X8})", path, (int)result);
                    throw new DLLRegisterException(excTxt);
                }
            }
            catch (System.Reflection.TargetInvocationException tiex)
            {
                string excTxt = String.Format(CultureInfo.InvariantCulture, "Error while " + errTxt + "ing '{0}'", path);
                throw new DLLRegisterException(excTxt, tiex.InnerException);
            }
            finally
            {
                if (libFile != IntPtr.Zero)
                {
                    // The invoked method loads the DLL through its own P/Invoke binding, so this
                    // only drops the reference taken by LoadLibrary above.
                    FreeLibrary(libFile);
                }
            }
            SetErrorMode(oldErrorMode);
        }

    }

    /// <summary>
    /// Raised for every registration failure; the two-argument constructor keeps the native
    /// exception as InnerException.
    /// </summary>
    public class DLLRegisterException : Exception
    {
        public DLLRegisterException() { }
        //thrown by DLLHelper.RegisterDLLServer method
        public DLLRegisterException(string message) : base(message) { }
        public DLLRegisterException(string message, Exception _innerException) : base(message, _innerException) { }
    }

}
