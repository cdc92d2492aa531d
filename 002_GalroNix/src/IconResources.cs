/*
 * Provides the designer's menu, tool strip, image list and window icon images, each built as a new
 * empty bitmap whenever its property or method is read. Every named Bitmap property below returns
 * Blank, so a change to Blank's size or content reaches all of them at once. ImageList fills an
 * array the same way, one read of Blank per slot.
 */
using System.Drawing;

namespace GalroNix
{
    /// <summary>
    /// The designer's images. The art is not part of the sources, so each one is a blank
    /// placeholder made anew on each call: 16x16 for menu and tool strip items.
    /// </summary>
    public static class IconResources
    {
        /// <summary>
        /// Because this is a getter, each read returns a distinct Bitmap, so a caller that draws on
        /// or disposes its image leaves every other caller's image untouched.
        /// </summary>
        private static Bitmap Blank { get { return new Bitmap(16, 16); } }

        /// <summary>
        /// Blank images for an image list that has count images.
        /// </summary>
        public static Image[] ImageList(int count)
        {
            // count sets the array length: 0 gives an empty array, and a negative count makes this
            // allocation throw an OverflowException.
            Image[] images = new Image[count];
            // Blank is read again on each pass, so a count of 3 yields three separate bitmaps
            // rather than one bitmap shared three times.
            for (int i = 0; i < count; i++) images[i] = Blank;
            return images;
        }

        /// <summary>
        /// Unlike the 16x16 images, the window icon is made from a 32x32 bitmap that is turned into
        /// an icon handle on each read.
        /// </summary>
        public static Icon AppIcon { get { return Icon.FromHandle(new Bitmap(32, 32).GetHicon()); } }

        /// <summary>
        /// The names _new and _lock carry a leading underscore because new and lock are C# keywords
        /// and cannot be used bare as identifiers.
        /// </summary>
        public static Bitmap _new { get { return Blank; } }
        public static Bitmap open { get { return Blank; } }
        public static Bitmap save { get { return Blank; } }
        public static Bitmap cut { get { return Blank; } }
        public static Bitmap copy { get { return Blank; } }
        public static Bitmap paste { get { return Blank; } }
        public static Bitmap delete { get { return Blank; } }
        public static Bitmap undo { get { return Blank; } }
        public static Bitmap redo { get { return Blank; } }
        public static Bitmap _lock { get { return Blank; } }
        public static Bitmap cursor { get { return Blank; } }
        public static Bitmap rotate { get { return Blank; } }
        public static Bitmap mirror { get { return Blank; } }
        public static Bitmap externalComponent { get { return Blank; } }
        public static Bitmap align_horiz { get { return Blank; } }
        public static Bitmap align_vertical { get { return Blank; } }
        public static Bitmap align_vertical_spaces { get { return Blank; } }
        public static Bitmap toolbox { get { return Blank; } }
        public static Bitmap objinsp { get { return Blank; } }
        public static Bitmap variables { get { return Blank; } }
        public static Bitmap zoomIn { get { return Blank; } }
        public static Bitmap zoomOut { get { return Blank; } }
        public static Bitmap zoomOriginal { get { return Blank; } }
        public static Bitmap runtime_preview { get { return Blank; } }
        public static Bitmap level { get { return Blank; } }
        public static Bitmap levelAdd { get { return Blank; } }
        public static Bitmap levelRemove { get { return Blank; } }
        public static Bitmap levelList { get { return Blank; } }
        public static Bitmap left { get { return Blank; } }
        public static Bitmap right { get { return Blank; } }
        public static Bitmap busbranch { get { return Blank; } }
        public static Bitmap branch { get { return Blank; } }
        public static Bitmap imageLibrary { get { return Blank; } }
        public static Bitmap colorLibrary { get { return Blank; } }
    }
}
