/*
 * Holds the display settings for one variable's graph: title, axis labels, axis step and grace
 * values with their auto flags, line style, colors and grid density. It converts them to and from
 * one XML "variable" element. ToXml writes every setting plus the variable name as attributes, and
 * FromXml reads them back into this object and returns the name. Numbers are written and read with
 * Glob.NumberFormat, so the two sides agree.
 */
using System.Globalization;
using ObdeNia;

namespace CydevioAsistent
{
    public class VariableGraphSetting
    {
        /// <summary>
        /// Saved by its ToString name and read back by GridFromString's string comparisons, so
        /// member names and those comparisons must stay in step.
        /// </summary>
        public enum GridDensity { None, Rare, Heavy};

        public string Title { get; set; }
        public string XAxe { get; set; }
        public string YAxe { get; set; }

        public GridDensity Grid;

        public double MajorStep { get; set; }
        public double MaxGrace { get; set; }
        public double MinGrace { get; set; }

        public bool AutoMajorStep { get; set; }
        public bool AutoMaxGrace { get; set; }
        public bool AutoMinGrace { get; set; }

        public bool AutoTitle { get; set; }
        public bool Curve { get; set; }
        public bool GradientFill { get; set; }

        public System.Drawing.Color LineColor { get; set; }
        public System.Drawing.Color StartColor { get; set; }
        public System.Drawing.Color EndColor { get; set; }

        /// <summary>
        /// These values are what FromXml keeps when numeric or color attributes are missing. Grid
        /// defaults to Rare here, but a missing grid attribute reads as None. The localized XAxe
        /// default becomes empty when the attribute is absent.
        /// </summary>
        public VariableGraphSetting()
        {
            AutoTitle = true;
            Title = string.Empty;
            YAxe = string.Empty;
            XAxe = Loc.W("txtDateTime");
            MajorStep = 0.5;
            MaxGrace = 10d;
            MinGrace = 10d;
            AutoMajorStep = false;
            AutoMaxGrace = true;
            AutoMinGrace = true;
            GradientFill = false;
            Curve = true;
            LineColor = System.Drawing.Color.Red;
            StartColor = System.Drawing.Color.White;
            EndColor = System.Drawing.Color.Wheat;
            Grid = GridDensity.Rare;
        }

        public System.Xml.XmlElement ToXml(System.Xml.XmlDocument doc, string variable)
        {
            // Numbers are written with two decimals, so 0.123 becomes "0.12" and any finer
            // precision is lost on reload. Colors go through ColorToColorString and the grid
            // through its enum name.
            System.Xml.XmlElement e = ToolFunc.CreateElement(doc, "variable", null,
                                            "name", variable,
                                            "title", Title,
                                            "xaxe", XAxe,
                                            "yaxe", YAxe,
                                            "majorstep", MajorStep.ToString("0.00", Glob.NumberFormat),
                                            "maxgrace", MaxGrace.ToString("0.00", Glob.NumberFormat),
                                            "mingrace", MinGrace.ToString("0.00", Glob.NumberFormat),
                                            "automajorstep", ToolFunc.BoolToString(AutoMajorStep),
                                            "automaxgrace", ToolFunc.BoolToString(AutoMaxGrace),
                                            "automingrace", ToolFunc.BoolToString(AutoMinGrace),
                                            "autotitle", ToolFunc.BoolToString(AutoTitle),
                                            "curve", ToolFunc.BoolToString(Curve),
                                            "gradientfill", ToolFunc.BoolToString(GradientFill),
                                            "linecolor", ColorLibrary.ColorToColorString(LineColor),
                                            "startcolor", ColorLibrary.ColorToColorString(StartColor),
                                            "endcolor", ColorLibrary.ColorToColorString(EndColor),
                                            "grid", Grid.ToString());
            return e;
        }

        public string FromXml(System.Xml.XmlNode node)
        {
            // The name defaults to null, so a node without it returns null to the caller.
            string name = ToolFunc.GetNodeAttribute(node, "name", null);
            Title = ToolFunc.GetNodeAttribute(node, "title", string.Empty);
            XAxe = ToolFunc.GetNodeAttribute(node, "xaxe", string.Empty);
            YAxe = ToolFunc.GetNodeAttribute(node, "yaxe", string.Empty);
            // Missing or unparsable numbers keep the current value, so loading into a fresh object
            // falls back to the constructor defaults. They are read in the format they were written in.
            double d;
            if (double.TryParse(ToolFunc.GetNodeAttribute(node, "majorstep"), NumberStyles.Number, Glob.NumberFormat, out d)) MajorStep = d;
            if (double.TryParse(ToolFunc.GetNodeAttribute(node, "maxgrace"), NumberStyles.Number, Glob.NumberFormat, out d)) MaxGrace = d;
            if (double.TryParse(ToolFunc.GetNodeAttribute(node, "mingrace"), NumberStyles.Number, Glob.NumberFormat, out d)) MinGrace = d;
            // The bool attributes are read with no default, unlike numbers and colors. Their value
            // for a missing attribute therefore depends on ToolFunc.StringToBool.
            AutoMajorStep = ToolFunc.StringToBool(ToolFunc.GetNodeAttribute(node, "automajorstep"));
            AutoMaxGrace = ToolFunc.StringToBool(ToolFunc.GetNodeAttribute(node, "automaxgrace"));
            AutoMinGrace = ToolFunc.StringToBool(ToolFunc.GetNodeAttribute(node, "automingrace"));
            AutoTitle = ToolFunc.StringToBool(ToolFunc.GetNodeAttribute(node, "autotitle"));
            Curve = ToolFunc.StringToBool(ToolFunc.GetNodeAttribute(node, "curve"));
            GradientFill = ToolFunc.StringToBool(ToolFunc.GetNodeAttribute(node, "gradientfill"));
            // The current color's string is the fallback, so a missing attribute leaves the color
            // as it was, after a round trip through the string form.
            LineColor = ColorLibrary.ColorStringToColor(ToolFunc.GetNodeAttribute(node, "linecolor", ColorLibrary.ColorToColorString(LineColor)));
            StartColor = ColorLibrary.ColorStringToColor(ToolFunc.GetNodeAttribute(node, "startcolor", ColorLibrary.ColorToColorString(StartColor)));
            EndColor = ColorLibrary.ColorStringToColor(ToolFunc.GetNodeAttribute(node, "endcolor", ColorLibrary.ColorToColorString(EndColor)));
            Grid = GridFromString(ToolFunc.GetNodeAttribute(node, "grid"));

            return name;
        }

        private GridDensity GridFromString(string grid)
        {
            // Matching is exact and case-sensitive on "Rare" and "Heavy". Anything else, including
            // "None", a misspelling or a null from a missing attribute, gives None.
            GridDensity d = GridDensity.None;
            if (grid == GridDensity.Rare.ToString())
                d = GridDensity.Rare;
            else if (grid == GridDensity.Heavy.ToString())
                d = GridDensity.Heavy;

            return d;
        }
    }
}
