// Stand-in for the vector drawing library (Prodige.Drawing): the element base class with its
// bounds, look, events and mouse capture, and the plain GDI+ painting and hit test of a shape.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Prodige.Drawing.Styles;

namespace Prodige.Drawing
{
	public class InputEventArgs : EventArgs { }

	public class ElementMouseEventArgs : InputEventArgs
	{
		public ElementMouseEventArgs(Vector devicePoint, MouseButtons button)
		{
			DevicePoint = devicePoint;
			Button = button;
		}

		/// <summary>The pointer in canvas pixels.</summary>
		public Vector DevicePoint { get; }
		public MouseButtons Button { get; }
	}

	public delegate void InputEventHandler(object sender, InputEventArgs e);
	public delegate void ElementMouseEventHandler(object sender, ElementMouseEventArgs e);

	public class Element
	{
		private FRectangle _rect;
		private bool _visible = true;
		private string _style;
		private string _text;
		private Fill _fill;
		private Stroke _stroke;

		internal Composite Parent;

		public object Tag { get; set; }
		public bool Enabled { get; set; } = true;
		public ShapeDrawAction DrawAction { get; set; } = ShapeDrawAction.FillAndDraw;
		public TextAppearance TextAppearance { get; set; }
		public RenderAppearance RenderAppearance { get; set; }
		public TransformationReference TransformationReference { get; set; }
		public float Rotation { get; set; }
		public WindowOperation WindowOperation { get; set; }

		public bool Visible { get { return _visible; } set { _visible = value; Changed(); } }
		public string Style { get { return _style; } set { _style = value; Changed(); } }
		public string Text { get { return _text; } set { _text = value; Changed(); } }
		public Fill Fill { get { return _fill; } set { _fill = value; Changed(); } }
		public Stroke Stroke { get { return _stroke; } set { _stroke = value; Changed(); } }

		public event ElementMouseEventHandler MouseDown;
		public event ElementMouseEventHandler MouseMove;
		public event ElementMouseEventHandler MouseUp;
		public event InputEventHandler Click;
		public event InputEventHandler DoubleClick;
		public event InputEventHandler MouseEnter;
		public event InputEventHandler MouseHover;
		public event InputEventHandler MouseLeave;

		#region Bounds

		/// <summary>In the parent's coordinates.</summary>
		public FRectangle Bounds
		{
			get { return GetBoundsCore(); }
			set { SetBoundsCore(value, BoundsChanges.Location | BoundsChanges.Size); }
		}

		public Vector Location
		{
			get { FRectangle b = Bounds; return new Vector(b.X, b.Y); }
			set { FRectangle b = Bounds; SetBoundsCore(new FRectangle(value.X, value.Y, b.Width, b.Height), BoundsChanges.Location); }
		}

		public FSize Size
		{
			get { FRectangle b = Bounds; return new FSize(b.Width, b.Height); }
			set { FRectangle b = Bounds; SetBoundsCore(new FRectangle(b.X, b.Y, value.Width, value.Height), BoundsChanges.Size); }
		}

		public float Left
		{
			get { return Bounds.Left; }
			set { FRectangle b = Bounds; SetBoundsCore(new FRectangle(value, b.Y, b.Width, b.Height), BoundsChanges.Location); }
		}

		public float Top { get { return Bounds.Top; } }
		public float Right { get { return Bounds.Right; } }
		public float Bottom { get { return Bounds.Bottom; } }

		public float Width
		{
			get { return Bounds.Width; }
			set { FRectangle b = Bounds; SetBoundsCore(new FRectangle(b.X, b.Y, value, b.Height), BoundsChanges.Size); }
		}

		public float Height
		{
			get { return Bounds.Height; }
			set { FRectangle b = Bounds; SetBoundsCore(new FRectangle(b.X, b.Y, b.Width, value), BoundsChanges.Size); }
		}

		/// <summary>The points of a shape given by points (none for the others).</summary>
		internal virtual int PointCount { get { return 0; } }
		internal virtual PointF this[int i] { get { return PointF.Empty; } set { } }

		protected virtual FRectangle GetBoundsCore()
		{
			if (PointCount == 0) return _rect;
			float l = float.MaxValue, t = float.MaxValue, r = float.MinValue, b = float.MinValue;
			for (int i = 0; i < PointCount; i++)
			{
				PointF p = this[i];
				l = Math.Min(l, p.X); t = Math.Min(t, p.Y); r = Math.Max(r, p.X); b = Math.Max(b, p.Y);
			}
			return new FRectangle(l, t, r - l, b - t);
		}

		/// <summary>A shape given by points maps them from its old bounds to the new ones.</summary>
		protected virtual bool SetBoundsCore(FRectangle newBounds, BoundsChanges changes)
		{
			FRectangle old = GetBoundsCore();
			float sx = old.Width > 0 ? newBounds.Width / old.Width : 1;
			float sy = old.Height > 0 ? newBounds.Height / old.Height : 1;
			for (int i = 0; i < PointCount; i++)
				this[i] = new PointF(newBounds.X + (this[i].X - old.X) * sx, newBounds.Y + (this[i].Y - old.Y) * sy);
			_rect = newBounds;
			Changed();
			return true;
		}

