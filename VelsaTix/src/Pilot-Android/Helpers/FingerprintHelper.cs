using System;
using Android.Content;

namespace VelsaTix.Helpers
{
	// Keeps each user's password hash for fingerprint sign-in in the app's preferences, encrypted with Crypto.
	public class FingerprintHelper
	{
		private readonly Context context;
		private readonly string preferencesName;
		private ISharedPreferences preferences;

		public FingerprintHelper (Context context, string appName)
		{
			this.context = context;
			// For example, an appName of "App" uses the preferences file "App.fingerprint".
			preferencesName = appName + ".fingerprint";
		}

		// The sign-in page appears again: read the preferences afresh (Settings may have cleared a password).
		public void OnAppearing ()
		{
			preferences = context.GetSharedPreferences (preferencesName, FileCreationMode.Private);
		}

		public bool HasStoredPassword (string user)
		{
			// A null or empty user never counts as having a stored password.
			return !string.IsNullOrEmpty (user) && Preferences.Contains (keyFor (user));
		}

		public string GetStoredPassword (string user)
		{
			// A missing entry reads as "" and is still handed to Crypto.Decrypt.
			return Crypto.Decrypt (Preferences.GetString (keyFor (user), ""));
		}

		public void StorePassword (string user, string passwordHash)
		{
			Preferences.Edit ().PutString (keyFor (user), Crypto.Encrypt (passwordHash)).Commit ();
		}

		public void DeleteStoredPassword (string user)
		{
			Preferences.Edit ().Remove (keyFor (user)).Commit ();
		}

		private ISharedPreferences Preferences
		{
			get
			{
				// Use before OnAppearing loads the preferences here.
				if (preferences == null)
					OnAppearing ();
				return preferences;
			}
		}

		// User names and e-mail addresses match whatever their case.
		private static string keyFor (string user)
		{
			// For example, " Pilot1 " and "PILOT1" both map to "password_pilot1".
			return "password_" + (user ?? "").Trim ().ToLowerInvariant ();
		}
	}
}
