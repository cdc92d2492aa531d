using System;
using System.Drawing;
using System.IO;

namespace ObdeNia.Calendar
{
    public class WeekDay
    {
        #region Calendar
        /// <summary>
        /// Eight edges are stored and written to binary, but only the first seven are drawn.
        /// </summary>
        public const int EDGE_COUNT = 8;                    // 8 edges available in total
        public const int EDGE_COUNT_VISIBLE = 7;             // but only 7 are visible
        
        #endregion

        public DayEdge[] Edges;         // array of edge coordinates in the calendar
        public CalendarGauges GaugeGlobals;    // one class for keeping all gauge informations
        public WeekDays DayName;
        private bool _SameAsMonday = false;
        
        public WeekDay(WeekDay wd)
        {
            GaugeGlobals = wd.GaugeGlobals;
            DayName = wd.DayName;
            SameAsMonday = wd.SameAsMonday;
            Edges = new DayEdge[wd.Edges.Length];
            for (int i =0; i<wd.Edges.Length; i++)
                Edges[i] = new DayEdge(wd.Edges[i]);
        }

        #region Gauge

        /// <summary>
        /// Creates a new day with 8 edges
        /// </summary>
        /// <param name="dayName">Name of the day from WeekDays enum</param>
        /// <param name="gGlob">Calendar gauge globals</param>
        public WeekDay(WeekDays dayName, CalendarGauges gGlob)
        {
            DayName = dayName;
            GaugeGlobals = gGlob;
            Edges = new DayEdge[EDGE_COUNT];
            // Edges start 42 steps (14 markers) apart on level 0: times 0, 42 ... 252.
            for (int i = 0; i <= EDGE_COUNT-2; i++) Edges[i] = new DayEdge(0+i * 14 * 3, 0, GaugeGlobals);
            // The last edge is hidden and sits at time 0.
            Edges[EDGE_COUNT-1] = new DayEdge(0, 0, GaugeGlobals);
            // The first edge cannot be moved sideways, because markers near the start would snap
            // onto it.
            Edges[0].First = true;
        }
        #endregion

        /// <summary>
        /// Select a nearby edge
        /// </summary>
        /// <param name="Cur">Cursor location</param>
        public void Select(Point Cur)
        {
            for (int i = 0; i < Edges.Length; i++)
            {
                if (Edges[i].IsAt(Cur.X, Cur.Y)) Edges[i].Selected = true;
                else
                    Edges[i].Selected = false;
            }
        }

        /// <summary>
        /// Moves the selected edge
        /// </summary>
        /// <param name="Cur">New location</param>
        public void Move(Point Cur)
        {
            int minX, maxX;
            // find drag area
            for (int i = 0; i <= EDGE_COUNT-1; i++)
            {
                // An edge may move only between its neighbours, or up to the end of the time scale
                // for the last edge.
                if (i > 0) minX = Edges[i - 1].X; else minX = GaugeGlobals.TimeStartX;
                if (i < EDGE_COUNT_VISIBLE-1) maxX = Edges[i + 1].X; else maxX = GaugeGlobals.TimeStartX + GaugeGlobals.TimeDistance * 95;
                if (Edges[i].Selected)
                {
                    // The gap of one marker keeps an edge from settling on the time of the
                    // previous edge.
                    if (Cur.X > minX + GaugeGlobals.TimeDistance && Cur.X < maxX && !Edges[i].First)
                        Edges[i].X = Cur.X; // This prevents edges to move back and forth from one to the previous time
                    if (Cur.Y > GaugeGlobals.TempStartY && Cur.Y < GaugeGlobals.TempStartY + GaugeGlobals.TempDistance*4)
                        Edges[i].Y = Cur.Y;

                    // Snaps the dragged pixels back to time and level steps.
                    Edges[i].Stick();
                }
            }
        }

