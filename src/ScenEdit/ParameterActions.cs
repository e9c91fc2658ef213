/*
 * Defines actions whose attribute string is a list of named parameters rather than positional
 * fields, and the shared code that writes and reads them. ParameterAction writes each parameter
 * that has a value with its scope, upper-cased type, name and value. It reads by resetting every
 * parameter to its default, then matching name and value pairs by exact name and handing each
 * value to ActionValue.Set. Subclasses pass only the display name and their parameter list, whose
 * order decides the written order.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace SimMan
{
	/// <summary>
	/// An action whose attributes are parameters, each written as
	/// 'SCOPE type="TYPE" name="NAME" value="VALUE" ' and joined by ';'. SCOPE is DOC (kept in the
	/// scenario document) or MODEL (an override for the patient model). A parameter without a
	/// default is written only once it is set.
	/// </summary>
	public abstract class ParameterAction : ScenarioAction
	{
		private readonly ActionValue[] parameters;

		protected ParameterAction(string name, params ActionValue[] parameters)
			: base(name)
		{
			this.parameters = parameters;
		}

		public override string getAttributes()
		{
			List<string> entries = new List<string>();
			foreach (ActionValue parameter in parameters)
			{
				// A value is null only when the default is null and no accepted value was read;
				// EnergyThresholdAction, for one, writes an empty string until it gets a value.
				if (parameter.Value != null)
				{
					// Each entry ends with a space before the ';' join, so ConvulsionsAction's
					// default writes as 'DOC type="INT" name="Current convulsion type" value="0"
					// '.
					entries.Add(parameter.Scope + " type=\"" + parameter.Type.ToUpperInvariant() + "\" name=\"" + parameter.Name + "\" value=\"" + parameter.Value + "\" ");
				}
			}
			return string.Join(";", entries);
		}

		/// <summary>
		/// Sets each declared parameter that the attributes name; other names are skipped.
		/// </summary>
		public override void UnPackAttributes(string attributes)
		{
			foreach (ActionValue parameter in parameters)
			{
				// Resetting first means a parameter missing from the text, or whose value is
				// dropped as out of range, ends at its default, and null-default parameters go
				// back to unwritten.
				parameter.Value = parameter.Default;
			}
			// Only the name and value parts are matched; the scope and type in the text are
			// ignored on reading, and the declared ones are written back. A name or value holding
			// '"' cannot match.
			foreach (Match entry in Regex.Matches(attributes, "name=\"([^\"]*)\" value=\"([^\"]*)\""))
			{
				// Lookup is by exact, case-sensitive name; if a name appears twice, each accepted
				// value overwrites the one before.
				ActionValue parameter = Array.Find(parameters, p => p.Name == entry.Groups[1].Value);
				if (parameter != null)
				{
					// Text that does not parse as the type throws FormatException and ends the
					// read, with parameters matched before it already set.
					parameter.Set(entry.Groups[2].Value);
				}
			}
		}
	}

	public class BleedingAction : ParameterAction
	{
		public BleedingAction()
			: base("Bleeding",
				new ActionValue("DOC", "int", "Lower Port setBloodPulseStrength (percent)", 0, 100, null),
				new ActionValue("DOC", "bool", "enable lower port blood valve (bool)", 0, 1, null),
				new ActionValue("DOC", "bool", "enable upper port blood valve (bool)", 0, 1, null),
				new ActionValue("DOC", "int", "Lower Port setBleedingMode", 0, 2, "1"),
				new ActionValue("DOC", "int", "Upper Port setBleedingMode", 0, 2, "2"))
		{
		}
	}

	public class EyesAction : ParameterAction
	{
		public EyesAction()
			: base("Eyes",
				new ActionValue("DOC", "int", "SAPS_linkedPupils", 0, 1, "0"),
				new ActionValue("MODEL", "int", "reducedPapillaeSpeedMode", 0, 2, "1"),
				new ActionValue("MODEL", "int", "overrideNoPupilResponse", 0, 1, "0"),
				new ActionValue("MODEL", "int", "overrideOpenEyesLeft", 0, 1, "1"),
				new ActionValue("MODEL", "int", "overrideOpenEyesRight", 0, 1, "1"),
				new ActionValue("MODEL", "int", "overrideHalfWayOpen", 0, 1, "1"),
				new ActionValue("MODEL", "int", "blinkingFrequenzy", 0, 2, "1"),
				new ActionValue("MODEL", "int", "overrideNoPupilResponseSingleEye", 0, 1, "0"))
		{
		}
	}

	public class FluidsAction : ParameterAction
	{
		public FluidsAction()
			: base("Fluids",
				new ActionValue("MODEL", "int", "overrideUrineFlowType", 0, 2, "1"),
				new ActionValue("MODEL", "int", "overrideSecretionFroth", 0, 1, "0"),
				new ActionValue("MODEL", "int", "overrideSecretionMouth", 0, 1, "1"),
				new ActionValue("MODEL", "int", "overrideSecretionNose", 0, 1, "0"),
				new ActionValue("MODEL", "int", "overrideSecretionEars", 0, 1, "1"),
				new ActionValue("MODEL", "int", "overrideSecretionSweat", 0, 1, "0"),
				new ActionValue("MODEL", "int", "overrideSecretionEyes", 0, 1, "1"))
		{
		}
	}

	public class EnergyThresholdAction : ParameterAction
	{
		public EnergyThresholdAction()
			: base("Defibrillation energy threshold",
				new ActionValue("MODEL", "double", "overrideDefibEnergyThreshold", 0, 100, null))
		{
		}
	}

	public class ConvulsionsAction : ParameterAction
	{
		public ConvulsionsAction()
			: base("Convulsions",
				new ActionValue("DOC", "int", "Current convulsion type", 0, 2, "0"))
		{
		}
	}

	public class AirwayAction : ParameterAction
	{
		public AirwayAction()
			: base("Airway",
				new ActionValue("MODEL", "int", "overrideTongueEdema", 0, 1, "0"),
				new ActionValue("MODEL", "int", "overridePharyngealObstruction", 0, 1, "0"),
				new ActionValue("MODEL", "int", "overrideLaryngospasm", 0, 1, "0"),
				new ActionValue("MODEL", "int", "overrideTrismus", 0, 1, "0"))
		{
		}
	}
}
