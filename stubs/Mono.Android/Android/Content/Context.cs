// Stand-in for Mono.Android: Android.Content.Context. The app's package is the AndroidManifest.xml beside the program
// (AppContext.BaseDirectory), its assets the Assets/ folder there; its data folder is $HOME (SpecialFolder.UserProfile: on .NET 8+ Linux SpecialFolder.Personal is $HOME/Documents),
// preferences are $HOME/shared_prefs/<name>.xml.
using System;
using System.IO;
using Android.Content.PM;
using Android.Content.Res;

namespace Android.Content
{
	public enum FileCreationMode { Private = 0 }

	public class Context : Java.Lang.Object
	{
		// One application: every context shares it.
		public virtual Context ApplicationContext => this;

		public PackageManager PackageManager { get; } = new PackageManager ();
		public string PackageName => PackageManager.ReadManifest ().PackageName;

		public AssetManager Assets { get; } = new AssetManager (Path.Combine (AppContext.BaseDirectory, "Assets"));
		public Resources Resources { get; } = new Resources ();

		public ISharedPreferences GetSharedPreferences (string name, FileCreationMode mode)
		{
			string home = Environment.GetFolderPath (Environment.SpecialFolder.UserProfile);
			return new SharedPreferences (Path.Combine (home, "shared_prefs", name + ".xml"));
		}
	}
}
