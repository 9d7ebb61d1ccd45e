/*
 * Adapts the shared product workflow to Juniper. It reads a Juniper section from an INI file into
 * a configuration, sets up the form's controls when the product is chosen, stores MIST and CSO
 * credentials in a Credentials.ini under the configured home, passes them to the configured
 * executable, and runs that executable for discovery. Load must run before ApplyChanges, because
 * Load assigns the credentials file path. Discover and ConfigCheck both rebuild a "new_list" file
 * beside the executable and record the expected output CSV in FilesToUse. BeforeApply then marks
 * discovered records either by device selection or by regex patterns from the checked policy
 * entries.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using MellaBex.Form.TabControl;
using MellaBex.Lib;
using MellaBex.Lib.Configuration;
using MellaBex.Lib.csv;
using MellaBex.Lib.Validations;
using Tordavex.ExecutableActivation;

namespace MellaBex.Form.Products
{
    /// <summary>
    ///  All of the needed logic parts for Juniper as a product
    /// </summary>
    public class Juniper : Product
    {
        /// <summary>
        /// Path of Credentials.ini under the configured home; it is assigned only in Load, so
        /// ApplyChanges writes to it only after Load has run.
        /// </summary>
        private string _credentialsFile;
        /// <summary>
        /// Holds the four keys "MIST Username", "MIST Password", "CSO Username" and "CSO Password".
        /// It stays null until Load finds the file or ApplyChanges builds it.
        /// </summary>
        private Dictionary<string, string> _credentials;
        /// <summary>
        /// Juniper-specific settings (executable, paths, policy map). It is null if the constructor
        /// failed to read or build them.
        /// </summary>
        private readonly JuniperConfiguration _configuration;

        public Juniper(HelpMethods helpMethods, DiscoveryAutomationConfiguration configuration, MellaBexForm form, IniHandler iniHandler, string confPath, TabControlManager manager, bool isPRTG)
            : base(helpMethods, configuration, form, iniHandler, manager, isPRTG)
        {
            Name = "Juniper";
            try
            {
                // Reads only the "Juniper" section of the file at confPath; the result feeds the
                // configuration built on the next line.
                Dictionary<string, string> juniperConf = iniHandler.Read(confPath, "Juniper", false);
                _configuration = new JuniperConfiguration(juniperConf, configuration, isPRTG);
                BasicConfiguration = _configuration;
                ServiceExe = _configuration.ServiceExe;
            }
            catch (Exception)
            {
                // Any failure while reading or constructing leaves the configuration null and
                // leaves BasicConfiguration and ServiceExe unset by this constructor.
                _configuration = null;
            }
        }

        public override void Discover()
        {
            // Clears any abort file left from an earlier run before this discovery starts.
            FileHelpMethods.DeleteFile(_configuration.AbortFile);
            // The device list is rebuilt before the demo check, so new_list is rewritten even in
            // demo mode.
            var newList = CreateOutputList(out var success);
            if (Form.IsDemo)
            {
                Form.Invoke(new Action(() => { LoadTheCsvAtEnd(""); }));
                return;
            }

            // If earlier discovery files are found, discovery stops here, before any backup or
            // launch.
            if (FoundDiscoveryFiles())
            {
                return;
            }
            BackUpOlderFiles();
            // Backup has already happened at this point; a failed list build (no device selected)
            // stops the run only now, before the log watcher and executable start.
            if (!success)
                return;
            StartUpLogWatcher(_configuration.LogFile);
            InnerDiscover(newList);
        }

        public override string ConfigCheck()
        {
            // The list is rebuilt only so that the device selection is validated; the path itself
            // is not used here.
            CreateOutputList(out var success);
            if (success)
                return ConfigCheckerBaseConf.Validate(IsPRTG ? Configuration.HomeDir : Configuration.QuavaNia_HomeDir, BasicConfiguration, "-config_check", IsPRTG, "");
            return string.Empty;
        }

        /// <summary>
        ///  Changes all of the parameters came with this product from the specific file and update the view of the Form
        /// </summary>
        public override void ProductIsChosen()
        {
            // Tab and label setup comes first; HideAll then hides a broad set of controls, and
            // ShowAll brings back only the ones this product uses.
            ChangeFormLabels();
            HelpMethods.SetLabelsJuniper("Username:", "Password:", "Username:", "Password:");
            if (_credentials == null)
            {
                // Without stored credentials, all seven text boxes are blanked.
                HelpMethods.SetTextBoxes("", "", "", "", "", "", "");
            }
            else
            {
                HelpMethods.SetTextBoxesJuniper
                (
                    HelpMethods.GetFromDictionaryValueOrEmpty(_credentials, "MIST Username", "fake"),
                    HelpMethods.GetFromDictionaryValueOrEmpty(_credentials, "MIST Password", "fake"),
                    HelpMethods.GetFromDictionaryValueOrEmpty(_credentials, "CSO Username", "fake"),
                    HelpMethods.GetFromDictionaryValueOrEmpty(_credentials, "CSO Password", "fake")
                );
            }
            Form.DiscoveryTabHeadlineLabel.Text = "Juniper DiscoveryDevice Details";
            HideAll();
            ShowAll();
            Form.TextBox4.Enabled = true;
            Form.TextBox5.Enabled = true;
            // Policy names become the checklist items; BeforeApply later looks each checked item
            // back up in the same map by its string form.
            Form.PolicyCheckedListBox.DataSource = _configuration.Policy.Keys.ToList();
            TabControlManager.ChangeDiscoveryResultsTab(false);

            SetTextBoxes();
            // InstallServiceButton was just hidden by HideAll, so it is shown again only when the
            // service is not installed.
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
            // Places PrtgIntegrationCheckBox 40 pixels above InfluxDbIntegrationCheckBox.
            Form.PrtgIntegrationCheckBox.Location = new Point(Form.PrtgIntegrationCheckBox.Location.X, Form.InfluxDbIntegrationCheckBox.Location.Y - 40);
            // The settings are compared as exact strings, so only the lowercase "true" enables a
            // panel. PRTGPanel is only ever shown here, never hidden.
            if (Form.Configuration.PRTG_Enabled == "true")
            {
                Form.PRTGPanel.Visible = true;
                if (Form.Configuration.InfluxDB_Enabled == "true")
                    Form.InfluxDBPanel.Visible = true;
                else
                    Form.InfluxDBPanel.Visible = false;
            }
            // InfluxDBPanel ends up visible whenever InfluxDB_Enabled is "true", whatever the PRTG
            // setting; the inner branch above matters only for hiding it when PRTG is on and
            // InfluxDB is off.
            if (Form.Configuration.InfluxDB_Enabled == "true")
            {
                Form.InfluxDBPanel.Visible = true;
            }
            Form.TextBox1.Enabled = true;
            Form.TextBox2.Enabled = true;
        }


        /// <summary>
        /// Loads the current details in the specific file
        /// </summary>
        /// <returns>True if loaded successfully, otherwise false</returns>
        public override bool Load()
        {
            _credentialsFile = Path.Combine(_configuration.Home, "Credentials.ini");
            // If the file is missing, _credentials keeps its previous value (null on first load).
            // The method returns true in every case.
            if (File.Exists(_credentialsFile))
            {
                _credentials = IniHandler.Read(_credentialsFile, "", false);
            }
            MainProcessName = BasicConfiguration.ProcessToWatch;
            return true;
        }

        /// <summary>
        ///  Writes into the corresponding place in each of the files the changes that were made in the view
        /// </summary>
        public override void ApplyChanges()
        {
            Form.ConfigCheck_button.Enabled = true;
            // Replaces the whole dictionary with the current text box values, so all four keys are
            // always present afterwards.
            _credentials = new Dictionary<string, string>()
            {
                { "MIST Username", Form.TextBox1.Text},
                { "MIST Password", Form.TextBox2.Text},
                { "CSO Username", Form.TextBox4.Text},
                { "CSO Password", Form.TextBox5.Text}
            };
            // The credentials are saved before either executable call, so they are written even
            // when neither pair passes validation.
            IniHandler.Write(_credentialsFile, "", _credentials);
            // Each cloud is registered separately and only when its own username and password pass
            // ValidateFields. For example, a filled MIST pair with an empty CSO pair runs only the
            // "-cloud mist" call.
            if (Validator.ValidateFields(Form.TextBox1.Text, Form.TextBox2.Text))
            {
                ExecutableActivation.Activate(_configuration.Exe, "-cloud mist -username " + QuoteArgument(Form.TextBox1.Text) + " -password " + QuoteArgument(Form.TextBox2.Text), true);
            }
            if (Validator.ValidateFields(Form.TextBox4.Text, Form.TextBox5.Text))
            {
                ExecutableActivation.Activate(_configuration.Exe, "-cloud cso -username " + QuoteArgument(Form.TextBox4.Text) + " -password " + QuoteArgument(Form.TextBox5.Text), true);
            }
            // Refreshes the credentials labels from the dictionary just written.
            SetTextBoxes();
        }

        /// <summary>
        ///  Wraps a value in quotes so that it is passed as a single command line argument
        /// </summary>
        private static string QuoteArgument(string value)
        {
            // Follows the Windows argument rules: every run of backslashes before a quote is
            // doubled and the quote is escaped. For example, a\"b becomes a\\\"b. A null value is
            // treated as empty.
            var escaped = Regex.Replace(value ?? string.Empty, "(\\\\*)\"", "$1$1\\\"");
            // Trailing backslashes are doubled so they do not escape the closing quote. For
            // example, path\ becomes path\\, which is returned as "path\\".
            escaped = Regex.Replace(escaped, "(\\\\+)$", "$1$1");
            return "\"" + escaped + "\"";
        }

        private void SetTextBoxes()
        {
            if (_credentials == null)
            {
                Form.NoCredsLabel.Show();
                Form.CredentialsExistLabel.Hide();
                return;
            }
            // Requires all four keys to be present, since the indexer throws for a missing key.
            // The "no credentials" label is shown only when both pairs are incomplete. For
            // example, MIST "user" with an empty password plus a full CSO pair still shows
            // CredentialsExistLabel.
            if ((_credentials["MIST Username"].Length == 0 || _credentials["MIST Password"].Length == 0) &&
                (_credentials["CSO Username"].Length == 0 || _credentials["CSO Password"].Length == 0))
            {
                Form.NoCredsLabel.Show();
                Form.CredentialsExistLabel.Hide();
            }
            else
            {
                Form.NoCredsLabel.Hide();
                Form.CredentialsExistLabel.Show();
            }
        }

        /// <summary>
        ///  Gets all the sensor types that needed to be discovered(according to CLI or Policy) and mark them
        /// </summary>
        public override void BeforeApply()
        {
            // With the policy list hidden, marking follows device selection instead of policy
            // patterns.
            if (!Form.PolicyCheckedListBox.Visible)
            {
                // Collects each device that has at least one selected record, with duplicates
                // removed.
                var devices = Form.Devices.Records.Where(s => s.Selected)
                    .Select(s => s.Device)
                    .Distinct()
                    .ToList();

                // Marks the "Summary" and "Fabric Stats" records of those devices. For example, if
                // only the "Ports" row of device sw1 is selected, sw1's Summary row is marked as
                // well.
                HelpMethods.MarkAll(Form.Devices.Records.Where(i =>
                        Regex.Match(i.Sensor, "Summary|Fabric Stats", RegexOptions.Compiled).Success &&
                        devices.Contains(i.Device)), true);

            }
            else
            {
                foreach (var chosen in Form.PolicyCheckedListBox.CheckedItems)
                {
                    // Any checked item whose name contains "Uplink Interfaces" matches its
                    // patterns against each record's BandWidth, with null treated as empty,
                    // instead of against the sensor name.
                    if (chosen.ToString().Contains("Uplink Interfaces"))
                    {
                        var uplinksArr = _configuration.Policy[chosen.ToString()];
                        foreach (var bandwidth in uplinksArr)
                        {
                            HelpMethods.MarkAll(Form.Devices.Records.Where(i =>
                                    Regex.Match(i.BandWidth ?? "", bandwidth, RegexOptions.Compiled).Success), true);
                        }
                        continue;
                    }
                    // Each value in the policy map is used as a list of regex patterns; each
                    // record whose Sensor matches any one of them is marked.
                    var settingsArr = _configuration.Policy[chosen.ToString()];
                    foreach (var setting in settingsArr)
                    {
                        HelpMethods.MarkAll(Form.Devices.Records.Where(i => Regex.Match(i.Sensor, setting).Success), true);
                    }
                }
            }
        }

        /// <summary>
        ///  Loads the specific file of this product
        /// </summary>
        /// <param name="filename">The CSV file that selected and needed to be uploaded</param>
        public override void LoadCsvFile(string filename)
        {
            // The device list path is set before parsing, so it points at this file even when the
            // checks below reject it.
            _configuration.DeviceList = filename;
            var csvReader = new CsvHandler<DiscoveryDevice>();
            List<DiscoveryDevice> csv;
            try
            {
                csv = csvReader.Parse(filename).ToList();
            }
            catch (Exception e)
            {
                AlertsAbstraction.ShowErrorMessage(
                    "Each line  of the file should be at this format: <IP>,<Name>\nThe current file is damaged: " + e.Message, "Invalid Csv");
                return;
            }

            // Parsing can succeed with zero rows; this check rejects that case separately.
            if (!csv.Any())
            {
                AlertsAbstraction.ShowErrorMessage("File is not in the correct format!\nEach line should be at this format: <IP>,<Name>", "Incorrect file format or missing data");
                return;
            }

            // A single row with an invalid name or IP rejects the whole file, and the grid keeps
            // its previous contents.
            if (csv.Any(x => !Validator.ValidateFields(x.Name, x.Ip) || !Validator.ValidateCorrectFormat(x.Name)))
            {
                AlertsAbstraction.ShowErrorMessage("Device name cannot be empty and cannot contain special characters!", "Invalid Device Name");
                return;
            }
            Form.DiscoverDataGridView.DataSource = csv;
            HelpMethods.ShowAll(new List<Control>()
            {
                Form.TextBox6,
                Form.Label6,
                Form.DiscoverDataGridView,
                Form.MarkAllServersDiscover
            });
            Form.Label1.Text = "Nodes IP:";
            Form.Label6.Text = "Group:";
            Form.TextBox6.Enabled = true;
            HelpMethods.HideAll(new List<Control>()
            {
                Form.TextBox1,
                Form.TextBox2,
                Form.TextBox3,
                Form.Label3,
                Form.Label2
            });
            // Only the first grid column is left editable; the next two are read-only, and the
            // first and third get fixed widths.
            Form.DiscoverDataGridView.Columns[0].ReadOnly = false;
            Form.DiscoverDataGridView.Columns[1].ReadOnly = true;
            Form.DiscoverDataGridView.Columns[2].ReadOnly = true;
            Form.DiscoverDataGridView.Columns[0].Width = 80;
            Form.DiscoverDataGridView.Columns[2].Width = 125;
        }

        public override void IgnoreCsvFile()
        {
            // Undoes the visibility changes of LoadCsvFile. Label6's text and the configured
            // device list are left as LoadCsvFile set them.
            Form.Label1.Text = "IP:";
            HelpMethods.HideAll(new List<Control>()
            {
                Form.TextBox6,
                Form.Label6,
                Form.DiscoverDataGridView,
                Form.MarkAllServersDiscover
            });
            HelpMethods.ShowAll(new List<Control>()
            {
                Form.TextBox1,
                Form.TextBox2,
                Form.TextBox3,
                Form.Label3,
                Form.Label2
            });
        }

        /// <summary>
        ///  Sets the Form to default state
        /// </summary>
        private void HideAll()
        {
            // ShowPassword3 appears twice in this list; TextBox4, TextBox5 and TextBox2 are not
            // hidden here, and ShowAll shows them afterwards.
            HelpMethods.HideAll(new List<Control>()
            {
                Form.EditIpButton,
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
                Form.SearchBox,
                Form.NotContainsCheckBox,
                Form.SearchLabel,
                Form.ShowPasswordCheckBox,
                Form.InstallServiceButton,
                Form.ThreadsLabel,
                Form.ThreadsComboBox,
                Form.Label7,
                Form.TextBox7,
                Form.InfoPictureBoxThreads,
                Form.DiscoverDataGridView,
                Form.SelectAllcheckBox,
                Form.InsightsDiscovery,
                Form.ShowPassword3,
                Form.SudoCheckBox,
                Form.Browse5thTextBox,
                Form.Browse6thTextBox,
                Form.Browse7thTextBox,
                Form.SubGroupLabel,
                Form.SubGroupTextBox,
                Form.Info5,
                Form.Info6,
                Form.Info7,
                Form.TenantLabel,
                Form.AddTenant,
                Form.RemoveTenant,
                Form.AzureTenantcomboBox,
                Form.UpdateButton,
                Form.OverrideCredsCheckbox,
                Form.UpdateButtonInfoBox,
                Form.EditTenant,
                Form.EncryptPanel,
                Form.LinuxAuthenticationBox,
                Form.LinuxAuthLabel,
                Form.MarkAllServersDiscover,
                Form.SelectAllFilteredCheckbox,
                Form.OptionalLabel2,
                Form.TextBox8,
                Form.CiscoAciComboBox,
                Form.Label3,
                Form.TextBox3,
                Form.InfoPictureBoxCSVUpload,
                Form.ShowPassword3,
                Form.SecondShowPasswordCheckbox

            });
        }

        /// <summary>
        ///  Sets the form to the needed state
        /// </summary>
        private void ShowAll()
        {
            // Brings back the credential boxes, the policy list and the Juniper panel after
            // HideAll.
            HelpMethods.ShowAll(new List<Control>()
            {
                Form.PrtgGroupTextBox,
                Form.OptionalLabel,
                Form.TextBox5,
                Form.Label5,
                Form.TextBox4,
                Form.Label4,
                Form.PolicyCheckedListBox,
                Form.PolicyLabel,
                Form.PressNextLabelGroupsSettings,
                Form.TextBox2,
                Form.Label2,
                Form.JuniperDiscovery_Panel
            });

        }

        /// <summary>
        ///  Creates a list with the needed devices to inqure on
        ///  Based on this file the discovery will be started
        /// </summary>
        /// <param name="success">Determine if the method succeeded or not(The process should continue or not)</param>
        /// <returns>The path to new list that was created or checked proper</returns>
        private string CreateOutputList(out bool success)
        {
            // FilesToUse is reset on each call, and success stays false unless a list is actually
            // written.
            FilesToUse = new List<string>();
            success = false;
            // new_list sits in the executable's directory. If no directory can be taken from the
            // path, the relative name "new_list" is used.
            string newList = Path.Combine(Path.GetDirectoryName(_configuration.Exe) ?? string.Empty, "new_list");
            _configuration.DeviceList = newList;
            if (File.Exists(newList))
            {
                // Removes the previous list, because the grid branch appends line by line.
                File.Delete(newList);
            }

            if (Form.DiscoverDataGridView.Visible)
            {
                // Assumes the grid's DataSource is the DiscoveryDevice list assigned by
                // LoadCsvFile.
                var checkedDevices = ((IEnumerable<DiscoveryDevice>)Form.DiscoverDataGridView.DataSource).Where(x => x.Selected).ToList();
                if (checkedDevices.Count == 0)
                {
                    AlertsAbstraction.ShowErrorMessage("You must select at least one Juniper device",
                        "No device was selected");
                    // With no device checked, the path is returned with success still false;
                    // callers then skip discovery or validation.
                    return newList;
                }
                var count = 0;
                foreach (var oneDevice in checkedDevices)
                {
                    count++;
                    // The same output path is added once per device, so three selected devices
                    // give three identical entries.
                    FilesToUse.Add(Path.Combine(_configuration.OutputPath, "Juniper_device_discovery.csv"));
                    // Each selected device is written as its string form, one per line.
                    File.AppendAllText(newList, oneDevice + "\n");
                }

                if (count == 0)
                {
                    return newList;
                }

               
            }
            else
            {
                // Without a grid, the expected output is under OutputPath when PRTG is enabled, or
                // under BackendDir\QueueScheduler otherwise.
                var isPRTG = Configuration.PRTG_Enabled == "true";
                if (isPRTG)
                {
                    FilesToUse.Add(_configuration.OutputPath + "\\Juniper_device_discovery.csv");
                }
                else
                {
                    FilesToUse.Add(Configuration.BackendDir + "\\QueueScheduler\\Juniper_device_discovery.csv");
                }
                // Overwrites the list with a single comma-separated line built from TextBox1 and
                // TextBox2. This branch always sets success to true.
                File.WriteAllText(newList, Form.TextBox1.Text + "," + Form.TextBox2.Text + "\n");

            }
           
            success = true;
            return newList;
        }

        /// <summary>
        ///  Runs the backend discovery to inquire on the specific devices
        /// </summary>
        /// <param name="newList"></param>
        private void InnerDiscover(string newList)
        {
            // The mode flag comes from the first checked radio button. For example, Uplinks gives
            // "-discovery -uplink", and no checked button falls back to "-discovery -all_no_int".
            string extraArguments = "-discovery";
            
            if(Form.AllRadioButton.Checked)
            {
                extraArguments +=" -all";
            }
            else if(Form.NoInterfaceRadioButton.Checked)
            {
                extraArguments +=" -all_no_int";
            }
            else if(Form.UplinksOnlyRadioButton.Checked)
            {
                extraArguments+=" -uplink";
            }
            else{
                extraArguments +=" -all_no_int";
            }
            Form.StartDiscovery();
            // The cancellation token is passed to the task, so a cancel before the task starts
            // prevents it from running at all.
            Task.Factory.StartNew(() =>
            {
                // The line handler is attached only for the duration of this run and detached
                // right after, so lines from other activations do not reach it.
                ExecutableActivation.OnLineReceived += HelpMethods.ExecutableActivation_OnLineReceived_ReplaceRow;
                var output = ExecutableActivation.Activate(_configuration.Exe, extraArguments, true);
                ExecutableActivation.OnLineReceived -= HelpMethods.ExecutableActivation_OnLineReceived_ReplaceRow;
                // After a cancel, the output is neither loaded nor reported.
                if (Form.TokenSource.Token.IsCancellationRequested)
                    return;
                // Failure is detected by a case-insensitive search for "error" anywhere in the
                // output, so "Error" or "ERROR" also counts.
                if (!output.ToLower().Contains("error"))
                {
                    LoadTheCsvAtEnd(output);
                }
                else
                {
                    AlertsAbstraction.ShowErrorMessage("Problem occurred while running discovery, please check the Error message area or the discovery log.", "Discovery error");
                    // Control updates are marshalled to the UI thread, because this code runs on a
                    // pool thread.
                    Form.Invoke(new Action(() =>
                    {
                        Form.CancelButtonDiscovery_Click(this, EventArgs.Empty);
                        Form.DiscoveryDetailsTextBox.Text = output;
                    }));
                }

            }, Form.TokenSource.Token);
        }

        /// <summary>
        ///  Checks if the arguments in the textbox are valid or not(Just check the format, not more)
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        private bool ValidateNameAndIp(string ip, string name)
        {
            // The IP is checked first, and only the first failing check raises an alert.
            if (!Validator.ValidateIp(ip))
            {
                AlertsAbstraction.ShowErrorMessage("IP field must contain a valid IP address!", "Invalid IP");
                return false;
            }
            if (!Validator.ValidateCorrectFormat(name))
            {
                AlertsAbstraction.ShowErrorMessage("Juniper host name cannot contain special characters", "Invalid arguments");
                return false;
            }
            return true;
        }


        /// <summary>
        ///  Resets the tab labels to be like expected
        /// </summary>
        private void ChangeFormLabels()
        {
            // The SNMP and group-settings tabs are disabled and relabelled while this product is
            // chosen.
            TabControlManager.ChangeSnmpDiscoveryTab(false, "SNMP Discovery - Disabled");
            TabControlManager.ChangeGroupsManipulationTab(false, "PRTG Group Settings - Disabled");
            Form.ChosenProduct = Name;
            Form.ShowPasswordJuniper1.Visible = true;
            Form.ShowPasswordJuniper2.Visible = true;
            // The CSO username box shows plain text; the MIST and CSO password boxes are masked.
            // TextBox1 is left as it is.
            Form.TextBox4.UseSystemPasswordChar = false;
            Form.TextBox2.UseSystemPasswordChar = true;
            Form.TextBox5.UseSystemPasswordChar = true;
            Form.UploadCsvButton.Visible = false;
            Form.JuniperMIST_Label.Visible = true;
            Form.JuniperCSO_Label.Visible = true;
            Form.JuniperDiscovery_Panel.Visible = true;
            Form.SecondShowPasswordCheckbox.Visible = false;
        }
    }
}
