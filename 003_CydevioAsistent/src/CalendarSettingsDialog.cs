using System;
using System.Windows.Forms;
using ObdeNia;
using ObdeNia.Calendar;

namespace CydevioAsistent
{
    /// <summary>
    /// Edits a copy of a calendar's name, colour, level temperatures and coolings and its scale;
    /// on OK the caller reads Calendar.
    /// </summary>
    public partial class CalendarSettingsDialog : Form
    {
        public WeekCalendar Calendar;

        public CalendarSettingsDialog(WeekCalendar calendar)
        {
            InitializeComponent();
            Loc.LocalizeForm(this);

            Calendar = new WeekCalendar(calendar);
            txtName.Text = Calendar.Name;
            pnlColor.BackColor = Calendar.Color;
            numTemperature1.Value = (decimal)Calendar.Temperatures[0];
            numTemperature2.Value = (decimal)Calendar.Temperatures[1];
            numTemperature3.Value = (decimal)Calendar.Temperatures[2];
            numCooling1.Value = (decimal)Calendar.Coolings[0];
            numCooling2.Value = (decimal)Calendar.Coolings[1];
            numCooling3.Value = (decimal)Calendar.Coolings[2];
            numMin.Value = (decimal)Calendar.MinTemperature;
            numMax.Value = (decimal)Calendar.MaxTemperature;
        }

        private void pnlColor_Click(object sender, EventArgs e)
        {
            colorDialog.Color = pnlColor.BackColor;
            if (colorDialog.ShowDialog() == DialogResult.OK)
                pnlColor.BackColor = colorDialog.Color;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Calendar.Name = txtName.Text;
            Calendar.Color = pnlColor.BackColor;
            Calendar.Temperatures[0] = (double)numTemperature1.Value;
            Calendar.Temperatures[1] = (double)numTemperature2.Value;
            Calendar.Temperatures[2] = (double)numTemperature3.Value;
            Calendar.Coolings[0] = (double)numCooling1.Value;
            Calendar.Coolings[1] = (double)numCooling2.Value;
            Calendar.Coolings[2] = (double)numCooling3.Value;
            Calendar.MinTemperature = (double)numMin.Value;
            Calendar.MaxTemperature = (double)numMax.Value;
            DialogResult = DialogResult.OK;
        }
    }
}
