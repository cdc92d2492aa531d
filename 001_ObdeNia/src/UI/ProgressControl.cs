using System.ComponentModel;
using System.Windows.Forms;

namespace ObdeNia.UI
{
    /// <summary>
    /// Busy sign: the ProgressAnimation sprite with a status text beside it.
    /// </summary>
    public partial class ProgressControl : UserControl
    {
        public ProgressControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Forwarded to the animation; false stops the timer loop after its next tick.
        /// </summary>
        [Category("Appearance"), DefaultValue(false)]
        public bool Animate
        {
            get { return progressAnimation.Animate; }
            set { progressAnimation.Animate = value; }
        }

        /// <summary>
        /// The status text shown by the label. It may be set from a worker thread; the label is
        /// then updated on the UI thread.
        /// </summary>
        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return base.Text; }
            set
            {
                this.InvokeIfRequired(() =>
                {
                    base.Text = value;
                    labelText.Text = value;
                });
            }
        }
    }
}
