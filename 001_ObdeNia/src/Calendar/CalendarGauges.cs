using System.Drawing;

namespace ObdeNia.Calendar
{
    public class CalendarGauges
    {
        // geometry of the day edges
        public byte DayHeight = 78;             // height of the free area
        public short DayWidth = 850;             // Width of the free area
        public byte TimeStartX = 80;             // startX coordinate of the time scale (TS)
        /// <summary>
        /// One marker is 20 minutes, so 3 steps of Time make one marker and the 24 hours span 72
        /// markers.
        /// </summary>
        public byte TimeDistance = 8;           // distance on the TS between the 1/3 hour markers
        public byte TempStartY = 9;             // startY coordinate of the gauge (TG) (bottom)
        public byte TempDistance = 17;           // distance on the TG between the markers
        public byte EdgePenWidth = 2;           // width of the line around the edges
        /// <summary>
        /// SetPosition clamps the level index to 0..LevelCount-1 and WeekCalendar.ToBinary pads
        /// when it is below 3.
        /// </summary>
        public byte LevelCount = 3;             // always 3 levels = 1byte required

        /// <summary>
        /// Three heating and three cooling levels, lowest level first; WeekCalendar shares these
        /// arrays instead of copying them.
        /// </summary>
        public double[] InitTemperatures = {17, 19, 22};
        public double[] InitCoolings = { 10, 15, 17 };

        public double MaxTemperature = 35;       // maximum value on the scale
        public double MinTemperature = 10;       // minimum value on the gauge scale

        public string Units = "° C";
        public bool AllowTemperatureChange = true;

        // colors
        public Color EdgeFillColor = Color.Yellow;
        public Color EdgeOutlineColor = Color.Red;
        public Color EdgeLine = Color.Red;
    }
}
