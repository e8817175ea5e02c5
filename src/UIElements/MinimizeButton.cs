/*
 * Draws a white horizontal stroke over a SystemButton, and a click on that button minimizes the
 * form hosting this picture's canvas.
 */
using Prodige.Drawing;
using Prodige.Drawing.Styles;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace LanleFen.UIElements
{
	public class MinimizeButton : Picture
	{
		private SystemButton systemButton;
		private Polyline polyline1;

		#region Designer-generated code
		// Required method for Designer support
		private void InitializeComponent() {
			Stroke poly_stroke = new Prodige.Drawing.Styles.Stroke(System.Drawing.Color.White);
			this.polyline1 = new Polyline();
			this.systemButton = new SystemButton();
			((System.ComponentModel.ISupportInitialize)(this.systemButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			// polyline1
			polyline1.DrawAction = Prodige.Drawing.ShapeDrawAction.Draw;
			polyline1.Enabled = false;
			poly_stroke.EndCap = LineCap.Round;
			poly_stroke.StartCap = LineCap.Round;
			poly_stroke.Width = 2;
			polyline1.Stroke = poly_stroke;
			polyline1.Points.AddRange(new Prodige.Drawing.Vector[] {
																	   new Prodige.Drawing.Vector(2.929648f,10.22571f),
																	   new Prodige.Drawing.Vector(9.895935f,10.22571f)});
			// systemButton
			this.systemButton.Click += new Prodige.Drawing.InputEventHandler(this.systemButton_Click);
			this.Elements.AddRange(new Prodige.Drawing.Element[] {this.systemButton,
																	 this.polyline1});
			((System.ComponentModel.ISupportInitialize)(this.systemButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
		}
		#endregion
		public MinimizeButton()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The form is reached through the canvas returned by GetCanvas.
		/// </summary>
		private void systemButton_Click(object sender, InputEventArgs e)
		{
			this.GetCanvas().ParentForm.WindowState = System.Windows.Forms.FormWindowState.Minimized;
		}
	}
}
