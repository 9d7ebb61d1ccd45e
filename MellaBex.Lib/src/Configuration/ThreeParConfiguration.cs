/*
 * Adds a service path under HomeDir and Home, plus RegistryCheck and Plink entries that stay null
 * when absent.
 */
using System.Collections.Generic;
using System.IO;

namespace MellaBex.Lib.Configuration
{
    public class ThreeParConfiguration : BaseConf
    {
        public string RegistryKeyLocation { get; set; }
        public string Plink { get; set; }
        public string Service { get; set; }

        public ThreeParConfiguration(Dictionary<string, string> conf, DiscoveryAutomationConfiguration configuration, bool isPRTG) : base(conf, configuration, isPRTG)
        {
            Service = configuration.HomeDir + '\\' + conf["Home"] + '\\' + conf["Service"];
            RegistryKeyLocation = conf.ContainsKey("RegistryCheck") ? conf["RegistryCheck"] : null;
            Plink = conf.ContainsKey("Plink") ? conf["Plink"] : null;
        }

        /// <summary>
        /// Hides rather than overrides the base method, so Plink is resolved against exexmlPath
        /// only when the call goes through a ThreeParConfiguration reference. A rooted Plink stays
        /// unchanged.
        /// </summary>
        public new void UpdateByExeXml(string exexmlPath)
        {
            base.UpdateByExeXml(exexmlPath);
            if (!string.IsNullOrEmpty(Plink)) Plink = Path.Combine(exexmlPath, Plink);
        }
    }
}
