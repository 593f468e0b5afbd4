// Stand-in for Mono.Android: Android.Graphics.Typeface (nothing draws).
using Android.Content.Res;

namespace Android.Graphics
{
	public class Typeface : Java.Lang.Object
	{
		Typeface () { }

		public static Typeface CreateFromAsset (AssetManager mgr, string path) => new Typeface ();
	}
}
