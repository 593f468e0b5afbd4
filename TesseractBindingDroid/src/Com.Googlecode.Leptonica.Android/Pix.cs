// com.googlecode.leptonica.android.Pix: the class the binding passes on (no member of it is called).
using System;
using Android.Runtime;

namespace Com.Googlecode.Leptonica.Android {

	/// <summary>
	/// Maps this type to the Java Pix class; since no Java wrapper class is produced, instances
	/// arrive only from Java calls, such as TessBaseAPI.SetImage's Pix overload receiving one.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("com/googlecode/leptonica/android/Pix", DoNotGenerateAcw=true)]
	public class Pix : global::Java.Lang.Object {
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				// The first lookup stores the class handle in java_class_handle and later reads
				// return it.
				return JNIEnv.FindClass ("com/googlecode/leptonica/android/Pix", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Pix); }
		}

		/// <summary>
		/// Wraps a Java reference the runtime already holds; transfer decides who owns it.
		/// </summary>
		protected Pix (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
