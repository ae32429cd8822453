// Stand-in for System.ServiceProcess.ServiceController, which Mono does not implement: only the members
// the product calls. This machine has no Windows services: GetServices is empty and a named service
// does not exist, so its Status (and Start, Stop) throw InvalidOperationException as Windows does
// for a missing service, with the Win32 error 1060 (ERROR_SERVICE_DOES_NOT_EXIST) inside.
using System;
using System.ComponentModel;

namespace System.ServiceProcess
{
    public enum ServiceControllerStatus
    {
        Stopped = 1,
        Running = 4
    }

    public class ServiceController : IDisposable
    {
        private readonly string _machineName;

        public ServiceController(string name, string machineName)
        {
            ServiceName = name;
            _machineName = machineName;
        }

        public string ServiceName { get; }

        public static ServiceController[] GetServices()
        {
            return new ServiceController[0];
        }

        public ServiceControllerStatus Status
        {
            get { throw NotFound(); }
        }

        public void Start()
        {
            throw NotFound();
        }

        public void Stop()
        {
            throw NotFound();
        }

        public void WaitForStatus(ServiceControllerStatus desiredStatus, TimeSpan timeout)
        {
            throw NotFound();
        }

        public void Dispose() { }

        private InvalidOperationException NotFound()
        {
            return new InvalidOperationException(string.Format("Der Dienst {0} wurde auf dem Computer {1} nicht gefunden.", ServiceName, _machineName), new Win32Exception(1060));
        }
    }
}
