// Working replacement for tess-two: the leptonica filter classes (Convert, Edge, Enhance, GrayQuant, JpegIO, MorphApp),
// each static method handing on to liblept.
using System;
using System.Runtime.InteropServices;

namespace com.googlecode.leptonica.android
{
	public class Convert
	{
		/// <summary>
		/// A null pixs fails on pixs.Native with NullReferenceException here and in the other
		/// filters, whereas tess-two rejects it first with IllegalArgumentException.
		/// </summary>
		public static Pix convertTo8 (Pix pixs) => Lept.Made (Lept.pixConvertTo8 (pixs.Native, 0));
	}

	public class Edge
	{
		public static Pix pixSobelEdgeFilter (Pix pixs, int orientFlag) => Lept.Made (Lept.pixSobelEdgeFilter (pixs.Native, orientFlag));
	}

	public class Enhance
	{
		const int DEFAULT_UNSHARP_HALFWIDTH = 1;
		const float DEFAULT_UNSHARP_FRACTION = 0.3f;

		public static Pix unsharpMasking (Pix pixs) => unsharpMasking (pixs, DEFAULT_UNSHARP_HALFWIDTH, DEFAULT_UNSHARP_FRACTION);
		public static Pix unsharpMasking (Pix pixs, int halfwidth, float fract) => Lept.Made (Lept.pixUnsharpMasking (pixs.Native, halfwidth, fract));
	}

	public class GrayQuant
	{
		public static Pix pixThresholdToBinary (Pix pixs, int thresh) => Lept.Made (Lept.pixThresholdToBinary (pixs.Native, thresh));
	}

	public class JpegIO
	{
		const int DEFAULT_QUALITY = 85;
		const bool DEFAULT_PROGRESSIVE = false;

		public static byte[] compressToJpeg (Pix pixs) => compressToJpeg (pixs, DEFAULT_QUALITY, DEFAULT_PROGRESSIVE);

		public static byte[] compressToJpeg (Pix pixs, int quality, bool progressive)
		{
			// Quality goes to liblept unchecked; tess-two throws IllegalArgumentException for
			// values outside 0 to 100.
			if (Lept.pixWriteMemJpeg (out IntPtr data, out UIntPtr size, pixs.Native, quality, progressive ? 1 : 0) != 0)
				throw new InvalidOperationException ("liblept could not write the JPEG");
			try {
				var jpeg = new byte [(int) size];
				Marshal.Copy (data, jpeg, 0, jpeg.Length);
				return jpeg;
			} finally {
				Lept.lept_free (data);
			}
		}
	}

	public class MorphApp
	{
		const int L_TOPHAT_WHITE = 0, L_TOPHAT_BLACK = 1, DEFAULT_WIDTH = 7, DEFAULT_HEIGHT = 7;

		public static Pix pixFastTophat (Pix pixs, int xsize, int ysize, int type) => Lept.Made (Lept.pixFastTophat (pixs.Native, xsize, ysize, type));
		public static Pix pixFastTophatBlack (Pix pixs) => pixFastTophat (pixs, DEFAULT_WIDTH, DEFAULT_HEIGHT, L_TOPHAT_BLACK);
		public static Pix pixFastTophatWhite (Pix pixs) => pixFastTophat (pixs, DEFAULT_WIDTH, DEFAULT_HEIGHT, L_TOPHAT_WHITE);
		public static Pix pixTophat (Pix pixs, int hsize, int vsize, int type) => Lept.Made (Lept.pixTophat (pixs.Native, hsize, vsize, type));
	}
}
