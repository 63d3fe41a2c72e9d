using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace ZallaFen
{
    /// <summary>
    /// Fügt in einer App-Domain Binding-Redirects hinzu, als würden sie in der app.config / web.config eingefügt werden, die sonst in .NET 4 nicht mehr
    /// unterstützt werden.
    /// </summary>
    public static class BindingRedirectsHelper
    {
        /// <summary>
        /// Auflistung aller von dieser Klasse geladenen Assemblies. Der Wert ist die geladene Assembly, der Key ist ihr Name,
        /// der beim Resolve gesucht wird.
        /// </summary>
        private static readonly IDictionary<string, Assembly> _additional = new Dictionary<string, Assembly>();

        /// <summary>
        /// Lädt die Standard-Assemblies aus dem Programmverzeichnis und stellt sie beim Auflösen bereit.
        /// </summary>
        public static void Initialize()
        {
            // Default set: only Newtonsoft.Json.dll from the entry assembly's folder.
            Initialize(new List<string> { "Newtonsoft.Json.dll" });
        }

        /// <summary>
        /// Loads each named file from the folder of the entry assembly. Any request for a loaded
        /// assembly's simple name is then answered with that assembly, whatever version is asked
        /// for.
        /// </summary>
        public static void Initialize(List<string> assemblyNames)
        {
            var loadedCount = 0;
            var failedCount = 0;

            // the actual folder where your assemblies are (in general the folder of your application)
            var assemblyBasePath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            if (assemblyBasePath != null)
            {
                foreach (var assemblyName in assemblyNames)
                {
                    // The path is lower-cased before loading. That has no effect on Windows'
                    // case-insensitive file system, but it does change the path that is recorded
                    // for the load.
                    string assemblyPath = Path.Combine(assemblyBasePath, assemblyName).ToLower();
                    try
                    {
                        Assembly referencingAssembly = Assembly.LoadFile(assemblyPath);
                        // Dictionary.Add throws on a duplicate name, so calling Initialize twice
                        // with the same file throws ArgumentException.
                        _additional.Add(referencingAssembly.GetName().Name, referencingAssembly);
                        loadedCount += 1;
                    }
                    catch (BadImageFormatException)
                    {
                        failedCount += 1;
                    }
                    catch (FileLoadException) //failure to load path as assembly
                    {
                        failedCount += 1;
                    }
                    catch (FileNotFoundException)
                    {
                        failedCount += 1;
                    }
                }
            }

            // eventhandler, which inject the assembly while resolving
            AppDomain.CurrentDomain.ReflectionOnlyAssemblyResolve += CurrentDomain_ResolveAssembly;
            AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_ResolveAssembly;
        }

        private static Assembly CurrentDomain_ResolveAssembly(object sender, ResolveEventArgs e)
        {
            var commaIndex = e.Name.IndexOf(',');
            var requestesAssembly = commaIndex >= 0 ? e.Name.Substring(0, commaIndex) : e.Name;
            Assembly ass = null;
            // Returning null lets the runtime continue its normal probing.
            _additional.TryGetValue(requestesAssembly, out ass); //when not.. next try .. currentdomain. will work
            return ass;
        }
    }
}
