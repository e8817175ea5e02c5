/*
 * Draws a small 15 by 13 button whose rounded background and white top shine sit together in one
 * group. Mouse events on the background switch it between the "normal", "mouse_over" and
 * "mouse_down" styles. Unlike the download button, it has no text and no layout builder.
 */
using System.Collections.Generic;
using Prodige.Drawing;
using Prodige.Drawing.Styles;

namespace LanleFen.UIElements.MainForm
{
	/// <summary>
	/// Small list button
	/// </summary>
	public class ListButton : Picture
	{
		private Prodige.Drawing.Rectangle background;
		private Prodige.Drawing.Group group1;
		private Prodige.Drawing.Path topShine;

		/// <summary>
		/// Constructor of ListButton
		/// </summary>
		public ListButton()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Initializes object
		/// </summary>
		private void InitializeComponent()
		{
            Prodige.Drawing.Styles.Stroke stroke4 = new Prodige.Drawing.Styles.Stroke(System.Drawing.Color.FromArgb(131, 184, 205, 216));
            Prodige.Drawing.Styles.Stroke stroke1 = new Prodige.Drawing.Styles.Stroke(System.Drawing.Color.FromArgb(179, 0, 124));
            Prodige.Drawing.Styles.LinearGradientFill fill1 = new Prodige.Drawing.Styles.LinearGradientFill();
            Prodige.Drawing.Styles.Stroke stroke2 = new Prodige.Drawing.Styles.Stroke(System.Drawing.Color.FromArgb(179, 0, 124));
            Prodige.Drawing.Styles.LinearGradientFill fill2 = new Prodige.Drawing.Styles.LinearGradientFill();
            Prodige.Drawing.Styles.Stroke stroke3 = new Prodige.Drawing.Styles.Stroke(System.Drawing.Color.FromArgb(0, 69, 106));
            Prodige.Drawing.Styles.LinearGradientFill fill3 = new Prodige.Drawing.Styles.LinearGradientFill();
            this.background = new Prodige.Drawing.Rectangle();
            this.topShine = new Prodige.Drawing.Path();
            this.group1 = new Prodige.Drawing.Group();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // background
            // 
            this.background.CornerRadii = new Prodige.Drawing.Radii(2F, 2F);
            this.background.Location = new Prodige.Drawing.Vector(0F, 0F);
            this.background.Size = new Prodige.Drawing.FSize(15F, 13F);
            this.background.Style = "normal";
            this.background.MouseMove += new Prodige.Drawing.ElementMouseEventHandler(this.background_MouseMove);
            this.background.MouseDown += new Prodige.Drawing.ElementMouseEventHandler(this.background_MouseDown);
            this.background.MouseLeave += new Prodige.Drawing.InputEventHandler(this.background_MouseLeave);
            // 
            // topShine
            // 
            this.topShine.DrawAction = Prodige.Drawing.ShapeDrawAction.Fill;
            this.topShine.Fill = new Prodige.Drawing.Styles.SolidFill(System.Drawing.Color.White);
            this.topShine.PathPoints.AddRange(new Prodige.Drawing.PathPoint[] {
            new Prodige.Drawing.PathPoint(13.11907F, 0.03708148F, Prodige.Drawing.PointType.Start),
            new Prodige.Drawing.PathPoint(13.7F, 0.03708148F, Prodige.Drawing.PointType.Bezier),
            new Prodige.Drawing.PathPoint(14.3F, 0.4955865F, Prodige.Drawing.PointType.Bezier2),
            new Prodige.Drawing.PathPoint(14.5F, 0.8188735F),
            new Prodige.Drawing.PathPoint(14.5F, 0.8188735F),
            new Prodige.Drawing.PathPoint(0.5F, 0.8188735F),
            new Prodige.Drawing.PathPoint(0.7F, 0.4955865F, Prodige.Drawing.PointType.Bezier),
            new Prodige.Drawing.PathPoint(1.2F, 0.03708148F, Prodige.Drawing.PointType.Bezier2),
            new Prodige.Drawing.PathPoint(1.943227F, 0.03708148F, Prodige.Drawing.PointType.End, true)});
            stroke4.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            stroke4.Width = 0.5F;
            this.topShine.Stroke = stroke4;
            // 
            // group1
            // 
            this.group1.Elements.AddRange(new Prodige.Drawing.Element[] {
            this.background,
            this.topShine});
            this.Elements.AddRange(new Prodige.Drawing.Element[] {
            this.group1});
            // 
            // styles
            // 
            stroke1.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            stroke1.Width = 0.1F;
            fill1.Angle = 90F;
            fill1.EndColor = System.Drawing.Color.FromArgb(179, 0, 124);
            fill1.StartColor = System.Drawing.Color.FromArgb(229, 157, 191);
            stroke2.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            stroke2.Width = 0.1F;
            fill2.Angle = 90F;
            fill2.EndColor = System.Drawing.Color.FromArgb(229, 157, 191);
            fill2.StartColor = System.Drawing.Color.FromArgb(179, 0, 124);
            stroke3.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            stroke3.Width = 0.1F;
            fill3.Angle = 90F;
            fill3.EndColor = System.Drawing.Color.FromArgb(94, 141, 167);
            fill3.StartColor = System.Drawing.Color.FromArgb(0, 69, 106);
            this.Styles.Add(new Prodige.Drawing.Styles.Style("normal", stroke1, fill1, null, null));
            this.Styles.Add(new Prodige.Drawing.Styles.Style("mouse_over", stroke2, fill2, null, null));
            this.Styles.Add(new Prodige.Drawing.Styles.Style("mouse_down", stroke3, fill3, null, null));
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

		}

		private void background_MouseMove(object sender, Prodige.Drawing.ElementMouseEventArgs e)
		{
			// The hover style is set without checking the mouse buttons, so moving the pointer
			// while pressed replaces the "mouse_down" style.
			this.background.Style = "mouse_over";
		}

		private void background_MouseDown(object sender, Prodige.Drawing.ElementMouseEventArgs e)
		{
			this.background.Style = "mouse_down";
		}

		private void background_MouseLeave(object sender, Prodige.Drawing.InputEventArgs e)
		{
			this.background.Style = "normal";
		}

		private void SystemButton_MouseHover(object sender, Prodige.Drawing.InputEventArgs e)
		{
			this.background.Style = "mouse_over";
		}
	}
}
