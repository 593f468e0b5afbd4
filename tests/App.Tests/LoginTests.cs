// Tests of the sign-in, account and session jobs through the host's touches, and the rules they rest on.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using Plugin.Fingerprint;
using PushNotification.Plugin;
using VelsaTix.Data;
using VelsaTix.Helpers;
using Xamarin.Forms;
using Xunit;

namespace VelsaTix.Tests
{
	public class LoginTests
	{
		/// <summary>
		/// Lowercase hex SHA-1 of the UTF-8 password; the tests check that stored files never
		/// contain it.
		/// </summary>
		static string Hash (string password) => Convert.ToHexStringLower (System.Security.Cryptography.SHA1.HashData (Encoding.UTF8.GetBytes (password)));

		static JObject Account (AppHarness h) => JObject.Parse (File.ReadAllText (Path.Combine (h.Home, "account.json")));

		static string Post (AppHarness h, string method, object body)
		{
			using var client = new HttpClient ();
			var request = new HttpRequestMessage (HttpMethod.Post, h.Url + "/PilotService.svc/" + method) {
				Content = new StringContent (JObject.FromObject (body).ToString (), Encoding.UTF8, "application/json")
			};
			var response = client.Send (request);
			// A response that is not OK comes back as its status code only, e.g. "403".
			return response.StatusCode == HttpStatusCode.OK ? response.Content.ReadAsStringAsync ().Result : ((int) response.StatusCode).ToString ();
		}

		// the start reaches LoginMenu through MainActivity, App and LoginMenu's XAML.
		[Fact]
		public void StartShowsLoginMenu ()
		{
			using var h = new AppHarness ();
			var page = h.Show ();
			Assert.Contains ("PAGE LoginMenu", page);
			Assert.Contains ("CustomEntry usernameEntry", page);
			Assert.Contains ("CustomEntry passwordEntry", page);
			Assert.Contains ("Button loginButton \"Sign In\"", page);
		}

		// the API version check asks for an upgrade; the store opens and the app ends, unless the user declines.
		[Theory]
		[InlineData ("ApiMinimum", "ALERT Update Required", "Install Update", true)]
		[InlineData ("ApiCurrent", "ALERT Update Available", "Yes", true)]
		[InlineData ("ApiCurrent", "ALERT Update Available", "No", false)]
		public void VersionCheckAsksForUpgrade (string field, string alert, string answer, bool opens)
		{
			using var h = new AppHarness (data => data [field] = "9.0", start: false);
			// The host skips this comment and the blank answer, so the third answer is the one the
			// alert gets.
			h.Answers.Enqueue ("# comments and blank lines are no answers");
			h.Answers.Enqueue ("");
			h.Answers.Enqueue (answer);
			h.Start ();
			Assert.Contains (alert, h.Out.ToString ());
			Assert.Equal (opens, h.Out.ToString ().Contains ("OPEN https://play.google.example/store/apps/details?id=com.velsatix.mycopilot"));
			// Finished means the app ended after opening the store; when the user declines, it
			// keeps running.
			Assert.Equal (opens, h.Touch.Finished);
		}

		// with the service down the app starts offline (no stored account: it can't sign in).
		[Fact]
		public void StartWithServiceDownIsOffline ()
		{
			using var h = new AppHarness (start: false);
			h.StopService ();
			h.Start ();
			Assert.True (ConfigManager.Instance.Offline);
			h.Answers.Enqueue ("OK");
			Assert.Contains ("ALERT Error | Site is currently offline.", h.SignIn ("jane.pilot@velsatix.example", "copilot1"));
		}

		// online sign-in: messages, the stored account (password encrypted), the offline card replaced, kept, removed.
		[Fact]
		public void OnlineSignIn ()
		{
			using var h = new AppHarness ();
			Assert.Contains ("messageLabel \"password is required\"", h.Run ("tap loginButton", "show"));
			Assert.Contains ("messageLabel \"username is required\"", h.Run ("type passwordEntry copilot1", "tap loginButton", "show"));
			Assert.Contains ("messageLabel \"Login failed: Invalid user name or password.\"", h.SignIn ("jane.pilot@velsatix.example", "wrong") + h.Show ());
			Assert.Contains ("PAGE MainMenu", h.SignIn ("jane.pilot@velsatix.example", "copilot1") + h.Show ());
			var hash = Hash ("copilot1");
			var account = Account (h);
			Assert.Equal ("jane.pilot@velsatix.example", (string) account ["UserName"]);
			Assert.DoesNotContain (hash, account.ToString ());
			Assert.Equal ("1001", (string) account ["OfflineCardKey"]);
			Assert.NotEmpty ((string) account ["OfflineCardImage"]);

			// the device holds card 1001: the service says keep (what the device holds stays)
			ConfigManager.Instance.PersistOfflineCardImage = "held";
			ConfigManager.Instance.StoreAccount ();
			h.Start ();
			Assert.Contains ("PAGE MainMenu", h.SignIn ("jane.pilot@velsatix.example", "copilot1") + h.Show ());
			Assert.Equal ("held", (string) Account (h) ["OfflineCardImage"]);

			// the user's offline card is gone: remove
			h.StopService ();
			// The service is stopped first, so its restart reads the edited seed data.
			File.WriteAllText (h.DataPath, File.ReadAllText (h.DataPath).Replace ("\"OfflineCardOrder\": \"1001\"", "\"OfflineCardOrder\": \"\""));
			h.StartService ();
			h.Start ();
			Assert.Contains ("PAGE MainMenu", h.SignIn ("jane.pilot@velsatix.example", "copilot1") + h.Show ());
			Assert.Equal ("", (string) Account (h) ["OfflineCardImage"]);
			Assert.Equal ("", (string) Account (h) ["OfflineCardKey"]);
		}

