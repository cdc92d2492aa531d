/*
 * A named server command with string parameters, which can be serialized as an XML request.
 */
using System.Collections.Generic;
using System.Xml;

namespace CydevioAsistent.Net
{
    public class ServerCommand
    {
        /// <summary>
        /// This is a Dictionary, so adding the same parameter name twice throws.
        /// </summary>
        public Dictionary<string, string> Parameters;
        public string Command;

        public ServerCommand()
        {
            Parameters = new Dictionary<string, string>();
            Command = string.Empty;
        }

        public ServerCommand(string command)
            : this()
        {
            this.Command = command;
        }

        /// <summary>
        /// Produces a request element holding one command element named by Command, with one
        /// parameter element per entry in the dictionary's enumeration order; values are stored as
        /// attributes, so XmlDocument escapes special characters when the document is written.
        /// </summary>
        public XmlDocument ToXml()
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlElement root = xmlDoc.CreateElement("request");
            xmlDoc.AppendChild(root);

            XmlElement cmdNode = xmlDoc.CreateElement("command");
            cmdNode.SetAttribute("name", this.Command);

            foreach (string key in Parameters.Keys)
            {
                XmlElement param = xmlDoc.CreateElement("parameter");
                param.SetAttribute("name", key);
                param.SetAttribute("value", Parameters[key]);
                cmdNode.AppendChild(param);
            }
            root.AppendChild(cmdNode);
            return xmlDoc;
        }
    }
}
