/*
 * Builds a DiscoveryAutomationConfiguration from the General section of an ini file. Each entry is
 * turned into a full path according to the group its key belongs to. Ordinary keys go under a home
 * directory, file-like keys under the running program's folder, and a few listed keys under
 * HomeDir or QuavaNia_HomeDir. Values that parse as integers are never prefixed. Reflection then
 * copies each entry onto the property of the same name, as an int or as a string.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace MellaBex.Lib.Configuration
{
    public class DiscoveryConfigurationLoader
    {

        /// <summary>
        /// Shallow copy. The loops below enumerate a copy's keys so that they can reassign values
        /// in conf as they go.
        /// </summary>
        private static Dictionary<string, string> Clone(Dictionary<string, string> first)
        {
            return first.ToDictionary(pair => pair.Key, pair => pair.Value);
        }

        public static DiscoveryAutomationConfiguration Load(string currentRunningDirectory, string path, IniHandler handler)
        {
            var configuration = new DiscoveryAutomationConfiguration();

            // Read from the file as it is now, so a rebuild after a settings change sees the new paths.
            // A copy is resolved, so the handler's cached section keeps the values as written.
            var conf = Clone(handler.Read(path, "General", true));
            var home = string.Empty;
            // Both switches are set here before they are read, so any values the file gives for
            // them are not used.
            conf["InfluxDB_Enabled"] = "true";
            conf["PRTG_Enabled"] = "true";

            // The first pass skips these keys. When InfluxDB is on, the second pass roots most of
            // them at QuavaNia_HomeDir.
            List<string> specials = new List<string>
            {
                "QuavaNia_HomeDir",
                "SensorPacksDir",
                "BackendHome",
                "AutomationIni",
                "AutomationExe",
                "InfluxDB_Enabled",
                "BackendDir"
            };

            // These keys are rooted at HomeDir whatever the PRTG switch says.
            List<string> otherSpecials = new List<string>
            {
                "PrtgAutomationExe",
                "PrtgAutomationIni"
            };

            // These keys are rooted at the entry assembly's folder. If that assembly is unknown,
            // the folder part is null and the value only gets a leading backslash.
            List<string> fileLike = new List<string>
            {
                "AddToPrtgLogFile",
                "BackUpDirectory",
                "OutputCsv"
            };

            configuration.PRTG_Enabled = conf["PRTG_Enabled"];
            configuration.InfluxDB_Enabled = conf["InfluxDB_Enabled"];
            if (configuration.PRTG_Enabled == "false")
            {
                // With PRTG disabled, plain relative entries are rooted at QuavaNia_HomeDir
                // instead of HomeDir.
                home = conf["QuavaNia_HomeDir"];
            }
            else
            {
                // A General section without HomeDir makes this lookup throw KeyNotFoundException.
                home = conf["HomeDir"];
            }

            // Each key takes at most one of the three branches. For example, with HomeDir "C:\H",
            // the entry "Log=logs\a.txt" becomes "C:\H\logs\a.txt", while "Port=8080" stays as is
            // because it parses as an int.
            foreach (var key in Clone(conf).Keys)
            {
                if (string.Compare(key, "QuavaNia_HomeDir") != 0 &&
                    string.Compare(key, "HomeDir") != 0 &&
                    string.Compare(key, "PRTG_Enabled") != 0 &&
                    !specials.Contains(key) &&
                    !fileLike.Contains(key) &&
                    !otherSpecials.Contains(key) &&
                    !int.TryParse(conf[key], out _))
                {
                    conf[key] = home + '\\' + conf[key];
                }

                if (fileLike.Contains(key) &&
                    !int.TryParse(conf[key], out _))
                {
                    conf[key] = Path.GetDirectoryName(Assembly.GetEntryAssembly()?.Location) + @"\" + conf[key];
                }

                if (otherSpecials.Contains(key) &&
                    !int.TryParse(conf[key], out _))
                {
                    conf[key] = conf["HomeDir"] + '\\' + conf[key];
                }

            }

            if (configuration.InfluxDB_Enabled == "true")
            {
                // The special keys are rooted at QuavaNia_HomeDir, except QuavaNia_HomeDir and
                // InfluxDB_Enabled themselves.
                home = conf["QuavaNia_HomeDir"];
                foreach (var key in Clone(conf).Keys)
                {
                    if (!otherSpecials.Contains(key) &&
                        !fileLike.Contains(key) &&
                        string.Compare(key, "QuavaNia_HomeDir") != 0 &&
                        string.Compare(key, "InfluxDB_Enabled") != 0 &&
                        specials.Contains(key) &&
                        !int.TryParse(conf[key], out _))
                    {
                        conf[key] = home + '\\' + conf[key];
                    }
                }
            }
            else
            {
                // With InfluxDB off, only BackendHome is rooted at QuavaNia_HomeDir.
                conf["BackendHome"] = conf["QuavaNia_HomeDir"] + '\\' + conf["BackendHome"];
            }

            // Every public property whose name matches a key is set. A value that parses as an int
            // is assigned as an int, so that property must be int-typed or SetValue throws.
            // Properties with no matching key keep their defaults.
            foreach (var property in configuration.GetType().GetProperties())
            {
                if (conf.ContainsKey(property.Name))
                {
                    if (!int.TryParse(conf[property.Name], out var number))
                    {
                        property.SetValue(configuration, conf[property.Name]);
                    }
                    else
                    {
                        property.SetValue(configuration, number);
                    }
                }
            }

            // Strips any directory part, including one prepended above, and keeps the bare file
            // name: "C:\H\x.exe" gives "x.exe".
            configuration.QuavaNiaUtilizationSensor = Path.GetFileName(configuration.QuavaNiaUtilizationSensor);
            configuration.ForceAddToPrtg = Path.GetFileName(configuration.ForceAddToPrtg);
            return configuration;
        }
    }
}