		// service down, the stored offline-allowed account with its card signs in; wrong credentials don't.
		[Fact]
		public void OfflineSignIn ()
		{
			using var h = new AppHarness ();
			h.SignIn ("jane.pilot@velsatix.example", "copilot1");
			h.StopService ();
			h.Start ();
			Assert.Contains ("messageLabel \"Login failed.\"", h.SignIn ("jane.pilot@velsatix.example", "wrong") + h.Show ());
			// The user name in other letter case still matches the stored account offline.
			var page = h.SignIn ("Jane.Pilot@VelsaTix.example", "copilot1") + h.Show ();
			Assert.Contains ("PAGE MainMenu", page);
			Assert.Contains ("0: Saved Card", page);
		}

		// the host's phone lines before the start (after comments too), the password stored for fingerprint sign-in at sign-in, used at a later start, cleared in Settings.
		[Fact]
		public void FingerprintSignIn ()
		{
			using var h = new AppHarness (start: false);
			var early = new StringWriter ();	// the host's start: the phone's lines may follow a comment
			// A separate host run with its own reader: the phone's "fingerprint ok" comes after a
			// comment and a blank line and must still count.
			new Host.Touch (new StringReader ("# a phone with a sensor\n\nfingerprint ok\ntype usernameEntry jane.pilot@velsatix.example\ntype passwordEntry x\nshow\n"), early).RunAll ();
			// The fingerprint icon shows only once the phone has reported a sensor.
			Assert.Contains ("loginFinger icon_fingerprint.png\n", early.ToString ().Replace ("\r", ""));
			h.Start ();
			Assert.Contains ("messageLabel \"fingerprint login will be enabled\"",
				h.Run ("type usernameEntry jane.pilot@velsatix.example", "type passwordEntry copilot1", "tap loginFinger", "show"));
			Assert.Contains ("PAGE MainMenu", h.Run ("tap loginButton", "show"));
			// The stored password sits in shared_prefs under App.AppName; its SHA-1 hex must not
			// appear there.
			Assert.DoesNotContain (Hash ("copilot1"), File.ReadAllText (Path.Combine (h.Home, "shared_prefs", App.AppName + ".fingerprint.xml")));

			h.Start ();
			// No sign-in touches here: this start signs in with the stored fingerprint password,
			// so MainMenu shows straight away.
			var settings = h.Run ("show", "item MainMenuView 3", "show");
			Assert.Contains ("PAGE MainMenu", settings);
			Assert.Contains ("Button ClearFingerPrintButton \"Clear Stored Fingerprint\"\n", settings.Replace ("\r", ""));
			h.Answers.Enqueue ("Ok");
			// Two spaces after ALERT mean an empty title.
			Assert.Contains ("ALERT  | Stored Credentials have been cleared", h.Run ("tap ClearFingerPrintButton"));

			h.Start ();
			// With the credentials cleared, a start no longer signs in by itself.
			Assert.Contains ("PAGE LoginMenu", h.Show ());
		}

		// the forgotten-password page asks for an e-mail, then the service mails a reset link.
		[Fact]
		public void PasswordReset ()
		{
			using var h = new AppHarness ();
			Assert.Contains ("PAGE PasswordReset", h.Run ("tap forgotPassword", "show"));
			h.Answers.Enqueue ("OK");
			// A blank user name entry counts as no e-mail and gets the alert.
			Assert.Contains ("ALERT  | Enter Email. | OK", h.Run ("type usernameEntry  ", "tap resetButton"));
			h.Answers.Enqueue ("OK");
			Assert.Contains ("Email sent", h.Run ("type usernameEntry jane.pilot@velsatix.example", "tap resetButton"));
			Assert.Contains ("PAGE LoginMenu", h.Show ());
			Assert.Contains (h.Service.Outbox, l => l.StartsWith ("EMAIL to jane.pilot@velsatix.example: ") && l.Contains ("mycopilotapp://passwordreset?id="));
		}

