// Binding (001): com.googlecode.leptonica.android.Box, the members the binding's users call, in the generated binding style.
using System;
using Android.Runtime;

namespace Com.Googlecode.Leptonica.Android {

	[global::Android.Runtime.RegisterAttribute ("com/googlecode/leptonica/android/Box", DoNotGenerateAcw=true)]
	public class Box : global::Java.Lang.Object {
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/googlecode/leptonica/android/Box", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Box); }
		}

		protected Box (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static Delegate cb_getX;
#pragma warning disable 0169
		static Delegate GetGetXHandler ()
		{
			if (cb_getX == null)
				cb_getX = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_X);
			return cb_getX;
		}

		static int n_X (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Leptonica.Android.Box __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Leptonica.Android.Box> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.X;
		}
#pragma warning restore 0169
		static IntPtr id_getX;
		public virtual unsafe int X {
			[Register ("getX", "()I", "GetGetXHandler")]
			get {
				if (id_getX == IntPtr.Zero)
					id_getX = JNIEnv.GetMethodID (class_ref, "getX", "()I");
				try {

					if (((object) this).GetType () == ThresholdType)
						return JNIEnv.CallIntMethod  (Handle, id_getX);
					else
						return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getX", "()I"));
				} finally {
				}
			}
		}

		static Delegate cb_getY;
#pragma warning disable 0169
		static Delegate GetGetYHandler ()
		{
			if (cb_getY == null)
				cb_getY = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_Y);
			return cb_getY;
		}

		static int n_Y (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Leptonica.Android.Box __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Leptonica.Android.Box> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Y;
		}
#pragma warning restore 0169
		static IntPtr id_getY;
		public virtual unsafe int Y {
			[Register ("getY", "()I", "GetGetYHandler")]
			get {
				if (id_getY == IntPtr.Zero)
					id_getY = JNIEnv.GetMethodID (class_ref, "getY", "()I");
				try {

					if (((object) this).GetType () == ThresholdType)
						return JNIEnv.CallIntMethod  (Handle, id_getY);
					else
						return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getY", "()I"));
				} finally {
				}
			}
		}

		static Delegate cb_getWidth;
#pragma warning disable 0169
		static Delegate GetGetWidthHandler ()
		{
			if (cb_getWidth == null)
				cb_getWidth = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_Width);
			return cb_getWidth;
		}

		static int n_Width (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Leptonica.Android.Box __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Leptonica.Android.Box> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Width;
		}
#pragma warning restore 0169
		static IntPtr id_getWidth;
		public virtual unsafe int Width {
			[Register ("getWidth", "()I", "GetGetWidthHandler")]
			get {
				if (id_getWidth == IntPtr.Zero)
					id_getWidth = JNIEnv.GetMethodID (class_ref, "getWidth", "()I");
				try {

					if (((object) this).GetType () == ThresholdType)
						return JNIEnv.CallIntMethod  (Handle, id_getWidth);
					else
						return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getWidth", "()I"));
				} finally {
				}
			}
		}

		static Delegate cb_getHeight;
#pragma warning disable 0169
		static Delegate GetGetHeightHandler ()
		{
			if (cb_getHeight == null)
				cb_getHeight = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_Height);
			return cb_getHeight;
		}

		static int n_Height (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Leptonica.Android.Box __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Leptonica.Android.Box> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Height;
		}
#pragma warning restore 0169
		static IntPtr id_getHeight;
		public virtual unsafe int Height {
			[Register ("getHeight", "()I", "GetGetHeightHandler")]
			get {
				if (id_getHeight == IntPtr.Zero)
					id_getHeight = JNIEnv.GetMethodID (class_ref, "getHeight", "()I");
				try {

					if (((object) this).GetType () == ThresholdType)
						return JNIEnv.CallIntMethod  (Handle, id_getHeight);
					else
						return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getHeight", "()I"));
				} finally {
				}
			}
		}

		static Delegate cb_recycle;
#pragma warning disable 0169
		static Delegate GetRecycleHandler ()
		{
			if (cb_recycle == null)
				cb_recycle = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Recycle);
			return cb_recycle;
		}

		static void n_Recycle (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Googlecode.Leptonica.Android.Box __this = global::Java.Lang.Object.GetObject<global::Com.Googlecode.Leptonica.Android.Box> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Recycle ();
		}
#pragma warning restore 0169
		static IntPtr id_recycle;
		[Register ("recycle", "()V", "GetRecycleHandler")]
		public virtual unsafe void Recycle ()
		{
			if (id_recycle == IntPtr.Zero)
				id_recycle = JNIEnv.GetMethodID (class_ref, "recycle", "()V");
			try {

				if (((object) this).GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_recycle);
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "recycle", "()V"));
			} finally {
			}
		}
	}
}
