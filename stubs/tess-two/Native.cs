// Working replacement for tess-two: the C APIs of Debian's libtesseract5 (capi.h) and liblept5 (allheaders.h) it hands on to.
using System;
using System.Runtime.InteropServices;

namespace com.googlecode.tesseract.android
{
	static unsafe class Tess
	{
		const string Lib = "libtesseract.so.5";

		[DllImport (Lib)] public static extern IntPtr TessBaseAPICreate ();
		[DllImport (Lib)] public static extern void TessBaseAPIDelete (IntPtr api);
		[DllImport (Lib)] public static extern int TessBaseAPIInit2 (IntPtr api, string datapath, string language, int oem);
		[DllImport (Lib)] public static extern IntPtr TessBaseAPIGetInitLanguagesAsString (IntPtr api);
		[DllImport (Lib)] public static extern IntPtr TessBaseAPIGetDatapath (IntPtr api);
		[DllImport (Lib)] public static extern void TessBaseAPIReadConfigFile (IntPtr api, string filename);
		[DllImport (Lib)] public static extern int TessBaseAPISetVariable (IntPtr api, string name, string value);
		[DllImport (Lib)] public static extern void TessBaseAPISetPageSegMode (IntPtr api, int mode);
		[DllImport (Lib)] public static extern int TessBaseAPIGetPageSegMode (IntPtr api);
		[DllImport (Lib)] public static extern void TessBaseAPISetImage (IntPtr api, byte[] imagedata, int width, int height, int bytesPerPixel, int bytesPerLine);
		[DllImport (Lib)] public static extern void TessBaseAPISetImage2 (IntPtr api, IntPtr pix);
		[DllImport (Lib)] public static extern void TessBaseAPISetRectangle (IntPtr api, int left, int top, int width, int height);
		[DllImport (Lib)] public static extern void TessBaseAPISetInputName (IntPtr api, string name);
		[DllImport (Lib)] public static extern void TessBaseAPISetOutputName (IntPtr api, string name);
		[DllImport (Lib)] public static extern IntPtr TessBaseAPIGetThresholdedImage (IntPtr api);
		[DllImport (Lib)] public static extern IntPtr TessBaseAPIGetRegions (IntPtr api, out IntPtr pixa);
		[DllImport (Lib)] public static extern IntPtr TessBaseAPIGetTextlines (IntPtr api, out IntPtr pixa, IntPtr blockids);
		[DllImport (Lib)] public static extern IntPtr TessBaseAPIGetStrips (IntPtr api, out IntPtr pixa, IntPtr blockids);
		[DllImport (Lib)] public static extern IntPtr TessBaseAPIGetWords (IntPtr api, out IntPtr pixa);
		[DllImport (Lib)] public static extern IntPtr TessBaseAPIGetConnectedComponents (IntPtr api, out IntPtr pixa);
		[DllImport (Lib)] public static extern int TessBaseAPIRecognize (IntPtr api, IntPtr monitor);
		[DllImport (Lib)] public static extern IntPtr TessBaseAPIGetUTF8Text (IntPtr api);
		[DllImport (Lib)] public static extern IntPtr TessBaseAPIGetHOCRText (IntPtr api, int page);
		[DllImport (Lib)] public static extern IntPtr TessBaseAPIGetBoxText (IntPtr api, int page);
		[DllImport (Lib)] public static extern int TessBaseAPIMeanTextConf (IntPtr api);
		[DllImport (Lib)] public static extern int* TessBaseAPIAllWordConfidences (IntPtr api);
		[DllImport (Lib)] public static extern void TessBaseAPIClear (IntPtr api);
		[DllImport (Lib)] public static extern void TessBaseAPIEnd (IntPtr api);
		[DllImport (Lib)] public static extern int TessBaseAPIProcessPage (IntPtr api, IntPtr pix, int pageIndex, string filename, string retryConfig, int timeoutMs, IntPtr renderer);
		[DllImport (Lib)] public static extern IntPtr TessBaseAPIGetIterator (IntPtr api);
		[DllImport (Lib)] public static extern void TessDeleteText (IntPtr text);
		[DllImport (Lib)] public static extern void TessDeleteIntArray (int* array);

		[DllImport (Lib)] public static extern IntPtr TessMonitorCreate ();
		[DllImport (Lib)] public static extern void TessMonitorDelete (IntPtr monitor);
		[DllImport (Lib)] public static extern void TessMonitorSetCancelFunc (IntPtr monitor, delegate* unmanaged<IntPtr, int, byte> cancel);
		[DllImport (Lib)] public static extern void TessMonitorSetCancelThis (IntPtr monitor, IntPtr cancelThis);

		[DllImport (Lib)] public static extern IntPtr TessPDFRendererCreate (string outputbase, string datadir, int textonly);
		[DllImport (Lib)] public static extern void TessDeleteResultRenderer (IntPtr renderer);
		[DllImport (Lib)] public static extern int TessResultRendererBeginDocument (IntPtr renderer, string title);
		[DllImport (Lib)] public static extern int TessResultRendererEndDocument (IntPtr renderer);

