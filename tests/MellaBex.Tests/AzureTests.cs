using System.IO;
using System.Linq;
using MellaBex.Form.Insights;
using MellaBex.Lib.Configuration;
using MellaBex.Lib.csv;
using Xunit;

namespace MellaBex.Tests
{
    /// <summary>The Azure product's jobs (tenants, credentials, discovery, insights, update, group intervals).</summary>
    public partial class WizardTests
    {
        private string AzureHome => Sandbox.PackHome(_dir, "Azure");

        private void SaveAzureTenant(string appId, string secret, string tenant, bool encryptSecret = false)
        {
            Choose("Azure", appId, secret, tenant);
            Ui.Run(() => _form.Encrypt2.Checked = encryptSecret);
            Apply();
        }

        [Fact]
        public void AzureSavesEncryptedCredentialsAndDiscoversEverySubscription()
        {
            SaveAzureTenant("app-1", "secret-1", "tenant-0001", encryptSecret: true);
            var auth = new IniHandler().Read(Path.Combine(AzureHome, "QuavaniaAzure.ini"), "AUTH");
            Assert.Equal("app-1", auth["AZURE_AD_ID"]);
            Assert.False(auth.ContainsKey("AZURE_PASS"));
            Assert.StartsWith(string.Concat("secret-1".Select(c => (c ^ 0x5A).ToString("x2"))), auth["AZURE_PASS_ENCRYPTED"]);

            Ui.Run(() => _form.TextBox4.Text = "");
            Discover();
            Assert.Contains("Scheduler Jobs Failed@scheduler-0001", GridSensors());
            Assert.Equal(2, Ui.Run(() => _form.Devices.Records.Select(r => r.ParentGroup).Where(g => g.StartsWith("Scheduler")).Distinct().Count()));
            Assert.StartsWith("Wrote Report to", File.ReadAllLines(Path.Combine(AzureHome, "QuavaniaAzure.log")).Last().Substring(21));
            Assert.True(Ui.Run(() => _form.InsightsDiscovery.Enabled));
        }

        [Fact]
        public void AzureBillingFieldsAreChecked()
        {
            SaveAzureTenant("app-1", "secret-1", "tenant-0001");
            Ui.Run(() => { _form.TextBox4.Text = "Sub1"; _form.BillingCheckBox.Checked = true; _form.TextBox5.Text = "MS-AZR-12"; _form.TextBox6.Text = "USD"; _form.TextBox7.Text = "US"; });
            Ui.Run(() => _form.DiscoverButton.PerformClick());
            Assert.True(Ui.MessageSeen("Offer id is not in the correct format"));
            Ui.Run(() => _form.TextBox5.Text = "MS-AZR-0003P");
            Discover();
            Assert.Contains("Cost USD US MS-AZR-0003P@billing-0001", GridSensors());
        }

        private void AddAzureTenant(string name, string appId, string secret, string tenant)
        {
            Ui.Inputs.Enqueue(name);
            Ui.Run(() => Click(_form.AddTenant));
            Assert.True(Ui.MessageSeen("more Tenants than your license entitlement allows"));
            Ui.Run(() => { _form.TextBox1.Text = appId; _form.TextBox2.Text = secret; _form.TextBox3.Text = tenant; });
            Apply();
        }

        [Fact]
        public void AzureTenantsAreAddedAndTheFirstIsRenamedAndRemoved()
        {
            SaveAzureTenant("app-1", "secret-1", "tenant-0001");
            AddAzureTenant("Second", "app-2", "secret-2", "tenant-0002");
            var profiles = Path.Combine(AzureHome, "Profiles.ini");
            var ini = Path.Combine(AzureHome, "QuavaniaAzure.ini");
            Assert.Equal("tenant-0002", new IniHandler().Read(profiles, "PROFILES")["1_AZURE_TENANT"]);

            Ui.Run(() => _form.TextBox4.Text = "Sub2");
            Discover();
            Assert.True(File.Exists(Path.Combine(AzureHome, "Data", "1_Sub2DiscoveryData.csv")));

            Ui.Run(() => _form.AzureTenantcomboBox.SelectedIndex = 0);
            Ui.Inputs.Enqueue("Main");
            Ui.Run(() => Click(_form.EditTenant));
            Apply();
            Assert.Equal("Main", new IniHandler().Read(ini, "AUTH")["AZURE_LABEL"]);
            Assert.Equal(new[] { "Main", "Second" }, Ui.Run(() => _form.AzureTenantcomboBox.Items.Cast<string>().ToArray()));

            Ui.Run(() => Click(_form.RemoveTenant));
            Assert.True(Ui.MessageSeen("Tenant has been deleted"));
            Assert.Empty(new IniHandler().Read(profiles, "PROFILES"));
            var auth = new IniHandler().Read(ini, "AUTH");
            Assert.Equal("tenant-0002", auth["AZURE_TENANT"]);
            Assert.Equal("Second", auth["AZURE_LABEL"]);
            Assert.Equal("Second", Ui.Run(() => _form.AzureTenantcomboBox.Text));
            Ui.Run(() => Click(_form.RemoveTenant));
            Assert.True(Ui.MessageSeen("You cannot remove the only tenant"));
        }

