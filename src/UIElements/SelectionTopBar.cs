/*
 * Draws the selected-maps header: a gradient middle strip between two rounded end caps, with a
 * title read from AppRes. As in FillTopBar, the shapes carry LayoutAnchor tags, and a
 * LayoutBuilder created after them takes over bounds handling.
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
	public class SelectionTopBar: Picture
	{
		private LayoutBuilder _layoutBuilder;


		public SelectionTopBar()
		{			
			this.InitializeComponent();

			// Layout customization
			this.middleFiller.Tag	= new LayoutAnchor(true,	true,	true,	true);
			this.roundRight .Tag	= new LayoutAnchor(false,	true,	true,	true);
			this.roundLeft  .Tag	= new LayoutAnchor(true,	true,	false,	true);
			this.title.Tag			= new LayoutAnchor(true,	true,   false,	true);

			
			// Create layout builder
			this._layoutBuilder = new LayoutBuilder(this);

			// Setup the title
			System.Resources.ResourceManager resClass = new System.Resources.ResourceManager(typeof(AppRes));
			title.Text = resClass.GetString("SELECTEDMAPS");
		}		

		#region Element decomposition

		// Element decomposition.
		private Prodige.Drawing.Path middleFiller;
		/// <summary>
		/// The end caps overlap the middle strip: the strip spans x 9 to 211, while the left cap
		/// reaches x 10 and the right cap starts at x 210.
		/// </summary>
		private Prodige.Drawing.Path roundLeft;
		private Prodige.Drawing.Path roundRight;
			
		private Prodige.Drawing.PointText title;


		private void InitializeComponent()
		{
			Prodige.Drawing.Styles.LinearGradientFill linearGradientFill1 = new Prodige.Drawing.Styles.LinearGradientFill();
			Prodige.Drawing.Styles.RenderAppearance renderAppearance1 = new Prodige.Drawing.Styles.RenderAppearance();
			Prodige.Drawing.Styles.LinearGradientFill linearGradientFill2 = new Prodige.Drawing.Styles.LinearGradientFill();
			Prodige.Drawing.Styles.RenderAppearance renderAppearance2 = new Prodige.Drawing.Styles.RenderAppearance();
			Prodige.Drawing.Styles.LinearGradientFill linearGradientFill3 = new Prodige.Drawing.Styles.LinearGradientFill();
			Prodige.Drawing.Styles.RenderAppearance renderAppearance3 = new Prodige.Drawing.Styles.RenderAppearance();
			Prodige.Drawing.Styles.TextAppearance textAppearance1 = new Prodige.Drawing.Styles.TextAppearance(System.Drawing.Color.White);
			Prodige.Drawing.Styles.LinearGradientFill linearGradientFill4 = new Prodige.Drawing.Styles.LinearGradientFill();
			this.middleFiller = new Prodige.Drawing.Path();
			this.roundLeft = new Prodige.Drawing.Path();
			this.roundRight = new Prodige.Drawing.Path();
			this.title = new Prodige.Drawing.PointText();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			// 
			// middleFiller
			// 
			this.middleFiller.DrawAction = ShapeDrawAction.FillAndDrawOutline;
			linearGradientFill1.Angle = 270F;
			linearGradientFill1.EndColor = System.Drawing.Color.FromArgb(0, 69, 106);
			linearGradientFill1.StartColor = System.Drawing.Color.FromArgb(94, 141, 167);
			this.middleFiller.Fill = linearGradientFill1;
			this.middleFiller.PathPoints.AddRange(new Prodige.Drawing.PathPoint[] {
																					  new Prodige.Drawing.PathPoint(9F, 0F, PointType.MoveToPoint),
																					  new Prodige.Drawing.PathPoint(211F, 0F),
																					  new Prodige.Drawing.PathPoint(211F, 16F),
																					  new Prodige.Drawing.PathPoint(9F, 16F)});
			renderAppearance1.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.GammaCorrected;
			renderAppearance1.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;
			renderAppearance1.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			this.middleFiller.RenderAppearance = renderAppearance1;
			this.middleFiller.Stroke = new Prodige.Drawing.Styles.Stroke(new Prodige.Drawing.Styles.SolidFill(0F));
			// 
			// roundLeft
			// 
			this.roundLeft.DrawAction = ShapeDrawAction.FillAndDrawOutline;
			linearGradientFill2.Angle = 90F;
			linearGradientFill2.EndColor = System.Drawing.Color.FromArgb(94, 141, 167);
			linearGradientFill2.StartColor = System.Drawing.Color.FromArgb(0, 69, 106);
			this.roundLeft.Fill = linearGradientFill2;
			this.roundLeft.PathPoints.AddRange(new Prodige.Drawing.PathPoint[] {
																					new Prodige.Drawing.PathPoint(5F, 0F, PointType.MoveToPoint),
																					new Prodige.Drawing.PathPoint(5F, 16F),
																					new Prodige.Drawing.PathPoint(0F, 16F),
																					new Prodige.Drawing.PathPoint(0F, 5.000007F),
																					new Prodige.Drawing.PathPoint(0F, 2.500003F, PointType.CurveTangent),
																					new Prodige.Drawing.PathPoint(2.5F, 0F, PointType.CurveToPoint),
																					new Prodige.Drawing.PathPoint(5F, 0F, PointType.CurvePoint, true),
																					new Prodige.Drawing.PathPoint(5F, 0F, PointType.MoveToPoint),
																					new Prodige.Drawing.PathPoint(10F, 0F),
																					new Prodige.Drawing.PathPoint(10F, 16F),
																					new Prodige.Drawing.PathPoint(5F, 16F, PointType.LineToPoint, true)});
			renderAppearance2.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.GammaCorrected;
			renderAppearance2.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;
			renderAppearance2.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			this.roundLeft.RenderAppearance = renderAppearance2;
			// 
			// roundRight
			// 
			this.roundRight.DrawAction = ShapeDrawAction.FillAndDrawOutline;
			linearGradientFill3.Angle = 90F;
			linearGradientFill3.EndColor = System.Drawing.Color.FromArgb(94, 141, 167);
			linearGradientFill3.StartColor = System.Drawing.Color.FromArgb(0, 69, 106);
			this.roundRight.Fill = linearGradientFill3;
			this.roundRight.PathPoints.AddRange(new Prodige.Drawing.PathPoint[] {
																					 new Prodige.Drawing.PathPoint(215F, 0F, PointType.MoveToPoint),
																					 new Prodige.Drawing.PathPoint(217.5F, 0F, PointType.CurveTangent),
																					 new Prodige.Drawing.PathPoint(220F, 2.500001F, PointType.CurveToPoint),
																					 new Prodige.Drawing.PathPoint(220F, 4.999999F, PointType.CurvePoint, true),
																					 new Prodige.Drawing.PathPoint(220F, 4.999999F),
																					 new Prodige.Drawing.PathPoint(220F, 16F),
																					 new Prodige.Drawing.PathPoint(215F, 16F) ,
																					 new Prodige.Drawing.PathPoint(210F, 16F),
																					 new Prodige.Drawing.PathPoint(210F, 0F)});
			renderAppearance3.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.GammaCorrected;
			renderAppearance3.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;
			renderAppearance3.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			this.roundRight.RenderAppearance = renderAppearance3;
			// 
			// title
			// 
			this.title.Location = new Prodige.Drawing.Vector(5.848007F, 8.409601F);
			this.title.Style = "text";
			this.title.Text = "Selected maps";
			// 
			// Elements
			// 
			this.Elements.AddRange(new Element[] {
												 this.middleFiller,
												 this.roundLeft,
												 this.roundRight,
												 this.title});
			// 
			// SelectionTopBar
			// 
			textAppearance1.ClipToBounds = true;
			textAppearance1.FaceName = "Tahoma";
			textAppearance1.HorizontalAlignment = System.Drawing.StringAlignment.Near;
			textAppearance1.IncludeTrailingSpaces = false;
			textAppearance1.RenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			textAppearance1.Size = 9F;
			textAppearance1.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
			textAppearance1.VerticalAlignment = System.Drawing.StringAlignment.Center;
			textAppearance1.Wrap = false;
			linearGradientFill4.Angle = 90F;
			linearGradientFill4.EndColor = System.Drawing.Color.FromArgb(129, 146, 154);
			linearGradientFill4.StartColor = System.Drawing.Color.FromArgb(47, 90, 101);
			this.Styles.Add(new Prodige.Drawing.Styles.Style("text", new Prodige.Drawing.Styles.Stroke(System.Drawing.Color.FromArgb(255, 255, 255)), null, textAppearance1, null));
			this.Styles.Add(new Prodige.Drawing.Styles.Style("background", null, linearGradientFill4, null, null));
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();

		}
		#endregion

		protected override bool SetBoundsCore(FRectangle newBounds, BoundsChanges changes)
		{
			return this._layoutBuilder.SetBoundsCore(newBounds, changes);
		}

		protected override FRectangle GetBoundsCore()
		{
			// Falls back to the base bounds while the builder has none.
			if (this._layoutBuilder.Bounds.IsEmpty)
				return base.GetBoundsCore();
			return this._layoutBuilder.Bounds;
		}
	}
}
