/*
 * Drives the Linux page of the discovery form. The constructor reads the "Linux" ini section into
 * a LinuxConf and builds lookup tables (actions, executables, label sets, visible controls, result
 * files, service names), all keyed by the three authentication choice strings, so the combo box
 * text selects the entry to use. Changing the choice re-lays the form through ProductIsChosen and
 * rechecks stored credentials. Applying credentials writes an ini of host details, then either
 * passes user, password or key files to the configured executable with -setcred or writes a token
 * file. Discover writes a device list, runs the executable with -discovery on a background task
 * and loads the resulting CSV, and the shared _credentialsExist flag decides whether credentials
 * are applied first.
 */
using System;
using System.Collections.Generic;
using System.Data;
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
    /// Every dictionary below must hold an entry for each string in LinuxAuthenticationBox, because
    /// they are indexed directly by the box text and a missing key throws KeyNotFoundException.
    /// </summary>
    public class Linux : Product
    {
        /// <summary>
        /// Written only by CheckIfCredsExist, its two helpers and OnHostChange, so it reflects the
        /// last host checked; with several selected grid rows it holds the result for the last row.
        /// </summary>
        private bool _credentialsExist;
        /// <summary>
        /// True while the first combo entry ("SSH Key") is selected. It starts true because that
        /// entry is first in the data source. It drives label text, password masking and which
        /// browse controls the CSV layout shows.
        /// </summary>
        private bool _keyFileAuthentication;
        private readonly string _kubernetes;
        private readonly LinuxConf _configuration;
        /// <summary>
        /// Filled from CredentialsFile in Load or replaced in ApplyChanges; only its "IP", "Name"
        /// and "Username" keys are read back, to prefill the single-host fields.
        /// </summary>
        private Dictionary<string, string> _credentials;
        private readonly Dictionary<string, string> _exeToRun;
        private readonly Dictionary<string, string[]> _labels;
        private readonly Dictionary<string, string> _filesToUse;
        private readonly Dictionary<string, string> _serviceName;
        private readonly Dictionary<string, Action> _applyActions;
        /// <summary>
        /// HideAll hides the lists of the non-selected choices and ShowAll then shows the selected
        /// one. Because showing comes second, a control listed under two choices stays visible
        /// whenever either of them is selected.
        /// </summary>
        private readonly Dictionary<string, List<Control>> _controlsBasedOnSelection;
        private const string PpkInfo = "Files created by PuTTYgen are known as PPK files. \nPPK files are PuTTY Private Key Files developed by Putty and they serve as storage for the private keys the program generated. \nThese files are used to enable communication securely with another party having the corresponding public key.";
        private const string PemInfo = "PEM or Privacy Enhanced Mail is a Base64 encoded DER certificate. \nPEM certificates are frequently used for web servers as they can easily be translated into readable data using a simple text editor. \nGenerally when a PEM encoded file is opened in a text editor, it contains very distinct headers and footers";
        public string SensorMode { get; }

        /// <summary>
        /// The combo source is bound before the change handler is attached, so any change event
        /// raised by the binding reaches no handler while the lookup tables are still unset.
        /// </summary>
        public Linux(HelpMethods helpMethods, DiscoveryAutomationConfiguration configuration, MellaBexForm form, IniHandler iniHandler, string confPath, TabControlManager manager, bool isPRTG, string sensorMode) : base(helpMethods, configuration, form, iniHandler, manager, isPRTG, sensorMode)
        {

            var sshKey = "SSH Key";
            Name = "Linux";
            _kubernetes = "Kubernetes";
            _credentialsExist = false;
            _keyFileAuthentication = true;
            var userNamePassword = "Username/Password";
            SensorMode = sensorMode;
            form.LinuxAuthenticationBox.DataSource = new[] { sshKey, userNamePassword, _kubernetes };
            Form.LinuxAuthenticationBox.SelectedIndexChanged += LinuxAuthenticationBox_SelectedIndexChanged;

            // If reading the ini or building LinuxConf throws, the exception text is shown and
            // _configuration is set to null; dictionaries assigned after the failing step are left
            // null.
            try
            {


                var config = iniHandler.Read(confPath, "Linux");
                _configuration = new LinuxConf(config, configuration, IsPRTG);
                BasicConfiguration = _configuration;
                // The credentials folder is created only when a home directory is configured and
                // already exists on disk.
                if (!string.IsNullOrEmpty(BasicConfiguration.Home) && Directory.Exists(BasicConfiguration.Home))
                {
                    HelpMethods.CreateDirectory(_configuration.CredsFolder);
                }
                ServiceExe = _configuration.Exe;
                // ApplyChanges invokes the entry matching the current box text after saving the
                // host details.
                _applyActions = new Dictionary<string, Action>
                {
                    {sshKey, ApplyKeyFileMode},
                    {userNamePassword, ApplyPasswordMode},
                    {_kubernetes,ApplyKubernetes }
                };
                // Both SSH-based choices run the same executable, while the "Kubernetes" choice
                // runs a separate one. Discover, ConfigCheck and ProductIsChosen (for ServiceExe)
                // all read this table.
                _exeToRun = new Dictionary<string, string>
                {
                    {sshKey, BasicConfiguration.Exe},
                    {userNamePassword, BasicConfiguration.Exe },
                    {_kubernetes, _configuration.Kubernetes}
                };

                _controlsBasedOnSelection = new Dictionary<string, List<Control>>
                {
                    {sshKey, new List<Control>
                        {
                            Form.TextBox5, Form.Label5, Form.Label6, Form.TextBox6, Form.Browse5thTextBox, Form.Browse6thTextBox, Form.Info5, Form.Info6, form.TextBox4, form.TextBox3, form.Label3, form.Label4, Form.SudoCheckBox,
                            Form.InfoPictureBoxCSVUpload, Form.UploadCsvButton, Form.CredentialsPanel
                        }
                    },
                   {userNamePassword , new List<Control>
                        {
                            Form.ShowPassword3, form.TextBox4, form.TextBox3, Form.SudoCheckBox,form.Label3,form.Label4,
                            Form.InfoPictureBoxCSVUpload, Form.UploadCsvButton, Form.CredentialsPanel
                        }
                   },
                   {_kubernetes, new List<Control>
                        {
                            Form.TextBox8
                        }
                   }

                };

                // Passed to SetLabels in ProductIsChosen. The sets have six, four and three
                // captions, so the password and token layouts leave later labels unset by this
                // call.
                _labels = new Dictionary<string, string[]>
                {
                    { sshKey, new[] {"IP:", "Hostname:", "Username:", "Passphrase:", "PPK file:", "PEM file:" } },
                    { userNamePassword, new[] {"IP:", "Hostname:", "Username:", "Password:"  } },
                    { _kubernetes, new[] {"IP:", "Hostname:", "Token:"  } }


                };
                // Used only for the "prtg" and "influx_prtg" sensor modes, where the name is
                // combined with OutputPath; the two SSH-based choices share one result file.
                _filesToUse = new Dictionary<string, string>
                {
                    { sshKey, "LinuxDiscoveryData.csv" },
                    {userNamePassword, "LinuxDiscoveryData.csv" },
                    {_kubernetes, "KubeDiscoveryData.csv" }
                };

                // Copied into BasicConfiguration.ServiceName on each ProductIsChosen, so the
                // installed and started checks look at the service of the chosen mode.
                _serviceName = new Dictionary<string, string>
                {
                    { sshKey, BasicConfiguration.ServiceName },
                    { userNamePassword, BasicConfiguration.ServiceName },
                    { _kubernetes, _configuration.KubeService}
                };
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
                _configuration = null;
            }
        }

        /// <summary>
        /// Order matters here: sensor mode and result files are resolved first, then the device
        /// list is written, older files are backed up, the log watcher is started, credentials are
        /// applied if missing, and finally the executable runs off the UI thread.
        /// </summary>
        public override void Discover()
        {
            var iniHandler = new IniHandler();
            // An empty OPERATIONAL section counts as sensor mode "prtg"; otherwise SENSOR_MODE is
            // read from it.
            var settings = iniHandler.Read(Configuration.BackendHome, "OPERATIONAL");
            FileHelpMethods.DeleteFile(_configuration.AbortFile);
            var sensorMode = !settings.Any() ? "prtg" : settings["SENSOR_MODE"];

            // For "prtg" or "influx_prtg" the single result file comes from the mode, e.g.
            // "Kubernetes" gives OutputPath\KubeDiscoveryData.csv. Any other mode collects every
            // file under BackendDir\QueueScheduler, searched recursively, whose name matches the
            // pattern.
            if (sensorMode == "prtg" || sensorMode == "influx_prtg")
            {
                FilesToUse = new List<string>() { Path.Combine(_configuration.OutputPath, _filesToUse[Form.LinuxAuthenticationBox.Text]) };
            }
            else
            {
                var outputs = Configuration.BackendDir + "\\QueueScheduler";
                FilesToUse = Directory.EnumerateFiles(outputs, "60_Quavania-Linux*.txt", SearchOption.AllDirectories).ToList();
            }

            // Demo mode runs no executable and loads the CSV on the UI thread with empty output.
            if (Form.IsDemo)
            {
                Form.Invoke(new Action(() =>
                {
                    this.LoadTheCsvAtEnd("");
                }));

            }
            else
            {
                // A true result from FoundDiscoveryFiles ends the call before the device list is
                // written.
                if (FoundDiscoveryFiles())
                    return;
                CreateOutputList(out var success);
                // BackUpOlderFiles runs even when the device list could not be written; only
                // afterwards does a failed list stop the run.
                BackUpOlderFiles();

                if (!success)
                    return;

                StartUpLogWatcher(_configuration.LogFile);

                // Example: with "Kubernetes" chosen and hostname node1 the arguments are
                // "-discovery -outmode -node node1"; any other choice gives just "-discovery
                // -outmode".
                var arguments = "-discovery -outmode" + (string.Compare(Form.LinuxAuthenticationBox.Text, _kubernetes, StringComparison.Ordinal) == 0 ? $" -node {Form.TextBox2.Text}" : string.Empty);

                // Credentials are applied only when the last check found none. ApplyChanges may
                // show an error and save nothing, and discovery still goes on.
                if (!_credentialsExist)
                {
                    ApplyChanges();
                }
                // The executable is picked here on the calling thread, so the task uses the
                // captured value instead of reading the combo box itself.
                var exe = _exeToRun[Form.LinuxAuthenticationBox.Text];
                Form.StartDiscovery();

                Task.Factory.StartNew(() =>
                {
                    // The row-replace handler is attached only for this run; the finally block
                    // detaches it even if Activate throws, so handlers do not pile up over
                    // repeated runs.
                    ExecutableActivation.OnLineReceived += HelpMethods.ExecutableActivation_OnLineReceived_ReplaceRow;

                    string output;
                    try
                    {
                        output = ExecutableActivation.Activate(exe, arguments, true);
                    }
                    finally
                    {
                        ExecutableActivation.OnLineReceived -= HelpMethods.ExecutableActivation_OnLineReceived_ReplaceRow;
                    }

                    // A cancelled run drops its output without loading or reporting anything.
                    if (Form.TokenSource.Token.IsCancellationRequested) return;

                    // Success means the output, lowercased, does not contain "error" anywhere;
                    // e.g. output with a line reading "0 errors" takes the failure path.
                    if (!output.ToLower().Contains("error"))
                    {
                        LoadTheCsvAtEnd(output);
                        return;
                    }

                    AlertsAbstraction.ShowErrorMessage("Problem occurred while running discovery, please check the Error message area or the discovery log.", "Discovery error");
                    // The task runs off the UI thread, so cancelling and showing the output in the
                    // details box are marshalled through Invoke.
                    Form.Invoke(new Action(() =>
                    {
                        Form.CancelButtonDiscovery_Click(this, EventArgs.Empty);
                        Form.DiscoveryDetailsTextBox.Text = output;
                    }));


                }, Form.TokenSource.Token);
            }
        }

        /// <summary>
        /// The choice is read through Invoke so the combo box is accessed on the UI thread. The
        /// device list is rewritten as in Discover, and an empty string is returned when that
        /// fails. Otherwise the check runs with "-config_check" (plus "-node &lt;hostname&gt;" for
        /// "Kubernetes"), the home directory chosen by IsPRTG and the executable of the current
        /// choice.
        /// </summary>
        public override string ConfigCheck()
        {
            var auth = "";
            Form.Invoke(new Action(() => { auth = Form.LinuxAuthenticationBox.Text; }));
            CreateOutputList(out var success);
            var arguments = "-config_check" + (string.Compare(auth, _kubernetes, StringComparison.Ordinal) == 0 ? $" -node {Form.TextBox2.Text}" : string.Empty);
            return success ? ConfigCheckerBaseConf.Validate(IsPRTG ? Configuration.HomeDir : Configuration.QuavaNia_HomeDir, BasicConfiguration, arguments, IsPRTG, _exeToRun[auth]) : string.Empty;
        }

        /// <summary>
        /// Runs when the product is picked and again on every authentication change, so every
        /// visibility, label and service setting here must follow from the current combo text.
        /// </summary>
        public override void ProductIsChosen()
        {

            Form.SnmpDiscovery.Visible = true;
            TabControlManager.ChangeSnmpDiscoveryTab(true, "SNMP Discovery");
            TabControlManager.ChangeGroupsManipulationTab(true, "PRTG Group Settings");

            Form.ChosenProduct = Name;


            Form.TextBox3.UseSystemPasswordChar = false;
            Form.TextBox5.UseSystemPasswordChar = false;
            // The passphrase box in SSH mode stays readable; only the password choices mask
            // TextBox4.
            Form.TextBox4.UseSystemPasswordChar = !_keyFileAuthentication;
            HelpMethods.SetLabels(_labels[Form.LinuxAuthenticationBox.Text]);

            // With saved credentials the IP, hostname and username fields are prefilled; the
            // secret fields always start empty.
            if (_credentials == null)
            {
                HelpMethods.SetTextBoxes("", "", "", "", "", "", "");
            }
            else
            {
                HelpMethods.SetTextBoxes(HelpMethods.GetFromDictionaryValueOrEmpty(_credentials, "IP", "fake"), HelpMethods.GetFromDictionaryValueOrEmpty(_credentials, "Name", "fake"), HelpMethods.GetFromDictionaryValueOrEmpty(_credentials, "Username", "fake"), "", "", "", "");
            }

            Form.DiscoveryTabHeadlineLabel.Text = "Linux Discovery Device Details";

            // HideAll must come before ShowAll, or controls shared between this product's lists
            // would end up hidden.
            HideAll();
            ShowAll();

            Form.UploadCsvButton.Visible = true;
            Form.TextBox4.Enabled = true;
            Form.TextBox5.Enabled = true;
            Form.TextBox6.Enabled = true;
            Form.TextBox7.Enabled = true;
            Form.PolicyCheckedListBox.DataSource = _configuration.Policy.Keys.ToList();

            TabControlManager.ChangeDiscoveryResultsTab(false);
            // Service name and executable are switched before IsServiceInstalled, so the install
            // button reflects the chosen mode.
            BasicConfiguration.ServiceName = _serviceName[Form.LinuxAuthenticationBox.Text];
            ServiceExe = _exeToRun[Form.LinuxAuthenticationBox.Text];
            if (IsServiceInstalled())
                Form.InstallServiceButton.Hide();
            else
                Form.InstallServiceButton.Show();
            IsServiceStarted();

            SetToolTips(true);

            // Keeps the checkbox's X position and places it 50 pixels below label12.
            Form.PrtgIntegrationCheckBox.Location = new System.Drawing.Point(Form.PrtgIntegrationCheckBox.Location.X, Form.label12.Location.Y + 50);
            Form.label13.Visible = false;
            Form.InstallationPath2TextBox.Visible = false;
            Form.InfluxDbIntegrationCheckBox.Visible = false;
            Form.InfluxDBPanel.Visible = false;
            Form.AdditionalSensorsButton.Enabled = true;
        }

        /// <summary>
        /// Always returns true; a missing credentials file leaves _credentials as it was.
        /// </summary>
        public override bool Load()
        {
            Form.InfluxDBPanel.Visible = false;

            if (File.Exists(_configuration.CredentialsFile))
                _credentials = IniHandler.Read(_configuration.CredentialsFile);
            MainProcessName = BasicConfiguration.ProcessToWatch;
            return true;
        }

        /// <summary>
        /// In the grid layout every field moves one box down, so the username sits in TextBox4
        /// instead of TextBox3. The saved IP and Name still come from TextBox1 and TextBox2.
        /// </summary>
        public override void ApplyChanges()
        {
            var user = Form.DiscoverDataGridView.Visible ? Form.TextBox4.Text : Form.TextBox3.Text;
            // IP and hostname are the single-host fields; the grid layout hides them.
            if (!Form.DiscoverDataGridView.Visible && !Validator.ValidateFields(Form.TextBox1.Text, Form.TextBox2.Text))
            {
                AlertsAbstraction.ShowErrorMessage("To apply changes, you must fill in all the details!", "Missing arguments");
            }
            else
            {
                _credentials = new Dictionary<string, string>
                {
                    {"Username", user},
                    {"IP", Form.TextBox1.Text},
                    {"Name", Form.TextBox2.Text}
                };
                IniHandler.Write(_configuration.CredentialsFile, "", _credentials);
                // The per-choice action runs only after the host details are written, and only
                // when validation passed.
                _applyActions[Form.LinuxAuthenticationBox.Text]();
            }
        }
        /// <summary>
        /// Does nothing unless the policy list is visible. Each checked policy maps to an array of
        /// patterns, and every record whose Sensor matches any of them is marked, so two patterns
        /// mark the union. Regex.Match is unanchored, so a pattern matching part of the sensor name
        /// is enough.
        /// </summary>
        public override void BeforeApply()
        {
            if (!Form.PolicyCheckedListBox.Visible)
                return;
            foreach (var item in Form.PolicyCheckedListBox.CheckedItems)
            {
                var regexs = _configuration.Policy[item.ToString()];
                for (var i = 0; i < regexs.Length; i++)
                {
                    var setting = regexs[i];
                    HelpMethods.MarkAll(Form.Devices.Records.Where(
                        record => Regex.Match(record.Sensor, setting).Success), true);
                }
            }
        }
        /// <summary>
        /// A parse exception shows its message and leaves the current layout untouched. An empty
        /// list, or any one device with an invalid name or IP, rejects the whole file. Otherwise
        /// the grid is bound and the form switches to the multi-host layout, where username,
        /// secret, PPK and PEM move to TextBox4 through TextBox7.
        /// </summary>
        public override void LoadCsvFile(string filename)
        {
            var csv = new CsvHandler<DiscoveryDevice>();
            List<DiscoveryDevice> devices;
            try
            {
                devices = csv.Parse(filename).ToList();
            }
            catch (Exception e)
            {
                AlertsAbstraction.ShowErrorMessage("Each line  of the file should be at this format: <IP>,<Name>\nThe current file is damaged: " + e.Message,
                    "Invalid Csv");
                return;

            }

            if (!devices.Any())
            {
                AlertsAbstraction.ShowErrorMessage("File is not in the correct format!\nEach line should be at this format: <IP>,<Name>", "Incorrect file format or missing data");
            }
            else if (devices.Any(x => !Validator.ValidateFields(x.Name, x.Ip) || !Validator.ValidateCorrectFormat(x.Name)))
            {
                AlertsAbstraction.ShowErrorMessage("Device name cannot be empty and cannot contain special characters!", "Invalid Device Name");
            }
            else
            {
                Form.DiscoverDataGridView.DataSource = devices;
                // SSH mode shows the PEM browse row (TextBox7), while password mode shows the
                // password box TextBox5 with its show-password checkbox.
                HelpMethods.ShowAll(_keyFileAuthentication ? new List<Control> {Form.Label7, Form.TextBox7, Form.DiscoverDataGridView
                    , Form.Browse7thTextBox, Form.Info7, Form.MarkAllServersDiscover } : new List<Control> { Form.TextBox5, Form.Label5, Form.DiscoverDataGridView, Form.SecondShowPasswordCheckbox, Form.MarkAllServersDiscover });
                HelpMethods.SetLabels("Nodes IP:", "", "", "Username:", _keyFileAuthentication ? "Passphrase:" : "Password:",
                    _keyFileAuthentication ? "PPK file:" : "", _keyFileAuthentication ? "PEM file:" : "");
                HelpMethods.SetTextBoxes("", "", "", "", "", "", "");

                Form.TextBox4.UseSystemPasswordChar = false;
                Form.TextBox5.UseSystemPasswordChar = !_keyFileAuthentication;
                Form.TextBox5.Enabled = true;
                Form.Label6.Enabled = true;

                HelpMethods.HideAll(new List<Control> {
                    Form.TextBox1, Form.TextBox2,
                    Form.TextBox3, Form.Label3, Form.Label2, Form.ShowPassword3, Form.Browse5thTextBox, Form.Info5
                });
                Form.OverrideCredsCheckbox.Show();
                // Only the first grid column stays editable; the other two are set read-only.
                Form.DiscoverDataGridView.Columns[0].ReadOnly = false;
                Form.DiscoverDataGridView.Columns[1].ReadOnly = true;
                Form.DiscoverDataGridView.Columns[2].ReadOnly = true;
                Form.DiscoverDataGridView.Columns[0].Width = 80;
                Form.DiscoverDataGridView.Columns[2].Width = 125;
                SetToolTips(false);
            }
        }

        /// <summary>
        /// Undoes the layout of LoadCsvFile: fields return to TextBox3 through TextBox6 and the
        /// grid controls of the current mode are hidden.
        /// </summary>
        public override void IgnoreCsvFile()
        {
            HelpMethods.SetLabels("IP:", "Hostname:", "Username:", _keyFileAuthentication ? "Passphrase:" : "Password:",
                _keyFileAuthentication ? "PPK file:" : "", _keyFileAuthentication ? "PEM file:" : "", "");
            HelpMethods.SetTextBoxes("", "", "", "", "", "", "");

            Form.TextBox4.UseSystemPasswordChar = !_keyFileAuthentication;
            Form.TextBox5.UseSystemPasswordChar = false;
            HelpMethods.HideAll(_keyFileAuthentication ? new List<Control> { Form.Label7, Form.TextBox7, Form.DiscoverDataGridView
                , Form.Browse7thTextBox, Form.Info7, Form.MarkAllServersDiscover } : new List<Control> { Form.TextBox5, Form.Label5, Form.DiscoverDataGridView, Form.SecondShowPasswordCheckbox, Form.MarkAllServersDiscover });
            HelpMethods.ShowAll(new List<Control> {
                Form.TextBox1, Form.TextBox2,
                Form.TextBox3, Form.Label3, Form.Label2, Form.ShowPassword3
            });
            if (_keyFileAuthentication)
            {
                // The show and browse controls for TextBox5 return only in SSH mode, where that
                // box holds the PPK path.
                HelpMethods.ShowAll(new List<Control> { Form.ShowPassword3, Form.Browse5thTextBox });
            }
            Form.OverrideCredsCheckbox.Hide();
            SetToolTips(true);
        }

        /// <summary>
        /// In the grid layout each selected row is checked in turn, so the labels and
        /// _credentialsExist end up showing the last row. With no row selected the flag is cleared
        /// and all three labels are hidden.
        /// </summary>
        public override void OnHostChange()
        {
            if (Form.DiscoverDataGridView.Visible)
            {
                var ips = ((List<DiscoveryDevice>)Form.DiscoverDataGridView.DataSource).Where(x => x.Selected).ToList();
                if (!ips.Any())
                {
                    _credentialsExist = false;
                    Form.NoCredsLabel.Hide();
                    Form.CredentialsExistLabel.Hide();
                    Form.DefaultCredentialsLabel.Hide();
                }
                else
                {
                    foreach (var ip in ips)
                    {
                        CheckIfCredsExist(ip.Name, ip.Ip);
                    }
                }
            }
            else
            {
                CheckIfCredsExist(Form.TextBox2.Text, Form.TextBox1.Text);
            }
        }
        /// <summary>
        /// The PPK and PEM boxes shift by one between layouts: TextBox6/TextBox7 with the grid,
        /// TextBox5/TextBox6 without. Any other box falls back to the base filter.
        /// </summary>
        public override string GetFilterForFolder(TextBox textBox)
        {
            if (Form.DiscoverDataGridView.Visible)
            {
                if (textBox == Form.TextBox6)
                {
                    return ".ppk files | *.ppk";
                }
                if (textBox == Form.TextBox7)
                {
                    return ".pem files | *.pem";
                }
            }
            else
            {
                if (textBox == Form.TextBox5)
                {
                    return ".ppk files | *.ppk";
                }
                if (textBox == Form.TextBox6)
                {
                    return ".pem files | *.pem";
                }
            }

            return base.GetFilterForFolder(textBox);
        }
        /// <summary>
        /// When the target group exists, a line is prepended to OutputCsv. E.g. an empty
        /// currentGroup gives "Group:Name:Quavania_Linux,Continue:Continue" followed by the
        /// original content.
        /// </summary>
        public override void BeforeAddToPrtg(bool targetGroupExists, string currentGroup)
        {
            if (!targetGroupExists)
                return;
            var groupToUse = string.IsNullOrEmpty(currentGroup) == false ? currentGroup : "Quavania_Linux";
            File.WriteAllText(Form.Configuration.OutputCsv, $"Group:Name:{groupToUse},Continue:Continue" + Environment.NewLine + File.ReadAllText(Form.Configuration.OutputCsv));
            Form.PrtgGroupTextBox.Text = groupToUse;
        }
        public override string GetDefaultTargetGroup()
        {
            return "Quavania_Linux";
        }
        /// <summary>
        /// Reads DEBUG_LOG_DIR from the DEBUG section of the product ini.
        /// </summary>
        public override string GetLogPath()
        {
            return IniHandler.Read(_configuration.Ini, "DEBUG")["DEBUG_LOG_DIR"];
        }
        /// <summary>
        /// Read, change, write: the other keys of the DEBUG section are kept.
        /// </summary>
        public override void SetLogPath(string newPath)
        {
            var currentIniData = IniHandler.Read(_configuration.Ini, "DEBUG");
            currentIniData["DEBUG_LOG_DIR"] = newPath;
            IniHandler.Write(_configuration.Ini, "DEBUG", currentIniData);
        }
        /// <summary>
        /// Reads the device list written by CreateOutputList, so it reflects the devices of the
        /// last discovery or config check.
        /// </summary>
        public override void AddAdditionalSensorsByFormProcesses()
        {
            var csv = new CsvHandler<DiscoveryDevice>();
            var devices = csv.Parse(_configuration.DeviceList).ToList();
            var processRecordSensor = new ProcessRecordSensor(devices, _configuration.ServiceFile, _configuration.ProcessFile,
                _configuration.FileListFile, Form);
            processRecordSensor.ShowDialog();
            // The grid is bound to a plain list, so the added rows show only once it is bound again.
            Form.CsvVisualizationDataSet.DataSource = null;
            HelpMethods.SetCsvVisualization(Form.Devices);
        }

        /// <summary>
        /// Hides controls used by other products, then the control lists of every authentication
        /// choice other than the current one.
        /// </summary>
        private void HideAll()
        {
            HelpMethods.HideAll(new List<Control> { Form.EditIpButton, Form.AzureSubscriptionCheckBox, Form.VirtualDeviceTextBox, Form.VirtualDeviceLabel, Form.HttpsCheckBox, Form.BillingCheckBox, Form.UseProxyCheckBox, Form.InfoPictureBox, Form.CsvVisualizationDataSet, Form.SearchBox, Form.NotContainsCheckBox, Form.SearchLabel, Form.InstallServiceButton, Form.ThreadsLabel, Form.ThreadsComboBox, Form.Label7, Form.TextBox7, Form.InfoPictureBoxThreads, Form.DiscoverDataGridView, Form.SelectAllcheckBox, Form.InsightsDiscovery, Form.SecondShowPasswordCheckbox, Form.ShowPasswordCheckBox, Form.TenantLabel, Form.AddTenant, Form.RemoveTenant, Form.AzureTenantcomboBox, Form.UpdateButton, Form.OverrideCredsCheckbox, Form.UpdateButtonInfoBox, Form.EditTenant, Form.MarkAllServersDiscover, Form.SelectAllFilteredCheckbox, Form.Browse7thTextBox, Form.Info7, Form.CiscoAciComboBox, Form.EncryptPanel });

            foreach (var pair in _controlsBasedOnSelection)
            {
                if (string.Compare(Form.LinuxAuthenticationBox.Text, pair.Key, StringComparison.Ordinal) != 0)
                    HelpMethods.HideAll(pair.Value);
            }

        }

        private void ShowAll()
        {
            // Shows the controls common to all choices, then those of the current choice.
            HelpMethods.ShowAll(new List<Control> { Form.PrtgGroupTextBox, Form.OptionalLabel, Form.Label3, Form.PolicyCheckedListBox, Form.PolicyLabel, Form.PressNextLabelGroupsSettings, Form.TextBox2, Form.Label2, Form.LinuxAuthenticationBox, Form.LinuxAuthLabel, Form.SubGroupLabel, Form.SubGroupTextBox, Form.OptionalLabel2, Form.AdditionalSensorsButton, Form.UploadCsvButton, Form.InfoPictureBoxCSVUpload });
            HelpMethods.ShowAll(_controlsBasedOnSelection[Form.LinuxAuthenticationBox.Text]);
            Form.SubGroupLabel.Text = "PRTG Sub Group:";
            Form.SubGroupTextBox.Text = "";
        }
        private void CreateOutputList(out bool success)
        {
            success = false;
            var csvPath = _configuration.DeviceList;
            if (File.Exists(csvPath))
            {
                File.Delete(csvPath);

            }

            if (Form.DiscoverDataGridView.Visible)
            {
                var devices = ((List<DiscoveryDevice>)Form.DiscoverDataGridView.DataSource)
                    .Where(x => x.Selected).ToList();
                if (devices.Count == 0)
                {
                    AlertsAbstraction.ShowErrorMessage("You must select at least one Linux device",
                        "No device was selected");
                    return;
                }
                var isAnyReadyforDiscovery = 0;

                foreach (var device in devices)
                {
                    if (!Validator.ValidateHostname(device.Name))
                    {
                        continue;
                    }
                    isAnyReadyforDiscovery++;


                    File.AppendAllText(csvPath, device + "\n");

                }

                if (isAnyReadyforDiscovery == 0)
                    return;

            }
            else
            {

                if (!Validator.ValidateFields(Form.TextBox2.Text, Form.TextBox1.Text))
                {
                    AlertsAbstraction.ShowErrorMessage("You must fill in all fields!", "Missing arguments");
                    return;
                }
                if (!Validator.ValidateHostname(Form.TextBox2.Text))
                    return;

                File.WriteAllText(csvPath, $"{Form.TextBox1.Text},{Form.TextBox2.Text}\n");


            }

            success = true;
        }
        /// <summary>
        /// Field positions depend on the layout, as in ApplyChanges. Checks run in order: username
        /// and both paths filled, then the PPK file, then the PEM file, each of which must exist,
        /// be non-empty and pass its format check. Without a selected grid row, credentials are set
        /// once with an empty IP. Rows that already have credentials are skipped unless the
        /// override checkbox is checked.
        /// </summary>
        private void ApplyKeyFileMode()
        {
            var user = Form.DiscoverDataGridView.Visible ? Form.TextBox4.Text : Form.TextBox3.Text;
            var passphrase = Form.DiscoverDataGridView.Visible ? Form.TextBox5.Text : Form.TextBox4.Text;
            // Surrounding double quotes are trimmed, e.g. "C:\keys\a.ppk" with its quotes becomes
            // C:\keys\a.ppk.
            var ppk = (Form.DiscoverDataGridView.Visible ? Form.TextBox6.Text : Form.TextBox5.Text).Trim('\"');
            var pem = (Form.DiscoverDataGridView.Visible ? Form.TextBox7.Text : Form.TextBox6.Text).Trim('\"');
            var sudo = Form.SudoCheckBox.Checked ? " -sudo" : string.Empty;
            if (!Validator.ValidateFields(ppk, pem, user))
            {
                AlertsAbstraction.ShowErrorMessage("To apply changes, you must fill in Username, PPK file and PEM file!", "Missing arguments");
            }
            else if (!File.Exists(ppk) || FileHelpMethods.IsFileEmpty(new string[] { ppk }) || !FileHelpMethods.IsPpkFileOk(ppk))
            {
                AlertsAbstraction.ShowErrorMessage("File cannot be empty, and must exist in specified location", "Invalid File");
            }
            else if (!File.Exists(pem) || FileHelpMethods.IsFileEmpty(new string[] { pem }) || !FileHelpMethods.IsPemFileOk(pem))
            {
                AlertsAbstraction.ShowErrorMessage("File cannot be empty, and must exist in specified location", "Invalid File");
            }
            else if (Form.DiscoverDataGridView.Visible)
            {
                var devices = ((List<DiscoveryDevice>)Form.DiscoverDataGridView.DataSource).Where(x => x.Selected).ToList();
                if (devices.Count == 0)
                {
                    CopyFilesAndActivate(user, passphrase, ppk, pem, sudo, string.Empty);
                }
                foreach (var device in devices)
                {
                    if (CheckIfCredsExist(device.Name, device.Ip) && !Form.OverrideCredsCheckbox.Checked)
                        continue;
                    CopyFilesAndActivate(user, passphrase, ppk, pem, sudo, device.Ip);
                }
            }
            else
            {
                var ip = Form.TextBox1.Text;
                CopyFilesAndActivate(user, passphrase, ppk, pem, sudo, ip);
            }


        }

        private void CopyFilesAndActivate(string username, string pass, string ppk, string pem, string sudo, string ip)
        {
            var ipArg = string.IsNullOrEmpty(ip) ? string.Empty : $" -ip \"{EscapeArgument(ip)}\"";
            ipArg = Form.DefaultRadio.Checked ? string.Empty : ipArg;
            FileHelpMethods.CopyPpkAndPemToCredsFolder(_configuration.CredsFolder, pem, ppk, ip);
            ExecutableActivation.Activate(_configuration.Exe, $"-setcred -user \"{EscapeArgument(username)}\" -pass \"{EscapeArgument(pass)}\" -ppkkey \"{EscapeArgument(ip + ".ppk")}\" -privkey \"{EscapeArgument(ip + ".pem")}\" {sudo}{ipArg}", true);
        }

        /// <summary>
        /// Escapes a value for a double-quoted Windows command-line argument. Backslashes before a
        /// quote are doubled and the quote is escaped, and trailing backslashes are doubled so they
        /// cannot escape the closing quote. E.g. a"b becomes a\"b, x\ becomes x\\, and x\" becomes
        /// x\\\". Null or empty is returned unchanged.
        /// </summary>
        private static string EscapeArgument(string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;
            var escaped = Regex.Replace(value, @"(\\*)""", @"$1$1\""");
            return Regex.Replace(escaped, @"(\\+)$", @"$1$1");
        }

        /// <summary>
        /// Needs IP, hostname and token filled. The token is written as plain text, then
        /// CheckIfCredsExist reloads it and updates the labels.
        /// </summary>
        private void ApplyKubernetes()
        {
            if (!Validator.ValidateFields(Form.TextBox1.Text, Form.TextBox2.Text, Form.TextBox8.Text))
            {
                AlertsAbstraction.ShowErrorMessage("To apply changes, you must fill in all the details!", "Missing arguments");
            }
            else
            {
                // The token file is named after the hostname field (the node the tool is given), e.g. node1.token.
                var destination = Path.Combine(_configuration.CredsFolder, Form.TextBox2.Text + ".token");
                File.WriteAllText(destination, Form.TextBox8.Text);
                CheckIfCredsExist(Form.TextBox2.Text, Form.TextBox1.Text);
            }
        }

        /// <summary>
        /// User and password are escaped once here, then reused in every command. Without a
        /// selected row in the grid, or without an IP in the single-host layout, -setcred runs
        /// without -ip. Per-row calls skip hosts that already have credentials unless override is
        /// checked, and DefaultRadio drops -ip in every case.
        /// </summary>
        private void ApplyPasswordMode()
        {
            var user = EscapeArgument(Form.DiscoverDataGridView.Visible ? Form.TextBox4.Text : Form.TextBox3.Text);
            var pass = EscapeArgument(Form.DiscoverDataGridView.Visible ? Form.TextBox5.Text : Form.TextBox4.Text);
            var sudo = Form.SudoCheckBox.Checked ? " -sudo" : string.Empty;
            if (Form.DiscoverDataGridView.Visible)
            {
                var devices = ((List<DiscoveryDevice>)Form.DiscoverDataGridView.DataSource).Where(x => x.Selected).ToList();
                if (devices.Count == 0)
                {

                    ExecutableActivation.Activate(_configuration.Exe, $"-setcred -user \"{user}\" -pass \"{pass}\"{sudo}", true);
                }
                foreach (var device in devices)
                {
                    var ipArg = Form.DefaultRadio.Checked ? string.Empty : $"-ip \"{EscapeArgument(device.Ip)}\"";
                    if (CheckIfCredsExist(device.Name, device.Ip) && !Form.OverrideCredsCheckbox.Checked)
                        continue;
                    ExecutableActivation.Activate(_configuration.Exe, $"-setcred -user \"{user}\" -pass \"{pass}\" {ipArg}{sudo}", true);
                }
            }
            else
            {
                if (string.IsNullOrEmpty(Form.TextBox1.Text))
                {
                    ExecutableActivation.Activate(_configuration.Exe, $"-setcred -user \"{user}\" -pass \"{pass}\" {sudo}", true);
                }
                else
                {
                    var ipArg = Form.DefaultRadio.Checked ? string.Empty : $"-ip \"{EscapeArgument(Form.TextBox1.Text)}\"";
                    ExecutableActivation.Activate(_configuration.Exe, $"-setcred -user \"{user}\" -pass \"{pass}\" {ipArg}{sudo}", true);
                }
            }

        }

        /// <summary>
        /// For "Kubernetes", a token file named after the host counts as credentials, and its
        /// content is loaded into TextBox8.
        /// </summary>
        private bool CheckIfCredsExist(string host, string ip)
        {
            if (string.Compare(Form.LinuxAuthenticationBox.Text, _kubernetes, StringComparison.Ordinal) == 0)
            {
                var tokenPath = Path.Combine(_configuration.CredsFolder, host + ".token");

                if (File.Exists(tokenPath))
                {
                    CredentialsAvailable(false);
                    Form.TextBox8.Text = File.ReadAllText(tokenPath);
                }
                else
                    CredentialsUnavailable();

                return _credentialsExist;
            }

            // && binds tighter than ||: a match is a host .cred file, an IP .cred file, or both
            // the .pem and .ppk named by the IP. E.g. only 10.0.0.5.pem present does not match and
            // falls through to the default check.
            if (File.Exists(Path.Combine(_configuration.CredsFolder, host + "_credentials.cred")) ||
                File.Exists(Path.Combine(_configuration.CredsFolder, ip + "_credentials.cred")) ||
                File.Exists(Path.Combine(_configuration.CredsFolder, ip + ".pem")) &&
                File.Exists(Path.Combine(_configuration.CredsFolder, ip + ".ppk")))
            {
                CredentialsAvailable(false);
            }
            else
            {
                // If no host-specific files exist, a default credentials file still counts, shown
                // with the default label.
                if (File.Exists(Path.Combine(_configuration.CredsFolder, "default_credentials.cred")))
                    CredentialsAvailable(true);
                else
                    CredentialsUnavailable();
            }
            return _credentialsExist;
        }

        private void CredentialsUnavailable()
        {
            _credentialsExist = false;
            Form.NoCredsLabel.Show();
            Form.CredentialsExistLabel.Hide();
            Form.DefaultCredentialsLabel.Hide();
        }

        /// <summary>
        /// Exactly one of the two "exist" labels is shown, picked by defaultCreds, and the missing
        /// label is hidden.
        /// </summary>
        private void CredentialsAvailable(bool defaultCreds)
        {
            _credentialsExist = true;
            Form.NoCredsLabel.Hide();
            if (defaultCreds)
            {
                Form.CredentialsExistLabel.Hide();
                Form.DefaultCredentialsLabel.Show();
            }
            else
            {
                Form.CredentialsExistLabel.Show();
                Form.DefaultCredentialsLabel.Hide();
            }
        }

        /// <summary>
        /// The single-host layout puts the info icons on Info5/Info6, the grid layout on
        /// Info6/Info7. A new ToolTip is created on every call.
        /// </summary>
        private void SetToolTips(bool single)
        {
            var formToolTip = new ToolTip
            {
                ToolTipTitle = "Information",
                ToolTipIcon = ToolTipIcon.Info
            };

            formToolTip.SetToolTip(single ? (Control)Form.Info5 : Form.Info6, PpkInfo);
            formToolTip.SetToolTip(single ? (Control)Form.Info6 : Form.Info7, PemInfo);
        }

        private void LinuxAuthenticationBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is "SSH Key", the only key-file choice. The form is then re-laid and
            // credentials rechecked for the single-host fields.
            _keyFileAuthentication = Form.LinuxAuthenticationBox.SelectedIndex == 0;
            ProductIsChosen();
            CheckIfCredsExist(Form.TextBox2.Text, Form.TextBox1.Text);
        }



    }
}
