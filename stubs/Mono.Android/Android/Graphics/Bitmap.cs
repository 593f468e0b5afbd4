// Stand-in for Mono.Android: Android.Graphics.Bitmap, the peer of the Java-side android.graphics.Bitmap (also here:
// ARGB_8888 pixels, as tess-two's setImage reads them; no Java-side code here makes one).
using System;
using Android.Runtime;

namespace Android.Graphics
{
	[Register ("android/graphics/Bitmap", DoNotGenerateAcw = true)]
	public sealed class Bitmap : Java.Lang.Object
	{
		internal Bitmap (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}

namespace android.graphics
{
	public class Bitmap
	{
		readonly int width, height;
		readonly int[] colors;

		public int getWidth () => width;
		public int getHeight () => height;

		public void getPixels (int[] pixels, int offset, int stride, int x, int y, int width, int height)
		{
			for (int row = 0; row < height; row++)
				Array.Copy (colors, (y + row) * this.width + x, pixels, offset + row * stride, width);
		}
	}
}
