/*
 * Drives a Windows Forms screen for discovering Cisco ACI clusters: it loads a JSON list of
 * clusters, binds their names to a combo box, and fills the form fields from whichever cluster is
 * selected. Every lookup matches the combo box text by exact ordinal comparison against cluster
 * names, so names act as keys and the first match wins. Apply writes the whole cluster array back
 * to the cluster file and, when a password is given, runs the backend executable in the background
 * to store credentials. Discovery runs the same executable with the cluster name on a background
 * task, streams its output lines and loads the resulting CSV unless the output mentions an error.
 * Load must run before ProductIsChosen, because ProductIsChosen binds the combo box from the
 * clusters that Load fills.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using MellaBex.Lib;
using MellaBex.Lib.Configuration;
using MellaBex.Lib.Configuration.CiscoACI;
using MellaBex.Lib.csv;
using MellaBex.Lib.Validations;
using FileHelpMethods = MellaBex.Lib.FileHelpMethods;
using IniHandler = MellaBex.Lib.Configuration.IniHandler;


using Tordavex.ExecutableActivation;
using Microsoft.VisualBasic;
using Newtonsoft.Json;
using MellaBex.Form.TabControl;


namespace MellaBex.Form.Products
{
    public class CiscoACI : Product
    {
        /// <summary>
        /// INI section and key that GetLogPath and SetLogPath use to read and write the debug log
        /// directory; they are assigned only when the constructor's configuration read succeeds.
        /// </summary>
        private readonly string _logSection;
        private readonly string _logDir;
        /// <summary>
        /// In-memory cluster list that every UI action edits; it reaches disk only when
        /// ApplyChanges serializes it.
        /// </summary>
        private Cluster[] _clusters;
        private readonly CiscoAciConf _configuration;
        public string LogFile { get; set; }
        /// <summary>
        /// Holds the constructor argument; Discover does not use it and reads the sensor mode from
        /// the backend INI file instead.
        /// </summary>
        public string SensorMode { get; }


        public CiscoACI(HelpMethods helpMethods, DiscoveryAutomationConfiguration configuration,
            MellaBexForm form, IniHandler iniHandler, string confPath,
            TabControlManager tabManager, bool isPRTG, string sensorMode) : base(helpMethods, configuration, form,
            iniHandler, tabManager, isPRTG, sensorMode)
        {
            SensorMode = sensorMode;
            Name = "Cisco ACI";
            try
            {
                // Reads the "CiscoACI" section; a failure here or a missing "Home" or "LogFile"
                // key lands in the catch, leaving BasicConfiguration null, which makes Load return
                // false.
                Dictionary<string, string> result = iniHandler.Read(confPath, "CiscoACI", false);
                _configuration = new CiscoAciConf(result, configuration, IsPRTG);
                string templateDir = isPRTG ? configuration.HomeDir : configuration.SensorPacksDir;
                // The log path is the template directory, then the section's Home folder, then its
                // LogFile name, joined with backslashes.
                LogFile = templateDir + "\\" + result["Home"] + "\\" + result["LogFile"];
                BasicConfiguration = _configuration;
                ServiceExe = _configuration.ServiceExe;

                _logSection = "DEBUG";
                _logDir = "DEBUG_LOG_DIR";
            }
            catch (Exception)
            {
                BasicConfiguration = null;
            }
        }

        public override bool Load()
        {
            try
            {
                MainProcessName = BasicConfiguration.ProcessToWatch;
                // When no cluster file exists yet, one placeholder cluster is created whose Group
                // is the product name "Cisco ACI" and whose username is "Admin", so the combo box
                // always has an entry.
                _clusters = !File.Exists(_configuration.ClusterFile)
                    ? new Cluster[]
                    {
                        new Cluster()
                        {
                            Name = "Default Cluster",
                            Group = Name,
                            Username = "Admin"
                        }
                    }
                    : JsonConvert.DeserializeObject<Cluster[]>(File.ReadAllText(_configuration.ClusterFile));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }


        public override void ProductIsChosen()
        {
            TabControlManager.ChangeSnmpDiscoveryTab(false, "SNMP Discovery - Disabled");
            TabControlManager.ChangeGroupsManipulationTab(false, "PRTG Group Settings - Disabled");

            // HideAll runs before ShowAll, so a control in both lists, such as ShowPassword3, ends
            // up visible.
            HideAll();
            ShowAll();
            Form.ChosenProduct = Name;

            Form.TextBox4.UseSystemPasswordChar = true;
            Form.TextBox3.UseSystemPasswordChar = false;
            Form.TextBox4.Enabled = true;
            Form.TextBox1.Enabled = false;

            Form.DiscoveryTabHeadlineLabel.Text = "Cisco ACI Cluster Details";
            TabControlManager.ChangeGroupsManipulationTab(false, "PRTG Group Settings - Disabled");
            HelpMethods.SetLabels("APIC IP:", "Group", "APIC Username:", "APIC Password:", "", "", "");
            // Binding the names makes the combo box text the selected cluster's name, which
            // SetTextBoxes then uses for its lookup.
            Form.CiscoAciComboBox.DataSource = _clusters.Select(c => c.Name).ToList();
            Form.CiscoAciComboBox.DataSource = _clusters.Select(c => c.Name).ToList();
            SetTextBoxes();
            // The service button is also in the HideAll list, so this check decides its final
            // visibility.
            if (IsServiceInstalled())
            {
                Form.InstallServiceButton.Hide();
            }
            else
            {
                Form.InstallServiceButton.Show();
            }

            Form.label13.Visible = true;
            Form.InstallationPath2TextBox.Visible = true;
            Form.InfluxDbIntegrationCheckBox.Visible = true;
            // Keeps PrtgIntegrationCheckBox 40 pixels above InfluxDbIntegrationCheckBox.
            Form.PrtgIntegrationCheckBox.Location = new System.Drawing.Point(Form.PrtgIntegrationCheckBox.Location.X,
                Form.InfluxDbIntegrationCheckBox.Location.Y - 40);

            // The flags are compared with the string "true", so any other value counts as
            // disabled; with PRTG on and InfluxDB off the InfluxDB panel is hidden, and with
            // InfluxDB on it is shown whatever the PRTG flag is.
            if (Form.Configuration.PRTG_Enabled == "true")
            {
                Form.PRTGPanel.Visible = true;

                if (Form.Configuration.InfluxDB_Enabled == "true")
                    Form.InfluxDBPanel.Visible = true;
                else
                    Form.InfluxDBPanel.Visible = false;
            }

            if (Form.Configuration.InfluxDB_Enabled == "true")
            {
                Form.InfluxDBPanel.Visible = true;
            }
        }

        private void SetTextBoxes()
        {
            // Copies the selected cluster into the form: IPs joined with ";" into the first box,
            // then group and username, while the password box is cleared by the empty argument.
            Cluster selectedCluster = _clusters.FirstOrDefault(c => string.CompareOrdinal(c.Name, Form.CiscoAciComboBox.Text) == 0);
            HelpMethods.SetTextBoxes(string.Join(";",selectedCluster.Ip), selectedCluster.Group,selectedCluster.Username, "","", "","");
            Form.PrtgGroupTextBox.Text = selectedCluster.Group;

            // Credentials count as stored when Home\Creds\<cluster name>_credentials.cred exists;
            // Discover relies on the label set here, and renaming a cluster changes which file is
            // checked.
            if (File.Exists(Path.Combine(BasicConfiguration.Home, "Creds", selectedCluster.Name + "_credentials.cred")))
            {
                Form.NoCredsLabel.Hide();
                Form.CredentialsExistLabel.Show();
            }
            else
            {
                Form.NoCredsLabel.Show();
                Form.CredentialsExistLabel.Hide();
            }
        }

        /// <summary>
        /// Quotes a value for a Windows command line: backslashes before a quote are doubled and
        /// the quote is escaped, and trailing backslashes are doubled so they don't escape the
        /// closing quote that the caller adds.
        /// </summary>
        private static string EscapeArgument(string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;

            // Example: a\"b becomes a\\\"b, because the run "\ followed by a quote" becomes two
            // backslashes plus an escaped quote.
            string escaped = Regex.Replace(value, @"(\\*)""", @"$1$1\""");
            // Example: C:\dir\ becomes C:\dir\\, so the surrounding quotes stay intact.
            return Regex.Replace(escaped, @"(\\+)$", @"$1$1");
        }

        public override void ApplyChanges()
        {
            // Requires the IP, group and username boxes; the password is optional here.
            if (!Validator.ValidateFields(Form.TextBox1.Text, Form.TextBox2.Text, Form.TextBox3.Text))
            {
                AlertsAbstraction.ShowErrorMessage("You must fill in all the fields in order to apply", "Missing Parameters");
                return;
            }

            Cluster selectedCluster = _clusters.FirstOrDefault(c => string.CompareOrdinal(c.Name, Form.CiscoAciComboBox.Text) == 0);
            selectedCluster.Ip = Form.TextBox1.Text.Split(';');
            selectedCluster.Group = Form.TextBox2.Text;
            selectedCluster.Username = Form.TextBox3.Text;
            // The whole array is rewritten, so this call also saves renames, additions and
            // removals made earlier.
            File.WriteAllText(_configuration.ClusterFile, JsonConvert.SerializeObject(_clusters, Formatting.Indented));

            if (!string.IsNullOrEmpty(Form.TextBox4.Text))
            {
                // A non-empty password means new credentials must be stored, so the executable is
                // run with username, password and cluster name.
                string arguments = $"-username \"{EscapeArgument(Form.TextBox3.Text)}\" -password \"{EscapeArgument(Form.TextBox4.Text)}\" -cluster \"{EscapeArgument(Form.CiscoAciComboBox.Text)}\"";
                Task.Factory.StartNew(() =>
                {
                    string output = ExecutableActivation.Activate(BasicConfiguration.Exe, arguments, true);
                    // Any output containing "error" or "cannot", in any case, is treated as
                    // failure and shown in full.
                    if (Regex.Match(output, "error|cannot", RegexOptions.Compiled | RegexOptions.IgnoreCase).Success)
                    {
                        AlertsAbstraction.ShowErrorMessage("An error occurred while running apply:" + Environment.NewLine + output, "Error occurred");
                    }

                    // The task runs off the UI thread, so the credentials labels are refreshed
                    // through Invoke after the executable may have written the credential file.
                    Form.Invoke(new Action(SetTextBoxes));
                });
            }
            else
            {
                SetTextBoxes();
            }
        }

        public override string GetLogPath()
        {
            Dictionary<string, string> result = IniHandler.Read(BasicConfiguration.Ini, _logSection, false);
            // An empty or absent DEBUG section gives an empty path rather than a key lookup.
            if (result.Keys.Count == 0)
            {
                return string.Empty;
            }

            return result[_logDir];
        }

        public override void SetLogPath(string newPath)
        {
            // The whole section is read and written back, so other keys in it are kept and only
            // the log directory changes.
            Dictionary<string, string> result = IniHandler.Read(BasicConfiguration.Ini, _logSection, false);
            result[_logDir] = newPath;
            IniHandler.Write(BasicConfiguration.Ini, _logSection, result);
        }

        public override void SetPolicyAccordingToIncomingCsvData()
        {
            // Each distinct non-empty bandwidth in the loaded CSV becomes a policy rule whose only
            // pattern is the speed text itself.
            List<string> uniqueInterfaceSpeeds = Form.Devices.Records.Select(s => s.BandWidth).Where(s => !string.IsNullOrEmpty(s)).Distinct().ToList();
            foreach (string speed in uniqueInterfaceSpeeds)
            {
                // For a speed of "10G" the key is "Interface Bandwidth - 10G"; keys already
                // present keep their patterns.
                string key = $"Interface Bandwidth - {speed}";
                if (!_configuration.Policy.Keys.Contains(key))
                    _configuration.Policy.Add(key, new string[] { speed });
            }

            Form.PolicyCheckedListBox.DataSource = _configuration.Policy.Keys.ToList();
        }

        public override void Discover()
        {
            IniHandler ini = new IniHandler();
            Dictionary<string, string> result = ini.Read(Configuration.BackendHome, "OPERATIONAL", false);
            // An empty OPERATIONAL section defaults the mode to "prtg".
            string sensorMode = (result.Count == 0) ? "prtg" : (result["SENSOR_MODE"]);
            if (sensorMode == "prtg" || sensorMode == "influx_prtg")
            {
                // The PRTG modes read one CSV from the output path; other modes collect every
                // APIC_device_discovery.csv under the scheduler directory tree.
                SetFilesToUse();
            }
            else
            {

                string basePath = $@"{Configuration.BackendDir}\QueueScheduler";

                FilesToUse = Directory.EnumerateFiles(basePath, "APIC_device_discovery.csv", SearchOption.AllDirectories)
                    .ToList();
            }
            // Demo mode loads the CSV on the UI thread and skips the checks and the executable.
            if (Form.IsDemo)
            {
                Form.Invoke(new Action(() =>
                {
                    LoadTheCsvAtEnd("");
                }));
                return;
            }

            FileHelpMethods.DeleteFile(BasicConfiguration.AbortFile);
            // The label reflects whether the cluster's credential file existed at the last
            // SetTextBoxes call, so Apply must have stored credentials first.
            if (!Form.CredentialsExistLabel.Visible)
            {
                AlertsAbstraction.ShowErrorMessage($"Credentials must be configured using the Apply button.{Environment.NewLine}Please fill in the details and press apply", "Missing credentials for cluster");
                return;
            }
            if (!Validator.ValidateFields(Form.TextBox1.Text, Form.TextBox2.Text, Form.TextBox3.Text))
            {
                AlertsAbstraction.ShowErrorMessage("You must fill in all the fields in order to activate discovery", "Missing Parameters");
                return;
            }

            // When FoundDiscoveryFiles returns true, discovery stops here, before backups are made
            // or the executable starts.
            if (FoundDiscoveryFiles())
                return;

            BackUpOlderFiles();

            Form.StartDiscovery();

            // The log watcher follows the file path built in the constructor while the executable
            // runs.
            StartUpLogWatcher(LogFile);

            string arguments = $" -discovery -cluster \"{EscapeArgument(Form.CiscoAciComboBox.Text)}\"";

            Task.Factory.StartNew(() =>
            {
                // The handler is attached only for this run and detached afterwards, so later runs
                // of the executable do not feed rows into the discovery view.
                ExecutableActivation.OnLineReceived += HelpMethods.ExecutableActivation_OnLineReceived_ReplaceRow;
                string output = ExecutableActivation.Activate(BasicConfiguration.Exe, arguments, true);
                ExecutableActivation.OnLineReceived -= HelpMethods.ExecutableActivation_OnLineReceived_ReplaceRow;
                // A cancelled discovery discards the output without loading or reporting it.
                if (Form.TokenSource.Token.IsCancellationRequested)
                    return;
                // A case-insensitive "error" anywhere in the output sends control to the cancel
                // path, which puts the raw output in the details box.
                if (!output.ToLower().Contains("error"))
                {
                    LoadTheCsvAtEnd(output);
                }
                else
                {
                    AlertsAbstraction.ShowErrorMessage("Problem occurred while running discovery, please check the Error message area or the discovery log.", "Discovery error");
                    Form.Invoke(new Action(() =>
                    {
                        Form.CancelButtonDiscovery_Click(this, EventArgs.Empty);
                        Form.DiscoveryDetailsTextBox.Text = output;
                    }));
                }
            }, Form.TokenSource.Token);
        }

        public override string ConfigCheck()
        {
            // Unlike Apply, the configuration check also requires the password box.
            if (!Validator.ValidateFields(Form.TextBox1.Text, Form.TextBox2.Text, Form.TextBox3.Text, Form.TextBox4.Text))
            {
                AlertsAbstraction.ShowErrorMessage("You must fill in all the fields in order to activate configuration check!", "Missing Parameters");
                return string.Empty;
            }
            Cluster selectedCluster = _clusters.FirstOrDefault(c => string.CompareOrdinal(c.Name, Form.CiscoAciComboBox.Text) == 0);
            // The home directory depends on the PRTG flag, and the cluster name comes from the
            // looked-up cluster rather than the combo box text.
            return ConfigCheckerBaseConf.Validate(IsPRTG ? Configuration.HomeDir : Configuration.QuavaNia_HomeDir, BasicConfiguration, $"-config_check -username \"{EscapeArgument(Form.TextBox3.Text)}\" -password \"{EscapeArgument(Form.TextBox4.Text)}\" -cluster \"{EscapeArgument(selectedCluster.Name)}\"",IsPRTG, "");
        }

        public override void EditIp()
        {
            Cluster selectedCluster = _clusters.FirstOrDefault(c => string.CompareOrdinal(c.Name, Form.CiscoAciComboBox.Text) == 0);
            // The cluster name is passed as the identifier so that the editor's callback updates
            // the same cluster even if the selection changes meanwhile.
            IpEditor ipEditor = new IpEditor(selectedCluster.Ip, this, Form.CiscoAciComboBox.Text);
            ipEditor.Show();
        }

        /// <summary>
        /// Callback for the IP editor; it changes the cluster in memory and the first text box, and
        /// nothing is written until ApplyChanges saves the cluster file.
        /// </summary>
        public override void EditIp(string[] ip, string identifier)
        {
            Cluster selectedCluster = _clusters.FirstOrDefault(c => string.CompareOrdinal(c.Name, identifier) == 0);
            selectedCluster.Ip = ip;
            Form.TextBox1.Text = string.Join(";", ip);
        }

        public override void EditAuthenticationName()
        {
            Cluster selectedCluster = _clusters.FirstOrDefault(c => string.CompareOrdinal(c.Name, Form.CiscoAciComboBox.Text) == 0);
            string input = Interaction.InputBox("Please specify the name of the Cisco ACI Cluster.",
                "Cluster name edit", selectedCluster.Name);

            // An empty answer, which is also what the input box returns when cancelled, leaves the
            // name unchanged.
            if (string.IsNullOrEmpty(input))
                return;

            selectedCluster.Name = input;
            Form.CiscoAciComboBox.DataSource = _clusters.Select(c => c.Name).ToList();
            // The list is rebound after the rename, so the renamed entry is selected again by its
            // new name before ApplyChanges saves it.
            Form.CiscoAciComboBox.SelectedIndex = Form.CiscoAciComboBox.Items.IndexOf(selectedCluster.Name);
            ApplyChanges();
        }

        public override void RemoveAuthentication_Click()
        {
            // At least one cluster must remain, because every lookup expects a selected cluster to
            // exist.
            if (_clusters.Length == 1)
            {
                AlertsAbstraction.ShowErrorMessage("You cannot remove the only cluster!", "Invalid operation");
                return;
            }

            DialogResult result = MessageBox.Show("This action is cannot be undone." + Environment.NewLine +
                                                  "Are you sure you want to proceed?",
                "Delete a Cisco ACI Cluster", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (result == DialogResult.Cancel)
                return;

            Cluster selectedCluster = _clusters.FirstOrDefault(c => string.CompareOrdinal(c.Name, Form.CiscoAciComboBox.Text) == 0);

            List<Cluster> list = _clusters.ToList();
            list.Remove(selectedCluster);

            // ProductIsChosen rebinds the combo box to the shortened list, and ApplyChanges then
            // saves it, subject to its field validation.
            _clusters = list.ToArray();
            ProductIsChosen();
            ApplyChanges();
        }

        public override void AddAuthentication_Click()
        {
            string input = Interaction.InputBox("Please specify the name of the Cisco ACI Cluster.",
                "Cluster adding");

            if (string.IsNullOrEmpty(input))
                return;

            List<Cluster> list = _clusters.ToList();
            // A new cluster starts with only a name and the product name as its group, and stays
            // in memory until Apply saves it.
            list.Add(new Cluster()
            {
                Name = input,
                Group = Name
            });

            _clusters = list.ToArray();
            ProductIsChosen();
            // The new cluster is last in the array, so this index selects it.
            Form.CiscoAciComboBox.SelectedIndex = _clusters.Length - 1;
        }

        public override void AuthenticationChanged()
        {
            SetTextBoxes();
        }

        public override string GetDefaultTargetGroup()
        {
            Cluster selectedCluster = _clusters.FirstOrDefault(c => string.CompareOrdinal(c.Name, Form.CiscoAciComboBox.Text) == 0);
            // The group stored for the selected cluster is the default target, initially the
            // product name.
            return selectedCluster.Group;
        }

        public override void BeforeApply()
        {
            // Without visible policy rules, every Summary or Fabric Stats sensor is marked for
            // each device that has at least one selected record.
            if (!Form.PolicyCheckedListBox.Visible)
            {
                List<string> devices = Form.Devices.Records.Where(s => ((CsvRecord)s).Selected).Select(s => s.Device).Distinct().ToList();
                HelpMethods.MarkAll(
                    Form.Devices.Records.Where(i =>
                        Regex.Match(i.Sensor, "Summary|Fabric Stats", RegexOptions.Compiled).Success && devices.Contains(i.Device)), true);

            }
            else
            {
                
                foreach (object selectedRule in Form.PolicyCheckedListBox.CheckedItems)
                {
                    // Rules whose name contains "Interfaces" match their patterns against the
                    // Status column; all others match against the Sensor column, and null values
                    // are compared as empty strings.
                    if (selectedRule.ToString().Contains("Interfaces"))
                    {
                        string[] regexes = _configuration.Policy[selectedRule.ToString()];
                        foreach (string regex in regexes)
                        {
                            HelpMethods.MarkAll(Form.Devices.Records.Where(i => Regex.Match(i.Status ?? "", regex, RegexOptions.Compiled).Success), true);
                        }

                        // The continue keeps an "Interfaces" rule from also being matched against
                        // the Sensor column in the block below; bandwidth keys contain "Interface"
                        // but not "Interfaces", so they go to that block.
                        continue;
                    }
                    {
                        string[] regexes = _configuration.Policy[selectedRule.ToString()];
                        foreach (string regex in regexes)
                        {
                            HelpMethods.MarkAll(Form.Devices.Records.Where(i => Regex.Match(i.Sensor ?? "", regex, RegexOptions.Compiled).Success), true);
                        }
                    }

                }
            }
        }

        private void HideAll()
        {
            // Hides the controls other products use on the shared form so that only the Cisco ACI
            // fields remain.
            HelpMethods.HideAll(new List<Control>()
            {
                Form.AzureSubscriptionCheckBox,
                Form.Label6,
                Form.TextBox6,
                Form.VirtualDeviceTextBox,
                Form.VirtualDeviceLabel,
                Form.HttpsCheckBox,
                Form.BillingCheckBox,
                Form.UseProxyCheckBox,
                Form.InfoPictureBox,
                Form.CredentialsPanel,
                Form.CsvVisualizationDataSet,
                Form.ShowPasswordCheckBox,
                Form.InstallServiceButton,
                Form.Label7,
                Form.TextBox7,
                Form.InfoPictureBoxThreads,
                Form.DiscoverDataGridView,
                Form.InsightsDiscovery,
                Form.DiscoverDataGridView,
                Form.UploadCsvButton,
                Form.InfoPictureBoxCSVUpload,
                Form.SudoCheckBox,
                Form.ShowPassword3,
                Form.Browse5thTextBox,
                Form.Browse6thTextBox,
                Form.Browse7thTextBox,
                Form.SubGroupLabel,
                Form.SubGroupTextBox,
                Form.Info5,
                Form.Info6,
                Form.Info7,
                Form.TenantLabel,
                Form.UpdateButton,
                Form.OverrideCredsCheckbox,
                Form.UpdateButtonInfoBox,
                Form.EncryptPanel,
                Form.LinuxAuthenticationBox,
                Form.MarkAllServersDiscover,
                Form.OptionalLabel2,
                Form.TextBox8,
                Form.TextBox5,
                Form.Label5,
                Form.ThreadsLabel,
                Form.ThreadsComboBox,
                Form.SecondShowPasswordCheckbox,
                Form.SearchBox,
                Form.NotContainsCheckBox,
                Form.SearchLabel,
                Form.SelectAllcheckBox,
                Form.SelectAllFilteredCheckbox,
                Form.CsvVisualizationDataSet,
                Form.LinuxAuthLabel,
                Form.AdditionalSensorsButton,
                Form.JuniperDiscovery_Panel
            });
        }


        private void ShowAll()
        {
            // Shows the cluster fields, the policy list and the combo box with its add, remove and
            // edit buttons.
            HelpMethods.ShowAll(new List<Control>()
            {
                Form.PrtgGroupTextBox,
                Form.OptionalLabel,
                Form.PressNextLabelGroupsSettings,
                Form.TextBox2,
                Form.Label2,
                Form.TextBox4,
                Form.Label4,
                Form.EditIpButton,
                Form.TextBox3,
                Form.Label3,
                Form.ShowPassword3,
                Form.PolicyCheckedListBox,
                Form.PolicyLabel,
                Form.AddTenant,
                Form.RemoveTenant,
                Form.CiscoAciComboBox,
                Form.EditTenant
            });
        }

        private void SetFilesToUse()
        {
            // Used in the PRTG sensor modes, where discovery writes a single CSV to the configured
            // output path.
            FilesToUse = new List<string>() { Path.Combine(BasicConfiguration.OutputPath, "APIC_device_discovery.csv") };
        }
    }
}
