/*
 * Draws a flat button from three elements: a rounded background filled from a named style, a text
 * rectangle, and a faded highlight path along the top edge. Mouse events on the background switch
 * its style between "normal", "mouse_over" and "mouse_down", all three registered in
 * InitializeComponent. The constructor stores a layout anchor in each element's Tag and then
 * creates a LayoutBuilder, which from then on supplies the control's bounds. The label comes from
 * a resource string and can be replaced through SetText.
 */
using System.Collections.Generic;
using System.Text;
using Prodige.Drawing;
using Prodige.Drawing.Styles;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Windows.Forms;

namespace LanleFen.UIElements
{
	/// <summary>
	/// Flat button for downloading maps
	/// </summary>
	public class DownloadButton : Picture
	{
		private Prodige.Drawing.Rectangle background;
		private Prodige.Drawing.Path topShine;
		private Prodige.Drawing.Rectangle rectangle1;

		/// <summary>
		/// Constructor of the download button
		/// </summary>
		public DownloadButton()
		{
			InitializeComponent();

			// Each element's layout anchor is stored in its Tag; the background uses a six-flag
			// anchor and the other two elements use four-flag anchors.
			this.background.Tag = new LayoutAnchor(
				false,
				false,
				true,
				true,
				true,
				false);

			this.topShine.Tag = new LayoutAnchor(
				true,
				true,
				true,
				false);

			this.rectangle1.Tag = new LayoutAnchor(
				true,
				true,
				true,
				true);

			// SetBoundsCore and GetBoundsCore both read this field, so it must be assigned before
			// any bounds change after construction.
			_layoutBuilder = new LayoutBuilder(this);

			ResourceManager rm = new ResourceManager(typeof(AppRes));
			// The default label is the "DOWNLOADMAPS" resource string, and SetText overwrites it.
			rectangle1.Text = rm.GetString("DOWNLOADMAPS");
		}

		public void SetText(string text)
		{
			rectangle1.Text = text;
		}

