// Stand-in for Mono.Android: Android.Views.View, the base of the native widgets the renderers hold (nothing draws).
using Android.Content;
using Android.Content.Res;
using Android.Graphics.Drawables;

namespace Android.Views
{
	public class View : Java.Lang.Object
	{
		public View (Context context) { Context = context; }

		public Context Context { get; }
		public Resources Resources => Context.Resources;
		public Drawable Background { get; set; }
	}
}
