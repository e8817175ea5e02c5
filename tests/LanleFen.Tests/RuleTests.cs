/*
 * Tests for the rules behind what a user does: text formatting, anchored and flow layout,
 * message-box measuring, progress lines, error messages, stored preferences and list clicks. Most
 * tests build elements directly and compare their computed bounds or texts. Private parts are read
 * through Ui.Field. The error and preference tests first call Ui.NewWorld, which sets the mlapi
 * environment variables and the working folder. The error test then runs the main window through
 * Ui.Run, where modal boxes are answered by answers queued beforehand.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LanleFen.UIElements;
using LanleFen.UIElements.MainForm;
using MLCustomList;
using Prodige.Drawing;
using Xunit;
using Rectangle = Prodige.Drawing.Rectangle;

namespace LanleFen.Tests
{
	/// <summary>The rules, branches and error paths behind what a user does.</summary>
	public class RuleTests
	{
		/// <summary>
		/// Builds a rectangle at a given place and size. Its Tag holds the anchor that the layout
		/// engine reads; with no anchor, the layout leaves the rectangle where it is, as the loose
		/// box below shows.
		/// </summary>
		static Rectangle Box(float x, float y, float width, float height, LayoutAnchor anchor = null)
		{
			return new Rectangle { Location = new Vector(x, y), Size = new FSize(width, height), Tag = anchor };
		}

		[Fact]
		public void Sizes_are_cut_to_one_decimal_and_times_leave_out_zero_parts()
		{
			// 3670016 bytes is 3.5 × 1048576, so this prints 3.5. 2.96 prints 2.9, so the extra
			// digit is cut off, not rounded. 3725 seconds is 3600 + 120 + 5. Exactly one hour
			// keeps a trailing space and drops the zero minutes and seconds, while zero time still
			// says "0 seconds".
			Assert.Equal("3.5", AppHelpers.format_byte_size(3670016));
			Assert.Equal("2.9", AppHelpers.format_double(2.96));
			Assert.Equal("1 hours 2 minutes 5 seconds", AppHelpers.format_time_span(3725));
			Assert.Equal("1 hours ", AppHelpers.format_time_span(3600));
			Assert.Equal("0 seconds", AppHelpers.format_time_span(0));
		}

		[Fact]
		public void An_anchor_refuses_to_scale_a_size_that_both_its_edges_fix()
		{
			// The first four flags fix the left, top, right and bottom edges, and the last two
			// scale width and height. Fixing both left and right while also scaling the width must
			// throw exactly Exception, as must fixing top and bottom while scaling the height.
			Assert.Throws<Exception>(() => new LayoutAnchor(true, false, true, false, true, false));
			Assert.Throws<Exception>(() => new LayoutAnchor(false, true, false, true, false, true));
			LayoutAnchor scaled = new LayoutAnchor(true, true, false, false, true, true);
			Assert.True(scaled.ScaleWidth && scaled.ScaleHeight);
		}

		[Fact]
		public void The_layout_keeps_anchored_distances_and_scales_the_rest()
		{
			Picture container = new Picture();
			Rectangle left = Box(10, 10, 20, 20, new LayoutAnchor(true, true, false, false));
			Rectangle right = Box(70, 10, 20, 20, new LayoutAnchor(false, true, true, false));
			Rectangle stretched = Box(10, 40, 80, 20, new LayoutAnchor(true, true, true, false));
			Rectangle scaled = Box(40, 70, 20, 10, new LayoutAnchor(false, false, false, false, true, true));
			Rectangle loose = Box(0, 0, 5, 5);
			container.Elements.AddRange(new Element[] { left, right, stretched, scaled, loose });

			// The container grows from 100×100 to 200×50. The right box keeps its 10 from the
			// right edge, so it lands at 200 − 10 − 20 = 170. The stretched box keeps 10 on each
			// side, giving a width of 180. The scaled box is multiplied by 2 across and 0.5 down:
			// (40,70,20,10) becomes (80,35,40,5).
			new LayoutEngine().Layout(new FRectangle(0, 0, 100, 100), new FRectangle(0, 0, 200, 50), container);

			Assert.Equal(new FRectangle(10, 10, 20, 20), left.Bounds);
			Assert.Equal(new FRectangle(170, 10, 20, 20), right.Bounds);
			Assert.Equal(new FRectangle(10, 40, 180, 20), stretched.Bounds);
			Assert.Equal(new FRectangle(80, 35, 40, 5), scaled.Bounds);
			Assert.Equal(new FRectangle(0, 0, 5, 5), loose.Bounds);
		}

		[Fact]
		public void A_flow_container_splits_its_width_evenly_between_spaces()
		{
			// The width of 100 less two gaps of 5 leaves 90, giving three cells of 30 at x = 10,
			// 45 and 80. Each cell takes the container's full height of 20.
			FlowLayoutContainer flow = new FlowLayoutContainer(5, true);
			Rectangle[] cells = { Box(0, 0, 1, 1), Box(0, 0, 1, 1), Box(0, 0, 1, 1) };
			flow.Elements.AddRange(cells);
			flow.Bounds = new FRectangle(10, 0, 100, 20);
			Assert.Equal(new[] { 10f, 45f, 80f }, cells.Select(c => c.Left));
			Assert.All(cells, c => Assert.Equal(new FSize(30, 20), c.Size));

			// Cells added with their sizes are laid out by them, the last one filling the rest.
			FlowLayoutContainer sized = new FlowLayoutContainer(5, true);
			Rectangle first = Box(0, 0, 1, 1), last = Box(0, 0, 1, 1);
			// With a default SizeInfo the first cell gets width 0. The last cell then starts at
			// the container's left, 10, with no gap, and takes all 100.
			sized.AddElement(first, new FlowLayoutContainer.SizeInfo());
			sized.AddElement(last, new FlowLayoutContainer.SizeInfo());
			sized.Bounds = new FRectangle(10, 0, 100, 20);
			Assert.Equal(new FRectangle(10, 0, 0, 20), first.Bounds);
			Assert.Equal(new FRectangle(10, 0, 100, 20), last.Bounds);
		}

		[Fact]
		public void The_chrome_without_resizing_hides_its_grip_and_still_lays_out_its_tabs()
		{
			FormBackground fixedSize = new FormBackground(false);
			// Passing false builds the chrome without resizing. The region button is added with a
			// null second argument.
			fixedSize.AddRegionButton(new MLAPI.RegionInfo { id = 1, name = "Europe" }, null, true);
			fixedSize.Bounds = new FRectangle(0, 0, 800, 600);
			// The grip is hidden, yet the background still spans the full 800, compared to one
			// decimal place.
			Assert.False(Ui.Field<Element>(fixedSize, "sizer").Visible);
			Assert.Equal(800, Ui.Field<Element>(fixedSize, "backgroundRect").Width, 1);
		}

		[Fact]
		public void The_boxes_lay_themselves_out_around_the_measured_message()
		{
			const string message = "A message long enough to take more than one line in the box, so that the box grows.";
			using (Bitmap bitmap = new Bitmap(10, 10))
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				// Measuring the message needs a Graphics, which here comes from a small bitmap.
				MsgBox withButton = new MsgBox();
				withButton.SetMessage(message, "Title", g, true);
				Element text = Ui.Field<Element>(withButton, "message"), ok = Ui.Field<Element>(withButton, "okButton");
				// A height above 18 shows the long message took more than one line. Below it come
				// a gap of 20 to the button and 10 under the button to the background's bottom.
				Assert.True(text.Height > 18);
				Assert.Equal(text.Bottom + 20, ok.Top, 2);
				Assert.Equal(ok.Bottom + 10, Ui.Field<Element>(withButton, "background").Height, 2);

				MsgBox withoutButton = new MsgBox();
				withoutButton.SetMessage(message, "Title", g, false);
				ok = Ui.Field<Element>(withoutButton, "okButton");
				Assert.False(ok.Visible);
				// With the button hidden, the background still ends 10 below the button's top.
				Assert.Equal(ok.Top + 10, Ui.Field<Element>(withoutButton, "background").Height, 2);

				// A box told a second, longer message with its button lays out as a new one.
				MsgBox again = new MsgBox();
				again.SetMessage("Short.", "Title", g, false);
				again.SetMessage(message, "Title", g, true);
				Assert.True(Ui.Field<Element>(again, "okButton").Visible);
				// This is compared with the first box's message bounds, so a second SetMessage
				// fully redoes the layout rather than keeping the short message's size.
				Assert.Equal(text.Bounds, Ui.Field<Element>(again, "message").Bounds);

				DialogBox question = new DialogBox();
				question.SetMessage(message, "Title", "Yes", "No", g);
				text = Ui.Field<Element>(question, "message");
				ok = Ui.Field<Element>(question, "okButton");
				Assert.Equal(text.Bottom + 20, ok.Top, 2);
				Assert.Equal(ok.Top, Ui.Field<Element>(question, "cancelButton").Top, 2);
				Assert.Equal(ok.Bottom + 10, Ui.Field<Element>(question, "background").Height, 2);
				DialogBox questionAgain = new DialogBox();
				questionAgain.SetMessage("Short.", "Title", "Yes", "No", g);
				questionAgain.SetMessage(message, "Title", "Yes", "No", g);
				Assert.Equal(text.Bounds, Ui.Field<Element>(questionAgain, "message").Bounds);

				HelpMsgBox help = new HelpMsgBox();
				help.SetMessage("Do not show", message, "Title", g);
				text = Ui.Field<Element>(help, "message");
				ok = Ui.Field<Element>(help, "okButton");
				// In the help box the check box sits between the message and the button, with a
				// gap of 20 on each side.
				Assert.Equal(text.Bottom + 20, help.CheckBox.Top, 2);
				Assert.Equal(help.CheckBox.Bottom + 20, ok.Top, 2);
				Assert.Equal(ok.Bottom + 10, Ui.Field<Element>(help, "background").Height, 2);
				Assert.False(Ui.Field<Element>(help, "bAdd").Visible || Ui.Field<Element>(help, "bDel").Visible);
				HelpMsgBox helpAgain = new HelpMsgBox();
				helpAgain.SetMessage("Do not show", "Short.", "Title", g);
				helpAgain.SetMessage("Do not show", message, "Title", g);
				Assert.Equal(text.Bounds, Ui.Field<Element>(helpAgain, "message").Bounds);
			}
		}

		[Fact]
		public void The_progress_lines_show_an_unknown_time_and_count_maps_only_when_counted()
		{
			ProgressMsgBox view = new ProgressMsgBox();
			// A remaining time of −1 is shown as "..." and 65 seconds as "1 minutes 5 seconds". A
			// count of 0 of 0 drops the "(n/m)" suffix.
			view.SetProgress(0.25, -1);
			Assert.Equal("Remaining Download Time: ...", Ui.Text(view, "remainingLabel"));
			view.SetProgress(0.25, 65);
			Assert.Equal("Remaining Download Time: 1 minutes 5 seconds", Ui.Text(view, "remainingLabel"));
			view.SetCurrentRegion("Andorra", 1, 3);
			Assert.Equal("Map: Andorra (1/3)", Ui.Text(view, "currentMapText"));
			view.SetCurrentRegion("Andorra", 0, 0);
			Assert.Equal("Map: Andorra", Ui.Text(view, "currentMapText"));
		}

		[Fact]
		public void Each_mlapi_error_shows_its_message_and_success_shows_none()
		{
			Ui.NewWorld();
			var texts = new List<string>();
			Ui.Run(form =>
			{
				// Success returns None and opens no box.
				Assert.Equal(DialogResult.None, form.HandleMLAPIErrors(MLAPI.EOK));
				foreach (int error in new[] { MLAPI.EREGNOINTERNET, MLAPI.EMMCINVALID, MLAPI.EMMCNOTPRESENT, MLAPI.EREGARRAYMISMATCH })
				{
					// HandleMLAPIErrors blocks on a modal box, so the answer has to be queued
					// before the call. The timer on the UI thread then clicks OK and records the
					// text.
					Ui.AnswerMessage(texts);
					Assert.NotEqual(DialogResult.None, form.HandleMLAPIErrors(error));
				}
			});
			// Both card errors share one message, and the array mismatch falls back to the
			// unknown-error text.
			Assert.Equal(new[] { AppRes.EINTERNET, AppRes.EMMC, AppRes.EMMC, AppRes.EUNKNOWN }, texts);
		}

		[Fact]
		public void Preferences_are_loaded_from_where_they_were_stored()
		{
			// With showHelp set, NewWorld stores no prefs, so Load yields ShowAtStartup as true.
			Ui.NewWorld(showHelp: true);
			Prefs.Load();
			Assert.True(Prefs.Instance.ShowAtStartup);
			Prefs.Instance.ShowAtStartup = false;
			Prefs.Store();
			// A fresh instance makes the following Load prove the value came from the file, not
			// from memory.
			Prefs.Instance = new Prefs();
			Prefs.Load();
			Assert.False(Prefs.Instance.ShowAtStartup);
		}

		[Fact]
		public void A_list_calls_the_icon_handler_on_the_icon_and_the_item_handler_on_a_row_with_sub_regions()
		{
			var calls = new List<string>();
			// The row click helpers aim at the icon 5 + 8 pixels in from the row's right edge,
			// which is the border size plus half the 16-pixel icon, or at 20 pixels in on the
			// text.
			MLCustomList.MLCustomList list = new MLCustomList.MLCustomList
			{
				Bounds = new System.Drawing.Rectangle(0, 0, 200, 100),
				ItemHeight = 22,
				IconBorderSize = 5,
				IconDefault = new Bitmap(16, 16),
				IconClickEventHandler = (s, e) => calls.Add("icon " + ((ListBox)s).SelectedIndex),
				ItemClickEventHandler = (s, e) => calls.Add("item " + ((ListBox)s).SelectedIndex)
			};
			list.Items.Add(new MLItemList { text = "Germany", showIcon = true, hasSubRegions = true, tag = 1 });
			list.Items.Add(new MLItemList { text = "Andorra", showIcon = true, tag = 2 });
			Ui.ClickRow(list, 0, true);
			Ui.ClickRow(list, 0, false);
			// Andorra has no sub-regions, so a click on its text calls neither handler; only
			// Germany's two clicks are recorded.
			Ui.ClickRow(list, 1, false);
			Assert.Equal(new[] { "icon 0", "item 0" }, calls);
		}

		[Fact]
		public void List_items_are_equal_when_they_stand_for_the_same_region()
		{
			MLAPI.RegionInfo andorra = new MLAPI.RegionInfo { id = 12, name = "Andorra" };
			MLAPI.RegionInfo japan = new MLAPI.RegionInfo { id = 21, name = "Japan" };
			// Equality follows the tag alone, so differing texts with the same region are equal.
			Assert.Equal(new MLItemList { text = "a", tag = andorra }, new MLItemList { text = "b", tag = andorra });
			Assert.NotEqual(new MLItemList { text = "a", tag = andorra }, new MLItemList { text = "a", tag = japan });
		}
	}
}
