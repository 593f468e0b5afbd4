// Stand-in for Mono.Android: Android.Graphics.Drawables (nothing draws: a drawable keeps its resource id or colour).
namespace Android.Graphics.Drawables
{
	public class Drawable : Java.Lang.Object
	{
		public Drawable () { }
		internal Drawable (int resourceId) { ResourceId = resourceId; }

		public int ResourceId { get; }
	}

	public class ColorDrawable : Drawable
	{
		public ColorDrawable (Color color) { Color = color; }

		public Color Color { get; }
	}
}
