/*
 * A borderless dialog that reads three record files, cleans each line, parses them into process,
 * service and file-list records, and shows each list in its own grid tab. The user ticks records
 * in the grids, and Apply turns every ticked record into a line appended to the main form's device
 * list. A regex in the search box refilters all three tabs at once, and "Not match" inverts it.
 * Tab page text is the key that links each tab to its grid, its filter action and its mark-all
 * action, so the handlers reach the right lists through the selected tab. Two flags swallow the
 * checkbox events that a tab switch raises.
 */
using MellaBex.Lib.csv;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace MellaBex.Form
{
    /// <summary>
    /// Dialog listing processes, services and file lists in three tabs. Ticked rows are turned into
    /// sensor lines in the main form's device list.
    /// </summary>
    public class ProcessRecordSensor : System.Windows.Forms.Form
    {
        /// <summary>
        /// Each path may point to a missing file, which gives an empty tab. The devices list only
        /// feeds the name-to-address map used on Apply. The form is kept so Apply can append to its
        /// device records and refresh its grid.
        /// </summary>
        public ProcessRecordSensor(List<DiscoveryDevice> devices, string servicesFile, string processesFile,
            string userFile, MellaBexForm form)
        {
            // This runs first because every later step uses designer controls such as the grids
            // and tab pages.
            InitializeComponent();
            _form = form;
            _tip = new ToolTip();
            Icon = Properties.Resources.whiteIc;
            // Both flags start false, so the first checkbox change is always acted on.
            _onTabSwitchAll = false;
            _onTabSwitchFilter = false;
            // The converter builds one text line per ticked record when Apply runs.
            _converter = new ProcessRecordConverter();
            // The filtered lists start empty. Until a valid non-empty search runs, "Select All
            // Filtered" with search text has nothing to mark.
            _fileListFiltered = new List<FileListRecord>();
            _serviceRecordsFiltered = new List<ServiceRecord>();
            _processRecordsFiltered = new List<ProcessRecord>();
            // Each list is bound directly as a DataSource, so ticking a grid cell writes Selected
            // onto the record object itself.
            _fileList = ParseAndHandleFile(userFile, new CsvHandler<FileListRecord>());
            _serviceRecords = ParseAndHandleFile(servicesFile, new CsvHandler<ServiceRecord>());
            _processRecords = ParseAndHandleFile(processesFile, new CsvHandler<ProcessRecord>());
            // Binding here generates the columns that SetGrid styles further down.
            ProcessesDataSet.DataSource = _processRecords;
            ServicesDataSet.DataSource = _serviceRecords;
            FileListDataSet.DataSource = _fileList;
            // ToDictionary throws if two devices share a name.
            _currentIp = devices.ToDictionary(x => x.Name, x => x.Ip);
            // These three maps are keyed by tab page text and must list the same tabs in the same
            // order. Two tabs with the same text would make the initializer throw.
            _grids = new Dictionary<string, DataGridView>
            {
                { TabControl.TabPages[0].Text, ProcessesDataSet },
                { TabControl.TabPages[1].Text, ServicesDataSet },
                { TabControl.TabPages[2].Text, FileListDataSet }
            };
            // Each filter action takes the match predicate and the lowercased pattern, and
            // rebuilds that tab's filtered list.
            _gridViewsActions = new Dictionary<string, Action<Func<string, string, bool>, string>>
            {
                { TabControl.TabPages[0].Text, ProcessesFilter },
                { TabControl.TabPages[1].Text, ServicesFilter },
                { TabControl.TabPages[2].Text, FileListFilter }
            };
            // Each mark-all action takes (filtered, valueToSet).
            _gridsMarkAll = new Dictionary<string, Action<bool, bool>>
            {
                { TabControl.TabPages[0].Text, ProcessMarkAll },
                { TabControl.TabPages[1].Text, ServicesMarkAll },
                { TabControl.TabPages[2].Text, FileListMarkAll }
            };
            // This must come after the DataSource assignments, because SetGrid only styles columns
            // the grid already has.
            foreach (var grid in _grids.Values)
            {
                SetGrid(grid);
            }

            // global:: is needed because inside this class the name TabControl resolves to the
            // field, which hides the MellaBex.Form.TabControl namespace.
            var formModifiers = new global::MellaBex.Form.TabControl.FormModifiers(Handle);
            formModifiers.SetControls(LogoPicture, this, CancellationButton, Apply);
            MouseDown += formModifiers.MouseDown;
            // Because this is wired here and not in the designer, each keystroke reruns the regex
            // over all three lists.
            SearchBox.TextChanged += SearchBox_TextChanged;
            TabControl.SelectedIndexChanged += TabControl_TabIndexChanged;
            // The error icon stays hidden until an invalid pattern is typed.
            ErrorIcon.Hide();
        }

        /// <summary>
        /// Clearing a checked box below raises its CheckedChanged handler at once. The flag makes
        /// that handler skip one call, so switching tabs does not untick records. A box that was
        /// already unchecked raises no event, so its flag stays false.
        /// </summary>
        private void TabControl_TabIndexChanged(object sender, System.EventArgs e)
        {
            if (SelectAllcheckBox.Checked)
            {
                _onTabSwitchAll = true;
            }

            if (SelectAllFilteredCheckbox.Checked)
            {
                _onTabSwitchFilter = true;
            }

            // After a switch, the new tab starts with both boxes clear, and no record's Selected
            // value has changed.
            SelectAllcheckBox.Checked = false;
            SelectAllFilteredCheckbox.Checked = false;
        }

        /// <summary>
        /// Returns an empty list when the file does not exist, so that tab shows no rows.
        /// </summary>
        private List<T> ParseAndHandleFile<T>(string file, CsvHandler<T> handler) where T : CsvRecord
        {
            // A null or empty path also gives false here, so it yields an empty list and no
            // exception.
            if (!System.IO.File.Exists(file))
            {
                return new List<T>();
            }

            var lines = System.IO.File.ReadAllLines(file);
            // GetTempFileName creates an empty file, and File.Create then overwrites it with the
            // cleaned lines.
            var tempFile = System.IO.Path.GetTempFileName();
            using (var stream = System.IO.File.Create(tempFile))
            using (var sw = new System.IO.StreamWriter(stream))
            {
                foreach (var line in lines)
                {
                    // Each line loses its leading and trailing semicolons, and every "---" becomes
                    // three empty separators before parsing. Example: ";a;---;" is written as
                    // "a;;;;".
                    sw.WriteLine(line.Trim(';').Replace("---", ";;;"));
                }
            }

            // Parse is fully read with ToList before the temporary file is deleted.
            var result = handler.Parse(tempFile).ToList();
            System.IO.File.Delete(tempFile);
            return result;
        }

        /// <summary>
        /// The Cancel button is wired to this handler too. Closing this way adds nothing to the
        /// device list.
        /// </summary>
        private void ClosePictureBox_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void MinimizePictureBox_Click(object sender, System.EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        #region filter and mark

        /// <summary>
        /// Where keeps the same record objects, so a tick made in the filtered view also shows in
        /// the full list that Apply reads. Example: a record whose ToString is "Chrome" is kept for
        /// search "chr" and dropped when "Not match" is ticked.
        /// </summary>
        private void ProcessesFilter(Func<string, string, bool> validate, string search)
        {
            _processRecordsFiltered =
                _processRecords.Where(p => validate.Invoke(p.ToString(), search)).ToList();
            CheckedChanged(_processRecordsFiltered, ProcessesDataSet);
        }

        /// <summary>
        /// When filtered is true, only the rows of the last filter result are changed.
        /// </summary>
        private void ProcessMarkAll(bool filtered, bool valueToSet)
        {
            (filtered ? _processRecordsFiltered : _processRecords).ForEach(p => p.Selected = valueToSet);
        }

        /// <summary>
        /// Same scheme as ProcessesFilter, applied to service records.
        /// </summary>
        private void ServicesFilter(Func<string, string, bool> validate, string search)
        {
            _serviceRecordsFiltered =
                _serviceRecords.Where(s => validate.Invoke(s.ToString(), search)).ToList();
            CheckedChanged(_serviceRecordsFiltered, ServicesDataSet);
        }

        /// <summary>
        /// With filtered false every service record is set, whether or not the grid shows it.
        /// </summary>
        private void ServicesMarkAll(bool filtered, bool valueToSet)
        {
            (filtered ? _serviceRecordsFiltered : _serviceRecords).ForEach(fl => fl.Selected = valueToSet);
        }

        /// <summary>
        /// Same scheme as ProcessesFilter, applied to file-list records.
        /// </summary>
        private void FileListFilter(Func<string, string, bool> validate, string search)
        {
            _fileListFiltered =
                _fileList.Where(s => validate.Invoke(s.ToString(), search)).ToList();
            CheckedChanged(_fileListFiltered, FileListDataSet);
        }

        private void FileListMarkAll(bool filtered, bool valueToSet)
        {
            (filtered ? _fileListFiltered : _fileList).ForEach(fl => fl.Selected = valueToSet);
        }

        /// <summary>
        /// Rebinds the grid to the given list and redraws it. It does not change any Selected
        /// values.
        /// </summary>
        private void CheckedChanged<T>(List<T> data, DataGridView grid) where T : CsvRecord
        {
            // Assigning a new list replaces the rows the grid shows. The objects stay shared with
            // the full list.
            grid.DataSource = data;
            grid.Refresh();
        }

        #endregion filter and mark

        /// <summary>
        /// The loop first makes every column read-only, gray and 200 wide. Only then are Selected
        /// and Arguments reopened, so swapping these steps would lock the checkbox column. A grid
        /// with neither column stays fully read-only.
        /// </summary>
        private void SetGrid(DataGridView grid)
        {
            foreach (DataGridViewColumn column in grid.Columns)
            {
                column.ReadOnly = true;
                column.Width = 200;
                column.HeaderCell.Style.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
                column.DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle { BackColor = System.Drawing.Color.LightGray };
            }
            // "Selected" is moved to the first position and made editable. Every other column
            // stays read-only except "Arguments".
            var selectedColumn = grid.Columns["Selected"];
            // A grid with no Selected column is left as the loop set it.
            if (selectedColumn != null)
            {
                selectedColumn.DisplayIndex = 0;
                selectedColumn.ReadOnly = false;
                selectedColumn.Width = 80;
                selectedColumn.DefaultCellStyle = new DataGridViewCellStyle
                { Alignment = DataGridViewContentAlignment.MiddleCenter };
            }
            grid.ScrollBars = ScrollBars.Both;

            // "Arguments" is marked with a pencil in its header and stays editable, so users can
            // change the arguments before Apply.
            var argumentColumn = grid.Columns["Arguments"];
            if (argumentColumn != null)
            {
                argumentColumn.HeaderCell.Style.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
                argumentColumn.HeaderText += " ✎";
                argumentColumn.ReadOnly = false;
                // A fresh style drops the gray background the loop set, so the editable column
                // looks different from the read-only ones.
                argumentColumn.DefaultCellStyle = new DataGridViewCellStyle();
            }
        }

        /// <summary>
        /// Asks for confirmation first. Only Yes adds the ticked records to the main device list,
        /// refreshes its grid and closes the dialog.
        /// </summary>
        private void Apply_Click(object sender, System.EventArgs e)
        {
            var result = MessageBox.Show("Are you sure you want to add the selected sensors?",
                "Adding selected sensors", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result != DialogResult.Yes)
            {
                return;
            }
            // Records are taken from the full lists whether or not the current filter shows them.
            // Processes are added first, then services, then file lists.
            foreach (var process in _processRecords.Where(p => p.Selected))
            {
                // One line is appended per ticked record. The record's device name is turned into
                // an address through the discovery map.
                _form.Devices.Records.Add(_converter.GetLineForProcess(process, GetIpByHost(process.DeviceName)));
            }

            foreach (var service in _serviceRecords.Where(s => s.Selected))
            {
                _form.Devices.Records.Add(_converter.GetLineForService(service, GetIpByHost(service.DeviceName)));
            }

            foreach (var fileList in _fileList.Where(fl => fl.Selected))
            {
                _form.Devices.Records.Add(_converter.GetLineForFileList(fileList, GetIpByHost(fileList.DeviceName)));
            }

            // The main grid is redrawn so the appended lines show up.
            _form.CsvVisualizationDataSet.Refresh();
            this.Close();
        }

        #region search box and mark all buttons onClick actions

        /// <summary>
        /// If the flag is set, this call comes from a tab switch clearing the box, so no record is
        /// unticked.
        /// </summary>
        private void SelectAllCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            if (_onTabSwitchAll)
            {
                _onTabSwitchAll = false;
                return;
            }
            // Unfiltered marking sets Selected on every record of the current tab.
            MarkAll(false, SelectAllcheckBox.Checked);
        }

        /// <summary>
        /// ClearSelection only drops the grid's highlighted cells. It is unrelated to the records'
        /// Selected property.
        /// </summary>
        private void MarkAll(bool filtered, bool valueToSet)
        {
            // Acts on the list and grid of the tab that is currently selected.
            _gridsMarkAll[TabControl.SelectedTab.Text](filtered, valueToSet);
            _grids[TabControl.SelectedTab.Text].ClearSelection();
            _grids[TabControl.SelectedTab.Text].Refresh();
        }

        private void SelectAllFilteredCheckbox_CheckedChanged(object sender, System.EventArgs e)
        {
            if (_onTabSwitchFilter)
            {
                _onTabSwitchFilter = false;
                return;
            }
            // With no search text every row counts as filtered, so the request is forwarded to
            // "Select All Sensors".
            var search = SearchBox.Text.ToLower().Trim();
            if (string.IsNullOrEmpty(search))
            {
                SelectAllcheckBox.Checked = SelectAllFilteredCheckbox.Checked;
                // Setting Checked raises the handler only when the value changes. This direct call
                // covers the case where it was already equal, and marking twice sets the same
                // value.
                SelectAllCheckBox_CheckedChanged(sender, e);
                return;
            }
            MarkAll(true, SelectAllFilteredCheckbox.Checked);
            _grids[TabControl.SelectedTab.Text].Refresh();
        }

        /// <summary>
        /// This runs on every search text change and on every "Not match" toggle.
        /// </summary>
        private void SearchBox_TextChanged(object sender, System.EventArgs e)
        {
            // The pattern is lowercased and matched with IgnoreCase against each record's
            // ToString().
            var search = SearchBox.Text.ToLower().Trim();
            // The "Not match" checkbox is wired to this handler too, so toggling it re-runs the
            // filter.
            Func<string, string, bool> filter = NotContainsCheckBox.Checked ? (Func<string, string, bool>)CheckRegexNotMatch : CheckRegexMatch;
            // An empty search rebinds the full lists. The filtered lists keep their last contents.
            if (string.IsNullOrEmpty(search))
            {
                ProcessesDataSet.DataSource = _processRecords;
                ServicesDataSet.DataSource = _serviceRecords;
                FileListDataSet.DataSource = _fileList;
                ErrorIcon.Hide();
                return;
            }
            try
            {
                // A trial match checks that the pattern is valid. If it is not, the error icon
                // shows and every grid keeps its previous filter.
                _ = System.Text.RegularExpressions.Regex.IsMatch("test", search, System.Text.RegularExpressions.RegexOptions.Compiled);
                ErrorIcon.Hide();
            }
            catch (Exception ex)
            {
                ErrorIcon.Show();
                _tip.RemoveAll();
                // RemoveAll runs first so that only the newest error message is attached to the
                // icon.
                _tip.SetToolTip(ErrorIcon, "Input text must be a valid regex, Error: " + ex.Message);
                return;
            }
            // Each page text must be a key of _gridViewsActions. A tab added without a matching
            // entry would throw here.
            foreach (TabPage page in TabControl.TabPages)
            {
                // All three tabs are filtered, not only the one that is shown.
                _gridViewsActions[page.Text](filter, search);
            }
        }

        /// <summary>
        /// Example: input "Chrome" with search "chr" returns true because of IgnoreCase, so the
        /// record stays in match mode.
        /// </summary>
        private bool CheckRegexMatch(string input, string search)
        {
            try
            {
                return System.Text.RegularExpressions.Regex.IsMatch(input, search, System.Text.RegularExpressions.RegexOptions.Compiled | System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            }
            catch (Exception)
            {
                // If matching throws, the record stays visible in both match and not-match modes.
                return true;
            }
        }

        /// <summary>
        /// This is the inverse of CheckRegexMatch. Input "Chrome" with search "chr" returns false,
        /// so "Not match" hides that record.
        /// </summary>
        private bool CheckRegexNotMatch(string input, string search)
        {
            try
            {
                return !System.Text.RegularExpressions.Regex.IsMatch(input, search, System.Text.RegularExpressions.RegexOptions.Compiled | System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            }
            catch (Exception)
            {
                return true;
            }
        }

        #endregion search box and mark all buttons onClick actions

        /// <summary>
        /// Example: a name found in the map returns its Ip. A name such as "host-a" that is not in
        /// the map comes back unchanged.
        /// </summary>
        private string GetIpByHost(string host)
        {
            // A device name missing from the discovery map is passed on as the address itself.
            return _currentIp.ContainsKey(host) ? _currentIp[host] : host;
        }

        /// <summary>
        /// When set, each flag tells the matching checkbox handler to ignore its next change. Only
        /// a tab switch sets them.
        /// </summary>
        private bool _onTabSwitchAll;
        private bool _onTabSwitchFilter;
        private readonly ToolTip _tip;
        /// <summary>
        /// This holds the file-list records of the last successful search. The objects are shared
        /// with _fileList.
        /// </summary>
        private List<FileListRecord> _fileListFiltered;
        private readonly List<FileListRecord> _fileList;
        private readonly ProcessRecordConverter _converter;
        private List<ServiceRecord> _serviceRecordsFiltered;
        private List<ProcessRecord> _processRecordsFiltered;
        private readonly List<ServiceRecord> _serviceRecords;
        private readonly List<ProcessRecord> _processRecords;
        /// <summary>
        /// Maps a device name to its Ip, built from the devices given to the constructor.
        /// </summary>
        private readonly Dictionary<string, string> _currentIp;
        /// <summary>
        /// Keyed by tab page text, which is also how MarkAll and the filter reach the current tab's
        /// grid.
        /// </summary>
        private readonly Dictionary<string, DataGridView> _grids;
        private readonly MellaBexForm _form;
        private readonly Dictionary<string, Action<bool, bool>> _gridsMarkAll;
        private readonly Dictionary<string, Action<Func<string, string, bool>, string>> _gridViewsActions;
        #region designer define

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The tooltip is created in code and not added to components, so it is disposed here
            // on its own.
            if (disposing) _tip.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.MinimizePictureBox = new System.Windows.Forms.PictureBox();
            this.ClosePictureBox = new System.Windows.Forms.PictureBox();
            this.LogoPicture = new System.Windows.Forms.PictureBox();
            this.Apply = new System.Windows.Forms.Button();
            this.CancellationButton = new System.Windows.Forms.Button();
            this.NotContainsCheckBox = new System.Windows.Forms.CheckBox();
            this.SelectAllFilteredCheckbox = new System.Windows.Forms.CheckBox();
            this.SearchLabel = new System.Windows.Forms.Label();
            this.SearchBox = new System.Windows.Forms.TextBox();
            this.SelectAllcheckBox = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.TabControl = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.ProcessesDataSet = new System.Windows.Forms.DataGridView();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.ServicesDataSet = new System.Windows.Forms.DataGridView();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.FileListDataSet = new System.Windows.Forms.DataGridView();
            this.ErrorIcon = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.MinimizePictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClosePictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LogoPicture)).BeginInit();
            this.TabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ProcessesDataSet)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ServicesDataSet)).BeginInit();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FileListDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // MinimizePictureBox
            // 
            this.MinimizePictureBox.Image = global::MellaBex.Form.Properties.Resources.minimize_removebg_preview;
            this.MinimizePictureBox.Location = new System.Drawing.Point(895, 3);
            this.MinimizePictureBox.Name = "MinimizePictureBox";
            this.MinimizePictureBox.Size = new System.Drawing.Size(25, 25);
            this.MinimizePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.MinimizePictureBox.TabIndex = 39;
            this.MinimizePictureBox.TabStop = false;
            this.MinimizePictureBox.Click += new System.EventHandler(this.MinimizePictureBox_Click);
            // 
            // ClosePictureBox
            // 
            this.ClosePictureBox.Image = global::MellaBex.Form.Properties.Resources.download_removebg_preview;
            this.ClosePictureBox.Location = new System.Drawing.Point(926, 3);
            this.ClosePictureBox.Name = "ClosePictureBox";
            this.ClosePictureBox.Size = new System.Drawing.Size(25, 25);
            this.ClosePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.ClosePictureBox.TabIndex = 38;
            this.ClosePictureBox.TabStop = false;
            this.ClosePictureBox.Click += new System.EventHandler(this.ClosePictureBox_Click);
            // 
            // LogoPicture
            // 
            this.LogoPicture.Image = global::MellaBex.Form.Properties.Resources.logo;
            this.LogoPicture.Location = new System.Drawing.Point(-1, 0);
            this.LogoPicture.Name = "LogoPicture";
            this.LogoPicture.Size = new System.Drawing.Size(258, 68);
            this.LogoPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.LogoPicture.TabIndex = 37;
            this.LogoPicture.TabStop = false;
            // 
            // Apply
            // 
            this.Apply.BackgroundImage = global::MellaBex.Form.Properties.Resources.blue;
            this.Apply.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Apply.FlatAppearance.BorderSize = 0;
            this.Apply.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.Apply.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Apply.ForeColor = System.Drawing.Color.White;
            this.Apply.Location = new System.Drawing.Point(810, 469);
            this.Apply.Name = "Apply";
            this.Apply.Size = new System.Drawing.Size(141, 38);
            this.Apply.TabIndex = 44;
            this.Apply.Text = "Apply Changes";
            this.Apply.UseVisualStyleBackColor = true;
            this.Apply.Click += new System.EventHandler(this.Apply_Click);
            // 
            // CancellationButton
            // 
            this.CancellationButton.BackgroundImage = global::MellaBex.Form.Properties.Resources.blue;
            this.CancellationButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancellationButton.FlatAppearance.BorderSize = 0;
            this.CancellationButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.CancellationButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CancellationButton.ForeColor = System.Drawing.Color.White;
            this.CancellationButton.Location = new System.Drawing.Point(663, 469);
            this.CancellationButton.Name = "CancellationButton";
            this.CancellationButton.Size = new System.Drawing.Size(141, 38);
            this.CancellationButton.TabIndex = 45;
            this.CancellationButton.Text = "Cancel";
            this.CancellationButton.UseVisualStyleBackColor = true;
            this.CancellationButton.Click += new System.EventHandler(this.ClosePictureBox_Click);
            // 
            // NotContainsCheckBox
            // 
            this.NotContainsCheckBox.AutoSize = true;
            this.NotContainsCheckBox.Location = new System.Drawing.Point(425, 469);
            this.NotContainsCheckBox.Name = "NotContainsCheckBox";
            this.NotContainsCheckBox.Size = new System.Drawing.Size(94, 21);
            this.NotContainsCheckBox.TabIndex = 50;
            this.NotContainsCheckBox.Text = "Not match";
            this.NotContainsCheckBox.UseVisualStyleBackColor = true;
            this.NotContainsCheckBox.CheckedChanged += new System.EventHandler(this.SearchBox_TextChanged);
            // 
            // SelectAllFilteredCheckbox
            // 
            this.SelectAllFilteredCheckbox.AutoSize = true;
            this.SelectAllFilteredCheckbox.Location = new System.Drawing.Point(58, 437);
            this.SelectAllFilteredCheckbox.Name = "SelectAllFilteredCheckbox";
            this.SelectAllFilteredCheckbox.Size = new System.Drawing.Size(139, 21);
            this.SelectAllFilteredCheckbox.TabIndex = 49;
            this.SelectAllFilteredCheckbox.Text = "Select All Filtered";
            this.SelectAllFilteredCheckbox.UseVisualStyleBackColor = true;
            this.SelectAllFilteredCheckbox.CheckedChanged += new System.EventHandler(this.SelectAllFilteredCheckbox_CheckedChanged);
            // 
            // SearchLabel
            // 
            this.SearchLabel.AutoSize = true;
            this.SearchLabel.Location = new System.Drawing.Point(54, 470);
            this.SearchLabel.Name = "SearchLabel";
            this.SearchLabel.Size = new System.Drawing.Size(57, 17);
            this.SearchLabel.TabIndex = 48;
            this.SearchLabel.Text = "Search:";
            // 
            // SearchBox
            // 
            this.SearchBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SearchBox.Location = new System.Drawing.Point(142, 463);
            this.SearchBox.Name = "SearchBox";
            this.SearchBox.Size = new System.Drawing.Size(277, 30);
            this.SearchBox.TabIndex = 47;
            // 
            // SelectAllcheckBox
            // 
            this.SelectAllcheckBox.AutoSize = true;
            this.SelectAllcheckBox.Location = new System.Drawing.Point(58, 404);
            this.SelectAllcheckBox.Name = "SelectAllcheckBox";
            this.SelectAllcheckBox.Size = new System.Drawing.Size(144, 21);
            this.SelectAllcheckBox.TabIndex = 46;
            this.SelectAllcheckBox.Text = "Select All Sensors";
            this.SelectAllcheckBox.UseVisualStyleBackColor = true;
            this.SelectAllcheckBox.CheckedChanged += new System.EventHandler(this.SelectAllCheckBox_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 16.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(302, 36);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(394, 32);
            this.label2.TabIndex = 51;
            this.label2.Text = "Advanced Monitoring Settings";
            // 
            // TabControl
            // 
            this.TabControl.Controls.Add(this.tabPage1);
            this.TabControl.Controls.Add(this.tabPage2);
            this.TabControl.Controls.Add(this.tabPage3);
            this.TabControl.Location = new System.Drawing.Point(12, 74);
            this.TabControl.Name = "TabControl";
            this.TabControl.SelectedIndex = 0;
            this.TabControl.Size = new System.Drawing.Size(934, 326);
            this.TabControl.TabIndex = 52;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.ProcessesDataSet);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(926, 297);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Processes";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // ProcessesDataSet
            // 
            this.ProcessesDataSet.AllowUserToAddRows = false;
            this.ProcessesDataSet.AllowUserToDeleteRows = false;
            this.ProcessesDataSet.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.ProcessesDataSet.BackgroundColor = System.Drawing.SystemColors.Control;
            this.ProcessesDataSet.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ProcessesDataSet.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ProcessesDataSet.DefaultCellStyle = dataGridViewCellStyle1;
            this.ProcessesDataSet.Location = new System.Drawing.Point(7, 3);
            this.ProcessesDataSet.Name = "ProcessesDataSet";
            this.ProcessesDataSet.RowHeadersVisible = false;
            this.ProcessesDataSet.RowHeadersWidth = 51;
            this.ProcessesDataSet.RowTemplate.Height = 24;
            this.ProcessesDataSet.Size = new System.Drawing.Size(916, 289);
            this.ProcessesDataSet.TabIndex = 3;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.ServicesDataSet);
            this.tabPage2.Location = new System.Drawing.Point(4, 25);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(926, 297);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Services";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // ServicesDataSet
            // 
            this.ServicesDataSet.AllowUserToAddRows = false;
            this.ServicesDataSet.AllowUserToDeleteRows = false;
            this.ServicesDataSet.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.ServicesDataSet.BackgroundColor = System.Drawing.SystemColors.Control;
            this.ServicesDataSet.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ServicesDataSet.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ServicesDataSet.DefaultCellStyle = dataGridViewCellStyle2;
            this.ServicesDataSet.Location = new System.Drawing.Point(5, 4);
            this.ServicesDataSet.Name = "ServicesDataSet";
            this.ServicesDataSet.RowHeadersVisible = false;
            this.ServicesDataSet.RowHeadersWidth = 51;
            this.ServicesDataSet.RowTemplate.Height = 24;
            this.ServicesDataSet.Size = new System.Drawing.Size(918, 289);
            this.ServicesDataSet.TabIndex = 4;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.FileListDataSet);
            this.tabPage3.Location = new System.Drawing.Point(4, 25);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(926, 297);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "File List";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // FileListDataSet
            // 
            this.FileListDataSet.AllowUserToAddRows = false;
            this.FileListDataSet.AllowUserToDeleteRows = false;
            this.FileListDataSet.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.FileListDataSet.BackgroundColor = System.Drawing.SystemColors.Control;
            this.FileListDataSet.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.FileListDataSet.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.FileListDataSet.Location = new System.Drawing.Point(3, 5);
            this.FileListDataSet.Name = "FileListDataSet";
            this.FileListDataSet.RowHeadersVisible = false;
            this.FileListDataSet.RowHeadersWidth = 51;
            this.FileListDataSet.RowTemplate.Height = 24;
            this.FileListDataSet.Size = new System.Drawing.Size(920, 289);
            this.FileListDataSet.TabIndex = 4;
            // 
            // ErrorIcon
            // 
            this.ErrorIcon.Image = global::MellaBex.Form.Properties.Resources.error_flat;
            this.ErrorIcon.Location = new System.Drawing.Point(116, 469);
            this.ErrorIcon.Name = "ErrorIcon";
            this.ErrorIcon.Size = new System.Drawing.Size(20, 20);
            this.ErrorIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ErrorIcon.TabIndex = 50;
            this.ErrorIcon.TabStop = false;
            // 
            // ProcessRecordSensor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(954, 522);
            this.Controls.Add(this.ErrorIcon);
            this.Controls.Add(this.TabControl);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.NotContainsCheckBox);
            this.Controls.Add(this.SelectAllFilteredCheckbox);
            this.Controls.Add(this.SearchLabel);
            this.Controls.Add(this.SearchBox);
            this.Controls.Add(this.SelectAllcheckBox);
            this.Controls.Add(this.CancellationButton);
            this.Controls.Add(this.Apply);
            this.Controls.Add(this.MinimizePictureBox);
            this.Controls.Add(this.ClosePictureBox);
            this.Controls.Add(this.LogoPicture);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MinimizeBox = false;
            this.Name = "ProcessRecordSensor";
            this.Text = "ProcessRecordSendor";
            ((System.ComponentModel.ISupportInitialize)(this.MinimizePictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClosePictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LogoPicture)).EndInit();
            this.TabControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ProcessesDataSet)).EndInit();
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ServicesDataSet)).EndInit();
            this.tabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.FileListDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox MinimizePictureBox;
        private System.Windows.Forms.PictureBox ClosePictureBox;
        public System.Windows.Forms.PictureBox LogoPicture;
        public System.Windows.Forms.Button Apply;
        public System.Windows.Forms.Button CancellationButton;
        /// <summary>
        /// Its CheckedChanged event is wired to SearchBox_TextChanged, so toggling it refilters
        /// every tab.
        /// </summary>
        public System.Windows.Forms.CheckBox NotContainsCheckBox;
        public System.Windows.Forms.CheckBox SelectAllFilteredCheckbox;
        public System.Windows.Forms.Label SearchLabel;
        public System.Windows.Forms.TextBox SearchBox;
        public System.Windows.Forms.CheckBox SelectAllcheckBox;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// This field shares its name with the MellaBex.Form.TabControl namespace, which is why the
        /// constructor reaches FormModifiers through global::.
        /// </summary>
        private System.Windows.Forms.TabControl TabControl;
        private System.Windows.Forms.TabPage tabPage1;
        public System.Windows.Forms.DataGridView ProcessesDataSet;
        private System.Windows.Forms.TabPage tabPage2;
        public System.Windows.Forms.DataGridView ServicesDataSet;
        private System.Windows.Forms.TabPage tabPage3;
        public System.Windows.Forms.DataGridView FileListDataSet;
        public System.Windows.Forms.PictureBox ErrorIcon;

        #endregion designer define
    }
}
