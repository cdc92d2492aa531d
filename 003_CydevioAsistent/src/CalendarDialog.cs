/*
 * Edits a week calendar shown as eight rows, Monday to Sunday plus an extra row, each drawn in a
 * PictureBox whose Tag holds its day index 0 to 7. One shared set of paint and mouse handlers
 * reads that Tag to pick the matching Calendar.Days entry, so pressing selects an edge and
 * dragging moves it. Opening the shared context menu stores the clicked row in currentDay, which
 * the copy and same-as-Monday actions then use. Resizing or showing the form recomputes the scroll
 * range.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace CydevioAsistent
{
    public partial class CalendarDialog : Form
    {
        public ObdeNia.Calendar.WeekCalendar Calendar;
        /// <summary>
        /// Index of the row whose context menu was opened most recently, set in menuDay_Popup; it
        /// stays 0 until a menu opens.
        /// </summary>
        private int currentDay = 0;

        public CalendarDialog(ObdeNia.Calendar.WeekCalendar cal)
        {
            InitializeComponent();
            LocalizeMe();

            // Edits go to this new instance built from cal, not to the cal object itself.
            Calendar = new ObdeNia.Calendar.WeekCalendar(cal);

            LoadCalendar();
        }

        private void LocalizeMe()
        {
            ObdeNia.Loc.LocalizeForm(this);
            ObdeNia.Loc.LocalizeToolStrip(toolStripMain.Items);
            ObdeNia.Loc.LocalizeMenuStrip(menuDay.Items);
        }

        private void LoadCalendar()
        {
            labelCaption.Text = Calendar.CStyleName;
        }

        private void toolStripMain_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Setting DialogResult on a modally shown form closes it with that result.
            if (e.ClickedItem == btnSaveAndExit)
                DialogResult = DialogResult.OK;
            else if (e.ClickedItem == btnExit)
                DialogResult = DialogResult.Cancel;
            else if (e.ClickedItem == btnSettings)
                ShowSettings();
        }

        private void imageMonday_Paint(object sender, PaintEventArgs e)
        {
            PictureBox cel=(PictureBox)sender;
            // The Tag text, for example "3" on the Thursday box, is converted to a byte and cast
            // to WeekDays.
            Calendar.Draw(e.Graphics, (ObdeNia.WeekDays)Convert.ToByte(cel.Tag));
        }

        private void imageMonday_MouseDown(object sender, MouseEventArgs e)
        {
            PictureBox cel=(PictureBox)sender;
            // Uses the current cursor position mapped into the box's client coordinates.
            Point p=cel.PointToClient(Cursor.Position);
            byte d=Convert.ToByte(cel.Tag);
            // Only the left button on an enabled day acts here; the right button is left to the
            // context menu.
            if (e.Button == MouseButtons.Left && Calendar.Days[d].Enabled)
            {
                SelectEdge(d, p);
                cel.Invalidate();
            }
        }

        private void imageMonday_MouseMove(object sender, MouseEventArgs e)
        {
            PictureBox cel=(PictureBox)sender;
            Point p=cel.PointToClient(Cursor.Position);
            byte d=Convert.ToByte(cel.Tag);
            if (e.Button == MouseButtons.Left && Calendar.Days[d].Enabled)
            {
                MoveEdge(Convert.ToInt16(cel.Tag), p);
                cel.Invalidate();
            }
        }

        private void mnCopyToNextDay_Click(object sender, EventArgs e)
        {
            // The menu Tag is an absolute day, but CopyDay takes an offset; from Tuesday (1) to
            // Friday (4) this passes +3, and CopyDay adds it back to currentDay.
            int dest=int.Parse((string)((ToolStripMenuItem)sender).Tag);

            CopyDay(dest - currentDay);

            RefreshDays();
        }
        private void mnSameAsMondayClick(object sender, EventArgs e)
        {
            // Flips the flag for the right-clicked day and marks the calendar changed.
            Calendar.Days[currentDay].SameAsMonday= !Calendar.Days[currentDay].SameAsMonday;
            Calendar.IsDirty = true;
            RefreshDays();
        }

        private void menuDay_Popup(object sender, EventArgs e)
        {
            // Every day box uses menuDay, so SourceControl is the PictureBox that was
            // right-clicked.
            PictureBox cel = (PictureBox)menuDay.SourceControl;
            currentDay = Convert.ToInt16(cel.Tag);
            mnSameAsMonday.Checked = Calendar.Days[currentDay].SameAsMonday;
        }

        #region Calendar Functions

        private void ResizeCanvasToFit()
        {
            int w=panelDays.ClientSize.Width;
            int h=panelDays.ClientSize.Height;

            // Eight rows at the designed height of 80 px give dy = 640.
            int dy=panelMonday.Height*8;
            if (h > dy)
            {
                // When there is spare height, the rows are centred; for example, h = 700 gives Top
                // = (700 - 640) / 2 - 3 = 27.
                panelDays.Top=Convert.ToInt16((h-dy)/2)-3;
            }

            vertiScrollBar.Maximum = dy;

            if(panelDays.ClientSize.Height>0)
                vertiScrollBar.LargeChange=toolStripContainer1.ContentPanel.Size.Height-labelCaption.Height;

            int maxSC=vertiScrollBar.Maximum-vertiScrollBar.LargeChange;
            // Pulls the value back to the last full page when it is past it.
            if (vertiScrollBar.Value >= maxSC && maxSC>=labelCaption.Height)
                vertiScrollBar.Value = maxSC;

            // The bar is hidden when all rows fit in one page.
            vertiScrollBar.Visible=vertiScrollBar.Maximum > vertiScrollBar.LargeChange;
        }
        
        private void SelectEdge(int day, Point Cur)
        {
            Calendar.Days[day].Select(Cur);
        }

        private void MoveEdge(int day, Point Cur)
        {
            Calendar.Days[day].Move(Cur);
            Calendar.IsDirty = true;
        }

        private void CopyDay(int direction)
        {
            int dest=currentDay+direction;
            if (Math.Abs(direction) > 7)
                direction = 0;

            if (dest < 0)
                dest = 7 + dest;
            if (dest > 7)
                dest = dest - 8;

            // Each edge of the source day is rebuilt with the DayEdge constructor into the
            // destination day.
            for (int i = 0; i < ObdeNia.Calendar.WeekDay.EDGE_COUNT; i++)
                Calendar.Days[dest].Edges[i] = new ObdeNia.Calendar.DayEdge(Calendar.Days[currentDay].Edges[i]);

            Calendar.IsDirty = true;
        }

        private void ShowSettings()
        {
            // On OK, the settings dialog's Calendar replaces this one, and the caption and rows
            // are redrawn; the dialog is disposed either way.
            CalendarSettingsDialog csd = new CalendarSettingsDialog(Calendar);
            if (csd.ShowDialog() == DialogResult.OK)
            {
                Calendar = csd.Calendar;
                Calendar.IsDirty = true;

                LoadCalendar();
                RefreshDays();
            }
            csd.Dispose();
        }

        private void RefreshDays()
        {
            // Each invalidated box repaints through imageMonday_Paint.
            imageMonday.Invalidate();
            imageTuesday.Invalidate();
            imageWednsday.Invalidate();
            imageThursday.Invalidate();
            imageFriday.Invalidate();
            imageSaturday.Invalidate();
            imageSunday.Invalidate();
            imageExtra.Invalidate();
        }

        #endregion

        private void vertiScrollBar_ValueChanged(object sender, EventArgs e)
        {
            // Scrolling moves panelDays upward within panelScrollable by the bar's value.
            panelDays.Top = -vertiScrollBar.Value;
        }

        private void CalendarDialog_Resize(object sender, EventArgs e)
        {
            ResizeCanvasToFit();
        }

        private void CalendarDialog_VisibleChanged(object sender, EventArgs e)
        {
            // This also runs when the form is shown, so the first display gets a fitted scroll
            // range.
            ResizeCanvasToFit();
        }
    }
}
