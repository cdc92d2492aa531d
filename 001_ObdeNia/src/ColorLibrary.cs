/*
 * Maintains a shared palette that maps colour names to colours, loaded from and saved to an XML
 * colors element whose color children carry name and value attributes. Values are written as
 * "#RRGGBB", and a name starting with "#" is read as a literal colour instead of a palette entry.
 * Within this class, every edit sets IsChanged and only Init clears it. The instance is created
 * lazily, but its dictionary is created only by Init, which must run before any other instance
 * method.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;
using System.Drawing;
using System.Windows.Forms;

namespace ObdeNia
{
    /// <summary>
    /// Knihovna pojmenovávající barvy. Lze jí použít při generování HMI aplikace (bitmapy se zmapují na správné
    /// pojmenované barvy), nebo jako paletu pro přiřazování jmen barvám v grafických objektech i barvě pozadí HMI obrazovky.
    /// Jedná se o singleton.
    /// </summary>
    public class ColorLibrary
    {
        private static ColorLibrary _instance;
        private Dictionary<string, Color> _colors;

        public void Init()
        {
            // Replaces any existing palette with one holding just "Text" as black, then clears the
            // IsChanged flag that AddColor set.
            _colors = new Dictionary<string, Color>();
            AddColor("Text", Color.Black);
            IsChanged = false;
        }

        public void AddColor(string colorName, Color color)
        {
            // Dictionary.Add throws on a name that already exists; ChangeColor instead overwrites
            // or adds.
            _colors.Add(colorName, color);
            IsChanged = true;
        }

        public void RemoveColor(string colorName)
        {
            _colors.Remove(colorName);
            IsChanged = true;
        }

        public bool ColorExists(string colorName)
        {
            return _colors.ContainsKey(colorName);
        }

        /// <summary>
        /// Prověří, zda je název barvy pojmenován v systému, nebo zda se jedná o barvu ve formátu RGB mimo paletu
        /// </summary>
        public bool IsValidColor(string colorName)
        {
            // Any string beginning with "#" counts as valid without its hex digits being checked.
            if (colorName.StartsWith("#") || ColorExists(colorName)) return true;
            return false;
        }

        public Color GetColor(string colorName)
        {
            if (colorName.StartsWith("#")) return ColorStringToColor(colorName);
            // Unknown names fall back to black rather than failing.
            if (!_colors.ContainsKey(colorName)) return Color.Black;
            return _colors[colorName];
        }

        public Color GetColor(string colorName, byte transp)
        {
            Color color = GetColor(colorName);
            // Round-trips through a string to swap the alpha: the colour's RGB is kept and transp
            // sets its transparency.
            return ColorStringToColor(ColorToColorString(color), transp);
        }

        public void ChangeColor(string colorName, Color color)
        {
            _colors[colorName] = color;
            IsChanged = true;
        }

        public void LoadFromFile(string fileName)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(fileName);
            XmlNodeList list = doc.GetElementsByTagName("colors");
            // Only the first colors element is read; a file without one leaves the palette
            // untouched.
            if (list.Count > 0)
                FromXmlElement(list.Item(0));
        }

        public void SaveToFile(string fileName)
        {
            XmlDocument doc = new XmlDocument();
            XmlDeclaration xmldecl = doc.CreateXmlDeclaration("1.0", "utf-8", null);
            doc.InsertBefore(xmldecl, doc.DocumentElement);
            doc.AppendChild(this.ToXmlElement(doc));
            doc.Save(fileName);
        }

        public XmlElement ToXmlElement(XmlDocument doc)
        {
            XmlElement xmlcolors = doc.CreateElement("colors");
            foreach (string colName in _colors.Keys)
            {
                XmlElement xmlcolor = doc.CreateElement("color");
                xmlcolor.SetAttribute("name", colName);
                xmlcolor.SetAttribute("value", ColorToColorString(_colors[colName]));
                xmlcolors.AppendChild(xmlcolor);
            }
            return xmlcolors;
        }

        public void FromXmlElement(XmlNode node)
        {
            if (node.HasChildNodes)
            {
                // The palette is cleared only when the element has children, so an empty colors
                // element keeps the current colours. Loading also leaves IsChanged set, because
                // each entry goes through AddColor.
                _colors.Clear();
                foreach (XmlNode child in node.ChildNodes)
                {
                    string colKey = child.Attributes["name"].InnerText;
                    string colValue = child.Attributes["value"].InnerText;
                    AddColor(colKey, ColorStringToColor(colValue));
                }
            }
        }

        public List<string> ColorNames
        {
            get
            {
                List<string> names = new List<string>();
                foreach (string name in _colors.Keys)
                    names.Add(name);
                // Returns a sorted copy, so callers may modify it without affecting the palette.
                names.Sort();
                return names;
            }
        }

        // barva je kódována běžným stungem, tedy např "#F0F033"
        public static Color ColorStringToColor(string kobcol)
        {
            return ColorStringToColor(kobcol, 0x00);
        }

        // barva je kódována běžným stungem, tedy např "#F0F033" , transp 0-100 (po 5, nebo 100)
        public static Color ColorStringToColor(string kobcol, byte transp)
        {
            // Alpha is 255 minus twice transp, which gives 255 down to 55 after the clamp. With
            // transp 0, "#F0F033" becomes "FFF0F033", which is parsed as a hex ARGB integer.
            if (transp > 100) transp = 100;
            int alpha = Convert.ToInt16(255 - (2 * transp));
            string rgb = kobcol.Replace("#", alpha.ToString("X2"));
            int argb;
            argb = int.Parse(rgb, System.Globalization.NumberStyles.AllowHexSpecifier);
            return Color.FromArgb(argb);
        }

        public static string ColorToColorString(Color col)
        {
            // For an opaque colour the eight hex digits begin with the alpha byte, which Remove
            // drops, so 0xFFF0F033 gives "#F0F033".
            string hexstr = col.ToArgb().ToString("X2");
            return "#" + hexstr.Remove(0, 2);
        }

        public static ColorLibrary Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ColorLibrary();
                }
                return _instance;
            }
        }

        public bool IsChanged = false;

        /// <summary>
        /// Use this dialog in any place via  ColorLibrary.mainColorDialog
        /// </summary>
        public static ColorDialog mainColorDialog = new ColorDialog();
    }
}
