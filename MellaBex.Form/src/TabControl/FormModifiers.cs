using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Control = System.Windows.Forms.Control;

namespace MellaBex.Form.TabControl
{
    /// <summary>
    /// Win32 helpers that let a control drag the window and give controls rounded corners.
    /// </summary>
    public class FormModifiers
    {
        public const int WmNclbuttondown = 0xA1;
        public const int HtCaption = 0x2;

        [DllImport("user32.dll")]
        public static extern int SendMessage
        (nint hWnd, // handle to window
            int Msg, // message
            int wParam, // first message parameter
            int lParam // second message parameter
        );

        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();

        [DllImport("Gdi32.dll")]
        public static extern nint CreateRoundRectRgn // region handle
        (
            int nLeftRect, // x-coordinate of upper-left corner
            int nTopRect, // y-coordinate of upper-left corner
            int nRightRect, // x-coordinate of lower-right corner
            int nBottomRect, // y-coordinate of lower-right corner
            int nWidthEllipse, // width of ellipse
            int nHeightEllipse // height of ellipse
        );

        private readonly nint _handle;

        public FormModifiers(nint handle)
        {
            _handle = handle;
        }

        /// <summary>
        /// Only the left button drags. Releasing the capture and sending WM_NCLBUTTONDOWN with
        /// HTCAPTION makes Windows treat the press as on the title bar and move the window.
        /// </summary>
        public void MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            ReleaseCapture();
            SendMessage(_handle, WmNclbuttondown, HtCaption, 0);
        }



        public void SetControls(params Control[] c)
        {
            foreach (Control ctrl in c)
            {
                // The region uses the control's size at call time with 20 px corner ellipses.
                // Controls resized later keep the old shape.
                ctrl.Region = Region.FromHrgn(CreateRoundRectRgn(0, 0, ctrl.Width, ctrl.Height, 20, 20));
            }
        }
    }


}
