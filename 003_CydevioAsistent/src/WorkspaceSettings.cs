/*
 * Keeps process-wide workspace state in static fields: the main window bounds, the maximized flag
 * and HousePath. It persists them to SettingsFile as a "workspace" root holding "setting" elements
 * with name and value attributes. Load looks up those same names, so the names in Save and Load
 * must stay in step. Neither method reports I/O or parse errors to the caller.
 */
using System;
using System.Drawing;
using System.Xml;
using System.IO;
using ObdeNia;

namespace CydevioAsistent
{
    public class WorkspaceSettings
    {
        public static String HousePath;
        /// <summary>
        /// Built once when the class is first initialized, from Glob.SettingsPath at that moment.
        /// </summary>
        public static String SettingsFile = Glob.SettingsPath + "CydevioAsistent.config";

        /// <summary>
        /// Projektben beállítottható változók/értékek.
        /// </summary>
        public static Rectangle MainFormPosition = new Rectangle(0, 0, 1024, 768);
        public static bool MainFormMaximized = false;

        /// <summary>
        /// Mentés config fájlban.
        /// </summary>
        public static void Save()
        {
            XmlDocument doc = new XmlDocument();
            XmlDeclaration xmldecl = doc.CreateXmlDeclaration("1.0", "utf-8", null);
            doc.InsertBefore(xmldecl, doc.DocumentElement);

            // Each value becomes its own setting element, keyed by the name attribute that Load
            // searches for.
            XmlElement root = doc.CreateElement("workspace");
            doc.AppendChild(root);

            XmlElement el = doc.CreateElement("setting");
            el.SetAttribute("name", "MainFormPositionX");
            el.SetAttribute("value", MainFormPosition.X.ToString());
            root.AppendChild(el);

            el = doc.CreateElement("setting");
            el.SetAttribute("name", "MainFormPositionY");
            el.SetAttribute("value", MainFormPosition.Y.ToString());
            root.AppendChild(el);

            el = doc.CreateElement("setting");
            el.SetAttribute("name", "MainFormPositionWidth");
            el.SetAttribute("value", MainFormPosition.Width.ToString());
            root.AppendChild(el);

            el = doc.CreateElement("setting");
            el.SetAttribute("name", "MainFormPositionHeight");
            el.SetAttribute("value", MainFormPosition.Height.ToString());
            root.AppendChild(el);

            el = doc.CreateElement("setting");
            el.SetAttribute("name", "MainFormMaximized");
            el.SetAttribute("value", ToolFunc.BoolToString(MainFormMaximized));
            root.AppendChild(el);

            el = doc.CreateElement("setting");
            el.SetAttribute("name", "HousePath");
            el.SetAttribute("value", HousePath);
            root.AppendChild(el);

            try
            {
                // Any failure creating the directory or writing the file is swallowed, so a save
                // can fail without notice.
                if (!Directory.Exists(Glob.AsistentDataPath))
                    Directory.CreateDirectory(Glob.AsistentDataPath);

                doc.Save(SettingsFile);
            }
            catch
            { }
        }

        /// <summary>
        /// Betöltés config fájlból.
        /// </summary>
        public static void Load()
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(SettingsFile);
                // Values are read with Convert.ToInt16, so a number outside -32768..32767 or a
                // non-numeric value throws. The catch then keeps the fields read so far and leaves
                // the rest unchanged. For example, a stored width of 40000 keeps the new X and Y
                // but the old width, height, maximized flag and HousePath.
                MainFormPosition.X = Convert.ToInt16(ToolFunc.GetGenericAttribute(doc, "setting", "MainFormPositionX", "value"));
                MainFormPosition.Y = Convert.ToInt16(ToolFunc.GetGenericAttribute(doc, "setting", "MainFormPositionY", "value"));
                MainFormPosition.Width = Convert.ToInt16(ToolFunc.GetGenericAttribute(doc, "setting", "MainFormPositionWidth", "value"));
                MainFormPosition.Height = Convert.ToInt16(ToolFunc.GetGenericAttribute(doc, "setting", "MainFormPositionHeight", "value"));
                MainFormMaximized = ToolFunc.StringToBool(ToolFunc.GetGenericAttribute(doc, "setting", "MainFormMaximized", "value"));
                HousePath = ToolFunc.GetGenericAttribute(doc, "setting", "HousePath", "value");
            }
            catch
            { }

            // This runs after the catch, so when the file is missing or unreadable and no path was
            // set before, HousePath still gets Glob.AsistentDataPath.
            if (HousePath == null) HousePath = Glob.AsistentDataPath;
        }

    }
}
