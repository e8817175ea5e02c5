using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using Prodige.Drawing;
using Prodige.Drawing.UI;
using Prodige.Drawing.Styles;

namespace LanleFen.UIElements
{
	/// <summary>
	/// A small 13x13 rounded button whose background style follows mouse state.
	/// </summary>
	public class SystemButton : Picture
	{
		private Prodige.Drawing.Rectangle rectangle2;
		private Prodige.Drawing.Group	group1;
		private Prodige.Drawing.Rectangle background;

		private void InitializeComponent()
		{
			Prodige.Drawing.Styles.LinearGradientFill linearGradientFill1 = new Prodige.Drawing.Styles.LinearGradientFill(Prodige.Drawing.Styles.GradientType.BetweenColors);
			Prodige.Drawing.Styles.Stroke stroke1 = new Prodige.Drawing.Styles.Stroke(System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(69)), ((System.Byte)(106))));
			Prodige.Drawing.Styles.LinearGradientFill linearGradientFill2 = new Prodige.Drawing.Styles.LinearGradientFill();
			Prodige.Drawing.Styles.Stroke stroke2 = new Prodige.Drawing.Styles.Stroke(System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(69)), ((System.Byte)(106))));
			Prodige.Drawing.Styles.LinearGradientFill linearGradientFill3 = new Prodige.Drawing.Styles.LinearGradientFill();
			Prodige.Drawing.Styles.Stroke stroke3 = new Prodige.Drawing.Styles.Stroke(System.Drawing.Color.FromArgb(((System.Byte)(130)), ((System.Byte)(130)), ((System.Byte)(130))));
			Prodige.Drawing.Styles.LinearGradientFill linearGradientFill4 = new Prodige.Drawing.Styles.LinearGradientFill();
			Prodige.Drawing.Styles.Stroke stroke4 = new Prodige.Drawing.Styles.Stroke(System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(69)), ((System.Byte)(106))));
			Prodige.Drawing.Styles.LinearGradientFill linearGradientFill5 = new Prodige.Drawing.Styles.LinearGradientFill();
			this.background = new Prodige.Drawing.Rectangle();
			this.rectangle2 = new Prodige.Drawing.Rectangle();
			this.group1 = new Prodige.Drawing.Group();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			// 
			// background
			// 
			this.background.CornerRadii = new Prodige.Drawing.Radii(2F, 2F);
			this.background.Location = new Prodige.Drawing.Vector(0F, 0F);
			this.background.Size = new Prodige.Drawing.FSize(13F, 13F);
			this.background.Style = "normal";
			this.background.MouseMove += new Prodige.Drawing.ElementMouseEventHandler(this.background_MouseMove);
			this.background.MouseDown += new Prodige.Drawing.ElementMouseEventHandler(this.background_MouseDown);
			this.background.MouseLeave += new Prodige.Drawing.InputEventHandler(this.background_MouseLeave);
			// 
			// rectangle2
			// 
			this.rectangle2.CornerRadii = new Prodige.Drawing.Radii(10F, 10F);
			linearGradientFill1.Angle = 90F;
			linearGradientFill1.BlendFocus = 1F;
			linearGradientFill1.EndOpacity = 0F;       
			this.rectangle2.DrawAction = ShapeDrawAction.FillAndDrawOutline;
			this.rectangle2.Enabled = false;
			this.rectangle2.Fill = linearGradientFill1;
			this.rectangle2.Location = new Prodige.Drawing.Vector(1.264438F, 1.041958F);      
			this.rectangle2.Size = new Prodige.Drawing.FSize(10.50034F, 1.319412F);
			//
			// group1
			//
			this.group1.Elements.AddRange(new Element[]{this.background, this.rectangle2});
			//
			// Picture Renderer
			//
			this.Elements.AddRange(new Element[]{this.group1});
			stroke1.Width = 0.1F;
			linearGradientFill2.Angle = 90F;
			linearGradientFill2.EndColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(0)), ((System.Byte)(69)), ((System.Byte)(106)));
			linearGradientFill2.EndOpacity = 0.5019608F;
			linearGradientFill2.StartColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(69)), ((System.Byte)(106)));
			stroke2.Width = 0.1F;
			linearGradientFill3.Angle = 90F;
			linearGradientFill3.EndColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(0)), ((System.Byte)(69)), ((System.Byte)(106)));
			linearGradientFill3.EndOpacity = 0.5019608F;
			linearGradientFill3.StartColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(69)), ((System.Byte)(106)));
			stroke3.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			stroke3.Width = 0.1F;
			linearGradientFill4.Angle = 90F;
			linearGradientFill4.EndColor = System.Drawing.Color.FromArgb(((System.Byte)(130)), ((System.Byte)(130)), ((System.Byte)(130)));
			linearGradientFill4.StartColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(130)), ((System.Byte)(130)), ((System.Byte)(130)));
			linearGradientFill4.StartOpacity = 0.5019608F;
			stroke4.Width = 0.1F;
			linearGradientFill5.Angle = 90F;
			linearGradientFill5.EndColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(0)), ((System.Byte)(69)), ((System.Byte)(106)));
			linearGradientFill5.EndOpacity = 0.5019608F;
			linearGradientFill5.StartColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(69)), ((System.Byte)(106)));
			this.Styles.Add(new Prodige.Drawing.Styles.Style("mouse_down", stroke1, linearGradientFill2, null, null));
			this.Styles.Add(new Prodige.Drawing.Styles.Style("mouse_move", stroke2, linearGradientFill3, null, null));
			this.Styles.Add(new Prodige.Drawing.Styles.Style("normal", stroke3, linearGradientFill4, null, null));
			this.Styles.Add(new Prodige.Drawing.Styles.Style("mouse_over", stroke4, linearGradientFill5, null, null));
			this.MouseHover += new Prodige.Drawing.InputEventHandler(this.SystemButton_MouseHover);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
		}


		/// <summary>
		/// Pressed look stays until the mouse leaves the button.
		/// </summary>
		private void background_MouseDown(object sender, Prodige.Drawing.ElementMouseEventArgs e)
		{
			background.Style = "mouse_down";									   
		}

		private void background_MouseLeave(object sender, Prodige.Drawing.InputEventArgs e)
		{
			background.Style = "normal";									   
		}

		/// <summary>
		/// The hover look is only set with no button held, so dragging keeps the pressed look.
		/// </summary>
		private void background_MouseMove(object sender, Prodige.Drawing.ElementMouseEventArgs e)
		{
			if (e.Button == MouseButtons.None)
				background.Style = "mouse_over";						
		}

		/// <summary>
		/// Hovering over the whole picture also sets the hover look on the background.
		/// </summary>
		private void SystemButton_MouseHover(object sender, Prodige.Drawing.InputEventArgs e)
		{
			background.Style = "mouse_over";						
		}

		public SystemButton()
		{
			//
			// This call is required by the Windows.Forms Designer.
			//
			InitializeComponent();						
		}
	}
}
