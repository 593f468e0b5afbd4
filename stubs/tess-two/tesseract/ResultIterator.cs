// Working replacement for tess-two: com.googlecode.tesseract.android.ResultIterator, libtesseract's result iterator (the
// binding passes it on and calls none of its methods).
using System;

namespace com.googlecode.tesseract.android
{
	public class ResultIterator
	{
		readonly IntPtr native;

		internal ResultIterator (IntPtr native) { this.native = native; }
	}
}
