using System;

namespace MLCustomList
{
	/// <summary>
	/// The browse list: it shows one list of regions at a time and keeps the handlers that open
	/// a region's sub-list and queue a region.
	/// </summary>
	public class MLExplorer : MLCustomList
	{
		public void StartList(MLItemList[] items, EventHandler iconClick, EventHandler itemClick)
		{
			IconClickEventHandler = iconClick;
			ItemClickEventHandler = itemClick;
			AppendCustomList(items);
		}

		/// <summary>
		/// Shows the given list in place of the current one; null, the answer after an error box,
		/// leaves the current one.
		/// </summary>
		public void AppendCustomList(MLItemList[] items)
		{
			if (items == null) return;
			BeginUpdate();
			Items.Clear();
			Items.AddRange(items);
			EndUpdate();
		}

		/// <summary>
		/// The selected row, or null.
		/// </summary>
		public new MLItemList SelectedItem()
		{
			return base.SelectedItem as MLItemList;
		}
	}
}
