/*
 * Draws a fixed-height bar of vector shapes with a localized title, and hands bounds changes to a
 * LayoutBuilder. The constructor builds the shapes, tags each with a LayoutAnchor, then creates
 * the builder; FitToCanvas stretches the middle shape to the canvas width.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;


using Prodige.Drawing;
using Prodige.Drawing.Styles;

namespace LanleFen.UIElements
{
	public class FillTopBar : Picture
	{
		private LayoutBuilder _layoutBuilder;

		public FillTopBar()
		{			
			this.InitializeComponent();
						
			// Layout customization
			this.middleFiller.Tag	= new LayoutAnchor(true,	true,	true,	true);
			this.roundRight .Tag	= new LayoutAnchor(false,	true,	true,	true);
			this.pointText1.Tag		= new LayoutAnchor(true,	true,	true,	true);

			this.polyline1.Tag		= new LayoutAnchor(true,	true,	false,	true);
			this.path1.Tag			= new LayoutAnchor(true,	true,	false,	true);
			// This replaces the anchor assigned to pointText1 above; the later value is the one
			// kept.
			this.pointText1.Tag		= new LayoutAnchor(true,	true,   false,	true);

			// Create layout builder
			this._layoutBuilder = new LayoutBuilder(this);

			// Setup the title
			System.Resources.ResourceManager resClass = new System.Resources.ResourceManager(typeof(AppRes));
			pointText1.Text = resClass.GetString("REGIONS");
		}
		
		
		public void FitToCanvas()
		{
			this.middleFiller.Width = GetCanvas().Width;
		}



		// Element decomposition.
		private Prodige.Drawing.Rectangle middleFiller;
		private Prodige.Drawing.Path roundRight;			
		private Prodige.Drawing.PointText pointText1;
		private Prodige.Drawing.Polyline polyline1;
		private Prodige.Drawing.Path path1;


		private void InitializeComponent()
		{
			Prodige.Drawing.Styles.LinearGradientFill linearGradientFill1 = new Prodige.Drawing.Styles.LinearGradientFill();
			Prodige.Drawing.Styles.LinearGradientFill linearGradientFill2 = new Prodige.Drawing.Styles.LinearGradientFill();
			Prodige.Drawing.Styles.RenderAppearance renderAppearance1 = new Prodige.Drawing.Styles.RenderAppearance();
			Prodige.Drawing.Styles.Stroke stroke1 = new Prodige.Drawing.Styles.Stroke(System.Drawing.Color.FromArgb(0, 69, 106));
			Prodige.Drawing.Styles.LinearGradientFill linearGradientFill3 = new Prodige.Drawing.Styles.LinearGradientFill();
			Prodige.Drawing.Styles.Stroke stroke2 = new Prodige.Drawing.Styles.Stroke(System.Drawing.Color.FromArgb(0, 69, 106));
			Prodige.Drawing.Styles.TextAppearance textAppearance1 = new Prodige.Drawing.Styles.TextAppearance(System.Drawing.Color.White);
			Prodige.Drawing.Styles.LinearGradientFill linearGradientFill4 = new Prodige.Drawing.Styles.LinearGradientFill();
			Prodige.Drawing.Styles.LinearGradientFill linearGradientFill5 = new Prodige.Drawing.Styles.LinearGradientFill();
			this.middleFiller = new Prodige.Drawing.Rectangle();
			this.roundRight = new Prodige.Drawing.Path();
			this.pointText1 = new Prodige.Drawing.PointText();
			this.polyline1 = new Prodige.Drawing.Polyline();
			this.path1 = new Prodige.Drawing.Path();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			// 
			// middleFiller
			// 
			this.middleFiller.DrawAction = ShapeDrawAction.FillAndDrawOutline;
			linearGradientFill1.Angle = 270F;
			linearGradientFill1.EndColor = System.Drawing.Color.FromArgb(0, 69, 106);
			linearGradientFill1.StartColor = System.Drawing.Color.FromArgb(94, 141, 167);
			this.middleFiller.Fill = linearGradientFill1;
			this.middleFiller.Location = new Prodige.Drawing.Vector(0F, 0F);
			this.middleFiller.Size = new Prodige.Drawing.FSize(405.4F, 16F);
			this.middleFiller.Style = "background";
			// 
			// roundRight
			// 
			this.roundRight.DrawAction = ShapeDrawAction.FillAndDrawOutline;
			linearGradientFill2.Angle = 90F;
			linearGradientFill2.EndColor = System.Drawing.Color.FromArgb(94, 141, 167);
			linearGradientFill2.StartColor = System.Drawing.Color.FromArgb(0, 69, 106);
			this.roundRight.Fill = linearGradientFill2;
			this.roundRight.PathPoints.AddRange(new Prodige.Drawing.PathPoint[] {
																					 new Prodige.Drawing.PathPoint(404.5F, 0F, PointType.MoveToPoint),
																					 new Prodige.Drawing.PathPoint(406.9998F, 0F, PointType.CurveTangent),
																					 new Prodige.Drawing.PathPoint(409.5F, 2.5F, PointType.CurveToPoint),
																					 new Prodige.Drawing.PathPoint(409.5F, 5F, PointType.CurvePoint, true),
																					 new Prodige.Drawing.PathPoint(409.5F, 5F),
																					 new Prodige.Drawing.PathPoint(409.5F, 16F),
																					 new Prodige.Drawing.PathPoint(404.5F, 16F)});
			renderAppearance1.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.GammaCorrected;
			renderAppearance1.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;
			renderAppearance1.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			this.roundRight.RenderAppearance = renderAppearance1;
			this.roundRight.Stroke = new Prodige.Drawing.Styles.Stroke(new Prodige.Drawing.Styles.SolidFill(0F));
			// 
			// pointText1
			// 
			this.pointText1.Location = new Prodige.Drawing.Vector(5F, 8F);
			this.pointText1.Style = "text";
			this.pointText1.Text = "Regions";
			// 
			// polyline1
			// 
			this.polyline1.DrawAction = ShapeDrawAction.DrawOutline;
			this.polyline1.Points.AddRange(new Vector[] {
															new Prodige.Drawing.Vector(0F, 0F),
															new Prodige.Drawing.Vector(0F, 16F)});
			stroke1.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			stroke1.Width = 1F;
			this.polyline1.Stroke = stroke1;
			// 
			// path1
			// 
			this.path1.DrawAction = ShapeDrawAction.FillAndDrawOutline;
			this.path1.PathPoints.AddRange(new Prodige.Drawing.PathPoint[] {
																			   new Prodige.Drawing.PathPoint(3F, 0F, PointType.MoveToPoint),
																			   new Prodige.Drawing.PathPoint(3F, 16F),
																			   new Prodige.Drawing.PathPoint(0.4685956F, 16F),
																			   new Prodige.Drawing.PathPoint(0.4685956F, 0F)});
			this.path1.Style = "leftShine";
			// 
			// Elements
			// 
			this.Elements.AddRange(new Element[] {
												 this.middleFiller,
												 this.roundRight,
												 this.polyline1,
												 this.path1,
												 this.pointText1});
			// 
			// FillTopBar
			// 
			linearGradientFill3.Angle = 90F;
			linearGradientFill3.EndColor = System.Drawing.Color.FromArgb(129, 146, 154);
			linearGradientFill3.StartColor = System.Drawing.Color.FromArgb(47, 90, 101);
			stroke2.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			stroke2.Width = 0.5F;
			textAppearance1.ClipToBounds = true;
			textAppearance1.FaceName = "Tahoma";
			textAppearance1.HorizontalAlignment = System.Drawing.StringAlignment.Near;
			textAppearance1.IncludeTrailingSpaces = false;
			textAppearance1.RenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			textAppearance1.Size = 9F;
			textAppearance1.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
			textAppearance1.VerticalAlignment = System.Drawing.StringAlignment.Center;
			textAppearance1.Wrap = false;
			linearGradientFill4.EndColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
			linearGradientFill4.EndOpacity = 0F;
			linearGradientFill4.StartColor = System.Drawing.Color.FromArgb(0, 69, 106);
			linearGradientFill5.Angle = 180F;
			linearGradientFill5.EndColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
			linearGradientFill5.EndOpacity = 0F;
			linearGradientFill5.StartColor = System.Drawing.Color.FromArgb(0, 69, 106);
			this.Styles.Add(new Prodige.Drawing.Styles.Style("background", null, linearGradientFill3, null, null));
			this.Styles.Add(new Prodige.Drawing.Styles.Style("stroke_left", stroke2, null, null, null));
			this.Styles.Add(new Prodige.Drawing.Styles.Style("text", new Prodige.Drawing.Styles.Stroke(System.Drawing.Color.FromArgb(255, 255, 255)), null, textAppearance1, null));

			this.Styles.Add(new Prodige.Drawing.Styles.Style("leftShine", null, linearGradientFill4, null, null));
			this.Styles.Add(new Prodige.Drawing.Styles.Style("rightShine", null, linearGradientFill5, null, null));
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();

		}

		protected override bool SetBoundsCore(FRectangle newBounds, BoundsChanges changes)
		{
			// Resizing is handled entirely by the layout builder, and its result is returned as
			// is.
			return this._layoutBuilder.SetBoundsCore(newBounds, changes);
		}

		protected override FRectangle GetBoundsCore()
		{
			// Until the builder holds bounds, the base picture's own bounds are used.
			if (this._layoutBuilder.Bounds.IsEmpty)
				return base.GetBoundsCore();
			return this._layoutBuilder.Bounds;
		}
	}
}
