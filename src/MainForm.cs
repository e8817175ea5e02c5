/*
 * Drives a window where the user browses regions in a tree, collects the ones they can download
 * into a second list, then copies them to a memory card or wipes the card's map data. Region data,
 * card access and transfers go through MLAPI; any nonzero code from it is turned into a message
 * box by HandleMLAPIErrors. Downloads run on a background worker that walks the list and publishes
 * its progress under _lock, while a timer callback in the progress box reads that state on the UI
 * thread. Download, OnCancelDownloadClick and the worker meet through _cancelDownload,
 * _downloadError and the auto-reset _downloadEvent.
 */
using System;
using Prodige.Drawing;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.ComponentModel;
using MLCustomList;
using LanleFen.UIElements;
using static LanleFen.MLAPI;

namespace LanleFen
{
	public partial class MainForm : Form
	{
		MessageBox _msgBox = null;
		ProgressMessageBox _progressMsgBox = null;
		/// <summary>
		/// Guards _currentRegion, _currentRegionIndex, _downloadedBytes and _cancelDownload, which
		/// the download worker writes while the progress callback reads them.
		/// </summary>
		object _lock = new object();
		System.Threading.EventWaitHandle _downloadEvent =
			new System.Threading.EventWaitHandle(false, System.Threading.EventResetMode.AutoReset);
		ResourceManager _res;
		/// <summary>
		/// Free space on the card in kb as last reported by MLAPI.GetKbAvailable; it is refreshed
		/// before each download and after it finishes.
		/// </summary>
		int _mmcKbAvailable;

		RegionInfo _currentRegion;
		/// <summary>
		/// Bytes of the regions fully copied in the current run; the bytes of the region still in
		/// transfer are added from MLAPI at read time.
		/// </summary>
		ulong _downloadedBytes;
		int _downloadError;
		int _clearMapsError;
		DateTime _downloadStartTime;
		int _currentRegionIndex;
		bool _cancelDownload;
		/// <summary>
		/// Counts progress ticks so the remaining-time estimate is recomputed only on every tenth
		/// one.
		/// </summary>
		int _remainingTimeUpdateSkip;
		long _lastSecondsRemaining;
		
		private System.ComponentModel.BackgroundWorker backgroundWorkerDownload;
		private MLCustomList.MLCustomList listDownload;
		private Prodige.Drawing.Canvas formCanvas;
		private MLCustomList.MLExplorer mlExplorer;
		private LanleFen.UIElements.FormBackground formBackground;
		private System.ComponentModel.BackgroundWorker backgroundWorkerClearMaps;
		
