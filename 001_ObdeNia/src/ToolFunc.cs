/*
 * Gathers static helpers used across the program: reading and building XML property elements,
 * drawing filled shapes and scaling or cropping images with GDI+, and converting between strings
 * and booleans, numbers, fonts, images and hex. It also packs folders into zip files, prepends a
 * checksummed header to binary content, and formats values for display. Most methods stand alone;
 * the XML readers build on one another, with document-wide lookups delegating to the per-node
 * attribute reader. The only shared state is px_size_ratio, which scales every font built from a
 * font string, and several helpers depend on Glob for number format, text encoding and the time
 * epoch.
 */
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System;
using ObdeNia.Solution;
using Svg;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Security.Cryptography;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using System.Linq;
using System.Threading;

namespace ObdeNia
{
    public static class ToolFunc
    {

        #region XmlDocument support

        /// <summary>
        /// Returns the value attribute of the first property element whose name equals vname.
        /// GetGenericAttribute reports "not found" as an empty string, so a property whose value is
        /// itself empty also yields defvalue.
        /// </summary>
        public static string GetPropertyValue(XmlDocument doc, string vname, string defvalue)
        {
            string retval = GetGenericAttribute(doc, "property", vname, "value");
            if (retval == string.Empty) retval = defvalue;
            return retval;
        }

        /// <summary>
        /// Unlike GetPropertyValue, the loop does not stop at a match, so when several property
        /// elements share the name, the inner text of the last one wins; defvalue is returned when
        /// none match.
        /// </summary>
        public static string GetPropertyInnerText(XmlDocument doc, string vname, string defvalue)
        {
            string retval = defvalue;
            XmlNodeList nodelist = doc.GetElementsByTagName("property");
            foreach (XmlNode node in nodelist)
            {
                if (node.Attributes["name"] != null && node.Attributes["name"].Value == vname)
                    retval = node.InnerText;
            }
            return retval;
        }

        /// <summary>
        /// Reads only the first element with this tag anywhere in the document and ignores later
        /// ones.
        /// </summary>
        public static string GetNodeInnerText(XmlDocument doc, string tagName, string defvalue)
        {
            string retval = defvalue;
            XmlNodeList nodelist = doc.GetElementsByTagName(tagName);
            if (nodelist.Count > 0)
            {
                retval = nodelist[0].InnerText;
            }
            return retval;
        }

        public static void AppendProperty(XmlDocument doc, XmlElement destination, string[] attributes)
        {
            AppendElement(doc, destination, "property", null, attributes);
        }

        /// <summary>
        /// Walks every elementName element in document order and returns the first non-empty result
        /// from the per-node overload, or an empty string when none qualifies.
        /// </summary>
        public static string GetGenericAttribute(XmlDocument doc, string elementName, string nameAttributeValue, string requestedAttributeName)
        {
            string retval = string.Empty;
            XmlNodeList nodelist = doc.GetElementsByTagName(elementName);
            foreach (XmlNode n in nodelist)
            {
                retval = GetGenericAttribute(n, nameAttributeValue, requestedAttributeName);
                if (retval != string.Empty) break;
            }
            return retval;
        }

        /// <summary>
        /// Both the name attribute and the requested attribute must exist. A missing one or a name
        /// mismatch gives an empty string, which callers treat as not found.
        /// </summary>
        public static string GetGenericAttribute(XmlNode n, string nameAttributeValue, string requestedAttributeName)
        {
            if (n.Attributes["name"] == null || n.Attributes[requestedAttributeName] == null)
                return string.Empty;

            if (n.Attributes["name"].InnerText == nameAttributeValue)
                return n.Attributes[requestedAttributeName].InnerText;
            else
                return string.Empty;
        }

        /// <summary>
        /// Returns the child list of the first gname element named vname that has children, or
        /// null. The scan ends at the first gname element without a name attribute, so elements
        /// after it are not examined.
        /// </summary>
        public static XmlNodeList GenericAttributeChilds(XmlDocument doc, string gname, string vname)
        {
            XmlNodeList childs = null;
            XmlNodeList nodelist = doc.GetElementsByTagName(gname);
            foreach (XmlNode n in nodelist)
            {
                if (n.Attributes["name"] == null) break;
                if (n.Attributes["name"].InnerText == vname && n.HasChildNodes)
                {
                    childs = n.ChildNodes;
                    break;
                }
            }
            return childs;
        }

        public static string GetNodeAttribute(XmlNode node, string aname)
        {
            return GetNodeAttribute(node, aname, string.Empty);
        }

