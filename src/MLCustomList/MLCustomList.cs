/*
 * Draws each row of a ListBox itself: striped or selected background, the row's icon at the right
 * edge, a sub-region glyph left of it, and the text ellipsized into the space that is left. Mouse
 * handlers keep three fields that OnDrawItem reads to pick the icon image. A press records the row
 * and whether it hit the icon. A release on that same row with the left button selects the row,
 * then calls the icon handler or, for rows with sub-regions, the row handler.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MLCustomList
{
	/// <summary>
	/// An owner-drawn list of MLItemList rows, each with an icon at its right edge when it has
	/// one. A click on a row's icon calls IconClickEventHandler; a click elsewhere on a row with
	/// sub-regions calls ItemClickEventHandler.
	/// </summary>
	public class MLCustomList : ListBox
	{
		/// <summary>
		/// -1 when no row's icon is under the pointer; otherwise the row whose icon gets the hover
		/// or pressed image.
		/// </summary>
		private int _iconOverIndex = -1;
		/// <summary>
		/// Row under the pointer at the last press, -1 when the press missed every row; OnMouseUp
		/// acts only when the release falls on this same row.
		/// </summary>
		private int _pressedIndex = -1;
		/// <summary>
		/// True only when the last press landed inside a row's icon; every release clears it.
		/// </summary>
		private bool _iconPressed;

		public MLCustomList()
		{
			// Every row gets the fixed ItemHeight and is painted only by OnDrawItem.
			this.DrawMode = DrawMode.OwnerDrawFixed;
		}

		public Color FirstLineColor { get; set; }
		public Color SelectedColor { get; set; }
		public Color SelectedDefocusColor { get; set; }
		public int LeftBorderSize { get; set; }
		public int IconBorderSize { get; set; }
		public Image IconDefault { get; set; }
		public Image IconMouseOver { get; set; }
		public Image IconMouseDown { get; set; }
		public Image IconSubRegions { get; set; }
		public EventHandler IconClickEventHandler { get; set; }
		public EventHandler ItemClickEventHandler { get; set; }

		/// <summary>
		/// Where the row's icon stands, or an empty rectangle when it shows none.
		/// </summary>
		private Rectangle IconBounds(int index)
		{
			MLItemList item = Items[index] as MLItemList;
			// Rectangle.Empty contains no point, so the mouse handlers never see an icon on such
			// rows.
			if (item == null || !item.showIcon || IconDefault == null) return Rectangle.Empty;
			Rectangle row = GetItemRectangle(index);
			// Example: row 0..200 wide, Top 20, Height 24, IconBorderSize 4, 16x16 icon gives X
			// 180 and Y 24. The other icon images are drawn at IconDefault's size.
			return new Rectangle(row.Right - IconBorderSize - IconDefault.Width,
			                     row.Top + (row.Height - IconDefault.Height) / 2,
			                     IconDefault.Width, IconDefault.Height);
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			// ListBox can raise DrawItem with index -1, for instance when the list is empty.
			if (e.Index < 0 || e.Index >= Items.Count) return;
			MLItemList item = Items[e.Index] as MLItemList;
			bool selected = (e.State & DrawItemState.Selected) != 0;
			Color back;
			// Selected rows depend on focus; unselected rows alternate, so row 0 gets
			// FirstLineColor and row 1 BackColor.
			if (selected)
				back = Focused ? SelectedColor : SelectedDefocusColor;
			else
				back = e.Index % 2 == 0 ? FirstLineColor : BackColor;
			using (Brush brush = new SolidBrush(back))
				e.Graphics.FillRectangle(brush, e.Bounds);

			// Where the text must end; moves left as the icon and glyph take room.
			int right = e.Bounds.Right - IconBorderSize;
			Rectangle icon = IconBounds(e.Index);
			if (!icon.IsEmpty)
			{
				Image image = IconDefault;
				// The pressed image needs the press on an icon and the pointer still on this row's
				// icon; missing images fall back to hover, then default.
				if (e.Index == _iconOverIndex)
					image = (_iconPressed && IconMouseDown != null) ? IconMouseDown : (IconMouseOver ?? IconDefault);
				e.Graphics.DrawImage(image, icon);
				// Continuing the example: icon.Left 180 gives right 176.
				right = icon.Left - IconBorderSize;
			}
			if (item != null && item.hasSubRegions && IconSubRegions != null)
			{
				// An 8-wide glyph then spans 168 to 176 and the text ends at 168.
				right -= IconSubRegions.Width;
				e.Graphics.DrawImage(IconSubRegions, right,
				                     e.Bounds.Top + (e.Bounds.Height - IconSubRegions.Height) / 2,
				                     IconSubRegions.Width, IconSubRegions.Height);
			}

			Rectangle textBounds = new Rectangle(e.Bounds.Left + LeftBorderSize, e.Bounds.Top,
			                                     right - e.Bounds.Left - LeftBorderSize, e.Bounds.Height);
			TextRenderer.DrawText(e.Graphics, Items[e.Index].ToString(), Font, textBounds, ForeColor,
			                      TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			int index = IndexFromPoint(e.Location);
			// Repaints only when the hovered icon changes, not on every move.
			int over = (index >= 0 && IconBounds(index).Contains(e.Location)) ? index : -1;
			if (over != _iconOverIndex)
			{
				_iconOverIndex = over;
				Invalidate();
			}
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			_iconOverIndex = -1;
			Invalidate();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			_pressedIndex = IndexFromPoint(e.Location);
			_iconPressed = _pressedIndex >= 0 && IconBounds(_pressedIndex).Contains(e.Location);
			Invalidate();
		}

		/// <summary>
		/// A press and release on the same row selects it, then calls the icon's or the row's
		/// handler with this list as sender.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			int index = IndexFromPoint(e.Location);
			// Both the press and the release must be inside an icon; the same-row test follows.
			bool onIcon = _iconPressed && index >= 0 && IconBounds(index).Contains(e.Location);
			_iconPressed = false;
			Invalidate();
			// Releases off every row, on another row, or with any button but the left fire
			// nothing.
			if (index < 0 || index != _pressedIndex || e.Button != MouseButtons.Left) return;
			// Selection is set before a handler runs, so the handler sees this row as selected.
			SelectedIndex = index;
			MLItemList item = Items[index] as MLItemList;
			// A row without sub-regions, clicked outside its icon, calls no handler.
			if (onIcon)
			{
				if (IconClickEventHandler != null) IconClickEventHandler(this, EventArgs.Empty);
			}
			else if (item != null && item.hasSubRegions)
			{
				if (ItemClickEventHandler != null) ItemClickEventHandler(this, EventArgs.Empty);
			}
		}
	}
}
