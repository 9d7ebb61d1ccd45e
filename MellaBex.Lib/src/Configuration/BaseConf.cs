/*
 * Turns a flat key-value dictionary and the global DiscoveryAutomationConfiguration into resolved
 * paths and lists for one sensor pack. The constructor does all the resolving, with Home as the
 * root for most paths, and creates Home's Data subfolder when Home exists. UpdateByExeXml and
 * UpdateByExe later rewrite Directories and Files against another base path. They expect the
 * constructor to have run with a non-empty dictionary, since otherwise both arrays stay null.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace MellaBex.Lib.Configuration
{
    public class BaseConf
    {
        public string Home { get; set; }
        public string Exe { get; set; }
        public string Ini { get; set; }
        public string SensorsOutput { get; set; }
        public string GroupsOutput { get; set; }
        public string OutputPath { get; set; }
        public string[] Directories { get; set; }
        public string[] Files { get; set; }
        public bool AbortWithFileEnabled { get; set; }
        public string AbortFile { get; set; }
        public string ServiceName { get; set; }
        public string AlternativeCmd { get; set; }
        public string[] DefaultSensors;
        public string[] ProcessToWatch { get; set; }
        public string ServiceExe { get; set; }

        public BaseConf(Dictionary<string, string> conf, DiscoveryAutomationConfiguration configuration,
            bool isPRTG)
        {

            // An empty dictionary returns at once and leaves every member null or false.
            if (conf.Keys.Count == 0)
            {
                return;
            }

            // For example, SensorPacksDir C:\Packs with Home "Net" gives C:\Packs\Net when isPRTG
            // is false.
            Home = isPRTG ? configuration.HomeDir +"\\" + conf["Home"] : configuration.SensorPacksDir +"\\" + conf["Home"];
            Directories = conf["Dirs"].Split(',');
            Files = conf["Files"].Split(',');
            if (!isPRTG)
            {
                // Outside isPRTG mode the fourth directory entry becomes the absolute Home path,
                // so Dirs needs at least four entries.
                Directories[3] = Home;
            }

            // A value that bool.TryParse rejects, such as "yes", gives false.
            AbortWithFileEnabled =  bool.TryParse(conf["AbortWithFileEnabled"],out var result) && result ;  
            AbortFile = Home + "\\" + conf["AbortFile"];
            SensorsOutput = Home + "\\sensors.csv";
            GroupsOutput = Home + "\\groups.csv";
            OutputPath = Path.Combine(Home, "Data");
            Exe = Home + "\\" + conf["Exe"];
            if (conf.ContainsKey("ServiceExe"))
            {
                // ServiceExe is resolved against BackendDir, not Home, and stays null when the key
                // is absent.
                ServiceExe = configuration.BackendDir + "\\" + conf["ServiceExe"];
            }
            // Without an Ini key the extension of Exe is swapped, so Home\tool.exe gives
            // Home\tool.ini. This reads Exe before AlternativeCmd can replace it.
            Ini = conf.ContainsKey("Ini") ? Home + "\\" + conf["Ini"] : Path.ChangeExtension(Exe, ".ini"); 
            if (conf.ContainsKey("ServiceName"))
            {
                ServiceName = conf["ServiceName"];
            }
            DefaultSensors = conf.ContainsKey("DefaultSensors") ? conf["DefaultSensors"].Split('~') : new string[0];

            // Home itself is never created here, only its Data folder.
            if (Directory.Exists(Home))
            {
                CreateDirectory(OutputPath);
            }

            if (conf.ContainsKey("ProcessToWatch"))
            {
                // Only entries containing "quavania" in any case are kept. The Exe file name, not
                // its full path, is always added last.
                var processesToMonitor = conf["ProcessToWatch"].Split(',').Where(p => p.ToLower().Contains("quavania")).ToList();
                processesToMonitor.Add(conf["Exe"]);
                ProcessToWatch = processesToMonitor.ToArray();
            }
            else
            {
                ProcessToWatch = new string[] { conf["Exe"] };
            }

            if (conf.ContainsKey("AlternativeCmd"))
            {
                // This runs last, so Ini and ProcessToWatch keep the Exe entry while Exe now
                // points to the alternative command under Home.
                Exe = Path.Combine(Home, conf["AlternativeCmd"]);
            }
        }

        /// <summary>
        /// Each directory becomes exexmlPath\quavania\dir, and files resolve against the new fourth
        /// directory. A rooted entry, such as Home at index 3, is left unchanged by Path.Combine.
        /// </summary>
        public void UpdateByExeXml(string exexmlPath)
        {
            var basePath = Path.Combine(exexmlPath, "quavania");

            Directories = Directories.Select(relativeDir => Path.Combine(basePath, relativeDir)).ToArray();
            // This reads Directories[3] after the rewrite above, so the two assignments must stay
            // in this order.
            Files = Files.Select(relativeDir => Path.Combine(Directories[3], relativeDir)).ToArray();
        }

        public void UpdateByExe(string exePath)
        {
            var nextIndex = 0;
            // Every entry except the literal "Docs" is copied in order into three slots, so the
            // code relies on exactly three such entries.
            var directoriesToChange = new string[3];
            foreach (var dir in Directories)
            {
                if (dir != "Docs")
                {
                    directoriesToChange[nextIndex] = dir;
                    nextIndex++;
                }
            }
            
            Directories = directoriesToChange.Select(relativeDir => Path.Combine(exePath, relativeDir)).ToArray();
            // Unlike UpdateByExeXml, files resolve against Home rather than a rewritten directory.
            Files = Files.Select(relativeDir => Path.Combine(Home, relativeDir)).ToArray();
        }

        private void CreateDirectory(string dir)
        {
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
        }
    }
}
