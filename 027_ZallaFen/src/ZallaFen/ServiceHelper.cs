/*
 * Wraps ServiceController and WMI to start, stop and restart Windows services with a timeout, to
 * look services up by name or name prefix, and to read or change their start mode. Each start,
 * stop and restart call creates its own ServiceController for the given name and uses
 * WaitForStatus to block until the target status is reached or the timeout ends. Start mode is
 * read and set through the service's WMI Win32_Service object.
 */
namespace ZallaFen
{
    using System;
    using System.Management;
    using System.ServiceProcess;
    using System.ComponentModel;
    using ZallaFen;

    public class ServiceHelper
    {

        /// <summary>
        /// Starts the service and blocks until it reports Running; a timeout or any other failure
        /// is rethrown as a plain Exception carrying the original message and the original's own
        /// inner exception, not the original itself.
        /// </summary>
        public static void StartService(string serviceName, int timeoutMilliseconds)
        {
            ServiceController service = new ServiceController(serviceName);
            try
            {
                TimeSpan timeout = TimeSpan.FromMilliseconds(timeoutMilliseconds);

                service.Start();
                service.WaitForStatus(ServiceControllerStatus.Running, timeout);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message,ex.InnerException);
            }
        }
        /// <summary>
        /// Same as the overload above, with startArgs passed to the service when it is started.
        /// </summary>
        public static void StartService(string serviceName,string[] startArgs, int timeoutMilliseconds)
        {
            ServiceController service = new ServiceController(serviceName);
            try
            {
                TimeSpan timeout = TimeSpan.FromMilliseconds(timeoutMilliseconds);

                service.Start(startArgs);
                service.WaitForStatus(ServiceControllerStatus.Running, timeout);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message,ex.InnerException);
            }
        }

        /// <summary>
        /// A service that is already Stopped is left alone and the call returns at once; otherwise
        /// the service is stopped and the call waits up to the timeout for Stopped.
        /// </summary>
        public static void StopService(string serviceName, int timeoutMilliseconds)
        {
            ServiceController service = new ServiceController(serviceName);
            try
            {
                TimeSpan timeout = TimeSpan.FromMilliseconds(timeoutMilliseconds);

                if (service.Status != ServiceControllerStatus.Stopped)
                {
                    service.Stop();
                    service.WaitForStatus(ServiceControllerStatus.Stopped, timeout);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        public static void RestartService(string serviceName, int timeoutMilliseconds)
        {
            ServiceController service = new ServiceController(serviceName);
            try
            {
                int millisec1 = Environment.TickCount;
                TimeSpan timeout = TimeSpan.FromMilliseconds(timeoutMilliseconds);

                if (service.Status != ServiceControllerStatus.Stopped)
                {
                    service.Stop();
                    service.WaitForStatus(ServiceControllerStatus.Stopped, timeout);
                }

                // count the rest of the timeout
                int millisec2 = Environment.TickCount;
                // The start wait gets only what is left of the overall budget: with 30000 ms and a
                // stop that took 12000 ms, the start waits at most 18000 ms.
                timeout = TimeSpan.FromMilliseconds(timeoutMilliseconds - (millisec2 - millisec1));

                service.Start();
                service.WaitForStatus(ServiceControllerStatus.Running, timeout);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex.InnerException);
            }
        }

        public static ServiceController[] GetServices()
        {
            return ServiceController.GetServices();
        }

        /// <summary>
        /// Returns the first installed service whose service name or display name starts with the
        /// given text, using case-sensitive StartsWith, or null when none does.
        /// </summary>
        public static ServiceController SearchService(string sServiceStartsWith)
        {
            foreach (ServiceController service in ServiceController.GetServices())
            {
                if (service.ServiceName.StartsWith(sServiceStartsWith) || service.DisplayName.StartsWith(sServiceStartsWith)) return service;
            }
            return null;
        }

        public static bool IsServiceInstalled(string serviceName)
        {
            // get list of Windows services
            var services = ServiceController.GetServices();

            // try to find service name
            foreach (ServiceController service in services)
            {
                // Exact, case-sensitive match on the service name; the display name is not
                // checked.
                if (service.ServiceName == serviceName)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Reads StartMode from the service's WMI Win32_Service object; "Auto" maps to Automatic,
        /// "Manual" to Manual, and every other value, including boot and system modes, to Disabled.
        /// </summary>
        public static System.ServiceProcess.ServiceStartMode GetStartMode(ServiceController service)
        {
            ManagementObject wmiService;
            wmiService = new ManagementObject(new ManagementPath("Win32_Service.Name='" + service.ServiceName + "'"));
            switch (wmiService["StartMode"].ToString())
            {
                case "Auto":
                    return System.ServiceProcess.ServiceStartMode.Automatic;
                case "Manual":
                    return System.ServiceProcess.ServiceStartMode.Manual;
                default:
                    return System.ServiceProcess.ServiceStartMode.Disabled;
            }
        }
        public static void SetStartMode(ServiceController service, System.ServiceProcess.ServiceStartMode mode)
        {
            ManagementObject wmiService;
            wmiService = new ManagementObject(new ManagementPath("Win32_Service.Name='" + service.ServiceName + "'"));
            object[] args = new object[1];
            string wmiMode="";
            // Modes other than Manual, Automatic and Disabled leave wmiMode empty, and the empty
            // value is still passed to ChangeStartMode.
            switch (mode)
            {
                case System.ServiceProcess.ServiceStartMode.Manual:
                    wmiMode = "Manual";
                    break;
                case System.ServiceProcess.ServiceStartMode.Automatic:
                    wmiMode = "Automatic";
                    break;
                case System.ServiceProcess.ServiceStartMode.Disabled:
                    wmiMode = "Disabled";
                    break;
            }
            args[0] = wmiMode;
            object result = wmiService.InvokeMethod("ChangeStartMode", args);
            // ChangeStartMode reports success as 0; any other return code is raised as an
            // exception that includes the code.
            if (Convert.ToUInt32(result) != 0)
                throw new Exception("ChangeStartMode returned " + result);
        }

    }


}