		// A text tesseract made (UTF-8), freed after reading.
		public static string TakeText (IntPtr text)
		{
			if (text == IntPtr.Zero)
				return null;
			try {
				return Marshal.PtrToStringUTF8 (text);
			} finally {
				TessDeleteText (text);
			}
		}
	}
}

namespace com.googlecode.leptonica.android
{
	static class Lept
	{
		const string Lib = "liblept.so.5";

		[DllImport (Lib)] public static extern IntPtr pixRead (string filename);
		[DllImport (Lib)] public static extern IntPtr pixCreate (int width, int height, int depth);
		[DllImport (Lib)] public static extern IntPtr pixClone (IntPtr pix);
		[DllImport (Lib)] public static extern void pixDestroy (ref IntPtr pix);
		[DllImport (Lib)] public static extern int pixGetWidth (IntPtr pix);
		[DllImport (Lib)] public static extern int pixGetHeight (IntPtr pix);
		[DllImport (Lib)] public static extern int pixGetDepth (IntPtr pix);
		[DllImport (Lib)] public static extern int pixRasterop (IntPtr pixd, int dx, int dy, int dw, int dh, int op, IntPtr pixs, int sx, int sy);
		[DllImport (Lib)] public static extern int pixWriteImpliedFormat (string filename, IntPtr pix, int quality, int progressive);
		[DllImport (Lib)] public static extern int pixWriteMemJpeg (out IntPtr data, out UIntPtr size, IntPtr pix, int quality, int progressive);
		[DllImport (Lib)] public static extern void lept_free (IntPtr ptr);

		[DllImport (Lib)] public static extern IntPtr boxClone (IntPtr box);
		[DllImport (Lib)] public static extern void boxDestroy (ref IntPtr box);
		[DllImport (Lib)] public static extern int boxGetGeometry (IntPtr box, out int x, out int y, out int w, out int h);
		[DllImport (Lib)] public static extern IntPtr boxBoundingRegion (IntPtr box1, IntPtr box2);
		[DllImport (Lib)] public static extern void boxaDestroy (ref IntPtr boxa);

		[DllImport (Lib)] public static extern IntPtr pixaCopy (IntPtr pixa, int copyflag);
		[DllImport (Lib)] public static extern void pixaDestroy (ref IntPtr pixa);
		[DllImport (Lib)] public static extern int pixaGetCount (IntPtr pixa);
		[DllImport (Lib)] public static extern IntPtr pixaGetPix (IntPtr pixa, int index, int accesstype);
		[DllImport (Lib)] public static extern IntPtr pixaGetBox (IntPtr pixa, int index, int accesstype);
		[DllImport (Lib)] public static extern int pixaGetBoxGeometry (IntPtr pixa, int index, out int x, out int y, out int w, out int h);
		[DllImport (Lib)] public static extern int pixaAddPix (IntPtr pixa, IntPtr pix, int copyflag);
		[DllImport (Lib)] public static extern int pixaAddBox (IntPtr pixa, IntPtr box, int copyflag);
		[DllImport (Lib)] public static extern int pixaReplacePix (IntPtr pixa, int index, IntPtr pix, IntPtr box);
		[DllImport (Lib)] public static extern int pixaRemovePix (IntPtr pixa, int index);
		[DllImport (Lib)] public static extern int pixaJoin (IntPtr pixad, IntPtr pixas, int istart, int iend);
		[DllImport (Lib)] public static extern IntPtr pixaSort (IntPtr pixas, int sorttype, int sortorder, IntPtr pnaindex, int copyflag);
		[DllImport (Lib)] public static extern IntPtr pixaDisplayRandomCmap (IntPtr pixa, int w, int h);

		[DllImport (Lib)] public static extern IntPtr pixConvertTo8 (IntPtr pixs, int cmapflag);
		[DllImport (Lib)] public static extern IntPtr pixSobelEdgeFilter (IntPtr pixs, int orientflag);
		[DllImport (Lib)] public static extern IntPtr pixUnsharpMasking (IntPtr pixs, int halfwidth, float fract);
		[DllImport (Lib)] public static extern IntPtr pixThresholdToBinary (IntPtr pixs, int thresh);
		[DllImport (Lib)] public static extern IntPtr pixFastTophat (IntPtr pixs, int xsize, int ysize, int type);
		[DllImport (Lib)] public static extern IntPtr pixTophat (IntPtr pixs, int hsize, int vsize, int type);

		// The Pix a leptonica function made; none means it failed (Java's RuntimeException).
		public static Pix Made (IntPtr pix) => pix != IntPtr.Zero ? new Pix (pix) : throw new InvalidOperationException ("liblept made no image");
	}
}
