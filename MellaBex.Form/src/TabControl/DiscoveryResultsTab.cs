/*
 * Runs the discovery results tab of a WinForms form. The tab switches between a list of
 * sensor-type policies and a grid of discovered device records, filters that grid by search text,
 * and applies the chosen records. A search stores its result set in a filtered field. The apply
 * handler reads that field to count records, and the "select all filtered" checkbox reads it to
 * mark them. Applying takes two clicks: while the policy list is visible, a click only swaps it
 * for the grid. A later click confirms the count, writes the device CSV when PRTG is involved, and
 * opens the next tab and backend panels.
 */
using MellaBex.Form.Products;
using MellaBex.Lib;
using MellaBex.Lib.Configuration;
using MellaBex.Lib.csv;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Button = System.Windows.Forms.Button;

namespace MellaBex.Form.TabControl
{
    public class DiscoveryResultsTab
    {
        private readonly HelpMethods _helpMethods;
        /// <summary>
        /// Result set of the most recent search. It stays null until the search box first gets
        /// non-empty text, and it is replaced on each later search.
        /// </summary>
        private CsvFileDevices<GlobalCsvRecord> _filtered;
        private readonly TabControlManager _tabControlManager;
        private readonly Dictionary<string, Products.Product> _existingProducts;
        private readonly MellaBexForm _form;
        private readonly DiscoveryAutomationConfiguration _configuration;
        private readonly Dictionary<string, string> _prtgAutomationIniData;
        private readonly Dictionary<string, string> _influxDbAutomationIniData;
        private readonly string _sensorMode;

        public DiscoveryResultsTab(MellaBexForm form, Dictionary<string, Products.Product> existingProducts, DiscoveryAutomationConfiguration configuration, HelpMethods helpMethods, Dictionary<string, string> prtgAutomationIniData, Dictionary<string, string> influxDbAutomationIniData, TabControlManager controlManager, string sensorMode)
        {
            _form = form;
            _helpMethods = helpMethods;
            _sensorMode = sensorMode;
            _configuration = configuration;
            _tabControlManager = controlManager;
            _existingProducts = existingProducts;
            _prtgAutomationIniData = prtgAutomationIniData;
            _influxDbAutomationIniData = influxDbAutomationIniData;
            _filtered = null;

        }

