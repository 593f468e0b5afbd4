/*
 * Replaces the renderer for every NavigationPage so that each time one is attached, the hosting
 * activity's action bar shows a transparent icon instead of the app icon.
 */
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Android.App;
using Android.Graphics.Drawables;

[assembly:ExportRenderer (typeof (NavigationPage), typeof (VelsaTix.Droid.CustomNavigationRenderer))]

namespace VelsaTix.Droid
{
	public class CustomNavigationRenderer : NavigationRenderer
	{
		protected override void OnElementChanged (ElementChangedEventArgs<NavigationPage> e)
		{
			base.OnElementChanged (e);
            RemoveAppIconFromActionBar();
		}

		/// <summary>
		/// A fully transparent ColorDrawable keeps the icon slot but draws nothing in it.
		/// </summary>
		void RemoveAppIconFromActionBar ()
		{
			(Context as Activity).ActionBar.SetIcon (new ColorDrawable (Color.Transparent.ToAndroid()));
		}
	}
}
