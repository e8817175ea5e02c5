/*
 * Shows a borderless, topmost translucent help dialog whose drawn content is a HelpMsgBox with a
 * title, a message and a localized "do not show again" checkbox. Each constructor builds the
 * components, hides the picture, then calls SetMessage, which lays out the view and sets the form
 * height. That resize centers the form over the client control and only then reveals the picture.
 * The checkbox is tied to the ShowAtStartup preference, which is saved on every click.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Prodige.Drawing;
using LanleFen.UIElements;
using LanleFen.UIElements.MainForm;

namespace LanleFen
{
	/// <summary>
	/// Summary description for HelpMessageBox.
	/// </summary>
	public class HelpMessageBox : TranslucentForm
	{
		/// <summary>
		/// Control the dialog is centered over on each resize. It must be non-null because
		/// CenterInClient reads its bounds.
		/// </summary>
		private Control _client;
		private HelpMsgBox helpMsgBoxView;

		private System.ComponentModel.Container components = null;

		public HelpMessageBox(Control client, string message, string title)
		{
			_client = client;
			InitializeComponent();
			Picture.Visible = false;
			SetMessage(message, title);
			InitCheckbox();
		}

		public HelpMessageBox(Control client, string message)
		{
			_client = client;
			InitializeComponent();
			Picture.Visible = false;
			// Without an explicit title, the localized APPTITLE resource is used.
			System.Resources.ResourceManager resManager = new System.Resources.ResourceManager(typeof(AppRes));
			SetMessage(message, resManager.GetString("APPTITLE"));
			InitCheckbox();
		}

		protected void InitCheckbox()
		{
			// Checked means the help is not shown at startup, so the box starts as the inverse of
			// the preference.
			helpMsgBoxView.CheckBox.Checked = !Prefs.Instance.ShowAtStartup;
			helpMsgBoxView.CheckBox.SetClickHandler(new InputEventHandler(delegate(object sender, InputEventArgs e) 
				{ 
					// Flips the stored preference instead of reading Checked, and persists it at
					// once.
					Prefs.Instance.ShowAtStartup = !Prefs.Instance.ShowAtStartup; 
					Prefs.Store();
				}));
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
					components = null;
				}
			}
			base.Dispose( disposing );
		}
		
		#region Implementation

		private void SetMessage(string message, string title)
		{			
			System.Resources.ResourceManager resManager = new System.Resources.ResourceManager(typeof(AppRes));
			// Measuring the message needs a Graphics on this form's handle, and it is disposed as
			// soon as the view is laid out.
			using (Graphics g = Graphics.FromHwnd(this.Handle))
				helpMsgBoxView.SetMessage(resManager.GetString("DONOTSHOWAGAIN"), message, title, g);

			this.Height = (int)helpMsgBoxView.Height;
		}

		#endregion



		private void InitializeComponent()
		{
			this.helpMsgBoxView = new LanleFen.UIElements.HelpMsgBox();
			((System.ComponentModel.ISupportInitialize)(this.helpMsgBoxView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// HelpMessageBox
			// 
			this.ClientSize = new System.Drawing.Size(393, 158);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "HelpMessageBox";
			this.Padding = new System.Drawing.Size(0, 0);
			this.Picture = this.helpMsgBoxView;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "MessageBox";
			this.TopMost = true;
			this.Resize += new System.EventHandler(this.HelpMessageBox_Resize);
			((System.ComponentModel.ISupportInitialize)(this.helpMsgBoxView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}

		private void HelpMessageBox_Resize(object sender, System.EventArgs e)
		{
			CenterInClient(this, _client);
			Picture.Visible = true;
		}


		public static void CenterInClient(Control target, Control client)
		{
			int left = client.Bounds.X;
			int top = client.Bounds.Y;
			int width = client.Width;
			int height = client.Height;
			if (!client.Visible)
			{
				width = SystemInformation.PrimaryMonitorSize.Width;
				height = SystemInformation.PrimaryMonitorSize.Height;
			}
			// Example: a client at (100, 50) sized 800x600 and a 393x158 target give (100 + 407/2,
			// 50 + 442/2) = (303, 271) with integer division. A hidden client keeps its own X and
			// Y but uses the primary monitor size in place of its own.
			target.Location = new System.Drawing.Point(left + (width - target.Width)/2, top + (height - target.Height)/2);
		}

	}
}
