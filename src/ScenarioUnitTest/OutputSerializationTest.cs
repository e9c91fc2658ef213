/*
 * Round-trip tests for scenario action serialisation, with NUnit driving each action through the
 * same cycle. Each test builds an action, writes its settings with getAttributes, and reads a
 * string back with UnPackAttributes. It then writes again and compares the two texts exactly, so
 * field order, spacing, quoting and trailing separators all count. Each test reuses one action
 * instance, so every unpack overwrites the state left by the one before. Fixture setup must run
 * first, because it sets the scenario version and creates the editor objects that some actions
 * depend on while they deserialise.
 */
using NUnit.Framework;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using SimMan;

namespace ScenarioUnitTest
{
	[TestFixture]
	public class OutputSerializationTest
	{
		#region Set up & tear down
		/// <summary>
		/// Set only by the test that needs a single-threaded apartment; it is replaced on each run
		/// of that test and not used elsewhere.
		/// </summary>
		private CrossThreadTestRunner runner;

		/// <summary>
		/// Runs once before any test in the fixture. Every action test relies on the global state
		/// set here, so it must come before the first getAttributes or UnPackAttributes call.
		/// </summary>
		[TestFixtureSetUp]
		public void TestFixtureSetUp()
		{
			try
			{
				// The version and mode lines below go to the test output, so a failing run shows
				// which scenario version the actions were serialised under.
				Console.WriteLine("OutputSerializationTest.TestFixtureSetUp");

				// We need to enable the SimMan-code otherwise we will get an "unknown parameter 'Point.y' (got '', expected 'double')" in the Deserialize of the TorsoMotionAction
				RuntimeModeController.SetScenarioVersion(4, 1);

				Console.WriteLine("Are we running SimMan mode? " + (RuntimeModeController.IsSimManMode() ? "Yes" : "No"));
				Console.WriteLine("CurrentScenarioVersion: " + RuntimeModeController.CurrentScenarioVersionMajor().ToString() + "." + RuntimeModeController.CurrentScenarioVersionMinor().ToString());

				// Dummy start CommandLineArgs
				new CommandLineArgs(new string[] { "DisableDiagram=true", "DisableMyDocuments=true" });

				// 2019-10-16 Dummy start ScenEdit.
				// We need this because the media serialization calls copyMediaToScenarioMediaFolder which BTW should be moved to ScenarioSerializer anyway...
				new ScenEdit(null).setLoadedScenarioCodeGenVersionString("4.1-SimMan");
			}
			catch (Exception ex)
			{
				// Any exception from the setup steps is turned into an assertion failure with its
				// stack trace. The whole fixture then reports the cause at the point of setup, not
				// as later, less obvious deserialisation errors.
				Console.WriteLine(ex.StackTrace.ToString());
				Assert.Fail(ex.StackTrace.ToString());
			}
		}

		[TestFixtureTearDown]
		public void TestFixtureTearDown()
		{
			Console.WriteLine("OutputSerializationTest.TestFixtureTearDown");
		}

		[SetUp]
		public void SetUp()
		{

		}	

		[TearDown]
		public void TearDown()
		{

		}
		#endregion

		/// <summary>
		/// Default-only round trip. The first output must survive being parsed back, which shows
		/// that getAttributes and UnPackAttributes agree on the default format.
		/// </summary>
		[Test]
		public void AirwayActionSerialization()
		{
			try
			{
				Console.WriteLine("OutputSerializationTest.AirwayActionSerialization()");
				AirwayAction ta = new AirwayAction();

				// a is the action's own default output. Feeding it back and writing again must
				// give the identical string b.
				String a = ta.getAttributes();
				ta.UnPackAttributes(a);
				String b = ta.getAttributes();

				Console.WriteLine(a + " == \n\r" + b);
				Assert.AreEqual(a, b);
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.StackTrace.ToString());
				// Assertion failures thrown inside the try are caught here too, so a mismatch is
				// reported as "Exception:" text with the expected and actual values inside it,
				// followed by the stack trace. The same handler pattern closes every test below.
				Assert.Fail("Exception: " + ex.ToString() + "\n\r" + ex.StackTrace.ToString());
			}

		}

