using System.IO;
using System.Linq;
using MellaBex.Lib.Configuration;
using Xunit;

namespace MellaBex.Tests
{
    /// <summary>The Juniper, Brocade and Cisco ACI products' jobs, with their policies.</summary>
    public partial class WizardTests
    {
        private void ChoosePolicy(string policy)
        {
            Ui.Run(() =>
            {
                Assert.True(_form.PolicyCheckedListBox.Visible);
                _form.PolicyCheckedListBox.SetItemChecked(_form.PolicyCheckedListBox.Items.IndexOf(policy), true);
                _form.DiscoveryResultApplyButton.PerformClick();
            });
        }

        private string[] SelectedSensors() => Ui.Run(() => _form.Devices.Records.Where(r => r.Selected).Select(r => r.Sensor + "@" + r.Device).ToArray());

        [Fact]
        public void JuniperSavesCloudCredentialsAndAppliesTheUplinkPolicy()
        {
            Choose("Juniper", "ops@acme.example", "mist-pw", "", "cso-user");
            Ui.Run(() => _form.TextBox5.Text = "cso-pw");
            Apply();
            var home = Sandbox.PackHome(_dir, "Juniper");
            Assert.Equal("cso-user", new IniHandler().Read(Path.Combine(home, "Credentials.ini"))["CSO Username"]);
            Assert.True(File.Exists(Path.Combine(home, "mist_credentials.cred")) && File.Exists(Path.Combine(home, "cso_credentials.cred")));

            Ui.Run(() => _form.UplinksOnlyRadioButton.Checked = true);
            Discover();
            Assert.Equal(new[] { "Uplink Interface xe-0/1/0@ops-core-01", "Uplink Interface xe-0/1/0@ops-access-01" }, GridSensors());

            Ui.Run(() => { _form.TabControl.SelectedIndex = 1; _form.AllRadioButton.Checked = true; });
            Ui.Answers.Enqueue(System.Windows.Forms.DialogResult.No);
            Discover();
            Assert.True(Ui.MessageSeen("Found old Discovery files"));
            Assert.Contains("Interface ge-0/0/1@ops-core-01", GridSensors());
            Ui.Run(() => _form.DiscoveryResultApplyButton.PerformClick());
            Assert.True(Ui.MessageSeen("No sensors types were selected"));
            ChoosePolicy("Uplink Interfaces");
            Assert.Equal(new[] { "Device", "ParentGroup", "Selected", "Sensor" }, Ui.Run(() => _form.CsvVisualizationDataSet.Columns.Cast<System.Windows.Forms.DataGridViewColumn>()
                .Where(c => c.Visible).Select(c => c.DataPropertyName).OrderBy(n => n).ToArray()));
            Assert.Contains("Uplink Interface xe-0/1/0@ops-access-01", SelectedSensors());
            Assert.DoesNotContain("Interface ge-0/0/1@ops-core-01", SelectedSensors());
            Assert.DoesNotContain("Summary@ops-core-01", SelectedSensors());
            Ui.Run(() => _form.ShowPolicyButton.PerformClick());
            Assert.True(Ui.Run(() => _form.PolicyCheckedListBox.Visible));
        }

        [Fact]
        public void BrocadeSavesChecksAndDiscoversOneDeviceAndAList()
        {
            Choose("Brocade", "SAN", "fc-switch-1", "10.0.0.21", "admin");
            Ui.Run(() => _form.TextBox5.Text = "fc-pw");
            Apply();
            var home = Sandbox.PackHome(_dir, "Brocade");
            Assert.Equal("10.0.0.21", new IniHandler().Read(Path.Combine(home, "Credentials.ini"))["IP"]);

            Ui.Run(() => _form.ConfigCheck_button.PerformClick());
            Ui.WaitFor(() => Ui.OpenForm<MellaBex.Form.ConfigurationCheck>(f => f.Text == "Configuration Check Results") != null);
            var window = Ui.Run(() => Ui.OpenForm<MellaBex.Form.ConfigurationCheck>(f => f.Text == "Configuration Check Results"));
            Assert.Contains("Credentials for 10.0.0.21: match the stored ones", Ui.Run(() => window.Controls[0].Text));
            Assert.DoesNotContain("Missing", Ui.Run(() => window.Controls[0].Text));
            Ui.Run(() => window.Close());

            // A cancelled discovery leaves nothing that stops the next one.
            System.Environment.SetEnvironmentVariable("MELLABEX_TOOL_DELAY_MS", "1000");
            Ui.Run(() => { _form.TabControl.SelectedIndex = 1; _form.DiscoverButton.PerformClick(); });
            Ui.WaitFor(() => File.Exists(Path.Combine(home, "QuavaniaBrocade.log")));
            Ui.Run(() => _form.CancelButtonDiscovery.PerformClick());
            System.Environment.SetEnvironmentVariable("MELLABEX_TOOL_DELAY_MS", "20");
            Discover();
            Assert.Contains("Port 1 Traffic@fc-switch-1", GridSensors());
            ChoosePolicy("Ports");
            Assert.Equal(new[] { "Port 1 Traffic@fc-switch-1", "Port 2 Traffic@fc-switch-1" }, SelectedSensors());

            Ui.Run(() => { _form.TabControl.SelectedIndex = 1; _form.TextBox2.Text = "fc-switch-2"; _form.TextBox3.Text = "10.0.0.22"; });
            Apply();
            var list = Path.Combine(_dir, "devices.csv");
            File.WriteAllText(list, "10.0.0.21,fc-switch-1\n10.0.0.22,fc-switch-2\n");
            File.WriteAllText(Path.Combine(_dir, "bad.csv"), "10.0.0.23,bad name!\n");
            Ui.Files.Enqueue(Path.Combine(_dir, "bad.csv"));
            Ui.Run(() => _form.UploadCsvButton.PerformClick());
            Assert.True(Ui.MessageSeen("Device name cannot be empty and cannot contain special characters"));
            Ui.Files.Enqueue(list);
            Ui.Run(() => _form.UploadCsvButton.PerformClick());
            // The hidden single-device boxes are not needed for the list, whose group names the results.
            Ui.Run(() => { _form.MarkAllServersDiscover.Checked = true; _form.TextBox6.Text = "SAN-LIST"; _form.TextBox1.Text = ""; });
            Discover();
            Assert.Contains("Fabric Stats@fc-switch-2", GridSensors());
            Assert.Equal("SAN-LIST", Ui.Run(() => _form.PrtgGroupTextBox.Text));
            Assert.Contains("10.0.0.22,fc-switch-2", File.ReadAllText(Path.Combine(home, "new_list")));
        }

