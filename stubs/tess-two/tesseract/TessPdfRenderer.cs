// Working replacement for tess-two: com.googlecode.tesseract.android.TessPdfRenderer, libtesseract's PDF renderer
// writing outputPath + ".pdf" (its font, pdf.ttf, from the TessBaseAPI's tessdata folder).
using System;

namespace com.googlecode.tesseract.android
{
	public class TessPdfRenderer
	{
		IntPtr native;

		public TessPdfRenderer (TessBaseAPI baseApi, string outputPath)
		{
			native = Tess.TessPDFRendererCreate (outputPath, baseApi.Datapath, 0);
		}

		internal IntPtr Native => native != IntPtr.Zero ? native : throw new InvalidOperationException ("TessPdfRenderer has been recycled");

		public long getNativePdfRenderer () => (long) Native;

		public void recycle ()
		{
			if (native != IntPtr.Zero)
				Tess.TessDeleteResultRenderer (native);
			native = IntPtr.Zero;
		}
	}
}
