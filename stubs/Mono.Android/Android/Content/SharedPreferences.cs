// Stand-in for Mono.Android: Android.Content.ISharedPreferences, kept as Android keeps them: an XML file per name
// ($HOME/shared_prefs/<name>.xml: <map><string name="k">v</string><boolean name="k" value="true" /></map>),
// read when GetSharedPreferences is called, written by the editor's Commit/Apply (over the file's latest content).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Android.Content
{
	public interface ISharedPreferences : IDisposable
	{
		string GetString (string key, string defValue);
		bool GetBoolean (string key, bool defValue);
		bool Contains (string key);
		ISharedPreferencesEditor Edit ();
	}

	public interface ISharedPreferencesEditor : IDisposable
	{
		ISharedPreferencesEditor PutString (string key, string value);
		ISharedPreferencesEditor PutBoolean (string key, bool value);
		ISharedPreferencesEditor Remove (string key);
		ISharedPreferencesEditor Clear ();
		bool Commit ();
		void Apply ();
	}

	class SharedPreferences : Java.Lang.Object, ISharedPreferences
	{
		readonly string path;
		readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		public SharedPreferences (string path)
		{
			this.path = path;
			Load ();
		}

		void Load ()
		{
			values.Clear ();
			if (!File.Exists (path))
				return;
			foreach (var e in XDocument.Load (path).Root.Elements ()) {
				string key = (string) e.Attribute ("name");
				if (e.Name == "string")
					values[key] = e.Value;
				else if (e.Name == "boolean")
					values[key] = (bool) e.Attribute ("value");
			}
		}

		public string GetString (string key, string defValue) => values.TryGetValue (key, out var v) && v is string s ? s : defValue;
		public bool GetBoolean (string key, bool defValue) => values.TryGetValue (key, out var v) && v is bool b ? b : defValue;
		public bool Contains (string key) => values.ContainsKey (key);
		public ISharedPreferencesEditor Edit () => new Editor (this);

		void Save ()
		{
			var map = new XElement ("map", values.Select (kv => kv.Value is bool b
				? new XElement ("boolean", new XAttribute ("name", kv.Key), new XAttribute ("value", b ? "true" : "false"))
				: new XElement ("string", new XAttribute ("name", kv.Key), kv.Value)));
			Directory.CreateDirectory (Path.GetDirectoryName (path));
			new XDocument (new XDeclaration ("1.0", "utf-8", "yes"), map).Save (path);
		}

		class Editor : Java.Lang.Object, ISharedPreferencesEditor
		{
			readonly SharedPreferences prefs;
			readonly List<KeyValuePair<string, object>> changes = new List<KeyValuePair<string, object>> ();
			bool clear;

			public Editor (SharedPreferences prefs) { this.prefs = prefs; }

			public ISharedPreferencesEditor PutString (string key, string value) => Change (key, value);
			public ISharedPreferencesEditor PutBoolean (string key, bool value) => Change (key, value);
			public ISharedPreferencesEditor Remove (string key) => Change (key, null);
			public ISharedPreferencesEditor Clear () { clear = true; return this; }

			ISharedPreferencesEditor Change (string key, object value)
			{
				changes.Add (new KeyValuePair<string, object> (key, value));
				return this;
			}

			// On what the file holds now (another instance may have written it): as on Android, Clear applies first,
			// then the edits in their order; null removes.
			public bool Commit ()
			{
				prefs.Load ();
				if (clear)
					prefs.values.Clear ();
				foreach (var c in changes) {
					if (c.Value == null)
						prefs.values.Remove (c.Key);
					else
						prefs.values[c.Key] = c.Value;
				}
				clear = false;
				changes.Clear ();
				prefs.Save ();
				return true;
			}

			public void Apply () { Commit (); }
		}
	}
}
