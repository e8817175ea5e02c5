/*
 * Shows a borderless translucent message dialog whose drawn content is a MsgBox with a title, a
 * message and a button that can be enabled or disabled. Construction builds the components, hides
 * the picture, then lays out the view and sets the form height. The resulting resize centers the
 * form over the client control and reveals the picture. Unlike HelpMessageBox, it is not topmost
 * and has no preference checkbox.
 */
using System;
using System.Windows.Forms;
using Prodige.Drawing;
using System.Drawing;
using LanleFen.UIElements;
using LanleFen.UIElements.MainForm;
using System.ComponentModel;

namespace LanleFen
{
	/// <summary>
	/// Summary description for MessageBox.
	/// </summary>
	public class MessageBox : TranslucentForm
	{	
		private MsgBox msgBoxView;
		private Control _client;
		private bool _shouldClose = false;

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Uses the given title, always enables the button, and does not go through Construct.
		/// </summary>
		public MessageBox(Control client, string message, string title)
		{
			_client = client;
			InitializeComponent();
			Picture.Visible = false;
			SetMessage(message, title, true);
		}

		public MessageBox(Control client, string message)
		{
			Construct(client, message, true);
		}
		public MessageBox(Control client, string message, bool buttonEnabled)
		{
			Construct(client, message, buttonEnabled);
		}

		/// <summary>
		/// Shared setup for the constructors without a title, which take the title from the
		/// APPTITLE resource.
		/// </summary>
		public void Construct(Control client, string message, bool buttonEnabled)
		{
			_client = client;
			InitializeComponent();
			Picture.Visible = false;
			System.Resources.ResourceManager resourceManager = new System.Resources.ResourceManager(typeof(AppRes));
			SetMessage(message, resourceManager.GetString("APPTITLE"), buttonEnabled);		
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

		private void SetMessage(string message, string title, bool buttonEnabled)
		{			
			// Measuring needs a Graphics on this form's handle, and it is disposed once the view
			// has laid itself out.
			using (Graphics g = Graphics.FromHwnd(this.Handle))
				msgBoxView.SetMessage(message, title, g, buttonEnabled);

			this.Height = (int)msgBoxView.Height;
		}

		#endregion



		private void InitializeComponent()
		{
			this.msgBoxView = new LanleFen.UIElements.MsgBox();
			((System.ComponentModel.ISupportInitialize)(this.msgBoxView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// MessageBox
			// 
			this.ClientSize = new System.Drawing.Size(393, 105);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "MessageBox";
			this.Padding = new System.Drawing.Size(0, 0);
			this.Picture = this.msgBoxView;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "MessageBox";
			this.Resize += new System.EventHandler(this.MessageBox_Resize);
			((System.ComponentModel.ISupportInitialize)(this.msgBoxView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}

		private void MessageBox_Resize(object sender, System.EventArgs e)
		{
			CenterInClient(this, _client);
			Picture.Visible = true;
		}


		/// <summary>
		/// Adds half the spare width and height to the client's X and Y, and uses the primary
		/// monitor size when the client is hidden, the same as HelpMessageBox.CenterInClient.
		/// </summary>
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
			target.Location = new System.Drawing.Point(left + (width - target.Width)/2, top + (height - target.Height)/2);
		}



		#region Msgbox closing


		public delegate void DelegateClose();

		protected override void WndProc(ref Message m)
		{
			// The flag is cleared before Close so that the messages Close itself dispatches do not
			// reach this branch again.
			if (_shouldClose)
			{
				_shouldClose = false;
				Close();
			}
			base.WndProc (ref m);
		}

		#endregion
	}
}
