/*
 * Wraps one assembly file. The constructor tries to load it from the given path and keeps both the
 * path and the loaded Assembly. The instance members then query that Assembly for its types,
 * modules, PE kind and processor architecture. Linker timestamp and machine type are read straight
 * from the file's PE header bytes by static helpers, so they use only the stored path and not the
 * loaded Assembly. The static helpers also take any path and need no instance.
 */
using System;
using System.IO;
using System.Reflection;

namespace ZallaFen
{
    public partial class AssemblyHelper
    {
        public AssemblyHelper(string pathForDll)
        {
            // The path is kept even when loading fails, so the header-reading properties can still
            // read the file.
            _mPath = pathForDll;
            #region illegal path check

            try
            {
                // A missing file throws nothing and leaves _mAssembly null. A file that cannot be
                // loaded as an assembly is caught below and gives the same result, so check
                // IsAssemblyLoaded before using the Assembly-based members.
                if (File.Exists(_mPath))
                    _mAssembly = Assembly.LoadFile(_mPath);
            }
            catch
            {
                _mAssembly = null;
            }

            #endregion
        }

        #region Properties

        public Boolean IsAssemblyLoaded
        {
            get
            {
                if (_mAssembly == null)
                    return false;
                else
                    return true;
            }
        }

        /// <summary>
        /// Like the other Assembly-based members, this needs a loaded assembly; with _mAssembly
        /// null the call throws.
        /// </summary>
        public Type[] AssemblyTypes
        {
            get
            {
                return _mAssembly.GetTypes();
            }
        }

        public Module[] AssemblyMethods
        {
            get
            {
                // Passing true includes resource modules in the returned array.
                return _mAssembly.GetModules(true);
            }
        }

        public DateTime LinkerTimetamp
        {
            get
            {
                return GetLinkerTimestamp(_mPath);
            }
        }

        public MachineType MType
        {
            get
            {
                return GetMachineType(_mPath);
            }
        }

        public PortableExecutableKinds PEKind
        {
            get
            {
                PortableExecutableKinds peKind;
                ImageFileMachine machine;
                _mAssembly.ManifestModule.GetPEKind(out peKind, out machine);
                return peKind;
            }
        }

        public ProcessorArchitecture PArchitecture
        {
            get
            {
                return _mAssembly.GetName().ProcessorArchitecture;
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// throwOnError is false, so an unknown type name yields null instead of an exception.
        /// </summary>
        public Type GetType(string typeName)
        {
            return _mAssembly.GetType(typeName, false);
        }

        public Module GetModule(string moduleName)
        {
            return _mAssembly.GetModule(moduleName);
        }

        /// <summary>
        /// Returns null when the type is not found; otherwise Activator needs a public
        /// parameterless constructor on that type.
        /// </summary>
        public object CreateInstance(string typeName)
        {
            Type t = GetType(typeName);
            if (t != null)
                return Activator.CreateInstance(t);
            return null;
        }

        #endregion

        #region Static helper methods

        public static DateTime GetLinkerTimestamp(string filePath)
        {
            byte[] b = new byte[2048];
            Stream s = null;
            try
            {
                s = new FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                s.Read(b, 0, 2048);
            }
            finally
            {
                if (s != null)
                    s.Close();
            }


            // Offset 60 of the DOS header holds the file offset of the PE signature. The COFF
            // TimeDateStamp sits 8 bytes past it: 4-byte signature, 2-byte machine, 2-byte section
            // count. That offset must fall inside the 2048 bytes read.
            int i = BitConverter.ToInt32(b, 60);
            int secondsSince1970 = BitConverter.ToInt32(b, i + 8);
            DateTime dt = new System.DateTime(1970, 1, 1, 0, 0, 0);
            dt = dt.AddSeconds(secondsSince1970);
            // The stamp counts seconds since 1970 in UTC; adding the local UTC offset turns it
            // into local time. E.g. with an offset of +1 hour, a stamp of 3600 yields 02:00
            // instead of 01:00.
            dt = dt.AddHours(System.TimeZone.CurrentTimeZone.GetUtcOffset(dt).TotalHours);
            return dt;
        }

        public static bool IsSameArchitectureType(ProcessorArchitecture arch1, ProcessorArchitecture arch2)
        {
            var retVal = false;
            // Amd64 and IA64 form one group and X86 and MSIL another; any other arch1, such as
            // None or Arm, returns false. E.g. (MSIL, X86) gives true, (X86, Amd64) gives false.
            switch (arch1)
            {
                case ProcessorArchitecture.Amd64:
                case ProcessorArchitecture.IA64:
                    if (arch2 == ProcessorArchitecture.Amd64 || arch2 == ProcessorArchitecture.IA64)
                        retVal = true;
                    break;
                case ProcessorArchitecture.MSIL:
                    if (arch2 == ProcessorArchitecture.X86 || arch2 == ProcessorArchitecture.MSIL)
                        retVal = true;
                    break;
                case ProcessorArchitecture.X86:
                    if (arch2 == ProcessorArchitecture.X86 || arch2 == ProcessorArchitecture.MSIL)
                        retVal = true;
                    break;
            }

            return retVal;
        }

        public static MachineType GetMachineType(string filePath)
        {
            byte[] b = new byte[4096];
            Stream s = null;
            try
            {
                s = new FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                s.Read(b, 0, 4096);
            }
            finally
            {
                if (s != null)
                    s.Close();
            }


            int i = BitConverter.ToInt32(b, 60);
            // The machine field directly follows the 4-byte PE signature. Values other than the
            // four named ones come back as unnamed MachineType values.
            return (MachineType)BitConverter.ToUInt16(b, i + 4);
        }

        public static PortableExecutableKinds GetPEKind(string filePath)
        {
            try
            {
                PortableExecutableKinds peKind;
                ImageFileMachine machine;
                // Any failure, such as a native file that is not an assembly, maps to
                // NotAPortableExecutableImage.
                var assembly = Assembly.LoadFile(filePath);
                assembly.ManifestModule.GetPEKind(out peKind, out machine);
                return peKind;
            }
            catch (Exception)
            {
                return PortableExecutableKinds.NotAPortableExecutableImage;
            }
        }

        public static ProcessorArchitecture GetProcessorArchitecture(string filePath)
        {
            try
            {
                // Reads the assembly name from the file; any failure maps to
                // ProcessorArchitecture.None.
                var assemblyName = AssemblyName.GetAssemblyName(filePath);
                return assemblyName.ProcessorArchitecture;
            }
            catch (Exception)
            {
                return ProcessorArchitecture.None;
            }
        }

        #endregion

        private string _mPath;
        private Assembly _mAssembly;

        #region enumeration

        /// <summary>
        /// These are PE header machine codes, matched against the field that GetMachineType reads.
        /// </summary>
        public enum MachineType
        {
            Native = 0,
            I386 = 0x014c,
            Itanium = 0x0200,
            x64 = 0x8664
        }

        #endregion
    }
}
