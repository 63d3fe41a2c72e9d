/*
 * Static helpers for two jobs: simple file checks, and registering or unregistering DLLs. The file
 * methods wrap FileInfo or File.Open and turn every exception into a neutral result (true, false
 * or ""). The regsvr32 and regasm routines start the tool as a hidden child process, block the
 * calling thread until it exits and read its exit code. When throwExeption is set, they turn a
 * non-zero code into an exception with a German message. The ForCOM routines skip external tools
 * and register in-process through RegistrationServices. The short overloads only derive a missing
 * argument, either an empty working directory or a tlb path from the dll path, and forward it; no
 * state is shared between calls.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime;
using System.Runtime.InteropServices;

namespace MiriRix
{
    public class WelroNo
    {

        /// <summary>
        /// FileInfo.Delete does nothing for a path that does not exist, so a missing file also
        /// yields true. False comes only from an exception, such as an invalid path, denied access
        /// or a file in use.
        /// </summary>
        public static bool FileDelete(string path)
        {

            try
            {
                FileInfo InFile = new FileInfo(path);
                InFile.Delete();

                return true;
            }
            catch
            {
                return false;
            }


        }

        /// <summary>
        /// Opens the file with FileMode.Open, which uses read/write access and no sharing, and
        /// closes it at once. Any exception counts as open, so a missing file, a bad path or denied
        /// access also returns true.
        /// </summary>
        public static bool IsFileOpened(string path)
        {
            try
            {
                using (File.Open(path, FileMode.Open))
                {
                }
                return false;
            }
            catch
            {
                return true;
            }
        }

        /// <summary>
        /// Compares the lower-cased result of FileExtension with three entries. For example,
        /// "Run.BAT" gives "bat" and returns true, while "tool.exe.txt" gives "txt" and returns
        /// false.
        /// </summary>
        public static bool IsExecutableFile(string fileName)
        {
            try
            {
                string szExtension = FileExtension(fileName).ToLower();
                string[] s = new string[3] { "exe", "vbs", "bat" };

                for (int i = 0; i < s.Length; i++)
                {
                    if (szExtension == s[i])
                    {
                        return true;
                    }
                }

                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// FileInfo.Extension keeps the leading dot, and this method strips it: "C:\x\lib.DLL"
        /// gives "DLL" with its case kept. A name without an extension gives "", and so does a path
        /// that FileInfo rejects, such as an empty string.
        /// </summary>
        public static string FileExtension(string path)
        {

            try
            {
                FileInfo InFile = new FileInfo(path);

                if (InFile.Extension.StartsWith("."))
                {
                    return InFile.Extension.Substring(1);
                }
                else
                {
                    return InFile.Extension;
                }
            }
            catch
            {
                return "";
            }



        }

        /// <summary>
        /// Returns the directory part through DirectoryName, e.g. "C:\x\lib.dll" gives "C:\x". The
        /// regasm routines use this as their working directory. A path that FileInfo rejects gives
        /// "" instead of an exception.
        /// </summary>
        public static string FilePath(string path)
        {

            try
            {
                FileInfo InFile = new FileInfo(path);
                return InFile.DirectoryName;
            }
            catch
            {
                return "";
            }



        }

        /// <summary>
        /// Without the extension, the text "." plus FileExtension is removed from the file name
        /// wherever it occurs, so "C:\x\lib.dll" gives "lib". A path that FileInfo rejects returns
        /// "".
        /// </summary>
        public static string FileName(string path, bool bIncludExtension)
        {


            try
            {
                FileInfo InFile = new FileInfo(path);
                if (bIncludExtension == true)
                {
                    return InFile.Name;
                }
                else
                {
                    return InFile.Name.Replace("." + FileExtension(path), "");
                }
            }
            catch
            {
                return "";
            }
        }


        /// <summary>
        /// Forwards with an empty working directory.
        /// </summary>
        public static void RegisterDll(string Path, bool throwExeption)
        {
            RegisterDll(Path, "", throwExeption);
        }

        /// <summary>
        /// Runs regsvr32 as a hidden child process and blocks the calling thread until it exits.
        /// iExitCode stays 0 when the process cannot be started and throwExeption is false, so the
        /// method then returns as if registration had worked.
        /// </summary>
        public static void RegisterDll(string Path, string WorkingDir, bool throwExeption)
        {
            
            int iExitCode = 0;
            try
            {
                // /s turns off regsvr32's message boxes. The quotes keep a path with spaces as one
                // argument, e.g. /s "C:\My Libs\a.ocx".
                string sargs = "/s \"" + Path + "\"";
                string sProzess = "REGSVR32.EXE";

                ProcessStartInfo Info = new ProcessStartInfo(sProzess);




                Info.WorkingDirectory = WorkingDir;
                Info.Arguments = sargs;
                Info.UseShellExecute = false;
                Info.CreateNoWindow = true;
                Info.RedirectStandardOutput = true;
                Info.WindowStyle = ProcessWindowStyle.Normal;

                Process P = Process.Start(Info);
                P.WaitForExit();

                // ExitCode has to be read before Close, because Close frees the process handle and
                // ExitCode is no longer available after it.
                iExitCode = P.ExitCode;

                P.Close();
            }
            catch (Exception ex)
            {
                if (throwExeption)
                {
                    throw;
                }
            }
            
            // A non-zero code becomes an exception only when throwExeption is true; otherwise the
            // method returns with no sign of failure. Codes 1 to 5 get their own messages, e.g. 4
            // says DllRegisterServer was not found. Any other code, such as 7, gives the generic
            // message with the number appended.
            if (iExitCode != 0)
            {
                if (throwExeption)
                {
                    
                    switch (iExitCode)
                    {
                        case 1: throw new Exception("Falsche Argumente für regsvr32.exe");
                        case 2: throw new Exception("Ole Initialisierung für " + Path + " fehlgeschlagen");
                        case 3: throw new Exception("Laden der Module für " + Path + " fehlgeschlagen");
                        case 4: throw new Exception("Einstiegspunkt DllRegisterServer konnte in der Datei " + Path + " nicht gefunden werden. Möglicherweise ist es keine dll oder ocx");
                        case 5: throw new Exception("Assembly wurde geladen, aber die Methode DllRegisterServer schlug fehl");

                        default: throw new Exception("Registrierung ist fehlgeschlagen mit Fehlercode: " + iExitCode.ToString());
                    }
                }
            }



        }


        /// <summary>
        /// Registriert eine dll mit einer tlb Datei
        /// </summary>
        /// <param name="PathDll">Pfad zur Dll-Datei</param>
        /// <param name="throwExeption">Fehler durchwerfen</param>
        public static void RegisterDllTlb(string PathDll, bool throwExeption)
        {

            // Derives the tlb path by replacing the last three characters: "C:\x\a.dll" gives
            // "C:\x\a.tlb", and "a.ocx" gives "a.tlb". A path shorter than three characters makes
            // Substring throw.
            string PathTlb = PathDll.Substring(0, PathDll.Length - 3) + "tlb";

            RegisterDllTlb(PathDll, PathTlb, throwExeption);
        }

        /// <summary>
        /// Registriert eine eine Dll mit einer Tlb Datei
        /// </summary>
        /// <param name="PathDll">Pfad zur Dll-Datei</param>
        /// <param name="PathTlb">Pfad zur TLB-Datei</param>
        /// <param name="throwExeption">Fehler durchwerfen</param>
        public static void RegisterDllTlb(string PathDll, string PathTlb, bool throwExeption)
        {

           


            int iExitCode = 0;

            try
            {
                // For PathDll "C:\x\a.dll" this builds /s /codebase "C:\x\a.dll" /tlb
                // "C:\x\a.tlb". /codebase records the dll's file location in the registry, and
                // /tlb exports a type library to that path and registers it. The tool runs hidden
                // in the dll's folder, taken from FilePath.
                string sargs = "/s /codebase \"" + PathDll + "\" /tlb \"" + PathTlb + "\"";
                // The regasm of the runtime this program runs on (its folder and bitness); on a
                // machine without it Process.Start throws and the exception is rethrown.
                string sProzess = Path.Combine(RuntimeEnvironment.GetRuntimeDirectory(), "regasm.exe");

                ProcessStartInfo Info = new ProcessStartInfo(sProzess);
                Info.Arguments = sargs;
                Info.WorkingDirectory = FilePath(PathDll);
                Info.UseShellExecute = false;
                Info.CreateNoWindow = true;
                Info.RedirectStandardOutput = true;
                Info.WindowStyle = ProcessWindowStyle.Normal;


                Process P = Process.Start(Info);
                P.WaitForExit();

                iExitCode = P.ExitCode;

                P.Close();
            }
            catch (Exception ex)
            {
                // Unlike RegisterDll, startup errors are rethrown here even when throwExeption is
                // false; throw ex resets the stack trace.
                throw ex;
            }
            
            // Uses the same code-to-message table as RegisterDll, and only when throwExeption is
            // true.
            if (iExitCode != 0)
            {
                if (throwExeption)
                {

                    switch (iExitCode)
                    {
                        case 1: throw new Exception("Falsche Argumente für regsvr32.exe");
                        case 2: throw new Exception("Ole Initialisierung für " + PathDll + " fehlgeschlagen");
                        case 3: throw new Exception("Laden der Module für " + PathDll + " fehlgeschlagen");
                        case 4: throw new Exception("Einstiegspunkt DllRegisterServer konnte in der Datei " + PathDll + " nicht gefunden werden. Möglicherweise ist es keine dll oder ocx");
                        case 5: throw new Exception("Assembly wurde geladen, aber die Methode DllRegisterServer schlug fehl");

                        default: throw new Exception("Registrierung ist fehlgeschlagen mit Fehlercode: " + iExitCode.ToString());
                    }
                }
            }



        }


        /// <summary>
        /// DeRegistriert eine dll mit einer tlb Datei
        /// </summary>
        /// <param name="PathDll">Pfad zur Dll-Datei</param>
        /// <param name="throwExeption">Fehler durchwerfen</param>
        public static void UnRegisterDllTlb(string PathDll, bool throwExeption)
        {

            // Derives the tlb path the same way as RegisterDllTlb, e.g. "a.dll" becomes "a.tlb".
            string PathTlb = PathDll.Substring(0, PathDll.Length - 3) + "tlb";

            UnRegisterDllTlb(PathDll, PathTlb, throwExeption);
        }

        /// <summary>
        /// DeRegistriert eine eine Dll mit einer Tlb Datei
        /// </summary>
        /// <param name="PathDll">Pfad zur Dll-Datei</param>
        /// <param name="PathTlb">Pfad zur TLB-Datei</param>
        /// <param name="throwExeption">Fehler durchwerfen</param>
        public static void UnRegisterDllTlb(string PathDll, string PathTlb, bool throwExeption)
        {


            int iExitCode = 0;

            try
            {
                // regasm /u removes the registration for the dll. It runs silently in the dll's
                // folder, and as in RegisterDllTlb, start errors are rethrown whatever
                // throwExeption says.
                string sargs = "/s /u \"" + PathDll + "\"";
                string sProzess = Path.Combine(RuntimeEnvironment.GetRuntimeDirectory(), "regasm.exe");

                ProcessStartInfo Info = new ProcessStartInfo(sProzess);

                Info.WorkingDirectory = FilePath(PathDll);
                Info.Arguments = sargs;
                Info.UseShellExecute = false;
                Info.CreateNoWindow = true;
                Info.RedirectStandardOutput = true;
                Info.WindowStyle = ProcessWindowStyle.Normal;


                Process P = Process.Start(Info);
                P.WaitForExit();

                iExitCode = P.ExitCode;

                P.Close();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            
            // Codes 4 and 5 name DllUnRegisterServer, and the default message speaks of
            // deregistration. The mapping applies only when throwExeption is true.
            if (iExitCode != 0)
            {
                if (throwExeption)
                {

                    switch (iExitCode)
                    {
                        case 1: throw new Exception("Falsche Argumente für regsvr32.exe");
                        case 2: throw new Exception("Ole Initialisierung für " + PathDll + " fehlgeschlagen");
                        case 3: throw new Exception("Laden der Module für " + PathDll + " fehlgeschlagen");
                        case 4: throw new Exception("Einstiegspunkt DllUnRegisterServer konnte in der Datei " + PathDll + " nicht gefunden werden. Möglicherweise ist es keine dll oder ocx");
                        case 5: throw new Exception("Assembly wurde geladen, aber die Methode DllUnRegisterServer schlug fehl");

                        default: throw new Exception("Deregistrierung ist fehlgeschlagen mit Fehlercode: " + iExitCode.ToString());
                    }
                }
            }



        }

        /// <summary>
        /// Forwards with an empty working directory.
        /// </summary>
        public static void UnRegisterDll(string Path, bool throwExeption)
        {
            UnRegisterDll(Path, "", throwExeption);
        }

        public static void UnRegisterDll(string Path, string WorkingDir, bool throwExeption)
        {

            // As with registering, a start failure is only rethrown when throwExeption is true.
            int iExitCode = 0;
            try
            {
                // This is the same call as RegisterDll plus /u, which makes regsvr32 call the
                // unregister entry point instead.
                string sargs = "/s /u \"" + Path + "\"";
                string sProzess = "REGSVR32.EXE";

                ProcessStartInfo Info = new ProcessStartInfo(sProzess);

                Info.WorkingDirectory = WorkingDir;
                Info.Arguments = sargs;
                Info.UseShellExecute = false;
                Info.CreateNoWindow = true;
                Info.RedirectStandardOutput = true;
                Info.WindowStyle = ProcessWindowStyle.Normal;


                Process P = Process.Start(Info);
                P.WaitForExit();

                iExitCode = P.ExitCode;

                P.Close();

                
            }
            catch (Exception ex)
            {
                if (throwExeption)
                {
                    throw;
                }
            }

            // Non-zero codes are mapped as in RegisterDll, with unregister wording, and are
            // dropped when throwExeption is false.
            if (iExitCode != 0)
            {
                if (throwExeption)
                {
                    
                    switch (iExitCode)
                    {
                        case 1: throw new Exception("Falsche Argumente für regsvr32.exe");
                        case 2: throw new Exception("Ole Initialisierung für " + Path + " fehlgeschlagen");
                        case 3: throw new Exception("Laden der Module für " + Path + " fehlgeschlagen");
                        case 4: throw new Exception("Einstiegspunkt DllUnRegisterServer konnte in der Datei " + Path + " nicht gefunden werden. Möglicherweise ist es keine dll oder ocx");
                        case 5: throw new Exception("Assembly wurde geladen, aber die Methode DllUnRegisterServer schlug fehl");
                        default: throw new Exception("Deregistrierung ist fehlgeschlagen mit Fehlercode: " + iExitCode.ToString());
                    }
                }
            }



        }


        /// <summary>
        /// Forwards with throwExeption false, so any exception comes back as false.
        /// </summary>
        public static bool RegisterDllForCOM(string Path)
        {
            return RegisterDllForCOM(Path, false);
        }
        
        /// <summary>
        /// Loads the file into the current application domain, where it stays until the process
        /// ends, and registers its COM-visible types. RegisterAssembly returns false when the
        /// assembly has no types eligible for registration. An exception, such as the one raised
        /// for a native dll that is not a managed assembly, gives false unless throwExeption is
        /// true; in that case throw ex rethrows it with a reset stack trace.
        /// </summary>
        public static bool RegisterDllForCOM(string Path, bool throwExeption)
        {
            
            bool ret = false;

            try
            {
                // Laden der Assembly mit der Methode Assembly.LoadFile() die also nicht in 
                // den Bereich Assembly.Load gehört
                Assembly assembly = Assembly.LoadFile(Path);

                // Um die Assembly nun als COM-Assembly zu registrieren
                RegistrationServices regService = new RegistrationServices();

                // SetCodeBase writes the file's location into the registry, so COM clients can
                // find an assembly that is not in the global assembly cache.
                ret = regService.RegisterAssembly(assembly, AssemblyRegistrationFlags.SetCodeBase);

            }
            catch (Exception ex)
            {
                if (throwExeption)
                {
                    throw ex;
                }
            }
            
            return ret;
        }

        /// <summary>
        /// Forwards with throwExeption false, so every failure comes back as false.
        /// </summary>
        public static bool UnRegisterDllForCOM(string Path)
        {
            return UnRegisterDllForCOM(Path, false);
        }

        /// <summary>
        /// Mirrors RegisterDllForCOM: it loads by exact path and returns the result of
        /// UnregisterAssembly. Exceptions give false unless throwExeption is true.
        /// </summary>
        public static bool UnRegisterDllForCOM(string Path, bool throwExeption)
        {


            bool ret = false;

            try
            {
                Assembly assembly = Assembly.LoadFile(Path);
                RegistrationServices regService = new RegistrationServices();
                ret = regService.UnregisterAssembly(assembly);
            }
            catch (Exception ex)
            {
                if (throwExeption)
                {
                    throw ex;
                }
            }

            return ret;
        }

    }
}
