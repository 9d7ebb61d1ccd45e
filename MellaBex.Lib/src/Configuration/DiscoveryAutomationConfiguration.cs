/*
 * Holds the global settings as string properties plus one integer, and checks them by reflection.
 * ValidateConfiguration goes over every public property, so any new string property is checked
 * with no further code. BackupGenerations, the only non-string property, is never checked.
 * GetForceEntries splits ForceAddToPrtg on '~'.
 */
using System.Reflection;

namespace MellaBex.Lib.Configuration
{
    public class DiscoveryAutomationConfiguration
    {
        public string PrtgAutomationIni { get; set; }
        public string PrtgAutomationExe { get; set; }
        public string OutputCsv { get; set; }
        public string HomeDir { get; set; }
        public string BackUpDirectory { get; set; }
        public int BackupGenerations { get; set; }
        public string QuavaNiaUtilizationSensor { get; set; }
        public string AddToPrtgLogFile { get; set; }
        public string LicenseLocate { get; set; }
        public string ForceAddToPrtg { get; set; }
        public string QuavaNia_HomeDir { get; set; }
        public string BackendHome { get; set; }
        public string SensorPacksDir { get; set; }
        public string InfluxDB_Enabled { get; set; }
        public string PRTG_Enabled { get; set; }
        public string AutomationExe { get; set; }
        public string AutomationIni { get; set; }
        public string BackendDir { get; set; }

        /// <summary>
        /// Valid when every string property is non-empty. HomeDir and QuavaNia_HomeDir may be
        /// empty, but not both. The first missing property name is returned.
        /// </summary>
        public bool ValidateConfiguration(out string missingProperty)
        {
            // When both home directories are empty, HomeDir is reported before any other property
            // is looked at.
            if (string.IsNullOrEmpty(HomeDir) && string.IsNullOrEmpty(QuavaNia_HomeDir))
            {
                missingProperty = nameof(HomeDir);
                return false;
            }
            // This out parameter must be set on every path. Null means nothing is missing.
            missingProperty = null;

            // GetProperties returns properties in no guaranteed order, so when several are empty,
            // the one that gets named can vary.
            foreach (var prop in GetType().GetProperties())
            {
                if (prop.PropertyType == typeof(string))
                {
                    var value = (string)prop.GetValue(this);
                    // The two home directories are passed over by name; the check above covers them.
                    if (prop.Name == nameof(HomeDir) || prop.Name == nameof(QuavaNia_HomeDir))
                    {
                        continue;
                    }

                    if (!string.IsNullOrEmpty(value)) continue;
                    missingProperty = prop.Name;
                    return false;
                }
            }

            return true;
        }

        public string[] GetForceEntries()
        {
            // For example, "a~b" yields two entries and an empty value yields one empty entry.
            return this.ForceAddToPrtg.Split('~');
        }
    }
}
