/*
 * Lets the user edit a list of IPs for one identifier as plain text, one per line. The constructor
 * fills the text box from the given array. Save cleans the lines and passes the result with the
 * same identifier to the Product's EditIp, then closes. Cancel closes without calling the product.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MellaBex.Form.Products;

namespace MellaBex.Form
{
    /// <summary>
    /// Edits a cluster's IP list, one IP a line; Save hands the list back to the product.
    /// </summary>
    public class IpEditor : System.Windows.Forms.Form
    {
        private readonly TextBox _ipsTextBox;
        private readonly Product _product;
        private readonly string _identifier;

        public IpEditor(string[] ips, Product product, string identifier)
        {
            _product = product;
            _identifier = identifier;
            Text = "Edit IP addresses of " + identifier;
            ClientSize = new Size(320, 300);
            StartPosition = FormStartPosition.CenterScreen;
            _ipsTextBox = new TextBox
            {
                Name = "IpsTextBox", Location = new Point(10, 10), Size = new Size(300, 240), Multiline = true,
                ScrollBars = ScrollBars.Vertical, Text = string.Join(Environment.NewLine, ips ?? new string[0])
            };
            var saveButton = new Button { Name = "SaveButton", Text = "Save", Location = new Point(100, 260), Size = new Size(100, 30) };
            var cancelButton = new Button { Name = "CancelButton", Text = "Cancel", Location = new Point(210, 260), Size = new Size(100, 30) };
            saveButton.Click += SaveButton_Click;
            // Closing here never reaches EditIp, so the typed changes are dropped.
            cancelButton.Click += (sender, e) => Close();
            Controls.Add(_ipsTextBox);
            Controls.Add(saveButton);
            Controls.Add(cancelButton);
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            var newIps = _ipsTextBox.Lines.Select(ip => ip.Trim()).Where(ip => ip.Length > 0).ToArray();
            // The identifier captured at construction tells the product which entry the new list
            // belongs to.
            _product.EditIp(newIps, _identifier);
            Close();
        }
    }
}