        [Fact]
        public void CiscoAciClustersAreEditedSavedAndDiscoveredWithBandwidthPolicies()
        {
            Choose("Cisco ACI");
            Ui.Inputs.Enqueue("Lab");
            Ui.Run(() => Click(_form.AddTenant));
            Assert.Equal("Lab", Ui.Run(() => _form.CiscoAciComboBox.Text));
            Ui.Run(() => Click(_form.EditIpButton));
            var editor = Ui.Run(() => Ui.OpenForm<MellaBex.Form.IpEditor>());
            Ui.Run(() =>
            {
                editor.Controls.Find("IpsTextBox", false)[0].Text = "10.0.0.31\r\n10.0.0.32";
                ((System.Windows.Forms.Button)editor.Controls.Find("SaveButton", false)[0]).PerformClick();
            });
            Assert.Equal("10.0.0.31;10.0.0.32", Ui.Run(() => _form.TextBox1.Text));
            Ui.Run(() => { _form.TextBox2.Text = "Lab ACI"; _form.TextBox3.Text = "admin"; _form.TextBox4.Text = "aci-pw"; });
            Apply();
            var home = Sandbox.PackHome(_dir, "CiscoACI");
            Ui.WaitFor(() => _form.CredentialsExistLabel.Visible);
            Assert.True(File.Exists(Path.Combine(home, "Creds", "Lab_credentials.cred")));
            Assert.Contains("\"prtg group\": \"Lab ACI\"", File.ReadAllText(Path.Combine(home, "Clusters.json")));

            Discover();
            Assert.Contains("Interface eth1/1 (10G)@apic-10.0.0.32", GridSensors());
            Assert.Contains("Interface Bandwidth - 10G", Ui.Run(() => _form.PolicyCheckedListBox.Items.Cast<string>().ToArray()));
            ChoosePolicy("Interface Bandwidth - 10G");
            // Health rows are forced in by the ForceAddToPrtg setting.
            Assert.Equal(new[] { "Health Score@apic-10.0.0.31", "Interface eth1/1 (10G)@apic-10.0.0.31", "Health Score@apic-10.0.0.32", "Interface eth1/1 (10G)@apic-10.0.0.32" }, SelectedSensors());

            Ui.Run(() => { _form.TabControl.SelectedIndex = 1; _form.CiscoAciComboBox.SelectedIndex = 0; });
            Assert.Equal("Default Cluster", Ui.Run(() => _form.CiscoAciComboBox.Text));
            Ui.Run(() => { _form.TextBox1.Text = "10.0.0.10"; _form.TextBox3.Text = "admin"; });
            Apply();
            Ui.Run(() => _form.CiscoAciComboBox.SelectedIndex = 1);
            Ui.Inputs.Enqueue("Lab2");
            Ui.Run(() => Click(_form.EditTenant));
            Assert.Contains("\"name\": \"Lab2\"", File.ReadAllText(Path.Combine(home, "Clusters.json")));
            Ui.Run(() => Click(_form.RemoveTenant));
            Assert.DoesNotContain("Lab2", File.ReadAllText(Path.Combine(home, "Clusters.json")));
            Ui.Run(() => Click(_form.RemoveTenant));
            Assert.True(Ui.MessageSeen("You cannot remove the only cluster"));
            Assert.Contains("Default Cluster", File.ReadAllText(Path.Combine(home, "Clusters.json")));

            Ui.Run(() => { _form.TabControl.SelectedIndex = 0; _form.SettingsProductsComboBox.SelectedItem = "Cisco ACI"; });
            Assert.True(Ui.Run(() => _form.InstallationPath2TextBox.Visible && _form.LogPathTextBox.Text == "Logs"));
            Ui.Run(() => { _form.LogPathTextBox.Text = "/var/log/aci"; _form.SettingsApplyButton.PerformClick(); });
            Assert.Equal("/var/log/aci", new IniHandler().Read(Path.Combine(home, "QuavaniaCiscoACI.ini"), "DEBUG")["DEBUG_LOG_DIR"]);
        }
    }
}
