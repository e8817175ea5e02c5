// Stand-in for the vector drawing library (Prodige.Drawing) that the program is drawn with; the
// real library cannot be had. Values, enums and their converters, written from the program's calls.
using System;
using System.ComponentModel;
using System.Globalization;

namespace Prodige.Drawing
{
	public enum ShapeDrawAction { Draw, DrawOutline, Fill, FillAndDraw, FillAndDrawOutline, Stroke }

	public enum PointType
	{
		Normal, Start, End, Line, LineToPoint, MoveToPoint, Bezier, Bezier2, CurvePoint, CurveTangent,
		CurveToPoint, Fixed, Smooth
	}

	[Flags]
	public enum WindowOperation
	{
		None = 0, Active = 1, Close = 2, Drag = 4, Draggable = 8, Maximize = 16, Minimize = 32,
		MouseWheelZoom = 64, Move = 128, MoveWithinParent = 256, Resize = 512, ShowWindow = 1024
	}

	[Flags]
	public enum BoundsChanges { Location = 1, Size = 2 }

	public enum TransformationReferenceType { Device }

	public class TransformationReference
	{
		public TransformationReference(TransformationReferenceType type) { Type = type; }
		public TransformationReferenceType Type { get; }
	}

	/// <summary>Reads the invariant text "x, y" that .resx files hold for a pair of floats.</summary>
	internal abstract class PairConverter : TypeConverter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			string[] parts = ((string)value).Split(',');
			return Make(float.Parse(parts[0].Trim(), CultureInfo.InvariantCulture),
			            float.Parse(parts[1].Trim(), CultureInfo.InvariantCulture));
		}

		protected abstract object Make(float a, float b);
	}

	internal class VectorConverter : PairConverter
	{
		protected override object Make(float a, float b) { return new Vector(a, b); }
	}

	internal class FSizeConverter : PairConverter
	{
		protected override object Make(float a, float b) { return new FSize(a, b); }
	}

	[TypeConverter(typeof(VectorConverter))]
	public struct Vector
	{
		public Vector(float x, float y) { X = x; Y = y; }
		public float X { get; set; }
		public float Y { get; set; }
	}

	[TypeConverter(typeof(FSizeConverter))]
	public struct FSize
	{
		public FSize(float width, float height) { Width = width; Height = height; }
		public float Width { get; set; }
		public float Height { get; set; }
	}

	public struct Radii
	{
		public Radii(float rx, float ry) { RX = rx; RY = ry; }
		public float RX { get; }
		public float RY { get; }
	}

	public struct FRectangle
	{
		public FRectangle(float x, float y, float width, float height)
		{
			X = x; Y = y; Width = width; Height = height;
		}

		public FRectangle(double x, double y, double width, double height)
			: this((float)x, (float)y, (float)width, (float)height) { }

		public float X { get; set; }
		public float Y { get; set; }
		public float Width { get; set; }
		public float Height { get; set; }
		public float Left { get { return X; } }
		public float Top { get { return Y; } }
		public float Right { get { return X + Width; } }
		public float Bottom { get { return Y + Height; } }
		public bool IsEmpty { get { return Width <= 0 || Height <= 0; } }

		public static explicit operator FRectangle(System.Drawing.Rectangle r)
		{
			return new FRectangle(r.X, r.Y, r.Width, r.Height);
		}

		internal System.Drawing.RectangleF ToRectangleF()
		{
			return new System.Drawing.RectangleF(X, Y, Width, Height);
		}
	}

	public struct PathPoint
	{
		public PathPoint(float x, float y) : this(x, y, PointType.Normal, false) { }
		public PathPoint(float x, float y, PointType type) : this(x, y, type, false) { }
		public PathPoint(float x, float y, PointType type, bool closeFigure)
		{
			X = x; Y = y; Type = type; CloseFigure = closeFigure;
		}

		public float X { get; set; }
		public float Y { get; set; }
		public PointType Type { get; }
		public bool CloseFigure { get; }
	}
}
