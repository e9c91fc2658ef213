/*
 * NUnit fixture that drives the scenario editor's frame icons. Fixture setup sets the scenario
 * version, then builds one ScenEdit and two frames on an STA thread. The tests then use frame1
 * directly from the test thread. FrameOutputTests adds ten outputs, removes ten, and checks that
 * the counter returns to where it started. FrameAddActionTest writes an empty file, packs it into
 * a MediaAction, adds that action to frame1, and checks the frame's media and x-ray lists. SetUp
 * and TearDown do nothing, so frame1 and any action added to it persist across every test in the
 * fixture.
 */
using System;
using System.Windows.Forms;
using NUnit.Framework;
using System.IO;
using ScenarioUnitTest;
using SimMan;


namespace ScenarioUnitTest
{
	/// <summary>
	/// Tests the various ScenarioDiagram- classes
	/// </summary>
	[TestFixture]
	public class ScenarioDiagramTest
	{
		#region variables

		/// <summary>
		/// Created once per fixture inside the STA delegate and never rebuilt, so both frames
		/// belong to this single editor.
		/// </summary>
		private ScenEdit scenEdit;
		private FrameIconComponent frame1;
		private FrameIconComponent frame2;

		/// <summary>
		/// Kept as a field so the editor and frames are created on its STA thread rather than on
		/// the NUnit thread.
		/// </summary>
		private CrossThreadTestRunner runner;
		#endregion variables

		#region functions
		#region setup

		[TestFixtureSetUp]
		public void TestFixtureSetUp()
		{
			try
			{
				System.Console.WriteLine("ScenarioDiagramTest.TestFixtureSetUp");

				// Runs before the editor exists, so the version is already in place when ScenEdit
				// and its frames are constructed.
				RuntimeModeController.SetScenarioVersion(4, 1);

				Console.WriteLine("Are we running SimMan mode? " + (RuntimeModeController.IsSimManMode() ? "Yes" : "No"));
				Console.WriteLine("CurrentScenarioVersion: " + RuntimeModeController.CurrentScenarioVersionMajor() + "." + RuntimeModeController.CurrentScenarioVersionMinor());

                var args = new CommandLineArgs(new string[] { "DisableMyDocuments=true" });

				// Create the scenario editor and test frames on an STA thread.
				this.runner = new CrossThreadTestRunner();

				// Windows Forms objects need a single-threaded apartment, so construction runs
				// here; the fields assigned inside are read later on the test thread.
				this.runner.RunInSTA(delegate
				                     	{
				                     		this.scenEdit = new ScenEdit(null);

				                     		// set the scenario version by hand (you cant create a frame without it)
				                     		this.scenEdit.setLoadedScenarioCodeGenVersionString("4.1-SimMan");

				                     		// Both frames sit at position 0,0; only frame1 is used
				                     		// by the tests.
				                     		this.frame1 = this.scenEdit.createFrame("TestFrame1", 0, 0);
				                     		this.frame2 = this.scenEdit.createFrame("TestFrame2", 0, 0);
				                     	});
			}
			catch (Exception ex)
			{
				// Any setup exception fails the fixture, but only the stack trace is reported, not
				// the message.
				System.Console.WriteLine(ex.StackTrace.ToString());
				Assert.Fail(ex.StackTrace.ToString());
			}
		}

		[TestFixtureTearDown]
		public void TestFixtureTearDown()
		{
			System.Console.WriteLine("ScenarioDiagramTest.TestFixtureTearDown");
		}

		[SetUp]
		public void SetUp()
		{
			// --- no setup
		}

		[TearDown]
		public void TearDown()
		{
			// no teardown
		}
		#endregion setup

        [Test]
        public void FrameOutputTests()
        {
            try
            {
                System.Console.WriteLine("FrameTests");

                Assert.AreNotEqual(frame1, null);

                // count its output
                int startValue = frame1.getOutputCounter();

                // try to add output
                for (int i = 0; i < 10; i++)
                {
                    frame1.addOutput();
                }
                // For example, a start value of 2 should read 12 here.
                System.Console.WriteLine((startValue + 10) + " == \n\r" + frame1.getOutputCounter());

                // check output counter
                Assert.AreEqual(startValue + 10, frame1.getOutputCounter());

                for (int i = 0; i < 10; i++) {
                    // Each call undoes one addOutput, so ten calls should bring the count back to
                    // the start value.
                    frame1.decOutputCounter();
                }
                System.Console.WriteLine(startValue + " == \n\r" + frame1.getOutputCounter());

                Assert.AreEqual(startValue, frame1.getOutputCounter());

                // check for missing links
                Assert.AreEqual(frame1.IsAnyLinksMissing(), false);



            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.StackTrace.ToString());
                // Unlike fixture setup, this includes the exception text as well as the trace.
                Assert.Fail("Exception: " + ex.ToString() + "\n\r" + ex.StackTrace.ToString());
            }
        }

        [Test]
        public void FrameAddActionTest()
        {
            // create media action
            MediaAction c = new MediaAction();


            System.Console.WriteLine("Create temporary file");
            // create temporary media action file (bypass the save file dialog)
            string radiologyDir = System.IO.Path.GetFullPath(Params.RADIOLOGY_DIR);
            if (!Directory.Exists(radiologyDir))
            {
                Directory.CreateDirectory(radiologyDir);
            }

            // Plain concatenation, so this relies on the full directory path ending with a
            // separator.
            string fileName = radiologyDir + "biohazard2.gif";
            Directory.SetCurrentDirectory(Params.CodeBase);
            // Creates or truncates an empty file and closes it at once, so no open handle is left
            // on it.
            File.CreateText(fileName).Close();



            System.Console.WriteLine("Add the temp file to the MediaAction");
            // add the image name to the media action
            string item = "biohazard2.gif;0;Radiology 1;0;" + fileName + "*";        
            // The packed form is semicolon-separated fields ending with the absolute file path and
            // a '*' terminator.
            c.UnPackAttributes(item);

            System.Console.WriteLine("Add media action to frame1");
            // add the media action to the frame
            Assert.AreEqual(frame1.AddItemToActions(c.Name, c.getIdentification(), c.getAssociatedCode(), c.getAttributes()), 1);

            System.Console.WriteLine("Check used media files");
            // check media list
            Assert.AreEqual(frame1.getUsedMediaFiles(), "biohazard2.gif;0;Radiology 1;0;*");

            System.Console.WriteLine("Check used xrays");
            // check the xray list is empty
            Assert.AreEqual(frame1.getUsedXRays(), null);
        }



		#endregion functions
	}
}
