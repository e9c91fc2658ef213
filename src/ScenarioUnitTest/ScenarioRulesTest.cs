/*
 * Tests, with NUnit, the editor's frame creation and links, media listing and copying, and
 * parameter and field parsing. SetUp resets the command-line arguments, the editor and the
 * scenario version before each test, because CommandLineArgs, RuntimeModeController and
 * ScenEdit.Instance are static and the last one set is in force for every test after.
 */
using System;
using System.IO;
using NUnit.Framework;
using SimMan;

namespace ScenarioUnitTest
{
	/// <summary>
	/// The editor's and the actions' rules that the other fixtures leave out.
	/// </summary>
	[TestFixture]
	public class ScenarioRulesTest
	{
		private ScenEdit scenEdit;

		[SetUp]
		public void SetUp()
		{
			// DisableMyDocuments puts ScenarioDir, and so the media copies, under the test
			// assembly's folder.
			new CommandLineArgs(new string[] { "DisableMyDocuments=true" });
			scenEdit = new ScenEdit(null);
			// Version 4.1 lets createFrame run and selects the version 4 field sets.
			scenEdit.setLoadedScenarioCodeGenVersionString("4.1");
		}

		#region editor

		[Test]
		public void FrameRefusedWithoutVersion()
		{
			// The new editor also becomes ScenEdit.Instance.
			Assert.Throws<InvalidOperationException>(delegate { new ScenEdit(null).createFrame("TestFrame", 0, 0); });
		}

		[Test]
		public void DiagramLeftOutWhenDisabled()
		{
			Assert.AreNotEqual(null, scenEdit.createFrame("TestFrame1", 0, 0).Parent);

			// The whole argument set is replaced, so DisableMyDocuments is given again to keep the
			// scenario folder where SetUp put it.
			new CommandLineArgs(new string[] { "DisableDiagram=true", "DisableMyDocuments=true" });
			ScenEdit withoutDiagram = new ScenEdit(null);
			withoutDiagram.setLoadedScenarioCodeGenVersionString("4.1");
			Assert.AreEqual(null, withoutDiagram.createFrame("TestFrame2", 0, 0).Parent);
		}

		[Test]
		public void MissingLinkFoundThenLinked()
		{
			FrameIconComponent frame1 = scenEdit.createFrame("TestFrame1", 0, 0);
			frame1.addOutput();
			Assert.IsTrue(frame1.IsAnyLinksMissing());

			frame1.setOutputLink(0, scenEdit.createFrame("TestFrame2", 0, 0));
			Assert.IsFalse(frame1.IsAnyLinksMissing());
		}

		[Test]
		public void XRayListedApartFromMedia()
		{
			FrameIconComponent frame1 = scenEdit.createFrame("TestFrame1", 0, 0);
			frame1.AddItemToActions("Media", "MediaAction", "", "photo.gif;0;Photo;0;*chest.png;1;Chest;1;*");

			Assert.AreEqual("photo.gif;0;Photo;0;*", frame1.getUsedMediaFiles());
			Assert.AreEqual("chest.png;1;Chest;1;*", frame1.getUsedXRays());
		}

		[Test]
		public void MediaFileLandsInScenarioMediaFolder()
		{
			string source = Path.GetTempFileName();
			string copy = Path.Combine(Params.ScenarioMediaDir, Path.GetFileName(source));
			// UnPackAttributes copies through ScenEdit.Instance, the editor built in SetUp.
			MediaAction ta = new MediaAction();

			File.WriteAllText(source, "old");
			ta.UnPackAttributes("scan.gif;1;Scan;0;" + source + "*");
			Assert.AreEqual("old", File.ReadAllText(copy));

			// a newer file replaces the older copy
			File.WriteAllText(source, "new");
			ta.UnPackAttributes("scan.gif;1;Scan;0;" + source + "*");
			Assert.AreEqual("new", File.ReadAllText(copy));
			File.Delete(source);
		}

		#endregion editor

		#region actions

		[Test]
		public void ParameterParseErrorAndUnknownName()
		{
			ConvulsionsAction ta = new ConvulsionsAction();

			ta.UnPackAttributes("DOC type=\"INT\" name=\"Unknown\" value=\"2\" ;DOC type=\"INT\" name=\"Current convulsion type\" value=\"1\" ");
			// The unknown name is skipped, leaving only the declared parameter in the output.
			Assert.AreEqual("DOC type=\"INT\" name=\"Current convulsion type\" value=\"1\" ", ta.getAttributes());

			FormatException ex = Assert.Throws<FormatException>(delegate { ta.UnPackAttributes("DOC type=\"INT\" name=\"Current convulsion type\" value=\"x\" "); });
			// The message shows the type as declared, "int", not the "INT" in the text.
			Assert.AreEqual("unknown parameter 'Current convulsion type' (got 'x', expected 'int')", ex.Message);
		}

		[Test]
		public void TorsoMotionInOlderScenario()
		{
			try
			{
				RuntimeModeController.SetScenarioVersion(3, 0);
				TorsoMotionAction ta = new TorsoMotionAction();

				// Version 3 gives the two double fields, written back with round-trip formatting.
				ta.UnPackAttributes("1.5;-2");
				Assert.AreEqual("1.5;-2", ta.getAttributes());

				FormatException ex = Assert.Throws<FormatException>(delegate { ta.UnPackAttributes("0"); });
				// With a single piece the y field reads "", which does not parse as a double.
				Assert.AreEqual("unknown parameter 'Point.y' (got '', expected 'double')", ex.Message);
			}
			finally
			{
				// The version is static, so it is restored for the tests that follow.
				RuntimeModeController.SetScenarioVersion(4, 1);
			}
		}

		#endregion actions
	}
}
