/*
 * Draws a tab-like button from four vector paths and tracks one active button shared by all
 * instances. Construction builds the paths and styles, then tags them with LayoutAnchors so that
 * LayoutBuilder resizes them with the button. A click makes the button active and restyles both it
 * and the button that was active before. Mouse enter, hover and leave switch an inactive button
 * between its normal and hover styles.
 */
using System.ComponentModel;
using System.Drawing;
using Prodige.Drawing;
using Prodige.Drawing.Styles;

namespace LanleFen.UIElements
{
	public class TopRegionButton : Picture
	{
		/// <summary>
		/// Shared by every instance. SetStyleNormal and SetStyleHover compare against it to choose
		/// the active styles.
		/// </summary>
		private static TopRegionButton _active;

		private Path background;
		private Path topShine;
		private LayoutBuilder _layoutBuilder;
		private Path leftShine;
		private Path rightShine;

		#region Properties
		private MLAPI.RegionInfo _region;
		public MLAPI.RegionInfo Region
		{
			get { return _region; }
		}
		#endregion

		/// <summary>
		/// Must run after InitializeComponent, which creates the paths tagged here. The background
		/// keeps all four edge distances and stretches both ways. The top shine stretches only in
		/// width, and the side shines only in height, each staying against its own side.
		/// </summary>
		private void InitializeLayout()
		{
			background.Tag = new LayoutAnchor( true, true, true, true );
			topShine.Tag = new LayoutAnchor( true, true, true, false );
			leftShine.Tag = new LayoutAnchor( true, true, false, true );
			rightShine.Tag = new LayoutAnchor( false, true, true, true );

			_layoutBuilder = new LayoutBuilder( this );
		}

		#region Constructor

		public TopRegionButton(MLAPI.RegionInfo region)
		{
			InitializeComponent();
			InitializeLayout();

			_region = region;

			SetStyleNormal();
		}

		/// <summary>
		/// When active is true, this button becomes the shared active button before its styles are
		/// chosen.
		/// </summary>
		public TopRegionButton(MLAPI.RegionInfo region, bool active)
		{
			InitializeComponent();
			InitializeLayout();
		
			_region = region;
			if ( active )
			{
				_active = this;	
			}
				
			SetStyleNormal();
		}
		#endregion

