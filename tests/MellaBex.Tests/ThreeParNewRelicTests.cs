/*
 * Drives the wizard form through the 3Par and NewRelic products using the shared helpers of
 * WizardTests. Choose picks a product and fills the first text boxes, Apply or Discover press the
 * buttons, and results are read back from ini and credential files in the sandbox pack folder and
 * from the sensor grid. Every touch of a control goes through Ui.Run so it executes on the single
 * UI thread. Error checks look at the message box texts that Ui records while answering the boxes.
 */
using System.IO;
using MellaBex.Lib.Configuration;
using Xunit;

namespace MellaBex.Tests
{
    /// <summary>The 3Par and NewRelic products' jobs.</summary>
    public partial class WizardTests
    {
        [Fact]
        public void ThreeParSavesDeviceCredentialsAndDiscovers()
        {
            // Values fill TextBox1 to TextBox4 in order; the configuration check further down
            // shows the first three are passed as -ip, -user and -password.
            Choose("3Par", "10.0.0.7", "admin", "pw", "array1");
            // TextBox5 is set here directly because Choose only reaches the first four boxes.
            Ui.Run(() => { _form.TextBox5.Text = "Storage"; _form.DeviceRadio.Checked = true; });
            Apply();
            var home = Sandbox.PackHome(_dir, "3Par");
            Assert.Equal("10.0.0.7", new IniHandler().Read(Path.Combine(home, "Credentials.Ini"))["IP"]);
            Assert.Equal("array1", new IniHandler().Read(Path.Combine(home, "Quavania3Par.ini"), "DISCOVERY")["DEVICE_NAME"]);
            Assert.True(File.Exists(Path.Combine(home, "10.0.0.7_credentials.cred")));

            // Emptying user and password shows that discovery still succeeds once Apply has saved
            // credentials for this array.
            Ui.Run(() => { _form.TextBox2.Text = ""; _form.TextBox3.Text = ""; });
            Discover();
            // GridSensors formats each grid record as sensor@device.
            Assert.Contains("3PAR Health@array1", GridSensors());
        }

        [Fact]
        public void ThreeParNeedsCredentialsAndReportsAFailedConnection()
        {
            Choose("3Par", "10.0.0.8", "", "", "array2");
            Ui.Run(() => _form.DiscoverButton.PerformClick());
            Assert.True(Ui.MessageSeen("You must fill in the user and password"));

            // A default_credentials.cred file in the pack folder gets past the user and password
            // check, so the second click reaches the connection attempt with an address that
            // cannot be reached.
            File.WriteAllText(Path.Combine(Sandbox.PackHome(_dir, "3Par"), "default_credentials.cred"), "user=admin");
            Choose("3Par", "no host", "", "", "array2");
            // Cleared under the same lock Ui takes when adding, so the earlier validation text
            // cannot satisfy the wait below.
            lock (Ui.Messages) Ui.Messages.Clear();
            Ui.Run(() => _form.DiscoverButton.PerformClick());
            // The connection failure is awaited rather than asserted at once, so its message can
            // arrive after the click returns.
            Ui.WaitFor(() => Ui.MessageSeen("Something went wrong while trying to connect the 3Par address"));
        }

        [Fact]
        public void ThreeParConfigCheckAndLogPath()
        {
            Choose("3Par", "10.0.0.7", "admin", "pw", "array1");
            Ui.Run(() => _form.ConfigCheck_button.PerformClick());
            // The results window appears only after the check finishes, so the test waits for it
            // and then fetches it in a separate UI call.
            Ui.WaitFor(() => Ui.OpenForm<MellaBex.Form.ConfigurationCheck>(f => f.Text == "Configuration Check Results") != null);
            var window = Ui.Run(() => Ui.OpenForm<MellaBex.Form.ConfigurationCheck>(f => f.Text == "Configuration Check Results"));
            var report = Ui.Run(() => window.Controls[0].Text);
            Assert.Contains("Checked arguments: -ip 10.0.0.7 -user admin -password pw", report);
            Assert.Contains("Machine name:", report);
            Ui.Run(() => window.Close());

            // Tab 0 holds the settings; 3Par is still the settings product chosen by Choose, so
            // the log path is applied to it.
            Ui.Run(() => { _form.TabControl.SelectedIndex = 0; _form.LogPathTextBox.Text = "/var/log/3par"; _form.SettingsApplyButton.PerformClick(); });
            // Switching the settings product away and back reloads the box, so the assertion shows
            // the path was stored and not just left in the text box.
            Ui.Run(() => { _form.SettingsProductsComboBox.SelectedItem = "Exchange ActiveSync"; _form.SettingsProductsComboBox.SelectedItem = "3Par"; });
            Assert.Equal("/var/log/3par", Ui.Run(() => _form.LogPathTextBox.Text));
        }

        [Fact]
        public void NewRelicSavesItsSettingsAndDiscovers()
        {
            // The last value is a proxy address without a port, which Apply rejects below.
            Choose("NewRelic Integration", "api-key-1", "web-app", "Apps", "10.0.0.9");
            Ui.Run(() => { _form.UseProxyCheckBox.Checked = true; _form.HttpsCheckBox.Checked = true; });
            Apply();
            Assert.True(Ui.MessageSeen("Proxy Server address should be at the format"));

            // Adding :3128 makes the proxy acceptable; the port is saved on its own, as PROXY_PORT
            // 3128.
            Ui.Run(() => _form.TextBox4.Text = "10.0.0.9:3128");
            Discover();
            var ini = new IniHandler().Read(Path.Combine(Sandbox.PackHome(_dir, "NewRelic"), "QuavaniaNewRelic.ini"));
            Assert.Equal("api-key-1", ini["NEW_RELIC_API_KEY"]);
            Assert.Equal("3128", ini["PROXY_PORT"]);
            Assert.Equal("true", ini["HTTPS_CONNECTION"]);
            Assert.Contains("Apdex Score@web-app", GridSensors());
            Assert.Contains("Connecting through proxy 10.0.0.9:3128", Ui.Run(() => _form.DiscoveryDetailsTextBox.Text));

            // Without a proxy the settings are saved by the discovery too.
            Ui.Run(() => { _form.TabControl.SelectedIndex = 1; _form.UseProxyCheckBox.Checked = false; _form.TextBox1.Text = "api-key-2"; });
            // No is queued so the next message box this discovery shows is answered No instead of
            // with its first button.
            Ui.Answers.Enqueue(System.Windows.Forms.DialogResult.No);
            Discover();
            // The new key reaches the ini file although Apply was not pressed this time.
            Assert.Equal("api-key-2", new IniHandler().Read(Path.Combine(Sandbox.PackHome(_dir, "NewRelic"), "QuavaniaNewRelic.ini"))["NEW_RELIC_API_KEY"]);
        }
    }
}
