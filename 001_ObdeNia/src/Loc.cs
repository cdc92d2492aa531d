/*
 * Translates user-interface text by using the original text as an element name in the language XML
 * file and returning that element's inner text. W loads the file on its first non-empty request
 * and returns the input unchanged when no element matches. The Localize methods walk forms,
 * controls and tool strips, passing each Text and ToolTipText through W.
 */
using System.Windows.Forms;
using System.Xml;

namespace ObdeNia
{
    /// <summary>
    /// poskytuje lokalizaci aplikace
    /// </summary>
    public class Loc
    {
        /// <summary>
        /// Null until the first lookup, then holds the parsed language file for the rest of the
        /// process.
        /// </summary>
        private static XmlDocument doc;

        /// <summary>
        /// vraci zadany text v nastaveném jazyce, pokud je nastaven a preklad byl nalezen.
        /// V opačném případě se vraci puvodní text.
        /// </summary>
        public static string W(string what)
        {
            string text = what;

            // Null or empty input returns at once, without loading the file.
            if (string.IsNullOrEmpty(what))
                return text;

            if (doc == null)
            {
                doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(Glob.LanguagesFile);
            }

            // For example, W("txtAllFiles") returns the text of the first txtAllFiles element
            // anywhere in the file, or "txtAllFiles" itself if there is none.
            XmlNodeList headings = doc.GetElementsByTagName(what);
            if (headings.Count > 0 && headings[0] != null)
                text = headings[0].InnerText;
            return text;
        }

        public static void LocalizeForm(Form fr)
        {
            fr.Text = Loc.W(fr.Text);
            LocalizeControls(fr.Controls);
            if (fr.MainMenuStrip != null)
                LocalizeMenuStrip(fr.MainMenuStrip.Items);
        }

        public static void LocalizeControls(Control.ControlCollection ctrColection)
        {
            LocalizeControls(ctrColection, null);
        }

        public static void LocalizeControls(Control.ControlCollection ctrColection, System.Drawing.Font font)
        {
            foreach (Control ctr in ctrColection)
            {
                // DateTimePicker is skipped because its Text holds the selected date.
                if (ctr.GetType().Name != nameof(DateTimePicker))
                    ctr.Text = Loc.W(ctr.Text);

                if(font != null)
                    ctr.Font = font;

                // Only controls whose runtime type name is exactly one of these four have their
                // children visited. The recursive calls pass no font, so the font reaches only the
                // controls of the given collection.
                switch (ctr.GetType().Name)
                {
                    case nameof(Panel):
                        Panel pl = (Panel)ctr;
                        LocalizeControls(pl.Controls);
                        break;
                    case nameof(ToolStrip):
                        ToolStrip tstrip = (ToolStrip)ctr;
                        LocalizeToolStrip(tstrip.Items);
                        break;
                    case nameof(GroupBox):
                        GroupBox gb = (GroupBox)ctr;
                        LocalizeControls(gb.Controls);
                        break;
                    case nameof(SplitContainer):
                        SplitContainer sc = (SplitContainer) ctr;
                        LocalizeControls(sc.Panel1.Controls);
                        LocalizeControls(sc.Panel2.Controls);
                        break;
                }
            }
        }

        public static void LocalizeMenuStrip(ToolStripItemCollection toolStripItemCollection)
        {
            foreach (ToolStripItem tsItem in toolStripItemCollection)
            {
                // Only items whose type is exactly ToolStripMenuItem are translated; separators
                // and other item types are skipped. Submenus are followed recursively.
                if (tsItem.GetType() == typeof(ToolStripMenuItem))
                {
                    ToolStripMenuItem item = tsItem as ToolStripMenuItem;
                    item.Text = Loc.W(tsItem.Text);
                    item.ToolTipText = Loc.W(tsItem.ToolTipText);
                    if (item.DropDownItems.Count > 0)
                        LocalizeMenuStrip(item.DropDownItems);
                }
            }
        }

        public static void LocalizeToolStrip(ToolStripItemCollection toolStripItemCollection)
        {
            // Unlike LocalizeMenuStrip, this translates every item but does not visit drop-down
            // children.
            foreach (ToolStripItem tsitem in toolStripItemCollection)
            {
                tsitem.Text = Loc.W(tsitem.Text);
                tsitem.ToolTipText = Loc.W(tsitem.ToolTipText);
            }
        }
    }
}
