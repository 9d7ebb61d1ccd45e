/*
 * Wraps one TabControl so callers can enable, rename and select its pages, insert or remove pages,
 * and empty the discover page through named methods instead of raw indexes.
 */
using System.Windows.Forms;

namespace MellaBex.Form.TabControl
{
    /// <summary>
    /// Tabs are addressed by fixed index: 0 settings, 1 discover, 2 results, 3 SNMP, 4 groups, 5
    /// add to monitoring. RemoveTab and AddTab shift later pages, so these indices then hit
    /// different tabs.
    /// </summary>
    public class TabControlManager
    {
        private readonly System.Windows.Forms.TabControl _control;

        public TabControlManager(System.Windows.Forms.TabControl control)
        {
            _control = control;
        }

        /// <summary>
        /// A null or empty text keeps the page's current title; the Change methods without a text
        /// argument rely on this.
        /// </summary>
        private void ChangeTab(int number, bool enabled, string text)
        {
            _control.TabPages[number].Enabled = enabled;
            _control.TabPages[number].Text = string.IsNullOrEmpty(text) ? _control.TabPages[number].Text : text;
        }

        private void SetTabIndex(int number)
        {
            _control.SelectedIndex = number;
        }

        public void RemoveTab(int number)
        {
            // The page is only taken out of the collection, not disposed, so AddTab can insert it
            // again at a chosen index.
            _control.TabPages.Remove(_control.TabPages[number]);
        }

        public void AddTab(int index, TabPage tab)
        {
            _control.TabPages.Insert(index, tab);
        }


        public void ChangeSettingsTab(bool enabled) => ChangeTab(0, enabled, null);
        public void ChangeDiscoverTab(bool enabled) => ChangeTab(1, enabled, null);
        public void ChangeDiscoveryResultsTab(bool enabled) => ChangeTab(2, enabled, null);
        public void ChangeGroupsManipulationTab(bool enabled, string text = null) => ChangeTab(4, enabled, text);
        public void ChangeSnmpDiscoveryTab(bool enabled, string text = null) => ChangeTab(3, enabled, text);
        public void ChangeAddToMonitoringTab(bool enabled) => ChangeTab(5, enabled, null);

        public void SetSettingsAsSelected() => SetTabIndex(0);
        public void SetDiscoverAsSelected() => SetTabIndex(1);
        public void SetDiscoverResultsAsSelected() => SetTabIndex(2);
        public void SetGroupsManipulationAsSelected() => SetTabIndex(4);
        public void SetSnmpDiscoveryTabAsSelected() => SetTabIndex(3);
        public void SetAddToPrtgAsSelected() => SetTabIndex(5);

        public void ShowMinimalDiscoverTab()
        {
            // Controls.Clear removes the discover page's child controls without disposing them;
            // the page itself stays in place.
            _control.TabPages[1].Controls.Clear();
            _control.TabPages[1].Refresh();
        }

        public void ChangeDiscoveryResultsTabName(bool policy)
        {
            // Writes the title every time, replacing any text set earlier through ChangeTab.
            _control.TabPages[2].Text = policy ? "Monitoring Policies" : "Device Discovery Results";
        }
    }
}
