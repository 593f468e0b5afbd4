// Working replacement for tess-two: com.googlecode.tesseract.android.TessBaseAPI (and its nested classes), handing on
// to libtesseract's TessBaseAPI. Like tess-two's, init takes the folder that holds "tessdata", and getUTF8Text trims.
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using com.googlecode.leptonica.android;

namespace com.googlecode.tesseract.android
{
	/// <summary>
	/// Wraps a libtesseract API handle and a progress monitor whose cancel callback reaches this
	/// object through a weak GCHandle, so stop () only sets a flag that Cancel reports back while
	/// recognition runs. The text and confidence getters share one lazy Recognize step: it runs
	/// once, and setting an image or rectangle, init, clear or end resets it so the next getter
	/// recognizes again. The image's width and height are kept from setImage so that the layout
	/// getters can build Pixa results of that size. The finalizer frees the monitor, the API handle
	/// and the GCHandle.
	/// </summary>
	public class TessBaseAPI
	{
		const int OEM_DEFAULT = 3;

		IntPtr api = Tess.TessBaseAPICreate ();
		readonly IntPtr monitor = Tess.TessMonitorCreate ();
		GCHandle self;
		volatile bool stopped;
		bool recognized;
		int imageWidth, imageHeight;

		public TessBaseAPI ()
		{
			self = GCHandle.Alloc (this, GCHandleType.Weak);
			unsafe { Tess.TessMonitorSetCancelFunc (monitor, &Cancel); }
			Tess.TessMonitorSetCancelThis (monitor, GCHandle.ToIntPtr (self));
		}

		~TessBaseAPI ()
		{
			Tess.TessMonitorDelete (monitor);
			Tess.TessBaseAPIDelete (api);
			self.Free ();
		}

		[UnmanagedCallersOnly]
		static byte Cancel (IntPtr cancelThis, int words) => ((TessBaseAPI) GCHandle.FromIntPtr (cancelThis).Target)?.stopped == true ? (byte) 1 : (byte) 0;

		// A language with no .traineddata in datapath/tessdata is an ArgumentException (Java's IllegalArgumentException).
		public bool init (string datapath, string language) => init (datapath, language, OEM_DEFAULT);

		public bool init (string datapath, string language, int ocrEngineMode)
		{
			string tessdata = Path.Combine (datapath, "tessdata");
			foreach (string code in language.Split ('+'))
				if (!File.Exists (Path.Combine (tessdata, code + ".traineddata")))
					throw new ArgumentException ($"No language data for '{code}' in {tessdata}");
			recognized = false;
			return Tess.TessBaseAPIInit2 (api, tessdata, language, ocrEngineMode) == 0;
		}

		public string getInitLanguagesAsString () => Marshal.PtrToStringUTF8 (Tess.TessBaseAPIGetInitLanguagesAsString (api));
		internal string Datapath => Marshal.PtrToStringUTF8 (Tess.TessBaseAPIGetDatapath (api));

		public void readConfigFile (string filename) => Tess.TessBaseAPIReadConfigFile (api, filename);
		public bool setVariable (string var, string value) => Tess.TessBaseAPISetVariable (api, var, value) != 0;

		// Tesseract's own debug messages go to stderr when on, nowhere when off.
		public void setDebug (bool enabled) => setVariable ("debug_file", enabled ? "" : "/dev/null");

		public void setPageSegMode (int mode) => Tess.TessBaseAPISetPageSegMode (api, mode);
		public int getPageSegMode () => Tess.TessBaseAPIGetPageSegMode (api);
		public void setInputName (string name) => Tess.TessBaseAPISetInputName (api, name);
		public void setOutputName (string name) => Tess.TessBaseAPISetOutputName (api, name);

		public void setImage (global::java.io.File file)
		{
			Pix pix = Lept.Made (Lept.pixRead (file.getAbsolutePath ()));
			try {
				setImage (pix);
			} finally {
				Lept.pixDestroy (ref pix.Native);
			}
		}

		public void setImage (Pix image)
		{
			Tess.TessBaseAPISetImage2 (api, image.Native);
			recognized = false;
			imageWidth = Lept.pixGetWidth (image.Native);
			imageHeight = Lept.pixGetHeight (image.Native);
		}