		public MainForm()
		{
			System.Threading.Thread.CurrentThread.Priority = System.Threading.ThreadPriority.AboveNormal;
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			
			System.Threading.Thread.CurrentThread.Priority = System.Threading.ThreadPriority.Normal;
			
			// splash screen
			Splash.ShowSplash();
			
			// set window title
			_res = new ResourceManager(typeof(AppRes));
			this.Text = _res.GetString("APPTITLE");
						
			// stretch form to fit the screen
			formBackground.FitToCanvas();
			
			// show help if set in preferences
			Prefs.Load();
			if (Prefs.Instance.ShowAtStartup) {
				HelpMessageBox helpMsgBox = new HelpMessageBox(this, _res.GetString("APPHELP"));
				helpMsgBox.ShowDialog();
			}
			
			// init top regions
			if (InitTopRegions() < 0) Environment.Exit(-1);

			// show SD usage status
			HandleMLAPIErrors(MLAPI.InitCard());
			_mmcKbAvailable = MLAPI.GetKbAvailable();
			UpdateSDStatus();
			
			// attach events callbacks
			listDownload.IconClickEventHandler = delegate(object sender, EventArgs e) {
				listDownload.Items.RemoveAt(listDownload.SelectedIndex);
				UpdateSDStatus();
			};
			formBackground.deleteButton.Click += delegate(object sender, InputEventArgs e) {
				int error = MLAPI.InitCard();
				
				// EMMCNOTINIT is reported as a card error here, whereas HandleMLAPIErrors shows it
				// as an unknown error.
				if (error == MLAPI.EMMCINVALID || error == MLAPI.EMMCNOTINIT || error == MLAPI.EMMCNOTPRESENT) {
					_msgBox = new MessageBox(this, _res.GetString("EMMC"));
					_msgBox.ShowDialog(this);
				} else {
					DialogBoxCtrl dbox = new DialogBoxCtrl(this,
					                                       _res.GetString("DELETEMAPSQUESTION"),
					                                       _res.GetString("APPTITLE"),
					                                       _res.GetString("YES"),
					                                       _res.GetString("NO"));
					dbox.ShowDialog(this);
					
					if (dbox.GetResult()) {
						_msgBox = new MessageBox(this,
						                         _res.GetString("DELETINGMAPS"),
						                         false);
						// The worker must start before the box opens, because ShowDialog blocks,
						// and after the box exists, because the worker closes this box when it is
						// done.
						backgroundWorkerClearMaps.RunWorkerAsync();
						
						_msgBox.ShowDialog(this);
						// The worker's error is shown here, on this thread, once its box has closed.
						HandleMLAPIErrors(_clearMapsError);
					}
				}
			};
			formBackground.downloadButton.Click += delegate(object sender, InputEventArgs e) {
				Download();
			};
		}
		
		private void Download()
		{
			if (listDownload.Items.Count < 1) {
				_msgBox = new MessageBox(this, _res.GetString("ENOMAPSSELECTED"));
				_msgBox.ShowDialog(this);
				return;
			}
			
			// Any MLAPI error aborts after its box has been shown, because HandleMLAPIErrors
			// returns DialogResult.None only for EOK.
			if (HandleMLAPIErrors(MLAPI.InitCard()) != DialogResult.None) return;
			
			_mmcKbAvailable = MLAPI.GetKbAvailable();
			UpdateSDStatus();
			// Example: three regions totalling 2,000,000 kb with 1,500,000 kb free stops here
			// before any transfer starts.
			if (DownloadSizeKb() > _mmcKbAvailable || _mmcKbAvailable == 0) {
				_msgBox = new MessageBox(this, _res.GetString("ENOTENOUGHSPACE"));
				_msgBox.ShowDialog(this);
				return;
			}
			
			if (backgroundWorkerDownload.IsBusy) return;
			
			_progressMsgBox = new ProgressMessageBox(this,
				delegate (object sender, EventArgs e) {
					const int updateInterval = 10;
					double progress = 1.0f;
					// The total is turned back into bytes so it can be compared with byte counts;
					// a zero total returns before the division below.
					ulong size = 1024 * (ulong)DownloadSizeKb();
					
					// return if too early
					if (size == 0) return;
					
					MLAPI.GetLastBytesDownloaded();
					
					DateTime currentTime;
					string regionName;
					ulong elapsedSeconds;
					int regionIndex = 1;
					long secondsRemaining;
					
					lock (_lock) {
						currentTime = DateTime.Now;
						regionName = _currentRegion.name;
						regionIndex = _currentRegionIndex;
						// Progress is the finished regions' bytes plus the bytes of the region in
						// transfer, over the whole selection. Example: 300 MB done plus 100 MB in
						// flight out of 800 MB gives 0.5.
						progress = (double)(_downloadedBytes +
						            	MLAPI.GetLastBytesDownloaded()) / size;
					}
					
					// Elapsed whole seconds since the worker started.
					elapsedSeconds = (ulong)(currentTime.Ticks - _downloadStartTime.Ticks)
					                 / (ulong)TimeSpan.TicksPerSecond;
					
					if (_remainingTimeUpdateSkip % updateInterval == 0) {
						// Remaining time assumes a steady rate: elapsed/progress - elapsed.
						// Example: progress 0.25 after 60 s gives 240 - 60 = 180 s; with no
						// progress yet it is -1, which the box gets in the same way as the -1 set
						// before the start.
						secondsRemaining = progress != 0 ? (long)(1/progress*elapsedSeconds - elapsedSeconds) : -1;
					} else {
						secondsRemaining = _lastSecondsRemaining;
					}
					
					_lastSecondsRemaining = secondsRemaining;
					
					_progressMsgBox.SetDownloadProgress(progress, secondsRemaining);
					
					_progressMsgBox.SetCurrentMap(regionName,
					                              regionIndex,
					                              listDownload.Items.Count);
					
					_remainingTimeUpdateSkip++;
				});
			
			_progressMsgBox.progressMsgBoxView.cancelButton.Click +=
				delegate(object sender, InputEventArgs e) {
					OnCancelDownloadClick();
				};

			_progressMsgBox.SetCurrentMap(_res.GetString("CHECKINGFORMAPS"), 0, 0);
			_progressMsgBox.SetDownloadProgress(0, -1);
				
			// A cancel confirmed after the last run had ended is dropped here, with the signal
			// that run left.
			_cancelDownload = false;
			_downloadEvent.Reset();
			backgroundWorkerDownload.RunWorkerAsync();
			
			// Blocks until the worker or a confirmed cancel closes the box; only then is
			// _downloadError read and the selection cleared.
			_progressMsgBox.ShowDialog(this);
			listDownload.Items.Clear();
			
			string result_str;
			switch (_downloadError)
			{
			case MLAPI.EOK:
				result_str = _res.GetString("DOWNLOADSUCCESS");
				break;
			case MLAPI.EDOWNLOADCANCELED:
				result_str = _res.GetString("DOWNLOADCANCELLED");
				break;
			default:
				result_str = _res.GetString("DOWNLOADFAIL");
				break;
			}
			_msgBox = new MessageBox(this, result_str);
			_msgBox.ShowDialog(this);
			
			_mmcKbAvailable = MLAPI.GetKbAvailable();
			UpdateSDStatus();
		}
		
