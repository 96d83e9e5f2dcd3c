/*
 * Runs a barcode editor: a property grid on the right edits the barcode control on the left, and
 * two buttons preview or save the image that control produces. Once the form loads, changes made
 * in the grid go straight to the control. Both buttons read the control's BarcodeImage: preview
 * hands it to a modal BarcodePreview, and save writes it to a file in a format chosen by the
 * file's extension. Errors from either action are shown in a message box.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using BitLaboratory.Barcodes;
using BitLaboratory.Windows.Barcodes;

namespace WinBarcodes
{
	/// <summary>
	/// Summary description for MainWindow.
	/// </summary>
	public class MainWindow : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.PropertyGrid _propertyNavigation;
		private System.Windows.Forms.Panel _barcodePanel;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Splitter splitter2;
		private System.Windows.Forms.Panel _panelActions;
		private System.Windows.Forms.Button _buttonPreview;
		private System.Windows.Forms.Button _buttonSave;
		private System.Windows.Forms.SaveFileDialog _saveBarcode;
		private System.Windows.Forms.Panel panel1;
		private BitLaboratory.Windows.Barcodes.BarcodeControl _barcode;

		// Constructor
		public MainWindow()
		{
			InitializeComponent();
		}

		#region Standard code

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null ) 
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainWindow));
            this._barcode = new BitLaboratory.Windows.Barcodes.BarcodeControl();
            this._propertyNavigation = new System.Windows.Forms.PropertyGrid();
            this._barcodePanel = new System.Windows.Forms.Panel();
            this._panelActions = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this._buttonSave = new System.Windows.Forms.Button();
            this._buttonPreview = new System.Windows.Forms.Button();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this._saveBarcode = new System.Windows.Forms.SaveFileDialog();
            this._barcodePanel.SuspendLayout();
            this._panelActions.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _barcode
            // 
            this._barcode.BackColor = System.Drawing.Color.White;
            this._barcode.BarcodeType = BitLaboratory.Barcodes.BarcodeTypes.Auto;
            this._barcode.BarHeight = 400D;
            this._barcode.BarWidth = 10D;
            this._barcode.LeftMargin = 200D;
            this._barcode.Location = new System.Drawing.Point(5, 8);
            this._barcode.Name = "_barcode";
            this._barcode.Size = new System.Drawing.Size(235, 82);
            this._barcode.TabIndex = 0;
            this._barcode.TopComment.Comment = "BITLABORATORY BARCODE";
            this._barcode.TopComment.Font = new System.Drawing.Font("Times New Roman", 10F);
            this._barcode.TopComment.LeftMargin = 0;
            this._barcode.TopComment.TopMargin = 0;
            this._barcode.TopCommentShow = true;
            this._barcode.TopMargin = 200D;
            // 
            // _propertyNavigation
            // 
            this._propertyNavigation.CommandsVisibleIfAvailable = true;
            this._propertyNavigation.Dock = System.Windows.Forms.DockStyle.Fill;
            this._propertyNavigation.LargeButtons = false;
            this._propertyNavigation.LineColor = System.Drawing.SystemColors.ScrollBar;
            this._propertyNavigation.Location = new System.Drawing.Point(259, 0);
            this._propertyNavigation.Name = "_propertyNavigation";
            this._propertyNavigation.Size = new System.Drawing.Size(349, 334);
            this._propertyNavigation.TabIndex = 1;
            this._propertyNavigation.Text = "PropertyGrid";
            this._propertyNavigation.ViewBackColor = System.Drawing.SystemColors.Window;
            this._propertyNavigation.ViewForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // _barcodePanel
            // 
            this._barcodePanel.BackColor = System.Drawing.Color.WhiteSmoke;
            this._barcodePanel.Controls.Add(this._panelActions);
            this._barcodePanel.Controls.Add(this.splitter2);
            this._barcodePanel.Dock = System.Windows.Forms.DockStyle.Left;
            this._barcodePanel.DockPadding.All = 5;
            this._barcodePanel.Location = new System.Drawing.Point(0, 0);
            this._barcodePanel.Name = "_barcodePanel";
            this._barcodePanel.Size = new System.Drawing.Size(256, 334);
            this._barcodePanel.TabIndex = 2;
            // 
            // _panelActions
            // 
            this._panelActions.BackColor = System.Drawing.SystemColors.Control;
            this._panelActions.Controls.Add(this.panel1);
            this._panelActions.Controls.Add(this._buttonSave);
            this._panelActions.Controls.Add(this._buttonPreview);
            this._panelActions.Dock = System.Windows.Forms.DockStyle.Fill;
            this._panelActions.Location = new System.Drawing.Point(5, 8);
            this._panelActions.Name = "_panelActions";
            this._panelActions.Size = new System.Drawing.Size(246, 321);
            this._panelActions.TabIndex = 2;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this._barcode);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(246, 267);
            this.panel1.TabIndex = 2;
            // 
            // _buttonSave
            // 
            this._buttonSave.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this._buttonSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this._buttonSave.Location = new System.Drawing.Point(88, 288);
            this._buttonSave.Name = "_buttonSave";
            this._buttonSave.TabIndex = 1;
            this._buttonSave.Text = "Save ...";
            this._buttonSave.Click += new System.EventHandler(this._buttonSave_Click);
            // 
            // _buttonPreview
            // 
            this._buttonPreview.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this._buttonPreview.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this._buttonPreview.Location = new System.Drawing.Point(168, 288);
            this._buttonPreview.Name = "_buttonPreview";
            this._buttonPreview.TabIndex = 0;
            this._buttonPreview.Text = "Preview";
            this._buttonPreview.Click += new System.EventHandler(this._buttonPreview_Click);
            // 
            // splitter2
            // 
            this.splitter2.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter2.Location = new System.Drawing.Point(5, 5);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(246, 3);
            this.splitter2.TabIndex = 1;
            this.splitter2.TabStop = false;
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(256, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 334);
            this.splitter1.TabIndex = 3;
            this.splitter1.TabStop = false;
            // 
            // MainWindow
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(608, 334);
            this.Controls.Add(this._propertyNavigation);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this._barcodePanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainWindow";
            this.Text = "BitLaboratory Barcodes";
            this.Load += new System.EventHandler(this.Form1_Load);
            this._barcodePanel.ResumeLayout(false);
            this._panelActions.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		#region Events

		private void Form1_Load(object sender, System.EventArgs e)
		{
			// Binding on load, after InitializeComponent has built the control, lets the grid show
			// and edit the control's properties.
			_propertyNavigation.SelectedObject = _barcode;
		}

		private void _buttonSave_Click(object sender, System.EventArgs e)
		{
			try
			{
				_saveBarcode.AddExtension = true;
				_saveBarcode.Filter = "Tiff file (*.tiff)|*.tiff|Png file (*.png)|*.png|Bitmap file (*.bmp)|*.bmp|Gif file (*.gif)|*.gif|Jpeg file (*.jpg)|*.jpg";

				if (_saveBarcode.ShowDialog( this ) == DialogResult.OK)
				{
					// The image format comes from the typed file name, not from the filter the
					// user picked.
					_barcode.BarcodeImage.Save (_saveBarcode.FileName, GetImageFormat (_saveBarcode.FileName));
				}
			} 
			catch( Exception ex )
			{
				MessageBox.Show( ex.Message );
			}
		}

		private System.Drawing.Imaging.ImageFormat GetImageFormat(string fileName)
		{
			// Gif is the fallback for any extension not listed, so ".jpeg" or ".tif" get GIF data
			// under that name.
			System.Drawing.Imaging.ImageFormat res = System.Drawing.Imaging.ImageFormat.Gif;
			System.IO.FileInfo file = new System.IO.FileInfo (fileName);

			// Lower-casing makes "Logo.PNG" match ".png".
			switch (file.Extension.ToLower())
			{
				case ".gif"  : res = System.Drawing.Imaging.ImageFormat.Gif;  break;
				case ".tiff" : res = System.Drawing.Imaging.ImageFormat.Tiff; break;
				case ".bmp"  : res = System.Drawing.Imaging.ImageFormat.Bmp;  break;
				case ".png"  : res = System.Drawing.Imaging.ImageFormat.Png;  break;
				case ".jpg"  : res = System.Drawing.Imaging.ImageFormat.Jpeg; break;
			}

			return (res);
		}

		private void _buttonPreview_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The using block disposes the preview form once its modal dialog closes.
				using (BarcodePreview preview = new BarcodePreview())
				{
					preview.BarcodeImage = _barcode.BarcodeImage;
					preview.ShowDialog( this );
				}
			} 
			catch( Exception ex )
			{
				MessageBox.Show( ex.Message );
			}
		}

		#endregion
	}
}
