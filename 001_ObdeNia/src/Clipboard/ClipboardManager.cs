/*
 * Puts components on the Windows clipboard as Unicode text produced by ComponentsGrab.ToString,
 * and reads clipboard text back.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ObdeNia.Solution;

namespace ObdeNia.Clipboard
{
    public static class ClipboardManager
    {
        public static void Set(ComponentsGrab grab)
        {
            IDataObject data = new DataObject();
            data.SetData(DataFormats.UnicodeText, true, grab.ToString());
            // The true argument keeps the data on the clipboard after the application exits.
            System.Windows.Forms.Clipboard.SetDataObject(data, true);
        }

        public static void Set(List<CydevioComponent> components)
        {
            ComponentsGrab grab = new ComponentsGrab();
            // Wraps the list in a ComponentsGrab so it serializes the same way as the other
            // overload.
            grab.LoadList(components);
            Set(grab);
        }

        public static string Get()
        {
            string data = null;
            IDataObject dataObj = System.Windows.Forms.Clipboard.GetDataObject();
            if (dataObj.GetDataPresent(DataFormats.UnicodeText, true))
                data = dataObj.GetData(DataFormats.UnicodeText, true) as string;
            return data;
        }

        public static bool DataInClipboard()
        {
            IDataObject data = System.Windows.Forms.Clipboard.GetDataObject();
            return data.GetDataPresent(DataFormats.UnicodeText, true);
        }
    }
}
