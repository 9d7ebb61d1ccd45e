/*
 * Holds one cluster entry read from JSON, mapping lower-case keys onto properties, including the
 * key "prtg group" with its space.
 */
using Newtonsoft.Json;

namespace MellaBex.Lib.Configuration.CiscoACI
{
    public class Cluster
    {
        /// <summary>
        /// With these empty defaults, a JSON object that omits a key leaves an empty string or
        /// array rather than null.
        /// </summary>
        public Cluster() {
            Name = string.Empty;
            Ip = new string[0];
            Username = string.Empty;
            Group = string.Empty;
        }


        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("ip")]
        public string[] Ip { get; set; }

        [JsonProperty("username")]
        public string Username { get; set; }

        [JsonProperty("prtg group")]
        public string Group { get; set; }
    }
}
