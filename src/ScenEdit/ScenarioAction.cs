using System;
using System.Globalization;

namespace SimMan
{
	/// <summary>
	/// An action of a scenario frame. It keeps its settings as one attribute string, which stands
	/// in the scenario code as "Identification(attributes)".
	/// </summary>
	public abstract class ScenarioAction
	{
		/// <summary>The action's display name.</summary>
		public string Name { get; private set; }

		protected ScenarioAction(string name)
		{
			Name = name;
		}

		public string getIdentification()
		{
			return GetType().Name;
		}

		public string getAssociatedCode()
		{
			return getIdentification() + "(" + getAttributes() + ")";
		}

		public abstract string getAttributes();

		/// <summary>
		/// Sets the action from an attribute string, starting again from the defaults.
		/// </summary>
		public abstract void UnPackAttributes(string attributes);
	}

	/// <summary>
	/// One value of an action: its scope (DOC or MODEL, parameters only), type, name, range or
	/// allowed words, and default. Types: int, bool (0 or 1), double, char (one character), word
	/// (one of the allowed words) and text.
	/// </summary>
	public class ActionValue
	{
		public readonly string Scope;
		public readonly string Type;
		public readonly string Name;
		public readonly string Default;
		public string Value;

		private readonly double min;
		private readonly double max;
		private readonly string[] words;

		public ActionValue(string scope, string type, string name, double min, double max, string defaultValue)
		{
			Scope = scope;
			Type = type;
			Name = name;
			this.min = min;
			this.max = max;
			Default = defaultValue;
			Value = defaultValue;
		}

		public ActionValue(string name, string defaultValue, params string[] words)
			: this(null, "word", name, 0, 0, defaultValue)
		{
			this.words = words;
		}

		/// <summary>
		/// Sets the value from its text. Text that does not parse as the type throws; a value
		/// outside the range or the allowed words is dropped.
		/// </summary>
		public void Set(string text)
		{
			string value = text;
			bool parsed = true;
			bool allowed = true;
			switch (Type)
			{
				case "int":
				case "bool":
					int number;
					parsed = int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out number);
					allowed = number >= min && number <= max;
					value = number.ToString(CultureInfo.InvariantCulture);
					break;
				case "double":
					double real;
					parsed = double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out real);
					allowed = real >= min && real <= max;
					value = real.ToString("R", CultureInfo.InvariantCulture);
					break;
				case "char":
					parsed = text.Length == 1;
					break;
				case "word":
					allowed = Array.IndexOf(words, text) >= 0;
					break;
			}
			if (!parsed)
			{
				throw new FormatException("unknown parameter '" + Name + "' (got '" + text + "', expected '" + Type + "')");
			}
			if (allowed)
			{
				Value = value;
			}
		}
	}
}
