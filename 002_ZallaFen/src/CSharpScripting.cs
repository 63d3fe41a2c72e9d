using System;
using System.Collections;
using System.CodeDom.Compiler;
using Microsoft.CSharp;
using System.Reflection;
using System.IO;

namespace ZallaFen
{
    /// <summary>
    /// Provides methods to compile or invoke C# source code at runtime.
    /// </summary>
    public class CSharpScripting
    {
        private CSharpScripting()
        {

        }

        private static CompilerResults CompileFile(string filename)
        {

            CodeDomProvider c = CodeDomProvider.CreateProvider("CSharp");
            CompilerParameters cp = new CompilerParameters();
            cp.GenerateInMemory = true;
            cp.GenerateExecutable = false;

            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                try
                {
                    if (assembly.Location.Length > 0)
                        cp.ReferencedAssemblies.Add(assembly.Location);
                }
                // Dynamic assemblies throw NotSupportedException on Location; they are skipped, as in CompileSource.
                catch (NotSupportedException)
                {
                }
            }

            return c.CompileAssemblyFromFile(cp, filename);
        }

        private static CompilerResults CompileSource(string source)
        {
            CodeDomProvider c = CodeDomProvider.CreateProvider("CSharp");
            CompilerParameters cp = new CompilerParameters();
            cp.GenerateInMemory = true;
            cp.GenerateExecutable = false;
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                try
                {
                    if (assembly.Location.Length > 0)
                        cp.ReferencedAssemblies.Add(assembly.Location);
                }
                // catches exceptions caused by assemblies that are manifested with CAS as risk to host like glib.dll.
                catch (NotSupportedException)
                {
                }
            }

            // Also references every DLL in the application folder. GetLocalAssemblies loads each
            // one into the domain with LoadFrom, and any that fail are skipped.
            foreach (Assembly file in GetLocalAssemblies())
            {
                try
                {
                    cp.ReferencedAssemblies.Add(file.Location);
                }
                catch (Exception)
                {
                }
            }
            return c.CompileAssemblyFromSource(cp, source);
        }

        private static ArrayList GetLocalAssemblies()
        {
            ArrayList assemblies = new ArrayList();
            DirectoryInfo dir = new DirectoryInfo(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location));
            foreach (FileInfo info in dir.GetFiles("*.dll"))
            {
                try
                {
                    assemblies.Add(Assembly.LoadFrom(info.FullName));
                }
                catch (Exception)
                {
                }
            }
            return assemblies;
        }

        /// <summary>
        /// Compiles source code and returns an <see cref="System.Reflection.Assembly"/>.
        /// </summary>
        /// <param name="source">The source string.</param>
        /// <returns>An <see cref="System.Reflection.Assembly"/> representing the
        /// compiled assembly.</returns>
        public static Assembly GetAssemblyForSource(string source)
        {
            CompilerResults cr = CompileSource(source);

            // CompiledAssembly throws when compilation failed. Use GetErrorsForSource to get the
            // error list.
            return cr.CompiledAssembly;
        }

        /// <summary>
        /// Returns the errors from compiling a source file.
        /// </summary>
        /// <param name="filename">The filename of the source file.</param>
        /// <returns>An <see cref="System.Collections.ICollection"/> of compiler errors.</returns>
        public static ICollection GetErrorsForFilename(string filename)
        {
            CompilerResults cr = CompileFile(filename);

            return cr.Errors;
        }

        /// <summary>
        /// Returns the errors from compiling the source.
        /// </summary>
        /// <param name="source">The source string.</param>
        /// <returns>An <see cref="System.Collections.ICollection"/> of compiler errors.</returns>
        public static ICollection GetErrorsForSource(string source)
        {
            CompilerResults cr = CompileSource(source);

            return cr.Errors;
        }
    }
}
