/*
 * Runs the group-manipulation step and then opens the monitoring stage. Apply looks up the product
 * chosen in the form's combo box and passes it the output CSV path. It then enables the
 * add-to-monitoring tab and the PRTG panel and selects that tab. The constructor also clears the
 * groups grid whenever the fifth tab page's text changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MellaBex.Form.Products;
using MellaBex.Lib;


namespace MellaBex.Form.TabControl
{
    public class GroupsManipulationTab
    {
        private readonly TabControlManager _tabControlManager;
        private readonly MellaBexForm _form;

        public GroupsManipulationTab(TabControlManager manager, MellaBexForm form)
        {
            _tabControlManager = manager;
            _form = form;
            // TabPages[4] is the fifth page; the indexer throws if the control has fewer than
            // five.
            _form.TabControl.TabPages[4].TextChanged += GroupsManipulationTab_TextChanged;
        }

        private void GroupsManipulationTab_TextChanged(object sender, EventArgs e)
        {
            // An empty array as DataSource leaves the grid with no rows.
            _form.GroupsDataGridView.DataSource = new object[] { };
        }

        public void GroupsManipulationApply(System.Collections.Generic.Dictionary<string, Product> products, string selected, System.Windows.Forms.TabControl tabControl, string outputCsv)
        {
            try
            {
                // Combo box text that is not a key makes the indexer throw, which lands in the
                // catch below and shows the error message instead.
                Product product = products[_form.ProductComboBox.Text];

                // A null entry skips only the product step; the tab and panel are still enabled.
                if (product != null)
                {
                    product.GroupsManipulationApply(outputCsv);
                }

                // Reached only if the product step returned without throwing.
                _tabControlManager.ChangeAddToMonitoringTab(true);
                _form.PRTGPanel.Enabled = true;
                _tabControlManager.SetAddToPrtgAsSelected();

                System.Windows.Forms.MessageBox.Show("Successfully manipulated groups", "Successful operation",
                MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                AlertsAbstraction.ShowErrorMessage("Unable to perform manipulation due to error: " + ex.Message, "Unable to perform manipulation");
            }
        }

        public void GroupsManipulationApplyEnabledChanged(System.Object sender, EventArgs e)
        {
            _form.GroupsManipulationApply.ForeColor = Color.White;
            _form.GroupsManipulationApply.BackColor = Color.White;
        }

        /// <summary>
        /// Same painting as ButtonControl.ButtonPaint, fixed to the form's Apply button and the
        /// caption "Apply".
        /// </summary>
        public void GroupsManipulationApplyPaint(System.Object sender, System.Windows.Forms.PaintEventArgs e)
        {
            var senderButton = (Button) sender;

            var sb = new SolidBrush(senderButton.ForeColor);
            var sf = new StringFormat
            {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center
            };
            _form.GroupsManipulationApply.Text = string.Empty;
            e.Graphics.DrawString("Apply", senderButton.Font, sb, senderButton.ClientRectangle, sf);
            sb.Dispose();
            sf.Dispose();
        }
    }
}
