// com.googlecode.leptonica.android.Box: the class the binding passes on (no member of it is called).
using System;
using Android.Runtime;

namespace Com.Googlecode.Leptonica.Android {

	/// <summary>
	/// Ties this managed type to the Java class of the same path; with DoNotGenerateAcw no
	/// Java-side wrapper class is made for it, so a Box only ever wraps an object Java created.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("com/googlecode/leptonica/android/Box", DoNotGenerateAcw=true)]
	public class Box : global::Java.Lang.Object {
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				// The class is looked up only while java_class_handle is zero; the handle is then
				// kept there and reused.
				return JNIEnv.FindClass ("com/googlecode/leptonica/android/Box", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Box); }
		}

		/// <summary>
		/// The runtime uses this to wrap an existing Java reference; transfer says what becomes of
		/// that reference.
		/// </summary>
		protected Box (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
