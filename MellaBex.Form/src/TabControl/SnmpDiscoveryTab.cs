/*
 * Shows the discovered devices as a checklist and writes the user's selection to the groups file,
 * then moves on to the next tab according to the selected product. UpdateList stores the records
 * next to the device names it lists. ChangeList maps each checked name back to its record, so the
 * list must first have been filled by UpdateList. The Apply button's text is drawn by its own
 * Paint handler.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MellaBex.Form.Products;
using MellaBex.Lib.csv;

namespace MellaBex.Form.TabControl
{
    public class SnmpDiscoveryTab
    {
        private readonly List<Product> _existingProducts;
        private readonly TabControlManager _tabControlManager;
        private readonly MellaBexForm _form;
        /// <summary>
        /// Records from the last UpdateList, searched by Device when the selection is saved. It is
        /// null until UpdateList runs.
        /// </summary>
        private List<GlobalCsvRecord> _records;

        public SnmpDiscoveryTab(TabControlManager tabControlManager, MellaBexForm form,
            List<Product> products)
        {
            _tabControlManager = tabControlManager;
            _form = form;
            _existingProducts = products;
        }

        /// <summary>
        /// Replaces both the checklist items and the stored records. Apply is enabled only when
        /// there is at least one device, and a null list throws at Any().
        /// </summary>
        public void UpdateList(List<GlobalCsvRecord> discDevices)
        {
            _form.VmDiscoveryCheckboxList.Items.Clear();
            _records = discDevices;
            if (_records.Any())
            {
                foreach (var dev in discDevices.Select(x => x.Device))
                    _form.VmDiscoveryCheckboxList.Items.Add(dev);
            }

            _form.VmDiscoveryTabApply.Enabled = discDevices.Count > 0;
            _form.VmDiscoveryCheckboxList.Refresh();
        }

        public void ChangeList(string output, string groupsFile)
        {
            var dialogResult = MessageBox.Show(@"Are you sure you want to save the selected devices?",
                @"Details Saving", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dialogResult == DialogResult.No) return;

            var selectedDevices = new List<GlobalCsvRecord>();
            foreach (var selectedDevice in _form.VmDiscoveryCheckboxList.CheckedItems)
                selectedDevices.Add(_records.First(r => r.Device.CompareTo(selectedDevice) == 0));

            SensorsAndGroupFileHandler.AddDiscRecords(selectedDevices, output, groupsFile);
            // Products are matched by exact, ordinal Name. Products with groups manipulation go to
            // that tab; others get the monitoring panel enabled and shown, and the add tab
            // selected.
            var currentProduct =
                _existingProducts.FirstOrDefault(p => string.Compare(p.Name, _form.ProductComboBox.Text, StringComparison.Ordinal) == 0);
            if (currentProduct.EnableGroupsManipulation)
            {
                _tabControlManager.ChangeGroupsManipulationTab(true, null);
                _tabControlManager.SetGroupsManipulationAsSelected();
            }
            else
            {
                _tabControlManager.ChangeAddToMonitoringTab(true);
                _form.PRTGPanel.Enabled = true;
                _form.PRTGPanel.Visible = true;
                _tabControlManager.SetAddToPrtgAsSelected();
            }
        }

        public void SelectAllChanged()
        {
            for (var i = 0; i < _form.VmDiscoveryCheckboxList.Items.Count; i++)
            {
                _form.VmDiscoveryCheckboxList.SetItemChecked(i, _form.SelectAllCheckBoxVmDiscovery.Checked);
            }
        }


        /// <summary>
        /// On every change of the Apply button's Enabled state, both its fore and back colors are
        /// set to white.
        /// </summary>
        public void VmDiscoveryApplyEnabledChanged(object sender, EventArgs e)
        {
            _form.VmDiscoveryTabApply.ForeColor = Color.White;
            _form.VmDiscoveryTabApply.BackColor = Color.White;
        }

        /// <summary>
        /// Empties the button's own Text and draws "Apply" centered in its client area using the
        /// button's font and fore color. The brush and format are disposed after drawing.
        /// </summary>
        public void VmDiscoveryApplyPaint(object sender, PaintEventArgs e)
        {
            var senderButton = (Button)sender;
            var addBrush = new SolidBrush(senderButton.ForeColor);

            var sf = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
            _form.VmDiscoveryTabApply.Text = string.Empty;
            e.Graphics.DrawString("Apply", senderButton.Font, addBrush, senderButton.ClientRectangle, sf);

            addBrush.Dispose();
            sf.Dispose();
        }
    }
}
