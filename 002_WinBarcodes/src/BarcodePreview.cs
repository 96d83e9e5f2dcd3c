/*
 * Shows a barcode image at full pixel size in a scrolling dialog, with the image's horizontal and
 * vertical DPI in the title bar. The caller sets BarcodeImage before showing the form, and that
 * setter does all the work.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace WinBarcodes
{
	/// <summary>
	/// Summary description for BarcodePreview.
	/// </summary>
	public class BarcodePreview : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox _pictureBox;
		private System.ComponentModel.Container components = null;
		private string					  _caption = "Preview of barcode image ( xDpi: {0},  yDpi: {1})";

		// Constructor
		public BarcodePreview()
		{
			InitializeComponent();
		}

		#region Standard code
		
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null) 
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BarcodePreview));
            this._pictureBox = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // _pictureBox
            // 
            this._pictureBox.Location = new System.Drawing.Point(0, 0);
            this._pictureBox.Name = "_pictureBox";
            this._pictureBox.Size = new System.Drawing.Size(216, 184);
            this._pictureBox.TabIndex = 0;
            this._pictureBox.TabStop = false;
            // 
            // BarcodePreview
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(720, 502);
            this.Controls.Add(this._pictureBox);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "BarcodePreview";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Preview of barcode image ( xDpi: {0},  yDpi: {1})";
            this.Load += new System.EventHandler(this.BarcodePreview_Load);
            this.ResumeLayout(false);
        }
		#endregion

		#region Properties
		public Image BarcodeImage
		{
			set 
			{
				this.Text = string.Format (_caption, value.HorizontalResolution, value.VerticalResolution);
				_pictureBox.Image = value;
				// Sizing the picture box to the image lets AutoScroll add scroll bars when the
				// image is larger than the 720x502 client area.
				_pictureBox.SetBounds( 0, 0, value.Width, value.Height, BoundsSpecified.All );
			}
		}
		#endregion

		#region Events
		private void BarcodePreview_Load(object sender, System.EventArgs e)
		{
		
		}
		#endregion
	}
}
