/*
 * Holds a table of named integer variables that is loaded from Glob.VariablesFile when an instance
 * is constructed. Init, Import and FromXmlNode all feed values through AddVariable, which raises
 * OnVariablesChange unless a load is in progress. ToXmlElement writes the same name and value
 * element shape that FromXmlNode reads, so the table can round-trip through an XML document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace ObdeNia
{
    public class GlobalVariables
    {
        public delegate void VariblesChange();

        /// <summary>
        /// Raised after every AddVariable call and once at the end of Init. Handlers get no
        /// arguments, so they must re-read the values they need.
        /// </summary>
        public event VariblesChange OnVariablesChange;

        private static GlobalVariables _instance;
        private Dictionary<string, int> _variables = new Dictionary<string, int>();

        /// <summary>
        /// False only while Init reloads the file, so the per-variable events from FromXmlNode
        /// collapse into the single event raised at the end.
        /// </summary>
        private bool eventsAllowed = true;

        /// <summary>
        /// Create fresh settings
        /// </summary>
        public GlobalVariables()
        {
            // Constructing loads the file at once, so a missing or malformed file makes the
            // constructor, and therefore Instance, throw.
            Init();
        }


        /// <summary>
        /// Export variables to dictionary
        /// </summary>
        public Dictionary<string, int> Export()
        {
            // Copies into a new dictionary, so callers can change the result without touching this
            // table.
            Dictionary<string, int> ret = new Dictionary<string, int>();
            foreach (string key in _variables.Keys)
            {
                ret.Add(key, _variables[key]);
            }
            return ret;
        }

        /// <summary>
        /// Import values to dictionary
        /// </summary>
        public void Import(Dictionary<string, int> import)
        {
            // Replaces the whole table, and unlike Init each AddVariable raises its own change
            // event. A null argument throws after the table has already been cleared.
            _variables.Clear();
            foreach (string key in import.Keys)
            {
                AddVariable(key, import[key]);
            }
        }

        /// <summary>
        /// Load from file
        /// </summary>
        public void Init()
        {
            eventsAllowed = false; // here we dont need excessive amount of events

            _variables.Clear();

            XmlDocument doc = new XmlDocument();
            // Turns off external resource resolution, so DTDs or entities named in the file are
            // not fetched.
            doc.XmlResolver = null;
            doc.Load(Glob.VariablesFile);
            XmlNodeList variablesNode = doc.GetElementsByTagName("variables");
            // Only the first variables element is read. A file without one leaves the table empty
            // but still raises the change event.
            if (variablesNode.Count > 0)
                FromXmlNode(variablesNode[0], true);

            eventsAllowed = true;
            RaiseChangeEvent();
        }
        /// <summary>
        /// Initialize from XmlNode xmldocument
        /// </summary>
        /// <param name="node">XmlNode</param>
        /// <param name="useDefaultValues">Works only for GlobalVariables. ProjectVariables must specify value = null. Invalid values will set to Domain.Minimum</param>
        public void FromXmlNode(XmlNode node, bool useDefaultValues)
        {
            foreach (XmlNode varnode in node.ChildNodes)
            {
                string name = ToolFunc.GetNodeAttribute(varnode, "name", null);
                // With useDefaultValues, a missing value attribute becomes 0; otherwise the node
                // is skipped. Nodes without a name are skipped, a non-integer value makes
                // Convert.ToInt32 throw, and a repeated name keeps its last value.
                string value = ToolFunc.GetNodeAttribute(varnode, "value", useDefaultValues ? "0" : null);

                if (name != null && value != null)
                {
                    AddVariable(name, Convert.ToInt32(value));
                }
            }
        }

        /// <summary>
        /// Create XmlNode from this instance
        /// </summary>
        public XmlElement ToXmlElement(XmlDocument doc)
        {
            // The element is created by doc but not appended; the caller must insert it.
            XmlElement varsElement = doc.CreateElement("variables");

            foreach (string key in _variables.Keys)
            {
                XmlElement varElement = doc.CreateElement("variable");
                varElement.SetAttribute("name", key);
                varElement.SetAttribute("value", _variables[key].ToString());

                varsElement.AppendChild(varElement);
            }

            return varsElement;
        }

        /// <summary>
        /// Adds new object to hashtable
        /// </summary>
        public void AddVariable(string name, int value)
        {
            if (_variables.ContainsKey(name))
                _variables[name] = value;
            else
                _variables.Add(name, value);

            RaiseChangeEvent();
        }

        /// <summary>
        /// Return variables names
        /// </summary>
        public IEnumerable<string> VariablesNames()
        {
            foreach (string key in _variables.Keys)
                yield return key;
        }

        /// <summary>
        /// Get variable
        /// </summary>
        public int Variables(string key)
        {
            // Throws KeyNotFoundException for an unknown name.
            return _variables[key];
        }

        private void RaiseChangeEvent()
        {
            if (eventsAllowed && OnVariablesChange != null)
                OnVariablesChange();
        }

        /// <summary>
        /// Get this instance
        /// </summary>
        public static GlobalVariables Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new GlobalVariables();
                }
                return _instance;
            }
        }




    }
}
