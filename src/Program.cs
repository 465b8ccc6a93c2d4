using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Munka
{
	/// <summary>
	/// Class with program entry point.
	/// </summary>
	internal sealed class Program
	{
		/// <summary>
		/// Program entry point. Every file is read relative to the current directory, and
		/// SaveWorkList writes the day files into Datas, so that folder is made here.
		/// </summary>
		[STAThread]
		private static void Main(string[] args)
		{
			Directory.CreateDirectory("Datas");
			Application.EnableVisualStyles();
			MainForm mf = new MainForm();
			Application.ThreadException += new ThreadExceptionEventHandler(mf.MainFormThreadException);
			Application.Run(mf);
		}
	}
}
