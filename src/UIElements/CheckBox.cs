/*
 * Draws a checkbox from three shapes: a small outlined square that toggles Checked when clicked, a
 * text label beside it, and a tick polyline whose visibility follows Checked.
 */
using System.Collections.Generic;
using Prodige.Drawing;
using Prodige.Drawing.Styles;
using System.Drawing.Drawing2D;
using System.Drawing;

namespace LanleFen.UIElements
{
	public class CheckBox : Picture
	{
		private Prodige.Drawing.Rectangle rectangle1;
		private Prodige.Drawing.Rectangle label;
		private Polyline mark;

		private bool _checked;
		public bool Checked
		{
			get { return _checked; }
			// Keeps the tick's visibility in step with the flag.
			set { _checked = value; mark.Visible = _checked; }
		}

		public new string Text
		{
			set { label.Text = value; }
		}

		public CheckBox() {
			InitializeComponent();
		}

		public void SetClickHandler(InputEventHandler onClick) {
			// Adds to the built-in toggle handler rather than replacing it.
			rectangle1.Click += onClick;
		}

		private void InitializeComponent()
		{
			Prodige.Drawing.Styles.Stroke stroke13 = new Prodige.Drawing.Styles.Stroke(Color.White);
			Prodige.Drawing.Styles.Stroke stroke3;
			Prodige.Drawing.Styles.TextAppearance textAppearance5;
			Prodige.Drawing.Styles.Stroke stroke14 = new Prodige.Drawing.Styles.Stroke(Color.White);
			Prodige.Drawing.Styles.Stroke stroke4 = new Prodige.Drawing.Styles.Stroke(Color.FromArgb(179, 0, 124));
			Prodige.Drawing.Styles.LinearGradientFill linearGradientFill2 = new Prodige.Drawing.Styles.LinearGradientFill();
			Prodige.Drawing.Styles.TextAppearance textAppearance2 = new Prodige.Drawing.Styles.TextAppearance(Color.White);
			Prodige.Drawing.Styles.Stroke stroke5 = new Prodige.Drawing.Styles.Stroke(Color.FromArgb(0, 69, 106));
			Prodige.Drawing.Styles.LinearGradientFill linearGradientFill3 = new Prodige.Drawing.Styles.LinearGradientFill();
			Prodige.Drawing.Styles.TextAppearance textAppearance3 = new Prodige.Drawing.Styles.TextAppearance(Color.White);
			Prodige.Drawing.Styles.LinearGradientFill linearGradientFill4 = new Prodige.Drawing.Styles.LinearGradientFill();
			Prodige.Drawing.Styles.Stroke stroke6 = new Prodige.Drawing.Styles.Stroke(Color.FromArgb(179, 0, 124));
			Prodige.Drawing.Styles.LinearGradientFill linearGradientFill5 = new Prodige.Drawing.Styles.LinearGradientFill();
			this.rectangle1 = new Prodige.Drawing.Rectangle();
			this.label = new Prodige.Drawing.Rectangle();
			this.mark = new Prodige.Drawing.Polyline();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.rectangle1.CornerRadii = new Prodige.Drawing.Radii(3F, 3F);
			this.rectangle1.Fill = new Prodige.Drawing.Styles.SolidFill(0F);
			this.rectangle1.Location = new Prodige.Drawing.Vector(0F, 2F);
			this.rectangle1.Size = new Prodige.Drawing.FSize(12F, 12F);
			stroke13.Width = 1F;
			this.rectangle1.Stroke = stroke13;
			this.rectangle1.Click += new Prodige.Drawing.InputEventHandler(this.rectangle1_Click);
			this.label.DrawAction = Prodige.Drawing.ShapeDrawAction.Draw;
			this.label.Location = new Prodige.Drawing.Vector(15F, 0F);
			this.label.Size = new Prodige.Drawing.FSize(280F, 16F);
			stroke3 = new Prodige.Drawing.Styles.Stroke(new Prodige.Drawing.Styles.SolidFill(0F));
			stroke3.Width = 0F;
			this.label.Stroke = stroke3;
			this.label.Text = "This is a checkbox";
			textAppearance5 = new Prodige.Drawing.Styles.TextAppearance(Color.White);
			textAppearance5.FaceName = "Tahoma";
			textAppearance5.HorizontalAlignment = System.Drawing.StringAlignment.Near;
			textAppearance5.RenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			textAppearance5.Size = 8F;
			this.label.TextAppearance = textAppearance5;
			this.mark.DrawAction = Prodige.Drawing.ShapeDrawAction.Draw;
			this.mark.Enabled = false;
			this.mark.Visible = false;
			this.mark.Points.AddRange(new Prodige.Drawing.Vector[] {
				new Prodige.Drawing.Vector(1.744829F, 7.623566F),
				new Prodige.Drawing.Vector(4.751304F, 12.13328F),
				new Prodige.Drawing.Vector(10.22738F, 3.972844F)});
			stroke14.Width = 1F;
			this.mark.Stroke = stroke14;
			this.Elements.AddRange(new Prodige.Drawing.Element[] {
				this.rectangle1,
				this.label,
				this.mark});
			stroke4.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			stroke4.Width = 1F;
			linearGradientFill2.Angle = 90F;
			linearGradientFill2.EndColor = Color.FromArgb(179, 0, 124);
			linearGradientFill2.StartColor = Color.FromArgb(229, 157, 191);
			textAppearance2.FaceName = "Tahoma";
			textAppearance2.HotkeyDisplay = Prodige.Drawing.Styles.HotkeyDisplay.Offset;
			textAppearance2.RenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			textAppearance2.Size = 12F;
			stroke5.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			stroke5.Width = 1F;
			linearGradientFill3.Angle = 90F;
			linearGradientFill3.EndColor = Color.FromArgb(94, 141, 167);
			linearGradientFill3.StartColor = Color.FromArgb(0, 69, 106);
			textAppearance3.ClipToBounds = true;
			textAppearance3.FaceName = "Tahoma";
			textAppearance3.RenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			textAppearance3.Size = 11F;
			linearGradientFill4.Angle = 45F;
			linearGradientFill4.EndColor = Color.FromArgb(64, 64, 64);
			linearGradientFill4.StartColor = Color.Gainsboro;
			textAppearance3.Stroke = new Prodige.Drawing.Styles.Stroke(linearGradientFill4);
			textAppearance3.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
			textAppearance3.Wrap = false;
			stroke6.Width = 1F;
			linearGradientFill5.Angle = 90F;
			linearGradientFill5.EndColor = Color.FromArgb(229, 157, 191);
			linearGradientFill5.StartColor = Color.FromArgb(179, 0, 124);
			this.Styles.Add(new Prodige.Drawing.Styles.Style("normal", stroke4, linearGradientFill2, textAppearance2, null));
			this.Styles.Add(new Prodige.Drawing.Styles.Style("mouse_down", stroke5, linearGradientFill3, null, null));
			this.Styles.Add(new Prodige.Drawing.Styles.Style("text", null, new Prodige.Drawing.Styles.SolidFill(0F), textAppearance3, null));
			this.Styles.Add(new Prodige.Drawing.Styles.Style("mouse_over", stroke6, linearGradientFill5, null, null));
			this.WindowOperation = WindowOperation.Resize;
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();

		}

		private void rectangle1_Click(object sender, InputEventArgs e)
		{
			Checked = !Checked;
		}
	}
}
