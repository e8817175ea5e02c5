/*
 * Builds a draggable message panel from a background rectangle, a headline text, a message
 * rectangle and a button whose window operation is Close, and registers the named styles these
 * elements use. SetMessage sets both texts and measures the message, wrapped at the message
 * rectangle's current width, with the supplied Graphics. It then resizes the message, moves the
 * button below it and sets the background height. MeasureString is a static helper that other code
 * can also call.
 */
using System.Collections.Generic;
using Prodige.Drawing;
using Prodige.Drawing.Styles;
using System.Drawing;

namespace LanleFen.UIElements
{
    /// <summary>
    /// MsgBox display a message box to user with message text.
    /// It also provides an Ok button
    /// </summary>
    public class MsgBox : Picture
    {
        #region Fields

        // UI Elements for Msg Box
        private PointText title;
        /// <summary>
        /// Holds the message text; its width (356) is the width the text wraps at, and SetMessage
        /// changes only its height.
        /// </summary>
        private Prodige.Drawing.Rectangle message;
        /// <summary>
        /// Only the height changes in SetMessage; the width stays 392.
        /// </summary>
        private Prodige.Drawing.Rectangle background;
        private MsgBoxButton okButton;

        #endregion

        #region Constructors

        public MsgBox() : base()
        {
            //  Initialize graphic components
            InitializeComponent();
        }

        #endregion

        #region Public Methods

        // Used for setting the message text and size of the MsgBox.
        public void SetMessage(string message, string title, Graphics g, bool buttonEnabled)
        {
            this.title.Text = title;
            this.message.Text = message;

            // Get size of the text, if o or rectangle is empty then skip
            SizeF size = MeasureString(message, g, this.message.TextAppearance, this.message.Width);
            // Visibility is set before the size check, so it applies even when measuring gives an
            // empty size.
            okButton.Visible = buttonEnabled;
            // On an empty measurement the previous layout is kept.
            if (!size.IsEmpty)
            {
                // Set size of the message; its width stays the one the text wraps at
                this.message.Size = new FSize(this.message.Width, size.Height);
                // Update location of buttons
                okButton.Location = new Vector(okButton.Left, this.message.Location.Y + size.Height + 20f);
                // Set size of the background as per ok button
                if (buttonEnabled)
                {
                    // Example: message at Y 45, height 36 puts the button at 101, and the
                    // background ends 10 below the button's bottom.
                    background.Height = okButton.Bottom + 10f;
                }
                else
                {
                    // With no button shown, the background ends 10 below where the button's top
                    // would be, which is 30 below the text.
                    background.Height = okButton.Location.Y + 10f;
                }
            }
        }

        /// <summary>
        /// Used for retrieving the measure of the string.
        /// </summary>
        /// <param name="message">string to measure</param>
        /// <param name="g">graphics</param>
        /// <param name="ta">font used for measure</param>
        /// <param name="width">width of the textbox</param>
        /// <returns>measure of the string</returns>
        public static SizeF MeasureString(string message, Graphics g, TextAppearance ta, float width)
        {
            // Font and format are disposed after measuring; the width is cut to a whole number,
            // and NoClip keeps text from being clipped during measurement.
            using (Font font = ta.ToFont())
            using (StringFormat format = new StringFormat(StringFormatFlags.NoClip))
                return g.MeasureString(message, font, (int)width, format);
        }

