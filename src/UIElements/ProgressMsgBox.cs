/*
 * Draws the download-progress box: a rounded, translucent background with a title, message,
 * progress bar, current-map line, remaining-time line and cancel button. The constructor replaces
 * the title, message and button caption with localized texts from AppRes. It also keeps a prefix
 * and a format text, which SetProgress and SetCurrentRegion later combine with live values. Until
 * those methods are first called, the map and time lines show the placeholder texts set in
 * InitializeComponent. Elements refer to styles by name, and InitializeComponent registers the
 * matching styles only at its end, after all elements are in place.
 */
using System.Collections.Generic;
using Prodige.Drawing;
using System.Drawing;
using Prodige.Drawing.Styles;
using Rectangle = Prodige.Drawing.Rectangle;

namespace LanleFen.UIElements {
	public class ProgressMsgBox : Picture {
		private PointText title;
		private Rectangle message;
		private ProgressBar progressBar1;
		private Rectangle progress0;
		private Rectangle progress50;
		private Rectangle progress100;
		private Rectangle remainingLabel;
		/// <summary>
		/// Public, unlike the other parts, so code outside this class can reach the button.
		/// </summary>
		public MsgBoxButton cancelButton;
		private Rectangle background;
		private Rectangle currentMapText;
		private string remainingDownloadTimeString;
		private string currentMapString;
		
		
		public ProgressMsgBox () {
			this.InitializeComponent ();
			
			// GetString returns null for a missing key. The texts then show empty.
			System.Resources.ResourceManager appRes = new System.Resources.ResourceManager (typeof (AppRes));
			this.cancelButton.SetText (appRes.GetString ("CANCEL"));
			this.title.Text = appRes.GetString ("APPTITLE");
			this.message.Text = appRes.GetString ("DOWNLOADING");
			// SetProgress puts the first in front of the time; SetCurrentRegion puts the map's name
			// in the second ("Map: {0}"). Both rebuild the whole line on every call.
			this.remainingDownloadTimeString = appRes.GetString ("REMAININGDOWNLOADTIME");
			this.currentMapString = appRes.GetString ("CURRENTMAP");
		}
	
		/// <summary>
		/// Updates the bar and the time line together. A seconds_remaining of -1 means no estimate
		/// and shows "..." instead of a time; any other value, negative ones included, goes to
		/// AppHelpers.format_time_span. percent is handed to the progress bar unchanged. A null
		/// prefix concatenates as empty, so the line then starts with a space.
		/// </summary>
		public void SetProgress (double percent, long seconds_remaining) {
			this.progressBar1.SetProgress (percent);
			this.remainingLabel.Text = this.remainingDownloadTimeString + " " + ((seconds_remaining != -1) ? AppHelpers.format_time_span (seconds_remaining) : "...");
		}
		
		/// <summary>
		/// A region_count of 0 drops the counter suffix. Index and count are printed as passed,
		/// e.g. ("Andorra", 1, 3) gives "Map: Andorra (1/3)", so the caller decides
		/// whether counting starts at 0 or 1.
		/// </summary>
		public void SetCurrentRegion (string region_name, int region_index, int region_count) {
			string region_counter = "";
			if ( region_count != 0 )
				region_counter = " (" + region_index + "/" + region_count + ")";
			// string.Format needs a non-null format, so a missing CURRENTMAP key makes this throw
			// ArgumentNullException. A placeholder other than {0}, or a single literal brace,
			// throws FormatException. A negative region_count still adds the suffix, e.g.
			// ("Andorra", 2, -1) appends " (2/-1)".
			this.currentMapText.Text = string.Format(this.currentMapString, region_name) + region_counter;
		}
		
