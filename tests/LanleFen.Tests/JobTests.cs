/*
 * Drives MainForm end to end: each test builds a fresh world with Ui.NewWorld, whose folder holds
 * a card and a server folder, then acts inside Ui.Run on the form it opens, clicking its canvas
 * and reading rows and status lines back as displayed text. Boxes the program shows are answered
 * by handlers registered beforehand with Ui.Answer, AnswerMessage and AnswerQuestion, so each is
 * set up before the click that opens its box; a handler returns false to pass a box over. One test
 * restarts this assembly as a separate process whose Main runs the program and prints each message
 * it answers.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Path = System.IO.Path;
using ProgressBar = LanleFen.UIElements.ProgressBar;
using MessageBox = LanleFen.MessageBox;
using LanleFen.UIElements;
using MLCustomList;
using Prodige.Drawing;
using Xunit;

namespace LanleFen.Tests
{
	/// <summary>Each test follows one thing a user does, through MainForm as Program creates it.</summary>
	public class JobTests
	{
		/// <summary>
		/// Members are looked up by names given as strings, so renaming formBackground, mlExplorer,
		/// listDownload or sdStatus in the program must be matched here; a mismatch shows only when
		/// a test runs, not when it compiles.
		/// </summary>
		static FormBackground Background(MainForm form) { return Ui.Field<FormBackground>(form, "formBackground"); }
		static MLExplorer Explorer(MainForm form) { return Ui.Field<MLExplorer>(form, "mlExplorer"); }
		static MLCustomList.MLCustomList Selection(MainForm form) { return Ui.Field<MLCustomList.MLCustomList>(form, "listDownload"); }
		static string Status(MainForm form, string line) { return Ui.Text(Ui.Field<SDStatus>(Background(form), "sdStatus"), line); }

		static TopRegionButton[] Tabs(MainForm form)
		{
			// Cast throws InvalidCastException if the bar holds any element that is not a
			// TopRegionButton, so an added element of another kind there fails each test that
			// reads the tabs.
			return Ui.Field<FlowLayoutContainer>(Background(form), "_topRegionContainer").Elements.Cast<TopRegionButton>().ToArray();
		}

		/// <summary>
		/// The chain is given outermost first (the menu, then its button), and the click lands on
		/// the form's canvas at the point Ui.Middle gives for it.
		/// </summary>
		static void ClickElement(MainForm form, params Element[] path)
		{
			Ui.Click(Ui.CanvasOf(form), Ui.Middle(path));
		}

		/// <summary>
		/// true is the click that moves a row across: it queues a region from the explorer here and
		/// removes a map when used on the selection; false opens a region to list its sub-regions,
		/// as in the browse test.
		/// </summary>
		static void Queue(MainForm form, string region)
		{
			Ui.ClickRow(Explorer(form), Ui.RowOf(Explorer(form), region), true);
		}

		[Fact]
		public void Start_shows_the_region_tabs_the_first_regions_and_the_card_status()
		{
			// 51200 KB is 51200 / 1024 = 50.0 MB, the free space the card line must show below.
			Ui.NewWorld(cardKb: 51200);
			Ui.Run(form =>
			{
				// The factory below sees the splash while MainForm is being built; by the time
				// this body runs it must be closed.
				Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is Splash);

				Assert.Equal("MapLoader", form.Text);
				TopRegionButton[] tabs = Tabs(form);
				Assert.Equal(new[] { "Europe", "Asia" }, tabs.Select(t => t.Region.name));
				Assert.Equal("button_active", Ui.Field<Element>(tabs[0], "background").Style);
				Assert.Equal("button_inactive", Ui.Field<Element>(tabs[1], "background").Style);
				// The tabs share the bar side by side.
				Assert.Equal(tabs[0].Width, tabs[1].Width, 1);
				Assert.True(tabs[1].Left >= tabs[0].Right);
				Assert.Equal(new[] { "Andorra (1.0 MB)", "Germany (2.0 MB)" }, Ui.Rows(Explorer(form)));
				Assert.Equal("Memory Card Status: 50.0 MB", Status(form, "cardText"));
			}, () =>
			{
				MainForm created = new MainForm();
				Assert.Contains(Application.OpenForms.Cast<Form>(), f => f is Splash);
				return created;
			});
		}

		[Fact]
		public void Help_opens_at_start_its_checkbox_stores_the_choice_and_the_button_opens_it_again()
		{
			// showHelp makes the help box open during start, so its handler is registered before
			// Ui.Run is called.
			Ui.NewWorld(showHelp: true);
			Ui.Answer<HelpMessageBox>(box =>
			{
				HelpMsgBox view = (HelpMsgBox)box.Picture;
				// Clicking the checkbox must not close the box: it stays visible until the OK
				// button is pressed.
				Ui.Click(Ui.CanvasOf(box), Ui.Middle(view.CheckBox, Ui.Field<Element>(view.CheckBox, "rectangle1")));
				Assert.True(box.Visible);
				Ui.Click(box, view, "okButton");
				return true;
			});
			Ui.Run(form =>
			{
				Ui.AssertAllAnswered();
				Assert.False(Prefs.Instance.ShowAtStartup);
				// The choice must reach prefs.xml in the working folder, not only Prefs.Instance
				// in memory.
				Assert.Contains("<ShowAtStartup>false</ShowAtStartup>", File.ReadAllText("prefs.xml"));

				bool reopened = false;
				Ui.Answer<HelpMessageBox>(box => { reopened = true; Ui.Click(box, box.Picture, "okButton"); return true; });
				SystemMenu menu = Ui.Field<SystemMenu>(Background(form), "systemMenu");
				ClickElement(form, menu, Ui.Field<Element>(menu, "helpButton"));
				// The flag is checked straight after the click, so the box has to be shown and
				// answered before the click returns.
				Assert.True(reopened);
			});
		}

		[Fact]
		public void Browse_lists_a_tabs_regions_and_a_regions_sub_regions_from_A_to_Z()
		{
			Ui.NewWorld();
			Ui.Run(form =>
			{
				// The second tab lists only its own region; going back to the first and opening
				// Germany lists its sub-regions sorted by name, Bavaria before Berlin.
				ClickElement(form, Tabs(form)[1]);
				Assert.Equal(new[] { "Japan (4.0 MB)" }, Ui.Rows(Explorer(form)));
				ClickElement(form, Tabs(form)[0]);
				Ui.ClickRow(Explorer(form), Ui.RowOf(Explorer(form), "Germany"), false);
				Assert.Equal(new[] { "Bavaria (3.0 MB)", "Berlin (1.5 MB)" }, Ui.Rows(Explorer(form)));
			});
		}

		[Fact]
		public void Select_adds_a_map_refuses_it_twice_and_removes_it()
		{
			Ui.NewWorld();
			Ui.Run(form =>
			{
				Queue(form, "Andorra");
				Assert.Equal(new[] { "Andorra (1.0 MB)" }, Ui.Rows(Selection(form)));
				Assert.Equal("Download Size: 1.0 MB", Status(form, "downloadText"));

				// Listed anew, the region is still the one already queued.
				ClickElement(form, Tabs(form)[1]);
				ClickElement(form, Tabs(form)[0]);
				var texts = new List<string>();
				// One answer is registered for each message expected, and its text goes into texts
				// so the duplicate warning can be compared.
				Ui.AnswerMessage(texts);
				Queue(form, "Andorra");
				Assert.Equal(new[] { AppRes.EMAPDUPLICATE }, texts);
				// The refused region is not added a second time: the selection keeps its one row.
				Assert.Single(Ui.Rows(Selection(form)));

				// Removing the only row brings the download size back to 0.0 MB.
				Ui.ClickRow(Selection(form), 0, true);
				Assert.Empty(Ui.Rows(Selection(form)));
				Assert.Equal("Download Size: 0.0 MB", Status(form, "downloadText"));
			});
		}

		[Fact]
		public void Download_writes_the_maps_to_the_card_with_progress_then_empties_the_selection()
		{
			string dir = Ui.NewWorld(cardKb: 51200, kbps: 2048);
			Ui.Run(form =>
			{
				Queue(form, "Andorra");
				Ui.ClickRow(Explorer(form), Ui.RowOf(Explorer(form), "Germany"), false);
				// Germany is opened first because Bavaria is listed only among its sub-regions.
				Queue(form, "Bavaria");

				var lines = new List<string>();
				Ui.Answer<ProgressMessageBox>(box =>
				{
					ProgressMsgBox view = box.progressMsgBoxView;
					// Progress updates for the first map are passed over; only a box showing (2/2)
					// has its map, remaining time and percentage lines recorded.
					if (!Ui.Text(view, "currentMapText").EndsWith("(2/2)")) return false;
					lines.Add(Ui.Text(view, "currentMapText"));
					lines.Add(Ui.Text(view, "remainingLabel"));
					lines.Add(Ui.Text(Ui.Field<ProgressBar>(view, "progressBar1"), "percentageText"));
					return true;
				});
				var texts = new List<string>();
				Ui.AnswerMessage(texts);
				ClickElement(form, Background(form).downloadButton);

				Assert.Equal(new[] { AppRes.DOWNLOADSUCCESS }, texts);
				Assert.Equal("Map: Bavaria (2/2)", lines[0]);
				Assert.StartsWith("Remaining Download Time: ", lines[1]);
				Assert.NotEqual("0.0 %", lines[2]);
				// 1048576 bytes is 1.0 MB (1024 × 1024) and 3145728 is 3.0 MB, the sizes the two
				// queued regions are listed with.
				Assert.Equal(1048576, new FileInfo(Path.Combine(dir, "card", "12.map")).Length);
				Assert.Equal(3145728, new FileInfo(Path.Combine(dir, "card", "111.map")).Length);
				Assert.Empty(Ui.Rows(Selection(form)));
				// 50.0 MB less 1.0 MB and 3.0 MB leaves 46.0 MB.
				Assert.Equal("Memory Card Status: 46.0 MB", Status(form, "cardText"));
			});
		}

		[Fact]
		public void Download_is_refused_without_maps_space_or_card_and_fails_with_the_transfer()
		{
			string dir = Ui.NewWorld(cardKb: 2048);
			Ui.Run(form =>
			{
				DownloadButton download = Background(form).downloadButton;
				var texts = new List<string>();
				Ui.AnswerMessage(texts);
				// Nothing is queued yet, so this first click gives the no-maps error.
				ClickElement(form, download);

				// The card is 2048 KB, 2.0 MB, and Germany and Andorra together need 3.0 MB, which
				// gives the space error.
				Queue(form, "Germany");
				Queue(form, "Andorra");
				Ui.AnswerMessage(texts);
				ClickElement(form, download);

				// With one row removed the space check no longer stops the download; deleting
				// regions.txt from the server folder makes the transfer itself fail.
				Ui.ClickRow(Selection(form), 0, true);
				File.Delete(Path.Combine(dir, "server", "regions.txt"));
				Ui.AnswerMessage(texts);
				ClickElement(form, download);

				Queue(form, "Andorra");
				// With the card folder gone the download is refused with the card error.
				Directory.Delete(Path.Combine(dir, "card"));
				Ui.AnswerMessage(texts);
				ClickElement(form, download);

				Assert.Equal(new[] { AppRes.ENOMAPSSELECTED, AppRes.ENOTENOUGHSPACE, AppRes.DOWNLOADFAIL, AppRes.EMMC }, texts);
			});
		}

		[Fact]
		public void Cancel_asks_goes_on_after_No_and_stops_after_Yes()
		{
			// The low rate keeps the transfer going long enough for cancel to be pressed twice
			// while it is under way.
			string dir = Ui.NewWorld(kbps: 256);
			Ui.Run(form =>
			{
				Queue(form, "Andorra");
				var texts = new List<string>();
				ulong bytesAtNo = 0;
				Ui.Answer<ProgressMessageBox>(box =>
				{
					// Waits until some bytes have arrived, so cancel is pressed during the
					// transfer; the count at that moment is kept for the next handler.
					if (MLAPI.GetLastBytesDownloaded() == 0) return false;
					Ui.Click(box, box.progressMsgBoxView, "cancelButton");
					bytesAtNo = MLAPI.GetLastBytesDownloaded();
					return true;
				});
				// No to the first cancel question: the download must go on.
				Ui.AnswerQuestion(false, texts);
				Ui.Answer<ProgressMessageBox>(box =>
				{
					// Cancel is pressed again only once the count has grown past bytesAtNo, which
					// proves the transfer continued after No.
					if (MLAPI.GetLastBytesDownloaded() <= bytesAtNo) return false;
					Ui.Click(box, box.progressMsgBoxView, "cancelButton");
					return true;
				});
				Ui.AnswerQuestion(true, texts);
				Ui.AnswerMessage(texts);
				ClickElement(form, Background(form).downloadButton);

				Assert.Equal(new[] { AppRes.CANCELDOWNLOADQUESTION, AppRes.CANCELDOWNLOADQUESTION, AppRes.DOWNLOADCANCELLED }, texts);
				// A cancelled download leaves no map file on the card.
				Assert.Empty(Directory.GetFiles(Path.Combine(dir, "card")));

				// Yes after the transfer has ended: the maps are there, and the next download runs.
				Environment.SetEnvironmentVariable("MLAPI_KBPS", "2048");
				var worker = Ui.Field<System.ComponentModel.BackgroundWorker>(form, "backgroundWorkerDownload");
				Queue(form, "Andorra");
				Ui.Answer<ProgressMessageBox>(box => { Ui.Click(box, box.progressMsgBoxView, "cancelButton"); return true; });
				// Here the cancel question is answered through DialogBoxCtrl rather than
				// AnswerQuestion, so its text is not recorded; the handler returns false while the
				// worker is busy and presses OK only after the transfer has ended.
				Ui.Answer<DialogBoxCtrl>(box => { if (worker.IsBusy) return false; Ui.Click(box, box.Picture, "okButton"); return true; });
				Ui.AnswerMessage(texts);
				ClickElement(form, Background(form).downloadButton);
				Queue(form, "Andorra");
				Ui.AnswerMessage(texts);
				ClickElement(form, Background(form).downloadButton);
				// Skip(3) drops the three texts of the first part; both later downloads must
				// succeed, the first despite the late Yes.
				Assert.Equal(new[] { AppRes.DOWNLOADSUCCESS, AppRes.DOWNLOADSUCCESS }, texts.Skip(3));
			});
		}

		[Fact]
		public void Format_asks_keeps_the_maps_after_No_removes_them_after_Yes_and_needs_a_card()
		{
			// 10240 KB is 10.0 MB; with the 1 MB and 3 MB files written first, the card line shows
			// 6.0 MB free.
			string dir = Ui.NewWorld(cardKb: 10240);
			string card = Path.Combine(dir, "card");
			File.WriteAllBytes(Path.Combine(card, "12.map"), new byte[1048576]);
			File.WriteAllBytes(Path.Combine(card, "111.map"), new byte[3145728]);
			Ui.Run(form =>
			{
				DeleteButton format = Background(form).deleteButton;
				Assert.Equal("Memory Card Status: 6.0 MB", Status(form, "cardText"));
				var texts = new List<string>();
				Ui.AnswerQuestion(false, texts);
				ClickElement(form, format);
				// After No both map files are still there.
				Assert.Equal(2, Directory.GetFiles(card).Length);

				Ui.AnswerQuestion(true, texts);
				ClickElement(form, format);
				Assert.Empty(Directory.GetFiles(card));
				// Yes deletes them, and the free space returns to the full 10.0 MB.
				Assert.Equal("Memory Card Status: 10.0 MB", Status(form, "cardText"));

				// The card pulled out while the question is open: the deleting box closes, then the
				// error shows.
				Ui.Pump(100);
				Ui.Answer<DialogBoxCtrl>(box => { Directory.Delete(card); Ui.Click(box, box.Picture, "okButton"); return true; });
				Ui.Answer<MessageBox>(box =>
				{
					// The deleting-maps box is passed over; the handler records the next box's
					// text, the card error, and closes it.
					if (Ui.Text(box.Picture, "message") == AppRes.DELETINGMAPS) return false;
					texts.Add(Ui.Text(box.Picture, "message"));
					Ui.Click(box, box.Picture, "okButton");
					return true;
				});
				ClickElement(form, format);
				// No message box may stay visible once the click returns, so the deleting box must
				// have closed.
				Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is MessageBox && f.Visible);

				Ui.AnswerMessage(texts);
				ClickElement(form, format);
				// The third question was answered by the DialogBoxCtrl handler and is not
				// recorded, so only two question texts appear before the two card errors.
				Assert.Equal(new[] { AppRes.DELETEMAPSQUESTION, AppRes.DELETEMAPSQUESTION, AppRes.EMMC, AppRes.EMMC }, texts);
			});
		}

		[Fact]
		public void Without_the_server_the_program_says_so_and_ends()
		{
			string dir = Ui.NewWorld();
			Directory.Delete(Path.Combine(dir, "server"), true);
			// The test assembly itself is run under mono in the world folder, so its Main below
			// starts the program there.
			var start = new ProcessStartInfo("mono", "\"" + typeof(Ui).Assembly.Location + "\" no-server")
			{
				UseShellExecute = false,
				RedirectStandardOutput = true,
				WorkingDirectory = dir
			};
			using (Process program = Process.Start(start))
			{
				// Standard output is read to the end before waiting, so a full output pipe cannot
				// stall the child while the test waits for it to exit.
				string output = program.StandardOutput.ReadToEnd();
				Assert.True(program.WaitForExit(60000));
				Assert.Contains(AppRes.EINTERNET, output);
				// Main itself returns 0, so the exit code 255 has to be set while Ui.Run is
				// running.
				Assert.Equal(255, program.ExitCode);
			}
		}

		/// <summary>The program started in a process of its own, for the test above: it prints
		/// the text of each box it answers.</summary>
		[STAThread]
		static int Main(string[] args)
		{
			// Each message's text is printed and flushed at once, so the parent reads it even if
			// the process ends before Main returns.
			Ui.Answer<MessageBox>(box =>
			{
				Console.WriteLine(Ui.Text(box.Picture, "message"));
				Console.Out.Flush();
				Ui.Click(box, box.Picture, "okButton");
				return true;
			});
			Ui.Run(form => { });
			return 0;
		}

		[Fact]
		public void Window_moves_resizes_maximizes_minimizes_and_closes()
		{
			Ui.NewWorld();
			Ui.Run(form =>
			{
				Canvas canvas = Ui.CanvasOf(form);
				FormBackground background = Background(form);

				Point location = form.Location;
				Point p = new Point(500, 60);
				// Dragging from (500, 60) to (540, 85) must move the window by the same 40 and 25
				// pixels.
				Ui.Mouse(canvas, "MouseDown", p);
				Ui.Mouse(canvas, "MouseMove", new Point(540, 85));
				Ui.Mouse(canvas, "MouseUp", new Point(540, 85));
				Assert.Equal(new Point(location.X + 40, location.Y + 25), form.Location);

				Size size = form.Size;
				float buttonRight = background.downloadButton.Right;
				int listBottom = background.GetDownloadListBounds().Bottom;
				int browseHeight = background.GetBrowseListBounds().Height;
				Point grip = Ui.Middle(Ui.Field<Element>(background, "sizer"));
				// Dragging the sizer grip by 60 and 40 must grow the form by those amounts and
				// move or stretch the parts tied to its right and bottom edges.
				Ui.Mouse(canvas, "MouseDown", grip);
				Ui.Mouse(canvas, "MouseMove", new Point(grip.X + 60, grip.Y + 40));
				Ui.Mouse(canvas, "MouseUp", new Point(grip.X + 60, grip.Y + 40));
				Ui.Pump(200);
				Assert.Equal(new Size(size.Width + 60, size.Height + 40), form.Size);
				// With precision 0 the float button edges are compared rounded to whole units.
				Assert.Equal(buttonRight + 60, background.downloadButton.Right, 0);
				Assert.Equal(listBottom + 40, background.GetDownloadListBounds().Bottom);
				// The selection list must sit at the bounds the background reserves for it.
				Assert.Equal(background.GetDownloadListBounds().Location, Selection(form).Location);
				Assert.Equal(browseHeight + 40, background.GetBrowseListBounds().Height);

				// A double click at the point used for the drag above maximizes the window.
				Ui.Mouse(canvas, "MouseDoubleClick", p, MouseButtons.Left, 2);
				Ui.Pump(200);
				Assert.Equal(FormWindowState.Maximized, form.WindowState);
				SystemMenu menu = Ui.Field<SystemMenu>(background, "systemMenu");
				// The maximize button on a maximized window restores it to Normal.
				ClickElement(form, menu, Ui.Field<Element>(menu, "maximizeButton"));
				Ui.Pump(200);
				Assert.Equal(FormWindowState.Normal, form.WindowState);
				ClickElement(form, menu, Ui.Field<Element>(menu, "minimizeButton"));
				Ui.Pump(200);
				Assert.Equal(FormWindowState.Minimized, form.WindowState);
				form.WindowState = FormWindowState.Normal;
				ClickElement(form, menu, Ui.Field<Element>(menu, "closeButton"));
				// Either outcome of closing passes: the form disposed, or only hidden.
				Assert.True(form.IsDisposed || !form.Visible);
			});
		}
	}
}
