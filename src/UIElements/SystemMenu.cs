using Prodige.Drawing;

namespace LanleFen.UIElements
{
	/// <summary>
	/// The window's buttons at the top right: help, minimize, maximize and close, in a row.
	/// </summary>
	public class SystemMenu : Picture
	{
		private HelpButton helpButton;
		private MinimizeButton minimizeButton;
		private MaximizeButton maximizeButton;
		private CloseButton closeButton;

		public SystemMenu()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.helpButton = new HelpButton();
			this.minimizeButton = new MinimizeButton();
			this.maximizeButton = new MaximizeButton();
			this.closeButton = new CloseButton();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			// Each button is 13 wide; they stand 4 apart.
			this.helpButton.Location = new Vector(0F, 0F);
			this.minimizeButton.Location = new Vector(17F, 0F);
			this.maximizeButton.Location = new Vector(34F, 0F);
			this.closeButton.Location = new Vector(51F, 0F);
			this.Elements.AddRange(new Element[] {
			this.helpButton,
			this.minimizeButton,
			this.maximizeButton,
			this.closeButton});
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
		}
	}
}
