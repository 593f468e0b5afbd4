/*
 * Wraps the Java Edge class: three int constants registered under their Java names and one static
 * call, pixSobelEdgeFilter, which passes a Pix and an int to Java and returns a Pix. The call
 * follows the same path as the other wrappers. It resolves the class, fetches and caches the
 * static method ID, turns the Pix argument into a local reference, calls Java, wraps the result,
 * and deletes the argument reference.
 */
using System;
using Android.Graphics;
using Android.Runtime;

namespace Com.Googlecode.Leptonica.Android
{
	/// <summary>
	/// This class provides static methods for edge detection. 
	/// <p/>
	/// leptonica 
	/// <p/>
	/// Edge.java 
	/// <p/>
	/// Created on Aug 29, 2011, updated on Sep 5, 2011
	/// </summary>
	[global::Android.Runtime.Register("com/googlecode/leptonica/android/Edge", DoNotGenerateAcw=true)]
	public class Edge : global::Java.Lang.Object {
		/// <summary>
		/// Plain int constants with values 0, 1 and 2; as const fields, their values are built into
		/// each caller.
		/// </summary>
		[global::Android.Runtime.Register("L_ALL_EDGES")]
		public const  int LAllEdges =  2;
		[global::Android.Runtime.Register("L_HORIZONTAL_EDGES")]
		public const  int LHorizontalEdges =  0;
		[global::Android.Runtime.Register("L_VERTICAL_EDGES")]
		public const  int LVerticalEdges =  1;
		internal static new IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/googlecode/leptonica/android/Edge", ref java_class_handle);
			}
		}
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Edge); }
		}

		protected Edge (IntPtr javaReference, JniHandleOwnership transfer) : 
				base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.googlecode.leptonica.android']/class[@name='Edge']/constructor[@name='Edge' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public Edge ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {

				if (GetType () != typeof (Edge)) {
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
		/// The field name ends in _I because this ID belongs to the (Pix, int) signature; each
		/// signature needs its own cached ID.
		/// </summary>
		static IntPtr id_pixSobelEdgeFilter_Lcom_googlecode_leptonica_android_Pix_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.leptonica.android']/class[@name='Edge']/method[@name='pixSobelEdgeFilter' and count(parameter)=2 and parameter[1][@type='com.googlecode.leptonica.android.Pix'] and parameter[2][@type='int']]"
		[global::Android.Runtime.Register ("pixSobelEdgeFilter", "(Lcom/googlecode/leptonica/android/Pix;I)Lcom/googlecode/leptonica/android/Pix;", "")]
		public static unsafe global::Com.Googlecode.Leptonica.Android.Pix PixSobelEdgeFilter (global::Com.Googlecode.Leptonica.Android.Pix pixs, int orientFlag)
		{
			if (id_pixSobelEdgeFilter_Lcom_googlecode_leptonica_android_Pix_I == IntPtr.Zero)
				id_pixSobelEdgeFilter_Lcom_googlecode_leptonica_android_Pix_I = JNIEnv.GetStaticMethodID (class_ref, "pixSobelEdgeFilter", "(Lcom/googlecode/leptonica/android/Pix;I)Lcom/googlecode/leptonica/android/Pix;");
			IntPtr native_pixs = JNIEnv.ToLocalJniHandle (pixs);
			try {
				// Two slots in signature order hold the Pix reference in slot 0 and orientFlag in
				// slot 1; PixSobelEdgeFilter(p, LAllEdges), for example, puts 2 in slot 1.
				// orientFlag passes through unchecked on the managed side.
				JValue* __args = stackalloc JValue[2];
				__args [0] = new JValue (native_pixs);
				__args [1] = new JValue (orientFlag);
				global::Com.Googlecode.Leptonica.Android.Pix __ret = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Leptonica.Android.Pix> (JNIEnv.CallStaticObjectMethod  (class_ref, id_pixSobelEdgeFilter_Lcom_googlecode_leptonica_android_Pix_I, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// Runs after the result is wrapped or after an exception, so the argument
				// reference never outlives the call.
				JNIEnv.DeleteLocalRef (native_pixs);
			}
		}
	}
}
