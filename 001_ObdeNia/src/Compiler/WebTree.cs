using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Serialization;

namespace ObdeNia.Compiler
{
    /// <summary>
    /// The spaces of a web tree component: each space may show a room, has one page per
    /// technology and may be a level of the menu. Stored as JSON in the webTree variable.
    /// </summary>
    public class WebTree
    {
        public enum IsLevel { No, Yes, Yes_Persist }

        public class Node
        {
            public string Name { get; set; }
            public string Room { get; set; }
            public List<string> WebPages { get; set; }
            public List<Node> SubSpaces { get; set; }
            public IsLevel IsLevel { get; set; }

            public Node()
            {
                Name = "";
                Room = "";
                WebPages = new List<string>();
                SubSpaces = new List<Node>();
            }

            public bool HasDescendant(Node node)
            {
                if (node == null) return false;
                return SubSpaces.Any(s => s == node || s.HasDescendant(node));
            }

            public IEnumerable<Node> AllDescendantsWithMe()
            {
                return new[] { this }.Flatten(n => n.SubSpaces);
            }
        }

        public static List<Node> Deserialize(string text)
        {
            if (string.IsNullOrEmpty(text)) return new List<Node>();
            return (new JavaScriptSerializer()).Deserialize<List<Node>>(text);
        }

        public static string Serialize(List<Node> spaces)
        {
            return (new JavaScriptSerializer()).Serialize(spaces);
        }
    }
}
