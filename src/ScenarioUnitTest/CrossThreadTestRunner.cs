using System;
using System.Threading;

namespace ScenarioUnitTest
{
	/// <summary>
	/// Runs test code on a single-threaded-apartment thread, as windows and controls want, and
	/// throws again on the caller's thread what that code threw, so a failed assertion fails the test.
	/// </summary>
	public class CrossThreadTestRunner
	{
		public void RunInSTA(ThreadStart userDelegate)
		{
			Exception lastException = null;
			Thread thread = new Thread(delegate ()
			{
				try
				{
					userDelegate();
				}
				catch (Exception ex)
				{
					lastException = ex;
				}
			});
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			thread.Join();
			if (lastException != null)
			{
				throw lastException;
			}
		}
	}
}
