/*
 * Adds a Policy map taken from the Policy entry. Parentheses there are turned into square brackets
 * before Json.NET parses it, so {"a":("x","y")} gives key a with two strings.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace MellaBex.Lib.Configuration
{
    public class BrocadeConfiguration : BaseConf
    {
        public Dictionary<string, string[]> Policy { get; set; }

        public BrocadeConfiguration(Dictionary<string, string> conf, DiscoveryAutomationConfiguration configuration, bool isPRTG) : base(conf, configuration, isPRTG)
        {
            Policy = JsonConvert.DeserializeObject<Dictionary<string, string[]>>(conf["Policy"].Replace('(', '[').Replace(')', ']'));
        }
    }
}
