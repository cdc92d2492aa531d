/*
 * Looks up one attribute of a named branch type in the branch types XML file, reloading the file
 * on every call; any exception while loading or looking up gives an empty string.
 */
using System.Xml;

namespace ObdeNia.Solution
{
    public class CydevioBranchProvider
    {
        public CydevioComponent Component;
        public string VariableName;

        public static string GetInfo(string branchname, string attrname)
        {
            string result = string.Empty;
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            try
            {
                doc.Load(Glob.BranchTypesFile);
                result = ToolFunc.GetGenericAttribute(doc, "branchtype", branchname, attrname);
            }
            catch
            {
            }

            return result;
        }
    }
}
