/*
 * A 56×56 rounded icon button made of a background, an image and three shine paths. All instances
 * share the static _active field, so only one button at a time uses the active styles. A click
 * makes this button active and restyles both it and the previous holder. Hover and enter give an
 * inactive button the hover style, and leave restores its normal style. Each element gets a layout
 * anchor tag, and bounds handling is passed to a LayoutBuilder.
 */
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using Prodige.Drawing;
using Prodige.Drawing.Styles;

namespace LanleFen.UIElements
{
	public class MainSectionButton : Picture
	{
		private Path topShine;
		private LayoutBuilder _layoutBuilder;
		private Path leftShine;
		/// <summary>
		/// Shared by every instance: the button currently drawn active, or null before any click.
		/// </summary>
		private static MainSectionButton _active;
		private Prodige.Drawing.Image image1;
		private Prodige.Drawing.Rectangle background;
		private Path rightShine;

		private void InitializeLayout()
		{
			background.Tag = new LayoutAnchor(true, true, true, true);
			topShine.Tag = new LayoutAnchor(true, true, true, false);
			leftShine.Tag = new LayoutAnchor(true, true, false, true);
			rightShine.Tag = new LayoutAnchor(false, true, true, true);
			image1.Tag = new LayoutAnchor(false, true, true, true);

			_layoutBuilder = new LayoutBuilder(this);
		}

		/// <summary>
		/// A new button is never _active, so SetStyleNormal swaps the designer's button_active
		/// style for the inactive set.
		/// </summary>
		public MainSectionButton() {
			InitializeComponent();
			InitializeLayout();
			SetStyleNormal();
		}

		public void SetImage(string image_name)
		{
			this.image1.ImageData = image_name;
		}

