/*
 * Drives the Azure product in the discovery form. It loads tenant credentials from the AUTH and
 * SERVICE sections of an ini file, plus a separate profiles file, into one in-memory dictionary,
 * shows the selected tenant's values, and writes edits back on Apply. The first tenant uses
 * unprefixed keys and the others use a number and underscore, such as "2_AZURE_PASS"; the tenant
 * combo box's position picks that prefix for every read, write, discovery run and output file
 * name. Discovery and update runs start the configured executable on a background task and then
 * read its log and CSV output, and a successful update leads to a finalize step that swaps the
 * types file and restarts the service. Load has to run before ProductIsChosen, because the latter
 * reads the dictionaries and labels that Load fills.
 */
using MellaBex.Form.Insights;
using MellaBex.Form.TabControl;
using MellaBex.Lib;
using MellaBex.Lib.Configuration;
using MellaBex.Lib.Validations;
using Tordavex.ExecutableActivation;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.ServiceProcess;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace MellaBex.Form.Products
{
    //Products for Processing
    public class Azure : Product
    {
        //Private Field
        #region Fields

        private bool _onUpdate;
        /// <summary>
        /// Tenant display names indexed by tenant number: slot 0 is the unprefixed tenant, and a
        /// label's position is also what GetPrefix turns into the key prefix.
        /// </summary>
        private string[] _labels;
        /// <summary>
        /// While set, the update button skips the discovery run and opens the finalize dialog
        /// directly; set after a successful update run or when ProductIsChosen finds a pending
        /// types file.
        /// </summary>
        private bool _onFinalize;
        /// <summary>
        /// License limit compared against in AddAuthentication_Click; filled from the license
        /// status output there or from the config check text in CheckAmountOfTenants.
        /// </summary>
        private int _maxLicensed;
        /// <summary>
        /// This and the pass and tenant flags below are true when the matching text box already
        /// holds the encrypted form, so EncryptValue stores it as is instead of encrypting it a
        /// second time.
        /// </summary>
        private bool _adEncrypted;
        /// <summary>
        /// Set by RemoveAuthentication_Click so the next ApplyChanges skips field validation and
        /// only renumbers and rewrites the remaining tenants.
        /// </summary>
        private bool _deleteApply;
        private bool _passEncrypted;
        /// <summary>
        /// Lines of the CSV last read by PrepareGroups or GroupsManipulationApply.
        /// </summary>
        private string[] _fileCache;
        /// <summary>
        /// Set after a tenant is added; Discover refuses to run until ApplyChanges clears it, so a
        /// discovery never targets a tenant that exists only in memory.
        /// </summary>
        private bool _isApplyRequired;
        private bool _tenantEncrypted;
        /// <summary>
        /// Switches Discover to insights mode (the -insight argument and the insights output file);
        /// cleared when a run ends or is cancelled.
        /// </summary>
        private bool _runningOnInsights;
        /// <summary>
        /// The 999_ types file produced by an update run; while it exists an update is waiting to
        /// be finalized.
        /// </summary>
        private readonly string _pendingTypesFile;
        private readonly AzureConf _configuration;
        /// <summary>
        /// AUTH section merged with the PROFILES section and the headerless entries of the profiles
        /// file; ApplyChanges splits it back, numbered keys to profiles and the rest to AUTH.
        /// </summary>
        private Dictionary<string, string> _azureIniConfiguration;
        /// <summary>
        /// SERVICE section of the same ini; this class only reads and writes THREAD_NUMBER in it.
        /// </summary>
        private Dictionary<string, string> _azureIniConfigurationService;
        /// <summary>
        /// Index of the last numbered label SetLabels visited, starting at 1;
        /// AddAuthentication_Click raises it before comparing with the license limit.
        /// </summary>
        int numberOfTenants;
        /// <summary>
        /// Prefix of the tenant being deleted ("" for the first tenant, "2_" for the second
        /// numbered one), or "-1" after a normal apply, which turns renumbering off in
        /// ApplyChanges.
        /// </summary>
        private string _indexToRemove;

        #endregion

        /// <summary>
        /// This function is used in order to modify checkbox properties
        /// </summary>
        /// <param name="box">The checkbox to modify</param>
        /// <param name="value">The value to set</param>
        private void ModifyCheckBox(CheckBox box, bool value)
        {
            // A checked box is also disabled, so an encrypted value can't be unticked back to
            // plain from the box; editing the text box is what clears it, through the TextChanged
            // handlers.
            box.Checked = value;
            box.Enabled = !value;
        }
        
        /// <summary>
        /// This function is used in order to create the azure auto PRTG sub group (which Is a combination of the populated field and the tenant name)
        /// </summary>
        private void SetAzureCustomerTextBox()
        {
            //this should happen only while azure is chosen
            if (!string.IsNullOrEmpty(Form.TextBox3.Text) && Form.TextBox3.Text.Length > 5)
            {
                // The sub group is the tenant label plus the last four characters of TextBox3,
                // e.g. label "Prod" and text "abcdef123456" give "Prod_3456"; texts of five
                // characters or fewer leave the box unchanged.
                Form.SubGroupTextBox.Text = $"{Form.AzureTenantcomboBox.Text}_{Form.TextBox3.Text.Substring(Form.TextBox3.Text.Length - 4)}";
            }

        }

        /// <summary>
        /// This function runs the config check to see how many tenants are licensed
        /// </summary>
        private void CheckAmountOfTenants()
        {
            var lockThread = new object();
            // Matches phrases such as "eligible for 12 tenant" in the config check output, where
            // one to four digits carry the licensed count.
            var regex = new Regex("eligible for [0-9]{1,4} tenant", RegexOptions.Compiled);
            lock (lockThread)
            {
                var configString = ConfigCheck();
                var match = regex.Match(configString);
                if (match.Success)
                {
                    try
                    {
                        // Splitting "eligible for 12 tenant" on spaces gives "eligible", "for",
                        // "12", "tenant", so index 2 is the number; a failed parse leaves
                        // _maxLicensed as it was.
                        if (int.TryParse(match.Value.Split(' ')[2], out var amount))
                        {
                            _maxLicensed = amount;
                        }
                    }
                    catch (Exception)
                    {
                        // If the split or parse throws, the licence is treated as covering one
                        // tenant.
                        _maxLicensed = 1;
                    }
                }
            }
        }

        #region "Tenant manipulation"
        private void SetLabels()
        {
            // One slot for the unprefixed AZURE_LABEL plus one per other key containing LABEL;
            // AZURE_LABEL, 1_AZURE_LABEL and 2_AZURE_LABEL give a length of 3. Numeric prefixes
            // index straight into this array, so they have to run from 1 up to the count without
            // gaps.
            _labels = new string[_azureIniConfiguration.Count(x => x.Key.Contains("LABEL") && x.Key != "AZURE_LABEL") + 1];

            // The first tenant is called "My Tenant" when no AZURE_LABEL key exists.
            _labels[0] = _azureIniConfiguration.ContainsKey("AZURE_LABEL") ? _azureIniConfiguration["AZURE_LABEL"] : "My Tenant";

            foreach (var item in _azureIniConfiguration)
            {
                if (!item.Key.Contains("LABEL")) continue;
                // "2_AZURE_LABEL" yields "2"; "AZURE_LABEL" yields "AZURE", which fails the parse
                // and is skipped because slot 0 is already filled.
                var prefix = item.Key.Split('_')[0];
                if (int.TryParse(prefix, out var index))
                {
                    _labels[index] = item.Value;
                    // Ends as the index of the last numbered label in enumeration order.
                    numberOfTenants = index;
                }
            }

            // Rebinding resets the selection to the first tenant, so callers that want another
            // tenant set SelectedIndex again afterwards.
            Form.AzureTenantcomboBox.DataSource = _labels;
            Form.AzureTenantcomboBox.SelectedIndex = 0;
        }
        #endregion

        /// <summary>
        /// Click on update types starts an update types process trough quavania
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UpdateTypesButton_Click(object sender, EventArgs e)
        {
            // A dropped instance (the product is not installed in its layout) subscribed as well.
            if (_labels == null) return;
            // With an update already run and its pending file present, the long discovery step is
            // skipped and finalize is offered straight away.
            if (_onFinalize)
            {
                UpdateCompleted(true);
            }
            else
            {
                var updateMessage = new BigMessage("Update Configuration", "Update",
                "You are about to update your Azure sensor settings to a new format.\r\nThe process may take several hours but monitoring will continue normally.\r\nMake sure to update the Azure sensor pack files to the latest version before starting the process.\r\nSee the deployment guide for details");

                // Cancelling the warning leaves nothing changed.
                var result = updateMessage.ShowDialog();
                if (result == DialogResult.Cancel) return;

                // _onUpdate makes Discover append -update, ignore earlier discovery files, and on
                // success call UpdateCompleted instead of loading the CSV.
                _onUpdate = true;
                Discover();
            }
        }

        /// <summary>
        /// Discovery or Update is completed → activate the second phase (Finalize Update)
        /// </summary>
        /// <param name="success">if the operation finished successfully</param>
        private void UpdateCompleted(bool success)
        {
            // A failed run leaves _onFinalize untouched, so no finalize is offered for it.
            if (!success)
            {
                return;
            }

            // Set before the dialog, so pressing Cancel still leaves the update button in finalize
            // mode for a later click.
            _onFinalize = true;

            BigMessage finalizeMessage = new BigMessage("Finalize?","Finalize",
            "The Azure Sensor pack configuration has completed. \r\nStatus: Ended successfully.\r\nIn order to finalize the update press on Finalize button. \r\nThis will stop and start the Azure sensor service.\r\nYou can Finalize the process later by restarting the UI and pressing Update Config again.");

            var result = finalizeMessage.ShowDialog();
            if (result == DialogResult.Cancel) return;

            // The service is stopped and restarted around the file swap, so it has to be
            // installed.
            if (!IsServiceInstalled())
            {
                AlertsAbstraction.ShowErrorMessage("Service is not installed! cannot perform finalize operation",
                    "Service not installed");

                return;
            }

            var currentConfig = Path.Combine(_configuration.Home, "Quavania_Azure_types.dat");
            var oldConfig = Path.Combine(_configuration.Home, "Quavania_Azure_types.dat_old");
            // Both the pending 999_ file written by the update run and the current types file have
            // to exist before anything is moved.
            if (!File.Exists(_pendingTypesFile) || !File.Exists(currentConfig))
            {
                AlertsAbstraction.ShowErrorMessage("Some files are missing, update did not end successfully",
                    "Error while performing update");
                return;
            }
            //If everything is fine → Rename Current file to old config + Add 999_AMX_<type>... as main file
            try
            {
                //Delete the old config
                if (File.Exists(oldConfig))
                {
                    // A backup left by an earlier finalize is removed first, since File.Move
                    // throws when the target already exists.
                    File.Delete(oldConfig);
                }

                //Stop azure service
                var service = new ServiceController(_configuration.ServiceName);
                // The service is stopped before the files move, and WaitForStatus blocks until it
                // reports Stopped; the current file then becomes the _old backup and the pending
                // file takes its name.
                if (service.Status != ServiceControllerStatus.Stopped) service.Stop();
                service.WaitForStatus(ServiceControllerStatus.Stopped);

                //Move current config 
                File.Move(currentConfig, oldConfig);
                //Move our ready config
                File.Move(_pendingTypesFile, currentConfig);
                //Start the service again
                service.Start();

                // Both moves have succeeded by here, so the pending file no longer exists and
                // ProductIsChosen will not set _onFinalize from it again.
                Form.UpdateButton.Hide();
                Form.UpdateButtonInfoBox.Hide();
                AlertsAbstraction.ShowInfoMessage("Finalize action finished successfully!", "Success");
            }
            catch (Exception ex)
            {
                // Any exception from stopping, moving or starting lands here; nothing is undone,
                // so a move that already succeeded stays in place.
                AlertsAbstraction.ShowErrorMessage($"An error occurred during the Finalize action: {ex.Message}, please contact our support team", "An error occurred");
            }

        }

        /// <summary>
        /// This function is called after the insight discovery selection was taken
        /// </summary>
        /// <param name="result">the result of the selection</param>
        private void InsightDiscovery_AfterFilling(InsightResults result)
        {
            // Ok runs discovery in insights mode; any other result cancels the discovery screen.
            if (result == InsightResults.Ok)
            {
                _runningOnInsights = true;
                Discover();
                return;
            }

            Form.CancelButtonDiscovery_Click(this, EventArgs.Empty);

        }


        /// <summary>
        /// Sets the files that the system will collect based on the subscription name
        /// </summary>
        /// <param name="sub">current subscription</param>
        /// <param name="prefix">the prefix of the files</param>
        private void SetFilesToUse(string sub, string prefix)
        {
            // Only the exact string "-All" means every file; Discover turns "All" and an empty box
            // into "-All" before calling this.
            var isAll = string.Compare(sub, "-All", StringComparison.Ordinal) == 0;
            if (isAll)
            {
                FilesToUse = Directory.EnumerateFiles(_configuration.OutputPath).Where(file => {
                    // For the first tenant (empty prefix) file names containing one or two digits
                    // and an underscore are dropped so other tenants' CSVs stay out; for a
                    // numbered tenant the path must contain its prefix, e.g. "2_".
                    var containsTenant = string.IsNullOrEmpty(prefix)
                        ? !Regex.IsMatch(Path.GetFileName(file), "[0-9]{1,2}_.*")
                        : file.Contains(prefix);

                    // Only CSV files count, and the insights file and insights list are excluded
                    // even when they match.
                    return file.Contains(".csv") & containsTenant && !file.Contains(Path.GetFileName(_configuration.InsightsFile)) && !file.Contains(Path.GetFileName(_configuration.InsightsList)); }
                )
                    .ToList();
            }
            else
            {
                // A single subscription maps to one file, e.g. prefix "2_" and sub "Prod" give
                // "2_ProdDiscoveryData.csv" in the output path.
                FilesToUse = new List<string> { Path.Combine(_configuration.OutputPath, $"{prefix}{sub}DiscoveryData.csv") };
            }
        }

        /// <summary>
        /// This function is used for creating a prefix for the files constructed with this tenant
        /// </summary>
        /// <returns>the actual prefix</returns>
        private string GetPrefix()
        {
            // Position 2 gives "2_"; position 0 (the first tenant) and a text not in the list both
            // give an empty prefix. A duplicate label resolves to its first position, which is why
            // AddAuthentication_Click rejects existing names.
            var index = Array.IndexOf(_labels, Form.AzureTenantcomboBox.Text);
            return index != -1 && index != 0 ? $"{index}_" : string.Empty;
        }

        /// <summary>
        /// decides if a space needs to be added between to line
        /// </summary>
        /// <param name="first">line 1</param>
        /// <param name="second">line 2</param>
        /// <returns></returns>
        private bool AddSpace(string first, string second)
        {
            // Passed to IniHandler.Write; returns true only when both lines mention AZURE and
            // start with different characters, e.g. "AZURE_TENANT" followed by "1_AZURE_PASS",
            // which is where one tenant's keys end and the next tenant's begin.
            if (first.Contains("AZURE") && second.Contains("AZURE"))
            {
                return first[0] != second[0];
            }

            return false;
        }

        /// <summary>
        /// Escapes a value so it stays a single quoted command line argument
        /// </summary>
        /// <param name="value">the value to escape</param>
        /// <returns>the escaped value</returns>
        private static string EscapeArgument(string value)
        {
            // Null and empty values are returned unchanged.
            if (string.IsNullOrEmpty(value)) return value;
            // Follows the Windows argument quoting rules: backslashes before a quote are doubled
            // and the quote is escaped, so a"b becomes a\"b and a\"b becomes a\\\"b.
            var escaped = Regex.Replace(value, @"(\\*)""", @"$1$1\""");
            // Trailing backslashes are doubled so the closing quote the caller adds stays a quote,
            // e.g. c:\dir\ becomes c:\dir\\.
            return Regex.Replace(escaped, @"(\\+)$", "$1$1");
        }

        /// <summary>
        /// This function is used for encryption of values, by using the .exe (or not) and to save the values to the _azureIniConfiguration
        /// </summary>
        /// <param name="toEncrypt">should encrpt the value</param>
        /// <param name="value">the value itself</param>
        /// <param name="oldKey">the name under which the value was saved</param>
        /// <param name="isEncrypted">should encrpt the key (remove plaintext)</param>
        /// <param name="set">where to set the value</param>
        private void EncryptValue(bool toEncrypt, string value, string oldKey, bool isEncrypted, Action<string> set)
        {
            // The value is already ciphertext, so it goes straight to the _ENCRYPTED key; the
            // plain key is not touched.
            if (isEncrypted)
            {
                _azureIniConfiguration[$"{oldKey}_ENCRYPTED"] = value;
                return;
            }

            if (toEncrypt)
            {
                // The escaped value is passed quoted after -enc_data, and the returned string is
                // kept as the encrypted value; the plain key is then removed so the tenant holds
                // only one form.
                string encrypted = ExecutableActivation.Activate(_configuration.Exe, $"-enc_data \"{EscapeArgument(value)}\"");
                _azureIniConfiguration[$"{oldKey}_ENCRYPTED"] = encrypted;
                _azureIniConfiguration.Remove(oldKey);

                set(encrypted);
            }
            else
            {
                // Saving as plain text drops any _ENCRYPTED key, so ProductIsChosen won't mark the
                // field as encrypted later.
                _azureIniConfiguration[oldKey] = value;
                _azureIniConfiguration.Remove($"{oldKey}_ENCRYPTED");
            }
        }

        #region "billing"

        private void BillingCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The offer id, currency and country boxes are editable only while billing is ticked.
            if (Form.BillingCheckBox.Checked)
            {
                Form.TextBox5.Enabled = true;
                Form.TextBox6.Enabled = true;
                Form.TextBox7.Enabled = true;
            }
            else
            {
                Form.TextBox5.Enabled = false;
                Form.TextBox6.Enabled = false;
                Form.TextBox7.Enabled = false;
            }
        }

        private void AzureSubscriptionCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Ticked means every subscription; Discover later maps the "All" text to "-All".
            if (Form.AzureSubscriptionCheckBox.Checked)
            {
                Form.TextBox4.Enabled = false;
                Form.TextBox4.Text = "All";
            }
            else
            {
                Form.TextBox4.Enabled = true;
            }
        }

        #endregion

        /// <summary>
        /// This function is used for preparing the view of the groups
        /// </summary>
        /// <param name="fileName">from this file we will acquire the final version of the groups view</param>
        private void PrepareGroups(string fileName)
        {

            // Each cached line that contains Group:Name describes one group of the discovery CSV.
            _fileCache = File.ReadAllLines(fileName);

            // Only group lines mentioning one of these names get a row of their own in the grid.
            var shownGroups = new List<string> { "Scheduler", "ServiceBus", "DataFactory" };
           
            var groupSettingsDatagrid = new List<AzureGroup>();

            #region "Azure Groups"

            if (File.Exists(fileName))
            {

                List<string> groups = _fileCache.Where(x => x.Contains("Group:Name") && shownGroups.Any(x.Contains)).ToList();

                groupSettingsDatagrid.AddRange(groups.Select(x => x.Split(',')).Select(splittedGroup =>
                {
                    var azureGroup = new AzureGroup();
                    // Field 0 split on ':' gives the name at part 2, and field 1 gives the
                    // subscription before any '&'; "Group:Name:Scheduler1,Sub:abc&x" yields
                    // Scheduler1 and abc.
                    azureGroup.Name = splittedGroup[0].Split(':')[2];
                    azureGroup.Subscription = splittedGroup[1].Split(':')[1].Split('&')[0];

                    return azureGroup;
                }));

                //Add the non runnable types
                var selectedGroups = new List<string>();

                // Lines with ParentParentGroup are collected so that each distinct subscription
                // among them gets one Default row.
                groups = _fileCache.Where(x => x.Contains("Group:Name") && x.Contains("ParentParentGroup")).ToList();

                foreach (var group in groups)
                {
                    var splittedGroup = group.Split(',');

                    var selectedGroupSubscription = splittedGroup[1].Split(':')[1].Split('&')[0];
                    
                    if (!selectedGroups.Contains(selectedGroupSubscription))
                        selectedGroups.Add(selectedGroupSubscription);
                }

                // Default rows follow the named rows, and GroupsManipulationApply relies on that
                // grid order for the named rows to win.
                groupSettingsDatagrid.AddRange(selectedGroups.Select(selectedGroupSubscription => new AzureGroup
                {
                    Name = "Default",
                    Subscription = selectedGroupSubscription
                }));

            }

            #endregion

            // GroupsManipulationApply casts DataSource back to List<AzureGroup>, so the grid has
            // to stay bound to a list of that type.
            Form.GroupsDataGridView.DataSource = groupSettingsDatagrid;

            // Removing the handler before adding it keeps exactly one subscription however often
            // this runs.
            Form.GroupsDataGridView.CellValueChanged -= GroupsDataGridView_CellValueChanged;
            Form.GroupsDataGridView.CellValueChanged += GroupsDataGridView_CellValueChanged;
        }


        private void GroupsDataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            var currentCell = Form.GroupsDataGridView[e.ColumnIndex, e.RowIndex];

            if (currentCell.ValueType == typeof(bool))
            {
                // Takes the column right after the bool cell to be its interval: ticking makes it
                // read-only, and either way the interval is reset to "300".
                var secondCell = Form.GroupsDataGridView[e.ColumnIndex + 1, e.RowIndex];
                secondCell.ReadOnly = bool.Parse(currentCell.Value.ToString());
                secondCell.Value = "300";
            }

        }


        private static bool ValidateGroupsInterval(IEnumerable<AzureGroup> groups)
        {
            // Allowed scan intervals in seconds; every row must parse to one of them, and an empty
            // list passes.
            int[] values = { 30, 60, 300, 600, 1800, 3600, 21600, 86400 };
            // int.Parse throws on non-numeric text instead of returning false.
            return groups.All(group => values.Contains(int.Parse(group.Scanning_Interval)));
        }

        private bool CheckIfInsightModeOptional()
        {
            // The insights list is per tenant: the prefix goes in front of the file name in the
            // same folder, e.g. "2_" plus the list name.
            var fileName = GetPrefix() + Path.GetFileName(_configuration.InsightsList);
            var file = Path.Combine(Path.GetDirectoryName(_configuration.InsightsList) ?? string.Empty, fileName);
            if (File.Exists(file))
            {
                // The button is only ever enabled here, never disabled, so callers assign the
                // return value where they need both cases.
                Form.InsightsDiscovery.Enabled = true;
                return true;
            }

            return false;
        }

        #region Just to always highlight the check box

        private void TextBox1_TextChanged(object sender, EventArgs e)
        {
            // Any edit means the box no longer holds the stored ciphertext, so the flag is cleared
            // and the box is unchecked and enabled. Code that fills the boxes has to set the flags
            // afterwards, as ProductIsChosen and the EncryptValue callbacks do.
            _adEncrypted = false;
            ModifyCheckBox(Form.Encrypt1, false);
        }

        private void TextBox2_TextChanged(object sender, EventArgs e)
        {
            _passEncrypted = false;
            ModifyCheckBox(Form.Encrypt2, false);
        }

        private void TextBox3_TextChanged(object sender, EventArgs e)
        {
            _tenantEncrypted = false;
            ModifyCheckBox(Form.Encrypt3, false);
        }

        #endregion
        #region "Overrides"

        public override bool EnableGroupsManipulation => true;

        public override bool SecondLicense => true;

        public Azure(HelpMethods helpMethods, DiscoveryAutomationConfiguration configuration,
            MellaBexForm form, IniHandler iniHandler, string confPath,
            TabControlManager manager, bool isPRTG)
            : base(helpMethods, configuration, form, iniHandler, manager, isPRTG)
        {
            // Defaults for a single tenant with no update, insights or pending apply.
            Name = "Azure";
            _onUpdate = false;
            _isApplyRequired = false;
            _runningOnInsights = false;
            numberOfTenants = 1;

            try
            {
                // Any exception while reading the Azure section or building the configuration
                // leaves _configuration null and skips the event subscriptions below.
                var environmentSettings = iniHandler.Read(confPath, "Azure");
                _configuration = new AzureConf(environmentSettings, configuration, isPRTG);
                if (Directory.Exists(_configuration.Home) && !File.Exists(_configuration.TenantLicense))
                {
                    // An empty tenant license file is created when the home folder exists but the
                    // file doesn't; Close releases the handle that File.Create opens.
                    File.Create(_configuration.TenantLicense).Close();
                }

                BasicConfiguration = _configuration;
                ServiceExe = _configuration.Exe;

                // An update run writes this file next to the current types file, and
                // UpdateCompleted moves it into place.
                _pendingTypesFile = Path.Combine(_configuration.Home, "999_Quavania_Azure_types.dat");
                Form.UpdateButton.Click += UpdateTypesButton_Click;

                //stop when typing both passwords (just to remove false encrypt check)
                Form.TextBox1.TextChanged += TextBox1_TextChanged;
                Form.TextBox2.TextChanged += TextBox2_TextChanged;
                Form.TextBox3.TextChanged += TextBox3_TextChanged;
            }
            catch (Exception)
            {
                _configuration = null;
            }
        }

        public override void EditAuthenticationName()
        {
            // Taken before the dialog, so the prefix belongs to the tenant being renamed.
            var prefix = GetPrefix();

            var newName = Interaction.InputBox(
                "Please specify the name of the Azure Tenant. The tenant name Would be used as label only for easier identification of the tenant",
                "Modify the tenant name", Form.AzureTenantcomboBox.Text, -1, -1);

            if (string.IsNullOrEmpty(newName))
            {
                return;
            }

            // The first tenant's label goes to AZURE_LABEL and others to "n_AZURE_LABEL"; the
            // change lives only in memory until Apply.
            _azureIniConfiguration[prefix + "AZURE_LABEL"] = newName;
            SetLabels();
            // SetLabels selected the first tenant, so the renamed one is reselected by its new
            // name.
            Form.AzureTenantcomboBox.SelectedIndex = Array.IndexOf(_labels, newName);

            AlertsAbstraction.ShowInfoMessage("Tenant name has changed, you must press Apply to save your changes", "Apply Is Required");
        }
        
        public override string ConfigCheck()
        {
            var prefix = GetPrefix();
            // Only the first character of the prefix is passed, so "2_" gives -tenant "2"; the
            // first tenant gets no tenant argument.
            string tenant = !string.IsNullOrEmpty(prefix) ? $" -tenant \"{prefix[0]}\"" : string.Empty;
            // The home directory depends on IsPRTG.
            return ConfigCheckerBaseConf.Validate(IsPRTG ? Configuration.HomeDir : Configuration.QuavaNia_HomeDir, BasicConfiguration, $"-config_check {tenant}", IsPRTG);
        }


        public override void RemoveAuthentication_Click()
        {
            //Get the prefix
            var prefix = GetPrefix();

            // Kept for ApplyChanges, which shifts the tenants after this one down by one.
            _indexToRemove = prefix;

            //Do not delete the last
            if (_labels.Length == 1)
            {
                AlertsAbstraction.ShowErrorMessage("You cannot remove the only tenant!", "Invalid operation");
                return;
            }

            var result = MessageBox.Show("This action is cannot be undone." + Environment.NewLine +
                                         "Are you sure you want to proceed?", "Delete a Tenant",
                MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

            if (result == DialogResult.Cancel)
            {
                return;
            }



            //delete it the ini (the unprefixed tenant owns the keys without a number prefix)
            var keys = _azureIniConfiguration.Keys.Where(key => prefix != "" ? key.StartsWith(prefix) : !Regex.IsMatch(key, "^[0-9]{1,2}_")).ToArray();
            // Keys were copied into an array first, because removing from a dictionary while
            // enumerating it throws. Prefix "2_" removes every key starting with it; the first
            // tenant loses every key without a one or two digit prefix.
            foreach (var key in keys)
            {
                _azureIniConfiguration.Remove(key);
            }

            // _deleteApply makes ApplyChanges skip validation and renumber; Load then rereads the
            // files and ProductIsChosen refreshes the form for the new selection.
            _deleteApply = true;
            ApplyChanges();
            Load();
            ProductIsChosen();

            AlertsAbstraction.ShowInfoMessage("Tenant has been deleted", "Tenant deleted successfully");
        }

        public override void AddAuthentication_Click()
        {
            int newPrefix;
            string value = ExecutableActivation.Activate(_configuration.SensorExe, "-licstatus");
            string startChannel = "<Channel>QuavaNia License Max Tenants</Channel>\r\n<Value>";
            // The license status text is searched for the max tenants channel.
            int indexChannel = value.IndexOf(startChannel);
            

            // Only the single character after <Value> is read as a digit, so "<Value>3" gives 3.
            if (indexChannel > -1)
                _maxLicensed = value[indexChannel + startChannel.Length] - '0';



            // Any output containing "error" is treated as a service that can't be reached, and no
            // tenant is added.
            if (value.Contains("error"))
            {
                AlertsAbstraction.ShowErrorMessage("Cannot add a new tenant to monitoring, please check that the Azure Sensor pack service is running", "Error");
            }
            else
            {
                numberOfTenants++;
                // The new tenant is counted before the check, e.g. numberOfTenants 2 and a limit
                // of 3 become 3, which is at least 3 and shows the warning.
                if (numberOfTenants >= _maxLicensed)
                {
                    var warningMessage = new BigMessage("Warning", "OK",
                        "You are about to add more Tenants than your license entitlement allows. \r\nDiscovery and Automation will work, \r\nbut it will create multiple non-functioning sensors in PRTG.\r\nIt may cause unnecessary load on it.\n");

                    var resultWarning = warningMessage.ShowDialog();

                    if (resultWarning == DialogResult.Cancel)
                    {
                        return;
                    }
                }

                var tenantName = Interaction.InputBox("Please specify the name of the Azure Tenant. The tenant name would be used as label only for easier identification of the tenant", "Tenant adding", "", -1, -1);

                if (string.IsNullOrEmpty(tenantName))
                {
                    return;
                }

                newPrefix = 1;
                // With no label key at all, the update button is shown.
                if (!_azureIniConfiguration.Keys.Any(x => x.Contains("LABEL")))
                {
                    Form.UpdateButton.Show();
                }
                var prefixes = _azureIniConfiguration.Keys.Where(x => x.Contains("LABEL")).ToList();

                //error if name already exists
                if (Form.AzureTenantcomboBox.Items.Contains(tenantName))
                {
                    AlertsAbstraction.ShowErrorMessage($"Error: Cannot add a new tenant '{tenantName}' ,name already exists.", "Error");
                    numberOfTenants--;
                }
                else
                {
                    // Finds the lowest free prefix: starting at 1, it counts up while some label
                    // key starts with that number, so labels 1_ and 2_ give 3.
                    foreach (string prefix in prefixes)
                    {
                        if (prefixes.Any(l => l.StartsWith(newPrefix.ToString())))
                        {
                            newPrefix++;
                        }
                        else
                        {
                            break;
                        }
                    }

                    // The new tenant starts with empty credentials and exists only in memory until
                    // Apply.
                    _azureIniConfiguration[$"{newPrefix}_AZURE_LABEL"] = tenantName;
                    _azureIniConfiguration[$"{newPrefix}_AZURE_AD_ID"] = string.Empty;
                    _azureIniConfiguration[$"{newPrefix}_AZURE_PASS"] = string.Empty;
                    _azureIniConfiguration[$"{newPrefix}_AZURE_TENANT"] = string.Empty;


                    SetLabels();

                    // The new tenant's fields are empty, so none of them counts as encrypted.
                    ModifyCheckBox(Form.Encrypt1, false);
                    ModifyCheckBox(Form.Encrypt2, false);
                    ModifyCheckBox(Form.Encrypt3, false);

                    // SetLabels selected the first tenant, so the new one is selected by name.
                    Form.AzureTenantcomboBox.SelectedIndex = Array.IndexOf(_labels, tenantName);

                    AlertsAbstraction.ShowInfoMessage("After adding a new tenant, you must select Apply to use it.", "Apply Is required");

                    // Blocks Discover until ApplyChanges saves the tenant.
                    _isApplyRequired = true;
                }
            }
        }

        public override void AuthenticationChanged()
        {
            // Refreshes the form only while Azure is the selected product.
            if (string.CompareOrdinal(Form.ProductComboBox.Text, Name) == 0)
            {
                ProductIsChosen();
            }
        }

        public override void Discover()
        {
            // _onUpdate is cleared as well, so an update started from the button doesn't stay
            // armed.
            if (_isApplyRequired)
            {
                AlertsAbstraction.ShowInfoMessage("After adding a new tenant, you must select Apply to use it.", "Apply Is required");
                _onUpdate = false;
                return;
            }

            CleanUp();

            // A blank subscription box becomes "-All", and the literal "All" set by the
            // all-subscriptions checkbox is mapped to "-All" too; any other text is a single
            // subscription name.
            Form.TextBox4.Text = !string.IsNullOrEmpty(Form.TextBox4.Text) && !string.IsNullOrWhiteSpace(Form.TextBox4.Text)
                ? Form.TextBox4.Text : "-All";

            var sub = string.Compare(Form.TextBox4.Text, "All", StringComparison.Ordinal) == 0
                ? "-All"
                : Form.TextBox4.Text;

            var prefix = GetPrefix();

            SetAzureCustomerTextBox();

            //running Demo???
            if (Form.IsDemo)
            {
                // Demo mode runs no executable: it picks existing CSVs and loads them on the UI
                // thread.
                Form.Invoke(new Action(() =>
                {
                    SetFilesToUse(sub, prefix);
                    LoadTheCsvAtEnd("");
                }));
                return;
            }

            string tenant = !string.IsNullOrEmpty(prefix) ? $" -tenant \"{prefix[0]}\"" : string.Empty;
            // Tenant "2_" and sub "Prod" give -discovery -sub "Prod" -outmode -tenant "2"; the
            // tenant part starts with its own space.
            string arguments = $"-discovery -sub \"{EscapeArgument(sub)}\" -outmode{tenant}";

            // If the billing checkbox is clicked, the offer ID + Currency + Country also needs to be 
            if (Form.BillingCheckBox.Checked && !_runningOnInsights)
            {
                if (!string.IsNullOrEmpty(Form.TextBox6.Text) && !string.IsNullOrEmpty(Form.TextBox5.Text))
                {
                    // The pattern is searched, not anchored, so the text has to contain something
                    // like MS-AZR-0003P. Every billing error below also clears _onUpdate.
                    if (!Regex.IsMatch(Form.TextBox5.Text, "MS-AZR-\\d+P"))
                    {
                        AlertsAbstraction.ShowErrorMessage("Offer id is not in the correct format! , must match - MS-AZR-\\d+P", "Incorrect Format");
                        _onUpdate = false;
                        return;
                    }

                    // Exactly three uppercase letters, so "USD" passes and "usd" or "US" fail.
                    if (Form.TextBox6.Text.Length != 3 || !Form.TextBox6.Text.All(char.IsUpper))
                    {
                        AlertsAbstraction.ShowErrorMessage("Currency is not in the correct format! , must match - 3 capital letters - for example USD", "Incorrect Format");
                        _onUpdate = false;
                        return;
                    }

                    // Only the length is checked, so an empty country box fails but "us" passes.
                    if (Form.TextBox7.Text.Length != 2)
                    {
                        AlertsAbstraction.ShowErrorMessage("Country code is not in the correct format! , must match - 2 letters - for example US", "Incorrect Format");
                        _onUpdate = false;
                        return;
                    }

                    arguments = arguments + $" -offerid \"{EscapeArgument(Form.TextBox5.Text)}\" -currency \"{EscapeArgument(Form.TextBox6.Text)}\" -country_code \"{EscapeArgument(Form.TextBox7.Text)}\"";
                }
                else
                {
                    AlertsAbstraction.ShowErrorMessage("Azure billing will not be executed due to missing details", "Missing details!");
                    _onUpdate = false;
                    return;
                }
            }

            //insights is also different
            if (_runningOnInsights)
            {
                // Insights mode reads the tenant-prefixed insights file and replaces every
                // argument, dropping subscription, tenant and billing.
                FilesToUse = new List<string> { Path.Combine(Path.GetDirectoryName(_configuration.InsightsFile) ?? string.Empty, prefix + Path.GetFileName(_configuration.InsightsFile)) };
                arguments = "-insight";
            }
            else
            {
                SetFilesToUse(sub, prefix);
            }

            // A normal discovery stops when the base FoundDiscoveryFiles returns true; update runs
            // skip this check.
            if (!_onUpdate && FoundDiscoveryFiles()) return;

            //ask if to remove found files from last time
            BackUpOlderFiles();

            Form.StartDiscovery();
            StartUpLogWatcher(_configuration.LogFile);

            //It doesn't really do the update but is used for its specific profiles
            arguments = _onUpdate ? arguments + " -update" : arguments;

            //SET THE FILES TO GATHER FROM (ALL OR SPECIFIFC)
            Task.Factory.StartNew(() =>
            {
                // Runs on a background task tied to the form's cancellation token; the call
                // returns the executable's output text.
                var output = ExecutableActivation.Activate(_configuration.Exe, arguments);


                // Recomputed after the executable finishes, because an "-All" run enumerates CSVs
                // that only exist now. An insights run keeps its insights file.
                if (!_runningOnInsights) SetFilesToUse(sub, prefix);

                // A cancelled run returns without touching the form.
                if (Form.TokenSource.Token.IsCancellationRequested) return;
                // Success is judged from the last log line containing "Wrote Report to", not from
                // the returned output.
                var hasError = !Regex.IsMatch(File.ReadAllLines(_configuration.LogFile).Last(), "Wrote Report to",
                    RegexOptions.Compiled);

                if (!hasError)
                {
                    if (!_onUpdate)
                    {
                        // Control changes go through Form.Invoke because this code runs on the
                        // background task.
                        Form.Invoke(new Action(() => CheckIfInsightModeOptional()));
                        _runningOnInsights = false;
                        LoadTheCsvAtEnd(output);
                        return;
                    }

                    // A successful update clears its flag, reports completion to the form and
                    // opens the finalize dialog on the UI thread.
                    Form.Invoke(new Action(() =>
                    {
                        _onUpdate = false;
                        Form.DiscoveryComplete(output, this, false);
                        UpdateCompleted(true);
                    }));
                }
                else
                {
                    var message = _onUpdate ? "Update" : "Discovery";
                    // The error box is shown from the background task; the discovery view is then
                    // cancelled and the raw output placed in the details box.
                    AlertsAbstraction.ShowErrorMessage($"Problem occurred while running {message} action, please review the error log for details.", "Discovery error");

                    Form.Invoke(new Action(() =>
                    {
                        Form.CancelButtonDiscovery_Click(this, EventArgs.Empty);
                        Form.DiscoveryDetailsTextBox.Text = output;
                        UpdateCompleted(false);
                    }));
                    _onUpdate = false;
                }

                // Reached after update success and after errors, so both modes start cleared for
                // the next run.
                _runningOnInsights = false;
                _onUpdate = false;

            }, Form.TokenSource.Token);
        }

        public override void ApplyChanges()
        {
            // A normal apply validates and saves the selected tenant's fields; after a deletion
            // only the renumbering and file writes run.
            if (!_deleteApply)
            {
                if (!Validator.ValidateFields(Form.TextBox1.Text, Form.TextBox2.Text, Form.TextBox3.Text))
                {
                    AlertsAbstraction.ShowErrorMessage("You must fill in all the details!", "Missing Details");
                    return;
                }

                var prefix = GetPrefix();
                // Only numbered tenants take their label from the combo text here; the first
                // tenant's AZURE_LABEL is left as it is.
                if (!string.IsNullOrEmpty(prefix))
                {
                    _azureIniConfiguration[prefix + "AZURE_LABEL"] = Form.AzureTenantcomboBox.Text;
                }


                EncryptValue(Form.Encrypt1.Checked, Form.TextBox1.Text, prefix + "AZURE_AD_ID", _adEncrypted,
                    (s) =>
                    {
                        // Setting Text fires TextChanged, which clears the flag, so the flag must
                        // be set after the text; the same order holds in the two callbacks below.
                        Form.TextBox1.Text = s;
                        _adEncrypted = true;
                    });

                EncryptValue(Form.Encrypt2.Checked, Form.TextBox2.Text, prefix + "AZURE_PASS",
                    _passEncrypted,
                    (s) =>
                    {
                        Form.TextBox2.Text = s;
                        _passEncrypted = true;
                    });

                EncryptValue(Form.Encrypt3.Checked, Form.TextBox3.Text, prefix + "AZURE_TENANT",
                    _tenantEncrypted,
                    (s) =>
                    {
                        Form.TextBox3.Text = s;
                        _tenantEncrypted = true;
                    });
                // The thread count is saved from the combo box, which ProductIsChosen fills from
                // 5, 10, 20, 30 and 40.
                _azureIniConfigurationService["THREAD_NUMBER"] = Form.ThreadsComboBox.Text;
                // "-1" marks that no tenant is removed, so no key is renumbered.
                _indexToRemove = "-1";
            }

            var tmpAuth = new Dictionary<string, string>();
            var tmpProfiles = new Dictionary<string, string>();
            int index = 0;
            if (_indexToRemove != "-1")
            {
                // The digit of the removed prefix, or 0 for the unprefixed first tenant.
                index = _indexToRemove == "" ? 0 : _indexToRemove[0] - '0';
            } else
            {
                // When removing a tenant, index is the digit of the removed prefix ("2_" gives 2, the first tenant's "" gives 0),
                // and -1 means nothing is being removed. Only the first character is read, so the
                // prefix is treated as a single digit.
                index = -1;
            }
            foreach (var lines in _azureIniConfiguration)
            {
                // Keys with a numeric prefix belong to numbered tenants; others go to AUTH
                // unchanged.
                if (Regex.IsMatch(lines.Key, "[0-9]{1,2}_.*", RegexOptions.Compiled))
                {
                    // Only the first character is read as the tenant number.
                    var currentIndex = lines.Key[0] - '0';
                    string key;


                    // Tenants after the removed one move down by one: with "2_" removed,
                    // "3_AZURE_PASS" becomes "2_AZURE_PASS"; with the first tenant removed,
                    // "1_AZURE_PASS" becomes "AZURE_PASS" and "2_X" becomes "1_X".
                    if (index != -1 && currentIndex > index)
                    {
                        currentIndex--;
                        key = currentIndex == 0 ? lines.Key.Remove(0, 2) : $"{currentIndex}" + lines.Key.Remove(0, 1);
                    }
                    else
                    {
                        key = lines.Key;
                    }

                    // Tenant 1 moving up to the first place becomes the unprefixed tenant in AUTH.
                    (key != lines.Key && currentIndex == 0 ? tmpAuth : tmpProfiles).Add(key, lines.Value);
                }
                else
                {
                    // Dictionary.Add throws on a key that is already present, so a renumbered key
                    // must not meet an existing one.
                    tmpAuth.Add(lines.Key, lines.Value);
                }
            }

            // SERVICE and AUTH go to the main ini and the numbered tenants to the profiles file,
            // each with AddSpace deciding where blank lines go.
            IniHandler.Write(_configuration.Ini, "SERVICE", _azureIniConfigurationService, AddSpace);
            IniHandler.Write(_configuration.Ini, "AUTH", tmpAuth, AddSpace);
            if (File.Exists(_configuration.ProfilesFile))
            {
                // The old profiles file is deleted and read back with the extra true argument
                // before PROFILES is written from tmpProfiles.
                File.Delete(_configuration.ProfilesFile);
                IniHandler.Read(_configuration.ProfilesFile, "PROFILES", true);
            }
            IniHandler.Write(_configuration.ProfilesFile, "PROFILES", tmpProfiles, AddSpace);

            // Saving clears both the pending-apply block on Discover and the delete mode.
            _isApplyRequired = false;
            _deleteApply = false;

            SetAzureCustomerTextBox();
        }

        public override void CancelPressed()
        {
            // Dropping both modes makes the next Discover a plain discovery.
            _onUpdate = false;
            _runningOnInsights = false;
        }

        public override void ProductIsChosen()
        {
            TabControlManager.ChangeSnmpDiscoveryTab(true, "SNMP Discovery");
            TabControlManager.ChangeGroupsManipulationTab(true, "PRTG Group Settings");
            Form.ChosenProduct = Name;
            Form.TextBox3.UseSystemPasswordChar = false;
            Form.TextBox5.UseSystemPasswordChar = false;
            Form.TextBox4.UseSystemPasswordChar = false;
            Form.EncryptPanel.BringToFront();

            // Every field and flag below belongs to the tenant currently selected in the combo
            // box.
            var prefix = GetPrefix();

            //prepare labels and values for these labels
            HelpMethods.SetLabels("App ID:", "Secret Key:", "Tenant:", "Subscription:", "Offer Id:", "Currency:",
                "Country Code:");
            // Each box gets whichever of the plain and _ENCRYPTED keys
            // HelpMethods.GetFromDictionaryValueOrEmpty returns for this tenant.
            HelpMethods.SetTextBoxes(HelpMethods.GetFromDictionaryValueOrEmpty(_azureIniConfiguration, prefix + "AZURE_AD_ID", prefix + "AZURE_AD_ID_ENCRYPTED"),
                HelpMethods.GetFromDictionaryValueOrEmpty(_azureIniConfiguration, prefix + "AZURE_PASS", prefix + "AZURE_PASS_ENCRYPTED"),
                HelpMethods.GetFromDictionaryValueOrEmpty(_azureIniConfiguration, prefix + "AZURE_TENANT", prefix + "AZURE_TENANT_ENCRYPTED"), "", "", "", "");

            // Flags follow which key form is stored, and they are set after the boxes are filled
            // so the TextChanged handlers don't clear them; encrypted fields show checked and
            // disabled.
            _passEncrypted = _azureIniConfiguration.ContainsKey(prefix + "AZURE_PASS_ENCRYPTED");
            _adEncrypted = _azureIniConfiguration.ContainsKey(prefix + "AZURE_AD_ID_ENCRYPTED");
            _tenantEncrypted = _azureIniConfiguration.ContainsKey(prefix + "AZURE_TENANT_ENCRYPTED");


            ModifyCheckBox(Form.Encrypt1, _adEncrypted);
            ModifyCheckBox(Form.Encrypt2, _passEncrypted);
            ModifyCheckBox(Form.Encrypt3, _tenantEncrypted);

            // A missing or non-numeric THREAD_NUMBER fails the parse, and any count outside the
            // list (say 25) also falls back to the first entry, 5.
            var isAvailable = int.TryParse(HelpMethods.GetFromDictionaryValueOrEmpty(_azureIniConfigurationService, "THREAD_NUMBER", "fake"), out var threads);
            var threadsAmount = new List<int> { 5, 10, 20, 30, 40 };

            Form.ThreadsLabel.Text = "Threads:";
            Form.ThreadsComboBox.DataSource = threadsAmount;
            if (isAvailable && threadsAmount.Contains(threads))
            {

                Form.ThreadsComboBox.SelectedIndex = threadsAmount.IndexOf(threads);
            }
            else
            {
                Form.ThreadsComboBox.SelectedIndex = 0;
            }

            var toolTip = new ToolTip()
            {
                ToolTipTitle = "Info",
                ToolTipIcon = ToolTipIcon.Info
            };

            toolTip.SetToolTip(Form.InfoPictureBoxThreads, "The number of threads the Azure Sensor discovery will use for running.\nMore threads means faster discovery but also high CPU");

            // The subscription box is reset to all subscriptions, with the box and the billing
            // fields disabled.
            Form.TextBox4.Text = "All";
            Form.TextBox4.Enabled = false;
            Form.TextBox5.Enabled = false;
            Form.TextBox6.Enabled = false;
            Form.TextBox7.Enabled = false;



            Form.DiscoveryTabHeadlineLabel.Text = "Azure Discovery Settings";
            Form.PrtgGroupTextBox.Text = string.Empty;
            // The install button is offered only when the service is missing.
            if (IsServiceInstalled())
            {
                Form.InstallServiceButton.Hide();
            }
            else
            {
                Form.InstallServiceButton.Show();
            }

            HelpMethods.HideAll(new List<Control> { Form.ShowPasswordCheckBox, Form.CredentialsPanel, Form.VirtualDeviceLabel,
                Form.VirtualDeviceTextBox, Form.HttpsCheckBox, Form.InfoPictureBox, Form.SudoCheckBox,
                Form.OverrideCredsCheckbox, Form.UseProxyCheckBox, Form.DiscoverDataGridView, Form.PolicyCheckedListBox,
                Form.UploadCsvButton, Form.ShowPassword3, Form.PolicyLabel, Form.SecondShowPasswordCheckbox,
                Form.PressNextLabelGroupsSettings,
                Form.InfoPictureBoxCSVUpload, Form.Browse5thTextBox, Form.Browse6thTextBox, Form.Browse7thTextBox,
                Form.Info5, Form.Info6, Form.Info7, Form.EditIpButton, Form.LinuxAuthenticationBox,
                Form.LinuxAuthLabel, Form.MarkAllServersDiscover, Form.TextBox8, Form.AdditionalSensorsButton, Form.CiscoAciComboBox, Form.UpdateButton, Form.UpdateButtonInfoBox, Form.JuniperDiscovery_Panel });

            HelpMethods.ShowAll(new List<Control> { Form.Label6, Form.TextBox6, Form.Label5, Form.TextBox5, Form.AzureSubscriptionCheckBox,
                Form.BillingCheckBox, Form.PrtgGroupTextBox, Form.PrtgGroupLabel, Form.OptionalLabel, Form.TextBox4, Form.Label4, Form.SelectAllFilteredCheckbox,
                Form.CsvVisualizationDataSet, Form.SearchBox, Form.NotContainsCheckBox, Form.SearchLabel,
                Form.ThreadsLabel, Form.OptionalLabel2, Form.ThreadsComboBox, Form.Label7, Form.TextBox7, Form.InfoPictureBoxThreads, Form.InsightsDiscovery, 
                Form.TenantLabel, Form.AddTenant, Form.RemoveTenant, Form.AzureTenantcomboBox, Form.EditTenant, Form.EncryptPanel });

            Form.SubGroupLabel.Text = @"PRTG Sub group:";

            // After Load, SetLabels always leaves at least slot 0, so the sub group controls are
            // shown.
            if (_labels.Any())
            {
                HelpMethods.ShowAll(new List<Control> { Form.SubGroupLabel, Form.SubGroupTextBox });
                SetAzureCustomerTextBox();
            }
            else
            {
                HelpMethods.HideAll(new List<Control> { Form.SubGroupLabel, Form.SubGroupTextBox });
            }




            bool updatePending = File.Exists(_pendingTypesFile);

            // The update button is hidden only when the updated marker exists and no pending file
            // is waiting; a pending file arms finalize mode so the button goes straight to
            // UpdateCompleted.
            if (File.Exists(Path.Combine(_configuration.Home, "amx_azure.updated")) && !updatePending)
            {
                Form.UpdateButton.Hide();
                Form.UpdateButtonInfoBox.Hide();

            } else
            {
                if (updatePending)
                    _onFinalize = true;
                Form.UpdateButton.Show();
                Form.UpdateButtonInfoBox.Show();
            }

            // Assigned here because CheckIfInsightModeOptional only ever enables the button.
            Form.InsightsDiscovery.Enabled = CheckIfInsightModeOptional();

            Form.PrtgIntegrationCheckBox.Location = new System.Drawing.Point(Form.PrtgIntegrationCheckBox.Location.X, Form.label12.Location.Y + 50);
            Form.label13.Visible = false;
            Form.InstallationPath2TextBox.Visible = false;
            Form.InfluxDbIntegrationCheckBox.Visible = false;
            Form.InfluxDBPanel.Visible = false;
        }

        public override bool Load()
        {
            Form.InfluxDBPanel.Visible = false;
            Form.SnmpDiscovery.Visible = true;
            Form.PrtgSubGroupAzure.Show();
            MainProcessName = _configuration.ProcessToWatch;

            // AUTH and SERVICE are read from the main ini into separate dictionaries.
            _azureIniConfiguration = IniHandler.Read(_configuration.Ini, "AUTH");
            _azureIniConfigurationService = IniHandler.Read(_configuration.Ini, "SERVICE");

            if (File.Exists(_configuration.ProfilesFile))
            {
                // The PROFILES section and the entries before any section header are both merged
                // into the AUTH dictionary; Add throws if a key appears twice, so a key must not
                // be in both files.
                var profile = IniHandler.Read(_configuration.ProfilesFile, "PROFILES");
                var headerless = IniHandler.Read(_configuration.ProfilesFile, "");

                //copy files
                foreach (var item in profile)
                {
                    _azureIniConfiguration.Add(item.Key, item.Value);
                }

                foreach (var item in headerless)
                {
                    _azureIniConfiguration.Add(item.Key, item.Value);
                }
            }

            // Labels are built after the merge because numbered tenants' labels come from the
            // profiles file.
            SetLabels();
            // These handlers toggle the billing fields and the subscription box.
            Form.BillingCheckBox.CheckedChanged += BillingCheckBox_CheckedChanged;
            Form.AzureSubscriptionCheckBox.CheckedChanged += AzureSubscriptionCheckBox_CheckedChanged;
            Form.SnmpDiscovery.Visible = false;
            return true;
        }

        public override void FinishForAdding(string outputCsv)
        {
            base.FinishForAdding(outputCsv);
            // The grid is built from the new CSV and its default intervals are stamped at once,
            // before the add-to-monitoring tab is enabled.
            PrepareGroups(outputCsv);
            GroupsManipulationApply(outputCsv);
            TabControlManager.ChangeAddToMonitoringTab(true);
        }

        public override void GroupsManipulationApply(string outputCsv)
        {
            // Reread so the stamping works on the file as it stands on disk.
            _fileCache = File.ReadAllLines(outputCsv);
            var groups = (List<AzureGroup>)Form.GroupsDataGridView.DataSource;

            // Throws ArgumentException when any row's interval isn't one of the allowed values,
            // before the file is touched.
            if (!ValidateGroupsInterval(groups))
            {
                throw new System.ArgumentException("Values of the interval must be one of the following: 30, 60, 300, 600, 1800, 3600, 21600, 86400");
            }

            // Each pass computes the intervals from the grid as it stands, so an earlier pass's
            // stamp is dropped first.
            var inLines = _fileCache.Where(x => x.Contains("Group:Name")).Select(x => Regex.Replace(x, ",GInterval:[0-9]+", "")).ToArray();

            // Rows are handled in grid order, and a line that already has GInterval in this pass is skipped.
            // The first matching row wins, so specific groups keep their own interval over
            // Default.
            foreach (var group in groups)
            {
                // Rows marked Inherit stamp nothing, so their lines keep no interval unless a
                // later row matches them.
                switch (group.Inherit)
                {
                    case true:
                        break;
                    // A Default row stamps every still-unstamped group line of its subscription,
                    // e.g. rows Scheduler1/abc 60 then Default/abc 300 give the Scheduler1 line
                    // ",GInterval:60" and the other abc lines ",GInterval:300".
                    case false when string.Compare(group.Name, "Default", StringComparison.Ordinal) == 0:
                        for (int index = 0; index < inLines.Length; index++)
                        {
                            // The subscription is read as in PrepareGroups: field 1 after ':' and
                            // before any '&'.
                            var sub = inLines[index].Split(',')[1].Split(':')[1].Split('&')[0];
                            if (string.Compare(sub, group.Subscription, StringComparison.Ordinal) == 0 &&
                                !inLines[index].Contains("GInterval"))
                            {
                                inLines[index] = inLines[index] + $",GInterval:{int.Parse(group.Scanning_Interval)}";
                            }
                        }
                        break;
                    default:
                    {
                        for (int index = 0; index < inLines.Length; index++)
                        {
                            var sub = inLines[index].Split(',')[1].Split(':')[1].Split('&')[0];
                            //this is a specific group
                            if (inLines[index].Contains(group.Name) &&
                                string.Compare(sub, group.Subscription, StringComparison.Ordinal) == 0 &&
                                !inLines[index].Contains("GInterval"))
                            {
                                inLines[index] = inLines[index] + $",GInterval:{int.Parse(group.Scanning_Interval)}";
                            }
                        }
                        break;
                    }
                }
            }

            var toSave = new List<string>();
            // Stamped group lines are written first, then all other lines in their original order,
            // so group lines end up at the top of the file.
            toSave.AddRange(inLines);
            toSave.AddRange(_fileCache.Where(x => !x.Contains("Group:Name")));
            // Deleting before appending leaves the file holding only the new content.
            File.Delete(outputCsv);
            File.AppendAllLines(outputCsv, toSave);
        }

        public override void DiscoverInsights()
        {
            var fileName = GetPrefix() + Path.GetFileName(_configuration.InsightsList);
            var file = Path.Combine(Path.GetDirectoryName(_configuration.InsightsList) ?? string.Empty, fileName);

            // The dialog is modeless, and its result comes back through AfterFilling, which starts
            // or cancels the insights run.
            var dialog = new InsightDiscovery(file);
            dialog.AfterFilling += InsightDiscovery_AfterFilling;
            dialog.Show();
        }

        public override void AfterAddingToPrtg()
        {
            // Acts only when insights was still disabled and the tenant's insights list now
            // exists: it returns to the first tab and announces the option.
            if (Form.InsightsDiscovery.Enabled) return;
            if (!CheckIfInsightModeOptional()) return;

            Form.TabControl.SelectedIndex = 0;
            AlertsAbstraction.ShowInfoMessage("The 'Discover Insights' option is now available", "Discover Insights");
        }
        #endregion

    }
}
