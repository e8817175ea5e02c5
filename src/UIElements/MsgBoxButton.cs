/*
 * A 68x19 rounded button. Its background switches between named styles as the mouse hovers,
 * presses and leaves, and a disabled text rectangle on top shows what SetText sets.
 */
using Prodige.Drawing;
using Prodige.Drawing.Styles;
using System.Drawing;

namespace LanleFen.UIElements
{
	/// <summary>
	/// Small rounded button of the message boxes, with a text
	/// </summary>
	public class MsgBoxButton : Picture
	{
		private Prodige.Drawing.Rectangle background;
		private Prodige.Drawing.Rectangle label;

		public MsgBoxButton()
		{
			InitializeComponent();
		}

		public void SetText(string text)
		{
			label.Text = text;
		}

		private void InitializeComponent()
		{
			Stroke stroke1 = new Stroke(Color.FromArgb(179, 0, 124));
			LinearGradientFill fill1 = new LinearGradientFill();
			Stroke stroke2 = new Stroke(Color.FromArgb(179, 0, 124));
			LinearGradientFill fill2 = new LinearGradientFill();
			Stroke stroke3 = new Stroke(Color.FromArgb(0, 69, 106));
			LinearGradientFill fill3 = new LinearGradientFill();
			TextAppearance textAppearance1 = new TextAppearance(Color.White);
			this.background = new Prodige.Drawing.Rectangle();
			this.label = new Prodige.Drawing.Rectangle();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			// 
			// background
			// 
			this.background.CornerRadii = new Radii(5F, 5F);
			this.background.Location = new Vector(0F, 0F);
			this.background.Size = new FSize(68F, 19F);
			this.background.Style = "normal";
			this.background.MouseMove += new ElementMouseEventHandler(this.background_MouseMove);
			this.background.MouseDown += new ElementMouseEventHandler(this.background_MouseDown);
			this.background.MouseLeave += new InputEventHandler(this.background_MouseLeave);
			// 
			// label
			// 
			this.label.DrawAction = ShapeDrawAction.Fill;
			this.label.Enabled = false;
			this.label.Fill = new SolidFill(0F);
			this.label.Location = new Vector(0F, 0F);
			this.label.Size = new FSize(68F, 19F);
			this.label.Style = "text";
			this.label.Text = "OK";
			this.Elements.AddRange(new Element[] {
			this.background,
			this.label});
			// 
			// styles
			// 
			fill1.Angle = 90F;
			fill1.EndColor = Color.FromArgb(179, 0, 124);
			fill1.StartColor = Color.FromArgb(229, 157, 191);
			fill2.Angle = 90F;
			fill2.EndColor = Color.FromArgb(229, 157, 191);
			fill2.StartColor = Color.FromArgb(179, 0, 124);
			fill3.Angle = 90F;
			fill3.EndColor = Color.FromArgb(94, 141, 167);
			fill3.StartColor = Color.FromArgb(0, 69, 106);
			textAppearance1.FaceName = "Tahoma";
			textAppearance1.RenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			textAppearance1.Size = 9F;
			this.Styles.Add(new Style("normal", stroke1, fill1, null, null));
			this.Styles.Add(new Style("mouse_over", stroke2, fill2, null, null));
			this.Styles.Add(new Style("mouse_down", stroke3, fill3, null, null));
			this.Styles.Add(new Style("text", null, null, textAppearance1, null));
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
		}

		private void background_MouseMove(object sender, ElementMouseEventArgs e)
		{
			// Hover only with no button held, so a pressed button keeps its pressed look.
			if (e.Button == System.Windows.Forms.MouseButtons.None)
				this.background.Style = "mouse_over";
		}

		/// <summary>
		/// No MouseUp handler resets this. After a release the pressed look stays until the pointer
		/// moves with no button held, or leaves.
		/// </summary>
		private void background_MouseDown(object sender, ElementMouseEventArgs e)
		{
			this.background.Style = "mouse_down";
		}

		private void background_MouseLeave(object sender, InputEventArgs e)
		{
			this.background.Style = "normal";
		}
	}
}
