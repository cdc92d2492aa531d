/*
 * Shows a PictureBox canvas inside a bordered panel, with docked scroll bars that move the picture
 * box to negative offsets. ResizeCanvasToFit recomputes the layout whenever this control, the main
 * panel or the canvas changes size or visibility. It centres the bordered panel when the canvas is
 * smaller than the view and fills the view otherwise. It also sets the scroll ranges. Mouse, click
 * and paint events of the canvas are re-raised as Canvas* events, and GetScroll/SetScroll convert
 * between scroll positions and fractions of the canvas.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ObdeNia.UI
{
	public class ScrollableCanvas : UserControl
	{
		private PictureBox canvasBox;
		private HScrollBar horizScrollBar;
		private VScrollBar vertiScrollBar;
		private Panel panelMain;
		private Panel panelCanvas;
    private System.ComponentModel.IContainer components = null;
    //--------------------------------------------------------------------------

		public ScrollableCanvas()
		{
      InitializeComponent();
      this.canvasBox.Size = new Size(320, 200);
		}

    private void ScrollableCanvas_Resize(object sender, System.EventArgs e)
    {
      this.ResizeCanvasToFit();
    }

    private void ScrollableCanvas_Load(object sender, System.EventArgs e)
    {
      this.ResizeCanvasToFit();
    }

    //--------------------------------------------------------------------------
    // public interface

    [Category("Canvas"), Browsable(true)]
    public event System.Windows.Forms.PaintEventHandler CanvasPaint;

    [Category("Canvas"), Browsable(true)]
    public event System.Windows.Forms.MouseEventHandler CanvasMouseDown;

    [Category("Canvas"), Browsable(true)]
    public event System.Windows.Forms.MouseEventHandler CanvasMouseMove;

    [Category("Canvas"), Browsable(true)]
    public event System.Windows.Forms.MouseEventHandler CanvasMouseUp;

    [Category("Canvas"), Browsable(true)]
    public event System.EventHandler CanvasClick;

    [Category("Canvas"), Browsable(true)]
    public event System.EventHandler CanvasDoubleClick;

    private void canvasBox_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
    {
      // The sender passed on is canvasBox, so mouse coordinates in these events are relative to
      // the canvas picture, not this control.
      if (this.CanvasPaint != null) this.CanvasPaint(sender, e);
    }

    private void canvasBox_Click(object sender, System.EventArgs e)
    {
      if (this.CanvasClick != null) this.CanvasClick(sender, e);
    }

    private void canvasBox_DoubleClick(object sender, System.EventArgs e)
    {
      if (this.CanvasDoubleClick != null) this.CanvasDoubleClick(sender, e);
    }

    private void canvasBox_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      if (this.CanvasMouseDown != null) this.CanvasMouseDown(sender, e);
    }

    private void canvasBox_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      if (this.CanvasMouseMove != null) this.CanvasMouseMove(sender, e);
    }

    private void canvasBox_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      if (this.CanvasMouseUp != null) this.CanvasMouseUp(sender, e);
    }

    private void horizScrollBar_ValueChanged(object sender, System.EventArgs e)
    {
      // Moving the picture box left by Value makes panelCanvas show the canvas starting at pixel
      // Value.
      this.canvasBox.Left = -horizScrollBar.Value;
    }

    private void vertiScrollBar_ValueChanged(object sender, System.EventArgs e)
    {
      this.canvasBox.Top = -vertiScrollBar.Value;
    }

    private void canvasBox_Resize(object sender, System.EventArgs e)
    {
      this.ResizeCanvasToFit();
    }

    private void panelMain_VisibleChanged(object sender, System.EventArgs e)
    {
      this.ResizeCanvasToFit();
    }

    /// <summary>
    /// Example with a 376x264 view and a 320x200 canvas: both fit, so the panel becomes 322x202.
    /// Left is (376-322)/2-3 = 24 and Top is (264-202)/2-3 = 28. Both bars end up hidden.
    /// </summary>
    private void ResizeCanvasToFit()
    {
      int belowOrOnPanelCanvasByX = this.panelMain.ClientSize.Width, belowOrOnPanelCanvasByY = this.panelMain.ClientSize.Height;
      if (belowOrOnPanelCanvasByX > this.canvasBox.Width)
      {
        this.panelCanvas.Width = this.canvasBox.Width + 2;
        this.panelCanvas.Left  = System.Convert.ToInt16((belowOrOnPanelCanvasByX - this.panelCanvas.Width) / 2) - 3;
      }
      else
      {
        // The canvas is also taller than the view, so a vertical bar will show and its width is
        // removed from the width available to the panel.
        if (belowOrOnPanelCanvasByY < this.canvasBox.Height) belowOrOnPanelCanvasByX -= this.vertiScrollBar.Width;
        this.panelCanvas.Left  = 2;
        this.panelCanvas.Width = belowOrOnPanelCanvasByX - 2;
      }

      if (belowOrOnPanelCanvasByY > this.canvasBox.Height)
      {
        this.panelCanvas.Height = this.canvasBox.Height + 2;
        this.panelCanvas.Top    = System.Convert.ToInt16((belowOrOnPanelCanvasByY - this.panelCanvas.Height) / 2) - 3;
      }
      else
      {
        if (belowOrOnPanelCanvasByX < this.canvasBox.Width) belowOrOnPanelCanvasByY -= this.horizScrollBar.Height;
        this.panelCanvas.Top    = 2;
        this.panelCanvas.Height = belowOrOnPanelCanvasByY - 2;
      }

      // Ranges are in pixels: Maximum is the canvas size and LargeChange is the visible part. When
      // the client size is zero, LargeChange keeps its previous value.
      this.horizScrollBar.Maximum = this.canvasBox.Width;
      if (this.panelCanvas.ClientSize.Width > 0)
        this.horizScrollBar.LargeChange = this.panelCanvas.ClientSize.Width;
      this.vertiScrollBar.Maximum = this.canvasBox.Height;
      if (this.panelCanvas.ClientSize.Height > 0)
        this.vertiScrollBar.LargeChange = this.panelCanvas.ClientSize.Height;

      // Pulls Value back to the last full page after the view grows. With Maximum 800, Value 400
      // and LargeChange grown to 500, Value becomes 300.
      int tmp = this.horizScrollBar.Maximum - this.horizScrollBar.LargeChange;
      if ((this.horizScrollBar.Value >= tmp) && (tmp >= 0))
        this.horizScrollBar.Value = tmp;

      tmp = this.vertiScrollBar.Maximum - this.vertiScrollBar.LargeChange;
      if ((this.vertiScrollBar.Value >= tmp) && (tmp >= 0))
        this.vertiScrollBar.Value = tmp;

      // A bar is shown only when the canvas is larger than the visible part.
      this.vertiScrollBar.Visible = this.vertiScrollBar.Maximum > this.vertiScrollBar.LargeChange;
      this.horizScrollBar.Visible = this.horizScrollBar.Maximum > this.horizScrollBar.LargeChange;
    }

    //--------------------------------------------------------------------------

    /// <summary>
    /// scroll by value (positive down)
    /// </summary>
    public void ScrollVertically(int value)
    {
      // Clamped to Minimum through Maximum-LargeChange, the same last-page limit that
      // ResizeCanvasToFit and SetScroll keep.
      this.vertiScrollBar.Value = Math.Min(Math.Max(this.vertiScrollBar.Value + value, this.vertiScrollBar.Minimum), this.vertiScrollBar.Maximum - this.vertiScrollBar.LargeChange);
    }

    /// <summary>
    /// Returns the position, as a fraction of the canvas, of the point at fraction cx, cy across
    /// the visible window. With Maximum 1000, LargeChange 200, Value 400 and c 0.5, the result is
    /// (400+100)/1000 = 0.5. A Maximum of 0 yields 0 instead of dividing by zero.
    /// </summary>
    public void GetScroll(out float x, out float y, float cx, float cy)
    {
      Func<ScrollBar, float, float> convert = (sb, c) => {
        int size = Math.Max(sb.ClientSize.Width, sb.ClientSize.Height), max = sb.Maximum, lChg = sb.LargeChange, val = sb.Value;
        // If the bar's length exceeds the canvas, the canvas sits centred in the view. With length
        // 400 and Maximum 320, val is -40 and lChg is 400, so c 0.5 gives (-40+200)/320 = 0.5.
        if (size > max) { val = -(size - max) / 2; lChg = size; }
        return max == 0 ? 0 : (val + c * lChg) / max;
      };

      x = convert(this.horizScrollBar, cx);
      y = convert(this.vertiScrollBar, cy);
    }

    /// <summary>
    /// Inverse of GetScroll: it puts canvas fraction x, y at window fraction cx, cy. With Maximum
    /// 1000, LargeChange 200, k 0.5 and c 0.5, Value becomes 500-100 = 400, and the result is
    /// clamped to the last page.
    /// </summary>
    public void SetScroll(float x, float y, float cx, float cy)
    {
      Action<ScrollBar, float, float> convert = (sb, k, c) => sb.Value = Math.Min(Math.Max((int)(sb.Minimum - c * sb.LargeChange + (sb.Maximum - sb.Minimum) * k), sb.Minimum), sb.Maximum - sb.LargeChange);
      convert(this.horizScrollBar, x, cx);
      convert(this.vertiScrollBar, y, cy);
    }

    //--------------------------------------------------------------------------

    public bool CanvasEnabled
    {
      get { return this.canvasBox.Enabled; }
      set 
      {
        bool was = this.canvasBox.Enabled;
        this.canvasBox.Enabled = value;
        this.canvasBox.Visible = value;
        this.panelCanvas.Visible = value;
        // A relayout happens only on an actual change; hiding the panel changes which branch
        // ResizeCanvasToFit takes.
        if (was != value) this.ResizeCanvasToFit();
      }
    }

    /// <summary>
    /// Resizing this PictureBox raises its Resize event, which reruns ResizeCanvasToFit.
    /// </summary>
    public PictureBox Canvas
    {
      get { return this.canvasBox; }
    }

    // eof public interface

    //--------------------------------------------------------------------------

    protected override void Dispose(bool disposing)
    {
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

		#region Component Designer generated code
		
		private void InitializeComponent()
		{
			this.panelMain = new System.Windows.Forms.Panel();
			this.vertiScrollBar = new System.Windows.Forms.VScrollBar();
			this.horizScrollBar = new System.Windows.Forms.HScrollBar();
			this.panelCanvas = new System.Windows.Forms.Panel();
			this.canvasBox = new System.Windows.Forms.PictureBox();
			this.panelMain.SuspendLayout();
			this.panelCanvas.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.canvasBox)).BeginInit();
			this.SuspendLayout();
			// 
			// panelMain
			// 
			this.panelMain.BackColor = System.Drawing.SystemColors.AppWorkspace;
			this.panelMain.Controls.Add(this.vertiScrollBar);
			this.panelMain.Controls.Add(this.horizScrollBar);
			this.panelMain.Controls.Add(this.panelCanvas);
			this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelMain.Location = new System.Drawing.Point(0, 0);
			this.panelMain.Name = "panelMain";
			this.panelMain.Size = new System.Drawing.Size(376, 264);
			this.panelMain.TabIndex = 0;
			this.panelMain.VisibleChanged += new System.EventHandler(this.panelMain_VisibleChanged);
			// 
			// vertiScrollBar
			// 
			this.vertiScrollBar.Dock = System.Windows.Forms.DockStyle.Right;
			this.vertiScrollBar.LargeChange = 0;
			this.vertiScrollBar.Location = new System.Drawing.Point(359, 0);
			this.vertiScrollBar.Maximum = 0;
			this.vertiScrollBar.Name = "vertiScrollBar";
			this.vertiScrollBar.Size = new System.Drawing.Size(17, 247);
			this.vertiScrollBar.SmallChange = 0;
			this.vertiScrollBar.TabIndex = 2;
			this.vertiScrollBar.ValueChanged += new System.EventHandler(this.vertiScrollBar_ValueChanged);
			// 
			// horizScrollBar
			// 
			this.horizScrollBar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.horizScrollBar.LargeChange = 0;
			this.horizScrollBar.Location = new System.Drawing.Point(0, 247);
			this.horizScrollBar.Maximum = 0;
			this.horizScrollBar.Name = "horizScrollBar";
			this.horizScrollBar.Size = new System.Drawing.Size(376, 17);
			this.horizScrollBar.SmallChange = 0;
			this.horizScrollBar.TabIndex = 1;
			this.horizScrollBar.ValueChanged += new System.EventHandler(this.horizScrollBar_ValueChanged);
			// 
			// panelCanvas
			// 
			this.panelCanvas.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelCanvas.Controls.Add(this.canvasBox);
			this.panelCanvas.Location = new System.Drawing.Point(8, 8);
			this.panelCanvas.Name = "panelCanvas";
			this.panelCanvas.Size = new System.Drawing.Size(336, 216);
			this.panelCanvas.TabIndex = 0;
			// 
			// canvasBox
			// 
			this.canvasBox.Location = new System.Drawing.Point(0, 0);
			this.canvasBox.Name = "canvasBox";
			this.canvasBox.Size = new System.Drawing.Size(320, 200);
			this.canvasBox.TabIndex = 0;
			this.canvasBox.TabStop = false;
			this.canvasBox.Click += new System.EventHandler(this.canvasBox_Click);
			this.canvasBox.Paint += new System.Windows.Forms.PaintEventHandler(this.canvasBox_Paint);
			this.canvasBox.DoubleClick += new System.EventHandler(this.canvasBox_DoubleClick);
			this.canvasBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.canvasBox_MouseDown);
			this.canvasBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.canvasBox_MouseMove);
			this.canvasBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.canvasBox_MouseUp);
			this.canvasBox.Resize += new System.EventHandler(this.canvasBox_Resize);
			// 
			// ScrollableCanvas
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelMain);
			this.Name = "ScrollableCanvas";
			this.Size = new System.Drawing.Size(376, 264);
			this.Load += new System.EventHandler(this.ScrollableCanvas_Load);
			this.DockChanged += new System.EventHandler(this.ScrollableCanvas_Resize);
			this.Resize += new System.EventHandler(this.ScrollableCanvas_Resize);
			this.SizeChanged += new System.EventHandler(this.ScrollableCanvas_Resize);
			this.panelMain.ResumeLayout(false);
			this.panelCanvas.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.canvasBox)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
