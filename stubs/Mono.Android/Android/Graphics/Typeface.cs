// Stand-in for Mono.Android: Android.Graphics.Typeface; nothing draws, so a typeface is only the asset it came from.
using Android.Content.Res;

namespace Android.Graphics
{
	public class Typeface : Java.Lang.Object
	{
		Typeface (string asset) { Asset = asset; }

		public string Asset { get; }

		public static Typeface CreateFromAsset (AssetManager mgr, string path) => new Typeface (path);
	}
}
