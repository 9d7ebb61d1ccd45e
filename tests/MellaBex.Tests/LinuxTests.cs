using System.IO;
using System.Linq;
using System.Windows.Forms;
using MellaBex.Form;
using MellaBex.Lib.Configuration;
using Xunit;

namespace MellaBex.Tests
{
    /// <summary>The Linux product's jobs: credential modes, device lists, discovery, Kubernetes, advanced sensors.</summary>
    public partial class WizardTests
    {
        private string LinuxHome => Sandbox.PackHome(_dir, "Linux");

        private void ChooseLinux(string mode, params string[] boxes)
        {
            Choose("Linux");
            Ui.Run(() => _form.LinuxAuthenticationBox.SelectedItem = mode);
            Choose("Linux", boxes);
        }

        [Fact]
        public void LinuxPasswordModeSavesDiscoversAndAddsAdvancedSensors()
        {
            ChooseLinux("Username/Password", "10.0.0.41", "web01", "root", "pw");
            Assert.Equal("Password:", Ui.Run(() => _form.Label4.Text));
            Assert.True(Ui.Run(() => _form.NoCredsLabel.Visible));
            Apply();
            Assert.Equal("web01", new IniHandler().Read(Path.Combine(LinuxHome, "Credentials.ini"))["Name"]);
            Assert.True(File.Exists(Path.Combine(LinuxHome, "Creds", "10.0.0.41_credentials.cred")));
            Ui.Run(() => _form.TextBox2.Text = "web01 ");
            Ui.Run(() => _form.TextBox2.Text = "web01");
            Assert.True(Ui.Run(() => _form.CredentialsExistLabel.Visible));

            Discover();
            Assert.Contains("CPU Load@web01", GridSensors());
            Assert.Equal("10.0.0.41,web01", File.ReadAllText(Path.Combine(LinuxHome, "DeviceList.csv")).Trim());

            var click = Ui.Post(() => _form.AdditionalSensorsButton.PerformClick());
            Ui.WaitFor(() => Ui.OpenForm<ProcessRecordSensor>() != null);
            var dialog = Ui.Run(() => Ui.OpenForm<ProcessRecordSensor>());
            var processes = Ui.Run(() => ((DataGridView)dialog.Controls.Find("ProcessesDataSet", true)[0]).Rows.Count);
            Assert.True(processes > 0);
            Ui.Run(() =>
            {
                dialog.Controls.Find("SearchBox", true)[0].Text = "mono";
                ((CheckBox)dialog.Controls.Find("SelectAllFilteredCheckbox", true)[0]).Checked = true;
                ((Button)dialog.Controls.Find("Apply", true)[0]).PerformClick();
            });
            // The dialog leaves the open forms before the product rebinds the grid behind it.
            Ui.WaitFor(() => click.IsCompleted);
            var added = Ui.Run(() => _form.Devices.Records.Where(r => r.Exe != null && r.Exe.StartsWith("HTTPADV:")).ToList());
            Assert.NotEmpty(added);
            Assert.Equal(Ui.Run(() => _form.Devices.Records.Count), Ui.Run(() => _form.CsvVisualizationDataSet.Rows.Count));
            Assert.All(added, r => Assert.True(r.Selected && r.ParentGroup == "Quavania_Linux" && r.Device == "web01"));

            Ui.Run(() => { _form.TabControl.SelectedIndex = 0; _form.SettingsProductsComboBox.SelectedItem = "Linux"; });
            Assert.Equal("Logs", Ui.Run(() => _form.LogPathTextBox.Text));
            Ui.Run(() => { _form.LogPathTextBox.Text = "/var/log/quavania"; _form.SettingsApplyButton.PerformClick(); });
            Assert.Equal("/var/log/quavania", new IniHandler().Read(Path.Combine(LinuxHome, "QuavaniaLinux.ini"), "DEBUG")["DEBUG_LOG_DIR"]);
        }

        [Fact]
        public void LinuxKeyModeChecksAndCopiesTheKeyFiles()
        {
            var ppk = Path.Combine(_dir, "key.ppk");
            var pem = Path.Combine(_dir, "key.pem");
            File.WriteAllText(ppk, "not a key");
            File.WriteAllText(pem, "-----BEGIN RSA PRIVATE KEY-----\nabc\n-----END RSA PRIVATE KEY-----\n");
            ChooseLinux("SSH Key", "10.0.0.42", "db01", "root", "phrase");
            Ui.Files.Enqueue(ppk);
            Ui.Files.Enqueue(pem);
            Ui.Run(() => { _form.Browse5thTextBox.PerformClick(); _form.Browse6thTextBox.PerformClick(); });
            Assert.Equal(pem, Ui.Run(() => _form.TextBox6.Text));
            Apply();
            Assert.True(Ui.MessageSeen("File cannot be empty, and must exist in specified location"));

            File.WriteAllText(ppk, "PuTTY-User-Key-File-2: ssh-rsa\n");
            Apply();
            Assert.Equal("PuTTY-User-Key-File-2: ssh-rsa", File.ReadAllText(Path.Combine(LinuxHome, "Creds", "10.0.0.42.ppk")).Trim());
            Assert.Contains("keys=10.0.0.42.ppk;10.0.0.42.pem", File.ReadAllText(Path.Combine(LinuxHome, "Creds", "10.0.0.42_credentials.cred")));
            Discover();
            Assert.Contains("Memory Usage@db01", GridSensors());
        }

