// Stand-in for Mono.Android: the attributes that describe an activity in the manifest (read by nothing here).
using System;
using Android.Content.PM;

namespace Android.App
{
	[AttributeUsage (AttributeTargets.Class, AllowMultiple = false)]
	public sealed class ActivityAttribute : Attribute
	{
		public string Label { get; set; }
		public string Icon { get; set; }
		public bool MainLauncher { get; set; }
		public ScreenOrientation ScreenOrientation { get; set; }
		public ConfigChanges ConfigurationChanges { get; set; }
		public LaunchMode LaunchMode { get; set; }
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public sealed class IntentFilterAttribute : Attribute
	{
		public IntentFilterAttribute (string[] actions) { }

		public string[] Categories { get; set; }
		public string DataScheme { get; set; }
	}
}
