// Working replacement for tess-two: com.googlecode.leptonica.android.Box, a rectangle held as a leptonica BOX.
using System;

namespace com.googlecode.leptonica.android
{
	public class Box
	{
		IntPtr native;

		public Box (long nativeBox) { native = (IntPtr) nativeBox; }

		internal IntPtr Native => native != IntPtr.Zero ? native : throw new InvalidOperationException ("Box has been recycled");

		int [] Geometry ()
		{
			Lept.boxGetGeometry (Native, out int x, out int y, out int w, out int h);
			return new [] { x, y, w, h };
		}

		public long getNativeBox () => (long) Native;
		public int getX () => Geometry () [0];
		public int getY () => Geometry () [1];
		public int getWidth () => Geometry () [2];
		public int getHeight () => Geometry () [3];

		public void recycle ()
		{
			if (native != IntPtr.Zero)
				Lept.boxDestroy (ref native);
		}
	}
}
