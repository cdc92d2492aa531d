using System.Drawing;

namespace ObdeNia
{
    /// <summary>
    /// The library's images. The art is not part of the sources, so each one is a blank
    /// placeholder of the size its users expect, made anew on each call.
    /// </summary>
    public static class Resources
    {
        public static Bitmap DefaultComponentIcon { get { return new Bitmap(50, 50); } }

        public static Bitmap ExternalComponent { get { return new Bitmap(64, 64); } }

        /// <summary>
        /// A sheet of 32x32 frames, four in a row and two rows.
        /// </summary>
        public static Bitmap ProcessWorking { get { return new Bitmap(128, 64); } }

        public static Bitmap Symbols { get { return new Bitmap(16, 16); } }
    }
}
