/*
 * Loads price entries from an XML file once, at construction, into an in-memory list, and answers
 * lookups by class id with a linear scan. Each item element supplies its classuid, price,
 * additional_price and description children. Numbers are parsed with Glob.NumberFormat, and a
 * missing child reads as an empty string.
 */
using System.Collections.Generic;
using System.Xml;
using System.Globalization;

namespace ObdeNia.Compiler
{
    /// <summary>
    /// Reads the price list xml file and looks up its items.
    /// </summary>
    public class PriceList
    {
        private List<PriceListItem> _listItems;

        public PriceList(string fileName)
        {
            _listItems = new List<PriceListItem>();
            LoadData(fileName);

        }

        private void LoadData(string fileName)
        {
            XmlDocument doc = new XmlDocument();
            // A null resolver keeps the document from fetching external resources such as DTDs
            // while it loads.
            doc.XmlResolver = null;
            doc.Load(fileName);

            // This matches item elements at any depth, not only those directly under the root.
            XmlNodeList nodesItem = doc.GetElementsByTagName("item");

            foreach (XmlNode node in nodesItem)
            {
                bool dataOk = false;
                PriceListItem item = new PriceListItem();

                string value = GetNodeValue(node, "classuid");
                dataOk = int.TryParse(value, out item.ClassUID);

                value = GetNodeValue(node, "price");
                dataOk = double.TryParse(value, System.Globalization.NumberStyles.Number, Glob.NumberFormat, out item.Price);

                value = GetNodeValue(node, "additional_price");
                double.TryParse(value, System.Globalization.NumberStyles.Number, Glob.NumberFormat, out item.AdditionalPrice);

                item.Description = GetNodeValue(node, "description");

                // At this point dataOk holds the result of the price parse. An item whose
                // additional price fails to parse is still added, with AdditionalPrice set to 0 by
                // TryParse.
                if (dataOk)
                    _listItems.Add(item);
            }
        }

        private string GetNodeValue(XmlNode baseNode, string childNodeName)
        {
            XmlNode child = baseNode.SelectSingleNode(childNodeName);
            if ((child != null) && (child.InnerText != null))
                return child.InnerText;
            else
                return string.Empty;
        }

        /// <summary>
        /// Returns the first item whose ClassUID matches. When none matches, it returns a new item
        /// with ClassUID 0, both prices 0 and a null Description, never null.
        /// </summary>
        public PriceListItem GetItemByClassUID(int clasuid)
        {
            foreach (PriceListItem item in _listItems)
                if (item.ClassUID == clasuid)
                {
                    return item;
                }
            return new PriceListItem();
        }
    }
    
    public class PriceListItem
    {
        public int ClassUID = 0;
        public string Description;
        public double Price = 0;
        public double AdditionalPrice = 0;
    }
}
