// Binding (001): com.googlecode.tesseract.android.ResultIterator, the members the binding's users call, in the generated binding style.
using System;
using Android.Runtime;

namespace Com.Googlecode.Tesseract.Android {

	[global::Android.Runtime.RegisterAttribute ("com/googlecode/tesseract/android/ResultIterator", DoNotGenerateAcw=true)]
	public class ResultIterator : global::Java.Lang.Object {
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/googlecode/tesseract/android/ResultIterator", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (ResultIterator); }
		}

		protected ResultIterator (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static Delegate cb_begin;
#pragma warning disable 0169
		static Delegate GetBeginHandler ()
		{
			if (cb_begin == null)
				cb_begin = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Begin);
			return cb_begin;
		}

		static void n_Begin (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Tesseract.Android.ResultIterator __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.ResultIterator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Begin ();
		}
#pragma warning restore 0169
		static IntPtr id_begin;
		[Register ("begin", "()V", "GetBeginHandler")]
		public virtual unsafe void Begin ()
		{
			if (id_begin == IntPtr.Zero)
				id_begin = JNIEnv.GetMethodID (class_ref, "begin", "()V");
			try {

				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_begin);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "begin", "()V"));
			} finally {
			}
		}

		static Delegate cb_next_I;
#pragma warning disable 0169
		static Delegate GetNext_IHandler ()
		{
			if (cb_next_I == null)
				cb_next_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, bool>) n_Next_I);
			return cb_next_I;
		}

		static bool n_Next_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Googlecode.Tesseract.Android.ResultIterator __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.ResultIterator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Next (p0);
		}
#pragma warning restore 0169
		static IntPtr id_next_I;
		[Register ("next", "(I)Z", "GetNext_IHandler")]
		public virtual unsafe bool Next (int p0)
		{
			if (id_next_I == IntPtr.Zero)
				id_next_I = JNIEnv.GetMethodID (class_ref, "next", "(I)Z");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				bool __ret;
				if (((object) this).GetType () == ThresholdType)
					__ret = JNIEnv.CallBooleanMethod (Handle, id_next_I, __args);
				else
					__ret = JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "next", "(I)Z"), __args);
				return __ret;
			} finally {
			}
		}

		static Delegate cb_getUTF8Text_I;
#pragma warning disable 0169
		static Delegate GetGetUTF8Text_IHandler ()
		{
			if (cb_getUTF8Text_I == null)
				cb_getUTF8Text_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_GetUTF8Text_I);
			return cb_getUTF8Text_I;
		}

		static IntPtr n_GetUTF8Text_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Googlecode.Tesseract.Android.ResultIterator __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.ResultIterator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.GetUTF8Text (p0));
		}
#pragma warning restore 0169
		static IntPtr id_getUTF8Text_I;
		[Register ("getUTF8Text", "(I)Ljava/lang/String;", "GetGetUTF8Text_IHandler")]
		public virtual unsafe string GetUTF8Text (int p0)
		{
			if (id_getUTF8Text_I == IntPtr.Zero)
				id_getUTF8Text_I = JNIEnv.GetMethodID (class_ref, "getUTF8Text", "(I)Ljava/lang/String;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				string __ret;
				if (((object) this).GetType () == ThresholdType)
					__ret = JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getUTF8Text_I, __args), JniHandleOwnership.TransferLocalRef);
				else
					__ret = JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getUTF8Text", "(I)Ljava/lang/String;"), __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
			}
		}

		static Delegate cb_confidence_I;
#pragma warning disable 0169
		static Delegate GetConfidence_IHandler ()
		{
			if (cb_confidence_I == null)
				cb_confidence_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, float>) n_Confidence_I);
			return cb_confidence_I;
		}

		static float n_Confidence_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Googlecode.Tesseract.Android.ResultIterator __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.ResultIterator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Confidence (p0);
		}
#pragma warning restore 0169
		static IntPtr id_confidence_I;
		[Register ("confidence", "(I)F", "GetConfidence_IHandler")]
		public virtual unsafe float Confidence (int p0)
		{
			if (id_confidence_I == IntPtr.Zero)
				id_confidence_I = JNIEnv.GetMethodID (class_ref, "confidence", "(I)F");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				float __ret;
				if (((object) this).GetType () == ThresholdType)
					__ret = JNIEnv.CallFloatMethod (Handle, id_confidence_I, __args);
				else
					__ret = JNIEnv.CallNonvirtualFloatMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "confidence", "(I)F"), __args);
				return __ret;
			} finally {
			}
		}

		static Delegate cb_delete;
#pragma warning disable 0169
		static Delegate GetDeleteHandler ()
		{
			if (cb_delete == null)
				cb_delete = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Delete);
			return cb_delete;
		}

		static void n_Delete (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Tesseract.Android.ResultIterator __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Tesseract.Android.ResultIterator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Delete ();
		}
#pragma warning restore 0169
		static IntPtr id_delete;
		[Register ("delete", "()V", "GetDeleteHandler")]
		public virtual unsafe void Delete ()
		{
			if (id_delete == IntPtr.Zero)
				id_delete = JNIEnv.GetMethodID (class_ref, "delete", "()V");
			try {

				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_delete);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "delete", "()V"));
			} finally {
			}
		}
	}
}
