/*
 * Defines actions whose attribute string is a fixed list of typed values separated by ';', and the
 * shared routines that read and write such lists. Each subclass passes FieldAction its display
 * name, whether every write ends with ';', and its ActionValue list. FieldAction writes the values
 * in order and reads them back by resetting each field to its default before ActionValue.Set
 * parses the matching piece. TorsoMotionAction picks its fields from the scenario version in force
 * when it is built. VocalSoundsAction checks the read message and voice against a list file after
 * the common read.
 */
using System;
using System.IO;
using System.Linq;

namespace SimMan
{
	/// <summary>
	/// An action whose attributes are its fields' values in a fixed order, joined by ';'. Some
	/// actions end every field with ';' (a trailing separator). A missing field reads as empty.
	/// </summary>
	public abstract class FieldAction : ScenarioAction
	{
		/// <summary>
		/// When set, getAttributes appends one ';' after the last value and ReadFields drops one
		/// ending ';' before splitting, so a written string reads back to the same pieces.
		/// </summary>
		private readonly bool trailingSeparator;
		protected readonly ActionValue[] fields;

		protected FieldAction(string name, bool trailingSeparator, params ActionValue[] fields)
			: base(name)
		{
			this.trailingSeparator = trailingSeparator;
			this.fields = fields;
		}

		public override string getAttributes()
		{
			return WriteFields(fields, trailingSeparator);
		}

		public override void UnPackAttributes(string attributes)
		{
			ReadFields(fields, attributes, trailingSeparator);
		}

		/// <summary>
		/// Sets the fields from their text, starting again from the defaults; the last field takes
		/// the rest of the text.
		/// </summary>
		public static void ReadFields(ActionValue[] fields, string text, bool trailingSeparator)
		{
			// Only one ending ';' is removed; any further ';' stays in the last piece.
			if (trailingSeparator && text.EndsWith(";"))
			{
				text = text.Substring(0, text.Length - 1);
			}
			// The count limit keeps the last field whole: for DebriefCommentAction, "1; ;-1;a;b"
			// gives Comment "a;b". Text with fewer pieces leaves the later fields reading "",
			// which Set rejects for int, double and char fields by throwing FormatException.
			string[] parts = text.Split(new char[] { ';' }, fields.Length);
			for (int i = 0; i < fields.Length; i++)
			{
				// Resetting first matters because Set drops an out-of-range or unlisted value
				// without touching Value, so such a field ends at its default rather than at
				// whatever it held before.
				fields[i].Value = fields[i].Default;
				fields[i].Set(i < parts.Length ? parts[i] : "");
			}
		}

		/// <summary>
		/// Fields of one type named "name 1", "name 2", ..., one for each maximum.
		/// </summary>
		protected static ActionValue[] NumberedFields(string type, string name, double min, double[] maxima, string defaultValue)
		{
			// One field per maximum, all sharing the type, minimum and default; VitalSignsAction's
			// 26 maxima give double fields "Vital sign 1" to "Vital sign 26".
			ActionValue[] numbered = new ActionValue[maxima.Length];
			for (int i = 0; i < maxima.Length; i++)
			{
				numbered[i] = new ActionValue(null, type, name + " " + (i + 1), min, maxima[i], defaultValue);
			}
			return numbered;
		}

		public static string WriteFields(ActionValue[] fields, bool trailingSeparator)
		{
			string[] values = Array.ConvertAll(fields, field => field.Value);
			// BPAction's defaults write as "120;80;0;A;0;", and without the trailing separator
			// PulseStrengthAction's write as "good;good;good;good;good".
			return string.Join(";", values) + (trailingSeparator ? ";" : "");
		}
	}

	public class BPAction : FieldAction
	{
		public BPAction()
			: base("Blood pressure", true,
				new ActionValue(null, "int", "Systolic", 0, 300, "120"),
				new ActionValue(null, "int", "Diastolic", 0, 300, "80"),
				new ActionValue(null, "int", "Trend time (min)", 0, 60, "0"),
				new ActionValue(null, "char", "Code", 0, 0, "A"),
				new ActionValue(null, "int", "Enabled", 0, 1, "0"))
		{
		}
	}

	public class BreathingAction : FieldAction
	{
		public BreathingAction()
			: base("Breathing", true,
				new ActionValue(null, "int", "Respiratory rate", 0, 60, "12"),
				new ActionValue(null, "char", "Pattern", 0, 0, "N"))
		{
		}
	}

	public class DebriefCommentAction : FieldAction
	{
		public DebriefCommentAction()
			: base("Debrief comment", false,
				new ActionValue(null, "int", "Number", 0, int.MaxValue, "0"),
				new ActionValue(null, "char", "Marker", 0, 0, " "),
				new ActionValue(null, "int", "Event", -1, int.MaxValue, "-1"),
				new ActionValue(null, "text", "Comment", 0, 0, ""))
		{
		}
	}

