/*
 * Drives a wizard-style TabControl with Next and Back buttons. The click handlers move the
 * selection one page within bounds, and the selection-change handler then enables or disables the
 * two buttons for the new position. Two helpers recolour buttons and paint their captions by hand.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MellaBex.Lib;


namespace MellaBex.Form.TabControl
{
    public class ButtonControl
    {
        private readonly System.Windows.Forms.TabControl _tabControl;
        private readonly Button _backButton;
        private readonly Button _nextButton;

        /// <summary>
        /// Arguments come as next then back, the reverse of the order in
        /// ChangeNextAndBackButtonStatus.
        /// </summary>
        public ButtonControl(System.Windows.Forms.TabControl control, Button nextButton, Button backButton)
        {
            _tabControl = control;
            _nextButton = nextButton;
            _backButton = backButton;
        }

        public void NextButton_Click(System.Object sender, EventArgs e)
        {
            // Steps forward only while a page exists: with 3 pages, index 2 gives 3, which is not
            // below 3, so the selection stays at 2.
            _tabControl.SelectedIndex = _tabControl.SelectedIndex + 1 < _tabControl.TabCount ? _tabControl.SelectedIndex + 1 : _tabControl.SelectedIndex;
        }

        public void BackButton_Click(System.Object sender, EventArgs e)
        {
            // From index 0 the step would give -1, so the selection stays on the first page.
            _tabControl.SelectedIndex = _tabControl.SelectedIndex - 1 > -1 ? _tabControl.SelectedIndex - 1 : _tabControl.SelectedIndex;
        }

        public void TabControl_TabIndexChanged(System.Object sender, EventArgs e)
        {
            // This is checked before the first-page case, so a single-page control (index 0 equals
            // TabCount - 1) gets Back enabled and Next disabled.
            if (_tabControl.SelectedIndex == _tabControl.TabCount - 1)
            {
                ChangeNextAndBackButtonStatus(true, false);
                // A disabled last page still stays selected; only the message is shown.
                if (!_tabControl.TabPages[_tabControl.SelectedIndex].Enabled)
                {
                    AlertsAbstraction.ShowErrorMessage("You need to choose sensors for monitoring and press Apply", "No sensors were selected");
                }
            }
            else if (_tabControl.SelectedIndex == 0)
            {
                ChangeNextAndBackButtonStatus(false, true);
            }
            else
            {
                ChangeNextAndBackButtonStatus(true, true);
            }
        }

        public void ChangeNextAndBackButtonStatus(bool backButton, bool nextButton)
        {
            _backButton.Enabled = backButton;
            _nextButton.Enabled = nextButton;
        }

        /// <summary>
        /// The extra button parameter means this is attached through a wrapper delegate. Both
        /// colours become white whatever the new Enabled value is.
        /// </summary>
        public void EnabledChanged(object sender, System.EventArgs e, Button button)
        {
            button.ForeColor = Color.White;
            button.BackColor = Color.White;
        }

        /// <summary>
        /// Clears the button's text and draws name centred on the button, using the
        /// sender's font and ForeColor.
        /// </summary>
        public void ButtonPaint(object sender, PaintEventArgs e, Button button, string name)
        {
            var senderButton = (Button)sender;

            var sb = new SolidBrush(senderButton.ForeColor);
            var sf = new StringFormat
            {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center
            };

            button.Text = string.Empty;
            e.Graphics.DrawString(name, senderButton.Font, sb, senderButton.ClientRectangle, sf);
            sb.Dispose();
            sf.Dispose();
        }
    }
}
