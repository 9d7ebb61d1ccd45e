/*
 * Builds configuration-check reports for installed products. Each product checker builds a command
 * line for its tool. ConfigCheckerBaseConf.Validate then refreshes the configuration from the
 * install, by the XML route when isPRTG is set. It lists every expected folder and file as found
 * or missing and appends the tool's output. The Brocade and 3PAR checks also append the output of
 * a license-locate executable, or a missing-file line. UpdateCredentials runs the 3PAR tool in
 * passupdate mode and judges success by whether the expected credentials file exists afterwards,
 * not by what the tool prints.
 */
using System.IO;
using System.Linq;
using System.Text;
using MellaBex.Lib.Configuration;
using Tordavex.ExecutableActivation;

namespace MellaBex.Lib.Validations
{
    /// <summary>
    /// Checks a product's installed folders and files, then runs its tool with the check arguments
    /// and returns the report followed by the tool's output.
    /// </summary>
    public static class ConfigCheckerBaseConf
    {
        public static string Validate(string homeDir, BaseConf conf, string arguments, bool isPRTG, string exeToRun = "")
        {
            // This runs before the checks below, so Directories, Files and Exe are read after the
            // configuration has been updated from homeDir.
            if (isPRTG) conf.UpdateByExeXml(homeDir);
            else conf.UpdateByExe(homeDir);

            var report = new StringBuilder();
            foreach (var dir in conf.Directories)
                report.AppendLine((Directory.Exists(dir) ? "Found folder: " : "Missing folder: ") + dir);
            foreach (var file in conf.Files)
                report.AppendLine((File.Exists(file) ? "Found file: " : "Missing file: ") + file);

            // A null or empty exeToRun falls back to conf.Exe. The report line shows only the file
            // name, while the full path is what gets run.
            var exe = string.IsNullOrEmpty(exeToRun) ? conf.Exe : exeToRun;
            report.AppendLine($"Running {Path.GetFileName(exe)} {arguments}");
            report.Append(ExecutableActivation.Activate(exe, arguments));
            return report.ToString();
        }

        internal static string LicenseLocation(string licenseLocate)
        {
            // When the license tool exists it runs with no arguments and its output follows the
            // header. Otherwise a single missing-file line ending in CRLF takes its place.
            return "License location:\r\n" + (File.Exists(licenseLocate)
                ? ExecutableActivation.Activate(licenseLocate, "")
                : "Missing file: " + licenseLocate + "\r\n");
        }

        internal static string Quote(string value)
        {
            // Embedded double quotes are removed, not escaped, so ad"min becomes "admin". A null
            // value becomes a pair of empty quotes.
            return "\"" + (value ?? "").Replace("\"", "") + "\"";
        }
    }

    public static class ConfigCheckerBrocade
    {
        /// <summary>
        /// Checks the Brocade installation, whose root is two levels above the product's home
        /// (&lt;root&gt;\quavania\Brocade); with a device given, the tool also checks that device
        /// with the given credentials.
        /// </summary>
        public static string Validate(string currentRunningDirectory, BrocadeConfiguration conf, string licenseLocate, string password, string user, string device)
        {
            var arguments = "-config_check";
            if (!string.IsNullOrEmpty(device))
                arguments += $" -ip {ConfigCheckerBaseConf.Quote(device)} -user {ConfigCheckerBaseConf.Quote(user)} -password {ConfigCheckerBaseConf.Quote(password)}";
            // Backslashes become the platform separator first, so GetDirectoryName can split the
            // path on Linux as well. For example, C:\Apps\quavania\Brocade gives C:\Apps, or
            // C:/Apps on Linux.
            return "Running from: " + currentRunningDirectory + "\r\n" +
                   ConfigCheckerBaseConf.Validate(Path.GetDirectoryName(Path.GetDirectoryName(conf.Home.Replace('\\', Path.DirectorySeparatorChar))), conf, arguments, true) +
                   ConfigCheckerBaseConf.LicenseLocation(licenseLocate);
        }
    }

    public static class ConfigChecker3Par
    {
        public static string Validate(string homeDir, ThreeParConfiguration conf, string ip, string user, string password, string licenseLocate, bool useDefaultCredentials)
        {
            var arguments = $"-config_check -ip {ConfigCheckerBaseConf.Quote(ip)}";
            // User and password are added only when both are non-empty. The -default flag is
            // appended on its own, so a command line can carry both.
            if (!string.IsNullOrEmpty(user) && !string.IsNullOrEmpty(password))
                arguments += $" -user {ConfigCheckerBaseConf.Quote(user)} -password {ConfigCheckerBaseConf.Quote(password)}";
            if (useDefaultCredentials) arguments += " -default";
            return ConfigCheckerBaseConf.Validate(homeDir, conf, arguments, true) +
                   ConfigCheckerBaseConf.LicenseLocation(licenseLocate);
        }

        /// <summary>
        /// Stores the credentials through the 3PAR tool, which writes &lt;ip&gt;_credentials.cred or
        /// default_credentials.cred in its home. True when that file exists afterwards.
        /// </summary>
        public static bool UpdateCredentials(bool isDefault, string ip, ThreeParConfiguration conf, string user, string password, out string output, out string error)
        {
            // With isDefault the -ip part is left out entirely, so the ip argument then only
            // affects nothing but the file name below, which becomes default.
            var arguments = $"-mode passupdate -user {ConfigCheckerBaseConf.Quote(user)} -password {ConfigCheckerBaseConf.Quote(password)} " +
                            (isDefault ? "-default" : "-ip " + ConfigCheckerBaseConf.Quote(ip));
            output = ExecutableActivation.Activate(conf.Exe, arguments);
            var credentials = Path.Combine(conf.Home, (isDefault ? "default" : ip) + "_credentials.cred");
            // Success depends only on whether the file exists; the tool's exit status is never
            // read. On failure the tool's whole output becomes part of error.
            error = File.Exists(credentials) ? null : "Credentials were not stored: " + output;
            return error == null;
        }
    }
}
