// Stand-in for the vector drawing library (Prodige.Drawing): the shapes. Each keeps its own
// geometry in its parent's coordinates and moves or scales it when its bounds are set.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace Prodige.Drawing
{
	public class Rectangle : Element
	{
		public Radii CornerRadii { get; set; }

		public override void AddToGraphicsPath(GraphicsPath path)
		{
			FRectangle b = Bounds;
			if (b.IsEmpty) return;
			float rx = Math.Min(CornerRadii.RX, b.Width / 2), ry = Math.Min(CornerRadii.RY, b.Height / 2);
			if (rx <= 0 || ry <= 0)
			{
				path.AddRectangle(b.ToRectangleF());
				return;
			}
			path.StartFigure();
			path.AddArc(b.X, b.Y, 2 * rx, 2 * ry, 180, 90);
			path.AddArc(b.Right - 2 * rx, b.Y, 2 * rx, 2 * ry, 270, 90);
			path.AddArc(b.Right - 2 * rx, b.Bottom - 2 * ry, 2 * rx, 2 * ry, 0, 90);
			path.AddArc(b.X, b.Bottom - 2 * ry, 2 * rx, 2 * ry, 90, 90);
			path.CloseFigure();
		}
	}

	public class Path : Element
	{
		public List<PathPoint> PathPoints { get; } = new List<PathPoint>();

		internal override int PointCount { get { return PathPoints.Count; } }

		internal override PointF this[int i]
		{
			get { return new PointF(PathPoints[i].X, PathPoints[i].Y); }
			set { PathPoint p = PathPoints[i]; p.X = value.X; p.Y = value.Y; PathPoints[i] = p; }
		}

		/// <summary>A figure starts at the first point and at each start point; curves are drawn straight.</summary>
		public override void AddToGraphicsPath(GraphicsPath path)
		{
			var figure = new List<PointF>();
			foreach (PathPoint p in PathPoints)
			{
				if ((p.Type == PointType.MoveToPoint || p.Type == PointType.Start) && figure.Count > 0)
					AddFigure(path, figure, false);
				figure.Add(new PointF(p.X, p.Y));
				if (p.CloseFigure) AddFigure(path, figure, true);
			}
			AddFigure(path, figure, false);
		}

		private static void AddFigure(GraphicsPath path, List<PointF> figure, bool close)
		{
			if (figure.Count > 1)
			{
				path.StartFigure();
				path.AddLines(figure.ToArray());
				if (close) path.CloseFigure();
			}
			figure.Clear();
		}
	}

	public class Polyline : Element
	{
		public List<Vector> Points { get; } = new List<Vector>();
		public bool Closed { get; set; }

		internal override int PointCount { get { return Points.Count; } }

		internal override PointF this[int i]
		{
			get { return new PointF(Points[i].X, Points[i].Y); }
			set { Points[i] = new Vector(value.X, value.Y); }
		}

		public override void AddToGraphicsPath(GraphicsPath path)
		{
			if (Points.Count < 2) return;
			path.StartFigure();
			path.AddLines(Points.Select(v => new PointF(v.X, v.Y)).ToArray());
			if (Closed) path.CloseFigure();
		}
	}

	/// <summary>Text drawn at its Location, aligned to that point.</summary>
	public class PointText : Element
	{
		internal override Element HitTest(PointF p) { return null; }

		internal override void Paint(Graphics g)
		{
			if (string.IsNullOrEmpty(Text)) return;
			Styles.TextAppearance ta = EffectiveTextAppearance(FindStyle());
			using (Font font = ta.ToFont())
			using (Brush brush = new SolidBrush(ta.Color))
			using (StringFormat format = ta.CreateFormat())
				g.DrawString(Text, font, brush, new PointF(Bounds.X, Bounds.Y), format);
		}
	}

	/// <summary>Draws the image registered under its name in the nearest Picture, stretched to its bounds.</summary>
	public class Image : Element
	{
		public string ImageData { get; set; }

		public override void AddToGraphicsPath(GraphicsPath path)
		{
			if (!Bounds.IsEmpty) path.AddRectangle(Bounds.ToRectangleF());
		}

		internal override void Paint(Graphics g)
		{
			for (Element e = Parent; e != null; e = e.Parent)
			{
				Picture picture = e as Picture;
				Prodige.Drawing.ImageData data = picture == null ? null
					: picture.ImageDataObjects.FirstOrDefault(d => d.Name == ImageData);
				if (data != null && data.Image != null)
				{
					g.DrawImage(data.Image, Bounds.ToRectangleF());
					return;
				}
			}
		}
	}
}
