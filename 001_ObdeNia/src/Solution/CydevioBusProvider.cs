/*
 * Looks up one attribute of a named bus type in the bus types XML file, reloading the file on
 * every call; any exception while loading or looking up gives an empty string.
 */
using System.Xml;

namespace ObdeNia.Solution
{
    public class CydevioBusProvider
    {
        public CydevioComponent Component;
        public string VariableName;

        public static string GetInfo(string busname, string attrname)
        {
            string result = string.Empty;
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            try
            {
                doc.Load(Glob.BusTypesFile);
                result = ToolFunc.GetGenericAttribute(doc, "bustype", busname, attrname);
            }
            catch
            {
            }

            return result;
        }
    }
}
