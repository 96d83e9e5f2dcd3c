/*
 * NotifyPopup holds the settings of a notification popup, and its private PopupWindow draws and
 * runs one popup. Show closes any open popup and opens a new window. That window takes its bounds,
 * opacity and text slide from the settings at construction, and reads the remaining settings on
 * every paint. The window numbers its clickable parts 0 to 3 and tracks hover and press by that
 * number. A click on option button 0 or 1 opens a context menu built from MenuItems, and choosing
 * a command with no sub-commands raises MenuItemClick on the component. When the window closes it
 * clears the component's reference to it. The other namespaces hold the option types these
 * settings use.
 */
namespace BitLaboratory.Windows.NavigationPanes
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using VisualStyleElement = System.Windows.Forms.VisualStyles.VisualStyleElement;
	using BitLaboratory.Windows.NavigationPanes.Drawing;
	using BitLaboratory.Windows.NavigationPanes.Popup;
	using BitLaboratory.Windows.NavigationPanes.PopupMenus;

	/// <summary>Where PopupLocation puts the popup: LeftTop makes it the top-left corner.</summary>
	public enum DisplayPosition { LeftTop }

	public delegate void NotifyMenuEventHandler(object sender, NotifyMenuEventArgs e);

	/// <summary>The command chosen in the popup's menu.</summary>
	public class NotifyMenuEventArgs : EventArgs
	{
		public NotifyMenuEventArgs(PopupMenuCommand menuCommand) { MenuCommand = menuCommand; }

		public PopupMenuCommand MenuCommand { get; }
	}

	/// <summary>
	/// A notice shown by Show() in a borderless topmost window that does not take the focus:
	/// a caption with Icon, two option buttons opening MenuItems and a close button, then
	/// Image and Text, and a size grip. Settings apply to the next Show().
	/// </summary>
	public class NotifyPopup : Component
	{
		#region Fields
		/// <summary>
		/// The open window. Show replaces it, and PopupWindow.OnFormClosed clears it.
		/// </summary>
		private PopupWindow _window;
		#endregion

		#region Properties
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public GradientColor BackgroundGradient { get; } = new GradientColor(null, Color.White, Color.Silver);

		public Color BorderColor { get; set; } = Color.DarkGray;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public PopupButtonOptions Button1Options { get; } = new PopupButtonOptions();

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public PopupButtonOptions Button2Options { get; } = new PopupButtonOptions();

		public string CloseButtonToolTip { get; set; } = "Close";

		public ColorScheme ColorScheme { get; set; }

		public Font Font { get; set; } = Control.DefaultFont;

		public Color ForeColor { get; set; } = SystemColors.ControlText;

		public GradientStyle GradientStyle { get; set; }

		public Color HighlightColor { get; set; } = SystemColors.Highlight;

		public Color SelectColor { get; set; } = SystemColors.ControlDark;

		public Icon Icon { get; set; }

		public Image Image { get; set; }

		public ImageList ImageList { get; set; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public PopupMenuCommandCollection MenuItems { get; } = new PopupMenuCommandCollection();

		/// <summary>
		/// Copied to the window only when Show creates it.
		/// </summary>
		public double Opacity { get; set; } = 1;

		public Point PopupLocation { get; set; }

		/// <summary>
		/// Used together with PopupLocation as the window's starting bounds.
		/// </summary>
		public Size PopupSize { get; set; } = new Size(250, 80);

		public DisplayPosition Position { get; set; }

		public bool Shadow { get; set; }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public GradientColor SizeGripGradient { get; } = new GradientColor(null, Color.White, Color.Silver);

		public string Text { get; set; } = "";

		public ContentAlignment TextAlign { get; set; } = ContentAlignment.MiddleLeft;

		public TextBehavior TextBehavior { get; set; }

		public bool UseVisualStyles { get; set; }

		/// <summary>The popup window open now, or null.</summary>
		internal Form Window { get { return _window; } }
		#endregion

		public event NotifyMenuEventHandler MenuItemClick;

		#region Methods
		/// <summary>Opens a new popup from the current settings, closing one still open.</summary>
		public void Show()
		{
			// Close runs the old window's OnFormClosed, which clears _window before the new window
			// is assigned.
			if (_window != null)
				_window.Close();
			_window = new PopupWindow(this);
			// Mono ignores ShowWithoutActivation but leaves the focus alone for a disabled form.
			_window.Enabled = false;
			_window.Show();
			// Enabled again once shown, so the popup can take clicks.
			_window.Enabled = true;
		}

		/// <summary>A menu of MenuItems and their sub-commands; a leaf raises MenuItemClick.</summary>
		internal ContextMenuStrip BuildMenu()
		{
			ContextMenuStrip menu = new ContextMenuStrip();
			// Builds the menu recursively. A separator goes before any command with Break, and the
			// image is Image, or Icon turned into a bitmap. Shortcut values cast directly to Keys,
			// and Tag keeps the command for handlers.
			void Add(ToolStripItemCollection items, IEnumerable<PopupMenuCommand> commands)
			{
				foreach (PopupMenuCommand c in commands)
				{
					if (c.Break)
						items.Add(new ToolStripSeparator());
					ToolStripMenuItem item = new ToolStripMenuItem(c.Text, c.Image ?? c.Icon?.ToBitmap())
					{
						Enabled = c.Enabled, Checked = c.Checked, Visible = c.Visible, ShortcutKeys = (Keys)c.Shortcut, ToolTipText = c.Description, Tag = c
					};
					// Only leaf commands raise MenuItemClick; a command with sub-commands just
					// opens its submenu.
					if (c.Commands.Count == 0)
						item.Click += delegate { OnMenuItemClick(c); };
					Add(item.DropDownItems, c.Commands);
					items.Add(item);
				}
			}
			Add(menu.Items, MenuItems);
			return menu;
		}

		internal void OnMenuItemClick(PopupMenuCommand command)
		{
			MenuItemClick?.Invoke(this, new NotifyMenuEventArgs(command));
		}
		#endregion

		#region PopupWindow
		/// <summary>The whole popup painted on one form; parts 0, 1, 2 are the buttons, 3 the grip.</summary>
		private sealed class PopupWindow : Form
		{
			private const int CaptionHeight = 21, ShadowSize = 4, GripSize = 12;
			private readonly NotifyPopup _owner;
			/// <summary>
			/// The tooltip and timer are created in this container, so disposing it disposes both.
			/// </summary>
			private readonly Container _parts = new Container();
			private readonly ToolTip _toolTip;
			private readonly Timer _timer;
			private ContextMenuStrip _menu;
			/// <summary>
			/// _hot and _pressed are part numbers, with -1 for none. _offset is how far right the
			/// text is currently shifted.
			/// </summary>
			private int _hot = -1, _pressed = -1, _offset;
			/// <summary>
			/// The distance from the press point to the bottom-right corner, kept while the grip is
			/// dragged.
			/// </summary>
			private Size _grab;

			public PopupWindow(NotifyPopup owner)
			{
				_owner = owner;
				_toolTip = new ToolTip(_parts) { ShowAlways = true };
				_timer = new Timer(_parts) { Interval = 20 };
				FormBorderStyle = FormBorderStyle.None;
				StartPosition = FormStartPosition.Manual;
				ShowInTaskbar = false;
				TopMost = true;
				DoubleBuffered = ResizeRedraw = true;
				// Example: the minimum size is 90 x 45, the 21 px caption plus the 12 px grip plus
				// 12.
				MinimumSize = new Size(90, CaptionHeight + GripSize + 12);
				Bounds = new Rectangle(owner.PopupLocation, owner.PopupSize);
				Opacity = owner.Opacity;
				if (owner.TextBehavior == TextBehavior.SlideLeft)
				{
					// The text starts beyond the right edge; each tick takes a sixth of the way left.
					_offset = Width;
					// Example with width 250: 250, 208, 173, 144 and so on. Integer division takes
					// 5 to 4 and 1 to 0, so the offset always reaches 0 and the timer stops. A
					// tick comes every 20 ms.
					_timer.Tick += delegate { _offset = _offset * 5 / 6; if (_offset == 0) _timer.Stop(); Invalidate(); };
					_timer.Start();
				}
			}

			/// <summary>
			/// Shown without taking the focus from the active window.
			/// </summary>
			protected override bool ShowWithoutActivation { get { return true; } }

			private Rectangle Body
			{
				// With Shadow on, the body leaves a 4 px strip on the right and bottom for the
				// shadow.
				get { int s = _owner.Shadow ? ShadowSize : 0; return new Rectangle(0, 0, Width - s, Height - s); }
			}

			private Rectangle Part(int i)
			{
				Rectangle b = Body;
				// Part 3 is the grip in the body's bottom-right corner. Parts 0 to 2 are 18 x 18
				// boxes at y 2, spaced 20 px from the right. Example: with a body 250 wide, the
				// close box (2) starts at x 229, button 1 at 209, and button 0 at 189.
				return i == 3 ? new Rectangle(b.Right - GripSize - 1, b.Bottom - GripSize - 1, GripSize, GripSize) : new Rectangle(b.Right - (3 - i) * 20 - 1, 2, 18, 18);
			}

			private int HitTest(Point p)
			{
				int i = 3;
				// The parts are scanned from 3 down to 0, and -1 is returned when the point is in
				// none.
				while (i >= 0 && !Part(i).Contains(p))
					i--;
				return i;
			}

			#region Drawing
			protected override void OnSizeChanged(EventArgs e)
			{
				base.OnSizeChanged(e);
				if (_owner.Shadow)
				{
					// The body and the shadow under it, offset down and right.
					Rectangle b = Body;
					// The window shape is the body plus a copy moved 4 px down and right. This
					// cuts away the top-right and bottom-left corners of the shadow strips, so the
					// shadow looks cast.
					Region region = new Region(b);
					b.Offset(ShadowSize, ShadowSize);
					region.Union(b);
					Region = region;
				}
			}

			protected override void OnPaint(PaintEventArgs e)
			{
				Graphics g = e.Graphics;
				Rectangle b = Body;
				if (_owner.Shadow)
				{
					// These strips start 4 px in, matching the region set in OnSizeChanged.
					g.FillRectangle(Brushes.DimGray, b.Right, ShadowSize, ShadowSize, b.Height);
					g.FillRectangle(Brushes.DimGray, ShadowSize, b.Bottom, b.Width, ShadowSize);
				}
				_owner.BackgroundGradient.Fill(g, b, _owner.UseVisualStyles, VisualStyleElement.ToolTip.Standard.Normal);
				if (_owner.Icon != null)
					g.DrawIcon(_owner.Icon, new Rectangle(3, 3, 16, 16));
				// The fill for buttons neither pressed nor hovered. Pastel, the only and default
				// member of ColorScheme, gets a fixed light RGB colour.
				Color rest = _owner.ColorScheme == ColorScheme.Pastel ? Color.FromArgb(226, 236, 252) : SystemColors.Control;
				using (Pen pen = new Pen(_owner.BorderColor))
				using (Pen fore = new Pen(_owner.ForeColor, 2))
				{
					g.DrawRectangle(pen, 0, 0, b.Width - 1, b.Height - 1);
					// A line under the caption row.
					g.DrawLine(pen, 0, CaptionHeight, b.Width, CaptionHeight);
					for (int i = 0; i < 3; i++)
					{
						Rectangle r = Part(i);
						using (Brush fill = new SolidBrush(i == _pressed ? _owner.SelectColor : i == _hot ? _owner.HighlightColor : rest))
							g.FillRectangle(fill, r);
						g.DrawRectangle(pen, r.X, r.Y, r.Width - 1, r.Height - 1);
						// Part 0 uses Button1Options and part 1 Button2Options. The index is read
						// for part 2 as well, but is not used there.
						int k = (i == 0 ? _owner.Button1Options : _owner.Button2Options).ImageIndex;
						if (i == 2)
						{
							// The close box draws a cross in ForeColor, 5 px in from its edges.
							g.DrawLine(fore, r.X + 5, r.Y + 5, r.Right - 6, r.Bottom - 6);
							g.DrawLine(fore, r.X + 5, r.Bottom - 6, r.Right - 6, r.Y + 5);
						}
						else if (_owner.ImageList != null && k >= 0 && k < _owner.ImageList.Images.Count)
							_owner.ImageList.Draw(g, r.X + 1, r.Y + 1, 16, 16, k);
					}
					Rectangle grip = Part(3);
					_owner.SizeGripGradient.Fill(g, grip, _owner.UseVisualStyles, VisualStyleElement.Status.Gripper.Normal);
					// With a 12 px grip this draws two diagonal lines, at d = 4 and d = 8.
					for (int d = 4; d < GripSize; d += 4)
						g.DrawLine(pen, grip.Right - d, grip.Bottom - 1, grip.Right - 1, grip.Bottom - d);
				}
				// The content area lies below the caption, 6 px from the left, and stops short of
				// the grip's column.
				Rectangle c = Rectangle.FromLTRB(6, CaptionHeight + 3, b.Right - GripSize - 3, b.Bottom - 3);
				Image image = _owner.Image;
				if (image != null && c.Height > 0)
				{
					// The image is scaled to fit the height, keeping its aspect ratio. Example: a
					// 64 x 48 image in a 30 px area is drawn at 40 x 30, and the text then starts
					// 6 px after it.
					int h = Math.Min(image.Height, c.Height), w = image.Width * h / image.Height;
					g.DrawImage(image, c.X, c.Y + (c.Height - h) / 2, w, h);
					c = Rectangle.FromLTRB(c.X + w + 6, c.Y, c.Right, c.Bottom);
				}
				// ContentAlignment: one bit per cell, rows of 3 bits in steps of 4 (Top, Middle, Bottom).
				int a = (int)_owner.TextAlign;
				// Example: MiddleRight (0x40) matches 0x444 and is at least 0x10, giving Right
				// with VerticalCenter. BottomCenter (0x200) gives HorizontalCenter with Bottom.
				TextFormatFlags flags = TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis
					| ((a & 0x222) != 0 ? TextFormatFlags.HorizontalCenter : (a & 0x444) != 0 ? TextFormatFlags.Right : 0)
					| (a >= 0x100 ? TextFormatFlags.Bottom : a >= 0x10 ? TextFormatFlags.VerticalCenter : 0);
				// The clip is set before the offset is applied, so sliding text is cut at the
				// content area's edge instead of drawing over the grip.
				g.SetClip(c);
				c.Offset(_offset, 0);
				TextRenderer.DrawText(g, _owner.Text, _owner.Font, c, _owner.ForeColor, flags);
			}
			#endregion

			#region Mouse
			protected override void OnMouseMove(MouseEventArgs e)
			{
				base.OnMouseMove(e);
				// While the grip is held, the bottom-right corner keeps its distance from the
				// cursor. MinimumSize still limits how small the window can get.
				if (_pressed == 3)
				{
					Size = new Size(e.X + _grab.Width, e.Y + _grab.Height);
					return;
				}
				int hot = HitTest(e.Location);
				// Cursor, tooltip and repaint change only when the hovered part changes.
				if (hot == _hot)
					return;
				_hot = hot;
				Cursor = hot == 3 ? Cursors.SizeNWSE : Cursors.Default;
				// Each button has its own tooltip. A null tooltip, used for the grip and empty
				// areas, removes it.
				_toolTip.SetToolTip(this, hot == 0 ? _owner.Button1Options.ToolTip : hot == 1 ? _owner.Button2Options.ToolTip : hot == 2 ? _owner.CloseButtonToolTip : null);
				Invalidate();
			}

			protected override void OnMouseLeave(EventArgs e)
			{
				base.OnMouseLeave(e);
				_hot = -1;
				Invalidate();
			}

			protected override void OnMouseDown(MouseEventArgs e)
			{
				base.OnMouseDown(e);
				// Records the pressed part, or -1. The grip offset is recorded on every press but
				// used only for part 3.
				_pressed = HitTest(e.Location);
				_grab = new Size(Width - e.X, Height - e.Y);
				Invalidate();
			}

			protected override void OnMouseUp(MouseEventArgs e)
			{
				base.OnMouseUp(e);
				int part = _pressed;
				_pressed = -1;
				Invalidate();
				// A part acts only when the mouse is released over the part that was pressed.
				if (part != HitTest(e.Location))
					return;
				if (part == 2)
					Close();
				else if (part >= 0 && part < 2)
				{
					// The previous menu is disposed before a new one is built from the current
					// MenuItems, then shown below the button.
					if (_menu != null)
						_menu.Dispose();
					_menu = _owner.BuildMenu();
					_menu.Show(this, new Point(Part(part).Left, Part(part).Bottom));
				}
			}
			#endregion

			protected override void OnFormClosed(FormClosedEventArgs e)
			{
				base.OnFormClosed(e);
				// Clears the reference only while it still points at this window, leaving any
				// other window recorded there untouched.
				if (_owner._window == this)
					_owner._window = null;
			}

			protected override void Dispose(bool disposing)
			{
				if (disposing)
				{
					// Disposing the container stops and disposes the slide timer and the tooltip.
					_parts.Dispose();
					if (_menu != null)
						_menu.Dispose();
				}
				base.Dispose(disposing);
			}
		}
		#endregion
	}
}

