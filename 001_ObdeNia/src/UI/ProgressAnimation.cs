/*
 * Animates a progress icon by painting one 32x32 tile at a time from the sprite sheet in
 * Resources.ProcessWorking. A one-shot System.Threading.Timer drives the frames. Each tick moves
 * the source rectangle to the next tile and invalidates the control so Paint draws that tile. The
 * tick then rearms the timer for another 50 ms only while Animate is true.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace ObdeNia.UI
{
  public class ProgressAnimation : UserControl
	{
    //--------------------------------------------------------------------------
    private const int ICON_HEIGHT = 32;
    private const int ICON_WIDTH = 32;
    private Bitmap mainBitmap = null;
    private System.Threading.Timer animationTimer = null;
    /// <summary>
    /// Source tile inside mainBitmap. X and Y stay multiples of 32 because only OnAnimationTimer
    /// moves them, in 32-pixel steps or back to 0.
    /// </summary>
    private System.Drawing.Rectangle _clipRect = new Rectangle(0, 0, ICON_WIDTH, ICON_HEIGHT);
    private bool _animate = false;
		private System.ComponentModel.IContainer components = null;

		public ProgressAnimation()
		{
			InitializeComponent();
			// Both due time and period are infinite, so the timer is idle until Change is called.
			// Every Change here passes an infinite period, which makes each tick one-shot.
			this.animationTimer = new System.Threading.Timer(new System.Threading.TimerCallback(this.OnAnimationTimer), null, Timeout.Infinite, Timeout.Infinite);
      this._clipRect = new Rectangle(0, 0, ICON_WIDTH, ICON_HEIGHT);
      this.mainBitmap = Resources.ProcessWorking;
      this.Animate = false;
		}

    private void ProgressAnimation_Load(object sender, System.EventArgs e)
    {
      // The first tick is scheduled even when Animate is false. That tick advances one frame and
      // does not rearm the timer.
      this.animationTimer.Change(50, Timeout.Infinite);
    }

    private void ProgressAnimation_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
    {
      Graphics g = e.Graphics;
      // Copies only the current tile to the control's top-left corner, at pixel size.
      g.DrawImage(this.mainBitmap, new Rectangle(0, 0, this._clipRect.Width, this._clipRect.Height), this._clipRect, GraphicsUnit.Pixel);
    }

    /// <summary>
    /// Timer ticks arrive on a thread-pool thread, while Animate's setter calls this on the
    /// caller's thread. The body therefore goes through ToolFunc.InvokeIfRequired.
    /// </summary>
    private void OnAnimationTimer(object status)
    {
      // lets check to see if we are on the ui thread:
      ToolFunc.InvokeIfRequired(this, delegate
      {
        // Tiles are read left to right, then row by row. For a 128x64 sheet, X goes 0, 32, 64, 96
        // and then 128, which resets X to 0 and sets Y to 32. After the second row, Y reaches 64
        // and resets to 0.
        this._clipRect.X += ICON_WIDTH;

        // We may be accessing the mainBitmap when it's in use
        Monitor.Enter(this.mainBitmap);

        if (this._clipRect.X >= this.mainBitmap.Width)
        {
          this._clipRect.X = 0;
          this._clipRect.Y += ICON_HEIGHT;
        }

        if (this._clipRect.Y >= this.mainBitmap.Height)
        {
          this._clipRect.Y = 0;
        }

        // if we are still animating, setup another timer interval
        if (Animate) this.animationTimer.Change(50, Timeout.Infinite);

        // repaint the control
        this.Invalidate();

        // Let it go
        Monitor.Exit(this.mainBitmap);
      });
    }

    //--------------------------------------------------------------------------
    // public interface

    [Category("Appearence"), Browsable(true)]
    public bool Animate
    {
      get
      {
        return this._animate;
      }
      set
      {
        this._animate = value;
        // Every set runs one tick at once and advances one frame. Setting true restarts the 50 ms
        // chain, because that tick rearms the timer.
        this.OnAnimationTimer(this);
      }
    }

    // eof public interface

    //--------------------------------------------------------------------------
    
    protected override void Dispose(bool disposing)
    {
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }
      // Under Mono a tick after the handle is gone would BeginInvoke on a closed form.
      if (disposing) this.animationTimer.Dispose();
      base.Dispose(disposing);
    }

		#region Component Designer generated code
		
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// ProgressAnimation
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "ProgressAnimation";
			this.Size = new System.Drawing.Size(32, 32);
			this.Load += new System.EventHandler(this.ProgressAnimation_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.ProgressAnimation_Paint);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
