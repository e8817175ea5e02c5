using System.Collections.Generic;
using Prodige.Drawing;
using System.Windows.Forms;
using Prodige.Drawing.Styles;
using System.Drawing.Drawing2D;
using System.Drawing;

namespace LanleFen.UIElements
{
	public class MaximizeButton : Picture
	{
		private Prodige.Drawing.Rectangle rectangle1;
		private SystemButton systemButton;

		public MaximizeButton()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			Prodige.Drawing.Styles.Stroke stroke8 = new Prodige.Drawing.Styles.Stroke(Color.White);
			this.systemButton = new LanleFen.UIElements.SystemButton();
			this.rectangle1 = new Prodige.Drawing.Rectangle();
			((System.ComponentModel.ISupportInitialize)(this.systemButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.systemButton.WindowOperation = Prodige.Drawing.WindowOperation.Close;
			this.systemButton.Click += new Prodige.Drawing.InputEventHandler(this.systemButton_Click);
			this.rectangle1.CornerRadii = new Prodige.Drawing.Radii(1F, 1F);
			this.rectangle1.DrawAction = Prodige.Drawing.ShapeDrawAction.Draw;
			this.rectangle1.Enabled = false;
			this.rectangle1.Fill = new Prodige.Drawing.Styles.SolidFill(0F);
			this.rectangle1.Location = new Prodige.Drawing.Vector(2.506887F, 2.902706F);
			this.rectangle1.Size = new Prodige.Drawing.FSize(7.916485F, 7.916485F);
			stroke8.Width = 1F;
			this.rectangle1.Stroke = stroke8;
			this.Elements.AddRange(new Prodige.Drawing.Element[] {
																															 this.systemButton,
																															 this.rectangle1});
			((System.ComponentModel.ISupportInitialize)(this.systemButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();

		}

		public static void ToggleMaximize(Form form)
		{
			// Restoring returns early so the size cap is only set when maximizing.
			if (form.WindowState == FormWindowState.Maximized)
			{
				form.WindowState = FormWindowState.Normal;
				return;
			}

			// Capping the size to the working area keeps a maximized borderless form from covering
			// the taskbar.
			form.MaximumSize = SystemInformation.WorkingArea.Size;
			form.WindowState = FormWindowState.Maximized;
		}

		private void systemButton_Click(object sender, InputEventArgs e)
		{
			ToggleMaximize(GetCanvas().ParentForm);
		}
	}
}
