using System;

namespace WinBarcodes
{
	/// <summary>
	/// Summary description for MainApp.
	/// </summary>
	public class MainApp
	{
		// Punto di ingresso
		[STAThread]
		static void Main()
		{
			// Visual styles are enabled before any window is created, so the FlatStyle.System
			// buttons use the themed look.
			System.Windows.Forms.Application.EnableVisualStyles();
			System.Windows.Forms.Application.DoEvents();
			System.Windows.Forms.Application.Run( new MainWindow() );
		}
	}
}
