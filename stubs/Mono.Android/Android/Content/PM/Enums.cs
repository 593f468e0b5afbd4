// Stand-in for Mono.Android: the Android.Content.PM enums the app's activity attributes and permission callback use.
using System;

namespace Android.Content.PM
{
	public enum ScreenOrientation { Portrait = 1 }

	[Flags]
	public enum ConfigChanges { Orientation = 0x80, ScreenSize = 0x400 }

	public enum LaunchMode { SingleInstance = 3 }

	public enum Permission { }
}
