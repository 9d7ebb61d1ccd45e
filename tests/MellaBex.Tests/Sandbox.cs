using System;
using System.Diagnostics;
using System.IO;

namespace MellaBex.Tests
{
    internal static class Sandbox
    {
        /// <summary>
        /// The tests run from their output folder through the console runner copied there, so this
        /// folder is where the program looks for its settings.
        /// </summary>
        public static readonly string ProgramFolder = Path.GetDirectoryName(typeof(Sandbox).Assembly.Location);
        public static readonly string Root = Path.GetFullPath(Path.Combine(ProgramFolder, "..", "..", "..", "..", ".."));
        public static readonly string ShippedSettings = Path.Combine(Root, "MellaBex.Form", "SensorAutoDisco_UI.ini");
        public static readonly string SettingsNextToProgram = Path.Combine(ProgramFolder, "SensorAutoDisco_UI.ini");

        public static string NewFolder()
        {
            var dir = Path.Combine(Path.GetTempPath(), "mellabex-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// Lays out the sandbox installation of stubs/sandbox.sh in a new folder and puts its
        /// settings next to the program; the tools' service folder and delay go to the environment.
        /// </summary>
        public static string Install()
        {
            var dir = NewFolder();
            Process.Start(new ProcessStartInfo("bash", $"\"{Path.Combine(Root, "stubs", "sandbox.sh")}\" \"{dir}\" --layout-only") { UseShellExecute = false }).WaitForExit();
            File.Copy(Path.Combine(dir, "app", "SensorAutoDisco_UI.ini"), SettingsNextToProgram, true);
            // The TaskKill stand-in, under the names Mono looks up from the program's folder.
            Process.Start(new ProcessStartInfo("bash", $"-c \"cp -r '{dir}/app/'C:* '{ProgramFolder}/'\"") { UseShellExecute = false }).WaitForExit();
            Environment.SetEnvironmentVariable("MELLABEX_SERVICES", Path.Combine(dir, "services"));
            Environment.SetEnvironmentVariable("PATH", Path.Combine(dir, "bin") + ":" + Environment.GetEnvironmentVariable("PATH"));
            Environment.SetEnvironmentVariable("MELLABEX_BACKEND_DIR", Path.Combine(dir, "QuavaNia", "common"));
            // The automation tool logs where the program tails, next to it.
            var automationIni = Path.Combine(dir, "PRTG", "EXEXML", "PrtgAutomation", "QuavaniaPrtgAutomation.ini");
            File.WriteAllText(automationIni, File.ReadAllText(automationIni).Replace(Path.Combine(dir, "app"), ProgramFolder));
            Environment.SetEnvironmentVariable("MELLABEX_TOOL_DELAY_MS", "20");
            return dir;
        }

        public static string PackHome(string dir, string product) =>
            product == "AzureOffice365Status" ? Path.Combine(dir, "QuavaNia", "SensorPacks", "quavania", product) : Path.Combine(dir, "PRTG", "EXEXML", "quavania", product);

        /// <summary>Starts the PRTG server stand-in on a free port, which the automation ini then names.</summary>
        public static Process StartPrtgServer(string dir, string user, string password)
        {
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            var port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var automationIni = Path.Combine(dir, "PRTG", "EXEXML", "PrtgAutomation", "QuavaniaPrtgAutomation.ini");
            File.WriteAllText(automationIni, File.ReadAllText(automationIni).Replace("PRTG_PORT=8085", "PRTG_PORT=" + port));
            var server = Process.Start(new ProcessStartInfo("mono", $"\"{Path.Combine(Root, "stubs", "PrtgServer", "bin", "Debug", "net48", "PrtgServer.exe")}\" {port} {user}:{password}") { UseShellExecute = false, RedirectStandardOutput = true });
            server.StandardOutput.ReadLine();
            return server;
        }

        public static void MakeExecutable(string file)
        {
            Process.Start("chmod", "+x \"" + file + "\"").WaitForExit();
        }
    }
}
