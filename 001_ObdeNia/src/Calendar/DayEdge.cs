/*
 * Models one draggable breakpoint of a day's temperature profile. It keeps its grid position (Time
 * step and Temperature level) in step with its pixel position (X, Y), using the CalendarGauges
 * object it shares with its day and calendar. SetPosition turns grid values into pixels, Stick
 * snaps dragged pixels back onto the grid, and ToBinary and FromBinary pack Time and Temperature
 * into two bytes.
 */
using System;

namespace ObdeNia.Calendar
{
    public class DayEdge
    {
        // properties
        public int X;
        public int Y;
        public bool Selected;
        public bool First; // Dont allow to drag the 1st edge on its x,markers between 0-30 pixels would activate it, how confusing
        public int Temperature;
        public int Time;
        public CalendarGauges GaugeGlobals;
        /// <summary>
        /// The stored values are only provisional, because SetPosition clamps them and overwrites
        /// Temperature and Time with the clamped results.
        /// </summary>
        public DayEdge(int iTime, int iTemp, CalendarGauges gGlob)
        {
            Temperature = iTemp;
            Time = iTime;
            GaugeGlobals = gGlob;
            SetPosition(iTime, iTemp);
        }

        /// <summary>
        /// Copies the pixel and grid fields directly without calling SetPosition, and keeps a
        /// reference to the source's GaugeGlobals rather than a copy.
        /// </summary>
        public DayEdge(DayEdge sD)
        {
            X = sD.X;
            Y = sD.Y;
            Selected = sD.Selected;
            First = sD.First;
            Temperature = sD.Temperature;
            Time = sD.Time;
            GaugeGlobals = sD.GaugeGlobals;
        }
        public void SetPosition(int iTime, int iTemp)
        {
            // Time is clamped to 0..285, which is 95 markers times 3 steps, and the level is
            // clamped to 0..LevelCount-1.
            if (iTime < 0) iTime = 0;
            if (iTime > 95 * 3) iTime = 95 * 3;
            if (iTemp < 0) iTemp = 0;

            if (iTemp > GaugeGlobals.LevelCount - 1) iTemp = GaugeGlobals.LevelCount - 1;

            // With the defaults, Time 42 gives (42/3)*8+80-4 = 188. Integer division means Time 43
            // lands on the same X.
            X = (iTime / 3) * GaugeGlobals.TimeDistance + GaugeGlobals.TimeStartX - 4;
            // The row is inverted so higher levels are drawn higher. With the defaults, level 0
            // gives Y = 2*17+9-3 = 40 and level 2 gives Y = 6.
            Y = (2 - iTemp) * GaugeGlobals.TempDistance + GaugeGlobals.TempStartY - 3;
            Temperature = iTemp;
            Time = iTime;
        }

        public void Stick()
        {

            // Integer division snaps down to a marker. For example, X 190 gives (190-80+4)/8 = 14,
            // so Time is 42. The level works the same way: Y 40 gives 2 - 34/17 = 0.
            int timeStep = Convert.ToInt16((X - GaugeGlobals.TimeStartX + 4) / GaugeGlobals.TimeDistance * 3);
            int tempStep = Convert.ToInt16(2 - (Y - GaugeGlobals.TempStartY + 3) / GaugeGlobals.TempDistance);
            SetPosition(timeStep, tempStep);
        }

        public bool IsAt(int px, int py)
        {
            // Hit test over the inclusive 8x8 pixel box that starts at X, Y.
            if (px >= X && px <= X + 7 && py >= Y && py <= Y + 7) return true;
            else
                return false;
        }
 
        #region Binary methods

        public byte[] ToBinary()
        {
            int convTime = Time << 4;
            convTime = convTime >> 4;
            int edgeT = Temperature;

            // The level goes into bit 12 and above, and the time is ORed into the low bits. For
            // example, Time 42 and level 1 give 0x102A.
            int Packed = (byte)edgeT << 12;
            Packed |= convTime;

            return ToolFunc.GetBytes(Packed, 2);
        }

        /// <summary>
        /// Returns number of processed bytes
        /// </summary>
        public int FromBinary(byte[] binaryEdge, int startIndex)
        {
            // Reads the low byte at startIndex and the high byte after it. The upper nibble of the
            // high byte is the level, and the lower nibble becomes bits 8-11 of Time.
            Temperature = binaryEdge[startIndex + 1] >> 4;
            Time = (byte)(binaryEdge[startIndex + 1] << 4);
            Time = Time << 4;
            Time |= binaryEdge[startIndex];

            // Recomputes X and Y and clamps the values that were read.
            SetPosition(Time, Temperature);

            return 2;
        }
        #endregion
    }
}
