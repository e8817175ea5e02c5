/*
 * Draws a small square outline over a SystemButton and, when that button is clicked, toggles the
 * form hosting the canvas between maximized and normal.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Prodige.Drawing;
using Prodige.Drawing.Styles;
using Rectangle = Prodige.Drawing.Rectangle;

namespace LanleFen.UIElements
{
	/// <summary>
	/// Summary description for MaximizeButton.
	/// </summary>
	public class MaximizeButton : Picture
	{
		private Rectangle rectangle1;
		private SystemButton systemButton;

		public MaximizeButton()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			Prodige.Drawing.Styles.Stroke buttonStroke = new Stroke(Color.White);
			this.systemButton = new LanleFen.UIElements.SystemButton();
			this.rectangle1 = new Rectangle();
			((System.ComponentModel.ISupportInitialize)(this.systemButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			// 
			// systemButton
			// 
			this.systemButton.WindowOperation = Prodige.Drawing.WindowOperation.Maximize;
			this.systemButton.Click += new Prodige.Drawing.InputEventHandler(this.systemButton_Click);
			// 
			// rectangle1
			// 
			this.rectangle1.CornerRadii = new Radii(1F, 1F);
			this.rectangle1.DrawAction = ShapeDrawAction.Stroke;
			this.rectangle1.Enabled = false;
			this.rectangle1.Fill = new SolidFill(0F);
			this.rectangle1.Location = new Prodige.Drawing.Vector(2.506887F, 2.902706F);
			this.rectangle1.Size = new Prodige.Drawing.FSize(7.916485F, 7.916485F);
			buttonStroke.Width = 1f;
			this.rectangle1.Stroke = buttonStroke;
			// 
			// MaximizeButton
			// 
			this.Elements.AddRange(new Prodige.Drawing.Element[] {
																	 this.systemButton,
																	 this.rectangle1});
			((System.ComponentModel.ISupportInitialize)(this.systemButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();

		}


		public static void ToggleMaximize(Form form)
		{
			if (form.WindowState == FormWindowState.Maximized)
				form.WindowState = FormWindowState.Normal;
			else
			{
				// Caps the size at the primary screen's working area, which excludes the taskbar,
				// before maximizing.
				form.MaximumSize = SystemInformation.WorkingArea.Size;
				form.WindowState = FormWindowState.Maximized;
			}
		}

		private void systemButton_Click(object sender, Prodige.Drawing.InputEventArgs e)
		{
			ToggleMaximize(this.GetCanvas().ParentForm);
		}
	}
}
