/*
 * Enables visual styles and runs the message loop with MainWindow until it closes.
 */
namespace NavigationPanes
{
	using System;
	using System.Drawing.Design;
	using System.Windows.Forms;

	public class AppMain
	{
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();

			Application.DoEvents();
			Application.Run(new MainWindow());
		}
	}
}
