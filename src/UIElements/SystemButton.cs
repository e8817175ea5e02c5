/*
 * Draws a 13-unit rounded button face with a thin highlight strip and swaps the background among
 * named styles on mouse events. It uses normal on leave, mouse_over on hover or on a move with no
 * button held, and mouse_down on press.
 */
using System;
using System.Drawing;
using Prodige.Drawing;
using Prodige.Drawing.Styles;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using Rectangle = Prodige.Drawing.Rectangle;

namespace LanleFen.UIElements
{
	/// <summary>
	/// Summary description for SystemButton.
	/// </summary>
	public class SystemButton : Picture
	{
		private Rectangle rectangle2;
		private Group group1;
		private Rectangle background;

		public SystemButton()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			Prodige.Drawing.Styles.Stroke stroke1 = new Prodige.Drawing.Styles.Stroke(System.Drawing.Color.FromArgb(0, 69, 106));
			Prodige.Drawing.Styles.LinearGradientFill linearGradientFill3 = new Prodige.Drawing.Styles.LinearGradientFill(Prodige.Drawing.Styles.GradientType.Mirrored);
			Prodige.Drawing.Styles.Stroke stroke2 = new Prodige.Drawing.Styles.Stroke(System.Drawing.Color.FromArgb(0, 69, 106));
			Prodige.Drawing.Styles.LinearGradientFill linearGradientFill4 = new Prodige.Drawing.Styles.LinearGradientFill();
			Prodige.Drawing.Styles.Stroke stroke3 = new Prodige.Drawing.Styles.Stroke(System.Drawing.Color.FromArgb(130, 130, 130));
			Prodige.Drawing.Styles.LinearGradientFill linearGradientFill5 = new Prodige.Drawing.Styles.LinearGradientFill();
			Prodige.Drawing.Styles.Stroke stroke4 = new Prodige.Drawing.Styles.Stroke(System.Drawing.Color.FromArgb(0, 69, 106));
			Prodige.Drawing.Styles.LinearGradientFill linearGradientFill6 = new Prodige.Drawing.Styles.LinearGradientFill();
			Prodige.Drawing.Styles.LinearGradientFill linearGradientFill7 = new Prodige.Drawing.Styles.LinearGradientFill();
			this.background = new Rectangle();
			this.rectangle2 = new Rectangle();
			this.group1 = new Group();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			// 
			// background
			// 
			this.background.CornerRadii = new Radii(2F, 2F);
			this.background.Location = new Prodige.Drawing.Vector(0F, 0F);
			this.background.Size = new Prodige.Drawing.FSize(13F, 13F);
			this.background.Style = "normal";
			this.background.MouseMove += new Prodige.Drawing.ElementMouseEventHandler(this.background_MouseMove);
			this.background.MouseDown += new Prodige.Drawing.ElementMouseEventHandler(this.background_MouseDown);
			this.background.MouseLeave += new Prodige.Drawing.InputEventHandler(this.background_MouseLeave);
			// 
			// rectangle2
			// 
			this.rectangle2.CornerRadii = new Radii(10F, 10F);
			this.rectangle2.DrawAction = Prodige.Drawing.ShapeDrawAction.Fill;
			this.rectangle2.Enabled = false;
			linearGradientFill3.Angle = 90F;
			linearGradientFill3.BlendFocus = 1F;
			linearGradientFill3.EndOpacity = 0F;
			this.rectangle2.Fill = linearGradientFill3;
			this.rectangle2.Location = new Prodige.Drawing.Vector(1.264438F, 1.041958F);
			this.rectangle2.Size = new Prodige.Drawing.FSize(10.50034F, 1.319412F);
			// 
			// group1
			// 
			this.group1.Elements.AddRange(new Prodige.Drawing.Element[] {
																		this.background,
																		this.rectangle2});
			// 
			// SystemButton
			// 
			this.Elements.AddRange(new Prodige.Drawing.Element[] {
																	 this.group1});
			stroke1.Width = 0.1F;
			linearGradientFill4.Angle = 90F;
			linearGradientFill4.EndColor = System.Drawing.Color.FromArgb(128, 0, 69, 106);
			linearGradientFill4.EndOpacity = 0.5019608F;
			linearGradientFill4.StartColor = System.Drawing.Color.FromArgb(0, 69, 106);
			stroke2.Width = 0.1F;
			linearGradientFill5.Angle = 90F;
			linearGradientFill5.EndColor = System.Drawing.Color.FromArgb(128, 0, 69, 106);
			linearGradientFill5.EndOpacity = 0.5019608F;
			linearGradientFill5.StartColor = System.Drawing.Color.FromArgb(0, 69, 106);
			stroke3.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			stroke3.Width = 0.1F;
			linearGradientFill6.Angle = 90F;
			linearGradientFill6.EndColor = System.Drawing.Color.FromArgb(130, 130, 130);
			linearGradientFill6.StartColor = System.Drawing.Color.FromArgb(128, 130, 130, 130);
			linearGradientFill6.StartOpacity = 0.5019608F;
			stroke4.Width = 0.1F;
			linearGradientFill7.Angle = 90F;
			linearGradientFill7.EndColor = System.Drawing.Color.FromArgb(128, 0, 69, 106);
			linearGradientFill7.EndOpacity = 0.5019608F;
			linearGradientFill7.StartColor = System.Drawing.Color.FromArgb(0, 69, 106);
			this.Styles.Add(new Prodige.Drawing.Styles.Style("mouse_down", stroke1, linearGradientFill4, null, null));
			this.Styles.Add(new Prodige.Drawing.Styles.Style("mouse_move", stroke2, linearGradientFill5, null, null));
			this.Styles.Add(new Prodige.Drawing.Styles.Style("normal", stroke3, linearGradientFill6, null, null));
			this.Styles.Add(new Prodige.Drawing.Styles.Style("mouse_over", stroke4, linearGradientFill7, null, null));
			this.MouseHover += new Prodige.Drawing.InputEventHandler(this.SystemButton_MouseHover);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();

		}

		private void background_MouseDown(object sender, Prodige.Drawing.ElementMouseEventArgs e)
		{
			background.Style = "mouse_down";
		}

		private void background_MouseLeave(object sender, Prodige.Drawing.InputEventArgs e)
		{
			background.Style = "normal";
		}

		private void background_MouseMove(object sender, Prodige.Drawing.ElementMouseEventArgs e)
		{
			// Moves with a button held are skipped so a pressed button keeps its mouse_down look.
			if (e.Button == System.Windows.Forms.MouseButtons.None)
				background.Style = "mouse_over";
		}

		private void SystemButton_MouseHover(object sender, Prodige.Drawing.InputEventArgs e)
		{			
			background.Style = "mouse_over";
		}

	}
}
