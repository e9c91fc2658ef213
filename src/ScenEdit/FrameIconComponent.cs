using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SimMan
{
	/// <summary>
	/// A frame of the scenario, shown in the diagram with its name. It holds the frame's outputs,
	/// each linked to the frame it leads to, and the frame's actions.
	/// </summary>
	public class FrameIconComponent : Label
	{
		#region variables

		/// <summary>The frame each output leads to; null while the output has no link.</summary>
		private readonly List<FrameIconComponent> outputs = new List<FrameIconComponent>();

		/// <summary>Each action as its name, identification, associated code and attributes.</summary>
		private readonly List<string[]> actions = new List<string[]>();

		#endregion variables

		public FrameIconComponent(string name, int x, int y)
		{
			Name = name;
			Text = name;
			Location = new Point(x, y);
			AutoSize = true;
			BorderStyle = BorderStyle.FixedSingle;
		}

		#region outputs

		public void addOutput()
		{
			outputs.Add(null);
		}

		public void decOutputCounter()
		{
			if (outputs.Count > 0)
			{
				outputs.RemoveAt(outputs.Count - 1);
			}
		}

		public int getOutputCounter()
		{
			return outputs.Count;
		}

		public void setOutputLink(int output, FrameIconComponent frame)
		{
			outputs[output] = frame;
		}

		public bool IsAnyLinksMissing()
		{
			return outputs.Contains(null);
		}

		#endregion outputs

		#region actions

		/// <summary>
		/// Keeps the action in the frame and returns how many actions the frame holds.
		/// </summary>
		public int AddItemToActions(string name, string identification, string associatedCode, string attributes)
		{
			actions.Add(new string[] { name, identification, associatedCode, attributes });
			return actions.Count;
		}

		public string getUsedMediaFiles()
		{
			return getUsedMedia("0");
		}

		public string getUsedXRays()
		{
			return getUsedMedia("1");
		}

		/// <summary>
		/// The items of the frame's media actions whose kind is the one given, joined as
		/// MediaAction writes them; null where there are none.
		/// </summary>
		private string getUsedMedia(string kind)
		{
			string used = null;
			foreach (string[] action in actions)
			{
				if (action[1] == typeof(MediaAction).Name)
				{
					foreach (string item in action[3].Split(new char[] { '*' }, StringSplitOptions.RemoveEmptyEntries))
					{
						if (item.Split(';')[1] == kind)
						{
							used += item + "*";
						}
					}
				}
			}
			return used;
		}

		#endregion actions
	}
}
