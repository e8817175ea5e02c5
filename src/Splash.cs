/*
 * Shows a borderless 300x100 window centered on the screen with the title from resources.
 * ShowSplash makes it and paints it at once; CloseSplash closes it and drops the reference, so a
 * second call, or one with no splash shown, does nothing.
 */
using System.Drawing;
using System.Windows.Forms;

namespace LanleFen
{
	/// <summary>
	/// A small borderless window with the program's title, shown while the main window is built.
	/// </summary>
	public class Splash : Form
	{
		private static Splash _splash;

		private Splash()
		{
			System.Resources.ResourceManager resManager = new System.Resources.ResourceManager(typeof(AppRes));
			Label title = new Label();
			title.Dock = DockStyle.Fill;
			title.Font = new Font("Tahoma", 16F);
			title.ForeColor = Color.White;
			title.Text = resManager.GetString("APPTITLE");
			title.TextAlign = ContentAlignment.MiddleCenter;
			this.BackColor = Color.FromArgb(0, 69, 106);
			this.Controls.Add(title);
			this.FormBorderStyle = FormBorderStyle.None;
			this.ShowInTaskbar = false;
			this.Size = new Size(300, 100);
			this.StartPosition = FormStartPosition.CenterScreen;
		}

		public static void ShowSplash()
		{
			_splash = new Splash();
			_splash.Show();
			// Refresh paints now, so the title shows before the message loop runs.
			_splash.Refresh();
		}

		public static void CloseSplash()
		{
			if (_splash != null)
			{
				_splash.Close();
				_splash = null;
			}
		}
	}
}
