/*
 * Shows two stacked 16-high lines, card free space and download size. Each line fills a resource
 * format string with a size in MB. Bounds pass through a LayoutBuilder whose anchors stretch the
 * lines with the width; until it holds bounds, the base bounds are used.
 */
using System.Drawing;
using Prodige.Drawing;
using Prodige.Drawing.Styles;

namespace LanleFen.UIElements
{
	/// <summary>
	/// Two lines of text above the buttons: the memory card's free space and the size of the
	/// selected maps.
	/// </summary>
	public class SDStatus : Picture
	{
		private LayoutBuilder _layoutBuilder;
		private Prodige.Drawing.Rectangle cardText;
		private Prodige.Drawing.Rectangle downloadText;
		private string memCardStatusString;
		private string downloadSizeString;
		private string mbString;

		public SDStatus()
		{
			InitializeComponent();

			// The lines stretch with the width; the text keeps its size.
			this.cardText.Tag = new LayoutAnchor(true, true, true, false);
			this.downloadText.Tag = new LayoutAnchor(true, true, true, false);
			this._layoutBuilder = new LayoutBuilder(this);

			System.Resources.ResourceManager resClass = new System.Resources.ResourceManager(typeof(AppRes));
			memCardStatusString = resClass.GetString("MEMCARDSTATUS");
			downloadSizeString = resClass.GetString("DOWNLOADSIZELBL");
			mbString = resClass.GetString("MB");
		}

		/// <summary>
		/// Both sizes are in KB and shown in MB.
		/// </summary>
		public void UpdateStatus(int totalDownloadKb, int totalAvailableKb)
		{
			// Each resource string is a string.Format pattern with {0} for the size; a pattern
			// asking for a second argument throws FormatException.
			cardText.Text = string.Format(memCardStatusString, FormatKb(totalAvailableKb));
			downloadText.Text = string.Format(downloadSizeString, FormatKb(totalDownloadKb));
		}

		private string FormatKb(int kb)
		{
			// Example: 2048 KB becomes 2097152 bytes. The cast to ulong before multiplying keeps
			// counts near int.MaxValue from overflowing int.
			return AppHelpers.format_byte_size((ulong)kb * 1024) + " " + mbString;
		}

		private void InitializeComponent()
		{
			TextAppearance textAppearance1 = new TextAppearance(Color.FromArgb(0, 69, 106));
			this.cardText = new Prodige.Drawing.Rectangle();
			this.downloadText = new Prodige.Drawing.Rectangle();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			// 
			// cardText
			// 
			this.cardText.DrawAction = ShapeDrawAction.Fill;
			this.cardText.Enabled = false;
			this.cardText.Fill = new SolidFill(0F);
			this.cardText.Location = new Vector(0F, 0F);
			this.cardText.Size = new FSize(213F, 16F);
			this.cardText.Style = "text";
			// 
			// downloadText
			// 
			this.downloadText.DrawAction = ShapeDrawAction.Fill;
			this.downloadText.Enabled = false;
			this.downloadText.Fill = new SolidFill(0F);
			this.downloadText.Location = new Vector(0F, 16F);
			this.downloadText.Size = new FSize(213F, 16F);
			this.downloadText.Style = "text";
			this.Elements.AddRange(new Element[] {
			this.cardText,
			this.downloadText});
			textAppearance1.FaceName = "Tahoma";
			textAppearance1.HorizontalAlignment = StringAlignment.Near;
			textAppearance1.RenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			textAppearance1.Size = 8F;
			textAppearance1.Trimming = StringTrimming.EllipsisCharacter;
			textAppearance1.Wrap = false;
			this.Styles.Add(new Style("text", null, null, textAppearance1, null));
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
		}

		protected override bool SetBoundsCore(FRectangle newBounds, BoundsChanges changes)
		{
			return this._layoutBuilder.SetBoundsCore(newBounds, changes);
		}

		protected override FRectangle GetBoundsCore()
		{
			// Empty until SetBoundsCore has gone through the LayoutBuilder.
			if (this._layoutBuilder.Bounds.IsEmpty)
				return base.GetBoundsCore();
			return this._layoutBuilder.Bounds;
		}
	}
}
