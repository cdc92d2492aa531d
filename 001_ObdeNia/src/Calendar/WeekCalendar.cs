/*
 * Holds a weekly heating and cooling schedule: eight WeekDay profiles (Monday to Sunday plus
 * Extra) that share one CalendarGauges, plus per-level heating and cooling temperatures. Draw
 * renders the scale, the day label and one day's edges. ToBinary and FromBinary convert to and
 * from a fixed byte layout that ends in a length and checksum, and ToJSON and FromJSON use a JSON
 * object of name, temperatures and edge pairs. FromBinary reads as many values as the existing
 * Temperatures, Coolings and Days arrays hold, so it must be called on a calendar whose arrays
 * already have the sizes the writer used.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Web.Script.Serialization;
using System.Linq;
using System.Collections.Generic;

namespace ObdeNia.Calendar
{
    public class WeekCalendar
    {
        /// <summary>
        /// Written into bytes 2-3 of the ToBinary output. FromBinary skips over it.
        /// </summary>
        private const int CALENDAR_VERSION = 0x0100;
        /// <summary>
        /// Fixed field size. ToBinary copies at most 15 name bytes, so the field always ends with
        /// at least one zero byte.
        /// </summary>
        private const int CALENDAR_NAME_LENGTH = 16;

        public string Description;          //short description

        // filled data
        private string _name;               //15 chars long name of the calendar
        /// <summary>
        /// Handed by reference to every WeekDay and DayEdge created here, so any change to the
        /// gauge geometry affects all days at once.
        /// </summary>
        public CalendarGauges GaugeGlobals;    // one class for keeping all gauge informations
        /// <summary>
        /// Eight entries indexed by the byte value of WeekDays, with Extra at index 7.
        /// </summary>
        public WeekDay[] Days;              // display days 0=Monday..6=Sunday
        public Color Color = Color.OliveDrab;

        // calculated data
        public double MaxTemperature;       // maximum value on the scale
        public double MinTemperature;       // minimum value on the gauge scale
        /// <summary>
        /// Entry i labels level i. Level 0 is the bottom row of the gauge.
        /// </summary>
        public double[] Temperatures;  // level temperatures deg C
        public double[] Coolings;// level coolings deg C

        // if calendar is dirty, then it needs to be saved
        public bool IsDirty;

        #region Basic

        public WeekCalendar()
        {
            GaugeGlobals = new CalendarGauges();
            CStyleName = "";
            Days = new WeekDay[8];
            for (int i = 0; i <= Days.Length - 1; i++)
                Days[i] = new WeekDay((WeekDays)i, GaugeGlobals);
            IsDirty = false;
            MaxTemperature = GaugeGlobals.MaxTemperature;
            MinTemperature = GaugeGlobals.MinTemperature;
            // These are the gauge's own arrays, not copies, so in-place writes by FromBinary also
            // change GaugeGlobals.InitTemperatures and InitCoolings.
            Temperatures = GaugeGlobals.InitTemperatures;
            Coolings = GaugeGlobals.InitCoolings;
        }

        public WeekCalendar(string cName)
        {
            CStyleName = cName;
            GaugeGlobals = new CalendarGauges();
            Days = new WeekDay[8];
            for (int i = 0; i <= Days.Length - 1; i++)
                Days[i] = new WeekDay((WeekDays)i, GaugeGlobals);
            Days[0].SameAsMonday = true;
            MaxTemperature = GaugeGlobals.MaxTemperature;
            MinTemperature = GaugeGlobals.MinTemperature;
            Temperatures = GaugeGlobals.InitTemperatures;
            Coolings = GaugeGlobals.InitCoolings;
        }

        public WeekCalendar(WeekCalendar wc)
        {
            // The temperature arrays and the days are copied, but the gauge object is shared with
            // wc.
            CopyCalendar(wc, this);
        }
        #endregion

        public static void CopyCalendar(WeekCalendar source, WeekCalendar dest)
        {
            dest.CStyleName = source.CStyleName;
            dest.Description = source.Description;
            // Shared rather than cloned, so the copied days and edges keep pointing at the
            // source's gauge object.
            dest.GaugeGlobals = source.GaugeGlobals;
            dest.Color = source.Color;
            dest.MaxTemperature = source.MaxTemperature;
            dest.MinTemperature = source.MinTemperature;
            dest.IsDirty = source.IsDirty;

            dest.Temperatures = new double[source.Temperatures.Length];
            for (int i = 0; i < source.Temperatures.Length; i++) dest.Temperatures[i] = source.Temperatures[i];
            dest.Coolings = new double[source.Coolings.Length];
            for (int i = 0; i < source.Coolings.Length; i++) dest.Coolings[i] = source.Coolings[i];
            dest.Days = new WeekDay[source.Days.Length];
            // The WeekDay copy constructor copies each DayEdge, so moving edges in dest leaves the
            // source unchanged.
            for (int i = 0; i < source.Days.Length; i++) dest.Days[i] = new WeekDay(source.Days[i]);
        }

        /// <summary>
        /// Draws the area around the edges: gauge, time scale..
        /// </summary>
        /// <param name="gr">Graphics context</param>
        public void Draw(Graphics gr, WeekDays dayName)
        {
            DrawGauge(gr);
            DrawDayName(gr, dayName);
            // Extra draws Days[7] because the index is the enum's byte value.
            Days[(byte)dayName].Draw(gr);
        }

        private void DrawDayName(Graphics gr, WeekDays dayName)
        {
            System.Drawing.Font fName = new Font(new FontFamily(GenericFontFamilies.SansSerif), 12, FontStyle.Bold);
            Brush bName = new SolidBrush(Color.Black);

            string drName = "";
            switch (dayName)
            {
                case WeekDays.Monday:
                    drName = Loc.W("dayMondayShort");
                    break;
                case WeekDays.Tuesday:
                    drName = Loc.W("dayTuesdayShort");
                    break;
                case WeekDays.Wednesday:
                    drName = Loc.W("dayWednesdayShort");
                    break;
                case WeekDays.Thursday:
                    drName = Loc.W("dayThursdayShort");
                    break;
                case WeekDays.Friday:
                    drName = Loc.W("dayFridayShort");
                    break;
                case WeekDays.Saturday:
                    drName = Loc.W("daySaturdayShort");
                    break;
                case WeekDays.Sunday:
                    drName = Loc.W("daySundayShort");
                    break;
                case WeekDays.Extra:
                    drName = Loc.W("dayExtraShort");
                    break;
            }
            Rectangle wr = ToolFunc.MeasureText(drName, fName);
            // Centers the text vertically. For example, with DayHeight 78 and a text height of 19,
            // the y position is 29 after integer division.
            gr.DrawString(drName, fName, bName, 1, (GaugeGlobals.DayHeight - wr.Height) / 2);
        }

        #region Gauge

        private void DrawGauge(Graphics gr)
        {
            // tick marks for the TS marks every 30 mins
            for (int i = 0; i <= 95; i++)
            {
                Pen p;
                // Draws 96 markers, for i from 0 to 95. Every fourth marker is an hour: it gets a
                // 2-pixel pen and an extra line down to 61. Other even markers run from 50 to 60,
                // and odd markers are shorter, from 55 to 60.
                if (i % 4 == 0)
                {
                    p = new Pen(Color.Black, 2);
                    gr.DrawLine(p, GaugeGlobals.TimeStartX + i * GaugeGlobals.TimeDistance, 50, (GaugeGlobals.TimeStartX + i * GaugeGlobals.TimeDistance), 61);
                }
                else
                    p = new Pen(Color.Black, 1);

                if (i % 2 == 0)
                    gr.DrawLine(p, GaugeGlobals.TimeStartX + i * GaugeGlobals.TimeDistance, 50, (GaugeGlobals.TimeStartX + i * GaugeGlobals.TimeDistance), 60);
                else
                    gr.DrawLine(p, GaugeGlobals.TimeStartX + i * GaugeGlobals.TimeDistance, 55, (GaugeGlobals.TimeStartX + i * GaugeGlobals.TimeDistance), 60);
            }

            // TS hour labels (centered above the hour mark)
            Font f = new Font(new FontFamily(GenericFontFamilies.SansSerif), 8);
            Brush textBrush = new SolidBrush(Color.Black);

            for (int i = 0; i <= 23; i++)
            {
                String s = i.ToString();
                SizeF stringSize = gr.MeasureString(s, f);
                int k = Convert.ToInt16(GaugeGlobals.TimeStartX + i * 32 - stringSize.Width / 2); // 32 = 4*8, 4 pieces of 30 mins, 8 pixels each marker
                // Hour labels sit 2 pixels above the bottom of the day area.
                gr.DrawString(s, f, textBrush, k, GaugeGlobals.DayHeight - stringSize.Height - 2);
            }


            int iLevelMax = GaugeGlobals.LevelCount - 1;
            f = new Font(new FontFamily(GenericFontFamilies.SansSerif), 7);
            // the marks for the TG
            for (int j = 0; j <= iLevelMax; j++)
            {
                Pen p = new Pen(Color.Black, 1);
                // Row j sits at TempStartY + j*TempDistance, which is 9, 26 and 43 with the
                // defaults. DayEdge places its 7-pixel box 3 pixels above the row so the box is
                // centered on the line.
                gr.DrawLine(p, GaugeGlobals.TimeStartX - 12, GaugeGlobals.TempStartY + j * GaugeGlobals.TempDistance, GaugeGlobals.TimeStartX - 5, GaugeGlobals.TempStartY + j * GaugeGlobals.TempDistance);

                // the lines going to the right
                p.Color = Color.Gray;
                p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                gr.DrawLine(p, GaugeGlobals.TimeStartX - 1, GaugeGlobals.TempStartY + j * GaugeGlobals.TempDistance, GaugeGlobals.TimeStartX + 2 + GaugeGlobals.TimeDistance * 95, GaugeGlobals.TempStartY + j * GaugeGlobals.TempDistance);

                // Row j shows Temperatures[iLevelMax - j], so the top row shows the highest level.
                // This matches DayEdge.SetPosition, which places level 2 at the top.
                String s = Temperatures[iLevelMax - j].ToString() + GaugeGlobals.Units;
                SizeF stringSize = gr.MeasureString(s, f);
                // The label y is measured from 0 rather than from TempStartY.
                gr.DrawString(s, f, textBrush, (GaugeGlobals.TimeStartX - 12 - stringSize.Width), j * GaugeGlobals.TempDistance + 2);
            }
        }
        #endregion
        public override string ToString()
        {
            return CStyleName;
        }

        /// <summary>
        /// Convert week calendar to binary format
        /// </summary>
        /// <param name="calendarNumber">Number of the calendar</param>
        /// <param name="saveTime">Timestamp</param>
        /// <returns>Array of calendar bytes in binary CYDEVIO II format</returns>
        public byte[] ToBinary(int calendarNumber, DateTime saveTime)
        {
            MemoryStream memStream = new MemoryStream();
            byte[] number;

            // reserved: 2b
            byte[] reserved = new byte[2];
            // A placeholder that is overwritten at the end with the total length.
            memStream.Write(reserved, 0, reserved.Length);

            // version: 2b
            number = ToolFunc.GetBytes(CALENDAR_VERSION, 2);
            memStream.Write(number, 0, number.Length);

            // calendarNumber: 2b
            number = ToolFunc.GetBytes(calendarNumber, 2);
            memStream.Write(number, 0, number.Length);

            // spareData: 2b
            reserved = new byte[2];
            memStream.Write(reserved, 0, reserved.Length);

            // calendarName: 16b
            byte[] nameData = new byte[CALENDAR_NAME_LENGTH];
            Array.Clear(nameData, 0, nameData.Length);
            byte[] cname = ToolFunc.StringToBytes1250(CStyleName);
            int len = cname.Length;
            // Limits the copy to 15 bytes, which keeps a trailing zero in the 16-byte field.
            len = len > 15 ? 15 : len;
            Array.Copy(cname, 0, nameData, 0, len);
            memStream.Write(nameData, 0, nameData.Length);

            // heating level temperatures : 3x2b

            for (int i = 0; i < Temperatures.Length; i++)
            {
                //weekCalendar data must be multiplied by 10
                int temperatureValue = (int)(Temperatures[i] * 10);
                // Writes as many values as Temperatures.Length, not LevelCount. For example, 21.5
                // becomes 215, and any digits past the tenths are dropped by the int cast.
                number = ToolFunc.GetBytes(temperatureValue, 2);
                memStream.Write(number, 0, number.Length);
            }

            // if single heating level -> one padding byte
            if (GaugeGlobals.LevelCount < 3)
            {
                // The extra byte is written only when LevelCount is below 3, and FromBinary skips
                // the same byte under the same test.
                number = new byte[1];
                memStream.Write(number, 0, number.Length);
            }

            // cooling level temperatures : 3x2b
            for (int i = 0; i < Coolings.Length; i++)
            {
                //weekCalendar data must be multiplied by 10
                int coolingValue = (int)(Coolings[i] * 10);
                number = ToolFunc.GetBytes(coolingValue, 2);
                memStream.Write(number, 0, number.Length);
            }

            // if single heating level -> 2nd cooling value must be shifted
            if (GaugeGlobals.LevelCount < 3)
            {
                number = new byte[1];
                memStream.Write(number, 0, number.Length);
            }

            // gaugeData: 8 days
            for (int i = 0; i < Days.Length; i++)
            {
                // Each day adds 18 bytes: a flag byte, a zero byte, and 8 edges of 2 bytes each.
                number = Days[i].ToBinary();
                memStream.Write(number, 0, number.Length);
            }

            // now calculate lengths
            TimeSpan span = saveTime - Glob.CydevioEpoch;
            // timestamp: 4b
            number = ToolFunc.GetBytes((Int64)span.TotalSeconds, 4);
            // The timestamp is whole seconds since Glob.CydevioEpoch, with the fraction truncated.
            memStream.Write(number, 0, number.Length);

            // calcLen: 2b
            number = new byte[2];
            // Written as zeros and left that way.
            memStream.Write(number, 0, number.Length);

            // and check sum
            memStream.Flush();
            // With three levels the buffer is 8 + 16 + 6 + 6 + 144 + 4 + 2 = 186 bytes at this
            // point.
            byte[] calsBin = memStream.ToArray();

            // The length counts the 2 checksum bytes still to come, so 186 + 2 = 188 is written
            // over the reserved bytes at offset 0.
            number = ToolFunc.GetBytes(calsBin.Length + 2, 2);
            Array.Copy(number, 0, calsBin, 0, number.Length);

            // checksum: 2b
            int checkSum = 0;
            // Sums every byte, including the length just written, and appends the sum as the last
            // 2 bytes.
            for (int i = 0; i < calsBin.Length; ) checkSum += calsBin[i++];
            memStream = new MemoryStream();
            memStream.Write(calsBin, 0, calsBin.Length);
            number = ToolFunc.GetBytes(checkSum, 2);
            memStream.Write(number, 0, number.Length);
            memStream.Flush();
            return memStream.ToArray();
        }

        /// <summary>
        /// binary reverse
        /// </summary>
        public void FromBinary(byte[] binaryCalendar)
        {
            // Skips the 8 header bytes (length, version, calendar number and spare) without
            // reading them.
            int si = 8;

            // calendarName: 16b
            CStyleName = Glob.Encoding.GetString(binaryCalendar, si, CALENDAR_NAME_LENGTH);
            si += CALENDAR_NAME_LENGTH;

            // cydevioMaxTemperatures
            for (int i = 0; i < Temperatures.Length; i++)
            {
                // Writes in place, so each array keeps its length. For example, 215 becomes 21.5.
                Temperatures[i] = ToolFunc.GetNumber(binaryCalendar, si, 2) / 10F;
                si += 2;
            }

            // if single heating level -> skip padding byte
            si += GaugeGlobals.LevelCount < 3 ? 1 : 0;

            // cydevioMaxCoolings
            for (int i = 0; i < Coolings.Length; i++)
            {
                Coolings[i] = ToolFunc.GetNumber(binaryCalendar, si, 2) / 10F;
                si += 2;
            }

            // if single level -> skip cooling byte
            si += GaugeGlobals.LevelCount < 3 ? 1 : 0;

            // 8 days
            for (int i = 0; i < Days.Length; i++)
            {
                // Each day returns how many bytes it consumed. The timestamp, calcLen and checksum
                // after the days are not read.
                si += Days[i].FromBinary(binaryCalendar, si);
            }
        }


        /// <summary>
        /// JSON shape of one day. Each entry in Edges is a [Time, Temperature] pair.
        /// </summary>
        class Day
        {
            public bool AsMonday { get; set; }
            public List<List<int>> Edges { get; set; }
        }

        /// <summary>
        /// JSON root object. Temperatures holds the heating levels followed by the coolings.
        /// </summary>
        class RootObject
        {
            public string Name { get; set; }
            public List<double> Temperatures { get; set; }
            public List<Day> Days { get; set; }
        }

        public string ToJSON()
        {
            RootObject rootObject = new RootObject();
            rootObject.Name = CStyleName;
            // With the defaults this gives [17, 19, 22, 10, 15, 17].
            rootObject.Temperatures = Temperatures.Concat(Coolings).ToList();

            rootObject.Days = Days.Select(wd => new Day
            {
                AsMonday = wd.SameAsMonday,
                Edges = wd.Edges.Select(de => new List<int> { de.Time, de.Temperature }).ToList()
            }).ToList();

            // Color, Description, IsDirty and the edges' First and Selected flags are not written
            // to the JSON.
            return (new JavaScriptSerializer()).Serialize(rootObject);
        }

        public void FromJSON(string data)
        {
            // deserialize the object
            RootObject ro = (new JavaScriptSerializer()).Deserialize<RootObject>(data);
            CStyleName = ro.Name;
            // The first three values become heating levels and the next three become coolings. A
            // shorter list gives shorter arrays, which changes how many values ToBinary writes.
            Temperatures = ro.Temperatures.Take(3).ToArray();
            Coolings = ro.Temperatures.Skip(3).Take(3).ToArray();
            // More than 8 days, or more edge pairs than a day holds, throws
            // IndexOutOfRangeException. Days or edges that are missing from the JSON keep their
            // current values.
            for (int d = 0; d < ro.Days.Count(); d++)
            {
                Days[d].SameAsMonday = ro.Days[d].AsMonday;
                for (int e = 0; e < ro.Days[d].Edges.Count(); e++)
                    Days[d].Edges[e].SetPosition(ro.Days[d].Edges[e][0], ro.Days[d].Edges[e][1]);
            }
        }
        public string CStyleName
        {
            get
            {
                // Passes the stored name through ToolFunc.GetCLikeString. This is the form used by
                // ToString, the binary format and JSON, while Name returns the raw value.
                return ToolFunc.GetCLikeString(_name);
            }
            set
            {
                _name = value;
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }
    }
}
