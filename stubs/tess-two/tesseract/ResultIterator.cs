// Working replacement for tess-two: com.googlecode.tesseract.android.ResultIterator, libtesseract's result iterator
// (levels as TessBaseAPI.PageIteratorLevel: block, paragraph, line, word, symbol).
using System;

namespace com.googlecode.tesseract.android
{
	public class ResultIterator
	{
		IntPtr native;

		internal ResultIterator (IntPtr native) { this.native = native; }

		IntPtr Native => native != IntPtr.Zero ? native : throw new InvalidOperationException ("ResultIterator has been deleted");

		public void begin () => Tess.TessPageIteratorBegin (Tess.TessResultIteratorGetPageIterator (Native));
		public bool next (int level) => Tess.TessResultIteratorNext (Native, level) != 0;
		public string getUTF8Text (int level) => Tess.TakeText (Tess.TessResultIteratorGetUTF8Text (Native, level));
		public float confidence (int level) => Tess.TessResultIteratorConfidence (Native, level);

		public void delete ()
		{
			if (native != IntPtr.Zero)
				Tess.TessResultIteratorDelete (native);
			native = IntPtr.Zero;
		}
	}
}
