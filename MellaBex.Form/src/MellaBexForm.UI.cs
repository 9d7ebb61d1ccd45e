/*
 * Builds and runs the main form's window. InitiateGui checks and loads the configuration, detects
 * whether PRTG and InfluxDB integration are available, loads every product in two passes and then
 * creates the tab objects that do the real work. Nearly every event handler afterwards forwards to
 * one of those tab objects, or to a product looked up by a combo box's text. Those handlers depend
 * on InitiateGui having reached its success path, because that path is what fills Configuration,
 * _helpMethods, _productsDictionary and the tab fields. The two integration checkboxes keep the
 * PRTG_Enabled and InfluxDB_Enabled flags, the GUI ini and the backend SENSOR_MODE in step with
 * each other.
 */
namespace MellaBex.Form
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.ServiceProcess;
    using System.Windows.Forms;
    using MellaBex.Form.Products;
    using MellaBex.Form.TabControl;
    using MellaBex.Lib;
    using MellaBex.Lib.Configuration;
    using MellaBex.Lib.Validations;

    public partial class MellaBexForm : Form
    {
        /// <summary>
        /// Setup runs in stages, and each stage can stop it: the configuration file must exist, the
        /// configuration must load and validate, integration files must be found, and at least one
        /// product must load. Each early exit shows an error and leaves the Discover tab disabled,
        /// showing only its minimal view.
        /// </summary>
        public void InitiateGui()
        {
            // Two passes each build a fresh instance of every product, first with isPRTG
            // true and then with false. The survivors of both passes end up in one list.
            var isPrtgPasses = new List<bool>();
            // Nothing in this method assigns sensorMode, so Linux, CiscoACI and
            // DiscoveryResultsTab all receive null.
            string sensorMode = null;
            isPrtgPasses.Add(true);
            isPrtgPasses.Add(false);
            // Each of these stays null when its integration is off, and is passed on as is to
            // MonitoringAutomationTab and DiscoveryResultsTab.
            Dictionary<string, string> prtgConfResults = null;
            Dictionary<string, string> dbAutomationConf = null;
            // This is the only exit that also disables the Settings tab. _helpMethods is built
            // here before any configuration has been loaded, so it receives whatever Configuration
            // holds at this point.
            if (!Validator.ValidateExistingFiles(out var exception, ConfPath))
            {
                _helpMethods = new HelpMethods(this, Configuration, _tabControlManager);
                AlertsAbstraction.ShowErrorMessage($"Missing configuration file {ConfPath}!", "Missing file");
                this._tabControlManager.ChangeDiscoverTab(false);
                this._tabControlManager.ChangeSettingsTab(false);
                this._tabControlManager.ShowMinimalDiscoverTab();
                this._noProductsInstalled = true;
                return;
            }

            try
            {
                // _helpMethods and _settingsTab are created only after Load succeeds. _settingsTab
                // is needed later by OnIndexChanged and by the settings handlers.
                this.Configuration = DiscoveryConfigurationLoader.Load(this.CurrentRunningDirectory, this.ConfPath, this._iniHandler);
                this._helpMethods = new HelpMethods(this, Configuration, _tabControlManager);
                this._settingsTab = new SettingsTab(this);
                // On failure, missingProperty names the property that failed validation. This exit
                // does not set _noProductsInstalled.
                if (!Configuration.ValidateConfiguration(out var missingProperty))
                {
                    AlertsAbstraction.ShowErrorMessage($"Configuration is incorrect: missing property:{missingProperty}", "Bad Configuration");
                    this._tabControlManager.ChangeDiscoverTab(false);
                    this._tabControlManager.ShowMinimalDiscoverTab();
                    return;
                }
            }
            catch (Exception)
            {
                // The catch covers any throw from Load, from the HelpMethods constructor or from
                // the SettingsTab constructor.
                AlertsAbstraction.ShowErrorMessage("Error while loading configuration, Please make sure The product is installed correctly", "Error");
                this._tabControlManager.ChangeDiscoverTab(false);
                this._tabControlManager.ShowMinimalDiscoverTab();
                return;
            }

            // ValidateFiles writes both integration flags straight into the fields through its out
            // parameters. A false result takes this exit whatever those flags end up holding.
            if (!Validator.ValidateFiles(this.Configuration, out this.PRTG_Enabled, out this.InfluxDB_Enabled))
            {
                this._noProductsInstalled = true;
                this._tabControlManager.ChangeDiscoverTab(false);
                this._tabControlManager.ShowMinimalDiscoverTab();
                AlertsAbstraction.ShowErrorMessage("Error: You must install the product on a PRTG Probe or Core to support PRTG integration", "Error");
                return;
            }

            // Runs once both integration flags are known, so the sensor mode follows them.
            this.UpdateBackendIni();
            this.SnmpDiscovery.Visible = false;

            this.PrtgIntegrationCheckBox.Checked = PRTG_Enabled;
            this.InfluxDbIntegrationCheckBox.Checked = InfluxDB_Enabled;
            // Here only the PRTG box's Enabled state is tied to detection, so the user cannot
            // switch PRTG on when it was not found.
            this.PrtgIntegrationCheckBox.Enabled = PRTG_Enabled;
            // Configuration stores the flag as a lowercase string, so true becomes "true".
            this.Configuration.PRTG_Enabled = PRTG_Enabled.ToString().ToLower();
            if (PRTG_Enabled)
            {
                // The Connections section of the PRTG automation ini is read only when PRTG is
                // available.
                prtgConfResults = this._iniHandler.Read($"{Configuration.PrtgAutomationIni}", "Connections");
            }

            if (InfluxDB_Enabled)
            {
                dbAutomationConf = this._iniHandler.Read($"{Configuration.BackendHome}", "INFLUX");
            }

            // firstCall counts the finished passes: it is 0 during the PRTG pass and 1 during the
            // non-PRTG pass.
            int firstCall = 0;
            // A rebuild lists the products anew.
            this._products.Clear();
            foreach (var isPRTG in isPrtgPasses)
            {
                // Each pass replaces _existingProducts with nine new instances. Their order here
                // is the order in which they are tried.
                this._existingProducts = new List<Product>
                {
                    new Azure(_helpMethods, this.Configuration, this, this._iniHandler, this.ConfPath, _tabControlManager, isPRTG),
                    new ThreePar(_helpMethods, this.Configuration, this, this._iniHandler, this.ConfPath, _tabControlManager, isPRTG),
                    new NewRelic(_helpMethods, this.Configuration, this, this._iniHandler, this.ConfPath, _tabControlManager, isPRTG),
                    new Juniper(_helpMethods, this.Configuration, this, this._iniHandler, this.ConfPath, _tabControlManager, isPRTG),
                    new Brocade(_helpMethods, this.Configuration, this, this._iniHandler, this.ConfPath, _tabControlManager, isPRTG),
                    new Linux(_helpMethods, this.Configuration, this, this._iniHandler, this.ConfPath, _tabControlManager, isPRTG,sensorMode),
                    new ExchangeActiveSync(_helpMethods, this.Configuration, this, this._iniHandler, this.ConfPath, _tabControlManager, isPRTG),
                    new AzureOffice365Status(_helpMethods, this.Configuration, this, this._iniHandler, this.ConfPath, _tabControlManager, isPRTG),
                    new CiscoACI(_helpMethods, this.Configuration, this, this._iniHandler, this.ConfPath, _tabControlManager, isPRTG,sensorMode)
                     
                };

                try
                {
                    // The loop walks a copy because it removes failed products from
                    // _existingProducts. Modifying a List<T> while enumerating it makes the
                    // enumerator throw InvalidOperationException.
                    var productsToLoad = new Product[_existingProducts.Count];
                    _existingProducts.CopyTo(productsToLoad);
                    foreach (var product in productsToLoad)
                    {
                        try
                        {
                            // A product is dropped when ValidateFiles is false, when Load returns
                            // false or when either one throws. Its name reaches _products only
                            // after Load succeeds.
                            if (product.ValidateFiles())
                            {
                                if (!product.Load())
                                {
                                    this._existingProducts.Remove(product);
                                    continue;
                                }

                                this._products.Add(product.Name);
                            }
                            else
                            {
                                this._existingProducts.Remove(product);
                            }
                        }
                        catch (Exception)
                        {
                            // A throw from one product drops only that product, and the remaining
                            // ones are still tried.
                            this._existingProducts.Remove(product);
                        }
                    }
                }
                catch (Exception e)
                {
                    // After this catch, execution continues: the next pass and the tab building
                    // below still run. File.WriteAllText replaces any earlier log in the folder
                    // that holds ConfPath.
                    this._noProductsInstalled = true;
                    this._tabControlManager.ChangeDiscoverTab(false);
                    this._tabControlManager.ShowMinimalDiscoverTab();
                    AlertsAbstraction.ShowErrorMessage("An error occurred while loading the application! Errors can be found on Error_loading_Log.log in the Common Folder", "Error");
                    File.WriteAllText(Path.Combine(Path.GetDirectoryName(ConfPath), "Error_loading_Log.log"), e.ToString());
                }
                
                // During the second pass, the survivors of the first pass are appended in reverse
                // order. Example: pass one keeps [Azure, Linux] and pass two keeps [ThreePar], so
                // the list becomes [ThreePar, Linux, Azure].
                if (firstCall == 1)
                {
                    for (int i = this._tempexistingProducts.Count - 1; i >=0; i--)
                    {
                        _existingProducts.Add(_tempexistingProducts[i]);

                    }
                }

                // This is a reference, not a copy. The next pass assigns a new list to
                // _existingProducts, so this field still points at the list from this pass.
                _tempexistingProducts = _existingProducts;
                firstCall++;
            }
           

            try
            {
                // Every surviving product is rebound to the current Configuration and
                // _helpMethods. The dictionary that follows is keyed by Name. ToDictionary throws
                // ArgumentException on a repeated Name, and the catch below handles that like any
                // other load error.
                this._existingProducts.ForEach(prod => { prod.Configuration = this.Configuration; prod.HelpMethods = this._helpMethods; });
                // Insert all valid products into the dictionary
                this._productsDictionary = this._existingProducts.ToDictionary(p => p.Name);
                // _products is non-empty exactly when at least one instance loaded in either pass.
                if (this._products.Any())
                {
                    this._noProductsInstalled = false;
                    // MonitoringAutomationTab is built before DiscoveryTab because DiscoveryTab
                    // takes it as an argument.
                    this._monitoringAutomationTab = new MonitoringAutomationTab(
                        this, this.Configuration, prtgConfResults, dbAutomationConf, _productsDictionary, this._helpMethods);
                    this._helpMethods.UpdateProductComboBox(this.ProductComboBox, this._products);
                    this._helpMethods.UpdateProductComboBox(this.SettingsProductsComboBox, this._products);
                    // _noProductsInstalled has just been set to false, so DiscoveryTab is always
                    // created with false.
                    this._discoveryTab = new DiscoveryTab(_noProductsInstalled, this, this._helpMethods, this._productsDictionary, this.Configuration, _tabControlManager, _monitoringAutomationTab);
                    this._discoveryResultsTab =  new DiscoveryResultsTab(this,this._productsDictionary, this.Configuration, this._helpMethods,
                        prtgConfResults, dbAutomationConf, _tabControlManager, sensorMode);
                    this._groupsManipulationTab = new GroupsManipulationTab(this._tabControlManager, this);
                    this._snmpDiscoveryTab = new SnmpDiscoveryTab(this._tabControlManager, this,_existingProducts);

                    // This relies on UpdateProductComboBox having left a product name in
                    // ProductComboBox.Text. A null result would throw at ProductIsChosen inside
                    // this try and end in the catch below.
                    Product currentProduct = _existingProducts
                        .FirstOrDefault(p => String.Compare(p.Name, this.ProductComboBox.Text, StringComparison.Ordinal) == 0);
                    // The three credential labels start hidden before the chosen product's setup
                    // runs.
                    this.NoCredsLabel.Hide();
                    this.CredentialsExistLabel.Hide();
                    this.DefaultCredentialsLabel.Hide();
                    currentProduct.ProductIsChosen();
                    currentProduct.IsServiceStarted();
                    this._settingsTab.OnIndexChanged(currentProduct);

                    if (PRTG_Enabled)
                    {
                        // The initial monitoring group is set only when PRTG is available.
                        this._monitoringAutomationTab.SetInitialGroup(currentProduct);
                    }
                    this._tabControlManager.ChangeDiscoverTab(true);

                    // The Discover tab is selected only when a license text is already present.
                    // Otherwise the current tab stays selected.
                    if (!string.IsNullOrEmpty(this.LicenseTextBox.Text))
                    {
                        this._tabControlManager.SetDiscoverAsSelected();
                    }

                    // Events are wired only after every tab object exists.
                    this.SetEvents();
                    this.InfluxDBPanel.Visible = false;


                }
                else
                {
                    // This branch is reached when neither pass loaded any product.
                    AlertsAbstraction.ShowErrorMessage("No sensors packs available, please reinstall", "Missing sensor pack");
                    this._noProductsInstalled = true;
                    this._tabControlManager.ChangeDiscoverTab(false);
                    this._tabControlManager.ShowMinimalDiscoverTab();
                }
            }
            catch (Exception e)
            {

                // Errors while building the tabs are logged to the same file as errors during the
                // passes, and that file is overwritten.
                this._noProductsInstalled = true;
                this._tabControlManager.ChangeDiscoverTab(false);
                this._tabControlManager.ShowMinimalDiscoverTab();
                AlertsAbstraction.ShowErrorMessage("An error occurred while loading the application! Errors can be found on Error_loading_Log.log in the Common Folder", "Error");
                File.WriteAllText(Path.Combine(Path.GetDirectoryName(ConfPath), "Error_loading_Log.log"), e.ToString());
            }
        }


        /// <summary>
        /// Sets CurrentRunningDirectory. When the program runs from the common folder, it also
        /// rewrites SENSOR_MODE in the OPERATIONAL section of the backend ini from the two flags:
        /// both flags give influx_prtg, PRTG alone gives prtg and InfluxDB alone gives influx. With
        /// neither flag set, the section is written back with SENSOR_MODE unchanged.
        /// </summary>
        private void UpdateBackendIni()
        {
            // With no entry assembly the directory is null and the CompareTo below throws.
            this.CurrentRunningDirectory = Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly()?.Location);
            // This is an exact, case-sensitive match against the "common" folder under
            // QuavaNia_HomeDir. Any other running directory leaves the backend ini untouched.
            if (this.CurrentRunningDirectory.CompareTo(Path.Combine(this.Configuration.QuavaNia_HomeDir, "common")) == 0)
            {
                // The whole section is read, one key is changed and the whole section is written
                // back, so the other keys keep their values.
                var dbSensorConfig = _iniHandler.Read($"{Configuration.BackendHome}", "OPERATIONAL");
                if (PRTG_Enabled && InfluxDB_Enabled)
                {
                    dbSensorConfig["SENSOR_MODE"] = "influx_prtg";
                }
                else if (PRTG_Enabled)
                {
                    dbSensorConfig["SENSOR_MODE"] = "prtg";
                }
                else if (InfluxDB_Enabled)
                {
                    dbSensorConfig["SENSOR_MODE"] = "influx";
                }
                _iniHandler.Write($"{Configuration.BackendHome}", "OPERATIONAL", dbSensorConfig);
            }
        }

        

        // Button's functions
        // discovery
        
        private void DiscoverButton_Click(object sender, EventArgs e) => this._discoveryTab.DiscoverButton_Click();
        /// <summary>
        /// Checking the box turns off password masking, so the text shows. The other show-password
        /// handlers follow the same pattern.
        /// </summary>
        private void ShowPasswordCheckBox_CheckedChanged(object sender, EventArgs e) => this.TextBox3.UseSystemPasswordChar = !this.ShowPasswordCheckBox.Checked;
        /// <summary>
        /// This handler and showPasswordJuniper2_CheckedChanged both control TextBox5, so whichever
        /// box changed last decides the masking.
        /// </summary>
        private void SecondShowPasswordCheckbox_CheckedChanged(object sender, EventArgs e) => this.TextBox5.UseSystemPasswordChar = !this.SecondShowPasswordCheckbox.Checked;
        private void ShowPassword3_CheckedChanged(object sender, EventArgs e) => this.TextBox4.UseSystemPasswordChar = !this.ShowPassword3.Checked;
        private void ProductComboBox_SelectedIndexChanged(object sender, EventArgs e) => this._discoveryTab.ProductComboBox_SelectedIndexChanged();


        // This function will be called when discovery operations are done to enter the result into the gui
        public void DiscoveryComplete(String result, Product p, bool moveTabs) => this._discoveryTab.DiscoveryComplete(result, p , moveTabs);

        // This function will be called when discovery operations are cancel

        public void CancelButtonDiscovery_Click(object sender, EventArgs e) => this._discoveryTab.CancelButtonDiscovery_Click(this._username);
        /// <summary>
        /// The discovery-tab handlers call _discoveryTab without a null check, so they assume
        /// InitiateGui reached its success path.
        /// </summary>
        public void StartDiscovery() => this._discoveryTab.StartDiscovery();

        private void ConfigCheck_button_Click(object sender, EventArgs e) => this._discoveryTab.ConfigCheck_button_Click();
        private void DiscoveryApplyButton_Click(object sender, EventArgs e) => this._discoveryTab.DiscoveryApplyButton_Click();
        private void InstallServiceButton_Click(object sender, EventArgs e) => this._discoveryTab.InstallServiceButton_Click();

        private void InsightsDiscovery_Click(object sender, EventArgs e) => this._discoveryTab.InsightsDiscovery();
        /// <summary>
        /// CurrentRunningDirectory is the value set by UpdateBackendIni.
        /// </summary>
        private void UploadCsvButton_Click(object sender, EventArgs e) => this._discoveryTab.UploadCsvButton(this.CurrentRunningDirectory);
        /// <summary>
        /// Each Browse button passes its own text box, and the chosen path is written into that
        /// box.
        /// </summary>
        private void Browse5thTextBox_Click(object sender, EventArgs e) => this._discoveryTab.SelectFilePathForField(this.TextBox5);


        private void Browse6thTextBox_Click(object sender, EventArgs e) => this._discoveryTab.SelectFilePathForField(this.TextBox6);
        private void Browse7thTextBox_Click(object sender, EventArgs e) => this._discoveryTab.SelectFilePathForField(this.TextBox7);
        
        // discovery results

        private void DiscoveryResultApplyButton_Click(object sender, EventArgs e) => this._discoveryResultsTab.DiscoveryResultApplyButton_Click();
        
        // group manipulation

        private void GroupsManipulationApply_Click(object sender, EventArgs e) => this._groupsManipulationTab.GroupsManipulationApply(this._productsDictionary, this.ProductComboBox.Text, this.TabControl, this.Configuration.OutputCsv);

        /// <summary>
        /// Unlike AddToPrtgButton_Click, this apply handler does not check PRTG_Enabled.
        /// </summary>
        private void AddToPrtgApplyButton_Click(object sender, EventArgs e) => this._monitoringAutomationTab.AddToMonitoringApplyButton_Click();
        private void AddToPrtgButton_Click(object sender, EventArgs e)
        {
            // With PRTG unavailable, the button does nothing.
            if (this.PRTG_Enabled)
            {
                this._monitoringAutomationTab.AddToMonitoringButton_Click();
            }

        }
        /// <summary>
        /// _username is passed so the abort can act for the current user.
        /// </summary>
        private void AddToPrtgAbort_Click(object sender, EventArgs e)
            => this._monitoringAutomationTab.AddToPrtgAbort_Click(this._username);

        /// <summary>
        /// text names whatever was being run when access was denied.
        /// </summary>
        private void ExecutableActivation_OnAccessDenied(string text)
        {
            AlertsAbstraction.ShowErrorMessage($"Access is denied while running {text}\nPlease check if antivirus is active and exclude the Quavania directory", "Acess denied");
        }

        private void DiscoveryProgressBar_Paint(object sender, PaintEventArgs e)
        {
            // The progress text is drawn again on every repaint of the bar.
            this._helpMethods.DrawTextToProgressBar(this.DiscoveryProgressBar);
        }

        private void AddToPrtgProgressBar_Paint(object sender, PaintEventArgs e)
        {
           this._helpMethods.DrawTextToProgressBar(this.AddToPrtgProgressBar);
        }

        private void SetToolTips()
        {
            // One ToolTip instance serves every control below. AutoPopDelay is in milliseconds, so
            // each tip stays visible for 15 seconds.
            ToolTip toolTip = new ToolTip()
            {
                ToolTipTitle = "Info",
                ToolTipIcon = ToolTipIcon.Info,
                AutoPopDelay = 15000
            };
            // The tip documents the CSV upload line format: an IP followed by a device name.
            toolTip.SetToolTip(InfoPictureBoxCSVUpload, "Csv is for multiple discovery, The format is <IP>,<DeviceName>");
            toolTip.SetToolTip(this.PrtgGroupPictureBox, "Must be added manually to PRTG");
            toolTip.SetToolTip(this.HttpsPictureBox, "The PRTG Web server SSL");
            toolTip.SetToolTip(this.PictureBoxPasshash, "The password of the PRTG admin account");
            toolTip.SetToolTip(this.PrtgPortPictureBox, "Core server Web port (80, 443,8080 etc)");
            toolTip.SetToolTip(this.PrtgUserNamePictureBox, "PRTG Administrator account");
            toolTip.SetToolTip(this.PrtgServerPictureBox, "Core Server IP address");
            toolTip.SetToolTip(this.PasshashPictureBox, "Passhash is automatically chosen when using PRTG Hosted Monitor.");
            toolTip.SetToolTip(this.PrtgSubGroupAzure, "This optional setting allows to create a sub group for all the sensors\n that would be created under the Root group specified above.\r\n");

            // The Default and Device save options are explained together on the info icon next to
            // them.
            toolTip.SetToolTip(this.SaveAsInfoIcon,
                $"Your device credentials will be encrypted:\r\nThe 'Default' option will be saved as default for all devices.\r\nThe 'Device' option will be saved for the specified device");
            toolTip.SetToolTip(this.UpdateButtonInfoBox, "The Update Config button will update your Azure sensor settings to a new format. The process may take several hours but\r\nmonitoring will be interrupted for only a short period. \r\nMake sure to update the Azure sensor pack files before starting the process:\r\n1.Stop the Azure Sensor pack service\r\n2.Backup the EXEXML\\Azure directory\r\n3.Copy the EXE files and DLL files from the latest zip file to the Azure directory\r\n4.Start the Azure sensor pack service\r\n5.Press Update to start the update process");
            toolTip.SetToolTip(this.EncryptInfo,
                $"Encryption will be done with the Apply button.\r\nIn case of any change, please make sure that the value is valid.\r\nAfter pressing the Apply, the value will be stored and presented encrypted.\r\nIn case of modification without pressing the apply, changes will not take place.\r\nTo remove encryption, change the value, and press apply");
            toolTip.SetToolTip(this.AddTenant, "Add");
            toolTip.SetToolTip(this.RemoveTenant, "Remove");
            toolTip.SetToolTip(this.EditTenant, "Edit");
            toolTip.SetToolTip(this.EditIpButton, "Edit IP");
            
        }

        /// <summary>
        /// Closing the form from this picture box also runs Dispose below.
        /// </summary>
        private void ClosePictureBox_Click(object sender, EventArgs e) => this.Close();

        private void MinimizePictureBox_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// The Dictionary indexer throws KeyNotFoundException when the combo text is not the Name
        /// of a loaded product. The same holds for the other handlers that index
        /// _productsDictionary.
        /// </summary>
        private void SettingsApplyButton_Click(object sender, EventArgs e) => this._settingsTab.Apply(_productsDictionary[this.SettingsProductsComboBox.Text]);

        private void SettingsProductsComboBox_SelectedIndexChanged(object sender, EventArgs e) => this._settingsTab.OnIndexChanged(_productsDictionary[this.SettingsProductsComboBox.Text]);

        /// <summary>
        /// The list is rebuilt from OutputCsv and the GroupsOutput of the product selected in the
        /// Settings combo box, not the Discover one.
        /// </summary>
        private void AutoDiscoveryTabApply_Click(object sender, EventArgs e) => this._snmpDiscoveryTab.ChangeList(
            this.Configuration.OutputCsv, _productsDictionary[this.SettingsProductsComboBox.Text].BasicConfiguration.GroupsOutput);

        private void SelectAllCheckBoxVmDiscovery_CheckedChanged(object sender, EventArgs e) => this._snmpDiscoveryTab.SelectAllChanged();

        private void AddToPRTGShowPassword_CheckedChanged(object sender, EventArgs e) => this.PasswordHashTextBox.UseSystemPasswordChar = !this.AddToPRTGShowPassword.Checked;
        /// <summary>
        /// The service that is started belongs to the product selected in the Settings combo box.
        /// </summary>
        private void StartServiceButton_Click(object sender, EventArgs e) => this._productsDictionary[this.SettingsProductsComboBox.Text].StartService();
        private void AdditionalSensorsButton_Click(object sender, EventArgs e) => 
            this._productsDictionary[this.SettingsProductsComboBox.Text].AddAdditionalSensorsByFormProcesses();
        /// <summary>
        /// Keeps PRTG_Enabled, Configuration, the GUI ini General section and the backend
        /// SENSOR_MODE in step with the PRTG checkbox. SENSOR_MODE changes here only while the
        /// InfluxDB box is checked: influx_prtg when PRTG is on and influx when it is off. The
        /// backend file is written only while InfluxDB_Enabled is true.
        /// </summary>
        private void PrtgIntegrationCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            IniHandler guiIni = new IniHandler();
            // The GUI ini sits next to the running executable, not under the configured home
            // folder.
            string pathToGuiIni = Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly()?.Location) + "\\SensorAutoDisco_UI.ini";    // Which directory the gui config is in
            var guiSettings = guiIni.Read(pathToGuiIni, "General");

            // Sets the DB mode
            var dbSensorConfig = _iniHandler.Read($"{Configuration.BackendHome}", "OPERATIONAL");

            // The error shows only when both boxes are unchecked and no product loaded. In that
            // case nothing is written, the flags are left as they were and the checkbox keeps its
            // new state.
            if (!this.InfluxDbIntegrationCheckBox.Checked && !this.PrtgIntegrationCheckBox.Checked
                        && !_products.Any())
            {
                AlertsAbstraction.ShowErrorMessage("Error: You must install the product on a PRTG Probe or Core to support PRTG integration.", "Error");
            }
            else
            {
                // If PRTG is enabled through the settings tab
                if (this.PrtgIntegrationCheckBox.Checked)
                {
                    // Change the settings
                    this.PRTG_Enabled = true;

                    // guiSettings is the General section just read. Only this key changes before
                    // the section is written back.
                    guiSettings["PRTG_Enabled"] = "true";

                    // If changing from inflxu_only to influx_prtg, update ini file, otherwise keep prtg_only
                    if (this.InfluxDbIntegrationCheckBox.Checked)
                    {
                        dbSensorConfig["SENSOR_MODE"] = "influx_prtg";
                    }
                }
                // If PRTG is disabled through the settings tab
                else
                {
                    // Change the settings
                    this.PRTG_Enabled = false;
                    guiSettings["PRTG_Enabled"] = "false";

                    // If changing from influx_prtg to influxdb_only, update ini file, otherwise keep influx_only
                    if (this.InfluxDbIntegrationCheckBox.Checked)
                    {
                        dbSensorConfig["SENSOR_MODE"] = "influx";
                    }

                }
                // The same lowercase form is used as in InitiateGui, so true becomes "true".
                this.Configuration.PRTG_Enabled = PRTG_Enabled.ToString().ToLower();

                // guiSettings already carries the new PRTG_Enabled value. The same key and value
                // are also passed, together with a predicate that returns false for every pair.
                _iniHandler.WriteSection(pathToGuiIni, "General", guiSettings, "PRTG_Enabled", this.PRTG_Enabled.ToString().ToLower(),
                    (x, y) => false);

                // Example: with InfluxDB on and PRTG unchecked, "influx" is written. With InfluxDB
                // off, toggling PRTG leaves the OPERATIONAL section untouched.
                if (this.InfluxDB_Enabled)
                {
                    _iniHandler.Write($"{Configuration.BackendHome}", "OPERATIONAL", dbSensorConfig);
                }
            }
        }
        /// <summary>
        /// Mirrors the PRTG handler for InfluxDB, but sets SENSOR_MODE in every enabled case:
        /// checked with PRTG gives influx_prtg, checked alone gives influx, and unchecked with PRTG
        /// gives prtg. The PRTG side is read from the checkbox, not from PRTG_Enabled.
        /// </summary>
        private void InfluxDbIntegrationCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            IniHandler guiIni = new IniHandler();
            string pathToGuiIni = Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly()?.Location) + "\\SensorAutoDisco_UI.ini";    // Which directory the gui config is in
            var guiSettings = guiIni.Read(pathToGuiIni, "General");

            // Sets the DB mode
            var dbSensorConfig = _iniHandler.Read($"{Configuration.BackendHome}", "OPERATIONAL");



            // Same guard as the PRTG handler: the error shows only with both boxes off and no
            // products, and nothing is written in that case.
            if (!this.InfluxDbIntegrationCheckBox.Checked && !this.PrtgIntegrationCheckBox.Checked
                && !_products.Any())
            {
                AlertsAbstraction.ShowErrorMessage("Error: You must install the product on a PRTG Probe or Core to support PRTG integration.", "Error");
            }
            else
            {
                if (this.InfluxDbIntegrationCheckBox.Checked)
                {
                    this.InfluxDB_Enabled = true;
                    guiSettings["InfluxDB_Enabled"] = "true";

                    // If changing from prtg_only to influx_prtg, update ini file, otherwise keep influx_only
                    if (this.PrtgIntegrationCheckBox.Checked)
                    {
                        dbSensorConfig["SENSOR_MODE"] = "influx_prtg";
                    }
                    else
                    {
                        dbSensorConfig["SENSOR_MODE"] = "influx";
                    }
                }
                else
                {
                    this.InfluxDB_Enabled = false;
                    guiSettings["InfluxDB_Enabled"] = "false";

                    // If changing from influx_prtg to prtg_only, update ini file
                    if (this.PrtgIntegrationCheckBox.Checked)
                    {
                        dbSensorConfig["SENSOR_MODE"] = "prtg";
                    }
                }
                
                // Configuration gets the new InfluxDB flag as a lowercase string.
                this.Configuration.InfluxDB_Enabled = InfluxDB_Enabled.ToString().ToLower();
                // The new InfluxDB_Enabled value travels in guiSettings. The extra key and value
                // passed here are the PRTG pair, the same as in the PRTG handler.
                _iniHandler.WriteSection(pathToGuiIni, "General", guiSettings, "PRTG_Enabled", this.PRTG_Enabled.ToString().ToLower(),
                    (x, y) => false);

                // Turning both integrations off skips this write, so SENSOR_MODE keeps the mode
                // last written.
                if(this.InfluxDB_Enabled || this.PrtgIntegrationCheckBox.Checked)
                {
                    _iniHandler.Write($"{Configuration.BackendHome}", "OPERATIONAL", dbSensorConfig);
                }
            }
        }

        private void requestButton_Click(object sender, EventArgs e) => this._settingsTab.RequestButtonClicked();

        /// <summary>
        /// _buttonControl is used without a null check, unlike the tab objects in the handlers
        /// below.
        /// </summary>
        private void BackButton_EnabledChanged(object sender, EventArgs e) => this._buttonControl.EnabledChanged(sender, e, BackButton);
        private void BackButton_Paint(object sender, PaintEventArgs e) =>  this._buttonControl.ButtonPaint(sender,e,BackButton, "Back");
        /// <summary>
        /// The null-conditional calls do nothing while the tab object does not exist yet. That is
        /// the case until InitiateGui creates it, and for good if InitiateGui exits early.
        /// </summary>
        private void DiscoveryResultApply_EnabledChanged(object sender, EventArgs e) => this._discoveryResultsTab?.DiscoveryResultApplyEnabledChanged(sender, e, DiscoveryResultApplyButton);
        private void DiscoveryResultApply_Paint(object sender, PaintEventArgs e) => this._discoveryResultsTab?.DiscoveryResultApplyPaint(sender, e, DiscoveryResultApplyButton, "Apply");

        /// <summary>
        /// The SNMP discovery tab is also created only on InitiateGui's success path, hence the
        /// null-conditional.
        /// </summary>
        private void vmDiscoveryApply_EnabledChanged(object sender, EventArgs e) => this._snmpDiscoveryTab?.VmDiscoveryApplyEnabledChanged(sender, e);
        private void vmDiscoveryApply_Paint(object sender, PaintEventArgs e) => this._snmpDiscoveryTab?.VmDiscoveryApplyPaint(sender, e);

        private void GroupManipulationApply_EnabledChanged(object sender, EventArgs e) => this._groupsManipulationTab?.GroupsManipulationApplyEnabledChanged(sender, e);

        private void GroupManipulationApply_Paint(object sender, PaintEventArgs e) => this._groupsManipulationTab?.GroupsManipulationApplyPaint(sender,e);

        /// <summary>
        /// The explicit null check has the same effect as the null-conditional calls above.
        /// </summary>
        private void addToPRTGApply_EnabledChanged(object sender, EventArgs e)
        {
            if (_monitoringAutomationTab != null)
            {
                this._monitoringAutomationTab.AddToPRTGApplyEnabledChanged(sender, e, this.AddToPrtgApplyButton);
            }
            
        }

        private void addToPRTGApply_Paint(object sender, PaintEventArgs e)
        {
            if (_monitoringAutomationTab != null)
            {
                this._monitoringAutomationTab.AddToPRTGApplyPaint(sender, e, this.AddToPrtgApplyButton, "Apply");
            }
           
        }


        /// <summary>
        /// The Add To Monitoring button reuses the Apply button's enabled-state and paint methods,
        /// passing its own control and label.
        /// </summary>
        private void addToPRTGButton_EnabledChanged(object sender, EventArgs e)
        {
            if (_monitoringAutomationTab != null)
            {
                this._monitoringAutomationTab.AddToPRTGApplyEnabledChanged(sender, e, this.AddToPrtgButton);
            }
           
        }

        private void addToPRTGButton_Paint(object sender, PaintEventArgs e)
        {
            if (_monitoringAutomationTab != null)
            {
                this._monitoringAutomationTab.AddToPRTGApplyPaint(sender, e, this.AddToPrtgButton, "Add To Monitoring");
            }
          
        }
        private void NextButton_EnabledChanged(object sender, EventArgs e) => this._buttonControl.EnabledChanged(sender, e,NextButton);

        private void NextButton_Paint(object sender, PaintEventArgs e) => this._buttonControl.ButtonPaint(sender, e, NextButton,"Next");

        private void ShowPasswordJuniper1_CheckedChanged(object sender, EventArgs e) => this.TextBox2.UseSystemPasswordChar = !this.ShowPasswordJuniper1.Checked;
        /// <summary>
        /// The Advanced, Discover Insights and Config Check buttons are drawn through
        /// DiscoveryResultsTab's Apply painting, each with its own label.
        /// </summary>
        private void AdditionalDiscoveryButton_Paint(object sender, PaintEventArgs e)
        {
            if (_discoveryResultsTab != null) _discoveryResultsTab.DiscoveryResultApplyPaint(sender,e, AdditionalSensorsButton, "Advanced");
        }
        private void AdditionalDiscoveryButton_EnabledChanged(object sender, EventArgs e)
        {
            if (_discoveryResultsTab != null) this._discoveryResultsTab.DiscoveryResultApplyEnabledChanged(sender, e, AdditionalSensorsButton);
        }

        private void InsightsDiscovery_EnabledChanged(object sender, EventArgs e)
        {
            if (_discoveryResultsTab != null) this._discoveryResultsTab.DiscoveryResultApplyEnabledChanged(sender, e, InsightsDiscovery);
        }

        private void InsightsDiscovery_Paint(object sender, PaintEventArgs e)
        {
            if (_discoveryResultsTab != null) this._discoveryResultsTab.DiscoveryResultApplyPaint(sender, e, InsightsDiscovery, "Discover Insights");
        }

        private void config_checkButton_EnabledChanged(object sender, EventArgs e)
        {
            if (_discoveryResultsTab != null) this._discoveryResultsTab.DiscoveryResultApplyEnabledChanged(sender,e,ConfigCheck_button);
        }

        private void config_checkButton_Paint(object sender, PaintEventArgs e)
        {
            if (_discoveryResultsTab != null) this._discoveryResultsTab.DiscoveryResultApplyPaint(sender, e, ConfigCheck_button, "Config Check");
        }
        private void showPasswordJuniper2_CheckedChanged(object sender, EventArgs e) => this.TextBox5.UseSystemPasswordChar = !this.ShowPasswordJuniper2.Checked;

        private void AddToPrtgShowPasshash_CheckedChanged(object sender, EventArgs e) => this.PassHashTextBox.UseSystemPasswordChar = !this.AddToPrtgShowPasshash.Checked;

        /// <summary>
        /// Runs on every change to the server text, so typing re-applies the password mode each
        /// time. A hosted address forces passhash mode, as the PasshashPictureBox tooltip says.
        /// </summary>
        private void PrtgServer_TextChanged(object sender, EventArgs e)
        {
            // Contains is a case-sensitive substring test, so "abc.my-prtg.com" matches but
            // "MY-PRTG.COM" does not.
            if (this.ServerTextBox.Text.Contains("my-prtg.com"))
            {
                this.PasshashRadioButton.Checked = true;
                this.PasshashRadioButton.Enabled = true;
                this.PassHashTextBox.Enabled = true;
                this.AddToPrtgShowPasshash.Enabled = true;
                this.PasswordRadioButton.Enabled = false;
                this.PasswordHashTextBox.Enabled = false;
                this.AddToPRTGShowPassword.Enabled = false;
            }
            else
            {
                // This branch leaves the passhash controls' Enabled state unchanged. After leaving
                // a hosted address, both password and passhash inputs are therefore enabled.
                this.PasswordRadioButton.Checked = true;
                this.PasswordRadioButton.Enabled = true;
                this.PasswordHashTextBox.Enabled = true;
                this.AddToPRTGShowPassword.Enabled = true;
            }
        }

        private void PasswordRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires on both checking and unchecking, so any switch between the two
            // modes empties this box.
            this.PasswordHashTextBox.Text = "";
        }

        private void PassHashRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Like the password box above, this box is emptied whenever its radio button flips
            // either way.
            this.PassHashTextBox.Text = "";
        }

     

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // disposing is true only on an explicit Dispose call. The designer components are
            // released only in that case.
            if (disposing )
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            // The base Form releases the window and its child controls, including on the
            // non-disposing path.
            base.Dispose(disposing);
        }
    }
}
