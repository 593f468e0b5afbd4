/*
 * Declares the managed form of a Java callback interface for progress reports, plus an invoker
 * that lets a Java object implementing it be used through that interface. The Register attribute
 * on the interface names the invoker, so a Java implementation handed to managed code is wrapped
 * by IProgressNotifierInvoker. The invoker's constructor checks the object's class and holds a
 * global reference to that class until Dispose.
 */
using System;
using Android.Runtime;

namespace Com.Googlecode.Tesseract.Android {
	public partial class TessBaseAPI {
		// Metadata.xml XPath interface reference: path="/api/package[@name='com.googlecode.tesseract.android']/interface[@name='TessBaseAPI.ProgressNotifier']"
		[Register ("com/googlecode/tesseract/android/TessBaseAPI$ProgressNotifier", "", "Com.Googlecode.Tesseract.Android.TessBaseAPI/IProgressNotifierInvoker")]
		public partial interface IProgressNotifier : IJavaObject, IDisposable {
			
			/// <summary>
			/// Receives a ProgressValues object for each report. The connector string names the
			/// handler on the invoker type in the binding assembly.
			/// </summary>
			[Register ("onProgressValues", "(Lcom/googlecode/tesseract/android/TessBaseAPI$ProgressValues;)V", "GetOnProgressValues_Lcom_googlecode_tesseract_android_TessBaseAPI_ProgressValues_Handler:Com.Googlecode.Tesseract.Android.TessBaseAPI/IProgressNotifierInvoker, Tesseract.Binding.Droid")]
			void OnProgressValues (global::Com.Googlecode.Tesseract.Android.TessBaseAPI.ProgressValues p0);
		}

		[global::Android.Runtime.RegisterAttribute ("com/googlecode/tesseract/android/TessBaseAPI$ProgressNotifier", DoNotGenerateAcw=true)]
		internal partial class IProgressNotifierInvoker : Java.Lang.Object, IProgressNotifier {
			
			/// <summary>
			/// Resolved when the invoker type is first initialised; Validate uses it to reject
			/// handles of any other class.
			/// </summary>
			static IntPtr java_class_ref = global::Android.Runtime.JNIEnv.FindClass ("com/googlecode/tesseract/android/TessBaseAPI$ProgressNotifier");
			/// <summary>
			/// Global reference to the runtime class of the wrapped object. It is owned by this
			/// invoker, released in Dispose, and returned as ThresholdClass.
			/// </summary>
			IntPtr class_ref;

			public static IProgressNotifier GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return Java.Lang.Object.GetObject<IProgressNotifier> (handle, transfer);
			}

			static IntPtr Validate (IntPtr handle)
			{
				// Validate runs inside the base-constructor argument, so a handle of the wrong
				// class throws InvalidCastException before any wrapper state exists.
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
								JNIEnv.GetClassNameFromInstance (handle), "com.googlecode.tesseract.android.TessBaseAPI.ProgressNotifier"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				// Zeroing after deletion makes a second Dispose skip the delete instead of freeing
				// the same global reference twice.
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IProgressNotifierInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass yields a local reference. It is promoted to a global one that
				// outlives the current JNI frame, and the local one is then dropped.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override System.Type ThresholdType {
				get { return typeof (IProgressNotifierInvoker); }
			}

			static Delegate cb_onProgressValues_Lcom_googlecode_tesseract_android_TessBaseAPI_ProgressValues_;
#pragma warning disable 0169
			static Delegate GetOnProgressValues_Lcom_googlecode_tesseract_android_TessBaseAPI_ProgressValues_Handler ()
			{
				if (cb_onProgressValues_Lcom_googlecode_tesseract_android_TessBaseAPI_ProgressValues_ == null)
					cb_onProgressValues_Lcom_googlecode_tesseract_android_TessBaseAPI_ProgressValues_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnProgressValues_Lcom_googlecode_tesseract_android_TessBaseAPI_ProgressValues_);
				return cb_onProgressValues_Lcom_googlecode_tesseract_android_TessBaseAPI_ProgressValues_;
			}

			/// <summary>
			/// Java calls this when it invokes onProgressValues on a managed implementation. Both
			/// the implementer and the ProgressValues argument are wrapped without taking
			/// ownership, then the call is forwarded.
			/// </summary>
			static void n_OnProgressValues_Lcom_googlecode_tesseract_android_TessBaseAPI_ProgressValues_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				TessBaseAPI.IProgressNotifier __this = global::Java.Lang.Object.GetObject<Com.Googlecode.Tesseract.Android.TessBaseAPI.IProgressNotifier> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				Com.Googlecode.Tesseract.Android.TessBaseAPI.ProgressValues p0 = global::Java.Lang.Object.GetObject<Com.Googlecode.Tesseract.Android.TessBaseAPI.ProgressValues> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnProgressValues (p0);
			}
#pragma warning restore 0169

			IntPtr id_onProgressValues_Lcom_googlecode_tesseract_android_TessBaseAPI_ProgressValues_;
		}
	}
}
