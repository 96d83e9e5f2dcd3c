namespace BitLaboratory.Windows.Barcodes
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using BitLaboratory.Barcodes;

	/// <summary>
	/// Draws its Text as a barcode, with an optional comment above it.
	/// </summary>
	public class BarcodeControl : Control
	{
		#region Fields
		private BarcodeTypes _barcodeType = BarcodeTypes.Auto;
		private double _barHeight = 400, _barWidth = 10, _leftMargin = 200, _topMargin = 200;
		private readonly BarcodeComment _topComment;
		private bool _topCommentShow;
		#endregion

		public BarcodeControl()
		{
			_topComment = new BarcodeComment(this);
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
		}

		#region Properties
		[Category("Barcode")]
		public BarcodeTypes BarcodeType { get { return _barcodeType; } set { _barcodeType = value; Invalidate(); } }

		/// <summary>Height of the bars, in thousandths of an inch.</summary>
		[Category("Barcode")]
		public double BarHeight { get { return _barHeight; } set { _barHeight = value; Invalidate(); } }

		/// <summary>Width of the narrowest bar, in thousandths of an inch.</summary>
		[Category("Barcode")]
		public double BarWidth { get { return _barWidth; } set { _barWidth = value; Invalidate(); } }

		/// <summary>Space left of the bars, in thousandths of an inch.</summary>
		[Category("Barcode")]
		public double LeftMargin { get { return _leftMargin; } set { _leftMargin = value; Invalidate(); } }

		/// <summary>Space above the bars, in thousandths of an inch.</summary>
		[Category("Barcode")]
		public double TopMargin { get { return _topMargin; } set { _topMargin = value; Invalidate(); } }

		[Category("Barcode"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public BarcodeComment TopComment { get { return _topComment; } }

		[Category("Barcode")]
		public bool TopCommentShow { get { return _topCommentShow; } set { _topCommentShow = value; Invalidate(); } }

		/// <summary>
		/// A new bitmap of the barcode, sized to hold the comment, the margins and the bars.
		/// Throws when Text cannot be encoded.
		/// </summary>
		[Browsable(false)]
		public Image BarcodeImage
		{
			get
			{
				Bitmap image;
				using (Bitmap probe = new Bitmap(1, 1))
				using (Graphics g = Graphics.FromImage(probe))
				{
					Size size = Draw(g);
					image = new Bitmap(size.Width, size.Height);
					image.SetResolution(g.DpiX, g.DpiY);
				}
				using (Graphics g = Graphics.FromImage(image))
					Draw(g);
				return image;
			}
		}
		#endregion

		#region Drawing
		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			try
			{
				Draw(e.Graphics);
			}
			catch (Exception ex)
			{
				using (Brush brush = new SolidBrush(ForeColor))
					e.Graphics.DrawString(ex.Message, Font, brush, new RectangleF(Pixels(_leftMargin, e.Graphics.DpiX), Pixels(_topMargin, e.Graphics.DpiY), Width, Height));
			}
		}

		/// <summary>
		/// Draws the comment and the bars on BackColor; returns the size that holds them with
		/// the margins on every side.
		/// </summary>
		private Size Draw(Graphics g)
		{
			g.Clear(BackColor);
			Size size = Size.Empty;
			using (Brush brush = new SolidBrush(ForeColor))
			{
				if (_topCommentShow)
				{
					g.DrawString(_topComment.Comment, _topComment.Font, brush, _topComment.LeftMargin, _topComment.TopMargin);
					size = Size.Ceiling(g.MeasureString(_topComment.Comment, _topComment.Font) + new Size(_topComment.LeftMargin, _topComment.TopMargin));
				}

				string widths = Code128.Encode(Text);
				int left = Pixels(_leftMargin, g.DpiX), top = Pixels(_topMargin, g.DpiY), height = Pixels(_barHeight, g.DpiY);
				int module = Math.Max(1, Pixels(_barWidth, g.DpiX)), x = left;
				for (int i = 0; i < widths.Length; i++)
				{
					int width = (widths[i] - '0') * module;
					if (i % 2 == 0)
						g.FillRectangle(brush, x, top, width, height);
					x += width;
				}
				return new Size(Math.Max(size.Width, x + left), Math.Max(size.Height, 2 * top + height));
			}
		}

		private static int Pixels(double thousandths, float dpi)
		{
			return (int)Math.Round(thousandths * dpi / 1000);
		}
		#endregion
	}

	/// <summary>
	/// The comment drawn above the bars; a change repaints the owning control.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class BarcodeComment
	{
		private readonly Control _owner;
		private string _comment = "";
		private Font _font = Control.DefaultFont;
		private int _leftMargin, _topMargin;

		public BarcodeComment(Control owner)
		{
			_owner = owner;
		}

		public string Comment { get { return _comment; } set { _comment = value; _owner.Invalidate(); } }

		public Font Font { get { return _font; } set { _font = value; _owner.Invalidate(); } }

		/// <summary>Pixels from the control's left edge.</summary>
		public int LeftMargin { get { return _leftMargin; } set { _leftMargin = value; _owner.Invalidate(); } }

		/// <summary>Pixels from the control's top edge.</summary>
		public int TopMargin { get { return _topMargin; } set { _topMargin = value; _owner.Invalidate(); } }

		public override string ToString()
		{
			return _comment;
		}
	}
}
