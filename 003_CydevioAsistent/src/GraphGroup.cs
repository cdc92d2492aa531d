using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml;
using ObdeNia;
using ObdeNia.Solution;

namespace CydevioAsistent
{
    /// <summary>
    /// Variables shown together in one graph window, with the window's layout and fill; saved as
    /// one "group" XML element holding the variables' full names.
    /// </summary>
    public class GraphGroup
    {
        public string Title = string.Empty;
        public List<CydevioVariable> Variables = new List<CydevioVariable>();
        public bool AutoSize = true;
        public int Rows;
        public int Cols;
        public bool GradientFill;
        public Color StartColor = Color.White;
        public Color EndColor = Color.Wheat;

        public GraphGroup()
        {
        }

        public GraphGroup(GraphGroup group)
        {
            Title = group.Title;
            Variables = new List<CydevioVariable>(group.Variables);
            AutoSize = group.AutoSize;
            Rows = group.Rows;
            Cols = group.Cols;
            GradientFill = group.GradientFill;
            StartColor = group.StartColor;
            EndColor = group.EndColor;
        }

        public XmlElement ToXml(XmlDocument doc, IEnumerable<string> variableNames)
        {
            XmlElement e = ToolFunc.CreateElement(doc, "group", null,
                                            "title", Title,
                                            "autosize", ToolFunc.BoolToString(AutoSize),
                                            "rows", Rows.ToString(),
                                            "cols", Cols.ToString(),
                                            "gradientfill", ToolFunc.BoolToString(GradientFill),
                                            "startcolor", ColorLibrary.ColorToColorString(StartColor),
                                            "endcolor", ColorLibrary.ColorToColorString(EndColor));
            foreach (string name in variableNames)
                e.AppendChild(ToolFunc.CreateElement(doc, "variable", null, "name", name));
            return e;
        }

        /// <summary>
        /// Returns the saved variable names; the caller turns them into variables once the
        /// solution is loaded.
        /// </summary>
        public List<string> FromXml(XmlNode node)
        {
            Title = ToolFunc.GetNodeAttribute(node, "title", string.Empty);
            AutoSize = ToolFunc.StringToBool(ToolFunc.GetNodeAttribute(node, "autosize"));
            Rows = ToolFunc.StringToInt(ToolFunc.GetNodeAttribute(node, "rows"), Rows);
            Cols = ToolFunc.StringToInt(ToolFunc.GetNodeAttribute(node, "cols"), Cols);
            GradientFill = ToolFunc.StringToBool(ToolFunc.GetNodeAttribute(node, "gradientfill"));
            StartColor = ColorLibrary.ColorStringToColor(ToolFunc.GetNodeAttribute(node, "startcolor", ColorLibrary.ColorToColorString(StartColor)));
            EndColor = ColorLibrary.ColorStringToColor(ToolFunc.GetNodeAttribute(node, "endcolor", ColorLibrary.ColorToColorString(EndColor)));
            return node.SelectNodes("variable").Cast<XmlNode>().Select(n => ToolFunc.GetNodeAttribute(n, "name")).ToList();
        }
    }
}
