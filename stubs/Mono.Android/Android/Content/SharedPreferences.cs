// Stand-in for Mono.Android: Android.Content.ISharedPreferences, kept as Android keeps them: an XML file per name
// ($HOME/shared_prefs/<name>.xml: <map><string name="k">v</string></map>),
// read when GetSharedPreferences is called, written by the editor's Commit (over the file's latest content).
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Android.Content
{
	public interface ISharedPreferences
	{
		string GetString (string key, string defValue);
		bool Contains (string key);
		ISharedPreferencesEditor Edit ();
	}

	public interface ISharedPreferencesEditor
	{
		ISharedPreferencesEditor PutString (string key, string value);
		ISharedPreferencesEditor Remove (string key);
		bool Commit ();
	}

	class SharedPreferences : Java.Lang.Object, ISharedPreferences
	{
		readonly string path;
		readonly Dictionary<string, string> values = new Dictionary<string, string> ();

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
			foreach (var e in XDocument.Load (path).Root.Elements ("string"))
				values[(string) e.Attribute ("name")] = e.Value;
		}

		public string GetString (string key, string defValue) => values.TryGetValue (key, out var v) ? v : defValue;
		public bool Contains (string key) => values.ContainsKey (key);
		public ISharedPreferencesEditor Edit () => new Editor (this);

		void Save ()
		{
			var map = new XElement ("map", values.Select (kv => new XElement ("string", new XAttribute ("name", kv.Key), kv.Value)));
			Directory.CreateDirectory (Path.GetDirectoryName (path));
			new XDocument (new XDeclaration ("1.0", "utf-8", "yes"), map).Save (path);
		}

		class Editor : Java.Lang.Object, ISharedPreferencesEditor
		{
			readonly SharedPreferences prefs;
			readonly List<KeyValuePair<string, string>> changes = new List<KeyValuePair<string, string>> ();

			public Editor (SharedPreferences prefs) { this.prefs = prefs; }

			public ISharedPreferencesEditor PutString (string key, string value) => Change (key, value);
			public ISharedPreferencesEditor Remove (string key) => Change (key, null);

			ISharedPreferencesEditor Change (string key, string value)
			{
				changes.Add (new KeyValuePair<string, string> (key, value));
				return this;
			}

			// On what the file holds now (another instance may have written it): the edits in their order; null removes.
			public bool Commit ()
			{
				prefs.Load ();
				foreach (var c in changes) {
					if (c.Value == null)
						prefs.values.Remove (c.Key);
					else
						prefs.values[c.Key] = c.Value;
				}
				changes.Clear ();
				prefs.Save ();
				return true;
			}
		}
	}
}
