/*
 * Drives discovery for an Exchange ActiveSync product inside the form. The constructor builds
 * BasicConfiguration from the "ExchangeActiveSync" ini section. Load reads Credentials.ini into a
 * dictionary that ProductIsChosen uses to prefill the first two text boxes, and ApplyChanges
 * writes those two boxes back to the same file. Because Load sets the file path, it must run
 * before ApplyChanges. Discover either loads the CSV at once in demo mode, or runs the configured
 * executable on a background task and then loads the CSV or shows the error output.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.IO;
using MellaBex.Lib.Configuration;
using MellaBex.Lib;
using MellaBex.Lib.Validations;
using MellaBex.Form.TabControl;
using Tordavex.ExecutableActivation;

namespace MellaBex.Form.Products
{
    public class ExchangeActiveSync : Product
    {
        private string _credentialsFile;
        private Dictionary<string, string> _credentials;
        public ExchangeActiveSync(HelpMethods helpMethods, DiscoveryAutomationConfiguration configuration, MellaBexForm form, IniHandler iniHandler, string confPath, TabControlManager manager, bool isPRTG) : base(helpMethods, configuration, form, iniHandler, manager, isPRTG)
        {
            Name = "Exchange ActiveSync";
            // Any exception while reading the section or building BaseConf is swallowed, and
            // BasicConfiguration is left null.
            try
            {
                var settings = iniHandler.Read(confPath, "ExchangeActiveSync", false);
                BasicConfiguration = new BaseConf(settings, configuration, isPRTG);
            }
            catch (Exception)
            {
                BasicConfiguration = null;
            }
        }

        public override void Discover()
        {
            // The abort file is deleted on every call, before validation, so it goes even when the
            // fields turn out to be empty.
            FileHelpMethods.DeleteFile(BasicConfiguration.AbortFile);
            if (!Validator.ValidateFields(Form.TextBox1.Text, Form.TextBox2.Text))
            {
                AlertsAbstraction.ShowErrorMessage("You must fill in all the fields in order to activate discovery", "Missing Parameters");
            }
            else
            {
                // The CSV path is set before the branch so that both the demo and the real run
                // load from the same file.
                SetFilesToUse(Form.TextBox1.Text);
                if (Form.IsDemo)
                {
                    // Demo mode starts no process and loads the CSV on the UI thread with empty
                    // output.
                    Form.Invoke(new Action(() => {
                        LoadTheCsvAtEnd("");
                    }));
                }
                else
                {
                    // A true result ends the call before any backup, StartDiscovery or process
                    // launch.
                    if (FoundDiscoveryFiles()) return;
                    BackUpOlderFiles();
                    Form.StartDiscovery();

                    // Group "Mail" and device "EX01" give ` -discovery -exch_group "Mail"
                    // -exch_dev_name "EX01"`. The quotes keep a value that contains spaces as one
                    // argument.
                    var arguments = " -discovery -exch_group \"" + Form.TextBox1.Text + "\" -exch_dev_name \"" + Form.TextBox2.Text + "\"";
                    // The form's token is passed in, so a task cancelled before it starts never
                    // runs. The check after Activate covers cancellation while the process was
                    // running.
                    Task.Factory.StartNew(() =>
                    {
                        string output = ExecutableActivation.Activate(BasicConfiguration.Exe, arguments, true);
                        // If cancellation arrives after the executable returns, its output is
                        // dropped without loading or showing errors.
                        if (Form.TokenSource.Token.IsCancellationRequested) return;
                        // This is a case-insensitive substring test, so any output containing
                        // "error" anywhere (for example "0 errors") takes the failure branch.
                        if (!output.ToLower().Contains("error"))
                        {
                            LoadTheCsvAtEnd(output);
                        }
                        else
                        {
                            AlertsAbstraction.ShowErrorMessage("Problem occurred while running discovery, please check the Error message area or the discovery log.", "Discovery error");
                            // This code runs on a background thread, so the cancel handler and the
                            // text box update are marshalled to the UI thread. The handler runs
                            // first, then the output is shown.
                            Form.Invoke(new Action(() => {
                                Form.CancelButtonDiscovery_Click(this, EventArgs.Empty);
                                Form.DiscoveryDetailsTextBox.Text = output;
                            }));
                        }
                    }, Form.TokenSource.Token);
                }
            }
        }

        public override string ConfigCheck()
        {
            // Only the device name (TextBox2) is required here. The group field is not checked.
            if (Validator.ValidateFields(Form.TextBox2.Text))
            {
                string HomeToUse;
                // The home directory is picked by IsPRTG, the same flag that is passed on to the
                // validator.
                if (IsPRTG)
                    HomeToUse = Configuration.HomeDir;
                else
                    HomeToUse = Configuration.QuavaNia_HomeDir;

                return ConfigCheckerBaseConf.Validate(HomeToUse, BasicConfiguration, "-config_check -exch_dev_name \"" + Form.TextBox2.Text + "\"", IsPRTG, "");
            }
            AlertsAbstraction.ShowErrorMessage("The Device name field must be full", "Missing Arguments");
            // An empty string is returned after the alert when the device name is missing.
            return String.Empty;
        }

        public override void ProductIsChosen()
        {
            Form.TextBox4.UseSystemPasswordChar = false;
            // This product disables the groups manipulation tab and relabels it.
            TabControlManager.ChangeGroupsManipulationTab(false, "PRTG Group Settings - Disabled");
            Form.ChosenProduct = Name;
            HelpMethods.SetLabels("PRTG Group:", "Exchange Server:", "", "", "", "", "");
            // Values come from the dictionary read in Load under the keys PRTGGroup and
            // ExchangeServer. If no Credentials.ini existed and ApplyChanges has not run yet,
            // _credentials is still null here.
            HelpMethods.SetTextBoxes(HelpMethods.GetFromDictionaryValueOrEmpty(_credentials,"PRTGGroup", "fake"), HelpMethods.GetFromDictionaryValueOrEmpty(_credentials, "ExchangeServer", "fake"), "", "", "", "", "");

            Form.DiscoveryTabHeadlineLabel.Text = "Exchange ActiveSync Details";

            // The order matters: CsvVisualizationDataSet and SelectAllcheckBox are in both lists,
            // so showing after hiding leaves them visible.
            HideAll();
            ShowAll();
            TabControlManager.ChangeDiscoveryResultsTab(false);
        }

        public override bool Load()
        {
            _credentialsFile = Path.Combine(BasicConfiguration.Home, "Credentials.ini");
            if (File.Exists(_credentialsFile))
            {
                // The file is read with an empty section name, matching what ApplyChanges writes.
                _credentials = IniHandler.Read(_credentialsFile, "", false);
            }


            MainProcessName = BasicConfiguration.ProcessToWatch;
            return true;
        }
        public override void ApplyChanges()
        {
            // The whole dictionary is replaced, so only these two keys are written, whatever else
            // was read in Load.
            _credentials = new Dictionary<string, string>()
            {
                { "PRTGGroup", Form.TextBox1.Text },
                { "ExchangeServer", Form.TextBox2.Text }
            };
            IniHandler.Write(_credentialsFile, "", _credentials);
        }

        private void HideAll()
        {
            HelpMethods.HideAll(new List<System.Windows.Forms.Control>()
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
                Form.DiscoverDataGridView,
                Form.UploadCsvButton,
                Form.InfoPictureBoxCSVUpload,
                Form.TextBox4,
                Form.Label4,
                Form.TextBox5,
                Form.Label5,
                Form.SudoCheckBox,
                Form.PolicyCheckedListBox,
                Form.SecondShowPasswordCheckbox,
                Form.PolicyLabel,
                Form.TextBox3,
                Form.Label3,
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
                Form.OptionalLabel2,
                Form.TextBox8,
                Form.AdditionalSensorsButton,
                Form.CiscoAciComboBox
            });

        }

        private void ShowAll()
        {
            HelpMethods.ShowAll(new List<System.Windows.Forms.Control>()
            {
                Form.PrtgGroupTextBox,
                Form.OptionalLabel,
                Form.PressNextLabelGroupsSettings,
                Form.SearchBox,
                Form.NotContainsCheckBox,
                Form.SearchLabel,
                Form.TextBox2,
                Form.Label2,
                Form.CsvVisualizationDataSet,
                Form.SelectAllcheckBox,
                Form.SelectAllFilteredCheckbox
            });

        }

        private void SetFilesToUse(string group)
        {
            // With OutputPath "C:\out" and group "Mail" this gives
            // C:\out\MailActiveSyncDiscoveryData.csv. The group is prefixed directly, with no
            // separator.
            FilesToUse = new List<string>()
            {
                Path.Combine(BasicConfiguration.OutputPath, group + "ActiveSyncDiscoveryData.csv")
            };
        }
    }
}
