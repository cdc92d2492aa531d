using System.Drawing;

namespace CydevioAsistent
{
    /// <summary>
    /// The assistant's images. The art is not part of the sources, so each one is a blank
    /// placeholder made anew on each call: 32x32 for the tool strips.
    /// </summary>
    public static class Resources
    {
        private static Bitmap Blank { get { return new Bitmap(32, 32); } }

        public static Bitmap _01_house { get { return Blank; } }
        public static Bitmap _02_previous { get { return Blank; } }
        public static Bitmap _03_next { get { return Blank; } }
        public static Bitmap _04_calendar { get { return Blank; } }
        public static Bitmap _05_zoomOut { get { return Blank; } }
        public static Bitmap _06_zoom { get { return Blank; } }
        public static Bitmap _07_zoomIn { get { return Blank; } }
        public static Bitmap _08_settings { get { return Blank; } }
        public static Bitmap _09_exit { get { return Blank; } }
        public static Bitmap groups { get { return Blank; } }
        public static Bitmap print { get { return Blank; } }
        public static Bitmap copy { get { return Blank; } }
    }
}
