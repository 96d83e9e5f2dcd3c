/*
 * A sidebar whose NavigationPane children are its panes. Only the selected pane is visible, sized
 * into the area between the title bar and the splitter. Arrange computes every rectangle from the
 * bottom up: tray, large buttons, splitter, then the pane area. Layout, painting and hit-testing
 * all call Arrange first, so they share one geometry held in fields. Clicks on a button or tray
 * icon select a pane, dragging the splitter sets VisibleButtons, and the tray's arrow opens a menu
 * that raises PanesTrayOptionsMenuClick. Changes to NavigationPane.Hidden, including those made by
 * the PanesTrayOptions dialog, come back through Relayout. PanesTraySettings holds the tray
 * colours and the switch for the arrow.
 */
namespace BitLaboratory.Windows.NavigationPanes
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Linq;
	using System.Windows.Forms;
	using System.Windows.Forms.VisualStyles;
	using ToolButton = System.Windows.Forms.VisualStyles.VisualStyleElement.ToolBar.Button;
	using BitLaboratory.Windows.NavigationPanes.Drawing;

	/// <summary>Sidebar: title bar, the selected pane, a splitter, a large button per shown pane, a tray of small icons for the rest.</summary>
	public class NavigationPaneControl : Control
	{
		#region Fields
		/// <summary>
		/// The pixel sizes of the fixed parts. Large buttons (36) and tray cells (30) must differ
		/// in height, because OnPaint tells the two kinds apart by height.
		/// </summary>
		private const int Border = 1, SplitterHeight = 7, ButtonHeight = 36, TrayHeight = 30, IconWidth = 26, OptionsWidth = 18;
		/// <summary>
		/// HitTest returns an index into _items, or one of these codes. NoHit equals the -1 that
		/// FindIndex gives for a miss.
		/// </summary>
		private const int NoHit = -1, SplitterHit = -2, OptionsHit = -3;
		private const TextFormatFlags TextFlags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis;
		private const DesignerSerializationVisibility Content = DesignerSerializationVisibility.Content;
		private Color _borderColor = SystemColors.ControlDark, _paneTextForeColor = SystemColors.ControlText, _paneTitleForeColor = Color.White;
		private GradientStyle _gradientStyle;
		private ImageList _largeImageList, _smallImageList;
		private Font _paneTextFont = new Font(Control.DefaultFont, FontStyle.Bold), _paneTitleFont = new Font(Control.DefaultFont.FontFamily, 12, FontStyle.Bold);
		/// <summary>
		/// _visibleButtons starts at int.MaxValue, so by default every shown pane gets a large
		/// button once the getter caps it. _hot holds the last hit-test result, for hover drawing.
		/// </summary>
		private int _selectedIndex, _visibleButtons = int.MaxValue, _hot = NoHit;
		private bool _useVisualStyles = true, _dragging;
		private readonly ContextMenuStrip _menu = new ContextMenuStrip();
		/// <summary>
		/// Arrange rebuilds these on every layout, paint and hit-test.
		/// </summary>
		private Rectangle _title, _pane, _splitter, _tray, _options;
		/// <summary>
		/// The bounds of each shown pane, in ShownPanes order. The first VisibleButtons entries are
		/// large buttons and the rest are tray cells. HitTest and _hot use indices into this list,
		/// not Controls indices.
		/// </summary>
		private readonly List<KeyValuePair<Rectangle, NavigationPane>> _items = new List<KeyValuePair<Rectangle, NavigationPane>>();
		#endregion

		public NavigationPaneControl()
		{
			PaneGradient = new GradientColor(this, Color.WhiteSmoke, Color.Silver);
			PaneHighlightGradient = new GradientColor(this, Color.LightYellow, Color.Gold);
			PaneSelectedGradient = new GradientColor(this, Color.Gold, Color.Orange);
			PaneSelectedHighlightGradient = new GradientColor(this, Color.Orange, Color.Gold);
			PaneTitleGradient = new GradientColor(this, Color.Silver, Color.Gray);
			SplitterGradient = new GradientColor(this, Color.Gainsboro, Color.DarkGray);
			PanesTrayOptions = new PanesTraySettings(this);
			// The menu's only item raises PanesTrayOptionsMenuClick. The handler decides what to
			// do, for example opening the PanesTrayOptions dialog.
			_menu.Items.Add("Navigation Pane Options...", null, (s, e) => OnPanesTrayOptionsMenuClick(EventArgs.Empty));
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
		}

		public event EventHandler PanesTrayOptionsMenuClick;

		#region Properties
		public Color BorderColor { get { return _borderColor; } set { _borderColor = value; Invalidate(); } }

		public GradientStyle GradientStyle { get { return _gradientStyle; } set { _gradientStyle = value; Invalidate(); } }

		public ImageList LargeImageList { get { return _largeImageList; } set { _largeImageList = value; Invalidate(); } }

		public ImageList SmallImageList { get { return _smallImageList; } set { _smallImageList = value; Invalidate(); } }

		[DesignerSerializationVisibility(Content)]
		public GradientColor PaneGradient { get; }

		[DesignerSerializationVisibility(Content)]
		public GradientColor PaneHighlightGradient { get; }

		[DesignerSerializationVisibility(Content)]
		public GradientColor PaneSelectedGradient { get; }

		[DesignerSerializationVisibility(Content)]
		public GradientColor PaneSelectedHighlightGradient { get; }

		[DesignerSerializationVisibility(Content)]
		public GradientColor PaneTitleGradient { get; }

		[DesignerSerializationVisibility(Content)]
		public GradientColor SplitterGradient { get; }

		public Font PaneTextFont { get { return _paneTextFont; } set { _paneTextFont = value; Invalidate(); } }

		public Color PaneTextForeColor { get { return _paneTextForeColor; } set { _paneTextForeColor = value; Invalidate(); } }

		/// <summary>
		/// The title bar height is the font height plus 10, so a new font moves the pane area and
		/// needs a layout.
		/// </summary>
		public Font PaneTitleFont { get { return _paneTitleFont; } set { _paneTitleFont = value; Relayout(); } }

		public Color PaneTitleForeColor { get { return _paneTitleForeColor; } set { _paneTitleForeColor = value; Invalidate(); } }

		[DesignerSerializationVisibility(Content)]
		public PanesTraySettings PanesTrayOptions { get; }

		public bool UseVisualStyles { get { return _useVisualStyles; } set { _useVisualStyles = value; Invalidate(); } }

		/// <summary>In Controls order; a hidden or missing pane yields the first shown one.</summary>
		public int SelectedIndex
		{
			get
			{
				List<NavigationPane> all = Panes.ToList();
				// The stored index is kept when there are no panes, or when it points at a pane
				// that is not hidden. Otherwise the first shown pane is used, and -1 when all are
				// hidden. The index counts hidden panes too. Example: with panes A (hidden), B and
				// C, a stored 0 or 5 yields 1.
				return all.Count == 0 || (_selectedIndex >= 0 && _selectedIndex < all.Count && !all[_selectedIndex].Hidden) ? _selectedIndex : all.FindIndex(p => !p.Hidden);
			}
			// The value is stored unchecked; Relayout then writes back the normalized index.
			set { _selectedIndex = value; Relayout(); }
		}

		/// <summary>
		/// ElementAtOrDefault yields null when SelectedIndex is -1, so callers such as OnPaint must
		/// allow for no selection.
		/// </summary>
		[Browsable(false)]
		public NavigationPane SelectedPane { get { return Panes.ElementAtOrDefault(SelectedIndex); } }

		/// <summary>How many shown panes get a large button; the splitter drag changes it.</summary>
		public int VisibleButtons
		{
			// The stored value is capped by the number of shown panes, so showing more panes later
			// can bring back buttons up to the stored count. Example: with the default
			// int.MaxValue and 4 shown panes, this is 4.
			get { return Math.Min(_visibleButtons, ShownPanes.Count()); }
			// Only negative values are clamped here; the upper bound is applied in the getter.
			set { _visibleButtons = Math.Max(0, value); Relayout(); }
		}

		/// <summary>Shown panes without a large button, in order.</summary>
		[Browsable(false)]
		public NavigationPane[] TrayPanes { get { return ShownPanes.Skip(VisibleButtons).ToArray(); } }

		/// <summary>
		/// Only NavigationPane children count as panes, in Controls order. Other children are left
		/// alone by OnLayout.
		/// </summary>
		internal IEnumerable<NavigationPane> Panes { get { return Controls.OfType<NavigationPane>(); } }

		private IEnumerable<NavigationPane> ShownPanes { get { return Panes.Where(p => !p.Hidden); } }
		#endregion

		#region Layout
		internal void Relayout()
		{
			// Writing the normalized index back makes a move away from a hidden pane permanent, so
			// showing that pane again does not reselect it.
			if (Panes.Any())
				_selectedIndex = SelectedIndex;
			PerformLayout();
			Invalidate();
		}

		/// <summary>Bounds of every part, for layout, painting and hit-testing.</summary>
		private void Arrange()
		{
			// Layout works upward from the bottom edge: the tray, the large buttons stacked on it,
			// the splitter above them, and the pane area filling the rest below the title.
			int w = Width - 2 * Border, large = VisibleButtons;
			_title = new Rectangle(Border, Border, w, _paneTitleFont.Height + 10);
			_tray = new Rectangle(Border, Height - Border - TrayHeight, w, TrayHeight);
			// Example: Height 400 with 3 large buttons gives tray.Y = 400 - 1 - 30 = 369 and top =
			// 369 - 108 = 261. The splitter then spans y 254 to 261. With a 19 px title font, the
			// title ends at 30, so the pane area runs from 30 to 254, 224 px tall.
			int top = _tray.Y - large * ButtonHeight;
			_splitter = new Rectangle(Border, top - SplitterHeight, w, SplitterHeight);
			// The pane height is floored at 0 when the buttons and splitter reach up into the
			// title bar.
			_pane = new Rectangle(Border, _title.Bottom, w, Math.Max(0, _splitter.Y - _title.Bottom));
			// An empty rectangle contains no point, so when the arrow is off, HitTest never
			// reports OptionsHit and OnPaint skips drawing it.
			_options = PanesTrayOptions.ShowOptionsMenu ? new Rectangle(_tray.Right - OptionsWidth, _tray.Y, OptionsWidth, TrayHeight) : Rectangle.Empty;
			_items.Clear();
			int i = 0;
			foreach (NavigationPane p in ShownPanes)
			{
				// Tray cells run left to right at 26 px steps, with (i - large) as the position in
				// the tray. Example: with 3 large buttons, the fifth shown pane (i = 4) gets x = 1
				// + 26 = 27.
				Rectangle r = i < large ? new Rectangle(Border, top + i * ButtonHeight, w, ButtonHeight) : new Rectangle(Border + (i - large) * IconWidth, _tray.Y, IconWidth, TrayHeight);
				_items.Add(new KeyValuePair<Rectangle, NavigationPane>(r, p));
				i++;
			}
		}

		private int HitTest(Point pt)
		{
			// Arranging first makes the test match the current size, panes and VisibleButtons.
			Arrange();
			// The order decides overlaps: the splitter wins first, then the options arrow, then a
			// tray cell lying under the arrow.
			if (_splitter.Contains(pt))
				return SplitterHit;
			if (_options.Contains(pt))
				return OptionsHit;
			return _items.FindIndex(it => it.Key.Contains(pt));
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			// The selected pane gets the pane area and is the only visible pane. When all panes
			// are hidden, selected is null and every pane is made invisible.
			Arrange();
			NavigationPane selected = SelectedPane;
			foreach (NavigationPane p in Panes)
			{
				if (p == selected)
					p.Bounds = _pane;
				p.Visible = p == selected;
			}
		}
		#endregion

		#region Mouse
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button != MouseButtons.Left)
				return;
			// Left button only. A splitter press starts a drag, and Capture keeps mouse moves
			// arriving when the cursor leaves the control. A button press maps the _items index,
			// which counts only shown panes, back to the Controls index that SelectedIndex uses.
			int hit = HitTest(e.Location);
			if (hit == SplitterHit)
				_dragging = Capture = true;
			else if (hit == OptionsHit)
				_menu.Show(this, new Point(_options.Right, _options.Y));
			else if (hit >= 0)
				SelectedIndex = Panes.ToList().IndexOf(_items[hit].Value);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			int hit = HitTest(e.Location);
			if (_dragging)
			{
				// fit is the most large buttons that fit between the title bar and the tray,
				// leaving room for the splitter.
				int fit = Math.Max(0, (_tray.Y - _title.Bottom - SplitterHeight) / ButtonHeight);
				// Counts the buttons below the cursor, rounded to the nearest button. Example:
				// with tray.Y 369 and the cursor at y 300, (369 - 300 - 3 + 18) / 36 = 2, while y
				// 350 gives 34 / 36 = 0. The setter then re-lays out, which moves the splitter
				// under the cursor.
				VisibleButtons = Math.Min(fit, Math.Max(0, (_tray.Y - e.Y - SplitterHeight / 2 + ButtonHeight / 2) / ButtonHeight));
			}
			// The sizing cursor stays on during a drag even after the pointer leaves the splitter.
			Cursor = _dragging || hit == SplitterHit ? Cursors.SizeNS : Cursors.Default;
			// Repaints only when the hovered part changes, not on every move.
			if (hit != _hot)
			{
				_hot = hit;
				Invalidate();
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			// Any button release ends a drag and releases the capture.
			_dragging = Capture = false;
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			// Clears the hover highlight when the pointer leaves the control.
			_hot = NoHit;
			Invalidate();
		}

		protected virtual void OnPanesTrayOptionsMenuClick(EventArgs e)
		{
			PanesTrayOptionsMenuClick?.Invoke(this, e);
		}
		#endregion

		#region Drawing
		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			// Arranged again so painting matches the current size. A resize repaints through
			// ResizeRedraw, which may arrive without a new layout.
			Arrange();
			NavigationPane selected = SelectedPane;
			PaneTitleGradient.Fill(g, _title, _useVisualStyles, VisualStyleElement.ExplorerBar.HeaderBackground.Normal);
			// The title shows the selected pane's Caption, or nothing when no pane is selected.
			TextRenderer.DrawText(g, selected?.Caption, _paneTitleFont, Rectangle.Inflate(_title, -4, 0), _paneTitleForeColor, TextFlags);
			SplitterGradient.Fill(g, _splitter, _useVisualStyles, VisualStyleElement.Rebar.Gripper.Normal);
			// The tray background uses PaneGradient, or the toolbar button's normal themed look.
			PaneGradient.Fill(g, _tray, _useVisualStyles, ToolButton.Normal);
			using (Pen pen = new Pen(_borderColor))
			{
				for (int i = 0; i < _items.Count; i++)
				{
					Rectangle r = _items[i].Key;
					NavigationPane p = _items[i].Value;
					bool hot = i == _hot, sel = p == selected;
					// A large button is recognised by its ButtonHeight. Tray cells are TrayHeight
					// tall.
					if (r.Height == ButtonHeight)
					{
						// Selected and hovered gives PaneSelectedHighlightGradient, selected alone
						// gives PaneSelectedGradient, hovered alone gives PaneHighlightGradient,
						// and anything else gives PaneGradient. The themed element follows the
						// same choice: Checked, Hot or Normal.
						GradientColor gc = sel ? (hot ? PaneSelectedHighlightGradient : PaneSelectedGradient) : hot ? PaneHighlightGradient : PaneGradient;
						gc.Fill(g, r, _useVisualStyles, sel ? ToolButton.Checked : hot ? ToolButton.Hot : ToolButton.Normal);
						int x = r.X + 6;
						// The large image is centred vertically, 6 px in from the left. The
						// caption then starts 6 px after the image.
						if (HasImage(_largeImageList, p.LargeImageIndex))
						{
							_largeImageList.Draw(g, x, r.Y + (r.Height - _largeImageList.ImageSize.Height) / 2, p.LargeImageIndex);
							x += _largeImageList.ImageSize.Width + 6;
						}
						TextRenderer.DrawText(g, p.Caption, _paneTextFont, Rectangle.FromLTRB(x, r.Y, r.Right, r.Bottom), _paneTextForeColor, TextFlags);
						// A line along the top of each button separates it from the one above, or
						// from the splitter.
						g.DrawLine(pen, r.X, r.Y, r.Right, r.Y);
						continue;
					}
					// Tray cells get a solid fill from PanesTrayOptions, the selected colour
					// taking precedence over the highlight colour.
					if (sel || hot)
						using (Brush b = new SolidBrush(sel ? PanesTrayOptions.SelectedColor : PanesTrayOptions.HighlightColor))
							g.FillRectangle(b, r);
					// A 16 x 16 icon cell is centred in the tray cell: in a 26 x 30 cell it is
					// offset by (5, 7).
					Rectangle icon = new Rectangle(r.X + (r.Width - 16) / 2, r.Y + (r.Height - 16) / 2, 16, 16);
					// Without a usable small image, a 16 x 16 outline marks the cell.
					// DrawRectangle includes both edges, hence 15.
					if (HasImage(_smallImageList, p.SmallImageIndex))
						_smallImageList.Draw(g, icon.Location, p.SmallImageIndex);
					else
						g.DrawRectangle(pen, icon.X, icon.Y, 15, 15);
				}
				// This line separates the tray from the lowest large button.
				g.DrawLine(pen, _tray.X, _tray.Y, _tray.Right, _tray.Y);
				if (!_options.IsEmpty)
				{
					if (_hot == OptionsHit)
						using (Brush b = new SolidBrush(PanesTrayOptions.HighlightColor))
							g.FillRectangle(b, _options);
					// A small downward triangle, centred in the arrow's box, marks the options
					// menu.
					int cx = _options.X + _options.Width / 2, cy = _options.Y + _options.Height / 2;
					g.FillPolygon(Brushes.Black, new[] { new Point(cx - 4, cy - 2), new Point(cx + 4, cy - 2), new Point(cx, cy + 3) });
				}
				// The outer border is drawn last, over every part.
				g.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
			}
		}

		/// <summary>
		/// This returns false for a missing list, the default index of -1, and any index past the
		/// list's end.
		/// </summary>
		private static bool HasImage(ImageList list, int index)
		{
			return list != null && index >= 0 && index < list.Images.Count;
		}

		protected override void Dispose(bool disposing)
		{
			// The menu is not a child control, so it is disposed here.
			if (disposing)
				_menu.Dispose();
			base.Dispose(disposing);
		}
		#endregion
	}

	/// <summary>One pane of a NavigationPaneControl; its caption is Text, or Name while Text is empty.</summary>
	public class NavigationPane : Panel
	{
		#region Fields
		/// <summary>
		/// -1 means the pane has no image. HasImage skips drawing the image in that case.
		/// </summary>
		private int _largeImageIndex = -1, _smallImageIndex = -1;
		private bool _hidden;
		#endregion

		#region Properties
		/// <summary>
		/// The parent sidebar draws this pane's images, so it is the control that repaints.
		/// </summary>
		public int LargeImageIndex { get { return _largeImageIndex; } set { _largeImageIndex = value; Parent?.Invalidate(); } }

		public int SmallImageIndex { get { return _smallImageIndex; } set { _smallImageIndex = value; Parent?.Invalidate(); } }

		/// <summary>A hidden pane has neither large button nor tray icon.</summary>
		public bool Hidden { get { return _hidden; } set { _hidden = value; (Parent as NavigationPaneControl)?.Relayout(); } }

		/// <summary>
		/// Falls back to Name when Text is null or empty.
		/// </summary>
		[Browsable(false)]
		public string Caption { get { return string.IsNullOrEmpty(Text) ? Name : Text; } }
		#endregion

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			// The caption appears in the parent's title bar and buttons, so the parent repaints.
			Parent?.Invalidate();
		}

		public override string ToString()
		{
			return Caption;
		}
	}

	/// <summary>Colours and the options button of the tray row; a change repaints the owner.</summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class PanesTraySettings
	{
		#region Fields
		private readonly Control _owner;
		private Color _highlightColor = Color.LightYellow, _selectedColor = Color.Orange;
		private bool _showOptionsMenu = true;
		#endregion

		public PanesTraySettings(Control owner)
		{
			_owner = owner;
		}

		#region Properties
		public Color HighlightColor { get { return _highlightColor; } set { _highlightColor = value; _owner?.Invalidate(); } }

		public Color SelectedColor { get { return _selectedColor; } set { _selectedColor = value; _owner?.Invalidate(); } }

		/// <summary>
		/// A repaint is enough, because OnPaint and HitTest both call Arrange, which rebuilds the
		/// arrow's rectangle from this flag.
		/// </summary>
		public bool ShowOptionsMenu { get { return _showOptionsMenu; } set { _showOptionsMenu = value; _owner?.Invalidate(); } }
		#endregion
	}

	/// <summary>Dialog listing a sidebar's panes; a checked pane is shown, OK applies, Cancel changes nothing.</summary>
	public class PanesTrayOptions : Form
	{
		#region InitializeComponents
		private CheckedListBox _paneList;
		private Button _okButton;
		private Button _cancelButton;
		#endregion

		public PanesTrayOptions()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this._paneList = new CheckedListBox();
			this._okButton = new Button();
			this._cancelButton = new Button();
			this.SuspendLayout();
			// 
			// _paneList
			// 
			this._paneList.CheckOnClick = true;
			this._paneList.Location = new Point(8, 8);
			this._paneList.Size = new Size(216, 124);
			// 
			// _okButton
			// 
			this._okButton.DialogResult = DialogResult.OK;
			this._okButton.Location = new Point(68, 140);
			this._okButton.Text = "OK";
			// 
			// _cancelButton
			// 
			this._cancelButton.DialogResult = DialogResult.Cancel;
			this._cancelButton.Location = new Point(149, 140);
			this._cancelButton.Text = "Cancel";
			// 
			// PanesTrayOptions
			// 
			this.AcceptButton = this._okButton;
			this.CancelButton = this._cancelButton;
			this.ClientSize = new Size(232, 172);
			this.Controls.Add(this._paneList);
			this.Controls.Add(this._okButton);
			this.Controls.Add(this._cancelButton);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PanesTrayOptions";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Navigation Pane Options";
			this.ResumeLayout(false);
		}

		/// <summary>Panes; a checked one is shown.</summary>
		public CheckedListBox PaneList { get { return _paneList; } }

		/// <summary>Fills the list from the sidebar's panes.</summary>
		public void Bind(NavigationPaneControl control)
		{
			// The list items are the panes themselves, shown by their ToString (Caption). Each is
			// checked when the pane is not hidden.
			_paneList.Items.Clear();
			foreach (NavigationPane p in control.Panes)
				_paneList.Items.Add(p, !p.Hidden);
		}

		/// <summary>What OK does: shows the checked panes, hides the rest.</summary>
		public void Apply()
		{
			// Relies on Bind having filled the list with NavigationPane items. Each assignment to
			// Hidden re-lays out the sidebar.
			for (int i = 0; i < _paneList.Items.Count; i++)
				((NavigationPane)_paneList.Items[i]).Hidden = !_paneList.GetItemChecked(i);
		}

		public DialogResult ShowDialog(NavigationPaneControl control)
		{
			Bind(control);
			// The dialog is owned by the sidebar's form, or by the sidebar itself when it is not
			// on a form.
			DialogResult result = ShowDialog(control.FindForm() ?? (IWin32Window)control);
			// Cancel or closing the dialog leaves every pane's Hidden as it was.
			if (result == DialogResult.OK)
				Apply();
			return result;
		}
	}
}
