// Stand-in for Mono.Android: Android.Content.Res.Resources (nothing draws).
using Android.Graphics.Drawables;

namespace Android.Content.Res
{
	public class Resources : Java.Lang.Object
	{
		public Drawable GetDrawable (int id) => new Drawable ();
	}
}
