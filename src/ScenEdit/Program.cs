using System;
using System.Windows.Forms;

namespace SimMan
{
	static class Program
	{
		/// <summary>
		/// The start of the scenario editor: takes the command-line options and runs the editor window.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			new CommandLineArgs(args);
			Application.Run(new ScenEdit(null));
		}
	}
}
