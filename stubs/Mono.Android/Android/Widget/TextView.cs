// Stand-in for Mono.Android: the Android.Widget text views the renderers hold (nothing draws).
using Android.Content;
using Android.Graphics;

namespace Android.Widget
{
	public class TextView : Android.Views.View
	{
		public TextView (Context context) : base (context) { }

		public Typeface Typeface { get; set; }
	}

	public class EditText : TextView
	{
		public EditText (Context context) : base (context) { }
	}
}
