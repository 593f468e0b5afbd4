/*
 * Wraps a Java object that reports OCR progress: an integer percent, the current rectangle, the
 * current word's rectangle and four obsolete bounding-box edges, all read-only. Every getter makes
 * its own JNI call, so successive reads can differ if the Java object changes between them. A
 * subclass override is reachable from Java through each n_ callback. For such subclasses the
 * getters call the Java implementation non-virtually.
 */
using System;
using Android.Runtime;
using Android.Graphics;

namespace Com.Googlecode.Tesseract.Android {
	public partial class TessBaseAPI {
		// Metadata.xml XPath class reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI.ProgressValues']"
		[global::Android.Runtime.RegisterAttribute ("com/googlecode/tesseract/android/TessBaseAPI$ProgressValues", DoNotGenerateAcw=true)]
		public partial class ProgressValues : global::Java.Lang.Object {
			/// <summary>
			/// Global class reference cached by FindClass on the first read of class_ref; the new
			/// modifier keeps it separate from the base member.
			/// </summary>
			internal static new IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/googlecode/tesseract/android/TessBaseAPI$ProgressValues", ref java_class_handle);
				}
			}
	
			/// <summary>
			/// The only constructor in this file, and it is protected. Managed code therefore
			/// obtains instances by wrapping references Java hands over, such as the argument of
			/// IProgressNotifier.OnProgressValues.
			/// </summary>
			protected ProgressValues (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}
	
			protected override global::System.Type ThresholdType {
				get { return typeof (ProgressValues); }
			}
	
			static IntPtr id_ctor_Lcom_googlecode_tesseract_android_TessBaseAPI_ILandroid_graphics_Rect_Landroid_graphics_Rect_;

			/// <summary>
			/// Cached delegate for the getBoundingBoxBottom callback, created on the first
			/// connector call and reused afterwards.
			/// </summary>
			static Delegate cb_getBoundingBoxBottom;
#pragma warning disable 0169
			/// <summary>
			/// Connector named in the Register attribute. CreateDelegate wraps the static callback
			/// so exceptions thrown by an override are marshalled to Java.
			/// </summary>
			static Delegate GetGetBoundingBoxBottomHandler ()
			{
				if (cb_getBoundingBoxBottom == null)
					cb_getBoundingBoxBottom = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetBoundingBoxBottom);
				return cb_getBoundingBoxBottom;
			}
	
			/// <summary>
			/// Resolves the managed peer without taking the caller's reference and returns the
			/// override's int directly, since a JNI int needs no conversion.
			/// </summary>
			static int n_GetBoundingBoxBottom (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Googlecode.Tesseract.Android.TessBaseAPI.ProgressValues __this = global::Java.Lang.Object.GetObject<Com.Googlecode.Tesseract.Android.TessBaseAPI.ProgressValues> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.BoundingBoxBottom;
			}
#pragma warning restore 0169
			static IntPtr id_getBoundingBoxBottom;
			/// <summary>
			/// All four bounding-box edges carry the Obsolete mark, so each use is flagged at build
			/// time; Percent and the two Rect getters do not carry it.
			/// </summary>
			[global::System.Obsolete ("deprecated")]
			public virtual unsafe int BoundingBoxBottom {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI.ProgressValues']/method[@name='getBoundingBoxBottom' and count(parameter)=0]"
				[Register ("getBoundingBoxBottom", "()I", "GetGetBoundingBoxBottomHandler")]
				get {
					// One-time lookup of the method ID on class_ref; later reads reuse it.
					if (id_getBoundingBoxBottom == IntPtr.Zero)
						id_getBoundingBoxBottom = JNIEnv.GetMethodID (class_ref, "getBoundingBoxBottom", "()I");
					try {
	
						// Plain wrappers dispatch virtually. Subclasses call the ProgressValues
						// Java method non-virtually so the call cannot bounce back into their own
						// override through n_GetBoundingBoxBottom.
						if (((object) this).GetType () == ThresholdType)
							return JNIEnv.CallIntMethod (Handle, id_getBoundingBoxBottom);
						else
							return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBoundingBoxBottom", "()I"));
					} finally {
					}
				}
			}
	
			/// <summary>
			/// Left, Right and Top follow Bottom exactly, differing only in the Java getter name.
			/// </summary>
			static Delegate cb_getBoundingBoxLeft;
#pragma warning disable 0169
			static Delegate GetGetBoundingBoxLeftHandler ()
			{
				if (cb_getBoundingBoxLeft == null)
					cb_getBoundingBoxLeft = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetBoundingBoxLeft);
				return cb_getBoundingBoxLeft;
			}
	
			static int n_GetBoundingBoxLeft (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Googlecode.Tesseract.Android.TessBaseAPI.ProgressValues __this = global::Java.Lang.Object.GetObject<Com.Googlecode.Tesseract.Android.TessBaseAPI.ProgressValues> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.BoundingBoxLeft;
			}
