namespace LanleFen
{
	partial class MainForm
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// Disposes resources used by the form.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.backgroundWorkerDownload = new System.ComponentModel.BackgroundWorker();
			this.listDownload = new MLCustomList.MLCustomList();
			this.mlExplorer = new MLCustomList.MLExplorer();
			this.formCanvas = new Prodige.Drawing.Canvas();
			this.formBackground = new LanleFen.UIElements.FormBackground();
			this.backgroundWorkerClearMaps = new System.ComponentModel.BackgroundWorker();
			((System.ComponentModel.ISupportInitialize)(this.formBackground)).BeginInit();
			this.SuspendLayout();
			// 
			// backgroundWorkerDownload
			// 
			this.backgroundWorkerDownload.WorkerReportsProgress = true;
			this.backgroundWorkerDownload.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerDownload_DoWork);
			// 
			// listDownload
			// 
			this.listDownload.BackColor = System.Drawing.Color.White;
			this.listDownload.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.listDownload.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.listDownload.FirstLineColor = System.Drawing.Color.Gainsboro;
			resources.ApplyResources(this.listDownload, "listDownload");
			this.listDownload.FormattingEnabled = true;
			this.listDownload.IconBorderSize = 5;
			this.listDownload.IconClickEventHandler = null;
			this.listDownload.IconDefault = ((System.Drawing.Image)(resources.GetObject("listDownload.IconDefault")));
			this.listDownload.IconMouseDown = ((System.Drawing.Image)(resources.GetObject("listDownload.IconMouseDown")));
			this.listDownload.IconMouseOver = ((System.Drawing.Image)(resources.GetObject("listDownload.IconMouseOver")));
			this.listDownload.IconSubRegions = null;
			this.listDownload.ItemClickEventHandler = null;
			this.listDownload.LeftBorderSize = 5;
			this.listDownload.Name = "listDownload";
			this.listDownload.SelectedColor = System.Drawing.Color.FromArgb(178, 199, 210);
			this.listDownload.SelectedDefocusColor = System.Drawing.Color.FromArgb(178, 199, 210);
			// 
			// mlExplorer
			// 
			this.mlExplorer.BackColor = System.Drawing.Color.White;
			this.mlExplorer.FirstLineColor = System.Drawing.Color.Gainsboro;
			resources.ApplyResources(this.mlExplorer, "mlExplorer");
			this.mlExplorer.ForeColor = System.Drawing.Color.Black;
			this.mlExplorer.IconBorderSize = 5;
			this.mlExplorer.IconDefault = ((System.Drawing.Image)(resources.GetObject("mlExplorer.IconDefault")));
			this.mlExplorer.IconMouseDown = ((System.Drawing.Image)(resources.GetObject("mlExplorer.IconMouseDown")));
			this.mlExplorer.IconMouseOver = ((System.Drawing.Image)(resources.GetObject("mlExplorer.IconMouseOver")));
			this.mlExplorer.IconSubRegions = ((System.Drawing.Image)(resources.GetObject("mlExplorer.IconSubRegions")));
			this.mlExplorer.ItemHeight = 22;
			this.mlExplorer.LeftBorderSize = 5;
			this.mlExplorer.Name = "mlExplorer";
			this.mlExplorer.SelectedColor = System.Drawing.Color.FromArgb(178, 199, 210);
			this.mlExplorer.SelectedDefocusColor = System.Drawing.Color.FromArgb(178, 199, 210);
			// 
			// formCanvas
			// 
			resources.ApplyResources(this.formCanvas, "formCanvas");
			this.formCanvas.BackColor = System.Drawing.SystemColors.ScrollBar;
			this.formCanvas.Name = "formCanvas";
			this.formCanvas.Picture = this.formBackground;
			this.formCanvas.PicturePadding = new System.Drawing.Size(0, 0);
			this.formCanvas.TabStop = false;
			this.formCanvas.Resize += new System.EventHandler(this.formCanvas_Resize);
			// 
			// backgroundWorkerClearMaps
			// 
			this.backgroundWorkerClearMaps.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerClearMaps_DoWork);
			// 
			// MainForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Black;
			this.Controls.Add(this.mlExplorer);
			this.Controls.Add(this.listDownload);
			this.Controls.Add(this.formCanvas);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "MainForm";
			this.Shown += new System.EventHandler(this.MainForm_Shown);
			((System.ComponentModel.ISupportInitialize)(this.formBackground)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
