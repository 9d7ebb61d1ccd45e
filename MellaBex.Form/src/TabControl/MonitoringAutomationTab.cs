/*
 * Drives a tab that saves PRTG or InfluxDB connection settings to INI files and runs an external
 * automation executable that adds the devices in the output CSV to PRTG. The apply handler
 * validates form fields and writes the settings. The add handler picks a target group, renames the
 * old log and starts a LogWatcher, and resolves a pass hash, fetching it over HTTP from the
 * server's getpasshash API when the password option is chosen. It then launches the executable on
 * a background task. UI updates from that task go through the form's Invoke, and Abort restores
 * the controls and removes the line handler attached at start.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;
using MellaBex.Form.Products;
using MellaBex.Lib;
using MellaBex.Lib.Configuration;
using MellaBex.Lib.csv;
using MellaBex.Lib.LogParsing;
using MellaBex.Lib.Validations;
using Tordavex.ExecutableActivation;

namespace MellaBex.Form.TabControl
{
    public class MonitoringAutomationTab
    {
        private readonly DiscoveryAutomationConfiguration _configuration;
        private readonly IniHandler _iniHandler;
        private readonly MellaBexForm _form;
        /// <summary>
        /// Set by StartAddToPrtg and cleared by Abort; AddToMonitoringButton_Click refuses to start
        /// a second run while it is true.
        /// </summary>
        private bool _isAddingRunning;
        /// <summary>
        /// Set by the abort handler so the background task's cleanup skips opening the report for a
        /// killed run.
        /// </summary>
        private bool _killedPrtgAdding;
        /// <summary>
        /// Both dictionaries are owned by the caller and updated here in place before being written
        /// to INI files, so the caller sees the new values too.
        /// </summary>
        private readonly Dictionary<string, string> _prtgAutomationIniData;
        private readonly Dictionary<string, string> _influxDbAutomationIniData;
        private readonly HelpMethods _helpMethods;
        private readonly Dictionary<string, Product> _existingProducts;

        public MonitoringAutomationTab(MellaBexForm form, DiscoveryAutomationConfiguration configuration, Dictionary<string, string> prtgAutomationIniData, Dictionary<string, string> influxDbAutomationIniData, Dictionary<string, Product> existingProducts, HelpMethods helpMethods)
        {
            _form = form;
            _isAddingRunning = false;
            _killedPrtgAdding = false;
            _helpMethods = helpMethods;
            _iniHandler = new IniHandler();
            _configuration = configuration;
            _existingProducts = existingProducts;
            _prtgAutomationIniData = prtgAutomationIniData;
            _influxDbAutomationIniData = influxDbAutomationIniData;
        }

        public void AddToMonitoringApplyButton_Click()
        {
            // The dictionary indexer throws KeyNotFoundException if the combo box text is not a
            // known product key.
            Product product = _existingProducts[_form.ProductComboBox.Text];
            var monitoringAutomationIniData = _iniHandler.Read(_configuration.BackendHome, "OPERATIONAL", true);

            var dialogRes = MessageBox.Show("Are you sure you want to save the settings?", "Continue?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dialogRes == DialogResult.No)
                return;

            // The flags are strings, so only the exact lowercase "true" enables this branch.
            if (_configuration.PRTG_Enabled == "true")
            {
                if(!int.TryParse(_form.PortTextBox.Text, out _))
                {
                    AlertsAbstraction.ShowErrorMessage("The port you have entered is not a valid Number!", "Invalid Port");
                    return;
                }

                // Validation passes if the fields are complete with either the password box or the
                // pass-hash box, so only one of the two needs filling.
                if (!Validator.ValidateFields(_form.UsertextBox.Text, _form.ServerTextBox.Text, _form.PortTextBox.Text, _form.PasswordHashTextBox.Text) &&
                    !Validator.ValidateFields(_form.UsertextBox.Text, _form.ServerTextBox.Text, _form.PortTextBox.Text, _form.PassHashTextBox.Text))
                {
                    AlertsAbstraction.ShowErrorMessage("One or more arguments are missing", "Missing argument");
                    return;
                }

                _prtgAutomationIniData["PRTG_USER"] = _form.UsertextBox.Text;
                _prtgAutomationIniData["PRTG_SERVER"] = _form.ServerTextBox.Text;
                _prtgAutomationIniData["PRTG_PORT"] = _form.PortTextBox.Text;
                // Combo index 1 means plain HTTP and stores "0"; any other index stores "1",
                // matching the scheme choice in GetPassHash.
                _prtgAutomationIniData["HTTPS_CONNECTION"] = _form.HttpsComboBox.SelectedIndex == 1 ? "0" : "1";
                _iniHandler.Write(_configuration.PrtgAutomationIni, "Connections", _prtgAutomationIniData); 

                _form.AddToPrtgButton.Enabled = true;

            }
            // The InfluxDB settings are saved only for a non-PRTG product when InfluxDB is enabled
            // and PRTG is explicitly "false".
            if (!product.IsPRTG && _configuration.InfluxDB_Enabled == "true" && _configuration.PRTG_Enabled == "false")
            { 
                if (string.IsNullOrEmpty(_form.URLTextBox.Text) || !Validator.CheckURLValid(_form.URLTextBox.Text))
                {
                    AlertsAbstraction.ShowErrorMessage("The URL you have entered is not valid!", "Invalid URL");
                    return;
                }

                if (!Validator.ValidateFields(_form.TokenTextBox.Text, _form.BucketTextBox.Text, _form.OrganizationTextBox.Text))
                {
                    AlertsAbstraction.ShowErrorMessage("One or more arguments are missing", "Missing argument");
                    return;

                }
                if (_configuration.PRTG_Enabled != "true")
                {
                    _influxDbAutomationIniData["URL"] = _form.URLTextBox.Text;
                    _influxDbAutomationIniData["TOKEN"] = _form.TokenTextBox.Text;
                    _influxDbAutomationIniData["ORGANIZATION"] = _form.OrganizationTextBox.Text;
                    _influxDbAutomationIniData["BUCKET"] = _form.BucketTextBox.Text;
                    _iniHandler.Write(_configuration.BackendHome, "INFLUX", _influxDbAutomationIniData);

                    return;
                }
            }
        
         }

        public void AddToMonitoringButton_Click()
        {
            if (_isAddingRunning)
            {
                MessageBox.Show("Adding to prtg is already running, please be patient", "Adding to prtg is running", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            var prod = _existingProducts[_form.ProductComboBox.Text];

            _form.AddToPrtgTextBox.Text = "";

            var addingDevices = new CsvFileDevices<GlobalCsvRecord>(_configuration.OutputCsv, false);
            
            // One progress step per CSV record.
            _form.AddToPrtgProgressBar.Maximum = addingDevices.Records.Count;

            // targetGroupExist decides below whether a -group argument is passed to the
            // executable.
            var targetGroup = GetTargetGroup(addingDevices, out bool targetGroupExist, prod);

            var dialogRes = MessageBox.Show("Current Parent group is " + targetGroup + ", Press OK to continue", "Continue?", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);


            if (dialogRes == DialogResult.Cancel)
                return;

            _form.PrtgGroupTextBox.Text = targetGroup;
            // With group "Main" and a visible sub-group "Web" this gives "Main//Web"; an empty or
            // hidden sub-group leaves just "Main".
            var subGroupName = _form.SubGroupTextBox.Visible && _form.SubGroupTextBox.Text.Length>0 ? _form.PrtgGroupTextBox.Text + "//" + _form.SubGroupTextBox.Text : _form.PrtgGroupTextBox.Text;

            // Replaces the first device name in the output CSV with the virtual device name before
            // the executable reads the file.
            if (!string.IsNullOrEmpty(_form.VirtualDeviceTextBox.Text))
                FileHelpMethods.ReplaceInFile(_form.Devices.Records.First().Device, _form.VirtualDeviceTextBox.Text, _configuration.OutputCsv);

            // The previous log is renamed first, so the new watcher reports only lines from this
            // run.
            FileHelpMethods.ChangeFileNameToOld(_configuration.AddToPrtgLogFile);
            _form.Watcher = new LogWatcher(_configuration.AddToPrtgLogFile);
            _form.Watcher.LineAdded += _helpMethods.Watcher_LineAdded;
            _form.Watcher.Start();

            // call before add to prtg
            ExecutableActivation.OnLineReceived += _helpMethods.ExecutableActivation_OnLineReceived_AddToPrtg;
            prod?.BeforeAddToPrtg(targetGroupExist, targetGroup);

            string arguments, realPasshash;
            if (_form.PasswordRadioButton.Checked)
            {
                try
                {
                    realPasshash = GetPassHash(_form.UsertextBox.Text, _form.PasswordHashTextBox.Text, _form.ServerTextBox.Text, _form.PortTextBox.Text);
                }
                catch (Exception ex)
                {
                    // On failure the watcher is stopped and Abort detaches the handler attached
                    // above and restores the buttons.
                    AlertsAbstraction.ShowErrorMessage("An error occurred while getting PRTG pass hash: " + ex.GetIncludeInnerException(), "An error occurred");
                    _form.Watcher.Stop();
                    Abort();
                    return;
                }
            }
            else
            {
                realPasshash = _form.PassHashTextBox.Text;
            }

            // Example: file out.csv and hash abc give -file "out.csv" -p "abc"; quotes are
            // stripped so a value cannot close the quoted argument early.
            arguments = "-file \"" + _configuration.OutputCsv + "\" -p \"" + StripQuotes(realPasshash) + "\"";
            arguments = targetGroupExist ? arguments + " -group \"" + StripQuotes(subGroupName) + "\"" : arguments;

            _killedPrtgAdding = false;

            // The executable runs off the UI thread; every control change from the task is
            // marshalled back with Invoke.
            Task.Factory.StartNew(() =>
            {
                _form.Invoke(new Action(StartAddToPrtg));

                ExecutableActivation.Activate(_configuration.PrtgAutomationExe, arguments, true);

                // This cleanup runs once Activate returns; the report opens only if the run was
                // not aborted.
                _form.Invoke(new Action(() =>
                {
                    _form.Watcher.Stop();
                    _form.AddToPrtgProgressBar.Hide();
                    if (!_killedPrtgAdding)
                        _helpMethods.OpenReportFile();
                    Abort();
                    prod?.AfterAddingToPrtg();
                }));
            });
            _isAddingRunning = false;


        }
        
        /// <summary>
        /// Stops watching, resets the UI, then force-kills processes whose image name matches the
        /// executable and whose owner matches the given user.
        /// </summary>
        public void AddToPrtgAbort_Click(string username)
        {
            _form.Watcher.Stop();
            _killedPrtgAdding = true;
            Abort();
            ExecutableActivation.Activate(@"C:\Windows\System32\" + @"\TaskKill.exe",
                "/F /FI \"USERNAME eq " + StripQuotes(username) + "\" /IM " + Path.GetFileName(_configuration.PrtgAutomationExe), false);
        }

        /// <summary>
        /// A null value becomes an empty string, so callers can pass unchecked text.
        /// </summary>
        private static string StripQuotes(string value)
        {
            return (value ?? "").Replace("\"", "");
        }

        /// <summary>
        /// Shared by the abort path, the pass-hash failure path and the end of the background task.
        /// </summary>
        public void Abort()
        {
            _form.AddToPrtgApplyButton.Enabled = true;
            _form.AddToPrtgMessageLabel.Hide();
            _form.AddToPrtgAbort.Hide();
            _form.AddToPrtgProgressBar.Hide();
            // The event is static, so each run must detach its handler or later runs would receive
            // duplicate line callbacks.
            ExecutableActivation.OnLineReceived -= _helpMethods.ExecutableActivation_OnLineReceived_AddToPrtg;
            _isAddingRunning = false;
        }

        private void StartAddToPrtg()
        {
            _form.AddToPrtgAbort.Show();
            _isAddingRunning = true;
            _form.AddToPrtgMessageLabel.Show();
            _form.AddToPrtgApplyButton.Enabled = false;
            _helpMethods.ShowAll(new List<Control>() { _form.AddToPrtgMessageLabel, _form.AddToPrtgAbort, _form.AddToPrtgProgressBar });
        }

        /// <summary>
        /// Order: a filled group box wins; otherwise a non-empty product default is used and marked
        /// existing; otherwise a name is taken from the CSV's first line, with targetGroupExist
        /// false.
        /// </summary>
        public string GetTargetGroup(CsvFileDevices<GlobalCsvRecord> addingDevices, out bool targetGroupExist, Product p)
        {
            var initialGroupName = p.GetDefaultTargetGroup();

            targetGroupExist = !string.IsNullOrEmpty(_form.PrtgGroupTextBox.Text);


            if ((!targetGroupExist) && (!string.IsNullOrEmpty(initialGroupName)))
            {
                targetGroupExist = true;
                return initialGroupName;
            }
            
            string suggestGroup;
            try
            {
                // For a first line "x,group:Servers,y" the second comma field "group:Servers"
                // yields "Servers"; any failure, such as too few fields, falls back to "Test".
                suggestGroup = addingDevices.FirstLine.Split(',')[1].Split(':')[1];
            }
            catch (Exception)
            {
                suggestGroup = "Test";
            }

            return targetGroupExist ? _form.PrtgGroupTextBox.Text : suggestGroup;
        }

        public void SetInitialGroup(Product p)
        {
            _form.PrtgGroupTextBox.Text = p.GetDefaultTargetGroup();
        }

        public static void IgnoreBadCertificates()
        {
            // Replaces the process-wide validation callback, so it affects every later HTTPS
            // request in the application.
            ServicePointManager.ServerCertificateValidationCallback = AcceptAllCertifications;
        }

        private static bool AcceptAllCertifications(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certification, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            // Returns true only when there are no policy errors, so certificates with errors are
            // still rejected.
            return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
        }
        
        private string GetPassHash(string user, string password, string ip, string port)
        {
            IgnoreBadCertificates();
            // Index 1 selects http; any other index selects https.
            var secureSuffix = _form.HttpsComboBox.SelectedIndex == 1 ? "" : "s";
            var encodedUsername = WebUtility.UrlEncode(user);
            var encodedPassword = WebUtility.UrlEncode(password);
            // Both credentials are URL-encoded so characters such as & or = do not break the query
            // string.
            var url = $"http{secureSuffix}://{ip}:{port}/api/getpasshash.htm?username={encodedUsername}&password={encodedPassword}";
            
            // Enables TLS 1.0, 1.1 and 1.2 for all connections in the process.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            // Result blocks the calling thread until the response arrives; a network failure
            // surfaces as an exception, which the caller catches and reports.
            using (var httpClient = new HttpClient())
            using (var httpResponse = httpClient.GetAsync(url).Result)
            if (httpResponse.IsSuccessStatusCode)
            {
                // The response body itself is returned as the pass hash.
                return httpResponse.Content.ReadAsStringAsync().Result;
            }
            else
            {
                throw new Exception($"Could not connect to prtg properly - status code: {httpResponse.StatusCode}");
            }
        }

        public void AddToPRTGApplyEnabledChanged(object sender, EventArgs e, Button button) //just to change disabled color
        {
            // Both colours are set to white whenever the enabled state changes.
            button.ForeColor = System.Drawing.Color.White;
            button.BackColor = System.Drawing.Color.White;
        }

        public void AddToPRTGApplyPaint(object sender, PaintEventArgs e, Button button, string name)
        {
            // The sender is cast to Button for its font, fore colour and client area, while the
            // button argument has its text cleared.
            Button bt = (Button)sender;
            System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(bt.ForeColor);

            System.Drawing.StringFormat sf = new System.Drawing.StringFormat
            {
                Alignment = System.Drawing.StringAlignment.Center,
                LineAlignment = System.Drawing.StringAlignment.Center
            };

            // The control's own text is blanked so only the name drawn below is shown.
            button.Text = "";

            // Draws the name centred in the button using its current fore colour.
            e.Graphics.DrawString(name, bt.Font, brush, bt.ClientRectangle, sf);

            // The brush and format are disposed here because they are created on every paint.
            brush.Dispose();
            sf.Dispose();
        }
    }
}