        /// <summary>
        /// Reads the OPERATIONAL section of the backend INI and looks up the product by the combo
        /// box text. A name that is missing from the dictionary makes the indexer throw before
        /// anything is applied.
        /// </summary>
        public void DiscoveryResultApplyButton_Click()
        {
            IniHandler iniHandler = new IniHandler();
            Dictionary<string, string> backendData = iniHandler.Read(_configuration.BackendHome, "OPERATIONAL", false);
            Products.Product currentProduct = _existingProducts[_form.ProductComboBox.Text];
            currentProduct.BeforeApply();
            #region apply
            if (_form.PolicyCheckedListBox.Visible)
            {
                if (_form.PolicyCheckedListBox.CheckedItems.Count == 0)
                {
                    AlertsAbstraction.ShowErrorMessage("No sensors types were selected", "Error");
                    return;
                }
                _helpMethods.HideAll(new List<System.Windows.Forms.Control>
                {
                    _form.PolicyLabel, 
                    _form.PolicyCheckedListBox
                });
                _helpMethods.ShowAll(new List<System.Windows.Forms.Control>
                {
                    _form.CsvVisualizationDataSet, 
                    _form.ShowPolicyButton, 
                    _form.SearchBox, 
                    _form.NotContainsCheckBox, 
                    _form.SearchLabel, 
                    _form.SelectAllcheckBox, 
                    _form.SelectAllFilteredCheckbox
                });
                // The grid's columns are generated again when it first shows, so their setup is redone.
                _helpMethods.SetCsvVisualization(_form.Devices);
                // Moves the button left by its own width plus 10 px, for example X 500 and width
                // 120 give 370. ShowPolicyButton_Click moves it right by the same amount, so the
                // two shifts must stay matched.
                int newX = _form.AdditionalSensorsButton.Location.X - _form.AdditionalSensorsButton.Width - 10;
                _form.AdditionalSensorsButton.Location = new System.Drawing.Point(newX, _form.AdditionalSensorsButton.Location.Y);
                return;
            }
            _helpMethods.MarkAllForceEntries();
            if (!_form.Devices.Records.Any(x => x.Selected))
            {
                AlertsAbstraction.ShowErrorMessage("No sensors were selected", "Error");
                return;
            }

            string mode;
            // An empty OPERATIONAL section falls back to "prtg". Otherwise the section must
            // contain SENSOR_MODE, or the indexer throws.
            if (backendData.Count == 0)
            {
                mode = "prtg";
            }
            else
            {
                mode = backendData["SENSOR_MODE"];
            }
            // If no search has run, or the grid is not bound to the filtered records, this counts
            // the selected records across all devices. Otherwise it takes the size of the filtered
            // set, for example 12 search hits give 12.
            int countSelected = _filtered == null || _form.CsvVisualizationDataSet.DataSource != _filtered.Records ? _form.Devices.Records.Count(x => x.Selected) : _filtered.Records.Count;
            
            // Only a non-PRTG product in mode "influx" is labelled InfluxDB. Mode "influx_prtg"
            // still reads PRTG here.
            string target = mode == "influx" && !currentProduct.IsPRTG ? "InfluxDB" : "PRTG";
            DialogResult confirmationResult = MessageBox.Show($"Adding {countSelected} sensors to {target}", "Please confirm", MessageBoxButtons.OKCancel, MessageBoxIcon.Information);

            if (confirmationResult != DialogResult.OK)
            {
                return;
            }

            // The CSV is written and handed to the product for PRTG products and for the prtg and
            // influx_prtg modes. A non-PRTG product in pure "influx" mode skips this step.
            if (currentProduct.IsPRTG || mode == "prtg" || mode == "influx_prtg")
            {
                _form.Devices.WriteToFile(_configuration.OutputCsv);
                currentProduct.FinishForAdding(_configuration.OutputCsv);

            }

            // When the VM discovery list has items, the SNMP discovery tab is selected next. The
            // groups tab is then only enabled. Without such items, the groups tab or the
            // add-to-monitoring tab is selected instead.
            if (_form.VmDiscoveryCheckboxList.Items.Count > 0)
            {
                _tabControlManager.ChangeAddToMonitoringTab(true);
                _tabControlManager.ChangeSnmpDiscoveryTab(true);
                _tabControlManager.SetSnmpDiscoveryTabAsSelected();
                _form.VmDiscoveryTabApply.Enabled = true;
                
                if (currentProduct.EnableGroupsManipulation)
                {

                    _tabControlManager.ChangeGroupsManipulationTab(true, null);
                    _form.GroupsManipulationApply.Enabled = true;
                    _helpMethods.LoadAddToPrtgSettings(_prtgAutomationIniData);

                }

            }
            else
            {
                if (currentProduct.EnableGroupsManipulation)
                {
                    _tabControlManager.ChangeGroupsManipulationTab(true, null);
                    _tabControlManager.SetGroupsManipulationAsSelected();
                    _form.GroupsManipulationApply.Enabled = true;
                    _helpMethods.LoadAddToPrtgSettings(_prtgAutomationIniData);

                }

                else
                {
                    _tabControlManager.ChangeAddToMonitoringTab(true);
                    _tabControlManager.SetAddToPrtgAsSelected();

                    // The enabled flags are strings compared to "true" exactly, so "True" does not
                    // count.
                    if ((currentProduct.IsPRTG && _configuration.PRTG_Enabled == "true"))
                    {
                        SetPrtgPanel();
                        _form.InfluxDBPanel.Visible = false;
                        _helpMethods.LoadAddToPrtgSettings(_prtgAutomationIniData);

                    }

                    else if (!currentProduct.IsPRTG && _configuration.PRTG_Enabled == "true" && _configuration.InfluxDB_Enabled == "true")
                    {
                        // Both backends: the InfluxDB panel sits 300 px below the PRTG panel.
                        // SetPrtgPanel disables the InfluxDB panel, so SetInfluxDbPanel must run
                        // after it to re-enable it.
                        _form.InfluxDBPanel.Location = new Point(_form.InfluxDBPanel.Location.X, _form.PRTGPanel.Location.Y + 300);
                        SetPrtgPanel();
                        SetInfluxDbPanel();
                        _helpMethods.LoadAddToPrtgSettings(_prtgAutomationIniData);
                        _helpMethods.LoadToInfluxDBSetting(_influxDbAutomationIniData);

                    }

                    else
                    {
                        // InfluxDB only: the panel moves up to the PRTG panel's Y and the PRTG
                        // panel is hidden, so InfluxDB takes its place.
                        _form.InfluxDBPanel.Location = new Point(_form.InfluxDBPanel.Location.X, _form.PRTGPanel.Location.Y);
                        SetInfluxDbPanel();
                        _form.PRTGPanel.Visible = false;
                        _helpMethods.LoadToInfluxDBSetting(_influxDbAutomationIniData);
                    }

                }

            }

            #endregion

        }

