using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace MellaBex.Form
{
    /// <summary>
    /// Shows a tool's output in a read-only text window.
    /// </summary>
    public class ConfigurationCheck : System.Windows.Forms.Form
    {
        public ConfigurationCheck(string text, string title)
        {
            Text = title;
            ClientSize = new Size(640, 420);
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(new TextBox
            {
                Name = "OutputTextBox", Dock = DockStyle.Fill, Multiline = true, ReadOnly = true,
                ScrollBars = ScrollBars.Both, WordWrap = false, Text = text.Replace("\r\n", "\n").Replace("\n", Environment.NewLine)
            });
        }

        /// <summary>
        /// Callers on a worker thread have no message loop, so the window is then shown on the
        /// thread of the main window.
        /// </summary>
        public new void Show()
        {
            if (Application.MessageLoop) base.Show();
            else Application.OpenForms.Cast<System.Windows.Forms.Form>().First(f => f.IsHandleCreated).Invoke(new Action(() => base.Show()));
        }
    }
}
