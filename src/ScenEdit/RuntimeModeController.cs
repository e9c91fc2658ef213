namespace SimMan
{
	/// <summary>
	/// Keeps the version of the loaded scenario, which decides how some actions read and write
	/// their attributes.
	/// </summary>
	public static class RuntimeModeController
	{
		private static int scenarioVersionMajor;
		private static int scenarioVersionMinor;

		public static void SetScenarioVersion(int major, int minor)
		{
			scenarioVersionMajor = major;
			scenarioVersionMinor = minor;
		}

		public static int CurrentScenarioVersionMajor()
		{
			return scenarioVersionMajor;
		}

		public static int CurrentScenarioVersionMinor()
		{
			return scenarioVersionMinor;
		}

		/// <summary>
		/// True from scenario version 4 on, false for older scenarios.
		/// </summary>
		public static bool IsSimManMode()
		{
			return scenarioVersionMajor >= 4;
		}
	}
}
