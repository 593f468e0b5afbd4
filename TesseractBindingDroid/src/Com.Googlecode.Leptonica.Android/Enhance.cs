/*
 * Wraps the Java Enhance class, which offers unsharpMasking in two overloads: one takes only a
 * Pix, the other a Pix, an int half-width and a float fraction. Each overload caches its own
 * static method ID, because JNI IDs are looked up per signature. Both pass the Pix as a local
 * reference and delete it in a finally block once the returned Pix has been wrapped. Two constants
 * give a default half-width and fraction under their Java names.
 */
using System;
using Android.Graphics;
using Android.Runtime;

namespace Com.Googlecode.Leptonica.Android
{
	/// <summary>
	/// This class provides static methods for image enhancement. 
	/// <p/>
	/// leptonica 
	/// <p/>
	/// Enhance.java 
	/// <p/>
	/// Created on Aug 29, 2011, updated on Sep 5, 2011
	/// </summary>
	[global::Android.Runtime.Register("com/googlecode/leptonica/android/Enhance", DoNotGenerateAcw=true)]
	public class Enhance : global::Java.Lang.Object {
		/// <summary>
		/// Neither overload below reads these constants; the one-argument overload calls the
		/// one-parameter Java method instead of passing these values itself.
		/// </summary>
		[global::Android.Runtime.Register("DEFAULT_UNSHARP_FRACTION")]
		public const  float DefaultUnsharpFraction =  0.3f;
		[global::Android.Runtime.Register("DEFAULT_UNSHARP_HALFWIDTH")]
		public const  int DefaultUnsharpHalfwidth =  1;
		internal static new IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/googlecode/leptonica/android/Enhance", ref java_class_handle);
			}
		}
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Enhance); }
		}

		protected Enhance (IntPtr javaReference, JniHandleOwnership transfer) : 
				base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.googlecode.leptonica.android']/class[@name='Enhance']/constructor[@name='Enhance' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public Enhance ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means a Java object is already attached; creating one here would
			// replace it.
			if (Handle != IntPtr.Zero)
				return;

			try {

				if (GetType () != typeof (Enhance)) {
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
		/// ID for the (Pix) signature, kept apart from the (Pix, int, float) ID below even though
		/// the Java method name is the same.
		/// </summary>
		static IntPtr id_unsharpMasking_Lcom_googlecode_leptonica_android_Pix_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.leptonica.android']/class[@name='Enhance']/method[@name='unsharpMasking' and count(parameter)=1 and parameter[1][@type='com.googlecode.leptonica.android.Pix']]"
		[global::Android.Runtime.Register ("unsharpMasking", "(Lcom/googlecode/leptonica/android/Pix;)Lcom/googlecode/leptonica/android/Pix;", "")]
		public static unsafe global::Com.Googlecode.Leptonica.Android.Pix UnsharpMasking (global::Com.Googlecode.Leptonica.Android.Pix pixs)
		{
			if (id_unsharpMasking_Lcom_googlecode_leptonica_android_Pix_ == IntPtr.Zero)
				id_unsharpMasking_Lcom_googlecode_leptonica_android_Pix_ = JNIEnv.GetStaticMethodID (class_ref, "unsharpMasking", "(Lcom/googlecode/leptonica/android/Pix;)Lcom/googlecode/leptonica/android/Pix;");
			IntPtr native_pixs = JNIEnv.ToLocalJniHandle (pixs);
			try {
				JValue* __args = stackalloc JValue[1];
				__args [0] = new JValue (native_pixs);
				global::Com.Googlecode.Leptonica.Android.Pix __ret = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Leptonica.Android.Pix> (JNIEnv.CallStaticObjectMethod  (class_ref, id_unsharpMasking_Lcom_googlecode_leptonica_android_Pix_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_pixs);
			}
		}

		/// <summary>
		/// The _IF suffix names the extra int and float parameters of this signature.
		/// </summary>
		static IntPtr id_unsharpMasking_Lcom_googlecode_leptonica_android_Pix_IF;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.leptonica.android']/class[@name='Enhance']/method[@name='unsharpMasking' and count(parameter)=3 and parameter[1][@type='com.googlecode.leptonica.android.Pix'] and parameter[2][@type='int'] and parameter[3][@type='float']]"
		[global::Android.Runtime.Register ("unsharpMasking", "(Lcom/googlecode/leptonica/android/Pix;IF)Lcom/googlecode/leptonica/android/Pix;", "")]
		public static unsafe global::Com.Googlecode.Leptonica.Android.Pix UnsharpMasking (global::Com.Googlecode.Leptonica.Android.Pix pixs, int halfwidth, float fract)
		{
			if (id_unsharpMasking_Lcom_googlecode_leptonica_android_Pix_IF == IntPtr.Zero)
				id_unsharpMasking_Lcom_googlecode_leptonica_android_Pix_IF = JNIEnv.GetStaticMethodID (class_ref, "unsharpMasking", "(Lcom/googlecode/leptonica/android/Pix;IF)Lcom/googlecode/leptonica/android/Pix;");
			IntPtr native_pixs = JNIEnv.ToLocalJniHandle (pixs);
			try {
				// Three slots in (Pix;IF) order: UnsharpMasking(p, DefaultUnsharpHalfwidth,
				// DefaultUnsharpFraction) puts the reference to p in slot 0, 1 in slot 1 and 0.3f
				// in slot 2. The slots carry no type of their own, so their order must match the
				// signature.
				JValue* __args = stackalloc JValue[3];
				__args [0] = new JValue (native_pixs);
				__args [1] = new JValue (halfwidth);
				__args [2] = new JValue (fract);
				// The returned local reference goes to the new wrapper through TransferLocalRef.
				global::Com.Googlecode.Leptonica.Android.Pix __ret = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Leptonica.Android.Pix> (JNIEnv.CallStaticObjectMethod  (class_ref, id_unsharpMasking_Lcom_googlecode_leptonica_android_Pix_IF, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// Deleting the argument reference here keeps repeated calls, such as a loop over
				// many images, from filling the JNI local reference table.
				JNIEnv.DeleteLocalRef (native_pixs);
			}
		}
	}
}