		private void OnCancelDownloadClick()
		{
			DialogBoxCtrl dbox = new DialogBoxCtrl(this,
				_res.GetString("CANCELDOWNLOADQUESTION"),
				_res.GetString("APPTITLE"),
				_res.GetString("YES"),
				_res.GetString("NO"));
			dbox.ShowDialog(this);
			
			// The flag stops the worker before its next region, and MLAPI.CancelDownload acts on
			// the transfer under way. The worker skips closing the box when the flag is set, so it
			// is closed here, and WaitOne holds this thread until the worker has left its loop and
			// set the event.
			if (dbox.GetResult()) {
				lock(_lock) {
					_cancelDownload = true;
					MLAPI.CancelDownload();
				}
				
				if (_progressMsgBox != null) _progressMsgBox.Close();
				_downloadEvent.WaitOne();
			}
		}
		
		// return download size in kb
		private float DownloadSizeKb()
		{
			ulong download_size = 0;
			
			foreach (MLItemList itemList in listDownload.Items) {
				RegionInfo region = (RegionInfo)itemList.tag;
				
				download_size += region.byteSize;
			}
			
			return (int)(download_size / 1024);
		}
		
		void UpdateSDStatus()
		{
			formBackground.UpdateSDStatus((int)DownloadSizeKb(), _mmcKbAvailable);
		}
		
