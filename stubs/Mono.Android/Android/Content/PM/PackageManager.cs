// Stand-in for Mono.Android: Android.Content.PM.PackageManager, answering for the one installed package, read from the
// AndroidManifest.xml the app ships beside the program (package, android:versionName, android:versionCode).
using System;
using System.IO;
using System.Xml.Linq;

namespace Android.Content.PM
{
	[Flags]
	public enum PackageInfoFlags { }

	public class PackageInfo : Java.Lang.Object
	{
		public string PackageName { get; set; }
		public string VersionName { get; set; }
		public int VersionCode { get; set; }
	}

	public class PackageManager : Java.Lang.Object
	{
		static readonly XNamespace android = "http://schemas.android.com/apk/res/android";

		public PackageInfo GetPackageInfo (string packageName, PackageInfoFlags flags) => ReadManifest ();

		internal PackageInfo ReadManifest ()
		{
			var manifest = XDocument.Load (Path.Combine (AppContext.BaseDirectory, "AndroidManifest.xml")).Root;
			return new PackageInfo {
				PackageName = (string) manifest.Attribute ("package"),
				VersionName = (string) manifest.Attribute (android + "versionName"),
				VersionCode = (int?) manifest.Attribute (android + "versionCode") ?? 0,
			};
		}
	}
}