		/// <summary>
		/// Initializes control
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DownloadButton));
            Prodige.Drawing.Styles.LinearGradientFill fill1 = new Prodige.Drawing.Styles.LinearGradientFill();
            Prodige.Drawing.Styles.Stroke stroke4 = new Prodige.Drawing.Styles.Stroke(System.Drawing.Color.FromArgb(131, 184, 205, 216));
            Prodige.Drawing.Styles.Stroke stroke2 = new Prodige.Drawing.Styles.Stroke(System.Drawing.Color.FromArgb(179, 0, 124));
            Prodige.Drawing.Styles.LinearGradientFill fill2 = new Prodige.Drawing.Styles.LinearGradientFill();
            Prodige.Drawing.Styles.TextAppearance textAppearance1 = new Prodige.Drawing.Styles.TextAppearance(System.Drawing.Color.White);
            Prodige.Drawing.Styles.TextAppearance textAppearance2 = new Prodige.Drawing.Styles.TextAppearance(System.Drawing.Color.White);
            Prodige.Drawing.Styles.Stroke stroke5 = new Prodige.Drawing.Styles.Stroke(System.Drawing.Color.FromArgb(179, 0, 124));
            Prodige.Drawing.Styles.LinearGradientFill fill4 = new Prodige.Drawing.Styles.LinearGradientFill();
            Prodige.Drawing.Styles.Stroke stroke6 = new Prodige.Drawing.Styles.Stroke(System.Drawing.Color.FromArgb(0, 69, 106));
            Prodige.Drawing.Styles.LinearGradientFill fill5 = new Prodige.Drawing.Styles.LinearGradientFill();
            this.rectangle1 = new Prodige.Drawing.Rectangle();
            this.background = new Prodige.Drawing.Rectangle();
            this.topShine = new Prodige.Drawing.Path();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // rectangle1
            // 
            this.rectangle1.DrawAction = Prodige.Drawing.ShapeDrawAction.Fill;
            this.rectangle1.Enabled = false;
            resources.ApplyResources(this.rectangle1, "rectangle1");
            this.rectangle1.Style = "text";
            // 
            // background
            // 
            this.background.CornerRadii = new Prodige.Drawing.Radii(5F, 5F);
            resources.ApplyResources(this.background, "background");
            this.background.Style = "normal";
            this.background.MouseMove += new Prodige.Drawing.ElementMouseEventHandler(this.background_MouseMove);
            this.background.MouseDown += new Prodige.Drawing.ElementMouseEventHandler(this.background_MouseDown);
            this.background.MouseLeave += new Prodige.Drawing.InputEventHandler(this.background_MouseLeave);
            // 
            // topShine
            // 
            this.topShine.DrawAction = Prodige.Drawing.ShapeDrawAction.Fill;
            this.topShine.Enabled = false;
            fill1.Angle = 90F;
            fill1.EndColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
            fill1.EndOpacity = 0F;
            fill1.StartColor = System.Drawing.Color.White;
            this.topShine.Fill = fill1;
            this.topShine.PathPoints.AddRange(new Prodige.Drawing.PathPoint[] {
            new Prodige.Drawing.PathPoint(108.9107F, 0.4601898F, Prodige.Drawing.PointType.Start),
            new Prodige.Drawing.PathPoint(109.1496F, 0.4601898F, Prodige.Drawing.PointType.Bezier),
            new Prodige.Drawing.PathPoint(111.2015F, 0.4601898F, Prodige.Drawing.PointType.Bezier2),
            new Prodige.Drawing.PathPoint(113.3393F, 3.404638F),
            new Prodige.Drawing.PathPoint(112.3224F, 3.404638F),
            new Prodige.Drawing.PathPoint(1.775894F, 3.404638F),
            new Prodige.Drawing.PathPoint(1.775894F, 3.404638F),
            new Prodige.Drawing.PathPoint(3.302983F, 1.035408F, Prodige.Drawing.PointType.Bezier),
            new Prodige.Drawing.PathPoint(5.593614F, 0.4601898F, Prodige.Drawing.PointType.Bezier2),
            new Prodige.Drawing.PathPoint(6.357157F, 0.4601898F, Prodige.Drawing.PointType.End, true)});
            stroke4.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            stroke4.Width = 0.5F;
            this.topShine.Stroke = stroke4;
            this.Elements.AddRange(new Prodige.Drawing.Element[] {
            this.background,
            this.rectangle1,
            this.topShine});
            // 
            // style2
            // 
            stroke2.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            stroke2.Width = 1F;
            fill2.Angle = 90F;
            fill2.EndColor = System.Drawing.Color.FromArgb(179, 0, 124);
            fill2.StartColor = System.Drawing.Color.FromArgb(229, 157, 191);
            textAppearance1.ClipToBounds = true;
            resources.ApplyResources(textAppearance1, "textAppearance1");
            textAppearance1.RenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            textAppearance1.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            textAppearance1.Wrap = false;
            resources.ApplyResources(textAppearance2, "textAppearance2");
            textAppearance2.FillVisible = true;
            textAppearance2.RenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            // 
            // style3
            // 
            stroke5.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            stroke5.Width = 1F;
            fill4.Angle = 90F;
            fill4.EndColor = System.Drawing.Color.FromArgb(229, 157, 191);
            fill4.StartColor = System.Drawing.Color.FromArgb(179, 0, 124);
            // 
            // style4
            // 
            stroke6.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            stroke6.Width = 1F;
            fill5.Angle = 90F;
            fill5.EndColor = System.Drawing.Color.FromArgb(94, 141, 167);
            fill5.StartColor = System.Drawing.Color.FromArgb(0, 69, 106);
            // 
            // this
            // 
            this.Styles.Add(new Prodige.Drawing.Styles.Style("normal", stroke2, fill2, null, null));
            this.Styles.Add(new Prodige.Drawing.Styles.Style("text", null, new Prodige.Drawing.Styles.SolidFill(0F), textAppearance1, null));
            this.Styles.Add(new Prodige.Drawing.Styles.Style("smallText", null, new Prodige.Drawing.Styles.SolidFill(0F), textAppearance2, null));
            this.Styles.Add(new Prodige.Drawing.Styles.Style("mouse_over", stroke5, fill4, null, null));
            this.Styles.Add(new Prodige.Drawing.Styles.Style("mouse_down", stroke6, fill5, null, null));
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

		}

		private void background_Click(object sender, InputEventArgs e)
		{

		}

		private void background_MouseDown(object sender, Prodige.Drawing.ElementMouseEventArgs e)
		{
			this.background.Style = "mouse_down";
		}

		private void background_MouseLeave(object sender, Prodige.Drawing.InputEventArgs e)
		{
			this.background.Style = "normal";
		}

		private void background_MouseMove(object sender, Prodige.Drawing.ElementMouseEventArgs e)
		{
			// The hover style is applied only while no mouse button is held, so dragging after a
			// press keeps the "mouse_down" look.
			if(e.Button == System.Windows.Forms.MouseButtons.None)
				this.background.Style = "mouse_over";
		}

		private void SystemButton_MouseHover(object sender, Prodige.Drawing.InputEventArgs e)
		{
			this.background.Style = "mouse_over";
		}

		#region Prodige.3 layout

		LayoutBuilder _layoutBuilder;

		/// <summary>
		/// Sets this element's bounds.
		/// </summary>
		/// <param name="newBounds">The new bounding rectangle.</param>
		/// <param name="changes">The nature of changes being applied to the bounds.</param>
		/// <remarks>This method must invoke base implementation before the element is rearranged</remarks>
		protected override bool SetBoundsCore(FRectangle newBounds, BoundsChanges changes)
		{
			// Every bounds change goes to the layout builder, and its result is returned in place
			// of the base implementation.
			return _layoutBuilder.SetBoundsCore(newBounds, changes);	

		}

		protected override FRectangle GetBoundsCore()
		{
			// Until the builder has recorded non-empty bounds, the base bounds are reported
			// instead.
			if(_layoutBuilder.Bounds.IsEmpty)
				return base.GetBoundsCore();
				
			return _layoutBuilder.Bounds;
		}

		#endregion

	}
}
