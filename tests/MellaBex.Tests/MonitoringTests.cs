using System;
using System.IO;
using System.Linq;
using System.Net;
using MellaBex.Form;
using MellaBex.Lib.Configuration;
using Xunit;

namespace MellaBex.Tests
{
    /// <summary>The Add to Monitoring tab (PRTG connection, adding, abort, InfluxDB) and the licence request.</summary>
    public partial class WizardTests
    {
        private System.Diagnostics.Process _server;

        private string AutomationIni => Path.Combine(_dir, "PRTG", "EXEXML", "PrtgAutomation", "QuavaniaPrtgAutomation.ini");

        /// <summary>Discovers Exchange, applies the chosen sensors and saves the PRTG connection to the server stand-in.</summary>
        private System.Diagnostics.Process ReadyToAdd(string password)
        {
            var server = Sandbox.StartPrtgServer(_dir, "prtgadmin", "secret");
            ApplyResults("Exchange ActiveSync", "Mail", "exch01");
            var port = new IniHandler().Read(AutomationIni, "Connections")["PRTG_PORT"];
            Ui.Run(() =>
            {
                _form.TabControl.SelectedIndex = 5;
                _form.UsertextBox.Text = "prtgadmin";
                _form.ServerTextBox.Text = "127.0.0.1";
                _form.PortTextBox.Text = port;
                _form.HttpsComboBox.SelectedIndex = 1;
                _form.PasswordHashTextBox.Text = password;
                _form.AddToPrtgApplyButton.PerformClick();
            });
            return server;
        }

        /// <summary>Discovers a product and applies its results, which opens the last tab.</summary>
        private void ApplyResults(string product, params string[] boxes)
        {
            Choose(product, boxes);
            Discover();
            Ui.Run(() => { _form.SearchBox.Text = "Devices"; _form.SelectAllFilteredCheckbox.Checked = true; _form.SearchBox.Text = ""; _form.DiscoveryResultApplyButton.PerformClick(); });
            lock (Ui.Messages) Ui.Messages.Clear();
        }

        private static string ServerTable(string port)
        {
            using (var client = new WebClient()) return client.DownloadString($"http://127.0.0.1:{port}/api/table.htm");
        }

        [Fact]
        public void AddToMonitoringPutsTheSelectedSensorsUnderTheGroupAndOpensTheReport()
        {
            _server = ReadyToAdd("secret");
            var connections = new IniHandler().Read(AutomationIni, "Connections");
            Assert.Equal("0", connections["HTTPS_CONNECTION"]);
            Assert.True(Ui.Run(() => _form.AddToPrtgButton.Enabled));

            lock (Ui.Messages) Ui.Messages.Clear();
            Ui.Run(() => _form.AddToPrtgButton.PerformClick());
            Assert.True(Ui.MessageSeen("Current Parent group is Mail"));
            Ui.WaitFor(() => Ui.MessageSeen("Adding to prtg Completed"));
            var table = ServerTable(connections["PRTG_PORT"]).Split('\n');
            Assert.Contains("sensor Mail|exch01|ActiveSync Devices", table);
            Assert.Contains("sensor Mail|exch01|ActiveSync Utilization", table);
            Assert.Equal(2, table.Count(l => l.StartsWith("sensor")));
            Assert.Contains("Added", Ui.Run(() => _form.AddToPrtgTextBox.Text));
            var report = Path.Combine(_dir, "PRTG", "EXEXML", "PrtgAutomation", "QuavaniaPrtgAutomation.html");
            Ui.WaitFor(() => File.Exists(Path.Combine(_dir, "opened.txt")));
            Assert.Equal(report, File.ReadAllText(Path.Combine(_dir, "opened.txt")).Trim());
            Assert.Contains("sensor Mail|exch01|ActiveSync Devices", File.ReadAllText(report));
        }

        [Fact]
        public void AddToMonitoringStopsWhenThePasshashIsRefused()
        {
            _server = ReadyToAdd("wrong");
            Ui.Run(() => _form.AddToPrtgButton.PerformClick());
            Ui.WaitFor(() => Ui.MessageSeen("An error occurred while getting PRTG pass hash"));
            Assert.DoesNotContain("sensor", ServerTable(new IniHandler().Read(AutomationIni, "Connections")["PRTG_PORT"]));
        }

