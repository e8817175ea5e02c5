/*
 * Draws a plus sign over a ListButton, grouped so that the button and both strokes sit under one
 * element of the picture. Both strokes take their look from a style named "stroke", which
 * InitializeComponent registers only after the elements are added.
 */
using System.Collections.Generic;
using Prodige.Drawing;
using System.Drawing;
using System.Drawing.Drawing2D;
using Prodige.Drawing.Styles;
using LanleFen.UIElements;

namespace LanleFen.UIElements.MainForm {
	public class ListButtonAdd : Picture {
		private ListButton listButton1;
		private Polyline polyline2;
		private Group group1;
		private Polyline polyline1;
		
		public ListButtonAdd () {
			InitializeComponent ();
		}
		
		private void InitializeComponent () {
			Prodige.Drawing.Styles.Stroke stroke =
				new Prodige.Drawing.Styles.Stroke(Color.White);
			
			this.listButton1 = new ListButton();
			this.polyline1 = new Polyline();
			this.polyline2 = new Polyline();
			this.group1 = new Group();
			((System.ComponentModel.ISupportInitialize)(this.listButton1)).BeginInit ();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit ();
			// 
			// polyline1
			// 
			this.polyline1.DrawAction = Prodige.Drawing.ShapeDrawAction.Stroke;
			this.polyline1.Enabled = false;
			// A horizontal 7-unit segment at height 6.5, from x 4 to x 11. polyline2 repeats it
			// and turns it by 90 degrees to make the vertical arm.
			this.polyline1.Points.AddRange(new Prodige.Drawing.Vector[] {
			new Prodige.Drawing.Vector(4f, 6.5f),
			new Prodige.Drawing.Vector(11f, 6.5f)});
			// Resolved by name, so it must match the name of the Style added at the end of this
			// method.
			this.polyline1.Style = "stroke";
			// 
			// polyline2
			// 
			this.polyline2.DrawAction = Prodige.Drawing.ShapeDrawAction.Stroke;
			this.polyline2.Enabled = false;
			this.polyline2.Points.AddRange(new Prodige.Drawing.Vector[] {
			new Prodige.Drawing.Vector(4f, 6.5f),
			new Prodige.Drawing.Vector(11f, 6.5f)});
			this.polyline2.Rotation = 90f;
			this.polyline2.Style = "stroke";
			// 
			// group1
			// 
			this.group1.Elements.AddRange(new Prodige.Drawing.Element[] {
			this.listButton1,
			this.polyline1,
			this.polyline2});
			// 
			// this
			// 
			this.Elements.AddRange(new Prodige.Drawing.Element[] {
			this.group1});
			// Width 2 with round caps on both ends. The style built from it carries only this
			// stroke; its fill and text parts are null.
			stroke.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			stroke.EndCap = System.Drawing.Drawing2D.LineCap.Round;
			stroke.StartCap = System.Drawing.Drawing2D.LineCap.Round;
			stroke.Width = 2F;
			this.Styles.Add(new Prodige.Drawing.Styles.Style("stroke", stroke, null, null, null));
			((System.ComponentModel.ISupportInitialize)(this.listButton1)).EndInit ();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit ();
		}
	}
}
