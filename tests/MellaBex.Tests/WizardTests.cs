/*
 * Drives the main wizard form as a user would against a sandbox installation and checks both the
 * form's state and the files it writes. xUnit creates a new instance for each test, so every test
 * gets a fresh installation, an empty message record and a newly opened form, and Dispose closes
 * that form afterwards. Shared helpers pick a product and fill boxes, press Apply or Discover and
 * wait for an outcome message, and read the grid back as sensor@device strings. Every control is
 * touched through Ui.Run so it runs on the single UI thread.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MellaBex.Form;
using MellaBex.Lib.Configuration;
using Xunit;

namespace MellaBex.Tests
{
    /// <summary>
    /// The wizard as a user drives it, in a sandbox installation laid out by stubs/sandbox.sh.
    /// </summary>
    public partial class WizardTests : IDisposable
    {
        /// <summary>
        /// A field initializer, so each test instance installs its own sandbox before the
        /// constructor builds the form.
        /// </summary>
        private readonly string _dir = Sandbox.Install();
        private readonly MellaBexForm _form;

        public WizardTests()
        {
            // Drops messages of earlier tests so MessageSeen only sees this test's boxes.
            lock (Ui.Messages) Ui.Messages.Clear();
            _form = Ui.Run(() => { var f = new MellaBexForm(false); f.Show(); return f; });
            // The product list may still be empty when Show returns, so tests wait until it has
            // entries.
            Ui.WaitFor(() => _form.ProductComboBox.Items.Count > 0);
        }

        public void Dispose()
        {
            // Skipped when a test has already closed the form itself.
            Ui.Run(() => { if (!_form.IsDisposed) _form.Close(); });
            if (_server != null && !_server.HasExited) _server.Kill();
        }

        /// <summary>
        /// Selects the product in both the settings and the discovery combo box, then copies the
        /// values into TextBox1 upward; boxes past the given values keep their text, so
        /// Choose("Azure") changes no text box, and at most four values fit the array.
        /// </summary>
        private void Choose(string product, params string[] boxes)
        {
            Ui.Run(() =>
            {
                // Tab 1 holds the discovery controls the tests use.
                _form.TabControl.SelectedIndex = 1;
                _form.SettingsProductsComboBox.SelectedItem = product;
                _form.ProductComboBox.SelectedItem = product;
                var textBoxes = new[] { _form.TextBox1, _form.TextBox2, _form.TextBox3, _form.TextBox4 };
                for (var i = 0; i < boxes.Length; i++) textBoxes[i].Text = boxes[i];
            });
        }

        private void Discover()
        {
            // Clearing first keeps an outcome message from an earlier run from ending the wait at
            // once.
            lock (Ui.Messages) Ui.Messages.Clear();
            // The current results object is kept so the wait below can tell a new one apart by
            // reference.
            var before = Ui.Run(() => _form.Devices);
            Ui.Run(() => { _form.TabControl.SelectedIndex = 1; _form.DiscoverButton.PerformClick(); });
            // Success, a tool failure or a missing-field check each end the wait; only on success
            // does it go on to wait for new results.
            Ui.WaitFor(() => Ui.MessageSeen("Discovery completed") || Ui.MessageSeen("Problem occurred") || Ui.MessageSeen("You must fill"));
            // The message shows before the new results are handed to the form.
            if (Ui.MessageSeen("Discovery completed")) Ui.WaitFor(() => _form.Devices != before);
        }

        /// <summary>Clicks a control as the user does, through its Click event (picture boxes too).</summary>
        private static void Click(Control control) =>
            typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });

        /// <summary>
        /// Unlike Discover it does not wait; callers assert or wait for its messages themselves.
        /// </summary>
        private void Apply()
        {
            lock (Ui.Messages) Ui.Messages.Clear();
            Ui.Run(() => { _form.TabControl.SelectedIndex = 1; _form.DiscoveryApplyButton.PerformClick(); });
        }

        /// <summary>
        /// Throws with the recorded messages when there are no results, so a failed discovery shows
        /// why instead of a null reference.
        /// </summary>
        private string[] GridSensors() => Ui.Run(() => (_form.Devices ?? throw new InvalidOperationException("No results; messages: " + string.Join(" | ", Ui.Messages))).Records.Select(r => r.Sensor + "@" + r.Device).ToArray());

        [Fact]
        public void LaunchLoadsAllNineProducts()
        {
            // Sorted so the check does not depend on the order products are loaded in.
            var names = Ui.Run(() => _form.ProductComboBox.Items.Cast<string>().OrderBy(n => n).ToArray());
            Assert.Equal(new[] { "3Par", "Azure", "Azure Office365 Status", "Brocade", "Cisco ACI", "Exchange ActiveSync", "Juniper", "Linux", "NewRelic Integration" }, names);
            Assert.Equal(9, Ui.Run(() => _form.SettingsProductsComboBox.Items.Count));
        }

        [Fact]
        public void ExchangeDiscoveryFillsTheResultsAndApplyWritesTheMonitoringFile()
        {
            // TextBox1 takes the group and TextBox2 the Exchange server, as the Credentials.ini
            // and output checks show.
            Choose("Exchange ActiveSync", "Mail", "exch01");
            // Apply is clicked without the Apply helper, so the save message is awaited here.
            Ui.Run(() => _form.DiscoveryApplyButton.PerformClick());
            Ui.WaitFor(() => Ui.MessageSeen("Details Saving"));
            var credentials = new IniHandler().Read(Path.Combine(Sandbox.PackHome(_dir, "ExchangeActiveSync"), "Credentials.ini"));
            Assert.Equal("exch01", credentials["ExchangeServer"]);

            Discover();
            Assert.Contains("ActiveSync Devices@exch01", GridSensors());
            // ActiveSync Utilization comes already selected in the results.
            Assert.True(Ui.Run(() => _form.Devices.Records.Single(r => r.Sensor == "ActiveSync Utilization").Selected));

            // The search filters the rows, select-all ticks the filtered ones, and emptying the
            // search shows every row again with the selection kept.
            Ui.Run(() => { _form.SearchBox.Text = "sync req"; _form.SelectAllFilteredCheckbox.Checked = true; _form.SearchBox.Text = ""; });
            Assert.Equal(2, Ui.Run(() => _form.Devices.Records.Count(r => r.Selected)));
            // NotContains keeps only rows lacking the text; every row names exch01, so none
            // remain.
            Ui.Run(() => { _form.NotContainsCheckBox.Checked = true; _form.SearchBox.Text = "exch01"; });
            Assert.Equal(0, Ui.Run(() => _form.CsvVisualizationDataSet.Rows.Count));
            Ui.Run(() => { _form.NotContainsCheckBox.Checked = false; _form.SearchBox.Text = ""; });
            Ui.Run(() => _form.DiscoveryResultApplyButton.PerformClick());
            // The message counts the two selected sensors.
            Assert.True(Ui.MessageSeen("Adding 2 sensors to PRTG"));
            var output = File.ReadAllLines(Path.Combine(Sandbox.ProgramFolder, "MonitoringOutput.csv"));
            Assert.Contains("Group:Name:Mail,ParentGroup:Mail", output);
            Assert.Contains(output, l => l.StartsWith("Sensor:Name:ActiveSync Sync Requests,DeviceName:exch01"));
            // ActiveSync Devices was never selected, so it is missing from the output.
            Assert.DoesNotContain(output, l => l.StartsWith("Sensor:Name:ActiveSync Devices"));

            // After applying, the form moves to tab 3, which lists the single discovered device.
            Assert.Equal(3, Ui.Run(() => _form.TabControl.SelectedIndex));
            Assert.Equal(new[] { "exch01" }, Ui.Run(() => _form.VmDiscoveryCheckboxList.Items.Cast<object>().Select(i => i.ToString()).ToArray()));
        }

        [Fact]
        public void ExchangeDiscoveryChecksFieldsAndToolErrors()
        {
            // An empty server box stops discovery at the field check.
            Choose("Exchange ActiveSync", "Mail", "");
            Discover();
            Assert.True(Ui.MessageSeen("You must fill in all the fields"));

            // A server name with a space makes the tool fail; its error text may reach the details
            // box after the failure message, hence the wait.
            Choose("Exchange ActiveSync", "Mail", "exch 01");
            Discover();
            Assert.True(Ui.MessageSeen("Problem occurred while running discovery"));
            Ui.WaitFor(() => _form.DiscoveryDetailsTextBox.Text.Contains("cannot resolve Exchange server"));
        }

        [Fact]
        public void Office365StatusSavesAndDiscoversInTheStandaloneLayout()
        {
            // The first value is the group and the second the tenant id, as the checks below show.
            Choose("Azure Office365 Status", "Cloud", "tenant-1", "client-1", "secret-1");
            Discover();
            var ini = new IniHandler().Read(Path.Combine(Sandbox.PackHome(_dir, "AzureOffice365Status"), "QuavaniaO365Status.ini"));
            Assert.Equal("tenant-1", ini["OFFICE365_TENANT_ID"]);
            // The device is named Office365 followed by the tenant id.
            Assert.Contains("Exchange Online Status@Office365 tenant-1", GridSensors());
        }

        [Fact]
        public void ConfigCheckShowsTheToolsReport()
        {
            Choose("Exchange ActiveSync", "Mail", "exch01");
            // The results window opens only when the check completes, so the test waits for it
            // before reading the report.
            Ui.Run(() => _form.ConfigCheck_button.PerformClick());
            Ui.WaitFor(() => Ui.OpenForm<ConfigurationCheck>(f => f.Text == "Configuration Check Results") != null);
            var window = Ui.Run(() => Ui.OpenForm<ConfigurationCheck>(f => f.Text == "Configuration Check Results"));
            Assert.Contains("Checked arguments: -exch_dev_name exch01", Ui.Run(() => window.Controls[0].Text));
            Assert.DoesNotContain("Missing", Ui.Run(() => window.Controls[0].Text));
            Ui.Run(() => window.Close());
        }

        [Fact]
        public void CancelWritesTheAbortFileAndStopsTheTool()
        {
            // The delay keeps the tool running long enough for the second click and the cancel to
            // happen mid-run.
            Environment.SetEnvironmentVariable("MELLABEX_TOOL_DELAY_MS", "1000");
            Choose("Exchange ActiveSync", "Mail", "exch01");
            Ui.Run(() => _form.DiscoverButton.PerformClick());
            var log = Path.Combine(Sandbox.PackHome(_dir, "ExchangeActiveSync"), "QuavaniaEAS.log");
            // The log file appearing shows the tool has started.
            Ui.WaitFor(() => File.Exists(log));
            // A second click while the tool runs starts no second run.
            Ui.Run(() => _form.DiscoverButton.PerformClick());
            // Gives a second run time to start had the second click launched one; the single
            // NewTarget line below rules that out.
            System.Threading.Thread.Sleep(1500);
            Ui.Run(() => _form.CancelButtonDiscovery.PerformClick());
            // Cancel writes Abort into abort.txt in the pack folder and hides the cancel button at
            // once.
            Assert.Equal("Abort", File.ReadAllText(Path.Combine(Sandbox.PackHome(_dir, "ExchangeActiveSync"), "abort.txt")).Trim());
            Assert.False(Ui.Run(() => _form.CancelButtonDiscovery.Visible));
            // The tool notices the abort file later, so its log line is awaited.
            Ui.WaitFor(() => File.ReadAllText(log).Contains("Aborted by request"));
            Assert.Single(File.ReadAllLines(log), l => l.Contains("NewTarget:"));
        }

        [Fact]
        public void SettingsSaveTheLicenceAndTheIntegrationSwitches()
        {
            // The licence goes into a per-product .dat file in the pack folder.
            Ui.Run(() =>
            {
                _form.SettingsProductsComboBox.SelectedItem = "Exchange ActiveSync";
                _form.LicenseTextBox.Text = "LICENSE-TEXT";
                _form.SettingsApplyButton.PerformClick();
            });
            Assert.True(Ui.MessageSeen("Settings successfully updated"));
            Assert.Equal("LICENSE-TEXT", File.ReadAllText(Path.Combine(Sandbox.PackHome(_dir, "ExchangeActiveSync"), "quavania_exchangeactivesync_license.dat")));

            // Each integration box saves its switch at once, without Apply, and SENSOR_MODE
            // follows both: PRTG off with InfluxDB on gives influx, PRTG on with InfluxDB off
            // gives prtg, both on give influx_prtg.
            Ui.Run(() => _form.PrtgIntegrationCheckBox.Checked = false);
            Assert.Equal("false", new IniHandler().Read(Sandbox.SettingsNextToProgram, "General")["PRTG_Enabled"]);
            var backend = Path.Combine(_dir, "QuavaNia", "common", "QuavaniaBackend.ini");
            Assert.Equal("influx", new IniHandler().Read(backend, "OPERATIONAL")["SENSOR_MODE"]);

            Ui.Run(() => { _form.PrtgIntegrationCheckBox.Checked = true; _form.InfluxDbIntegrationCheckBox.Checked = false; });
            Assert.Equal("false", new IniHandler().Read(Sandbox.SettingsNextToProgram, "General")["InfluxDB_Enabled"]);
            Assert.Equal("prtg", new IniHandler().Read(backend, "OPERATIONAL")["SENSOR_MODE"]);
            Ui.Run(() => _form.InfluxDbIntegrationCheckBox.Checked = true);
            Assert.Equal("true", new IniHandler().Read(Sandbox.SettingsNextToProgram, "General")["InfluxDB_Enabled"]);
            Assert.Equal("influx_prtg", new IniHandler().Read(backend, "OPERATIONAL")["SENSOR_MODE"]);
        }

        [Fact]
        public void ServiceIsInstalledAndStarted()
        {
            // With no values Choose only selects the product.
            Choose("Azure");
            Assert.True(Ui.Run(() => _form.InstallServiceButton.Visible));
            Ui.Run(() => _form.InstallServiceButton.PerformClick());
            // Installing finishes in the background; the sandbox keeps each service's state in a
            // file named after it, Stopped right after install.
            Ui.WaitFor(() => !_form.InstallServiceButton.Visible);
            Assert.Equal("Stopped", File.ReadAllText(Path.Combine(_dir, "services", "QuavaniaAzure")));
            Ui.WaitFor(() => _form.StartServiceButton.Visible);

            Ui.Run(() => _form.StartServiceButton.PerformClick());
            Ui.WaitFor(() => Ui.MessageSeen("Service QuavaniaAzure started successfully"));
            // Starting the service turns the state file to Running.
            Assert.Equal("Running", File.ReadAllText(Path.Combine(_dir, "services", "QuavaniaAzure")));
        }

        [Fact]
        public void NextAndBackMoveOneTabAndPasswordsCanBeShown()
        {
            // Next and Back each move exactly one tab.
            Ui.Run(() => { _form.TabControl.SelectedIndex = 0; _form.NextButton.PerformClick(); });
            Assert.Equal(1, Ui.Run(() => _form.TabControl.SelectedIndex));
            Ui.Run(() => _form.BackButton.PerformClick());
            Assert.Equal(0, Ui.Run(() => _form.TabControl.SelectedIndex));

            // Both password boxes start masked.
            Assert.True(Ui.Run(() => _form.PasswordHashTextBox.UseSystemPasswordChar && _form.PassHashTextBox.UseSystemPasswordChar));
            Choose("Azure");
            // Ticking show-password unmasks TextBox3 and unticking masks it again.
            Ui.Run(() => _form.ShowPasswordCheckBox.Checked = true);
            Assert.False(Ui.Run(() => _form.TextBox3.UseSystemPasswordChar));
            Ui.Run(() => _form.ShowPasswordCheckBox.Checked = false);
            Assert.True(Ui.Run(() => _form.TextBox3.UseSystemPasswordChar));
        }

        [Fact]
        public void SettingsShowTheProductsLicencesAndApplyANewInstallationPath()
        {
            Ui.Run(() => { _form.TabControl.SelectedIndex = 0; _form.SettingsProductsComboBox.SelectedItem = "Azure"; });
            // For Azure the tenant licence box shows and the licence box is editable, while the
            // log path stays disabled.
            Assert.True(Ui.Run(() => _form.TenantLicenseTextBox.Visible && _form.LicenseTextBox.Enabled));
            Assert.False(Ui.Run(() => _form.LogPathTextBox.Enabled));

            var moved = Path.Combine(_dir, "PRTG2", "EXEXML");
            Directory.CreateDirectory(Path.GetDirectoryName(moved));
            // The folder is moved before the new path is applied so the reload finds the packs
            // there; nine products afterwards show it did.
            Directory.Move(Path.Combine(_dir, "PRTG", "EXEXML"), moved);
            Ui.Run(() => { _form.InstallationPathTextBox.Text = moved; _form.SettingsApplyButton.PerformClick(); });
            Assert.True(Ui.MessageSeen("Settings successfully updated"));
            Assert.Equal(moved, new IniHandler().Read(Sandbox.SettingsNextToProgram, "General")["HomeDir"]);
            Assert.False(Ui.MessageSeen("An error occurred while loading the application"));
            Assert.Equal(9, Ui.Run(() => _form.ProductComboBox.Items.Count));

            var standalone = Path.Combine(_dir, "QuavaNia2");
            // The same check for the second installation path, with the Office 365 status product
            // selected.
            Ui.Run(() => { _form.TabControl.SelectedIndex = 0; _form.SettingsProductsComboBox.SelectedItem = "Azure Office365 Status"; });
            Directory.Move(Path.Combine(_dir, "QuavaNia"), standalone);
            Ui.Run(() => { _form.InstallationPath2TextBox.Text = standalone; _form.SettingsApplyButton.PerformClick(); });
            Assert.Equal(standalone, new IniHandler().Read(Sandbox.SettingsNextToProgram, "General")["QuavaNia_HomeDir"]);
            Assert.Equal(9, Ui.Run(() => _form.ProductComboBox.Items.Count));

            Ui.Run(() => { _form.TabControl.SelectedIndex = 0; _form.NextButton.PerformClick(); });
            Assert.Equal(1, Ui.Run(() => _form.TabControl.SelectedIndex));
            Choose("Exchange ActiveSync", "Mail", "exch01");
            Discover();
            // Discovery now writes its log under the moved folder.
            Assert.True(File.Exists(Path.Combine(moved, "quavania", "ExchangeActiveSync", "QuavaniaEAS.log")));
            Ui.Run(() => _form.DiscoveryResultApplyButton.PerformClick());
            // Single also fails if the add message was recorded twice.
            Assert.Single(Ui.Messages, m => m.Contains("Adding 1 sensors"));
        }

        [Fact]
        public void DemoModeLoadsTheExistingResultsWithoutRunningTheTool()
        {
            // The constructor's form is closed first, so Dispose later skips it as already
            // disposed.
            Ui.Run(() => _form.Close());
            var data = Path.Combine(Sandbox.PackHome(_dir, "ExchangeActiveSync"), "Data");
            // Results for the group Mail are written into the pack's Data folder before the demo
            // form opens.
            File.WriteAllLines(Path.Combine(data, "MailActiveSyncDiscoveryData.csv"), new[]
            {
                "Group:Name:Mail,ParentGroup:Mail", "Dev:Name:demo01,ParentGroup:Mail",
                "Sensor:Name:ActiveSync Devices,DeviceName:demo01,ParentGroup:Mail,Interval:300,EXE:QuavaniaEAS.exe -dev demo01"
            });
            // The true argument builds the demo-mode form.
            var demo = Ui.Run(() => { var f = new MellaBexForm(true); f.Show(); return f; });
            try
            {
                Ui.WaitFor(() => demo.ProductComboBox.Items.Count > 0);
                Ui.Run(() =>
                {
                    demo.TabControl.SelectedIndex = 1;
                    // The chained assignment puts both combo boxes on the same product.
                    demo.SettingsProductsComboBox.SelectedItem = demo.ProductComboBox.SelectedItem = "Exchange ActiveSync";
                    demo.TextBox1.Text = "Mail";
                    demo.TextBox2.Text = "exch01";
                    demo.DiscoverButton.PerformClick();
                });
                // No outcome message is awaited here, only the appearance of results.
                Ui.WaitFor(() => demo.Devices != null);
                Assert.Equal(new[] { "ActiveSync Devices@demo01" }, Ui.Run(() => demo.Devices.Records.Select(r => r.Sensor + "@" + r.Device).ToArray()));
                // No tool log beside Data shows the tool never ran.
                Assert.False(File.Exists(Path.Combine(data, "..", "QuavaniaEAS.log")));
            }
            finally
            {
                // Closes the demo form even after a failed assertion, so it does not stay open on
                // the shared UI thread.
                Ui.Run(() => demo.Close());
            }
        }

        [Fact]
        public void ClosingCleansUpAndStopsEveryProduct()
        {
            var home = Sandbox.PackHome(_dir, "ExchangeActiveSync");
            // A stale sensors.csv is planted to show that closing deletes it.
            File.WriteAllText(Path.Combine(home, "sensors.csv"), "old");
            Ui.Run(() => _form.Close());
            Assert.False(File.Exists(Path.Combine(home, "sensors.csv")));
            // Closing also writes Abort into the pack's abort.txt, as Cancel does.
            Assert.Equal("Abort", File.ReadAllText(Path.Combine(home, "abort.txt")).Trim());
            Assert.True(Ui.Run(() => _form.IsDisposed));
        }
    }
}
