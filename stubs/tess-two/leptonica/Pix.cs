// Working replacement for tess-two: com.googlecode.leptonica.android.Pix, an image held as a leptonica PIX.
using System;

namespace com.googlecode.leptonica.android
{
	public class Pix
	{
		IntPtr native;

		public Pix (long nativePix) { native = (IntPtr) nativePix; }

		// The PIX, while not recycled (Java's IllegalStateException after).
		internal IntPtr Native => native != IntPtr.Zero ? native : throw new InvalidOperationException ("Pix has been recycled");

		public long getNativePix () => (long) Native;
		public int getWidth () => Lept.pixGetWidth (Native);
		public int getHeight () => Lept.pixGetHeight (Native);
		public int getDepth () => Lept.pixGetDepth (Native);

		public void recycle ()
		{
			if (native != IntPtr.Zero)
				Lept.pixDestroy (ref native);
		}
	}
}
