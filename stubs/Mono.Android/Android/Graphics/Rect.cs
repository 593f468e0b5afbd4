// Stand-in for Mono.Android: Android.Graphics.Rect, the peer of the Java-side android.graphics.Rect (also here).
using System;
using Android.Runtime;

namespace Android.Graphics
{
	[Register ("android/graphics/Rect", DoNotGenerateAcw = true)]
	public sealed class Rect : Java.Lang.Object
	{
		static IntPtr java_class_handle;
		static IntPtr class_ref => JNIEnv.FindClass ("android/graphics/Rect", ref java_class_handle);
		static IntPtr id_ctor_IIII, id_width, id_height;

		internal Rect (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public unsafe Rect (int left, int top, int right, int bottom) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (id_ctor_IIII == IntPtr.Zero)
				id_ctor_IIII = JNIEnv.GetMethodID (class_ref, "<init>", "(IIII)V");
			JValue* __args = stackalloc JValue [4];
			__args [0] = new JValue (left);
			__args [1] = new JValue (top);
			__args [2] = new JValue (right);
			__args [3] = new JValue (bottom);
			SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_IIII, __args), JniHandleOwnership.TransferLocalRef);
		}

		int GetField (string name) => JNIEnv.GetIntField (Handle, JNIEnv.GetFieldID (class_ref, name, "I"));
		void SetField (string name, int value) => JNIEnv.SetField (Handle, JNIEnv.GetFieldID (class_ref, name, "I"), value);

		public int Left { get => GetField ("left"); set => SetField ("left", value); }
		public int Top { get => GetField ("top"); set => SetField ("top", value); }
		public int Right { get => GetField ("right"); set => SetField ("right", value); }
		public int Bottom { get => GetField ("bottom"); set => SetField ("bottom", value); }

		public int Width ()
		{
			if (id_width == IntPtr.Zero)
				id_width = JNIEnv.GetMethodID (class_ref, "width", "()I");
			return JNIEnv.CallIntMethod (Handle, id_width);
		}

		public int Height ()
		{
			if (id_height == IntPtr.Zero)
				id_height = JNIEnv.GetMethodID (class_ref, "height", "()I");
			return JNIEnv.CallIntMethod (Handle, id_height);
		}
	}
}

namespace android.graphics
{
	public class Rect
	{
		public int left, top, right, bottom;

		public Rect (int left, int top, int right, int bottom)
		{
			this.left = left; this.top = top; this.right = right; this.bottom = bottom;
		}

		public int width () => right - left;
		public int height () => bottom - top;
	}
}