		/// <summary>
		/// Builds one button per top-level region, marking the one whose id matches the first
		/// region's, and fills the explorer with the first region's children. Returns -1 when the
		/// region query fails, else 0.
		/// </summary>
		int InitTopRegions()
		{
			RegionInfo[] regionsArray = RegionsArray(0);
			if (regionsArray == null) return -1;

			// The icon click copies the explorer's selected item into the download list, refusing
			// an item the list already contains.
			EventHandler iconClick = delegate(object sender, EventArgs e)
			{
				MLItemList selectedItem = mlExplorer.SelectedItem();
				
				if (listDownload.Items.Contains(selectedItem)) {
					_msgBox = new MessageBox(this, _res.GetString("EMAPDUPLICATE"));
					_msgBox.ShowDialog(this);
					return;
				} else if (selectedItem != null) {
					listDownload.Items.Add(selectedItem);
					UpdateSDStatus();
				}			
			};
			
			// The item click appends the selected region's children to the explorer, which lets
			// the user go down the tree.
			EventHandler itemClick = delegate(object sender, EventArgs e)
			{
				MLItemList selectedItem = mlExplorer.SelectedItem();
				if (selectedItem != null) {
					RegionInfo region = (RegionInfo)selectedItem.tag;
					mlExplorer.AppendCustomList(ItemListArray(region));
				}
			};

			foreach (var region in regionsArray) {				
				// Each button reloads the explorer from its own region, reusing the same icon and
				// item handlers.
				InputEventHandler onClick = delegate(object sender, InputEventArgs e) {
					TopRegionButton button = (TopRegionButton)sender;
					MLItemList[] menuListChild = ItemListArray(button.Region);
					mlExplorer.StartList(menuListChild, iconClick, itemClick);
				};

				formBackground.AddRegionButton(region, onClick, (region.id == regionsArray[0].id));
			}
			
			MLItemList[] menuList = ItemListArray(regionsArray[0]);
			mlExplorer.StartList(menuList, iconClick, itemClick);
			
			return 0;
		}
		
		/// <summary>
		/// Re-fits the background to the canvas, then places both lists inside the areas it reports
		/// and gives the form the background's window region.
		/// </summary>
		void formCanvas_Resize(object sender, EventArgs e)
		{
			formBackground.FitToCanvas();
			mlExplorer.Bounds = formBackground.GetBrowseListBounds();
			listDownload.Bounds = formBackground.GetDownloadListBounds();
			this.Region = formBackground.GetRegion();
		}
		
		/// <summary>
		/// Queries the children of parentRegionId (0 means the top level) in the language from
		/// LANGCODE and unmarshals them into an array sized by MLAPI.GetRegionsNum. Returns null
		/// after showing the error if either call fails. Only child levels are sorted; the top
		/// level keeps MLAPI's order.
		/// </summary>
		RegionInfo[] RegionsArray(uint parentRegionId)
		{
			if (HandleMLAPIErrors(MLAPI.QueryRegions(parentRegionId, _res.GetString("LANGCODE"))) != DialogResult.None) { 
				return null;
			}
			
			RegionInfo[] regionsArray = new RegionInfo[MLAPI.GetRegionsNum()];
			if (HandleMLAPIErrors(MLAPI.UnmarshallRegions(regionsArray, regionsArray.Length)) != DialogResult.None) return null;

			// sort alphabetically
			if (parentRegionId != 0) {
				Array.Sort(regionsArray, MLAPI.CompareRegionsAZ);
			}
			
			return regionsArray;
		}

		/// <summary>
		/// Converts a region's children into list items with the wait cursor shown, restoring the
		/// cursor on both exits. Only downloadable regions get an add icon and a size suffix, and
		/// each item's tag keeps its RegionInfo for the size sum and the worker.
		/// </summary>
		MLItemList[] ItemListArray(RegionInfo parentRegion)
		{
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			
			RegionInfo[] regionsArray = RegionsArray(parentRegion.id);
			
			if (regionsArray == null) {
				this.Cursor = System.Windows.Forms.Cursors.Default;
				return null;
			}
			
			MLItemList[] itemListArray = new MLItemList[regionsArray.Length];

			for (int i = 0; i < itemListArray.Length; i++) {
				itemListArray[i] = new MLItemList();
				itemListArray[i].showIcon = (regionsArray[i].canDownload != 0);
				itemListArray[i].hasSubRegions = (regionsArray[i].hasSubRegions != 0);
				itemListArray[i].text = regionsArray[i].name;
				if (regionsArray[i].canDownload != 0) {
					itemListArray[i].text += " (" + AppHelpers.format_byte_size(regionsArray[i].byteSize) +
					                " " + _res.GetString("MB") + ")";
				}
				itemListArray[i].tag = regionsArray[i];
			}
			
			this.Cursor = System.Windows.Forms.Cursors.Default;
			
			return itemListArray;
		}
		