#pragma warning restore 0169
			static IntPtr id_getBoundingBoxLeft;
			[global::System.Obsolete ("deprecated")]
			public virtual unsafe int BoundingBoxLeft {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI.ProgressValues']/method[@name='getBoundingBoxLeft' and count(parameter)=0]"
				[Register ("getBoundingBoxLeft", "()I", "GetGetBoundingBoxLeftHandler")]
				get {
					if (id_getBoundingBoxLeft == IntPtr.Zero)
						id_getBoundingBoxLeft = JNIEnv.GetMethodID (class_ref, "getBoundingBoxLeft", "()I");
					try {
	
						if (((object) this).GetType () == ThresholdType)
							return JNIEnv.CallIntMethod (Handle, id_getBoundingBoxLeft);
						else
							return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBoundingBoxLeft", "()I"));
					} finally {
					}
				}
			}
	
			/// <summary>
			/// Right edge, bound to getBoundingBoxRight with the same steps.
			/// </summary>
			static Delegate cb_getBoundingBoxRight;
#pragma warning disable 0169
			static Delegate GetGetBoundingBoxRightHandler ()
			{
				if (cb_getBoundingBoxRight == null)
					cb_getBoundingBoxRight = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetBoundingBoxRight);
				return cb_getBoundingBoxRight;
			}
	
			static int n_GetBoundingBoxRight (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Googlecode.Tesseract.Android.TessBaseAPI.ProgressValues __this = global::Java.Lang.Object.GetObject<Com.Googlecode.Tesseract.Android.TessBaseAPI.ProgressValues> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.BoundingBoxRight;
			}
#pragma warning restore 0169
			static IntPtr id_getBoundingBoxRight;
			[global::System.Obsolete ("deprecated")]
			public virtual unsafe int BoundingBoxRight {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI.ProgressValues']/method[@name='getBoundingBoxRight' and count(parameter)=0]"
				[Register ("getBoundingBoxRight", "()I", "GetGetBoundingBoxRightHandler")]
				get {
					if (id_getBoundingBoxRight == IntPtr.Zero)
						id_getBoundingBoxRight = JNIEnv.GetMethodID (class_ref, "getBoundingBoxRight", "()I");
					try {
	
						if (((object) this).GetType () == ThresholdType)
							return JNIEnv.CallIntMethod (Handle, id_getBoundingBoxRight);
						else
							return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBoundingBoxRight", "()I"));
					} finally {
					}
				}
			}
	
			/// <summary>
			/// Top edge, bound to getBoundingBoxTop with the same steps.
			/// </summary>
			static Delegate cb_getBoundingBoxTop;
#pragma warning disable 0169
			static Delegate GetGetBoundingBoxTopHandler ()
			{
				if (cb_getBoundingBoxTop == null)
					cb_getBoundingBoxTop = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetBoundingBoxTop);
				return cb_getBoundingBoxTop;
			}
	
			static int n_GetBoundingBoxTop (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Googlecode.Tesseract.Android.TessBaseAPI.ProgressValues __this = global::Java.Lang.Object.GetObject<Com.Googlecode.Tesseract.Android.TessBaseAPI.ProgressValues> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.BoundingBoxTop;
			}
#pragma warning restore 0169
			static IntPtr id_getBoundingBoxTop;
			[global::System.Obsolete ("deprecated")]
			public virtual unsafe int BoundingBoxTop {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI.ProgressValues']/method[@name='getBoundingBoxTop' and count(parameter)=0]"
				[Register ("getBoundingBoxTop", "()I", "GetGetBoundingBoxTopHandler")]
				get {
					if (id_getBoundingBoxTop == IntPtr.Zero)
						id_getBoundingBoxTop = JNIEnv.GetMethodID (class_ref, "getBoundingBoxTop", "()I");
					try {
	
						if (((object) this).GetType () == ThresholdType)
							return JNIEnv.CallIntMethod (Handle, id_getBoundingBoxTop);
						else
							return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getBoundingBoxTop", "()I"));
					} finally {
					}
				}
			}
	
			/// <summary>
			/// CurrentRect returns an Android Rect, so its callback and getter use the object path:
			/// ToLocalJniHandle when answering Java, and GetObject with TransferLocalRef when
			/// reading from Java.
			/// </summary>
			static Delegate cb_getCurrentRect;
#pragma warning disable 0169
			static Delegate GetGetCurrentRectHandler ()
			{
				if (cb_getCurrentRect == null)
					cb_getCurrentRect = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCurrentRect);
				return cb_getCurrentRect;
			}
	
			static IntPtr n_GetCurrentRect (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Googlecode.Tesseract.Android.TessBaseAPI.ProgressValues __this = global::Java.Lang.Object.GetObject<Com.Googlecode.Tesseract.Android.TessBaseAPI.ProgressValues> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// ToLocalJniHandle hands Java a new local reference to the Rect that the override
				// returned.
				return JNIEnv.ToLocalJniHandle (__this.CurrentRect);
			}
