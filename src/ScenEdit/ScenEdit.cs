using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SimMan
{
	/// <summary>
	/// The scenario editor's main window. It shows the scenario's frames in a diagram, unless
	/// DisableDiagram=true.
	/// </summary>
	public class ScenEdit : Form
	{
		#region variables

		/// <summary>The last editor made; actions reach the editor through it.</summary>
		public static ScenEdit Instance;

		private readonly Panel diagram;
		private readonly List<FrameIconComponent> frames = new List<FrameIconComponent>();
		private string loadedScenarioCodeGenVersionString;

		#endregion variables

		public ScenEdit(Form owner)
		{
			Owner = owner;
			Text = "Scenario Editor";
			ClientSize = new Size(800, 600);
			if (!CommandLineArgs.IsTrue("DisableDiagram"))
			{
				diagram = new Panel();
				diagram.Dock = DockStyle.Fill;
				diagram.AutoScroll = true;
				Controls.Add(diagram);
			}
			Instance = this;
		}

		/// <summary>
		/// Keeps the loaded scenario's code generation version (its leading "major.minor" and a suffix) and sets the
		/// scenario version from it.
		/// </summary>
		public void setLoadedScenarioCodeGenVersionString(string version)
		{
			loadedScenarioCodeGenVersionString = version;
			string[] numbers = version.Split('.', '-');
			RuntimeModeController.SetScenarioVersion(int.Parse(numbers[0]), int.Parse(numbers[1]));
		}

		public FrameIconComponent createFrame(string name, int x, int y)
		{
			if (loadedScenarioCodeGenVersionString == null)
			{
				throw new InvalidOperationException("no scenario code generation version is loaded");
			}
			FrameIconComponent frame = new FrameIconComponent(name, x, y);
			frames.Add(frame);
			if (diagram != null)
			{
				diagram.Controls.Add(frame);
			}
			return frame;
		}

		/// <summary>
		/// Copies the file into the scenario's media folder, replacing an older copy.
		/// </summary>
		public void copyMediaToScenarioMediaFolder(string path)
		{
			Directory.CreateDirectory(Params.ScenarioMediaDir);
			File.Copy(path, Path.Combine(Params.ScenarioMediaDir, Path.GetFileName(path)), true);
		}
	}
}
