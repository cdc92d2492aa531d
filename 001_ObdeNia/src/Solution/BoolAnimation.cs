/*
 * Steps through the frames of a horizontal image strip set by the parent component's variables:
 * Image names the strip, Width is one frame and Gap the space after it. The frame count is fixed
 * at construction, and Enabled reads the runtime value as a boolean.
 */
using System;
using System.Drawing;

namespace ObdeNia.Solution
{
    public class BoolAnimation
    {
        private int _totalCount;
        private int _frame = 0;
        
        /// <summary>
        /// The frame count is computed only here with integer division: a 300-pixel strip with
        /// Width 28 and Gap 2 gives 300 / 30 = 10. A Width plus Gap of zero makes the division
        /// throw.
        /// </summary>
        public BoolAnimation(CydevioComponent kc)
        {
            Parent = kc;
            Image imgSource = SourceImage;
            _totalCount = imgSource.Width / (FrameWidth + Gap);
        }

        public BoolAnimation(BoolAnimation source)
        {
            Parent = source.Parent;
            _frame = source.Frame;
            _totalCount = source.TotalCount;
        }

        /// <summary>
        /// Counts up to TotalCount - 1 and then wraps to 1, so with 10 frames the sequence is 0, 1,
        /// …, 9, 1, 2.
        /// </summary>
        public void NextFrame()
        {
            if (_frame < TotalCount - 1)
            {
                _frame++;
            }
            else
                _frame = 1;
        }

        public CydevioComponent Parent { get; set; }

        public int FrameWidth
        {
            get
            {
                CydevioVariable kv = Parent.GetVariable("Width");
                return Convert.ToInt32(kv.RealValue);
            }
        }

        public int Gap
        {
            get
            {
                CydevioVariable kv = Parent.GetVariable("Gap");
                return Convert.ToInt32(kv.RealValue);
            }
        }

        public Image SourceImage
        {
            get
            {
                CydevioVariable kv = Parent.GetVariable("Image");
                return ImageLibrary.Instance.GetImage(kv.RealValue);
            }
        }

        public int TotalCount
        {
            get
            {
                return _totalCount;
            }
        }

        public int Frame
        {
            get
            {
                return _frame;
            }
        }

        public bool Enabled
        {
            get
            {
                CydevioVariable kv = Parent.GetVariable("_Variable");
                if (kv.RuntimeValue != null)
                {
                    int i = 0;
                    string s = kv.RuntimeValue;
                    // An integer in any form NumberStyles.Number accepts, such as " +1 ", is
                    // reduced to plain digits before conversion; other text passes unchanged, and
                    // a null runtime value gives false.
                    if (int.TryParse(kv.RuntimeValue,
                        System.Globalization.NumberStyles.Number,
                        Glob.NumberFormat, out i))
                        s = i.ToString();
                    return ToolFunc.StringToBool(s);
                }
                else
                    return false;
            }
        }
    }
}
