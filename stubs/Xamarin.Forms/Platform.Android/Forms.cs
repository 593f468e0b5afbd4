// Stand-in for Xamarin.Forms.Platform.Android: Forms.Init/Context, FormsApplicationActivity (LoadApplication, sleep/resume), Color.ToAndroid.
using global::Android.App;
using global::Android.Content;
using global::Android.OS;

namespace Xamarin.Forms
{
	public static class Forms
	{
		public static Context Context { get; private set; }

		public static void Init (Activity activity, Bundle bundle) { Context = activity; }
	}
}

namespace Xamarin.Forms.Platform.Android
{
	public class FormsApplicationActivity : Activity
	{
		Application application;

		// The app starts: OnStart, then its main page appears (on the main loop, once OnCreate is done).
		protected void LoadApplication (Application application)
		{
			this.application = application;
			Application.Current = application;
			application.SendStart ();
		}

		protected override void OnPause ()
		{
			base.OnPause ();
			application?.SendSleep ();
		}

		protected override void OnResume ()
		{
			base.OnResume ();
			application?.SendResume ();
		}
	}

	public static class ColorExtensions
	{
		public static global::Android.Graphics.Color ToAndroid (this Color color) =>
			new global::Android.Graphics.Color ((int) (color.R * 255), (int) (color.G * 255), (int) (color.B * 255), (int) (color.A * 255));
	}
}
