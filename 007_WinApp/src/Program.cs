using System;
using System.Windows.Forms;

namespace WinApp
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			// The base and ./Resources are found from the program's folder, whatever folder it
			// was started from.
			Environment.CurrentDirectory = Application.StartupPath;
			Application.EnableVisualStyles();
			Application.Run(new MainForm());
		}
	}
}