        [Fact]
        public void LinuxDeviceListIsUploadedAndEveryTickedHostGetsCredentials()
        {
            File.WriteAllText(Path.Combine(_dir, "bad.csv"), "10.0.0.51,\n");
            File.WriteAllText(Path.Combine(_dir, "hosts.csv"), "10.0.0.51,app01\n10.0.0.52,app02\n");
            ChooseLinux("Username/Password");
            Ui.Files.Enqueue(Path.Combine(_dir, "bad.csv"));
            Ui.Run(() => _form.UploadCsvButton.PerformClick());
            Assert.False(Ui.Run(() => _form.DiscoverDataGridView.Visible));
            Ui.Files.Enqueue(Path.Combine(_dir, "hosts.csv"));
            Ui.Run(() => _form.UploadCsvButton.PerformClick());
            Assert.Equal("Single IP", Ui.Run(() => _form.UploadCsvButton.Text));
            Ui.Run(() => { _form.MarkAllServersDiscover.Checked = true; _form.TextBox4.Text = "ops"; _form.TextBox5.Text = "pw"; });
            Apply();
            Assert.True(File.Exists(Path.Combine(LinuxHome, "Creds", "10.0.0.52_credentials.cred")));

            Discover();
            Assert.Contains("CPU Load@app01", GridSensors());
            Assert.Contains("CPU Load@app02", GridSensors());
            Ui.Run(() => { _form.TabControl.SelectedIndex = 1; _form.UploadCsvButton.PerformClick(); });
            Assert.False(Ui.Run(() => _form.DiscoverDataGridView.Visible));

            File.WriteAllText(Path.Combine(_dir, "key.ppk"), "PuTTY-User-Key-File-2: ssh-rsa\n");
            File.WriteAllText(Path.Combine(_dir, "key.pem"), "-----BEGIN RSA PRIVATE KEY-----\nabc\n-----END RSA PRIVATE KEY-----\n");
            ChooseLinux("SSH Key");
            Ui.Files.Enqueue(Path.Combine(_dir, "hosts.csv"));
            Ui.Run(() => _form.UploadCsvButton.PerformClick());
            Ui.Run(() => { _form.MarkAllServersDiscover.Checked = false; _form.MarkAllServersDiscover.Checked = true; _form.OverrideCredsCheckbox.Checked = true; _form.TextBox4.Text = "ops"; _form.TextBox6.Text = Path.Combine(_dir, "key.ppk"); _form.TextBox7.Text = Path.Combine(_dir, "key.pem"); });
            Apply();
            Assert.True(File.Exists(Path.Combine(LinuxHome, "Creds", "10.0.0.51.ppk")) && File.Exists(Path.Combine(LinuxHome, "Creds", "10.0.0.52.pem")));
        }

        [Fact]
        public void KubernetesTokenIsSavedAndTheNodeDiscovered()
        {
            ChooseLinux("Kubernetes", "10.0.0.61", "kube01");
            Assert.Equal("Token:", Ui.Run(() => _form.Label3.Text));
            Assert.InRange(Ui.Run(() => _form.TextBox8.Top - _form.Label3.Top), -10, 10);
            Ui.Run(() => _form.TextBox8.Text = "token-61");
            Apply();
            Assert.Equal("token-61", File.ReadAllText(Path.Combine(LinuxHome, "Creds", "kube01.token")));
            Ui.Run(() => { _form.TextBox8.Text = ""; _form.TextBox2.Text = ""; });
            Choose("Linux", "10.0.0.61", "kube01");
            Assert.True(Ui.Run(() => _form.CredentialsExistLabel.Visible));
            Assert.Equal("token-61", Ui.Run(() => _form.TextBox8.Text));
            Discover();
            Assert.Contains("Pods Running@kube01", GridSensors());
        }

        [Fact]
        public void LinuxInStandaloneModeWritesTheBackendQueue()
        {
            Ui.Run(() => _form.PrtgIntegrationCheckBox.Checked = false);
            ChooseLinux("Username/Password", "10.0.0.71", "queue01", "root", "pw");
            Apply();
            Discover();
            Assert.Contains("Linux Utilization@queue01", GridSensors());
            Assert.True(File.Exists(Path.Combine(_dir, "QuavaNia", "common", "QueueScheduler", "60_Quavania-Linux-Discovery.txt")));
        }
    }
}
