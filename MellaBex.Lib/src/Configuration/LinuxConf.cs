/*
 * Extends the Juniper settings with Linux paths. Kubernetes is resolved under Home, while the
 * data, credentials and creds locations are fixed names under Home.
 */
using System.IO;
using System.Linq;

namespace MellaBex.Lib.Configuration
{
    public class LinuxConf : JuniperConfiguration
    {
        public string Kubernetes { get; set; }
        public string KubeService { get; set; }
        public string ProcessFile { get; set; }
        public string ServiceFile { get; set; }
        public string FileListFile { get; set; }
        public string CredentialsFile { get; set; }
        public string CredsFolder { get; set; }

        public LinuxConf(System.Collections.Generic.Dictionary<string, string> conf, DiscoveryAutomationConfiguration configuration, bool IsPRTG) : base(conf, configuration, IsPRTG)
        {
            Kubernetes = Path.Combine(Home, conf["Kubernetes"]);
            // ProcessToWatch is rebuilt as a new array with the raw Kubernetes entry appended, not
            // its resolved path. KubeService below is also kept as written.
            var processesToWatch = ProcessToWatch.ToList();
            processesToWatch.Add(conf["Kubernetes"]);
            ProcessToWatch = processesToWatch.ToArray();
            KubeService = conf["KubeService"];
            ProcessFile = Path.Combine(Home, "Data", "LinuxProcListData.dat");
            ServiceFile = Path.Combine(Home, "Data", "LinuxSrvsListData.dat");
            FileListFile = Path.Combine(Home, "Data", "LinuxUsersListData.dat");
            CredentialsFile = Path.Combine(Home, "Credentials.ini");
            CredsFolder = Path.Combine(Home, "Creds");
        }
    }
}