		public void setImage (byte [] imagedata, int width, int height, int bpp, int bpl)
		{
			Tess.TessBaseAPISetImage (api, imagedata, width, height, bpp, bpl);
			recognized = false;
			imageWidth = width;
			imageHeight = height;
		}

		public void setRectangle (global::android.graphics.Rect rect) => setRectangle (rect.left, rect.top, rect.width (), rect.height ());
		public void setRectangle (int left, int top, int width, int height)
		{
			Tess.TessBaseAPISetRectangle (api, left, top, width, height);
			recognized = false;
		}

		// Recognizes the image (if not done since it or the rectangle was set), stop () cancelling it.
		bool Recognize ()
		{
			if (!recognized) {
				stopped = false;
				recognized = Tess.TessBaseAPIRecognize (api, monitor) == 0;
			}
			return recognized;
		}

		public string getUTF8Text () => Recognize () ? Tess.TakeText (Tess.TessBaseAPIGetUTF8Text (api))?.Trim () : null;
		public string getHOCRText (int page) => Recognize () ? Tess.TakeText (Tess.TessBaseAPIGetHOCRText (api, page)) : null;
		public string getBoxText (int page) => Recognize () ? Tess.TakeText (Tess.TessBaseAPIGetBoxText (api, page)) : null;
		public int meanConfidence () => Recognize () ? Tess.TessBaseAPIMeanTextConf (api) : 0;

		public unsafe int [] wordConfidences ()
		{
			int* confs = Recognize () ? Tess.TessBaseAPIAllWordConfidences (api) : null;
			if (confs == null)
				return new int [0];
			int n = 0;
			while (confs [n] != -1)
				n++;
			var result = new ReadOnlySpan<int> (confs, n).ToArray ();
			Tess.TessDeleteIntArray (confs);
			return result;
		}

		public void stop () => stopped = true;
		public void clear ()
		{
			Tess.TessBaseAPIClear (api);
			recognized = false;
		}

		public void end ()
		{
			Tess.TessBaseAPIEnd (api);
			recognized = false;
		}

		public ResultIterator getResultIterator ()
		{
			IntPtr it = Tess.TessBaseAPIGetIterator (api);
			return it == IntPtr.Zero ? null : new ResultIterator (it);
		}

		public Pix getThresholdedImage ()
		{
			IntPtr pix = Tess.TessBaseAPIGetThresholdedImage (api);
			return pix == IntPtr.Zero ? null : new Pix (pix);
		}

		delegate IntPtr Layout (IntPtr api, out IntPtr pixa);

		// The components tesseract finds, as a Pixa (images and boxes) of the image's size.
		Pixa Components (Layout layout)
		{
			IntPtr boxa = layout (api, out IntPtr pixa);
			if (boxa != IntPtr.Zero)
				Lept.boxaDestroy (ref boxa);
			return pixa == IntPtr.Zero ? null : new Pixa (pixa, imageWidth, imageHeight);
		}

		public Pixa getRegions () => Components (Tess.TessBaseAPIGetRegions);
		public Pixa getTextlines () => Components ((IntPtr a, out IntPtr p) => Tess.TessBaseAPIGetTextlines (a, out p, IntPtr.Zero));
		public Pixa getStrips () => Components ((IntPtr a, out IntPtr p) => Tess.TessBaseAPIGetStrips (a, out p, IntPtr.Zero));
		public Pixa getWords () => Components (Tess.TessBaseAPIGetWords);
		public Pixa getConnectedComponents () => Components (Tess.TessBaseAPIGetConnectedComponents);

		// Searchable PDF: the renderer's output file is its outputPath + ".pdf".
		public bool beginDocument (TessPdfRenderer pdfRenderer) => beginDocument (pdfRenderer, "");
		public bool beginDocument (TessPdfRenderer pdfRenderer, string title) => Tess.TessResultRendererBeginDocument (pdfRenderer.Native, title) != 0;
		public bool endDocument (TessPdfRenderer pdfRenderer) => Tess.TessResultRendererEndDocument (pdfRenderer.Native) != 0;

		// Recognizes imageToProcess and adds it as a page; imageToWrite is the image file the page shows.
		public bool addPageToDocument (Pix imageToProcess, string imageToWrite, TessPdfRenderer pdfRenderer)
			=> Tess.TessBaseAPIProcessPage (api, imageToProcess.Native, 0, imageToWrite, null, 0, pdfRenderer.Native) != 0;
	}
}
