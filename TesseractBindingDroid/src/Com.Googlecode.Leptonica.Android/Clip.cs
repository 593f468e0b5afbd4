/*
 * Wraps the Java class com/googlecode/leptonica/android/Clip as a managed peer that has only
 * constructors; class_ref resolves the Java class on first use, and the public constructor creates
 * the matching Java instance.
 */
using System;
using Android.Runtime;

namespace Com.Googlecode.Leptonica.Android
{
	/// <summary>
	/// This class provides static methods for clipping. 
	/// <p/>
	/// leptonica 
	/// <p/>
	/// Clip.java 
	/// <p/>
	/// Created on Jul 31, 2011, updated on Sep 5, 2011
	/// </summary>
	[global::Android.Runtime.Register("com/googlecode/leptonica/android/Clip", DoNotGenerateAcw=true)]
	public class Clip : global::Java.Lang.Object {
		/// <summary>
		/// Cached JNI class reference that stays zero until the first read of class_ref fills it;
		/// new hides the base class field of the same name.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/googlecode/leptonica/android/Clip", ref java_class_handle);
			}
		}
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Clip); }
		}

		/// <summary>
		/// The runtime uses this to wrap an existing Java Clip; transfer says whether this wrapper
		/// takes over the given reference.
		/// </summary>
		protected Clip (IntPtr javaReference, JniHandleOwnership transfer) : 
				base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.googlecode.leptonica.android']/class[@name='Clip']/constructor[@name='Clip' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public Clip ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means a Java object is already attached, so making another here
			// would leave two Java instances behind one wrapper.
			if (Handle != IntPtr.Zero)
				return;

			try {

				if (GetType () != typeof (Clip)) {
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
	}
}
