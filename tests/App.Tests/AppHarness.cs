// Test harness: the app as the host runs it (Host.Touch), against the in-process service, in a fresh $HOME.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Newtonsoft.Json.Linq;
using Plugin.Fingerprint;
using Plugin.Geolocator;
using Plugin.Media;
using VelsaTix;
using Xamarin.Forms;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

namespace VelsaTix.Tests
{
	/// <summary>
	/// One harness per test, and tests never run in parallel (see the assembly attribute): it sets
	/// the process-wide $HOME, Console.Out, host answers and App statics.
	/// </summary>
	public sealed class AppHarness : IDisposable
	{
		// Alert answers, in order (a button's text); an alert with none left is dismissed.
		public readonly Queue<string> Answers = new Queue<string> ();
		public readonly StringWriter Out = new StringWriter ();
		// What the service printed (LOGIN, DEVICE, 403, OUTBOX… lines).
		public readonly StringWriter ServiceLog = new StringWriter ();
		public readonly string Home, Url, DataPath, SettingsPath;
		readonly TextWriter console = Console.Out;
		public Host.Touch Touch { get; private set; }
		public PilotService.Server Service { get; private set; }

		// editData changes the service's seed data (a copy of data.json) before it starts.
		public AppHarness (Action<JObject> editData = null, bool start = true)
		{
			Home = Directory.CreateTempSubdirectory ("velsatix-test-").FullName;
			// Port 0 lets the system pick a free loopback port; the listener is stopped again so
			// the service can bind that port.
			var listener = new TcpListener (IPAddress.Loopback, 0);
			listener.Start ();
			Url = "http://127.0.0.1:" + ((IPEndPoint) listener.LocalEndpoint).Port;
			listener.Stop ();
			var data = JObject.Parse (File.ReadAllText (Path.Combine (AppContext.BaseDirectory, "data.json")));
			editData?.Invoke (data);
			DataPath = Path.Combine (Home, "data.json");
			File.WriteAllText (DataPath, data.ToString ());
			SettingsPath = Path.Combine (Home, "settings.json");
			// The local settings name port 5080; this copy is rewritten to point at this harness's
			// port instead.
			File.WriteAllText (SettingsPath, File.ReadAllText (Path.Combine (AppContext.BaseDirectory, "settings.local.json"))
				.Replace ("http://127.0.0.1:5080", Url));
			Environment.SetEnvironmentVariable ("HOME", Home);
			Environment.SetEnvironmentVariable ("VELSATIX_SETTINGS", SettingsPath);
			// The service prints to Console, so its lines land in ServiceLog; Synchronized keeps
			// writes from several threads whole.
			Console.SetOut (TextWriter.Synchronized (ServiceLog));
			CrossFingerprint.HostAnswer = "none";
			CrossMedia.HostPhotoPath = null;
			CrossGeolocator.HostPosition = null;
			StartService ();
			if (start)
				Start ();
		}

		// A (later) start of the app: statics as in a new process, data in $HOME kept.
		public void Start ()
		{
			App.IsUserLoggedIn = false;
			App.User = null;
			App.authManager = null;
			App.sessionManager = null;
			App.mainPage = null;
			// Cleared so that the new Host.Touch builds a fresh App rather than reusing the last
			// one.
			Application.Current = null;
			ConfigManager.Clean ();
			Touch = new Host.Touch (new AnswerReader (Answers), Out);
			Touch.Start ();
		}

		// Runs touches; returns what they printed (alerts, OPEN lines, show output).
		public string Run (params string [] lines)
		{
			// Out keeps everything printed so far; only what these touches add is returned.
			int from = Out.GetStringBuilder ().Length;
			foreach (var line in lines)
				Touch.Run (line);
			return Out.ToString ().Substring (from);
		}

		public string Show () => Run ("show");

		public string SignIn (string user, string password) =>
			Run ("type usernameEntry " + user, "type passwordEntry " + password, "tap loginButton");

		/// <summary>
		/// ??= leaves a running service alone, so a second call starts nothing new.
		/// </summary>
		public void StartService () => Service ??= PilotService.Server.Start (Url, DataPath);

		public void StopService ()
		{
			Service?.Dispose ();
			Service = null;
		}

		public void Dispose ()
		{
			StopService ();
			Console.SetOut (console);
			FormsHost.Alert = null;
			FormsHost.OpenUri = null;
			Application.Current = null;
			App.IsUserLoggedIn = false;
			App.User = null;
			ConfigManager.Clean ();
			// A delete that fails with IOException is ignored and leaves the folder behind.
			try { Directory.Delete (Home, true); } catch (IOException) { }
		}

		sealed class AnswerReader : TextReader
		{
			readonly Queue<string> answers;
			public AnswerReader (Queue<string> answers) => this.answers = answers;
			public override string ReadLine () => answers.Count > 0 ? answers.Dequeue () : null;
		}
	}
}