        /// <summary>
        /// Undoes the first apply step by showing the policy list again. SelectAllcheckBox is in
        /// both lists, and because HideAll runs second, it ends up hidden.
        /// </summary>
        public void ShowPolicyButton_Click(object sender, EventArgs e)
        {
            _helpMethods.ShowAll(new List<System.Windows.Forms.Control>
            {
                _form.PolicyLabel, 
                _form.PolicyCheckedListBox, 
                _form.SelectAllcheckBox
            });
            _helpMethods.HideAll(new List<System.Windows.Forms.Control>
            {
                _form.CsvVisualizationDataSet, 
                _form.ShowPolicyButton, 
                _form.SearchBox, 
                _form.NotContainsCheckBox, 
                _form.SearchLabel, 
                _form.SelectAllcheckBox, 
                _form.SelectAllFilteredCheckbox
            });
            // Moves the button right by its width plus 10 px, which reverses the shift made when
            // the apply handler leaves the policy list.
            int newX = _form.AdditionalSensorsButton.Location.X + _form.AdditionalSensorsButton.Width + 10;
            _form.AdditionalSensorsButton.Location = new System.Drawing.Point(newX, _form.AdditionalSensorsButton.Location.Y);
        }

        public void SelectAllCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            bool isChecked = _form.SelectAllcheckBox.Checked;
            // Marks every device record, not only the ones matched by the current search. The
            // records are cast to their CsvRecord base type for MarkAll.
            _helpMethods.MarkAll(_form.Devices.Records.Select(x => (CsvRecord) x), isChecked);
            _form.CsvVisualizationDataSet.Refresh();
        }

        public void SearchBox_TextChanged(object sender, EventArgs e)
        {
            // Empty search text redraws the full device list instead of filtering.
            if (string.IsNullOrEmpty(_form.SearchBox.Text))
            {
                _helpMethods.SetCsvVisualization(_form.Devices);
                return;
            }
            SearchButtonClicked(_form.Devices, _form.SearchBox.Text);
        }

