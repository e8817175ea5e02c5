using System;
using System.Drawing;
using System.ComponentModel;
using Prodige.Drawing;
using System.Windows.Forms;

namespace LanleFen
{
	public class MessageBox : TranslucentForm
	{
		private LanleFen.UIElements.MsgBox msgBoxView;
		private System.Windows.Forms.Control _client;
		private bool _shouldClose;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public delegate void DelegateClose();

		public MessageBox(Control client, string message, string title)
		{
			// _client is set before InitializeComponent because the Resize handler it wires up
			// centres against _client.
			this._client = client;
			InitializeComponent();
			// The picture stays hidden until the first Resize has positioned the form, so it is
			// never drawn at the wrong spot.
			this.Picture.Visible = false;
			SetMessage(message, title, true);			
		}

		public MessageBox(Control client, string message)
		{
			Construct(client,message, true);
		}

		public MessageBox(Control client, string message, bool buttonEnabled)
		{
			Construct(client,message,buttonEnabled);
		}

		public void Construct(Control client, string message, bool buttonEnabled)
		{
			this._client = client;
			InitializeComponent();
			this.Picture.Visible = false;

			// The title comes from the APPTITLE string in the AppRes resources.
			System.Resources.ResourceManager lRM = new System.Resources.ResourceManager(typeof(AppRes));

			SetMessage(message, lRM.GetString("APPTITLE"), buttonEnabled);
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

		#region Designer generated code
		void SetMessage(string message,string title, bool buttonEnabled)
		{
			Graphics g = Graphics.FromHwnd(this.Handle);
			msgBoxView.SetMessage(message, title, g, buttonEnabled);
			// Setting the height to fit the message raises Resize, which centres the form and
			// shows the picture.
			this.Height = (int)msgBoxView.Height;
		}

		private void InitializeComponent()
		{
			this.msgBoxView = new LanleFen.UIElements.MsgBox();
			((System.ComponentModel.ISupportInitialize)(this.msgBoxView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// Form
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
			// 
			// msgBoxView
			// 
			((System.ComponentModel.ISupportInitialize)(this.msgBoxView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion		

		private void MessageBox_Resize(object sender, System.EventArgs e)
		{
			MessageBox.CenterInClient(this, _client);

			// Render the contents only after position has been set.
			this.Picture.Visible = true;
		}

		/// <summary>
		/// Static that will center of Control
		/// </summary>
		/// <param name="target"></param>
		/// <param name="client"></param>
		public static void CenterInClient(Control target, Control client)
		{
			int clientX, clientY, clientWidth, clientHeight;

			clientX = client.Bounds.X;
			clientY = client.Bounds.Y;
			clientWidth = client.Width;
			clientHeight = client.Height;

			// if ontop form is not visible use full screen attributes
			if (!client.Visible)
			{
				Size scSize = SystemInformation.PrimaryMonitorSize;
				clientWidth = scSize.Width;
				clientHeight = SystemInformation.PrimaryMonitorSize.Height;
			}

			target.Location = new Point(clientX + (clientWidth - target.Width)/2,
				clientY + (clientHeight -  target.Height)/2);
		}

		protected override void WndProc(ref Message m)
		{
			// Because the form cannot be closed from inside the
			// MsgBox, it is closed here
			if (_shouldClose) 
			{
				_shouldClose = false;
				this.Close();
			}
			base.WndProc (ref m);
		}
	}
}
