/*
 * Wraps the Java MorphApp class with four static calls that each send a Pix to Java and return a
 * Pix. pixFastTophat and pixTophat also take three ints with the (Pix, int, int, int) signature,
 * while pixFastTophatBlack and pixFastTophatWhite take only a Pix; each call keeps its own cached
 * static method ID. Every wrapper turns the Pix into a local JNI reference, calls Java through
 * class_ref, wraps the returned reference as a managed Pix and deletes the argument reference in
 * finally. Four constants give default sizes and two type selectors under their Java names.
 */
using System;
using Android.Graphics;
using Android.Runtime;

namespace Com.Googlecode.Leptonica.Android
{
	/// <summary>
	/// This class provides static methods for morphology transform. 
	/// <p/>
	/// leptonica 
	/// <p/>
	/// MorphApp.java 
	/// <p/>
	/// Created on Aug 29, 2011, updated on Sep 5, 2011
	/// </summary>
	[global::Android.Runtime.Register("com/googlecode/leptonica/android/MorphApp", DoNotGenerateAcw=true)]
	public class MorphApp : global::Java.Lang.Object {
		/// <summary>
		/// DefaultHeight and DefaultWidth are both 7; no method in this class reads them, so
		/// callers who want them must pass them to PixFastTophat or PixTophat.
		/// </summary>
		[global::Android.Runtime.Register("DEFAULT_HEIGHT")]
		public const  int DefaultHeight =  7;
		[global::Android.Runtime.Register("DEFAULT_WIDTH")]
		public const  int DefaultWidth =  7;
		/// <summary>
		/// LTophatBlack is 1 and LTophatWhite is 0; they are plain ints, so nothing on the managed
		/// side checks that tophatType or type holds one of them.
		/// </summary>
		[global::Android.Runtime.Register("L_TOPHAT_BLACK")]
		public const  int LTophatBlack =  1;
		[global::Android.Runtime.Register("L_TOPHAT_WHITE")]
		public const  int LTophatWhite =  0;
		internal static new IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/googlecode/leptonica/android/MorphApp", ref java_class_handle);
			}
		}
		/// <summary>
		/// ThresholdClass and ThresholdType report this binding's Java class and managed type to
		/// the Java.Lang.Object base.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (MorphApp); }
		}

		protected MorphApp (IntPtr javaReference, JniHandleOwnership transfer) : 
				base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.googlecode.leptonica.android']/class[@name='MorphApp']/constructor[@name='MorphApp' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public MorphApp ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {

				if (GetType () != typeof (MorphApp)) {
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
		/// The _III suffix marks the three int parameters after the Pix; PixTophat has the same
		/// signature but a different Java method name, so it needs its own ID.
		/// </summary>
		static IntPtr id_pixFastTophat_Lcom_googlecode_leptonica_android_Pix_III;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.leptonica.android']/class[@name='MorphApp']/method[@name='pixFastTophat' and count(parameter)=4 and parameter[1][@type='com.googlecode.leptonica.android.Pix'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
		[global::Android.Runtime.Register ("pixFastTophat", "(Lcom/googlecode/leptonica/android/Pix;III)Lcom/googlecode/leptonica/android/Pix;", "")]
		public static unsafe global::Com.Googlecode.Leptonica.Android.Pix PixFastTophat (global::Com.Googlecode.Leptonica.Android.Pix pixs, int xsize, int ysize, int tophatType)
		{
			if (id_pixFastTophat_Lcom_googlecode_leptonica_android_Pix_III == IntPtr.Zero)
				id_pixFastTophat_Lcom_googlecode_leptonica_android_Pix_III = JNIEnv.GetStaticMethodID (class_ref, "pixFastTophat", "(Lcom/googlecode/leptonica/android/Pix;III)Lcom/googlecode/leptonica/android/Pix;");
			IntPtr native_pixs = JNIEnv.ToLocalJniHandle (pixs);
			try {
				// Four slots in signature order: PixFastTophat(p, DefaultWidth, DefaultHeight,
				// LTophatBlack) sends the reference to p, 7, 7 and 1. Passing the sizes in swapped
				// order would still compile, since both are int.
				JValue* __args = stackalloc JValue[4];
				__args [0] = new JValue (native_pixs);
				__args [1] = new JValue (xsize);
				__args [2] = new JValue (ysize);
				__args [3] = new JValue (tophatType);
				global::Com.Googlecode.Leptonica.Android.Pix __ret = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Leptonica.Android.Pix> (JNIEnv.CallStaticObjectMethod  (class_ref, id_pixFastTophat_Lcom_googlecode_leptonica_android_Pix_III, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_pixs);
			}
		}

		/// <summary>
		/// The Black and White variants share the one-Pix signature but are separate Java methods,
		/// so each caches its own ID.
		/// </summary>
		static IntPtr id_pixFastTophatBlack_Lcom_googlecode_leptonica_android_Pix_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.leptonica.android']/class[@name='MorphApp']/method[@name='pixFastTophatBlack' and count(parameter)=1 and parameter[1][@type='com.googlecode.leptonica.android.Pix']]"
		[global::Android.Runtime.Register ("pixFastTophatBlack", "(Lcom/googlecode/leptonica/android/Pix;)Lcom/googlecode/leptonica/android/Pix;", "")]
		public static unsafe global::Com.Googlecode.Leptonica.Android.Pix PixFastTophatBlack (global::Com.Googlecode.Leptonica.Android.Pix pixs)
		{
			if (id_pixFastTophatBlack_Lcom_googlecode_leptonica_android_Pix_ == IntPtr.Zero)
				id_pixFastTophatBlack_Lcom_googlecode_leptonica_android_Pix_ = JNIEnv.GetStaticMethodID (class_ref, "pixFastTophatBlack", "(Lcom/googlecode/leptonica/android/Pix;)Lcom/googlecode/leptonica/android/Pix;");
			IntPtr native_pixs = JNIEnv.ToLocalJniHandle (pixs);
			try {
				JValue* __args = stackalloc JValue[1];
				__args [0] = new JValue (native_pixs);
				global::Com.Googlecode.Leptonica.Android.Pix __ret = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Leptonica.Android.Pix> (JNIEnv.CallStaticObjectMethod  (class_ref, id_pixFastTophatBlack_Lcom_googlecode_leptonica_android_Pix_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// Runs even when the Java call throws, so the argument reference is released on
				// every path.
				JNIEnv.DeleteLocalRef (native_pixs);
			}
		}

		static IntPtr id_pixFastTophatWhite_Lcom_googlecode_leptonica_android_Pix_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.leptonica.android']/class[@name='MorphApp']/method[@name='pixFastTophatWhite' and count(parameter)=1 and parameter[1][@type='com.googlecode.leptonica.android.Pix']]"
		[global::Android.Runtime.Register ("pixFastTophatWhite", "(Lcom/googlecode/leptonica/android/Pix;)Lcom/googlecode/leptonica/android/Pix;", "")]
		public static unsafe global::Com.Googlecode.Leptonica.Android.Pix PixFastTophatWhite (global::Com.Googlecode.Leptonica.Android.Pix pixs)
		{
			if (id_pixFastTophatWhite_Lcom_googlecode_leptonica_android_Pix_ == IntPtr.Zero)
				id_pixFastTophatWhite_Lcom_googlecode_leptonica_android_Pix_ = JNIEnv.GetStaticMethodID (class_ref, "pixFastTophatWhite", "(Lcom/googlecode/leptonica/android/Pix;)Lcom/googlecode/leptonica/android/Pix;");
			IntPtr native_pixs = JNIEnv.ToLocalJniHandle (pixs);
			try {
				JValue* __args = stackalloc JValue[1];
				__args [0] = new JValue (native_pixs);
				global::Com.Googlecode.Leptonica.Android.Pix __ret = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Leptonica.Android.Pix> (JNIEnv.CallStaticObjectMethod  (class_ref, id_pixFastTophatWhite_Lcom_googlecode_leptonica_android_Pix_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_pixs);
			}
		}

		/// <summary>
		/// Cached ID for pixTophat, kept apart from the pixFastTophat ID although both have the
		/// (Pix;III) signature.
		/// </summary>
		static IntPtr id_pixTophat_Lcom_googlecode_leptonica_android_Pix_III;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.leptonica.android']/class[@name='MorphApp']/method[@name='pixTophat' and count(parameter)=4 and parameter[1][@type='com.googlecode.leptonica.android.Pix'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
		[global::Android.Runtime.Register ("pixTophat", "(Lcom/googlecode/leptonica/android/Pix;III)Lcom/googlecode/leptonica/android/Pix;", "")]
		public static unsafe global::Com.Googlecode.Leptonica.Android.Pix PixTophat (global::Com.Googlecode.Leptonica.Android.Pix pixs, int hsize, int vsize, int type)
		{
			if (id_pixTophat_Lcom_googlecode_leptonica_android_Pix_III == IntPtr.Zero)
				id_pixTophat_Lcom_googlecode_leptonica_android_Pix_III = JNIEnv.GetStaticMethodID (class_ref, "pixTophat", "(Lcom/googlecode/leptonica/android/Pix;III)Lcom/googlecode/leptonica/android/Pix;");
			IntPtr native_pixs = JNIEnv.ToLocalJniHandle (pixs);
			try {
				// Same layout as PixFastTophat but with hsize, vsize and type: PixTophat(p, 7, 7,
				// LTophatWhite) sends the reference to p, 7, 7 and 0.
				JValue* __args = stackalloc JValue[4];
				__args [0] = new JValue (native_pixs);
				__args [1] = new JValue (hsize);
				__args [2] = new JValue (vsize);
				__args [3] = new JValue (type);
				// The returned local reference goes to the wrapper, so only native_pixs is deleted
				// below.
				global::Com.Googlecode.Leptonica.Android.Pix __ret = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Leptonica.Android.Pix> (JNIEnv.CallStaticObjectMethod  (class_ref, id_pixTophat_Lcom_googlecode_leptonica_android_Pix_III, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				JNIEnv.DeleteLocalRef (native_pixs);
			}
		}
	}
}
