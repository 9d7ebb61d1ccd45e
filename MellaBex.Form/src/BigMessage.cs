/*
 * Builds a window that shows a long read-only, scrollable message with an OK button captioned by
 * the caller and a Cancel button. Each button carries a DialogResult, so closing the window
 * through either one reports which was chosen.
 */
using System.Drawing;
using System.Windows.Forms;

namespace MellaBex.Form
{
    /// <summary>
    /// Modal dialog with a long message, an OK button captioned by the caller and Cancel.
    /// </summary>
    public class BigMessage : System.Windows.Forms.Form
    {
        public BigMessage(string title, string okButtonText, string message)
        {
            Text = title;
            ClientSize = new Size(520, 300);
            StartPosition = FormStartPosition.CenterScreen;
            // Setting DialogResult makes a click close a window shown with ShowDialog and report
            // OK, without any Click handler.
            var okButton = new Button { Name = "OkButton", Text = okButtonText, DialogResult = DialogResult.OK, Location = new Point(300, 260), Size = new Size(100, 30) };
            var cancelButton = new Button { Name = "CancelButton", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(410, 260), Size = new Size(100, 30) };
            Controls.Add(new TextBox
            {
                Name = "MessageTextBox", Location = new Point(10, 10), Size = new Size(500, 240), Multiline = true,
                ReadOnly = true, ScrollBars = ScrollBars.Vertical, Text = message
            });
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            // Enter presses OK and Escape presses Cancel, so the keyboard gives the same two
            // results as the buttons.
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }
    }
}
