using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Path = System.IO.Path;
using MessageBox = LanleFen.MessageBox;
using Prodige.Drawing;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LanleFen.Tests
{
	/// <summary>
	/// Drives the program as a user does: a world of folders for the mlapi stand-in, clicks sent
	/// through the canvas and the lists, and modal boxes answered from a timer.
	/// </summary>
	static class Ui
	{
		public const string Catalogue =
			"1|0|0|0|1|Europe\n2|0|0|0|1|Asia\n" +
			"11|1|2097152|1|1|Germany\n12|1|1048576|1|0|Andorra\n" +
			"112|11|1572864|1|0|Berlin\n111|11|3145728|1|0|Bavaria\n" +
			"21|2|4194304|1|0|Japan\n";

		/// <summary>Makes the server and card folders and points the stand-in at them; the
		/// program's working folder, where prefs.xml lies, is the world's own.</summary>
		public static string NewWorld(int cardKb = 100000, bool card = true, bool showHelp = false, int kbps = 0)
		{
			string dir = Path.Combine(Path.GetTempPath(), "lanlefen-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(dir, "server"));
			File.WriteAllText(Path.Combine(dir, "server", "regions.txt"), Catalogue);
			if (card) Directory.CreateDirectory(Path.Combine(dir, "card"));
			Environment.SetEnvironmentVariable("MLAPI_SERVER", Path.Combine(dir, "server"));
			Environment.SetEnvironmentVariable("MLAPI_CARD", Path.Combine(dir, "card"));
			Environment.SetEnvironmentVariable("MLAPI_CARD_KB", cardKb.ToString());
			Environment.SetEnvironmentVariable("MLAPI_KBPS", kbps.ToString());
			Environment.CurrentDirectory = dir;
			Prefs.Instance = new Prefs();
			if (!showHelp)
			{
				Prefs.Instance.ShowAtStartup = false;
				Prefs.Store();
			}
			return dir;
		}

		/// <summary>Runs the main window as Program does, on a thread of its own, with the body
		/// in its Shown event; the window closes after the body. Answers queued before it are
		/// given from that thread.</summary>
		public static void Run(Action<MainForm> body, Func<MainForm> create = null)
		{
			Exception failure = null;
			ThreadExceptionEventHandler onError = (s, e) => failure = failure ?? e.Exception;
			// Mono's WinForms context posts to the first UI thread that made one, which an earlier
			// test has ended; without it a worker's end is posted to the pool, and IsBusy clears.
			WindowsFormsSynchronizationContext.AutoInstall = false;
			Thread thread = new Thread(() =>
			{
				Application.ThreadException += onError;
				_timer = new System.Windows.Forms.Timer { Interval = 50 };
				_timer.Tick += OnTick;
				_timer.Start();
				try
				{
					MainForm form = create != null ? create() : new MainForm();
					form.Shown += delegate
					{
						try { body(form); }
						catch (Exception e) { failure = failure ?? e; }
						if (!form.IsDisposed) form.Close();
					};
					Application.Run(form);
				}
				catch (Exception e) { failure = failure ?? e; }
				finally
				{
					Application.ThreadException -= onError;
					_timer.Dispose();
					_answers.Clear();
					_starting = false;
					foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
				}
			});
			thread.IsBackground = true;
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			Assert.True(thread.Join(TimeSpan.FromSeconds(90)), "the UI thread did not finish");
			if (failure != null) throw new Exception("on the UI thread", failure);
		}

		public static void Pump(int ms)
		{
			DateTime end = DateTime.Now.AddMilliseconds(ms);
			while (DateTime.Now < end)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}

		static readonly List<KeyValuePair<Type, Func<Form, bool>>> _answers = new List<KeyValuePair<Type, Func<Form, bool>>>();
		static System.Windows.Forms.Timer _timer;
		static bool _starting;

		/// <summary>Queues an answer for the next visible box of type T; it is called again
		/// until it returns true.</summary>
		public static void Answer<T>(Func<T, bool> answer) where T : Form
		{
			_answers.Add(new KeyValuePair<Type, Func<Form, bool>>(typeof(T), f => answer((T)f)));
		}

		/// <summary>An answer runs outside the timer's tick, so that a box it opens can be
		/// answered by the next answer.</summary>
		static void OnTick(object sender, EventArgs e)
		{
			Form box = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal);
			if (_starting || _answers.Count == 0 || box == null || !_answers[0].Key.IsInstanceOfType(box)) return;
			var first = _answers[0];
			_answers.RemoveAt(0);
			_starting = true;
			box.BeginInvoke((MethodInvoker)delegate
			{
				_starting = false;
				if (!first.Value(box)) _answers.Insert(0, first);
			});
		}

		/// <summary>Answers the next MessageBox with OK and returns its text through the list.</summary>
		public static void AnswerMessage(List<string> texts)
		{
			Answer<MessageBox>(box => { texts.Add(Text(box.Picture, "message")); Click(box, box.Picture, "okButton"); return true; });
		}

		public static void AnswerQuestion(bool yes, List<string> texts = null)
		{
			Answer<DialogBoxCtrl>(box =>
			{
				if (texts != null) texts.Add(Text(box.Picture, "message"));
				Click(box, box.Picture, yes ? "okButton" : "cancelButton");
				return true;
			});
		}

		public static void AssertAllAnswered()
		{
			Assert.Empty(_answers);
		}

		public static T Field<T>(object o, string name)
		{
			for (Type t = o.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
				if (f != null) return (T)f.GetValue(o);
			}
			throw new MissingFieldException(o.GetType().Name, name);
		}

		public static string Text(object view, string element)
		{
			return Field<Element>(view, element).Text;
		}

		public static Canvas CanvasOf(Control form)
		{
			return form.Controls.OfType<Canvas>().Single();
		}

		/// <summary>The canvas point at the middle of an element, given with the chain of pictures
		/// above it (each placed at its Location).</summary>
		public static Point Middle(params Element[] path)
		{
			float x = 0, y = 0;
			foreach (Element e in path.Take(path.Length - 1))
			{
				x += e.Left;
				y += e.Top;
			}
			FRectangle b = path.Last().Bounds;
			return new Point((int)(x + b.X + b.Width / 2), (int)(y + b.Y + b.Height / 2));
		}

		public static void Mouse(Control c, string what, Point p, MouseButtons button = MouseButtons.Left, int clicks = 1)
		{
			MethodInfo m = typeof(Control).GetMethod("On" + what, BindingFlags.Instance | BindingFlags.NonPublic,
			                                         null, new[] { typeof(MouseEventArgs) }, null);
			m.Invoke(c, new object[] { new MouseEventArgs(button, clicks, p.X, p.Y, 0) });
		}

		public static void Click(Control c, Point p)
		{
			Mouse(c, "MouseMove", p, MouseButtons.None);
			Mouse(c, "MouseDown", p);
			Mouse(c, "MouseUp", p);
		}

		/// <summary>Clicks an element that lies directly in a form's picture.</summary>
		public static void Click(Form form, Picture view, string element)
		{
			Click(CanvasOf(form), Middle(Field<Element>(view, element)));
		}

		/// <summary>Clicks a list's row, on its icon or on its text.</summary>
		public static void ClickRow(ListBox list, int index, bool onIcon)
		{
			System.Drawing.Rectangle row = list.GetItemRectangle(index);
			Click(list, new Point(onIcon ? row.Right - 5 - 8 : row.Left + 20, row.Top + row.Height / 2));
		}

		public static int RowOf(ListBox list, string textStart)
		{
			for (int i = 0; i < list.Items.Count; i++)
				if (list.Items[i].ToString().StartsWith(textStart)) return i;
			throw new Exception(textStart + " is not listed");
		}

		public static string[] Rows(ListBox list)
		{
			return list.Items.Cast<object>().Select(o => o.ToString()).ToArray();
		}
	}
}
