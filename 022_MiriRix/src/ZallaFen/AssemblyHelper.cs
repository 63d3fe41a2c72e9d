using System;
using System.Reflection;

namespace ZallaFen
{
    /// <summary>
    /// Wraps one assembly loaded from a file path; Assembly stays null when the file is missing or
    /// fails to load.
    /// </summary>
    public class AssemblyHelper : IDisposable
    {
        private string _mPath;
        private Assembly _mAssembly;

        public AssemblyHelper(string pathForDll)
        {
            this._mPath = pathForDll;

            try
            {
                if (System.IO.File.Exists(_mPath))
                {
                    // Assembly.LoadFile loads into the current AppDomain, so the file cannot be
                    // unloaded while the process runs.
                    this._mAssembly = Assembly.LoadFile(_mPath);
                }
            }
            catch
            {
                _mAssembly = null;
            }
            
        }

        /// <summary>
        /// Callers must check IsAssemblyLoaded first; the members below dereference the assembly
        /// without a null check.
        /// </summary>
        public Assembly Assembly { get { return this._mAssembly; } }
        public bool IsAssemblyLoaded { get { if (this._mAssembly == null) return false; else return true; } }

        public Type[] AssemblyTypes
        {
            // GetTypes throws ReflectionTypeLoadException if any type in the assembly cannot be
            // loaded.
            get { return this._mAssembly.GetTypes(); }
        }

        public Module[] AssemblyMethods
        {
            get { return this._mAssembly.GetModules(true); }
        }
        /// <summary>
        /// Retrieves a Type object that represents the specified type, if defined in this assembly.
        /// </summary>
        /// <param name="typeName">Type name of the type declared in the .dll file to retrieve.</param>
        /// <returns>An object that represents the specified type in the current assembly.</returns>
        public Type GetType(string typeName)
        {
            // Passing false makes an unknown name return null instead of throwing.
            return this._mAssembly.GetType(typeName, false);
        }

        /// <summary>
        /// Retrieves an Module object that represents the dynamic module with the specified name.
        /// </summary>
        /// <param name="moduleName">Module name of the type declared in the .dll file to retrieve.</param>
        /// <returns></returns>
        public Module GetModule(string moduleName)
        {
            return this._mAssembly.GetModule(moduleName);
        }

        public object CreateInstance(string typeName)
        {
            Type t = this.GetType(typeName);
            if (t != null)
            {
                // Needs a public parameterless constructor; otherwise Activator throws.
                return Activator.CreateInstance(t);
            }
            else
            {
                return null;
            }
        }

        #region IDisposable Members

        public void Dispose()
        {
        }

        #endregion
    }
}
