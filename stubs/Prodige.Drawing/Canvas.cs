// Stand-in for the vector drawing library (Prodige.Drawing): the control that paints a Picture
// and routes the mouse to its elements, and the form that holds one.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;

namespace Prodige.Drawing
{
	public class Canvas : ContainerControl
	{
		private Picture _picture;
		private Element _pressed;
		private List<Element> _hover = new List<Element>();

		public Canvas()
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint
			         | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
		}

		/// <summary>Receives every mouse event while set (see Element.CaptureMouse).</summary>
		internal Element CaptureElement;

		public Picture Picture
		{
			get { return _picture; }
			set
			{
				if (_picture != null) _picture.Canvas = null;
				_picture = value;
				if (_picture != null) _picture.Canvas = this;
				Invalidate();
			}
		}

		public Size PicturePadding { get; set; }

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (_picture == null || !_picture.Visible) return;
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			e.Graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
			_picture.Paint(e.Graphics);
		}

		private Element HitAt(Point p)
		{
			return _picture == null ? null : _picture.HitTest(p);
		}

		private static List<Element> Path(Element e)
		{
			var path = new List<Element>();
			for (; e != null; e = e.Parent) path.Add(e);
			return path;
		}

		/// <summary>Raises the event on the element, then on each enclosing composite.</summary>
		private static List<Element> Raise(Element target, string name, InputEventArgs args)
		{
			List<Element> path = Path(target);
			foreach (Element e in path) e.Raise(name, args);
			return path;
		}

		private static ElementMouseEventArgs Args(MouseEventArgs e)
		{
			return new ElementMouseEventArgs(new Vector(e.X, e.Y), e.Button);
		}

		private void UpdateHover(Element hit)
		{
			List<Element> path = Path(hit);
			foreach (Element e in _hover.Except(path).ToList()) e.Raise("MouseLeave", new InputEventArgs());
			foreach (Element e in path.Except(_hover).Reverse().ToList())
			{
				e.Raise("MouseEnter", new InputEventArgs());
				e.Raise("MouseHover", new InputEventArgs());
			}
			_hover = path;
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			_pressed = HitAt(e.Location);
			Raise(CaptureElement ?? _pressed, "MouseDown", Args(e));
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			Element hit = HitAt(e.Location);
			if (CaptureElement == null) UpdateHover(hit);
			Raise(CaptureElement ?? hit, "MouseMove", Args(e));
		}

		/// <summary>A press and release on the same element is a Click; after it an element on its
		/// path with WindowOperation.Close closes the form.</summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			Element hit = HitAt(e.Location);
			Raise(CaptureElement ?? hit, "MouseUp", Args(e));
			Element pressed = _pressed;
			_pressed = null;
			if (hit == null || hit != pressed) return;
			List<Element> path = Raise(hit, "Click", new InputEventArgs());
			if (path.Any(el => (el.WindowOperation & WindowOperation.Close) != 0))
			{
				Form form = FindForm();
				if (form != null && !form.IsDisposed) form.Close();
			}
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);
			Raise(HitAt(e.Location), "DoubleClick", new InputEventArgs());
		}

		protected override void OnMouseLeave(System.EventArgs e)
		{
			base.OnMouseLeave(e);
			if (CaptureElement == null) UpdateHover(null);
		}
	}

	/// <summary>A form showing one Picture on a Canvas that fills it.</summary>
	public class TranslucentForm : Form, ISupportInitialize
	{
		private readonly Canvas _canvas = new Canvas();

		public TranslucentForm()
		{
			_canvas.Dock = DockStyle.Fill;
			Controls.Add(_canvas);
		}

		public Picture Picture
		{
			get { return _canvas.Picture; }
			set { _canvas.Picture = value; }
		}

		/// <summary>Stored only.</summary>
		public new Size Padding { get; set; }

		/// <summary>Mono loses a position set by a Resize handler while the form was being resized
		/// (the dialogs centre themselves so); setting it anew before the form shows keeps it.</summary>
		protected override void OnLoad(System.EventArgs e)
		{
			Point placed = Location;
			Location = new Point(placed.X + 1, placed.Y);
			Location = placed;
			base.OnLoad(e);
		}

		public void BeginInit() { }
		public void EndInit() { }
	}
}
