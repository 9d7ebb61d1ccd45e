/*
 * Drives the discovery tab of the main form: each handler looks up the product chosen in the
 * product combo box by its text and hands the real work to it, while this class switches controls
 * and neighbouring tabs around that work. PrepareDiscovery resets the tab before the product's
 * Discover runs. StartDiscovery marks a run as started and gives the form a fresh cancellation
 * token source. DiscoveryComplete or CancelButtonDiscovery_Click ends the run: each clears the
 * running flag, hides the progress controls and detaches the executable output handler. The shared
 * _isDiscoveryRunning flag blocks both normal and insights discovery while it is set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MellaBex.Form.Products;
using MellaBex.Lib;
using MellaBex.Lib.Configuration;
using MellaBex.Lib.csv;
using Tordavex.ExecutableActivation;

namespace MellaBex.Form.TabControl
{
    public class DiscoveryTab
    {
        /// <summary>
        /// Raised with an empty list when a discovery is prepared. Raised again with the records
        /// read from the product's groups output when a run completes with moveTabs set.
        /// </summary>
        public event Action<List<GlobalCsvRecord>> OnLoadedDiscDevices;
        /// <summary>
        /// Set by StartDiscovery and cleared on completion or cancel. While it is true,
        /// PrepareDiscovery and InsightsDiscovery return without doing anything.
        /// </summary>
        private bool _isDiscoveryRunning;


        private readonly MonitoringAutomationTab _monitoringAutomationTab;
        private readonly HelpMethods _helpMethods;
        private readonly bool _noProductsInstalled;
        private ConfigurationCheck _configurationCheck;
        private readonly TabControlManager _tabControlManager;
        /// <summary>
        /// Keyed by the product combo box text. Every lookup uses the indexer, so a text with no
        /// entry throws KeyNotFoundException instead of yielding null.
        /// </summary>
        private readonly Dictionary<string, Product> _existingProducts;
        private readonly DiscoveryAutomationConfiguration _configuration;
        private readonly MellaBexForm _form;

        public DiscoveryTab(bool noProductsInstalled, MellaBexForm form,
            HelpMethods helpMethods,
            Dictionary<string, Product> existingProducts, DiscoveryAutomationConfiguration configuration,
            TabControlManager manager, MonitoringAutomationTab monitoringAutomationTab)
        {
            _form = form;
            _helpMethods = helpMethods;
            _tabControlManager = manager;
            _monitoringAutomationTab = monitoringAutomationTab;
            _configuration = configuration;
            _existingProducts = existingProducts;
            _noProductsInstalled = noProductsInstalled;

            // An empty subscriber, so OnLoadedDiscDevices can be invoked directly without a null
            // check even when nobody else subscribed.
            OnLoadedDiscDevices += records => { };

            // Edits to either credentials text box, or to a discovery grid cell, all end in the
            // selected product's OnHostChange.
            _form.TextBox2.TextChanged += CheckCredentialsAvailability;
            _form.TextBox1.TextChanged += CheckCredentialsAvailability;
            _form.DiscoverDataGridView.CurrentCellDirtyStateChanged += CheckCredentialsAvailability;
        }

        private void CheckCredentialsAvailability(object sender, EventArgs e)
        {
            // CurrentCellDirtyStateChanged fires before the edit is committed. CommitEdit commits it
            // so OnHostChange sees the new cell value, and the cell stays in edit mode for typing.
            _form.DiscoverDataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
            _existingProducts[_form.ProductComboBox.Text]
                .OnHostChange();
        }

        public void DiscoverButton_Click()
        {
            // The tab state is reset before the product starts discovering; a run in progress or
            // no installed product stops here.
            if (!PrepareDiscovery()) return;
            _existingProducts[_form.ProductComboBox.Text].Discover();
        }

        /// <summary>
        /// Returns false when no product is installed (after showing an error) or when a run is
        /// already flagged. Otherwise it disables the add button, pushes an empty record list to
        /// subscribers, disables the groups, SNMP discovery and results tabs, clears both
        /// select-all boxes and lets the product clean up before returning true.
        /// </summary>
        private bool PrepareDiscovery()
        {
            if (_noProductsInstalled)
            {
                AlertsAbstraction.ShowErrorMessage("No sensors packs available, please reinstall",
                    "Missing sensor pack");
                return false;
            }
            else
            {
                if (_isDiscoveryRunning)
                    return false;
                _form.AddToPrtgButton.Enabled = false;
                OnLoadedDiscDevices(new List<GlobalCsvRecord>());
                _tabControlManager.ChangeGroupsManipulationTab(false, null);
                _tabControlManager.ChangeSnmpDiscoveryTab(false);
                _tabControlManager.ChangeDiscoveryResultsTab(false);

                _form.SelectAllcheckBox.Checked = false;
                _form.SelectAllFilteredCheckbox.Checked = false;

                _existingProducts[_form.ProductComboBox.Text].CleanUp();
            }
            return true;
        }

        #region Changing GUI

        /// <summary>
        /// Shows the credential fields again, resets the upload button text and hides the
        /// product-specific controls through ChangeFormLabels. Only then does the newly selected
        /// product adjust the form, so every product starts from the same base layout.
        /// </summary>
        public void ProductComboBox_SelectedIndexChanged()
        {
            _helpMethods.ShowAll(new List<Control>
            {
                _form.TextBox1,
                _form.TextBox2,
                _form.TextBox3,
                _form.Label3,
                _form.Label2
            });

            _form.UploadCsvButton.Text = "Upload CSV";

            ChangeFormLabels();
            _existingProducts[_form.ProductComboBox.Text].ProductIsChosen();
            _existingProducts[_form.ProductComboBox.Text].IsServiceStarted();

            // The monitoring automation tab may be passed as null to the constructor. When it is
            // present, its initial group follows the chosen product.
            if (_monitoringAutomationTab != null)
            {
                _monitoringAutomationTab.SetInitialGroup(_existingProducts[_form.ProductComboBox.Text]);
            }
        }

        #endregion

        #region Discovery Progress

        /// <summary>
        /// All work is marshalled to the UI thread through Invoke, so this can be called from a
        /// background thread; the caller blocks until the delegate finishes. With moveTabs true,
        /// the run completes fully: the results tab is selected, the results and SNMP tabs are
        /// enabled, and records are marked and published. With false, only the buttons and output
        /// are restored.
        /// </summary>
        public void DiscoveryComplete(string result, Product p, bool moveTabs)
        {
            _form.Invoke((MethodInvoker)delegate
            {
                _isDiscoveryRunning = false;
                _helpMethods.HideAll(new List<Control>
                {
                    _form.DiscoveryDetailsLabel,
                    _form.DiscoveryProgressBar,
                    _form.CancelButtonDiscovery
                });

                if (moveTabs)
                {
                    _tabControlManager.SetDiscoverResultsAsSelected();
                    _tabControlManager.ChangeDiscoveryResultsTab(true);
                    _tabControlManager.ChangeSnmpDiscoveryTab(true);
                }

                _form.DiscoverButton.Enabled = true;
                _form.InsightsDiscovery.Enabled = true;
                // Stops forwarding executable output lines to the help methods. Cancel also
                // removes the ReplaceRow handler.
                ExecutableActivation.OnLineReceived -= _helpMethods.ExecutableActivation_OnLineReceived;
                _form.Watcher?.Stop();

                // Trims newline characters from both ends only, e.g. "\r\nDone\r\n" becomes
                // "Done".
                _form.DiscoveryDetailsTextBox.Text = result.Trim(Environment.NewLine.ToCharArray());

                if (moveTabs)
                {
                    // QuavaNiaUtilizationSensor is used as a regular expression, so any record
                    // whose Sensor contains a match anywhere is marked. Force entries are marked
                    // afterwards.
                    _helpMethods.MarkAll(_form.Devices.Records.Where(i =>
                        Regex.Match(i.Sensor, _configuration.QuavaNiaUtilizationSensor).Success), true);
                    _helpMethods.MarkAllForceEntries();
                    var records = SensorsAndGroupFileHandler.GetDevicesDiscToAdd(p.BasicConfiguration.GroupsOutput);
                    OnLoadedDiscDevices(records);
                }

                _form.DiscoveryResultApplyButton.Enabled = true;
            });
        }

        /// <summary>
        /// Cancels the form's token source first, then resets the tab like DiscoveryComplete but
        /// without moving tabs or loading results. It then detaches both output handlers and asks
        /// the product to kill its work for the given username and to react to the cancel.
        /// </summary>
        public void CancelButtonDiscovery_Click(string username)
        {
            _form.TokenSource.Cancel();
            _isDiscoveryRunning = false;
            _form.DiscoverButton.Enabled = true;
            _form.InsightsDiscovery.Enabled = true;
            _helpMethods.HideAll(new List<Control>
            {
                _form.DiscoveryDetailsLabel,
                _form.DiscoveryProgressBar,
                _form.CancelButtonDiscovery
            });

            var product = _existingProducts[_form.ProductComboBox.Text];

            ExecutableActivation.OnLineReceived -= _helpMethods.ExecutableActivation_OnLineReceived;
            ExecutableActivation.OnLineReceived -= _helpMethods.ExecutableActivation_OnLineReceived_ReplaceRow;
            product?.Kill(username);
            product?.CancelPressed();
            _form.Watcher?.Stop();
            // The output gathered so far is kept; only newline characters at its ends are removed.
            _form.DiscoveryDetailsTextBox.Text = _form.DiscoveryDetailsTextBox.Text.Trim(Environment.NewLine.ToCharArray());
        }

        /// <summary>
        /// Clears the output box, flags the run and shows the details label and cancel button.
        /// </summary>
        public void StartDiscovery()
        {
            _form.DiscoveryDetailsTextBox.Text = "";
            _isDiscoveryRunning = true;

            _helpMethods.ShowAll(new List<Control>
            {
                _form.DiscoveryDetailsLabel,
                _form.CancelButtonDiscovery,
            });

            // A cancelled CancellationTokenSource cannot be reset, so a new one replaces the
            // form's old one and a cancel from an earlier run does not carry over.
            _form.TokenSource = new CancellationTokenSource();
        }

        #endregion
        

        #region Configuration Check
        /// <summary>
        /// Runs the product's configuration check on a background task so the form stays
        /// responsive. An exception is turned into the result text, so failures also open the
        /// results window.
        /// </summary>
        public void ConfigCheck_button_Click()
        {
            _form.DiscoveryDetailsTextBox.Text = "Performing Configuration Check...";
            var product = _existingProducts[_form.ProductComboBox.Text];
            Task.Factory.StartNew(() =>
            {
                string result;
                try
                {
                    result = product
                        .ConfigCheck();
                }
                catch (Exception ex)
                {
                    result = "Configuration check failed: " + ex.Message;
                }
                // Back on the UI thread, any previous results window is hidden and replaced by a
                // new one. A null or empty result opens nothing and only clears the status text.
                _form.Invoke(new Action(() =>
                {
                    if (!string.IsNullOrEmpty(result))
                    {
                        _configurationCheck?.Hide();
                        _configurationCheck = new ConfigurationCheck(result, "Configuration Check Results");
                        _configurationCheck.Show();
                    }

                    _form.DiscoveryDetailsTextBox.Text = "";
                }));
            });
        }

        #endregion

        #region Properties Export
        /// <summary>
        /// Only an explicit No stops here. Failures in the product's ApplyChanges are shown as an
        /// error message and do not propagate.
        /// </summary>
        public void DiscoveryApplyButton_Click()
        {
            var dialogResult = MessageBox.Show(@"Are you sure you want to save the settings?",
                @"Details Saving", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dialogResult == DialogResult.No) return;

            try
            {
                _existingProducts[_form.ProductComboBox.Text].ApplyChanges();
            }
            catch (Exception exception)
            {
                AlertsAbstraction.ShowErrorMessage("An error occurred while Saving details: " + exception.Message,
                    "Error occurred");
            }
        }
        #endregion

        #region Install Service
        /// <summary>
        /// The exception message is shown to the user and the exception is not rethrown.
        /// </summary>
        public void InstallServiceButton_Click()
        {
            try
            {
                _existingProducts[_form.ProductComboBox.Text].InstallService();
            }

            catch (Exception exception)
            {
                AlertsAbstraction.ShowErrorMessage("An error occurred while Installing service: " + exception.Message,
                    "Error occurred");
            }
        }
        #endregion
        
        #region Insights Discovery Button

        /// <summary>
        /// Skips PrepareDiscovery. It refuses only while a run is flagged, disables the add button
        /// and lets the product clean up before DiscoverInsights, leaving the tabs and select-all
        /// boxes unchanged.
        /// </summary>
        public void InsightsDiscovery()
        {
            if (_isDiscoveryRunning)
                return;
            _form.AddToPrtgButton.Enabled = false;
            _existingProducts[_form.ProductComboBox.Text].CleanUp();
            _existingProducts[_form.ProductComboBox.Text].DiscoverInsights();
        }

        #endregion

        /// <summary>
        /// Toggles on the grid's visibility. A visible grid is treated as CSV mode, and the click
        /// returns to single-IP entry. Otherwise a file is picked, and if loading it made the grid
        /// visible, the button switches to offer Single IP.
        /// </summary>
        public void UploadCsvButton(string currentRunningDirectory)
        {
            var currentProduct = _existingProducts[_form.ProductComboBox.Text];
            if (_form.DiscoverDataGridView.Visible)
            {
                //change to single IP
                _form.UploadCsvButton.Text = "Upload CSV";
                currentProduct?.IgnoreCsvFile();
                currentProduct?.OnHostChange();
            }
            else
            {
                var dlg = new OpenFileDialog { InitialDirectory = currentRunningDirectory };
                var result = dlg.ShowDialog();
                if (result != DialogResult.OK) return;

                currentProduct?.LoadCsvFile(dlg.FileName);
                // Cancelling the dialog leaves everything unchanged. Visibility is read again
                // after loading because loading may change it.
                if (_form.DiscoverDataGridView.Visible)
                {
                    currentProduct.OnHostChange();
                    _form.UploadCsvButton.Text = "Single IP";
                }
            }
        }

        /// <summary>
        /// Starts the picker in the product's Home\Creds folder when that folder exists, otherwise
        /// in Home itself. The chosen path is written into the text box only on OK.
        /// </summary>
        public void SelectFilePathForField(TextBox textBox)
        {
            var currentProduct = _existingProducts[_form.ProductComboBox.Text];

            var credFile = Path.Combine(currentProduct?.BasicConfiguration.Home, "Creds");
            var openFileDialogCred = new OpenFileDialog
            {
                InitialDirectory = Directory.Exists(credFile) ? credFile : currentProduct?.BasicConfiguration.Home
            };
            // Preselects the second entry of the product-specific filter when there is one.
            openFileDialogCred.FilterIndex = 2;
            var filter = currentProduct?.GetFilterForFolder(textBox);
            if (!string.IsNullOrEmpty(filter))
            {
                openFileDialogCred.Filter = filter;
            }

            var result = openFileDialogCred.ShowDialog();
            if (result != DialogResult.OK)
                return;
            textBox.Text = openFileDialogCred.FileName;
        }

        /// <summary>
        /// The grid's DataSource must enumerate DiscoveryDevice items; a null source throws in the
        /// loop. Every device takes the state of the mark-all checkbox, and Refresh redraws the
        /// grid so the new values appear.
        /// </summary>
        public void SelectAllServersChecked(object sender, EventArgs e)
        {
            foreach (var device in (IEnumerable<DiscoveryDevice>)_form.DiscoverDataGridView.DataSource)
            {
                device.Selected = _form.MarkAllServersDiscover.Checked;
            }

            _form.DiscoverDataGridView.Refresh();
        }

        /// <summary>
        /// Brings the product-specific controls back to a neutral state: credential status labels
        /// and extra labels hidden, password masking off on the second and fifth text boxes, and
        /// the config check button and first text box enabled.
        /// </summary>
        private void ChangeFormLabels()
        {
            _form.NoCredsLabel.Hide();
            _form.CredentialsExistLabel.Hide();
            _form.DefaultCredentialsLabel.Hide();

            _form.JuniperMIST_Label.Visible = false;
            _form.JuniperCSO_Label.Visible = false;
            _form.ShowPasswordJuniper1.Visible = false;
            _form.TextBox2.UseSystemPasswordChar = false;
            _form.TextBox5.UseSystemPasswordChar = false;

            _form.ConfigCheck_button.Enabled = true;
            _form.TextBox1.Enabled = true;
            _form.ShowPasswordJuniper2.Visible = false;
            _form.PrtgSubGroupAzure.Hide();
        }
    }
}
