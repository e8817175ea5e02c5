// Stand-in for the vector drawing library (Prodige.Drawing): composites. A composite keeps its
// children in its own local coordinates and maps them to its parent's through an offset and a scale.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using Prodige.Drawing.Styles;

namespace Prodige.Drawing
{
	public class ElementCollection : Collection<Element>
	{
		private readonly Composite _owner;

		internal ElementCollection(Composite owner) { _owner = owner; }

		public void AddRange(IEnumerable<Element> elements)
		{
			foreach (Element e in elements) Add(e);
		}

		protected override void InsertItem(int index, Element item)
		{
			item.Parent = _owner;
			base.InsertItem(index, item);
			_owner.Changed();
		}

		protected override void RemoveItem(int index)
		{
			this[index].Parent = null;
			base.RemoveItem(index);
			_owner.Changed();
		}
	}

	public class Composite : Element
	{
		private float _offsetX, _offsetY, _scaleX = 1, _scaleY = 1;

		public Composite() { Elements = new ElementCollection(this); }

		public ElementCollection Elements { get; }

		internal override bool HasExtent { get { return Elements.Any(e => e.Visible && e.HasExtent); } }

		/// <summary>The union of the visible children, in local coordinates.</summary>
		private FRectangle LocalBounds()
		{
			RectangleF? union = null;
			foreach (Element e in Elements.Where(e => e.Visible && e.HasExtent))
			{
				RectangleF r = e.Bounds.ToRectangleF();
				union = union.HasValue ? RectangleF.Union(union.Value, r) : r;
			}
			RectangleF u = union ?? RectangleF.Empty;
			return new FRectangle(u.X, u.Y, u.Width, u.Height);
		}

		protected override FRectangle GetBoundsCore()
		{
			FRectangle l = LocalBounds();
			return new FRectangle(l.X * _scaleX + _offsetX, l.Y * _scaleY + _offsetY, l.Width * _scaleX, l.Height * _scaleY);
		}

		/// <summary>Changes the transform so that the children follow the new bounds.</summary>
		protected override bool SetBoundsCore(FRectangle newBounds, BoundsChanges changes)
		{
			FRectangle l = LocalBounds();
			if (l.Width > 0) _scaleX = newBounds.Width / l.Width;
			if (l.Height > 0) _scaleY = newBounds.Height / l.Height;
			_offsetX = newBounds.X - l.X * _scaleX;
			_offsetY = newBounds.Y - l.Y * _scaleY;
			Changed();
			return true;
		}

		internal override Element HitTest(PointF p)
		{
			if (!Visible || !Enabled || _scaleX == 0 || _scaleY == 0) return null;
			PointF local = new PointF((p.X - _offsetX) / _scaleX, (p.Y - _offsetY) / _scaleY);
			for (int i = Elements.Count - 1; i >= 0; i--)
			{
				Element hit = Elements[i].HitTest(local);
				if (hit != null) return hit;
			}
			return null;
		}

		internal override void Paint(Graphics g)
		{
			if (_scaleX == 0 || _scaleY == 0) return;
			var state = g.Save();
			g.TranslateTransform(_offsetX, _offsetY);
			g.ScaleTransform(_scaleX, _scaleY);
			foreach (Element e in Elements.ToList())
				if (e.Visible) e.Paint(g);
			g.Restore(state);
		}
	}

	public class Group : Composite
	{
	}

	public class ImageData
	{
		public ImageData(string name, System.Drawing.Image image)
		{
			Name = name;
			Image = image;
		}

		public string Name { get; }
		public System.Drawing.Image Image { get; }
	}

	/// <summary>A composite with its own styles and images; the root one is shown by a Canvas.</summary>
	public class Picture : Composite, ISupportInitialize
	{
		internal Canvas Canvas;

		public StyleCollection Styles { get; } = new StyleCollection();
		public List<ImageData> ImageDataObjects { get; } = new List<ImageData>();

		/// <summary>The canvas that shows the tree this picture is in, or null.</summary>
		public Canvas GetCanvas()
		{
			return FindCanvas();
		}

		public void BeginInit() { }
		public void EndInit() { }
	}
}
