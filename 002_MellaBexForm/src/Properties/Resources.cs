using System.Drawing;

namespace MellaBex.Form.Properties
{
    /// <summary>
    /// The program's art. Every image and the icon are blank placeholders.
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
        internal static Bitmap blue => new Bitmap(1, 1);
        internal static Bitmap minimize_removebg_preview => new Bitmap(1, 1);
        internal static Bitmap download_removebg_preview => new Bitmap(1, 1);
        internal static Bitmap error_flat => new Bitmap(1, 1);
    }
}
