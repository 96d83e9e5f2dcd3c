/*
 * Tests for the barcode sample window and its Code 128 encoder. Each test builds and shows a fresh
 * main window, then reads the window's private barcode control through reflection. The tests cover
 * the window's starting state, property edits and error painting, image saving and preview, and
 * the symbol values the encoder picks. Tests run one at a time, so they never share a window.
 */
namespace Tests
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.IO;
	using System.Windows.Forms;
	using BitLaboratory.Barcodes;
	using BitLaboratory.Windows.Barcodes;
	using WinBarcodes;
	using Xunit;

	public class BarcodeTests : IDisposable
	{
		private readonly MainWindow _window = new MainWindow();
		private readonly BarcodeControl _barcode;

		public BarcodeTests()
		{
			_window.Show();
			_barcode = Private.Field<BarcodeControl>(_window, "_barcode");
		}

		public void Dispose()
		{
			_window.Dispose();
		}

		/// <summary>
		/// DrawToBitmap goes through OnPaint, so when the text cannot be encoded the bitmap shows
		/// the painted error message.
		/// </summary>
		private Bitmap Painted()
		{
			Bitmap bitmap = new Bitmap(_barcode.Width, _barcode.Height);
			_barcode.DrawToBitmap(bitmap, new Rectangle(Point.Empty, bitmap.Size));
			return bitmap;
		}

		/// <summary>
		/// Compares pixel by pixel and takes the size from a; both bitmaps come from the same
		/// control, so their sizes match.
		/// </summary>
		private static bool Same(Bitmap a, Bitmap b)
		{
			for (int x = 0; x < a.Width; x++)
				for (int y = 0; y < a.Height; y++)
					if (a.GetPixel(x, y) != b.GetPixel(x, y))
						return false;
			return true;
		}

		[Fact]
		public void StartShowsTheCommentedBarcodeInTheGrid()
		{
			Assert.Same(_barcode, Private.Field<PropertyGrid>(_window, "_propertyNavigation").SelectedObject);
			Assert.True(_barcode.TopCommentShow);
			Assert.Equal("BITLABORATORY BARCODE", _barcode.TopComment.Comment);
			_barcode.Text = "HELLO123";
			Size commented = _barcode.BarcodeImage.Size;
			// The comment's size is measured from its font, so only upper bounds are checked.
			Assert.True(commented.Width <= 235 && commented.Height <= 82);
			// The form's 10, 400, 200 and 200 thousandths at 96 dpi: 1-pixel modules, 38-pixel
			// bars, 19-pixel margins.
			_barcode.TopCommentShow = false;
			// At 96 dpi, Pixels(10) rounds 0.96 to 1, Pixels(400) rounds 38.4 to 38, and
			// Pixels(200) rounds 19.2 to 19. HELLO123 gives ten 11-module symbols plus the
			// 13-module stop, so 123 modules.
			Assert.Equal(new Size(19 + 123 + 19, 19 + 38 + 19), _barcode.BarcodeImage.Size);
		}

		[Fact]
		public void GridEditsRepaintAtOnceAndBadDataShowsWhy()
		{
			int repaints = 0;
			_barcode.Invalidated += delegate { repaints++; };
			string[] names = { "Text", "BarWidth", "BarHeight", "LeftMargin", "TopMargin", "TopCommentShow", "ForeColor", "BackColor" };
			object[] values = { "HELLO123", 20D, 300D, 100D, 100D, false, Color.Navy, Color.Yellow };
			for (int i = 0; i < names.Length; i++)
				TypeDescriptor.GetProperties(_barcode)[names[i]].SetValue(_barcode, values[i]);
			TypeDescriptor.GetProperties(_barcode.TopComment)["Comment"].SetValue(_barcode.TopComment, "NEW");
			// Each of the eight edits and the comment edit must raise exactly one Invalidated
			// event.
			Assert.Equal(names.Length + 1, repaints);

			Bitmap good = Painted();
			_barcode.Text = "HELLO124";
			Assert.False(Same(good, Painted()));
			// é is above code 127, so set B rejects it. OnPaint catches the error and paints its
			// message, but BarcodeImage throws it.
			_barcode.Text = "HELLO\u00e9";
			Bitmap bad = Painted();
			ArgumentException error = Assert.Throws<ArgumentException>(() => _barcode.BarcodeImage);
			Assert.Contains("cannot be encoded", error.Message);
			_barcode.Text = "";
			// Empty text paints the "No data" message, which differs from the rejected-character
			// message.
			Assert.False(Same(bad, Painted()));
		}

		[Theory]
		[InlineData(".tiff", "Tiff")]
		[InlineData(".png", "Png")]
		[InlineData(".bmp", "Bmp")]
		[InlineData(".gif", "Gif")]
		[InlineData(".jpg", "Jpeg")]
		[InlineData(".PNG", "Png")]
		[InlineData(".jpeg", "Gif")]
		public void SaveWritesTheFormatOfTheExtension(string extension, string format)
		{
			_barcode.Text = "HELLO123";
			string path = Path.Combine(Path.GetTempPath(), "barcode" + extension);
			_barcode.BarcodeImage.Save(path, (ImageFormat)Private.Call(_window, "GetImageFormat", path));
			using (Image saved = Image.FromFile(path))
			{
				Assert.Equal(((ImageFormat)typeof(ImageFormat).GetProperty(format).GetValue(null)).Guid, saved.RawFormat.Guid);
				Assert.Equal(_barcode.BarcodeImage.Size, saved.Size);
			}
			File.Delete(path);
		}

		[Fact]
		public void PreviewShowsTheImageAtItsSizeWithItsDpi()
		{
			_barcode.Text = "HELLO123";
			// 8000 thousandths is 768 pixels at 96 dpi, which is taller than the preview's client
			// area, so the preview must scroll.
			_barcode.BarHeight = 8000;
			Image image = _barcode.BarcodeImage;
			using (BarcodePreview preview = new BarcodePreview())
			{
				preview.BarcodeImage = image;
				Assert.Equal("Preview of barcode image ( xDpi: 96,  yDpi: 96)", preview.Text);
				Assert.Equal(image.Size, Private.Field<PictureBox>(preview, "_pictureBox").Size);
				preview.Show();
				Assert.True(preview.DisplayRectangle.Height > preview.ClientSize.Height);
			}
		}

		/// <summary>
		/// For HELLO123 the check is 104+40·1+37·2+44·3+44·4+47·5+17·6+18·7+19·8 = 1141, and 1141
		/// mod 103 = 8. A 5-digit run at the start keeps its first digit in set B. A 5-digit run in
		/// the middle stays in set B, but a 6-digit run switches to set C and back with 100.
		/// </summary>
		[Theory]
		[InlineData("HELLO123", new[] { 104, 40, 37, 44, 44, 47, 17, 18, 19, 8, 106 })]
		[InlineData("1234", new[] { 105, 12, 34, 82, 106 })]
		[InlineData("12345", new[] { 104, 17, 99, 23, 45, 53, 106 })]
		[InlineData("A1234", new[] { 104, 33, 99, 12, 34, 95, 106 })]
		[InlineData("A12345B", new[] { 104, 33, 17, 18, 19, 20, 21, 34, 44, 106 })]
		[InlineData("A123456B", new[] { 104, 33, 99, 12, 34, 56, 100, 34, 80, 106 })]
		public void EncoderChoosesCodeSetsAndCheckSymbol(string data, int[] symbols)
		{
			Assert.Equal(symbols, Code128.Symbols(data));
		}

		[Fact]
		public void EncoderRejectsWhatSetBCannotTake()
		{
			Assert.Contains("No data", Assert.Throws<ArgumentException>(() => Code128.Symbols("")).Message);
			Assert.Contains("'\t'", Assert.Throws<ArgumentException>(() => Code128.Symbols("A\tB")).Message);
		}
	}
}
