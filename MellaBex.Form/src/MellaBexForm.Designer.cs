namespace MellaBex.Form
{
    partial class MellaBexForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.LogoPicture = new System.Windows.Forms.PictureBox();
            this.HeaderLabel = new System.Windows.Forms.Label();
            this.versionLabel = new System.Windows.Forms.Label();
            this.MinimizePictureBox = new System.Windows.Forms.PictureBox();
            this.ClosePictureBox = new System.Windows.Forms.PictureBox();
            this.TabControl = new System.Windows.Forms.TabControl();
            this.CopyRightLabel = new System.Windows.Forms.Label();
            this.BackButton = new System.Windows.Forms.Button();
            this.NextButton = new System.Windows.Forms.Button();
            this.SettingsTab = new System.Windows.Forms.TabPage();
            this.DiscoveryTabPage = new System.Windows.Forms.TabPage();
            this.DiscoveryResultsTab = new System.Windows.Forms.TabPage();
            this.SnmpDiscovery = new System.Windows.Forms.TabPage();
            this.GroupsManipulationTabPage = new System.Windows.Forms.TabPage();
            this.MonitoringTabPage = new System.Windows.Forms.TabPage();
            this.SettingsProductLabel = new System.Windows.Forms.Label();
            this.SettingsProductsComboBox = new System.Windows.Forms.ComboBox();
            this.SettingsLabel2 = new System.Windows.Forms.Label();
            this.InstallationPathTextBox = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.InstallationPath2TextBox = new System.Windows.Forms.TextBox();
            this.SettingsLabel4 = new System.Windows.Forms.Label();
            this.LogPathTextBox = new System.Windows.Forms.TextBox();
            this.SettingsLabel3 = new System.Windows.Forms.Label();
            this.LicenseTextBox = new System.Windows.Forms.TextBox();
            this.TenantLicenseLabel = new System.Windows.Forms.Label();
            this.TenantLicenseTextBox = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.PrtgIntegrationLabel = new System.Windows.Forms.Label();
            this.PrtgIntegrationCheckBox = new System.Windows.Forms.CheckBox();
            this.LabelMonitoring = new System.Windows.Forms.Label();
            this.InfluxDbIntegrationCheckBox = new System.Windows.Forms.CheckBox();
            this.requestButton = new System.Windows.Forms.Button();
            this.SettingsApplyButton = new System.Windows.Forms.Button();
            this.DiscoveryTabHeadlineLabel = new System.Windows.Forms.Label();
            this.ProductLabel = new System.Windows.Forms.Label();
            this.ProductComboBox = new System.Windows.Forms.ComboBox();
            this.LinuxAuthLabel = new System.Windows.Forms.Label();
            this.LinuxAuthenticationBox = new System.Windows.Forms.ComboBox();
            this.ConnectionProfilesGroupBox = new System.Windows.Forms.GroupBox();
            this.ConnectionProfileLabel = new System.Windows.Forms.Label();
            this.TenantLabel = new System.Windows.Forms.Label();
            this.AzureTenantcomboBox = new System.Windows.Forms.ComboBox();
            this.AddTenant = new System.Windows.Forms.PictureBox();
            this.EditTenant = new System.Windows.Forms.PictureBox();
            this.RemoveTenant = new System.Windows.Forms.PictureBox();
            this.CiscoAciComboBox = new System.Windows.Forms.ComboBox();
            this.EditIpButton = new System.Windows.Forms.PictureBox();
            this.JuniperMIST_Label = new System.Windows.Forms.Label();
            this.Label1 = new System.Windows.Forms.Label();
            this.TextBox1 = new System.Windows.Forms.TextBox();
            this.Label2 = new System.Windows.Forms.Label();
            this.TextBox2 = new System.Windows.Forms.TextBox();
            this.ShowPasswordJuniper1 = new System.Windows.Forms.CheckBox();
            this.Label3 = new System.Windows.Forms.Label();
            this.TextBox3 = new System.Windows.Forms.TextBox();
            this.ShowPasswordCheckBox = new System.Windows.Forms.CheckBox();
            this.Label4 = new System.Windows.Forms.Label();
            this.TextBox4 = new System.Windows.Forms.TextBox();
            this.ShowPassword3 = new System.Windows.Forms.CheckBox();
            this.Label5 = new System.Windows.Forms.Label();
            this.TextBox5 = new System.Windows.Forms.TextBox();
            this.SecondShowPasswordCheckbox = new System.Windows.Forms.CheckBox();
            this.Browse5thTextBox = new System.Windows.Forms.Button();
            this.ShowPasswordJuniper2 = new System.Windows.Forms.CheckBox();
            this.Info5 = new System.Windows.Forms.PictureBox();
            this.Label6 = new System.Windows.Forms.Label();
            this.TextBox6 = new System.Windows.Forms.TextBox();
            this.Browse6thTextBox = new System.Windows.Forms.Button();
            this.Info6 = new System.Windows.Forms.PictureBox();
            this.Label7 = new System.Windows.Forms.Label();
            this.TextBox7 = new System.Windows.Forms.TextBox();
            this.Browse7thTextBox = new System.Windows.Forms.Button();
            this.Info7 = new System.Windows.Forms.PictureBox();
            this.TextBox8 = new System.Windows.Forms.TextBox();
            this.JuniperCSO_Label = new System.Windows.Forms.Label();
            this.EncryptPanel = new System.Windows.Forms.Panel();
            this.Encrypt1 = new System.Windows.Forms.CheckBox();
            this.Encrypt2 = new System.Windows.Forms.CheckBox();
            this.Encrypt3 = new System.Windows.Forms.CheckBox();
            this.EncryptInfo = new System.Windows.Forms.PictureBox();
            this.CredentialsPanel = new System.Windows.Forms.Panel();
            this.SaveAsLabel = new System.Windows.Forms.Label();
            this.DeviceRadio = new System.Windows.Forms.RadioButton();
            this.DefaultRadio = new System.Windows.Forms.RadioButton();
            this.SaveAsInfoIcon = new System.Windows.Forms.PictureBox();
            this.SudoCheckBox = new System.Windows.Forms.CheckBox();
            this.OverrideCredsCheckbox = new System.Windows.Forms.CheckBox();
            this.CredentialsExistLabel = new System.Windows.Forms.Label();
            this.NoCredsLabel = new System.Windows.Forms.Label();
            this.DefaultCredentialsLabel = new System.Windows.Forms.Label();
            this.AzureSubscriptionCheckBox = new System.Windows.Forms.CheckBox();
            this.BillingCheckBox = new System.Windows.Forms.CheckBox();
            this.ThreadsLabel = new System.Windows.Forms.Label();
            this.ThreadsComboBox = new System.Windows.Forms.ComboBox();
            this.InfoPictureBoxThreads = new System.Windows.Forms.PictureBox();
            this.HttpsCheckBox = new System.Windows.Forms.CheckBox();
            this.UseProxyCheckBox = new System.Windows.Forms.CheckBox();
            this.InfoPictureBox = new System.Windows.Forms.PictureBox();
            this.VirtualDeviceLabel = new System.Windows.Forms.Label();
            this.VirtualDeviceTextBox = new System.Windows.Forms.TextBox();
            this.JuniperDiscovery_Panel = new System.Windows.Forms.Panel();
            this.DiscoveryOptionsLabel = new System.Windows.Forms.Label();
            this.AllRadioButton = new System.Windows.Forms.RadioButton();
            this.NoInterfaceRadioButton = new System.Windows.Forms.RadioButton();
            this.UplinksOnlyRadioButton = new System.Windows.Forms.RadioButton();
            this.UploadCsvButton = new System.Windows.Forms.Button();
            this.InfoPictureBoxCSVUpload = new System.Windows.Forms.PictureBox();
            this.MarkAllServersDiscover = new System.Windows.Forms.CheckBox();
            this.DiscoverDataGridView = new System.Windows.Forms.DataGridView();
            this.DiscoveryDetailsLabel = new System.Windows.Forms.Label();
            this.DiscoveryProgressBar = new System.Windows.Forms.ProgressBar();
            this.DiscoveryDetailsTextBox = new System.Windows.Forms.TextBox();
            this.ConfigCheck_button = new System.Windows.Forms.Button();
            this.DiscoveryApplyButton = new System.Windows.Forms.Button();
            this.DiscoverButton = new System.Windows.Forms.Button();
            this.CancelButtonDiscovery = new System.Windows.Forms.Button();
            this.InstallServiceButton = new System.Windows.Forms.Button();
            this.StartServiceButton = new System.Windows.Forms.Button();
            this.InsightsDiscovery = new System.Windows.Forms.Button();
            this.UpdateButton = new System.Windows.Forms.Button();
            this.UpdateButtonInfoBox = new System.Windows.Forms.PictureBox();
            this.PolicyLabel = new System.Windows.Forms.Label();
            this.PolicyCheckedListBox = new System.Windows.Forms.CheckedListBox();
            this.SearchLabel = new System.Windows.Forms.Label();
            this.SearchBox = new System.Windows.Forms.TextBox();
            this.NotContainsCheckBox = new System.Windows.Forms.CheckBox();
            this.SelectAllcheckBox = new System.Windows.Forms.CheckBox();
            this.SelectAllFilteredCheckbox = new System.Windows.Forms.CheckBox();
            this.CsvVisualizationDataSet = new System.Windows.Forms.DataGridView();
            this.ShowPolicyButton = new System.Windows.Forms.Button();
            this.AdditionalSensorsButton = new System.Windows.Forms.Button();
            this.DiscoveryResultApplyButton = new System.Windows.Forms.Button();
            this.VmDiscoveryLabel = new System.Windows.Forms.Label();
            this.VmDiscoveryCheckboxList = new System.Windows.Forms.CheckedListBox();
            this.SelectAllCheckBoxVmDiscovery = new System.Windows.Forms.CheckBox();
            this.VmDiscoveryTabApply = new System.Windows.Forms.Button();
            this.InfoBoxManipulation = new System.Windows.Forms.PictureBox();
            this.ManipulationInfoLabel = new System.Windows.Forms.Label();
            this.PressNextLabelGroupsSettings = new System.Windows.Forms.Label();
            this.GroupsDataGridView = new System.Windows.Forms.DataGridView();
            this.GroupsManipulationApply = new System.Windows.Forms.Button();
            this.PRTGPanel = new System.Windows.Forms.Panel();
            this.PRTGServerLabel = new System.Windows.Forms.Label();
            this.ServerTextBox = new System.Windows.Forms.TextBox();
            this.PrtgServerPictureBox = new System.Windows.Forms.PictureBox();
            this.PrtgPortLabel = new System.Windows.Forms.Label();
            this.PortTextBox = new System.Windows.Forms.TextBox();
            this.PrtgPortPictureBox = new System.Windows.Forms.PictureBox();
            this.PrtgUserLabel = new System.Windows.Forms.Label();
            this.UsertextBox = new System.Windows.Forms.TextBox();
            this.PrtgUserNamePictureBox = new System.Windows.Forms.PictureBox();
            this.PasswordHashLabel = new System.Windows.Forms.Label();
            this.PasswordRadioButton = new System.Windows.Forms.RadioButton();
            this.PasswordHashTextBox = new System.Windows.Forms.TextBox();
            this.AddToPRTGShowPassword = new System.Windows.Forms.CheckBox();
            this.PictureBoxPasshash = new System.Windows.Forms.PictureBox();
            this.PasshashRadioButton = new System.Windows.Forms.RadioButton();
            this.PassHashTextBox = new System.Windows.Forms.TextBox();
            this.AddToPrtgShowPasshash = new System.Windows.Forms.CheckBox();
            this.PasshashPictureBox = new System.Windows.Forms.PictureBox();
            this.label14 = new System.Windows.Forms.Label();
            this.HttpsConnectionLabel = new System.Windows.Forms.Label();
            this.HttpsComboBox = new System.Windows.Forms.ComboBox();
            this.HttpsPictureBox = new System.Windows.Forms.PictureBox();
            this.PrtgGroupLabel = new System.Windows.Forms.Label();
            this.PrtgGroupTextBox = new System.Windows.Forms.TextBox();
            this.OptionalLabel = new System.Windows.Forms.Label();
            this.PrtgGroupPictureBox = new System.Windows.Forms.PictureBox();
            this.SubGroupLabel = new System.Windows.Forms.Label();
            this.SubGroupTextBox = new System.Windows.Forms.TextBox();
            this.OptionalLabel2 = new System.Windows.Forms.Label();
            this.PrtgSubGroupAzure = new System.Windows.Forms.PictureBox();
            this.InfluxDBPanel = new System.Windows.Forms.Panel();
            this.InfluxLabel = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.URLTextBox = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.TokenTextBox = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.OrganizationTextBox = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.BucketTextBox = new System.Windows.Forms.TextBox();
            this.AddToPrtgMessageLabel = new System.Windows.Forms.Label();
            this.AddToPrtgProgressBar = new System.Windows.Forms.ProgressBar();
            this.AddToPrtgTextBox = new System.Windows.Forms.TextBox();
            this.MonitoringButtonsPanel = new System.Windows.Forms.Panel();
            this.AddToPrtgApplyButton = new System.Windows.Forms.Button();
            this.AddToPrtgButton = new System.Windows.Forms.Button();
            this.AddToPrtgAbort = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.LogoPicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinimizePictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClosePictureBox)).BeginInit();
            this.TabControl.SuspendLayout();
            this.SettingsTab.SuspendLayout();
            this.DiscoveryTabPage.SuspendLayout();
            this.DiscoveryResultsTab.SuspendLayout();
            this.SnmpDiscovery.SuspendLayout();
            this.GroupsManipulationTabPage.SuspendLayout();
            this.MonitoringTabPage.SuspendLayout();
            this.ConnectionProfilesGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AddTenant)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EditTenant)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RemoveTenant)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EditIpButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Info5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Info6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Info7)).BeginInit();
            this.EncryptPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.EncryptInfo)).BeginInit();
            this.CredentialsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SaveAsInfoIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.InfoPictureBoxThreads)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.InfoPictureBox)).BeginInit();
            this.JuniperDiscovery_Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.InfoPictureBoxCSVUpload)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DiscoverDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UpdateButtonInfoBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CsvVisualizationDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.InfoBoxManipulation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupsDataGridView)).BeginInit();
            this.PRTGPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PrtgServerPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PrtgPortPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PrtgUserNamePictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxPasshash)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PasshashPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HttpsPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PrtgGroupPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PrtgSubGroupAzure)).BeginInit();
            this.InfluxDBPanel.SuspendLayout();
            this.MonitoringButtonsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // LogoPicture
            // 
            this.LogoPicture.Image = global::MellaBex.Form.Properties.Resources.logo;
            this.LogoPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.LogoPicture.Location = new System.Drawing.Point(0, 0);
            this.LogoPicture.Name = "LogoPicture";
            this.LogoPicture.Size = new System.Drawing.Size(258, 68);
            this.LogoPicture.TabIndex = 0;
            this.LogoPicture.TabStop = false;
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.Location = new System.Drawing.Point(270, 20);
            this.HeaderLabel.Name = "HeaderLabel";
            this.HeaderLabel.Size = new System.Drawing.Size(400, 25);
            this.HeaderLabel.TabIndex = 1;
            this.HeaderLabel.Text = "Sensor Auto Discovery";
            // 
            // versionLabel
            // 
            this.versionLabel.Location = new System.Drawing.Point(680, 25);
            this.versionLabel.Name = "versionLabel";
            this.versionLabel.Size = new System.Drawing.Size(120, 20);
            this.versionLabel.TabIndex = 2;
            // 
            // MinimizePictureBox
            // 
            this.MinimizePictureBox.Image = global::MellaBex.Form.Properties.Resources.minimize_removebg_preview;
            this.MinimizePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.MinimizePictureBox.Location = new System.Drawing.Point(940, 3);
            this.MinimizePictureBox.Name = "MinimizePictureBox";
            this.MinimizePictureBox.Size = new System.Drawing.Size(25, 25);
            this.MinimizePictureBox.TabIndex = 3;
            this.MinimizePictureBox.TabStop = false;
            this.MinimizePictureBox.Click += new System.EventHandler(this.MinimizePictureBox_Click);
            // 
            // ClosePictureBox
            // 
            this.ClosePictureBox.Image = global::MellaBex.Form.Properties.Resources.download_removebg_preview;
            this.ClosePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.ClosePictureBox.Location = new System.Drawing.Point(970, 3);
            this.ClosePictureBox.Name = "ClosePictureBox";
            this.ClosePictureBox.Size = new System.Drawing.Size(25, 25);
            this.ClosePictureBox.TabIndex = 4;
            this.ClosePictureBox.TabStop = false;
            this.ClosePictureBox.Click += new System.EventHandler(this.ClosePictureBox_Click);
            // 
            // TabControl
            // 
            this.TabControl.Controls.Add(this.SettingsTab);
            this.TabControl.Controls.Add(this.DiscoveryTabPage);
            this.TabControl.Controls.Add(this.DiscoveryResultsTab);
            this.TabControl.Controls.Add(this.SnmpDiscovery);
            this.TabControl.Controls.Add(this.GroupsManipulationTabPage);
            this.TabControl.Controls.Add(this.MonitoringTabPage);
            this.TabControl.Location = new System.Drawing.Point(5, 70);
            this.TabControl.Name = "TabControl";
            this.TabControl.Size = new System.Drawing.Size(990, 610);
            this.TabControl.TabIndex = 5;
            // 
            // CopyRightLabel
            // 
            this.CopyRightLabel.Location = new System.Drawing.Point(10, 698);
            this.CopyRightLabel.Name = "CopyRightLabel";
            this.CopyRightLabel.Size = new System.Drawing.Size(400, 20);
            this.CopyRightLabel.TabIndex = 6;
            this.CopyRightLabel.Text = "Copyright © Quavania";
            // 
            // BackButton
            // 
            this.BackButton.BackgroundImage = global::MellaBex.Form.Properties.Resources.blue;
            this.BackButton.Location = new System.Drawing.Point(700, 690);
            this.BackButton.Name = "BackButton";
            this.BackButton.Size = new System.Drawing.Size(140, 35);
            this.BackButton.TabIndex = 7;
            this.BackButton.Text = "Back";
            this.BackButton.UseVisualStyleBackColor = true;
            this.BackButton.EnabledChanged += new System.EventHandler(this.BackButton_EnabledChanged);
            this.BackButton.Paint += new System.Windows.Forms.PaintEventHandler(this.BackButton_Paint);
            // 
            // NextButton
            // 
            this.NextButton.BackgroundImage = global::MellaBex.Form.Properties.Resources.blue;
            this.NextButton.Location = new System.Drawing.Point(850, 690);
            this.NextButton.Name = "NextButton";
            this.NextButton.Size = new System.Drawing.Size(140, 35);
            this.NextButton.TabIndex = 8;
            this.NextButton.Text = "Next";
            this.NextButton.UseVisualStyleBackColor = true;
            this.NextButton.EnabledChanged += new System.EventHandler(this.NextButton_EnabledChanged);
            this.NextButton.Paint += new System.Windows.Forms.PaintEventHandler(this.NextButton_Paint);
            // 
            // SettingsTab
            // 
            this.SettingsTab.Controls.Add(this.SettingsProductLabel);
            this.SettingsTab.Controls.Add(this.SettingsProductsComboBox);
            this.SettingsTab.Controls.Add(this.SettingsLabel2);
            this.SettingsTab.Controls.Add(this.InstallationPathTextBox);
            this.SettingsTab.Controls.Add(this.label13);
            this.SettingsTab.Controls.Add(this.InstallationPath2TextBox);
            this.SettingsTab.Controls.Add(this.SettingsLabel4);
            this.SettingsTab.Controls.Add(this.LogPathTextBox);
            this.SettingsTab.Controls.Add(this.SettingsLabel3);
            this.SettingsTab.Controls.Add(this.LicenseTextBox);
            this.SettingsTab.Controls.Add(this.TenantLicenseLabel);
            this.SettingsTab.Controls.Add(this.TenantLicenseTextBox);
            this.SettingsTab.Controls.Add(this.label12);
            this.SettingsTab.Controls.Add(this.PrtgIntegrationLabel);
            this.SettingsTab.Controls.Add(this.PrtgIntegrationCheckBox);
            this.SettingsTab.Controls.Add(this.LabelMonitoring);
            this.SettingsTab.Controls.Add(this.InfluxDbIntegrationCheckBox);
            this.SettingsTab.Controls.Add(this.requestButton);
            this.SettingsTab.Controls.Add(this.SettingsApplyButton);
            this.SettingsTab.Name = "SettingsTab";
            this.SettingsTab.TabIndex = 9;
            this.SettingsTab.Text = "Settings";
            this.SettingsTab.UseVisualStyleBackColor = true;
            // 
            // DiscoveryTabPage
            // 
            this.DiscoveryTabPage.Controls.Add(this.DiscoveryTabHeadlineLabel);
            this.DiscoveryTabPage.Controls.Add(this.ProductLabel);
            this.DiscoveryTabPage.Controls.Add(this.ProductComboBox);
            this.DiscoveryTabPage.Controls.Add(this.LinuxAuthLabel);
            this.DiscoveryTabPage.Controls.Add(this.LinuxAuthenticationBox);
            this.DiscoveryTabPage.Controls.Add(this.ConnectionProfilesGroupBox);
            this.DiscoveryTabPage.Controls.Add(this.TenantLabel);
            this.DiscoveryTabPage.Controls.Add(this.AzureTenantcomboBox);
            this.DiscoveryTabPage.Controls.Add(this.AddTenant);
            this.DiscoveryTabPage.Controls.Add(this.EditTenant);
            this.DiscoveryTabPage.Controls.Add(this.RemoveTenant);
            this.DiscoveryTabPage.Controls.Add(this.CiscoAciComboBox);
            this.DiscoveryTabPage.Controls.Add(this.EditIpButton);
            this.DiscoveryTabPage.Controls.Add(this.JuniperMIST_Label);
            this.DiscoveryTabPage.Controls.Add(this.Label1);
            this.DiscoveryTabPage.Controls.Add(this.TextBox1);
            this.DiscoveryTabPage.Controls.Add(this.Label2);
            this.DiscoveryTabPage.Controls.Add(this.TextBox2);
            this.DiscoveryTabPage.Controls.Add(this.ShowPasswordJuniper1);
            this.DiscoveryTabPage.Controls.Add(this.Label3);
            this.DiscoveryTabPage.Controls.Add(this.TextBox3);
            this.DiscoveryTabPage.Controls.Add(this.ShowPasswordCheckBox);
            this.DiscoveryTabPage.Controls.Add(this.Label4);
            this.DiscoveryTabPage.Controls.Add(this.TextBox4);
            this.DiscoveryTabPage.Controls.Add(this.ShowPassword3);
            this.DiscoveryTabPage.Controls.Add(this.Label5);
            this.DiscoveryTabPage.Controls.Add(this.TextBox5);
            this.DiscoveryTabPage.Controls.Add(this.SecondShowPasswordCheckbox);
            this.DiscoveryTabPage.Controls.Add(this.Browse5thTextBox);
            this.DiscoveryTabPage.Controls.Add(this.ShowPasswordJuniper2);
            this.DiscoveryTabPage.Controls.Add(this.Info5);
            this.DiscoveryTabPage.Controls.Add(this.Label6);
            this.DiscoveryTabPage.Controls.Add(this.TextBox6);
            this.DiscoveryTabPage.Controls.Add(this.Browse6thTextBox);
            this.DiscoveryTabPage.Controls.Add(this.Info6);
            this.DiscoveryTabPage.Controls.Add(this.Label7);
            this.DiscoveryTabPage.Controls.Add(this.TextBox7);
            this.DiscoveryTabPage.Controls.Add(this.Browse7thTextBox);
            this.DiscoveryTabPage.Controls.Add(this.Info7);
            this.DiscoveryTabPage.Controls.Add(this.TextBox8);
            this.DiscoveryTabPage.Controls.Add(this.JuniperCSO_Label);
            this.DiscoveryTabPage.Controls.Add(this.EncryptPanel);
            this.DiscoveryTabPage.Controls.Add(this.EncryptInfo);
            this.DiscoveryTabPage.Controls.Add(this.CredentialsPanel);
            this.DiscoveryTabPage.Controls.Add(this.SudoCheckBox);
            this.DiscoveryTabPage.Controls.Add(this.OverrideCredsCheckbox);
            this.DiscoveryTabPage.Controls.Add(this.CredentialsExistLabel);
            this.DiscoveryTabPage.Controls.Add(this.NoCredsLabel);
            this.DiscoveryTabPage.Controls.Add(this.DefaultCredentialsLabel);
            this.DiscoveryTabPage.Controls.Add(this.AzureSubscriptionCheckBox);
            this.DiscoveryTabPage.Controls.Add(this.BillingCheckBox);
            this.DiscoveryTabPage.Controls.Add(this.ThreadsLabel);
            this.DiscoveryTabPage.Controls.Add(this.ThreadsComboBox);
            this.DiscoveryTabPage.Controls.Add(this.InfoPictureBoxThreads);
            this.DiscoveryTabPage.Controls.Add(this.HttpsCheckBox);
            this.DiscoveryTabPage.Controls.Add(this.UseProxyCheckBox);
            this.DiscoveryTabPage.Controls.Add(this.InfoPictureBox);
            this.DiscoveryTabPage.Controls.Add(this.VirtualDeviceLabel);
            this.DiscoveryTabPage.Controls.Add(this.VirtualDeviceTextBox);
            this.DiscoveryTabPage.Controls.Add(this.JuniperDiscovery_Panel);
            this.DiscoveryTabPage.Controls.Add(this.UploadCsvButton);
            this.DiscoveryTabPage.Controls.Add(this.InfoPictureBoxCSVUpload);
            this.DiscoveryTabPage.Controls.Add(this.MarkAllServersDiscover);
            this.DiscoveryTabPage.Controls.Add(this.DiscoverDataGridView);
            this.DiscoveryTabPage.Controls.Add(this.DiscoveryDetailsLabel);
            this.DiscoveryTabPage.Controls.Add(this.DiscoveryProgressBar);
            this.DiscoveryTabPage.Controls.Add(this.DiscoveryDetailsTextBox);
            this.DiscoveryTabPage.Controls.Add(this.ConfigCheck_button);
            this.DiscoveryTabPage.Controls.Add(this.DiscoveryApplyButton);
            this.DiscoveryTabPage.Controls.Add(this.DiscoverButton);
            this.DiscoveryTabPage.Controls.Add(this.CancelButtonDiscovery);
            this.DiscoveryTabPage.Controls.Add(this.InstallServiceButton);
            this.DiscoveryTabPage.Controls.Add(this.StartServiceButton);
            this.DiscoveryTabPage.Controls.Add(this.InsightsDiscovery);
            this.DiscoveryTabPage.Controls.Add(this.UpdateButton);
            this.DiscoveryTabPage.Controls.Add(this.UpdateButtonInfoBox);
            this.DiscoveryTabPage.Name = "DiscoveryTabPage";
            this.DiscoveryTabPage.TabIndex = 10;
            this.DiscoveryTabPage.Text = "Discover";
            this.DiscoveryTabPage.UseVisualStyleBackColor = true;
            // 
            // DiscoveryResultsTab
            // 
            this.DiscoveryResultsTab.Controls.Add(this.PolicyLabel);
            this.DiscoveryResultsTab.Controls.Add(this.PolicyCheckedListBox);
            this.DiscoveryResultsTab.Controls.Add(this.SearchLabel);
            this.DiscoveryResultsTab.Controls.Add(this.SearchBox);
            this.DiscoveryResultsTab.Controls.Add(this.NotContainsCheckBox);
            this.DiscoveryResultsTab.Controls.Add(this.SelectAllcheckBox);
            this.DiscoveryResultsTab.Controls.Add(this.SelectAllFilteredCheckbox);
            this.DiscoveryResultsTab.Controls.Add(this.CsvVisualizationDataSet);
            this.DiscoveryResultsTab.Controls.Add(this.ShowPolicyButton);
            this.DiscoveryResultsTab.Controls.Add(this.AdditionalSensorsButton);
            this.DiscoveryResultsTab.Controls.Add(this.DiscoveryResultApplyButton);
            this.DiscoveryResultsTab.Name = "DiscoveryResultsTab";
            this.DiscoveryResultsTab.TabIndex = 11;
            this.DiscoveryResultsTab.Text = "Device Discovery Results";
            this.DiscoveryResultsTab.UseVisualStyleBackColor = true;
            // 
            // SnmpDiscovery
            // 
            this.SnmpDiscovery.Controls.Add(this.VmDiscoveryLabel);
            this.SnmpDiscovery.Controls.Add(this.VmDiscoveryCheckboxList);
            this.SnmpDiscovery.Controls.Add(this.SelectAllCheckBoxVmDiscovery);
            this.SnmpDiscovery.Controls.Add(this.VmDiscoveryTabApply);
            this.SnmpDiscovery.Name = "SnmpDiscovery";
            this.SnmpDiscovery.TabIndex = 12;
            this.SnmpDiscovery.Text = "SNMP Discovery";
            this.SnmpDiscovery.UseVisualStyleBackColor = true;
            // 
            // GroupsManipulationTabPage
            // 
            this.GroupsManipulationTabPage.Controls.Add(this.InfoBoxManipulation);
            this.GroupsManipulationTabPage.Controls.Add(this.ManipulationInfoLabel);
            this.GroupsManipulationTabPage.Controls.Add(this.PressNextLabelGroupsSettings);
            this.GroupsManipulationTabPage.Controls.Add(this.GroupsDataGridView);
            this.GroupsManipulationTabPage.Controls.Add(this.GroupsManipulationApply);
            this.GroupsManipulationTabPage.Name = "GroupsManipulationTabPage";
            this.GroupsManipulationTabPage.TabIndex = 13;
            this.GroupsManipulationTabPage.Text = "PRTG Group Settings";
            this.GroupsManipulationTabPage.UseVisualStyleBackColor = true;
            // 
            // MonitoringTabPage
            // 
            this.MonitoringTabPage.Controls.Add(this.PRTGPanel);
            this.MonitoringTabPage.Controls.Add(this.InfluxDBPanel);
            this.MonitoringTabPage.Controls.Add(this.AddToPrtgMessageLabel);
            this.MonitoringTabPage.Controls.Add(this.AddToPrtgProgressBar);
            this.MonitoringTabPage.Controls.Add(this.AddToPrtgTextBox);
            this.MonitoringTabPage.Controls.Add(this.MonitoringButtonsPanel);
            this.MonitoringTabPage.Name = "MonitoringTabPage";
            this.MonitoringTabPage.TabIndex = 14;
            this.MonitoringTabPage.Text = "Add To Monitoring";
            this.MonitoringTabPage.UseVisualStyleBackColor = true;
            // 
            // SettingsProductLabel
            // 
            this.SettingsProductLabel.Location = new System.Drawing.Point(20, 20);
            this.SettingsProductLabel.Name = "SettingsProductLabel";
            this.SettingsProductLabel.Size = new System.Drawing.Size(150, 20);
            this.SettingsProductLabel.TabIndex = 15;
            this.SettingsProductLabel.Text = "Product:";
            // 
            // SettingsProductsComboBox
            // 
            this.SettingsProductsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SettingsProductsComboBox.Location = new System.Drawing.Point(180, 18);
            this.SettingsProductsComboBox.Name = "SettingsProductsComboBox";
            this.SettingsProductsComboBox.Size = new System.Drawing.Size(250, 24);
            this.SettingsProductsComboBox.TabIndex = 16;
            // 
            // SettingsLabel2
            // 
            this.SettingsLabel2.Location = new System.Drawing.Point(20, 55);
            this.SettingsLabel2.Name = "SettingsLabel2";
            this.SettingsLabel2.Size = new System.Drawing.Size(150, 20);
            this.SettingsLabel2.TabIndex = 17;
            this.SettingsLabel2.Text = "Installation path:";
            // 
            // InstallationPathTextBox
            // 
            this.InstallationPathTextBox.Location = new System.Drawing.Point(180, 53);
            this.InstallationPathTextBox.Name = "InstallationPathTextBox";
            this.InstallationPathTextBox.Size = new System.Drawing.Size(400, 24);
            this.InstallationPathTextBox.TabIndex = 18;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(20, 90);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(150, 20);
            this.label13.TabIndex = 19;
            this.label13.Text = "QuavaNia path:";
            // 
            // InstallationPath2TextBox
            // 
            this.InstallationPath2TextBox.Location = new System.Drawing.Point(180, 88);
            this.InstallationPath2TextBox.Name = "InstallationPath2TextBox";
            this.InstallationPath2TextBox.Size = new System.Drawing.Size(400, 24);
            this.InstallationPath2TextBox.TabIndex = 20;
            // 
            // SettingsLabel4
            // 
            this.SettingsLabel4.Location = new System.Drawing.Point(20, 125);
            this.SettingsLabel4.Name = "SettingsLabel4";
            this.SettingsLabel4.Size = new System.Drawing.Size(150, 20);
            this.SettingsLabel4.TabIndex = 21;
            this.SettingsLabel4.Text = "Log path:";
            // 
            // LogPathTextBox
            // 
            this.LogPathTextBox.Location = new System.Drawing.Point(180, 123);
            this.LogPathTextBox.Name = "LogPathTextBox";
            this.LogPathTextBox.Size = new System.Drawing.Size(400, 24);
            this.LogPathTextBox.TabIndex = 22;
            // 
            // SettingsLabel3
            // 
            this.SettingsLabel3.Location = new System.Drawing.Point(20, 160);
            this.SettingsLabel3.Name = "SettingsLabel3";
            this.SettingsLabel3.Size = new System.Drawing.Size(150, 20);
            this.SettingsLabel3.TabIndex = 23;
            this.SettingsLabel3.Text = "License:";
            // 
            // LicenseTextBox
            // 
            this.LicenseTextBox.Multiline = true;
            this.LicenseTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.LicenseTextBox.Location = new System.Drawing.Point(180, 158);
            this.LicenseTextBox.Name = "LicenseTextBox";
            this.LicenseTextBox.Size = new System.Drawing.Size(400, 80);
            this.LicenseTextBox.TabIndex = 24;
            // 
            // TenantLicenseLabel
            // 
            this.TenantLicenseLabel.Location = new System.Drawing.Point(20, 250);
            this.TenantLicenseLabel.Name = "TenantLicenseLabel";
            this.TenantLicenseLabel.Size = new System.Drawing.Size(150, 20);
            this.TenantLicenseLabel.TabIndex = 25;
            this.TenantLicenseLabel.Text = "Tenant license:";
            // 
            // TenantLicenseTextBox
            // 
            this.TenantLicenseTextBox.Multiline = true;
            this.TenantLicenseTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.TenantLicenseTextBox.Location = new System.Drawing.Point(180, 248);
            this.TenantLicenseTextBox.Name = "TenantLicenseTextBox";
            this.TenantLicenseTextBox.Size = new System.Drawing.Size(400, 80);
            this.TenantLicenseTextBox.TabIndex = 26;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(20, 345);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(150, 20);
            this.label12.TabIndex = 27;
            this.label12.Text = "Integrations:";
            // 
            // PrtgIntegrationLabel
            // 
            this.PrtgIntegrationLabel.Location = new System.Drawing.Point(20, 392);
            this.PrtgIntegrationLabel.Name = "PrtgIntegrationLabel";
            this.PrtgIntegrationLabel.Size = new System.Drawing.Size(150, 20);
            this.PrtgIntegrationLabel.TabIndex = 28;
            this.PrtgIntegrationLabel.Text = "PRTG:";
            // 
            // PrtgIntegrationCheckBox
            // 
            this.PrtgIntegrationCheckBox.Location = new System.Drawing.Point(180, 390);
            this.PrtgIntegrationCheckBox.Name = "PrtgIntegrationCheckBox";
            this.PrtgIntegrationCheckBox.Size = new System.Drawing.Size(250, 24);
            this.PrtgIntegrationCheckBox.TabIndex = 29;
            this.PrtgIntegrationCheckBox.Text = "PRTG integration enabled";
            this.PrtgIntegrationCheckBox.UseVisualStyleBackColor = true;
            this.PrtgIntegrationCheckBox.CheckedChanged += new System.EventHandler(this.PrtgIntegrationCheckBox_CheckedChanged);
            // 
            // LabelMonitoring
            // 
            this.LabelMonitoring.Location = new System.Drawing.Point(20, 432);
            this.LabelMonitoring.Name = "LabelMonitoring";
            this.LabelMonitoring.Size = new System.Drawing.Size(150, 20);
            this.LabelMonitoring.TabIndex = 30;
            this.LabelMonitoring.Text = "InfluxDB:";
            // 
            // InfluxDbIntegrationCheckBox
            // 
            this.InfluxDbIntegrationCheckBox.Location = new System.Drawing.Point(180, 430);
            this.InfluxDbIntegrationCheckBox.Name = "InfluxDbIntegrationCheckBox";
            this.InfluxDbIntegrationCheckBox.Size = new System.Drawing.Size(250, 24);
            this.InfluxDbIntegrationCheckBox.TabIndex = 31;
            this.InfluxDbIntegrationCheckBox.Text = "InfluxDB integration enabled";
            this.InfluxDbIntegrationCheckBox.UseVisualStyleBackColor = true;
            this.InfluxDbIntegrationCheckBox.CheckedChanged += new System.EventHandler(this.InfluxDbIntegrationCheckBox_CheckedChanged);
            // 
            // requestButton
            // 
            this.requestButton.Location = new System.Drawing.Point(420, 500);
            this.requestButton.Name = "requestButton";
            this.requestButton.Size = new System.Drawing.Size(190, 35);
            this.requestButton.TabIndex = 32;
            this.requestButton.Text = "Request Evaluation License";
            this.requestButton.UseVisualStyleBackColor = true;
            this.requestButton.Click += new System.EventHandler(this.requestButton_Click);
            // 
            // SettingsApplyButton
            // 
            this.SettingsApplyButton.Location = new System.Drawing.Point(620, 500);
            this.SettingsApplyButton.Name = "SettingsApplyButton";
            this.SettingsApplyButton.Size = new System.Drawing.Size(140, 35);
            this.SettingsApplyButton.TabIndex = 33;
            this.SettingsApplyButton.Text = "Apply";
            this.SettingsApplyButton.UseVisualStyleBackColor = true;
            this.SettingsApplyButton.Click += new System.EventHandler(this.SettingsApplyButton_Click);
            // 
            // DiscoveryTabHeadlineLabel
            // 
            this.DiscoveryTabHeadlineLabel.Location = new System.Drawing.Point(10, 10);
            this.DiscoveryTabHeadlineLabel.Name = "DiscoveryTabHeadlineLabel";
            this.DiscoveryTabHeadlineLabel.Size = new System.Drawing.Size(330, 20);
            this.DiscoveryTabHeadlineLabel.TabIndex = 34;
            this.DiscoveryTabHeadlineLabel.Text = "Device Details";
            // 
            // ProductLabel
            // 
            this.ProductLabel.Location = new System.Drawing.Point(10, 42);
            this.ProductLabel.Name = "ProductLabel";
            this.ProductLabel.Size = new System.Drawing.Size(115, 20);
            this.ProductLabel.TabIndex = 35;
            this.ProductLabel.Text = "Product:";
            // 
            // ProductComboBox
            // 
            this.ProductComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ProductComboBox.Location = new System.Drawing.Point(130, 40);
            this.ProductComboBox.Name = "ProductComboBox";
            this.ProductComboBox.Size = new System.Drawing.Size(210, 24);
            this.ProductComboBox.TabIndex = 36;
            // 
            // LinuxAuthLabel
            // 
            this.LinuxAuthLabel.Location = new System.Drawing.Point(10, 72);
            this.LinuxAuthLabel.Name = "LinuxAuthLabel";
            this.LinuxAuthLabel.Size = new System.Drawing.Size(115, 20);
            this.LinuxAuthLabel.TabIndex = 37;
            this.LinuxAuthLabel.Text = "Authentication:";
            // 
            // LinuxAuthenticationBox
            // 
            this.LinuxAuthenticationBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.LinuxAuthenticationBox.Location = new System.Drawing.Point(130, 70);
            this.LinuxAuthenticationBox.Name = "LinuxAuthenticationBox";
            this.LinuxAuthenticationBox.Size = new System.Drawing.Size(210, 24);
            this.LinuxAuthenticationBox.TabIndex = 38;
            // 
            // ConnectionProfilesGroupBox
            // 
            this.ConnectionProfilesGroupBox.Controls.Add(this.ConnectionProfileLabel);
            this.ConnectionProfilesGroupBox.Location = new System.Drawing.Point(360, 40);
            this.ConnectionProfilesGroupBox.Name = "ConnectionProfilesGroupBox";
            this.ConnectionProfilesGroupBox.Size = new System.Drawing.Size(180, 50);
            this.ConnectionProfilesGroupBox.TabIndex = 39;
            this.ConnectionProfilesGroupBox.Text = "Connection profiles";
            this.ConnectionProfilesGroupBox.Visible = false;
            // 
            // ConnectionProfileLabel
            // 
            this.ConnectionProfileLabel.Location = new System.Drawing.Point(6, 20);
            this.ConnectionProfileLabel.Name = "ConnectionProfileLabel";
            this.ConnectionProfileLabel.Size = new System.Drawing.Size(160, 20);
            this.ConnectionProfileLabel.TabIndex = 40;
            this.ConnectionProfileLabel.Text = "Profile:";
            // 
            // TenantLabel
            // 
            this.TenantLabel.Location = new System.Drawing.Point(10, 102);
            this.TenantLabel.Name = "TenantLabel";
            this.TenantLabel.Size = new System.Drawing.Size(115, 20);
            this.TenantLabel.TabIndex = 41;
            this.TenantLabel.Text = "Tenant:";
            // 
            // AzureTenantcomboBox
            // 
            this.AzureTenantcomboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AzureTenantcomboBox.Location = new System.Drawing.Point(130, 100);
            this.AzureTenantcomboBox.Name = "AzureTenantcomboBox";
            this.AzureTenantcomboBox.Size = new System.Drawing.Size(150, 24);
            this.AzureTenantcomboBox.TabIndex = 42;
            // 
            // AddTenant
            // 
            this.AddTenant.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.AddTenant.Location = new System.Drawing.Point(285, 102);
            this.AddTenant.Name = "AddTenant";
            this.AddTenant.Size = new System.Drawing.Size(20, 20);
            this.AddTenant.TabIndex = 43;
            this.AddTenant.TabStop = false;
            // 
            // EditTenant
            // 
            this.EditTenant.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.EditTenant.Location = new System.Drawing.Point(310, 102);
            this.EditTenant.Name = "EditTenant";
            this.EditTenant.Size = new System.Drawing.Size(20, 20);
            this.EditTenant.TabIndex = 44;
            this.EditTenant.TabStop = false;
            // 
            // RemoveTenant
            // 
            this.RemoveTenant.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.RemoveTenant.Location = new System.Drawing.Point(335, 102);
            this.RemoveTenant.Name = "RemoveTenant";
            this.RemoveTenant.Size = new System.Drawing.Size(20, 20);
            this.RemoveTenant.TabIndex = 45;
            this.RemoveTenant.TabStop = false;
            // 
            // CiscoAciComboBox
            // 
            this.CiscoAciComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CiscoAciComboBox.Location = new System.Drawing.Point(130, 130);
            this.CiscoAciComboBox.Name = "CiscoAciComboBox";
            this.CiscoAciComboBox.Size = new System.Drawing.Size(150, 24);
            this.CiscoAciComboBox.TabIndex = 46;
            // 
            // EditIpButton
            // 
            this.EditIpButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.EditIpButton.Location = new System.Drawing.Point(285, 132);
            this.EditIpButton.Name = "EditIpButton";
            this.EditIpButton.Size = new System.Drawing.Size(20, 20);
            this.EditIpButton.TabIndex = 47;
            this.EditIpButton.TabStop = false;
            // 
            // JuniperMIST_Label
            // 
            this.JuniperMIST_Label.Location = new System.Drawing.Point(10, 160);
            this.JuniperMIST_Label.Name = "JuniperMIST_Label";
            this.JuniperMIST_Label.Size = new System.Drawing.Size(330, 20);
            this.JuniperMIST_Label.TabIndex = 48;
            this.JuniperMIST_Label.Text = "MIST Cloud";
            this.JuniperMIST_Label.Visible = false;
            // 
            // Label1
            // 
            this.Label1.Location = new System.Drawing.Point(10, 187);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(115, 20);
            this.Label1.TabIndex = 49;
            // 
            // TextBox1
            // 
            this.TextBox1.Location = new System.Drawing.Point(130, 185);
            this.TextBox1.Name = "TextBox1";
            this.TextBox1.Size = new System.Drawing.Size(210, 24);
            this.TextBox1.TabIndex = 50;
            // 
            // Label2
            // 
            this.Label2.Location = new System.Drawing.Point(10, 217);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(115, 20);
            this.Label2.TabIndex = 51;
            // 
            // TextBox2
            // 
            this.TextBox2.Location = new System.Drawing.Point(130, 215);
            this.TextBox2.Name = "TextBox2";
            this.TextBox2.Size = new System.Drawing.Size(210, 24);
            this.TextBox2.TabIndex = 52;
            // 
            // ShowPasswordJuniper1
            // 
            this.ShowPasswordJuniper1.Location = new System.Drawing.Point(345, 217);
            this.ShowPasswordJuniper1.Name = "ShowPasswordJuniper1";
            this.ShowPasswordJuniper1.Size = new System.Drawing.Size(60, 20);
            this.ShowPasswordJuniper1.TabIndex = 53;
            this.ShowPasswordJuniper1.Text = "Show";
            this.ShowPasswordJuniper1.UseVisualStyleBackColor = true;
            this.ShowPasswordJuniper1.CheckedChanged += new System.EventHandler(this.ShowPasswordJuniper1_CheckedChanged);
            // 
            // Label3
            // 
            this.Label3.Location = new System.Drawing.Point(10, 247);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(115, 20);
            this.Label3.TabIndex = 54;
            // 
            // TextBox3
            // 
            this.TextBox3.Location = new System.Drawing.Point(130, 245);
            this.TextBox3.Name = "TextBox3";
            this.TextBox3.Size = new System.Drawing.Size(210, 24);
            this.TextBox3.TabIndex = 55;
            // 
            // ShowPasswordCheckBox
            // 
            this.ShowPasswordCheckBox.Location = new System.Drawing.Point(345, 247);
            this.ShowPasswordCheckBox.Name = "ShowPasswordCheckBox";
            this.ShowPasswordCheckBox.Size = new System.Drawing.Size(60, 20);
            this.ShowPasswordCheckBox.TabIndex = 56;
            this.ShowPasswordCheckBox.Text = "Show";
            this.ShowPasswordCheckBox.UseVisualStyleBackColor = true;
            this.ShowPasswordCheckBox.CheckedChanged += new System.EventHandler(this.ShowPasswordCheckBox_CheckedChanged);
            // 
            // Label4
            // 
            this.Label4.Location = new System.Drawing.Point(10, 277);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(115, 20);
            this.Label4.TabIndex = 57;
            // 
            // TextBox4
            // 
            this.TextBox4.Location = new System.Drawing.Point(130, 275);
            this.TextBox4.Name = "TextBox4";
            this.TextBox4.Size = new System.Drawing.Size(210, 24);
            this.TextBox4.TabIndex = 58;
            // 
            // ShowPassword3
            // 
            this.ShowPassword3.Location = new System.Drawing.Point(345, 277);
            this.ShowPassword3.Name = "ShowPassword3";
            this.ShowPassword3.Size = new System.Drawing.Size(60, 20);
            this.ShowPassword3.TabIndex = 59;
            this.ShowPassword3.Text = "Show";
            this.ShowPassword3.UseVisualStyleBackColor = true;
            this.ShowPassword3.CheckedChanged += new System.EventHandler(this.ShowPassword3_CheckedChanged);
            // 
            // Label5
            // 
            this.Label5.Location = new System.Drawing.Point(10, 307);
            this.Label5.Name = "Label5";
            this.Label5.Size = new System.Drawing.Size(115, 20);
            this.Label5.TabIndex = 60;
            // 
            // TextBox5
            // 
            this.TextBox5.Location = new System.Drawing.Point(130, 305);
            this.TextBox5.Name = "TextBox5";
            this.TextBox5.Size = new System.Drawing.Size(210, 24);
            this.TextBox5.TabIndex = 61;
            // 
            // SecondShowPasswordCheckbox
            // 
            this.SecondShowPasswordCheckbox.Location = new System.Drawing.Point(345, 307);
            this.SecondShowPasswordCheckbox.Name = "SecondShowPasswordCheckbox";
            this.SecondShowPasswordCheckbox.Size = new System.Drawing.Size(60, 20);
            this.SecondShowPasswordCheckbox.TabIndex = 62;
            this.SecondShowPasswordCheckbox.Text = "Show";
            this.SecondShowPasswordCheckbox.UseVisualStyleBackColor = true;
            this.SecondShowPasswordCheckbox.CheckedChanged += new System.EventHandler(this.SecondShowPasswordCheckbox_CheckedChanged);
            // 
            // Browse5thTextBox
            // 
            this.Browse5thTextBox.Location = new System.Drawing.Point(410, 304);
            this.Browse5thTextBox.Name = "Browse5thTextBox";
            this.Browse5thTextBox.Size = new System.Drawing.Size(60, 26);
            this.Browse5thTextBox.TabIndex = 63;
            this.Browse5thTextBox.Text = "Browse";
            this.Browse5thTextBox.UseVisualStyleBackColor = true;
            this.Browse5thTextBox.Click += new System.EventHandler(this.Browse5thTextBox_Click);
            // 
            // ShowPasswordJuniper2
            // 
            this.ShowPasswordJuniper2.Location = new System.Drawing.Point(475, 307);
            this.ShowPasswordJuniper2.Name = "ShowPasswordJuniper2";
            this.ShowPasswordJuniper2.Size = new System.Drawing.Size(60, 20);
            this.ShowPasswordJuniper2.TabIndex = 64;
            this.ShowPasswordJuniper2.Text = "Show";
            this.ShowPasswordJuniper2.UseVisualStyleBackColor = true;
            this.ShowPasswordJuniper2.CheckedChanged += new System.EventHandler(this.showPasswordJuniper2_CheckedChanged);
            // 
            // Info5
            // 
            this.Info5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.Info5.Location = new System.Drawing.Point(535, 307);
            this.Info5.Name = "Info5";
            this.Info5.Size = new System.Drawing.Size(20, 20);
            this.Info5.TabIndex = 65;
            this.Info5.TabStop = false;
            // 
            // Label6
            // 
            this.Label6.Location = new System.Drawing.Point(10, 337);
            this.Label6.Name = "Label6";
            this.Label6.Size = new System.Drawing.Size(115, 20);
            this.Label6.TabIndex = 66;
            // 
            // TextBox6
            // 
            this.TextBox6.Location = new System.Drawing.Point(130, 335);
            this.TextBox6.Name = "TextBox6";
            this.TextBox6.Size = new System.Drawing.Size(210, 24);
            this.TextBox6.TabIndex = 67;
            // 
            // Browse6thTextBox
            // 
            this.Browse6thTextBox.Location = new System.Drawing.Point(410, 334);
            this.Browse6thTextBox.Name = "Browse6thTextBox";
            this.Browse6thTextBox.Size = new System.Drawing.Size(60, 26);
            this.Browse6thTextBox.TabIndex = 68;
            this.Browse6thTextBox.Text = "Browse";
            this.Browse6thTextBox.UseVisualStyleBackColor = true;
            this.Browse6thTextBox.Click += new System.EventHandler(this.Browse6thTextBox_Click);
            // 
            // Info6
            // 
            this.Info6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.Info6.Location = new System.Drawing.Point(535, 337);
            this.Info6.Name = "Info6";
            this.Info6.Size = new System.Drawing.Size(20, 20);
            this.Info6.TabIndex = 69;
            this.Info6.TabStop = false;
            // 
            // Label7
            // 
            this.Label7.Location = new System.Drawing.Point(10, 367);
            this.Label7.Name = "Label7";
            this.Label7.Size = new System.Drawing.Size(115, 20);
            this.Label7.TabIndex = 70;
            // 
            // TextBox7
            // 
            this.TextBox7.Location = new System.Drawing.Point(130, 365);
            this.TextBox7.Name = "TextBox7";
            this.TextBox7.Size = new System.Drawing.Size(210, 24);
            this.TextBox7.TabIndex = 71;
            // 
            // Browse7thTextBox
            // 
            this.Browse7thTextBox.Location = new System.Drawing.Point(410, 364);
            this.Browse7thTextBox.Name = "Browse7thTextBox";
            this.Browse7thTextBox.Size = new System.Drawing.Size(60, 26);
            this.Browse7thTextBox.TabIndex = 72;
            this.Browse7thTextBox.Text = "Browse";
            this.Browse7thTextBox.UseVisualStyleBackColor = true;
            this.Browse7thTextBox.Click += new System.EventHandler(this.Browse7thTextBox_Click);
            // 
            // Info7
            // 
            this.Info7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.Info7.Location = new System.Drawing.Point(535, 367);
            this.Info7.Name = "Info7";
            this.Info7.Size = new System.Drawing.Size(20, 20);
            this.Info7.TabIndex = 73;
            this.Info7.TabStop = false;
            // 
            // TextBox8
            // 
            this.TextBox8.Location = new System.Drawing.Point(130, 245);
            this.TextBox8.Name = "TextBox8";
            this.TextBox8.Size = new System.Drawing.Size(210, 24);
            this.TextBox8.TabIndex = 74;
            // 
            // JuniperCSO_Label
            // 
            this.JuniperCSO_Label.Location = new System.Drawing.Point(10, 425);
            this.JuniperCSO_Label.Name = "JuniperCSO_Label";
            this.JuniperCSO_Label.Size = new System.Drawing.Size(330, 20);
            this.JuniperCSO_Label.TabIndex = 75;
            this.JuniperCSO_Label.Text = "CSO Cloud";
            this.JuniperCSO_Label.Visible = false;
            // 
            // EncryptPanel
            // 
            this.EncryptPanel.Controls.Add(this.Encrypt1);
            this.EncryptPanel.Controls.Add(this.Encrypt2);
            this.EncryptPanel.Controls.Add(this.Encrypt3);
            this.EncryptPanel.Location = new System.Drawing.Point(410, 183);
            this.EncryptPanel.Name = "EncryptPanel";
            this.EncryptPanel.Size = new System.Drawing.Size(110, 90);
            this.EncryptPanel.TabIndex = 76;
            // 
            // Encrypt1
            // 
            this.Encrypt1.Location = new System.Drawing.Point(0, 2);
            this.Encrypt1.Name = "Encrypt1";
            this.Encrypt1.Size = new System.Drawing.Size(90, 24);
            this.Encrypt1.TabIndex = 77;
            this.Encrypt1.Text = "Encrypt";
            this.Encrypt1.UseVisualStyleBackColor = true;
            // 
            // Encrypt2
            // 
            this.Encrypt2.Location = new System.Drawing.Point(0, 32);
            this.Encrypt2.Name = "Encrypt2";
            this.Encrypt2.Size = new System.Drawing.Size(90, 24);
            this.Encrypt2.TabIndex = 78;
            this.Encrypt2.Text = "Encrypt";
            this.Encrypt2.UseVisualStyleBackColor = true;
            // 
            // Encrypt3
            // 
            this.Encrypt3.Location = new System.Drawing.Point(0, 62);
            this.Encrypt3.Name = "Encrypt3";
            this.Encrypt3.Size = new System.Drawing.Size(90, 24);
            this.Encrypt3.TabIndex = 79;
            this.Encrypt3.Text = "Encrypt";
            this.Encrypt3.UseVisualStyleBackColor = true;
            // 
            // EncryptInfo
            // 
            this.EncryptInfo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.EncryptInfo.Location = new System.Drawing.Point(525, 187);
            this.EncryptInfo.Name = "EncryptInfo";
            this.EncryptInfo.Size = new System.Drawing.Size(20, 20);
            this.EncryptInfo.TabIndex = 80;
            this.EncryptInfo.TabStop = false;
            // 
            // CredentialsPanel
            // 
            this.CredentialsPanel.Controls.Add(this.SaveAsLabel);
            this.CredentialsPanel.Controls.Add(this.DeviceRadio);
            this.CredentialsPanel.Controls.Add(this.DefaultRadio);
            this.CredentialsPanel.Controls.Add(this.SaveAsInfoIcon);
            this.CredentialsPanel.Location = new System.Drawing.Point(10, 452);
            this.CredentialsPanel.Name = "CredentialsPanel";
            this.CredentialsPanel.Size = new System.Drawing.Size(340, 30);
            this.CredentialsPanel.TabIndex = 81;
            // 
            // SaveAsLabel
            // 
            this.SaveAsLabel.Location = new System.Drawing.Point(0, 6);
            this.SaveAsLabel.Name = "SaveAsLabel";
            this.SaveAsLabel.Size = new System.Drawing.Size(70, 20);
            this.SaveAsLabel.TabIndex = 82;
            this.SaveAsLabel.Text = "Save as:";
            // 
            // DeviceRadio
            // 
            this.DeviceRadio.Location = new System.Drawing.Point(75, 3);
            this.DeviceRadio.Name = "DeviceRadio";
            this.DeviceRadio.Size = new System.Drawing.Size(80, 24);
            this.DeviceRadio.TabIndex = 83;
            this.DeviceRadio.Text = "Device";
            this.DeviceRadio.UseVisualStyleBackColor = true;
            // 
            // DefaultRadio
            // 
            this.DefaultRadio.Location = new System.Drawing.Point(160, 3);
            this.DefaultRadio.Name = "DefaultRadio";
            this.DefaultRadio.Size = new System.Drawing.Size(80, 24);
            this.DefaultRadio.TabIndex = 84;
            this.DefaultRadio.Text = "Default";
            this.DefaultRadio.UseVisualStyleBackColor = true;
            // 
            // SaveAsInfoIcon
            // 
            this.SaveAsInfoIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.SaveAsInfoIcon.Location = new System.Drawing.Point(245, 5);
            this.SaveAsInfoIcon.Name = "SaveAsInfoIcon";
            this.SaveAsInfoIcon.Size = new System.Drawing.Size(20, 20);
            this.SaveAsInfoIcon.TabIndex = 85;
            this.SaveAsInfoIcon.TabStop = false;
            // 
            // SudoCheckBox
            // 
            this.SudoCheckBox.Location = new System.Drawing.Point(10, 487);
            this.SudoCheckBox.Name = "SudoCheckBox";
            this.SudoCheckBox.Size = new System.Drawing.Size(150, 24);
            this.SudoCheckBox.TabIndex = 86;
            this.SudoCheckBox.Text = "Use sudo";
            this.SudoCheckBox.UseVisualStyleBackColor = true;
            // 
            // OverrideCredsCheckbox
            // 
            this.OverrideCredsCheckbox.Location = new System.Drawing.Point(165, 487);
            this.OverrideCredsCheckbox.Name = "OverrideCredsCheckbox";
            this.OverrideCredsCheckbox.Size = new System.Drawing.Size(230, 24);
            this.OverrideCredsCheckbox.TabIndex = 87;
            this.OverrideCredsCheckbox.Text = "Override existing credentials";
            this.OverrideCredsCheckbox.UseVisualStyleBackColor = true;
            // 
            // CredentialsExistLabel
            // 
            this.CredentialsExistLabel.Location = new System.Drawing.Point(10, 515);
            this.CredentialsExistLabel.Name = "CredentialsExistLabel";
            this.CredentialsExistLabel.Size = new System.Drawing.Size(400, 20);
            this.CredentialsExistLabel.TabIndex = 88;
            this.CredentialsExistLabel.Text = "Credentials exist for this device";
            // 
            // NoCredsLabel
            // 
            this.NoCredsLabel.Location = new System.Drawing.Point(10, 535);
            this.NoCredsLabel.Name = "NoCredsLabel";
            this.NoCredsLabel.Size = new System.Drawing.Size(400, 20);
            this.NoCredsLabel.TabIndex = 89;
            this.NoCredsLabel.Text = "No credentials saved for this device";
            // 
            // DefaultCredentialsLabel
            // 
            this.DefaultCredentialsLabel.Location = new System.Drawing.Point(10, 555);
            this.DefaultCredentialsLabel.Name = "DefaultCredentialsLabel";
            this.DefaultCredentialsLabel.Size = new System.Drawing.Size(400, 20);
            this.DefaultCredentialsLabel.TabIndex = 90;
            this.DefaultCredentialsLabel.Text = "Default credentials will be used";
            // 
            // AzureSubscriptionCheckBox
            // 
            this.AzureSubscriptionCheckBox.Location = new System.Drawing.Point(560, 10);
            this.AzureSubscriptionCheckBox.Name = "AzureSubscriptionCheckBox";
            this.AzureSubscriptionCheckBox.Size = new System.Drawing.Size(200, 24);
            this.AzureSubscriptionCheckBox.TabIndex = 91;
            this.AzureSubscriptionCheckBox.Text = "All subscriptions";
            this.AzureSubscriptionCheckBox.UseVisualStyleBackColor = true;
            // 
            // BillingCheckBox
            // 
            this.BillingCheckBox.Location = new System.Drawing.Point(770, 10);
            this.BillingCheckBox.Name = "BillingCheckBox";
            this.BillingCheckBox.Size = new System.Drawing.Size(200, 24);
            this.BillingCheckBox.TabIndex = 92;
            this.BillingCheckBox.Text = "Billing";
            this.BillingCheckBox.UseVisualStyleBackColor = true;
            // 
            // ThreadsLabel
            // 
            this.ThreadsLabel.Location = new System.Drawing.Point(560, 42);
            this.ThreadsLabel.Name = "ThreadsLabel";
            this.ThreadsLabel.Size = new System.Drawing.Size(100, 20);
            this.ThreadsLabel.TabIndex = 93;
            this.ThreadsLabel.Text = "Threads:";
            // 
            // ThreadsComboBox
            // 
            this.ThreadsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ThreadsComboBox.Location = new System.Drawing.Point(665, 40);
            this.ThreadsComboBox.Name = "ThreadsComboBox";
            this.ThreadsComboBox.Size = new System.Drawing.Size(80, 24);
            this.ThreadsComboBox.TabIndex = 94;
            // 
            // InfoPictureBoxThreads
            // 
            this.InfoPictureBoxThreads.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.InfoPictureBoxThreads.Location = new System.Drawing.Point(750, 42);
            this.InfoPictureBoxThreads.Name = "InfoPictureBoxThreads";
            this.InfoPictureBoxThreads.Size = new System.Drawing.Size(20, 20);
            this.InfoPictureBoxThreads.TabIndex = 95;
            this.InfoPictureBoxThreads.TabStop = false;
            // 
            // HttpsCheckBox
            // 
            this.HttpsCheckBox.Location = new System.Drawing.Point(560, 70);
            this.HttpsCheckBox.Name = "HttpsCheckBox";
            this.HttpsCheckBox.Size = new System.Drawing.Size(100, 24);
            this.HttpsCheckBox.TabIndex = 96;
            this.HttpsCheckBox.Text = "HTTPS";
            this.HttpsCheckBox.UseVisualStyleBackColor = true;
            // 
            // UseProxyCheckBox
            // 
            this.UseProxyCheckBox.Location = new System.Drawing.Point(665, 70);
            this.UseProxyCheckBox.Name = "UseProxyCheckBox";
            this.UseProxyCheckBox.Size = new System.Drawing.Size(120, 24);
            this.UseProxyCheckBox.TabIndex = 97;
            this.UseProxyCheckBox.Text = "Use proxy";
            this.UseProxyCheckBox.UseVisualStyleBackColor = true;
            // 
            // InfoPictureBox
            // 
            this.InfoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.InfoPictureBox.Location = new System.Drawing.Point(790, 72);
            this.InfoPictureBox.Name = "InfoPictureBox";
            this.InfoPictureBox.Size = new System.Drawing.Size(20, 20);
            this.InfoPictureBox.TabIndex = 98;
            this.InfoPictureBox.TabStop = false;
            // 
            // VirtualDeviceLabel
            // 
            this.VirtualDeviceLabel.Location = new System.Drawing.Point(560, 102);
            this.VirtualDeviceLabel.Name = "VirtualDeviceLabel";
            this.VirtualDeviceLabel.Size = new System.Drawing.Size(100, 20);
            this.VirtualDeviceLabel.TabIndex = 99;
            this.VirtualDeviceLabel.Text = "Virtual device:";
            // 
            // VirtualDeviceTextBox
            // 
            this.VirtualDeviceTextBox.Location = new System.Drawing.Point(665, 100);
            this.VirtualDeviceTextBox.Name = "VirtualDeviceTextBox";
            this.VirtualDeviceTextBox.Size = new System.Drawing.Size(200, 24);
            this.VirtualDeviceTextBox.TabIndex = 100;
            // 
            // JuniperDiscovery_Panel
            // 
            this.JuniperDiscovery_Panel.Controls.Add(this.DiscoveryOptionsLabel);
            this.JuniperDiscovery_Panel.Controls.Add(this.AllRadioButton);
            this.JuniperDiscovery_Panel.Controls.Add(this.NoInterfaceRadioButton);
            this.JuniperDiscovery_Panel.Controls.Add(this.UplinksOnlyRadioButton);
            this.JuniperDiscovery_Panel.Location = new System.Drawing.Point(560, 130);
            this.JuniperDiscovery_Panel.Name = "JuniperDiscovery_Panel";
            this.JuniperDiscovery_Panel.Size = new System.Drawing.Size(410, 30);
            this.JuniperDiscovery_Panel.TabIndex = 101;
            // 
            // DiscoveryOptionsLabel
            // 
            this.DiscoveryOptionsLabel.Location = new System.Drawing.Point(0, 6);
            this.DiscoveryOptionsLabel.Name = "DiscoveryOptionsLabel";
            this.DiscoveryOptionsLabel.Size = new System.Drawing.Size(110, 20);
            this.DiscoveryOptionsLabel.TabIndex = 102;
            this.DiscoveryOptionsLabel.Text = "Discovery options:";
            // 
            // AllRadioButton
            // 
            this.AllRadioButton.Location = new System.Drawing.Point(115, 3);
            this.AllRadioButton.Name = "AllRadioButton";
            this.AllRadioButton.Size = new System.Drawing.Size(90, 24);
            this.AllRadioButton.TabIndex = 103;
            this.AllRadioButton.Text = "All";
            this.AllRadioButton.UseVisualStyleBackColor = true;
            // 
            // NoInterfaceRadioButton
            // 
            this.NoInterfaceRadioButton.Location = new System.Drawing.Point(210, 3);
            this.NoInterfaceRadioButton.Name = "NoInterfaceRadioButton";
            this.NoInterfaceRadioButton.Size = new System.Drawing.Size(100, 24);
            this.NoInterfaceRadioButton.TabIndex = 104;
            this.NoInterfaceRadioButton.Text = "No interfaces";
            this.NoInterfaceRadioButton.UseVisualStyleBackColor = true;
            // 
            // UplinksOnlyRadioButton
            // 
            this.UplinksOnlyRadioButton.Location = new System.Drawing.Point(315, 3);
            this.UplinksOnlyRadioButton.Name = "UplinksOnlyRadioButton";
            this.UplinksOnlyRadioButton.Size = new System.Drawing.Size(90, 24);
            this.UplinksOnlyRadioButton.TabIndex = 105;
            this.UplinksOnlyRadioButton.Text = "Uplinks only";
            this.UplinksOnlyRadioButton.UseVisualStyleBackColor = true;
            // 
            // UploadCsvButton
            // 
            this.UploadCsvButton.Location = new System.Drawing.Point(560, 165);
            this.UploadCsvButton.Name = "UploadCsvButton";
            this.UploadCsvButton.Size = new System.Drawing.Size(140, 30);
            this.UploadCsvButton.TabIndex = 106;
            this.UploadCsvButton.Text = "Upload CSV";
            this.UploadCsvButton.UseVisualStyleBackColor = true;
            this.UploadCsvButton.Click += new System.EventHandler(this.UploadCsvButton_Click);
            // 
            // InfoPictureBoxCSVUpload
            // 
            this.InfoPictureBoxCSVUpload.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.InfoPictureBoxCSVUpload.Location = new System.Drawing.Point(705, 170);
            this.InfoPictureBoxCSVUpload.Name = "InfoPictureBoxCSVUpload";
            this.InfoPictureBoxCSVUpload.Size = new System.Drawing.Size(20, 20);
            this.InfoPictureBoxCSVUpload.TabIndex = 107;
            this.InfoPictureBoxCSVUpload.TabStop = false;
            // 
            // MarkAllServersDiscover
            // 
            this.MarkAllServersDiscover.Location = new System.Drawing.Point(735, 168);
            this.MarkAllServersDiscover.Name = "MarkAllServersDiscover";
            this.MarkAllServersDiscover.Size = new System.Drawing.Size(150, 24);
            this.MarkAllServersDiscover.TabIndex = 108;
            this.MarkAllServersDiscover.Text = "Select all";
            this.MarkAllServersDiscover.UseVisualStyleBackColor = true;
            // 
            // DiscoverDataGridView
            // 
            this.DiscoverDataGridView.AllowUserToAddRows = false;
            this.DiscoverDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DiscoverDataGridView.Location = new System.Drawing.Point(560, 200);
            this.DiscoverDataGridView.Name = "DiscoverDataGridView";
            this.DiscoverDataGridView.Size = new System.Drawing.Size(410, 140);
            this.DiscoverDataGridView.TabIndex = 109;
            // 
            // DiscoveryDetailsLabel
            // 
            this.DiscoveryDetailsLabel.Location = new System.Drawing.Point(560, 347);
            this.DiscoveryDetailsLabel.Name = "DiscoveryDetailsLabel";
            this.DiscoveryDetailsLabel.Size = new System.Drawing.Size(200, 20);
            this.DiscoveryDetailsLabel.TabIndex = 110;
            this.DiscoveryDetailsLabel.Text = "Discovery details:";
            // 
            // DiscoveryProgressBar
            // 
            this.DiscoveryProgressBar.Location = new System.Drawing.Point(770, 347);
            this.DiscoveryProgressBar.Name = "DiscoveryProgressBar";
            this.DiscoveryProgressBar.Size = new System.Drawing.Size(200, 18);
            this.DiscoveryProgressBar.TabIndex = 111;
            // 
            // DiscoveryDetailsTextBox
            // 
            this.DiscoveryDetailsTextBox.Multiline = true;
            this.DiscoveryDetailsTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.DiscoveryDetailsTextBox.ReadOnly = true;
            this.DiscoveryDetailsTextBox.Location = new System.Drawing.Point(560, 370);
            this.DiscoveryDetailsTextBox.Name = "DiscoveryDetailsTextBox";
            this.DiscoveryDetailsTextBox.Size = new System.Drawing.Size(410, 118);
            this.DiscoveryDetailsTextBox.TabIndex = 112;
            // 
            // ConfigCheck_button
            // 
            this.ConfigCheck_button.BackgroundImage = global::MellaBex.Form.Properties.Resources.blue;
            this.ConfigCheck_button.Location = new System.Drawing.Point(560, 495);
            this.ConfigCheck_button.Name = "ConfigCheck_button";
            this.ConfigCheck_button.Size = new System.Drawing.Size(100, 35);
            this.ConfigCheck_button.TabIndex = 113;
            this.ConfigCheck_button.Text = "Config Check";
            this.ConfigCheck_button.UseVisualStyleBackColor = true;
            this.ConfigCheck_button.Click += new System.EventHandler(this.ConfigCheck_button_Click);
            this.ConfigCheck_button.EnabledChanged += new System.EventHandler(this.config_checkButton_EnabledChanged);
            this.ConfigCheck_button.Paint += new System.Windows.Forms.PaintEventHandler(this.config_checkButton_Paint);
            // 
            // DiscoveryApplyButton
            // 
            this.DiscoveryApplyButton.Location = new System.Drawing.Point(665, 495);
            this.DiscoveryApplyButton.Name = "DiscoveryApplyButton";
            this.DiscoveryApplyButton.Size = new System.Drawing.Size(100, 35);
            this.DiscoveryApplyButton.TabIndex = 114;
            this.DiscoveryApplyButton.Text = "Apply";
            this.DiscoveryApplyButton.UseVisualStyleBackColor = true;
            this.DiscoveryApplyButton.Click += new System.EventHandler(this.DiscoveryApplyButton_Click);
            // 
            // DiscoverButton
            // 
            this.DiscoverButton.Location = new System.Drawing.Point(770, 495);
            this.DiscoverButton.Name = "DiscoverButton";
            this.DiscoverButton.Size = new System.Drawing.Size(100, 35);
            this.DiscoverButton.TabIndex = 115;
            this.DiscoverButton.Text = "Discover";
            this.DiscoverButton.UseVisualStyleBackColor = true;
            this.DiscoverButton.Click += new System.EventHandler(this.DiscoverButton_Click);
            // 
            // CancelButtonDiscovery
            // 
            this.CancelButtonDiscovery.Location = new System.Drawing.Point(875, 495);
            this.CancelButtonDiscovery.Name = "CancelButtonDiscovery";
            this.CancelButtonDiscovery.Size = new System.Drawing.Size(95, 35);
            this.CancelButtonDiscovery.TabIndex = 116;
            this.CancelButtonDiscovery.Text = "Cancel";
            this.CancelButtonDiscovery.UseVisualStyleBackColor = true;
            this.CancelButtonDiscovery.Click += new System.EventHandler(this.CancelButtonDiscovery_Click);
            // 
            // InstallServiceButton
            // 
            this.InstallServiceButton.Location = new System.Drawing.Point(560, 537);
            this.InstallServiceButton.Name = "InstallServiceButton";
            this.InstallServiceButton.Size = new System.Drawing.Size(100, 35);
            this.InstallServiceButton.TabIndex = 117;
            this.InstallServiceButton.Text = "Install Service";
            this.InstallServiceButton.UseVisualStyleBackColor = true;
            this.InstallServiceButton.Click += new System.EventHandler(this.InstallServiceButton_Click);
            // 
            // StartServiceButton
            // 
            this.StartServiceButton.Location = new System.Drawing.Point(665, 537);
            this.StartServiceButton.Name = "StartServiceButton";
            this.StartServiceButton.Size = new System.Drawing.Size(100, 35);
            this.StartServiceButton.TabIndex = 118;
            this.StartServiceButton.Text = "Start Service";
            this.StartServiceButton.UseVisualStyleBackColor = true;
            this.StartServiceButton.Click += new System.EventHandler(this.StartServiceButton_Click);
            // 
            // InsightsDiscovery
            // 
            this.InsightsDiscovery.BackgroundImage = global::MellaBex.Form.Properties.Resources.blue;
            this.InsightsDiscovery.Location = new System.Drawing.Point(770, 537);
            this.InsightsDiscovery.Name = "InsightsDiscovery";
            this.InsightsDiscovery.Size = new System.Drawing.Size(100, 35);
            this.InsightsDiscovery.TabIndex = 119;
            this.InsightsDiscovery.Text = "Discover Insights";
            this.InsightsDiscovery.UseVisualStyleBackColor = true;
            this.InsightsDiscovery.Click += new System.EventHandler(this.InsightsDiscovery_Click);
            this.InsightsDiscovery.EnabledChanged += new System.EventHandler(this.InsightsDiscovery_EnabledChanged);
            this.InsightsDiscovery.Paint += new System.Windows.Forms.PaintEventHandler(this.InsightsDiscovery_Paint);
            // 
            // UpdateButton
            // 
            this.UpdateButton.Location = new System.Drawing.Point(875, 537);
            this.UpdateButton.Name = "UpdateButton";
            this.UpdateButton.Size = new System.Drawing.Size(70, 35);
            this.UpdateButton.TabIndex = 120;
            this.UpdateButton.Text = "Update";
            this.UpdateButton.UseVisualStyleBackColor = true;
            // 
            // UpdateButtonInfoBox
            // 
            this.UpdateButtonInfoBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.UpdateButtonInfoBox.Location = new System.Drawing.Point(950, 544);
            this.UpdateButtonInfoBox.Name = "UpdateButtonInfoBox";
            this.UpdateButtonInfoBox.Size = new System.Drawing.Size(20, 20);
            this.UpdateButtonInfoBox.TabIndex = 121;
            this.UpdateButtonInfoBox.TabStop = false;
            // 
            // PolicyLabel
            // 
            this.PolicyLabel.Location = new System.Drawing.Point(10, 12);
            this.PolicyLabel.Name = "PolicyLabel";
            this.PolicyLabel.Size = new System.Drawing.Size(300, 20);
            this.PolicyLabel.TabIndex = 122;
            this.PolicyLabel.Text = "Monitoring policies:";
            // 
            // PolicyCheckedListBox
            // 
            this.PolicyCheckedListBox.Location = new System.Drawing.Point(10, 40);
            this.PolicyCheckedListBox.Name = "PolicyCheckedListBox";
            this.PolicyCheckedListBox.Size = new System.Drawing.Size(300, 440);
            this.PolicyCheckedListBox.TabIndex = 123;
            // 
            // SearchLabel
            // 
            this.SearchLabel.Location = new System.Drawing.Point(320, 12);
            this.SearchLabel.Name = "SearchLabel";
            this.SearchLabel.Size = new System.Drawing.Size(60, 20);
            this.SearchLabel.TabIndex = 124;
            this.SearchLabel.Text = "Search:";
            // 
            // SearchBox
            // 
            this.SearchBox.Location = new System.Drawing.Point(385, 10);
            this.SearchBox.Name = "SearchBox";
            this.SearchBox.Size = new System.Drawing.Size(250, 24);
            this.SearchBox.TabIndex = 125;
            // 
            // NotContainsCheckBox
            // 
            this.NotContainsCheckBox.Location = new System.Drawing.Point(645, 10);
            this.NotContainsCheckBox.Name = "NotContainsCheckBox";
            this.NotContainsCheckBox.Size = new System.Drawing.Size(110, 24);
            this.NotContainsCheckBox.TabIndex = 126;
            this.NotContainsCheckBox.Text = "Not contains";
            this.NotContainsCheckBox.UseVisualStyleBackColor = true;
            // 
            // SelectAllcheckBox
            // 
            this.SelectAllcheckBox.Location = new System.Drawing.Point(760, 10);
            this.SelectAllcheckBox.Name = "SelectAllcheckBox";
            this.SelectAllcheckBox.Size = new System.Drawing.Size(100, 24);
            this.SelectAllcheckBox.TabIndex = 127;
            this.SelectAllcheckBox.Text = "Select all";
            this.SelectAllcheckBox.UseVisualStyleBackColor = true;
            // 
            // SelectAllFilteredCheckbox
            // 
            this.SelectAllFilteredCheckbox.Location = new System.Drawing.Point(860, 10);
            this.SelectAllFilteredCheckbox.Name = "SelectAllFilteredCheckbox";
            this.SelectAllFilteredCheckbox.Size = new System.Drawing.Size(115, 24);
            this.SelectAllFilteredCheckbox.TabIndex = 128;
            this.SelectAllFilteredCheckbox.Text = "Select filtered";
            this.SelectAllFilteredCheckbox.UseVisualStyleBackColor = true;
            // 
            // CsvVisualizationDataSet
            // 
            this.CsvVisualizationDataSet.AllowUserToAddRows = false;
            this.CsvVisualizationDataSet.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.CsvVisualizationDataSet.Location = new System.Drawing.Point(320, 40);
            this.CsvVisualizationDataSet.Name = "CsvVisualizationDataSet";
            this.CsvVisualizationDataSet.Size = new System.Drawing.Size(655, 440);
            this.CsvVisualizationDataSet.TabIndex = 129;
            // 
            // ShowPolicyButton
            // 
            this.ShowPolicyButton.Location = new System.Drawing.Point(10, 490);
            this.ShowPolicyButton.Name = "ShowPolicyButton";
            this.ShowPolicyButton.Size = new System.Drawing.Size(140, 35);
            this.ShowPolicyButton.TabIndex = 130;
            this.ShowPolicyButton.Text = "Show Policy";
            this.ShowPolicyButton.UseVisualStyleBackColor = true;
            // 
            // AdditionalSensorsButton
            // 
            this.AdditionalSensorsButton.BackgroundImage = global::MellaBex.Form.Properties.Resources.blue;
            this.AdditionalSensorsButton.Location = new System.Drawing.Point(650, 490);
            this.AdditionalSensorsButton.Name = "AdditionalSensorsButton";
            this.AdditionalSensorsButton.Size = new System.Drawing.Size(160, 35);
            this.AdditionalSensorsButton.TabIndex = 131;
            this.AdditionalSensorsButton.Text = "Advanced Sensors";
            this.AdditionalSensorsButton.UseVisualStyleBackColor = true;
            this.AdditionalSensorsButton.Click += new System.EventHandler(this.AdditionalSensorsButton_Click);
            this.AdditionalSensorsButton.Paint += new System.Windows.Forms.PaintEventHandler(this.AdditionalDiscoveryButton_Paint);
            this.AdditionalSensorsButton.EnabledChanged += new System.EventHandler(this.AdditionalDiscoveryButton_EnabledChanged);
            // 
            // DiscoveryResultApplyButton
            // 
            this.DiscoveryResultApplyButton.BackgroundImage = global::MellaBex.Form.Properties.Resources.blue;
            this.DiscoveryResultApplyButton.Location = new System.Drawing.Point(820, 490);
            this.DiscoveryResultApplyButton.Name = "DiscoveryResultApplyButton";
            this.DiscoveryResultApplyButton.Size = new System.Drawing.Size(150, 35);
            this.DiscoveryResultApplyButton.TabIndex = 132;
            this.DiscoveryResultApplyButton.Text = "Apply";
            this.DiscoveryResultApplyButton.UseVisualStyleBackColor = true;
            this.DiscoveryResultApplyButton.EnabledChanged += new System.EventHandler(this.DiscoveryResultApply_EnabledChanged);
            this.DiscoveryResultApplyButton.Paint += new System.Windows.Forms.PaintEventHandler(this.DiscoveryResultApply_Paint);
            // 
            // VmDiscoveryLabel
            // 
            this.VmDiscoveryLabel.Location = new System.Drawing.Point(10, 12);
            this.VmDiscoveryLabel.Name = "VmDiscoveryLabel";
            this.VmDiscoveryLabel.Size = new System.Drawing.Size(500, 20);
            this.VmDiscoveryLabel.TabIndex = 133;
            this.VmDiscoveryLabel.Text = "Choose the discovered devices to add:";
            // 
            // VmDiscoveryCheckboxList
            // 
            this.VmDiscoveryCheckboxList.Location = new System.Drawing.Point(10, 40);
            this.VmDiscoveryCheckboxList.Name = "VmDiscoveryCheckboxList";
            this.VmDiscoveryCheckboxList.Size = new System.Drawing.Size(500, 400);
            this.VmDiscoveryCheckboxList.TabIndex = 134;
            // 
            // SelectAllCheckBoxVmDiscovery
            // 
            this.SelectAllCheckBoxVmDiscovery.Location = new System.Drawing.Point(10, 450);
            this.SelectAllCheckBoxVmDiscovery.Name = "SelectAllCheckBoxVmDiscovery";
            this.SelectAllCheckBoxVmDiscovery.Size = new System.Drawing.Size(150, 24);
            this.SelectAllCheckBoxVmDiscovery.TabIndex = 135;
            this.SelectAllCheckBoxVmDiscovery.Text = "Select all";
            this.SelectAllCheckBoxVmDiscovery.UseVisualStyleBackColor = true;
            this.SelectAllCheckBoxVmDiscovery.CheckedChanged += new System.EventHandler(this.SelectAllCheckBoxVmDiscovery_CheckedChanged);
            // 
            // VmDiscoveryTabApply
            // 
            this.VmDiscoveryTabApply.BackgroundImage = global::MellaBex.Form.Properties.Resources.blue;
            this.VmDiscoveryTabApply.Location = new System.Drawing.Point(820, 490);
            this.VmDiscoveryTabApply.Name = "VmDiscoveryTabApply";
            this.VmDiscoveryTabApply.Size = new System.Drawing.Size(150, 35);
            this.VmDiscoveryTabApply.TabIndex = 136;
            this.VmDiscoveryTabApply.Text = "Apply";
            this.VmDiscoveryTabApply.UseVisualStyleBackColor = true;
            this.VmDiscoveryTabApply.Click += new System.EventHandler(this.AutoDiscoveryTabApply_Click);
            this.VmDiscoveryTabApply.EnabledChanged += new System.EventHandler(this.vmDiscoveryApply_EnabledChanged);
            this.VmDiscoveryTabApply.Paint += new System.Windows.Forms.PaintEventHandler(this.vmDiscoveryApply_Paint);
            // 
            // InfoBoxManipulation
            // 
            this.InfoBoxManipulation.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.InfoBoxManipulation.Location = new System.Drawing.Point(10, 12);
            this.InfoBoxManipulation.Name = "InfoBoxManipulation";
            this.InfoBoxManipulation.Size = new System.Drawing.Size(20, 20);
            this.InfoBoxManipulation.TabIndex = 137;
            this.InfoBoxManipulation.TabStop = false;
            // 
            // ManipulationInfoLabel
            // 
            this.ManipulationInfoLabel.Location = new System.Drawing.Point(35, 12);
            this.ManipulationInfoLabel.Name = "ManipulationInfoLabel";
            this.ManipulationInfoLabel.Size = new System.Drawing.Size(600, 20);
            this.ManipulationInfoLabel.TabIndex = 138;
            this.ManipulationInfoLabel.Text = "Set the scan interval of each group";
            // 
            // PressNextLabelGroupsSettings
            // 
            this.PressNextLabelGroupsSettings.Location = new System.Drawing.Point(10, 40);
            this.PressNextLabelGroupsSettings.Name = "PressNextLabelGroupsSettings";
            this.PressNextLabelGroupsSettings.Size = new System.Drawing.Size(600, 20);
            this.PressNextLabelGroupsSettings.TabIndex = 139;
            this.PressNextLabelGroupsSettings.Text = "Press Next to continue";
            // 
            // GroupsDataGridView
            // 
            this.GroupsDataGridView.AllowUserToAddRows = false;
            this.GroupsDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GroupsDataGridView.Location = new System.Drawing.Point(10, 70);
            this.GroupsDataGridView.Name = "GroupsDataGridView";
            this.GroupsDataGridView.Size = new System.Drawing.Size(960, 410);
            this.GroupsDataGridView.TabIndex = 140;
            // 
            // GroupsManipulationApply
            // 
            this.GroupsManipulationApply.BackgroundImage = global::MellaBex.Form.Properties.Resources.blue;
            this.GroupsManipulationApply.Location = new System.Drawing.Point(820, 490);
            this.GroupsManipulationApply.Name = "GroupsManipulationApply";
            this.GroupsManipulationApply.Size = new System.Drawing.Size(150, 35);
            this.GroupsManipulationApply.TabIndex = 141;
            this.GroupsManipulationApply.Text = "Apply";
            this.GroupsManipulationApply.UseVisualStyleBackColor = true;
            this.GroupsManipulationApply.Click += new System.EventHandler(this.GroupsManipulationApply_Click);
            this.GroupsManipulationApply.EnabledChanged += new System.EventHandler(this.GroupManipulationApply_EnabledChanged);
            this.GroupsManipulationApply.Paint += new System.Windows.Forms.PaintEventHandler(this.GroupManipulationApply_Paint);
            // 
            // PRTGPanel
            // 
            this.PRTGPanel.Controls.Add(this.PRTGServerLabel);
            this.PRTGPanel.Controls.Add(this.ServerTextBox);
            this.PRTGPanel.Controls.Add(this.PrtgServerPictureBox);
            this.PRTGPanel.Controls.Add(this.PrtgPortLabel);
            this.PRTGPanel.Controls.Add(this.PortTextBox);
            this.PRTGPanel.Controls.Add(this.PrtgPortPictureBox);
            this.PRTGPanel.Controls.Add(this.PrtgUserLabel);
            this.PRTGPanel.Controls.Add(this.UsertextBox);
            this.PRTGPanel.Controls.Add(this.PrtgUserNamePictureBox);
            this.PRTGPanel.Controls.Add(this.PasswordHashLabel);
            this.PRTGPanel.Controls.Add(this.PasswordRadioButton);
            this.PRTGPanel.Controls.Add(this.PasswordHashTextBox);
            this.PRTGPanel.Controls.Add(this.AddToPRTGShowPassword);
            this.PRTGPanel.Controls.Add(this.PictureBoxPasshash);
            this.PRTGPanel.Controls.Add(this.PasshashRadioButton);
            this.PRTGPanel.Controls.Add(this.PassHashTextBox);
            this.PRTGPanel.Controls.Add(this.AddToPrtgShowPasshash);
            this.PRTGPanel.Controls.Add(this.PasshashPictureBox);
            this.PRTGPanel.Controls.Add(this.label14);
            this.PRTGPanel.Controls.Add(this.HttpsConnectionLabel);
            this.PRTGPanel.Controls.Add(this.HttpsComboBox);
            this.PRTGPanel.Controls.Add(this.HttpsPictureBox);
            this.PRTGPanel.Controls.Add(this.PrtgGroupLabel);
            this.PRTGPanel.Controls.Add(this.PrtgGroupTextBox);
            this.PRTGPanel.Controls.Add(this.OptionalLabel);
            this.PRTGPanel.Controls.Add(this.PrtgGroupPictureBox);
            this.PRTGPanel.Controls.Add(this.SubGroupLabel);
            this.PRTGPanel.Controls.Add(this.SubGroupTextBox);
            this.PRTGPanel.Controls.Add(this.OptionalLabel2);
            this.PRTGPanel.Controls.Add(this.PrtgSubGroupAzure);
            this.PRTGPanel.Location = new System.Drawing.Point(10, 5);
            this.PRTGPanel.Name = "PRTGPanel";
            this.PRTGPanel.Size = new System.Drawing.Size(480, 300);
            this.PRTGPanel.TabIndex = 142;
            // 
            // PRTGServerLabel
            // 
            this.PRTGServerLabel.Location = new System.Drawing.Point(5, 7);
            this.PRTGServerLabel.Name = "PRTGServerLabel";
            this.PRTGServerLabel.Size = new System.Drawing.Size(115, 20);
            this.PRTGServerLabel.TabIndex = 143;
            this.PRTGServerLabel.Text = "PRTG server:";
            // 
            // ServerTextBox
            // 
            this.ServerTextBox.Location = new System.Drawing.Point(125, 5);
            this.ServerTextBox.Name = "ServerTextBox";
            this.ServerTextBox.Size = new System.Drawing.Size(250, 24);
            this.ServerTextBox.TabIndex = 144;
            this.ServerTextBox.TextChanged += new System.EventHandler(this.PrtgServer_TextChanged);
            // 
            // PrtgServerPictureBox
            // 
            this.PrtgServerPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PrtgServerPictureBox.Location = new System.Drawing.Point(445, 7);
            this.PrtgServerPictureBox.Name = "PrtgServerPictureBox";
            this.PrtgServerPictureBox.Size = new System.Drawing.Size(20, 20);
            this.PrtgServerPictureBox.TabIndex = 145;
            this.PrtgServerPictureBox.TabStop = false;
            // 
            // PrtgPortLabel
            // 
            this.PrtgPortLabel.Location = new System.Drawing.Point(5, 36);
            this.PrtgPortLabel.Name = "PrtgPortLabel";
            this.PrtgPortLabel.Size = new System.Drawing.Size(115, 20);
            this.PrtgPortLabel.TabIndex = 146;
            this.PrtgPortLabel.Text = "Port:";
            // 
            // PortTextBox
            // 
            this.PortTextBox.Location = new System.Drawing.Point(125, 34);
            this.PortTextBox.Name = "PortTextBox";
            this.PortTextBox.Size = new System.Drawing.Size(250, 24);
            this.PortTextBox.TabIndex = 147;
            // 
            // PrtgPortPictureBox
            // 
            this.PrtgPortPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PrtgPortPictureBox.Location = new System.Drawing.Point(445, 36);
            this.PrtgPortPictureBox.Name = "PrtgPortPictureBox";
            this.PrtgPortPictureBox.Size = new System.Drawing.Size(20, 20);
            this.PrtgPortPictureBox.TabIndex = 148;
            this.PrtgPortPictureBox.TabStop = false;
            // 
            // PrtgUserLabel
            // 
            this.PrtgUserLabel.Location = new System.Drawing.Point(5, 65);
            this.PrtgUserLabel.Name = "PrtgUserLabel";
            this.PrtgUserLabel.Size = new System.Drawing.Size(115, 20);
            this.PrtgUserLabel.TabIndex = 149;
            this.PrtgUserLabel.Text = "User:";
            // 
            // UsertextBox
            // 
            this.UsertextBox.Location = new System.Drawing.Point(125, 63);
            this.UsertextBox.Name = "UsertextBox";
            this.UsertextBox.Size = new System.Drawing.Size(250, 24);
            this.UsertextBox.TabIndex = 150;
            // 
            // PrtgUserNamePictureBox
            // 
            this.PrtgUserNamePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PrtgUserNamePictureBox.Location = new System.Drawing.Point(445, 65);
            this.PrtgUserNamePictureBox.Name = "PrtgUserNamePictureBox";
            this.PrtgUserNamePictureBox.Size = new System.Drawing.Size(20, 20);
            this.PrtgUserNamePictureBox.TabIndex = 151;
            this.PrtgUserNamePictureBox.TabStop = false;
            // 
            // PasswordHashLabel
            // 
            this.PasswordHashLabel.Location = new System.Drawing.Point(5, 94);
            this.PasswordHashLabel.Name = "PasswordHashLabel";
            this.PasswordHashLabel.Size = new System.Drawing.Size(115, 20);
            this.PasswordHashLabel.TabIndex = 152;
            this.PasswordHashLabel.Text = "Authentication:";
            // 
            // PasswordRadioButton
            // 
            this.PasswordRadioButton.Location = new System.Drawing.Point(5, 121);
            this.PasswordRadioButton.Name = "PasswordRadioButton";
            this.PasswordRadioButton.Size = new System.Drawing.Size(115, 24);
            this.PasswordRadioButton.TabIndex = 153;
            this.PasswordRadioButton.Text = "Password";
            this.PasswordRadioButton.UseVisualStyleBackColor = true;
            this.PasswordRadioButton.CheckedChanged += new System.EventHandler(this.PasswordRadioButton_CheckedChanged);
            // 
            // PasswordHashTextBox
            // 
            this.PasswordHashTextBox.Location = new System.Drawing.Point(125, 121);
            this.PasswordHashTextBox.Name = "PasswordHashTextBox";
            this.PasswordHashTextBox.Size = new System.Drawing.Size(250, 24);
            this.PasswordHashTextBox.TabIndex = 154;
            this.PasswordHashTextBox.UseSystemPasswordChar = true;
            // 
            // AddToPRTGShowPassword
            // 
            this.AddToPRTGShowPassword.Location = new System.Drawing.Point(380, 123);
            this.AddToPRTGShowPassword.Name = "AddToPRTGShowPassword";
            this.AddToPRTGShowPassword.Size = new System.Drawing.Size(60, 20);
            this.AddToPRTGShowPassword.TabIndex = 155;
            this.AddToPRTGShowPassword.Text = "Show";
            this.AddToPRTGShowPassword.UseVisualStyleBackColor = true;
            this.AddToPRTGShowPassword.CheckedChanged += new System.EventHandler(this.AddToPRTGShowPassword_CheckedChanged);
            // 
            // PictureBoxPasshash
            // 
            this.PictureBoxPasshash.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PictureBoxPasshash.Location = new System.Drawing.Point(445, 123);
            this.PictureBoxPasshash.Name = "PictureBoxPasshash";
            this.PictureBoxPasshash.Size = new System.Drawing.Size(20, 20);
            this.PictureBoxPasshash.TabIndex = 156;
            this.PictureBoxPasshash.TabStop = false;
            // 
            // PasshashRadioButton
            // 
            this.PasshashRadioButton.Location = new System.Drawing.Point(5, 150);
            this.PasshashRadioButton.Name = "PasshashRadioButton";
            this.PasshashRadioButton.Size = new System.Drawing.Size(115, 24);
            this.PasshashRadioButton.TabIndex = 157;
            this.PasshashRadioButton.Text = "Passhash";
            this.PasshashRadioButton.UseVisualStyleBackColor = true;
            this.PasshashRadioButton.CheckedChanged += new System.EventHandler(this.PassHashRadioButton_CheckedChanged);
            // 
            // PassHashTextBox
            // 
            this.PassHashTextBox.Location = new System.Drawing.Point(125, 150);
            this.PassHashTextBox.Name = "PassHashTextBox";
            this.PassHashTextBox.Size = new System.Drawing.Size(250, 24);
            this.PassHashTextBox.TabIndex = 158;
            this.PassHashTextBox.UseSystemPasswordChar = true;
            // 
            // AddToPrtgShowPasshash
            // 
            this.AddToPrtgShowPasshash.Location = new System.Drawing.Point(380, 152);
            this.AddToPrtgShowPasshash.Name = "AddToPrtgShowPasshash";
            this.AddToPrtgShowPasshash.Size = new System.Drawing.Size(60, 20);
            this.AddToPrtgShowPasshash.TabIndex = 159;
            this.AddToPrtgShowPasshash.Text = "Show";
            this.AddToPrtgShowPasshash.UseVisualStyleBackColor = true;
            this.AddToPrtgShowPasshash.CheckedChanged += new System.EventHandler(this.AddToPrtgShowPasshash_CheckedChanged);
            // 
            // PasshashPictureBox
            // 
            this.PasshashPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PasshashPictureBox.Location = new System.Drawing.Point(445, 152);
            this.PasshashPictureBox.Name = "PasshashPictureBox";
            this.PasshashPictureBox.Size = new System.Drawing.Size(20, 20);
            this.PasshashPictureBox.TabIndex = 160;
            this.PasshashPictureBox.TabStop = false;
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(125, 177);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(340, 20);
            this.label14.TabIndex = 161;
            this.label14.Text = "A my-prtg.com server takes a passhash";
            // 
            // HttpsConnectionLabel
            // 
            this.HttpsConnectionLabel.Location = new System.Drawing.Point(5, 204);
            this.HttpsConnectionLabel.Name = "HttpsConnectionLabel";
            this.HttpsConnectionLabel.Size = new System.Drawing.Size(115, 20);
            this.HttpsConnectionLabel.TabIndex = 162;
            this.HttpsConnectionLabel.Text = "HTTPS:";
            // 
            // HttpsComboBox
            // 
            this.HttpsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.HttpsComboBox.Location = new System.Drawing.Point(125, 202);
            this.HttpsComboBox.Name = "HttpsComboBox";
            this.HttpsComboBox.Size = new System.Drawing.Size(120, 24);
            this.HttpsComboBox.TabIndex = 163;
            // 
            // HttpsPictureBox
            // 
            this.HttpsPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.HttpsPictureBox.Location = new System.Drawing.Point(445, 204);
            this.HttpsPictureBox.Name = "HttpsPictureBox";
            this.HttpsPictureBox.Size = new System.Drawing.Size(20, 20);
            this.HttpsPictureBox.TabIndex = 164;
            this.HttpsPictureBox.TabStop = false;
            // 
            // PrtgGroupLabel
            // 
            this.PrtgGroupLabel.Location = new System.Drawing.Point(5, 233);
            this.PrtgGroupLabel.Name = "PrtgGroupLabel";
            this.PrtgGroupLabel.Size = new System.Drawing.Size(115, 20);
            this.PrtgGroupLabel.TabIndex = 165;
            this.PrtgGroupLabel.Text = "Target group:";
            // 
            // PrtgGroupTextBox
            // 
            this.PrtgGroupTextBox.Location = new System.Drawing.Point(125, 231);
            this.PrtgGroupTextBox.Name = "PrtgGroupTextBox";
            this.PrtgGroupTextBox.Size = new System.Drawing.Size(250, 24);
            this.PrtgGroupTextBox.TabIndex = 166;
            // 
            // OptionalLabel
            // 
            this.OptionalLabel.Location = new System.Drawing.Point(380, 233);
            this.OptionalLabel.Name = "OptionalLabel";
            this.OptionalLabel.Size = new System.Drawing.Size(60, 20);
            this.OptionalLabel.TabIndex = 167;
            this.OptionalLabel.Text = "(optional)";
            // 
            // PrtgGroupPictureBox
            // 
            this.PrtgGroupPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PrtgGroupPictureBox.Location = new System.Drawing.Point(445, 233);
            this.PrtgGroupPictureBox.Name = "PrtgGroupPictureBox";
            this.PrtgGroupPictureBox.Size = new System.Drawing.Size(20, 20);
            this.PrtgGroupPictureBox.TabIndex = 168;
            this.PrtgGroupPictureBox.TabStop = false;
            // 
            // SubGroupLabel
            // 
            this.SubGroupLabel.Location = new System.Drawing.Point(5, 262);
            this.SubGroupLabel.Name = "SubGroupLabel";
            this.SubGroupLabel.Size = new System.Drawing.Size(115, 20);
            this.SubGroupLabel.TabIndex = 169;
            this.SubGroupLabel.Text = "Sub group:";
            // 
            // SubGroupTextBox
            // 
            this.SubGroupTextBox.Location = new System.Drawing.Point(125, 260);
            this.SubGroupTextBox.Name = "SubGroupTextBox";
            this.SubGroupTextBox.Size = new System.Drawing.Size(250, 24);
            this.SubGroupTextBox.TabIndex = 170;
            // 
            // OptionalLabel2
            // 
            this.OptionalLabel2.Location = new System.Drawing.Point(380, 262);
            this.OptionalLabel2.Name = "OptionalLabel2";
            this.OptionalLabel2.Size = new System.Drawing.Size(60, 20);
            this.OptionalLabel2.TabIndex = 171;
            this.OptionalLabel2.Text = "(optional)";
            // 
            // PrtgSubGroupAzure
            // 
            this.PrtgSubGroupAzure.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PrtgSubGroupAzure.Location = new System.Drawing.Point(445, 262);
            this.PrtgSubGroupAzure.Name = "PrtgSubGroupAzure";
            this.PrtgSubGroupAzure.Size = new System.Drawing.Size(20, 20);
            this.PrtgSubGroupAzure.TabIndex = 172;
            this.PrtgSubGroupAzure.TabStop = false;
            // 
            // InfluxDBPanel
            // 
            this.InfluxDBPanel.Controls.Add(this.InfluxLabel);
            this.InfluxDBPanel.Controls.Add(this.label11);
            this.InfluxDBPanel.Controls.Add(this.URLTextBox);
            this.InfluxDBPanel.Controls.Add(this.label10);
            this.InfluxDBPanel.Controls.Add(this.TokenTextBox);
            this.InfluxDBPanel.Controls.Add(this.label9);
            this.InfluxDBPanel.Controls.Add(this.OrganizationTextBox);
            this.InfluxDBPanel.Controls.Add(this.label8);
            this.InfluxDBPanel.Controls.Add(this.BucketTextBox);
            this.InfluxDBPanel.Location = new System.Drawing.Point(10, 310);
            this.InfluxDBPanel.Name = "InfluxDBPanel";
            this.InfluxDBPanel.Size = new System.Drawing.Size(480, 155);
            this.InfluxDBPanel.TabIndex = 173;
            // 
            // InfluxLabel
            // 
            this.InfluxLabel.Location = new System.Drawing.Point(5, 5);
            this.InfluxLabel.Name = "InfluxLabel";
            this.InfluxLabel.Size = new System.Drawing.Size(300, 20);
            this.InfluxLabel.TabIndex = 174;
            this.InfluxLabel.Text = "InfluxDB";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(5, 32);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(115, 20);
            this.label11.TabIndex = 175;
            this.label11.Text = "URL:";
            // 
            // URLTextBox
            // 
            this.URLTextBox.Location = new System.Drawing.Point(125, 30);
            this.URLTextBox.Name = "URLTextBox";
            this.URLTextBox.Size = new System.Drawing.Size(340, 24);
            this.URLTextBox.TabIndex = 176;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(5, 62);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(115, 20);
            this.label10.TabIndex = 177;
            this.label10.Text = "Token:";
            // 
            // TokenTextBox
            // 
            this.TokenTextBox.Location = new System.Drawing.Point(125, 60);
            this.TokenTextBox.Name = "TokenTextBox";
            this.TokenTextBox.Size = new System.Drawing.Size(340, 24);
            this.TokenTextBox.TabIndex = 178;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(5, 92);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(115, 20);
            this.label9.TabIndex = 179;
            this.label9.Text = "Organization:";
            // 
            // OrganizationTextBox
            // 
            this.OrganizationTextBox.Location = new System.Drawing.Point(125, 90);
            this.OrganizationTextBox.Name = "OrganizationTextBox";
            this.OrganizationTextBox.Size = new System.Drawing.Size(340, 24);
            this.OrganizationTextBox.TabIndex = 180;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(5, 122);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(115, 20);
            this.label8.TabIndex = 181;
            this.label8.Text = "Bucket:";
            // 
            // BucketTextBox
            // 
            this.BucketTextBox.Location = new System.Drawing.Point(125, 120);
            this.BucketTextBox.Name = "BucketTextBox";
            this.BucketTextBox.Size = new System.Drawing.Size(340, 24);
            this.BucketTextBox.TabIndex = 182;
            // 
            // AddToPrtgMessageLabel
            // 
            this.AddToPrtgMessageLabel.Location = new System.Drawing.Point(500, 10);
            this.AddToPrtgMessageLabel.Name = "AddToPrtgMessageLabel";
            this.AddToPrtgMessageLabel.Size = new System.Drawing.Size(470, 20);
            this.AddToPrtgMessageLabel.TabIndex = 183;
            this.AddToPrtgMessageLabel.Text = "Adding to monitoring...";
            // 
            // AddToPrtgProgressBar
            // 
            this.AddToPrtgProgressBar.Location = new System.Drawing.Point(500, 38);
            this.AddToPrtgProgressBar.Name = "AddToPrtgProgressBar";
            this.AddToPrtgProgressBar.Size = new System.Drawing.Size(470, 20);
            this.AddToPrtgProgressBar.TabIndex = 184;
            // 
            // AddToPrtgTextBox
            // 
            this.AddToPrtgTextBox.Multiline = true;
            this.AddToPrtgTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.AddToPrtgTextBox.ReadOnly = true;
            this.AddToPrtgTextBox.Location = new System.Drawing.Point(500, 66);
            this.AddToPrtgTextBox.Name = "AddToPrtgTextBox";
            this.AddToPrtgTextBox.Size = new System.Drawing.Size(470, 410);
            this.AddToPrtgTextBox.TabIndex = 185;
            // 
            // MonitoringButtonsPanel
            // 
            this.MonitoringButtonsPanel.Controls.Add(this.AddToPrtgApplyButton);
            this.MonitoringButtonsPanel.Controls.Add(this.AddToPrtgButton);
            this.MonitoringButtonsPanel.Controls.Add(this.AddToPrtgAbort);
            this.MonitoringButtonsPanel.Location = new System.Drawing.Point(500, 485);
            this.MonitoringButtonsPanel.Name = "MonitoringButtonsPanel";
            this.MonitoringButtonsPanel.Size = new System.Drawing.Size(470, 40);
            this.MonitoringButtonsPanel.TabIndex = 186;
            // 
            // AddToPrtgApplyButton
            // 
            this.AddToPrtgApplyButton.BackgroundImage = global::MellaBex.Form.Properties.Resources.blue;
            this.AddToPrtgApplyButton.Location = new System.Drawing.Point(0, 2);
            this.AddToPrtgApplyButton.Name = "AddToPrtgApplyButton";
            this.AddToPrtgApplyButton.Size = new System.Drawing.Size(150, 35);
            this.AddToPrtgApplyButton.TabIndex = 187;
            this.AddToPrtgApplyButton.Text = "Save Connection";
            this.AddToPrtgApplyButton.UseVisualStyleBackColor = true;
            this.AddToPrtgApplyButton.Click += new System.EventHandler(this.AddToPrtgApplyButton_Click);
            this.AddToPrtgApplyButton.EnabledChanged += new System.EventHandler(this.addToPRTGApply_EnabledChanged);
            this.AddToPrtgApplyButton.Paint += new System.Windows.Forms.PaintEventHandler(this.addToPRTGApply_Paint);
            // 
            // AddToPrtgButton
            // 
            this.AddToPrtgButton.BackgroundImage = global::MellaBex.Form.Properties.Resources.blue;
            this.AddToPrtgButton.Location = new System.Drawing.Point(160, 2);
            this.AddToPrtgButton.Name = "AddToPrtgButton";
            this.AddToPrtgButton.Size = new System.Drawing.Size(150, 35);
            this.AddToPrtgButton.TabIndex = 188;
            this.AddToPrtgButton.Text = "Add To Monitoring";
            this.AddToPrtgButton.UseVisualStyleBackColor = true;
            this.AddToPrtgButton.Click += new System.EventHandler(this.AddToPrtgButton_Click);
            this.AddToPrtgButton.EnabledChanged += new System.EventHandler(this.addToPRTGButton_EnabledChanged);
            this.AddToPrtgButton.Paint += new System.Windows.Forms.PaintEventHandler(this.addToPRTGButton_Paint);
            // 
            // AddToPrtgAbort
            // 
            this.AddToPrtgAbort.Location = new System.Drawing.Point(320, 2);
            this.AddToPrtgAbort.Name = "AddToPrtgAbort";
            this.AddToPrtgAbort.Size = new System.Drawing.Size(140, 35);
            this.AddToPrtgAbort.TabIndex = 189;
            this.AddToPrtgAbort.Text = "Abort";
            this.AddToPrtgAbort.UseVisualStyleBackColor = true;
            this.AddToPrtgAbort.Click += new System.EventHandler(this.AddToPrtgAbort_Click);
            // 
            // MellaBexForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1000, 735);
            this.Controls.Add(this.LogoPicture);
            this.Controls.Add(this.HeaderLabel);
            this.Controls.Add(this.versionLabel);
            this.Controls.Add(this.MinimizePictureBox);
            this.Controls.Add(this.ClosePictureBox);
            this.Controls.Add(this.TabControl);
            this.Controls.Add(this.CopyRightLabel);
            this.Controls.Add(this.BackButton);
            this.Controls.Add(this.NextButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "MellaBexForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MellaBex";
            this.MonitoringButtonsPanel.ResumeLayout(false);
            this.MonitoringButtonsPanel.PerformLayout();
            this.InfluxDBPanel.ResumeLayout(false);
            this.InfluxDBPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PrtgSubGroupAzure)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PrtgGroupPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HttpsPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PasshashPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxPasshash)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PrtgUserNamePictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PrtgPortPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PrtgServerPictureBox)).EndInit();
            this.PRTGPanel.ResumeLayout(false);
            this.PRTGPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GroupsDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.InfoBoxManipulation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CsvVisualizationDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UpdateButtonInfoBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DiscoverDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.InfoPictureBoxCSVUpload)).EndInit();
            this.JuniperDiscovery_Panel.ResumeLayout(false);
            this.JuniperDiscovery_Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.InfoPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.InfoPictureBoxThreads)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SaveAsInfoIcon)).EndInit();
            this.CredentialsPanel.ResumeLayout(false);
            this.CredentialsPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.EncryptInfo)).EndInit();
            this.EncryptPanel.ResumeLayout(false);
            this.EncryptPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Info7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Info6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Info5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EditIpButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RemoveTenant)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EditTenant)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AddTenant)).EndInit();
            this.ConnectionProfilesGroupBox.ResumeLayout(false);
            this.ConnectionProfilesGroupBox.PerformLayout();
            this.MonitoringTabPage.ResumeLayout(false);
            this.MonitoringTabPage.PerformLayout();
            this.GroupsManipulationTabPage.ResumeLayout(false);
            this.GroupsManipulationTabPage.PerformLayout();
            this.SnmpDiscovery.ResumeLayout(false);
            this.SnmpDiscovery.PerformLayout();
            this.DiscoveryResultsTab.ResumeLayout(false);
            this.DiscoveryResultsTab.PerformLayout();
            this.DiscoveryTabPage.ResumeLayout(false);
            this.DiscoveryTabPage.PerformLayout();
            this.SettingsTab.ResumeLayout(false);
            this.SettingsTab.PerformLayout();
            this.TabControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ClosePictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinimizePictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LogoPicture)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
