// Stand-in for Mono.Android: Android.Runtime.JavaList<T>, the conversions a binding calls between a C# IList<T> (here a
// copy) and a Java-side java.util.ArrayList (also here), its elements read and added through JNIEnv.
using System;
using System.Collections.Generic;

namespace Android.Runtime
{
	/// <summary>
	/// Unlike Mono.Android's JavaList&lt;T&gt;, an IList&lt;T&gt; itself, this is static and only
	/// converts.
	/// </summary>
	public static class JavaList<T>
	{
		static IntPtr java_class_handle;
		static IntPtr class_ref => JNIEnv.FindClass ("java/util/ArrayList", ref java_class_handle);
		static IntPtr Id (string name, string sig) => JNIEnv.GetMethodID (class_ref, name, sig);

		public static IList<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			if (handle == IntPtr.Zero)
				return null;
			var items = new List<T> ();
			for (int i = 0, n = JNIEnv.CallIntMethod (handle, Id ("size", "()I")); i < n; i++)
				items.Add ((T) JNIEnv.FromJava (JNIEnv.CallObjectMethod (handle, Id ("get", "(I)Ljava/lang/Object;"), new JValue (i)), JniHandleOwnership.TransferLocalRef, typeof (T)));
			if (transfer == JniHandleOwnership.TransferLocalRef)
				JNIEnv.DeleteLocalRef (handle);
			return items;
		}

		public static IntPtr ToLocalJniHandle (IList<T> items)
		{
			if (items == null)
				return IntPtr.Zero;
			IntPtr list = JNIEnv.StartCreateInstance (class_ref, Id ("<init>", "()V"));
			foreach (T item in items) {
				IntPtr native_item = JNIEnv.ToJava (item);
				JNIEnv.CallBooleanMethod (list, Id ("add", "(Ljava/lang/Object;)Z"), new JValue (native_item));
				JNIEnv.DeleteLocalRef (native_item);
			}
			return list;
		}
	}
}

namespace java.util
{
	/// <summary>
	/// Only size, get and add; an out-of-range get throws ArgumentOutOfRangeException, where Java
	/// throws IndexOutOfBoundsException.
	/// </summary>
	public class ArrayList
	{
		readonly System.Collections.Generic.List<object> items = new System.Collections.Generic.List<object> ();

		public int size () => items.Count;
		public object get (int index) => items [index];
		public bool add (object element) { items.Add (element); return true; }
	}
}