        /// <summary>
        /// A null node or an absent attribute yields dval, so the result of a failed node lookup
        /// can be passed straight in.
        /// </summary>
        public static string GetNodeAttribute(XmlNode node, string aname, string dval)
        {
            if (node != null && node.Attributes[aname] != null)
                return node.Attributes[aname].InnerText;
            else
                return dval;
        }

        public static XmlElement CreateElement(XmlDocument doc, string name, string value)
        {
            return CreateElement(doc, name, value, new string[0]);
        }

        /// <summary>
        /// attributes holds flattened name/value pairs: { "name", "zoom", "value", "2" } sets
        /// name="zoom" and value="2". An odd count indexes past the end and throws. A null or empty
        /// value leaves the element without text.
        /// </summary>
        public static XmlElement CreateElement(XmlDocument doc, string name, string value, params string[] attributes)
        {
            XmlElement e = doc.CreateElement(name);
            if (!string.IsNullOrEmpty(value))
                e.InnerText = value;
            for (int i = 0; i < attributes.Length; i += 2)
                e.SetAttribute(attributes[i], attributes[i + 1]);
            return e;
        }

        public static void AppendElement(XmlDocument doc, XmlElement destination, string name, string value, string[] attributes)
        {
            destination.AppendChild(CreateElement(doc, name, value, attributes));
        }

        public static void AppendElement(XmlDocument doc, XmlElement destination, string name, string value)
        {
            destination.AppendChild(CreateElement(doc, name, value, new string[0]));
        }

        #endregion

        /// <summary>
        /// Maps the lower-case class keywords to ComponentClass. Any other string, including
        /// different casing, falls back to Device.
        /// </summary>
        public static ComponentClass StringToComponentClass(string compClass)
        {
            switch (compClass)
            {
                case "device": return ComponentClass.Device;
                case "driver": return ComponentClass.Driver;
                case "widget": return ComponentClass.Widget;
                case "room": return ComponentClass.Room;
                case "external": return ComponentClass.External;
                case "web": return ComponentClass.Web;
                default: return ComponentClass.Device;
            }
        }

        #region Graphics

        /// <summary>
        /// Global multiplier applied to every size FontStringToFont produces; since it is shared,
        /// changing it affects all fonts built afterwards.
        /// </summary>
        public static float px_size_ratio = 1;

        /// <summary>
        /// Fills the rectangle first, then strokes it with outline only when PenWidth is positive,
        /// so a zero width gives a borderless shape.
        /// </summary>
        public static void DrawRectangle(Graphics gr, Color outline, Color fill, int PenWidth, Rectangle rect)
        {
            Pen tpen = new Pen(outline, PenWidth);
            tpen.Brush = new SolidBrush(fill);
            gr.FillRectangle(tpen.Brush, rect);
            tpen = new Pen(outline, PenWidth);
            if (PenWidth > 0)
                gr.DrawRectangle(tpen, rect);
            tpen.Dispose();
        }

        /// <summary>
        /// Same fill-then-outline order as DrawRectangle, applied to the ellipse inscribed in rect.
        /// </summary>
        public static void DrawEllipse(Graphics gr, Color outline, Color fill, int PenWidth, Rectangle rect)
        {
            Pen tpen = new Pen(outline, PenWidth);
            tpen.Brush = new SolidBrush(fill);
            gr.FillEllipse(tpen.Brush, rect);
            tpen = new Pen(outline, PenWidth);
            if (PenWidth > 0)
                gr.DrawEllipse(tpen, rect);
            tpen.Dispose();            
        }

        /// <summary>
        /// angle chooses where the apex points, with the base on the opposite edge: 0 gives the top
        /// centre, 90 the right middle, 180 the bottom centre and 270 the left middle. Any other
        /// angle leaves all three points at (1,1).
        /// </summary>
        public static void DrawTriangle(Graphics gr, Color outline, Color fill, int PenWidth, int angle, Rectangle rect)
        {
            Pen tpen = new Pen(outline, PenWidth);
            tpen.Brush = new SolidBrush(fill);
            Point ponta = new Point(1, 1);
            Point angulo2 = new Point(1, 1);
            Point angulo3 = new Point(1, 1);
            // 0°
            if (angle == 0)
            {
                // For rect X=10, Y=20, W=40, H=30 this gives apex (30,20) and base corners (10,50)
                // and (50,50).
                ponta = new Point(Convert.ToInt16(rect.Width / 2) + rect.X, rect.Top);
                angulo2 = new Point(rect.X, rect.Bottom);
                angulo3 = new Point(rect.X + rect.Width, rect.Bottom);
            }
            // 90°
            else if (angle == 90)
            {
                ponta = new Point(rect.X + rect.Width, Convert.ToInt16(rect.Height / 2) + rect.Top);
                angulo2 = new Point(rect.X, rect.Top);
                angulo3 = new Point(rect.X, rect.Bottom);
            }
            // 180°
            else if (angle == 180)
            {
                ponta = new Point(Convert.ToInt16(rect.Width / 2) + rect.X, rect.Bottom);
                angulo2 = new Point(rect.X, rect.Top);
                angulo3 = new Point(rect.X + rect.Width, rect.Top);
            }
            // 270°
            else if (angle == 270)
            {
                ponta = new Point(rect.X, Convert.ToInt16(rect.Height / 2) + rect.Top);
                angulo2 = new Point(rect.X + rect.Width, rect.Top);
                angulo3 = new Point(rect.X + rect.Width, rect.Bottom);
            }
            Point[] Pont = { ponta, angulo2, angulo3 };
            gr.FillPolygon(tpen.Brush, Pont);
            tpen = new Pen(outline, PenWidth);
            if (PenWidth > 0)
                gr.DrawPolygon(tpen, Pont);
            tpen.Dispose();            
        }

