// Working replacement for tess-two: com.googlecode.leptonica.android.Box, a rectangle held as a leptonica BOX (the binding
// passes it on and calls none of its methods).
using System;

namespace com.googlecode.leptonica.android
{
	public class Box
	{
		internal readonly IntPtr Native;

		internal Box (IntPtr native) { Native = native; }
	}
}