namespace BitLaboratory.Windows.NavigationPanes.Popup
{
	using System.ComponentModel;

	/// <summary>
	/// Pastel is the only and the default value, and PopupWindow.OnPaint picks its button colour by
	/// it.
	/// </summary>
	public enum ColorScheme { Pastel }

	/// <summary>
	/// SlideLeft is the only and the default value, so a new popup slides its text in unless
	/// another value is cast in.
	/// </summary>
	public enum TextBehavior { SlideLeft }

	/// <summary>Image and tooltip of one of the popup's two option buttons.</summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class PopupButtonOptions
	{
		/// <summary>
		/// -1 means no image. The popup also skips any index outside its ImageList.
		/// </summary>
		public int ImageIndex { get; set; } = -1;

		public string ToolTip { get; set; }

		public override string ToString() { return "Image " + ImageIndex; }
	}
}

namespace BitLaboratory.Windows.NavigationPanes.PopupMenus
{
	using System.Collections.Generic;
	using System.Drawing;
	using System.Windows.Forms;

	public class PopupMenuCommandCollection : List<PopupMenuCommand> { }

	/// <summary>One item of the popup's menu; Commands are its sub-items.</summary>
	public class PopupMenuCommand
	{
		/// <summary>
		/// A null array leaves Commands empty.
		/// </summary>
		public PopupMenuCommand(PopupMenuCommand[] commands)
		{
			if (commands != null)
				Commands.AddRange(commands);
		}

		public PopupMenuCommandCollection Commands { get; } = new PopupMenuCommandCollection();

		/// <summary>
		/// When set, BuildMenu puts a separator before this item.
		/// </summary>
		public bool Break { get; set; }

		public bool Checked { get; set; }

		public string Description { get; set; }

		public bool Enabled { get; set; } = true;

		public Icon Icon { get; set; }

		public Image Image { get; set; }

		public string Key { get; set; }

		/// <summary>
		/// BuildMenu casts this to Keys for the menu item's shortcut.
		/// </summary>
		public Shortcut Shortcut { get; set; }

		public object State { get; set; }

		public string Text { get; set; }

		public bool Visible { get; set; } = true;

		public override string ToString() { return Text; }
	}
}
