// Stand-in for the sensor-pack command-line tools (and the licence-locate tool). One program,
// copied into each product home under the product's exe names. It answers the command lines the
// wizard builds, computes its result files from its arguments and the files the wizard wrote,
// tails progress into <exe name>.log beside itself, stops when abort.txt appears, registers its
// service in the service-manager stand-in's folder on -install, and answers every licence question
// with "not licensed". Credentials the tools are given are stored in <name>_credentials.cred files
// (Creds/ for Linux and Cisco ACI); the modes that write for the standalone backend find its
// folder in MELLABEX_BACKEND_DIR and its SENSOR_MODE in the backend ini there.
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
        if (ExeName.IndexOf("PrtgAutomation", StringComparison.OrdinalIgnoreCase) >= 0) return PrtgAutomation.Run(Home, ExeName);
        if (Has("-licstatus")) return Say("<prtg>\n<result>\n<Channel>QuavaNia License Max Tenants</Channel>\n<Value>0</Value>\n</result>\n<text>not licensed: no license key is installed</text>\n</prtg>");
        if (Arg("-enc_data") != null) return Say(Encode(Arg("-enc_data")));
        if (Has("-config_check")) return ConfigCheck();
        if (Has("-setcred")) return StoreCredentials(Path.Combine(Home, "Creds"), Arg("-ip") ?? "default", Arg("-user"), Arg("-pass"));
        if (string.Equals(Arg("-mode"), "passupdate", StringComparison.OrdinalIgnoreCase)) return StoreCredentials(Home, Has("-default") ? "default" : Arg("-ip"), Arg("-user"), Arg("-password"));
        if (Arg("-cloud") != null) return StoreCredentials(Home, Arg("-cloud"), Arg("-username"), Arg("-password"));
        if (Arg("-paramFile") != null) return ThreePar();
        if (string.Equals(Arg("-mode"), "discovery", StringComparison.OrdinalIgnoreCase)) return Brocade();
        if (Arg("-cluster") != null && !Has("-discovery")) return StoreCredentials(Path.Combine(Home, "Creds"), Arg("-cluster"), Arg("-username"), Arg("-password"));
        if (Has("-insight")) return AzureInsights();
        if (Has("-discovery") && Arg("-exch_dev_name") != null) return ExchangeActiveSync();
        if (Has("-discovery") && Arg("-exch_group") != null) return Office365Status();
        if (Has("-discovery") && Arg("-sub") != null) return Azure();
        if (Has("-discovery") && Arg("-cluster") != null) return CiscoAci();
        if (Has("-discovery") && Arg("-group") != null) return NewRelic();
        if (Has("-discovery") && (Has("-all") || Has("-all_no_int") || Has("-uplink"))) return Juniper();
        if (Has("-discovery") && Arg("-node") != null) return Kubernetes();
        if (Has("-discovery") && Has("-outmode")) return Linux();
        Console.WriteLine("Unknown command line: " + string.Join(" ", args));
        return 2;
    }

    private static bool Has(string flag) => _args.Any(a => string.Equals(a, flag, StringComparison.OrdinalIgnoreCase));

    internal static string Arg(string name)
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

    /// <summary>Milliseconds each step of a tool's work takes.</summary>
    internal static readonly int Delay = int.TryParse(Environment.GetEnvironmentVariable("MELLABEX_TOOL_DELAY_MS"), out var ms) ? ms : 300;

    /// <summary>Appends a line to a log the wizard tails (21-character prefix).</summary>
    internal static void LogTo(string log, string text) =>
        File.AppendAllText(log, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "  " + text + Environment.NewLine);

    /// <summary>Writes a line to the output and to the tool's own log.</summary>
    private static void Log(string text)
    {
        Console.WriteLine(text);
        LogTo(Path.Combine(Home, ExeName + ".log"), text);
    }

    /// <summary>Reports progress over the given steps; false when the abort file appeared.</summary>
    private static bool Work(int steps)
    {
        Log("NewTarget: " + steps);
        for (var step = 1; step <= steps; step++)
        {
            Thread.Sleep(Delay);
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

    /// <summary>Writes Data/&lt;file&gt;, and in influx mode also the backend's queue file (default: the same name).</summary>
    private static int WriteResult(string file, string group, IEnumerable<string> devices, IEnumerable<string> sensors, bool discDev, string queueFile = null)
    {
        var lines = new List<string> { $"Group:Name:{group},ParentGroup:{group}" };
        foreach (var device in devices)
        {
            lines.Add($"Dev:Name:{device},ParentGroup:{group}");
            if (discDev) lines.Add($"DiscDev:Name:{device},ParentGroup:{group}");
            // A sensor given as "name,bandwidth,status" carries the fields the policies match.
            lines.AddRange(sensors.Select(s => s.Split(',')).Select(s => $"Sensor:Name:{s[0]},DeviceName:{device},ParentGroup:{group},Interval:300,EXE:{ExeName}.exe -dev \"{device}\" -sensor \"{s[0]}\"" + (s.Length > 1 ? "," + s[1] + "," + s[2] : "")));
        }
        var queue = QueueFolder();
        if (queue != null) Write(Path.Combine(queue, queueFile ?? file), lines);
        return Write(Path.Combine(Data, file), lines);
    }

    private static int Write(string path, List<string> lines)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllLines(path, lines);
        Log($"Discovered {lines.Count(l => l.StartsWith("Sensor"))} sensors, wrote {Path.GetFileName(path)}");
        return 0;
    }

    /// <summary>The backend's queue folder when its SENSOR_MODE is influx (results go there), else null.</summary>
    private static string QueueFolder()
    {
        var backend = Environment.GetEnvironmentVariable("MELLABEX_BACKEND_DIR") ?? "";
        var mode = Ini(Path.Combine(backend, "QuavaniaBackend.ini"), "OPERATIONAL");
        return mode.TryGetValue("SENSOR_MODE", out var value) && value == "influx" ? Path.Combine(backend, "QueueScheduler") : null;
    }

    /// <summary>The tools keep secrets as hex of the bytes xor 0x5A, never in plain text.</summary>
    internal static string Encode(string value) => string.Concat(System.Text.Encoding.UTF8.GetBytes(value ?? "").Select(b => (b ^ 0x5A).ToString("x2")));

    private static string Decode(string hex) => System.Text.Encoding.UTF8.GetString(Enumerable.Range(0, hex.Length / 2).Select(i => (byte)(Convert.ToByte(hex.Substring(i * 2, 2), 16) ^ 0x5A)).ToArray());

    private static int StoreCredentials(string folder, string name, string user, string password)
    {
        if (string.IsNullOrEmpty(user) || string.IsNullOrEmpty(password)) return Fail("a user and a password are needed");
        Directory.CreateDirectory(folder);
        File.WriteAllLines(Path.Combine(folder, (string.IsNullOrEmpty(name) ? "default" : name) + "_credentials.cred"),
            new[] { "user=" + user, "password=" + Encode(password), "sudo=" + Has("-sudo"), "keys=" + Arg("-ppkkey") + ";" + Arg("-privkey") });
        return Say($"Credentials stored for {(string.IsNullOrEmpty(name) ? "default" : name)}");
    }

    private static string Credentials(string folder, params string[] names) =>
        names.Where(n => !string.IsNullOrEmpty(n)).Select(n => Path.Combine(folder, n + "_credentials.cred")).FirstOrDefault(f => File.Exists(f) && new FileInfo(f).Length > 0);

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

    /// <summary>The tenant's keys (plain or encrypted) from the ini's [AUTH] and the profiles file.</summary>
    private static string AzureKey(string prefix, string key)
    {
        var keys = Ini(OwnIni, "AUTH").Concat(Ini(Path.Combine(Home, "Profiles.ini"), "PROFILES")).ToDictionary(k => k.Key, k => k.Value);
        if (keys.TryGetValue(prefix + key + "_ENCRYPTED", out var encrypted) && encrypted.Length > 0) return Decode(encrypted);
        return keys.TryGetValue(prefix + key, out var plain) ? plain : "";
    }

    private static int Azure()
    {
        var prefix = Arg("-tenant") == null ? "" : Arg("-tenant") + "_";
        var tenant = AzureKey(prefix, "AZURE_TENANT");
        if (new[] { AzureKey(prefix, "AZURE_AD_ID"), AzureKey(prefix, "AZURE_PASS"), tenant }.Any(v => v.Length == 0))
        {
            Log($"Tenant {prefix}has no App ID, Secret Key or Tenant; nothing discovered");
            return 1;
        }
        var id = tenant.Length > 4 ? tenant.Substring(tenant.Length - 4) : tenant;
        var subscriptions = Arg("-sub") == "-All" ? new[] { $"Production-{id}", $"Development-{id}" } : new[] { Arg("-sub") };
        if (!Work(subscriptions.Length * 2)) return 1;
        // The insights list keeps the rows (and the API keys the user typed) of earlier runs.
        var list = Path.Combine(Home, prefix + "InsightsList.csv");
        var insights = File.Exists(list) ? File.ReadAllLines(list).ToList() : new List<string>();
        foreach (var sub in subscriptions)
        {
            var lines = new List<string> { $"Group:Name:{sub},Subscription:{sub}&ParentParentGroup:Azure" };
            foreach (var group in new[] { "Scheduler", "VirtualMachines" } .Concat(Arg("-offerid") != null ? new[] { "Billing" } : new string[0]))
            {
                var device = $"{group.ToLower()}-{id}";
                lines.Add($"Group:Name:{group},Subscription:{sub}&ParentParentGroup:{sub}");
                lines.Add($"Dev:Name:{device},ParentGroup:{group}&Group:{sub}");
                var sensors = group == "Billing" ? new[] { $"Cost {Arg("-currency")} {Arg("-country_code")} {Arg("-offerid")}" } : new[] { group + " Availability", group + " Utilization", group + " Jobs Failed" };
                lines.AddRange(sensors.Select(n => $"Sensor:Name:{n},DeviceName:{device},ParentGroup:{group}&Group:{sub},Interval:300,EXE:{ExeName}.exe -sub \"{sub}\" -sensor \"{n}\""));
            }
            Write(Path.Combine(Data, $"{prefix}{sub}DiscoveryData.csv"), lines);
            if (!insights.Any(l => l.StartsWith(sub + ","))) insights.Add($"{sub},{Guid.NewGuid()},,{sub.ToLower()}-insights");
        }
        File.WriteAllLines(list, insights);
        File.WriteAllText(Path.Combine(Home, (Has("-update") ? "999_" : "") + "Quavania_Azure_types.dat"), string.Join(Environment.NewLine, "Scheduler", "VirtualMachines", Has("-update") ? "format=2" : "format=1"));
        if (Has("-update")) File.WriteAllText(Path.Combine(Home, "amx_azure.updated"), DateTime.Now.ToString("s"));
        return AzureReport(subscriptions.Length + " subscriptions discovered for tenant " + prefix + tenant);
    }

    private static int AzureReport(string text)
    {
        var report = Path.Combine(Home, "Logs", "AzureDiscoveryReport.html");
        Directory.CreateDirectory(Path.GetDirectoryName(report));
        File.WriteAllText(report, $"<html><body><p>{text}</p></body></html>");
        Log("Wrote Report to " + report);
        return 0;
    }

    /// <summary>-insight: for every tenant's insights list (N_InsightsList.csv, unprefixed for the first), one App Insights
    /// device per listed insight that has an API key, put into that tenant's subscription file in place of earlier ones.</summary>
    private static int AzureInsights()
    {
        var tenants = Directory.GetFiles(Home, "*InsightsList.csv").Select(f => (Prefix: Path.GetFileName(f).Replace("InsightsList.csv", ""),
            Rows: File.ReadAllLines(f).Select(l => l.Split(',')).Where(r => r.Length == 4 && r[2].Length > 0).ToList())).ToList();
        var count = tenants.Sum(t => t.Rows.Count);
        if (count == 0)
        {
            Log("No App Insights with an API key in any InsightsList.csv; nothing discovered");
            return 1;
        }
        if (!Work(count)) return 1;
        foreach (var (prefix, rows) in tenants)
        {
            var sensors = new List<string>();
            foreach (var sub in rows.GroupBy(r => r[0]))
            {
                var lines = new List<string> { $"Group:Name:AppInsights,Subscription:{sub.Key}&ParentParentGroup:{sub.Key}" };
                foreach (var row in sub)
                {
                    lines.Add($"Dev:Name:{row[3]},ParentGroup:AppInsights&Group:{row[0]}");
                    lines.AddRange(new[] { "Requests", "Failed Requests", "Availability" }.Select(n => $"Sensor:Name:{row[3]} {n},DeviceName:{row[3]},ParentGroup:AppInsights&Group:{row[0]},Interval:300,EXE:{ExeName}.exe -insight \"{row[1]}\" -sensor \"{n}\""));
                }
                var file = Path.Combine(Data, prefix + sub.Key + "DiscoveryData.csv");
                File.WriteAllLines(file, (File.Exists(file) ? File.ReadAllLines(file).Where(l => !l.Contains("AppInsights")) : new string[0]).Concat(lines));
                sensors.AddRange(lines);
            }
            File.WriteAllLines(Path.Combine(Home, prefix + "Insights.csv"), sensors);
        }
        return AzureReport(count + " App Insights discovered");
    }

    private static int ThreePar()
    {
        var ip = Arg("-ip");
        var settings = Ini(Path.Combine(Home, Arg("-paramFile")), "DISCOVERY");
        if (!Has("-demo") && (Uri.CheckHostName(ip) == UriHostNameType.Unknown || Credentials(Home, ip, "default") == null))
            return Say($"Cannot connect to 3PAR {ip}: no stored credentials or the address is not valid");
        if (!Work(3)) return 1;
        var device = settings.TryGetValue("DEVICE_NAME", out var name) && name.Length > 0 ? name : ip;
        return WriteResult(ip + "DiscoveryData.csv", settings["TARGET_PRTG_GROUP_NAME"], new[] { device },
            new[] { "3PAR Health", "3PAR Capacity Utilization", "3PAR Volumes", "3PAR Ports" }, false);
    }

    private static int NewRelic()
    {
        var settings = Ini(OwnIni, "");
        if (!settings.TryGetValue("NEW_RELIC_API_KEY", out var key) || key.Length == 0) return Fail("NEW_RELIC_API_KEY is missing in " + OwnIni);
        if (settings.TryGetValue("PROXY_SERVER", out var proxy) && proxy.Length > 0) Log($"Connecting through proxy {proxy}:{settings["PROXY_PORT"]}");
        if (!Work(2)) return 1;
        return WriteResult(Arg("-group") + "DiscoveryData.csv", Arg("-group"), new[] { Arg("-node") },
            new[] { "Apdex Score", "Throughput", "Response Time", "NewRelic Utilization" }, false);
    }

    /// <summary>Devices of new_list / a device list: "ip,name" lines; null when the first line holds no address.</summary>
    private static List<string[]> DeviceList(string file) =>
        File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split(',')).Where(r => r.Length == 2 && r[0].Length > 0).ToList() : new List<string[]>();

    private static int Juniper()
    {
        var list = DeviceList(Path.Combine(Home, "new_list"));
        // In single mode new_list holds the MIST user and password instead of devices.
        var devices = list.Where(r => System.Net.IPAddress.TryParse(r[0], out _)).Select(r => r[1]).ToList();
        if (devices.Count == 0)
        {
            if (list.Count == 0 || Credentials(Home, "mist", "cso") == null) return Fail("no MIST or CSO credentials are stored");
            var org = list[0][0].Split('@')[0];
            devices = new List<string> { org + "-core-01", org + "-access-01" };
        }
        if (!Work(devices.Count)) return 1;
        var sensors = new List<string>();
        if (!Has("-uplink")) sensors.AddRange(new[] { "Summary", "System Health CPU", "System Health Memory" });
        if (Has("-all")) sensors.Add("Interface ge-0/0/1,1G,up");
        if (Has("-all") || Has("-uplink")) sensors.Add("Uplink Interface xe-0/1/0,10G,up");
        return WriteResult("Juniper_device_discovery.csv", "Juniper", devices, sensors, false);
    }

    private static int Brocade()
    {
        var group = Arg("-group");
        var devices = Arg("-discovery_list") != null ? DeviceList(Arg("-discovery_list").Replace('\\', '/')) : new List<string[]> { new[] { Arg("-ip"), Arg("-devicename") } };
        var sensors = new[] { "Fabric Summary", "Fabric Stats", "Port 1 Traffic,16G,Online", "Port 2 Traffic,8G,Offline" };
        foreach (var device in devices)
        {
            if (!Has("-demo") && Credentials(Home, device[0]) == null) return Fail($"no credentials are stored for {device[0]}, run -mode passupdate first");
            if (!Work(2)) return 1;
            WriteResult(device[0] + "DiscoveryData.csv", group, new[] { device[1] }, sensors, false);
        }
        return 0;
    }

    private static int CiscoAci()
    {
        var name = Arg("-cluster");
        var clusters = File.Exists(Path.Combine(Home, "Clusters.json")) ? File.ReadAllText(Path.Combine(Home, "Clusters.json")) : "";
        string Field(string key, string value) => $"\"{key}\"\\s*:\\s*{value}";
        var cluster = System.Text.RegularExpressions.Regex.Matches(clusters, "\\{[^{}]*\\}").Cast<System.Text.RegularExpressions.Match>().Select(m => m.Value)
            .FirstOrDefault(c => System.Text.RegularExpressions.Regex.IsMatch(c, Field("name", "\"" + System.Text.RegularExpressions.Regex.Escape(name) + "\"")));
        if (cluster == null) return Fail($"cluster \"{name}\" is not in Clusters.json");
        if (Credentials(Path.Combine(Home, "Creds"), name) == null) return Fail($"no credentials are stored for cluster \"{name}\"");
        var ips = System.Text.RegularExpressions.Regex.Match(cluster, Field("ip", "\\[([^\\]]*)\\]")).Groups[1].Value.Split(',').Select(i => i.Trim(' ', '"', '\r', '\n')).Where(i => i.Length > 0).ToList();
        var group = System.Text.RegularExpressions.Regex.Match(cluster, Field("prtg group", "\"([^\"]*)\"")).Groups[1].Value;
        if (!Work(ips.Count)) return 1;
        return WriteResult("APIC_device_discovery.csv", group, ips.Select(i => "apic-" + i),
            new[] { "Fabric Summary", "Fabric Stats", "Health Score", "Interface eth1/1 (10G),10G,up", "Interface eth1/2 (1G),1G,down" }, false);
    }

    private static int Linux()
    {
        var creds = Path.Combine(Home, "Creds");
        var devices = DeviceList(Path.Combine(Home, "DeviceList.csv"))
            .Where(d => Credentials(creds, d[1], d[0], "default") != null || File.Exists(Path.Combine(creds, d[0] + ".pem")) && File.Exists(Path.Combine(creds, d[0] + ".ppk"))).ToList();
        if (devices.Count == 0) return Fail("no device of DeviceList.csv has credentials");
        if (!Work(devices.Count)) return 1;
        foreach (var device in devices)
        {
            // The advanced sensors list what runs on this machine, as the device's own view.
            File.WriteAllLines(Path.Combine(Data, "LinuxProcListData.dat"), Directory.GetDirectories("/proc").Select(d => Path.Combine(d, "cmdline")).Where(File.Exists)
                .Select(f => { try { return File.ReadAllText(f).Split('\0'); } catch (IOException) { return new string[0]; } }).Where(c => c[0].Length > 0)
                .Select(c => $"{device[1]};;;{Environment.UserName};;;{Path.GetFileName(c[0])};;;{string.Join(" ", c.Skip(1)).Trim()}").Distinct().Take(50));
            File.WriteAllLines(Path.Combine(Data, "LinuxUsersListData.dat"), File.ReadAllLines("/etc/passwd").Select(l => $"{device[1]};;;{l.Split(':')[0]}"));
            File.WriteAllLines(Path.Combine(Data, "LinuxSrvsListData.dat"), (Directory.Exists("/etc/init.d") ? Directory.GetFiles("/etc/init.d") : new string[0]).Select(f => $"{device[1]};;;{Path.GetFileName(f)}.service"));
        }
        var sensors = new[] { "CPU Load", "Memory Usage", "Disk Free /", "Network eth0", "Linux Utilization" };
        return WriteResult("LinuxDiscoveryData.csv", "Quavania_Linux", devices.Select(d => d[1]), sensors, false, "60_Quavania-Linux-Discovery.txt");
    }

    private static int Kubernetes()
    {
        var node = Arg("-node");
        var ip = DeviceList(Path.Combine(Home, "DeviceList.csv")).Where(d => d[1] == node).Select(d => d[0]).FirstOrDefault();
        var token = new[] { node, ip }.Where(n => n != null).Select(n => Path.Combine(Home, "Creds", n + ".token")).FirstOrDefault(File.Exists);
        if (token == null) return Fail($"no token is stored for node {node}");
        if (!Work(2)) return 1;
        return WriteResult("KubeDiscoveryData.csv", "Kubernetes", new[] { node }, new[] { "Pods Running", "Node CPU Load", "Node Memory Usage", "Kubernetes Utilization" }, false, "60_Quavania-Linux-Kubernetes.txt");
    }

    private static int ConfigCheck()
    {
        Console.WriteLine("Checked home folder: " + Home + (Directory.Exists(Data) ? " (Data folder present)" : " (no Data folder)"));
        Console.WriteLine("Checked settings file: " + OwnIni + (File.Exists(OwnIni) ? " (present)" : " (absent)"));
        var arguments = _args.Where(a => a != "-config_check").ToArray();
        if (arguments.Length > 0) Console.WriteLine("Checked arguments: " + string.Join(" ", arguments));
        var stored = Credentials(Home, Arg("-ip"));
        if (stored != null && Arg("-user") != null)
            Console.WriteLine($"Credentials for {Arg("-ip")}: " + (File.ReadAllLines(stored).Take(2).SequenceEqual(new[] { "user=" + Arg("-user"), "password=" + Encode(Arg("-password")) }) ? "match the stored ones" : "do not match the stored ones"));
        Console.WriteLine("License: not licensed, eligible for 0 tenants");
        return 0;
    }

    private static int Install()
    {
        var services = Environment.GetEnvironmentVariable("MELLABEX_SERVICES");
        if (string.IsNullOrEmpty(services)) return Fail("MELLABEX_SERVICES is not set, no service manager to register with");
        Directory.CreateDirectory(services);
        // A service exe "<Product>Service" installs the service "<Product>".
        var name = ExeName.EndsWith("Service") ? ExeName.Substring(0, ExeName.Length - 7) : ExeName;
        File.WriteAllText(Path.Combine(services, name), "Stopped");
        return Say($"Service {name} installed");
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