		public void SetText( string text )
		{
			background.Text = text;
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.background = new Path();			
			this.topShine = new Path();
			this.leftShine = new Path();
			this.rightShine = new Path();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			// 
			// background
			// 
			this.background.PathPoints.AddRange( new PathPoint[] {new PathPoint(72F, 0.04597187F, PointType.Start), new PathPoint(74.5F, 0.04597187F, PointType.Bezier), new PathPoint(77F, 2.545972F, PointType.Bezier2), new PathPoint(77F, 5.045971F), new PathPoint(77F, 27.04597F), new PathPoint(0F, 27.04597F), new PathPoint(0F, 5.045971F), new PathPoint(0F, 2.545972F, PointType.Bezier), new PathPoint(2.5F, 0.04597187F, PointType.Bezier2), new PathPoint(5F, 0.04597187F, PointType.End, true)});
			this.background.Style = "button_active";
			this.background.Text = "Europe";
			TextAppearance textAppearance1 = new TextAppearance( Color.White );
			textAppearance1.FaceName = "Tahoma";
			textAppearance1.Size = 14F;
			textAppearance1.SizeUnit = System.Drawing.GraphicsUnit.Pixel;
			this.background.TextAppearance = textAppearance1;
			this.background.MouseEnter +=new Prodige.Drawing.InputEventHandler(background_MouseEnter);
			this.background.MouseLeave +=new Prodige.Drawing.InputEventHandler(background_MouseLeave);
			this.background.MouseHover +=new Prodige.Drawing.InputEventHandler(background_MouseHover);
			// 
			// topShine
			// 
			this.topShine.DrawAction = Prodige.Drawing.ShapeDrawAction.FillAndDraw;
			this.topShine.Enabled = false;
			LinearGradientFill linearGradientFill1 = new LinearGradientFill();
			linearGradientFill1.Angle = 90F;
			linearGradientFill1.EndColor = Color.FromArgb(0,255,255,255);
			linearGradientFill1.EndOpacity = 0F;
			linearGradientFill1.StartColor = Color.White;
			this.topShine.Fill = linearGradientFill1;
			this.topShine.PathPoints.AddRange( new PathPoint[] {new PathPoint(71.59799F, 0.1409245F, PointType.Start), new PathPoint(71.75179F, 0.1409245F, PointType.Bezier), new PathPoint(73.07275F, 0.1409245F, PointType.Bezier2), new PathPoint(74.44914F, 3.000828F), new PathPoint(73.79446F, 3.000828F), new PathPoint(2.623222F, 3.000828F), new PathPoint(2.623222F, 3.000828F), new PathPoint(3.606379F, 0.6996261F, PointType.Bezier), new PathPoint(5.081115F, 0.1409245F, PointType.Bezier2), new PathPoint(5.572692F, 0.1409245F, PointType.End, true)});
			Stroke stroke1 = new Stroke( Color.FromArgb(131,184,205,216));
			stroke1.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			stroke1.Width = .5F;
			this.topShine.Stroke = stroke1;
			// 
			// leftShine
			// 
			this.leftShine.DrawAction = Prodige.Drawing.ShapeDrawAction.FillAndDraw;
			this.leftShine.Enabled = false;
			this.leftShine.PathPoints.AddRange( new PathPoint[] {new PathPoint(3.014003F, 1.286629F, PointType.Start), new PathPoint(3.014003F, 27F), new PathPoint(0F, 27F), new PathPoint(0F, 6.048367F), new PathPoint(0F, 3.667496F, PointType.Bezier), new PathPoint(1.507004F, 1.286629F, PointType.Bezier2), new PathPoint(3.014003F, 1.286629F, PointType.End, true)});
			this.leftShine.Style = "leftShine";
			// 
			// rightShine
			// 
			this.rightShine.DrawAction = Prodige.Drawing.ShapeDrawAction.FillAndDraw;
			this.rightShine.Enabled = false;
			this.rightShine.PathPoints.AddRange( new PathPoint[] {new PathPoint(74.04782F, 1.152604F, PointType.Start), new PathPoint(75.5239F, 1.152604F, PointType.Bezier), new PathPoint(77F, 3.45015F, PointType.Bezier2), new PathPoint(77F, 5.939159F), new PathPoint(77F, 5.939159F), new PathPoint(77F, 27F), new PathPoint(74.04782F, 27F, PointType.Fixed, true)});
			this.rightShine.Style = "rightShine";
			this.Elements.AddRange(new Element[] {this.background,
													 this.leftShine,
													 this.rightShine,
													 this.topShine
												 });

			LinearGradientFill linearGradientFill2 = new LinearGradientFill();
			linearGradientFill2.Angle = 0F;
			linearGradientFill2.EndColor = Color.FromArgb(255,255,255);
			linearGradientFill2.StartColor = Color.FromArgb(0, 69, 106);

			TextAppearance textAppearance2 = new TextAppearance( Color.White );
			textAppearance2.ClipToBounds = true;
			textAppearance2.FaceName = "Tahoma";
			textAppearance2.FontStyle = System.Drawing.FontStyle.Bold;
			textAppearance2.HorizontalAlignment = System.Drawing.StringAlignment.Center;
			textAppearance2.IncludeTrailingSpaces = false;
			textAppearance2.RenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			textAppearance2.Size = 9F;
			textAppearance2.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
			textAppearance2.VerticalAlignment = System.Drawing.StringAlignment.Center;
			textAppearance2.Wrap = true;
			
			this.Styles.Add( new Style("background", new Stroke(new SolidFill(0F)), linearGradientFill2, textAppearance2, null) );
			
			Stroke stroke2 = new Stroke( Color.FromArgb(0, 69, 106) );
			stroke2.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			stroke2.Width = .5F;
			LinearGradientFill linearGradientFill3 = new LinearGradientFill();
			linearGradientFill3.Angle = 90F;
			linearGradientFill3.EndColor = Color.FromArgb(0, 69, 106);
			linearGradientFill3.StartColor = Color.FromArgb(94, 141, 167);
			
			TextAppearance textAppearance3 = new TextAppearance( Color.White );
			textAppearance3.FaceName = "Tahoma";
			textAppearance3.RenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			textAppearance3.Size = 12F;

			Stroke stroke3 = new Stroke( Color.FromArgb(130, 130, 130) );
			stroke3.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			stroke3.Width = .5F;
			LinearGradientFill linearGradientFill4 = new LinearGradientFill();
			linearGradientFill4.Angle = 90F;
			linearGradientFill4.EndColor = Color.FromArgb(139, 153, 163);
			linearGradientFill4.StartColor = Color.Gainsboro;
			
			TextAppearance textAppearance4 = new TextAppearance( Color.White );
			textAppearance4.FaceName = "Tahoma";
			textAppearance4.RenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			textAppearance4.Size = 12F;
			
			Stroke stroke4 = new Stroke( Color.FromArgb(130, 130, 130) );
			stroke4.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			stroke4.Width = .5F;
			LinearGradientFill linearGradientFill5 = new LinearGradientFill();
			linearGradientFill5.Angle = 90F;
			linearGradientFill5.EndColor = Color.Gainsboro;
			linearGradientFill5.StartColor = Color.FromArgb(139, 153, 163);
			
			TextAppearance textAppearance5 = new TextAppearance( Color.FromArgb(178, 255, 255, 255) );
			textAppearance5.FaceName = "Tahoma";
			textAppearance5.FillVisible = true;
			textAppearance5.RenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			textAppearance5.Size = 12F;

			LinearGradientFill linearGradientFill6 = new LinearGradientFill();
			linearGradientFill6.EndColor = Color.FromArgb(0, 255,255,255);
			linearGradientFill6.EndOpacity = 0;
			linearGradientFill6.StartColor = Color.FromArgb(139, 153, 163);

			LinearGradientFill linearGradientFill7 = new LinearGradientFill();
			linearGradientFill7.EndColor = Color.FromArgb(0, 255,255,255);
			linearGradientFill7.EndOpacity = 0;
			linearGradientFill7.StartColor = Color.FromArgb(0, 69, 106);
			
			LinearGradientFill linearGradientFill8 = new LinearGradientFill();
			linearGradientFill8.Angle = 180F;
			linearGradientFill8.EndColor = Color.FromArgb(0, 255,255,255);
			linearGradientFill8.EndOpacity = 0;
			linearGradientFill8.StartColor = Color.FromArgb(139, 153, 163);

			LinearGradientFill linearGradientFill9 = new LinearGradientFill();
			linearGradientFill9.Angle = 180F;
			linearGradientFill9.EndColor = Color.FromArgb(0, 255,255,255);
			linearGradientFill9.EndOpacity = 0;
			linearGradientFill9.StartColor = Color.FromArgb(0, 69, 106);
			
			this.Styles.Add( new Style("button_active", stroke2, linearGradientFill3, textAppearance3, null) );
			this.Styles.Add( new Style("button_inactive_over", stroke3, linearGradientFill4, textAppearance4, null) );
			this.Styles.Add( new Style("button_inactive", stroke4, linearGradientFill5, textAppearance5, null) );
			this.Styles.Add( new Style("leftShine_inactive", null, linearGradientFill6, null, null));
			this.Styles.Add( new Style("leftShine", null, linearGradientFill7, null, null));
			this.Styles.Add( new Style("rightShine_inactive", null, linearGradientFill8, null, null));
			this.Styles.Add( new Style("rightShine", null, linearGradientFill9, null, null));
			
			this.Click +=new InputEventHandler(TopRegionButton_Click);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
		}
		#endregion

