/*
 * Exposes one Java static method, convertTo8, which takes a Pix and returns a Pix. The wrapper
 * turns the managed Pix into a local JNI reference, calls the method through a cached static
 * method ID, wraps the returned reference as a managed Pix, and then deletes the argument
 * reference. The class also has the usual lazily resolved class reference and a no-argument
 * constructor, though ConvertTo8 is static and needs no instance.
 */
using System;
using Android.Graphics;
using Android.Runtime;

namespace Com.Googlecode.Leptonica.Android
{
	/// <summary>
	/// This class provides static methods converting an image. 
	/// <p/>
	/// leptonica 
	/// <p/>
	/// Convert.java 
	/// <p/>
	/// Created on Aug 29, 2011, updated on Sep 5, 2011
	/// </summary>
	[global::Android.Runtime.Register("com/googlecode/leptonica/android/Convert", DoNotGenerateAcw=true)]
	public class Convert : global::Java.Lang.Object {
		internal static new IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/googlecode/leptonica/android/Convert", ref java_class_handle);
			}
		}
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Convert); }
		}

		protected Convert (IntPtr javaReference, JniHandleOwnership transfer) : 
				base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.googlecode.leptonica.android']/class[@name='Convert']/constructor[@name='Convert' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public Convert ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {

				if (GetType () != typeof (Convert)) {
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
		/// Static method ID for the one-Pix signature; it stays zero until the first call of
		/// ConvertTo8 looks it up.
		/// </summary>
		static IntPtr id_convertTo8_Lcom_googlecode_leptonica_android_Pix_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.leptonica.android']/class[@name='Convert']/method[@name='convertTo8' and count(parameter)=1 and parameter[1][@type='com.googlecode.leptonica.android.Pix']]"
		[global::Android.Runtime.Register ("convertTo8", "(Lcom/googlecode/leptonica/android/Pix;)Lcom/googlecode/leptonica/android/Pix;", "")]
		public static unsafe global::Com.Googlecode.Leptonica.Android.Pix ConvertTo8 (global::Com.Googlecode.Leptonica.Android.Pix pixs)
		{
			if (id_convertTo8_Lcom_googlecode_leptonica_android_Pix_ == IntPtr.Zero)
				id_convertTo8_Lcom_googlecode_leptonica_android_Pix_ = JNIEnv.GetStaticMethodID (class_ref, "convertTo8", "(Lcom/googlecode/leptonica/android/Pix;)Lcom/googlecode/leptonica/android/Pix;");
			// The new local reference counts against the JNI local reference table, which is why
			// the finally block deletes it whether or not the call throws.
			IntPtr native_pixs = JNIEnv.ToLocalJniHandle (pixs);
			try {
				// stackalloc keeps the one-element JValue argument array on the stack, which is
				// why the method carries the unsafe modifier; slot order must match the JNI
				// signature.
				JValue* __args = stackalloc JValue[1];
				__args [0] = new JValue (native_pixs);
				// TransferLocalRef hands the returned local reference to the new Pix wrapper, so
				// nothing else has to delete it.
				global::Com.Googlecode.Leptonica.Android.Pix __ret = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Leptonica.Android.Pix> (JNIEnv.CallStaticObjectMethod  (class_ref, id_convertTo8_Lcom_googlecode_leptonica_android_Pix_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_pixs);
			}
		}
	}
}