		[Test]
		public void BleedingActionSerialization()
		{
			try
			{
				Console.WriteLine("OutputSerializationTest.BleedingActionSerialization()");
				BleedingAction ta = new BleedingAction();
	
				//explicit default attributes: "DOC type=\"INT\" name=\"Lower Port setBleedingMode\" value=\"1\" ;DOC type=\"INT\" name=\"Upper Port setBleedingMode\" value=\"2\" ";
				String a = ta.getAttributes();
				ta.UnPackAttributes(a);
				String b = ta.getAttributes();

				Console.WriteLine(a + " == \n\r" + b);
				Assert.AreEqual(a, b);

				// Five entries against the two in the default text shown above. The assertion
				// requires all five to be written back in exactly this order, including the space
				// before each separator and after the last value.
				String c = "DOC type=\"INT\" name=\"Lower Port setBloodPulseStrength (percent)\" value=\"12\" ;DOC type=\"BOOL\" name=\"enable lower port blood valve (bool)\" value=\"1\" ;DOC type=\"BOOL\" name=\"enable upper port blood valve (bool)\" value=\"0\" ;DOC type=\"INT\" name=\"Lower Port setBleedingMode\" value=\"1\" ;DOC type=\"INT\" name=\"Upper Port setBleedingMode\" value=\"2\" ";
				ta.UnPackAttributes(c);
				String d = ta.getAttributes();

				Console.WriteLine(c + " == \n\r" + d);
				Assert.AreEqual(c, d);
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.StackTrace.ToString());
				Assert.Fail("Exception: " + ex.ToString() + "\n\r" + ex.StackTrace.ToString());
			}

		}

		[Test]
		public void BPActionSerialization()
		{
			try
			{
				Console.WriteLine("OutputSerializationTest.BPActionSerialization()");
				BPAction ta = new BPAction();

				String a = ta.getAttributes();
				ta.UnPackAttributes(a);
				String b = ta.getAttributes();

				Console.WriteLine(a + " == \n\r" + b);
				Assert.AreEqual(a, b);

				// Five fields ending in a trailing separator, one of them a letter rather than a
				// number. Output must match character for character, so the trailing semicolon has
				// to be emitted as well.
				String c = "110;70;2;G;1;";
				ta.UnPackAttributes(c);
				String d = ta.getAttributes();

				Console.WriteLine(c + " == \n\r" + d);
				Assert.AreEqual(c, d);

			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.StackTrace.ToString());
				Assert.Fail("Exception: " + ex.ToString() + "\n\r" + ex.StackTrace.ToString());
			}

		}

		[Test]
		public void BreathingActionSerialization()
		{
			try
			{
				Console.WriteLine("OutputSerializationTest.BreathingActionSerialization()");
				BreathingAction ta = new BreathingAction();

				String a = ta.getAttributes();
				ta.UnPackAttributes(a);
				String b = ta.getAttributes();

				Console.WriteLine(a + " == \n\r" + b);
				Assert.AreEqual(a, b);


				// Two fields, the second a letter, with a trailing separator that must also be
				// reproduced.
				String c = "11;X;";
				ta.UnPackAttributes(c);
				String d = ta.getAttributes();

				Console.WriteLine(c + " == \n\r" + d);
				Assert.AreEqual(c, d);
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.StackTrace.ToString());
				Assert.Fail("Exception: " + ex.ToString() + "\n\r" + ex.StackTrace.ToString());
			}

		}

		[Test]
		public void DebriefCommentActionSerialization()
		{
			try
			{
				Console.WriteLine("OutputSerializationTest.DebriefCommentActionSerialization()");
				DebriefCommentAction ta = new DebriefCommentAction();

				String a = ta.getAttributes();
				ta.UnPackAttributes(a);
				String b = ta.getAttributes();

				Console.WriteLine(a + " == \n\r" + b);
				Assert.AreEqual(a, b);

				// No trailing separator, a second field holding only a single space, a negative
				// third field, and free text last. The exact match requires the lone space and the
				// text containing a space to come back unchanged.
				String c = "1; ;-1;My comment";
				ta.UnPackAttributes(c);
				String d = ta.getAttributes();

				Console.WriteLine(c + " == \n\r" + d);
				Assert.AreEqual(c, d);
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.StackTrace.ToString());
				Assert.Fail("Exception: " + ex.ToString() + "\n\r" + ex.StackTrace.ToString());
			}

		}

		[Test]
		public void EnergyThresholdActionSerialization()
		{
			try
			{
				Console.WriteLine("OutputSerializationTest.EnergyThresholdActionSerialization()");
				EnergyThresholdAction ta = new EnergyThresholdAction();

				String a = ta.getAttributes();
				ta.UnPackAttributes(a);
				String b = ta.getAttributes();

				Console.WriteLine(a + " == \n\r" + b);
				Assert.AreEqual(a, b);

				// Unlike the other actions, this one is not checked against a plain default: a
				// single-entry string whose value is 100 must come back exactly.
				String d = "MODEL type=\"DOUBLE\" name=\"overrideDefibEnergyThreshold\" value=\"100\" ";
				ta.UnPackAttributes(d);
				String e = ta.getAttributes();

				Console.WriteLine(d + " == \n\r" + e);
				Assert.AreEqual(d, e);

				// Only the value changes, from 100 to 120. The test asserts the output differs
				// from this input, so this value is expected not to be reproduced as given.
				d = "MODEL type=\"DOUBLE\" name=\"overrideDefibEnergyThreshold\" value=\"120\" ";
				ta.UnPackAttributes(d);
				e = ta.getAttributes();

				Console.WriteLine(d + " != \n\r" + e);
				Assert.AreNotEqual(d, e);

			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.StackTrace.ToString());
				Assert.Fail("Exception: " + ex.ToString() + "\n\r" + ex.StackTrace.ToString());
			}

		}

		[Test]
		public void EyesActionSerialization()
		{
			try
			{
				Console.WriteLine("OutputSerializationTest.EyesActionSerialization()");
				EyesAction ta = new EyesAction();

				// explicit default attributes: "DOC type=\"INT\" name=\"SAPS_linkedPupils\" value=\"0\" ;MODEL type=\"INT\" name=\"reducedPapillaeSpeedMode\" value=\"1\" ;MODEL type=\"INT\" name=\"overrideNoPupilResponse\" value=\"0\" ;MODEL type=\"INT\" name=\"overrideOpenEyesLeft\" value=\"1\" ;MODEL type=\"INT\" name=\"overrideOpenEyesRight\" value=\"1\" ;MODEL type=\"INT\" name=\"overrideHalfWayOpen\" value=\"1\" ;MODEL type=\"INT\" name=\"blinkingFrequenzy\" value=\"1\" ;MODEL type=\"INT\" name=\"overrideNoPupilResponseSingleEye\" value=\"0\" ";
				String a = ta.getAttributes();
				ta.UnPackAttributes(a);
				String b = ta.getAttributes();

				Console.WriteLine(a + " == \n\r" + b);
				Assert.AreEqual(a, b);

				// Identical to the explicit default quoted above, so this checks that setting the
				// defaults explicitly gives the same text as the untouched action.
				String d = "DOC type=\"INT\" name=\"SAPS_linkedPupils\" value=\"0\" ;MODEL type=\"INT\" name=\"reducedPapillaeSpeedMode\" value=\"1\" ;MODEL type=\"INT\" name=\"overrideNoPupilResponse\" value=\"0\" ;MODEL type=\"INT\" name=\"overrideOpenEyesLeft\" value=\"1\" ;MODEL type=\"INT\" name=\"overrideOpenEyesRight\" value=\"1\" ;MODEL type=\"INT\" name=\"overrideHalfWayOpen\" value=\"1\" ;MODEL type=\"INT\" name=\"blinkingFrequenzy\" value=\"1\" ;MODEL type=\"INT\" name=\"overrideNoPupilResponseSingleEye\" value=\"0\" ";
				ta.UnPackAttributes(d);
				String e = ta.getAttributes();

				Console.WriteLine(d + " == \n\r" + e);
				Assert.AreEqual(d, e);


				// Nine entries instead of eight: overrideNoPupilResponseSingleEye appears both
				// fourth and last. The test expects the output to differ, meaning this reordered
				// input with a repeated entry is not echoed back.
				d = "DOC type=\"INT\" name=\"SAPS_linkedPupils\" value=\"0\" ;MODEL type=\"INT\" name=\"reducedPapillaeSpeedMode\" value=\"1\" ;MODEL type=\"INT\" name=\"overrideNoPupilResponse\" value=\"0\" ;MODEL type=\"INT\" name=\"overrideNoPupilResponseSingleEye\" value=\"0\" ;MODEL type=\"INT\" name=\"overrideOpenEyesLeft\" value=\"1\" ;MODEL type=\"INT\" name=\"overrideOpenEyesRight\" value=\"1\" ;MODEL type=\"INT\" name=\"overrideHalfWayOpen\" value=\"1\" ;MODEL type=\"INT\" name=\"blinkingFrequenzy\" value=\"1\" ;MODEL type=\"INT\" name=\"overrideNoPupilResponseSingleEye\" value=\"0\" ";
				ta.UnPackAttributes(d);
				e = ta.getAttributes();

				Console.WriteLine(d + " != \n\r" + e);
				Assert.AreNotEqual(d, e);
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.StackTrace.ToString());
				Assert.Fail("Exception: " + ex.ToString() + "\n\r" + ex.StackTrace.ToString());
			}

		}

		[Test]
		public void FluidsActionSerialization()
		{
			try
			{
				Console.WriteLine("OutputSerializationTest.FluidsActionSerialization()");
				FluidsAction ta = new FluidsAction();

				//default explicit "MODEL type=\"INT\" name=\"overrideUrineFlowType\" value=\"1\" ;MODEL type=\"INT\" name=\"overrideSecretionFroth\" value=\"0\" ;MODEL type=\"INT\" name=\"overrideSecretionMouth\" value=\"1\" ;MODEL type=\"INT\" name=\"overrideSecretionNose\" value=\"0\" ;MODEL type=\"INT\" name=\"overrideSecretionEars\" value=\"1\" ;MODEL type=\"INT\" name=\"overrideSecretionSweat\" value=\"0\" ;MODEL type=\"INT\" name=\"overrideSecretionEyes\" value=\"1\" ";
				String a = ta.getAttributes();
				ta.UnPackAttributes(a);
				String b = ta.getAttributes();

				Console.WriteLine(a + " == \n\r" + b);
				Assert.AreEqual(a, b);

				// Matches the explicit default quoted above, entry for entry.
				String d = "MODEL type=\"INT\" name=\"overrideUrineFlowType\" value=\"1\" ;MODEL type=\"INT\" name=\"overrideSecretionFroth\" value=\"0\" ;MODEL type=\"INT\" name=\"overrideSecretionMouth\" value=\"1\" ;MODEL type=\"INT\" name=\"overrideSecretionNose\" value=\"0\" ;MODEL type=\"INT\" name=\"overrideSecretionEars\" value=\"1\" ;MODEL type=\"INT\" name=\"overrideSecretionSweat\" value=\"0\" ;MODEL type=\"INT\" name=\"overrideSecretionEyes\" value=\"1\" ";
				ta.UnPackAttributes(d);
				String e = ta.getAttributes();

				Console.WriteLine(d + " == \n\r" + e);
				Assert.AreEqual(d, e);

				// Only overrideSecretionFroth changes, from 0 to 2, with every other entry kept.
				// The test expects the output not to match this input.
				d = "MODEL type=\"INT\" name=\"overrideUrineFlowType\" value=\"1\" ;MODEL type=\"INT\" name=\"overrideSecretionFroth\" value=\"2\" ;MODEL type=\"INT\" name=\"overrideSecretionMouth\" value=\"1\" ;MODEL type=\"INT\" name=\"overrideSecretionNose\" value=\"0\" ;MODEL type=\"INT\" name=\"overrideSecretionEars\" value=\"1\" ;MODEL type=\"INT\" name=\"overrideSecretionSweat\" value=\"0\" ;MODEL type=\"INT\" name=\"overrideSecretionEyes\" value=\"1\" ";
				ta.UnPackAttributes(d);
				e = ta.getAttributes();

				Console.WriteLine(d + " != \n\r" + e);
				Assert.AreNotEqual(d, e);
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.StackTrace.ToString());
				Assert.Fail("Exception: " + ex.ToString() + "\n\r" + ex.StackTrace.ToString());
			}

		}

		[Test]
		public void MediaActionSerialization()
		{
			try
			{
				//nb MediaAction uses ScenEdit's copyMediaToScenarioMediaFolder
				String radiologyDir = Path.GetFullPath(Params.RADIOLOGY_DIR);

				//radiology directory must exist
				if (!Directory.Exists(radiologyDir))
				{
					Directory.CreateDirectory(radiologyDir);
				}

				//simulate the existance of the media file from the deserialization
				String biohazardFilePath = radiologyDir + "biohazard2.gif";

				//Mediaaction does a copy from current director -- we have to simulate the file existance in the CodeBase director
				Directory.SetCurrentDirectory(Params.CodeBase);
				// Changing the current directory affects the whole process, including any test
				// that runs after this one and uses relative paths. CreateText makes an empty
				// file, or empties an existing one, and Close releases the handle before the
				// action tries to copy it.
				File.CreateText(biohazardFilePath).Close();

				Console.WriteLine("OutputSerializationTest.MediaActionSerialization()");
				MediaAction ta = new MediaAction();

				//the problem is that the url is being change by runtime-code 
				String c = "biohazard2.gif;0;Radiology 1;0;" + biohazardFilePath + "*";
				// Expected output is the input with the absolute path removed between the fourth
				// separator and the "*". For example, "…;0;C:\x\biohazard2.gif*" must come back as
				// "…;0;*". This test has no default round trip, only this path check.
				String d = "biohazard2.gif;0;Radiology 1;0;*";
				ta.UnPackAttributes(c);
				String e = ta.getAttributes();

				Console.WriteLine(d + " == \n\r" + e);
				Assert.AreEqual(d, e);
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.StackTrace.ToString());
				Assert.Fail("Exception: " + ex.ToString() + "\n\r" + ex.StackTrace.ToString());
			}

		}

		[Test]
		public void PulseStrengthActionSerialization()
		{
			try
			{
				Console.WriteLine("OutputSerializationTest.PulseStrengthActionSerialization()");
				PulseStrengthAction ta = new PulseStrengthAction();

				String a = ta.getAttributes();
				ta.UnPackAttributes(a);
				String b = ta.getAttributes();

				Console.WriteLine(a + " == \n\r" + b);
				Assert.AreEqual(a, b);

				// Five fields given as words. They must come back in the same order and spelling.
				String c = "good;weak;no;good;good";
				ta.UnPackAttributes(c);
				String d = ta.getAttributes();

				Console.WriteLine(c + " == \n\r" + d);
				Assert.AreEqual(c, d);

				// Four fields, the last being "nogood", so both the field count and one word
				// differ from the accepted form. The output must not equal this input.
				c = "good;weak;no;nogood";
				ta.UnPackAttributes(c);
				d = ta.getAttributes();

				Console.WriteLine(c + " != \n\r" + d);
				Assert.AreNotEqual(c, d);

			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.StackTrace.ToString());
				Assert.Fail("Exception: " + ex.ToString() + "\n\r" + ex.StackTrace.ToString());
			}

		}

		[Test]
		public void SoundActionSerialization()
		{
			try
			{
				Console.WriteLine("OutputSerializationTest.SoundActionSerialization()");
				SoundAction ta = new SoundAction();

				String a = ta.getAttributes();
				ta.UnPackAttributes(a);
				String b = ta.getAttributes();

				Console.WriteLine(a + " == \n\r" + b);
				Assert.AreEqual(a, b);

				// Eight numeric fields with a trailing separator.
				String c = "1;2;3;4;1;2;3;4;";
				ta.UnPackAttributes(c);
				String d = ta.getAttributes();

				Console.WriteLine(c + " == \n\r" + d);
				Assert.AreEqual(c, d);

				// Only the second field changes, from 2 to 22. The test expects this input not to
				// be reproduced.
				c = "1;22;3;4;1;2;3;4;";
				ta.UnPackAttributes(c);
				d = ta.getAttributes();

				Console.WriteLine(c + " != \n\r" + d);
				Assert.AreNotEqual(c, d);
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.StackTrace.ToString());
				Assert.Fail("Exception: " + ex.ToString() + "\n\r" + ex.StackTrace.ToString());
			}

		}

		[Test]
		public void TorsoMotionActionSerialization()
		{
			try
			{
				Console.WriteLine("OutputSerializationTest.TorsoMotionActionSerialization()");
				TorsoMotionAction ta = new TorsoMotionAction();

				String a = ta.getAttributes();
				ta.UnPackAttributes(a);
				String b = ta.getAttributes();

				Console.WriteLine(a + " == \n\r" + b);
				Assert.AreEqual(a, b);

				// A single field with no separator. Reading it relies on the scenario version set
				// during fixture setup.
				String c = "0";
				ta.UnPackAttributes(c);
				String d = ta.getAttributes();

				Console.WriteLine(c + " == \n\r" + d);
				Assert.AreEqual(c, d);

				// Changing the single field from 0 to 5 must give output that differs from the
				// input.
				c = "5";
				ta.UnPackAttributes(c);
				d = ta.getAttributes();

				Console.WriteLine(c + " != \n\r" + d);
				Assert.AreNotEqual(c, d);
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.StackTrace.ToString());
				Assert.Fail("Exception: " + ex.ToString() + "\n\r" + ex.StackTrace.ToString());
			}

		}

		[Test]
		public void VitalSignsActionSerialization()
		{
			try
			{
				Console.WriteLine("OutputSerializationTest.VitalSignsActionSerialization()");
				VitalSignsAction ta = new VitalSignsAction();

				String a = ta.getAttributes();
				ta.UnPackAttributes(a);
				String b = ta.getAttributes();

				Console.WriteLine(a + " == \n\r" + b);
				Assert.AreEqual(a, b);

				// Twenty-six fields with a trailing separator, one of them a decimal. The exact
				// match means "0.5" must be written back with the same text, not reformatted.
				String c = "99;3200;3733;3622;570;610;22;17;1;1;10;10;3;100;24;10;9;1;1;1;0.5;0;81;13;741;13;";
				ta.UnPackAttributes(c);
				String d = ta.getAttributes();

				Console.WriteLine(c + " == \n\r" + d);
				Assert.AreEqual(c, d);

				// Only the eighth field changes, from 17 to 289. The rest is identical, and the
				// test expects output that differs from this input.
				c = "99;3200;3733;3622;570;610;22;289;1;1;10;10;3;100;24;10;9;1;1;1;0.5;0;81;13;741;13;";
				ta.UnPackAttributes(c);
				d = ta.getAttributes();

				Console.WriteLine(c + " != \n\r" + d);
				Assert.AreNotEqual(c, d);
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.StackTrace.ToString());
				Assert.Fail("Exception: " + ex.ToString() + "\n\r" + ex.StackTrace.ToString());
			}

		}

		[Test]
		public void VocalSoundsActionSerialization()
		{
			try
			{
				Console.WriteLine("OutputSerializationTest.VocalSoundsActionSerialization()");
				VocalSoundsAction ta = new VocalSoundsAction();

				//changed msg to correspond to an actually existing msg
				String a = "Difficult breathing;2;5";
				ta.UnPackAttributes(a);
				String b = ta.getAttributes();

				Console.WriteLine(a + " == \n\r" + b);
				Assert.AreEqual(a, b);

				// Only the middle field changes, from 2 to 1, and it must still round-trip
				// exactly.
				String c = "Difficult breathing;1;5";
				ta.UnPackAttributes(c);
				String d = ta.getAttributes();

				Console.WriteLine(c + " == \n\r" + d);
				Assert.AreEqual(c, d);

				// Unpacking with an ID that no message uses is expected to throw. Only that
				// ArgumentException is absorbed by the inner catch; a failed assertion reaches the
				// outer failure handler.
				try
				{
					c = "Difficult breathing;2255;5";
					ta.UnPackAttributes(c);
					d = ta.getAttributes();

					Console.WriteLine(c + " != \n\r" + d);
					Assert.AreEqual(1, 0);
				}
				catch (ArgumentException)
				{
					//since there is no msg to sound with this ID - the deserialization will fail
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.StackTrace.ToString());
				Assert.Fail("Exception: " + ex.ToString() + "\n\r" + ex.StackTrace.ToString());
			}

		}

		#region Actions using MedicalConsole and ImageDisplay classes

		[Test]
		public void AirwayActionSAPSSerialization()
		{
			// Creates CacComputer which rigs up ToolTip, which needs to run non-MTA in a separate thread.
			try
			{
				// A fresh runner is made each time. The whole test body runs inside the delegate
				// on the runner's thread, and any exception that comes back from RunInSTA reaches
				// the outer catch.
				runner = new CrossThreadTestRunner();
				runner.RunInSTA(delegate ()
				{
					Console.WriteLine("OutputSerializationTest.AirwayActionSAPSSerialization()");
					AirwayActionSAPS ta = new AirwayActionSAPS();

					String a = ta.getAttributes();
					ta.UnPackAttributes(a);
					String b = ta.getAttributes();

					Console.WriteLine(a + " == \n\r" + b);
					Assert.AreEqual(a, b);

					// Twenty-one fields mixing 0, 1 and -1, ending in a trailing separator. They
					// must round-trip exactly.
					String c = "0;0;0;0;0;1;0;1;0;0;1;1;-1;-1;-1;-1;-1;-1;0;-1;-1;";
					ta.UnPackAttributes(c);
					String d = ta.getAttributes();

					Console.WriteLine(c + " == \n\r" + d);
					Assert.AreEqual(c, d);

					// Compared with the accepted string, field two goes from 0 to 2 and the last
					// two fields go from -1;-1 to 0;1. The test expects the output not to match.
					c = "0;2;0;0;0;1;0;1;0;0;1;1;-1;-1;-1;-1;-1;-1;0;0;1;";
					ta.UnPackAttributes(c);
					d = ta.getAttributes();

					Console.WriteLine(c + " != \n\r" + d);
					Assert.AreNotEqual(c, d);
				});
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.StackTrace.ToString());
				Assert.Fail("Exception: " + ex.ToString() + "\n\r" + ex.StackTrace.ToString());
			}
		}

		[Test]
		public void ConvulsionsActionSerialization()
		{
			try
			{
				Console.WriteLine("OutputSerializationTest.ConvulsionsActionSerialization()");
				ConvulsionsAction ta = new ConvulsionsAction();

				//default DOC type=\"INT\" name=\"Current convulsion type\" value=\"0\" 
				String a = ta.getAttributes();
				ta.UnPackAttributes(a);
				String b = ta.getAttributes();

				Console.WriteLine(a + " == \n\r" + b);
				Assert.AreEqual(a, b);

				// Same single entry as the default noted above, but with value 1 instead of 0. It
				// must come back exactly, with its trailing space.
				String c = "DOC type=\"INT\" name=\"Current convulsion type\" value=\"1\" ";
				ta.UnPackAttributes(c);
				String d = ta.getAttributes();

				Console.WriteLine(c + " == \n\r" + d);
				Assert.AreEqual(c, d);

			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.StackTrace.ToString());
				Assert.Fail("Exception: " + ex.ToString() + "\n\r" + ex.StackTrace.ToString());
			}

		}

		#endregion
	}
}
