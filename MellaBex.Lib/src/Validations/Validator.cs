using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using MellaBex.Lib.Configuration;

namespace MellaBex.Lib.Validations
{
    public static class Validator
    {
        /// <summary>
        /// True when every file exists; otherwise exception names the missing ones.
        /// </summary>
        public static bool ValidateExistingFiles(out string exception, params string[] files)
        {
            var missing = files.Where(f => !File.Exists(f)).ToArray();
            exception = missing.Length == 0 ? null : "Missing files: " + string.Join(", ", missing);
            return missing.Length == 0;
        }

        /// <summary>
        /// PRTG integration is usable when its automation tool and ini are installed, InfluxDB when
        /// the backend ini is; each also only while its *_Enabled flag is "true". False when
        /// neither is usable.
        /// </summary>
        public static bool ValidateFiles(DiscoveryAutomationConfiguration configuration, out bool prtgEnabled, out bool influxDbEnabled)
        {
            prtgEnabled = IsTrue(configuration.PRTG_Enabled) &&
                          ValidateExistingFiles(out _, configuration.PrtgAutomationExe, configuration.PrtgAutomationIni);
            influxDbEnabled = IsTrue(configuration.InfluxDB_Enabled) && ValidateExistingFiles(out _, configuration.BackendHome);
            return prtgEnabled || influxDbEnabled;
        }

        private static bool IsTrue(string flag)
        {
            return string.Equals(flag, "true", StringComparison.OrdinalIgnoreCase);
        }

        public static bool ValidateFields(params string[] fields)
        {
            return fields.All(f => !string.IsNullOrWhiteSpace(f));
        }

        public static bool CheckURLValid(string url)
        {
            return Uri.TryCreate(url, UriKind.Absolute, out var uri) &&
                   (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        /// <summary>
        /// A name of letters, digits, '.', '_' and '-' only.
        /// </summary>
        public static bool ValidateCorrectFormat(string name)
        {
            return Regex.IsMatch(name ?? "", @"^[A-Za-z0-9._-]+$");
        }

        public static bool ValidateIp(string ip)
        {
            return IPAddress.TryParse(ip, out var address) && (address.ToString() == ip || ip.Contains(":"));
        }

        public static bool ValidateHostname(string hostname)
        {
            return Uri.CheckHostName(hostname) != UriHostNameType.Unknown;
        }

        /// <summary>
        /// An address of the form &lt;IP&gt;:&lt;Port&gt;.
        /// </summary>
        public static bool ValidateIpPort(string ipAndPort)
        {
            var separator = (ipAndPort ?? "").LastIndexOf(':');
            return separator > 0 && ValidateIp(ipAndPort.Substring(0, separator)) &&
                   ushort.TryParse(ipAndPort.Substring(separator + 1), out var port) && port > 0;
        }
    }
}
