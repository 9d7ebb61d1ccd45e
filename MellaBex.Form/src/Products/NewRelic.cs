/*
 * Connects one monitoring integration to the shared discovery form. It reads its own section of
 * the configuration file, caches the last device and group in a fixed ini file, and turns form
 * input into a discovery run of the product executable. Load must run before ProductIsChosen or
 * ApplyChanges, because it fills _iniConfiguration from the product ini; both of those methods
 * read that dictionary, and ApplyChanges also updates it in place. Discover first calls
 * ApplyChanges to persist the form. It then either reuses earlier output files or backs them up
 * and starts the executable on a background task, whose CSV result goes through the base class's
 * LoadTheCsvAtEnd.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using MellaBex.Form.TabControl;
using MellaBex.Lib;
using MellaBex.Lib.Configuration;
using MellaBex.Lib.Validations;
using Tasks = System.Threading.Tasks;

namespace MellaBex.Form.Products
{
    /// <summary>
    /// Product subclass whose state lives in the fields below and in two ini files on disk: the
    /// product ini named by the configuration, and the device and group cache.
    /// </summary>
    public class NewRelic : Product
    {
        /// <summary>
        /// Set to null by the catch block when reading the configuration section or building the
        /// configuration object throws.
        /// </summary>
        private readonly NewRelicConfiguration _configuration;
        /// <summary>
        /// Fixed path of the ini that remembers the device and group between sessions; the
        /// constructor reads it and ApplyChanges overwrites it.
        /// </summary>
        private readonly string _cacheFile;
        /// <summary>
        /// Key/value pairs of the product ini, filled by Load and written back whole by
        /// ApplyChanges; it holds no value until Load has succeeded.
        /// </summary>
        private Dictionary<string, string> _iniConfiguration;
        /// <summary>
        /// Cached Device and Group values; it stays null while the cache file does not exist, and
        /// ProductIsChosen shows empty text in that case.
        /// </summary>
        private Dictionary<string, string> _cacheData;

        public NewRelic(HelpMethods helpMethods, DiscoveryAutomationConfiguration configuration,
            MellaBexForm form, IniHandler iniHandler, string confPath, TabControlManager manager, bool isPRTG) :
            base(helpMethods, configuration, form, iniHandler, manager, isPRTG)
        {
            Name = "NewRelic Integration";
            _cacheFile = @"C:\Program Files (x86)\PRTG Network Monitor\Custom Sensors\EXEXML\QuavaNia\NewRelic\Cache.ini";
            try
            {
                // Reads only the NewRelic section of the shared configuration file at confPath.
                var ini = IniHandler.Read(confPath, "NewRelic");
                _configuration = new NewRelicConfiguration(ini, configuration, isPRTG);
                // The same object is exposed through the base class field, which ValidateFiles,
                // ConfigCheck, the service members and the CSV helpers read.
                BasicConfiguration = _configuration;
                Form.InfoPictureBox.MouseHover += InfoPictureBox_MouseHover;
                form.UseProxyCheckBox.CheckStateChanged += UseProxyCheckBox_CheckStateChanged;
                if (File.Exists(_cacheFile))
                {
                    _cacheData = iniHandler.Read(_cacheFile);
                }
                // Registers the output file so FoundDiscoveryFiles and BackUpOlderFiles have a
                // file to check; Discover later replaces this list with the per-group CSV.
                FilesToUse.Add(_configuration.Output);
                // Kill later force-ends the processes named here, filtered by user.
                MainProcessName = BasicConfiguration.ProcessToWatch;
            }
            catch (Exception)
            {
                // On any exception, including a failed read, the handlers below that line are not
                // hooked and the instance keeps a null configuration instead of rethrowing.
                _configuration = null;
            }
        }

        /// <summary>
        /// Keeps the proxy address, user and password boxes enabled exactly while the proxy check
        /// box is checked.
        /// </summary>
        private void UseProxyCheckBox_CheckStateChanged(object sender, EventArgs e)
        {
            if (Form.UseProxyCheckBox.Checked)
            {
                Form.TextBox4.Enabled = Form.TextBox5.Enabled = Form.TextBox6.Enabled = true;
            }
            else
            {
                Form.TextBox4.Enabled = Form.TextBox5.Enabled = Form.TextBox6.Enabled = false;
            }
        }

        /// <summary>
        /// The order matters: persist the form values, point FilesToUse at the per-group CSV, offer
        /// to reuse old output, back up any remaining files, validate the fields, then launch the
        /// executable.
        /// </summary>
        public override void Discover()
        {
            // This also saves the device, group, API key, HTTPS flag and proxy settings.
            ApplyChanges();
            // The file name is prefixed with the group text, so a group named Web gives
            // WebDiscoveryData.csv under OutputPath.
            FilesToUse = new List<string>() { Path.Combine(_configuration.OutputPath, Form.TextBox3.Text + "DiscoveryData.csv") };
            // If the user accepts old non-empty files, they are already loaded, so no new run
            // starts.
            if (FoundDiscoveryFiles())
            {
                return;
            }
            // The backup runs before field validation, so old files are moved even if the check
            // below then stops the discovery.
            BackUpOlderFiles();
            if (!Validator.ValidateFields(Form.TextBox2.Text, Form.TextBox3.Text))
            {
                AlertsAbstraction.ShowErrorMessage("You must fill in the App and group fields!", "Missing arguments");
                return;
            }

            // Double quotes are stripped so each value stays one quoted argument; a device typed
            // as a"b is passed as -node "ab".
            string arguments = "-discovery -node \"" + Form.TextBox2.Text.Replace("\"", string.Empty) + "\" -group \"" + Form.TextBox3.Text.Replace("\"", string.Empty) + "\"";
            Form.StartDiscovery();
            // Each output line from the executable is sent to the shared line handler as it
            // arrives, which feeds the form's progress display.
            Tordavex.ExecutableActivation.ExecutableActivation.OnLineReceived += HelpMethods.ExecutableActivation_OnLineReceived;
            // The executable runs off the UI thread. The cancellation token stops a task that has
            // not started yet, and it is checked again after the run so that a cancelled discovery
            // loads nothing.
            Tasks.Task.Factory.StartNew(() =>
            {
                var results = Tordavex.ExecutableActivation.ExecutableActivation.Activate(_configuration.Exe, arguments);
                if (Form.TokenSource.Token.IsCancellationRequested) return;
                LoadTheCsvAtEnd(results);
                // Control updates from the background task must go through Form.Invoke to run on
                // the UI thread.
                Form.Invoke(new Action(() => Form.PrtgGroupTextBox.Text = Form.TextBox3.Text));
            }, Form.TokenSource.Token);
            Form.CancelButtonDiscovery.Show();
        }

        /// <summary>
        /// Saves the device and group cache first. It then validates the proxy address and writes
        /// the proxy, API key and HTTPS settings into the product ini held in _iniConfiguration.
        /// </summary>
        public override void ApplyChanges()
        {
            _cacheData = new Dictionary<string, string>
            {
                {"Device", Form.TextBox2.Text},
                {"Group", Form.TextBox3.Text}
            };
            // This is written before any validation, so the cache keeps these values even when the
            // proxy check below stops the rest of the save.
            IniHandler.Write(_cacheFile, "", _cacheData);
            if (Form.UseProxyCheckBox.Checked)
            {
                // The address is only checked when a proxy is in use; with the box unchecked, all
                // four proxy keys below are cleared to empty strings.
                if (!Validator.ValidateIpPort(Form.TextBox4.Text))
                {
                    AlertsAbstraction.ShowErrorMessage("Proxy Server address should be at the format : <IP>:<Port>", "Invalid argument");
                    return; 
                }
            }
            try
            {
                var pair = Form.TextBox4.Text.Split(':');
                _iniConfiguration["PROXY_SERVER"] = Form.UseProxyCheckBox.Checked ?  pair[0] : "";
                _iniConfiguration["PROXY_PORT"] = Form.UseProxyCheckBox.Checked ? pair[1] : "";
                _iniConfiguration["PROXY_USER_NAME"] = Form.UseProxyCheckBox.Checked ? Form.TextBox5.Text : "";
                _iniConfiguration["PROXY_PASSWORD"] = Form.UseProxyCheckBox.Checked ? Form.TextBox6.Text : "";
                _iniConfiguration["NEW_RELIC_API_KEY"] = Form.TextBox1.Text;
                _iniConfiguration["HTTPS_CONNECTION"] = Form.HttpsCheckBox.Checked ? "true" : "false";
                IniHandler.Write(_configuration.Ini, "", _iniConfiguration);
            }
            catch (IndexOutOfRangeException)
            {
                // The index error from a missing port reaches the caller as an ArgumentException
                // with a readable message.
                throw new ArgumentException("Proxy address must be at format: <server>:<port>");
            }
           
        }

        /// <summary>
        /// Returns false and leaves _iniConfiguration unchanged when the executable or its ini file
        /// is missing.
        /// </summary>
        public override bool Load()
        {
            Form.InfluxDBPanel.Visible = false;
            if (!ValidateFiles()) return false;
            _iniConfiguration = IniHandler.Read(_configuration.Ini);
            return true;
        }
        /// <summary>
        /// Sets up the shared form for this product. It disables unrelated tabs, relabels the six
        /// generic text boxes, fills them from the product ini and the cache, then hides controls
        /// that belong to other products.
        /// </summary>
        public override void ProductIsChosen()
        {
            TabControlManager.ChangeSnmpDiscoveryTab(false, "SNMP Discovery - Disabled");
            TabControlManager.ChangeGroupsManipulationTab(false, "PRTG Group Settings - Disabled");
           
            
            HelpMethods.SetLabels("API Key:", "PRTG Device:", "PRTG Group:", "Proxy:", "Username:", "Password:");
            // The fourth box joins server and port with a colon, the same format ApplyChanges
            // splits apart later; when both stored values are empty, it shows only ":".
            HelpMethods.SetTextBoxes(HelpMethods.GetFromDictionaryValueOrEmpty(_iniConfiguration, "NEW_RELIC_API_KEY"),
                            _cacheData == null ? "" : HelpMethods.GetFromDictionaryValueOrEmpty(_cacheData, "Device"),
                            _cacheData == null ? "" : HelpMethods.GetFromDictionaryValueOrEmpty(_cacheData, "Group"),
                            HelpMethods.GetFromDictionaryValueOrEmpty(_iniConfiguration, "PROXY_SERVER") + ":" + HelpMethods.GetFromDictionaryValueOrEmpty(_iniConfiguration, "PROXY_PORT"),
                            HelpMethods.GetFromDictionaryValueOrEmpty(_iniConfiguration, "PROXY_USER_NAME"),
                            HelpMethods.GetFromDictionaryValueOrEmpty(_iniConfiguration, "PROXY_PASSWORD"),"");
            // The proxy boxes follow the check box; its CheckStateChanged handler keeps them in step.
            Form.TextBox5.Enabled = Form.TextBox6.Enabled = Form.TextBox4.Enabled = Form.UseProxyCheckBox.Checked;
            // Password masking is cleared on the group, proxy and username boxes; the password box
            // is left as it was.
            Form.TextBox3.UseSystemPasswordChar = Form.TextBox5.UseSystemPasswordChar = Form.TextBox4.UseSystemPasswordChar = false;
            // A missing or unparsable HTTPS_CONNECTION value leaves HTTPS unchecked.
            if (bool.TryParse(HelpMethods.GetFromDictionaryValueOrEmpty(_iniConfiguration, "HTTPS_CONNECTION"), out var result))
                Form.HttpsCheckBox.Checked = result;
            else Form.HttpsCheckBox.Checked = false;

            Form.DiscoveryTabHeadlineLabel.Text = "NewRelic Device Details";
            // The group box is seeded from the group just loaded from the cache.
            Form.PrtgGroupTextBox.Text = Form.TextBox3.Text;
            HelpMethods.HideAll(new List<Control> { Form.EditIpButton, Form.AzureSubscriptionCheckBox, Form.BillingCheckBox, Form.CredentialsPanel, Form.UpdateButton, 
                Form.ShowPasswordCheckBox, Form.VirtualDeviceLabel, Form.VirtualDeviceTextBox, Form.DiscoverDataGridView, Form.PolicyCheckedListBox, Form.PolicyLabel,
                Form.SecondShowPasswordCheckbox, Form.InstallServiceButton, Form.ThreadsLabel, Form.ThreadsComboBox, Form.Label7, Form.TextBox7,
                Form.InfoPictureBoxThreads, Form.UploadCsvButton, Form.InfoPictureBoxCSVUpload, Form.InsightsDiscovery, Form.ShowPassword3, Form.SudoCheckBox,
                Form.Browse5thTextBox, Form.Browse6thTextBox, Form.Browse7thTextBox, Form.SubGroupLabel, Form.SubGroupTextBox, Form.Info5, Form.Info6,
                Form.Info7, Form.TenantLabel, Form.AddTenant, Form.RemoveTenant, Form.AzureTenantcomboBox, Form.OverrideCredsCheckbox,
                Form.UpdateButtonInfoBox, Form.EditTenant, Form.EncryptPanel, Form.LinuxAuthenticationBox, Form.LinuxAuthLabel, Form.MarkAllServersDiscover,
                Form.OptionalLabel2, Form.TextBox8, Form.CiscoAciComboBox });
            HelpMethods.ShowAll(new List<Control> { Form.TextBox5, Form.Label5, Form.Label6, Form.TextBox6, Form.HttpsCheckBox ,Form.InfoPictureBox, Form.UseProxyCheckBox, Form.PrtgGroupLabel, Form.OptionalLabel,
                Form.PrtgGroupTextBox, Form.TextBox4, Form.Label4, Form.CsvVisualizationDataSet, Form.SearchBox, Form.NotContainsCheckBox, Form.SearchLabel, Form.SelectAllFilteredCheckbox });
            // Puts PrtgIntegrationCheckBox 50 pixels below label12.
            Form.PrtgIntegrationCheckBox.Location = new System.Drawing.Point(Form.PrtgIntegrationCheckBox.Location.X, Form.label12.Location.Y + 50);
            Form.label13.Visible = false;
            Form.InstallationPath2TextBox.Visible = false;
            Form.InfluxDbIntegrationCheckBox.Visible = false;
            Form.InfluxDBPanel.Visible = false;
        }

        /// <summary>
        /// Builds a new balloon tooltip on each hover and attaches the explanatory message to the
        /// info picture box.
        /// </summary>
        private void InfoPictureBox_MouseHover(object sender, EventArgs e)
        {
            var tooltip = new ToolTip
            {
                ToolTipTitle = "Virtual Device",
                ToolTipIcon = ToolTipIcon.Info,
                IsBalloon = true
            };
            var message =
                "We are creating a virtual device in prtg and group all the application monitored by NewRelic under it as sensors";
            tooltip.SetToolTip(Form.InfoPictureBox, message);

        }
    }
}