        #endregion

        #region String conversions

        /// <summary>
        /// Writes lower-case "true" or "false", a spelling IsTrue accepts when read back.
        /// </summary>
        public static string BoolToString(this bool what)
        {
            if (what)
                return "true";
            else
                return "false";
        }

        /// <summary>
        /// A null value is written as "false".
        /// </summary>
        public static string BoolToString(this bool? what)
        {
            if (!what.HasValue)
                return "false";
            else
                return BoolToString(what.Value);
        }

        public static bool StringToBool(this string what)
        {
            return IsTrue(what);
        }

        /// <summary>
        /// Null stays null. Any other string goes through IsTrue, so text that isn't recognised as
        /// true becomes false rather than null.
        /// </summary>
        public static bool? StringToNullableBool(string what)
        {
            if (what == null) return null;
            else 
                return IsTrue(what);
        }

        /// <summary>
        /// Null maps to null. Non-numeric text throws from Convert.ToInt32 instead of falling back.
        /// </summary>
        public static int? StringToNullableInt(string what)
        {
            if (what == null) return null;
            else return Convert.ToInt32(what);
        }

        /// <summary>
        /// Null, empty or unparseable text returns defValue; parsing uses the current culture.
        /// </summary>
        public static int StringToInt(string what, int defValue)
        {
            int ret;
            if(int.TryParse(what, out ret)) return ret;
            else return defValue;
        }

        public static double StringToDouble(string what, double defValue)
        {
            double ret;
            if (double.TryParse(what, out ret)) return ret;
            else return defValue;
        }

