/*
 * Extends the base settings with six file paths, each made by joining a workspace root, the Home
 * entry and one named dictionary entry with backslashes. The root is HomeDir when isPRTG is true
 * and SensorPacksDir otherwise, the same choice BaseConf makes for Home.
 */
using System.Collections.Generic;

namespace MellaBex.Lib.Configuration
{
    public class AzureConf : BaseConf
    {
        public string LogFile { get; set; }
        
        public string InsightsFile { get; set; }

        public string InsightsList { get; set; }

        public string ProfilesFile { get; set; }

        public string TenantLicense { get; set; }

        public string SensorExe { get; set; }


        public AzureConf(Dictionary<string, string> conf, DiscoveryAutomationConfiguration configuration, bool isPRTG) : base(conf, configuration, isPRTG)
        {
            // Every key read below must be in the dictionary, or the indexer throws
            // KeyNotFoundException.
            var workspace = isPRTG ? configuration.HomeDir : configuration.SensorPacksDir;


            LogFile = workspace + "\\" + conf["Home"] + "\\" + conf["LogFile"];
            ProfilesFile = workspace + "\\" + conf["Home"] + "\\" + conf["ProfilesFile"];

            InsightsFile = workspace + "\\" + conf["Home"] + "\\" + conf["InsightsFile"];
            InsightsList = workspace + "\\" + conf["Home"] + "\\" + conf["InsightsList"];
            TenantLicense = workspace + "\\" + conf["Home"] + "\\" + conf["TenantLicense"];
            SensorExe = workspace + "\\" + conf["Home"] + "\\" + conf["SensorExe"];
        }


    }
}
