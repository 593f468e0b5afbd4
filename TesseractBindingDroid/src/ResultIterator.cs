// com.googlecode.tesseract.android.ResultIterator: the class the binding passes on (no member of it is called).
using System;
using Android.Runtime;

namespace Com.Googlecode.Tesseract.Android {

	/// <summary>
	/// Registers the managed wrapper for the Java ResultIterator class; no Java callable wrapper is
	/// made, so a managed ResultIterator only stands for an object the Java side returned.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("com/googlecode/tesseract/android/ResultIterator", DoNotGenerateAcw=true)]
	public class ResultIterator : global::Java.Lang.Object {
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				// Looks up the class on first use only and caches its handle in java_class_handle.
				return JNIEnv.FindClass ("com/googlecode/tesseract/android/ResultIterator", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the base class which Java class and managed type
		/// this wrapper stands for.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (ResultIterator); }
		}

		/// <summary>
		/// The runtime calls this when it must wrap a Java reference; transfer sets ownership of
		/// that reference.
		/// </summary>
		protected ResultIterator (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
