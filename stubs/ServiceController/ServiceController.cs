// Stand-in for the Windows service control manager, which these machines lack (Mono's
// System.ServiceProcess.ServiceController throws NotImplementedException off Windows).
// It holds only the members that ProxyManager calls. Each installed service is a text file named
// after it in the folder "services" under the temp folder, holding its status; install one by
// writing Stopped into it. Start and Stop only write the status: no program is run.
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

    public class ServiceController
    {
        private static readonly string folder = Path.Combine(Path.GetTempPath(), "services");
        private ServiceControllerStatus? status;

        public ServiceController(string name)
        {
            ServiceName = name;
        }

        public string ServiceName { get; private set; }

        private string StatusFile()
        {
            string file = Path.Combine(folder, ServiceName);
            if (!File.Exists(file))
            {
                throw new InvalidOperationException(string.Format("Service {0} was not found on computer '.'.", ServiceName));
            }
            return file;
        }

        public ServiceControllerStatus Status
        {
            get
            {
                if (status == null)
                {
                    Refresh();
                }
                return status.Value;
            }
        }

        public bool CanStop
        {
            get { return Status == ServiceControllerStatus.Running || Status == ServiceControllerStatus.Paused; }
        }

        public void Refresh()
        {
            status = (ServiceControllerStatus)Enum.Parse(typeof(ServiceControllerStatus), File.ReadAllText(StatusFile()).Trim());
        }

        public void Start()
        {
            File.WriteAllText(StatusFile(), ServiceControllerStatus.Running.ToString());
        }

        public void Stop()
        {
            File.WriteAllText(StatusFile(), ServiceControllerStatus.Stopped.ToString());
        }

        public void WaitForStatus(ServiceControllerStatus desiredStatus, TimeSpan timeout)
        {
            DateTime end = DateTime.UtcNow + timeout;
            for (Refresh(); Status != desiredStatus; Refresh())
            {
                if (DateTime.UtcNow >= end)
                {
                    throw new TimeoutException(string.Format("Service {0} did not reach {1}.", ServiceName, desiredStatus));
                }
                Thread.Sleep(250);
            }
        }

        public static ServiceController[] GetServices()
        {
            if (!Directory.Exists(folder))
            {
                return new ServiceController[0];
            }
            return Directory.GetFiles(folder).Select(file => new ServiceController(Path.GetFileName(file))).ToArray();
        }
    }
}
