// Stand-in for the sensor-pack command-line tools (and the licence-locate tool). One program,
// copied into each product home under the product's exe names. It answers the command lines the
// wizard builds, computes its result files from its arguments and the files the wizard wrote,
// tails progress into <exe name>.log beside itself, stops when abort.txt appears, registers its
// service in the service-manager stand-in's folder on -install, and answers every licence question
// with "not licensed".
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

internal static class Program
{
    private static string[] _args;
    // The wizard starts the tools by paths joined with '\'.
    private static readonly string Location = System.Reflection.Assembly.GetEntryAssembly().Location.Replace('\\', '/');
    private static readonly string Home = Path.GetDirectoryName(Location);
    private static readonly string ExeName = Path.GetFileNameWithoutExtension(Location);
    private static readonly string Data = Path.Combine(Home, "Data");

    private static int Main(string[] args)
    {
        _args = args;
        if (ExeName.IndexOf("LicenseLocate", StringComparison.OrdinalIgnoreCase) >= 0) return LicenseLocate();
        if (Has("-install")) return Install();
        if (Has("-licstatus")) return Say("License status: not licensed (no license key is installed)");
        if (Has("-config_check")) return ConfigCheck();
        if (Has("-discovery") && Arg("-exch_dev_name") != null) return ExchangeActiveSync();
        if (Has("-discovery") && Arg("-exch_group") != null) return Office365Status();
        Console.WriteLine("Unknown command line: " + string.Join(" ", args));
        return 2;
    }

    private static bool Has(string flag) => _args.Any(a => string.Equals(a, flag, StringComparison.OrdinalIgnoreCase));

    private static string Arg(string name)
    {
        var i = Array.FindIndex(_args, a => string.Equals(a, name, StringComparison.OrdinalIgnoreCase));
        return i >= 0 && i + 1 < _args.Length ? _args[i + 1] : null;
    }

    private static int Say(string text)
    {
        Console.WriteLine(text);
        return 0;
    }

    private static int Fail(string text)
    {
        Console.WriteLine("ERROR: " + text);
        return 1;
    }

    /// <summary>Writes a line to the output and to the log the wizard tails (21-character prefix).</summary>
    private static void Log(string text)
    {
        Console.WriteLine(text);
        File.AppendAllText(Path.Combine(Home, ExeName + ".log"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "  " + text + Environment.NewLine);
    }

    /// <summary>Reports progress over the given steps; false when the abort file appeared.</summary>
    private static bool Work(int steps)
    {
        var delay = int.TryParse(Environment.GetEnvironmentVariable("MELLABEX_TOOL_DELAY_MS"), out var ms) ? ms : 300;
        Log("NewTarget: " + steps);
        for (var step = 1; step <= steps; step++)
        {
            Thread.Sleep(delay);
            if (File.Exists(Path.Combine(Home, "abort.txt")))
            {
                Log("Aborted by request");
                return false;
            }
            Log("NewUpdate: " + step);
        }
        return true;
    }

    /// <summary>Keys of an ini section ("" = before any header).</summary>
    internal static Dictionary<string, string> Ini(string file, string section)
    {
        var result = new Dictionary<string, string>();
        var current = "";
        if (!File.Exists(file)) return result;
        foreach (var raw in File.ReadAllLines(file))
        {
            var line = raw.Trim();
            if (line.StartsWith("[") && line.EndsWith("]")) current = line.Substring(1, line.Length - 2);
            else if (current == section && line.Contains("=") && !line.StartsWith("#"))
                result[line.Substring(0, line.IndexOf('=')).Trim()] = line.Substring(line.IndexOf('=') + 1).Trim();
        }
        return result;
    }

    private static string OwnIni => Path.Combine(Home, ExeName + ".ini");

    private static int WriteResult(string file, string group, IEnumerable<string> devices, IEnumerable<string> sensors, bool discDev)
    {
        Directory.CreateDirectory(Data);
        var lines = new List<string> { $"Group:Name:{group},ParentGroup:{group}" };
        foreach (var device in devices)
        {
            lines.Add($"Dev:Name:{device},ParentGroup:{group}");
            if (discDev) lines.Add($"DiscDev:Name:{device},ParentGroup:{group}");
            lines.AddRange(sensors.Select(s => $"Sensor:Name:{s},DeviceName:{device},ParentGroup:{group},Interval:300,EXE:{ExeName}.exe -dev \"{device}\" -sensor \"{s}\""));
        }
        File.WriteAllLines(Path.Combine(Data, file), lines);
        Log($"Discovered {lines.Count(l => l.StartsWith("Sensor"))} sensors, wrote {file}");
        return 0;
    }

    private static int ExchangeActiveSync()
    {
        var group = Arg("-exch_group");
        var server = Arg("-exch_dev_name");
        if (Uri.CheckHostName(server) == UriHostNameType.Unknown) return Fail($"cannot resolve Exchange server \"{server}\"");
        if (!Work(3)) return 1;
        return WriteResult(group + "ActiveSyncDiscoveryData.csv", group, new[] { server },
            new[] { "ActiveSync Devices", "ActiveSync Sync Requests", "ActiveSync Utilization" }, true);
    }

    private static int Office365Status()
    {
        var ini = Ini(OwnIni, "");
        foreach (var key in new[] { "OFFICE365_TENANT_ID", "OFFICE365_CLIENT_ID", "OFFICE365_CLIENT_SECRET" })
            if (!ini.ContainsKey(key) || ini[key].Length == 0) return Fail($"{key} is missing in {OwnIni}");
        if (!Work(3)) return 1;
        return WriteResult("AzureOffice365DiscoveryData.csv", Arg("-exch_group"), new[] { "Office365 " + ini["OFFICE365_TENANT_ID"] },
            new[] { "Exchange Online Status", "SharePoint Online Status", "Microsoft Teams Status", "Service Health Utilization" }, false);
    }

    private static int ConfigCheck()
    {
        Console.WriteLine("Checked home folder: " + Home + (Directory.Exists(Data) ? " (Data folder present)" : " (no Data folder)"));
        Console.WriteLine("Checked settings file: " + OwnIni + (File.Exists(OwnIni) ? " (present)" : " (absent)"));
        var arguments = _args.Where(a => a != "-config_check").ToArray();
        if (arguments.Length > 0) Console.WriteLine("Checked arguments: " + string.Join(" ", arguments));
        Console.WriteLine("License: not licensed, eligible for 0 tenants");
        return 0;
    }

    private static int Install()
    {
        var services = Environment.GetEnvironmentVariable("MELLABEX_SERVICES");
        if (string.IsNullOrEmpty(services)) return Fail("MELLABEX_SERVICES is not set, no service manager to register with");
        Directory.CreateDirectory(services);
        File.WriteAllText(Path.Combine(services, ExeName), "Stopped");
        return Say($"Service {ExeName} installed");
    }

    private static int LicenseLocate()
    {
        var machineId = File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : "unknown";
        Console.WriteLine("Machine name: " + Environment.MachineName);
        Console.WriteLine("User: " + Environment.UserName);
        Console.WriteLine("Operating system: " + Environment.OSVersion);
        Console.WriteLine("Processors: " + Environment.ProcessorCount);
        Console.WriteLine("Machine id: " + machineId);
        return 0;
    }
}
