// Stand-in for Mono.Android: Java.Lang.Object, the peer of a Java-side object kept in JNIEnv's handle table.
// Peers made without a Java object (the parameterless ctor: Context, Activity...) have Handle 0.
using System;
using Android.Runtime;

namespace Java.Lang
{
	[Register ("java/lang/Object", DoNotGenerateAcw = true)]
	public class Object : IJavaObject
	{
		public Object () { }

		public Object (IntPtr handle, JniHandleOwnership transfer)
		{
			if (handle != IntPtr.Zero)
				SetHandle (handle, transfer);
		}

		public IntPtr Handle { get; protected set; }

		protected virtual IntPtr ThresholdClass => IntPtr.Zero;
		protected virtual Type ThresholdType => GetType ();

		// Takes the reference (a new one when told DoNotTransfer) and becomes the Java object's peer.
		protected void SetHandle (IntPtr value, JniHandleOwnership transfer)
		{
			var ownership = transfer & ~JniHandleOwnership.DoNotRegister;
			Handle = ownership == JniHandleOwnership.DoNotTransfer ? JNIEnv.NewGlobalRef (value) : value;
			if ((transfer & JniHandleOwnership.DoNotRegister) == 0 && Handle != IntPtr.Zero)
				JNIEnv.RegisterPeer (Handle, this);
		}

		public static T GetObject<T> (IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
			=> (T) JNIEnv.GetPeer (handle, transfer, typeof (T));

		public static T GetObject<T> (IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
			=> GetObject<T> (handle, transfer);

		public void Dispose ()
		{
			Dispose (true);
			GC.SuppressFinalize (this);
		}

		protected virtual void Dispose (bool disposing)
		{
			if (Handle == IntPtr.Zero)
				return;
			JNIEnv.UnregisterPeer (Handle, this);
			JNIEnv.DeleteGlobalRef (Handle);
			Handle = IntPtr.Zero;
		}
	}
}
