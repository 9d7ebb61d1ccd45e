/*
 * Adds an output path that joins HomeDir, the section's Home entry and its Output entry with
 * backslashes, whatever isPRTG is.
 */
using System.Collections.Generic;

namespace MellaBex.Lib.Configuration
{
    public class NewRelicConfiguration : BaseConf
    {
        public string Output { get; set; }

        public NewRelicConfiguration(System.Collections.Generic.Dictionary<string, string> conf, DiscoveryAutomationConfiguration configuration, bool isPRTG) : base(conf, configuration, isPRTG)
        {
            Output = configuration.HomeDir + '\\' + conf["Home"] + '\\' + conf["Output"];
        }
    }
}
