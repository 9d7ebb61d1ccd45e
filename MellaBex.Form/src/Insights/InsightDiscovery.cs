/*
 * Loads a CSV file of Insight rows into an editable grid, writes the edited rows back to the same
 * path on OK, and reports the outcome through AfterFilling. The constructor binds the parsed list
 * to the grid through a BindingSource. OK and Cancel both end in Close, and FormClosed raises the
 * event with whatever _result holds at that moment.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MellaBex.Lib.csv;

namespace MellaBex.Form.Insights
{
    /// <summary>
    /// Lets the user fill in the App Insights list of a tenant. OK saves the list and reports Ok;
    /// Cancel or closing the window reports Cancel.
    /// </summary>
    public class InsightDiscovery : System.Windows.Forms.Form
    {
        public event Action<InsightResults> AfterFilling;

        private readonly string _file;
        private readonly CsvHandler<Insight> _csvHandler = new CsvHandler<Insight>();
        private readonly BindingSource _insights;
        /// <summary>
        /// Starts as Cancel, so every way of closing except OK reports Cancel, including the
        /// title-bar close box.
        /// </summary>
        private InsightResults _result = InsightResults.Cancel;

        public InsightDiscovery(string file)
        {
            _file = file;
            Text = "Discover Insights";
            ClientSize = new Size(720, 400);
            StartPosition = FormStartPosition.CenterScreen;
            // A missing file gives an empty list, so the grid starts empty and OK then writes to
            // that path.
            _insights = new BindingSource { DataSource = File.Exists(file) ? _csvHandler.Parse(file).ToList() : new System.Collections.Generic.List<Insight>() };
            var grid = new DataGridView
            {
                Name = "InsightsDataGridView", Location = new Point(10, 10), Size = new Size(700, 340),
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill, DataSource = _insights
            };
            var okButton = new Button { Name = "OkButton", Text = "OK", Location = new Point(500, 360), Size = new Size(100, 30) };
            var cancelButton = new Button { Name = "CancelButton", Text = "Cancel", Location = new Point(610, 360), Size = new Size(100, 30) };
            okButton.Click += OkButton_Click;
            cancelButton.Click += (sender, e) => Close();
            FormClosed += (sender, e) => AfterFilling?.Invoke(_result);
            Controls.Add(grid);
            Controls.Add(okButton);
            Controls.Add(cancelButton);
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            // Commits the cell still being edited into its bound row before the list is written.
            // Without it, the last edit could be lost.
            Validate();
            _csvHandler.WriteToFile(_file, _insights.List.Cast<Insight>());
            // Set before Close so the FormClosed handler raises AfterFilling with Ok.
            _result = InsightResults.Ok;
            Close();
        }
    }
}
