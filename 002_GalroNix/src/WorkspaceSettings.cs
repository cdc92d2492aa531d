/*
 * Keeps the workspace layout as static fields that the rest of the program reads and writes
 * directly: rectangles and visibility flags for the main window and three tool windows, rectangles
 * for the menu and tool strips, a projects folder and a recent-projects list. Save writes every
 * field to an XML file as name/value "setting" elements plus "recent-project" elements, and Load
 * reads that file back into the same fields. The two methods are linked only by these setting
 * names, so each name written in Save must be read under the identical spelling in Load.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;
using System.IO;
using System.Collections.Generic;
using ObdeNia;
namespace GalroNix
{
    /// <summary>
    /// Only static members, so every caller in the process shares one set of values and nothing
    /// needs an instance.
    /// </summary>
    public class WorkspaceSettings
    {
        /// <summary>
        /// Built once, by plain string concatenation, when the class is first used. A later change
        /// to Glob.SettingsPath does not move this path, and the folder value must end with its own
        /// separator for the file to land inside it.
        /// </summary>
        public static string SettingsFile = Glob.SettingsPath + "GalroNix.config";
        /// <summary>
        /// Null means no projects folder has been chosen. Load maps an empty stored value back to
        /// null, so both states read the same after a round trip.
        /// </summary>
        public static string ProjectsPath = null;
        // Workspace settings
        public static Rectangle MainFormPosition = new Rectangle(0, 0, 1024, 768);
        /// <summary>
        /// Stored as its own flag rather than derived from MainFormPosition; Save and Load handle
        /// the two independently.
        /// </summary>
        public static bool MainFormMaximized = false;
        
        // Form 'ToolBox'
        public static Rectangle ToolBoxPosition = new Rectangle(780, 70, 240, 550);
        /// <summary>
        /// These initial values are what the program sees when no settings file exists, or when
        /// Load stops before it reaches a field.
        /// </summary>
        public static bool ToolBoxVisible = true;

        // Form 'ObjectInspector'
        public static Rectangle ObjectInspectorPosition = new Rectangle(780, 620, 240, 200);
        public static bool ObjectInspectorVisible = true;

        // Form 'VariableBox'
        public static Rectangle VariablesBoxPosition = new Rectangle(20, 620, 240, 240);
        public static bool VariablesBoxVisible = true;

        // Form 'MainForm'
        public static Rectangle MainMenuStripPosition = new Rectangle(0, 0, 1000, 28);
        /// <summary>
        /// The tool strip rectangles have no visibility flag; only their bounds are saved and
        /// loaded.
        /// </summary>
        public static Rectangle ToolStripMainPosition = new Rectangle(3, 28, 375, 25);
        public static Rectangle ToolStripLevelPosition = new Rectangle(378, 28, 231, 25);
        public static Rectangle ToolStripBusPosition = new Rectangle(609, 56, 187, 28);
        public static Rectangle ToolStripBranchPosition = new Rectangle(796, 56, 187, 28);

       // Project history vector
        public static List<string> RecentProjects = new List<string>();

        /// <summary>
        /// Builds the whole document in memory and touches the disk only at the end. Only the final
        /// folder creation and write are inside the try, so an exception raised while building the
        /// document still reaches the caller.
        /// </summary>
        public static void Save()
        {
            // Create a generate the XML structure
            XmlDocument doc = new XmlDocument();
            // DocumentElement is still null here, and InsertBefore with a null reference node
            // appends. The declaration therefore becomes the first node, and the root appended
            // next follows it.
            XmlDeclaration xmldecl = doc.CreateXmlDeclaration("1.0", "utf-8", null);
            doc.InsertBefore(xmldecl, doc.DocumentElement);
            XmlElement root = doc.CreateElement("workspace");
            doc.AppendChild(root);
            XmlElement node = doc.CreateElement("setting");
            node.SetAttribute("name", "MainFormPositionX");
            // Each rectangle is split into four elements, one per coordinate; for the default
            // MainFormPosition they carry 0, 0, 1024 and 768.
            node.SetAttribute("value", MainFormPosition.X.ToString());
            root.AppendChild(node);
            node = doc.CreateElement("setting");
            node.SetAttribute("name", "MainFormPositionY");
            node.SetAttribute("value", MainFormPosition.Y.ToString());
            root.AppendChild(node);
            node = doc.CreateElement("setting");
            node.SetAttribute("name", "MainFormPositionWidth");
            node.SetAttribute("value", MainFormPosition.Width.ToString());
            root.AppendChild(node);
            node = doc.CreateElement("setting");
            node.SetAttribute("name", "MainFormPositionHeight");
            node.SetAttribute("value", MainFormPosition.Height.ToString());
            root.AppendChild(node);
            node = doc.CreateElement("setting");
            node.SetAttribute("name", "MainFormMaximized");
            // Booleans go through the BoolToString extension, and Load reverses them with
            // StringToBool, so the two must stay paired.
            node.SetAttribute("value", MainFormMaximized.BoolToString());
            root.AppendChild(node);
            node = doc.CreateElement("setting");
            node.SetAttribute("name", "ToolBoxPositionX");
            node.SetAttribute("value", ToolBoxPosition.X.ToString());
            root.AppendChild(node);
            node = doc.CreateElement("setting");
            node.SetAttribute("name", "ToolBoxPositionY");
            node.SetAttribute("value", ToolBoxPosition.Y.ToString());
            root.AppendChild(node);
            node = doc.CreateElement("setting");
            node.SetAttribute("name", "ToolBoxPositionWidth");
            node.SetAttribute("value", ToolBoxPosition.Width.ToString());
            root.AppendChild(node);
            node = doc.CreateElement("setting");
            node.SetAttribute("name", "ToolBoxPositionHeight");
            node.SetAttribute("value", ToolBoxPosition.Height.ToString());
            root.AppendChild(node);
            node = doc.CreateElement("setting");
            node.SetAttribute("name", "ToolBoxVisible");
            node.SetAttribute("value", ToolBoxVisible.BoolToString());
            root.AppendChild(node);
            node = doc.CreateElement("setting");
            node.SetAttribute("name", "ObjectInspectorPositionX");
            node.SetAttribute("value", ObjectInspectorPosition.X.ToString());
            root.AppendChild(node);
            node = doc.CreateElement("setting");
            node.SetAttribute("name", "ObjectInspectorPositionY");
            node.SetAttribute("value", ObjectInspectorPosition.Y.ToString());
            root.AppendChild(node);
            node = doc.CreateElement("setting");
            node.SetAttribute("name", "ObjectInspectorPositionWidth");
            node.SetAttribute("value", ObjectInspectorPosition.Width.ToString());
            root.AppendChild(node);
            node = doc.CreateElement("setting");
            node.SetAttribute("name", "ObjectInspectorPositionHeight");
            node.SetAttribute("value", ObjectInspectorPosition.Height.ToString());
            root.AppendChild(node);
            node = doc.CreateElement("setting");
            node.SetAttribute("name", "ObjectInspectorVisible");
            node.SetAttribute("value", ObjectInspectorVisible.BoolToString());
            root.AppendChild(node);
            node = doc.CreateElement("setting");
            node.SetAttribute("name", "VariablesBoxPositionX");
            node.SetAttribute("value", VariablesBoxPosition.X.ToString());
            root.AppendChild(node);
            node = doc.CreateElement("setting");
            node.SetAttribute("name", "VariablesBoxPositionY");
            node.SetAttribute("value", VariablesBoxPosition.Y.ToString());
            root.AppendChild(node);
            node = doc.CreateElement("setting");
            node.SetAttribute("name", "VariablesBoxPositionWidth");
            node.SetAttribute("value", VariablesBoxPosition.Width.ToString());
            root.AppendChild(node);
            node = doc.CreateElement("setting");
            node.SetAttribute("name", "VariablesBoxPositionHeight");
            node.SetAttribute("value", VariablesBoxPosition.Height.ToString());
            root.AppendChild(node);
            node = doc.CreateElement("setting");
            node.SetAttribute("name", "VariablesBoxVisible");
            node.SetAttribute("value", VariablesBoxVisible.BoolToString());
            root.AppendChild(node);
            node = doc.CreateElement("setting");
            node.SetAttribute("name", "MainMenuStripPositionX");
            node.SetAttribute("value", MainMenuStripPosition.X.ToString());
            root.AppendChild(node);
            node = doc.CreateElement("setting");
            node.SetAttribute("name", "MainMenuStripPositionY");
            node.SetAttribute("value", MainMenuStripPosition.Y.ToString());
            root.AppendChild(node);
            node = doc.CreateElement("setting");
            node.SetAttribute("name", "MainMenuStripPositionWidth");
            node.SetAttribute("value", MainMenuStripPosition.Width.ToString());
            root.AppendChild(node);
            node = doc.CreateElement("setting");
            node.SetAttribute("name", "MainMenuStripPositionHeight");
            node.SetAttribute("value", MainMenuStripPosition.Height.ToString());
            root.AppendChild(node);
            node = doc.CreateElement("setting");
            node.SetAttribute("name", "ToolStripMainPositionX");
            node.SetAttribute("value", ToolStripMainPosition.X.ToString());
            root.AppendChild(node);
            node = doc.CreateElement("setting");
            node.SetAttribute("name", "ToolStripMainPositionY");
            node.SetAttribute("value", ToolStripMainPosition.Y.ToString());
            root.AppendChild(node);
            node = doc.CreateElement("setting");
            node.SetAttribute("name", "ToolStripMainPositionWidth");
            node.SetAttribute("value", ToolStripMainPosition.Width.ToString());
            root.AppendChild(node);
            node = doc.CreateElement("setting");
            node.SetAttribute("name", "ToolStripMainPositionHeight");
            node.SetAttribute("value", ToolStripMainPosition.Height.ToString());
            root.AppendChild(node);
            node = doc.CreateElement("setting");
            node.SetAttribute("name", "ToolStripLevelPositionX");
            node.SetAttribute("value", ToolStripLevelPosition.X.ToString());
            root.AppendChild(node);
            node = doc.CreateElement("setting");
            node.SetAttribute("name", "ToolStripLevelPositionY");
            node.SetAttribute("value", ToolStripLevelPosition.Y.ToString());
            root.AppendChild(node);
            node = doc.CreateElement("setting");
            node.SetAttribute("name", "ToolStripLevelPositionWidth");
            node.SetAttribute("value", ToolStripLevelPosition.Width.ToString());
            root.AppendChild(node);
            node = doc.CreateElement("setting");
            node.SetAttribute("name", "ToolStripLevelPositionHeight");
            node.SetAttribute("value", ToolStripLevelPosition.Height.ToString());
            root.AppendChild(node);
            node = doc.CreateElement("setting");
            node.SetAttribute("name", "ToolStripBusPositionX");
            node.SetAttribute("value", ToolStripBusPosition.X.ToString());
            root.AppendChild(node);
            node = doc.CreateElement("setting");
            node.SetAttribute("name", "ToolStripBusPositionY");
            node.SetAttribute("value", ToolStripBusPosition.Y.ToString());
            root.AppendChild(node);
            node = doc.CreateElement("setting");
            node.SetAttribute("name", "ToolStripBusPositionWidth");
            node.SetAttribute("value", ToolStripBusPosition.Width.ToString());
            root.AppendChild(node);
            node = doc.CreateElement("setting");
            node.SetAttribute("name", "ToolStripBusPositionHeight");
            node.SetAttribute("value", ToolStripBusPosition.Height.ToString());
            root.AppendChild(node);
            node = doc.CreateElement("setting");
            node.SetAttribute("name", "ToolStripBranchPositionX");
            node.SetAttribute("value", ToolStripBranchPosition.X.ToString());
            root.AppendChild(node);
            node = doc.CreateElement("setting");
            node.SetAttribute("name", "ToolStripBranchPositionY");
            node.SetAttribute("value", ToolStripBranchPosition.Y.ToString());
            root.AppendChild(node);
            node = doc.CreateElement("setting");
            node.SetAttribute("name", "ToolStripBranchPositionWidth");
            node.SetAttribute("value", ToolStripBranchPosition.Width.ToString());
            root.AppendChild(node);
            node = doc.CreateElement("setting");
            node.SetAttribute("name", "ToolStripBranchPositionHeight");
            node.SetAttribute("value", ToolStripBranchPosition.Height.ToString());
            root.AppendChild(node);

            // Projects directory
            node = doc.CreateElement("setting");
            // Save writes the projects folder here, and Load reads it back into ProjectsPath.
            node.SetAttribute("name", "ProjectsDir");
            // ProjectsPath is written as it stands, even while it is still null.
            node.SetAttribute("value", ProjectsPath);
            root.AppendChild(node);

            // Recent projects
            int cnt = 0;
            // Entries are written in list order, so the first entries of RecentProjects are the
            // ones kept when the list is longer than the limit below.
            foreach (string s in RecentProjects){
                // Create nodes
                node = doc.CreateElement("recent-project");
                node.SetAttribute("value", s);
                root.AppendChild(node);
                // The check runs after the append. cnt is 0 on the first pass and 9 on the tenth,
                // where 9 >= 9 breaks, so at most ten entries are written.
                if (cnt++ >= 9) break;
            }
            
            // A missing settings folder is created first, because the write below would fail
            // without it. Any error in these steps is swallowed with no report to the caller.
            try
            {
                // If the directory does not exist, it will be created
                if (!Directory.Exists(ObdeNia.Glob.SettingsPath))
                    Directory.CreateDirectory(ObdeNia.Glob.SettingsPath);
                // Replaces the whole file, so nothing from an earlier file survives unless it is
                // in this document.
                doc.Save(SettingsFile);
            }
            catch{}
        }
        /// <summary>
        /// Reads the values in a fixed order inside a single try. The first value that fails stops
        /// the method: fields before it hold loaded values, and every field after it, including the
        /// recent list and ProjectsPath, keeps its earlier value.
        /// </summary>
        public static void Load()
        {
            try
            {
                // Create and load the XML structure
                XmlDocument doc = new XmlDocument();
                // With no resolver, loading does not fetch external resources, such as DTDs, that
                // the file refers to.
                doc.XmlResolver = null;
                // A missing or malformed file throws here before any field changes, so every field
                // keeps its initial value.
                doc.Load(SettingsFile);

                // Convert.ToInt16 limits each stored number to -32768..32767; a value such as
                // 40000, or non-numeric text, throws and ends the load here. The short result
                // widens back to int. Assigning X updates the static field in place, which works
                // only because MainFormPosition is a field and not a property.
                MainFormPosition.X = Convert.ToInt16(ToolFunc.GetGenericAttribute(doc,"setting", "MainFormPositionX", "value"));
                MainFormPosition.Y = Convert.ToInt16(ToolFunc.GetGenericAttribute(doc, "setting", "MainFormPositionY", "value"));
                MainFormPosition.Width = Convert.ToInt16(ToolFunc.GetGenericAttribute(doc, "setting", "MainFormPositionWidth", "value"));
                MainFormPosition.Height = Convert.ToInt16(ToolFunc.GetGenericAttribute(doc, "setting", "MainFormPositionHeight", "value"));
                // The string found under this name goes to StringToBool, the counterpart of
                // BoolToString in Save.
                MainFormMaximized = ToolFunc.GetGenericAttribute(doc, "setting", "MainFormMaximized", "value").StringToBool();
                ToolBoxPosition.X = Convert.ToInt16(ToolFunc.GetGenericAttribute(doc, "setting", "ToolBoxPositionX", "value"));
                ToolBoxPosition.Y = Convert.ToInt16(ToolFunc.GetGenericAttribute(doc, "setting", "ToolBoxPositionY", "value"));
                ToolBoxPosition.Width = Convert.ToInt16(ToolFunc.GetGenericAttribute(doc, "setting", "ToolBoxPositionWidth", "value"));
                ToolBoxPosition.Height = Convert.ToInt16(ToolFunc.GetGenericAttribute(doc, "setting", "ToolBoxPositionHeight", "value"));
                ToolBoxVisible = ToolFunc.GetGenericAttribute(doc, "setting", "ToolBoxVisible", "value").StringToBool();
                ObjectInspectorPosition.X = Convert.ToInt16(ToolFunc.GetGenericAttribute(doc, "setting", "ObjectInspectorPositionX", "value"));
                ObjectInspectorPosition.Y = Convert.ToInt16(ToolFunc.GetGenericAttribute(doc, "setting", "ObjectInspectorPositionY", "value"));
                ObjectInspectorPosition.Width = Convert.ToInt16(ToolFunc.GetGenericAttribute(doc, "setting", "ObjectInspectorPositionWidth", "value"));
                ObjectInspectorPosition.Height = Convert.ToInt16(ToolFunc.GetGenericAttribute(doc, "setting", "ObjectInspectorPositionHeight", "value"));
                ObjectInspectorVisible = ToolFunc.GetGenericAttribute(doc, "setting", "ObjectInspectorVisible", "value").StringToBool();
                VariablesBoxPosition.X = Convert.ToInt16(ToolFunc.GetGenericAttribute(doc, "setting", "VariablesBoxPositionX", "value"));
                VariablesBoxPosition.Y = Convert.ToInt16(ToolFunc.GetGenericAttribute(doc, "setting", "VariablesBoxPositionY", "value"));
                VariablesBoxPosition.Width = Convert.ToInt16(ToolFunc.GetGenericAttribute(doc, "setting", "VariablesBoxPositionWidth", "value"));
                VariablesBoxPosition.Height = Convert.ToInt16(ToolFunc.GetGenericAttribute(doc, "setting", "VariablesBoxPositionHeight", "value"));
                VariablesBoxVisible = ToolFunc.GetGenericAttribute(doc, "setting", "VariablesBoxVisible", "value").StringToBool();
                MainMenuStripPosition.X = Convert.ToInt16(ToolFunc.GetGenericAttribute(doc, "setting", "MainMenuStripPositionX", "value"));
                MainMenuStripPosition.Y = Convert.ToInt16(ToolFunc.GetGenericAttribute(doc, "setting", "MainMenuStripPositionY", "value"));
                MainMenuStripPosition.Width = Convert.ToInt16(ToolFunc.GetGenericAttribute(doc, "setting", "MainMenuStripPositionWidth", "value"));
                MainMenuStripPosition.Height = Convert.ToInt16(ToolFunc.GetGenericAttribute(doc, "setting", "MainMenuStripPositionHeight", "value"));
                ToolStripMainPosition.X = Convert.ToInt16(ToolFunc.GetGenericAttribute(doc, "setting", "ToolStripMainPositionX", "value"));
                ToolStripMainPosition.Y = Convert.ToInt16(ToolFunc.GetGenericAttribute(doc, "setting", "ToolStripMainPositionY", "value"));
                ToolStripMainPosition.Width = Convert.ToInt16(ToolFunc.GetGenericAttribute(doc, "setting", "ToolStripMainPositionWidth", "value"));
                ToolStripMainPosition.Height = Convert.ToInt16(ToolFunc.GetGenericAttribute(doc, "setting", "ToolStripMainPositionHeight", "value"));
                ToolStripLevelPosition.X = Convert.ToInt16(ToolFunc.GetGenericAttribute(doc, "setting", "ToolStripLevelPositionX", "value"));
                ToolStripLevelPosition.Y = Convert.ToInt16(ToolFunc.GetGenericAttribute(doc, "setting", "ToolStripLevelPositionY", "value"));
                ToolStripLevelPosition.Width = Convert.ToInt16(ToolFunc.GetGenericAttribute(doc, "setting", "ToolStripLevelPositionWidth", "value"));
                ToolStripLevelPosition.Height = Convert.ToInt16(ToolFunc.GetGenericAttribute(doc, "setting", "ToolStripLevelPositionHeight", "value"));
                ToolStripBusPosition.X = Convert.ToInt16(ToolFunc.GetGenericAttribute(doc, "setting", "ToolStripBusPositionX", "value"));
                ToolStripBusPosition.Y = Convert.ToInt16(ToolFunc.GetGenericAttribute(doc, "setting", "ToolStripBusPositionY", "value"));
                ToolStripBusPosition.Width = Convert.ToInt16(ToolFunc.GetGenericAttribute(doc, "setting", "ToolStripBusPositionWidth", "value"));
                ToolStripBusPosition.Height = Convert.ToInt16(ToolFunc.GetGenericAttribute(doc, "setting", "ToolStripBusPositionHeight", "value"));
                ToolStripBranchPosition.X = Convert.ToInt16(ToolFunc.GetGenericAttribute(doc, "setting", "ToolStripBranchPositionX", "value"));
                ToolStripBranchPosition.Y = Convert.ToInt16(ToolFunc.GetGenericAttribute(doc, "setting", "ToolStripBranchPositionY", "value"));
                ToolStripBranchPosition.Width = Convert.ToInt16(ToolFunc.GetGenericAttribute(doc, "setting", "ToolStripBranchPositionWidth", "value"));
                ToolStripBranchPosition.Height = Convert.ToInt16(ToolFunc.GetGenericAttribute(doc, "setting", "ToolStripBranchPositionHeight", "value"));
          
                // Recent projects
                XmlNodeList list = doc.GetElementsByTagName("recent-project");
                // Reads every "recent-project" element, not just ten. Each one is appended to
                // whatever RecentProjects already holds, because the list is not cleared first, so
                // a second call to Load adds the same entries again.
                foreach (XmlNode node in list) RecentProjects.Add(ToolFunc.GetNodeAttribute(node, "value"));

                // Projects directory
                string projectsDir = ToolFunc.GetGenericAttribute(doc, "setting", "ProjectsDir", "value");
                // An empty stored value becomes null, matching the initial meaning of no folder
                // chosen.
                ProjectsPath = string.IsNullOrEmpty(projectsDir) ? null : projectsDir;
            }
            catch
            { }
        }
    }
}
