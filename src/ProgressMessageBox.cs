/*
 * Shows a borderless translucent window that hosts a ProgressMsgBox drawing and passes download
 * progress and the current region on to it. The caller supplies the control to center on and a
 * Tick handler. A WinForms timer, already enabled when the form is built, calls that handler every
 * 100 ms on the UI thread. The drawing stays hidden until the first Resize has centered the form
 * over the client control.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using LanleFen.UIElements;

namespace LanleFen {
	public class ProgressMessageBox : Prodige.Drawing.TranslucentForm {
		public ProgressMsgBox progressMsgBoxView;
		private IContainer components;
		
		private System.Windows.Forms.Control _client;
		private System.Windows.Forms.Timer timerProgress;
		private bool _shouldClose;
		
		/// <summary>
		/// The timer ticks through the message loop, so attaching the handler after
		/// InitializeComponent has enabled it loses no tick. The form's height is then taken from
		/// the drawing, and the int cast drops any fraction.
		/// </summary>
		public ProgressMessageBox (System.Windows.Forms.Control client, EventHandler timerTick) {
			this._client = client;
			InitializeComponent ();
			this.timerProgress.Tick += timerTick;
			this.Picture.Visible = false;
			this.Height = (int) progressMsgBoxView.Height;
		}
		
		/// <summary>
		/// components owns timerProgress, so disposing it here also stops the ticks.
		/// </summary>
		protected override void Dispose (bool disposing) {
			if ( disposing && (components != null) ) {
				components.Dispose ();
				components = null;
			}
			base.Dispose (disposing);
		}

		public void SetDownloadProgress (double percent, long seconds_remaining) {
			this.progressMsgBoxView.SetProgress (percent, seconds_remaining);
		}
		
		public void SetCurrentMap (string region_name, int region_index, int region_count) {
			this.progressMsgBoxView.SetCurrentRegion (region_name, region_index, region_count);
		}

		private void InitializeComponent () {
			this.components = new System.ComponentModel.Container ();
			this.timerProgress = new System.Windows.Forms.Timer (this.components);
			this.progressMsgBoxView = new ProgressMsgBox ();
			((System.ComponentModel.ISupportInitialize)(this.progressMsgBoxView)).BeginInit ();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit ();
			this.SuspendLayout ();
			// 
			// timerProgress
			// 
			this.timerProgress.Enabled = true;
			this.timerProgress.Interval = 100;
			// 
			// ProgressMessageBox
			// 
			this.ClientSize = new System.Drawing.Size (393, 188);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "ProgressMessageBox";
			this.Padding = new System.Drawing.Size (0, 0);
			this.Picture = this.progressMsgBoxView;
			this.ShowInTaskbar = false;
			// Manual, so Windows does not reposition the form after ProgressMessageBox_Resize has placed
			// it.
			this.StartPosition = FormStartPosition.Manual;
			this.Text = "MessageBox";
			this.Resize += new System.EventHandler (this.ProgressMessageBox_Resize);
			((System.ComponentModel.ISupportInitialize)(this.progressMsgBoxView)).EndInit ();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit ();
			this.ResumeLayout (false);
		}

		public delegate void DelegateClose ();
		
		private void ProgressMessageBox_Resize (object sender, System.EventArgs e) {
			MessageBox.CenterInClient (this, _client);
			this.Picture.Visible = true;
		}
		
		/// <summary>
		/// While _shouldClose is true, the next message of any kind clears the flag and closes the
		/// form before base handling of that message runs.
		/// </summary>
		protected override void WndProc (ref Message m) {
			if ( this._shouldClose ) {
				this._shouldClose = false;
				Close ();
			}
			base.WndProc (ref m);
		}
	}
}
