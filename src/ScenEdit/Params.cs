using System;
using System.IO;

namespace SimMan
{
	/// <summary>
	/// The program's folders.
	/// </summary>
	public static class Params
	{
		/// <summary>The radiology images, relative to the program's folder.</summary>
		public static readonly string RADIOLOGY_DIR = "Radiology" + Path.DirectorySeparatorChar;

		/// <summary>The folder of the program's assembly (where it was loaded from, not a shadow copy).</summary>
		public static readonly string CodeBase = Path.GetDirectoryName(new Uri(typeof(Params).Assembly.CodeBase).LocalPath);

		/// <summary>The scenarios: under My Documents, or beside the program with DisableMyDocuments=true.</summary>
		public static string ScenarioDir
		{
			get
			{
				string root = CommandLineArgs.IsTrue("DisableMyDocuments") ? CodeBase : Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
				return Path.Combine(root, "Scenarios");
			}
		}

		public static string ScenarioMediaDir
		{
			get { return Path.Combine(ScenarioDir, "Media"); }
		}
	}
}
