/*
 * Two self-painting Windows Forms controls: a bordered container with a header band above its
 * children, and a standalone header band with two titles. Each property setter stores its value
 * and repaints; the container's BorderWidth and HeaderHeight also re-run layout, because they move
 * the area its children get. Both controls pass their header background to GradientColor.Fill.
 * Fill draws the themed Explorer bar header element when visual styles apply, and a linear
 * gradient otherwise. The container's DisplayRectangle override is what keeps docked and anchored
 * children clear of the border and the header.
 */
namespace BitLaboratory.Windows.NavigationPanes
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Windows.Forms.VisualStyles;
	using BitLaboratory.Windows.NavigationPanes.Drawing;
	using BitLaboratory.Windows.NavigationPanes.Themes;

	/// <summary>
	/// A container with a header (gradient, Icon, Text) and a border; its children fill the
	/// space inside the border and below the header.
	/// </summary>
	public class NavigationContainer : Panel
	{
		#region Fields
		private Color _borderColor = SystemColors.ControlDark;
		private int _borderWidth = 1, _headerHeight = 24;
		private GradientStyle _gradientStyle;
		private readonly GradientColor _headerGradient;
		private Icon _icon;
		private bool _useVisualStyles = true;
		#endregion

		public NavigationContainer()
		{
			_headerGradient = new GradientColor(this, Color.Silver, Color.Gray);
			// UserPaint with AllPaintingInWmPaint sends all drawing through OnPaint, and
			// DoubleBuffer stops flicker. ResizeRedraw repaints the whole control on a resize,
			// because the header width and the border rectangle follow Width and Height.
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
		}

		#region Properties
		public Color BorderColor { get { return _borderColor; } set { _borderColor = value; Invalidate(); } }

		/// <summary>
		/// A new border width changes DisplayRectangle, so children must be laid out again and not
		/// just repainted.
		/// </summary>
		public int BorderWidth { get { return _borderWidth; } set { _borderWidth = value; Relayout(); } }

		public GradientStyle GradientStyle { get { return _gradientStyle; } set { _gradientStyle = value; Invalidate(); } }

		/// <summary>
		/// The property has no setter, so Content serialization makes the designer write out the
		/// colours and angle of the existing GradientColor instead of assigning a new one.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public GradientColor HeaderGradient { get { return _headerGradient; } }

		public int HeaderHeight { get { return _headerHeight; } set { _headerHeight = value; Relayout(); } }

		public Icon Icon { get { return _icon; } set { _icon = value; Invalidate(); } }

		public override string Text { get { return base.Text; } set { base.Text = value; Invalidate(); } }

		public bool UseVisualStyles { get { return _useVisualStyles; } set { _useVisualStyles = value; Invalidate(); } }

		/// <summary>Inside the border and below the header.</summary>
		public override Rectangle DisplayRectangle
		{
			// Example: a 200 x 150 control with border 1 and header 24 gives the children (1, 25,
			// 198, 124).
			get { return new Rectangle(_borderWidth, _borderWidth + _headerHeight, Width - 2 * _borderWidth, Height - 2 * _borderWidth - _headerHeight); }
		}
		#endregion

		#region Drawing
		private void Relayout()
		{
			// Layout runs before the repaint is queued, so children already sit in the new
			// DisplayRectangle when the header and border are drawn.
			PerformLayout();
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// The header sits inside the border on the top, left and right, and is HeaderHeight
			// tall.
			Rectangle header = new Rectangle(_borderWidth, _borderWidth, Width - 2 * _borderWidth, _headerHeight);
			_headerGradient.Fill(e.Graphics, header, _useVisualStyles, VisualStyleElement.ExplorerBar.HeaderBackground.Normal);
			// Content starts 4 px into the header. A 16 x 16 icon is centred vertically: with a
			// header of 24 it sits (24 - 16) / 2 = 4 px down. The text then moves 20 px right, for
			// the icon plus a 4 px gap.
			int x = header.X + 4;
			if (_icon != null)
			{
				e.Graphics.DrawIcon(_icon, new Rectangle(x, header.Y + (_headerHeight - 16) / 2, 16, 16));
				x += 20;
			}
			// The text box runs from x to the header's right edge. EndEllipsis cuts over-long text
			// with an ellipsis instead of letting it run under the border.
			TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(x, header.Y, header.Right - x, _headerHeight), ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
			// GDI+ centres a pen on its path, so the rectangle is inset by half the pen width.
			// With width 2, the path sits at (1, 1) with size (Width - 2, Height - 2), and the
			// stroke covers the outermost two pixels of the control.
			if (_borderWidth > 0)
				using (Pen pen = new Pen(_borderColor, _borderWidth))
					e.Graphics.DrawRectangle(pen, _borderWidth / 2f, _borderWidth / 2f, Width - _borderWidth, Height - _borderWidth);
		}
		#endregion
	}

	/// <summary>
	/// A header band with a title, an additional title at its right and lines around it.
	/// </summary>
	public class NavigationPaneHeader : Control
	{
		#region Fields
		private string _title = "", _additionalTitle = "";
		private Font _titleFont = Control.DefaultFont, _additionalTitleFont = Control.DefaultFont;
		private Color _titleForeColor = SystemColors.ControlText, _additionalTitleForeColor = SystemColors.ControlText;
		private Color _topLineColor = SystemColors.ControlLight, _bottomLineColor = SystemColors.ControlDark, _singleLineColor = SystemColors.ControlDark;
		private readonly GradientColor _headerGradient;
		private int _headerHeight = 19;
		private GradientStyle _gradientStyle;
		private UsingThemes _usingThemes;
		#endregion

		public NavigationPaneHeader()
		{
			_headerGradient = new GradientColor(this, Color.WhiteSmoke, Color.Silver);
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
		}

		#region Properties
		public string Title { get { return _title; } set { _title = value; Invalidate(); } }

		public Font TitleFont { get { return _titleFont; } set { _titleFont = value; Invalidate(); } }

		public Color TitleForeColor { get { return _titleForeColor; } set { _titleForeColor = value; Invalidate(); } }

		public string AdditionalTitle { get { return _additionalTitle; } set { _additionalTitle = value; Invalidate(); } }

		public Font AdditionalTitleFont { get { return _additionalTitleFont; } set { _additionalTitleFont = value; Invalidate(); } }

		public Color AdditionalTitleForeColor { get { return _additionalTitleForeColor; } set { _additionalTitleForeColor = value; Invalidate(); } }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public GradientColor HeaderGradient { get { return _headerGradient; } }

		/// <summary>
		/// Only a repaint is needed: the band height is independent of the control height, and
		/// anything below the band shows BackColor.
		/// </summary>
		public int HeaderHeight { get { return _headerHeight; } set { _headerHeight = value; Invalidate(); } }

		public GradientStyle GradientStyle { get { return _gradientStyle; } set { _gradientStyle = value; Invalidate(); } }

		/// <summary>Line along the top of the band.</summary>
		public Color TopLineColor { get { return _topLineColor; } set { _topLineColor = value; Invalidate(); } }

		/// <summary>Line along the bottom of the band.</summary>
		public Color BottomLineColor { get { return _bottomLineColor; } set { _bottomLineColor = value; Invalidate(); } }

		/// <summary>Line between the title and the additional title.</summary>
		public Color SingleLineColor { get { return _singleLineColor; } set { _singleLineColor = value; Invalidate(); } }

		public UsingThemes UsingThemes { get { return _usingThemes; } set { _usingThemes = value; Invalidate(); } }
		#endregion

		#region Drawing
		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			// With AllPaintingInWmPaint and UserPaint the background is not erased, so the whole
			// surface is cleared first. Without it, the area below a band shorter than the control
			// would keep stale pixels.
			g.Clear(BackColor);
			Rectangle band = new Rectangle(0, 0, Width, _headerHeight);
			// WindowsXP is the only and the default member of UsingThemes, so themed drawing is
			// requested for every value that enum names.
			_headerGradient.Fill(g, band, _usingThemes == UsingThemes.WindowsXP, VisualStyleElement.ExplorerBar.HeaderBackground.Normal);
			TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine;
			// The title is measured with the same flags that draw it. Its width places the
			// separator line and the start of the additional title.
			Size title = TextRenderer.MeasureText(g, _title, _titleFont, band.Size, flags);
			TextRenderer.DrawText(g, _title, _titleFont, new Rectangle(4, 0, title.Width, _headerHeight), _titleForeColor, flags);
			// Example: Width 200 and a title 60 px wide give a right-aligned box from x 70, 126 px
			// wide, which ends 4 px short of the right edge.
			TextRenderer.DrawText(g, _additionalTitle, _additionalTitleFont, new Rectangle(title.Width + 10, 0, Width - title.Width - 14, _headerHeight), _additionalTitleForeColor, flags | TextFormatFlags.Right);
			using (Pen top = new Pen(_topLineColor), bottom = new Pen(_bottomLineColor), single = new Pen(_singleLineColor))
			{
				// The top line is row 0 and the bottom line is the band's last row, HeaderHeight -
				// 1.
				g.DrawLine(top, 0, 0, Width, 0);
				g.DrawLine(bottom, 0, _headerHeight - 1, Width, _headerHeight - 1);
				// The separator sits at title.Width + 7, between the title's end at title.Width +
				// 4 and the additional title's start at title.Width + 10. With the default height
				// of 19, it runs from y 3 to y 15.
				g.DrawLine(single, title.Width + 7, 3, title.Width + 7, _headerHeight - 4);
			}
		}
		#endregion
	}
}
