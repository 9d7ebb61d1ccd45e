/*
 * Adds the device list and log file paths. Both are rooted at HomeDir when isPRTG is set,
 * otherwise at SensorPacksDir, followed by the section's Home entry.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace MellaBex.Lib.Configuration
{
    public class JuniperConfiguration : BaseConf
    {
        public string DeviceList { get; set; }
        public string LogFile { get; set; }
        public Dictionary<string, string[]> Policy { get; set; }

        public JuniperConfiguration(Dictionary<string, string> conf, DiscoveryAutomationConfiguration configuration, bool isPRTG) : base(conf, configuration, isPRTG)
        {
            var home = isPRTG ? configuration.HomeDir : configuration.SensorPacksDir;
            DeviceList = home + '\\' + conf["Home"] + '\\' + conf["DeviceList"];
            LogFile = home + '\\' + conf["Home"] + '\\' + conf["LogFile"];
            // Trailing '=' characters are dropped before Policy is parsed as JSON that maps names
            // to string arrays.
            Policy = JsonConvert.DeserializeObject<Dictionary<string, string[]>>(conf["Policy"].TrimEnd('='));
        }
    }
}
