/*
 * Splits a folder of mixed CSV files into a sensors file and a groups file. It then writes one
 * output with the group lines the sensors need, followed by the sensors. CombineFiles reads the
 * sensors back as GlobalCsvRecord and keeps only the group lines they reference. AddDiscRecords
 * appends group lines for the DiscDev entries that GetDevicesDiscToAdd pulls from the groups file.
 * These methods pass files by path and expect the layout that ProcessFile writes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace MellaBex.Lib.csv
{
    public class SensorsAndGroupFileHandler
    {
        public static void ProcessFile(string inputPath, string outPathSensors, string outPathGroups, List<string> filesToUse)
        {
            GenerateDirByFile(outPathSensors);
            GenerateDirByFile(outPathGroups);

            File.WriteAllText(outPathSensors, "FirstLine\n");

            // With no explicit list, every file in inputPath whose path contains ".csv" is read.
            // The outputs are removed by exact path so they are not read as input.
            List<string> files = filesToUse.Count > 0 ? filesToUse : Directory.EnumerateFiles(inputPath).Where(file => file.Contains(".csv")).ToList();
            files.Remove(outPathSensors);
            files.Remove(outPathGroups);

            // Both outputs start empty, and the first AppendAll call creates each one.
            File.Delete(outPathSensors);
            File.Delete(outPathGroups);

            foreach (var file in files)
            {
                var lines = File.ReadAllLines(file);
                // A line starting with "Sensor" (case-sensitive) goes to sensors, and any other
                // line, blank ones included, goes to groups.
                var sensors = lines.Where(line => line.StartsWith("Sensor")).ToArray();

                var groups = lines.Where(line => !line.StartsWith("Sensor")).ToArray();

                // The sensors file therefore begins with an empty line. CombineFiles drops it with
                // Skip(1), and IgnoreFirst skips it when parsing.
                File.AppendAllText(outPathSensors, "\n");
                File.AppendAllLines(outPathSensors, sensors);

                File.AppendAllLines(outPathGroups, groups);
            }
        }

        public static void CombineFiles(string outputPath, string sensorsFile, string groupsFile)
        {
            var sensors = File.ReadAllLines(sensorsFile).Skip(1).ToArray();
            var groups = File.ReadAllLines(groupsFile);

            // Padding is on, so prefixes are stripped from Sensor, Device and ParentGroup before
            // group matching.
            var sensorsCsv = new CsvFileDevices<GlobalCsvRecord>(sensorsFile, true);
            // Distinct drops group lines reached through more than one sensor and keeps first-seen
            // order.
            var groupsToAdd = GetAllGroups(sensorsCsv.Records, groups).Distinct().ToList();
            
            File.Delete(outputPath);
            File.Create(outputPath).Close();
            File.AppendAllLines(outputPath, groupsToAdd);
            File.AppendAllLines(outputPath, sensors);
        }

        public static void AddDiscRecords(List<GlobalCsvRecord> discDevices, string outputPath, string groupsFile)
        {
            var finalFileText = File.ReadAllLines(outputPath);
            var groupsText = File.ReadAllLines(groupsFile);
            var discGroups = GetAllGroups(discDevices, groupsText, true);

            // A group is appended only if no output line already contains it as a substring.
            var groupsToAdd = discGroups.Where(selected => !finalFileText.Any(l => l.Contains(selected)));

            File.AppendAllLines(outputPath, groupsToAdd);
        }

        private static void GenerateDirByFile(string filePath)
        {
            var csvFileDir = Path.GetDirectoryName(filePath);
            // A bare file name has no directory part, so nothing is created.
            if (string.IsNullOrEmpty(csvFileDir)) return;

            if (!Directory.Exists(csvFileDir))
            {
                Directory.CreateDirectory(csvFileDir);
            }
        }

        private static List<string> GetAllGroups(List<GlobalCsvRecord> sensors, string[] groups, bool discDevicesIncluded = false)
        {
            var addedGroups = new List<string>();

            foreach (var sensor in sensors)
            {
                // Several groups may be chained with '&', each in "Label:Name" form. For
                // "Core&Group:Edge", the first piece becomes "ParentGroup:Core", giving the names
                // Core and Edge.
                var parentGroups = sensor.ParentGroup.Split('&');
                parentGroups[0] = parentGroups[0].Contains("ParentGroup:") ? parentGroups[0] : "ParentGroup:" + parentGroups[0];

                // Pieces are visited last-first, so groups from the end of the chain are added
                // first.
                foreach (var p in parentGroups.Reverse())
                {
                    var parentGroupName = p.Split(':')[1];
                    // The line must name the group, and the sensor's ParentGroup must contain the
                    // line's own parent, taken from the second column. For
                    // "Group:Name:Core,ParentGroup:Root", that parent is "Root".
                    addedGroups.AddRange(groups.Where(group => group.Contains($"Group:Name:{parentGroupName}") && sensor.ParentGroup.Contains(group.Split(',')[1].Split('&')[0].Split(':')[1])));
                }
                
                // "DiscDev:Name:x" contains "Dev:Name:x", so DiscDev lines are left out
                // explicitly.
                addedGroups.AddRange(groups.Where(group => group.Contains($"Dev:Name:{sensor.Device}") && !group.Contains("DiscDev")));

                if (string.Compare(sensor.Sensor, "DiscDev", StringComparison.Ordinal) == 0 && discDevicesIncluded)
                {
                    // FirstOrDefault adds null when no line matches.
                    addedGroups.Add(groups.FirstOrDefault(group => group.Contains($"DiscDev:Name:{sensor.Device}")));
                }
            }

            return addedGroups;
        }

        public static List<GlobalCsvRecord> GetDevicesDiscToAdd (string groupsFile)
        {
            var groups = File.ReadAllLines(groupsFile);
            var discDevices = new List<GlobalCsvRecord>();

            foreach (var group in groups)
            {
                if (group.StartsWith("DiscDev"))
                {
                    var splitted = group.Split(',');
                    // For "DiscDev:Name:host1,ParentGroup:Edge", Device is host1 (the text after
                    // the last ':') and ParentGroup is the whole second column.
                    discDevices.Add(new GlobalCsvRecord
                    {
                        Sensor = "DiscDev",
                        Device = splitted[0].Split(':').Last(),
                        ParentGroup = splitted[1]
                    });
                }
            }

            return discDevices;
        }
    }
}
