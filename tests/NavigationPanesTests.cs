/*
 * Tests for the navigation panes sample window. Through reflection they reach its sidebar control,
 * its notify popup and its containers, and they call their mouse and click handlers directly. The
 * tests cover: selecting panes from button rows, the tray and SelectedIndex; dragging the
 * splitter; hidden panes; repaints after property grid edits; the tray options dialog; and the
 * popup's painting, resizing and closing. Dialogs opened with ShowDialog are handled through a
 * timer that is queued before the click, because the click blocks until the dialog closes.
 */
namespace Tests
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Linq;
	using System.Windows.Forms;
	using BitLaboratory.Windows.NavigationPanes;
	using NavigationPanes;
	using Xunit;

	public class NavigationPanesTests : IDisposable
	{
		private readonly MainWindow _window = new MainWindow();
		private readonly NavigationPaneControl _control;
		private readonly NotifyPopup _notify;

		public NavigationPanesTests()
		{
			_window.Show();
			_control = Private.Field<NavigationPaneControl>(_window, "_control");
			_notify = Private.Field<NotifyPopup>(_window, "_notify");
		}

		public void Dispose()
		{
			_window.Dispose();
		}

		private static Bitmap Painted(Control control)
		{
			Bitmap bitmap = new Bitmap(control.Width, control.Height);
			control.DrawToBitmap(bitmap, new Rectangle(Point.Empty, bitmap.Size));
			return bitmap;
		}

		private static int Count(Bitmap bitmap, Rectangle area, Color color)
		{
			int count = 0;
			for (int x = area.Left; x < area.Right; x++)
				for (int y = area.Top; y < area.Bottom; y++)
				{
					Color pixel = bitmap.GetPixel(x, y);
					// A pixel counts as matching when its summed channel difference is under 100,
					// so antialiased text edges still count.
					if (Math.Abs(pixel.R - color.R) + Math.Abs(pixel.G - color.G) + Math.Abs(pixel.B - color.B) < 100)
						count++;
				}
			return count;
		}

		private NavigationPane Pane(string name)
		{
			return Private.Field<NavigationPane>(_window, name);
		}

		private void Mouse(string handler, int y, int x = 40)
		{
			// The handler gets a left-button press at (x, y). The default x of 40 lands inside the
			// button rows.
			Private.Call(_control, handler, new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
		}

		/// <summary>Top of the tray row, under the large buttons.</summary>
		private int Tray
		{
			// The large buttons sit in 36-pixel rows stacked directly above this row. With four
			// buttons, the top row starts at Tray - 144.
			get { return _control.Height - 31; }
		}

		/// <summary>Acts on the next modal window once its loop runs.</summary>
		private static void WhenModal(Action<Form> act)
		{
			// Every 50 ms the timer looks for the last open modal form. It disposes itself before
			// calling act, so act runs only once.
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += delegate
			{
				Form modal = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
				if (modal != null)
				{
					timer.Dispose();
					act(modal);
				}
			};
			timer.Start();
		}

		[Fact]
		public void StartShowsSidebarContainersAndLink()
		{
			Assert.Equal(new[] { "Home", "Tools", "Settings", "About" }, _control.Controls.Cast<NavigationPane>().Select(p => p.Caption));
			Assert.Same(Pane("Home"), _control.SelectedPane);
			Assert.True(Pane("Home").Visible && !Pane("Tools").Visible);
			Assert.Equal(4, _control.VisibleButtons);
			Assert.Equal(4, _control.LargeImageList.Images.Count);
			Assert.Same(_control, Private.Field<PropertyGrid>(_window, "_propertyNavigation").SelectedObject);
			Assert.Same(_notify, Private.Field<PropertyGrid>(_window, "_notifyPropertyNavigation").SelectedObject);
			Assert.Equal("Navigation Panes Properties", Private.Field<NavigationContainer>(_window, "_container").Text);
			Assert.Equal("Show Popup", Private.Field<LinkLabel>(_window, "_labelShowPopup").Text);
		}

		[Fact]
		public void ButtonTrayIconAndSelectedIndexSelectAPane()
		{
			// Tray - 3·36 is the top of the second row (Tools), and +18 is that row's middle.
			Mouse("OnMouseDown", Tray - 3 * 36 + 18);
			Assert.Equal(1, _control.SelectedIndex);
			Assert.True(Pane("Tools").Visible && !Pane("Home").Visible);
			// The selected pane must lie between a top band of more than 20 pixels and the first
			// button row.
			Assert.True(Pane("Tools").Bounds.Bottom < Tray - 4 * 36 && Pane("Tools").Top > 20);

			_control.VisibleButtons = 2;
			// With two visible buttons, Settings and About move to the tray, and x = 14 hits the
			// first tray icon.
			Mouse("OnMouseDown", Tray + 15, 14);
			Assert.Same(Pane("Settings"), _control.SelectedPane);

			_control.SelectedIndex = 3;
			Assert.True(Pane("About").Visible && !Pane("Settings").Visible);
		}

		[Fact]
		public void SplitterDragMovesButtonsToTheTrayAndBack()
		{
			// The grab point is 3 pixels above the top button row. Dragging it down two rows
			// leaves two buttons.
			int splitter = Tray - 4 * 36 - 3;
			Mouse("OnMouseDown", splitter);
			Mouse("OnMouseMove", splitter + 2 * 36);
			Assert.Equal(2, _control.VisibleButtons);
			Assert.Equal(new[] { Pane("Settings"), Pane("About") }, _control.TrayPanes);
			Mouse("OnMouseMove", splitter);
			Mouse("OnMouseUp", splitter);
			Assert.Equal(4, _control.VisibleButtons);
			Assert.Empty(_control.TrayPanes);
			// The drag ended at mouse up, so a later move changes nothing.
			Mouse("OnMouseMove", 0);
			Assert.Equal(4, _control.VisibleButtons);
		}

		[Fact]
		public void HiddenPanesLeaveButtonsTrayAndSelection()
		{
			_control.VisibleButtons = 2;
			_control.SelectedIndex = 1;
			// Hiding the selected pane moves the selection to Home. Settings takes the freed
			// button, so only About stays in the tray.
			Pane("Tools").Hidden = true;
			Assert.Same(Pane("Home"), _control.SelectedPane);
			Assert.Equal(new[] { Pane("About") }, _control.TrayPanes);
			_control.VisibleButtons = 10;
			// Only three panes are not hidden, so VisibleButtons is capped at 3.
			Assert.Equal(3, _control.VisibleButtons);
			_control.SelectedIndex = 7;
			// An index beyond the panes falls back to 0.
			Assert.Equal(0, _control.SelectedIndex);
		}

		[Fact]
		public void GridEditsRepaintTheSidebar()
		{
			int repaints = 0;
			_control.Invalidated += delegate { repaints++; };
			TypeDescriptor.GetProperties(_control)["BorderColor"].SetValue(_control, Color.Red);
			TypeDescriptor.GetProperties(_control)["PaneTextFont"].SetValue(_control, new Font("Arial", 9F));
			TypeDescriptor.GetProperties(_control)["SelectedIndex"].SetValue(_control, 2);
			TypeDescriptor.GetProperties(_control.PaneTitleGradient)["StartColor"].SetValue(_control.PaneTitleGradient, Color.Blue);
			TypeDescriptor.GetProperties(_control.PanesTrayOptions)["HighlightColor"].SetValue(_control.PanesTrayOptions, Color.Green);
			// At least five invalidations are expected, one for each edit, including edits on the
			// nested gradient and tray option objects.
			Assert.True(repaints >= 5);
			Bitmap bitmap = Painted(_control);
			// The red border shows at the left edge on the tray row. Near the top, the blue
			// gradient start outweighs red.
			Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(0, Tray).ToArgb());
			Assert.True(bitmap.GetPixel(30, 2).B > bitmap.GetPixel(30, 2).R);
		}

		[Fact]
		public void TrayOptionsDialogHidesPanesOnOkOnly()
		{
			// The first item of the control's private context menu opens the tray options dialog.
			ToolStripItem options = Private.Field<ContextMenuStrip>(_control, "_menu").Items[0];
			_control.SelectedIndex = 2;
			WhenModal(dialog =>
			{
				Assert.IsType<PanesTrayOptions>(dialog);
				CheckedListBox list = ((PanesTrayOptions)dialog).PaneList;
				list.SetItemChecked(list.Items.IndexOf(Pane("Settings")), false);
				dialog.AcceptButton.PerformClick();
			});
			options.PerformClick();
			// Settings was selected, so hiding it on OK moves the selection to Home and leaves
			// three buttons.
			Assert.True(Pane("Settings").Hidden);
			Assert.Same(Pane("Home"), _control.SelectedPane);
			Assert.Equal(3, _control.VisibleButtons);

			WhenModal(dialog =>
			{
				((PanesTrayOptions)dialog).PaneList.SetItemChecked(0, false);
				dialog.CancelButton.PerformClick();
			});
			options.PerformClick();
			// The uncheck made before Cancel is discarded.
			Assert.False(Pane("Home").Hidden);
		}

		private Form ShowPopup()
		{
			// The link handler is called with null sender and null arguments, and the popup's
			// current window is returned.
			Private.Call(_window, "_labelShowPopup_LinkClicked", null, null);
			return _notify.Window;
		}

		[Fact]
		public void ShowPopupOpensTheNoticeThatClosesAndResizes()
		{
			Form popup = ShowPopup();
			Assert.Equal(new Rectangle(475, 460, 330, 75), popup.Bounds);
			Assert.True(popup.Visible && popup.TopMost && popup.FormBorderStyle == FormBorderStyle.None);
			Assert.Equal(0.95, popup.Opacity, 2);
			Bitmap start = Painted(popup);
			// Column 328 of the 330-pixel popup is the DimGray shadow.
			Assert.Equal(Color.DimGray.ToArgb(), start.GetPixel(328, 40).ToArgb());
			Assert.Equal(0, Count(start, new Rectangle(60, 25, 260, 40), Color.Maroon));
			for (int i = 0; i < 40; i++)
			{
				System.Threading.Thread.Sleep(20);
				Application.DoEvents();
			}
			// The maroon text is absent at first and shows only after messages are pumped for
			// about 800 ms.
			Assert.True(Count(Painted(popup), new Rectangle(60, 25, 260, 40), Color.Maroon) > 20);

			Private.Call(popup, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 318, 64, 0));
			Private.Call(popup, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 1, 348, 84, 0));
			// Dragging from (318, 64) to (348, 84) moves the pointer by 30 and 20, so the popup
			// grows from 330×75 to 360×95.
			Assert.Equal(new Size(360, 95), popup.Size);
			Private.Call(popup, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 348, 84, 0));
			Private.Call(popup, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 344, 10, 0));
			Private.Call(popup, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 344, 10, 0));
			// A press and release at (344, 10), near the top right of the resized popup, closes it
			// and clears Window.
			Assert.Null(_notify.Window);
		}

		[Fact]
		public void GridEditsShowInTheNextPopup()
		{
			Form first = ShowPopup();
			TypeDescriptor.GetProperties(_notify)["PopupSize"].SetValue(_notify, new Size(200, 100));
			TypeDescriptor.GetProperties(_notify)["Shadow"].SetValue(_notify, false);
			// Grid edits leave the open popup as it is; only the next ShowPopup applies them, and
			// it disposes the first popup.
			Assert.Equal(new Size(330, 75), first.Size);
			Form second = ShowPopup();
			Assert.True(first.IsDisposed);
			Assert.Equal(new Size(200, 100), second.Size);
			// With Shadow off, the pixel near the right edge is no longer DimGray.
			Assert.NotEqual(Color.DimGray.ToArgb(), Painted(second).GetPixel(198, 40).ToArgb());
		}

		[Fact]
		public void PopupMenuItemReachesMainWindow()
		{
			ToolStripItem item = _notify.BuildMenu().Items[0];
			Assert.Equal("Click Menu One", item.Text);
			string shown = null;
			WhenModal(box =>
			{
				shown = box.Text;
				box.Close();
			});
			// The menu item opens a modal box. The timer records the box's title and closes it,
			// which lets PerformClick return.
			item.PerformClick();
			Assert.Equal("Notify Popup", shown);
		}

		[Fact]
		public void ContainersAndHeaderDrawTheirParts()
		{
			foreach (string name in new[] { "_container", "_notifyPropertyContainer" })
			{
				NavigationContainer container = Private.Field<NavigationContainer>(_window, name);
				Bitmap bitmap = Painted(container);
				// Each container has a one-pixel DarkGray border and a 25-pixel header, whose
				// gradient is redder at the top than at the bottom and which shows white caption
				// text.
				Assert.Equal(Color.DarkGray.ToArgb(), bitmap.GetPixel(0, container.Height / 2).ToArgb());
				Assert.Equal(Color.DarkGray.ToArgb(), bitmap.GetPixel(container.Width - 1, container.Height - 1).ToArgb());
				Assert.True(bitmap.GetPixel(20, 2).R > bitmap.GetPixel(20, 23).R);
				Assert.True(Count(bitmap, new Rectangle(20, 1, 200, 24), Color.White) > 20);
				// The child controls together fill the area inside the border and below the
				// header.
				Assert.Equal(new Rectangle(1, 25, container.Width - 2, container.Height - 26), container.Controls.Cast<Control>().Select(c => c.Bounds).Aggregate(Rectangle.Union));
			}

			NavigationPaneHeader header = Private.Field<NavigationPaneHeader>(_window, "_navigationPaneHeader");
			Bitmap band = Painted(header);
			// The header band has a ControlLight top line and a ControlDark line at y = 18, with a
			// gradient between them.
			Assert.Equal(SystemColors.ControlLight.ToArgb(), band.GetPixel(header.Width / 2, 0).ToArgb());
			Assert.Equal(SystemColors.ControlDark.ToArgb(), band.GetPixel(header.Width / 2, 18).ToArgb());
			Assert.True(band.GetPixel(header.Width / 2, 2).R > band.GetPixel(header.Width / 2, 16).R);
			// ControlText is expected in both halves of the band, so text is drawn on each side.
			Assert.True(Count(band, new Rectangle(0, 1, header.Width / 2, 17), SystemColors.ControlText) > 10);
			Assert.True(Count(band, new Rectangle(header.Width / 2, 1, header.Width / 2, 17), SystemColors.ControlText) > 10);
		}
	}
}
