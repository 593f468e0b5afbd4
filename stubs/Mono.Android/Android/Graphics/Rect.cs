// Stand-in for Mono.Android: Android.Graphics.Rect, the peer of the Java-side android.graphics.Rect (also here), which the
// binding passes on between tess-two's classes.
using System;
using Android.Runtime;

namespace Android.Graphics
{
	[Register ("android/graphics/Rect", DoNotGenerateAcw = true)]
	public sealed class Rect : Java.Lang.Object
	{
		internal Rect (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}

namespace android.graphics
{
	public class Rect
	{
		public int left, top, right, bottom;

		public Rect (int left, int top, int right, int bottom)
		{
			this.left = left; this.top = top; this.right = right; this.bottom = bottom;
		}

		public int width () => right - left;
		public int height () => bottom - top;
	}
}
