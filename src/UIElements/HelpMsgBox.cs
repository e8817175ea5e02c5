/*
 * Vector layout for the help dialog: a rounded background, a title, a wrapped message, a checkbox
 * and an OK button, plus add and delete list buttons that SetMessage hides. SetMessage sets the
 * texts, measures the message at its fixed width and stacks the checkbox and button beneath it. It
 * then stretches the background to fit.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using Prodige.Drawing;
using Prodige.Drawing.Styles;
using Rectangle = Prodige.Drawing.Rectangle;

namespace LanleFen.UIElements
{
	/// <summary>
	/// Summary description for HelpMsgBox.
	/// </summary>
	public class HelpMsgBox : Picture
	{
		private MsgBoxButton okButton;
		private CheckBox checkBox;
		private PointText title;
		private Rectangle message;
		private UIElements.MainForm.ListButtonAdd bAdd;
		private UIElements.MainForm.ListButtonDel bDel;
		private Rectangle background;

		public CheckBox CheckBox { get { return checkBox; } }
		public HelpMsgBox()
		{
			InitializeComponent();
			// The designer gives the checkbox a Close operation, and clearing it here lets a click
			// toggle the preference without closing the dialog.
			checkBox.WindowOperation = WindowOperation.None;
		}

		public void SetMessage(string checkbox, string message, string title, Graphics g)
		{
			this.title.Text = title;
			this.message.Text = message;
			this.checkBox.Text = checkbox;

			// Recompute the message's layout
			SizeF size = MsgBox.MeasureString(message, g, this.message.TextAppearance, this.message.Width);
			// With an empty measurement the texts are still set, but the designer layout stays as
			// it is.
			if (!size.IsEmpty)
			{
				this.message.Size = new FSize(this.message.Width, size.Height);

				// Position the checkbox
				checkBox.Location = new Vector(this.message.Left, this.message.Location.Y + size.Height + 20);

				// Position the button at the bottom of the checkbox
				okButton.Location = new Vector(okButton.Left, checkBox.Bottom + 20);

				// Resize the background to the size of our dialog
				background.Height = okButton.Bottom + 10;

				// Hide the add/delete buttons
				bAdd.Visible = false;
				bDel.Visible = false;
			}
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HelpMsgBox));
			Prodige.Drawing.Styles.TextAppearance textAppearance1 = new Prodige.Drawing.Styles.TextAppearance(System.Drawing.Color.White);
			Prodige.Drawing.Styles.LinearGradientFill linearGradientFill2 = new Prodige.Drawing.Styles.LinearGradientFill();
			Prodige.Drawing.Styles.Stroke stroke1 = new Prodige.Drawing.Styles.Stroke(linearGradientFill2);
			Prodige.Drawing.Styles.TextAppearance textAppearance2 = new Prodige.Drawing.Styles.TextAppearance(System.Drawing.Color.White);
			Prodige.Drawing.Styles.TextAppearance textAppearance3 = new Prodige.Drawing.Styles.TextAppearance(System.Drawing.Color.White);
			Prodige.Drawing.Styles.Stroke stroke4 = new Prodige.Drawing.Styles.Stroke(System.Drawing.Color.FromArgb(0, 69, 106));
			Prodige.Drawing.Styles.Stroke stroke5 = new Prodige.Drawing.Styles.Stroke(System.Drawing.Color.FromArgb(179, 0, 124));
			Prodige.Drawing.Styles.LinearGradientFill linearGradientFill6 = new Prodige.Drawing.Styles.LinearGradientFill(Prodige.Drawing.Styles.GradientType.Mirrored);
			Prodige.Drawing.Styles.Stroke stroke7 = new Prodige.Drawing.Styles.Stroke(System.Drawing.Color.FromArgb(179, 0, 124));
			Prodige.Drawing.Styles.LinearGradientFill linearGradientFill8 = new Prodige.Drawing.Styles.LinearGradientFill();
			Prodige.Drawing.Styles.TextAppearance textAppearance4 = new Prodige.Drawing.Styles.TextAppearance(System.Drawing.Color.White);
			this.background = new Rectangle();
			this.title = new Prodige.Drawing.PointText();
			this.message = new Rectangle();
			this.okButton = new LanleFen.UIElements.MsgBoxButton();
			this.checkBox = new CheckBox();
			this.bAdd = new LanleFen.UIElements.MainForm.ListButtonAdd();
			this.bDel = new LanleFen.UIElements.MainForm.ListButtonDel();
			((System.ComponentModel.ISupportInitialize)(this.okButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bAdd)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bDel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			// 
			// background
			// 
			this.background.CornerRadii = new Prodige.Drawing.Radii(10F, 10F);
			resources.ApplyResources(this.background, "background");
			this.background.Style = "background";
			this.background.WindowOperation = Prodige.Drawing.WindowOperation.MoveWithinParent;
			// 
			// title
			// 
			this.title.Enabled = false;
			resources.ApplyResources(this.title, "title");
			this.title.Style = "text_headline";
			// 
			// message
			// 
			this.message.DrawAction = Prodige.Drawing.ShapeDrawAction.Fill;
			this.message.Enabled = false;
			this.message.Fill = new Prodige.Drawing.Styles.SolidFill(0F);
			resources.ApplyResources(this.message, "message");
			resources.ApplyResources(textAppearance1, "textAppearance1");
			textAppearance1.HorizontalAlignment = System.Drawing.StringAlignment.Near;
			textAppearance1.RenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			this.message.TextAppearance = textAppearance1;
			// 
			// okButton
			// 
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.WindowOperation = Prodige.Drawing.WindowOperation.Close;
			// 
			// checkBox
			// 
			this.checkBox.Checked = false;
			resources.ApplyResources(this.checkBox, "checkBox");
			this.checkBox.WindowOperation = Prodige.Drawing.WindowOperation.Close;
			// 
			// bAdd
			// 
			this.bAdd.Enabled = false;
			resources.ApplyResources(this.bAdd, "listButtonAdd");
			// 
			// bDel
			// 
			this.bDel.Enabled = false;
			resources.ApplyResources(this.bDel, "listButtonDel");
			// 
			// HelpMsgBox
			// 
			this.Elements.AddRange(new Prodige.Drawing.Element[] {
																	 this.background,
																	 this.okButton,
																	 this.checkBox,
																	 this.title,
																	 this.message,
																	 this.bAdd,
																	 this.bDel});
			linearGradientFill2.Angle = 45F;
			linearGradientFill2.BlendFactors.AddRange(new Prodige.Drawing.Styles.BlendFactor[] {
																								   new Prodige.Drawing.Styles.BlendFactor(0F, 0.197F),
																								   new Prodige.Drawing.Styles.BlendFactor(1F, 1F)});
			linearGradientFill2.EndColor = System.Drawing.Color.FromArgb(0, 69, 106);
			linearGradientFill2.StartColor = System.Drawing.Color.FromArgb(94, 141, 167);
			stroke1.Alignment = System.Drawing.Drawing2D.PenAlignment.Inset;
			stroke1.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			stroke1.TransformWidth = false;
			stroke1.Width = 1F;
			resources.ApplyResources(textAppearance2, "textAppearance2");
			textAppearance2.HorizontalAlignment = System.Drawing.StringAlignment.Near;
			textAppearance2.RenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			resources.ApplyResources(textAppearance3, "textAppearance3");
			textAppearance3.HorizontalAlignment = System.Drawing.StringAlignment.Near;
			textAppearance3.LeftPadding = 0F;
			stroke4.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			stroke4.Width = 1F;
			stroke5.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			stroke5.Width = 1F;
			linearGradientFill6.Angle = 90F;
			linearGradientFill6.BlendFocus = 0.36F;
			linearGradientFill6.BlendFocusScale = 1F;
			linearGradientFill6.EndColor = System.Drawing.Color.FromArgb(229, 157, 191);
			linearGradientFill6.StartColor = System.Drawing.Color.FromArgb(179, 0, 124);
			stroke7.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			stroke7.Width = 1F;
			linearGradientFill8.Angle = 90F;
			linearGradientFill8.EndColor = System.Drawing.Color.FromArgb(179, 0, 124);
			linearGradientFill8.StartColor = System.Drawing.Color.FromArgb(229, 157, 191);
			resources.ApplyResources(textAppearance4, "textAppearance4");
			textAppearance4.HotkeyDisplay = Prodige.Drawing.Styles.HotkeyDisplay.Show;
			textAppearance4.RenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			this.Styles.Add(new Prodige.Drawing.Styles.Style("background", stroke1, new Prodige.Drawing.Styles.SolidFill(System.Drawing.Color.FromArgb(205, 0, 69, 106)), null, null));
			this.Styles.Add(new Prodige.Drawing.Styles.Style("text_headline", null, null, textAppearance2, null));
			this.Styles.Add(new Prodige.Drawing.Styles.Style("text", null, null, textAppearance3, null));
			this.Styles.Add(new Prodige.Drawing.Styles.Style("progressBarBg", stroke4, new Prodige.Drawing.Styles.SolidFill(System.Drawing.Color.FromArgb(94, 141, 167)), null, null));
			this.Styles.Add(new Prodige.Drawing.Styles.Style("progressBar", stroke5, linearGradientFill6, null, null));
			this.Styles.Add(new Prodige.Drawing.Styles.Style("normal", stroke7, linearGradientFill8, textAppearance4, null));
			((System.ComponentModel.ISupportInitialize)(this.okButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bAdd)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bDel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();

		}
	}
}
