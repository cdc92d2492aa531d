using System;
using System.Drawing;
using System.Windows.Forms;
using ObdeNia;

namespace CydevioAsistent
{
    /// <summary>
    /// Shows the frames of an image strip as buttons; a click picks that frame's index. Frame i
    /// starts at x = i * (frameWidth + gap), as ComponentDrawer cuts them.
    /// </summary>
    public partial class ImagePickerDialog : Form
    {
        public int SelectedValue { get; set; }

        public ImagePickerDialog(Image strip, int frameWidth, int gap)
        {
            InitializeComponent();
            Loc.LocalizeForm(this);

            for (int x = 0, i = 0; frameWidth > 0 && x + frameWidth <= strip.Width; x += frameWidth + gap, i++)
            {
                Button b = new Button();
                b.Image = ToolFunc.GetFrameFromImage(strip, new Rectangle(x, 0, frameWidth, strip.Height));
                b.Size = new Size(frameWidth + 10, strip.Height + 10);
                b.Tag = i;
                b.Click += (o, e) => { SelectedValue = (int)((Button)o).Tag; DialogResult = DialogResult.OK; };
                panelFrames.Controls.Add(b);
            }
        }

        protected override void OnShown(EventArgs e)
        {
            // The current value's frame is focused, so Enter keeps it.
            if (SelectedValue >= 0 && SelectedValue < panelFrames.Controls.Count)
                panelFrames.Controls[SelectedValue].Focus();
            base.OnShown(e);
        }
    }
}
