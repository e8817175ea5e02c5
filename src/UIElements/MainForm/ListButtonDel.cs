/*
 * Draws a minus sign on a ListButton. A group holds the button and a white, round-capped
 * horizontal stroke, so both are placed and scaled together as one element.
 */
using Prodige.Drawing;
using System.Drawing;

namespace LanleFen.UIElements.MainForm {
	/// <summary>
	/// "-" glyph drawn with a ListButton, the sibling of ListButtonAdd.
	/// </summary>
	public class ListButtonDel : Picture {
		private ListButton listButton1;
		private Group group1;
		private Polyline polyline1;

		public ListButtonDel () {
			InitializeComponent ();
		}

		private void InitializeComponent () {
			Prodige.Drawing.Styles.Stroke stroke = new Prodige.Drawing.Styles.Stroke(Color.White);
			this.listButton1 = new ListButton();
			this.polyline1 = new Polyline();
			this.group1 = new Group();
			((System.ComponentModel.ISupportInitialize)(this.listButton1)).BeginInit ();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit ();
			// 
			// polyline1: the horizontal bar of ListButtonAdd's plus
			// 
			this.polyline1.DrawAction = Prodige.Drawing.ShapeDrawAction.Stroke;
			// Hit testing passes over a disabled element, so presses on the bar reach the button
			// beneath.
			this.polyline1.Enabled = false;
			// The bar runs from x 4 to x 11 at y 6.5. With width 2 it covers y 5.5 to 7.5, and
			// each round cap reaches 1 beyond its end.
			this.polyline1.Points.AddRange(new Prodige.Drawing.Vector[] {
			new Prodige.Drawing.Vector(4f, 6.5f),
			new Prodige.Drawing.Vector(11f, 6.5f)});
			stroke.EndCap = System.Drawing.Drawing2D.LineCap.Round;
			stroke.StartCap = System.Drawing.Drawing2D.LineCap.Round;
			stroke.Width = 2F;
			this.polyline1.Stroke = stroke;
			// The button is added first, so the bar is painted over it.
			this.group1.Elements.AddRange(new Prodige.Drawing.Element[] {
			this.listButton1,
			this.polyline1});
			this.Elements.AddRange(new Prodige.Drawing.Element[] {
			this.group1});
			((System.ComponentModel.ISupportInitialize)(this.listButton1)).EndInit ();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit ();
		}
	}
}
