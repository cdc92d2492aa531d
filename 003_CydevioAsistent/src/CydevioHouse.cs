using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using CydevioAsistent.Net;
using ObdeNia;
using ObdeNia.Solution;

namespace CydevioAsistent
{
    /// <summary>
    /// One house the assistant connects to. Its folder under WorkspaceSettings.HousePath holds
    /// Glob.HouseFile with these settings, graph groups and graph settings, and the
    /// project.cydevio and data.xml that the connection downloads.
    /// </summary>
    public class CydevioHouse
    {
        public delegate void GroupsUpdated(GraphGroup oldGroup, GraphGroup newGroup);
        public event GroupsUpdated OnGroupUpdated;

        public string Name = string.Empty;
        public string Directory = string.Empty;
        public string Address = string.Empty;
        public string User = string.Empty;
        public string Password = string.Empty;
        public bool DirectMode;
        public string StartupLevel = string.Empty;
        public List<GraphGroup> GraphGroups = new List<GraphGroup>();
        public DirectHouseConnection HouseConnection;

        private Dictionary<string, VariableGraphSetting> graphSettings = new Dictionary<string, VariableGraphSetting>();
        /// <summary>
        /// Variable names of loaded groups until FullLoad turns them into variables.
        /// </summary>
        private Dictionary<GraphGroup, List<string>> groupNames = new Dictionary<GraphGroup, List<string>>();

        public static CydevioHouse Load(string directory)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(directory, Glob.HouseFile));
            XmlNode root = doc.DocumentElement;

            CydevioHouse house = new CydevioHouse();
            house.Directory = directory;
            house.Name = ToolFunc.GetNodeAttribute(root, "name", string.Empty);
            house.Address = ToolFunc.GetNodeAttribute(root, "address", string.Empty);
            house.User = ToolFunc.GetNodeAttribute(root, "user", string.Empty);
            house.Password = ToolFunc.PasswordToString(ToolFunc.GetNodeAttribute(root, "password", string.Empty));
            house.DirectMode = ToolFunc.StringToBool(ToolFunc.GetNodeAttribute(root, "directmode"));
            house.StartupLevel = ToolFunc.GetNodeAttribute(root, "startuplevel", string.Empty);
            foreach (XmlNode node in root.SelectNodes("groups/group"))
            {
                GraphGroup g = new GraphGroup();
                house.groupNames.Add(g, g.FromXml(node));
                house.GraphGroups.Add(g);
            }
            foreach (XmlNode node in root.SelectNodes("graphsettings/variable"))
            {
                VariableGraphSetting s = new VariableGraphSetting();
                house.graphSettings[s.FromXml(node)] = s;
            }
            return house;
        }

        public void Save()
        {
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
            XmlElement root = ToolFunc.CreateElement(doc, "house", null,
                                            "name", Name,
                                            "address", Address,
                                            "user", User,
                                            "password", ToolFunc.StringToPassword(Password),
                                            "directmode", ToolFunc.BoolToString(DirectMode),
                                            "startuplevel", StartupLevel);
            doc.AppendChild(root);

            XmlElement groups = doc.CreateElement("groups");
            root.AppendChild(groups);
            foreach (GraphGroup g in GraphGroups)
            {
                List<string> names;
                if (!groupNames.TryGetValue(g, out names))
                    names = g.Variables.Select(v => v.FullName).ToList();
                groups.AppendChild(g.ToXml(doc, names));
            }

            XmlElement settings = doc.CreateElement("graphsettings");
            root.AppendChild(settings);
            foreach (KeyValuePair<string, VariableGraphSetting> p in graphSettings)
                settings.AppendChild(p.Value.ToXml(doc, p.Key));

            System.IO.Directory.CreateDirectory(Directory);
            doc.Save(Path.Combine(Directory, Glob.HouseFile));
        }

        /// <summary>
        /// Turns the groups' saved variable names into the solution's variables; names the
        /// solution no longer has are dropped.
        /// </summary>
        public void FullLoad(CydevioSolution solution)
        {
            foreach (KeyValuePair<GraphGroup, List<string>> p in groupNames)
                p.Key.Variables = p.Value.Select(n => solution.GetVariable(n)).Where(v => v != null).ToList();
            groupNames.Clear();
        }

        public void AddVariableToGroup(GraphGroup group, CydevioVariable variable)
        {
            GraphGroup g = new GraphGroup(group);
            g.Variables.Add(variable);
            ReplaceGroup(group, g);
            Save();
        }

        /// <summary>
        /// A null oldGroup adds newGroup, a null newGroup removes oldGroup.
        /// </summary>
        public void ReplaceGroup(GraphGroup oldGroup, GraphGroup newGroup)
        {
            if (oldGroup == null)
                GraphGroups.Add(newGroup);
            else if (newGroup == null)
                GraphGroups.Remove(oldGroup);
            else
                GraphGroups[GraphGroups.IndexOf(oldGroup)] = newGroup;
            if (OnGroupUpdated != null)
                OnGroupUpdated(oldGroup, newGroup);
        }

        /// <summary>
        /// A copy of the variable's stored settings, or new default settings.
        /// </summary>
        public VariableGraphSetting GetVaribleGraphSetting(CydevioVariable variable)
        {
            VariableGraphSetting s = new VariableGraphSetting();
            VariableGraphSetting stored;
            if (graphSettings.TryGetValue(variable.FullName, out stored))
                s.FromXml(stored.ToXml(new XmlDocument(), variable.FullName));
            return s;
        }

        public void SetVariableGraphSettings(CydevioVariable variable, VariableGraphSetting setting)
        {
            graphSettings[variable.FullName] = setting;
            Save();
        }
    }
}