		// the mailed link opens PasswordChange; the new password then signs in.
		[Fact]
		public void PasswordChangeLink ()
		{
			using var h = new AppHarness ();
			Post (h, "PasswordResetRequest", new { email = "jane.pilot@velsatix.example" });
			// The last outbox line is the reset mail just sent; only its mycopilotapp link is
			// kept.
			var link = Regex.Match (h.Service.Outbox.Last (), @"mycopilotapp://\S+").Value;
			Assert.Contains ("PAGE PasswordChange", h.Run ("link " + link, "show"));
			Assert.Contains ("\"Passwords must match!\"", h.Run ("type passwordEntry new-secret", "type passwordEntry2 other", "tap resetButton", "show"));
			Assert.Contains ("\"Password can not be empty!\"", h.Run ("type passwordEntry ", "type passwordEntry2 ", "tap resetButton", "show"));
			h.Answers.Enqueue ("OK");
			Assert.Contains ("ALERT  | Password Updated | OK", h.Run ("type passwordEntry new-secret", "type passwordEntry2 new-secret", "tap resetButton"));
			// After the change the old password is refused.
			Assert.Contains ("messageLabel \"Login failed: ", h.SignIn ("jane.pilot@velsatix.example", "copilot1") + h.Show ());
			Assert.Contains ("PAGE MainMenu", h.SignIn ("jane.pilot@velsatix.example", "new-secret") + h.Show ());
		}

		// a release link opens ReleaseInfo, signed in or not.
		[Fact]
		public void ReleaseLink ()
		{
			using var h = new AppHarness ();
			// not signed in: the page opens over LoginMenu, but the service refuses its data (no token)
			h.Answers.Enqueue ("OK");
			var page = h.Run ("link mycopilotapp://release?id=501", "show");
			Assert.Contains ("ALERT Error | An error occured opening this transaction", page);
			Assert.Contains ("PAGE ReleaseInfo", page);
			Assert.Contains ("PAGE LoginMenu", h.Run ("back", "show"));
			h.SignIn ("jane.pilot@velsatix.example", "copilot1");
			page = h.Run ("link mycopilotapp://release?id=501", "show");
			Assert.Contains ("PAGE ReleaseInfo", page);
			Assert.Contains ("RL-24501", page);
		}

		// the logo tap switches to the test service base, and the mode is kept for the next start.
		[Fact]
		public void LogoTapTogglesTestMode ()
		{
			using var h = new AppHarness (start: false);
			var settings = JObject.Parse (File.ReadAllText (h.SettingsPath));
			// An endpoint where no service answers, so the app starts offline.
			settings ["PilotServiceBase"] = "http://127.0.0.1:9/PilotService.svc/";
			File.WriteAllText (h.SettingsPath, settings.ToString ());
			h.Start ();
			Assert.True (ConfigManager.Instance.Offline);
			h.Run ("tap logoImage");
			Assert.True (ConfigManager.Instance.IsTest);
			// The test base comes from the settings copy, whose URL the harness rewrote to its own
			// service.
			Assert.Equal (h.Url + "/PilotService.svc/", ConfigManager.Instance.PilotServiceEndpoint);
			// IsTest is stored in account.json, which is what carries test mode into the next
			// start.
			Assert.True ((bool) Account (h) ["IsTest"]);

			h.Start ();
			Assert.True (ConfigManager.Instance.IsTest);
			Assert.False (ConfigManager.Instance.Offline);
			Assert.Contains ("PAGE MainMenu", h.SignIn ("jane.pilot@velsatix.example", "copilot1") + h.Show ());
		}

		// Settings shows the manifest's version name and code and the API version; sign-out asks, then LoginMenu.
		[Fact]
		public void SettingsVersionAndSignOut ()
		{
			using var h = new AppHarness ();
			h.SignIn ("jane.pilot@velsatix.example", "copilot1");
			// show prints a newline inside a label's text as \n.
			Assert.Contains ("\\nv2.4.1 (241) APIVersion: 2.4\"", h.Run ("item MainMenuView 3", "show"));
			h.Answers.Enqueue ("No");
			Assert.Contains ("ALERT  | Are you sure you want to sign out? | Yes, No", h.Run ("tap signOutButton"));
			Assert.Contains ("PAGE Settings", h.Show ());
			h.Answers.Enqueue ("Yes");
			h.Run ("tap signOutButton");
			Assert.Contains ("PAGE LoginMenu", h.Show ());
			Assert.False (App.IsUserLoggedIn);
		}

