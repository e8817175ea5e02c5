/*
 * Shows progress as a filled inner bar inside a rounded frame, with the percentage as text.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using Prodige.Drawing;
using Prodige.Drawing.Styles;

namespace LanleFen.UIElements
{
	///<summary>
	///A progress bar
	///</summary>
	public class ProgressBar : Picture
	{
		#region Construction and initialization

		public ProgressBar()
		{
			InitializeComponent();
			SetProgress(0);
		}

		#endregion

		#region Methods

		/// <summary>
		/// Clamps the fraction to 0–1; with the designer sizes, 0.5 gives an inner width of (300 −
		/// 2 × 1.5) × 0.5 = 148.5.
		/// </summary>
		public void SetProgress(double percent)
		{
			_percent = (float)percent;
			if (_percent > 1)
				_percent = 1;
			else if (_percent < 0)
				_percent = 0;

			rectangle2.Width = (rectangle1.Width - 2 * rectangle2.Left) * _percent;
			percentageText.Text = AppHelpers.format_double(_percent * 100) + " %";
		}

		#endregion

		#region Windows Forms Designer Created Code

		private Prodige.Drawing.Rectangle rectangle1;
		private PointText percentageText;
		private Prodige.Drawing.Rectangle rectangle2;
		private float _percent;
		private void InitializeComponent()
		{
			this.rectangle1 = new Prodige.Drawing.Rectangle();
			this.rectangle2 = new Prodige.Drawing.Rectangle();
			this.percentageText = new Prodige.Drawing.PointText();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			// 
			// rectangle1
			// 
			this.rectangle1.CornerRadii = new Prodige.Drawing.Radii(3F, 3F);
			this.rectangle1.Location = new Prodige.Drawing.Vector(0F, 0F);
			this.rectangle1.Size = new Prodige.Drawing.FSize(300F, 22F);
			this.rectangle1.Style = "progressBarBg";
			// 
			// rectangle2
			// 
			this.rectangle2.CornerRadii = new Prodige.Drawing.Radii(2F, 2F);
			this.rectangle2.Location = new Prodige.Drawing.Vector(1.5F, 1.5F);
			this.rectangle2.Size = new Prodige.Drawing.FSize(130.75F, 19F);
			this.rectangle2.Style = "progressBar";
			// 
			// percentageText
			// 
			this.percentageText.Location = new Prodige.Drawing.Vector(150F, 11F);
			this.percentageText.Text = "0.0 %";
			Prodige.Drawing.Styles.TextAppearance textAppearance1 = new Prodige.Drawing.Styles.TextAppearance(System.Drawing.Color.White);
			textAppearance1.FaceName = "Tahoma";
			textAppearance1.FillVisible = true;
			textAppearance1.RenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			this.percentageText.TextAppearance = textAppearance1;
			// 
			// ProgressBar
			// 
			this.Elements.AddRange(new Prodige.Drawing.Element[] {
            this.rectangle1,
            this.rectangle2,
            this.percentageText});
			Prodige.Drawing.Styles.Stroke stroke1 = new Prodige.Drawing.Styles.Stroke(System.Drawing.Color.FromArgb(0, 69, 106));
			stroke1.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			stroke1.Width = 1F;
			Prodige.Drawing.Styles.Stroke stroke2 = new Prodige.Drawing.Styles.Stroke(System.Drawing.Color.FromArgb(179, 0, 124));
			stroke2.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			stroke2.Width = 1F;
			Prodige.Drawing.Styles.LinearGradientFill linearGradientFill1 = new Prodige.Drawing.Styles.LinearGradientFill(Prodige.Drawing.Styles.GradientType.Interpolated);
			linearGradientFill1.Angle = 90F;
			linearGradientFill1.BlendFocus = 0.36F;
			linearGradientFill1.BlendFocusScale = 1F;
			linearGradientFill1.EndColor = System.Drawing.Color.FromArgb(229, 157, 191);
			linearGradientFill1.StartColor = System.Drawing.Color.FromArgb(179, 0, 124);
			this.Styles.Add(new Prodige.Drawing.Styles.Style("progressBarBg", stroke1, new Prodige.Drawing.Styles.SolidFill(System.Drawing.Color.FromArgb(191, 94, 141, 167)), null, null));
			this.Styles.Add(new Prodige.Drawing.Styles.Style("progressBar", stroke2, linearGradientFill1, null, null));
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();

		}
		#endregion
	}
}
