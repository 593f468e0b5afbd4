// Stand-in for Mono.Android: Android.App.Activity, with the lifecycle entries the host calls (Perform*) in place of Android's.
using Android.Content;
using Android.Content.PM;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
	public class Activity : Context
	{
		public Window Window { get; } = new Window ();
		public ActionBar ActionBar { get; } = new ActionBar ();

		// Set by FinishAffinity; the host quits when it sees it.
		public bool IsFinishing { get; private set; }

		public void FinishAffinity () { IsFinishing = true; }

		public void PerformCreate (Bundle b) { OnCreate (b); }
		public void PerformNewIntent (Intent i) { OnNewIntent (i); }
		public void PerformPause () { OnPause (); }
		public void PerformResume () { OnResume (); }
		public void PerformDestroy () { OnDestroy (); }

		protected virtual void OnCreate (Bundle savedInstanceState) { }
		protected virtual void OnNewIntent (Intent intent) { }
		protected virtual void OnPause () { }
		protected virtual void OnResume () { }
		protected virtual void OnDestroy () { }

		public virtual void OnRequestPermissionsResult (int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults) { }
	}

	public class ActionBar : Java.Lang.Object
	{
		// Nothing draws.
		public void SetIcon (Drawable icon) { }
	}
}
