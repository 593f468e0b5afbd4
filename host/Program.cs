// The start: does the Android host's part for the app (creates MainActivity, runs the main loop) and reads the user's touches from stdin.
namespace Host
{
	static class Program
	{
		static void Main () => new Touch (System.Console.In, System.Console.Out).RunAll ();
	}
}
