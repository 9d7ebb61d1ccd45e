using System.Windows.Forms;

namespace MellaBex.Lib
{
    /// <summary>
    /// Message boxes for the user. Worker threads call these too, so no form control is touched.
    /// </summary>
    public static class AlertsAbstraction
    {
        public static void ShowErrorMessage(string message, string title)
        {
            MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowInfoMessage(string message, string title)
        {
            MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void DiscoveryCompletedMessage()
        {
            ShowInfoMessage("Discovery completed, choose the sensors to monitor", "Discovery completed");
        }
    }
}
