using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using MellaBex.Lib;
using MellaBex.Lib.Configuration;
using MellaBex.Lib.csv;
using MellaBex.Lib.Validations;
using Xunit;

namespace MellaBex.Tests
{
    public class ValidatorTests
    {
        [Fact]
        public void FieldsNeedAValueEach()
        {
            Assert.True(Validator.ValidateFields("a", "b"));
            Assert.False(Validator.ValidateFields("a", ""));
            Assert.False(Validator.ValidateFields(" ", "b"));
            Assert.False(Validator.ValidateFields("a", null));
        }

        [Fact]
        public void AddressesAndNamesAreChecked()
        {
            Assert.True(Validator.ValidateIp("10.0.0.5"));
            Assert.False(Validator.ValidateIp("10.0.0"));
            Assert.True(Validator.ValidateIpPort("10.0.0.5:8080"));
            Assert.False(Validator.ValidateIpPort("10.0.0.5"));
            Assert.False(Validator.ValidateIpPort("proxy:80"));
            Assert.True(Validator.ValidateHostname("srv-01.example"));
            Assert.False(Validator.ValidateHostname("srv 01"));
            Assert.True(Validator.ValidateCorrectFormat("srv_01.a-b"));
            Assert.False(Validator.ValidateCorrectFormat("srv/01"));
            Assert.True(Validator.CheckURLValid("https://influx:8086"));
            Assert.False(Validator.CheckURLValid("ftp://influx"));
            Assert.False(Validator.CheckURLValid("influx:8086/x"));
        }

        [Fact]
        public void IntegrationsFollowInstalledFilesAndFlags()
        {
            var dir = Sandbox.NewFolder();
            var conf = new DiscoveryAutomationConfiguration
            {
                PrtgAutomationExe = Path.Combine(dir, "prtg.exe"), PrtgAutomationIni = Path.Combine(dir, "prtg.ini"),
                BackendHome = Path.Combine(dir, "backend.ini"), PRTG_Enabled = "true", InfluxDB_Enabled = "true"
            };
            Assert.False(Validator.ValidateFiles(conf, out _, out _));
            Assert.False(Validator.ValidateExistingFiles(out var missing, conf.BackendHome));
            Assert.Contains("backend.ini", missing);

            File.WriteAllText(conf.PrtgAutomationExe, "");
            File.WriteAllText(conf.PrtgAutomationIni, "");
            Assert.True(Validator.ValidateFiles(conf, out var prtg, out var influx));
            Assert.True(prtg);
            Assert.False(influx);

            File.WriteAllText(conf.BackendHome, "");
            conf.PRTG_Enabled = "false";
            Assert.True(Validator.ValidateFiles(conf, out prtg, out influx));
            Assert.False(prtg);
            Assert.True(influx);
        }
    }

    public class FileHelpMethodsTests
    {
        [Fact]
        public void ReplaceInFileReplacesOldByNew()
        {
            var file = Path.Combine(Sandbox.NewFolder(), "out.csv");
            File.WriteAllText(file, "Dev:Name:old,ParentGroup:old\n");
            FileHelpMethods.ReplaceInFile("old", "new", file);
            Assert.Equal("Dev:Name:new,ParentGroup:new\n", File.ReadAllText(file));
        }

        [Fact]
        public void BackupsKeepTheNewestGenerations()
        {
            var dir = Sandbox.NewFolder();
            var backups = Path.Combine(dir, "BackUp");
            for (var i = 0; i < 3; i++)
            {
                var file = Path.Combine(dir, "result.csv");
                File.WriteAllText(file, "run " + i);
                FileHelpMethods.MoveAll(backups, new List<string> { file, Path.Combine(dir, "missing.csv") });
                Assert.False(File.Exists(file));
                Thread.Sleep(5);
            }
            // Runs with nothing to back up make no generation that would push the real ones out.
            for (var i = 0; i < 2; i++, Thread.Sleep(5))
                FileHelpMethods.MoveAll(backups, new List<string> { Path.Combine(dir, "missing.csv") });
            FileHelpMethods.DeleteOldestDirectory(2, backups);
            var kept = Directory.GetDirectories(backups).OrderBy(d => d).ToArray();
            Assert.Equal(2, kept.Length);
            Assert.Equal("run 1", File.ReadAllText(Path.Combine(kept[0], "result.csv")));
            Assert.Equal("run 2", File.ReadAllText(Path.Combine(kept[1], "result.csv")));
        }

        [Fact]
        public void ResultFilesEmptyForAFileAndAFolder()
        {
            var dir = Sandbox.NewFolder();
            var file = Path.Combine(dir, "sensors.csv");
            Assert.True(FileHelpMethods.ResultFilesEmpty(file));
            File.WriteAllText(file, "\n");
            Assert.True(FileHelpMethods.ResultFilesEmpty(file));
            File.WriteAllText(file, "Sensor:Name:x");
            Assert.False(FileHelpMethods.ResultFilesEmpty(file));

            var queue = Path.Combine(dir, "QueueScheduler");
            Directory.CreateDirectory(queue);
            File.WriteAllText(Path.Combine(queue, "a.json"), "");
            Assert.True(FileHelpMethods.ResultFilesEmpty(queue));
            File.WriteAllText(Path.Combine(queue, "b.json"), "{}");
            Assert.False(FileHelpMethods.ResultFilesEmpty(queue));
        }

