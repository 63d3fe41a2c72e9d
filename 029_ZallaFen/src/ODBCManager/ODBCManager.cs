/*
 * Lists the ODBC drivers registered on the machine: each value name under the ODBC Drivers key of
 * HKEY_LOCAL_MACHINE becomes one ODBCDriver holding that name.
 */
using System.Collections.Generic;
using Microsoft.Win32;

namespace ZallaFen.ODBCManager
{
    // One installed ODBC driver.
    public class ODBCDriver
    {
        private readonly string msName;

        public ODBCDriver(string name)
        {
            msName = name;
        }

        public string GetODBCDriverName()
        {
            return msName;
        }
    }

    public static class ODBCManager
    {
        // The drivers registered under ODBCINST.INI; none when the registry has no such key.
        public static ODBCDriver[] GetODBCDrivers()
        {
            List<ODBCDriver> drivers = new List<ODBCDriver>();
            try
            {
                // A 32-bit process sees the 32-bit registry view here, so it lists the drivers
                // registered for that view.
                using (RegistryKey k = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\ODBC\ODBCINST.INI\ODBC Drivers"))
                {
                    if (k != null)
                    {
                        foreach (string name in k.GetValueNames())
                        {
                            drivers.Add(new ODBCDriver(name));
                        }
                    }
                }
            }
            catch
            {
            }
            // Any registry error, such as denied access, also gives an empty array; the result is
            // never null.
            return drivers.ToArray();
        }
    }
}
