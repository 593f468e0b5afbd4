/*
 * Mirrors the int constants of the Java Constants class as C# const fields, each tied to its Java
 * field name by the Register attribute, with the same lazily resolved class reference and
 * no-argument constructor as the other wrappers. The values fall into groups by prefix: IFF_
 * values 0 through 16, L_INSERT to L_COPY_CLONE values 0 through 3, L_SORT_BY_ values 3 through
 * 11, and the two sort directions 1 and 2. The groups share numbers and all are plain int, so
 * nothing stops a value from one group being passed where another is expected.
 */
using System;
using Android.Runtime;

namespace Com.Googlecode.Leptonica.Android
{
	/// <summary>
	/// This class defines all constants used by Pix class. 
	/// <p/>
	/// leptonica 
	/// <p/>
	/// Constants.java 
	/// <p/>
	/// Created on Jul 7, 2011, updated on Sep 5, 2011
	/// </summary>
	[global::Android.Runtime.Register("com/googlecode/leptonica/android/Constants", DoNotGenerateAcw=true)]
	public class Constants : global::Java.Lang.Object {
		/// <summary>
		/// C# const values are built into each caller, so if one of these numbers changes, a caller
		/// keeps the old number until it is rebuilt.
		/// </summary>
		[global::Android.Runtime.Register("IFF_BMP")]
		public const  int IffBmp =  1;

		[global::Android.Runtime.Register("IFF_DEFAULT")]
		public const  int IffDefault =  15;
		[global::Android.Runtime.Register("IFF_GIF")]
		public const  int IffGif =  13;
		[global::Android.Runtime.Register("IFF_JFIF_JPEG")]
		public const  int IffJfifJpeg =  2;
		[global::Android.Runtime.Register("IFF_JP2")]
		public const  int IffJp2 =  14;
		[global::Android.Runtime.Register("IFF_PNG")]
		public const  int IffPng =  3;
		[global::Android.Runtime.Register("IFF_PNM")]
		public const  int IffPnm =  11;
		[global::Android.Runtime.Register("IFF_PS")]
		public const  int IffPs =  12;
		[global::Android.Runtime.Register("IFF_SPIX")]
		public const  int IffSpix =  16;
		[global::Android.Runtime.Register("IFF_TIFF")]
		public const  int IffTiff =  4;
		[global::Android.Runtime.Register("IFF_TIFF_G3")]
		public const  int IffTiffG3 =  7;
		[global::Android.Runtime.Register("IFF_TIFF_G4")]
		public const  int IffTiffG4 =  8;
		[global::Android.Runtime.Register("IFF_TIFF_LZW")]
		public const  int IffTiffLzw =  9;
		[global::Android.Runtime.Register("IFF_TIFF_PACKBITS")]
		public const  int IffTiffPackbits =  5;
		[global::Android.Runtime.Register("IFF_TIFF_RLE")]
		public const  int IffTiffRle =  6;
		[global::Android.Runtime.Register("IFF_TIFF_ZIP")]
		public const  int IffTiffZip =  10;
		[global::Android.Runtime.Register("IFF_UNKNOWN")]
		public const  int IffUnknown =  0;
		[global::Android.Runtime.Register("L_CLONE")]
		public const  int LClone =  2;
		[global::Android.Runtime.Register("L_COPY")]
		public const  int LCopy =  1;
		[global::Android.Runtime.Register("L_COPY_CLONE")]
		public const  int LCopyClone =  3;
		/// <summary>
		/// LInsert is 0, the same value an uninitialised int holds, so a default int field reads as
		/// this constant.
		/// </summary>
		[global::Android.Runtime.Register("L_INSERT")]
		public const  int LInsert =  0;
		[global::Android.Runtime.Register("L_SORT_BY_AREA")]
		public const  int LSortByArea =  10;
		[global::Android.Runtime.Register("L_SORT_BY_ASPECT_RATIO")]
		public const  int LSortByAspectRatio =  11;
		[global::Android.Runtime.Register("L_SORT_BY_HEIGHT")]
		public const  int LSortByHeight =  6;
		[global::Android.Runtime.Register("L_SORT_BY_MAX_DIMENSION")]
		public const  int LSortByMaxDimension =  8;
		[global::Android.Runtime.Register("L_SORT_BY_MIN_DIMENSION")]
		public const  int LSortByMinDimension =  7;
		[global::Android.Runtime.Register("L_SORT_BY_PERIMETER")]
		public const  int LSortByPerimeter =  9;
		[global::Android.Runtime.Register("L_SORT_BY_WIDTH")]
		public const  int LSortByWidth =  5;
		[global::Android.Runtime.Register("L_SORT_BY_X")]
		public const  int LSortByX =  3;
		[global::Android.Runtime.Register("L_SORT_BY_Y")]
		public const  int LSortByY =  4;
		[global::Android.Runtime.Register("L_SORT_DECREASING")]
		public const  int LSortDecreasing =  2;
		[global::Android.Runtime.Register("L_SORT_INCREASING")]
		public const  int LSortIncreasing =  1;

		internal static new IntPtr java_class_handle;
		/// <summary>
		/// FindClass fills java_class_handle on the first read and returns the cached reference on
		/// every later read.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/googlecode/leptonica/android/Constants", ref java_class_handle);
			}
		}
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Constants); }
		}

		protected Constants (IntPtr javaReference, JniHandleOwnership transfer) : 
				base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.googlecode.leptonica.android']/class[@name='Constants']/constructor[@name='Constants' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public Constants ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {

				// A managed subclass has its own Java peer type, so the instance is created from
				// GetType() and not from this class's cached constructor ID.
				if (GetType () != typeof (Constants)) {
					SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V"), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				// The constructor method ID is looked up once and reused; zero marks it as not yet
				// fetched.
				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}
	}
}