        [Fact]
        public void KeyFilesAreRecognisedAndCopiedUnderTheIp()
        {
            var dir = Sandbox.NewFolder();
            var ppk = Path.Combine(dir, "key.ppk");
            var pem = Path.Combine(dir, "key.pem");
            File.WriteAllText(ppk, "PuTTY-User-Key-File-3: ssh-rsa\n");
            File.WriteAllText(pem, "-----BEGIN RSA PRIVATE KEY-----\nabc\n");
            Assert.True(FileHelpMethods.IsPpkFileOk(ppk));
            Assert.True(FileHelpMethods.IsPemFileOk(pem));
            Assert.False(FileHelpMethods.IsPpkFileOk(pem));
            Assert.False(FileHelpMethods.IsPemFileOk(ppk));

            var creds = Path.Combine(dir, "Creds");
            FileHelpMethods.CopyPpkAndPemToCredsFolder(creds, pem, ppk, "10.0.0.5");
            Assert.True(File.Exists(Path.Combine(creds, "10.0.0.5.pem")));
            Assert.True(File.Exists(Path.Combine(creds, "10.0.0.5.ppk")));
        }

        [Fact]
        public void OldLogIsMovedAside()
        {
            var log = Path.Combine(Sandbox.NewFolder(), "run.log");
            FileHelpMethods.ChangeFileNameToOld(log);
            File.WriteAllText(log, "first");
            FileHelpMethods.ChangeFileNameToOld(log);
            File.WriteAllText(log, "second");
            FileHelpMethods.ChangeFileNameToOld(log);
            Assert.False(File.Exists(log));
            Assert.Equal("second", File.ReadAllText(log + "_old"));
        }
    }

    public class IniAndConfigCheckTests
    {
        [Fact]
        public void LoadingTheSettingsLeavesTheFileAsWrittenAndEveryPropertyIsRequired()
        {
            var settings = Path.Combine(Sandbox.NewFolder(), "SensorAutoDisco_UI.ini");
            File.Copy(Sandbox.ShippedSettings, settings);
            var handler = new IniHandler();
            var conf = DiscoveryConfigurationLoader.Load(null, settings, handler);
            Assert.NotEqual("MonitoringOutput.csv", conf.OutputCsv);
            handler.Write(settings, "Azure", new Dictionary<string, string> { { "Exe", "QuavaniaAzure.exe" } });
            Assert.Equal("MonitoringOutput.csv", new IniHandler().Read(settings, "General")["OutputCsv"]);

            Assert.True(conf.ValidateConfiguration(out _));
            conf.QuavaNia_HomeDir = null;
            conf.LicenseLocate = null;
            Assert.False(conf.ValidateConfiguration(out var missing));
            Assert.Equal("LicenseLocate", missing);
        }

        [Fact]
        public void PaddedSensorLinesMayLeaveOutTheirParentGroup()
        {
            var file = Path.Combine(Sandbox.NewFolder(), "sensors.csv");
            File.WriteAllLines(file, new[] { "", "Sensor:Name:Cpu,DeviceName:srv1,ParentGroup:Core", "Sensor:Name:Disk,DeviceName:srv2" });
            var devices = new CsvFileDevices<GlobalCsvRecord>(file, true);
            Assert.Equal(new[] { "Core", "" }, devices.Records.Select(r => r.ParentGroup).ToArray());
        }

        [Fact]
        public void AToolWhoseOutputIsNotReadDoesNotStall()
        {
            var tool = Path.Combine(Sandbox.NewFolder(), "chatty.sh");
            File.WriteAllText(tool, "#!/bin/sh\nprintf '%70000s' ''\n");
            Sandbox.MakeExecutable(tool);
            var run = System.Threading.Tasks.Task.Run(() => Tordavex.ExecutableActivation.ExecutableActivation.Activate(tool, "", false));
            Assert.True(run.Wait(20000));
        }

        [Fact]
        public void OneArgumentReadGivesTheKeysBeforeAnyHeader()
        {
            var ini = Path.Combine(Sandbox.NewFolder(), "cache.ini");
            File.WriteAllText(ini, "API_KEY=abc\nURL=http://h/?a=b\nPAD=YWI=\n[PROXY]\nHOST=h\n");
            var data = new IniHandler().Read(ini);
            Assert.Equal("abc", data["API_KEY"]);
            Assert.Equal("http://h/?a=b", data["URL"]);
            Assert.Equal("YWI=", data["PAD"]);
            Assert.False(data.ContainsKey("HOST"));
        }

        [Fact]
        public void ConfigCheckReportsFilesAndRunsTheTool()
        {
            var home = Sandbox.NewFolder();
            var productHome = Path.Combine(home, "quavania", "Tool");
            Directory.CreateDirectory(productHome);
            var tool = Path.Combine(productHome, "tool.sh");
            File.WriteAllText(tool, "#!/bin/sh\necho checked \"$@\"\n");
            Sandbox.MakeExecutable(tool);
            var conf = new BaseConf(new Dictionary<string, string>
            {
                { "Home", "quavania/Tool" }, { "Dirs", "Logs,Data,Docs,Tool" }, { "Files", "tool.sh,tool.ini" },
                { "AbortWithFileEnabled", "false" }, { "AbortFile", "abort" }, { "Exe", "tool.sh" }
            }, new DiscoveryAutomationConfiguration { HomeDir = home }, true);

            var report = ConfigCheckerBaseConf.Validate(home, conf, "-config_check", true);

            Assert.Contains("Found file: " + tool, report);
            Assert.Contains("Missing file: " + Path.Combine(productHome, "tool.ini"), report);
            Assert.Contains("Missing folder: " + Path.Combine(home, "quavania", "Logs"), report);
            Assert.Contains("checked -config_check", report);
        }
    }
}
