/*
 * Wraps the Java GrayQuant class with one static call, pixThresholdToBinary, which sends a Pix and
 * an int threshold to Java and returns a Pix. As in the other wrappers, the class reference and
 * the method ID are resolved on first use and cached in static fields. The Pix travels as a
 * temporary local JNI reference, and the result comes back as a managed Pix that owns its returned
 * reference.
 */
using System;
using Android.Graphics;
using Android.Runtime;

namespace Com.Googlecode.Leptonica.Android
{
	/// <summary>
	/// This class provides static methods for GrayQuantization. 
	/// <p/>
	/// leptonica 
	/// <p/>
	/// GrayQuant.java 
	/// <p/>
	/// Created on Aug 29, 2011, updated on Sep 5, 2011
	/// </summary>
	[global::Android.Runtime.Register("com/googlecode/leptonica/android/GrayQuant", DoNotGenerateAcw=true)]
	public class GrayQuant : global::Java.Lang.Object {
		/// <summary>
		/// Shared by class_ref, the constructor and PixThresholdToBinary, which all reach the Java
		/// class through this one cached handle.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/googlecode/leptonica/android/GrayQuant", ref java_class_handle);
			}
		}
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (GrayQuant); }
		}

		protected GrayQuant (IntPtr javaReference, JniHandleOwnership transfer) : 
				base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.googlecode.leptonica.android']/class[@name='GrayQuant']/constructor[@name='GrayQuant' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public GrayQuant ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {

				// Taken only when a managed type derives from GrayQuant; the plain case below uses
				// the cached constructor ID instead.
				if (GetType () != typeof (GrayQuant)) {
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
		/// Zero until the first PixThresholdToBinary call; after that, the lookup is skipped.
		/// </summary>
		static IntPtr id_pixThresholdToBinary_Lcom_googlecode_leptonica_android_Pix_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.leptonica.android']/class[@name='GrayQuant']/method[@name='pixThresholdToBinary' and count(parameter)=2 and parameter[1][@type='com.googlecode.leptonica.android.Pix'] and parameter[2][@type='int']]"
		[global::Android.Runtime.Register ("pixThresholdToBinary", "(Lcom/googlecode/leptonica/android/Pix;I)Lcom/googlecode/leptonica/android/Pix;", "")]
		public static unsafe global::Com.Googlecode.Leptonica.Android.Pix PixThresholdToBinary (global::Com.Googlecode.Leptonica.Android.Pix pixs, int thresh)
		{
			if (id_pixThresholdToBinary_Lcom_googlecode_leptonica_android_Pix_I == IntPtr.Zero)
				id_pixThresholdToBinary_Lcom_googlecode_leptonica_android_Pix_I = JNIEnv.GetStaticMethodID (class_ref, "pixThresholdToBinary", "(Lcom/googlecode/leptonica/android/Pix;I)Lcom/googlecode/leptonica/android/Pix;");
			IntPtr native_pixs = JNIEnv.ToLocalJniHandle (pixs);
			try {
				JValue* __args = stackalloc JValue[2];
				__args [0] = new JValue (native_pixs);
				// thresh goes to Java as a JNI int with no range check here; 128, for example,
				// arrives as 128.
				__args [1] = new JValue (thresh);
				global::Com.Googlecode.Leptonica.Android.Pix __ret = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Leptonica.Android.Pix> (JNIEnv.CallStaticObjectMethod  (class_ref, id_pixThresholdToBinary_Lcom_googlecode_leptonica_android_Pix_I, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_pixs);
			}
		}
	}
}