		/// <summary>Whether the element counts in its parent's bounds.</summary>
		internal virtual bool HasExtent { get { return true; } }

		#endregion

		#region Mouse

		public void CaptureMouse()
		{
			Canvas canvas = FindCanvas();
			if (canvas != null) canvas.CaptureElement = this;
		}

		public void ReleaseMouseCapture()
		{
			Canvas canvas = FindCanvas();
			if (canvas != null && canvas.CaptureElement == this) canvas.CaptureElement = null;
		}

		internal void Raise(string name, InputEventArgs e)
		{
			ElementMouseEventArgs mouse = e as ElementMouseEventArgs;
			switch (name)
			{
			case "MouseDown": if (MouseDown != null) MouseDown(this, mouse); break;
			case "MouseMove": if (MouseMove != null) MouseMove(this, mouse); break;
			case "MouseUp": if (MouseUp != null) MouseUp(this, mouse); break;
			case "Click": if (Click != null) Click(this, e); break;
			case "DoubleClick": if (DoubleClick != null) DoubleClick(this, e); break;
			case "MouseEnter": if (MouseEnter != null) MouseEnter(this, e); break;
			case "MouseHover": if (MouseHover != null) MouseHover(this, e); break;
			case "MouseLeave": if (MouseLeave != null) MouseLeave(this, e); break;
			}
		}

		/// <summary>The deepest enabled, visible element under the point (parent coordinates).</summary>
		internal virtual Element HitTest(PointF p)
		{
			if (!Visible || !Enabled) return null;
			using (GraphicsPath path = CreatePath())
			using (Pen pen = new Pen(Color.Black, 4))
				return path.PointCount > 0 && (path.IsVisible(p) || path.IsOutlineVisible(p, pen)) ? this : null;
		}

		#endregion

		#region Painting

		public virtual void AddToGraphicsPath(GraphicsPath path)
		{
		}

		private GraphicsPath CreatePath()
		{
			GraphicsPath path = new GraphicsPath();
			AddToGraphicsPath(path);
			if (Rotation != 0 && path.PointCount > 0)
			{
				FRectangle b = Bounds;
				using (Matrix m = new Matrix())
				{
					m.RotateAt(Rotation, new PointF(b.X + b.Width / 2, b.Y + b.Height / 2));
					path.Transform(m);
				}
			}
			return path;
		}

		internal Style FindStyle()
		{
			if (_style == null) return null;
			for (Element e = this; e != null; e = e.Parent)
			{
				Picture picture = e as Picture;
				if (picture != null && picture.Styles[_style] != null) return picture.Styles[_style];
			}
			return null;
		}

		internal TextAppearance EffectiveTextAppearance(Style style)
		{
			return TextAppearance ?? (style != null ? style.TextAppearance : null) ?? new TextAppearance(Color.Black);
		}

		internal virtual void Paint(Graphics g)
		{
			Style style = FindStyle();
			Fill fill = _fill ?? (style != null ? style.Fill : null);
			Stroke stroke = _stroke ?? (style != null ? style.Stroke : null);
			bool filled = DrawAction == ShapeDrawAction.Fill || DrawAction == ShapeDrawAction.FillAndDraw
				|| DrawAction == ShapeDrawAction.FillAndDrawOutline;
			bool outlined = DrawAction != ShapeDrawAction.Fill;
			using (GraphicsPath path = CreatePath())
			{
				if (path.PointCount == 0) return;
				RectangleF bounds = path.GetBounds();
				if (filled && fill != null)
					using (Brush brush = fill.CreateBrush(bounds)) g.FillPath(brush, path);
				if (outlined && stroke != null)
					using (Pen pen = stroke.CreatePen(bounds)) g.DrawPath(pen, path);
			}
			if (!string.IsNullOrEmpty(_text))
			{
				TextAppearance ta = EffectiveTextAppearance(style);
				FRectangle b = Bounds;
				RectangleF rect = new RectangleF(b.X + ta.LeftPadding, b.Y, b.Width - ta.LeftPadding, b.Height);
				using (Font font = ta.ToFont())
				using (Brush brush = new SolidBrush(ta.Color))
				using (StringFormat format = ta.CreateFormat())
					g.DrawString(_text, font, brush, rect, format);
			}
		}

		internal Canvas FindCanvas()
		{
			Element root = this;
			while (root.Parent != null) root = root.Parent;
			Picture picture = root as Picture;
			return picture != null ? picture.Canvas : null;
		}

		/// <summary>Redraws the canvas that shows this element, from whichever thread.</summary>
		internal void Changed()
		{
			Canvas canvas = FindCanvas();
			if (canvas == null || !canvas.IsHandleCreated) return;
			if (canvas.InvokeRequired)
				canvas.BeginInvoke(new MethodInvoker(canvas.Invalidate));
			else
				canvas.Invalidate();
		}

		#endregion
	}
}
