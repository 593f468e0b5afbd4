// Stand-in for Mono.Android: Android.Views.Window and its flags (nothing draws).
using System;

namespace Android.Views
{
	[Flags]
	public enum WindowManagerFlags { Fullscreen = 0x400 }

	public class Window : Java.Lang.Object
	{
		public void AddFlags (WindowManagerFlags flags) { }
	}
}