        /// <summary>
        /// cond counts as true when it is a non-empty substring of "1yestrue", such as "1", "yes"
        /// or "true". Matching is case-sensitive, so "True" gives false, and a null cond throws.
        /// </summary>
        public static bool IsTrue(string cond)
        {
            if (cond.Length > 0 && (@"1yestrue".IndexOf(cond) > -1))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Mirrors IsTrue over "0nofalse". A string can be neither true nor false, so IsFalse(x) is
        /// not simply !IsTrue(x).
        /// </summary>
        public static bool IsFalse(string cond)
        {
            if (cond.Length > 0 && (@"0nofalse".IndexOf(cond) > -1))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Both far edges are inclusive, so points lying exactly on rect.Right or rect.Bottom count
        /// as inside, unlike Rectangle.Contains.
        /// </summary>
        public static bool PointInRect(Point cur, Rectangle rect)
        {
            if (cur.X >= rect.X && cur.X <= rect.Right && cur.Y >= rect.Y && cur.Y <= rect.Bottom)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Splits only at the first occurrence of c: "a.b.c" with "." gives { "a", "b.c" }. When c
        /// is absent the result is { tosplit, "" }, so callers can always index both parts.
        /// </summary>
        public static string[] SplitBy(string tosplit, string c)
        {
            int n = tosplit.IndexOf(c);
            return n >= 0 ? new string[] { tosplit.Substring(0, n), tosplit.Substring(n + c.Length) } : new string[] { tosplit, "" };
        }

        public static string[] SplitByPoint(string tosplit)
        {
            return SplitBy(tosplit, ".");
        }

        public static string[] SplitByColon(string tosplit)
        {
            return SplitBy(tosplit, ":");
        }

        #endregion


        /// <summary>
        /// Copies the part region of source pixel for pixel into a new bitmap of that size; the
        /// caller owns and disposes the result.
        /// </summary>
        public static Bitmap CopyBitmap(Bitmap source, Rectangle part)
        {
            Bitmap bmpImage =
                new Bitmap(part.Width, part.Height);
            Graphics gImg = Graphics.FromImage(bmpImage);

            gImg.DrawImage(source, new Rectangle(0, 0, part.Width, part.Height),
                new Rectangle(part.X, part.Y, part.Width, part.Height), GraphicsUnit.Pixel);

            gImg.Dispose();
            return bmpImage;
        }

        /// <summary>
        /// Scales first, then mirrors horizontally, then rotates, so the flip applies to the
        /// unrotated image. A 100x40 source at zoomRatio 1.5 becomes 150x60, and angle 90 turns it
        /// into 60x150. Angles other than 90, 180 and 270 leave it unrotated.
        /// </summary>
        public static Bitmap RotateAndZoomImage(System.Drawing.Image source, int angle, bool mirror, double zoomRatio)
        {
            int ResizedWidth = Convert.ToInt32(source.Width * zoomRatio);
            int ResizedHeight = Convert.ToInt32(source.Height * zoomRatio);
            Bitmap ResizedBmpImage = new Bitmap(ResizedWidth, ResizedHeight);
            using (Graphics gResizedImg = Graphics.FromImage(ResizedBmpImage))
            {
                gResizedImg.DrawImage(source, 0, 0, ResizedWidth, ResizedHeight);
            }

            Bitmap rotImage = new Bitmap(ResizedBmpImage);

            if (mirror) rotImage.RotateFlip(RotateFlipType.RotateNoneFlipX);
            if (angle == 90) rotImage.RotateFlip(RotateFlipType.Rotate90FlipNone);
            else if (angle == 180) rotImage.RotateFlip(RotateFlipType.Rotate180FlipNone);
            else if (angle == 270) rotImage.RotateFlip(RotateFlipType.Rotate270FlipNone);
            return rotImage;
        }

        /// <summary>
        /// Performs the same crop as CopyBitmap but accepts any Image as the source.
        /// </summary>
        public static Bitmap GetFrameFromImage(System.Drawing.Image source, Rectangle rect)
        {

            Bitmap bmpImage =
                new Bitmap(rect.Width, rect.Height);
            using (Graphics gImg = Graphics.FromImage(bmpImage))
            {
                gImg.DrawImage(source, new Rectangle(0, 0, rect.Width, rect.Height), rect.X, rect.Y, rect.Width, rect.Height, GraphicsUnit.Pixel);
            }
            return bmpImage;
        }

        /// <summary>
        /// Sizes are rounded with Convert.ToInt32, so a 101-pixel side at 0.5 gives 50 because 50.5
        /// rounds to even. A ratio that rounds a side to 0 makes the Bitmap constructor throw.
        /// </summary>
        public static System.Drawing.Image ZoomImage(System.Drawing.Image source, double zoomRatio)
        {
            int ResizedWidth = Convert.ToInt32(source.Width * zoomRatio);
            int ResizedHeight = Convert.ToInt32(source.Height * zoomRatio);
            Bitmap ResizedBmpImage = new Bitmap(ResizedWidth, ResizedHeight);
            using (Graphics gResizedImg = Graphics.FromImage(ResizedBmpImage))
            {
                gResizedImg.DrawImage(source, 0, 0, ResizedWidth, ResizedHeight);
            }
            return ResizedBmpImage;
        }

        /// <summary>
        /// MeasureString needs a Graphics, so one is taken from a throwaway 1x1 bitmap. The
        /// measured size is truncated toward zero.
        /// </summary>
        public static Rectangle MeasureText(string txt, Font fnt)
        {
            Bitmap Bitmap = new Bitmap(1, 1);
            Graphics FormGraphics = Graphics.FromImage(Bitmap);

            SizeF stringSize = FormGraphics.MeasureString(txt, fnt);

            return new Rectangle(0, 0, (int)stringSize.Width, (int)stringSize.Height);
        }

        public static Font FontStringToFont(string kobfnt) {
            return FontStringToFont(kobfnt, 1);
        }
        /// <summary>
        /// Parses "family;styles;size": "Serif;bi;12" gives a bold italic serif font of 12 *
        /// zoomRatio * px_size_ratio pixels. Any family other than Serif or Monospace means
        /// sans-serif, and the style letters b, u, i and s may come in any order. With fewer than
        /// three parts the result is sans-serif regular at size 1; a non-integer size throws from
        /// int.Parse.
        /// </summary>
        public static Font FontStringToFont(string kobfnt, float zoomRatio)
        {
            GenericFontFamilies family = GenericFontFamilies.SansSerif;
            FontStyle style = FontStyle.Regular;
            int size = 1;
            string[] restfnt = kobfnt.Split(new char[] { ';' });
            if (restfnt.Length >= 3)
            {
                if (restfnt[0] == "Serif")
                    family = GenericFontFamilies.Serif;
                if (restfnt[0] == "Monospace")
                    family = GenericFontFamilies.Monospace;

                if (restfnt[1].IndexOf('b') > (-1))
                    style = style | FontStyle.Bold;
                if (restfnt[1].IndexOf('u') > (-1))
                    style = style | FontStyle.Underline;
                if (restfnt[1].IndexOf('i') > (-1))
                    style = style | FontStyle.Italic;
                if (restfnt[1].IndexOf('s') > (-1))
                    style = style | FontStyle.Strikeout;

                size = int.Parse(restfnt[2]);
            }
            return new Font(new FontFamily(family), size * zoomRatio * px_size_ratio, style, GraphicsUnit.Pixel);
        }

        /// <summary>
        /// Reads only the family field and falls back to sans-serif, as FontStringToFont does.
        /// </summary>
        public static GenericFontFamilies FontStringToFamily(string kobfnt)
        {
            GenericFontFamilies family;
            string[] restfnt = kobfnt.Split(new char[] { ';' });
            switch (restfnt[0])
            {
                case "Serif":
                    family = GenericFontFamilies.Serif;
                    break;
                case "Monospace":
                    family = GenericFontFamilies.Monospace;
                    break;
                default:
                    family = GenericFontFamilies.SansSerif;
                    break;
            }
            return family;
        }

        /// <summary>
        /// Builds the string FontStringToFont parses, taking the family from fam rather than from
        /// fnt. The size is truncated, so 12.7 becomes "12". A font built with a zoom or
        /// px_size_ratio other than 1 therefore won't return to its original size string.
        /// </summary>
        public static string FontToFontString(Font fnt, GenericFontFamilies fam)
        {
            string name = "";
            if (fam == GenericFontFamilies.SansSerif) name = "SansSerif";
            if (fam == GenericFontFamilies.Serif) name = "Serif";
            if (fam == GenericFontFamilies.Monospace) name = "Monospace";
            string size = ((int)fnt.Size).ToString();
            string style = "";
            if (fnt.Bold) style = style + "b";
            if (fnt.Underline) style = style + "u";
            if (fnt.Strikeout) style = style + "s";
            if (fnt.Italic) style = style + "i";

            return name + ";" + style + ";" + size;
        }

        /// <summary>
        /// Only names ending in lower-case ".svg" are rendered through the Svg library; everything
        /// else goes to Image.FromFile, which keeps the file locked while the image lives. The
        /// thread culture is captured before rendering and reassigned afterwards, so the caller's
        /// culture is in effect once this returns.
        /// </summary>
        public static Image LoadImageFromFile(string url) {
            if (url.EndsWith(".svg")) {

                var cInf = Thread.CurrentThread.CurrentCulture;
                Bitmap ret = SvgDocument.Open(url).Draw();
                Thread.CurrentThread.CurrentCulture = cInf;
                return ret;
            } else {
                return Image.FromFile(url);
            }
        }

        /// <summary>
        /// Saves the image as PNG and then Base64-encodes it, so whatever the source format,
        /// StringToImage gets PNG data back.
        /// </summary>
        public static string ImageToString(Image img)
        {
            MemoryStream ms = new MemoryStream();
            img.Save(ms, ImageFormat.Png);
            ms.Position = 0;
            int length = (int)ms.Length;
            Byte[] bt = new Byte[length];
            ms.Read(bt, 0, length);
            return Convert.ToBase64String(bt);
        }

        /// <summary>
        /// The MemoryStream stays open, because GDI+ needs the stream for as long as the image is
        /// used.
        /// </summary>
        public static Image StringToImage(string str)
        {
            Byte[] bt = Convert.FromBase64String(str);
            MemoryStream ms = new MemoryStream(bt);
            return Image.FromStream(ms);
        }

        #region String conversions

        /// <summary>
        /// Little-endian: byte i holds bits 8i to 8i+7, so GetBytes(258, 4) gives { 2, 1, 0, 0 }.
        /// Bits above length*8 are dropped.
        /// </summary>
        public static byte[] GetBytes(long number, byte length)
        {
            byte[] bytes = new byte[length];
            for (int i = 0; i < length; ++i)
                bytes[i] = (byte)(number >> (i * 8));
            return bytes;
        }

        public static long GetNumber(byte[] bytes)
        {
            return GetNumber(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Starts from the last byte and shifts earlier bytes in below it, reading little-endian,
        /// so { 2, 1, 0, 0 } gives 258 and reverses GetBytes. With more than 8 bytes the earliest
        /// bytes are pushed out of the long.
        /// </summary>
        public static long GetNumber(byte[] bytes, int startIndex, int length)
        {
            int i = startIndex + length - 1;
            long rez = bytes[i];
            for (int j = 1; j < length; ++j)
            {
                rez <<= 8;
                rez |= bytes[i - j];
            }
            return rez;
        }

        /// <summary>
        /// An empty entry returns false even when what is empty; a null entry throws from IndexOf.
        /// </summary>
        public static bool StringContains(string entry, string what)
        {
            if ((entry != string.Empty) && entry.IndexOf(what) > -1)
                return true;
            else
                return false;
        }

        public static bool StringContains(string entry, char what)
        {
            if ((entry != string.Empty) && entry.IndexOf(what) > -1)
                return true;
            else
                return false;
        }

        #endregion

        #region Zipping

        /// <summary>
        /// Zips sourceFolder recursively into zipFile with no file filter.
        /// </summary>
        public static void CreateZipFile(string zipFile, string sourceFolder)
        {
            var fastZip = new FastZip();
            // Call the CreateZip method.
            fastZip.CreateZip(zipFile, sourceFolder, true, "");
        }

        /// <summary>
        /// Extracts every entry; the overload below limits extraction to names matching filter, as
        /// FastZip interprets it.
        /// </summary>
        public static void UnZipFile(string zipFile, string destFolder)
        {
            var fastZip = new FastZip();
            // Call the ExtractZip method.
            fastZip.ExtractZip(zipFile, destFolder, "");
        }

        public static void UnZipFile(string zipFile, string destFolder, string filter)
        {
            var fastZip = new FastZip();
            // Call the ExtractZip method.
            fastZip.ExtractZip(zipFile, destFolder, filter);
        }


        /// <summary>
        /// Pads with 0xFF bytes to a multiple of 4, so 6 bytes get 2 more; this builds a new array
        /// and leaves the caller's buffer unchanged. Each 4-byte word, read by BitConverter in
        /// machine byte order, is XORed into the register. The register then advances four bits at
        /// a time through the 16-entry table, indexed by its top nibble, eight steps per word. The
        /// register starts at all ones and is returned without a final XOR, so an empty buffer
        /// returns uint.MaxValue.
        /// </summary>
        public static uint CRC32WideFast(byte[] Buffer)
        {
            uint CRC32 = uint.MaxValue;
            uint[] CRC32Table = new uint[] { 0x00000000, 0x04c11db7, 0x09823b6e, 0x0d4326d9, 0x130476dc, 0x17c56b6b, 0x1a864db2, 0x1e475005,
                                             0x2608edb8, 0x22c9f00f, 0x2f8ad6d6, 0x2b4bcb61, 0x350c9b64, 0x31cd86d3, 0x3c8ea00a, 0x384fbdbd };
            if (Buffer.Length % 4 != 0)
                Buffer = Buffer.Concat(Enumerable.Repeat((byte)0xFF, 4 - Buffer.Length % 4)).ToArray();
            for (int i = 0; i < Buffer.Length; i += 4)
            {
                CRC32 = CRC32 ^ BitConverter.ToUInt32(Buffer, i);
                for (int j = 0; j < 8; ++j)
                    CRC32 = (CRC32 << 4) ^ CRC32Table[CRC32 >> 28];
            }
            return CRC32;
        }

        /// <summary>
        /// Puts a 64-byte header in front of the content: 4 checksum bytes from CRC32WideFast, 4
        /// bytes of content length, then 56 bytes of 0xFF. Both numbers use BitConverter's machine
        /// byte order, and the checksum covers only the content.
        /// </summary>
        public static byte[] ConvertFileToBCR(List<byte> input)
        {
            byte[] content = input.ToArray();
            return BitConverter.GetBytes(CRC32WideFast(content)).Concat(BitConverter.GetBytes(content.Length)).Concat(Enumerable.Repeat((byte)0xFF, 56)).Concat(content).ToArray();
        }

        #endregion

        /// <summary>
        /// Returns false with hash empty when the file is missing or when reading or hashing
        /// throws. On success hash is the 32-character upper-case hex MD5 of the file. The file is
        /// opened with FileShare.Read, so other readers may keep it open.
        /// </summary>
        public static bool GetFileHash(string fileName, out string hash)
        {
            hash = string.Empty;

            if (!File.Exists(fileName))
                return false;

            byte[] hashBytes;

            try
            {
                FileStream file = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
                MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
                hashBytes = md5.ComputeHash(file);
                file.Close();

                hash = BytesToHexString(hashBytes);
            }
            catch
            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// Hex-encodes the UTF-16LE bytes of rawpass, so "A" becomes "4100"; PasswordToString
        /// reverses it.
        /// </summary>
        public static string StringToPassword(string rawpass)
        {
            byte[] bpas = Encoding.Unicode.GetBytes(rawpass);
            return BytesToHexString(bpas);
        }

        /// <summary>
        /// Reads two hex digits per byte and decodes the bytes as UTF-16LE. An odd trailing digit
        /// is ignored, and a parse failure or null input yields an empty string.
        /// </summary>
        public static string PasswordToString(string password)
        {
            try
            {
                byte[] bpas = new byte[password.Length / 2];

                int find = 0;
                for (int i = 0; i < bpas.Length; ++i)
                {
                    string s = password.Substring(find, 2);
                    bpas[i] = byte.Parse(s, System.Globalization.NumberStyles.AllowHexSpecifier);
                    find += 2;
                }

                return System.Text.Encoding.Unicode.GetString(bpas);
            }
            catch
            {
            }

            return string.Empty;
        }

        /// <summary>
        /// Writes each byte as two upper-case hex digits followed by separ. Trim removes a trailing
        /// separator only when it is whitespace, so separ " " gives "0A 1B" while "-" gives
        /// "0A-1B-".
        /// </summary>
        public static string BytesToHexString(byte[] byteArray, string separ = "")
        {
            string result = string.Empty;
            for (int i = 0; i < byteArray.Length; ++i)
                result += byteArray[i].ToString("X2") + separ;
            return result.Trim();
        }

        /// <summary>
        /// Parses like PasswordToString but has no catch, so a non-hex pair throws; an odd trailing
        /// digit is ignored.
        /// </summary>
        public static byte[] HexStringToBytes(string hexstring)
        {
            byte[] bytearray = new byte[hexstring.Length / 2];
            int find = 0;
            for (int i = 0; i < bytearray.Length; ++i)
            {
                string s = hexstring.Substring(find, 2);
                bytearray[i] = byte.Parse(s, System.Globalization.NumberStyles.AllowHexSpecifier);
                find += 2;
            }
            return bytearray;
        }

        /// <summary>
        /// Splits off a trailing "_number" suffix: "Lamp_3" returns 3 and sets trimmedName to
        /// "Lamp". With no underscore, or one as the last character, the result is -1 and
        /// trimmedName is the input.
        /// </summary>
        public static int GetIndexFromName(string deviceName, out string trimmedName)
        {
            int fin = -1;
            trimmedName = deviceName;
            int isLocal = deviceName.LastIndexOf('_');
            if (isLocal >= 0 && isLocal < (deviceName.Length - 1))
            {
                string ends = deviceName.Substring(isLocal + 1);
                if (int.TryParse(ends, out fin))
                {
                    trimmedName = deviceName.Substring(0, isLocal);
                    isLocal = fin;
                }
                else
                {
                    isLocal = -1;
                }
            }

            return fin;
        }

        /// <summary>
        /// Kinds that BravoRix.IsNumeric accepts compare by parsed value; every other kind needs
        /// the strings to be identical.
        /// </summary>
        public static bool CompareValues(BravoRix ktype, string value1, string value2)
        {
            if (BravoRix.IsNumeric(ktype))
            {
                return CompareNumericString(value1, value2);
            }
            else
            {
                return value1 == value2;
            }
        }

        /// <summary>
        /// Parses both strings as float with Glob.NumberFormat. Only when both parse are the values
        /// compared, so different spellings of one number match; otherwise the raw strings must be
        /// identical.
        /// </summary>
        public static bool CompareNumericString(string value1, string value2)
        {
            float v1;
            bool v1num = float.TryParse(value1,
                System.Globalization.NumberStyles.Number,
                Glob.NumberFormat, out v1);
            float v2;
            bool v2num = float.TryParse(value2,
                System.Globalization.NumberStyles.Number,
                Glob.NumberFormat, out v2);

            if (v1num & v2num)
                return v1 == v2;
            else
                return value1 == value2;
        }

        /// <summary>
        /// Counts seconds from Glob.CydevioEpoch; DateTimeToSeconds reverses this and drops
        /// fractional seconds.
        /// </summary>
        public static DateTime SecondsToDateTime(long seconds)
        {
            return Glob.CydevioEpoch.AddSeconds(seconds);
        }

        public static long DateTimeToSeconds(DateTime dateTime)
        {
            return (long)(dateTime - Glob.CydevioEpoch).TotalSeconds;
        }

        /// <summary>
        /// Convert.ToInt64 throws on non-numeric text.
        /// </summary>
        public static DateTime SecondsToDateTime(string seconds)
        {
            return SecondsToDateTime(Convert.ToInt64(seconds));
        }

        /// <summary>
        /// Cuts at the first NUL character. A NUL at index 0 doesn't count as a terminator, so such
        /// text is returned whole.
        /// </summary>
        public static string GetCLikeString(string text)
        {
            int i = text.IndexOf('\0');
            if (i > 0)
                return text.Substring(0, i);
            else
                return text;
        }

        /// <summary>
        /// Encodes with Glob.Encoding and removes every byte equal to 13 from the result.
        /// </summary>
        public static byte[] StringToBytes1250(string text)
        {
            return Glob.Encoding.GetBytes(text).Where(b => b != 13).ToArray();
        }

        /// <summary>
        /// Subtracts greedily over single values and subtractive pairs: 1994 takes M, CM, XC and IV
        /// to give "MCMXCIV". Zero returns "N", negative numbers give an empty string, and values
        /// of 4000 or more repeat M.
        /// </summary>
        public static string NumberToRoman(int number)
        {
            if (number == 0)
                return "N";

            int[] n = { 1000, 900, 500, 400, 100, 90, 50, 40, 10, 9, 5, 4, 1 };
            string[] r = { "M", "CM", "D", "CD", "C", "XC", "L", "XL", "X", "IX", "V", "IV", "I" };
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < 13; i++)
            {
                while (number >= n[i])
                {
                    number -= n[i];
                    sb.Append(r[i]);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Turns each communication error into localised text through Loc.W; values without a case
        /// give an empty string.
        /// </summary>
        public static string TransalteCommError(CommunicationError commError)
        {
            string strError = String.Empty;
            switch (commError)
            {
                case CommunicationError.Error:
                    strError = Loc.W("errMsgServerHouseError");
                    break;
                case CommunicationError.BadResponse:
                    strError = Loc.W("errMsgBadServerResponse");
                    break;
                case CommunicationError.ProjectFileNotDownloaded:
                    strError = Loc.W("errMsgProjectFileNotDownloaded");
                    break;
                case CommunicationError.VariableWasNotSet:
                    strError = Loc.W("errMsgVariableWasNotSet");
                    break;
                case CommunicationError.UnAuthorized:
                    strError = Loc.W("errMsgUnauthorized");
                    break;
                case CommunicationError.HttpNotFound:
                    strError = Loc.W("");
                    break;
                case CommunicationError.ServerRefusedRequest:
                    strError = Loc.W("errMsgServerRefusedRequest");
                    break;
                case CommunicationError.TerrariumOffline:
                    strError = Loc.W("errMsgTerrariumOffline");
                    break;
                default: strError = string.Empty;
                    break;
            }

            return strError;
        }
       
        /// <summary>
        /// With forDisplay, every hang's FullName is joined with ", ". Otherwise three hangs give
        /// the first name followed by " (2)", one gives just its name, and none gives an empty
        /// string.
        /// </summary>
        public static string GetHangsList(CydevioSolution solution, string providerName, bool forDisplay = false)
        {
            Dictionary<string, CydevioCondition> conditions;
            var hangsList = solution.ListProvidersHangs(providerName, null, out conditions);

            string hlString = string.Empty;
            if (forDisplay)
                hlString = string.Join(", ", hangsList.Select(h=>h.FullName).ToArray());
            else if (hangsList.Count == 1)
                hlString = hangsList[0].FullName;
            else if (hangsList.Count > 1)
                hlString = hangsList[0].FullName + " (" + (hangsList.Count - 1) + ")";

            return hlString;
        }

        public static string NormalizedUrl(string url, int defaultServerPort)
        {
            url = url.Trim();
            if (!url.StartsWith("http://", StringComparison.CurrentCultureIgnoreCase))
                url = "http://" + url;

            if (url.LastIndexOf(":") == 4)
                url = url + ":" + defaultServerPort.ToString();

            return url;
        }

        /// <summary>
        /// DirectAsistentDecode reverses this: Base64 of the UTF-8 text "name:pass".
        /// </summary>
        public static string DirectAsistentEncode(string name, string pass)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(name + ":" + pass));
        }

        /// <summary>
        /// Invalid Base64 is swallowed and treated as no bytes. Decoded text that doesn't split
        /// into exactly two parts at ':' sets both outputs to empty, and that includes a password
        /// that itself contains ':'.
        /// </summary>
        public static void DirectAsistentDecode(string auth, out string name, out string pass)
        {
            Byte[] bytes = new byte[0];
            try
            {
                bytes = Convert.FromBase64String(auth);
            }
            catch
            {
            }

            string s = Encoding.UTF8.GetString(bytes);
            string[] up = s.Split(':');
            if (up.Length == 2)
            {
                name = up[0];
                pass = up[1];
            }
            else
                name = pass = "";
        }

        /// <summary>
        /// Off the UI thread, BeginInvoke queues the action and this returns without waiting, so
        /// callers can't rely on it having run. On the UI thread it runs at once.
        /// </summary>
        public static void InvokeIfRequired(this Control c, Action action)
        {
            if (c.InvokeRequired)
                c.BeginInvoke(action);
            else
                action();
        }

    }
}
