/*
 * Keeps user preferences in one shared instance that is written to and read from "prefs.xml",
 * relative to the current working directory. Store serializes whatever Instance holds, and Load
 * replaces that instance with the deserialized copy. Both methods swallow every exception.
 */
using System.Xml.Serialization;
using System.IO;

namespace LanleFen
{
	public class Prefs
	{
		/// <summary>
		/// Starts as a default instance, so ShowAtStartup reads true until a successful Load
		/// replaces it.
		/// </summary>
		static private Prefs _prefs = new Prefs();

		[XmlAttribute("showstartup")]
		private bool _showstartup = true;

		public Prefs()
		{
		}

		public bool ShowAtStartup
		{
			get
			{
				return _showstartup;
			}
			set
			{
				_showstartup = value;
			}
		}

		public static Prefs Instance
		{
			get { return _prefs; }
			set { _prefs = value;  }
		}

		public static void Store()
		{
			try
			{
				XmlSerializer xser = new XmlSerializer(typeof(Prefs));
				TextWriter writer = new StreamWriter("prefs.xml");
				xser.Serialize(writer, Prefs.Instance);
				writer.Close();
			}
			catch
			{
			}
		}

		/// <summary>
		/// If the file is missing or unreadable, the exception is swallowed and the current
		/// instance stays in use.
		/// </summary>
		public static void Load()
		{
			try
			{
				XmlSerializer xser = new XmlSerializer(typeof(Prefs));
				using (TextReader reader = new StreamReader("prefs.xml"))
					_prefs = (Prefs) xser.Deserialize(reader);
			}
			catch
			{
			}
		}
	}
}
