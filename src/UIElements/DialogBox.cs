/*
 * Shows a draggable message dialog with a title, a message and two buttons that both close it, and
 * _dialogResult records the pressed button: true for OK, false for Cancel. SetMessage fills in the
 * texts and then measures the message with the given Graphics. It places both buttons 20 units
 * below the message's measured height and ends the background 10 units below the OK button.
 */
using Prodige.Drawing;
using Prodige.Drawing.Styles;
using System.Collections.Generic;
using System.Drawing;

namespace LanleFen.UIElements
{
	public class DialogBox : Picture
	{
		private MsgBoxButton okButton;
		private PointText title;
		private Prodige.Drawing.Rectangle message;
		private MsgBoxButton cancelButton;
		private Prodige.Drawing.Rectangle background;
		public bool _dialogResult;

		public DialogBox() {
			InitializeComponent();
		}

		public void SetMessage(string message, string title, string okLabel, 
													 string cancelLabel, Graphics g)
		{
			this.title.Text = title;
			this.message.Text = message;

			okButton.SetText(okLabel);
			cancelButton.SetText(cancelLabel);

			SizeF size = MeasureString(message, g, 
				this.Styles[this.message.Style].TextAppearance, this.message.Width);

			// An empty measurement, such as for an empty message, leaves the designed layout
			// unchanged.
			if(!size.IsEmpty) {
				this.message.Size = new FSize(this.message.Width, size.Height);
				this.okButton.Location = new Vector(this.okButton.Left, 
					this.message.Location.Y + size.Height + 20);
				this.cancelButton.Location = new Vector(this.cancelButton.Left, 
					this.message.Location.Y + size.Height + 20);
				this.background.Height = this.okButton.Bottom + 10;
			}
		}

		public static SizeF MeasureString(string message, Graphics g, TextAppearance ta, 
			float width)
		{
			// The layout width is truncated to an int, and NoClip lets the measurement cover text
			// past the box.
			using (Font font = ta.ToFont())
			using (StringFormat format = new StringFormat(StringFormatFlags.NoClip))
				return g.MeasureString(message, font, (int)width, format);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogBox));
			Prodige.Drawing.Styles.LinearGradientFill linearGradientFill1 = new Prodige.Drawing.Styles.LinearGradientFill();
			Prodige.Drawing.Styles.Stroke stroke1 = new Prodige.Drawing.Styles.Stroke(linearGradientFill1);
			Prodige.Drawing.Styles.TextAppearance textAppearance1 = new Prodige.Drawing.Styles.TextAppearance(Color.White);
			Prodige.Drawing.Styles.TextAppearance textAppearance2 = new Prodige.Drawing.Styles.TextAppearance(Color.White);
			Prodige.Drawing.Styles.Stroke stroke2 = new Prodige.Drawing.Styles.Stroke(Color.FromArgb(0, 69, 106));
			Prodige.Drawing.Styles.Stroke stroke3 = new Prodige.Drawing.Styles.Stroke(Color.FromArgb(179, 0, 124));
			Prodige.Drawing.Styles.LinearGradientFill linearGradientFill2 = new Prodige.Drawing.Styles.LinearGradientFill(Prodige.Drawing.Styles.GradientType.Linear);
			this.background = new Prodige.Drawing.Rectangle();
			this.title = new Prodige.Drawing.PointText();
			this.message = new Prodige.Drawing.Rectangle();
			this.okButton = new LanleFen.UIElements.MsgBoxButton();
			this.cancelButton = new LanleFen.UIElements.MsgBoxButton();
			((System.ComponentModel.ISupportInitialize)(this.okButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.background.CornerRadii = new Prodige.Drawing.Radii(10F, 10F);
			resources.ApplyResources(this.background, "background");
			this.background.Style = "background";
			this.background.WindowOperation = Prodige.Drawing.WindowOperation.Drag;
			this.title.Enabled = false;
			resources.ApplyResources(this.title, "title");
			this.title.Style = "text_headline";
			this.message.DrawAction = Prodige.Drawing.ShapeDrawAction.Fill;
			this.message.Enabled = false;
			this.message.Fill = new Prodige.Drawing.Styles.SolidFill(0F);
			resources.ApplyResources(this.message, "message");
			this.message.Style = "text";
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.WindowOperation = Prodige.Drawing.WindowOperation.Close;
			this.okButton.Click += new Prodige.Drawing.InputEventHandler(this.okButton_Click);
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.WindowOperation = Prodige.Drawing.WindowOperation.Close;
			this.cancelButton.Click += new Prodige.Drawing.InputEventHandler(this.cancelButton_Click);
			this.Elements.AddRange(new Prodige.Drawing.Element[] {
																														this.background,
																														this.okButton,
																														this.title,
																														this.message,
																														this.cancelButton});
			linearGradientFill1.Angle = 45F;
			linearGradientFill1.BlendFactors.AddRange(new Prodige.Drawing.Styles.BlendFactor[] {
																																													new Prodige.Drawing.Styles.BlendFactor(0F, 0.197F),
																																													new Prodige.Drawing.Styles.BlendFactor(1F, 1F)});
			linearGradientFill1.EndColor = Color.FromArgb(0, 69, 106);
			linearGradientFill1.StartColor = Color.FromArgb(94, 141, 167);
			stroke1.Alignment = System.Drawing.Drawing2D.PenAlignment.Inset;
			stroke1.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			stroke1.TransformWidth = false;
			stroke1.Width = 1F;
			resources.ApplyResources(textAppearance1, "textAppearance1");
			textAppearance1.HorizontalAlignment = System.Drawing.StringAlignment.Near;
			textAppearance1.RenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			resources.ApplyResources(textAppearance2, "textAppearance2");
			textAppearance2.HorizontalAlignment = System.Drawing.StringAlignment.Near;
			textAppearance2.LeftPadding = 0F;
			textAppearance2.RenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			stroke2.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			stroke2.Width = 1F;
			stroke3.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			stroke3.Width = 1F;
			linearGradientFill2.Angle = 90F;
			linearGradientFill2.BlendFocus = 0.36F;
			linearGradientFill2.BlendFocusScale = 1F;
			linearGradientFill2.EndColor = Color.FromArgb(229, 157, 191);
			linearGradientFill2.StartColor = Color.FromArgb(179, 0, 124);
			this.Styles.Add(new Prodige.Drawing.Styles.Style("background", stroke1, new Prodige.Drawing.Styles.SolidFill(Color.FromArgb(205, 0, 69, 106)), null, null));
			this.Styles.Add(new Prodige.Drawing.Styles.Style("text_headline", null, null, textAppearance1, null));
			this.Styles.Add(new Prodige.Drawing.Styles.Style("text", null, null, textAppearance2, null));
			this.Styles.Add(new Prodige.Drawing.Styles.Style("progressBarBg", stroke2, new Prodige.Drawing.Styles.SolidFill(Color.FromArgb(94, 141, 167)), null, null));
			this.Styles.Add(new Prodige.Drawing.Styles.Style("progressBar", stroke3, linearGradientFill2, null, null));
			((System.ComponentModel.ISupportInitialize)(this.okButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();

		}
		private void okButton_Click(object sender, InputEventArgs e)
		{
			_dialogResult = true;
		}

		private void cancelButton_Click(object sender, InputEventArgs e)
		{
			_dialogResult = false;
		}

	}
}
