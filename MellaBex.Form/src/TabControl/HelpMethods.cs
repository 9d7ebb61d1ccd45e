/*
 * Connects the main form to discovery runs. It fills the form's labels and text boxes, binds
 * discovery CSV results to the grid, loads PRTG and InfluxDB connection settings from
 * already-parsed ini dictionaries, and offers to open the PRTG report. A log parser owned by this
 * instance raises progress target and update events, which are routed to whichever of the two
 * progress bars belongs to the selected tab. Handlers that may run off the UI thread go through
 * the form's Invoke. The tab control manager passed in enables the results tab when results are
 * bound and disables it when a run is cancelled.
 */
using MellaBex.Form.Products;
using MellaBex.Lib;
using MellaBex.Lib.Configuration;
using MellaBex.Lib.csv;
using MellaBex.Lib.LogParsing;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace MellaBex.Form.TabControl
{
    public class HelpMethods
    {
        private readonly MellaBexForm _form;
        private readonly DiscoveryAutomationConfiguration _configuration;
        /// <summary>
        /// Created and subscribed in the constructor; Watcher_LineAdded passes it log lines so it
        /// can extract their message content.
        /// </summary>
        private readonly QuavaniaLogParser _logParser;
        private readonly TabControlManager _tabControlManager;

        public HelpMethods(MellaBexForm form, DiscoveryAutomationConfiguration configuration,
            TabControlManager manager)
        {
            _form = form;
            _configuration = configuration;
            _tabControlManager = manager;
            _logParser = new QuavaniaLogParser();
            // Both handlers call the form's Invoke, so the form must have a window handle by the
            // time the parser raises these events.
            _logParser.NewTarget += _logParser_NewTarget;
            _logParser.NewUpdate += _logParser_NewUpdate;
        }

        private void _logParser_NewUpdate(int progress)
        {
            // Invoke blocks the raising thread until the UI thread has applied the value. When the
            // last tab is selected the add-to-PRTG bar gets the progress; any other selected tab
            // sends it to the discovery bar.
            _form.Invoke(new Action(() =>
            {
                if (_form.TabControl.SelectedIndex == _form.TabControl.TabCount - 1)
                {
                    // ProgressBar.Value throws ArgumentOutOfRangeException outside
                    // Minimum..Maximum, so progress is capped at the bar's Maximum.
                    _form.AddToPrtgProgressBar.Value = Math.Min(progress, _form.AddToPrtgProgressBar.Maximum);
                    // The percentage text is redrawn after every value change so it matches the
                    // new value.
                    DrawTextToProgressBar(_form.AddToPrtgProgressBar);
                }
                else
                {
                    _form.DiscoveryProgressBar.Value = Math.Min(progress, _form.DiscoveryProgressBar.Maximum);
                    DrawTextToProgressBar(_form.DiscoveryProgressBar);
                }
            }));
        }

        public void DrawTextToProgressBar(ProgressBar bar)
        {
            // Integer arithmetic truncates the percentage: Value 45 with Maximum 200 gives 4500 /
            // 200 = 22, shown as "22%".
            var str = string.Format("{0}", bar.Value * 100 / bar.Maximum);

            using (Graphics gr = bar.CreateGraphics())
            {
                // The text is centred by subtracting half the measured string size from the bar's
                // midpoint; for a 200 by 20 bar and a 24 by 13 string the origin is (100 - 12, 10
                // - 6.5) = (88, 3.5).
                gr.DrawString(str + "%",
                             SystemFonts.DefaultFont,
                             Brushes.Black,
                             new PointF(bar.Width / 2 - gr.MeasureString(str + "%",
                                                         SystemFonts.DefaultFont).Width / 2.0F,
                                        bar.Height / 2 - gr.MeasureString(str + "%",
                                                          SystemFonts.DefaultFont).Height / 2.0F));
            }
        }

        private void _logParser_NewTarget(int target)
        {
            // This uses the same tab test as the update handler, so a target and its later updates
            // reach the same bar only if the selected tab does not change between them.
            _form.Invoke(new Action(() =>
            {
                if (_form.TabControl.SelectedIndex == _form.TabControl.TabCount - 1)
                    _form.AddToPrtgProgressBar.Maximum = target;
                else
                    _form.DiscoveryProgressBar.Maximum = target;
            }));
        }

        /// <summary>
        /// Set Junos components labels.
        /// </summary>
        /// <param name="first"></param>
        /// <param name="second"></param>
        /// <param name="third"></param>
        /// <param name="fourth"></param>
        public void SetLabelsJuniper(string first, string second, string third, string fourth)
        {
            // Label3, Label6 and Label7 keep their current text; the third and fourth values go to
            // Label4 and Label5.
            _form.Label1.Text = first;
            _form.Label2.Text = second;
            _form.Label4.Text = third;
            _form.Label5.Text = fourth;
        }

        /// <summary>
        /// Sets gui components' labels
        /// </summary>
        /// <param name="first">First Label Text</param>
        /// <param name="second">Second Label Text</param>
        /// <param name="third">Third Label Text</param>
        /// <param name="fourth">Fourth Label Text</param>
        /// <param name="fifth">Fifth Label Text</param>
        /// <param name="sixth">Sixth Label Text</param>
        /// <param name="seventh">Seventh Label Text</param>
        public void SetLabels(string first, string second, string third, string fourth = "", string fifth = "",
            string sixth = "", string seventh = "")
        {
            _form.Label1.Text = first;
            _form.Label2.Text = second;
            _form.Label3.Text = third;
            _form.Label4.Text = fourth;
            _form.Label5.Text = fifth;
            _form.Label6.Text = sixth;
            _form.Label7.Text = seventh;
        }

        /// <summary>
        /// Sets gui components' labels
        /// </summary>
        /// <param name="info">[first, second, third, fourth, fifth, sixth, seventh]</param>
        public void SetLabels(string[] info)
        {
            // Three entries are the minimum because the first three parameters of the other
            // overload have no defaults.
            if (info.Length < 3)
            {
                throw new System.ArgumentException("Arguments are not according to the expected format");
            }

            var strings = info.ToList();
            // Pads with empty strings so that indexes 0 to 6 exist. A three-entry array gets five
            // more (i = 3 to 7), giving eight. An array already longer than seven is left alone,
            // and its extra entries are ignored.
            for (var i = info.Length; !(i > 7); i++)
            {
                strings.Add("");
            }

            info = strings.ToArray();

            SetLabels(info[0], info[1], info[2], info[3], info[4], info[5], info[6]);
        }

        /// <summary>
        /// Sets TextBoxes
        /// </summary>
        /// <param name="first">First textbox text</param>
        /// <param name="second">Second textbox text</param>
        /// <param name="third">Third textbox text</param>
        /// <param name="fourth">Fourth textbox text</param>
        /// <param name="fifth">Fifth textbox text</param>
        /// <param name="sixth">Sixth textbox text</param>
        /// <param name="seventh">Seventh textbox text</param>
        public void SetTextBoxes(string first, string second, string third, string fourth = "", string fifth = "",
            string sixth = "", string seventh = "")
        {
            _form.TextBox1.Text = first;
            _form.TextBox2.Text = second;
            _form.TextBox3.Text = third;
            _form.TextBox4.Text = fourth;
            _form.TextBox5.Text = fifth;
            _form.TextBox6.Text = sixth;
            _form.TextBox7.Text = seventh;
        }

        public void SetTextBoxesJuniper(string first, string second, string third, string fourth)
        {
            // As with SetLabelsJuniper, TextBox3, TextBox6 and TextBox7 keep their text, and the
            // third and fourth values go to TextBox4 and TextBox5.
            _form.TextBox1.Text = first;
            _form.TextBox2.Text = second;
            _form.TextBox4.Text = third;
            _form.TextBox5.Text = fourth;
        }

        /// <summary>
        /// Check / Uncheck all records in csv file
        /// </summary>
        /// <param name="records">Csv records</param>
        /// <param name="value">Selected = value</param>
        public void MarkAll(IEnumerable<CsvRecord> records, bool value)
        {
            // The records are enumerated here, so a lazy Where filter passed in, as
            // MarkAllForceEntries does, is evaluated during this loop.
            foreach (var record in records)
            {
                record.Selected = value;
            }
        }

        /// <summary>
        /// Load The results CSV file of the discovery operation and return it
        /// </summary>
        /// <param name="outPath">The output path of the discovery operation</param>
        /// <param name="product">The product responsible for the discovery</param>
        /// <param name="workingFile">Out: The working file of the discovery</param>
        /// <returns>The csv file</returns>
        public CsvFileDevices<GlobalCsvRecord> LoadCsv(string outPath, Product product, out string workingFile)
        {
            // On empty result files both the return value and workingFile are null, so callers
            // must check the result before using either.
            if (FileHelpMethods.ResultFilesEmpty(outPath))
            {
                AlertsAbstraction.ShowErrorMessage("Discovery was not completed. Some errors were encountered, please check the Last Message section.", "The output file is empty.");
                workingFile = null;
                return null;
            }

            // The product chooses the results file; the path it returns is both parsed here and
            // handed back through workingFile.
            workingFile = product.PrepareCsv();

            CsvFileDevices<GlobalCsvRecord> csv = new CsvFileDevices<GlobalCsvRecord>(workingFile, true);
            AlertsAbstraction.DiscoveryCompletedMessage();

            // Binding also enables the results tab through the tab control manager.
            SetCsvVisualization(csv);
            return csv;
        }

        public void SetCsvVisualization(CsvFileDevices<GlobalCsvRecord> devices)
        {
            _tabControlManager.ChangeDiscoveryResultsTab(true);
            // Scroll bars are turned off while the source and columns change, then restored at the
            // end.
            _form.CsvVisualizationDataSet.ScrollBars = ScrollBars.None;

            _form.CsvVisualizationDataSet.DataSource = devices.Records;
            // Columns are addressed by position, so the bound records must yield at least seven
            // columns: 0 to 2 become read-only, 3 to 6 are hidden, and 5 and 6 stay editable.
            _form.CsvVisualizationDataSet.Columns[0].ReadOnly = true;
            _form.CsvVisualizationDataSet.Columns[1].ReadOnly = true;
            _form.CsvVisualizationDataSet.Columns[2].ReadOnly = true;
            _form.CsvVisualizationDataSet.Columns[3].Visible = false;
            _form.CsvVisualizationDataSet.Columns[4].Visible = false;
            _form.CsvVisualizationDataSet.Columns[5].Visible = false;
            _form.CsvVisualizationDataSet.Columns[5].ReadOnly = false;
            _form.CsvVisualizationDataSet.Columns[6].Visible = false;
            _form.CsvVisualizationDataSet.Columns[6].ReadOnly = false;
            // Every column is reset to 200 pixels. The column named Selected, which must exist, is
            // then narrowed to 80 and moved to the first display position.
            foreach (DataGridViewColumn column in _form.CsvVisualizationDataSet.Columns)
            {
                column.Width = 200;
            }

            _form.CsvVisualizationDataSet.Columns["Selected"].Width = 80;
            _form.CsvVisualizationDataSet.Columns["Selected"].DisplayIndex = 0;
            _form.CsvVisualizationDataSet.ScrollBars = ScrollBars.Both;
            _form.CsvVisualizationDataSet.Refresh();
        }

        /// <summary>
        /// Updating prtg settings
        /// </summary>
        /// <param name="quavaNiaPrtgAutomationIniData"></param>
        public void LoadAddToPrtgSettings(Dictionary<string, string> quavaNiaPrtgAutomationIniData)
        {
            // The Dictionary indexer throws KeyNotFoundException, so PRTG_USER, PRTG_SERVER,
            // PRTG_PORT and HTTPS_CONNECTION must all be present.
            _form.UsertextBox.Text = quavaNiaPrtgAutomationIniData["PRTG_USER"];
            _form.ServerTextBox.Text = quavaNiaPrtgAutomationIniData["PRTG_SERVER"];
            _form.PortTextBox.Text = quavaNiaPrtgAutomationIniData["PRTG_PORT"];
            // Only the exact string "1" selects index 0; any other value, such as "true" or " 1",
            // selects index 1.
            _form.HttpsComboBox.SelectedIndex = (string.Compare(quavaNiaPrtgAutomationIniData["HTTPS_CONNECTION"], "1", StringComparison.Ordinal) == 0)
                ? 0
                : 1;

            // This is a case-sensitive substring test, so any server text containing it, such as
            // x.my-prtg.com, takes the passhash path.
            if (_form.ServerTextBox.Text.Contains("my-prtg.com"))
            { // if this  PRTG server is based on a cloud server push passhash
                _form.PasshashRadioButton.Checked = true;

                _form.PasshashRadioButton.Enabled = true;
                _form.PassHashTextBox.Enabled = true;
                _form.AddToPrtgShowPasshash.Enabled = true;

                _form.PasswordRadioButton.Enabled = false;
                _form.PasswordHashTextBox.Enabled = false;
                _form.AddToPRTGShowPassword.Enabled = false;
            }
            else
            { // Else push password
                // Unlike the passhash branch, this one does not touch the passhash controls, so
                // their enabled state from an earlier load carries over.
                _form.PasswordRadioButton.Checked = true;
                _form.PasswordRadioButton.Enabled = true;
                _form.PasswordHashTextBox.Enabled = true;
                _form.AddToPRTGShowPassword.Enabled = true;
            }
        }

        public void LoadToInfluxDBSetting(Dictionary<string, string> quavaNiaInfluxDBAutomationIniData)
        {
            // URL, TOKEN, ORGANIZATION and BUCKET must all be present, or the indexer throws.
            _form.URLTextBox.Text = quavaNiaInfluxDBAutomationIniData["URL"];
            _form.TokenTextBox.Text = quavaNiaInfluxDBAutomationIniData["TOKEN"];
            _form.OrganizationTextBox.Text = quavaNiaInfluxDBAutomationIniData["ORGANIZATION"];
            _form.BucketTextBox.Text = quavaNiaInfluxDBAutomationIniData["BUCKET"];
        }

        public void OnCancelDiscovery()
        {
            // Returns the discovery tab to its idle state: the results tab is disabled and
            // Discover can be pressed again.
            _form.CancelButtonDiscovery.Hide();
            _tabControlManager.ChangeDiscoveryResultsTab(false);
            _form.DiscoveryDetailsLabel.Hide();
            _form.DiscoverButton.Enabled = true;
        }

        public void HideAll(List<Control> controls)
        {
            foreach (var control in controls)
            {
                control.Hide();
            }
        }

        public void ShowAll(List<Control> controls)
        {
            foreach (var control in controls)
            {
                control.Show();
            }
        }

        public void OpenReportFile()
        {
            DialogResult openReport = MessageBox.Show("Adding to prtg Completed, View report file?",
                "Adding to prtg Completed",
            MessageBoxButtons.YesNo,
            MessageBoxIcon.Information);
            if (openReport == DialogResult.Yes)
            {
                // The report is expected beside the automation executable, with the extension
                // switched to .html. With the entry assembly in C:\App and PrtgAutomationExe set
                // to "bin\auto.exe", the path is C:\App\bin\auto.html. An absolute
                // PrtgAutomationExe makes Path.Combine ignore the assembly folder.
                var reportPath = Path.ChangeExtension(
                        Path.Combine(
                            Path.GetDirectoryName(Assembly.GetEntryAssembly()?.Location),
                            _configuration.PrtgAutomationExe),
                        ".html");
                // A missing report only produces an error message box; nothing is thrown.
                if (File.Exists(reportPath))
                {
                    Process.Start(reportPath);
                }
                else
                {
                    AlertsAbstraction.ShowErrorMessage("Report was not found : " + reportPath, "Missing file");
                }
            }
        }

        public void MarkAllForceEntries()
        {
            // Each force entry is used as a regular expression and matched anywhere in a record's
            // Sensor, since Regex.Match is not anchored. Matching records are selected, and
            // nothing is deselected here, so earlier selections stay.
            var forceEntries = _configuration.GetForceEntries();
            foreach (var entry in forceEntries)
            {
                MarkAll(_form.Devices.Records.Where(i =>
                {

                    return Regex.Match(i.Sensor, entry).Success;
                }),
                    true);
            }
        }

        public void Watcher_LineAdded(string line)
        {
            // Lines for which the parser returns null or empty content are dropped. Otherwise the
            // details box is overwritten rather than appended, so it shows only the latest
            // message.
            var content = _logParser.GetContentOfMessage(line);
            if (!string.IsNullOrEmpty(content))
            {
                ExecutableActivation_OnLineReceived_ReplaceRow(content);
            }
        }

        public void ExecutableActivation_OnLineReceived(string line)
        {
            _form.Invoke(new Action(() =>
            {
                // Appends with no separator, so any line break must already be part of the text;
                // ExecutableActivation_OnLineReceived_AddToPrtg does the same for its box.
                _form.DiscoveryDetailsTextBox.Text += line;
            }));
        }

        public void ExecutableActivation_OnLineReceived_ReplaceRow(string line)
        {
            _form.Invoke(new Action(() =>
            {
                _form.DiscoveryDetailsTextBox.Text = line;
            }));
        }
        public void ExecutableActivation_OnLineReceived_AddToPrtg(string line)
        {
            _form.Invoke(new Action(() =>
            {
                _form.AddToPrtgTextBox.Text += line;
            }));
        }

        public void UpdateProductComboBox(ComboBox productComboBox, List<object> dataSource)
        {
            productComboBox.DataSource = dataSource;
            // Setting SelectedIndex to 0 throws on an empty list, so dataSource needs at least one
            // item.
            productComboBox.SelectedIndex = 0;
            productComboBox.Refresh();
        }

        public string GetFromDictionaryValueOrEmpty(Dictionary<string,string> dict, string key, string additionalKey = "fake")
        {
            if (dict == null)
            {
                // Failed to read configuration file
                return string.Empty;
            }

            // Tries key first, then additionalKey, then falls back to empty: for {"A": "1"}, key
            // "B" with additionalKey "A" gives "1", and with neither key present the result is "".
            return dict.ContainsKey(key) ? dict[key] : dict.ContainsKey(additionalKey) ? dict[additionalKey] : string.Empty;
        }

        public void CreateDirectory(string dir)
        {
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
        }
    }
}
