/*
 * Exposes a Java TessPdfRenderer object to .NET on Android through JNI. The public constructor
 * turns the string argument into a Java string, packs both arguments into a JValue array and
 * creates the Java instance, then stores its handle. Each member looks up its JNI method ID on
 * first use and caches it in a static field. It calls virtually when the runtime type is exactly
 * this class, and non-virtually against this class otherwise. The static n_ callbacks let Java
 * reach a managed instance from its native pointer, and each delegate for them is created once and
 * cached.
 */
using System;
using Android.Runtime;

namespace Com.Googlecode.Tesseract.Android {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessPdfRenderer']"
	[global::Android.Runtime.RegisterAttribute ("com/googlecode/tesseract/android/TessPdfRenderer", DoNotGenerateAcw=true)]
	public class TessPdfRenderer : global::Java.Lang.Object {
		internal static new IntPtr java_class_handle;
		/// <summary>
		/// FindClass resolves the Java class on first access and caches it in java_class_handle
		/// through the ref argument, so later reads skip the lookup.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/googlecode/tesseract/android/TessPdfRenderer", ref java_class_handle);
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType are compared with the runtime type to choose between
		/// virtual and non-virtual calls.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (TessPdfRenderer); }
		}

		/// <summary>
		/// Wraps an existing Java reference; transfer tells whether this wrapper takes ownership of
		/// that reference.
		/// </summary>
		protected TessPdfRenderer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_getNativePdfRenderer;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessPdfRenderer']/method[@name='getNativePdfRenderer' and count(parameter)=0]"
		public virtual unsafe long NativePdfRenderer {
			[Register ("getNativePdfRenderer", "()J", "GetGetNativePdfRendererHandler")]
			get {
				// The method ID is fetched once and reused by every later read.
				if (id_getNativePdfRenderer == IntPtr.Zero)
					id_getNativePdfRenderer = JNIEnv.GetMethodID (class_ref, "getNativePdfRenderer", "()J");
				try {

					// An exact match calls virtually, so Java-side overrides run. For a managed
					// subclass, the non-virtual call reaches this class's Java implementation
					// instead of dispatching back into the subclass. That ID is looked up on every
					// call, not cached.
					if (((object) this).GetType () == ThresholdType)
						return JNIEnv.CallLongMethod  (Handle, id_getNativePdfRenderer);
					else
						return JNIEnv.CallNonvirtualLongMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getNativePdfRenderer", "()J"));
				} finally {
				}
			}
		}

		static Delegate cb_getNativePdfRenderer;
		/// <summary>
		/// The delegate is built on first request and cached, so Java registration reuses one
		/// instance.
		/// </summary>
		static Delegate GetGetNativePdfRendererHandler ()
		{
			if (cb_getNativePdfRenderer == null)
				cb_getNativePdfRenderer = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_GetNativePdfRenderer);
			return cb_getNativePdfRenderer;
		}

		static long n_GetNativePdfRenderer (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer resolves the managed wrapper without taking ownership of the reference
			// Java passed in.
			global::Com.Googlecode.Tesseract.Android.TessPdfRenderer __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessPdfRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.NativePdfRenderer;
		}

		static IntPtr id_ctor_Lcom_googlecode_tesseract_android_TessBaseAPI_Ljava_lang_String_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessPdfRenderer']/constructor[@name='TessPdfRenderer' and count(parameter)=2 and parameter[1][@type='com.googlecode.tesseract.android.TessBaseAPI'] and parameter[2][@type='java.lang.String']]"
		[Register (".ctor", "(Lcom/googlecode/tesseract/android/TessBaseAPI;Ljava/lang/String;)V", "")]
		public unsafe TessPdfRenderer (global::Com.Googlecode.Tesseract.Android.TessBaseAPI p0, string p1)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotRegister)
		{
			// A nonzero handle means a Java instance already backs this wrapper, so creating a
			// second one is skipped.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// NewString creates a local reference that the finally block deletes.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				// The array order must match the signature: TessBaseAPI first, then the string.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (native_p1);

				// For a subclass, the instance is created from the managed type, so the Java type
				// registered for that subclass is built instead of the base class.
				if (((object) this).GetType () != typeof (TessPdfRenderer)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (((object) this).GetType (), "(Lcom/googlecode/tesseract/android/TessBaseAPI;Ljava/lang/String;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Lcom/googlecode/tesseract/android/TessBaseAPI;Ljava/lang/String;)V", __args);
					return;
				}

				if (id_ctor_Lcom_googlecode_tesseract_android_TessBaseAPI_Ljava_lang_String_ == IntPtr.Zero)
					id_ctor_Lcom_googlecode_tesseract_android_TessBaseAPI_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lcom/googlecode/tesseract/android/TessBaseAPI;Ljava/lang/String;)V");

				// TransferLocalRef lets the wrapper take over the new local reference as its own
				// handle.
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Lcom_googlecode_tesseract_android_TessBaseAPI_Ljava_lang_String_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lcom_googlecode_tesseract_android_TessBaseAPI_Ljava_lang_String_, __args);
			} finally {
				// The string's local reference is released whether or not creating the instance
				// throws.
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		static IntPtr id_recycle;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessPdfRenderer']/method[@name='recycle' and count(parameter)=0]"
		[Register ("recycle", "()V", "GetRecycleHandler")]
		public virtual unsafe void Recycle ()
		{
			if (id_recycle == IntPtr.Zero)
				id_recycle = JNIEnv.GetMethodID (class_ref, "recycle", "()V");
			try {

				// Same dispatch rule as NativePdfRenderer: virtual for the exact type, non-virtual
				// for subclasses.
				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_recycle);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "recycle", "()V"));
			} finally {
			}
		}

		static Delegate cb_recycle;
		static Delegate GetRecycleHandler ()
		{
			if (cb_recycle == null)
				cb_recycle = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Recycle);
			return cb_recycle;
		}

		static void n_Recycle (IntPtr jnienv, IntPtr native__this)
		{
			// Called from Java; the resolved wrapper's Recycle may be a managed override.
			global::Com.Googlecode.Tesseract.Android.TessPdfRenderer __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.TessPdfRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Recycle ();
		}

	}
}
