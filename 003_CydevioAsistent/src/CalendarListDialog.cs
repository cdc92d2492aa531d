/*
 * Shows one line per calendar slot of CalendarLibrary.Instance, as a two-digit index and a name.
 * Edit writes the accepted calendar back into the library at once, so Cancel on this dialog does
 * not undo it. A double-click acts as OK in select mode and as Edit otherwise.
 */
using System;
using System.Windows.Forms;
using ObdeNia;
using ObdeNia.Calendar;

namespace CydevioAsistent
{
    /// <summary>
    /// Lists the 32 calendar slots of CalendarLibrary.Instance; Edit opens CalendarDialog and
    /// stores the result in its slot. In select mode OK returns the chosen slot's calendar in
    /// SelectedItem, the library's own instance.
    /// </summary>
    public partial class CalendarListDialog : Form
    {
        /// <summary>
        /// Stays null if OK is pressed with no slot selected.
        /// </summary>
        public WeekCalendar SelectedItem;
        private bool selectMode;

        public CalendarListDialog() : this(false, null)
        {
        }

        public CalendarListDialog(bool selectMode, int? selectedIndex)
        {
            InitializeComponent();
            Loc.LocalizeForm(this);

            this.selectMode = selectMode;
            for (int i = 0; i < CalendarLibrary.MAX_CALENDAR_COUNT; i++)
                listCalendars.Items.Add(ItemText(i));
            // Must lie within the slot count, or setting SelectedIndex throws.
            if (selectedIndex != null)
                listCalendars.SelectedIndex = selectedIndex.Value;
        }

        private string ItemText(int i)
        {
            // For example, slot 3 named "Office" shows as "03  Office".
            return i.ToString("00") + "  " + CalendarLibrary.Instance.GetCalendar(i).Name;
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            int i = listCalendars.SelectedIndex;
            // -1 means no slot is selected.
            if (i < 0) return;
            using (CalendarDialog dialog = new CalendarDialog(CalendarLibrary.Instance.GetCalendar(i)))
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    CalendarLibrary.Instance.SetCalendar(i, dialog.Calendar);
                    // Only the edited entry's text is refreshed.
                    listCalendars.Items[i] = ItemText(i);
                }
            }
        }

        private void listCalendars_DoubleClick(object sender, EventArgs e)
        {
            if (selectMode)
                btnOK_Click(sender, e);
            else
                btnEdit_Click(sender, e);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (listCalendars.SelectedIndex >= 0)
                SelectedItem = CalendarLibrary.Instance.GetCalendar(listCalendars.SelectedIndex);
            // Closes the modal dialog with OK even when nothing was selected.
            DialogResult = DialogResult.OK;
        }
    }
}
