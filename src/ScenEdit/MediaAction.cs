using System;
using System.Collections.Generic;

namespace SimMan
{
	/// <summary>
	/// Media shown during the scenario. Each item is "fileName;kind;caption;number;sourcePath*",
	/// kind 0 for media and 1 for an X-ray. An item read with a source path is copied into the
	/// scenario's media folder, and the path is cleared.
	/// </summary>
	public class MediaAction : ScenarioAction
	{
		private readonly List<ActionValue[]> items = new List<ActionValue[]>();

		public MediaAction()
			: base("Media")
		{
		}

		public override string getAttributes()
		{
			string attributes = "";
			foreach (ActionValue[] item in items)
			{
				attributes += FieldAction.WriteFields(item, false) + "*";
			}
			return attributes;
		}

		public override void UnPackAttributes(string attributes)
		{
			items.Clear();
			foreach (string text in attributes.Split(new char[] { '*' }, StringSplitOptions.RemoveEmptyEntries))
			{
				ActionValue[] item = {
					new ActionValue(null, "text", "File name", 0, 0, ""),
					new ActionValue(null, "int", "Kind", 0, 1, "0"),
					new ActionValue(null, "text", "Caption", 0, 0, ""),
					new ActionValue(null, "int", "Number", 0, int.MaxValue, "0"),
					new ActionValue(null, "text", "Source path", 0, 0, "") };
				FieldAction.ReadFields(item, text, false);
				if (item[4].Value != "")
				{
					ScenEdit.Instance.copyMediaToScenarioMediaFolder(item[4].Value);
					item[4].Value = "";
				}
				items.Add(item);
			}
		}
	}
}
