/*
 * Runs discovery of Brocade devices from the shared Windows Forms UI by launching an external
 * executable through ExecutableActivation with "-mode discovery" or "-mode passupdate" arguments.
 * One device is described by the group, device and IP boxes; many devices come from a CSV loaded
 * into the grid. The grid's visibility is the switch that ConfigCheck and Discover use to choose
 * between the single-device and list modes. Discovery runs on a Task tied to Form.TokenSource, and
 * that task reaches form controls through Form.Invoke. Load must run before ApplyChanges, because
 * it sets the credentials path that ApplyChanges writes to.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using MellaBex.Form.TabControl;
using MellaBex.Lib;
using MellaBex.Lib.Configuration;
using MellaBex.Lib.csv;
using MellaBex.Lib.Validations;
using Tordavex.ExecutableActivation;


namespace MellaBex.Form.Products
{
	public class Brocade : Product
	{
		/// <summary>
		/// If reading the "Brocade" section or building BrocadeConfiguration throws, _configuration
		/// stays null and BasicConfiguration is left unassigned; CleanUp checks for that null.
		/// </summary>
		public Brocade(HelpMethods helpMethods, DiscoveryAutomationConfiguration configuration, MellaBexForm form, IniHandler iniHandler, string confPath, TabControlManager manager, bool isPRTG) : base(helpMethods, configuration, form, iniHandler, manager, isPRTG)
		{
			Name = "Brocade";
			try
			{
				var dict = iniHandler.Read(confPath, "Brocade", false);
				_configuration = new BrocadeConfiguration(dict, configuration, isPRTG);
				BasicConfiguration = _configuration;
			}
			catch (Exception)
			{
				_configuration = null;
			}
		}

		public override string ConfigCheck()
		{
			// When the device grid is shown, the tool is driven by the CSV list, so empty strings
			// are passed instead of the single-device boxes.
			var singleDeviceMode = !Form.DiscoverDataGridView.Visible;
			string device = singleDeviceMode ? Form.TextBox3.Text : "";
			string user = singleDeviceMode ? Form.TextBox4.Text : "";
			string password = singleDeviceMode ? Form.TextBox5.Text : "";
			return ConfigCheckerBrocade.Validate(Form.CurrentRunningDirectory, _configuration, Configuration.LicenseLocate, password, user, device);
		}

		public override bool Load()
		{
			// The credentials file sits in the configuration's Home folder; a null dictionary here
			// makes ProductIsChosen clear the boxes instead of prefilling them.
			_credentialsPath = Path.Combine(_configuration.Home, "Credentials.ini");
			if (File.Exists(_credentialsPath))
				_brocadeCredentials = IniHandler.Read(_credentialsPath, "", false);
			else
				_brocadeCredentials = null;
			return true;
		}

		public override void CleanUp()
		{
			if (_configuration == null) return;
			// Only configured (non-empty) output paths are deleted.
			if (!string.IsNullOrEmpty(_configuration.SensorsOutput)) FileHelpMethods.DeleteFile(_configuration.SensorsOutput);
			if (!string.IsNullOrEmpty(_configuration.GroupsOutput)) FileHelpMethods.DeleteFile(_configuration.GroupsOutput);
		}

		/// <summary>
		/// The username and password boxes are always cleared here, so only Group, Device and IP
		/// are restored from the saved file. Shared controls are hidden first and Brocade's
		/// controls shown after, and the policy list is filled from the configuration's Policy
		/// keys.
		/// </summary>
		public override void ProductIsChosen()
		{
		    TabControlManager.ChangeSnmpDiscoveryTab(false, "SNMP Discovery - Disabled");
		    TabControlManager.ChangeGroupsManipulationTab(false, "PRTG Group Settings - Disabled");
		    Form.ChosenProduct = Name;
			Form.TextBox3.UseSystemPasswordChar = false;
			Form.TextBox5.UseSystemPasswordChar = true;
			Form.TextBox4.UseSystemPasswordChar = false;
			Form.TextBox4.Enabled = true;
			Form.TextBox5.Enabled = true;
			Form.SecondShowPasswordCheckbox.Checked = false;
			HelpMethods.SetLabels("Group:", "Device:", "IP:", "Username:", "Password:", "", "");
			if (_brocadeCredentials != null)
			{
				HelpMethods.SetTextBoxes(HelpMethods.GetFromDictionaryValueOrEmpty(_brocadeCredentials, "Group", "fake"),
					HelpMethods.GetFromDictionaryValueOrEmpty(_brocadeCredentials, "Device", "fake"),
					HelpMethods.GetFromDictionaryValueOrEmpty(_brocadeCredentials, "IP", "fake"), "", "", "", "");
			}
			else
			{
				HelpMethods.SetTextBoxes("", "", "", "", "", "", "");
			}

			Form.DiscoveryTabHeadlineLabel.Text = "Brocade Device Details";
			HideAll();
			ShowAll();
			Form.PolicyCheckedListBox.DataSource = _configuration.Policy.Keys.ToList();
		}


		/// <summary>
		/// Only Group, Device and IP are saved to the credentials file; the username and password
		/// are sent to the tool through UpdateCredentials, synchronously on the calling thread, and
		/// are never written here.
		/// </summary>
		public override void ApplyChanges()
		{
			if (!Validator.ValidateFields(Form.TextBox1.Text, Form.TextBox2.Text, Form.TextBox3.Text))
			{
				AlertsAbstraction.ShowErrorMessage("You must fill in all the form before applying!", "Missing arguments");
				return;
			}

			_brocadeCredentials = new Dictionary<string, string>
			{
				{"Group", Form.TextBox1.Text},
				{"Device", Form.TextBox2.Text},
				{"IP", Form.TextBox3.Text}
			};
			if (Validator.ValidateFields(Form.TextBox5.Text, Form.TextBox4.Text))
			{
				UpdateCredentials(Form.TextBox3.Text);
			}

			IniHandler.Write(_credentialsPath, "", _brocadeCredentials);
		}


		public override void Discover()
		{
			// The single-device boxes are required only while the device list is not shown.
			if (!Form.DiscoverDataGridView.Visible && !Validator.ValidateFields(Form.TextBox1.Text, Form.TextBox2.Text, Form.TextBox3.Text))
			{
				AlertsAbstraction.ShowErrorMessage("You must fill in all the fields", "Missing arguments");
				return;
			}

			// The output folder is created before either mode runs, since both expect their CSVs
			// there.
			FileHelpMethods.CreateDirectory(_configuration.OutputPath);
			if (!Form.DiscoverDataGridView.Visible)
			{
				DiscoverOne();
			}

			else
			{
				// List mode needs the group from TextBox6, which LoadCsvFile shows in place of the
				// single-device boxes.
				if (Validator.ValidateFields(Form.TextBox6.Text)) DiscoverManyCsvInput();
				else AlertsAbstraction.ShowErrorMessage("You must fill in all the fields", "Missing arguments");
			}
		}


		/// <summary>
		/// Each checked policy maps to an array of regular expressions, and every record whose
		/// Sensor matches one of them is marked. For example, a pattern "^Port" marks all sensors
		/// whose names start with "Port".
		/// </summary>
		public override void BeforeApply()
		{
			if (!Form.PolicyCheckedListBox.Visible) return;
			foreach (var key in Form.PolicyCheckedListBox.CheckedItems)
			{
				var arr = _configuration.Policy[key.ToString()];
				foreach (var setting in arr)
					HelpMethods.MarkAll(Form.Devices.Records
						.Where(i => Regex.Match(i.Sensor, setting).Success), true);
			}
		}

		public override void LoadCsvFile(string filename)
		{
			var discoveryReader = new CsvHandler<DiscoveryDevice>();
			try
			{
				var lst = discoveryReader.Parse(filename).ToList();
				// Names and IPs are validated before the emptiness check; an empty file passes
				// this test and gets the format message below.
				if (lst.Any(x => !Validator.ValidateFields(x.Name, x.Ip) || !Validator.ValidateCorrectFormat(x.Name)))
				{
					AlertsAbstraction.ShowErrorMessage("Device name cannot be empty and cannot contain special characters!",
						"Invalid Device Name");
					return;
				}

				if (!lst.Any())
				{
					AlertsAbstraction.ShowErrorMessage("File is not in the correct format!\nEach line should be at this format: <IP>,<Name>", "Incorrect file format or missing data");
					return;
				}

				// Binding the list and showing the grid switches the form into list mode, which
				// Discover and ConfigCheck detect through the grid's visibility.
				Form.DiscoverDataGridView.DataSource = lst;
				HelpMethods.ShowAll(new List<Control> {Form.TextBox6, Form.Label6, Form.DiscoverDataGridView, Form.MarkAllServersDiscover});

				Form.Label6.Text = "Group:";
				Form.Label1.Text = "Devices:";
				Form.TextBox6.Enabled = true;
				HelpMethods.HideAll(new List<Control> {Form.TextBox1, Form.TextBox2, Form.TextBox3, Form.Label3, Form.Label2});
			}
			catch (Exception ex)
			{
				AlertsAbstraction.ShowErrorMessage("Each line  of the file should be at this format: <IP>,<Name>\nThe current file is damaged: " + ex.Message, "Invalid Csv");
			}
		}

		/// <summary>
		/// Hiding the grid returns the form to single-device mode.
		/// </summary>
		public override void IgnoreCsvFile()
		{
			Form.Label1.Text = "Group:";
			HelpMethods.HideAll(new List<Control> {Form.TextBox6, Form.Label6, Form.DiscoverDataGridView, Form.MarkAllServersDiscover});
			HelpMethods.ShowAll(new List<Control> {Form.TextBox1, Form.TextBox2, Form.TextBox3, Form.Label3, Form.Label2});
		}

		/// <summary>
		/// In demo mode the whole tool run, with "-demo" appended, happens inside Form.Invoke on
		/// the UI thread; otherwise the tool runs on the calling task and only the group box update
		/// is marshalled. Output containing "error" in any letter case counts as failure. If the
		/// details box already holds an error, such as passupdate output from UpdateCredentials,
		/// the method returns without a second message; otherwise it cancels discovery and shows
		/// the tool output.
		/// </summary>
		private void InnerDiscovery(string arguments, bool finish)
		{
			BackUpOlderFiles();
			if (Form.IsDemo)
			{
				Form.Invoke(new Action(() =>
				{
					arguments += " -demo";
					Form.PrtgGroupTextBox.Text = Form.TextBox1.Text;
					var output = ExecutableActivation.Activate(_configuration.Exe, arguments, true);
					if (finish)
					{
						LoadTheCsvAtEnd(output);
					}
				}));
			}
			else
			{
				Form.Invoke(new Action(() => Form.PrtgGroupTextBox.Text = Form.TextBox1.Text));
				var output = ExecutableActivation.Activate(_configuration.Exe, arguments, true);
				// A run cancelled while the tool was running has its output ignored.
				if (Form.TokenSource.Token.IsCancellationRequested) return;
				if (!output.ToLower().Contains("error"))
				{
					if (finish)
						LoadTheCsvAtEnd(output);
				}

				else
				{
					if ((bool)Form.Invoke(new Func<bool>(DidErrorOccurred))) return;
					AlertsAbstraction.ShowErrorMessage("Problem occurred while running discovery, please check for the error message", "Discovery error");
					Form.Invoke(new Action(() =>
					{
						Form.CancelButtonDiscovery_Click(this, EventArgs.Empty);
						Form.DiscoveryDetailsTextBox.Text = output;
					}));
				}
			}
		}

		private void DiscoverOne()
		{
			string arguments = CreateArguments(Form.TextBox1.Text, Form.TextBox2.Text, Form.TextBox3.Text);
			string expected = Path.Combine(_configuration.OutputPath, GetOutputFileName(Form.TextBox3.Text));
			FilesToUse = new List<string> {expected};
			if (FoundDiscoveryFiles())
			{
				Form.PrtgGroupTextBox.Text = Form.TextBox1.Text;
			}
			else
			{
				BackUpOlderFiles();
				Form.StartDiscovery();
				// Credentials are updated on the calling thread before the task starts, so the
				// passupdate run has finished and its output is in the details box before
				// discovery checks that box for errors.
				UpdateCredentials(Form.TextBox3.Text);
				Task.Factory.StartNew(() => { InnerDiscovery(arguments, true); }, Form.TokenSource.Token);
			}
		}

		private void DiscoverManyCsvInput()
		{
			// The cast relies on DataSource being the List<DiscoveryDevice> that LoadCsvFile
			// binds; only selected rows give expected files.
			FilesToUse = ((List<DiscoveryDevice>) Form.DiscoverDataGridView.DataSource)
				.Where(d => d.Selected).Select(d => Path.Combine(_configuration.OutputPath, d.Ip.Trim() + "DiscoveryData.csv")).ToList();
			string group = Form.TextBox6.Text;
			if (FoundDiscoveryFiles())
			{
				Form.PrtgGroupTextBox.Text = group;
			}
			else
			{
				BackUpOlderFiles();
				Form.StartDiscovery();
				Task.Factory.StartNew(() =>
				{
					// CreateOutputList reads the grid, so argument building runs on the UI thread; the
					// tool itself runs on this task.
					string arguments = null;
					Form.Invoke(new Action(() =>
					{
						arguments = "-mode discovery" +
											$" -discovery_list \"{CreateOutputList()}\"" + $" -group \"{EscapeArgument(group)}\"";
					}));
					InnerDiscovery(arguments, false);
					// With finish=false the per-run load is skipped, and the CSV is loaded once
					// here, unless the run was cancelled. The results go to the list's group.
					if (!Form.TokenSource.Token.IsCancellationRequested && !(bool)Form.Invoke(new Func<bool>(DidErrorOccurred)))
					{
						Form.Invoke(new Action(() => Form.PrtgGroupTextBox.Text = group));
						LoadTheCsvAtEnd("");
					}
				}, Form.TokenSource.Token);
			}
		}

 

		private string CreateArguments(string group, string name, string ip)
		{
			return $"-mode discovery" +
					$" -group \"{EscapeArgument(group)}\"" +
					$" -devicename \"{EscapeArgument(name.Trim())}\"" +
					$" -ip \"{EscapeArgument(ip)}\"";
		}

		/// <summary>
		/// Follows the Windows command-line quoting rules so a value stays one argument inside
		/// double quotes: backslashes before a quote are doubled and the quote is escaped, turning
		/// a"b into a\"b. Trailing backslashes are doubled so they do not escape the closing quote,
		/// turning C:\dir\ into C:\dir\\. Null and empty values are returned unchanged.
		/// </summary>
		private static string EscapeArgument(string value)
		{
			if (string.IsNullOrEmpty(value)) return value;
			var escaped = Regex.Replace(value, @"(\\*)""", @"$1$1\""");
			return Regex.Replace(escaped, @"(\\+)$", "$1$1");
		}

		private string GetOutputFileName(string name)
		{
			return name.Trim() + "DiscoveryData.csv";
		}

		/// <summary>
		/// It reads a control, so worker-thread callers run it through Form.Invoke.
		/// </summary>
		private bool DidErrorOccurred()
		{
			return Form.DiscoveryDetailsTextBox.Text.ToLower().Contains("error");
		}

		/// <summary>
		/// Hides controls used by other products' layouts so that only Brocade's fields remain.
		/// </summary>
		private void HideAll()
		{
		    HelpMethods.HideAll(new List<Control>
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
		        Form.DiscoverDataGridView,
		        Form.InstallServiceButton,
		        Form.ThreadsLabel,
		        Form.ThreadsComboBox,
		        Form.Label7,
		        Form.TextBox7,
		        Form.SudoCheckBox,
		        Form.OverrideCredsCheckbox,
		        Form.InfoPictureBoxThreads,
		        Form.SelectAllcheckBox,
                Form.InsightsDiscovery,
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
                Form.UpdateButtonInfoBox,
                Form.EditTenant,
                Form.EncryptPanel,
                Form.LinuxAuthenticationBox,
                Form.LinuxAuthLabel,
                Form.MarkAllServersDiscover,
                Form.SelectAllFilteredCheckbox,
                Form.OptionalLabel2,
                Form.TextBox8,
                Form.AdditionalSensorsButton,
                Form.CiscoAciComboBox
            });
		}

		private void ShowAll()
		{
		    HelpMethods.ShowAll(new List<Control>
		    {
		        Form.PrtgGroupTextBox,
		        Form.OptionalLabel,
                Form.InfoPictureBoxCSVUpload,
                Form.PolicyCheckedListBox, Form.PolicyLabel, Form.PressNextLabelGroupsSettings,
		        Form.UploadCsvButton,
		        Form.TextBox4, Form.Label4, Form.TextBox5, Form.Label5, Form.SecondShowPasswordCheckbox
		    });
		}

		/// <summary>
		/// Passupdate runs only when both username and password are filled. Its output goes to the
		/// details box even when it reports an error, so a later DidErrorOccurred check sees it.
		/// Exceptions from launching the tool are turned into a message box.
		/// </summary>
		private void UpdateCredentials(string ip)
		{
			try
			{
				if (!Validator.ValidateFields(Form.TextBox4.Text, Form.TextBox5.Text))
				{
					return;
				}
				string args = " -mode passupdate" + $@" -user ""{EscapeArgument(Form.TextBox4.Text)}"" -password ""{EscapeArgument(Form.TextBox5.Text)}"" -ip ""{EscapeArgument(ip)}""";
				var output = ExecutableActivation.Activate(_configuration.Exe, args, true);
				if (output.ToLower().Contains("error"))
				{
					AlertsAbstraction.ShowErrorMessage("Something went wrong while updating credentials",
						"Something went wrong");
				}

				Form.Invoke(new Action(() => { Form.DiscoveryDetailsTextBox.Text = output; }));
			}
			catch (Exception ex)
			{
				AlertsAbstraction.ShowErrorMessage("Something went wrong while updating credentials: " + ex.Message,
					"Something went wrong");
			}
		}

		private string CreateOutputList()
		{
			// The list file "new_list" sits next to the executable and is deleted first, because
			// devices are appended to it one per line.
			var outputPath = Path.Combine(Path.GetDirectoryName(_configuration.Exe) ?? string.Empty, "new_list");
			if (File.Exists(outputPath))
			{
				File.Delete(outputPath);
			}

			if (Form.DiscoverDataGridView.Visible)
			{
				var data = ((List<DiscoveryDevice>) Form.DiscoverDataGridView.DataSource).ToList()
					.Where(x => x.Selected).ToList();
				// With no selected device the message is shown and the path is still returned,
				// with no file written.
				if (data.Count() == 0)
				{
					AlertsAbstraction.ShowErrorMessage("You must select at least one Juniper device", "No device was selected");
					return outputPath;
				}

				foreach (var discoveryDevice in data)
				{
					// Each line is the device's ToString form.
					File.AppendAllText(outputPath, discoveryDevice + "\n");
				}
			}

			return outputPath;
		}

		/// <summary>
		/// Holds only Group, Device and IP; it is null when no credentials file was found.
		/// </summary>
		private Dictionary<string, string> _brocadeCredentials;
		/// <summary>
		/// Null when the constructor failed to read the configuration.
		/// </summary>
		private readonly BrocadeConfiguration _configuration;
		/// <summary>
		/// Set by Load and used by ApplyChanges.
		/// </summary>
		private string _credentialsPath;
	}
}
