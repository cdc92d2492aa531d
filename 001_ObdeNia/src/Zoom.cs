/*
 * Keeps the current zoom level as an index into a fixed, ascending table of ratios and converts
 * sizes, points and rectangles between unzoomed and zoomed coordinates. In, Out, Original and
 * ZoomToNearest move the index within the table's bounds. Ratio and Percentage read it, and the
 * Calc methods multiply or divide by it. Instance creates one shared object on first use.
 */
namespace ObdeNia
{
    using System;
    using System.Drawing;

    public class Zoom
    {
        /// <summary>
        /// Index 3 holds 1.0, the level Original selects.
        /// </summary>
        private float[] _zoomRatios = new float[]{0.5f, 0.66F, 0.75f, 1f, 1.1f, 1.25f, 1.33f, 1.5f, 1.66f, 1.75f, 2f, 2.1f, 2.25f, 2.33f, 2.5f};

        private byte _actualRatio = 0;

        public Zoom()
        {
            this.Original();
        }

        private static Zoom _instance;

        public void In()
        {
            if (this._actualRatio < (_zoomRatios.Length - 1))
                this._actualRatio += 1;
        }

        public void Out()
        {
            if (this._actualRatio > 0)
                this._actualRatio -= 1;
        }

        public void Original()
        {
            this._actualRatio = 3;
        }

        /// <summary>
        /// Values beyond the table clamp to its end ratios; otherwise the closest ratio wins. On a
        /// tie the lower ratio is kept, since only a strictly smaller distance replaces the best.
        /// For 1.2, the candidates 1.1 and 1.25 differ by 0.1 and 0.05, so 1.25 is chosen.
        /// </summary>
        public void ZoomToNearest(float coeficient)
        {
            if (coeficient > this._zoomRatios[this._zoomRatios.Length-1])
                this._actualRatio = (byte)(this._zoomRatios.Length - 1);
            else if (coeficient < this._zoomRatios[0])
                this._actualRatio = 0;
            else
            {
                byte bestIndex = 0;
                for (byte i = 0; i < this._zoomRatios.Length; i++)
                {
                    float dist = Math.Abs(this._zoomRatios[i] - coeficient);
                    float distBest = Math.Abs(this._zoomRatios[bestIndex] - coeficient);

                    if (dist < distBest)
                        bestIndex = i;
                }
                this._actualRatio = bestIndex;
            }
        }

        /// <summary>
        /// Convert.ToInt32 rounds half to even, so at ratio 0.5 a size of 3 becomes 2 and a size of
        /// 5 also becomes 2.
        /// </summary>
        public int Calc(int origSize)
        {
            return Convert.ToInt32(origSize * this.Ratio);
        }

        public Point Calc(Point origPoint)
        {
            return new Point(Calc(origPoint.X), Calc(origPoint.Y));
        }

        public Rectangle Calc(Rectangle origRect)
        {
            return new Rectangle(Calc(origRect.X), Calc(origRect.Y), Calc(origRect.Width), Calc(origRect.Height));
        }

        public Size Calc(Size origSize)
        {
            return new Size(Calc(origSize.Width), Calc(origSize.Height));
        }

        /// <summary>
        /// Divides by the ratio with the same rounding, so converting a zoomed value back doesn't
        /// always return the original.
        /// </summary>
        public int CalcOriginal(int zoomSize)
        {
            return Convert.ToInt32(zoomSize / this.Ratio);
        }
        public Point CalcOriginal(Point zoomPoint)
        {
            return new Point(CalcOriginal(zoomPoint.X), CalcOriginal(zoomPoint.Y));
        }

        public float Ratio
        {
            get { return this._zoomRatios[this._actualRatio]; }
        }

        public int Percentage
        {
            get { return Convert.ToInt32(Ratio*100); }
        }

        static public Zoom Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new Zoom();
                return _instance;
            }
        }
    }
}
