// Stand-in for Mono.Android: Java.Lang.Object, the peer of a Java-side object kept in JNIEnv's handle table.
using System;
using Android.Runtime;

namespace Java.Lang
{
	public class Object : IDisposable
	{
		public Object () { }

		public Object (IntPtr handle, JniHandleOwnership transfer) { Handle = handle; }

		public IntPtr Handle { get; protected set; }

		protected virtual IntPtr ThresholdClass => IntPtr.Zero;
		protected virtual Type ThresholdType => GetType ();

		public void Dispose () { Dispose (true); }
		protected virtual void Dispose (bool disposing) { }
	}
}
