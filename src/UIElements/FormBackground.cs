/*
 * Draws the application window's own frame, a rounded gradient background with a top tab row, two
 * top bars, a storage status, download and delete buttons, texts and a resize grip, and turns
 * mouse drags on it into moving or resizing the parent form. Child positions follow LayoutAnchor
 * tags through a LayoutBuilder that takes over the bounds overrides, and FitToCanvas then corrects
 * the right-hand column by hand. The background and grip handlers share _startDrag, where (0,0)
 * means no drag is in progress. GetRegion gives the rounded outline for shaping the window.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using Prodige.Drawing;
using Prodige.Drawing.Styles;

using static LanleFen.MLAPI;

namespace LanleFen.UIElements
{
	public class FormBackground : Picture
	{
		/// <summary>
		/// Device point of the last press or resize step; every handler treats (0,0) as idle, so a
		/// press exactly at device (0,0) starts no drag.
		/// </summary>
		private Point _startDrag;

		private LayoutBuilder _layoutBuilder;

		private Prodige.Drawing.Rectangle backgroundRect;
		private Prodige.Drawing.Rectangle rectangle1;
		private Polyline polyline1;
		private Polyline polyline2;
		private Polyline polyline3;
		/// <summary>
		/// Set after the first resize step so that later steps may re-anchor the start point while
		/// the form sits at its minimum size.
		/// </summary>
		private bool dragging;
		private Polyline polyline4;
		private SystemMenu systemMenu;
		private FillTopBar fillTopBar;
		private SDStatus sdStatus;
		public DownloadButton downloadButton;
		private PointText versionText;
		private PointText copyrightText;
		private SelectionTopBar selectionTopBar;
		Prodige.Drawing.Rectangle topRegionBar;
		Group sizer;
		Prodige.Drawing.Image logo;
		Prodige.Drawing.Image s2g_logo;
		public DeleteButton deleteButton;

		FlowLayoutContainer _topRegionContainer;
		/// <summary>
		/// When false, the grip is hidden, grip moves do nothing and double-click does not
		/// maximize.
		/// </summary>
		private bool _resizeEnabled = true;

		/// <summary>
		/// Sets up anchors and the layout builder; the other constructor runs this one first.
		/// </summary>
		public FormBackground()
		{
			InitializeComponent();
			_topRegionContainer = new FlowLayoutContainer(3, true);
			_topRegionContainer.Bounds = topRegionBar.Bounds;
			// Count - 1 places the tab container just before the last element added in
			// InitializeComponent, deleteButton.
			Elements.Insert(Elements.Count - 1, _topRegionContainer);

			backgroundRect.Tag = new LayoutAnchor(true, true, true, true);
			systemMenu.Tag = new LayoutAnchor(false, true, true, false);
			versionText.Tag = new LayoutAnchor(false, false, true, true);
			copyrightText.Tag = new LayoutAnchor(false, false, true, true);
			downloadButton.Tag = new LayoutAnchor(false, false, true, true, true, false);
			deleteButton.Tag = new LayoutAnchor(false, false, true, true, true, false);
			sdStatus.Tag = new LayoutAnchor(false, false, true, true, true, false);
			sizer.Tag = new LayoutAnchor(false, false, true, true);

			selectionTopBar.Tag = new LayoutAnchor(false, true, true, false, true, false);
			fillTopBar.Tag = new LayoutAnchor(true, true, false, false, true, false);
			_topRegionContainer.Tag = new LayoutAnchor(true, true, false, false, true, false);
			s2g_logo.Tag = new LayoutAnchor(true, false, false, true, false, false);

			_layoutBuilder = new LayoutBuilder(this);

			// The resource strings replace the placeholder texts set in InitializeComponent.
			System.Resources.ResourceManager resManager = new System.Resources.ResourceManager(typeof(AppRes));
			copyrightText.Text = resManager.GetString("COPYRIGHT");
			versionText.Text = resManager.GetString("VERSION");
		}

		/// <summary>
		/// Lies under selectionTopBar and reaches down to the top of sdStatus; adding 0.5 before
		/// the int cast rounds positive coordinates, so a Left of 458.6 gives 459, while the height
		/// is only truncated.
		/// </summary>
		public System.Drawing.Rectangle GetDownloadListBounds()
		{
			return new System.Drawing.Rectangle(
				(int)(selectionTopBar.Left + 0.5),
				(int)(selectionTopBar.Bottom + 0.5),
				(int)(selectionTopBar.Width + 0.5),
				(int)(sdStatus.Top - selectionTopBar.Bottom)
				);
		}

		/// <summary>
		/// Lies under fillTopBar and extends 40 units past the bottom of downloadButton.
		/// </summary>
		public System.Drawing.Rectangle GetBrowseListBounds()
		{
			return new System.Drawing.Rectangle(
				(int)(fillTopBar.Left + 0.5),
				(int)(fillTopBar.Bottom + 0.5),
				(int)(fillTopBar.Width + 0.5),
				(int)(downloadButton.Bottom - fillTopBar.Bottom + 40)
				);
		}

		public void UpdateSDStatus(int totalDownloadKb, int totalAvailableKb)
		{
			sdStatus.UpdateStatus(totalDownloadKb, totalAvailableKb);
		}

		public void AddRegionButton(RegionInfo region, InputEventHandler callback, bool active)
		{
			TopRegionButton button = new TopRegionButton(region, active);
			button.SetText(region.name);
			button.Click += callback;
			// Each tab is added with its Click wired to the caller's callback, and active is
			// passed to the tab.
			_topRegionContainer.Elements.Add(button);
			// The container splits its width among the tabs only when its bounds are set.
			_topRegionContainer.Bounds = _topRegionContainer.Bounds;
		}

		public FormBackground(bool haveResizeEnabled) : this()
		{
			// Without resizing, the grip is hidden and its handlers return early.
			_resizeEnabled = haveResizeEnabled;
			if (!_resizeEnabled)
				sizer.Visible = false;
		}

		/// <summary>
		/// Does nothing without a canvas or with empty canvas bounds; DoHackLayout must run after
		/// the anchored layout because it overrides positions that layout sets.
		/// </summary>
		public void FitToCanvas()
		{
			Canvas canvas = GetCanvas();
			if (canvas == null || canvas.Bounds.IsEmpty)
				return;

			SetBoundsCore((FRectangle)canvas.Bounds, BoundsChanges.Location | BoundsChanges.Size);
			DoHackLayout();
		}

		/// <summary>
		/// With fillTopBar.Right at 430 and downloadButton.Right at 670, selectionTopBar and
		/// sdStatus get Left 460 and Width 210, and deleteButton runs from 460 to 10 units left of
		/// downloadButton.
		/// </summary>
		private void DoHackLayout()
		{
			fillTopBar.Left = (float)Math.Round(fillTopBar.Left);
			fillTopBar.Width = (float)Math.Round(fillTopBar.Width);

			selectionTopBar.Left = fillTopBar.Right + 30;
			sdStatus.Left = selectionTopBar.Left;

			selectionTopBar.Width = downloadButton.Right - fillTopBar.Right - 30;
			sdStatus.Width = selectionTopBar.Width;

			deleteButton.Left = selectionTopBar.Left;
			deleteButton.Width = downloadButton.Left - 10 - deleteButton.Left;
		}

		/// <summary>
		/// The grip group reuses backgroundRect_MouseDown for presses but has its own move, up and
		/// leave handlers.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBackground));
			this.backgroundRect = new Prodige.Drawing.Rectangle();
			this.rectangle1 = new Prodige.Drawing.Rectangle();
			this.polyline1 = new Prodige.Drawing.Polyline();
			this.polyline2 = new Prodige.Drawing.Polyline();
			this.polyline3 = new Prodige.Drawing.Polyline();
			this.polyline4 = new Prodige.Drawing.Polyline();
			this.versionText = new Prodige.Drawing.PointText();
			this.copyrightText = new Prodige.Drawing.PointText();
			this.topRegionBar = new Prodige.Drawing.Rectangle();
			this.sizer = new Prodige.Drawing.Group();
			this.logo = new Prodige.Drawing.Image();
			this.s2g_logo = new Prodige.Drawing.Image();
			this.systemMenu = new LanleFen.UIElements.SystemMenu();
			this.sdStatus = new LanleFen.UIElements.SDStatus();
			this.downloadButton = new LanleFen.UIElements.DownloadButton();
			this.selectionTopBar = new LanleFen.UIElements.SelectionTopBar();
			this.fillTopBar = new LanleFen.UIElements.FillTopBar();
			this.deleteButton = new LanleFen.UIElements.DeleteButton();
			((System.ComponentModel.ISupportInitialize)(this.systemMenu)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sdStatus)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.downloadButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.selectionTopBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fillTopBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.deleteButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			//
			//backgroundRect
			//
			this.backgroundRect.CornerRadii = new Prodige.Drawing.Radii(10F, 10F);
			Prodige.Drawing.Styles.LinearGradientFill linearGradientFill1 = new Prodige.Drawing.Styles.LinearGradientFill();
			linearGradientFill1.Angle = 90F;
			linearGradientFill1.BlendFactors.AddRange(new Prodige.Drawing.Styles.BlendFactor[] {
            new Prodige.Drawing.Styles.BlendFactor(0, 0F),
            new Prodige.Drawing.Styles.BlendFactor(0.25F, 1F),
            new Prodige.Drawing.Styles.BlendFactor(1F, 1F)});
			linearGradientFill1.EndColor = System.Drawing.Color.FromArgb(255, 255, 255);
			linearGradientFill1.StartColor = System.Drawing.Color.FromArgb(223, 220, 215);
			this.backgroundRect.Fill = linearGradientFill1;
			this.backgroundRect.Location = new Prodige.Drawing.Vector(0F, 0F);
			this.backgroundRect.Size = new Prodige.Drawing.FSize(700F, 586F);
			Prodige.Drawing.Styles.LinearGradientFill linearGradientFill2 = new Prodige.Drawing.Styles.LinearGradientFill();
			linearGradientFill2.Angle = 45F;
			linearGradientFill2.BlendFactors.AddRange(new Prodige.Drawing.Styles.BlendFactor[] {
            new Prodige.Drawing.Styles.BlendFactor(0, 0F),
            new Prodige.Drawing.Styles.BlendFactor(0.25F, 0.504F),
            new Prodige.Drawing.Styles.BlendFactor(1F, 1F)});
			linearGradientFill2.EndColor = System.Drawing.Color.FromArgb(63, 58, 54);
			linearGradientFill2.StartColor = System.Drawing.Color.FromArgb(223, 220, 215);
			Prodige.Drawing.Styles.Stroke stroke1 = new Prodige.Drawing.Styles.Stroke(linearGradientFill2);
			stroke1.Alignment = System.Drawing.Drawing2D.PenAlignment.Inset;
			stroke1.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
			stroke1.TransformWidth = false;
			stroke1.Width = 2F;
			this.backgroundRect.Stroke = stroke1;
			this.backgroundRect.MouseMove += new ElementMouseEventHandler(this.backgroundRect_MouseMove);
			this.backgroundRect.DoubleClick += new InputEventHandler(this.backgroundRect_DoubleClick);
			this.backgroundRect.MouseDown += new Prodige.Drawing.ElementMouseEventHandler(this.backgroundRect_MouseDown);
			this.backgroundRect.MouseLeave += new Prodige.Drawing.InputEventHandler(this.backgroundRect_MouseLeave);
			this.backgroundRect.MouseUp += new Prodige.Drawing.ElementMouseEventHandler(this.backgroundRect_MouseUp);
			//
			//rectangle1
			//
			this.rectangle1.DrawAction = Prodige.Drawing.ShapeDrawAction.Fill;
			this.rectangle1.Fill = new Prodige.Drawing.Styles.SolidFill(System.Drawing.Color.White);
			this.rectangle1.Location = new Prodige.Drawing.Vector(674.2498F, 561.2031F);
			this.rectangle1.Size = new Prodige.Drawing.FSize(18F, 18F);
			//
			//polyline1
			//
			this.polyline1.DrawAction = Prodige.Drawing.ShapeDrawAction.Draw;
			this.polyline1.Points.AddRange(new Prodige.Drawing.Vector[] {
            new Prodige.Drawing.Vector(687.2498F, 578.2031F),
            new Prodige.Drawing.Vector(691.2498F, 574.2031F)});
			Prodige.Drawing.Styles.Stroke stroke2 = new Prodige.Drawing.Styles.Stroke(System.Drawing.Color.FromArgb(224, 224, 224));
			stroke2.EndCap = System.Drawing.Drawing2D.LineCap.Round;
			stroke2.StartCap = System.Drawing.Drawing2D.LineCap.Round;
			stroke2.Width = 2F;
			this.polyline1.Stroke = stroke2;
			//
			//polyline2
			//
			this.polyline2.DrawAction = Prodige.Drawing.ShapeDrawAction.Draw;
			this.polyline2.Points.AddRange(new Prodige.Drawing.Vector[] {
            new Prodige.Drawing.Vector(683.0499F, 578.0031F),
            new Prodige.Drawing.Vector(691.0499F, 570.0031F)});
			Prodige.Drawing.Styles.Stroke stroke3 = new Prodige.Drawing.Styles.Stroke(System.Drawing.Color.FromArgb(224, 224, 224));
			stroke3.EndCap = System.Drawing.Drawing2D.LineCap.Round;
			stroke3.StartCap = System.Drawing.Drawing2D.LineCap.Round;
			stroke3.Width = 2F;
			this.polyline2.Stroke = stroke3;
			//
			//polyline3
			//
			this.polyline3.DrawAction = Prodige.Drawing.ShapeDrawAction.Draw;
			this.polyline3.Points.AddRange(new Prodige.Drawing.Vector[] {
            new Prodige.Drawing.Vector(678.2498F, 578.2031F),
            new Prodige.Drawing.Vector(691.2498F, 565.2031F)});
			Prodige.Drawing.Styles.Stroke stroke4 = new Prodige.Drawing.Styles.Stroke(System.Drawing.Color.FromArgb(224, 224, 224));
			stroke4.EndCap = System.Drawing.Drawing2D.LineCap.Round;
			stroke4.StartCap = System.Drawing.Drawing2D.LineCap.Round;
			stroke4.Width = 2F;
			this.polyline3.Stroke = stroke4;
			//
			//polyline4
			//
			this.polyline4.Closed = true;
			this.polyline4.Fill = new Prodige.Drawing.Styles.SolidFill(System.Drawing.Color.FromArgb(0, 255, 255, 255));
			this.polyline4.Points.AddRange(new Prodige.Drawing.Vector[] {
            new Prodige.Drawing.Vector(488F, 416F),
            new Prodige.Drawing.Vector(488F, 436F),
            new Prodige.Drawing.Vector(468F, 436F),
            new Prodige.Drawing.Vector(468F, 428F),
            new Prodige.Drawing.Vector(481F, 416F)});
			this.polyline4.Stroke = new Prodige.Drawing.Styles.Stroke(System.Drawing.Color.FromArgb(0, 255, 255, 255));
			this.polyline4.WindowOperation = Prodige.Drawing.WindowOperation.ShowWindow;
			//
			//versionText
			//
			this.versionText.Enabled = false;
			this.versionText.Location = new Prodige.Drawing.Vector(379F, 560F);
			this.versionText.Text = "NOKIA MapLoader Version 1.0";
			Prodige.Drawing.Styles.TextAppearance textAppearance1 = new Prodige.Drawing.Styles.TextAppearance(System.Drawing.Color.FromArgb(157, 157, 157));
			textAppearance1.FaceName = "Tahoma";
			textAppearance1.HorizontalAlignment = System.Drawing.StringAlignment.Near;
			textAppearance1.RenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			textAppearance1.Size = 9F;
			textAppearance1.SizeUnit = System.Drawing.GraphicsUnit.Pixel;
			this.versionText.TextAppearance = textAppearance1;
			//
			//copyrightText
			//
			this.copyrightText.Enabled = false;
			this.copyrightText.Location = new Prodige.Drawing.Vector(669F, 560F);
			this.copyrightText.Text = "© Copyright NOKIA selmeto GmbH 2007";
			Prodige.Drawing.Styles.TextAppearance textAppearance2 = new Prodige.Drawing.Styles.TextAppearance(System.Drawing.Color.FromArgb(157, 157, 157));
			textAppearance2.FaceName = "Tahoma";
			textAppearance2.HorizontalAlignment = System.Drawing.StringAlignment.Far;
			textAppearance2.RenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			textAppearance2.Size = 9F;
			textAppearance2.SizeUnit = System.Drawing.GraphicsUnit.Pixel;
			this.copyrightText.TextAppearance = textAppearance2;
			//
			//topRegionBar
			//
			this.topRegionBar.DrawAction = Prodige.Drawing.ShapeDrawAction.Draw;
			this.topRegionBar.Location = new Prodige.Drawing.Vector(28F, 92F);
			this.topRegionBar.Size = new Prodige.Drawing.FSize(396F, 25F);
			this.topRegionBar.Stroke = new Prodige.Drawing.Styles.Stroke(new Prodige.Drawing.Styles.SolidFill(0F));
			//
			//sizer
			//
			this.sizer.Elements.AddRange(new Prodige.Drawing.Element[] {
            this.rectangle1,
            this.polyline1,
            this.polyline2,
            this.polyline3});
			this.sizer.MouseMove += new ElementMouseEventHandler(this.sizer_MouseMove);
			this.sizer.MouseDown += new Prodige.Drawing.ElementMouseEventHandler(this.backgroundRect_MouseDown);
			this.sizer.MouseLeave += new Prodige.Drawing.InputEventHandler(this.sizer_MouseLeave);
			this.sizer.MouseUp += new Prodige.Drawing.ElementMouseEventHandler(this.sizer_MouseUp);
			//
			//logo
			//
			this.logo.Enabled = false;
			this.logo.ImageData = "logo";
			this.logo.Location = new Prodige.Drawing.Vector(29F, 35F);
			this.logo.Size = new Prodige.Drawing.FSize(305F, 30F);
			//
			//s2g_logo
			//
			this.s2g_logo.Enabled = false;
			this.s2g_logo.ImageData = "s2g_logo";
			this.s2g_logo.Location = new Prodige.Drawing.Vector(29F, 530F);
			this.s2g_logo.Size = new Prodige.Drawing.FSize(112F, 34F);
			this.s2g_logo.Visible = false;
			//
			//systemMenu
			//
			this.systemMenu.Location = new Prodige.Drawing.Vector(623F, 9F);
			//
			//sdStatus
			//
			this.sdStatus.Location = new Prodige.Drawing.Vector(458F, 404F);
			//
			//downloadButton
			//
			this.downloadButton.Location = new Prodige.Drawing.Vector(583 - 20, 441);
			//
			//selectionTopBar
			//
			this.selectionTopBar.Location = new Prodige.Drawing.Vector(458, 118);
			this.selectionTopBar.RenderAppearance = new Prodige.Drawing.Styles.RenderAppearance(System.Drawing.Drawing2D.SmoothingMode.None);
			this.selectionTopBar.TransformationReference = new Prodige.Drawing.TransformationReference(Prodige.Drawing.TransformationReferenceType.Device);
			//
			//fillTopBar
			//
			this.fillTopBar.Location = new Prodige.Drawing.Vector(28F, 118F);
			this.fillTopBar.RenderAppearance = new Prodige.Drawing.Styles.RenderAppearance(System.Drawing.Drawing2D.SmoothingMode.None);
			//
			//deleteButton
			//
			this.deleteButton.Location = new Prodige.Drawing.Vector(457, 441);
			//
			//FormBackground
			//
			this.Elements.AddRange(new Prodige.Drawing.Element[] {
			this.backgroundRect,
			this.polyline4,
			this.systemMenu,
			this.sdStatus,
            this.downloadButton,
			this.versionText,
			this.copyrightText,
			this.sizer,
			this.selectionTopBar,
	this.topRegionBar,
			this.logo,
			this.fillTopBar,
			this.s2g_logo,
			this.deleteButton});
			this.ImageDataObjects.Add(new Prodige.Drawing.ImageData("logo", ((System.Drawing.Image)(resources.GetObject("$this.ImageDataObjects")))));
			this.ImageDataObjects.Add(new Prodige.Drawing.ImageData("s2g_logo", ((System.Drawing.Image)(resources.GetObject("$this.ImageDataObjects1")))));
			((System.ComponentModel.ISupportInitialize)(this.systemMenu)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sdStatus)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.downloadButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.selectionTopBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fillTopBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.deleteButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
		}

		private void backgroundRect_MouseDown(object sender, ElementMouseEventArgs e)
		{
			Form f = GetCanvas().ParentForm;
			// Neither moving nor resizing starts while the form is maximized.
			if (f.WindowState == FormWindowState.Maximized)
				return;

			((Element)sender).CaptureMouse();
			_startDrag = new Point((int)e.DevicePoint.X, (int)e.DevicePoint.Y);
			if (sender == sizer)
			{
				f.Cursor = Cursors.SizeNWSE;
			}
		}

		private void backgroundRect_MouseMove(object sender, ElementMouseEventArgs e)
		{
			Point p = new Point((int)e.DevicePoint.X, (int)e.DevicePoint.Y);

			// Moves only during a drag and only after the pointer has left a 3-pixel dead zone
			// around the grab point, so plain clicks do not nudge the window.
			if (_startDrag.X != 0 || _startDrag.Y != 0)
			{
				if (Math.Abs(p.X - _startDrag.X) > 3 || Math.Abs(p.Y - _startDrag.Y) > 3)
				{
					Form f = GetCanvas().ParentForm;
					// _startDrag stays at the original grab point here, unlike the resize handler.
					f.Location = new Point(f.Location.X + p.X - _startDrag.X, f.Location.Y + p.Y - _startDrag.Y);
				}
			}
		}

		private void backgroundRect_MouseUp(object sender, ElementMouseEventArgs e)
		{
			((Element)sender).ReleaseMouseCapture();
			// Ending the drag resets _startDrag to the idle value; leaving the background does the
			// same.
			_startDrag = new Point(0, 0);
		}

		private void backgroundRect_MouseLeave(object sender, InputEventArgs e)
		{
			_startDrag = new Point(0, 0);
		}

		/// <summary>
		/// Each step resizes the form by the pointer movement since the last step and then takes
		/// the current point as the new start.
		/// </summary>
		private void sizer_MouseMove(object sender, ElementMouseEventArgs e)
		{
			if (!_resizeEnabled)
				return;

			Form f = GetCanvas().ParentForm;
			Point p = new Point((int)e.DevicePoint.X, (int)e.DevicePoint.Y);

			if (f.WindowState != FormWindowState.Maximized)
			{
				f.Cursor = Cursors.SizeNWSE;
			}

			if (_startDrag.X != 0 || _startDrag.Y != 0)
			{
				if (dragging)
				{
					// At minimum width the form cannot shrink further, so with the pointer left of
					// the edge the start is moved to it: width 400 at minimum and pointer at 380
					// give a zero step instead of growing debt.
					if (f.Size.Width == f.MinimumSize.Width && p.X < f.Width - 2)
					{
						_startDrag.X = p.X;
					}
					if (f.Size.Height == f.MinimumSize.Height && p.Y < f.Height - 2)
					{
						_startDrag.Y = p.Y;
					}
				}

				// WinForms clamps this to MinimumSize, which the checks above rely on.
				f.Size = new Size(f.Size.Width + p.X - _startDrag.X, f.Size.Height + p.Y - _startDrag.Y);
				dragging = true;
				_startDrag = p;
			}
		}

		private void sizer_MouseUp(object sender, ElementMouseEventArgs e)
		{
			sizer.ReleaseMouseCapture();
			_startDrag = new Point(0, 0);
			GetCanvas().ParentForm.Cursor = Cursors.Default;
			dragging = false;
		}

		private void sizer_MouseLeave(object sender, InputEventArgs e)
		{
			GetCanvas().ParentForm.Cursor = Cursors.Default;
		}

		/// <summary>
		/// The path is disposed on return; the returned Region is new and belongs to the caller.
		/// </summary>
		public System.Drawing.Region GetRegion()
		{
			using (var path = new System.Drawing.Drawing2D.GraphicsPath())
			{
				backgroundRect.AddToGraphicsPath(path);
				return new System.Drawing.Region(path);
			}
		}

		protected override bool SetBoundsCore(FRectangle newBounds, BoundsChanges changes)
		{
			return _layoutBuilder.SetBoundsCore(newBounds, changes);
		}

		/// <summary>
		/// Until the layout builder holds bounds, the base picture's bounds are reported.
		/// </summary>
		protected override FRectangle GetBoundsCore()
		{
			if (_layoutBuilder.Bounds.IsEmpty)
				return base.GetBoundsCore();
			return _layoutBuilder.Bounds;
		}

		private void backgroundRect_DoubleClick(object sender, InputEventArgs e)
		{
			if (_resizeEnabled)
			{
				MaximizeButton.ToggleMaximize(GetCanvas().ParentForm);
			}
		}

		FRectangle RoundToInteger(FRectangle r)
		{
			return new FRectangle(Math.Round(r.X), Math.Round(r.Y), Math.Round(r.Width), Math.Round(r.Height));
		}
	}
}
