/*
 * Provides a discovery product for a WinForms tool. It collects a PRTG group, tenant ID, client ID
 * and client secret in the form's first four text boxes and saves them to an INI file. It then
 * runs an external executable in discovery mode on a background task. The constructor reads this
 * product's section of a config file into BasicConfiguration, and Load reads any saved credentials
 * back. ProductIsChosen relabels and refills the shared text boxes and switches control
 * visibility. Discover validates and saves the fields, runs the executable, and then either loads
 * the resulting CSV or shows the error output.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using MellaBex.Form.TabControl;
using MellaBex.Lib;
using MellaBex.Lib.Configuration;
using Tordavex.ExecutableActivation;

namespace MellaBex.Form.Products
{
    public class AzureOffice365Status : Product
    {
        /// <summary>
        /// Stays null until Load finds the INI file or ApplyChanges runs. While it is null,
        /// ProductIsChosen fills the boxes with empty strings.
        /// </summary>
        private Dictionary<string, string> _credentials;

        public AzureOffice365Status(HelpMethods helpMethods,
            DiscoveryAutomationConfiguration configuration,
            MellaBexForm form,
            IniHandler iniHandler, string confPath, TabControlManager manager, bool isPRTG)
            : base(helpMethods, configuration, form, iniHandler, manager, isPRTG)
        {
            Name = "Azure Office365 Status";

            // Any exception while reading the section or building BaseConf leaves
            // BasicConfiguration null rather than propagating.
            try
            {
                Dictionary<string, string> conf = iniHandler.Read(confPath, nameof(AzureOffice365Status));

                BasicConfiguration = new BaseConf(conf, configuration, isPRTG);
            }
            catch (Exception )
            {
                BasicConfiguration = null;
            }
        }

        public override void Discover()
        {
            // The abort file is removed first, even when validation then fails.
            FileHelpMethods.DeleteFile(BasicConfiguration.AbortFile);
            if (!ValidateFullParameters())
            {
                AlertsAbstraction.ShowErrorMessage("You must fill in all the fields in order to activate discovery", "Missing Parameters");
                return;
            }

            SetFilesToUse();

            // Check if demo mode was chosen
            if (Form.IsDemo)
            {
                // Demo mode runs after SetFilesToUse, so FilesToUse is set. It skips the
                // executable, the backups and StartDiscovery, and loads with empty output on the
                // UI thread.
                Form.Invoke((Action)(() =>
                {
                    LoadTheCsvAtEnd("");
                }));
                return;
            }

            // When existing discovery files are found, nothing is backed up or started.
            if (FoundDiscoveryFiles())
            {
                return;
            }

            BackUpOlderFiles();
            Form.StartDiscovery();

            // Saves the current text boxes to the INI file before the executable runs.
            ApplyChanges();
                


            // For a group of Sales this yields ` -discovery -exch_group "Sales"`.
            string arguments = " -discovery -exch_group \"" + Form.TextBox1.Text + "\"";

            // Runs on a pool thread. The token only stops the task from starting if it is already
            // cancelled, so cancellation is checked again after the executable returns and a
            // cancelled run's output is dropped.
            Task.Factory.StartNew(() =>
            {
                string output = ExecutableActivation.Activate(                       
                    BasicConfiguration.Exe, arguments, true);

                if (Form.TokenSource.Token.IsCancellationRequested)
                    return;

                // The search is case-insensitive and matches "error" anywhere in the output, so
                // any occurrence counts as failure. On success, LoadTheCsvAtEnd is called from
                // this background thread, unlike the demo path.
                if (!output.ToLower().Contains("error"))
                {
                    LoadTheCsvAtEnd(output);
                }
                else
                {
                    AlertsAbstraction.ShowErrorMessage(
                        "Problem occurred while running discovery, please check the Error message area or the discovery log.", "Discovery error");

                    // Control updates are marshalled to the UI thread: the cancel handler runs
                    // first, then the raw output is shown.
                    Form.Invoke((Action)(() =>
                    {
                        Form.CancelButtonDiscovery_Click(this, EventArgs.Empty);
                        Form.DiscoveryDetailsTextBox.Text = output;
                    }));
                }
            }, Form.TokenSource.Token);
        }

        public override void ProductIsChosen()
        {
            // TextBox4 holds the client secret and is shown unmasked.
            Form.TextBox4.UseSystemPasswordChar = false;
            TabControlManager.ChangeGroupsManipulationTab(false, "PRTG Group Settings - Disabled");
            Form.ChosenProduct = Name;

            HelpMethods.SetLabels("PRTG Group:", "Tenant ID:", "Client ID:", "Client Secret:",
                "", "", "");

            if (_credentials == null)
                HelpMethods.SetTextBoxes("", "", "", "", "", "", "");
            else
            {
                // Each missing key becomes an empty box. The keys match the ones ApplyChanges
                // writes.
                HelpMethods.SetTextBoxes(HelpMethods.GetFromDictionaryValueOrEmpty(_credentials, "OFFICE365_PRTG_GROUP"),
                    HelpMethods.GetFromDictionaryValueOrEmpty(_credentials,"OFFICE365_TENANT_ID"),
                    HelpMethods.GetFromDictionaryValueOrEmpty(_credentials, "OFFICE365_CLIENT_ID"),
                    HelpMethods.GetFromDictionaryValueOrEmpty(_credentials, "OFFICE365_CLIENT_SECRET"),
                    "", "", "");
            }


            Form.DiscoveryTabHeadlineLabel.Text = "Exchange ActiveSync Details";
            // CsvVisualizationDataSet and SelectAllcheckBox are in both lists, so they end up
            // visible because ShowAll runs second.
            HideAll();
            ShowAll();
            TabControlManager.ChangeDiscoveryResultsTab(false);
            Form.TextBox4.Enabled = true;
        }

        public override bool Load()
        {
            // When the INI file is absent, _credentials keeps its earlier value, and the method
            // still returns true.
            if (File.Exists(BasicConfiguration.Ini))
            {
                _credentials = IniHandler.Read(BasicConfiguration.Ini);
            }

            MainProcessName = BasicConfiguration.ProcessToWatch;
            return true;
        }

        public override string ConfigCheck()
        {
            if (!ValidateFullParameters())
            {
                AlertsAbstraction.ShowErrorMessage("Full details must be filled", "Missing Arguments");
                // Returns an empty string when a field is blank. Otherwise the fields are saved
                // before the base check runs.
                return string.Empty;
            }

            ApplyChanges();
     
            return base.ConfigCheck();
        }

        public override void ApplyChanges()
        {
            // Replaces the whole dictionary from TextBox1 to TextBox4, in the same order
            // ValidateFullParameters checks them.
            _credentials = new Dictionary<string, string>
            {
                {"OFFICE365_PRTG_GROUP", Form.TextBox1.Text },
                {"OFFICE365_TENANT_ID", Form.TextBox2.Text },
                {"OFFICE365_CLIENT_ID", Form.TextBox3.Text },
                {"OFFICE365_CLIENT_SECRET", Form.TextBox4.Text }
            };
            // Written with an empty section name. Load reads the same file back without naming a
            // section.
            IniHandler.Write(BasicConfiguration.Ini, string.Empty, _credentials);
        }

        private void HideAll()
        {
            HelpMethods.HideAll(new List<Control>(){Form.EditIpButton,Form.AzureSubscriptionCheckBox,Form.Label6,
                Form.TextBox6,Form.VirtualDeviceTextBox, Form.VirtualDeviceLabel,Form.HttpsCheckBox,
                Form.BillingCheckBox, Form.UseProxyCheckBox, Form.InfoPictureBox, Form.CredentialsPanel, Form.CsvVisualizationDataSet,Form.ShowPasswordCheckBox,
                Form.InstallServiceButton,Form.ThreadsLabel,Form.ThreadsComboBox, Form.Label7, Form.TextBox7, Form.InfoPictureBoxThreads,Form.DiscoverDataGridView,
                Form.SelectAllcheckBox,Form.InsightsDiscovery,Form.DiscoverDataGridView,Form.UploadCsvButton,Form.InfoPictureBoxCSVUpload,Form.Label5,
                Form.TextBox5,Form.UpdateButton,Form.PolicyCheckedListBox,Form.SecondShowPasswordCheckbox,Form.PolicyLabel,Form.ShowPassword3,Form.Browse5thTextBox,Form.Browse6thTextBox,
                Form.Browse7thTextBox,Form.SubGroupLabel,Form.SubGroupTextBox, Form.Info5,Form.Info6,Form.Info7,Form.TenantLabel,Form.AddTenant,Form.RemoveTenant,Form.AzureTenantcomboBox,
                Form.OverrideCredsCheckbox,Form.UpdateButtonInfoBox,Form.EditTenant,Form.EncryptPanel, Form.LinuxAuthenticationBox,Form.LinuxAuthLabel,Form.MarkAllServersDiscover,
                Form.OptionalLabel2,Form.TextBox8,Form.AdditionalSensorsButton, Form.CiscoAciComboBox});
        }

        private void ShowAll()
        {
            HelpMethods.ShowAll(new List<Control>(){Form.PrtgGroupTextBox,Form.OptionalLabel,
                    Form.PressNextLabelGroupsSettings, Form.SearchBox, Form.SearchLabel,Form.NotContainsCheckBox,Form.TextBox2,Form.Label2,Form.CsvVisualizationDataSet,Form.TextBox3,
                Form.Label3,Form.SelectAllcheckBox,Form.Label4,Form.TextBox4,Form.SudoCheckBox,Form.SelectAllFilteredCheckbox});
        }



        private void SetFilesToUse()
        {
            // Discovery output is expected as this single CSV under OutputPath.
            FilesToUse = new List<string>
            {
                Path.Combine(BasicConfiguration.OutputPath, "AzureOffice365DiscoveryData.csv")
            };                
        }

        private bool ValidateFullParameters()
        {
            // All four boxes must pass ValidateFields. Discover, ConfigCheck and ApplyChanges rely
            // on this order matching the credential keys.
            return Lib.Validations.Validator.ValidateFields(new [] { Form.TextBox1.Text, Form.TextBox2.Text, Form.TextBox3.Text, Form.TextBox4.Text});
        }
    }
}
