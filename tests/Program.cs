using System.Threading;
using Xunit.Runner.InProc.SystemConsole;

namespace EZGL2D.Tests
{
	/// <summary>
	/// The test program's start, xunit's console runner. When the run ends, the runner has a thread
	/// pool thread start a timer; under Mono, exiting while that timer is being made sometimes aborts
	/// the process (SIGABRT) after the tests passed, so Main waits a moment before it returns.
	/// </summary>
	static class Program
	{
		public static int Main(string[] args)
		{
			int result = ConsoleRunner.Run(args).GetAwaiter().GetResult();
			Thread.Sleep(200);
			return result;
		}
	}
}