        [Fact]
        public void AbortEndsTheRunningAutomationTool()
        {
            _server = ReadyToAdd("secret");
            Environment.SetEnvironmentVariable("MELLABEX_TOOL_DELAY_MS", "1500");
            Ui.Run(() => _form.AddToPrtgButton.PerformClick());
            var log = Path.Combine(Sandbox.ProgramFolder, "AddToPrtg.log");
            Ui.WaitFor(() => File.Exists(log) && File.ReadAllText(log).Contains("NewTarget"));
            Ui.Run(() => _form.AddToPrtgAbort.PerformClick());
            System.Threading.Thread.Sleep(2000);
            Assert.DoesNotContain("NewUpdate", File.ReadAllText(log));
            Assert.False(Ui.MessageSeen("Adding to prtg Completed"));
        }

        [Fact]
        public void ConnectionSettingsAreChecked()
        {
            ApplyResults("Exchange ActiveSync", "Mail", "exch01");
            Ui.Run(() =>
            {
                _form.TabControl.SelectedIndex = 5;
                _form.PortTextBox.Text = "80a";
                _form.AddToPrtgApplyButton.PerformClick();
            });
            Assert.True(Ui.MessageSeen("The port you have entered is not a valid Number"));
            Ui.Run(() => { _form.PortTextBox.Text = "80"; _form.UsertextBox.Text = ""; _form.AddToPrtgApplyButton.PerformClick(); });
            Assert.True(Ui.MessageSeen("One or more arguments are missing"));
            Ui.Run(() => _form.ServerTextBox.Text = "corp.my-prtg.com");
            Assert.True(Ui.Run(() => _form.PasshashRadioButton.Checked && !_form.PasswordRadioButton.Enabled));
        }

        [Fact]
        public void InfluxSettingsAreSavedToTheBackendWithPrtgOff()
        {
            ApplyResults("Azure Office365 Status", "Cloud", "tenant-1", "client-1", "secret-1");
            // A first save (declined) reads the backend ini before the PRTG switch rewrites it.
            Ui.Answers.Enqueue(System.Windows.Forms.DialogResult.No);
            Ui.Run(() => { _form.TabControl.SelectedIndex = 5; _form.AddToPrtgApplyButton.PerformClick(); });
            Assert.True(Ui.MessageSeen("Are you sure you want to save the settings?"));
            Ui.Run(() => _form.PrtgIntegrationCheckBox.Checked = false);
            Ui.Run(() =>
            {
                _form.TabControl.SelectedIndex = 5;
                _form.URLTextBox.Text = "not a url";
                _form.AddToPrtgApplyButton.PerformClick();
            });
            Assert.True(Ui.MessageSeen("The URL you have entered is not valid"));
            Ui.Run(() =>
            {
                _form.URLTextBox.Text = "http://127.0.0.1:8086";
                _form.TokenTextBox.Text = "token-1";
                _form.OrganizationTextBox.Text = "org-1";
                _form.BucketTextBox.Text = "bucket-1";
                _form.AddToPrtgApplyButton.PerformClick();
            });
            var backend = Path.Combine(_dir, "QuavaNia", "common", "QuavaniaBackend.ini");
            var influx = new IniHandler().Read(backend, "INFLUX");
            Assert.Equal("bucket-1", influx["BUCKET"]);
            Assert.Equal("influx", new IniHandler().Read(backend, "OPERATIONAL")["SENSOR_MODE"]);
            Assert.Equal("http://127.0.0.1:8086", influx["URL"]);
        }

        [Fact]
        public void LicenceRequestShowsTheMachineIdentification()
        {
            Ui.Run(() => { _form.TabControl.SelectedIndex = 0; _form.requestButton.PerformClick(); });
            var window = Ui.Run(() => Ui.OpenForm<ConfigurationCheck>(f => f.Text == "License results"));
            Assert.Contains("Machine name: " + Environment.MachineName, Ui.Run(() => window.Controls[0].Text));
            Assert.Contains("Please send the information above", Ui.Run(() => window.Controls[0].Text));
            Ui.Run(() => window.Close());
        }
    }
}
