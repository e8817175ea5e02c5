/*
 * Formats byte counts as megabytes with one truncated decimal, and durations as hour, minute and
 * second parts using unit names read once from AppRes and cached in static fields.
 */
using System;
using System.Windows.Forms;

namespace LanleFen
{
	class AppHelpers
	{
		private static string hoursString	= null;
		private static string minutesString = null;
		private static string secondsString	= null;

		public static string format_byte_size(ulong num_bytes)
		{
			double value = num_bytes / 1048576.0;
			return format_double(value);
		}
		public static string format_double(double v)
		{
			// Truncates rather than rounds: 5505024 bytes is 5.25 MB and prints "5.2".
			return Math.Floor(v) + "." + Math.Floor((v - Math.Floor(v)) * 10);
		}

		public static string format_time_span(long seconds)
		{
			// 3600sec = 1h
			if (hoursString == null || minutesString == null || secondsString == null)
			{
				System.Resources.ResourceManager resClass = new System.Resources.ResourceManager(typeof(AppRes));
				hoursString		= resClass.GetString("HOURS");
				minutesString	= resClass.GetString("MINUTES");
				secondsString	= resClass.GetString("SECONDS");
			}

			long hours		= seconds / 3600;
			long minutes	= (seconds / 60) % 60;
			long secs		= seconds % 60;

			string h = (hours != 0) ? (hours.ToString()   + " " + hoursString	+ " ") : "";
			string m = (minutes != 0) ? (minutes.ToString() + " " + minutesString	+ " ") : "";
			// Seconds appear when nonzero or when nothing else does, so 0 yields "0" plus the
			// seconds name.
			string s = (secs != 0 || (hours == 0 && minutes == 0)) ? (secs.ToString() + " " + secondsString) : "";

			return h + m + s;
		}
	}
}
