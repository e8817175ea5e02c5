using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Prodige.Drawing;
using LanleFen.UIElements;

namespace LanleFen
{
	/// <summary>
	/// A question with two answers, built like MessageBox around a DialogBox view.
	/// </summary>
	public class DialogBoxCtrl : TranslucentForm
	{
		private DialogBox dialogBoxView;
		private Control _client;

		/// <summary>
		/// _client is stored before the Height change, which raises Resize, whose handler centers
		/// against _client.
		/// </summary>
		public DialogBoxCtrl(Control client, string message, string title, string okLabel, string cancelLabel)
		{
			_client = client;
			InitializeComponent();
			Picture.Visible = false;
			using (Graphics g = Graphics.FromHwnd(this.Handle))
				dialogBoxView.SetMessage(message, title, okLabel, cancelLabel, g);
			this.Height = (int)dialogBoxView.Height;
		}

		/// <summary>
		/// True after OK, false after Cancel.
		/// </summary>
		public bool GetResult()
		{
			return dialogBoxView._dialogResult;
		}

		private void InitializeComponent()
		{
			this.dialogBoxView = new LanleFen.UIElements.DialogBox();
			((System.ComponentModel.ISupportInitialize)(this.dialogBoxView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// DialogBoxCtrl
			// 
			this.ClientSize = new System.Drawing.Size(393, 105);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "DialogBoxCtrl";
			this.Padding = new System.Drawing.Size(0, 0);
			this.Picture = this.dialogBoxView;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "DialogBox";
			this.Resize += new System.EventHandler(this.DialogBoxCtrl_Resize);
			((System.ComponentModel.ISupportInitialize)(this.dialogBoxView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
		}

		private void DialogBoxCtrl_Resize(object sender, System.EventArgs e)
		{
			MessageBox.CenterInClient(this, _client);
			Picture.Visible = true;
		}
	}
}
