/*
 * Main window of a tabbed Windows Forms wizard whose TabControl is stepped through with Next and
 * Back buttons. The constructor builds the controls, hides or disables the parts not yet in use,
 * and queues InitiateGui onto the UI thread from a background task. SetEvents connects control
 * events to the tab helper objects. The Settings controls are routed to the Product stored in
 * _productsDictionary under the current SettingsProductsComboBox text. When the window closes with
 * a configuration loaded, each product in _existingProducts is cleaned up and stopped for the
 * current Windows user before FormClosed is raised.
 */
using MellaBex.Form.Products;
using MellaBex.Form.TabControl;
using MellaBex.Lib.Configuration;
using MellaBex.Lib.csv;
using MellaBex.Lib.LogParsing;
using FileHelpers;
using Tordavex.ExecutableActivation;
using Microsoft.VisualBasic.ApplicationServices;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace MellaBex.Form
{
    public partial class MellaBexForm : System.Windows.Forms.Form
    {
        public LogWatcher Watcher;
        /// <summary>
        /// Set once from the constructor argument; being readonly, it keeps that value for the life
        /// of the form.
        /// </summary>
        public readonly bool IsDemo;
        public string ChosenProduct;
        /// <summary>
        /// Full path of the ini file next to the running executable, built once in the constructor;
        /// see there for the case where no entry assembly exists.
        /// </summary>
        public readonly string ConfPath;
        public string CurrentRunningDirectory;
        /// <summary>
        /// Created together with the form, so a token can be read before any other setup has run.
        /// </summary>
        public CancellationTokenSource TokenSource = new CancellationTokenSource();
        public CsvFileDevices<GlobalCsvRecord> Devices;
        public DiscoveryAutomationConfiguration Configuration;
        /// <summary>
        /// Keyed by the text shown in SettingsProductsComboBox; every Settings-tab handler below
        /// looks its product up by that exact text.
        /// </summary>
        private Dictionary<string, Product> _productsDictionary = new Dictionary<string, Product>();
        private HelpMethods _helpMethods;
        private SettingsTab _settingsTab;
        /// <summary>
        /// Windows account name of the running process, captured at construction and passed to each
        /// product's Kill when the form closes.
        /// </summary>
        private readonly string _username;
        private bool _noProductsInstalled;
        /// <summary>
        /// Guard for SetEvents: once true, only the discovery-tab subscription is repeated, so the
        /// other handlers are not attached a second time.
        /// </summary>
        private bool _eventsSet;
        private DiscoveryTab _discoveryTab;
        private MonitoringAutomationTab _monitoringAutomationTab;
        private List<object> _products = new List<object>();
        private readonly IniHandler _iniHandler = new IniHandler();
        /// <summary>
        /// The products that are cleaned up and stopped at close; the close handler reads this list
        /// only when Configuration is non-null.
        /// </summary>
        private List<Product> _existingProducts;
        private List<Product> _tempexistingProducts;
        private SnmpDiscoveryTab _snmpDiscoveryTab;
        /// <summary>
        /// Readonly and assigned in the constructor after InitializeComponent, because it needs the
        /// TabControl and buttons created there.
        /// </summary>
        private readonly ButtonControl _buttonControl;
        private DiscoveryResultsTab _discoveryResultsTab;
        private GroupsManipulationTab _groupsManipulationTab;
        private readonly TabControlManager _tabControlManager;
        private bool PRTG_Enabled;
        private bool InfluxDB_Enabled;
        public PictureBox LogoPicture;
        public Label HeaderLabel;
        public Button NextButton;
        public Button BackButton;
        public Label CopyRightLabel;
        public TabPage MonitoringTabPage;
        public Button AddToPrtgAbort;
        public Label AddToPrtgMessageLabel;
        public Label PasswordHashLabel;
        public TextBox PasswordHashTextBox;
        public TextBox PrtgGroupTextBox;
        public TextBox ServerTextBox;
        public TextBox PortTextBox;
        public TextBox UsertextBox;
        public Label OptionalLabel;
        public Label PrtgGroupLabel;
        public Button AddToPrtgApplyButton;
        public ComboBox HttpsComboBox;
        public Button AddToPrtgButton;
        public Label HttpsConnectionLabel;
        public Label PrtgPortLabel;
        public Label PRTGServerLabel;
        public Label PrtgUserLabel;
        public TabPage DiscoveryResultsTab;
        public CheckBox SelectAllcheckBox;
        public Button DiscoveryResultApplyButton;
        public DataGridView CsvVisualizationDataSet;
        public TabPage DiscoveryTabPage;
        public Label DiscoveryTabHeadlineLabel;
        public Button CancelButtonDiscovery;
        public TextBox TextBox4;
        public TextBox TextBox2;
        public TextBox TextBox1;
        public Label Label4;
        public Label DiscoveryDetailsLabel;
        public Label ProductLabel;
        public ComboBox ProductComboBox;
        public CheckBox ShowPasswordCheckBox;
        public TextBox TextBox3;
        public Label Label3;
        public Label Label2;
        public Label Label1;
        public Button DiscoverButton;
        public System.Windows.Forms.TabControl TabControl;
        public TextBox DiscoveryDetailsTextBox;
        public TextBox AddToPrtgTextBox;
        public Button ConfigCheck_button;
        public TextBox SearchBox;
        public CheckBox AzureSubscriptionCheckBox;
        public ProgressBar DiscoveryProgressBar;
        public Button DiscoveryApplyButton;
        public TextBox TextBox6;
        public Label Label6;
        public TextBox TextBox5;
        public Label Label5;
        public CheckBox BillingCheckBox;
        public TextBox VirtualDeviceTextBox;
        public Label VirtualDeviceLabel;
        public CheckBox HttpsCheckBox;
        public PictureBox InfoPictureBox;
        public CheckBox UseProxyCheckBox;
        public CheckedListBox PolicyCheckedListBox;
        public Label PolicyLabel;
        public CheckBox SecondShowPasswordCheckbox;
        public DataGridView DiscoverDataGridView;
        public Button InstallServiceButton;
        public TabPage GroupsManipulationTabPage;
        public Button GroupsManipulationApply;
        public DataGridView GroupsDataGridView;
        public ComboBox ThreadsComboBox;
        public Label ThreadsLabel;
        public TextBox TextBox7;
        public Label Label7;
        public PictureBox InfoPictureBoxThreads;
        public Button ShowPolicyButton;
        public PictureBox InfoBoxManipulation;
        public Label ManipulationInfoLabel;
        public Label PressNextLabelGroupsSettings;
        public Button UploadCsvButton;
        public ProgressBar AddToPrtgProgressBar;
        public PictureBox InfoPictureBoxCSVUpload;
        public Label versionLabel;
        public Label SearchLabel;
        public PictureBox PrtgGroupPictureBox;
        public PictureBox HttpsPictureBox;
        public PictureBox PictureBoxPasshash;
        public PictureBox PrtgPortPictureBox;
        public PictureBox PrtgServerPictureBox;
        public PictureBox PrtgUserNamePictureBox;
        public Button InsightsDiscovery;
        public PictureBox MinimizePictureBox;
        public PictureBox ClosePictureBox;
        public TabPage SettingsTab;
        public Label SettingsProductLabel;
        public Button SettingsApplyButton;
        public TextBox LicenseTextBox;
        public Label SettingsLabel3;
        public TextBox InstallationPathTextBox;
        public Label SettingsLabel2;
        public ComboBox SettingsProductsComboBox;
        public Panel CredentialsPanel;
        public RadioButton DeviceRadio;
        public RadioButton DefaultRadio;
        public Label SaveAsLabel;
        public PictureBox SaveAsInfoIcon;
        public TextBox LogPathTextBox;
        public Label SettingsLabel4;
        public CheckBox ShowPassword3;
        public CheckBox SudoCheckBox;
        public Button Browse5thTextBox;
        public Button Browse7thTextBox;
        public Button Browse6thTextBox;
        public TabPage SnmpDiscovery;
        public Label VmDiscoveryLabel;
        public Button VmDiscoveryTabApply;
        public CheckedListBox VmDiscoveryCheckboxList;
        public PictureBox Info7;
        public PictureBox Info6;
        public PictureBox Info5;
        public CheckBox SelectAllCheckBoxVmDiscovery;
        public CheckBox SelectAllFilteredCheckbox;
        public Label TenantLabel;
        public ComboBox AzureTenantcomboBox;
        public PictureBox AddTenant;
        public PictureBox RemoveTenant;
        public Label NoCredsLabel;
        public Label DefaultCredentialsLabel;
        public TextBox SubGroupTextBox;
        public Label SubGroupLabel;
        public Button UpdateButton;
        public Label CredentialsExistLabel;
        public CheckBox OverrideCredsCheckbox;
        public PictureBox UpdateButtonInfoBox;
        public PictureBox EditTenant;
        public TextBox TenantLicenseTextBox;
        public Label TenantLicenseLabel;
        public Panel EncryptPanel;
        public CheckBox Encrypt3;
        public CheckBox Encrypt2;
        public CheckBox Encrypt1;
        public PictureBox EncryptInfo;
        public Label LinuxAuthLabel;
        public ComboBox LinuxAuthenticationBox;
        public GroupBox ConnectionProfilesGroupBox;
        private Label ConnectionProfileLabel;
        public CheckBox MarkAllServersDiscover;
        public Label OptionalLabel2;
        public TextBox TextBox8;
        public CheckBox AddToPRTGShowPassword;
        public Button StartServiceButton;
        public CheckBox NotContainsCheckBox;
        public PictureBox EditIpButton;
        public Button AdditionalSensorsButton;
        public TextBox InstallationPath2TextBox;
        public CheckBox InfluxDbIntegrationCheckBox;
        public CheckBox PrtgIntegrationCheckBox;
        public ComboBox CiscoAciComboBox;
        private Label PrtgIntegrationLabel;
        private Label LabelMonitoring;
        public TextBox BucketTextBox;
        private Label label8;
        public TextBox OrganizationTextBox;
        private Label label9;
        public TextBox TokenTextBox;
        private Label label10;
        public TextBox URLTextBox;
        private Label label11;
        private Label InfluxLabel;
        public Panel PRTGPanel;
        public Panel InfluxDBPanel;
        public Label label13;
        public Label label12;
        public Button requestButton;
        public Label JuniperMIST_Label;
        public Label JuniperCSO_Label;
        private Label DiscoveryOptionsLabel;
        public Panel JuniperDiscovery_Panel;
        public RadioButton UplinksOnlyRadioButton;
        public RadioButton NoInterfaceRadioButton;
        public RadioButton AllRadioButton;
        public CheckBox ShowPasswordJuniper1;
        public Panel MonitoringButtonsPanel;
        public CheckBox ShowPasswordJuniper2;
        public PictureBox PasshashPictureBox;
        public TextBox PassHashTextBox;
        public Label label14;
        public PictureBox PrtgSubGroupAzure;
        public RadioButton PasshashRadioButton;
        public RadioButton PasswordRadioButton;
        public  CheckBox AddToPrtgShowPasshash;
        private IContainer components = null;

        public MellaBexForm(bool isDemo)
        {
            _helpMethods = new HelpMethods(this, Configuration, _tabControlManager);
            // Creates the controls; every statement below reads or changes a control field and
            // would throw NullReferenceException if moved above this call.
            InitializeComponent();
            
            // Binding a list makes these the only two choices, in this order, and the first one,
            // Enabled, is selected after binding.
            HttpsComboBox.DataSource = new List<string> { "Enabled","Disabled" };
            _username = WindowsIdentity.GetCurrent().Name;
            // GetEntryAssembly() can return null; the ?. then hands null to GetDirectoryName,
            // which returns null, and ConfPath becomes only a backslash followed by the file name.
            CurrentRunningDirectory = Path.GetDirectoryName(Assembly.GetEntryAssembly()?.Location);
            ConfPath = CurrentRunningDirectory + @"\SensorAutoDisco_UI.ini";
            // Both helpers take the TabControl built by InitializeComponent, so they must be
            // created after it.
            _buttonControl = new ButtonControl(TabControl, NextButton, BackButton);
            _tabControlManager = new TabControlManager(TabControl);
            _helpMethods.HideAll(
                new List<Control>
                {
                    AddToPrtgAbort,
                    CancelButtonDiscovery,
                    DiscoveryDetailsLabel,
                    Label6,
                    TextBox6,
                    AddToPrtgMessageLabel,
                    DiscoveryProgressBar,
                    TextBox5,
                    Label5,
                    BillingCheckBox,
                    AddToPrtgProgressBar, ShowPolicyButton,EncryptPanel,TenantLicenseLabel,TenantLicenseTextBox
                });
            IsDemo = isDemo;
            TextBox5.Enabled = false;
            TextBox6.Enabled = false;
            LogPathTextBox.Enabled = false;
            AddToPrtgButton.Enabled = false;
            InsightsDiscovery.Enabled = false;
            // All five tab-state calls pass false, so each of these tabs starts in the same state
            // until other code calls them again with true.
            _tabControlManager.ChangeDiscoverTab(false);
            _tabControlManager.ChangeDiscoveryResultsTab(false);
            _tabControlManager.ChangeGroupsManipulationTab(false, null);
            _tabControlManager.ChangeAddToMonitoringTab(false);
            _tabControlManager.ChangeSnmpDiscoveryTab(false);
            AzureSubscriptionCheckBox.Checked = true;
            Icon = Properties.Resources.whiteIc;
            SetToolTips();
            versionLabel.Text = "- V" + Application.ProductVersion;
            // SetModification reads Handle, which forces the window handle to exist; the Invoke
            // below needs that handle and would otherwise throw InvalidOperationException.
            SetModification();
            // The constructor returns without waiting. About 200 ms later the task uses Invoke to
            // run InitiateGui on the UI thread, so InitiateGui runs after construction and may
            // touch controls directly.
            Task.Factory.StartNew(() =>
             {
                Thread.Sleep(200);
                Invoke(new Action(InitiateGui));
            });
        }


        /// <summary>
        /// Walks the control tree depth first, parent before children, and gives each control
        /// Microsoft Sans Serif at its current size times both ratios. Example: an 8.25 pt font
        /// with width_ratio 1.2 and height_ratio 1.25 becomes 8.25 × 1.5 = 12.375 pt. The font
        /// family is replaced on every control visited.
        /// </summary>
        private void ScaleAll(SizeF scale, float width_ratio, float height_ratio, Control mainControl)
    {

        // SizeInPoints is read before the assignment, so the new size comes from whatever font the
        // control has at this moment.
        mainControl.Font = new Font("Microsoft Sans Serif", mainControl.Font.SizeInPoints * height_ratio * width_ratio);
   
        foreach (Control cntrl in mainControl.Controls)
        {
            

            ScaleAll(scale, width_ratio, height_ratio, cntrl);
        }
        
        }


        /// <summary>
        /// Binds a FormModifiers to the window handle and passes it the form, the listed buttons
        /// and the logo; a new button gets the same handling only if it is added to this list.
        /// </summary>
        private void SetModification()
        {
            var formModifiers = new FormModifiers(Handle);
            // Subscribed on the form itself, so presses on child controls do not reach this
            // handler.
            MouseDown += formModifiers.MouseDown;
            formModifiers.SetControls(this,NextButton,BackButton,DiscoverButton,DiscoveryApplyButton,InstallServiceButton,ConfigCheck_button,DiscoveryResultApplyButton,AddToPrtgButton,AddToPrtgApplyButton,
                VmDiscoveryTabApply,GroupsManipulationApply,InsightsDiscovery,LogoPicture,ShowPolicyButton,UploadCsvButton,SettingsApplyButton,UpdateButton,
                StartServiceButton,AdditionalSensorsButton,requestButton);
        }

        /// <summary>
        /// Subscribes to members of _discoveryResultsTab, _discoveryTab, _snmpDiscoveryTab and
        /// _buttonControl, so all of them must exist first or this throws NullReferenceException.
        /// A rebuild (InitiateGui again after a settings change) subscribes only the new discovery
        /// tab; the other handlers stay attached once and reach the current tabs.
        /// </summary>
        private void SetEvents()
        {
            // Added on every call, before the guard. Each call therefore needs a new _discoveryTab
            // instance; adding it twice to the same instance would make UpdateList run twice per
            // event.
            _discoveryTab.OnLoadedDiscDevices += _snmpDiscoveryTab.UpdateList;
            if (_eventsSet) return;
            _eventsSet = true;
            // Lambdas read the field when the event fires rather than when subscribed, which is
            // how handlers attached once keep reaching a replaced _discoveryResultsTab.
            SearchBox.TextChanged += (sender, e) => _discoveryResultsTab.SearchBox_TextChanged(sender, e);
            NotContainsCheckBox.CheckedChanged += (sender, e) => _discoveryResultsTab.SearchBox_TextChanged(sender, e);
            ShowPolicyButton.Click += (sender, e) => _discoveryResultsTab.ShowPolicyButton_Click(sender, e);
            SelectAllcheckBox.CheckedChanged += (sender, e) => _discoveryResultsTab.SelectAllCheckBox_CheckedChanged(sender, e);
            SelectAllFilteredCheckbox.CheckedChanged += (sender, e) => _discoveryResultsTab.SelectAllFilteredCheckBox_CheckedChanged(sender, e);
            Closed += MellaBexForm_Closed;
            DiscoveryResultApplyButton.Click += DiscoveryResultApplyButton_Click;
            ProductComboBox.SelectedIndexChanged += ProductComboBox_SelectedIndexChanged;
            ExecutableActivation.OnAccessDenied += ExecutableActivation_OnAccessDenied;
            // Method groups bind to the current _buttonControl instance; this holds only because
            // the field is readonly and assigned once in the constructor.
            TabControl.SelectedIndexChanged += _buttonControl.TabControl_TabIndexChanged;
            NextButton.Click += _buttonControl.NextButton_Click;
            BackButton.Click += _buttonControl.BackButton_Click;
            DiscoveryProgressBar.Paint += DiscoveryProgressBar_Paint;
            AddToPrtgProgressBar.Paint += AddToPrtgProgressBar_Paint;
            SettingsProductsComboBox.SelectedIndexChanged += SettingsProductsComboBox_SelectedIndexChanged;
            PolicyCheckedListBox.VisibleChanged += PolicyCheckedListBox_VisibleChanged;
            // Uses a lambda for the same reason as the search handlers: it always calls whichever
            // _discoveryTab the field holds when the box changes.
            MarkAllServersDiscover.CheckedChanged += (sender, e) => _discoveryTab.SelectAllServersChecked(sender, e);
            AddTenant.Click += AddAuthentication_Click;
            EditTenant.Click += EditAuthenticationName;
            RemoveTenant.Click += RemoveAuthentication_Click;
            EditIpButton.Click += EditIpButton_Click;
            // Both combo boxes share one handler. It ignores which box fired and forwards to the
            // product selected in SettingsProductsComboBox.
            AzureTenantcomboBox.SelectedValueChanged +=  AzureTenantcomboBox_SelectedValueChanged;
            CiscoAciComboBox.SelectedValueChanged += AzureTenantcomboBox_SelectedValueChanged;
        }

        private void EditIpButton_Click(object sender, EventArgs e)
        {
            // If the combo text is not a key, for example when the box is empty, the dictionary
            // indexer throws KeyNotFoundException inside the click handler; the four handlers
            // below behave the same way.
            _productsDictionary[SettingsProductsComboBox.Text].EditIp();
        }

        private void AzureTenantcomboBox_SelectedValueChanged(object sender, EventArgs e)
        {
            _productsDictionary[SettingsProductsComboBox.Text].AuthenticationChanged();
        }

        private void RemoveAuthentication_Click(object sender, EventArgs e)
        {

            _productsDictionary[SettingsProductsComboBox.Text].RemoveAuthentication_Click();
        }
        private void EditAuthenticationName(object sender, EventArgs e)
        {
            _productsDictionary[SettingsProductsComboBox.Text].EditAuthenticationName();
        }

        private void AddAuthentication_Click(object sender, EventArgs e)
        {
            _productsDictionary[SettingsProductsComboBox.Text].AddAuthentication_Click();
        }

        private void PolicyCheckedListBox_VisibleChanged(object sender, EventArgs e)
        {
            // The Discovery Results tab name is recalculated from the policy list's visibility
            // each time that list is shown or hidden.
            _tabControlManager.ChangeDiscoveryResultsTabName(PolicyCheckedListBox.Visible);
        }

        private void MellaBexForm_Closed(object sender, EventArgs e)
        {
            // Products are touched only when a configuration was loaded; otherwise the form only
            // raises FormClosed.
            if (!(Configuration is null))
            {
                // Hidden first so the window is off screen while the per-product work runs on the
                // UI thread.
                this.Hide();
                // For each product, CleanUp runs before Kill(_username). An exception from either
                // ends the loop, skips the remaining products and prevents OnFormClosed from being
                // reached.
                _existingProducts.ForEach(product =>
                {
                    product.CleanUp();
                    product.Kill(_username);
                });
                // The cast assumes the Closed argument is a FormClosedEventArgs, and any other
                // EventArgs type throws InvalidCastException. Both branches end here, so
                // FormClosed subscribers are notified whether or not cleanup ran.
                OnFormClosed((FormClosedEventArgs)e);
            }
            else OnFormClosed((FormClosedEventArgs)e);
         }
        
    }
}