		#region Designer-generated code
		// Required method for Designer support
		private void InitializeComponent() {
			LinearGradientFill topShineFill = new LinearGradientFill();
			Stroke topShineStroke = new Stroke(System.Drawing.Color.FromArgb(131, 184, 205, 216));
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainSectionButton));
			LinearGradientFill backgroundFill = new LinearGradientFill();
			TextAppearance backgroundText = new TextAppearance(System.Drawing.Color.White);
			Stroke activeStroke = new Stroke(System.Drawing.Color.FromArgb(0, 69, 106));
			LinearGradientFill activeFill = new LinearGradientFill();
			TextAppearance activeText = new TextAppearance(System.Drawing.Color.White);
			Stroke hoverStroke = new Stroke(System.Drawing.Color.FromArgb(130, 130, 130));
			LinearGradientFill hoverFill = new LinearGradientFill();
			TextAppearance hoverText = new TextAppearance(System.Drawing.Color.White);
			Stroke inactiveStroke = new Stroke(System.Drawing.Color.FromArgb(130, 130, 130));
			LinearGradientFill inactiveFill = new LinearGradientFill();
			TextAppearance inactiveText = new TextAppearance(System.Drawing.Color.FromArgb(178, 255, 255, 255));
			LinearGradientFill leftShineInactiveFill = new LinearGradientFill();
			LinearGradientFill leftShineFill = new LinearGradientFill();
			LinearGradientFill rightShineInactiveFill = new LinearGradientFill();
			LinearGradientFill rightShineFill = new LinearGradientFill();
			this.topShine = new Path();
			this.leftShine = new Path();
			this.image1 = new Prodige.Drawing.Image();
			this.background = new Prodige.Drawing.Rectangle();
			this.rightShine = new Path();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.topShine.DrawAction = ShapeDrawAction.Fill;
			this.topShine.Enabled = false;
			topShineFill.Angle = 90F;
			topShineFill.EndColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
			topShineFill.EndOpacity = 0F;
			topShineFill.StartColor = System.Drawing.Color.White;
			this.topShine.Fill = topShineFill;
			this.topShine.PathPoints.AddRange(new Prodige.Drawing.PathPoint[] {
																				   new PathPoint(36.85517f, 0.4f, PointType.Normal),
																				   new PathPoint(42f, 0.4f, PointType.Line),
																				   new PathPoint(47.5f, 4.00212f, PointType.Bezier),
																				   new PathPoint(47.5f, 4.00212f),
																				   new PathPoint(37.44386f, 4.00212f),
																				   new PathPoint(9.5f, 4.00212f),
																				   new PathPoint(8.5f, 4.00212f),
																				   new PathPoint(8.5f, 3.955032f, PointType.Line),
																				   new PathPoint(14f, 0.4f, PointType.Bezier),
																				   new PathPoint(19.159f, 0.4f, PointType.Smooth, true)});
			topShineStroke.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			topShineStroke.Width = 0.5F;
			this.topShine.Stroke = topShineStroke;
			this.leftShine.DrawAction = ShapeDrawAction.Fill;
			this.leftShine.Enabled = false;
			this.leftShine.PathPoints.AddRange(new Prodige.Drawing.PathPoint[] {
																				   new PathPoint(5.268088f, 16.70856f, PointType.Normal),
																				   new PathPoint(5.268088f, 49.5f),
																				   new PathPoint(0.2f, 42.5f, PointType.Line),
																				   new PathPoint(0.2f, 38f, PointType.Bezier),
																				   new PathPoint(0.2f, 38f),
																				   new PathPoint(0.2f, 20.5f),
																				   new PathPoint(0.2f, 11f, PointType.Line),
																				   new PathPoint(5.268088f, 6.5f, PointType.Bezier),
																				   new PathPoint(5.268088f, 6.5f, PointType.Smooth, true)});
			this.leftShine.Style = "leftShine";
			this.image1.ImageData = "maps_icon";
			this.image1.Location = new Vector(9.462936f, 9F);
			this.image1.Size = new FSize(38F, 38F);
			this.background.CornerRadii = new Radii(20F, 20F);
			this.background.Location = new Vector(0F, 0F);
			this.background.Size = new FSize(56F, 56F);
			this.background.Style = "button_active";
			this.rightShine.DrawAction = ShapeDrawAction.Fill;
			this.rightShine.PathPoints.AddRange(new Prodige.Drawing.PathPoint[] {
																					new PathPoint(55.75158f, 16.40411f, PointType.Normal),
																					new PathPoint(55.75158f, 49.19555f),
																					new PathPoint(50.68349f, 42.19555f, PointType.Line),
																					new PathPoint(50.68349f, 37.69555f, PointType.Bezier),
																					new PathPoint(50.68349f, 37.69555f),
																					new PathPoint(50.68349f, 20.19554f),
																					new PathPoint(50.68349f, 10.69554f, PointType.Line),
																					new PathPoint(55.75158f, 6.195545f, PointType.Bezier),
																					new PathPoint(55.75158f, 6.195545f, PointType.Smooth, true)});
			this.rightShine.Rotation = 180F;
			this.rightShine.Style = "rightShine";
			this.Elements.AddRange(new Prodige.Drawing.Element[] {
																	 this.background,
																	 this.image1,
																	 this.leftShine,
																	 this.topShine,
																	 this.rightShine});
			this.ImageDataObjects.Add(new Prodige.Drawing.ImageData("maps_icon", ((System.Drawing.Image)(resources.GetObject("$this.ImageDataObjects")))));
			this.ImageDataObjects.Add(new Prodige.Drawing.ImageData("voices_icon", ((System.Drawing.Image)(resources.GetObject("$this.ImageDataObjects1")))));
			backgroundFill.Angle = 0F;
			backgroundFill.EndColor = System.Drawing.Color.FromArgb(255, 255, 255);
			backgroundFill.StartColor = System.Drawing.Color.FromArgb(0, 69, 106);
			backgroundText.ClipToBounds = true;
			backgroundText.FaceName = "Tahoma";
			backgroundText.FontStyle = System.Drawing.FontStyle.Bold;
			backgroundText.HorizontalAlignment = System.Drawing.StringAlignment.Center;
			backgroundText.IncludeTrailingSpaces = false;
			backgroundText.RenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			backgroundText.Size = 9F;
			backgroundText.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
			backgroundText.VerticalAlignment = System.Drawing.StringAlignment.Center;
			backgroundText.Wrap = true;
			activeStroke.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			activeStroke.Width = 0.5F;
			activeFill.Angle = 90F;
			activeFill.EndColor = System.Drawing.Color.FromArgb(0, 69, 106);
			activeFill.StartColor = System.Drawing.Color.FromArgb(94, 141, 167);
			activeText.FaceName = "Tahoma";
			activeText.RenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			activeText.Size = 12F;
			hoverStroke.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			hoverStroke.Width = 0.5F;
			hoverFill.Angle = 90F;
			hoverFill.EndColor = System.Drawing.Color.FromArgb(139, 153, 163);
			hoverFill.StartColor = System.Drawing.Color.Gainsboro;
			hoverText.FaceName = "Tahoma";
			hoverText.RenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			hoverText.Size = 12F;
			inactiveStroke.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			inactiveStroke.Width = 0.5F;
			inactiveFill.Angle = 90F;
			inactiveFill.EndColor = System.Drawing.Color.Gainsboro;
			inactiveFill.StartColor = System.Drawing.Color.FromArgb(139, 153, 163);
			inactiveText.FaceName = "Tahoma";
			inactiveText.FillVisible = true;
			inactiveText.RenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			inactiveText.Size = 12F;
			leftShineInactiveFill.EndColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
			leftShineInactiveFill.EndOpacity = 0F;
			leftShineInactiveFill.StartColor = System.Drawing.Color.FromArgb(139, 153, 163);
			leftShineFill.EndColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
			leftShineFill.EndOpacity = 0F;
			leftShineFill.StartColor = System.Drawing.Color.FromArgb(0, 69, 106);
			rightShineInactiveFill.Angle = 180F;
			rightShineInactiveFill.EndColor = System.Drawing.Color.FromArgb(139, 153, 163);
			rightShineInactiveFill.StartColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
			rightShineInactiveFill.StartOpacity = 0F;
			rightShineFill.Angle = 180F;
			rightShineFill.EndColor = System.Drawing.Color.FromArgb(0, 69, 106);
			rightShineFill.StartColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
			rightShineFill.StartOpacity = 0F;
			this.Styles.Add(new Style("background", new Stroke(new SolidFill(0F)), backgroundFill, backgroundText, null));
			this.Styles.Add(new Style("button_active", activeStroke, activeFill, activeText, null));
			this.Styles.Add(new Style("button_inactive_over", hoverStroke, hoverFill, hoverText, null));
			this.Styles.Add(new Style("button_inactive", inactiveStroke, inactiveFill, inactiveText, null));
			this.Styles.Add(new Style("leftShine_inactive", null, leftShineInactiveFill, null, null));
			this.Styles.Add(new Style("leftShine", null, leftShineFill, null, null));
			this.Styles.Add(new Style("rightShine_inactive", null, rightShineInactiveFill, null, null));
			this.Styles.Add(new Style("rightShine", null, rightShineFill, null, null));
			this.Click += new Prodige.Drawing.InputEventHandler(this.MainSectionButton_Click);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
		}
		#endregion

		protected override bool SetBoundsCore(FRectangle newBounds, BoundsChanges changes) {
			return _layoutBuilder.SetBoundsCore(newBounds, changes);
		}

		/// <summary>
		/// While the builder's bounds are empty, the base bounds are reported instead.
		/// </summary>
		protected override FRectangle GetBoundsCore() {
			if (_layoutBuilder.Bounds.IsEmpty)
			{
				return base.GetBoundsCore ();
			}
			else
			{
				return _layoutBuilder.Bounds;
			}
		}

		/// <summary>
		/// The active button keeps the active styles either way; the two methods differ only in the
		/// inactive background style.
		/// </summary>
		private void SetStyleNormal()
		{
			if (_active == this)
			{
				background.Style = "button_active";
				rightShine.Style = "rightShine";
				leftShine.Style = "leftShine";
			}
			else
			{
				background.Style = "button_inactive";
				rightShine.Style = "rightShine_inactive";
				leftShine.Style = "leftShine_inactive";
			}
		}

		private void SetStyleHover()
		{
			if (_active == this)
			{
				background.Style = "button_active";
				rightShine.Style = "rightShine";
				leftShine.Style = "leftShine";
			}
			else
			{
				background.Style = "button_inactive_over";
				rightShine.Style = "rightShine_inactive";
				leftShine.Style = "leftShine_inactive";
			}
		}

		/// <summary>
		/// _active is set before restyling so both SetStyleNormal calls see the new holder: this
		/// button turns active and the previous one turns inactive. Clicking the already active
		/// button just applies the active styles twice.
		/// </summary>
		private void MainSectionButton_Click(object sender, InputEventArgs e)
		{
			MainSectionButton prevActive = _active;
			
			_active = this;

			SetStyleNormal();
			if (prevActive != null)
			{
				prevActive.SetStyleNormal();
			}
		}

		private void background_MouseLeave(object sender, InputEventArgs e)
		{
			SetStyleNormal();
		}

		private void background_MouseHover(object sender, InputEventArgs e)
		{
			SetStyleHover();
		}

		private void background_MouseEnter(object sender, InputEventArgs e)
		{
			SetStyleHover();
		}
	}
}
