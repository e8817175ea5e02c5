/*
 * Draws a "?" over a SystemButton inside one group, and shows the APPHELP resource text in a modal
 * HelpMessageBox when that group is clicked.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using Prodige.Drawing;
using Prodige.Drawing.Styles;

namespace LanleFen.UIElements
{
	public class HelpButton : Picture
	{
		private Prodige.Drawing.PointText pointText1;
		private Prodige.Drawing.Group group1;
		private SystemButton systemButton1;

		private void InitializeComponent()
		{
			Prodige.Drawing.Styles.TextAppearance textAppearance1 = new Prodige.Drawing.Styles.TextAppearance(System.Drawing.Color.White);
			this.systemButton1 = new LanleFen.UIElements.SystemButton();
			this.pointText1 = new Prodige.Drawing.PointText();
			this.group1 = new Prodige.Drawing.Group();
			((System.ComponentModel.ISupportInitialize)(this.systemButton1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			// 
			// pointText1
			// 
			this.pointText1.Enabled = false;
			this.pointText1.Location = new Prodige.Drawing.Vector(6.876781F, 7.528076F);
			this.pointText1.Style = "text";
			this.pointText1.Text = "?";
			// 
			// group1
			// 
			this.group1.Elements.AddRange(new Element[] {
														this.systemButton1,
														this.pointText1});
			this.group1.Click += new Prodige.Drawing.InputEventHandler(this.group1_Click);
			// 
			// Elements
			// 
			this.Elements.AddRange(new Element[] {
												 this.group1});
			// 
			// HelpButton
			// 
			textAppearance1.FaceName = "Tahoma";
			textAppearance1.FontStyle = System.Drawing.FontStyle.Bold;
			textAppearance1.RenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			textAppearance1.Size = 9F;
			this.Styles.Add(new Prodige.Drawing.Styles.Style("text", null, null, textAppearance1, null));
			((System.ComponentModel.ISupportInitialize)(this.systemButton1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
		}

		public HelpButton()
		{
			
			//
			// This call is required by the Windows.Forms Designer.
			//
			InitializeComponent();
		}

		private void group1_Click(object sender, Prodige.Drawing.InputEventArgs e)
		{
			System.Resources.ResourceManager resClass = new System.Resources.ResourceManager(typeof(AppRes));
			// The dialog is owned by the form that contains this picture's canvas.
			HelpMessageBox msg = new HelpMessageBox(GetCanvas().FindForm(),  resClass.GetString("APPHELP"));		
			msg.ShowDialog();			
		}
	}
}
