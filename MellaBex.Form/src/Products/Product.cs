/*
 * Base class for every product. It holds the shared form, configuration, ini handler and tab
 * manager, defines virtual hooks whose defaults do nothing or return false, and provides the
 * common service, backup, CSV loading and process-kill logic. Subclasses set BasicConfiguration
 * and FilesToUse in their constructors, and most helpers here read both. Discovery results pass
 * through LoadTheCsvAtEnd, which picks a file based on the sensor mode, loads it on the UI thread,
 * marks default sensors and hands control back to the form. Background tasks reach the UI only
 * through Form.Invoke.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceProcess;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using MellaBex.Form.TabControl;
using MellaBex.Lib;
using MellaBex.Lib.Configuration;
using MellaBex.Lib.csv;
using MellaBex.Lib.LogParsing;
using MellaBex.Lib.Validations;
using Tordavex.ExecutableActivation;
using Tasks = System.Threading.Tasks;

namespace MellaBex.Form.Products
{
    public abstract class Product
    {
        /// <summary>
        /// Guard that stops a second start task while one is running; it is set on the UI thread
        /// and cleared only from the task's failure path.
        /// </summary>
        private bool _startingService;
        /// <summary>
        /// Guard against overlapping install tasks, cleared in the task's finally block.
        /// </summary>
        private bool _installingService;
        /// <summary>
        /// Output files of the current discovery, which FoundDiscoveryFiles checks,
        /// BackUpOlderFiles moves and PrepareCsv processes.
        /// </summary>
        internal List<string> FilesToUse;
        public string Name;
        public HelpMethods HelpMethods;
        public BaseConf BasicConfiguration;
        public DiscoveryAutomationConfiguration Configuration;
        private readonly string _sensorMode;
        /// <summary>
        /// Path of the executable InstallService runs with -install; subclasses set it.
        /// </summary>
        protected string ServiceExe;

        /// <summary>
        /// Process image names Kill passes to TaskKill; null means there is nothing to kill.
        /// </summary>
        public string[] MainProcessName { get; set; }
        public bool IsPRTG { get; }
        protected readonly IniHandler IniHandler;
        protected readonly TabControlManager TabControlManager;
        protected readonly MellaBexForm Form;

        protected Product(HelpMethods helpMethods, DiscoveryAutomationConfiguration configuration,
            MellaBexForm form, IniHandler iniHandler, TabControlManager tabManager, bool isPRTG)
        {
            _startingService = false;
            _installingService = false;
            Form = form;
            TabControlManager = tabManager;
            IniHandler = iniHandler;
            HelpMethods = helpMethods;
            Configuration = configuration;
            FilesToUse = new List<string>();
            IsPRTG = isPRTG;
        }

        protected Product(HelpMethods helpMethods, DiscoveryAutomationConfiguration configuration,
            MellaBexForm form, IniHandler iniHandler, TabControlManager tabManager,
            bool isPRTG, string sensorMode) : this(helpMethods, configuration, form, iniHandler, tabManager, isPRTG)
        {
            _sensorMode = sensorMode;
        }

        public virtual bool SecondLicense { get => false; }

        public virtual string GetLogPath() => null;

        public virtual bool EnableGroupsManipulation { get => false; }

        public virtual bool Load() => false;
        public virtual void Discover() { }
        public virtual void ApplyChanges() { }
        public virtual void ProductIsChosen() { }
        public virtual void SetLogPath(string newPath) { }

        public virtual void BeforeApply() { }

        public virtual void DiscoverInsights() { }

        public virtual void AfterAddingToPrtg() { }

        public virtual void GroupsManipulationApply(string outputCsv) { }

        public virtual void LoadCsvFile(string filename) { }

        public virtual void IgnoreCsvFile() { }

        public virtual void OnHostChange() { }

        public virtual void CancelPressed() { }

        public virtual void EditAuthenticationName() { }

        public virtual void RemoveAuthentication_Click() { }

        public virtual void AddAuthentication_Click() { }

        public virtual void AuthenticationChanged() { }

        public virtual void AddAdditionalSensorsByFormProcesses() { }

        public virtual void EditIp() { }

        public virtual void EditIp(string[] ip, string identifier) { }

        public virtual string GetDefaultTargetGroup()
        {
            return string.Empty;
        }
        public virtual void BeforeAddToPrtg(bool targetGroupExists, string currentGroup) { }
        public virtual string GetFilterForFolder(TextBox textBox)
        {
            return null;
        }
        public virtual void SetPolicyAccordingToIncomingCsvData() { }
        public virtual void AdditionalSensorsButton() { }
        /// <summary>
        /// Default check used by Load implementations and InstallService: both the executable and
        /// the ini named in BasicConfiguration must exist.
        /// </summary>
        public virtual bool ValidateFiles() => File.Exists(BasicConfiguration.Exe) && File.Exists(BasicConfiguration.Ini);
        /// <summary>
        /// PRTG installs check under HomeDir, and other installs under QuavaNia_HomeDir.
        /// </summary>
        public virtual string ConfigCheck() =>
            ConfigCheckerBaseConf.Validate(IsPRTG ? Configuration.HomeDir : Configuration.QuavaNia_HomeDir, BasicConfiguration, "-config_check", IsPRTG);
        /// <summary>
        /// Finds the service by an exact, case-sensitive name comparison and returns null when no
        /// installed service matches.
        /// </summary>
        private ServiceController GetServiceControl()
        {
            return ServiceController.GetServices().FirstOrDefault(s => string.Compare(s.ServiceName, BasicConfiguration.ServiceName, StringComparison.Ordinal) == 0);
        }
        /// <summary>
        /// Returns true and hides the start button when no service name is configured, no such
        /// service exists, or the service is running; otherwise it shows the button and returns
        /// false. Form.Invoke runs the UI change directly when already on the UI thread, which is
        /// how InstallService calls it.
        /// </summary>
        public bool IsServiceStarted()
        {
            if (string.IsNullOrEmpty(BasicConfiguration.ServiceName))
            {
                Form.Invoke(new Action(() => {  Form.StartServiceButton.Hide(); }));
                return true;
            }
            using (var service = GetServiceControl())
            {
                if (service == null)
                {
                    Form.Invoke(new Action(() => { Form.StartServiceButton.Hide(); }));
                    return true;
                }
                if (service.Status == ServiceControllerStatus.Running)
                {
                    Form.Invoke(new Action(() => { Form.StartServiceButton.Hide(); }));
                    return true;
                }
                Form.Invoke(new Action(() => {Form.StartServiceButton.Show(); }));
                return false;
            }
        }
        /// <summary>
        /// Starts the service on a background task, then polls IsServiceStarted up to 10 times, 3
        /// seconds apart, so it waits about 30 seconds before reporting failure.
        /// </summary>
        public void StartService()
        {
            if (_startingService) return;
            _startingService = true;
            Tasks.Task.Factory.StartNew(() =>
            {
                Form.Invoke(new Action(() => Form.DiscoveryDetailsTextBox.Text += @"Starting Service..." + Environment.NewLine));
                using (var control = GetServiceControl())
                {
                    control.Start();
                }
                for (var i = 0; i < 10; i++)
                {
                    if (IsServiceStarted())
                    {
                        AlertsAbstraction.ShowInfoMessage($"Service {BasicConfiguration.ServiceName} started successfully", "Service Startup");
                        Form.Invoke(new Action(() => Form.DiscoveryDetailsTextBox.Text += @"Finished starting service successfully" + Environment.NewLine));
                        return;
                    }
                    Thread.Sleep(3000);
                }
                AlertsAbstraction.ShowInfoMessage($"Service {BasicConfiguration.ServiceName} did not start", "Service Startup");
                // Clearing the guard after a failed attempt lets the user try again.
                _startingService = false;
                Form.Invoke(new Action(() => Form.DiscoveryDetailsTextBox.Text += @"Finished starting service unsuccessfully" + Environment.NewLine));
            }
            );
        }
        /// <summary>
        /// Asks for confirmation, then runs the service exe with -install in the background. Any
        /// text it prints, or the reason it could not run, is shown in a results window.
        /// </summary>
        public virtual void InstallService()
        {
            // A click is ignored while an earlier install task is still running.
            if (_installingService) return;
            if (!ValidateFiles())
            {
                AlertsAbstraction.ShowErrorMessage($"The {Name} program or its ini file is missing, please reinstall", "Missing file");
                return;
            }
            var dialogResult =
                MessageBox.Show($"Are you sure you want to install the {Name} QuavaNia service on local Probe?",
                    "Service installation",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dialogResult == DialogResult.No)
            {
                return;
            }
            Form.DiscoveryDetailsTextBox.Text += Environment.NewLine + "Installing Service " +
                                                BasicConfiguration.ServiceName +
                                                ", please be patient";
            // The guard is set only after the confirmation, so declining or failing validation
            // leaves a later attempt possible.
            _installingService = true;
            Tasks.Task.Factory.StartNew(() =>
            {
                const string arguments = "-install";
                string result;
                try
                {
                    result = ExecutableActivation.Activate(ServiceExe, arguments);
                }
                catch (Exception ex)
                {
                    result = "Service installation failed: " + ex.Message;
                }
                finally
                {
                    // Cleared in finally, so a run that throws still allows another attempt.
                    _installingService = false;
                }
                Form.Invoke(new Action(() =>
                {
                    Form.DiscoveryDetailsTextBox.Text += Environment.NewLine + "Installation finished";
                    // If the service now exists, the install button is hidden and the start button
                    // is set to match the service's current state.
                    if (IsServiceInstalled())
                    {
                        Form.InstallServiceButton.Hide();
                        IsServiceStarted();
                    }
                }));

                // An empty result means the executable printed nothing and no error occurred, so
                // no results window opens.
                if (!string.IsNullOrEmpty(result))
                {
                    // The window is made on the UI thread, whose message loop keeps it alive.
                    Form.Invoke(new Action(() =>
                    {
                        var configurationCheckerForm = new ConfigurationCheck(result, "Service installation results");
                        configurationCheckerForm.Show();
                    }));
                }
            });
        }

        protected virtual bool IsServiceInstalled()
        {
            using (var service = GetServiceControl())
            {
                return service != null;
            }
        }

        /// <summary>
        /// When abort-by-file is enabled, it writes the abort marker and returns true so Kill skips
        /// killing; with no configuration at all, it returns false.
        /// </summary>
        public virtual bool AbortFileOutput()
        {
            if (BasicConfiguration == null) return false;
            if (BasicConfiguration.AbortWithFileEnabled)
            {
                File.WriteAllText(BasicConfiguration.AbortFile, "Abort");
            }
            return BasicConfiguration.AbortWithFileEnabled;
        }
        /// <summary>
        /// Returns true only when output files are listed, all of them exist,
        /// FileHelpMethods.IsFileEmpty reports false for them, and the user chooses to reuse them;
        /// they are then loaded at once with an empty message.
        /// </summary>
        protected bool FoundDiscoveryFiles()
        {
            if (FilesToUse.Count == 0) return false;
            if (FilesToUse.Any(file => !File.Exists(file))) return false;
            if (FileHelpMethods.IsFileEmpty(FilesToUse.ToArray())) return false;
            if (DialogResult.Yes == MessageBox.Show("Found old Discovery files, would you like to use them?",
                    "Found old discovery files", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
            {
                LoadTheCsvAtEnd("");
                return true;
            }
            return false; 
        }

        /// <summary>
        /// Chooses the file to load from SENSOR_MODE in the OPERATIONAL section of the backend ini,
        /// then loads and marks it on the UI thread.
        /// </summary>
        protected void LoadTheCsvAtEnd(string outputMessage)
        {
            var configurationIni = new IniHandler();
            var values = configurationIni.Read(Configuration.BackendHome, "OPERATIONAL");
            string workingFile = null;
            try
            {
                // An empty section counts as prtg. With SENSOR_MODE influx_prtg, outputs go
                // through PrepareCsv; a mode such as influx on a non-PRTG install loads the
                // QueueScheduler path under BackendDir instead.
                var sensorMode = values.Count == 0 ? "prtg" : values["SENSOR_MODE"];
                if ((IsPRTG || sensorMode == "prtg") || sensorMode == "influx_prtg")
                {
                    workingFile = PrepareCsv();
                }
                else
                {
                    workingFile = Configuration.BackendDir + @"\QueueScheduler";
                }
            }
            catch (Exception)
            {
                // Any failure while choosing or preparing the file shows an error and cancels the
                // discovery through the form's cancel handler.
                AlertsAbstraction.ShowErrorMessage("Discovery was not completed. Some errors were encountered, please check the Last Message section, and please verify the server connection details", "An Error occurred");
                Form.Invoke(new Action(() => Form.CancelButtonDiscovery_Click(this, EventArgs.Empty)));
                return;
            }
            Form.Invoke(new Action(() =>
            {
                try
                {
                    // LoadCsv can replace workingFile through its out parameter, so the error
                    // message below names the file that was actually read.
                    Form.Devices = HelpMethods.LoadCsv(workingFile, this, out workingFile);
                    SetPolicyAccordingToIncomingCsvData();
                    if (Form.Devices != null)
                        foreach (var defaultSensor in BasicConfiguration.DefaultSensors)
                            HelpMethods.MarkAll(Form.Devices.Records.Where(i => Regex.Match(i.Sensor, defaultSensor).Success), true);
                    Form.CsvVisualizationDataSet.Refresh();
                    // Only a loaded device set completes the discovery; a null result cancels it
                    // instead.
                    if (Form.Devices != null)
                    {
                        Form.DiscoveryComplete(outputMessage, this, true);
                    }
                    else
                    {
                        Form.Invoke(new Action(() => Form.CancelButtonDiscovery_Click(this, EventArgs.Empty)));
                    }
                }
                catch (FileHelpers.FileHelpersException exception)
                {
                    var afterIndex = exception.Message.IndexOf("after", StringComparison.Ordinal);
                    AlertsAbstraction.ShowErrorMessage($"An error occurred while processing output discovery file: {workingFile} - {(afterIndex < 0 ? exception.Message : exception.Message.Substring(0, afterIndex))}." + Environment.NewLine + "Please Contact our support team and transfer the file.",
                        "Error loading discovery results");
                }

            }));

        }
        /// <summary>
        /// Moves an existing log aside with ChangeFileNameToOld, ignoring any error while doing so.
        /// It then watches the path for new lines and resets the progress bar to 0 of 100 in steps
        /// of 1.
        /// </summary>
        protected void StartUpLogWatcher(string path)
        {
            if (File.Exists(path))
            {
                try
                {

                    FileHelpMethods.ChangeFileNameToOld(path);
                }
                catch (Exception)
                {

                }
            }
            Form.Watcher = new LogWatcher(path);
            Form.Watcher.LineAdded += HelpMethods.Watcher_LineAdded;
            Form.Watcher.Start();
            Form.DiscoveryProgressBar.Show();
            Form.DiscoveryProgressBar.Maximum = 100;
            Form.DiscoveryProgressBar.Step = 1;
            Form.DiscoveryProgressBar.Value = 0;
        }
        /// <summary>
        /// Passes FilesToUse and the configured output paths to
        /// SensorsAndGroupFileHandler.ProcessFile, then returns the sensors output path, which
        /// LoadTheCsvAtEnd loads.
        /// </summary>
        public string PrepareCsv()
        {
            SensorsAndGroupFileHandler.ProcessFile(BasicConfiguration.OutputPath, BasicConfiguration.SensorsOutput, BasicConfiguration.GroupsOutput, FilesToUse);
            return BasicConfiguration.SensorsOutput;
        }

        /// <summary>
        /// Moves the current output files into a per-product folder inside the backup directory
        /// next to the entry assembly. DeleteOldestDirectory then trims that folder according to
        /// BackupGenerations.
        /// </summary>
        public virtual void BackUpOlderFiles()
        {
            var path = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly()?.Location), Configuration.BackUpDirectory);
            if (FilesToUse.Count == 0) return;
            AlertsAbstraction.ShowInfoMessage($"Backing up your previous discovery files in: {path}", "Files are being backed up");
            var location = Path.Combine(path, Name);
            FileHelpMethods.CreateDirectory(path);
            FileHelpMethods.CreateDirectory(location);
            FileHelpMethods.MoveAll(location, FilesToUse);
            FileHelpMethods.DeleteOldestDirectory(Configuration.BackupGenerations, location);
        }
        /// <summary>
        /// Merges the groups output into the chosen CSV before adding to PRTG; the same path is
        /// given as both source and target.
        /// </summary>
        public virtual void FinishForAdding(string outputCsv)
        {
            SensorsAndGroupFileHandler.CombineFiles(outputCsv, outputCsv, BasicConfiguration.GroupsOutput);
        }
        /// <summary>
        /// Deletes the abort marker and both processed outputs, and does nothing when no
        /// configuration was set.
        /// </summary>
        public virtual void CleanUp()
        {
            if (HelpMethods != null && BasicConfiguration != null)
            {
                FileHelpMethods.DeleteFile(BasicConfiguration.AbortFile);
                FileHelpMethods.DeleteFile(BasicConfiguration.GroupsOutput);
                FileHelpMethods.DeleteFile(BasicConfiguration.SensorsOutput);
            }
        }
        /// <summary>
        /// When AbortFileOutput has written the marker, no process is killed; otherwise each name
        /// in MainProcessName is ended for the given user.
        /// </summary>
        public void Kill(string username)
        {
            if (AbortFileOutput()) return;
            if (MainProcessName == null) return;

            foreach (var mainProcess in MainProcessName)
            {
                // TaskKill runs once per process name with /F and a USERNAME filter, so only that
                // user's instances are forced to end; quotes are removed from the name so it stays
                // inside the filter's quotes.
                ExecutableActivation.Activate("C:\\Windows\\System32\\" + "\\TaskKill.exe", "/F /FI \"USERNAME eq " + username?.Replace("\"", string.Empty) + "\" /IM " + mainProcess, false);
            }
        }
    }
}
