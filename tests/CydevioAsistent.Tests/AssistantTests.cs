using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using CydevioAsistent.Net;
using ObdeNia;
using ObdeNia.Calendar;
using Xunit;

namespace CydevioAsistent.Tests
{
    /// <summary>
    /// The assistant's jobs as MainForm joins its classes, against the same stand-in house.
    /// </summary>
    public partial class HouseConnectionTests
    {
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void CalendarIsSentInBothModes(bool directMode)
        {
            // MainForm starts a temp root of its own; the built house stays in the first one.
            string root = TempFileSystem.Root;
            MainForm form = new MainForm { house = house, solution = sol };
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            house.DirectMode = directMode;
            house.HouseConnection = new DirectHouseConnection(house);
            WeekCalendar calendar = CalendarLibrary.Instance.GetCalendar(3);
            calendar.Name = "Living";
            calendar.IsDirty = true;

            form.UpdateCalendars();
            for (DateTime end = DateTime.Now.AddSeconds(20); calendar.IsDirty && DateTime.Now < end; Thread.Sleep(10))
                Application.DoEvents();

            // The controller echoed what was sent, so the calendar is no longer waiting to be sent.
            Assert.False(calendar.IsDirty);
            form.Dispose();
            Directory.Delete(root, true);
        }
    }
}
