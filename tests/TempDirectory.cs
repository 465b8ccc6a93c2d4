using System;
using System.IO;
using NUnit.Framework;

namespace Munka.Tests
{
	/// <summary>
	/// Runs each test in a new current directory that holds the shipped data files, as the
	/// program's own folder does, with its Datas folder.
	/// </summary>
	public abstract class TempDirectory
	{
		private string OldDirectory;
		
		[SetUp]
		public void EnterTempDirectory()
		{
			string shipped = Path.GetDirectoryName(typeof(MainForm).Assembly.Location);
			string temp = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(Path.Combine(temp, "Languages"));
			Directory.CreateDirectory(Path.Combine(temp, "Datas"));
			foreach (string name in new string[] {"WorkTime.config", "ProgramMessages.xml", "Languages/HU.xml", "Languages/EN.xml"})
				File.Copy(Path.Combine(shipped, name), Path.Combine(temp, name));
			OldDirectory = Environment.CurrentDirectory;
			Environment.CurrentDirectory = temp;
		}
		
		[TearDown]
		public void LeaveTempDirectory()
		{
			string temp = Environment.CurrentDirectory;
			Environment.CurrentDirectory = OldDirectory;
			Directory.Delete(temp, true);
		}
	}
}