		/// <summary>
		/// The style objects are created first but filled in only after the elements are added. The
		/// shared ones reach the elements only through the named Styles registered at the end.
		/// </summary>
		private void InitializeComponent () {
			Prodige.Drawing.Styles.TextAppearance textAppearance1 =
				new Prodige.Drawing.Styles.TextAppearance (Color.White);
			Prodige.Drawing.Styles.TextAppearance textAppearance2 =
				new Prodige.Drawing.Styles.TextAppearance (Color.White);
			Prodige.Drawing.Styles.TextAppearance textAppearance3 =
				new Prodige.Drawing.Styles.TextAppearance (Color.White);
			Prodige.Drawing.Styles.LinearGradientFill backgroundStrokeFill =
				new Prodige.Drawing.Styles.LinearGradientFill ();
			Prodige.Drawing.Styles.Stroke backgroundStroke =
				new Prodige.Drawing.Styles.Stroke (backgroundStrokeFill);
			Prodige.Drawing.Styles.TextAppearance text_headline =
				new Prodige.Drawing.Styles.TextAppearance (Color.White);
			Prodige.Drawing.Styles.TextAppearance text =
				new Prodige.Drawing.Styles.TextAppearance (Color.White);
			Prodige.Drawing.Styles.Stroke progressBarBgStroke =
				new Prodige.Drawing.Styles.Stroke (Color.FromArgb (0, 69, 106));
			Prodige.Drawing.Styles.Stroke progressBarStroke =
				new Prodige.Drawing.Styles.Stroke (Color.FromArgb (179, 0, 124));
			Prodige.Drawing.Styles.LinearGradientFill progressBarFill =
				new Prodige.Drawing.Styles.LinearGradientFill (Prodige.Drawing.Styles.GradientType.LinearGradient);
			Prodige.Drawing.Styles.TextAppearance text_small =
				new Prodige.Drawing.Styles.TextAppearance (Color.White);
			
			this.background = new Rectangle ();
			this.title = new Prodige.Drawing.PointText ();
			this.message = new Rectangle ();
			this.progress0 = new Rectangle ();
			this.progress50 = new Rectangle ();
			this.progress100 = new Rectangle ();
			this.remainingLabel = new Rectangle ();
			this.currentMapText = new Rectangle();
			this.progressBar1 = new ProgressBar ();
			this.cancelButton = new MsgBoxButton ();
			((System.ComponentModel.ISupportInitialize)this.progressBar1).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			// 
			// background
			// 
			this.background.CornerRadii = new Prodige.Drawing.Radii(10f, 10f);
			this.background.Location = new Prodige.Drawing.Vector(0f, 0f);
			this.background.Size = new Prodige.Drawing.FSize(392f, 187f);
			this.background.Style = "background";
			this.background.WindowOperation = Prodige.Drawing.WindowOperation.Move;
			// 
			// title
			// 
			this.title.Enabled = false;
			this.title.Location = new Prodige.Drawing.Vector(21f, 25f);
			this.title.Style = "text_headline";
			// Placeholder, replaced by the APPTITLE string in the constructor.
			this.title.Text = "Download not possible";
			// 
			// message
			// 
			this.message.DrawAction = Prodige.Drawing.ShapeDrawAction.Fill;
			this.message.Enabled = false;
			this.message.Fill = new Prodige.Drawing.Styles.SolidFill(0f);
			this.message.Location = new Prodige.Drawing.Vector(21f, 45f);
			this.message.Size = new Prodige.Drawing.FSize(356f, 18f);
			this.message.Style = "text";
			// Placeholder, replaced by the DOWNLOADING string in the constructor.
			this.message.Text = "Insufficient free space on your N95 card. Please remove maps from your Selection.";
			// 
			// progress0
			// 
			this.progress0.DrawAction = Prodige.Drawing.ShapeDrawAction.Fill;
			this.progress0.Fill = new Prodige.Drawing.Styles.SolidFill(0f);
			this.progress0.Location = new Prodige.Drawing.Vector(45f, 100f);
			this.progress0.Size = new Prodige.Drawing.FSize(36f, 18f);
			this.progress0.Text = "0%";
			// Set directly on the shape instead of through a named style, at 9 pt Tahoma like
			// text_small.
			textAppearance1.FaceName = "Tahoma";
			textAppearance1.HorizontalAlignment = System.Drawing.StringAlignment.Near;
			textAppearance1.RenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			textAppearance1.Size = 9F;
			this.progress0.TextAppearance = textAppearance1;
			// 
			// progress50
			// 
			this.progress50.DrawAction = Prodige.Drawing.ShapeDrawAction.Fill;
			this.progress50.Fill = new Prodige.Drawing.Styles.SolidFill(0f);
			this.progress50.Location = new Prodige.Drawing.Vector(185f, 100f);
			this.progress50.Size = new Prodige.Drawing.FSize(36f, 18f);
			this.progress50.Text = "50%";
			textAppearance2.FaceName = "Tahoma";
			textAppearance2.HorizontalAlignment = System.Drawing.StringAlignment.Near;
			textAppearance2.RenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			textAppearance2.Size = 9F;
			this.progress50.TextAppearance = textAppearance2;
			// 
			// progress100
			// 
			this.progress100.DrawAction = Prodige.Drawing.ShapeDrawAction.Fill;
			this.progress100.Fill = new Prodige.Drawing.Styles.SolidFill(0f);
			this.progress100.Location = new Prodige.Drawing.Vector(312f, 100f);
			this.progress100.Size = new Prodige.Drawing.FSize(49f, 18f);
			this.progress100.Text = "100%";
			textAppearance3.FaceName = "Tahoma";
			textAppearance3.HorizontalAlignment = System.Drawing.StringAlignment.Near;
			textAppearance3.RenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			textAppearance3.Size = 9F;
			this.progress100.TextAppearance = textAppearance3;
			// 
			// remainingLabel
			// 
			this.remainingLabel.DrawAction = Prodige.Drawing.ShapeDrawAction.Fill;
			this.remainingLabel.Fill = new Prodige.Drawing.Styles.SolidFill(0f);
			this.remainingLabel.Location = new Prodige.Drawing.Vector(43f, 126f);
			this.remainingLabel.Size = new Prodige.Drawing.FSize(300f, 18f);
			this.remainingLabel.Style = "text_small";
			// Shown until the first SetProgress call rebuilds the line.
			this.remainingLabel.Text = "Remaining download time: 4:32";
			// 
			// currentMapText
			// 
			this.currentMapText.DrawAction = Prodige.Drawing.ShapeDrawAction.Fill;
			this.currentMapText.Fill = new Prodige.Drawing.Styles.SolidFill(0f);
			this.currentMapText.Location = new Prodige.Drawing.Vector(43.5f, 104f);
			this.currentMapText.Size = new Prodige.Drawing.FSize(300f, 18f);
			this.currentMapText.Style = "text_small";
			// Shown until the first SetCurrentRegion call rebuilds the line.
			this.currentMapText.Text = "Current map: Andorra (1/3)";
			// 
			// progressBar
			// 
			this.progressBar1.Location = new Prodige.Drawing.Vector(46f, 73f);
			// 
			// cancelButton
			// 
			this.cancelButton.Location = new Prodige.Drawing.Vector(163f, 158f);
			// 
			// this
			// 
			this.Elements.AddRange(new Prodige.Drawing.Element[] {
					this.background,
					this.title,
					this.message,
					this.progressBar1,
					this.remainingLabel,
					this.cancelButton,
					this.currentMapText});
			// The border stroke of the background fades at a 45-degree angle from (94,141,167) to
			// (0,69,106).
			backgroundStrokeFill.Angle = 45F;
			backgroundStrokeFill.BlendFactors.AddRange(new Prodige.Drawing.Styles.BlendFactor[] {
					new Prodige.Drawing.Styles.BlendFactor(0f, 0.197f),
					new Prodige.Drawing.Styles.BlendFactor(1f, 1f)});
			backgroundStrokeFill.EndColor = Color.FromArgb(0, 69, 106);
			backgroundStrokeFill.StartColor = Color.FromArgb(94, 141, 167);
			// Inset alignment draws the 1-unit border inside the rectangle's bounds rather than
			// centered on its edge.
			backgroundStroke.Alignment = System.Drawing.Drawing2D.PenAlignment.Inset;
			backgroundStroke.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			backgroundStroke.TransformWidth = false;
			backgroundStroke.Width = 1F;
			text_headline.FaceName = "Tahoma";
			text_headline.HorizontalAlignment = StringAlignment.Near;
			text_headline.RenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			text_headline.Size = 14F;
			text.FaceName = "Tahoma";
			text.HorizontalAlignment = StringAlignment.Near;
			text.LeftPadding = 0f;
			text.RenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			text.Size = 11F;
			progressBarBgStroke.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			progressBarBgStroke.Width = 1F;
			progressBarStroke.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			progressBarStroke.Width = 1F;
			// The bar's fill gradient runs at 90 degrees, between the same (179,0,124) used for
			// the bar's stroke and (229,157,191).
			progressBarFill.Angle = 90F;
			progressBarFill.BlendFocus = 0.36f;
			progressBarFill.BlendFocusScale = 1f;
			progressBarFill.EndColor = Color.FromArgb(229, 157, 191);
			progressBarFill.StartColor = Color.FromArgb(179, 0, 124);
			text_small.FaceName = "Tahoma";
			text_small.HorizontalAlignment = StringAlignment.Near;
			text_small.LeftPadding = 0f;
			text_small.RenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			text_small.Size = 9F;
			// An alpha of 205 out of 255 makes the background fill partly transparent. Each Style
			// takes its stroke, fill and text appearance in that order, with unused parts set to
			// null.
			this.Styles.Add(new Prodige.Drawing.Styles.Style("background", backgroundStroke, new Prodige.Drawing.Styles.SolidFill(Color.FromArgb(205, 0, 69, 106)), null, null));
			this.Styles.Add(new Prodige.Drawing.Styles.Style("text_headline", null, null, text_headline, null));
			this.Styles.Add(new Prodige.Drawing.Styles.Style("text", null, null, text, null));
			this.Styles.Add(new Prodige.Drawing.Styles.Style("progressBarBg", progressBarBgStroke, new Prodige.Drawing.Styles.SolidFill(Color.FromArgb(94, 141, 167)), null, null));
			this.Styles.Add(new Prodige.Drawing.Styles.Style("progressBar", progressBarStroke, progressBarFill, null, null));
			this.Styles.Add(new Prodige.Drawing.Styles.Style("text_small", null, null, text_small, null));
			((System.ComponentModel.ISupportInitialize)this.progressBar1).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
		}
	}
}
