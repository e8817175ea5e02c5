// Stand-in for the vector drawing library (Prodige.Drawing): fills, strokes, text and render
// appearances and named styles, turned into plain GDI+ brushes, pens and fonts.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace Prodige.Drawing.Styles
{
	public enum GradientType { Linear, LinearGradient, Mirrored, Elliptical, Interpolated, BetweenColors }

	public enum HotkeyDisplay { Show, Offset }

	public abstract class Fill
	{
		internal abstract Brush CreateBrush(RectangleF bounds);
	}

	public class SolidFill : Fill
	{
		private readonly Color _color;

		public SolidFill(Color color) { _color = color; }

		/// <summary>An uncoloured fill of the given opacity; 0 is transparent.</summary>
		public SolidFill(float opacity) { _color = Color.FromArgb((int)(opacity * 255), Color.Black); }

		internal override Brush CreateBrush(RectangleF bounds) { return new SolidBrush(_color); }
	}

	public struct BlendFactor
	{
		public BlendFactor(float position, float factor) { Position = position; Factor = factor; }
		public float Position { get; }
		public float Factor { get; }
	}

	public class LinearGradientFill : Fill
	{
		public LinearGradientFill() : this(GradientType.Linear) { }
		public LinearGradientFill(GradientType type) { GradientType = type; }

		public GradientType GradientType { get; set; }
		public Color StartColor { get; set; } = Color.White;
		public Color EndColor { get; set; } = Color.Black;
		public float StartOpacity { get; set; } = 1;
		public float EndOpacity { get; set; } = 1;
		public float Angle { get; set; }
		public List<BlendFactor> BlendFactors { get; } = new List<BlendFactor>();
		public float BlendFocus { get; set; }
		public float BlendFocusScale { get; set; }

		internal override Brush CreateBrush(RectangleF bounds)
		{
			var rect = new RectangleF(bounds.X, bounds.Y, System.Math.Max(bounds.Width, 1), System.Math.Max(bounds.Height, 1));
			return new LinearGradientBrush(rect, Fade(StartColor, StartOpacity), Fade(EndColor, EndOpacity), Angle);
		}

		private static Color Fade(Color c, float opacity)
		{
			return Color.FromArgb((int)(c.A * System.Math.Max(0, System.Math.Min(1, opacity))), c);
		}
	}

	public class Stroke
	{
		private readonly Color _color;
		private readonly Fill _fill;

		public Stroke(Color color) { _color = color; }
		public Stroke(Fill fill) { _fill = fill; }

		public float Width { get; set; } = 1;
		public LineCap StartCap { get; set; }
		public LineCap EndCap { get; set; }
		public DashStyle DashStyle { get; set; }
		public PenAlignment Alignment { get; set; }
		public bool TransformWidth { get; set; } = true;

		internal Pen CreatePen(RectangleF bounds)
		{
			Pen pen = _fill != null ? new Pen(_fill.CreateBrush(bounds), Width) : new Pen(_color, Width);
			pen.StartCap = StartCap;
			pen.EndCap = EndCap;
			pen.DashStyle = DashStyle;
			pen.Alignment = Alignment;
			return pen;
		}
	}

	public class TextAppearance
	{
		public TextAppearance(Color color) { Color = color; }

		public Color Color { get; set; }
		public string FaceName { get; set; } = "Tahoma";
		public float Size { get; set; } = 8.25f;
		public GraphicsUnit SizeUnit { get; set; } = GraphicsUnit.Point;
		public FontStyle FontStyle { get; set; }
		public StringAlignment HorizontalAlignment { get; set; } = StringAlignment.Center;
		public StringAlignment VerticalAlignment { get; set; } = StringAlignment.Center;
		public bool Wrap { get; set; } = true;
		public StringTrimming Trimming { get; set; }
		public float LeftPadding { get; set; }
		public bool ClipToBounds { get; set; }
		public TextRenderingHint RenderingHint { get; set; }
		public bool IncludeTrailingSpaces { get; set; }
		public bool FillVisible { get; set; }
		public HotkeyDisplay HotkeyDisplay { get; set; }
		public Stroke Stroke { get; set; }

		public Font ToFont() { return new Font(FaceName, Size, FontStyle, SizeUnit); }

		internal StringFormat CreateFormat()
		{
			var format = new StringFormat();
			format.Alignment = HorizontalAlignment;
			format.LineAlignment = VerticalAlignment;
			format.Trimming = Trimming;
			if (!Wrap) format.FormatFlags |= StringFormatFlags.NoWrap;
			if (!ClipToBounds) format.FormatFlags |= StringFormatFlags.NoClip;
			return format;
		}
	}

	public class RenderAppearance
	{
		public RenderAppearance() : this(SmoothingMode.AntiAlias) { }
		public RenderAppearance(SmoothingMode smoothingMode) { SmoothingMode = smoothingMode; }

		public SmoothingMode SmoothingMode { get; set; }
		public CompositingQuality CompositingQuality { get; set; }
		public PixelOffsetMode PixelOffsetMode { get; set; }
	}

	public class Style
	{
		public Style(string name, Stroke stroke, Fill fill, TextAppearance textAppearance, RenderAppearance renderAppearance)
		{
			Name = name;
			Stroke = stroke;
			Fill = fill;
			TextAppearance = textAppearance;
			RenderAppearance = renderAppearance;
		}

		public string Name { get; }
		public Stroke Stroke { get; }
		public Fill Fill { get; }
		public TextAppearance TextAppearance { get; }
		public RenderAppearance RenderAppearance { get; }
	}

	public class StyleCollection : List<Style>
	{
		/// <summary>The style of that name, or null.</summary>
		public Style this[string name] { get { return Find(s => s.Name == name); } }
	}
}
