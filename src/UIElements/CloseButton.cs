/*
 * Draws a close glyph as two crossing strokes over a SystemButton, and closes the form that holds
 * the drawing when the button is clicked. InitializeComponent builds both strokes from the same
 * diagonal segment and turns the second one by 90 degrees to form the cross.
 */
using Prodige.Drawing;
using System.Drawing;
using System.Drawing.Drawing2D;
using LanleFen.UIElements;

namespace LanleFen.UIElements {
	public class CloseButton : Picture {
		private SystemButton systemButton;
		private Polyline polyline1;
		private Polyline polyline2;

		public CloseButton () {
			InitializeComponent ();
		}

		private void InitializeComponent () {
			Prodige.Drawing.Styles.Stroke stroke1 =
				new Prodige.Drawing.Styles.Stroke(Color.White);
			Prodige.Drawing.Styles.Stroke stroke2 = new Prodige.Drawing.Styles.Stroke(Color.White);
			
			this.polyline1 = new Polyline();
			this.polyline2 = new Polyline();
			this.systemButton = new SystemButton ();
			((System.ComponentModel.ISupportInitialize)(this.systemButton)).BeginInit ();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit ();
			// 
			// polyline1
			// 
			this.polyline1.DrawAction = Prodige.Drawing.ShapeDrawAction.Stroke;
			// Both strokes are disabled, so the SystemButton is the only enabled element of this
			// picture.
			this.polyline1.Enabled = false;
			this.polyline1.Points.AddRange(new Prodige.Drawing.Vector[] {
				new Prodige.Drawing.Vector(3.034652F, 3.298535F),
				new Prodige.Drawing.Vector(9.983566F, 10.24745F)});
			// Round caps at width 1 soften the ends of each stroke, which is about 9.8 units long
			// (6.95 along each axis).
			stroke1.EndCap = LineCap.Round;
			stroke1.StartCap = LineCap.Round;
			stroke1.Width = 1F;
			this.polyline1.Stroke = stroke1;
			// 
			// polyline2
			// 
			this.polyline2.DrawAction = Prodige.Drawing.ShapeDrawAction.Stroke;
			this.polyline2.Enabled = false;
			this.polyline2.Points.AddRange(new Prodige.Drawing.Vector[] {
				new Prodige.Drawing.Vector(3.034652F, 3.298535F),
				new Prodige.Drawing.Vector(9.983566F, 10.24745F)});
			this.polyline2.Rotation = 90F;
			stroke2.EndCap = LineCap.Round;
			stroke2.StartCap = LineCap.Round;
			stroke2.Width = 1F;
			this.polyline2.Stroke = stroke2;
			// 
			// systemButton
			// 
			this.systemButton.Click +=
				new Prodige.Drawing.InputEventHandler(this.systemButton_Click);
			// 
			// this
			// 
			this.Elements.AddRange(new Prodige.Drawing.Element[] {
					this.systemButton,
					this.polyline1,
					this.polyline2});
			this.WindowOperation = Prodige.Drawing.WindowOperation.Active | Prodige.Drawing.WindowOperation.Close | Prodige.Drawing.WindowOperation.Minimize;
			((System.ComponentModel.ISupportInitialize)(this.systemButton)).EndInit ();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit ();
		}

		/// <summary>
		/// Closing goes through the canvas the picture is drawn on. That canvas must be a
		/// ContainerControl placed on a form, or the cast or the ParentForm call fails.
		/// </summary>
		private void systemButton_Click (object sender, Prodige.Drawing.InputEventArgs e) {
			((System.Windows.Forms.ContainerControl)this.GetCanvas()).ParentForm.Close ();
		}
	}
}
