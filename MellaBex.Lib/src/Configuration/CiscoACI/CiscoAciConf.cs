/*
 * Extends the Brocade settings with a cluster file path, which joins the inherited Home with the
 * section's ClusterFile entry.
 */
using MellaBex.Lib.Configuration;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace MellaBex.Lib.Configuration.CiscoACI
{
    public class CiscoAciConf : BrocadeConfiguration
    {
        public string ClusterFile {  get; set; }

        public CiscoAciConf(Dictionary<string, string> conf, DiscoveryAutomationConfiguration configuration, bool IsPRTG) : base(conf, configuration, IsPRTG)
        {
            // If the entry is already rooted, Path.Combine returns it unchanged.
            ClusterFile   = System.IO.Path.Combine(Home, conf["ClusterFile"]);
        }
    }
}