        #endregion

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.background = new Prodige.Drawing.Rectangle();
            this.title = new PointText();
            this.message = new Prodige.Drawing.Rectangle();
            this.okButton = new MsgBoxButton();
            ((System.ComponentModel.ISupportInitialize)(this.okButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();

            // 
            // background
            // 
            this.background.CornerRadii = new Radii(10f, 10f);
            this.background.Location = new Vector(0f, 0f);
            this.background.Size = new FSize(392f, 104f);
            this.background.Style = "background";
            this.background.WindowOperation = Prodige.Drawing.WindowOperation.Draggable;

            // 
            // title
            // 
            this.title.Enabled = false;
            this.title.Style = "text_headline";
            this.title.Text = "Download not possible";
            this.title.Location = new Vector(21f, 25f);
            // 
            // message
            // 
            this.message.DrawAction = ShapeDrawAction.Fill;
            this.message.Enabled = false;
            this.message.Fill = new SolidFill(0f);
            this.message.Size = new FSize(356f, 18f);
            this.message.TextAppearance = new TextAppearance(Color.White)
            {
                FaceName = "Tahoma",
                HorizontalAlignment = StringAlignment.Near,
                RenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias
            };
            this.message.Text = "Insufficient free space on your N95 card. Please remove maps from your Selection.";
            this.message.Location = new Vector(21f, 45f);

            // 
            // OkButton
            // 
            this.okButton.Location = new Vector(162f, 75.5f);
            this.okButton.WindowOperation = Prodige.Drawing.WindowOperation.Close;

            this.Elements.AddRange(new Element[]{
			this.background,
			this.okButton,
			this.title,
            this.message
            });
            
            // 
            // GradientsLib
            // 
            LinearGradientFill backgroundStrokeFill = new LinearGradientFill();
            backgroundStrokeFill.Angle = 45f;
            backgroundStrokeFill.BlendFactors.AddRange(new BlendFactor[]
                {
                    new BlendFactor( 0f, 0.197f),
                    new BlendFactor(1f, 1f)
                });
            backgroundStrokeFill.EndColor = Color.FromArgb(0, 69, 106);
            backgroundStrokeFill.StartColor = Color.FromArgb(94, 141, 167);
            // 
            // StrokesLib
            // 
            Stroke backgroundStroke = new Stroke(backgroundStrokeFill);
            backgroundStroke.Alignment = System.Drawing.Drawing2D.PenAlignment.Inset;
            backgroundStroke.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            backgroundStroke.TransformWidth = false;
            backgroundStroke.Width = 1f;
            // 
            // Text appearance
            // 
            TextAppearance text_headline = new TextAppearance(Color.White);
            text_headline.FaceName = "Tahoma";
            text_headline.HorizontalAlignment = System.Drawing.StringAlignment.Near;
            text_headline.RenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            text_headline.Size = 14f;

            TextAppearance text = new TextAppearance(Color.White);
            text.FaceName = "Tahoma";
            text.HorizontalAlignment = System.Drawing.StringAlignment.Near;
            text.LeftPadding = 0f;
            text.Size = 11f;
            //Stroke for progress bar
            Stroke progressBarBgStroke = new Stroke(Color.FromArgb(0, 69, 106));
            progressBarBgStroke.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            progressBarBgStroke.Width = 1f;

            Stroke progressBarStroke = new Stroke(Color.FromArgb(179, 0, 124));
            progressBarStroke.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            progressBarStroke.Width = 1f;
            // 
            // GradientsLib
            // 
            LinearGradientFill progressBarFill = new LinearGradientFill(GradientType.Elliptical);
            progressBarFill.Angle = 90f;
            progressBarFill.BlendFocus = 0.36f;
            progressBarFill.BlendFocusScale = 1f;
            progressBarFill.EndColor = Color.FromArgb(229, 157, 191);
            progressBarFill.StartColor = Color.FromArgb(179, 0, 124);

            
            this.Styles.Add(new Style("background", backgroundStroke, new SolidFill(Color.FromArgb(205, 0, 69, 106)), null, null));
            this.Styles.Add(new Style("text_headline", null, null, text_headline, null));
            this.Styles.Add(new Style("text", null, null, text, null));
            this.Styles.Add(new Style("progressBarBg", progressBarBgStroke, new SolidFill(Color.FromArgb(94, 141, 167)), null, null));
            this.Styles.Add(new Style("progressBar", progressBarStroke, progressBarFill, null, null));

            ((System.ComponentModel.ISupportInitialize)(this.okButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
        }
    }
}