        /// <summary>
        /// Draws the day to the graphics context
        /// </summary>
        /// <param name="gr">Graphics context</param>
        public void Draw(Graphics gr)
        {
            Pen p = new Pen(GaugeGlobals.EdgeOutlineColor, GaugeGlobals.EdgePenWidth);
           
            // the squares and lines
            for (int i = 0; i < EDGE_COUNT_VISIBLE; i++)
            {
                Rectangle r = new Rectangle(Edges[i].X, Edges[i].Y, 7, 7);
                ToolFunc.DrawRectangle(gr, GaugeGlobals.EdgeOutlineColor, GaugeGlobals.EdgeFillColor, GaugeGlobals.EdgePenWidth,r);

                if (i < EDGE_COUNT_VISIBLE-1)
                {
                    // horizontal
                    gr.DrawLine(p, Edges[i].X + 7, Edges[i].Y + 3, Edges[i + 1].X + 3, Edges[i].Y + 3);
                    gr.DrawLine(p, Edges[i + 1].X + 3, Edges[i].Y + 3, Edges[i + 1].X + 3, Edges[i + 1].Y);
                }
                else
                    // from the last edge to the end of the TS
                    gr.DrawLine(p, Edges[i].X + 7, Edges[i].Y + 3, GaugeGlobals.TimeStartX + GaugeGlobals.TimeDistance * 95, Edges[i].Y + 3);
            }
            // the text
            string txt = "";
            // A day that copies Monday is greyed out and labelled.
            if (SameAsMonday && DayName != WeekDays.Monday)
            {
                Color clr = ColorLibrary.ColorStringToColor("#C0C0C0", 25);
                ToolFunc.DrawRectangle(gr, clr, clr, 1, new Rectangle(0, 0, GaugeGlobals.DayWidth, GaugeGlobals.DayHeight));
                txt = Loc.W("mnSameAsMonday");
            }
            if (!Enabled)
            {
                StringFormat sf = new StringFormat();
                sf.Alignment = StringAlignment.Center;
                sf.LineAlignment = StringAlignment.Center;
                Font f = new System.Drawing.Font(new FontFamily(System.Drawing.Text.GenericFontFamilies.SansSerif), 10, FontStyle.Bold);
                Brush textBrush = new SolidBrush(Color.Gray);
                Rectangle r = ToolFunc.MeasureText(txt, f);
                gr.DrawString(txt, f, textBrush, GaugeGlobals.DayWidth / 2, (GaugeGlobals.DayHeight - 20) / 2, sf);
            }
        }

        /// <summary>
        /// Convert day to binary array
        /// </summary>
        /// <returns>array of day bytes</returns>
        public byte[] ToBinary()
        {
            MemoryStream memStream = new MemoryStream();

            // Day record of 18 bytes: flag byte, a zero byte, then 8 edges of 2 bytes.
            memStream.WriteByte((byte)(SameAsMonday ? 1 : 0));

            memStream.WriteByte(0);
            for (int j = 0; j < Edges.Length; j++)
            {
                byte[] edgeBin = Edges[j].ToBinary();
                memStream.Write(edgeBin, 0, edgeBin.Length);
            }
            memStream.Flush();
            return memStream.ToArray();
        }


        /// <summary>
        /// Returns number of processed bytes
        /// </summary>
        /// <param name="binaryDay">array of bytes to import day from</param>
        /// <param name="startIndex">start index in the array</param>
        /// <returns>number of processed bytes</returns>
        public int FromBinary(byte[] binaryDay, int startIndex) {

            int si = startIndex;
            SameAsMonday = (binaryDay[si] == 1);
            // Skips the flag byte and the zero byte.
            si += 2;
            for (int i = 0; i < Edges.Length; i++)
            {
                si += Edges[i].FromBinary(binaryDay, si);
            }

            return si - startIndex;
        }

        #region Properties

        public bool SameAsMonday
        {
            set
            {
                _SameAsMonday = value;
                // Monday can never be set to false.
                if (!_SameAsMonday && DayName == WeekDays.Monday) SameAsMonday = true;
            }
            get
            {
                return _SameAsMonday;
            }
        }

        public bool Enabled
        {
            get
            {
                if (SameAsMonday && DayName != WeekDays.Monday) return false; else return true;
            }
        }
        #endregion

    }
}
