using System.Collections.Generic;

namespace SimMan
{
	/// <summary>
	/// The program's Name=value arguments. The last set made is the one in force.
	/// </summary>
	public class CommandLineArgs
	{
		private static Dictionary<string, string> args = new Dictionary<string, string>();

		public CommandLineArgs(string[] args)
		{
			Dictionary<string, string> parsed = new Dictionary<string, string>();
			foreach (string arg in args)
			{
				int separator = arg.IndexOf('=');
				if (separator > 0)
				{
					parsed[arg.Substring(0, separator)] = arg.Substring(separator + 1);
				}
			}
			CommandLineArgs.args = parsed;
		}

		/// <summary>
		/// True where the argument in force is "name=true".
		/// </summary>
		public static bool IsTrue(string name)
		{
			string value;
			return args.TryGetValue(name, out value) && value == "true";
		}
	}
}
