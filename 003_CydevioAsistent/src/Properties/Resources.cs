using System.Drawing;

namespace CydevioAsistent.Properties
{
    /// <summary>
    /// The images the calendar dialog names; blank placeholders like CydevioAsistent.Resources.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap _08_settings { get { return CydevioAsistent.Resources._08_settings; } }
        internal static Bitmap _09_exit { get { return CydevioAsistent.Resources._09_exit; } }
        internal static Bitmap save { get { return new Bitmap(32, 32); } }
    }
}
