// Working replacement for the app's web service: starts it on PILOT_SERVICE_URL (default http://127.0.0.1:5080) with data.json and runs until Ctrl+C.
using System;
using System.IO;

namespace PilotService
{
	static class Program
	{
		static void Main()
		{
			string url = Environment.GetEnvironmentVariable("PILOT_SERVICE_URL");
			if (string.IsNullOrEmpty(url))
				url = Server.DefaultUrl;
			using (var server = Server.Start(url, Path.Combine(AppContext.BaseDirectory, "data.json"))) {
				Console.WriteLine($"PilotService listening on {url.TrimEnd('/')} (service base {url.TrimEnd('/')}/PilotService.svc/); Ctrl+C stops it.");
				server.WaitForShutdown();
			}
		}
	}
}
