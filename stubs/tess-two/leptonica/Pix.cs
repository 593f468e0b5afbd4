// Working replacement for tess-two: com.googlecode.leptonica.android.Pix, an image held as a leptonica PIX (the binding
// passes it on and calls none of its methods).
using System;

namespace com.googlecode.leptonica.android
{
	public class Pix
	{
		internal IntPtr Native;

		internal Pix (IntPtr native) { Native = native; }
	}
}
