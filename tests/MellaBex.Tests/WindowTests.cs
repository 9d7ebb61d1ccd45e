/*
 * Tests single windows of the program apart from the wizard flow. Forms are created and driven
 * inside Ui.Run so they live on the one message-loop thread; one test shows a window from a worker
 * thread and then finds it through that same thread. Where a window reports back, the outcome is
 * captured through an event, a return value or a recording Product subclass and asserted after the
 * UI call returns. Tests that need files build them in a fresh sandbox folder.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using MellaBex.Form;
using MellaBex.Form.Insights;
using MellaBex.Form.Products;
using Xunit;

namespace MellaBex.Tests
{
    public class WindowTests
    {
        [Fact]
        public void WithoutSensorPacksTheWindowOpensAndSaysSo()
        {
            // The home folder gets only an automation folder with an empty executable and an ini
            // holding an empty Connections section, so no sensor pack exists in it.
            var home = Sandbox.NewFolder();
            var automation = Path.Combine(home, "PrtgAutomation");
            Directory.CreateDirectory(automation);
            File.WriteAllText(Path.Combine(automation, "QuavaniaPrtgAutomation.exe"), "");
            File.WriteAllText(Path.Combine(automation, "QuavaniaPrtgAutomation.ini"), "[Connections]\n");
            var settings = File.ReadAllText(Sandbox.ShippedSettings);
            // (?m) makes ^ and $ match at each line, so only the value on the HomeDir line is
            // replaced; the next line does the same for QuavaNia_HomeDir.
            settings = Regex.Replace(settings, "(?m)^HomeDir=.*$", "HomeDir=" + home);
            settings = Regex.Replace(settings, "(?m)^QuavaNia_HomeDir=.*$", "QuavaNia_HomeDir=" + home);
            // The settings file next to the program is overwritten so the form built below starts
            // from this empty home folder.
            File.WriteAllText(Sandbox.SettingsNextToProgram, settings);

            var form = Ui.Run(() => { var f = new MellaBexForm(false); f.Show(); return f; });
            // The form reports the missing packs through a message box, which Ui answers and
            // records.
            Ui.WaitFor(() => Ui.MessageSeen("No sensors packs available"));

            // All six tabs still exist, but the discovery tab has no controls.
            Assert.Equal(6, Ui.Run(() => form.TabControl.TabPages.Count));
            Assert.Empty(Ui.Run(() => form.DiscoveryTabPage.Controls.Cast<Control>().ToList()));
            Ui.Run(() => form.Close());
            // Close on a form shown without ShowDialog disposes it.
            Assert.True(Ui.Run(() => form.IsDisposed));
        }

        [Fact]
        public void ConfigurationCheckShowsItsTextFromAWorkerThread()
        {
            // A plain form stays open while the worker shows the check window and is closed before
            // the text is read, so the check window's text must outlast it.
            var main = Ui.Run(() => { var f = new System.Windows.Forms.Form(); f.Show(); return f; });
            // The window is constructed and shown on a thread-pool thread, and Wait blocks until
            // that Show returns.
            Task.Factory.StartNew(() => new ConfigurationCheck("line one\r\nline two", "Worker thread results").Show()).Wait();
            // OpenForm searches Application.OpenForms, so this finds the window only if showing it
            // from the worker registered it there.
            var window = Ui.Run(() => Ui.OpenForm<ConfigurationCheck>(f => f.Text == "Worker thread results"));
            Ui.Run(() => main.Close());
            Assert.Contains("line two", Ui.Run(() => window.Controls["OutputTextBox"].Text));
            Ui.Run(() => window.Close());
        }

        [Theory]
        [InlineData("OkButton", DialogResult.OK)]
        [InlineData("CancelButton", DialogResult.Cancel)]
        public void BigMessageReturnsTheButtonPressed(string button, DialogResult expected)
        {
            // The whole dialog lifetime runs inside one UI call because ShowDialog blocks until a
            // button closes it.
            var result = Ui.Run(() =>
            {
                var dialog = new BigMessage("Finalize?", "Finalize", "Swap the types files?");
                // The second constructor argument becomes the text of the OK button.
                Assert.Equal("Finalize", dialog.Controls["OkButton"].Text);
                // The Shown handler clicks the button named by the test data, so ShowDialog
                // returns that button's DialogResult: OkButton gives OK, CancelButton gives
                // Cancel.
                dialog.Shown += (sender, e) => ((Button)dialog.Controls[button]).PerformClick();
                return dialog.ShowDialog();
            });
            Assert.Equal(expected, result);
        }

        [Fact]
        public void IpEditorHandsTheEditedListToTheProduct()
        {
            var product = new RecordingProduct();
            Ui.Run(() =>
            {
                // The editor gets the starting list, the product to report to, and the identifier
                // that is handed back with the edited list.
                var editor = new IpEditor(new[] { "10.0.0.1", "10.0.0.2" }, product, "Cluster A");
                editor.Show();
                editor.Controls["IpsTextBox"].Text = "10.0.0.1\r\n\r\n10.0.0.3\r\n";
                ((Button)editor.Controls["SaveButton"]).PerformClick();
            });
            Assert.Equal("Cluster A", product.Identifier);
            Assert.Equal(new[] { "10.0.0.1", "10.0.0.3" }, product.Ips);
        }

        [Fact]
        public void InsightDiscoverySavesTheListOnOkAndReportsCancelOnClose()
        {
            var file = Path.Combine(Sandbox.NewFolder(), "1_InsightsList.csv");
            // The row's third field is empty; the grid's ApiKey column shows it.
            File.WriteAllText(file, "MySub,0f8fad5b,,my-appinsights\n");
            // Nullable, so a dialog that never raised AfterFilling leaves null and fails the first
            // check.
            InsightResults? result = null;
            Ui.Run(() =>
            {
                var dialog = new InsightDiscovery(file);
                dialog.AfterFilling += r => result = r;
                dialog.Show();
                var grid = (DataGridView)dialog.Controls["InsightsDataGridView"];
                // Editing the ApiKey cell and pressing OK writes the key into the third field of
                // the same row, as the file check below shows.
                grid.Rows[0].Cells["ApiKey"].Value = "abc123key";
                ((Button)dialog.Controls["OkButton"]).PerformClick();
            });
            Assert.Equal(InsightResults.Ok, result);
            Assert.Equal("MySub,0f8fad5b,abc123key,my-appinsights", File.ReadAllText(file).Trim());

            Ui.Run(() =>
            {
                var dialog = new InsightDiscovery(file);
                dialog.AfterFilling += r => result = r;
                dialog.Show();
                // Closing without OK still raises AfterFilling, this time with Cancel.
                dialog.Close();
            });
            Assert.Equal(InsightResults.Cancel, result);
        }

        /// <summary>
        /// Records the arguments of EditIp so the test can see what IpEditor passes to its product.
        /// </summary>
        private class RecordingProduct : Product
        {
            public string[] Ips;
            public string Identifier;

            public RecordingProduct() : base(null, null, null, null, null, true) { }

            public override void EditIp(string[] ip, string identifier)
            {
                Ips = ip;
                Identifier = identifier;
            }
        }
    }
}