	public class PulseStrengthAction : FieldAction
	{
		/// <summary>
		/// Each word field accepts only "no", "weak" or "good"; any other text is dropped and the
		/// field keeps "good".
		/// </summary>
		public PulseStrengthAction()
			: base("Pulse strength", false,
				new ActionValue("Carotid", "good", "no", "weak", "good"),
				new ActionValue("Radial", "good", "no", "weak", "good"),
				new ActionValue("Brachial", "good", "no", "weak", "good"),
				new ActionValue("Femoral", "good", "no", "weak", "good"),
				new ActionValue("Pedal", "good", "no", "weak", "good"))
		{
		}
	}

	public class SoundAction : FieldAction
	{
		public SoundAction()
			: base("Sound", true,
				new ActionValue(null, "int", "Heart sound", 0, 20, "0"),
				new ActionValue(null, "int", "Lung sound left", 0, 20, "0"),
				new ActionValue(null, "int", "Lung sound right", 0, 20, "0"),
				new ActionValue(null, "int", "Bowel sound", 0, 20, "0"),
				new ActionValue(null, "int", "Heart volume", 0, 10, "0"),
				new ActionValue(null, "int", "Lung volume left", 0, 10, "0"),
				new ActionValue(null, "int", "Lung volume right", 0, 10, "0"),
				new ActionValue(null, "int", "Bowel volume", 0, 10, "0"))
		{
		}
	}

	public class VitalSignsAction : FieldAction
	{
		/// <summary>
		/// One maximum per numbered field, 26 in all; the minimum 0 is shared.
		/// </summary>
		private static readonly double[] maxima = { 100, 10000, 10000, 10000, 1000, 1000, 100, 100, 10, 10, 100, 100, 10, 100, 100, 100, 100, 10, 10, 10, 10, 10, 100, 100, 1000, 100 };

		public VitalSignsAction()
			: base("Vital signs", true, NumberedFields("double", "Vital sign", 0, maxima, "0"))
		{
		}
	}

	public class AirwayActionSAPS : FieldAction
	{
		/// <summary>
		/// 21 int fields, "Airway setting 1" to "Airway setting 21", each from -1 to 1 with default
		/// -1. The display name matches AirwayAction's, but getIdentification, taken from the type
		/// name, tells them apart.
		/// </summary>
		public AirwayActionSAPS()
			: base("Airway", true, NumberedFields("int", "Airway setting", -1, Enumerable.Repeat(1.0, 21).ToArray(), "-1"))
		{
		}
	}

	/// <summary>
	/// From scenario version 4 on the torso motion type; in older scenarios a point.
	/// </summary>
	public class TorsoMotionAction : FieldAction
	{
		/// <summary>
		/// The field set is fixed when the object is built, so the scenario version must be set
		/// first; a later change leaves existing instances as they are. From version 4 there is one
		/// int from 0 to 4, before it two doubles spanning the whole double range.
		/// </summary>
		public TorsoMotionAction()
			: base("Torso motion", false, RuntimeModeController.IsSimManMode()
				? new ActionValue[] { new ActionValue(null, "int", "Torso motion type", 0, 4, "0") }
				: new ActionValue[] { new ActionValue(null, "double", "Point.x", double.MinValue, double.MaxValue, "0"), new ActionValue(null, "double", "Point.y", double.MinValue, double.MaxValue, "0") })
		{
		}
	}

	/// <summary>
	/// A message spoken by a voice; the pair must be in the program's list of vocal sounds.
	/// </summary>
	public class VocalSoundsAction : FieldAction
	{
		/// <summary>
		/// Loaded from VocalSounds.txt in the program's folder on the first read and kept for every
		/// later instance.
		/// </summary>
		private static string[] vocalSounds;

		public VocalSoundsAction()
			: base("Vocal sounds", false,
				new ActionValue(null, "text", "Message", 0, 0, "Difficult breathing"),
				new ActionValue(null, "int", "Voice", 1, int.MaxValue, "1"),
				new ActionValue(null, "int", "Volume", 0, 10, "5"))
		{
		}

		public override void UnPackAttributes(string attributes)
		{
			// The common read runs first, so the fields already hold the parsed message and voice
			// when the pair is checked, and keep them if the check throws.
			base.UnPackAttributes(attributes);
			if (vocalSounds == null)
			{
				vocalSounds = File.ReadAllLines(Path.Combine(Params.CodeBase, "VocalSounds.txt"));
			}
			// The pair must equal a whole line exactly; with the defaults it is "Difficult
			// breathing;1". The volume is not part of the check.
			if (Array.IndexOf(vocalSounds, fields[0].Value + ";" + fields[1].Value) < 0)
			{
				throw new ArgumentException("there is no msg to sound with this ID");
			}
		}
	}
}
