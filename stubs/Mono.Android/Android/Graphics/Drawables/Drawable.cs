// Stand-in for Mono.Android: Android.Graphics.Drawables (nothing draws).
namespace Android.Graphics.Drawables
{
	public class Drawable : Java.Lang.Object
	{
	}

	public class ColorDrawable : Drawable
	{
		public ColorDrawable (Color color) { }
	}
}