        private void DiscoverInsights(string apiKey)
        {
            lock (Ui.Messages) Ui.Messages.Clear();
            var before = Ui.Run(() => _form.Devices);
            Ui.Run(() => { _form.TabControl.SelectedIndex = 1; _form.InsightsDiscovery.PerformClick(); });
            var dialog = Ui.Run(() => Ui.OpenForm<InsightDiscovery>());
            Ui.Run(() =>
            {
                var grid = (System.Windows.Forms.DataGridView)dialog.Controls.Find("InsightsDataGridView", false)[0];
                ((Insight)((System.Windows.Forms.BindingSource)grid.DataSource)[0]).ApiKey = apiKey;
                ((System.Windows.Forms.Button)dialog.Controls.Find("OkButton", false)[0]).PerformClick();
            });
            Ui.WaitFor(() => Ui.MessageSeen("Discovery completed") || Ui.MessageSeen("Problem occurred"));
            if (Ui.MessageSeen("Discovery completed")) Ui.WaitFor(() => _form.Devices != before);
        }

        [Fact]
        public void AzureInsightsRerunTheDiscoveryWithEachTenantsList()
        {
            SaveAzureTenant("app-1", "secret-1", "tenant-0001");
            Ui.Run(() => _form.TextBox4.Text = "Sub1");
            Discover();
            DiscoverInsights("key-1");
            Assert.Contains("sub1-insights Requests@sub1-insights", GridSensors());
            Assert.DoesNotContain("Scheduler Jobs Failed@scheduler-0001", GridSensors());

            AddAzureTenant("Second", "app-2", "secret-2", "tenant-0002");
            Ui.Run(() => _form.TextBox4.Text = "Sub2");
            Discover();
            DiscoverInsights("key-2");
            Assert.Contains("sub2-insights Requests@sub2-insights", GridSensors());
            Assert.Contains("key-1", File.ReadAllText(Path.Combine(AzureHome, "InsightsList.csv")));

            // A plain discovery afterwards runs without -insight: a new subscription, no old-files prompt.
            Ui.Run(() => _form.TextBox4.Text = "Sub3");
            Discover();
            Assert.False(Ui.MessageSeen("Found old Discovery files"));
            Assert.True(File.Exists(Path.Combine(AzureHome, "Data", "1_Sub3DiscoveryData.csv")));
        }

        [Theory]
        [InlineData("Running")]
        [InlineData("Stopped")]
        public void AzureUpdateThenFinalizeSwapsTheTypesFileAndRestartsTheService(string serviceStatus)
        {
            File.WriteAllText(Path.Combine(_dir, "services", "QuavaniaAzure"), serviceStatus);
            SaveAzureTenant("app-1", "secret-1", "tenant-0001");
            Ui.Run(() => _form.TextBox4.Text = "Sub1");
            Discover();
            lock (Ui.Messages) Ui.Messages.Clear();
            Ui.Run(() => { _form.TabControl.SelectedIndex = 1; _form.UpdateButton.PerformClick(); });
            Ui.WaitFor(() => Ui.MessageSeen("Finalize action finished successfully"));
            Assert.Contains("format=2", File.ReadAllText(Path.Combine(AzureHome, "Quavania_Azure_types.dat")));
            Assert.Contains("format=1", File.ReadAllText(Path.Combine(AzureHome, "Quavania_Azure_types.dat_old")));
            Assert.False(File.Exists(Path.Combine(AzureHome, "999_Quavania_Azure_types.dat")));
            Assert.Equal("Running", File.ReadAllText(Path.Combine(_dir, "services", "QuavaniaAzure")));
            Choose("Exchange ActiveSync");
            Choose("Azure");
            Assert.False(Ui.Run(() => _form.UpdateButton.Visible));
        }

        [Fact]
        public void AzureGroupIntervalsAreStampedOnTheMonitoringFile()
        {
            SaveAzureTenant("app-1", "secret-1", "tenant-0001");
            Ui.Run(() => _form.TextBox4.Text = "Sub1");
            Discover();
            Ui.Run(() => { _form.SelectAllcheckBox.Checked = true; _form.DiscoveryResultApplyButton.PerformClick(); });
            var output = Path.Combine(Sandbox.ProgramFolder, "MonitoringOutput.csv");
            Assert.Contains("Group:Name:Scheduler,Subscription:Sub1&ParentParentGroup:Sub1,GInterval:300", File.ReadAllLines(output));
            var rows = Ui.Run(() => ((System.Collections.Generic.List<MellaBex.Form.Products.AzureGroup>)_form.GroupsDataGridView.DataSource).Select(g => g.Name + "/" + g.Subscription).ToArray());
            Assert.Contains("Scheduler/Sub1", rows);
            Assert.Contains("Default/Sub1", rows);

            var groups = Ui.Run(() => (System.Collections.Generic.List<MellaBex.Form.Products.AzureGroup>)_form.GroupsDataGridView.DataSource);
            Ui.Run(() => { groups[0].Scanning_Interval = "45"; _form.GroupsManipulationApply.PerformClick(); });
            Assert.True(Ui.MessageSeen("Values of the interval must be one of the following"));

            Ui.Run(() => { groups.Single(g => g.Name == "Scheduler").Scanning_Interval = "600"; groups.Single(g => g.Name == "Default").Scanning_Interval = "3600"; _form.GroupsManipulationApply.PerformClick(); });
            Assert.True(Ui.MessageSeen("Successfully manipulated groups"));
            var lines = File.ReadAllLines(output);
            Assert.Contains("Group:Name:Scheduler,Subscription:Sub1&ParentParentGroup:Sub1,GInterval:600", lines);
            Assert.Contains("Group:Name:VirtualMachines,Subscription:Sub1&ParentParentGroup:Sub1,GInterval:3600", lines);
        }
    }
}