		protected override bool SetBoundsCore(FRectangle newBounds, BoundsChanges changes)
		{
			return _layoutBuilder.SetBoundsCore( newBounds, changes );
		}

		protected override FRectangle GetBoundsCore()
		{
			// Until the builder has stored bounds, the base bounds are returned instead.
			if ( _layoutBuilder.Bounds.IsEmpty )
			{
				return base.GetBoundsCore();
			}
			
			return _layoutBuilder.Bounds;
		}


		private void SetStyleNormal()
		{
			if ( _active == this )
			{
				this.background.Style = "button_active";
				this.rightShine.Style = "rightShine";
				this.leftShine.Style = "leftShine";
			}
			else
			{
				this.background.Style = "button_inactive";
				this.rightShine.Style = "rightShine_inactive";
				this.leftShine.Style = "leftShine_inactive";
			}
		}

		/// <summary>
		/// Only an inactive button gets a hover style. The active button keeps its active styles.
		/// </summary>
		private void SetStyleHover()
		{
			if ( _active == this )
			{
				this.background.Style = "button_active";
				this.rightShine.Style = "rightShine";
				this.leftShine.Style = "leftShine";
			}
			else
			{
				this.background.Style = "button_inactive_over";
				this.rightShine.Style = "rightShine_inactive";
				this.leftShine.Style = "leftShine_inactive";
			}
		}

		/// <summary>
		/// The previously active button is restyled after the switch so that it loses its active
		/// look.
		/// </summary>
		private void TopRegionButton_Click(object sender, InputEventArgs e)
		{
			TopRegionButton prevActive = _active;
			_active = this;
			
			SetStyleNormal();
			if ( prevActive != null )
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
