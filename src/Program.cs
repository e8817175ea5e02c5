using System;
using System.Windows.Forms;

namespace LanleFen
{
	static class Program
	{
		/// <summary>
		/// The program's entry point: the main window runs until it is closed.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.Run(new MainForm());
		}
	}
}
