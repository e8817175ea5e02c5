using System.Resources;

namespace LanleFen.UIElements
{
	/// <summary>
	/// The download button's look, with the text that formats the memory card
	/// </summary>
	public class DeleteButton : DownloadButton
	{
		public DeleteButton()
		{
			ResourceManager rm = new ResourceManager(typeof(AppRes));
			SetText(rm.GetString("CLEARMAPS"));
		}
	}
}