		/// <summary>
		/// Resets the shared counters before the loop so a new run never starts from the last run's
		/// totals.
		/// </summary>
		void backgroundWorkerDownload_DoWork(object sender, DoWorkEventArgs e)
		{
			_downloadError = 0;
			_downloadedBytes = 0;
			
			_downloadStartTime = DateTime.Now;
			_currentRegionIndex = 0;
			_remainingTimeUpdateSkip = 0;
			
			foreach (MLItemList itemList in listDownload.Items) {
				// Cancellation is checked only between regions; a region already in transfer is
				// stopped through MLAPI.CancelDownload instead.
				if (_cancelDownload) {
					_downloadError = MLAPI.EDOWNLOADCANCELED;
					break;
				}
				
				lock (_lock) {
					_currentRegion = (RegionInfo)itemList.tag;
					_currentRegionIndex++;
				}
				
				_downloadError = MLAPI.DoMMCTransfer(_currentRegion.id);
				if (_downloadError != MLAPI.EOK) break;
				
				lock (_lock) {
					// Bytes are counted only after a region's transfer returns EOK, so a failed
					// region adds nothing.
					_downloadedBytes += _currentRegion.byteSize;
				}
			}
			
			// The box can be closed only once ShowDialog has made it modal, so the worker polls
			// once a second until then and closes it through BeginInvoke on the box's own thread.
			if (_progressMsgBox != null && !_cancelDownload) {
				while (!_progressMsgBox.Modal) System.Threading.Thread.Sleep(1000);
				_progressMsgBox.BeginInvoke(new ProgressMessageBox.DelegateClose(_progressMsgBox.Close));
			}
			
			// Releases the WaitOne in OnCancelDownloadClick, also when the cancel is confirmed after
			// the run has ended. The handle is auto-reset, so each Set frees one wait.
			_downloadEvent.Set();
			
			lock (_lock)
			{
				_downloadedBytes = 0;
				_cancelDownload = false;
			}
		}

		void MainForm_Shown(object sender, EventArgs e)
		{
			Splash.CloseSplash();
			this.Activate();
		}
		
		/// <summary>
		/// Returns DialogResult.None for EOK; otherwise shows a top-most box picked by the error
		/// code and returns that box's result, which callers treat as failure.
		/// </summary>
		public DialogResult HandleMLAPIErrors(int error)
		{
			if (error == MLAPI.EOK) return DialogResult.None;
			
			switch (error)
			{
			case MLAPI.EREGNOINTERNET:
				_msgBox = new MessageBox(this, _res.GetString("EINTERNET"));
				break;
			case MLAPI.EMMCINVALID:
			case MLAPI.EMMCNOTPRESENT:
				_msgBox = new MessageBox(this, _res.GetString("EMMC"));
				break;
			default:
				_msgBox = new MessageBox(this, _res.GetString("EUNKNOWN"));
				break;
			}
			
			_msgBox.TopMost = true;
			
			return _msgBox.ShowDialog();
		}

		/// <summary>
		/// Removes map data only if the card initialises, keeps the first failing code for the UI
		/// thread, refreshes free space, then closes the waiting box through BeginInvoke.
		/// </summary>
		void backgroundWorkerClearMaps_DoWork(object sender, DoWorkEventArgs e)
		{
			_clearMapsError = MLAPI.InitCard();
			if (_clearMapsError == MLAPI.EOK) _clearMapsError = MLAPI.RemoveMapData();
			
			_mmcKbAvailable = MLAPI.GetKbAvailable();
			UpdateSDStatus();
			
			if (_msgBox != null) _msgBox.BeginInvoke(new MessageBox.DelegateClose(_msgBox.Close));
		}
	}
}
