// Stand-in for the PRTG automation tool (the sensor-pack stand-in answers under its exe name):
// -file "<csv>" -p "<passhash>" [-group "<g>[//<sub>]"] adds, under that group, the groups, devices and sensors of
// the monitoring CSV through the PRTG server of its ini's [Connections], writes NewTarget/NewUpdate
// progress to the log named by its ini's [Log] FILE, and an HTML report <exe name>.html beside itself.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;

internal static class PrtgAutomation
{
    public static int Run(string home, string exeName)
    {
        var ini = Path.Combine(home, exeName + ".ini");
        var connection = Program.Ini(ini, "Connections");
        var log = Program.Ini(ini, "Log").TryGetValue("FILE", out var file) ? file : Path.Combine(home, exeName + ".log");
        var server = $"{(connection["HTTPS_CONNECTION"] == "1" ? "https" : "http")}://{connection["PRTG_SERVER"]}:{connection["PRTG_PORT"]}";
        // Without -group the CSV's groups go to the root.
        var target = (Program.Arg("-group") ?? "").Split(new[] { "//" }, StringSplitOptions.RemoveEmptyEntries);
        var lines = File.ReadAllLines(Program.Arg("-file")).Where(l => l.Length > 0).ToList();
        var added = new List<string>();
        var refused = new List<string>();

        // Adds one object; the server refuses a wrong passhash or a missing parent.
        bool Add(string type, string path)
        {
            var url = $"{server}/api/add.htm?type={type}&path={Uri.EscapeDataString(path)}&username={Uri.EscapeDataString(connection["PRTG_USER"])}&passhash={Uri.EscapeDataString(Program.Arg("-p") ?? "")}";
            try
            {
                using (var client = new WebClient()) client.DownloadString(url);
                added.Add($"{type} {path}");
                return true;
            }
            catch (WebException e)
            {
                refused.Add($"{type} {path}: {e.Message}");
                return false;
            }
        }

        string Field(string line, int index, string prefix) => line.Split(',').ElementAtOrDefault(index)?.Replace(prefix, "").Split('&')[0];
        var root = string.Join("|", target);
        Program.LogTo(log, "NewTarget: " + lines.Count);
        for (var i = 0; i < target.Length; i++) Add("group", string.Join("|", target.Take(i + 1)));
        var groups = lines.Where(l => l.StartsWith("Group:Name:") && !l.Contains("Continue:Continue")).Select(l => Field(l, 0, "Group:Name:")).Distinct().ToList();
        string GroupPath(string group) => groups.Contains(group) ? (root.Length > 0 ? root + "|" : "") + group : root;
        var devices = new Dictionary<string, string>();
        for (var i = 0; i < lines.Count; i++)
        {
            var line = lines[i];
            if (line.StartsWith("Group:Name:") && groups.Contains(Field(line, 0, "Group:Name:"))) Add("group", GroupPath(Field(line, 0, "Group:Name:")));
            else if (line.StartsWith("Dev:Name:") || line.StartsWith("DiscDev:Name:"))
            {
                var name = line.Substring(line.IndexOf("Name:") + 5).Split(',')[0];
                var path = GroupPath(Field(line, 1, "ParentGroup:")) + "|" + name;
                if (!devices.ContainsKey(name) && Add("device", path)) devices[name] = path;
            }
            else if (line.StartsWith("Sensor:Name:"))
            {
                var device = Field(line, 1, "DeviceName:");
                if (devices.TryGetValue(device, out var path)) Add("sensor", path + "|" + Field(line, 0, "Sensor:Name:"));
                else refused.Add($"sensor {Field(line, 0, "Sensor:Name:")}: device {device} was not added");
            }
            System.Threading.Thread.Sleep(Program.Delay);
            Program.LogTo(log, "NewUpdate: " + (i + 1));
        }
        // Mono 6 opens a document with Process.Start only by running it, so when an opener (xdg-open)
        // is on PATH the report is made executable with the opener as its interpreter line.
        var opener = (Environment.GetEnvironmentVariable("PATH") ?? "").Split(':').Select(d => Path.Combine(d, "xdg-open")).FirstOrDefault(File.Exists);
        var report = Path.Combine(home, exeName + ".html");
        File.WriteAllText(report, (opener == null ? "" : "#!" + opener + "\n") + "<html><body><h1>Added to PRTG</h1><ul>" + string.Concat(added.Select(a => $"<li>{WebUtility.HtmlEncode(a)}</li>")) +
            "</ul><h1>Refused</h1><ul>" + string.Concat(refused.Select(r => $"<li>{WebUtility.HtmlEncode(r)}</li>")) + "</ul></body></html>");
        if (opener != null) System.Diagnostics.Process.Start("chmod", $"+x \"{report}\"").WaitForExit();
        Console.WriteLine($"Added {added.Count} objects to {server}, {refused.Count} refused");
        return refused.Count == 0 ? 0 : 1;
    }
}
