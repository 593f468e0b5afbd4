/*
 * Wraps the Java JpegIO class, whose compressToJpeg returns a Java byte array instead of a Pix.
 * Both overloads follow one path: cache the static method ID for their own signature, pass the Pix
 * as a local JNI reference, and call Java. They then turn the returned array into a managed byte[]
 * through JNIEnv.GetArray and delete the argument reference in a finally block. The two constants
 * give a default quality and progressive flag under their Java names.
 */
using System;
using Android.Graphics;
using Android.Runtime;

namespace Com.Googlecode.Leptonica.Android
{
	/// <summary>
	/// This class provides static methods for Jpeg I/O. 
	/// <p/>
	/// leptonica 
	/// <p/>
	/// JpegIO.java 
	/// <p/>
	/// Created on Jul 31, 2011, updated on Sep 5, 2011
	/// </summary>
	[global::Android.Runtime.Register("com/googlecode/leptonica/android/JpegIO", DoNotGenerateAcw=true)]
	public class JpegIO : global::Java.Lang.Object {

		// default progressive encoding flag
		[global::Android.Runtime.Register("DEFAULT_PROGRESSIVE")]
		public const  bool DefaultProgressive =  false;

		// default quality for compression
		[global::Android.Runtime.Register("DEFAULT_QUALITY")]
		public const  int DefaultQuality =  85;

		internal static new IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/googlecode/leptonica/android/JpegIO", ref java_class_handle);
			}
		}
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (JpegIO); }
		}

		protected JpegIO (IntPtr javaReference, JniHandleOwnership transfer) : 
				base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Cached ID of the no-argument Java constructor; the static compress methods never need an
		/// instance.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.googlecode.leptonica.android']/class[@name='JpegIO']/constructor[@name='JpegIO' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public JpegIO ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {

				if (GetType () != typeof (JpegIO)) {
					SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V"), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		/// <summary>
		/// ID for the signature (Pix)[B, where [B is the JNI form of a Java byte array return type.
		/// </summary>
		static IntPtr id_compressToJpeg_Lcom_googlecode_leptonica_android_Pix_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.leptonica.android']/class[@name='JpegIO']/method[@name='compressToJpeg' and count(parameter)=1 and parameter[1][@type='com.googlecode.leptonica.android.Pix']]"
		[global::Android.Runtime.Register ("compressToJpeg", "(Lcom/googlecode/leptonica/android/Pix;)[B", "")]
		public static unsafe byte[] CompressToJpeg (global::Com.Googlecode.Leptonica.Android.Pix pixs)
		{
			if (id_compressToJpeg_Lcom_googlecode_leptonica_android_Pix_ == IntPtr.Zero)
				id_compressToJpeg_Lcom_googlecode_leptonica_android_Pix_ = JNIEnv.GetStaticMethodID (class_ref, "compressToJpeg", "(Lcom/googlecode/leptonica/android/Pix;)[B");
			IntPtr native_pixs = JNIEnv.ToLocalJniHandle (pixs);
			try {
				JValue* __args = stackalloc JValue[1];
				__args [0] = new JValue (native_pixs);
				// GetArray takes over the returned local reference through TransferLocalRef and
				// builds a byte[] from it using typeof(byte) as the element type.
				byte[] __ret = (byte[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_compressToJpeg_Lcom_googlecode_leptonica_android_Pix_, __args), JniHandleOwnership.TransferLocalRef, typeof (byte));
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_pixs);
			}
		}

		/// <summary>
		/// The _IZ suffix marks the int quality and boolean progressive parameters; Z is the JNI
		/// letter for boolean.
		/// </summary>
		static IntPtr id_compressToJpeg_Lcom_googlecode_leptonica_android_Pix_IZ;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.leptonica.android']/class[@name='JpegIO']/method[@name='compressToJpeg' and count(parameter)=3 and parameter[1][@type='com.googlecode.leptonica.android.Pix'] and parameter[2][@type='int'] and parameter[3][@type='boolean']]"
		[global::Android.Runtime.Register ("compressToJpeg", "(Lcom/googlecode/leptonica/android/Pix;IZ)[B", "")]
		public static unsafe byte[] CompressToJpeg (global::Com.Googlecode.Leptonica.Android.Pix pixs, int quality, bool progressive)
		{
			if (id_compressToJpeg_Lcom_googlecode_leptonica_android_Pix_IZ == IntPtr.Zero)
				id_compressToJpeg_Lcom_googlecode_leptonica_android_Pix_IZ = JNIEnv.GetStaticMethodID (class_ref, "compressToJpeg", "(Lcom/googlecode/leptonica/android/Pix;IZ)[B");
			IntPtr native_pixs = JNIEnv.ToLocalJniHandle (pixs);
			try {
				// Slot order follows (Pix;IZ): CompressToJpeg(p, DefaultQuality,
				// DefaultProgressive) fills slot 0 with the reference to p, slot 1 with 85 and
				// slot 2 with false. quality is not range-checked on the managed side.
				JValue* __args = stackalloc JValue[3];
				__args [0] = new JValue (native_pixs);
				__args [1] = new JValue (quality);
				__args [2] = new JValue (progressive);
				byte[] __ret = (byte[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_compressToJpeg_Lcom_googlecode_leptonica_android_Pix_IZ, __args), JniHandleOwnership.TransferLocalRef, typeof (byte));
				return __ret;
			} finally {
				// Deletes only the argument reference, because GetArray has already taken the
				// returned array's reference.
				JNIEnv.DeleteLocalRef (native_pixs);
			}
		}
	}
}
