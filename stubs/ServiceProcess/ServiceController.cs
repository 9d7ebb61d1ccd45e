// Stand-in for the Windows service manager (System.ServiceProcess), with only the members the
// wizard calls. Installed services are the files of the folder named by MELLABEX_SERVICES (the
// sensor-pack stand-in's -install creates one); each file holds the service's status.
using System.IO;
using System.Linq;
using System.Threading;

namespace System.ServiceProcess
{
    public enum ServiceControllerStatus
    {
        Stopped = 1,
        StartPending = 2,
        StopPending = 3,
        Running = 4,
        ContinuePending = 5,
        PausePending = 6,
        Paused = 7
    }

    public class ServiceController : IDisposable
    {
        private static string Folder => Environment.GetEnvironmentVariable("MELLABEX_SERVICES") ?? Path.Combine(Path.GetTempPath(), "mellabex-services");

        public ServiceController(string name)
        {
            ServiceName = name;
        }

        public string ServiceName { get; }

        private string StateFile => Path.Combine(Folder, ServiceName);

        public ServiceControllerStatus Status
        {
            get
            {
                if (!File.Exists(StateFile)) throw new InvalidOperationException($"Service {ServiceName} was not found on computer '.'.");
                return (ServiceControllerStatus)Enum.Parse(typeof(ServiceControllerStatus), File.ReadAllText(StateFile).Trim());
            }
        }

        public static ServiceController[] GetServices()
        {
            return Directory.Exists(Folder) ? Directory.GetFiles(Folder).Select(f => new ServiceController(Path.GetFileName(f))).ToArray() : new ServiceController[0];
        }

        public void Start() => SetStatus(ServiceControllerStatus.Stopped, ServiceControllerStatus.Running);

        public void Stop() => SetStatus(ServiceControllerStatus.Running, ServiceControllerStatus.Stopped);

        private void SetStatus(ServiceControllerStatus required, ServiceControllerStatus status)
        {
            if (Status != required) throw new InvalidOperationException($"Service {ServiceName} is {Status}.");
            File.WriteAllText(StateFile, status.ToString());
        }

        public void WaitForStatus(ServiceControllerStatus desiredStatus)
        {
            while (Status != desiredStatus) Thread.Sleep(250);
        }

        public void Dispose()
        {
        }
    }
}
