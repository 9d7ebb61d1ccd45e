using System.Drawing;

namespace MellaBex.Form.Properties
{
    /// <summary>
    /// The program's art. Every image and the icon are blank placeholders; the button background is a plain fill.
    /// </summary>
    internal static class Resources
    {
        internal static Icon whiteIc
        {
            get
            {
                using (var bitmap = new Bitmap(32, 32))
                {
                    return Icon.FromHandle(bitmap.GetHicon());
                }
            }
        }

        internal static Bitmap logo => new Bitmap(1, 1);
        /// <summary>A plain blue fill, on which the white captions the code paints read.</summary>
        internal static Bitmap blue
        {
            get
            {
                var bitmap = new Bitmap(1, 1);
                bitmap.SetPixel(0, 0, Color.FromArgb(0, 90, 170));
                return bitmap;
            }
        }
        internal static Bitmap minimize_removebg_preview => new Bitmap(1, 1);
        internal static Bitmap download_removebg_preview => new Bitmap(1, 1);
        internal static Bitmap error_flat => new Bitmap(1, 1);
    }
}