		// the session cookie is kept, the auth header works, resume refreshes the token, a 403 signs out.
		[Fact]
		public void Session ()
		{
			using var h = new AppHarness ();
			h.SignIn ("jane.pilot@velsatix.example", "copilot1");
			// what every request carries: the session cookie and the token
			var client = new WebClient ();
			// addRequestHeaders is private and static, so it is reached by reflection; it fills
			// the given client's headers.
			typeof (RequestHelper).GetMethod ("addRequestHeaders", BindingFlags.NonPublic | BindingFlags.Static).Invoke (null, new object [] { client });
			Assert.StartsWith ("PilotSession=", client.Headers ["Cookie"]);
			// The token is 32 lowercase hex digits in angle brackets right after "Bearer", with no
			// space.
			Assert.Matches ("^Bearer<[0-9a-f]{32}>$", client.Headers ["Authorization"]);
			Assert.Contains ("1: Reservations | 3", h.Show ());
			var header = App.authManager.AuthorizationHeader;
			// A sleep followed by a resume must fetch a new token.
			h.Run ("sleep", "resume");
			Assert.NotEqual (header, App.authManager.AuthorizationHeader);
			Assert.Contains ("PAGE Releases", h.Run ("item MainMenuView 1", "show"));

			h.StopService ();
			h.StartService ();
			// the service restarted: the token is unknown; MainMenu's count is refused
			h.Run ("back");
			Assert.Contains ("403 GetReleasesCount", h.ServiceLog.ToString ());
			Assert.Contains ("PAGE LoginMenu", h.Show ());
			Assert.False (App.IsUserLoggedIn);
		}

		// the push token reaches RegisterDeviceToken; a failed registration is logged.
		[Fact]
		public void PushRegistration ()
		{
			using var h = new AppHarness ();
			h.SignIn ("jane.pilot@velsatix.example", "copilot1");
			// The DEVICE line carries the user, the platform and the host's push token.
			Assert.Contains ("DEVICE jpilot Android " + CrossPushNotification.HostToken, h.ServiceLog.ToString ());

			// the push service hands a new token when the session has ended: refused, logged, signed out
			h.StopService ();
			h.StartService ();
			// After the restart the session is unknown, so the registration is refused and its
			// error reaches the service's LOG outbox.
			MainLoop.Run (() => CrossPushNotification.Current.Register ());
			Assert.Contains (h.Service.Outbox, l => l.StartsWith ("LOG Error Copilot RequestHelper.RegisterDeviceToken: Error registering Android device token: [" + CrossPushNotification.HostToken + "]"));
		}

		// LogData sends notes to LogInfo in test mode only (errors always: see the push test above).
		[Fact]
		public void LogDataReachesLogInfo ()
		{
			using var h = new AppHarness ();
			h.SignIn ("jane.pilot@velsatix.example", "copilot1");
			// Outside test mode no notes are sent.
			Assert.DoesNotContain (h.Service.Outbox, l => l.StartsWith ("LOG Note"));
			h.Start ();
			// The logo tap turns on test mode before this sign-in.
			h.Run ("tap logoImage");
			h.SignIn ("jane.pilot@velsatix.example", "copilot1");
			Assert.Contains ("LOG Note Copilot LoginMenu.Xaml.AreCredentialsCorrect: Call to register device.", h.Service.Outbox);
			Assert.Contains (h.Service.Outbox, l => l.StartsWith ("LOG Note Copilot RequestHelper.RegisterDeviceToken: Attempt to register Android device token"));
		}

		// Rule: cookies from joined Set-Cookie headers are kept until they expire; an expired one replaces and drops the old.
		[Fact]
		public void CookiesExpire ()
		{
			var session = new SessionManager ();
			// Sorted, so the checks do not depend on the order in which the session keeps its
			// cookies.
			string Active () => string.Join ("; ", session.GetActiveCookieString ().Split ("; ").Order ());
			// Two cookies in one header, joined by ", "; the "R" date also holds a comma ("Mon, 01
			// Jan …"), which must not split a cookie.
			session.AddCookies ("A=1; expires=" + DateTime.UtcNow.AddHours (1).ToString ("R") + "; path=/, B=2; path=/");
			Assert.Equal ("A=1; B=2", Active ());
			// An expired A replaces A=1 and is then dropped, so no A is left.
			session.AddCookies ("A=3; expires=" + DateTime.UtcNow.AddHours (-1).ToString ("R"));
			Assert.Equal ("B=2", Active ());
			session.AddCookies ("C=4; expires=" + DateTime.UtcNow.AddSeconds (1).ToString ("R"));
			Assert.Equal ("B=2; C=4", Active ());
			// "R" drops the fraction of a second: at 10.9 s, now + 1 s reads 11 s, still ahead of
			// now at the check above, and past once 1.1 s have gone.
			System.Threading.Thread.Sleep (1100);
			Assert.Equal ("B=2", Active ());
		}
	}
}
