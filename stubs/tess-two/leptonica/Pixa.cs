// Working replacement for tess-two: com.googlecode.leptonica.android.Pixa, a list of images with their boxes (a
// leptonica PIXA) taken from an image of the given size, and its Pixa$PixIterator.
using System;

namespace com.googlecode.leptonica.android
{
	public class Pixa
	{
		const int L_COPY = 1, L_CLONE = 2, PIX_PAINT = 0xc | 0xa;

		IntPtr native;
		readonly int width, height;

		internal Pixa (IntPtr native, int width, int height)
		{
			this.native = native;
			this.width = width;
			this.height = height;
		}

		IntPtr Native => native != IntPtr.Zero ? native : throw new InvalidOperationException ("Pixa has been recycled");

		// Leptonica's L_INSERT would hand our PIX/BOX to the PIXA while the Pix/Box still frees it: clone instead.
		static int Access (int mode) => mode == L_COPY ? L_COPY : L_CLONE;

		static global::android.graphics.Rect ToRect (int [] g) => g == null ? null : new global::android.graphics.Rect (g [0], g [1], g [0] + g [2], g [1] + g [3]);

		public long getNativePixa () => (long) Native;
		public int getWidth () => width;
		public int getHeight () => height;
		public int size () => Lept.pixaGetCount (Native);
		public global::android.graphics.Rect getRect () => new global::android.graphics.Rect (0, 0, width, height);

		public void add (Pix pix, Box box, int mode)
		{
			addPix (pix, mode);
			addBox (box, mode);
		}

		public void addPix (Pix pix, int mode) => Lept.pixaAddPix (Native, pix.Native, Access (mode));
		public void addBox (Box box, int mode) => Lept.pixaAddBox (Native, box.Native, Access (mode));

		public Pixa copy () => new Pixa (Lept.pixaCopy (Native, L_COPY), width, height);

		public Pix getPix (int index)
		{
			IntPtr pix = Lept.pixaGetPix (Native, index, L_CLONE);
			return pix == IntPtr.Zero ? null : new Pix (pix);
		}

		public Box getBox (int index)
		{
			IntPtr box = Lept.pixaGetBox (Native, index, L_CLONE);
			return box == IntPtr.Zero ? null : new Box (box);
		}

		public int [] getBoxGeometry (int index)
		{
			var dimensions = new int [4];
			return getBoxGeometry (index, dimensions) ? dimensions : null;
		}

		public bool getBoxGeometry (int index, int [] dimensions)
		{
			if (Lept.pixaGetBoxGeometry (Native, index, out int x, out int y, out int w, out int h) != 0)
				return false;
			dimensions [0] = x; dimensions [1] = y; dimensions [2] = w; dimensions [3] = h;
			return true;
		}

		public global::android.graphics.Rect getBoxRect (int index) => ToRect (getBoxGeometry (index));

		public global::java.util.ArrayList getBoxRects ()
		{
			var rects = new global::java.util.ArrayList ();
			for (int i = 0, n = size (); i < n; i++)
				rects.add (getBoxRect (i));
			return rects;
		}

		public bool join (Pixa other) => Lept.pixaJoin (Native, other.Native, 0, -1) == 0;

		// tess-two's L_SORT_BY_X (3) and L_SORT_BY_Y (4) are liblept5's 1 and 2; the other sort fields agree.
		public Pixa sort (int field, int order)
		{
			IntPtr sorted = Lept.pixaSort (Native, field == 3 ? 1 : field == 4 ? 2 : field, order, IntPtr.Zero, L_CLONE);
			return sorted == IntPtr.Zero ? null : new Pixa (sorted, width, height);
		}

		// Replaces image index with one covering it and image index2 (both painted in), and removes index2.
		public void mergeAndReplacePix (int index, int index2)
		{
			IntPtr a = Lept.pixaGetPix (Native, index, L_CLONE), b = Lept.pixaGetPix (Native, index2, L_CLONE);
			IntPtr boxA = Lept.pixaGetBox (Native, index, L_CLONE), boxB = Lept.pixaGetBox (Native, index2, L_CLONE);
			try {
				IntPtr box = Lept.boxBoundingRegion (boxA, boxB);
				Lept.boxGetGeometry (box, out int x, out int y, out int w, out int h);
				IntPtr pix = Lept.pixCreate (w, h, Math.Max (Lept.pixGetDepth (a), Lept.pixGetDepth (b)));
				Paint (pix, x, y, a, boxA);
				Paint (pix, x, y, b, boxB);
				Lept.pixaReplacePix (Native, index, pix, box);
				Lept.pixaRemovePix (Native, index2);
			} finally {
				Lept.pixDestroy (ref a); Lept.pixDestroy (ref b); Lept.boxDestroy (ref boxA); Lept.boxDestroy (ref boxB);
			}
		}

		// Paints pix in at its box, in an image whose top left is (x, y).
		static void Paint (IntPtr image, int x, int y, IntPtr pix, IntPtr box)
		{
			Lept.boxGetGeometry (box, out int bx, out int by, out int bw, out int bh);
			Lept.pixRasterop (image, bx - x, by - y, bw, bh, PIX_PAINT, pix, 0, 0);
		}

		public void replacePix (int index, Pix pix, Box box)
			=> Lept.pixaReplacePix (Native, index, Lept.pixClone (pix.Native), box == null ? IntPtr.Zero : Lept.boxClone (box.Native));

		// Writes the images, each in a random colour at its box, as one image (format by the file's extension).
		public bool writeToFileRandomCmap (global::java.io.File file)
		{
			IntPtr pix = Lept.pixaDisplayRandomCmap (Native, width, height);
			if (pix == IntPtr.Zero)
				return false;
			try {
				return Lept.pixWriteImpliedFormat (file.getAbsolutePath (), pix, 0, 0) == 0;
			} finally {
				Lept.pixDestroy (ref pix);
			}
		}

		public void recycle ()
		{
			if (native != IntPtr.Zero)
				Lept.pixaDestroy (ref native);
		}

		public PixIterator iterator () => new PixIterator (this);

		public class PixIterator
		{
			readonly Pixa pixa;
			int index;

			internal PixIterator (Pixa pixa) { this.pixa = pixa; }

			public bool hasNext () => index < pixa.size ();
			public Pix next () => pixa.getPix (index++);
			public void remove () => throw new NotSupportedException ();
		}
	}
}