#pragma warning restore 0169
			static IntPtr id_getCurrentRect;
			public virtual unsafe global::Android.Graphics.Rect CurrentRect {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI.ProgressValues']/method[@name='getCurrentRect' and count(parameter)=0]"
				[Register ("getCurrentRect", "()Landroid/graphics/Rect;", "GetGetCurrentRectHandler")]
				get {
					if (id_getCurrentRect == IntPtr.Zero)
						id_getCurrentRect = JNIEnv.GetMethodID (class_ref, "getCurrentRect", "()Landroid/graphics/Rect;");
					try {
	
						// GetObject takes over the local reference returned by the Java call, so
						// nothing is left for the caller to release.
						if (((object) this).GetType () == ThresholdType)
							return global::Java.Lang.Object.GetObject<global::Android.Graphics.Rect> (JNIEnv.CallObjectMethod  (Handle, id_getCurrentRect), JniHandleOwnership.TransferLocalRef);
						else
							return global::Java.Lang.Object.GetObject<global::Android.Graphics.Rect> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCurrentRect", "()Landroid/graphics/Rect;")), JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}
	
			/// <summary>
			/// CurrentWordRect is bound exactly like CurrentRect, via getCurrentWordRect.
			/// </summary>
			static Delegate cb_getCurrentWordRect;
#pragma warning disable 0169
			static Delegate GetGetCurrentWordRectHandler ()
			{
				if (cb_getCurrentWordRect == null)
					cb_getCurrentWordRect = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCurrentWordRect);
				return cb_getCurrentWordRect;
			}
	
			static IntPtr n_GetCurrentWordRect (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Googlecode.Tesseract.Android.TessBaseAPI.ProgressValues __this = global::Java.Lang.Object.GetObject<Com.Googlecode.Tesseract.Android.TessBaseAPI.ProgressValues> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.CurrentWordRect);
			}
#pragma warning restore 0169
			static IntPtr id_getCurrentWordRect;
			public virtual unsafe global::Android.Graphics.Rect CurrentWordRect {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI.ProgressValues']/method[@name='getCurrentWordRect' and count(parameter)=0]"
				[Register ("getCurrentWordRect", "()Landroid/graphics/Rect;", "GetGetCurrentWordRectHandler")]
				get {
					if (id_getCurrentWordRect == IntPtr.Zero)
						id_getCurrentWordRect = JNIEnv.GetMethodID (class_ref, "getCurrentWordRect", "()Landroid/graphics/Rect;");
					try {
	
						// The subclass branch repeats the GetMethodID lookup on each read instead
						// of using the cached ID.
						if (((object) this).GetType () == ThresholdType)
							return global::Java.Lang.Object.GetObject<global::Android.Graphics.Rect> (JNIEnv.CallObjectMethod  (Handle, id_getCurrentWordRect), JniHandleOwnership.TransferLocalRef);
						else
							return global::Java.Lang.Object.GetObject<global::Android.Graphics.Rect> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCurrentWordRect", "()Landroid/graphics/Rect;")), JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}
	
			/// <summary>
			/// Percent is the only int getter here without the Obsolete mark; it is bound like the
			/// bounding-box getters.
			/// </summary>
			static Delegate cb_getPercent;
#pragma warning disable 0169
			static Delegate GetGetPercentHandler ()
			{
				if (cb_getPercent == null)
					cb_getPercent = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetPercent);
				return cb_getPercent;
			}
	
			static int n_GetPercent (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Googlecode.Tesseract.Android.TessBaseAPI.ProgressValues __this = global::Java.Lang.Object.GetObject<Com.Googlecode.Tesseract.Android.TessBaseAPI.ProgressValues> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.Percent;
			}
#pragma warning restore 0169
			static IntPtr id_getPercent;
			public virtual unsafe int Percent {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.googlecode.tesseract.android']/class[@name='TessBaseAPI.ProgressValues']/method[@name='getPercent' and count(parameter)=0]"
				[Register ("getPercent", "()I", "GetGetPercentHandler")]
				get {
					if (id_getPercent == IntPtr.Zero)
						id_getPercent = JNIEnv.GetMethodID (class_ref, "getPercent", "()I");
					try {
	
						// The Java int is returned unchanged; this code neither clamps it nor
						// checks its range.
						if (((object) this).GetType () == ThresholdType)
							return JNIEnv.CallIntMethod (Handle, id_getPercent);
						else
							return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getPercent", "()I"));
					} finally {
					}
				}
			}
		}
	}
}
