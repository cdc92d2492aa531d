using System;
using System.Drawing;

namespace GalroNix
{
	public class RectangleSelection
	{
		private Pen _pen;

		public RectangleSelection()
		{
			Enabled = false;
			StartPoint = new Point(0, 0);
			EndPoint = new Point(0, 0);
			_pen = new Pen(Color.Black);
			_pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
		}

		/// <summary>
		/// Start selection by selecting the startpoint
		/// </summary>
		public void StartSelection(Point position)
		{
			Enabled = true;
			// Start and end begin equal, so the selection starts with zero size.
			StartPoint = EndPoint = position;
		}

		/// <summary>
		/// Stop selection by selecting the endpoint
		/// </summary>
		public void StopSelection(Point position)
		{
			Enabled = false;
			EndPoint = position;
		}

		/// <summary>
		/// Draw the rectangle
		/// </summary>
		public void Draw(Graphics e)
		{
			// Selection holds unzoomed coordinates; it is scaled by the current zoom only when
			// drawn.
			e.DrawRectangle(_pen, ObdeNia.Zoom.Instance.Calc(Selection));
		}

		/// <summary>
		/// The selection
		/// </summary>
		public Rectangle Selection
		{
			get
			{
				// Normalises the rectangle so it has a non-negative size whichever way the user
				// dragged, e.g. start (50,40) and end (10,60) give X 10, Y 40, width 40, height
				// 20.
				return new Rectangle(Math.Min(StartPoint.X, EndPoint.X), Math.Min(StartPoint.Y, EndPoint.Y), Math.Abs(StartPoint.X - EndPoint.X), Math.Abs(StartPoint.Y - EndPoint.Y));
			}
		}
		
		/// <summary>
		/// Enabled selection
		/// </summary>
		public bool Enabled {
			get;
			set;
		}
		
		public Point StartPoint {
			get;
			set;
		}
		
		public Point EndPoint {
			get;
			set;
		}
	}
}