        private void SearchButtonClicked(CsvFileDevices<GlobalCsvRecord> devices, string text)
        {
            // Matching ignores case because both the search text and each field are lowercased.
            // The filters run over an array copy of the record list.
            text = text.ToLower();
            List<GlobalCsvRecord> filteredRecords;
            GlobalCsvRecord[] tempRecords = new GlobalCsvRecord[devices.Records.Count];
            devices.Records.CopyTo(tempRecords);
            if (_form.NotContainsCheckBox.Checked)
            {
                // The negation applies to Sensor, ParentGroup and Device: a record that contains
                // the text in any of them is left out.
                filteredRecords = tempRecords.Where(record => !record.Sensor.ToLower().Contains(text)).ToList();
                filteredRecords.RemoveAll(record => record.ParentGroup.ToLower().Contains(text));
                filteredRecords.RemoveAll(record => record.Device.ToLower().Contains(text));
            }
            else
            {
                // Contains mode joins the matches on Sensor, ParentGroup and Device. A record with
                // the text in both Sensor and Device is added twice, and Distinct drops the second
                // entry.
                filteredRecords = tempRecords.Where(record => record.Sensor.ToLower().Contains(text)).ToList();
                filteredRecords.AddRange(tempRecords.Where(record => record.ParentGroup.ToLower().Contains(text)));
                filteredRecords.AddRange(tempRecords.Where(record => record.Device.ToLower().Contains(text)));
                filteredRecords = filteredRecords.Distinct().ToList();
            }

            // Carries the source's FirstLine and UsePadding over, so the filtered set keeps the
            // same header settings.
            CsvFileDevices<GlobalCsvRecord> newDevices = new CsvFileDevices<GlobalCsvRecord>(filteredRecords, devices.FirstLine, devices.UsePadding);
            _helpMethods.SetCsvVisualization(newDevices);
            _filtered = newDevices;
            // Cleared after each search, so a "select all filtered" state never carries over to a
            // different result set.
            _form.SelectAllFilteredCheckbox.Checked = false;
        }

        /// <summary>
        /// When search text is present, this sets Selected on each record in the current filtered
        /// set only. With an empty box, it copies its state to the select-all checkbox and calls
        /// that handler directly, which marks every record.
        /// </summary>
        public void SelectAllFilteredCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            string searchBoxText = _form.SearchBox.Text.ToLower();
            if (!string.IsNullOrEmpty(searchBoxText))
            {
                foreach (GlobalCsvRecord record in _filtered.Records)
                {
                    record.Selected = _form.SelectAllFilteredCheckbox.Checked;
                }

                _form.CsvVisualizationDataSet.Refresh();
                return;
            }
            _form.SelectAllcheckBox.Checked = _form.SelectAllFilteredCheckbox.Checked;
            SelectAllCheckBox_CheckedChanged(sender, e);

        }

        /// <summary>
        /// Also disables the InfluxDB panel, so in the two-backend case SetInfluxDbPanel must run
        /// after this method.
        /// </summary>
        private void SetPrtgPanel()
        {
            _form.PRTGPanel.Visible = true;
            _form.PRTGPanel.Enabled = true;
            _form.InfluxDBPanel.Enabled = false;
        }

        /// <summary>
        /// Leaves the PRTG panel as it is. A caller that wants InfluxDB alone hides the PRTG panel
        /// itself.
        /// </summary>
        private void SetInfluxDbPanel()
        {
            _form.InfluxDBPanel.Visible = true;
            _form.InfluxDBPanel.Enabled = true;
        }

        /// <summary>
        /// Sets both text and background to white whenever the enabled state changes. The paint
        /// handler then draws the label in that ForeColor.
        /// </summary>
        public void DiscoveryResultApplyEnabledChanged(object sender, EventArgs e, Button button)
        {
            button.ForeColor = Color.White;
            button.BackColor = Color.White;
        }

        /// <summary>
        /// Draws the name centred in the sender's client area, using the sender's font and
        /// ForeColor. The brush and the format are disposed after each paint.
        /// </summary>
        public void DiscoveryResultApplyPaint(object sender, PaintEventArgs e, Button button, string name)
        {
            Button senderButton = (Button)sender;
            SolidBrush brush = new SolidBrush(senderButton.ForeColor);
            var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
            // The button text is cleared so that the label is drawn only here, centred on the
            // button.
            button.Text = String.Empty;

            e.Graphics.DrawString(name, senderButton.Font, brush, senderButton.ClientRectangle, format);

            brush.Dispose();
            format.Dispose();
        }
    }
}
